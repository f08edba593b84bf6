/*
 * Writes text for a for statement into the generator's output line list F_im, unrolling the loop
 * body. M_unroll_for first computes a trip count when both bounds are constants. It hands the loop
 * to M_unroll_all if that count equals the unroll factor (at most 1024), or if the factor is 0 and
 * the count is at most 1024. M_unroll_all emits one straight-line copy of the body per iteration,
 * with the loop variable marked constant. Otherwise M_unroll_for emits a while loop holding
 * F_Unroll_factor copies of the body, then an ordinary for loop that runs the leftover iterations
 * over a numeric range or an array index. Both paths remove the loop from F_nesting_block and
 * F_nesting_for at the end; M_String_len supplies the string-length function name used in emitted
 * code.
 */
namespace AL4_project {
	public partial class Methods_C_Generator : global::AL4.Methods_AL4_object
		{
		/// <summary>
		/// X_F is the C_For node, X_V the emitted name of the loop variable, and X_Suffix the text
		/// appended to every helper variable and label this method emits.
		/// </summary>
		public virtual void M_unroll_for( global::AL4.Ref_obj X_F,  string X_V,  string X_Suffix) {
			// Both bound expressions start as the none object and are released in the outer
			// finally, so every exit path balances the Object_assign_hard calls below.
			global::AL4.Ref_obj Local_expr_1 = C_Expr.NoneObj_C_Expr.hard_link;
			global::AL4.Ref_obj Local_expr_2 = C_Expr.NoneObj_C_Expr.hard_link;
			long Local_count = 0L;
			string Local_for_range_unrolled = "";
			string Local_from_c = "";
			string Local_to_c = "";
			string Local_idx_c = "";
			string Local_array_range = "";
			long Local_step_from = 0L;
			long Local_step_to = 0L;
			long Local_continue_idx = 0L;
			string Local_item_reference = "";
			string Local_label = "";
			long Local_marker_pos = 0L;
			long Local_search_from = 0L;
			long Local_search_to = 0L;
			long Local_step_c = 0L;
			try{/* line: 3994 */
				try{/* line: 3996 */
					global::AL4.AL4_object.Object_assign_hard(ref Local_expr_1, ((C_For)(object)X_F.Obj).F_Range1.Obj);
					global::AL4.AL4_object.Object_assign_hard(ref Local_expr_2, ((C_For)(object)X_F.Obj).F_Range2.Obj);
					// The loop is fully unrolled only when both bounds have operation code 11;
					// their variable arguments' F_Int_c values are then read as integer bounds.
					if ((((C_Expr)(object)Local_expr_1.Obj).F_Operation == 11) && (((C_Expr)(object)Local_expr_2.Obj).F_Operation == 11)) {/* line: 3997 */
						if (((C_For)(object)X_F.Obj).F_Downto) {/* line: 3998 */
							// A downto loop counts from the larger bound: 10 downto 3 gives 1 +
							// (10 - 3) = 8 iterations.
							Local_count = 1L + (((C_Var)(object)((C_Expr)(object)Local_expr_1.Obj).F_Var_arg.Obj).F_Int_c - ((C_Var)(object)((C_Expr)(object)Local_expr_2.Obj).F_Var_arg.Obj).F_Int_c);
						}
						else {/* line: 3999 */
							// An upward loop, e.g. 1 to 8, gives 1 + (8 - 1) = 8 iterations.
							Local_count = 1L + (((C_Var)(object)((C_Expr)(object)Local_expr_2.Obj).F_Var_arg.Obj).F_Int_c - ((C_Var)(object)((C_Expr)(object)Local_expr_1.Obj).F_Var_arg.Obj).F_Int_c);
						}
						// A count of 8 with factor 8 unrolls fully, and so does factor 0 with
						// count 500; a count of 2000 with factor 0 falls through to the partial
						// unrolling below.
						if (((Local_count == ((C_For)(object)X_F.Obj).F_Unroll_factor) && (((C_For)(object)X_F.Obj).F_Unroll_factor <= 1024L)) || ((((C_For)(object)X_F.Obj).F_Unroll_factor == 0L) && (Local_count <= 1024L))) {/* line: 4000 */
							THIS.Do.M_unroll_all(X_F, Local_count);/* line: 4001 */
							// Returning here still runs the outer finally, which releases both
							// bound expressions.
							return;
						}
					}
					// The suffix names the emitted "to" variable and the remainder loop's continue
					// label.
					Local_for_range_unrolled = X_Suffix;/* line: 4008 */
					if (!global::AL4.AL4_system.Is_none(Local_expr_1)) {/* line: 4009 */
						THIS.Do.M_declare_local_var("from" + X_Suffix, "Integer", false);/* line: 4010 */
						THIS.Do.M_declare_local_var("to" + X_Suffix, "Integer", false);/* line: 4011 */
						// Both bound texts go through M_Remove_br before being spliced into single
						// emitted lines.
						Local_from_c = C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(Local_expr_1));/* line: 4012 */
						Local_to_c = C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(Local_expr_2));/* line: 4013 */
						// For 10 downto 1 with factor 4, the limit becomes 5: the while loop runs
						// copies for 10..7 and 6..3, then stops with the variable at 2.
						if (((C_For)(object)X_F.Obj).F_Downto) {/* line: 4014 */
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + X_V + " := " + Local_from_c + ";");/* line: 4015 */
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "to" + Local_for_range_unrolled + " := " + Local_to_c + " + " + global::AL4.AL4_system.Str(((double)(((C_For)(object)X_F.Obj).F_Unroll_factor))) + ";");/* line: 4016 */
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "while " + X_V + " >= to" + Local_for_range_unrolled + " do begin");/* line: 4017 */
						}
						else {/* line: 4019 */
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + X_V + " := " + Local_from_c + ";");/* line: 4020 */
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "to" + Local_for_range_unrolled + " := " + Local_to_c + " - " + global::AL4.AL4_system.Str(((double)(((C_For)(object)X_F.Obj).F_Unroll_factor))) + ";");/* line: 4021 */
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "while " + X_V + " <= to" + Local_for_range_unrolled + " do begin");/* line: 4022 */
						}
					}
					else {/* line: 4025 */
						// Local_for_range_unrolled already equals X_Suffix, so suffix "_7" gives
						// "idx_7_7"; the name is also stored on the loop node as F_Index_var.
						Local_idx_c = "idx" + Local_for_range_unrolled + X_Suffix;/* line: 4026 */
						((C_For)(object)X_F.Obj.write).F_Index_var = Local_idx_c;/* line: 4027 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + Local_idx_c + " := 0;");/* line: 4028 */
						THIS.Do.M_declare_local_var("to" + X_Suffix, "Integer", false);/* line: 4029 */
						// With Count 10 and factor 4, the limit is 9 and the while loop runs while
						// idx <= 5: copies for 0..3 and 4..7, stopping at idx 8.
						Local_array_range = THIS.Do.M_gen_expr(((C_For)(object)X_F.Obj).F_Array);/* line: 4030 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "to" + X_Suffix + " := " + Local_array_range + ".Count - 1;");/* line: 4031 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "while " + Local_idx_c + " <= " + "to" + X_Suffix + " - " + global::AL4.AL4_system.Str(((double)(((C_For)(object)X_F.Obj).F_Unroll_factor))));/* line: 4032 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)(object)THIS.hard_link.Obj).F_im.Count-1, ((C_Generator)(object)THIS.hard_link.Obj).F_im.get_str(((C_Generator)(object)THIS.hard_link.Obj).F_im.Count-1) + " do begin");/* line: 4033 */
					}
					((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4L) + "inc(global_activity_counter);");/* line: 4036 */
					((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4L) + "if global_activity_counter > 65535 then");/* line: 4037 */
					((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(8L) + "check_long_operation();");/* line: 4038 */
					// F_list_temps_used is cleared while the unrolled copies are generated, and
					// the finally restores it even if generation throws.
					bool Local_saved_temps_1 = ((C_Generator)(object)THIS.hard_link.Obj).F_list_temps_used;
					try {/* line: 4039 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_list_temps_used = false;/* line: 4039 */
						// The loop runs exactly F_Unroll_factor times, because the upper limit
						// becomes the factor after the increment; factor 4 produces steps 0..3.
						for ( Local_step_from = 0L, Local_step_to = ((C_For)(object)X_F.Obj).F_Unroll_factor-1L, Local_step_to++, Local_continue_idx = Local_step_from; Local_continue_idx < Local_step_to; Local_continue_idx++ ) {/* line: 4040 */
							// This counter belongs to the generator itself and calls
							// check_long_operation when it drops below zero; the
							// inc(global_activity_counter) lines above are written into the
							// emitted code instead.
							if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter - 1) < 0) {/* line: 4040 */
								global::AL4.AL4_system.check_long_operation();/* line: 4040 */
							}
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add("// step #" + global::AL4.AL4_system.Str(((double)(Local_continue_idx + 1L))) + " from " + global::AL4.AL4_system.Str(((double)(((C_For)(object)X_F.Obj).F_Unroll_factor))));/* line: 4041 */
							// Elements are read with ".Get" plus the items name, except when the
							// array's first name is "DATA", which drops the prefix.
							Local_item_reference = ".Get";/* line: 4042 */
							if ("DATA".Equals(((C_Var)(object)((C_Expr)(object)((C_For)(object)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Names.get_str(0))) {/* line: 4043 */
								Local_item_reference = "";/* line: 4044 */
							}
							// Only array loops need an element load at the top of each copy; range
							// loops use the loop variable directly.
							if (global::AL4.AL4_system.Is_none(Local_expr_1)) {/* line: 4046 */
								// A "DATA" array is indexed directly with square brackets.
								if ("DATA".Equals(((C_Var)(object)((C_Expr)(object)((C_For)(object)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Names.get_str(0))) {/* line: 4049 */
									((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4L) + X_V + " := " + THIS.Do.M_gen_expr(((C_For)(object)X_F.Obj).F_Array) + "[" + Local_idx_c + "];");/* line: 4050 */
								}
								else {/* line: 4051 */
									// Type kinds 5 and 6 load the element by hard assignment from
									// GetObjects; kinds 0 to 4 use the items getter; any other
									// kind emits no load line.
									switch (((C_Type)(object)((C_Expr)(object)((C_For)(object)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind) {/* line: 4051 */
										case 5:case 6:{/* line: 4053 */
											((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4L) + "Object_assign_hard(" + X_V + ", " + THIS.Do.M_gen_expr(((C_For)(object)X_F.Obj).F_Array) + ".GetObjects(" + Local_idx_c + ").Obj);");/* line: 4054 */
										break;}
										case 0:case 1:case 2:case 3:case 4:{/* line: 4056 */
											((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4L) + X_V + " := " + THIS.Do.M_gen_expr(((C_For)(object)X_F.Obj).F_Array) + Local_item_reference + C_Generator.M_items_name(((C_For)(object)X_F.Obj).F_Array) + "(" + Local_idx_c + ");");/* line: 4057 */
										break;}
									}
								}
							}
							((C_Generator)(object)THIS.hard_link.Obj.write).F_total_for_label = ((C_Generator)(object)THIS.hard_link.Obj).F_total_for_label + 1L;/* line: 4062 */
							((C_For)(object)X_F.Obj.write).F_Continue_label = "Cont_" + global::AL4.AL4_system.Str(((double)(((C_For)(object)X_F.Obj).F_Total_stmt))) + "_" + global::AL4.AL4_system.Str(((double)(((C_Generator)(object)THIS.hard_link.Obj).F_total_for_label)));/* line: 4063 */
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add("//***");/* line: 4064 */
							Local_marker_pos = ((C_Generator)(object)THIS.hard_link.Obj).F_im.Count;/* line: 4065 */
							// The Length check matters because "LA".IndexOf("") is 0. Without it,
							// an empty profiler symbol would count as a match.
							if (((global::AL4.AL4_system.Single_symbol(((C_Generator)(object)THIS.hard_link.Obj).F_use_profiler, 0).Length > 0) && 0 <= "LA".IndexOf(global::AL4.AL4_system.Single_symbol(((C_Generator)(object)THIS.hard_link.Obj).F_use_profiler, 0))) && (!((C_Generator)(object)THIS.hard_link.Obj).F_FINAL_CODE)) {/* line: 4069 */
								THIS.Do.M_make_cnt(((C_For)(object)X_F.Obj).F_Line);/* line: 4070 */
							}
							THIS.Do.M_generate_block(((C_For)(object)X_F.Obj).F_Block_);/* line: 4072 */
							// The scan covers the lines from the marker position to the last line:
							// if the body added 5 lines starting at index 20, indices 20..24 are
							// checked.
							Local_search_from = Local_marker_pos;/* line: 4073 */
							Local_search_to = ((C_Generator)(object)THIS.hard_link.Obj).F_im.Count-1;/* line: 4073 */
							for ( Local_search_to++, Local_step_c = Local_search_from; Local_step_c < Local_search_to; Local_step_c++ ) {/* line: 4073 */
								if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter - 1) < 0) {/* line: 4073 */
									global::AL4.AL4_system.check_long_operation();/* line: 4073 */
								}
								if ("//***".Equals(((C_Generator)(object)THIS.hard_link.Obj).F_im.get_str((int)(Local_step_c)))) {/* line: 4074 */
									Local_marker_pos = Local_step_c;/* line: 4075 */
									break;/* line: 4076 */
								}
							}
							if ("//***".Equals(((C_Generator)(object)THIS.hard_link.Obj).F_im.get_str((int)(Local_marker_pos)))) {/* line: 4079 */
								((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Delete((int)(Local_marker_pos));/* line: 4080 */
							}
							// The continue label sits after the body and before the increment, so
							// a continue inside this copy still advances the index or variable.
							if (((C_For)(object)X_F.Obj).F_Continued) {/* line: 4082 */
								THIS.Do.M_declare_label(((C_For)(object)X_F.Obj).F_Continue_label);/* line: 4083 */
								((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + ((C_For)(object)X_F.Obj).F_Continue_label + ": ;");/* line: 4084 */
							}
							// Array loops step the index; range loops step the variable itself,
							// using inc or dec according to F_Downto.
							if (!"".Equals(Local_idx_c)) {/* line: 4085 */
								((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "inc(" + Local_idx_c + ");");/* line: 4086 */
							}else if (!((C_For)(object)X_F.Obj).F_Downto) {/* line: 4087 */
								((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "inc(" + X_V + ");");/* line: 4088 */
							}
							else {/* line: 4090 */
								((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "dec(" + X_V + ");");/* line: 4091 */
							}
						}
					}
					finally {
						#pragma warning disable
						((C_Generator)(object)THIS.hard_link.Obj.write).F_list_temps_used = Local_saved_temps_1;
						#pragma warning restore
					}
					((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "end;");/* line: 4094 */
					// The remainder loop gets the same save, clear and restore of
					// F_list_temps_used as the unrolled copies.
					bool Local_saved_temps_2 = ((C_Generator)(object)THIS.hard_link.Obj).F_list_temps_used;
					try {/* line: 4095 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_list_temps_used = false;/* line: 4095 */
						// The remainder loop ends at the original bound: for 1 to 10 with factor
						// 4, the limit was 6, so it runs "for V := 9 to 6 + 4", covering 9 and 10.
						if (!global::AL4.AL4_system.Is_none(((C_For)(object)X_F.Obj).F_Range1)) {/* line: 4096 */
							if (((C_For)(object)X_F.Obj).F_Downto) {/* line: 4097 */
								((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "for " + X_V + " := " + X_V + " downto to" + Local_for_range_unrolled + " - " + global::AL4.AL4_system.Str(((double)(((C_For)(object)X_F.Obj).F_Unroll_factor))) + " do begin");/* line: 4098 */
							}
							else {/* line: 4100 */
								((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "for " + X_V + " := " + X_V + " to to" + Local_for_range_unrolled + " + " + global::AL4.AL4_system.Str(((double)(((C_For)(object)X_F.Obj).F_Unroll_factor))) + " do begin");/* line: 4101 */
							}
						}
						else {/* line: 4104 */
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "for " + Local_idx_c + " := " + Local_idx_c + " to to" + Local_for_range_unrolled + " + " + global::AL4.AL4_system.Str(((double)(((C_For)(object)X_F.Obj).F_Unroll_factor))) + " do begin");/* line: 4105 */
							// The remainder loop reloads the array element from the index using
							// the same type-kind rules as the unrolled copies.
							switch (((C_Type)(object)((C_Expr)(object)((C_For)(object)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind) {/* line: 4106 */
								case 5:case 6:{/* line: 4108 */
									((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4L) + "Object_assign_hard(" + X_V + ", " + THIS.Do.M_gen_expr(((C_For)(object)X_F.Obj).F_Array) + ".GetObjects(" + Local_idx_c + ").Obj);");/* line: 4109 */
								break;}
								case 0:case 1:case 2:case 3:case 4:{/* line: 4111 */
									((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4L) + X_V + " := " + THIS.Do.M_gen_expr(((C_For)(object)X_F.Obj).F_Array) + Local_item_reference + C_Generator.M_items_name(((C_For)(object)X_F.Obj).F_Array) + "(" + Local_idx_c + ");");/* line: 4112 */
								break;}
							}
						}
						((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4L) + "inc(global_activity_counter);");/* line: 4118 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4L) + "if global_activity_counter > 65535 then");/* line: 4119 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(8L) + "check_long_operation();");/* line: 4120 */
						((C_For)(object)X_F.Obj.write).F_Continue_label = "Cont" + Local_for_range_unrolled;/* line: 4122 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add("//***");/* line: 4123 */
						// This is the same marker, profiler counter, body generation and marker
						// cleanup sequence as each unrolled copy, done once for the remainder loop
						// body.
						Local_marker_pos = ((C_Generator)(object)THIS.hard_link.Obj).F_im.Count;/* line: 4124 */
						if (((global::AL4.AL4_system.Single_symbol(((C_Generator)(object)THIS.hard_link.Obj).F_use_profiler, 0).Length > 0) && 0 <= "LA".IndexOf(global::AL4.AL4_system.Single_symbol(((C_Generator)(object)THIS.hard_link.Obj).F_use_profiler, 0))) && (!((C_Generator)(object)THIS.hard_link.Obj).F_FINAL_CODE)) {/* line: 4127 */
							THIS.Do.M_make_cnt(((C_For)(object)X_F.Obj).F_Line);/* line: 4127 */
						}
						THIS.Do.M_generate_block(((C_For)(object)X_F.Obj).F_Block_);/* line: 4128 */
						Local_search_from = Local_marker_pos;/* line: 4130 */
						Local_search_to = ((C_Generator)(object)THIS.hard_link.Obj).F_im.Count-1;/* line: 4130 */
						for ( Local_search_to++, Local_step_c = Local_search_from; Local_step_c < Local_search_to; Local_step_c++ ) {/* line: 4130 */
							if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter - 1) < 0) {/* line: 4130 */
								global::AL4.AL4_system.check_long_operation();/* line: 4130 */
							}
							if ("//***".Equals(((C_Generator)(object)THIS.hard_link.Obj).F_im.get_str((int)(Local_step_c)))) {/* line: 4131 */
								Local_marker_pos = Local_step_c;/* line: 4132 */
								break;/* line: 4133 */
							}
						}
						if ("//***".Equals(((C_Generator)(object)THIS.hard_link.Obj).F_im.get_str((int)(Local_marker_pos)))) {/* line: 4136 */
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Delete((int)(Local_marker_pos));/* line: 4137 */
						}
						// The break label depends only on F_Total_FOR, so it is shared by every
						// copy and by the remainder loop.
						Local_label = "_" + global::AL4.AL4_system.Str(((double)(((C_For)(object)X_F.Obj).F_Total_FOR)));/* line: 4139 */
						// The remainder loop's continue label is "Cont" plus the suffix and is
						// indented inside the loop, just before its "end;", so a continue moves on
						// to the next iteration.
						if (((C_For)(object)X_F.Obj).F_Continued) {/* line: 4141 */
							THIS.Do.M_declare_label(((C_For)(object)X_F.Obj).F_Continue_label);/* line: 4142 */
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4L) + ((C_For)(object)X_F.Obj).F_Continue_label + ": ;");/* line: 4143 */
						}
						((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "end;");/* line: 4146 */
						// The break label is placed after the remainder loop, so a break from any
						// copy or from the remainder exits all of the emitted loop code.
						if (((C_For)(object)X_F.Obj).F_Breaked) {/* line: 4147 */
							THIS.Do.M_declare_label("Brk" + Local_label);/* line: 4148 */
							((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "Brk" + Local_label + ": ;");/* line: 4149 */
						}
						((C_Generator)(object)THIS.hard_link.Obj).F_nesting_block.Remove(X_F);/* line: 4151 */
						((C_Generator)(object)THIS.hard_link.Obj).F_nesting_for.Remove(X_F);/* line: 4152 */
					}
					finally {
						#pragma warning disable
						((C_Generator)(object)THIS.hard_link.Obj.write).F_list_temps_used = Local_saved_temps_2;
						#pragma warning restore
					}
				}catch(global::System.OutOfMemoryException __ex_runtime) {/* line: 3994 */
					// An out-of-memory failure is reported, then rethrown when Recursion_counter
					// exceeds 1; otherwise the method returns and leaves the output partly
					// written.
					global::AL4.AL4_system.Any_exception(__ex_runtime);/* line: 3994 */
					if (global::AL4.AL4_system.Recursion_counter > 1) {/* line: 3994 */
						throw;/* line: 3994 */
					}
					return;/* line: 4157 */
				}
			}/* line: 3994 */
			finally
			{
				// Releases the hard references taken when the two bound expressions were assigned
				// at the start.
				Local_expr_1.Ref_dec_hard();
				Local_expr_2.Ref_dec_hard();
			}
		}

		/// <summary>
		/// X_Count_unroll is the trip count computed by M_unroll_for; each iteration becomes a
		/// straight-line copy of the body with no surrounding loop.
		/// </summary>
		public virtual void M_unroll_all( global::AL4.Ref_obj X_F,  long X_Count_unroll) {
			bool Local_dummy_expression = false;
			long Local_from_c = 0L;
			string Local_idx_c = "";
			long Local_unroll_from = 0L;
			long Local_unroll_to = 0L;
			long Local_idx = 0L;
			string Local_label = "";
			try{/* line: 4162 */
				// A loop variable whose last name contains "dummy" gets no assignment line in any
				// copy.
				Local_dummy_expression = (("dummy".Length > 0) && (0 <= ((C_Var)(object)((C_For)(object)X_F.Obj).F_Var.Obj).F_Names.get_str(((C_Var)(object)((C_For)(object)X_F.Obj).F_Var.Obj).F_Names.Count-1).IndexOf("dummy")));/* line: 4163 */
				// Range1's integer constant is the first value; it is then stepped once per copy.
				Local_from_c = ((C_Var)(object)((C_Expr)(object)((C_For)(object)X_F.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c;/* line: 4168 */
				Local_idx_c = ((C_Var)(object)((C_For)(object)X_F.Obj).F_Var.Obj).F_Final_name;/* line: 4169 */
				// A replaced variable is written under its replacement's final name.
				if (((C_Var)(object)((C_For)(object)X_F.Obj).F_Var.Obj).F_Replaced) {/* line: 4170 */
					Local_idx_c = ((C_Var)(object)((C_Var)(object)((C_For)(object)X_F.Obj).F_Var.Obj).F_Replace_to_.Obj).F_Final_name;/* line: 4171 */
				}
				// The loop runs X_Count_unroll times; a count of 0 emits no copies but still emits
				// the break label and leaves the nesting lists.
				for ( Local_unroll_from = 0L, Local_unroll_to = X_Count_unroll-1L, Local_unroll_to++, Local_idx = Local_unroll_from; Local_idx < Local_unroll_to; Local_idx++ ) {/* line: 4174 */
					if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter - 1) < 0) {/* line: 4174 */
						global::AL4.AL4_system.check_long_operation();/* line: 4174 */
					}
					if (!Local_dummy_expression) {/* line: 4175 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + Local_idx_c + " := " + global::AL4.AL4_system.Str(((double)(Local_from_c))) + ";");/* line: 4176 */
					}
					// While each copy is generated, the loop variable is marked constant with the
					// current value. The finally restores only F_Is_const afterwards.
					bool Local_saved_is_const = ((C_Var)(object)((C_For)(object)X_F.Obj).F_Var.Obj).F_Is_const;
					try {/* line: 4179 */
						((C_Var)(object)((C_For)(object)X_F.Obj).F_Var.Obj.write).F_Is_const = true;/* line: 4179 */
						((C_Var)(object)((C_For)(object)X_F.Obj).F_Var.Obj.write).F_Int_c = Local_from_c;/* line: 4180 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_total_for_label = ((C_Generator)(object)THIS.hard_link.Obj).F_total_for_label + 1L;/* line: 4182 */
						((C_For)(object)X_F.Obj.write).F_Continue_label = "Cont_" + global::AL4.AL4_system.Str(((double)(((C_For)(object)X_F.Obj).F_Total_stmt))) + "_" + global::AL4.AL4_system.Str(((double)(((C_Generator)(object)THIS.hard_link.Obj).F_total_for_label)));/* line: 4184 */
						// Each copy gets its own continue label and, when profiling is on, its own
						// counter call before the body.
						if (((global::AL4.AL4_system.Single_symbol(((C_Generator)(object)THIS.hard_link.Obj).F_use_profiler, 0).Length > 0) && 0 <= "LA".IndexOf(global::AL4.AL4_system.Single_symbol(((C_Generator)(object)THIS.hard_link.Obj).F_use_profiler, 0))) && (!((C_Generator)(object)THIS.hard_link.Obj).F_FINAL_CODE)) {/* line: 4188 */
							THIS.Do.M_make_cnt(((C_For)(object)X_F.Obj).F_Line);/* line: 4189 */
						}
						THIS.Do.M_generate_block(((C_For)(object)X_F.Obj).F_Block_);/* line: 4191 */
					}
					finally {
						#pragma warning disable
						((C_Var)(object)((C_For)(object)X_F.Obj).F_Var.Obj.write).F_Is_const = Local_saved_is_const;
						#pragma warning restore
					}
					// The label follows the copy, so a continue inside it skips straight to the
					// next copy.
					if (((C_For)(object)X_F.Obj).F_Continued) {/* line: 4194 */
						THIS.Do.M_declare_label(((C_For)(object)X_F.Obj).F_Continue_label);/* line: 4195 */
						((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + ((C_For)(object)X_F.Obj).F_Continue_label + ": ;");/* line: 4196 */
					}
					// For 3 downto 1 with count 3, the copies carry the values 3, 2 and 1.
					if (((C_For)(object)X_F.Obj).F_Downto) {/* line: 4198 */
						Local_from_c--;
					}
					else {/* line: 4200 */
						Local_from_c++;
					}
				}
				// The break label is placed after the last copy, so a break skips every remaining
				// copy.
				Local_label = "_" + global::AL4.AL4_system.Str(((double)(((C_For)(object)X_F.Obj).F_Total_FOR)));/* line: 4209 */
				if (((C_For)(object)X_F.Obj).F_Breaked) {/* line: 4211 */
					THIS.Do.M_declare_label("Brk" + Local_label);/* line: 4212 */
					((C_Generator)(object)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces + "Brk" + Local_label + ": ;");/* line: 4213 */
				}
				((C_Generator)(object)THIS.hard_link.Obj).F_nesting_block.Remove(X_F);/* line: 4216 */
				((C_Generator)(object)THIS.hard_link.Obj).F_nesting_for.Remove(X_F);/* line: 4217 */
			}catch(global::System.OutOfMemoryException __ex_runtime) {/* line: 4160 */
				// An out-of-memory failure is reported, and rethrown only when Recursion_counter
				// exceeds 1.
				global::AL4.AL4_system.Any_exception(__ex_runtime);/* line: 4160 */
				if (global::AL4.AL4_system.Recursion_counter > 1) {/* line: 4160 */
					throw;/* line: 4160 */
				}
			}
		}

		/// <summary>
		/// Returns the name of the string-length function used in emitted code: "UTF8Length" when
		/// F_FPC is set, otherwise "Length".
		/// </summary>
		public virtual string M_String_len() {
			string Local_result_len = "";
			if (((C_Generator)(object)THIS.hard_link.Obj).F_FPC) {
				Local_result_len = "UTF8Length";/* line: 4238 */
			}
			else {
				Local_result_len = "Length";/* line: 4240 */
			}
			return Local_result_len;/* line: 4242 */
		}
	}
}
