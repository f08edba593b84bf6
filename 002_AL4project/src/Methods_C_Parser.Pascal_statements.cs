/*
 * Converts Pascal statements into AL4 text, writing each result into the output list F_r at the
 * same index as the current source line F_Line. M_pascal_block_code_2 walks source lines until one
 * of two end tokens, handling conditional-compile directives and passing each statement to
 * M_pascal_statement. M_pascal_statement picks a handler by leading keyword and falls back to
 * M_pascal_simple_statement, while M_pascal_if handles if/then/else. Nested constructs recurse
 * through these methods, widening the shared F_indent by four spaces per level and restoring it in
 * finally blocks. AL4_system.Recursion_counter limits recursion depth and is kept balanced by each
 * guarded method.
 */
using AL4;

namespace AL4_project {
	public partial class Methods_C_Parser : Methods_C_Text_parser {
		/// <summary>
		/// Parses statements until the token X_End1 or X_End2 is met and returns whichever matched,
		/// or an empty string if the source runs out first or recursion becomes too deep.
		/// </summary>
		public virtual string M_pascal_block_code_2(string X_End1, string X_End2) {
			// This check sits outside the try, so the exception goes to the caller before the
			// counter is raised, and the finally below never decrements a count that was not
			// taken.
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			string v_Ending = "";
			// Directive state: 0 is plain code, 1 is inside "ifdef al4" (parsed normally), 2 is
			// inside "ifdef al4code" (copied verbatim), and -1 is the skipped else branch of
			// either.
			long state = 0;
			long I = 0;
			try {
				string v_old_Indent = ((C_Parser)THIS.hard_link.Obj).F_indent;
				try {
					((C_Parser)THIS.hard_link.Obj.write).F_indent = ((C_Parser)THIS.hard_link.Obj).F_indent + "    ";
					state = 0;
					I = ((C_Parser)THIS.hard_link.Obj).F_Line;
					long FORLIMIT = ((C_Parser)THIS.hard_link.Obj).F_Source.Count;
					for (; I < FORLIMIT; I++) {
						// Decrements the shared activity counter each pass and checks for a long
						// operation once it goes below zero.
						if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {
							AL4_system.check_long_operation();
						}
						if (THIS.Do.M_End_of_line()) {
							THIS.Do.M_Fin();
						}
						// A directive is consumed only when the state allows it: both ifdefs only
						// from state 0, else only from states 1 or 2, and endif from any non-zero
						// state.
						if (state == 0 && THIS.Do.M_Symbol("(*$ifdef al4*)")) {
							state = 1;
						}
						else {
							if (state == 0 && THIS.Do.M_Symbol("(*$ifdef al4code*)")) {
								state = 2;
							}
							else {
								if (state > 0 && THIS.Do.M_Symbol("(*$else*)")) {
									state = -1;
								}
								else {
									if (state != 0 && THIS.Do.M_Symbol("(*$endif*)")) {
										state = 0;
									}
								}
							}
						}
						if (!THIS.Do.M_End_of_line()) {
							// In al4code sections the source line is copied unchanged into the
							// output, and F_Pos moves past the line's last character so the line
							// is treated as consumed.
							if (state == 2) {
								((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line));
								((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last()+1;
							}
							else {
								// A line that still starts with "(*$" is left untouched in this
								// pass.
								if (!THIS.Do.M_Next_symbol("(*$")) {
									// Lines in the else branch of a directive are skipped by
									// jumping F_Pos past their end.
									if (state < 0) {
										((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last()+1;
									}
									else {
										// The end tokens are checked before statement parsing, so
										// "end" or "until" closes the block rather than being read
										// as a statement.
										if (THIS.Do.M_token(X_End1)) {
											v_Ending = X_End1;
											return v_Ending;
										}
										else {
											if (THIS.Do.M_token(X_End2)) {
												v_Ending = X_End2;
												return v_Ending;
											}
											else {
												// Text starting with "{@--" is a comment marker; it
												// goes to M_pascal_statement but needs no ";" or
												// line end after it.
												if (THIS.Do.M_Next_symbol("{@--")) {
													THIS.Do.M_pascal_statement();
												}
												else {
													// After a statement, a ";" or the end of the line
													// moves on to the next line through M_Fin.
													THIS.Do.M_pascal_statement();
													if (THIS.Do.M_Symbol(";")) {
														THIS.Do.M_Fin();
													}
													else if (THIS.Do.M_End_of_line()) {
														THIS.Do.M_Fin();
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				finally {
					((C_Parser)THIS.hard_link.Obj.write).F_indent = v_old_Indent;
				}
				// Reached when the loop runs out of passes without meeting either end token.
				return v_Ending;
			}
			catch (TooDeepRecursionException e) {
				// The error is reported at each level, but it is rethrown while outer guarded
				// calls remain, so only the outermost level swallows it and returns an empty
				// ending.
				AL4_system.Any_exception(e);
				if (AL4_system.Recursion_counter > 1) {
					throw;
				}
				return "";
			}
			finally {
				AL4_system.Recursion_counter--;
			}
		}

		/// <summary>
		/// Chooses a handler by the statement's first keyword; "begin" opens a nested block closed
		/// by "end", and anything not recognised is parsed as a simple statement.
		/// </summary>
		public virtual void M_pascal_statement() {
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			string v_s = "";
			try {
				try {
					if (THIS.Do.M_token("begin")) {
						THIS.Do.M_pascal_block_code("end");
					}
					else {
						if (THIS.Do.M_token("if")) {
							THIS.Do.M_pascal_if();
						}
						else {
							if (THIS.Do.M_token("case")) {
								THIS.Do.M_pascal_case();
							}
							else {
								if (THIS.Do.M_token("for")) {
									THIS.Do.M_pascal_for();
								}
								else {
									if (THIS.Do.M_token("while")) {
										THIS.Do.M_pascal_while();
									}
									else {
										if (THIS.Do.M_token("do")) {
											THIS.Do.M_pascal_do_while();
										}
										else {
											if (THIS.Do.M_token("repeat")) {
												THIS.Do.M_pascal_repeat_until();
											}
											else {
												if (THIS.Do.M_token("with")) {
													// "with" statements are not converted; a localized
													// error message is raised instead.
													THIS.Do.M_Err(AL4_system.Localize_str[54 + C_Parser.First_localize_item_C_Parser]);
												}
												else {
													if (THIS.Do.M_token("try")) {
														THIS.Do.M_pascal_try();
													}
													else {
														// For "{@--" the text between the next pair of
														// single quotes is taken and written to the output
														// as "-- 'text'", and then the closing "}" is
														// required.
														if (THIS.Do.M_Symbol("{@--")) {
															THIS.Do.M_Skip_to("'");
															THIS.Do.M_Wait("'");
															v_s = THIS.Do.M_Skip_to("'");
															THIS.Do.M_Wait("'");
															((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+"-- '"+v_s+"'");
															THIS.Do.M_Wait("}");
														}
														else {
															THIS.Do.M_pascal_simple_statement();
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				catch (TooDeepRecursionException e) {
					// Same recursion handling as in M_pascal_block_code_2: report, rethrow while
					// nested, return quietly at the outermost level.
					AL4_system.Any_exception(e);
					if (AL4_system.Recursion_counter > 1) {
						throw;
					}
					return;
				}
			}
			finally {
				AL4_system.Recursion_counter--;
			}
		}

		/// <summary>
		/// Converts exit, break, continue, procedure-style calls and ":=" assignments into AL4
		/// text, with special forms for inc, dec, object freeing and push/pop blocks.
		/// </summary>
		public virtual void M_pascal_simple_statement() {
			string v_Src = "";
			bool w_Skipsemicolon = false;
			string v_s = "";
			DynAStr w_a = new DynAStr();
			string w_s = "";
			string v_Ret = "";
			try {
				// The "{@none=}" marker stands in for a target expression and yields the text
				// NONE.
				if (THIS.Do.M_Symbol("{@none=}")) {
					v_Src = "NONE";
				}
				else {
					if (THIS.Do.M_token("exit")) {
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+"==>");
						return;
					}
					else {
						// break and continue name the innermost loop, which is the last entry of
						// F_for_nesting.
						if (THIS.Do.M_token("break")) {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+"BREAK "+((C_Parser)THIS.hard_link.Obj).F_for_nesting.get_str(((C_Parser)THIS.hard_link.Obj).F_for_nesting.Count-1));
							return;
						}
						else {
							if (THIS.Do.M_token("continue")) {
								((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+"CONTINUE "+((C_Parser)THIS.hard_link.Obj).F_for_nesting.get_str(((C_Parser)THIS.hard_link.Obj).F_for_nesting.Count-1));
								return;
							}
							else {
								// F_in_left_side is set only while the target expression is
								// scanned, and the finally restores the previous value even if
								// scanning throws.
								bool was_in_left_side = ((C_Parser)THIS.hard_link.Obj).F_in_left_side;
								try {
									((C_Parser)THIS.hard_link.Obj.write).F_in_left_side = true;
									v_Src = THIS.Do.M_scan_expression();
								}
								finally {
									((C_Parser)THIS.hard_link.Obj.write).F_in_left_side = was_in_left_side;
								}
							}
						}
					}
				}
				// The statement has no ":=" part when it is followed by ";", "else", "end" or the
				// end of the line; otherwise it is read as an assignment below.
				w_Skipsemicolon = THIS.Do.M_Next_symbol(";");
				w_Skipsemicolon = w_Skipsemicolon || THIS.Do.M_Next_token("else");
				w_Skipsemicolon = w_Skipsemicolon || THIS.Do.M_Next_token("end");
				w_Skipsemicolon = w_Skipsemicolon || THIS.Do.M_End_of_line();
				if (w_Skipsemicolon) {
					// A bare "inherited" becomes BASE, except inside a constructor or destructor,
					// where nothing is written.
					if ("inherited".Equals(v_Src)) {
						if (!((C_Parser)THIS.hard_link.Obj).F_in_construct && !((C_Parser)THIS.hard_link.Obj).F_in_destruct) {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+"BASE");
						}
					}
					else if (C_String_functions.M_Starting(v_Src, "inc(")) {
						// Takes the text between "inc(" and the closing parenthesis; for example
						// "inc(i)" becomes "i += 1" and "inc(i,2)" becomes "i += 2".
						v_s = AL4_system.Substring(v_Src,"inc(".Length, v_Src.Length-1-1);
						// Empties the work array before the argument list is split into it.
						w_a.Delete_range(0, 2147483647);
						C_String_functions.M_Split(w_a, v_s, ",");
						// With no second argument the whole inner text is the target and the step
						// is 1.
						if ("".Equals(w_a.get_str(1))) {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_s+" += 1");
						}
						else {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+w_a.get_str(0)+" += "+w_a.get_str(1));
						}
					}
					else if (C_String_functions.M_Starting(v_Src, "dec(")) {
						// The "inc(" length is used here as well; it matches because "dec(" is
						// also four characters long.
						v_s = AL4_system.Substring(v_Src,"inc(".Length, v_Src.Length-1-1);
						C_String_functions.M_Split(w_a, v_s, ",");
						if ("".Equals(w_a.get_str(1))) {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_s+" -= 1");
						}
						else {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+w_a.get_str(0)+" -= "+w_a.get_str(1));
						}
					}
					else if (C_String_functions.M_Starting(v_Src, "freeandnil(") || C_String_functions.M_Starting(v_Src, "free_and_nil(")) {
						// The argument inside the parentheses is the object being freed; a
						// following "{@clear}" marker turns the result into a Clear call instead
						// of assigning NONE.
						v_s = AL4_system.Substring(v_Src,v_Src.IndexOf("(")+1, v_Src.Length-1-1);
						if (THIS.Do.M_Symbol("{@clear}")) {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_s+".Clear();");
						}
						else {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_s+" = NONE");
						}
					}
					else if (C_String_functions.M_Ending(v_Src, ".free")) {
						// "x.free" is handled the same way as freeandnil(x), with x taken from
						// before the ".free" suffix.
						v_s = C_String_functions.M_Remove_ending(v_Src, ".free");
						if (THIS.Do.M_Symbol("{@clear}")) {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_s+".Clear();");
						}
						else {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_s+" = NONE");
						}
					}
					else if (!((C_Parser)THIS.hard_link.Obj).F_delphi2al4 || !C_String_functions.M_Starting(v_Src, "push(")) {
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_Src);
					}
					else if (C_String_functions.M_Starting(v_Src, "push(")) {
						// With F_delphi2al4 set, "push(name[, value])" starts a PUSH block; name
						// is the text before the first comma and value the text after it, up to
						// the closing parenthesis.
						v_s = AL4_system.Substring(v_Src,v_Src.IndexOf("(")+1, v_Src.Length-1-1);
						w_s = "";
						if (",".Length > 0 && v_s.IndexOf(",") >= 0) {
							v_s = AL4_system.Substring(v_s, 0, v_s.IndexOf(",")-1);
							w_s = AL4_system.Substring(v_Src,v_Src.IndexOf(",")+1, v_Src.Length-1-1);
						}
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_indent+"PUSH "+v_s);
						// This set_str call replaces the output line instead of appending to it;
						// the value part and the trailing colon are then appended.
						if (!"".Equals(w_s)) {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+" = "+w_s);
						}
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+" :");
						// The rest of the pattern must follow in this order: ";", "try", a block
						// ending in "finally", then "pop(name);" with the same name, and finally
						// "end", with ";" closing the PUSH block.
						THIS.Do.M_Wait(";");
						THIS.Do.M_Fin();
						THIS.Do.M_Wait("try");
						THIS.Do.M_pascal_block_code("finally");
						THIS.Do.M_Wait("pop");
						THIS.Do.M_Wait("(");
						THIS.Do.M_Wait(v_s);
						THIS.Do.M_Wait(")");
						THIS.Do.M_Wait(";");
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+";");
						THIS.Do.M_Wait("end");
					}
				}
				else {
					if (THIS.Do.M_End_of_line()) {
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_Src);
					}
					else {
						// The value of an assignment may begin on the next line, which M_Fin moves
						// to.
						THIS.Do.M_Wait(":=");
						if (THIS.Do.M_End_of_line()) {
							THIS.Do.M_Fin();
						}
						v_Ret = THIS.Do.M_scan_expression();
						// When F_from_kol is set, assigning newlist or newstrlist becomes a Clear
						// on the target.
						if (((C_Parser)THIS.hard_link.Obj).F_from_kol && "newlist".Equals(v_Ret)) {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_Src+".Clear");
						}
						else {
							if (((C_Parser)THIS.hard_link.Obj).F_from_kol && "newstrlist".Equals(v_Ret)) {
								((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_Src+".Clear");
							}
							else {
								// A value of exactly ".Clear" is attached straight to the target,
								// with no "=".
								if (".Clear".Equals(v_Ret)) {
									((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_Src+v_Ret);
								}
								else if (C_String_functions.M_Ending(v_Ret, ".create")) {
									// "T.create" assignments: tlist and tstringlist become
									// "x[].Clear"; any other type name goes through M_type_convert
									// and is written as "x = Type".
									v_Ret = C_String_functions.M_Remove_ending(v_Ret, ".create");
									if ("tlist".Equals(v_Ret)) {
										((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_Src+"[].Clear");
									}
									else if ("tstringlist".Equals(v_Ret)) {
										((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_Src+"[].Clear");
									}
									else {
										v_Ret = THIS.Do.M_type_convert(v_Ret);
										((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_Src+" = "+v_Ret);
									}
								}
								else {
									((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+v_Src+" = "+v_Ret);
								}
							}
						}
					}
				}
			}
			finally {
				// The work array is emptied on every exit path, including the early returns for
				// exit, break and continue.
				w_a.Clear();
			}
		}

		/// <summary>
		/// Writes "CASE cond ? then-part" followed by any "ELSE" parts and a closing ";", indenting
		/// each branch by four more spaces.
		/// </summary>
		public virtual void M_pascal_if() {
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			long v_Start_of_if = 0;
			string v_If_cond_scan = "";
			string v_If_cond_convert = "";
			long A_nesting = 0;
			long I = 0;
			string v_s = "";
			try {
				try {
					// The line where the if starts is kept so that its placeholder can be
					// rewritten after all branches have been parsed.
					v_Start_of_if = ((C_Parser)THIS.hard_link.Obj).F_Line;
					// The condition is first written as "CASE ? [cond] ? " so that the text after
					// "] ?" can be found again later.
					v_If_cond_scan = THIS.Do.M_scan_expression();
					v_If_cond_convert = v_If_cond_scan;
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)v_Start_of_if, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)v_Start_of_if)+((C_Parser)THIS.hard_link.Obj).F_indent+"CASE ? ["+v_If_cond_scan+"] ? ");
					THIS.Do.M_Wait("then");
					if (THIS.Do.M_End_of_line()) {
						THIS.Do.M_Fin();
					}
					// The then-branch is parsed with a wider indent; the finally restores the
					// indent even if parsing throws.
					string v_old_Indent = ((C_Parser)THIS.hard_link.Obj).F_indent;
					try {
						((C_Parser)THIS.hard_link.Obj.write).F_indent = ((C_Parser)THIS.hard_link.Obj).F_indent + "    ";
						THIS.Do.M_pascal_statement();
					}
					finally {
						((C_Parser)THIS.hard_link.Obj.write).F_indent = v_old_Indent;
					}
					// A_nesting counts the else branches this call consumed; the loop ends at the
					// first token that is not "else".
					A_nesting = 0;
					I = ((C_Parser)THIS.hard_link.Obj).F_Line;
					long FORLIMIT = ((C_Parser)THIS.hard_link.Obj).F_Source.Count;
					for (; I < FORLIMIT; I++) {
						if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {
							AL4_system.check_long_operation();
						}
						if (THIS.Do.M_End_of_line()) {
							THIS.Do.M_Fin();
						}
						if (!THIS.Do.M_token("else")) {
							break;
						}
						A_nesting = A_nesting+1;
						// ELSE starts on a new output line unless the current one is blank.
						if (!"".Equals(C_String_functions.M_Trim(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)))) {
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+'\r'+'\n');
						}
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+((C_Parser)THIS.hard_link.Obj).F_indent+"ELSE ");
						if (THIS.Do.M_End_of_line()) {
							THIS.Do.M_Fin();
						}
						string v_old_Indent_2 = ((C_Parser)THIS.hard_link.Obj).F_indent;
						try {
							((C_Parser)THIS.hard_link.Obj.write).F_indent = ((C_Parser)THIS.hard_link.Obj).F_indent + "    ";
							THIS.Do.M_pascal_statement();
						}
						finally {
							((C_Parser)THIS.hard_link.Obj.write).F_indent = v_old_Indent_2;
						}
					}
					// Closes the construct: an empty line gets just the indented ";", a line
					// already ending in ";" gets the new ";" on its own line, and any other line
					// gets " ;" appended.
					if ("".Equals(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line))) {
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_indent+";");
					}
					else if (C_String_functions.M_Ending(C_String_functions.M_TrimR(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)), ";")) {
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+'\r'+'\n'+((C_Parser)THIS.hard_link.Obj).F_indent+";");
					}
					else {
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)+" ;");
					}
					// With at most one else, the start line is rebuilt without the brackets; for
					// example "CASE ? [a > b] ? x = 1" becomes "CASE a > b ?  x = 1", and anything
					// before the placeholder on that line is replaced.
					if (A_nesting <= 1) {
						v_s = AL4_system.Substring(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)v_Start_of_if),((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)v_Start_of_if).IndexOf("] ?")+3, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)v_Start_of_if).Length-1);
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)v_Start_of_if, ((C_Parser)THIS.hard_link.Obj).F_indent+"CASE "+v_If_cond_convert+" ? "+v_s);
					}
				}
				catch (TooDeepRecursionException e) {
					AL4_system.Any_exception(e);
					if (AL4_system.Recursion_counter > 1) {
						throw;
					}
					return;
				}
			}
			finally {
				AL4_system.Recursion_counter--;
			}
		}
	}
}
