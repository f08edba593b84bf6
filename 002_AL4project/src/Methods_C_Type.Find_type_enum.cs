/*
 * Resolves type names for the compiler: parameter, stored-parameter and result types of a
 * function, enum and structure names, and enum items. Lookups search the current type, its imports
 * and, inside test functions, its test imports. M_method_correspond_types drives the work for one
 * function and calls M_Find_type for each unresolved name. M_Find_type hands braced names with a
 * lowercase second character to M_Find_enum and hands qualified names to the qualifying type.
 * Found imports are recorded in F_Used_imports_, and hits are cached per type in F_hash_types,
 * F_hash_Ltypes and F_hash_enums, which are created on first use. Misses are reported through
 * M_err or the parser's error call instead of being thrown.
 */
using System;

namespace AL4_project {
	public partial class Methods_C_Type : AL4.Methods_AL4_object {

		///<summary>XRefs:  S20 </summary>
		public virtual void M_method_correspond_types(AL4.Ref_obj X_F) {
			// Resolves one function's signature from the type names the parser recorded. v_arg
			// holds a hard reference to the current parameter and v_Elems is reused for every
			// comma split; the outer finally releases both.
			AL4.Ref_obj v_arg = C_Var.NoneObj_C_Var.hard_link;
			AL4.DynAStr v_Elems = new AL4.DynAStr();
			string v_elem = "";
			try {
				// Overloaded functions return here, so none of their parameter or result types are
				// resolved by this method.
				if(((C_Fun)(X_F.Obj)).F_Overloaded_.Count > 0 ) {
					return ;
				}
				
				
				
				AL4.Ref_obj v_save_fun = C_Fun.NoneObj_C_Fun.hard_link;
				// The compiler's current function is switched to X_F and restored in the inner
				// finally. The finders below read it: M_Find_type checks F_Is_test before
				// searching test imports, and M_Find_enum checks its modifiers. The parser line is
				// also moved to the function's start, so errors raised during resolution point
				// there.
				AL4.AL4_object.Object_assign_hard(ref v_save_fun, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_fun.Obj);
				try {
					AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(((C_Compiler)(THIS.Do.M_comp().Obj)).write)).F_Current_fun, X_F.Obj);
					((C_Parser)(((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).write)).F_Line = ((C_Fun)(X_F.Obj)).F_Line_start;
					int tmp_4 = ((C_Fun)(X_F.Obj)).F_Param.Count;
					int tmp_5 = tmp_4;
					int v_i = 0;
					while(v_i < tmp_5) {
						AL4.AL4_object.Object_assign_hard(ref v_arg, ((C_Fun)(X_F.Obj)).F_Param.get_obj(v_i).Obj);
						// Each loop step decrements the shared activity counter and calls
						// check_long_operation once it drops below zero; every loop in this file
						// repeats this pattern.
						if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
							AL4.AL4_system.check_long_operation();
						}
						
						// Only parameters whose type is still none are handled, so a parameter
						// that already has a type also keeps its size enum and indexing types as
						// they are.
						if(AL4.AL4_system.Is_none(((C_Var)(v_arg.Obj)).F_Type_) ) {
							AL4.AL4_object.Object_assign_weak(ref ((C_Var)(((C_Var)(v_arg.Obj)).write)).F_Type_, THIS.Do.M_Find_type(((C_Var)(v_arg.Obj)).F_Type_n).Obj);
							((C_Var)(v_arg.Obj)).F_Type_.Ref_dec_weak();
							THIS.Do.M_Can_be_imported(((C_Var)(v_arg.Obj)).F_Type_, ((C_Var)(v_arg.Obj)).F_Type_n);
							// A fixed parameter with a size name resolves it as an enum only
							// (structures false) with errors on, so an unknown size name is
							// reported.
							if(((C_Var)(v_arg.Obj)).F_Is_fixed && !("".Equals(((C_Var)(v_arg.Obj)).F_Size_n)) ) {
								AL4.AL4_object.Object_assign_weak(ref ((C_Var)(((C_Var)(v_arg.Obj)).write)).F_Size_type_, THIS.Do.M_Find_enum(((C_Var)(v_arg.Obj)).F_Size_n, false, true).Obj);
								((C_Var)(v_arg.Obj)).F_Size_type_.Ref_dec_weak();
							}
							
							if(!("".Equals(((C_Var)(v_arg.Obj)).F_Type_indexing)) ) {
								// Deleting from 0 up to the int maximum empties the list, so this
								// parameter's split does not start with the previous parameter's
								// pieces.
								v_Elems.Delete_range(0L, 2147483647L);
								// Example: indexing text "INT, STR" gives the pieces INT and STR
								// after trimming; through the built-in switch they resolve to
								// F_TYPE_INT and F_TYPE_STR and are appended in that order.
								C_String_functions.M_Split(v_Elems, ((C_Var)(v_arg.Obj)).F_Type_indexing, "," );
								int tmp_6 = v_Elems.Count;
								int tmp_7 = tmp_6;
								int v_j = 0;
								while(v_j < tmp_7) {
									v_elem = v_Elems.get_str(v_j);
									if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { // activity in for(;;)
										AL4.AL4_system.check_long_operation();
									}
									
									((C_Var)(((C_Var)(v_arg.Obj)).write)).F_Indexing_.Add(THIS.Do.M_Find_type(C_String_functions.M_Trim(v_elem) ));
									v_j = v_j + 1;
								}
							}
						}
						v_i = v_i + 1;
					}
					// The element list is emptied before the stored parameter's list is split, so
					// nothing left from the parameter loop is added to its indexing types.
					if(!("".Equals(((C_Var)(((C_Fun)(X_F.Obj)).F_Stored_param.Obj)).F_Type_indexing)) ) {
						v_Elems.Delete_range(0L, 2147483647L);
						C_String_functions.M_Split(v_Elems, ((C_Var)(((C_Fun)(X_F.Obj)).F_Stored_param.Obj)).F_Type_indexing, "," );
						int tmp_8 = v_Elems.Count;
						int tmp_9 = tmp_8;
						int v_j = 0;
						while(v_j < tmp_9) {
							v_elem = v_Elems.get_str(v_j);
							if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { // activity in for(;;)
								AL4.AL4_system.check_long_operation();
							}
							
							((C_Var)(((C_Var)(((C_Fun)(X_F.Obj)).F_Stored_param.Obj)).write)).F_Indexing_.Add(THIS.Do.M_Find_type(C_String_functions.M_Trim(v_elem) ));
							v_j = v_j + 1;
						}
					}
					
					// The result type is resolved only when the function has a result and that
					// result's type is still none.
					if(!(AL4.AL4_system.Is_none(((C_Fun)(X_F.Obj)).F_Result) ) && AL4.AL4_system.Is_none(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_) ) {
						AL4.AL4_object.Object_assign_weak(ref ((C_Var)(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).write)).F_Type_, THIS.Do.M_Find_type(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_n).Obj);
						((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_.Ref_dec_weak();
						THIS.Do.M_Can_be_imported(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_, ((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_n);
					}
					
					
				 } finally {AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(((C_Compiler)(THIS.Do.M_comp().Obj)).write)).F_Current_fun, v_save_fun.Obj);}
				
				
				
			} catch(System.OutOfMemoryException v_exc) {AL4.AL4_system.Any_exception(v_exc);
			// Out of memory is passed to Any_exception. Inside a nested call (Recursion_counter
			// above 1) it is rethrown so an outer frame handles it; at the top level the method
			// just returns.
			if(AL4.AL4_system.Recursion_counter > 1) {throw;}
				return ;
				
			}
			finally { v_arg.Ref_dec_hard();
			v_Elems.Clear();
			}
		} // method_correspond_types
		///<summary>XRefs:  S20 </summary>
		public virtual void M_Use_imported(AL4.Ref_obj X_C) {
			// Marks X_C as used when it is one of F_Import_, compared by object identity, adding
			// it at most once. An object found only in F_Test_import_, or not imported at all, is
			// not recorded.
			AL4.Ref_obj v_I = C_Type.NoneObj_C_Type.hard_link;
			try {
				int tmp_10 = ((C_Type)(THIS.hard_link.Obj)).F_Import_.Count;
				int tmp_11 = tmp_10;
				int v_j = 0;
				while(v_j < tmp_11) {
					AL4.AL4_object.Object_assign_hard(ref v_I, ((C_Type)(THIS.hard_link.Obj)).F_Import_.get_obj(v_j).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { // activity in for(;;)
						AL4.AL4_system.check_long_operation();
					}
					
					if(v_I.Obj == X_C.Obj) {
						if(((C_Type)(THIS.hard_link.Obj)).F_Used_imports_.IndexOf(X_C) < 0) {
							((C_Type)(((C_Type)(THIS.hard_link.Obj)).write)).F_Used_imports_.Add(X_C);
						}
						
						return ;
					}
					v_j = v_j + 1;
				}
				
			} catch(System.OutOfMemoryException v_exc) {AL4.AL4_system.Any_exception(v_exc);
			if(AL4.AL4_system.Recursion_counter > 1) {throw;}
				return ;
				
			}
			finally { v_I.Ref_dec_hard();
			}
		} // method_use_imported
		///<summary>XRefs:  S20 </summary>
		public virtual AL4.Ref_obj M_Find_type(string X_T) {
			// The guard throws once the shared counter passes Max_recursion_deep. The increment is
			// balanced by the decrement in finally on every exit, early returns included.
			if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException();}
			AL4.AL4_system.Recursion_counter++;
			AL4.Ref_obj v_result = C_Type.NoneObj_C_Type.hard_link;
			long v_i_dot = 0L;
			AL4.Ref_obj v_C_single = C_Type.NoneObj_C_Type.hard_link;
			long v_j = 0L;
			AL4.Ref_obj v_I = C_Type.NoneObj_C_Type.hard_link;
			try {
				// A qualified name is split at its first dot. The part before the dot is resolved
				// here, and the rest is resolved by that type's own M_Find_type, so each further
				// dot adds one more level of recursion.
				if(X_T.IndexOf(".") >= 0) {
					v_i_dot = X_T.IndexOf(".");
					AL4.AL4_object.Object_assign_hard(ref v_C_single, THIS.Do.M_Find_type(AL4.AL4_system.Substring(X_T, 0, (int)(v_i_dot-1L))).Obj);
					// The finder returns its object with a hard reference held for the caller.
					// Decrementing right after the hard assignment leaves v_C_single as its only
					// holder; the same pairing follows the other finder calls below.
					v_C_single.Ref_dec_hard();
					if(AL4.AL4_system.Is_none(v_C_single) ) {
						THIS.Do.M_err(AL4.AL4_system.Localize_str[114+C_Type.First_localize_item_C_Type]+": "+AL4.AL4_system.Substring(X_T, 0, (int)(v_i_dot-1L)));
					}
					
					AL4.AL4_object.Object_assign_hard(ref v_result, ((C_Type)(v_C_single.Obj)).Do.M_Find_type(AL4.AL4_system.Substring(X_T, (int)(v_i_dot+1L), X_T.Length-1)).Obj);
					v_result.Ref_dec_hard();
					if(AL4.AL4_system.Is_none(v_result) ) {
						THIS.Do.M_err(AL4.AL4_system.Substring(X_T, (int)(v_i_dot+1L), X_T.Length-1)+" - "+AL4.AL4_system.Localize_str[115+C_Type.First_localize_item_C_Type]+": "+((C_Type)(v_C_single.Obj)).F_Names.get_str(0));
					}
					
					// The qualified result is checked with the full dotted name, not just the part
					// after the dot.
					THIS.Do.M_Can_be_imported(v_result, X_T);
					return v_result;
				}
				
				// Only names starting with a brace go through the class, enum, cache and import
				// lookup. Every other name goes straight to the built-in switch below.
				if("{".Equals(AL4.AL4_system.Single_symbol(X_T, 0)) ) {
					// {Object} and {} both map to the compiler's root object type.
					if(AL4.AL4_system.ArrayContains(new string[] {"{Object}", "{}"}, X_T) ) {
						AL4.AL4_object.Object_assign_hard(ref v_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_OBJ.Obj);
						return v_result;
					}
					
					// A second character equal to its own lowercase form marks an enum or
					// structure lookup, with structures included; for example, {color} goes to
					// M_Find_enum and {Color} does not. Errors are raised only when the parser is
					// case sensitive. If this branch finds nothing, the own-name checks in the
					// else branches are skipped and the caches are tried next.
					if(AL4.AL4_system.Single_symbol(X_T, 1).Equals(C_String_functions.M_Lower(AL4.AL4_system.Single_symbol(X_T, 1))) ) {
						AL4.AL4_object.Object_assign_hard(ref v_result, THIS.Do.M_Find_enum(X_T, true, !((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Case_insensitive).Obj);
						v_result.Ref_dec_hard();
						if(!(AL4.AL4_system.Is_none(v_result) )) {
							return v_result;
						}
						
					} else if(((C_Type)(THIS.hard_link.Obj)).F_Names.IndexOf(X_T) >= 0) {
						AL4.AL4_object.Object_assign_hard(ref v_result, THIS.hard_link.Obj);
						return v_result;
					} else if((((C_Type)(((C_Compiler)(((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Compiler().Obj)).F_Current_class.Obj)).Do.M_Any_case() || THIS.Do.M_Any_case()) && C_Type.M_name_in_nocase(X_T, ((C_Type)(THIS.hard_link.Obj)).F_Names) ) {
						AL4.AL4_object.Object_assign_hard(ref v_result, THIS.hard_link.Obj);
						return v_result;
					}
					
					// Both caches are created together, so checking one of them is enough.
					if(AL4.AL4_system.Is_none(((C_Type)(THIS.hard_link.Obj)).F_hash_types) ) {
						AL4.AL4_object.Object_assign_hard(ref ((C_Type)(((C_Type)(THIS.hard_link.Obj)).write)).F_hash_types, C_Hash_names.New().Obj);
						AL4.AL4_object.Object_assign_hard(ref ((C_Type)(((C_Type)(THIS.hard_link.Obj)).write)).F_hash_Ltypes, C_Hash_names.New().Obj);
					}
					
					// The exact-name cache is searched first, then the lowered cache with the
					// lowered name; a hit from either skips the import scan.
					AL4.AL4_object.Object_assign_hard(ref v_result, AL4.AL4_system.As_obj(((C_Hash_names)(((C_Type)(THIS.hard_link.Obj)).F_hash_types.Obj)).Do.M_Search(X_T ), C_Type.NoneObj_C_Type.hard_link ).Obj);
					if(AL4.AL4_system.Is_none(v_result) ) {
						AL4.AL4_object.Object_assign_hard(ref v_result, AL4.AL4_system.As_obj(((C_Hash_names)(((C_Type)(THIS.hard_link.Obj)).F_hash_Ltypes.Obj)).Do.M_Search(C_String_functions.M_Lower(X_T) ), C_Type.NoneObj_C_Type.hard_link ).Obj);
					}
					
					if(!(AL4.AL4_system.Is_none(v_result) )) {
						return v_result;
					}
					
					long v_k = 0L;
					long tmp_12 = (((C_Type)(THIS.hard_link.Obj)).F_Import_.Count+((C_Type)(THIS.hard_link.Obj)).F_Test_import_.Count)-1;
					long tmp_13 = tmp_12;
					// v_j is zero, so v_k walks one combined index: F_Import_ first, then
					// F_Test_import_. With 3 imports and 2 test imports, k runs from 0 to 4 and k
					// = 3 reads test import 0. Outside a test function the loop breaks at k = 3.
					v_k = v_j;
					while(v_k <= tmp_13) {
						if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { // activity in for(;;)
							AL4.AL4_system.check_long_operation();
						}
						
						if(v_k < ((C_Type)(THIS.hard_link.Obj)).F_Import_.Count) {
							AL4.AL4_object.Object_assign_hard(ref v_I, ((C_Type)(THIS.hard_link.Obj)).F_Import_.get_obj((int)v_k).Obj);
						} else if(((C_Fun)(((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_fun.Obj)).F_Is_test ) {
							AL4.AL4_object.Object_assign_hard(ref v_I, ((C_Type)(THIS.hard_link.Obj)).F_Test_import_.get_obj((int)(v_k-((C_Type)(THIS.hard_link.Obj)).F_Import_.Count)).Obj);
						} else {
							break ;
							
						}
						// Because && binds tighter than ||, an exact name match always counts,
						// while a case-insensitive match needs either the import or this type to
						// allow any case.
						if(((C_Type)(v_I.Obj)).F_Names.IndexOf(X_T) >= 0 || (((C_Type)(v_I.Obj)).Do.M_Any_case() || THIS.Do.M_Any_case()) && C_Type.M_name_in_nocase(X_T, ((C_Type)(v_I.Obj)).F_Names) ) {
							if(((C_Type)(THIS.hard_link.Obj)).F_Used_imports_.IndexOf(v_I) < 0) {
								((C_Type)(((C_Type)(THIS.hard_link.Obj)).write)).F_Used_imports_.Add(v_I);
							}
							
							AL4.AL4_object.Object_assign_hard(ref v_result, v_I.Obj);
							// An any-case import is cached under its lowered names, and any other
							// import under its exact names, matching the two cache searches above.
							if(((C_Type)(v_I.Obj)).Do.M_Any_case() ) {
								((C_Type)(v_I.Obj)).Do.M_Provide_names_lowered();
								((C_Hash_names)(((C_Type)(THIS.hard_link.Obj)).F_hash_Ltypes.Obj)).Do.M_Add(((C_Type)(v_I.Obj)).F_Names_low, v_I);
							} else {
								((C_Hash_names)(((C_Type)(THIS.hard_link.Obj)).F_hash_types.Obj)).Do.M_Add(((C_Type)(v_I.Obj)).F_Names, v_I);
							}
							
							return v_result;
						}
						v_k = v_k + 1;
					}
					
					// Own names are tried again after the imports. This is the path for a name
					// whose enum lookup failed, since that branch skipped the earlier own-name
					// checks.
					if(THIS.Do.M_Any_case() ) {
						THIS.Do.M_Provide_names_lowered();
						if(((C_Type)(THIS.hard_link.Obj)).F_Names_low.IndexOf(C_String_functions.M_Lower(X_T)) >= 0) {
							AL4.AL4_object.Object_assign_hard(ref v_result, THIS.hard_link.Obj);
							return v_result;
						}
						
					} else if(((C_Type)(THIS.hard_link.Obj)).F_Names.IndexOf(X_T) >= 0) {
						AL4.AL4_object.Object_assign_hard(ref v_result, THIS.hard_link.Obj);
						return v_result;
					}
					
					// Unless the compiler's F_TEST_value is set, an unfound braced name is
					// reported and the none object returned. With it set, control falls into the
					// switch, whose default reports the name instead.
					if(!((C_Compiler)(THIS.Do.M_comp().Obj)).F_TEST_value ) {
						THIS.Do.M_err(AL4.AL4_system.Localize_str[116+C_Type.First_localize_item_C_Type]+": "+X_T+THIS.Do.M_maybe_debug(X_T));
						return v_result;
					}
					
				}
				
				// Built-in names match case-sensitively and only in upper case: INT and INTEGER
				// give the same type, while int reaches the default error.
				switch(X_T) {
					case "BOOL":
					case "BOOLEAN":
						AL4.AL4_object.Object_assign_hard(ref v_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_BOOL.Obj);
						break;
					case "BYTE":
						AL4.AL4_object.Object_assign_hard(ref v_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_BYTE.Obj);
						break;
					case "INT":
					case "INTEGER":
						AL4.AL4_object.Object_assign_hard(ref v_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_INT.Obj);
						break;
					case "REAL":
						AL4.AL4_object.Object_assign_hard(ref v_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_REAL.Obj);
						break;
					case "STR":
					case "STRING":
						AL4.AL4_object.Object_assign_hard(ref v_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_STR.Obj);
						break;
					default:
						THIS.Do.M_err(AL4.AL4_system.Localize_str[117+C_Type.First_localize_item_C_Type]+": "+X_T);
						break;
				}
				return v_result;
				
			} catch(System.OutOfMemoryException v_exc) {AL4.AL4_system.Any_exception(v_exc);
			if(AL4.AL4_system.Recursion_counter > 1) {throw;}
				return C_Type.NoneObj_C_Type.hard_link;
				
			} catch(AL4.TooDeepRecursionException v_exc) {AL4.AL4_system.Any_exception(v_exc);
			// The recursion-depth exception is handled like out of memory: rethrown while nested,
			// and turned into the none object at the top level.
			if(AL4.AL4_system.Recursion_counter > 1) {throw;}
				return C_Type.NoneObj_C_Type.hard_link;
				
			}
			finally { v_C_single.Ref_dec_hard();
			v_I.Ref_dec_hard();
			AL4.AL4_system.Recursion_counter--;
			}
		} // method_find_type
		///<summary>XRefs:  S13 </summary>
		public virtual string M_maybe_debug(string X_T) {
			// Builds the suffix for the unknown-type message. When X_T exactly matches a name of a
			// debug import, the hint text is returned; otherwise the result is empty and the
			// message stays unchanged.
			string v_s = "";
			AL4.Ref_obj v_I = C_Type.NoneObj_C_Type.hard_link;
			try {
				int tmp_14 = ((C_Type)(THIS.hard_link.Obj)).F_Debug_import_.Count;
				int tmp_15 = tmp_14;
				int v_i = 0;
				while(v_i < tmp_15) {
					AL4.AL4_object.Object_assign_hard(ref v_I, ((C_Type)(THIS.hard_link.Obj)).F_Debug_import_.get_obj(v_i).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { // activity in for(;;)
						AL4.AL4_system.check_long_operation();
					}
					
					if(((C_Type)(v_I.Obj)).F_Names.IndexOf(X_T) >= 0) {
						v_s = " (though it is listed in the debug import)";
						return v_s;
					}
					v_i = v_i + 1;
				}
				
				return v_s;
				
			}
			finally { v_I.Ref_dec_hard();
			}
		} // methodC maybe_debug 
		///<summary>XRefs:  S1 S2 S28 S61 </summary>
		public virtual AL4.Ref_obj M_Find_enum(string X_T, bool X_Structures, bool X_Error) {
			AL4.Ref_obj v_result = C_Type.NoneObj_C_Type.hard_link;
			try {
				
				// F_hash_enums must exist before find_enum_or_struct runs, because that method's
				// first step searches the table on this type.
				if(AL4.AL4_system.Is_none(((C_Type)(THIS.hard_link.Obj)).F_hash_enums) ) {
					AL4.AL4_object.Object_assign_hard(ref ((C_Type)(((C_Type)(THIS.hard_link.Obj)).write)).F_hash_enums, C_Hash_names.New().Obj);
				}
				
				AL4.AL4_object.Object_assign_hard(ref v_result, THIS.Do.M_find_enum_or_struct(X_T, X_Structures, X_Error).Obj);
				v_result.Ref_dec_hard();
				// Any found type, whether declared in this type or imported, is added once to
				// F_Used_imports_.
				if(!(AL4.AL4_system.Is_none(v_result)) && ((C_Type)(THIS.hard_link.Obj)).F_Used_imports_.IndexOf(v_result) < 0 ) {
					((C_Type)(((C_Type)(THIS.hard_link.Obj)).write)).F_Used_imports_.Add(v_result);
				}
				// Modifier flag 16 on the found type raises an error and flag 15 raises a warning,
				// each ending with its F_Deprecate text. Either message is suppressed when the
				// current function has modifier flag 2.
				if(((C_Type)(v_result.Obj)).F_Modifiers.get_bool(16) && !(((C_Fun)(((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_fun.Obj)).F_Modifiers.get_bool(2)) ) {
					((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[118+C_Type.First_localize_item_C_Type]+" "+X_T+" "+AL4.AL4_system.Localize_str[119+C_Type.First_localize_item_C_Type]+": "+((C_Type)(v_result.Obj)).F_Deprecate);
				}
				
				if(((C_Type)(v_result.Obj)).F_Modifiers.get_bool(15) && !(((C_Fun)(((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_fun.Obj)).F_Modifiers.get_bool(2)) ) {
					((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[120+C_Type.First_localize_item_C_Type]+" "+X_T+" "+AL4.AL4_system.Localize_str[121+C_Type.First_localize_item_C_Type]+": "+((C_Type)(v_result.Obj)).F_Deprecate);
				}
				
				return v_result;
				
			} catch(System.OutOfMemoryException v_exc) {AL4.AL4_system.Any_exception(v_exc);
			if(AL4.AL4_system.Recursion_counter > 1) {throw;}
				return C_Type.NoneObj_C_Type.hard_link;
				
			}
		} // method_find_enum
		///<summary>XRefs:  S20 </summary>
		public virtual AL4.Ref_obj M_find_enum_or_struct(string X_T, bool X_Structures, bool X_Error) {
			// Searches in order: the enum cache, this type's enums, its structures when
			// X_Structures is set, and then the imports. Hits found in this type are cached under
			// all of their names.
			if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException();}
			AL4.AL4_system.Recursion_counter++;
			AL4.Ref_obj v_result = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj v_C_single = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj v_S_single = C_Type.NoneObj_C_Type.hard_link;
			long v_j = 0L;
			AL4.Ref_obj v_I = C_Type.NoneObj_C_Type.hard_link;
			try {
				AL4.AL4_object.Object_assign_hard(ref v_result, AL4.AL4_system.As_obj(((C_Hash_names)(((C_Type)(THIS.hard_link.Obj)).F_hash_enums.Obj)).Do.M_Search(X_T ), C_Type.NoneObj_C_Type.hard_link ).Obj);
				if(!(AL4.AL4_system.Is_none(v_result) )) {
					// A cache hit counts only when its kind fits the request: kind 6 when
					// structures are allowed, kind 4 otherwise. For example, a cached structure
					// asked for with X_Structures false is not returned here.
					if(X_Structures && ((C_Type)(v_result.Obj)).F_Kind == 6 /*STRUCTURE*/ || !X_Structures && ((C_Type)(v_result.Obj)).F_Kind == 4 /*ENUM*/ ) {
						return v_result;
					}
					
				}
				// Enums are scanned even when structures are requested, so an enum can also answer
				// a structure request.
				int tmp_16 = ((C_Type)(THIS.hard_link.Obj)).F_Enums_.Count;
				int tmp_17 = tmp_16;
				int v_i = 0;
				while(v_i < tmp_17) {
					AL4.AL4_object.Object_assign_hard(ref v_C_single, ((C_Type)(THIS.hard_link.Obj)).F_Enums_.get_obj(v_i).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { // activity in for(;;)
						AL4.AL4_system.check_long_operation();
					}
					
					if(((C_Type)(v_C_single.Obj)).F_Names.IndexOf(X_T) >= 0) {
						AL4.AL4_object.Object_assign_hard(ref v_result, v_C_single.Obj);
						((C_Hash_names)(((C_Type)(THIS.hard_link.Obj)).F_hash_enums.Obj)).Do.M_Add(((C_Type)(v_C_single.Obj)).F_Names, v_C_single);
						return v_result;
					}
					v_i = v_i + 1;
				}
				
				if(X_Structures) {
					int tmp_18 = ((C_Type)(THIS.hard_link.Obj)).F_Structures_.Count;
					int tmp_19 = tmp_18;
					int v_i2 = 0;
					while(v_i2 < tmp_19) {
						AL4.AL4_object.Object_assign_hard(ref v_S_single, ((C_Type)(THIS.hard_link.Obj)).F_Structures_.get_obj(v_i2).Obj);
						if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { // activity in for(;;)
							AL4.AL4_system.check_long_operation();
						}
						
						if(((C_Type)(v_S_single.Obj)).F_Names.IndexOf(X_T) >= 0) {
							AL4.AL4_object.Object_assign_hard(ref v_result, v_S_single.Obj);
							break ;
						}
						v_i2 = v_i2 + 1;
					}
					
					if(!(AL4.AL4_system.Is_none(v_result) )) {
						((C_Hash_names)(((C_Type)(THIS.hard_link.Obj)).F_hash_enums.Obj)).Do.M_Add(((C_Type)(v_result.Obj)).F_Names, v_result);
						return v_result;
					}
					
				}
				// Imports are searched only when this type is the compiler's current class. Calls
				// made on an import below fail this test unless that import is the current class,
				// so normally only the current class's direct imports are searched.
				if((object)(((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_class.Obj) != THIS.hard_link.Obj ) {
					return v_result;
					
				}
				long v_k = 0L;
				long tmp_20 = (((C_Type)(THIS.hard_link.Obj)).F_Import_.Count+((C_Type)(THIS.hard_link.Obj)).F_Test_import_.Count)-1;
				long tmp_21 = tmp_20;
				// The combined index over imports and test imports works as in M_Find_type.
				v_k = v_j;
				while(v_k <= tmp_21) {
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { // activity in for(;;)
						AL4.AL4_system.check_long_operation();
					}
					
					if(v_k < ((C_Type)(THIS.hard_link.Obj)).F_Import_.Count) {
						AL4.AL4_object.Object_assign_hard(ref v_I, ((C_Type)(THIS.hard_link.Obj)).F_Import_.get_obj((int)v_k).Obj);
					} else if(((C_Fun)(((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_fun.Obj)).F_Is_test ) {
						AL4.AL4_object.Object_assign_hard(ref v_I, ((C_Type)(THIS.hard_link.Obj)).F_Test_import_.get_obj((int)(v_k-((C_Type)(THIS.hard_link.Obj)).F_Import_.Count)).Obj);
					} else {
						break ;
						
					}
					// An import whose M_Precompile returns true is reported, but it is still
					// searched.
					if(((C_Type)(v_I.Obj)).Do.M_Precompile() ) {
						((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[122+C_Type.First_localize_item_C_Type]);
					}
					
					// Imports are searched with errors off, so only this top-level call reports a
					// miss.
					AL4.AL4_object.Object_assign_hard(ref v_result, ((C_Type)(v_I.Obj)).Do.M_find_enum_or_struct(X_T, X_Structures, false).Obj);
					v_result.Ref_dec_hard();
					if(!(AL4.AL4_system.Is_none(v_result) )) {
						if(((C_Type)(THIS.hard_link.Obj)).F_Used_imports_.IndexOf(v_I) < 0) {
							((C_Type)(((C_Type)(THIS.hard_link.Obj)).write)).F_Used_imports_.Add(v_I);
						}
						
						return v_result;
					}
					v_k = v_k + 1;
				}
				
				// When X_Error is false, a miss returns v_result without a message.
				if(!(X_Error) ) {
					return v_result;
					
				}
				
				THIS.Do.M_err(AL4.AL4_system.Localize_str[123+C_Type.First_localize_item_C_Type]+" "+X_T+" "+AL4.AL4_system.Localize_str[124+C_Type.First_localize_item_C_Type]+" in class "+THIS.Do.M_Whole_name());
				return v_result;
				
			} catch(System.OutOfMemoryException v_exc) {AL4.AL4_system.Any_exception(v_exc);
			if(AL4.AL4_system.Recursion_counter > 1) {throw;}
				return C_Type.NoneObj_C_Type.hard_link;
				
			} catch(AL4.TooDeepRecursionException v_exc) {AL4.AL4_system.Any_exception(v_exc);
			if(AL4.AL4_system.Recursion_counter > 1) {throw;}
				return C_Type.NoneObj_C_Type.hard_link;
				
			}
			finally { v_C_single.Ref_dec_hard();
			v_S_single.Ref_dec_hard();
			v_I.Ref_dec_hard();
			AL4.AL4_system.Recursion_counter--;
			}
		} // method_find_enum_or_struct
		///<summary>XRefs:  S1 S20 S42 </summary>
		public virtual AL4.Ref_obj M_Find_enum_item(string X_N) {
			// Looks the item up through M_Search_enum_item. A miss is reported together with the
			// last entry of this type's F_Names, and the none object is still returned.
			AL4.Ref_obj v_result = C_Var.NoneObj_C_Var.hard_link;
			
			AL4.AL4_object.Object_assign_hard(ref v_result, THIS.Do.M_Search_enum_item(X_N).Obj);
			v_result.Ref_dec_hard();
			if(AL4.AL4_system.Is_none(v_result) ) {
				THIS.Do.M_err(AL4.AL4_system.Localize_str[125+C_Type.First_localize_item_C_Type]+" "+X_N+" "+AL4.AL4_system.Localize_str[126+C_Type.First_localize_item_C_Type]+" "+((C_Type)(THIS.hard_link.Obj)).F_Names.get_str(((C_Type)(THIS.hard_link.Obj)).F_Names.Count-1));
			}
			
			return v_result;
		} // method_find_enum_item
	} // Methods_C_Type
} // AL4_project
