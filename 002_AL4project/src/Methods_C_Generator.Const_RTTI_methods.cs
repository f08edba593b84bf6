/*
 * Turns constants, array literals, type casts, object creation and per-class RTTI accessors into
 * Pascal-style source text for the C_Generator back end. Constant text is chosen by the type's
 * kind code (0 boolean, 1 integer, 2 real, 3 string, 4 enum, 5 class, 6 object), and mistakes are
 * reported through the owning compiler's M_Error. Array literals create a named typed constant,
 * insert it into the generator's F_im lines, and return a constructor call that refers to it. RTTI
 * generation saves the generator's F_RTTI_decl and F_RTTI_Class, sets them for one class, emits
 * ten accessor functions in a fixed order through M_generate_1_RTTI_method, and restores both
 * fields afterwards.
 */
using System;
using System.Xml.Serialization;

namespace AL4_project
{
	public partial class Methods_C_Generator : AL4.Methods_AL4_object
	{
		/// <summary>
		/// Builds the literal text for constant X_V. The stored typed value (F_Int_c, F_Real_c or
		/// F_Str_c) is used, except where the constant's source text (F_Constant_value) must be
		/// kept as an expression.
		/// </summary>
		public virtual string M_gen_const_value(AL4.Ref_obj X_V)
		{
			string M_gen_const_value = "";
			string v_const = "";
			v_const = ((C_Var)X_V.Obj).F_Constant_value;
			// Source text whose first symbol is a space is treated as if there were no source text
			// at all.
			if (" ".Equals(AL4.AL4_system.Single_symbol(v_const, 0)) == true)
			{
				v_const = "";
			}
			switch(((C_Type)(((C_Var)X_V.Obj).F_Type_.Obj)).F_Kind)
			{
				// The boolean value comes only from F_Int_c, where any nonzero value gives true.
				// Source text other than TRUE or FALSE is an error, unless the constant has no
				// name or is itself named TRUE or FALSE.
				case 0:  /* boolean */
					if (((C_Var)X_V.Obj).F_Int_c != 0)
					{
						M_gen_const_value = "true";
					}
					else
					{
						M_gen_const_value = "false";
					}
					if (AL4.AL4_system.ArrayContains(new string[]{"TRUE", "FALSE"}, v_const) == false)
					{
						if (AL4.AL4_system.ArrayContains(new string[]{"", "TRUE", "FALSE"}, ((C_Var)X_V.Obj).F_Names.get_str(0)) == false)
						{
							((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).Do.M_Error("expression can be used for boolean constant (" + ((C_Var)X_V.Obj).F_Names.get_str(0) + "=" + v_const + ")");
						}
					}
					break;
				// An enum constant is written as its ordinal number. Keeping source text on a
				// named enum constant is an error.
				case 4:  /* enum */
					M_gen_const_value = AL4.AL4_system.Str(((C_Var)X_V.Obj).F_Int_c);
					if ("".Equals(v_const) == false && "".Equals(((C_Var)X_V.Obj).F_Names.get_str(0)) == false)
					{
						((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).Do.M_Error("expression can be used for enum constant (" + ((C_Var)X_V.Obj).F_Names.get_str(0) + ")");
					}
					break;
				// The stored number is used when there is no source text or when it is nonzero.
				// The source text, wrapped in parentheses, is used only when text exists and the
				// stored value is 0.
				case 1:  /* integer */
					if ("".Equals(v_const) == true || ((C_Var)X_V.Obj).F_Int_c != 0)
					{
						// The mask covers bit 31 and every higher bit, so negative values and
						// values of 2147483648 or more take the hex form. For example, 5 gives
						// "5", while -1 or 3000000000 are cast to a 32-bit int and emitted through
						// Integer($...). Inside a bitwise operation, every value takes the hex
						// form.
						if (((C_Generator)THIS.hard_link.Obj).F_generating_bitwise_op == true || (((C_Var)X_V.Obj).F_Int_c & -2147483648L)!=0)
						{
							M_gen_const_value = "Integer($" + C_String_functions.M_Hex((int)((C_Var)X_V.Obj).F_Int_c, 2) + ")";
						}
						else
						{
							M_gen_const_value = "" + AL4.AL4_system.Str(((C_Var)X_V.Obj).F_Int_c);
						}
					}
					else
					{
						M_gen_const_value = "(" + v_const + ")";
					}
					break;
				// An empty source text or "Double.NaN" means the stored double is used. Any other
				// text is copied with its underscores removed, so "1_000.5" becomes "(1000.5)".
				case 2:  /* real */
					if (AL4.AL4_system.ArrayContains(new string[]{"", "Double.NaN"}, v_const) == true)
					{
						// Str may format the decimal separator as a comma, which is replaced with
						// a dot so the literal parses.
						M_gen_const_value = C_String_functions.M_Replace(AL4.AL4_system.Str(((C_Var)X_V.Obj).F_Real_c), ",", ".");
						// The compiler's own INFINITY constant object is recognised by identity
						// before the numeric infinity check.
						if (X_V.Obj == ((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_INFINITY_c.Obj)
						{
							M_gen_const_value = "Infinity";
						}
						else if (C_Mathematics.M_Is_INF(((C_Var)X_V.Obj).F_Real_c) != false)
						{
							M_gen_const_value = "Infinity";
							if (((C_Var)X_V.Obj).F_Real_c < 0)
							{
								M_gen_const_value = "-" + M_gen_const_value;
							}
						}
						else if (X_V.Obj == ((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_NAN_c.Obj || C_Mathematics.M_Is_NAN(((C_Var)X_V.Obj).F_Real_c) != false)
						{
							// NaN is emitted as the name NAN_constant, whether it is detected as
							// the compiler's NAN constant object or by value.
							M_gen_const_value = "NAN_constant";
						}
						else if ((AL4.AL4_system.Compare(".".Length, 0) > 0 && AL4.AL4_system.Compare(M_gen_const_value.IndexOf(".", ".".Length>1? 1: (0)), 0) < 0) && (AL4.AL4_system.Compare("e".Length, 0) > 0 && AL4.AL4_system.Compare(C_String_functions.M_Lower(M_gen_const_value).IndexOf("e", "e".Length>1? 1: (0)), 0) < 0))
						{
							M_gen_const_value = M_gen_const_value + ".0";
						}
					}
					else
					{
						M_gen_const_value = "(" + C_String_functions.M_Replace_all(v_const, "_", "") + ")";
					}
					break;
				// A string constant with both a name and source text must have source text that
				// converts to the same quoted text as the stored value. Otherwise an error is
				// reported.
				case 3: /* string */
					M_gen_const_value = C_Generator.M_as_str(((C_Var)X_V.Obj).F_Str_c);
					if ("".Equals(v_const) == false && "".Equals(((C_Var)X_V.Obj).F_Names.get_str(0)) == false)
					{
						if (M_gen_const_value.Equals(C_Generator.M_to_str_value(v_const)) == false)
						{
							((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).Do.M_Error("expression can not be used for string constant (" + ((C_Var)X_V.Obj).F_Names.get_str(0) + "==[" + v_const + "])");
						}
					}
					break;
				// Class and object constants are rejected. The current class's parser is pointed
				// at the constant's line just before the localized error is raised.
				case 5:      /* class */
				case 6:      /* object */
					((C_Parser)((C_Type)(((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Current_class.Obj)).F_Parse.Obj.write).F_Line = ((C_Var)X_V.Obj).F_Line;
					((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).Do.M_Error(AL4.AL4_system.Localize_str[83+C_Generator.First_localize_item_C_Generator]);
					break;
			}
			return M_gen_const_value;
		}
		/// <summary>
		/// Wraps the single argument in AL4.As_obj, using the target type's none-object. For a type
		/// whose final name is Foo, the result is "AL4.As_obj(&lt;arg&gt;, NoneObj_Foo.hard_link)".
		/// </summary>
		public virtual string M_gen_as_obj(AL4.Ref_obj X_E)
		{
			string M_gen_as_obj = "";
			string tn = "";
			tn = ((C_Type)(((C_Expr)X_E.Obj).Do.M_Type_expr().Obj)).F_Final_name;
			M_gen_as_obj = "AL4.As_obj(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ", NoneObj_" + tn + ".hard_link)";
			return M_gen_as_obj;
		}
		/// <summary>
		/// Turns an array literal into a typed constant declaration named const_arrN plus a
		/// New_FixA&lt;kind&gt;_Array call. F_total_const_arr numbers the constants, so every call
		/// uses a new name.
		/// </summary>
		public virtual string M_gen_array(AL4.Ref_obj X_E)
		{
			// The type-options record is released in the finally block together with the item
			// reference.
			AL4.Ref_obj prev1_Stopt = C_Generator.St_type_options.New();
			AL4.Ref_obj item = C_Expr.NoneObj_C_Expr.hard_link;
			try
			{
				string M_gen_array = "";
				string nm = "";
				string i_arr = "";
				string st = "";
				long prev_i = 0;
				// Picks the runtime array family: booleans and enums share Byte. Class and object
				// elements are reported as errors, and nm stays empty for them.
				switch(((C_Type)(((C_Expr)X_E.Obj).Do.M_Type_expr().Obj)).F_Kind)
				{
					case 0:	 /* bool */
						nm = "Byte";
						break;
					case 4:	 /* enum */
						nm = "Byte";
						break;
					case 1:	 /* int */
						nm = "Int";
						break;
					case 2:	 /* real */
						nm = "Real";
						break;
					case 3:	 /* string */
						nm = "Str";
						break;
					case 5:	 /* class */
					case 6:	 /* obj */
						((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).Do.M_Error(AL4.AL4_system.Localize_str[84+C_Generator.First_localize_item_C_Generator]);
						break;
				}
				i_arr = "const_arr" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_const_arr);
				((C_Generator)THIS.hard_link.Obj.write).F_total_const_arr = ((C_Generator)THIS.hard_link.Obj).F_total_const_arr + 1;
				// For three int items the finished line reads "const const_arr3: array[0..2] of
				// <type> = (a, b, c);".
				st = "const " + i_arr + ": array[0.." + AL4.AL4_system.Str(((C_Expr)X_E.Obj).F_Items_.Count-1) + "] of ";
				if (((C_Type)(((C_Expr)X_E.Obj).Do.M_Type_expr().Obj)).F_Kind == 3)
				{ /* string */
					st = st + "String";
				}
				else
				{
					// Element types other than string come from M_type_gen, with Array switched
					// off and Declare switched on.
					AL4.AL4_object.Object_assign_hard(ref prev1_Stopt, C_Generator.St_type_options.New().Obj);
					((C_Generator.St_type_options)prev1_Stopt.Obj.write).f_Array = false;
					((C_Generator.St_type_options)prev1_Stopt.Obj.write).f_Declare = true;
					st = st + THIS.Do.M_type_gen(((C_Expr)X_E.Obj).Do.M_Type_expr(), prev1_Stopt);
				}
				st = st + " = (";
				for (int prev_j = 0; prev_j <((C_Expr)X_E.Obj).F_Items_.Count;prev_j++)
				{
					AL4.AL4_object.Object_assign_hard(ref item, ((C_Expr)X_E.Obj).F_Items_.get_obj(prev_j).Obj);
					// Each loop iteration decrements the shared activity counter, and
					// check_long_operation runs once it drops below zero.
					if (--AL4.AL4_system.global_activity_counter < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					st = st + THIS.Do.M_gen_expr(item) + ", ";
				}
				// Removes the separator left after the last item before closing the list.
				st = C_String_functions.M_Remove_ending(st, ", ") + ");";
				// Scans F_im from its end and inserts the declaration just before the last line
				// that starts with "begin". If no such line exists, nothing is inserted.
				for (prev_i = ((C_Generator)THIS.hard_link.Obj).F_im.Count-1; AL4.AL4_system.Compare(prev_i, 0-1) > 0;prev_i--)
				{
					if (--AL4.AL4_system.global_activity_counter < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					if (C_String_functions.M_Starting(((C_Generator)THIS.hard_link.Obj).F_im.get_str((int )prev_i), "begin") == true)
					{
						((C_Generator)THIS.hard_link.Obj).F_im.Insert((int )prev_i, st);
						break;
					}
				}
				// Called before the returned text, which uses List_temps.
				THIS.Do.M_provide_list_temps();
				// Continuing the three-item example, this gives "New_FixAInt_Array(List_temps,
				// @const_arr3[0], 3, 0, 2)": the address of the first element, the count, and the
				// bounds 0 and Count-1.
				M_gen_array = "New_FixA" + nm + "_Array(List_temps, @" + i_arr + "[0], " + AL4.AL4_system.Str(((C_Expr)X_E.Obj).F_Items_.Count) + ", 0, " + AL4.AL4_system.Str(((C_Expr)X_E.Obj).F_Items_.Count-1) + ")";
				return M_gen_array;
			}
			catch (OutOfMemoryException x_Exception)
			{
				// An out-of-memory error is passed to Any_exception. It is rethrown only when
				// Recursion_counter is above 1, and otherwise an empty string is returned.
				AL4.AL4_system.Any_exception (x_Exception);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return "";
			}
			finally
			{
				prev1_Stopt.Discard_struct();
				item.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Produces a bracketed, comma-separated list of the generated item expressions, for
		/// example "[a, b, c]".
		/// </summary>
		public virtual string M_gen_const_array(AL4.Ref_obj X_E)
		{
			string M_gen_const_array = "";
			AL4.Ref_obj item = C_Expr.NoneObj_C_Expr.hard_link;
			try
			{
				M_gen_const_array = "[";
				// The counter runs down, but prev_i rises from 0 to Count-1, so items are written
				// in source order.
				for (int prev_L2_ = ((C_Expr)X_E.Obj).F_Items_.Count; prev_L2_ > 0; prev_L2_--)
				{
					int prev_i = ((C_Expr)X_E.Obj).F_Items_.Count - prev_L2_;
					AL4.AL4_object.Object_assign_hard(ref item, ((C_Expr)X_E.Obj).F_Items_.get_obj(prev_i).Obj);
					if (--AL4.AL4_system.global_activity_counter < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					M_gen_const_array = M_gen_const_array + THIS.Do.M_gen_expr(item) + ", ";
				}
				M_gen_const_array = AL4.AL4_system.Substring(M_gen_const_array, 0, M_gen_const_array.Length-1-2) + "]";
				return M_gen_const_array;
			}
			finally
			{
				item.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Records X_E in the generator's F_new_init, then picks one of four construction forms.
		/// The first form, used when the kind is 6 and the final name begins with "s", does not
		/// depend on F_kol. It gives "unit&lt;Outer&gt;.New_&lt;Name&gt;()", where Outer is the
		/// enclosing class's final name. Other kind-6 types with F_kol &gt;= 0 use the same unit
		/// but yield ".hard_link". Other types with F_kol &gt;= 0 use their own unit. Otherwise
		/// "&lt;Name&gt;.New_instance()" is emitted.
		/// </summary>
		public virtual string M_gen_new_obj(AL4.Ref_obj X_E)
		{
			string M_gen_new_obj = "";
			AL4.AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_new_init, X_E.Obj);
			if (((C_Type)(((C_Expr)X_E.Obj).F_Type_obj_.Obj)).F_Kind == 6  && "s".Equals(AL4.AL4_system.Single_symbol(((C_Type)(((C_Expr)X_E.Obj).F_Type_obj_.Obj)).F_Final_name, 0)) == true)
			{
				M_gen_new_obj = "unit" + ((C_Type)(((C_Type)(((C_Expr)X_E.Obj).F_Type_obj_.Obj)).F_In_class_.Obj)).F_Final_name + ".New_" + ((C_Type)(((C_Expr)X_E.Obj).F_Type_obj_.Obj)).F_Final_name + "()";
			}
			else if (((C_Generator)THIS.hard_link.Obj).F_kol >= 0 && ((C_Type)(((C_Expr)X_E.Obj).F_Type_obj_.Obj)).F_Kind == 6)
			{
				M_gen_new_obj = "unit" + ((C_Type)(((C_Type)(((C_Expr)X_E.Obj).F_Type_obj_.Obj)).F_In_class_.Obj)).F_Final_name + ".New_" + ((C_Type)(((C_Expr)X_E.Obj).F_Type_obj_.Obj)).F_Final_name + ".hard_link";
			}
			else if (((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
			{
				M_gen_new_obj = "unit" + ((C_Type)(((C_Expr)X_E.Obj).F_Type_obj_.Obj)).F_Final_name + ".New_" + ((C_Type)(((C_Expr)X_E.Obj).F_Type_obj_.Obj)).F_Final_name + ".hard_link";
			}
			else
			{
				M_gen_new_obj = ((C_Type)(((C_Expr)X_E.Obj).F_Type_obj_.Obj)).F_Final_name + ".New_instance()";
			}
			return M_gen_new_obj;
		}
		/// <summary>
		/// With X_Decl true only declarations are produced, and with it false full bodies are
		/// produced. The numbers 0 to 9 select each accessor's parameter list and body in
		/// M_generate_1_RTTI_method. Both generator fields are restored in finally blocks, so the
		/// previous class and mode come back even if generation throws.
		/// </summary>
		public virtual void M_generate_RTTI_methods(AL4.Ref_obj X_Class, bool X_Decl, AL4.ArrayStr X_ou)
		{
			bool prev2_RTTI_decl = ((C_Generator)THIS.hard_link.Obj).F_RTTI_decl;
			try
			{
				((C_Generator)THIS.hard_link.Obj.write).F_RTTI_decl = X_Decl;
				AL4.Ref_obj prev1_RTTI_Class = C_Type.NoneObj_C_Type.hard_link;
				AL4.AL4_object.Object_assign_hard(ref prev1_RTTI_Class, ((C_Generator)THIS.hard_link.Obj).F_RTTI_Class.Obj);
				try
				{
					AL4.AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_RTTI_Class, X_Class.Obj);
					THIS.Do.M_generate_1_RTTI_method("RTTI_object_field_count", "Integer", 0, X_ou);
					THIS.Do.M_generate_1_RTTI_method("RTTI_object_field_name", "String", 1, X_ou);
					THIS.Do.M_generate_1_RTTI_method("RTTI_object_info_field", "Integer", 2, X_ou);
					THIS.Do.M_generate_1_RTTI_method("RTTI_object_set_bool", "Boolean", 3, X_ou);
					THIS.Do.M_generate_1_RTTI_method("RTTI_object_set_int", "Boolean", 4, X_ou);
					THIS.Do.M_generate_1_RTTI_method("RTTI_object_set_real", "Boolean", 5, X_ou);
					THIS.Do.M_generate_1_RTTI_method("RTTI_object_get_string", "String", 6, X_ou);
					THIS.Do.M_generate_1_RTTI_method("RTTI_object_set_string", "Boolean", 7, X_ou);
					THIS.Do.M_generate_1_RTTI_method("RTTI_object_get_object", "Ref_obj", 8, X_ou);
					THIS.Do.M_generate_1_RTTI_method("RTTI_object_set_object", "Boolean", 9, X_ou);
				}
				finally
				{
					AL4.AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_RTTI_Class, prev1_RTTI_Class.Obj);
				}
			}
			finally
			{
				((C_Generator)THIS.hard_link.Obj.write).F_RTTI_decl = prev2_RTTI_decl;
			}
		}
		/// <summary>
		/// Writes one accessor's header onto a single line of X_ou, built by repeatedly appending
		/// to the last entry. In declaration mode it stops after the directive; otherwise it adds
		/// the body. For X_What 4 in body mode for class TFoo, the header is "function
		/// TFoo.RTTI_object_set_int(index: Integer; Value: IntegerValue; Index_in_array: Integer):
		/// Boolean;".
		/// </summary>
		public virtual void M_generate_1_RTTI_method(string X_Method_name, string X_TFun, byte X_What, AL4.ArrayStr X_ou)
		{
			AL4.Ref_obj pField = C_Var.NoneObj_C_Var.hard_link;
			string Rndx = "";
			try
			{
				try
				{
					X_ou.Add("function ");
					// Only bodies carry the class qualifier. When the compiler's defined names
					// contain "$KOL", the qualifier is prefixed with "o".
					if (((C_Generator)THIS.hard_link.Obj).F_RTTI_decl == false)
					{
						if (((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Defined_name.IndexOf("$KOL") >= 0)
						{
							X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + "o");
						}
						X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + ((C_Type)(((C_Generator)THIS.hard_link.Obj).F_RTTI_Class.Obj)).F_Final_name + ".");
					}
					X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + X_Method_name + "(");
					// Every accessor except the field count takes an index parameter.
					if (X_What != 0)
					{
						X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + "index: Integer");
					}
					switch(X_What)
					{
						case 3:
							X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + "; Value: Boolean");
							break;
						case 4:
							X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + "; Value: IntegerValue");
							break;
						case 5:
							X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + "; Value: Double");
							break;
						case 7:
							X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + "; const Value: String");
							break;
						case 9:
							X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + "; Value: Ref_obj");
							break;
						case 2:
							X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + "; What: Integer");
							break;
						case 0:
							break;
						case 1:
							break;
					}
					// Codes 3 to 9 take an extra Index_in_array parameter, so the getters 6 and 8
					// get it directly after index.
					if (AL4.AL4_system.ArrayContains(new byte[]{0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09}, X_What) == true)
					{
						X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + "; Index_in_array: Integer");
					}
					X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + ")");
					if ("".Equals(X_TFun) == false)
					{
						X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + ": " + X_TFun);
					}
					X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + ";");
					// Declarations end with " virtual;" when "$KOL" is defined and with "
					// override;" otherwise.
					if (((C_Generator)THIS.hard_link.Obj).F_RTTI_decl == true)
					{
						if (((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Defined_name.IndexOf("$KOL") >= 0)
						{
							X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + " virtual;");
						}
						else
						{
							X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + " override;");
						}
					}
					else
					{
						// The field-name accessor emits a constant array nm holding the quoted
						// first name of each field.
						if (X_What == 1)
						{ /* Get_field_name */
							X_ou.Add("const nm:array[0.." + AL4.AL4_system.Str(((C_Type)(((C_Generator)THIS.hard_link.Obj).F_RTTI_Class.Obj)).F_Field.Count-1) + "] of String = (");
							{
								for (int prev_L2_ = ((C_Type)(((C_Generator)THIS.hard_link.Obj).F_RTTI_Class.Obj)).F_Field.Count; prev_L2_ > 0; prev_L2_--)
								{
									int prev_i = ((C_Type)(((C_Generator)THIS.hard_link.Obj).F_RTTI_Class.Obj)).F_Field.Count - prev_L2_;
									AL4.AL4_object.Object_assign_hard(ref pField, ((C_Type)(((C_Generator)THIS.hard_link.Obj).F_RTTI_Class.Obj)).F_Field.get_obj(prev_i).Obj);
									if (--AL4.AL4_system.global_activity_counter < 0)
									{
										AL4.AL4_system.check_long_operation();
									}
									if (AL4.AL4_system.Compare(prev_i, 0) > 0)
									{
										X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + ",");
									}
									// A new output line is started when adding the name, its two
									// quotes and a comma would take the current line past 1020
									// characters.
									if (AL4.AL4_system.Compare(X_ou.get_str(X_ou.Count-1).Length + ((C_Var)pField.Obj).F_Names.get_str(0).Length + 3, 1020) > 0)
									{
										X_ou.Add("");
									}
									X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + "'" + ((C_Var)pField.Obj).F_Names.get_str(0) + "'");
								}
							}
							X_ou.set_str(X_ou.Count-1, X_ou.get_str(X_ou.Count-1) + ");");
						}
						X_ou.Add("begin ");
						// Code 0 returns the count and code 1 indexes nm, so only codes 2 to 9 get
						// a "case index of" block. M_generate_RTTI_fields is called with the same
						// code.
						if (AL4.AL4_system.ArrayContains(new byte[]{0x00, 0x01}, X_What) == false)
						{
							X_ou.Add(C_Generator.M_sp(8) + "case index of");
							THIS.Do.M_generate_RTTI_fields(((C_Generator)THIS.hard_link.Obj).F_RTTI_Class, 0, X_What);
						}
						switch(X_What)
						{
							case 0:
								// The value returned by M_generate_RTTI_fields for code 0 is
								// written, as text, as the function result.
								Rndx = AL4.AL4_system.Str(THIS.Do.M_generate_RTTI_fields(((C_Generator)THIS.hard_link.Obj).F_RTTI_Class, 0, 0));
								X_ou.Add(C_Generator.M_sp(4) + "Result := " + Rndx + ";");
								X_ou.Add("end;");
								X_ou.Add("");
								// Codes 0 and 1 return early because they opened no case block.
								// The finally block still releases pField.
								return;
							case 1:
								X_ou.Add(C_Generator.M_sp(4) + "Result := nm[index];");
								X_ou.Add("end;");
								X_ou.Add("");
								return;
							case 6:
								X_ou.Add(C_Generator.M_sp(4) + "else Result := '';");
								break;
							case 3:
							case 4:
							case 5:
							case 7:
							case 9:
								// Every setter returns false when the index matches no branch.
								// Code 2 gets no else branch.
								X_ou.Add(C_Generator.M_sp(4) + "else Result := false; {x02}");
								break;
							case 8:
								X_ou.Add(C_Generator.M_sp(4) + "else Result := NoneObj_" + "AL4_object" + ".hard_link;");
								break;
						}
						// The first "end;" closes the case block and the second closes the
						// function.
						X_ou.Add(C_Generator.M_sp(4) + "end;");
						X_ou.Add("end;");
						X_ou.Add("");
					}
				}
				catch (OutOfMemoryException x_Exception)
				{
					AL4.AL4_system.Any_exception (x_Exception);
					if (AL4.AL4_system.Recursion_counter > 1)
					{
						throw;
					}
					return;
				}
			}
			finally
			{
				pField.Ref_dec_hard();
			}
		}
	}
}
