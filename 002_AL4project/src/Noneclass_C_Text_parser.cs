/*
 * Supplies the inert method set for the text parser. Each override returns an empty string, zero
 * or false, or does nothing, so a parser using it reads no text, reports no position and emits no
 * diagnostics.
 */
using AL4;

namespace AL4_project {
    public class Noneclass_C_Text_parser : Methods_C_Text_parser {
        public Noneclass_C_Text_parser(C_Text_parser obj_this) : base(obj_this) { }
        public override void Erase() {}
        /// <summary>
        /// Count, Last and line numbers are all zero, describing an empty source.
        /// </summary>
        public override long M_Count() { return 0; }
        public override long M_Line_number(long X_Index_line) { return 0; }
        /// <summary>
        /// Character and identifier readers return the empty string, so a comparison against any
        /// real symbol fails.
        /// </summary>
        public override string M_Next_char() { return ""; }
        public override string M_Prev_char() { return ""; }
        public override long M_Last() { return 0; }
        public override void M_Reset_cache_last_pos() {}
        /// <summary>
        /// Skip and position calls simply return, leaving nothing changed.
        /// </summary>
        public override void M_Skip_char() {}
        public override void M_Skip_sp() {}
        public override void M_Skip_sp_only() {}
        public override void M_Spaces_back() {}
        public override string M_Skip_to(string X_Sym) { return ""; }
        public override string M_String_const(bool X_Single) { return ""; }
        public override bool M_is_at_start_of_line() { return false; }
        public override string M_skip_to_symbol_or_lf(string X_To) { return ""; }
        public override string M_string_from_Pos() { return ""; }
        public override string M_Encoded_char() { return ""; }
        public override string M_Ident() { return ""; }
        public override string M_Ident_ex(string X_Allow_add) { return ""; }
        public override string M_continue_ident(string X_Allow_add) { return ""; }
        public override void M_err_all_should_from_same_letter(string X_Ident,string X_Names) {}
        public override void M_Scan_names(ArrayStr X_Names,string X_Allow_add) {}
        public override void M_Check_names(ArrayStr X_Names) {}
        public override bool M_next_indexing() { return false; }
        public override void M_Check_reserved(ArrayStr X_Names) {}
        public override void M_check_reserved_n(string X_n) {}
        public override void M_Check_local_names(ArrayStr X_Names) {}
        public override bool M_Any_case() { return false; }
        public override string M_Scan_type() { return ""; }
        public override string M_Class_name() { return ""; }
        /// <summary>
        /// Numeric scanners return 0 whatever radix or form is requested.
        /// </summary>
        public override long M_Number() { return 0; }
        public override long M_Radix_number(long X_Base) { return 0; }
        public override double M_Real_number() { return 0; }
        public override long M_Integer() { return 0; }
        /// <summary>
        /// The end tests for line, source and expression all answer false. M_Symbol, M_Next_symbol
        /// and M_Ending also answer false, so no expected token is ever reported as present.
        /// </summary>
        public override bool M_End_of_line() { return false; }
        public override bool M_End_of_source() { return false; }
        public override void M_Want_original() {}
        public override void M_Fin() {}
        public override void M_Test_line(string X_Append) {}
        public override bool M_Next_is_letter() { return false; }
        public override string M_Next20() { return ""; }
        public override string M_Next20_next() { return ""; }
        public override bool M_Symbol(string X_S) { return false; }
        public override bool M_Next_symbol(string X_S) { return false; }
        /// <summary>
        /// M_Wait, M_Wait_det and M_Want_semicolon check nothing and raise no error when the
        /// expected text is absent.
        /// </summary>
        public override void M_Wait(string X_S) {}
        public override void M_Wait_det(string X_S,string X_Det) {}
        public override void M_Want_semicolon(string X_Reason) {}
        public override bool M_Ending(string X_S) { return false; }
        /// <summary>
        /// Reports zero comments removed and makes no edits; the other comment and line checks are
        /// likewise empty.
        /// </summary>
        public override long M_Remove_comments() { return 0; }
        public override void M_remove_final_comment_close(string X_Sym,long X_From,bool X_Old) {}
        public override void M_Remove_single_line_comment() {}
        public override void M_Check_lines_len(long X_To) {}
        public override void M_check_1_line_quot(string X_S,long X_To) {}
        public override void M_Merge_continued(long X_Last) {}
        public override void M_check_quotes_balance(long X_L) {}
        public override string M_Scan_expr() { return ""; }
        public override string M_Scan_array() { return ""; }
        public override string M_Skip_block_comment(ArrayStr X_All_id) { return ""; }
        public override bool M_End_of_expr() { return false; }
        /// <summary>
        /// Errors and warnings sent here are discarded.
        /// </summary>
        public override void M_Err(string X_M) {}
        public override void M_Warn(string X_M) {}
        public override string M_Rest_of_line() { return ""; }
        public override string M_Current_line() { return ""; }
        /// <summary>
        /// The letter test returns false, and the name filter returns the empty string rather than
        /// its input.
        /// </summary>
        public override string M_Only_letters_dig(string X_Name,bool X_National) { return ""; }
        public override bool M_Is_letter(string X_Ch) { return false; }
    }
}
