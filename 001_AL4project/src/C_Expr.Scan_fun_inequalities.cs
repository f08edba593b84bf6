/*
 * Parses function references in expressions and reshapes the compiler's expression data. It reads
 * a function name in one of three forms, rewrites chained inequalities held in parallel operand
 * and operation arrays, deep-copies expression trees, wraps an expression in a call to a Str
 * function, and tests argument lists for constancy. M_convert_chains_of_inequalities uses
 * M_Duplicate_expr so that each repeated operand gets its own tree owned by the current function.
 * Objects are held through Ref_obj links: call results are assigned and then decremented, and
 * locals are released in finally blocks. The catch blocks report through Any_exception and rethrow
 * unless Recursion_counter is 1 or less, in which case a None object is returned.
 */
using System;
namespace AL4_project
{
    public partial class C_Expr : AL4.AL4_object
    {
        /// <summary>
        /// Reads a function reference from the parser, returns the C_Fun found, and appends a
        /// receiver expression to X_This_v when one is needed. The forms are '{' Ident '}' '.'
        /// ['!'] Ident for a braced type, '(' expr ')' '.' ['!'] Ident for a receiver given by an
        /// object expression, and a bare Ident looked up in the parser's class. On a rule break
        /// M_Err is called and the code carries on after the call.
        /// </summary>
        public static AL4.Ref_obj M_Scan_fun(AL4.Ref_obj X_Parse, AL4.ArrayObjHard X_This_v)
        {
            AL4.Ref_obj V;
            V = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj V_Curr_fun;
            V_Curr_fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj V_Curr_class;
            V_Curr_class = C_Type.NoneObj_C_Type.hard_link;
            bool V_Not_allowed;
            V_Not_allowed = false;
            int V_Brkts_n;
            V_Brkts_n = 0;
            AL4.Ref_obj V_Init_arg;
            V_Init_arg = C_Expr.NoneObj_C_Expr.hard_link;
            int L1_i, L1_to;
            L1_i = 0;
            L1_to = 0;
            string V_Fn;
            V_Fn = "";
            try
            {
                // The current function comes from the compiler and the starting class from the
                // parser; both are held until the finally block releases them.
                AL4.AL4_object.Object_assign_hard(ref V_Curr_fun, ((C_Compiler)(M_comp(X_Parse)).Obj).F_Current_fun.Obj);
                AL4.AL4_object.Object_assign_hard(ref V_Curr_class, ((C_Parser)(X_Parse).Obj).F_Class_.Obj);
                if (((C_Parser)(X_Parse).Obj).Do.M_Symbol("{"))
                {
                    // The braced name is rebuilt with its braces, "{" + ident + "}", and looked up
                    // in the class that owns the current function rather than in the parser's
                    // class. The result replaces V_Curr_class for the member lookup below.
                    AL4.AL4_object.Object_assign_hard(ref V_Curr_class, ((C_Type)((C_Fun)(V_Curr_fun).Obj).F_Class_.Obj).Do.M_Find_type("{" + ((C_Parser)(X_Parse).Obj).Do.M_Ident() + "}").Obj);
                    V_Curr_class.Ref_dec_hard();
                    ((C_Parser)(X_Parse).Obj).Do.M_Wait("}");
                    ((C_Parser)(X_Parse).Obj).Do.M_Wait(".");
                    // An optional '!' after the dot is counted on the current function.
                    V_Not_allowed = ((C_Parser)(X_Parse).Obj).Do.M_Symbol("!");
                    if (V_Not_allowed)
                    {
                        // F_Count_not is incremented for every '!', but only the first in a
                        // function passes silently. With count 0 the first '!' makes it 1 with no
                        // error; a second finds 1, reports the localized error and makes it 2.
                        if (((C_Fun)(V_Curr_fun).Obj).F_Count_not > 0)
                        {
                            ((C_Parser)(X_Parse).Obj).Do.M_Err(AL4.AL4_system.Localize_str[(15) + (First_localize_item_C_Expr)]);
                        }
                        ((C_Fun)(V_Curr_fun).Obj.write).F_Count_not = ((C_Fun)(V_Curr_fun).Obj).F_Count_not + 1;
                    }
                    AL4.AL4_object.Object_assign_hard(ref V, ((C_Type)(V_Curr_class).Obj).Do.M_Find_fun(((C_Parser)(X_Parse).Obj).Do.M_Ident(), true).Obj);
                    V.Ref_dec_hard();
                    // A member reached through a braced type must have bit 3 of F_Modifiers set.
                    // That is the bit whose absence the bare-name branch below answers by
                    // supplying THIS.
                    if (!(((C_Fun)(V).Obj).F_Modifiers.get_bool(3)))
                    {
                        ((C_Parser)(X_Parse).Obj).Do.M_Err(AL4.AL4_system.Localize_str[(16) + (First_localize_item_C_Expr)]);
                    }
                    // This form adds nothing to X_This_v.
                    return V;
                }
                // Parenthesised form: the expression inside supplies the receiver.
                if (((C_Parser)(X_Parse).Obj).Do.M_Symbol("("))
                {
                    // M_brackets_to_wait gives the number of ']' to consume after the expression;
                    // the loop below waits for exactly that many before ')'.
                    V_Brkts_n = M_brackets_to_wait(X_Parse);
                    AL4.AL4_object.Object_assign_hard(ref V_Init_arg, M_Recognize(X_Parse).Obj);
                    V_Init_arg.Ref_dec_hard();
                    // Only kind 5 is accepted here. On any other kind the error is reported and
                    // the code goes on with the same expression.
                    if (((C_Type)(((C_Expr)(V_Init_arg).Obj).Do.M_Type_expr()).Obj).F_Kind != 5)
                    {
                        ((C_Parser)(X_Parse).Obj).Do.M_Err("Only expression returning an object can be in parenthesis to specify the THIS value in form : \\(object).Method\\");
                    }
                    // Indical loop, var L1_i = Flow; L1_i <= Fhig; L1_i += Fstp
                    L1_to = V_Brkts_n + 1;
                    // Runs V_Brkts_n times. With V_Brkts_n 2, L1_to is 3 and L1_i takes 1 and 2,
                    // so two ']' are expected; with 0 the body does not run.
                    for (L1_i = 1; L1_i < L1_to; L1_i++)
                    {
                        // Each pass decrements the shared global_activity_counter and calls
                        // check_long_operation once it drops below zero; every loop in this file
                        // repeats this step.
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }
                        ((C_Parser)(X_Parse).Obj).Do.M_Wait("]");
                    }
                    ((C_Parser)(X_Parse).Obj).Do.M_Wait(")");
                    // The parenthesised expression becomes the receiver handed back to the caller
                    // through X_This_v.
                    X_This_v.Add(V_Init_arg);
                    ((C_Parser)(X_Parse).Obj).Do.M_Wait(".");
                    V_Not_allowed = ((C_Parser)(X_Parse).Obj).Do.M_Symbol("!");
                    if (V_Not_allowed)
                    {
                        if (((C_Fun)(V_Curr_fun).Obj).F_Count_not > 0)
                        {
                            ((C_Parser)(X_Parse).Obj).Do.M_Err(AL4.AL4_system.Localize_str[(17) + (First_localize_item_C_Expr)]);
                        }
                        ((C_Fun)(V_Curr_fun).Obj.write).F_Count_not = ((C_Fun)(V_Curr_fun).Obj).F_Count_not + 1;
                    }
                    // The member is looked up in the type of the parenthesised expression, not in
                    // V_Curr_class, and no modifier check follows.
                    AL4.AL4_object.Object_assign_hard(ref V, ((C_Type)(((C_Expr)(V_Init_arg).Obj).Do.M_Type_expr()).Obj).Do.M_Find_fun(((C_Parser)(X_Parse).Obj).Do.M_Ident(), true).Obj);
                    V.Ref_dec_hard();
                    return V;
                }
                // Bare-name form: the function is looked up in the parser's class as read at
                // entry.
                V_Fn = ((C_Parser)(X_Parse).Obj).Do.M_Ident();
                AL4.AL4_object.Object_assign_hard(ref V, ((C_Type)(V_Curr_class).Obj).Do.M_Find_fun(V_Fn, true).Obj);
                V.Ref_dec_hard();
                // A function without bit 3 needs a receiver. Reaching it from a current function
                // that has bit 3 set is reported as an error, and the compiler's F_THIS_expr is
                // appended to X_This_v in either case.
                if (((C_Fun)(V).Obj).F_Modifiers.get_bool(3) == false)
                {
                    // not static
                    if (((C_Fun)(V_Curr_fun).Obj).F_Modifiers.get_bool(3))
                    {
                        ((C_Parser)(X_Parse).Obj).Do.M_Err(AL4.AL4_system.Localize_str[(18) + (First_localize_item_C_Expr)]);
                    }
                    X_This_v.Add(((C_Compiler)(M_comp(X_Parse)).Obj).F_THIS_expr);
                }
                // With bit 3 set, the function is returned and X_This_v is left as it was.
                return V;
            } catch (System.OutOfMemoryException exr1) {
                // Out-of-memory is reported and then rethrown from nested calls; at
                // Recursion_counter 1 or below the None function is returned instead.
                AL4.AL4_system.Any_exception(exr1);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Fun.NoneObj_C_Fun.hard_link;
            }
            finally
            {
                // V is not released here because it is the value handed back.
                V_Curr_fun.Ref_dec_hard();
                V_Curr_class.Ref_dec_hard();
                V_Init_arg.Ref_dec_hard();
            }
        }
        // Function `Scan_fun` continue...
        // End of function `Scan_fun`.
        //---------------------------------------------------------
        public static void M_convert_chains_of_inequalities(AL4.ArrayObjHard X_operands, AL4.ArrayObjHard X_operations, AL4.Ref_obj X_Parse)
        {
            // Rewrites chains of inequalities in the parallel X_operations and X_operands arrays,
            // scanning operations from the end. When an operation with a sign from 11 to 16 has an
            // earlier one from that set, with no sign 9 or 10 between them, the method copies the
            // signs and operands lying between the two. It inserts these copies, plus a new sign-9
            // operation, at the start of that segment. Both arrays change in place.
            int V_i;
            V_i = 0;
            bool V_res;
            V_res = false;
            int V_j;
            V_j = 0;
            AL4.Ref_obj V_curf;
            V_curf = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.DynAByte V_signs;
            V_signs = new AL4.DynAByte();
            AL4.DynAObjHard V_operands;
            V_operands = new AL4.DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link);
            int L1_i, L1_end;
            AL4.Ref_obj V_op;
            V_op = C_E_op.NoneObj_C_E_op.hard_link;
            AL4.Ref_obj V_eq_op;
            V_eq_op = C_E_op.NoneObj_C_E_op.hard_link;
            try
            {
                int V_last_ineq;
                // V_last_ineq is the highest index the outer loop may still act on; starting it at
                // Count lets the first examined index through.
                V_last_ineq = X_operations.Count;
                // Indical loop, var L1_i = Flow; L1_i >  Fhig; L1_i += Fstp
                L1_end = 1 - 1;
                // Goes from the last index down to 1, so index 0 is only ever reached as the
                // earlier end of a chain, by the inner search.
                for (L1_i = X_operations.Count - 1; L1_i > L1_end; L1_i--)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    // Indices above V_last_ineq were already covered by an inner search and are
                    // skipped.
                    if (L1_i <= V_last_ineq)
                    {
                        if (AL4.AL4_system.ArrayContains(new byte[] { 11, 12, 13, 14, 15, 16 }, ((C_E_op)(X_operations.get_obj(L1_i)).Obj).F_Sign))
                        {
                            // Reset before the search, so if neither exit of the inner loop fires,
                            // V_res stays false and the method returns.
                            V_last_ineq = 0;
                            V_res = false;
                            bool V_and_found;
                            V_and_found = false;
                            // Indical loop, var V_i = Fhig; V_i >= Flow; V_i -= Fstp
                            int L2_to;
                            L2_to = 0 - 1;
                            // Searches backward from just before the current inequality for the
                            // nearest operation whose sign is 9, 10 or in the inequality set.
                            for (V_i = L1_i - 1; V_i > L2_to; V_i--)
                            {
                                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                                {
                                    AL4.AL4_system.check_long_operation();
                                }
                                byte[] L3_array;
                                L3_array = new byte[2];
                                L3_array[0] = 9;
                                L3_array[1] = 10;
                                // A sign 9 or 10 ends the chain. The outer loop then resumes at
                                // that index with no rewrite.
                                if (AL4.AL4_system.ArrayContains(L3_array, ((C_E_op)(X_operations.get_obj(V_i)).Obj).F_Sign))
                                {
                                    V_last_ineq = V_i;
                                    V_and_found = true;
                                    break;
                                }
                                if (AL4.AL4_system.ArrayContains(new byte[] { 11, 12, 13, 14, 15, 16 }, ((C_E_op)(X_operations.get_obj(V_i)).Obj).F_Sign))
                                {
                                    // V_j is the first index after the earlier inequality; the
                                    // segment from V_j up to L1_i is what gets copied.
                                    V_j = V_i + 1;
                                    V_last_ineq = V_i;
                                    V_res = true;
                                    break;
                                }
                            }
                            if (V_and_found)
                            {
                                continue;
                            }
                            // Reaching index 0 with no sign from 9 to 16 means no earlier index
                            // holds an inequality, so returning ends the whole scan.
                            if (V_res == false)
                            {
                                // no need to convert
                                return;
                            }
                            // The current function owns the operations and operand copies made
                            // below.
                            AL4.AL4_object.Object_assign_hard(ref V_curf, ((C_Compiler)(((C_Parser)(X_Parse).Obj).Do.M_Compiler()).Obj).F_Current_fun.Obj);
                            V_signs.Delete_range(0, int.MaxValue); // int.MaxValue=end
                            V_signs.Clear();
                            V_operands.Delete_range(0, int.MaxValue); // int.MaxValue=end
                            V_operands.Clear();
                            // Indical loop, var V_i = Flow; V_i <  Fhig; V_i += Fstp
                            int L2_end;
                            L2_end = L1_i;
                            // Copies the signs from V_j up to L1_i - 1, strictly between the two
                            // inequalities. For inequalities at 2 and 5, that is indices 3 and 4.
                            for (V_i = V_j; V_i < L2_end; V_i++)
                            {
                                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                                {
                                    AL4.AL4_system.check_long_operation();
                                }
                                // store sequence of operations X<Y<Z from X_operations
                                V_signs.Add(((C_E_op)(X_operations.get_obj(V_i)).Obj).F_Sign);
                            }
                            // Indical loop, var V_i = Flow; V_i <  Fhig; V_i += Fstp
                            int L3_end;
                            L3_end = L1_i + 1;
                            // Operands are taken from V_j through L1_i inclusive, one more than
                            // the signs. Each is a deep copy made by M_Duplicate_expr, so no
                            // expression object ends up in two positions.
                            for (V_i = V_j; V_i < L3_end; V_i++)
                            {
                                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                                {
                                    AL4.AL4_system.check_long_operation();
                                }
                                // store operands X<Y<Z from X_operands
                                V_operands.Add(M_Duplicate_expr(X_operands.get_obj(V_i), V_curf));
                            }
                            // AND-operation is inserted first
                            AL4.AL4_object.Object_assign_hard(ref V_op, C_E_op.New().Owned_by(V_curf).Obj);
                            ((C_E_op)(V_op).Obj.write).F_Sign = 9;
                            // The new sign-9 operation goes in at V_j first; the sign insertions
                            // below push it to the right.
                            X_operations.Insert(V_j, V_op);
                            // insert successive inequality-operations
                            // Indical loop, var V_i = Flow; V_i <  Fhig; V_i += Fstp
                            int L4_end;
                            L4_end = V_signs.Count - 1 + 1;
                            // Inserting sign i at V_j + i keeps the copied signs in their original
                            // order ahead of the sign-9 operation. With two signs a and b, the run
                            // at V_j becomes 9, then a 9, then a b 9, followed by the old contents
                            // from V_j.
                            for (V_i = 0; V_i < L4_end; V_i++)
                            {
                                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                                {
                                    AL4.AL4_system.check_long_operation();
                                }
                                AL4.AL4_object.Object_assign_hard(ref V_eq_op, C_E_op.New().Owned_by(V_curf).Obj);
                                ((C_E_op)(V_eq_op).Obj.write).F_Sign = V_signs.get_byte(V_i);
                                X_operations.Insert(V_j + V_i, V_eq_op);
                            }
                            // Indical loop, var V_i = Flow; V_i <  Fhig; V_i += Fstp
                            int L5_end;
                            L5_end = V_operands.Count - 1 + 1;
                            for (V_i = 0; V_i < L5_end; V_i++)
                            {
                                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                                {
                                    AL4.AL4_system.check_long_operation();
                                }
                                // Operand copies go in the same way, in original order ahead of
                                // the originals from V_j. Every insertion lands at V_j or later,
                                // and V_j is above V_last_ineq, so the indices the outer loop
                                // visits next do not move.
                                X_operands.Insert(V_j + V_i, V_operands.get_obj(V_i));
                            }
                        }
                    }
                }
                return;
            } catch (System.OutOfMemoryException exr1) {
                // Same out-of-memory handling as in M_Scan_fun.
                AL4.AL4_system.Any_exception(exr1);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            finally
            {
                // The working lists are emptied on every exit, including the early returns.
                V_curf.Ref_dec_hard();
                V_signs.Clear();
                V_operands.Clear();
                V_op.Ref_dec_hard();
                V_eq_op.Ref_dec_hard();
            }
        }
        //---------------------------------------------------------
        public static AL4.Ref_obj M_Duplicate_expr(AL4.Ref_obj X_S, AL4.Ref_obj X_Curf)
        {
            // Deep-copies expression X_S into a new expression owned by X_Curf. The argument,
            // this, array and owned slots and every F_Items_ entry are copied recursively. The
            // function, type and variable links and the entries of the two statement lists are
            // shared with the source. This guard throws before the counter is raised and before
            // the try, so the throwing frame neither decrements the counter nor catches its own
            // exception.
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            // Raised here and lowered in the finally block, so the counter includes this call for
            // as long as it runs.
            AL4.AL4_system.Recursion_counter++;
            AL4.Ref_obj V_res;
            V_res = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj V;
            V = C_Expr.NoneObj_C_Expr.hard_link;
            int L1_i, L1_to;
            AL4.Ref_obj V_op;
            V_op = C_Expr.NoneObj_C_Expr.hard_link;
            L1_i = 0;
            L1_to = 0;
            AL4.Ref_obj V_s;
            V_s = C_Statement.NoneObj_C_Statement.hard_link;
            try
            {
                // A None source gives the None expression; this also ends the recursion at empty
                // child slots.
                if (AL4.AL4_system.Is_none(X_S))
                {
                    return V_res;
                }
                // The copy is created owned by X_Curf and takes the source's F_Operation and
                // F_Sign.
                AL4.AL4_object.Object_assign_hard(ref V, New().Owned_by(X_Curf).Obj);
                ((C_Expr)(V).Obj.write).F_Operation = ((C_Expr)(X_S).Obj).F_Operation;
                ((C_Expr)(V).Obj.write).F_Sign = ((C_Expr)(X_S).Obj).F_Sign;
                // V_res holds the same object as V; V is released in the finally block and V_res
                // is returned.
                AL4.AL4_object.Object_assign_hard(ref V_res, V.Obj);
                // Each child slot is filled through a weak link with a recursive copy of the
                // matching source slot.
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(V_res).Obj.write).F_Arg1_, M_Duplicate_expr(((C_Expr)(X_S).Obj).F_Arg1_, X_Curf).Obj);
                ((C_Expr)(V_res).Obj).F_Arg1_.Ref_dec_weak();
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(V_res).Obj.write).F_Arg2_, M_Duplicate_expr(((C_Expr)(X_S).Obj).F_Arg2_, X_Curf).Obj);
                ((C_Expr)(V_res).Obj).F_Arg2_.Ref_dec_weak();
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(V_res).Obj.write).F_Arg3_, M_Duplicate_expr(((C_Expr)(X_S).Obj).F_Arg3_, X_Curf).Obj);
                ((C_Expr)(V_res).Obj).F_Arg3_.Ref_dec_weak();
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(V_res).Obj.write).F_This_, M_Duplicate_expr(((C_Expr)(X_S).Obj).F_This_, X_Curf).Obj);
                ((C_Expr)(V_res).Obj).F_This_.Ref_dec_weak();
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(V_res).Obj.write).F_Array_, M_Duplicate_expr(((C_Expr)(X_S).Obj).F_Array_, X_Curf).Obj);
                ((C_Expr)(V_res).Obj).F_Array_.Ref_dec_weak();
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(V_res).Obj.write).F_Owned_, M_Duplicate_expr(((C_Expr)(X_S).Obj).F_Owned_, X_Curf).Obj);
                ((C_Expr)(V_res).Obj).F_Owned_.Ref_dec_weak();
                // F_Fun_, F_Var_arg and F_Type_obj_ are not copied: the copy points at the same
                // objects as the source.
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(V_res).Obj.write).F_Fun_, ((C_Expr)(X_S).Obj).F_Fun_.Obj);
                AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(V_res).Obj.write).F_Var_arg, ((C_Expr)(X_S).Obj).F_Var_arg.Obj);
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(V_res).Obj.write).F_Type_obj_, ((C_Expr)(X_S).Obj).F_Type_obj_.Obj);
                ((C_Expr)(V_res).Obj.write).F_Is_star_operation = ((C_Expr)(X_S).Obj).F_Is_star_operation;
                ((C_Expr)(V_res).Obj.write).F_Is_param = ((C_Expr)(X_S).Obj).F_Is_param;
                ((C_Expr)(V_res).Obj.write).F_Is_const = ((C_Expr)(X_S).Obj).F_Is_const;
                // Indical loop, var L1_i = Flow; L1_i < Fhig; L1_i += Fstp
                L1_to = ((C_Expr)(X_S).Obj).F_Items_.Count;
                // Items are copied one by one through a recursive call, with the bound read once
                // from the source before the loop.
                for (L1_i = 0; L1_i < L1_to; L1_i++)
                {
                    AL4.AL4_object.Object_assign_hard(ref V_op, ((C_Expr)(X_S).Obj).F_Items_.get_obj(L1_i).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    AL4.AL4_object.Object_assign_hard(ref V_op, M_Duplicate_expr(V_op, X_Curf).Obj);
                    V_op.Ref_dec_hard();
                    ((C_Expr)(V_res).Obj.write).F_Items_.Add(V_op);
                }
                int L2_i, L2_to;
                // Statements in F_Assignments_ and, in the next loop, F_Before_assign_ are added
                // as the same objects, not copied.
                for (L2_to = ((C_Expr)(X_S).Obj).F_Assignments_.Count, L2_i = 0; L2_i < L2_to; L2_i++)
                {
                    AL4.AL4_object.Object_assign_hard(ref V_s, ((C_Expr)(X_S).Obj).F_Assignments_.get_obj(L2_i).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    ((C_Expr)(V_res).Obj.write).F_Assignments_.Add(V_s);
                }
                // Indical loop, var L2_i = Flow; L2_i < Fhig; L2_i += Fstp
                for (L2_to = ((C_Expr)(X_S).Obj).F_Before_assign_.Count, L2_i = 0; L2_i < L2_to; L2_i++)
                {
                    AL4.AL4_object.Object_assign_hard(ref V_s, ((C_Expr)(X_S).Obj).F_Before_assign_.get_obj(L2_i).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    ((C_Expr)(V_res).Obj.write).F_Before_assign_.Add(V_s);
                }
                return V_res;
            } catch (System.OutOfMemoryException exr1) {
                AL4.AL4_system.Any_exception(exr1);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Expr.NoneObj_C_Expr.hard_link;
            } catch (AL4.TooDeepRecursionException exr2) {
                // A guard exception from a deeper frame passes up through each frame whose counter
                // is above 1; the frame that sees Recursion_counter at 1 or below returns None
                // instead.
                AL4.AL4_system.Any_exception(exr2);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Expr.NoneObj_C_Expr.hard_link;
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
                V.Ref_dec_hard();
                V_op.Ref_dec_hard();
                V_s.Ref_dec_hard();
            }
        }
        //---------------------------------------------------------
        public static AL4.Ref_obj M_apply_S(AL4.Ref_obj X_E, AL4.Ref_obj X_Parse)
        {
            // Returns an expression that turns X_E into a string through a function named "Str",
            // or X_E itself when no suitable Str is found. Each step below runs only while V_S_fn
            // is still None. For kind 5 the expression's own type is tried; for kind 6, the class
            // enclosing that type and then the type itself. After these come the current class,
            // the built-in converters for kinds 0, 1, 2 and 4, and finally M_Find_fun in the
            // current class.
            AL4.Ref_obj V_res;
            V_res = C_Expr.NoneObj_C_Expr.hard_link;
            byte V_kind;
            V_kind = 0;
            AL4.Ref_obj V_S_fn;
            V_S_fn = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj V_S;
            V_S = C_Expr.NoneObj_C_Expr.hard_link;
            bool L3_temp_Bool_old_val;
            bool L3_temp_Bool_compile_err_event;
            L3_temp_Bool_compile_err_event = false;
            try
            {
                // V_kind is the kind of X_E's expression type; it selects which lookups run.
                V_kind = ((C_Type)(((C_Expr)(X_E).Obj).Do.M_Type_expr()).Obj).F_Kind;
                if (V_kind == 5)
                {
                    // F_Suppress_err is saved, set for the search and restored in finally. Failed
                    // lookups stay silent, and the flag gets its old value back even if the search
                    // throws.
                    L3_temp_Bool_compile_err_event = ((C_Compiler)(M_comp(X_Parse)).Obj).F_Suppress_err;
                    try
                    {
                        ((C_Compiler)(M_comp(X_Parse)).Obj.write).F_Suppress_err = true;
                        // The first search passes 6 as its second argument; the fallback below
                        // passes 12.
                        AL4.AL4_object.Object_assign_hard(ref V_S_fn, ((C_Type)(((C_Expr)(X_E).Obj).Do.M_Type_expr()).Obj).Do.M_Search_fun("Str", 6, true).Obj);
                        V_S_fn.Ref_dec_hard();
                    }
                    finally
                    {
                        ((C_Compiler)(M_comp(X_Parse)).Obj.write).F_Suppress_err = L3_temp_Bool_compile_err_event;
                    }
                    if (AL4.AL4_system.Is_none(V_S_fn) != false)
                    {
                        AL4.AL4_object.Object_assign_hard(ref V_S_fn, ((C_Type)(((C_Expr)(X_E).Obj).Do.M_Type_expr()).Obj).Do.M_Search_fun("Str", 12, true).Obj);
                        V_S_fn.Ref_dec_hard();
                        // When M_Is_descend on X_E's type with the fallback's first parameter type
                        // is false, X_E is returned unwrapped at once, skipping every later step.
                        if (((C_Type)(((C_Expr)(X_E).Obj).Do.M_Type_expr()).Obj).Do.M_Is_descend(((C_Var)(((C_Fun)(V_S_fn).Obj).F_Param.get_obj(0)).Obj).F_Type_, ((C_Parser)(X_Parse).Obj).Do.M_Compiler()) == false)
                        {
                            AL4.AL4_object.Object_assign_hard(ref V_S_fn, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                            AL4.AL4_object.Object_assign_hard(ref V_res, X_E.Obj);
                            return V_res;
                        }
                    }
                }
                else if (V_kind == 6)
                {
                    // For kind 6, the first try is a Str in the class enclosing the expression's
                    // type, chosen by parameter type.
                    AL4.AL4_object.Object_assign_hard(ref V_S_fn, ((C_Type)((C_Type)(((C_Expr)(X_E).Obj).Do.M_Type_expr()).Obj).F_In_class_.Obj).Do.M_Search_fun_by_param("Str", ((C_Expr)(X_E).Obj).Do.M_Type_expr()).Obj);
                    V_S_fn.Ref_dec_hard();
                    if (AL4.AL4_system.Is_none(V_S_fn))
                    {
                        L3_temp_Bool_old_val = ((C_Compiler)(M_comp(X_Parse)).Obj).F_Suppress_err;
                        try
                        {
                            ((C_Compiler)(M_comp(X_Parse)).Obj.write).F_Suppress_err = true;
                            AL4.AL4_object.Object_assign_hard(ref V_S_fn, ((C_Type)(((C_Expr)(X_E).Obj).Do.M_Type_expr()).Obj).Do.M_Search_fun("Str", 12, true).Obj);
                            V_S_fn.Ref_dec_hard();
                        }
                        finally
                        {
                            ((C_Compiler)(M_comp(X_Parse)).Obj.write).F_Suppress_err = L3_temp_Bool_old_val;
                        }
                    }
                    // A kind-6 candidate is kept only if its first parameter's type is the very
                    // same type object as X_E's type.
                    if (((C_Var)(((C_Fun)(V_S_fn).Obj).F_Param.get_obj(0)).Obj).F_Type_.Obj != ((C_Expr)(X_E).Obj).Do.M_Type_expr().Obj)
                    {
                        AL4.AL4_object.Object_assign_hard(ref V_S_fn, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                    }
                }
                // For any kind, the next try is a Str in the current class, searched with errors
                // suppressed.
                if (AL4.AL4_system.Is_none(V_S_fn))
                {
                    L3_temp_Bool_old_val = ((C_Compiler)(M_comp(X_Parse)).Obj).F_Suppress_err;
                    try
                    {
                        ((C_Compiler)(M_comp(X_Parse)).Obj.write).F_Suppress_err = true;
                        AL4.AL4_object.Object_assign_hard(ref V_S_fn, ((C_Type)((C_Compiler)(M_comp(X_Parse)).Obj).F_Current_class.Obj).Do.M_Search_fun("Str", 12, true).Obj);
                        V_S_fn.Ref_dec_hard();
                    }
                    finally
                    {
                        ((C_Compiler)(M_comp(X_Parse)).Obj.write).F_Suppress_err = L3_temp_Bool_old_val;
                    }
                    // The candidate is dropped unless its first parameter's type has kind V_kind;
                    // for kind 6 it must also be X_E's exact type.
                    if (((C_Type)((C_Var)(((C_Fun)(V_S_fn).Obj).F_Param.get_obj(0)).Obj).F_Type_.Obj).F_Kind != V_kind)
                    {
                        AL4.AL4_object.Object_assign_hard(ref V_S_fn, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                    }
                    else if (V_kind == 6)
                    {
                        if (((C_Var)(((C_Fun)(V_S_fn).Obj).F_Param.get_obj(0)).Obj).F_Type_.Obj != ((C_Expr)(X_E).Obj).Do.M_Type_expr().Obj)
                        {
                            AL4.AL4_object.Object_assign_hard(ref V_S_fn, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                        }
                    }
                }
                if (AL4.AL4_system.Is_none(V_S_fn))
                {
                    // Built-in converters: kinds 1 and 4 share F_SYSFUN_Str, kind 2 uses
                    // F_SYSFUN_RealStr and kind 0 F_SYSFUN_BoolStr; other kinds leave V_S_fn None.
                    switch (V_kind)
                    {
                        case 1:
                            AL4.AL4_object.Object_assign_hard(ref V_S_fn, ((C_Compiler)(M_comp(X_Parse)).Obj).F_SYSFUN_Str.Obj);
                            break;
                        case 2:
                            AL4.AL4_object.Object_assign_hard(ref V_S_fn, ((C_Compiler)(M_comp(X_Parse)).Obj).F_SYSFUN_RealStr.Obj);
                            break;
                        case 0:
                            AL4.AL4_object.Object_assign_hard(ref V_S_fn, ((C_Compiler)(M_comp(X_Parse)).Obj).F_SYSFUN_BoolStr.Obj);
                            break;
                        case 4:
                            AL4.AL4_object.Object_assign_hard(ref V_S_fn, ((C_Compiler)(M_comp(X_Parse)).Obj).F_SYSFUN_Str.Obj);
                            break;
                    }
                }
                // The last attempt uses M_Find_fun instead of M_Search_fun, again with errors
                // suppressed; for kind 6 the exact-type test applies once more.
                if (AL4.AL4_system.Is_none(V_S_fn))
                {
                    L3_temp_Bool_old_val = ((C_Compiler)(M_comp(X_Parse)).Obj).F_Suppress_err;
                    try
                    {
                        ((C_Compiler)(M_comp(X_Parse)).Obj.write).F_Suppress_err = true;
                        AL4.AL4_object.Object_assign_hard(ref V_S_fn, ((C_Type)((C_Compiler)(M_comp(X_Parse)).Obj).F_Current_class.Obj).Do.M_Find_fun("Str", true).Obj);
                        V_S_fn.Ref_dec_hard();
                    }
                    finally
                    {
                        ((C_Compiler)(M_comp(X_Parse)).Obj.write).F_Suppress_err = L3_temp_Bool_old_val;
                    }
                    if (V_kind == 6 && ((C_Var)(((C_Fun)(V_S_fn).Obj).F_Param.get_obj(0)).Obj).F_Type_.Obj != ((C_Expr)(X_E).Obj).Do.M_Type_expr().Obj)
                    {
                        AL4.AL4_object.Object_assign_hard(ref V_S_fn, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                    }
                }
                // With no candidate left, X_E is returned unwrapped.
                if (AL4.AL4_system.Is_none(V_S_fn))
                {
                    AL4.AL4_object.Object_assign_hard(ref V_res, X_E.Obj);
                    return V_res;
                }
                // The wrapper is a new expression with F_Operation 2, the chosen function in
                // F_Fun_ and X_E as its only item. It is also registered in the current function's
                // F_All_expr.
                AL4.AL4_object.Object_assign_hard(ref V_S, New().Obj);
                ((C_Expr)(V_S).Obj.write).F_Operation = 2;
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(V_S).Obj.write).F_Fun_, V_S_fn.Obj);
                ((C_Expr)(V_S).Obj.write).F_Items_.Add(X_E);
                ((C_Fun)((C_Compiler)(M_comp(X_Parse)).Obj).F_Current_fun.Obj).F_All_expr.Add(V_S);
                AL4.AL4_object.Object_assign_hard(ref V_res, V_S.Obj);
                return V_res;
            } catch (System.OutOfMemoryException exr1) {
                AL4.AL4_system.Any_exception(exr1);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Expr.NoneObj_C_Expr.hard_link;
            }
            finally
            {
                // V_res is left out because it is the returned value.
                V_S_fn.Ref_dec_hard();
                V_S.Ref_dec_hard();
            }
        }
        // Function `apply_S` continue...
        // End of function `apply_S`.
        //---------------------------------------------------------
        public static bool M_all_arguments_const(AL4.ArrayObjHard X_Arg)
        {
            // Returns true only when every expression in X_Arg reports M_Is_constant_expr,
            // stopping at the first that does not; an empty X_Arg gives true. There is no catch
            // here, so exceptions pass to the caller once the finally block has released V_D.
            bool V_res;
            V_res = false;
            int L1_i, L1_until;
            AL4.Ref_obj V_D;
            V_D = C_Expr.NoneObj_C_Expr.hard_link;
            try
            {
                // Indical loop, var L1_i = Flow; L1_i < Fhig; L1_i += Fstp
                L1_until = X_Arg.Count;
                for (L1_i = 0; L1_i < L1_until; L1_i++)
                {
                    AL4.AL4_object.Object_assign_hard(ref V_D, X_Arg.get_obj(L1_i).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    // V_res is still false at this point, so this returns false.
                    if (((C_Expr)(V_D).Obj).Do.M_Is_constant_expr() == false)
                    {
                        return V_res;
                    }
                }
                V_res = true;
                return V_res;
            }
            finally
            {
                V_D.Ref_dec_hard();
            }
        }
        //---------------------------------------------------------
        public static AL4.Ref_obj M_Obtain_operand(AL4.Ref_obj X_Parse)
        {
            // Returns the result of M_obtain_operand1, assigned and then decremented in the same
            // way as the other call results in this file.
            AL4.Ref_obj Result;
            Result = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.AL4_object.Object_assign_hard(ref Result, M_obtain_operand1(X_Parse).Obj);
            Result.Ref_dec_hard();
            return Result;
        }
    }
}
// Function `Obtain_operand` continue...
// End of function `Obtain_operand`.
// End of file `C_Expr`.
