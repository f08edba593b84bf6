/*
 * Generates C# source for an unrolled for loop by appending lines to the generator's output list
 * F_o. M_unroll_for first checks whether both bounds are constant evaluations. If the trip count
 * fits its rule, it hands off to M_unroll_all, which emits one copy of the body per value with the
 * loop variable temporarily marked constant. Otherwise it declares bound or array-count variables,
 * emits a main loop whose body repeats the block Unroll_factor times, and then a remainder loop
 * with one copy of the block for the leftover iterations. Both methods share generator state:
 * F_total_for for naming, F_spaces for indentation, F_list_temps_used, and the loop's
 * F_Continue_label, which each copy rewrites before its block is generated.
 */
using System;
using AL4;

namespace AL4_project {
public partial class Methods_C_Generator : Methods_AL4_object {
/// <summary>
/// Typed view of the generator object behind hard_link; calls such as THIS.Do.M_gen_expr go through
/// it.
/// </summary>
public C_Generator THIS { get { return (C_Generator) hard_link.Obj; } }
/// <summary>
/// Emits X_F either fully unrolled or as a main loop with Unroll_factor body copies plus a
/// remainder loop. First_expr and Last_expr hold hard references to the range expressions, and the
/// outer finally releases them.
/// </summary>
public virtual void M_unroll_for(Ref_obj X_F) { // Cycle <F> | Unroll_factor > 0):
	Ref_obj First_expr = C_Expr.NoneObj_C_Expr.hard_link; Ref_obj Last_expr = C_Expr.NoneObj_C_Expr.hard_link;
	int I = 0; string _var = "", From_ = "", To_ = "", Count = "", Index_var = ""; int Src_line_count = 0; string Last_src_number_str = "";
	int Last_src_number_I = 0;
	try { // -err
		// Takes a hard reference to both bound expressions so they stay alive while the loop is
		// generated; the finally at the end drops them with Ref_dec_hard.
		AL4_object.Object_assign_hard(ref First_expr, ((C_For) X_F.Obj).F_Range1.Obj);
		AL4_object.Object_assign_hard(ref Last_expr, ((C_For) X_F.Obj).F_Range2.Obj);
		//    if const expressions count equ factor then remove counter
		if (((C_Expr) First_expr.Obj).F_Operation == N_Operations.Const_eval && ((C_Expr) Last_expr.Obj).F_Operation == N_Operations.Const_eval) {
			// single expression
			if (((C_For) X_F.Obj).F_Downto) {
				// Trip count for a descending loop: 10 downto 3 gives 10 - 3 + 1 = 8.
				I = ((C_Var) ((C_Expr) First_expr.Obj).F_Var_arg.Obj).F_Int_c - ((C_Var) ((C_Expr) Last_expr.Obj).F_Var_arg.Obj).F_Int_c + 1;
			} else {
				// Trip count for an ascending loop: 1 to 8 gives 8 - 1 + 1 = 8.
				I = ((C_Var) ((C_Expr) Last_expr.Obj).F_Var_arg.Obj).F_Int_c - ((C_Var) ((C_Expr) First_expr.Obj).F_Var_arg.Obj).F_Int_c + 1;
			}
			// Full unrolling is chosen when the factor equals the trip count and is at most 1024,
			// or when no factor is set and the trip count is at most 1024. For 1 to 8 with factor
			// 8 or 0 the loop disappears, while factor 4 falls through to the main-plus-remainder
			// form below.
			if ((((C_For) X_F.Obj).F_Unroll_factor == I && ((C_For) X_F.Obj).F_Unroll_factor <= 1024) || (((C_For) X_F.Obj).F_Unroll_factor == 0 && I <= 1024)) {// ' <1024
				THIS.Do.M_unroll_all(X_F, I);
				return;
			}
		}
		// ' не развернулся цикл
		//    begins unrolling
		_var = ((C_Var) ((C_For) X_F.Obj).F_Var.Obj).F_Final_name;
		// If the loop variable was replaced by another variable, the emitted code must assign the
		// replacement's final name instead.
		if (((C_Var) ((C_For) X_F.Obj).F_Var.Obj).F_Replaced) {
			_var = ((C_Var) ((C_Var) ((C_For) X_F.Obj).F_Var.Obj).F_Replace_to_.Obj).F_Final_name;
		}
		//    generates header
		((C_Generator) THIS.hard_link.Obj.write).F_total_for = ((C_Generator) THIS.hard_link.Obj).F_total_for + 1;
		// Suffix that keeps the names of each loop distinct: with F_Total_stmt 12 and F_total_for
		// 3 it is "_12_3", giving from_12_3, to_12_3, count_12_3 and the label Cont_12_3.
		Count = "_" + AL4_system.Str(((C_For) X_F.Obj).F_Total_stmt) + "_" + AL4_system.Str(((C_Generator) THIS.hard_link.Obj).F_total_for);
		// ' общие переменные for
		if (!AL4_system.Is_none(((C_For) X_F.Obj).F_Range1)) {
			From_ = C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For) X_F.Obj).F_Range1));
			((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "int from" + Count + " = (int)" + From_ + ";");
			// Downward: to is raised by factor - 1 so every copy in a main-loop pass stays in
			// range. For 10 downto 1 with factor 4, to = 4; the passes start at 10 and 6, and the
			// loop exits with var 2.
			if (((C_For) X_F.Obj).F_Downto) {
				To_ = C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For) X_F.Obj).F_Range2));
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "int to" + Count + " = (int)" + To_);
				((C_Generator) THIS.hard_link.Obj.write).F_o.set_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator) THIS.hard_link.Obj).F_o.get_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1) + " + " + AL4_system.Str(((C_For) X_F.Obj).F_Unroll_factor) + " - 1;");
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "for (" +  _var + " = from" + Count + "; " +  _var + " > to" + Count + ";) {");
			} else {
				// Upward: to is lowered by factor - 1. For 1 to 10 with factor 4, to = 7; the
				// passes start at 1 and 5, and the loop exits with var 9, leaving 9 and 10 to the
				// remainder. The header has no increment because each copy advances var itself.
				To_ = C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For) X_F.Obj).F_Range2));
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "int to" + Count + " = (int)" + To_);
				((C_Generator) THIS.hard_link.Obj.write).F_o.set_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator) THIS.hard_link.Obj).F_o.get_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1) + " - " + AL4_system.Str(((C_For) X_F.Obj).F_Unroll_factor) + " + 1;");
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "for (" +  _var + " = from" + Count + "; " +  _var + " < to" + Count + ";) {");
			}
		} else { // with array index
			// Array iteration walks an index instead of the variable; the index name, e.g.
			// idx_12_3_3, is stored on the loop node.
			Index_var = "idx" + Count + "_" + AL4_system.Str(((C_Generator) THIS.hard_link.Obj).F_total_for); // как общий
			((C_For) X_F.Obj.write).F_Index_var = Index_var;
			((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "int last_idx" + Count + " = 0;");
			// For 8 elements and factor 4, the main loop runs only at idx 0, because 4 < 8 - 4
			// fails, and it sets last_idx to 4; the remainder then covers 4..7. If the main loop
			// never runs, last_idx stays 0 and the remainder takes every element.
			From_ = THIS.Do.M_gen_expr(((C_For) X_F.Obj).F_Array);
			((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "int count" + Count + " = " + From_ + ".Count;");
			((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "for (int " + Index_var + " = 0; " + Index_var + " < count" + Count + " - " + AL4_system.Str(((C_For) X_F.Obj).F_Unroll_factor) + ";) {");
			((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "last_idx" + Count + " = " + Index_var + " + " + AL4_system.Str(((C_For) X_F.Obj).F_Unroll_factor) + ";");
		}
		((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "if (--AL4_system.global_activity_counter < 0)");
		((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(8) + "AL4_system.check_long_operation();");
		// The flag is cleared so it records only list-temp use inside the unrolled copies; the
		// finally restores the caller's value.
		bool old_list_temps_used = ((C_Generator) THIS.hard_link.Obj).F_list_temps_used;
		try {
		((C_Generator) THIS.hard_link.Obj.write).F_list_temps_used = false;
		((C_For) X_F.Obj.write).F_Continue_label = "Cont" + Count;
		// generates body
		for (int i_U = 0; i_U <= ((C_For) X_F.Obj).F_Unroll_factor - 1; i_U++) {
			// Each generated copy counts as activity, so a long unroll still reaches
			// check_long_operation.
			if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter) - 1) < 0) { // -inl
				AL4_system.check_long_operation(); // -inl
			}
			((C_Generator) THIS.hard_link.Obj.write).F_o.Add("// step #" + AL4_system.Str(i_U + 1) + " from " + AL4_system.Str(((C_For) X_F.Obj).F_Unroll_factor));
			// Each copy loads its own element at Index_var + i_U. Record and class elements are
			// bound with Object_assign_hard on .Obj; other types use plain assignment.
			if (!AL4_system.Is_none(((C_For) X_F.Obj).F_Array)) {
				if (AL4_system.ArrayContains(new byte[]{N_Kind_Type.Type_record, N_Kind_Type.Type_class}, ((C_Type) ((C_Expr) ((C_For) X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind)) {
					((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "AL4_object.Object_assign_hard(ref " +  _var + ", " + THIS.Do.M_gen_expr(((C_For) X_F.Obj).F_Array) + "[" +  Index_var + " + " + AL4_system.Str(i_U) + "].Obj);");
				} else {
					((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) +  _var + " = " + THIS.Do.M_gen_expr(((C_For) X_F.Obj).F_Array) + "[" +  Index_var + " + " + AL4_system.Str(i_U) + "];");
				}
			}
			((C_For) X_F.Obj.write).F_Continue_label = "Cont_" + AL4_system.Str(((C_For) X_F.Obj).F_Total_stmt) + "_" + AL4_system.Str(i_U);
			// for a lot of statements
			if (((C_Generator) THIS.hard_link.Obj).F_use_profiler.Length > 0 && ("BA".IndexOf(((C_Generator) THIS.hard_link.Obj).F_use_profiler) >= 0)
				&& !((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
				string Last_spaces = ((C_Generator) THIS.hard_link.Obj).F_spaces;
				try {
					((C_Generator) THIS.hard_link.Obj.write).F_spaces = ((C_Generator) THIS.hard_link.Obj).F_spaces + "/**/";
					Last_src_number_str = THIS.Do.M_make_cnt(((C_For) X_F.Obj).F_Line);
				} finally { ((C_Generator) THIS.hard_link.Obj.write).F_spaces = Last_spaces; }
			} else { Last_src_number_str = ""; }
			// The block is generated with F_Continue_label set to Cont_<stmt>_<i_U>, so a continue
			// in this copy jumps to the label emitted right after it.
			THIS.Do.M_generate_block(((C_For) X_F.Obj).F_Block_);
			// A non-empty counter suffix means the copy is followed by inc_cnt on the CNT_ and
			// CNT1_ variables, built in two steps on the same output line.
			if (!"".Equals(Last_src_number_str)) {
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_" + Last_src_number_str);
				((C_Generator) THIS.hard_link.Obj.write).F_o.set_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator) THIS.hard_link.Obj).F_o.get_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1) + ", ref CNT1_" + Last_src_number_str + ");");
			}
			// The continue label sits before the step, so a continue still advances the variable
			// or index.
			if (((C_For) X_F.Obj).F_Continued) {
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_For) X_F.Obj).F_Continue_label + ": "+";");
			}
			// Each copy ends by stepping the variable or index by one; the next copy therefore
			// sees the next value, and the main for header needs no increment.
			if (!AL4_system.Is_none(((C_For) X_F.Obj).F_Range1)) {
				if (((C_For) X_F.Obj).F_Downto) {
					((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "" +  _var + "--;");
				} else {
					((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "" +  _var + "++;");
				}
			} else { // with array index
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "" +  Index_var + "++;");
			}
		} // of i_U
		} finally { ((C_Generator) THIS.hard_link.Obj.write).F_list_temps_used = old_list_temps_used; }
		((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "}");
		// Cleared again so that list-temp use in the remainder block alone decides whether a
		// clear_list_temps call is inserted below.
		old_list_temps_used = ((C_Generator) THIS.hard_link.Obj).F_list_temps_used;
		try { ((C_Generator) THIS.hard_link.Obj.write).F_list_temps_used = false;
		if (!AL4_system.Is_none(((C_For) X_F.Obj).F_Range1)) {
			if (((C_For) X_F.Obj).F_Downto) {
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "to" + Count + " -= " + AL4_system.Str(((C_For) X_F.Obj).F_Unroll_factor) + ";");
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "for (; " +  _var + " > to" + Count + "; " +  _var + "--) {");
			} else {
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "to" + Count + " += " + AL4_system.Str(((C_For) X_F.Obj).F_Unroll_factor) + ";");
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "for (; " +  _var + " < to" + Count + "; " +  _var + "++) {");
			}
		} else { // with array index
			((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "for (int " +  Index_var + " = last_idx" + Count + "; " +  Index_var + " < count" + Count + "; " +  Index_var + "++) {");
			// Same element binding as in the main loop, but at the plain index.
			if (AL4_system.ArrayContains(new byte[]{N_Kind_Type.Type_record, N_Kind_Type.Type_class}, ((C_Type) ((C_Expr) ((C_For) X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind)) {
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "AL4_object.Object_assign_hard(ref " +  _var + ", " + THIS.Do.M_gen_expr(((C_For) X_F.Obj).F_Array) + "[" +  Index_var + "].Obj);");
			} else {
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) +  _var + " = " + THIS.Do.M_gen_expr(((C_For) X_F.Obj).F_Array) + "[" +  Index_var + "];");
			}
		}
		((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "if (--AL4_system.global_activity_counter < 0)");
		((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(8) + "AL4_system.check_long_operation();");
		((C_For) X_F.Obj.write).F_Continue_label = "Cont" + Count;
		((C_Generator) THIS.hard_link.Obj.write).F_o.Add("//***");
		Src_line_count = ((C_Generator) THIS.hard_link.Obj).F_o.Count; // remove from beginning
		THIS.Do.M_generate_block(((C_For) X_F.Obj).F_Block_);
		Last_src_number_I = Src_line_count;
		for (int i = Src_line_count; i <= ((C_Generator) THIS.hard_link.Obj).F_o.Count - 1; i++) {
			if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter) - 1) < 0) { // -inl
				AL4_system.check_long_operation(); // -inl
			}
			if ("//***".Equals(((C_Generator) THIS.hard_link.Obj).F_o.get_str(i))) {
				Last_src_number_I = i;
				break;
			}
		}
		// When the remainder block used list temps, ArrayAny.clear_list_temps(List_temps) is
		// inserted at that point and the index moves past it.
		if (((C_Generator) THIS.hard_link.Obj).F_list_temps_used) {
			((C_Generator) THIS.hard_link.Obj).F_o.Insert(Last_src_number_I, ((C_Generator) THIS.hard_link.Obj).F_spaces + "ArrayAny.clear_list_temps(List_temps);");
			Last_src_number_I += 1;
		}
		// A marker found at the resulting index is deleted from the output.
		if ("//***".Equals(((C_Generator) THIS.hard_link.Obj).F_o.get_str(Last_src_number_I))) {
			((C_Generator) THIS.hard_link.Obj).F_o.Delete(Last_src_number_I);
		}
		// Continue in the remainder loop jumps to Cont<Count> at the end of the body, so the for
		// increment still runs.
		if (((C_For) X_F.Obj).F_Continued) {
			((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + ((C_For) X_F.Obj).F_Continue_label + ": "+";");
		}
		((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "}");
		// The break label goes after both loops, and only when the loop breaks and the generator
		// recorded use of Brk_<stmt>, so a break from any copy leaves the main and remainder loops
		// together.
		if (((C_For) X_F.Obj).F_Breaked && ((C_Generator) THIS.hard_link.Obj).F_used_brk.IndexOf("Brk_" + AL4_system.Str(((C_For) X_F.Obj).F_Total_stmt)) >= 0) {
			((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "Brk_" + AL4_system.Str(((C_For) X_F.Obj).F_Total_stmt) + ": "+";");
		}
		} finally { ((C_Generator) THIS.hard_link.Obj.write).F_list_temps_used = old_list_temps_used; }
	} catch (OutOfMemoryException exc_6) { AL4_system.Any_exception(exc_6);
		// Out of memory is reported; nested calls with Recursion_counter above 1 rethrow, while
		// the outermost call returns with the output as it stands.
		if (AL4_system.Recursion_counter > 1) { throw; } else { return; }
	}
	finally { First_expr.Ref_dec_hard(); Last_expr.Ref_dec_hard(); }
}
/// <summary>
/// Emits X_Count_unroll copies of the body with no loop around them, one per value starting at the
/// constant Range1 and stepping by one.
/// </summary>
public virtual void M_unroll_all(Ref_obj X_F, int X_Count_unroll) {
	bool I_use_var = false; int Value_i = 0; string Var_name_i = ""; string Last_src_number_str = "";
	// I_use_var is true when the variable's last name contains "dummy", since the length test on
	// the literal is always true. Only when it is false is an assignment of the current value
	// emitted before each copy.
	try { // -err
		// ' проверка на использование переменной в пустом блоке
		I_use_var = "dummy".Length > 0 && !(((C_Var) ((C_For) X_F.Obj).F_Var.Obj).F_Names.get_str(((C_Var) ((C_For) X_F.Obj).F_Var.Obj).F_Names.Count - 1).IndexOf("dummy") < 0);
		// let first iteration be seen as const
		Value_i = ((C_Var) ((C_Expr) ((C_For) X_F.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c;
		//    begins unrolling
		Var_name_i = ((C_Var) ((C_For) X_F.Obj).F_Var.Obj).F_Final_name;
		if (((C_Var) ((C_For) X_F.Obj).F_Var.Obj).F_Replaced) {
			Var_name_i = ((C_Var) ((C_Var) ((C_For) X_F.Obj).F_Var.Obj).F_Replace_to_.Obj).F_Final_name;
		}
		//    generates body
		for (int i_U = 0; i_U <= X_Count_unroll - 1; i_U++) {
			if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter) - 1) < 0) { // -inl
				AL4_system.check_long_operation(); // -inl
			}
			if (!I_use_var) {
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces +  Var_name_i + " = " + AL4_system.Str(Value_i) + ";");
			}
			// While the block is generated, the variable is marked constant with F_Int_c set to
			// the current value. The finally restores F_Is_const, but F_Int_c keeps the last
			// value.
			bool old_is_const = ((C_Var) ((C_For) X_F.Obj).F_Var.Obj).F_Is_const;
			try { ((C_Var) ((C_For) X_F.Obj).F_Var.Obj.write).F_Is_const = true;
				((C_Var) ((C_For) X_F.Obj).F_Var.Obj.write).F_Int_c = Value_i;
				((C_For) X_F.Obj.write).F_Continue_label = "Cont_" + AL4_system.Str(((C_For) X_F.Obj).F_Total_stmt) + "_" + AL4_system.Str(Value_i);
				// for a lot of statements
				if (((C_Generator) THIS.hard_link.Obj).F_use_profiler.Length > 0 && ("BA".IndexOf(((C_Generator) THIS.hard_link.Obj).F_use_profiler) >= 0)
					&& !((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
					string Last_spaces = ((C_Generator) THIS.hard_link.Obj).F_spaces;
					try {
						((C_Generator) THIS.hard_link.Obj.write).F_spaces = ((C_Generator) THIS.hard_link.Obj).F_spaces + "  /**/";
						Last_src_number_str = THIS.Do.M_make_cnt(((C_For) X_F.Obj).F_Line);
					}
					finally { ((C_Generator) THIS.hard_link.Obj.write).F_spaces = Last_spaces; }
				} else { Last_src_number_str = ""; }
				THIS.Do.M_generate_block(((C_For) X_F.Obj).F_Block_);
				if (!"".Equals(Last_src_number_str)) {
					((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_" + Last_src_number_str);
					((C_Generator) THIS.hard_link.Obj.write).F_o.set_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator) THIS.hard_link.Obj).F_o.get_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1) + ", ref CNT1_" + Last_src_number_str + ");");
				}
			}
			finally { ((C_Var) ((C_For) X_F.Obj).F_Var.Obj.write).F_Is_const = old_is_const; }
			// Each copy gets its own continue label, Cont_<stmt>_<value>, set before its block, so
			// a continue skips only the rest of that copy.
			if (((C_For) X_F.Obj).F_Continued) {
				((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_For) X_F.Obj).F_Continue_label + ": "+";");
			}
			// Steps the value for the next copy, in the direction given by F_Downto.
			if (((C_For) X_F.Obj).F_Downto) {
				Value_i -= 1;
			} else {
				Value_i += 1;
			}
		} // of i_U
		// The break label follows the last copy, so a break leaves all of them.
		if (((C_For) X_F.Obj).F_Breaked && ((C_Generator) THIS.hard_link.Obj).F_used_brk.IndexOf("Brk_" + AL4_system.Str(((C_For) X_F.Obj).F_Total_stmt)) >= 0) {
			((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "Brk_" + AL4_system.Str(((C_For) X_F.Obj).F_Total_stmt) + ": "+";");
		}
	} catch (OutOfMemoryException exc_7) { AL4_system.Any_exception(exc_7); if (AL4_system.Recursion_counter > 1) { throw; } }
}
}}
