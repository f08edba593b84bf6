/*
 * Writes C# source lines into the generator's output list F_o. It covers local variable
 * declarations with default initializers, the matching release code at the end of a block, the
 * on-demand List_temps pool, cleanup lines for class fields, and the preamble for each statement
 * before handing it to a statement-specific generator. Every method works on the shared
 * C_Generator reached through THIS, adding lines at the current F_spaces indent and raising flags
 * such as F_fixed_arr, F_object_var, F_dynamic_arr and F_list_temps_used. M_init_local_vars and
 * M_dispose_local_vars both filter the same function's locals by block, and the dispose side
 * passes single variables to M_gen_dispose_var. Each method catches only OutOfMemoryException,
 * reports it through AL4_system.Any_exception, and rethrows only when Recursion_counter exceeds 1.
 */
using System;
namespace AL4_project
{
	using AL4;
	using AS = AL4.DynAStr;
	public partial class Methods_C_Generator: AL4.Methods_AL4_object
	{
		/// <summary>
		/// Declares every local of function X_F that belongs to block X_Loc as one output line of
		/// the form "type name = initializer;". The line is built in three appends to the last
		/// entry of F_o.
		/// </summary>
		public virtual void M_init_local_vars(AL4.Ref_obj X_F, AL4.Ref_obj X_Loc)
		{
			// Var holds a hard reference that Object_assign_hard moves to each local in turn; the
			// finally block drops whichever reference is held last.
			AL4.Ref_obj Var = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				int m = 0;
				int k = 0;string s = "";string r = "";
				// The local count is read once, before the first pass of the loop.
				for (k = ((C_Fun)(object)X_F.Obj).F_Local_var.Count,m=0; m<k; m++)
				{
					AL4.AL4_object.Object_assign_hard(ref Var,((C_Fun)(object)X_F.Obj).F_Local_var.get_obj(m).Obj);
					// Each pass decrements the shared activity counter; once it goes below zero,
					// check_long_operation is called.
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); };
					// Locals of other blocks in the same function are skipped here and declared by
					// the call made for their own block.
					if (((C_Var)(object)Var.Obj).F_In_local_.Obj==X_Loc.Obj)
					{
						// This flag is raised before the F_Replaced test, so a fixed or List_temps
						// local sets it even when no declaration is written for it.
						if (((C_Var)(object)Var.Obj).F_Is_fixed || ((String)"List_temps").Equals(((C_Var)(object)Var.Obj).F_Final_name))
						{
							((C_Generator)(object)THIS.hard_link.Obj.write).F_fixed_arr = true;
						}
						if (((C_Var)(object)Var.Obj).F_Replaced==false)
						{
							// A local whose first name is RESULT is always declared, even when it
							// is a parameter. Any other local is declared only if it is not a
							// parameter and its last name is not THIS.
							if (((String)"RESULT").Equals(((C_Var)(object)Var.Obj).F_Names.get_str((int)0)) || (((C_Var)(object)Var.Obj).F_Is_param==false && ((String)"THIS").Equals(((C_Var)(object)Var.Obj).F_Names.get_str(((C_Var)(object)Var.Obj).F_Names.Count-1))==false))
							{
								((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+THIS.Do.M_type_gen(((C_Var)(object)Var.Obj).F_Type_,C_Generator.M_A_if(((C_Var)(object)Var.Obj).F_Is_array)+C_Generator.M_F_if(((C_Var)(object)Var.Obj).F_Is_fixed)+C_Generator.M_W_if(((C_Var)(object)Var.Obj).Do.M_Is_weak()))+" ");
								// The final name is used when it is set; otherwise the last entry
								// of F_Names is used.
								if (((String)"").Equals(((C_Var)(object)Var.Obj).F_Final_name)==false)
								{
									((C_Generator)(object)THIS.hard_link.Obj.write).F_o.set_str((int)((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str((int)((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+((C_Var)(object)Var.Obj).F_Final_name+" = ");
								}
								else
								{
									((C_Generator)(object)THIS.hard_link.Obj.write).F_o.set_str((int)((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str((int)((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+((C_Var)(object)Var.Obj).F_Names.get_str(((C_Var)(object)Var.Obj).F_Names.Count-1)+" = ");
								}
								// The default initializer depends on the type kind. For example, a
								// kind 2 local named n gives "n = 0", and a kind 3 local gives an
								// empty string literal.
								switch (((C_Type)(object)((C_Var)(object)Var.Obj).F_Type_.Obj).F_Kind)
								{
								case (byte)0: //BOOL
									s = "false"; break;
								case (byte)2: //IINT
								case (byte)1: //CHAR
								case (byte)4: //enum
									s = "0"; break;
								case (byte)3: //STR
									s = '"'.ToString()+'"'; break;
								case (byte)6: //struct
									// A struct type S declared inside class C gives "C.S.New()".
									// Struct and object locals both set F_object_var.
									s = ((C_Type)((C_Type)((C_Var)(object)Var.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name+'.'+((C_Type)(object)((C_Var)(object)Var.Obj).F_Type_.Obj).F_Final_name+".New()";
									((C_Generator)(object)THIS.hard_link.Obj.write).F_object_var = true;
									break;
								case (byte)5: //object
									s = ((C_Type)(object)((C_Var)(object)Var.Obj).F_Type_.Obj).F_Final_name;
									// An object type T gives "T.NoneObj_T.hard_link", so the local
									// starts out pointing at the type's None object.
									s = s+".NoneObj_"+s+".hard_link";
									((C_Generator)(object)THIS.hard_link.Obj.write).F_object_var = true;
									break;
								} //switch
								// For arrays, the scalar initializer built above is discarded and
								// replaced by a constructor call.
								if (((C_Var)(object)Var.Obj).F_Is_array)
								{
									// Adding the char 'A' to the string returned by M_F_if yields
									// a string, so the type suffix always starts with A and may be
									// followed by the fixed and weak markers.
									s = "new "+THIS.Do.M_type_gen(((C_Var)(object)Var.Obj).F_Type_,'A'+C_Generator.M_F_if(((C_Var)(object)Var.Obj).F_Is_fixed)+C_Generator.M_W_if(((C_Var)(object)Var.Obj).Do.M_Is_weak()))+"(";
									r = ((C_Type)(object)((C_Var)(object)Var.Obj).F_Type_.Obj).F_Final_name;
									if (((byte)((C_Type)(object)((C_Var)(object)Var.Obj).F_Type_.Obj).F_Kind==(byte)5))
									{
										s = s+r+".NoneObj_"+r+".hard_link";
									}
									else if (((byte)((C_Type)(object)((C_Var)(object)Var.Obj).F_Type_.Obj).F_Kind==(byte)6))
									{
										s = s+((C_Type)((C_Type)((C_Var)(object)Var.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name+'.'+r+".NoneObj_"+r+".hard_link";
									}
									// A fixed array whose size type is kind 4 takes that type's
									// item count as its length. For example, object type T with a
									// three-item size type gives "new …(T.NoneObj_T.hard_link,
									// 3)".
									if (((C_Var)(object)Var.Obj).F_Is_fixed && (((byte)((C_Type)(object)((C_Var)(object)Var.Obj).F_Size_type_.Obj).F_Kind==(byte)4)))
									{
										// The ", " separator is added only for kinds 5 and 6,
										// because only those already have a None element argument
										// before the length.
										s = s+(AL4.AL4_system.ArrayContains(new byte[]{(byte)5,(byte)6},((C_Type)(object)((C_Var)(object)Var.Obj).F_Type_.Obj).F_Kind) ? ", " : "")+AL4.AL4_system.Str((int)((C_Type)(object)((C_Var)(object)Var.Obj).F_Size_type_.Obj).F_Items.Count);
									}
									else if ((((C_Var)(object)Var.Obj).F_Is_fixed && (AL4.AL4_system.ArrayContains(new byte[]{(byte)5,(byte)6},((C_Type)(object)((C_Var)(object)Var.Obj).F_Type_.Obj).F_Kind)==false)))
									{
										// A fixed scalar array whose size type is not kind 4 is
										// given the length 0. A fixed object or struct array of
										// that kind gets only its None element argument.
										s = s+"0";
									}s = s+")";
									// Only non-fixed arrays set F_dynamic_arr.
									if (((C_Var)(object)Var.Obj).F_Is_fixed==false)
									{
										((C_Generator)(object)THIS.hard_link.Obj.write).F_dynamic_arr = true;
									}
								}
								((C_Generator)(object)THIS.hard_link.Obj.write).F_o.set_str((int)((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+s+";");
							}
						}
					}
				}
			}
			catch (OutOfMemoryException ex_OO) { AL4.AL4_system.Any_exception(ex_OO); if (AL4.AL4_system.Recursion_counter>1) { throw; } return; }
			finally { Var.Ref_dec_hard(); }}

		/// <summary>
		/// Writes the release code for the locals of block X_Loc in function X_F. A local is
		/// skipped if it is replaced, is a parameter of X_F, or has THIS or RESULT as its first
		/// name.
		/// </summary>
		public virtual void M_dispose_local_vars(AL4.Ref_obj X_F, AL4.Ref_obj X_Loc)
		{
			AL4.Ref_obj Var = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				int j = 0;
				int v = 0;
				for (v = ((C_Fun)(object)X_F.Obj).F_Local_var.Count,j=0; j<v; j++)
				{
					AL4.AL4_object.Object_assign_hard(ref Var,((C_Fun)(object)X_F.Obj).F_Local_var.get_obj(j).Obj);
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); };
					// Parameters are found with F_Param.IndexOf, which looks up the variable
					// reference itself; the filter does not compare names.
					if ((((C_Var)(object)Var.Obj).F_In_local_.Obj==X_Loc.Obj && ((C_Var)(object)Var.Obj).F_Replaced==false) && (((C_Fun)(object)X_F.Obj).F_Param.IndexOf(Var)<0))
					{
						// Unlike the declaration side, this test looks only at the first name for
						// both THIS and RESULT.
						if ((AL4.AL4_system.ArrayContains(new String[]{"THIS","RESULT"},((C_Var)(object)Var.Obj).F_Names.get_str((int)0))==false))
						{
							// The List_temps local is returned to the pool with release_temp_lists
							// instead of being disposed, and F_list_temps_released records that
							// this happened.
							if ((((String)"List_temps").Equals(((C_Var)(object)Var.Obj).F_Final_name)))
							{
								((C_Generator)(object)THIS.hard_link.Obj.write).F_list_temps_released = true;
								((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"ArrayAny.release_temp_lists(List_temps);");
							}
							else if ((((C_Generator)THIS.hard_link.Obj).F_do_not_release.IndexOf(Var)<0 && C_String_functions.M_Starting(((C_Var)(object)Var.Obj).F_Names.get_str((int)0),"temp_inline")==false))
							{
								// Locals listed in F_do_not_release, and locals whose first name
								// starts with "temp_inline", get no release line.
								THIS.Do.M_gen_dispose_var(Var);
							}
						}
					}
				}
			}
			catch (OutOfMemoryException ex_OO) { AL4.AL4_system.Any_exception(ex_OO); if (AL4.AL4_system.Recursion_counter>1) { throw; } return; }
			finally { Var.Ref_dec_hard(); }}

		/// <summary>
		/// Makes sure the current function has a List_temps array local. F_list_temps_used is set
		/// before the presence check, so it is raised even when the local already exists.
		/// </summary>
		public virtual void M_provide_list_temps()
		{
			AL4.Ref_obj Loc = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				int i = 0;
				int k = 0;
				string s = "";
				((C_Generator)(object)THIS.hard_link.Obj.write).F_list_temps_used = true;
				// If the function already has the list, this returns, so repeated calls do not add
				// a second declaration.
				if (C_Generator.M_list_temps_present(((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun))
				{
					return ;
				}
				AL4.AL4_object.Object_assign_hard(ref Loc,C_Var.New().Obj);
				((C_Var)(object)Loc.Obj.write).F_Line = (int)-2;
				AL4.AL4_object.Object_assign_weak(ref ((C_Var)(object)Loc.Obj.write).F_In_fun_,((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj);
				((C_Var)(object)Loc.Obj.write).F_Is_array = true;
				((C_Var)(object)Loc.Obj).Do.CONSTRUCT();
				((C_Fun)(object)((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.Add(Loc);
				((C_Var)(object)Loc.Obj).Do.M_Set_final_name("List_temps");
				// The scan runs backward from the last output line to find the nearest earlier
				// line that is exactly "{". The allocation is inserted directly after that brace.
				for (k = (int)((C_Generator)THIS.hard_link.Obj).F_o.Count-1,i=(int)k; i>-1; i--)
				{
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); };
					if ((((String)"{")).Equals(((C_Generator)THIS.hard_link.Obj).F_o.get_str(i)))
					{
						s = "var List_temps = ArrayAny.allocate_list_temps();";
						((C_Generator)THIS.hard_link.Obj).F_o.Insert(i+1,((C_Generator)THIS.hard_link.Obj).F_spaces+s);
						return ;
					}
				}
			}
			catch (OutOfMemoryException ex_OO) { AL4.AL4_system.Any_exception(ex_OO); if (AL4.AL4_system.Recursion_counter>1) { throw; } return; }
			finally { Loc.Ref_dec_hard(); }}

		/// <summary>
		/// Writes one cleanup line for each field of class X_Class, indented four spaces past
		/// F_spaces and addressed through THIS. Scalar fields, and fixed arrays of scalars, produce
		/// no line.
		/// </summary>
		public virtual void M_gen_unref_class_field_objects(AL4.Ref_obj X_Class)
		{
			AL4.Ref_obj V = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				int j = 0;
				int l = 0;
				for (l = ((C_Type)(object)X_Class.Obj).F_Field.Count,j=0; j<l; j++)
				{
					AL4.AL4_object.Object_assign_hard(ref V,((C_Type)(object)X_Class.Obj).F_Field.get_obj(j).Obj);
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); };
					// The branches are tested in order, and the first match wins. Any dynamic
					// array, or a fixed array of object or struct, is cleared. A weak object or
					// struct field is pointed back at its None object with Object_assign_weak. A
					// remaining object field gets Object_assign_hard, and a remaining struct field
					// gets Discard_struct.
					if (((C_Var)(object)V.Obj).F_Is_array && (((C_Var)(object)V.Obj).F_Is_fixed==false))
					{
						((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"    THIS."+((C_Var)(object)V.Obj).F_Final_name+".Clear();");
					}
					else if ((((C_Var)(object)V.Obj).F_Is_array && AL4.AL4_system.ArrayContains(new byte[]{(byte)5,(byte)6},((C_Type)(object)((C_Var)(object)V.Obj).F_Type_.Obj).F_Kind)))
					{
						((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"    THIS."+((C_Var)(object)V.Obj).F_Final_name+".Clear();");
					}
					else if ((AL4.AL4_system.ArrayContains(new byte[]{(byte)5,(byte)6},((C_Type)(object)((C_Var)(object)V.Obj).F_Type_.Obj).F_Kind) && ((C_Var)(object)V.Obj).Do.M_Is_weak()))
					{
						((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"    AL4_object.Object_assign_weak(ref THIS."+((C_Var)(object)V.Obj).F_Final_name+", "+((C_Type)(object)((C_Var)(object)V.Obj).F_Type_.Obj).F_Final_name+".NoneObj_"+((C_Type)(object)((C_Var)(object)V.Obj).F_Type_.Obj).F_Final_name+");");
					}
					else if (((byte)((C_Type)(object)((C_Var)(object)V.Obj).F_Type_.Obj).F_Kind==(byte)5))
					{
						((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"    AL4_object.Object_assign_hard(ref THIS."+((C_Var)(object)V.Obj).F_Final_name+", "+((C_Type)(object)((C_Var)(object)V.Obj).F_Type_.Obj).F_Final_name+".NoneObj_"+((C_Type)(object)((C_Var)(object)V.Obj).F_Type_.Obj).F_Final_name+");");
					}
					else if (((byte)((C_Type)(object)((C_Var)(object)V.Obj).F_Type_.Obj).F_Kind==(byte)6))
					{
						((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"    (THIS."+((C_Var)(object)V.Obj).F_Final_name+").Discard_struct();");
					}
				}
			}
			catch (OutOfMemoryException ex_OO) { AL4.AL4_system.Any_exception(ex_OO); if (AL4.AL4_system.Recursion_counter>1) { throw; } return; }
			finally { V.Ref_dec_hard(); }}

		/// <summary>
		/// Writes the release line for one variable: Clear for any array, Ref_dec_hard for kind 5,
		/// Discard_struct for kind 6, and nothing for other kinds.
		/// </summary>
		public virtual void M_gen_dispose_var(AL4.Ref_obj X_V)
		{ try
			{
				if (((C_Var)(object)X_V.Obj).F_Is_array)
				{
					// An array with no final name is given its last name as final name. This
					// changes the variable itself, so later code that reads F_Final_name sees the
					// new name.
					if ((((String)"").Equals(((C_Var)(object)X_V.Obj).F_Final_name)))
					{
						((C_Var)(object)X_V.Obj).Do.M_Set_final_name(((C_Var)(object)X_V.Obj).F_Names.get_str(((C_Var)(object)X_V.Obj).F_Names.Count-1));
					}
					((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+((C_Var)(object)X_V.Obj).F_Final_name+".Clear();");
				}
				else if (((byte)((C_Type)(object)((C_Var)(object)X_V.Obj).F_Type_.Obj).F_Kind==(byte)5))
				{
					((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+((C_Var)(object)X_V.Obj).F_Final_name+".Ref_dec_hard();");
				}
				else if (((byte)((C_Type)(object)((C_Var)(object)X_V.Obj).F_Type_.Obj).F_Kind==(byte)6))
				{
					((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+'('+((C_Var)(object)X_V.Obj).F_Final_name+").Discard_struct();");
				}
			}
			catch (OutOfMemoryException ex_OO) { AL4.AL4_system.Any_exception(ex_OO); if (AL4.AL4_system.Recursion_counter>1) { throw; } return; }}

		/// <summary>
		/// Writes a statement's marker comment and optional test-coverage lines, then calls the
		/// generator that matches F_Work. The marker shows F_Line plus one, so total statement 12
		/// on F_Line 4 gives "// stmt: 12 (Line:5)".
		/// </summary>
		public virtual void M_statement_gen(AL4.Ref_obj X_St)
		{ try
			{
				int k = 0;
				int v = 0;
				String s = "";String g = "";String r = "";String f = "";
				((C_Generator)(object)THIS.hard_link.Obj.write).F_close_br = false;
				((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"// stmt: "+AL4.AL4_system.Str((int)((C_Statement)(object)X_St.Obj).F_Total_stmt)+" (Line:"+AL4.AL4_system.Str((int)((C_Statement)(object)X_St.Obj).F_Line+1)+")");
				// Inlined statements also carry their inline index on the same marker line.
				if (((String)"").Equals(((C_Statement)(object)X_St.Obj).F_Inline_index)==false)
				{
					((C_Generator)(object)THIS.hard_link.Obj.write).F_o.set_str((int)((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+" INLINE: "+((C_Statement)(object)X_St.Obj).F_Inline_index+" ("+AL4.AL4_system.Str((int)((C_Statement)(object)X_St.Obj).F_Total_stmt)+")");
				}
				// When a test is being generated and the statement line is positive, a line
				// setting Test_caller is emitted.
				if (((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value && ((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Generating_test()) if (((C_Statement)(object)X_St.Obj).F_Line>0)
				{
					((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"AL4_system.Test_caller = ");
					if (((C_Type)(object)((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Modifiers.get_bool((int)0))
					{
						((C_Generator)(object)THIS.hard_link.Obj.write).F_o.set_str((int)((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"AL4_system.Test_caller % 1000000L + "+AL4.AL4_system.Str((int)((C_Statement)(object)X_St.Obj).F_Line)+" * 1000000L;");
					}
					else
					{
						((C_Generator)(object)THIS.hard_link.Obj.write).F_o.set_str((int)((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+AL4.AL4_system.Str((int)((C_Statement)(object)X_St.Obj).F_Line)+";");
					}
				}
				// When not generating a test, each positive-line statement except kinds 8 and 18
				// records its line in F_tcl and in the class's test_lines table.
				if (((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value && ((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Generating_test()==false) if ((int)((C_Statement)(object)X_St.Obj).F_Line>0)
				{
					if ((int)((C_Statement)(object)X_St.Obj).F_Work!=(int)8 && (int)((C_Statement)(object)X_St.Obj).F_Work!=(int)18)
					{
						for (v = ((C_Generator)THIS.hard_link.Obj).F_tcl.Count,k=(int)((C_Statement)(object)X_St.Obj).F_Line+(int)1; (int)v<(int)k; v=(int)v+1)
						{
							if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); };
							((C_Generator)(object)THIS.hard_link.Obj.write).F_tcl.Add(-1);
						}
						// The entry for this line is set to 0 unless the function is trivial and
						// the class's second modifier flag is set at the same time.
						if (((C_Fun)(object)((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Is_trivial==false || ((C_Type)(object)((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Modifiers.get_bool((int)1)==false)
						{
							k = (int)((C_Statement)(object)X_St.Obj).F_Line;
							((C_Generator)(object)THIS.hard_link.Obj.write).F_tcl.set_int(k,0);
						}
						// The table name is qualified with the class name unless the function's
						// fourth modifier flag is set.
						if (((C_Fun)(object)((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Modifiers.get_bool((int)3)==false)
						{
							r = ((C_Type)(object)((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Final_name+'.';
						}
						else
						{
							r = "";
						}
						g = r+"test_lines_"+((C_Type)(object)((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Final_name+"["+AL4.AL4_system.Str((int)((C_Statement)(object)X_St.Obj).F_Line)+"]";
						((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"if ("+g+" == 0) "+g+" = AL4_system.Test_caller;");
					}
				}
				((C_Generator)(object)THIS.hard_link.Obj.write).F_line_current_statement = (int)((C_Generator)THIS.hard_link.Obj).F_o.Count;
				// F_line_current_statement, set just above, is the index of the first line the
				// statement body writes. It is recorded after the marker and test lines, so those
				// lines come before it.
				switch ((int)((C_Statement)(object)X_St.Obj).F_Work)
				{
				case 0:; //Assign
					s = THIS.Do.M_generate_assign(AL4.AL4_system.As_obj(X_St,C_Assign.NoneObj_C_Assign.hard_link));
					// If RESULT would be set to 0 again right after a line that already ends in
					// "RESULT = 0;", and only a "//" line separates them, that comment line is
					// removed and the new assignment is not written.
					if ((((String)"RESULT").Equals(((C_Var)(object)((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_St,C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Var_arg.Obj).F_Final_name) && (C_String_functions.M_Ending(s,"RESULT = 0;") && (C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)),"//") && C_String_functions.M_Ending(((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1-1),"RESULT = 0;")))))
					{
						((C_Generator)THIS.hard_link.Obj).F_o.Delete(((C_Generator)THIS.hard_link.Obj).F_o.Count-1);
					}
					else
					{
						((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(s);
					}
					break;
				case 1:; //Append
					// Assign and Append return their text for this method to add. The other
					// generators write to F_o themselves.
					f = THIS.Do.M_generate_append(AL4.AL4_system.As_obj(X_St,C_Assign.NoneObj_C_Assign.hard_link));
					((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(f);
					break;
				case 2:; //Output
					THIS.Do.M_generate_output(AL4.AL4_system.As_obj(X_St,C_Assign.NoneObj_C_Assign.hard_link));
					break;
				case 3:; //Input
					THIS.Do.M_generate_input(AL4.AL4_system.As_obj(X_St,C_Assign.NoneObj_C_Assign.hard_link));
					break;
				case 4:; //Break
					THIS.Do.M_generate_break(AL4.AL4_system.As_obj(X_St,C_For.NoneObj_C_For.hard_link));
					break;
				// Kinds 6 and 5 share the continue generator.
				case 6:
				case 5:; //For_continue
					THIS.Do.M_generate_cont(AL4.AL4_system.As_obj(X_St,C_For.NoneObj_C_For.hard_link));
					break;
				case 7:; //Return
					THIS.Do.M_generate_return(AL4.AL4_system.As_obj(X_St,C_Case.NoneObj_C_Case.hard_link));
					break;
				// Kinds 9 and 8 share the case generator.
				case 9:
				case 8:; //Case
					THIS.Do.M_gen_case(AL4.AL4_system.As_obj(X_St,C_Case.NoneObj_C_Case.hard_link));
					break;
				case 10:; //Limit
					THIS.Do.M_gen_limit(AL4.AL4_system.As_obj(X_St,C_Limit.NoneObj_C_Limit.hard_link));
					break;
				case 11:; //Local
					THIS.Do.M_gen_local(AL4.AL4_system.As_obj(X_St,C_Local.NoneObj_C_Local.hard_link));
					break;
				case 12:; //For_idx
					THIS.Do.M_generate_for(AL4.AL4_system.As_obj(X_St,C_For.NoneObj_C_For.hard_link));
					break;
				case 13:; //Push
					THIS.Do.M_generate_push(AL4.AL4_system.As_obj(X_St,C_Assign.NoneObj_C_Assign.hard_link));
					break;
				case 14:; //Stop
					THIS.Do.M_generate_stop(AL4.AL4_system.As_obj(X_St,C_Case.NoneObj_C_Case.hard_link));
					break;
				case 16:; //Assert
					THIS.Do.M_generate_assert(AL4.AL4_system.As_obj(X_St,C_Case.NoneObj_C_Case.hard_link));
					break;
				case 17:; //Block
					// A nested block is written only when the compiler is not in its final mode
					// and the statement is not marked F_Ignore.
					if ((((C_Compiler)(object)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final==false && ((C_Assign)(object)AL4.AL4_system.As_obj(X_St,C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Ignore==false))
					{
						THIS.Do.M_generate_block(((C_Statement)(object)X_St.Obj).F_Block_);
					}
					break;
				case 18:; //Statement, not to be executed.
					THIS.Do.M_gen_comment_block(AL4.AL4_system.As_obj(X_St,C_Assign.NoneObj_C_Assign.hard_link));
					break;
				} //switch
			}
			catch (OutOfMemoryException ex_OO) { AL4.AL4_system.Any_exception(ex_OO); if (AL4.AL4_system.Recursion_counter>1) { throw; } }}

		/// <summary>
		/// Gives the methods in this class typed access to the C_Generator held by hard_link. Every
		/// output list, flag and nested generator call above goes through it.
		/// </summary>
		public C_Generator THIS { get { return (C_Generator)hard_link.Obj; } }
	} //class
} //package
