/*
 * Translates a Pascal routine implementation (procedure, function, constructor or destructor) into
 * text appended to the parser's output lines F_r, and checks it against the declarations gathered
 * in F_all_fun. M_pascal_implementation_fun drives the work. It reads names with
 * M_scan_pascal_names, completes multi-line headers with M_fullfill_decl, emits parameters through
 * M_declare_parameter, local sections through M_declare_var and the body through
 * M_pascal_block_code. All methods share the parser cursor (F_Line, F_Pos) and the flags
 * F_in_param, F_is_event_handler and F_declaring_local_var; callers save and restore these flags
 * in try/finally, so M_declare_parameter picks aliases and applies checks for the right context.
 * Most output is appended to the F_r entry of the current cursor line, so the order of scanning
 * calls decides where text lands.
 */
using AL4;
using System;

namespace AL4_project
{
	public partial class Methods_C_Parser : Methods_C_Text_parser
	{
		#region Method M_pascal_implementation_fun
		/// <summary>
		/// Parses one routine implementation that follows its keyword X_Keyw. On the header output
		/// line it writes a kind marker, the name, the parameters, ' ==&gt; ' and the result type,
		/// ', PUBLIC' for procedure/function, any modifiers and ' :'. It then writes local
		/// declarations, and the body between a BEGIN marker and ' .'.
		/// </summary>
		public virtual void M_pascal_implementation_fun(string X_Keyw)
		{
			AL4.DynAStr fun_names = new AL4.DynAStr();
			string class_name = "";
			bool is_method = false;
			long i = 0;
			long j = 0;
			long m = 0;
			string fun_decl = "";
			bool first_variant_part = false;
			bool second_variant_part = false;
			bool comma = false;
			long k = 0;
			bool is_var = false;
			string st = "";
			string s_to_write = "";
			long pos_of_var_decl = 0;
			long line_no = 0;
			long last_line = 0;
			long last_position = 0;
			string s = "";
			try
			{
				try
				{
					fun_names.Delete_range(0, 0x7fffffff);
					THIS.Do.M_scan_pascal_names(fun_names);
					// A dot after the first name marks a method implementation 'TClass.Name'. The
					// class part must be a single name, start with "t" and equal F_original_class.
					// The second scan replaces the list with the method's own names.
					if (THIS.Do.M_Symbol("."))
					{
						if (fun_names.Count > 1)
						{
							THIS.Do.M_Err(AL4_system.Localize_str[36 + C_Parser.First_localize_item_C_Parser]);
						}
						if (!"t".Equals(AL4_system.Single_symbol(fun_names.get_str(0), 0)))
						{
							THIS.Do.M_Err(AL4_system.Localize_str[37 + C_Parser.First_localize_item_C_Parser]);
						}
						if (((C_Parser)THIS.hard_link.Obj).F_original_class != fun_names.get_str(0))
						{
							THIS.Do.M_Err(AL4_system.Localize_str[38 + C_Parser.First_localize_item_C_Parser] + ": " + ((C_Parser)THIS.hard_link.Obj).F_original_class);
						}
						// class_name holds the raw header text later compared with the
						// declaration; for a method it is the keyword plus the rest of the line
						// after the dot.
						class_name = X_Keyw + " " + THIS.Do.M_Rest_of_line();
						THIS.Do.M_scan_pascal_names(fun_names);
						is_method = true;
					}
					else
					{
						class_name = X_Keyw + " " + C_Text_parser.M_Whole_name_of (fun_names)+ " " + THIS.Do.M_Rest_of_line();
					}
					// A header that has '(' or lacks ';' continues on later lines. Each following
					// line is trimmed and joined onto the current source line and into class_name,
					// and the joined line is blanked, until class_name contains ')'. The ')' test
					// comes before joining, so the line holding ')' is still joined and the loop
					// stops on the next pass.
					if ((("(".Length > 0) && class_name.IndexOf ("(") >= 0) || !((";".Length > 0) && class_name.IndexOf (";") >= 0))
					{
						last_line = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
						for (i = ((C_Parser)THIS.hard_link.Obj).F_Line + 1; i <= last_line; i += 1)
						{
							// Counting down global_activity_counter lets check_long_operation run
							// periodically inside long loops; the same pattern recurs in every
							// loop below.
							if ((AL4_system.global_activity_counter -= 1) < 0)
							{
								AL4_system.check_long_operation();
							}
							if ((")".Length > 0) && class_name.IndexOf (")") >= 0)
							{
								break;
							}
							else
							{
								((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, string.Concat(((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line), " ", C_String_functions.M_Trim(((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)i))));
								class_name = string.Concat(class_name,  " ", C_String_functions.M_Trim(((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)i)));
								// The current source line has just grown, so the cached last
								// position is dropped.
								THIS.Do.M_Reset_cache_last_pos();
								((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str((int)i, "");
							}
						} /* end for */
					}
					// A last name shorter than 8 characters gets a longer alias, e.g. 'Draw' adds
					// 'Draw_function'.
					if (fun_names.get_str(fun_names.Count - 1).Length < 8)
					{
						fun_names.Add(fun_names.get_str(fun_names.Count - 1) + "_function");
					}
					// j stays -1 unless a declaration named like fun_names[0] is found in
					// F_all_fun; only the first match is used.
					j = -1;
					for (m = 0; m <= ((C_Parser)THIS.hard_link.Obj).F_all_fun.Count - 1; m += 1)
					{
						if ((AL4_system.global_activity_counter -= 1) < 0)
						{
							AL4_system.check_long_operation();
						}
						if (fun_names.get_str(0) == ((C_Parser.St_function_decl)((C_Parser)THIS.hard_link.Obj).F_all_fun.get_obj((int)m).Obj).f_Name)
						{
							// The declaration text is read from its source line and, when split
							// over lines, completed by M_fullfill_decl starting at the line after
							// it.
							fun_decl = C_String_functions.M_Trim(((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)((C_Parser.St_function_decl)((C_Parser)THIS.hard_link.Obj).F_all_fun.get_obj((int)m).Obj).f_Line));
							if ((("(".Length > 0) && fun_decl.IndexOf ("(") >= 0) || !((";".Length > 0) && fun_decl.IndexOf (";") >= 0))
							{
								fun_decl = THIS.Do.M_fullfill_decl(fun_decl, ((C_Parser.St_function_decl)((C_Parser)THIS.hard_link.Obj).F_all_fun.get_obj((int)m).Obj).f_Line + 1);
							}
							THIS.Do.M_compare_declarations(fun_decl, C_String_functions.M_Trim(class_name), ((C_Parser.St_function_decl)((C_Parser)THIS.hard_link.Obj).F_all_fun.get_obj((int)m).Obj).f_Line);
							// The kind must agree: a declared method implemented without a class
							// prefix, or a plain routine implemented with one, is reported.
							if (((C_Parser.St_function_decl)((C_Parser)THIS.hard_link.Obj).F_all_fun.get_obj((int)m).Obj).f_Is_method && !is_method)
							{
								THIS.Do.M_Err(AL4_system.Localize_str[39 + C_Parser.First_localize_item_C_Parser]);
							}
							else
							{
								if (!((C_Parser.St_function_decl)((C_Parser)THIS.hard_link.Obj).F_all_fun.get_obj((int)m).Obj).f_Is_method)
								{
									if (is_method)
									{
										THIS.Do.M_Err(AL4_system.Localize_str[40 + C_Parser.First_localize_item_C_Parser] + ": " + fun_names.get_str(0));
									}
								}
							}
							j = m;
							break;
						}
					} /* end for */
					// An implemented method with no declaration is reported; a plain routine
					// without one is accepted.
					if (j < 0)
					{
						if (is_method)
						{
							THIS.Do.M_Err(AL4_system.Localize_str[41 + C_Parser.First_localize_item_C_Parser] + ": " + C_Text_parser.M_Whole_name_of(fun_names));
						}
					}
					// Appends the kind marker CONSTRUCT, DESTRUCT, METHOD or FUNCTION to the
					// header output line; only non-constructor/destructor routines get their name
					// after it.
					if ("constructor" == X_Keyw)
					{
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "CONSTRUCT");
					}
					else
					{
						if ("destructor" == X_Keyw)
						{
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "DESTRUCT");
						}
						else
						{
							if (is_method)
							{
								((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "METHOD");
							}
							else
							{
								((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "FUNCTION");
							}
						}
					}
					if (!AL4_system.ArrayContains(new string[] { "constructor", "destructor"}, X_Keyw))
					{
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + " " + C_Text_parser.M_Whole_name_of(fun_names));
					}
					// Parameter list. The finally blocks restore F_in_param and
					// F_is_event_handler, so flags raised while scanning parameters (such as the
					// event-handler flag set by a 'Sender' parameter) end with this list.
					if (THIS.Do.M_Symbol("("))
					{
						bool is_in_args = ((C_Parser)THIS.hard_link.Obj).F_in_param;
						try
						{
							((C_Parser)THIS.hard_link.Obj.write).F_in_param = true;
							bool is_event_args = ((C_Parser)THIS.hard_link.Obj).F_is_event_handler;
							try
							{
								// A destructor may not take parameters. A constructor's parameters
								// raise a warning and are skipped to ')'; first_variant_part then
								// stops the loop at once and suppresses the '(' and ')' output.
								if ("destructor" == X_Keyw)
								{
									THIS.Do.M_Err(AL4_system.Localize_str[42 + C_Parser.First_localize_item_C_Parser]);
								}
								else
								{
									if ("constructor" == X_Keyw)
									{
										THIS.Do.M_Warn(AL4_system.Localize_str[43 + C_Parser.First_localize_item_C_Parser]);
										first_variant_part = true;
										THIS.Do.M_Skip_to(")");
									}
								}
								if (!first_variant_part)
								{
									((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "(");
								}
								// comma records whether the previous parameter ended with ','.
								// This lets a 'const' group keep applying to the names that
								// follow, while ';' starts a new group where 'const' is read
								// again.
								second_variant_part = false;
								comma = false;
								last_position = THIS.Do.M_Last();
								for (k = ((C_Parser)THIS.hard_link.Obj).F_Pos; k <= last_position; k += 1)
								{
									if ((AL4_system.global_activity_counter -= 1) < 0)
									{
										AL4_system.check_long_operation();
									}
									if (first_variant_part)
									{
										break;
									}
									else
									{
										if (!comma)
										{
											second_variant_part = THIS.Do.M_token("const");
										}
										if (!second_variant_part)
										{
											if (THIS.Do.M_token("var"))
											{
												is_var = true;
											}
										}
										// A 'var' parameter is reported unless it is followed by
										// '{@ignore}'.
										if (is_var)
										{
											if (THIS.Do.M_Symbol("{@ignore}"))
											{
												is_var = false;
											}
										}
										if (is_var)
										{
											THIS.Do.M_Err(AL4_system.Localize_str[44 + C_Parser.First_localize_item_C_Parser]);
										}
										THIS.Do.M_declare_parameter(second_variant_part);
										// The loop ends on anything other than ',' or ';',
										// normally ')'; k only limits the number of iterations.
										if (THIS.Do.M_Symbol(","))
										{
											comma = true;
										}
										else
										{
											if (THIS.Do.M_Symbol(";"))
											{
												comma = false;
											}
											else
											{
												break;
											}
										}
										if (THIS.Do.M_End_of_line())
										{
											THIS.Do.M_Fin();
										}
									}
								} /* end for */
								// M_declare_parameter appends ', ' after each parameter, so the
								// trailing comma is trimmed before ')' is added; e.g. '(T A, '
								// becomes '(T A)'.
								if (!first_variant_part)
								{
									((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)), ",") + ")");
								}
								THIS.Do.M_Wait(")");
							}
							finally
							{
								((C_Parser)THIS.hard_link.Obj.write).F_is_event_handler = is_event_args;
							}
						}
						finally
						{
							((C_Parser)THIS.hard_link.Obj.write).F_in_param = is_in_args;
						}
					}
					// Result type: array types are reported, and the converted type is appended
					// after ' ==> '. F_result_needed records whether the routine returns a value.
					if (THIS.Do.M_Symbol(":"))
					{
						st = THIS.Do.M_scan_pascal_type();
						if (("array" == st) || (("[".Length > 0) && st.IndexOf ("[") >= 0))
						{
							THIS.Do.M_Err(AL4_system.Localize_str[45 + C_Parser.First_localize_item_C_Parser]);
						}
						s_to_write = " ==> " + THIS.Do.M_type_convert(st);
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + s_to_write);
						((C_Parser)THIS.hard_link.Obj.write).F_result_needed = true;
					}
					else
					{
						((C_Parser)THIS.hard_link.Obj.write).F_result_needed = false;
					}
					// The header's output line is remembered, because modifier and ' :' text below
					// is added to it after the cursor has moved on.
					pos_of_var_decl = ((C_Parser)THIS.hard_link.Obj).F_Line;
					if (AL4_system.ArrayContains(new string[] { "procedure", "function"}, X_Keyw))
					{
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + ", PUBLIC");
					}
					// After ';', each following line opening with '{@' lists modifiers separated
					// by ','. Each must be recursive, callback or new and is appended in upper
					// case; e.g. '{@recursive}' adds ', RECURSIVE'. The first line not starting
					// with '{@' ends the scan.
					THIS.Do.M_Wait(";");
					last_line = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
					for (line_no = ((C_Parser)THIS.hard_link.Obj).F_Line; line_no <= last_line; line_no += 1)
					{
						if ((AL4_system.global_activity_counter -= 1) < 0)
						{
							AL4_system.check_long_operation();
						}
						if (THIS.Do.M_End_of_line())
						{
							THIS.Do.M_Fin();
						}
						if (!THIS.Do.M_Symbol("{@"))
						{
							break;
						}
						last_position = THIS.Do.M_Last();
						for (k = ((C_Parser)THIS.hard_link.Obj).F_Pos; k <= last_position; k += 1)
						{
							if ((AL4_system.global_activity_counter -= 1) < 0)
							{
								AL4_system.check_long_operation();
							}
							s = THIS.Do.M_Ident();
							if (!AL4_system.ArrayContains(new string[] {			  "recursive", "callback", "new", }, s))
							{
								THIS.Do.M_Err(AL4_system.Localize_str[46 + C_Parser.First_localize_item_C_Parser] + ": " + s);
							}
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str ((int)pos_of_var_decl, ((C_Parser)THIS.hard_link.Obj).F_r.get_str ((int)pos_of_var_decl) + ", " + C_String_functions.M_Upper (s));
							if (!THIS.Do.M_Symbol (","))
							{
								break;
							}
						} /* end for */
						THIS.Do.M_Wait("}");
						THIS.Do.M_Fin();
					} /* end for */
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str ((int)pos_of_var_decl, ((C_Parser)THIS.hard_link.Obj).F_r.get_str ((int)pos_of_var_decl) + " :");
					// Local sections before 'begin': F_declaring_local_var is raised so that
					// M_declare_parameter gives short names the '_local_var' alias, and it is
					// restored afterwards. 'const' warns and declares constants, 'label' is
					// reported, 'var' declares variables, and any other token ends the sections.
					bool declaring_local_var = ((C_Parser)THIS.hard_link.Obj).F_declaring_local_var;
					try
					{
						((C_Parser)THIS.hard_link.Obj.write).F_declaring_local_var = true;
						last_line = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
						for (line_no = ((C_Parser)THIS.hard_link.Obj).F_Line; line_no <= last_line; line_no += 1)
						{
							if ((AL4_system.global_activity_counter -= 1) < 0)
							{
								AL4_system.check_long_operation();
							}
							if (THIS.Do.M_End_of_line())
							{
								THIS.Do.M_Fin();
							}
							if (THIS.Do.M_token("const"))
							{
								THIS.Do.M_Warn(AL4_system.Localize_str[47 + C_Parser.First_localize_item_C_Parser]);
								THIS.Do.M_declare_var(true);
							}
							else
							{
								if (THIS.Do.M_token("label"))
								{
									THIS.Do.M_Err(AL4_system.Localize_str[48 + C_Parser.First_localize_item_C_Parser]);
								}
								else
								{
									if (!THIS.Do.M_token("var"))
									{
										break;
									}
								}
								if (THIS.Do.M_End_of_line())
								{
									THIS.Do.M_Fin();
								}
								THIS.Do.M_declare_var(false);
							}
						} /* end for */
					}
					finally
					{
						((C_Parser)THIS.hard_link.Obj.write).F_declaring_local_var = declaring_local_var;
					}
					if (THIS.Do.M_End_of_line())
					{
						THIS.Do.M_Fin();
					}
					// Body: a BEGIN marker naming the routine is appended, and the statements up
					// to 'end' are translated one indentation level deeper. Then ' .' closes the
					// output and the final ';' is consumed.
					THIS.Do.M_Wait("begin");
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str ((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str ((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "--------- 'BEGIN (" + C_Text_parser.M_Whole_name_of (fun_names) + ")'");
					THIS.Do.M_pascal_block_code("end");
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str ((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str ((int)((C_Parser)THIS.hard_link.Obj).F_Line) + " .");
					THIS.Do.M_Wait(";");
					THIS.Do.M_Fin();
				}
				catch (OutOfMemoryException e)
				{
					// Out-of-memory is reported and rethrown when nested inside another recursive
					// parse (Recursion_counter above 1); at top level it is swallowed and this
					// routine's parse stops.
					AL4_system.Any_exception(e);
					if (AL4_system.Recursion_counter > 1)
					{
						throw;
					}
				}
			}
			finally
			{
				// fun_names is emptied on every exit path.
				fun_names.Clear();
			}
		}
		#endregion
		#region Method M_fullfill_decl
		/// <summary>
		/// Returns X_Decl with trimmed source lines from X_From onward joined by spaces, until the
		/// text contains ')'. If X_Decl already has one it comes back unchanged; if none appears,
		/// all remaining lines are joined. Example: 'procedure P(a:' with next line 'integer);'
		/// gives 'procedure P(a: integer);'. The source lines are not modified.
		/// </summary>
		public virtual string M_fullfill_decl(string X_Decl, long X_From)
		{
			string res = "";
			long i = 0;
			res = X_Decl;
			long last_line = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
			for (i = X_From; i <= last_line; i += 1)
			{
				if ((AL4_system.global_activity_counter -= 1) < 0)
				{
					AL4_system.check_long_operation();
				}
				if (")".Length > 0 && res.IndexOf (")") >= 0)
				{
					break;
				}
				res = string.Concat(res, " ", C_String_functions.M_Trim(((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)i)));
			} /* end for */
			return res;
		}
		#endregion
		#region Method M_declare_var
		/// <summary>
		/// Reads the declarations of one var or const section, one per iteration, until the next
		/// token is begin, var, label or const; the line count only caps iterations. For constants,
		/// '= value' must follow each declaration, and ' = value' is appended to the output line.
		/// </summary>
		public virtual void M_declare_var(bool X_Is_const)
		{
			long i = 0;
			string const_value = "";
			long last_line = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
			for (i = ((C_Parser)THIS.hard_link.Obj).F_Line; i <= last_line; i += 1)
			{
				if ((AL4_system.global_activity_counter -= 1) < 0)
				{
					AL4_system.check_long_operation();
				}
				THIS.Do.M_declare_parameter(X_Is_const);
				if (X_Is_const)
				{
					THIS.Do.M_Wait("=");
					const_value = THIS.Do.M_scan_const();
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + " = " + const_value);
				}
				// A ',' after a declaration is accepted in place of ';'.
				if (!THIS.Do.M_Symbol(","))
				{
					THIS.Do.M_Wait(";");
				}
				if (THIS.Do.M_End_of_line())
				{
					THIS.Do.M_Fin();
				}
				if (THIS.Do.M_Next_token("begin"))
				{
					break;
				}
				if (THIS.Do.M_Next_token("var"))
				{
					break;
				}
				if (THIS.Do.M_Next_token("label"))
				{
					break;
				}
				if (THIS.Do.M_Next_token("const"))
				{
					break;
				}
			} /* end for */
		}
		#endregion
		#region Method M_declare_parameter
		/// <summary>
		/// Reads one parameter or variable name and its type, and appends 'type Name' plus any
		/// array suffix to the current output line. The first name's first character is upper-cased
		/// before any checks, so 'sender' is treated as 'Sender'.
		/// </summary>
		public virtual void M_declare_parameter(bool X_Is_const)
		{
			AL4.DynAStr param_names= new AL4.DynAStr();
			long saved_pos = 0;
			long saved_line = 0;
			string array_def = "";
			string param_type = "";
			bool is_special_array_type = false;
			try
			{
				try
				{
					param_names.Delete_range(0, 0x7fffffff);
					THIS.Do.M_scan_pascal_names(param_names);
					param_names.set_str(0, AL4_system.Change_single_symbol(param_names.get_str(0), 0, C_String_functions.M_Upper(AL4_system.Single_symbol(param_names.get_str(0), 0))));
					// A single short name (under 8 characters) gets an alias that depends on
					// context. Locals get '_local_var'; a parameter named Sender gets a fixed
					// alias and marks the routine as an event handler. After that, Shift, Button,
					// X and Y get fixed aliases, and other parameters get '_parameter'. Outside
					// both contexts no alias is added.
					if (param_names.get_str(param_names.Count - 1).Length < 8 && param_names.Count == 1)
					{
						if (((C_Parser)THIS.hard_link.Obj).F_declaring_local_var)
						{
							param_names.Add(param_names.get_str(0) + "_local_var");
						}
						else if (((C_Parser)THIS.hard_link.Obj).F_in_param)
						{
							if ("Sender" == param_names.get_str(0))
							{
								param_names.Add("Sender_object");
								((C_Parser)THIS.hard_link.Obj.write).F_is_event_handler = true;
							}
							else if (((C_Parser)THIS.hard_link.Obj).F_is_event_handler && "Shift" == param_names.get_str(0))
							{
								param_names.Add("Shift_state");
							}
							else if (((C_Parser)THIS.hard_link.Obj).F_is_event_handler && "Button" == param_names.get_str(0))
							{
								param_names.Add("Button_pressed");
							}
							else if (((C_Parser)THIS.hard_link.Obj).F_is_event_handler && "X" == param_names.get_str(0))
							{
								param_names.Add("X_coordinate");
							}
							else if (((C_Parser)THIS.hard_link.Obj).F_is_event_handler && "Y" == param_names.get_str(0))
							{
								param_names.Add("Y_coordinate");
							}
							else
							{
								param_names.Add(param_names.get_str(param_names.Count - 1) + "_parameter");
							}
						}
					}
					// For grouped names such as 'a, b: integer', the position before ',' is saved
					// and the scan skips ahead to ':' to read the shared type. The saved position
					// is restored at the end, so the caller sees the ',' and reads the next name,
					// which again skips to the same type.
					saved_pos = -1;
					if (THIS.Do.M_Next_symbol(","))
					{
						saved_pos = ((C_Parser)THIS.hard_link.Obj).F_Pos;
						saved_line = ((C_Parser)THIS.hard_link.Obj).F_Line;
						THIS.Do.M_Skip_to(":");
					}
					if (THIS.Do.M_Symbol(":"))
					{
						// 'array of T' gives '[]'. 'array[0..N] of T' gives '[*]' and requires the
						// lower bound 0; the number is consumed but not kept.
						if (THIS.Do.M_token("array"))
						{
							if (THIS.Do.M_Symbol("["))
							{
								THIS.Do.M_Wait("0..");
								THIS.Do.M_Number();
								array_def = "[*]";
							}
							else
							{
								array_def = "[]";
							}
							THIS.Do.M_Wait("of");
						}
						param_type = THIS.Do.M_scan_pascal_type();
						// A named type that carries brackets is split into its base type and an
						// array suffix from M_extract_array_def, and is exempt from the parameter
						// rules below.
						if (array_def == "" && param_type.IndexOf ("[") >= 0)
						{
							array_def = C_Parser.M_extract_array_def(param_type);
							param_type = AL4_system.Substring (param_type, 0, param_type.IndexOf ("[") - 1);
							is_special_array_type = true;
						}
					}
					else
					{
						// A name without ':' is an error for variables; an untyped constant
						// defaults to integer.
						if (!X_Is_const)
						{
							THIS.Do.M_Err(AL4_system.Localize_str[49 + C_Parser.First_localize_item_C_Parser] + ": " + C_Text_parser.M_Whole_name_of (param_names));
						}
						else
						{
							param_type = "integer";
						}
					}
					// Parameter rules: an open array '[]' must not be const, a '[*]' array must be
					// const, and a plain string must be const.
					if (!is_special_array_type && ((C_Parser)THIS.hard_link.Obj).F_in_param)
					{
						if ("[]" == array_def && X_Is_const != false)
						{
							THIS.Do.M_Err(AL4_system.Localize_str[50 + C_Parser.First_localize_item_C_Parser]);
						}
						else
						{
							if ("[*]" == array_def && (X_Is_const == false))
							{
								THIS.Do.M_Err(AL4_system.Localize_str[51 + C_Parser.First_localize_item_C_Parser]);
							}
							else
							{
								if (array_def == "" && X_Is_const == false && "string" == param_type)
								{
									THIS.Do.M_Err(AL4_system.Localize_str[52 + C_Parser.First_localize_item_C_Parser]);
								}
							}
						}
					}
					param_type = THIS.Do.M_type_convert(param_type);
					// If the converted type text contains '[', everything from the '[' moves to
					// array_def so it is written after the name.
					if (("[".Length > 0) && param_type.IndexOf ("[") >= 0)
					{
						array_def = AL4_system.Substring (param_type, param_type.IndexOf ("["), param_type.Length - 1);
						param_type = C_String_functions.M_Remove_ending (param_type, array_def);
					}
					// Outside a parameter list, a declaration added to a non-empty output line
					// starts on a new line (CRLF).
					if ("" != ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) && !((C_Parser)THIS.hard_link.Obj).F_in_param)
					{
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + '\r' + '\n');
					}
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + param_type + " " + C_Text_parser.M_Whole_name_of (param_names) + array_def);
					// Each parameter is followed by ', ', which the caller trims after the last
					// one.
					if (((C_Parser)THIS.hard_link.Obj).F_in_param)
					{
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + ", ");
					}
					// saved_pos stays -1 when no ',' followed, and the cursor is then left after
					// the type.
					if (saved_pos > 0)
					{
						((C_Parser)THIS.hard_link.Obj.write).F_Pos = saved_pos;
						((C_Parser)THIS.hard_link.Obj.write).F_Line = saved_line;
					}
				}
				catch (OutOfMemoryException e)
				{
					AL4_system.Any_exception(e);
					if (AL4_system.Recursion_counter > 1)
					{
						throw;
					}
				}
			}
			finally
			{
				param_names.Clear();
			}
		}
		#endregion
		#region Method M_scan_pascal_names
		public virtual string M_scan_pascal_names(AL4.ArrayStr X_Names)
		{
			string res = "";
			try
			{
				X_Names.Clear();
				res = THIS.Do.M_Ident();
				X_Names.Add(res);
				if (THIS.Do.M_Symbol("{@"))
				{
					if (THIS.Do.M_Symbol("||"))
					{
						X_Names.Add(THIS.Do.M_Ident());
					}
					else
					{
						if (THIS.Do.M_Symbol("|"))
						{
							X_Names.Add(X_Names.get_str(0) + THIS.Do.M_Ident());
						}
						else
						{
							X_Names.set_str(0, THIS.Do.M_Ident());
						}
					}
					if (THIS.Do.M_Symbol("|"))
					{
						X_Names.Add(X_Names.get_str(0) + THIS.Do.M_Ident());
						THIS.Do.M_Wait("}");
						return res;
					}
					THIS.Do.M_Wait("}");
				}
				if (THIS.Do.M_Symbol("{|"))
				{
					X_Names.Add(X_Names.get_str(0) + THIS.Do.M_Ident());
					THIS.Do.M_Wait("}");
				}
				return res;
			}
			catch (OutOfMemoryException e)
			{
				// Out-of-memory is reported and rethrown when nested; otherwise an empty string is
				// returned.
				AL4_system.Any_exception(e);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return "";
			}
		}
		#endregion
		#region Method M_pascal_block_code
		/// <summary>
		/// Translates statements until the token X_End; the line count only caps iterations. Output
		/// is indented four spaces deeper than the caller's, and the indentation is restored on
		/// exit.
		/// </summary>
		public virtual void M_pascal_block_code(string X_End)
		{
			// The guard throws before the counter is raised and outside this call's try, so the
			// exception reaches the caller. Enclosing frames report it and rethrow while
			// Recursion_counter is above 1, and the finally below keeps the counter balanced on
			// every other exit.
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter += 1;
			long ifdef_result = 0;
			long j = 0;
			try
			{
				try
				{
					string saved_indentation = ((C_Parser)THIS.hard_link.Obj).F_indent;
					try
					{
						((C_Parser)THIS.hard_link.Obj.write).F_indent = ((C_Parser)THIS.hard_link.Obj).F_indent + "    ";
						// ifdef_result tracks conditional sections. 0 is normal; 1 is inside
						// '(*$ifdef al4*)' (translated normally); 2 is inside '(*$ifdef al4code*)'
						// (source lines copied verbatim); -1 follows '(*$else*)' of either (lines
						// skipped). '(*$endif*)' returns to 0. An ifdef is recognised only in
						// state 0, so sections do not nest.
						ifdef_result = 0;
						long last_line = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
						for (j = ((C_Parser)THIS.hard_link.Obj).F_Line; j <= last_line; j += 1)
						{
							if ((AL4_system.global_activity_counter -= 1) < 0)
							{
								AL4_system.check_long_operation();
							}
							if (THIS.Do.M_End_of_line())
							{
								THIS.Do.M_Fin();
							}
							if (THIS.Do.M_Next_symbol("(*"))
							{
								if (ifdef_result == 0 && THIS.Do.M_Symbol("(*$ifdef al4*)"))
								{
									ifdef_result = 1;
								}
								else if (ifdef_result == 0 && THIS.Do.M_Symbol("(*$ifdef al4code*)"))
								{
									ifdef_result = 2;
								}
								else if (ifdef_result > 0 && THIS.Do.M_Symbol("(*$else*)"))
								{
									ifdef_result = -1;
								}
								else if (ifdef_result != 0 && THIS.Do.M_Symbol("(*$endif*)"))
								{
									ifdef_result = 0;
								}
								// A directive alone on its line ends this iteration.
								if (THIS.Do.M_End_of_line())
								{
									continue;
								}
							}
							// In state 2 the whole source line replaces the output line, and the
							// cursor jumps past the line's end.
							if (ifdef_result == 2)
							{
								((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line));
								((C_Parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1;
							}
							else
							{
								// Any other '(*$' text is not handed to M_pascal_statement.
								if (!THIS.Do.M_Next_symbol ("(*$"))
								{
									if (ifdef_result < 0)
									{
										((C_Parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1;
									}
									else
									{
										if (THIS.Do.M_End_of_line())
										{
											THIS.Do.M_Fin();
										}
										// A line opening with '{@--' goes to M_pascal_statement
										// without the ';' check.
										if (THIS.Do.M_Next_symbol("{@--"))
										{
											THIS.Do.M_pascal_statement();
										}
										else
										{
											if (THIS.Do.M_token(X_End))
											{
												break;
											}
											else
											{
												THIS.Do.M_pascal_statement();
												// A statement must end with ';' unless 'end' or
												// 'else' follows; e.g. 'x := 1 end' is accepted.
												if (THIS.Do.M_Symbol(";"))
												{
													THIS.Do.M_Fin();
												}
												else
												{
													if (THIS.Do.M_End_of_line())
													{
														THIS.Do.M_Fin();
													}
													if (!THIS.Do.M_Next_token("end") && !THIS.Do.M_Next_token("else"))
													{
														THIS.Do.M_Err(AL4_system.Localize_str[53 + C_Parser.First_localize_item_C_Parser]);
													}
												}
											}
										}
									}
								}
							}
						} /* end for */
					}
					finally
					{
						((C_Parser)THIS.hard_link.Obj.write).F_indent = saved_indentation;
					}
				}
				catch (TooDeepRecursionException e)
				{
					// Reported; rethrown while nested, and swallowed at the outermost level.
					AL4_system.Any_exception(e);
					if (AL4_system.Recursion_counter > 1)
					{
						throw;
					}
				}
			}
			finally
			{
				AL4_system.Recursion_counter -= 1;
			}
		}
		#endregion
	} // End of class Methods_C_Parser
} // End of namespace AL4_project
