/*
 * Provides a cursor over a list of source lines and the scanning routines built on it: whitespace
 * skipping, identifiers, numbers, string constants, type names, expressions, expected symbols, and
 * passes that rewrite or check the whole source. Every method reads parser state through
 * THIS.hard_link.Obj and writes it through that object's write view. The shared state is the line
 * list F_Source, the cursor pair F_Line and F_Pos, a cached last index for the current line,
 * F_Original copies of rewritten lines, error and warning counters, and a letter table built on
 * first use. Token methods advance F_Pos within the current line, and M_Fin moves the cursor to
 * the next line that has content. Problems are reported through M_Err and M_Warn, which count them
 * and pass them on, and callers carry on scanning after reporting.
 */
using System;
using AL4;

namespace AL4_project
{
    /// <summary>
    /// Holds no state of its own beyond This_obj, so two instances bound to the same C_Text_parser
    /// share one cursor. All methods are virtual, and they call one another through THIS.Do rather
    /// than directly.
    /// </summary>
    public class Methods_C_Text_parser : Methods_AL4_object
    {
        /// <summary>
        /// With no object bound, THIS yields the shared placeholder NoneObj_C_Text_parser, so
        /// methods on an unbound instance act on that placeholder's lists and cursor.
        /// </summary>
        public C_Text_parser THIS { get { return This_obj == null ? C_Text_parser.NoneObj_C_Text_parser : (C_Text_parser)(object)This_obj; } }
        public Methods_C_Text_parser(C_Text_parser obj_this) { This_obj = obj_this; }
        /// <summary>
        /// Leaves This_obj unset, so THIS falls back to the placeholder until an object is
        /// assigned.
        /// </summary>
        public Methods_C_Text_parser() { }

        public virtual long M_Count()
        {
            long M_Count = 0;
            // Counts every entry in F_Source, including lines that earlier passes blanked or that
            // M_Test_line appended.
            M_Count = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count;
            return M_Count;
        }

        /// <summary>
        /// Maps a zero-based index in F_Source to the line number kept for it in F_Line_numbers.
        /// </summary>
        public virtual long M_Line_number(long X_Index_line)
        {
            long M_Line_number = 0;
            // Indexes past the end of the recorded table fall back to index plus one. For example,
            // index 4 with only 3 recorded numbers returns 5, a one-based number.
            if (X_Index_line >= ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line_numbers.Count)
            {
                M_Line_number = X_Index_line + 1L;
                return M_Line_number;
            }
            M_Line_number = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line_numbers.get_int((int)X_Index_line);
            return M_Line_number;
        }

        public virtual string M_Next_char()
        {
            string M_Next_char = "";
            // Returns the single character at F_Pos on the current line. Callers compare the
            // result with an empty string to detect the position past the last character, which is
            // how M_Skip_sp and M_Skip_to find the line end.
            M_Next_char = AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos);
            return M_Next_char;
        }

        public virtual string M_Prev_char()
        {
            string M_Prev_char = "";
            // At F_Pos 0 this asks for index -1, so the result there is whatever Single_symbol
            // gives for an out-of-range index.
            M_Prev_char = AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos - 1));
            return M_Prev_char;
        }

        /// <summary>
        /// Returns the index of the last character of the current line, that is the length minus
        /// one. For "abc" it returns 2, and for an empty line it returns -1.
        /// </summary>
        public virtual long M_Last()
        {
            long M_Last = 0;
            // The length is recomputed only when F_Line differs from the cached line, so code that
            // changes the text of the current line must reset the cache through
            // M_Reset_cache_last_pos. M_Want_original and M_Test_line do this by setting
            // F_last_last_line to -1.
            if (((C_Text_parser)(object)THIS.hard_link.Obj).F_last_last_line != ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line)
            {
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_last_last_line = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line;
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_last_last_length = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line).Length - 1;
            }
            M_Last = ((C_Text_parser)(object)THIS.hard_link.Obj).F_last_last_length;
            return M_Last;
        }

        /// <summary>
        /// -1 never equals a real line index, so the next M_Last call recomputes the length.
        /// </summary>
        public virtual void M_Reset_cache_last_pos()
        {
            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_last_last_line = -1L;
        }

        /// <summary>
        /// Moves the cursor one character right with no bounds check. Moving past the end is
        /// allowed, and M_End_of_line reports it once F_Pos exceeds M_Last.
        /// </summary>
        public virtual void M_Skip_char()
        {
            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1L;
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Advances F_Pos over spaces, tabs, CR and LF, but only within the current line.
        /// </summary>
        public virtual void M_Skip_sp()
        {
            long i = 0;
            long to = 0;
            string s = "";
            s = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line);
            // The bound runs up to the line length inclusive, so on a line whose tail is all blank
            // F_Pos ends at the length, one past the last character, where Single_symbol returns
            // empty. For example, "ab  " starting at 2 ends with F_Pos 4. If F_Pos already exceeds
            // the length, the loop does not run and F_Pos is unchanged.
            for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = s.Length + 1; i < to; i++)
            {
                // Each iteration decrements the shared AL4_system.global_activity_counter and
                // calls check_long_operation once it drops below zero. The same line recurs in the
                // loops throughout this file.
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = i;
                if (!AL4_system.Single_symbol(s, (int)i).Equals(""))
                {
                    // Only the four listed characters count as blank. Any other character,
                    // including other control characters, stops the skip with F_Pos on it.
                    if (" \t\r\n".IndexOf(AL4_system.Single_symbol(s, (int)i)) < 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            return;
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Same walk as M_Skip_sp, but only spaces and tabs are skipped. CR and LF embedded in
        /// lines that M_Merge_continued joined therefore stop it, which lets M_String_const see
        /// those line breaks.
        /// </summary>
        public virtual void M_Skip_sp_only()
        {
            long i = 0;
            long to = 0;
            string s = "";
            s = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line);
            for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = s.Length + 1; i < to; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = i;
                if (!AL4_system.Single_symbol(s, (int)i).Equals(""))
                {
                    if ((" " + '\t').IndexOf(AL4_system.Single_symbol(s, (int)i)) < 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            return;
        }
#pragma warning restore 162, 219, 414

        /// <summary>
        /// Moves F_Pos backward over the run of blanks directly before the cursor, leaving it on
        /// the first blank of that run. For "ab  c" with F_Pos 4 it ends at 2. With no blank before
        /// the cursor, F_Pos is unchanged.
        /// </summary>
        public virtual void M_Spaces_back()
        {
            long i = 0;
            string s = "";
            s = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line);
            for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos - 1; i > 0L - 1; i += -1)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                if (!AL4_system.Single_symbol(s, (int)i).Equals(""))
                {
                    if (" \t\r\n".IndexOf(AL4_system.Single_symbol(s, (int)i)) < 0)
                    {
                        return;
                    }
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = i;
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Scans the current line from F_Pos for X_Sym, leaves F_Pos at the start of the match, and
        /// returns the text skipped over.
        /// </summary>
        public virtual string M_Skip_to(string X_Sym)
        {
            string M_Skip_to = "";
            long i1 = 0;
            long i = 0;
            long to = 0;
            // The start column is kept in i because F_Pos is overwritten on every step, and both
            // return paths slice the line from it.
            i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
            // The upper bound is the line length, one past the last index, so the last step lands
            // past the end and M_End_of_line ends the loop.
            for (i1 = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = THIS.Do.M_Last() + 2; i1 < to; i1++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = i1;
                if (AL4_system.CompareSubstrWithStr(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, (int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + X_Sym.Length - 1), X_Sym) == 0)
                {
                    // Returns the text from the start column through the character before the
                    // match. For "ab'cd" from 0 with X_Sym "'", F_Pos stops at 2 and "ab" is
                    // returned.
                    M_Skip_to = AL4_system.Substring(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)i, (int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos - 1));
                    return M_Skip_to;
                }
                if (THIS.Do.M_End_of_line())
                {
                    break;
                }
            }
            // When no match exists, the rest of the line from the start column is returned and
            // F_Pos is left past the end, so a following M_Wait for the symbol reports it as
            // missing.
            M_Skip_to = AL4_system.Substring(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)i, ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line).Length - 1);
            return M_Skip_to;
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Reads a string constant built from pieces: double-quoted text, a # character code, @ or
        /// @@ switches, and ''-delimited text. The pieces are joined into one result. When X_Single
        /// is false, the constant may continue onto following lines that begin with a piece marker.
        /// </summary>
        public virtual string M_String_const(bool X_Single)
        {
            string M_String_const = "";
            bool got_string;
            string non_quotes;
            long i = 0;
            long i1 = 0;
            long i2 = 0;
            long to = 0;
            bool got_close;
            bool took_line_end;
            // A leading @ turns on line-end inclusion (F_Ending_incl). In this mode CR and LF
            // found between pieces, or after a '' piece, become part of the result.
            if (THIS.Do.M_Symbol("@"))
            {
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Ending_incl = true;
            }
            got_string = false;
            non_quotes = "";
            // Bounds the number of pieces by the larger of the characters left on the line and the
            // lines left in the source. For example, M_Last 9, F_Pos 4, 20 lines and F_Line 3 give
            // max(6, 18) = 18, so the loop runs at most 19 times.
            i2 = THIS.Do.M_Last() + 1 - ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
            if (i2 < THIS.Do.M_Count() + 1 - ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line)
            {
                i2 = THIS.Do.M_Count() + 1 - ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line;
            }
            for (i = 0; i < i2 + 1; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                // Skips characters whose code is 32 or lower between pieces, stopping at the first
                // visible one or at the line end.
                for (i1 = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = THIS.Do.M_Last() + 2; i1 < to; i1++)
                {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    if (THIS.Do.M_End_of_line())
                    {
                        break;
                    }
                    // In line-end inclusion mode, a CR or LF passed over here is saved in
                    // non_quotes once a piece has been read. It is added to the result only if
                    // another piece follows, so breaks after the final piece are dropped.
                    if (((C_Text_parser)(object)THIS.hard_link.Obj).F_Ending_incl && THIS.Do.M_Next_char().Length > 0 && (new String((char)10,1) + (char)13).IndexOf(THIS.Do.M_Next_char()) >= 0)
                    {
                        if (got_string)
                        {
                            non_quotes += THIS.Do.M_Next_char();
                        }
                    }
                    if (C_String_functions.M_Ord(THIS.Do.M_Next_char()) > 32L)
                    {
                        break;
                    }
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1;
                }
                // At the line end the constant ends unless the next line, trimmed, starts with #,
                // @ or ''. A leading double quote also counts as a continuation unless X_Single is
                // set. When the constant continues, M_Fin moves to that line.
                if (THIS.Do.M_End_of_line())
                {
                    if ((X_Single || !C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Line + 1))), new String((char)34,1))) && !C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Line + 1))), "#") && !C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Line + 1))), "@") && !C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Line + 1))), "''"))
                    {
                        break;
                    }
                    THIS.Do.M_Fin();
                }
                // A character that starts no piece matches no case below, so the iteration
                // consumes nothing. The outer loop then repeats on that same character until its
                // count runs out, unless X_Single stops it after the first pass.
                int kind = -1;
                string key = THIS.Do.M_Next_char();
                if(key == new String((char)34,1)){kind = 0;}
                else if(key == "#"){kind = 1;}
                else if(key == "@"){kind = 2;}
                else if(key == "'"){kind = 3;}
                switch (kind)
                    {
                    case 0:
                        // Pending line breaks are flushed before the quoted text, so they sit
                        // between the two pieces in the order they appeared.
                        M_String_const += non_quotes;
                        non_quotes = "";
                        // M_string_from_Pos reads from the opening quote through the closing one
                        // and leaves F_Pos after it.
                        M_String_const += THIS.Do.M_string_from_Pos();
                        got_string = true;
                        break;
                    case 1:
                        ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1;
                        got_string = true;
                        M_String_const += non_quotes;
                        non_quotes = "";
                        // After #, digits give a character by code through M_Number, so
                        // hexadecimal forms such as #0x20 are accepted. Otherwise a name such as
                        // TAB is decoded by M_Encoded_char.
                        if (THIS.Do.M_Next_char().Length > 0 && "0123456789".IndexOf(THIS.Do.M_Next_char()) >= 0)
                        {
                            M_String_const += C_String_functions.M_Char((int)THIS.Do.M_Number());
                        }
                        else
                        {
                            M_String_const += THIS.Do.M_Encoded_char();
                        }

                        break;
                    case 2:
                        // "@@" must be tested before "@", because M_Symbol("@") would also match
                        // the first character of "@@" and leave the second behind.
                        if (THIS.Do.M_Symbol("@@"))
                        {
                            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Ending_incl = false;
                        }
                        else if (THIS.Do.M_Symbol("@"))
                        {
                            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Ending_incl = true;
                        }

                        break;
                    case 3:
                        // Not followed by '' means a lone apostrophe. The method returns the text
                        // read so far at once, which also bypasses the missing-piece check at the
                        // end.
                        if(!THIS.Do.M_Next_symbol("''")){return M_String_const;}
                        got_close = false;
                        if (THIS.Do.M_Symbol("''"))
                        {
                            // Reads up to the closing '' or the first LF, whichever comes first.
                            // got_close then tells whether the closing pair was reached.
                            M_String_const += THIS.Do.M_skip_to_symbol_or_lf("''");
                            got_string = true;
                            got_close = THIS.Do.M_Next_symbol("''");
                        }
                        else
                        {
                            THIS.Do.M_Err(AL4_system.Localize_str[C_Text_parser.First_localize_item_C_Text_parser]);
                            THIS.Do.M_Skip_char();
                        }
                        if (!got_close)
                        {
                            THIS.Do.M_Err(AL4_system.Localize_str[1 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + THIS.Do.M_Next20());
                        }
                        else
                        {
                            // Consumes the two closing apostrophes, then skips only spaces and
                            // tabs, so a following CR or LF stays visible to the check below.
                            THIS.Do.M_Skip_char();
                            THIS.Do.M_Skip_char();
                            THIS.Do.M_Skip_sp_only();
                        }
                        // In line-end inclusion mode with several pieces allowed, a line break
                        // right after a '' piece is appended as CR LF and its first character is
                        // consumed.
                        if (((C_Text_parser)(object)THIS.hard_link.Obj).F_Ending_incl && !X_Single && THIS.Do.M_Next_char().Length > 0 && (new String((char)13,1) + (char)10).IndexOf(THIS.Do.M_Next_char()) >= 0)
                        {
                            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1;
                            M_String_const = M_String_const + new String((char)13,1) + (char)10;
                            took_line_end = true;
                        }
                        else
                        {
                            took_line_end = false;
                        }
                        // If an LF follows the consumed character, it is consumed as well, so a CR
                        // LF pair in the source yields one CR LF in the result.
                        if (took_line_end && new String((char)10,1).Equals(THIS.Do.M_Next_char()))
                        {
                            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1;
                        }
                        break;
                    }

                // In single mode only one pass is made, even when that pass matched no piece.
                if (X_Single)
                {
                    break;
                }
            }
            // The error fires only when no double-quoted, # or '' piece was read. An @ switch
            // alone does not count as a piece.
            if (!got_string)
            {
                THIS.Do.M_Err(AL4_system.Localize_str[2 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + THIS.Do.M_Next20());
            }
            return M_String_const;
        }
#pragma warning restore 162, 219, 414

        /// <summary>
        /// Tells whether only spaces and tabs lie between the cursor and the start of its visual
        /// line. That start is index 0, or a CR or LF embedded by line merging.
        /// </summary>
        public virtual bool M_is_at_start_of_line()
        {
            bool M_is_at_start_of_line = false;
            long i = 0;
            for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos - 1; i > 0L - 1; i += -1)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                // The first character that is not a space or tab, or an out-of-range lookup,
                // decides the answer. For "a x" at F_Pos 2 it is false. For merged "a" CR LF "  x"
                // at the x it is true.
                if (AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)i).Length <= 0 || (" " + '\t').IndexOf(AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)i)) < 0)
                {
                    if (AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)i).Length>0 && (new String((char)13,1) + (char)10).IndexOf(AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)i)) >= 0)
                    {
                        M_is_at_start_of_line = true;
                    }

                    return M_is_at_start_of_line;
                }
            }
            // Reaching index 0 through spaces and tabs only, or starting at F_Pos 0, counts as the
            // start of the line.
            M_is_at_start_of_line = true;
            return M_is_at_start_of_line;
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Reads text toward X_To but stops at the first LF in the rest of the current line. This
        /// keeps a '' piece inside one visual line of a merged line.
        /// </summary>
        public virtual string M_skip_to_symbol_or_lf(string X_To)
        {
            string M_skip_to_symbol_or_lf = "";
            string s = "";
            long p_to = 0;
            long p_lf = 0;
            long p_cr = 0;
            s = AL4_system.Substring(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line).Length - 1);
            p_to = s.IndexOf(X_To);
            // Appending an LF before searching makes p_lf equal the length of the rest when the
            // rest holds no LF, so the comparison below still works.
            p_lf = (s + new String((char)10,1)).IndexOf(new String((char)10,1));
            p_cr = (s + new String((char)13,1)).IndexOf(new String((char)13,1));
            if (p_cr < p_lf)
            {
                p_cr = p_lf;
            }
            // X_To before the LF, or X_To absent (p_to is -1), hands the work to M_Skip_to. In the
            // absent case M_Skip_to returns the rest of the line and leaves F_Pos past the end.
            if (p_to < p_lf)
            {
                M_skip_to_symbol_or_lf = THIS.Do.M_Skip_to(X_To);
                return M_skip_to_symbol_or_lf;
            }
            // Otherwise returns the text before the LF and moves F_Pos onto the LF. For example,
            // the rest "ab" LF "cd''" returns "ab" and advances F_Pos by 2.
            M_skip_to_symbol_or_lf = AL4_system.Substring(s, 0, (int)(p_lf - 1));
            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + M_skip_to_symbol_or_lf.Length;
            return M_skip_to_symbol_or_lf;
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Expects F_Pos on an opening double quote. Returns the text up to the next double quote
        /// on the same line and leaves F_Pos after it.
        /// </summary>
        public virtual string M_string_from_Pos()
        {
            string M_string_from_Pos = "";
            long start = 0;
            long i = 0;
            long to = 0;
            // Reading starts one past the quote, and no escape form is recognised, so the next
            // quote always closes the text. A literal quote comes from a separate #QU piece.
            start = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1;
            for (i = start, to = THIS.Do.M_Last() + 2; i < to; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = i;
                if (new String((char)34,1).Equals(THIS.Do.M_Next_char()))
                {
                    // For a line "ab"; with F_Pos 0, start is 1, the quote is found at 3, "ab" is
                    // returned, and F_Pos becomes 4.
                    M_string_from_Pos = AL4_system.Substring(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)start, (int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos - 1));
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1;
                    return M_string_from_Pos;
                }
            }
            // With no closing quote on the line, the error is reported, an empty string is
            // returned, and F_Pos is left past the end.
            THIS.Do.M_Err(AL4_system.Localize_str[3 + C_Text_parser.First_localize_item_C_Text_parser]);
            return M_string_from_Pos;
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Turns the identifier after # into the character or characters it names. Matching is
        /// exact and case-sensitive.
        /// </summary>
        public virtual string M_Encoded_char()
        {
            string M_Encoded_char = "";
            string id = "";
            id = THIS.Do.M_Ident();
            int kind = -1;
            string key = id;
            if(key == "NL"){kind = 0;}
            else if(key == "LF"){kind = 1;}
            else if(key == "CR"){kind = 2;}
            else if(key == "TAB"){kind = 3;}
            else if(key == "BK"){kind = 4;}
            else if(key == "DEL"){kind = 5;}
            else if(key == "BELL"){kind = 6;}
            else if(key == "SP"){kind = 7;}
            else if(key == "QU"){kind = 8;}
            else if(key == "ESC"){kind = 9;}
            switch (kind)
                {
                case 0:
                    // NL is the only name that yields two characters, CR followed by LF.
                    M_Encoded_char = new String((char)13,1) + (char)10;
                    break;
                case 1:
                    M_Encoded_char = new String((char)10,1);
                    break;
                case 2:
                    M_Encoded_char = new String((char)13,1);
                    break;
                case 3:
                    M_Encoded_char = new String((char)9,1);
                    break;
                case 4:
                    M_Encoded_char = new String((char)8,1);
                    break;
                case 5:
                    M_Encoded_char = new String((char)12,1);
                    break;
                case 6:
                    M_Encoded_char = new String((char)7,1);
                    break;
                case 7:
                    M_Encoded_char = " ";
                    break;
                case 8:
                    M_Encoded_char = new String((char)34,1);
                    break;
                case 9:
                    M_Encoded_char = new String((char)27,1);
                    break;
                default:
                    // An unknown name is reported with the name attached, and an empty string is
                    // returned, so the piece adds nothing to the constant.
                    THIS.Do.M_Err(AL4_system.Localize_str[4 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + id);
                    break;
                }

            return M_Encoded_char;
        }
#pragma warning restore 162, 219, 414

        /// <summary>
        /// Reads an identifier after skipping blanks. The start check only reports a problem;
        /// reading goes ahead regardless.
        /// </summary>
        public virtual string M_Ident()
        {
            string M_Ident = "";
            THIS.Do.M_Skip_sp();
            if (!THIS.Do.M_Next_is_letter() && !"_".Equals(THIS.Do.M_Next_char()))
            {
                // The message carries the column, the next characters and the whole current line.
                // The cursor is not moved.
                THIS.Do.M_Err(AL4_system.Localize_str[5 + C_Text_parser.First_localize_item_C_Text_parser] + " at pos " + AL4_system.Str(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos) + ": " + THIS.Do.M_Next20() + new String((char)13,1) + (char)10 + ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line));
            }
            // A leading digit is reported, but M_continue_ident still takes digits, so "3abc"
            // returns "3abc" after the error. A leading symbol yields an empty string.
            M_Ident = THIS.Do.M_continue_ident("");
            return M_Ident;
        }

        /// <summary>
        /// Like M_Ident, but a character in X_Allow_add may also start the identifier without an
        /// error. The same characters may appear inside it.
        /// </summary>
        public virtual string M_Ident_ex(string X_Allow_add)
        {
            string M_Ident_ex = "";
            THIS.Do.M_Skip_sp();
            if (!THIS.Do.M_Next_is_letter())
            {
                if (THIS.Do.M_Next_char().Length <= 0 || ("_" + X_Allow_add).IndexOf(THIS.Do.M_Next_char()) < 0)
                {
                    THIS.Do.M_Err(AL4_system.Localize_str[6 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + THIS.Do.M_Next20());
                }
            }
            M_Ident_ex = THIS.Do.M_continue_ident(X_Allow_add);
            return M_Ident_ex;
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Collects the run of letters, digits, underscores and X_Allow_add characters that starts
        /// after the skipped blanks. F_Pos is left on the first character outside the run.
        /// </summary>
        public virtual string M_continue_ident(string X_Allow_add)
        {
            string M_continue_ident = "";
            long sp = 0;
            long i = 0;
            long to = 0;
            THIS.Do.M_Skip_sp();
            sp = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
            // The bound lets F_Pos reach one past the last character, where the lookup is empty
            // and the run ends.
            for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = THIS.Do.M_Last() + 2; i < to; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = i;
                // A character stops the run only if it is not a letter, not a digit or underscore,
                // and not listed in X_Allow_add. An empty X_Allow_add allows nothing extra. For
                // "abc_1.x", "" gives "abc_1" and "." gives "abc_1.x".
                if (!THIS.Do.M_Next_is_letter() && (AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos).Length <= 0 || "0123456789_".IndexOf(AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos)) < 0) && ("".Equals(X_Allow_add) || AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos).Length <= 0 || X_Allow_add.IndexOf(AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos)) < 0))
                {
                    break;
                }
            }
            // Returns the text from the run start through the character before F_Pos. If the first
            // character already stops the run, the result is empty.
            M_continue_ident = AL4_system.Substring(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)sp, (int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos - 1));
            return M_continue_ident;
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 219, 414
        public virtual void M_err_all_should_from_same_letter(string X_Ident, string X_Names)
        {
            THIS.Do.M_Err(AL4_system.Localize_str[7 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + X_Names + " || " + X_Ident);
        }
#pragma warning restore 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Reads a name followed by alternative spellings joined by |, ||, \ or \\ into X_Names.
        /// The list may continue onto following lines that begin with |.
        /// </summary>
        public virtual void M_Scan_names(ArrayStr X_Names, string X_Allow_add)
        {
            long i = 0;
            long to = 0;
            string id = "";
            try
            {
                // With extra allowed characters, the first name is read without M_Ident's start
                // check.
                if (!"".Equals(X_Allow_add))
                {
                    X_Names.Add(THIS.Do.M_continue_ident(X_Allow_add));
                }
                else
                {
                    X_Names.Add(THIS.Do.M_Ident());
                }
                // If the cursor still rests on an allowed character, a further run is appended to
                // the first name rather than starting a new one.
                if (!"".Equals(X_Allow_add) && AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos).Length>0 && X_Allow_add.IndexOf(AL4_system.Single_symbol(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos)) >= 0)
                {
                    X_Names.set_str(X_Names.Count - 1, X_Names.get_str(X_Names.Count - 1) + THIS.Do.M_continue_ident(X_Allow_add));
                }
                // The large bound leaves room for many alternatives, including ones on later
                // lines. The loop ends by returning at the first token that is not a separator.
                for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = THIS.Do.M_Last() + 1001; i < to; i++)
                {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    // At a line end, the list continues only when the next line, trimmed, begins
                    // with |. M_Fin then moves there and checks that the rest of the finished line
                    // is empty or a // comment.
                    if (THIS.Do.M_End_of_line() && C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Line + 1))), "|"))
                    {
                        THIS.Do.M_Fin();
                    }
                    // "||" and "\\" must be tested before "|" and "\", since the single form would
                    // match the first character of the double one and misread the second as a name
                    // start.
                    if (THIS.Do.M_Symbol("||"))
                    {
                        id = THIS.Do.M_Ident();
                        // A || alternative must start with the same letter as the first name,
                        // compared in upper case. It is also accepted when it occurs inside the
                        // joined names, or when M_in_lowered_list_s accepts its lower-case form.
                        // The check is skipped when M_Any_case returns true.
                        if (!THIS.Do.M_Any_case() && !C_String_functions.M_Upper(AL4_system.Single_symbol(X_Names.get_str(0), 0)).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(id, 0))))
                        {
                            if (id.Length <= 0 || C_String_functions.M_Merge1(X_Names, "").IndexOf(id) < 0)
                            {
                                if (!C_Text_parser.M_in_lowered_list_s(C_String_functions.M_Lower(id), X_Names))
                                {
                                    THIS.Do.M_err_all_should_from_same_letter(id, C_Text_parser.M_Whole_name_of(X_Names));
                                }
                            }
                        }
                        // The alternative is added even after an error, so the list stays complete
                        // for the checks that follow.
                        X_Names.Add(id);
                    }
                    else if (THIS.Do.M_Symbol(@"\\"))
                    {
                        // A \\ alternative is added first and then must match the first character
                        // of the first name exactly, case included.
                        id = THIS.Do.M_Ident();
                        X_Names.Add(id);
                        if (!AL4_system.Single_symbol(X_Names.get_str(0), 0).Equals(AL4_system.Single_symbol(id, 0)))
                        {
                            THIS.Do.M_err_all_should_from_same_letter(id, C_Text_parser.M_Whole_name_of(X_Names));
                        }
                    }
                    else if (THIS.Do.M_Symbol("|"))
                    {
                        // | and \ extend the latest name with a suffix, and the results build on
                        // each other. "Count|er|s" yields "Count", "Counter" and "Counters".
                        id = X_Names.get_str(X_Names.Count - 1);
                        X_Names.Add(id + THIS.Do.M_continue_ident(X_Allow_add));
                    }
                    else if (THIS.Do.M_Symbol(@"\"))
                    {
                        id = X_Names.get_str(X_Names.Count - 1);
                        X_Names.Add(id + THIS.Do.M_continue_ident(X_Allow_add));
                    }
                    else
                    {
                        return;
                    }

                }
            }
            catch (System.OutOfMemoryException EI)
            {
                // Running out of memory is reported through Any_exception. It is rethrown only
                // when Recursion_counter exceeds 1; otherwise the method returns with the names
                // gathered so far.
                AL4_system.Any_exception(EI);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
            }
        }
#pragma warning restore 162, 219, 414

        /// <summary>
        /// Applies naming rules to a list filled by M_Scan_names and reports each broken rule as an
        /// error.
        /// </summary>
        public virtual void M_Check_names(ArrayStr X_Names)
        {
            long max_len = 0;
            string s = "";
            string ss = "";
            // The first name may not start with an underscore.
            if ("_".Equals(AL4_system.Single_symbol(X_Names.get_str(0), 0)))
            {
                THIS.Do.M_Err(AL4_system.Localize_str[8 + C_Text_parser.First_localize_item_C_Text_parser]);
            }
            max_len = 0;
            for (int i = X_Names.Count, j = 0; j < i; j++)
            {
                s = X_Names.get_str(j);
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                if (max_len < s.Length)
                {
                    max_len = s.Length;
                }
            }
            // At least one name must be 8 or more characters long, unless an INDEXING clause
            // follows. For example, {"Idx"} with longest length 3 fails unless M_next_indexing is
            // true.
            if (max_len < 8L && !THIS.Do.M_next_indexing())
            {
                THIS.Do.M_Err(AL4_system.Localize_str[9 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + X_Names.get_str(X_Names.Count - 1));
            }
            if (X_Names.Count > 1)
            {
                // The last two names must agree on whether they end with an underscore. For
                // example, "count_" followed by "cnt" is an error.
                if ("_".Equals(AL4_system.Single_symbol(X_Names.get_str(X_Names.Count - 1), X_Names.get_str(X_Names.Count - 1).Length - 1)) != "_".Equals(AL4_system.Single_symbol(X_Names.get_str(X_Names.Count - 1 - 1), X_Names.get_str(X_Names.Count - 1 - 1).Length - 1)))
                {
                    THIS.Do.M_Err(AL4_system.Localize_str[10 + C_Text_parser.First_localize_item_C_Text_parser]);
                }
            }

            for (int i = X_Names.Count, j = 0; j < i; j++)
            {
                ss = X_Names.get_str(j);
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                // A double underscore anywhere in any name is an error, and the offending name is
                // reported.
                if ("__".Length>0 && ss.IndexOf("__") >= 0)
                {
                    THIS.Do.M_Err(AL4_system.Localize_str[11 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + ss);
                }
            }
        }

        /// <summary>
        /// Looks ahead, without consuming, for INDEXING or for [ with an optional * and ] before
        /// INDEXING.
        /// </summary>
        public virtual bool M_next_indexing()
        {
            bool M_next_indexing = false;
            // M_Next_symbol restores the cursor itself, so this early return leaves F_Pos where it
            // was.
            M_next_indexing = THIS.Do.M_Next_symbol("INDEXING");
            if (M_next_indexing)
            {
                return M_next_indexing;
            }
            long mark = 0;
            try
            {
                mark = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
                if (!THIS.Do.M_Symbol("["))
                {
                    return M_next_indexing;
                }
                THIS.Do.M_Symbol("*");
                if (!THIS.Do.M_Symbol("]"))
                {
                    return M_next_indexing;
                }
                M_next_indexing = THIS.Do.M_Symbol("INDEXING");
            }
            finally
            {
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = mark;
            }
            return M_next_indexing;
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Checks each name against the reserved words. An all-lower-case name is checked a second
        /// time in upper case, so "this" is rejected like THIS, while a mixed-case name such as
        /// "This" is checked only as written.
        /// </summary>
        public virtual void M_Check_reserved(ArrayStr X_Names)
        {
            string s = "";
            for (int i = X_Names.Count, j = 0; j < i; j++)
            {
                s = X_Names.get_str(j);
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                THIS.Do.M_check_reserved_n(s);
                // Comparing the name with its lower-case form detects an all-lower-case name.
                // Digits and underscores do not change under case mapping.
                if (s.Equals(C_String_functions.M_Lower(s)))
                {
                    THIS.Do.M_check_reserved_n(C_String_functions.M_Upper(s));
                }
            }
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 219, 414
        public virtual void M_check_reserved_n(string X_n)
        {
            // TRUE and FALSE are allowed as names only when F_Full_path contains "Basic_types".
            // Every other listed word is rejected there too.
            if(AL4_system.ArrayContains(new String[] {"TRUE", "FALSE"}, X_n) && "Basic_types".Length>0 && ((C_Text_parser)(object)THIS.hard_link.Obj).F_Full_path.IndexOf("Basic_types") >= 0)
            {
                return;
            }
            // Matching is exact and case-sensitive, so only upper-case words hit the list. This is
            // why M_Check_reserved adds the upper-case form.
            int kind = -1;
            string key = X_n;
            if(key == "THIS"){kind = 0;}
            else if(key == "TRUE"){kind = 0;}
            else if(key == "RESULT"){kind = 0;}
            else if(key == "REAL"){kind = 0;}
            else if(key == "FALSE"){kind = 0;}
            else if(key == "FOR"){kind = 0;}
            else if(key == "FUN"){kind = 0;}
            else if(key == "FUNCTION"){kind = 0;}
            else if(key == "CASE"){kind = 0;}
            else if(key == "CLASS"){kind = 0;}
            else if(key == "CONTINUE"){kind = 0;}
            else if(key == "PUSH"){kind = 0;}
            else if(key == "OVERRIDE"){kind = 0;}
            else if(key == "BREAK"){kind = 0;}
            else if(key == "BOOL"){kind = 0;}
            else if(key == "BOOLEAN"){kind = 0;}
            else if(key == "BYTE"){kind = 0;}
            else if(key == "INT"){kind = 0;}
            else if(key == "INTEGER"){kind = 0;}
            else if(key == "STR"){kind = 0;}
            else if(key == "STRING"){kind = 0;}
            else if(key == "STOP"){kind = 0;}
            else if(key == "DATA"){kind = 0;}
            else if(key == "END"){kind = 0;}
            switch (kind)
                {
                case 0:
                    THIS.Do.M_Err(AL4_system.Localize_str[12 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + X_n);
                    break;
                default:
                    break;
                }

        }
#pragma warning restore 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Applies local-name rules to X_Names.
        /// </summary>
        public virtual void M_Check_local_names(ArrayStr X_Names)
        {
            string s = "";
            for (int i = X_Names.Count, i1 = 0; i1 < i; i1++)
            {
                s = X_Names.get_str(i1);
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                // Only the first name is checked for case. A warning is given when its first
                // character is an upper-case letter, meaning it equals its upper form and differs
                // from its lower form. Digits and underscores equal both forms and pass.
                if (i1 == 0 && AL4_system.Single_symbol(s, 0).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(s, 0))) && !AL4_system.Single_symbol(s, 0).Equals(C_String_functions.M_Lower(AL4_system.Single_symbol(s, 0))) && !THIS.Do.M_Any_case())
                {
                    THIS.Do.M_Warn(AL4_system.Localize_str[13 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + s);
                }
                // A local name that ends in an underscore is an error, and this applies to every
                // name in the list.
                if ("_".Equals(AL4_system.Single_symbol(s, s.Length - 1)))
                {
                    THIS.Do.M_Err(AL4_system.Localize_str[14 + C_Text_parser.First_localize_item_C_Text_parser]);
                }
            }
        }
#pragma warning restore 162, 219, 414

        /// <summary>
        /// Returns false in this class, so the case checks in M_Scan_names and M_Check_local_names
        /// apply. An override that returns true switches them off.
        /// </summary>
        public virtual bool M_Any_case()
        {
            bool M_Any_case = false;
            return M_Any_case;
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Reads a type and returns it as text: a plain name, {Name}, {Name}.{Name}, or a generic
        /// list such as {{A},B}, which is returned without its outer braces.
        /// </summary>
        public virtual string M_Scan_type()
        {
            string M_Scan_type = "";
            bool from_gen_param = false;
            long mark1 = 0;
            long mark = 0;
            long i = 0;
            long to = 0;
            // The first block is only a peek, and the finally block puts F_Pos back at mark. "{{"
            // or "{Name," marks a generic parameter list. For example, "{A}" is not generic and
            // "{A,B}" is.
            mark = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
            try
            {
                if (THIS.Do.M_Symbol("{"))
                {
                    if (!THIS.Do.M_Symbol("{"))
                    {
                        THIS.Do.M_Ident();
                        from_gen_param = THIS.Do.M_Symbol(",");
                    }
                    else
                    {
                        from_gen_param = true;
                    }
                }
            }
            finally
            {
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = mark;
            }
            if (!from_gen_param)
            {
                // For {Name}, the braces are kept in the result. A following ".{Name}" is taken as
                // a second part.
                if (THIS.Do.M_Symbol("{"))
                {
                    M_Scan_type = "{" + THIS.Do.M_Ident() + "}";
                    THIS.Do.M_Wait("}");
                    mark1 = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
                    // A dot without a { after it is given back by rewinding to mark1, so the
                    // caller still sees the dot.
                    if (!THIS.Do.M_Symbol("."))
                    {
                        return M_Scan_type;
                    }
                    if (!THIS.Do.M_Symbol("{"))
                    {
                        ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = mark1;
                        return M_Scan_type;
                    }
                    M_Scan_type = M_Scan_type + ".{" + THIS.Do.M_Ident() + "}";
                    THIS.Do.M_Wait("}");
                }
                else
                {
                    // A bare name is returned as read, except BYTE and BOOL. These are turned into
                    // {byte} and {bool}, and a flag is set so the old spelling can be reported
                    // later.
                    M_Scan_type = THIS.Do.M_Ident();
                    int kind = -1;
                    string key = M_Scan_type;
                    if(key == "BYTE"){kind = 0;}
                    else if(key == "BOOL"){kind = 1;}
                    switch (kind)
                        {
                        case 0:
                            M_Scan_type = "{byte}";
                            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Byte_deprecated = true;
                            break;
                        case 1:
                            M_Scan_type = "{bool}";
                            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Bool_deprecated = true;
                            break;
                        }

                }

                return M_Scan_type;
            }
            // The outer { is consumed here. The loop then reads items separated by commas, and
            // M_Wait at the end expects the closing }.
            THIS.Do.M_Wait("{");
            for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = THIS.Do.M_Last() + 1; i < to; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                // A comma is added before every item but the first. For example, "{{A},B}" gives
                // "{A},B".
                if (!"".Equals(M_Scan_type))
                {
                    M_Scan_type += ",";
                }
                if (THIS.Do.M_Symbol("{"))
                {
                    M_Scan_type = M_Scan_type + "{" + THIS.Do.M_Ident() + "}";
                    THIS.Do.M_Wait("}");
                }
                else
                {
                    M_Scan_type += THIS.Do.M_Ident();
                }
                if (!THIS.Do.M_Symbol(","))
                {
                    break;
                }
            }
            THIS.Do.M_Wait("}");
            return M_Scan_type;
        }
#pragma warning restore 162, 219, 414

        /// <summary>
        /// Reads {Name} and returns it with the braces. A missing brace is reported by M_Wait, but
        /// the name is still read.
        /// </summary>
        public virtual string M_Class_name()
        {
            string M_Class_name = "";
            THIS.Do.M_Wait("{");
            M_Class_name = "{" + THIS.Do.M_Ident() + "}";
            THIS.Do.M_Wait("}");
            return M_Class_name;
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Reads an unsigned integer literal. An optional 0x, 0b or 0o prefix, in either letter
        /// case, selects base 16, 2 or 8; anything else is read as base 10.
        /// </summary>
        public virtual long M_Number()
        {
            long M_Number = 0;
            THIS.Do.M_Skip_sp();
            // A non-digit start is reported, but reading still goes ahead, so the result then is 0
            // unless a letter valid in the chosen base follows.
            if (THIS.Do.M_Next_char().Length <= 0 || "0123456789".IndexOf(THIS.Do.M_Next_char()) < 0)
            {
                THIS.Do.M_Err(AL4_system.Localize_str[15 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + THIS.Do.M_Next20());
            }
            int kind = -1;
            // The two characters at F_Pos are lowered before matching, so "0X1F" selects base 16
            // and yields 31.
            string key = C_String_functions.M_Lower(AL4_system.Substring(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, (int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1)));
            if(key == "0x"){kind = 0;}
            else if(key == "0b"){kind = 1;}
            else if(key == "0o"){kind = 2;}
            switch (kind)
                {
                case 0:
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 2;
                    M_Number = THIS.Do.M_Radix_number(16L);
                    break;
                case 1:
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 2;
                    M_Number = THIS.Do.M_Radix_number(2L);
                    break;
                case 2:
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 2;
                    M_Number = THIS.Do.M_Radix_number(8L);
                    break;
                default:
                    M_Number = THIS.Do.M_Radix_number(10L);
                    break;
                }

            return M_Number;
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Accumulates digits in X_Base from F_Pos after skipping blanks. It stops at the first
        /// character that is not a digit, a letter A to F or a to f, or an underscore.
        /// </summary>
        public virtual long M_Radix_number(long X_Base)
        {
            long M_Radix_number = 0;
            bool overflow = false;
            bool overflow_reported = false;
            bool dot_after_int = false;
            long i = 0;
            long to = 0;
            THIS.Do.M_Skip_sp();
            for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = THIS.Do.M_Last() + 2; i < to; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = i;
                // In base 10, an E or e after at least one decimal digit ends the number so that a
                // caller can read an exponent. For example, "12e3" stops at e with 12. In base 16
                // those letters are digits.
                if (THIS.Do.M_Next_char().Length > 0 && "Ee".IndexOf(THIS.Do.M_Next_char()) >= 0 && X_Base == 10L)
                {
                    if (dot_after_int)
                    {
                        break;
                    }
                }
                int kind = -1;
                string key = THIS.Do.M_Next_char();
                if(key == "_"){kind = 0;}
                else if(key == "0"){kind = 1;}
                else if(key == "1"){kind = 1;}
                else if(key == "2"){kind = 1;}
                else if(key == "3"){kind = 1;}
                else if(key == "4"){kind = 1;}
                else if(key == "5"){kind = 1;}
                else if(key == "6"){kind = 1;}
                else if(key == "7"){kind = 1;}
                else if(key == "8"){kind = 1;}
                else if(key == "9"){kind = 1;}
                else if(key == "A"){kind = 2;}
                else if(key == "B"){kind = 2;}
                else if(key == "C"){kind = 2;}
                else if(key == "D"){kind = 2;}
                else if(key == "E"){kind = 2;}
                else if(key == "F"){kind = 2;}
                else if(key == "a"){kind = 3;}
                else if(key == "b"){kind = 3;}
                else if(key == "c"){kind = 3;}
                else if(key == "d"){kind = 3;}
                else if(key == "e"){kind = 3;}
                else if(key == "f"){kind = 3;}
                // Any character outside the table ends the literal with F_Pos on it. Underscores
                // fall through the switch as separators, so "1_000" gives 1000.
                if (kind == -1)
                {
                    break;
                }
                switch (kind)
                    {
                    case 1:
                        // Decimal digits use value times base plus digit. For example, hex "1F"
                        // gives 1 and then 1*16+15 = 31.
                        M_Radix_number = M_Radix_number * X_Base + C_String_functions.M_Ord(THIS.Do.M_Next_char()) - C_String_functions.M_Ord("0");
                        // The flag marks a digit that is not valid for the base. For example, "19"
                        // in base 8 flags the 9 but still returns 1*8+9 = 17.
                        overflow = C_String_functions.M_Ord(THIS.Do.M_Next_char()) - C_String_functions.M_Ord("0") >= X_Base;
                        dot_after_int = true;
                        break;
                    case 2:
                        M_Radix_number *= X_Base;
                        M_Radix_number += C_String_functions.M_Ord(THIS.Do.M_Next_char()) + 10 - C_String_functions.M_Ord("A");
                        overflow = C_String_functions.M_Ord(THIS.Do.M_Next_char()) - C_String_functions.M_Ord("A") + 10 >= X_Base;
                        break;
                    case 3:
                        M_Radix_number *= X_Base;
                        M_Radix_number += C_String_functions.M_Ord(THIS.Do.M_Next_char()) + 10 - C_String_functions.M_Ord("a");
                        overflow = C_String_functions.M_Ord(THIS.Do.M_Next_char()) - C_String_functions.M_Ord("a") + 10 >= X_Base;
                        break;
                    case 0:
                        break;
                    }

                // Only the first invalid digit in a literal is reported. The value keeps
                // accumulating after it.
                if (overflow && !overflow_reported)
                {
                    THIS.Do.M_Err(AL4_system.Localize_str[16 + C_Text_parser.First_localize_item_C_Text_parser] + " " + AL4_system.Str(X_Base) + ": " + THIS.Do.M_Next20());
                    overflow_reported = true;
                }
            }
            return M_Radix_number;
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Reads a decimal real literal: an optional minus, digits with underscores ignored, an
        /// optional fraction after a dot, and an optional E or e exponent. For example, "-1_2.5e2"
        /// gives 12, then 12.5, then 1250, and finally -1250.
        /// </summary>
        public virtual double M_Real_number()
        {
            double M_Real_number = 0;
            bool neg = false;
            double mul = 0;
            long i = 0;
            long to = 0;
            long e = 0;
            THIS.Do.M_Skip_sp();
            // A blank is allowed between the minus and the digits, since the code skips blanks
            // again after the sign.
            if ("-".Equals(THIS.Do.M_Next_char()))
            {
                THIS.Do.M_Skip_char();
                THIS.Do.M_Skip_sp();
                neg = true;
            }
            // The integer part reads consecutive digits and underscores without skipping blanks.
            // It stops at the first other character, which may be the dot.
            for (i = 0, to = THIS.Do.M_Last() + 1; i < to; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                int kind = -1;
                string key = THIS.Do.M_Next_char();
                if(key == "0"){kind = 0;}
                else if(key == "1"){kind = 0;}
                else if(key == "2"){kind = 0;}
                else if(key == "3"){kind = 0;}
                else if(key == "4"){kind = 0;}
                else if(key == "5"){kind = 0;}
                else if(key == "6"){kind = 0;}
                else if(key == "7"){kind = 0;}
                else if(key == "8"){kind = 0;}
                else if(key == "9"){kind = 0;}
                else if(key == "_"){kind = 1;}
                if (kind == -1)
                {
                    break;
                }
                switch (kind)
                    {
                    case 0:
                        M_Real_number = M_Real_number * 10 + C_String_functions.M_Ord(THIS.Do.M_Next_char()) - C_String_functions.M_Ord("0");
                        THIS.Do.M_Skip_char();
                        break;
                    case 1:
                        THIS.Do.M_Skip_char();
                        break;
                    }

            }
            if ((new String((char)46,1)).Equals(THIS.Do.M_Next_char()))
            {
                THIS.Do.M_Skip_char();
                // A dot must be followed by a digit, or an error is reported. With no integer
                // digits at all, ".5" still reads as 0.5.
                if (THIS.Do.M_Next_char().Length <= 0 || "0123456789".IndexOf(THIS.Do.M_Next_char()) < 0)
                {
                    THIS.Do.M_Err(AL4_system.Localize_str[17 + C_Text_parser.First_localize_item_C_Text_parser]);
                }
                mul = 1;
                for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = THIS.Do.M_Last() + 1; i < to; i++)
                {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    if ("_".Equals(THIS.Do.M_Next_char()))
                    {
                        THIS.Do.M_Skip_char();
                    }
                    else
                    {
                        if (THIS.Do.M_Next_char().Length <= 0 || "0123456789".IndexOf(THIS.Do.M_Next_char()) < 0)
                        {
                            break;
                        }
                        // Each fraction digit is weighted by a further tenth. In "2.25" the 2 adds
                        // 0.2 and the 5 adds 0.05.
                        mul = AL4_system.Safe_div(mul, 10d);
                        M_Real_number += ((C_String_functions.M_Ord(THIS.Do.M_Next_char()) - C_String_functions.M_Ord("0")) * mul);
                        THIS.Do.M_Skip_char();
                    }
                }
            }
            int kind_e = -1;
            string key_e = THIS.Do.M_Next_char();
            if(key_e == "E"){kind_e = 0;}
            else if(key_e == "e"){kind_e = 0;}
            switch (kind_e)
                {
                case 0:
                    THIS.Do.M_Skip_char();
                    // The exponent goes through M_Integer, so a sign is accepted, as in e-3. The
                    // value is then scaled by 10 raised to that exponent.
                    e = THIS.Do.M_Integer();
                    M_Real_number *= C_Mathematics.M_Pow(10d, e);
                    break;
                }

            if (neg)
            {
                M_Real_number = -M_Real_number;
            }
            return M_Real_number;
        }
#pragma warning restore 162, 219, 414

        /// <summary>
        /// Reads an integer with an optional leading - or +. For example, "-0x10" gives -16.
        /// </summary>
        public virtual long M_Integer()
        {
            long M_Integer = 0;
            bool neg = false;
            THIS.Do.M_Skip_sp();
            if (THIS.Do.M_Symbol("-"))
            {
                neg = true;
            }
            if (!neg)
            {
                // A plus sign is only looked for when no minus was found, so "-+5" is not accepted
                // as a signed number.
                THIS.Do.M_Symbol("+");
            }
            M_Integer = THIS.Do.M_Number();
            if (neg)
            {
                M_Integer = -M_Integer;
            }
            return M_Integer;
        }

        /// <summary>
        /// True once F_Pos is past the last character of the current line, or F_Line is past the
        /// last line. A line with no characters counts as ended at any position.
        /// </summary>
        public virtual bool M_End_of_line()
        {
            bool M_End_of_line = false;
            M_End_of_line = (((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos > THIS.Do.M_Last() || !(((C_Text_parser)(object)THIS.hard_link.Obj).F_Line < ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count));
            return M_End_of_line;
        }

        public virtual bool M_End_of_source()
        {
            bool M_End_of_source = false;
            // On the last line, the cursor already counts as at the end when it rests on the last
            // character. For example, on a final line "END" at F_Pos 2 it is true.
            M_End_of_source = (((C_Text_parser)(object)THIS.hard_link.Obj).F_Line >= ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count) || ((((C_Text_parser)(object)THIS.hard_link.Obj).F_Line >= ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count - 1) && !(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos < THIS.Do.M_Last()));
            return M_End_of_source;
        }

        /// <summary>
        /// Puts back the saved copy of the current line from F_Original, which M_Fin keeps before
        /// removing $ characters. Lines with no saved copy are left unchanged.
        /// </summary>
        public virtual void M_Want_original()
        {
            if (((C_Text_parser)(object)THIS.hard_link.Obj).F_Original.Count < ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line || "".Equals(((C_Text_parser)(object)THIS.hard_link.Obj).F_Original.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line)))
            {
                return;
            }
            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line, ((C_Text_parser)(object)THIS.hard_link.Obj).F_Original.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line));
            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_last_last_line = -1;
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Finishes the current line and moves the cursor to the first non-blank character of the
        /// next line that has content.
        /// </summary>
        public virtual void M_Fin()
        {
            long i = 0;
            long i1 = 0;
            long to = 0;
            string s = "";
            string c = "";
            try
            {
                // Anything left on the line other than blanks and a // comment is reported as
                // unexpected text.
                if (!THIS.Do.M_End_of_line())
                {
                    THIS.Do.M_Skip_sp();
                    if (AL4_system.CompareSubstrWithStr(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, (int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1), "//") != 0)
                    {
                        THIS.Do.M_Err(AL4_system.Localize_str[18 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + THIS.Do.M_Next20());
                    }
                }
                // The bound reaches one past the last line. When no further line has content,
                // F_Line ends past the end and M_End_of_line and M_End_of_source both report the
                // end.
                for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line + 1, to = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count + 1; i < to; i++)
                {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Line = i;
                    // Unless F_Dont_remove_dollar is set, every line entered that contains a $ is
                    // rewritten before scanning.
                    if (!((C_Text_parser)(object)THIS.hard_link.Obj).F_Dont_remove_dollar && "$".Length>0 && ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)i).IndexOf("$") >= 0)
                    {
                        // A copy is saved only when none exists yet, so repeated passes over a
                        // line keep its earliest text.
                        if ("".Equals(((C_Text_parser)(object)THIS.hard_link.Obj).F_Original.get_str((int)i)))
                        {
                            // F_Original is padded with empty entries until index i exists.
                            for (i1 = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Original.Count; i1 < i + 1; i1++)
                            {
                                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Original.Add("");
                            }
                            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Original.set_str((int)i, ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)i));
                        }
                        s = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)i);
                        // Each $ is removed only where the string from C_Text_parser.M_fill_st
                        // also has a $ at that index. Other $ characters in the line stay.
                        c = C_Text_parser.M_fill_st(s);
                        // Removal runs from the end toward the start, so indices not yet visited
                        // stay valid as characters drop out. For example, "a$b" with a marked
                        // index 1 becomes "ab".
                        for (i1 = c.Length - 1; i1 > -1; i1--)
                        {
                            if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                            if ("$".Equals(AL4_system.Single_symbol(c, (int)i1)))
                            {
                                s = AL4_system.Substring(s, 0, (int)(i1 - 1)) + AL4_system.Substring(s, (int)(i1 + 1), s.Length - 1);
                            }
                        }
                        ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)i, s);
                    }
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = 0;
                    // F_Pos restarts at 0 and blanks are skipped. The first line that then still
                    // has characters ends the search, with the cursor on its first visible
                    // character.
                    THIS.Do.M_Skip_sp();
                    if (!THIS.Do.M_End_of_line())
                    {
                        return;
                    }
                }
            }
            catch (System.OutOfMemoryException EI)
            {
                AL4_system.Any_exception(EI);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
            }
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Appends X_Append as a new last line and puts the cursor at its start.
        /// </summary>
        public virtual void M_Test_line(string X_Append)
        {
            try
            {
                // Setting F_Line to the old count before the append makes it the index of the
                // appended line. For example, with 5 lines F_Line becomes 5, which the new line
                // fills. An F_Line already at or past the count is left as it is.
                if(((C_Text_parser)(object)THIS.hard_link.Obj).F_Line < ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count)
                {
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Line = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count;
                }
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_last_last_line = -1;
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = 0;
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.Add(X_Append);
                return;
            }
            catch (System.OutOfMemoryException EI)
            {
                AL4_system.Any_exception(EI);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        public virtual bool M_Next_is_letter()
        {
            bool M_Next_is_letter = false;
            string ch = "";
            ch = THIS.Do.M_Next_char();
            // Counts as a letter a code at or above 1280, an underscore, or anything M_Is_letter
            // accepts.
            M_Next_is_letter = (C_String_functions.M_Ord(ch) >= 1280 || "_".Equals(ch) || THIS.Do.M_Is_letter(ch));
            return M_Next_is_letter;
        }
#pragma warning restore 162, 219, 414

        public virtual string M_Next20()
        {
            string M_Next20 = "";
            // Gives the text from F_Pos through F_Pos + 20 for error messages. The cursor does not
            // move.
            M_Next20 = AL4_system.Substring(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, (int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 20));
            return M_Next20;
        }

        public virtual string M_Next20_next()
        {
            string M_Next20_next = "";
            M_Next20_next = AL4_system.Substring(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, (int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 20));
            // When that text is blank, CR LF and the whole next line are shown instead, so the
            // message points at what comes next.
            if ("".Equals(C_String_functions.M_Trim(M_Next20_next)))
            {
                M_Next20_next = new String((char)13,1) + (char)10 + ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Line + 1));
            }
            return M_Next20_next;
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Matches the literal X_S after skipping blanks. On success, F_Pos moves past the literal
        /// and past any blanks after it, and true is returned.
        /// </summary>
        public virtual bool M_Symbol(string X_S)
        {
            bool M_Symbol = false;
            long original_pos = 0;
            long sp;
            string rest = "";
            long i = 0;
            long to = 0;
            bool is_letter = false;
            original_pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
            // On failure, F_Pos is left after the skipped blanks rather than restored. Callers
            // that must not consume anything use M_Next_symbol.
            THIS.Do.M_Skip_sp();
            sp = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
            rest = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line);
            // When X_S starts with a dash, the match point moves right while three dashes remain.
            // A long dash run is therefore matched at its end. For example, "----x" matches "--"
            // at index 2.
            if ("-".Equals(AL4_system.Single_symbol(X_S, 0)) && "-".Equals(AL4_system.Single_symbol(rest, (int)sp)))
            {
                for (i = sp, to = rest.Length + 1; i < to; i++)
                {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    if (AL4_system.CompareSubstrWithStr(rest, (int)sp, (int)(sp + 2), "---") != 0)
                    {
                        break;
                    }
                    sp += 1;
                }
            }
            if (AL4_system.CompareSubstrWithStr(rest, (int)sp, (int)(sp + X_S.Length - 1), X_S) == 0)
            {
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = sp + X_S.Length;
                // Word boundary: a literal longer than one character that ends in a letter does
                // not match when a letter follows. In that case the cursor returns to where it
                // was, so "TO" does not match the start of "TOTAL".
                is_letter = (X_S.Length>1 && THIS.Do.M_Is_letter(AL4_system.Single_symbol(X_S, X_S.Length - 1)));
                is_letter = is_letter && THIS.Do.M_Next_is_letter();
                if (is_letter)
                {
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = original_pos;
                    return M_Symbol;
                }
                // For the arrow "<--", any extra dashes after the match are consumed too, so
                // "<-----" is taken whole.
                if ("<--".Equals(X_S))
                {
                    for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = rest.Length - 1 + 1; i < to; i++)
                    {
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        if (!"-".Equals(AL4_system.Single_symbol(rest, (int)i)))
                        {
                            break;
                        }
                        ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1;
                    }
                }
                THIS.Do.M_Skip_sp();
                M_Symbol = true;
            }
            return M_Symbol;
        }
#pragma warning restore 162, 219, 414

        /// <summary>
        /// Tests for X_S without consuming anything. The finally block restores F_Pos even after a
        /// successful match or an exception, and the blanks M_Symbol skipped are undone as well.
        /// </summary>
        public virtual bool M_Next_symbol(string X_S)
        {
            bool M_Next_symbol = false;
            long mark = 0;
            mark = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
            try
            {
                if (THIS.Do.M_Symbol(X_S))
                {
                    M_Next_symbol = true;
                }
            }
            finally
            {
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = mark;
            }
            return M_Next_symbol;
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Consumes X_S when present. Otherwise it builds a context message and reports it as an
        /// error, leaving the cursor where M_Symbol stopped.
        /// </summary>
        public virtual void M_Wait(string X_S)
        {
            string M_Wait1 = "";
            long saved_line = 0;
            string s = "";
            long i = 0;
            long i1 = 0;
            if (THIS.Do.M_Symbol(X_S))
            {
                return;
            }
            M_Wait1 = AL4_system.Localize_str[19 + C_Text_parser.First_localize_item_C_Text_parser] + " " + X_S + ", " + AL4_system.Localize_str[20 + C_Text_parser.First_localize_item_C_Text_parser] + ": ";
            // Earlier lines are shown only when the current line is empty. The walk then goes back
            // to the nearest line with text and lists every line from it up to the current one.
            for (saved_line = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line; saved_line > -1; saved_line--)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                s = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)saved_line);
                if (!"".Equals(s))
                {
                    if (saved_line == ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line)
                    {
                        break;
                    }
                    for (i = saved_line; i < ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line - 1 + 1; i++)
                    {
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        // Each context line is labelled with its raw index in F_Source, which
                        // counts from 0.
                        M_Wait1 = M_Wait1 + new String((char)13,1) + (char)10 + AL4_system.Str(i) + ": " + ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)i);
                    }
                    break;
                }
            }
            // The current line is cut at F_Pos and marked with an arrow. The next message line
            // indents the rest of the line by F_Pos spaces, so it lines up under the break.
            M_Wait1 = M_Wait1 + new String((char)13,1) + (char)10 + AL4_system.Str(((C_Text_parser)(object)THIS.hard_link.Obj).F_Line) + ": " + AL4_system.Substring(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), 0, (int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos - 1)) + "<---------------";
            M_Wait1 = M_Wait1 + new String((char)13,1) + (char)10 + C_String_functions.M_Repeat(" ", (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos) + THIS.Do.M_Rest_of_line();
            // Following lines are listed up to and including the first one that has text.
            for (i1 = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line + 1; i1 < ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count - 1 + 1; i1++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                M_Wait1 = M_Wait1 + new String((char)13,1) + (char)10 + AL4_system.Str(i1) + ": " + ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)i1);
                if (!"".Equals(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)i1)))
                {
                    break;
                }
            }
            THIS.Do.M_Err(M_Wait1);
        }
#pragma warning restore 162, 219, 414

        /// <summary>
        /// Like M_Wait, but the message carries X_Det and uses M_Next20_next, which falls back to
        /// the next line when the current one has nothing left.
        /// </summary>
        public virtual void M_Wait_det(string X_S, string X_Det)
        {
            if (!THIS.Do.M_Symbol(X_S))
            {
                THIS.Do.M_Err(AL4_system.Localize_str[21 + C_Text_parser.First_localize_item_C_Text_parser] + " " + X_S + ", " + X_Det + ", " + AL4_system.Localize_str[22 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + THIS.Do.M_Next20_next());
            }
        }

        /// <summary>
        /// Requires a semicolon, reporting X_Reason when it is missing.
        /// </summary>
        public virtual void M_Want_semicolon(string X_Reason)
        {
            if (!THIS.Do.M_Symbol(";"))
            {
                THIS.Do.M_Err(AL4_system.Localize_str[23 + C_Text_parser.First_localize_item_C_Text_parser] + " " + X_Reason + ", " + AL4_system.Localize_str[24 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + THIS.Do.M_Next20());
            }
            // Unless a dot follows, the line is finished with M_Fin, which also reports any
            // further text after the semicolon.
            if (!THIS.Do.M_Next_symbol("."))
            {
                THIS.Do.M_Fin();
            }
        }

#pragma warning disable 162, 219, 414
        public virtual bool M_Ending(string X_S)
        {
            bool M_Ending = false;
            string s = "";
            // Looks at the whole current line with trailing blanks removed, regardless of F_Pos.
            // For example, "x := 1;  " ends with ";".
            s = C_String_functions.M_TrimR(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line));
            M_Ending = (AL4_system.CompareSubstrWithStr(s, s.Length - X_S.Length, s.Length - 1, X_S) == 0);
            return M_Ending;
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Scans every line once. It applies the block markers, handles END, trims trailing blanks,
        /// and strips trailing single-line comments. It returns the index of the last line that
        /// belongs to the program text.
        /// </summary>
        public virtual long M_Remove_comments()
        {
            long M_Remove_comments = 0;
            long start_star = 0;
            long end_star = 0;
            long i = 0;
            string s = "";
            string t = "";
            long i1 = 0;
            start_star = 1;
            end_star = -1;
            for (i = 0; i < ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count - 1 + 1; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Line = i;
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = 0;
                s = C_String_functions.M_TrimR(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)i));
                t = C_String_functions.M_TrimL(s);
                if (start_star < 0 && AL4_system.CompareSubstrWithStr(s, s.Length - 1 - 1, s.Length - 1, "*/") == 0)
                {
                    if (i == ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count - 1)
                    {
                        end_star = i;
                    }
                    else
                    {
                        start_star = i + 1;
                    }
                }
                else if (start_star > 0 && AL4_system.CompareSubstrWithStr(t, 0, 1, "/*") == 0)
                {
                    end_star = start_star - 1;
                    start_star = -1;
                }
                if ("END".Equals(t))
                {
                    if (start_star < 0)
                    {
                        THIS.Do.M_remove_final_comment_close("*/", i + 1, false);
                        M_Remove_comments = i - 1;
                        return M_Remove_comments;
                    }
                    else if (!((C_Text_parser)(object)THIS.hard_link.Obj).F_No_Single_END_warn)
                    {
                        // END outside a block produces a warning carrying start_star, unless
                        // F_No_Single_END_warn is set.
                        THIS.Do.M_Warn(AL4_system.Localize_str[25 + C_Text_parser.First_localize_item_C_Text_parser] + " " + AL4_system.Str(start_star));
                    }
                }
                // The line is stored right-trimmed only when trimming shortened it.
                if (((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)i).Length > s.Length)
                {
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)i, s);
                }
                THIS.Do.M_Remove_single_line_comment();
                if (end_star >= 0)
                {
                    for (i1 = end_star; i1 < ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line + 1; i1++)
                    {
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)i1, "");
                    }
                    end_star = -1;
                }
            }
            M_Remove_comments = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count - 1;
            return M_Remove_comments;
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Clears the first line from X_From on whose trimmed text equals X_Sym. If none is found
        /// and X_Old is false, it reports the non-empty lines seen.
        /// </summary>
        public virtual void M_remove_final_comment_close(string X_Sym, long X_From, bool X_Old)
        {
            long i = 0;
            string s = "";
            string all = "";
            all = "";
            for (i = X_From; i < ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count - 1 + 1; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                s = C_String_functions.M_Trim(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)i));
                // Text that lies between X_From and a found marker is dropped without any report.
                if (X_Sym.Equals(s))
                {
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)i, "");
                    return;
                }
                if (!"".Equals(s))
                {
                    all = all + s + new String((char)13,1) + (char)10;
                }
            }
            // Only a missing marker with leftover text is an error. If every line after X_From is
            // empty, nothing is reported.
            if (!X_Old && !"".Equals(all))
            {
                THIS.Do.M_Err(AL4_system.Localize_str[26 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + all);
            }
        }
#pragma warning restore 162, 219, 414

        public virtual void M_Remove_single_line_comment()
        {
            string s = "";
            string ss = "";
            s = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line);
            // The current line is replaced by whatever C_Text_parser.M_Remove_ending_comment
            // returns for it.
            ss = C_Text_parser.M_Remove_ending_comment(s);
            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line, ss);
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Makes two passes. The first reports lines up to index X_To that stay longer than 80
        /// characters after trailing punctuation is dropped. The second checks quote balance on
        /// every line.
        /// </summary>
        public virtual void M_Check_lines_len(long X_To)
        {
            string s = "";
            long i = 0;
            string msg_80 = "";
            bool long_const;
            long_const = false;
            for (int i1 = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count, i2 = 0; i2 < i1; i2++)
            {
                s = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str(i2);
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Line = i2;
                // F_Line is set to each line so that reports point at it. Lines after X_To are not
                // length-checked.
                if (((C_Text_parser)(object)THIS.hard_link.Obj).F_Line > X_To)
                {
                    break;
                }
                // Lines that are entirely a // comment are exempt from the length limit.
                if (!C_String_functions.M_Starting(C_String_functions.M_TrimL(s), "//"))
                {
                    s = C_String_functions.M_TrimR(s);
                    if (s.Length > 80)
                    {
                        // Trailing closing brackets, quotes, commas, semicolons, dots, question
                        // marks, spaces and tabs are dropped one at a time. For example, an
                        // 83-character line ending in ");" is measured at 81 and still reported.
                        for (i = s.Length - 1; i > -1; i--)
                        {
                            if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                            if (AL4_system.Single_symbol(s, (int)i).Length <= 0 || (")]}',;.? " + '"' + '\t').IndexOf(AL4_system.Single_symbol(s, (int)i)) < 0)
                            {
                                break;
                            }
                            s = AL4_system.Substring(s, 0, (int)(i - 1));
                        }
                        if (s.Length > 80)
                        {
                            msg_80 = AL4_system.Localize_str[27 + C_Text_parser.First_localize_item_C_Text_parser] + ": [" + s + "], Len=" + AL4_system.Str(C_String_functions.M_TrimR(s).Length);
                            if (C_String_functions.M_Starting(C_String_functions.M_TrimL(s), new String((char)34,1)))
                            {
                                long_const = true;
                            }
                            // The report is a warning when F_Warning_80 is set or long_const has
                            // been set by a line starting with a quote; otherwise it is an error.
                            if (((C_Text_parser)(object)THIS.hard_link.Obj).F_Warning_80 || long_const)
                            {
                                THIS.Do.M_Warn(msg_80);
                            }
                            else
                            {
                                THIS.Do.M_Err(msg_80);
                            }
                        }
                    }
                }
            }
            for (int i1 = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count, i2 = 0; i2 < i1; i2++)
            {
                s = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str(i2);
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Line = i2;
                // Only lines with a double quote or an apostrophe are passed on for the balance
                // check, trimmed.
                if (new String((char)34,1).Length>0 && s.IndexOf(new String((char)34,1)) >= 0 || "'".Length>0 && s.IndexOf("'") >= 0)
                {
                    THIS.Do.M_check_1_line_quot(C_String_functions.M_Trim(s), X_To);
                }
            }
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Reports a line whose double quotes, counted outside apostrophe-delimited parts, come to
        /// an odd number.
        /// </summary>
        public virtual void M_check_1_line_quot(string X_S, long X_To)
        {
            string s = "";
            long count_quot = 0;
            bool in_string;
            bool in_quote;
            long i = 0;
            string err = "";
            s = X_S;
            // Lines starting with '' hold long-string text and are skipped.
            if (C_String_functions.M_Starting(C_String_functions.M_Trim(s), "''"))
            {
                return;
            }
            if (new String((char)34,1).Length<=0 || s.IndexOf(new String((char)34,1)) < 0)
            {
                return;
            }
            count_quot = 0;
            in_string = false;
            in_quote = false;
            for (i = 0; i < s.Length - 1 + 1; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                int kind = -1;
                string key = AL4_system.Single_symbol(s, (int)i);
                if(key == new String((char)34,1)){kind = 0;}
                else if(key == "'"){kind = 1;}
                // A double quote toggles string mode unless an apostrophe part is open, and an
                // apostrophe toggles that part only outside a string. For example, "a'b" counts
                // two quotes and passes.
                switch (kind)
                    {
                    case 0:
                        if (!in_quote)
                        {
                            in_string = !in_string;
                            count_quot += 1;
                        }
                        break;
                    case 1:
                        if (!in_string)
                        {
                            in_quote = !in_quote;
                        }
                        break;
                    }

            }
            // An even count is balanced. An odd count is a warning after line X_To and an error up
            // to it, with the line and its length attached.
            if (AL4_system.Safe_rest((int)count_quot, 2) == 0)
            {
                return;
            }
            err = AL4_system.Localize_str[28 + C_Text_parser.First_localize_item_C_Text_parser];
            if (((C_Text_parser)(object)THIS.hard_link.Obj).F_Line > X_To)
            {
                THIS.Do.M_Warn(err);
            }
            else
            {
                THIS.Do.M_Err(err + " : [" + ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line) + "], Len=" + AL4_system.Str(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line).Length));
            }
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Joins each line to the line below it when the upper line looks unfinished, walking
        /// upward from the END line. The joined text keeps a CR LF inside one entry, and the lower
        /// entry is blanked.
        /// </summary>
        public virtual void M_Merge_continued(long X_Last)
        {
            long last_line;
            long i = 0;
            string s = "";
            long next = 0;
            long i1 = 0;
            string nexts = "";
            string s2 = "";
            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Line = X_Last;
            last_line = X_Last;
            // With X_Last 0 or below, the limit becomes the first line whose text, without a
            // trailing comment and trimmed, is END. If there is none, the limit stays at X_Last
            // and nothing is merged.
            if (last_line <= 0)
            {
                for (i = 0; i < ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.Count - 1 + 1; i++)
                {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    s = C_String_functions.M_Trim(C_Text_parser.M_Remove_ending_comment(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)i)));
                    if ("END".Equals(s))
                    {
                        last_line = i;
                        break;
                    }
                }
            }
            for (i1 = last_line - 1; i1 > -1; i1--)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                // F_Line tracks the nearest non-blank line found so far. Indices above it are
                // skipped until the walk reaches it, so each line with text is looked at once.
                if (i1 <= ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line || ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line <= 0)
                {
                    // Only the line directly below is a candidate. If it is blank, the check at
                    // 1655 prevents a join.
                    next = i1 + 1;
                    for (i = i1; i > -1; i--)
                    {
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Line = i;
                        if (!"".Equals(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line)))
                        {
                            if (!"".Equals(C_String_functions.M_Trim(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line))))
                            {
                                break;
                            }
                        }
                    }
                    s = C_String_functions.M_Trim(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line));
                    if (!"".Equals(s) && !"".Equals(C_String_functions.M_Trim(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)next))))
                    {
                        // A line holding a double quote is checked for balance before joining. The
                        // check only reports and does not stop the join.
                        if (new String((char)34,1).Length>0 && ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line).IndexOf(new String((char)34,1)) >= 0)
                        {
                            THIS.Do.M_check_quotes_balance(((C_Text_parser)(object)THIS.hard_link.Obj).F_Line);
                        }
                        nexts = AL4_system.Single_symbol(s, s.Length - 1);
                        // A line ending in a dot or semicolon is complete and is never joined.
                        if (nexts.Length <= 0 || ".;".IndexOf(nexts) < 0)
                        {
                            // A line ending in a comma or an open bracket is always joined with
                            // the next. For example, "x := f(a," followed by "b)" becomes one
                            // entry.
                            if (nexts.Length>0 && ",([".IndexOf(nexts) >= 0)
                            {
                                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line, ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line) + new String((char)13,1) + (char)10 + ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)next));
                                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)next, "");
                            }
                            else
                            {
                                s2 = C_String_functions.M_TrimL(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)next));
                                if (!"".Equals(s2))
                                {
                                    if ("'".Equals(nexts))
                                    {
                                        nexts = C_String_functions.M_TrimR(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line));
                                        nexts = AL4_system.Substring(nexts, nexts.Length - 1 - 1, nexts.Length - 1);
                                        // A line ending in '' followed by a line starting with ''
                                        // is joined, so a multi-line '' string becomes one entry.
                                        if ("''".Equals(nexts) && AL4_system.CompareSubstrWithStr(s2, 0, 1, "''") == 0)
                                        {
                                            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line, ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line) + new String((char)13,1) + (char)10 + ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)next));
                                            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)next, "");
                                            continue;
                                        }
                                    }
                                    if (C_String_functions.M_Starting(C_String_functions.M_TrimL(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line)), "--"))
                                    {
                                        continue;
                                    }
                                    if (AL4_system.Single_symbol(s2, 0).Length>0 && "{[(;".IndexOf(AL4_system.Single_symbol(s2, 0)) >= 0)
                                    {
                                        continue;
                                    }
                                    if (AL4_system.ArrayContains(new String[] {"--", ">>", "*/", "<<"}, AL4_system.Substring(s2, 0, 1)))
                                    {
                                        continue;
                                    }
                                    if (".".Equals(AL4_system.Single_symbol(s2, 0)) && ".".Equals(AL4_system.Single_symbol(s2, 1)) || ".".Equals(C_String_functions.M_Trim(s2)))
                                    {
                                        continue;
                                    }
                                    if (C_String_functions.M_Ord(AL4_system.Single_symbol(s2, 0)) >= 1280)
                                    {
                                        continue;
                                    }
                                    if (AL4_system.Single_symbol(s2, 0).Length>0 && "0123456789".IndexOf(AL4_system.Single_symbol(s2, 0)) >= 0)
                                    {
                                        continue;
                                    }
                                    if (THIS.Do.M_Is_letter(AL4_system.Single_symbol(s2, 0)))
                                    {
                                        continue;
                                    }
                                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line, ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line) + new String((char)13,1) + (char)10 + ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)next));
                                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Source.set_str((int)next, "");
                                }
                            }
                        }
                    }
                }
            }
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Runs the same quote count as M_check_1_line_quot on the untrimmed line X_L.
        /// </summary>
        public virtual void M_check_quotes_balance(long X_L)
        {
            string s = "";
            long count_quot = 0;
            bool in_string;
            bool in_quote;
            long i = 0;
            long saved_line = 0;
            s = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)X_L);
            if (C_String_functions.M_Starting(C_String_functions.M_Trim(s), "''"))
            {
                return;
            }
            if (new String((char)34,1).Length<=0 || s.IndexOf(new String((char)34,1)) < 0)
            {
                return;
            }
            count_quot = 0;
            in_string = false;
            in_quote = false;
            for (i = 0; i < s.Length - 1 + 1; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                int kind = -1;
                string key = AL4_system.Single_symbol(s, (int)i);
                if(key == new String((char)34,1)){kind = 0;}
                else if(key == "'"){kind = 1;}
                switch (kind)
                    {
                    case 0:
                        if (!in_quote)
                        {
                            in_string = !in_string;
                            count_quot += 1;
                        }
                        break;
                    case 1:
                        if (!in_string)
                        {
                            in_quote = !in_quote;
                        }
                        break;
                    }

            }
            if (AL4_system.Safe_rest((int)count_quot, 2) == 0)
            {
                return;
            }
            // F_Line is pointed at X_L only while the error is reported, so the message refers to
            // that line. The finally block restores it even if reporting throws.
            saved_line = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Line;
            try
            {
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Line = X_L;
                THIS.Do.M_Err(AL4_system.Localize_str[29 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + new String((char)13,1) + (char)10 + s + new String((char)13,1) + (char)10);
            }
            finally
            {
                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Line = saved_line;
            }
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Skims an expression token by token without evaluating it and returns its trimmed source
        /// text.
        /// </summary>
        public virtual string M_Scan_expr()
        {
            string M_Scan_expr = "";
            long sp;
            long bras_level = 0;
            long i = 0;
            long to = 0;
            sp = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
            bras_level = 0;
            // The bound is the characters left on the line, so every iteration is expected to
            // consume at least one token.
            for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = THIS.Do.M_Last() + 2; i < to; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                THIS.Do.M_Skip_sp();
                int kind = -1;
                string key = THIS.Do.M_Next_char();
                if(key == "\0" || key == ""){kind = 0;}
                else if(key == new String((char)34,1)){kind = 1;}
                else if(key == "#"){kind = 1;}
                else if(key == "@"){kind = 1;}
                else if(key == "("){kind = 2;}
                else if(key == "["){kind = 2;}
                else if(key == "{"){kind = 2;}
                else if(key == ")"){kind = 3;}
                else if(key == "]"){kind = 3;}
                else if(key == "}"){kind = 3;}
                else if(key == "!"){kind = 4;}
                else if(key == "<"){kind = 4;}
                else if(key == ">"){kind = 4;}
                else if(key == "="){kind = 4;}
                else if(key == "+"){kind = 4;}
                else if(key == "-"){kind = 4;}
                else if(key == "*"){kind = 4;}
                else if(key == "/"){kind = 4;}
                else if(key == "%"){kind = 4;}
                else if(key == "&"){kind = 4;}
                else if(key == "|"){kind = 4;}
                else if(key == "^"){kind = 4;}
                else if(key == "0"){kind = 5;}
                else if(key == "1"){kind = 5;}
                else if(key == "2"){kind = 5;}
                else if(key == "3"){kind = 5;}
                else if(key == "4"){kind = 5;}
                else if(key == "5"){kind = 5;}
                else if(key == "6"){kind = 5;}
                else if(key == "7"){kind = 5;}
                else if(key == "8"){kind = 5;}
                else if(key == "9"){kind = 5;}
                else if(key == ":"){kind = 6;}
                else if(key == ";"){kind = 6;}
                else if(key == "."){kind = 6;}
                else if(key == ","){kind = 6;}
                else if(key == "'"){kind = 7;}
                if (kind == 0)
                {
                    break;
                }
                else if (kind == 1)
                {
                    // String pieces go through M_String_const with continuation allowed. This may
                    // move the cursor to a later line, and the slice below is then taken from that
                    // line.
                    THIS.Do.M_String_const(false);
                }
                else if (kind == 2)
                {
                    bras_level += 1;
                    THIS.Do.M_Skip_char();
                }
                else if (kind == 3)
                {
                    // A closing bracket that has no matching opener ends the expression without
                    // being consumed, so the caller still sees it.
                    bras_level -= 1;
                    if (bras_level < 0)
                    {
                        break;
                    }
                    THIS.Do.M_Skip_char();
                }
                else if (kind == 4)
                {
                    THIS.Do.M_Skip_char();
                }
                else if (kind == 5)
                {
                    THIS.Do.M_Real_number();
                }
                else if (kind == 6)
                {
                    // A colon, semicolon, dot or comma ends the expression only at bracket level
                    // 0. A dotted name such as a.b therefore yields only "a".
                    if (bras_level <= 0)
                    {
                        break;
                    }
                    THIS.Do.M_Skip_char();
                }
                else if (kind == 7)
                {
                    THIS.Do.M_Skip_char();
                    THIS.Do.M_Skip_to("'");
                    THIS.Do.M_Wait("'");
                }
                else
                {
                    THIS.Do.M_Ident();
                }
            }
            // For "a[1, 2], b" starting at 0, the top-level comma stops the scan and "a[1, 2]" is
            // returned.
            M_Scan_expr = C_String_functions.M_Trim(AL4_system.Substring(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)sp, (int)(((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos - 1)));
            if ("".Equals(M_Scan_expr))
            {
                THIS.Do.M_Err(AL4_system.Localize_str[30 + C_Text_parser.First_localize_item_C_Text_parser]);
            }
            return M_Scan_expr;
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Reads "[" then expressions separated by commas, then "]". It returns them rebuilt with
        /// ", " between items whatever the source spacing, so "[ 1,2 ]" becomes "[1, 2]".
        /// </summary>
        public virtual string M_Scan_array()
        {
            string M_Scan_array = "";
            long i = 0;
            long to = 0;
            THIS.Do.M_Wait("[");
            M_Scan_array = "[" + THIS.Do.M_Scan_expr();
            for (i = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = THIS.Do.M_Last() + 1; i < to; i++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                if (!THIS.Do.M_Symbol(","))
                {
                    break;
                }
                M_Scan_array = M_Scan_array + ", " + THIS.Do.M_Scan_expr();
            }
            THIS.Do.M_Wait("]");
            M_Scan_array += "]";
            return M_Scan_array;
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Reads the identifier after a dash run that starts a block. It records the identifier in
        /// X_All_id, finishes the line and returns the identifier.
        /// </summary>
        public virtual string M_Skip_block_comment(ArrayStr X_All_id)
        {
            string id = "";
            long mark = 0;
            long to = 0;
            try
            {
                // Any number of leading dashes is skipped, stopping at the first other character.
                for (mark = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, to = THIS.Do.M_Last() + 1; mark < to; mark++)
                {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    if (!"-".Equals(THIS.Do.M_Next_char()))
                    {
                        break;
                    }
                    THIS.Do.M_Skip_char();
                }
                if (THIS.Do.M_Symbol("'"))
                {
                    // A quoted identifier keeps its apostrophes, so "---- 'Setup'" yields
                    // "'Setup'". A comma after it must be followed by REUSED.
                    id = "'" + C_String_functions.M_Trim(THIS.Do.M_Skip_to("'")) + "'";
                    THIS.Do.M_Wait("'");
                    if (THIS.Do.M_Symbol(","))
                    {
                        THIS.Do.M_Wait("REUSED");
                    }
                }
                else
                {
                    // Otherwise the rest of the line, trimmed, is the identifier, and the cursor
                    // jumps past the line end.
                    id = C_String_functions.M_Trim(THIS.Do.M_Rest_of_line());
                    ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1;
                }
                // A repeated identifier is reported but still added, so the list keeps every
                // occurrence.
                if (X_All_id.IndexOf(id) >= 0)
                {
                    THIS.Do.M_Err(AL4_system.Localize_str[31 + C_Text_parser.First_localize_item_C_Text_parser] + ": " + id);
                }
                X_All_id.Add(id);
                THIS.Do.M_Fin();
                return id;
            }
            catch (System.OutOfMemoryException EI)
            {
                AL4_system.Any_exception(EI);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return "";
            }
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Tells whether the token after the blanks ends an expression. The blanks it skips stay
        /// consumed; every other look ahead is undone.
        /// </summary>
        public virtual bool M_End_of_expr()
        {
            bool M_End_of_expr = false;
            long mark = 0;
            long mark1 = 0;
            THIS.Do.M_Skip_sp();
            if (THIS.Do.M_End_of_line())
            {
                M_End_of_expr = true;
                return M_End_of_expr;
            }
            int kind = -1;
            string key = THIS.Do.M_Next_char();
            if(key == ")"){kind = 0;}
            else if(key == ";"){kind = 0;}
            else if(key == ","){kind = 0;}
            else if(key == ":"){kind = 0;}
            else if(key == "?"){kind = 0;}
            else if(key == "]"){kind = 0;}
            else if(key == "}"){kind = 0;}
            else if(key == "{"){kind = 1;}
            else if(key == "."){kind = 2;}
            else if(key == "<"){kind = 3;}
            else if(key == ">"){kind = 4;}
            else if(key == "="){kind = 5;}
            else if(key == "T"){kind = 6;}
            else if(key == "E"){kind = 7;}
            else if(key == "D"){kind = 8;}
            switch (kind)
                {
                case 0:
                    M_End_of_expr = true;
                    break;
                // An opening brace ends an expression only when the character after it is blank or
                // past the line end.
                case 1:
                    mark = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
                    try
                    {
                        ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1;
                        M_End_of_expr = "".Equals(C_String_functions.M_Trim(THIS.Do.M_Next_char()));
                    }
                    finally
                    {
                        ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = mark;
                    }
                    break;
                // A dot ends an expression only when nothing but blanks follows it on the line.
                case 2:
                    mark1 = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos;
                    try
                    {
                        ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos + 1;
                        THIS.Do.M_Skip_sp();
                        M_End_of_expr = THIS.Do.M_End_of_line();
                    }
                    finally
                    {
                        ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Pos = mark1;
                    }
                    break;
                case 3:
                    M_End_of_expr = THIS.Do.M_Next_symbol("<<");
                    M_End_of_expr = M_End_of_expr || THIS.Do.M_Next_symbol("<--");
                    break;
                case 4:
                    M_End_of_expr = THIS.Do.M_Next_symbol(">>");
                    break;
                // An equals sign ends an expression when it starts "==>" or is not part of "==". A
                // single = therefore ends it and "==" does not.
                case 5:
                    M_End_of_expr = THIS.Do.M_Next_symbol("==>");
                    M_End_of_expr = M_End_of_expr || !THIS.Do.M_Next_symbol("==");
                    break;
                // T, E and D end an expression only as the whole words TO, ELSE and DOWNTO,
                // because M_Symbol's word-boundary rule rejects longer names.
                case 6:
                    M_End_of_expr = THIS.Do.M_Next_symbol("TO");
                    break;
                case 7:
                    M_End_of_expr = THIS.Do.M_Next_symbol("ELSE");
                    break;
                case 8:
                    M_End_of_expr = THIS.Do.M_Next_symbol("DOWNTO");
                    break;
                }

            return M_End_of_expr;
        }
#pragma warning restore 162, 219, 414

        /// <summary>
        /// The error count goes up before the message is forwarded with the stored F_Compiler_
        /// link. Callers in this file keep scanning after the call.
        /// </summary>
        public virtual void M_Err(string X_M)
        {
            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Errors_count = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Errors_count + 1;
            C_Errors_show.M_Err(((C_Text_parser)(object)THIS.hard_link.Obj).F_Compiler_, X_M);
        }

        /// <summary>
        /// Counts separately from errors, so F_Warnings_count can be read to decide whether output
        /// was clean of warnings.
        /// </summary>
        public virtual void M_Warn(string X_M)
        {
            ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_Warnings_count = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Warnings_count + 1;
            C_Errors_show.M_Warn(((C_Text_parser)(object)THIS.hard_link.Obj).F_Compiler_, X_M);
        }

#pragma warning disable 162, 219, 414
        public virtual string M_Rest_of_line()
        {
            string M_Rest_of_line = "";
            // Returns the text from F_Pos to the end of the line without moving the cursor.
            M_Rest_of_line = AL4_system.Substring(((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line), (int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Pos, ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line).Length - 1);
            return M_Rest_of_line;
        }
#pragma warning restore 162, 219, 414

        public virtual string M_Current_line()
        {
            string M_Current_line = "";
            // Returns the whole line regardless of F_Pos, including any CR LF added by merging.
            M_Current_line = ((C_Text_parser)(object)THIS.hard_link.Obj).F_Source.get_str((int)((C_Text_parser)(object)THIS.hard_link.Obj).F_Line);
            return M_Current_line;
        }

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Filters a name down to identifier characters. With X_National, letters accepted by
        /// M_Is_letter are kept as they are; without it, non-ASCII characters are transliterated.
        /// </summary>
        public virtual string M_Only_letters_dig(string X_Name, bool X_National)
        {
            string M_Only_letters_dig = "";
            long i = 0;
            string s = "";
            string s2 = "";
            if (X_National)
            {
                for (i = 0; i < X_Name.Length - 1 + 1; i++)
                {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    s = AL4_system.Single_symbol(X_Name, (int)i);
                    // The national form keeps underscores, digits and anything M_Is_letter
                    // accepts, including codes at or above 1280, and drops the rest. For example,
                    // "a-b" gives "ab".
                    if ("_".Equals(s) || THIS.Do.M_Is_letter(s) || s.Length > 0 && "0123456789".IndexOf(s) >= 0)
                    {
                        M_Only_letters_dig += s;
                    }
                }
            }
            else
            {
                for (i = 0; i < X_Name.Length - 1 + 1; i++)
                {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    s = AL4_system.Single_symbol(X_Name, (int)i);
                    if (s.Length > 0 && "_ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789".IndexOf(s) >= 0)
                    {
                        M_Only_letters_dig += s;
                    }
                    else
                    {
                        // The other form keeps ASCII letters, digits and underscores, and
                        // transliterates the upper-case form of anything else. Characters whose
                        // transliteration is empty are dropped.
                        s2 = C_Text_parser.M_Transliteration(C_String_functions.M_Upper(s));
                        if (!"".Equals(s2))
                        {
                            // A character that differs from its upper-case form was lower case, so
                            // its replacement is lowered to match.
                            if (!C_String_functions.M_Upper(s).Equals(s))
                            {
                                s2 = C_String_functions.M_Lower(s2);
                            }
                            M_Only_letters_dig += s2;
                        }
                    }
                }
            }
            return M_Only_letters_dig;
        }
#pragma warning restore 162, 219, 414

#pragma warning disable 162, 219, 414
        /// <summary>
        /// Tells whether a one-character string is a letter. Codes at or above 1280 always count;
        /// lower codes are looked up in a table indexed by character code.
        /// </summary>
        public virtual bool M_Is_letter(string X_Ch)
        {
            bool M_Is_letter = false;
            bool bb;
            string s = "";
            long i = 0;
            try
            {
                if (C_String_functions.M_Ord(X_Ch) >= 1280)
                {
                    M_Is_letter = true;
                    return M_Is_letter;
                }
                // The table is built on first use and kept in the parser object, so later calls
                // only index into it.
                if (((C_Text_parser)(object)THIS.hard_link.Obj).F_table_is_letter.Count == 0)
                {
                    bb = false;
                    for (int i1 = C_Text_parser.DATA.Count, i2 = 0; i2 < i1; i2++)
                    {
                        s = C_Text_parser.DATA.get_str(i2);
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        // The rows come from C_Text_parser.DATA, taken from after the line
                        // starting "-- is letter" up to the next line starting with "--".
                        if (!bb && C_String_functions.M_Starting(s, "-- is letter"))
                        {
                            bb = true;
                        }
                        else if (bb)
                        {
                            if (C_String_functions.M_Starting(s, "--"))
                            {
                                break;
                            }
                            for (i = 0; i < s.Length - 1 + 1; i++)
                            {
                                // Each character of each row appends one entry, true for "1". The
                                // position in the concatenated rows is therefore the character
                                // code.
                                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                                ((C_Text_parser)(object)THIS.hard_link.Obj.write).F_table_is_letter.Add("1".Equals(AL4_system.Single_symbol(s, (int)i)));
                            }
                        }
                    }
                }
                M_Is_letter = ((C_Text_parser)(object)THIS.hard_link.Obj).F_table_is_letter.get_bool((int)C_String_functions.M_Ord(X_Ch));
                return M_Is_letter;
            }
            catch (System.OutOfMemoryException EI)
            {
                AL4_system.Any_exception(EI);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                // After an out-of-memory report that is not rethrown, the character is treated as
                // not a letter.
                return false;
            }
        }
#pragma warning restore 162, 219, 414

        /// <summary>
        /// The try block is empty, so the finally body always runs. It clears the line lists and
        /// the letter table and drops the compiler link before the base cleanup, and a later
        /// M_Is_letter call would rebuild the table.
        /// </summary>
        public override void DESTRUCT()
        {
            try
            {
            }
            finally
            {
                THIS.F_Source.Clear();
                THIS.F_Original.Clear();
                THIS.F_Line_numbers.Clear();
                AL4_object.Object_assign_weak(ref THIS.F_Compiler_, AL4_object.NoneObj_AL4_object);
                THIS.F_table_is_letter.Clear();
                base.DESTRUCT();
            }
        }
    }
}
