/*
 * Generates Pascal-style target text for push, stop and assert statements, appending lines to the
 * generator's F_im list and indenting them with F_spaces. For a push, the destination's current
 * value is saved into a numbered temp. The new value and the body then run inside a try part, and
 * the finally part writes the saved value back through a pop method, through the destination call,
 * or through a plain assignment. The push methods share generator state with the rest of the
 * generator: the F_nesting_push and F_nesting_block lists, the F_total_push counter, the want_exit
 * flag, and parallel lists of pending continue and break requests, which are resolved here once
 * their owning push closes. Each method catches only OutOfMemoryException, reports it, and
 * rethrows it only when Recursion_counter is above 1.
 */
using AL4;
using System;

namespace AL4_project
{
    public partial class Methods_C_Generator : Methods_AL4_object
    {
        /// <summary>
        /// Operation codes stored in C_Expr.F_Operation: a function call, a system-function call
        /// (used for the Clone and Dismiss wrappers), a read of a named temp, and a field read.
        /// </summary>
        private const int Op_call = 2;
        private const int Op_sysfun_call = 4;
        private const int Op_read_temp = 5;
        private const int Op_read_field = 7;
        /// <summary>
        /// Compared against C_Type.F_Kind to pick the branches that clone the saved value.
        /// </summary>
        private const int Kind_array = 6;

        /// <summary>
        /// Emits one push statement X_A, a C_Assign whose F_Dest is the pushed place, F_Source the
        /// optional new value and F_Block_ the body. The output order is: a marker line, the save,
        /// "try", the assignment and body, the end label, "finally", the restore and "end;". After
        /// that come the exit jumps and any deferred continue or break code. X_A stays on both
        /// nesting lists only while its own text is generated.
        /// </summary>
        public virtual new void M_generate_push(Ref_obj X_A)
        {
            // All locals start as none or empty, so the finally block can release every hard
            // reference on any exit path.
            string L_Temp = "";
            // The destination's type, which decides whether the non-call branch clones the value.
            Ref_obj L_Type = C_Type.NoneObj_C_Type.hard_link;
            long L_Push_num = (long)0;
            // Index into F_im used for inserting flag resets, first placed just past this push's
            // marker line.
            long L_Ind = (long)0;
            Ref_obj L_Expr = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj L_E = C_Expr.NoneObj_C_Expr.hard_link;
            // True when the temp receives a cloned copy. It makes the restore wrap the temp in
            // Dismiss and sets F_noincref while that restore is emitted.
            bool L_Generated = (bool)false;
            // The pop method of a call destination. When it is set, the restore calls it instead
            // of writing the destination.
            Ref_obj L_Fun = C_Fun.NoneObj_C_Fun.hard_link;
            string L_S = "";
            string L_End_push_label = "";
            Ref_obj L_Fun_call = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj L_R = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj L_E2 = C_Expr.NoneObj_C_Expr.hard_link;
            // Synthetic "destination := temp" statement, used when the destination is not a call.
            Ref_obj L_Stmt = C_Assign.NoneObj_C_Assign.hard_link;
            // Loop variable for the pending continue and break lists.
            Ref_obj L_End = C_Assign.NoneObj_C_Assign.hard_link;
            {
                try
                {
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_nesting_push.Add(X_A);
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_nesting_block.Add(X_A);
                    // The temp name uses the counter before the increment on the next line. With
                    // F_total_push at 0, the temp is "save0" and the counter becomes 1.
                    L_Temp = "save" + AL4_system.Str((double)((C_Generator)this.THIS.hard_link.Obj).F_total_push);
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_total_push = ((C_Generator)this.THIS.hard_link.Obj).F_total_push + 1;
                    // L_Type is decremented once right after this hard assignment from
                    // M_Type_expr, and once more in the finally block.
                    AL4_object.Object_assign_hard(ref L_Type, ((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).Do.M_Type_expr().Obj);
                    L_Type.Ref_dec_hard();
                    // Holds the counter after the increment, so the push with temp "save0" writes
                    // the marker "//--push--stmt--1". The continue and break resolution later
                    // searches F_im for exactly this text.
                    L_Push_num = ((C_Generator)this.THIS.hard_link.Obj).F_total_push;
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add("//--push--stmt--" + AL4_system.Str((double)((C_Generator)this.THIS.hard_link.Obj).F_total_push));
                    // F_im.Count after the marker was appended, which is one past the marker. With
                    // 10 earlier lines the marker is at index 10 and L_Ind is 11.
                    L_Ind = ((C_Generator)this.THIS.hard_link.Obj).F_im.Count;
                    // A call destination. Its current value is saved through the function's getter
                    // field or getter method, and only when the function has no pop method.
                    if (((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Operation == Op_call)
                    {
                        // With a pop method, nothing is saved here, and the finally part calls
                        // that method instead.
                        if (AL4_system.Is_none(((C_Fun)((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Fun_.Obj).F_Pop_method_))
                        {
                            // A getter field of array kind is read on the call's receiver and
                            // wrapped in the compiler's F_SYSFUN_Clone call. The temp is
                            // initialised before the save.
                            if (!AL4_system.Is_none(((C_Fun)((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Fun_.Obj).F_Getter_field_) && ((C_Type)((C_Var)((C_Fun)((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Fun_.Obj).F_Getter_field_.Obj).F_Type_.Obj).F_Kind == Kind_array)
                            {
                                // Field-read expression: the field variable is linked hard, the
                                // receiver (F_This_ of the call) weakly.
                                AL4_object.Object_assign_hard(ref L_Expr, C_Expr.New().Obj);
                                ((C_Expr)L_Expr.Obj.write).F_Operation = Op_read_field;
                                AL4_object.Object_assign_hard(ref ((C_Expr)L_Expr.Obj.write).F_Var_arg, ((C_Fun)((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Fun_.Obj).F_Getter_field_.Obj);
                                AL4_object.Object_assign_weak(ref ((C_Expr)L_Expr.Obj.write).F_Arg1_, ((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_This_.Obj);
                                // Wrapper expression with the field read as its only item.
                                AL4_object.Object_assign_hard(ref L_E, C_Expr.New().Obj);
                                ((C_Expr)L_E.Obj.write).F_Operation = Op_sysfun_call;
                                // The Clone system function comes from the compiler object held in
                                // F_Comp.
                                AL4_object.Object_assign_weak(ref ((C_Expr)L_E.Obj.write).F_Fun_, ((C_Compiler)(((C_Generator)(this.THIS.hard_link.Obj)).F_Comp.Obj)).F_SYSFUN_Clone.Obj);
                                ((C_Expr)L_E.Obj.write).F_Items_.Add(L_Expr);
                                // The wrapper is given the field's declared type as its
                                // F_Type_obj_.
                                AL4_object.Object_assign_weak(ref ((C_Expr)L_E.Obj.write).F_Type_obj_, ((C_Var)((C_Fun)((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Fun_.Obj).F_Getter_field_.Obj).F_Type_.Obj);
                                THIS.Do.M_generate_init_temp_struct(L_Temp);
                                THIS.Do.M_generate_save_variable(X_A, L_E, L_Temp);
                                // Marks the saved value as a clone for the restore in the finally
                                // part.
                                L_Generated = true;
                            }
                            else if (!AL4_system.Is_none(((C_Fun)((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Fun_.Obj).F_Getter_field_))
                            {
                                // A non-array getter field is read directly into the temp, with no
                                // clone and no temp initialisation.
                                AL4_object.Object_assign_hard(ref L_E, C_Expr.New().Obj);
                                ((C_Expr)L_E.Obj.write).F_Operation = Op_read_field;
                                AL4_object.Object_assign_hard(ref ((C_Expr)L_E.Obj.write).F_Var_arg, ((C_Fun)((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Fun_.Obj).F_Getter_field_.Obj);
                                AL4_object.Object_assign_weak(ref ((C_Expr)L_E.Obj.write).F_Arg1_, ((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_This_.Obj);
                                THIS.Do.M_generate_save_variable(X_A, L_E, L_Temp);
                            }
                            else if (!AL4_system.Is_none(((C_Fun)((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Fun_.Obj).F_Getter_method_))
                            {
                                // A getter method is called on the same receiver as the
                                // destination call, and its result is saved.
                                AL4_object.Object_assign_hard(ref L_E, C_Expr.New().Obj);
                                ((C_Expr)L_E.Obj.write).F_Operation = Op_call;
                                AL4_object.Object_assign_weak(ref ((C_Expr)L_E.Obj.write).F_Fun_, ((C_Fun)((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Fun_.Obj).F_Getter_method_.Obj);
                                AL4_object.Object_assign_weak(ref ((C_Expr)L_E.Obj.write).F_This_, ((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_This_.Obj);
                                THIS.Do.M_generate_save_variable(X_A, L_E, L_Temp);
                            }
                        }
                        // Runs for every call destination. L_Fun stays none exactly when the save
                        // branches above were allowed to run.
                        AL4_object.Object_assign_hard(ref L_Fun, ((C_Fun)((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Fun_.Obj).F_Pop_method_.Obj);
                        // The destination call itself is emitted as a statement after the save and
                        // before the try.
                        L_S = THIS.Do.M_gen_fun_call(((C_Assign)(X_A.Obj)).F_Dest);
                        ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + L_S + ";");
                    }
                    else if (((C_Type)(L_Type.Obj)).F_Kind == Kind_array && !"s".Equals(AL4_system.Single_symbol(((C_Type)(L_Type.Obj)).F_Final_name, 0)))
                    {
                        // Clone wrapper around the destination expression itself, typed with the
                        // destination's type.
                        AL4_object.Object_assign_hard(ref L_Expr, C_Expr.New().Obj);
                        ((C_Expr)L_Expr.Obj.write).F_Operation = Op_sysfun_call;
                        AL4_object.Object_assign_weak(ref ((C_Expr)L_Expr.Obj.write).F_Fun_, ((C_Compiler)(((C_Generator)(this.THIS.hard_link.Obj)).F_Comp.Obj)).F_SYSFUN_Clone.Obj);
                        ((C_Expr)L_Expr.Obj.write).F_Items_.Add(((C_Assign)(X_A.Obj)).F_Dest);
                        AL4_object.Object_assign_weak(ref ((C_Expr)L_Expr.Obj.write).F_Type_obj_, L_Type.Obj);
                        // Here, as in the getter-field branch above, the temp is initialised
                        // before the save.
                        THIS.Do.M_generate_init_temp_struct(L_Temp);
                        // Uses the clone wrapper, not the raw destination, as the value to save.
                        THIS.Do.M_generate_save_variable(X_A, L_Expr, L_Temp);
                        L_Generated = true;
                    }
                    else
                    {
                        // Saves the destination expression as it stands, with no clone and no temp
                        // initialisation.
                        THIS.Do.M_generate_save_variable(X_A, ((C_Assign)(X_A.Obj)).F_Dest, L_Temp);
                    }
                    // The label is named after the statement's F_Total_stmt. It is placed just
                    // before "finally", so "goto end_push_N" jumps from inner pushes land at the
                    // end of this try part.
                    L_End_push_label = "end_push_" + AL4_system.Str((double)((C_Assign)(X_A.Obj)).F_Total_stmt);
                    THIS.Do.M_declare_label(L_End_push_label);
                    // Only intersecting pushes, or try-less mode, need want_exit.
                    // F_want_exit_declared ensures the local is declared once rather than once per
                    // push.
                    if (((C_Generator)this.THIS.hard_link.Obj).F_NOTRY_option || ((C_Assign)(X_A.Obj)).F_Intersect)
                    {
                        if (((C_Generator)this.THIS.hard_link.Obj).F_want_exit_declared == false)
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_want_exit_declared = true;
                            // Declares the Boolean want_exit local that the exit jumps after each
                            // push test.
                            THIS.Do.M_declare_local_var("want_exit", "Boolean", true);
                        }
                    }
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "try");
                    // The indentation is saved and restored in finally, so a failure while
                    // generating the block cannot leave F_spaces deeper than before.
                    string t_7 = ((C_Generator)this.THIS.hard_link.Obj).F_spaces;
                    {
                        try
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_spaces = ((C_Generator)this.THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
                            // When the push has a source, the assignment of the new value is
                            // emitted first inside the try, then the body.
                            if (!AL4_system.Is_none(((C_Assign)(X_A.Obj)).F_Source))
                            {
                                ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(THIS.Do.M_generate_assign(X_A));
                            }
                            // Nested pushes inside the block see this push on F_nesting_push and
                            // target its end label.
                            THIS.Do.M_generate_block(((C_Assign)(X_A.Obj)).F_Block_);
                        }
                        finally
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_spaces = t_7;
                        }
                    }
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + L_End_push_label + ": ;");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "finally");
                    // The previous F_noincref is saved so the finally below puts it back after the
                    // restore is emitted.
                    bool t_11 = ((C_Generator)this.THIS.hard_link.Obj).F_noincref;
                    {
                        try
                        {
                            // F_noincref is raised only for a cloned save and only while the
                            // restore text is generated.
                            if (L_Generated)
                            {
                                ((C_Generator)this.THIS.hard_link.Obj.write).F_noincref = true;
                            }
                            // Three restore forms, chosen in this order: a call to the pop method,
                            // then the destination call with the temp in place of its first item,
                            // then an assignment of the temp to the destination.
                            if (!AL4_system.Is_none(L_Fun))
                            {
                                // Call expression to the pop method on the destination's receiver.
                                AL4_object.Object_assign_hard(ref L_Fun_call, C_Expr.New().Obj);
                                ((C_Expr)L_Fun_call.Obj.write).F_Operation = Op_call;
                                AL4_object.Object_assign_weak(ref ((C_Expr)L_Fun_call.Obj.write).F_Fun_, L_Fun.Obj);
                                AL4_object.Object_assign_weak(ref ((C_Expr)L_Fun_call.Obj.write).F_This_, ((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_This_.Obj);
                                // The pop method is added to the current function's
                                // F_Call_functions_ list only if IndexOf shows it is absent, so
                                // repeated pushes add no duplicates.
                                if (((C_Fun)((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Call_functions_.IndexOf(L_Fun) < 0)
                                {
                                    ((C_Fun)((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj.write).F_Call_functions_.Add(L_Fun);
                                }
                                ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + THIS.Do.M_gen_fun_call(L_Fun_call) + ";");
                            }
                            else if (!AL4_system.Is_none(((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Fun_))
                            {
                                AL4_object.Object_assign_hard(ref L_R, C_Expr.New().Obj);
                                ((C_Expr)L_R.Obj.write).F_Operation = Op_read_temp;
                                AL4_object.Object_assign_hard(ref ((C_Expr)L_R.Obj.write).F_Var_arg, C_Var.New().Obj);
                                ((C_Var)((C_Expr)L_R.Obj).F_Var_arg.Obj.write).F_Line = (long)0;
                                // As with L_Type, the weak link from M_Type_expr is followed by
                                // one Ref_dec_weak.
                                AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)L_R.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).Do.M_Type_expr().Obj);
                                ((C_Var)((C_Expr)L_R.Obj).F_Var_arg.Obj).F_Type_.Ref_dec_weak();
                                ((C_Var)((C_Expr)L_R.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                                ((C_Var)((C_Expr)L_R.Obj).F_Var_arg.Obj).Do.M_Set_final_name(L_Temp);
                                // For a cloned save, the temp read is wrapped in F_SYSFUN_Dismiss.
                                // L_E2 keeps the plain read as the wrapper's only item.
                                if (L_Generated)
                                {
                                    AL4_object.Object_assign_hard(ref L_E2, L_R.Obj);
                                    AL4_object.Object_assign_hard(ref L_R, C_Expr.New().Obj);
                                    ((C_Expr)L_R.Obj.write).F_Operation = Op_sysfun_call;
                                    AL4_object.Object_assign_weak(ref ((C_Expr)L_R.Obj.write).F_Fun_, ((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_SYSFUN_Dismiss.Obj);
                                    ((C_Expr)L_R.Obj.write).F_Items_.Add(L_E2);
                                }
                                // Item 0 of the destination call is swapped for the temp read only
                                // while the call text is generated. The finally block puts the
                                // original back, so X_A's tree is unchanged afterwards. For
                                // example, a call whose first item is x is emitted with saveN in
                                // that place.
                                Ref_obj t_9 = C_Expr.NoneObj_C_Expr.hard_link;
                                AL4_object.Object_assign_hard(ref t_9, ((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).F_Items_.get_obj(0).Obj);
                                {
                                    try
                                    {
                                        ((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj.write).F_Items_.set_obj(0, L_R);
                                        ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_fun_call(((C_Assign)(X_A.Obj)).F_Dest));
                                    }
                                    finally
                                    {
                                        ((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj.write).F_Items_.set_obj(0, t_9);
                                    }
                                }
                            }
                            else
                            {
                                // Synthetic assignment "destination := temp" with line and
                                // position 0. It shares X_A's destination, function and level, so
                                // M_generate_assign treats it like a source assignment of this
                                // push.
                                AL4_object.Object_assign_hard(ref L_Stmt, C_Assign.New().Obj);
                                AL4_object.Object_assign_hard(ref ((C_Assign)L_Stmt.Obj.write).F_Dest, ((C_Assign)(X_A.Obj)).F_Dest.Obj);
                                ((C_Assign)L_Stmt.Obj.write).F_Line = (long)0;
                                ((C_Assign)L_Stmt.Obj.write).F_Pos = (long)0;
                                AL4_object.Object_assign_weak(ref ((C_Assign)L_Stmt.Obj.write).F_Function_, ((C_Assign)(X_A.Obj)).F_Function_.Obj);
                                ((C_Assign)L_Stmt.Obj.write).F_Level = ((C_Assign)(X_A.Obj)).F_Level;
                                // The source is a temp read whose variable has the destination's
                                // type.
                                AL4_object.Object_assign_hard(ref ((C_Assign)L_Stmt.Obj.write).F_Source, C_Expr.New().Obj);
                                ((C_Expr)((C_Assign)L_Stmt.Obj).F_Source.Obj.write).F_Operation = Op_read_temp;
                                AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)L_Stmt.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
                                ((C_Var)((C_Expr)((C_Assign)L_Stmt.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = (long)0;
                                AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)L_Stmt.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Expr)((C_Assign)(X_A.Obj)).F_Dest.Obj).Do.M_Type_expr().Obj);
                                ((C_Var)((C_Expr)((C_Assign)L_Stmt.Obj).F_Source.Obj).F_Var_arg.Obj).F_Type_.Ref_dec_weak();
                                ((C_Var)((C_Expr)((C_Assign)L_Stmt.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                                ((C_Statement)(L_Stmt.Obj)).Do.CONSTRUCT();
                                ((C_Var)((C_Expr)((C_Assign)L_Stmt.Obj).F_Source.Obj).F_Var_arg.Obj).Do.M_Set_final_name(L_Temp);
                                // For a cloned save, the source becomes a Dismiss call around the
                                // temp read, as in the call-destination restore.
                                if (L_Generated)
                                {
                                    AL4_object.Object_assign_hard(ref L_E2, ((C_Assign)L_Stmt.Obj).F_Source.Obj);
                                    AL4_object.Object_assign_hard(ref ((C_Assign)L_Stmt.Obj.write).F_Source, C_Expr.New().Obj);
                                    ((C_Expr)((C_Assign)L_Stmt.Obj).F_Source.Obj.write).F_Operation = Op_sysfun_call;
                                    AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)L_Stmt.Obj).F_Source.Obj.write).F_Fun_, ((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_SYSFUN_Dismiss.Obj);
                                    ((C_Expr)((C_Assign)L_Stmt.Obj).F_Source.Obj.write).F_Items_.Add(L_E2);
                                }
                                {
                                    // The assignment is emitted four spaces deeper inside
                                    // "finally", and F_spaces is restored even on failure.
                                    string t_10 = ((C_Generator)this.THIS.hard_link.Obj).F_spaces;
                                    {
                                        try
                                        {
                                            ((C_Generator)this.THIS.hard_link.Obj.write).F_spaces = ((C_Generator)this.THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
                                            ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(THIS.Do.M_generate_assign(L_Stmt));
                                        }
                                        finally
                                        {
                                            ((C_Generator)this.THIS.hard_link.Obj.write).F_spaces = t_10;
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_noincref = t_11;
                        }
                    }
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "end;");
                    ((C_Generator)this.THIS.hard_link.Obj).F_nesting_push.Remove(X_A);
                    ((C_Generator)this.THIS.hard_link.Obj).F_nesting_block.Remove(X_A);
                    // After the push closes, a requested exit is carried outward: to the end label
                    // of the nearest still-open push, or to "fin" when none is open.
                    if (((C_Generator)this.THIS.hard_link.Obj).F_NOTRY_option || ((C_Assign)(X_A.Obj)).F_Intersect || ((C_Generator)this.THIS.hard_link.Obj).F_current_fun_has_intersect)
                    {
                        // X_A was removed just above, so the last entry is the enclosing push.
                        // With enclosing statement 12 the line is "if want_exit then goto
                        // end_push_12;".
                        if (((C_Generator)this.THIS.hard_link.Obj).F_nesting_push.Count > 0)
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "if want_exit then goto end_push_" + AL4_system.Str((double)((C_Assign)(((C_Generator)this.THIS.hard_link.Obj).F_nesting_push.get_obj(((C_Generator)this.THIS.hard_link.Obj).F_nesting_push.Count - 1).Obj)).F_Total_stmt) + ";");
                        }
                        else
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "if want_exit then goto fin;");
                        }
                    }
                    {
                        // Walks F_pushes_want_cont from last to first. t_3 is Count-1 (imin of two
                        // equal values) and t_4 is -1, so an empty list skips the loop. Deleting
                        // entry X_I does not shift entries still to visit. F_pushes_want_flag_cont
                        // and F_push_continue_over are indexed in parallel with it.
                        long t_3 = AL4_system.imin(((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_cont.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_cont.Count - 1);
                        long t_4 = (long)0;
                        --t_4;
                        long X_I;
                        for (X_I = t_3; X_I > t_4; --X_I)
                        {
                            AL4_object.Object_assign_hard(ref L_End, ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_cont.get_obj((int)X_I).Obj);
                            // Each iteration decrements the global activity counter, and
                            // check_long_operation is called once it drops below zero.
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            // Only requests owned by this push, compared by reference, are
                            // resolved here. The others stay for their own push.
                            if ((object)L_End.Obj == (object)X_A.Obj)
                            {
                                // Searches from L_Ind up to the last line of F_im for this push's
                                // marker. t_2 is Count after the increment, so the bound is
                                // exclusive. When the marker is found, L_Ind moves onto it.
                                // Otherwise L_Ind keeps its value.
                                long t_1 = L_Ind;
                                long t_2 = ((C_Generator)this.THIS.hard_link.Obj).F_im.Count - 1;
                                ++t_2;
                                long X_K;
                                for (X_K = t_1; X_K < t_2; ++X_K)
                                {
                                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                                    {
                                        AL4_system.check_long_operation();
                                    }
                                    if (("//--push--stmt--" + AL4_system.Str((double)L_Push_num)).Equals(((C_Generator)this.THIS.hard_link.Obj).F_im.get_str((int)X_K)))
                                    {
                                        L_Ind = X_K;
                                        break;
                                    }
                                }
                                ((C_Generator)this.THIS.hard_link.Obj).F_im.Insert((int)L_Ind, ((C_Generator)this.THIS.hard_link.Obj).F_spaces + ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_flag_cont.get_str((int)X_I) + ":=false;");
                                ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "if " + ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_flag_cont.get_str((int)X_I) + " then begin");
                                // The "flag:=false;" reset was inserted at L_Ind, ahead of the
                                // save and the try, so the flag starts false. The "if flag then
                                // begin" check follows the push's end, and its body is indented
                                // four more spaces.
                                string t_5 = ((C_Generator)this.THIS.hard_link.Obj).F_spaces;
                                {
                                    try
                                    {
                                        ((C_Generator)this.THIS.hard_link.Obj.write).F_spaces = ((C_Generator)this.THIS.hard_link.Obj).F_spaces + C_String_functions.M_Repeat(" ", 4);
                                        // Emits the deferred continue described by the matching
                                        // F_push_continue_over entry. The three parallel entries
                                        // are deleted afterwards.
                                        THIS.Do.M_generate_cont(((C_Generator)this.THIS.hard_link.Obj).F_push_continue_over.get_obj((int)X_I));
                                    }
                                    finally
                                    {
                                        ((C_Generator)this.THIS.hard_link.Obj.write).F_spaces = t_5;
                                    }
                                }
                                ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "end;");
                                ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_cont.Delete((int)X_I);
                                ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_flag_cont.Delete((int)X_I);
                                ((C_Generator)this.THIS.hard_link.Obj).F_push_continue_over.Delete((int)X_I);
                            }
                        }
                    }
                    {
                        // The same resolution for break requests, using F_pushes_want_br,
                        // F_pushes_want_flag_br and F_push_break_over. L_Ind carries over from the
                        // continue loop, so the search starts at or before the marker.
                        long t_6 = AL4_system.imin(((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_br.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_br.Count - 1);
                        long t_8 = (long)0;
                        --t_8;
                        long X_J;
                        for (X_J = t_6; X_J > t_8; --X_J)
                        {
                            AL4_object.Object_assign_hard(ref L_End, ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_br.get_obj((int)X_J).Obj);
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            // Reference comparison again: only break requests owned by this push
                            // are handled.
                            if ((object)L_End.Obj == (object)X_A.Obj)
                            {
                                // After each insertion at L_Ind the marker moves one line down, so
                                // the next search from L_Ind still finds it.
                                long t_1 = L_Ind;
                                long t_2 = ((C_Generator)this.THIS.hard_link.Obj).F_im.Count - 1;
                                ++t_2;
                                long X_K;
                                for (X_K = t_1; X_K < t_2; ++X_K)
                                {
                                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                                    {
                                        AL4_system.check_long_operation();
                                    }
                                    if (("//--push--stmt--" + AL4_system.Str((double)L_Push_num)).Equals(((C_Generator)this.THIS.hard_link.Obj).F_im.get_str((int)X_K)))
                                    {
                                        L_Ind = X_K;
                                        break;
                                    }
                                }
                                ((C_Generator)this.THIS.hard_link.Obj).F_im.Insert((int)L_Ind, ((C_Generator)this.THIS.hard_link.Obj).F_spaces + ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_flag_br.get_str((int)X_J) + ":=false;");
                                ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "if " + ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_flag_br.get_str((int)X_J) + " then begin");
                                string t_5 = ((C_Generator)this.THIS.hard_link.Obj).F_spaces;
                                {
                                    try
                                    {
                                        ((C_Generator)this.THIS.hard_link.Obj.write).F_spaces = ((C_Generator)this.THIS.hard_link.Obj).F_spaces + C_String_functions.M_Repeat(" ", 4);
                                        // Emits the deferred break for the matching
                                        // F_push_break_over entry inside the flag check.
                                        THIS.Do.M_generate_break(((C_Generator)this.THIS.hard_link.Obj).F_push_break_over.get_obj((int)X_J));
                                    }
                                    finally
                                    {
                                        ((C_Generator)this.THIS.hard_link.Obj.write).F_spaces = t_5;
                                    }
                                }
                                ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "end;");
                                ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_br.Delete((int)X_J);
                                ((C_Generator)this.THIS.hard_link.Obj).F_pushes_want_flag_br.Delete((int)X_J);
                                ((C_Generator)this.THIS.hard_link.Obj).F_push_break_over.Delete((int)X_J);
                            }
                        }
                    }
                }
                catch (System.OutOfMemoryException eee)
                {
                    // The failure is reported first. It propagates only when Recursion_counter is
                    // above 1, and otherwise generation of this push stops without further output.
                    AL4_system.Any_exception(eee);
                    if (AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                    return;
                }
                finally
                {
                    // Each local hard reference is released once, whether or not it still holds
                    // the none object, on both normal and exceptional exit.
                    L_Type.Ref_dec_hard();
                    L_Expr.Ref_dec_hard();
                    L_E.Ref_dec_hard();
                    L_Fun.Ref_dec_hard();
                    L_Fun_call.Ref_dec_hard();
                    L_R.Ref_dec_hard();
                    L_E2.Ref_dec_hard();
                    L_Stmt.Ref_dec_hard();
                    L_End.Ref_dec_hard();
                }
            }
        }
        /// <summary>
        /// Emits an assignment of the none object to the named temp. It is used before a cloned
        /// value is saved into that temp.
        /// </summary>
        public virtual new void M_generate_init_temp_struct(string X_Temp)
        {
            {
                try
                {
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + X_Temp + " := NoneObj_AL4_object.hard_link;");
                }
                catch (System.OutOfMemoryException eee)
                {
                    AL4_system.Any_exception(eee);
                    if (AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// Emits a call to AL4.STOP with the generated text of the C_Case condition, at the current
        /// indentation.
        /// </summary>
        public virtual new void M_generate_stop(Ref_obj X_Stop)
        {
            string L_Txt = "";
            {
                try
                {
                    // The condition text comes from M_gen_expr and is inserted unchanged as the
                    // single argument.
                    L_Txt = THIS.Do.M_gen_expr(((C_Case)(X_Stop.Obj)).F_Condition);
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "AL4.STOP(" + L_Txt + ");");
                }
                catch (System.OutOfMemoryException eee)
                {
                    // Same handling as the other methods: rethrow only when Recursion_counter is
                    // above 1.
                    AL4_system.Any_exception(eee);
                    if (AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// Emits "if not &lt;condition&gt; then begin", a call to AL4.Assertion_failed, and "end;".
        /// The call passes the statement's line number, test_assert, test_assert_failed_text and
        /// the message, or '' when F_Formatted is none.
        /// </summary>
        public virtual new void M_generate_assert(Ref_obj X_A)
        {
            string L_Txt = "";
            string L_F = "";
            string L_P = "";
            {
                try
                {
                    // The condition is generated before the message, so its text is fixed before
                    // any lines waiting in F_post are handled.
                    L_Txt = THIS.Do.M_gen_expr(((C_Case)(X_A.Obj)).F_Condition);
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "if not " + L_Txt + " then begin");
                    if (!AL4_system.Is_none(((C_Case)(X_A.Obj)).F_Formatted))
                    {
                        L_F = THIS.Do.M_gen_expr(((C_Case)(X_A.Obj)).F_Formatted);
                    }
                    else
                    {
                        // Without a formatted message, an empty quoted string literal is passed.
                        L_F = "''";
                    }
                    // When lines wait in F_post, the message is first stored in temp_str_var,
                    // which is declared via M_gen_temp_str. The pending lines follow it inside the
                    // if-block, and F_post is then cleared.
                    if (((C_Generator)this.THIS.hard_link.Obj).F_post.Count > 0)
                    {
                        THIS.Do.M_gen_temp_str();
                        ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "temp_str_var := " + L_F + ";");
                        long t_1 = (((C_Generator)this.THIS.hard_link.Obj).F_post.Count);
                        long X_J;
                        for (X_J = 0; X_J < t_1; ++X_J)
                        {
                            L_P = ((C_Generator)this.THIS.hard_link.Obj).F_post.get_str((int)X_J);
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + L_P);
                        }
                        ((C_Generator)this.THIS.hard_link.Obj).F_post.Clear();
                        // The failure call then passes the variable instead of the message text.
                        L_F = "temp_str_var";
                    }
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "   AL4.Assertion_failed(" + AL4_system.Str((double)((C_Case)(X_A.Obj)).F_Line) + ", test_assert, test_assert_failed_text, " + L_F + ");");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(((C_Generator)this.THIS.hard_link.Obj).F_spaces + "end;");
                    {
                        // Lines still in F_post here are appended after the closing "end;" without
                        // indentation, and F_post is cleared again.
                        long t_1 = (((C_Generator)this.THIS.hard_link.Obj).F_post.Count);
                        long X_J;
                        for (X_J = 0; X_J < t_1; ++X_J)
                        {
                            L_P = ((C_Generator)this.THIS.hard_link.Obj).F_post.get_str((int)X_J);
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_im.Add(L_P);
                        }
                    }
                    ((C_Generator)this.THIS.hard_link.Obj).F_post.Clear();
                }
                catch (System.OutOfMemoryException eee)
                {
                    // Same failure handling as the other methods: report first, rethrow only when
                    // Recursion_counter is above 1.
                    AL4_system.Any_exception(eee);
                    if (AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                    return;
                }
            }
        }
    }
}
