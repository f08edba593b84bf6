/*
 * Replaces one call statement in a statement list with a copy of the called function's body, as an
 * inlining step of a compiler that works on trees of functions, statements, expressions and
 * variables. A compiler-wide budget and several checks on the statement and the callee decide
 * first whether to go on. The method then fills two parallel lists on the current function,
 * F_formal_p with callee variables and F_actual_p with the expressions that replace them, and
 * builds temporaries and their first assignments in a local list.
 * M_obtain_inlined_function_statements adds the callee's block to that list, and on success the
 * list is spliced in where the call was; otherwise the locals added during the copy are removed.
 * Three fields of the current function are changed for the duration and put back by nested finally
 * blocks, and the outer finally releases every working reference.
 */
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Fun : Methods_AL4_object
    {
        /// <summary>
        /// Returns true only when the statement at X_Line of X_B has been replaced by the inlined
        /// statements. Each check that refuses, and a caught OutOfMemoryException at the outermost
        /// recursion level, returns false. The shown steps insert into or delete from X_B only on
        /// success. Even a refused call can change compiler counters, because the budget count is
        /// raised before the checks run.
        /// </summary>
        public virtual bool
        M_replace_call_fun_with_its_body2(ArrayObjHard X_B, long X_Line)
        {
            // Stays false until the splice succeeds, so every early return inside the nested try
            // blocks reports that nothing was inlined.
            bool result = default(bool);
            Ref_obj comp = C_Compiler.NoneObj_C_Compiler.hard_link;
            long new_line = default(long);
            Ref_obj p_statement = C_Statement.NoneObj_C_Statement.hard_link;
            Ref_obj rhs = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj inlined_fun = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj var_n = C_Var.NoneObj_C_Var.hard_link;
            // Collects, in order, the argument temporaries' assignments, the initial assignments
            // of copied locals, and whatever M_obtain_inlined_function_statements adds. It is
            // inserted into X_B as one run.
            DynAObjHard new_statements = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
            Ref_obj expr = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj temp_var = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj var_ref = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj assign = C_Assign.NoneObj_C_Assign.hard_link;
            Ref_obj new_local_var = C_Var.NoneObj_C_Var.hard_link;
            long count_t = default(long);
            Ref_obj new_local_temp = C_Var.NoneObj_C_Var.hard_link;
            string new_name = "";
            Ref_obj new_source = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj assign_temp = C_Assign.NoneObj_C_Assign.hard_link;
            Ref_obj tmp_expr = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj assignment = C_Assign.NoneObj_C_Assign.hard_link;
            Ref_obj temp_st = C_Statement.NoneObj_C_Statement.hard_link;
            long del_idx = default(long);
            try
            {
                //--------------------------------------
                // COMPILER VARIABLES
                //--------------------------------------
                AL4.AL4_object.Object_assign_hard(ref comp, C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj);
                comp.Ref_dec_hard();

                // scope change
                long loc_F_Current_level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
                // From here on the current level is the call statement's F_Level, so every
                // assignment built below gets the nesting level of the call it replaces. The
                // matching finally restores the previous level on every exit, early returns
                // included.
                try
                {
                    ((C_Fun)(THIS.hard_link.Obj.write)).F_Current_level = ((C_Statement)(X_B.get_obj(((int)(X_Line))).Obj)).F_Level;
                    // Insertion starts just after the call, so the call keeps its index X_Line
                    // until it is deleted at the very end.
                    new_line = X_Line + 1L;
                    // A value below -1 means the budget has not been resolved yet. It is looked up
                    // once here and cached on the compiler.
                    if (((C_Compiler)(comp.Obj)).F_Max_count_call_replacements < -1L)
                    {
                        // The budget is the defined value at the same index as "$MAXI2" in
                        // F_Defined_name. When that name is absent the budget becomes -1, which
                        // the next test treats as unlimited, because it only applies a budget of 0
                        // or more.
                        if (((C_Compiler)(comp.Obj)).F_Defined_name.IndexOf("$MAXI2") < 0)
                        {
                            ((C_Compiler)(comp.Obj.write)).F_Max_count_call_replacements = -1L;
                        }
                        else
                        {
                            ((C_Compiler)(comp.Obj.write)).F_Max_count_call_replacements = C_Fun.M_ToInt(((C_Compiler)(comp.Obj)).F_Defined_value.get_str(((C_Compiler)(comp.Obj)).F_Defined_name.IndexOf("$MAXI2")));
                        }
                    }
                    // With a budget of 3, calls that find the count at 0, 1 and 2 go on, and the
                    // fourth returns false. The count and F_Total_inline_fun are raised before the
                    // checks below, so a call refused later still uses one unit.
                    if (((C_Compiler)(comp.Obj)).F_Max_count_call_replacements >= 0L && ((C_Compiler)(comp.Obj)).F_Count_call_replacements >= ((C_Compiler)(comp.Obj)).F_Max_count_call_replacements)
                    {
                        return result;
                    }
                    ((C_Compiler)(comp.Obj.write)).F_Count_call_replacements = ((C_Compiler)(comp.Obj)).F_Count_call_replacements + 1L;
                    ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj.write)).F_Total_inline_fun = ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Total_inline_fun + 1L;
                    // For the duration, F_set_inline_index holds the new F_Total_inline_fun, which
                    // numbers this expansion. For example, the third expansion gets 3, and that
                    // number is built into the names of copied locals.
                    long loc_F_set_inline_index = ((C_Fun)(THIS.hard_link.Obj)).F_set_inline_index;
                    try
                    {
                        ((C_Fun)(THIS.hard_link.Obj.write)).F_set_inline_index = ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Total_inline_fun;
                        // p_statement is the call statement itself; every check below looks at it.
                        AL4.AL4_object.Object_assign_hard(ref p_statement, X_B.get_obj((int)(X_Line)).Obj);

                        //--------------------------------------
                        // EXECUTION FILTERS
                        //--------------------------------------
                        if (((C_Fun)(THIS.hard_link.Obj)).F_level_expr > 10L)
                        {
                            if (!AL4_system.Is_none(((C_Fun)(THIS.hard_link.Obj)).F_inline_fun_))
                            {
                                AL4_system.Write("level expr = " + AL4_system.Str((double)((C_Fun)(THIS.hard_link.Obj)).F_level_expr) + " > 10, function is not inlined:" + ((C_Fun)(((C_Fun)(THIS.hard_link.Obj)).F_inline_fun_.Obj)).F_Names.get_str(0) + '\r' + '\n');
                            }
                            // Depth guard. F_level_expr is raised by one while an expansion runs,
                            // so an expansion entered at 10 goes on and raises it to 11, and any
                            // nested expansion it starts returns here. The message is written only
                            // when F_inline_fun_ is set.
                            return result;
                        }
                        if (AL4_system.ArrayContains(new byte[] { 0, 1 }, ((C_Statement)(p_statement.Obj)).F_Work))
                        {
                            // For the F_Work and F_Operation codes listed, the statement is
                            // refused when the destination's F_Var_arg also appears in the source
                            // expression.
                            if (AL4_system.ArrayContains(new byte[] { 5, 7 }, ((C_Expr)(((C_Assign)(AL4_system.As_obj(p_statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Dest.Obj)).F_Operation) && C_Fun.M_var_present_in_expr(((C_Assign)(AL4_system.As_obj(p_statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Source, ((C_Expr)(((C_Assign)(AL4_system.As_obj(p_statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Dest.Obj)).F_Var_arg))
                            {
                                // self replace, do not inline
                                return result;
                            }
                        }
                        // Declarations are refused before the F_Work test, so a declaring
                        // statement never reaches the argument handling.
                        if (((C_Assign)(AL4_system.As_obj(p_statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Is_decl)
                        {
                            // Variable declaration. Should not be inlined!
                            return result;
                        }
                        // Only statements whose F_Work is 0 get past this point.
                        if (((C_Statement)(p_statement.Obj)).F_Work != 0)
                        {
                            // not simple
                            return result;
                        }
                        // rhs is the call expression on the source side. Its F_Items_ are the
                        // arguments, F_This_ is the receiver and F_Fun_ is the callee.
                        AL4.AL4_object.Object_assign_hard(ref rhs, ((C_Assign)(AL4_system.As_obj(p_statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Source.Obj);
                        AL4.AL4_object.Object_assign_hard(ref inlined_fun, ((C_Expr)(rhs.Obj)).F_Fun_.Obj);

                        long loc_F_level_expr = ((C_Fun)(THIS.hard_link.Obj)).F_level_expr;
                        // F_level_expr is raised inside this try and restored in its finally, so
                        // the depth guard sees the nesting only while this expansion runs.
                        try
                        {
                            ((C_Fun)(THIS.hard_link.Obj.write)).F_level_expr = ((C_Fun)(THIS.hard_link.Obj)).F_level_expr + 1L;

                            // Before any list on the current function is touched, the whole
                            // expansion is refused if a callee local is of a type with F_Kind 5
                            // that is neither the current class nor in its F_Import_ list. A
                            // refusal here therefore needs no clean-up.
                            int local_var_count = ((C_Fun)(inlined_fun.Obj)).F_Local_var.Count;
                            for (int local_idx = 0; local_idx < local_var_count; local_idx++)
                            {
                                AL4.AL4_object.Object_assign_hard(ref var_n, ((C_Fun)(inlined_fun.Obj)).F_Local_var.get_obj(local_idx).Obj);
                                // Decrements the shared activity counter and calls
                                // check_long_operation once it drops below zero; every loop here
                                // repeats this pattern.
                                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                                {
                                    AL4_system.check_long_operation();
                                }
                                // The identity test against M_Class() lets a local of the current
                                // class's own type through without an import entry.
                                if (((C_Type)(((C_Var)(var_n.Obj)).F_Type_.Obj)).F_Kind == 5 && (object)(((C_Var)(var_n.Obj)).F_Type_.Obj) != (object)(THIS.Do.M_Class().Obj) && ((C_Type)(THIS.Do.M_Class().Obj)).F_Import_.IndexOf(((C_Var)(var_n.Obj)).F_Type_) < 0)
                                {
                                    // the variable type is not imported in the current class
                                    if (!AL4_system.Is_none(((C_Fun)(THIS.hard_link.Obj)).F_inline_fun_))
                                    {
                                        AL4_system.Write("Parameter " + ((C_Var)(var_n.Obj)).F_Names.get_str(0) + " type is not imported, function can not be replaced: " + ((C_Fun)(((C_Fun)(THIS.hard_link.Obj)).F_inline_fun_.Obj)).F_Names.get_str(0) + '\r' + '\n');
                                    }
                                    return result;
                                }
                            }
                            // Records the expression being tried in F_debug_Expr and counts the
                            // attempt on the compiler, whether or not the expansion succeeds.
                            AL4.AL4_object.Object_assign_hard(ref ((C_Fun)(THIS.hard_link.Obj.write)).F_debug_Expr, rhs.Obj);
                            ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj.write)).F_Debug_Attempt = ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Debug_Attempt + 1L;

                            // parameters and arguments
                            ((C_Fun)(THIS.hard_link.Obj)).F_formal_p.Clear();
                            ((C_Fun)(THIS.hard_link.Obj)).F_actual_p.Clear();
                            // The lists are emptied because they belong to the current function
                            // and hold what the last expansion left. Arguments then fill
                            // F_actual_p and parameters fill F_formal_p in the same order, so
                            // argument i pairs with parameter i; each later step adds one entry to
                            // both lists.
                            new_statements.Delete_range(0, 2147483647);

                            // create variables for each argument in the call
                            int arg_count = ((C_Expr)(rhs.Obj)).F_Items_.Count;
                            // Each argument yields exactly one actual, in one of three forms,
                            // which keeps F_actual_p in step with the parameter list.
                            for (int arg_idx = 0; arg_idx < arg_count; arg_idx++)
                            {
                                AL4.AL4_object.Object_assign_hard(ref expr, ((C_Expr)(rhs.Obj)).F_Items_.get_obj(arg_idx).Obj);
                                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                                {
                                    AL4_system.check_long_operation();
                                }
                                // A non-array argument whose F_Operation is 5, 7 or 11 is used
                                // directly, as the result of M_Copy_expr.
                                if (!((C_Expr)(expr.Obj)).Do.M_Is_array() && AL4_system.ArrayContains(new byte[] { 5, 7, 11 }, ((C_Expr)(expr.Obj)).F_Operation))
                                {
                                    // simple argument once
                                    ((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(THIS.Do.M_Copy_expr(expr));
                                }
                                else if (!((C_Expr)(expr.Obj)).Do.M_Is_array() && C_Fun.M_has_fields_not_objects(expr))
                                {
                                    // check if it is record object type
                                    // replace with one variable to save CPU

                                    // Var type
                                    AL4.AL4_object.Object_assign_hard(ref temp_var, C_Var.New().Obj);
                                    ((C_Var)(temp_var.Obj.write)).F_Line = 0;
                                    // A non-array argument that M_has_fields_not_objects accepts
                                    // is evaluated once into a new local. The local takes the
                                    // argument's type and its array and fixed flags, and is named
                                    // "temp_inline" plus the current F_temp_inline value, e.g.
                                    // "temp_inline" followed by the text of 4. The counter is then
                                    // raised, so the next temporary gets another name.
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Var)(temp_var.Obj.write)).F_Type_, ((C_Expr)(expr.Obj)).Do.M_Type_expr().Obj);
                                    ((C_Var)(temp_var.Obj)).F_Type_.Ref_dec_weak();
                                    ((C_Var)(temp_var.Obj.write)).F_Is_array = ((C_Expr)(expr.Obj)).Do.M_Is_array();
                                    ((C_Var)(temp_var.Obj.write)).F_Is_fixed = ((C_Expr)(expr.Obj)).Do.M_Is_fixed();
                                    // The temporary belongs to the current function, is marked as
                                    // an inline parameter and really temporary, and is added to
                                    // its F_Local_var before M_Set_final_name picks its final
                                    // name.
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Var)(temp_var.Obj.write)).F_In_fun_, THIS.hard_link.Obj);
                                    ((C_Var)(temp_var.Obj.write)).F_Is_inline_param = (true);
                                    ((C_Var)(temp_var.Obj.write)).F_Really_temp = (true);
                                    ((C_Var)(temp_var.Obj.write)).F_Names.Add("temp_inline" + AL4_system.Str((double)((C_Fun)(THIS.hard_link.Obj)).F_temp_inline));
                                    ((C_Var)(temp_var.Obj)).Do.CONSTRUCT();
                                    ((C_Fun)(THIS.hard_link.Obj)).F_Local_var.Add(temp_var);
                                    ((C_Fun)(THIS.hard_link.Obj.write)).F_temp_inline = ((C_Fun)(THIS.hard_link.Obj)).F_temp_inline + 1L;
                                    ((C_Var)(temp_var.Obj)).Do.M_Set_final_name(THIS.Do.M_var_final_name(((C_Var)(temp_var.Obj)).F_Names));

                                    // Expr type
                                    AL4.AL4_object.Object_assign_hard(ref var_ref, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                                    ((C_Expr)(var_ref.Obj.write)).F_Operation = 5;
                                    // var_ref is an operation-5 expression whose F_Var_arg is the
                                    // temporary. It serves both as the destination of the
                                    // assignment and as the actual stored for this parameter.
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(var_ref.Obj.write)).F_Var_arg, temp_var.Obj);

                                    // Ass type
                                    AL4.AL4_object.Object_assign_hard(ref assign, C_Assign.New().Owned_by(THIS.hard_link).Obj);
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(assign.Obj.write)).F_Function_, THIS.hard_link.Obj);
                                    ((C_Assign)(assign.Obj.write)).F_Line = 0;
                                    ((C_Assign)(assign.Obj.write)).F_Pos = 0;
                                    ((C_Assign)(assign.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assign.Obj.write)).F_Dest, var_ref.Obj);
                                    // The source is the result of M_Copy_expr on the argument; the
                                    // hard link from the assignment is balanced by the decrement
                                    // that follows.
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assign.Obj.write)).F_Source, THIS.Do.M_Copy_expr(expr).Obj);
                                    ((C_Assign)(assign.Obj)).F_Source.Ref_dec_hard();
                                    ((C_Statement)(assign.Obj)).Do.CONSTRUCT();
                                    // Placed in new_statements ahead of the body, so the argument
                                    // is evaluated before the copied statements use the temporary.
                                    new_statements.Add(assign);

                                    // save actual
                                    ((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(var_ref);
                                }
                                else
                                {
                                    // simple argument once
                                    // save actual
                                    ((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(THIS.Do.M_Copy_expr(expr));
                                }
                            }

                            // formal parameters
                            int param_count = ((C_Fun)(inlined_fun.Obj)).F_Param.Count;
                            // Parameters are appended in declaration order, matching the argument
                            // order of F_actual_p. No check here compares the two counts.
                            for (int param_idx = 0; param_idx < param_count; param_idx++)
                            {
                                AL4.AL4_object.Object_assign_hard(ref new_local_var, ((C_Fun)(inlined_fun.Obj)).F_Param.get_obj(param_idx).Obj);
                                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                                {
                                    AL4_system.check_long_operation();
                                }
                                ((C_Fun)(THIS.hard_link.Obj.write)).F_formal_p.Add(new_local_var);
                            }

                            // this pointer
                            AL4.AL4_object.Object_assign_hard(ref ((C_Fun)(THIS.hard_link.Obj.write)).F_actual_this, ((C_Expr)(rhs.Obj)).F_This_.Obj);
                            // result
                            AL4.AL4_object.Object_assign_hard(ref ((C_Fun)(THIS.hard_link.Obj.write)).F_actual_result, ((C_Assign)(AL4_system.As_obj(p_statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Dest.Obj);

                            // local variables
                            count_t = ((C_Fun)(THIS.hard_link.Obj)).F_Local_var.Count;
                            // count_t, taken just above, is the current function's local count
                            // after the argument temporaries and before the copies made below. The
                            // failure branch at the end deletes only locals from that index
                            // upward.
                            int copy_count = ((C_Fun)(inlined_fun.Obj)).F_Local_var.Count;
                            // Each callee local lands in one of three cases, and each case adds
                            // one formal and one actual. The result variable maps to the call's
                            // destination, a variable whose final name is THIS or this maps to the
                            // call's F_This_, and any other non-parameter local gets a fresh
                            // temporary. Parameters match none of these cases because the loop
                            // over F_Param already added them.
                            for (int copy_idx = 0; copy_idx < copy_count; copy_idx++)
                            {
                                // Let's take the variables from the copying and translate them to current function
                                AL4.AL4_object.Object_assign_hard(ref var_n, ((C_Fun)(inlined_fun.Obj)).F_Local_var.get_obj(copy_idx).Obj);
                                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                                {
                                    AL4_system.check_long_operation();
                                }
                                // The callee's result variable is replaced by the call statement's
                                // F_Dest, so the copied body writes straight into the original
                                // destination.
                                if ((object)(var_n.Obj) == (object)(((C_Fun)(inlined_fun.Obj)).F_Result.Obj))
                                {
                                    ((C_Fun)(THIS.hard_link.Obj.write)).F_formal_p.Add(var_n);
                                    ((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(((C_Fun)(THIS.hard_link.Obj)).F_actual_result);
                                }
                                else if (AL4_system.ArrayContains(new string[] { "THIS", "this" }, ((C_Var)(var_n.Obj)).F_Final_name))
                                {
                                    ((C_Fun)(THIS.hard_link.Obj.write)).F_formal_p.Add(var_n);
                                    ((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(((C_Fun)(THIS.hard_link.Obj)).F_actual_this);
                                }
                                else if (!((C_Var)(var_n.Obj)).F_Is_param)
                                {
                                    // The new temporary copies the callee variable's type, array,
                                    // fixed and loop flags, F_Declared_in_debug and F_Count_ref,
                                    // and it joins the current function's locals.
                                    AL4.AL4_object.Object_assign_hard(ref new_local_temp, C_Var.New().Obj);
                                    ((C_Var)(new_local_temp.Obj.write)).F_Line = 0;
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Var)(new_local_temp.Obj.write)).F_Type_, ((C_Var)(var_n.Obj)).F_Type_.Obj);
                                    ((C_Var)(new_local_temp.Obj.write)).F_Is_array = ((C_Var)(var_n.Obj)).F_Is_array;
                                    ((C_Var)(new_local_temp.Obj.write)).F_Is_fixed = ((C_Var)(var_n.Obj)).F_Is_fixed;
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Var)(new_local_temp.Obj.write)).F_In_fun_, THIS.hard_link.Obj);
                                    ((C_Var)(new_local_temp.Obj.write)).F_Is_loop = ((C_Var)(var_n.Obj)).F_Is_loop;
                                    ((C_Var)(new_local_temp.Obj.write)).F_Really_temp = (true);
                                    ((C_Var)(new_local_temp.Obj.write)).F_Declared_in_debug = ((C_Var)(var_n.Obj)).F_Declared_in_debug;
                                    ((C_Var)(new_local_temp.Obj.write)).F_Count_ref = ((C_Var)(var_n.Obj)).F_Count_ref;
                                    ((C_Var)(new_local_temp.Obj)).Do.CONSTRUCT();
                                    ((C_Fun)(THIS.hard_link.Obj)).F_Local_var.Add(new_local_temp);
                                    // The callee's own variable keeps a weak link to its latest
                                    // temporary; each later expansion of the same callee
                                    // overwrites it.
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Var)(var_n.Obj.write)).F_Corresponding_, new_local_temp.Obj);
                                    // A local whose final name is List_temps keeps that name. Any
                                    // other local gets "i", the expansion index, "_", its final
                                    // name, "_" and the compiler's next copy index. For example,
                                    // with index 3 and final name k, the name is "i", the text of
                                    // 3, "_k_" and then that copy index.
                                    if ("List_temps".Equals(((C_Var)(var_n.Obj)).F_Final_name))
                                    {
                                        ((C_Var)(new_local_temp.Obj)).Do.M_Set_final_name("List_temps");
                                    }
                                    else
                                    {
                                        ((C_Var)(new_local_temp.Obj)).Do.M_Set_final_name("i" + AL4_system.Str((double)((C_Fun)(THIS.hard_link.Obj)).F_set_inline_index) + "_" + ((C_Var)(var_n.Obj)).F_Final_name + "_" + ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).Do.M_Next_copy_var_idx());
                                        // decorate the names of the new variable, we need them as variable name.
                                        int names_count = ((C_Var)(var_n.Obj)).F_Names.Count;
                                        // Every source name is added with "_i" and the expansion
                                        // index appended, so with index 3 the name k is added as
                                        // "k_i" followed by the text of 3.
                                        for (int name_idx = 0; name_idx < names_count; name_idx++)
                                        {
                                            new_name = ((C_Var)(var_n.Obj)).F_Names.get_str(name_idx);
                                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                                            {
                                                AL4_system.check_long_operation();
                                            }
                                            ((C_Var)(new_local_temp.Obj.write)).F_Names.Add(new_name + "_i" + AL4_system.Str((double)((C_Fun)(THIS.hard_link.Obj)).F_set_inline_index));
                                        }
                                    }
                                    ((C_Fun)(THIS.hard_link.Obj.write)).F_formal_p.Add(var_n);

                                    // create argument variable of the proper type and replace actuals
                                    AL4.AL4_object.Object_assign_hard(ref new_source, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                                    ((C_Expr)(new_source.Obj.write)).F_Operation = 5;
                                    // new_source is an operation-5 expression on the new temporary
                                    // and becomes the actual paired with the callee variable just
                                    // added to F_formal_p.
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(new_source.Obj.write)).F_Var_arg, new_local_temp.Obj);
                                    ((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(new_source);

                                    // Loop variables and List_temps get no initial assignment.
                                    // Every other copied local gets one in new_statements, ahead
                                    // of the body, assigning the result of M_None_const for that
                                    // temporary.
                                    if (!((C_Var)(new_local_temp.Obj)).F_Is_loop && !"List_temps".Equals(((C_Var)(new_local_temp.Obj)).F_Final_name))
                                    {
                                        // assignment
                                        AL4.AL4_object.Object_assign_hard(ref assign_temp, C_Assign.New().Owned_by(THIS.hard_link).Obj);
                                        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(assign_temp.Obj.write)).F_Function_, THIS.hard_link.Obj);
                                        ((C_Assign)(assign_temp.Obj.write)).F_Line = 0;
                                        ((C_Assign)(assign_temp.Obj.write)).F_Pos = 0;
                                        ((C_Assign)(assign_temp.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assign_temp.Obj.write)).F_Dest, C_Expr.New().Obj);
                                        ((C_Expr)(((C_Assign)(assign_temp.Obj)).F_Dest.Obj.write)).F_Operation = 5;
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(assign_temp.Obj)).F_Dest.Obj.write)).F_Var_arg, new_local_temp.Obj);
                                        // The source comes from M_None_const for the new
                                        // temporary, and the extra hard reference is dropped on
                                        // the next line.
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assign_temp.Obj.write)).F_Source, C_Fun.M_None_const(new_local_temp, C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse)).Obj);
                                        ((C_Assign)(assign_temp.Obj)).F_Source.Ref_dec_hard();
                                        ((C_Statement)(assign_temp.Obj)).Do.CONSTRUCT();
                                        new_statements.Add(assign_temp);
                                    }
                                }
                            }

                            // When the callee has a result variable and its first block statement
                            // does not already assign a variable whose first name is RESULT, a
                            // RESULT initialisation is built and moved to the front of the
                            // callee's own block. Because this changes the callee itself, later
                            // expansions find RESULT first and skip this step. The move adds the
                            // assignment at the end, inserts that last element at 0 and deletes
                            // the last slot: a block of 3 goes to 4, then 5, then back to 4 with
                            // the assignment first.
                            if (!AL4_system.Is_none(((C_Fun)(inlined_fun.Obj)).F_Result) && !"RESULT".Equals(((C_Var)(((C_Expr)(((C_Assign)(AL4_system.As_obj(((C_Fun)(inlined_fun.Obj)).F_Block.get_obj(0), C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Dest.Obj)).F_Var_arg.Obj)).F_Names.get_str(0)))
                            {
                                // tmp_expr, owned by the callee, refers to a fresh variable named
                                // RESULT that has the result's type; it is the destination of
                                // whichever assignment the switch builds.
                                AL4.AL4_object.Object_assign_hard(ref tmp_expr, C_Expr.New().Owned_by(inlined_fun).Obj);
                                ((C_Expr)(tmp_expr.Obj.write)).F_Operation = 5;
                                AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(tmp_expr.Obj.write)).F_Var_arg, C_Var.New().Obj);
                                ((C_Var)(((C_Expr)(tmp_expr.Obj)).F_Var_arg.Obj.write)).F_Names.Add("RESULT");
                                ((C_Var)(((C_Expr)(tmp_expr.Obj)).F_Var_arg.Obj.write)).F_Line = 0;
                                AL4.AL4_object.Object_assign_weak(ref ((C_Var)(((C_Expr)(tmp_expr.Obj)).F_Var_arg.Obj.write)).F_Type_, ((C_Var)(((C_Fun)(inlined_fun.Obj)).F_Result.Obj)).F_Type_.Obj);
                                ((C_Var)(((C_Expr)(tmp_expr.Obj)).F_Var_arg.Obj)).Do.CONSTRUCT();
                                ((C_Var)(((C_Expr)(tmp_expr.Obj)).F_Var_arg.Obj)).Do.M_Set_final_name("RESULT");
                                // The initial value depends on the result type's F_Kind: F_FALSE_c
                                // for 0, F_N0_c for 1, 2 and 4, F_EMPTY_str for 3, and F_NONE_c
                                // for 5 and 6. Each arm adds the assignment to the end of the
                                // callee's block.
                                switch (((C_Type)(((C_Var)(((C_Fun)(inlined_fun.Obj)).F_Result.Obj)).F_Type_.Obj)).F_Kind)
                                {
                                    // Kind 0 is set to the compiler's F_FALSE_c constant through
                                    // an operation-11 source.
                                    case 0:
                                        AL4.AL4_object.Object_assign_hard(ref assignment, C_Assign.New().Obj);
                                        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(assignment.Obj.write)).F_Function_, inlined_fun.Obj);
                                        ((C_Assign)(assignment.Obj.write)).F_Line = 0;
                                        ((C_Assign)(assignment.Obj.write)).F_Pos = 0;
                                        ((C_Assign)(assignment.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assignment.Obj.write)).F_Dest, tmp_expr.Obj);
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assignment.Obj.write)).F_Source, C_Expr.New().Obj);
                                        ((C_Expr)(((C_Assign)(assignment.Obj)).F_Source.Obj.write)).F_Operation = 11;
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(assignment.Obj)).F_Source.Obj.write)).F_Var_arg, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_FALSE_c.Obj);
                                        ((C_Statement)(assignment.Obj)).Do.CONSTRUCT();
                                        ((C_Fun)(inlined_fun.Obj)).F_Block.Add(assignment);
                                        break;

                                    // Kinds 1, 2 and 4 share the F_N0_c constant.
                                    case 1:
                                    case 2:
                                    case 4:
                                        AL4.AL4_object.Object_assign_hard(ref assignment, C_Assign.New().Obj);
                                        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(assignment.Obj.write)).F_Function_, inlined_fun.Obj);
                                        ((C_Assign)(assignment.Obj.write)).F_Line = 0;
                                        ((C_Assign)(assignment.Obj.write)).F_Pos = 0;
                                        ((C_Assign)(assignment.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assignment.Obj.write)).F_Dest, tmp_expr.Obj);
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assignment.Obj.write)).F_Source, C_Expr.New().Obj);
                                        ((C_Expr)(((C_Assign)(assignment.Obj)).F_Source.Obj.write)).F_Operation = 11;
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(assignment.Obj)).F_Source.Obj.write)).F_Var_arg, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_N0_c.Obj);
                                        ((C_Statement)(assignment.Obj)).Do.CONSTRUCT();
                                        ((C_Fun)(inlined_fun.Obj)).F_Block.Add(assignment);
                                        break;

                                    // Kind 3 is set to F_EMPTY_str.
                                    case 3:
                                        AL4.AL4_object.Object_assign_hard(ref assignment, C_Assign.New().Obj);
                                        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(assignment.Obj.write)).F_Function_, inlined_fun.Obj);
                                        ((C_Assign)(assignment.Obj.write)).F_Line = 0;
                                        ((C_Assign)(assignment.Obj.write)).F_Pos = 0;
                                        ((C_Assign)(assignment.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assignment.Obj.write)).F_Dest, tmp_expr.Obj);
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assignment.Obj.write)).F_Source, C_Expr.New().Obj);
                                        ((C_Expr)(((C_Assign)(assignment.Obj)).F_Source.Obj.write)).F_Operation = 11;
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(assignment.Obj)).F_Source.Obj.write)).F_Var_arg, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_EMPTY_str.Obj);
                                        ((C_Statement)(assignment.Obj)).Do.CONSTRUCT();
                                        ((C_Fun)(inlined_fun.Obj)).F_Block.Add(assignment);
                                        break;

                                    // Kinds 5 and 6 are set to F_NONE_c.
                                    case 5:
                                    case 6:
                                        AL4.AL4_object.Object_assign_hard(ref assignment, C_Assign.New().Obj);
                                        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(assignment.Obj.write)).F_Function_, inlined_fun.Obj);
                                        ((C_Assign)(assignment.Obj.write)).F_Line = 0;
                                        ((C_Assign)(assignment.Obj.write)).F_Pos = 0;
                                        ((C_Assign)(assignment.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assignment.Obj.write)).F_Dest, tmp_expr.Obj);
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(assignment.Obj.write)).F_Source, C_Expr.New().Obj);
                                        ((C_Expr)(((C_Assign)(assignment.Obj)).F_Source.Obj.write)).F_Operation = 11;
                                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(assignment.Obj)).F_Source.Obj.write)).F_Var_arg, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_NONE_c.Obj);
                                        // Only this arm types its source: F_Type_obj_ takes the
                                        // result's type, so the none constant carries the type it
                                        // is assigned to.
                                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(assignment.Obj)).F_Source.Obj.write)).F_Type_obj_, ((C_Var)(((C_Fun)(inlined_fun.Obj)).F_Result.Obj)).F_Type_.Obj);
                                        ((C_Statement)(assignment.Obj)).Do.CONSTRUCT();
                                        ((C_Fun)(inlined_fun.Obj)).F_Block.Add(assignment);
                                        break;
                                }
                                // move at begin
                                ((C_Fun)(inlined_fun.Obj)).F_Block.Insert(0, ((C_Fun)(inlined_fun.Obj)).F_Block.get_obj(((C_Fun)(inlined_fun.Obj)).F_Block.Count - 1));
                                // remove
                                ((C_Fun)(inlined_fun.Obj)).F_Block.Delete(((C_Fun)(inlined_fun.Obj)).F_Block.Count - 1);
                            }

                            // copying statements from the inlined function to THIS,
                            // replacing calls inside it with its body, directly as local variables
                            if (THIS.Do.M_obtain_inlined_function_statements(new_statements, ((C_Fun)(inlined_fun.Obj)).F_Block, X_Line))
                            {
                                // replace
                                int statements_count = new_statements.Count;
                                // Splices each collected statement in after the call, raising
                                // new_line each time to keep the original order.
                                for (int st_idx = 0; st_idx < statements_count; st_idx++)
                                {
                                    AL4.AL4_object.Object_assign_hard(ref temp_st, new_statements.get_obj(st_idx).Obj);
                                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                                    {
                                        AL4_system.check_long_operation();
                                    }
                                    X_B.Insert(((int)(new_line)), temp_st);
                                    new_line++;
                                }
                                // Deleting the call last shifts the inserted run down by one. With
                                // X_Line 4 and three new statements, they are inserted at 5, 6 and
                                // 7 and end up at 4, 5 and 6.
                                X_B.Delete((int)(X_Line));
                                result = true;
                            }
                            else
                            {
                                // remove added temp vars
                                long last_idx = ((C_Fun)(THIS.hard_link.Obj)).F_Local_var.Count - 1;
                                // Removes, from the end backwards, the locals added by the copy
                                // loop. With count_t 12 and 15 locals, indices 14, 13 and 12 are
                                // deleted; going backwards keeps the remaining indices valid.
                                long stop_idx = count_t - 1;
                                for (del_idx = last_idx; del_idx > stop_idx; del_idx--)
                                {
                                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                                    {
                                        AL4_system.check_long_operation();
                                    }
                                    ((C_Fun)(THIS.hard_link.Obj)).F_Local_var.Delete((int)(del_idx));
                                }
                            }

                            if (((C_Fun)(inlined_fun.Obj)).F_Block.Count == 0 && AL4_system.Is_none(((C_Fun)(inlined_fun.Obj)).F_Result))
                            {
                                ((C_Fun)(inlined_fun.Obj)).F_Block.Clear();
                            }
                        }
                        finally
                        {
                            ((C_Fun)(THIS.hard_link.Obj.write)).F_level_expr = loc_F_level_expr;
                        }
                    }
                    finally
                    {
                        ((C_Fun)(THIS.hard_link.Obj.write)).F_set_inline_index = loc_F_set_inline_index;
                    }
                }
                finally
                {
                    ((C_Fun)(THIS.hard_link.Obj.write)).F_Current_level = loc_F_Current_level;
                }

                //--------------------------------------
                // RETURN
                //--------------------------------------
                return result;

            }
            catch (System.OutOfMemoryException th)
            {
                // there are System.OutOfMemoryException since this is a big structure !
                AL4_system.Any_exception(th);
                // When Recursion_counter is above 1 the exception is rethrown, so outer recursion
                // levels see it. At the outermost level the method reports it through
                // Any_exception and returns false.
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return false;
            }
            finally
            {
                // Releases the working hard references on every exit, early returns and exceptions
                // included.
                comp.Ref_dec_hard();
                p_statement.Ref_dec_hard();
                rhs.Ref_dec_hard();
                inlined_fun.Ref_dec_hard();
                var_n.Ref_dec_hard();
                // Clearing is enough here, because on success the statements were already inserted
                // into X_B.
                new_statements.Clear();
                expr.Ref_dec_hard();
                temp_var.Ref_dec_hard();
                var_ref.Ref_dec_hard();
                assign.Ref_dec_hard();
                new_local_var.Ref_dec_hard();
                new_local_temp.Ref_dec_hard();
                new_source.Ref_dec_hard();
                assign_temp.Ref_dec_hard();
                tmp_expr.Ref_dec_hard();
                assignment.Ref_dec_hard();
                temp_st.Ref_dec_hard();
            }
        }
    }
}
