namespace AL4_project

{
  using AL4;

 /// <summary>
 /// Holds the teardown for one C_Fun, so a finished function stops holding its lists and links to
 /// other objects.
 /// </summary>
 public partial class Methods_C_Fun : AL4.Methods_AL4_object
    {
      #region Destructor for C_Fun
      /// <summary>
      /// Reset C_Fun fields for memory management.
      /// </summary>
     public override void DESTRUCT()
     {
       // The try block is empty, so the whole reset lives in the finally block and always runs
       // once DESTRUCT is entered.
       try
       {
      } finally
      {
      // Reset reference (weak) fields.
      AL4_object.Object_assign_hard(ref THIS.F_Parse, C_Parser.NoneObj_C_Parser); 
      // Reset collection fields.
      THIS.F_Names.Clear();
      THIS.F_Names_low.Clear(); // AL4, 00744: Collection # F_Names_low cleared.
      THIS.F_hash_name.Clear();
      THIS.F_hash_low.Clear(); // AL4, 00744: Collection # F_hash_low cleared.
      THIS.F_Param.Clear();
      // Reset reference (weak) fields.
      AL4_object.Object_assign_hard(ref THIS.F_Result, C_Var.NoneObj_C_Var); 
      // Links to other functions and types (redirect, ancestor, class, overload base, getter,
      // setter and similar) go through Object_assign_weak; owned values such as the result
      // variable go through Object_assign_hard. Keep that pairing when adding a field.
      AL4_object.Object_assign_weak(ref THIS.F_Redirect_, C_Fun.NoneObj_C_Fun); 
      // Reset collection fields.
      THIS.F_Block.Clear();
      THIS.F_Local_var.Clear();
      THIS.F_Call_functions_.Clear();
      THIS.F_Use_functions_.Clear();
      THIS.F_Call_from.Clear();
      // Reset reference (weak) fields.
      AL4_object.Object_assign_weak(ref THIS.F_Ancestor_, C_Fun.NoneObj_C_Fun); 
      AL4_object.Object_assign_weak(ref THIS.F_Class_, C_Type.NoneObj_C_Type); 
      // Reset collection fields.
      THIS.F_All_expr.Clear();
      THIS.F_All_var.Clear();
      THIS.F_Keep_statements.Clear();
      THIS.F_Passing_arrays.Clear();
      THIS.F_Weak_arrays_passing.Clear(); // AL4, 00744: Collection # F_Weak_arrays_passing cleared.
      THIS.F_Passing_to_function_.Clear();
      THIS.F_Passing_as_param.Clear();
      THIS.F_Overloaded_.Clear(); // AL4, 00744: Collection # F_Overloaded_ cleared.
      // Reset reference (weak) fields.
      AL4_object.Object_assign_weak(ref THIS.F_Overload_base_, C_Fun.NoneObj_C_Fun); 
      AL4_object.Object_assign_hard(ref THIS.F_Stored_param, C_Var.NoneObj_C_Var); 
      AL4_object.Object_assign_weak(ref THIS.F_Getter_method_, C_Fun.NoneObj_C_Fun); 
      AL4_object.Object_assign_weak(ref THIS.F_Getter_field_, C_Var.NoneObj_C_Var); 
      AL4_object.Object_assign_weak(ref THIS.F_Setter_, C_Fun.NoneObj_C_Fun); 
      // Reset collection fields.
      THIS.F_Wait_names_f.Clear();
      THIS.F_Waiting_.Clear();
      THIS.F_Lines_waiting.Clear(); // AL4, 00744: Collection # F_Lines_waiting cleared.
      // Reset reference (weak) fields.
      AL4_object.Object_assign_hard(ref THIS.F_Last_expr, C_Expr.NoneObj_C_Expr); 
      AL4_object.Object_assign_weak(ref THIS.F_Last_fun_, C_Fun.NoneObj_C_Fun); 
      // Reset collection fields.
      THIS.F_Operator_classes_.Clear(); // AL4, 00744: Collection # F_Operator_classes_ cleared.
      // Reset reference (weak) fields.
      AL4_object.Object_assign_weak(ref THIS.F_Pop_method_, C_Fun.NoneObj_C_Fun); 
      // Reset collection fields.
      THIS.F_Depends.Clear();
      // Reset reference (weak) fields.
      AL4_object.Object_assign_hard(ref THIS.F_Trap_field, C_Var.NoneObj_C_Var); 
      // Reset collection fields.
      THIS.F_Nesting.Clear();
      THIS.F_Assignments_to_RESULT.Clear();
      THIS.F_all_final.Clear();
      THIS.F_Warnings_indexing1.Clear();
      THIS.F_Warnings_indexing2.Clear();
      THIS.F_all_id.Clear();
      // Reset reference (weak) fields.
      AL4_object.Object_assign_hard(ref THIS.F_Last_arg, C_Expr.NoneObj_C_Expr); 
      AL4_object.Object_assign_hard(ref THIS.F_Current_local, C_Local.NoneObj_C_Local);
      // Reset collection fields.
      THIS.F_All_statements.Clear();
      // The replacement lists are cleared together, so none is left holding entries after the
      // others are emptied.
      THIS.F_replace_from.Clear();
      THIS.F_replace_to.Clear();
      THIS.F_count_replace.Clear();
      THIS.F_save_repl.Clear();
      // Reset reference (weak) fields.
      AL4_object.Object_assign_hard(ref THIS.F_Last_destination, C_Expr.NoneObj_C_Expr); 
      AL4_object.Object_assign_hard(ref THIS.F_Assign_target, C_Expr.NoneObj_C_Expr); 
      AL4_object.Object_assign_hard(ref THIS.F_temp_Dest, C_Var.NoneObj_C_Var); 
      AL4_object.Object_assign_hard(ref THIS.F_temp_Source, C_Var.NoneObj_C_Var); 
      // Reset collection fields.
      THIS.F_Classes_created_.Clear();
      THIS.F_functions_passed_to_.Clear();
      // Reset reference (weak) fields.
      AL4_object.Object_assign_weak(ref THIS.F_fun_inlining_, C_Fun.NoneObj_C_Fun); 
      AL4_object.Object_assign_hard(ref THIS.F_removing_var, C_Var.NoneObj_C_Var); 
      // Reset collection fields.
      THIS.F_formal_p.Clear();
      // Formal and actual parameter lists are cleared together, so neither keeps entries the other
      // has dropped.
      THIS.F_actual_p.Clear();
      // Reset reference (weak) fields.
      AL4_object.Object_assign_hard(ref THIS.F_actual_this, C_Expr.NoneObj_C_Expr); 
      AL4_object.Object_assign_weak(ref THIS.F_inline_fun_, C_Fun.NoneObj_C_Fun); 
      AL4_object.Object_assign_hard(ref THIS.F_actual_result, C_Expr.NoneObj_C_Expr); 
      AL4_object.Object_assign_hard(ref THIS.F_debug_Expr, C_Expr.NoneObj_C_Expr); 
        // Runs only after all of this object's own fields are reset, so the base part of the
        // teardown sees C_Fun already emptied.
        base.DESTRUCT();
      }  // try...finally
     }
     #endregion // DESTRUCT for C_Fun

  #region [indices] and set THIS => for class C_Fun

  #endregion [indices] and set THIS => for class C_Fun

     #region Methods for C_Fun

     // Currently no special methods.
     #endregion Methods for class C_Fun
     
 } // end of Methods_C_Fun
} // end of namespace AL4_project
