/*
 * Builds the expression for a call of function X_F on object X_Obj, reading the argument list from
 * the parser X_Parse and checking the call against the function that contains it. It first runs
 * the checks that need no arguments, such as modifiers 21, 7, 8 and 10 and stored parameters. It
 * then updates the caller's waiting-method list and its records of passed arrays, and creates a
 * FUN or SYSTEM_FUN expression. Each remaining parameter is read, type-checked, possibly copied
 * into a temporary fixed array or wrapped as INT2REAL, and appended to F_Items_. Calls to
 * functions with modifier 14 get a hidden cached INT field of the current class as an extra
 * by-reference argument.
 */
using System;
using System.Linq;

namespace AL4_project
{
	public unsafe partial class C_Expr : AL4.AL4_object {
		/// <summary>
		/// Returns a new call expression, or the None expression after an out-of-memory failure at
		/// the outermost recursion level. It takes the compiler's current function and class
		/// through M_comp and leaves the parser after the argument list.
		/// </summary>
		public static AL4.Ref_obj M_Operation_call_fun(AL4.Ref_obj X_F, AL4.Ref_obj X_Obj, AL4.Ref_obj X_Parse) {
			// Every local object reference starts as a hard link to a None object of its type.
			// This lets the finally block call Ref_dec_hard on each of them however far the body
			// got before it stopped.
			AL4.Ref_obj Result = NoneObj_C_Expr.hard_link;
			AL4.Ref_obj v_Fun = C_Fun.NoneObj_C_Fun.hard_link;
			AL4.Ref_obj v_Class = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj v_Self_param = NoneObj_C_Expr.hard_link;
			AL4.DynAInt v_Stored_position = new AL4.DynAInt();
			AL4.Ref_obj v_Param_for_test = C_Var.NoneObj_C_Var.hard_link;
			AL4.Ref_obj v_Check_mutate = NoneObj_C_Expr.hard_link;
			AL4.Ref_obj v_Fix_var_stor = C_Var.NoneObj_C_Var.hard_link;
			AL4.Ref_obj v_Lli_ex_sta = C_Assign.NoneObj_C_Assign.hard_link;
			AL4.Ref_obj v_To_real = NoneObj_C_Expr.hard_link;
			AL4.Ref_obj v_Path_seeking_weak_string = C_Var.NoneObj_C_Var.hard_link;
			AL4.Ref_obj v_Param_for_global_string = C_Expr.NoneObj_C_Expr.hard_link;
			AL4.Ref_obj v_Return;
			try {
				// v_Fun and v_Class are the function and class that contain the call, not the
				// function being called.
				AL4.AL4_object.Object_assign_hard(ref v_Fun, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj);
				AL4.AL4_object.Object_assign_hard(ref v_Class, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj);
				// Deprecation warnings for X_F are skipped when the call appears inside a test
				// function.
				if (!((C_Fun)(v_Fun.Obj)).F_Is_test) {
					((C_Fun)(X_F.Obj)).Do.M_Warn_about_deprecated();
				}
				((C_Fun)(X_F.Obj.write)).F_Count_ref += 1;
				// Calling a function with modifier 21 is an error unless the caller has
				// F_Compiling_debug set or itself has modifier 21.
				if (((C_Fun)(X_F.Obj)).F_Modifiers.get_bool(21) && (!((C_Fun)(v_Fun.Obj)).F_Compiling_debug) && (!((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Modifiers.get_bool(21))) {
					((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[64 + First_localize_item_C_Expr] + ": " + ((C_Fun)(X_F.Obj)).F_Names.get_str(0));
				}
				// A callee with a stored parameter makes the caller use THIS. A caller with
				// modifier 3 gets an error, and the caller is marked F_This_used in either case.
				if (!(AL4.AL4_system.Is_none(((C_Fun)(X_F.Obj)).F_Stored_param))) {
					if (((C_Fun)(((C_Compiler)(((C_Parser)(X_Parse.Obj)).Do.M_Compiler()).Obj)).F_Current_fun.Obj).F_Modifiers.get_bool(3)) {
						((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[65 + First_localize_item_C_Expr]);
					}
					((C_Fun)(((C_Compiler)(((C_Parser)(X_Parse.Obj)).Do.M_Compiler()).Obj)).F_Current_fun.Obj.write).F_This_used = true;
				}
				if ((!("".Equals(((C_Fun)(X_F.Obj)).F_Deprecate))) && ((C_Fun)(X_F.Obj)).F_Modifiers.get_bool(7)) {
					string v_Message_d = AL4.AL4_system.Localize_str[66 + First_localize_item_C_Expr] + " " + ((C_Fun)(X_F.Obj)).Do.M_Whole_name();
					if (((C_Fun)(X_F.Obj)).F_Modifiers.get_bool(7)) {
						// A non-empty F_Deprecate on a function with modifier 7 is an error, not a
						// warning. The message wording depends only on whether the F_Deprecate
						// text contains a space.
						if ((" ".Length > 0) && (((C_Fun)(X_F.Obj)).F_Deprecate.IndexOf(" ") >= 0)) {
							((C_Parser)(X_Parse.Obj)).Do.M_Err(v_Message_d + " " + AL4.AL4_system.Localize_str[67 + First_localize_item_C_Expr] + ": " + ((C_Fun)(X_F.Obj)).F_Deprecate);
						} else {
							((C_Parser)(X_Parse.Obj)).Do.M_Err(v_Message_d + " " + AL4.AL4_system.Localize_str[68 + First_localize_item_C_Expr] + ": " + ((C_Fun)(X_F.Obj)).F_Deprecate);
						}
					}
				}
				if ((((!((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Modifiers.get_bool(8)) && ((object)(X_F.Obj) != (object)(((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Ancestor_.Obj)) && (((C_Fun)(X_F.Obj)).F_Modifiers.get_bool(8))) && ((object)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj) != (object)(((C_Fun)(X_F.Obj)).Do.M_Class().Obj))) && ((((C_Fun)(X_F.Obj)).Do.M_Is_public()) && ((!((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Modifiers.get_bool(9)) && (!((C_Fun)(X_F.Obj)).Do.M_Is_public())))) {
					((C_Parser)(X_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[69 + First_localize_item_C_Expr] + ": " + ((C_Fun)(X_F.Obj)).Do.M_Whole_name());
				}
				// Modifier 10 only produces a warning; parsing of the call continues.
				if (((C_Fun)(X_F.Obj)).F_Modifiers.get_bool(10)) {
					((C_Parser)(X_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[70 + First_localize_item_C_Expr] + " " + ((C_Fun)(X_F.Obj)).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[71 + First_localize_item_C_Expr]);
				}
				// When X_F is already in the caller's F_Waiting_ list, the run of entries around
				// it, bounded by None entries, is removed before X_F is registered again by
				// M_Call_method_wait.
				if (((C_Fun)(v_Fun.Obj)).F_Waiting_.IndexOf(X_F) >= 0) {
					long v_From_i_ = 0L;
					v_From_i_ = ((C_Fun)(v_Fun.Obj)).F_Waiting_.IndexOf(X_F);
					// The bound is Count + 1, so v_Ii runs up to Count itself. The first None
					// found after X_F sets v_From_i_ to the entry just before it; if no None is
					// found, v_From_i_ keeps X_F's own index.
					for (long v_Ii = (v_From_i_) + 1, FORLIMIT = ((C_Fun)(v_Fun.Obj)).F_Waiting_.Count + 1; v_Ii < FORLIMIT; v_Ii++) {
						// global_activity_counter is decremented on each pass, and
						// check_long_operation runs once it drops below zero. Every loop in this
						// method follows the same pattern.
						if ((AL4.AL4_system.global_activity_counter--) < 0) {
							AL4.AL4_system.check_long_operation();
						}
						if (AL4.AL4_system.Is_none(((C_Fun)(v_Fun.Obj)).F_Waiting_.get_obj((int)v_Ii))) {
							v_From_i_ = (v_Ii) - (1);
							break;
						}
					}
					// Deletes backwards from v_From_i_ to the nearest None or to index 0.
					// F_Lines_waiting is deleted at the same index each time, so the two lists
					// stay aligned. Example: for [A, None, B, X_F, C, None, D] the forward scan
					// stops at 5, so C, X_F and B go and [A, None, None, D] remains.
					for (long v_Ib = (v_From_i_); v_Ib > (0 - 1); v_Ib--) {
						if ((AL4.AL4_system.global_activity_counter--) < 0) {
							AL4.AL4_system.check_long_operation();
						}
						if (AL4.AL4_system.Is_none(((C_Fun)(v_Fun.Obj)).F_Waiting_.get_obj((int)v_Ib))) {
							break;
						}
						((C_Fun)(v_Fun.Obj)).F_Waiting_.Delete((int)v_Ib);
						((C_Fun)(v_Fun.Obj)).F_Lines_waiting.Delete((int)v_Ib);
					}
				}
				((C_Fun)(v_Fun.Obj)).Do.M_Call_method_wait(X_F);
				// When the call target is a parameter of the caller and X_F's first parameter is
				// an array, the target variable records X_F and parameter index 0 in two parallel
				// lists.
				if (((C_Var)(((C_Expr)(X_Obj.Obj)).F_Var_arg.Obj)).F_Is_param && ((C_Var)(((C_Fun)(X_F.Obj)).F_Param.get_obj(0).Obj)).F_Is_array) {
					((C_Var)(((C_Expr)(X_Obj.Obj)).F_Var_arg.Obj.write)).F_Passed_to_other_.Add(X_F);
					((C_Var)(((C_Expr)(X_Obj.Obj)).F_Var_arg.Obj.write)).F_Passed_as_param.Add(0);
				}
				// A weak array used as the target is recorded in four parallel lists of the
				// caller: source line, variable, called function and parameter index (0 for the
				// target). The argument loop below adds the same four entries for each weak array
				// argument.
				if ((((C_Var)(((C_Expr)(X_Obj.Obj)).F_Var_arg.Obj)).F_Is_array) && ((C_Var)(((C_Expr)(X_Obj.Obj)).F_Var_arg.Obj)).Do.M_Is_weak()) {
					((C_Fun)(((C_Fun)(v_Fun.Obj)).write)).F_Passing_arrays.Add((int)((C_Parser)(X_Parse.Obj)).F_Line);
					((C_Fun)(((C_Fun)(v_Fun.Obj)).write)).F_Weak_arrays_passing.Add(((C_Expr)(X_Obj.Obj)).F_Var_arg);
					((C_Fun)(((C_Fun)(v_Fun.Obj)).write)).F_Passing_to_function_.Add(X_F);
					((C_Fun)(((C_Fun)(v_Fun.Obj)).write)).F_Passing_as_param.Add(0);
				}
				AL4.AL4_object.Object_assign_weak(ref ((C_Fun)(((C_Fun)(v_Fun.Obj)).write)).F_Last_fun_, X_F.Obj);
				// The new expression starts as operation 2 (FUN). It records the parser's line and
				// position before any argument has been read.
				AL4.AL4_object.Object_assign_hard(ref Result, New().Obj);
				((C_Expr)(Result.Obj.write)).F_Operation = ((int)(2 /*FUN*/));
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(Result.Obj.write)).F_Fun_, X_F.Obj);
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(Result.Obj.write)).F_This_, X_Obj.Obj);
				((C_Expr)(Result.Obj.write)).F_At_line = ((C_Parser)(X_Parse.Obj)).F_Line;
				((C_Expr)(Result.Obj.write)).F_At_pos = ((C_Parser)(X_Parse.Obj)).F_Pos;
				((C_Fun)(v_Fun.Obj)).F_All_expr.Add(Result);
				// A system function changes the operation to 4 (SYSTEM_FUN). This happens after
				// the expression has already been added to F_All_expr.
				if (((C_Fun)(X_F.Obj)).F_Is_system) {
					((C_Expr)(Result.Obj.write)).F_Operation = ((int)(4 /*SYSTEM_FUN*/));
				}
				// A target variable named THIS is not kept as X_Obj. It is replaced by a new VAR
				// expression owned by Result, which refers to the compiler's THIS variable and is
				// typed with the current function's class.
				if ("THIS".Equals(((C_Var)(((C_Expr)(X_Obj.Obj)).F_Var_arg.Obj)).F_Names.get_str(0))) {
					AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(Result.Obj.write)).F_This_, New().Owned_by(Result).Obj);
					((C_Expr)(((C_Expr)(Result.Obj)).F_This_.Obj).write).F_Operation = ((int)(5 /*VAR*/));
					AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Expr)(Result.Obj)).F_This_.Obj.write)).F_Var_arg, ((C_Compiler)(M_comp(X_Parse).Obj)).F_THIS_var.Obj);
					AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Expr)(Result.Obj)).F_This_.Obj.write)).F_Type_obj_, ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).Do.M_Class().Obj);
					((C_Expr)(((C_Expr)(Result.Obj)).F_This_.Obj)).F_Type_obj_.Ref_dec_weak();
				}
				// With modifier 3 the object is passed as argument 0: F_This_ is cleared and X_Obj
				// becomes the first item, so the argument loop below starts at index 1. A function
				// with no parameters at all is reported as an error here.
				if (!(AL4.AL4_system.Is_none(X_Obj)) && ((C_Fun)(X_F.Obj)).F_Modifiers.get_bool(3)) {
					AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(Result.Obj.write)).F_This_, NoneObj_C_Expr.hard_link.Obj);
					((C_Expr)(Result.Obj.write)).F_Items_.Add(X_Obj);
					((C_Expr)(X_Obj.Obj.write)).F_Is_param = true;
					if (((C_Fun)(X_F.Obj)).F_Param.Count == 0) {
						((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[72 + First_localize_item_C_Expr] + " " + ((C_Fun)(X_F.Obj)).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[73 + First_localize_item_C_Expr]);
					}
					// v_Self_param is a temporary VAR expression for parameter 0, used only to
					// check that X_Obj is assignment-compatible with it. The check is skipped when
					// X_F has overloads.
					AL4.AL4_object.Object_assign_hard(ref v_Self_param, New().Obj);
					((C_Expr)(v_Self_param.Obj.write)).F_Operation = ((int)(5 /*VAR*/));
					AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(v_Self_param.Obj.write)).F_Var_arg, ((C_Fun)(X_F.Obj)).F_Param.get_obj(0).Obj);
					if (((C_Fun)(X_F.Obj)).F_Overloaded_.Count == 0) {
						((C_Fun)(v_Fun.Obj)).Do.M_Assign_check_compat(v_Self_param, X_Obj);
					}
				}
				// Arguments are parsed only when X_F has parameters not yet filled by a self
				// argument. Otherwise only an optional empty pair of parentheses is accepted.
				if (((C_Fun)(X_F.Obj)).F_Param.Count > ((C_Expr)(Result.Obj)).F_Items_.Count) {
					string v_Lbr_s = "";
					string v_Rbr_s = "";
					// A function named "." takes its arguments in square brackets; any other
					// function takes them in parentheses.
					if (".".Equals(((C_Fun)(X_F.Obj)).F_Names.get_str(0))) {
						v_Lbr_s = "[";
						v_Rbr_s = "]";
					} else {
						v_Lbr_s = "(";
						v_Rbr_s = ")";
					}
					((C_Parser)(X_Parse.Obj)).Do.M_Wait_det(v_Lbr_s, AL4.AL4_system.Localize_str[74 + First_localize_item_C_Expr] + ": " + ((C_Fun)(X_F.Obj)).Do.M_Whole_name() + "(" + M_param_types(X_F) + ")");
					// Only the parenthesised form asks M_brackets_to_wait for a count. That many
					// "]" are then required after the last argument, before the closing bracket.
					long v_Number_of_brackets = 0L;
					if ("(".Equals(v_Lbr_s)) {
						v_Number_of_brackets = M_brackets_to_wait(X_Parse);
					} else {
						v_Number_of_brackets = 0L;
					}
					v_Stored_position.Clear();
					bool v_Positioning_needed = false;
					long v_N_params = 0L;
					// v_Ip walks the unfilled parameter indices, from the number of items already
					// present (0, or 1 after a self argument) up to F_Param.Count - 1.
					for (long v_Ip = ((C_Expr)(Result.Obj)).F_Items_.Count, FORLIMIT = ((C_Fun)(X_F.Obj)).F_Param.Count - 1 + 1; v_Ip < FORLIMIT; v_Ip++) {
						if ((AL4.AL4_system.global_activity_counter--) < 0) {
							AL4.AL4_system.check_long_operation();
						}
						long v_I_par = (v_Ip);
						// v_N_params counts arguments parsed here, not parameter indices. From the
						// fourth one on, arguments must be named unless X_F has modifier 2.
						// Example: with six parameters and no modifier 2, arguments 4 to 6 need a
						// name.
						v_N_params = v_N_params + 1;
						if (v_N_params > 3 && !((C_Fun)(X_F.Obj)).F_Modifiers.get_bool(2)) {
							v_Positioning_needed = true;
						}
						AL4.AL4_object.Object_assign_hard(ref v_Param_for_test, ((C_Fun)(X_F.Obj)).F_Param.get_obj((int)(v_I_par)).Obj);
						// v_Stored_position is padded so that index v_Ip holds the parser position
						// where this argument starts. Earlier unfilled slots, such as slot 0 of a
						// self argument, get the same position, so with a self argument the first
						// pass adds two entries and later passes add one each.
						for (long v_J = (v_Stored_position.Count), FORLIMIT1 = (v_Ip) + 1; v_J < FORLIMIT1; v_J++) {
							if ((AL4.AL4_system.global_activity_counter--) < 0) {
								AL4.AL4_system.check_long_operation();
							}
							v_Stored_position.Add((int)((C_Parser)(X_Parse.Obj)).F_Pos);
						}
						// Looks ahead for the form name = value, excluding "==" so a comparison is
						// not taken for a name. The finally block restores F_Pos, so nothing is
						// consumed by this check.
						long v_P_a_r_2 = ((C_Parser)(X_Parse.Obj)).F_Pos;
						bool v_Has_name = false;
						try {
							if ((((C_Parser)(X_Parse.Obj)).Do.M_Next_is_letter()) && (!"".Equals(((C_Parser)(X_Parse.Obj)).Do.M_Ident())) && (((((C_Parser)(X_Parse.Obj)).Do.M_Next_symbol("==")) == false) && (((C_Parser)(X_Parse.Obj)).Do.M_Next_symbol("=")))) {
								v_Has_name = true;
								// Once one argument is named, v_Positioning_needed stays set, so
								// every later argument must be named too.
								v_Positioning_needed = true;
							}
						} finally {
							((C_Parser)(X_Parse.Obj.write)).F_Pos = v_P_a_r_2;
						}
						string v_Nam = "";
						// The error for a positional argument where a name is required includes
						// the name of the parameter expected at this place.
						if (v_Positioning_needed && (!v_Has_name)) {
							((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[75 + First_localize_item_C_Expr] + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20() + " (" + AL4.AL4_system.Localize_str[76 + First_localize_item_C_Expr] + ": " + ((C_Var)(((C_Fun)(X_F.Obj)).F_Param.get_obj((int)(v_I_par)).Obj)).F_Names.get_str(0) + ")");
						}
						if (v_Has_name) {
							// The name is read again, this time consuming it and the following
							// "=".
							v_Nam = ((C_Parser)(X_Parse.Obj)).Do.M_Ident();
							((C_Parser)(X_Parse.Obj)).Do.M_Wait("=");
						}
						if (((C_Parser)(X_Parse.Obj)).F_Case_insensitive) {
							((C_Var)(v_Param_for_test.Obj)).Do.M_Provide_names_lowered();
						}
						if (v_Has_name) {
							// The name is compared only with the names of the parameter at this
							// position, so named arguments must still follow parameter order. In
							// case-insensitive mode both sides are compared in lower case, which
							// is why M_Provide_names_lowered runs first. The error points at the
							// stored start of this argument, and F_Pos is then restored.
							if (((((C_Parser)(X_Parse.Obj)).F_Case_insensitive == false) && (((C_Var)(v_Param_for_test.Obj)).F_Names.IndexOf(v_Nam) < 0)) || ((((C_Parser)(X_Parse.Obj)).F_Case_insensitive) && (((C_Var)(v_Param_for_test.Obj)).F_Names_low.IndexOf(C_String_functions.M_Lower(v_Nam)) < 0))) {
								long v_P_arr_2 = ((C_Parser)(X_Parse.Obj)).F_Pos;
								try {
									((C_Parser)(X_Parse.Obj.write)).F_Pos = v_Stored_position.get_int((v_Stored_position.Count) - 1);
									((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[77 + First_localize_item_C_Expr] + ": " + ((C_Var)(v_Param_for_test.Obj)).F_Names.get_str(0) + ", " + AL4.AL4_system.Localize_str[78 + First_localize_item_C_Expr] + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20());
								} finally {
									((C_Parser)(X_Parse.Obj.write)).F_Pos = v_P_arr_2;
								}
							}
						}
						// v_Position_before is where a type-mismatch error will point. While the
						// argument is recognized, the caller's F_Left_side is forced to false and
						// F_Recognizing_param is raised by one. Finally blocks restore both, also
						// when recognition throws.
						long v_Position_before = ((C_Parser)(X_Parse.Obj)).F_Pos;
						bool v_Bol7 = ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Left_side;
						try {
							((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj.write)).F_Left_side = false;
							long v_StorLp7 = ((C_Parser)(X_Parse.Obj)).F_Recognizing_param;
							try {
								((C_Parser)(X_Parse.Obj.write)).F_Recognizing_param = ((C_Parser)(X_Parse.Obj)).F_Recognizing_param + 1;
								// For an ENUM parameter, the compiler's F_Enumeration_wait is set
								// to the parameter's type during recognition. It is restored
								// afterwards from v_Store_enumeration, even on an exception.
								if (((C_Type)(((C_Var)(v_Param_for_test.Obj)).F_Type_.Obj)).F_Kind == ((int)(4 /*ENUM*/))) {
									AL4.Ref_obj v_Store_enumeration = C_Type.NoneObj_C_Type.hard_link;
									AL4.AL4_object.Object_assign_hard(ref v_Store_enumeration, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Enumeration_wait.Obj);
									try {
										AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Enumeration_wait, ((C_Var)(v_Param_for_test.Obj)).F_Type_.Obj);
										AL4.AL4_object.Object_assign_hard(ref v_Check_mutate, M_Recognize(X_Parse).Obj);
										((C_Fun)(v_Fun.Obj)).F_All_expr.Add(v_Check_mutate);
										v_Check_mutate.Ref_dec_hard();
									} finally {
										AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Enumeration_wait, v_Store_enumeration.Obj);
									}
								} else {
									AL4.AL4_object.Object_assign_hard(ref v_Check_mutate, M_Recognize(X_Parse).Obj);
									((C_Fun)(v_Fun.Obj)).F_All_expr.Add(v_Check_mutate);
									v_Check_mutate.Ref_dec_hard();
								}
								((C_Expr)(v_Check_mutate.Obj.write)).F_Is_param = true;
								((C_Expr)(Result.Obj)).Do.M_check_assign_indexing(X_Parse, v_Param_for_test, v_Check_mutate);
								// A caller's array parameter passed on is flagged
								// F_Passed_as_dynamic when neither the argument nor the receiving
								// parameter is fixed.
								if (((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj)).F_Is_array && ((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj)).F_Is_param && (((C_Expr)(v_Check_mutate.Obj)).Do.M_Is_fixed() == false && ((C_Var)(v_Param_for_test.Obj)).F_Is_fixed == false)) {
									((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj.write)).F_Passed_as_dynamic = true;
								}
							} finally {
								((C_Parser)(X_Parse.Obj.write)).F_Recognizing_param = v_StorLp7;
							}
						} finally {
							((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj.write)).F_Left_side = v_Bol7;
						}
						// v_C_Operand_kind is the type kind of the recognized argument, taken
						// before any INT2REAL wrapping.
						byte v_C_Operand_kind = ((C_Type)(((C_Expr)(v_Check_mutate.Obj)).Do.M_Type_expr().Obj)).F_Kind;
						// A type mismatch is checked only when the parameter has a type, it is not
						// the same type object as the argument's, and it is not a class (kind 5, checked by descent
						// in M_check_actual_parameters).
						if ((AL4.AL4_system.Is_none(((C_Var)(((C_Fun)(X_F.Obj)).F_Param.get_obj((int)(v_I_par)).Obj)).F_Type_) == false) && ((object)((C_Var)(((C_Fun)(X_F.Obj)).F_Param.get_obj((int)(v_I_par)).Obj)).F_Type_.Obj != (object)((C_Expr)(v_Check_mutate.Obj)).Do.M_Type_expr().Obj) && (((C_Type)(((C_Var)(((C_Fun)(X_F.Obj)).F_Param.get_obj((int)(v_I_par)).Obj)).F_Type_.Obj)).F_Kind != ((int)(5 /*CLASS*/)))) {
							// An Integer argument for a Real parameter is the one mismatch that is
							// not reported. It is converted later by the INT2REAL (12) wrapper
							// instead.
							if (((((C_Type)(((C_Var)(((C_Fun)(X_F.Obj)).F_Param.get_obj((int)(v_I_par)).Obj)).F_Type_.Obj)).F_Kind != ((int)(2 /*REAL*/))) || ((v_C_Operand_kind != ((int)(1 /*INT*/)))))) {
								// The error points at v_Position_before, the start of the
								// argument, and numbers arguments from 1. F_Pos is restored
								// afterwards.
								long v_Position_foi = ((C_Parser)(X_Parse.Obj)).F_Pos;
								try {
									((C_Parser)(X_Parse.Obj.write)).F_Pos = v_Position_before;
									((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[79 + First_localize_item_C_Expr] + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20() + " " + AL4.AL4_system.Localize_str[80 + First_localize_item_C_Expr] + " " + ((C_Type)(((C_Var)(((C_Fun)(X_F.Obj)).F_Param.get_obj((int)(v_I_par)).Obj)).F_Type_.Obj)).Do.M_Whole_name() + ", " + AL4.AL4_system.Localize_str[81 + First_localize_item_C_Expr] + " " + ((C_Type)(((C_Expr)(v_Check_mutate.Obj)).Do.M_Type_expr().Obj)).Do.M_Whole_name() + ", " + AL4.AL4_system.Localize_str[82 + First_localize_item_C_Expr] + AL4.AL4_system.Str((double)((v_I_par) + 1)));
								} finally {
									((C_Parser)(X_Parse.Obj.write)).F_Pos = v_Position_foi;
								}
							}
						}
						// An array argument that is itself a caller parameter records X_F and this
						// parameter index, just as the target does above.
						bool v_Bol8 = ((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj)).F_Is_param;
						v_Bol8 = v_Bol8 && (((C_Expr)(v_Check_mutate.Obj)).Do.M_Is_array());
						if (v_Bol8) {
							((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj.write)).F_Passed_to_other_.Add(X_F);
							((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj.write)).F_Passed_as_param.Add((int)(v_I_par));
						}
						bool v_Bol9 = ((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj)).F_Is_array;
						v_Bol9 = v_Bol9 && (((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj)).Do.M_Is_weak());
						if (v_Bol9) {
							((C_Fun)(((C_Fun)(v_Fun.Obj)).write)).F_Passing_arrays.Add((int)((C_Parser)(X_Parse.Obj)).F_Line);
							((C_Fun)(((C_Fun)(v_Fun.Obj)).write)).F_Weak_arrays_passing.Add(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg);
							((C_Fun)(((C_Fun)(v_Fun.Obj)).write)).F_Passing_to_function_.Add(X_F);
							((C_Fun)(((C_Fun)(v_Fun.Obj)).write)).F_Passing_as_param.Add((int)(v_I_par));
						}
						// An array variable with modifier 0 may be passed only when the current
						// class descends from the variable's owning type or is named in that
						// type's F_Friends. Any other case is an error.
						bool v_Bol10 = ((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj)).F_Is_array;
						v_Bol10 = v_Bol10 && (((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj)).F_Modifier.get_bool(0));
						v_Bol10 = v_Bol10 && (!((C_Type)(v_Class.Obj)).Do.M_Is_descend(((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj)).F_In_type_, M_comp(X_Parse)));
						v_Bol10 = v_Bol10 && (((C_Type)(((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj)).F_In_type_.Obj)).F_Friends.IndexOf(((C_Type)(v_Class.Obj)).F_Names.get_str(0)) < 0);
						if (v_Bol10) {
							((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[83 + First_localize_item_C_Expr]);
						}
						// A fixed argument is rejected when its variable's F_Size_n begins with
						// "{".
						if ((((C_Expr)(v_Check_mutate.Obj)).Do.M_Is_fixed()) && ("{".Equals(AL4.AL4_system.Single_symbol(((C_Var)(((C_Expr)(v_Check_mutate.Obj)).F_Var_arg.Obj)).F_Size_n, (0))))) {
							((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[84 + First_localize_item_C_Expr]);
						}
						// Array-ness must match the parameter: an array argument for a non-array
						// parameter is an error, and so is a non-array argument for an array
						// parameter. A non-fixed array for a fixed parameter is only a warning,
						// and system functions do not get even that.
						if ((((C_Expr)(v_Check_mutate.Obj)).Do.M_Is_array()) && (!((C_Var)(v_Param_for_test.Obj)).F_Is_array)) {
							((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[85 + First_localize_item_C_Expr] + " (" + AL4.AL4_system.Str((double)((v_I_par) + 1)) + ": " + ((C_Var)(((C_Fun)(X_F.Obj)).F_Param.get_obj((int)(v_I_par)).Obj)).Do.M_Whole_name() + ")");
						}
						bool v_Bol11 = ((C_Expr)(v_Check_mutate.Obj)).Do.M_Is_array();
						v_Bol11 = v_Bol11 && (((C_Var)(v_Param_for_test.Obj)).F_Is_fixed);
						v_Bol11 = v_Bol11 && (((C_Expr)(v_Check_mutate.Obj)).Do.M_Is_fixed() == false);
						if (v_Bol11 && ((C_Fun)(X_F.Obj)).F_Is_system == false) {
							((C_Parser)(X_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[86 + First_localize_item_C_Expr] + "(" + AL4.AL4_system.Str((double)((v_I_par) + 1)) + ": " + ((C_Var)(((C_Fun)(X_F.Obj)).F_Param.get_obj((int)(v_I_par)).Obj)).Do.M_Whole_name() + ")");
						}
						bool v_Bol12 = ((C_Expr)(v_Check_mutate.Obj)).Do.M_Is_array() == false;
						v_Bol12 = v_Bol12 && (((C_Var)(v_Param_for_test.Obj)).F_Is_array);
						if (v_Bol12) {
							((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[87 + First_localize_item_C_Expr] + " (" + AL4.AL4_system.Str((double)((v_I_par) + 1)) + ": " + ((C_Var)(((C_Fun)(X_F.Obj)).F_Param.get_obj((int)(v_I_par)).Obj)).Do.M_Whole_name() + ")");
						}
						// A fixed INDEX argument with a third part is copied into a new local
						// fixed array. The only exception is when the second part is the INT
						// constant 0 and the third is a star operation. The temporary is named
						// from the current local count, so with three locals it is Tempfixed_3.
						if ((((C_Expr)(v_Check_mutate.Obj)).Do.M_Is_fixed()) && ((C_Expr)(v_Check_mutate.Obj)).F_Operation == ((int)(6 /*INDEX*/)) && (!AL4.AL4_system.Is_none(((C_Expr)(v_Check_mutate.Obj)).F_Arg3_))) {
							if ((((C_Expr)(((C_Expr)(v_Check_mutate.Obj)).F_Arg2_.Obj)).F_Operation != ((int)(11 /*CONST*/))) || ((((C_Type)(((C_Var)(((C_Expr)(((C_Expr)(v_Check_mutate.Obj)).F_Arg2_.Obj)).F_Var_arg.Obj)).F_Type_.Obj)).F_Kind != ((int)(1 /*INT*/))) || (((C_Var)(((C_Expr)(((C_Expr)(v_Check_mutate.Obj)).F_Arg2_.Obj)).F_Var_arg.Obj)).F_Int_c != 0) || (((C_Expr)(((C_Expr)(v_Check_mutate.Obj)).F_Arg3_.Obj)).F_Is_star_operation == false))) {
								AL4.AL4_object.Object_assign_hard(ref v_Fix_var_stor, C_Var.New().Obj);
								((C_Var)(v_Fix_var_stor.Obj.write)).F_Line = ((C_Parser)(X_Parse.Obj)).F_Line;
								((C_Var)(v_Fix_var_stor.Obj.write)).F_Used_for_w = true;
								((C_Var)(v_Fix_var_stor.Obj.write)).F_Count_ref = 1;
								((C_Var)(v_Fix_var_stor.Obj.write)).F_Names.Add("Tempfixed_" + AL4.AL4_system.Str(((C_Fun)(v_Fun.Obj)).F_Local_var.Count));
								AL4.AL4_object.Object_assign_weak(ref ((C_Var)(v_Fix_var_stor.Obj.write)).F_Type_, ((C_Expr)(v_Check_mutate.Obj)).Do.M_Type_expr().Obj);
								((C_Var)(v_Fix_var_stor.Obj)).F_Type_.Ref_dec_weak();
								((C_Var)(v_Fix_var_stor.Obj.write)).F_Is_array = true;
								((C_Var)(v_Fix_var_stor.Obj.write)).F_Is_fixed = true;
								((C_Var)(v_Fix_var_stor.Obj)).Do.CONSTRUCT();
								((C_Fun)(v_Fun.Obj)).F_Local_var.Add(v_Fix_var_stor);
								// The copy is an assignment of the argument to the temporary,
								// owned by the caller, placed at line and position 0 and at the
								// caller's current level. It is kept in Result.F_Before_assign_.
								AL4.AL4_object.Object_assign_hard(ref v_Lli_ex_sta, C_Assign.New().Owned_by(v_Fun).Obj);
								((C_Assign)(v_Lli_ex_sta.Obj.write)).F_Line = 0;
								((C_Assign)(v_Lli_ex_sta.Obj.write)).F_Pos = 0;
								AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(v_Lli_ex_sta.Obj.write)).F_Function_, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj);
								((C_Assign)(v_Lli_ex_sta.Obj.write)).F_Level = ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Current_level;
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(v_Lli_ex_sta.Obj.write)).F_Dest, New().Obj);
								((C_Expr)(((C_Assign)(v_Lli_ex_sta.Obj)).F_Dest.Obj.write)).F_Operation = ((int)(5 /*VAR*/));
								AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(v_Lli_ex_sta.Obj)).F_Dest.Obj.write)).F_Var_arg, v_Fix_var_stor.Obj);
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(v_Lli_ex_sta.Obj.write)).F_Source, v_Check_mutate.Obj);
								((C_Statement)(v_Lli_ex_sta.Obj)).Do.CONSTRUCT();
								((C_Expr)(Result.Obj.write)).F_Before_assign_.Add(v_Lli_ex_sta);
								// The argument itself is then replaced by a plain VAR expression
								// for the temporary.
								AL4.AL4_object.Object_assign_hard(ref v_Check_mutate, New().Owned_by(v_Fun).Obj);
								((C_Expr)(v_Check_mutate.Obj.write)).F_Operation = ((int)(5 /*VAR*/));
								AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(v_Check_mutate.Obj.write)).F_Var_arg, v_Fix_var_stor.Obj);
							}
						}
						// A non-array Integer argument passed to a Real parameter is wrapped in a
						// INT2REAL (12) expression typed REAL. v_To_real keeps the original argument
						// referenced while the wrapper is created.
						bool v_Bol3 = ((C_Expr)(v_Check_mutate.Obj)).Do.M_Is_array() == false;
						v_Bol3 = v_Bol3 && (((C_Type)(((C_Expr)(v_Check_mutate.Obj)).Do.M_Type_expr().Obj)).F_Kind == ((int)(1 /*INT*/)));
						v_Bol3 = v_Bol3 && (((C_Type)(((C_Var)(v_Param_for_test.Obj)).F_Type_.Obj)).F_Kind == ((int)(2 /*REAL*/)));
						if (v_Bol3) {
							AL4.AL4_object.Object_assign_hard(ref v_To_real, v_Check_mutate.Obj);
							AL4.AL4_object.Object_assign_hard(ref v_Check_mutate, New().Owned_by(v_Fun).Obj);
							((C_Expr)(v_Check_mutate.Obj.write)).F_Operation = ((int)(12 /*INT2REAL*/));
							AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(v_Check_mutate.Obj.write)).F_Arg1_, v_To_real.Obj);
							AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(v_Check_mutate.Obj.write)).F_Type_obj_, ((C_Compiler)(M_comp(X_Parse).Obj)).F_TYPE_REAL.Obj);
						}
						((C_Expr)(Result.Obj.write)).F_Items_.Add(v_Check_mutate);
						// A comma is required between arguments but not after the last parameter.
						if (v_I_par < ((C_Fun)(X_F.Obj)).F_Param.Count - 1) {
							((C_Parser)(X_Parse.Obj)).Do.M_Wait_det(",", AL4.AL4_system.Localize_str[88 + First_localize_item_C_Expr] + ": " + ((C_Fun)(X_F.Obj)).Do.M_Whole_name());
						}
					}
					// A comma after the last parameter means too many arguments. The wording of
					// the error differs when X_F has modifier 3.
					if (((C_Parser)(X_Parse.Obj)).Do.M_Next_symbol(",")) {
						if (((C_Fun)(X_F.Obj)).F_Modifiers.get_bool(3)) {
							((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[89 + First_localize_item_C_Expr] + ": " + ((C_Fun)(X_F.Obj)).Do.M_Whole_name());
						} else {
							((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[90 + First_localize_item_C_Expr] + ": " + ((C_Fun)(X_F.Obj)).Do.M_Whole_name());
						}
					}
					for (long v_i2 = 1, FORLIMIT1 = v_Number_of_brackets + 1; v_i2 < FORLIMIT1; v_i2++) {
						if ((AL4.AL4_system.global_activity_counter--) < 0) {
							AL4.AL4_system.check_long_operation();
						}
						((C_Parser)(X_Parse.Obj)).Do.M_Wait("]");
					}
					((C_Parser)(X_Parse.Obj)).Do.M_Wait_det(v_Rbr_s, AL4.AL4_system.Localize_str[91 + First_localize_item_C_Expr] + ": " + ((C_Fun)(X_F.Obj)).Do.M_Whole_name());
					// M_check_actual_parameters receives the stored start positions so its
					// messages can point at each argument. Parameter restrictions are checked only
					// when F_Restricts is positive.
					M_check_actual_parameters(Result, X_Parse, v_Stored_position);
					if (((C_Fun)(X_F.Obj)).F_Restricts > 0) {
						((C_Fun)(X_F.Obj)).Do.M_Check_actual_parameters_restrictions(((C_Expr)(Result.Obj)).F_Items_);
					}
				} else {
					((C_Parser)(X_Parse.Obj)).Do.M_Skip_sp();
					// With all parameters already filled, an empty "()" is still accepted. If the
					// function's result type kind is BOOL it is reported as an error, but the
					// parentheses are consumed either way.
					if ("(".Equals(((C_Parser)(X_Parse.Obj)).Do.M_Next_char())) {
						if (((C_Type)(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_.Obj)).F_Kind == ((int)(0 /*BOOL*/))) {
							((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[92 + First_localize_item_C_Expr]);
						}
						((C_Parser)(X_Parse.Obj)).Do.M_Wait("(");
						((C_Parser)(X_Parse.Obj)).Do.M_Wait(")");
					}
				}
				// Modifier 14 adds a hidden argument. The caller is marked F_Calls_stored_fun, and
				// the current class gets a new INT field flagged as a stored parameter. The field
				// is named from F_Cached_parameters after the increment, so a class at 2 gets
				// _cache_3.
				if (((C_Fun)(X_F.Obj)).F_Modifiers.get_bool(14)) {
					((C_Fun)(((C_Fun)(v_Fun.Obj)).write)).F_Calls_stored_fun = true;
					((C_Type)(((C_Type)(v_Class.Obj)).write)).F_Cached_parameters++;
					AL4.AL4_object.Object_assign_hard(ref v_Path_seeking_weak_string, C_Var.New().Obj);
					((C_Var)(v_Path_seeking_weak_string.Obj.write)).F_Line = ((C_Parser)(X_Parse.Obj)).F_Line;
					((C_Var)(v_Path_seeking_weak_string.Obj.write)).F_Is_param = true;
					((C_Var)(v_Path_seeking_weak_string.Obj.write)).F_Is_stored_param = true;
					((C_Var)(v_Path_seeking_weak_string.Obj.write)).F_Names.Add("_cache_" + AL4.AL4_system.Str((double)((C_Type)(v_Class.Obj)).F_Cached_parameters));
					AL4.AL4_object.Object_assign_weak(ref ((C_Var)(v_Path_seeking_weak_string.Obj.write)).F_Type_, ((C_Compiler)(M_comp(X_Parse).Obj)).F_TYPE_INT.Obj);
					AL4.AL4_object.Object_assign_weak(ref ((C_Var)(v_Path_seeking_weak_string.Obj.write)).F_In_type_, v_Class.Obj);
					((C_Var)(v_Path_seeking_weak_string.Obj)).Do.CONSTRUCT();
					((C_Type)(v_Class.Obj)).F_Field.Add(v_Path_seeking_weak_string);
					// The final name is generated while the caller's class has F_Prefix_f set to
					// "i". The previous prefix is restored in the finally block.
					string v_Storepr = ((C_Type)(((C_Fun)(v_Fun.Obj)).Do.M_Class().Obj)).F_Prefix_f;
					try {
						((C_Type)(((C_Fun)(v_Fun.Obj)).Do.M_Class().Obj.write)).F_Prefix_f = "i";
						((C_Var)(v_Path_seeking_weak_string.Obj)).Do.M_Set_final_name(((C_Type)(((C_Fun)(v_Fun.Obj)).Do.M_Class().Obj)).Do.M_Next_final_name(((C_Var)(v_Path_seeking_weak_string.Obj)).F_Names, true));
					} finally {
						((C_Type)(((C_Fun)(v_Fun.Obj)).Do.M_Class().Obj.write)).F_Prefix_f = v_Storepr;
					}
					// A non-zero F_Stored_initial_value becomes the field's initial value as an
					// INT constant. For zero, no initializer is created.
					if (((C_Fun)(X_F.Obj)).F_Stored_initial_value != 0) {
						AL4.AL4_object.Object_assign_weak(ref ((C_Var)(v_Path_seeking_weak_string.Obj.write)).F_Initial_, New().Owned_by(v_Path_seeking_weak_string).Obj);
						((C_Expr)(((C_Var)(v_Path_seeking_weak_string.Obj)).F_Initial_.Obj.write)).F_Operation = ((int)(11 /*CONST*/));
						AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Var)(v_Path_seeking_weak_string.Obj)).F_Initial_.Obj.write)).F_Var_arg, C_Var.New().Obj);
						((C_Var)(((C_Expr)(((C_Var)(v_Path_seeking_weak_string.Obj)).F_Initial_.Obj)).F_Var_arg.Obj.write)).F_Line = ((C_Parser)(X_Parse.Obj)).F_Line;
						((C_Var)(((C_Expr)(((C_Var)(v_Path_seeking_weak_string.Obj)).F_Initial_.Obj)).F_Var_arg.Obj.write)).F_Is_const = true;
						AL4.AL4_object.Object_assign_weak(ref ((C_Var)(((C_Expr)(((C_Var)(v_Path_seeking_weak_string.Obj)).F_Initial_.Obj)).F_Var_arg.Obj.write)).F_Type_, ((C_Compiler)(M_comp(X_Parse).Obj)).F_TYPE_INT.Obj);
						((C_Var)(((C_Expr)(((C_Var)(v_Path_seeking_weak_string.Obj)).F_Initial_.Obj)).F_Var_arg.Obj.write)).F_Int_c = ((C_Fun)(X_F.Obj)).F_Stored_initial_value;
						((C_Var)(((C_Expr)(((C_Var)(v_Path_seeking_weak_string.Obj)).F_Initial_.Obj)).F_Var_arg.Obj)).Do.CONSTRUCT();
					}
					// The hidden argument is a FIELD expression over a THIS VAR expression typed
					// with the class, and it is passed by reference. It is appended after all
					// parsed arguments, so it is the last item.
					AL4.AL4_object.Object_assign_hard(ref v_Param_for_global_string, New().Owned_by(v_Path_seeking_weak_string).Obj);
					((C_Expr)(((C_Expr)(v_Param_for_global_string.Obj)).write)).F_Operation = ((int)(5 /*VAR*/));
					AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Expr)(v_Param_for_global_string.Obj)).write)).F_Var_arg, ((C_Compiler)(M_comp(X_Parse).Obj)).F_THIS_var.Obj);
					AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Expr)(v_Param_for_global_string.Obj)).write)).F_Type_obj_, v_Class.Obj);
					AL4.AL4_object.Object_assign_hard(ref v_Check_mutate, New().Owned_by(v_Fun).Obj);
					((C_Expr)(v_Check_mutate.Obj.write)).F_Operation = ((int)(7 /*FIELD*/));
					AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Expr)(v_Check_mutate.Obj)).write)).F_Var_arg, v_Path_seeking_weak_string.Obj);
					((C_Expr)(v_Check_mutate.Obj.write)).F_Pass_by_ref = true;
					((C_Expr)(v_Check_mutate.Obj.write)).F_Is_param = true;
					AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(v_Check_mutate.Obj.write)).F_Arg1_, v_Param_for_global_string.Obj);
					((C_Expr)(((C_Expr)(Result.Obj)).write)).F_Items_.Add(v_Check_mutate);
				}
				// v_Return is set only here or in the catch block, before the finally block
				// releases the locals.
				v_Return = Result;
			} catch (System.OutOfMemoryException e) {
				// Out of memory is reported through Any_exception. It is rethrown when
				// Recursion_counter exceeds 1; otherwise the call yields the None expression in
				// place of Result.
				AL4.AL4_system.Any_exception(e);
				if (AL4.AL4_system.Recursion_counter > 1) {
					throw;
				}
				v_Return = NoneObj_C_Expr.hard_link;
			} finally {
				// Releases every local hard reference taken above, including those still pointing
				// at None objects. Result is not released here, because its reference goes to the
				// caller through v_Return.
				v_Fun.Ref_dec_hard();
				v_Class.Ref_dec_hard();
				v_Self_param.Ref_dec_hard();
				v_Stored_position.Clear();
				v_Param_for_test.Ref_dec_hard();
				v_Check_mutate.Ref_dec_hard();
				v_Fix_var_stor.Ref_dec_hard();
				v_Lli_ex_sta.Ref_dec_hard();
				v_To_real.Ref_dec_hard();
				v_Path_seeking_weak_string.Ref_dec_hard();
				v_Param_for_global_string.Ref_dec_hard();
			}
			return v_Return;
		}
	}
}
