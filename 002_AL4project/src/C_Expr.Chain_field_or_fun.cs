/*
 * Parses what follows an already parsed value expression, usually after a dot, and builds the
 * expression node for it. M_chain_field_or_fun_1 handles three forms: a "{" type conversion
 * (operation 10), a field read (operation 7) checked for visibility and friendship, and a function
 * call. The function is looked up by name, by the value's class or by an overload's first
 * parameter, and the call ends in M_Operation_call_fun. When no function is found, the parser is
 * rewound to X_pos and M_chain_fun_of_val takes over: it reads ".", an optional "!" and a name,
 * and wraps the result of M_chain_fun_of_val_1 in operation 14 when "!" was given. Both methods
 * read the compiler's current class and function and record usage on them through This_used,
 * Call_functions_, Used_imports_, Count_ref and Count_not.
 */
using System;
using AL4;

namespace AL4_project {
public partial class C_Expr : AL4_object {
	// ---------------------- METHODS ---------------------
	public static Ref_obj M_chain_field_or_fun_1 (Ref_obj X_v, Ref_obj X_Parse, Int64 X_pos ) {
		// Result starts as the none expression, and that is the value returned on the
		// out-of-memory path. Every other path builds a node here or takes one from a delegate.
		Ref_obj Result = NoneObj_C_Expr.hard_link;
		// The current class is taken from the compiler at entry. It is used for access, friendship
		// and import checks.
		Ref_obj H_p_cl = C_Type.NoneObj_C_Type.hard_link; // Var 
		// The current function is marked with This_used and collects the overloads it calls.
		Ref_obj H_p_f = C_Fun.NoneObj_C_Fun.hard_link; // Var 
		// This is read only in the "{" branch, where an array value is an error.
		Boolean H_has_index = false; // Var 
		// This holds the function being resolved. It stays none when the name is a field, and a
		// none value here sends the parse to M_chain_fun_of_val.
		Ref_obj H_p_f2 = C_Fun.NoneObj_C_Fun.hard_link; // Var 
		String H_ident = ""; // Var 
		// This holds the field found by name in the value's type. It is reset to none when it
		// belongs to an unrelated type.
		Ref_obj H_p_var = C_Var.NoneObj_C_Var.hard_link; // Var 
		// Access to the field is granted by public visibility, by descent, or by a friends list.
		Boolean H_is_friend = false; // Var 
		// This walks from the current class through its F_Base_ chain while friends lists are
		// searched.
		Ref_obj H_p_cl_fr = C_Type.NoneObj_C_Type.hard_link; // Var 
		// StartCount_0 and CountDown_0 are shared by both loops, and each loop sets them fresh
		// before it starts.
		Int32 StartCount_0 = 0;
		Int32 CountDown_0 = 0;
		Ref_obj H_t_2 = C_Type.NoneObj_C_Type.hard_link; // Loop variable t_2 of type C_Type
		// This is the class searched with code 12: the value's type, or the class a kind-6 type
		// sits in.
		Ref_obj H_f_for_val = C_Type.NoneObj_C_Type.hard_link; // Var 
		Ref_obj H_p_f3 = C_Fun.NoneObj_C_Fun.hard_link; // Loop variable p_f3 of type C_Fun
		String H_mess = ""; // Var 
		// When this is set, the class is not added to Used_imports_ because it was reported as not
		// imported.
		Boolean H_not_imported = false; // Var 

		// The finally block releases the hard reference held by each local. Result is not released
		// there, so its hard reference passes to the caller.
		try 
		{
			// Set value to variable p_cl
			// Assign hard
			AL4.AL4_object.Object_assign_hard (ref H_p_cl /* p_cl */, ((C_Compiler )(object )(M_comp( X_Parse ).Obj)).F_Current_class.Obj);
			// Set value to variable p_f
			// Assign hard
			AL4.AL4_object.Object_assign_hard (ref H_p_f /* p_f */, ((C_Compiler )(object )(M_comp( X_Parse ).Obj)).F_Current_fun.Obj);
			// If
			if (((C_Parser )(object )(X_Parse.Obj)).Do.M_Next_symbol("{" )) {

				// Set value to variable has_index
				H_has_index = ((C_Expr )(object )(X_v.Obj)).Do.M_Is_array();
				// If
				if (H_has_index || ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).F_Kind != 5) {

					// Do
					((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[114 + First_localize_item_C_Expr] + ": " + ((C_Parser )(object )(X_Parse.Obj)).Do.M_Next20());
				}
				// Set value to Result
				// New
				// Assign hard
				AL4.AL4_object.Object_assign_hard (ref Result, New().Obj);
				// Set field value
				// Set field F_Operation
				((C_Expr )(object )(Result.Obj.write)).F_Operation = 10;
				// Operation 10 converts X_v to the type scanned after "{", looked up from the
				// current class. The checks below report an array or non-kind-5 value, a target
				// kind outside 5 and 6, and a pair of types where neither descends from the other.
				AL4.AL4_object.Object_assign_weak (ref ((C_Expr )(object )(Result.Obj.write)).F_Arg1_, X_v.Obj);
				// Set field F_Type_obj_
				// Find
				AL4.AL4_object.Object_assign_weak (ref ((C_Expr )(object )(Result.Obj.write)).F_Type_obj_, ((C_Type )(object )(H_p_cl.Obj)).Do.M_Find_type(((C_Parser )(object )(X_Parse.Obj)).Do.M_Scan_type()).Obj);
				// On_ref_hard_zero
				((C_Expr )(object )(Result.Obj)).F_Type_obj_.Ref_dec_weak();
				((C_Expr )(object )(Result.Obj.write)).F_At_line = ((C_Parser )(object )(X_Parse.Obj)).F_Line;
				((C_Expr )(object )(Result.Obj.write)).F_At_pos = X_pos;
				// If
				if (! AL4.AL4_system.ArrayContains (new Byte [] { 5, 6 }, ((C_Type )(object )(((C_Expr )(object )(Result.Obj)).Do.M_Type_expr().Obj)).F_Kind)) {

					// Do
					((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[115 + First_localize_item_C_Expr] + ": " + ((C_Type )(object )(((C_Expr )(object )(Result.Obj)).F_Type_obj_.Obj)).Do.M_Whole_name());
				}
				// If
				if (! ((C_Type )(object )(((C_Expr )(object )(Result.Obj)).Do.M_Type_expr().Obj)).Do.M_Is_descend(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr(), M_comp( X_Parse )) && ! ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).Do.M_Is_descend(((C_Expr )(object )(Result.Obj)).Do.M_Type_expr(), M_comp( X_Parse ))) {

					// Do
					((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[116 + First_localize_item_C_Expr] + ": " + ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).Do.M_Whole_name() + " -> " + ((C_Type )(object )(((C_Expr )(object )(Result.Obj)).Do.M_Type_expr().Obj)).Do.M_Whole_name());
				}
				// Return
				return Result;
			}
			else if (((C_Parser )(object )(X_Parse.Obj)).Do.M_Next_symbol("[" )) {

				// Set value to p_f2
				// Search_fun
				AL4.AL4_object.Object_assign_hard (ref H_p_f2 /* p_f2 */, ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).Do.M_Search_fun(".",6, true).Obj);
				// M_Search_fun's result already carries a hard reference, so the extra count from
				// the assignment is dropped here. The finally block releases the one that remains.
				H_p_f2.Ref_dec_hard();
				// If
				if (AL4.AL4_system.Is_none (H_p_f2)) {

					// Do
					((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[117 + First_localize_item_C_Expr] + ": " + ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).Do.M_Whole_name());
				}
				else {

					// Set field value
					// Set field F_This_used
					((C_Fun )(object )(H_p_f.Obj.write)).F_This_used = true;
				}
				// If
				if (((C_Expr )(object )(X_v.Obj)).Do.M_Is_array()) {

					// Do
					((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[118 + First_localize_item_C_Expr]);
				}
				// Set value to ident
				H_ident = ".";
			}
			else {

				// Set value to ident
				// Ident
				H_ident = ((C_Parser )(object )(X_Parse.Obj)).Do.M_Ident();
			}
			// If
			if (! ((C_Expr )(object )(X_v.Obj)).Do.M_Is_array() && AL4.AL4_system.Is_none (H_p_f2)) {

				// Set value to p_var
				// Search_field
				AL4.AL4_object.Object_assign_hard (ref H_p_var /* p_var */, ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).Do.M_Search_field(H_ident).Obj);
				// The reference balance is the same as for the search above. A field whose
				// F_In_type_ is neither X_v's type nor an ancestor of it is discarded on the next
				// step.
				H_p_var.Ref_dec_hard();
				// If
				if ((object)(((C_Var )(object )(H_p_var.Obj)).F_In_type_.Obj) != (object)(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj) && ! ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).Do.M_Is_descend(((C_Var )(object )(H_p_var.Obj)).F_In_type_, M_comp( X_Parse ))) {

					// Set value to p_var
					AL4.AL4_object.Object_assign_hard (ref H_p_var /* p_var */, C_Var.NoneObj_C_Var.hard_link.Obj);
				}
			}
			// If
			if (! AL4.AL4_system.Is_none (H_p_var)) {

				// Inc
				((C_Var )(object )(H_p_var.Obj.write)).F_Count_ref = ((C_Var )(object )(H_p_var.Obj)).F_Count_ref + 1L;
				// Set value to is_friend
				H_is_friend = ((C_Var )(object )(H_p_var.Obj)).Do.M_Is_pub();
				// Iterate
				H_is_friend = H_is_friend || ((C_Type )(object )(H_p_cl.Obj)).Do.M_Is_descend(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr(), M_comp( X_Parse ));
				// Iterate
				H_is_friend = H_is_friend || ((C_Type )(object )(H_p_cl.Obj)).Do.M_Is_descend(((C_Var )(object )(H_p_var.Obj)).F_In_type_, M_comp( X_Parse ));
				// Iterate
				H_is_friend = H_is_friend || ((C_Type )(object )(((C_Var )(object )(H_p_var.Obj)).F_In_type_.Obj)).F_Kind == 6 && ((C_Type )(object )(H_p_cl.Obj)).Do.M_Is_descend(((C_Type )(object )(((C_Var )(object )(H_p_var.Obj)).F_In_type_.Obj)).F_In_class_, ((C_Parser )(object )(X_Parse.Obj)).Do.M_Compiler());
				// Set value to p_cl_fr
				AL4.AL4_object.Object_assign_hard (ref H_p_cl_fr /* p_cl_fr */, H_p_cl.Obj);
				// For
				StartCount_0 = ((C_Compiler )(object )(((C_Parser )(object )(X_Parse.Obj)).Do.M_Compiler().Obj)).F_All_classes.Count;
				// The loop walks up from the current class through F_Base_, at most one step per
				// known class. Each step checks whether the declaring type of X_v's variable, or
				// else X_v's type, lists that class's first name as a friend, and it stops once
				// access is granted or the chain reaches none. Example: current class C with base
				// B, where X_v's type lists B. Step one checks C and fails, step two finds B and
				// sets is_friend, and step three breaks.
				for (CountDown_0 = 0; CountDown_0 < StartCount_0; CountDown_0++)
				{

					// Iterate
					// Set value to t_2
					AL4.AL4_object.Object_assign_hard (ref H_t_2 /* t_2 */, ((C_Compiler )(object )(((C_Parser )(object )(X_Parse.Obj)).Do.M_Compiler().Obj)).F_All_classes.get_obj (CountDown_0).Obj);
					// Each iteration spends one unit of the shared activity budget. When the
					// budget drops below zero, check_long_operation is called.
					AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1;
					if (AL4.AL4_system.global_activity_counter < 0)
					{

						AL4.AL4_system.check_long_operation ();
					}
					// If
					if (H_is_friend || AL4.AL4_system.Is_none (H_p_cl_fr)) {

						// Break
						break;
					}
					// If
					if (! AL4.AL4_system.Is_none (((C_Var )(object )(((C_Expr )(object )(X_v.Obj)).F_Var_arg.Obj)).F_In_type_) && ((C_Type )(object )(((C_Var )(object )(((C_Expr )(object )(X_v.Obj)).F_Var_arg.Obj)).F_In_type_.Obj)).F_Friends.IndexOf(((C_Type )(object )(H_p_cl_fr.Obj)).F_Names.get_str (0)) >= 0) {

						// Set value to is_friend
						H_is_friend = true;
					}
					else if (((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).F_Friends.IndexOf(((C_Type )(object )(H_p_cl_fr.Obj)).F_Names.get_str (0)) >= 0) {

						// Set value to is_friend
						H_is_friend = true;
					}
					// Set value to p_cl_fr
					AL4.AL4_object.Object_assign_hard (ref H_p_cl_fr /* p_cl_fr */, ((C_Type )(object )(H_p_cl_fr.Obj)).F_Base_.Obj);
				} /* for */
				// If
				if (! H_is_friend) {

					// Do
					((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[119 + First_localize_item_C_Expr] + ": " + H_ident);
				}
				// Set value to Result
				// New
				// Assign hard
				AL4.AL4_object.Object_assign_hard (ref Result /* Result */, New().Owned_by(X_v).Obj);
				// Set field value
				// Set field F_Operation
				((C_Expr )(object )(Result.Obj.write)).F_Operation = 7;
				// Operation 7 reads field p_var of X_v. The node is created owned by X_v, links
				// X_v weakly as Arg1_ and holds the variable hard in Var_arg.
				AL4.AL4_object.Object_assign_weak (ref ((C_Expr )(object )(Result.Obj.write)).F_Arg1_, X_v.Obj);
				// Set field F_Var_arg
				AL4.AL4_object.Object_assign_hard (ref ((C_Expr )(object )(Result.Obj.write)).F_Var_arg, H_p_var.Obj);
				((C_Expr )(object )(Result.Obj.write)).F_At_line = ((C_Parser )(object )(X_Parse.Obj)).F_Line;
				((C_Expr )(object )(Result.Obj.write)).F_At_pos = X_pos;
				// Return
				return Result;
			}
			// If
			if (((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).F_Kind == 5) {

				// Set value to p_f2
				// Search_fun
				AL4.AL4_object.Object_assign_hard (ref H_p_f2 /* p_f2 */, ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).Do.M_Search_fun(H_ident,6, true).Obj);
				// Only kind-5 types are searched with code 6 here. In the "[" form ident is ".",
				// so this repeats the search already made in that branch.
				H_p_f2.Ref_dec_hard();
			}
			// If
			if (AL4.AL4_system.Is_none (H_p_f2)) {

				// Set value to p_f_for_val
				AL4.AL4_object.Object_assign_hard (ref H_f_for_val /* p_f_for_val */, ((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj);
				// The same reference balance applies to the type returned by M_Type_expr.
				H_f_for_val.Ref_dec_hard();
				// If
				if (((C_Type )(object )(H_f_for_val.Obj)).F_Kind == 6) {

					// Set value to p_f_for_val
					AL4.AL4_object.Object_assign_hard (ref H_f_for_val /* p_f_for_val */, ((C_Type )(object )(H_f_for_val.Obj)).F_In_class_.Obj);
				}
				// Set value to p_f2
				// Search_fun
				AL4.AL4_object.Object_assign_hard (ref H_p_f2 /* p_f2 */, ((C_Type )(object )(H_f_for_val.Obj)).Do.M_Search_fun(H_ident,12, true).Obj);
				// An overload is replaced by its overload base, so the overload list examined
				// below always comes from that base.
				H_p_f2.Ref_dec_hard();
				// If
				if (! AL4.AL4_system.Is_none (((C_Fun )(object )(H_p_f2.Obj)).F_Overload_base_)) {

					// Set value to p_f2
					AL4.AL4_object.Object_assign_hard (ref H_p_f2 /* p_f2 */, ((C_Fun )(object )(H_p_f2.Obj)).F_Overload_base_.Obj);
				}
				// If
				if (! AL4.AL4_system.Is_none (H_p_f2) && ((C_Fun )(object )(H_p_f2.Obj)).F_Overloaded_.Count > 0 && ((C_Fun )(object )(H_p_f2.Obj)).Do.M_Overloaded_differ_by_first_param()) {

					// For
					StartCount_0 = ((C_Fun )(object )(H_p_f2.Obj)).F_Overloaded_.Count;
					// The loop picks the first overload whose first parameter type is exactly
					// X_v's type, or, for a kind-5 value, a type that X_v's type descends from.
					// The chosen overload is added to the current function's Call_functions_ once
					// only. If none matches, p_f2 stays the base function.
					for (CountDown_0 = 0; CountDown_0 < StartCount_0; CountDown_0++)
					{

						// Iterate
						// Set value to p_f3
						AL4.AL4_object.Object_assign_hard (ref H_p_f3 /* p_f3 */, ((C_Fun )(object )(H_p_f2.Obj)).F_Overloaded_.get_obj (CountDown_0).Obj);
						// This is the same activity budget step as in the friend loop.
						AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1;
						if (AL4.AL4_system.global_activity_counter < 0)
						{

							AL4.AL4_system.check_long_operation ();
						}
						// If
						if ((object)(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj) == (object)(((C_Fun )(object )(H_p_f3.Obj)).Do.M_First_param_type().Obj) || ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).F_Kind == 5 && ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).Do.M_Is_descend(((C_Fun )(object )(H_p_f3.Obj)).Do.M_First_param_type(), M_comp( X_Parse ))) {

							// Set value to p_f2
							AL4.AL4_object.Object_assign_hard (ref H_p_f2 /* p_f2 */, H_p_f3.Obj);
							// If
							if (((C_Fun )(object )(H_p_f.Obj)).F_Call_functions_.IndexOf(H_p_f3) >= 0) {

								// Break
								break;
							}
							// Add
							((C_Fun )(object )(H_p_f.Obj.write)).F_Call_functions_.Add(H_p_f3);
							// Break
							break;
						}
					} /* for */
				}
			}
			// If
			if (AL4.AL4_system.Is_none (H_p_f2)) {

				// Set field value
				// Set field F_Pos
				((C_Parser )(object )(X_Parse.Obj.write)).F_Pos = X_pos;
				// Set value to Result
				// Chain_fun_of_val
				AL4.AL4_object.Object_assign_hard (ref Result /* Result */, M_chain_fun_of_val(X_v, X_Parse).Obj);
				// The reference balance is the same as above. Rewinding F_Pos to X_pos makes
				// M_chain_fun_of_val read the input again from there, starting with its
				// M_Wait(".").
				Result.Ref_dec_hard();
				// Return
				return Result;
			}
			// If
			if (((C_Fun )(object )(H_p_f2.Obj)).F_Modifiers.get_bool (3) && ((C_Fun )(object )(H_p_f2.Obj)).F_Param.Count == 0) {

				// Do
				((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[120 + First_localize_item_C_Expr] + ": " + ((C_Fun )(object )(H_p_f2.Obj)).Do.M_Whole_name());
			}
			else if (((C_Fun )(object )(H_p_f2.Obj)).F_Modifiers.get_bool (3)) {

				// Do
				if (((C_Type )(object )(((C_Var )(object )(((C_Fun )(object )(H_p_f2.Obj)).F_Param.get_obj (0).Obj)).F_Type_.Obj)).F_Kind == 5 && ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).F_Kind != 5) {

					// Err
					((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[121 + First_localize_item_C_Expr] + ": " + ((C_Fun )(object )(H_p_f2.Obj)).Do.M_Whole_name());
				}
				else if (((C_Type )(object )(((C_Var )(object )(((C_Fun )(object )(H_p_f2.Obj)).F_Param.get_obj (0).Obj)).F_Type_.Obj)).F_Kind == 5 && ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).F_Kind == 5 && ! ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).Do.M_Is_descend(((C_Var )(object )(((C_Fun )(object )(H_p_f2.Obj)).F_Param.get_obj (0).Obj)).F_Type_, M_comp( X_Parse ))) {

					// Err
					((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[122 + First_localize_item_C_Expr] + ": " + ((C_Fun )(object )(H_p_f2.Obj)).Do.M_Whole_name());
				}
			}
			else if (((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).F_Kind != 5) {

				// Err
				((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[123 + First_localize_item_C_Expr] + ": " + ((C_Fun )(object )(H_p_f2.Obj)).Do.M_Whole_name());
			}
			else if (! ((C_Type )(object )(((C_Expr )(object )(X_v.Obj)).Do.M_Type_expr().Obj)).Do.M_Is_descend(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class(), M_comp( X_Parse ))) {

				// Err
				((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[124 + First_localize_item_C_Expr] + ": " + ((C_Fun )(object )(H_p_f2.Obj)).Do.M_Whole_name());
			}
			// Generate error message 
			// If
			if (! ((C_Fun )(object )(H_p_f2.Obj)).Do.M_Is_public() && ! ((C_Type )(object )(H_p_cl.Obj)).Do.M_Is_descend(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class(), M_comp( X_Parse )) && ((C_Type )(object )(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class().Obj)).F_Friends.IndexOf(((C_Type )(object )(H_p_cl.Obj)).F_Names.get_str (0)) < 0) {

				// Set value to mess
				H_mess = AL4.AL4_system.Localize_str[125 + First_localize_item_C_Expr] + ": " + ((C_Type )(object )(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class().Obj)).Do.M_Whole_name() + ".";
				// Iterate
				H_mess = H_mess + ((C_Fun )(object )(H_p_f2.Obj)).Do.M_Whole_name();
				// Do
				((C_Parser )(object )(X_Parse.Obj)).Do.M_Err(H_mess);
			}
			// If
			if (! AL4.AL4_system.Is_none (((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class()) && ((C_Type )(object )(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class().Obj)).F_Names.IndexOf("{}") < 0 && (object)(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class().Obj) != (object)(H_p_cl.Obj) && ((C_Type )(object )(H_p_cl.Obj)).F_Import_.IndexOf(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class()) < 0 && ((C_Type )(object )(H_p_cl.Obj)).F_Debug_import_.IndexOf(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class()) < 0) {

				// If
				if (! ((C_Fun )(object )(((C_Compiler )(object )(M_comp( X_Parse ).Obj)).F_Current_fun.Obj)).F_Is_test || ((C_Type )(object )(H_p_cl.Obj)).F_Test_import_.IndexOf(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class()) < 0) {

					// Set value to mess
					H_mess = AL4.AL4_system.Localize_str[126 + First_localize_item_C_Expr] + " " + ((C_Fun )(object )(H_p_f2.Obj)).Do.M_Whole_name() + " ";
					// Iterate
					H_mess = H_mess + AL4.AL4_system.Localize_str[127 + First_localize_item_C_Expr] + ((C_Type )(object )(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class().Obj)).Do.M_Whole_name() + AL4.AL4_system.Localize_str[128 + First_localize_item_C_Expr];
					// Do
					((C_Parser )(object )(X_Parse.Obj)).Do.M_Err(H_mess);
					// Set value to not_imported
					H_not_imported = true;
				}
			}
			// If
			if (! H_not_imported && (object)(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class().Obj) != (object)(H_p_cl.Obj) && ((C_Type )(object )(H_p_cl.Obj)).F_Used_imports_.IndexOf(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class()) < 0) {

				// Add
				((C_Type )(object )(H_p_cl.Obj.write)).F_Used_imports_.Add(((C_Fun )(object )(H_p_f2.Obj)).Do.M_Class());
			}
			// Set value to Result
			// Operation_call_fun
			AL4.AL4_object.Object_assign_hard (ref Result /* Result */, M_Operation_call_fun(H_p_f2, X_v, X_Parse).Obj);
			// The resolved function has been checked before this call. A modifier-3 function needs
			// a first parameter that accepts X_v; otherwise X_v must be kind 5 and descend from
			// the function's class. A non-public function needs descent or friendship. A class
			// other than the current one must be imported, and test imports count only inside test
			// functions. Each imported class used is recorded once in Used_imports_.
			Result.Ref_dec_hard();
			// Return
			return Result;
		}
		catch (System.OutOfMemoryException H_exc /* exc */) 
		{

			// An out-of-memory failure is reported through Any_exception first.
			AL4_system.Any_exception(H_exc);
			// Inside nested calls, where Recursion_counter is above 1, the exception is rethrown.
			// Only the outermost level recovers, by returning the none expression.
			if (AL4.AL4_system.Recursion_counter > 1)
			{
				throw;
			}
			return NoneObj_C_Expr.hard_link;
		}
		finally
		{
			// This releases the hard reference each local holds from its declaration or its last
			// assignment.
			H_p_cl.Ref_dec_hard();
			H_p_f.Ref_dec_hard();
			H_p_f2.Ref_dec_hard();
			H_p_var.Ref_dec_hard();
			H_p_cl_fr.Ref_dec_hard();
			H_t_2.Ref_dec_hard();
			H_f_for_val.Ref_dec_hard();
			H_p_f3.Ref_dec_hard();
		}
	}

	/// <summary>
	/// The method parses ".", an optional "!" and a name after X_Value, and builds the call through
	/// M_chain_fun_of_val_1. With "!", the call must be operation 2, 3 or 4 with a kind-0 type, and
	/// it is wrapped in an operation 14 node.
	/// </summary>
	public static Ref_obj M_chain_fun_of_val (Ref_obj X_Value, Ref_obj X_Parse ) {
		Ref_obj Result = NoneObj_C_Expr.hard_link;
		// This is true when "!" directly follows the dot.
		Boolean H_is_not = false; // Var 
		// This is the name read after the dot, and it is passed to M_chain_fun_of_val_1.
		String H_field = ""; // Var 
		// This is the current function, whose F_Count_not tracks "!" nesting while the inner call
		// runs.
		Ref_obj H_p_f = C_Fun.NoneObj_C_Fun.hard_link; // Var 
		// This holds a hard reference to the value expression while the call is built.
		Ref_obj H_arg = NoneObj_C_Expr.hard_link; // Var 
		// This is the built call, which becomes the operation 14 node when "!" is given.
		Ref_obj H_ex = NoneObj_C_Expr.hard_link; // Var 
		// This keeps the inner call after ex is replaced by the wrapping node.
		Ref_obj H_ex_2 = NoneObj_C_Expr.hard_link; // Var 

		// The finally block releases the locals but not Result, whose hard reference goes to the
		// caller.
		try 
		{
			// Wait
			((C_Parser )(object )(X_Parse.Obj)).Do.M_Wait(".");
			// Set value to is_not
			H_is_not = ((C_Parser )(object )(X_Parse.Obj)).Do.M_Symbol("!");
			// Set value to field
			H_field = ((C_Parser )(object )(X_Parse.Obj)).Do.M_Ident();
			// Set value to p_f
			// Current_func
			AL4.AL4_object.Object_assign_hard (ref H_p_f /* p_f */, ((C_Compiler )(object )(M_comp( X_Parse ).Obj)).F_Current_fun.Obj);
			// Set value to arg
			AL4.AL4_object.Object_assign_hard (ref H_arg /* arg */, X_Value.Obj);
			// F_Count_not is saved here and restored in the inner finally, so the increment lasts
			// only while M_chain_fun_of_val_1 runs, even if it throws. Example: with Count_not at
			// 0 and "!" given, it becomes 1 for the inner call and returns to 0 afterwards. A
			// second "!" met during that call finds 1 and is reported.
			Int64 H_cn = default(Int64); // SaveGet
			H_cn = ((C_Fun )(object )(H_p_f.Obj)).F_Count_not;
			try 
			{
				// If
				if (H_is_not) {

					// Do
					if (((C_Fun )(object )(H_p_f.Obj)).F_Count_not > 0) {

						// Err
						((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[129 + First_localize_item_C_Expr]);
					}
					// Inc
					((C_Fun )(object )(H_p_f.Obj.write)).F_Count_not = ((C_Fun )(object )(H_p_f.Obj)).F_Count_not + 1L;
				}
				// Set value to ex
				// Chain_fun_of_val_1
				AL4.AL4_object.Object_assign_hard (ref H_ex /* ex */, M_chain_fun_of_val_1(H_arg, X_Parse, H_field).Obj);
				// The same reference balance applies as for searches in M_chain_field_or_fun_1.
				H_ex.Ref_dec_hard();
				// If
				if (H_is_not) {

					// Do
					if (! AL4.AL4_system.ArrayContains (new Byte [] { 2, 4, 3 }, ((C_Expr )(object )(H_ex.Obj)).F_Operation) || ((C_Type )(object )(((C_Expr )(object )(H_ex.Obj)).Do.M_Type_expr().Obj)).F_Kind != 0) {

						// Err
						((C_Parser )(object )(X_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[130 + First_localize_item_C_Expr]);
					}
					// Set value to ex_2
					AL4.AL4_object.Object_assign_hard (ref H_ex_2 /* ex_2 */, H_ex.Obj);
					// Set value to ex
					// New
					// Assign hard
					AL4.AL4_object.Object_assign_hard (ref H_ex, New().Obj);
					// Set field value
					// Set field F_Operation
					((C_Expr )(object )(H_ex.Obj.write)).F_Operation = 14;
					// The operation 14 node takes the inner call, held in ex_2, as its first
					// argument. It then becomes the Result.
					AL4.AL4_object.Object_assign_weak (ref ((C_Expr )(object )(H_ex.Obj.write)).F_Arg1_, H_ex_2.Obj);
				}
				// Set value to Result
				AL4.AL4_object.Object_assign_hard (ref Result /* Result */, H_ex.Obj);
			}
			finally
			{
				((C_Fun )(object )(H_p_f.Obj.write)).F_Count_not = H_cn;
			}
			// Return
			return Result;
		}
		finally
		{
			// This releases the locals' hard references. The returned node keeps the reference
			// taken on Result.
			H_p_f.Ref_dec_hard();
			H_arg.Ref_dec_hard();
			H_ex.Ref_dec_hard();
			H_ex_2.Ref_dec_hard();
		}
	}
}//class
}//namespace
