/*
 * Turns one assignment node, a C_Assign with F_Dest and F_Source expressions, into Pascal-style
 * target text such as "d := s;" or calls to Object_assign_hard, SetStrings or Zero_structure. The
 * form is chosen from the destination's operation code, the F_Kind of its type and the source's
 * operation. Subexpression text comes from M_gen_expr, M_gen_obj_expr and M_type_gen on the same
 * generator, and M_finish_assign_object's text is appended after most object assignments.
 * Generator fields act as shared state across these calls. F_is_left_side and
 * F_need_use_pass_through are set around destination generation and restored in finally blocks,
 * F_close_br counts a bracket that some generation left open so that it can be closed later, and
 * F_total_t numbers the temporaries. Each temporary is registered in the current function's locals
 * and declared through M_declare_local_var, and cleanup lines for some of them are queued in
 * F_post.
 */
using System;
using System.Numerics;
using nativeint = System.IntPtr;
using nativeuint = System.UIntPtr;
using NI = System.IntPtr;
using _PAL4_Thread_mutex_c = System.Object;

namespace AL4_project
{
	public partial class Methods_C_Generator : AL4.Methods_AL4_object
	{
		/// <summary>
		/// Returns the generated statement text for assignment X_A. It returns an empty string when
		/// the assignment is skipped, and also after an out-of-memory or too-deep-recursion failure
		/// in the outermost call.
		/// </summary>
		public virtual string M_generate_assign(AL4.Ref_obj X_A)
		{
			// Depth guard shared through AL4_system.Recursion_counter. The throw comes before the
			// increment, so a refused call leaves the counter unchanged, while each accepted call
			// is matched by the decrement in the outer finally.
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); }
			AL4.AL4_system.Recursion_counter++;
			// Result accumulates the emitted text, but several branches below rebuild it from
			// scratch and discard what was appended before.
			string Result = "";
			// The NoneObj placeholders let the outer finally release these locals unconditionally,
			// whichever branch filled them.
			AL4.Ref_obj X_t = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj X_ins_type = C_Type.NoneObj_C_Type.hard_link;
			string X_f_1 = "";
			AL4.Ref_obj X_src_type = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj X_pc = C_Generator.St_type_options.New();
			string X_type_ins = "";
			AL4.Ref_obj X_pc_2 = C_Generator.St_type_options.New();
			bool X_is_weak_assign = false;
			bool X_obj_assigned = false;
			AL4.Ref_obj X_obj_temp_var = C_Var.NoneObj_C_Var.hard_link;
			string X_dest_code = "";
			string X_src_code = "";
			// X_rehash_src is reused: first as the closing suffix of the Change_single_symbol
			// call, later to hold the finish text when the source is absent.
			string X_rehash_src = "";
			string X_xt_pat = "";
			string X_fpc_add_incref = "";
			try
			{
				// Emits nothing, outside test and debug runs, when the source's function carries
				// modifier flag 19 and that function's trap field points back at the same function
				// through F_Trap_add_.
				if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value == false && ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Debugging == false && ((C_Fun)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Fun_.Obj).F_Modifiers.get_bool(19) == true && ((C_Var)((C_Fun)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Fun_.Obj).F_Trap_field.Obj).F_Trap_add_.Obj == ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Fun_.Obj)
				{
					return (Result);
				}
				// F_need_use_pass_through is cleared for the whole generation and restored by the
				// finally near the end, so only the range-checked destination further down can
				// switch it on.
				bool X_OLD__f = ((C_Generator)THIS.hard_link.Obj).F_need_use_pass_through;
				try
				{
					((C_Generator)THIS.hard_link.Obj.write).F_need_use_pass_through = false;
					// X_t, the destination's type, drives most of the branch choices through
					// F_Kind; the outer finally releases it again.
					AL4.AL4_object.Object_assign_hard(ref X_t, ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj);
					X_t.Ref_dec_hard();
					// Destination present and not the compiler's NONE constant. The branches here
					// either return a complete statement or leave Result ending in the destination
					// text, plus " := ", for the shared source handling after the if chain.
					if (AL4.AL4_system.Is_none(((C_Assign)X_A.Obj).F_Dest) == false && ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj != ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj)
					{
						// Two nested operation-6 levels: the value is read with GetStrings, one
						// symbol is replaced by Change_single_symbol, and the result is written
						// back with SetStrings. With generated parts d (inner base), k (inner
						// argument), p (outer argument) and v (source), the line is
						// d.SetStrings(k, AL4.Change_single_symbol(d.GetStrings(k), p, v));
						if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation == 6 && ((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Operation == 6)
						{
							/*Debug: Assignment to data array*/
							Result += ((C_Generator)THIS.hard_link.Obj).F_spaces;
							Result += THIS.Do.M_gen_expr(((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg1_) + ".SetStrings(";
							Result += THIS.Do.M_gen_expr(((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg2_) + ", AL4.Change_single_symbol(";
							Result += THIS.Do.M_gen_expr(((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg1_);
							Result += ".GetStrings" + "(" + THIS.Do.M_gen_expr(((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg2_) +"), ";
							Result += THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg2_) + ", ";
							Result += THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source) + "));";
							return (Result);
						}
						// One operation-6 level on a kind-3 value whose base is not an array and
						// has no third argument: the base is reassigned as a whole, with one
						// symbol replaced through Change_single_symbol. Under FPC, a base not
						// named RESULT is written through Assign_string, which needs the extra
						// closing bracket kept in X_rehash_src.
						if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation == 6 && ((C_Type)X_t.Obj).F_Kind == 3 && ! ((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).Do.M_Is_array() && AL4.AL4_system.Is_none(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg3_) == true)
						{
							if (((C_Generator)THIS.hard_link.Obj).F_FPC && ("RESULT").Equals(((C_Var)((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Final_name) == false)
							{
								Result += ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_);
								Result += ".Assign_string(AL4.Change_single_symbol(";
								X_rehash_src = "));";
							}
							else
							{
								/*Debug: String assignment*/
								Result += ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_) + " := AL4.Change_single_symbol(";
								X_rehash_src = ");";
							}
							// The base is emitted a second time, as the first Change_single_symbol
							// argument, this time with F_is_left_side set. The finally restores
							// the saved value even on an exception, and the same save, set and
							// restore pattern recurs below.
							bool X_temp_if_var = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
							try
							{
								((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
								Result += THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_);
							}
							finally
							{
								((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = X_temp_if_var;
							}
							// Example without FPC, with base s, argument i and source c, where
							// both copies of the base generate as s: s :=
							// AL4.Change_single_symbol(s, i, c);
							Result = Result + (", ") + (THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg2_));
							Result += ", ";
							Result += THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source) + X_rehash_src;
							return (Result);
						}
						// Type of the destination's first argument. Only the operation-7 guard
						// just below reads it.
						AL4.AL4_object.Object_assign_hard(ref X_ins_type, ((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
						X_ins_type.Ref_dec_hard();
						// Operation 7 between kind-5 values whose container type has destructors:
						// the statement is prefixed by a guard that skips it when the container is
						// the NONE object. There is no return here, so the guard controls the
						// statement built by the following branches. A container text that already
						// ends in (Result) gets no .Obj suffix.
						if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation == 7 && ((C_Type)X_ins_type.Obj).F_Kind == 5 && ((C_Type)X_t.Obj).F_Kind == 5 && ((C_Type)X_ins_type.Obj).Do.M_Has_destructors())
						{
							X_f_1 = THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_);
							Result += ((C_Generator)THIS.hard_link.Obj).F_spaces;
							Result += "if not (" + X_f_1 + ")";
							if (C_String_functions.M_Ending(Result, "(Result)") == false)
							{
								Result = C_Generator.M_reduce_hardlink_obj (Result + ".Obj");
							}
							// The CR LF and four spaces put the guarded statement on the next
							// line, indented under the if.
							Result += (".Is_NONE_object then" + '\r' + '\n' + "    ");
						}
						// Operation-6 destination of kind 5. A non-zero F_close_br means the
						// destination's generation opened a call that still awaits its value. In
						// that case " := " is left out and ")" closes the call after the source,
						// and the counter is then reset to 0.
						if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation == 6 && ((C_Type)X_t.Obj).F_Kind == 5)
						{
							bool X_temp_if_var2 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
							try
							{
								((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
								Result += ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest);
							}
							finally
							{
								((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = X_temp_if_var2;
							}
							if (((C_Generator)THIS.hard_link.Obj).F_close_br == 0) {Result += " := ";}
							Result += ((C_Generator)THIS.hard_link.Obj).F_spaces;
							Result += THIS.Do.M_gen_obj_expr(((C_Assign)X_A.Obj).F_Source, X_t);
							if (((C_Generator)THIS.hard_link.Obj).F_close_br != 0) { Result += ")"; }
							Result += ";";
							((C_Generator)THIS.hard_link.Obj.write).F_close_br = 0;
							// Operation-2 sources get one explicit decrement on the destination,
							// weak or hard according to how the destination holds its reference.
							if (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation == 2 && ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_weak() == false)
							{
								Result += ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + ".Ref_dec_hard();";
							}
							if (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation == 2 && ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_weak())
							{
								Result += ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + ".Ref_dec_weak();";
							}
							Result += THIS.Do.M_finish_assign_object(X_A);
							return (Result);
						}
						// Non-array, non-operation-6 kind-6 destination whose type name starts
						// with 's'. Operation-11 sources become Zero_structure over Sizeof of the
						// type. Operation-8 sources are zeroed first and then get
						// M_gen_assignments on the destination text, computed once in X_dest_code.
						// Every path returns, so later kind-6 branches only see type names that do
						// not start with 's'.
						if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_array() == false && ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation != 6 && ((C_Type)X_t.Obj).F_Kind == 6 && ("s").Equals(AL4.AL4_system.Single_symbol(((C_Type)X_t.Obj).F_Final_name, 0)))
						{
							if (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation == 11)
							{
								Result += ((C_Generator)THIS.hard_link.Obj).F_spaces + "Zero_structure(" + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest);
								Result += ", Sizeof(" + ((C_Type)X_t.Obj).F_Final_name + "));";
							}
							else if (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation == 8)
							{
								X_dest_code = THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest);
								Result += ((C_Generator)THIS.hard_link.Obj).F_spaces + "Zero_structure(" + X_dest_code;
								Result += ", Sizeof(" + ((C_Type)X_t.Obj).F_Final_name + "));";
								Result = Result + (THIS.Do.M_gen_assignments(X_dest_code, ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Assignments_)) + (";");
							}
							else
							{
								Result = Result + (((C_Generator)THIS.hard_link.Obj).F_spaces) + (THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest));
								Result = Result + (" := ") + (THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source)) + (";");
							}
							return (Result);
						}
						// Kind-6 destinations whose type name does not start with 's' (the branch
						// above takes the others) and whose source has operation 2, 3 or 4 get a
						// plain := of the source's object form.
						if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_array() == false && ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation != 6 && AL4.AL4_system.ArrayContains(new byte[] {6}, ((C_Type)X_t.Obj).F_Kind) && AL4.AL4_system.ArrayContains(new byte[] {2, 3, 4}, ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation))
						{
							bool X_temp_if_var3 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
							try
							{
								((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
								Result = Result + (((C_Generator)THIS.hard_link.Obj).F_spaces) + (THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest)) + (" := ");
							}
							finally
							{
								((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = X_temp_if_var3;
							}
							Result = Result + (THIS.Do.M_gen_obj_expr(((C_Assign)X_A.Obj).F_Source, X_t)) + (";");
							Result += THIS.Do.M_finish_assign_object(X_A);
							return (Result);
						}
						// Remaining kind-5 and kind-6 destinations go through Object_assign_weak
						// or Object_assign_hard, according to how the destination holds its
						// reference. _noincref is added for operation-2 sources, when F_noincref
						// is set, or for kind 6. For example, a weak destination with an
						// operation-2 source gives Object_assign_weak_noincref(dest, src).
						if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_array() == false && ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation != 6 && AL4.AL4_system.ArrayContains(new byte[] {5, 6}, ((C_Type)X_t.Obj).F_Kind))
						{
							Result = Result + (((C_Generator)THIS.hard_link.Obj).F_spaces) + ("Object_assign_");
							if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_weak()) {Result += ("weak");} else {Result += ("hard");}
							if (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation == 2 || ((C_Generator)THIS.hard_link.Obj).F_noincref || ((C_Type)X_t.Obj).F_Kind == 6) {Result += ("_noincref");}
							bool X_temp_if_var4 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
							try
							{
								((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
								Result = Result + ("(") + (THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest));
							}
							finally
							{
								((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = X_temp_if_var4;
							}
							// The source is rendered with its own type here, not the
							// destination's, and its .Obj form is passed through
							// M_reduce_hardlink_obj.
							AL4.AL4_object.Object_assign_hard(ref X_src_type, ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj);
							X_src_type.Ref_dec_hard();
							Result = Result + (", ") + (C_Generator.M_reduce_hardlink_obj(THIS.Do.M_gen_obj_expr(((C_Assign)X_A.Obj).F_Source, X_src_type) + ".Obj")) + (");");
							Result += THIS.Do.M_finish_assign_object(X_A);
							return (Result);
						}
						// Left-side mode stays on for everything in this block, including the
						// nested saves below, until this finally restores X_temp_if_var5.
						bool X_temp_if_var5 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
						try
						{
							((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
							// Fixed destination receiving an operation-6 source with a third
							// argument: the old value is freed, then a new fixed array is built
							// from the source's base and from its second and third arguments. The
							// destination text is generated twice, once for each statement.
							if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_fixed() && ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation == 6 && AL4.AL4_system.Is_none(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg3_) == false)	//cas using 'out' fixed[2] array
							{
								Result += ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + ".Free;";
								Result = Result + (((C_Generator)THIS.hard_link.Obj).F_spaces) + (THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest)) + (" := ");
								// A base whose first name is DATA uses New_FixAStr_Array with the
								// base's address and the size from M_Provide_size_value.
								if (("DATA").Equals(((C_Var)((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Names.get_str(0)))	//if a T_fixed array[?]
								{
									Result = Result + ("New_FixAStr_Array(nil, @") + (THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg1_));
									Result += ", " + AL4.AL4_system.Str(((C_Var)((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg1_.Obj).F_Var_arg.Obj).Do.M_Provide_size_value());
									Result = Result + (", ") + (THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg2_));
									Result = Result + (", ") + (THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg3_)) + (");");
									return (Result);
								}
								// Otherwise the constructor name comes from M_type_gen with array
								// and fixed options set, prefixed with New_ and with any trailing
								// Hard removed.
								AL4.AL4_object.Object_assign_hard(ref X_pc, C_Generator.St_type_options.New().Obj);
								((C_Generator.St_type_options)X_pc.Obj.write).f_Array = true;
								((C_Generator.St_type_options)X_pc.Obj.write).f_Fixed = true;
								((C_Generator.St_type_options)X_pc.Obj.write).f_Weak = false;
								Result += C_String_functions.M_Remove_ending("New_" + THIS.Do.M_type_gen(X_t, X_pc), "Hard");
								// A fixed base whose type is kind 6 is passed as the address of
								// its first element together with F_Size_value. Any other base is
								// passed as it is.
								if (((C_Var)((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Is_fixed && ((C_Type)((C_Var)((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_In_type_.Obj).F_Kind == 6)
								{
									Result = Result + ("_Array(nil, @") + (THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg1_));
									Result = Result + ("[0],") + AL4.AL4_system.Str(((C_Var)((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Size_value);
								}
								else
								{
									Result = Result + ("(nil, ") + (THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg1_));
								}
								Result = Result + (", ") + (THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg2_));
								Result = Result + (", ") + (THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg3_)) + (");");
								return (Result);
							}
							// Array destination with a source that is not the NONE constant: the
							// destination variable is added to F_do_not_release before the plain
							// := is emitted.
							if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_array() && AL4.AL4_system.Is_none(((C_Assign)X_A.Obj).F_Source) == false && ("NONE").Equals(((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Constant_value) == false)
							{
								((C_Generator)THIS.hard_link.Obj.write).F_do_not_release.Add(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg);
								Result = Result + (((C_Generator)THIS.hard_link.Obj).F_spaces) + (THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest));
								Result = Result + (" := ") + (THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source)) + (";");
								return (Result);
							}
							// Array destination whose source is absent or the NONE constant: it is
							// emptied with Nullify if fixed, otherwise with Clear.
							if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_array())
							{
								if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_fixed())
								{
									Result = Result + (((C_Generator)THIS.hard_link.Obj).F_spaces) + (THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest)) + (".Nullify();");
								}
								else
								{
									Result = Result + (((C_Generator)THIS.hard_link.Obj).F_spaces) + (THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest)) + (".Clear();");
								}
								return (Result);
							}
							// Operation-6 destination on a fixed base whose type is kind 6 and
							// whose variable lacks modifier flag 3. For a positive size, the
							// statement is preceded by a range test: size 10 and index i give "if
							// Cardinal(i) < 10 then", and the unsigned cast makes negative indexes
							// fail as well. F_need_use_pass_through stays on only while the
							// destination below is generated.
							if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation == 6 && AL4.AL4_system.Is_none(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg3_) && ((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).Do.M_Is_fixed() && ((C_Type)((C_Var)((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_In_type_.Obj).F_Kind == 6 && ((C_Var)((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Modifier.get_bool(3) == false)
							{
								long X_size = ((C_Var)((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Var_arg.Obj).Do.M_Provide_size_value();
								if (X_size > 0)
								{
									Result = Result + ("if Cardinal(") + (THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg2_));
									Result = Result + (") < ") + AL4.AL4_system.Str(X_size) + (" then ");
									((C_Generator)THIS.hard_link.Obj.write).F_need_use_pass_through = true;
								}
							}
							bool X_temp_if_var6 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
							try
							{
								((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
								Result = Result + (((C_Generator)THIS.hard_link.Obj).F_spaces) + (THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest));
							}
							finally
							{
								((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = X_temp_if_var6;
							}
						}
						finally
						{
							((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = X_temp_if_var5;
						}
						((C_Generator)THIS.hard_link.Obj.write).F_need_use_pass_through = false;
						// With F_close_br set, the destination opened a call, so no := is written.
						// With no source at all, the statement is the destination text alone.
						if (((C_Generator)THIS.hard_link.Obj).F_close_br == 0 && AL4.AL4_system.Is_none(((C_Assign)X_A.Obj).F_Source) == false) {Result += " := ";}
					}
					else if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation == 11 && ("NONE").Equals(((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Constant_value) == true && AL4.AL4_system.Is_none(((C_Assign)X_A.Obj).F_Source) == false && ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation != 2)
					{
						AL4.AL4_object.Object_assign_hard(ref X_pc_2, C_Generator.St_type_options.New().Obj);
						((C_Generator.St_type_options)X_pc_2.Obj.write).f_Array = false;
						((C_Generator.St_type_options)X_pc_2.Obj.write).f_Fixed = false;
						((C_Generator.St_type_options)X_pc_2.Obj.write).f_Weak = false;
						X_xt_pat = "set_none_" + THIS.Do.M_type_gen(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr(), X_pc_2);
						if (AL4.AL4_system.ArrayContains(new byte[] {5, 6}, ((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj).F_Kind))
						{
							Result = Result + (((C_Generator)THIS.hard_link.Obj).F_spaces) + ("Object_assign_hard(set_none_obj, ");
							((C_Generator)THIS.hard_link.Obj.write).F_close_br = ((C_Generator)THIS.hard_link.Obj).F_close_br + 1;
						}
						else {Result = Result + (((C_Generator)THIS.hard_link.Obj).F_spaces) + (X_xt_pat) + (" := ");}
						// Marks this case, so that an operation-8 source below is first built into
						// a temporary.
						X_is_weak_assign = true;
					}
					else
					{
						// Any other destination (absent, or the compiler's NONE constant): only
						// the indentation is written, so the source text itself becomes the
						// statement.
						Result = Result + (((C_Generator)THIS.hard_link.Obj).F_spaces);
						X_obj_assigned = true;
					}
					if (AL4.AL4_system.Is_none(((C_Assign)X_A.Obj).F_Source) == false)
					{
						// The destination is saved here and restored in the finally. The temporary
						// path below swaps X_A's F_Dest for an expression naming the temporary, so
						// that M_finish_assign_object sees it, and the node is back in its old
						// state once this block exits.
						AL4.Ref_obj X_OLD_dest = C_Expr.NoneObj_C_Expr.hard_link;
						AL4.AL4_object.Object_assign_hard(ref X_OLD_dest, ((C_Assign)X_A.Obj).F_Dest.Obj);
						try
						{
							AL4.AL4_object.Object_assign_hard(ref X_obj_temp_var, C_Var.NoneObj_C_Var.hard_link.Obj);
							// Operation-8 source into the set_none target: a new local
							// temp_obj_paramN is created, with N the value of F_total_t after the
							// increment (4 becomes 5, giving temp_obj_param5). It takes the
							// source's type, is added to the current function's locals and is
							// declared as Ref_obj{NoneObjInit_<type name>}. Result is replaced by
							// "temp := ", and one open bracket is cancelled, which drops the
							// target text built above.
							if (X_is_weak_assign && ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation == 8)
							{
								((C_Generator)THIS.hard_link.Obj.write).F_total_t = ((C_Generator)THIS.hard_link.Obj).F_total_t + 1;
								AL4.AL4_object.Object_assign_hard(ref X_obj_temp_var, C_Var.New().Obj);
								((C_Var)X_obj_temp_var.Obj.write).F_Line = 0;
								AL4.AL4_object.Object_assign_weak(ref ((C_Var)X_obj_temp_var.Obj.write).F_Type_, ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj);
								((C_Var)X_obj_temp_var.Obj).F_Type_.Ref_dec_weak();
								((C_Var)X_obj_temp_var.Obj.write).F_Names.Add("temp_obj_param" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_t));
								((C_Var)X_obj_temp_var.Obj).Do.CONSTRUCT();
								((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.Add(X_obj_temp_var);
								((C_Var)X_obj_temp_var.Obj).Do.M_Set_final_name("temp_obj_param" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_t));
								X_type_ins = "Ref_obj{NoneObjInit_";
								X_type_ins += ((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj).F_Final_name + "}";
								THIS.Do.M_declare_local_var("temp_obj_param" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_t), X_type_ins, false);
								Result = ((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)X_obj_temp_var.Obj).F_Final_name + " := ";
								if (((C_Generator)THIS.hard_link.Obj).F_close_br > 0)
								{
									((C_Generator)THIS.hard_link.Obj.write).F_close_br = ((C_Generator)THIS.hard_link.Obj).F_close_br - 1;
								}
								// The destination becomes an operation-5 expression that refers to
								// the temporary, until the finally below restores the original.
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_A.Obj.write).F_Dest, C_Expr.New().Obj);
								((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj.write).F_Operation = 5;
								AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj.write).F_Var_arg, X_obj_temp_var.Obj);
							}
							// A NONE source is written as the none value of the destination's
							// type.
							if (AL4.AL4_system.Is_none(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg) == false && (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj == ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj || ("NONE").Equals(((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Constant_value)))
							{
								Result += C_Generator.M_gen_none_val(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr());
							}
							else if (C_String_functions.M_Ending(Result, "{s}"))
							{
								Result += "Ref_obj(";
								X_src_code = C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source));
								if (("s").Equals(AL4.AL4_system.Single_symbol(((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj).F_Final_name, 0)))
								{
									Result += "@";
								}
								else
								{
									X_src_code = "Structure_any(" + X_src_code + ".Obj).Clone()";
								}
								Result = Result + X_src_code + ")";
							}
							else
							{
								X_src_code = C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source));
								// A bare kind-5 source statement is stored into a new temporary
								// instead, built as in the operation-8 case, and a Ref_dec_hard of
								// that temporary is queued in F_post.
								if (X_obj_assigned && ((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj).F_Kind == 5 && AL4.AL4_system.Is_none(X_obj_temp_var))
								{
									((C_Generator)THIS.hard_link.Obj.write).F_total_t = ((C_Generator)THIS.hard_link.Obj).F_total_t + 1;
									AL4.AL4_object.Object_assign_hard(ref X_obj_temp_var, C_Var.New().Obj);
									((C_Var)X_obj_temp_var.Obj.write).F_Line = 0;
									AL4.AL4_object.Object_assign_weak(ref ((C_Var)X_obj_temp_var.Obj.write).F_Type_, ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj);
									((C_Var)X_obj_temp_var.Obj).F_Type_.Ref_dec_weak();
									((C_Var)X_obj_temp_var.Obj.write).F_Names.Add("temp_obj_param" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_t));
									((C_Var)X_obj_temp_var.Obj).Do.CONSTRUCT();
									((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.Add(X_obj_temp_var);
									((C_Var)X_obj_temp_var.Obj).Do.M_Set_final_name("temp_obj_param" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_t));
									X_type_ins = "Ref_obj{NoneObjInit_";
									X_type_ins += ((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj).F_Final_name + "}";
									THIS.Do.M_declare_local_var("temp_obj_param" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_t), X_type_ins, false);
									Result = ((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)X_obj_temp_var.Obj).F_Final_name + " := ";
									if (((C_Generator)THIS.hard_link.Obj).F_close_br > 0)
									{
										((C_Generator)THIS.hard_link.Obj.write).F_close_br = ((C_Generator)THIS.hard_link.Obj).F_close_br - 1;
									}
									Result = ((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)X_obj_temp_var.Obj).F_Final_name + " := ";
									Result = Result + (X_src_code) + (";");
									((C_Generator)THIS.hard_link.Obj.write).F_post.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)X_obj_temp_var.Obj).F_Final_name + ".Ref_dec_hard();");
								}
								else if (X_obj_assigned && ((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj).F_Kind == 5)
								{
									Result = ((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)X_obj_temp_var.Obj).F_Final_name + " := ";
									Result = Result + (X_src_code) + (";");
									((C_Generator)THIS.hard_link.Obj.write).F_post.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)X_obj_temp_var.Obj).F_Final_name + ".Ref_dec_hard();");
								}
								else if (((C_Type)X_t.Obj).F_Kind == 6 && AL4.AL4_system.CompareSubstrWithStr(Result, Result.Length - 1 - 1, Result.Length - 1, ", ") == 0 && "^".Equals(AL4.AL4_system.Single_symbol(X_src_code, X_src_code.Length - 1)) == true)
								{
									Result += "Ref_obj(";
									Result += (AL4.AL4_system.Substring(X_src_code, 0, X_src_code.Length - 1 - 1) + ")");
								}
								else if (((C_Type)X_t.Obj).F_Kind == 6 && AL4.AL4_system.CompareSubstrWithStr(Result, Result.Length - 1 - 1, Result.Length - 1, ", ") == 0 && AL4.AL4_system.CompareSubstrWithStr(X_src_code, 0, 2, "St_") != 0)
								{
									((C_Generator)THIS.hard_link.Obj.write).F_total_t = ((C_Generator)THIS.hard_link.Obj).F_total_t + 1;
									AL4.AL4_object.Object_assign_hard(ref X_obj_temp_var, C_Var.New().Obj);
									((C_Var)X_obj_temp_var.Obj.write).F_Line = 0;
									AL4.AL4_object.Object_assign_weak(ref ((C_Var)X_obj_temp_var.Obj.write).F_Type_, ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj);
									((C_Var)X_obj_temp_var.Obj).F_Type_.Ref_dec_weak();
									((C_Var)X_obj_temp_var.Obj.write).F_Names.Add("temp_obj_param" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_t));
									((C_Var)X_obj_temp_var.Obj).Do.CONSTRUCT();
									((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.Add(X_obj_temp_var);
									((C_Var)X_obj_temp_var.Obj).Do.M_Set_final_name("temp_obj_param" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_t));
									X_type_ins = "Ref_obj{NoneObjInit_";
									X_type_ins += ((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj).F_Final_name + "}";
									THIS.Do.M_declare_local_var("temp_obj_param" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_t), ((C_Type)X_t.Obj).F_Final_name, false);
									X_xt_pat = ((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)X_obj_temp_var.Obj).F_Final_name + ":=" + X_src_code + ";";
									X_xt_pat += " // " + ((C_Type)X_t.Obj).F_Final_name;
									Result = X_xt_pat + '\r' + '\n' + Result + "Ref_obj(@" + ((C_Var)X_obj_temp_var.Obj).F_Final_name + ")";
								}
								else if (((C_Generator)THIS.hard_link.Obj).F_FPC && ((C_Type)((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 3 && ("RESULT").Equals(((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Final_name) == false)
								{
									X_fpc_add_incref = C_String_functions.M_TrimR (C_String_functions.M_Remove_ending (C_String_functions.M_TrimR (Result), ":=" ));
									if (AL4.AL4_system.Is_none(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg) == false && ((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Is_const == false && ("RESULT").Equals(((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Final_name) == false)
									{
										Result = X_fpc_add_incref + ".Assign_str(" + X_src_code + ")";
									}
									else {Result = X_fpc_add_incref + ".Assign_string(" + X_src_code + ")";}
								}
								else if (("THIS.hard_link").Equals(X_src_code))
								{
									Result += "THIS";
								}
								else
								{
									Result += X_src_code;
								}
							}
							// Closes a bracket still open from the set_none call or from the
							// destination's call, then resets the counter so that the next
							// statement starts with none pending.
							if (((C_Generator)THIS.hard_link.Obj).F_close_br != 0) {Result += ")";}
							((C_Generator)THIS.hard_link.Obj.write).F_close_br = 0;
							// The finish text follows the semicolon directly, on the same line.
							Result = Result + (";") + (THIS.Do.M_finish_assign_object(X_A));
						}
						finally
						{
							// Restores the original destination even when generation throws.
							AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_A.Obj.write).F_Dest, X_OLD_dest.Obj);
						}
					}
					else
					{
						Result += ";";
						((C_Generator)THIS.hard_link.Obj.write).F_close_br = 0;
						// Finish code is appended on its own line, and only when non-empty. A
						// non-NONE source already appended it in the block above.
						X_rehash_src = THIS.Do.M_finish_assign_object(X_A);
						if ("".Equals(X_rehash_src) == false)
						{
							Result = Result + '\r' + '\n' + (((C_Generator)THIS.hard_link.Obj).F_spaces) + (X_rehash_src);
						}
					}
				}
				finally
				{
					((C_Generator)THIS.hard_link.Obj.write).F_need_use_pass_through = X_OLD__f;
				}
				return (Result);
			}
			catch (System.OutOfMemoryException __AL4_95_e)
			{
				// Both handlers report the failure. Inside a nested generation the counter is
				// still above 1, because the decrement runs later in finally, so the exception is
				// rethrown and only the outermost call turns it into an empty result.
				AL4.AL4_system.Any_exception(__AL4_95_e);
				if (AL4.AL4_system.Recursion_counter > 1) { throw; }
				return ("");
			}
			catch (AL4.TooDeepRecursionException __AL4_95_e)
			{
				AL4.AL4_system.Any_exception(__AL4_95_e);
				if (AL4.AL4_system.Recursion_counter > 1) { throw; }
				return ("");
			}
			finally
			{
				// Runs on every exit after the increment, the early returns included. It releases
				// the type and temporary references taken above and discards both option
				// structures.
				AL4.AL4_system.Recursion_counter--;
				X_t.Ref_dec_hard();
				X_ins_type.Ref_dec_hard();
				X_src_type.Ref_dec_hard();
				X_pc.Discard_struct();
				X_pc_2.Discard_struct();
				X_obj_temp_var.Ref_dec_hard();
			}
		}
	}
}
