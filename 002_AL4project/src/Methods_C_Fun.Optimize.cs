/*
 * Simplifies the statement tree of one function in repeated passes and counts every change in the
 * compiler's F_Optimizations_count. M_Optimize_now walks a block depth-first and hands each
 * statement to the FOR and CASE routines here. At the outermost level it first runs
 * M_replace_calls_to_functions over the whole block, and at the end it runs M_remove_unused_vars.
 * That routine clears the variable usage flags and marks them again, then deletes unused locals
 * and, through F_removing_var, the assignments to them. M_Optimize_now,
 * M_walk_statements_removing_dest and M_replace_calls_to_functions share
 * AL4_system.Recursion_counter: they throw past Max_recursion_deep, rethrow depth and
 * out-of-memory errors while nested, and swallow them at the outermost call.
 */
namespace AL4_project {
    public partial class Methods_C_Fun : AL4.Methods_AL4_object {
///<summary>
/// Optimizes the statements of block X_B of this function now. Nested blocks are optimized first,
/// one level deeper (X_Level_op + 1); the branches of a CASE are not statements of their own, so
/// only their bodies are walked. Then the statements are visited from the last to the first, so
/// that a removal does not shift what is still to be visited: a FOR that never runs (F1), that has
/// no body (F2) or that runs exactly once (F3) is removed or replaced by its body, a CASE with a
/// constant selector is replaced by the branch it selects (C2), a CASE whose branches hold only
/// comments and whose conditions call no function is removed (C3), and branches that can never be
/// taken are dropped (C1). At the outermost level (X_Level_op 0) the calls to functions are
/// replaced first (E1, E2) and unused local variables are removed last (V0). Each change adds 1
/// to the compiler's F_Optimizations_count, and the caller repeats its passes until that stays 0.
///</summary>
        public virtual void M_Optimize_now(AL4.ArrayObjHard X_B, long X_Level_op){
            // The depth check runs before the counter is raised, so a throw here leaves the
            // counter as it was; the finally block below undoes only the increment on the next
            // line.
            if (AL4.AL4_system.Recursion_counter>AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
            ++AL4.AL4_system.Recursion_counter;
            // Working references start at the shared none objects and hold counted hard links,
            // which the finally block releases with Ref_dec_hard on every exit.
            var V_St = C_Statement.NoneObj_C_Statement.hard_link;
            var V_Branch = C_Statement.NoneObj_C_Statement.hard_link;
            var Comp = C_Compiler.NoneObj_C_Compiler.hard_link;
            // W_B is a scratch block that stays empty for C3, so passing it to M_replace_statement
            // removes the CASE without inserting anything.
            var W_B = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
            long i = 0;
            string V_op = "";
            bool V_calls = false;
try {
try {
            // Comp is the compiler reached through this function's F_Parse; it supplies the C1
            // limit and receives the F_Optimizations_count increments.
            AL4.AL4_object.Object_assign_hard(ref Comp, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
            Comp.Ref_dec_hard();
            // Calls are replaced over the whole tree once, before any structural change. This
            // happens only at level 0 because that routine recurses into nested blocks itself.
            if (X_Level_op==0) THIS.Do.M_replace_calls_to_functions(X_B);
            // Walking from the last index down means that deleting or expanding statement i never
            // moves statements 0..i-1, which are still to be visited. Statements inserted at i are
            // not revisited in this pass. Example: with 5 statements, replacing index 3 by a
            // two-statement body leaves indices 0..2 in place.
            for (i = X_B.Count-1; i >= 0; --i) {
                // Every loop step here and below decrements the shared activity counter and calls
                // check_long_operation once it drops below zero.
                if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                AL4.AL4_object.Object_assign_hard(ref V_St, X_B.get_obj((int)(i)).Obj);
                // Statements with F_Work 8 hold their branches in F_Block_, so recursion goes one
                // step further, into each branch's F_Block_.
                if (((C_Statement)V_St.Obj).F_Work==8) {
                    for (int j = 0; j < ((C_Statement)V_St.Obj).F_Block_.Count; ++j) {
                        AL4.AL4_object.Object_assign_hard(ref V_Branch, ((C_Statement)V_St.Obj).F_Block_.get_obj(j).Obj);
                        THIS.Do.M_Optimize_now(((C_Statement)V_Branch.Obj).F_Block_, X_Level_op+1);
                    }
                }
                else if (((C_Statement)V_St.Obj).F_Block_.Count>0) THIS.Do.M_Optimize_now(((C_Statement)V_St.Obj).F_Block_, X_Level_op+1);
                // V_op is reset for each statement, so only a change made to this statement gets
                // logged and counted below.
                V_op = "";
                switch ((int)(((C_Statement)V_St.Obj).F_Work)) {
                case 12:
                    // The else-if chain lets at most one of F1, F2 and F3 act on this statement
                    // per pass. After a change, index i may no longer hold the same FOR.
                    if (THIS.Do.M_should_optimize("F1")&&C_Fun.M_for_remove_loop_not_executing(X_B, i)) V_op = "F1";
                    else if (THIS.Do.M_should_optimize("F2")&&C_Fun.M_for_remove_loop_not_having_body(X_B, i)) V_op = "F2";
                    else if (THIS.Do.M_should_optimize("F3")&&THIS.Do.M_for_remove_header_for_once_executing(X_B, i)) V_op = "F3";
                    break;
                case 8:
                    // C2 fires when the CASE condition has operation 11, and
                    // M_case_to_single_branch does the selection. The break ends the switch, so C3
                    // and C1 never see the replaced statement.
                    if (THIS.Do.M_should_optimize("C2")&&((C_Expr)((C_Case)AL4.AL4_system.As_obj(V_St, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).F_Operation==11) {
                        C_Fun.M_case_to_single_branch(X_B, i);
                        V_op = "C2";
                        break;
                    }
                    if (THIS.Do.M_should_optimize("C3")&&C_Fun.M_all_branches_empty(AL4.AL4_system.As_obj(V_St, C_Case.NoneObj_C_Case.hard_link))) {
                        // The selector and the branch conditions are still evaluated when a
                        // condition calls a function, so such a CASE is kept.
                        V_calls = C_Fun.M_functions_called_in_expr(((C_Case)AL4.AL4_system.As_obj(V_St, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition);
                        // The scan stops at the first branch condition that calls a function; the
                        // selector is tested first.
                        for (int j = 0; j < ((C_Statement)V_St.Obj).F_Block_.Count && !V_calls; ++j) {
                            V_calls = C_Fun.M_functions_called_in_expr(((C_Case)AL4.AL4_system.As_obj(((C_Statement)V_St.Obj).F_Block_.get_obj(j), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition);
                        }
                        // Replacing statement i with the empty W_B deletes the CASE.
                        if (!V_calls) {
                            W_B.Clear();
                            C_Fun.M_replace_statement(X_B, i, W_B);
                            V_op = "C3";
                            break;
                        }
                    }
                    // Counts and logs its own changes.
                    if (THIS.Do.M_should_optimize("C1")&&((C_Compiler)Comp.Obj).F_Count_C1<((C_Compiler)Comp.Obj).Do.M_Maximum_op("C1")) THIS.Do.M_optimize_sequential_case(V_St, X_B, i);
                    break;
                }
                // Only F1, F2, F3, C2 and C3 reach this point; C1 leaves V_op empty.
                if (!("").Equals(V_op)) {
                    THIS.Do.M_log_op(V_St, V_op);
                    ((C_Compiler)Comp.Obj.write).F_Optimizations_count = ((C_Compiler)Comp.Obj).F_Optimizations_count+1;
                }
            }
            // Runs after every statement of the top block is done, so removals by the F and C
            // rules are reflected when usage is marked again. A true result means at least one
            // local was deleted.
            if (X_Level_op==0&&THIS.Do.M_should_optimize("V0")&&THIS.Do.M_remove_unused_vars()) {
                ((C_Compiler)Comp.Obj.write).F_Optimizations_count = ((C_Compiler)Comp.Obj).F_Optimizations_count+1;
            }
          } catch(AL4.TooDeepRecursionException E){AL4.AL4_system.Any_exception(E);
            if (AL4.AL4_system.Recursion_counter>1) throw;
          return;}
            catch(System.OutOfMemoryException _7E){AL4.AL4_system.Any_exception(_7E); // Out of memory
            if (AL4.AL4_system.Recursion_counter>1) throw;
          // Runs on every exit, including rethrows: it restores the counter, releases the
          // references and empties W_B.
          return;} } finally {--AL4.AL4_system.Recursion_counter; V_St.Ref_dec_hard(); V_Branch.Ref_dec_hard(); W_B.Clear();}
        }


///<summary>Uses arrays</summary>
        public virtual bool M_Uses_arrays(){
            // Returns true at the first parameter or local that has F_Is_array, checking the
            // parameters first.
            bool result = false;
            var V = C_Var.NoneObj_C_Var.hard_link;
try {
            long i = 0;
            // With no parameters the end index is -1, and the guard on the next line skips the
            // do-while entirely.
            long i_end__253680 = ((C_Fun)THIS.hard_link.Obj).F_Param.Count-1;
            if (i <= i_end__253680) { do{ 
              AL4.AL4_object.Object_assign_hard(ref V, ((C_Fun)THIS.hard_link.Obj).F_Param.get_obj((int)(i)).Obj);
              if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
              if (((C_Var)V.Obj).F_Is_array) {
                  result = true;
                  return result;
             }
              ++i;
           } while (i <= i_end__253680); }

            // The same counter i is reused for the locals, so it must be reset to 0.
            i = 0;
            long i_end__253937 = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count-1;
            if (i <= i_end__253937) { do{ 
              AL4.AL4_object.Object_assign_hard(ref V, ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj((int)(i)).Obj);
              if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
              if (((C_Var)V.Obj).F_Is_array) {
                  result = true;
                  return result;
             }
              ++i;
           } while (i <= i_end__253937); }

              // Reached only when no parameter or local is an array, so the result is false.
              return result;
          } finally {V.Ref_dec_hard();}
        }


///<summary>Optimize sequential CASE</summary>
        public virtual void M_optimize_sequential_case(AL4.Ref_obj X_Cas, AL4.ArrayObjHard X_B,
  long X_Index){
            long Ei = 0;
            var V_Stmt = C_Statement.NoneObj_C_Statement.hard_link;
try {
try {
              // Branches are scanned from the last index down to 0, because the end bound becomes
              // -1 and the test is Ei > -1. Deleting branch Ei then does not shift the branches
              // still to be checked.
              long i = ((C_Case)X_Cas.Obj).F_Block_.Count-1;
              long i_end__254236 = 0;
              --i_end__254236;
              for (Ei = i; Ei > i_end__254236; --Ei) {
                  if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                  // A branch is dropped when its F_Work is not 9 and its condition has operation
                  // 11 with F_Int_c 0. Example: branches with F_Int_c 0, 1, 0 at indices 0..2 lose
                  // index 2, then index 0, which leaves the former index 1 at 0.
                  if (((C_Statement)((C_Case)X_Cas.Obj).F_Block_.get_obj((int)(Ei)).Obj).F_Work!=9&&((C_Expr)((C_Case)AL4.AL4_system.As_obj(((C_Case)X_Cas.Obj).F_Block_.get_obj((int)(Ei)), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).F_Operation==11&&((C_Var)((C_Expr)((C_Case)AL4.AL4_system.As_obj(((C_Case)X_Cas.Obj).F_Block_.get_obj((int)(Ei)), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).F_Var_arg.Obj).F_Int_c==0) {
                      // Each deletion is logged against the CASE as [#Ei] and counts once for C1
                      // and once for the optimization total.
                      THIS.Do.M_log_op(X_Cas,"["+"#"+AL4.AL4_system.Str(Ei)+"]");
                      ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Count_C1 = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_C1+1;
                      ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Optimizations_count = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Optimizations_count+1;
                      ((C_Case)X_Cas.Obj).F_Block_.Delete((int)(Ei));
                 }
             }

              // || binds looser than &&, so this holds when branch 0 has F_Work 9, or when its
              // condition has operation 11 with a nonzero F_Int_c. In either case the whole CASE
              // gives way to that branch's statements.
              if (((C_Statement)((C_Case)X_Cas.Obj).F_Block_.get_obj((int)(0)).Obj).F_Work==9||((C_Expr)((C_Case)AL4.AL4_system.As_obj(((C_Case)X_Cas.Obj).F_Block_.get_obj((int)(0)), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).F_Operation==11&&((C_Var)((C_Expr)((C_Case)AL4.AL4_system.As_obj(((C_Case)X_Cas.Obj).F_Block_.get_obj((int)(0)), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).F_Var_arg.Obj).F_Int_c!=0) {
                  ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Count_C1 = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_C1+1;
                  ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Optimizations_count = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Optimizations_count+1;
                  THIS.Do.M_log_op(X_Cas,"C1[ELSE]");
                  // The CASE is deleted from the enclosing block first, so inserting at X_Index +
                  // j puts the branch body, in order, where the CASE stood. Example: a
                  // three-statement body lands at X_Index, X_Index+1 and X_Index+2.
                  X_B.Delete((int)(X_Index));
                  long j1 = ((C_Statement)(((C_Case)X_Cas.Obj).F_Block_.get_obj((int)(0))).Obj).F_Block_.Count;
                  long j1_end__255687 = (int)(j1-1);
                  long j = 0;
                  // For a branch with no statements the guard skips the loop, and the CASE is
                  // simply removed.
                  if (j <= j1_end__255687) { do{ 
                    AL4.AL4_object.Object_assign_hard(ref V_Stmt, ((C_Statement)(((C_Case)X_Cas.Obj).F_Block_.get_obj((int)(0))).Obj).F_Block_.get_obj((int)(j)).Obj);
                    if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    X_B.Insert((int)(X_Index+j), V_Stmt);
                    ++j;
                 } while (j <= j1_end__255687); }

              }

          } catch(System.OutOfMemoryException _3E){AL4.AL4_system.Any_exception(_3E); // Out of memory
            // This method does not raise Recursion_counter, so the test reflects only the depth of
            // its callers.
            if (AL4.AL4_system.Recursion_counter>1) throw;
          return;} } finally {V_Stmt.Ref_dec_hard();}
        }


///<summary>Writes to log_op</summary>
        public virtual void M_log_op(AL4.Ref_obj X_St, string X_Text){
            // Logging does nothing unless the compiler's F_Verbose2 is set. The entry names the
            // statement's work through Names_E_work and ends with CR LF.
            if (((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj).F_Verbose2==false) return;
            C_Log_html.M_Log(X_Text+" Statement: Work = "+C_Statement.Names_E_work[(int)(((C_Statement)X_St.Obj).F_Work)]+", Total_stmt="+AL4.AL4_system.Str(((C_Statement)X_St.Obj).F_Total_stmt)+'\r'+'\n');
        }


///<summary>Writes to log_op</summary>
        public virtual void M_log_expr(AL4.Ref_obj X_E, string X_Text){
            var S = "";
            if (((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj).F_Verbose2==false) return;
            // For operations 5 and 7 the code reads F_Var_arg as a C_Var and appends its whole
            // name.
            if (AL4.AL4_system.ArrayContains(new byte[]{5,7}, ((C_Expr)X_E.Obj).F_Operation)) {
                S = ", Variable = "+((C_Var)(((C_Expr)X_E.Obj).F_Var_arg).Obj).Do.M_Whole_name();
          }

            // Unlike M_log_op, no line break is appended here.
            C_Log_html.M_Log(X_Text+" Expression: Operation = "+C_Expr.Names_E_operation[(int)(((C_Expr)X_E.Obj).F_Operation)]+S);
        }


///<summary>Writes to log_op</summary>
        public virtual void M_log_var(AL4.Ref_obj X_V, string X_Text){
            if (((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj).F_Verbose2==false) return;
            C_Log_html.M_Log(X_Text+" Variable: "+((C_Var)X_V.Obj).Do.M_Whole_name());
        }


///<summary>A copy of expression failed: X_Reason</summary>
        public virtual void M_when_copy_expr_failed(string X_Reason){
              ((C_Fun)THIS.hard_link.Obj.write).F_reason_cannot = X_Reason;
        }


///<summary>For once executing</summary>
        public virtual bool M_for_remove_header_for_once_executing(AL4.ArrayObjHard X_B, long X_Index /* Position of "for" */){
            bool result = false;
            var V_For = C_For.NoneObj_C_For.hard_link;
            long Pos = 0;
            var V_Assign = C_Assign.NoneObj_C_Assign.hard_link;
try {
            AL4.AL4_object.Object_assign_hard(ref V_For, AL4.AL4_system.As_obj(X_B.get_obj((int)(X_Index)), C_For.NoneObj_C_For.hard_link).Obj);
            // A loop flagged F_Breaked or F_Continued, or one with a non-none F_Array, is left
            // unchanged and false is returned.
            if (((C_For)V_For.Obj).F_Breaked||((C_For)V_For.Obj).F_Continued||!AL4.AL4_system.Is_none(((C_For)V_For.Obj).F_Array)) {
                return result;
           }


            // && binds tighter than ||, so there are two alternative tests: both bounds have
            // operation 5 on the same variable object, or both have operation 11 with equal
            // F_Int_c. Example: bounds with F_Int_c 4 and 4 match; 4 and 5 do not.
            if (((C_Expr)((C_For)V_For.Obj).F_Range1.Obj).F_Operation==5&&((C_Expr)((C_For)V_For.Obj).F_Range2.Obj).F_Operation==5&&((C_Expr)((C_For)V_For.Obj).F_Range1.Obj).F_Var_arg.Obj==((C_Expr)((C_For)V_For.Obj).F_Range2.Obj).F_Var_arg.Obj||((C_Expr)((C_For)V_For.Obj).F_Range1.Obj).F_Operation==11&&((C_Expr)((C_For)V_For.Obj).F_Range2.Obj).F_Operation==11&&((C_Var)((C_Expr)((C_For)V_For.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c==((C_Var)((C_Expr)((C_For)V_For.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c) {
                result = true;
                Pos = X_Index;
                // When the loop variable is read, an assignment of Range1 to it is built and put
                // where the FOR stood, so the variable still gets the start bound after the loop
                // header is gone.
                if (((C_Var)((C_For)V_For.Obj).F_Var.Obj).F_Used_for_r) {
                    AL4.AL4_object.Object_assign_hard(ref V_Assign, C_Assign.New().Obj);
                    ((C_Assign)V_Assign.Obj.write).F_Line = ((C_For)V_For.Obj).F_Line;
                    ((C_Assign)V_Assign.Obj.write).F_Pos = 0;
                    // The new statement has F_Work 0 and an operation 5 destination on the loop
                    // variable, the same shape that M_walk_statements_removing_dest matches.
                    AL4.AL4_object.Object_assign_weak(ref ((C_Assign)V_Assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                    ((C_Assign)V_Assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                    ((C_Assign)V_Assign.Obj.write).F_Work = 0;
                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)V_Assign.Obj.write).F_Dest, C_Expr.New().Obj);
                    ((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj.write).F_Operation = 5;
                    AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj.write).F_Var_arg, ((C_For)V_For.Obj).F_Var.Obj);
                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)V_Assign.Obj.write).F_Source, ((C_For)V_For.Obj).F_Range1.Obj);
                    ((C_Assign)V_Assign.Obj).Do.CONSTRUCT();
                    ((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(V_Assign);
                    // Inserting before the FOR moves it to Pos + 1, hence the increment before the
                    // replacement.
                    X_B.Insert((int)(Pos), V_Assign);
                    ++Pos;
               }
                // The FOR at Pos is replaced by its body, and true is returned whether or not an
                // assignment was added.
                C_Fun.M_replace_statement(X_B, Pos, ((C_For)V_For.Obj).F_Block_);
           }
              return result;
              }
             catch(System.OutOfMemoryException _4E){AL4.AL4_system.Any_exception(_4E); // Out of memory
            if (AL4.AL4_system.Recursion_counter>1) throw;
            // Out of memory yields false at the outermost level.
            return false;
              } finally {V_For.Ref_dec_hard(); V_Assign.Ref_dec_hard();}
        }


///<summary>Remove unused local vars</summary>
        public virtual bool M_remove_unused_vars(){
            bool result = false;
            var V_Var = C_Var.NoneObj_C_Var.hard_link;
            long i1 = 0;
            var V_LV = C_Var.NoneObj_C_Var.hard_link;
try {
            // The first pass resets the usage flags. Parameters get F_Used_for_w true, so they can
            // never pass the removal test; other locals start as neither read nor written.
            long j1 = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count-1;
            long j1_end__260781 = 0;
            --j1_end__260781;
            for (i1 = j1; i1 > j1_end__260781; --i1) {
                if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                AL4.AL4_object.Object_assign_hard(ref V_Var, ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj((int)(i1)).Obj);
                if (((C_Var)V_Var.Obj).F_Is_param) {
                    ((C_Var)V_Var.Obj.write).F_Used_for_w = true;
               }

                else{ 
                    ((C_Var)V_Var.Obj.write).F_Used_for_r = false;
                    ((C_Var)V_Var.Obj.write).F_Used_for_w = false;
               }
           }



            // The flags are then set again by walking the function's whole F_Block, so statements
            // removed earlier no longer count as uses.
            C_Fun.M_walk_statements_marking_vars_used(((C_Fun)THIS.hard_link.Obj).F_Block);
            long j11 = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count-1;
            long j11_end__260882 = 0;
            --j11_end__260882;
            // Scanning backwards lets F_Local_var.Delete(i1) leave the unvisited lower indices in
            // place.
            for (i1 = j11; i1 > j11_end__260882; --i1) {
                if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                AL4.AL4_object.Object_assign_hard(ref V_LV, ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj((int)(i1)).Obj);
                // A local is removed only if every test holds: not F_Replaced, not none, F_Line
                // not negative, type kind not 5, a name that does not begin with _ or X__extr,
                // F_Count_ref 0, not F_Assigned, and neither read nor written by the walk.
                // Example: a local named _tmp is always kept.
                if (((C_Var)V_LV.Obj).F_Replaced==false&&!AL4.AL4_system.Is_none(V_LV)&&((C_Var)V_LV.Obj).F_Line>=0&&((C_Type)((C_Var)V_LV.Obj).F_Type_.Obj).F_Kind!=5&&!("_").Equals(AL4.AL4_system.Single_symbol(((C_Var)V_LV.Obj).F_Names.get_str(0), 0))&&!C_String_functions.M_Starting(((C_Var)V_LV.Obj).F_Names.get_str(0),"X__extr")&&((C_Var)V_LV.Obj).F_Count_ref==0&&((C_Var)V_LV.Obj).F_Assigned==false&&((C_Var)V_LV.Obj).F_Used_for_r==false&&((C_Var)V_LV.Obj).F_Used_for_w==false) {
                    THIS.Do.M_log_var(V_LV,"V0");
                    ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Count_remove_local_var = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_remove_local_var+1;
                    // The running count and the variable and function names are printed in console
                    // colour 12, and the colour then returns to 7.
                    C_Console.M_Console_color(12);
                    AL4.AL4_system.Write(AL4.AL4_system.Str(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_remove_local_var));
                    AL4.AL4_system.Write(" "+AL4.AL4_system.Localize_str[381+C_Fun.First_localize_item_C_Fun]+": "+((C_Var)V_LV.Obj).Do.M_Whole_name());
                    AL4.AL4_system.Write(" "+AL4.AL4_system.Localize_str[382+C_Fun.First_localize_item_C_Fun]+": "+THIS.Do.M_Whole_name()+'\r'+'\n');
                    C_Console.M_Console_color(7);
                    // F_removing_var tells M_walk_statements_removing_dest which destination to
                    // strip, so it must be set before that walk.
                    AL4.AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_removing_var, V_LV.Obj);
                    THIS.Do.M_walk_statements_removing_dest(((C_Fun)THIS.hard_link.Obj).F_Block);
                    result = true;
                    ((C_Fun)THIS.hard_link.Obj).F_Local_var.Delete((int)(i1));
               }
           }

            return result;
          } finally {V_Var.Ref_dec_hard(); V_LV.Ref_dec_hard();}
        }


///<summary>Removes statements, that assign to the variable being removed</summary>
        public virtual void M_walk_statements_removing_dest(AL4.ArrayObjHard X_B){
            if (AL4.AL4_system.Recursion_counter>AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
            ++AL4.AL4_system.Recursion_counter;
            long i = 0;
            var V_St = C_Statement.NoneObj_C_Statement.hard_link;
            var V_Assign = C_Assign.NoneObj_C_Assign.hard_link;
            bool t = false;
            var W_B = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
try {
try {
              // This walk also runs backwards, so X_B.Delete(i) leaves the lower indices
              // unchanged.
              long i1 = X_B.Count-1;
              long i1_end__263487 = 0;
              --i1_end__263487;
              for (i = i1; i > i1_end__263487; --i) {
                  if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                  AL4.AL4_object.Object_assign_hard(ref V_St, X_B.get_obj((int)(i)).Obj);
                  switch ((int)(((C_Statement)V_St.Obj).F_Work)) {
                  case 0:
                  case 1:
                  case 2:
                  case 3:
                  case 13:
                  case 16:
                  case 17:
                  case 18:
                   // These F_Work values are handled as assignments.
                   AL4.AL4_object.Object_assign_hard(ref V_Assign, AL4.AL4_system.As_obj(V_St, C_Assign.NoneObj_C_Assign.hard_link).Obj);
                    t = false;
                    // A destination with operation 5 on the variable being removed is first
                    // replaced with the none expression.
                    if (((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj).F_Operation==5&&((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj).F_Var_arg.Obj==((C_Fun)THIS.hard_link.Obj).F_removing_var.Obj) {
                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)V_Assign.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                        t = true;
                   }


                    if (t) {
                        // The statement is deleted only when its F_Work is not 3 and its source is
                        // not a function call; otherwise it stays, with only its destination
                        // cleared.
                        if (AL4.AL4_system.ArrayContains(new byte[]{3}, ((C_Statement)V_St.Obj).F_Work)==false&&C_Fun.M_is_fun(((C_Assign)V_Assign.Obj).F_Source)==false) {
                            C_Console.M_Console_color(14);
                            // The message gives the statement's F_Total_stmt, its object index and
                            // its line counted from 1.
                            AL4.AL4_system.Write(AL4.AL4_system.Localize_str[383+C_Fun.First_localize_item_C_Fun]+": "+AL4.AL4_system.Str(((C_Statement)V_St.Obj).F_Total_stmt)+" obj: "+AL4.AL4_system.Str(C_System_functions.M_Total_obj_index(V_St))+" (line: "+AL4.AL4_system.Str(((C_Statement)V_St.Obj).F_Line+1)+")"+'\r'+'\n');
                            C_Console.M_Console_color(7);
                            X_B.Delete((int)(i));
                       }
                   }


                    // An F_Back_ statement is walked by wrapping it in the one-item scratch block
                    // W_B, which Delete_range empties first. This still works after a deletion,
                    // because V_St keeps its hard link to the statement.
                    if (AL4.AL4_system.Is_none(((C_Assign)AL4.AL4_system.As_obj(V_St, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_)==false) {
                        W_B.Delete_range(0,2147483647);
                        W_B.Add(((C_Assign)AL4.AL4_system.As_obj(V_St, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_);
                        THIS.Do.M_walk_statements_removing_dest(W_B);
                   }
                    // break leaves only the switch, so the nested F_Block_ below is walked for
                    // every statement, assignments included.
                    break;
               }
                THIS.Do.M_walk_statements_removing_dest(((C_Statement)V_St.Obj).F_Block_);
           }
          } catch(AL4.TooDeepRecursionException E){AL4.AL4_system.Any_exception(E);
            if (AL4.AL4_system.Recursion_counter>1) throw;
          return;}
            catch(System.OutOfMemoryException _5E){AL4.AL4_system.Any_exception(_5E); // Out of memory
            if (AL4.AL4_system.Recursion_counter>1) throw;
          // Runs on every exit and lowers the counter raised at the start.
          return;} } finally {AL4.AL4_system.Dec(ref  AL4.AL4_system.Recursion_counter); V_St.Ref_dec_hard(); V_Assign.Ref_dec_hard(); W_B.Clear();}
        }


///<summary>Replace calls to functions</summary>
        public virtual void M_replace_calls_to_functions(AL4.ArrayObjHard X_B){
            if (AL4.AL4_system.Recursion_counter>AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
            ++AL4.AL4_system.Recursion_counter;
            var V_St = C_Statement.NoneObj_C_Statement.hard_link;
            var W_B = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
            var V_Assign = C_Assign.NoneObj_C_Assign.hard_link;
try {
try {
            // The count is read once, and the loop runs forward. Nested blocks are handled before
            // the statement's own expressions.
            int L0_ = X_B.Count;
            for (var i = 0; i < L0_; ++i) {
            AL4.AL4_object.Object_assign_hard(ref V_St, X_B.get_obj((int)(i)).Obj);
            if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
            if (((C_Statement)V_St.Obj).F_Block_.Count>0) THIS.Do.M_replace_calls_to_functions(((C_Statement)V_St.Obj).F_Block_);
            switch ((int)(((C_Statement)V_St.Obj).F_Work)) {
            case 0:
            case 1:
            case 2:
            case 3:
            case 13:
            case 16:
            case 17:
            case 18:
             // For this group the destination, the source and any F_Back_ statement are processed.
             THIS.Do.M_replace_in_expr(((C_Assign)AL4.AL4_system.As_obj(V_St, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest);
              THIS.Do.M_replace_in_expr(((C_Assign)AL4.AL4_system.As_obj(V_St, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source);
              if (AL4.AL4_system.Is_none(((C_Assign)AL4.AL4_system.As_obj(V_St, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_)==false) {
                  W_B.Delete_range(0,2147483647);
                  W_B.Add(((C_Assign)AL4.AL4_system.As_obj(V_St, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_);
                  THIS.Do.M_replace_calls_to_functions(W_B);
             }


              AL4.AL4_object.Object_assign_hard(ref V_Assign, AL4.AL4_system.As_obj(V_St, C_Assign.NoneObj_C_Assign.hard_link).Obj);
              // An F_Work 0 assignment whose destination and source both have operation 11, and
              // whose destination variable is the compiler's F_NONE_c, becomes F_Work 18. Its
              // source variable's F_Str_c is set as shown, and F_Work 18 is still in this group on
              // later passes.
              if (((C_Statement)V_St.Obj).F_Work==0&&((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj).F_Operation==11&&((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj).F_Var_arg.Obj==((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj&&((C_Expr)((C_Assign)V_Assign.Obj).F_Source.Obj).F_Operation==11) {
                  ((C_Statement)V_St.Obj.write).F_Work = 18;
                  ((C_Var)((C_Expr)((C_Assign)V_Assign.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Str_c = ("removed const");
             }
              break;
           case 4:
            case 5:
            case 6:
            case 12:
             ((C_Var)(((C_For)AL4.AL4_system.As_obj(V_St, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj).write).F_Used_for_r = true;
              THIS.Do.M_replace_in_expr(((C_For)AL4.AL4_system.As_obj(V_St, C_For.NoneObj_C_For.hard_link).Obj).F_Array);
              THIS.Do.M_replace_in_expr(((C_For)AL4.AL4_system.As_obj(V_St, C_For.NoneObj_C_For.hard_link).Obj).F_Range1);
              THIS.Do.M_replace_in_expr(((C_For)AL4.AL4_system.As_obj(V_St, C_For.NoneObj_C_For.hard_link).Obj).F_Range2);
              break;
           case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 14:
              // For this group the condition, both range bounds and F_Formatted are processed.
              THIS.Do.M_replace_in_expr(((C_Case)AL4.AL4_system.As_obj(V_St, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition);
              THIS.Do.M_replace_in_expr(((C_Case)AL4.AL4_system.As_obj(V_St, C_Case.NoneObj_C_Case.hard_link).Obj).F_Range1);
              THIS.Do.M_replace_in_expr(((C_Case)AL4.AL4_system.As_obj(V_St, C_Case.NoneObj_C_Case.hard_link).Obj).F_Range2);
              THIS.Do.M_replace_in_expr(((C_Case)AL4.AL4_system.As_obj(V_St, C_Case.NoneObj_C_Case.hard_link).Obj).F_Formatted);
              break;
           // Other kinds need nothing; continue and break act the same here because nothing
           // follows the switch.
           default:
            continue;
           }
       }
          } catch(AL4.TooDeepRecursionException E){AL4.AL4_system.Any_exception(E);
            if (AL4.AL4_system.Recursion_counter>1) throw;
          return;}
            catch(System.OutOfMemoryException _6E){AL4.AL4_system.Any_exception(_6E); // Out of memory
            if (AL4.AL4_system.Recursion_counter>1) throw;
          return;} } finally {AL4.AL4_system.Dec(ref  AL4.AL4_system.Recursion_counter); V_St.Ref_dec_hard(); W_B.Clear(); V_Assign.Ref_dec_hard();}
        }
}
}
