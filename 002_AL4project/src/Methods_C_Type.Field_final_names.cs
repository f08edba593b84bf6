/*
 * Looks up a field by name on a type and assigns unique output names ("final names") to a type and
 * its members. M_Find_field wraps M_Search_field with error messages, and M_Search_field wraps
 * M_search_field_only with redirect handling. M_search_field_only tries two per-type hash caches,
 * then a linear scan, then the base type. M_Make_final_names names the base type first, then this
 * type, its enums, structures, fields, constants, methods and tests. M_Next_final_name reads the
 * shared F_Prefix_f, so each group's prefix must be set before its loop. Recursive methods share
 * AL4_system.Recursion_counter as a depth guard.
 */
namespace AL4_project
{
	using System;
	using AL4;
	#pragma warning disable 109
	public partial class Methods_C_Type : AL4.Methods_AL4_object
	{
		
		
		/// <summary>
		/// Returns the found field, or the none object after reporting an error. On a miss in a
		/// class (kind 5), it tries the name with its trailing underscore toggled. If that variant
		/// exists, the error lists similar field names or suggests the variant. It still returns
		/// none, so callers never receive the variant itself.
		/// </summary>
		public virtual AL4.Ref_obj M_Find_field(string X_N)
		{
			AL4.Ref_obj L_ff = C_Var.NoneObj_C_Var.hard_link;
			string L_Sn = "";
			AL4.Ref_obj L_found = C_Var.NoneObj_C_Var.hard_link;
			AL4.DynAStr L_Fnames = new AL4.DynAStr();
			string L_Fnam = "";
			string L_all_names = "";
			string L_error_str = "";

			try
			{
				AL4.AL4_object.Object_assign_hard(ref L_ff, THIS.Do.M_Search_field(X_N).Obj);
				// Releases one hard count right after assigning the search result. The same
				// assign-then-release pattern follows every search call in this file.
				L_ff.Ref_dec_hard();
				if(AL4.AL4_system.Is_none(L_ff))
				{
					if(((C_Type)THIS.hard_link.Obj).F_Kind == 5 /*CLASS*/)
					{
						L_Sn = X_N;
						// For "abc" the variant tried is "abc_"; a name ending in "_" is shortened
						// with Substring instead.
						if("_".Equals(AL4.AL4_system.Single_symbol(X_N, X_N.Length - 1)))
						{
							L_Sn = AL4.AL4_system.Substring(X_N, 0, X_N.Length - 1 - 1);
						}
						else
						{
							L_Sn += "_";
						}
						AL4.AL4_object.Object_assign_hard(ref L_found, THIS.Do.M_Search_field(L_Sn).Obj);
						L_found.Ref_dec_hard();
					}
					if(!AL4.AL4_system.Is_none(L_found))
					{
						// Deleting from 0 to int.MaxValue empties the list before
						// M_Find_similar_fields fills it.
						L_Fnames.Delete_range(0, 2147483647);
						THIS.Do.M_Find_similar_fields(X_N, L_Fnames);
						if(L_Fnames.Count > 0)
						{
							int names_count = L_Fnames.Count;
							for(int name_idx = 0; name_idx < names_count; name_idx++)
							{
								L_Fnam = L_Fnames.get_str(name_idx);
								// Every loop in this file decrements the shared activity counter
								// and calls check_long_operation whenever it drops below zero.
								if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
								{
									AL4.AL4_system.check_long_operation();
								}
								// Each name is added with a leading comma, e.g. ",ab,cd"; the
								// Substring from index 1 below drops that first comma.
								L_all_names = L_all_names + "," + L_Fnam;
							}
							THIS.Do.M_err(X_N + AL4.AL4_system.Localize_str[153 + C_Type.First_localize_item_C_Type] + " " + THIS.Do.M_Whole_name() + ", " + AL4.AL4_system.Localize_str[154 + C_Type.First_localize_item_C_Type] + " (" + AL4.AL4_system.Substring(L_all_names, 1, L_all_names.Length - 1) + ") ?");
						}
						else
						{
							// Reached when the variant exists but nothing similar was found, so
							// the message names the variant field's whole name instead.
							L_error_str = AL4.AL4_system.Localize_str[155 + C_Type.First_localize_item_C_Type] + " " + X_N + " " + AL4.AL4_system.Localize_str[156 + C_Type.First_localize_item_C_Type] + " " + THIS.Do.M_Whole_name();
							L_error_str = L_error_str + ", " + AL4.AL4_system.Localize_str[157 + C_Type.First_localize_item_C_Type];
							L_error_str = L_error_str + " " + ((C_Var)L_found.Obj).Do.M_Whole_name() + "?";
							THIS.Do.M_err(L_error_str);
						}
						// L_ff is still the none object here; only the message differs between the
						// two branches.
						return L_ff;
					}
					// No underscore variant was found, so the message is chosen by the type's
					// kind.
					if(((C_Type)THIS.hard_link.Obj).F_Kind == 5 /*CLASS*/)
					{
						THIS.Do.M_err(AL4.AL4_system.Localize_str[158 + C_Type.First_localize_item_C_Type] + " " + X_N + " " + AL4.AL4_system.Localize_str[159 + C_Type.First_localize_item_C_Type] + " " + THIS.Do.M_Whole_name());
						return L_ff;
					}
					if(((C_Type)THIS.hard_link.Obj).F_Kind == 4 /*ENUM*/)
					{
						L_error_str = AL4.AL4_system.Localize_str[160 + C_Type.First_localize_item_C_Type] + " " + X_N + " " + AL4.AL4_system.Localize_str[161 + C_Type.First_localize_item_C_Type];
						// For an enum (kind 4), the message shows the base type's whole name
						// joined to this type's whole name by a dot.
						L_error_str = L_error_str + " " + ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Whole_name();
						L_error_str = L_error_str + "." + THIS.Do.M_Whole_name();
						THIS.Do.M_err(L_error_str);
						return L_ff;
					}
					// Any other kind gets a generic not-found message, then execution falls
					// through to return none.
					THIS.Do.M_err(AL4.AL4_system.Localize_str[162 + C_Type.First_localize_item_C_Type] + " " + X_N + " " + AL4.AL4_system.Localize_str[163 + C_Type.First_localize_item_C_Type]);
				}
				return L_ff;
			}
			finally
			{
				// Runs on every exit, including the early returns above, so the variant reference
				// and the name list are always released.
				L_found.Ref_dec_hard();
				L_Fnames.Clear();
			}
		}
		
		
		/// <summary>
		/// Finds a field through M_search_field_only and follows F_Redirect_ one step only. It then
		/// lets the compiler's current function check the variable for being abandoned or
		/// deprecated. It returns none when nothing matches.
		/// </summary>
		public virtual AL4.Ref_obj M_Search_field(string X_Name)
		{
			// The guard throws before incrementing and before the try, so this frame's catch and
			// finally do not run and the counter stays balanced.
			if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			AL4.Ref_obj L_ain = C_Var.NoneObj_C_Var.hard_link;
			
			try
			{
				AL4.AL4_object.Object_assign_hard(ref L_ain, THIS.Do.M_search_field_only(X_Name).Obj);
				L_ain.Ref_dec_hard();
				// A miss returns at once, skipping the redirect and the deprecation check.
				if(AL4.AL4_system.Is_none(L_ain))
				{
					return L_ain;
				}
				if(!AL4.AL4_system.Is_none(((C_Var)L_ain.Obj).F_Redirect_))
				{
					// Only a single redirect hop is followed; a redirect target that itself
					// redirects is returned as is.
					AL4.AL4_object.Object_assign_hard(ref L_ain, ((C_Var)L_ain.Obj).F_Redirect_.Obj);
				}
				((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_var_abandoned_deprecated(L_ain);
				return L_ain;
				
			}
			catch(AL4.TooDeepRecursionException AL4_eh_ex_var)
			{
				// After reporting, nested frames rethrow so the whole recursive chain unwinds;
				// only the frame whose counter is 1 swallows it and returns none.
				AL4.AL4_system.Any_exception(AL4_eh_ex_var);
				if(AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return C_Var.NoneObj_C_Var.hard_link;
			}
			finally
			{
				// Undoes the increment on every exit, including the return in the catch block.
				AL4.AL4_system.Recursion_counter--;
			}
		}
		
		
		/// <summary>
		/// Looks a name up on this type without following redirects. Exact matches come from
		/// F_hash_fields and, in any-case mode, lowered matches from F_hash_Lfields. Otherwise it
		/// scans F_Field and then delegates to the base type's M_Search_field.
		/// </summary>
		public virtual AL4.Ref_obj M_search_field_only(string X_Name)
		{
			if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			AL4.Ref_obj L_found = C_Var.NoneObj_C_Var.hard_link;
			bool L_any_c = false;
			string L_back_h = "";
			AL4.Ref_obj L_vard2 = C_Var.NoneObj_C_Var.hard_link;
			
			try
			{
				// Any-case mode is decided by the compiler's current class, not by this type.
				if(((C_Type)((C_Compiler)AL4.AL4_system.As_obj(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_class.Obj).Do.M_Any_case())
				{
					L_any_c = true;
					L_back_h = C_String_functions.M_Lower(X_Name);
				}
				// Both hash tables are created together on first use; the lowered table is read
				// only when the exact one exists.
				if(AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_hash_fields))
				{
					AL4.AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_hash_fields, C_Hash_names.New().Obj);
					AL4.AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_hash_Lfields, C_Hash_names.New().Obj);
				}
				AL4.AL4_object.Object_assign_hard(ref L_found, AL4.AL4_system.As_obj(((C_Hash_names)((C_Type)THIS.hard_link.Obj).F_hash_fields.Obj).Do.M_Search(X_Name), C_Var.NoneObj_C_Var.hard_link).Obj);
				if(!AL4.AL4_system.Is_none(L_found))
				{
					return L_found;
				}
				if(L_any_c)
				{
					AL4.AL4_object.Object_assign_hard(ref L_found, AL4.AL4_system.As_obj(((C_Hash_names)((C_Type)THIS.hard_link.Obj).F_hash_Lfields.Obj).Do.M_Search(L_back_h), C_Var.NoneObj_C_Var.hard_link).Obj);
					if(!AL4.AL4_system.Is_none(L_found))
					{
						return L_found;
					}
				}
				// A field found by scanning is cached under all its names in both tables, so later
				// lookups of any of those names hit the hash.
				int fields_count = ((C_Type)THIS.hard_link.Obj).F_Field.Count;
				for(int field_idx = 0; field_idx < fields_count; field_idx++)
				{
					AL4.AL4_object.Object_assign_hard(ref L_vard2, ((C_Type)THIS.hard_link.Obj).F_Field.get_obj(field_idx).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					if(L_any_c)
					{
						((C_Var)L_vard2.Obj).Do.M_Provide_names_lowered();
					}
					// Without any-case mode the raw name must appear in F_Names; with it, the
					// lowered name must appear in F_Names_low.
					if((!(L_any_c) && ((C_Var)L_vard2.Obj).F_Names.IndexOf(X_Name) >= 0 || (L_any_c) && ((C_Var)L_vard2.Obj).F_Names_low.IndexOf(L_back_h) >= 0))
					{
						AL4.AL4_object.Object_assign_hard(ref L_found, L_vard2.Obj);
						((C_Hash_names)((C_Type)THIS.hard_link.Obj).F_hash_fields.Obj).Do.M_Add(((C_Var)L_vard2.Obj).F_Names, L_vard2);
						((C_Var)L_vard2.Obj).Do.M_Provide_names_lowered();
						((C_Hash_names)((C_Type)THIS.hard_link.Obj).F_hash_Lfields.Obj).Do.M_Add(((C_Var)L_vard2.Obj).F_Names_low, L_vard2);
						return L_found;
					}
				}
				// Fields found in a base type are not cached in this type's tables, so each such
				// lookup repeats the scan here.
				if(!AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_))
				{
					AL4.AL4_object.Object_assign_hard(ref L_found, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_field(X_Name).Obj);
					L_found.Ref_dec_hard();
				}
				return L_found;
				
			}
			catch(AL4.TooDeepRecursionException AL4_eh_ex_var)
			{
				AL4.AL4_system.Any_exception(AL4_eh_ex_var);
				if(AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return C_Var.NoneObj_C_Var.hard_link;
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
				// L_vard2 is released here, so the early returns inside the loop also drop it.
				L_vard2.Ref_dec_hard();
			}
		}
		
		
		/// <summary>
		/// Assigns final names to this type and all its members. Its effect happens once per type
		/// because F_made_final_names is set before the members are named. X_All_class_fin collects
		/// class names across all types; member names go into this type's F_final_n.
		/// </summary>
		public virtual void M_Make_final_names(AL4.ArrayStr X_All_class_fin)
		{
			if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			AL4.Ref_obj L_struct = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj L_vars1 = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj L_vars = C_Var.NoneObj_C_Var.hard_link;
			AL4.Ref_obj L_met = C_Fun.NoneObj_C_Fun.hard_link;
			
			try
			{
				// Seeds an empty F_final_n with the lowered form of "F_OK", so that name is
				// already taken for M_Next_final_name.
				if(((C_Type)THIS.hard_link.Obj).F_final_n.Count == 0)
				{
					((C_Type)THIS.hard_link.Obj.write).F_final_n.Add(C_String_functions.M_Lower("F_OK"));
				}
				if(((C_Type)THIS.hard_link.Obj).F_made_final_names)
				{
					return ;
				}
				// The base is named first, so M_name_is_used sees the base's names when this
				// type's members are named.
				if(!AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_) && !((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_made_final_names)
				{
					((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Make_final_names(X_All_class_fin);
				}
				((C_Type)THIS.hard_link.Obj.write).F_made_final_names = true;
				// The class name uses prefix "C_" and is checked against the list shared by all
				// classes.
				THIS.Do.M_make_final_name("C_", X_All_class_fin);
				int enums_count = ((C_Type)THIS.hard_link.Obj).F_Enums_.Count;
				for(int enum_idx = 0; enum_idx < enums_count; enum_idx++)
				{
					AL4.AL4_object.Object_assign_hard(ref L_vars1, ((C_Type)THIS.hard_link.Obj).F_Enums_.get_obj(enum_idx).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					// Enums are named with "E_" into this type's F_final_n list, and only if they
					// have no final name yet.
					if("".Equals(((C_Type)L_vars1.Obj).F_Final_name))
					{
						((C_Type)L_vars1.Obj).Do.M_make_final_name("E_", ((C_Type)THIS.hard_link.Obj).F_final_n);
					}
				}
				((C_Type)THIS.hard_link.Obj.write).F_Prefix_f = "f_";
				// Structure fields take the "f_" prefix: it is copied into each structure, because
				// M_Next_final_name runs on the structure and reads the structure's own prefix.
				int structs_count = ((C_Type)THIS.hard_link.Obj).F_Structures_.Count;
				for(int struct_idx = 0; struct_idx < structs_count; struct_idx++)
				{
					AL4.AL4_object.Object_assign_hard(ref L_struct, ((C_Type)THIS.hard_link.Obj).F_Structures_.get_obj(struct_idx).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					((C_Type)L_struct.Obj).Do.M_make_final_name("St_", ((C_Type)THIS.hard_link.Obj).F_final_n);
					int struct_fields_count = ((C_Type)L_struct.Obj).F_Field.Count;
					for(int struct_field_idx = 0; struct_field_idx < struct_fields_count; struct_field_idx++)
					{
						AL4.AL4_object.Object_assign_hard(ref L_vars, ((C_Type)L_struct.Obj).F_Field.get_obj(struct_field_idx).Obj);
						if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
						{
							AL4.AL4_system.check_long_operation();
						}
						if("".Equals(((C_Var)L_vars.Obj).F_Final_name))
						{
							((C_Type)L_struct.Obj.write).F_Prefix_f = ((C_Type)THIS.hard_link.Obj).F_Prefix_f;
							((C_Var)L_vars.Obj).Do.M_Set_final_name(((C_Type)L_struct.Obj).Do.M_Next_final_name(((C_Var)L_vars.Obj).F_Names, true));
						}
					}
				}
				((C_Type)THIS.hard_link.Obj.write).F_Prefix_f = "F_";
				// The prefix changes before each group: "F_" for fields, "K_" for constants, "M_"
				// for methods and "m_" for tests.
				int fields_count = ((C_Type)THIS.hard_link.Obj).F_Field.Count;
				for(int field_idx = 0; field_idx < fields_count; field_idx++)
				{
					AL4.AL4_object.Object_assign_hard(ref L_vars, ((C_Type)THIS.hard_link.Obj).F_Field.get_obj(field_idx).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					if("".Equals(((C_Var)L_vars.Obj).F_Final_name))
					{
						((C_Var)L_vars.Obj).Do.M_Set_final_name(THIS.Do.M_Next_final_name(((C_Var)L_vars.Obj).F_Names, true));
					}
				}
				((C_Type)THIS.hard_link.Obj.write).F_Prefix_f = "K_";
				int consts_count = ((C_Type)THIS.hard_link.Obj).F_Const.Count;
				for(int const_idx = 0; const_idx < consts_count; const_idx++)
				{
					AL4.AL4_object.Object_assign_hard(ref L_vars, ((C_Type)THIS.hard_link.Obj).F_Const.get_obj(const_idx).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					if("".Equals(((C_Var)L_vars.Obj).F_Final_name))
					{
						((C_Var)L_vars.Obj).Do.M_Set_final_name(THIS.Do.M_Next_final_name(((C_Var)L_vars.Obj).F_Names, true));
					}
				}
				((C_Type)THIS.hard_link.Obj.write).F_Prefix_f = "M_";
				int methods_count = ((C_Type)THIS.hard_link.Obj).F_Method.Count;
				for(int method_idx = 0; method_idx < methods_count; method_idx++)
				{
					AL4.AL4_object.Object_assign_hard(ref L_met, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(method_idx).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					THIS.Do.M_Set_method_final_name(L_met);
				}
				((C_Type)THIS.hard_link.Obj.write).F_Prefix_f = "m_";
				int tests_count = ((C_Type)THIS.hard_link.Obj).F_Test.Count;
				for(int test_idx = 0; test_idx < tests_count; test_idx++)
				{
					AL4.AL4_object.Object_assign_hard(ref L_met, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj(test_idx).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					THIS.Do.M_Set_method_final_name(L_met);
				}
				return ;
			
			}
			catch(System.OutOfMemoryException ex)
			{
				AL4.AL4_system.Any_exception(ex);
				// Memory and recursion failures are reported, then rethrown unless this is the
				// frame whose counter is 1.
				if(AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return ;
			}
			catch(AL4.TooDeepRecursionException AL4_eh_ex_var)
			{
				AL4.AL4_system.Any_exception(AL4_eh_ex_var);
				if(AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return ;
			}
			finally
			{
				// The finally releases all four loop references, whichever group was being
				// processed when an exit happened.
				AL4.AL4_system.Recursion_counter--;
				L_struct.Ref_dec_hard();
				L_vars1.Ref_dec_hard();
				L_vars.Ref_dec_hard();
				L_met.Ref_dec_hard();
			}
		}
		
		
		/// <summary>
		/// Overloaded methods (non-empty F_Overloaded_) and already named methods are left
		/// unchanged. A method with an ancestor takes the ancestor's final name, so overrides keep
		/// one name. Any other method gets a fresh name; a CALLBACK method (modifier 8) gets no
		/// numeric suffix, so if its plain name is taken an error is reported.
		/// </summary>
		public virtual void M_Set_method_final_name(AL4.Ref_obj X_M)
		{
			if(((C_Fun)X_M.Obj).F_Overloaded_.Count > 0)
			{
				return ;
			}
			if(!"".Equals(((C_Fun)X_M.Obj).F_Final_name))
			{
				return ;
			}
			if(!AL4.AL4_system.Is_none(((C_Fun)X_M.Obj).F_Ancestor_))
			{
				((C_Fun)X_M.Obj.write).F_Final_name = THIS.Do.M_ancestor_method_final_name(((C_Fun)X_M.Obj).F_Ancestor_);
				return ;
			}
			((C_Fun)X_M.Obj.write).F_Final_name = THIS.Do.M_Next_final_name(((C_Fun)X_M.Obj).F_Names, !((C_Fun)X_M.Obj).F_Modifiers.get_bool(8 /*CALLBACK*/));
			return ;
		}
		
		
		/// <summary>
		/// Returns the final name of X_A, naming it first if empty. The name is inherited
		/// recursively up the ancestor chain, so the root ancestor is named first. The root's name
		/// is generated by this type, with its current prefix and F_final_n, not by the ancestor's
		/// own type.
		/// </summary>
		public virtual string M_ancestor_method_final_name(AL4.Ref_obj X_A)
		{
			if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			string L_res = "";
			
			try
			{
				if("".Equals(((C_Fun)X_A.Obj).F_Final_name))
				{
					if(!AL4.AL4_system.Is_none(((C_Fun)X_A.Obj).F_Ancestor_))
					{
						((C_Fun)X_A.Obj.write).F_Final_name = THIS.Do.M_ancestor_method_final_name(((C_Fun)X_A.Obj).F_Ancestor_);
					}
					else
					{
						((C_Fun)X_A.Obj.write).F_Final_name = THIS.Do.M_Next_final_name(((C_Fun)X_A.Obj).F_Names, true);
					}
				}
				L_res = ((C_Fun)X_A.Obj).F_Final_name;
				return L_res;
				
			}
			catch(AL4.TooDeepRecursionException AL4_eh_ex_var)
			{
				AL4.AL4_system.Any_exception(AL4_eh_ex_var);
				if(AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return "";
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
			}
		}
		
		
		/// <summary>
		/// Gives this type the first free name of the form prefix + cleaned name + optional suffix,
		/// and adds it to X_All_class_fin. For each suffix value it tries every name: with prefix
		/// "C_" and names "A", "B" the order is "C_A", "C_B", then "C_A" and "C_B" each followed by
		/// the text of 1, and so on. The suffix runs up to the number of all classes.
		/// </summary>
		public virtual void M_make_final_name(string X_Pref, AL4.ArrayStr X_All_class_fin)
		{
			long L_i = 0;
			string L_n = "";
			string L_fn = "";
			
			try
			{
				long last_suffix = ((C_Compiler)THIS.Do.M_comp().Obj).F_All_classes.Count + 1;
				for(L_i = 0; L_i < last_suffix; L_i++)
				{
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					int names_count = ((C_Type)THIS.hard_link.Obj).F_Names.Count;
					for(int name_idx = 0; name_idx < names_count; name_idx++)
					{
						L_n = ((C_Type)THIS.hard_link.Obj).F_Names.get_str(name_idx);
						if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
						{
							AL4.AL4_system.check_long_operation();
						}
						L_fn = X_Pref + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Only_letters_dig(L_n, false);
						if(L_i > 0)
						{
							L_fn += AL4.AL4_system.Str((double)L_i);
						}
						if(X_All_class_fin.IndexOf(L_fn) < 0)
						{
							X_All_class_fin.Add(L_fn);
							((C_Type)THIS.hard_link.Obj.write).F_Final_name = L_fn;
							return ;
						}
						// Every collision reruns the callback check, so a class with callback
						// methods reports an error once per collision.
						THIS.Do.M_class_having_callback_functions_must_not_conflict();
					}
				}
				// If every candidate is taken, the method returns without setting F_Final_name or
				// reporting anything.
				return ;
			}
			catch(System.OutOfMemoryException ex)
			{
				AL4.AL4_system.Any_exception(ex);
				if(AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return ;
			}
		}
		
		
		/// <summary>
		/// Scans all methods for the CALLBACK modifier (8) and reports one parser error if any
		/// method has it. Its only caller is the collision path of M_make_final_name.
		/// </summary>
		public virtual void M_class_having_callback_functions_must_not_conflict()
		{
			AL4.Ref_obj L_met = C_Fun.NoneObj_C_Fun.hard_link;
			bool L_have_callbacks = false;
			
			try
			{
				int methods_count = ((C_Type)THIS.hard_link.Obj).F_Method.Count;
				for(int method_idx = 0; method_idx < methods_count; method_idx++)
				{
					AL4.AL4_object.Object_assign_hard(ref L_met, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(method_idx).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					if(((C_Fun)L_met.Obj).F_Modifiers.get_bool(8 /*CALLBACK*/))
					{
						L_have_callbacks = true;
					}
				}
				if(L_have_callbacks)
				{
					((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[164 + C_Type.First_localize_item_C_Type] + " " + THIS.Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[165 + C_Type.First_localize_item_C_Type]);
				}
				return ;
				
			}
			finally
			{
				L_met.Ref_dec_hard();
			}
		}
		
		
		/// <summary>
		/// Returns the first candidate made of F_Prefix_f + cleaned name + optional suffix whose
		/// lowered form is unused in the base chain and in F_final_n. The lowered form is then
		/// recorded. With X_Allow_mod false, only the suffix-free pass runs. For prefix "F_" and
		/// name "x" with "f_x" taken, the next candidate is "F_x" followed by the text of 1.
		/// </summary>
		public virtual string M_Next_final_name(AL4.ArrayStr X_N, bool X_Allow_mod)
		{
			string L_fn = "";
			long L_i = 0;
			string L_n = "";
			string L_s = "";
			
			try
			{
				// The suffix count is bounded by F_final_n.Count + 10001.
				long last_suffix = ((C_Type)THIS.hard_link.Obj).F_final_n.Count + 10000 + 1;
				for(L_i = 0; L_i < last_suffix; L_i++)
				{
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					int names_count = X_N.Count;
					for(int name_idx = 0; name_idx < names_count; name_idx++)
					{
						L_n = X_N.get_str(name_idx);
						if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
						{
							AL4.AL4_system.check_long_operation();
						}
						L_s = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Only_letters_dig(L_n, false);
						L_fn = ((C_Type)THIS.hard_link.Obj).F_Prefix_f + L_s;
						if(L_i != 0)
						{
							L_fn += AL4.AL4_system.Str((double)L_i);
						}
						// F_Base_ is called without a none check, and both checks use the lowered
						// candidate because stored names are lowered.
						if(!((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_name_is_used(C_String_functions.M_Lower(L_fn)) && ((C_Type)THIS.hard_link.Obj).F_final_n.IndexOf(C_String_functions.M_Lower(L_fn)) < 0)
						{
							((C_Type)THIS.hard_link.Obj.write).F_final_n.Add(C_String_functions.M_Lower(L_fn));
							return L_fn;
						}
					}
					if(!X_Allow_mod)
					{
						break;
					}
				}
				((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("Could not create unique name for " + C_Text_parser.M_Whole_name_of(X_N) + " in class " + ((C_Type)THIS.hard_link.Obj).F_Names.get_str(0));
				return L_fn;
				
			}
			catch(System.OutOfMemoryException ex)
			{
				AL4.AL4_system.Any_exception(ex);
				if(AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return "";
			}
		}
		
		
		/// <summary>
		/// Walks up from this type through F_Base_ and returns true as soon as any F_final_n list
		/// contains X_Name exactly. Callers pass lowered names.
		/// </summary>
		public virtual bool M_name_is_used(string X_Name)
		{
			if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			bool L_all_b = false;
			
			try
			{
				if(((C_Type)THIS.hard_link.Obj).F_final_n.IndexOf(X_Name) >= 0)
				{
					L_all_b = true;
					return L_all_b;
				}
				if(!AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_))
				{
					L_all_b = ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_name_is_used(X_Name);
				}
				return L_all_b;
				
			}
			catch(AL4.TooDeepRecursionException AL4_eh_ex_var)
			{
				AL4.AL4_system.Any_exception(AL4_eh_ex_var);
				if(AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
			}
		}
		
		
		/// <summary>
		/// Calculates each constant with M_calculate_1_const. For an array constant, each item in
		/// F_Items_ is calculated instead of the constant itself.
		/// </summary>
		public virtual void M_Calculate_const()
		{
			AL4.Ref_obj L_vv = C_Var.NoneObj_C_Var.hard_link;
			AL4.Ref_obj L_vss = C_Var.NoneObj_C_Var.hard_link;
			
			try
			{
				int consts_count = ((C_Type)THIS.hard_link.Obj).F_Const.Count;
				for(int const_idx = 0; const_idx < consts_count; const_idx++)
				{
					AL4.AL4_object.Object_assign_hard(ref L_vv, ((C_Type)THIS.hard_link.Obj).F_Const.get_obj(const_idx).Obj);
					if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					if(!(((C_Var)L_vv.Obj).F_Is_array))
					{
						THIS.Do.M_calculate_1_const(L_vv);
					}
					else
					{
						int items_count = ((C_Var)L_vv.Obj).F_Items_.Count;
						for(int item_idx = 0; item_idx < items_count; item_idx++)
						{
							AL4.AL4_object.Object_assign_hard(ref L_vss, ((C_Var)L_vv.Obj).F_Items_.get_obj(item_idx).Obj);
							if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
							{
								AL4.AL4_system.check_long_operation();
							}
							THIS.Do.M_calculate_1_const(L_vss);
						}
					}
				}
				return ;
				
			}
			finally
			{
				L_vv.Ref_dec_hard();
				L_vss.Ref_dec_hard();
			}
		}
		
	}
	#pragma warning restore 109
}
