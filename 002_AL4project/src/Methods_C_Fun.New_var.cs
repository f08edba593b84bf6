/*
 * Compiles a local variable declaration inside the function being parsed. It scans one or more
 * names and checks each against existing variables, functions, fields and names already used in
 * the function, reporting errors or warnings. It then builds one variable object that carries all
 * the names, attaches it to the function's locals, and returns it wrapped in an expression node. A
 * helper walks the class and its base chain looking for a field with the same name. Two accessors
 * read and set the function's last destination, which a set can lock against the next set.
 */
using System;
using AL4;

namespace AL4_project
{
  public partial class Methods_C_Fun : Methods_AL4_object
  {
    // funs for objects, functions and methods
    public virtual Ref_obj M_new_var(Ref_obj X_T)
    {
      Ref_obj
        _Result = C_Expr.NoneObj_C_Expr.hard_link,
        V_F = C_Fun.NoneObj_C_Fun.hard_link,
        V_V = C_Var.NoneObj_C_Var.hard_link,
        V_Var = C_Var.NoneObj_C_Var.hard_link;
      DynAStr
        V_List = new DynAStr();
      string
        X = "";
      bool
        V_Local_is_field = false;
      int
        n, i, by;

      try
      {
        // Empties the list over its whole possible range, since 2147483647 is the largest int,
        // before the parser fills it with the declared names.
        V_List.Delete_range(0, 2147483647L);
        ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(V_List, "");
        n = V_List.Count;
        for (i = 0; i < n; i++)
        {
          X = V_List.get_str(i);
          // The shared activity counter is decremented on every pass, and check_long_operation
          // runs once it goes negative; both loops in this method do the same.
          if ((--AL4_system.global_activity_counter) < 0)
          {
            AL4_system.check_long_operation();
          }
          // Looks up a function named X in the class now being compiled, so that a variable hiding
          // it can be warned about below.
          AL4_object.Object_assign_hard(ref V_F, ((C_Type)(object)((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Search_fun(X, 4, false).Obj);
          V_F.Ref_dec_hard();
          // In a dummy compile the duplicate checks here are skipped, and later the name is not
          // recorded and the variable is not added to the locals.
          if (!(((C_Fun)(object)THIS.hard_link.Obj).F_Dummy_compile))
          {
            // An existing variable with this name is an error; the message shows its line plus one
            // and the whole name of the type it belongs to.
            AL4_object.Object_assign_hard(ref V_V, THIS.Do.M_Search_var(X, true).Obj);
            V_V.Ref_dec_hard();
            if (!(AL4_system.Is_none(V_V)))
            {
              THIS.Do.M_err(AL4_system.Localize_str[242 + C_Fun.First_localize_item_C_Fun] + ": " + X + " (" + AL4_system.Localize_str[243 + C_Fun.First_localize_item_C_Fun] + " " + AL4_system.Str(((C_Var)(object)V_V.Obj).F_Line+1) + " " + AL4_system.Localize_str[244 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Type)(object)((C_Var)(object)V_V.Obj).F_In_type_.Obj).Do.M_Whole_name() + ")");
            }
            else if (((C_Fun)(object)THIS.hard_link.Obj).F_all_id.IndexOf(X)>=0)
            {
              // No variable was found, but the name was already used as an identifier in this
              // function, so a different error is reported.
              THIS.Do.M_err(AL4_system.Localize_str[245 + C_Fun.First_localize_item_C_Fun] + ": " + X);
            }
          }
          // The variable found is not one of this function's locals, so it lives elsewhere; unless
          // modifier bit 3 is set, a warning is given and the new variable is flagged as sharing a
          // field's name.
          if ((!AL4_system.Is_none(V_V)) && (((C_Fun)(object)THIS.hard_link.Obj).F_Local_var.IndexOf(V_V)<0))
          {
            if (!(((C_Fun)(object)THIS.hard_link.Obj).F_Modifiers.get_bool(3)))
            {
              THIS.Do.M_warn(AL4_system.Localize_str[246 + C_Fun.First_localize_item_C_Fun] + X);
              V_Local_is_field = true;
            }
          }
          else if (!AL4_system.Is_none(V_F))
          {
            // A function of the same name is only warned about; the message gives its class and
            // its start line plus one.
            THIS.Do.M_warn(AL4_system.Localize_str[247 + C_Fun.First_localize_item_C_Fun] + ": " + X + " (" + AL4_system.Localize_str[248 + C_Fun.First_localize_item_C_Fun] + " " + AL4_system.Localize_str[249 + C_Fun.First_localize_item_C_Fun] + ((C_Type)(object)((C_Fun)(object)V_F.Obj).Do.M_Class().Obj).Do.M_Whole_name() + " " + AL4_system.Str(((C_Fun)(object)V_F.Obj).F_Line_start+1) + ")");
          }
          if (!(((C_Fun)(object)THIS.hard_link.Obj).F_Modifiers.get_bool(3)))
          {
            // Unless modifier bit 3 is set, the class and its bases are also searched for a field
            // of this name.
            THIS.Do.M_check_reusing_field_name(X);
          }
          if (!(((C_Fun)(object)THIS.hard_link.Obj).F_Dummy_compile))
          {
            ((C_Fun)(object)THIS.hard_link.Obj.write).F_all_id.Add(X);
          }
        }
        // The variable's line is the parser's line plus the compiler's line offset.
        AL4_object.Object_assign_hard(ref V_Var, C_Var.New().Owned_by(THIS.hard_link).Obj);
        ((C_Var)(object)V_Var.Obj.write).F_Line = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Line+((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_Add_to_line;
        // Type, enclosing function and enclosing local scope are weak links, while the function's
        // locals list and the result expression hold the variable.
        AL4_object.Object_assign_weak(ref ((C_Var)(object)V_Var.Obj.write).F_Type_, X_T.Obj);
        ((C_Var)(object)V_Var.Obj.write).F_Same_name_as_field = V_Local_is_field;
        AL4_object.Object_assign_weak(ref ((C_Var)(object)V_Var.Obj.write).F_In_fun_, THIS.hard_link.Obj);
        AL4_object.Object_assign_weak(ref ((C_Var)(object)V_Var.Obj.write).F_In_local_, ((C_Fun)(object)THIS.hard_link.Obj).F_Current_local.Obj);
        ((C_Var)(object)V_Var.Obj).Do.CONSTRUCT();
        // Every scanned name goes into the same variable object, so a declaration such as "a, b"
        // yields one variable with two names.
        n = V_List.Count;
        for (by = 0; by < n; by++)
        {
          X = V_List.get_str(by);
          if ((--AL4_system.global_activity_counter) < 0)
          {
            AL4_system.check_long_operation();
          }
          ((C_Var)(object)V_Var.Obj.write).F_Names.Add(X);
        }
        if (!(((C_Fun)(object)THIS.hard_link.Obj).F_Dummy_compile))
        {
          ((C_Fun)(object)THIS.hard_link.Obj.write).F_Local_var.Add(V_Var);
        }
        if (((C_Fun)(object)THIS.hard_link.Obj).F_Compiling_debug)
        {
          ((C_Var)(object)V_Var.Obj.write).F_Declared_in_debug = true;
        }
        ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var)(object)V_Var.Obj).F_Names);
        ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var)(object)V_Var.Obj).F_Names);
        ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_local_names(((C_Var)(object)V_Var.Obj).F_Names);
        // After the names, "[" makes the variable an array; if the next character is "{", a size
        // type name is scanned, resolved in the parser's class and checked for import before "]"
        // is required.
        if (((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("["))
        {
          ((C_Var)(object)V_Var.Obj.write).F_Is_array = true;
          if ("{".Equals(((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))
          {
            ((C_Var)(object)V_Var.Obj.write).F_Is_fixed = true;
            ((C_Var)(object)V_Var.Obj.write).F_Size_n = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
            AL4_object.Object_assign_weak(ref ((C_Var)(object)V_Var.Obj.write).F_Size_type_, ((C_Type)(object)((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Find_type(((C_Var)(object)V_Var.Obj).F_Size_n).Obj);
            ((C_Var)(object)V_Var.Obj).F_Size_type_.Ref_dec_weak();
            ((C_Type)(object)((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Can_be_imported(((C_Var)(object)V_Var.Obj).F_Size_type_,((C_Var)(object)V_Var.Obj).F_Size_n);
          }
          ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
        }
        // The result is an expression with operation code 5 that holds the new variable as its
        // argument.
        AL4_object.Object_assign_hard(ref _Result, C_Expr.New().Owned_by(THIS.hard_link).Obj);
        ((C_Expr)(object)_Result.Obj.write).F_Operation = 5;
        AL4_object.Object_assign_hard(ref ((C_Expr)(object)_Result.Obj.write).F_Var_arg, V_Var.Obj);
      }
      catch (System.OutOfMemoryException AL4_exception)
      {
        // Out of memory is reported; when nested deeper than one level it is rethrown, otherwise
        // the none expression is returned.
        AL4_system.Any_exception(AL4_exception);
        if (AL4_system.Recursion_counter>1)
        {
          throw;
        }
        _Result = C_Expr.NoneObj_C_Expr.hard_link;
      }
      finally {
        // Runs on every exit path, so the name list is emptied and the temporary references are
        // released even after an error.
        V_List.Clear();
        V_F.Ref_dec_hard();
        V_Var.Ref_dec_hard();
        V_V.Ref_dec_hard();
      }
      return _Result;
    }
    /// <summary>
    /// Warns if the name matches a field of the current class or any base class, and stops at the
    /// first match.
    /// </summary>
    public virtual void M_check_reusing_field_name(string X_N)
    {
      Ref_obj
        V_C = C_Type.NoneObj_C_Type.hard_link,
        V_F = C_Var.NoneObj_C_Var.hard_link;
      long
        i;
      int
        n, k;

      try
      {
        AL4_object.Object_assign_hard(ref V_C, THIS.Do.M_Class().Obj);
        V_C.Ref_dec_hard();
        // At most 100 levels of the base chain are searched, which also ends the walk if the chain
        // loops.
        for (i = 1; i<=100; i++)
        {
          if ((--AL4_system.global_activity_counter) < 0)
          {
            AL4_system.check_long_operation();
          }
          n = ((C_Type)(object)V_C.Obj).F_Field.Count;
          for (k = 0; k < n; k++)
          {
            AL4_object.Object_assign_hard(ref V_F, ((C_Type)(object)V_C.Obj).F_Field.get_obj(k).Obj);
            if ((--AL4_system.global_activity_counter) < 0)
            {
              AL4_system.check_long_operation();
            }
            if ((((C_Var)(object)V_F.Obj).F_Names.IndexOf(X_N))>=0)
            {
              THIS.Do.M_warn(AL4_system.Localize_str[250 + C_Fun.First_localize_item_C_Fun] + " " + X_N + " " + AL4_system.Localize_str[251+C_Fun.First_localize_item_C_Fun]);
              return;
            }
          }
          // Moves up to the base type; a none base means the root has been reached without a
          // match.
          AL4_object.Object_assign_hard(ref V_C, ((C_Type)(object)V_C.Obj).F_Base_.Obj);
          if (AL4_system.Is_none(V_C))
          {
            return;
          }
        }
      }
      finally
      {
        V_C.Ref_dec_hard();
        V_F.Ref_dec_hard();
      }
    }
    /// <summary>
    /// Returns the function's last destination expression through a hard assignment, so the caller
    /// receives a hard reference.
    /// </summary>
    public virtual Ref_obj M_Last_dest()
    {
      Ref_obj
        _Result = C_Expr.NoneObj_C_Expr.hard_link;

      AL4_object.Object_assign_hard(ref _Result, ((C_Fun)(object)THIS.hard_link.Obj).F_Last_destination.Obj);
      return _Result;
    }
    public virtual void M_Set_last_dest(Ref_obj X_Value, bool X_Fix)
    {
      // If the previous set locked the destination, an error is reported with the text of the
      // current source line, but the new value is still stored.
      if (((C_Fun)(object)THIS.hard_link.Obj).F_Fix_last_dest)
      {
        ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[252 + C_Fun.First_localize_item_C_Fun] + ": [" + ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)(((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Line)) + "]");
      }
      // X_Fix decides whether the next call to this method will report that error.
      AL4_object.Object_assign_hard(ref ((C_Fun)(object)THIS.hard_link.Obj.write).F_Last_destination, X_Value.Obj);
      ((C_Fun)(object)THIS.hard_link.Obj.write).F_Fix_last_dest = X_Fix;
    }
  }
}
