/*
 * Compiles the branches of a case statement for a function compiler. M_compile_cases reads the
 * text through the shared parser and adds one C_Case child for each '[' branch, plus one for an
 * else branch, then compiles each branch's statement block into that child. When the case
 * statement has a selector expression, M_collect_values and M_scan_list_const read each branch's
 * constant values or TO range. They count the values and check them for duplicates against one
 * list shared by all branches. When there is no selector, each branch holds its own condition
 * instead, and M_should_be_1st_or_last_in_line checks how that condition is laid out across lines.
 */
using AL4;
using static AL4.AL4_system;
using static AL4.AL4_object;

namespace AL4_project {

public partial class Methods_C_Fun : Methods_AL4_object {
	/// <summary>
	/// X_S is the case statement being built, and X_Block is the enclosing block, which holds X_S
	/// as its last item. The loop ends on ';', '}', end of text, '--&gt;', 'end'/'END', or a '.'
	/// not followed by '..'. An else branch is always the last branch, because the loop breaks
	/// after its block is compiled.
	/// </summary>
	public virtual void M_compile_cases(Ref_obj X_S, ArrayObjHard X_Block) {
		/*var declarations*/
		DynAObjHard All_values = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
		Ref_obj Type_selector = C_Type.NoneObj_C_Type.hard_link;
		// Sum of the counts returned by M_collect_values. A value list adds its length and a TO
		// range adds 2. A total of zero with a selector of non-zero kind causes the final warning.
		long Total = 0;
		// Line where the case list starts, used to place the final warning.
		long Cs_line = 0;
		// Holds '--' comments seen before a branch. They are moved into the next '[' branch's
		// block so they stay with it.
		DynAObjHard Comments = new DynAObjHard(C_Assign.NoneObj_C_Assign.hard_link);
		long Line_no = 0;
		bool Now_else = false;
		Ref_obj Comment = C_Assign.NoneObj_C_Assign.hard_link;
		long N_of_cases = 0;
		Ref_obj New_case = C_Case.NoneObj_C_Case.hard_link;
		Ref_obj Comment_item = C_Assign.NoneObj_C_Assign.hard_link;
		Ref_obj Statement = C_Statement.NoneObj_C_Statement.hard_link;
		string Comment1 = "";
		string Comment2 = "";
		bool No_statements = false;
		DynAObjHard Ss_statements = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
		Ref_obj Ss_statement = C_Statement.NoneObj_C_Statement.hard_link;
		Ref_obj Var_chk = C_Var.NoneObj_C_Var.hard_link;
 try {
		All_values.Delete_range(0, int.MaxValue);
		// The selector expression's type decides how branch values are scanned and which final
		// checks apply.
		Object_assign_hard(ref Type_selector, ((C_Expr)((C_Case)X_S.Obj).F_Condition.Obj).Do.M_Type_expr().Obj);
		Type_selector.Ref_dec_hard();
		Cs_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
		Comments.Delete_range(0, int.MaxValue);
		long First_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
		// Last_line is the source line count plus one. It only caps the number of iterations,
		// because each iteration may compile a whole block spanning many lines.
		long Last_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
		Last_line++;
		for (Line_no = First_line; Line_no < Last_line; Line_no++) {
			// Shared countdown: when it drops below zero, check_long_operation is called, giving a
			// periodic check during long loops.
			if ((global_activity_counter = global_activity_counter - 1) < 0) {
				check_long_operation();
			}
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
			Now_else = false;
			int cas = -1;
			bool Cases_end = false;
			// Only the first character picks the case, and the full keyword is confirmed below
			// with M_Next_symbol. Any character not listed leaves cas at -1, which the default arm
			// treats as the start of an else branch.
			string Next_ch = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
			switch (Next_ch) {
				case ".": cas = 0; break;
				case ";": cas = 1; break;
				case "\x00": case "": cas = 1; break;
				case "-": cas = 2; break;
				case "}": cas = 3; break;
				case "e": cas = 4; break;
				case "E": cas = 5; break;
				case "[": cas = 6; break;
			}
		switch(cas){ default:  Now_else = true ; break;
			case 1:  Cases_end = true; break;
			case 3:  Cases_end = true; break;
			// A '..' falls through without ending the list, while a single '.' ends it.
			case 0:  if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("..")) Cases_end = true; break;
			// '-->' ends the list. '--' starts a comment, which is compiled, kept by the function
			// and queued in Comments.
			case 2:  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("-->")) { Cases_end = true; break; }
				    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("--")) {
				    	Object_assign_hard(ref Comment, THIS.Do.M_compile_comment().Obj);
				    	((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(Comment);
				    	Comment.Ref_dec_hard();
				    	Comments.Add(Comment);
				    }
				    break;
			// A word starting with 'e' that is neither 'else' nor 'end' sets neither flag.
			case 4:  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("else")) Now_else = true ;
				else				if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("end")) Cases_end = true; break;
			case 5:  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("ELSE")) Now_else = true ;
				else				if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("END")) Cases_end = true; break;
			// A '[' opens a new branch. The child gets its source position, owning function and
			// nesting level, takes the queued comments first, and is appended to X_S's block
			// before its header is parsed.
			case 6:  N_of_cases++;
				Object_assign_hard(ref New_case, C_Case.New().Owned_by(X_S).Obj);
				((C_Case)New_case.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
				((C_Case)New_case.Obj.write).F_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
				Object_assign_weak(ref ((C_Case)New_case.Obj.write).F_Function_, THIS.hard_link.Obj);
				((C_Case)New_case.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
				((C_Statement)New_case.Obj).Do.CONSTRUCT();
				for (int i = Comments.Count, Idx = 0; Idx < i; Idx++) {
					Object_assign_hard(ref Comment_item, Comments.get_obj(Idx).Obj);
					if ((global_activity_counter = global_activity_counter - 1) < 0) {
						check_long_operation();
					}
					((C_Case)New_case.Obj.write).F_Block_.Add(Comment_item);
				}
				Comments.Clear();
				((C_Case)X_S.Obj.write).F_Block_.Add(New_case);
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("[");
				// An empty '[]' is reported as an error.
				if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("]"))
					{((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[184+C_Fun.First_localize_item_C_Fun]);
				}
				// F_position_case records where this branch header starts, so that a duplicate
				// error in M_collect_values can point there. The finally restores the previous
				// value even if parsing throws.
				long Sav_pos_case = ((C_Fun)THIS.hard_link.Obj).F_position_case;
				try {
					((C_Fun)THIS.hard_link.Obj.write).F_position_case = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
					// Without a selector, the header is '[ condition ] ?'. Comment1 takes the text
					// after the condition up to the '?', and Comment2 takes the text after the '?'
					// for the layout check. With a selector, the header is '[ values ] :' and
					// M_collect_values adds the value count to Total.
					if (Is_none(((C_Case)X_S.Obj).F_Condition))
						{
						Object_assign_hard(ref ((C_Case)New_case.Obj.write).F_Condition, C_Expr.M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse, 0).Obj);
						((C_Case)New_case.Obj).F_Condition.Ref_dec_hard();
						// The case statement is the last item of X_Block. It is lifted out so that
						// operations extracted from the condition are appended ahead of it, then
						// put back. After that, new operations in the condition are disallowed.
						Object_assign_hard(ref Statement, X_Block.get_obj(X_Block.Count-1).Obj);
						X_Block.Delete(X_Block.Count-1);
						THIS.Do.M_extract_new_operations(((C_Case)New_case.Obj).F_Condition, X_Block, 0);
						X_Block.Add(Statement);
						THIS.Do.M_disallow_new_operations(((C_Case)New_case.Obj).F_Condition);
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
						Comment1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Rest_of_line();
						Comment1 = Substring(Comment1, 0, Comment1.IndexOf("?")-1);
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
						Comment2 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Rest_of_line();
						Comment2 = Substring(Comment2, 1, Comment2.Length-1);
						THIS.Do.M_should_be_1st_or_last_in_line(Comment1,Comment2);
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("?");
						}
						else {Total = Total + THIS.Do.M_collect_values(Type_selector, New_case, All_values);
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
						}
				} finally {((C_Fun)THIS.hard_link.Obj.write).F_position_case = Sav_pos_case;
				}
				break;
		}
			if (Cases_end) {
				break;
			}
		// An else branch is marked by F_Work 9, which ends the loop after its block. An else is an
		// error if it is the only branch of a selector-less case, or if the selector type is kind
		// 4.
		if (Now_else) {
			Object_assign_hard(ref New_case, C_Case.New().Owned_by(X_S).Obj);
			((C_Case)New_case.Obj.write).F_Work = 9;
			((C_Case)New_case.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
			((C_Case)New_case.Obj.write).F_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
			Object_assign_weak(ref ((C_Case)New_case.Obj.write).F_Function_, THIS.hard_link.Obj);
			((C_Case)New_case.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
			((C_Statement)New_case.Obj).Do.CONSTRUCT();
			((C_Case)X_S.Obj.write).F_Block_.Add(New_case);
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("ELSE");
			if (Is_none(((C_Case)X_S.Obj).F_Condition)) { 
				if (((C_Case)X_S.Obj).F_Block_.Count == 1)
					{
					THIS.Do.M_err(Localize_str[185+C_Fun.First_localize_item_C_Fun]);
					}
				}
			if (((C_Type)((C_Expr)((C_Case)X_S.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind
					==4) 
				{THIS.Do.M_err(Localize_str[186+C_Fun.First_localize_item_C_Fun]);
				}
			}
		// A header that ends its line is finished with M_Fin, so the block is compiled from the
		// following lines.
		if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) 
			{((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
			}
		// 'NONE' allows a branch with no statements. Without it, a block that compiles zero
		// statements is an error.
		No_statements = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("NONE");
			Ss_statements.Delete_range(0, int.MaxValue);
			Ss_statements.Clear();
			// The counter is zeroed so that only this block's statements are counted, then
			// restored in finally for the caller.
			long Sav_count_compiled = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_statements;
		try {
			((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_statements = 0;
			THIS.Do.M_compile_block(Ss_statements);
			if (!No_statements && ((C_Fun)THIS.hard_link.Obj).F_count_compiled_statements == 0) {
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[187+C_Fun.First_localize_item_C_Fun]);
			}
		} finally {((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_statements = Sav_count_compiled;
		}
		// Compiled statements are attached to the current branch and also kept by the compiler's
		// current function.
		for (int i = Ss_statements.Count, Idx = 0; Idx < i; Idx++) {
			Object_assign_hard(ref Ss_statement, Ss_statements.get_obj(Idx).Obj);
			if ((global_activity_counter = global_activity_counter - 1) < 0) {
				check_long_operation();
			}
			((C_Case)New_case.Obj.write).F_Block_.Add(Ss_statement);
			((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(Ss_statement);
		}
		// The else branch is last, so the loop stops here.
		if (((C_Case)New_case.Obj).F_Work == 9) {
			break;
		}
		}
		// A selector whose type kind is not 0 needs at least one '[' branch.
		if (((C_Type)((C_Expr)((C_Case)X_S.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind != 0)
			{if (N_of_cases == 0) 
					{THIS.Do.M_err(Localize_str[188+C_Fun.First_localize_item_C_Fun]);
					}
				}
		// For a kind-4 selector, every item of the type must appear in All_values. Only the first
		// missing item is reported, by name.
		if (((C_Type)((C_Expr)((C_Case)X_S.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind == 4) 
			{
			for (int i = ((C_Type)((C_Expr)((C_Case)X_S.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Items.Count, Idx = 0; Idx < i; Idx++) {Object_assign_hard(
						ref Var_chk, ((C_Type)((C_Expr)((C_Case)X_S.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Items.get_obj(Idx).Obj);
				if ((global_activity_counter = global_activity_counter - 1) < 0) {
					check_long_operation();
				}
				if (All_values.IndexOf(Var_chk) < 0) 
					{THIS.Do.M_err(Localize_str[189+C_Fun.First_localize_item_C_Fun]+": "+((C_Var)Var_chk.Obj).Do.M_Whole_name());
					break;}
				}
			}
		// The warning is placed on Cs_line by swapping the parser's line in around M_warn and
		// restoring it in finally.
		if (Total == 0 && ((C_Type)Type_selector.Obj).F_Kind
				!= 0) {
			long Sav_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
			try {
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = Cs_line;
				THIS.Do.M_warn(Localize_str[190+C_Fun.First_localize_item_C_Fun]
					);
			} finally {((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = Sav_line;
			}
		}
 } catch (System.OutOfMemoryException e) { Any_exception(e); if (Recursion_counter > 1) throw; else return;}
 finally {All_values.Clear();
	// These releases run on every exit. The handler above reports an out-of-memory error and
	// rethrows it only when Recursion_counter exceeds 1.
	Type_selector.Ref_dec_hard();
	Comments.Clear();
	Comment.Ref_dec_hard();
	New_case.Ref_dec_hard();
	Comment_item.Ref_dec_hard();
	Statement.Ref_dec_hard();
	Ss_statements.Clear();
	Ss_statement.Ref_dec_hard();
	Var_chk.Ref_dec_hard();
 }}
	/// <summary>
	/// Reports an error only when the text before '?' contains a line break, the text after '?' is
	/// not blank, and the last line before '?' is not blank. For example, before 'x &gt; 1\r\n  and
	/// y' with after ' z' fails, because the tail '  and y' is non-blank.
	/// </summary>
	public virtual void M_should_be_1st_or_last_in_line(string X_before_q, string X_after_q) {
		/*var declarations*/
		long N_of_cr = 0;
		string Tail_line = "";
		if (X_before_q.IndexOf('\x0D') < 0 && X_before_q.IndexOf('\xA') < 0)
			{return ;
			}
		if (""
			.Equals(C_String_functions.M_Trim(X_after_q))) return; 
		// The last '\r' is searched first, and '\n' only when no '\r' exists. Without either, the
		// whole text is the tail.
		N_of_cr = C_String_functions.M_Find_last(X_before_q, "\r");
		if (N_of_cr < 0) N_of_cr = C_String_functions.M_Find_last(X_before_q, "\n");
		if (N_of_cr >= 0)
			{Tail_line = Substring(X_before_q, (int)(N_of_cr+1), X_before_q.Length-1);
			}
			else {Tail_line = X_before_q;
			}
		if (""
			.Equals(C_String_functions.M_Trim(Tail_line))) return; 
		((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[191+C_Fun.First_localize_item_C_Fun]+
			'\xD'+'\xA'+

			"before: ["+X_before_q+"]"+'\xD'+'\xA'+
			"after: ["+X_after_q+"]");
}
	/// <summary>
	/// X_T is the selector type, X_C the branch and X_All_ranges the shared value list. The return
	/// value is added to Total: '[1 TO 100]' on a kind-1 type gives 2, and '[1, 2, 3]' gives 3.
	/// </summary>
	public virtual long M_collect_values(Ref_obj X_T, Ref_obj X_C, ArrayObjHard X_All_ranges) {
		/*var declarations*/
		long R = 0;
		Ref_obj Var_ = C_Var.NoneObj_C_Var.hard_link;
		bool Duplicated = false;
 try {
		// Each scanned constant is also registered in the function's F_All_var.
		Object_assign_hard(ref Var_, THIS.Do.M_scan_constant(X_T).Obj);
		((C_Fun)THIS.hard_link.Obj).F_All_var.Add(Var_);
		Var_.Ref_dec_hard();
		// For a kind-1 type, 'low TO high' is stored as two operation-5 expressions in F_Range1
		// and F_Range2 instead of in F_Values.
		if (((C_Type)X_T.Obj).F_Kind
				== 1 && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("TO")) {R = R + 2;
			Object_assign_hard(ref ((C_Case)X_C.Obj.write).F_Range1, C_Expr.New()
				.Owned_by(X_C).Obj);
			((C_Expr)((C_Case)X_C.Obj).F_Range1.Obj.write).F_Operation = 5;
			Object_assign_hard(ref ((C_Expr)((C_Case)X_C.Obj).F_Range1.Obj.write).F_Var_arg, Var_.Obj
			);
			Object_assign_hard(ref ((C_Case)X_C.Obj.write).F_Range2, C_Expr.New()
				.Owned_by(X_C).Obj);
			((C_Expr)((C_Case)X_C.Obj).F_Range2.Obj.write).F_Operation = 5;
			Object_assign_hard(ref ((C_Expr)((C_Case)X_C.Obj).F_Range2.Obj.write).F_Var_arg, THIS.Do.M_scan_constant(X_T).Obj
				);
			((C_Expr)((C_Case)X_C.Obj).F_Range2.Obj).F_Var_arg.Ref_dec_hard();
			// A range is checked as a whole, from its low to its high constant.
			Duplicated = THIS.Do.M_check_duplicated_case(Var_, ((C_Expr)((C_Case)X_C.Obj).F_Range2.Obj).F_Var_arg, X_All_ranges);
		}
		else {((C_Case)X_C.Obj.write).F_Values.Add(Var_);
		    // A single value is checked as a range from itself to itself.
		    Duplicated = THIS.Do.M_check_duplicated_case(Var_, Var_, X_All_ranges);
			// Further comma-separated values are checked and reported inside M_scan_list_const.
			THIS.Do.M_scan_list_const(X_C, X_T, X_All_ranges);
				R = R + ((C_Case)X_C.Obj).F_Values.Count;
			}
		// This duplicate is reported at F_position_case, the branch header, with the M_Next20 text
		// from there. The parser position is restored afterwards.
		if (Duplicated) {
			long Sav_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
			try {
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_position_case;
				THIS.Do.M_err(Localize_str[192+C_Fun.First_localize_item_C_Fun]
					+": "+((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
			} finally {((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = Sav_pos;
			}
		}
		return R;
 } catch (System.OutOfMemoryException e) { Any_exception(e); if (Recursion_counter > 1) throw; else return 0;}
 finally {Var_.Ref_dec_hard();
 }
}
	/// <summary>
	/// Reads ', constant' pairs after the first value and appends each to X_C's F_Values, returning
	/// as soon as no comma follows.
	/// </summary>
	public virtual void M_scan_list_const(Ref_obj X_C, Ref_obj X_T, ArrayObjHard X_A) {
		/*var declarations*/
		long Step = 0;
		long Sav_pos = 0;
		Ref_obj Var_ = C_Var.NoneObj_C_Var.hard_link;
 try {
		long Save_pos_nb = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
		// Positions left up to M_Last plus one cap the iterations, and each iteration must start
		// with a ','.
		long Last_pos_nb = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
	Last_pos_nb++;
		for (Step = Save_pos_nb; Step < Last_pos_nb; Step++) {
			if ((global_activity_counter = global_activity_counter - 1) < 0) {
				check_long_operation();
			}
			
			if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
				{return;
				}
			// Position of this constant, so that a duplicate error points at the value itself
			// rather than at the branch header.
			Sav_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
			Object_assign_hard(ref Var_, THIS.Do.M_scan_constant(X_T).Obj);
			((C_Case)X_C.Obj).F_Values.Add(Var_);
			Var_.Ref_dec_hard();
			if (THIS.Do.M_check_duplicated_case(Var_,Var_,X_A))
				{long Sav_pos_loc = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
				try {
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = Sav_pos;
					THIS.Do.M_err(Localize_str[193+C_Fun.First_localize_item_C_Fun]+": "+((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
				} finally {((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = Sav_pos_loc;
				}
			}
		}
 } catch (System.OutOfMemoryException e) { Any_exception(e); if (Recursion_counter > 1) throw; else return;}
 finally {Var_.Ref_dec_hard();
 }
}
}
}
