/*
 * Resolves a call written after a value during parsing, such as a method or array operation
 * applied to an expression, and builds the call's expression node. M_chain_fun_of_val_1 tries
 * lookups in a fixed order: array built-ins from M_array_function, then functions of the value's
 * type, scalar functions, the current class, and finally M_Find_fun_of_val. It then reads the
 * argument list from the parser, inserting int-to-real conversions and checking types. State is
 * shared through the compiler's current function (expression list, called-function list, last
 * function, left-side flag) and through the parser position, which is moved back for some lookups
 * and error reports and restored in finally blocks.
 */
namespace AL4_project {
	using System;
	using System.Collections.Generic;
	using AL4;
	public partial class C_Expr: AL4.AL4_object {
		// Class from package Parser;
		public static AL4.Ref_obj M_chain_fun_of_val_1(AL4.Ref_obj X_v  /* value */,AL4.Ref_obj X_Parse,string X_name) {
			// Declaration part
			AL4.Ref_obj Result = NoneObj_C_Expr.hard_link; 
			// The function being compiled; new expressions are appended to its F_All_expr, and its
			// call list, last-function link and left-side flag are updated here.
			AL4.Ref_obj Attempt_this_fun = C_Fun.NoneObj_C_Fun.hard_link; 
			// Parser position on entry, used as F_At_pos of the built nodes and as the position
			// M_Find_fun_of_val reads from.
			long Get_prop = 0; 
			AL4.Ref_obj Find_fun = C_Fun.NoneObj_C_Fun.hard_link; 
			long Search_kind = 0; 
			bool Direct_invoke = false; 
			AL4.Ref_obj Assign_index = NoneObj_C_Expr.hard_link; 
			bool Good = false; 
			long Wait_pos_2_ = 0; 
			long Pos = 0; 
			long Wait_br_ = 0; 
			long Wait_pos_1_ = 0; 
			AL4.Ref_obj Exp_ = NoneObj_C_Expr.hard_link; 
			bool X_real = false; 
			AL4.Ref_obj Re = NoneObj_C_Expr.hard_link; 
			byte Brac_vt = 0; 
			AL4.Ref_obj Cons_index_num = NoneObj_C_Expr.hard_link; 
			string System_ = ""; 
			long Save_pos = 0; 
			string Save_prefix = ""; 
				try {
					Object_assign_hard(ref (Attempt_this_fun), ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj);
					Get_prop = ((C_Parser) X_Parse.Obj).F_Pos;
					if (((C_Expr) X_v.Obj).Do.M_Is_array()) {
					// { Array function? }
						Object_assign_hard(ref (Find_fun), M_array_function(X_v,X_Parse,X_name).Obj);
						Find_fun.Ref_dec_hard();
						// Delete or Remove on an array marks the enclosing function as one that
						// deletes objects.
						if (Find_fun.Obj == ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Delete.Obj || Find_fun.Obj == ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Remove.Obj) {
							((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Is_deleting_obj = true;
						}
						// For the system function codes in this set, the array's variable is
						// marked as changing size; the same codes are checked again after
						// M_system_function_param.
						if (AL4.AL4_system.ArrayContains(new byte[]	{6, 9, 7, 10, 8},((C_Fun) Find_fun.Obj).F_System_fun)) {
							// { Mark that the array can change size }
							((C_Var) ((C_Expr) X_v.Obj).F_Var_arg.Obj.write).F_Has_changing_size = true;
						}
					}
					else if (((C_Type) ((C_Expr) X_v.Obj).Do.M_Type_expr().Obj).F_Kind == 5) {
						// Class-typed values (kind 5) are searched with flag 2; bit 4 is added
						// whenever the function's parser is case-sensitive, and every later search
						// follows the same rule.
						Search_kind = 2;
						if (!((C_Parser) ((C_Fun) Attempt_this_fun.Obj).F_Parse.Obj).F_Case_insensitive) {
							Search_kind |= 4;
						}
						Object_assign_hard(ref (Find_fun), ((C_Type) ((C_Expr) X_v.Obj).Do.M_Type_expr().Obj).Do.M_Search_fun(X_name,Search_kind,true).Obj);
						Find_fun.Ref_dec_hard();
					}
					else if (((C_Type) ((C_Expr) X_v.Obj).Do.M_Type_expr().Obj).F_Kind == 6) {
						// Kind 6 values are searched in the type's F_In_class_ with flag 1, and a
						// hit is kept only if its first parameter has exactly the value's type; a
						// kept hit is invoked directly with the value as that argument.
						Search_kind = 1;
						if (!((C_Parser) ((C_Fun) Attempt_this_fun.Obj).F_Parse.Obj).F_Case_insensitive) {
							Search_kind |= 4;
						}
						Object_assign_hard(ref (Find_fun), ((C_Type) ((C_Type) ((C_Expr) X_v.Obj).Do.M_Type_expr().Obj).F_In_class_.Obj).Do.M_Search_fun(X_name,Search_kind,true).Obj);
						Find_fun.Ref_dec_hard();
						if (((C_Var) ((C_Fun) Find_fun.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj != ((C_Expr) X_v.Obj).Do.M_Type_expr().Obj) {
							Object_assign_hard(ref (Find_fun), C_Fun.NoneObj_C_Fun.hard_link.Obj);
						}
						Direct_invoke = !AL4.AL4_system.Is_none(Find_fun);
					}
					if (AL4.AL4_system.Is_none(Find_fun)) {
						// Scalar functions are tried only when the type-based searches found
						// nothing.
						Object_assign_hard(ref (Find_fun), M_scalar_function(X_v,X_Parse,X_name).Obj);
						Find_fun.Ref_dec_hard();
					} /*if*/
					if (AL4.AL4_system.Is_none(Find_fun)) {
						// "INDEX" in any letter case on an operation-6 value is not a call: it
						// yields an operation-5 variable node for the variable of the value's
						// second argument, flagged as index, with no argument parsing.
						if ("INDEX".Equals(C_String_functions.M_Upper(X_name)) && ((C_Expr) X_v.Obj).F_Operation == 6) {
							Object_assign_hard(ref (Result), New().Obj);
							((C_Expr) Result.Obj.write).F_Operation = 5;
							Object_assign_hard(ref (((C_Expr) Result.Obj.write).F_Var_arg), ((C_Expr) ((C_Expr) X_v.Obj).F_Arg2_.Obj).F_Var_arg.Obj);
							((C_Expr) Result.Obj.write).F_Is_index = true;
							((C_Fun) Attempt_this_fun.Obj).F_All_expr.Add(Result);
							return Result;
						} /*if*/
						// Next the current class is searched with flag 9, and a hit there is a
						// direct invoke.
						Search_kind = 9;
						if (!((C_Parser) ((C_Fun) Attempt_this_fun.Obj).F_Parse.Obj).F_Case_insensitive) {
							Search_kind |= 4;
						}
						Object_assign_hard(ref (Find_fun), ((C_Type) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Search_fun(X_name,Search_kind,true).Obj);
						Find_fun.Ref_dec_hard();
						Direct_invoke = !AL4.AL4_system.Is_none(Find_fun);
					} /*if*/
					if (AL4.AL4_system.Is_none(Find_fun)) {
						// For an unresolved name with a leading underscore, e.g. "_Title",
						// M_make_localizable gets "Title" and the value itself is returned as the
						// result.
						if ("_".Equals(AL4.AL4_system.Single_symbol(X_name,0))) {
							M_make_localizable(X_v,AL4.AL4_system.Substring(X_name,1,X_name.Length - 1),X_Parse);
							Object_assign_hard(ref (Result), X_v.Obj);
							return Result;
						} /*if*/
						if (((C_Type) ((C_Expr) X_v.Obj).Do.M_Type_expr().Obj).F_Kind == 5) {
							// Class-typed values get a second search with flag 8.
							Search_kind = 8;
							if (!((C_Parser) ((C_Fun) Attempt_this_fun.Obj).F_Parse.Obj).F_Case_insensitive) {
								Search_kind |= 4;
							}
							Object_assign_hard(ref (Find_fun), ((C_Type) ((C_Expr) X_v.Obj).Do.M_Type_expr().Obj).Do.M_Search_fun(X_name,Search_kind,true).Obj);
							Find_fun.Ref_dec_hard();
							Direct_invoke = !AL4.AL4_system.Is_none(Find_fun);
						} /*if*/
						if (AL4.AL4_system.Is_none(Find_fun)) {
							// M_Find_fun_of_val reads from the parser, so the position is set back
							// to the one saved on entry, and the finally restores the current
							// position even if the lookup throws.
							Save_pos = ((C_Parser) X_Parse.Obj).F_Pos;
							try {
								((C_Parser) X_Parse.Obj.write).F_Pos = Get_prop;
								Object_assign_hard(ref (Find_fun), ((C_Type) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_fun_of_val(X_name).Obj);
								Find_fun.Ref_dec_hard();
							}
							finally {
								((C_Parser) X_Parse.Obj.write).F_Pos = Save_pos;
							}
							Direct_invoke = !AL4.AL4_system.Is_none(Find_fun);
						} /*if*/
						// With every lookup failed, the error is reported and Result, still the
						// empty C_Expr, is returned.
						if (AL4.AL4_system.Is_none(Find_fun)) {
							((C_Parser) X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[131 + First_localize_item_C_Expr] + ": " + X_name);
							return Result;
						}
					} /*if*/
					((C_Expr) X_v.Obj.write).F_Is_param = true;
					// Operation 2 is the call node; the function link is weak, while the node
					// itself is held by Result.
					Object_assign_hard(ref (Result), New().Obj);
					((C_Expr) Result.Obj.write).F_Operation = 2;
					Object_assign_weak(ref (((C_Expr) Result.Obj.write).F_Fun_), Find_fun.Obj);
					((C_Expr) Result.Obj.write).F_At_line = ((C_Parser) X_Parse.Obj).F_Line;
					((C_Expr) Result.Obj.write).F_At_pos = Get_prop;
					// For a virtual function the value becomes item 0, the argument for parameter
					// 0, and is checked for fixedness against that parameter; otherwise it becomes
					// F_This_ of the call.
					if (((C_Fun) Find_fun.Obj).F_Modifiers.get_bool(3 /*RT_virtual*/)) {
						((C_Expr) Result.Obj.write).F_Items_.Add(X_v);
						if (!((C_Var) ((C_Fun) Find_fun.Obj).F_Param.get_obj(0).Obj).F_Is_fixed) {
							if (((C_Expr) X_v.Obj).Do.M_Is_fixed()) {
								// { Fixed object could be modified }
								((C_Parser) X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[132 + First_localize_item_C_Expr]);
							}
						}
						else if (((C_Var) ((C_Fun) Find_fun.Obj).F_Param.get_obj(0).Obj).F_Is_fixed && !((C_Fun) Find_fun.Obj).F_Is_system && !((C_Expr) X_v.Obj).Do.M_Is_fixed()) {
							// { Fixed object assigned to dynamic }
							((C_Parser) X_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[133 + First_localize_item_C_Expr]);
						}
					}
					else {
						Object_assign_weak(ref (((C_Expr) Result.Obj.write).F_This_), X_v.Obj);
					} /*if*/
					// An overloaded function with one parameter is resolved now from Result as
					// built so far; the generic entry in the call list is replaced by the match
					// without adding duplicates.
					if (((C_Fun) Find_fun.Obj).F_Overloaded_.Count > 0 && ((C_Fun) Find_fun.Obj).F_Param.Count == 1) {
						((C_Fun) Attempt_this_fun.Obj).F_Call_functions_.Remove(Find_fun);
						Object_assign_hard(ref (Find_fun), M_find_matching_overloaded(Result,X_Parse).Obj);
						Find_fun.Ref_dec_hard();
						if (((C_Fun) Attempt_this_fun.Obj).F_Call_functions_.IndexOf(Find_fun) < 0) {
							((C_Fun) Attempt_this_fun.Obj.write).F_Call_functions_.Add(Find_fun);
						}
					} /*if*/
					if (!AL4.AL4_system.Is_none(Find_fun)) {
						// A direct invoke passes the value as parameter 0, so assigning it to that
						// parameter is checked. The check is skipped in dummy compilation or while
						// overloads remain, and the error prefix naming the function is restored
						// in finally.
						if (Direct_invoke) {
							Object_assign_hard(ref (Assign_index), New().Obj);
							((C_Expr) Assign_index.Obj.write).F_Operation = 5 /*p_var_expr*/;
							Object_assign_hard(ref (((C_Expr) Assign_index.Obj.write).F_Var_arg), ((C_Fun) Find_fun.Obj).F_Param.get_obj(0).Obj);
							((C_Expr) Assign_index.Obj.write).F_At_line = ((C_Parser) X_Parse.Obj).F_Line;
							((C_Expr) Assign_index.Obj.write).F_At_pos = Get_prop;
							Good = true;
							if (!((C_Fun) Attempt_this_fun.Obj).F_Dummy_compile && ((C_Fun) Find_fun.Obj).F_Overloaded_.Count == 0) {
								Save_prefix = ((C_Compiler) M_comp(X_Parse).Obj).F_Error_prefix;
								try {
									((C_Compiler) M_comp(X_Parse).Obj.write).F_Error_prefix = "(" + AL4.AL4_system.Localize_str[134 + First_localize_item_C_Expr] + " " + ((C_Fun) Find_fun.Obj).F_Names.get_str(0) + ")";
									((C_Fun) Attempt_this_fun.Obj).Do.M_Assign_check_compat(Assign_index,X_v);
								}
								finally {
									((C_Compiler) M_comp(X_Parse).Obj.write).F_Error_prefix = Save_prefix;
								}
							}
						}
					} /*if*/
					if (Find_fun.Obj == ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Clone.Obj || Find_fun.Obj == ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Dismiss.Obj) {
						// Clone and Dismiss results take the value's own type.
						Object_assign_weak(ref (((C_Expr) Result.Obj.write).F_Type_obj_), ((C_Expr) X_v.Obj).Do.M_Type_expr().Obj);
						((C_Expr) Result.Obj).F_Type_obj_.Ref_dec_weak();
					} /*if*/
					if (((C_Fun) Find_fun.Obj).F_Is_system) {
						// System functions check their own parameters; if that turns Result into
						// operation 11, it is returned at once without the remaining steps.
						Good = ((C_Expr) X_v.Obj).Do.M_system_function_param(Find_fun,X_Parse,Result);
						if (((C_Expr) Result.Obj).F_Operation == 11 /*p_dyn_assert*/) {
							return Result;
						}
						if (AL4.AL4_system.ArrayContains(new byte[]		{6, 7, 10, 8, 9},((C_Fun) Find_fun.Obj).F_System_fun)) {
							((C_Var) ((C_Expr) X_v.Obj).F_Var_arg.Obj.write).F_Has_changing_size = true;
						}
					}
					else if (!((C_Fun) Find_fun.Obj).F_Modifiers.get_bool(3 /*RT_virtual*/)) {
						// A virtual non-system function passes only if the direct-invoke branch
						// already set Good.
						Good = true;
					}
					if (!Good) {
						((C_Parser) X_Parse.Obj).Do.M_Err(X_name + " " + AL4.AL4_system.Localize_str[135 + First_localize_item_C_Expr]);
					} /*if*/
					// Records this as the function's last call and counts one more use of the
					// called function.
					Object_assign_weak(ref (((C_Fun) Attempt_this_fun.Obj.write).F_Last_fun_), Find_fun.Obj);
					((C_Fun) Find_fun.Obj.write).F_Count_ref = ((C_Fun) Find_fun.Obj).F_Count_ref + 1;
					// System calls become operation 4 and return before any argument list is read
					// here.
					if (((C_Fun) Find_fun.Obj).F_Is_system) {
						((C_Expr) Result.Obj.write).F_Operation = 4 /*p_system_fun*/;
						return Result;
					}
					// An argument list is read only when parameters remain beyond the value: more
					// than one for virtual functions, since parameter 0 is the value, any for
					// others. Otherwise nothing is read, and a "(" right after a function whose
					// result type has kind 3 is reported as an error.
					if (((C_Fun) Find_fun.Obj).F_Modifiers.get_bool(3 /*RT_virtual*/) && ((C_Fun) Find_fun.Obj).F_Param.Count > 1 || !((C_Fun) Find_fun.Obj).F_Modifiers.get_bool(3 /*RT_virtual*/) && ((C_Fun) Find_fun.Obj).F_Param.Count > 0) {
						((C_Parser) X_Parse.Obj).Do.M_Wait("(");
						// Number of "]" to consume after the arguments, before the closing ")".
						Wait_br_ = M_brackets_to_wait(X_Parse);
						// Arguments are parsed with F_Left_side cleared; the finally restores the
						// saved value.
						bool tmp0_ = ((C_Fun) Attempt_this_fun.Obj).F_Left_side;
						try {
							((C_Fun) Attempt_this_fun.Obj.write).F_Left_side = false;
							// Example: a virtual function with 3 parameters loops over positions 1
							// and 2, reading two arguments separated by one comma.
							if (((C_Fun) Find_fun.Obj).F_Modifiers.get_bool(3 /*RT_virtual*/)) {
								Pos = 1;
							}
							else {
								Pos = 0;
							} /*if*/
							long tmp1_ = Pos;
							long tmp2_ = ((C_Fun) Find_fun.Obj).F_Param.Count - 1;
							tmp2_++;
							for (Pos = tmp1_; Pos < tmp2_; Pos++) {
								// Each iteration decrements the global counter, and
								// check_long_operation is called once it drops below zero.
								if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
									AL4.AL4_system.check_long_operation();
								}
									// Start of this argument, used to place a type-mismatch error
									// at the argument rather than where parsing stopped.
									Wait_pos_1_ = ((C_Parser) X_Parse.Obj).F_Pos;
									Object_assign_hard(ref (Exp_), M_Recognize(X_Parse).Obj);
									((C_Fun) Attempt_this_fun.Obj).F_All_expr.Add(Exp_);
									Exp_.Ref_dec_hard();
									// A scalar int argument for a real (kind 2) parameter is
									// wrapped in an operation-12 node typed REAL, with the
									// original as Arg1; the wrapper replaces it in the items.
									X_real = !((C_Expr) Exp_.Obj).Do.M_Is_array();
									X_real = X_real && ((C_Type) ((C_Expr) Exp_.Obj).Do.M_Type_expr().Obj).F_Kind == 1; /*1-int*/
									X_real = X_real && ((C_Type) ((C_Var) ((C_Fun) Find_fun.Obj).F_Param.get_obj((int)Pos).Obj).F_Type_.Obj).F_Kind == 2;
									if (X_real) {
										Object_assign_hard(ref (Re), Exp_.Obj);
										Object_assign_hard(ref (Exp_), New().Obj);
										((C_Expr) Exp_.Obj.write).F_Operation = 12 /*p_conv_int_real*/;
										Object_assign_weak(ref (((C_Expr) Exp_.Obj.write).F_Arg1_), Re.Obj);
										((C_Expr) Exp_.Obj.write).F_Is_param = true;
										Object_assign_weak(ref (((C_Expr) Exp_.Obj.write).F_Type_obj_), ((C_Compiler) M_comp(X_Parse).Obj).F_TYPE_REAL.Obj);
										((C_Fun) Attempt_this_fun.Obj).F_All_expr.Add(Exp_);
									}
									((C_Expr) Result.Obj.write).F_Items_.Add(Exp_);
									Brac_vt = ((C_Type) ((C_Expr) Exp_.Obj).Do.M_Type_expr().Obj).F_Kind;
									// Mismatches are reported only for non-class parameters, and
									// int passed to real is tolerated; the report shows the next
									// 20 characters from the argument start.
									if (!AL4.AL4_system.Is_none(((C_Var) ((C_Fun) Find_fun.Obj).F_Param.get_obj((int)Pos).Obj).F_Type_) && ((C_Var) ((C_Fun) Find_fun.Obj).F_Param.get_obj((int)Pos).Obj).F_Type_.Obj != ((C_Expr) Exp_.Obj).Do.M_Type_expr().Obj && ((C_Type) ((C_Var) ((C_Fun) Find_fun.Obj).F_Param.get_obj((int)Pos).Obj).F_Type_.Obj).F_Kind != 5 /*T_class*/) {
										if (((C_Type) ((C_Var) ((C_Fun) Find_fun.Obj).F_Param.get_obj((int)Pos).Obj).F_Type_.Obj).F_Kind != 2 /*2-real*/ || Brac_vt != 1) {
											// { Positions saved due to Type_expr here do not correspond to right position}
											Wait_pos_2_ = ((C_Parser) X_Parse.Obj).F_Pos;
											try {
												((C_Parser) X_Parse.Obj.write).F_Pos = Wait_pos_1_;
												((C_Parser) X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[136 + First_localize_item_C_Expr] + ": " + ((C_Parser) X_Parse.Obj).Do.M_Next20());
											}
											finally {
												((C_Parser) X_Parse.Obj.write).F_Pos = Wait_pos_2_;
											}
										}
									} /*if*/
									// Variable node for this parameter, used to check assigning
									// the argument to it unless the function is overloaded.
									Object_assign_hard(ref (Cons_index_num), New().Obj);
									((C_Expr) Cons_index_num.Obj.write).F_Operation = 5 /*p_var_expr*/;
									Object_assign_hard(ref (((C_Expr) Cons_index_num.Obj.write).F_Var_arg), ((C_Fun) Find_fun.Obj).F_Param.get_obj((int)Pos).Obj);
									if (((C_Fun) Find_fun.Obj).F_Overloaded_.Count == 0) {
										((C_Fun) Attempt_this_fun.Obj).Do.M_Assign_check_compat(Cons_index_num,Exp_);
									}
									// Every parameter except the last expects a comma, and the
									// message names the next parameter and its type.
									if (Pos < ((C_Fun) Find_fun.Obj).F_Param.Count - 1) {
										((C_Parser) X_Parse.Obj).Do.M_Wait_det(",",AL4.AL4_system.Localize_str[137 + First_localize_item_C_Expr] + ": " + ((C_Var) ((C_Fun) Find_fun.Obj).F_Param.get_obj((int)(Pos + 1)).Obj).Do.M_Whole_name() + " (" + AL4.AL4_system.Localize_str[138 + First_localize_item_C_Expr] + ": " + ((C_Type) ((C_Var) ((C_Fun) Find_fun.Obj).F_Param.get_obj((int)(Pos + 1)).Obj).F_Type_.Obj).F_Names.get_str(0) + ")");
									} /*if*/
								}
							}
							finally {
								((C_Fun) Attempt_this_fun.Obj.write).F_Left_side = tmp0_;
							}
						/*try-fin*/;
						// Example: Wait_br_ = 2 runs Pos 1 and 2, consuming two "]" before the
						// ")".
						long tmp3_ = 1;
						long tmp4_ = Wait_br_ + 1;
						for (Pos = tmp3_; Pos < tmp4_; Pos++) {
							if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
								AL4.AL4_system.check_long_operation();
							}
							((C_Parser) X_Parse.Obj).Do.M_Wait("]");
						}
						((C_Parser) X_Parse.Obj).Do.M_Wait(")");
						// Overloads are resolved once all arguments are in Result; if a candidate
						// is still overloaded, the call is reported as ambiguous with its
						// class-qualified name.
						if (((C_Fun) Find_fun.Obj).F_Overloaded_.Count > 0) {
							Object_assign_hard(ref (Find_fun), M_find_matching_overloaded(Result,X_Parse).Obj);
							Find_fun.Ref_dec_hard();
						} /*if*/
						if (((C_Fun) Find_fun.Obj).F_Overloaded_.Count > 0) {
							System_ = ((C_Type) ((C_Fun) Find_fun.Obj).Do.M_Class().Obj).Do.M_Whole_name();
							System_ = System_ + "." + ((C_Fun) Find_fun.Obj).Do.M_Whole_name();
							((C_Parser) X_Parse.Obj).Do.M_Err("Ambiguous overloaded function call? (" + System_ + ")");
						}
					}
					else {
						((C_Parser) X_Parse.Obj).Do.M_Skip_sp();
						// { 3-char }
						if ("(".Equals(((C_Parser) X_Parse.Obj).Do.M_Next_char()) && ((C_Type) ((C_Var) ((C_Fun) Find_fun.Obj).F_Result.Obj).F_Type_.Obj).F_Kind == 3) {
							((C_Parser) X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[139 + First_localize_item_C_Expr]);
						} /*if*/
					} /*if*/
					return Result;
				}
				catch (System.OutOfMemoryException ex) {
					// Out of memory is reported, then rethrown when nested recursion is active,
					// otherwise the empty expression is returned.
					AL4.AL4_system.Any_exception(ex);
					if (AL4.AL4_system.Recursion_counter > 1) {
						throw;
					}
					return NoneObj_C_Expr.hard_link;
				}
				finally {
					// Releases the local hard links; Result is not released because it is
					// returned.
					Attempt_this_fun.Ref_dec_hard();
					Find_fun.Ref_dec_hard();
					Assign_index.Ref_dec_hard();
					Exp_.Ref_dec_hard();
					Re.Ref_dec_hard();
					Cons_index_num.Ref_dec_hard();
				} /*try-fin*/
		}
		/// <summary>
		/// Maps a name used on an array to one of the compiler's system array functions (Clear,
		/// Count, Find, Insert, Allocate, Delete, Remove, Swap), returning the empty C_Fun when
		/// none matches.
		/// </summary>
		public static AL4.Ref_obj M_array_function(AL4.Ref_obj X_V  /* value */,AL4.Ref_obj X_Parse,string X_Name) {
			// Declaration part
			AL4.Ref_obj Result = C_Fun.NoneObj_C_Fun.hard_link; 
			string Sfun = ""; 
			sbyte Chars_index = 0; 
			AL4.Ref_obj Sys_fun_obj = C_Fun.NoneObj_C_Fun.hard_link; 
			AL4.Ref_obj _uTemp100_ = null; 
				try {
					if (((C_Parser) X_Parse.Obj).F_Case_insensitive) {
						// In case-insensitive mode the first letter is upper-cased and the rest
						// lower-cased, e.g. "cOUNT" becomes "Count"; all-capital spellings below
						// therefore match only in case-sensitive mode.
						Sfun = C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(X_Name,0)) + C_String_functions.M_Lower(AL4.AL4_system.Substring(X_Name,1,X_Name.Length - 1));
					}
					else {
						Sfun = X_Name;
					} /*if*/
						Chars_index = -1;
						// Appending '\0' lets an empty name reach the switch, where it matches no
						// case; Chars_index then stays -1 and no system function is chosen.
						switch ((Sfun + '\0')[0]) {
							case 'C':
								if (Sfun.Equals("Clear")) {
									Chars_index = 0;
								}
								else if (Sfun.Equals("CLEAR")) {
									Chars_index = 0;
								}
								else if (Sfun.Equals("Count")) {
									Chars_index = 1;
								}
								else if (Sfun.Equals("COUNT")) {
									Chars_index = 1;
								}
								break;
							case 'F':
								if (Sfun.Equals("Find")) {
									Chars_index = 2;
								}
								else if (Sfun.Equals("FIND")) {
									Chars_index = 2;
								}
								break;
							case 'I':
								if (Sfun.Equals("Insert")) {
									Chars_index = 3;
								}
								else if (Sfun.Equals("INSERT")) {
									Chars_index = 3;
								}
								break;
							case 'A':
								if (Sfun.Equals("Allocate")) {
									Chars_index = 4;
								}
								else if (Sfun.Equals("ALLOCATE")) {
									Chars_index = 4;
								}
								break;
							case 'D':
								if (Sfun.Equals("Delete")) {
									Chars_index = 5;
								}
								else if (Sfun.Equals("DELETE")) {
									Chars_index = 5;
								}
								break;
							case 'R':
								if (Sfun.Equals("Remove")) {
									Chars_index = 6;
								}
								else if (Sfun.Equals("REMOVE")) {
									Chars_index = 6;
								}
								break;
							case 'S':
								if (Sfun.Equals("Swap")) {
									Chars_index = 7;
								}
								else if (Sfun.Equals("SWAP")) {
									Chars_index = 7;
								}
								break;
						} /*switch-str*/;
						// Each index selects the matching system function, and -1 leaves
						// Sys_fun_obj empty.
						switch (Chars_index) {
						case 0:
							Object_assign_hard(ref (Sys_fun_obj), ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Clear.Obj);
							break;
						case 1:
							Object_assign_hard(ref (Sys_fun_obj), ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Count.Obj);
							break;
						case 2:
							Object_assign_hard(ref (Sys_fun_obj), ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Find_item.Obj);
							break;
						case 3:
							Object_assign_hard(ref (Sys_fun_obj), ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Insert.Obj);
							break;
						case 4:
							Object_assign_hard(ref (Sys_fun_obj), ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Allocate.Obj);
							break;
						case 5:
							Object_assign_hard(ref (Sys_fun_obj), ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Delete.Obj);
							break;
						case 6:
							Object_assign_hard(ref (Sys_fun_obj), ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Remove.Obj);
							break;
						case 7:
							Object_assign_hard(ref (Sys_fun_obj), ((C_Compiler) M_comp(X_Parse).Obj).F_SYSFUN_Swap.Obj);
							break;
						} /*switch*/;
					Object_assign_hard(ref (Result), Sys_fun_obj.Obj);
					// The result is kept in a temporary and returned after the finally has
					// released Sys_fun_obj.
					_uTemp100_ = Result;
				}
				finally {
					Sys_fun_obj.Ref_dec_hard();
				} /*try-fin*/
			return _uTemp100_;
		}
		// package Parser
	} /*C_Expr*/
}
