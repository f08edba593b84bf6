/*
 * Computes which functions and classes a compiled program reaches and uses that set to drive
 * whole-program optimizations. M_do_other_optimizations repeats passes: it clears the shared
 * used-lists, seeds F_Functions_used with callback methods from every class, then walks outward
 * from the Main function of the first class through dependencies, calls, uses, overloads, pop
 * methods and related methods in ancestor and descendant classes. The recursive walkers share the
 * compiler's F_Functions_used, F_observed and F_Classes_used lists, and they temporarily change
 * F_Current_class, F_Current_fun, F_indent_c, F_level_add and the parser line, restoring each in a
 * finally block. After each collection the enabled removal steps and method-level optimizations
 * run, and passes repeat until a pass changes nothing.
 */
using System;
using AL4;

namespace AL4_project
{
    using ptr_C_Compiler = C_Compiler;
    using val_C_Compiler = C_Compiler;
    using void_ptr = Ref_obj;
    using ptr_C_Type = C_Type;
    using val_C_Type = C_Type;
    using ptr_C_Fun = C_Fun;
    using val_C_Fun = C_Fun;
    using ptr_C_Var = C_Var;
    using val_C_Var = C_Var;
    using ptr_C_Parser = C_Parser;

    public partial class Methods_C_Compiler : Methods_AL4_object
    {
        /// <summary>
        /// Runs two fixed-point loops of at most 100 passes each. The first repeats method-level
        /// optimizations alone. The second rebuilds the reachability sets, reports an error for
        /// each used function with modifier 22 set, and runs the enabled removal steps followed by
        /// method-level optimizations. It returns early, with nothing done, when optimizations are
        /// not configured, the build is incremental, or F_Local_optimizations is set.
        /// </summary>
        public virtual void M_do_other_optimizations()
        {
            bool incremental = false;
            long pass = 0;
            // f holds the Main function found on each pass and is the root of the reachability
            // walk. g and used_fun are loop cursors. All three hold hard references that the outer
            // finally releases on every exit path, including the early returns.
            Ref_obj f = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj g = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj used_fun = C_Fun.NoneObj_C_Fun.hard_link;
            long dif = 0;

            try
            {
                // An F_Optimizations setting that is empty or only whitespace turns this whole
                // stage off.
                if ("".Equals(C_String_functions.M_Trim(((ptr_C_Compiler)THIS.hard_link.Obj).F_Optimizations)))
                {
                    return;
                }
                // A defined name containing "$INC" marks an incremental build, and that skips
                // whole-program analysis. Any name containing "$INCREMENTAL" also contains "$INC",
                // so the first test already catches it.
                incremental = ((ptr_C_Compiler)THIS.hard_link.Obj).F_Defined_name.IndexOf("$INC") >= 0;
                incremental = incremental || !((ptr_C_Compiler)THIS.hard_link.Obj).F_Defined_name.IndexOf("$INCREMENTAL").Equals(-1);
                if (incremental)
                {
                    return;
                }
                if (((ptr_C_Compiler)THIS.hard_link.Obj).F_Local_optimizations)
                {
                    return;
                }
                // F_Optimizations_count is zeroed before each call and read after it, so it counts
                // only that pass's changes. For example, if the first pass makes 3 changes and the
                // second makes 0, the loop stops after two passes. It never runs more than 100
                // passes.
                for (pass = 1; pass <= 100; pass++)
                {
                    // Each loop step decrements the shared activity counter and calls
                    // check_long_operation once the counter goes below zero. The same pattern
                    // repeats in every loop in this file.
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Optimizations_count = 0;
                    THIS.Do.M_method_level_optimizations();
                    if (((ptr_C_Compiler)THIS.hard_link.Obj).F_Optimizations_count == 0)
                    {
                        break;
                    }
                }
                // f is reset to the none object before the reachability passes, so a Main left
                // over from earlier cannot be reused.
                AL4_object.Object_assign_hard(ref f, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                // Each pass rebuilds the used sets from empty lists. Functions or classes removed
                // in the previous pass therefore drop out of the next result instead of lingering.
                for (pass = 1; pass <= 100; pass++)
                {
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    ((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.Clear();
                    ((ptr_C_Compiler)THIS.hard_link.Obj).F_observed.Clear();
                    ((ptr_C_Compiler)THIS.hard_link.Obj).F_Classes_used.Clear();
                    // The current class is saved and restored around the Main lookup, so the
                    // caller's context survives even if M_Search_fun throws.
                    Ref_obj save_class = C_Type.NoneObj_C_Type.hard_link;
                    AL4_object.Object_assign_hard(ref save_class, ((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
                    try
                    {
                        // M_Search_fun resolves names relative to the current class, so the first
                        // entry of F_All_classes is made current while "Main" is searched in that
                        // class.
                        AL4_object.Object_assign_hard(ref ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((ptr_C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj);
                        AL4_object.Object_assign_hard(ref f, ((ptr_C_Type)((ptr_C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj).Do.M_Search_fun("Main", 5, false).Obj);
                        f.Ref_dec_hard();
                    }
                    finally
                    {
                        AL4_object.Object_assign_hard(ref ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Current_class, save_class.Obj);
                    }
                    // When no Main is found, the current class is left set to the first class so
                    // the error is reported against it. The walk still runs, but with a none root,
                    // and M_collect_functions_used returns at once for that root.
                    if (AL4_system.Is_none(f))
                    {
                        AL4_object.Object_assign_hard(ref ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((ptr_C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj);
                        THIS.Do.M_Error(AL4_system.Localize_str[42 + val_C_Compiler.First_localize_item_C_Compiler]);
                    }
                    // Callback functions are collected from every class before the walk from Main.
                    // They then count as used even when nothing in the program calls them.
                    for (int class_count = ((ptr_C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, class_index = 0; class_index < class_count; class_index++)
                    {
                        AL4_object.Object_assign_hard(ref g, ((ptr_C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(class_index).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        THIS.Do.M_collect_callback_functions(g);
                    }
                    // The walk from Main adds everything it reaches to F_Functions_used and
                    // F_Classes_used. M_finish_collecting_classes_used must run after the
                    // functions are known.
                    THIS.Do.M_collect_functions_used(f);
                    THIS.Do.M_finish_collecting_classes_used();
                    // Every reachable function is checked for modifier 22. Only functions that
                    // survived reachability produce this error.
                    for (int fun_count = ((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.Count, fun_index = 0; fun_index < fun_count; fun_index++)
                    {
                        AL4_object.Object_assign_hard(ref used_fun, ((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.get_obj(fun_index).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        if (((ptr_C_Fun)used_fun.Obj).F_Modifiers.get_bool(22))
                        {
                            Ref_obj save_current_class = C_Type.NoneObj_C_Type.hard_link;
                            AL4_object.Object_assign_hard(ref save_current_class, ((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
                            try
                            {
                                // The error is reported in the context of the function's own class
                                // and the function itself. Both are restored by the nested finally
                                // blocks, innermost first.
                                AL4_object.Object_assign_hard(ref ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((ptr_C_Fun)used_fun.Obj).Do.M_Class().Obj);
                                ((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_class.Ref_dec_hard();
                                Ref_obj save_current_fun = C_Fun.NoneObj_C_Fun.hard_link;
                                AL4_object.Object_assign_hard(ref save_current_fun, ((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_fun.Obj);
                                try
                                {
                                    AL4_object.Object_assign_hard(ref ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Current_fun, used_fun.Obj);
                                    // The parser line of the current class is moved to the
                                    // function's start line for the M_Error call and then put
                                    // back. The reported position therefore points at the
                                    // function, and later parsing resumes at the saved line.
                                    long save_line = ((ptr_C_Parser)((ptr_C_Type)((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj).F_Line;
                                    try
                                    {
                                        ((ptr_C_Parser)((ptr_C_Type)((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = ((ptr_C_Fun)used_fun.Obj).F_Line_start;
                                        // The message joins a localized text with the function's
                                        // F_Deprecate string, separated by ": ".
                                        THIS.Do.M_Error(AL4_system.Localize_str[43 + val_C_Compiler.First_localize_item_C_Compiler] + ": " + ((ptr_C_Fun)used_fun.Obj).F_Deprecate);
                                    }
                                    finally
                                    {
                                        ((ptr_C_Parser)((ptr_C_Type)((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = save_line;
                                    }
                                }
                                finally
                                {
                                    AL4_object.Object_assign_hard(ref ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Current_fun, save_current_fun.Obj);
                                }
                            }
                            finally
                            {
                                AL4_object.Object_assign_hard(ref ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Current_class, save_current_class.Obj);
                            }
                        }
                    }
                    // If none of R1 to R4 is enabled, the method returns after this one collection
                    // pass. The modifier-22 errors have already been reported by then.
                    if ((!THIS.Do.M_Should_optimize("R1") && !THIS.Do.M_Should_optimize("R2")) && !THIS.Do.M_Should_optimize("R3") && !THIS.Do.M_Should_optimize("R4"))
                    {
                        return;
                    }
                    ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Optimizations_count = 0;
                    ((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.Clear();
                    ((ptr_C_Compiler)THIS.hard_link.Obj).F_observed.Clear();
                    ((ptr_C_Compiler)THIS.hard_link.Obj).F_Classes_used.Clear();
                    for (int class_count = ((ptr_C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, class_index = 0; class_index < class_count; class_index++)
                    {
                        AL4_object.Object_assign_hard(ref g, ((ptr_C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(class_index).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        THIS.Do.M_collect_callback_functions(g);
                    }
                    THIS.Do.M_collect_functions_used(f);
                    THIS.Do.M_finish_collecting_classes_used();
                    // Native-directive functions are added after the walk. They are skipped by
                    // M_collect_functions_used but must still count as used before removal.
                    THIS.Do.M_add_native_directives();
                    // Each removal runs only when its option is enabled and its counter F_Count_Rn
                    // is still below M_Maximum_op for that option. Unused classes (R4) are removed
                    // first, then static (R1), native (R2) and final (R3) functions.
                    if (THIS.Do.M_Should_optimize("R4") && ((ptr_C_Compiler)THIS.hard_link.Obj).F_Count_R4 < THIS.Do.M_Maximum_op("R4"))
                    {
                        THIS.Do.M_remove_unused_classes();
                    }
                    if (THIS.Do.M_Should_optimize("R1") && ((ptr_C_Compiler)THIS.hard_link.Obj).F_Count_R1 < THIS.Do.M_Maximum_op("R1"))
                    {
                        THIS.Do.M_remove_unused_static_functions();
                    }
                    if (THIS.Do.M_Should_optimize("R2") && ((ptr_C_Compiler)THIS.hard_link.Obj).F_Count_R2 < THIS.Do.M_Maximum_op("R2"))
                    {
                        THIS.Do.M_remove_unused_native_functions();
                    }
                    if (THIS.Do.M_Should_optimize("R3") && ((ptr_C_Compiler)THIS.hard_link.Obj).F_Count_R3 < THIS.Do.M_Maximum_op("R3"))
                    {
                        THIS.Do.M_remove_unused_final_methods();
                    }
                    // dif keeps the removal count while the counter is reused for method-level
                    // optimizations. For example, with 2 removals and 0 method-level changes the
                    // sum is 2 and another pass runs. When both are 0 the loop stops.
                    dif = ((ptr_C_Compiler)THIS.hard_link.Obj).F_Optimizations_count;
                    ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Optimizations_count = 0;
                    THIS.Do.M_method_level_optimizations();
                    if (((ptr_C_Compiler)THIS.hard_link.Obj).F_Optimizations_count + dif == 0)
                    {
                        break;
                    }
                }
            }
            finally
            {
                // Releases the hard references taken by Object_assign_hard on the three locals.
                // This pairing is needed on every exit path, including the early returns.
                f.Ref_dec_hard();
                g.Ref_dec_hard();
                used_fun.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Walks every method of every class in F_Classes_used and appends those whose F_Final_name
        /// is "-" to F_Functions_used, skipping any already present. It depends on F_Classes_used
        /// being filled first, so it must run after the reachability walk.
        /// </summary>
        public virtual void M_add_native_directives()
        {
            Ref_obj arg_X_C = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj arg_X_F = C_Fun.NoneObj_C_Fun.hard_link;

            try
            {
                // The list count is read once at loop start. Classes added to F_Classes_used
                // during the loop are not visited.
                for (int class_count = ((ptr_C_Compiler)THIS.hard_link.Obj).F_Classes_used.Count, class_index = 0; class_index < class_count; class_index++)
                {
                    AL4_object.Object_assign_hard(ref arg_X_C, ((ptr_C_Compiler)THIS.hard_link.Obj).F_Classes_used.get_obj(class_index).Obj);
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    for (int method_count = ((ptr_C_Type)arg_X_C.Obj).F_Method.Count, method_index = 0; method_index < method_count; method_index++)
                    {
                        AL4_object.Object_assign_hard(ref arg_X_F, ((ptr_C_Type)arg_X_C.Obj).F_Method.get_obj(method_index).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        // M_collect_functions_used returns early for a function whose F_Final_name
                        // is "-", so such functions can only enter the used list here or through
                        // the add paths that do not test the name.
                        if ("-".Equals(((ptr_C_Fun)arg_X_F.Obj).F_Final_name) && ((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.IndexOf(arg_X_F).Equals(-1))
                        {
                            ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(arg_X_F);
                        }
                    }
                }
            }
            catch (OutOfMemoryException ex)
            {
                // An out-of-memory error is passed to Any_exception. It is rethrown when
                // Recursion_counter shows a nested call, and swallowed at top level, leaving the
                // list partly filled.
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return;
            }
            finally
            {
                arg_X_C.Ref_dec_hard();
                arg_X_F.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Recursively marks X_F and everything it needs as used. That covers classes and functions
        /// named in its F_Depends notes, its own class, the classes taken from the method, its
        /// overloads and pop method, its called and used functions, and the classes it creates.
        /// Called and used functions go through M_add_called_to_functions_used, and the two methods
        /// recurse into each other.
        /// </summary>
        public virtual void M_collect_functions_used(Ref_obj X_F)
        {
            // Recursion depth is shared in AL4_system.Recursion_counter. Past Max_recursion_deep
            // this throws, and the catch below rethrows it while nested, so the whole walk unwinds
            // up to the outermost level.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }
            AL4_system.Recursion_counter++;
            string note = "";
            DynAStr depends_field = new DynAStr();
            Ref_obj dep_type = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj dep_fun = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj x = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj f = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj created = C_Type.NoneObj_C_Type.hard_link;

            try
            {
                // A none function, or one whose F_Final_name is "-", contributes nothing. This
                // also covers a missing Main.
                if (AL4_system.Is_none(X_F) || "-".Equals(((ptr_C_Fun)X_F.Obj).F_Final_name))
                {
                    return;
                }
                // F_indent_c gets "a  " and then "x" appended for the duration of this call, and
                // each saved value is restored in finally. Nesting depth is thus reflected in its
                // length.
                string save_indent_c = ((ptr_C_Compiler)THIS.hard_link.Obj).F_indent_c;
                try
                {
                    ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((ptr_C_Compiler)THIS.hard_link.Obj).F_indent_c + "a  ";
                    string save_indent_f = ((ptr_C_Compiler)THIS.hard_link.Obj).F_indent_c;
                    try
                    {
                        ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((ptr_C_Compiler)THIS.hard_link.Obj).F_indent_c + "x";
                        // Each F_Depends entry is a dotted note naming a type and, optionally, a
                        // function in it.
                        for (int depends_count = ((ptr_C_Fun)X_F.Obj).F_Depends.Count, depends_index = 0; depends_index < depends_count; depends_index++)
                        {
                            note = ((ptr_C_Fun)X_F.Obj).F_Depends.get_str(depends_index);
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            // 2147483647 is int.MaxValue, so this empties the reusable split
                            // buffer before each note.
                            depends_field.Delete_range(0, 2147483647);
                            // For example, the note "List.Add" splits into ["List", "Add"] with
                            // Count 2, and the note "List" gives ["List"] with Count 1.
                            C_String_functions.M_Split(depends_field, note, ".");
                            // The type is resolved relative to X_F's own class, not the current
                            // class.
                            AL4_object.Object_assign_hard(ref dep_type, ((ptr_C_Type)((ptr_C_Fun)X_F.Obj).Do.M_Class().Obj).Do.M_Find_type(depends_field.get_str(0)).Obj);
                            dep_type.Ref_dec_hard();
                            // The type's class-level usage is collected only the first time it
                            // appears in F_Classes_used.
                            if (((ptr_C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(dep_type).Equals(-1))
                            {
                                THIS.Do.M_collect_class_type_used(dep_type);
                            }
                            // Only notes with a function part go on to resolve and mark that
                            // function. In the "List.Add" example, Add is looked up in the
                            // resolved List type.
                            if (depends_field.Count > 1)
                            {
                                Ref_obj save_current_class = C_Type.NoneObj_C_Type.hard_link;
                                AL4_object.Object_assign_hard(ref save_current_class, ((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
                                try
                                {
                                    AL4_object.Object_assign_hard(ref ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((ptr_C_Fun)X_F.Obj).Do.M_Class().Obj);
                                    ((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_class.Ref_dec_hard();
                                    long save_line = ((ptr_C_Parser)((ptr_C_Type)((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj).F_Line;
                                    try
                                    {
                                        ((ptr_C_Parser)((ptr_C_Type)((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = ((ptr_C_Fun)X_F.Obj).F_Line_start;
                                        // The function is resolved while the parser line points at
                                        // X_F's start line. Any error reported during the lookup
                                        // therefore refers to X_F. The result is then marked used
                                        // through M_add_called_to_functions_used.
                                        AL4_object.Object_assign_hard(ref dep_fun, ((ptr_C_Type)dep_type.Obj).Do.M_Find_fun(depends_field.get_str(1), true).Obj);
                                        dep_fun.Ref_dec_hard();
                                        THIS.Do.M_add_called_to_functions_used(dep_fun);
                                    }
                                    finally
                                    {
                                        ((ptr_C_Parser)((ptr_C_Type)((ptr_C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = save_line;
                                    }
                                }
                                finally
                                {
                                    AL4_object.Object_assign_hard(ref ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Current_class, save_current_class.Obj);
                                }
                            }
                        }
                    }
                    finally
                    {
                        ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_f;
                    }
                    // The function and its companions are added only once. Later visits to the
                    // same function still walk its class, calls and uses below.
                    if (((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.IndexOf(X_F).Equals(-1))
                    {
                        ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(X_F);
                        // Overloads are appended without an IndexOf test.
                        for (int overloaded_count = ((ptr_C_Fun)X_F.Obj).F_Overloaded_.Count, overloaded_index = 0; overloaded_index < overloaded_count; overloaded_index++)
                        {
                            AL4_object.Object_assign_hard(ref x, ((ptr_C_Fun)X_F.Obj).F_Overloaded_.get_obj(overloaded_index).Obj);
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(x);
                        }
                        // The pop method is appended only when it is present and not already in
                        // the list.
                        if (!AL4_system.Is_none(((ptr_C_Fun)X_F.Obj).F_Pop_method_) && ((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.IndexOf(((ptr_C_Fun)X_F.Obj).F_Pop_method_).Equals(-1))
                        {
                            ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(((ptr_C_Fun)X_F.Obj).F_Pop_method_);
                        }
                    }
                    // The function's own class is always collected, whether or not the function
                    // was newly added.
                    THIS.Do.M_collect_class_type_used(((ptr_C_Fun)X_F.Obj).Do.M_Class());
                    THIS.Do.M_add_classes_from_method(X_F);
                    // Called functions and used functions both go through
                    // M_add_called_to_functions_used. That method tracks visits with F_observed,
                    // so repeated calls here do not recurse without end.
                    for (int call_count = ((ptr_C_Fun)X_F.Obj).F_Call_functions_.Count, call_index = 0; call_index < call_count; call_index++)
                    {
                        AL4_object.Object_assign_hard(ref f, ((ptr_C_Fun)X_F.Obj).F_Call_functions_.get_obj(call_index).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        THIS.Do.M_add_called_to_functions_used(f);
                    }
                    for (int use_count = ((ptr_C_Fun)X_F.Obj).F_Use_functions_.Count, use_index = 0; use_index < use_count; use_index++)
                    {
                        AL4_object.Object_assign_hard(ref f, ((ptr_C_Fun)X_F.Obj).F_Use_functions_.get_obj(use_index).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        THIS.Do.M_add_called_to_functions_used(f);
                    }
                    // Classes the function creates are merged into F_Classes_objects_created with
                    // duplicates skipped.
                    for (int created_count = ((ptr_C_Fun)X_F.Obj).F_Classes_created_.Count, created_index = 0; created_index < created_count; created_index++)
                    {
                        AL4_object.Object_assign_hard(ref created, ((ptr_C_Fun)X_F.Obj).F_Classes_created_.get_obj(created_index).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        if (((ptr_C_Compiler)THIS.hard_link.Obj).F_Classes_objects_created.IndexOf(created).Equals(-1))
                        {
                            ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Classes_objects_created.Add(created);
                        }
                    }
                }
                finally
                {
                    ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c;
                }
            }
            catch (OutOfMemoryException ex)
            {
                // Both exception kinds are reported, rethrown when nested and swallowed at top
                // level. The walk up to that point stays recorded in the shared lists.
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return;
            }
            finally
            {
                // Always undoes the depth increment and releases every local reference, even after
                // an exception.
                AL4_system.Recursion_counter--;
                depends_field.Clear();
                dep_type.Ref_dec_hard();
                dep_fun.Ref_dec_hard();
                x.Ref_dec_hard();
                f.Ref_dec_hard();
                created.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Seeds F_Functions_used with the callback methods of class X_C that are not yet used and
        /// lack modifier 3. Each one is then walked like a reachable root.
        /// </summary>
        public virtual void M_collect_callback_functions(Ref_obj X_C)
        {
            Ref_obj arg_F = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj x = C_Fun.NoneObj_C_Fun.hard_link;

            try
            {
                for (int method_count = ((ptr_C_Type)X_C.Obj).F_Method.Count, method_index = 0; method_index < method_count; method_index++)
                {
                    AL4_object.Object_assign_hard(ref arg_F, ((ptr_C_Type)X_C.Obj).F_Method.get_obj(method_index).Obj);
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    // M_is_callback decides callback status. Methods already in the list are
                    // skipped, so calling this again for the same class adds nothing.
                    if (!((ptr_C_Fun)arg_F.Obj).F_Modifiers.get_bool(3) && val_C_Compiler.M_is_callback(arg_F) && ((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.IndexOf(arg_F).Equals(-1))
                    {
                        // A callback that nothing counted as used gets a usage count of 1, so it
                        // is not treated as unused. Higher counts are kept.
                        if (((ptr_C_Fun)arg_F.Obj).F_Usage_count == 0)
                        {
                            ((ptr_C_Fun)arg_F.Obj.write).F_Usage_count = 1;
                        }
                        ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(arg_F);
                        for (int overloaded_count = ((ptr_C_Fun)arg_F.Obj).F_Overloaded_.Count, overloaded_index = 0; overloaded_index < overloaded_count; overloaded_index++)
                        {
                            AL4_object.Object_assign_hard(ref x, ((ptr_C_Fun)arg_F.Obj).F_Overloaded_.get_obj(overloaded_index).Obj);
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(x);
                        }
                        if (!AL4_system.Is_none(((ptr_C_Fun)arg_F.Obj).F_Pop_method_) && ((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.IndexOf(((ptr_C_Fun)arg_F.Obj).F_Pop_method_).Equals(-1))
                        {
                            ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(((ptr_C_Fun)arg_F.Obj).F_Pop_method_);
                        }
                        // arg_F is already in F_Functions_used here, so M_collect_functions_used
                        // skips its add block. It still walks its dependencies, class, calls, uses
                        // and created classes.
                        THIS.Do.M_collect_functions_used(arg_F);
                    }
                }
            }
            catch (OutOfMemoryException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return;
            }
            finally
            {
                arg_F.Ref_dec_hard();
                x.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Marks X_F as reached through a call or use. It adds the function with its overloads and
        /// pop method and its class, and follows the functions it calls. For a newly added function
        /// without modifier 3, it also pulls in same-named methods of related classes.
        /// </summary>
        public virtual void M_add_called_to_functions_used(Ref_obj X_F)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }
            // This shares Recursion_counter with M_collect_functions_used, so the limit bounds the
            // combined depth of both methods.
            AL4_system.Recursion_counter++;
            Ref_obj x = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj f = C_Fun.NoneObj_C_Fun.hard_link;

            try
            {
                string save_indent_c = ((ptr_C_Compiler)THIS.hard_link.Obj).F_indent_c;
                try
                {
                    ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((ptr_C_Compiler)THIS.hard_link.Obj).F_indent_c + "b  ";
                    long save_level_add = ((ptr_C_Compiler)THIS.hard_link.Obj).F_level_add;
                    try
                    {
                        ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_level_add = ((ptr_C_Compiler)THIS.hard_link.Obj).F_level_add + 1;
                        if (((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.IndexOf(X_F).Equals(-1))
                        {
                            ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(X_F);
                            for (int overloaded_count = ((ptr_C_Fun)X_F.Obj).F_Overloaded_.Count, overloaded_index = 0; overloaded_index < overloaded_count; overloaded_index++)
                            {
                                AL4_object.Object_assign_hard(ref x, ((ptr_C_Fun)X_F.Obj).F_Overloaded_.get_obj(overloaded_index).Obj);
                                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                                {
                                    AL4_system.check_long_operation();
                                }
                                ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(x);
                            }
                            if (!AL4_system.Is_none(((ptr_C_Fun)X_F.Obj).F_Pop_method_) && ((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.IndexOf(((ptr_C_Fun)X_F.Obj).F_Pop_method_).Equals(-1))
                            {
                                ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(((ptr_C_Fun)X_F.Obj).F_Pop_method_);
                            }
                            // Without modifier 3, overriding or overridden versions in related
                            // classes must be kept too, since a call may reach any of them.
                            if (!((ptr_C_Fun)X_F.Obj).F_Modifiers.get_bool(3))
                            {
                                THIS.Do.M_add_all_ancestors_and_descendants_of_method(X_F);
                            }
                        }
                        // The class is added directly to F_Classes_used without
                        // M_collect_class_type_used. Unlike in M_collect_functions_used, this
                        // happens whether or not the function was new.
                        if (((ptr_C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(((ptr_C_Fun)X_F.Obj).Do.M_Class()).Equals(-1))
                        {
                            ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((ptr_C_Fun)X_F.Obj).Do.M_Class());
                        }
                        // A callee not yet used has its classes collected and is followed once.
                        // F_observed records callees already followed, which ends recursion on
                        // call cycles such as a calling b and b calling a.
                        for (int call_count = ((ptr_C_Fun)X_F.Obj).F_Call_functions_.Count, call_index = 0; call_index < call_count; call_index++)
                        {
                            AL4_object.Object_assign_hard(ref f, ((ptr_C_Fun)X_F.Obj).F_Call_functions_.get_obj(call_index).Obj);
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            if (((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.IndexOf(f).Equals(-1))
                            {
                                THIS.Do.M_add_classes_from_method(f);
                                // The recursive call adds f to F_Functions_used on entry. Without
                                // F_observed, a callee reached again before that point could still
                                // be followed twice.
                                if (((ptr_C_Compiler)THIS.hard_link.Obj).F_observed.IndexOf(f).Equals(-1))
                                {
                                    ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_observed.Add(f);
                                    THIS.Do.M_add_called_to_functions_used(f);
                                }
                            }
                        }
                        // Used functions (as opposed to called ones) contribute only their classes
                        // here and are not followed further.
                        for (int use_count = ((ptr_C_Fun)X_F.Obj).F_Use_functions_.Count, use_index = 0; use_index < use_count; use_index++)
                        {
                            AL4_object.Object_assign_hard(ref f, ((ptr_C_Fun)X_F.Obj).F_Use_functions_.get_obj(use_index).Obj);
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            THIS.Do.M_add_classes_from_method(f);
                        }
                    }
                    finally
                    {
                        ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_level_add = save_level_add;
                    }
                }
                finally
                {
                    ((ptr_C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c;
                }
            }
            catch (OutOfMemoryException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return;
            }
            finally
            {
                // The depth counter is always decremented and local references always released,
                // matching the increment at entry.
                AL4_system.Recursion_counter--;
                x.Ref_dec_hard();
                f.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Compares X_F's class with every class in F_All_classes. A class that descends from it
        /// has its same-named method collected through M_add_descending_method. A class it descends
        /// from has its method collected through M_add_ancesting_method.
        /// </summary>
        public virtual void M_add_all_ancestors_and_descendants_of_method(Ref_obj X_F)
        {
            Ref_obj x = C_Type.NoneObj_C_Type.hard_link;

            try
            {
                for (int class_count = ((ptr_C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, class_index = 0; class_index < class_count; class_index++)
                {
                    AL4_object.Object_assign_hard(ref x, ((ptr_C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(class_index).Obj);
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    // The descendant test comes first, so a class matching both directions is
                    // handled only as a descendant. For example, if B derives from A and X_F
                    // belongs to A, class B goes to M_add_descending_method and class A goes to
                    // neither branch unless A descends from itself.
                    if (((ptr_C_Type)x.Obj).Do.M_Is_descend(((ptr_C_Fun)X_F.Obj).Do.M_Class(), THIS.hard_link))
                    {
                        THIS.Do.M_add_descending_method(X_F, x);
                    }
                    else
                    {
                        if (((ptr_C_Type)((ptr_C_Fun)X_F.Obj).Do.M_Class().Obj).Do.M_Is_descend(x, THIS.hard_link))
                        {
                            THIS.Do.M_add_ancesting_method(X_F, x);
                        }
                    }
                }
            }
            finally
            {
                x.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Finds the first method of X_C whose first name equals X_F's first name and collects it
        /// if not yet used. Matching uses only F_Names entry 0, not the parameters.
        /// </summary>
        public virtual void M_add_descending_method(Ref_obj X_F, Ref_obj X_C)
        {
            Ref_obj local_f = C_Fun.NoneObj_C_Fun.hard_link;

            try
            {
                for (int method_count = ((ptr_C_Type)X_C.Obj).F_Method.Count, method_index = 0; method_index < method_count; method_index++)
                {
                    AL4_object.Object_assign_hard(ref local_f, ((ptr_C_Type)X_C.Obj).F_Method.get_obj(method_index).Obj);
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    // The method returns after the first name match, used or not. Later same-named
                    // methods in X_C, such as other overloads, are not examined here.
                    if (((ptr_C_Fun)X_F.Obj).F_Names.get_str(0).Equals(((ptr_C_Fun)local_f.Obj).F_Names.get_str(0)))
                    {
                        if (((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.IndexOf(local_f).Equals(-1))
                        {
                            THIS.Do.M_collect_functions_used(local_f);
                        }
                        return;
                    }
                }
            }
            finally
            {
                local_f.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Mirror of M_add_descending_method for an ancestor class: it collects the first method of
        /// X_C whose first name matches X_F's first name, if not yet used, and then stops.
        /// </summary>
        public virtual void M_add_ancesting_method(Ref_obj X_F, Ref_obj X_C)
        {
            Ref_obj local_f = C_Fun.NoneObj_C_Fun.hard_link;

            try
            {
                for (int method_count = ((ptr_C_Type)X_C.Obj).F_Method.Count, method_index = 0; method_index < method_count; method_index++)
                {
                    AL4_object.Object_assign_hard(ref local_f, ((ptr_C_Type)X_C.Obj).F_Method.get_obj(method_index).Obj);
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    // As in the descendant case, only the first name is compared and the scan ends
                    // at the first match.
                    if (((ptr_C_Fun)X_F.Obj).F_Names.get_str(0).Equals(((ptr_C_Fun)local_f.Obj).F_Names.get_str(0)))
                    {
                        if (((ptr_C_Compiler)THIS.hard_link.Obj).F_Functions_used.IndexOf(local_f).Equals(-1))
                        {
                            THIS.Do.M_collect_functions_used(local_f);
                        }
                        return;
                    }
                }
            }
            finally
            {
                local_f.Ref_dec_hard();
            }
        }
    }
}
