/*
 * Compiles several statement forms for the function being parsed: the ELSE half of a one-line
 * CASE, LIMIT and LOCAL blocks, and a CASE that picks branches by overload number and signature.
 * The ELSE, LIMIT and LOCAL builders each create a statement object and record the parser's line
 * and position, the current nesting level and a weak link back to the function. They then compile
 * the nested block into a temporary list and copy every statement into the object's F_Block_ and
 * into F_Keep_statements of the compiler's current function. All methods share the parser's
 * F_Line, F_Pos and F_Source, and some rewrite source lines in place. An OutOfMemoryException goes
 * to Any_exception and is rethrown when Recursion_counter exceeds 1; otherwise the method returns.
 */
using System;

namespace AL4_project
{
    public partial class Methods_C_Fun : AL4.Methods_AL4_object
    {
        /// <summary>
        /// Builds the ELSE branch of a CASE. It creates a C_Case owned by X_s with F_Work set to 9
        /// and appends it to X_s's F_Block_ before compiling its body, so X_s must hold a C_Case.
        /// The statements of the block that follows the parser position become that case's body.
        /// </summary>
        public virtual void M_bool_cond_else(AL4.Ref_obj X_s)
        {
            // All three locals start at None objects so the finally block can release or clear
            // them on any path, even when the try exits early.
            AL4.Ref_obj v_case = C_Case.NoneObj_C_Case.hard_link;
            AL4.DynAObjHard v_block = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
            AL4.Ref_obj v_s;
            v_s = C_Statement.NoneObj_C_Statement.hard_link;
            try
            {
                try
                {
                    // Owned_by(X_s) ties the new case to X_s, and the hard assignment makes v_case
                    // hold its own reference until the finally block drops it.
                    AL4.AL4_object.Object_assign_hard(ref v_case, C_Case.New().Owned_by(X_s).Obj);
                    ((C_Case)v_case.Obj.write).F_Work = 9;
                    // The function link is assigned weak, unlike the hard assignments used for the
                    // other references here; line and position are snapshots of the parser at this
                    // point.
                    AL4.AL4_object.Object_assign_weak(ref ((C_Case)v_case.Obj.write).F_Function_, THIS.hard_link.Obj);
                    ((C_Case)v_case.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    ((C_Case)v_case.Obj.write).F_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                    ((C_Case)v_case.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                    ((C_Statement)v_case.Obj).Do.CONSTRUCT();
                    ((C_Case)X_s.Obj.write).F_Block_.Add(v_case);
                    // v_block is freshly created, so Delete_range and Clear only guarantee that it
                    // is empty before M_compile_block appends the compiled statements to it.
                    v_block.Delete_range(0, 2147483647);
                    v_block.Clear();
                    THIS.Do.M_compile_block(v_block);
                    // The count is read once before the loop, so it covers only the statements
                    // compiled just above. Each one is added to the case body and also to
                    // F_Keep_statements of the function that M_comp reports as current.
                    for (int i_8 = v_block.Count, i2 = 0; i2 < i_8; i2++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref v_s, ((AL4.Ref_obj)v_block.get_obj(i2)).Obj);
                        // The shared activity counter is decremented per iteration; once it drops
                        // below zero, check_long_operation is called, and every loop in this file
                        // repeats this pattern.
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }
                        ((C_Case)v_case.Obj.write).F_Block_.Add(v_s);
                        ((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(v_s);
                    }
                }
                catch (System.OutOfMemoryException ex1)
                {
                    // When Recursion_counter is above 1 the exception is rethrown to the outer
                    // caller; at the outermost level the method returns with whatever part of the
                    // case was already built.
                    AL4.AL4_system.Any_exception(ex1);
                    if (AL4.AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            finally
            {
                // Releases the hard references taken above and empties the temporary list; this
                // runs on normal exit, on return and on rethrow.
                v_case.Ref_dec_hard();
                v_block.Clear();
                v_s.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Compiles a one-line CASE that contains an ELSE. X_rest is the text of the line from the
        /// parser position on, and X_else is the position of ELSE within it. The true branch is
        /// compiled from a temporarily truncated copy of the line, then the parser resumes at ELSE,
        /// compiles the else branch and requires a closing semicolon.
        /// </summary>
        public virtual void M_compile_1line_case_else(AL4.Ref_obj X_s, string X_rest, long X_else)
        {
            string v_p = "";
            // v_p is taken from the current source line through index F_Pos - 1, so it keeps the
            // text that precedes the parser position.
            v_p = AL4.AL4_system.Substring(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line), 0, (int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos - 1));
            // v_w keeps the untouched line so the outer finally can put it back.
            string v_w = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line);

            // The line is replaced by v_p, the part of X_rest before ELSE and a ";" so that
            // M_bool_cond_true stops at the end of the true branch. The inner finally restores
            // F_Line first, which lets the outer finally write v_w back to the same line it
            // overwrote. Afterwards F_Pos becomes v_p.Length + X_else; for example, with 10
            // characters in v_p and X_else = 8, parsing resumes at 18, where ELSE starts in the
            // original line.
            try
            {
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str((int)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line, v_p + AL4.AL4_system.Substring(X_rest, 0, (int)(X_else - 1)) + ";");
                // M_bool_cond_true may advance F_Line while compiling, so the line number is saved
                // for the restore.
                long v_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                try
                {
                    // The true branch is compiled against the shortened line, so it cannot read
                    // past the inserted ";".
                    THIS.Do.M_bool_cond_true(X_s);
                }
                finally
                {
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = v_line;
                }
            }
            finally
            {
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str((int)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line, v_w);
            }

            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = v_p.Length + X_else;
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("ELSE");
            // The else branch is compiled into X_s after M_Wait("ELSE") has consumed the keyword
            // at the recomputed position.
            THIS.Do.M_bool_cond_else(X_s);
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(";");
        }

        /// <summary>
        /// Compiles a LIMIT statement and appends it to X_Block. The statement has the form kind
        /// (condition), with a time unit only for TIME, followed by a block. The kind becomes
        /// F_By_what, and FUN or LOOPS also sets a flag on the compiler.
        /// </summary>
        public virtual void M_compile_limit(AL4.ArrayObjHard X_Block)
        {
            AL4.Ref_obj v_limit = C_Limit.NoneObj_C_Limit.hard_link;
            string v_before = "";
            AL4.DynAObjHard v_block = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
            AL4.Ref_obj v_s;
            v_s = C_Statement.NoneObj_C_Statement.hard_link;
            try
            {
                try
                {
                    // The limit is not owned by another object. Until X_Block takes it at the end,
                    // v_limit is the only holder the code keeps.
                    AL4.AL4_object.Object_assign_hard(ref v_limit, C_Limit.New().Obj);
                    ((C_Limit)v_limit.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    ((C_Limit)v_limit.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
                    AL4.AL4_object.Object_assign_weak(ref ((C_Limit)v_limit.Obj.write).F_Function_, THIS.hard_link.Obj);
                    ((C_Limit)v_limit.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                    ((C_Statement)v_limit.Obj).Do.CONSTRUCT();
                    // v_l stays -1 unless the identifier matches a known keyword, and -1 falls
                    // through to the error branch below.
                    int v_l = -1;
                    string v_i = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
                    // Appending '\0' before indexing [0] makes an empty identifier give '\0'
                    // instead of throwing, so it reaches the default error case.
                    switch (string.Concat(v_i, (object)'\0')[0])
                    {
                        case 'T':
                            if (v_i == "TIME")
                            {
                                v_l = 0;
                            }
                            break;
                        case 'F':
                            // FUN and FUNCTIONS are accepted as the same kind, 1.
                            if (v_i == "FUN")
                            {
                                v_l = 1;
                            }
                            else if (v_i == "FUNCTIONS")
                            {
                                v_l = 1;
                            }
                            break;
                        case 'L':
                            if (v_i == "LOOPS")
                            {
                                v_l = 2;
                            }
                            break;
                    }

                    // The codes are 0 for TIME, 1 for FUN or FUNCTIONS and 2 for LOOPS. The two
                    // compiler flags record that the program contains a function limit or a loop
                    // limit.
                    switch (v_l)
                    {
                        case 0:
                            ((C_Limit)v_limit.Obj.write).F_By_what = 0;
                            break;
                        case 1:
                            ((C_Limit)v_limit.Obj.write).F_By_what = 1;
                            ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Has_LIMIT_FUNC = true;
                            break;
                        case 2:
                            ((C_Limit)v_limit.Obj.write).F_By_what = 2;
                            ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Has_LIMIT_LOOPS = true;
                            break;
                        // The message is followed by M_Next20, the text that comes next in the
                        // source, so the user can see which word was rejected.
                        default:
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[176 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                            break;
                    }

                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("(");
                    // The expression inside the parentheses becomes the limit's condition.
                    AL4.AL4_object.Object_assign_hard(ref ((C_Limit)v_limit.Obj.write).F_Condition, THIS.Do.M_Expr().Obj);
                    ((C_Limit)v_limit.Obj).F_Condition.Ref_dec_hard();
                    // Only kinds 1 and 2 are accepted, which M_get_signature names INT and REAL.
                    // Any other kind is reported with its name from Names_E_kind_type.
                    if (!AL4.AL4_system.ArrayContains(new byte[] { 1, 2 }, ((C_Type)((C_Expr)((C_Limit)v_limit.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind))
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[177 + C_Fun.First_localize_item_C_Fun] + ": " + C_Type.Names_E_kind_type[((C_Type)((C_Expr)((C_Limit)v_limit.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind]);
                    }

                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
                    // A unit word follows the closing parenthesis only for TIME limits, F_By_what
                    // 0.
                    if (((C_Limit)v_limit.Obj).F_By_what == 0)
                    {
                        int v_u = -1;
                        string v_j = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
                        // Units are 0 for milliseconds (MSEC, MILLISECONDS, MS), 1 for seconds
                        // (SEC, SECONDS, S), 2 for minutes (MIN, MINUTES, M), 3 for hours (HOURS,
                        // H) and 4 for days (DAYS, D). A lone M means minutes, not milliseconds.
                        switch (string.Concat(v_j, (object)'\0')[0])
                        {
                            case 'M':
                                if (v_j == "MSEC")
                                {
                                    v_u = 0;
                                }
                                else if (v_j == "MILLISECONDS")
                                {
                                    v_u = 0;
                                }
                                else if (v_j == "MS")
                                {
                                    v_u = 0;
                                }
                                else if (v_j == "MIN")
                                {
                                    v_u = 2;
                                }
                                else if (v_j == "MINUTES")
                                {
                                    v_u = 2;
                                }
                                else if (v_j == "M")
                                {
                                    v_u = 2;
                                }
                                break;
                            case 'S':
                                if (v_j == "SEC")
                                {
                                    v_u = 1;
                                }
                                else if (v_j == "SECONDS")
                                {
                                    v_u = 1;
                                }
                                else if (v_j == "S")
                                {
                                    v_u = 1;
                                }
                                break;
                            case 'H':
                                if (v_j == "HOURS")
                                {
                                    v_u = 3;
                                }
                                else if (v_j == "H")
                                {
                                    v_u = 3;
                                }
                                break;
                            case 'D':
                                if (v_j == "DAYS")
                                {
                                    v_u = 4;
                                }
                                else if (v_j == "D")
                                {
                                    v_u = 4;
                                }
                                break;
                        }

                        switch (v_u)
                        {
                            case 0:
                                ((C_Limit)v_limit.Obj.write).F_Units = 0;
                                break;
                            case 1:
                                ((C_Limit)v_limit.Obj.write).F_Units = 1;
                                break;
                            case 2:
                                ((C_Limit)v_limit.Obj.write).F_Units = 2;
                                break;
                            case 3:
                                ((C_Limit)v_limit.Obj.write).F_Units = 3;
                                break;
                            case 4:
                                ((C_Limit)v_limit.Obj.write).F_Units = 4;
                                break;
                            // An unknown or missing unit word leaves v_u at -1 and is reported
                            // with the following source text.
                            default:
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[178 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                                break;
                        }
                    }

                    // M_symbol_starting_block returns the symbol that closes the block. ";" means
                    // a semicolon ends it; any other string must appear literally and is waited
                    // for.
                    v_before = THIS.Do.M_symbol_starting_block(v_limit);
                    v_block.Delete_range(0, 2147483647);
                    THIS.Do.M_compile_block(v_block);
                    // The message adds 1 to F_Line, so the line of the LIMIT is shown counted from
                    // 1.
                    if (";".Equals(v_before))
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Want_semicolon("ending LIMIT block at " + AL4.AL4_system.Str((double)(((C_Limit)v_limit.Obj).F_Line + 1)));
                    }
                    else
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(v_before);
                    }

                    // Moves the compiled statements into the limit body and into the current
                    // function's keep list, the same way as M_bool_cond_else.
                    for (int i_9 = v_block.Count, i2 = 0; i2 < i_9; i2++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref v_s, ((AL4.Ref_obj)v_block.get_obj(i2)).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }
                        ((C_Limit)v_limit.Obj.write).F_Block_.Add(v_s);
                        ((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(v_s);
                    }

                    // The limit joins the caller's block only after its whole body is compiled, so
                    // an early return on out-of-memory leaves X_Block unchanged.
                    X_Block.Add(v_limit);
                }
                catch (System.OutOfMemoryException ex1)
                {
                    // Rethrown when nested, otherwise the method returns without adding the limit.
                    AL4.AL4_system.Any_exception(ex1);
                    if (AL4.AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            finally
            {
                // Drops the local hard references; X_Block keeps its own reference if the limit
                // was added.
                v_limit.Ref_dec_hard();
                v_block.Clear();
                v_s.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Compiles a LOCAL block into a C_Local statement and appends it to X_Block. While the
        /// body is compiled, the function's F_Current_local points at the new object, so statements
        /// inside can find the enclosing LOCAL.
        /// </summary>
        public virtual void M_compile_local(AL4.ArrayObjHard X_Block)
        {
            AL4.Ref_obj v_local = C_Local.NoneObj_C_Local.hard_link;
            string v_before = "";
            AL4.DynAObjHard v_block = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
            AL4.Ref_obj v_s;
            v_s = C_Statement.NoneObj_C_Statement.hard_link;
            try
            {
                try
                {
                    // F_Current_local is not None only while another LOCAL body is being compiled,
                    // so a LOCAL nested inside a LOCAL is reported here.
                    if (!AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Current_local))
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[179 + C_Fun.First_localize_item_C_Fun]);
                    }

                    AL4.AL4_object.Object_assign_hard(ref v_local, C_Local.New().Obj);
                    ((C_Local)v_local.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    ((C_Local)v_local.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
                    AL4.AL4_object.Object_assign_weak(ref ((C_Local)v_local.Obj.write).F_Function_, THIS.hard_link.Obj);
                    ((C_Local)v_local.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                    ((C_Local)v_local.Obj).Do.CONSTRUCT();
                    // The closing symbol is obtained before F_Current_local is switched, so the
                    // opening is parsed in the outer context.
                    v_before = THIS.Do.M_symbol_starting_block(v_local);
                    AL4.Ref_obj v_save = C_Local.NoneObj_C_Local.hard_link;
                    // The previous current local is held by a hard reference so it can be put back
                    // afterwards.
                    AL4.AL4_object.Object_assign_hard(ref v_save, ((C_Fun)THIS.hard_link.Obj).F_Current_local.Obj);
                    try
                    {
                        // Set for the duration of the body; a nested M_compile_local call sees it
                        // and reports the error above.
                        AL4.AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_Current_local, v_local.Obj);
                        v_block.Delete_range(0, 2147483647);
                        THIS.Do.M_compile_block(v_block);
                        // Same closing rule as in M_compile_limit: ";" asks for a semicolon,
                        // anything else must appear literally.
                        if (";".Equals(v_before))
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Want_semicolon("ending LIMIT block at " + AL4.AL4_system.Str((double)(((C_Local)v_local.Obj).F_Line + 1)));
                        }
                        else
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(v_before);
                        }

                        // Copies every compiled statement into the LOCAL body and into the current
                        // function's keep list.
                        for (int i_10 = v_block.Count, i2 = 0; i2 < i_10; i2++)
                        {
                            AL4.AL4_object.Object_assign_hard(ref v_s, ((AL4.Ref_obj)v_block.get_obj(i2)).Obj);
                            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }
                            ((C_Local)v_local.Obj.write).F_Block_.Add(v_s);
                            ((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(v_s);
                        }
                    }
                    finally
                    {
                        // Restores the outer value even when compiling the body throws, so later
                        // statements are not treated as being inside this LOCAL.
                        AL4.AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_Current_local, v_save.Obj);
                    }

                    // Appended only after the body is compiled and F_Current_local has been
                    // restored.
                    X_Block.Add(v_local);
                }
                catch (System.OutOfMemoryException ex1)
                {
                    // Rethrown when nested, otherwise the method returns without adding the LOCAL.
                    AL4.AL4_system.Any_exception(ex1);
                    if (AL4.AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            finally
            {
                // Releases the hard references; the restore above has already run.
                v_local.Ref_dec_hard();
                v_block.Clear();
                v_s.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Compiles a CASE whose branches are labelled {{n/sig, ...}}: by overload numbers. It
        /// finds which overload the current function is, compiles only the branch that names that
        /// number into X_Block and skips every other branch. Before parsing, it joins "{ {" split
        /// by blanks into "{{" in the source lines.
        /// </summary>
        public virtual void M_compile_case_overload(AL4.ArrayObjHard X_Block)
        {
            long v_line = 0;
            string v_s = "";
            long v_overload = 0;
            long v_sio = 0;
            AL4.Ref_obj v_do = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj v_prm;
            v_prm = C_Var.NoneObj_C_Var.hard_link;
            AL4.DynAInt v__switch = new AL4.DynAInt();
            bool v_added = false;
            long v_i = 0;
            long v_j = 0;
            string v_sig = "";
            try
            {
                try
                {
                    // Applies only to a function that has an overload base; otherwise an error is
                    // reported.
                    if (AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Overload_base_))
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[180 + C_Fun.First_localize_item_C_Fun]);
                    }

                    // Joins braces from the current line onwards, stopping at the first line that
                    // ends with ".". The bound is the last line of the source.
                    long i_11 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    long j2 = (long)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count - 1;
                    j2++;
                    v_line = i_11;
                    for (; v_line < j2; v_line++)
                    {
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }
                        v_s = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)v_line);
                        // On the starting line only the text from F_Pos on is examined, so text
                        // before the CASE is left alone.
                        if (v_line == ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line)
                        {
                            v_s = C_String_functions.M_Trim(AL4.AL4_system.Substring(v_s, (int)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos, v_s.Length - 1));
                        }
                        else
                        {
                            v_s = C_String_functions.M_Trim(v_s);
                        }

                        // The condition matches a line that starts with "{" followed, after
                        // blanks, by another "{". M_Wait("{{") and M_skip_branch look only for the
                        // two braces side by side.
                        if ("{".Equals(AL4.AL4_system.Single_symbol(v_s, 0)) && C_String_functions.M_Starting(C_String_functions.M_TrimL(AL4.AL4_system.Substring(v_s, 1, (int)(v_s.Length - 1))), "{"))
                        {
                            // On the starting line the prefix before F_Pos is kept and only the
                            // rest is replaced; other lines are replaced as a whole by the joined
                            // text.
                            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line == v_line)
                            {
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str((int)v_line, AL4.AL4_system.Substring(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)v_line), 0, (int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos - 1)) + "{" + C_String_functions.M_TrimL(AL4.AL4_system.Substring(v_s, 1, (int)(v_s.Length - 1))));
                            }
                            else
                            {
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str((int)v_line, "{" + C_String_functions.M_TrimL(AL4.AL4_system.Substring(v_s, 1, (int)(v_s.Length - 1))));
                            }
                        }

                        // A trailing "." ends the scan.
                        if (".".Equals(AL4.AL4_system.Single_symbol(v_s, (int)(v_s.Length - 1))))
                        {
                            break;
                        }
                    }

                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Reset_cache_last_pos();
                    // The source was rewritten above and the parser's cached position reset.
                    // v_overload now starts as this function's index among the class's methods.
                    v_overload = ((C_Type)THIS.Do.M_Class().Obj).F_Method.IndexOf(THIS.hard_link);
                    long v_i2 = v_overload - 1;
                    long v_stop = 0;
                    v_stop--;
                    v_sio = v_i2;
                    // Walks backwards from the method just before this one, down to index 0,
                    // looking for the nearest method with a non-empty F_Overloaded_ list.
                    for (; v_sio > v_stop; v_sio--)
                    {
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }
                        if (((C_Fun)((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj((int)v_sio).Obj).F_Overloaded_.Count > 0)
                        {
                            AL4.AL4_object.Object_assign_hard(ref v_do, ((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj((int)v_sio).Obj);
                            // v_overload becomes this function's index inside that method's
                            // F_Overloaded_ list, or -1 if it is not in that list.
                            v_overload = ((C_Fun)v_do.Obj).F_Overloaded_.IndexOf(THIS.hard_link);
                            break;
                        }
                    }

                    // Triggered when this function is not found in the list that was searched. If
                    // no earlier method has overloads, the value stays the method index from
                    // above.
                    if (v_overload < 0)
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("Internal error: overloading index was not found");
                    }

                    // Every parameter of the base method v_do gets F_Used_for_r set.
                    int i_12 = ((C_Fun)v_do.Obj).F_Param.Count;
                    for (int i2 = 0; i2 < i_12; i2++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref v_prm, ((AL4.Ref_obj)((C_Fun)v_do.Obj).F_Param.get_obj(i2)).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }
                        ((C_Var)v_prm.Obj.write).F_Used_for_r = true;
                    }

                    // v__switch collects every overload number used in any branch, so the same
                    // number cannot appear twice in the CASE.
                    v__switch.Delete_range(0, 2147483647);
                    long v_l = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    long j2_2 = (long)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
                    j2_2++;
                    v_line = v_l;
                    // The line count only caps the number of branches; the loop normally ends when
                    // no further "{{" follows a branch.
                    for (; v_line < j2_2; v_line++)
                    {
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("{{");
                        // v_added is reset per branch and becomes true once the branch names this
                        // function's overload number.
                        v_added = false;
                        long v_k = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                        long j2_3 = (long)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
                        j2_3++;
                        v_i = v_k;
                        // Reads the comma-separated n/signature entries inside "{{ }}". The
                        // remaining width of the line caps the count, and the loop ends at the
                        // first entry not followed by ",".
                        for (; v_i < j2_3; v_i++)
                        {
                            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }
                            v_j = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
                            // Numbers are 1-based and must lie between 1 and the number of
                            // overloads of v_do. A number already seen in any branch is reported
                            // as a duplicate.
                            if (v_j < 1 || v_j > ((C_Fun)v_do.Obj).F_Overloaded_.Count)
                            {
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[181 + C_Fun.First_localize_item_C_Fun] + " " + AL4.AL4_system.Str(((C_Fun)v_do.Obj).F_Overloaded_.Count));
                            }
                            else if (v__switch.IndexOf((int)v_j) >= 0)
                            {
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[182 + C_Fun.First_localize_item_C_Fun] + ": " + AL4.AL4_system.Str((double)v_j));
                            }

                            // The number is recorded even after an error message, so later checks
                            // see it too.
                            v__switch.Add((int)v_j);
                            // v_overload is 0-based, so a function at index 2 in F_Overloaded_ is
                            // selected by number 3.
                            if (v_j == v_overload + 1)
                            {
                                v_added = true;
                            }

                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("/");
                            // The signature after "/" is read as type names separated by "/", for
                            // example INT/STR.
                            v_sig = THIS.Do.M_scan_signature();
                            // Once this branch has matched, each signature from then on is
                            // compared with the one built from this function's parameters against
                            // v_do. A mismatch is reported with both forms.
                            if (v_added && !THIS.Do.M_get_signature(v_do).Equals(v_sig))
                            {
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[183 + C_Fun.First_localize_item_C_Fun] + ": " + AL4.AL4_system.Str((double)v_j) + "/" + v_sig + " but waiting for " + AL4.AL4_system.Str((double)v_j) + "/" + THIS.Do.M_get_signature(v_do));
                            }

                            if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
                            {
                                break;
                            }
                        }

                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
                        // Only the branch naming this overload is compiled into the caller's
                        // block; the others are skipped by scanning source lines.
                        if (v_added)
                        {
                            THIS.Do.M_compile_block(X_Block);
                        }
                        else
                        {
                            THIS.Do.M_skip_branch();
                        }

                        // Another branch is parsed only if the next symbol is "{{".
                        if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("{{"))
                        {
                            break;
                        }
                    }
                }
                catch (System.OutOfMemoryException ex1)
                {
                    // Rethrown when nested, otherwise the method returns after the branches
                    // compiled so far.
                    AL4.AL4_system.Any_exception(ex1);
                    if (AL4.AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            finally
            {
                // Releases the base method and parameter references and empties the number list.
                v_do.Ref_dec_hard();
                v_prm.Ref_dec_hard();
                v__switch.Clear();
            }
        }

        /// <summary>
        /// Moves the parser past a CASE branch that is not compiled, working on whole source lines.
        /// It stops at the next line starting with "{{", or where the branch ends: a line ending
        /// with "." or one whose ";" or "." closes more statements than were opened. For example, a
        /// line "FOR ..." gives v_t 1, the next line ending in ";" gives 0, and the following ";"
        /// line gives -1 and stops there.
        /// </summary>
        public virtual void M_skip_branch()
        {
            long v_line = 0;
            string v_s = "";
            long v_t = 0;
            long i_13 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            long j2 = (long)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count - 1;
            j2++;
            v_line = i_13;
            // Scans from the current line to the last line of the source.
            for (; v_line < j2; v_line++)
            {
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4.AL4_system.check_long_operation();
                }
                v_s = C_String_functions.M_Trim(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)v_line));
                // The current line is excluded, since it holds the "{{" of the branch being
                // skipped. Stopping at the next "{{" leaves F_Pos at 0 so M_Next_symbol("{{") in
                // the caller can see it.
                if (v_line > ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line && C_String_functions.M_Starting(v_s, "{{"))
                {
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = v_line;
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
                    break;
                }

                // The first character is a quick filter. Then a line opening CASE, FOR, DEBUG,
                // PUSH or SILENT raises the nesting count, because its matching end comes on a
                // later line.
                if (AL4.AL4_system.Single_symbol(v_s, 0).Length > 0 && "CFDPS".IndexOf(AL4.AL4_system.Single_symbol(v_s, 0)) >= 0)
                {
                    if (AL4.AL4_system.ArrayContains(new string[] { "CASE", "FOR", "DEBUG", "PUSH", "SILENT" }, C_Fun.M_Keyword_starting(v_s)))
                    {
                        v_t++;
                    }
                }

                // A line ending in ";" or "." closes one statement. A keyword line that also ends
                // in ";" therefore nets zero.
                if (AL4.AL4_system.Single_symbol(v_s, (int)(v_s.Length - 1)).Length > 0 && ";.".IndexOf(AL4.AL4_system.Single_symbol(v_s, (int)(v_s.Length - 1))) >= 0)
                {
                    v_t--;
                }

                // On stopping, F_Pos is set to the last ";" of the untrimmed line, so the caller's
                // M_Wait calls continue from there.
                if (v_t < 0 || ".".Equals(AL4.AL4_system.Single_symbol(v_s, (int)(v_s.Length - 1))))
                {
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = v_line;
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = C_String_functions.M_Find_last(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)v_line), ";");
                    break;
                }
            }
        }

        /// <summary>
        /// Reads a list of type names separated by "/" from the parser and returns them joined with
        /// "/", for example "INT/REAL". It stops after the first type not followed by "/".
        /// </summary>
        public virtual string M_scan_signature()
        {
            string v_s = "";
            long v_i = 0;
            long i_14 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
            long j2 = (long)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
            j2++;
            v_i = i_14;
            // v_i is not used as a position; the remaining line width only caps how many types can
            // be read.
            for (; v_i < j2; v_i++)
            {
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4.AL4_system.check_long_operation();
                }
                // Each M_Scan_type call advances the parser past one type and returns its text.
                v_s = v_s + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("/"))
                {
                    return v_s;
                }

                v_s = v_s + "/";
            }

            return v_s;
        }

        /// <summary>
        /// Builds the signature string that M_compile_case_overload compares with the scanned one.
        /// It walks this function's own parameters and names only those at indexes where
        /// M_the_same_type_parameter(X_OF, i2) is false. For example, a first parameter that
        /// matches and a second STR parameter that does not give "STR".
        /// </summary>
        public virtual string M_get_signature(AL4.Ref_obj X_OF)
        {
            string result = "";
            AL4.Ref_obj v_i = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                // The parameters come from THIS; X_OF is only passed to the same-type test.
                int i_15 = ((C_Fun)THIS.hard_link.Obj).F_Param.Count;
                for (int i2 = 0; i2 < i_15; i2++)
                {
                    AL4.AL4_object.Object_assign_hard(ref v_i, ((AL4.Ref_obj)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(i2)).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    // A parameter whose type is the same for X_OF at this index adds nothing to
                    // the signature.
                    if (!C_Fun.M_the_same_type_parameter(X_OF, i2))
                    {
                        // Kinds 0 to 3 give fixed names, and kinds 4, 5 and 6 use the first name
                        // of the type. Any other kind adds nothing.
                        switch (((C_Type)((C_Var)v_i.Obj).F_Type_.Obj).F_Kind)
                        {
                            case 0:
                                result = result + "/{bool}";
                                break;
                            case 1:
                                result = result + "/INT";
                                break;
                            case 2:
                                result = result + "/REAL";
                                break;
                            case 3:
                                result = result + "/STR";
                                break;
                            case 5:
                            case 6:
                            case 4:
                                result = result + "/" + ((C_Type)((C_Var)v_i.Obj).F_Type_.Obj).F_Names.get_str(0);
                                break;
                        }
                    }
                }

                // Each part was added with a leading "/", so index 0 is dropped. For example,
                // "/INT/STR" becomes "INT/STR".
                result = AL4.AL4_system.Substring(result, 1, (int)(result.Length - 1));
                return result;
            }
            finally
            {
                // Releases the reference to the last parameter visited.
                v_i.Ref_dec_hard();
            }
        }
    }
}
