/*
 * Copies a function's statement tree into another statement list for inlining, checks that the
 * functions called from a statement tree belong to classes the current class imports, reports
 * whether the function has side effects, and collects local variable names similar to a given
 * name. The copier walks each statement and builds a new assignment, for or case statement tied to
 * this function and its current level. It deep-copies the statement's expressions with M_Copy_expr
 * and recurses into nested blocks, and M_copy_before_assign_statements sends expression-attached
 * statements back through the same copier. The copier and the import checks share the global
 * recursion counter, and only the outermost frame swallows a depth error. Copy failure travels
 * through the function's F_failed_copy_expr flag, which each copier call clears on entry, so
 * callers that recurse must restore it.
 */
using AL4;

namespace AL4_project
{
	public partial class Methods_C_Fun : Methods_AL4_object
	{
		/// <summary>
		/// Appends to X_Dest a copy of each statement in X_Source and returns true only if
		/// F_failed_copy_expr is still false at the end. New statements first take X_Line and later
		/// the source statement's own line, and they get a longer inline index. F_Keep_statements
		/// holds each new statement.
		/// </summary>
		public virtual bool M_obtain_inlined_function_statements(
			ArrayObjHard X_Dest,
			ArrayObjHard X_Source,
			long X_Line)
		{
			// The throw comes before the increment and outside the try, so the finally never
			// decrements for a call that never counted itself.
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			bool M_obtain_inlined_function_statements_result = false;
			// Every local starts as a none object, so the finally can release all of them without
			// checks.
			Ref_obj s = C_Statement.NoneObj_C_Statement.hard_link;
			Ref_obj s_new = C_Statement.NoneObj_C_Statement.hard_link;
			Ref_obj m_st1 = C_Assign.NoneObj_C_Assign.hard_link;
			Ref_obj m_st2 = C_Assign.NoneObj_C_Assign.hard_link;
			Ref_obj m_st3 = C_Assign.NoneObj_C_Assign.hard_link;
			Ref_obj m_for = C_For.NoneObj_C_For.hard_link;
			Ref_obj m_case = C_Case.NoneObj_C_Case.hard_link;
			Ref_obj v = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = false;
				int limit = X_Source.Count;
				int ib = 0;
				while (ib != limit)
				{
					AL4_object.Object_assign_hard(ref s, X_Source.get_obj(ib).Obj);
					// The shared activity counter drops by one on each loop step, and
					// check_long_operation runs once it goes below zero.
					if (AL4_system.global_activity_counter-- < 0)
						AL4_system.check_long_operation();
					// Reset to the none statement on each pass, so a source statement of no
					// handled kind leaves s_new as none and leads to the error at the end of the
					// pass.
					AL4_object.Object_assign_hard(ref s_new, C_Statement.NoneObj_C_Statement.hard_link.Obj);
					if (AL4_system.Is_none(AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link)) == false)
					{
						AL4_object.Object_assign_hard(ref m_st1, AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link).Obj);
						AL4_object.Object_assign_hard(ref m_st2, C_Assign.New().Obj);
						((C_Assign)m_st2.Obj.write).F_Line = X_Line;
						((C_Assign)m_st2.Obj.write).F_Pos = 0;
						((C_Assign)m_st2.Obj.write).F_Work = ((C_Statement)s.Obj).F_Work;
						AL4_object.Object_assign_weak(ref ((C_Assign)m_st2.Obj.write).F_Function_, THIS.hard_link.Obj);
						((C_Assign)m_st2.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
						((C_Statement)m_st2.Obj).Do.CONSTRUCT();
						((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(m_st2);
						// An assignment to the callee's RESULT variable is redirected to a copy of
						// this function's F_actual_result; any other destination is copied as it
						// stands.
						if ("RESULT".Equals(((C_Var)((C_Expr)((C_Assign)m_st1.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Final_name))
						{
							AL4_object.Object_assign_hard(ref ((C_Assign)m_st2.Obj.write).F_Dest, THIS.Do.M_Copy_expr(((C_Fun)THIS.hard_link.Obj).F_actual_result).Obj);
							((C_Assign)m_st2.Obj).F_Dest.Ref_dec_hard();
						}
						else
						{
							AL4_object.Object_assign_hard(ref ((C_Assign)m_st2.Obj.write).F_Dest, THIS.Do.M_Copy_expr(((C_Assign)m_st1.Obj).F_Dest).Obj);
							((C_Assign)m_st2.Obj).F_Dest.Ref_dec_hard();
						}
						// The statement is dropped, with nothing added to X_Dest and its block
						// never visited, when its copied destination is none or the compiler's
						// F_NONE_c variable, its F_Work is 0, and the source expression's
						// operation code is 5, 7 or 11. m_st2 has already been added to
						// F_Keep_statements even then.
						if (((AL4_system.Is_none(((C_Assign)m_st2.Obj).F_Dest) ||
							((C_Expr)((C_Assign)m_st2.Obj).F_Dest.Obj).F_Var_arg.Obj ==
							((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj) &&
							((C_Statement)s.Obj).F_Work == 0) &&
							AL4_system.ArrayContains(new byte[3]{5,
							7,
							11},
							((C_Expr)((C_Assign)m_st1.Obj).F_Source.Obj).F_Operation))
						{
							ib++;
							continue;
						}
						else
						{
							// Each copied expression is assigned hard and then loses one hard
							// reference, which pairs with the reference the new copy came with.
							AL4_object.Object_assign_hard(ref ((C_Assign)m_st2.Obj.write).F_Source, THIS.Do.M_Copy_expr(((C_Assign)m_st1.Obj).F_Source).Obj);
							((C_Assign)m_st2.Obj).F_Source.Ref_dec_hard();
							if (AL4_system.Is_none(((C_Assign)m_st1.Obj).F_Back_) == false)
							{
								AL4_object.Object_assign_hard(ref m_st3, C_Assign.New().Obj);
								((C_Assign)m_st3.Obj.write).F_Line = 0;
								((C_Assign)m_st3.Obj.write).F_Pos = 0;
								AL4_object.Object_assign_weak(ref ((C_Assign)m_st3.Obj.write).F_Function_, THIS.hard_link.Obj);
								((C_Assign)m_st3.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
								((C_Statement)m_st3.Obj).Do.CONSTRUCT();
								((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(m_st3);
								AL4_object.Object_assign_weak(ref ((C_Assign)m_st2.Obj.write).F_Back_, m_st3.Obj);
								AL4_object.Object_assign_hard(ref ((C_Assign)AL4_system.As_obj(((C_Assign)m_st2.Obj).F_Back_, C_Assign.NoneObj_C_Assign.hard_link).Obj.write).F_Dest,
									THIS.Do.M_Copy_expr(((C_Assign)AL4_system.As_obj(((C_Assign)AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest).Obj);
								((C_Assign)AL4_system.As_obj(((C_Assign)m_st2.Obj).F_Back_, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Ref_dec_hard();
								AL4_object.Object_assign_hard(ref ((C_Assign)AL4_system.As_obj(((C_Assign)m_st2.Obj).F_Back_, C_Assign.NoneObj_C_Assign.hard_link).Obj.write).F_Source,
									THIS.Do.M_Copy_expr(((C_Assign)AL4_system.As_obj(((C_Assign)AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source).Obj);
								((C_Assign)AL4_system.As_obj(((C_Assign)m_st2.Obj).F_Back_, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Ref_dec_hard();
							}
							// Statements attached to the source expression are copied onto the new
							// source expression through M_copy_before_assign_statements, which
							// calls back into this method; its failure shows only in
							// F_failed_copy_expr.
							if (((C_Expr)((C_Assign)m_st1.Obj).F_Source.Obj).F_Before_assign_.Count > 0)
							{
								THIS.Do.M_copy_before_assign_statements(((C_Assign)m_st2.Obj).F_Source, ((C_Assign)m_st1.Obj).F_Source);
							}
							AL4_object.Object_assign_hard(ref s_new, m_st2.Obj);
						}
					}
					// A for statement copy takes the loop flags as they are and copies the array
					// and both range expressions.
					if (AL4_system.Is_none(AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link)) == false)
					{
						AL4_object.Object_assign_hard(ref m_for, C_For.New().Obj);
						((C_For)m_for.Obj.write).F_Line = X_Line;
						((C_For)m_for.Obj.write).F_Pos = 0;
						((C_For)m_for.Obj.write).F_Work = ((C_Statement)s.Obj).F_Work;
						AL4_object.Object_assign_weak(ref ((C_For)m_for.Obj.write).F_Function_, THIS.hard_link.Obj);
						((C_For)m_for.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
						((C_For)m_for.Obj.write).F_Downto = ((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Downto;
						((C_For)m_for.Obj.write).F_Breaked = ((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Breaked;
						((C_For)m_for.Obj.write).F_Continued = ((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Continued;
						((C_For)m_for.Obj.write).F_Unroll = ((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Unroll;
						((C_For)m_for.Obj.write).F_Unroll_factor = ((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Unroll_factor;
						// F_Loop_ of the copy is whatever the source's F_Loop_ recorded in its
						// F_Corresponding_.
						AL4_object.Object_assign_weak(ref ((C_For)m_for.Obj.write).F_Loop_, ((C_For)((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Loop_.Obj).F_Corresponding_.Obj);
						((C_Statement)m_for.Obj).Do.CONSTRUCT();
						((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(m_for);
						// Recording the copy in the source's F_Corresponding_ lets statements in
						// its block, copied later by the recursion, reach it through their own
						// F_Loop_.
						AL4_object.Object_assign_weak(ref ((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj.write).F_Corresponding_, m_for.Obj);
						// The loop variable is not copied but mapped to its counterpart through
						// the variable's F_Corresponding_. If the source has a variable with no
						// counterpart, the parser reports an error and copying continues.
						if (AL4_system.Is_none(((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Var) == false)
						{
							AL4_object.Object_assign_hard(ref ((C_For)m_for.Obj.write).F_Var, ((C_Var)((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj).F_Corresponding_.Obj);
						}
						if ((AL4_system.Is_none(((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Var) ==
							false) && (AL4_system.Is_none(((C_For)m_for.Obj).F_Var) == true))
						{
							((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[385 + C_Fun.First_localize_item_C_Fun]);
						}
						AL4_object.Object_assign_hard(ref ((C_For)m_for.Obj.write).F_Array, THIS.Do.M_Copy_expr(((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Array).Obj);
						((C_For)m_for.Obj).F_Array.Ref_dec_hard();
						AL4_object.Object_assign_hard(ref ((C_For)m_for.Obj.write).F_Range1, THIS.Do.M_Copy_expr(((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Range1).Obj);
						((C_For)m_for.Obj).F_Range1.Ref_dec_hard();
						AL4_object.Object_assign_hard(ref ((C_For)m_for.Obj.write).F_Range2, THIS.Do.M_Copy_expr(((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Range2).Obj);
						((C_For)m_for.Obj).F_Range2.Ref_dec_hard();
						AL4_object.Object_assign_hard(ref s_new, m_for.Obj);
					}
					if (AL4_system.Is_none(AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link)) == false)
					{
						AL4_object.Object_assign_hard(ref m_case, C_Case.New().Obj);
						((C_Case)m_case.Obj.write).F_Line = 0;
						((C_Case)m_case.Obj.write).F_Pos = 0;
						((C_Case)m_case.Obj.write).F_Work = ((C_Statement)s.Obj).F_Work;
						((C_Case)m_case.Obj.write).F_Top_case = ((C_Case)AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link).Obj).F_Top_case;
						AL4_object.Object_assign_weak(ref ((C_Case)m_case.Obj.write).F_Function_, THIS.hard_link.Obj);
						((C_Case)m_case.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
						((C_Statement)m_case.Obj).Do.CONSTRUCT();
						((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(m_case);
						AL4_object.Object_assign_hard(ref ((C_Case)m_case.Obj.write).F_Condition, THIS.Do.M_Copy_expr(((C_Case)AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition).Obj);
						((C_Case)m_case.Obj).F_Condition.Ref_dec_hard();
						AL4_object.Object_assign_hard(ref ((C_Case)m_case.Obj.write).F_Range1, THIS.Do.M_Copy_expr(((C_Case)AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link).Obj).F_Range1).Obj);
						((C_Case)m_case.Obj).F_Range1.Ref_dec_hard();
						AL4_object.Object_assign_hard(ref ((C_Case)m_case.Obj.write).F_Range2, THIS.Do.M_Copy_expr(((C_Case)AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link).Obj).F_Range2).Obj);
						((C_Case)m_case.Obj).F_Range2.Ref_dec_hard();
						// The F_Values entries are added to the copy as the same objects, not as
						// copies, so both case statements share them.
						int limit4 = ((C_Case)AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.Count;
						int ia = 0;
						while (ia != limit4)
						{
							AL4_object.Object_assign_hard(ref v, ((C_Case)AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.get_obj(ia).Obj);
							if (AL4_system.global_activity_counter-- < 0)
								AL4_system.check_long_operation();
							((C_Case)m_case.Obj.write).F_Values.Add(v);
							ia++;
						}
						AL4_object.Object_assign_hard(ref s_new, m_case.Obj);
					}
					// The new statement is appended before its block is copied. Its line is then
					// taken from the source statement, replacing the X_Line set at construction.
					X_Dest.Add(s_new);
					((C_Statement)s_new.Obj.write).F_Line = ((C_Statement)s.Obj).F_Line;
					((C_Statement)s_new.Obj.write).F_Inline_index =
						((C_Statement)s.Obj).F_Inline_index + ("i" + AL4_system.Str((double)((C_Fun)THIS.hard_link.Obj).F_set_inline_index)) + "_";
					// The recursive call for the block clears F_failed_copy_expr on entry, so a
					// failure recorded earlier in this list would be lost; it is saved here and
					// set again afterwards.
					bool failed_before_block = ((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr;
					// Nested blocks are copied into the new statement's own F_Block_. A false
					// result ends this call with false at once and leaves X_Dest partly filled.
					if ((((C_Statement)s.Obj).F_Block_.Count > 0) &&
						(THIS.Do.M_obtain_inlined_function_statements(((C_Statement)s_new.Obj).F_Block_, ((C_Statement)s.Obj).F_Block_, X_Line) == false))
					{
						return M_obtain_inlined_function_statements_result;
					}
					if (failed_before_block)
					{
						((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
					}
					// Reached for a source statement that is not an assignment, for or case, after
					// the none statement has already been appended.
					if (AL4_system.Is_none(s_new))
					{
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[386 + C_Fun.First_localize_item_C_Fun]);
					}
					ib++;
				}
				M_obtain_inlined_function_statements_result = ((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr == false;
				return M_obtain_inlined_function_statements_result;
			}
			catch (System.OutOfMemoryException e1)
			{
				// Only the outermost frame, where the counter is still 1, swallows the error and
				// returns false; nested frames rethrow so the whole copy unwinds.
				AL4_system.Any_exception(e1);
				if (AL4_system.Recursion_counter > 1)
					throw;
				return false;
			}
			catch (TooDeepRecursionException e6)
			{
				AL4_system.Any_exception(e6);
				if (AL4_system.Recursion_counter > 1)
					throw;
				return false;
			}
			finally
			{
				// Runs on every exit, including early returns and rethrows, and releases the hard
				// reference each local holds.
				AL4_system.Recursion_counter--;
				s.Ref_dec_hard();
				s_new.Ref_dec_hard();
				m_st1.Ref_dec_hard();
				m_st2.Ref_dec_hard();
				m_st3.Ref_dec_hard();
				m_for.Ref_dec_hard();
				m_case.Ref_dec_hard();
				v.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Copies the F_Before_assign_ statements of expression X_Source into those of expression
		/// X_Dest. It returns nothing, so a caller learns of failure only through
		/// F_failed_copy_expr.
		/// </summary>
		public virtual void M_copy_before_assign_statements(
			Ref_obj X_Dest,
			Ref_obj X_Source)
		{
			Ref_obj s = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				int limit = ((C_Expr)X_Source.Obj).F_Before_assign_.Count;
				int ib = 0;
				while (ib != limit)
				{
					AL4_object.Object_assign_hard(ref s, ((C_Expr)X_Source.Obj).F_Before_assign_.get_obj(ib).Obj);
					if (AL4_system.global_activity_counter-- < 0)
						AL4_system.check_long_operation();
					// The whole list is copied once, on the first pass, with the first statement's
					// line; an empty list does nothing.
					if (ib == 0 && THIS.Do.M_obtain_inlined_function_statements(((C_Expr)X_Dest.Obj).F_Before_assign_, ((C_Expr)X_Source.Obj).F_Before_assign_, ((C_Statement)s.Obj).F_Line) == false)
					{
						return;
					}
					if (((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr)
					{
						return;
					}
					ib++;
				}
			}
			finally
			{
				s.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Returns true when every expression in the statements of X_B and their nested blocks
		/// passes M_all_expr_in_import, and an empty list gives true. An assignment checks its
		/// source and then its destination, a case its condition, ranges and F_Formatted, and a for
		/// loop its array and ranges. The &amp;&amp; chain skips the remaining checks once one
		/// fails.
		/// </summary>
		public virtual bool M_all_called_functions_in_import(ArrayObjHard X_B)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			bool M_all_called_functions_in_import_result = false;
			Ref_obj s = C_Statement.NoneObj_C_Statement.hard_link;
			Ref_obj m_st1 = C_Assign.NoneObj_C_Assign.hard_link;
			Ref_obj m_case = C_Case.NoneObj_C_Case.hard_link;
			Ref_obj m_for = C_For.NoneObj_C_For.hard_link;
			try
			{
				int limit = X_B.Count;
				int ib = 0;
				while (ib != limit)
				{
					AL4_object.Object_assign_hard(ref s, X_B.get_obj(ib).Obj);
					if (AL4_system.global_activity_counter-- < 0)
						AL4_system.check_long_operation();
					if (AL4_system.Is_none(AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link)) == false)
					{
						AL4_object.Object_assign_hard(ref m_st1, AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link).Obj);
						M_all_called_functions_in_import_result =
							THIS.Do.M_all_expr_in_import(((C_Assign)m_st1.Obj).F_Source);
						M_all_called_functions_in_import_result =
							((M_all_called_functions_in_import_result == true) &&
								THIS.Do.M_all_expr_in_import(((C_Assign)m_st1.Obj).F_Dest));
					}
					else if (AL4_system.Is_none(AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link)) == false)
					{
						AL4_object.Object_assign_hard(ref m_case, AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link).Obj);
						M_all_called_functions_in_import_result =
							THIS.Do.M_all_expr_in_import(((C_Case)m_case.Obj).F_Condition);
						M_all_called_functions_in_import_result =
							(M_all_called_functions_in_import_result == true) &&
							THIS.Do.M_all_expr_in_import(((C_Case)m_case.Obj).F_Range1);
						M_all_called_functions_in_import_result =
							(M_all_called_functions_in_import_result == true) &&
							THIS.Do.M_all_expr_in_import(((C_Case)m_case.Obj).F_Range2);
						M_all_called_functions_in_import_result =
							(M_all_called_functions_in_import_result == true) &&
							THIS.Do.M_all_expr_in_import(((C_Case)m_case.Obj).F_Formatted);
					}
					else if (AL4_system.Is_none(AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link)) == false)
					{
						AL4_object.Object_assign_hard(ref m_for, AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj);
						M_all_called_functions_in_import_result =
							THIS.Do.M_all_expr_in_import(((C_For)m_for.Obj).F_Array);
						M_all_called_functions_in_import_result =
							(M_all_called_functions_in_import_result == true) &&
							THIS.Do.M_all_expr_in_import(((C_For)m_for.Obj).F_Range1);
						M_all_called_functions_in_import_result =
							(M_all_called_functions_in_import_result == true) &&
							THIS.Do.M_all_expr_in_import(((C_For)m_for.Obj).F_Range2);
					}
					// The first failing statement ends the walk with false before its block is
					// visited.
					if (M_all_called_functions_in_import_result == false)
					{
						return M_all_called_functions_in_import_result;
					}
					// Nested blocks are checked by recursion after their statement's own
					// expressions have passed.
					if ((((C_Statement)s.Obj).F_Block_.Count > 0) &&
						(THIS.Do.M_all_called_functions_in_import(((C_Statement)s.Obj).F_Block_) == false))
					{
						M_all_called_functions_in_import_result = false;
						return M_all_called_functions_in_import_result;
					}
					ib++;
				}
				M_all_called_functions_in_import_result = true;
				return M_all_called_functions_in_import_result;
			}
			catch (TooDeepRecursionException e1)
			{
				// Same depth rule as the copier: nested frames rethrow and the outermost returns
				// false.
				AL4_system.Any_exception(e1);
				if (AL4_system.Recursion_counter > 1)
					throw;
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				s.Ref_dec_hard();
				m_st1.Ref_dec_hard();
				m_case.Ref_dec_hard();
				m_for.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Walks an expression tree depth-first through the three arguments, F_This_, F_Array_,
		/// F_Owned_ and then F_Items_, and treats a none expression as true. Only an expression
		/// with operation code 2 is checked against the imports: the class of its F_Fun_ must
		/// appear in F_Import_ of the compiler's current class, unless that function has no class.
		/// </summary>
		public virtual bool M_all_expr_in_import(Ref_obj X_E)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			bool M_all_expr_in_import_result = false;
			Ref_obj e = C_Expr.NoneObj_C_Expr.hard_link;
			try
			{
				if (AL4_system.Is_none(X_E) == true)
				{
					M_all_expr_in_import_result = true;
					return M_all_expr_in_import_result;
				}
				M_all_expr_in_import_result =
					THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_Arg1_);
				M_all_expr_in_import_result =
					((M_all_expr_in_import_result == true) &&
						THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_Arg2_));
				M_all_expr_in_import_result =
					((M_all_expr_in_import_result == true) &&
						THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_Arg3_));
				M_all_expr_in_import_result =
					((M_all_expr_in_import_result == true) &&
						THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_This_));
				M_all_expr_in_import_result =
					((M_all_expr_in_import_result == true) &&
						THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_Array_));
				M_all_expr_in_import_result =
					((M_all_expr_in_import_result == true) &&
						THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_Owned_));
				// Any failing child stops the walk before the items and the expression itself are
				// examined.
				if (M_all_expr_in_import_result == false)
				{
					return M_all_expr_in_import_result;
				}
				int limit = ((C_Expr)X_E.Obj).F_Items_.Count;
				int ib = 0;
				while (ib != limit)
				{
					AL4_object.Object_assign_hard(ref e, ((C_Expr)X_E.Obj).F_Items_.get_obj(ib).Obj);
					if (AL4_system.global_activity_counter-- < 0)
						AL4_system.check_long_operation();
					if (THIS.Do.M_all_expr_in_import(e) == false)
					{
						M_all_expr_in_import_result = false;
						return M_all_expr_in_import_result;
					}
					ib++;
				}
				// Every child has passed at this point, so any other operation code yields true.
				if (((C_Expr)X_E.Obj).F_Operation != 2)
				{
					return M_all_expr_in_import_result;
				}
				if (AL4_system.Is_none(((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).Do.M_Class()) == true)
				{
					return M_all_expr_in_import_result;
				}
				// IndexOf returns -1 for a class missing from the import list. That gives false,
				// and the false then travels up through every enclosing expression and statement.
				M_all_expr_in_import_result =
					(((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).F_Import_.IndexOf(((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).Do.M_Class()) >= 0);
				return M_all_expr_in_import_result;
			}
			catch (TooDeepRecursionException e1)
			{
				AL4_system.Any_exception(e1);
				if (AL4_system.Recursion_counter > 1)
					throw;
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				e.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Returns a cached true at once. Otherwise it asks the compiler to check this function's
		/// block and stores the answer in F_has_side_effects; a stored false is not relied on, so
		/// later calls check again.
		/// </summary>
		public virtual bool M_Has_side_effects()
		{
			bool M_Has_side_effects_result = false;
			// A call made while this function is already being checked, such as through a chain of
			// calls that leads back to it, returns false instead of recursing without end.
			if (((C_Fun)THIS.hard_link.Obj).F_checking_now)
			{
				return M_Has_side_effects_result;
			}
			// Because of the return above, prev_checking is always false here, so the finally
			// clears the flag on every exit, including a throw from the compiler check.
			bool prev_checking = ((C_Fun)THIS.hard_link.Obj).F_checking_now;
			try
			{
				((C_Fun)THIS.hard_link.Obj.write).F_checking_now = true;
				if (((C_Fun)THIS.hard_link.Obj).F_has_side_effects)
				{
					M_Has_side_effects_result = true;
					return M_Has_side_effects_result;
				}
				M_Has_side_effects_result = ((C_Compiler)((C_Type)THIS.Do.M_Class().Obj).Do.M_Compiler().Obj).Do.M_Check_expressions_for_side_effects(THIS.hard_link, ((C_Fun)THIS.hard_link.Obj).F_Block);
				((C_Fun)THIS.hard_link.Obj.write).F_has_side_effects = M_Has_side_effects_result;
			}
			finally
			{
				((C_Fun)THIS.hard_link.Obj.write).F_checking_now = prev_checking;
			}
			return M_Has_side_effects_result;
		}
		/// <summary>
		/// Adds to X_List the names of this function's local variables that the class judges
		/// similar to X_Base. Up to three passes allow F_Max_diff values of 1, 2 and then 3, and
		/// names already in X_List are skipped. The search stops after a pass that leaves more than
		/// one name in the list.
		/// </summary>
		public virtual void M_Find_similar(
			string X_Base,
			ArrayStr X_List)
		{
			long limit6 = 4;
			long i = 1;
			Ref_obj m_var = C_Var.NoneObj_C_Var.hard_link;
			string nm = "";
			try
			{
				try
				{
					while (i != limit6)
					{
						if (AL4_system.global_activity_counter-- < 0)
							AL4_system.check_long_operation();
						int limit = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count;
						int ib = 0;
						while (ib != limit)
						{
							AL4_object.Object_assign_hard(ref m_var, ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(ib).Obj);
							if (AL4_system.global_activity_counter-- < 0)
								AL4_system.check_long_operation();
							int limit2 = ((C_Var)m_var.Obj).F_Names.Count;
							int ic = 0;
							while (ic != limit2)
							{
								nm = ((C_Var)m_var.Obj).F_Names.get_str(ic);
								if (AL4_system.global_activity_counter-- < 0)
									AL4_system.check_long_operation();
								if (X_List.IndexOf(nm) < 0)
								{
									// F_Max_diff belongs to the class, so it is set only for this
									// one similarity check and restored in the finally, even if
									// the check throws.
									long prev_max_diff = ((C_Type)THIS.Do.M_Class().Obj).F_Max_diff;
									try
									{
										((C_Type)THIS.Do.M_Class().Obj.write).F_Max_diff = i;
										if (((C_Type)THIS.Do.M_Class().Obj).Do.M_Is_similar_to(nm, X_Base, true))
										{
											X_List.Add(nm);
										}
									}
									finally
									{
										((C_Type)THIS.Do.M_Class().Obj.write).F_Max_diff = prev_max_diff;
									}
								}
								ic++;
							}
							ib++;
						}
						// For example, a pass with F_Max_diff 1 that finds a single name leaves
						// the count at 1, so pass 2 runs with 2. If X_List already held two names
						// on entry, the method returns after the first pass.
						if (X_List.Count > 1)
						{
							return;
						}
						i++;
					}
				}
				catch (System.OutOfMemoryException e)
				{
					// When the shared counter shows an enclosing recursive call, the error is
					// rethrown; otherwise the search ends quietly. Either way the outer finally
					// still releases m_var.
					AL4_system.Any_exception(e);
					if (AL4_system.Recursion_counter > 1)
						throw;
					return;
				}
			}
			finally
			{
				m_var.Ref_dec_hard();
			}
		}
	}
}
