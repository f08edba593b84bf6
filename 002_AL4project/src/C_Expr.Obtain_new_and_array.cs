/*
 * Parses object-creation expressions and constant array literals for the compiler, and builds
 * string constant expressions. M_Obtain_new creates a NEW_OBJ expression for a type, reads an
 * optional parenthesised list of field initialisers, and passes each one to M_init_field.
 * M_init_field builds a FIELD or INDEX target, checks access rules, and compiles the assignment
 * into the object expression and the current function. After parsing, M_Obtain_new reports any
 * modifier-1 fields of the type chain that were not given. M_obtain_array reads a bracketed list
 * of constants and calls M_check_compat_items after each item; that method fixes the array's
 * element type, using M_int_or_real to combine kinds 1 and 2. All of them share the compiler's
 * current function and class and the parser position, and they save and restore these before
 * reporting errors or parsing nested parts.
 */
using System;
using AL4;

namespace AL4_project
{
public partial class C_Expr : AL4_object
{
    /// <summary>
    /// With X_Base true, initialised fields are stored in X_T's F_Init rather than counted locally,
    /// and the method returns right after the list, skipping the missing-field check. On
    /// OutOfMemoryException it returns the none expression unless recursion is nested.
    /// </summary>
    public static Ref_obj M_Obtain_new(Ref_obj X_Parse, Ref_obj X_T, Boolean X_Base)
    {
        Ref_obj M_obtain_new = NoneObj_C_Expr.hard_link;
        // Collects every field in X_T and its base chain whose modifier 1 is set; each must appear
        // in V_named_args or an error is reported.
        DynAObjHard V_args = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
        // Holds fields named in this call plus fields listed in the F_Init of every type in the
        // chain; it is compared against V_args.
        DynAObjHard V_named_args = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
        Int64 V_br = 0;
        Int64 V_x = 0;
        String V_ident = "";
        Ref_obj V_f = C_Var.NoneObj_C_Var.hard_link;
        Ref_obj V_fT1 = C_Type.NoneObj_C_Type.hard_link;
        Ref_obj V_ct = C_Type.NoneObj_C_Type.hard_link;
        Ref_obj V_pT = C_Type.NoneObj_C_Type.hard_link;
        Ref_obj V_f1 = C_Var.NoneObj_C_Var.hard_link;
        // Accumulates the names of unsupplied fields, each followed by ", ".
        String V_key = "";
        String V_arg_str = "";
        try
        {
            // Only type kinds 5 and 6 may be created here; other kinds get an error message
            // followed by the upcoming source text.
            if (!AL4_system.ArrayContains(new Byte[] {5,6}, ((C_Type)X_T.Obj).F_Kind))
            {
                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[160 + First_localize_item_C_Expr] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
            }
            // A type with modifier 0 set cannot be created directly, except in base mode or inside
            // a test function.
            if (((C_Type)X_T.Obj).F_Modifiers.get_bool((int)0) && !X_Base && !((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Is_test)
            {
                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[161 + First_localize_item_C_Expr] + ": " + ((C_Type)X_T.Obj).Do.M_Whole_name());
            }
            // Deleting the range 0 to Int32.MaxValue empties the list before use.
            V_args.Delete_range((Int64)0, (Int64)2147483647);
            V_named_args.Delete_range((Int64)0, (Int64)2147483647);
            // Operation code 8 is 'NEW_OBJ' in Names_E_operation; position and line are captured
            // now so later errors can point back here.
            Object_assign_hard(ref M_obtain_new, New().Obj);
            ((C_Expr)M_obtain_new.Obj.write).F_Operation = (Byte)8;
            Object_assign_weak(ref ((C_Expr)M_obtain_new.Obj.write).F_Type_obj_, X_T.Obj);
            ((C_Expr)M_obtain_new.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
            ((C_Expr)M_obtain_new.Obj.write).F_At_pos = ((C_Parser)X_Parse.Obj).F_Pos;
            // A type with a constructor records it in the current function's call list, so
            // creating an instance also counts as calling the constructor.
            if (!AL4_system.Is_none(((C_Type)X_T.Obj).F_Construct))
            {
                ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Call_functions_.Add(((C_Type)X_T.Obj).F_Construct);
            }
            ((C_Type)X_T.Obj.write).F_Has_instances = true;
            // The initialiser list is optional; without "(" the object is created with no named
            // fields.
            if (((C_Parser)X_Parse.Obj).Do.M_Symbol("("))
            {
                // The count of extra "]" that must close before ")" is taken now and consumed by
                // the loop at 121.
                V_br = M_brackets_to_wait(X_Parse);
                // F_In_new_obj is saved, set true while initialisers parse, and restored in
                // finally, so a nested new-expression or an error leaves the outer value intact.
                Boolean F_200 = ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_In_new_obj;
                try
                {
                    ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_In_new_obj = true;
                    // F_In_init acts as a nesting depth; restoring the saved value instead of
                    // decrementing keeps it correct even when an exception leaves the block.
                    Int64 F_201 = ((C_Compiler)M_comp(X_Parse).Obj).F_In_init;
                    try
                    {
                        ((C_Compiler)M_comp(X_Parse).Obj.write).F_In_init = ((C_Compiler)M_comp(X_Parse).Obj).F_In_init + (Int64)1;
                        // The bound only caps the item count at 1000001; the loop normally ends by
                        // break.
                        for (V_x = (Int64)0; V_x < (Int64)1000000 + 1; V_x++)
                        {
                            // Each pass decrements the global activity counter, and
                            // check_long_operation runs once it goes negative; the same guard
                            // appears in every loop here.
                            if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
                            // A "--" entry skips up to and past two quote characters, then
                            // finishes the line if it is at its end; no field is set for it.
                            if (((C_Parser)X_Parse.Obj).Do.M_Symbol("--"))
                            {
                                ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
                                ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                                ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
                                ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                                if (((C_Parser)X_Parse.Obj).Do.M_End_of_line())
                                {
                                    ((C_Parser)X_Parse.Obj).Do.M_Fin();
                                }
                            }
                            else
                            {
                                ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
                                // A ")" after spaces ends the list, which allows an empty list and
                                // also a trailing comma.
                                if (((C_Parser)X_Parse.Obj).Do.M_Next_symbol(")")) 
                                {
                                    break;
                                }
                                V_ident = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                                // The field is looked up by name across X_T.
                                Object_assign_hard(ref V_f, ((C_Type)X_T.Obj).Do.M_Find_field(V_ident).Obj);
                                V_f.Ref_dec_hard();
                                Object_assign_hard(ref V_fT1, ((C_Var)V_f.Obj).F_Type_.Obj);
                                // A field type of kind 4 is replaced by its base type, one level
                                // only, before the import checks.
                                if (((C_Type)V_fT1.Obj).F_Kind == 4)
                                {
                                    Object_assign_hard(ref V_fT1, ((C_Type)V_fT1.Obj).F_Base_.Obj);
                                }
                                Object_assign_hard(ref V_ct, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj);
                                // A kind-5 field type needs an import unless its names contain
                                // "{}" or it is the current class. It counts as imported when it
                                // appears in the import or debug import list, or, inside a test
                                // function, in the test import list.
                                if (((C_Type)V_fT1.Obj).F_Kind == 5 && ((C_Type)V_fT1.Obj).F_Names.IndexOf("{}") < 0 && !object.ReferenceEquals(V_fT1.Obj, V_ct.Obj) && ((C_Type)V_ct.Obj).F_Import_.IndexOf(V_fT1) < 0 && ((C_Type)V_ct.Obj).F_Debug_import_.IndexOf(V_fT1) < 0
                                    && (!((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Is_test || ((C_Type)V_ct.Obj).F_Test_import_.IndexOf(V_fT1) < 0))
                                {
                                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[162 + First_localize_item_C_Expr] + " " + ((C_Var)V_f.Obj).Do.M_Whole_name() + " " + AL4_system.Localize_str[163 + First_localize_item_C_Expr] + " " + ((C_Type)V_fT1.Obj).Do.M_Whole_name() + " " + AL4_system.Localize_str[164 + First_localize_item_C_Expr]);
                                }
                                else if (((C_Type)V_fT1.Obj).F_Kind == 5 && !object.ReferenceEquals(V_fT1.Obj, V_ct.Obj) && ((C_Type)V_ct.Obj).F_Used_imports_.IndexOf(V_fT1) < 0)
                                {
                                    ((C_Type)V_ct.Obj.write).F_Used_imports_.Add(V_fT1);
                                }
                                // Base-mode initialisers become part of the type's F_Init, so
                                // later non-base creations treat those fields as already supplied.
                                if (X_Base)
                                {
                                    ((C_Type)X_T.Obj.write).F_Init.Add(V_f);
                                }
                                else
                                {
                                    V_named_args.Add(V_f);
                                }
                                // Parses the value for this field and attaches the compiled
                                // assignments to the new expression.
                                M_init_field(X_Parse, M_obtain_new, V_f);
                                // Without a comma the list ends here and the ")" is required at
                                // 126.
                                if (!((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) 
                                {
                                    break;
                                }
                            }
                        }
                    }
                    finally
                    {
                        ((C_Compiler)M_comp(X_Parse).Obj.write).F_In_init = F_201;
                    }
                }
                finally
                {
                    ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_In_new_obj = F_200;
                }
                // Runs V_br times, from 1 to V_br, each time requiring "]" before the closing ")".
                for (V_x = (Int64)1; V_x < V_br + (Int64)1; V_x++)
                {
                    if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
                    ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                }
                ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
            }
            // Base mode skips the supplied-field check, which only applies to a complete creation.
            if (X_Base)
            {
                return M_obtain_new;
            }
            Object_assign_hard(ref V_pT, X_T.Obj);
            // Walks X_T and then each F_Base_ until a none type; the numeric bound is only a cap.
            for (V_x = (Int64)0; V_x < (Int64)2147483646 + 1; V_x++)
            {
                if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
                if (AL4_system.Is_none(V_pT))
                {
                    break;
                }
                for (Int32 C_field = 0, T_field = ((C_Type)V_pT.Obj).F_Field.Count; C_field < T_field; C_field++)
                {
                    Object_assign_hard(ref V_f1, ((C_Type)V_pT.Obj).F_Field.get_obj(C_field).Obj);
                    if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
                    // Only fields with modifier 1 set need a value.
                    if (((C_Var)V_f1.Obj).F_Modifier.get_bool((int)1))
                    {
                        V_args.Add(V_f1);
                    }
                }
                // Fields initialised in any type's F_Init count as supplied for every creation of
                // it or its descendants.
                for (Int32 C_init = 0, T_init = ((C_Type)V_pT.Obj).F_Init.Count; C_init < T_init; C_init++)
                {
                    Object_assign_hard(ref V_f1, ((C_Type)V_pT.Obj).F_Init.get_obj(C_init).Obj);
                    if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
                    V_named_args.Add(V_f1);
                }
                Object_assign_hard(ref V_pT, ((C_Type)V_pT.Obj).F_Base_.Obj);
            }
            // Example: if fields a and b are missing, V_key becomes "a, b, " and is trimmed at
            // 170.
            for (Int32 C_arg = 0, T_arg = V_args.Count; C_arg < T_arg; C_arg++)
            {
                Object_assign_hard(ref V_f1, V_args.get_obj(C_arg).Obj);
                if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
                if (V_named_args.IndexOf(V_f1) < 0) 
                {
                    V_key = V_key + ((C_Var)V_f1.Obj).Do.M_Whole_name() + ", ";
                }
            }
            // An empty key means every modifier-1 field was supplied.
            if ("".Equals(V_key))
            {
                return M_obtain_new;
            }
            // Removes the trailing separator added at 163.
            V_key = AL4_system.Substring(V_key, 0, V_key.Length - (Int32)1 - (Int32)2);
            // The parser position moves to the start of the new expression so the error points
            // there; finally restores it.
            Int64 F_210 = ((C_Parser)X_Parse.Obj).F_Pos;
            try
            {
                ((C_Parser)X_Parse.Obj.write).F_Pos = ((C_Expr)M_obtain_new.Obj).F_At_pos;
                // A comma means more than one name was collected, so a different pair of message
                // parts is used than for a single field.
                if (V_key.IndexOf(",") >= (Int32)0)
                {
                    V_key = AL4_system.Localize_str[165 + First_localize_item_C_Expr] + " " + V_key;
                    V_arg_str = AL4_system.Localize_str[166 + First_localize_item_C_Expr];
                }
                else
                {
                    V_key = AL4_system.Localize_str[167 + First_localize_item_C_Expr] + " " + V_key;
                    V_arg_str = AL4_system.Localize_str[168 + First_localize_item_C_Expr];
                }
                ((C_Parser)X_Parse.Obj).Do.M_Err(V_key + " " + AL4_system.Localize_str[169 + First_localize_item_C_Expr] + " " + ((C_Type)X_T.Obj).Do.M_Whole_name() + " " + V_arg_str + " " + AL4_system.Localize_str[170 + First_localize_item_C_Expr] + " " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
            }
            finally
            {
                ((C_Parser)X_Parse.Obj.write).F_Pos = F_210;
            }
            return M_obtain_new;
        }
        catch (OutOfMemoryException e)
        {
            // Out-of-memory is reported through Any_exception; inside nested recursion it is
            // rethrown, otherwise the none expression is returned.
            AL4_system.Any_exception(e);
            if (AL4_system.Recursion_counter > (Int32)1)
            {
                throw;
            }
            return NoneObj_C_Expr.hard_link;
        }
        finally
        {
            // Drops the references held by the locals, whichever way the method exits.
            V_args.Clear();
            V_named_args.Clear();
            V_f.Ref_dec_hard();
            V_fT1.Ref_dec_hard();
            V_ct.Ref_dec_hard();
            V_pT.Ref_dec_hard();
            V_f1.Ref_dec_hard();
        }
    }
    /// <summary>
    /// Builds the assignment target for field X_F on object expression X_Obj, checks visibility and
    /// modifiability, and compiles the assignment, whose statements go to X_Obj and the current
    /// function.
    /// </summary>
    public static void M_init_field(Ref_obj X_Parse, Ref_obj X_Obj, Ref_obj X_F)
    {
        Int64 V_first = 0;
        Ref_obj V_arg = C_Expr.NoneObj_C_Expr.hard_link;
        Ref_obj V_index = C_Expr.NoneObj_C_Expr.hard_link;
        Boolean V_not_pub = false;
        Ref_obj V_ct = C_Type.NoneObj_C_Type.hard_link;
        Boolean V_not_modif = false;
        DynAObjHard V_assignments = new DynAObjHard(C_Assign.NoneObj_C_Assign.hard_link);
        Ref_obj V_assgn = C_Assign.NoneObj_C_Assign.hard_link;
        try
        {
            // The start position is kept so error messages point at the field name.
            V_first = ((C_Parser)X_Parse.Obj).F_Pos;
            // Operation 7 is 'FIELD'; the expression is owned by X_Obj and refers to the field
            // through F_Var_arg.
            Object_assign_hard(ref V_arg, C_Expr.New().Owned_by(X_Obj).Obj);
            ((C_Expr)V_arg.Obj.write).F_Operation = (Byte)7;
            Object_assign_hard(ref ((C_Expr)V_arg.Obj.write).F_Var_arg, X_F.Obj);
            ((C_Expr)V_arg.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
            ((C_Expr)V_arg.Obj.write).F_At_pos = V_first;
            // An array field requires "["; "[]" leaves the target as the whole field, while an
            // index turns it into an element target.
            if (((C_Var)X_F.Obj).F_Is_array)
            {
                ((C_Parser)X_Parse.Obj).Do.M_Wait("[");
                if (!((C_Parser)X_Parse.Obj).Do.M_Symbol("]"))
                {
                    // Operation 6 is 'INDEX': Arg1 is the field expression and Arg2 the parsed
                    // index.
                    Object_assign_hard(ref V_index, C_Expr.New().Owned_by(X_Obj).Obj);
                    ((C_Expr)V_index.Obj.write).F_Operation = (Byte)6;
                    Object_assign_weak(ref ((C_Expr)V_index.Obj.write).F_Arg1_, V_arg.Obj);
                    ((C_Expr)V_index.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
                    ((C_Expr)V_index.Obj.write).F_At_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                    // The index expression is also registered in the current function's
                    // F_All_expr, and the weak count taken by the assignment is dropped.
                    Object_assign_weak(ref ((C_Expr)V_index.Obj.write).F_Arg2_, C_Expr.M_Recognize(X_Parse).Obj);
                    ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(((C_Expr)V_index.Obj).F_Arg2_);
                    ((C_Expr)V_index.Obj).F_Arg2_.Ref_dec_weak();
                    // From here the assignment targets the indexed element instead of the whole
                    // field.
                    Object_assign_hard(ref V_arg, V_index.Obj);
                    // When the field declares a size type, the index expression must have exactly
                    // that type object; otherwise the error is reported at the field start.
                    if (!AL4_system.Is_none(((C_Var)X_F.Obj).F_Size_type_) && !object.ReferenceEquals(((C_Expr)((C_Expr)V_index.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj, ((C_Var)X_F.Obj).F_Size_type_.Obj))
                    {
                        Int64 F_211 = ((C_Parser)X_Parse.Obj).F_Pos;
                        try
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = V_first;
                            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[171 + First_localize_item_C_Expr] + " " + ((C_Type)((C_Var)X_F.Obj).F_Size_type_.Obj).Do.M_Whole_name() + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                        }
                        finally
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = F_211;
                        }
                    }
                    ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                }
            }
            // A non-public field is rejected unless the current class descends from the object's
            // type.
            V_not_pub = !((C_Var)X_F.Obj).Do.M_Is_pub();
            V_not_pub = V_not_pub && (!((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Is_descend(((C_Expr)X_Obj.Obj).Do.M_Type_expr(), M_comp(X_Parse)));
            Object_assign_hard(ref V_ct, ((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
            // A field whose owning type is kind 6 is also accessible when the current class
            // descends from that type's F_In_class_.
            if (((C_Type)((C_Var)X_F.Obj).F_In_type_.Obj).F_Kind == 6 && ((C_Type)V_ct.Obj).Do.M_Is_descend(((C_Type)((C_Var)X_F.Obj).F_In_type_.Obj).F_In_class_, ((C_Parser)X_Parse.Obj).Do.M_Compiler()))
            {
                V_not_pub = false;
            }
            if (V_not_pub)
            {
                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[172 + First_localize_item_C_Expr] + " " + ((C_Var)X_F.Obj).F_Names.get_str((((C_Var)X_F.Obj).F_Names.Count - 1)));
            }
            // The modification check applies to fields with modifier 0 set and modifier 1 clear.
            V_not_modif = !((C_Var)X_F.Obj).F_Modifier.get_bool((int)1) && ((C_Var)X_F.Obj).F_Modifier.get_bool((int)0);
            // Such a field may still be set from its own declaring type or from a class descending
            // from the object's type.
            V_not_modif = V_not_modif && (!object.ReferenceEquals(((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj, ((C_Var)X_F.Obj).F_In_type_.Obj));
            V_not_modif = V_not_modif && (!((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Is_descend(((C_Expr)X_Obj.Obj).Do.M_Type_expr(), M_comp(X_Parse)));
            if (V_not_modif)
            {
                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[173 + First_localize_item_C_Expr] + " " + ((C_Var)X_F.Obj).F_Names.get_str((((C_Var)X_F.Obj).F_Names.Count - 1)));
            }
            // The list is emptied so the M_Compile_assign call that follows fills it only with
            // this field's assignments.
            V_assignments.Delete_range((Int64)0, (Int64)2147483647);
            ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Compile_assign(V_arg, V_assignments);
            // Each compiled assignment is attached both to the new-object expression and to the
            // current function's kept statements.
            for (Int32 C_assgn = 0, T_assgn = V_assignments.Count; C_assgn < T_assgn; C_assgn++)
            {
                Object_assign_hard(ref V_assgn, V_assignments.get_obj(C_assgn).Obj);
                if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
                ((C_Expr)X_Obj.Obj.write).F_Assignments_.Add(V_assgn);
                ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(V_assgn);
            }
        }
        catch (OutOfMemoryException e)
        {
            // Same out-of-memory handling as in M_Obtain_new, returning nothing.
            AL4_system.Any_exception(e);
            if (AL4_system.Recursion_counter > (Int32)1)
            {
                throw;
            }
            return;
        }
        finally
        {
            V_arg.Ref_dec_hard();
            V_index.Ref_dec_hard();
            V_ct.Ref_dec_hard();
            V_assignments.Clear();
            V_assgn.Ref_dec_hard();
        }
    }
    /// <summary>
    /// Operation 9 is 'ARRAY'; items are read between "[" and "]" and separated by commas.
    /// </summary>
    public static Ref_obj M_obtain_array(Ref_obj X_Parse)
    {
        Ref_obj M_obtain_array = NoneObj_C_Expr.hard_link;
        Int64 V_x = 0;
        Ref_obj V_a = NoneObj_C_Expr.hard_link;
        try
        {
            Object_assign_hard(ref M_obtain_array, New().Obj);
            ((C_Expr)M_obtain_array.Obj.write).F_Operation = (Byte)9;
            ((C_Expr)M_obtain_array.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
            ((C_Expr)M_obtain_array.Obj.write).F_At_pos = ((C_Parser)X_Parse.Obj).F_Pos;
            ((C_Parser)X_Parse.Obj).Do.M_Wait("[");
            Int64 L_start = ((C_Parser)X_Parse.Obj).F_Pos;
            Int64 L_afterLast = ((C_Parser)X_Parse.Obj).Do.M_Last();
            // The loop runs from the current position to one past M_Last(), a cap on the item
            // count; it normally ends when no comma follows.
            for (V_x = L_start, L_afterLast++; V_x < L_afterLast; V_x++)
            {
                if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
                // Each item is parsed, registered in the current function's F_All_expr, and added
                // to the array's items.
                Object_assign_hard(ref V_a, C_Expr.M_Recognize(X_Parse).Obj);
                ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_a);
                V_a.Ref_dec_hard();
                ((C_Expr)M_obtain_array.Obj.write).F_Items_.Add(V_a);
                // Every item must be operation 11, 'CONST'; any other expression is reported but
                // still kept in the list.
                if (((C_Expr)V_a.Obj).F_Operation != (Byte)11)
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[174 + First_localize_item_C_Expr]);
                }
                // Compatibility and the array type are recomputed over all items after each new
                // one.
                M_check_compat_items(M_obtain_array, X_Parse);
                if (!((C_Parser)X_Parse.Obj).Do.M_Symbol(","))
                {
                    break;
                }
            }
            ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
            return M_obtain_array;
        }
        catch (OutOfMemoryException e)
        {
            AL4_system.Any_exception(e);
            if (AL4_system.Recursion_counter > (Int32)1)
            {
                throw;
            }
            return NoneObj_C_Expr.hard_link;
        }
        finally
        {
            V_a.Ref_dec_hard();
        }
    }
    /// <summary>
    /// Sets X_A's type from its first item, then checks each later item against the kind of the
    /// first item's type.
    /// </summary>
    public static void M_check_compat_items(Ref_obj X_A, Ref_obj X_Parse)
    {
        Ref_obj V_a = C_Expr.NoneObj_C_Expr.hard_link;
        Boolean V_compat = false;
        try
        {
            for (Int32 C215 = 0, T215 = ((C_Expr)X_A.Obj).F_Items_.Count; C215 < T215; C215++)
            {
                Object_assign_hard(ref V_a, ((C_Expr)X_A.Obj).F_Items_.get_obj(C215).Obj);
                if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
                // The first item always defines the starting array type and is not checked.
                if (C215 == 0)
                {
                    Object_assign_weak(ref ((C_Expr)X_A.Obj.write).F_Type_obj_, ((C_Expr)V_a.Obj).Do.M_Type_expr().Obj);
                    ((C_Expr)X_A.Obj).F_Type_obj_.Ref_dec_weak();
                    continue;
                }
                // With no default case, a kind other than 0 to 6 leaves V_compat at its previous
                // value, which starts false.
                switch (((C_Type)((C_Expr)((C_Expr)X_A.Obj).F_Items_.get_obj((int)0).Obj).Do.M_Type_expr().Obj).F_Kind)
                {
                // For kinds 0, 3 and 4, an item must have the same type object as the first item.
                case 0:
                case 3:
                case 4:
                {
                    V_compat = object.ReferenceEquals(((C_Expr)V_a.Obj).Do.M_Type_expr().Obj, ((C_Expr)((C_Expr)X_A.Obj).F_Items_.get_obj((int)0).Obj).Do.M_Type_expr().Obj);
                }
                break;
                // Kinds 1 and 2 mix freely, and the array type is widened as each item is checked.
                case 1:
                case 2:
                {
                    V_compat = AL4_system.ArrayContains(new Byte[] {1,2}, ((C_Type)((C_Expr)V_a.Obj).Do.M_Type_expr().Obj).F_Kind);
                    // Example: items of kind 1 and then kind 2 set the type to the second item's
                    // type; a later kind-1 item keeps it, because M_int_or_real returns X_T1
                    // unless X_T2 is kind 2.
                    Object_assign_weak(ref ((C_Expr)X_A.Obj.write).F_Type_obj_, M_int_or_real(((C_Expr)X_A.Obj).F_Type_obj_, ((C_Expr)V_a.Obj).Do.M_Type_expr()).Obj);
                    ((C_Expr)X_A.Obj).F_Type_obj_.Ref_dec_weak();
                }
                break;
                // For kind 5, an item may have the current array type or a type that descends from
                // it.
                case 5:
                {
                    V_compat = ((C_Type)((C_Expr)V_a.Obj).Do.M_Type_expr().Obj).Do.M_Is_descend(((C_Expr)X_A.Obj).F_Type_obj_, M_comp(X_Parse)) || object.ReferenceEquals(((C_Expr)X_A.Obj).F_Type_obj_.Obj, ((C_Expr)V_a.Obj).Do.M_Type_expr().Obj);
                }
                break;
                // Kind 6 requires exactly the first item's type object.
                case 6:
                {
                    V_compat = object.ReferenceEquals(((C_Expr)V_a.Obj).Do.M_Type_expr().Obj, ((C_Expr)((C_Expr)X_A.Obj).F_Items_.get_obj((int)0).Obj).Do.M_Type_expr().Obj);
                }
                break;
                }
                if (!V_compat)
                {
                    // The error is placed at the item's position and includes its zero-based
                    // index, C215; the parser position is restored afterwards.
                    Int64 F_216 = ((C_Parser)X_Parse.Obj).F_Pos;
                    try
                    {
                        ((C_Parser)X_Parse.Obj.write).F_Pos = ((C_Expr)V_a.Obj).F_At_pos;
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[175 + First_localize_item_C_Expr] + AL4_system.Str(C215) + " " + AL4_system.Localize_str[176 + First_localize_item_C_Expr] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                    }
                    finally
                    {
                        ((C_Parser)X_Parse.Obj.write).F_Pos = F_216;
                    }
                }
            }
        }
        finally
        {
            V_a.Ref_dec_hard();
        }
    }
    /// <summary>
    /// Returns X_T2 when its kind is 2, otherwise X_T1; the result is a hard link.
    /// </summary>
    public static Ref_obj M_int_or_real(Ref_obj X_T1, Ref_obj X_T2)
    {
        Ref_obj M_int_or_real = C_Type.NoneObj_C_Type.hard_link;
        if (((C_Type)X_T2.Obj).F_Kind == 2)
        {
            Object_assign_hard(ref M_int_or_real, X_T2.Obj);
        }
        else
        {
            Object_assign_hard(ref M_int_or_real, X_T1.Obj);
        }
        return M_int_or_real;
    }
    /// <summary>
    /// Builds a CONST (11) expression owned by the current function. It wraps a new constant
    /// variable of the compiler's string type, with line -3 and value X_Value, which is constructed
    /// before return.
    /// </summary>
    public static Ref_obj M_New_str(Ref_obj X_Parse, String X_Value)
    {
        Ref_obj M_New_str = C_Expr.NoneObj_C_Expr.hard_link;
        Object_assign_hard(ref M_New_str, C_Expr.New().Owned_by(((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun).Obj);
        ((C_Expr)M_New_str.Obj.write).F_Operation = (Byte)11;
        Object_assign_hard(ref ((C_Expr)M_New_str.Obj.write).F_Var_arg, C_Var.New().Obj);
        ((C_Var)((C_Expr)M_New_str.Obj).F_Var_arg.Obj.write).F_Line = (Int64)(-3);
        Object_assign_weak(ref ((C_Var)((C_Expr)M_New_str.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)M_comp(X_Parse).Obj).F_TYPE_STR.Obj);
        ((C_Var)((C_Expr)M_New_str.Obj).F_Var_arg.Obj.write).F_Is_const = true;
        ((C_Var)((C_Expr)M_New_str.Obj).F_Var_arg.Obj.write).F_Str_c = X_Value;
        ((C_Var)((C_Expr)M_New_str.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
        return M_New_str;
    }
    /// <summary>
    /// Sets the base offset for this class's localized messages and the name tables for its
    /// operation and binary codes.
    /// </summary>
    static C_Expr()
    {
        // Message indices such as 160 + First_localize_item_C_Expr in this file are offsets from
        // this base.
        First_localize_item_C_Expr = 428;
        // The array index equals the operation code used in F_Operation, such as 6 INDEX, 7 FIELD,
        // 8 NEW_OBJ, 9 ARRAY and 11 CONST.
        Names_E_operation = new String[] {"'UNKNOWN'","'BINARY'","'FUN'","'BASE_FUN'","'SYSTEM_FUN'","'VAR'","'INDEX'","'FIELD'","'NEW_OBJ'","'ARRAY'","'AS'","'CONST'","'INT2REAL'","'NOT_B'","'NOT'","'NEG'"};
        Names_E_bin = new String[] {"'UNDEFINED'","'PLUS'","'MINUS'","'MULT'","'DIV'","'REST'","'AND_B'","'OR_B'","'XOR_B'","'AND'","'OR'","'EQUAL'","'LESS'","'GREATER'","'NOT_EQ'","'LESS_OR_EQ'","'GREATER_OR_EQ'","'IN'","'NOT_IN'","'LIKE'","'UNLIKE'","'CONCAT'"};
        DATA = new FixAStr(new String[] {""});
    }
}
//namespace
}
