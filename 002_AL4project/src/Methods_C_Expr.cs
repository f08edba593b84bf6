/*
 * Answers questions about one parsed expression node and grows that node while parsing. Queries
 * switch on F_Operation, read THIS, and recurse into F_Arg1_, F_Arg2_, F_Arg3_ and F_Items_.
 * Parsing methods advance the shared C_Parser, build new nodes and register each one in the
 * current function's F_All_expr. Recursive methods share AL4_system.Recursion_counter: each raises
 * it on entry and lowers it in finally. A TooDeepRecursionException goes to Any_exception and is
 * rethrown until the outermost guarded frame returns false or a none object. Parsing code clears
 * the current function's F_Left_side, and M_chain_index swaps the compiler's F_Current_array; both
 * are restored in finally.
 */
using AL4;
using System;

namespace AL4_project
{
    /// <summary>
    /// Method set attached to one C_Expr node. The node lives in the inherited This_obj and is read
    /// through THIS. The query methods only read it, while the parsing methods also write to the
    /// parser, the compiler and the current function.
    /// </summary>
    public class Methods_C_Expr : AL4.Methods_AL4_object
    {
        /// <summary>
        /// Typed access to the bound node. Without a bound node it yields the shared
        /// C_Expr.NoneObj_C_Expr instead of null, so every cast of THIS.hard_link.Obj below still
        /// gets a C_Expr.
        /// </summary>
        public C_Expr THIS
        {
            get
            {
                if (This_obj == null)
                {
                    return C_Expr.NoneObj_C_Expr;
                }
                // The cast assumes This_obj holds a C_Expr; an object of another class makes it
                // throw InvalidCastException.
                return (C_Expr)This_obj;
            }
        }

        /// <summary>
        /// Binds the method set to its node; every method then works on obj_this.
        /// </summary>
        public Methods_C_Expr(C_Expr obj_this)
        {
            This_obj = obj_this;
        }

        /// <summary>
        /// Leaves This_obj unset, so THIS answers with the none expression until a node is
        /// assigned.
        /// </summary>
        public Methods_C_Expr()
        {
        }

        /// <summary>
        /// Tells whether the node's value is an array. Operations 5, 7 and 11 copy F_Is_array from
        /// F_Var_arg, and operation 9 is always an array. Operation 6 is the node M_chain_index
        /// builds for a[...]; it counts as an array only when its base is one and F_Arg3_ holds a
        /// TO bound. The listed codes 0 to 4, 8, 10, 12 and 13 to 15 give false, and a code outside
        /// the switch keeps the initial false.
        /// </summary>
        public virtual bool M_Is_array()
        {
            // The depth test runs before the increment and outside try, so a call that throws here
            // never touches the counter. Only frames that incremented the counter lower it again
            // in their finally.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            // Counted before the switch, so the recursive call for operation 6 sees the deeper
            // level.
            AL4_system.Recursion_counter++;
            bool result = false;
            try
            {
                switch (((C_Expr)THIS.hard_link.Obj).F_Operation)
                {
                    case 5:
                    case 7:
                    case 11:
                        // Operations that carry a variable answer from the declaration in
                        // F_Var_arg, not from how the node was parsed.
                        result = ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_array;
                        break;
                    // Operation 9 is reported as an array with no further check;
                    // M_Chain_operations also treats it as already bracketed.
                    case 9:
                        result = true;
                        break;
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 8:
                    case 10:
                    case 13:
                    case 14:
                    case 15:
                        result = false;
                        break;
                    case 6:
                        // Example: for a[1 TO 3] with a an array, F_Arg1_ answers true and F_Arg3_
                        // is set, so the slice is still an array. For a[2], F_Arg3_ is none and
                        // the single element is not an array.
                        result = ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_array();
                        result = result && !AL4_system.Is_none(((C_Expr)THIS.hard_link.Obj).F_Arg3_);
                        break;
                    // Listed apart from the other false codes, but it gives the same answer.
                    case 12:
                        result = false;
                        break;
                }

                return result;
            }
            catch (TooDeepRecursionException ex)
            {
                // Every guarded level hands the exception to Any_exception. The counter still
                // includes this frame, because finally has not run yet, so a value above 1 means
                // an outer guarded frame exists and the exception is rethrown to it. The outermost
                // frame answers false.
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                // Balances the increment above on every exit path, including the return and the
                // rethrow.
                AL4_system.Recursion_counter--;
            }
        }

        /// <summary>
        /// Tells whether the node is an array of fixed size. For 5, 7 and 11 the variable must be
        /// both an array and F_Is_fixed, and operation 9 counts as fixed. Operation 6 reuses
        /// M_Is_array's test on the base together with the F_Arg3_ test. The method has no depth
        /// guard of its own; its only deeper call goes through M_Is_array, which is guarded.
        /// </summary>
        public virtual bool M_Is_fixed()
        {
            bool result = false;
            switch (((C_Expr)THIS.hard_link.Obj).F_Operation)
            {
                case 5:
                case 7:
                case 11:
                    // Example: a variable with F_Is_array true and F_Is_fixed false gives false
                    // here, although M_Is_array gives true for it.
                    result = ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_array && ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_fixed;
                    break;
                case 9:
                    result = true;
                    break;
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 8:
                case 10:
                case 13:
                case 14:
                case 15:
                    result = false;
                    break;
                case 6:
                    result = ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_array();
                    result = result && !AL4_system.Is_none(((C_Expr)THIS.hard_link.Obj).F_Arg3_);
                    break;
                case 12:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Narrow check used by M_system_function_param. Only operations 5, 11 and 7 can answer
        /// true, and only when their variable is an array with F_Is_temp_fixed set; every other
        /// operation gives false.
        /// </summary>
        public virtual bool M_Is_temp_fixed()
        {
            bool result = false;
            // ArrayContains scans the short byte list, so the order of the codes in it does not
            // matter.
            if (AL4_system.ArrayContains(new byte[] { 5, 11, 7 }, ((C_Expr)THIS.hard_link.Obj).F_Operation))
            {
                result = ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_array && ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_temp_fixed;
            }

            return result;
        }

        /// <summary>
        /// Derives the node's type and returns it as a hard reference. The result starts as the
        /// none type, and each branch replaces it through Object_assign_hard. The finally does not
        /// release result, so that reference travels out with the return value. This is why callers
        /// that store the returned type with Object_assign_hard follow it with Ref_dec_hard.
        /// </summary>
        public virtual Ref_obj M_Type_expr()
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            // Default for operation 0 and for codes the switch does not list.
            Ref_obj result = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                // A type already stored on the node wins over any derivation. M_calculate_type
                // stores the types it computes for nested operation-1 operands in F_Type_obj_, so
                // those operands are answered here.
                if (!AL4_system.Is_none(((C_Expr)THIS.hard_link.Obj).F_Type_obj_))
                {
                    AL4_object.Object_assign_hard(ref result, ((C_Expr)THIS.hard_link.Obj).F_Type_obj_.Obj);
                    return result;
                }

                // Reaching the switch means F_Type_obj_ is none. The branches that copy
                // F_Type_obj_ (9, 12, 1, 8 and 10) therefore yield the none type at this point.
                switch (((C_Expr)THIS.hard_link.Obj).F_Operation)
                {
                    // Call operations take the type of the called function's F_Result variable.
                    case 2:
                    case 3:
                    case 4:
                        AL4_object.Object_assign_hard(ref result, ((C_Var)((C_Fun)((C_Expr)THIS.hard_link.Obj).F_Fun_.Obj).F_Result.Obj).F_Type_.Obj);
                        // When modifier flag 19 is set on the function, the type of its
                        // F_Trap_field variable replaces the result type.
                        if (((C_Fun)((C_Expr)THIS.hard_link.Obj).F_Fun_.Obj).F_Modifiers.get_bool(19))
                        {
                            AL4_object.Object_assign_hard(ref result, ((C_Var)((C_Fun)((C_Expr)THIS.hard_link.Obj).F_Fun_.Obj).F_Trap_field.Obj).F_Type_.Obj);
                        }

                        // A kind-4 result type whose first name is "{}" is replaced by the type of
                        // the first argument item, F_Items_[0]. This happens only for the four
                        // function names listed below.
                        if (((C_Type)result.Obj).F_Kind == 4 && "{}".Equals(((C_Type)result.Obj).F_Names.get_str(0)))
                        {
                            string[] neighbour_funs = new string[] { "Prev", "Next", "First", "Last" };
                            // Example: a function named Next with that kind-4 "{}" result type,
                            // called with an item of type T, yields T. A function with another
                            // name and the same result type keeps the "{}" type.
                            if (AL4_system.ArrayContains(neighbour_funs, ((C_Fun)((C_Expr)THIS.hard_link.Obj).F_Fun_.Obj).F_Names.get_str(0)))
                            {
                                AL4_object.Object_assign_hard(ref result, ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Items_.get_obj(0).Obj)
                                    .Do.M_Type_expr().Obj);
                                // The nested M_Type_expr handed back its own hard reference; this
                                // releases it once result has taken one.
                                result.Ref_dec_hard();
                            }
                        }

                        break;
                    // Operations 7 and 11 use the declared type of F_Var_arg.
                    case 7:
                    case 11:
                        AL4_object.Object_assign_hard(ref result, ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Type_.Obj);
                        break;
                    // Operation 5 is handled the same way in a separate branch.
                    case 5:
                        AL4_object.Object_assign_hard(ref result, ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Type_.Obj);
                        break;
                    case 9:
                        AL4_object.Object_assign_hard(ref result, ((C_Expr)THIS.hard_link.Obj).F_Type_obj_.Obj);
                        break;
                    // An index node takes the type of its base expression in F_Arg1_, whether it
                    // is a single element or a TO range.
                    case 6:
                        AL4_object.Object_assign_hard(ref result, ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj)
                            .Do.M_Type_expr().Obj);
                        result.Ref_dec_hard();
                        break;
                    case 12:
                        AL4_object.Object_assign_hard(ref result, ((C_Expr)THIS.hard_link.Obj).F_Type_obj_.Obj);
                        break;
                    case 1:
                    case 8:
                    case 10:
                        AL4_object.Object_assign_hard(ref result, ((C_Expr)THIS.hard_link.Obj).F_Type_obj_.Obj);
                        break;
                    // The three forms that M_Test_output prints as ~, ! and - have the type of
                    // their single operand, F_Arg1_.
                    case 13:
                    case 14:
                    case 15:
                        AL4_object.Object_assign_hard(ref result, ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
                        result.Ref_dec_hard();
                        break;
                    // Operation 0 keeps the none type explicitly.
                    case 0:
                        AL4_object.Object_assign_hard(ref result, C_Type.NoneObj_C_Type.hard_link.Obj);
                        break;
                }

                return result;
            }
            catch (TooDeepRecursionException ex)
            {
                // Same guard handling as M_Is_array, but the outermost frame answers with the none
                // type.
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return C_Type.NoneObj_C_Type.hard_link;
            }
            finally
            {
                AL4_system.Recursion_counter--;
            }
        }

        /// <summary>
        /// Tells whether the node reaches into type X_T. Operation 5 compares the variable's
        /// F_In_type_, and operation 7 compares the type of its F_Arg1_ expression. Both
        /// comparisons use object identity, so a descendant of X_T, or a distinct object with the
        /// same name, does not match. All other operations give false.
        /// </summary>
        public virtual bool M_From_type(Ref_obj X_T)
        {
            bool result = false;
            if (((C_Expr)THIS.hard_link.Obj).F_Operation == 5)
            {
                result = ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_In_type_.Obj == X_T.Obj;
            }
            else if (((C_Expr)THIS.hard_link.Obj).F_Operation == 7)
            {
                // The type returned by M_Type_expr is only compared here, not stored.
                result = ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj == X_T.Obj;
            }

            return result;
        }

        /// <summary>
        /// Tells whether the node may not be assigned to. Operation 5 is read-only when its
        /// variable has modifier 0, or is a loop variable whose loop has no F_Array. Operation 7 is
        /// read-only when modifier 0 is set, or when the field is not public and the class being
        /// compiled does not descend from the field's declaring type. Operations 6 and 12 follow
        /// F_Arg1_. Every other code from 0 to 15 is read-only, and a code above 15 gives false.
        /// </summary>
        public virtual bool M_Is_read_only()
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            bool result = false;
            // Held as hard references while in use and released in finally, whichever way the
            // method leaves.
            Ref_obj parser = C_Parser.NoneObj_C_Parser.hard_link;
            Ref_obj current_class = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                switch (((C_Expr)THIS.hard_link.Obj).F_Operation)
                {
                    case 5:
                        result = ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Modifier.get_bool(0);
                        // && binds tighter than ||, so this reads: result || (F_Is_loop && loop
                        // has no F_Array). Example: a loop variable of a loop without an array is
                        // read-only. A loop variable of a loop over an array stays writable unless
                        // modifier 0 is set.
                        result = result || ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_loop && AL4_system.Is_none(((C_For)((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_For_.Obj).F_Array);
                        break;
                    case 7:
                        // The parser is taken from the type that declares the field. The compiler
                        // reached through that parser supplies the class currently being compiled.
                        AL4_object.Object_assign_hard(ref parser, ((C_Type)((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_In_type_.Obj)
                            .F_Parse.Obj);
                        AL4_object.Object_assign_hard(ref current_class, ((C_Compiler)C_Expr.M_comp(parser).Obj).F_Current_class.Obj);
                        result = ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Modifier.get_bool(0);
                        // Again && before ||, so this reads: result || (!public && !descends).
                        // Example: a non-public field used inside a class that descends from the
                        // declaring type stays writable. The same field used from an unrelated
                        // class is read-only.
                        result = result || !((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).Do.M_Is_pub() && !((C_Type)current_class.Obj)
                            .Do.M_Is_descend(((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_In_type_, C_Expr.M_comp(parser));
                        break;
                    // An element or range of an array is exactly as writable as the array
                    // expression itself.
                    case 6:
                        result = ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_read_only();
                        break;
                    case 12:
                        result = ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_read_only();
                        break;
                    // All remaining listed codes are treated as read-only.
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 13:
                    case 14:
                    case 15:
                        result = true;
                        break;
                }

                return result;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                AL4_system.Recursion_counter--;
                // Releases the references taken in case 7; for the other cases these locals still
                // point at the none objects they started with.
                parser.Ref_dec_hard();
                current_class.Ref_dec_hard();
            }
        }

        /// <summary>
        /// True for operation 8. It is also true when the node's F_Fun_ has modifier flag 1; that
        /// second test runs only when the operation is not 8.
        /// </summary>
        public virtual bool M_Is_new()
        {
            bool result = false;
            result = ((C_Expr)THIS.hard_link.Obj).F_Operation == 8;
            result = result || ((C_Fun)((C_Expr)THIS.hard_link.Obj).F_Fun_.Obj).F_Modifiers.get_bool(1);
            return result;
        }

        /// <summary>
        /// Tells whether evaluating the node calls functions. Operations 2, 3 and 4 are calls
        /// themselves. Operations 1, 6, 7 and 9 search all three arguments and every item, and
        /// operation 8 asks each of its F_Assignments_ statements. Operations 12 to 15 follow
        /// F_Arg1_. Operation 0 and codes not listed, such as 5, 10 and 11, give false.
        /// </summary>
        public virtual bool M_Has_function_calls()
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            bool result = false;
            // Loop cursors, held hard while walking the lists and released in finally.
            Ref_obj itemsI_Expr = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj statement = C_Statement.NoneObj_C_Statement.hard_link;
            try
            {
                switch (((C_Expr)THIS.hard_link.Obj).F_Operation)
                {
                    case 1:
                    case 6:
                    case 7:
                    case 9:
                        // The arguments are checked in order, and || skips the later recursive
                        // calls once one of them answers true.
                        result = ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Has_function_calls();
                        result = result || ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Has_function_calls();
                        result = result || ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg3_.Obj).Do.M_Has_function_calls();

                        // The loop still walks every item after result turns true; the || only
                        // skips the recursive call for the remaining items.
                        for (int count = ((C_Expr)THIS.hard_link.Obj).F_Items_.Count,
                                 i = 0;
                             i < count;
                             i++)
                        {
                            AL4_object.Object_assign_hard(ref itemsI_Expr, ((C_Expr)THIS.hard_link.Obj).F_Items_.get_obj(i).Obj);
                            // Each loop step spends one unit of the shared
                            // global_activity_counter. When the counter goes below zero,
                            // check_long_operation is consulted before the work continues. Every
                            // loop in this class follows the same pattern.
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            result = result || ((C_Expr)itemsI_Expr.Obj).Do.M_Has_function_calls();
                        }

                        break;
                    case 2:
                    case 3:
                    case 4:
                        result = true;
                        break;
                    case 8:
                        for (int count = ((C_Expr)THIS.hard_link.Obj).F_Assignments_.Count,
                                 i = 0;
                             i < count;
                             i++)
                        {
                            AL4_object.Object_assign_hard(ref statement,
                                ((C_Expr)THIS.hard_link.Obj).F_Assignments_.get_obj(i).Obj);
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            // Unlike the loop above, this one stops at the first statement that
                            // reports calls. Returning from inside try still runs the finally that
                            // releases statement.
                            result = ((C_Statement)statement.Obj).Do.M_Has_function_calls();
                            if (result)
                            {
                                return result;
                            }
                        }

                        break;
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                        result = ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Has_function_calls();
                        break;
                    // Operation 0 leaves result false.
                    case 0:
                        break;
                }

                return result;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                AL4_system.Recursion_counter--;
                itemsI_Expr.Ref_dec_hard();
                statement.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Walks the node's F_Items_ looking for an item that is operation 4 with F_System_fun 31,
        /// and the first such item ends the search with true. Items that are not a direct match are
        /// searched recursively, and result holds the answer for the last item searched.
        /// </summary>
        public virtual bool M_has_clone_in_chain()
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            bool result = false;
            Ref_obj itemsI_Expr = C_Expr.NoneObj_C_Expr.hard_link;
            try
            {
                for (int count = ((C_Expr)THIS.hard_link.Obj).F_Items_.Count, i = 0; i < count; i++)
                {
                    AL4_object.Object_assign_hard(ref itemsI_Expr, ((C_Expr)THIS.hard_link.Obj).F_Items_.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }

                    // Both parts must hold. An operation-4 item calling a different system
                    // function does not match here, but it is still searched below.
                    if (((C_Expr)itemsI_Expr.Obj).F_Operation == 4 && ((C_Fun)((C_Expr)itemsI_Expr.Obj).F_Fun_.Obj).F_System_fun == 31)
                    {
                        result = true;
                        return result;
                    }

                    // Each iteration overwrites result with this item's recursive answer.
                    result = ((C_Expr)itemsI_Expr.Obj).Do.M_has_clone_in_chain();
                }

                return result;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                AL4_system.Recursion_counter--;
                itemsI_Expr.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Tells whether the node can be treated as constant. The node's own F_Is_const flag
        /// answers at once. Otherwise the answer is derived per operation, and codes not listed (7,
        /// 8 and 10) stay false.
        /// </summary>
        public virtual bool M_Is_constant_expr()
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            bool result = false;
            try
            {
                // A node already marked constant answers true without its operands being examined;
                // M_remove_from_const_expr clears this flag.
                if (((C_Expr)THIS.hard_link.Obj).F_Is_const)
                {
                    result = true;
                    return result;
                }

                switch (((C_Expr)THIS.hard_link.Obj).F_Operation)
                {
                    // Operations 1 and 6 need a constant F_Arg1_ and F_Arg2_, and F_Arg3_ counts
                    // only when it is set. Example: for a[1 TO n], the node is not constant when n
                    // is a variable without F_Is_const, even if a and 1 are constant.
                    case 1:
                    case 6:
                        result = ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_constant_expr();
                        result = result && ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Is_constant_expr();
                        if (!AL4_system.Is_none(((C_Expr)THIS.hard_link.Obj).F_Arg3_))
                        {
                            result = result && ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg3_.Obj).Do.M_Is_constant_expr();
                        }

                        break;
                    case 2:
                    case 3:
                    case 4:
                        // A call is constant only when all four checks pass: the function has
                        // modifier flag 3, it lacks flag 2, every argument in F_Items_ passes
                        // M_all_arguments_const, and the function does not call natives. Each &&
                        // skips the later checks once one of them fails.
                        result = ((C_Fun)((C_Expr)THIS.hard_link.Obj).F_Fun_.Obj).F_Modifiers.get_bool(3);
                        result = result && !((C_Fun)((C_Expr)THIS.hard_link.Obj).F_Fun_.Obj).F_Modifiers.get_bool(2);
                        result = result && C_Expr.M_all_arguments_const(((C_Expr)THIS.hard_link.Obj).F_Items_);
                        result = result && !((C_Fun)((C_Expr)THIS.hard_link.Obj).F_Fun_.Obj).Do.M_Calling_natives();
                        break;
                    case 5:
                        // A variable read is constant when the variable itself is declared with
                        // F_Is_const.
                        result = ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_const;
                        break;
                    case 9:
                        result = true;
                        break;
                    // Operation 11 counts as constant only when its F_Localize_n is empty.
                    case 11:
                        result = "".Equals(((C_Expr)THIS.hard_link.Obj).F_Localize_n);
                        break;
                    // Operation 12 reads its operand's F_Is_const flag directly. It does not
                    // derive constancy from that operand's own operands.
                    case 12:
                        result = ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).F_Is_const;
                        break;
                    // The forms printed as ~, ! and - are never treated as constant by this
                    // method, whatever their operand is.
                    case 13:
                    case 14:
                    case 15:
                        result = false;
                        break;
                    // Operation 0 leaves result false.
                    case 0:
                        break;
                }

                return result;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                AL4_system.Recursion_counter--;
            }
        }

        /// <summary>
        /// Takes the direct operands of the node out of class X_Class's constant list. Each of
        /// F_Arg1_, F_Arg2_, F_Arg3_ and every item that M_Is_constant_expr reports as constant is
        /// removed and has F_Is_const cleared. Only one level is visited, so operands of operands
        /// keep their marks.
        /// </summary>
        public virtual void M_remove_children_from_const_expr(Ref_obj X_Class)
        {
            Ref_obj itemK_Expr = C_Expr.NoneObj_C_Expr.hard_link;
            try
            {
                // Only operands that currently report constant are passed on. Clearing F_Is_const
                // does not make M_Is_constant_expr false for good: an operand whose own operands
                // are constant still derives true afterwards.
                if (((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_constant_expr())
                {
                    ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_remove_from_const_expr(X_Class);
                }

                if (((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Is_constant_expr())
                {
                    ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_remove_from_const_expr(X_Class);
                }

                if (((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg3_.Obj).Do.M_Is_constant_expr())
                {
                    ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg3_.Obj).Do.M_remove_from_const_expr(X_Class);
                }

                // Items are handled the same way as the three arguments, one at a time.
                for (int count = ((C_Expr)THIS.hard_link.Obj).F_Items_.Count, i = 0; i < count; i++)
                {
                    AL4_object.Object_assign_hard(ref itemK_Expr, ((C_Expr)THIS.hard_link.Obj).F_Items_.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }

                    if (((C_Expr)itemK_Expr.Obj).Do.M_Is_constant_expr())
                    {
                        ((C_Expr)itemK_Expr.Obj).Do.M_remove_from_const_expr(X_Class);
                    }
                }
            }
            finally
            {
                // Releases the cursor whether the loop ends normally or by an exception.
                itemK_Expr.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Drops this node from X_Class's F_Constant_expr list and clears its F_Is_const flag, so
        /// M_Is_constant_expr no longer answers true from the flag alone.
        /// </summary>
        public virtual void M_remove_from_const_expr(Ref_obj X_Class)
        {
            ((C_Type)X_Class.Obj).F_Constant_expr.Remove(THIS.hard_link);
            ((C_Expr)THIS.hard_link.Obj.write).F_Is_const = false;
        }

        /// <summary>
        /// Computes the type of an operation-1 node from its sign and operands, using compiler X_C
        /// for the built-in types; any other operation simply returns M_Type_expr. Nested
        /// operation-1 operands are typed first and their types are stored on them, so the sign
        /// switch can ask them through M_Type_expr. The result is a hard reference, as with
        /// M_Type_expr.
        /// </summary>
        public virtual Ref_obj M_calculate_type(Ref_obj X_C)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            Ref_obj result = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj itemE_Expr = C_Expr.NoneObj_C_Expr.hard_link;
            try
            {
                // A none node has no type, so the none type is returned without touching X_C.
                if (AL4_system.Is_none(THIS.hard_link))
                {
                    return result;
                }

                int count;
                int i;
                if (((C_Expr)THIS.hard_link.Obj).F_Operation == 1)
                {
                    // Sign 21 is typed from its items: every item must be kind 3, and then the
                    // whole node gets X_C.F_TYPE_STR. Example: three kind-3 items give F_TYPE_STR,
                    // but a kind-1 second item makes the method return the none type at once. With
                    // no items the loop does not run, and F_TYPE_STR is returned.
                    if (((C_Expr)THIS.hard_link.Obj).F_Sign == 21)
                    {
                        for (count = ((C_Expr)THIS.hard_link.Obj).F_Items_.Count, i = 0; i < count; i++)
                        {
                            AL4_object.Object_assign_hard(ref itemE_Expr,
                                ((C_Expr)THIS.hard_link.Obj).F_Items_.get_obj(i).Obj);
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            // The first item of another kind ends the method with the none type
                            // still in result.
                            if (((C_Type)((C_Expr)itemE_Expr.Obj).Do.M_Type_expr().Obj).F_Kind != 3)
                            {
                                return result;
                            }
                        }

                        AL4_object.Object_assign_hard(ref result, ((C_Compiler)X_C.Obj).F_TYPE_STR.Obj);
                        return result;
                    }
                }
                else
                {
                    // Other operations return their plain type. The extra reference that
                    // M_Type_expr handed back is released, because result took its own.
                    AL4_object.Object_assign_hard(ref result, THIS.Do.M_Type_expr().Obj);
                    result.Ref_dec_hard();
                    return result;
                }

                // Bottom-up step: a nested operation-1 operand gets its computed type stored in
                // F_Type_obj_. M_Type_expr then returns that stored type for it instead of
                // deriving one.
                if (((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).F_Operation == 1)
                {
                    AL4_object.Object_assign_weak(ref ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj.write).F_Type_obj_,
                        ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_calculate_type(X_C).Obj);
                    ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).F_Type_obj_.Ref_dec_weak();
                }

                // The second operand is handled the same way; F_Arg3_ is not typed here.
                if (((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj).F_Operation == 1)
                {
                    AL4_object.Object_assign_weak(ref ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj.write).F_Type_obj_,
                        ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_calculate_type(X_C).Obj);
                    ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj).F_Type_obj_.Ref_dec_weak();
                }

                // Signs 9 to 20 give F_TYPE_BOOL, and signs 5 to 8 give F_TYPE_INT. Signs 1 to 4
                // take an operand's type, while sign 0 and unlisted signs keep the none type.
                // Example: sign 7 yields F_TYPE_INT whatever the operands are.
                switch (((C_Expr)THIS.hard_link.Obj).F_Sign)
                {
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                        AL4_object.Object_assign_hard(ref result, ((C_Compiler)X_C.Obj).F_TYPE_BOOL.Obj);
                        break;
                    case 21:
                        AL4_object.Object_assign_hard(ref result, ((C_Compiler)X_C.Obj).F_TYPE_STR.Obj);
                        break;
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        AL4_object.Object_assign_hard(ref result, ((C_Compiler)X_C.Obj).F_TYPE_INT.Obj);
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        // Signs 1 to 4 use the left operand's type; when that type is kind 1, the
                        // right operand's type is used instead. Example: a kind-1 left operand
                        // with a kind-2 right operand gives the kind-2 type. A kind-2 left operand
                        // gives kind 2 whatever the right operand is.
                        AL4_object.Object_assign_hard(ref result, ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
                        result.Ref_dec_hard();
                        if (((C_Type)result.Obj).F_Kind == 1)
                        {
                            AL4_object.Object_assign_hard(ref result,
                                ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj);
                            result.Ref_dec_hard();
                        }

                        break;
                    case 0:
                        break;
                }

                return result;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return C_Type.NoneObj_C_Type.hard_link;
            }
            finally
            {
                AL4_system.Recursion_counter--;
                itemE_Expr.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Checks an assignment of source X_s to variable X_p against their F_Indexing_ lists. It
        /// returns true when X_s counts as indexed for this assignment. Problems go to X_Parse as
        /// errors or become line keys in the current function's F_Warnings_indexing2. An
        /// operation-1 source is checked by checking both of its operands recursively.
        /// </summary>
        public virtual bool M_check_assign_indexing(Ref_obj X_Parse, Ref_obj X_p, Ref_obj X_s)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            bool result = false;
            Ref_obj source_type = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj index_type = C_Type.NoneObj_C_Type.hard_link;
            // line_key is filled only on the path that records a warning.
            string line_key = "";
            Ref_obj target_type = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                // First case: the target variable is indexed and the source is operation 5. result
                // is set true before any check, so every exit from this branch answers true.
                if (((C_Var)X_p.Obj).F_Indexing_.Count > 0)
                {
                    if (AL4_system.ArrayContains(new byte[] { 5 }, ((C_Expr)X_s.Obj).F_Operation))
                    {
                        result = true;
                        // A source calling the compiler's F_SYSFUN_Index is accepted when one of
                        // the source variable's indexing types descends from the type of its first
                        // item. Otherwise a localized error is reported.
                        if (((C_Expr)X_s.Obj).F_Operation == 4 &&
                            ((C_Expr)X_s.Obj).F_Fun_.Obj == ((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_SYSFUN_Index.Obj)
                        {
                            result = true;
                            AL4_object.Object_assign_hard(ref source_type, ((C_Expr)((C_Expr)X_s.Obj).F_Items_.get_obj(0).Obj).Do.M_Type_expr().Obj);
                            source_type.Ref_dec_hard();

                            for (int count = ((C_Var)((C_Expr)X_s.Obj).F_Var_arg.Obj).F_Indexing_.Count, i = 0; i < count; i++)
                            {
                                AL4_object.Object_assign_hard(ref index_type, ((C_Var)((C_Expr)X_s.Obj).F_Var_arg.Obj).F_Indexing_.get_obj(i).Obj);
                                if (--AL4_system.global_activity_counter < 0)
                                {
                                    AL4_system.check_long_operation();
                                }

                                if (((C_Type)index_type.Obj).Do.M_Is_descend(source_type, C_Expr.M_comp(X_Parse)))
                                {
                                    return result;
                                }
                            }

                            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[93 + C_Expr.First_localize_item_C_Expr]);
                            return result;
                        }

                        // A source variable with no indexing types is accepted silently when the
                        // target has exactly one indexing type and it is kind 1. Otherwise a
                        // warning key is recorded.
                        if (((C_Var)((C_Expr)X_s.Obj).F_Var_arg.Obj).F_Indexing_.Count == 0)
                        {
                            if (((C_Var)X_p.Obj).F_Indexing_.Count == 1 && ((C_Type)((C_Var)X_p.Obj).F_Indexing_.get_obj(0).Obj).F_Kind == 1)
                            {
                                return result;
                            }

                            // Builds a line key: F_Line plus 1, plus the number of line breaks in
                            // the current source line before F_Pos. Example: F_Line 9 and a line
                            // text "a\nb..." with F_Pos past the break gives 9 + 1 + 1 = 11.
                            line_key = AL4_system.Str((double)(((C_Parser)X_Parse.Obj).F_Line + 1L +
                                                  C_String_functions.M_Count_char(AL4_system.Substring(
                                                      ((C_Parser)X_Parse.Obj).F_Source.get_str((int)((C_Parser)X_Parse.Obj).F_Line), 0,
                                                      (int)((C_Parser)X_Parse.Obj).F_Pos), "\n")));
                            // Each key is recorded only once per function, so several such
                            // assignments on one line leave one entry.
                            if (((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Warnings_indexing2.IndexOf(line_key) < 0)
                            {
                                ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Warnings_indexing2.Add(line_key);
                            }

                            return result;
                        }

                        // Both variables are indexed, so any pair where a source indexing type
                        // descends from a target indexing type returns at once. Without a match,
                        // control falls through to the later checks. None of them applies to an
                        // operation-5 source with an indexed target, so the answer is still true.
                        for (int count = ((C_Var)X_p.Obj).F_Indexing_.Count, i = 0; i < count; i++)
                        {
                            AL4_object.Object_assign_hard(ref target_type, ((C_Var)X_p.Obj).F_Indexing_.get_obj(i).Obj);
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            for (int count2 = ((C_Var)((C_Expr)X_s.Obj).F_Var_arg.Obj).F_Indexing_.Count, j = 0; j < count2; j++)
                            {
                                AL4_object.Object_assign_hard(ref index_type, ((C_Var)((C_Expr)X_s.Obj).F_Var_arg.Obj).F_Indexing_.get_obj(j).Obj);
                                if (--AL4_system.global_activity_counter < 0)
                                {
                                    AL4_system.check_long_operation();
                                }

                                if (((C_Type)index_type.Obj).Do.M_Is_descend(target_type, C_Expr.M_comp(X_Parse)))
                                {
                                    return result;
                                }
                            }
                        }
                    }
                }

                // Second case: an unindexed target with a variable or field source (5 or 7)
                // answers true only if the source variable has indexing types. Example: a source
                // indexed by one type gives true, and a source with an empty F_Indexing_ gives
                // false.
                if (((C_Var)X_p.Obj).F_Indexing_.Count == 0 && AL4_system.ArrayContains(new byte[] { 5, 7 }, ((C_Expr)X_s.Obj).F_Operation))
                {
                    if (((C_Var)((C_Expr)X_s.Obj).F_Var_arg.Obj).F_Indexing_.Count <= 0)
                    {
                        return result;
                    }

                    result = true;
                    return result;
                }

                // Third case: for operation 1, each operand is checked recursively through THIS.
                // The second operand is checked only when the first answered false.
                if (((C_Expr)X_s.Obj).F_Operation == 1)
                {
                    result = THIS.Do.M_check_assign_indexing(X_Parse, X_p, ((C_Expr)X_s.Obj).F_Arg1_);
                    result = result || THIS.Do.M_check_assign_indexing(X_Parse, X_p, ((C_Expr)X_s.Obj).F_Arg2_);
                    // There is nothing more to check when no operand was indexed or the target is
                    // not indexed.
                    if (!result || ((C_Var)X_p.Obj).F_Indexing_.Count == 0)
                    {
                        return result;
                    }

                    // An indexed operand in an assignment to an indexed target is accepted only
                    // under sign 1 or 2. Any other sign is reported as an error, while result
                    // stays true.
                    if (!AL4_system.ArrayContains(new byte[] { 1, 2 }, ((C_Expr)X_s.Obj).F_Sign))
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[94 + C_Expr.First_localize_item_C_Expr]);
                    }
                }

                return result;
            }
            catch (OutOfMemoryException ex)
            {
                // OutOfMemoryException is handled like the depth exception: it is reported,
                // rethrown while an outer guarded frame exists, and otherwise turned into false.
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                // Releases all three type cursors; any that were never assigned still hold the
                // none type they started with.
                AL4_system.Recursion_counter--;
                source_type.Ref_dec_hard();
                index_type.Ref_dec_hard();
                target_type.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Parses the suffixes that follow an already recognized expression (THIS): '.' member or
        /// function steps and '[' index steps, repeated until another character appears. It returns
        /// the last node built, as a hard reference, or THIS itself when no suffix follows. X_Br
        /// tells that THIS needs no more brackets. Each new node is added to the current function's
        /// F_All_expr, and most also become its last expression.
        /// </summary>
        public virtual Ref_obj M_Chain_operations(Ref_obj X_Parse, bool X_Br)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            Ref_obj result = C_Expr.NoneObj_C_Expr.hard_link;
            bool brackets_done = false;
            string prev_char = "";
            string next_char = "";
            long step = 0;
            bool after_space = false;
            bool string_index = false;
            Ref_obj indexed = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj trapping = C_Expr.NoneObj_C_Expr.hard_link;
            bool left_side = false;
            bool not_indexable = false;
            bool empty_brackets = false;
            try
            {
                // result starts as THIS and is replaced by each new suffix node, so every step
                // extends the node built by the step before.
                AL4_object.Object_assign_hard(ref result, THIS.hard_link.Obj);
                // THIS is registered only when a function is being compiled; the loop below uses
                // F_Current_fun without this test.
                if (!AL4_system.Is_none(((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun))
                {
                    ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Set_last_expr(result);
                    ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_All_expr.Add(result);
                }

                // brackets_done tracks whether the current array value has been indexed. Operation
                // 9, and callers passing X_Br, count as already done.
                brackets_done = X_Br || ((C_Expr)THIS.hard_link.Obj).F_Operation == 9;
                prev_char = "";
                next_char = "";

                long from_pos;
                long to_pos;
                // The bound is the number of characters left when the loop starts, and it caps the
                // number of suffix steps. The actual position moves through the parser calls
                // inside the loop.
                for (from_pos = ((C_Parser)X_Parse.Obj).F_Pos, to_pos = ((C_Parser)X_Parse.Obj).Do.M_Last() + 1, step = from_pos;
                     step < to_pos;
                     step++)
                {
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }

                    ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
                    // after_space is true when the character before the current position is a
                    // space or any lower character, such as a line break.
                    after_space = ((C_Parser)X_Parse.Obj).Do.M_Prev_char().CompareTo(" ") <= 0;
                    // An unindexed array that is not an index node must be followed by '[', unless
                    // the parser allows omitting array brackets; M_Wait is asked for the bracket
                    // here.
                    if (!brackets_done && ((C_Expr)result.Obj).Do.M_Is_array() && ((C_Expr)result.Obj).F_Operation != 6 &&
                        !"[".Equals(((C_Parser)X_Parse.Obj).Do.M_Next_char()) && !((C_Parser)X_Parse.Obj).F_Allow_omit_array_brackets)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("[");
                    }

                    // prev_char keeps the character that opened the previous step, so the '['
                    // branch can tell whether a '.' came right before it.
                    prev_char = next_char;
                    next_char = ((C_Parser)X_Parse.Obj).Do.M_Next_char();
                    if (".".Equals(next_char))
                    {
                        // When M_space_between_quote_and_dot reports true for a kind-3
                        // operation-11 value, the chain ends before the dot and the dot is left
                        // unread.
                        if (((C_Expr)THIS.hard_link.Obj).F_Operation == 11 &&
                            ((C_Type)((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 3 &&
                            C_Expr.M_space_between_quote_and_dot(X_Parse))
                        {
                            return result;
                        }

                        // A dot directly after the value makes the value the function's
                        // F_Last_arg. With a space before the dot, F_Last_arg keeps its earlier
                        // value.
                        if (!after_space)
                        {
                            AL4_object.Object_assign_hard(
                                ref ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Last_arg,
                                result.Obj);
                        }

                        // A double dot marks result as the last destination through
                        // M_Set_last_dest.
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol(".."))
                        {
                            ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Set_last_dest(result, true);
                        }

                        string_index = false;
                        // Lookahead: the parser position is saved, the dot is tried, and finally
                        // restores the position. Neither the end-of-line test nor the '[' test
                        // below consumes input.
                        long saved_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                        try
                        {
                            // A dot that ends the line stops the chain. The break leaves through
                            // finally, which puts the position back before the dot.
                            if (((C_Parser)X_Parse.Obj).Do.M_Symbol(".") && ((C_Parser)X_Parse.Obj).Do.M_End_of_line())
                            {
                                break;
                            }

                            // '.[' after a non-array kind-3 value is an index step written with a
                            // dot.
                            if ("[".Equals(((C_Parser)X_Parse.Obj).Do.M_Next_char()) &&
                                ((C_Type)((C_Expr)result.Obj).Do.M_Type_expr().Obj).F_Kind == 3 &&
                                !((C_Expr)result.Obj).Do.M_Is_array())
                            {
                                string_index = true;
                            }
                        }
                        finally
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = saved_pos;
                        }

                        // The dot is consumed for real and the loop starts over, so the next step
                        // sees '[' with '.' in prev_char. Example: for s.[2] the '[' branch then
                        // skips its warning, while s[2] gets the warning.
                        if (string_index)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Symbol(".");
                            continue;
                        }

                        // Operations 0 and 9 cannot take a member step. A localized error followed
                        // by M_Next20's text is reported, and the chain ends.
                        if (((C_Expr)result.Obj).F_Operation == 0 || ((C_Expr)result.Obj).F_Operation == 9)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4_system.Localize_str[99 + C_Expr.First_localize_item_C_Expr] + ": " +
                                ((C_Parser)X_Parse.Obj).Do.M_Next20());
                            break;
                        }

                        switch (((C_Expr)result.Obj).F_Operation)
                        {
                            // Operations 1 and 11 continue through C_Expr.M_chain_fun_of_val.
                            case 1:
                            case 11:
                                AL4_object.Object_assign_hard(ref result,
                                    C_Expr.M_chain_fun_of_val(result, X_Parse).Obj);
                                ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(result);
                                // The static helper handed back a hard reference, which is
                                // released once result holds its own.
                                result.Ref_dec_hard();
                                ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Set_last_expr(result);
                                break;
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 10:
                            case 13:
                            case 14:
                            case 15:
                                // Other node kinds parse a field or function through
                                // M_chain_field_or_fun. That node is then passed to
                                // M_may_be_trapping_scalar, which may return a further node, and
                                // both nodes are registered in F_All_expr.
                                AL4_object.Object_assign_hard(ref result,
                                    C_Expr.M_chain_field_or_fun(result, X_Parse).Obj);
                                ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(result);
                                result.Ref_dec_hard();
                                AL4_object.Object_assign_hard(ref trapping,
                                    C_Expr.M_may_be_trapping_scalar(result, X_Parse).Obj);
                                ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(trapping);
                                trapping.Ref_dec_hard();
                                // result takes the node from M_may_be_trapping_scalar, and that
                                // node becomes the function's last expression.
                                AL4_object.Object_assign_hard(ref result, trapping.Obj);
                                ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Set_last_expr(result);
                                break;
                            // Operation 12 restarts the chain from THIS's F_Arg1_ with X_Br false,
                            // so the remaining suffixes are parsed by that recursive call.
                            case 12:
                                AL4_object.Object_assign_hard(ref result,
                                    ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Chain_operations(X_Parse, false).Obj);
                                ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(result);
                                result.Ref_dec_hard();
                                break;
                        }

                        // After a member step the new value has not been indexed yet, so an array
                        // member must again be followed by '['.
                        brackets_done = false;
                    }
                    else if ("[".Equals(next_char))
                    {
                        // A kind-3 non-array value indexed without a preceding dot gets a
                        // localized warning.
                        if (((C_Type)((C_Expr)result.Obj).Do.M_Type_expr().Obj).F_Kind == 3 &&
                            !((C_Expr)result.Obj).Do.M_Is_array() &&
                            !".".Equals(prev_char))
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[100 + C_Expr.First_localize_item_C_Expr]);
                        }

                        // F_Left_side is switched off while the index is parsed and restored in
                        // finally, even when parsing fails.
                        left_side = ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Left_side;
                        try
                        {
                            ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Left_side = false;
                            // indexed keeps the value being indexed, so the checks in this step
                            // still refer to it after result is replaced.
                            AL4_object.Object_assign_hard(ref indexed, result.Obj);
                            // Only arrays and kind-3 values can be indexed. Any other value gets a
                            // localized error, but parsing of the brackets continues.
                            not_indexable = !((C_Expr)indexed.Obj).Do.M_Is_array();
                            not_indexable = not_indexable && ((C_Type)((C_Expr)indexed.Obj).Do.M_Type_expr().Obj).F_Kind != 3;
                            if (not_indexable)
                            {
                                ((C_Parser)X_Parse.Obj).Do.M_Err(
                                    AL4_system.Localize_str[101 + C_Expr.First_localize_item_C_Expr] + ": " +
                                    ((C_Parser)X_Parse.Obj).Do.M_Next20());
                            }

                            ((C_Parser)X_Parse.Obj).Do.M_Skip_char();
                            // '[]' right after the bracket leaves result unchanged; it is allowed
                            // only on arrays.
                            if (((C_Parser)X_Parse.Obj).Do.M_Symbol("]"))
                            {
                                empty_brackets = true;
                            }
                            else
                            {
                                // M_chain_index parses the index and the closing ']' and builds
                                // the index node, which M_may_be_trapping_array may then replace
                                // with another node.
                                AL4_object.Object_assign_hard(ref result, THIS.Do.M_chain_index(result, X_Parse).Obj);
                                ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(result);
                                result.Ref_dec_hard();
                                ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Set_last_expr(result);
                                AL4_object.Object_assign_hard(ref result,
                                    C_Expr.M_may_be_trapping_array(result, X_Parse).Obj);
                                ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(result);
                                result.Ref_dec_hard();
                            }

                            // The empty-bracket check looks at the value before this step, not at
                            // a new node.
                            if (empty_brackets && !((C_Expr)indexed.Obj).Do.M_Is_array())
                            {
                                ((C_Parser)X_Parse.Obj).Do.M_Err(
                                    AL4_system.Localize_str[102 + C_Expr.First_localize_item_C_Expr]);
                            }
                        }
                        finally
                        {
                            ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Left_side = left_side;
                        }

                        // An index step counts as the required brackets for the array check at the
                        // top of the loop.
                        brackets_done = true;
                    }
                    else
                    {
                        // Any other character ends the chain. An array still lacking brackets is
                        // reported unless brackets may be omitted.
                        if (((C_Expr)result.Obj).Do.M_Is_array() && !brackets_done && !((C_Parser)X_Parse.Obj).F_Allow_omit_array_brackets)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[103 + C_Expr.First_localize_item_C_Expr] +
                                                 ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                        }

                        break;
                    }
                }

                // After the loop, a field step (operation 7) still followed by a dot makes the
                // field's object, F_Arg1_, the function's F_Last_arg.
                if (((C_Expr)result.Obj).F_Operation == 7 && ".".Equals(((C_Parser)X_Parse.Obj).Do.M_Next_char()))
                {
                    AL4_object.Object_assign_hard(ref ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Last_arg,
                        ((C_Expr)result.Obj).F_Arg1_.Obj);
                }

                return result;
            }
            catch (OutOfMemoryException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                // The outermost guarded frame returns the none expression.
                return C_Expr.NoneObj_C_Expr.hard_link;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return C_Expr.NoneObj_C_Expr.hard_link;
            }
            finally
            {
                // Balances the entry increment. The lookahead position and F_Left_side were
                // already restored by their own finally blocks.
                AL4_system.Recursion_counter--;
                // trapping and indexed are released, but result is not, because its reference goes
                // to the caller.
                trapping.Ref_dec_hard();
                indexed.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Checks index expression X_e against array expression X_a and reports mismatches through
        /// X_Parse. Variables and fields (5 and 7) are matched by their indexing types against
        /// X_a's type. An operation-1 index is handled by checking both operands recursively, and
        /// other operations give false. THIS.F_indexing_found records that some indexing type was
        /// seen, and the operation-1 case uses it to decide whether to report.
        /// </summary>
        public virtual bool M_check_indexing(Ref_obj X_Parse, Ref_obj X_e, Ref_obj X_a)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            bool result = false;
            bool is_array = false;
            Ref_obj index_type = C_Type.NoneObj_C_Type.hard_link;
            string warning = "";
            string message = "";
            bool saved_found = false;
            try
            {
                // An array whose F_Size_n text starts with "{" accepts any index without a check.
                if ("{".Equals(AL4_system.Single_symbol(((C_Var)((C_Expr)X_a.Obj).F_Var_arg.Obj).F_Size_n, 0)))
                {
                    result = true;
                }
                else if (AL4_system.ArrayContains(new byte[] { 5, 7 }, ((C_Expr)X_e.Obj).F_Operation))
                {
                    is_array = ((C_Expr)X_a.Obj).Do.M_Is_array();
                    // For a kind-3 value that is not an array, an index variable without indexing
                    // types returns false with no message. An index variable with indexing types
                    // must have a kind-3 one; otherwise a localized error is raised, and both
                    // outcomes return false.
                    if (!is_array && ((C_Type)((C_Expr)X_a.Obj).Do.M_Type_expr().Obj).F_Kind == 3)
                    {
                        if (((C_Var)((C_Expr)X_e.Obj).F_Var_arg.Obj).F_Indexing_.Count == 0)
                        {
                            return result;
                        }

                        ((C_Expr)THIS.hard_link.Obj.write).F_indexing_found = true;

                        // The flag is set before the search, so an operation-1 caller learns that
                        // indexing types were seen even when none match.
                        for (int count = ((C_Var)((C_Expr)X_e.Obj).F_Var_arg.Obj).F_Indexing_.Count, i = 0; i < count; i++)
                        {
                            AL4_object.Object_assign_hard(ref index_type, ((C_Var)((C_Expr)X_e.Obj).F_Var_arg.Obj).F_Indexing_.get_obj(i).Obj);
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            // Any kind-3 indexing type is enough, and it ends the search at once.
                            if (((C_Type)index_type.Obj).F_Kind == 3)
                            {
                                return result;
                            }
                        }

                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[104 + C_Expr.First_localize_item_C_Expr]);
                        return result;
                    }
                    else if (((C_Var)((C_Expr)X_e.Obj).F_Var_arg.Obj).F_Indexing_.Count == 0)
                    {
                        // Warning key: the line number, computed as in M_check_assign_indexing,
                        // followed by the index variable's first name in parentheses.
                        warning = AL4_system.Str((double)(((C_Parser)X_Parse.Obj).F_Line + 1L +
                                                       C_String_functions.M_Count_char(AL4_system.Substring(
                                                           ((C_Parser)X_Parse.Obj).F_Source.get_str((int)((C_Parser)X_Parse.Obj).F_Line), 0,
                                                           (int)((C_Parser)X_Parse.Obj).F_Pos), string.Concat((char)10)))) +
                               "(" +
                               ((C_Var)((C_Expr)X_e.Obj).F_Var_arg.Obj).F_Names.get_str(0) + ")";
                        // An index node already marked F_Is_index adds no warning, and a key
                        // already in F_Warnings_indexing1 is not added twice. In every case an
                        // unindexed index is accepted with true.
                        if (!((C_Expr)X_e.Obj).F_Is_index && ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Warnings_indexing1.IndexOf(warning) < 0)
                        {
                            ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Warnings_indexing1.Add(warning);
                        }

                        return true;
                    }
                    else
                    {
                        ((C_Expr)THIS.hard_link.Obj.write).F_indexing_found = true;
                        // An index with an indexing type that descends from X_a's type is
                        // accepted, and the first match returns true.
                        for (int count = ((C_Var)((C_Expr)X_e.Obj).F_Var_arg.Obj).F_Indexing_.Count, i = 0; i < count; i++)
                        {
                            AL4_object.Object_assign_hard(ref index_type, ((C_Var)((C_Expr)X_e.Obj).F_Var_arg.Obj).F_Indexing_.get_obj(i).Obj);
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            if (((C_Type)index_type.Obj).Do.M_Is_descend(((C_Expr)X_a.Obj).Do.M_Type_expr(), C_Expr.M_comp(X_Parse)))
                            {
                                result = true;
                                return result;
                            }
                        }

                        // The message lists the index's indexing types, the variable's whole name,
                        // its F_Line plus 1, and X_a's type name.
                        message = AL4_system.Localize_str[105 + C_Expr.First_localize_item_C_Expr] + ": " +
                                C_Expr.M_Names_types(((C_Var)((C_Expr)X_e.Obj).F_Var_arg.Obj).F_Indexing_) + "<--" +
                                ((C_Var)((C_Expr)X_e.Obj).F_Var_arg.Obj).Do.M_Whole_name() + " (" +
                                AL4_system.Localize_str[106 + C_Expr.First_localize_item_C_Expr] + "  " +
                                AL4_system.Str((double)(((C_Var)((C_Expr)X_e.Obj).F_Var_arg.Obj).F_Line + 1L)) + " ), " +
                                AL4_system.Localize_str[107 + C_Expr.First_localize_item_C_Expr];
                        message = message + " " + ((C_Type)((C_Expr)X_a.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name();
                        // With F_Automatic_indexing set on the variable the message goes to
                        // M_Index_warn; otherwise it goes to M_Err.
                        if (((C_Var)((C_Expr)X_e.Obj).F_Var_arg.Obj).F_Automatic_indexing)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Index_warn(message);
                        }
                        else
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(message);
                        }
                    }
                }
                else if (((C_Expr)X_e.Obj).F_Operation == 1)
                {
                    // An operation-1 index is checked only against arrays.
                    if (!((C_Expr)X_a.Obj).Do.M_Is_array())
                    {
                        return result;
                    }

                    // The flag is saved and cleared, so the recursive calls show whether these two
                    // operands alone found indexing types. finally puts the saved value back, even
                    // on the early return.
                    saved_found = ((C_Expr)THIS.hard_link.Obj).F_indexing_found;
                    try
                    {
                        ((C_Expr)THIS.hard_link.Obj.write).F_indexing_found = false;
                        result = THIS.Do.M_check_indexing(X_Parse, ((C_Expr)X_e.Obj).F_Arg1_, X_a);
                        result = result || THIS.Do.M_check_indexing(X_Parse, ((C_Expr)X_e.Obj).F_Arg2_, X_a);
                        // There is nothing to report when an operand matched, or when neither
                        // operand had indexing types.
                        if (result || !((C_Expr)THIS.hard_link.Obj).F_indexing_found)
                        {
                            return result;
                        }
                    }
                    finally
                    {
                        ((C_Expr)THIS.hard_link.Obj.write).F_indexing_found = saved_found;
                    }

                    // Indexed operands joined by a sign other than 1 or 2 are reported as an
                    // error, and result becomes true.
                    if (!AL4_system.ArrayContains(new byte[] { 1, 2 }, ((C_Expr)X_e.Obj).F_Sign))
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[108 + C_Expr.First_localize_item_C_Expr]);
                        result = true;
                    }
                    else if (((C_Var)((C_Expr)((C_Expr)X_e.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Indexing_.Count > 0 &&
                             ((C_Var)((C_Expr)((C_Expr)X_e.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Indexing_.Count > 0 &&
                             C_Expr.M_Indexings_different(((C_Var)((C_Expr)((C_Expr)X_e.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Indexing_,
                                 ((C_Var)((C_Expr)((C_Expr)X_e.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Indexing_, false))
                    {
                        ((C_Expr)THIS.hard_link.Obj.write).F_indexing_found = true;
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[109 + C_Expr.First_localize_item_C_Expr]);
                        result = true;
                    }
                }

                return result;
            }
            catch (OutOfMemoryException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                AL4_system.Recursion_counter--;
                index_type.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Parses the inside of an index once '[' has been skipped, then waits for ']' and returns
        /// the new node as a hard reference. The node is an operation 6 with X_E in F_Arg1_, the
        /// index in F_Arg2_ and an optional TO bound in F_Arg3_. During parsing, the compiler's
        /// F_Current_array points at X_E and the current function's F_Left_side is false; nested
        /// finally blocks restore both.
        /// </summary>
        public virtual Ref_obj M_chain_index(Ref_obj X_E, Ref_obj X_Parse)
        {
            Ref_obj result = C_Expr.NoneObj_C_Expr.hard_link;
            long at_pos = 0;
            bool same_type = false;
            Ref_obj index_expr = C_Expr.NoneObj_C_Expr.hard_link;
            try
            {
                Ref_obj saved_array = C_Expr.NoneObj_C_Expr.hard_link;
                // The previous current array is saved with its own hard reference and written back
                // in finally, so an index nested inside this index restores the outer array.
                AL4_object.Object_assign_hard(ref saved_array, ((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_array.Obj);

                try
                {
                    // X_E becomes the compiler's current array while the index and the TO bound
                    // are parsed.
                    AL4_object.Object_assign_hard(ref ((C_Compiler)C_Expr.M_comp(X_Parse).Obj.write).F_Current_array, X_E.Obj);
                    bool saved_left_side = ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Left_side;
                    try
                    {
                        ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Left_side = false;
                        // The node's position is the parser position where the index text starts.
                        at_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                        // For arrays whose F_Size_type_ is kind 4, the index is parsed as any
                        // expression and then compared with that type. Other arrays parse the
                        // index with M_Recognize_typed and argument 1.
                        if (((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).F_Kind == 4)
                        {
                            AL4_object.Object_assign_hard(ref index_expr, C_Expr.M_Recognize(X_Parse).Obj);
                            ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(index_expr);
                            index_expr.Ref_dec_hard();
                            if (((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).F_Kind == 4)
                            {
                                // Kind-4 types are compared by their first two names and by an
                                // identical F_Base_. Two distinct type objects with equal names
                                // and the same base therefore count as the same type.
                                same_type = ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).F_Names.get_str(0)
                                           .Equals(((C_Type)((C_Expr)index_expr.Obj).Do.M_Type_expr().Obj).F_Names.get_str(0)) &&
                                       ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).F_Names.get_str(1)
                                           .Equals(((C_Type)((C_Expr)index_expr.Obj).Do.M_Type_expr().Obj).F_Names.get_str(1)) &&
                                       ((C_Type)((C_Expr)index_expr.Obj).Do.M_Type_expr().Obj).F_Base_.Obj ==
                                       ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).F_Base_.Obj;
                            }
                            else
                            {
                                // Identity comparison of the index type with F_Size_type_.
                                same_type = ((C_Expr)index_expr.Obj).Do.M_Type_expr().Obj == ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj;
                            }

                            // A mismatched index is still allowed when it is an operation-2 call
                            // of the compiler's F_SYSFUN_Index. Otherwise the error names both
                            // types.
                            if (!same_type && (((C_Expr)index_expr.Obj).F_Operation != 2 ||
                                          ((C_Expr)index_expr.Obj).F_Fun_.Obj !=
                                          ((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_SYSFUN_Index.Obj))
                            {
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[110 + C_Expr.First_localize_item_C_Expr] +
                                                     ": " + ((C_Type)((C_Expr)index_expr.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name() + "(" +
                                                     AL4_system.Localize_str[111 + C_Expr.First_localize_item_C_Expr] +
                                                     ": " + ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).Do.M_Whole_name() +
                                                     ")");
                            }
                        }
                        else
                        {
                            AL4_object.Object_assign_hard(ref index_expr, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
                            ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(index_expr);
                            index_expr.Ref_dec_hard();
                        }

                        // THIS's F_indexing_found is saved and written back after the check,
                        // whether the check returns or throws.
                        bool saved_found = ((C_Expr)THIS.hard_link.Obj).F_indexing_found;
                        try
                        {
                            ((C_Expr)X_E.Obj).Do.M_check_indexing(X_Parse, index_expr, X_E);
                        }
                        finally
                        {
                            ((C_Expr)THIS.hard_link.Obj.write).F_indexing_found = saved_found;
                        }

                        // C_Expr.New hands back a new node that result holds hard.
                        AL4_object.Object_assign_hard(ref result, C_Expr.New().Obj);
                        ((C_Expr)result.Obj.write).F_Operation = 6;
                        // F_Arg1_ and F_Arg2_ are linked weakly to X_E and to the index.
                        AL4_object.Object_assign_weak(ref ((C_Expr)result.Obj.write).F_Arg1_, X_E.Obj);
                        AL4_object.Object_assign_weak(ref ((C_Expr)result.Obj.write).F_Arg2_, index_expr.Obj);
                        ((C_Expr)result.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
                        ((C_Expr)result.Obj.write).F_At_pos = at_pos;
                        // 'TO' after the index turns the node into a range, which is allowed only
                        // on arrays and kind-3 values. The bound parsed after 'TO' goes to
                        // F_Arg3_, and that is what makes M_Is_array report the range as an array.
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("TO"))
                        {
                            if (!((C_Expr)X_E.Obj).Do.M_Is_array() && ((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind != 3)
                            {
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[112 + C_Expr.First_localize_item_C_Expr] +
                                                     ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                            }

                            AL4_object.Object_assign_weak(ref ((C_Expr)result.Obj.write).F_Arg3_,
                                C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
                            ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(((C_Expr)result.Obj).F_Arg3_);
                            ((C_Expr)result.Obj).F_Arg3_.Ref_dec_weak();
                        }
                    }
                    finally
                    {
                        ((C_Fun)((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Left_side = saved_left_side;
                    }
                }
                finally
                {
                    // Runs after the inner finally has restored F_Left_side, so both states are
                    // back before ']' is awaited.
                    AL4_object.Object_assign_hard(ref ((C_Compiler)C_Expr.M_comp(X_Parse).Obj.write).F_Current_array, saved_array.Obj);
                }

                ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                return result;
            }
            catch (OutOfMemoryException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return C_Expr.NoneObj_C_Expr.hard_link;
            }
            finally
            {
                // index_expr is released on every exit; result is not, since the caller receives
                // it.
                index_expr.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Parses the arguments of system function X_System_f called on THIS and returns whether
        /// the function applies to THIS. Each F_System_fun code has its own rule on THIS's type
        /// kind and array-ness, and some codes also parse arguments in parentheses. The parsed
        /// arguments are then added to call node X_Call's F_Items_ and marked as parameters. For
        /// code 3 on a fixed-size array, X_Call is rewritten into a constant instead.
        /// </summary>
        public virtual bool M_system_function_param(Ref_obj X_System_f, Ref_obj X_Parse, Ref_obj X_Call)
        {
            bool result = false;
            Ref_obj
                this_expr = C_Expr.NoneObj_C_Expr.hard_link,
                fun = C_Fun.NoneObj_C_Fun.hard_link,
                second_param = C_Expr.NoneObj_C_Expr.hard_link,
                first_param = C_Expr.NoneObj_C_Expr.hard_link,
                item_expr = C_Expr.NoneObj_C_Expr.hard_link;
            // size, applicable, brackets, left_side and k are shared by all switch cases; each
            // case sets only the ones it uses.
            long size = 0;
            bool applicable = false;
            long brackets = 0;
            bool left_side = false;
            long k = 0;

            try
            {
                // THIS and the current function are held hard for the whole call and released in
                // finally.
                AL4_object.Object_assign_hard(ref this_expr, THIS.hard_link.Obj);
                AL4_object.Object_assign_hard(ref fun, ((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj);
                switch (((C_Fun)X_System_f.Obj).F_System_fun)
                {
                    case 3:
                        // When the array is fixed, not temporarily fixed, not a parameter and has
                        // no "*" size, X_Call becomes an operation-11 constant of F_TYPE_INT
                        // holding F_Size_value. Example: a variable with F_Size_value 10 turns the
                        // call into the constant 10, and the method returns true without parsing
                        // arguments.
                        if (((C_Expr)this_expr.Obj).Do.M_Is_fixed() &&
                            !((C_Expr)this_expr.Obj).Do.M_Is_temp_fixed() &&
                            !((C_Var)((C_Expr)this_expr.Obj).F_Var_arg.Obj).F_Is_param &&
                            !"*".Equals(((C_Var)((C_Expr)this_expr.Obj).F_Var_arg.Obj).F_Size_n))
                        {
                            if (AL4_system.Is_none(((C_Expr)this_expr.Obj).F_Var_arg))
                            {
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[140 + C_Expr.First_localize_item_C_Expr]);
                            }

                            size = ((C_Var)((C_Expr)this_expr.Obj).F_Var_arg.Obj).F_Size_value;
                            ((C_Expr)X_Call.Obj.write).F_Operation = 11;
                            AL4_object.Object_assign_weak(ref ((C_Expr)X_Call.Obj.write).F_Fun_, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                            // The replacement variable is new and is marked constant with F_Line
                            // -1; CONSTRUCT runs only after its fields are set.
                            AL4_object.Object_assign_hard(ref ((C_Expr)X_Call.Obj.write).F_Var_arg, C_Var.New().Obj);
                            ((C_Var)((C_Expr)X_Call.Obj).F_Var_arg.Obj.write).F_Line = -1L;
                            ((C_Var)((C_Expr)X_Call.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                            AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)X_Call.Obj).F_Var_arg.Obj.write).F_Type_,
                                ((C_Compiler)C_Expr.M_comp(X_Parse).Obj).F_TYPE_INT.Obj);
                            ((C_Var)((C_Expr)X_Call.Obj).F_Var_arg.Obj.write).F_Int_c = size;
                            ((C_Var)((C_Expr)X_Call.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                            result = true;
                            return result;
                        }

                        // In the other cases, code 3 only needs THIS to be an array.
                        applicable = ((C_Expr)this_expr.Obj).Do.M_Is_array();
                        break;
                    case 10:
                        applicable = ((C_Expr)this_expr.Obj).Do.M_Is_array();
                        break;
                    // Code 6 marks the current function with F_Has_add and parses two arguments: a
                    // typed one, then ',' and an untyped one.
                    case 6:
                        ((C_Fun)fun.Obj.write).F_Has_add = true;
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                        // M_brackets_to_wait gives the number of ']' tokens expected after the
                        // arguments and before ')'. Example: a count of 2 makes the loop below
                        // wait for ']' twice.
                        brackets = C_Expr.M_brackets_to_wait(X_Parse);
                        // F_Left_side is cleared while the arguments are parsed and restored in
                        // finally, even when parsing fails.
                        left_side = ((C_Fun)fun.Obj).F_Left_side;
                        try
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = false;
                            AL4_object.Object_assign_hard(ref first_param, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
                            ((C_Fun)fun.Obj).F_All_expr.Add(first_param);
                            first_param.Ref_dec_hard();
                            ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
                            AL4_object.Object_assign_hard(ref second_param, C_Expr.M_Recognize(X_Parse).Obj);
                            ((C_Fun)fun.Obj).F_All_expr.Add(second_param);
                            second_param.Ref_dec_hard();
                        }
                        finally
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = left_side;
                        }

                        // The loop runs from 1 up to brackets, so a count of zero waits for no
                        // ']'.
                        for (k = 1L; k < brackets + 1L; k++)
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                        }

                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        // Code 6 applies to an array THIS with a non-array second argument. An
                        // array second argument also triggers a not-applicable message, and
                        // M_Append_check_compat then checks the pair under "Insert".
                        applicable = ((C_Expr)this_expr.Obj).Do.M_Is_array();
                        applicable = applicable && !((C_Expr)second_param.Obj).Do.M_Is_array();
                        if (((C_Expr)second_param.Obj).Do.M_Is_array())
                        {
                            C_Expr.M_not_applicable(X_Parse,
                                AL4_system.Localize_str[141 + C_Expr.First_localize_item_C_Expr]);
                        }

                        ((C_Fun)fun.Obj).Do.M_Append_check_compat(this_expr, second_param, "Insert");
                        break;
                    // Codes 7 and 8 parse one typed argument and need an array THIS and a
                    // non-array argument. No message is issued here when that fails.
                    case 7:
                    case 8:
                        applicable = ((C_Expr)this_expr.Obj).Do.M_Is_array();
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                        brackets = C_Expr.M_brackets_to_wait(X_Parse);
                        left_side = ((C_Fun)fun.Obj).F_Left_side;
                        try
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = false;
                            AL4_object.Object_assign_hard(ref first_param, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
                            ((C_Fun)fun.Obj).F_All_expr.Add(first_param);
                            first_param.Ref_dec_hard();
                        }
                        finally
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = left_side;
                        }

                        for (k = 1L; k < brackets + 1L; k++)
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                        }

                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        applicable = applicable && !((C_Expr)first_param.Obj).Do.M_Is_array();
                        break;
                    // Code 9 parses one untyped argument and checks it against THIS through
                    // M_Check_compat. It reports both an incompatible argument and a failed array
                    // rule.
                    case 9:
                        applicable = ((C_Expr)this_expr.Obj).Do.M_Is_array();
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                        brackets = C_Expr.M_brackets_to_wait(X_Parse);
                        left_side = ((C_Fun)fun.Obj).F_Left_side;
                        try
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = false;
                            AL4_object.Object_assign_hard(ref first_param, C_Expr.M_Recognize(X_Parse).Obj);
                            ((C_Fun)fun.Obj).F_All_expr.Add(first_param);
                            first_param.Ref_dec_hard();
                        }
                        finally
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = left_side;
                        }

                        for (k = 1L; k < brackets + 1L; k++)
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                        }

                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        if (!((C_Fun)fun.Obj).Do.M_Check_compat(this_expr, first_param))
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[142 + C_Expr.First_localize_item_C_Expr]);
                        }

                        applicable = applicable && !((C_Expr)first_param.Obj).Do.M_Is_array();
                        if (!applicable)
                        {
                            C_Expr.M_not_applicable(X_Parse,
                                AL4_system.Localize_str[143 + C_Expr.First_localize_item_C_Expr]);
                        }

                        break;
                    // Code 12 parses two typed arguments separated by ','; both must be
                    // non-arrays, and THIS must be an array.
                    case 12:
                        applicable = ((C_Expr)this_expr.Obj).Do.M_Is_array();
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                        brackets = C_Expr.M_brackets_to_wait(X_Parse);
                        left_side = ((C_Fun)fun.Obj).F_Left_side;
                        try
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = false;
                            AL4_object.Object_assign_hard(ref first_param, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
                            ((C_Fun)fun.Obj).F_All_expr.Add(first_param);
                            first_param.Ref_dec_hard();
                            ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
                            AL4_object.Object_assign_hard(ref second_param, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
                            ((C_Fun)fun.Obj).F_All_expr.Add(second_param);
                            second_param.Ref_dec_hard();
                        }
                        finally
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = left_side;
                        }

                        for (k = 1L; k < brackets + 1L; k++)
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                        }

                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        applicable = applicable && !((C_Expr)first_param.Obj).Do.M_Is_array();
                        applicable = applicable && !((C_Expr)second_param.Obj).Do.M_Is_array();
                        break;
                    // Code 1 applies only to a loop variable.
                    case 1:
                        applicable = ((C_Var)((C_Expr)this_expr.Obj).F_Var_arg.Obj).F_Is_loop;
                        break;
                    // Code 2 needs a kind-3 non-array value and reports otherwise.
                    case 2:
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 3;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        if (!applicable)
                        {
                            C_Expr.M_not_applicable(X_Parse,
                                AL4_system.Localize_str[144 + C_Expr.First_localize_item_C_Expr]);
                        }

                        break;
                    // Code 4 accepts type kinds 4 and 0 and reports otherwise.
                    case 4:
                        applicable = AL4_system.ArrayContains(new byte[] { 4, 0 }, ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind);
                        if (!applicable)
                        {
                            C_Expr.M_not_applicable(X_Parse,
                                AL4_system.Localize_str[145 + C_Expr.First_localize_item_C_Expr]);
                        }

                        break;
                    // Code 5 needs a kind-3 non-array THIS and parses one argument with
                    // M_Recognize_typed and argument 3. No not-applicable message is given here.
                    case 5:
                        applicable = !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        applicable = applicable && ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 3;
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                        brackets = C_Expr.M_brackets_to_wait(X_Parse);
                        left_side = ((C_Fun)fun.Obj).F_Left_side;
                        try
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = false;
                            AL4_object.Object_assign_hard(ref first_param, C_Expr.M_Recognize_typed(X_Parse, 3).Obj);
                            ((C_Fun)fun.Obj).F_All_expr.Add(first_param);
                            first_param.Ref_dec_hard();
                        }
                        finally
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = left_side;
                        }

                        for (k = 1L; k < brackets + 1L; k++)
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                        }

                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        break;
                    // Code 11 parses one untyped argument and checks it against a new operation-5
                    // node. That node refers to the system function's first parameter variable,
                    // and THIS's type is written into that shared variable's F_Type_ for the
                    // check.
                    case 11:
                        applicable = ((C_Expr)this_expr.Obj).Do.M_Is_array();
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                        brackets = C_Expr.M_brackets_to_wait(X_Parse);
                        left_side = ((C_Fun)fun.Obj).F_Left_side;
                        try
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = false;
                            AL4_object.Object_assign_hard(ref first_param, C_Expr.M_Recognize(X_Parse).Obj);
                            ((C_Fun)fun.Obj).F_All_expr.Add(first_param);
                            first_param.Ref_dec_hard();
                            AL4_object.Object_assign_hard(ref item_expr, C_Expr.New().Obj);
                            ((C_Expr)item_expr.Obj.write).F_Operation = 5;
                            AL4_object.Object_assign_hard(ref ((C_Expr)item_expr.Obj.write).F_Var_arg,
                                ((C_Fun)X_System_f.Obj).F_Param.get_obj(0).Obj);
                            ((C_Fun)fun.Obj).F_All_expr.Add(item_expr);
                            AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)item_expr.Obj).F_Var_arg.Obj.write).F_Type_,
                                ((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj);
                            ((C_Var)((C_Expr)item_expr.Obj).F_Var_arg.Obj).F_Type_.Ref_dec_weak();
                            ((C_Fun)fun.Obj).Do.M_Append_check_compat(item_expr, first_param, "");
                        }
                        finally
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = left_side;
                        }

                        for (k = 1L; k < brackets + 1L; k++)
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                        }

                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        break;
                    // The remaining codes test THIS's type kind and that THIS is not an array.
                    // Codes 13, 19, 20 and 25 to 28 need kind 1, 15 needs kind 0, 14 and 17 need
                    // kind 2, and 16 needs kind 3. Codes 18 and 21 to 24 need kind 4, and 31 and
                    // 32 need kind 6. Codes 20 and 25 to 28 also parse one typed argument.
                    case 13:
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 1;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        break;
                    case 15:
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 0;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        break;
                    case 14:
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 2;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        break;
                    case 17:
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 2;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        break;
                    case 16:
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 3;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        break;
                    case 19:
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 1;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        break;
                    case 20:
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 1;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                        brackets = C_Expr.M_brackets_to_wait(X_Parse);
                        left_side = ((C_Fun)fun.Obj).F_Left_side;
                        try
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = false;
                            AL4_object.Object_assign_hard(ref first_param, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
                            ((C_Fun)fun.Obj).F_All_expr.Add(first_param);
                            first_param.Ref_dec_hard();
                        }
                        finally
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = left_side;
                        }

                        for (k = 1L; k < brackets + 1L; k++)
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                        }

                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        break;
                    case 18:
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 4;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        break;
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                        // For codes 25 to 28 the argument must not be an array either; code 20
                        // does not check it.
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 1;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                        brackets = C_Expr.M_brackets_to_wait(X_Parse);
                        left_side = ((C_Fun)fun.Obj).F_Left_side;
                        try
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = false;
                            AL4_object.Object_assign_hard(ref first_param, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
                            ((C_Fun)fun.Obj).F_All_expr.Add(first_param);
                            first_param.Ref_dec_hard();
                        }
                        finally
                        {
                            ((C_Fun)fun.Obj.write).F_Left_side = left_side;
                        }

                        for (k = 1L; k < brackets + 1L; k++)
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }

                            ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                        }

                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        applicable = applicable && !((C_Expr)first_param.Obj).Do.M_Is_array();
                        break;
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 4;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        break;
                    case 31:
                    case 32:
                        applicable = ((C_Type)((C_Expr)this_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 6;
                        applicable = applicable && !((C_Expr)this_expr.Obj).Do.M_Is_array();
                        break;
                    // Codes 29 and 30 apply to anything.
                    case 29:
                    case 30:
                        applicable = true;
                        break;
                    // Code 0 is reported as an undefined system function. applicable stays false
                    // here, as it does for codes the switch does not list.
                    case 0:
                        ((C_Parser)X_Parse.Obj).Do.M_Err("Undefined system function");
                        break;
                }

                // Arguments are attached to X_Call in parse order, first then second, and each is
                // flagged F_Is_param.
                if (!AL4_system.Is_none(first_param))
                {
                    ((C_Expr)X_Call.Obj.write).F_Items_.Add(first_param);
                    ((C_Expr)first_param.Obj.write).F_Is_param = true;
                }

                if (!AL4_system.Is_none(second_param))
                {
                    ((C_Expr)X_Call.Obj.write).F_Items_.Add(second_param);
                    ((C_Expr)second_param.Obj.write).F_Is_param = true;
                }

                result = applicable;
                return result;
            }
            catch (OutOfMemoryException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                // Releases every local reference; any that were unused still hold the none objects
                // they started with.
                this_expr.Ref_dec_hard();
                fun.Ref_dec_hard();
                first_param.Ref_dec_hard();
                second_param.Ref_dec_hard();
                item_expr.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Tells whether an expression contains char 13 or char 10. Operation 11 looks in its
        /// variable's F_Str_c. Any other node is expected to be operation 1 with sign 21, the sign
        /// M_calculate_type types as F_TYPE_STR, and both of its operands are searched recursively.
        /// </summary>
        public virtual bool M_has_CR_LF(Ref_obj X_Parse)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            bool result = false;
            try
            {
                if (((C_Expr)THIS.hard_link.Obj).F_Operation == 11)
                {
                    result =
                        (string.Concat((char)13).Length > 0 &&
                         ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Str_c.IndexOf(string.Concat((char)13)) >= 0) ||
                        (string.Concat((char)10).Length > 0 &&
                         ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Str_c.IndexOf(string.Concat((char)10)) >= 0);
                    return result;
                }

                // Any other node is reported as an error, but the search still recurses into its
                // F_Arg1_ and F_Arg2_.
                if (((C_Expr)THIS.hard_link.Obj).F_Operation != 1 || ((C_Expr)THIS.hard_link.Obj).F_Sign != 21)
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[157 + C_Expr.First_localize_item_C_Expr]);
                }

                // Example: for a sign-21 node joining a value without breaks and a value
                // containing char 10, F_Arg1_ answers false and F_Arg2_ answers true, so the
                // result is true. F_Arg2_ is not searched when F_Arg1_ already answers true.
                result = ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_has_CR_LF(X_Parse);
                result = result || ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_has_CR_LF(X_Parse);
                return result;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                AL4_system.Recursion_counter--;
            }
        }

        /// <summary>
        /// Copies F_At_line and F_At_pos from X_E, so this node reports the source position of X_E.
        /// </summary>
        public virtual void M_Copy_location(Ref_obj X_E)
        {
            ((C_Expr)THIS.hard_link.Obj.write).F_At_line = ((C_Expr)X_E.Obj).F_At_line;
            ((C_Expr)THIS.hard_link.Obj.write).F_At_pos = ((C_Expr)X_E.Obj).F_At_pos;
        }

        /// <summary>
        /// Tells whether the node refers to a variable or field whose first name ends with '_'.
        /// Example: a name "owner_" gives true, and "owner" gives false. An index node follows its
        /// base in F_Arg1_, and every other listed code gives false.
        /// </summary>
        public virtual bool M_Is_weak()
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            bool result = false;
            try
            {
                switch (((C_Expr)THIS.hard_link.Obj).F_Operation)
                {
                    case 5:
                    case 7:
                        result = "_".Equals(AL4_system.Single_symbol(((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Names.get_str(0),
                            ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Names.get_str(0).Length - 1));
                        break;
                    case 6:
                        result = ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_weak();
                        break;
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                        result = false;
                        break;
                }

                return result;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }

                return false;
            }
            finally
            {
                AL4_system.Recursion_counter--;
            }
        }

        /// <summary>
        /// Writes a readable dump of the node tree through AL4_system.Write. Each node starts with
        /// X_Level and shows its object index, its operation name from C_Expr.Names_E_operation and
        /// its array flags. Child nodes follow with X_Level plus two spaces. Example: a top call
        /// with "" prints operands at "  " and their operands at "    ".
        /// </summary>
        public virtual void M_Test_output(string X_Level)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            AL4_system.Recursion_counter++;
            Ref_obj itemI_Expr = C_Expr.NoneObj_C_Expr.hard_link;
            try
            {
                try
                {
                    // The header has no line break; each case below ends the line itself.
                    AL4_system.Write(X_Level + "EXPRESSION Total_obj_index=" +
                                     AL4_system.Str((double)C_System_functions.M_Total_obj_index(THIS.hard_link)) +
                                     " Kind=" +
                                     C_Expr.Names_E_operation[(int)((C_Expr)THIS.hard_link.Obj).F_Operation]);
                    // Is_fixed is printed only for arrays.
                    if (THIS.Do.M_Is_array())
                    {
                        AL4_system.Write(" Is_array");
                        if (THIS.Do.M_Is_fixed())
                        {
                            AL4_system.Write(" Is_fixed");
                        }
                    }

                    switch (((C_Expr)THIS.hard_link.Obj).F_Operation)
                    {
                        case 0:
                            AL4_system.Write(string.Concat((char)13, (char)10));
                            break;
                        case 1:
                            // Operation 1 prints its sign name from Names_E_bin. It then prints
                            // either F_Arg1_ and F_Arg2_ or, when F_Arg1_ is none, every item in
                            // F_Items_.
                            AL4_system.Write(" op=" + C_Expr.Names_E_bin[(int)((C_Expr)THIS.hard_link.Obj).F_Sign] + Convert.ToChar(13) +
                                             Convert.ToChar(10));
                            if (!AL4_system.Is_none(((C_Expr)THIS.hard_link.Obj).F_Arg1_))
                            {
                                AL4_system.Write(X_Level + "Arg1_=");
                                ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
                                AL4_system.Write(X_Level + "Arg2_=");
                                ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Test_output(X_Level + "  ");
                            }
                            else
                            {
                                for (int count = ((C_Expr)THIS.hard_link.Obj).F_Items_.Count, i = 0; i < count; i++)
                                {
                                    AL4_object.Object_assign_hard(ref itemI_Expr,
                                        ((C_Expr)THIS.hard_link.Obj).F_Items_.get_obj(i).Obj);
                                    if (--AL4_system.global_activity_counter < 0)
                                    {
                                        AL4_system.check_long_operation();
                                    }

                                    AL4_system.Write(X_Level + "item[" + AL4_system.Str(i) + "]=");
                                    ((C_Expr)itemI_Expr.Obj).Do.M_Test_output(X_Level + "  ");
                                }
                            }

                            break;
                        case 2:
                        case 3:
                        case 4:
                            // Calls print the function's first name and then each argument item as
                            // param[i].
                            AL4_system.Write(" fun=" + ((C_Fun)((C_Expr)THIS.hard_link.Obj).F_Fun_.Obj).F_Names.get_str(0) +
                                             Convert.ToChar(13) +
                                             Convert.ToChar(10));
                            for (int count = ((C_Expr)THIS.hard_link.Obj).F_Items_.Count, i = 0; i < count; i++)
                            {
                                AL4_object.Object_assign_hard(ref itemI_Expr,
                                    ((C_Expr)THIS.hard_link.Obj).F_Items_.get_obj(i).Obj);
                                if (--AL4_system.global_activity_counter < 0)
                                {
                                    AL4_system.check_long_operation();
                                }

                                AL4_system.Write(X_Level + "param[" + AL4_system.Str(i) + "]=");
                                ((C_Expr)itemI_Expr.Obj).Do.M_Test_output(X_Level + "  ");
                            }

                            break;
                        case 5:
                            AL4_system.Write(" var=" + ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Names.get_str(0) +
                                             Convert.ToChar(13) +
                                             Convert.ToChar(10));
                            break;
                        case 6:
                            // Index nodes print the base and the index, and for a TO range also
                            // the bound in F_Arg3_.
                            AL4_system.Write(string.Concat((char)13, (char)10));
                            AL4_system.Write(X_Level + "Arg1_=");
                            ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
                            AL4_system.Write(X_Level + "Arg2_=");
                            ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Test_output(X_Level + "  ");
                            if (!AL4_system.Is_none(((C_Expr)THIS.hard_link.Obj).F_Arg3_))
                            {
                                AL4_system.Write(X_Level + "Arg3_=");
                                ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg3_.Obj).Do.M_Test_output(X_Level + "  ");
                            }

                            break;
                        case 7:
                            AL4_system.Write(" field=" + ((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Names.get_str(0) +
                                             Convert.ToChar(13) +
                                             Convert.ToChar(10));
                            AL4_system.Write(X_Level + "Arg1_=");
                            ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
                            break;
                        case 8:
                            AL4_system.Write(string.Concat((char)13, (char)10));
                            break;
                        case 9:
                            for (int count = ((C_Expr)THIS.hard_link.Obj).F_Items_.Count, i = 0; i < count; i++)
                            {
                                AL4_object.Object_assign_hard(ref itemI_Expr,
                                    ((C_Expr)THIS.hard_link.Obj).F_Items_.get_obj(i).Obj);
                                if (--AL4_system.global_activity_counter < 0)
                                {
                                    AL4_system.check_long_operation();
                                }

                                AL4_system.Write(X_Level + "item[" + AL4_system.Str(i) + "]=");
                                ((C_Expr)itemI_Expr.Obj).Do.M_Test_output(X_Level + "  ");
                            }

                            break;
                        case 10:
                            AL4_system.Write(string.Concat((char)13, (char)10));
                            break;
                        case 11:
                            // Values print by their type kind: kind 0 as a word chosen by whether
                            // F_Int_c is non-zero, kinds 1 and 4 as F_Int_c, kind 2 as F_Real_c
                            // and kind 3 as F_Str_c. Kinds 5 and 6 print nothing, not even a line
                            // break.
                            switch (((C_Type)((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind)
                            {
                                case 5:
                                case 6:
                                    break;
                                case 0:
                                    if (((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Int_c != 0L)
                                    {
                                        AL4_system.Write("TRUE" + Convert.ToChar(13) + Convert.ToChar(10));
                                    }
                                    else
                                    {
                                        AL4_system.Write("ELSE" + Convert.ToChar(13) + Convert.ToChar(10));
                                    }

                                    break;
                                case 1:
                                case 4:
                                    AL4_system.Write(string.Concat(
                                        AL4_system.Str((double)((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Int_c),
                                        (char)13, (char)10));
                                    break;
                                case 2:
                                    AL4_system.Write(
                                        string.Concat(AL4_system.Str(((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Real_c),
                                            (char)13,
                                            (char)10));
                                    break;
                                case 3:
                                    AL4_system.Write(string.Concat(((C_Var)((C_Expr)THIS.hard_link.Obj).F_Var_arg.Obj).F_Str_c, (char)13,
                                        (char)10));
                                    break;
                            }

                            break;
                        case 12:
                            // Operations 12 to 15 print a marker, then their operand at a deeper
                            // level, then a closing parenthesis.
                            AL4_system.Write(string.Concat("(REAL)(", (char)13, (char)10));
                            ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
                            AL4_system.Write(")" + Convert.ToChar(13) + Convert.ToChar(10));
                            break;
                        case 13:
                            AL4_system.Write("(~");
                            ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
                            AL4_system.Write(")" + Convert.ToChar(13) + Convert.ToChar(10));
                            break;
                        case 14:
                            AL4_system.Write("(!");
                            ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
                            AL4_system.Write(")" + Convert.ToChar(13) + Convert.ToChar(10));
                            break;
                        case 15:
                            AL4_system.Write("(-");
                            ((C_Expr)((C_Expr)THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
                            AL4_system.Write(")" + Convert.ToChar(13) + Convert.ToChar(10));
                            break;
                    }
                }
                catch (TooDeepRecursionException ex)
                {
                    // The depth guard sits in an inner try, so the outer finally still lowers the
                    // counter and releases the item cursor.
                    AL4_system.Any_exception(ex);
                    if (AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }

                    return;
                }
            }
            finally
            {
                AL4_system.Recursion_counter--;
                itemI_Expr.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Releases every reference this node holds before the base class tears the node down. Weak
        /// links are reset to the none objects, the hard F_Var_arg link is reset to the none
        /// variable, and every list is cleared. base.DESTRUCT runs last, inside finally.
        /// </summary>
        public override void DESTRUCT()
        {
            try
            {
            }
            finally
            {
                AL4_object.Object_assign_weak(ref THIS.F_Arg1_, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_weak(ref THIS.F_Arg2_, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_weak(ref THIS.F_Arg3_, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_weak(ref THIS.F_Fun_, C_Fun.NoneObj_C_Fun);
                AL4_object.Object_assign_weak(ref THIS.F_This_, C_Expr.NoneObj_C_Expr);
                // F_Var_arg is the one link reset with Object_assign_hard, matching how
                // M_system_function_param stores it.
                AL4_object.Object_assign_hard(ref THIS.F_Var_arg, C_Var.NoneObj_C_Var);
                // The lists are emptied rather than replaced, so the list objects stay with the
                // node.
                THIS.F_Items_.Clear();
                THIS.F_Int_items.Clear();
                THIS.F_Str_items.Clear();
                AL4_object.Object_assign_weak(ref THIS.F_Type_obj_, C_Type.NoneObj_C_Type);
                THIS.F_Assignments_.Clear();
                THIS.F_Before_assign_.Clear();
                AL4_object.Object_assign_weak(ref THIS.F_Array_, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_weak(ref THIS.F_Owned_, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_weak(ref THIS.F_Original_variable_expr_, C_Expr.NoneObj_C_Expr);
                base.DESTRUCT();
            }
        }
    }
}
