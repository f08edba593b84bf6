/*
 * Emits C# source text for RTTI-style override methods and a list of function names into the
 * generator's output line list F_o. It reaches F_o through THIS.hard_link.Obj, cast to
 * C_Generator, and uses .write for changes. M_generate_1_RTTI_method writes the method signature
 * and the outer switch(index), then calls M_generate_RTTI_fields. That method walks a class's
 * fields (base class first when the class kind is 5) and writes one case per field, numbering
 * cases from 0 across the inheritance chain. The byte X_What selects which accessor is produced
 * and passes unchanged through both methods; many lines are built by appending to the last element
 * of F_o, so each append must follow the Add that started that line. M_output_all_function_names
 * lays out method names by global index, using M_unique_class_name to qualify names that clash
 * between classes, and M_is_console_app reads compiler flags.
 */
using System;
using AL4;
using static AL4.AL4_system;




namespace AL4_project
{
public partial class Methods_C_Generator : Methods_AL4_object 
{




/// <summary>
/// Writes one complete override method whose body is a switch over field indices, with X_What
/// choosing the parameter list, the per-field case bodies and the fallback return. X_Method_name is
/// emitted right after "public override ", so it must carry the return type as well as the name.
/// </summary>
public virtual void M_generate_1_RTTI_method(Ref_obj X_Class, string X_Method_name, byte X_What) 
{
	// Holds the field count as text; it is only filled when X_What is 0.
	string F_Str = "";
	try 
	{
		 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public override " + X_Method_name + "(");

		// Every kind except 0 takes a field index as its first parameter; kind 0 produces a
		// parameterless method.
		if (X_What != 0) 
		{
			 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "int index");
		}


		// Appends the remaining parameters to the signature line that is still last in F_o; kinds
		// 0 and 1 add nothing, so kind 1 ends up with just "int index".
		switch (X_What) 
		{
			case 4: 
				 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", bool Value, int Index_in_array");
				break;

			// The Value type follows the compiler's F_Int32 setting; for example, with F_Int32
			// false the signature ends ", long Value, int Index_in_array".
			case 5: 
				 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", ");

				if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Int32) 
				{
					 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "int");
				}
				else 
				{
					 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "long");
				}


				 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " Value, int Index_in_array");
				break;

			case 6: 
				 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", double Value, int Index_in_array");
				break;

			case 7: 
				 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", string Value, int Index_in_array");
				break;

			// These kinds take only the array element index after index.
			case 3: case 8: case 9: 
				 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", int Index_in_array");
				break;

			// Kind 2 takes a selector What, which the per-field switch(What) written by
			// M_generate_RTTI_fields branches on.
			case 2: 
				 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", int What");
				break;

			case 0: break;
			case 1: break;
		}
		 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ")");
		 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");

		// Without an index parameter, kind 0 gets only a bare block, and M_generate_RTTI_fields
		// writes no cases into it.
		if (X_What != 0) 
		{
			 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "switch(index)");
		}


		 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "{");
		// The returned next case number is discarded here; only the lines written into F_o matter.
		THIS.Do.M_generate_RTTI_fields(X_Class, 0, X_What);
		 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "}");

		// Fallback returns, reached when index matches no case or when a case body breaks out of
		// switch(index).
		switch (X_What) 
		{
			case 0: 
				// A second pass with X_What 0 writes nothing and only counts fields including
				// inherited ones, so a class with 2 base fields and 3 own fields yields "return
				// 5;".
				F_Str = Str(THIS.Do.M_generate_RTTI_fields(X_Class, 0, X_What));
				 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return " + F_Str + ";");
				break;

			case 1: case 3: 
				 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return " + "\"" + "\"" + ";");
				break;

			// Setters return false when the index is unknown or the field does not accept the
			// value.
			case 4: case 5: case 6: case 7: case 9: 
				 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return false;");
				break;

			case 8: 
				 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return NoneObj_AL4_object;");
				break;
		}

		// Kind 2 has no entry in the switch above; its "return 0;" is also where each field's
		// trailing "break;" leads.
		if (X_What == 2) 
		{
			 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return 0;");
		}


		 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
		 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");

	}
	catch (System.OutOfMemoryException __an_exc) 
	{
		// The exception is reported and rethrown only when this call is nested inside another
		// recursion-counted call; otherwise the partly written method stays in F_o.
		Any_exception(__an_exc);
		if (Recursion_counter > 1) 
		{
			throw;
		}
	}
}


/// <summary>
/// Writes the case labels and bodies for every field of X_Class, inherited fields first, and
/// returns the next unused case number. X_Case is the number to start from; kind 0 only counts.
/// </summary>
public virtual int M_generate_RTTI_fields(Ref_obj X_Class, int X_Case, byte X_What) 
{

	// The depth check runs before the increment and outside the try, so a throw here leaves
	// Recursion_counter untouched and does not run the finally.
	if (Recursion_counter > Max_recursion_deep) 
	{
		throw new TooDeepRecursionException();
	}


	Recursion_counter++;

	Ref_obj L_F = C_Var.NoneObj_C_Var.hard_link;

	int L_Result = 0;

	int L_Case = 0;

	int L_Field_count = 0;

	int L_I = 0;

	try 
	{
		L_Case = X_Case;

		// For a class of kind 5 with a base, the base's fields take the lower case numbers and
		// numbering continues from what the recursive call returns; for example, base fields get 0
		// and 1 and own fields start at 2.
		if (((C_Type)X_Class.Obj).F_Kind == 5 && !Is_none(((C_Type)X_Class.Obj).F_Base_)) 
		{
			L_Case = THIS.Do.M_generate_RTTI_fields(((C_Type)X_Class.Obj).F_Base_, L_Case, X_What);
		}


		L_Field_count = ((C_Type)X_Class.Obj).F_Field.Count;
		{
			int LCNT1 = L_Field_count;
			for (L_I = 0; L_I < LCNT1; L_I++) 
			{

				// L_F holds a hard reference to the current field, released in the finally.
				AL4_object.Object_assign_hard(ref L_F, ((C_Type)X_Class.Obj).F_Field.get_obj(L_I).Obj);

				// The shared activity counter drops once per field, and check_long_operation is
				// called once it goes negative.
				if ( --global_activity_counter < 0) 
				{
					check_long_operation();
				}


				if (X_What == 0) 
				{
					// Counting mode advances the number without writing any line.
					L_Case = L_Case + 1;
				}
				else 
				{
					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(12) + "case " + Str(L_Case) + ":");

					// The number advances before the body is written, so every later continue
					// leaves it correct for the next field.
					L_Case = L_Case + 1;


					switch (X_What) 
					{
						// Name getter: returns the RTTI prefix plus the field's first name as a
						// string literal.
						case 1: 
							 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return " + "\"" + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Names.get_str(0) + "\"" + ";");
							continue;

						// Typed setters for bool (4), integer (5) and double (6); the descriptive
						// comment is appended to the "case N:" line.
						case 4: case 5: case 6: 
							 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "// " + C_Generator.Names_E_what_return[X_What] + ": " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Final_name);


							// Arrays and fields of type kind 3, 5 or 6 get "return false;".
							// Otherwise the type kind must match the setter: kind 0 only with 4,
							// kind 2 only with 6, and kinds 1 and 4 only with 5.
							if (((C_Var)L_F.Obj).F_Is_array || ArrayContains(new byte[]{5, 6, 3}, ((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind)) 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return false;");
							}
							else if ((((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind == 0 && X_What != 4) || (((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind == 2 && X_What != 6) || (ArrayContains(new byte[]{1, 4}, ((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind) && X_What != 5)) 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return false;");
							}
							else 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Final_name + " = ");


								// The started assignment is completed per type kind; kind 4 gets a
								// cast, so with X_What 5 such a field becomes "prefixName =
								// (byte)Value;" followed by "return true;".
								switch (((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind) 
								{
									case 0: case 1: case 2: 
										 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "Value;");
										break;

									case 4: 
										 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "(byte)Value;");
										break;

									// For these kinds, the started assignment line is overwritten
									// with "return false;" and "return true;" is skipped.
									case 3: case 5: case 6: 
										 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, C_Generator.M_sp(16) + "return false;");
										continue;

								}


								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return true;");
							}

							continue;

						// String getter: only a non-array field of type kind 3 is returned; every
						// other field yields an empty string literal.
						case 3: 
						{
							if (((C_Var)L_F.Obj).F_Is_array || ((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind != 3) 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return " + "\"" + "\"" + ";");
							}
							else 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Final_name + ";");
							}


							continue;
						}

						// Object getter for type kinds 5 and 6: an array field returns the element
						// at Index_in_array through GetObjects, and a scalar returns the field
						// itself.
						case 8: 
						{
							if (((C_Var)L_F.Obj).F_Is_array && ArrayContains(new byte[]{5, 6}, ((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind)) 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Final_name + ".GetObjects(Index_in_array);");
							}
							else if (ArrayContains(new byte[]{5, 6}, ((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind)) 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Final_name + " ;");
							}
							else 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return " + "\"" + "\"" + ";");
							}


							continue;
						}

						// String setter: assigns Value to a non-array kind 3 field and breaks out
						// of switch(index), so the method then reaches the fallback written by
						// M_generate_1_RTTI_method.
						case 7: 
							 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "// SET_STRING: " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Final_name);


							if (((C_Var)L_F.Obj).F_Is_array || ((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind != 3) 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return false;");
							}
							else 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Final_name + " = Value;");

								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "break;");
							}


							continue;

						// Object setter for type kinds 5 and 6: arrays use SetObjects at
						// Index_in_array, and scalars use the weak or hard assignment helper
						// depending on the field's M_Is_weak.
						case 9: 
						{
							 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "// SET_OBJECT: " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Final_name);


							if (((C_Var)L_F.Obj).F_Is_array && ArrayContains(new byte[]{5, 6}, ((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind)) 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Final_name + ".SetObjects(Index_in_array, Value);");

								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return true;");
							}
							else if (ArrayContains(new byte[]{5, 6}, ((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind) && ((C_Var)L_F.Obj).Do.M_Is_weak()) 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "Object_assign_weak(" + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Final_name + ", Value);");

								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return true;");
							}
							else if (ArrayContains(new byte[]{5, 6}, ((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Kind)) 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "Object_assign_hard(" + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Final_name + ", Value);");

								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return true;");
							}
							else 
							{
								 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "return false;");
							}


							continue;
						}

						// Other kinds, in practice X_What 2, go on to the field-info block below.
						// Its trailing "break;" leaves switch(index), so the method's "return 0;"
						// follows, and an unknown What also reaches it.
						default: break;
					}


					 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "// FIELD_INFO: " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix + ((C_Var)L_F.Obj).F_Names.get_str(0));

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "switch(What)");

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "{");

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(20) + "case 0:");

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24) + "return " + Str(((C_Type)((C_Var)L_F.Obj).F_Type_.Obj).F_Type_total_index) + ";");

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(20) + "case 1:");

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24) + "return " + Str(C_Generator.M_bool_as_int(((C_Var)L_F.Obj).F_Is_array)) + ";");

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(20) + "case 2:");

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24) + "return " + Str(C_Generator.M_bool_as_int(((C_Var)L_F.Obj).F_Is_fixed)) + ";");

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(20) + "case 3:");

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24) + "return " + Str(C_Generator.M_bool_as_int(Single_symbol(((C_Var)L_F.Obj).F_Names.get_str(0), 0).Equals(C_String_functions.M_Upper(Single_symbol(((C_Var)L_F.Obj).F_Names.get_str(0), 0))))) + ";");

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(20) + "case 4:");

					// Selector 4 gives the element count for arrays and 0 otherwise. The earlier
					// selectors give the type's F_Type_total_index, the array and fixed flags as 0
					// or 1, and 1 when the name's character at position 0 equals its upper-case
					// form, so "Count" gives 1 and "count" gives 0.
					if (((C_Var)L_F.Obj).F_Is_array) 
					{
						 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24) + "return " + ((C_Var)L_F.Obj).F_Final_name + ".Count;");
					}
					else 
					{
						 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24) + "return 0;");
					}


					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "}");

					 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16) + "break;");
				}
			}
		}


		// The next free case number; with X_What 0 it equals the number of fields counted so far
		// across the chain.
		L_Result = L_Case;

	}
	catch (System.OutOfMemoryException __an_exc) 
	{
		Any_exception(__an_exc);
		// Nested calls rethrow so the outermost call handles the failure; only the outermost one
		// returns 0.
		if (Recursion_counter > 1) 
		{
			throw;
		}
		L_Result = 0;
	}
	catch (TooDeepRecursionException __an_exc) 
	{
		Any_exception(__an_exc);
		if (Recursion_counter > 1) 
		{
			throw;
		}
		L_Result = 0;
	}
	finally 
	{
		// Runs on every exit from the try, balancing the increment above and releasing the field
		// reference.
		Recursion_counter--;
		L_F.Ref_dec_hard();
	}

	return L_Result;
}


/// <summary>
/// Returns true only when the compiler has neither F_Noconsole set nor "$Visual" in F_Defined_name;
/// on a true result it also makes sure F_no_visual_option_reported is set.
/// </summary>
public virtual bool M_is_console_app() 
{
	bool L_Console = false;

	L_Console = false;

	if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Noconsole) 
	{
		return L_Console;
	}


	// A match anywhere in the defined name is enough.
	if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$Visual") >= 0) 
	{
		return L_Console;
	}


	L_Console = true;

	// Once the flag is set, later calls return true without writing to the generator.
	if (((C_Generator)THIS.hard_link.Obj).F_no_visual_option_reported) 
	{
		return L_Console;
	}


	((C_Generator)THIS.hard_link.Obj.write).F_no_visual_option_reported = true;


	return L_Console;
}


/// <summary>
/// Writes one quoted "Class.method" line per global method number into F_o, ordered by F_Global_n,
/// with "?" filling numbers that no listed method takes.
/// </summary>
public virtual void M_output_all_function_names() 
{
	DynAStr L_D = new DynAStr();

	Ref_obj L_Class = C_Type.NoneObj_C_Type.hard_link;

	Ref_obj L_F = C_Fun.NoneObj_C_Fun.hard_link;

	int L_I = 0;

	int L_I_2 = 0;

	string L_Name = "";

	int L_I_4 = 0;

	int L_Index = 0;

	try 
	{
		// Empties the list before it is filled.
		L_D.Delete_range(0, int.MaxValue);


		{
			int LCNT11 = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count;
			for (L_I = 0; L_I < LCNT11; L_I++) 
			{

				AL4_object.Object_assign_hard(ref L_Class, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(L_I).Obj);

				if ( --global_activity_counter < 0) 
				{
					check_long_operation();
				}


				{
					int LCNT21 = ((C_Type)L_Class.Obj).F_Method.Count;
					for (L_I_2 = 0; L_I_2 < LCNT21; L_I_2++) 
					{

						AL4_object.Object_assign_hard(ref L_F, ((C_Type)L_Class.Obj).F_Method.get_obj(L_I_2).Obj);

						if ( --global_activity_counter < 0) 
						{
							check_long_operation();
						}


						// Methods whose final name is "-" get no entry, so their slot stays "?"
						// unless another method has the same number.
						if ("-".Equals(((C_Fun)L_F.Obj).F_Final_name)) 
						{
							continue;
						}


						{
							// Grows L_D with "?" up to index F_Global_n. With 2 entries and
							// F_Global_n 4, slots 2, 3 and 4 are added; a later method numbered 3
							// adds none and overwrites slot 3.
							int LCNT41 = ((C_Fun)L_F.Obj).F_Global_n + 1;
							for (L_I_4 = L_D.Count; L_I_4 < LCNT41; L_I_4++) 
							{

								if ( --global_activity_counter < 0) 
								{
									check_long_operation();
								}


								L_D.Add("?");
							}
						}


						L_Index = ((C_Fun)L_F.Obj).F_Global_n;

						// For a duplicate F_Global_n, the name written last is kept.
						L_D.set_str(L_Index, THIS.Do.M_unique_class_name(L_Class) + "." + ((C_Fun)L_F.Obj).F_Names.get_str(0));
					}
				}
			}
		}


		{
			int LCNT61 = L_D.Count;
			for (L_I = 0; L_I < LCNT61; L_I++) 
			{

				L_Name = L_D.get_str(L_I);

				if ( --global_activity_counter < 0) 
				{
					check_long_operation();
				}


				 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\"" + L_Name + "\"" + ",");
			}
		}


		// If the last line in F_o ends in a comma, that line is cut back through Substring so the
		// list does not end in a separator. The check looks at whatever line is last, even when no
		// names were written.
		if (Single_symbol(((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1), ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1).Length - 1).Equals(",")) 
		{
			 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, Substring(((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1), 0, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1).Length - 1 - 1));
		}

	}
	catch (System.OutOfMemoryException __an_exc) 
	{
		Any_exception(__an_exc);
		// Rethrows only inside a recursion-counted call; otherwise the lines already written are
		// kept and the method returns.
		if (Recursion_counter > 1) 
		{
			throw;
		}
		return;
	}
	finally 
	{
		// Releases the temporary list and both hard references on every exit.
		L_D.Clear();
		L_Class.Ref_dec_hard();
		L_F.Ref_dec_hard();
	}
}


/// <summary>
/// Returns the class's first name, or its M_Whole_name() when any other class in F_All_classes has
/// the same first name, so every class in a clash gets the longer form.
/// </summary>
public virtual string M_unique_class_name(Ref_obj X_Class) 
{
	string L_Class_unique_name = "";

	Ref_obj L_Another = C_Type.NoneObj_C_Type.hard_link;

	int L_I_3 = 0;

	try 
	{
		{
			int LCNT3 = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count;
			for (L_I_3 = 0; L_I_3 < LCNT3; L_I_3++) 
			{

				AL4_object.Object_assign_hard(ref L_Another, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(L_I_3).Obj);

				if ( --global_activity_counter < 0) 
				{
					check_long_operation();
				}


				// The reference comparison skips X_Class itself, and the character at position 1
				// is compared as a quick filter before the full names are compared.
				if ((object)L_Another.Obj != (object)X_Class.Obj && Single_symbol(((C_Type)X_Class.Obj).F_Names.get_str(0), 1).Equals(Single_symbol(((C_Type)L_Another.Obj).F_Names.get_str(0), 1)) && ((C_Type)X_Class.Obj).F_Names.get_str(0).Equals(((C_Type)L_Another.Obj).F_Names.get_str(0))) 
				{
					 L_Class_unique_name = ((C_Type)X_Class.Obj).Do.M_Whole_name();
					return L_Class_unique_name;
				}
			}
		}


		 L_Class_unique_name = ((C_Type)X_Class.Obj).F_Names.get_str(0);
		return L_Class_unique_name;

	}
	finally 
	{
		L_Another.Ref_dec_hard();
	}
}


} // end of class Methods_C_Generator
} // end of namespace AL4_project
