/*
 * Compiles one statement of a function body into statement objects appended to a block, reading
 * through the parser held in F_Parse. M_compile_single_statement peeks at the next character to
 * handle punctuation-led statements: comments, '{' declarations, "==>" returns, '<' output, '>'
 * input, ".." simple statements and '(' assignments. Otherwise it reads an identifier and
 * dispatches keywords to the matching M_compile_* method, falling back to M_compile_simple. It
 * keeps per-block counters F_count_compiled_simple and F_count_compiled_block on the C_Fun; a
 * comment line checks them against a limit of 7 and then resets them. Local hard references are
 * released in finally blocks.
 */
#pragma warning disable 109
#pragma warning disable 414
#pragma warning disable 162
#pragma warning disable 108
namespace AL4_project
{
	public partial class Methods_C_Fun : AL4.Methods_AL4_object
	{
		/// <summary>
		/// Builds the statement for a comment line. It consumes the leading run of '-' symbols and
		/// captures an optional quoted text as a string constant. The result is a C_Assign with
		/// work code 18 whose source is a constant expression holding that text. A trailing ",
		/// REUSED" marks the statement as reused and may record its line in the current class. The
		/// new statement is returned as a hard reference; on OutOfMemoryException the none object
		/// is returned unless the recursion counter exceeds 1.
		/// </summary>
		public virtual AL4.Ref_obj M_compile_comment()
		{
			AL4.Ref_obj R_Statement = C_Assign.NoneObj_C_Assign.hard_link;
			long R_Pos_start = 0L;
			long R_Line = 0L;
			long R_Pos = 0L;
			string R_Param_str = "";
			AL4.Ref_obj R_Class = C_Type.NoneObj_C_Type.hard_link;
			
			try
			{
				long N = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
				// One is added so the loop bound is exclusive, which lets the loop reach the last
				// position; the loop also stops at the first position where M_Symbol("-") fails,
				// so "---" consumes three dashes.
				long N_last = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
				N_last++;
				R_Pos_start = N;
				for (;R_Pos_start < N_last;R_Pos_start++)
				{
					// Every loop in this file decrements the global activity counter and calls
					// check_long_operation once it drops below zero.
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < (0))AL4.AL4_system.check_long_operation();
					if(!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("-"))break;
				}
				// The line read here is the key used for F_Reused_comments below; the position
				// read here becomes the statement's F_Pos, so it points just after the dashes.
				R_Line = (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj)).F_Line;
				R_Pos = (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj)).F_Pos;
				if(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj) .Do.M_Symbol("\'"))
				{
					// The skipped text is wrapped back in quotes, so 'abc' is stored as "'abc'"; a
					// null from M_Skip_to becomes "", giving "''". M_Wait then consumes the
					// closing quote.
					R_Param_str = ("\'") + ( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj) .Do.M_Skip_to("\'") ?? "") + ("\'");
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("\'");
				}
				// The statement is owned by this function, while F_Function_ is only a weak back
				// link; F_Source and its variable are held by hard links.
				AL4.AL4_object.Object_assign_hard(ref R_Statement, C_Assign.New().Owned_by(THIS.hard_link).Obj);
				((C_Assign)R_Statement.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
				((C_Assign)R_Statement.Obj.write).F_Pos = R_Pos;
				((C_Assign)R_Statement.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
				AL4.AL4_object.Object_assign_weak(ref ((C_Assign)R_Statement.Obj.write) .F_Function_, THIS.hard_link.Obj);
				((C_Assign)R_Statement.Obj.write).F_Work = (18);
				AL4.AL4_object.Object_assign_hard(ref ((C_Assign)R_Statement.Obj.write) .F_Source, C_Expr.New().Obj);
				((C_Expr)((C_Assign)R_Statement.Obj).F_Source.Obj.write) .F_Operation = (11);
				AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)R_Statement.Obj).F_Source.Obj.write) .F_Var_arg, C_Var.New().Obj);
				((C_Var)((C_Expr)((C_Assign)R_Statement.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = 0L;
				((C_Var)((C_Expr)((C_Assign)R_Statement.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Str_c = R_Param_str;
				((C_Var)((C_Expr)((C_Assign)R_Statement.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = true;
				// The constant is typed through a weak link to the compiler's F_TYPE_STR.
				// CONSTRUCT runs on the variable and then on the statement, both after all of
				// their fields are set.
				AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)R_Statement.Obj).F_Source.Obj).F_Var_arg.Obj.write) .F_Type_, ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
				((C_Var)((C_Expr)((C_Assign)R_Statement.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
				((C_Statement)R_Statement.Obj).Do.CONSTRUCT();
				// The only optional suffix accepted is ", REUSED"; after the comma, M_Wait
				// requires the keyword.
				if(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
				{
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("REUSED");
					// This hard reference to the current class is dropped in the finally block.
					AL4.AL4_object.Object_assign_hard(ref R_Class, ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
					if(!((C_Assign)R_Statement.Obj).F_Reused)
					{
						// The line is recorded only when all of these hold: the compiler is not
						// silent, the line is not already in the list (IndexOf < 0 prevents
						// duplicates), the function has no F_Overload_base_, and its F_Overloaded_
						// list is empty. The long line number is cast to int.
						if(!((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Is_silent&&((C_Type)R_Class.Obj).F_Reused_comments.IndexOf((int)R_Line) < (0)&&AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Overload_base_)&&((C_Fun)THIS.hard_link.Obj).F_Overloaded_.Count == (0))
						{
							((C_Type)R_Class.Obj.write).F_Reused_comments.Add((int)R_Line);
						}
						((C_Assign)R_Statement.Obj.write).F_Reused = true;
					}
				}
				return R_Statement;
			}
			catch (System.OutOfMemoryException e)
			{
				AL4.AL4_system.Any_exception(e);
				if(AL4.AL4_system.Recursion_counter > 1)throw;
				return C_Assign.NoneObj_C_Assign.hard_link;
			}
			finally
			{
				// Only R_Class is released; R_Statement carries the returned hard reference to the
				// caller.
				R_Class.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Compiles one statement into X_Block. X_N_simple and X_N_block are checked against the
		/// limit of 7 only when a comment line is reached. Returns true in only two cases: a
		/// comment at the F_block_until_comment level, or the NATIVE keyword. In both cases the
		/// parser is left at the point where the statement starts.
		/// </summary>
		public virtual bool M_compile_single_statement(AL4.ArrayObjHard X_Block, long X_N_simple, long X_N_block)
		{
			bool R_Result = false;
			AL4.Ref_obj R_Assign = C_Assign.NoneObj_C_Assign.hard_link;
			long R_Pos = 0L;
			AL4.Ref_obj R_Expr = C_Expr.NoneObj_C_Expr.hard_link;
			string R_Ident = "";
			AL4.Ref_obj R_Second = C_Assign.NoneObj_C_Assign.hard_link;
			AL4.Ref_obj R_Prev = C_Assign.NoneObj_C_Assign.hard_link;
			
			try
			{
				// F_Last_arg is cleared before each statement so nothing carries over from the
				// previous one.
				AL4.AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_Last_arg, C_Expr.NoneObj_C_Expr.hard_link.Obj);
				// The block's last statement is asked M_Is_jump; anything other than a "--"
				// comment after it produces a warning.
				if(((C_Statement)X_Block.get_obj(X_Block.Count - 1).Obj).Do.M_Is_jump()&&!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("--"))
				{
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[126+C_Fun.First_localize_item_C_Fun]);
				}
				((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Incremented.Clear();
				int X_Work = -1;
				string R_Next_char = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
				// Appending char 0 makes an empty string yield '\0' instead of an index error: ""
				// becomes "\0", whose first char is 0, so case 0 applies. Each case then compares
				// the whole string, so only a single-character result selects a work code.
				char R_First_char = (R_Next_char + ((char)0))[0];
				switch(R_First_char)
				{
					case (char)0:
						if(R_Next_char == ("\0") || R_Next_char == (""))X_Work = 0;
						break;
					case '(':
						if(R_Next_char == ("("))X_Work = 7;
						break;
					case '-':
						if(R_Next_char == ("-"))X_Work = 1;
						break;
					case '{':
						if(R_Next_char == ("{"))X_Work = 2;
						break;
					case '=':
						if(R_Next_char == ("="))X_Work = 3;
						break;
					case '<':
						if(R_Next_char == ("<"))X_Work = 4;
						break;
					case '>':
						if(R_Next_char == (">"))X_Work = 5;
						break;
					case '.':
						if(R_Next_char == ("."))X_Work = 6;
						break;
				}
				
				// Every case returns except case 6 without "..", which falls through to identifier
				// parsing.
				switch(X_Work)
				{
					case 0:
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
						return R_Result;
					// Comment line. The amount checks are skipped while compiling debug code, but
					// assertions are always checked.
					case 1:
						if(!((C_Fun)THIS.hard_link.Obj).F_Compiling_debug)
						{
							THIS.Do.M_check_amount_simple(X_N_simple);
							THIS.Do.M_check_amount_block(X_N_block);
						}
						THIS.Do.M_check_assertions(X_Block);
						// At the level named by F_block_until_comment, true is returned before the
						// comment is compiled, so the comment stays unread.
						if(((C_Fun)THIS.hard_link.Obj).F_block_until_comment == ((C_Fun)THIS.hard_link.Obj).F_Current_level)
						{
							R_Result = true;
							return R_Result;
						}
						// After the comment is added, both counters restart at 0, so the limit of
						// 7 applies to each run of statements between comments.
						AL4.AL4_object.Object_assign_hard(ref R_Prev, THIS.Do.M_compile_comment().Obj);
						R_Prev.Ref_dec_hard();//C1
						X_Block.Add(R_Prev);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = (0L);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = (0L);
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
						return R_Result;
					// A '{' declaration counts as simple only when M_compile_declaration returns
					// true.
					case 2:
						if(THIS.Do.M_compile_declaration(X_Block))
						{
							((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						}
						return R_Result;
					case 3:
						// The position is saved before "==>" is consumed, so the return statement
						// points at the arrow; a lone '=' or "==" compiles nothing here.
						R_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
						if(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==>"))
						{
							((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2);
							THIS.Do.M_compile_return(X_Block, R_Pos);
						}
						return R_Result;
					case 4:
						// Output and input statements always count as one simple statement each.
						THIS.Do.M_compile_output(X_Block, false);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						return R_Result;
					case 5:
						THIS.Do.M_compile_input(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						return R_Result;
					case 6:
						// A single '.' not followed by another falls through to identifier
						// parsing.
						if(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(".."))
						{
							THIS.Do.M_compile_simple(X_Block);
							return R_Result;
						}
						break;
					case 7:
						// F_Left_side is true only while the parenthesized expression is
						// recognized, and the finally restores the old value even if recognition
						// throws. The expression is also kept in F_All_expr.
						bool AL_F_Left_side1 = ((C_Fun)THIS.hard_link.Obj).F_Left_side;
						try
						{
							((C_Fun)THIS.hard_link.Obj.write).F_Left_side = true;
							AL4.AL4_object.Object_assign_hard(ref R_Expr, C_Expr.M_Recognize(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
							((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(R_Expr);
							R_Expr.Ref_dec_hard();//C1
						}
						finally
						{
							((C_Fun)THIS.hard_link.Obj.write).F_Left_side = AL_F_Left_side1;
						}
						THIS.Do.M_Compile_assign(R_Expr, X_Block);
						// Indexing is checked on the block's last entry after the assignment is
						// compiled.
						THIS.Do.M_check_assignment_indexing(X_Block.get_obj(X_Block.Count - 1));
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						return R_Result;
				}
				
				((C_Fun)THIS.hard_link.Obj.write).F_ident_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
				// F_ident_pos was saved just before reading, so branches can rewind to the start
				// of the keyword or check the text in front of it.
				R_Ident = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
				int X_Work_item = -1;
				// The same char-0 suffix makes an empty identifier fall to the default branch.
				switch((R_Ident + ((char)0))[0])
				{
					case 'B':
						if(R_Ident == ("BOOL"))X_Work_item = 0;
						else if(R_Ident == ("BOOLEAN"))X_Work_item = 0;
						else if(R_Ident == ("BYTE"))X_Work_item = 0;
						else if(R_Ident == ("BREAK"))X_Work_item = 7;
						break;
					case 'I':
						if(R_Ident == ("INT"))X_Work_item = 0;
						else if(R_Ident == ("INTEGER"))X_Work_item = 0;
						break;
					case 'R':
						if(R_Ident == ("REAL"))X_Work_item = 0;
						else if(R_Ident == ("REVERT"))X_Work_item = 16;
						break;
					case 'S':
						if(R_Ident == ("STR"))X_Work_item = 0;
						else if(R_Ident == ("STRING"))X_Work_item = 0;
						else if(R_Ident == ("STOP"))X_Work_item = 10;
						else if(R_Ident == ("SILENT"))X_Work_item = 12;
						break;
					case 'F':
						if(R_Ident == ("FOR"))X_Work_item = 1;
						break;
					case 'D':
						if(R_Ident == ("DONE"))X_Work_item = 2;
						else if(R_Ident == ("DEBUG"))X_Work_item = 13;
						break;
					case 'C':
						if(R_Ident == ("CASE"))X_Work_item = 3;
						else if(R_Ident == ("CONTINUE"))X_Work_item = 8;
						break;
					case 'L':
						if(R_Ident == ("LIMIT"))X_Work_item = 4;
						else if(R_Ident == ("LOCAL"))X_Work_item = 5;
						else if(R_Ident == ("LIKE"))X_Work_item = 15;
						break;
					case 'P':
						if(R_Ident == ("PUSH"))X_Work_item = 6;
						break;
					case 'N':
						if(R_Ident == ("NEXT"))X_Work_item = 9;
						else if(R_Ident == ("NATIVE"))X_Work_item = 14;
						break;
					case 'A':
						if(R_Ident == ("ASSERT"))X_Work_item = 11;
						break;
					case 'U':
						if(R_Ident == ("UNCOOKED"))X_Work_item = 17;
						break;
				}
				
				switch(X_Work_item)
				{
					// Type names rewind the parser so M_compile_declaration reads the type itself;
					// the statement counts only if the declaration succeeds.
					case 0:
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = (((C_Fun)THIS.hard_link.Obj).F_ident_pos);
						if(THIS.Do.M_compile_declaration(X_Block))
						{
							((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						}
						break;
					case 1:
						// Block keywords (FOR, CASE, LIMIT, LOCAL, PUSH) first require that
						// nothing precedes them on their line, then count as block statements.
						THIS.Do.M_block_statement(((C_Fun)THIS.hard_link.Obj).F_ident_pos);
						THIS.Do.M_compile_for(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_block + 1L;
						break;
					case 2:
						// DONE, ASSERT, SILENT and DEBUG leave both counters unchanged.
						THIS.Do.M_compile_done();
						break;
					case 3:
						THIS.Do.M_block_statement(((C_Fun)THIS.hard_link.Obj).F_ident_pos);
						THIS.Do.M_compile_case(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_block + 1L;
						break;
					case 4:
						THIS.Do.M_block_statement(((C_Fun)THIS.hard_link.Obj).F_ident_pos);
						THIS.Do.M_compile_limit(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_block + 1L;
						break;
					case 5:
						THIS.Do.M_block_statement(((C_Fun)THIS.hard_link.Obj).F_ident_pos);
						THIS.Do.M_compile_local(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_block + 1L;
						break;
					case 6:
						THIS.Do.M_block_statement(((C_Fun)THIS.hard_link.Obj).F_ident_pos);
						THIS.Do.M_compile_push(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_block + 1L;
						break;
					case 7:
						THIS.Do.M_compile_break(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						break;
					case 8:
						THIS.Do.M_compile_continue(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						break;
					case 9:
						THIS.Do.M_compile_next(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						break;
					case 10:
						THIS.Do.M_compile_stop(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						break;
					case 11:
						THIS.Do.M_compile_assert(X_Block);
						break;
					case 12:
						THIS.Do.M_compile_silent(X_Block);
						break;
					case 13:
						THIS.Do.M_block_statement(((C_Fun)THIS.hard_link.Obj).F_ident_pos);
						THIS.Do.M_compile_debug(X_Block, true);
						break;
					case 14:
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = (((C_Fun)THIS.hard_link.Obj).F_ident_pos);
						R_Result = true;
						return R_Result;
					case 15:
						THIS.Do.M_compile_like(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						break;
					case 16:
						THIS.Do.M_compile_revert(X_Block);
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						break;
					case 17:
						// UNCOOKED is an error unless modifier 10 is set; which message is used
						// depends on F_Compiling_like. The statement is counted either way.
						if(!((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(10))
						{
							if(((C_Fun)THIS.hard_link.Obj).F_Compiling_like)
							{
								((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[128+C_Fun.First_localize_item_C_Fun]);
							}
							else
							{
								((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[129+C_Fun.First_localize_item_C_Fun]);
							}
						}
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						break;
					default:
						((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1L;
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = (((C_Fun)THIS.hard_link.Obj).F_ident_pos);
						THIS.Do.M_compile_simple(X_Block);
						AL4.AL4_object.Object_assign_hard(ref R_Prev, AL4.AL4_system.As_obj(X_Block.get_obj(X_Block.Count - 1 - 1), C_Assign.NoneObj_C_Assign.hard_link).Obj);
						AL4.AL4_object.Object_assign_hard(ref R_Second, AL4.AL4_system.As_obj(X_Block.get_obj(X_Block.Count - 1), C_Assign.NoneObj_C_Assign.hard_link).Obj);
						if(!AL4.AL4_system.Is_none(((C_Expr)((C_Assign)R_Prev.Obj).F_Dest.Obj).F_Var_arg)&&((C_Expr)((C_Assign)R_Prev.Obj).F_Dest.Obj).F_Var_arg.Obj==((C_Expr)((C_Assign)R_Second.Obj).F_Dest.Obj).F_Var_arg.Obj)
						{
							((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple - 1L;
						}
						break;
				}
				
				// Branches that reach here consume the line end only if the parser reports it;
				// otherwise the parser stays where the statement ended.
				if(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
				{
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
				}
				return R_Result;
			}
			catch (System.OutOfMemoryException e2)
			{
				AL4.AL4_system.Any_exception(e2);
				if(AL4.AL4_system.Recursion_counter > 1)throw;
				return false;
			}
			finally
			{
				R_Assign.Ref_dec_hard();
				R_Expr.Ref_dec_hard();
				R_Second.Ref_dec_hard();
				R_Prev.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Reports an error when non-blank text precedes position X_Pos on the current source line.
		/// It takes the first X_Pos - 1 characters and trims them. For example, with "a; FOR" and
		/// FOR at position 4, "a; " is trimmed to "a;", which is not empty.
		/// </summary>
		public virtual void M_block_statement(long X_Pos)
		{
			string R_Source = "";
			R_Source = C_String_functions.M_Trim(AL4.AL4_system.Substring(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line), 0, (int)(X_Pos - 1L)));
			if( !"".Equals(R_Source))
			{
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[130+C_Fun.First_localize_item_C_Fun]);
			}
		}
		/// <summary>
		/// Works only at level 1, where F_assertions is always reset afterwards; at deeper levels
		/// the count keeps growing. The warning needs all of these: test generation is on, the
		/// block is not empty, no assertions were counted, and the last statement is not work code
		/// 18, the code M_compile_comment assigns.
		/// </summary>
		public virtual void M_check_assertions(AL4.ArrayObjHard X_Block)
		{
			if(((C_Fun)THIS.hard_link.Obj).F_Current_level != 1L)return ;
			if(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).Do.M_Generating_test()&&0 < X_Block.Count&&((C_Fun)THIS.hard_link.Obj).F_assertions == (0L)&&((C_Statement)X_Block.get_obj(X_Block.Count - 1).Obj).F_Work != (18))
			{
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[131+C_Fun.First_localize_item_C_Fun]);
			}
			((C_Fun)THIS.hard_link.Obj.write).F_assertions = 0L;
		}
		/// <summary>
		/// Sets F_Has_return and appends a C_Case with work code 7 at X_Pos_start. It then marks
		/// nesting statements and consumes the rest of the line unless the statement ends there.
		/// </summary>
		public virtual void M_compile_return(AL4.ArrayObjHard X_Block, long X_Pos_start)
		{
			AL4.Ref_obj R_Statement = C_Case.NoneObj_C_Case.hard_link;
			long R_Count = 0L;
			AL4.Ref_obj R_AL_Statement = C_Statement.NoneObj_C_Statement.hard_link;
			
			try
			{
				((C_Fun)THIS.hard_link.Obj.write).F_Has_return = true;
				AL4.AL4_object.Object_assign_hard(ref R_Statement, C_Case.New().Obj);
				((C_Case)R_Statement.Obj.write).F_Work = (7);
				((C_Case)R_Statement.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
				((C_Case)R_Statement.Obj.write).F_Pos = X_Pos_start;
				AL4.AL4_object.Object_assign_weak(ref ((C_Case)R_Statement.Obj.write) .F_Function_, THIS.hard_link.Obj);
				((C_Case)R_Statement.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
				((C_Statement)R_Statement.Obj).Do.CONSTRUCT();
				X_Block.Add(R_Statement);
				// Walks F_Nesting from the last entry down to index 0; an empty list gives no
				// iterations. Each entry with work code 13 has F_Intersect set through its
				// C_Assign view.
				for(R_Count = ((C_Fun)THIS.hard_link.Obj).F_Nesting.Count - 1;R_Count > (0 - 1);R_Count--)
				{
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < (0))AL4.AL4_system.check_long_operation();
					AL4.AL4_object.Object_assign_hard(ref R_AL_Statement, ((C_Fun)THIS.hard_link.Obj).F_Nesting.get_obj((int)R_Count).Obj);
					if(((C_Statement)R_AL_Statement.Obj).F_Work == (13))
					{
						((C_Assign)AL4.AL4_system.As_obj(R_AL_Statement, C_Assign.NoneObj_C_Assign.hard_link).Obj.write).F_Intersect = true;
					}
				}
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
				int R_Return = -1;
				string R_Next = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
				char R_First = (R_Next + ((char)0))[0];
				switch(R_First)
				{
					case ';':
						if(R_Next == (";"))R_Return = 0;
						break;
					case '.':
						if(R_Next == ("."))R_Return = 0;
						break;
					case '}':
						if(R_Next == ("}"))R_Return = 0;
						break;
				}
				switch(R_Return)
				{
					case 0:
						return ;
				}
				// A return followed by ';', '.', '}', "-->", "end" or "END" leaves that text for
				// the caller; anything else reaches M_Fin.
				if(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("-->") || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("end") || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("END"))
				{
					return ;
				}
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
			}
			catch (System.OutOfMemoryException e2)
			{
				AL4.AL4_system.Any_exception(e2);
				if(AL4.AL4_system.Recursion_counter > 1)throw;
				return ;
			}
			finally
			{
				R_Statement.Ref_dec_hard();
				R_AL_Statement.Ref_dec_hard();
			}
		}
		/// <summary>
		/// A count of 8 or more reports the block through M_Detect_bad on the parser's class; 7
		/// itself passes.
		/// </summary>
		public virtual void M_check_amount_simple(long X_N)
		{
			if(X_N > (7))
			{
				((C_Type)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Detect_bad("More then 7 simple statements in block");
			}
		}
		/// <summary>
		/// Same limit as M_check_amount_simple, applied to block statements.
		/// </summary>
		public virtual void M_check_amount_block(long X_N)
		{
			if(X_N > (7))
			{
				((C_Type)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Detect_bad("More then 7 block statements in a block");
			}
		}
		/// <summary>
		/// Recognizes an expression at the parser position. Unlike the '(' branch, it does not add
		/// the expression to F_All_expr.
		/// </summary>
		public virtual AL4.Ref_obj M_Expr()
		{
			AL4.Ref_obj R_Expr = C_Expr.NoneObj_C_Expr.hard_link;
			
			AL4.AL4_object.Object_assign_hard(ref R_Expr, C_Expr.M_Recognize(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
			R_Expr.Ref_dec_hard();//C1 ret
			return R_Expr;
		}
	}
}
#pragma warning restore 109
#pragma warning restore 414
#pragma warning restore 162
#pragma warning restore 108
