/*
 * These methods parse and check an enumeration-style FOR loop. M_for_enum reads an optional (MAX
 * n) limit and a call to a parameterless function. It builds a C_For that counts the loop variable
 * from M_E0's expression up to n. It puts a generated exit test at the head of the loop body,
 * compiles the user's body after it, and reads the matching closing symbol through
 * M_symbol_starting_block. While the body compiles, the loop sits on top of the function's
 * F_Nesting, so M_compile_done can record where the DONE part begins. M_check_done then checks the
 * finished block. M_automatic_indexing_on_Count gives a loop variable index types taken from the
 * shape of a range expression.
 */
namespace AL4_project
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using AL4;
  public partial class Methods_C_Fun : Methods_AL4_object
  {
    /// <summary>
    /// Matches the opening symbol of a loop block and returns the symbol that must close it. The
    /// opening symbol is stored on the statement as F_Starting_bracket.
    /// </summary>
    public virtual string M_symbol_starting_block(AL4.Ref_obj X_St)
    {
      string R = "";
  
      // ";" is the default result, so a block with no recognised opener is still treated as ending
      // with a semicolon after the error is reported.
      R = ";";
      // Both ":" and "?" are stored as ":". Either opener means the block ends with a semicolon
      // rather than a closing word or bracket.
      if (((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol(":") || ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol("?"))
      {
        ((C_Statement)(X_St.Obj.write)).F_Starting_bracket = ":";
        R = ";";
      }
      else if (((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol("{"))
      {
        ((C_Statement)(X_St.Obj.write)).F_Starting_bracket = "{";
        R = "}";
      }
      else if (((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol("<--"))
      {
        ((C_Statement)(X_St.Obj.write)).F_Starting_bracket = "<--";
        R = "-->";
      }
      else if (((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol("BEGIN"))
      {
        ((C_Statement)(X_St.Obj.write)).F_Starting_bracket = "BEGIN";
        R = "END";
      }
      else if (((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol("begin"))
      {
        ((C_Statement)(X_St.Obj.write)).F_Starting_bracket = "begin";
        R = "end";
      }
      else
      {
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[155 + C_Fun.First_localize_item_C_Fun]);
      }
      // Example: "BEGIN" returns "END" and "<--" returns "-->". The caller later waits for this
      // exact symbol.
      return R;
    }
  
    /// <summary>
    /// Tries range shapes in a fixed order and stops at the first that matches. A variable found
    /// this way (r_expr) has its whole index list copied; otherwise a single type (r_type) becomes
    /// the only index. Returns true only when X_v's indexing was replaced, and then also sets
    /// F_Automatic_indexing.
    /// </summary>
    public virtual bool M_automatic_indexing_on_Count(AL4.Ref_obj X_v, AL4.Ref_obj X_Range)
    {
      bool R = false;
      AL4.Ref_obj r_expr = C_Var.NoneObj_C_Var.hard_link;
      AL4.Ref_obj r_type = C_Type.NoneObj_C_Type.hard_link;
      AL4.Ref_obj r_type2 = C_Type.NoneObj_C_Type.hard_link;
  
      try
      {
        // Case: operation 4 calling the Count system function. When Count's first argument is a
        // variable that has index types, those types are reused. Otherwise the argument
        // expression's own type becomes the index.
        if (((C_Expr)(X_Range.Obj)).F_Operation == 4 && ((C_Expr)(X_Range.Obj)).F_Fun_.Obj == ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_SYSFUN_Count.Obj)
        {
          // Only the variable holding the first item is inspected; any further items of the Count
          // call are ignored.
          if (((C_Var)(((C_Expr)(((C_Expr)(X_Range.Obj)).F_Items_.get_obj(0)).Obj)).F_Var_arg.Obj).F_Indexing_.Count > 0)
          {
            AL4.AL4_object.Object_assign_hard(ref r_expr, ((C_Expr)(((C_Expr)(X_Range.Obj)).F_Items_.get_obj(0)).Obj).F_Var_arg.Obj);
          }
          else
          {
            AL4.AL4_object.Object_assign_hard(ref r_type, ((C_Expr)(((C_Expr)(X_Range.Obj)).F_Items_.get_obj(0)).Obj).Do.M_Type_expr().Obj);
            r_type.Ref_dec_hard();
          }
        }
        else if (((C_Expr)(X_Range.Obj)).F_Operation == 4 && ((C_Expr)(X_Range.Obj)).F_Fun_.Obj == ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_SYSFUN_Len.Obj)
        {
          AL4.AL4_object.Object_assign_hard(ref r_type, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TYPE_STR.Obj);
        }
        else if (((C_Expr)(X_Range.Obj)).F_Operation == 1 && ((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg1_.Obj)).F_Operation == 4 && ((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg1_.Obj)).F_Fun_.Obj == ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_SYSFUN_Count.Obj)
        {
          AL4.AL4_object.Object_assign_hard(ref r_type, ((C_Expr)(((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg1_.Obj)).F_Items_.get_obj(0)).Obj).Do.M_Type_expr().Obj);
          r_type.Ref_dec_hard();
        }
        else if (new byte[]{5, 7}.Contains(((C_Expr)(X_Range.Obj)).F_Operation) && ((C_Var)(((C_Expr)(X_Range.Obj)).F_Var_arg.Obj)).F_Indexing_.Count > 0)
        {
          AL4.AL4_object.Object_assign_hard(ref r_expr, ((C_Expr)(X_Range.Obj)).F_Var_arg.Obj);
        }
        else if (((C_Expr)(X_Range.Obj)).F_Operation == 1 && new byte[]{5, 7}.Contains(((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg1_.Obj)).F_Operation) && ((C_Var)(((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj)).F_Indexing_.Count > 0)
        {
          AL4.AL4_object.Object_assign_hard(ref r_expr, ((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj);
        }
        else if (((C_Expr)(X_Range.Obj)).F_Operation == 1 && ((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg1_.Obj)).F_Operation == 4 && ((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg1_.Obj)).F_Fun_.Obj == ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_SYSFUN_Len.Obj)
        {
          AL4.AL4_object.Object_assign_hard(ref r_type, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TYPE_STR.Obj);
        }
        else if (((C_Expr)(X_Range.Obj)).F_Operation == 1 && new byte[]{5, 7}.Contains(((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg2_.Obj)).F_Operation) && ((C_Var)(((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg2_.Obj)).F_Var_arg.Obj)).F_Indexing_.Count > 0)
        {
          AL4.AL4_object.Object_assign_hard(ref r_expr, ((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg2_.Obj)).F_Var_arg.Obj);
        }
        else if (((C_Expr)(X_Range.Obj)).F_Operation == 1 && ((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg2_.Obj)).F_Operation == 4 && ((C_Expr)(((C_Expr)(X_Range.Obj)).F_Arg2_.Obj)).F_Fun_.Obj == ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_SYSFUN_Len.Obj)
        {
          AL4.AL4_object.Object_assign_hard(ref r_type, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TYPE_STR.Obj);
        }
  
        // A matched variable takes priority over a matched type. Example: a range over a variable
        // declared with two index types gives X_v exactly those two types, in the same order.
        if (!AL4.AL4_system.Is_none(r_expr))
        {
          (((C_Var)(X_v.Obj)).F_Indexing_).Clear();
          // Each element is first assigned to r_type2 and then added. The finally block releases
          // r_type2 once after the loop.
          for (int fin2 = ((C_Var)(r_expr.Obj)).F_Indexing_.Count, fin1 = 0; fin1 < fin2; fin1++) {
            AL4.Ref_obj r_type2_2 = r_type2;
            AL4.AL4_object.Object_assign_hard(ref r_type2_2, ((C_Var)(r_expr.Obj)).F_Indexing_.get_obj(fin1).Obj);
            r_type2 = r_type2_2;if (--AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
            
            (((C_Var)(X_v.Obj.write)).F_Indexing_).Add(r_type2);
          }
          ((C_Var)(X_v.Obj.write)).F_Automatic_indexing = true;
          R = true;
          return R;
        }
        // No shape matched, so X_v's indexing is left unchanged and false is returned.
        if (AL4.AL4_system.Is_none(r_type))
        {
          return R;
        }
  
        (((C_Var)(X_v.Obj)).F_Indexing_).Clear();
        (((C_Var)(X_v.Obj.write)).F_Indexing_).Add(r_type);
        ((C_Var)(X_v.Obj.write)).F_Automatic_indexing = true;
        R = true;
        return R;
      }
      catch (System.OutOfMemoryException _ex)
      {
        // On out-of-memory the error is reported. It is rethrown only when Recursion_counter shows
        // nested calls; at the outer level the method returns false instead.
        AL4.AL4_system.Any_exception(_ex);
        if (AL4.AL4_system.Recursion_counter > 1)
        {
          throw;
        }
        R = false;
      } finally {
        // Every exit path, including the early returns, releases the three working references
        // here.
        r_expr.Ref_dec_hard();
        r_type.Ref_dec_hard();
        r_type2.Ref_dec_hard();
      }
  
      return R;
    }
  
    /// <summary>
    /// Parses "[(MAX n)] expr" followed by a block, where X_v is the loop variable. The resulting
    /// C_For is added to X_Block before its body is compiled. The loop counts from M_E0's range up
    /// to max_count. Each pass first evaluates expr, and a TRUE result breaks out of the loop.
    /// </summary>
    public virtual void M_for_enum(AL4.ArrayObjHard X_Block, AL4.Ref_obj X_v)
    {
      long line_index = 0;
      long max_count = 0;
      AL4.Ref_obj expressions = C_Expr.NoneObj_C_Expr.hard_link;
      AL4.Ref_obj cylce_for = C_For.NoneObj_C_For.hard_link;
      string finish_symbol = "";
      AL4.Ref_obj exit_if = C_Case.NoneObj_C_Case.hard_link;
      AL4.Ref_obj if_value = C_Case.NoneObj_C_Case.hard_link;
      AL4.Ref_obj break_for = C_For.NoneObj_C_For.hard_link;
      AL4.DynAObjHard loop_expr = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
      AL4.Ref_obj cst = C_Statement.NoneObj_C_Statement.hard_link;
  
      try
      {
        // The starting line is kept for the generated case and break statements and for the
        // semicolon diagnostic at the end.
        line_index = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Line;
        // Default upper bound when no (MAX n) prefix is given. Example: "(MAX 10)" sets the limit
        // to 10.
        max_count = 1000000;
        if (((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol("("))
        {
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("MAX");
          max_count = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Number();
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait(")");
        }
        // The enumerator expression is registered in the current function's F_All_expr before the
        // local reference is released.
        AL4.AL4_object.Object_assign_hard(ref expressions, C_Expr.M_Recognize_typed(((C_Fun)(THIS.hard_link.Obj)).F_Parse, 0).Obj);
        
        (((C_Fun)(((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Current_fun.Obj)).F_All_expr).Add(expressions);
        expressions.Ref_dec_hard();
        // The expression must be operation 2, and its function must not have modifier flag 3 set.
        if (((C_Expr)(expressions.Obj)).F_Operation != 2 || ((C_Fun)(((C_Expr)(expressions.Obj)).F_Fun_.Obj)).F_Modifiers.get_bool(3))
        {
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[156 + C_Fun.First_localize_item_C_Fun]);
        }
        // The enumerator function may not take parameters. Its result is tested as a condition on
        // every pass.
        if (((C_Fun)(((C_Expr)(expressions.Obj)).F_Fun_.Obj)).F_Param.Count > 0)
        {
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[157 + C_Fun.First_localize_item_C_Fun]);
        }
        //do break in for loop marker
        AL4.AL4_object.Object_assign_hard(ref cylce_for, C_For.New().Obj);
        // Links the loop and its variable in both directions. The variable's back-link (F_For_) is
        // weak, so the loop owns the variable and not the reverse.
        AL4.AL4_object.Object_assign_hard(ref ((C_For)(cylce_for.Obj.write)).F_Var, X_v.Obj);
        
        ((C_For)(cylce_for.Obj.write)).F_Line = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Line;
        
        ((C_For)(cylce_for.Obj.write)).F_Pos = 0;
        AL4.AL4_object.Object_assign_weak(ref ((C_For)(cylce_for.Obj.write)).F_Function_, THIS.hard_link.Obj);
        ((C_For)(cylce_for.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
        
        ((C_For)(cylce_for.Obj.write)).F_Breaked = true;
        ((C_Statement)(cylce_for.Obj)).Do.CONSTRUCT();
        
        AL4.AL4_object.Object_assign_weak(ref ((C_Var)(X_v.Obj.write)).F_For_, cylce_for.Obj);
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Skip_sp();
        // The loop is added to the enclosing block before its opening symbol is read.
        // M_symbol_starting_block then records F_Starting_bracket on it.
        X_Block.Add(cylce_for);
        finish_symbol = THIS.Do.M_symbol_starting_block(cylce_for);
        // A variable that already has a type must be of kind 1. It is then retyped to the integer
        // type in every case.
        if (!AL4.AL4_system.Is_none(((C_Var)(X_v.Obj)).F_Type_) && ((C_Type)(((C_Var)(X_v.Obj)).F_Type_.Obj)).F_Kind != 1)
        {
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[158 + C_Fun.First_localize_item_C_Fun]);
        }
        //first step is value = range1
        AL4.AL4_object.Object_assign_weak(ref ((C_Var)(X_v.Obj.write)).F_Type_, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TYPE_INT.Obj);
        // Range2 is a new expression (operation 11) wrapping a constant integer variable that
        // holds max_count. This bounds the number of iterations.
        AL4.AL4_object.Object_assign_hard(ref ((C_For)(cylce_for.Obj.write)).F_Range1, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).Do.M_E0().Obj);
        ((C_For)(cylce_for.Obj)).F_Range1.Ref_dec_hard();
        AL4.AL4_object.Object_assign_hard(ref ((C_For)(cylce_for.Obj.write)).F_Range2, C_Expr.New().Obj);
        
        ((C_Expr)(((C_For)(cylce_for.Obj)).F_Range2.Obj.write)).F_Operation = 11;
        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_For)(cylce_for.Obj)).F_Range2.Obj.write)).F_Var_arg, C_Var.New().Obj);
        
        ((C_Var)(((C_Expr)(((C_For)(cylce_for.Obj)).F_Range2.Obj)).F_Var_arg.Obj.write)).F_Line = 0;
        // Type, value, and CONSTRUCT are set on this constant in that order. Range2 is then
        // registered in this function's F_All_expr.
        AL4.AL4_object.Object_assign_weak(ref ((C_Var)(((C_Expr)(((C_For)(cylce_for.Obj)).F_Range2.Obj)).F_Var_arg.Obj.write)).F_Type_, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TYPE_INT.Obj);
        
        ((C_Var)(((C_Expr)(((C_For)(cylce_for.Obj)).F_Range2.Obj)).F_Var_arg.Obj.write)).F_Int_c = max_count;
        ((C_Var)(((C_Expr)(((C_For)(cylce_for.Obj)).F_Range2.Obj)).F_Var_arg.Obj)).Do.CONSTRUCT();
        
        (((C_Fun)(THIS.hard_link.Obj)).F_All_expr).Add(((C_For)(cylce_for.Obj)).F_Range2);
        
        (((C_Fun)(THIS.hard_link.Obj.write)).F_Nesting).Add(cylce_for);
        
        ((C_Fun)(THIS.hard_link.Obj.write)).F_nesting_level = ((C_Fun)(THIS.hard_link.Obj)).F_nesting_level + 1;
        // Generated head of the body: a case on the enumerator expression. It is kept in the
        // current function's F_Keep_statements and becomes block entry 0, before any user
        // statement.
        AL4.AL4_object.Object_assign_hard(ref exit_if, C_Case.New().Obj);
        ((C_Case)(exit_if.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
        ((C_Case)(exit_if.Obj.write)).F_Line = line_index;
        ((C_Case)(exit_if.Obj.write)).F_Pos = 0;
        AL4.AL4_object.Object_assign_weak(ref ((C_Case)(exit_if.Obj.write)).F_Function_, THIS.hard_link.Obj);
        AL4.AL4_object.Object_assign_hard(ref ((C_Case)(exit_if.Obj.write)).F_Condition, expressions.Obj);
        ((C_Statement)(exit_if.Obj)).Do.CONSTRUCT();
        (((C_Fun)(((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Current_fun.Obj)).F_Keep_statements).Add(exit_if);
        (((C_For)(cylce_for.Obj.write)).F_Block_).Add(exit_if);
        // A branch matching the value TRUE_c, nested inside the case on the enumerator expression.
        AL4.AL4_object.Object_assign_hard(ref if_value, C_Case.New().Obj);
        ((C_Case)(if_value.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
        ((C_Case)(if_value.Obj.write)).F_Line = line_index;
        ((C_Case)(if_value.Obj.write)).F_Pos = 0;
        AL4.AL4_object.Object_assign_weak(ref ((C_Case)(if_value.Obj.write)).F_Function_, THIS.hard_link.Obj);
        (((C_Case)(if_value.Obj.write)).F_Values).Add(((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TRUE_c);
        ((C_Statement)(if_value.Obj)).Do.CONSTRUCT();
        (((C_Fun)(((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Current_fun.Obj)).F_Keep_statements).Add(if_value);
        (((C_Case)(exit_if.Obj.write)).F_Block_).Add(if_value);
        // Statement with F_Work 4 pointing at cylce_for through F_Loop_, placed inside the TRUE
        // branch. A TRUE result from the enumerator therefore leaves this loop.
        AL4.AL4_object.Object_assign_hard(ref break_for, C_For.New().Obj);
        ((C_For)(break_for.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
        ((C_For)(break_for.Obj.write)).F_Line = line_index;
        ((C_For)(break_for.Obj.write)).F_Pos = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Pos;
        AL4.AL4_object.Object_assign_weak(ref ((C_For)(break_for.Obj.write)).F_Function_, THIS.hard_link.Obj);
        ((C_For)(break_for.Obj.write)).F_Work = 4;
        AL4.AL4_object.Object_assign_weak(ref ((C_For)(break_for.Obj.write)).F_Loop_, cylce_for.Obj);
        ((C_Statement)(break_for.Obj)).Do.CONSTRUCT();
        (((C_Fun)(((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Current_fun.Obj)).F_Keep_statements).Add(break_for);
        (((C_Case)(if_value.Obj.write)).F_Block_).Add(break_for);
        // loop_expr is emptied before M_compile_block fills it with the user's body statements.
        loop_expr.Delete_range(0, int.MaxValue);
        THIS.Do.M_compile_block(loop_expr);
        // Each compiled statement is appended after the generated exit test and also kept in the
        // current function's F_Keep_statements.
        for (int fin2 = loop_expr.Count, fin1 = 0; fin1 < fin2; fin1++) {
          AL4.Ref_obj cst_2 = cst;
          AL4.AL4_object.Object_assign_hard(ref cst_2, loop_expr.get_obj(fin1).Obj);
          cst = cst_2;if (--AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
          
          (((C_For)(cylce_for.Obj.write)).F_Block_).Add(cst);
          (((C_Fun)(((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Current_fun.Obj.write)).F_Keep_statements).Add(cst);
        }
        //end of compile of for block
        
        //end of for loop
        //delete marker for's break
        
        (((C_Fun)(THIS.hard_link.Obj)).F_Nesting).Remove(cylce_for);
        
        ((C_Fun)(THIS.hard_link.Obj.write)).F_nesting_level = ((C_Fun)(THIS.hard_link.Obj)).F_nesting_level - 1;
        // For ";" blocks the diagnostic gives the starting line as line_index + 1. Other blocks
        // must end with the exact closer returned earlier, such as "}" or "END".
        if (";".Equals(finish_symbol))
        {
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Want_semicolon("ending FOR started at line " + AL4.AL4_system.Str((double)((line_index + 1))));
        }
        else
        {
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait(finish_symbol);
        }
        // Checks the DONE part only after the body and its closing symbol have been handled.
        THIS.Do.M_check_done(cylce_for);
      }
      catch (System.OutOfMemoryException _ex)
      {
        AL4.AL4_system.Any_exception(_ex);
        if (AL4.AL4_system.Recursion_counter > 1)
        {
          throw;
        }
      } finally {
        expressions.Ref_dec_hard();
        cylce_for.Ref_dec_hard();
        exit_if.Ref_dec_hard();
        if_value.Ref_dec_hard();
        break_for.Ref_dec_hard();
        loop_expr.Clear();
        cst.Ref_dec_hard();
      }
    }
  
    /// <summary>
    /// Marks where the DONE part of the innermost enclosing FOR begins. It is reported as an error
    /// if the innermost nesting entry is not a C_For, or if that loop already has a DONE.
    /// </summary>
    public virtual void M_compile_done()
    {
      AL4.Ref_obj r_for = C_For.NoneObj_C_For.hard_link;
  
      try
      {
        // As_obj turns an entry that is not a C_For into the none object, which the next check
        // then reports.
        AL4.AL4_object.Object_assign_hard(ref r_for, AL4.AL4_system.As_obj(((C_Fun)(THIS.hard_link.Obj)).F_Nesting.get_obj(((C_Fun)(THIS.hard_link.Obj)).F_Nesting.Count - 1), C_For.NoneObj_C_For.hard_link).Obj);
        if (AL4.AL4_system.Is_none(r_for))
        {
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[159 + C_Fun.First_localize_item_C_Fun]);
        }
        // A negative F_Done means no DONE has been seen yet, so any value of 0 or more means a
        // second DONE.
        if (((C_For)(r_for.Obj)).F_Done >= 0)
        {
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[160 + C_Fun.First_localize_item_C_Fun]);
        }
        
        ((C_For)(r_for.Obj.write)).F_Done = ((C_For)(r_for.Obj)).F_Block_.Count;
      } finally {
        r_for.Ref_dec_hard();
      }
    }
  
    /// <summary>
    /// Checks a finished loop block. Statements with F_Work 18 are skipped throughout. Diagnostics
    /// are reported at chosen lines by moving the parser's F_Line and restoring it in a finally
    /// block.
    /// </summary>
    public virtual void M_check_done(AL4.Ref_obj X_f)
    {
      long i = 0;
      AL4.Ref_obj cst1 = C_Statement.NoneObj_C_Statement.hard_link;
      AL4.DynAObjHard list = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
      long i2 = 0;
  
      try
      {
        // cst1 becomes the last statement in the block whose F_Work is not 18.
        for (i = ((C_For)(X_f.Obj)).F_Block_.Count - 1; i >= 0; i--) {
          if (--AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
          
          if (((C_Statement)(((C_For)(X_f.Obj)).F_Block_.get_obj((int)i).Obj)).F_Work != 18)
          {
            AL4.AL4_object.Object_assign_hard(ref cst1, ((C_For)(X_f.Obj)).F_Block_.get_obj((int)i).Obj);
            break;
          }
        }
        // Without DONE, ending the body with an F_Work 4 or 7 statement only produces a warning.
        // The warning is reported one line before that statement's line.
        if (((C_For)(X_f.Obj)).F_Done < 0)
        {
          if (new byte[]{4, 7}.Contains(((C_Statement)(cst1.Obj)).F_Work))
          {
            long line_save = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Line;
            try
            {
              
              ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write).F_Line = ((C_Statement)(cst1.Obj)).F_Line - 1;
              ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[161 + C_Fun.First_localize_item_C_Fun]);
            } finally {
              
              ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write).F_Line = line_save;
            }
          }
          return;
        }
        // With DONE, the last significant statement must have F_Work 4 or 7. Otherwise an error is
        // reported at the line of the first DONE statement.
        if (!new byte[]{4, 7}.Contains(((C_Statement)(cst1.Obj)).F_Work))
        {
          long line_save = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Line;
          try
          {
            
            ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write).F_Line = ((C_Statement)(((C_For)(X_f.Obj)).F_Block_.get_obj((int)((C_For)(X_f.Obj)).F_Done).Obj)).F_Line;
            // A statement line of zero or less falls back to the loop's own line for the report.
            if (((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Line <= 0)
            {
              
              ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write).F_Line = ((C_For)(X_f.Obj)).F_Line;
            }
            ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[162 + C_Fun.First_localize_item_C_Fun]);
          } finally {
            
            ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write).F_Line = line_save;
          }
          return;
        }
        for (i = ((C_For)(X_f.Obj)).F_Block_.Count - 1; i >= 0; i--) {
          if (--AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
          
          list.Delete_range(0, int.MaxValue);
          list.Clear();
          list.Add(((C_For)(X_f.Obj)).F_Block_.get_obj((int)i));
          if ((C_Fun.M_has_continue(list, X_f)))
          {
            break;
          }
        }
        // i2 becomes the first statement at or after F_Done whose F_Work is not 18. If there is
        // none, it stays F_Done.
        i2 = ((C_For)(X_f.Obj)).F_Done;
        for (i = ((C_For)(X_f.Obj)).F_Done; i < ((C_For)(X_f.Obj)).F_Block_.Count; i++) {
          if (--AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
          
          if (((C_Statement)(((C_For)(X_f.Obj)).F_Block_.get_obj((int)i).Obj)).F_Work != 18)
          {
            i2 = i;
            break;
          }
        }
        // Walks down from i2 and returns on reaching F_Done. Entries between them are all F_Work
        // 18, so only the statement at i2 is tested for a continue reaching this loop. If it has
        // one, an error is reported at the DONE line.
        for (i = i2; i >= 0; i--) {
          if (--AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
          
          if (i == ((C_For)(X_f.Obj)).F_Done)
          {
            return;
          }
          if (((C_Statement)(((C_For)(X_f.Obj)).F_Block_.get_obj((int)i).Obj)).F_Work != 18)
          {
            list.Clear();
            list.Add(((C_For)(X_f.Obj)).F_Block_.get_obj((int)i));
            if ((C_Fun.M_has_continue(list, X_f)))
            {
              long line_save = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Line;
              try
              {
                
                ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write).F_Line = ((C_Statement)(((C_For)(X_f.Obj)).F_Block_.get_obj((int)((C_For)(X_f.Obj)).F_Done).Obj)).F_Line;
                ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[163 + C_Fun.First_localize_item_C_Fun]);
              } finally {
                
                ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write).F_Line = line_save;
              }
              return;
            }
          }
        }
      }
      catch (System.OutOfMemoryException _ex)
      {
        AL4.AL4_system.Any_exception(_ex);
        if (AL4.AL4_system.Recursion_counter > 1)
        {
          throw;
        }
      } finally {
        cst1.Ref_dec_hard();
        list.Clear();
      }
    }
  }
}
