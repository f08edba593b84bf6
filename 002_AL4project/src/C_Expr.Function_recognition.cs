/*
 * Recognizes calls to built-in system functions while parsing an expression and checks whether a
 * variable is outside every enclosing loop. M_System_function_traditional acts only when the
 * identifier, in upper case, is one of its known names and a "(" follows. It then parses one, two
 * or three argument expressions, closes any pending "]" and the ")", picks one of the compiler's
 * F_SYSFUN_ function objects from the name and the argument types, and builds a call expression
 * that is registered in the current function's F_All_expr list. If the argument checks fail, the
 * built call is replaced by the None expression and the parser position is rewound to where it was
 * on entry. M_loop_variable_is_out walks the current function's F_Nesting statements looking for a
 * loop over the given variable.
 */
using System;
using System.Runtime;
using AL4;
namespace AL4_project
{
	public partial class
	C_Expr
	: AL4_object
	{
		/// <summary>
		/// Returns the new call expression, or C_Expr's None object when the name is not one of the
		/// listed names, no "(" follows, or the arguments are rejected. The three branches handle
		/// one-argument, two-argument and three-argument (SWAP) calls. Each branch follows the same
		/// pattern: parse the arguments, set v_Accepted from their array-ness and type kinds,
		/// choose v_Fun, then build the result. The final acceptance test is shared by all three
		/// branches.
		/// </summary>
		public static Ref_obj M_System_function_traditional (string X_Id, Ref_obj X_Parse, long X_Pos)
		{
			// Starts as the None expression so that any path that builds nothing returns None.
			Ref_obj Retu_ = C_Expr.NoneObj_C_Expr.hard_link;
			// Parser position saved on entry; it is written back to the parser only when a call
			// was built but rejected.
			long v_Unwait_position = 0;
			long v_Nr_of_waits = 0;
			Ref_obj v_Item = C_Expr.NoneObj_C_Expr.hard_link;
			long v_I = 0;
			bool v_Accepted = false;
			// Stays the None function object when no name test in a switch matches, and is then
			// what gets linked into the result.
			Ref_obj v_Fun = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj v_Result = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj v_Arg2 = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj v_Typ1 = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj v_Typ2 = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj v_Arg3 = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj v_Typ3 = C_Type.NoneObj_C_Type.hard_link;
			try {
				// Read before the "(" and the arguments are parsed, so a rejection can rewind over
				// all of them.
				v_Unwait_position = ((C_Parser)X_Parse.Obj).F_Pos;
				// The name is compared in upper case, so "count" and "Count" both match. Because
				// of the &&, M_Symbol is tried only when the name is in the list.
				if (AL4_system.ArrayContains (new string [] {"COUNT", "CLEAR", "LEN", "LENGTH", "NAME", "INDEX", "STR", "STRING", "INT", "INTEGER", "NEXT", "PREV", "PREVIOUS", "FIRST", "LAST", "CLONE", "DISMISS"}, C_String_functions.M_Upper (X_Id)) && ((C_Parser)X_Parse.Obj).Do.M_Symbol ("(")) {
					// The count returned here sets how many "]" are expected after the argument
					// and before the closing ")".
					v_Nr_of_waits = M_brackets_to_wait (X_Parse);
					// The first argument is parsed as a full expression and registered in the
					// current function's expression list before any checks run.
					Object_assign_hard (ref v_Item, M_Recognize (X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add (v_Item);
					v_Item.Ref_dec_hard ();
					// Expects exactly v_Nr_of_waits "]" symbols. For a count of 2, it waits for
					// "]" twice and then for ")".
					for (v_I = 1; v_I <= v_Nr_of_waits; v_I++) {
						// Each pass decrements the shared activity counter. Once the counter drops
						// below zero, check_long_operation is called.
						if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
							AL4_system.check_long_operation ();
						}
						((C_Parser)X_Parse.Obj).Do.M_Wait ("]");
					}
					((C_Parser)X_Parse.Obj).Do.M_Wait (")");
					// The default rule for one-argument functions is a non-array argument. COUNT
					// and CLEAR overwrite this to require an array, and most other names add a
					// type-kind condition on top with &&.
					v_Accepted = (!((C_Expr)v_Item.Obj).Do.M_Is_array ());
					// Switching on the first letter narrows which full-name comparisons run. The
					// name is never empty here because it has already matched the list.
					switch (C_String_functions.M_Upper (X_Id)[0]) {
						case 'C' :
							if (C_String_functions.M_Upper (X_Id).Equals ("COUNT")) {
								// For example, COUNT(a) with an array a sets v_Accepted to true,
								// while COUNT(x) with a scalar x sets it to false.
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Count.Obj);
								v_Accepted = ((C_Expr)v_Item.Obj).Do.M_Is_array ();
							} else if (C_String_functions.M_Upper (X_Id).Equals ("CLEAR")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Clear.Obj);
								v_Accepted = ((C_Expr)v_Item.Obj).Do.M_Is_array ();
							} else if (C_String_functions.M_Upper (X_Id).Equals ("CLONE")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Clone.Obj);
								// CLONE and DISMISS accept only a structure (kind 6).
								v_Accepted = (v_Accepted && ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 6);
							}
							break;
						case 'L' :
							if (C_String_functions.M_Upper (X_Id).Equals ("LEN")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Len.Obj);
								// LEN and LENGTH both map to F_SYSFUN_Len and need a scalar
								// argument of kind 3 (STR).
								v_Accepted = (v_Accepted && ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 3 /*STR*/);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("LENGTH")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Len.Obj);
								v_Accepted = (v_Accepted && ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 3 /*STR*/);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("LAST")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Last.Obj);
								// LAST, NAME, NEXT and FIRST each need a scalar enum argument
								// (kind 4).
								v_Accepted = (v_Accepted && ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 4 /*ENUM*/);
							}
							break;
						case 'N' :
							if (C_String_functions.M_Upper (X_Id).Equals ("NAME")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Name.Obj);
								v_Accepted = (v_Accepted && ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 4 /*ENUM*/);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("NEXT")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Next.Obj);
								v_Accepted = (v_Accepted && ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 4 /*ENUM*/);
							}
							break;
						case 'I' :
							if (C_String_functions.M_Upper (X_Id).Equals ("INDEX")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Count.Obj);
								// INDEX reuses the F_SYSFUN_Count function object but is accepted
								// only when the argument's variable has F_Is_loop set.
								v_Accepted = (v_Accepted && ((C_Var)((C_Expr)v_Item.Obj).F_Var_arg.Obj).F_Is_loop);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("INT")) {
								// INT picks the built-in by the kind of its argument: real,
								// enum or string. Any other kind reports an error, but
								// v_Accepted is left as set above.
								switch (((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind) {
									case 2 /*REAL*/ :
										Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_RealInt.Obj);
										break;
									case 4 /*ENUM*/ :
										Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_EnumInt.Obj);
										break;
									case 3 /*STR*/ :
										Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_StrInt.Obj);
										break;
									default :
										((C_Parser)X_Parse.Obj).Do.M_Err (AL4_system.Localize_str [51 + C_Expr.First_localize_item_C_Expr] + ": " + C_Type.Names_E_kind_type [(int) ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind]);
										break;
								}
							} else if (C_String_functions.M_Upper (X_Id).Equals ("INTEGER")) {
								// INTEGER uses the same kind-based choice and error as INT.
								switch (((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind) {
									case 2 /*REAL*/ :
										Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_RealInt.Obj);
										break;
									case 4 /*ENUM*/ :
										Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_EnumInt.Obj);
										break;
									case 3 /*STR*/ :
										Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_StrInt.Obj);
										break;
									default :
										((C_Parser)X_Parse.Obj).Do.M_Err (AL4_system.Localize_str [51 + C_Expr.First_localize_item_C_Expr] + ": " + C_Type.Names_E_kind_type [(int) ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind]);
										break;
								}
							}
							break;
						case 'S' :
							if (C_String_functions.M_Upper (X_Id).Equals ("STR")) {
								// STR picks a conversion by the argument's kind: BOOL, REAL or
								// INT. Any other kind reports an error through localized text 50
								// but leaves v_Accepted unchanged.
								if (((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 0 /*BOOL*/) {
									Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_BoolStr.Obj);
								} else if (((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 2 /*REAL*/) {
									Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_RealStr.Obj);
								} else if (((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 1 /*INT*/) {
									Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Str.Obj);
								} else {
									((C_Parser)X_Parse.Obj).Do.M_Err (AL4_system.Localize_str [50 + C_Expr.First_localize_item_C_Expr] + ": " + C_Type.Names_E_kind_type [(int) ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind]);
								}
							} else if (C_String_functions.M_Upper (X_Id).Equals ("STRING")) {
								// STRING uses the same choice and error as STR.
								if (((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 0 /*BOOL*/) {
									Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_BoolStr.Obj);
								} else if (((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 2 /*REAL*/) {
									Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_RealStr.Obj);
								} else if (((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 1 /*INT*/) {
									Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Str.Obj);
								} else {
									((C_Parser)X_Parse.Obj).Do.M_Err (AL4_system.Localize_str [50 + C_Expr.First_localize_item_C_Expr] + ": " + C_Type.Names_E_kind_type [(int) ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind]);
								}
							}
							break;
						case 'P' :
							if (C_String_functions.M_Upper (X_Id).Equals ("PREV")) {
								// PREV and PREVIOUS both map to F_SYSFUN_Previous and add no kind
								// check beyond the non-array rule.
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Previous.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("PREVIOUS")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Previous.Obj);
							}
							break;
						case 'F' :
							if (C_String_functions.M_Upper (X_Id).Equals ("FIRST")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_First.Obj);
								v_Accepted = (v_Accepted && ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 4 /*ENUM*/);
							}
							break;
						case 'D' :
							if (C_String_functions.M_Upper (X_Id).Equals ("DISMISS")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Dismiss.Obj);
								v_Accepted = (v_Accepted && ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 6);
							}
							break;
					}
					// Builds the call node: F_Operation 2, a weak link to the chosen function, the
					// parser's current line with the caller's X_Pos, and the argument as its only
					// item. The node is then registered in F_All_expr.
					Object_assign_hard (ref v_Result, New().Obj);
					((C_Expr)v_Result.Obj.write).F_Operation = 2;
					Object_assign_weak (ref ((C_Expr)v_Result.Obj.write).F_Fun_, v_Fun.Obj);
					((C_Expr)v_Result.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
					((C_Expr)v_Result.Obj.write).F_At_pos = X_Pos;
					((C_Expr)v_Result.Obj.write).F_Items_.Add (v_Item);
					((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add (v_Result);
				} else if (AL4_system.ArrayContains (new string [] {"FIND", "INSERT", "ALLOCATE", "CLEAR", "DELETE", "REMOVE", "HEX", "HEXADECIMAL", "SHIFTL", "SHIFT_LEFT", "SHIFTLEFT", "SHIFTR", "SHIFT_RIGHT", "SHIFTRIGHT", "ROTATEL", "ROTATE_LEFT", "ROTATELEFT", "ROTATER", "ROTATE_RIGHT", "ROTATERIGHT"}, C_String_functions.M_Upper (X_Id)) && ((C_Parser)X_Parse.Obj).Do.M_Symbol ("(")) {
					// Two-argument functions take a first expression and a second one after ",".
					// The "]" and ")" are expected only after both arguments have been parsed.
					v_Nr_of_waits = M_brackets_to_wait (X_Parse);
					Object_assign_hard (ref v_Item, M_Recognize (X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add (v_Item);
					v_Item.Ref_dec_hard ();
					((C_Parser)X_Parse.Obj).Do.M_Wait (",");
					Object_assign_hard (ref v_Arg2, M_Recognize (X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add (v_Arg2);
					v_Arg2.Ref_dec_hard ();
					for (v_I = 1; v_I <= v_Nr_of_waits; v_I++) {
						if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
							AL4_system.check_long_operation ();
						}
						((C_Parser)X_Parse.Obj).Do.M_Wait ("]");
					}
					((C_Parser)X_Parse.Obj).Do.M_Wait (")");
					// FIND, INSERT, ALLOCATE, DELETE and REMOVE require the first argument to be
					// an array. HEX and the shift and rotate names require it to be a scalar.
					if (AL4_system.ArrayContains (new string [] {"FIND", "INSERT", "ALLOCATE", "DELETE", "REMOVE"}, C_String_functions.M_Upper (X_Id))) {
						// Removing items from an array of objects (kind 5) marks the current function
						// as one that deletes objects.
						if (((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 5 /*CLASS*/) {
							if (AL4_system.ArrayContains (new string [] {"DELETE", "REMOVE"}, C_String_functions.M_Upper (X_Id))) {
								((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj.write).F_Is_deleting_obj = true;
							}
						}
						v_Accepted = ((C_Expr)v_Item.Obj).Do.M_Is_array ();
					} else {
						v_Accepted = (!((C_Expr)v_Item.Obj).Do.M_Is_array ());
					}
					// For every name in this branch, the second argument must be a scalar INT.
					// CLEAR, FIND, INSERT and REMOVE later reassign v_Accepted with rules of their
					// own.
					v_Accepted = (v_Accepted && (!((C_Expr)v_Arg2.Obj).Do.M_Is_array ()));
					v_Accepted = (v_Accepted && ((C_Type)((C_Expr)v_Arg2.Obj).Do.M_Type_expr ().Obj).F_Kind == 1 /*INT*/);
					// The type objects of both arguments are kept so that INSERT and REMOVE can
					// compare their kinds and identities.
					Object_assign_hard (ref v_Typ1, ((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj);
					v_Typ1.Ref_dec_hard ();
					Object_assign_hard (ref v_Typ2, ((C_Expr)v_Arg2.Obj).Do.M_Type_expr ().Obj);
					v_Typ2.Ref_dec_hard ();
					switch (C_String_functions.M_Upper (X_Id)[0]) {
						case 'C' :
							if (C_String_functions.M_Upper (X_Id).Equals ("CLEAR")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Clear.Obj);
								// This reassignment drops the INT check on the second argument.
								// The variable behind the first argument is also marked as
								// changing size.
								v_Accepted = ((C_Expr)v_Item.Obj).Do.M_Is_array ();
								((C_Var)((C_Expr)v_Item.Obj).F_Var_arg.Obj.write).F_Has_changing_size = true;
							}
							break;
						case 'F' :
							if (C_String_functions.M_Upper (X_Id).Equals ("FIND")) {
								// An array first argument means searching for an item. Otherwise
								// FIND searches within a string, which needs two scalar STR
								// arguments.
								if (((C_Expr)v_Item.Obj).Do.M_Is_array ()) {
									Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Find_item.Obj);
									// The kinds must be equal, or an INT value may be searched in
									// an INT or REAL array. Because && binds before ||,
									// FIND(reals, 3) passes: kinds 2 and 1 differ, but 1 is in {1}
									// and 2 is in {2, 1}.
									v_Accepted = (((C_Type)((C_Expr)v_Arg2.Obj).Do.M_Type_expr ().Obj).F_Kind == ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind || AL4_system.ArrayContains (new byte[] {1 /*INT*/}, ((C_Type)((C_Expr)v_Arg2.Obj).Do.M_Type_expr ().Obj).F_Kind) && AL4_system.ArrayContains (new byte [] {2 /*REAL*/, 1 /*INT*/}, ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind));
									// Enums must match on the exact same type object,
									// not just on kind.
									v_Accepted = (v_Accepted && (((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind != 4 /*ENUM*/ || (((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj == ((C_Expr)v_Arg2.Obj).Do.M_Type_expr ().Obj)));
									// This reassignment replaces the earlier INT requirement on
									// the second argument, so any matching kind is allowed.
									v_Accepted = (v_Accepted && (!((C_Expr)v_Arg2.Obj).Do.M_Is_array ()));
								} else {
									Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Find_str.Obj);
									// For example, FIND(s, "ab") with two string scalars is
									// accepted, while FIND(s, 3) is rejected because 3 is kind 1.
									v_Accepted = (!((C_Expr)v_Item.Obj).Do.M_Is_array () && !((C_Expr)v_Arg2.Obj).Do.M_Is_array () && ((C_Type)((C_Expr)v_Item.Obj).Do.M_Type_expr ().Obj).F_Kind == 3 /*STR*/ && ((C_Type)((C_Expr)v_Arg2.Obj).Do.M_Type_expr ().Obj).F_Kind == 3 /*STR*/);
								}
							}
							break;
						case 'I' :
							if (C_String_functions.M_Upper (X_Id).Equals ("INSERT")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Insert.Obj);
								v_Accepted = ((C_Expr)v_Item.Obj).Do.M_Is_array ();
								v_Accepted = (v_Accepted && (!((C_Expr)v_Arg2.Obj).Do.M_Is_array ()));
								// The kind rule here matches FIND's. INSERT(reals, 5) passes
								// through the INT-into-REAL clause, while INSERT(ints, 2.5) fails
								// because kind 2 is neither equal to kind 1 nor INT.
								v_Accepted = (v_Accepted && (((C_Type)v_Typ2.Obj).F_Kind == ((C_Type)v_Typ1.Obj).F_Kind || AL4_system.ArrayContains (new byte [] {1 /*INT*/, 2 /*REAL*/}, ((C_Type)v_Typ1.Obj).F_Kind) && ((C_Type)v_Typ2.Obj).F_Kind == 1 /*INT*/));
								// Enum arrays accept only a value of the very same enum type
								// object.
								v_Accepted = (v_Accepted && (((C_Type)v_Typ1.Obj).F_Kind != 4 /*ENUM*/ || (v_Typ1.Obj == v_Typ2.Obj)));
								((C_Var)((C_Expr)v_Item.Obj).F_Var_arg.Obj.write).F_Has_changing_size = true;
							}
							break;
						case 'R' :
							if (C_String_functions.M_Upper (X_Id).Equals ("REMOVE")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Remove.Obj);
								v_Accepted = ((C_Expr)v_Item.Obj).Do.M_Is_array ();
								v_Accepted = (v_Accepted && (!((C_Expr)v_Arg2.Obj).Do.M_Is_array ()));
								// REMOVE applies the same array, kind and enum-identity rules as
								// INSERT.
								v_Accepted = (v_Accepted && (((C_Type)v_Typ2.Obj).F_Kind == ((C_Type)v_Typ1.Obj).F_Kind || AL4_system.ArrayContains (new byte [] {1 /*INT*/, 2 /*REAL*/}, ((C_Type)v_Typ1.Obj).F_Kind) && ((C_Type)v_Typ2.Obj).F_Kind == 1 /*INT*/));
								v_Accepted = (v_Accepted && (((C_Type)v_Typ1.Obj).F_Kind != 4 /*ENUM*/ || (v_Typ1.Obj == v_Typ2.Obj)));
								((C_Var)((C_Expr)v_Item.Obj).F_Var_arg.Obj.write).F_Has_changing_size = true;
							} else if (C_String_functions.M_Upper (X_Id).Equals ("ROTATEL")) {
								// The rotate names keep the checks from above: a scalar first
								// argument and a scalar INT second argument.
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Rol.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("ROTATE_LEFT")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Rol.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("ROTATELEFT")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Rol.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("ROTATER")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Ror.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("ROTATE_RIGHT")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Ror.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("ROTATERIGHT")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Ror.Obj);
							}
							break;
						case 'A' :
							if (C_String_functions.M_Upper (X_Id).Equals ("ALLOCATE")) {
								// ALLOCATE keeps the earlier rule (array first argument, scalar
								// INT second) and marks the array variable as changing size.
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Allocate.Obj);
								((C_Var)((C_Expr)v_Item.Obj).F_Var_arg.Obj.write).F_Has_changing_size = true;
							}
							break;
						case 'D' :
							if (C_String_functions.M_Upper (X_Id).Equals ("DELETE")) {
								// DELETE has the same checks and size marking as ALLOCATE.
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Delete.Obj);
								((C_Var)((C_Expr)v_Item.Obj).F_Var_arg.Obj.write).F_Has_changing_size = true;
							}
							break;
						case 'H' :
							if (C_String_functions.M_Upper (X_Id).Equals ("HEX")) {
								// HEX and HEXADECIMAL both map to F_SYSFUN_StrHex16 and keep the
								// scalar first argument and INT second argument rules.
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_StrHex16.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("HEXADECIMAL")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_StrHex16.Obj);
							}
							break;
						case 'S' :
							if (C_String_functions.M_Upper (X_Id).Equals ("SHIFTL")) {
								// The SHIFTL, SHIFT_LEFT and SHIFTLEFT spellings all select
								// F_SYSFUN_Shl, and the three right-shift spellings select
								// F_SYSFUN_Shr.
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Shl.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("SHIFT_LEFT")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Shl.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("SHIFTLEFT")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Shl.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("SHIFTR")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Shr.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("SHIFT_RIGHT")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Shr.Obj);
							} else if (C_String_functions.M_Upper (X_Id).Equals ("SHIFTRIGHT")) {
								Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Shr.Obj);
							}
							break;
					}
					// Builds the call node in the same way as in the one-argument branch, with
					// both arguments as items in source order.
					Object_assign_hard (ref v_Result, New().Obj);
					((C_Expr)v_Result.Obj.write).F_Operation = 2;
					Object_assign_weak (ref ((C_Expr)v_Result.Obj.write).F_Fun_, v_Fun.Obj);
					((C_Expr)v_Result.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
					((C_Expr)v_Result.Obj.write).F_At_pos = X_Pos;
					((C_Expr)v_Result.Obj.write).F_Items_.Add (v_Item);
					((C_Expr)v_Result.Obj.write).F_Items_.Add (v_Arg2);
					((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add (v_Result);
				} else if ("SWAP".Equals (C_String_functions.M_Upper (X_Id)) && ((C_Parser)X_Parse.Obj).Do.M_Symbol ("(")) {
					// SWAP takes three comma-separated arguments, parsed and registered in order
					// before the closing brackets.
					v_Nr_of_waits = M_brackets_to_wait (X_Parse);
					Object_assign_hard (ref v_Item, M_Recognize (X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add (v_Item);
					v_Item.Ref_dec_hard ();
					((C_Parser)X_Parse.Obj).Do.M_Wait (",");
					Object_assign_hard (ref v_Arg2, M_Recognize (X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add (v_Arg2);
					v_Arg2.Ref_dec_hard ();
					((C_Parser)X_Parse.Obj).Do.M_Wait (",");
					Object_assign_hard (ref v_Arg3, M_Recognize (X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add (v_Arg3);
					v_Arg3.Ref_dec_hard ();
					for (v_I = 1; v_I <= v_Nr_of_waits; v_I++) {
						if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
							AL4_system.check_long_operation ();
						}
						((C_Parser)X_Parse.Obj).Do.M_Wait ("]");
					}
					((C_Parser)X_Parse.Obj).Do.M_Wait (")");
					// The types of the second and third arguments are kept for the INT checks
					// below.
					Object_assign_hard (ref v_Typ2, ((C_Expr)v_Arg2.Obj).Do.M_Type_expr ().Obj);
					v_Typ2.Ref_dec_hard ();
					Object_assign_hard (ref v_Typ3, ((C_Expr)v_Arg3.Obj).Do.M_Type_expr ().Obj);
					v_Typ3.Ref_dec_hard ();
					// SWAP is accepted only for an array first argument followed by two scalar INT
					// arguments.
					v_Accepted = ((C_Expr)v_Item.Obj).Do.M_Is_array ();
					v_Accepted = (v_Accepted && (!((C_Expr)v_Arg2.Obj).Do.M_Is_array ()));
					v_Accepted = (v_Accepted && (!((C_Expr)v_Arg3.Obj).Do.M_Is_array ()));
					v_Accepted = (v_Accepted && ((C_Type)v_Typ2.Obj).F_Kind == 1 /*INT*/);
					v_Accepted = (v_Accepted && ((C_Type)v_Typ3.Obj).F_Kind == 1 /*INT*/);
					// The function is chosen unconditionally here, because SWAP has only one
					// built-in.
					Object_assign_hard (ref v_Fun, ((C_Compiler)M_comp (X_Parse).Obj).F_SYSFUN_Swap.Obj);
					Object_assign_hard (ref v_Result, New().Obj);
					((C_Expr)v_Result.Obj.write).F_Operation = 2;
					Object_assign_weak (ref ((C_Expr)v_Result.Obj.write).F_Fun_, v_Fun.Obj);
					((C_Expr)v_Result.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
					((C_Expr)v_Result.Obj.write).F_At_pos = X_Pos;
					((C_Expr)v_Result.Obj.write).F_Items_.Add (v_Item);
					((C_Expr)v_Result.Obj.write).F_Items_.Add (v_Arg2);
					((C_Expr)v_Result.Obj.write).F_Items_.Add (v_Arg3);
					((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add (v_Result);
				}
				// When a call node was built but rejected, the method returns None and puts the
				// parser back at its entry position. When no branch matched, v_Result is already
				// None and the position is not touched.
				if (!(AL4_system.Is_none (v_Result)) && !v_Accepted) {
					Object_assign_hard (ref v_Result, C_Expr.NoneObj_C_Expr.hard_link.Obj);
					((C_Parser)X_Parse.Obj.write).F_Pos = v_Unwait_position;
				}
				// The returned reference is taken here; the finally block then releases the local
				// copy in v_Result.
				Object_assign_hard (ref Retu_, v_Result.Obj);
				return Retu_;
			} catch (OutOfMemoryException S7_c0) {
				// An out-of-memory error is reported first. It is rethrown while Recursion_counter
				// is above 1; otherwise the method returns the None expression.
				AL4_system.Any_exception (S7_c0);
				if (AL4_system.Recursion_counter > 1) {
					throw;
				}
				return C_Expr.NoneObj_C_Expr.hard_link;
			} finally {
				// Runs on every exit path, including the returns inside try, so each local's hard
				// reference is released exactly once.
				v_Item.Ref_dec_hard ();
				v_Fun.Ref_dec_hard ();
				v_Result.Ref_dec_hard ();
				v_Arg2.Ref_dec_hard ();
				v_Typ1.Ref_dec_hard ();
				v_Typ2.Ref_dec_hard ();
				v_Arg3.Ref_dec_hard ();
				v_Typ3.Ref_dec_hard ();
			}
		}
		/// <summary>
		/// Returns false as soon as a statement in the current function's F_Nesting, viewed as
		/// C_For, has F_Var equal to X_V. Otherwise it returns true, including when the nesting
		/// list is empty.
		/// </summary>
		public static bool M_loop_variable_is_out (Ref_obj X_Parse, Ref_obj X_V)
		{
			bool Retu_ = false;
			Ref_obj v_Stat = C_Statement.NoneObj_C_Statement.hard_link;
			int v_Uv1 = 0;
			int v_I = 0;
			try {
				// The nesting count is read once into v_Uv1 before the loop starts.
				for (v_Uv1 = ((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj).F_Nesting.Count, v_I = 0; v_I < v_Uv1; v_I++) {
					Object_assign_hard (ref v_Stat, ((C_Fun)((C_Compiler)M_comp (X_Parse).Obj).F_Current_fun.Obj).F_Nesting.get_obj (v_I).Obj);
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
						AL4_system.check_long_operation ();
					}
					// As_obj is given C_For's None object as the fallback, and X_V is compared
					// with that statement's F_Var by object identity.
					if (X_V.Obj == ((C_For)AL4_system.As_obj (v_Stat, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj) {
						// Retu_ is still false at this point, so finding the variable gives false.
						return Retu_;
					}
				}
				Retu_ = true;
				return Retu_;
			} finally {
				v_Stat.Ref_dec_hard ();
			}
		}
	};
} /* AL4_project */
