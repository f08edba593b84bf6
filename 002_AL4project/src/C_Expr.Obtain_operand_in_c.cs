/*
 * Parses one operand at the parser's current position and returns it as an expression node; X_C is
 * the type in whose scope names and types are looked up. The next character picks the branch: a
 * bracketed sub-expression, a unary '-', '+', '!' or '~', a number, a string, an enum item, a
 * `{Type}` reference, an array, '*', a '$' macro, or an identifier. Identifiers are tried in turn
 * as underscore forms, SQL keywords, variables, BASE or class functions, system constants,
 * constants of X_C and system functions, and an error listing similar names ends the chain. While
 * parsing, the method changes the global recursion counter, the current function's F_Level_operand
 * and F_Count_not, and the compiler's F_Current_array, and puts each back before it returns. Every
 * local reference is taken with Object_assign_hard and released in the final finally block.
 */
namespace AL4_project
{
    using AL4;
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using static AL4.AL4_system;

    public partial class C_Expr
    {
        /// <summary>
        /// The result comes from the branch the first character selects. Nested calls reach this
        /// method again through M_Recognize, M_obtain_operand1 and the type-qualified branch. On
        /// OutOfMemoryException or TooDeepRecursionException the exception is reported and then
        /// rethrown by every nested call, so only the outermost call turns it into a none
        /// expression result.
        /// </summary>
        public static Ref_obj M_obtain_operand_in_c(Ref_obj X_Parse, Ref_obj X_C)
        {
            // The depth check comes before the try block and before the increment. The exception
            // therefore skips this call's finally block, which would otherwise decrement a counter
            // that was never raised. It is caught instead by the calling frame. With the counter
            // equal to Max_recursion_deep the call still proceeds, so the first call to throw is
            // the one that finds Max_recursion_deep + 1.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }
            // The finally block at the end undoes this increment on every path out of the try
            // block, including returns from inside the switch.
            Recursion_counter++;
            // Each reference local starts as a none link of its own kind, so it has a value when
            // the finally block calls Ref_dec_hard on it, whichever branch ran. RESULT is the one
            // reference local the finally block leaves alone, because it is the value handed back.
            Ref_obj RESULT = NoneObj_C_Expr.hard_link;
            Ref_obj the_Function = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj Fun_operator = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj Obj5 = NoneObj_C_Expr.hard_link;
            bool Bool_the_Error = false;
            Ref_obj Obj4 = NoneObj_C_Expr.hard_link;
            Ref_obj Obj3 = NoneObj_C_Expr.hard_link;
            Ref_obj Obj = C_Type.NoneObj_C_Type.hard_link;
            bool Bool_explicitly_C = false;
            Ref_obj Var_const = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj RESULT_start = NoneObj_C_Expr.hard_link;
            bool Bool_was_to = false;
            Ref_obj RESULT_size = NoneObj_C_Expr.hard_link;
            Ref_obj Var_var = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj Obj1 = NoneObj_C_Expr.hard_link;
            Ref_obj This_obj = NoneObj_C_Expr.hard_link;
            Ref_obj Fun_fun = C_Fun.NoneObj_C_Fun.hard_link;
            // Gathers the candidate names for the unknown-identifier error at the end of the
            // default branch.
            DynAStr similar = new DynAStr();
            string Str = "";
            string Similar_list = "";
            // The number of extra "]" the parser must expect after a bracketed expression, as
            // reported by M_brackets_to_wait.
            long brstowait = 0;
            try
            {
                // the_Function holds the compiler's current function for the whole call. Several
                // later checks still read F_Current_fun from the compiler directly.
                Object_assign_hard(ref the_Function, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj);
                // F_Level_operand grows by one for each nested operand call and is put back to
                // this saved value in the matching finally block. The outermost operand therefore
                // sees level 1, which is how the variable branch tells a written target from a
                // read.
                long t_the_Function_was = ((C_Fun)(the_Function.Obj)).F_Level_operand;
                try
                {
                    ((C_Fun)(the_Function.Obj.write)).F_Level_operand = ((C_Fun)(the_Function.Obj)).F_Level_operand + 1;
                    ((C_Parser)(X_Parse.Obj)).Do.M_Skip_sp();
                    // The start of the operand after leading spaces. Error messages move the
                    // parser back here so they point at the operator, and new nodes record it as
                    // F_At_pos.
                    long An_op_start = ((C_Parser)(X_Parse.Obj)).F_Pos;
                    int Oper = -1;
                    // The character is not consumed here. Branches that need it gone call
                    // M_Skip_char themselves, while the number, string, enum, type, array and '*'
                    // branches leave it for the reader they call.
                    string w = ((C_Parser)(X_Parse.Obj)).Do.M_Next_char();
                    // Appending '\0' makes an empty w yield '\0', which falls to default. Each
                    // case also insists that w is exactly that one character; any other w leaves
                    // Oper at -1, and that also lands in the identifier branch. Oper codes are 0
                    // '(', 1 '-', 2 '+', 3 '!', 4 '~', 5 any digit, 6 '"', '#' or '@', 7 quote, 8
                    // '{', 9 '[', 10 '*', 11 '$'.
                    switch ((w + '\0')[0] /*Help to create a single character from a string*/)
                    {
                        case '(':
                            if (w.Equals("("))
                            {
                                Oper = 0;
                            }
                            break;
                        case '-':
                            if (w.Equals("-"))
                            {
                                Oper = 1;
                            }
                            break;
                        case '+':
                            if (w.Equals("+"))
                            {
                                Oper = 2;
                            }
                            break;
                        case '!':
                            if (w.Equals("!"))
                            {
                                Oper = 3;
                            }
                            break;
                        case '~':
                            if (w.Equals("~"))
                            {
                                Oper = 4;
                            }
                            break;
                        case '0':
                            if (w.Equals("0"))
                            {
                                Oper = 5;
                            }
                            break;
                        case '1':
                            if (w.Equals("1"))
                            {
                                Oper = 5;
                            }
                            break;
                        case '2':
                            if (w.Equals("2"))
                            {
                                Oper = 5;
                            }
                            break;
                        case '3':
                            if (w.Equals("3"))
                            {
                                Oper = 5;
                            }
                            break;
                        case '4':
                            if (w.Equals("4"))
                            {
                                Oper = 5;
                            }
                            break;
                        case '5':
                            if (w.Equals("5"))
                            {
                                Oper = 5;
                            }
                            break;
                        case '6':
                            if (w.Equals("6"))
                            {
                                Oper = 5;
                            }
                            break;
                        case '7':
                            if (w.Equals("7"))
                            {
                                Oper = 5;
                            }
                            break;
                        case '8':
                            if (w.Equals("8"))
                            {
                                Oper = 5;
                            }
                            break;
                        case '9':
                            if (w.Equals("9"))
                            {
                                Oper = 5;
                            }
                            break;
                        case '"':
                            if (w.Equals('"' + ""))
                            {
                                Oper = 6;
                            }
                            break;
                        case '#':
                            if (w.Equals("#"))
                            {
                                Oper = 6;
                            }
                            break;
                        case '@':
                            if (w.Equals("@"))
                            {
                                Oper = 6;
                            }
                            break;
                        case '\'':
                            if (w.Equals("'"))
                            {
                                Oper = 7;
                            }
                            break;
                        case '{':
                            if (w.Equals("{"))
                            {
                                Oper = 8;
                            }
                            break;
                        case '[':
                            if (w.Equals("["))
                            {
                                Oper = 9;
                            }
                            break;
                        case '*':
                            if (w.Equals("*"))
                            {
                                Oper = 10;
                            }
                            break;
                        case '$':
                            if (w.Equals("$"))
                            {
                                Oper = 11;
                            }
                            break;
                        default:
                            break;
                    } /*switch*/
                    // Each case from 0 to 11 returns from inside the try block. Only the
                    // identifier branch can fall through to the common return after the level is
                    // restored.
                    switch (Oper)
                    {
                        case 0:
                            ((C_Parser)(X_Parse.Obj)).Do.M_Skip_char();
                            // The count must be read right after '(' and before the inner
                            // expression is parsed, because it tells how many "]" must close
                            // before the ")".
                            brstowait = M_brackets_to_wait(X_Parse);
                            Object_assign_hard(ref RESULT, M_Recognize(X_Parse).Obj);
                            RESULT.Ref_dec_hard();
                            // The loop runs for i = 1 up to brstowait. With brstowait 2 it expects
                            // "]" twice before ")", and with 0 the loop does not run.
                            for (long i = 1, loop_to = 1 + brstowait; i < loop_to; i++)
                            {
                                // The shared activity counter is decremented on each step, and
                                // check_long_operation is called once it drops below zero.
                                if ((global_activity_counter = global_activity_counter - 1) < 0)
                                {
                                    check_long_operation();
                                }
                                ((C_Parser)(X_Parse.Obj)).Do.M_Wait("]");
                            }

                            ((C_Parser)(X_Parse.Obj)).Do.M_Wait(")");
                            // The bracketed expression is returned as it is, with no node of its
                            // own for the parentheses.
                            return RESULT;
                        // Unary minus. The operand is read with M_obtain_operand1 and then
                        // extended by M_Chain_operations. Both the plain and the chained nodes are
                        // registered in the current function's F_All_expr.
                        case 1:
                            ((C_Parser)(X_Parse.Obj)).Do.M_Skip_char();
                            // The '-' has been skipped, so the nested operand starts at the next
                            // character.
                            Object_assign_hard(ref RESULT, M_obtain_operand1(X_Parse).Obj);
                            ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                            RESULT.Ref_dec_hard();
                            /* Let chain operations to be created first --- to be called firstly */
                            Object_assign_hard(ref RESULT, ((C_Expr)(RESULT.Obj)).Do.M_Chain_operations(X_Parse, false).Obj);
                            ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                            RESULT.Ref_dec_hard();
                            // For type kinds 5 and 6 a minus is looked up as an operator function.
                            // Any kind other than 1, 2, 5 or 6 is an error.
                            if (AL4_system.ArrayContains(new byte[] { 5, 6 }, ((C_Type)(((C_Expr)(RESULT.Obj)).Do.M_Type_expr().Obj)).F_Kind))
                            {
                                // The operator is looked up with code 2, RESULT as the single
                                // argument and a none second argument.
                                Object_assign_hard(ref Fun_operator, ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).Do.M_Search_operator(2, RESULT, NoneObj_C_Expr.hard_link).Obj);
                                Fun_operator.Ref_dec_hard();
                                // A found operator is counted as referenced and used, and it is
                                // recorded as called by the current function before the call node
                                // is built.
                                if (!AL4_system.Is_none(Fun_operator))
                                {
                                    ((C_Fun)(Fun_operator.Obj.write)).F_Count_ref = ((C_Fun)(Fun_operator.Obj)).F_Count_ref + 1;
                                    ((C_Fun)(Fun_operator.Obj.write)).F_Usage_count = ((C_Fun)(Fun_operator.Obj)).F_Usage_count + 1;
                                    ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).Do.M_Calls_fun(Fun_operator);
                                    // Obj5 keeps a hard reference to the operand while RESULT is
                                    // reassigned to the new call node. The operand is marked as a
                                    // parameter and becomes the call's only item.
                                    Object_assign_hard(ref Obj5, RESULT.Obj);
                                    ((C_Expr)(Obj5.Obj.write)).F_Is_param = true;
                                    ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj.write)).F_All_expr.Add(Obj5);
                                    // The call node refers to the operator weakly through F_Fun_
                                    // and holds the operand in F_Items_. It is returned at once,
                                    // so no negation node is added for these kinds.
                                    Object_assign_hard(ref RESULT, New().Obj);
                                    ((C_Expr)(RESULT.Obj.write)).F_Operation = 2; /* Make operator from '-'  for parameter XX */
                                    Object_assign_weak(ref ((C_Expr)(RESULT.Obj.write)).F_Fun_, Fun_operator.Obj);
                                    ((C_Expr)(RESULT.Obj.write)).F_Items_.Add(Obj5);
                                    ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                                    return RESULT;
                                }
                                // Reached only when kind 5 or 6 had no matching operator.
                                Bool_the_Error = true;
                            }
                            else if (!AL4_system.ArrayContains(new byte[] { 1, 2 }, ((C_Type)(((C_Expr)(RESULT.Obj)).Do.M_Type_expr().Obj)).F_Kind))
                            {
                                Bool_the_Error = true;
                            }
                            // The error names the operand's type kind through Names_E_kind_type.
                            if (Bool_the_Error)
                            {
                                // The parser position is moved back to the operator so that M_Err
                                // and M_Next20 show the text from the '-'. The finally block puts
                                // it back, so parsing resumes after the operand even when M_Err
                                // throws.
                                long This_pos = ((C_Parser)(X_Parse.Obj)).F_Pos;
                                try
                                {
                                    ((C_Parser)(X_Parse.Obj.write)).F_Pos = An_op_start;
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[23 + First_localize_item_C_Expr] + ' ' + C_Type.Names_E_kind_type[(int)((C_Type)(((C_Expr)(RESULT.Obj)).Do.M_Type_expr().Obj)).F_Kind] + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20());
                                }
                                finally
                                {
                                    ((C_Parser)(X_Parse.Obj.write)).F_Pos = This_pos;
                                }
                            }
                            // After an error, parsing still continues to here and builds the node.
                            // Obj4 holds the operand hard, while the new node with operation 15
                            // refers to it only weakly through F_Arg1_.
                            Object_assign_hard(ref Obj4, RESULT.Obj);
                            Object_assign_hard(ref RESULT, New().Obj);
                            ((C_Expr)(RESULT.Obj.write)).F_Operation = 15; /* Make operator to make expression negative */ 
                            Object_assign_weak(ref ((C_Expr)(RESULT.Obj.write)).F_Arg1_, Obj4.Obj);
                            ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                            return RESULT;
                        // Unary plus returns the chained operand itself without a node. It only
                        // checks that the type kind is 1 or 2.
                        case 2:
                            ((C_Parser)(X_Parse.Obj)).Do.M_Skip_char();
                            Object_assign_hard(ref RESULT, M_obtain_operand1(X_Parse).Obj);
                            ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                            RESULT.Ref_dec_hard();
                            /* Let chain operations to be created first --- to be called firstly */
                            Object_assign_hard(ref RESULT, ((C_Expr)(RESULT.Obj)).Do.M_Chain_operations(X_Parse, false).Obj);
                            RESULT.Ref_dec_hard();
                            // The error uses the same rewind-and-restore of F_Pos as the minus
                            // branch, but with a different message.
                            if (!AL4_system.ArrayContains(new byte[] { 1, 2 }, ((C_Type)(((C_Expr)(RESULT.Obj)).Do.M_Type_expr().Obj)).F_Kind))
                            {
                                long This_pos = ((C_Parser)(X_Parse.Obj)).F_Pos;
                                try
                                {
                                    ((C_Parser)(X_Parse.Obj.write)).F_Pos = An_op_start;
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[24 + First_localize_item_C_Expr] + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20());
                                }
                                finally
                                {
                                    ((C_Parser)(X_Parse.Obj.write)).F_Pos = This_pos;
                                }
                            }
                            // On error RESULT is still the operand, so the '+' leaves nothing in
                            // the tree.
                            return RESULT;
                        // Logical not. F_Count_not is raised by one while the operand is parsed,
                        // so nested parsing can see how many '!' enclose it. The finally block
                        // restores the saved value even when parsing throws.
                        case 3:
                            ((C_Parser)(X_Parse.Obj)).Do.M_Skip_char();
                            // The value is saved before the increment, so two nested '!' go 0, 1,
                            // 2 and then unwind back to 1 and 0.
                            long L_count_not = ((C_Fun)(the_Function.Obj)).F_Count_not;
                            try
                            {
                                ((C_Fun)(the_Function.Obj.write)).F_Count_not = ((C_Fun)(the_Function.Obj)).F_Count_not + 1;
                                Object_assign_hard(ref RESULT, M_obtain_operand1(X_Parse).Obj);
                                ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                                RESULT.Ref_dec_hard();
                                /* Let chain operations to be created first --- to be called firstly */
                                Object_assign_hard(ref RESULT, ((C_Expr)(RESULT.Obj)).Do.M_Chain_operations(X_Parse, false).Obj);
                                ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                                RESULT.Ref_dec_hard();
                                // The operand must have a type and that type must be kind 0. The
                                // type is fetched twice, once for the none check and once for the
                                // kind.
                                if (!AL4_system.Is_none(((C_Expr)(RESULT.Obj)).Do.M_Type_expr()) && ((C_Type)(((C_Expr)(RESULT.Obj)).Do.M_Type_expr().Obj)).F_Kind == 0)
                                {
                                    // Obj3 keeps the operand alive while RESULT becomes the
                                    // inverting node with operation 14, which refers to the
                                    // operand weakly through F_Arg1_.
                                    Object_assign_hard(ref Obj3, RESULT.Obj);
                                    Object_assign_hard(ref RESULT, New().Obj);
                                    ((C_Expr)(RESULT.Obj.write)).F_Operation = 14; /* Make operator to invert expression */ 
                                    Object_assign_weak(ref ((C_Expr)(RESULT.Obj.write)).F_Arg1_, Obj3.Obj);
                                    ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                                }
                                else
                                {
                                    // On error no inverting node is built, so the returned RESULT
                                    // is the operand itself.
                                    long This_pos = ((C_Parser)(X_Parse.Obj)).F_Pos;
                                    try
                                    {
                                        ((C_Parser)(X_Parse.Obj.write)).F_Pos = An_op_start;
                                        ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[25 + First_localize_item_C_Expr] + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20());
                                    }
                                    finally
                                    {
                                        ((C_Parser)(X_Parse.Obj.write)).F_Pos = This_pos;
                                    }
                                }
                            }
                            finally
                            {
                                ((C_Fun)(the_Function.Obj.write)).F_Count_not = L_count_not;
                            }
                            // Returned after F_Count_not has been restored.
                            return RESULT;
                        // Bitwise complement. It needs type kind 1 and calls M_Detect(3) on the
                        // current class. Unlike '!', the node with operation 13 is built even
                        // after an error.
                        case 4:
                            ((C_Parser)(X_Parse.Obj)).Do.M_Skip_char();
                            Object_assign_hard(ref RESULT, M_obtain_operand1(X_Parse).Obj);
                            ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                            RESULT.Ref_dec_hard();
                            /* Let chain operations to be created first --- to be called firstly */
                            Object_assign_hard(ref RESULT, ((C_Expr)(RESULT.Obj)).Do.M_Chain_operations(X_Parse, false).Obj);
                            ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                            RESULT.Ref_dec_hard();
                            // Only kind 1 is accepted, which is narrower than the kinds 1 and 2
                            // allowed for '+' and '-'.
                            if (((C_Type)(((C_Expr)(RESULT.Obj)).Do.M_Type_expr().Obj)).F_Kind == 1)
                            {
                                ((C_Type)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj)).Do.M_Detect(3);
                            }
                            else
                            {
                                long This_pos = ((C_Parser)(X_Parse.Obj)).F_Pos;
                                try
                                {
                                    ((C_Parser)(X_Parse.Obj.write)).F_Pos = An_op_start;
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[26 + First_localize_item_C_Expr] + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20());
                                }
                                finally
                                {
                                    ((C_Parser)(X_Parse.Obj.write)).F_Pos = This_pos;
                                }
                            }
                            // The operand is kept hard in Obj3, as in the '!' branch, and linked
                            // weakly as F_Arg1_.
                            Object_assign_hard(ref Obj3, RESULT.Obj);
                            Object_assign_hard(ref RESULT, New().Obj);
                            ((C_Expr)(RESULT.Obj.write)).F_Operation = 13; /* Make operator to make expression unary complement*/
                            Object_assign_weak(ref ((C_Expr)(RESULT.Obj.write)).F_Arg1_, Obj3.Obj);
                            ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                            return RESULT;
                        // The digit was not consumed, so M_obtain_num_const reads the whole number
                        // from its first digit.
                        case 5:
                            Object_assign_hard(ref RESULT, M_obtain_num_const(X_Parse).Obj);
                            RESULT.Ref_dec_hard();
                            return RESULT;
                        // For '"', '#' and '@' a constant node with operation 11 is built around a
                        // new C_Var. The opening character is left for M_String_const(false) to
                        // read.
                        case 6:
                            /* There is string constant ... */
                            Object_assign_hard(ref RESULT, New().Obj);
                            ((C_Expr)(RESULT.Obj.write)).F_Operation = 11;
                            ((C_Expr)(RESULT.Obj.write)).F_At_line = ((C_Parser)(X_Parse.Obj)).F_Line;
                            ((C_Expr)(RESULT.Obj.write)).F_At_pos = ((C_Parser)(X_Parse.Obj)).F_Pos;
                            // The node holds this variable hard through F_Var_arg. The variable is
                            // marked const, given the compiler's string type weakly, and its line
                            // is recorded before the text is read.
                            Object_assign_hard(ref ((C_Expr)(RESULT.Obj.write)).F_Var_arg, C_Var.New().Obj);
                            ((C_Var)(((C_Expr)(RESULT.Obj)).F_Var_arg.Obj.write)).F_Is_const = true;
                            ((C_Var)(((C_Expr)(RESULT.Obj)).F_Var_arg.Obj.write)).F_Line = ((C_Parser)(X_Parse.Obj)).F_Line;
                            // F_At_line and F_At_pos were taken before the string was read, so
                            // they point at its opening character.
                            Object_assign_weak(ref ((C_Var)(((C_Expr)(RESULT.Obj)).F_Var_arg.Obj.write)).F_Type_, ((C_Compiler)(M_comp(X_Parse).Obj)).F_TYPE_STR.Obj);
                            ((C_Var)(((C_Expr)(RESULT.Obj)).F_Var_arg.Obj.write)).F_Str_c = ((C_Parser)(X_Parse.Obj)).Do.M_String_const(false);
                            ((C_Var)(((C_Expr)(RESULT.Obj)).F_Var_arg.Obj)).Do.CONSTRUCT();
                            return RESULT;
                        // A leading quote is an enum item, resolved against the enumeration the
                        // compiler holds in F_Enumeration_wait.
                        case 7:
                            Object_assign_hard(ref RESULT, M_obtain_enum_item(X_Parse, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Enumeration_wait).Obj);
                            RESULT.Ref_dec_hard();
                            return RESULT;
                        // A `{Type}` prefix. The type name is scanned, found from X_C and checked
                        // with M_Can_be_imported before any use.
                        case 8:
                            string typename = ((C_Parser)(X_Parse.Obj)).Do.M_Scan_type();
                            // The type is looked up in X_C, which is where the recursive call
                            // below passes a different context.
                            Object_assign_hard(ref Obj, ((C_Type)(X_C.Obj)).Do.M_Find_type(typename).Obj);
                            Obj.Ref_dec_hard();
                            ((C_Type)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj)).Do.M_Can_be_imported(Obj, typename);
                            // A type of kind 5 other than the current class must be followed by
                            // "." The operand after the dot is then parsed again with that type as
                            // X_C, and the recursive result is returned.
                            if (AL4_system.ArrayContains(new byte[] { 5 }, ((C_Type)(Obj.Obj)).F_Kind) && !ReferenceEquals(X_C.Obj, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj))
                            { /* type name like in C */
                                ((C_Parser)(X_Parse.Obj)).Do.M_Wait(".");
                                Bool_explicitly_C = true;
                                Object_assign_hard(ref RESULT, M_obtain_operand_in_c(X_Parse, Obj).Obj);
                                RESULT.Ref_dec_hard();
                                return RESULT;
                            }
                            // Inside the current class, a name listed in F_Structure_fields_need_q
                            // is an error unless it contains "}.{". The length test on the
                            // three-character literal is never true, so only the IndexOf part
                            // decides.
                            if (((C_Type)(X_C.Obj)).F_Structure_fields_need_q.IndexOf(typename) >= 0 && ReferenceEquals(X_C.Obj, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj) && !Bool_explicitly_C)
                            { /* Structure array field need Q before . */
                                if ("}.{".Length <= 0 || typename.IndexOf("}.{") < 0)
                                {
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[27 + First_localize_item_C_Expr] + ' ' + typename + ' ' + Localize_str[28 + First_localize_item_C_Expr]);
                                }
                            }
                            ((C_Parser)(X_Parse.Obj)).Do.M_Skip_sp();
                            // After the type, a "." picks among an enum item, a type constant and
                            // a static function. Without a dot the type starts a new object
                            // through M_Obtain_new.
                            if (".".Equals(((C_Parser)(X_Parse.Obj)).Do.M_Next_char()))
                            {
                                long TValue_Pos_attempt = ((C_Parser)(X_Parse.Obj)).F_Pos;
                                //Dot
                                ((C_Parser)(X_Parse.Obj)).Do.M_Skip_char();
                                // A dot at the end of the line is not consumed. The position goes
                                // back before it and the type is handed to M_Obtain_new, which
                                // sees the dot again.
                                if (((C_Parser)(X_Parse.Obj)).Do.M_End_of_line())
                                {
                                    ((C_Parser)(X_Parse.Obj.write)).F_Pos = TValue_Pos_attempt;
                                    Object_assign_hard(ref RESULT, M_Obtain_new(X_Parse, Obj, false).Obj);
                                    RESULT.Ref_dec_hard();
                                    return RESULT;
                                }
                                ((C_Parser)(X_Parse.Obj)).Do.M_Skip_sp();
                                // A quote after the dot means an enum item of this particular type
                                // rather than of F_Enumeration_wait.
                                if ("'".Equals(((C_Parser)(X_Parse.Obj)).Do.M_Next_char()))
                                {
                                    Object_assign_hard(ref RESULT, M_obtain_enum_item(X_Parse, Obj).Obj);
                                    RESULT.Ref_dec_hard();
                                    return RESULT;
                                }
                                // The position before the identifier is saved so that, when no
                                // constant matches, M_obtain_static_fun can read the same
                                // identifier again.
                                TValue_Pos_attempt = ((C_Parser)(X_Parse.Obj)).F_Pos;
                                // M_Search_const is called with false here, while the lookup of a
                                // bare name in X_C further down passes true.
                                Object_assign_hard(ref Var_const, ((C_Type)(Obj.Obj)).Do.M_Search_const(((C_Parser)(X_Parse.Obj)).Do.M_Ident(), false).Obj);
                                Var_const.Ref_dec_hard();
                                // A found constant becomes a node with operation 11 that holds the
                                // constant hard in F_Var_arg.
                                if (!AL4_system.Is_none(Var_const))
                                {
                                    Object_assign_hard(ref RESULT, New().Obj);
                                    ((C_Expr)(RESULT.Obj.write)).F_Operation = 11;
                                    Object_assign_hard(ref ((C_Expr)(RESULT.Obj.write)).F_Var_arg, Var_const.Obj);
                                    ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                                    return RESULT;
                                }
                                ((C_Parser)(X_Parse.Obj.write)).F_Pos = TValue_Pos_attempt;
                                Object_assign_hard(ref RESULT, M_obtain_static_fun(X_Parse, Obj).Obj);
                                RESULT.Ref_dec_hard();
                                return RESULT;
                            }
                            // Reached when no "." follows the type.
                            Object_assign_hard(ref RESULT, M_Obtain_new(X_Parse, Obj, false).Obj);
                            RESULT.Ref_dec_hard();
                            return RESULT;
                        // The '[' is not consumed here. M_obtain_array starts reading at it.
                        case 9:
                            Object_assign_hard(ref RESULT, M_obtain_array(X_Parse).Obj);
                            RESULT.Ref_dec_hard();
                            return RESULT;
                        // The '*' is also left in place for M_obtain_index_last.
                        case 10:
                            /* *CURRENT_ELEMENT */
                            Object_assign_hard(ref RESULT, M_obtain_index_last(X_Parse).Obj);
                            RESULT.Ref_dec_hard();
                            return RESULT;
                        // A '$' macro. The '$' is skipped and the identifier is read, then the
                        // name is rebuilt with the '$' in front before the lookup.
                        case 11:
                            /* $MACRO */
                            ((C_Parser)(X_Parse.Obj)).Do.M_Skip_char();
                            // For the text `$X` the lookup key is "$X".
                            string trans = "$" + ((C_Parser)(X_Parse.Obj)).Do.M_Ident();
                            long Idx_trans = ((C_Compiler)(M_comp(X_Parse).Obj)).F_Defined_name.IndexOf(trans);
                            // An unknown macro only raises a warning, and the value lookup below
                            // still uses the index it got.
                            if (Idx_trans < 0)
                            {
                                ((C_Parser)(X_Parse.Obj)).Do.M_Warn(Localize_str[29 + First_localize_item_C_Expr] + ' ' + trans + ' ' + Localize_str[30 + First_localize_item_C_Expr]);
                            }
                            // Name and value are taken at the same index of F_Defined_name and
                            // F_Defined_value. The value becomes a string expression through
                            // M_New_str.
                            Object_assign_hard(ref RESULT, M_New_str(X_Parse, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Defined_value.get_str((int)Idx_trans)).Obj);
                            RESULT.Ref_dec_hard();
                            return RESULT;
                        // Identifiers, and any w that did not match a single-character case.
                        default:
                            /* Names starting from the underline are special */
                            string ident = ((C_Parser)(X_Parse.Obj)).Do.M_Ident();
                            // A name starting with "_" has two forms. `_Name(...)` is a
                            // localizable string, and a lone "_" is the current assignment target.
                            // A name starting with "__" matches neither and goes on to the
                            // ordinary lookups.
                            if ("_".Equals(Single_symbol(ident, 0)))
                            { /* Underscore has special sense */
                                // The expression in brackets is parsed with M_Recognize_typed
                                // using kind 3. It then closes with the same extra-"]" handling as
                                // a plain bracket.
                                if (ident.Length > 1 && !"_".Equals(Single_symbol(ident, 1)))
                                { /* Activize localize_str and return */
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Wait("(");
                                    // The bracket count is read right after "(", as in the '('
                                    // branch.
                                    brstowait = M_brackets_to_wait(X_Parse);
                                    Object_assign_hard(ref RESULT, M_Recognize_typed(X_Parse, 3).Obj);
                                    RESULT.Ref_dec_hard();
                                    for (long i = 1, loop_to = 1 + brstowait; i < loop_to; i++)
                                    {
                                        if ((global_activity_counter = global_activity_counter - 1) < 0)
                                        {
                                            check_long_operation();
                                        }
                                        ((C_Parser)(X_Parse.Obj)).Do.M_Wait("]");
                                    }

                                    ((C_Parser)(X_Parse.Obj)).Do.M_Wait(")");
                                    // The key passed on is the identifier without its leading
                                    // underscore, so `_Title` gives "Title".
                                    M_make_localizable(RESULT, Substring(ident, 1, ident.Length - 1 /*because first character is removed*/), X_Parse);
                                    return RESULT;
                                }
                                else if ("_".Equals(ident))
                                {
                                    // A missing assignment target is reported, but the code goes
                                    // on and uses the none target.
                                    if (AL4_system.Is_none(((C_Fun)(the_Function.Obj)).F_Assign_target))
                                    {
                                        ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[31 + First_localize_item_C_Expr]);
                                    }
                                    // Without brackets, or with an empty "[]" after an array
                                    // target, the target node itself is returned.
                                    Object_assign_hard(ref RESULT, ((C_Fun)(the_Function.Obj)).F_Assign_target.Obj);
                                    // For an array target, `_[start]` or `_[start TO size]` builds
                                    // a node with operation 6 over the target.
                                    if (((C_Expr)(RESULT.Obj)).Do.M_Is_array())
                                    {
                                        /* Obtain the array */
                                        ((C_Parser)(X_Parse.Obj)).Do.M_Wait("[");
                                        // A "]" right after "[" returns the whole target.
                                        if (((C_Parser)(X_Parse.Obj)).Do.M_Symbol("]"))
                                        { /* "[]" is returned */
                                            return RESULT;
                                        }
                                        // The compiler's F_Current_array is swapped to the target
                                        // while the indices are parsed. The old value is kept hard
                                        // here and restored in finally, even when parsing throws.
                                        Ref_obj T_current_array = NoneObj_C_Expr.hard_link;
                                        Object_assign_hard(ref T_current_array, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_array.Obj);
                                        try
                                        {
                                            // Nested parsing of the index expressions sees the
                                            // target as the current array through this swap.
                                            Object_assign_hard(ref ((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Current_array, ((C_Fun)(the_Function.Obj)).F_Assign_target.Obj);
                                            Object_assign_hard(ref RESULT_start, M_Recognize_typed(X_Parse, 1).Obj);
                                            ((C_Fun)(the_Function.Obj)).F_All_expr.Add(RESULT_start);
                                            RESULT_start.Ref_dec_hard();
                                            // Without "TO", RESULT_size stays a none expression,
                                            // and the node's third argument is none.
                                            Bool_was_to = ((C_Parser)(X_Parse.Obj)).Do.M_Symbol("TO");
                                            Object_assign_hard(ref RESULT_size, NoneObj_C_Expr.hard_link.Obj);
                                            if (Bool_was_to)
                                            {
                                                Object_assign_hard(ref RESULT_size, M_Recognize_typed(X_Parse, 1).Obj);
                                                ((C_Fun)(the_Function.Obj)).F_All_expr.Add(RESULT_size);
                                                RESULT_size.Ref_dec_hard();
                                            }
                                            else
                                            {
                                                Object_assign_hard(ref RESULT_size, NoneObj_C_Expr.hard_link.Obj);
                                            }
                                        }
                                        finally
                                        {
                                            Object_assign_hard(ref ((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Current_array, T_current_array.Obj);
                                        }
                                        // The new node is owned by the function and links the
                                        // target, the start and the size weakly as F_Arg1_,
                                        // F_Arg2_ and F_Arg3_. The closing "]" is expected only
                                        // after the node is built.
                                        Object_assign_hard(ref RESULT, New().Owned_by(the_Function).Obj);
                                        ((C_Expr)(RESULT.Obj.write)).F_Operation = 6;
                                        Object_assign_weak(ref ((C_Expr)(RESULT.Obj.write)).F_Arg1_, ((C_Fun)(the_Function.Obj)).F_Assign_target.Obj);
                                        Object_assign_weak(ref ((C_Expr)(RESULT.Obj.write)).F_Arg2_, RESULT_start.Obj);
                                        Object_assign_weak(ref ((C_Expr)(RESULT.Obj.write)).F_Arg3_, RESULT_size.Obj);
                                        ((C_Parser)(X_Parse.Obj)).Do.M_Wait("]");
                                    }
                                    return RESULT;
                                }
                            }
                            // SQL keywords are taken as statements only while the current function
                            // has F_Appending_to_DB set. Otherwise these words go through the
                            // ordinary lookups.
                            if (((C_Fun)(the_Function.Obj)).F_Appending_to_DB && AL4_system.ArrayContains(new string[] { "SELECT", "INSERT", "UPDATE", "DELETE" }, ident))
                            {
                                Object_assign_hard(ref RESULT, C_Table.M_Recognize_SQL(ident, X_Parse).Obj);
                                RESULT.Ref_dec_hard();
                                return RESULT;
                            }
                            // "BASE" is never searched as a variable, so it falls to the
                            // ancestor-function branch.
                            bool Bool_Var_BASE = "BASE".Equals(ident);
                            if (!Bool_Var_BASE && !AL4_system.Is_none(the_Function))
                            {
                                // The second argument is true when the parser is case-sensitive.
                                Object_assign_hard(ref Var_var, ((C_Fun)(the_Function.Obj)).Do.M_Search_var(ident, !((C_Parser)(X_Parse.Obj)).F_Case_insensitive).Obj);
                                Var_var.Ref_dec_hard();
                            }
                            if (!AL4_system.Is_none(Var_var))
                            {
                                // An array variable must be followed by "[" unless the parser has
                                // F_Allow_omit_array_brackets set.
                                if (((C_Var)(Var_var.Obj)).F_Is_array && (!((C_Parser)(X_Parse.Obj)).Do.M_Next_symbol("[") && !((C_Parser)(X_Parse.Obj)).F_Allow_omit_array_brackets))
                                { /* If [] are compulsory */
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[32 + First_localize_item_C_Expr]);
                                }
                                // A variable counts as written only when the current function is
                                // on the left side and this is the outermost operand, at level 1.
                                // Names inside nested operands are at level 2 or more and count as
                                // reads.
                                if (((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Left_side && ((C_Fun)(the_Function.Obj)).F_Level_operand == 1 /*Not right part of the expression*/)
                                {
                                    ((C_Var)(Var_var.Obj.write)).F_Used_for_w = true;
                                }
                                else
                                {
                                    ((C_Var)(Var_var.Obj.write)).F_Used_for_r = true;
                                }
                                ((C_Var)(Var_var.Obj.write)).F_Count_ref = ((C_Var)(Var_var.Obj)).F_Count_ref + 1;
                                ((C_Var)(Var_var.Obj)).Do.M_Provide_traps();
                                // A variable declared in debug code may be used only while the
                                // current function is compiling debug code.
                                if (((C_Var)(Var_var.Obj)).F_Declared_in_debug && !((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Compiling_debug)
                                {
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[33 + First_localize_item_C_Expr] + ' ' + ((C_Var)(Var_var.Obj)).Do.M_Whole_name() + ' ' + Localize_str[34 + First_localize_item_C_Expr]);
                                }
                                // Modifier bit 6 makes use an error that shows the F_Deprecate
                                // text, while bit 5 makes it a warning. With both bits set, both
                                // are reported.
                                if (((C_Var)(Var_var.Obj)).F_Modifier.get_bool(6 /*DEPRECATE*/))
                                {
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[35 + First_localize_item_C_Expr] + ' ' + ((C_Var)(Var_var.Obj)).Do.M_Whole_name() + ' ' + Localize_str[36 + First_localize_item_C_Expr] + ": " + ((C_Var)(Var_var.Obj)).F_Deprecate);
                                }
                                if (((C_Var)(Var_var.Obj)).F_Modifier.get_bool(5 /*DEPRECATE_WARN*/))
                                {
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Warn(Localize_str[37 + First_localize_item_C_Expr] + ' ' + ((C_Var)(Var_var.Obj)).Do.M_Whole_name() + ' ' + Localize_str[38 + First_localize_item_C_Expr] + ": " + ((C_Var)(Var_var.Obj)).F_Deprecate);
                                }
                                // Using the variable named "this" marks the function as using
                                // this.
                                if ("this".Equals(((C_Var)(Var_var.Obj)).F_Final_name))
                                {
                                    ((C_Fun)(the_Function.Obj.write)).F_This_used = true;
                                }
                                // In a function without modifier bit 3, any variable that is not
                                // one of the current function's locals also marks this as used.
                                if (!((C_Fun)(the_Function.Obj)).F_Modifiers.get_bool(3) && ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Local_var.IndexOf(Var_var) < 0)
                                {
                                    ((C_Fun)(the_Function.Obj.write)).F_This_used = true;
                                }
                                // These checks apply to loop variables whose loop has no F_Array.
                                // Writing one without a following "." is an error, a CONSTANT one
                                // is an error, and M_loop_variable_is_out reports the last of its
                                // F_Names.
                                if (((C_Var)(Var_var.Obj)).F_Is_loop && AL4_system.Is_none(((C_For)(((C_Var)(Var_var.Obj)).F_For_.Obj)).F_Array))
                                {
                                    if (((C_Fun)(the_Function.Obj)).F_Left_side && !((C_Parser)(X_Parse.Obj)).Do.M_Next_symbol("."))
                                    {
                                        ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[39 + First_localize_item_C_Expr] + ": " + ((C_Var)(Var_var.Obj)).Do.M_Whole_name());
                                    }
                                    if (((C_Var)(Var_var.Obj)).F_Modifier.get_bool(0 /*CONSTANT*/))
                                    {
                                        ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[40 + First_localize_item_C_Expr]);
                                    }
                                    // The error names the last entry of F_Names, at index Count -
                                    // 1.
                                    if (M_loop_variable_is_out(X_Parse, Var_var))
                                    {
                                        ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[41 + First_localize_item_C_Expr] + ": " + ((C_Var)(Var_var.Obj)).F_Names.get_str(((C_Var)(Var_var.Obj)).F_Names.Count - 1));
                                    }
                                }
                                // A variable with no F_In_type_ becomes a node with operation 5
                                // that holds it hard and records the line and operand start.
                                if (AL4_system.Is_none(((C_Var)(Var_var.Obj)).F_In_type_))
                                { /* From the function */
                                    Object_assign_hard(ref Obj1, New().Owned_by(X_Parse).Obj);
                                    ((C_Expr)(Obj1.Obj.write)).F_Operation = 5; /* Always create expression to make object */
                                    Object_assign_hard(ref ((C_Expr)(Obj1.Obj.write)).F_Var_arg, Var_var.Obj);
                                    ((C_Expr)(Obj1.Obj.write)).F_At_line = ((C_Parser)(X_Parse.Obj)).F_Line;
                                    ((C_Expr)(Obj1.Obj.write)).F_At_pos = An_op_start;
                                    // A loop variable whose loop has F_In_struct_array is wrapped
                                    // in a node with operation 6 and flagged with F_For_loop_var.
                                    // Its F_Arg1_ is the structure array and its F_Arg2_ is the
                                    // variable node.
                                    if (((C_Var)(Var_var.Obj)).F_Is_loop && !AL4_system.Is_none(((C_For)(((C_Var)(Var_var.Obj)).F_For_.Obj)).F_In_struct_array))
                                    { /* Local variable is loop over structure array */
                                        Object_assign_hard(ref RESULT, New().Owned_by(X_Parse).Obj);
                                        ((C_Expr)(RESULT.Obj.write)).F_Operation = 6;
                                        Object_assign_weak(ref ((C_Expr)(RESULT.Obj.write)).F_Arg1_, ((C_For)(((C_Var)(Var_var.Obj)).F_For_.Obj)).F_In_struct_array.Obj);
                                        Object_assign_weak(ref ((C_Expr)(RESULT.Obj.write)).F_Arg2_, Obj1.Obj);
                                        ((C_Expr)(RESULT.Obj.write)).F_For_loop_var = true;
                                        return RESULT;
                                    }
                                    // Otherwise the variable node is returned as it is.
                                    Object_assign_hard(ref RESULT, Obj1.Obj);
                                    return RESULT;
                                }
                                /* From the type-object */
                                Object_assign_hard(ref This_obj, New().Owned_by(X_Parse).Obj);
                                ((C_Expr)(This_obj.Obj.write)).F_Operation = 5;
                                // A variable that belongs to a type is reached through the
                                // compiler's F_THIS_var. Its type object is set to the current
                                // function's class, and then the weak count from that call is
                                // dropped.
                                Object_assign_hard(ref ((C_Expr)(This_obj.Obj.write)).F_Var_arg, ((C_Compiler)(M_comp(X_Parse).Obj)).F_THIS_var.Obj);
                                Object_assign_weak(ref ((C_Expr)(This_obj.Obj.write)).F_Type_obj_, ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).Do.M_Class().Obj); //Type object is readily specified
                                ((C_Expr)(This_obj.Obj)).F_Type_obj_.Ref_dec_weak();
                                // The node with operation 7 holds the field variable hard in
                                // F_Var_arg and links the this-node weakly in F_Arg1_.
                                Object_assign_hard(ref RESULT, New().Owned_by(X_Parse).Obj);
                                ((C_Expr)(RESULT.Obj.write)).F_Operation = 7;
                                Object_assign_hard(ref ((C_Expr)(RESULT.Obj.write)).F_Var_arg, Var_var.Obj);
                                ((C_Expr)(RESULT.Obj.write)).F_At_line = ((C_Parser)(X_Parse.Obj)).F_Line;
                                ((C_Expr)(RESULT.Obj.write)).F_At_pos = An_op_start;
                                Object_assign_weak(ref ((C_Expr)(RESULT.Obj.write)).F_Arg1_, This_obj.Obj);
                                return RESULT;
                            }
                            else if (Bool_Var_BASE)
                            {
                                ((C_Fun)(the_Function.Obj.write)).F_Calls_base = true;
                                // BASE marks the function as calling its ancestor. The ancestor is
                                // then called like any other function further down.
                                Object_assign_hard(ref Fun_fun, ((C_Fun)(the_Function.Obj)).F_Ancestor_.Obj);
                                if (AL4_system.Is_none(Fun_fun))
                                {
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[42 + First_localize_item_C_Expr] + ' ' + ((C_Fun)(the_Function.Obj)).Do.M_Whole_name());
                                }
                                // BASE is rejected inside the current class's constructor or
                                // destructor, and the call below is still built.
                                if (ReferenceEquals(the_Function.Obj, ((C_Type)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj)).F_Construct.Obj) || ReferenceEquals(the_Function.Obj, ((C_Type)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj)).F_Destruct.Obj))
                                {
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[43 + First_localize_item_C_Expr]);
                                }
                            }
                            else if (AL4_system.Is_none(Fun_fun) && !AL4_system.Is_none(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class))
                            {
                                // The search flags are 8, or 12 when the parser is case-sensitive.
                                long t_mods = 8;
                                if (!((C_Parser)(X_Parse.Obj)).F_Case_insensitive)
                                {
                                    t_mods += 4;
                                }
                                // The function is searched in the compiler's current class, not in
                                // X_C.
                                Object_assign_hard(ref Fun_fun, ((C_Type)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj)).Do.M_Search_fun(ident, t_mods, true).Obj);
                                Fun_fun.Ref_dec_hard();
                            }
                            if (!AL4_system.Is_none(Fun_fun))
                            {
                                // A PUSH function called out of PUSH context reports two errors.
                                if (((C_Fun)(Fun_fun.Obj)).F_Modifiers.get_bool(13 /*PUSH*/) && !((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Compiling_push)
                                {
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[44 + First_localize_item_C_Expr]);
                                }
                                // This repeats the PUSH condition and adds a second error that
                                // names the function.
                                if (((C_Fun)(Fun_fun.Obj)).F_Modifiers.get_bool(13 /*PUSH*/) && !((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Compiling_push)
                                {
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[45 + First_localize_item_C_Expr] + ' ' + ((C_Fun)(Fun_fun.Obj)).Do.M_Whole_name());
                                }
                                // A function with modifier bit 3 may not call a function without
                                // it. The error names both the class and the function.
                                if (!((C_Fun)(Fun_fun.Obj)).F_Modifiers.get_bool(3) && ((C_Fun)(the_Function.Obj)).F_Modifiers.get_bool(3))
                                {
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[46 + First_localize_item_C_Expr] + ": " + ((C_Type)(((C_Fun)(Fun_fun.Obj)).Do.M_Class().Obj)).Do.M_Whole_name() + "." + ((C_Fun)(Fun_fun.Obj)).Do.M_Whole_name());
                                }
                                // The call gets the compiler's F_THIS_expr as its target. For BASE
                                // the operation is then set to 3, and the current function is
                                // marked as using this.
                                if (!((C_Fun)(Fun_fun.Obj)).F_Modifiers.get_bool(3)) //Then 'this' can be omit
                                {
                                    Object_assign_hard(ref RESULT, M_Operation_call_fun(Fun_fun, ((C_Compiler)(M_comp(X_Parse).Obj)).F_THIS_expr, X_Parse).Obj);
                                    RESULT.Ref_dec_hard();
                                    if (Bool_Var_BASE)
                                    {
                                        ((C_Expr)(RESULT.Obj.write)).F_Operation = 3; /* It is BASE object */
                                    }
                                    ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj.write)).F_This_used = true;
                                    return RESULT;
                                }
                                // Functions with modifier bit 3 are called with a none target.
                                Object_assign_hard(ref RESULT, M_Operation_call_fun(Fun_fun, NoneObj_C_Expr.hard_link, X_Parse).Obj);
                                RESULT.Ref_dec_hard();
                                return RESULT;
                            }
                            // The result is added to F_All_expr before it is checked against none.
                            Object_assign_hard(ref RESULT, M_system_const(ident, X_Parse, An_op_start).Obj);
                            ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(RESULT);
                            RESULT.Ref_dec_hard();
                            if (!AL4_system.Is_none(RESULT))
                            {
                                return RESULT;
                            }
                            // The constant search uses X_C and passes true. A found constant
                            // becomes a node with operation 11 at the operand start.
                            Object_assign_hard(ref Var_var, ((C_Type)(X_C.Obj)).Do.M_Search_const(ident, true).Obj);
                            Var_var.Ref_dec_hard();
                            if (!AL4_system.Is_none(Var_var))
                            {
                                Object_assign_hard(ref RESULT, New().Obj);
                                ((C_Expr)(RESULT.Obj.write)).F_Operation = 11;
                                Object_assign_hard(ref ((C_Expr)(RESULT.Obj.write)).F_Var_arg, Var_var.Obj);
                                ((C_Expr)(RESULT.Obj.write)).F_At_line = ((C_Parser)(X_Parse.Obj)).F_Line;
                                ((C_Expr)(RESULT.Obj.write)).F_At_pos = An_op_start;
                                return RESULT;
                            }
                            // System functions are the last lookup before the unknown-name error.
                            Object_assign_hard(ref RESULT, M_System_function_traditional(ident, X_Parse, An_op_start).Obj);
                            RESULT.Ref_dec_hard();
                            if (!AL4_system.Is_none(RESULT))
                            {
                                return RESULT;
                            }
                            // The list is emptied first, then filled from the current function and
                            // from X_C.
                            similar.Delete_range(0, int.MaxValue);
                            ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).Do.M_Find_similar(ident, similar);
                            ((C_Type)(X_C.Obj)).Do.M_Find_similar(ident, similar, true);
                            if (similar.Count > 0)
                            {
                                for (int i = 0, loop_to = similar.Count; i < loop_to; i++)
                                {
                                    Str = similar.get_str(i);
                                    if ((global_activity_counter = global_activity_counter - 1) < 0)
                                    {
                                        check_long_operation();
                                    }
                                    // Each name is added with a leading comma. For the names
                                    // "count" and "cnt" the list is ",count,cnt", and the
                                    // Substring call below drops the first comma to give
                                    // "count,cnt".
                                    Similar_list = Similar_list + "," + Str;
                                }
                                ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[47 + First_localize_item_C_Expr] + ": " + ident + Localize_str[48 + First_localize_item_C_Expr] + Substring(Similar_list, 1, Similar_list.Length - 1 /*because first character is removed*/) + ") ?");
                            }
                            else
                            {
                                ((C_Parser)(X_Parse.Obj)).Do.M_Err(Localize_str[49 + First_localize_item_C_Expr] + ": " + ident + " (May be it is necessary to refine a context?)");
                            }
                            // After the error, control leaves the switch and returns RESULT, which
                            // still holds the none result of the system-function lookup.
                            break;
                    }
                }
                finally
                {
                    ((C_Fun)(the_Function.Obj.write)).F_Level_operand = t_the_Function_was;
                }

                // Reached only from the identifier branch, after F_Level_operand has been
                // restored.
                return RESULT;
            }
            catch (OutOfMemoryException ex)
            {
                AL4_system.Any_exception(ex);
                // The counter still includes this call here, because the decrement runs in the
                // finally block after the catch. Any_exception is therefore called once at each
                // nesting level before the rethrow.
                if (Recursion_counter > 1)
                {
                    throw;
                }
                return NoneObj_C_Expr.hard_link;
            }
            catch (TooDeepRecursionException ex)
            {
                AL4_system.Any_exception(ex);
                if (Recursion_counter > 1)
                {
                    throw;
                }
                return NoneObj_C_Expr.hard_link;
            }
            finally
            {
                // The decrement and the releases run on every exit from the try block. RESULT is
                // not released because it is the value handed to the caller.
                Recursion_counter--;
                the_Function.Ref_dec_hard();
                Fun_operator.Ref_dec_hard();
                Obj5.Ref_dec_hard();
                Obj4.Ref_dec_hard();
                Obj3.Ref_dec_hard();
                Obj.Ref_dec_hard();
                Var_const.Ref_dec_hard();
                RESULT_start.Ref_dec_hard();
                RESULT_size.Ref_dec_hard();
                Var_var.Ref_dec_hard();
                Obj1.Ref_dec_hard();
                This_obj.Ref_dec_hard();
                Fun_fun.Ref_dec_hard();
                similar.Clear();
            }
        }
    }
}
