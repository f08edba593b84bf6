// Methods of C_Collect_native_functions: the native-function table and the shadow classes for $INTERPRETER.
using AL4;
namespace AL4_project
{
    /// <summary>
    /// CONSTRUCT collects the native and callback methods of all classes of the compiler and writes
    /// the C# code for them: F_Code holds the declarations table and the call dispatcher of the
    /// native functions, F_Back the shadow classes through which callbacks reach the interpreted
    /// objects. The generator must have set F_Generator_ before CONSTRUCT.
    /// </summary>
    public class Methods_C_Collect_native_functions : Methods_AL4_object
    {
        public C_Collect_native_functions THIS
        {
            get
            {
                if (This_obj == null) return C_Collect_native_functions.NoneObj_C_Collect_native_functions;
                return (C_Collect_native_functions)This_obj;
            }
        }
        public Methods_C_Collect_native_functions(C_Collect_native_functions obj_this)
        {
            This_obj = obj_this;
        }
        public Methods_C_Collect_native_functions()
        {
        }
        public override void CONSTRUCT()
        {
            base.CONSTRUCT();
            THIS.Do.M_build_tables();
        }
        /// <summary>
        /// Walks the classes of the compiler in their order. A method with modifier flag 2 (NATIVE_FUN)
        /// goes to F_Table_native_f and F_Decl, one with flag 8 (CALLBACK) to F_Table_callback_f and
        /// F_Callback_decl. With no native method F_Code stays empty, and the generator then writes the
        /// empty table itself.
        /// </summary>
        public virtual void M_build_tables()
        {
            Ref_obj L_Cls = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj L_F = C_Fun.NoneObj_C_Fun.hard_link;
            try
            {
                C_Compiler L_Comp = (C_Compiler)((C_Generator)THIS.F_Generator_.Obj).F_Comp.Obj;
                int tx = L_Comp.F_All_classes.Count;
                for (int II = 0; II < tx; II++)
                {
                    AL4_object.Object_assign_hard(ref L_Cls, L_Comp.F_All_classes.get_obj(II).Obj);
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
                    if (AL4_system.Is_none(L_Cls)) continue;
                    // Field indexes are what the shadow classes use to reach the fields of an
                    // interpreted object.
                    C_Collect_native_functions.M_Renumber_class_fields(L_Cls);
                    int tx2 = ((C_Type)L_Cls.Obj).F_Method.Count;
                    for (int II2 = 0; II2 < tx2; II2++)
                    {
                        AL4_object.Object_assign_hard(ref L_F, ((C_Type)L_Cls.Obj).F_Method.get_obj(II2).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
                        if (((C_Fun)L_F.Obj).F_Modifiers.get_bool(2))
                        {
                            ((C_Fun)L_F.Obj.write).F_Native_index = THIS.F_Table_native_f.Count;
                            THIS.Write.F_Table_native_f.Add(L_F);
                            THIS.Write.F_Decl.Add(C_Collect_native_functions.M_method_decl(L_F));
                        }
                        if (((C_Fun)L_F.Obj).F_Modifiers.get_bool(8))
                        {
                            THIS.Write.F_Table_callback_f.Add(L_F);
                            THIS.Write.F_Callback_decl.Add(C_Collect_native_functions.M_method_decl(L_F));
                        }
                    }
                    if (C_Collect_native_functions.M_has_callback_functions(L_Cls))
                    {
                        THIS.Do.M_update_fields_shadow_obj(L_Cls, true);
                    }
                }
                if (THIS.F_Table_native_f.Count == 0) return;
                THIS.Write.F_Code.Add("public static string[] Native_functions_declarations = new string[] {");
                int tx3 = THIS.F_Decl.Count;
                for (int II3 = 0; II3 < tx3; II3++)
                {
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
                    THIS.Write.F_Code.Add(C_Generator.M_sp(4) + '"' + THIS.F_Decl.get_str(II3) + '"' + ",");
                }
                THIS.Write.F_Code.Add("};");
                THIS.Write.F_Code.Add("public static void Call_native_function(int Index)");
                THIS.Write.F_Code.Add("{");
                THIS.Write.F_Code.Add(C_Generator.M_sp(4) + "switch (Index)");
                THIS.Write.F_Code.Add(C_Generator.M_sp(4) + "{");
                int tx4 = THIS.F_Table_native_f.Count;
                for (int II4 = 0; II4 < tx4; II4++)
                {
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
                    THIS.Do.M_body_function(THIS.F_Table_native_f.get_obj(II4));
                }
                THIS.Write.F_Code.Add(C_Generator.M_sp(4) + "}");
                THIS.Write.F_Code.Add("}");
            }
            finally
            {
                L_Cls.Ref_dec_hard();
                L_F.Ref_dec_hard();
            }
        }
        /// <summary>
        /// True when X_Class or one of its bases is named X_From (the first name of the class).
        /// </summary>
        public virtual bool M_derived_from(Ref_obj X_Class, string X_From)
        {
            bool Result = false;
            Ref_obj L_C = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                AL4_object.Object_assign_hard(ref L_C, X_Class.Obj);
                while (!AL4_system.Is_none(L_C))
                {
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
                    if (((C_Type)L_C.Obj).F_Names.IndexOf(X_From) >= 0)
                    {
                        Result = true;
                        return Result;
                    }
                    AL4_object.Object_assign_hard(ref L_C, ((C_Type)L_C.Obj).F_Base_.Obj);
                }
                return Result;
            }
            finally
            {
                L_C.Ref_dec_hard();
            }
        }
        /// <summary>
        /// One case of the dispatcher in F_Code: the case number is the function's F_Native_index.
        /// </summary>
        public virtual void M_body_function(Ref_obj X_F)
        {
            THIS.Write.F_Code.Add(C_Generator.M_sp(8) + "case " + AL4_system.Str(((C_Fun)X_F.Obj).F_Native_index) + ": // " + C_Collect_native_functions.M_method_decl(X_F));
            THIS.Write.F_Code.Add(C_Generator.M_sp(8) + "{");
            THIS.Do.M_code_call_native(X_F);
            THIS.Write.F_Code.Add(C_Generator.M_sp(8) + "}");
            THIS.Write.F_Code.Add(C_Generator.M_sp(8) + "break;");
        }
        /// <summary>
        /// The interpreter pushes the arguments first to last (the object first for a method that is
        /// not static, modifier flag 3), so they are popped last to first; then the native function is
        /// called and its result, if any, pushed back.
        /// </summary>
        public virtual void M_code_call_native(Ref_obj X_F)
        {
            string L_Sp = C_Generator.M_sp(12);
            string L_Args = "";
            string L_Call = "";
            string L_Cls = ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Final_name;
            int tx = ((C_Fun)X_F.Obj).F_Param.Count;
            for (int II = tx - 1; II >= 0; II--)
            {
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
                Ref_obj L_P = ((C_Fun)X_F.Obj).F_Param.get_obj(II);
                string L_T = C_Collect_native_functions.M_type_name(((C_Var)L_P.Obj).F_Type_, ((C_Var)L_P.Obj).F_Is_array, ((C_Var)L_P.Obj).F_Is_fixed);
                // An array comes as one object of its array class.
                string L_Pop = ((C_Var)L_P.Obj).F_Is_array ? "(" + L_T + ")NATIVE_interprete.pop_object" : C_Collect_native_functions.M_pop_name(((C_Var)L_P.Obj).F_Type_);
                THIS.Write.F_Code.Add(L_Sp + L_T + " A_" + AL4_system.Str(II) + " = " + L_Pop + "();");
            }
            for (int II2 = 0; II2 < tx; II2++)
            {
                if (II2 > 0) L_Args = L_Args + ", ";
                L_Args = L_Args + "A_" + AL4_system.Str(II2);
            }
            if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(3))
            {
                L_Call = L_Cls + "." + ((C_Fun)X_F.Obj).F_Final_name + "(" + L_Args + ")";
            }
            else
            {
                THIS.Write.F_Code.Add(L_Sp + "Ref_obj A_this = (Ref_obj)NATIVE_interprete.pop_object();");
                L_Call = "((" + L_Cls + ")A_this.Obj).Do." + ((C_Fun)X_F.Obj).F_Final_name + "(" + L_Args + ")";
            }
            if (AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result))
            {
                THIS.Write.F_Code.Add(L_Sp + L_Call + ";");
            }
            else
            {
                THIS.Write.F_Code.Add(L_Sp + C_Collect_native_functions.M_push_name(((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Kind) + "(" + L_Call + ");");
            }
        }
        /// <summary>
        /// Writes to F_Back the shadow class Shadow_&lt;class&gt; of X_Class (X_Top) with its method
        /// Update_fields, which copies every field of the interpreted object Origin_ into the compiled
        /// object Shadow, the fields of the bases first; with F_update_from_shadow_obj the copy goes the
        /// other way. A base (not X_Top) adds its assignments only.
        /// </summary>
        public virtual void M_update_fields_shadow_obj(Ref_obj X_Class, bool X_Top)
        {
            Ref_obj L_Field = C_Var.NoneObj_C_Var.hard_link;
            string L_Cls = ((C_Type)X_Class.Obj).F_Final_name;
            try
            {
                if (X_Top)
                {
                    THIS.Write.F_Back.Add("public static class Shadow_" + L_Cls);
                    THIS.Write.F_Back.Add("{");
                    THIS.Write.F_Back.Add(C_Generator.M_sp(4) + "public static void Update_fields(Ref_obj Shadow)");
                    THIS.Write.F_Back.Add(C_Generator.M_sp(4) + "{");
                    THIS.Write.F_Back.Add(C_Generator.M_sp(8) + L_Cls + " S = (" + L_Cls + ")Shadow.Obj.write;");
                }
                if (!AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_))
                {
                    THIS.Do.M_update_fields_shadow_obj(((C_Type)X_Class.Obj).F_Base_, false);
                }
                int tx = ((C_Type)X_Class.Obj).F_Field.Count;
                for (int II = 0; II < tx; II++)
                {
                    AL4_object.Object_assign_hard(ref L_Field, ((C_Type)X_Class.Obj).F_Field.get_obj(II).Obj);
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
                    string L_V = ((C_Var)L_Field.Obj).F_Final_name;
                    string L_Ix = AL4_system.Str(((C_Var)L_Field.Obj).F_Field_index);
                    byte L_K = ((C_Type)((C_Var)L_Field.Obj).F_Type_.Obj).F_Kind;
                    if (!((C_Var)L_Field.Obj).F_Is_array && (L_K == C_Collect_native_functions.E_kind_of_type.user1 || L_K == C_Collect_native_functions.E_kind_of_type.user2))
                    {
                        THIS.Do.M_call_get_shadow_nested(L_V, L_Field);
                        continue;
                    }
                    if (THIS.F_update_from_shadow_obj)
                    {
                        THIS.Write.F_Back.Add(C_Generator.M_sp(8) + "NATIVE_interprete.push_object(S.Origin_);");
                        THIS.Write.F_Back.Add(C_Generator.M_sp(8) + C_Collect_native_functions.M_push_name(L_K) + "(S." + L_V + ");");
                        THIS.Write.F_Back.Add(C_Generator.M_sp(8) + "NATIVE_interprete.set_field(" + L_Ix + ");");
                    }
                    else
                    {
                        THIS.Write.F_Back.Add(C_Generator.M_sp(8) + "NATIVE_interprete.push_object(S.Origin_);");
                        THIS.Write.F_Back.Add(C_Generator.M_sp(8) + "NATIVE_interprete.get_field(" + L_Ix + ");");
                        THIS.Write.F_Back.Add(C_Generator.M_sp(8) + "S." + L_V + " = " + C_Collect_native_functions.M_pop_name(((C_Var)L_Field.Obj).F_Type_) + "();");
                    }
                }
                if (X_Top)
                {
                    THIS.Write.F_Back.Add(C_Generator.M_sp(4) + "}");
                    THIS.Write.F_Back.Add("}");
                }
            }
            finally
            {
                L_Field.Ref_dec_hard();
            }
        }
        /// <summary>
        /// A field X_V (the field X_T) that holds an object gets the shadow of the nested object,
        /// which the interpreter makes when the object has none yet.
        /// </summary>
        public virtual void M_call_get_shadow_nested(string X_V, Ref_obj X_T)
        {
            string L_Ix = AL4_system.Str(((C_Var)X_T.Obj).F_Field_index);
            THIS.Write.F_Back.Add(C_Generator.M_sp(8) + "NATIVE_interprete.push_object(S.Origin_);");
            THIS.Write.F_Back.Add(C_Generator.M_sp(8) + "NATIVE_interprete.get_field(" + L_Ix + ");");
            THIS.Write.F_Back.Add(C_Generator.M_sp(8) + "AL4_object.Object_assign_hard(ref S." + X_V + ", NATIVE_interprete.get_shadow((Ref_obj)NATIVE_interprete.pop_object()).Obj);");
        }
    }
}
