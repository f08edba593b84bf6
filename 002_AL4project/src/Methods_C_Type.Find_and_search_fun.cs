/*
 * Resolves names for a compiler type object: enum items, tables and functions, and checks whether
 * one class imports another. Lookups use the compiler's current class and current function. They
 * search the type's own members first, then its imports, and test imports while a test function is
 * compiled. Failures are reported through M_err or the parser's M_Err, and the type's None object
 * is returned. Function lookups also record the call in the current function, mark imports used by
 * the current class and count usages. The recursive lookups share the global Recursion_counter,
 * and every loop spends global_activity_counter.
 */
namespace AL4_project {
    using System;
    using AL4;

    public partial class Methods_C_Type : Methods_AL4_object {

        /// <summary>
        /// Returns the first item in F_Items whose names include X_N, or the None variable when
        /// nothing matches. If this type's F_Kind is neither 4 nor 0, an error is reported but the
        /// search still runs. Case handling comes from the current class of the compiler reached
        /// through this type's parser, not from this type.
        /// </summary>
        public virtual Ref_obj M_Search_enum_item(string X_N) {
            Ref_obj r_result = C_Var.NoneObj_C_Var.hard_link;
            string v_Str = "";
            Ref_obj v_It = C_Var.NoneObj_C_Var.hard_link;

            try {
                if (!AL4_system.ArrayContains(new byte[] { 4, 0 }, ((C_Type)THIS.hard_link.Obj).F_Kind)) {
                    THIS.Do.M_err(AL4_system.Localize_str[127 + C_Type.First_localize_item_C_Type] + " " + ((C_Type)THIS.hard_link.Obj).F_Names.get_str(((C_Type)THIS.hard_link.Obj).F_Names.Count - 1) + " " + AL4_system.Localize_str[128 + C_Type.First_localize_item_C_Type] + " " + X_N);
                }
                // Any-case mode lowers X_N once and compares it with each item's F_Names_low,
                // which M_Provide_names_lowered fills before it is read.
                if (((C_Type)((C_Compiler)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse
                    .Obj)
                    .Do.M_Compiler().Obj).F_Current_class
                    .Obj).Do.M_Any_case()) {
                    v_Str = C_String_functions.M_Lower(X_N);
                    {
                        int cnt1 = ((C_Type)THIS.hard_link.Obj).F_Items.Count;
                        for (int v_i = 0; v_i < cnt1; v_i++) {
                            AL4_object.Object_assign_hard(ref v_It, ((C_Type)THIS.hard_link.Obj).F_Items.get_obj((int)v_i).Obj);
                            // Every iteration of each loop in this file takes one unit from
                            // global_activity_counter, and check_long_operation is called once the
                            // counter drops below zero.
                            if (--AL4_system.global_activity_counter < 0) {
                                AL4_system.check_long_operation();
                            }
                            ((C_Var)v_It.Obj).Do.M_Provide_names_lowered();
                            // IndexOf over the whole names list, so any of an item's names can
                            // match.
                            if (((C_Var)v_It.Obj).F_Names_low.IndexOf(v_Str) >= 0) {
                                // Returning inside try still runs the finally that releases v_It,
                                // while r_result keeps its own hard reference for the caller.
                                AL4_object.Object_assign_hard(ref r_result, v_It.Obj);
                                return r_result;
                            }
                        }
                    }
                } else {
                    {
                        int cnt1 = ((C_Type)THIS.hard_link.Obj).F_Items.Count;

                        for (int v_i = 0; v_i < cnt1; v_i++) {
                            AL4_object.Object_assign_hard(ref v_It, ((C_Type)THIS.hard_link.Obj).F_Items.get_obj((int)v_i).Obj);
                            if (--AL4_system.global_activity_counter < 0) {
                                AL4_system.check_long_operation();
                            }
                            // Case-sensitive mode compares X_N exactly against each item's
                            // F_Names.
                            if (((C_Var)v_It.Obj).F_Names.IndexOf(X_N) >= 0) {
                                AL4_object.Object_assign_hard(ref r_result, v_It.Obj);
                                return r_result;
                            }
                        }
                    }
                }
            } finally {
                v_It.Ref_dec_hard();
            }
            return r_result;
        }

        /// <summary>
        /// Finds a table named X_Name in this type and, only for the compiler's current class, also
        /// in its imports. A hit marks the owning type as used by the current class, once. For
        /// example, if current class C imports A and B and T is not in C, A.M_Find_table(T) and
        /// then B's run. In those calls THIS is not the current class, so they scan only their own
        /// F_Table and return None silently. Only C reports the not-found error.
        /// </summary>
        public virtual Ref_obj M_Find_table(string X_Name) {
            // Recursion guard shared with M_Search_fun. The throw comes before the increment and
            // outside try, so the decrement in finally runs only for calls that did increment.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
                throw new TooDeepRecursionException();
            } else {
                AL4_system.Recursion_counter++;
            }
            Ref_obj r_res = C_Table.NoneObj_C_Table.hard_link;
            Ref_obj v_Cur_class = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj v_Tbl = C_Table.NoneObj_C_Table.hard_link;
            long v_i = 0;
            Ref_obj v_r = C_Type.NoneObj_C_Type.hard_link;

            try {

                AL4_object.Object_assign_hard(ref v_Cur_class, ((C_Compiler)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.
                    Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
                {
                    int cnt1 = ((C_Type)THIS.hard_link.Obj).F_Table.Count;
                    for (int v_i2 = 0; v_i2 < cnt1; v_i2++) {
                        AL4_object.Object_assign_hard(ref v_Tbl, ((C_Type)THIS.hard_link.Obj).F_Table.get_obj((int)v_i2).Obj);
                        if (--AL4_system.global_activity_counter < 0) {
                            AL4_system.check_long_operation();
                        }
                        if (((C_Table)v_Tbl.Obj).F_Names.IndexOf(X_Name) >= 0) {
                            // The type owning the table is added to the current class's
                            // F_Used_imports_ unless it is already listed.
                            if (((C_Type)v_Cur_class.Obj).F_Used_imports_.IndexOf(THIS.hard_link) < 0) {
                                ((C_Type)v_Cur_class.Obj.write).F_Used_imports_.Add(THIS.hard_link);
                            }
                            AL4_object.Object_assign_hard(ref r_res, v_Tbl.Obj);
                            return r_res;
                        }
                    }

                    // Types other than the current class stop after their own tables, so import
                    // lookups never chain into imports of imports, and misses there raise no
                    // error.
                    if (THIS.hard_link.Obj != ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj) {
                        return r_res;
                    }
                    {
                        long ts = 0;
                        // ts becomes the total of both import lists. With 3 imports and 2 test
                        // imports it is 3+2-1+1 = 5: indexes 0..2 read F_Import_, and 3..4 read
                        // F_Test_import_ at v_i-3.
                        ts = ((C_Type)THIS.hard_link.Obj).F_Import_.Count + ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count - 1;
                        ts++;
                        for (v_i = 0; v_i < ts; v_i++) {
                            if (--AL4_system.global_activity_counter < 0) {
                                AL4_system.check_long_operation();
                            }
                            if (v_i < ((C_Type)THIS.hard_link.Obj).F_Import_.Count) {
                                AL4_object.Object_assign_hard(ref v_r, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj((int)v_i).Obj);
                            } else {
                                // Test imports are searched only while the current function is a
                                // test; otherwise the loop ends after the regular imports.
                                if (!((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test) {
                                    break;
                                }
                                AL4_object.Object_assign_hard(ref v_r, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj((int)(v_i - ((C_Type)THIS.hard_link.Obj).F_Import_.Count)).Obj);
                            }
                            // The recursive call returns its r_res still holding the hard
                            // reference it took, so dropping one after the copy leaves r_res with
                            // exactly one.
                            AL4_object.Object_assign_hard(ref r_res, ((C_Type)v_r.Obj).Do.M_Find_table(X_Name).Obj);
                            r_res.Ref_dec_hard();
                            if (!AL4_system.Is_none(r_res)) {
                                return r_res;
                            }
                        }
                    }
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[129 + C_Type.First_localize_item_C_Type] + " " + X_Name + " " + AL4_system.Localize_str[130 + C_Type.First_localize_item_C_Type]);
                    // r_res is still None here, so a miss both reports the error and returns None.
                    return r_res;
                }
            } catch (System.OutOfMemoryException x2) {
                AL4_system.Any_exception(x2);
                // Any_exception runs at each level the exception passes through. It is rethrown
                // while Recursion_counter is above 1, and the level that sees 1 returns None
                // instead.
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return C_Table.NoneObj_C_Table.hard_link;
            } catch (TooDeepRecursionException x2) {
                AL4_system.Any_exception(x2);
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return C_Table.NoneObj_C_Table.hard_link;
            } finally {
                // Releases the locals' hard references; r_res is not released because it is handed
                // to the caller.
                AL4_system.Recursion_counter--;
                v_Cur_class.Ref_dec_hard();
                v_Tbl.Ref_dec_hard();
                v_r.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Resolves a function name for this class and, on a miss, reports a diagnostic and returns
        /// the None function. Flag 8 is always passed to M_Search_fun, and bit 4 is added when this
        /// class is not any-case. Diagnostics are tried in order: a verbose retry with flag 8
        /// alone, then names from M_Find_similar, then a plain message with the parser's M_Next20
        /// text.
        /// </summary>
        public virtual Ref_obj M_Find_fun(string X_N, bool X_Usage_inc) {
            Ref_obj r_res = C_Fun.NoneObj_C_Fun.hard_link;
            long v_n = 0;
            Ref_obj v_r2 = C_Fun.NoneObj_C_Fun.hard_link;
            DynAStr v_S = new DynAStr();
            string v_Next;
            string v_All_names = "";

            try {
                v_n = 8;
                if (!THIS.Do.M_Any_case()) {
                    /* This class is non-any-case, therefore, argument of string function
                    treats as any-case register */
                    v_n = v_n | 4;
                }

                // M_Search_fun returns r_res still holding its hard reference, so the Ref_dec_hard
                // after the copy leaves one reference in r_res.
                AL4_object.Object_assign_hard(ref r_res, THIS.Do.M_Search_fun(X_N, v_n, X_Usage_inc).Obj);
                r_res.Ref_dec_hard();
                if (!AL4_system.Is_none(r_res)) {
                    return r_res;
                }
                // The retry differs from the first search only when bit 4 was added. A hit there
                // produces an error naming that function's class and whole name as a question.
                if (((C_Compiler)THIS.Do.M_comp().Obj).F_Verbose) {
                    AL4_object.Object_assign_hard(ref v_r2, THIS.Do.M_Search_fun(X_N,
                        8, X_Usage_inc).Obj);
                    v_r2.Ref_dec_hard();
                    if (!AL4_system.Is_none(v_r2)) {
                        string v_S0 = AL4_system.Localize_str[131 + C_Type.First_localize_item_C_Type] + " " + X_N + " " + AL4_system.Localize_str[132 + C_Type.First_localize_item_C_Type] + " " + ((C_Type)((C_Fun)v_r2.Obj)
                            .Do.M_Class().Obj).Do.M_Whole_name();
                        v_S0 = v_S0 + "." + ((C_Fun)v_r2.Obj).Do.M_Whole_name() + "?";
                        THIS.Do.M_err(v_S0);
                        return r_res;
                    }
                }
                // Empties v_S before M_Find_similar appends candidates to it.
                v_S.Delete_range(0, int.MaxValue);
                THIS.Do.M_Find_similar(X_N, v_S, true);
                if (v_S.Count > 0) {
                    {
                        int cnt1 = v_S.Count;
                        for (int v_i = 0; v_i < cnt1; v_i++) {
                            v_Next = v_S.get_str((int)v_i);
                            if (--AL4_system.global_activity_counter < 0) {
                                AL4_system.check_long_operation();
                            }
                            // Each name is prefixed with a comma, so the joined list starts with
                            // one; the Substring call below starts at index 1 and takes Length - 1
                            // characters.
                            v_All_names = v_All_names + "," + v_Next;
                        }
                    }
                    THIS.Do.M_err(AL4_system.Localize_str[133 + C_Type.First_localize_item_C_Type] + ": " + X_N + ". " + AL4_system.Localize_str[134 + C_Type.First_localize_item_C_Type] + " (" + AL4_system.Substring(v_All_names, 1, v_All_names.Length - 1) + ") ?");
                } else {
                    THIS.Do.M_err(AL4_system.Localize_str[135 + C_Type.First_localize_item_C_Type] + " " + X_N + " " + AL4_system.Localize_str[136 + C_Type.First_localize_item_C_Type] + ": " + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                }
                // Every miss path returns r_res, which is still the None function.
                return r_res;
            } finally {
                v_r2.Ref_dec_hard();
                v_S.Clear();
            }
        }

        /// <summary>
        /// Looks a function up with usage counting on and reports an error when the result lacks
        /// modifier 3, commented STATIC. The result is returned either way, so callers must check
        /// it themselves.
        /// </summary>
        public virtual Ref_obj M_Find_fun_of_val(string X_N) {
            Ref_obj r_res = C_Fun.NoneObj_C_Fun.hard_link;
            AL4_object.Object_assign_hard(ref r_res, THIS.Do.M_Find_fun(X_N, true).Obj);
            r_res.Ref_dec_hard();
            if (!((C_Fun)r_res.Obj).F_Modifiers.get_bool(3 /*STATIC*/)) {
                THIS.Do.M_err(AL4_system.Localize_str[137 + C_Type.First_localize_item_C_Type] + " " + X_N + " " + AL4_system.Localize_str[138 + C_Type.First_localize_item_C_Type] + ": " + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse
                    .Obj).Do.M_Next20());
            }
            return r_res;
        }

        /// <summary>
        /// M_do_search_fun finds the candidate, one F_Redirect_ hop is followed, and then usage is
        /// recorded and two checks run. A static result looked up from the current class is
        /// compared with public statics of the same name in its imports, but only when flag 8 is
        /// set. A non-system result whose class the current class neither descends from nor imports
        /// starts a walk up that class's base chain. Both checks report through the parser and
        /// still return a function.
        /// </summary>
        public virtual Ref_obj M_Search_fun(string X_N, long X_Flags, bool X_Usage_inc) {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
                throw new TooDeepRecursionException();
            } else {
                AL4_system.Recursion_counter++;
            }
            Ref_obj r_res = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj v_Cur_class = C_Type.NoneObj_C_Type.hard_link;
            string v_Call;
            long v_i = 0;
            Ref_obj v_r = C_Type.NoneObj_C_Type.hard_link;
            long v_Flags2 = 0;
            Ref_obj v_r2 = C_Fun.NoneObj_C_Fun.hard_link;
            string v_Err;
            Ref_obj v_td = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj v_r3 = C_Fun.NoneObj_C_Fun.hard_link;

            try {
                // When the compiler has no current class, THIS is used as the class whose imports
                // and ancestry are checked.
                AL4_object.Object_assign_hard(ref v_Cur_class, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
                if (AL4_system.Is_none(v_Cur_class)) {
                    AL4_object.Object_assign_hard(ref v_Cur_class, THIS.hard_link.Obj);
                }
                AL4_object.Object_assign_hard(ref r_res, THIS.Do.M_do_search_fun(X_N, X_Flags, X_Usage_inc).Obj);
                r_res.Ref_dec_hard();
                // Only one redirect level is followed; the target's own F_Redirect_ is not
                // examined.
                if (!AL4_system.Is_none(((C_Fun)r_res.Obj).F_Redirect_)) {
                    AL4_object.Object_assign_hard(ref r_res, ((C_Fun)r_res.Obj).F_Redirect_.Obj);
                }
                if (!AL4_system.Is_none(r_res)) {
                    // Usage is recorded once per calling function. A result already in
                    // F_Call_functions_ skips the call list, the used-import mark and the usage
                    // count below.
                    if (X_Usage_inc && ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Call_functions_.IndexOf(r_res) < 0) {
                        if (!((C_Type)THIS.hard_link.Obj).F_Disable_collecting_call && !((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Dummy_compile) {
                            ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj.write).F_Call_functions_.Add(r_res);
                            // F_Call_from receives the calling function's own class whole name
                            // joined by a dot to its first name.
                            if (!AL4_system.Is_none(((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun) && !AL4_system.Is_none(((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Class())) {
                                v_Call = ((C_Type)((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Class().Obj).Do.M_Whole_name() + "." + ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Names.get_str(0);
                                ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj.write).F_Call_from.Add(v_Call);
                            }
                        }
                        // Test functions and dummy compiles never raise F_Usage_count or mark the
                        // result's class as a used import.
                        if (X_Usage_inc && !((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test && !((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Dummy_compile) {
                            if (v_Cur_class.Obj != ((C_Fun)r_res.Obj).Do.M_Class().Obj && ((C_Type)v_Cur_class.Obj).F_Used_imports_.IndexOf(((C_Fun)r_res.Obj).Do.M_Class()) < 0) {
                                ((C_Type)v_Cur_class.Obj.write).F_Used_imports_.Add(((C_Fun)r_res.Obj).Do.M_Class());
                            }
                            ((C_Fun)r_res.Obj.write).F_Usage_count = ((C_Fun)r_res.Obj).F_Usage_count + 1;
                        }
                    }
                }
                // The static clash check runs only when this type is the compiler's current class.
                if (((C_Fun)r_res.Obj).F_Modifiers.get_bool(3 /*STATIC*/) && ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj == THIS.hard_link.Obj) {
                    /* external static properties */
                    {  /*  Process imported classes */
                        long fs = 0;
                        // As in M_Find_table, fs is the total of both import lists, and test
                        // imports are reached only inside a test function.
                        fs = ((C_Type)THIS.hard_link.Obj).F_Import_.Count + ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count - 1;
                        fs++;
                        for (v_i = 0; v_i < fs; v_i++) {
                            if (--AL4_system.global_activity_counter < 0) {
                                AL4_system.check_long_operation();
                            }
                            if (v_i < ((C_Type)THIS.hard_link.Obj).F_Import_.Count) {
                                AL4_object.Object_assign_hard(ref v_r, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj((int)v_i).Obj);
                            } else {
                                if (!((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test) {
                                    break;
                                }
                                AL4_object.Object_assign_hard(ref v_r, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj((int)(v_i - ((C_Type)THIS.hard_link.Obj).F_Import_.Count)).Obj);
                            }
                            if (v_r.Obj != ((C_Fun)r_res.Obj).Do.M_Class().Obj) {
                                // Each import is searched with bit 1 plus the caller's bit 4. Bit
                                // 8 is dropped, so the nested call does no clash check of its own.
                                // Without bit 8 in X_Flags, v_r2 stays None and no clash can be
                                // reported.
                                v_Flags2 = 1 | (X_Flags & 4);
                                AL4_object.Object_assign_hard(ref v_r2, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                                if ((X_Flags & 8) != 0) {
                                    AL4_object.Object_assign_hard(ref v_r2, ((C_Type)v_r.Obj).Do.M_Search_fun(X_N, v_Flags2, X_Usage_inc).Obj);
                                    v_r2.Ref_dec_hard();
                                    if (!((C_Fun)v_r2.Obj).F_Modifiers.get_bool(3 /*STATIC*/)) {
                                        AL4_object.Object_assign_hard(ref v_r2, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                                    }
                                }
                                // A clash needs a different, public, static function and errors
                                // not suppressed. It is reported once, and the first function
                                // found is still returned.
                                if (v_r2.Obj != r_res.Obj && !AL4_system.Is_none(v_r2) && ((C_Fun)v_r2.Obj).Do.M_Is_public() && !((C_Compiler)THIS.Do.M_comp().Obj).F_Suppress_err) {
                                    v_Err = AL4_system.Localize_str[139 + C_Type.First_localize_item_C_Type] + " " + X_N + " " + AL4_system.Localize_str[140 + C_Type.First_localize_item_C_Type];
                                    v_Err = v_Err + " " + ((C_Type)((C_Fun)r_res.Obj).Do.M_Class().Obj).Do.M_Whole_name();
                                    v_Err = v_Err + " " + AL4_system.Localize_str[141 + C_Type.First_localize_item_C_Type] + " " + ((C_Type)v_r.Obj).Do.M_Whole_name() + "), " + AL4_system.Localize_str[142 + C_Type.First_localize_item_C_Type];
                                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse
                                        .Obj).Do.M_Err(v_Err);
                                    return r_res;
                                }
                            }
                        }
                    }
                }
                if (AL4_system.Is_none(r_res)) {
                    return r_res;
                }
                // The visibility check is skipped for system functions, for results whose class
                // the current class descends from or imports, and when errors are suppressed.
                if (!((C_Fun)r_res.Obj).F_Is_system && !((C_Type)v_Cur_class.Obj).Do.M_Is_descend(((C_Fun)r_res.Obj).Do.M_Class(), THIS.Do.M_comp()) && !((C_Type)v_Cur_class.Obj).Do.M_Importing(((C_Fun)r_res.Obj).Do.M_Class()) && !((C_Compiler)THIS.Do.M_comp().Obj).F_Suppress_err) {
                    /* function is not system and current class
                       is not descendant and is not use parent class and
                       not importing */
                    AL4_object.Object_assign_hard(ref v_td, ((C_Fun)r_res.Obj).Do.M_Class().Obj);
                    v_td.Ref_dec_hard();
                    // fs becomes 1001, so v_i runs from 1 to 1000 and at most 1000 bases are
                    // visited; a None base ends the walk earlier. Each base is searched with bit 2
                    // added and usage counting on regardless of X_Usage_inc, and the first hit
                    // replaces r_res.
                    long fs = 1000;
                    fs++;
                    for (v_i = 1; v_i < fs; v_i++) {
                        if (--AL4_system.global_activity_counter < 0) {
                            AL4_system.check_long_operation();
                        }
                        AL4_object.Object_assign_hard(ref v_td, ((C_Type)v_td.Obj).F_Base_.Obj);
                        if (AL4_system.Is_none(v_td)) {
                            break;
                        }
                        AL4_object.Object_assign_hard(ref v_r3, ((C_Type)v_td.Obj).Do.M_Search_fun(X_N, X_Flags | 2, true).Obj);
                        v_r3.Ref_dec_hard();
                        if (!AL4_system.Is_none(v_r3)) {
                            AL4_object.Object_assign_hard(ref r_res, v_r3.Obj);
                            return r_res;
                        }
                    }
                    // No base supplied the function, so the error names the owning class, the
                    // function and the current class's F_Final_name, and the inaccessible function
                    // is still returned.
                    v_Err = AL4_system.Localize_str[143 + C_Type.First_localize_item_C_Type] + " " + ((C_Type)((C_Fun)r_res.Obj).Do.M_Class().Obj).Do.M_Whole_name() + " " + AL4_system.Localize_str[144 + C_Type.First_localize_item_C_Type];
                    v_Err = v_Err + ": " + ((C_Fun)r_res.Obj).Do.M_Whole_name();
                    v_Err = v_Err + " cc=" + ((C_Type)v_Cur_class.Obj).F_Final_name;
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse
                        .Obj).Do.M_Err(v_Err);
                }
                return r_res;
            } catch (System.OutOfMemoryException x2) {
                AL4_system.Any_exception(x2);
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return C_Fun.NoneObj_C_Fun.hard_link;
            } catch (TooDeepRecursionException x2) {
                AL4_system.Any_exception(x2);
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return C_Fun.NoneObj_C_Fun.hard_link;
            } finally {
                AL4_system.Recursion_counter--;
                v_Cur_class.Ref_dec_hard();
                v_r.Ref_dec_hard();
                v_r2.Ref_dec_hard();
                v_td.Ref_dec_hard();
                v_r3.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Follows the same flow as M_Search_fun, but looks the function up through
        /// M_do_search_fun_by_param with X_Param_1. Usage is always recorded, there is no static
        /// clash check, and an inaccessible result is reported directly with no base-class walk.
        /// There is no recursion guard, and only OutOfMemoryException is caught, rethrown while
        /// Recursion_counter is above 1.
        /// </summary>
        public virtual Ref_obj M_Search_fun_by_param(string X_N, Ref_obj X_Param_1) {
            Ref_obj r_res = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj v_Cur_class = C_Type.NoneObj_C_Type.hard_link;
            string v_Call;
            string v_Err;

            try {
                AL4_object.Object_assign_hard(ref v_Cur_class, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
                if (AL4_system.Is_none(v_Cur_class)) {
                    AL4_object.Object_assign_hard(ref v_Cur_class, THIS.hard_link.Obj);
                }
                AL4_object.Object_assign_hard(ref r_res, THIS.Do.M_do_search_fun_by_param(X_N, X_Param_1, true).Obj);
                r_res.Ref_dec_hard();
                if (!AL4_system.Is_none(((C_Fun)r_res.Obj).F_Redirect_)) {
                    AL4_object.Object_assign_hard(ref r_res, ((C_Fun)r_res.Obj).F_Redirect_.Obj);
                }
                if (!AL4_system.Is_none(r_res)) {
                    if (((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Call_functions_.IndexOf(r_res) < 0) {
                        if (!((C_Type)THIS.hard_link.Obj).F_Disable_collecting_call && !((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Dummy_compile) {
                            ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj.write).F_Call_functions_.Add(r_res);
                            if (!AL4_system.Is_none(((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun) && !AL4_system.Is_none(((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Class())) {
                                v_Call = ((C_Type)((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Class().Obj).Do.M_Whole_name() + "." + ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Names.get_str(0);
                                ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj.write).F_Call_from.Add(v_Call);
                            }
                        }
                        if (!((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test && !((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Dummy_compile) {
                            if (v_Cur_class.Obj != ((C_Fun)r_res.Obj).Do.M_Class().Obj && ((C_Type)v_Cur_class.Obj).F_Used_imports_.IndexOf(((C_Fun)r_res.Obj).Do.M_Class()) < 0) {
                                ((C_Type)v_Cur_class.Obj.write).F_Used_imports_.Add(((C_Fun)r_res.Obj).Do.M_Class());
                            }
                            ((C_Fun)r_res.Obj.write).F_Usage_count = ((C_Fun)r_res.Obj).F_Usage_count + 1;
                        }
                    }
                }
                if (AL4_system.Is_none(r_res)) {
                    return r_res;
                }
                if (!((C_Fun)r_res.Obj).F_Is_system && !((C_Type)v_Cur_class.Obj).Do.M_Is_descend(((C_Fun)r_res.Obj).Do.M_Class(), THIS.Do.M_comp()) && !((C_Type)v_Cur_class.Obj).Do.M_Importing(((C_Fun)r_res.Obj).Do.M_Class()) && !((C_Compiler)THIS.Do.M_comp().Obj).F_Suppress_err) {
                    /* function is not system and current class
                       is not descendant and is not use parent class and
                       not importing */
                    v_Err = AL4_system.Localize_str[145 + C_Type.First_localize_item_C_Type] + " " + ((C_Type)((C_Fun)r_res.Obj).Do.M_Class().Obj).Do.M_Whole_name() + " " + AL4_system.Localize_str[146 + C_Type.First_localize_item_C_Type];
                    v_Err = v_Err + ": " + ((C_Fun)r_res.Obj).Do.M_Whole_name();
                    v_Err = v_Err + " cc=" + ((C_Type)v_Cur_class.Obj).F_Final_name;
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse
                        .Obj).Do.M_Err(v_Err);
                }
                return r_res;
            } catch (System.OutOfMemoryException x2) {
                AL4_system.Any_exception(x2);
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return C_Fun.NoneObj_C_Fun.hard_link;
            } finally {
                v_Cur_class.Ref_dec_hard();
            }
        }

        /// <summary>
        /// True when X_C is the same object as an entry of F_Import_, or of F_Debug_import_ while
        /// the current function is compiled in debug, or of F_Test_import_ while the compiler's
        /// F_TEST_value is set. Test imports here depend on that compiler flag, whereas
        /// M_Find_table and M_Search_fun gate them on the current function being a test.
        /// </summary>
        public virtual bool M_Importing(Ref_obj X_C) {
            bool r_res = false;
            Ref_obj v_C2 = C_Type.NoneObj_C_Type.hard_link;

            try {
                {
                    int cnt1 = ((C_Type)THIS.hard_link.Obj).F_Import_.Count;
                    for (int v_i = 0; v_i < cnt1; v_i++) {
                        AL4_object.Object_assign_hard(ref v_C2, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj((int)v_i).Obj);
                        if (--AL4_system.global_activity_counter < 0) {
                            AL4_system.check_long_operation();
                        }
                        // Comparison is by object identity, not by name.
                        if (v_C2.Obj == X_C.Obj) {
                            r_res = true;
                            return r_res;
                        }
                    }
                }
                if (((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Compiling_debug) {
                    int cnt1 = ((C_Type)THIS.hard_link.Obj).F_Debug_import_.Count;
                    for (int v_i = 0; v_i < cnt1; v_i++) {
                        AL4_object.Object_assign_hard(ref v_C2, ((C_Type)THIS.hard_link.Obj).F_Debug_import_.get_obj((int)v_i).Obj);
                        if (--AL4_system.global_activity_counter < 0) {
                            AL4_system.check_long_operation();
                        }
                        if (v_C2.Obj == X_C.Obj) {
                            r_res = true;
                            return r_res;
                        }
                    }
                }
                if (((C_Compiler)THIS.Do.M_comp().Obj).F_TEST_value) {
                    int cnt1 = ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count;
                    for (int v_i = 0; v_i < cnt1; v_i++) {
                        AL4_object.Object_assign_hard(ref v_C2, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj((int)v_i).Obj);
                        if (--AL4_system.global_activity_counter < 0) {
                            AL4_system.check_long_operation();
                        }
                        if (v_C2.Obj == X_C.Obj) {
                            r_res = true;
                            return r_res;
                        }
                    }
                }
                return r_res;
            } finally {
                v_C2.Ref_dec_hard();
            }
        }
    }
}
