/*
 * Parser methods that fold flat lists of operands and binary operations into expression nodes by
 * priority. They also rewrite comparisons on substring expressions into calls to compiler system
 * functions, and test for keyword tokens. M_priority drives the work: for each operation it
 * combines, it builds a C_Expr owned by THIS and passes it to M_check_operation. When a side
 * qualifies, it also passes the node to M_optimize_comparing_substring, then splices the node back
 * into the operand list. M_token and M_Next_token read and restore the shared parser position
 * F_Pos, and M_Any_case returns the parser's case-insensitivity flag under the shared
 * Recursion_counter guard.
 */
using System;
using System.Linq;
using AL4;

namespace AL4_project
{
    /// <summary>
    /// Методы класс-компилятора 4D
    /// </summary>
    public partial class Methods_C_Parser : Methods_C_Text_parser
    {
        public virtual bool M_priority(long X_Min_pr, ArrayObjHard X_Operands, ArrayObjHard X_Operations)
        {
            bool _return_value = false;// Итоги
            long I = 0;//: Int64;
            Ref_obj E_op__ = C_E_op.NoneObj_C_E_op.hard_link;
            bool I_is_its_priority = false;
            Ref_obj I_operand1 = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj I_operation = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj I_operand1__ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj I_operand2__ = C_Expr.NoneObj_C_Expr.hard_link;
            bool I_optimized = false;//: Boolean;
            bool I_ok = false;//: Boolean;
            // An OutOfMemoryException goes to Any_exception and is rethrown when nested
            // (Recursion_counter above 1), otherwise false is returned. The finally block releases
            // the hard references held by the locals.
            try
            {
                I = 0;
                for (long FOR_100 = 0, FOR_grd_101 = (X_Operations.Count) - (1); FOR_100 <= FOR_grd_101; FOR_100 += 1)
                {
                    // The shared activity counter is ticked down, and check_long_operation is
                    // called once it drops below zero.
                    if (0 > (--AL4_system.global_activity_counter))
                        AL4_system.check_long_operation();
                    if (I >= X_Operations.Count) { return _return_value; }
                    AL4_object.Object_assign_hard(ref E_op__, X_Operations.get_obj((int)I).Obj);
                    I_is_its_priority = ((C_E_op)E_op__.Obj).F_Priority >= X_Min_pr;
                    if (!I_is_its_priority) { { I++; } }
                    else
                    {
                        AL4_object.Object_assign_hard(ref I_operand1, X_Operands.get_obj((int)I).Obj);
                        AL4_object.Object_assign_hard(ref I_operation, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                        // An operation with a function attached becomes an operation-2 node
                        // listing both operands in F_Items_, with F_This_ taken from F_This_pass_.
                        // Otherwise an operation-1 node keeps them in F_Arg1_/F_Arg2_ with the
                        // operation's F_Sign. Both kinds copy line and position from the left
                        // operand.
                        if (!AL4_system.Is_none(((C_E_op)X_Operations.get_obj((int)I).Obj).F_Fun_))
                        {
                            AL4_object.Object_assign_hard(ref I_operation, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                            ((C_Expr)I_operation.Obj.write).F_Operation = ((byte)(2));
                            AL4_object.Object_assign_weak(ref ((C_Expr)I_operation.Obj.write).F_Fun_, ((C_E_op)X_Operations.get_obj((int)I).Obj).F_Fun_.Obj);
                            AL4_object.Object_assign_weak(ref ((C_Expr)I_operation.Obj.write).F_This_, ((C_E_op)X_Operations.get_obj((int)I).Obj).F_This_pass_.Obj);
                            ((C_Expr)I_operation.Obj.write).F_Items_.Add(I_operand1);
                            ((C_Expr)I_operation.Obj.write).F_Items_.Add(X_Operands.get_obj((int)(I + 1)));
                            ((C_Expr)I_operation.Obj.write).F_At_line = ((C_Expr)I_operand1.Obj).F_At_line;
                            ((C_Expr)I_operation.Obj.write).F_At_pos = ((C_Expr)I_operand1.Obj).F_At_pos;
                        }
                        else
                        {
                            AL4_object.Object_assign_hard(ref I_operation, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                            ((C_Expr)I_operation.Obj.write).F_Operation = ((byte)(1));
                            AL4_object.Object_assign_weak(ref ((C_Expr)I_operation.Obj.write).F_Arg1_, I_operand1.Obj);
                            AL4_object.Object_assign_weak(ref ((C_Expr)I_operation.Obj.write).F_Arg2_, X_Operands.get_obj((int)(I + 1)).Obj);
                            ((C_Expr)I_operation.Obj.write).F_Sign = ((C_E_op)X_Operations.get_obj((int)I).Obj).F_Sign;
                            ((C_Expr)I_operation.Obj.write).F_At_line = ((C_Expr)I_operand1.Obj).F_At_line;
                            ((C_Expr)I_operation.Obj.write).F_At_pos = ((C_Expr)I_operand1.Obj).F_At_pos;
                        }
                        // The arguments are read back only after M_check_operation has run, so the
                        // substring tests below see them as it leaves them.
                        THIS.Do.M_check_operation(I_operation);
                        AL4_object.Object_assign_hard(ref I_operand1__, ((C_Expr)I_operation.Obj).F_Arg1_.Obj);
                        AL4_object.Object_assign_hard(ref I_operand2__, ((C_Expr)I_operation.Obj).F_Arg2_.Obj);
                        I_optimized = false;
                        // The substring rewrite is tried when the left argument is an operation-6
                        // node whose type has F_Kind 3, is not an array and has a non-none
                        // F_Arg3_. Failing that, the same test is applied to the right argument;
                        // I_optimized keeps the rewrite from running twice.
                        if (6 == ((C_Expr)I_operand1__.Obj).F_Operation)
                        {
                            I_ok = (3 == (((C_Type)((C_Expr)I_operand1__.Obj).Do.M_Type_expr().Obj).F_Kind));
                            I_ok = I_ok && !((C_Expr)I_operand1__.Obj).Do.M_Is_array();
                            I_ok = I_ok && !AL4_system.Is_none(((C_Expr)I_operand1__.Obj).F_Arg3_);
                            if (I_ok)
                            {
                                THIS.Do.M_optimize_comparing_substring(I_operation);
                                I_optimized = true;
                            }
                        }
                        if (!I_optimized)
                        {
                            I_ok = !((C_Expr)I_operand2__.Obj).Do.M_Is_array();
                            I_ok = I_ok && (6 == ((C_Expr)I_operand2__.Obj).F_Operation);
                            I_ok = I_ok && (3 == (((C_Type)((C_Expr)I_operand2__.Obj).Do.M_Type_expr().Obj).F_Kind));
                            I_ok = I_ok && !AL4_system.Is_none(((C_Expr)I_operand2__.Obj).F_Arg3_);
                            if (I_ok)
                            {
                                THIS.Do.M_optimize_comparing_substring(I_operation);
                            }
                        }
                        X_Operands.set_obj((int)I, I_operation);
                        X_Operands.Delete((int)(I + 1));
                        X_Operations.Delete((int)I);
                        _return_value = true;
                        // Sign-21 chains are flattened: both arguments move into F_Items_,
                        // F_Arg1_/F_Arg2_ are cleared, and each directly following sign-21
                        // operation is absorbed into the same node.
                        if (21 == ((C_Expr)I_operation.Obj).F_Sign)
                        {
                            ((C_Expr)I_operation.Obj.write).F_Items_.Add(((C_Expr)I_operation.Obj).F_Arg1_);
                            ((C_Expr)I_operation.Obj.write).F_Items_.Add(((C_Expr)I_operation.Obj).F_Arg2_);
                            AL4_object.Object_assign_weak(ref ((C_Expr)I_operation.Obj.write).F_Arg1_, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                            AL4_object.Object_assign_weak(ref ((C_Expr)I_operation.Obj.write).F_Arg2_, C_Expr.NoneObj_C_Expr.hard_link.Obj);

                            for (long FOR_102 = ((I + 1)), FOR_grd_103 = (X_Operands.Count) - (1); FOR_102 <= FOR_grd_103; FOR_102 += 1)
                            {
                                if (0 > (--AL4_system.global_activity_counter))
                                    AL4_system.check_long_operation();
                                if (21 != ((C_E_op)X_Operations.get_obj((int)I).Obj).F_Sign) { return _return_value; }
                                // Each absorbed operand must have a type of F_Kind 3 and not be an
                                // array. Otherwise an error is reported, but the operand is still
                                // handled below.
                                I_ok = 3 == ((C_Type)((C_Expr)X_Operands.get_obj((int)(I + 1)).Obj).Do.M_Type_expr().Obj).F_Kind;
                                I_ok = I_ok && !(((C_Expr)X_Operands.get_obj((int)(I + 1)).Obj).Do.M_Is_array());
                                if (!I_ok)
                                {
                                    if (!((C_Parser)THIS.hard_link.Obj).F_Ignore_errors) //no matter was the error reported earler; add it now
                                    {
                                        // F_Pos is moved to the operand's position so that M_Err
                                        // and the M_Next20 text point there, and the finally block
                                        // puts it back even if reporting throws.
                                        long Save_pos = ((C_Parser)THIS.hard_link.Obj).F_Pos;
                                        try
                                        {
                                            ((C_Parser)THIS.hard_link.Obj.write).F_Pos = ((C_Expr)X_Operands.get_obj((int)((I + 1))).Obj).F_At_pos;
                                            THIS.Do.M_Err(AL4_system.Localize_str[(9 + C_Parser.First_localize_item_C_Parser)] + ": " + THIS.Do.M_Next20());
                                        }
                                        finally { ((C_Parser)THIS.hard_link.Obj.write).F_Pos = Save_pos; }
                                    }
                                }
                                // Only an operation-11 operand whose constant F_Str_c is the empty
                                // string is dropped; every other operand is appended to F_Items_.
                                if
                                (
                                        11 != (((C_Expr)X_Operands.get_obj((int)(I + 1)).Obj).F_Operation)
                                    ||  !("".Equals(((C_Var)((C_Expr)X_Operands.get_obj((int)(I + 1)).Obj).F_Var_arg.Obj).F_Str_c))
                                )
                                //не пустые константы или смешанные выражения
                                {
                                    ((C_Expr)I_operation.Obj.write).F_Items_.Add(X_Operands.get_obj((int)(I + 1)));
                                }
                                // The operand is removed whether kept or not, so the chain shrinks
                                // by one operand and one operation per pass.
                                X_Operands.Delete((int)(I + 1));
                                X_Operations.Delete((int)I);
                            }

                            // With no items left, the node becomes an operation-11 constant: a new
                            // C_Var marked constant, typed STR through the compiler's F_TYPE_STR,
                            // holding an empty string with F_Line -1, then constructed.
                            if (0 == ((C_Expr)I_operation.Obj).F_Items_.Count)
                            {
                                ((C_Expr)I_operation.Obj.write).F_Operation = ((byte)(11));
                                AL4_object.Object_assign_hard(ref ((C_Expr)I_operation.Obj.write).F_Var_arg, C_Var.New().Obj);
                                ((C_Var)((C_Expr)I_operation.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                                ((C_Var)((C_Expr)I_operation.Obj).F_Var_arg.Obj.write).F_Type_n = "STR";
                                AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)I_operation.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_STR.Obj);
                                ((C_Var)((C_Expr)I_operation.Obj).F_Var_arg.Obj.write).F_Str_c = "";
                                ((C_Var)((C_Expr)I_operation.Obj).F_Var_arg.Obj.write).F_Line = -1;
                                ((C_Var)((C_Expr)I_operation.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                            }
                        }
                    }
                }
                return _return_value;
            }
            catch (OutOfMemoryException ex) { AL4_system.Any_exception(ex); if (AL4_system.Recursion_counter > 1) { throw; } return false; }
            finally { E_op__.Ref_dec_hard(); I_operand1.Ref_dec_hard(); I_operation.Ref_dec_hard(); I_operand1__.Ref_dec_hard(); I_operand2__.Ref_dec_hard(); }

        }

        /// <summary>
        /// Rewrites comparison X_C in place when one or both sides are operation-6 nodes whose own
        /// F_Arg1_ is not an array. The side or sides go into an operation-4 call to a compiler
        /// system function, and X_C then compares that call with the compiler's F_N0_c constant.
        /// </summary>
        public virtual void M_optimize_comparing_substring(Ref_obj X_C)
        {
            Ref_obj I_arg1 = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj I_arg2 = C_Expr.NoneObj_C_Expr.hard_link;
            bool I_left = false;
            bool I_right = false;
            Ref_obj I_fun = C_Expr.NoneObj_C_Expr.hard_link;
            try
            {
                // A sign outside this set leaves X_C untouched.
                if (!AL4_system.ArrayContains(new byte[]
                    {
                        12, 
                        15, 
                        13, 
                        16, 
                        11, 
                        14,
                    },((C_Expr)X_C.Obj).F_Sign)
                   )
                {return ;}
                AL4_object.Object_assign_hard(ref I_arg1, ((C_Expr)X_C.Obj).F_Arg1_.Obj);
                AL4_object.Object_assign_hard(ref I_arg2, ((C_Expr)X_C.Obj).F_Arg2_.Obj);
                I_left = (6 == ((C_Expr)I_arg1.Obj).F_Operation) && !((C_Expr)((C_Expr)I_arg1.Obj).F_Arg1_.Obj).Do.M_Is_array();
                I_right = (6 == ((C_Expr)I_arg2.Obj).F_Operation) && !((C_Expr)((C_Expr)I_arg2.Obj).F_Arg1_.Obj).Do.M_Is_array();
                // When both sides qualify, F_SYSFUN_Compare_substrings receives six items: the two
                // F_Arg1_ values, then for each side its F_Arg2_ and the M_ensure_2nd result of
                // its F_Arg3_ and F_Arg2_.
                if (I_left && I_right)
                {
                    AL4_object.Object_assign_hard(ref I_fun, C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)I_fun.Obj.write).F_Operation = ((byte)(4));
                    ((C_Expr)I_fun.Obj.write).F_At_line = ((C_Expr)I_arg1.Obj).F_At_line;
                    ((C_Expr)I_fun.Obj.write).F_At_pos = ((C_Expr)I_arg1.Obj).F_At_pos;
                    AL4_object.Object_assign_weak(ref ((C_Expr)I_fun.Obj.write).F_Fun_, ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_SYSFUN_Compare_substrings.Obj);
                    ((C_Expr)I_fun.Obj.write).F_Items_.Add(((C_Expr)I_arg1.Obj).F_Arg1_);
                    ((C_Expr)I_fun.Obj.write).F_Items_.Add(((C_Expr)I_arg2.Obj).F_Arg1_);
                    ((C_Expr)I_fun.Obj.write).F_Items_.Add(((C_Expr)I_arg1.Obj).F_Arg2_);
                    ((C_Expr)I_fun.Obj.write).F_Items_.Add(C_Parser.M_ensure_2nd(((C_Expr)I_arg1.Obj).F_Arg3_, ((C_Expr)I_arg1.Obj).F_Arg2_));
                    ((C_Expr)I_fun.Obj.write).F_Items_.Add(((C_Expr)I_arg2.Obj).F_Arg2_);
                    ((C_Expr)I_fun.Obj.write).F_Items_.Add(C_Parser.M_ensure_2nd(((C_Expr)I_arg2.Obj).F_Arg3_, ((C_Expr)I_arg2.Obj).F_Arg2_));
                    // The call replaces the left argument, and a new operation-11 node holding
                    // F_N0_c replaces the right, keeping the original sign.
                    AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg1_, I_fun.Obj);
                    AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg2_, C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Operation = ((byte)(11));
                    AL4_object.Object_assign_hard(ref ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Var_arg, ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_N0_c.Obj);
                    return ;
                }
                else if (I_left)
                {
                    // Left side only: F_SYSFUN_Compare_substr1 receives that side's F_Arg1_,
                    // F_Arg2_ and F_Arg3_ unchanged, plus the whole right argument as the fourth
                    // item.
                    AL4_object.Object_assign_hard(ref I_fun, C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)I_fun.Obj.write).F_Operation = ((byte)(4));
                    ((C_Expr)I_fun.Obj.write).F_At_line = ((C_Expr)I_arg1.Obj).F_At_line;
                    ((C_Expr)I_fun.Obj.write).F_At_pos = ((C_Expr)I_arg1.Obj).F_At_pos;
                    AL4_object.Object_assign_weak(ref ((C_Expr)I_fun.Obj.write).F_Fun_, ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_SYSFUN_Compare_substr1.Obj);
                    ((C_Expr)I_fun.Obj.write).F_Items_.Add(((C_Expr)I_arg1.Obj).F_Arg1_);
                    ((C_Expr)I_fun.Obj.write).F_Items_.Add(((C_Expr)I_arg1.Obj).F_Arg2_);
                    ((C_Expr)I_fun.Obj.write).F_Items_.Add(((C_Expr)I_arg1.Obj).F_Arg3_);
                    ((C_Expr)I_fun.Obj.write).F_Items_.Add(I_arg2);
                    AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg1_, I_fun.Obj);
                    AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg2_, C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Operation = ((byte)(11));
                    AL4_object.Object_assign_hard(ref ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Var_arg, ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_N0_c.Obj);
                    return ;
                }
                // Reached whenever I_left is false: the right side's parts come first and the left
                // argument becomes the fourth item, reversing the source order.
                AL4_object.Object_assign_hard(ref I_fun, C_Expr.New().Owned_by(X_C).Obj);
                ((C_Expr)I_fun.Obj.write).F_Operation = ((byte)(4));
                ((C_Expr)I_fun.Obj.write).F_At_line = ((C_Expr)I_arg1.Obj).F_At_line;
                ((C_Expr)I_fun.Obj.write).F_At_pos = ((C_Expr)I_arg1.Obj).F_At_pos;
                AL4_object.Object_assign_weak(ref ((C_Expr)I_fun.Obj.write).F_Fun_, ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_SYSFUN_Compare_substr1.Obj);
                ((C_Expr)I_fun.Obj.write).F_Items_.Add(((C_Expr)I_arg2.Obj).F_Arg1_);
                ((C_Expr)I_fun.Obj.write).F_Items_.Add(((C_Expr)I_arg2.Obj).F_Arg2_);
                ((C_Expr)I_fun.Obj.write).F_Items_.Add(((C_Expr)I_arg2.Obj).F_Arg3_);
                ((C_Expr)I_fun.Obj.write).F_Items_.Add(I_arg1);
                // Because the sides are reversed, the four ordering signs are rewritten by their
                // Names_E_bin names; any other accepted sign matches no case and is kept.
                switch (C_Expr.Names_E_bin[((C_Expr)X_C.Obj).F_Sign])
                {
                case "'LESS'":
                    ((C_Expr)X_C.Obj.write).F_Sign = ((byte)(13));
                    break;
                case "'GREATER'":
                    ((C_Expr)X_C.Obj.write).F_Sign = ((byte)(12));
                    break;
                case "'LESS_OR_EQ'":
                    ((C_Expr)X_C.Obj.write).F_Sign = ((byte)(16));
                    break;
                case "'GREATER_OR_EQ'":
                    ((C_Expr)X_C.Obj.write).F_Sign = ((byte)(15));
                    break;
                }
                AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg1_, I_fun.Obj);
                AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg2_, C_Expr.New().Owned_by(X_C).Obj);
                ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Operation = ((byte)(11));
                AL4_object.Object_assign_hard(ref ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Var_arg, ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_N0_c.Obj);
                return ;
            }
            catch (OutOfMemoryException ex) { AL4_system.Any_exception(ex); if (AL4_system.Recursion_counter > 1) { throw; } return ; }
            finally { I_arg1.Ref_dec_hard(); I_arg2.Ref_dec_hard(); I_fun.Ref_dec_hard(); }

        }

        /// <summary>
        /// Returns the parser's F_Case_insensitive flag.
        /// </summary>
        public override bool M_Any_case()
        {
            // The limit is checked before the increment, so a throw here leaves Recursion_counter
            // unchanged; once incremented, the finally block always decrements it.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }
            AL4_system.Recursion_counter++;
            bool _return_value = false;//: Boolean;
            try
            {
                _return_value = ((C_Parser)THIS.hard_link.Obj).F_Case_insensitive;
                return _return_value;
            }
            catch (TooDeepRecursionException ex) { AL4_system.Any_exception(ex); if (AL4_system.Recursion_counter > 1) { throw; } return false; }
            finally { AL4_system.Recursion_counter--; }
        }

        /// <summary>
        /// Accepts X_Token only as a whole identifier: after spaces are skipped, M_Next_symbol must
        /// accept it and the identifier read by M_Ident must equal it. On success the position
        /// stays after that identifier; on failure it returns to where it was after M_Next_symbol.
        /// </summary>
        public virtual bool M_token(String X_Token)
        {
            bool _return_value = false;// Итоги
            long I = 0;//: Int64;
            THIS.Do.M_Skip_sp();
            if (!THIS.Do.M_Next_symbol(X_Token))
            {return _return_value;}
            I = ((C_Parser)THIS.hard_link.Obj).F_Pos;
            // String.Equals is ordinal and case-sensitive here, whatever M_Any_case reports.
            if (X_Token.Equals(THIS.Do.M_Ident()))
            {
                _return_value = true;
                return _return_value;
            }
            ((C_Parser)THIS.hard_link.Obj.write).F_Pos = I;
            return _return_value;
        }

        /// <summary>
        /// Lookahead form of M_token: it returns the same answer but restores F_Pos, so nothing is
        /// consumed. Spaces skipped before the save stay skipped.
        /// </summary>
        public virtual bool M_Next_token(String X_Token)
        {
            bool _return_value = false;// result
            THIS.Do.M_Skip_sp();
            long Save_pos = ((C_Parser)THIS.hard_link.Obj).F_Pos;
            try
            {
                // The finally block restores the position on success, failure or exception.
                _return_value = THIS.Do.M_token(X_Token);
            }
            finally { ((C_Parser)THIS.hard_link.Obj.write).F_Pos = Save_pos; }
            return _return_value;
        }
    }
}
