/*
 * Writes generated program text for statements and for structure dumps into the list of output
 * lines, F_im, that is held by the C_Generator reached through THIS. M_statement_gen emits a
 * header comment for one statement, then optional test-coverage and IDE stop lines. It then hands
 * the statement to a generator chosen by its F_Work code and finally flushes any lines queued in
 * F_post. M_after_last_statement adds one more stop line, for the source line that ends with a
 * period at or after the last statement. M_structure_fields builds one concatenation expression
 * that prints every field of a structure, recursing into nested structures.
 */
using System;
using AL4;
using static AL4.AL4_system;
using static AL4.AL4_object;
using System.Runtime.CompilerServices;
using AL4_project;

namespace AL4_project
{
    public partial class Methods_C_Generator : Methods_AL4_object
    {
        /// <summary>
        /// Builds a string expression that lists each field of the structure type in X_Struc as
        /// 'X_SN.field=' followed by the field's value read from the expression X_VN. Each piece
        /// starts with a plus sign, so the result is meant to be appended after an existing
        /// expression; a structure with no printable fields yields "".
        /// </summary>
        public virtual string M_structure_fields(Ref_obj X_Struc, string X_SN, string X_VN)
        {
            // This check runs before the increment and outside the try, so a throw here leaves
            // Recursion_counter unchanged and skips the finally block.
            if (Recursion_counter > Max_recursion_deep)
                throw new TooDeepRecursionException();
            Recursion_counter++;
            // Of holds a hard reference to the field being processed; Object_assign_hard replaces
            // it on each pass, and the finally block releases the last one.
            string Result = "";Ref_obj Of = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                // The loop walks F_Field in declaration order, so the generated text lists fields
                // in that same order.
                long IT_1 = (int)(((C_Type)X_Struc.Obj).F_Field.Count);
                long I = 0;
                for (I = 0; I < IT_1; I += 1)
                {
                    Object_assign_hard(ref Of, ((C_Type)X_Struc.Obj).F_Field[(int)(I)].Obj);
                    // Each pass spends one unit of the shared activity budget; when the budget
                    // drops below zero, check_long_operation is called.
                    if (--AL4_system.global_activity_counter < 0)
                        check_long_operation();
                    // Fields whose type has kind 5 are skipped entirely and add nothing to the
                    // text.
                    if (((C_Type)((C_Var)Of.Obj).F_Type_.Obj).F_Kind != 5)
                    {
                        if (((C_Var)Of.Obj).F_Is_array)
                        {
                            // For array fields only a non-fixed array contributes, and only its
                            // element count. Unlike the scalar cases, this piece gets no line
                            // break in front of it, so it follows the previous field on the same
                            // output line.
                            if (!((C_Var)Of.Obj).F_Is_fixed)
                                Result = Result + "+ '" + X_SN + "." + ((C_Var)Of.Obj).F_Names[0] + "[].Count=' + i2s(" + X_VN + "." + ((C_Var)Of.Obj).F_Final_name + ".Count) + '; '";
                        }
                        else
                        {
                            // The field's type kind picks the conversion wrapped around the value.
                            // Kinds not listed in the switch add nothing.
                            switch (((C_Type)((C_Var)Of.Obj).F_Type_.Obj).F_Kind)
                            {
                                case 1:
                                    // For example, with X_SN "P", X_VN "v", name "x" and final
                                    // name "x_", this case appends a line break, then "    +
                                    // 'P.x=' + i2s(v.x_) + '; '". The label uses the field's first
                                    // name, while the value uses its final name.
                                    Result = Result + '\r' + '\n' + "    + '" + X_SN + "." + ((C_Var)Of.Obj).F_Names[0] + "=' + ";
                                    Result = Result + "i2s(" + X_VN + "." + ((C_Var)Of.Obj).F_Final_name + ") + '; '";
                                    break;

                                case 2:
                                    Result = Result + '\r' + '\n' + "    + '" + X_SN + "." + ((C_Var)Of.Obj).F_Names[0] + "=' + ";
                                    // F_kol on the generator decides the conversion name: any
                                    // value above zero selects Extended2Str, while zero or a
                                    // negative value selects FloatToStr.
                                    if (((C_Generator)THIS.hard_link.Obj).F_kol > 0)
                                        Result = Result + "Extended2Str";
                                    else
                                        Result = Result + "FloatToStr";
                                    Result = Result + "(" + X_VN + "." + ((C_Var)Of.Obj).F_Final_name + ") + '; '";
                                    break;

                                case 0:
                                    Result = Result + '\r' + '\n' + "    + '" + X_SN + "." + ((C_Var)Of.Obj).F_Names[0] + "=' + ";
                                    Result = Result + "_b2s_(" + X_VN + "." + ((C_Var)Of.Obj).F_Final_name + ") + '; '";
                                    break;

                                case 3:
                                    Result = Result + '\r' + '\n' + "    + '" + X_SN + "." + ((C_Var)Of.Obj).F_Names[0] + "=' + ";
                                    Result = Result + "_s_quote_(" + X_VN + "." + ((C_Var)Of.Obj).F_Final_name + ") + '; '";
                                    break;

                                case 4:
                                    Result = Result + '\r' + '\n' + "    + '" + X_SN + "." + ((C_Var)Of.Obj).F_Names[0] + "=' + ";
                                    // The value indexes a names table whose identifier joins the
                                    // field type's final name and its base type's final name with
                                    // a double underscore. For example, types "E" and "B" give
                                    // "Names_E__B[v.f] + '; '".
                                    Result = Result + "Names_" + ((C_Type)((C_Var)Of.Obj).F_Type_.Obj).F_Final_name + "__" + ((C_Type)((C_Type)((C_Var)Of.Obj).F_Type_.Obj).F_Base_.Obj).F_Final_name + "[" + X_VN + "." + ((C_Var)Of.Obj).F_Final_name + "] + '; '";
                                    break;

                                case 6:
                                    // A nested structure recurses with the field's type. The
                                    // field's first name becomes the new label prefix, and the
                                    // value path is extended by the field's final name, so labels
                                    // of inner fields show only one level of prefix.
                                    Result = Result + '\r' + '\n' + THIS.Do.M_structure_fields(((C_Var)Of.Obj).F_Type_, ((C_Var)Of.Obj).F_Names[0], X_VN + "." + ((C_Var)Of.Obj).F_Final_name) + " + ' '";
                                    break;
                            }
                        }
                    }
                };
                return Result;
            }
            catch (TooDeepRecursionException e)
            {
                // The error is reported, then rethrown while any outer counted call is still
                // active, so only the outermost call turns it into an empty result.
                Any_exception(e);
                if (Recursion_counter > 1)
                    throw;
                return "";
            }
            finally
            {
                // Runs on every exit from the try block, including a rethrow. It restores the
                // recursion depth and drops the hard reference still held in Of.
                Recursion_counter--;
                Of.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Increments the generator's running total of closing brackets and returns the new value.
        /// For example, a total of 4 becomes 5, and 5 is returned, so successive calls give
        /// distinct increasing numbers.
        /// </summary>
        public virtual long M_next_close_br()
        {
            long Result = 0;
            ((C_Generator)THIS.hard_link.Obj.write).F_total_close_br = ((C_Generator)THIS.hard_link.Obj).F_total_close_br + 1;
            Result = ((C_Generator)THIS.hard_link.Obj).F_total_close_br;
            return Result;
        }
        /// <summary>
        /// Emits all output for one statement: a header comment, optional test and debug lines, the
        /// statement body produced by a generator chosen by F_Work, and then the lines queued in
        /// F_post. It also resets F_close_br to 0 for the statement.
        /// </summary>
        public virtual void M_statement_gen(Ref_obj X_Stmt)
        {
            if (Recursion_counter > Max_recursion_deep)
                throw new TooDeepRecursionException();
            Recursion_counter++;
            long I1 = 0;long I3 = 0;string S = "";long Ln_start = 0;string s5 = "";string L = "";
            try
            {
                ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "// ---------- \'stmt: " + Str((double)((C_Statement)X_Stmt.Obj).F_Total_stmt) + "(Line:" + Str((double)(((C_Statement)X_Stmt.Obj).F_Line + 1)) + ")");
                ((C_Generator)THIS.hard_link.Obj.write).F_close_br = 0;
                // A non-empty F_Inline_index is appended to the header comment that was just
                // added, which is the last entry of F_im.
                if (!("".Equals(((C_Statement)X_Stmt.Obj).F_Inline_index)))
                    ((C_Generator)THIS.hard_link.Obj.write).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] = ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] + " INLINE: " + ((C_Statement)X_Stmt.Obj).F_Inline_index;
                // In test builds that are generating tests, each statement with a positive line
                // first records its line in Test_caller.
                if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value && ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Generating_test() && ((C_Statement)X_Stmt.Obj).F_Line > 0)
                {
                    if (((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Modifiers[0])
                        ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "Test_caller := Test_caller mod 1000000 + Int64(1000000) * " + Str((double)((C_Statement)X_Stmt.Obj).F_Line) + ";");
                    else
                        ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "Test_caller := " + Str((double)((C_Statement)X_Stmt.Obj).F_Line) + ";");
                }
                // Coverage bookkeeping in test builds that are not generating tests. It does not
                // apply to work codes 8 or 18.
                if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Generating_test() && ((C_Statement)X_Stmt.Obj).F_Line > 0 && ((C_Statement)X_Stmt.Obj).F_Work != 8 && ((C_Statement)X_Stmt.Obj).F_Work != 18)
                {
                    long IT_1 = (int)(((C_Generator)THIS.hard_link.Obj).F_tcl.Count);
                    long IT_2 = (int)(((C_Statement)X_Stmt.Obj).F_Line + 1);
                    I1 = IT_1;
                    for (; I1 < IT_2; I1 += 1)
                    {
                        if (--AL4_system.global_activity_counter < 0)
                            check_long_operation();
                        ((C_Generator)THIS.hard_link.Obj.write).F_tcl.Add(-1);
                    };
                    // The line is marked 0 unless the current function is trivial and the class's
                    // second modifier flag is set; in that case it stays at -1.
                    if (!((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Is_trivial || !((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Modifiers[1])
                    {
                        long IT_3 = ((C_Statement)X_Stmt.Obj).F_Line;
                        ((C_Generator)THIS.hard_link.Obj.write).F_tcl[(int)(IT_3)] = 0;
                    }
                    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if test_lines[" + Str((double)((C_Statement)X_Stmt.Obj).F_Line) + "] = 0 then test_lines[" + Str((double)((C_Statement)X_Stmt.Obj).F_Line) + "] := Test_caller;");
                }
                ((C_Generator)THIS.hard_link.Obj.write).F_line_current_statement = ((C_Generator)THIS.hard_link.Obj).F_im.Count;
                // IDE debug builds emit a stop check before each statement, except in test builds,
                // for statements without a positive line and for work code 17. The location is
                // given as the function's global number and the line relative to the function
                // start, followed by the column F_Pos.
                if (THIS.Do.M_Ide_debug() && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value && ((C_Statement)X_Stmt.Obj).F_Line > 0 && ((C_Statement)X_Stmt.Obj).F_Work != 17)
                {
                    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if _stop_(" + Str((double)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Global_n) + "," + Str((double)(((C_Statement)X_Stmt.Obj).F_Line - ((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Line_start)) + ") then _out_('" + Str((double)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Global_n) + "," + Str((double)(((C_Statement)X_Stmt.Obj).F_Line - ((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Line_start)) + ":" + Str((double)((C_Statement)X_Stmt.Obj).F_Pos) + "', _vars_" + Str((double)((C_Statement)X_Stmt.Obj).F_Total_stmt));
                    // When the function has a result whose type kind is in the listed set, the
                    // result is passed as an extra argument. Structure types whose final name
                    // starts with "S" are wrapped as FinalName(RESULT.Obj), with a "P" prefix
                    // whenever F_kol is zero or more; any other result is passed as RESULT.
                    if (!(Is_none(((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Result)) && ArrayContains(new byte[]{0,1,2,3,4,6}, ((C_Type)((C_Var)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Kind))
                    {
                        if (((C_Type)((C_Var)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Kind == 6 && "S".Equals(Single_symbol(((C_Type)((C_Var)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name, 0)))
                        {
                            ((C_Generator)THIS.hard_link.Obj.write).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] = ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] + "(";
                            if (((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
                                ((C_Generator)THIS.hard_link.Obj.write).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] = ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] + "P";
                            ((C_Generator)THIS.hard_link.Obj.write).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] = ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] + ((C_Type)((C_Var)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name + "(RESULT.Obj))";
                        }
                        else
                            ((C_Generator)THIS.hard_link.Obj.write).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] = ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] + "(RESULT)";
                    }
                    ((C_Generator)THIS.hard_link.Obj.write).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] = ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] + ");";long HLP_1 = imin(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1 - 2, ((C_Generator)THIS.hard_link.Obj).F_im.Count - 1);
                    // The scan starts at Count - 3, just above this statement's header comment,
                    // and moves toward index 0. It records the lowest index of a comment
                    // containing "line:0)" that is reached before a stopping line.
                    long IT_6 = (int)(0);
                    IT_6--;
                    for (I3 = (int)(HLP_1); I3 > IT_6; I3 -= 1)
                    {
                        S = ((C_Generator)THIS.hard_link.Obj).F_im[(int)(I3)];
                        if (--AL4_system.global_activity_counter < 0)
                            check_long_operation();
                        // Lines are trimmed and lowercased before matching. The "line:0)" test
                        // comes first, so such comments do not end the scan even though they also
                        // contain "line:". A line starting with end, try or begin, or any other
                        // comment with "line:", ends the scan.
                        S = C_String_functions.M_Lower(C_String_functions.M_Trim(S));
                        if (C_String_functions.M_Starting(S, "//") && ("" + "line:0)").Length > 0 && S.IndexOf("line:0)") >= 0)
                            Ln_start = I3;
                        else if ((C_String_functions.M_Starting(S, "end")) || (C_String_functions.M_Starting(S, "try")) || (C_String_functions.M_Starting(S, "begin")) || (C_String_functions.M_Starting(S, "//") && ("" + "line:").Length > 0 && S.IndexOf("line:") >= 0))
                            break;
                    };
                    // When a target was found, the stop line just appended is moved so that it
                    // sits before that comment. Index 0 is never a target, because Ln_start starts
                    // at 0 and 0 means that nothing was found.
                    if (Ln_start > 0)
                    {
                        ((C_Generator)THIS.hard_link.Obj).F_im.Insert((int)(Ln_start), ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1]);
                        ((C_Generator)THIS.hard_link.Obj).F_im.Delete(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1);
                    }
                }switch (((C_Statement)X_Stmt.Obj).F_Work) //   stmt.work
                {
                    // Each work code casts the statement to the matching subclass with As_obj and
                    // passes it to its generator. Codes 0 and 1 return text that is added here,
                    // while the other generators write their own lines.
                    case 0:
                        {
                            s5 = THIS.Do.M_generate_assign(As_obj(X_Stmt, C_Assign.NoneObj_C_Assign.hard_link));
                            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(s5);
                            break;
                        }
                    case 1:
                        {
                            s5 = THIS.Do.M_generate_append(As_obj(X_Stmt, C_Assign.NoneObj_C_Assign.hard_link));
                            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(s5);
                            break;
                        }
                    case 2:
                        {
                            THIS.Do.M_generate_output(As_obj(X_Stmt, C_Assign.NoneObj_C_Assign.hard_link));
                            break;
                        }
                    case 3:
                        {
                            THIS.Do.M_generate_input(As_obj(X_Stmt, C_Assign.NoneObj_C_Assign.hard_link));
                            break;
                        }
                    case 4:
                        {
                            THIS.Do.M_generate_break(As_obj(X_Stmt, C_For.NoneObj_C_For.hard_link));
                            break;
                        }
                    // Codes 5 and 6 share the continue generator, and codes 8 and 9 share the case
                    // generator. Code 15, and any code not listed, produces no body.
                    case 6:
                    case 5:
                        {
                            THIS.Do.M_generate_cont(As_obj(X_Stmt, C_For.NoneObj_C_For.hard_link));
                            break;
                        }
                    case 7:
                        {
                            THIS.Do.M_generate_return(As_obj(X_Stmt, C_Case.NoneObj_C_Case.hard_link));
                            break;
                        }
                    case 8:
                    case 9:
                        {
                            THIS.Do.M_gen_case(As_obj(X_Stmt, C_Case.NoneObj_C_Case.hard_link));
                            break;
                        }
                    case 10:
                        {
                            THIS.Do.M_gen_limit(As_obj(X_Stmt, C_Limit.NoneObj_C_Limit.hard_link));
                            break;
                        }
                    case 11:
                        {
                            THIS.Do.M_gen_local(As_obj(X_Stmt, C_Local.NoneObj_C_Local.hard_link));
                            break;
                        }
                    case 12:
                        {
                            THIS.Do.M_generate_for(As_obj(X_Stmt, C_For.NoneObj_C_For.hard_link));
                            break;
                        }
                    case 13:
                        {
                            THIS.Do.M_generate_push(As_obj(X_Stmt, C_Assign.NoneObj_C_Assign.hard_link));
                            break;
                        }
                    case 14:
                        {
                            THIS.Do.M_generate_stop(As_obj(X_Stmt, C_Case.NoneObj_C_Case.hard_link));
                            break;
                        }
                    case 16:
                        {
                            THIS.Do.M_generate_assert(As_obj(X_Stmt, C_Case.NoneObj_C_Case.hard_link));
                            break;
                        }
                    case 17:
                        {
                            // A block statement is expanded here only when the compiler is not in
                            // final mode.
                            if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final)
                                THIS.Do.M_generate_block(((C_Statement)X_Stmt.Obj).F_Block_);
                            break;
                        }
                    case 18:
                        {
                            THIS.Do.M_gen_comment_block(As_obj(X_Stmt, C_Assign.NoneObj_C_Assign.hard_link));
                            break;
                        }
                }long IT_8 = (int)(((C_Generator)THIS.hard_link.Obj).F_post.Count);
                // Lines queued in F_post while the statement was being generated are appended
                // after its body. The list is then cleared so they are not repeated for the next
                // statement.
                long IT_9 = (int)(0);
                for (I1 = IT_9; I1 < IT_8; I1 += 1)
                {
                    L = ((C_Generator)THIS.hard_link.Obj).F_post[(int)(I1)];
                    if (--AL4_system.global_activity_counter < 0)
                        check_long_operation();
                    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(L);
                };
                ((C_Generator)THIS.hard_link.Obj).F_post.Clear();
            }
            catch (OutOfMemoryException e)
            {
                // Out-of-memory and depth errors are reported and then rethrown only from nested
                // calls. At the outermost level the statement's output is left partly written.
                Any_exception(e);
                if (Recursion_counter > 1)
                    throw;
            }
            catch (TooDeepRecursionException e)
            {
                Any_exception(e);
                if (Recursion_counter > 1)
                    throw;
            }
            finally
            {
                // Depth is restored here even when the method exits through a caught or rethrown
                // exception.
                Recursion_counter--;
            }
        }
        /// <summary>
        /// Looks in the current class's source for the first line, starting at the last statement's
        /// line, whose text with trailing spaces removed ends with a period. It then emits an IDE
        /// stop check for that line, with the period's column as the position.
        /// </summary>
        public virtual void M_after_last_statement(Ref_obj X_Stmt)
        {
            long I = 0;string S = "";long Ln = 0;long C_1 = 0;string S_2 = "";long Ln_start = 0;
            try
            {
                // A statement with no positive line produces nothing.
                if (((C_Statement)X_Stmt.Obj).F_Line <= 0)
                    return;
                long IT_1 = (int)(((C_Statement)X_Stmt.Obj).F_Line);
                // The search runs from F_Line through the last source line. If no line ends with a
                // period, Ln stays 0 and no stop line is emitted.
                long IT_2 = (int)(((C_Parser)((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Parse.Obj).F_Source.Count - 1 + 1);
                I = IT_1;
                for (; I < IT_2; I += 1)
                {
                    if (--AL4_system.global_activity_counter < 0)
                        check_long_operation();
                    S = ((C_Parser)((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Parse.Obj).F_Source[(int)(I)];
                    S = C_String_functions.M_TrimR(S);
                    // C_1 becomes the zero-based column of the period. For example, "  end." gives
                    // column 5.
                    if (".".Equals(Single_symbol(S, S.Length - 1)))
                    {
                        Ln = I;
                        C_1 = S.Length - 1;
                        break;
                    }
                };
                // The conditions and the stop-line format are the same as in M_statement_gen, but
                // the line is the one found above and the column is C_1 instead of F_Pos.
                if (THIS.Do.M_Ide_debug() && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value && Ln > 0 && ((C_Statement)X_Stmt.Obj).F_Work != 17)
                {
                    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if _stop_(" + Str((double)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Global_n) + "," + Str((double)(Ln - ((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Line_start)) + ") then _out_('" + Str((double)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Global_n) + "," + Str((double)(Ln - ((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Line_start)) + ":" + Str((double)C_1) + "', _vars_" + Str((double)((C_Statement)X_Stmt.Obj).F_Total_stmt));
                    if (!(Is_none(((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Result)) && ArrayContains(new byte[]{0,1,2,3,4,6}, ((C_Type)((C_Var)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Kind))
                    {
                        if (((C_Type)((C_Var)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Kind == 6 && "S".Equals(Single_symbol(((C_Type)((C_Var)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name, 0)))
                        {
                            ((C_Generator)THIS.hard_link.Obj.write).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] = ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] + "(";
                            if (((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
                                ((C_Generator)THIS.hard_link.Obj.write).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] = ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] + "P";
                            ((C_Generator)THIS.hard_link.Obj.write).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] = ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] + ((C_Type)((C_Var)((C_Fun)((C_Statement)X_Stmt.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name + "(RESULT.Obj))";
                        }
                        else
                            ((C_Generator)THIS.hard_link.Obj.write).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] = ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] + "(RESULT)";
                    }
                    ((C_Generator)THIS.hard_link.Obj.write).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] = ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1] + ");";long HLP_1 = imin(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1 - 2, ((C_Generator)THIS.hard_link.Obj).F_im.Count - 1);
                    // No header is added here, so the backward scan starts two entries above the
                    // new stop line. It uses the same rules as in M_statement_gen for finding a
                    // "line:0)" comment to move the stop line in front of.
                    long IT_6 = (int)(0);
                    IT_6--;
                    for (I = (int)(HLP_1); I > IT_6; I -= 1)
                    {
                        S_2 = ((C_Generator)THIS.hard_link.Obj).F_im[(int)(I)];
                        if (--AL4_system.global_activity_counter < 0)
                            check_long_operation();
                        S_2 = C_String_functions.M_Lower(C_String_functions.M_Trim(S_2));
                        if (C_String_functions.M_Starting(S_2, "//") && ("" + "line:0)").Length > 0 && S_2.IndexOf("line:0)") >= 0)
                            Ln_start = I;
                        else if ((C_String_functions.M_Starting(S_2, "end")) || (C_String_functions.M_Starting(S_2, "try")) || (C_String_functions.M_Starting(S_2, "begin")) || (C_String_functions.M_Starting(S_2, "//") && ("" + "line:").Length > 0 && S_2.IndexOf("line:") >= 0))
                            break;
                    };
                    if (Ln_start > 0)
                    {
                        ((C_Generator)THIS.hard_link.Obj).F_im.Insert((int)(Ln_start), ((C_Generator)THIS.hard_link.Obj).F_im[((C_Generator)THIS.hard_link.Obj).F_im.Count - 1]);
                        ((C_Generator)THIS.hard_link.Obj).F_im.Delete(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1);
                    }
                }
            }
            catch (OutOfMemoryException e)
            {
                // The recursion counter is not changed by this method. An outer counted call still
                // causes the error to be rethrown, and otherwise it is only reported.
                Any_exception(e);
                if (Recursion_counter > 1)
                    throw;
            }
        }
    }
}
