/*
 * Compiles a function body and checks its local names and RESULT assignments, as members of the
 * shared C_Fun object reached through THIS. M_unique_final_names gives each local variable a final
 * name. Variables without one get a fresh name from M_var_final_name, and replaced variables copy
 * their target's name in a second pass. M_compile_block reads source lines through the function's
 * C_Parser and hands each statement to M_compile_single_statement until a block terminator
 * appears, then checks nesting depth, NATIVE use, statement counts and assertions.
 * M_check_all_assignments_to_RESULT_are_last walks the statement tree through the mutually
 * recursive M_is_last_assign_to_RESULT and M_block_contains_assignments_to_RESULT, which share
 * AL4_system.Recursion_counter as a depth guard.
 */
using System;
namespace AL4_project
{
	using AL4;
	public partial class Methods_C_Fun : Methods_AL4_object
	{
		
		
		/// <summary>
		/// Registers every existing final name in F_all_final before generating new ones, so
		/// generated names cannot collide with names already seen earlier in the list.
		/// </summary>
		public virtual void  M_unique_final_names()
		{
			// X_D holds a hard reference that is moved by Object_assign_hard on each iteration and
			// released once in the finally block.
			Ref_obj X_D = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				int _o_1_;
				int _o_2_;
				for (_o_1_ = ((C_Fun) THIS.hard_link.Obj).F_Local_var.Count, _o_2_ = 0; _o_2_ < _o_1_; _o_2_++)
				{
					AL4_object.Object_assign_hard(ref X_D, ((C_Fun) THIS.hard_link.Obj).F_Local_var.get_obj(_o_2_).Obj);
					// Each loop step decrements the shared activity counter, and
					// check_long_operation is called once it goes negative.
					if ((AL4_system.global_activity_counter -= 1) < 0)
						AL4_system.check_long_operation();
					if (!"".Equals(((C_Var) X_D.Obj).F_Final_name))
					{
						// F_all_final acts as a set, so a name shared by several variables is
						// stored once.
						if (((C_Fun) THIS.hard_link.Obj).F_all_final.IndexOf(((C_Var) X_D.Obj).F_Final_name) < 0)
							((C_Fun) THIS.hard_link.Obj.write).F_all_final.Add(((C_Var) X_D.Obj).F_Final_name);
					}
					else
					if (!((C_Var) X_D.Obj).F_Replaced)
					{
						((C_Var) X_D.Obj).Do.M_Set_final_name(THIS.Do.M_var_final_name(((C_Var) X_D.Obj).F_Names));
						// An empty result means M_var_final_name ran out of candidates; the error
						// quotes the variable's last name.
						if ("".Equals(((C_Var) X_D.Obj).F_Final_name))
							((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[121 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var) X_D.Obj).F_Names.get_str(((C_Var) X_D.Obj).F_Names.Count - 1));
					}
				}
				// Replaced variables are handled in a separate pass so that every replacement
				// target has already received its final name in the first pass.
				for (_o_1_ = ((C_Fun) THIS.hard_link.Obj).F_Local_var.Count, _o_2_ = 0; _o_2_ < _o_1_; _o_2_++)
				{
					AL4_object.Object_assign_hard(ref X_D, ((C_Fun) THIS.hard_link.Obj).F_Local_var.get_obj(_o_2_).Obj);
					if ((AL4_system.global_activity_counter -= 1) < 0)
						AL4_system.check_long_operation();
					if (((C_Var) X_D.Obj).F_Replaced)
						((C_Var) X_D.Obj).Do.M_Set_final_name(((C_Var) ((C_Var) X_D.Obj).F_Replace_to_.Obj).F_Final_name);
				}
			}
			catch (OutOfMemoryException _0__ex)
			{
				
				AL4_system.Any_exception(_0__ex);
				// The exception is rethrown while nested inside another counted call and swallowed
				// at the outermost level.
				if (AL4_system.Recursion_counter > 1)
					throw ;
			}
			finally
			{
				X_D.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Builds "X_" plus the letters and digits of the first name and appends a number until the
		/// candidate is absent from F_all_final, then records it there so later calls skip it.
		/// </summary>
		public virtual string M_var_final_name(ArrayStr X_Names)
		{
			string R_Result = "";
			
			long X_Nr = 0;
			string X_Candidate_name = "";
			try
			{
				long _1_maxim = ((C_Fun) THIS.hard_link.Obj).F_Local_var.Count;
				// The loop runs Count+1 times, with numbers 0 through the local variable count.
				for (X_Nr = 0; X_Nr <= _1_maxim; X_Nr++)
				{
					if ((AL4_system.global_activity_counter -= 1) < 0)
						AL4_system.check_long_operation();
					X_Candidate_name = "X_" + ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Only_letters_dig(X_Names.get_str(0), false);
					// Number 0 adds no suffix. For example, with first name "count" and "X_count"
					// already taken, the second try is "X_count_" followed by Str(1).
					if (X_Nr > 0)
						X_Candidate_name += "_" + AL4_system.Str(X_Nr);
					if (((C_Fun) THIS.hard_link.Obj).F_all_final.IndexOf(X_Candidate_name) < 0)
					{
						((C_Fun) THIS.hard_link.Obj.write).F_all_final.Add(X_Candidate_name);
						R_Result = X_Candidate_name;
						return R_Result;
					}
				}
				// Reached only when every candidate was taken; the caller treats the empty string
				// as an error.
				return R_Result;
			}
			catch (OutOfMemoryException _0__ex)
			{
				
				AL4_system.Any_exception(_0__ex);
				if (AL4_system.Recursion_counter > 1)
					throw ;
				return "";
			}
		}
		/// <summary>
		/// Reports an error for each assignment to RESULT that matches the source test below and is
		/// followed by another assignment to RESULT.
		/// </summary>
		public virtual void  M_check_all_assignments_to_RESULT_are_last()
		{
			Ref_obj X_T = C_Assign.NoneObj_C_Assign.hard_link;
			Ref_obj X_S = C_Expr.NoneObj_C_Expr.hard_link;
			bool R_Result = false;
			try
			{
				int _o_1_;
				int _o_2_;
				for (_o_1_ = ((C_Fun) THIS.hard_link.Obj).F_Assignments_to_RESULT.Count, _o_2_ = 0; _o_2_ < _o_1_; _o_2_++)
				{
					AL4_object.Object_assign_hard(ref X_T, ((C_Fun) THIS.hard_link.Obj).F_Assignments_to_RESULT.get_obj(_o_2_).Obj);
					if ((AL4_system.global_activity_counter -= 1) < 0)
						AL4_system.check_long_operation();
					AL4_object.Object_assign_hard(ref X_S, ((C_Assign) X_T.Obj).F_Source.Obj);
					// The source qualifies if its operation code is 8, or is 2 and the called
					// function has modifier flag 1 set.
					R_Result = ((C_Expr) X_S.Obj).F_Operation == 8;
					R_Result = R_Result || ((C_Expr) X_S.Obj).F_Operation == 2 && ((C_Fun) ((C_Expr) X_S.Obj).F_Fun_.Obj).F_Modifiers.get_bool(1);
					// Owned or array sources are excluded; only a result of 0 from
					// M_is_last_assign_to_RESULT, meaning a later assignment exists, triggers the
					// error.
					if (R_Result && AL4_system.Is_none(((C_Expr) X_S.Obj).F_Owned_) && AL4_system.Is_none(((C_Expr) X_S.Obj).F_Array_) && THIS.Do.M_is_last_assign_to_RESULT(((C_Fun) THIS.hard_link.Obj).F_Block, X_T) == 0)
					{
						// The parser line is switched to the assignment's line so the error points
						// there, and the finally block restores it even if M_Err throws.
						long X_l = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
						try
						{
							((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Assign) X_T.Obj).F_Line;
							((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[122 + C_Fun.First_localize_item_C_Fun]);
						}
						finally
						{
							((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = X_l;
						}
					}
				}
			}
			finally
			{
				X_T.Ref_dec_hard();
				X_S.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Returns 0 if an assignment to RESULT follows X_A in X_B or in the blocks enclosing it, 2
		/// if a statement of work 7 or 14 comes first, and 1 if neither is found.
		/// </summary>
		public virtual byte M_is_last_assign_to_RESULT(ArrayObjHard X_B, Ref_obj X_A)
		{
			// The depth is checked before incrementing, and the finally block decrements it on
			// every exit path.
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
				throw new TooDeepRecursionException();
			AL4_system.Recursion_counter++;
			byte R_Result = 0;
			
			
			long X_i = 0;
			long X_l = 0;
			Ref_obj X_A_i = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				// If X_A is a direct member of X_B, the statements after it are scanned in order,
				// and the first decisive one ends the search.
				X_i = X_B.IndexOf(X_A);
				if (X_i >= 0)
				{
					long _1_maxim = X_B.Count - 1;
					for (X_l = X_i + 1; X_l <= _1_maxim; X_l++)
					{
						if ((AL4_system.global_activity_counter -= 1) < 0)
							AL4_system.check_long_operation();
						if (AL4_system.ArrayContains(new byte[]{7, 14}, ((C_Statement) X_B.get_obj((int) X_l).Obj).F_Work))
						{
							R_Result = 2;
							return R_Result;
						}
						// A later statement that is itself a listed RESULT assignment yields 0.
						if (!AL4_system.Is_none(AL4_system.As_obj(X_B.get_obj((int) X_l), C_Assign.NoneObj_C_Assign.hard_link)) && ((C_Fun) THIS.hard_link.Obj).F_Assignments_to_RESULT.IndexOf(AL4_system.As_obj(X_B.get_obj((int) X_l), C_Assign.NoneObj_C_Assign.hard_link)) >= 0)
						{
							return R_Result;
						}
						// A later compound statement whose nested blocks hold any RESULT
						// assignment also yields 0.
						if (((C_Statement) X_B.get_obj((int) X_l).Obj).F_Block_.Count > 0 && THIS.Do.M_block_contains_assignments_to_RESULT(((C_Statement) X_B.get_obj((int) X_l).Obj).F_Block_))
						{
							return R_Result;
						}
					}
				}
				// Locates the statement whose nested block contains X_A and recurses into that
				// block, so the search goes from the innermost block outward.
				for (int _o_1_ = X_B.Count, _o_2_ = 0; _o_2_ < _o_1_; _o_2_++)
				{
					AL4_object.Object_assign_hard(ref X_A_i, X_B.get_obj(_o_2_).Obj);
					if ((AL4_system.global_activity_counter -= 1) < 0)
						AL4_system.check_long_operation();
					if (((C_Statement) X_A_i.Obj).F_Block_.Count != 0 && C_Fun.M_block_contains_statement(((C_Statement) X_A_i.Obj).F_Block_, X_A))
					{
						// A decisive result from the inner block is passed straight up; 1 means
						// nothing decisive was found inside, so the rest of this block is checked
						// next.
						switch (THIS.Do.M_is_last_assign_to_RESULT(((C_Statement) X_A_i.Obj).F_Block_, X_A))
						{
							
							case 0: 
								return R_Result;
							
							case 2: 
								R_Result = 2;
								return R_Result;
							}
						// Same checks as the first scan, starting after the statement that
						// encloses X_A.
						long _3_maxim = X_B.Count - 1;
						for (X_l = _o_2_ + 1; X_l <= _3_maxim; X_l++)
						{
							if ((AL4_system.global_activity_counter -= 1) < 0)
								AL4_system.check_long_operation();
							if (AL4_system.ArrayContains(new byte[]{7, 14}, ((C_Statement) X_B.get_obj((int) X_l).Obj).F_Work))
							{
								R_Result = 2;
								return R_Result;
							}
							if (!AL4_system.Is_none(AL4_system.As_obj(X_B.get_obj((int) X_l), C_Assign.NoneObj_C_Assign.hard_link)) && ((C_Fun) THIS.hard_link.Obj).F_Assignments_to_RESULT.IndexOf(AL4_system.As_obj(X_B.get_obj((int) X_l), C_Assign.NoneObj_C_Assign.hard_link)) >= 0)
							{
								return R_Result;
							}
							if (((C_Statement) X_B.get_obj((int) X_l).Obj).F_Block_.Count != 0 && THIS.Do.M_block_contains_assignments_to_RESULT(((C_Statement) X_B.get_obj((int) X_l).Obj).F_Block_))
							{
								return R_Result;
							}
						}
					}
				}
				// No later RESULT assignment and no work-7/14 statement was found on any level.
				R_Result = 1;
				return R_Result;
			}
			catch (TooDeepRecursionException _0__ex)
			{
				
				AL4_system.Any_exception(_0__ex);
				if (AL4_system.Recursion_counter > 1)
					throw ;
				// At the outermost level, a too-deep recursion is reported by Any_exception and
				// counts as 0, so the caller reports an error.
				return 0;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				X_A_i.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Depth-first search over X_B and every nested F_Block_ for a statement listed in
		/// F_Assignments_to_RESULT.
		/// </summary>
		public virtual bool M_block_contains_assignments_to_RESULT(ArrayObjHard X_B)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
				throw new TooDeepRecursionException();
			AL4_system.Recursion_counter++;
			bool R_Result = false;
			Ref_obj X_A_i = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				int _o_1_;
				int _o_2_;
				for (_o_1_ = X_B.Count, _o_2_ = 0; _o_2_ < _o_1_; _o_2_++)
				{
					AL4_object.Object_assign_hard(ref X_A_i, X_B.get_obj(_o_2_).Obj);
					if ((AL4_system.global_activity_counter -= 1) < 0)
						AL4_system.check_long_operation();
					if (!AL4_system.Is_none(AL4_system.As_obj(X_A_i, C_Assign.NoneObj_C_Assign.hard_link)) && ((C_Fun) THIS.hard_link.Obj).F_Assignments_to_RESULT.IndexOf(X_A_i) >= 0)
					{
						R_Result = true;
						return R_Result;
					}
					if (((C_Statement) X_A_i.Obj).F_Block_.Count > 0 && THIS.Do.M_block_contains_assignments_to_RESULT(((C_Statement) X_A_i.Obj).F_Block_))
					{
						R_Result = true;
						return R_Result;
					}
				}
				return R_Result;
			}
			catch (TooDeepRecursionException _0__ex)
			{
				
				AL4_system.Any_exception(_0__ex);
				if (AL4_system.Recursion_counter > 1)
					throw ;
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				X_A_i.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Walks F_Nesting from the last entry backwards, counting entries until the starting
		/// bracket changes. C_For entries with F_Done &gt;= 0 are not counted. For example,
		/// brackets A, B, B with no such loops return 2.
		/// </summary>
		public virtual long M_calc_nesting_level()
		{
			long R_Result = 0;
			
			long X_j = 0;
			R_Result = 0;
			for (X_j = ((C_Fun) THIS.hard_link.Obj).F_Nesting.Count - 1; X_j >= 0; X_j--)
			{
				if ((AL4_system.global_activity_counter -= 1) < 0)
					AL4_system.check_long_operation();
				R_Result++;
				// As_obj yields the None C_For for entries that are not loops, so this reads
				// F_Done of that object for them.
				if (((C_For) AL4_system.As_obj(((C_Fun) THIS.hard_link.Obj).F_Nesting.get_obj((int) X_j), C_For.NoneObj_C_For.hard_link).Obj).F_Done >= 0)
					R_Result--;
				// The walk stops after counting an entry whose starting bracket differs from the
				// one before it.
				if (X_j > 0 && !((C_Statement) ((C_Fun) THIS.hard_link.Obj).F_Nesting.get_obj((int) X_j).Obj).F_Starting_bracket.Equals(((C_Statement) ((C_Fun) THIS.hard_link.Obj).F_Nesting.get_obj((int) (X_j - 1)).Obj).F_Starting_bracket))
					return R_Result;
			}
			return R_Result;
		}
		/// <summary>
		/// Compiles statements into X_Block until a terminator is found, with counters scoped to
		/// this block.
		/// </summary>
		public virtual void  M_compile_block(ArrayObjHard X_Block)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
				throw new TooDeepRecursionException();
			AL4_system.Recursion_counter++;
			long X_count_simple = 0;
			long X_count_block = 0;
			long X_rest_len = 0;
			long X_i = 0;
			string X_rest = "";
			string X_comment = "";
			long X_cLF = 0;
			string X_next = "";
			long X_ipos = 0;
			string X_last_s = "";
			bool X_Whole_block_compiled = false;
			Ref_obj X_A_i = C_Statement.NoneObj_C_Statement.hard_link;
			string X_sRest_comma = "";
			string X_cx = "";
			try
			{
				// The level and both per-block counters are saved here and restored in nested
				// finally blocks, so an enclosing block's counts survive this recursive call.
				long _0_level_bak = ((C_Fun) THIS.hard_link.Obj).F_Current_level;
				try
				{
					((C_Fun) THIS.hard_link.Obj.write).F_Current_level = ((C_Fun) THIS.hard_link.Obj).F_Current_level + 1;
					long _1_avail_simple_bak = ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple;
					try
					{
						((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = 0;
						long _2_avail_block_bak = ((C_Fun) THIS.hard_link.Obj).F_count_compiled_block;
						try
						{
							((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_block = 0;
							X_count_simple = 0;
							X_count_block = 0;
							// The lines left in the source bound the loop to 2*rest_len+1
							// iterations, which stops parsing from running unbounded.
							X_rest_len = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count - ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
							((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
							if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
								((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
							long _4_maxim = (X_rest_len * 2) + 1;
							for (X_i = 0; X_i < _4_maxim; X_i++)
							{
								if ((AL4_system.global_activity_counter -= 1) < 0)
									AL4_system.check_long_operation();
								X_rest = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line);
								// A trailing "==>" marker is removed before the style check.
								if (C_String_functions.M_Ending(C_String_functions.M_TrimR(X_rest), "==>"))
									X_rest = C_String_functions.M_Remove_trailing(C_String_functions.M_TrimR(X_rest), "==>");
								X_comment = C_String_functions.M_Trim(X_rest);
								// Style check for a source entry that spans several lines. Lines
								// starting with NATIVE, ending with ?, ; or {, ending with a "<--"
								// comment, or ending with a separate BEGIN word are skipped, as is
								// the first iteration.
								if ("\n".Length > 0 && C_String_functions.M_Trim(X_rest).IndexOf("\n") >= 0 && X_i > 0 && !C_String_functions.M_Starting(C_String_functions.M_Remove_all(C_String_functions.M_Remove_all(C_String_functions.M_Trim(X_rest), " "), "\t"), "NATIVE") && !C_String_functions.M_Ending(X_comment, "?") && !C_String_functions.M_Ending(X_comment, ";") && !C_String_functions.M_Ending(X_comment, "{"))
								{
									if (!C_String_functions.M_Ending(X_comment, "--") || C_String_functions.M_Find_last(X_comment, "<--") < 0)
									{
										// Index Length-6 is the character just before the final
										// five-letter BEGIN; it must be blank for BEGIN to count
										// as a separate word.
										if (!C_String_functions.M_Ending(C_String_functions.M_Upper(X_comment), "BEGIN") || !"".Equals(C_String_functions.M_Trim(AL4_system.Single_symbol(X_comment, X_comment.Length - 1 - 5))))
										{
											X_cLF = C_Fun.M_count_ch(X_rest, "\n");
											// X_next is the line following all continuation lines
											// of this entry.
											X_next = C_String_functions.M_Trim(((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int) (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line + X_cLF + 1)));
											if (X_cLF > 0)
											{
												X_ipos = C_String_functions.M_Find_last(C_String_functions.M_TrimR(X_rest), "\n");
												X_last_s = C_String_functions.M_Trim(AL4_system.Substring(X_rest, (int) X_ipos, X_rest.Length - 1));
												// A last physical line ending in ":" or "?" is
												// treated as if the next line began with ":", which
												// prevents the warning.
												if (AL4_system.ArrayContains(new string[]{":", "?"}, AL4_system.Single_symbol(X_last_s, X_last_s.Length - 1)))
													X_next = ":";
											}
											// The warning is issued only when the next line is
											// empty or does not start with ':', ';', '.' or '\0',
											// and neither it nor the last line is a "--" comment
											// or ELSE.
											if (AL4_system.Single_symbol(X_next, 0).Length <= 0 || ":;.\0".IndexOf(AL4_system.Single_symbol(X_next, 0)) < 0)
											{
												if (!C_String_functions.M_Starting(X_next, "--") && !"ELSE".Equals(X_next) && !C_String_functions.M_Starting(X_last_s, "--"))
												{
													THIS.Do.M_style_warn(AL4_system.Localize_str[123 + C_Fun.First_localize_item_C_Fun] + " next:[" + X_next + "] cLF=" + AL4_system.Str(X_cLF) + "\r\n" + " last_s:[" + X_last_s + "]");
												}
											}
										}
									}
								}
								((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
								if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
								{
									((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
									continue;
								}
								long _5_AL4_switch_98_ = -1;
								string _6_s = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
								// Appending "\0" gives an empty string a first character that
								// matches no case, leaving the code at -1, so it is compiled as a
								// statement.
								switch ((_6_s + "\0")[0])
								{
									
									case '.': 
										if (_6_s.Equals("."))
											_5_AL4_switch_98_ = 0;
										break;
									
									case ';': 
										if (_6_s.Equals(";"))
											_5_AL4_switch_98_ = 1;
										break;
									
									case '-': 
										if (_6_s.Equals("-"))
											_5_AL4_switch_98_ = 4;
										break;
									
									case 'E': 
										if (_6_s.Equals("E"))
											_5_AL4_switch_98_ = 5;
										break;
									
									case 'e': 
										if (_6_s.Equals("e"))
											_5_AL4_switch_98_ = 6;
										break;
									
									case '[': 
										if (_6_s.Equals("["))
											_5_AL4_switch_98_ = 1;
										break;
									
									case '{': 
										if (_6_s.Equals("{"))
											_5_AL4_switch_98_ = 2;
										break;
									
									case '}': 
										if (_6_s.Equals("}"))
											_5_AL4_switch_98_ = 3;
										break;
									}
								bool _7_block_end = false;
								switch ((int) _5_AL4_switch_98_)
								{
									
									case 0: 
										if (!((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(".."))
											_7_block_end = true;
										break;
									
									// ';' and '[' end the block and record the parser position in
									// F_ident_pos for the caller.
									case 1: 
										((C_Fun) THIS.hard_link.Obj.write).F_ident_pos = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
										_7_block_end = true;
										break;
									
									case 2: 
										if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("{{"))
											_7_block_end = true;
										break;
									
									case 4: 
										// '-' ends the block only for "-->", and only when the
										// line has a '>' after position 0.
										if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line).IndexOf(">") > 0 && ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("-->"))
											_7_block_end = true;
										break;
									
									case 5: 
										if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("ELSE") || ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("END"))
											_7_block_end = true;
										break;
									
									case 6: 
										if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("else") || ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("end"))
											_7_block_end = true;
										break;
									
									case 3: 
										_7_block_end = true;
										break;
									}
								if (_7_block_end)
									break;
								((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = X_count_simple;
								((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_block = X_count_block;
								// The running counts go to M_compile_single_statement through the
								// fields, and the updated values are read back afterwards. A true
								// result means that statement finished the whole block.
								X_Whole_block_compiled = THIS.Do.M_compile_single_statement(X_Block, X_count_simple, X_count_block);
								((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_statements = ((C_Fun) THIS.hard_link.Obj).F_count_compiled_statements + 1;
								X_count_simple = ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple;
								X_count_block = ((C_Fun) THIS.hard_link.Obj).F_count_compiled_block;
								((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = 0;
								((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_block = 0;
								if (X_Whole_block_compiled)
									break;
							}
							if (THIS.Do.M_calc_nesting_level() > 3 && !((C_Fun) THIS.hard_link.Obj).F_Compiling_debug)
							{
								// Deeper than 3 levels is reported unless it is exactly level 4
								// holding no block statements and at most one simple statement.
								if (THIS.Do.M_calc_nesting_level() != 4 || X_count_block != 0 || X_count_simple > 1)
								{
									for (int _7_count = ((C_Fun) THIS.hard_link.Obj).F_Nesting.Count, _8_i = 0; _8_i < _7_count; _8_i++)
									{
										AL4_object.Object_assign_hard(ref X_A_i, ((C_Fun) THIS.hard_link.Obj).F_Nesting.get_obj(_8_i).Obj);
										if ((AL4_system.global_activity_counter -= 1) < 0)
											AL4_system.check_long_operation();
										// Lists the 1-based lines of nesting entries with work 12
										// or 8.
										if (AL4_system.ArrayContains(new byte[]{12, 8}, ((C_Statement) X_A_i.Obj).F_Work))
											X_sRest_comma += AL4_system.Str(((C_Statement) X_A_i.Obj).F_Line + 1) + ", ";
									}
									if (!((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Not_restrict_nesting)
									{
										// The end index Length-3 drops the trailing ", "
										// (Substring's end is inclusive, as at 339).
										X_cx = " (in lines: " + AL4_system.Substring(X_sRest_comma, 0, X_sRest_comma.Length - 1 - 2) + ")";
										((C_Type) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Detect_bad("More then 3 nesting levels of work statements" + X_cx);
									}
								}
							}
							// NATIVE is an error unless modifier flag 2 is set, and even then only
							// allowed at the top block level; the else belongs to the inner if.
							if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("NATIVE"))
								if (!((C_Fun) THIS.hard_link.Obj).F_Modifiers.get_bool(2))
									((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[124 + C_Fun.First_localize_item_C_Fun] + ": " + THIS.Do.M_Whole_name());
								else
									if (((C_Fun) THIS.hard_link.Obj).F_Current_level > 1)
									((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[125 + C_Fun.First_localize_item_C_Fun]);
							// In debug compilation the amount checks are skipped, as is the
							// nesting check above.
							if (!((C_Fun) THIS.hard_link.Obj).F_Compiling_debug)
							{
								THIS.Do.M_check_amount_simple(X_count_simple);
								THIS.Do.M_check_amount_block(X_count_block);
							}
							THIS.Do.M_check_assertions(X_Block);
						}
						finally
						{
							((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_block = _2_avail_block_bak;
						}
					}
					finally
					{
						((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = _1_avail_simple_bak;
					}
				}
				finally
				{
					((C_Fun) THIS.hard_link.Obj.write).F_Current_level = _0_level_bak;
				}
			}
			catch (TooDeepRecursionException _0__ex)
			{
				
				AL4_system.Any_exception(_0__ex);
				// The exception is rethrown while nested and swallowed at the outermost level.
				if (AL4_system.Recursion_counter > 1)
					throw ;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				X_A_i.Ref_dec_hard();
			}
		}
	}
}
