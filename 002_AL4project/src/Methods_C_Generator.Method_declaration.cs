/*
 * Generates Object Pascal method declarations as text lines in the generator's F_td list, working
 * from the compiler's model of classes and functions. M_declare_noneclass_methods_decl walks a
 * class and, through recursion, its base classes first, writing one standalone declaration for
 * each qualifying method. M_gen_method_declaration writes the declaration of one method on a
 * single line, either as a class member or as a procedural type. Both build text by appending to
 * the last entry of F_td; they get parameter text from M_gen_param and result type names from
 * M_result_type_name. Their virtual and override markers depend on
 * M_there_are_descendants_for_method and on the sign of the generator's F_kol.
 */
using System;
using AL4;
namespace AL4_project {
	public partial class Methods_C_Generator : Methods_AL4_object
	{
		// Type: class C_Generator

		public virtual void M_declare_noneclass_methods_decl(Ref_obj X_C, Ref_obj X_Top)
		{
			// The depth check runs before the increment, so a throw here leaves the shared
			// AL4_system.Recursion_counter unchanged and needs no matching decrement.
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			// Set just after the class banner and cleared by the first qualifying method, so the
			// second banner line is written at most once per class and only if some method
			// qualifies.
			bool Q_is_top_class = false;
			// Both locals start as the none objects and are rebound on each iteration; the finally
			// block releases whatever they hold last.
			Ref_obj C_met = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj C_p = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				if (!AL4_system.Is_none(((C_Type)X_C.Obj).F_Base_))
				{
					// The base is handled first with the same X_Top, so for a chain where Top
					// derives from A and A from B, the output order is B, then A, then Top.
					this.THIS.Do.M_declare_noneclass_methods_decl(((C_Type)X_C.Obj).F_Base_, X_Top);
				}// end IF ...
				int i = ((C_Type)X_C.Obj).F_Method.Count;
				int j, k, L;
				// The banner tells the top class's own methods apart from methods inherited from
				// an ancestor; the ancestor banner names both classes.
				if (X_C.Obj == X_Top.Obj)
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.Add("// NONE versions of own methods of " + ((C_Type)X_C.Obj).F_Final_name);
				}// end IF ...
				else
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.Add("// NONE versions of " + ((C_Type)X_C.Obj).F_Final_name + " (ancestor of " + ((C_Type)X_Top.Obj).F_Final_name + ")");
				}// end ELSE ...
				Q_is_top_class = true;
				j = 0; k = i; L = 1;
				for (;;)
				{
					// Counts j upward from 0 to Count-1 in steps of L = 1; an empty method list
					// gives no iterations.
					if (L > 0 ? j >= k : j <= k)
					{
						break;
					}// end IF ...
					AL4_object.Object_assign_hard(ref C_met, ((C_Type)X_C.Obj).F_Method.get_obj(j).Obj);
					// Each step uses up one unit of the global activity budget, and
					// check_long_operation is called once the counter drops below zero.
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
						AL4_system.check_long_operation();
					// A method is written only if it is not none, its final name is not "-", it
					// lacks modifier 3 (STATIC), it has no ancestor and no overloads, and it is
					// neither constructor nor destructor unless X_C is the top class itself.
					if (!(AL4_system.Is_none(C_met)))
					{
						if (!("-".Equals(((C_Fun)C_met.Obj).F_Final_name)))
						{
							if (!(((C_Fun)C_met.Obj).F_Modifiers.get_bool(((int)3/*STATIC*/))))
							{
								if (AL4_system.Is_none(((C_Fun)C_met.Obj).F_Ancestor_))
								{
									if (((C_Fun)C_met.Obj).F_Overloaded_.Count <= 0)
									{
										if ((!(C_met.Obj == ((C_Type)X_C.Obj).F_Construct.Obj) && !(C_met.Obj == ((C_Type)X_C.Obj).F_Destruct.Obj)) || X_C.Obj == X_Top.Obj)
										{
											if (Q_is_top_class)
											{
												Q_is_top_class = false;
												((C_Generator)this.THIS.hard_link.Obj.write).F_td.Add("// noneclass methods for top class " + ((C_Type)X_Top.Obj).F_Names.get_str(((int)0)) + " (current class = " + ((C_Type)X_C.Obj).F_Names.get_str(((int)0)) + ")");
											}// end IF ...
											((C_Generator)this.THIS.hard_link.Obj.write).F_td.Add(C_Generator.M_sp(4L));
											// The declaration starts as a new line of 4 spaces;
											// the keyword, name and "(" are then appended to that
											// same line.
											if (!(AL4_system.Is_none(((C_Fun)C_met.Obj).F_Result)))
											{
												((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + "function ");
											}// end IF ...
											else
											{
												((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + "procedure ");
											}// end ELSE ...
											((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + ((C_Fun)C_met.Obj).F_Final_name + "(");
											// Each parameter goes on a new line with 6 spaces of
											// indent and a closing ";".
											int m = ((C_Fun)C_met.Obj).F_Param.Count;
											int n, p, q;
											n = 0; p = m; q = 1;
											for (;;)
											{
												if (q > 0 ? n >= p : n <= p)
												{
													break;
												}// end IF ...
												AL4_object.Object_assign_hard(ref C_p, ((C_Fun)C_met.Obj).F_Param.get_obj(n).Obj);
												if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
													AL4_system.check_long_operation();
												((C_Generator)this.THIS.hard_link.Obj.write).F_td.Add(C_Generator.M_sp(6L) + this.THIS.Do.M_gen_param(C_p) + ";");
												n += q;
											}// end FOR ...
											// Modifier 14 (STORE) adds an extra Integer var
											// parameter named after F_Stored_param, on its own
											// line with 8 spaces of indent.
											if (((C_Fun)C_met.Obj).F_Modifiers.get_bool(((int)14/*STORE*/)))
											{
												((C_Generator)this.THIS.hard_link.Obj.write).F_td.Add(C_Generator.M_sp(8L) + "var " + ((C_Var)((C_Fun)C_met.Obj).F_Stored_param.Obj).F_Final_name + ": Integer;");
											}// end IF ...
											// The last line is the last parameter, the stored var,
											// or the header itself when neither was added. A
											// trailing ";" is dropped before ")" is appended, so "
											// a: Integer;" ends as "      a: Integer)".
											if (";".Equals(AL4_system.Single_symbol(((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1), ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1).Length - 1)))
											{
												((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, AL4_system.Substring(((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1), 0, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1).Length - 1 - 1));
											}// end IF ...
											((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + ")");
											// With no parameters the header ends in "Name()".
											// Those two characters are replaced so that the empty
											// parentheses are emitted only under _D5orHigher,
											// giving "    procedure Run{$IFDEF
											// _D5orHigher}(){$ENDIF}".
											if (C_String_functions.M_Ending(((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1), "()"))
											{
												((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, AL4_system.Substring(((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1), 0, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1).Length - 1 - 2) + "{$IFDEF _D5orHigher}(){$ENDIF}");
											}// end IF ...
											if (!(AL4_system.Is_none(((C_Fun)C_met.Obj).F_Result)))
											{
												((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + ": " + this.THIS.Do.M_result_type_name(C_met));
											}// end IF ...
											// The method is marked when the compiler lists it in
											// F_Functions_used, when it is its class's constructor
											// or destructor, when it has an ancestor, or when a
											// descendant class overrides it; otherwise the line
											// just ends with ";".
											if (((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_Functions_used.IndexOf(C_met) >= 0 || C_met.Obj == ((C_Type)((C_Fun)C_met.Obj).Do.M_Class().Obj).F_Construct.Obj || C_met.Obj == ((C_Type)((C_Fun)C_met.Obj).Do.M_Class().Obj).F_Destruct.Obj || !AL4_system.Is_none(((C_Fun)C_met.Obj).F_Ancestor_) || this.THIS.Do.M_there_are_descendants_for_method(C_met))
											{
												// A non-negative F_kol gives "; virtual;" and a
												// negative one gives "; override;".
												if (((C_Generator)this.THIS.hard_link.Obj).F_kol >= 0L)
												{
													((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + "; virtual;");
												}// end IF ...
												else
												{
													((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + "; override;");
												}// end ELSE ...
											}// end IF ...
											else
											{
												((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + ";");
											}// end ELSE ...
										}// end IF ...
									}// end IF ...
								}// end IF ...
							}// end IF ...
						}// end IF ...
					}// end IF ...
					// Advances to the next method; L stays 1, so the loop ends after the last
					// index.
					j += L;
				}// end FOR ...
			}
			catch (OutOfMemoryException X_exc)
			{
				// The finally block runs after this catch, so the counter still includes this
				// call. A value above 1 therefore means a nested call: the exception is rethrown
				// and each enclosing level reports it again, and only the outermost level swallows
				// it and returns.
				AL4_system.Any_exception(X_exc);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return;
			}
			catch (TooDeepRecursionException X_exc)
			{
				// A TooDeepRecursionException thrown by a nested call's depth check lands here in
				// its caller and follows the same report-and-rethrow rule.
				AL4_system.Any_exception(X_exc);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return;
			}
			finally
			{
				// Pairs with the increment made before the try; the hard references taken in the
				// loops are dropped here on every exit path.
				AL4_system.Recursion_counter--;
				C_met.Ref_dec_hard();
				C_p.Ref_dec_hard();
			}
		}// end M_declare_noneclass_methods_decl

		/// <summary>
		/// Writes one declaration on a single F_td line. With X_As_type true it writes a procedural
		/// type: no name, no "class " prefix, an explicit "THIS: ClassName;" first parameter for
		/// non-static methods, and no virtual marker or trace comment.
		/// </summary>
		public virtual void M_gen_method_declaration(Ref_obj X_M, bool X_As_type)
		{
			Ref_obj C_p = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				// Overloaded methods produce no line at all, and static methods are skipped
				// whenever F_kol is non-negative.
				if (((C_Fun)X_M.Obj).F_Overloaded_.Count > 0)
				{
					return;
				}// end IF ...
				if (((C_Generator)this.THIS.hard_link.Obj).F_kol >= 0L && ((C_Fun)X_M.Obj).F_Modifiers.get_bool(((int)3/*STATIC*/)))
				{
					return;
				}// end IF ...
				((C_Generator)this.THIS.hard_link.Obj.write).F_td.Add(C_Generator.M_sp(4L));
				// In member form a static method gets the "class " prefix.
				if (((C_Fun)X_M.Obj).F_Modifiers.get_bool(((int)3/*STATIC*/)) && !(X_As_type))
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + "class ");
				}// end IF ...
				if (!(AL4_system.Is_none(((C_Fun)X_M.Obj).F_Result)))
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + "function ");
				}// end IF ...
				else
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + "procedure ");
				}// end ELSE ...
				if (!(X_As_type))
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + ((C_Fun)X_M.Obj).F_Final_name);
				}// end IF ...
				((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + "(");
				// The implicit receiver becomes an explicit parameter typed as the method's class,
				// e.g. "THIS: Foo;".
				if (X_As_type && !(((C_Fun)X_M.Obj).F_Modifiers.get_bool(((int)3/*STATIC*/))))
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + "THIS: " + ((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj).F_Final_name + ";");
				}// end IF ...
				// Unlike the standalone form, the parameters are appended to the same line, each
				// after 8 spaces and followed by ";".
				int i = ((C_Fun)X_M.Obj).F_Param.Count;
				int j, k, L;
				j = 0; k = i; L = 1;
				for (;;)
				{
					if (L > 0 ? j >= k : j <= k)
					{
						break;
					}// end IF ...
					AL4_object.Object_assign_hard(ref C_p, ((C_Fun)X_M.Obj).F_Param.get_obj(j).Obj);
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
						AL4_system.check_long_operation();
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + C_Generator.M_sp(8L) + this.THIS.Do.M_gen_param(C_p) + ";");
					j += L;
				}// end FOR ...
				if (((C_Fun)X_M.Obj).F_Modifiers.get_bool(((int)14/*STORE*/)))
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + C_Generator.M_sp(8L) + "var " + ((C_Var)((C_Fun)X_M.Obj).F_Stored_param.Obj).F_Final_name + ": Integer;");
				}// end IF ...
				// The trailing ";" is trimmed before ")". Example: a non-static procedure of class
				// Foo in type form with no parameters goes "    procedure (THIS: Foo;", then "
				// procedure (THIS: Foo)", then "    procedure (THIS: Foo);".
				if (";".Equals(AL4_system.Single_symbol(((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1), ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1).Length - 1)))
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, AL4_system.Substring(((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1), 0, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1).Length - 1 - 1));
				}// end IF ...
				((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + ")");
				// The same "()" rewrite as in the standalone form, used when neither a THIS nor
				// any other parameter was written.
				if (C_String_functions.M_Ending(((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1), "()"))
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, AL4_system.Substring(((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1), 0, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1).Length - 1 - 2) + "{$IFDEF _D5orHigher}(){$ENDIF}");
				}// end IF ...
				if (!(AL4_system.Is_none(((C_Fun)X_M.Obj).F_Result)))
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + ": " + this.THIS.Do.M_result_type_name(X_M));
				}// end IF ...
				((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + ";");
				// Markers are added only in member form and only for non-static methods. They
				// follow the ";" just appended, giving for example "...: Integer; virtual;".
				if (!(X_As_type) && !(((C_Fun)X_M.Obj).F_Modifiers.get_bool(((int)3/*STATIC*/))))
				{
					// Same rule for needing a marker as in the standalone declarations.
					if (((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_Functions_used.IndexOf(X_M) >= 0 || X_M.Obj == ((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj).F_Construct.Obj || X_M.Obj == ((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj).F_Destruct.Obj || !AL4_system.Is_none(((C_Fun)X_M.Obj).F_Ancestor_) || this.THIS.Do.M_there_are_descendants_for_method(X_M))
					{
						// "override" requires a negative F_kol and also an ancestor, constructor
						// or destructor. Every other marked method, including every one when F_kol
						// is non-negative, gets " virtual;".
						if (((C_Generator)this.THIS.hard_link.Obj).F_kol < 0L && (!(AL4_system.Is_none(((C_Fun)X_M.Obj).F_Ancestor_)) || X_M.Obj == ((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj).F_Destruct.Obj || X_M.Obj == ((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj).F_Construct.Obj))
						{
							((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + " override;");
						}// end IF ...
						else
						{
							((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + " virtual;");
						}// end ELSE ...
					}// end IF ...
				}// end IF ...
				// The member form ends with a trailing comment holding F_Total_fn as text.
				if (!(X_As_type))
				{
					((C_Generator)this.THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_td.get_str(((C_Generator)this.THIS.hard_link.Obj).F_td.Count - 1) + "// method decl: " + AL4_system.Str(((C_Fun)X_M.Obj).F_Total_fn));
				}// end IF ...
			}
			catch (OutOfMemoryException X_exc)
			{
				// Only out-of-memory is caught here. This method does not change
				// Recursion_counter, so the test reflects the depth of whatever call is already
				// running.
				AL4_system.Any_exception(X_exc);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return;
			}
			finally
			{
				// Releases the last parameter held by the loop.
				C_p.Ref_dec_hard();
			}
		}// end M_gen_method_declaration

		/// <summary>
		/// Returns true as soon as some class other than X_M's own, which M_Is_descend reports as a
		/// descendant of that class, has a method whose F_Ancestor_ is X_M itself. It scans every
		/// class in F_All_classes and each method of the matching classes.
		/// </summary>
		public virtual bool M_there_are_descendants_for_method(Ref_obj X_M)
		{
			bool Q_there_are = false;
			Ref_obj C_tp = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj C_m = C_Fun.NoneObj_C_Fun.hard_link;
			try
			{
				int i = ((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count;
				int j, k, L;
				j = 0; k = i; L = 1;
				for (;;)
				{
					if (L > 0 ? j >= k : j <= k)
					{
						break;
					}// end IF ...
					AL4_object.Object_assign_hard(ref C_tp, ((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(j).Obj);
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
						AL4_system.check_long_operation();
					// The method's own class is skipped, so X_M can never count as its own
					// descendant.
					if (!(C_tp.Obj == ((C_Fun)X_M.Obj).Do.M_Class().Obj))
					{
						// The descendant test is passed the compiler object F_Comp along with
						// X_M's class.
						if (((C_Type)C_tp.Obj).Do.M_Is_descend(((C_Fun)X_M.Obj).Do.M_Class(), ((C_Generator)this.THIS.hard_link.Obj).F_Comp))
						{
							int i2 = ((C_Type)C_tp.Obj).F_Method.Count;
							int j2, k2, L2;
							j2 = 0; k2 = i2; L2 = 1;
							for (;;)
							{
								if (L2 > 0 ? j2 >= k2 : j2 <= k2)
								{
									break;
								}// end IF ...
								AL4_object.Object_assign_hard(ref C_m, ((C_Type)C_tp.Obj).F_Method.get_obj(j2).Obj);
								if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
									AL4_system.check_long_operation();
								if (!(AL4_system.Is_none(C_m)))
								{
									// Compares references directly: only a method whose ancestor
									// link points at X_M itself matches.
									if (((C_Fun)C_m.Obj).F_Ancestor_.Obj == X_M.Obj)
									{
										// Returning early still runs the finally block, so both
										// held references are released.
										Q_there_are = true;
										return (Q_there_are);
									}// end IF ...
								}// end IF ...
								j2 += L2;
							}// end FOR ...
						}// end IF ...
					}// end IF ...
					j += L;
				}// end FOR ...
				// False when no descendant method matches, including when there are no classes at
				// all.
				return (Q_there_are);
			}
			finally
			{
				C_tp.Ref_dec_hard();
				C_m.Ref_dec_hard();
			}
		}// end M_there_are_descendants_for_method

		/// <summary>
		/// Maps the type of X_M's result variable to the text written after ": ". It expects
		/// F_Result to be non-none, which both callers check first.
		/// </summary>
		public virtual string M_result_type_name(Ref_obj X_M)
		{
			string Result = "";
			Ref_obj C_tp = C_Type.NoneObj_C_Type.hard_link;
			try
			{
				AL4_object.Object_assign_hard(ref C_tp, ((C_Var)((C_Fun)X_M.Obj).F_Result.Obj).F_Type_.Obj);
				// Kind 4 gives "Integer", kind 5 gives "Ref_obj", kinds 0, 1 and 3 give the type's
				// own final name, and kind 2 gives the generator's F_real_type. Any other kind
				// returns "".
				switch (((C_Type)C_tp.Obj).F_Kind)
				{
				case 4:
					Result = "Integer";
					break;
				case 5:
					Result = "Ref_obj";
					break;
				case 6:
					// For kind 6 the type's own name is kept only when its first character is "s":
					// a type named "sName" stays "sName", while one named "List" becomes
					// "Ref_obj".
					if ("s".Equals(AL4_system.Single_symbol(((C_Type)C_tp.Obj).F_Final_name, 0)))
					{
						Result = ((C_Type)C_tp.Obj).F_Final_name;
					}// end IF ...
					else
					{
						Result = "Ref_obj";
					}// end ELSE ...
					break;
				case 0:
				case 1:
				case 3:
					Result = ((C_Type)C_tp.Obj).F_Final_name;
					break;
				case 2:
					Result = ((C_Generator)this.THIS.hard_link.Obj).F_real_type;
					break;
				}// end CASE
				return (Result);
			}
			finally
			{
				C_tp.Ref_dec_hard();
			}
		}// end M_result_type_name

		/// <summary>
		/// Builds "name: type" for one parameter, e.g. "x: Integer"; the type text comes from
		/// M_type_gen_A.
		/// </summary>
		public virtual string M_gen_param(Ref_obj X_V)
		{
			string Result = "";
			Ref_obj q_TO = C_Generator.St_type_options.New();
			try
			{
				// A non-array parameter whose type is of kind 3 is prefixed with "const ".
				if (!(((C_Var)X_V.Obj).F_Is_array) && ((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind == 3)
				{
					Result = "const ";
				}// end IF ...
				// A fresh options structure is filled before the call. f_StrToString and f_Declare
				// are always set, and f_Array, f_Fixed and f_Weak are copied from the variable.
				AL4_object.Object_assign_hard(ref q_TO, C_Generator.St_type_options.New().Obj);
				((C_Generator.St_type_options)q_TO.Obj.write).f_StrToString = true;
				((C_Generator.St_type_options)q_TO.Obj.write).f_Array = ((C_Var)X_V.Obj).F_Is_array;
				((C_Generator.St_type_options)q_TO.Obj.write).f_Fixed = ((C_Var)X_V.Obj).F_Is_fixed;
				((C_Generator.St_type_options)q_TO.Obj.write).f_Weak = ((C_Var)X_V.Obj).Do.M_Is_weak();
				((C_Generator.St_type_options)q_TO.Obj.write).f_Declare = true;
				// The final name and type are appended after any "const " prefix, giving for
				// example "const s: <type text>".
				Result = Result + ((C_Var)X_V.Obj).F_Final_name + ": " + this.THIS.Do.M_type_gen_A(((C_Var)X_V.Obj).F_Type_, q_TO);
				return (Result);
			}
			finally
			{
				// The options structure is discarded on every exit, including when M_type_gen_A
				// throws.
				q_TO.Discard_struct();
			}
		}// end M_gen_param
	}
}
