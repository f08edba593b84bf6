/*
 * Emits Pascal-style text for break, continue and return statements, case chains, temporary locals
 * and profiler counters into the generator's output list F_im, with declarations going to F_td.
 * Break and continue walk the generator's F_nesting_block stack from the innermost block outward
 * until they reach the target loop. Each block with work code 13 crossed on the way gets a freshly
 * named Boolean flag, registered in the generator's parallel want-lists, and the jump then goes to
 * the innermost push's end_push label instead of straight to the loop label. Return picks EXIT,
 * goto fin or a want_exit flag from the generator's option and push state. The temp helpers
 * declare a named local in the current function when it is not already listed, and the case
 * generator recurses over the branch index to build a nested if/else chain.
 */
using System;
using AL4;
namespace AL4_project {
	public partial class Methods_C_Generator : Methods_AL4_object {
		/// <summary>
		/// Records one flag per work-13 block between the break and its loop, then emits either a
		/// direct goto to the loop's Brk_ label or code that sets those flags and jumps to the
		/// innermost push end label. Example: a break nested in one work-13 block with F_Total_stmt
		/// 17, when F_total_push_flags was 4, yields flag want_brk_5_from_17 and the line begin
		/// want_brk_5_from_17:=true; goto end_push_N; end; where N is the F_Total_stmt of the last
		/// F_nesting_push entry.
		/// </summary>
		public virtual void M_generate_break ( Ref_obj X_Br ) {
			// btr holds a hard reference that Object_assign_hard moves from block to block; the
			// finally block releases the last one.
			Ref_obj btr = C_Statement.NoneObj_C_Statement.hard_link;
			bool b_was_push = false;
			string h_push = "";
			DynAStr cor_pq = new DynAStr();
			string lbl_in_for = "";
			string i = "";
			try  {
				// imin of the same value twice is just Count-1, so the scan runs from the
				// innermost block outward; on an empty stack the loop body never runs and no flag
				// is made.
				for ( int ii = (int)AL4_system.imin( ((C_Generator)THIS.hard_link.Obj).F_nesting_block.Count-1, ((C_Generator)THIS.hard_link.Obj).F_nesting_block.Count-1 ); ii >= 0; --ii ) {
					AL4_object.Object_assign_hard( ref(btr), ((C_Generator)THIS.hard_link.Obj).F_nesting_block.get_obj(ii).Obj );
					// Periodic progress check: each iteration spends one unit of the global
					// activity budget and calls check_long_operation once the budget goes
					// negative.
					if ( --AL4_system.global_activity_counter < 0 ) {
						AL4_system.check_long_operation();
					}
					// Reaching the break's own loop ends the scan, so only blocks inside that loop
					// are considered.
					if ( btr.Obj == ((C_For)X_Br.Obj).F_Loop_.Obj ) {
						break;
					}
					else if ( ((C_Statement)btr.Obj).F_Work == 13 ) {
						b_was_push = true;
						// The generator-wide counter keeps flag names distinct across the whole
						// output, even when two breaks cross the same block.
						++((C_Generator)THIS.hard_link.Obj.write).F_total_push_flags;
						h_push = "want_brk_" + AL4_system.Str( ((C_Generator)THIS.hard_link.Obj).F_total_push_flags );
						h_push += "_from_" + AL4_system.Str( ((C_Statement)btr.Obj).F_Total_stmt );
						((C_Generator)THIS.hard_link.Obj.write).F_pushes_want_br.Add( AL4_system.As_obj(btr, C_Assign.NoneObj_C_Assign.hard_link) );
						((C_Generator)THIS.hard_link.Obj.write).F_push_break_over.Add( X_Br );
						((C_Generator)THIS.hard_link.Obj.write).F_pushes_want_flag_br.Add( h_push );
						// The three generator lists grow together (block, break statement, flag
						// name), so entry k in each describes the same flag; cor_pq keeps only
						// this break's flags for the code emitted below.
						cor_pq.Add( h_push );
					}
				}
				if ( ! b_was_push ) {
					// The label is the loop's F_Total_FOR, plus _inline and the inline index when
					// one is set; for example F_Total_FOR 7 with inline index 2 gives goto
					// Brk_7_inline2.
					lbl_in_for = AL4_system.Str( ((C_For)((C_For)X_Br.Obj).F_Loop_.Obj).F_Total_FOR );
					if ( ! "".Equals( ((C_For)((C_For)X_Br.Obj).F_Loop_.Obj).F_Inline_index ) ) {
						lbl_in_for += "_inline" + ((C_For)((C_For)X_Br.Obj).F_Loop_.Obj).F_Inline_index;
					}
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "goto Brk_" + lbl_in_for + ";" );
					return;
				}
				// With one flag the set-and-jump fits on a single line; the label text is appended
				// to the line just added to finish it.
				if ( cor_pq.Count == 1 ) {
					h_push = cor_pq.get_str(0);
					// The flag is declared as a Boolean local of the current function so the
					// emitted assignment has a variable to target.
					THIS.Do.M_declare_local_var( h_push, "Boolean", false );
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "begin " + (h_push) + ":=true; goto " );
					((C_Generator)THIS.hard_link.Obj.write).F_im.set_str( ((C_Generator)THIS.hard_link.Obj).F_im.Count-1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1) + ( "end_push_" + AL4_system.Str( ((C_Assign)((C_Generator)THIS.hard_link.Obj).F_nesting_push.get_obj(((C_Generator)THIS.hard_link.Obj).F_nesting_push.Count-1).Obj).F_Total_stmt ) ) + "; end;" );
					return;
				}
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "begin" );
				// With several flags, because the break crosses nested work-13 blocks, all are set
				// inside one begin/end before the jump to the innermost push end label, in the
				// order they were found, innermost first.
				for ( int xy = cor_pq.Count-1, count__qq = 0; count__qq <= xy; count__qq++ ) {
					i = cor_pq.get_str(count__qq);
					if ( --AL4_system.global_activity_counter < 0 ) {
						AL4_system.check_long_operation();
					}
					THIS.Do.M_declare_local_var( i, "Boolean", false );
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "  " + (i) + ":=true;" );
				}
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "  " + ("goto end_push_" + AL4_system.Str( ((C_Assign)((C_Generator)THIS.hard_link.Obj).F_nesting_push.get_obj(((C_Generator)THIS.hard_link.Obj).F_nesting_push.Count-1).Obj).F_Total_stmt )) + ";" );
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "end;" );
			}
			catch ( System.OutOfMemoryException ex ) {
				// Out-of-memory is reported and rethrown only when nested inside a counted
				// recursion; otherwise the method returns, keeping whatever it already emitted.
				AL4_system.Any_exception(ex);
				if(AL4_system.Recursion_counter>1) throw; return;
			}
			finally {
				// Releases the hard reference still held by btr and empties the local flag list on
				// every exit path, including the early returns.
				btr.Ref_dec_hard();
				cor_pq.Clear();
			}
		}
		/// <summary>
		/// Uses the same scan and flag scheme as M_generate_break, but with want_cont_ names and
		/// the continue lists; before jumping it may also advance the loop variable.
		/// </summary>
		public virtual void M_generate_cont ( Ref_obj X_Cont ) {
			Ref_obj btr = C_Statement.NoneObj_C_Statement.hard_link;
			bool b_was_push = false;
			string h_push = "";
			DynAStr cor_push_dq = new DynAStr();
			string step_var = "";
			string lbl_in_for = "";
			string i = "";
			try  {
				for ( int ii = (int)AL4_system.imin( ((C_Generator)THIS.hard_link.Obj).F_nesting_block.Count-1, ((C_Generator)THIS.hard_link.Obj).F_nesting_block.Count-1 ); ii >= 0; --ii ) {
					AL4_object.Object_assign_hard( ref(btr), ((C_Generator)THIS.hard_link.Obj).F_nesting_block.get_obj(ii).Obj );
					if ( --AL4_system.global_activity_counter < 0 ) {
						AL4_system.check_long_operation();
					}
					if ( btr.Obj == ((C_For)X_Cont.Obj).F_Loop_.Obj ) {
						break;
					}
					else if ( ((C_Statement)btr.Obj).F_Work == 13 ) {
						b_was_push = true;
						++((C_Generator)THIS.hard_link.Obj.write).F_total_push_flags;
						h_push = "want_cont_" + AL4_system.Str( ((C_Generator)THIS.hard_link.Obj).F_total_push_flags );
						h_push += "_from_" + AL4_system.Str( ((C_Statement)btr.Obj).F_Total_stmt );
						((C_Generator)THIS.hard_link.Obj.write).F_pushes_want_cont.Add( AL4_system.As_obj(btr, C_Assign.NoneObj_C_Assign.hard_link) );
						((C_Generator)THIS.hard_link.Obj.write).F_push_continue_over.Add( X_Cont );
						((C_Generator)THIS.hard_link.Obj.write).F_pushes_want_flag_cont.Add( h_push );
						cor_push_dq.Add( h_push );
					}
				}
				// For a continue with work code 6, the loop variable, or the index variable when
				// the loop runs over an array, is moved on by the step minus one, never by less
				// than zero. Example: step expression 3 on an upward loop over i emits i := i +
				// imax(0, 3-1); a downto loop emits - instead of +.
				if ( ((C_For)X_Cont.Obj).F_Work == 6 ) {
					step_var = ((C_Var)((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Var.Obj).F_Final_name;
					if ( ! AL4_system.Is_none( ((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Array ) ) {
						step_var = ((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Index_var;
					}
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + (step_var) + " := " + (step_var) );
					if ( ((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Downto ) {
						((C_Generator)THIS.hard_link.Obj.write).F_im.set_str( ((C_Generator)THIS.hard_link.Obj).F_im.Count-1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1) + (" - ") );
					}
					else {
						((C_Generator)THIS.hard_link.Obj.write).F_im.set_str( ((C_Generator)THIS.hard_link.Obj).F_im.Count-1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1) + (" + ") );
					}
					((C_Generator)THIS.hard_link.Obj.write).F_im.set_str( ((C_Generator)THIS.hard_link.Obj).F_im.Count-1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1) + ("imax(0, " + THIS.Do.M_gen_expr( ((C_For)X_Cont.Obj).F_By ) + "-1);") );
				}
				// When no work-13 block was crossed, the jump goes straight to the loop's
				// F_Continue_label.
				if ( ! b_was_push ) {
					lbl_in_for = AL4_system.Str( ((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Total_FOR );
					if ( ! "".Equals( ((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Inline_index ) ) {
						lbl_in_for += "_inline" + ((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Inline_index;
					}
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "goto " + (((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Continue_label) + ";" );
					return;
				}
				// One flag or several are emitted exactly as for break, jumping to the innermost
				// push end label.
				if ( cor_push_dq.Count == 1 ) {
					h_push = cor_push_dq.get_str(0);
					THIS.Do.M_declare_local_var( h_push, "Boolean", false );
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "begin " + (h_push) + ":=true; goto " );
					((C_Generator)THIS.hard_link.Obj.write).F_im.set_str( ((C_Generator)THIS.hard_link.Obj).F_im.Count-1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1) + ( "end_push_" + AL4_system.Str( ((C_Assign)((C_Generator)THIS.hard_link.Obj).F_nesting_push.get_obj(((C_Generator)THIS.hard_link.Obj).F_nesting_push.Count-1).Obj).F_Total_stmt ) ) + "; end;" );
					return;
				}
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "begin" );
				for ( int xx = cor_push_dq.Count-1, count__qq = 0; count__qq <= xx; count__qq++ ) {
					i = cor_push_dq.get_str(count__qq);
					if ( --AL4_system.global_activity_counter < 0 ) {
						AL4_system.check_long_operation();
					}
					THIS.Do.M_declare_local_var( i, "Boolean", false );
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "  " + (i) + ":=true;" );
				}
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "  " + ("goto end_push_" + AL4_system.Str( ((C_Assign)((C_Generator)THIS.hard_link.Obj).F_nesting_push.get_obj(((C_Generator)THIS.hard_link.Obj).F_nesting_push.Count-1).Obj).F_Total_stmt )) + ";" );
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "end;" );
			}
			catch ( System.OutOfMemoryException ex ) {
				AL4_system.Any_exception(ex);
				if(AL4_system.Recursion_counter>1) throw; return;
			}
			finally {
				// Releases btr's hard reference and empties the local list whatever the exit path.
				btr.Ref_dec_hard();
				cor_push_dq.Clear();
			}
		}
		/// <summary>
		/// Chooses how a return leaves the function. When the NOTRY option is on and the function
		/// has no push, or when the function has an intersect, it jumps instead of emitting EXIT.
		/// Inside a push it sets want_exit and jumps to the innermost push's end label, and outside
		/// any push it jumps to fin. In every other case it emits EXIT;.
		/// </summary>
		public virtual void M_generate_return ( Ref_obj X_Ret ) {
			try  {
				if ( (((C_Generator)THIS.hard_link.Obj).F_NOTRY_option && ! ((C_Generator)THIS.hard_link.Obj).F_current_fun_has_push) || ((C_Generator)THIS.hard_link.Obj).F_current_fun_has_intersect ) {
					if ( ((C_Generator)THIS.hard_link.Obj).F_nesting_push.Count > 0 ) {
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "begin" );
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + '\t' + "want_exit := true;" );
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + '\t' + ("goto end_push_" + AL4_system.Str( ((C_Assign)((C_Generator)THIS.hard_link.Obj).F_nesting_push.get_obj(((C_Generator)THIS.hard_link.Obj).F_nesting_push.Count-1).Obj).F_Total_stmt )) + ";" );
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "end;" );
					}
					else {
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "goto fin;" );
					}
				}
				else {
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "EXIT;" );
				}
			}
			catch ( System.OutOfMemoryException ex ) {
				// Handles out-of-memory the same way as the break and continue generators.
				AL4_system.Any_exception(ex);
				if(AL4_system.Recursion_counter>1) throw; return;
			}
		}
		/// <summary>
		/// Declares the Boolean local temp_bool_var in the current function unless a local with
		/// that final name is already in the function's local list.
		/// </summary>
		public virtual void M_gen_temp_bool () {
			Ref_obj loc_v = C_Var.NoneObj_C_Var.hard_link;
			try  {
				int xy = ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.Count;
				for ( int count__qq = 0; count__qq < xy; count__qq++ ) {
					AL4_object.Object_assign_hard( ref(loc_v), ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.get_obj(count__qq).Obj );
					if ( --AL4_system.global_activity_counter < 0 ) {
						AL4_system.check_long_operation();
					}
					// A match by final name is enough to return early and skip the declaration
					// below.
					if ( "temp_bool_var".Equals( ((C_Var)loc_v.Obj).F_Final_name ) ) {
						return;
					}
				}
				THIS.Do.M_declare_local_var( "temp_bool_var", "Boolean", false );
			}
			finally {
				// Releases the hard reference left in loc_v, including after the early return.
				loc_v.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Does the same lookup-or-declare as M_gen_temp_bool, for the Integer local temp_int_var.
		/// </summary>
		public virtual void M_gen_temp_int () {
			Ref_obj loc_v = C_Var.NoneObj_C_Var.hard_link;
			try  {
				int xy = ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.Count;
				for ( int count__qq = 0; count__qq < xy; count__qq++ ) {
					AL4_object.Object_assign_hard( ref(loc_v), ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.get_obj(count__qq).Obj );
					if ( --AL4_system.global_activity_counter < 0 ) {
						AL4_system.check_long_operation();
					}
					if ( "temp_int_var".Equals( ((C_Var)loc_v.Obj).F_Final_name ) ) {
						return;
					}
				}
				THIS.Do.M_declare_local_var( "temp_int_var", "Integer", false );
			}
			finally {
				loc_v.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Does the same lookup-or-declare, for the String local temp_str_var.
		/// </summary>
		public virtual void M_gen_temp_str () {
			Ref_obj loc_v = C_Var.NoneObj_C_Var.hard_link;
			try  {
				int xy = ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.Count;
				for ( int count__qq = 0; count__qq < xy; count__qq++ ) {
					AL4_object.Object_assign_hard( ref(loc_v), ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.get_obj(count__qq).Obj );
					if ( --AL4_system.global_activity_counter < 0 ) {
						AL4_system.check_long_operation();
					}
					if ( "temp_str_var".Equals( ((C_Var)loc_v.Obj).F_Final_name ) ) {
						return;
					}
				}
				THIS.Do.M_declare_local_var( "temp_str_var", "String", false );
			}
			finally {
				loc_v.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Emits branch X_Index of the case and, by recursing on X_Index+1, every later branch, as
		/// a nested if/else chain. Example with branches a, b and a final work-9 branch: if a then
		/// begin ... end, else begin, then indented four more, if b then begin ... end, else begin,
		/// then the last block with no if, followed by end; at each level on the way back out.
		/// </summary>
		public virtual void M_gen_sequential_case ( Ref_obj X_Sw, long X_Index ) {
			// The depth check runs before the increment and outside the try, so a too-deep call
			// leaves the counter unchanged and its exception is caught by the calling level.
			if ( AL4_system.Recursion_counter > AL4_system.Max_recursion_deep ) {
				throw new TooDeepRecursionException();
			}
			++AL4_system.Recursion_counter;
			try  {
				string cond = "";
				bool opened_begin = false;
				try  {
					// A branch with work code 9 gets no condition and no begin, so its block is
					// emitted bare.
					if ( ((C_Statement)((C_Case)X_Sw.Obj).F_Block_.get_obj((int)X_Index).Obj).F_Work != 9 ) {
						// M_Remove_br strips brackets from the generated condition text before it
						// is placed after if.
						cond = C_Text_parser.M_Remove_br( THIS.Do.M_gen_expr( ((C_Case)AL4_system.As_obj(((C_Case)X_Sw.Obj).F_Block_.get_obj((int)X_Index), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition ) );
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + ("if " + cond + " then begin") );
						opened_begin = true;
						// A profiler counter is added only when the first character of
						// F_use_profiler is B or A and final code is not being produced; the
						// Length test keeps an empty setting out.
						if ( AL4_system.Single_symbol( ((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0 ).Length > 0 && "BA".IndexOf( AL4_system.Single_symbol( ((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0 ) ) >= 0 ) {
							if ( ! ((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE ) {
								THIS.Do.M_make_cnt( ((C_Statement)((C_Case)X_Sw.Obj).F_Block_.get_obj((int)X_Index).Obj).F_Line );
							}
						}
					}
					THIS.Do.M_generate_block( ((C_Case)AL4_system.As_obj(((C_Case)X_Sw.Obj).F_Block_.get_obj((int)X_Index), C_Case.NoneObj_C_Case.hard_link).Obj).F_Block_ );
					if ( opened_begin ) {
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "end" );
					}
					// On the last branch the chain ends here, and the closing end gets a semicolon
					// if a begin was opened.
					if ( X_Index >= ((C_Case)X_Sw.Obj).F_Block_.Count-1 ) {
						if ( opened_begin ) {
							((C_Generator)THIS.hard_link.Obj.write).F_im.set_str( ((C_Generator)THIS.hard_link.Obj).F_im.Count-1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1) + (";") );
						}
						return;
					}
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "else begin" );
					// F_line_current_statement and F_spaces are shared generator state. For the
					// else part they are set to the next output line and to the current indent
					// plus four, and finally blocks restore them even if the recursion throws.
					long saved_current = ((C_Generator)THIS.hard_link.Obj).F_line_current_statement;
					try  {
						((C_Generator)THIS.hard_link.Obj.write).F_line_current_statement = ((C_Generator)THIS.hard_link.Obj).F_im.Count;
						string saved_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces;
						try  {
							((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp( 4 );
							THIS.Do.M_gen_sequential_case( X_Sw, X_Index+1 );
						}
						finally {
							((C_Generator)THIS.hard_link.Obj.write).F_spaces = saved_spaces;
						}
					}
					finally {
						((C_Generator)THIS.hard_link.Obj.write).F_line_current_statement = saved_current;
					}
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "end;" );
				}
				catch ( System.OutOfMemoryException ex ) {
					AL4_system.Any_exception(ex);
					if(AL4_system.Recursion_counter>1) throw; return;
				}
				catch ( TooDeepRecursionException ex ) {
					AL4_system.Any_exception(ex);
					if(AL4_system.Recursion_counter>1) throw; return;
				}
				finally {
				}
			}
			finally {
				// Balances the increment above on every exit path.
				--AL4_system.Recursion_counter;
			}
		}
		/// <summary>
		/// Creates a uniquely named profiler counter for the given source line, declares it in
		/// F_td, emits an incr of it into F_im, and returns the name without the CNT_ prefix.
		/// Example: current function Foo, X_Line 9 and F_unique_cnt going from 11 to 12 give
		/// Foo_Line10__12, declared as var CNT_Foo_Line10__12: and emitted as
		/// incr(CNT_Foo_Line10__12);.
		/// </summary>
		public virtual string M_make_cnt ( long X_Line ) {
			string Result = "";
			string l_cnt = "";
			try  {
				++((C_Generator)THIS.hard_link.Obj.write).F_unique_cnt;
				l_cnt = ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Final_name + "_Line" + AL4_system.Str( X_Line+1 );
				l_cnt += "__" + AL4_system.Str( ((C_Generator)THIS.hard_link.Obj).F_unique_cnt );
				Result = l_cnt;
				((C_Generator)THIS.hard_link.Obj.write).F_td.Add( "var CNT_" + (l_cnt) + ":" );
				// A non-empty profiler setting declares the counter with a compiler directive that
				// picks Int64 when _D5orHigher is defined and Integer otherwise; an empty setting
				// uses Integer.
				if ( ! "".Equals( ((C_Generator)THIS.hard_link.Obj).F_use_profiler ) ) {
					((C_Generator)THIS.hard_link.Obj.write).F_td.set_str( ((C_Generator)THIS.hard_link.Obj).F_td.Count-1, ((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1) + ("{$IFDEF _D5orHigher}Int64{$ELSE}Integer{$ENDIF};") );
				}
				else {
					((C_Generator)THIS.hard_link.Obj.write).F_td.set_str( ((C_Generator)THIS.hard_link.Obj).F_td.Count-1, ((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1) + ("Integer;") );
				}
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add( ((C_Generator)THIS.hard_link.Obj).F_spaces + "incr(CNT_" + (l_cnt) + ");" );
				return Result;
			}
			catch ( System.OutOfMemoryException ex ) {
				AL4_system.Any_exception(ex);
				// On out-of-memory it returns an empty name, unless nested in a counted recursion,
				// where it rethrows.
				if(AL4_system.Recursion_counter>1) throw; return "";
			}
		}
	}
}
