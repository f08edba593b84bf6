/*
 * Part of the parser class: it folds a flat list of operands and operators into expression nodes
 * by priority, rewrites some comparisons into calls of compiler system functions, and matches
 * keyword tokens in the source text. M_priority builds each new node and hands it to
 * M_check_operation. When an argument of that node passes the substring test, M_priority calls
 * M_optimize_comparing_substring, which rewrites the node in place. M_token and M_Next_token both
 * work on the parser's shared F_Pos. M_token advances F_Pos only on a match, and M_Next_token
 * always puts it back.
 */
namespace AL4_project
{
	public partial class Methods_C_Parser : Methods_C_Text_parser
	{
		/// <summary>
		/// Folds every operation whose F_Priority is at least X_Min_pr into one C_Expr, left to
		/// right, editing both lists in place. X_Operands must hold one more item than
		/// X_Operations, because operation k joins operands k and k+1. Returns true if at least one
		/// fold happened.
		/// </summary>
		public virtual bool M_priority(int X_Min_pr, AL4.ArrayObjHard X_Operands, AL4.ArrayObjHard X_Operations)
		{
			bool A = false;
			// B_0 is the index of the operation under test. D_0 only caps the number of passes at
			// the starting operation count.
			int B_0 = 0;
			int D_0 = 0;
			AL4.Ref_obj LOC_OP_note = C_E_op.NoneObj_C_E_op.hard_link;
			bool LOC_op_ok = false;
			AL4.Ref_obj LOC_arg1 = C_Expr.NoneObj_C_Expr.hard_link;
			AL4.Ref_obj LOC_arg2 = C_Expr.NoneObj_C_Expr.hard_link;
			AL4.Ref_obj LOC_p_op = C_Expr.NoneObj_C_Expr.hard_link;
			AL4.Ref_obj LOC_p_var = C_Expr.NoneObj_C_Expr.hard_link;
			bool LOC_is_comparing = false;
			bool LOC_comparing_expr = false;
			int LOC_i = 0;
			try
			{
					B_0 = 0;
					// The count is taken once, so deletions never add passes. The check on B_0
					// below ends the loop early once the list has shrunk.
					int LOC_op_count = X_Operations.Count;
					for (D_0 = 0; D_0 < LOC_op_count; D_0++)
					{
						// A shared countdown. Each time it drops below zero, check_long_operation
						// is called.
						if (--AL4.AL4_system.global_activity_counter < 0)
						{
							AL4.AL4_system.check_long_operation();
						}
						if (B_0 >= X_Operations.Count)
						{
							return A;
						}
						AL4.AL4_object.Object_assign_hard(ref LOC_OP_note, X_Operations.get_obj(B_0).Obj);
						LOC_op_ok = ((C_E_op)(LOC_OP_note.Obj)).F_Priority >= X_Min_pr;
						if (!LOC_op_ok)
						{
							// A lower-priority operation stays where it is, and the scan moves to
							// the next one.
							B_0++;
						}
						else
						{
							AL4.AL4_object.Object_assign_hard(ref LOC_arg1, X_Operands.get_obj(B_0).Obj);
							AL4.AL4_object.Object_assign_hard(ref LOC_arg2, C_Expr.NoneObj_C_Expr.hard_link.Obj);
							// An operation that carries F_Fun_ becomes an operation-2 node. It
							// holds both operands in F_Items_ and passes F_This_pass_ as F_This_,
							// and F_Sign is not copied.
							if (!AL4.AL4_system.Is_none(((C_E_op)(X_Operations.get_obj(B_0).Obj)).F_Fun_))
							{
								AL4.AL4_object.Object_assign_hard(ref LOC_arg2, C_Expr.New().Owned_by(THIS.hard_link).Obj);
								((C_Expr)(LOC_arg2.Obj.write)).F_Operation = 2;
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(LOC_arg2.Obj.write)).F_Fun_, ((C_E_op)(X_Operations.get_obj(B_0).Obj)).F_Fun_.Obj);
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(LOC_arg2.Obj.write)).F_This_, ((C_E_op)(X_Operations.get_obj(B_0).Obj)).F_This_pass_.Obj);
								((C_Expr)(LOC_arg2.Obj.write)).F_Items_.Add(LOC_arg1);
								((C_Expr)(LOC_arg2.Obj.write)).F_Items_.Add(X_Operands.get_obj(B_0 + 1));
								((C_Expr)(LOC_arg2.Obj.write)).F_At_line = ((C_Expr)(LOC_arg1.Obj)).F_At_line;
								((C_Expr)(LOC_arg2.Obj.write)).F_At_pos = ((C_Expr)(LOC_arg1.Obj)).F_At_pos;
							}
							else
							{
								// Without F_Fun_, the result is an operation-1 node with F_Arg1_,
								// F_Arg2_ and the operator's F_Sign. It takes its line and
								// position from the left operand.
								AL4.AL4_object.Object_assign_hard(ref LOC_arg2, C_Expr.New().Owned_by(THIS.hard_link).Obj);
								((C_Expr)(LOC_arg2.Obj.write)).F_Operation = 1;
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(LOC_arg2.Obj.write)).F_Arg1_, LOC_arg1.Obj);
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(LOC_arg2.Obj.write)).F_Arg2_, X_Operands.get_obj(B_0 + 1).Obj);
								((C_Expr)(LOC_arg2.Obj.write)).F_Sign = ((C_E_op)(X_Operations.get_obj(B_0).Obj)).F_Sign;
								((C_Expr)(LOC_arg2.Obj.write)).F_At_line = ((C_Expr)(LOC_arg1.Obj)).F_At_line;
								((C_Expr)(LOC_arg2.Obj.write)).F_At_pos = ((C_Expr)(LOC_arg1.Obj)).F_At_pos;
							}
							// Checking runs before F_Arg1_ and F_Arg2_ are read back below, so the
							// substring test sees the node as M_check_operation left it.
							THIS.Do.M_check_operation(LOC_arg2);
							AL4.AL4_object.Object_assign_hard(ref LOC_p_var, ((C_Expr)(LOC_arg2.Obj)).F_Arg1_.Obj);
							AL4.AL4_object.Object_assign_hard(ref LOC_p_op, ((C_Expr)(LOC_arg2.Obj)).F_Arg2_.Obj);
							LOC_is_comparing = false;
							// The left argument qualifies for the substring rewrite when it is
							// operation 6 with type kind 3, is not an array and has an F_Arg3_.
							// Otherwise the right argument gets the same test.
							if (((C_Expr)(LOC_p_var.Obj)).F_Operation == 6)
							{
								LOC_comparing_expr = ((C_Type)(((C_Expr)(LOC_p_var.Obj)).Do.M_Type_expr().Obj)).F_Kind == 3;
								LOC_comparing_expr = LOC_comparing_expr && !((C_Expr)(LOC_p_var.Obj)).Do.M_Is_array();
								LOC_comparing_expr = LOC_comparing_expr && !AL4.AL4_system.Is_none(((C_Expr)(LOC_p_var.Obj)).F_Arg3_);
								if (LOC_comparing_expr)
								{
									THIS.Do.M_optimize_comparing_substring(LOC_arg2);
									LOC_is_comparing = true;
								}
							}
							if (!LOC_is_comparing)
							{
								LOC_comparing_expr = !((C_Expr)(LOC_p_op.Obj)).Do.M_Is_array();
								LOC_comparing_expr = LOC_comparing_expr && ((C_Expr)(LOC_p_op.Obj)).F_Operation == 6;
								LOC_comparing_expr = LOC_comparing_expr && ((C_Type)(((C_Expr)(LOC_p_op.Obj)).Do.M_Type_expr().Obj)).F_Kind == 3;
								LOC_comparing_expr = LOC_comparing_expr && !AL4.AL4_system.Is_none(((C_Expr)(LOC_p_op.Obj)).F_Arg3_);
								if (LOC_comparing_expr)
								{
									THIS.Do.M_optimize_comparing_substring(LOC_arg2);
								}
							}
							// The new node replaces operand B_0, and the used operand and
							// operation are deleted, while B_0 is not advanced. Example: operands
							// [a,b,c] with ops [op1,op2], both qualifying, give [(a op1 b), c]
							// with [op2], then [((a op1 b) op2 c)].
							X_Operands.set_obj(B_0, LOC_arg2);
							X_Operands.Delete(B_0 + 1);
							X_Operations.Delete(B_0);
							A = true;
							// A sign-21 node becomes a list. Both arguments move into F_Items_,
							// and the following sign-21 operations are absorbed into the same
							// node.
							if (((C_Expr)(LOC_arg2.Obj)).F_Sign == 21)
							{
								((C_Expr)(LOC_arg2.Obj.write)).F_Items_.Add(((C_Expr)(LOC_arg2.Obj)).F_Arg1_);
								((C_Expr)(LOC_arg2.Obj.write)).F_Items_.Add(((C_Expr)(LOC_arg2.Obj)).F_Arg2_);
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(LOC_arg2.Obj.write)).F_Arg1_, C_Expr.NoneObj_C_Expr.hard_link.Obj);
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(LOC_arg2.Obj.write)).F_Arg2_, C_Expr.NoneObj_C_Expr.hard_link.Obj);
								// The operand count minus B_0+1 equals the number of operations
								// left after B_0, so X_Operations.get_obj(B_0) exists on every
								// pass.
								LOC_i = B_0 + 1;
								int LOC_operands_end = X_Operands.Count;
								for (; LOC_i < LOC_operands_end; LOC_i++)
								{
									if (--AL4.AL4_system.global_activity_counter < 0)
									{
										AL4.AL4_system.check_long_operation();
									}
									// The first operation that is not sign 21 ends the whole
									// method, so later operations wait for another call.
									if (((C_E_op)(X_Operations.get_obj(B_0).Obj)).F_Sign != 21)
									{
										return A;
									}
									// Each absorbed operand must have type kind 3 and not be an
									// array, or else an error is reported unless F_Ignore_errors
									// is set.
									LOC_is_comparing = ((C_Type)(((C_Expr)(X_Operands.get_obj(B_0 + 1).Obj)).Do.M_Type_expr().Obj)).F_Kind == 3;
									LOC_is_comparing = LOC_is_comparing && !((C_Expr)(X_Operands.get_obj(B_0 + 1).Obj)).Do.M_Is_array();
									if (!LOC_is_comparing)
									{
										if (!((C_Parser)(THIS.hard_link.Obj)).F_Ignore_errors)
										{
											// F_Pos is moved to the offending operand so that
											// M_Err and M_Next20 point there. The finally block
											// restores it even if M_Err throws.
											int pos__ = ((C_Parser)(THIS.hard_link.Obj)).F_Pos;
											try
											{
												((C_Parser)(THIS.hard_link.Obj.write)).F_Pos = ((C_Expr)(X_Operands.get_obj(B_0 + 1).Obj)).F_At_pos;
												THIS.Do.M_Err(AL4.AL4_system.Localize_str[C_Parser.First_localize_item_C_Parser + (9)] + ": " + THIS.Do.M_Next20());
											}
											finally
											{
												((C_Parser)(THIS.hard_link.Obj.write)).F_Pos = pos__;
											}
										}
									}
									// Operation-11 operands whose variable's F_Str_c equals "" are
									// dropped from the list. They are still deleted from
									// X_Operands below.
									if (((C_Expr)(X_Operands.get_obj(B_0 + 1).Obj)).F_Operation != 11 || !"".Equals(((C_Var)(((C_Expr)(X_Operands.get_obj(B_0 + 1).Obj)).F_Var_arg.Obj)).F_Str_c))
									{
										((C_Expr)(LOC_arg2.Obj.write)).F_Items_.Add(X_Operands.get_obj(B_0 + 1));
									}
									X_Operands.Delete(B_0 + 1);
									X_Operations.Delete(B_0);
								}
								// If the list ends up empty, the node turns into an operation-11
								// constant. It holds a new STR variable with empty F_Str_c and
								// line -1, typed with the compiler's F_TYPE_STR and built with
								// CONSTRUCT.
								if (((C_Expr)(LOC_arg2.Obj)).F_Items_.Count == 0)
								{
									((C_Expr)(LOC_arg2.Obj.write)).F_Operation = 11;
									AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(LOC_arg2.Obj.write)).F_Var_arg, C_Var.New().Obj);
									((C_Var)(((C_Expr)(LOC_arg2.Obj)).F_Var_arg.Obj.write)).F_Is_const = true;
									((C_Var)(((C_Expr)(LOC_arg2.Obj)).F_Var_arg.Obj.write)).F_Type_n = "STR";
									AL4.AL4_object.Object_assign_weak(ref ((C_Var)(((C_Expr)(LOC_arg2.Obj)).F_Var_arg.Obj.write)).F_Type_, (((C_Compiler)(AL4.AL4_system.As_obj(((C_Parser)(THIS.hard_link.Obj)).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj)).F_TYPE_STR.Obj));
									((C_Var)(((C_Expr)(LOC_arg2.Obj)).F_Var_arg.Obj.write)).F_Str_c = "";
									((C_Var)(((C_Expr)(LOC_arg2.Obj)).F_Var_arg.Obj.write)).F_Line = -1;
									((C_Var)(((C_Expr)(LOC_arg2.Obj)).F_Var_arg.Obj)).Do.CONSTRUCT();
								}
							}
						}
					}
					return A;
			} catch (System.OutOfMemoryException LOC_exc) { AL4.AL4_system.Any_exception(LOC_exc); if (AL4.AL4_system.Recursion_counter > 1) throw; return false; } finally
			{
				// Every local taken with Object_assign_hard is released here on every exit path.
				// An OutOfMemoryException is reported and rethrown only when Recursion_counter is
				// above 1.
				LOC_OP_note.Ref_dec_hard();
				LOC_arg1.Ref_dec_hard();
				LOC_arg2.Ref_dec_hard();
				LOC_p_var.Ref_dec_hard();
				LOC_p_op.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Rewrites comparison node X_C in place so that its F_Arg1_ becomes a system-function
		/// call. Its F_Arg2_ becomes an operation-11 expression holding the compiler's F_N0_c. New
		/// nodes are owned by X_C.
		/// </summary>
		public virtual void M_optimize_comparing_substring(AL4.Ref_obj X_C)
		{
			AL4.Ref_obj LOC_a1 = C_Expr.NoneObj_C_Expr.hard_link;
			AL4.Ref_obj LOC_a2 = C_Expr.NoneObj_C_Expr.hard_link;
			bool LOC_lf = false;
			bool LOC_rg = false;
			AL4.Ref_obj LOC_rep = C_Expr.NoneObj_C_Expr.hard_link;
			try
			{
					// Signs outside this six-value set leave X_C untouched.
					if (!AL4.AL4_system.ArrayContains(new byte[]{12, 15, 13, 16, 11, 14}, ((C_Expr)(X_C.Obj)).F_Sign))
					{
						return;
					}
					AL4.AL4_object.Object_assign_hard(ref LOC_a1, ((C_Expr)(X_C.Obj)).F_Arg1_.Obj);
					AL4.AL4_object.Object_assign_hard(ref LOC_a2, ((C_Expr)(X_C.Obj)).F_Arg2_.Obj);
					// A side counts as a substring only if it is operation 6 and its own F_Arg1_
					// is not an array.
					LOC_lf = ((C_Expr)(LOC_a1.Obj)).F_Operation == 6 && !((C_Expr)(((C_Expr)(LOC_a1.Obj)).F_Arg1_.Obj)).Do.M_Is_array();
					LOC_rg = ((C_Expr)(LOC_a2.Obj)).F_Operation == 6 && !((C_Expr)(((C_Expr)(LOC_a2.Obj)).F_Arg1_.Obj)).Do.M_Is_array();
					if (LOC_lf)
					{
						if (LOC_rg)
						{
							// With both sides as substrings, F_SYSFUN_Compare_substrings gets the
							// two sources, then the first side's F_Arg2_ and its M_ensure_2nd
							// result, then the same pair for the second side. F_Sign is kept.
							AL4.AL4_object.Object_assign_hard(ref LOC_rep, C_Expr.New().Owned_by(X_C).Obj);
							((C_Expr)(LOC_rep.Obj.write)).F_Operation = 4;
							((C_Expr)(LOC_rep.Obj.write)).F_At_line = ((C_Expr)(LOC_a1.Obj)).F_At_line;
							((C_Expr)(LOC_rep.Obj.write)).F_At_pos = ((C_Expr)(LOC_a1.Obj)).F_At_pos;
							AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(LOC_rep.Obj.write)).F_Fun_, (((C_Compiler)(AL4.AL4_system.As_obj(((C_Parser)(THIS.hard_link.Obj)).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj)).F_SYSFUN_Compare_substrings.Obj));
							((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(((C_Expr)(LOC_a1.Obj)).F_Arg1_);
							((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(((C_Expr)(LOC_a2.Obj)).F_Arg1_);
							((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(((C_Expr)(LOC_a1.Obj)).F_Arg2_);
							((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(C_Parser.M_ensure_2nd(((C_Expr)(LOC_a1.Obj)).F_Arg3_, ((C_Expr)(LOC_a1.Obj)).F_Arg2_));
							((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(((C_Expr)(LOC_a2.Obj)).F_Arg2_);
							((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(C_Parser.M_ensure_2nd(((C_Expr)(LOC_a2.Obj)).F_Arg3_, ((C_Expr)(LOC_a2.Obj)).F_Arg2_));
							AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(X_C.Obj.write)).F_Arg1_, LOC_rep.Obj);
							AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(X_C.Obj.write)).F_Arg2_, C_Expr.New().Owned_by(X_C).Obj);
							((C_Expr)(((C_Expr)(X_C.Obj)).F_Arg2_.Obj.write)).F_Operation = 11;
							AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Expr)(X_C.Obj)).F_Arg2_.Obj.write)).F_Var_arg, (((C_Compiler)(AL4.AL4_system.As_obj(((C_Parser)(THIS.hard_link.Obj)).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj)).F_N0_c.Obj));
							return;
						}
					}
					// With only the left side a substring, F_SYSFUN_Compare_substr1 gets its three
					// arguments followed by the whole right expression, and F_Sign is kept.
					if (LOC_lf)
					{
						AL4.AL4_object.Object_assign_hard(ref LOC_rep, C_Expr.New().Owned_by(X_C).Obj);
						((C_Expr)(LOC_rep.Obj.write)).F_Operation = 4;
						((C_Expr)(LOC_rep.Obj.write)).F_At_line = ((C_Expr)(LOC_a1.Obj)).F_At_line;
						((C_Expr)(LOC_rep.Obj.write)).F_At_pos = ((C_Expr)(LOC_a1.Obj)).F_At_pos;
						AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(LOC_rep.Obj.write)).F_Fun_, (((C_Compiler)(AL4.AL4_system.As_obj(((C_Parser)(THIS.hard_link.Obj)).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj)).F_SYSFUN_Compare_substr1.Obj));
						((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(((C_Expr)(LOC_a1.Obj)).F_Arg1_);
						((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(((C_Expr)(LOC_a1.Obj)).F_Arg2_);
						((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(((C_Expr)(LOC_a1.Obj)).F_Arg3_);
						((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(LOC_a2);
						AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(X_C.Obj.write)).F_Arg1_, LOC_rep.Obj);
						AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(X_C.Obj.write)).F_Arg2_, C_Expr.New().Owned_by(X_C).Obj);
						((C_Expr)(((C_Expr)(X_C.Obj)).F_Arg2_.Obj.write)).F_Operation = 11;
						AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Expr)(X_C.Obj)).F_Arg2_.Obj.write)).F_Var_arg, (((C_Compiler)(AL4.AL4_system.As_obj(((C_Parser)(THIS.hard_link.Obj)).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj)).F_N0_c.Obj));
						return;
					}
					// This path runs whenever the left side fails the test, and the right side is
					// not checked again. Its three arguments come first and the left expression
					// last, so the operands are swapped.
					AL4.AL4_object.Object_assign_hard(ref LOC_rep, C_Expr.New().Owned_by(X_C).Obj);
					((C_Expr)(LOC_rep.Obj.write)).F_Operation = 4;
					((C_Expr)(LOC_rep.Obj.write)).F_At_line = ((C_Expr)(LOC_a1.Obj)).F_At_line;
					((C_Expr)(LOC_rep.Obj.write)).F_At_pos = ((C_Expr)(LOC_a1.Obj)).F_At_pos;
					AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(LOC_rep.Obj.write)).F_Fun_, (((C_Compiler)(AL4.AL4_system.As_obj(((C_Parser)(THIS.hard_link.Obj)).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj)).F_SYSFUN_Compare_substr1.Obj));
					((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(((C_Expr)(LOC_a2.Obj)).F_Arg1_);
					((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(((C_Expr)(LOC_a2.Obj)).F_Arg2_);
					((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(((C_Expr)(LOC_a2.Obj)).F_Arg3_);
					((C_Expr)(LOC_rep.Obj.write)).F_Items_.Add(LOC_a1);
					int LOC_i = -1;
					string LOC_sign_name = C_Expr.Names_E_bin[(int)(((C_Expr)(X_C.Obj)).F_Sign)];
					// Appending char 0 makes index 0 valid even for an empty name. Only names that
					// start with a quote are compared.
					char LOC_sign_first = string.Concat(LOC_sign_name, ((char)(0)))[0];
					if (LOC_sign_first == '\'') {
						if (LOC_sign_name == "'LESS'") {
							LOC_i = 0;
						} else if (LOC_sign_name == "'GREATER'") {
							LOC_i = 1;
						} else if (LOC_sign_name == "'LESS_OR_EQ'") {
							LOC_i = 2;
						} else if (LOC_sign_name == "'GREATER_OR_EQ'") {
							LOC_i = 3;
						}
					}
					// Because the operands were swapped, the sign is replaced: 'LESS' becomes 13,
					// 'GREATER' 12, 'LESS_OR_EQ' 16 and 'GREATER_OR_EQ' 15. Any other sign leaves
					// LOC_i at -1 and is kept.
					switch (LOC_i) {
						case 0:
						((C_Expr)(X_C.Obj.write)).F_Sign = 13;
						break;
						case 1:
						((C_Expr)(X_C.Obj.write)).F_Sign = 12;
						break;
						case 2:
						((C_Expr)(X_C.Obj.write)).F_Sign = 16;
						break;
						case 3:
						((C_Expr)(X_C.Obj.write)).F_Sign = 15;
						break;
					}
					AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(X_C.Obj.write)).F_Arg1_, LOC_rep.Obj);
					AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(X_C.Obj.write)).F_Arg2_, C_Expr.New().Owned_by(X_C).Obj);
					((C_Expr)(((C_Expr)(X_C.Obj)).F_Arg2_.Obj.write)).F_Operation = 11;
					AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Expr)(X_C.Obj)).F_Arg2_.Obj.write)).F_Var_arg, (((C_Compiler)(AL4.AL4_system.As_obj(((C_Parser)(THIS.hard_link.Obj)).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj)).F_N0_c.Obj));
			} catch (System.OutOfMemoryException LOC_exc) { AL4.AL4_system.Any_exception(LOC_exc); if (AL4.AL4_system.Recursion_counter > 1) throw; return;} finally
			{
				LOC_a1.Ref_dec_hard();
				LOC_a2.Ref_dec_hard();
				LOC_rep.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Reports the parser's F_Case_insensitive setting. It counts toward the shared recursion
		/// limit and throws TooDeepRecursionException once Recursion_counter exceeds
		/// Max_recursion_deep.
		/// </summary>
		public override bool M_Any_case()
		{
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			AL4.AL4_system.Recursion_counter++;
			bool A = false;
			try
			{
					A = ((C_Parser)(THIS.hard_link.Obj)).F_Case_insensitive;
					return A;
			} catch (AL4.TooDeepRecursionException LOC_exc) { AL4.AL4_system.Any_exception(LOC_exc); if (AL4.AL4_system.Recursion_counter > 1) throw; return false;} finally
			{
				AL4.AL4_system.Recursion_counter--;
			}
		}
		/// <summary>
		/// After skipping spaces, this returns false at once if M_Next_symbol rejects X_Token.
		/// Otherwise the identifier read by M_Ident must equal X_Token exactly, with an ordinal,
		/// case-sensitive comparison.
		/// </summary>
		public virtual bool M_token(string X_Token)
		{
			bool A = false;
			int LOC_old_pos = 0;
			THIS.Do.M_Skip_sp();
			if (!THIS.Do.M_Next_symbol(X_Token))
			{
				return A;
			}
			// The position saved here is after the skipped spaces. On a mismatch the identifier is
			// un-read, but the spaces stay consumed.
			LOC_old_pos = ((C_Parser)(THIS.hard_link.Obj)).F_Pos;
			if (X_Token.Equals((THIS.Do.M_Ident())))
			{
				A = true;
				return A;
			}
			((C_Text_parser)(THIS.hard_link.Obj.write)).F_Pos = LOC_old_pos;
			return A;
		}
		/// <summary>
		/// Lookahead form of M_token: it returns the same result but leaves F_Pos just past the
		/// leading spaces, even on a match.
		/// </summary>
		public virtual bool M_Next_token(string X_Token)
		{
			bool A = false;
			THIS.Do.M_Skip_sp();
			// The position is saved after M_Skip_sp, and the finally block restores it even if
			// M_token throws.
			int LOC_stored_pos = ((C_Parser)(THIS.hard_link.Obj)).F_Pos;
			try
			{
				A = THIS.Do.M_token(X_Token);
			}
			finally
			{
				((C_Parser)(THIS.hard_link.Obj.write)).F_Pos = LOC_stored_pos;
			}
			return A;
		}
	}
}
