/*
 * Builds the startup section of a generated program as Pascal-style text lines. Dummy-object field
 * initialisers go into the generator's F_im list, and the program body goes into a caller-supplied
 * list. M_generate_call_main first emits init_class_ calls, with inner structures placed in
 * dependency order by the recursive M_do_init_obj. It then emits the
 * NoneObjInitFields_/DummyObjInitFields_ pairs, then either the test runners or the call to Main,
 * then the optional leak report and the Free calls from M_generate_free_none_objects. Compiler
 * defines such as $NOEXCEPTIONS, $ICON, $REPORT_LEAKS and $FREE_NONE_OBJECTS switch the matching
 * parts on or off.
 */
using AL4;
using System;

namespace AL4_project {
    public partial class Methods_C_Generator : Methods_AL4_object {

        /// <summary>
        /// Appends to F_im the statements that fill every field of X_Class's dummy object (Result)
        /// with a placeholder value, chosen by whether the field is a dynamic array, a fixed array,
        /// an object or a string. If at least one line was added, a "// fields of &lt;name&gt;"
        /// header is placed in front of them.
        /// </summary>
        public virtual void M_gen_init_dummy_object_fields(Ref_obj X_Class) {
            long Old_cnt = 0;
            // Holds the element-type names whose GlobalDummyArray creation line has already been
            // emitted in this call, so fields of the same element type share one global array.
            DynAStr dyn_array = new DynAStr();
            Ref_obj fi = C_Var.NoneObj_C_Var.hard_link;
            String dyn_name = "";

            try {
                int n_fi;
                // For a kind-5 class that has a base, the base's DummyObjInitFields_ call is
                // emitted first, so inherited fields are set before this class's own fields.
                if(((C_Type)X_Class.Obj).F_Kind == 5) {
                    if(!AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_)) {
                        ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("DummyObjInitFields_" + (((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name) + "(NoneClass_" + (((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name) + "(Result));");
                    }
                }
                // Recorded after the base call, so the header inserted at the end sits below that
                // call and above this class's own field lines.
                Old_cnt = ((C_Generator)THIS.hard_link.Obj).F_im.Count;
                dyn_array.Delete_range(0, int.MaxValue);
                n_fi = ((C_Type)X_Class.Obj).F_Field.Count;
                for(int i = 0; i < n_fi; i++) {
                    AL4_object.Object_assign_hard(ref fi, ((C_Type)X_Class.Obj).F_Field.get_obj(i).Obj);
                    // The shared activity counter is decremented once per iteration, and
                    // check_long_operation runs only when it has fallen below zero; the same
                    // pattern recurs in every loop here.
                    if((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
                    // A field whose first name is "DATA" gets no initialisation line.
                    if(!"DATA".Equals(((C_Var)fi.Obj).F_Names.get_str(0))) {
                        // Fixed fields whose size text begins with "{" are skipped as well.
                        if(!((C_Var)fi.Obj).F_Is_fixed || !"{".Equals(AL4_system.Single_symbol(((C_Var)fi.Obj).F_Size_n, 0))) {
                            // Fixed fields whose type kind is 0, 1, 2 or 4 also produce nothing;
                            // every other field goes on to the branch chain below.
                            if(!((C_Var)fi.Obj).F_Is_fixed || !AL4_system.ArrayContains(new byte[] {0, 1, 2, 4}, ((C_Type)((C_Var)fi.Obj).F_Type_.Obj).F_Kind)) {
                                // Non-fixed array field: if M_dynarray_type_name gives "DynAInt",
                                // dyn_name is "Int", and the field becomes "Result.f :=
                                // GlobalDummyArrayInt;", with the global created lazily the first
                                // time.
                                if(((C_Var)fi.Obj).F_Is_array && !((C_Var)fi.Obj).F_Is_fixed) {
                                    dyn_name = C_String_functions.M_Remove_starting(C_Generator.M_dynarray_type_name(fi), "DynA");
                                    // Only the first field of each dyn_name emits the "if not
                                    // Assigned(...)" creation line; later fields of that element
                                    // type reuse the same global.
                                    if(dyn_array.IndexOf(dyn_name) < 0) {
                                        ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("\t" + " if not Assigned(GlobalDummyArray" + dyn_name + ") then GlobalDummyArray" + dyn_name + " := New_DynA" + dyn_name);
                                        dyn_array.Add(dyn_name);
                                        // Element kinds 5 and 6 pass NoneObj_AL4_object.hard_link
                                        // to the constructor; other kinds close the call with
                                        // "()". Either way, the last F_im line is edited in place.
                                        if(AL4_system.ArrayContains(new byte[] {5, 6}, ((C_Type)((C_Var)fi.Obj).F_Type_.Obj).F_Kind)) {
                                            ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "(NoneObj_AL4_object.hard_link);");
                                        } else {
                                            ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "();");
                                        }
                                    }
                                    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    " + "Result." + (((C_Var)fi.Obj).F_Final_name) + " := " + "GlobalDummyArray" + dyn_name + ";");
                                } else if(((C_Var)fi.Obj).F_Is_array && ((C_Var)fi.Obj).F_Is_fixed && ((C_Generator)THIS.hard_link.Obj).F_kol >= 0) {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    " + "New(Result." + (((C_Var)fi.Obj).F_Final_name) + ", Create");
                                    // Fixed array with F_kol >= 0: the line becomes "New(Result.f,
                                    // Create);", or "New(Result.f,
                                    // Create(NoneObj_AL4_object.hard_link));" when the element
                                    // kind is 5.
                                    if(((C_Type)((C_Var)fi.Obj).F_Type_.Obj).F_Kind == 5) {
                                        ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "(NoneObj_AL4_object.hard_link)");
                                    }
                                    ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + ");");
                                } else if(((C_Var)fi.Obj).F_Is_array && ((C_Var)fi.Obj).F_Is_fixed) {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    " + "Result." + (((C_Var)fi.Obj).F_Final_name) + " := New_DynA");
                                    // Fixed array with F_kol < 0: a type suffix is appended to
                                    // "New_DynA". For example, a kind-5 weak field yields
                                    // "Result.f :=
                                    // New_DynAObjWeak(NoneObj_AL4_object.hard_link);", and a
                                    // kind-3 field yields "Result.f := New_DynAStr;".
                                    switch(((C_Type)((C_Var)fi.Obj).F_Type_.Obj).F_Kind) {
                                        case 0: ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Byte"); break;
                                        case 4: ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Byte"); break;
                                        case 1: ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Int"); break;
                                        case 2: ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Real"); break;
                                        case 3: ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Str"); break;
                                        case 5: ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Obj");
                                            // Kind-5 element arrays pick the Weak or Hard variant
                                            // from the field's own M_Is_weak, then receive the
                                            // none-object argument.
                                            if(((C_Var)fi.Obj).Do.M_Is_weak())
                                                ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Weak");
                                            else
                                                ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Hard");
                                            ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "(NoneObj_AL4_object.hard_link)");
                                            break;
                                        case 6: ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Obj");
                                            break;
                                    }
                                    ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + ";");
                                } else if(AL4_system.ArrayContains(new byte[] {5, 6}, ((C_Type)((C_Var)fi.Obj).F_Type_.Obj).F_Kind)) {
                                    // A non-array object field whose type name starts with "s" is
                                    // zero-filled with Zero_structure over Sizeof of that type;
                                    // any other type gets the type's NoneObj_ link.
                                    if("s".Equals(AL4_system.Single_symbol(((C_Type)((C_Var)fi.Obj).F_Type_.Obj).F_Final_name, 0))) {
                                        ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    Zero_structure(" + "Result." + (((C_Var)fi.Obj).F_Final_name) + ", Sizeof(" + (((C_Type)((C_Var)fi.Obj).F_Type_.Obj).F_Final_name) + "));");
                                    } else {
                                        ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    " + "Result." + (((C_Var)fi.Obj).F_Final_name) + " := " + "NoneObj_" + (((C_Type)((C_Var)fi.Obj).F_Type_.Obj).F_Final_name) + ".hard_link;");
                                    }
                                } else if(((C_Generator)THIS.hard_link.Obj).F_FPC && ((C_Type)((C_Var)fi.Obj).F_Type_.Obj).F_Kind == 3) {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    New_str(Result." + (((C_Var)fi.Obj).F_Final_name) + ", '');");
                                }
                            }
                        }
                    }
                }
                // Because the insert happens at Old_cnt, the header lands directly before the
                // first field line, and nothing is inserted when no field line was produced.
                if(((C_Generator)THIS.hard_link.Obj).F_im.Count > Old_cnt) {
                    ((C_Generator)THIS.hard_link.Obj).F_im.Insert((int)(Old_cnt), "// fields of " + (((C_Type)X_Class.Obj).F_Final_name));
                }
            } catch(System.OutOfMemoryException ex_OutOfMemoryException) {
                // Out-of-memory is reported through Any_exception. It is rethrown while nested
                // inside another counted call (Recursion_counter > 1); otherwise the method just
                // returns.
                AL4_system.Any_exception(ex_OutOfMemoryException);
                if(AL4_system.Recursion_counter > 1)
                    throw;
                else
                    return;
            } finally {
                // Releases the name list and the hard reference fi still holds to the last field
                // visited, on every exit path.
                dyn_array.Clear();
                fi.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Emits "init_class_&lt;name&gt;();" into X_o for the type at X_Index after first
        /// recursing into every kind-6 field type still present in X_Obj. Those dependencies
        /// therefore appear earlier in the output, and each handled slot is then replaced with the
        /// none type.
        /// </summary>
        public virtual void M_do_init_obj(ArrayStr X_o, ArrayObjHard X_Obj, long X_Index) {
            // The depth check happens before the increment, so a throw here leaves
            // Recursion_counter unchanged; past this point the finally block always undoes the
            // increment.
            if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            Ref_obj fi = C_Var.NoneObj_C_Var.hard_link;
            long i = 0; String nam = "";

            try {
                int n_fi = ((C_Type)X_Obj.get_obj((int)X_Index).Obj).F_Field.Count;
                for(int j = 0; j < n_fi; j++) {
                    AL4_object.Object_assign_hard(ref fi, ((C_Type)X_Obj.get_obj((int)X_Index).Obj).F_Field.get_obj(j).Obj);
                    if((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
                    // Recursion happens only for kind-6 field types that differ from the type
                    // being processed and are still pending in X_Obj; types already emitted were
                    // overwritten with the none object and are not found by IndexOf.
                    if(((C_Type)((C_Var)fi.Obj).F_Type_.Obj).F_Kind == 6 && !object.ReferenceEquals(((C_Var)fi.Obj).F_Type_.Obj, X_Obj.get_obj((int)X_Index).Obj) && X_Obj.IndexOf(((C_Var)fi.Obj).F_Type_) >= 0) {
                        i = X_Obj.IndexOf(((C_Var)fi.Obj).F_Type_);
                        // Goes through THIS.Do so the virtual dispatch object handles the nested
                        // call, sharing the same output list and pending array.
                        THIS.Do.M_do_init_obj(X_o, X_Obj, i);
                    }
                }
                nam = ((C_Type)X_Obj.get_obj((int)X_Index).Obj).F_Final_name;
                // Types whose final name begins with "s" get no init_class_ line, but are still
                // marked as handled below.
                if(!"s".Equals(AL4_system.Single_symbol(nam, 0))) {
                    X_o.Add(C_Generator.M_sp(12) + "init_class_" + (nam) + "();");
                }
                // Replaces the slot with the none type. Later IndexOf lookups then skip it, and
                // M_generate_call_main's loop does not visit it again, so each type is emitted
                // once.
                X_Obj.set_obj((int)X_Index, C_Type.NoneObj_C_Type.hard_link);
            } catch(System.OutOfMemoryException ex_OutOfMemoryException) {
                AL4_system.Any_exception(ex_OutOfMemoryException);
                if(AL4_system.Recursion_counter > 1)
                    throw;
                else
                    return;
            } catch(TooDeepRecursionException ex_TooDeepRecursionException) {
                AL4_system.Any_exception(ex_TooDeepRecursionException);
                if(AL4_system.Recursion_counter > 1)
                    throw;
                else
                    return;
            } finally {
                // Balances the increment made before the try and drops the field reference.
                AL4_system.Recursion_counter--;
                fi.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Writes into X_o the body that starts the generated program. It emits the optional try,
        /// the icon setup, class and structure initialisation, the field initialisers for the
        /// none/dummy objects, then Main or the unit tests, the optional debug and leak lines, the
        /// none-object Free calls and the closing except handler.
        /// </summary>
        public virtual void M_generate_call_main(ArrayStr X_o, Ref_obj X_Class) {
            Ref_obj fu = C_Fun.NoneObj_C_Fun.hard_link;
            DynAObjHard Arr = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
            Ref_obj cl = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj Inner_cl = C_Type.NoneObj_C_Type.hard_link;
            long j_Arr = 0; bool a_if;

            try {
                Ref_obj curr_cl = C_Type.NoneObj_C_Type.hard_link;
                // The compiler's current class is saved because the Main lookup below needs a
                // different current class and must not leave it changed.
                AL4_object.Object_assign_hard(ref curr_cl, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj);
                try {
                    // During the lookup, the first entry of F_All_classes is made current. The
                    // finally block restores the saved class even if M_Find_fun throws.
                    AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj.write).F_Current_class, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(0).Obj);
                    AL4_object.Object_assign_hard(ref fu, ((C_Type)X_Class.Obj).Do.M_Find_fun("Main", true).Obj);
                    fu.Ref_dec_hard();
                }
                finally {
                    AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj.write).F_Current_class, curr_cl.Obj);
                }
                // Unless $NOEXCEPTIONS is defined, the body is wrapped in a try whose matching
                // except block is emitted at the end.
                if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$NOEXCEPTIONS") < 0) {
                    X_o.Add(C_Generator.M_sp(8) + "    try");
                }
                // Icon lines are produced only when F_kol is negative and $ICON is defined.
                if(((C_Generator)THIS.hard_link.Obj).F_kol < 0 && ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$ICON") >= 0) {
                    X_o.Add(C_Generator.M_sp(8) + "Application.Icon := TIcon.Create;");
                    // The WINDOWS target loads the 'APP_ICO' resource; other targets get no
                    // LoadIcon line and a localized warning instead.
                    if("WINDOWS".Equals(((C_Generator)THIS.hard_link.Obj).F_Target) && ((C_Generator)THIS.hard_link.Obj).F_kol < 0) {
                        X_o.Add(C_Generator.M_sp(8) + "Application.Icon.Handle := LoadIcon(hInstance, 'APP_ICO');");
                    } else if("WINDOWS".Equals(((C_Generator)THIS.hard_link.Obj).F_Target)) {
                        X_o.Add(C_Generator.M_sp(8) + "Application.Icon.Handle := LoadIcon(hInstance, 'MAIN');");
                    } else {
                        ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Warning(AL4_system.Localize_str[73 + C_Generator.First_localize_item_C_Generator]);
                    }
                }
                // Arr gathers the inner structures of every class, in class order, for
                // dependency-ordered initialisation after the class-level calls.
                Arr.Delete_range(0, int.MaxValue);
                int n1_cl = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count;
                for(int i1_cl = 0; i1_cl < n1_cl; i1_cl++) {
                    AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(i1_cl).Obj);
                    if((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
                    int n_Inner_cl = ((C_Type)cl.Obj).F_Structures_.Count;
                    for(int i_Inner_cl = 0; i_Inner_cl < n_Inner_cl; i_Inner_cl++) {
                        AL4_object.Object_assign_hard(ref Inner_cl, ((C_Type)cl.Obj).F_Structures_.get_obj(i_Inner_cl).Obj);
                        if((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
                        Arr.Add(Inner_cl);
                    }
                    // Classes for which M_need_none holds get a tab-indented init_class_ call.
                    // These are all emitted before any structure init or field-init line.
                    if(THIS.Do.M_need_none(cl)) {
                        X_o.Add("\t" + "init_class_" + (((C_Type)cl.Obj).F_Final_name) + "();");
                    }
                }
                // Walks Arr from index 0 to Count - 1 once. The count stays fixed, because
                // M_do_init_obj only overwrites slots and never removes them.
                for(long cnt = 0, n_cnt2 = Arr.Count - 1, step_cnt = 1; step_cnt > 0 && cnt <= n_cnt2 || step_cnt < 0 && cnt >= n_cnt2; cnt += step_cnt) {
                    if((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
                    j_Arr = cnt;
                    // Slots already emitted by an earlier recursive M_do_init_obj now hold the
                    // none type and are skipped. For example, if Arr is [A, B] and A has a kind-6
                    // field of type B, B is emitted while handling A, so index 1 is passed over.
                    if(!AL4_system.Is_none(Arr.get_obj((int)(j_Arr))))
                        THIS.Do.M_do_init_obj(X_o, Arr, j_Arr);
                }
                int n3_cl = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count;
                for(int i3_cl = 0; i3_cl < n3_cl; i3_cl++) {
                    AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(i3_cl).Obj);
                    if((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
                    if(THIS.Do.M_need_none(cl)) {
                        // Outside test mode, with a non-blank optimization setting, a class that
                        // is neither in F_Classes_used nor marked as having instances gets its
                        // field-init pair wrapped in {$IFDEF NO_OPTIMIZATIONS}.
                        if(!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value && !("".Equals(C_String_functions.M_Trim(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Optimizations))) && ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Classes_used.IndexOf(cl) < 0 && ((C_Type)cl.Obj).F_Has_instances == false) {
                            X_o.Add("    {$IFDEF NO_OPTIMIZATIONS}");
                            a_if = true;
                        } else a_if = false;
                        // Classes listed in F_no_fields_to_init get no
                        // NoneObjInitFields_/DummyObjInitFields_ pair. The IFDEF wrapper is still
                        // written around nothing.
                        if(((C_Generator)THIS.hard_link.Obj).F_no_fields_to_init.IndexOf(cl) < 0) {
                            X_o.Add(C_Generator.M_sp(8) + "NoneObjInitFields_" + (((C_Type)cl.Obj).F_Final_name) + "(NoneObj_" + (((C_Type)cl.Obj).F_Final_name) + ");");
                            X_o.Add(C_Generator.M_sp(8) + "DummyObjInitFields_" + (((C_Type)cl.Obj).F_Final_name) + "(DummyObj_" + (((C_Type)cl.Obj).F_Final_name) + ");");
                        }
                        if(a_if) {
                            X_o.Add("    {$ENDIF}");
                        }
                    }
                    int n_Inner_cl = ((C_Type)cl.Obj).F_Structures_.Count;
                    for(int i_Inner_cl = 0; i_Inner_cl < n_Inner_cl; i_Inner_cl++) {
                        AL4_object.Object_assign_hard(ref Inner_cl, ((C_Type)cl.Obj).F_Structures_.get_obj(i_Inner_cl).Obj);
                        if((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
                        // Inner structures are handled for every class, whether or not M_need_none
                        // holds for it. Names beginning with "s" and entries in
                        // F_no_fields_to_init are skipped.
                        if(!"s".Equals(AL4_system.Single_symbol(((C_Type)Inner_cl.Obj).F_Final_name, 0)) && ((C_Generator)THIS.hard_link.Obj).F_no_fields_to_init.IndexOf(Inner_cl) < 0) {
                            X_o.Add(C_Generator.M_sp(8) + "NoneObjInitFields_" + (((C_Type)Inner_cl.Obj).F_Final_name) + "(NoneObj_" + (((C_Type)Inner_cl.Obj).F_Final_name) + ");");
                            X_o.Add(C_Generator.M_sp(8) + "DummyObjInitFields_" + (((C_Type)Inner_cl.Obj).F_Final_name) + "(DummyObj_" + (((C_Type)Inner_cl.Obj).F_Final_name) + ");");
                        }
                    }
                }
                // Test mode replaces the call to Main with one Do_tests call per class that needs
                // testing and has at least one test.
                if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value) {
                    int n4_cl = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count;
                    for(int i4_cl = 0; i4_cl < n4_cl; i4_cl++) {
                        AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(i4_cl).Obj);
                        if((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
                        if(C_Testing.M_Class_needs_testing(cl) && ((C_Type)cl.Obj).F_Test.Count != 0) {
                            X_o.Add(C_Generator.M_sp(16) + "unit" + (((C_Type)cl.Obj).F_Final_name) + ".Do_tests();");
                        }
                    }
                } else {
                    // fu holds Main's function object. The Ref_dec_hard just after the lookup
                    // dropped only the extra count M_Find_fun returns; fu's own is dropped in the
                    // finally block.
                    X_o.Add(C_Generator.M_sp(16) + ((C_Fun)fu.Obj).F_Final_name + "();");
                }
                // The debug output call is added only for IDE debug builds that are not test runs.
                if(THIS.Do.M_Ide_debug() && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value) {
                    X_o.Add(C_Generator.M_sp(16) + "_out_('', '');");
                }
                if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$REPORT_LEAKS") >= 0) {
                    X_o.Add(C_Generator.M_sp(16) + "Report_leaks;");
                }
                // The Free calls come after Main or the tests and after the optional leak report.
                if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$FREE_NONE_OBJECTS") >= 0) {
                    THIS.Do.M_generate_free_none_objects(X_o);
                }
                // Closes the try opened earlier. Its handler catches Stop_exception, reports it,
                // prints "STOP: " with the message and waits for input; the lines are joined with
                // CR LF into a single list entry.
                if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$NOEXCEPTIONS") < 0) {
                    X_o.Add(C_Generator.M_sp(8) + "    except on S: Stop_exception do begin" + '\r' + '\n' + C_Generator.M_sp(8) + "        AL4.Any_exception(S);" + '\r' + '\n' + C_Generator.M_sp(8) + "        AL4.Writeln('STOP: ' + S.Message);" + '\r' + '\n' + C_Generator.M_sp(8) + "        Readln;" + '\r' + '\n' + C_Generator.M_sp(8) + "      end;" + '\r' + '\n' + C_Generator.M_sp(8) + "    end;" + '\r' + '\n');
                }
            } catch(System.OutOfMemoryException ex_OutOfMemoryException) {
                AL4_system.Any_exception(ex_OutOfMemoryException);
                if(AL4_system.Recursion_counter > 1)
                    throw;
                else
                    return;
            } finally {
                // Releases the Main function reference and the loop references, and empties Arr,
                // on every exit path.
                fu.Ref_dec_hard();
                Arr.Clear();
                cl.Ref_dec_hard();
                Inner_cl.Ref_dec_hard();
            }
        }
        /// <summary>
        /// For each class needing a none object, emits Free calls for its DummyObj_ and then its
        /// NoneObj_ instance, indented by eight spaces.
        /// </summary>
        public virtual void M_generate_free_none_objects(ArrayStr X_o) {
            Ref_obj cl = C_Type.NoneObj_C_Type.hard_link;

            try {
                // F_spaces is shared generator state. It is saved here, set to eight spaces for
                // these lines, and restored in the inner finally even if an exception occurs.
                String epsp_Save = ((C_Generator)THIS.hard_link.Obj).F_spaces;
                try {
                    ((C_Generator)THIS.hard_link.Obj.write).F_spaces = C_Generator.M_sp(8);
                    int n_cl = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count;
                    for(int i_cl = 0; i_cl < n_cl; i_cl++) {
                        AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(i_cl).Obj);
                        if((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
                        if(THIS.Do.M_need_none(cl)) {
                            X_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "DummyObj_" + (((C_Type)cl.Obj).F_Final_name) + ".Free;");
                            X_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "NoneObj_" + (((C_Type)cl.Obj).F_Final_name) + ".Free;");
                        }
                    }
                }
                finally {
                    ((C_Generator)THIS.hard_link.Obj.write).F_spaces = epsp_Save;
                }
            } catch(System.OutOfMemoryException ex_OutOfMemoryException) {
                AL4_system.Any_exception(ex_OutOfMemoryException);
                if(AL4_system.Recursion_counter > 1)
                    throw;
                else
                    return;
            } finally {
                // Drops the hard reference to the last class visited.
                cl.Ref_dec_hard();
            }
        }
    }
}
