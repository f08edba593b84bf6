/*
 * Parses and evaluates the restrictions placed on a function call's parameters. Each restriction
 * names a parameter and tests the argument expression passed for it (X_E, indexed like F_Param)
 * with IS CONST, a relation, a range, a value list or sets of named constants.
 * M_conditional_restrict_param reads "cond, AND cond ... THEN" and passes the combined outcome to
 * M_restrict_param, which checks the following restriction with F_actually_restrict set to that
 * outcome and reports an error if the restriction fails. M_check_single_restriction parses one
 * condition with its ", OR" alternatives and hands the tests to M_check_relation and
 * M_check_single_IN_list, which use the helpers for reals, set names, integer ranges and named
 * integer constants. All parsing moves one shared parser (F_Parse) forward in order. Errors are
 * placed at F_line_restr by swapping the parser's F_Line and restoring it in finally blocks.
 */
using AL4;
using System;

namespace AL4_project
{
    public partial class Methods_C_Fun : Methods_AL4_object
    {
        // M_conditional_restrict_param() // Body

        public virtual void M_conditional_restrict_param(ArrayObjHard X_E)
        {
            var Or_results = false;
            var i = 0L;
            var Last1 = 0L;
            // The result starts as the first condition's outcome, and any later condition that
            // fails sets it false, so the result is the AND of all the conditions.
            Or_results = THIS.Do.M_check_single_restriction(X_E);
            Last1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
            // The loop counter is never read. The range from the current position to M_Last only
            // caps the number of passes, and each pass handles one ", AND condition".
            for (i = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; i <= Last1; i++)
            {
                // The shared activity counter is decremented on every pass, and
                // check_long_operation runs once it drops below zero. The same pattern appears in
                // every loop here.
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    AL4_system.check_long_operation();

                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(",");
                // M_check_single_restriction stops just before a comma that is not followed by OR,
                // so that comma is taken here. The chain goes on only when AND follows it, and any
                // other word ends the conjunction.
                if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("AND"))
                    break;

                // Conditions after a failed one are still parsed, which keeps the parser moving
                // toward THEN.
                if (!THIS.Do.M_check_single_restriction(X_E))
                    Or_results = false;

            }
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("THEN");
            // Example: with "A > 0, AND B IS CONST THEN ...", an argument of 5 for A and an
            // operation code of 11 for B's argument give true, so the restriction after THEN is
            // enforced. If either condition fails, it is parsed without being enforced.
            THIS.Do.M_restrict_param(X_E, Or_results);

        }

        // M_restrict_param() // Body

        public virtual void M_restrict_param(ArrayObjHard X_E, bool X_A)
        {
            // The previous flag is restored in the outer finally, so later checks see it unchanged
            // even when an error escapes.
            var oldF_actually_restrict = ((C_Fun)THIS.hard_link.Obj).F_actually_restrict;
            try
            {
                ((C_Fun)THIS.hard_link.Obj.write).F_actually_restrict = X_A;
                var Save_pos = 0L;
                var Is_ok = false;
                var parsed_text = "";
                // Save_pos marks where the restriction text starts, so a failure message can quote
                // it.
                Save_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                // With the flag set to X_A, the operation-code errors inside
                // M_check_single_restriction are raised only when the condition held.
                Is_ok = THIS.Do.M_check_single_restriction(X_E);
                // A restriction is an error only when its condition was met (X_A) and the check
                // failed.
                if (X_A && !Is_ok)
                {
                    // The position after the check is kept, so parsing resumes after the
                    // restriction once the quoted text has been read.
                    var oldF_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                    try
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = Save_pos;
                        // Rewinding to Save_pos makes M_Next20 return text from the start of the
                        // restriction, and that text is appended to the message.
                        parsed_text = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20();
                        // The error is reported at F_line_restr, and the parser's own line is
                        // restored afterwards.
                        var oldF_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                        try
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_line_restr;
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[65 + C_Fun.First_localize_item_C_Fun] + ": " + parsed_text);
                        }
                        finally
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = oldF_Line;
                        }
                    }
                    finally
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = oldF_Pos;
                    }
                }
            }
            finally
            {
                ((C_Fun)THIS.hard_link.Obj.write).F_actually_restrict = oldF_actually_restrict;
            }

        }

        // M_check_single_restriction(!) // Body

        public virtual bool M_check_single_restriction(ArrayObjHard X_E)
        {
            var Result = false;
            var N = "";
            var P = C_Var.NoneObj_C_Var.hard_link;
            var i = 0L;
            var Index = 0L;
            var Index_obj = C_Var.NoneObj_C_Var.hard_link;
            var Or_results = false;
            var Last1 = 0L;
            var Rel = "";
            var Is_set = false;
            var i_post3 = 0L;
            try
            {
                // The identifier is matched against the names in each parameter's F_Names. The
                // first parameter that lists it stops the search, and its position Index selects
                // the matching argument in X_E.
                N = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
                for (i = 0, i_post3 = ((C_Fun)THIS.hard_link.Obj).F_Param.Count; i < i_post3; i++)
                {
                    // P holds each parameter in turn. P and Index_obj are released in the finally
                    // block on every exit path.
                    AL4_object.Object_assign_hard(ref P, ((C_Fun)THIS.hard_link.Obj).F_Param.get_obj((int)i).Obj);

                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        AL4_system.check_long_operation();

                    if (((C_Var)P.Obj).F_Names.IndexOf(N) >= 0)
                    {
                        Index = i;
                        AL4_object.Object_assign_hard(ref Index_obj, P.Obj);
                        break;
                    }
                }
                // Index_obj stays the none object when no parameter carries the name, and that
                // case is reported with the name in front of the message.
                if (AL4_system.Is_none(Index_obj))
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(N + " " + AL4_system.Localize_str[66 + C_Fun.First_localize_item_C_Fun]);

                // This is the IS form: both "IS CONSTANT" and "IS CONST" are accepted.
                if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("IS"))
                {
                    if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("CONSTANT"))
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("CONST");

                    // An argument whose expression has operation code 11 passes. Otherwise the
                    // result is false, and when the restriction is enforced an error naming the
                    // parameter and the argument's operation is raised at F_line_restr.
                    if (((C_Expr)X_E.get_obj((int)Index).Obj).F_Operation == 11)
                    {
                        Result = true;
                        return Result;
                    }
                    if (((C_Fun)THIS.hard_link.Obj).F_actually_restrict)
                    {
                        var oldF_Line1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                        try
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_line_restr;
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[67 + C_Fun.First_localize_item_C_Fun]
                                + " " + N + " " + AL4_system.Localize_str[68 + C_Fun.First_localize_item_C_Fun]
                                + " (" + C_Expr.Names_E_operation[((C_Expr)X_E.get_obj((int)Index).Obj).F_Operation] + ")");
                        }
                        finally
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = oldF_Line1;
                        }
                    }
                    return Result;
                }
                // Or_results carries the outcome of the earlier alternatives of an ", OR" chain
                // and is ORed into each new one.
                Or_results = false;
                var F_PosCopy = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                var parserLast = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
                Last1 = parserLast;
                // The counter only caps the number of passes. Each pass reads one relation or one
                // IN clause.
                for (i = F_PosCopy; i <= Last1; i++)
                {
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        AL4_system.check_long_operation();

                    // The two-character operators are tried before "<" and ">", so that "<=" and
                    // ">=" are not read as "<" or ">" followed by "=".
                    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("<="))
                        Rel = "<=";
                    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(">="))
                        Rel = ">=";
                    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("<"))
                        Rel = "<";
                    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(">"))
                        Rel = ">";
                    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("!="))
                        Rel = "!=";
                    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("=="))
                        Rel = "==";


                    // An empty Rel means no relation operator was found, so the clause must be an
                    // IN form, with or without FLAGS.
                    if (!"".Equals(Rel))
                    {
                        // When the restriction is enforced, a relation on an argument whose
                        // operation code is not 11 is reported, and the relation is still
                        // evaluated.
                        if (((C_Fun)THIS.hard_link.Obj).F_actually_restrict && ((C_Expr)X_E.get_obj((int)Index).Obj).F_Operation != 11)
                            THIS.Do.M_error_param_not_const(N, C_Expr.Names_E_operation[((C_Expr)X_E.get_obj((int)Index).Obj).F_Operation], ((C_Fun)THIS.hard_link.Obj).F_line_restr);
                        // Example: for "N < 5, OR N > 10" with argument 12, the first pass gives
                        // 12 < 5, false, and Or_results becomes false. The second pass gives false
                        // || 12 > 10, true.
                        Result = Or_results || THIS.Do.M_check_relation(Index_obj, X_E.get_obj((int)Index), Rel);
                    }
                    else
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("IN");
                        // FLAGS is passed on as X_Any and skips the operation-code check below.
                        if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("FLAGS"))
                            Is_set = true;
                        if (!Is_set && ((C_Fun)THIS.hard_link.Obj).F_actually_restrict && ((C_Expr)X_E.get_obj((int)Index).Obj).F_Operation != 11)
                            THIS.Do.M_error_param_not_const(N, C_Expr.Names_E_operation[((C_Expr)X_E.get_obj((int)Index).Obj).F_Operation], ((C_Fun)THIS.hard_link.Obj).F_line_restr);
                        Result = Or_results || THIS.Do.M_check_single_IN_list(Index_obj, X_E.get_obj((int)Index), Is_set);
                    }

                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                    // When no comma follows, the condition is complete.
                    if (!",".Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))
                        return Result;

                    // M_Symbol(",") consumes the comma even when OR does not follow. In that case
                    // the position is put back before the comma, so the caller can read ", AND".
                    var SaveF_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                    var symbOrResult = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")
                            && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("OR");

                    if (symbOrResult)
                        Or_results = Result;
                    else
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = SaveF_Pos;
                        return Result;
                    }
                }
                // This return is reached only when the cap on passes runs out.
                return Result;
            }
            finally
            {
                P.Ref_dec_hard();
                Index_obj.Ref_dec_hard();
            }
        }

        // M_error_param_not_const() // Body

        public virtual void M_error_param_not_const(string X_N, string X_OName, long X_Line_restr)
        {
            // The parser line is set to X_Line_restr so the message points at the restriction. The
            // finally block restores it even if M_Err throws.
            var save = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            try
            {
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = X_Line_restr;
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[69 + C_Fun.First_localize_item_C_Fun] + " " + X_N
                    + " " + AL4_system.Localize_str[70 + C_Fun.First_localize_item_C_Fun]
                    + " (" + X_OName + ")");
            }
            finally
            {
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = save;
            }
        }

        // M_check_relation() // Body

        public virtual bool M_check_relation(Ref_obj X_P, Ref_obj X_E, string X_Rel)
        {
            var Result = false;
            var U1 = 0d;
            var U2 = 0d;
            var I1 = 0L;
            var I2 = 0L;
            // Kind 2 compares reals: the argument's F_Real_c against the value read by
            // M_real_value. "==" and "!=" are reported as errors for this kind and leave Result
            // false.
            if (((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind == 2)
            {
                U1 = ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Real_c;
                U2 = THIS.Do.M_real_value();
                switch (@X_Rel)
                {
                    case "<":
                        Result = U1 < U2; break;
                    case "<=":
                        Result = U1 <= U2; break;
                    case ">":
                        Result = U1 > U2; break;
                    case ">=":
                        Result = U1 >= U2; break;
                    case "==":
                    case "!=":
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[71 + C_Fun.First_localize_item_C_Fun]);
                        break;
                }
                return Result;
            }
            // Kind 1 compares integers and supports all six operators. Example: an argument
            // F_Int_c of 7 with "<= 10" gives I1 = 7 and I2 = 10, so the result is true. Any other
            // kind is reported with its kind name and the operator, and the result is false.
            if (((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind == 1)
            {
                I1 = ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c;
                I2 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer();
                switch (@X_Rel)
                {
                    case "<":
                        Result = I1 < I2; break;
                    case "<=":
                        Result = I1 <= I2; break;
                    case ">":
                        Result = I1 > I2; break;
                    case ">=":
                        Result = I1 >= I2; break;
                    case "==":
                        Result = I1 == I2; break;
                    case "!=":
                        Result = I1 != I2; break;
                }
                return Result;
            }
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[72 + C_Fun.First_localize_item_C_Fun] + " "
                + C_Type.Names_E_kind_type[((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind] + " " + AL4_system.Localize_str[73 + C_Fun.First_localize_item_C_Fun] + ": '"
                + X_Rel + "'");
            return Result;
        }

        // M_check_single_IN_list() // Body
        public virtual bool M_check_single_IN_list(Ref_obj X_P, Ref_obj X_E, bool X_Any)
        {
            var Result = false;
            var Names = new DynAStr();
            var Ptype = C_Type.NoneObj_C_Type.hard_link;

            var Slist = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
            var S = "";
            var R1 = 0.0D;
            var R = 0.0D;
            var R2 = 0.0D;
            var Num = 0L;
            var i = 0L;
            var is_set = false;
            var P = 0L;
            var Nn = C_Var.NoneObj_C_Var.hard_link;
            var N = "";
            var Enum_item = C_Var.NoneObj_C_Var.hard_link;
            var S_obj = "";
            var i_post = 0L;
            var Last1 = 0L;
            var Range_checked = false;
            try
            {
                // For kind 1 or 3, an opening "{" selects sets of named constants. "{a, b}" looks
                // the sets up in the class's type, while "{T}.{a, b}" first resolves T as a type
                // and looks the sets up there.
                if (AL4_system.ArrayContains(new byte[] { 1, 3 }, ((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind)
                    && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("{"))
                {
                    Names.Delete_range(0, int.MaxValue);
                    // The names come back wrapped in braces, such as "{a}", which is the form
                    // passed to M_Find_type and M_Find_set_of_constants.
                    THIS.Do.M_collect_set_names(Names);
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");

                    AL4_object.Object_assign_hard(ref Ptype, THIS.Do.M_Class().Obj); Ptype.Ref_dec_hard();
                    // Only a single name followed by "." is treated as a type qualifier. The
                    // collected names are then replaced by the sets listed in the second brace
                    // list.
                    if (Names.Count == 1 && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("."))
                    {
                        AL4_object.Object_assign_hard(ref Ptype, ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_type(Names.get_str(0)).Obj); Ptype.Ref_dec_hard();

                        Names.Clear();
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("{");
                        THIS.Do.M_collect_set_names(Names);
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");
                    }

                    Slist.Delete_range(0, int.MaxValue);
                    for (i = 0, i_post = Names.Count; i < i_post; i++)
                    {
                        S = Names.get_str((int)i);

                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                            AL4_system.check_long_operation();

                        // One set is added per name. M_check_const_in_sets then tests the argument
                        // against all of them, with X_Any passed through.
                        Slist.Add(((C_Type)Ptype.Obj).Do.M_Find_set_of_constants(S));
                    }
                    Result = C_Fun.M_check_const_in_sets(X_E, Slist, X_Any);
                    return Result;
                }
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("[");
                // Every other case uses "[...]". Reals allow only an inclusive range "[R1 TO R2]",
                // and an argument whose type is not kind 2 is read from F_Int_c and widened to
                // double. Example: "[0.5 TO 2]" with an integer argument of 1 gives R = 1, so the
                // result is true.
                if (((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind == 2)
                {
                    R1 = THIS.Do.M_real_value();
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("TO");
                    R2 = THIS.Do.M_real_value();
                    R = ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 2 ? ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Real_c : ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c;
                    Result = R >= R1 && R <= R2;
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
                    return Result;
                }
                // Otherwise comma-separated items are read. Result becomes true when any item
                // matches and is never reset.
                Num = 0;
                Last1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
                for (i = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; i <= Last1; i++)
                {
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        AL4_system.check_long_operation();

                    Num++;
                    switch (((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind)
                    {
                        // Kind 0 items are TRUE or FALSE, compared with whether the argument's
                        // F_Int_c is nonzero.
                        case 0:
                            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("TRUE"))
                                is_set = true;
                            else
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("FALSE");
                            if ((((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c != 0) == is_set)
                                Result = true;
                            break;
                        case 1:
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                            // The Length check is needed because String.IndexOf returns 0 for an
                            // empty string, which would otherwise count as a digit at the end of
                            // the text. Items that start with a sign or digit are numbers, and the
                            // rest are named integer constants.
                            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char().Length > 0
                                && "-+0123456789".IndexOf(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) >= 0)
                                P = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer();
                            else
                            {
                                AL4_object.Object_assign_hard(ref Nn, THIS.Do.M_find_int_const().Obj); Nn.Ref_dec_hard();
                                P = ((C_Var)Nn.Obj).F_Int_c;
                            }
                            // "P TO N2" is an inclusive range checked by M_check_int_range. After
                            // a range the list is closed, so nothing may follow a range inside the
                            // brackets.
                            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("TO"))
                            {
                                Result = Result || THIS.Do.M_check_int_range(P, ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c);
                                Range_checked = true;
                                break;
                            }
                            // Without FLAGS an item matches by equality. With FLAGS it matches
                            // through M_number_present_in_flags.
                            if (!X_Any && P == ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c)
                                Result = true;
                            if (X_Any && C_Fun.M_number_present_in_flags(P, X_E))
                                Result = true;
                            break;
                        // Enum items are written in quotes, and the quotes are put back around the
                        // identifier before the lookup. The argument's F_Int_c is then compared
                        // with the item's.
                        case 4:
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
                            N = "'" + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident() + "'";
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
                            AL4_object.Object_assign_hard(ref Enum_item, ((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).Do.M_Find_enum_item(N).Obj); Enum_item.Ref_dec_hard();
                            if (((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c == ((C_Var)Enum_item.Obj).F_Int_c)
                                Result = true;
                            break;
                        // String items are read by M_Scan_string_const and must equal the
                        // argument's F_Str_c exactly, using ordinal, case-sensitive String.Equals.
                        case 3:
                            S_obj = THIS.Do.M_Scan_string_const(10L);
                            if (((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Str_c.Equals(S_obj))
                                Result = true;
                            break;
                        // Kinds 2, 5 and 6 have no list form and are reported.
                        case 2:
                        case 5:
                        case 6:
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[74 + C_Fun.First_localize_item_C_Fun] + " " +
                                C_Type.Names_E_kind_type[((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind] + " " + AL4_system.Localize_str[75 + C_Fun.First_localize_item_C_Fun]);
                            break;
                    }

                    // The list ends after a range, or when no comma follows an item.
                    if (Range_checked || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",") == false)
                        break;
                }
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
                return Result;
            }
            catch (Exception Exception1) when (Exception1 is OutOfMemoryException)
            {
                // On out-of-memory the exception is passed to Any_exception. It is rethrown when
                // Recursion_counter is above 1, and otherwise the check yields false.
                AL4_system.Any_exception(Exception1);
                if (AL4_system.Recursion_counter > 1) throw;
                Result = false;
                return Result;
            }
            finally
            {
                // The lists and references are released on every path.
                Names.Clear();
                Ptype.Ref_dec_hard();
                Slist.Clear();
                Nn.Ref_dec_hard();
                Enum_item.Ref_dec_hard();
            }
        }

        // M_real_value() // Body

        public virtual double M_real_value()
        {
            var Result = 0.0D;
            // Text that begins with "0x" is read by the integer reader and widened to double.
            // Anything else is parsed by M_Real_number.
            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("0x"))
            {
                Result = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer();
                return Result;
            }
            Result = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Real_number();
            return Result;
        }

        // M_collect_set_names() // Body

        public virtual void M_collect_set_names(ArrayStr X_Set_names)
        {
            var i = 0L;
            var Last1 = 0L;
            try
            {
                // Identifiers separated by commas are appended, each wrapped in braces, so "a, b"
                // adds "{a}" and "{b}". Reading stops at the first identifier not followed by a
                // comma, and the closing brace is left to the caller. The list is only appended
                // to, so callers clear it first.
                Last1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
                for (i = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; i <= Last1; i++)
                {
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        AL4_system.check_long_operation();

                    X_Set_names.Add("{" + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident() + "}");
                    if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
                        break;
                }
            }
            catch (Exception Exception1) when (Exception1 is OutOfMemoryException)
            {
                // Out-of-memory is handled as in M_check_single_IN_list. When it is not rethrown,
                // the names collected so far stay in the list.
                AL4_system.Any_exception(Exception1);
                if (AL4_system.Recursion_counter > 1) throw;
            }
        }

        // M_check_int_range() // Body

        public virtual bool M_check_int_range(long X_N1, long X_C)
        {
            var Result = false;
            var N2 = 0L;
            var P = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                // This runs after "TO" has been consumed. The upper bound is a number when it
                // starts with a sign or digit, and a named integer constant otherwise.
                if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char().Length > 0 &&
                   "-+0123456789".IndexOf(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) >= 0)
                    N2 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer();
                else
                {
                    AL4_object.Object_assign_hard(ref P, THIS.Do.M_find_int_const().Obj); P.Ref_dec_hard();
                    N2 = ((C_Var)P.Obj).F_Int_c;
                }

                // The range is inclusive at both ends. Example: "3 TO 7" gives true for 3 and 7,
                // and false for 8 because 8 > 7.
                Result = X_C >= X_N1
                         && !(X_C > N2);
                return Result;
            }
            finally
            {
                P.Ref_dec_hard();
            }

        }

        // M_find_int_const() // Body

        public virtual Ref_obj M_find_int_const()
        {
            var Result = C_Var.NoneObj_C_Var.hard_link;
            var E = "";
            var Type_ = C_Type.NoneObj_C_Type.hard_link;
            var Name_in_file = "";
            try
            {
                // "{T}.name" looks the constant up in type "{T}" of the class, while a plain name
                // is looked up in the class itself. The two forms pass different booleans to
                // M_Search_const.
                if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("{"))
                {
                    E = "{" + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident() + "}";
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");
                    AL4_object.Object_assign_hard(ref Type_, ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_type(E).Obj); Type_.Ref_dec_hard();
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
                    Name_in_file = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
                    AL4_object.Object_assign_hard(ref Result, ((C_Type)Type_.Obj).Do.M_Search_const(Name_in_file, false).Obj); Result.Ref_dec_hard();
                }
                else
                {
                    Name_in_file = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
                    AL4_object.Object_assign_hard(ref Result, ((C_Type)THIS.Do.M_Class().Obj).Do.M_Search_const(Name_in_file, true).Obj); Result.Ref_dec_hard();
                }

                // When nothing is found, an error at F_line_restr names the constant, shown as
                // "{T}.name" when it was qualified. Result is returned as found, possibly the none
                // object.
                if (AL4_system.Is_none(Result))
                {
                    var oldF_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    try
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_line_restr;
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("".Equals(E) ? AL4_system.Localize_str[78 + C_Fun.First_localize_item_C_Fun] + " " + Name_in_file + " " + AL4_system.Localize_str[79 + C_Fun.First_localize_item_C_Fun]
                            : AL4_system.Localize_str[76 + C_Fun.First_localize_item_C_Fun] + " " + E + "." + Name_in_file + " " + AL4_system.Localize_str[77 + C_Fun.First_localize_item_C_Fun]
                        );
                    }
                    finally
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = oldF_Line;
                    }
                }
                return Result;
            }
            finally
            {
                // Type_ is released on every exit path.
                Type_.Ref_dec_hard();
            }
        }


    }
}
