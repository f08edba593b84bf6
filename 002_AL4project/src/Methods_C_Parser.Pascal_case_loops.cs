/*
 * Translates Pascal case, for, while, repeat-until and try statements, and Pascal expressions,
 * into the target text syntax. Output is appended to the entry of the line list F_r whose index is
 * the current source line F_Line. Reads go through hard_link.Obj and writes through
 * hard_link.Obj.write, both cast to C_Parser. A statement method consumes tokens through the
 * THIS.Do helpers, writes a header, pushes a loop label onto F_for_nesting where it opens a loop,
 * widens F_indent around the nested body and restores it in a finally, then closes with a ";"
 * terminator. M_scan_expression returns text instead of writing it, and the statement methods use
 * it for selectors, bounds and conditions.
 */
using System;

namespace AL4_project
{
    public partial class Methods_C_Parser : Methods_C_Text_parser
    {
        /// <summary>
        /// Emits "CASE selector ?", then one "[labels]:" line per branch with its statement
        /// indented one step, and an optional "ELSE" block. For example, "case x of 1, 2: a; else b
        /// end" gives "CASE x ?", then "[1, 2]:" followed by a, then "ELSE" followed by b; the
        /// exact text of each part comes from the expression and statement scanners.
        /// </summary>
        public virtual void M_pascal_case()
        {
            // Recursion guard shared by four methods here: the check runs before the increment, so
            // depth Max_recursion_deep is still allowed, and the finally always undoes the
            // increment, even when the body throws.
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            try
            {
                string l_1;
                long l_2;
                long l_4;
                string l_3;
                long l_5;
                long l_6;

                l_1 = "";
                // The selector is scanned up to "of", and the header text is appended to whatever
                // the current output line already holds, prefixed by the current indent.
                l_1 = THIS.Do.M_scan_expression();
                //CASE expression OF
                THIS.Do.M_Wait("of");
                ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + ((C_Parser)THIS.hard_link.Obj).F_indent + "CASE " + l_1 + " ?");
                THIS.Do.M_Fin();
                // The loop counter is never used inside the body; it only caps the number of
                // branches at the number of source lines from the current one to the end, so input
                // with no closing "end" cannot loop forever.
                l_2 = ((C_Parser)THIS.hard_link.Obj).F_Line;
                l_4 = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
                l_4 += 1;
                for (; l_2 < l_4; l_2++) //for
                {
                    AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    // A plain "end" closes a case that has no else branch.
                    if (THIS.Do.M_token("end"))
                    {
                        break;
                    }
                    if (THIS.Do.M_token("else"))
                    {
                        ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + ((C_Parser)THIS.hard_link.Obj).F_indent + "ELSE");
                        // After "ELSE" the rest of the current source line is finished only if
                        // nothing is left on it, so a branch on the same line still gets parsed.
                        if (THIS.Do.M_End_of_line())
                        {
                            THIS.Do.M_Fin();
                        }
                        //$$ Indent increasing
                        l_3 = ((C_Parser)THIS.hard_link.Obj).F_indent;
                        // The indent is saved before widening and restored in finally, so an
                        // exception from the nested block cannot leave later output indented one
                        // step too deep.
                        try
                        {
                            ((C_Parser)THIS.hard_link.Obj.write).F_indent = ((C_Parser)THIS.hard_link.Obj).F_indent + "    ";
                            THIS.Do.M_pascal_block_code("end");
                            // Else must be the last branch: its block is read up to "end", and the
                            // branch loop stops there.
                            break;
                        }
                        finally
                        {
                            ((C_Parser)THIS.hard_link.Obj.write).F_indent = l_3;
                        }
                    }
                    // A branch label list is read as comma-separated expressions joined with ", ",
                    // so "1, 2, 3" becomes "1, 2, 3" inside the brackets.
                    l_1 = THIS.Do.M_scan_expression();
                    l_5 = ((C_Parser)THIS.hard_link.Obj).F_Pos;
                    l_6 = THIS.Do.M_Last();
                    l_6 += 1;
                    // The range from F_Pos to M_Last only bounds the number of labels; the loop
                    // stops at the first position without a comma.
                    for (; l_5 < l_6; l_5++) //for
                    {
                        AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                        if (!THIS.Do.M_Symbol(","))
                        {
                            break;
                        }
                        l_1 = l_1 + ", " + THIS.Do.M_scan_expression();
                    }
                    // A ":" must follow the labels before the "[labels]:" line is written.
                    THIS.Do.M_Wait(":");
                    if (THIS.Do.M_End_of_line())
                    {
                        THIS.Do.M_Fin();
                    }
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + ((C_Parser)THIS.hard_link.Obj).F_indent + "[" + l_1 + "]:");
                    //$$ Indent increasing
                    l_3 = ((C_Parser)THIS.hard_link.Obj).F_indent;
                    // Each branch body is a single statement, parsed one indent step deeper and
                    // restored in finally.
                    try
                    {
                        ((C_Parser)THIS.hard_link.Obj.write).F_indent = ((C_Parser)THIS.hard_link.Obj).F_indent + "    ";
                        THIS.Do.M_pascal_statement();
                    }
                    finally
                    {
                        ((C_Parser)THIS.hard_link.Obj.write).F_indent = l_3;
                    }
                    if (THIS.Do.M_End_of_line())
                    {
                        THIS.Do.M_Fin();
                    }
                    // A ";" is required between branches, but not after the last branch before
                    // "else" or "end", which is why both are looked at without being consumed.
                    if (!THIS.Do.M_Next_token("else") && !THIS.Do.M_Next_token("end"))
                    {
                        THIS.Do.M_Wait(";");
                        THIS.Do.M_Fin();
                    }
                }
                // Terminator for the whole statement: an empty output line becomes indent plus
                // ";"; a line already ending in ";" after trailing spaces are trimmed gets a CR LF
                // and an indented ";" on a new line; any other line gets " ;" appended. So "CASE x
                // ?" becomes "CASE x ? ;".
                if ("".Equals(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)))
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_indent + ";");
                }
                else if (C_String_functions.M_Ending(C_String_functions.M_TrimR(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)), ";"))
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + '\r' + '\n' + ((C_Parser)THIS.hard_link.Obj).F_indent + ";");
                }
                else
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + " ;");
                }
            }
            catch (AL4.TooDeepRecursionException e)
            {
                AL4.AL4_system.Any_exception(e);
                // The finally has not yet run here, so the counter still includes this call; a
                // value above 1 means an outer guarded call exists and receives the exception,
                // while the outermost call only reports it and returns.
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
            }
        }
        /// <summary>
        /// Emits "FOR __for_i IN [start TO end] : i = __for_i", so the loop runs on a generated
        /// variable and copies it into the Pascal one; the body is one statement, indented, and a
        /// terminator follows.
        /// </summary>
        public virtual void M_pascal_for()
        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            try
            {
                string l_1;
                string l_2;
                string l_3;
                string l_4;
                string l_5;
                string l_6;

                l_1 = "";
                l_2 = "";
                l_3 = "";
                l_4 = "";
                l_5 = "";
                l_6 = "";
                //FOR i := 1 to 5 DO BEGIN ... END
                l_1 = THIS.Do.M_Ident();
                // The generated variable name is also the loop label pushed onto F_for_nesting.
                l_2 = "__for_" + l_1;
                THIS.Do.M_Wait(":=");
                l_3 = THIS.Do.M_scan_expression();
                // "to" is optional in the sense that anything else must be "downto"; M_Wait
                // enforces that, and the keyword becomes " TO " or " DOWNTO " between the bounds.
                if (THIS.Do.M_token("to"))
                {
                    l_4 = " TO ";
                }
                else
                {
                    THIS.Do.M_Wait("downto");
                    l_4 = " DOWNTO ";
                }
                l_5 = THIS.Do.M_scan_expression();
                // With "do" consumed the header is written; "for i := 1 to 5 do" gives "FOR
                // __for_i IN [1 TO 5] : i = __for_i", assuming the scanner returns the bounds as
                // "1" and "5".
                THIS.Do.M_Wait("do");
                ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + ((C_Parser)THIS.hard_link.Obj).F_indent + "FOR " + l_2 + " IN [" + l_3 + l_4 + l_5 + "] : " + l_1 + " = " + l_2);
                if (THIS.Do.M_End_of_line())
                {
                    THIS.Do.M_Fin();
                }
                ((C_Parser)THIS.hard_link.Obj.write).F_for_nesting.Add(l_2);
                //$$ Indent increasing
                l_6 = ((C_Parser)THIS.hard_link.Obj).F_indent;
                // F_for_nesting holds the labels of the enclosing loops, innermost last; the label
                // pushed just above stays there while the body is parsed, and the last entry is
                // deleted after the indent is restored.
                try
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_indent = ((C_Parser)THIS.hard_link.Obj).F_indent + "    ";
                    // The body is exactly one statement; a begin...end compound has to be handled
                    // inside M_pascal_statement.
                    THIS.Do.M_pascal_statement();
                }
                finally
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_indent = l_6;
                }
                ((C_Parser)THIS.hard_link.Obj).F_for_nesting.Delete(((C_Parser)THIS.hard_link.Obj).F_for_nesting.Count - 1);
                // Same three-way terminator as in M_pascal_case, applied after the label has been
                // popped.
                if ("".Equals(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)))
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_indent + ";");
                }
                else if (C_String_functions.M_Ending(C_String_functions.M_TrimR(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)), ";"))
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + '\r' + '\n' + ((C_Parser)THIS.hard_link.Obj).F_indent + ";");
                }
                else
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + " ;");
                }
            }
            catch (OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                // Out-of-memory errors follow the same rule as recursion errors: rethrown when
                // nested, reported and swallowed at the outermost level.
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            catch (AL4.TooDeepRecursionException e1)
            {
                AL4.AL4_system.Any_exception(e1);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
            }
        }
        /// <summary>
        /// Rewrites "while cond do begin ... end" as a bounded loop: a header "FOR __while_N IN [1
        /// TO MAX_INT-1] :" and, as the first indented body line, "CASE !(cond) ? BREAK
        /// __while_N;", followed by the translated block.
        /// </summary>
        public virtual void M_pascal_while()
        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            try
            {
                string l_1;
                string l_2;
                string l_3;

                l_1 = "";
                l_2 = "";
                //WHILE .. DO ..
                l_1 = THIS.Do.M_scan_expression();
                THIS.Do.M_Wait("do");
                // The label suffix comes from Str applied to F_Line + 1, so a while on line index
                // 9 is labelled from the value 10; two whiles on one line would get the same
                // label.
                l_2 = "__while_" + AL4.AL4_system.Str((double)(((C_Parser)THIS.hard_link.Obj).F_Line + 1));
                // Only the exact expression text "true" produces the infinite header; any other
                // spelling, such as "(true)", takes the bounded form.
                if ("true".Equals(l_1))
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + ((C_Parser)THIS.hard_link.Obj).F_indent + "FOR, INFINITE :");
                }
                else
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + ((C_Parser)THIS.hard_link.Obj).F_indent + "FOR " + l_2 + " IN [1 TO MAX_INT-1] :");
                }
                ((C_Parser)THIS.hard_link.Obj.write).F_for_nesting.Add(l_2);
                // In both forms the label is pushed and the break check written, so even the
                // infinite form carries "BREAK __while_N" on a false condition.
                THIS.Do.M_Fin();
                //$$ Indent increasing
                l_3 = ((C_Parser)THIS.hard_link.Obj).F_indent;
                // The break check is appended after the indent is widened, so it lines up with the
                // loop body rather than with the header.
                try
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_indent = ((C_Parser)THIS.hard_link.Obj).F_indent + "    ";
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + ((C_Parser)THIS.hard_link.Obj).F_indent + "CASE !(" + l_1 + ") ? BREAK " + l_2 + ";");
                    // The body must begin with "begin"; a single statement without it is rejected
                    // by M_Wait, and the block is then read up to "end".
                    THIS.Do.M_Wait("begin");
                    THIS.Do.M_Fin();
                    THIS.Do.M_pascal_block_code("end");
                }
                finally
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_indent = l_3;
                }
                ((C_Parser)THIS.hard_link.Obj).F_for_nesting.Delete(((C_Parser)THIS.hard_link.Obj).F_for_nesting.Count - 1);
                // Terminator as in the other loops; the label was popped just before, after the
                // indent was restored.
                if ("".Equals(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)))
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_indent + ";");
                }
                else if (C_String_functions.M_Ending(C_String_functions.M_TrimR(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)), ";"))
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + '\r' + '\n' + ((C_Parser)THIS.hard_link.Obj).F_indent + ";");
                }
                else
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + " ;");
                }
            }
            catch (OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            catch (AL4.TooDeepRecursionException e1)
            {
                AL4.AL4_system.Any_exception(e1);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
            }
        }
        /// <summary>
        /// Reports an error through M_Err and writes no output.
        /// </summary>
        public virtual void M_pascal_do_while()
        {
            THIS.Do.M_Err("DO WHILE is not implemented");
        }
        /// <summary>
        /// Rewrites "repeat ... until cond" as a bounded loop labelled "_repeat_N" (single leading
        /// underscore) whose exit test "CASE cond ? BREAK label ;" is written after the body lines,
        /// not before them as in M_pascal_while.
        /// </summary>
        public virtual void M_pascal_repeat_until()
        {
            string l_1;
            string l_2;
            string l_3;

            // This method has no recursion guard and catches only OutOfMemoryException; its
            // rethrow check reads the caller's Recursion_counter, because this method never
            // changes it.
            l_1 = "";
            l_2 = "";
            try
            {
                l_1 = "_repeat_" + AL4.AL4_system.Str((double)(((C_Parser)THIS.hard_link.Obj).F_Line + 1));
                ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + ((C_Parser)THIS.hard_link.Obj).F_indent + "FOR " + l_1 + " IN [1 TO MAX_INT-1] :");
                ((C_Parser)THIS.hard_link.Obj.write).F_for_nesting.Add(l_1);
                //$$ Indent increasing
                l_3 = ((C_Parser)THIS.hard_link.Obj).F_indent;
                // The added indent string here is one space narrower than the four-space step used
                // by the other statement methods.
                try
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_indent = ((C_Parser)THIS.hard_link.Obj).F_indent + "   ";
                    // The body is read until the "until" keyword, and the condition that follows
                    // it is scanned as an expression and used unnegated, because repeat exits when
                    // it is true.
                    THIS.Do.M_pascal_block_code("until");
                    l_2 = THIS.Do.M_scan_expression();
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + ((C_Parser)THIS.hard_link.Obj).F_indent + "CASE " + l_2 + " ? BREAK " + l_1 + " ;");
                }
                finally
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_indent = l_3;
                }
                // Unlike for and while, the terminator is written before the label is removed from
                // F_for_nesting.
                if ("".Equals(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)))
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_indent + ";");
                }
                else if (C_String_functions.M_Ending(C_String_functions.M_TrimR(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)), ";"))
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + '\r' + '\n' + ((C_Parser)THIS.hard_link.Obj).F_indent + ";");
                }
                else
                {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + " ;");
                }
                ((C_Parser)THIS.hard_link.Obj).F_for_nesting.Delete(((C_Parser)THIS.hard_link.Obj).F_for_nesting.Count - 1);
            }
            catch (OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Translates try blocks without any try construct in the output: the protected block is
        /// emitted inline, a finally body is emitted inline after it, and an except section is
        /// skipped entirely.
        /// </summary>
        public virtual void M_pascal_try()
        {
            string l_1;
            long l_2;
            long l_4;

            l_1 = "";
            l_2 = 0;
            // The warning is shown once per parser instance; F_try_warned stays set for every
            // later try.
            if (!((C_Parser)THIS.hard_link.Obj).F_try_warned)
            {
                THIS.Do.M_Warn(AL4.AL4_system.Localize_str[55 + C_Parser.First_localize_item_C_Parser]);
                ((C_Parser)THIS.hard_link.Obj.write).F_try_warned = true;
            }
            if (THIS.Do.M_End_of_line())
            {
                THIS.Do.M_Fin();
            }
            // M_pascal_block_code_2 reads the block until either keyword and returns the one that
            // ended it, which chooses the branch below.
            l_1 = THIS.Do.M_pascal_block_code_2("finally", "except");
            if ("finally".Equals(l_1))
            {
                if (THIS.Do.M_End_of_line())
                {
                    THIS.Do.M_Fin();
                }
                THIS.Do.M_pascal_block_code("end");
            }
            else
            {
                // Except section: each remaining source line in turn becomes current with F_Pos at
                // 0 and is checked for a leading "end"; lines without one are dropped
                // untranslated, and the loop ends at that "end" or at the last source line.
                l_2 = ((C_Parser)THIS.hard_link.Obj).F_Line;
                l_4 = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
                l_4 += 1;
                for (; l_2 < l_4; l_2++) //for
                {
                    AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    ((C_Parser)THIS.hard_link.Obj.write).F_Line = l_2;
                    ((C_Parser)THIS.hard_link.Obj.write).F_Pos = 0;
                    if (THIS.Do.M_token("end"))
                    {
                        break;
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Builds the translated text of one expression, kept in two parallel lists: operands in
        /// l_2 and operators in l_3, with operator k sitting between operands k and k+1. After the
        /// scan, comparisons beside &amp;&amp; or || are parenthesized and the lists are joined
        /// with spaces.
        /// </summary>
        public virtual string M_scan_expression()
        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            string l_1;
            AL4.DynAStr l_2;
            AL4.DynAStr l_3;
            long l_5;
            long l_6;
            string l_7;
            long l_8;

            l_1 = "";
            l_2 = new AL4.DynAStr();
            l_3 = new AL4.DynAStr();
            l_7 = "";
            try
            {
                // Both lists are emptied over the widest int range before use; the finally clears
                // them again.
                l_2.Delete_range(0, 2147483647);
                l_3.Delete_range(0, 2147483647);
                // The range from F_Pos to M_Last only caps the number of operand-operator rounds;
                // the loop normally ends at the break when no operator follows.
                l_5 = ((C_Parser)THIS.hard_link.Obj).F_Pos;
                l_6 = THIS.Do.M_Last();
                l_6 += 1;
                for (; l_5 < l_6; l_5++) //for
                {
                    AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    l_2.Add(THIS.Do.M_scan_operand_expression());
                    THIS.Do.M_Skip_sp();
                    // An end of line after an operand is finished here, so an expression can
                    // continue on the next source line.
                    if (THIS.Do.M_End_of_line())
                    {
                        THIS.Do.M_Fin();
                    }
                    // Two-character symbols are tested before the single-character set, so "<=" is
                    // not split into "<" and "=", and "<>" is mapped to "!=" and "=" to "=="
                    // first.
                    if (THIS.Do.M_Symbol("<>"))
                    {
                        l_3.Add("!=");
                    }
                    else if (THIS.Do.M_Symbol("<="))
                    {
                        l_3.Add("<=");
                    }
                    else if (THIS.Do.M_Symbol(">="))
                    {
                        l_3.Add(">=");
                    }
                    else if (THIS.Do.M_Symbol("="))
                    {
                        l_3.Add("==");
                    }
                    else if (THIS.Do.M_Next_char().Length > 0 && "+-*=<>".IndexOf(THIS.Do.M_Next_char()) + 1 > 0)
                    {
                        // The Length test above matters because "+-*=<>".IndexOf("") returns 0, so
                        // without it an empty next char would count as an operator.
                        l_3.Add(THIS.Do.M_Next_char());
                        THIS.Do.M_Skip_char();
                    }
                    else if ("/".Equals(THIS.Do.M_Next_char()))
                    {
                        // Real division inserts a 1.0 factor: "a / b" leaves operands [a, 1.0, b]
                        // and operators [*, /], which join to "a * 1.0 / b".
                        l_3.Add("*");
                        l_3.Add(THIS.Do.M_Next_char());
                        THIS.Do.M_Skip_char();
                        l_2.Add("1.0");
                    }
                    else if (THIS.Do.M_token("mod"))
                    {
                        // mod becomes "%" and div becomes a plain "/", while real "/" gets the 1.0
                        // factor above.
                        l_3.Add("%");
                    }
                    else if (THIS.Do.M_token("div"))
                    {
                        l_3.Add("/");
                    }
                    else if (THIS.Do.M_token("and"))
                    {
                        // A "{@&}" marker directly after "and" selects bitwise "&"; without it
                        // "and" becomes logical "&&". "or" works the same way with "{@|}".
                        if (THIS.Do.M_Symbol("{@&}"))
                        {
                            l_3.Add("&");
                        }
                        else
                        {
                            l_3.Add("&&");
                        }
                    }
                    else if (THIS.Do.M_token("or"))
                    {
                        if (THIS.Do.M_Symbol("{@|}"))
                        {
                            l_3.Add("|");
                        }
                        else
                        {
                            l_3.Add("||");
                        }
                    }
                    else if (THIS.Do.M_token("xor"))
                    {
                        l_3.Add("^");
                    }
                    else
                    {
                        // shl, shr, as and in need exactly one operand collected so far; with
                        // more, M_Err is called, and operand 0 is still used. Each returns at
                        // once, so "x shl 2" yields "x.ShiftL(2)" and nothing after the right
                        // operand is read by this call.
                        if (THIS.Do.M_token("shl"))
                        {
                            if (l_2.Count > 1)
                            {
                                THIS.Do.M_Err(AL4.AL4_system.Localize_str[56 + C_Parser.First_localize_item_C_Parser]);
                            }
                            l_1 = l_2.get_str(0) + ".ShiftL(" + THIS.Do.M_scan_operand_expression() + ")";
                            return l_1;
                        }
                        else if (THIS.Do.M_token("shr"))
                        {
                            if (l_2.Count > 1)
                            {
                                THIS.Do.M_Err(AL4.AL4_system.Localize_str[57 + C_Parser.First_localize_item_C_Parser]);
                            }
                            l_1 = l_2.get_str(0) + ".ShiftR(" + THIS.Do.M_scan_operand_expression() + ")";
                            return l_1;
                        }
                        else if (THIS.Do.M_token("as"))
                        {
                            if (l_2.Count > 1)
                            {
                                THIS.Do.M_Err(AL4.AL4_system.Localize_str[58 + C_Parser.First_localize_item_C_Parser]);
                            }
                            // "as" reads a Pascal type and appends the method text produced by
                            // M_type_convert for it to operand 0.
                            l_7 = THIS.Do.M_scan_pascal_type();
                            l_1 = l_2.get_str(0) + "." + THIS.Do.M_type_convert(l_7);
                            return l_1;
                        }
                        else if (THIS.Do.M_token("in"))
                        {
                            if (l_2.Count > 1)
                            {
                                THIS.Do.M_Err(AL4.AL4_system.Localize_str[59 + C_Parser.First_localize_item_C_Parser]);
                            }
                            // "in" needs a "[" and produces "x IN [constants]" from the array
                            // constant scanner.
                            THIS.Do.M_Wait("[");
                            l_1 = l_2.get_str(0) + " IN [" + THIS.Do.M_scan_array_constants() + "]";
                            return l_1;
                        }
                        else
                        {
                            // No operator follows, so the expression ends here and the last
                            // collected operand closes the list.
                            break;
                        }
                    }
                    if (THIS.Do.M_End_of_line())
                    {
                        THIS.Do.M_Fin();
                    }
                }
                //
                // Comparisons next to && or || are wrapped in parentheses
                //
                l_8 = l_3.Count - 1;
                // The comparison pass walks the operators from last to first, so merging operands
                // k and k+1 and deleting operator k never shifts an index still to be visited.
                l_6 = 0;
                l_6 -= 1;
                l_5 = l_8;
                for (; l_5 > l_6; l_5--) //downto
                {
                    AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    // Example "x and a = 1": operands [x, a, 1], operators [&&, ==]. At k=1, "=="
                    // has "&&" on its left, so operand 1 becomes "(a==1)" with no inner spaces,
                    // and both lists shrink; "&&" itself is not a comparison.
                    if (AL4.AL4_system.ArrayContains(new string[]{"==",
 "!=",
 "<=",
 ">=",
 "<",
 ">",
 "<>"}, l_3.get_str((int)(l_5))))
                    {
                        if (AL4.AL4_system.ArrayContains(new string[]{"&&",
 "||"}, l_3.get_str((int)(l_5 - 1))) || AL4.AL4_system.ArrayContains(new string[]{"&&",
 "||"}, l_3.get_str((int)(l_5 + 1))))
                        {
                            l_2.set_str((int)(l_5), "(" + l_2.get_str((int)(l_5)) + l_3.get_str((int)(l_5)) + l_2.get_str((int)(l_5 + 1)) + ")");
                            l_2.Delete((int)(l_5 + 1));
                            l_3.Delete((int)(l_5));
                        }
                    }
                }
                // Join: operand 0, then " operator operand" for each operator; the example above
                // becomes "x && (a==1)". With no operators the result is operand 0 alone.
                l_1 = l_2.get_str(0);
                l_5 = 0;
                l_6 = l_3.Count - 1;
                l_6 += 1;
                for (; l_5 < l_6; l_5++) //for
                {
                    AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    l_1 = l_1 + " " + l_3.get_str((int)(l_5)) + " " + l_2.get_str((int)(l_5 + 1));
                }
                return l_1;
            }
            catch (OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                // An outermost failure yields an empty string, so callers receive "" instead of an
                // exception.
                return "";
            }
            catch (AL4.TooDeepRecursionException e1)
            {
                AL4.AL4_system.Any_exception(e1);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return "";
            }
            finally
            {
                // The finally clears both lists and undoes the recursion increment on every path,
                // including the early returns for shl, shr, as and in.
                AL4.AL4_system.Recursion_counter--;
                l_2.Clear();
                l_3.Clear();
            }
        }
    } //class
}
