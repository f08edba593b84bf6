/*
 * Builds the AL4.pas unit in the compiler's destination folder from a template held in
 * C_Generator.DATA between the "--AL4.pas--(" and "--AL4.pas--)" marker lines. M_copy_AL4_pas
 * copies the template line by line, filters or rewrites lines according to compiler flags, defined
 * names and which classes are present, and expands marker lines by calling
 * M_output_RTTI_info_tables and M_output_RTTI_info_methods, which append Pascal source to the same
 * line list. The type table code also writes F_Type_total_index into each class, structure and
 * enum it lists. The file is saved only when M_file_changed reports a difference from what is on
 * disk.
 */
using System;
using AL4;

namespace AL4_project
{
	public partial class Methods_C_Generator : Methods_AL4_object
	{
		
		/// <summary>
		/// Copies the template section into a fresh line list, applying per-line rules, then writes
		/// AL4.pas if its content changed.
		/// </summary>
		public virtual void M_copy_AL4_pas()
		{
			DynAStr Lines = new DynAStr();
			long begi = 0;
			long endi = 0;
			bool Skip_this = false;
			long j = 0;
			string s = "";
			string s_trim = "";
			string a_class = "";
			Ref_obj FF = C_Text_file.NoneObj_C_Text_file.hard_link;
			
			try
			{
				// The upper bound is the largest int, so this empties the list whatever its size.
				Lines.Delete_range(0, 2147483647);
				
				// Both markers are searched for in DATA; the loop below copies only the lines
				// strictly between them, so the marker lines themselves never reach the output.
				begi = C_Generator.DATA.IndexOf("--AL4.pas--(");
				endi = C_Generator.DATA.IndexOf("--AL4.pas--)");
				
				// These defines are placed ahead of all template lines, so the Pascal code can
				// test them from the top of the unit.
				if(((C_Compiler)THIS.F_Comp.Obj).F_TEST_value)
				{
					Lines.Add("{$DEFINE TEST_STAGE}");
				}
				
				if(((C_Compiler)THIS.F_Comp.Obj).F_Debugging || THIS.Do.M_Ide_debug())
				{
					Lines.Add("{$DEFINE ARRAYDETAILS}");
					Lines.Add("{$DEFINE ONLY_INTERESTING_THREADS}");
				}
				
				// Skip_this is set by a "//?{" line naming an absent class and cleared by the next
				// "//." line; lines in between are dropped.
				Skip_this = false;
				for(j = (begi + 1) ; j <= (endi - 1) ; j++)
				{
					// Decremented once per template line; when it falls below zero,
					// check_long_operation is called.
					if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
					// Every template line goes through M_kol_or_vcl before any test, so all prefix
					// and marker checks see its result.
					s = THIS.Do.M_kol_or_vcl(C_Generator.DATA[(int)(j)]);
					s_trim = C_String_functions.M_Trim(s);
					if(C_String_functions.M_Starting(s, "#debug:"))
					{
						// Keeps the text after the 7-character prefix: "#debug:x := 1" becomes "x
						// := 1", or an empty line when not debugging.
						s = AL4_system.Substring(s, ("#debug:").Length, s.Length - 1);
						if(! ((C_Compiler)THIS.F_Comp.Obj).F_Debugging)
						{
							s = "";
						}
					}
					
					// Because the prefix tests come before the Skip_this branch, "@int32:" and
					// "@int64:" lines are handled even inside a skipped "//?{" block.
					if(C_String_functions.M_Starting(s, "@int32:"))
					{
						if(((C_Compiler)THIS.F_Comp.Obj).F_Int32)
						{
							// Seven spaces take the place of the 7-character prefix, so the kept
							// line stays at its original column.
							s = "       " + AL4_system.Substring(s, ("@int32:").Length, s.Length - 1);
						}
						else {
							s = "";
						}
					}
					else if(C_String_functions.M_Starting(s, "@int64:"))
					{
						if(! ((C_Compiler)THIS.F_Comp.Obj).F_Int32)
						{
							s = "       " + AL4_system.Substring(s, ("@int64:").Length, s.Length - 1);
						}
						else {
							s = "";
						}
					}
					else if("//." == s && Skip_this != false)
					{
						// The "//." line that ends a skipped block falls through and is itself
						// added to the output.
						Skip_this = false;
					}
					else if(Skip_this)
					{
						continue;
					}
					else if(C_String_functions.M_Starting(s, "//?{"))
					{
						a_class = C_String_functions.M_Trim(AL4_system.Substring(s, 3, s.Length - 1));
						if(! THIS.Do.M_class_present(a_class))
						{
							// The "//?{" line itself is still added; only the lines after it are
							// skipped.
							Skip_this = true;
						}
					}
					else if("//#RTTI_type_info_tables" == C_String_functions.M_Trim(s) && ((C_Compiler)THIS.F_Comp.Obj).F_Defined_name.IndexOf("$NORTTI") < 0)
					{
						// With $NORTTI defined this branch is not taken and the marker falls
						// through as a plain comment line; otherwise the marker is replaced by the
						// tables.
						THIS.Do.M_output_RTTI_info_tables(Lines);
						continue;
					}
					else if("//#RTTI_type_info_methods1" == C_String_functions.M_Trim(s))
					{
						// methods1 emits the declarations (X_Decl true) and methods2 the bodies,
						// both wrapped so they compile only under USERTTI.
						Lines.Add("{$IFDEF USERTTI}");
						THIS.Do.M_output_RTTI_info_methods(Lines, true /* X_Decl */);
						Lines.Add("{$ENDIF} //USERTTI");
						continue;
					}
					else if("//#RTTI_type_info_methods2" == C_String_functions.M_Trim(s))
					{
						Lines.Add("{$IFDEF USERTTI}");
						THIS.Do.M_output_RTTI_info_methods(Lines, false /* X_Decl */);
						Lines.Add("{$ENDIF} //USERTTI");
						continue;
					}
					else if("#function_names:" == C_String_functions.M_Trim(s))
					{
						// Outside debugging the marker line is dropped entirely; otherwise
						// DEBUG_STACK is defined just before the list of function names.
						if(! ((C_Compiler)THIS.F_Comp.Obj).F_Debugging && ! THIS.Do.M_Ide_debug())
						{
							continue;
						}
						else {
							Lines.Add("{$DEFINE DEBUG_STACK}");
							THIS.Do.M_output_all_function_names(Lines);
							continue;
						}
					}
					else if("//{$DEFINE WRITE_DIRECT}" == C_String_functions.M_Trim(s))
					{
						// Any name containing "$WRITE_DIRECT" also contains "$WRITE", so the
						// second test alone decides; a match turns the commented-out define into
						// an active one.
						if(((C_Compiler)THIS.F_Comp.Obj).F_Defined_name.IndexOf("$WRITE_DIRECT") >= 0 ||
						((C_Compiler)THIS.F_Comp.Obj).F_Defined_name.IndexOf("$WRITE") >= 0)
						{
							s = C_String_functions.M_Remove_starting(C_String_functions.M_Trim(s), "//");
						}
					}
					else if("//{$DEFINE NO_RTTI}" == C_String_functions.M_Trim(s))
					{
						if(((C_Compiler)THIS.F_Comp.Obj).F_Defined_name.IndexOf("$NORTTI") >= 0)
						{
							s = C_String_functions.M_Remove_starting(C_String_functions.M_Trim(s), "//");
						}
					}
					else if(C_String_functions.M_Starting(s_trim, "{$DEFINE USE_"))
					{
						// Lines that mention FirstByte are kept unchanged.
						if(s.IndexOf("FirstByte") < 0)
						{
							// The end index drops the closing brace: "{$DEFINE
							// USE_cache_DynAInt_x}" gives "cache_DynAInt_x", then "DynAInt_x"
							// after removing "cache_", then "DynAInt" after cutting at the first
							// underscore.
							string array_name = AL4_system.Substring(s_trim, "{$DEFINE USE_".Length, s_trim.Length - 1 - 1);
							array_name = C_String_functions.M_Remove_starting(array_name, "cache_");
							if(array_name.IndexOf("_")>=0)
							{
								array_name = AL4_system.Substring(array_name, 0, array_name.IndexOf("_")-1);
							}
							
							// The empty branch keeps the DynAInt define active whenever the {RTTI}
							// class is present, even if that array is not listed in
							// F_defined_arrays.
							if(array_name == "DynAInt" && 
							THIS.Do.M_class_present("{RTTI}"))
							{
							}
							else if(THIS.F_defined_arrays.IndexOf(array_name) < 0)
							{
								// Array defines not found in F_defined_arrays are commented out
								// and tagged with the array name.
								s = "//" + s + " //-- NOT USED ACTUALLY: [" + array_name + "]";
							}
						}
					}
					
					Lines.Add(s);
				}
				
				// A new text file object is bound to FF and pointed at the destination folder; the
				// trailing slash is normalized first.
				AL4_object.Object_assign_hard(ref FF, C_Text_file.New().Obj);
				((C_Text_file)(FF.Obj.write)).F_Path = C_String_functions.M_Trailing_slash(((C_Compiler)THIS.F_Comp.Obj).F_Destination) + "AL4.pas";
				// When nothing changed, the file is not rewritten and no verbose message is
				// printed.
				if(THIS.Do.M_file_changed(FF, Lines))
				{
					if(((C_Compiler)THIS.F_Comp.Obj).F_Verbose)
					{
						AL4_system.Write(AL4_system.Localize_str[71 + C_Generator.First_localize_item_C_Generator] + ": " + ((C_Text_file)(FF.Obj)).F_Path + '\r' + '\n');
					}
					((C_Text_file)(FF.Obj)).Do.M_Save(Lines);
				}
			}
			catch(OutOfMemoryException E)
			{
				// Out-of-memory is reported, and rethrown only when Recursion_counter is above 1.
				AL4_system.Any_exception(E);
				if(AL4_system.Recursion_counter > 1) throw;

			}
			finally
			{
				// Runs on every exit path, freeing the line list and releasing the hard reference
				// held by FF.
				Lines.Clear();
				FF.Ref_dec_hard();
			}
		}
		
		/// <summary>
		/// Appends two Pascal arrays to X_o: RTTI_type_info, with fixed basic entries, one entry
		/// per class and then the collected structure and enum entries; and RTTI_enum_items,
		/// listing the items of every enum. Each length constant is filled in after its array is
		/// written.
		/// </summary>
		public virtual void M_output_RTTI_info_tables(ArrayStr X_o)
		{
			DynAStr s1 = new DynAStr();
			DynAStr enums = new DynAStr();
			long B_beg = 0;
			DynAStr class_names = new DynAStr();
			long i = 0;
			Ref_obj _t = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj _n = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj _r = C_Type.NoneObj_C_Type.hard_link;
			string str1 = "";
			long Tot = 0;
			string s2 = "";
			try
			{
				
				if(((C_Compiler)THIS.F_Comp.Obj).F_Defined_name.IndexOf("$NORTTI") >= 0)
				{
					return;
				}
				s1.Delete_range(0, 2147483647);
				enums.Delete_range(0, 2147483647);
				// Remembers where the "const RTTI_type_len = " line will be, so its value can be
				// appended once the element count is known.
				B_beg = X_o.Count;
				
				if(((C_Compiler)THIS.F_Comp.Obj).F_Defined_name.IndexOf("$RTTIONLY") >= 0)
				{
					class_names.Delete_range(0, 2147483647);
					// The $RTTIONLY value is split at commas into a class name filter; when it
					// yields no names, every class is listed.
					C_String_functions.M_Split(class_names, ((C_Compiler)THIS.F_Comp.Obj).F_Defined_value[((C_Compiler)THIS.F_Comp.Obj).F_Defined_name.IndexOf("$RTTIONLY")], ",");
				}
				//Start generating the big array
				X_o.Add(C_Generator.M_sp(4) + "const RTTI_type_len = ");
				X_o.Add(C_Generator.M_sp(4) + "var RTTI_type_info: array[0..RTTI_type_len-1] of PChar = (");
				X_o.Add(C_Generator.M_sp(8) + "'{|Object}',");
				X_o.Add(C_Generator.M_sp(8) + "'BOOL|EAN',");
				X_o.Add(C_Generator.M_sp(8) + "'INT|EGER',");
				X_o.Add(C_Generator.M_sp(8) + "'REAL',");
				X_o.Add(C_Generator.M_sp(8) + "'STR|ING',");
				
				// Tot numbers each listed class in order and is stored in F_Type_total_index; the
				// base and struc offsets below use positions and counts in F_All_classes, not Tot.
				Tot = 6;
				for(i = 0;
				i < ((C_Compiler)THIS.F_Comp.Obj).F_All_classes.Count;
				i++)
				{
					AL4_object.Object_assign_hard(ref _t, ((C_Compiler)THIS.F_Comp.Obj).F_All_classes.get_obj((int)i).Obj);
					if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
					
					if(class_names.Count > 0 && class_names.IndexOf(((C_Type)(_t.Obj)).F_Names[0]) < 0)
					{
						continue;
					}
					
					((C_Type)(_t.Obj.write)).F_Type_total_index = Tot;
					Tot++;
					X_o.Add(C_Generator.M_sp(8) + "'" + ((C_Type)(_t.Obj)).Do.M_Whole_name());
					if(! AL4_system.Is_none(((C_Type)(_t.Obj)).F_Base_))
					{
						X_o[X_o.Count - 1] = X_o[X_o.Count - 1] + ",base:" + AL4_system.Str(((C_Compiler)THIS.F_Comp.Obj).F_All_classes.IndexOf(((C_Type)(_t.Obj)).F_Base_) + 6);
					}
					if(((C_Type)(_t.Obj)).F_Structures_.Count + ((C_Type)(_t.Obj)).F_Enums_.Count > 0)
					{
						// struc is the index where this class's first structure or enum entry
						// lands after all class entries: 6 plus the class count plus the entries
						// already in s1. count holds only the number of enums.
						X_o[X_o.Count - 1] = X_o[X_o.Count - 1] + ",struc:" + AL4_system.Str(6 + ((C_Compiler)THIS.F_Comp.Obj).F_All_classes.Count + s1.Count) + ",count:" + AL4_system.Str(((C_Type)(_t.Obj)).F_Enums_.Count);
						for(long k = 0; k < ((C_Type)(_t.Obj)).F_Structures_.Count; k++)
						{
							AL4_object.Object_assign_hard(ref _n, ((C_Type)(_t.Obj)).F_Structures_.get_obj((int)k).Obj);
							if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
							((C_Type)(_n.Obj.write)).F_Type_total_index = 6 + ((C_Compiler)THIS.F_Comp.Obj).F_All_classes.Count + s1.Count;
							// Structure and enum entries are collected in s1 and emitted only
							// after every class entry, which the struc offsets rely on.
							s1.Add(C_Generator.M_sp(12) + "'" + ((C_Type)(_n.Obj)).Do.M_Whole_name() + "',");
						}
						for(long k = 0; k < ((C_Type)(_t.Obj)).F_Enums_.Count; k++)
						{
							AL4_object.Object_assign_hard(ref _r, ((C_Type)(_t.Obj)).F_Enums_.get_obj((int)k).Obj);
							if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
							((C_Type)(_r.Obj.write)).F_Type_total_index = 6 + ((C_Compiler)THIS.F_Comp.Obj).F_All_classes.Count + s1.Count;
							
							// items is the offset in the enum item list before this enum's items
							// are appended by M_add_items_of_enum.
							s1.Add(C_Generator.M_sp(14) + "'" + ((C_Type)(_r.Obj)).Do.M_Whole_name()
							+ ",items:" + AL4_system.Str(enums.Count)
							+ ",count:" + AL4_system.Str(((C_Type)(_r.Obj)).F_Items.Count)
							+ "',");
							C_Generator.M_add_items_of_enum(enums, _r);
						}
					}
					X_o[X_o.Count - 1] = X_o[X_o.Count - 1] + "',";
				}
				
				for(long i1 = 0, stop22 = s1.Count; i1 < stop22; i1++)
				{
					str1 = s1[(int)(i1)];
					if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
					X_o.Add(str1);
				}
				// The final '' element lets every real entry end with a comma.
				X_o.Add(C_Generator.M_sp(8) + "''");
				X_o.Add(C_Generator.M_sp(4) + ");");
				// Subtracts the const line, the var header and the closing ");", leaving the
				// element count: with no classes, 9 lines give 6 elements (five fixed entries plus
				// '').
				Tot = X_o.Count - B_beg - 3;
				X_o[(int)(B_beg)] = X_o[(int)(B_beg)] + AL4_system.Str(Tot) + ";";
				
				if(((C_Compiler)THIS.F_Comp.Obj).F_Defined_name.IndexOf("$NORTTI") >= 0)
				{
					return;
				}
				B_beg = X_o.Count;
				// A lone '' is added so the array declared as 0..len-1 always has at least one
				// element.
				if(enums.Count == 0)
				{
					enums.Add("''");
				}
				X_o.Add(C_Generator.M_sp(4) + "const RTTI_enum_len = ");
				X_o.Add(C_Generator.M_sp(4) + "var RTTI_enum_items: array[0..RTTI_enum_len-1] of PChar = (");
				for(long i1 = 0, stop23 = enums.Count; i1 < stop23; i1++)
				{
					s2 = enums[(int)(i1)];
					if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
					X_o.Add(s2);
				}
				
				// This array has no sentinel, so any trailing comma is removed from its last item.
				X_o[X_o.Count - 1] = C_String_functions.M_Remove_ending(X_o[X_o.Count - 1], ",");
				X_o.Add(C_Generator.M_sp(4) + ");");
				Tot = X_o.Count - B_beg - 3;
				X_o[(int)(B_beg)] = X_o[(int)(B_beg)] + AL4_system.Str(Tot) + ";";
				// The empty line separates the tables from whatever template text follows.
				X_o.Add("");//FOR SHAPE
			}
			catch(OutOfMemoryException E)
			{
				AL4_system.Any_exception(E);
				if(AL4_system.Recursion_counter > 1) throw;

			}
			finally
			{
				s1.Clear();
				enums.Clear();
				class_names.Clear();
				_t.Ref_dec_hard();
				_n.Ref_dec_hard();
				_r.Ref_dec_hard();
			}
		}
		
		/// <summary>
		/// Emits each RTTI_object_* function of the base object: with X_Decl true, as public
		/// virtual declarations; otherwise as qualified bodies that only return a default value (0,
		/// '', false or the none object).
		/// </summary>
		public virtual void M_output_RTTI_info_methods(ArrayStr X_o, bool X_Decl)
		{
			string var_public = "";
			string var_AL4_object = "";
			try
			{
				
				if(((C_Compiler)THIS.F_Comp.Obj).F_Defined_name.IndexOf("$NORTTI") >= 0)
				{
					return;
				}
				if(X_Decl)
				{
					var_public = "public ";
				}
				else {
					// Bodies are qualified with TAL4_object when $KOL is defined and with
					// AL4_object otherwise; declarations get no qualifier.
					if(((C_Compiler)THIS.F_Comp.Obj).F_Defined_name.IndexOf("$KOL") >= 0)
					{
						var_AL4_object = "TAL4_object.";
					}
					else {
						var_AL4_object = "AL4_object.";
					}
				}
				
				// The empty parentheses are emitted only when the Pascal compiler defines
				// _D5orHigher.
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_field_count{$IFDEF _D5orHigher} () {$ENDIF}: Integer;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin");
					X_o.Add(C_Generator.M_sp(8) + "Result := 0;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_field_name(index: Integer): String;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin");
					X_o.Add(C_Generator.M_sp(8) + "Result := '';");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_info_field(index: Integer; What: Integer): Integer;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin");
					X_o.Add(C_Generator.M_sp(8) + "Result := 0;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_get_bool(index: Integer; Index_in_array: Integer): Boolean;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin");
					X_o.Add(C_Generator.M_sp(8) + "Result := false;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_set_bool(index: Integer; Value: Boolean; Index_in_array: Integer): Boolean;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin");
					X_o.Add(C_Generator.M_sp(4) + "  Result := false;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_get_byte(index: Integer; Index_in_array: Integer): Byte;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin");
					X_o.Add(C_Generator.M_sp(8) + "Result := 0;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_set_byte(index: Integer; Value: Byte; Index_in_array: Integer): Boolean;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin");
					X_o.Add(C_Generator.M_sp(4) + " Result := false;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_get_int(index: Integer; Index_in_array: Integer): Integer;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin");
					X_o.Add(C_Generator.M_sp(8) + "Result := 0;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_set_int(index: Integer; Value: Integer; Index_in_array: Integer): Boolean;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin RESULT := false;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_get_real(index: Integer; Index_in_array: Integer): Double;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin");
					X_o.Add(C_Generator.M_sp(8) + "Result := 0;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_set_real(index: Integer; Value: Double; Index_in_array: Integer): Boolean;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin RESULT := false;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_get_string(index: Integer; Index_in_array: Integer): String;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin ");
					X_o.Add(C_Generator.M_sp(8) + "Result := '';");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_set_string(index: Integer; const Value: String; Index_in_array: Integer): Boolean;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin ");
					X_o.Add(C_Generator.M_sp(8) + "Result := false;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_get_object(index: Integer; Index_in_array: Integer): Ref_obj;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin ");
					// The object getter returns the hard link of NoneObj_AL4_object rather than
					// nil.
					X_o.Add(C_Generator.M_sp(8) + "Result := NoneObj_AL4_object.hard_link;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
				
				X_o.Add(C_Generator.M_sp(4) + var_public + "function " + var_AL4_object + "RTTI_object_set_object(index: Integer; Value: Ref_obj; Index_in_array: Integer): Boolean;");
				if(X_Decl)
				{
					X_o.Add(C_Generator.M_sp(8) + "virtual;");
				}
				else {
					X_o.Add(C_Generator.M_sp(4) + "begin ");
					X_o.Add(C_Generator.M_sp(8) + "Result := false;");
					X_o.Add(C_Generator.M_sp(4) + "end;");
				}
			}
			catch(OutOfMemoryException E)
			{
				// No finally block is needed here, because this method holds only local strings.
				AL4_system.Any_exception(E);
				if(AL4_system.Recursion_counter > 1) throw;
			}
		}
	}
}
