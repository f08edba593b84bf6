/*
 * Compiles one assignment-like statement into C_Assign nodes and appends them to a block. It
 * starts from a left-hand expression that has already been parsed, then reads the operator and the
 * right-hand side from the owning function's parser. M_Compile_assign validates the target and
 * recognizes the operator text (=, the compound forms, or <<). It then delegates (structure BUT
 * lists, dot setters, appends), emits a bare call statement, or parses the right side and emits
 * the main C_Assign, adding helper assignments such as a temporary first where needed. State is
 * shared through the owning C_Fun: F_Assign_target is replaced for the duration and restored, and
 * F_All_expr, F_Local_var, F_temp_local and several flags are updated. Object links are reference
 * counted, and the final cleanup releases the hard counts held by the method's Ref_obj locals.
 */
using AL4;
using System;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS0162
#pragma warning disable CS0164
#pragma warning disable CS0219
#pragma warning disable CS0168
#pragma warning disable CS1573
#pragma warning disable CS0109
#pragma warning disable CS1720

namespace AL4_project
{
    public partial class Methods_C_Fun:Methods_AL4_object
    {
        /// <summary>
        /// Reads source text through the parser in F_Parse, so the caller must leave the parser
        /// positioned just after the left-hand expression X_Left. Each C_Assign produced is added
        /// to X_Block in the order it must run; helper assignments come before the main one.
        /// Compile errors are reported through M_Err/M_err and compilation continues rather than
        /// throwing. An OutOfMemoryException goes to AL4_system.Any_exception and is rethrown only
        /// when AL4_system.Recursion_counter exceeds 1.
        /// </summary>
        public virtual void M_Compile_assign(
        Ref_obj X_Left
        ,ArrayObjHard X_Block
        ){
            // Each Ref_obj local starts on its type's NoneObj hard link, so Is_none tests read
            // correctly and the finally can call Ref_dec_hard on it along any path, including the
            // early returns.
            Ref_obj var_L = C_Expr.NoneObj_C_Expr.hard_link ;
            bool var_t2588 = false ;
            // Parser position just before the operator; it is used to cut the operator text out of
            // the source line and to rewind the parser for the << append form.
            long var_line_pos = (long)(0) ;
            // Becomes true only when one of the operator symbols in the switch below is actually
            // consumed; false means the statement has no assignment operator and is handled as a
            // call or reported.
            bool var_t2590 = false ;
            string var_s = "" ;
            bool var_arr = false ;
            Ref_obj var_A = C_Assign.NoneObj_C_Assign.hard_link ;
            // Parser position right after the operator, at the start of the right-hand side;
            // errors about the right side are reported from here, and the "= _" lookahead rewinds
            // to it.
            long var_TL = (long)(0) ;
            Ref_obj var_V = C_Var.NoneObj_C_Var.hard_link ;
            Ref_obj var_l = C_Expr.NoneObj_C_Expr.hard_link ;
            Ref_obj var_operand = C_Expr.NoneObj_C_Expr.hard_link ;
            Ref_obj var_AO = C_Assign.NoneObj_C_Assign.hard_link ;
            // Count_ref of the target variable taken before the right side is parsed; comparing it
            // afterwards shows whether parsing the right side added references to that variable.
            long var_cu2 = (long)(0) ;
            bool var_t = false ;
            Ref_obj var_Right = C_Expr.NoneObj_C_Expr.hard_link ;
            bool var_new_local_var = false ;
            Ref_obj var_tn = C_Type.NoneObj_C_Type.hard_link ;
            Ref_obj var_rn = C_Type.NoneObj_C_Type.hard_link ;
            bool var_t2613 = false ;
            Ref_obj var_temp = C_Var.NoneObj_C_Var.hard_link ;
            Ref_obj var_Right3 = C_Expr.NoneObj_C_Expr.hard_link ;
            // Set only when the source gets wrapped in an operation-12 conversion; the
            // kind-mismatch reports below move the parser here temporarily to quote the text.
            long var_save_pos = (long)(0) ;
            bool var_t2606 = false ;
            byte var_ln = (byte)(0) ;
            byte var_rhs = (byte)(0) ;
            try
            {
                {
                    // Saves the function's current F_Assign_target so the finally can put it back
                    // even when one of the many early returns fires or an exception escapes.
                    Ref_obj var_sa = C_Expr.NoneObj_C_Expr.hard_link ;
                    AL4_object.Object_assign_hard(ref var_sa, ((C_Fun)(THIS.hard_link.Obj)).F_Assign_target.Obj);
                    try {
                        // F_Assign_target holds X_Left while this statement is compiled; a nested
                        // call into this method saves and restores it the same way, so each level
                        // sees its own target.
                        AL4_object.Object_assign_hard(ref ((C_Fun)(THIS.hard_link.Obj.write)).F_Assign_target, X_Left.Obj);
                        AL4_object.Object_assign_hard(ref var_L, X_Left.Obj);
                        // Marks the function as deleting an object when the target variable's type
                        // has kind 5. The flag is only ever set to true here, never cleared.
                        if ((((C_Type)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Type_.Obj)).F_Kind == (byte)(5))) {
                            ((C_Fun)(THIS.hard_link.Obj.write)).F_Is_deleting_obj = (bool)((bool)(true));
                          } 
                        else {
                            // Operation-6 targets are checked through their Arg1_ instead, so the
                            // same flag is also set when Arg1_'s expression type has kind 5.
                            if (((((C_Expr)(var_L.Obj)).F_Operation==(byte)(6)) && (((C_Type)(((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).Do.M_Type_expr().Obj)).F_Kind == (byte)(5)))) {
                                ((C_Fun)(THIS.hard_link.Obj.write)).F_Is_deleting_obj = (bool)((bool)(true));
                            } 
                        } ;
                        // A loop variable whose C_For has an F_In_struct_array is rewritten into a
                        // fresh operation-6 expression, and every later check in this method works
                        // on the rewritten var_L rather than X_Left.
                        if (((((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Is_loop) && (!(AL4_system.Is_none(((C_For)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_For_.Obj)).F_In_struct_array))))) {
                            AL4_object.Object_assign_hard(ref var_L, C_Expr.New().Obj);
                            ((C_Expr)(var_L.Obj.write)).F_Operation = (byte)((byte)(6));
                            // Arg1_ weakly links the loop's struct array and Arg2_ weakly links
                            // the original X_Left. The new expression is registered in F_All_expr,
                            // which keeps it alive past this method.
                            AL4_object.Object_assign_weak(ref ((C_Expr)(var_L.Obj.write)).F_Arg1_, ((C_For)(((C_Var)(((C_Expr)(X_Left.Obj)).F_Var_arg.Obj)).F_For_.Obj)).F_In_struct_array.Obj);
                            AL4_object.Object_assign_weak(ref ((C_Expr)(var_L.Obj.write)).F_Arg2_, X_Left.Obj);
                            ((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(var_L);
                        } ;
                        // Reports error 283 when the variable belongs to a function and to a local
                        // scope other than F_Current_local. The F_has_assignments_to_fields
                        // assignment after this is overwritten rather than OR-ed, so it reflects
                        // only the most recent assignment compiled.
                        if (((!(AL4_system.Is_none(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_In_fun_))) && ((!(AL4_system.Is_none(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_In_local_))) && ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_In_local_.Obj != ((C_Fun)(THIS.hard_link.Obj)).F_Current_local.Obj))) {
                            ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[283 + C_Fun.First_localize_item_C_Fun]);
                        } ;
                        ((C_Fun)(THIS.hard_link.Obj.write)).F_has_assignments_to_fields = (bool)((((C_Expr)(var_L.Obj)).F_Operation==(byte)(7)) || ((((C_Expr)(var_L.Obj)).F_Operation==(byte)(6)) && (((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Operation==(byte)(7))) || ((((C_Expr)(var_L.Obj)).F_Operation==(byte)(5)) && (((C_Type)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_In_type_.Obj)).F_Kind == (byte)(5)))) ;
                        // Error 284 covers an operation-7 target whose Arg1_ is an operation-2
                        // call returning a kind-6 type.
                        if ((((((C_Expr)(var_L.Obj)).F_Operation==(byte)(7)) && (((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Operation==(byte)(2))) && (((C_Type)(((C_Var)(((C_Fun)(((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Fun_.Obj)).F_Result.Obj)).F_Type_.Obj)).F_Kind == (byte)(6)))) {
                            ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[284 + C_Fun.First_localize_item_C_Fun]);
                        } ;
                        {
                            // var_t2588 records whether the target's expression type has kind 6,
                            // which is the only case where a following comma is read as a BUT
                            // list.
                            var var_t2594 = ((C_Expr)(var_L.Obj)).Do.M_Type_expr();
                            var_t2588 = (bool)((bool)((((C_Type)(var_t2594.Obj)).F_Kind == (byte)(6))));
                        };
                        // M_Symbol is tried only when var_t2588 holds, so a comma is consumed only
                        // for kind-6 targets; "BUT" must then follow, and the whole statement is
                        // handed to M_assign_structure_but_list.
                        if ((var_t2588&&((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol(","))) {
                            ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Wait("BUT") ;
                            THIS.Do.M_assign_structure_but_list(var_L,X_Block);
                            return;
                        } ;
                        ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Skip_sp() ;
                        // Whitespace is skipped first so var_line_pos marks the operator's first
                        // character; the slice taken later would otherwise include leading blanks.
                        var_line_pos = (long)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos);
                        // An empty M_Next_char maps to '\0', which matches no case, so var_t2590
                        // stays false. Each case only tries the symbols that begin with that
                        // character.
                        switch ((string.IsNullOrEmpty(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char())? '\0' : ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char()[0])) {
                            case '%':
                                {
                                    if ((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char() == "%")) {
                                        var_t2590 = (bool)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("%="));
                                    } ;
                                };break;
                            case '&':
                                {
                                    if ((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char() == "&")) {
                                        // "&=" is tried before "&&="; on the text "&&=" the first
                                        // try cannot match because the second character is '&', so
                                        // the longer form is still found. The same holds for "|="
                                        // and "||=".
                                        var_t2590 = (bool)((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("&=")||((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("&&=")));
                                    } ;
                                };break;
                            case '*':
                                {
                                    if ((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char() == "*")) {
                                        var_t2590 = (bool)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("*="));
                                    } ;
                                };break;
                            case '+':
                                {
                                    if ((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char() == "+")) {
                                        var_t2590 = (bool)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("+="));
                                    } ;
                                };break;
                            case '-':
                                {
                                    if ((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char() == "-")) {
                                        var_t2590 = (bool)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("-="));
                                    } ;
                                };break;
                            case '/':
                                {
                                    if ((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char() == "/")) {
                                        var_t2590 = (bool)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("/="));
                                    } ;
                                };break;
                            case '<':
                                {
                                    if ((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char() == "<")) {
                                        // "<<" is the append operator; it is not followed by '=',
                                        // unlike the compound forms.
                                        var_t2590 = (bool)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("<<"));
                                    } ;
                                };break;
                            case '=':
                                {
                                    if ((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char() == "=")) {
                                        // A plain "=" counts only when the next symbol is not
                                        // "==", so an equality comparison is never consumed as an
                                        // assignment.
                                        var_t2590 = (bool)((!(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_symbol("=="))));
                                        var_t2590 = (bool)((var_t2590&&((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("=")));
                                    } ;
                                };break;
                            case '^':
                                {
                                    if ((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char() == "^")) {
                                        var_t2590 = (bool)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("^="));
                                    } ;
                                };break;
                            case '|':
                                {
                                    if ((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_char() == "|")) {
                                        var_t2590 = (bool)((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("|=")||((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("||=")));
                                    } ;
                                };break;
                        } ;
                        // var_s is the trimmed source text between var_line_pos and the current
                        // position, i.e. whatever operator was consumed. For example, after "+="
                        // is consumed it holds "+=", and it holds "" when nothing matched.
                        var_s = (string)(C_String_functions.M_Trim(AL4_system.Substring(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Source.get_str((Int32)((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line),(Int32)(var_line_pos),(Int32)((((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos - 1)))));
                        // var_arr is computed once and reused by the << checks below and the
                        // array-size flag.
                        var_arr = (bool)(((C_Expr)(var_L.Obj)).Do.M_Is_array());
                        // Appending with << to a non-array target whose type has kind 3 is only a
                        // warning (285), not an error.
                        if (("<<".Equals(var_s)&&((!(var_arr))&&(((C_Type)(((C_Expr)(var_L.Obj)).Do.M_Type_expr().Obj)).F_Kind == (byte)(3))))) {
                            ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4_system.Localize_str[285 + C_Fun.First_localize_item_C_Fun]);
                        } ;
                        // The read-only check is skipped entirely for << on an array target.
                        // Otherwise error 286 fires only when every one of the four nested escape
                        // conditions fails.
                        if (!(("<<".Equals(var_s)&&(var_arr)))) {
                            if (THIS.Do.M_is_read_only(var_L)) {
                                // First escape: the variable has a F_Setter_method_, the parser
                                // allows assigning to fields, and the operator is exactly "=".
                                if ((AL4_system.Is_none(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Setter_method_)) || (!(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Allow_assign_to_fields)) || (!("=".Equals(var_s)))) {
                                    // Second escape: the same test, using the F_Setter_ of the
                                    // target's function instead of the variable's setter method.
                                    if ((AL4_system.Is_none(((C_Fun)(((C_Expr)(var_L.Obj)).F_Fun_.Obj)).F_Setter_)) || (!(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Allow_assign_to_fields)) || (!("=".Equals(var_s)))) {
                                        // Third escape: inside a new-object function, a variable
                                        // whose modifier bit 1 is set may be assigned.
                                        if ((!(((C_Fun)(THIS.hard_link.Obj)).F_In_new_obj)) || (!(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Modifier.get_bool((byte)(1))))) {
                                            // Fourth escape: << onto a variable of kind-5 type
                                            // that has a "Write" function found by M_Search_fun
                                            // with argument 4.
                                            if ((!("<<".Equals(var_s))) || (((C_Type)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Type_.Obj)).F_Kind != (byte)(5)) || AL4_system.Is_none(((C_Type)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Type_.Obj)).Do.M_Search_fun("Write",(Int64)(4),false))) {
                                                ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[286 + C_Fun.First_localize_item_C_Fun]);
                                            } ;
                                        } ;
                                    } ;
                                } ;
                            } ;
                        } ;
                        // Appending to an array parameter marks it F_Has_changing_size.
                        if (((var_arr&&"<<".Equals(var_s))&&((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Is_param)) {
                            ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj.write)).F_Has_changing_size = (bool)((bool)(true));
                        } ;
                        // With no operator recognized, only two target forms are accepted. A call
                        // of operations 2–4 without F_Result becomes a call statement, and
                        // operation 11 on F_NONE_c produces nothing. Every other form falls to the
                        // default error.
                        if ((!(var_t2590))) {
                            switch ((((C_Expr)(var_L.Obj)).F_Operation))
                            {
                                // Operations 2, 3 and 4 carry F_Fun_, so F_Result tells whether
                                // the call yields a value.
                                case (byte)(2):
                                case (byte)(3):
                                case (byte)(4):
                                {
                                    // A call that has a result cannot stand alone as a statement,
                                    // so it jumps to the error branch.
                                    if ((!(AL4_system.Is_none(((C_Fun)(((C_Expr)(var_L.Obj)).F_Fun_.Obj)).F_Result)))) {
                                        goto default;
                                    } ;
                                    // The call statement is a C_Assign with only F_Source set (the
                                    // call expression) and no F_Dest. It takes the line,
                                    // identifier position and nesting level from the parser and
                                    // function.
                                    AL4_object.Object_assign_hard(ref var_A, C_Assign.New().Obj);
                                    AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, var_L.Obj);
                                    AL4_object.Object_assign_weak(ref ((C_Assign)(var_A.Obj.write)).F_Function_, THIS.hard_link.Obj);
                                    ((C_Assign)(var_A.Obj.write)).F_Line = (long)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line);
                                    ((C_Assign)(var_A.Obj.write)).F_Pos = (long)(((C_Fun)(THIS.hard_link.Obj)).F_ident_pos);
                                    ((C_Assign)(var_A.Obj.write)).F_Level = (long)(((C_Fun)(THIS.hard_link.Obj)).F_Current_level);
                                    ((C_Statement)(var_A.Obj)).Do.CONSTRUCT();
                                    // New-object operations inside the call are extracted into
                                    // X_Block first, with mode 0, so they are added before the
                                    // call statement itself.
                                    THIS.Do.M_extract_new_operations(((C_Assign)(var_A.Obj)).F_Source, X_Block, (Int64)(0));
                                    X_Block.Add(var_A) ;
                                    return;
                                }
                                // Operation 11 without an operator is accepted silently only when
                                // its F_Var_arg is the compiler's F_NONE_c; any other operation-11
                                // target falls to the error.
                                case (byte)(11):
                                {
                                    if ((((C_Expr)(var_L.Obj)).F_Var_arg.Obj != ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_NONE_c.Obj)) {
                                        goto default;
                                    } ;
                                    return;
                                }
                                // The listed codes are grouped with default because each of them,
                                // like any unlisted code such as 6 or 13, is an error when no
                                // operator follows.
                                case (byte)(0):
                                case (byte)(1):
                                case (byte)(5):
                                case (byte)(7):
                                case (byte)(8):
                                case (byte)(9):
                                case (byte)(10):
                                case (byte)(12):
                                case (byte)(14):
                                case (byte)(15):
                                default:
                                {
                                    // Error 287 quotes the next 20 characters of source. M_Fin is
                                    // then called on the parser before returning.
                                    THIS.Do.M_err(AL4_system.Localize_str[287 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next20());
                                    ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Fin() ;
                                    return;
                                }
                            } ;
                        } ;
                        // From here an operator has been consumed. This switch validates the
                        // target's operation; codes 6 and 7 match no case and pass unchanged.
                        switch ((((C_Expr)(var_L.Obj)).F_Operation))
                        {
                            case (byte)(5):
                            {
                                // Error 288 for a kind-1 loop variable of a loop that runs by
                                // range and does not iterate a struct array.
                                if ((((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Is_loop) && (((C_Type)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Type_.Obj)).F_Kind == (byte)(1)) && (THIS.Do.M_loop_by_range(((C_Expr)(var_L.Obj)).F_Var_arg)) && (AL4_system.Is_none(((C_For)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_For_.Obj)).F_In_struct_array))) {
                                    ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[288 + C_Fun.First_localize_item_C_Fun]);
                                } ;
                            };break;
                            // An operation-11 target with an operator is only allowed for
                            // F_NONE_c. Unlike the earlier switch, the error (289) does not stop
                            // compilation here.
                            case (byte)(11):
                            {
                                if ((((C_Expr)(var_L.Obj)).F_Var_arg.Obj != ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_NONE_c.Obj)) {
                                    THIS.Do.M_err(AL4_system.Localize_str[289 + C_Fun.First_localize_item_C_Fun]);
                                } ;
                            };break;
                            case (byte)(2):
                            case (byte)(3):
                            case (byte)(4):
                            {
                                // The setter checks are skipped when the called function is itself
                                // the Trap_write_ of its Trap_field variable.
                                if ((((C_Var)(((C_Fun)(((C_Expr)(var_L.Obj)).F_Fun_.Obj)).F_Trap_field.Obj)).F_Trap_write_.Obj != ((C_Expr)(var_L.Obj)).F_Fun_.Obj)) {
                                    // A function named "." that has an F_Setter_ is compiled
                                    // through M_call_setter_of_dot. Only "=" is valid with it, but
                                    // after error 290 the call is still made and the method
                                    // returns.
                                    if ((".".Equals(((C_Fun)(((C_Expr)(var_L.Obj)).F_Fun_.Obj)).F_Names.get_str((Int32)(0))) && !(AL4_system.Is_none(((C_Fun)(((C_Expr)(var_L.Obj)).F_Fun_.Obj)).F_Setter_)))) {
                                        if ((!("=".Equals(var_s)))) {
                                            ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[290 + C_Fun.First_localize_item_C_Fun]);
                                        } ;
                                        THIS.Do.M_call_setter_of_dot(var_L,X_Block);
                                        return;
                                    } else {
                                        // For a call target with no Trap_field, error 291 fires
                                        // unless the function has a setter and field assignment is
                                        // allowed, or the operator is <<.
                                        if (AL4_system.Is_none(((C_Fun)(((C_Expr)(var_L.Obj)).F_Fun_.Obj)).F_Trap_field)) {
                                            if ((AL4_system.Is_none(((C_Fun)(((C_Expr)(var_L.Obj)).F_Fun_.Obj)).F_Setter_) || (!(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Allow_assign_to_fields))) && (!("<<".Equals(var_s)))) {
                                                THIS.Do.M_err(AL4_system.Localize_str[291 + C_Fun.First_localize_item_C_Fun]);
                                            } ;
                                        } ;
                                    } ;
                                } ;
                            };break;
                            // These operation codes can never be assigned to, whatever the
                            // operator; error 292 is reported and checking continues.
                            case (byte)(0):
                            case (byte)(1):
                            case (byte)(8):
                            case (byte)(9):
                            case (byte)(10):
                            case (byte)(12):
                            case (byte)(13):
                            case (byte)(14):
                            case (byte)(15):
                            {
                                THIS.Do.M_err(AL4_system.Localize_str[292 + C_Fun.First_localize_item_C_Fun]);
                            };break;
                        } ;
                        // For <<, the parser is rewound to before the operator, and
                        // M_compile_append parses from there. F_Fix_last_dest blocks updating the
                        // last destination via M_Set_last_dest.
                        if ("<<".Equals(var_s)) {
                            ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = (long)(var_line_pos);
                            if ((!(((C_Fun)(THIS.hard_link.Obj)).F_Fix_last_dest))) {
                                THIS.Do.M_Set_last_dest(var_L,(bool)(false));
                            } ;
                            THIS.Do.M_compile_append(var_L,X_Block);
                            return;
                        } ;
                        // var_TL is recorded after any rewind decisions above, so it marks the
                        // start of the right-hand side.
                        var_TL = (long)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos) ;
                        // Inside a new-object function, "= _" means the field is initialized from
                        // the same-named field of this object's class.
                        if (("=".Equals(var_s)&&(((C_Fun)(THIS.hard_link.Obj)).F_In_new_obj&&((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next_symbol("_")))) {
                            // M_Next_symbol only peeks. If M_Ident then reads an identifier longer
                            // than "_", the else branch rewinds to var_TL, and the right side is
                            // parsed normally.
                            if (("_".Equals(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Ident()))) {
                                // Error 293 fires when the function has modifier bit 3, but the
                                // "_" assignment is still built.
                                if ((((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool((byte)(3)))) {
                                    ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[293 + C_Fun.First_localize_item_C_Fun]);
                                } ;
                                // var_V is first reset to none, then the class's field named like
                                // the first name of X_Left's variable is looked up. The extra hard
                                // count from the lookup result is dropped right after.
                                AL4_object.Object_assign_hard(ref var_V, C_Var.NoneObj_C_Var.hard_link.Obj);
                                AL4_object.Object_assign_hard(ref var_V, ((C_Type)(THIS.Do.M_Class().Obj)).Do.M_Find_field(((C_Var)(((C_Expr)(X_Left.Obj)).F_Var_arg.Obj)).F_Names.get_str((Int32)(0))).Obj);
                                var_V.Ref_dec_hard();
                                // Builds the source in two steps: an operation-5 expression
                                // reading the compiler's F_THIS_var typed as the current class,
                                // then an operation-7 expression whose Arg1_ is that and whose
                                // F_Var_arg is the field.
                                AL4_object.Object_assign_hard(ref var_l, C_Expr.New().Obj);
                                ((C_Expr)(var_l.Obj.write)).F_Operation = (byte)((byte)(5));
                                AL4_object.Object_assign_hard(ref ((C_Expr)(var_l.Obj.write)).F_Var_arg, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_THIS_var.Obj);
                                AL4_object.Object_assign_weak(ref ((C_Expr)(var_l.Obj.write)).F_Type_obj_, THIS.Do.M_Class().Obj);
                                ((C_Expr)(var_l.Obj)).F_Type_obj_.Ref_dec_weak();
                                ((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(var_l);
                                AL4_object.Object_assign_hard(ref var_operand, C_Expr.New().Obj);
                                ((C_Expr)(var_operand.Obj.write)).F_Operation = (byte)((byte)(7));
                                AL4_object.Object_assign_weak(ref ((C_Expr)(var_operand.Obj.write)).F_Arg1_, var_l.Obj);
                                AL4_object.Object_assign_hard(ref ((C_Expr)(var_operand.Obj.write)).F_Var_arg, var_V.Obj);
                                ((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(var_operand);
                                // var_AO goes back to none before receiving a new C_Assign, so its
                                // previous hard link is released by Object_assign_hard.
                                AL4_object.Object_assign_hard(ref var_AO, C_Assign.NoneObj_C_Assign.hard_link.Obj);
                                AL4_object.Object_assign_hard(ref var_AO, C_Assign.New().Obj);
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_AO.Obj.write)).F_Source, var_operand.Obj);
                                // The destination is the original X_Left, not var_L, and F_Level
                                // is fixed at 0 rather than F_Current_level.
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_AO.Obj.write)).F_Dest, X_Left.Obj);
                                AL4_object.Object_assign_weak(ref ((C_Assign)(var_AO.Obj.write)).F_Function_, THIS.hard_link.Obj);
                                ((C_Assign)(var_AO.Obj.write)).F_Level = (long)((long)(0));
                                ((C_Assign)(var_AO.Obj.write)).F_Line = (long)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line);
                                ((C_Statement)(var_AO.Obj)).Do.CONSTRUCT();
                                // The "_" initialization is complete. No type, array or
                                // compatibility checks run on this path.
                                X_Block.Add(var_AO) ;
                                return;
                            } else {
                                ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = (long)(var_TL);
                            } ;
                        } ;
                        // var_t remembers whether the variable had references before this
                        // statement. F_Used_for_w is cleared here and later set to true if it was
                        // set during right-side parsing or var_t is true.
                        var_cu2 = (long)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Count_ref) ;
                        var_t = (bool)((bool)(var_cu2 > (long)(0)));
                        ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj.write)).F_Used_for_w = (bool)((bool)(false));
                        // M_Recognize parses the right-hand side. Registering it in F_All_expr
                        // keeps it alive, and the following Ref_dec_hard drops the hard count held
                        // by the returned link.
                        AL4_object.Object_assign_hard(ref var_Right, C_Expr.M_Recognize(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj);
                        ((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(var_Right) ;
                        var_Right.Ref_dec_hard();
                        // An operation-6 target extracts new operations from the right side with
                        // mode 1; every other target uses mode 0.
                        if ((((C_Expr)(var_L.Obj)).F_Operation == (byte)(6))) {
                            THIS.Do.M_extract_new_operations(var_Right,X_Block,(Int64)(1));
                           } 
                        else {
                            THIS.Do.M_extract_new_operations(var_Right,X_Block,(Int64)(0));
                        } ;
                        C_Expr.M_Check_structure_clone_dismiss(var_Right,((C_Fun)(THIS.hard_link.Obj)).F_Parse);
                        // True when parsing the right side raised the variable's Count_ref. For
                        // example, with var_cu2 = 3 and Count_ref now 4 it is true; with 3 it
                        // stays false.
                        var_new_local_var = (bool)((bool)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Count_ref > var_cu2)) ;
                        // When the right side creates an object, error 294 names the variable if
                        // it gained references while being parsed and the creation is operation 8.
                        if ((((C_Expr)(var_Right.Obj)).Do.M_Is_new())) {
                            if ((var_new_local_var&&((C_Expr)(var_Right.Obj)).F_Operation == (byte)(8))) {
                                ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[294 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).Do.M_Whole_name());
                            } ;
                            // M_right_side_is_new_object receives var_TL so it can refer to the
                            // right side's position.
                            THIS.Do.M_right_side_is_new_object(var_L,var_Right,(Int64)(var_TL));
                            // A new object with an F_Array_ marks the variable as read and adds
                            // one to its Count_ref.
                            if ((!(AL4_system.Is_none(((C_Expr)(var_Right.Obj)).F_Array_)))) {
                                ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj.write)).F_Used_for_r = (bool)((bool)(true));
                                ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj.write)).F_Count_ref = (long)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Count_ref + 1);
                            } ;
                            // Creating into RESULT of a non-kind-6 type sets F_has_new. Error
                            // 295/296, naming the function's last name, fires unless the function
                            // has modifier bit 1 or the new object has an owner or array.
                            if (((((C_Type)(((C_Expr)(var_L.Obj)).Do.M_Type_expr().Obj)).F_Kind != (byte)(6))&&("RESULT".Equals(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Names.get_str((Int32)(0)))))) {
                                ((C_Fun)(THIS.hard_link.Obj.write)).F_has_new = (bool)((bool)(true));
                                if ((( !(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool((byte)(1))) && AL4_system.Is_none(((C_Expr)(var_Right.Obj)).F_Owned_))&&AL4_system.Is_none(((C_Expr)(var_Right.Obj)).F_Array_))) {
                                    ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[295 + C_Fun.First_localize_item_C_Fun]+" "+((C_Fun)(THIS.hard_link.Obj)).F_Names.get_str((Int32)(((C_Fun)(THIS.hard_link.Obj)).F_Names.Count - 1))+" "+AL4_system.Localize_str[296 + C_Fun.First_localize_item_C_Fun]);
                                } ;
                            } ;
                        } ;
                        {
                            // var_tn and var_rn hold the target and source types from before any
                            // rewriting. The later temporary and conversion decisions compare
                            // these saved types.
                            var var_t2596 = ((C_Expr)(var_L.Obj)).Do.M_Type_expr();
                            AL4_object.Object_assign_hard(ref var_tn, var_t2596.Obj);
                            var_tn.Ref_dec_hard();
                        };
                        {
                            var var_t2597 = ((C_Expr)(var_Right.Obj)).Do.M_Type_expr();
                            AL4_object.Object_assign_hard(ref var_rn, var_t2597.Obj);
                            var_rn.Ref_dec_hard();
                        };
                        // A temporary is needed only for a new object whose type differs from the
                        // target's type, with a target present and not of operation 11.
                        var_t2613 = (bool)(((C_Expr)(var_Right.Obj)).Do.M_Is_new());
                        if (var_t2613) {
                            var_t2613 = (bool)((bool)(((bool)(var_t2613) && ! (((var_rn.Obj == var_tn.Obj))))));
                            var_t2613 = (bool)((bool)(((bool)(var_t2613) && ! (((AL4_system.Is_none(var_L)))))));
                            var_t2613 = (bool)((bool)(((bool)(var_t2613) && ! (((((C_Expr)(var_L.Obj)).F_Operation == (byte)(11)))))));
                        } ;
                        if (var_t2613) {
                            // The temporary's name is "_temp" followed by F_temp_local, and the
                            // counter is incremented afterwards so each temporary in the function
                            // gets a distinct name.
                            AL4_object.Object_assign_hard(ref var_temp, C_Var.New().Obj);
                            ((C_Var)(var_temp.Obj.write)).F_Names.Add("_temp" + AL4_system.Str((double)((C_Fun)(THIS.hard_link.Obj)).F_temp_local)) ;
                            {
                                var var_t2599 = ((C_Expr)(var_Right.Obj)).Do.M_Type_expr();
                                AL4_object.Object_assign_weak(ref ((C_Var)(var_temp.Obj.write)).F_Type_, var_t2599.Obj);
                                ((C_Var)(var_temp.Obj)).F_Type_.Ref_dec_weak();
                            };
                            // The temporary is owned by this function with F_Line -1. It is
                            // created already counted once and written, and it is added to
                            // F_Local_var so it is declared with the other locals.
                            AL4_object.Object_assign_weak(ref ((C_Var)(var_temp.Obj.write)).F_In_fun_, THIS.hard_link.Obj);
                            ((C_Var)(var_temp.Obj.write)).F_Line = (long)((long)(-1));
                            ((C_Var)(var_temp.Obj.write)).F_Count_ref = (long)((long)(1));
                            ((C_Var)(var_temp.Obj.write)).F_Used_for_w = (bool)((bool)(true));
                            ((C_Var)(var_temp.Obj)).Do.CONSTRUCT();
                            ((C_Fun)(THIS.hard_link.Obj)).F_Local_var.Add(var_temp) ;
                            ((C_Fun)(THIS.hard_link.Obj.write)).F_temp_local = (long)(((C_Fun)(THIS.hard_link.Obj)).F_temp_local + 1);
                            // First assignment: temporary := the new-object expression. It is
                            // added to X_Block before the main assignment built later, so the
                            // object exists before it is copied.
                            AL4_object.Object_assign_hard(ref var_A, C_Assign.New().Obj);
                            AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Dest, C_Expr.New().Obj);
                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj.write)).F_Operation = (byte)((byte)(5));
                            AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj.write)).F_Var_arg, var_temp.Obj);
                            AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, var_Right.Obj);
                            ((C_Assign)(var_A.Obj.write)).F_Line = (long)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line);
                            ((C_Assign)(var_A.Obj.write)).F_Pos = (long)(((C_Fun)(THIS.hard_link.Obj)).F_ident_pos);
                            AL4_object.Object_assign_weak(ref ((C_Assign)(var_A.Obj.write)).F_Function_, THIS.hard_link.Obj);
                            ((C_Assign)(var_A.Obj.write)).F_Level = (long)(((C_Fun)(THIS.hard_link.Obj)).F_Current_level);
                            ((C_Statement)(var_A.Obj)).Do.CONSTRUCT();
                            X_Block.Add(var_A) ;
                            // The right side is replaced by an operation-5 read of the temporary,
                            // so the main assignment reads the temporary instead of the creation
                            // expression. F_Used_for_w is then finalized as described above.
                            AL4_object.Object_assign_hard(ref var_Right, C_Expr.New().Obj);
                            ((C_Expr)(var_Right.Obj.write)).F_Operation = (byte)((byte)(5));
                            AL4_object.Object_assign_hard(ref ((C_Expr)(var_Right.Obj.write)).F_Var_arg, var_temp.Obj);
                            ((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(var_Right) ;
                        } ;
                        ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj.write)).F_Used_for_w = (bool)((bool)((((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Used_for_w ? true : ((bool)(var_t))))) ;
                        // An array-valued right side gets error 297, reported at var_TL so the
                        // quoted text starts at the right side. The finally returns the parser to
                        // where it was.
                        if ((((C_Expr)(var_Right.Obj)).Do.M_Is_array())) {
                            {
                                var var_save_pos2 = ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos;
                                try {
                                    ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = (long)(var_TL);
                                    ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[297 + C_Fun.First_localize_item_C_Fun] +": " + ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next20());
                                }
                                finally {
                                    ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = (long)(var_save_pos2);
                                }
                            };
                        } ;
                        // Type inference for a plain variable target: when its expression has no
                        // type and the source type has kind 5, the variable takes the source type.
                        if ((( AL4_system.Is_none(((C_Expr)(var_L.Obj)).Do.M_Type_expr()) && ((((C_Expr)(var_L.Obj)).F_Operation == (byte)(5))&&((C_Type)(((C_Expr)(var_Right.Obj)).Do.M_Type_expr().Obj)).F_Kind == (byte)(5))))) {
                            {
                                var var_t2600 = ((C_Expr)(var_Right.Obj)).Do.M_Type_expr();
                                AL4_object.Object_assign_weak(ref ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj.write)).F_Type_, var_t2600.Obj);
                                ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Type_.Ref_dec_weak();
                            };
                        } ;
                        // Any operation-5 variable still without F_Type_ takes the source's
                        // expression type, so "x = expr" can declare x's type.
                        if ((((C_Expr)(var_L.Obj)).F_Operation == (byte)(5) && AL4_system.Is_none(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Type_))) {
                            {
                                var var_t2601 = ((C_Expr)(var_Right.Obj)).Do.M_Type_expr();
                                AL4_object.Object_assign_weak(ref ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj.write)).F_Type_, var_t2601.Obj);
                                ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Type_.Ref_dec_weak();
                            };
                        } ;
                        // A kind-1 source assigned to a kind-2 target is wrapped in an
                        // operation-12 expression. Its F_Type_obj_ is the compiler's F_TYPE_REAL,
                        // and the original right side is kept alive in var_Right3.
                        if ((((C_Type)(var_rn.Obj)).F_Kind == (byte)(1)&&((C_Type)(var_tn.Obj)).F_Kind == (byte)(2))) {
                            AL4_object.Object_assign_hard(ref var_Right3, var_Right.Obj);
                            var_save_pos = (long)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos);
                            // Owned_by(THIS.hard_link) gives the wrapper an owner, so it is not
                            // registered in F_All_expr like the other new expressions.
                            AL4_object.Object_assign_hard(ref var_Right, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                            ((C_Expr)(var_Right.Obj.write)).F_Operation = (byte)((byte)(12));
                            AL4_object.Object_assign_weak(ref ((C_Expr)(var_Right.Obj.write)).F_Arg1_, var_Right3.Obj);
                            AL4_object.Object_assign_weak(ref ((C_Expr)(var_Right.Obj.write)).F_Type_obj_, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TYPE_REAL.Obj);
                        } ;
                        // var_t2606 uses the expression's own M_Is_read_only, unlike the earlier
                        // check, which used this class's M_is_read_only.
                        var_t2606 = (bool)((bool)(((C_Expr)(var_L.Obj)).Do.M_Is_read_only()));
                        // A read-only variable with a setter method, with field assignment allowed
                        // and "=", is assigned by calling the setter with the value. The call is
                        // the destination, and the receiver is the target's Arg1_.
                        if ((var_t2606) && (!(AL4_system.Is_none(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Setter_method_))) && (((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Allow_assign_to_fields) && ("=".Equals(var_s))) {
                            AL4_object.Object_assign_hard(ref var_A, C_Assign.New().Obj);
                            AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Dest, C_Expr.New().Obj);
                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj.write)).F_Operation = (byte)((byte)(2));
                            AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj.write)).F_Fun_, ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Setter_method_.Obj);
                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj.write)).F_Items_.Add(var_Right) ;
                            AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj.write)).F_This_, ((C_Expr)(var_L.Obj)).F_Arg1_.Obj);
                            ((C_Assign)(var_A.Obj.write)).F_Line = (long)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line);
                            ((C_Assign)(var_A.Obj.write)).F_Pos = (long)(((C_Fun)(THIS.hard_link.Obj)).F_ident_pos);
                            AL4_object.Object_assign_weak(ref ((C_Assign)(var_A.Obj.write)).F_Function_, THIS.hard_link.Obj);
                            ((C_Assign)(var_A.Obj.write)).F_Level = (long)(((C_Fun)(THIS.hard_link.Obj)).F_Current_level);
                            ((C_Statement)(var_A.Obj)).Do.CONSTRUCT();
                            X_Block.Add(var_A) ;
                            return;
                        } ;
                        // The same substitution for a call target whose function has an F_Setter_.
                        // The receiver comes from F_This_, and the call's type is the setter's
                        // result type.
                        if ((var_t2606) && (!(AL4_system.Is_none(((C_Fun)(((C_Expr)(var_L.Obj)).F_Fun_.Obj)).F_Setter_))) && (((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Allow_assign_to_fields) && ("=".Equals(var_s))) {
                            AL4_object.Object_assign_hard(ref var_A, C_Assign.New().Obj);
                            AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Dest, C_Expr.New().Obj);
                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj.write)).F_Operation = (byte)((byte)(2));
                            AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj.write)).F_Fun_, ((C_Fun)(((C_Expr)(var_L.Obj)).F_Fun_.Obj)).F_Setter_.Obj);
                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj.write)).F_Items_.Add(var_Right) ;
                            AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj.write)).F_This_, ((C_Expr)(var_L.Obj)).F_This_.Obj);
                            AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj.write)).F_Type_obj_, ((C_Var)(((C_Fun)(((C_Fun)(((C_Expr)(var_L.Obj)).F_Fun_.Obj)).F_Setter_.Obj)).F_Result.Obj)).F_Type_.Obj);
                            ((C_Assign)(var_A.Obj.write)).F_Line = (long)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line);
                            ((C_Assign)(var_A.Obj.write)).F_Pos = (long)(((C_Fun)(THIS.hard_link.Obj)).F_ident_pos);
                            AL4_object.Object_assign_weak(ref ((C_Assign)(var_A.Obj.write)).F_Function_, THIS.hard_link.Obj);
                            ((C_Assign)(var_A.Obj.write)).F_Level = (long)(((C_Fun)(THIS.hard_link.Obj)).F_Current_level);
                            ((C_Statement)(var_A.Obj)).Do.CONSTRUCT();
                            X_Block.Add(var_A) ;
                            return;
                        } ;
                        // Default path: the main assignment is added to X_Block before the checks
                        // and operator handling below, which may still change its F_Source or
                        // F_Dest in place.
                        AL4_object.Object_assign_hard(ref var_A, C_Assign.New().Obj);
                        AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Dest, var_L.Obj);
                        AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, var_Right.Obj);
                        ((C_Assign)(var_A.Obj.write)).F_Line = (long)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line);
                        ((C_Assign)(var_A.Obj.write)).F_Pos = (long)(((C_Fun)(THIS.hard_link.Obj)).F_ident_pos);
                        AL4_object.Object_assign_weak(ref ((C_Assign)(var_A.Obj.write)).F_Function_, THIS.hard_link.Obj);
                        ((C_Assign)(var_A.Obj.write)).F_Level = (long)(((C_Fun)(THIS.hard_link.Obj)).F_Current_level);
                        ((C_Statement)(var_A.Obj)).Do.CONSTRUCT();
                        X_Block.Add(var_A) ;
                        // An array source must be fixed (error 298). An array target must not be
                        // fixed (299) and needs an array source (300), and a non-array target
                        // rejects an array source (301).
                        if ((((C_Expr)(var_Right.Obj)).Do.M_Is_array()&&(! (((C_Expr)(var_Right.Obj)).Do.M_Is_fixed())))) {
                            THIS.Do.M_err(AL4_system.Localize_str[298 + C_Fun.First_localize_item_C_Fun]);
                        } ;
                        if ((((C_Expr)(var_L.Obj)).Do.M_Is_array())) {
                            if ((((C_Expr)(var_L.Obj)).Do.M_Is_fixed())) {
                                THIS.Do.M_err(AL4_system.Localize_str[299 + C_Fun.First_localize_item_C_Fun]);
                            } ;
                            if ((! (((C_Expr)(var_Right.Obj)).Do.M_Is_array()))) {
                                THIS.Do.M_err(AL4_system.Localize_str[300 + C_Fun.First_localize_item_C_Fun]);
                            } ;
                           } 
                        else {
                            if ((((C_Expr)(var_Right.Obj)).Do.M_Is_array())) {
                                THIS.Do.M_err(AL4_system.Localize_str[301 + C_Fun.First_localize_item_C_Fun]);
                            } ;
                        } ;
                        // When the variable's constant value is "NONE", a kind-6 source is an
                        // error (302). Otherwise the source type is reconciled with the
                        // destination type.
                        if (("NONE".Equals(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Constant_value))) {
                            if ((((C_Type)(((C_Expr)(var_Right.Obj)).Do.M_Type_expr().Obj)).F_Kind == (byte)(6))) {
                                THIS.Do.M_err(AL4_system.Localize_str[302 + C_Fun.First_localize_item_C_Fun]);
                            } ;
                           } 
                        else {
                            // A kind-5 source assigned to a destination whose type names lack "{}"
                            // has its F_Type_obj_ set to the destination's type.
                            if ((((C_Type)(((C_Expr)(var_Right.Obj)).Do.M_Type_expr().Obj)).F_Kind == (byte)(5)) && (((C_Type)(((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj)).Do.M_Type_expr().Obj)).F_Names.IndexOf("{}") < 0)) {
                                AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Type_obj_, ((C_Expr)(((C_Assign)(var_A.Obj)).F_Dest.Obj)).Do.M_Type_expr().Obj);
                                ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj)).F_Type_obj_.Ref_dec_weak();
                               } 
                            else {
                                // When the two type kinds differ, error 303 is reported, quoting
                                // the text at var_save_pos. The parser position is restored in
                                // finally.
                                if ((((C_Type)(((C_Expr)(var_Right.Obj)).Do.M_Type_expr().Obj)).F_Kind != (byte)(((C_Type)(((C_Expr)(var_L.Obj)).Do.M_Type_expr().Obj)).F_Kind))) {
                                    var_ln = (byte)((byte)(((C_Type)(((C_Expr)(var_L.Obj)).Do.M_Type_expr().Obj)).F_Kind)) ;
                                    var_rhs = (byte)((byte)(((C_Type)(((C_Expr)(var_Right.Obj)).Do.M_Type_expr().Obj)).F_Kind)) ;
                                    if ((! (((var_ln == (byte)(1)) && (var_rhs == (byte)(1))) || ((var_ln == (byte)(2)) && (var_rhs == (byte)(2)))))) {
                                        long var_save_pos3 = (long)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos) ;
                                        try {
                                            ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = (long)(var_save_pos);
                                            THIS.Do.M_err(AL4_system.Localize_str[303 + C_Fun.First_localize_item_C_Fun] +": " + ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next20());
                                        }
                                        finally {
                                            ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = (long)(var_save_pos3);
                                        }
                                    } ;
                                   } 
                                else {
                                    // With equal kinds, kind-6 types must be the same type object.
                                    // Error 304 names both as "Class.Type and Class.Type".
                                    if ((((C_Type)(((C_Expr)(var_Right.Obj)).Do.M_Type_expr().Obj)).F_Kind == (byte)(6) && (((C_Expr)(var_Right.Obj)).Do.M_Type_expr().Obj != ((C_Expr)(var_L.Obj)).Do.M_Type_expr().Obj))) {
                                        long var_save_pos4 = (long)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos) ;
                                        try {
                                            ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = (long)(var_save_pos);
                                            THIS.Do.M_err(AL4_system.Localize_str[304 + C_Fun.First_localize_item_C_Fun] +": " + ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Next20() + ", " + ((C_Type)(((C_Type)(((C_Expr)(var_L.Obj)).Do.M_Type_expr().Obj)).F_In_class_.Obj)).Do.M_Whole_name() + "." + ((C_Type)(((C_Expr)(var_L.Obj)).Do.M_Type_expr().Obj)).Do.M_Whole_name() + " and " + ((C_Type)(((C_Type)(((C_Expr)(var_Right.Obj)).Do.M_Type_expr().Obj)).F_In_class_.Obj)).Do.M_Whole_name() + "." + ((C_Type)(((C_Expr)(var_Right.Obj)).Do.M_Type_expr().Obj)).Do.M_Whole_name());
                                        }
                                        finally {
                                            ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = (long)(var_save_pos4);
                                        }
                                    } ;
                                } ;
                            } ;
                        } ;
                        // In a function with modifier bit 1, every assignment to RESULT is
                        // recorded in F_Assignments_to_RESULT.
                        if ((("RESULT".Equals(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Names.get_str((Int32)(0)))&&((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool((byte)(1))))) {
                            ((C_Fun)(THIS.hard_link.Obj.write)).F_Assignments_to_RESULT.Add(var_A) ;
                        } ;
                        // Compound operators rewrite the source as M_binary(target, code, right):
                        // += 1, -= 2, *= 3, /= 4, %= 5, &= 6, |= 7, ^= 8, &&= 9, ||= 10. The hard
                        // count from M_binary's returned link is dropped afterwards.
                        switch (var_s)
                        {
                            case "+=":
                            {
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, THIS.Do.M_binary(var_L,(byte)(1),var_Right).Obj);
                                ((C_Assign)(var_A.Obj)).F_Source.Ref_dec_hard();
                            };break;
                            case "-=":
                            {
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, THIS.Do.M_binary(var_L,(byte)(2),var_Right).Obj);
                                ((C_Assign)(var_A.Obj)).F_Source.Ref_dec_hard();
                            };break;
                            case "*=":
                            {
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, THIS.Do.M_binary(var_L,(byte)(3),var_Right).Obj);
                                ((C_Assign)(var_A.Obj)).F_Source.Ref_dec_hard();
                            };break;
                            case "/=":
                            {
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, THIS.Do.M_binary(var_L,(byte)(4),var_Right).Obj);
                                ((C_Assign)(var_A.Obj)).F_Source.Ref_dec_hard();
                            };break;
                            case "%=":
                            {
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, THIS.Do.M_binary(var_L,(byte)(5),var_Right).Obj);
                                ((C_Assign)(var_A.Obj)).F_Source.Ref_dec_hard();
                            };break;
                            case "&=":
                            {
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, THIS.Do.M_binary(var_L,(byte)(6),var_Right).Obj);
                                ((C_Assign)(var_A.Obj)).F_Source.Ref_dec_hard();
                            };break;
                            case "&&=":
                            {
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, THIS.Do.M_binary(var_L,(byte)(9),var_Right).Obj);
                                ((C_Assign)(var_A.Obj)).F_Source.Ref_dec_hard();
                            };break;
                            case "|=":
                            {
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, THIS.Do.M_binary(var_L,(byte)(7),var_Right).Obj);
                                ((C_Assign)(var_A.Obj)).F_Source.Ref_dec_hard();
                            };break;
                            case "||=":
                            {
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, THIS.Do.M_binary(var_L,(byte)(10),var_Right).Obj);
                                ((C_Assign)(var_A.Obj)).F_Source.Ref_dec_hard();
                            };break;
                            case "^=":
                            {
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, THIS.Do.M_binary(var_L,(byte)(8),var_Right).Obj);
                                ((C_Assign)(var_A.Obj)).F_Source.Ref_dec_hard();
                            };break;
                            // Plain "=" finishes here and returns, except for an operation-11
                            // target on F_NONE_c, which breaks out of the switch without the
                            // compatibility check.
                            case "=":
                            {
                                // Error 305 for assigning the value of a call to a function
                                // without F_Result, unless that function has modifier bit 19.
                                if ((!(AL4_system.Is_none(var_L))) && (((C_Expr)(var_Right.Obj)).F_Operation == (byte)(2)) && (AL4_system.Is_none(((C_Fun)(((C_Expr)(var_Right.Obj)).F_Fun_.Obj)).F_Result)) && (!(((C_Fun)(((C_Expr)(var_Right.Obj)).F_Fun_.Obj)).F_Modifiers.get_bool((byte)(19))))) {
                                    THIS.Do.M_err(AL4_system.Localize_str[305 + C_Fun.First_localize_item_C_Fun]);
                                } ;
                                if (!((((C_Expr)(var_L.Obj)).F_Operation == (byte)(11)) && (((C_Expr)(var_L.Obj)).F_Var_arg.Obj == ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_NONE_c.Obj))) {
                                    // Traps are provided on the assigned variable for operations 7
                                    // and 5, and on Arg1_'s variable for operation 6.
                                    if (AL4_system.ArrayContains(new byte[]{(byte)(7),(byte)(5)}, ((C_Expr)(var_L.Obj)).F_Operation)) {
                                        {
                                            ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).Do.M_Provide_traps();
                                        };
                                       } 
                                    else {
                                        if (((C_Expr)(var_L.Obj)).F_Operation == (byte)(6)) {
                                            ((C_Var)(((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj)).Do.M_Provide_traps();
                                        } ;
                                    } ;
                                    // With debugging or test values on, a field write through a
                                    // Trap_write_ becomes a call to that trap with the value.
                                    // F_Dest is cleared, so the C_Assign only runs the call, and
                                    // the trap's F_Usage_count goes up by one.
                                    if ((((((C_Expr)(var_L.Obj)).F_Operation == (byte)(7)) && ( !(AL4_system.Is_none(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Trap_write_))&& ! (((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool((byte)(19))))))) {
                                        if ((((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Debugging || ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TEST_value)) {
                                            AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, C_Expr.New().Obj);
                                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Operation = (byte)((byte)(2));
                                            AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Fun_, ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj);
                                            AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_This_, ((C_Expr)(var_L.Obj)).F_Arg1_.Obj);
                                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Items_.Add(var_Right) ;
                                            ((C_Fun)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj.write)).F_Usage_count = (long)(((C_Fun)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj)).F_Usage_count + 1);
                                            AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                                        } ;
                                    } ;
                                    // Same trap rewrite for a plain variable, using the target's
                                    // F_This_ as the receiver.
                                    if ((((((C_Expr)(var_L.Obj)).F_Operation == (byte)(5)) && ( !(AL4_system.Is_none(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Trap_write_))&& ! (((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool((byte)(19))))))) {
                                        if ((((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Debugging || ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TEST_value)) {
                                            AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, C_Expr.New().Obj);
                                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Operation = (byte)((byte)(2));
                                            AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Fun_, ((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj);
                                            AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_This_, ((C_Expr)(var_L.Obj)).F_This_.Obj);
                                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Items_.Add(var_Right) ;
                                            ((C_Fun)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj.write)).F_Usage_count = (long)(((C_Fun)(((C_Var)(((C_Expr)(var_L.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj)).F_Usage_count + 1);
                                            AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                                        } ;
                                    } ;
                                    // For an operation-6 target, the trap belongs to Arg1_'s
                                    // variable and receives two items in order: the index
                                    // expression Arg2_, then the value.
                                    if ((((((C_Expr)(var_L.Obj)).F_Operation == (byte)(6)) && ( !(AL4_system.Is_none(((C_Var)(((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj)).F_Trap_write_))&& ! (((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool((byte)(19))))))) {
                                        if ((((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Debugging || ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TEST_value)) {
                                            AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, C_Expr.New().Obj);
                                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Operation = (byte)((byte)(2));
                                            AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Fun_, ((C_Var)(((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj);
                                            AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_This_, ((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Arg1_.Obj);
                                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Items_.Add(((C_Expr)(var_L.Obj)).F_Arg2_) ;
                                            ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Items_.Add(var_Right) ;
                                            ((C_Fun)(((C_Var)(((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj.write)).F_Usage_count = (long)(((C_Fun)(((C_Var)(((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj)).F_Usage_count + 1);
                                            AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                                        } ;
                                    } ;
                                    // M_Assign_check_compat checks the target against var_Right,
                                    // which is the original value even when a trap call has
                                    // replaced F_Source.
                                    THIS.Do.M_Assign_check_compat(var_L,var_Right);
                                    return;
                                } ;
                            };break;
                            // Any other consumed operator text, such as an unexpected slice, is
                            // reported as error 306 with the text in brackets.
                            default:
                            {
                                THIS.Do.M_err(AL4_system.Localize_str[306 + C_Fun.First_localize_item_C_Fun] +": [" + var_s + "]");
                                return;
                            }
                        } ;
                        // Compound assignments are checked against the rewritten F_Source (the
                        // binary expression) rather than the bare right side.
                        if (!((((C_Expr)(var_L.Obj)).F_Operation == (byte)(11)) && (((C_Expr)(var_L.Obj)).F_Var_arg.Obj == ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_NONE_c.Obj))) {
                           THIS.Do.M_Assign_check_compat(var_L, ((C_Assign)(var_A.Obj)).F_Source) ;
                        } ;
                        {
                            // Both F_Type_obj_ links are saved, set to none for the descent check,
                            // and restored in nested finally blocks, so any override assigned
                            // above is back afterwards.
                            Ref_obj var_sti = C_Type.NoneObj_C_Type.hard_link ;
                            AL4_object.Object_assign_hard(ref var_sti, ((C_Expr)(var_L.Obj)).F_Type_obj_.Obj);
                            try {
                                AL4_object.Object_assign_weak(ref ((C_Expr)(var_L.Obj.write)).F_Type_obj_, C_Type.NoneObj_C_Type.hard_link.Obj);
                                {
                                    Ref_obj var_stil = C_Type.NoneObj_C_Type.hard_link ;
                                    AL4_object.Object_assign_hard(ref var_stil, ((C_Expr)(var_Right.Obj)).F_Type_obj_.Obj);
                                    try {
                                        AL4_object.Object_assign_weak(ref ((C_Expr)(var_Right.Obj.write)).F_Type_obj_, C_Type.NoneObj_C_Type.hard_link.Obj);
                                        // Between two kind-5 types, and unless the source's
                                        // variable is the NONE constant, the source type must
                                        // descend from the target type according to M_Is_descend
                                        // (error 307).
                                        if (((((C_Type)(((C_Expr)(var_L.Obj)).Do.M_Type_expr().Obj)).F_Kind == (byte)(5)) && (((C_Type)(((C_Expr)(var_Right.Obj)).Do.M_Type_expr().Obj)).F_Kind == (byte)(5))) && (!("NONE".Equals(((C_Var)(((C_Expr)(var_Right.Obj)).F_Var_arg.Obj)).F_Constant_value)))) {
                                            if ((! (((C_Type)(((C_Expr)(var_Right.Obj)).Do.M_Type_expr().Obj)).Do.M_Is_descend(((C_Expr)(var_L.Obj)).Do.M_Type_expr(),(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse)))))) {
                                                THIS.Do.M_err(AL4_system.Localize_str[307 + C_Fun.First_localize_item_C_Fun]);
                                            } ;
                                        } ;
                                    }
                                    finally {
                                        AL4_object.Object_assign_weak(ref ((C_Expr)(var_Right.Obj.write)).F_Type_obj_, var_stil.Obj);
                                    }
                                };
                            }
                            finally {
                                AL4_object.Object_assign_weak(ref ((C_Expr)(var_L.Obj.write)).F_Type_obj_, var_sti.Obj);
                            }
                        };
                        // Compound assignments to an indexed target with a write trap get the same
                        // trap call as plain "=". The call's value argument is the raw right side,
                        // not the combined binary expression.
                        if ((((((C_Expr)(var_L.Obj)).F_Operation == (byte)(6)) && ( !(AL4_system.Is_none(((C_Var)(((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj)).F_Trap_write_))&& ! (((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool((byte)(19))))))) {
                            if ((((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Debugging || ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TEST_value)) {
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Source, C_Expr.New().Obj);
                                ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Operation = (byte)((byte)(2));
                                AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Fun_, ((C_Var)(((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj);
                                AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_This_, ((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Arg1_.Obj);
                                ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Items_.Add(((C_Expr)(var_L.Obj)).F_Arg2_) ;
                                ((C_Expr)(((C_Assign)(var_A.Obj)).F_Source.Obj.write)).F_Items_.Add(var_Right) ;
                                ((C_Fun)(((C_Var)(((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj.write)).F_Usage_count = (long)(((C_Fun)(((C_Var)(((C_Expr)(((C_Expr)(var_L.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj)).F_Trap_write_.Obj)).F_Usage_count + 1);
                                AL4_object.Object_assign_hard(ref ((C_Assign)(var_A.Obj.write)).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                            } ;
                        } ;
                    }
                    finally {
                        // Restores the previous F_Assign_target on every exit from the block,
                        // including returns and exceptions.
                        AL4_object.Object_assign_hard(ref ((C_Fun)(THIS.hard_link.Obj.write)).F_Assign_target, var_sa.Obj);
                    }
                };
                // Reached only by the paths that did not return earlier. A warning (308) fires
                // when the assignment's source and destination are the same expression object.
                if ((((C_Assign)(var_A.Obj)).F_Source.Obj == ((C_Assign)(var_A.Obj)).F_Dest.Obj)) {
                    ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4_system.Localize_str[308 + C_Fun.First_localize_item_C_Fun]) ;
                } ;
            }
            catch (System.OutOfMemoryException e)
            {
                // Out-of-memory is reported once, then rethrown to outer levels while
                // Recursion_counter is above 1; at the outermost level the method just returns.
                AL4_system.Any_exception((Exception) e) ;
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                } else {
                    return;
                };
            }
            finally {
                // Releases the hard counts the locals hold, whichever path was taken. Objects that
                // are still needed stay alive through X_Block, F_All_expr or F_Local_var.
                var_L.Ref_dec_hard();
                var_A.Ref_dec_hard();
                var_V.Ref_dec_hard();
                var_l.Ref_dec_hard();
                var_operand.Ref_dec_hard();
                var_AO.Ref_dec_hard();
                var_Right.Ref_dec_hard();
                var_tn.Ref_dec_hard();
                var_rn.Ref_dec_hard();
                var_temp.Ref_dec_hard();
                var_Right3.Ref_dec_hard();
            }
        }
    }
}
