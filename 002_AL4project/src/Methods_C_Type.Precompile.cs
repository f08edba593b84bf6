/***************** Methods of C_Type *******************/

using AL4;
using System;

namespace AL4_project
{
	public partial class Methods_C_Type : Methods_AL4_object
	{
		/// <summary>
		/// Precompiles this type's header and member declarations. The compiler's current class
		/// points at this type for the whole run and is restored afterwards. The base type is
		/// precompiled first. The return value is true only when the base precompile returned true
		/// or this type was already mid-precompile on entry.
		/// </summary>
		public virtual bool M_Precompile()
		{
			// A shared depth counter guards against runaway recursion through base types; the
			// finally block at the end always decrements it.
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			else
			{
				AL4_system.Recursion_counter++;
			}
			bool M_Precompile_result = false;
			long errors = 0L;
			bool first_comment = false;
			long i = 0L;
			string sym = "";
			bool ending_exists = false;

			try
			{
				Ref_obj save_current_class_ = null;
				// The compiler's current class is saved here so the finally block below can
				// restore it even when an exception escapes.
				save_current_class_ = C_Type.NoneObj_C_Type.hard_link;
				AL4_object.Object_assign_hard(ref save_current_class_, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_class.Obj);

				try
				{
					AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, THIS.hard_link.Obj);

					// Base types are precompiled before derived ones; a true result from the base
					// stops this type's own precompile.
					if (!AL4_system.Is_none(THIS.F_Base_) && !((C_Type)(THIS.F_Base_.Obj)).F_Is_precompiled)
					{
						M_Precompile_result = ((C_Type)(THIS.F_Base_.Obj)).Do.M_Precompile();
						if (M_Precompile_result)
						{
							return M_Precompile_result;
						}
					}

					// An already precompiled type is skipped and returns false, so repeated calls
					// are cheap.
					if (THIS.F_Is_precompiled)
					{
						return M_Precompile_result;
					}

					// Re-entering while the flag is still set marks the result true; the flag is
					// set just below and restored from Compare_ in the finally block.
					if (THIS.F_precompiling)
					{
						M_Precompile_result = true;
					}

					((C_Type)(THIS.write)).F_Is_precompiled = true;

					bool Compare_ = false;
					Compare_ = THIS.F_precompiling;
					// The counter is rounded up to a multiple of 1000, so each type starts a fresh
					// block, e.g. 1234 + 999 = 2233, minus 233 gives 2000, while an exact 2000
					// stays 2000.
					try
					{
						((C_Type)(THIS.write)).F_precompiling = true;
						((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Total_fun = ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Total_fun + 999L;
						((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Total_fun = ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Total_fun - AL4_system.Safe_rest((int)((C_Compiler)(THIS.Do.M_comp().Obj)).F_Total_fun, 1000);

						if (((C_Compiler)(THIS.Do.M_comp().Obj)).F_Verbose)
						{
							AL4_system.Write(AL4_system.Localize_str[29 + C_Type.First_localize_item_C_Type] + ": " + THIS.F_Names.get_str((int)(THIS.F_Names.Count - 1L)) + " (" + ((C_Type)(((C_Parser)(THIS.F_Parse.Obj)).F_Class_.Obj)).F_Path + ")" + (char)(13) + (char)(10));
						}

						// Despite its name, errors counts consecutive variable declarations with
						// no block comment or function between them; more than seven triggers a
						// warning.
						errors = 0L;
						// A positive continuation line resumes scanning at a saved line and
						// position instead of where the parser currently stands.
						if (THIS.F_Line_continue > 0L)
						{
							((C_Parser)(THIS.F_Parse.Obj.write)).F_Line = THIS.F_Line_continue;
							((C_Parser)(THIS.F_Parse.Obj.write)).F_Pos = THIS.F_Pos_cont;
						}

						if (((C_Parser)(THIS.F_Parse.Obj)).Do.M_Symbol("BASE"))
						{
							THIS.Do.M_precompile_base();
						}
						else if (((C_Parser)(THIS.F_Parse.Obj)).Do.M_Next_symbol("IMPORT"))
						{
							THIS.Do.M_Handle_import();
						}

						if (((C_Parser)(THIS.F_Parse.Obj)).F_Line == 0L && ((C_Parser)(THIS.F_Parse.Obj)).F_Pos == 0L)
						{
							first_comment = true;
						}

						i = ((C_Parser)(THIS.F_Parse.Obj)).F_Line;
						// Each iteration handles one statement. Member handlers move the parser
						// themselves, and the default branch skips a line.
						for (; i < ((C_Parser)(THIS.F_Parse.Obj)).F_Source.Count + 1L; i++)
						{
							if (--AL4_system.global_activity_counter < 0)
							{
								AL4_system.check_long_operation();
							}

							((C_Parser)(THIS.F_Parse.Obj)).Do.M_Skip_sp();
							if (((C_Parser)(THIS.F_Parse.Obj)).Do.M_End_of_line())
							{
								((C_Parser)(THIS.F_Parse.Obj)).Do.M_Fin();
							}
							else
							{
								switch (((C_Parser)(THIS.F_Parse.Obj)).Do.M_Next_char())
								{
								// A statement that opens with a brace is a variable of a named
								// type.
								case "{":
									THIS.Do.M_precompile_var(((C_Parser)(THIS.F_Parse.Obj)).Do.M_Scan_type());
									errors++;
									continue;
								// A block comment ends any run of variables and clears the last
								// function and variable remembered for attaching later text.
								case "-":
									if (errors > 7L)
									{
										THIS.Do.M_warn(AL4_system.Localize_str[30 + C_Type.First_localize_item_C_Type]);
									}
									((C_Parser)(THIS.F_Parse.Obj)).Do.M_Skip_block_comment(THIS.F_all_comment);
									errors = 0L;
									AL4_object.Object_assign_hard(ref ((C_Type)(THIS.write)).F_Last_fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
									AL4_object.Object_assign_hard(ref ((C_Type)(THIS.write)).F_Last_var, C_Var.NoneObj_C_Var.hard_link.Obj);
									continue;
								}

								sym = ((C_Parser)(THIS.F_Parse.Obj)).Do.M_Ident();
								// An all-lowercase identifier is uppercased so lowercase keywords
								// match; mixed-case words stay as written and fall to the default
								// error.
								if (sym.Equals(C_String_functions.M_Lower(sym)))
								{
									sym = C_String_functions.M_Upper(sym);
								}

								if (first_comment)
								{
									// Header lines such as CLASS or BASE are skipped only while
									// still at the top of the file; the flag clears at the first
									// other statement.
									if (AL4_system.ArrayContains(new string[] { "CLASS", "BASE", "IMPORT", "DEBUG", "FRIENDS" }, sym))
									{
										((C_Parser)(THIS.F_Parse.Obj.write)).F_Line = ((C_Parser)(THIS.F_Parse.Obj)).F_Line + 1L;
										((C_Parser)(THIS.F_Parse.Obj.write)).F_Pos = 0L;
										continue;
									}
								}
								first_comment = false;

								switch (sym)
								{
								case "CONST":
								case "CONSTANT":
									THIS.Do.M_precompile_const();
									break;
								case "TEST":
									THIS.Do.M_precompile_test();
									break;
								case "ENUM":
								case "ENUMERATION":
									THIS.Do.M_precompile_enum();
									break;
								case "STRUCTURE":
									THIS.Do.M_precompile_structure();
									break;
								// Function declarations reset the variable run because they
								// separate groups of fields.
								case "FUN":
								case "FUNCTION":
								case "METHOD":
									THIS.Do.M_precompile_fun(sym);
									errors = 0L;
									break;
								case "OVERRIDE":
									THIS.Do.M_precompile_override();
									errors = 0L;
									break;
								case "CONSTRUCT":
								case "CONSTRUCTION":
									THIS.Do.M_precompile_construct();
									break;
								case "DESTRUCT":
								case "DESTRUCTION":
									THIS.Do.M_precompile_destruct();
									break;
								case "OPERATOR":
									THIS.Do.M_precompile_operator();
									break;
								case "BOOL":
									THIS.Do.M_precompile_var("{bool}");
									errors++;
									break;
								case "BYTE":
									THIS.Do.M_precompile_var("{byte}");
									errors++;
									break;
								case "INT":
								case "REAL":
								case "STR":
									THIS.Do.M_precompile_var(sym);
									errors++;
									break;
								case "NATIVE":
									THIS.Do.M_precompile_native();
									break;
								case "TODO":
									THIS.Do.M_precompile_todo();
									break;
								case "TABLE":
									THIS.Do.M_precompile_table();
									break;
								// END counts as the closing marker only when nothing but
								// whitespace follows it on the line; otherwise the line is
								// finished and scanning continues.
								case "END":
									if ("".Equals(C_String_functions.M_Trim(((C_Parser)(THIS.F_Parse.Obj)).Do.M_Rest_of_line())))
									{
										((C_Parser)(THIS.F_Parse.Obj.write)).F_Line = ((C_Parser)(THIS.F_Parse.Obj)).F_Line + 1L;
										((C_Parser)(THIS.F_Parse.Obj.write)).F_Pos = 0L;
										ending_exists = true;

										// Collecting the ending leaves the parser line changed, so
										// it is restored before the history is precompiled from
										// the line after END.
										long tmp_line = ((C_Parser)(THIS.F_Parse.Obj)).F_Line;
										try
										{
											THIS.Do.M_collect_Ending();
										}
										finally
										{
											((C_Parser)(THIS.F_Parse.Obj.write)).F_Line = tmp_line;
										}

										THIS.Do.M_precompile_history();
									}
									else
									{
										((C_Parser)(THIS.F_Parse.Obj)).Do.M_Fin();
									}
									break;
								default:
									// An unknown keyword is reported and its line skipped, so one
									// bad line does not stop the rest of the type.
									THIS.Do.M_err(AL4_system.Localize_str[31 + C_Type.First_localize_item_C_Type] + ": " + sym + " " + AL4_system.Localize_str[32 + C_Type.First_localize_item_C_Type]);
									((C_Parser)(THIS.F_Parse.Obj.write)).F_Line = ((C_Parser)(THIS.F_Parse.Obj)).F_Line + 1L;
									break;
								}

								if (ending_exists)
								{
									// Nothing after the ending block is scanned as declarations.
									break;
								}

								// Only functions and plain variables keep the last function and
								// variable references; any other statement clears them.
								if (!AL4_system.ArrayContains(new string[] { "FUN", "FUNCTION", "METHOD", "OVERRIDE", "BOOL", "BYTE", "INT", "REAL", "STR" }, sym))
								{
									AL4_object.Object_assign_hard(ref ((C_Type)(THIS.write)).F_Last_fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
									AL4_object.Object_assign_hard(ref ((C_Type)(THIS.write)).F_Last_var, C_Var.NoneObj_C_Var.hard_link.Obj);
								}
							}
						}

					}
					finally
					{
						((C_Type)(THIS.write)).F_precompiling = Compare_;
					}

					// A type without an END line is reported as an error.
					if (!ending_exists)
					{
						THIS.Do.M_err(AL4_system.Localize_str[33 + C_Type.First_localize_item_C_Type]);
					}

					// A trailing run of more than seven variables is warned about, as the block
					// comment check does inside the loop.
					if (errors > 7L)
					{
						THIS.Do.M_warn(AL4_system.Localize_str[34 + C_Type.First_localize_item_C_Type]);
					}

				}
				finally
				{
					AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, save_current_class_.Obj);
				}

				return M_Precompile_result;
			}
			catch (TooDeepRecursionException TooDeep_exc)
			{
				// The exception is rethrown only at nested depths, so the outermost call reports
				// it and returns false.
				AL4_system.Any_exception(TooDeep_exc);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
			}
		}

		/// <summary>
		/// Appends the method to F_Method and also inserts it into F_Sorted_method, ordered by the
		/// lowercased first character of its first name.
		/// </summary>
		public virtual void M_Add_method(Ref_obj X_F)
		{
			string nm0 = "";
			long pos = 0L;
			long i = 0L;
			string sv = "";

			try
			{
				((C_Type)(THIS.write)).F_Method.Add(X_F);
				((C_Fun)(X_F.Obj)).Do.M_Provide_names_lowered();
				nm0 = C_String_functions.M_Lower(AL4_system.Single_symbol(((C_Fun)(X_F.Obj)).F_Names_low.get_str(0), 0));
				// Lists with more than ten entries use the search helper; shorter ones use the
				// linear scan below.
				if (THIS.F_Sorted_method.Count > 10L)
				{
					pos = THIS.Do.M_find_first_method_starting(nm0, false);
				}
				else
				{
					// The default position is the end, used when no existing method's first
					// character is at or after the new one.
					pos = THIS.F_Sorted_method.Count;
					i = 0L;
					for (; i < THIS.F_Sorted_method.Count - 1L + 1L; i++)
					{
						if (--AL4_system.global_activity_counter < 0)
						{
							AL4_system.check_long_operation();
						}

						// Only the first character is compared, e.g. with existing first
						// characters a, c and d, a new name starting with b gets position 1.
						sv = C_String_functions.M_Lower(AL4_system.Single_symbol(((C_Fun)(THIS.F_Sorted_method.get_obj((int)(i)).Obj)).F_Names.get_str(0), 0));
						if (sv.CompareTo(nm0) >= 0)
						{
							pos = i;
							break;
						}
					}
				}

				THIS.F_Sorted_method.Insert((int)pos, X_F);
			}
			catch (OutOfMemoryException OutOfMemory_exc)
			{
				AL4_system.Any_exception(OutOfMemory_exc);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Copies every source line from the parser's current line to the end into F_Ending_lines.
		/// It then strips trailing carriage returns and line feeds from each line and drops blank
		/// lines at the tail.
		/// </summary>
		public virtual void M_collect_Ending()
		{
			long i = 0L;
			string line = "";

			try
			{
				i = ((C_Parser)(THIS.F_Parse.Obj)).F_Line;
				for (; i < ((C_Parser)(THIS.F_Parse.Obj)).F_Source.Count - 1L + 1L; i++)
				{
					if (--AL4_system.global_activity_counter < 0)
					{
						AL4_system.check_long_operation();
					}

					((C_Type)(THIS.write)).F_Ending_lines.Add(((C_Parser)(THIS.F_Parse.Obj)).F_Source.get_str((int)(i)));
				}

				int ln = 0;
				int count = THIS.F_Ending_lines.Count;
				for (ln = 0; ln < count; ln++)
				{
					line = THIS.F_Ending_lines.get_str((int)(ln));
					if (--AL4_system.global_activity_counter < 0)
					{
						AL4_system.check_long_operation();
					}

					// The scan walks backward and stops at the first character that is neither CR
					// nor LF.
					for (i = line.Length - 1L; i > 0L - 1L; i--)
					{
						if (--AL4_system.global_activity_counter < 0)
						{
							AL4_system.check_long_operation();
						}

						if (AL4_system.Single_symbol(line, (int)(i)).Length > 0 && ((char)(13) + "\n").IndexOf(AL4_system.Single_symbol(line, (int)(i))) >= 0)
						{
							line = AL4_system.Substring(line, 0, (int)(i - 1L));
						}
						else
						{
							break;
						}
					}

					((C_Type)(THIS.write)).F_Ending_lines.set_str(ln, line);
				}

				// Trailing lines that are empty after trimming are deleted from the end until a
				// line with content is found.
				for (i = THIS.F_Ending_lines.Count - 1L; i > 0L - 1L; i--)
				{
					if (--AL4_system.global_activity_counter < 0)
					{
						AL4_system.check_long_operation();
					}

					if (!"".Equals(C_String_functions.M_Trim(THIS.F_Ending_lines.get_str((int)(i)))))
					{
						break;
					}
					THIS.F_Ending_lines.Delete((int)(i));
				}
			}
			catch (OutOfMemoryException OutOfMemory_exc)
			{
				AL4_system.Any_exception(OutOfMemory_exc);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Parses a BASE header: CLASS, an optional colon, then a brace and the base type name. The
		/// line is recorded in F_base_line.
		/// </summary>
		public virtual void M_precompile_base()
		{
			string type = "";
			((C_Type)(THIS.write)).F_base_line = ((C_Parser)(THIS.F_Parse.Obj)).F_Line;
			((C_Parser)(THIS.F_Parse.Obj)).Do.M_Wait("CLASS");
			((C_Parser)(THIS.F_Parse.Obj)).Do.M_Symbol(":");
			((C_Parser)(THIS.F_Parse.Obj)).Do.M_Wait("{");
			type = ((C_Parser)(THIS.F_Parse.Obj)).Do.M_Ident();
			// The base type name must start with an uppercase letter unless M_Any_case allows any
			// case.
			if (!AL4_system.Single_symbol(type, 0).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(type, 0))) && !THIS.Do.M_Any_case())
			{
				((C_Parser)(THIS.F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[35 + C_Type.First_localize_item_C_Type]);
			}

			((C_Parser)(THIS.F_Parse.Obj.write)).F_Pos = ((C_Parser)(THIS.F_Parse.Obj)).Do.M_Last() + 1L;
			((C_Parser)(THIS.F_Parse.Obj)).Do.M_Symbol(".");
			((C_Parser)(THIS.F_Parse.Obj)).Do.M_Fin();
		}
	}
}
