/*
 * Deep-copies an expression tree on behalf of a function, copying the array, argument, item and
 * this sub-expressions and the attached assignments through recursion. When the result cannot be
 * used, it sets the function's failed-copy flag, usually with a reason. F_level_copy tracks how
 * deeply the copy is nested, so only the outermost call tags the replace index.
 * F_final_replace_var keeps parameter substitution from applying again to the inserted actual
 * parameter. Variable references that match formal parameters become copies of the actual
 * parameters, and call expressions record their callee in the compiler's current function. The
 * shared recursion counter and the temporary hard references are released in the closing finally
 * on every path.
 */
using System;

using AL4;
namespace AL4_project {
	public partial class Methods_C_Fun : Methods_AL4_object {
			public virtual Ref_obj M_Copy_expr (Ref_obj X_Source) {
				// The counter is raised only after the depth check passes, and the outer finally
				// lowers it again on every exit, including the early returns.
				if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();	AL4_system.Recursion_counter++;
				// Every local starts as the none object of its type, so the final finally can call
				// Ref_dec_hard on each one whichever path was taken, and the early returns give
				// back the none expression.
				Ref_obj Y_Expr = C_Expr.NoneObj_C_Expr.hard_link;
				Ref_obj C_obj = C_Expr.NoneObj_C_Expr.hard_link;
				Ref_obj C_item_obj = C_Expr.NoneObj_C_Expr.hard_link;
				Ref_obj fun = C_Fun.NoneObj_C_Fun.hard_link;
				Ref_obj j = C_Statement.NoneObj_C_Statement.hard_link;
				Ref_obj t = C_Assign.NoneObj_C_Assign.hard_link;
				long q = 0;
				bool Substitute_done = false;
				try{
					
				// A none source gives a none result without setting the failed flag.
				if (AL4_system.Is_none ((X_Source))) {
					return Y_Expr;
				}
				
				// An operation 11 source whose variable has type kind 5 and a constant value other
				// than "NONE" is refused: the reason and the failed flag are set and the none
				// expression is returned.
				if ((((C_Expr)X_Source.Obj).F_Operation == 11 && ((C_Type)((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 5 && ( "NONE" .Equals( ((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Constant_value ) ) == false)) {
					((C_Fun)THIS.hard_link.Obj.write).F_reason_cannot = "Can not copy not a NONE object constant";
					((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
					return Y_Expr;
				}
				// i_root holds the depth from before the increment, and the inner finally restores
				// it, so nested calls see a depth above 1 and the outermost call leaves it
				// unchanged.
				long i_root = ((C_Fun)THIS.hard_link.Obj).F_level_copy;
				try
				{	((C_Fun)THIS.hard_link.Obj.write).F_level_copy = ((C_Fun)THIS.hard_link.Obj).F_level_copy + 1;
					
				// The new node is owned by this function; Fun_ and Type_obj_ are linked weakly to
				// the source's own objects, not copied.
				AL4_object.Object_assign_hard (ref C_obj, C_Expr.New().Owned_by(THIS.hard_link).Obj);/*/C_Expr*/	 
				((C_Expr)C_obj.Obj.write).F_Operation = ((C_Expr)X_Source.Obj).F_Operation;
				((C_Expr)C_obj.Obj.write).F_Sign = ((C_Expr)X_Source.Obj).F_Sign;
				AL4_object.Object_assign_weak (ref ((C_Expr)C_obj.Obj.write).F_Fun_, ((C_Expr)X_Source.Obj).F_Fun_.Obj);/*/C_Fun*/	 
				AL4_object.Object_assign_weak (ref ((C_Expr)C_obj.Obj.write).F_Type_obj_, ((C_Expr)X_Source.Obj).F_Type_obj_.Obj);/*/C_Type*/	 
				// Var_arg shares the source variable, but a variable flagged as replaced is
				// swapped for its replacement.
				AL4_object.Object_assign_hard (ref ((C_Expr)C_obj.Obj.write).F_Var_arg, ((C_Expr)X_Source.Obj).F_Var_arg.Obj);/*/C_Var*/
				((C_Expr)C_obj.Obj.write).F_Pass_by_ref = ((C_Expr)X_Source.Obj).F_Pass_by_ref;
				if (((C_Var)((C_Expr)C_obj.Obj).F_Var_arg.Obj).F_Replaced){
 					AL4_object.Object_assign_hard (ref ((C_Expr)C_obj.Obj.write).F_Var_arg, ((C_Var)((C_Expr)C_obj.Obj).F_Var_arg.Obj).F_Replace_to_.Obj);/*/C_Var*/	
				}
				// Only the outermost call tags the index: with an empty index and a total of 7,
				// the index becomes "iCopy7_" and the total becomes 8, while nested nodes keep the
				// source's index.
				if (((C_Fun)THIS.hard_link.Obj).F_level_copy == 1) {
					((C_Expr)C_obj.Obj.write).F_Replace_index = ((C_Expr)C_obj.Obj).F_Replace_index +"iCopy"+ AL4_system.Str( ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Total_replace_index )+"_";
					((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Total_replace_index = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Total_replace_index + 1;
				}
				// The copy is the result from here on even if a later check fails, so callers must
				// read F_failed_copy_expr and not just test the result for none.
				AL4_object.Object_assign_hard(ref Y_Expr ,C_obj.Obj);
				// Pending before-assign statements make the copy fail with a reason, but copying
				// goes on so that later checks and recursion still run.
				if (((C_Expr)X_Source.Obj).F_Before_assign_.Count > 0){
					THIS.Do.M_when_copy_expr_failed ("1 - before assign required");
					((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
				}
				if (!AL4_system.Is_none (((C_Expr)X_Source.Obj).F_Array_)) {
					// Each present child is copied by a recursive call that applies the same
					// checks and substitutions, and none children are skipped.
					AL4_object.Object_assign_weak (ref ((C_Expr)C_obj.Obj.write).F_Array_, THIS.Do.M_Copy_expr (((C_Expr)X_Source.Obj).F_Array_).Obj); ((C_Expr)C_obj.Obj).F_Array_.Ref_dec_weak ();
				}
				((C_Expr)C_obj.Obj.write).F_Localize_n = ((C_Expr)X_Source.Obj).F_Localize_n;
				((C_Expr)C_obj.Obj.write).F_Localize_i = ((C_Expr)X_Source.Obj).F_Localize_i;
				if (!AL4_system.Is_none (((C_Expr)X_Source.Obj).F_Arg1_)) {
					AL4_object.Object_assign_weak (ref ((C_Expr)C_obj.Obj.write).F_Arg1_, THIS.Do.M_Copy_expr (((C_Expr)X_Source.Obj).F_Arg1_).Obj); ((C_Expr)C_obj.Obj).F_Arg1_.Ref_dec_weak ();
				}
				if (!AL4_system.Is_none (((C_Expr)X_Source.Obj).F_Arg2_)) {
					AL4_object.Object_assign_weak (ref ((C_Expr)C_obj.Obj.write).F_Arg2_, THIS.Do.M_Copy_expr (((C_Expr)X_Source.Obj).F_Arg2_).Obj); ((C_Expr)C_obj.Obj).F_Arg2_.Ref_dec_weak ();
				}
				if (!AL4_system.Is_none (((C_Expr)X_Source.Obj).F_Arg3_)) {
					AL4_object.Object_assign_weak (ref ((C_Expr)C_obj.Obj.write).F_Arg3_, THIS.Do.M_Copy_expr (((C_Expr)X_Source.Obj).F_Arg3_).Obj); ((C_Expr)C_obj.Obj).F_Arg3_.Ref_dec_weak ();
				}
				// Items are copied in source order; each step lowers the global activity counter
				// and calls check_long_operation once it drops below zero.
				for (int idx_6c = ((C_Expr)X_Source.Obj).F_Items_.Count, idx_6 = 0; idx_6 < idx_6c; idx_6++){	/*for_3*/
					AL4_object.Object_assign_hard (ref C_item_obj, ((C_Expr)X_Source.Obj).F_Items_.get_obj(idx_6).Obj);
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0){AL4_system.check_long_operation();	};
					((C_Expr)C_obj.Obj.write).F_Items_.Add(THIS.Do.M_Copy_expr(C_item_obj));/*/C_Expr*/
				}/*fend*/
				// This_ is copied even when it is none, because the recursive call returns the
				// none expression at once for a none source.
				AL4_object.Object_assign_weak(ref ((C_Expr)C_obj.Obj.write).F_This_ ,THIS.Do.M_Copy_expr(((C_Expr)X_Source.Obj).F_This_).Obj);
				((C_Expr)C_obj.Obj).F_This_.Ref_dec_weak ();
				// The empty then-branch means the check passes: the copy is already failed, there
				// is no type, the kind is not 5, or the type is this function's class or one of
				// its imports; otherwise reason 2 is reported.
				if ((((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr 
					|| AL4_system.Is_none (((C_Expr)X_Source.Obj).F_Type_obj_) 
					|| ((C_Type)((C_Expr)X_Source.Obj).F_Type_obj_.Obj).F_Kind != 5
					|| (object)((C_Expr)X_Source.Obj).F_Type_obj_.Obj == (object)THIS.Do.M_Class().Obj
					|| ((C_Type)THIS.Do.M_Class().Obj).F_Import_.IndexOf (((C_Expr)X_Source.Obj).F_Type_obj_) >= 0) ) {
				}else{
					THIS.Do.M_when_copy_expr_failed ("2 - class unavailable: "+((C_Type)((C_Expr)X_Source.Obj).F_Type_obj_.Obj).Do.M_Whole_name());
					((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
				}
				// Only operation 2 calling a non-system function whose class is neither this class
				// nor imported fails here.
				if (((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr 
					|| ((C_Expr)X_Source.Obj).F_Operation != 2 
					|| ((C_Fun)((C_Expr)X_Source.Obj).F_Fun_.Obj).F_Is_system 
					|| AL4_system.Is_none (((C_Fun)((C_Expr)X_Source.Obj).F_Fun_.Obj).Do.M_Class()) 
					|| (object)((C_Fun)((C_Expr)X_Source.Obj).F_Fun_.Obj).Do.M_Class().Obj == (object)THIS.Do.M_Class().Obj
					|| ((C_Type)THIS.Do.M_Class().Obj).F_Import_.IndexOf (((C_Fun)((C_Expr)X_Source.Obj).F_Fun_.Obj).Do.M_Class ()) >= 0) {
				}else{
					THIS.Do.M_when_copy_expr_failed ("3 - function class is not in import");
					((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
				}
				// A variable type also passes when it is the compiler's F_TYPE_OBJ.
				if (((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr 
					|| AL4_system.Is_none (((C_Expr)X_Source.Obj).F_Var_arg) 
					|| ((C_Type)((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind != 5 
					|| (object)((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_.Obj == (object)THIS.Do.M_Class().Obj 
					|| (object)((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_.Obj == (object)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_OBJ.Obj
					|| ((C_Type)THIS.Do.M_Class().Obj).F_Import_.IndexOf (((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_) >= 0) {
				}else{
					THIS.Do.M_when_copy_expr_failed ("4 - variable class is not in import: " +((C_Type)((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_.Obj).Do.M_Whole_name()+" "+ ((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).Do.M_Whole_name() +", in function "+THIS.Do.M_Whole_name()) ;
					((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
				}
				// The callee is added to the current function's call list only if it is not
				// already there, so the list holds no duplicates.
				if (((C_Expr)X_Source.Obj).F_Operation == 2){
					/*// callee := copy of fun */	
					AL4_object.Object_assign_hard(ref fun,((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj);
					if ( ((C_Fun)fun.Obj).F_Call_functions_.IndexOf (((C_Expr)X_Source.Obj).F_Fun_) < 0) {
						((C_Fun)fun.Obj.write).F_Call_functions_.Add (((C_Expr)X_Source.Obj).F_Fun_);
					}
					if (!AL4_system.Is_none (((C_Expr)X_Source.Obj).F_This_)) {
						// An operation 5 this-expression naming the compiler's THIS variable, with
						// an actual this set, is redirected to that actual this in place of its
						// copy; a call with no This_ fails without a reason message.
						if (((C_Expr)((C_Expr)X_Source.Obj).F_This_.Obj).F_Operation == 5 
							&& !AL4_system.Is_none (((C_Fun)THIS.hard_link.Obj).F_actual_this) 
							&& (object)((C_Expr)((C_Expr)X_Source.Obj).F_This_.Obj).F_Var_arg.Obj == (object)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_THIS_var.Obj) {
							AL4_object.Object_assign_weak (ref ((C_Expr)C_obj.Obj.write).F_This_ , ((C_Fun)THIS.hard_link.Obj).F_actual_this.Obj);	/*// This in callee  */	
						}
					} else {
						((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
					}
				}
				
				// Each assignment becomes a new C_Assign at line -1 and position 0, tied to this
				// function and kept in F_Keep_statements as well as in the copy's list; its Dest
				// and Source are recursive copies.
				for (int idx_c = ((C_Expr)X_Source.Obj).F_Assignments_.Count, idx = 0; idx < idx_c; idx++){	/*for_5*/
					AL4_object.Object_assign_hard (ref j, ((C_Expr)X_Source.Obj).F_Assignments_.get_obj(idx).Obj);
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0){AL4_system.check_long_operation();	};
					// An entry that is not an assignment reports a localized parser error, and the
					// loop still goes on.
					if (AL4_system.Is_none (AL4_system.As_obj (j, C_Assign.NoneObj_C_Assign.hard_link))) {
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err (AL4_system.Localize_str[384+C_Fun.First_localize_item_C_Fun]);
					}
					AL4_object.Object_assign_hard (ref t, C_Assign.New().Obj);
					((C_Assign)t.Obj.write).F_Line = -1;
					((C_Assign)t.Obj.write).F_Pos = 0;
					AL4_object.Object_assign_weak (ref ((C_Assign)t.Obj.write).F_Function_, THIS.hard_link.Obj);
					((C_Assign)t.Obj.write).F_Level = ((C_Statement)j.Obj).F_Level;
					((C_Assign)t.Obj.write).F_Work = ((C_Statement)j.Obj).F_Work;
					((C_Statement)t.Obj).Do.CONSTRUCT();
					((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(t);
					((C_Expr)C_obj.Obj.write).F_Assignments_.Add(t);
					AL4_object.Object_assign_hard (ref ((C_Assign)t.Obj.write).F_Dest, THIS.Do.M_Copy_expr (((C_Assign)AL4_system.As_obj (j, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest).Obj); ((C_Assign)t.Obj).F_Dest.Ref_dec_hard ();
					AL4_object.Object_assign_hard (ref ((C_Assign)t.Obj.write).F_Source, THIS.Do.M_Copy_expr (((C_Assign)AL4_system.As_obj (j, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source).Obj); ((C_Assign)t.Obj).F_Source.Ref_dec_hard ();
				}/*fend*/
				
				
				// For operation 5, a variable found at position q in formal_p with a non-none
				// actual at the same position is replaced: if it is the second formal, q is 1 and
				// the result becomes a copy of actual_p[1], leaving the copied node unused as the
				// result.
				if (((C_Expr)X_Source.Obj).F_Operation == 5 && !((C_Fun)THIS.hard_link.Obj).F_final_replace_var) {
					q = ((C_Fun)THIS.hard_link.Obj).F_formal_p.IndexOf(((C_Expr)X_Source.Obj).F_Var_arg);
					if ( q >= 0 && !AL4_system.Is_none (((C_Fun)THIS.hard_link.Obj).F_actual_p.get_obj ((int)(q)))) {
						// The flag is set while the actual parameter is copied, so variables
						// inside it are not substituted again, and the finally restores the saved
						// value.
						bool idx_b4 = ((C_Fun)THIS.hard_link.Obj).F_final_replace_var ;
						try {
						((C_Fun)THIS.hard_link.Obj.write).F_final_replace_var = true ;
						AL4_object.Object_assign_hard (ref Y_Expr, THIS.Do.M_Copy_expr (((C_Fun)THIS.hard_link.Obj).F_actual_p.get_obj((int)(q)) ).Obj);/*/C_Expr*/		/*// replace with actual parameters*/
						Y_Expr.Ref_dec_hard();
						Substitute_done = true;
						}
						finally {
							((C_Fun)THIS.hard_link.Obj.write).F_final_replace_var = idx_b4 ;
						}
					}
					// If no substitution happened, a variable with an In_type_ under an actual
					// this becomes operation 7, with Arg1_ a copy of the actual this whose type is
					// set to that In_type_.
					if (!Substitute_done && !AL4_system.Is_none (((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_In_type_) && !AL4_system.Is_none (((C_Fun)THIS.hard_link.Obj).F_actual_this)) {
							((C_Expr)Y_Expr.Obj.write).F_Operation = 7;
							AL4_object.Object_assign_hard (ref ((C_Expr)Y_Expr.Obj.write).F_Var_arg , ((C_Expr)X_Source.Obj).F_Var_arg.Obj );
							AL4_object.Object_assign_weak (ref ((C_Expr)Y_Expr.Obj.write).F_Arg1_, THIS.Do.M_Copy_expr (((C_Fun)THIS.hard_link.Obj).F_actual_this).Obj); ((C_Expr)Y_Expr.Obj).F_Arg1_.Ref_dec_weak ();
							AL4_object.Object_assign_weak (ref ((C_Expr)((C_Expr)Y_Expr.Obj).F_Arg1_.Obj.write).F_Type_obj_, ((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_In_type_.Obj);
						}
					}
				}finally{
					((C_Fun)THIS.hard_link.Obj.write).F_level_copy = i_root;
				}
			/*/main ret> */	return Y_Expr;
			} catch (System.OutOfMemoryException exception_1) {
			// Out-of-memory and too-deep-recursion errors are reported and rethrown by nested
			// calls. The counter is read before the finally lowers it, so only the outermost call,
			// seeing 1, absorbs the error and returns none.
			AL4_system.Any_exception (exception_1);
			if (AL4_system.Recursion_counter > 1) throw; return C_Expr.NoneObj_C_Expr.hard_link;
			} catch (TooDeepRecursionException exception_2) {
			AL4_system.Any_exception (exception_2);
			if (AL4_system.Recursion_counter > 1) throw; return C_Expr.NoneObj_C_Expr.hard_link;
				} finally { AL4_system.Recursion_counter--;
			// The temporaries are released here, but Y_Expr is not, since it is the value
			// returned.
			C_obj.Ref_dec_hard();
			C_item_obj.Ref_dec_hard();
			fun.Ref_dec_hard();
			j.Ref_dec_hard();
			t.Ref_dec_hard();		}
		} //end of fun Copy_expr

																																		

	} /* end of class Methods_C_Fun */
	} /* end of namespace AL4_project */
