/*
 * Parses constant declarations, sets of constant names and field declarations for the C_Type in
 * THIS, storing the results in its F_Const, F_Sets_constants_ and F_Field lists.
 * M_precompile_const reads a type name, an optional braced name set (a new C_Type of kind 4), then
 * constants up to "."; it fills array values through M_assign_array_of_const and checks names
 * through M_check_new_set_of_const and M_check_constant_not_duplicated. M_precompile_var parses a
 * single field line, and M_Find_set_of_constants looks a set up by name, first locally and then
 * through imports. Every step reads from and advances the one parser in F_Parse, so the calls must
 * follow the token order of the source. Local hard references are released in finally blocks.
 */
using System;
using AL4;
using static AL4.AL4_system;
using static AL4.AL4_object;
namespace AL4_project {
	public partial class Methods_C_Type : Methods_AL4_object {
		/// <summary>
		/// The tokens are read in this order: a type name, either a bare identifier or "{"
		/// identifier "}"; an optional "{" names "}" that declares a set; ":"; then one or more
		/// constants of the form names, optional [size], "=" value, with the list closed by ".".
		/// </summary>
		public virtual void M_precompile_const() {
			String T = "";
			// Set_c stays the none object unless this statement declares a set, and the Is_none
			// test in the loop relies on that.
			Ref_obj Set_c = C_Type.NoneObj_C_Type.hard_link;
			String A = "";
			long i = 0;
			Ref_obj X_c = C_Var.NoneObj_C_Var.hard_link;
			try {
				if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("{")) {
					// A braced type name keeps its braces in T. For example, an identifier Color
					// read inside braces gives T = "{Color}".
					T = "{" + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident() + "}";
					((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");
				}
				else {
					T = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
				}
				if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("{")) {
					// The new set is owned by THIS. Every set created here gets F_Kind 4 and
					// F_Original_type_index -1.
					Object_assign_hard(ref Set_c, C_Type.New().Owned_by(THIS.hard_link).Obj);
					((C_Type) Set_c.Obj.write).F_Kind = 4;
					((C_Type) Set_c.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
					((C_Type) Set_c.Obj.write).F_Original_type_index = -1;
					((C_Type) Set_c.Obj).Do.CONSTRUCT();
					((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Type) Set_c.Obj).F_Names, "");
					{
						// The names are wrapped in braces before the clash check and before
						// storing, so every stored set name has the form "{name}". A scanned RED
						// becomes "{RED}".
						int Cnt999 = ((C_Type) Set_c.Obj).F_Names.Count;
						for (int j = 0; j < Cnt999; j++) {
							A = ((C_Type) Set_c.Obj).F_Names.get_str(j);
							global_activity_counter--; if(global_activity_counter < 0) check_long_operation();
							((C_Type) Set_c.Obj.write).F_Names.set_str(j, "{" + A + "}");
						}
					}
					// The check runs before the Add, so the new set is never compared with itself.
					THIS.Do.M_check_new_set_of_const(Set_c);
					((C_Type) THIS.hard_link.Obj.write).F_Sets_constants_.Add(Set_c);
					((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");
				}
				((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
				// Once ":" has been consumed, the constants may begin on the next line.
				if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
					((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
				}
				{
					// The line range only caps the number of iterations. With F_Line 10 and 12
					// source lines, the loop runs at most three times (i = 10, 11, 12). It
					// normally ends at the "." break.
					long Cnt1000 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
					long Cnt1001 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
					Cnt1001++;
					i = Cnt1000;
					for (; i < Cnt1001; i++) {
						global_activity_counter--; if(global_activity_counter < 0) check_long_operation();
						// Each iteration builds one constant. It is added to F_Const before its
						// duplicate check, which is why that check skips the identical object.
						Object_assign_hard(ref X_c, C_Var.New().Obj);
						((C_Var) X_c.Obj.write).F_Is_const = true;
						((C_Var) X_c.Obj.write).F_Type_n = T;
						((C_Var) X_c.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
						((C_Var) X_c.Obj).Do.CONSTRUCT();
						((C_Type)THIS.hard_link.Obj).F_Const.Add(X_c);
						// Type names map to the compiler's built-in types; INT and INTEGER both
						// map to F_TYPE_INT. Any other name, including a braced set type, leaves
						// F_Type_ unassigned here.
						int Switch_expr1003 = -1;
						switch(((C_Var) X_c.Obj).F_Type_n) {
							case "INT": Switch_expr1003 = 0; break;
							case "INTEGER": Switch_expr1003 = 0; break;
							case "REAL": Switch_expr1003 = 1; break;
							case "STR": Switch_expr1003 = 2; break;
							case "BOOL": Switch_expr1003 = 3; break;
							case "BYTE": Switch_expr1003 = 4; break;
						}
						switch(Switch_expr1003) {
							case 0: Object_assign_weak(ref ((C_Var)X_c.Obj.write).F_Type_, ((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_INT.Obj); break;
							case 1: Object_assign_weak(ref ((C_Var)X_c.Obj.write).F_Type_, ((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_REAL.Obj); break;
							case 2: Object_assign_weak(ref ((C_Var)X_c.Obj.write).F_Type_, ((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_STR.Obj); break;
							case 3: Object_assign_weak(ref ((C_Var)X_c.Obj.write).F_Type_, ((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_BOOL.Obj); break;
							case 4: Object_assign_weak(ref ((C_Var)X_c.Obj.write).F_Type_, ((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_BYTE.Obj); break;
						}
						// When this statement declared a set, each constant is also appended to
						// that set's F_Items.
						if (!Is_none(Set_c)) {
							((C_Type) Set_c.Obj.write).F_Items.Add(X_c);
						}
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var) X_c.Obj).F_Names, "");
						if (!(((C_Var) X_c.Obj).F_Names.get_str(0).Equals(((C_Var) X_c.Obj).F_Names.get_str(0))) && !THIS.Do.M_Any_case()) {
							THIS.Do.M_warn(Localize_str[36 + C_Type.First_localize_item_C_Type]);
						}
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var) X_c.Obj).F_Names);
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var) X_c.Obj).F_Names);
						// Arrays here are always fixed. "[*]" takes its size from the number of
						// initializer elements later, and "[n]" needs n of at least 1.
						if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("[")) {
							((C_Var) X_c.Obj.write).F_Is_array = true;
							((C_Var) X_c.Obj.write).F_Is_fixed = true;
							Object_assign_weak(ref ((C_Var)X_c.Obj.write).F_In_type_, THIS.hard_link.Obj);
							if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("*")) {
								((C_Var) X_c.Obj.write).F_Size_n = "*";
							}
							else {
								((C_Var) X_c.Obj.write).F_Size_value = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
								((C_Var) X_c.Obj.write).F_Size_n = Str(((C_Var) X_c.Obj).F_Size_value);
							}
							((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
							// For example, "[0]" reports an error, while "[*]" skips this test.
							if (!"*".Equals(((C_Var) X_c.Obj).F_Size_n) && ((C_Var) X_c.Obj).F_Size_value < 1) {
								((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[37 + C_Type.First_localize_item_C_Type]);
							}
						}
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("=");
						// An array constant's value is a bracketed list. With "*", three elements
						// give F_Size_value 3 and F_Size_n "3". With a declared size of 4 and
						// three elements, a size mismatch error is reported.
						if (((C_Var) X_c.Obj).F_Is_array) {
							((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("[");
							THIS.Do.M_assign_array_of_const(X_c);
							((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
							if ("*".Equals(((C_Var) X_c.Obj).F_Size_n)) {
								((C_Var) X_c.Obj.write).F_Size_value = (int)((C_Var) X_c.Obj).F_Items_.Count;
								((C_Var) X_c.Obj.write).F_Size_n = Str(((C_Var) X_c.Obj).F_Size_value);
							}
							else if (((C_Var) X_c.Obj).F_Size_value != ((C_Var) X_c.Obj).F_Items_.Count) {
								((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[38 + C_Type.First_localize_item_C_Type]);
							}
						}
						else {
							((C_Var) X_c.Obj.write).F_Constant_value = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_expr();
						}
						// This runs only after the value is known, because a repeated name is
						// accepted only when the values match.
						THIS.Do.M_check_constant_not_duplicated(X_c);
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
						// If "." follows, the list ends. Otherwise the next iteration parses
						// another constant.
						if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
							((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
						}
						if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(".")) {
							break;
						}
					}
				}
				((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
				((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
			}
			catch (System.OutOfMemoryException Ex) {
				// An out-of-memory error is reported and then rethrown while nested
				// (Recursion_counter > 1). At the outermost level the method returns with the
				// parser wherever it stopped.
				Any_exception(Ex);
				if (Recursion_counter > 1) {
					throw;
				}
				else {
					return;
				}
			}
			finally {
				// This runs on every exit, including the early return from the catch.
				Set_c.Ref_dec_hard();
				X_c.Ref_dec_hard();
			}
		}

		/// <summary>
		/// The caller has already consumed "[" and expects "]" afterwards. Each comma-separated
		/// expression becomes a child C_Var owned by X_c, copying X_c's line, type name and
		/// F_Type_, and is appended to X_c.F_Items_. For example, "1, 2, 3" yields three items with
		/// values "1", "2" and "3".
		/// </summary>
		public virtual void M_assign_array_of_const(Ref_obj X_c) {
			long i = 0;
			String A = "";
			Ref_obj I_c = C_Var.NoneObj_C_Var.hard_link;
			try {
				{
					// The range from F_Pos to M_Last() is only an upper bound on iterations. The
					// loop ends when no comma follows an element.
					long Cnt1020 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
					long Cnt1021 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
					Cnt1021++;
					i = Cnt1020;
					for (; i < Cnt1021; i++) {
						global_activity_counter--; if(global_activity_counter < 0) check_long_operation();
						A = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_expr();
						Object_assign_hard(ref I_c, C_Var.New().Owned_by(X_c).Obj);
						((C_Var) I_c.Obj.write).F_Line = ((C_Var) X_c.Obj).F_Line;
						((C_Var) I_c.Obj.write).F_Is_const = true;
						((C_Var) I_c.Obj.write).F_Constant_value = A;
						((C_Var) I_c.Obj.write).F_Type_n = ((C_Var) X_c.Obj).F_Type_n;
						Object_assign_weak(ref ((C_Var)I_c.Obj.write).F_Type_, ((C_Var) X_c.Obj).F_Type_.Obj);
						((C_Var) I_c.Obj).Do.CONSTRUCT();
						((C_Var) X_c.Obj.write).F_Items_.Add(I_c);
						if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")) {
							break;
						}
					}
				}
			}
			catch (System.OutOfMemoryException Ex) {
				Any_exception(Ex);
				if (Recursion_counter > 1) {
					throw;
				}
				else {
					return;
				}
			}
			finally {
				I_c.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Compares every name of X_C with the names of each other constant already in F_Const.
		/// </summary>
		public virtual void M_check_constant_not_duplicated(Ref_obj X_C) {
			Ref_obj C_c = C_Var.NoneObj_C_Var.hard_link;
			String A = "";
			bool df1004 = false;
			bool df1005 = false;
			try {
				int Cnt1010 = ((C_Type) THIS.hard_link.Obj).F_Const.Count;
				for (int i = 0; i < Cnt1010; i++) {
					Object_assign_hard(ref C_c, ((C_Type) THIS.hard_link.Obj).F_Const.get_obj(i).Obj);
					global_activity_counter--; if(global_activity_counter < 0) check_long_operation();
					// X_C is already in F_Const, so it is skipped by object identity.
					if (C_c.Obj != X_C.Obj) {
						int Cnt1015 = ((C_Var) X_C.Obj).F_Names.Count;
						for (int j = 0; j < Cnt1015; j++) {
							A = ((C_Var) X_C.Obj).F_Names.get_str(j);
							global_activity_counter--; if(global_activity_counter < 0) check_long_operation();
							// df1005 also requires the last name of X_C, in lower case, to contain
							// "again". The Length test on the literal is always true.
							df1004 = ((C_Var) C_c.Obj).F_Names.IndexOf(A) >= 0;
							df1005 = df1004 && ("again".Length > 0 && !(C_String_functions.M_Lower(((C_Var) X_C.Obj).F_Names.get_str(((C_Var) X_C.Obj).F_Names.Count - 1)).IndexOf("again") < 0));
							// Example: an existing constant MAX has value "10". A new MAX whose
							// last name contains "again" and whose value is " 10 " passes, because
							// both values are trimmed. The same declaration with value 11 errors
							// and shows both values. A new MAX without "again" gets the duplicate
							// error.
							if (df1004) {
								if (df1005 && !C_String_functions.M_Trim(((C_Var) C_c.Obj).F_Constant_value).Equals(C_String_functions.M_Trim(((C_Var) X_C.Obj).F_Constant_value))) {
									((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[39 + C_Type.First_localize_item_C_Type] + " " + A + " " + Localize_str[40 + C_Type.First_localize_item_C_Type] + " " + ((C_Var) X_C.Obj).F_Constant_value + " (" + Localize_str[41 + C_Type.First_localize_item_C_Type] + " " + ((C_Var) C_c.Obj).F_Constant_value + ")");
								}
							}
							if (df1004 && !df1005) {
								((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[42 + C_Type.First_localize_item_C_Type] + " " + A + " " + Localize_str[43 + C_Type.First_localize_item_C_Type]);
							}
						}
					}
				}
			}
			finally {
				C_c.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Returns the set whose F_Names contains X_Name, or the none object. Sets built by
		/// M_precompile_const store braced names, so the key needs the same form to match.
		/// </summary>
		public virtual Ref_obj M_Find_set_of_constants(String X_Name) {
			// The guard sits before the try, so when it throws, the counter was never incremented
			// and the finally does not decrement it.
			if (Recursion_counter > Max_recursion_deep) throw new TooDeepRecursionException();
			Recursion_counter++;
			Ref_obj R_c = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj C_c = C_Type.NoneObj_C_Type.hard_link;
			long i = 0;
			Ref_obj Imp_c = C_Type.NoneObj_C_Type.hard_link;
			try {
				{
					int Cnt1025 = ((C_Type) THIS.hard_link.Obj).F_Sets_constants_.Count;
					for (int j = 0; j < Cnt1025; j++) {
						Object_assign_hard(ref C_c, ((C_Type) THIS.hard_link.Obj).F_Sets_constants_.get_obj(j).Obj);
						global_activity_counter--; if(global_activity_counter < 0) check_long_operation();
						if (((C_Type) C_c.Obj).F_Names.IndexOf(X_Name) >= 0) {
							// R_c is not released in finally, because its reference leaves with
							// the return value.
							Object_assign_hard(ref R_c, C_c.Obj);
							return R_c;
						}
					}
				}
				// Imports are searched, and the not-found error is raised, only when THIS is the
				// compiler's current class. The nested calls run on imported types, which are not
				// the current class, so they search only their own sets and return none on a miss;
				// the search is therefore one level deep.
				if (((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj == THIS.hard_link.Obj) {
					{
						long Cnt1030 = 0;
						// Imports and test imports share one index. With 2 imports and 1 test
						// import, i = 0 and 1 read F_Import_, and i = 2 reads F_Test_import_[0].
						long Cnt1031 = ((C_Type) THIS.hard_link.Obj).F_Import_.Count + ((C_Type) THIS.hard_link.Obj).F_Test_import_.Count - 1;
						Cnt1031++;
						i = Cnt1030;
						for (; i < Cnt1031; i++) {
							global_activity_counter--; if(global_activity_counter < 0) check_long_operation();
							if (i < ((C_Type) THIS.hard_link.Obj).F_Import_.Count) {
								Object_assign_hard(ref Imp_c, ((C_Type) THIS.hard_link.Obj).F_Import_.get_obj((int)i).Obj);
							}
							else {
								// Test imports are consulted only while the current function is a
								// test. Otherwise the loop stops at the first test index.
								if (!((C_Fun) ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test) {
									break;
								}
								Object_assign_hard(ref Imp_c, ((C_Type) THIS.hard_link.Obj).F_Test_import_.get_obj((int)(i - ((C_Type) THIS.hard_link.Obj).F_Import_.Count)).Obj);
							}
							Object_assign_hard(ref R_c, ((C_Type) Imp_c.Obj).Do.M_Find_set_of_constants(X_Name).Obj);
							R_c.Ref_dec_hard();
							if (!Is_none(R_c)) {
								return R_c;
							}
						}
					}
					((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[44 + C_Type.First_localize_item_C_Type] + " " + X_Name + " " + Localize_str[45 + C_Type.First_localize_item_C_Type]);
				}
				return R_c;
			}
			catch (TooDeepRecursionException Ex) {
				// A recursion-depth failure is rethrown through nested calls. The outermost call
				// returns the none object.
				Any_exception(Ex);
				if (Recursion_counter > 1) {
					throw;
				}
				else {
					return C_Type.NoneObj_C_Type.hard_link;
				}
			}
			finally {
				Recursion_counter--;
				C_c.Ref_dec_hard();
				Imp_c.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Reports at most one clash, because Found breaks both loops. The message includes the
		/// line of the earlier set, then a separate style check follows.
		/// </summary>
		public virtual void M_check_new_set_of_const(Ref_obj X_New) {
			Ref_obj C_c = C_Type.NoneObj_C_Type.hard_link;
			String A = "";
			bool Found = false;
			try {
				{
					int Cnt1035 = ((C_Type) THIS.hard_link.Obj).F_Sets_constants_.Count;
					for (int i = 0; i < Cnt1035; i++) {
						Object_assign_hard(ref C_c, ((C_Type) THIS.hard_link.Obj).F_Sets_constants_.get_obj(i).Obj);
						global_activity_counter--; if(global_activity_counter < 0) check_long_operation();
						int Cnt1040 = ((C_Type) X_New.Obj).F_Names.Count;
						for (int j = 0; j < Cnt1040; j++) {
							A = ((C_Type) X_New.Obj).F_Names.get_str(j);
							global_activity_counter--; if(global_activity_counter < 0) check_long_operation();
							if (((C_Type) C_c.Obj).F_Names.IndexOf(A) >= 0) {
								((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[46 + C_Type.First_localize_item_C_Type] + ": " + A + " (" + Localize_str[47 + C_Type.First_localize_item_C_Type] + " " + Str(((C_Type) C_c.Obj).F_Line) + " " + Localize_str[48 + C_Type.First_localize_item_C_Type] + ")");
								Found = true;
								break;
							}
						}
						if (Found) {
							break;
						}
					}
				}
				// The names are braced by now, so index 1 is the first character of the original
				// name. "{Red}" warns because R equals its upper-case form, while "{red}" does
				// not. No warning is given when M_Any_case holds.
				if (Single_symbol(((C_Type) X_New.Obj).F_Names.get_str(0), 1).Equals(C_String_functions.M_Upper(Single_symbol(((C_Type) X_New.Obj).F_Names.get_str(0), 1))) && !THIS.Do.M_Any_case()) {
					((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(Localize_str[49 + C_Type.First_localize_item_C_Type]);
				}
			}
			finally {
				C_c.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Parses one field of type X_Type_n in this order: names, optional array size, optional
		/// INDEXING for integer types, optional "=" value, then comma-separated modifiers up to the
		/// end of the line. The field is finally recorded as F_Last_var.
		/// </summary>
		public virtual void M_precompile_var(String X_Type_n) {
			Ref_obj X_Var = C_Var.NoneObj_C_Var.hard_link;
			bool Q = false;
			long i = 0;
			try {
				Object_assign_hard(ref X_Var, C_Var.New().Obj);
				((C_Var) X_Var.Obj.write).F_Type_n = X_Type_n;
				Object_assign_weak(ref ((C_Var)X_Var.Obj.write).F_In_type_, THIS.hard_link.Obj);
				((C_Var) X_Var.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
				((C_Var) X_Var.Obj).Do.CONSTRUCT();
				((C_Type)THIS.hard_link.Obj).F_Field.Add(X_Var);
				((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var) X_Var.Obj).F_Names, "");
				// The field is already in F_Field when this base-class check and the later checks
				// report errors.
				if (C_Type.M_field_defined_in_base_class(((C_Type)THIS.hard_link.Obj).F_Base_, ((C_Var) X_Var.Obj).F_Names)) {
					((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[50 + C_Type.First_localize_item_C_Type] + ": " + ((C_Var) X_Var.Obj).Do.M_Whole_name());
				}
				// Errors when the type is braced with a lower-case character after "{", the first
				// name ends in "_", and the parser is case-sensitive. For example, type "{color}"
				// with name "c_" errors, while "{Color}" does not.
				if ("{".Equals(Single_symbol(((C_Var) X_Var.Obj).F_Type_n, 0)) && Single_symbol(((C_Var) X_Var.Obj).F_Type_n, 1).Equals(C_String_functions.M_Lower(Single_symbol(((C_Var) X_Var.Obj).F_Type_n, 1))) && "_".Equals(Single_symbol(((C_Var) X_Var.Obj).F_Names.get_str(0), ((C_Var) X_Var.Obj).F_Names.get_str(0).Length - 1)) && !((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Case_insensitive) {
					((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[51 + C_Type.First_localize_item_C_Type]);
				}
				THIS.Do.M_check_names_uniq(((C_Var) X_Var.Obj).F_Names, ((C_Type) THIS.hard_link.Obj).F_all_field_fun, true);
				((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var) X_Var.Obj).F_Names);
				((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var) X_Var.Obj).F_Names);
				// Array forms: "[*]" is fixed with size "*"; "[" followed by "{" is fixed and
				// sized by the type name read by M_Scan_type; "[n]" is fixed with a number; "[]"
				// is not fixed.
				if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("[")) {
					((C_Var) X_Var.Obj.write).F_Is_array = true;
					if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("*")) {
						((C_Var) X_Var.Obj.write).F_Is_fixed = true;
						((C_Var) X_Var.Obj.write).F_Size_n = "*";
					}
					else if ("{".Equals(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char())) {
						((C_Var) X_Var.Obj.write).F_Is_fixed = true;
						((C_Var) X_Var.Obj.write).F_Size_n = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
					}
					else if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("]")) {
						((C_Var) X_Var.Obj.write).F_Is_fixed = true;
						((C_Var) X_Var.Obj.write).F_Size_value = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
						((C_Var) X_Var.Obj.write).F_Size_n = Str(((C_Var) X_Var.Obj).F_Size_value);
					}
					((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
				}
				// INDEXING is accepted only for INT, INTEGER and BYTE. "INDEXING(...)" stores the
				// raw text up to ")", and otherwise a type name is read.
				if (ArrayContains(new String[] {"INT", "INTEGER", "BYTE"}, ((C_Var) X_Var.Obj).F_Type_n)) {
					Q = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("INDEXING");
					if (Q && ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("(")) {
						((C_Var) X_Var.Obj.write).F_Type_indexing = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to(")");
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
					}
					else if (Q) {
						((C_Var) X_Var.Obj.write).F_Type_indexing = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
					}
				}
				// For arrays the error is reported, but the expression is still scanned so parsing
				// continues past it.
				if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("=")) {
					if (((C_Var) X_Var.Obj).F_Is_array) {
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("Initialization of arrays is not supported. Use initialization in the CONSTRUCT.");
					}
					((C_Var) X_Var.Obj.write).F_Constant_value = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_expr();
				}
				((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
				{
					// The position range only caps the iterations. Each round needs a leading
					// comma and one modifier, and the loop stops at the end of the line.
					long Cnt1045 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
					long Cnt1046 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
					Cnt1046++;
					i = Cnt1045;
					for (; i < Cnt1046; i++) {
						global_activity_counter--; if(global_activity_counter < 0) check_long_operation();
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(",");
						((C_Var) X_Var.Obj).Do.M_Handle_modifier();
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
						if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
							break;
						}
					}
				}
				((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
				// F_Last_fun is cleared and F_Last_var is set, so the type's most recent
				// declaration is this field and not a function.
				Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Last_fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
				Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Last_var, X_Var.Obj);
			}
			catch (System.OutOfMemoryException Ex) {
				// Same handling as in M_precompile_const: rethrow while nested, otherwise return.
				Any_exception(Ex);
				if (Recursion_counter > 1) {
					throw;
				}
				else {
					return;
				}
			}
			finally {
				X_Var.Ref_dec_hard();
			}
		}

	}
}
