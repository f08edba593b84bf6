/*
 * Rewrites call expressions inside a compiler's expression trees, replacing a call either with a
 * constant the callee returns or with a copy of the callee's single result expression.
 * M_replace_in_expr walks an expression bottom-up and, for operation code 2, tries the "E1" rule
 * (callees with modifier bit 3 set) and then the "E2" rule (calls on the current object within the
 * same class). M_returning_const and M_returning_single read the callee's F_Block to find a usable
 * result expression. M_replace_call_fun_with_its_body copies that expression and overwrites the
 * call in place. The walk and the body copy share F_level_expr, which both raise on entry and
 * restore in a finally block, with a depth limit of 10, and the copy step passes its arguments to
 * M_Copy_expr through F_formal_p, F_actual_p, F_actual_this and F_failed_copy_expr.
 */
using System;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Fun : AL4.Methods_AL4_object
    {
        /// <summary>
        /// The function being processed, read through hard_link.Obj; Self_w below goes through
        /// .write and is the form used whenever one of its fields is assigned.
        /// </summary>
        private C_Fun Self => (C_Fun)(object)THIS.hard_link.Obj;

        private C_Fun Self_w => (C_Fun)(object)THIS.hard_link.Obj.write;

        /// <summary>
        /// These casting helpers come in pairs: the plain form is used for reads, and the _w form,
        /// which goes through .write, is used before any field assignment on the target.
        /// </summary>
        private static C_Expr As_expr(AL4.Ref_obj X) => (C_Expr)(object)X.Obj;

        private static C_Expr As_expr_w(AL4.Ref_obj X) => (C_Expr)(object)X.Obj.write;

        private static C_Fun As_fun(AL4.Ref_obj X) => (C_Fun)(object)X.Obj;

        private static C_Compiler As_compiler(AL4.Ref_obj X) => (C_Compiler)(object)X.Obj;

        private static C_Compiler As_compiler_w(AL4.Ref_obj X) => (C_Compiler)(object)X.Obj.write;

        private static C_Statement As_statement(AL4.Ref_obj X) => (C_Statement)(object)X.Obj;

        private static C_Assign As_assign(AL4.Ref_obj X) => (C_Assign)(object)X.Obj;

        private static C_Var As_var(AL4.Ref_obj X) => (C_Var)(object)X.Obj;

        private static C_Var As_var_w(AL4.Ref_obj X) => (C_Var)(object)X.Obj.write;

        private static C_Type As_type(AL4.Ref_obj X) => (C_Type)(object)X.Obj;

        /// <summary>
        /// Walks X_E and its sub-expressions depth-first, so the arguments of a call are rewritten
        /// before the call itself is considered for replacement; counts each successful rewrite on
        /// the compiler object.
        /// </summary>
        public virtual void M_replace_in_expr(AL4.Ref_obj X_E)
        {
            // Shared recursion guard; the increment below is paired with the decrement in the
            // outer finally, and the throw happens before the try, so it leaves the counter
            // unchanged.
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }

            AL4.AL4_system.Recursion_counter++;

            // Every local reference starts as its type's None object, so the outer finally can
            // release all of them without checking which ones were assigned.
            AL4.Ref_obj Comp = C_Compiler.NoneObj_C_Compiler.hard_link;
            AL4.Ref_obj Eo = C_Expr.NoneObj_C_Expr.hard_link;

            AL4.DynAObjHard Before_list = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
            Ref_obj St = C_Statement.NoneObj_C_Statement.hard_link;

            Ref_obj Oe = C_Expr.NoneObj_C_Expr.hard_link;

            Ref_obj Single = C_Expr.NoneObj_C_Expr.hard_link;
            try
            {
                // Depth cap: calls entered at levels 0 through 10 do work, and a call entered at
                // level 11 or deeper returns at once, so at most eleven nested levels are
                // rewritten.
                if (AL4.AL4_system.Is_none(X_E) || Self.F_level_expr > 10L)
                {
                    return;
                }

                AL4.AL4_object.Object_assign_hard(ref Comp,
                    C_Fun.M_comp(Self.F_Parse).Obj);
                Comp.Ref_dec_hard();
                // The saved level is restored in the inner finally, so the early returns further
                // down also leave F_level_expr as they found it.
                long global_level_expr = Self.F_level_expr;
                try
                {
                    Self_w.F_level_expr = Self.F_level_expr + 1L;

                    // Children first: the three arguments, the receiver, every item, the array and
                    // the owner expression are all processed before this node.
                    THIS.Do.M_replace_in_expr(As_expr(X_E).F_Arg1_);
                    THIS.Do.M_replace_in_expr(As_expr(X_E).F_Arg2_);
                    THIS.Do.M_replace_in_expr(As_expr(X_E).F_Arg3_);
                    THIS.Do.M_replace_in_expr(As_expr(X_E).F_This_);
                    for (int loop_break = As_expr(X_E).F_Items_.Count, index = 0; index < loop_break; index++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref Eo, As_expr(X_E).F_Items_.get_obj(index).Obj);
                        // Each loop step uses up one unit of the global activity budget; when the
                        // budget drops below zero, check_long_operation is called.
                        if (--AL4.AL4_system.global_activity_counter < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        THIS.Do.M_replace_in_expr(Eo);
                    }

                    THIS.Do.M_replace_in_expr(As_expr(X_E).F_Array_);
                    THIS.Do.M_replace_in_expr(As_expr(X_E).F_Owned_);
                    THIS.Do.M_replace_calls_to_functions(As_expr(X_E).F_Assignments_);
                    // F_Before_assign_ is not processed in place; it is copied into the reusable
                    // Before_list, emptied, processed as that separate list, and then refilled
                    // from Before_list in its resulting order.
                    if (0L < As_expr(X_E).F_Before_assign_.Count)
                    {
                        // Clears any leftovers in the reusable list; the upper bound 2147483647
                        // covers every possible index.
                        Before_list.Delete_range(0, 2147483647L);
                        for (int loop_break = As_expr(X_E).F_Before_assign_.Count, index = 0; index < loop_break; index++)
                        {
                            AL4.AL4_object.Object_assign_hard(ref St,
                                As_expr(X_E).F_Before_assign_.get_obj(index).Obj);
                            if (--AL4.AL4_system.global_activity_counter < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }

                            Before_list.Add(St);
                        }

                        As_expr(X_E).F_Before_assign_.Clear();
                        THIS.Do.M_replace_calls_to_functions(Before_list);
                        for (int Count = Before_list.Count, index = 0; index < Count; index++)
                        {
                            AL4.AL4_object.Object_assign_hard(ref St, Before_list.get_obj(index).Obj);
                            if (--AL4.AL4_system.global_activity_counter < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }

                            As_expr_w(X_E).F_Before_assign_.Add(St);
                        }
                    }

                    // Only expressions with operation code 2 are considered for replacement; every
                    // other node is finished once its children have been processed.
                    if (2L == As_expr(X_E).F_Operation)
                    {
                        // If any item satisfies M_is_field_of_variable, the call is left as it is
                        // and no rule is tried.
                        for (int loop_break = As_expr(X_E).F_Items_.Count, index = 0; index < loop_break; index++)
                        {
                            AL4.AL4_object.Object_assign_hard(ref Eo, As_expr(X_E).F_Items_.get_obj(index).Obj);
                            if (--AL4.AL4_system.global_activity_counter < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }

                            if (C_Fun.M_is_field_of_variable(Eo))
                            {
                                return;
                            }
                        }

                        // First E1 attempt: "E1" must be enabled, the callee must have modifier
                        // bit 3 set and bit 2 clear, and the compiler's F_Count_E1 must be below
                        // its limit.
                        if (THIS.Do.M_should_optimize("E1") && As_fun(As_expr(X_E).F_Fun_).F_Modifiers.get_bool(3) &&
                            !As_fun(As_expr(X_E).F_Fun_).F_Modifiers.get_bool(2) &&
                            As_compiler(Comp).F_Count_E1 < As_compiler(Comp).Do.M_Maximum_op("E1"))
                        {
                            // A non-None result means the callee's block reduces to a constant
                            // assignment to its result.
                            AL4.AL4_object.Object_assign_hard(ref Oe, As_fun(As_expr(X_E).F_Fun_).Do.M_returning_const().Obj);
                            Oe.Ref_dec_hard();
                            if (!AL4.AL4_system.Is_none(Oe))
                            {
                                THIS.Do.M_log_expr(X_E, "E1");
                                As_compiler_w(Comp).F_Count_E1 = As_compiler(Comp).F_Count_E1 + 1L;
                                As_compiler_w(Comp).F_Optimizations_count = As_compiler(Comp).F_Optimizations_count + 1L;
                                // Turns the call into an operation-11 node that takes its
                                // F_Var_arg from the constant expression, so the call disappears.
                                As_expr_w(X_E).F_Operation = 11;
                                AL4.AL4_object.Object_assign_hard(ref As_expr_w(X_E).F_Var_arg, As_expr(Oe).F_Var_arg.Obj);
                                return;
                            }
                        }

                        // Second E1 attempt, under the same conditions: it runs only if
                        // M_returning_const found nothing, and it inlines the callee's single
                        // result expression instead.
                        if (THIS.Do.M_should_optimize("E1") && As_fun(As_expr(X_E).F_Fun_).F_Modifiers.get_bool(3) &&
                            !As_fun(As_expr(X_E).F_Fun_).F_Modifiers.get_bool(2) &&
                            As_compiler(Comp).F_Count_E1 < As_compiler(Comp).Do.M_Maximum_op("E1"))
                        {
                            // Resets Single to None so that a value from an earlier step is not
                            // reused.
                            AL4.AL4_object.Object_assign_hard(ref Single, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                            AL4.AL4_object.Object_assign_hard(ref Single,
                                As_fun(As_expr(X_E).F_Fun_).Do.M_returning_single().Obj);
                            Single.Ref_dec_hard();
                            if (!AL4.AL4_system.Is_none(Single) &&
                                THIS.Do.M_replace_call_fun_with_its_body(X_E, Single, As_expr(X_E).F_Fun_))
                            {
                                THIS.Do.M_log_expr(X_E, "E1");
                                As_compiler_w(Comp).F_Count_E1 = As_compiler(Comp).F_Count_E1 + 1L;
                                As_compiler_w(Comp).F_Optimizations_count = As_compiler(Comp).F_Optimizations_count + 1L;
                                return;
                            }
                        }

                        // E2 rule, for callees without modifier bits 3 and 2: the callee's class
                        // must have no descendant, the callee must not call base, and F_Count_E2
                        // must be below its limit.
                        if (THIS.Do.M_should_optimize("E2") && !As_fun(As_expr(X_E).F_Fun_).F_Modifiers.get_bool(3) &&
                            !As_fun(As_expr(X_E).F_Fun_).F_Modifiers.get_bool(2) &&
                            !As_type(As_fun(As_expr(X_E).F_Fun_).Do.M_Class()).F_Has_descendant &&
                            !As_fun(As_expr(X_E).F_Fun_).F_Calls_base && As_compiler(Comp).F_Count_E2 <
                            As_compiler(Comp).Do.M_Maximum_op("E2"))
                        {
                            bool flag;
                            // E2 also needs the callee to belong to the same class as this
                            // function, and the call's receiver must be an operation-5 expression
                            // whose variable is the compiler's F_THIS_var; otherwise the call is
                            // left unchanged.
                            flag = As_fun(As_expr(X_E).F_Fun_).Do.M_Class().Obj == THIS.Do.M_Class().Obj;
                            flag = flag && ((5L == As_expr(As_expr(X_E).F_This_).F_Operation &&
                                             As_expr(As_expr(X_E).F_This_).F_Var_arg.Obj ==
                                             As_compiler(C_Fun.M_comp(Self.F_Parse)).F_THIS_var.Obj));

                            if (!flag)
                            {
                                return;
                            }

                            AL4.AL4_object.Object_assign_hard(ref Single,
                                As_fun(As_expr(X_E).F_Fun_).Do.M_returning_single().Obj);
                            Single.Ref_dec_hard();
                            if (!AL4.AL4_system.Is_none(Single) &&
                                THIS.Do.M_replace_call_fun_with_its_body(X_E, Single, As_expr(X_E).F_Fun_))
                            {
                                // On E2 success there is no early return; control reaches the end
                                // of the method in the same way.
                                THIS.Do.M_log_expr(X_E, "E2");
                                As_compiler_w(Comp).F_Count_E2 = As_compiler(Comp).F_Count_E2 + 1L;
                                As_compiler_w(Comp).F_Optimizations_count = As_compiler(Comp).F_Optimizations_count + 1L;
                            }
                        }
                    }
                }
                finally
                {
                    // Restores the depth so that sibling expressions start from the same level.
                    Self_w.F_level_expr = global_level_expr;
                }
            }
            catch (OutOfMemoryException e)
            {
                // Out-of-memory and too-deep-recursion errors are reported through Any_exception.
                // They are rethrown while an enclosing call is active; this catch runs before the
                // finally, so the outermost call still sees Recursion_counter as 1 and is the one
                // that absorbs the error and returns.
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return;
            }
            catch (AL4.TooDeepRecursionException e2)
            {
                AL4.AL4_system.Any_exception(e2);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return;
            }
            finally
            {
                // Undoes the increment made at entry and releases every reference the locals still
                // hold.
                AL4.AL4_system.Recursion_counter--;
                Comp.Ref_dec_hard();
                Eo.Ref_dec_hard();
                Before_list.Clear();
                St.Ref_dec_hard();
                Oe.Ref_dec_hard();
                Single.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Returns the source of the callee's constant result assignment, or None. Statements with
        /// F_Work 18 are skipped. The first other statement decides: it must be a work-0 assignment
        /// whose destination is an operation-5 expression on F_Result and whose source has
        /// operation 11, and it must be the last statement. For example, a block of [work 18,
        /// Result := const] returns const, while [Result := const, anything] returns None. An empty
        /// block returns None.
        /// </summary>
        public virtual AL4.Ref_obj M_returning_const()
        {
            AL4.Ref_obj Result_expr = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj Z_S = C_Statement.NoneObj_C_Statement.hard_link;
            try
            {
                for (int loop_break = Self.F_Block.Count, index = 0; index < loop_break; index++)
                {
                    AL4.AL4_object.Object_assign_hard(ref Z_S, Self.F_Block.get_obj(index).Obj);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    int work = As_statement(Z_S).F_Work;
                    if (18 != work)
                    {
                        if (0L == As_statement(Z_S).F_Work &&
                            5L == As_expr(As_assign(AL4.AL4_system.As_obj(Z_S, C_Assign.NoneObj_C_Assign.hard_link)).F_Dest)
                                .F_Operation &&
                            As_expr(As_assign(AL4.AL4_system.As_obj(Z_S, C_Assign.NoneObj_C_Assign.hard_link)).F_Dest)
                                .F_Var_arg.Obj == Self.F_Result.Obj &&
                            11L == As_expr(As_assign(AL4.AL4_system.As_obj(Z_S, C_Assign.NoneObj_C_Assign.hard_link)).F_Source)
                                .F_Operation)
                        {
                            // Reaching this point means no earlier non-18 statement exists, so
                            // Result_expr is still None here.
                            if (index < Self.F_Block.Count - 1L)
                            {
                                return Result_expr;
                            }

                            AL4.AL4_object.Object_assign_hard(ref Result_expr,
                                As_assign(AL4.AL4_system.As_obj(Z_S, C_Assign.NoneObj_C_Assign.hard_link)).F_Source.Obj);
                            return Result_expr;
                        }

                        // Any other non-18 statement, such as a call or a different assignment,
                        // ends the search with None.
                        AL4.AL4_object.Object_assign_hard(ref Result_expr, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                        return Result_expr;
                    }
                }

                return Result_expr;
            }
            finally
            {
                Z_S.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Reports whether any function listed in F_Call_functions_ has modifier bit 2 set. The
        /// answer is computed on the first call and cached through F_found_is_calling_natives, so
        /// later changes to F_Call_functions_ are not seen.
        /// </summary>
        public virtual bool M_Calling_natives()
        {
            bool Result = false;
            AL4.Ref_obj Called = C_Fun.NoneObj_C_Fun.hard_link;
            try
            {
                if (!Self.F_found_is_calling_natives)
                {
                    // The flag is set before the scan, so each later call skips straight to
                    // returning the stored F_is_calling_natives.
                    Self_w.F_found_is_calling_natives = true;
                    for (int loop_break = Self.F_Call_functions_.Count, index = 0; index < loop_break; index++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref Called, Self.F_Call_functions_.get_obj(index).Obj);
                        if (--AL4.AL4_system.global_activity_counter < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        // The first function with bit 2 set is enough to settle the answer, so the
                        // scan stops there.
                        if (As_fun(Called).F_Modifiers.get_bool(2))
                        {
                            Self_w.F_is_calling_natives = true;
                            break;
                        }
                    }
                }

                Result = Self.F_is_calling_natives;
                return Result;
            }
            finally
            {
                Called.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Returns the one expression the callee assigns to F_Result, or None. None is returned
        /// when there is no F_Result or when modifier bit 2 is set. Apart from statements with
        /// F_Work 18, every statement must be a work-0 assignment to F_Result whose source has no
        /// nested statements and no assignments. For example, [Result := a + b] yields a + b, and
        /// [Result := a; Result := b] yields None.
        /// </summary>
        public virtual AL4.Ref_obj M_returning_single()
        {
            AL4.Ref_obj Result_expr = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj Z_S = C_Statement.NoneObj_C_Statement.hard_link;
            AL4.Ref_obj Result;
            try
            {
                if (AL4.AL4_system.Is_none(Self.F_Result) || Self.F_Modifiers.get_bool(2))
                {
                    Result = Result_expr;
                }
                else
                {
                    int Count;
                    int index;
                    for (Count = Self.F_Block.Count, index = 0; index < Count; index++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref Z_S, Self.F_Block.get_obj(index).Obj);
                        if (--AL4.AL4_system.global_activity_counter < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        int work_ = As_statement(Z_S).F_Work;
                        if (18L != work_)
                        {
                            if (0L == As_statement(Z_S).F_Work &&
                                As_expr(As_assign(AL4.AL4_system.As_obj(Z_S, C_Assign.NoneObj_C_Assign.hard_link)).F_Dest)
                                    .F_Var_arg.Obj == Self.F_Result.Obj &&
                                !C_Fun.M_nested_statements(As_assign(AL4.AL4_system
                                    .As_obj(Z_S, C_Assign.NoneObj_C_Assign.hard_link)).F_Source))
                            {
                                // A second qualifying assignment means more than one result
                                // expression exists, so the function cannot be reduced to one.
                                if (!AL4.AL4_system.Is_none(Result_expr))
                                {
                                    AL4.AL4_object.Object_assign_hard(ref Result_expr,
                                        C_Expr.NoneObj_C_Expr.hard_link.Obj);
                                    return Result_expr;
                                }

                                AL4.AL4_object.Object_assign_hard(ref Result_expr,
                                    As_assign(AL4.AL4_system.As_obj(Z_S, C_Assign.NoneObj_C_Assign.hard_link))
                                        .F_Source.Obj);
                                // A source without assignments is kept for now, and the scan goes
                                // on to make sure no other statement disqualifies it.
                                if (!C_Fun.M_has_assignments(Result_expr))
                                {
                                    continue;
                                }

                                AL4.AL4_object.Object_assign_hard(ref Result_expr, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                                return Result_expr;
                            }

                            AL4.AL4_object.Object_assign_hard(ref Result_expr, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                            return Result_expr;
                        }
                    }

                    // After a full scan this holds the single source, or None when the block was
                    // empty or contained only work-18 statements.
                    Result = Result_expr;
                }

                return Result;
            }
            finally
            {
                Z_S.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Overwrites call expression X_E in place with a copy of X_Body_of, an expression taken
        /// from the callee X_Calling; returns true only when the rewrite is made.
        /// </summary>
        public virtual bool M_replace_call_fun_with_its_body(AL4.Ref_obj X_E, AL4.Ref_obj X_Body_of,
            AL4.Ref_obj X_Calling)
        {
            bool Result = false;
            AL4.Ref_obj O = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj Aux_0 = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj Aux_1 = C_Expr.NoneObj_C_Expr.hard_link;

            try
            {
                // Uses the same depth cap as M_replace_in_expr; the level is raised here as well,
                // so the copying done below counts toward it.
                if (Self.F_level_expr > 10L)
                {
                    return Result;
                }

                long global_level_expr = Self.F_level_expr;

                int Count;
                int index;
                int Count2;
                int index2;
                int Count3;
                int index3;
                try
                {
                    Self_w.F_level_expr = Self.F_level_expr + 1L;
                    // Formal parameters and actual arguments are paired by position in these two
                    // lists, which are rebuilt for each replacement before M_Copy_expr runs.
                    Self.F_formal_p.Clear();
                    Self.F_actual_p.Clear();
                    for (Count = As_fun(X_Calling).F_Param.Count, index = 0; index < Count; index++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref O, As_fun(X_Calling).F_Param.get_obj(index).Obj);
                        if (--AL4.AL4_system.global_activity_counter < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        Self_w.F_formal_p.Add(O);
                    }

                    for (Count2 = As_expr(X_E).F_Items_.Count, index2 = 0; index2 < Count2; index2++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref Aux_0, As_expr(X_E).F_Items_.get_obj(index2).Obj);
                        if (--AL4.AL4_system.global_activity_counter < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        // An argument that satisfies M_is_field_of_variable stops the replacement
                        // before anything in X_E has been changed.
                        if (C_Fun.M_is_field_of_variable(Aux_0))
                        {
                            return Result;
                        }

                        Self_w.F_actual_p.Add(Aux_0);
                    }

                    AL4.AL4_object.Object_assign_hard(ref Self_w.F_actual_this, As_expr(X_E).F_This_.Obj);
                    // Cleared before copying and read after it; a copy that sets
                    // F_failed_copy_expr is rejected.
                    Self_w.F_failed_copy_expr = false;
                    AL4.AL4_object.Object_assign_hard(ref Aux_1, THIS.Do.M_Copy_expr(X_Body_of).Obj);
                    Aux_1.Ref_dec_hard();
                    // Rejects a copied body that is itself a call on a receiver other than the
                    // compiler's F_THIS_expr.
                    if (2L == As_expr(Aux_1).F_Operation &&
                        !AL4.AL4_system.Is_none(As_expr(Aux_1).F_This_) &&
                        As_expr(Aux_1).F_This_.Obj != As_compiler(C_Fun.M_comp(Self.F_Parse)).F_THIS_expr.Obj)
                    {
                        return Result;
                    }

                    if (Self.F_failed_copy_expr)
                    {
                        return Result;
                    }

                    // Appends "iRepl", the compiler's running replacement total as rendered by
                    // Str, and an underscore, then increments the total so that the next
                    // replacement gets a different number.
                    As_expr_w(X_E).F_Replace_index =
                        As_expr(X_E).F_Replace_index + "iRepl" + AL4.AL4_system.Str((double)As_compiler(C_Fun.M_comp(Self.F_Parse)).F_Total_replace_index) + "_";
                    As_compiler_w(C_Fun.M_comp(Self.F_Parse)).F_Total_replace_index =
                        As_compiler(C_Fun.M_comp(Self.F_Parse)).F_Total_replace_index + 1L;
                    // From here on X_E takes on the copied expression's receiver, operation, sign,
                    // type, arguments, function, items, variable and constant flag, field by
                    // field.
                    AL4.AL4_object.Object_assign_weak(ref As_expr_w(X_E).F_This_, As_expr(Aux_1).F_This_.Obj);
                    As_expr_w(X_E).F_Operation = As_expr(Aux_1).F_Operation;
                    As_expr_w(X_E).F_Sign = As_expr(Aux_1).F_Sign;
                    AL4.AL4_object.Object_assign_weak(ref As_expr_w(X_E).F_Type_obj_, As_expr(Aux_1).F_Type_obj_.Obj);
                    AL4.AL4_object.Object_assign_weak(ref As_expr_w(X_E).F_Arg1_, As_expr(Aux_1).F_Arg1_.Obj);
                    AL4.AL4_object.Object_assign_weak(ref As_expr_w(X_E).F_Arg2_, As_expr(Aux_1).F_Arg2_.Obj);
                    AL4.AL4_object.Object_assign_weak(ref As_expr_w(X_E).F_Arg3_, As_expr(Aux_1).F_Arg3_.Obj);
                    AL4.AL4_object.Object_assign_weak(ref As_expr_w(X_E).F_Fun_, As_expr(Aux_1).F_Fun_.Obj);
                    // Each item is copied again through M_Copy_expr instead of being shared with
                    // the first copy.
                    As_expr(X_E).F_Items_.Clear();
                    for (Count3 = As_expr(Aux_1).F_Items_.Count, index3 = 0; index3 < Count3; index3++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref Aux_0, As_expr(Aux_1).F_Items_.get_obj(index3).Obj);
                        if (--AL4.AL4_system.global_activity_counter < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        As_expr_w(X_E).F_Items_.Add(THIS.Do.M_Copy_expr(Aux_0));
                    }

                    AL4.AL4_object.Object_assign_hard(ref As_expr_w(X_E).F_Var_arg, As_expr(Aux_1).F_Var_arg.Obj);
                    // When the result has no receiver and the callee lacks modifier bit 3, a
                    // receiver is created: an operation-5 expression owned by X_E, holding a new
                    // variable named THIS with constant value "this", line -1 and the compiler's
                    // current class as its type. The variable is constructed and then given the
                    // final name "this".
                    if (AL4.AL4_system.Is_none(As_expr(X_E).F_This_) && !As_fun(X_Calling).F_Modifiers.get_bool(3))
                    {
                        AL4.AL4_object.Object_assign_weak(ref As_expr_w(X_E).F_This_,
                            C_Expr.New().Owned_by(X_E).Obj);
                        As_expr_w(As_expr(X_E).F_This_).F_Operation = 5;
                        AL4.AL4_object.Object_assign_hard(ref As_expr_w(As_expr(X_E).F_This_).F_Var_arg, C_Var.New().Obj);
                        As_var_w(As_expr(As_expr(X_E).F_This_).F_Var_arg).F_Names.Add("THIS");
                        As_var_w(As_expr(As_expr(X_E).F_This_).F_Var_arg).F_Constant_value = "this";
                        As_var_w(As_expr(As_expr(X_E).F_This_).F_Var_arg).F_Line = -1L;
                        AL4.AL4_object.Object_assign_weak(ref As_var_w(As_expr(As_expr(X_E).F_This_).F_Var_arg).F_Type_,
                            As_compiler(C_Fun.M_comp(Self.F_Parse)).F_Current_class.Obj);
                        As_var(As_expr(As_expr(X_E).F_This_).F_Var_arg).Do.CONSTRUCT();
                        As_var(As_expr(As_expr(X_E).F_This_).F_Var_arg).Do.M_Set_final_name("this");
                    }

                    // The rewrite is finished only once F_Is_const has been copied; Result becomes
                    // true just after that.
                    As_expr_w(X_E).F_Is_const = As_expr(Aux_1).F_Is_const;
                    Result = true;
                }
                finally
                {
                    Self_w.F_level_expr = global_level_expr;
                }

                return Result;
            }
            catch (OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                // An out-of-memory error is absorbed only when Recursion_counter is at most 1;
                // otherwise it is passed to the caller.
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                O.Ref_dec_hard();
                Aux_0.Ref_dec_hard();
                Aux_1.Ref_dec_hard();
            }
        }
    }
}
