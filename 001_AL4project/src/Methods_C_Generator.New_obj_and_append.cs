/*
 * Emits C# source text for assignment-like statements of the compiled language: the assignments
 * queued for a new object's initialisation, plain and append assignments, console output and
 * input, break, continue, return, and chains of case branches. Most methods write lines straight
 * into the generator's shared output list F_o, indented by F_spaces, while the string-returning
 * ones hand their text back to the caller. Generator state such as F_is_left_side, F_spaces and
 * F_line_current_statement is changed only around a single call and restored in finally blocks, so
 * nested generation sees its own settings. Several methods trap OutOfMemoryException, report it,
 * and rethrow it only when running below the outermost recursion level.
 */
namespace AL4_project {
using System;

using AL4;

public partial class Methods_C_Generator: Methods_AL4_object
{
  /// <summary>
  /// Gives the generator object that these methods work on, read through the writable side of the
  /// link.
  /// </summary>
  public C_Generator     THIS             { get{ return (C_Generator)     this.write;}}

  /// <summary>
  /// Generates the assignments held in the generator's pending F_new_init expression as statements
  /// on the object that X_A's destination names, and returns them as one string with each statement
  /// preceded by a CRLF. For each assignment, the part that should name the new object is pointed
  /// at X_A's destination for one generation call and then put back, so the stored expression tree
  /// ends as it began.
  /// </summary>
  public virtual string M_gen_init_new_obj(Ref_obj X_A)
  {
    string result = "";
    Ref_obj new_init         = C_Expr.NoneObj_C_Expr.hard_link;
    Ref_obj s                = C_Statement.NoneObj_C_Statement.hard_link;
    Ref_obj a                = C_Assign.NoneObj_C_Assign.hard_link;

    try {
    // Takes a hard reference to the pending list before clearing the generator field, so the list
    // stays alive here while nested generation no longer sees it as pending.
    Object_assign_hard(ref new_init, ((C_Generator)THIS.hard_link.Obj).F_new_init.Obj);
    Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_new_init, C_Expr.NoneObj_C_Expr.hard_link.Obj);

    // The count is read once, and the loop runs over the list held in the local reference.
    for (int i = 0, max_i = ((C_Expr)new_init.Obj).F_Assignments_.Count; i < max_i; i++) {
      Object_assign_hard(ref s, ((C_Expr)new_init.Obj).F_Assignments_.get_obj(i).Obj);
      // Counts down the shared activity budget, and the long-operation check runs once the budget
      // goes negative.
      if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();

  // As_obj is given the none assignment as its fallback value.
  Object_assign_hard(ref a, AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link).Obj);

      // Chooses by the shape of the destination. ID, ASSIGN, BRACKET and OUTPUT are rewritten and
      // generated, the operations listed further down fall through to the error after the switch,
      // and any other operation is skipped without output.
      switch (((C_Expr)((C_Assign)a.Obj).F_Dest.Obj).F_Operation) {
      case C_Expr.E_operation.ID: {
  Ref_obj save_left = C_Expr.NoneObj_C_Expr.hard_link;
  Object_assign_hard(ref save_left, ((C_Expr)((C_Assign)a.Obj).F_Dest.Obj).F_Arg1_.Obj);
  try {
  // A weak link is enough here because save_left holds the original argument by a hard reference
  // until the finally block restores it.
  Object_assign_weak(ref ((C_Expr)((C_Assign)a.Obj).F_Dest.Obj.write).F_Arg1_, ((C_Assign)X_A.Obj).F_Dest.Obj);
  result += "\r\n" + ( THIS.Do.M_generate_assign_or_append(a));
} finally {
  Object_assign_weak(ref ((C_Expr)((C_Assign)a.Obj).F_Dest.Obj.write).F_Arg1_, save_left.Obj);
}
  continue; }
      case C_Expr.E_operation.ASSIGN: {
        // Only a member access on the source side gets its object part redirected to the new
        // object; other sources are generated unchanged.
        if (((C_Expr)((C_Assign)a.Obj).F_Source.Obj).F_Operation == C_Expr.E_operation.POINT) {
          Ref_obj save_this = C_Expr.NoneObj_C_Expr.hard_link;
          Object_assign_hard(ref save_this, ((C_Expr)((C_Assign)a.Obj).F_Source.Obj).F_This_.Obj);
          try {
          Object_assign_weak(ref ((C_Expr)((C_Assign)a.Obj).F_Source.Obj.write).F_This_, ((C_Assign)X_A.Obj).F_Dest.Obj);
          result += "\r\n" + ( THIS.Do.M_generate_assign(a));
        } finally {
          Object_assign_weak(ref ((C_Expr)((C_Assign)a.Obj).F_Source.Obj.write).F_This_, save_this.Obj);
        }
        } else {
          result += "\r\n" + ( THIS.Do.M_generate_assign(a));
        }
  continue; }
      case C_Expr.E_operation.BRACKET: {
        // An indexed destination is handled only when the indexed part is a plain identifier.
        // Otherwise a localized error naming that operation, followed by '?', is reported and
        // nothing is generated.
        if (((C_Expr)((C_Expr)((C_Assign)a.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Operation == C_Expr.E_operation.ID) {
          Ref_obj save_left = C_Expr.NoneObj_C_Expr.hard_link;
          Object_assign_hard(ref save_left, ((C_Expr)((C_Expr)((C_Assign)a.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg1_.Obj);
          try {
          Object_assign_weak(ref ((C_Expr)((C_Expr)((C_Assign)a.Obj).F_Dest.Obj).F_Arg1_.Obj.write).F_Arg1_, ((C_Assign)X_A.Obj).F_Dest.Obj);
          result += "\r\n" + ( THIS.Do.M_generate_assign_or_append(a));
        } finally {
          Object_assign_weak(ref ((C_Expr)((C_Expr)((C_Assign)a.Obj).F_Dest.Obj).F_Arg1_.Obj.write).F_Arg1_, save_left.Obj);
        }
        } else {
          ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[29 + C_Generator.First_localize_item_C_Generator] + " " + C_Expr.Names_E_operation[(int)((C_Expr)((C_Expr)((C_Assign)a.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Operation] + "?");
        }
  continue; }
      case C_Expr.E_operation.OUTPUT: {
        Ref_obj save_gen_say = C_Expr.NoneObj_C_Expr.hard_link;
        // The local list reference is cleared during generation and restored afterward, so the
        // next loop pass still reads from the same list.
        Object_assign_hard(ref save_gen_say, new_init.Obj);
        try {
        Object_assign_hard(ref new_init, C_Expr.NoneObj_C_Expr.hard_link.Obj);
        result += "\r\n" + ( THIS.Do.M_generate_assign_or_append(a));
      } finally {
        Object_assign_hard(ref new_init, save_gen_say.Obj);
      }
      continue;
      }
      // These operations break out of the switch to reach the unsupported-destination error below.
      case C_Expr.E_operation.POINT: case C_Expr.E_operation.GETCLASS: case C_Expr.E_operation.LENGTH: case C_Expr.E_operation.INDEX: case C_Expr.E_operation.KEY: case C_Expr.E_operation.ELEMENT: case C_Expr.E_operation.SLICE: case C_Expr.E_operation.INITCLASS: case C_Expr.E_operation.SCAN: case C_Expr.E_operation.TYPE: case C_Expr.E_operation.ADDOBJ: case C_Expr.E_operation.INCLUDE: {
        break; }
      default: continue;
      }
      ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[30 + C_Generator.First_localize_item_C_Generator] + " " + C_Expr.Names_E_operation[(int)((C_Expr)((C_Assign)a.Obj).F_Dest.Obj).F_Operation]);
    }
    } finally {
      // Releases the three hard references taken above, even when generation throws.
      new_init.Ref_dec_hard();
      s.Ref_dec_hard();
      a.Ref_dec_hard();
    }
    return result;
  }

  /// <summary>
  /// Dispatches on the assignment kind. ASSIGNMENT and APPEND go to their generators, the listed
  /// compound kinds report a localized error and yield an empty string, and any kind not listed
  /// also yields an empty string.
  /// </summary>
  public virtual string M_generate_assign_or_append(Ref_obj X_A)
  {
    string result = "";
    switch (((C_Assign)X_A.Obj).F_Work) {
    case C_Assign.E_Work.ASSIGNMENT: {
      result += ( THIS.Do.M_generate_assign(X_A));
      break; }
    case C_Assign.E_Work.APPEND: {
      result += ( THIS.Do.M_generate_append(X_A));
      break; }
    case C_Assign.E_Work.ASSIGN_DEREFERENCE: case C_Assign.E_Work.ASSIGN_CLONE: case C_Assign.E_Work.FREEN: case C_Assign.E_Work.PLUS_ASSIGN: case C_Assign.E_Work.MINUS_ASSIGN: case C_Assign.E_Work.REM_ASSIGN: case C_Assign.E_Work.POW_ASSIGN: case C_Assign.E_Work.TIMES_ASSIGN: case C_Assign.E_Work.OVER_ASSIGN: case C_Assign.E_Work.BITAND_ASSIGN: case C_Assign.E_Work.BITOR_ASSIGN: case C_Assign.E_Work.BITXOR_ASSIGN: case C_Assign.E_Work.SHIFTLEFT_ASSIGN: case C_Assign.E_Work.SHIFTRIGHT_ASSIGN: case C_Assign.E_Work.EXCLUDE_ASSIGN: case C_Assign.E_Work.REMOVE_ASSIGN: case C_Assign.E_Work.INSERT_ASSIGN: {
      ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[31 + C_Generator.First_localize_item_C_Generator]);
      break; }
    }
    return result;
  }

  /// <summary>
  /// Builds the C# text for an append: the destination rendered in left-side mode, followed by
  /// either a list Add call for arrays or a concatenation otherwise. For a non-array destination s
  /// and source t with F_close_br clear, the result is F_spaces + "s += t;".
  /// </summary>
  public virtual string M_generate_append(Ref_obj X_A)
  {
    string result = "";
    string app = "";
    string arg = "";

    // Left-side mode is on only while the destination is generated, and the saved value is put
    // back even on an exception.
    bool save = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
    try {
        ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
    result += ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest);
     } finally {
        ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = save;
     }
    if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_array()) {
      app = ".Add";
      // A source that is the compiler's none constant is replaced by the none value of the
      // destination's type, so Add still receives a typed value.
      if (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj == ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj) {
        arg = C_Generator.M_gen_none_val(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr());
      } else {
        arg = C_Generator.M_remove_br( THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source));
      }
      // Structure sources whose final type name starts with S are wrapped in a Clone call on their
      // Obj before being added.
      if (((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj).F_Kind == C_Type.E_Kind.STRUCTURE && "S".Equals(AL4_system.Single_symbol(((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj).F_Final_name, 0))) {
        arg = "((Structure_any)" + arg + ".Obj).Clone()";
      }
      app = app + "(" + arg + ");";
      result += app;
      return result;
    }
    // When F_close_br is set, the destination is written a second time, followed by ' + ', the
    // source and ');'. The flag is then cleared so that it affects only this one append.
    if (((C_Generator)THIS.hard_link.Obj).F_close_br) {
      app = " " + C_Generator.M_remove_br( THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest));
      app = app + " + " + C_Generator.M_remove_br( THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source)) + ");";
  ((C_Generator)THIS.hard_link.Obj.write).F_close_br = false;
} else {
      app = " += " + C_Generator.M_remove_br( THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source)) + ";";
    }
    result += app;
    return result;
  }
  /// <summary>
  /// Emits one line that writes the source expression through AL4_system.Write.
  /// </summary>
  public virtual void M_generate_output(Ref_obj X_A)
  {
    string arg = "";

    try{
    arg = C_Generator.M_remove_br( THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source));
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "AL4_system.Write(" + arg + ");");
    return;
    } catch(OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) throw; }
  }

  /// <summary>
  /// Emits C# that reads a console line into the destination. With no destination the line is read
  /// and discarded, a character destination takes the line directly, and other types read into a
  /// temporary string and then convert it through Safe_convert.
  /// </summary>
  public virtual void M_generate_input(Ref_obj X_A)
  {
    string variable = "";
    bool save = false;

    try{

      if (AL4_system.Is_none(((C_Assign)X_A.Obj).F_Dest)) {
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "Console.ReadLine();");
        return;
      }

      // The character case builds a single output line in three pieces by appending to the last
      // element of F_o.
      if (((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind == C_Type.E_Kind.CHARACTER) {
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces);
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest));
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " = AL4_system.Null_to_EOF(Console.ReadLine());");
        return;
      }

      // The temporary is named after the statement's source line, and it is declared and filled on
      // two separate lines before the destination is assigned.
      variable = "tmp" + AL4_system.Str(((C_Assign)X_A.Obj).F_Line);
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "string " + variable + ";");
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + variable + " = AL4_system.Null_to_EOF(Console.ReadLine());");

      // Only the destination text is produced in left-side mode; the ' = Safe_convert(...)' part
      // is appended to that same last line after the mode is restored.
      save = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
      try {
        ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest));
      } finally {
        ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = save;
      }
      ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " = Safe_convert(" + variable + ");");
      return;
    } catch(OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) throw; }
  }

  /// <summary>
  /// Emits a goto to the break label of the loop that F_Loop_ points to, where the label is 'Brk_'
  /// plus that loop's F_Total_stmt, and records the same label name in F_used_brk.
  /// </summary>
  public virtual void M_generate_break(Ref_obj X_Br)
  {
    try {
      ((C_Generator)THIS.hard_link.Obj.write).F_used_brk.Add("Brk_" + AL4_system.Str(((C_For)((C_For)X_Br.Obj).F_Loop_.Obj).F_Total_stmt));
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "goto Brk_" + AL4_system.Str(((C_For)((C_For)X_Br.Obj).F_Loop_.Obj).F_Total_stmt) + ";");
      return;
    } catch(OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) throw; }
    return;
  }

  /// <summary>
  /// For a LOOP continue, first moves the index by the step minus one, clamped so it never moves by
  /// a negative amount, and downward for Downto loops; it then jumps to the loop's continue label.
  /// With index i and an upward step of 3 the line is 'i = i + Math.Max(0, 3-1);', followed by the
  /// goto. Other continue kinds emit only the goto.
  /// </summary>
  public virtual void M_generate_cont(Ref_obj X_Cont)
  {
    string index = "";

    try {
    if (((C_For)X_Cont.Obj).F_Work == C_For.E_Work.LOOP) {
      index = ((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Index_var;
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + index + " = " + index);
      if (((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Downto) {
         ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " - ");
      } else {
         ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " + ");
       }
      ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "Math.Max(0, " +  THIS.Do.M_gen_expr(((C_For)X_Cont.Obj).F_By) + "-1);");
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "goto " + ((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Continue_label + ";");
    return;
    } catch(OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) throw; }
    return;
  }
  /// <summary>
  /// Emits 'return;' when the current function has no result, and otherwise 'return RESULT;', which
  /// names the variable RESULT.
  /// </summary>
  public virtual void M_generate_return(Ref_obj X_Ret)
  {
    try {
    if (AL4_system.Is_none(((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Result)) {
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "return;");
      return;
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "return RESULT;");
    return;
    } catch(OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) throw; }
  }

  /// <summary>
  /// Turns the case branches from X_Index onward into nested if/else C# blocks, recursing once for
  /// each remaining branch. Branches 0, 1 and 2 with a final ELSE yield 'if (c0) {...} else {',
  /// then, four spaces deeper, 'if (c1) {...} else {' and the ELSE body without its own brace, with
  /// each else closed by its own '}'.
  /// </summary>
  public virtual void M_gen_sequential_case(Ref_obj X_Sw, int X_Index)
  {
    // The depth check sits before the try, so an overflow here is caught by the calling level
    // rather than by this one.
    if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
    AL4_system.Recursion_counter++;

    string tmp = "";
    bool else_included = false;
    string cnt = "";

    try {

      // else_included is set whenever an if brace has been opened, which happens for every branch
      // except an ELSE.
      if (((C_Statement)((C_Case)X_Sw.Obj).F_Block_.get_obj(X_Index).Obj).F_Work != C_Statement.E_Work.ELSE) {
        tmp = THIS.Do.M_gen_expr(((C_Case)AL4_system.As_obj(((C_Case)X_Sw.Obj).F_Block_.get_obj(X_Index), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition);
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if (" + C_Generator.M_remove_br(tmp) + ") {");
        else_included = true;
      }

      // Profiling counters are added only when the first symbol of F_use_profiler is B or A and
      // the compiler is not in final mode.
      if (AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0).Length > 0 && "BA".IndexOf(AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0)) >= 0 && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
        cnt = THIS.Do.M_make_cnt(((C_Statement)((C_Case)X_Sw.Obj).F_Block_.get_obj(X_Index).Obj).F_Line);
      }

      THIS.Do.M_generate_block(((C_Case)AL4_system.As_obj(((C_Case)X_Sw.Obj).F_Block_.get_obj(X_Index), C_Case.NoneObj_C_Case.hard_link).Obj).F_Block_);

      // The counter increment is placed after the branch body, inside its if brace.
      if (!("".Equals(cnt))) {
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_" + cnt);
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", ref CNT1_" + cnt + ");");
      }

      if (else_included) {
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "}");
      }

      // The last branch ends the chain; every earlier branch opens an else block for the rest.
      if (X_Index >= ((C_Case)X_Sw.Obj).F_Block_.Count - 1) return;

      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "else {");
      // While the rest of the chain is generated, F_line_current_statement points at the line
      // after 'else {' and F_spaces is four wider; both are restored in finally blocks.
      int save = ((C_Generator)THIS.hard_link.Obj).F_line_current_statement;
    try {
      ((C_Generator)THIS.hard_link.Obj.write).F_line_current_statement = ((C_Generator)THIS.hard_link.Obj).F_o.Count;
      string save_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces;
      try {
      ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
      THIS.Do.M_gen_sequential_case(X_Sw, X_Index + 1);
    } finally {
      ((C_Generator)THIS.hard_link.Obj.write).F_spaces = save_spaces;
    }
  } finally {
  ((C_Generator)THIS.hard_link.Obj.write).F_line_current_statement = save;
}
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "}");
      return;
    } catch(OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) throw; return;
    } catch(TooDeepRecursionException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) throw; return;
} finally {
  // This runs after the catch clauses, so a catch sees a counter that still includes the current
  // call. At the outermost level that count is 1, and the error is reported and swallowed there.
  AL4_system.Recursion_counter--;
}
  }

  /// <summary>
  /// Creates a fresh pair of static profiling counters for a source line and emits a statement that
  /// increments them. It returns the counter name, or an empty string after a swallowed
  /// out-of-memory error. The name joins the current function's final name, '_Line', X_line plus
  /// one, '__' and the running F_cnt_int; with function Main, X_line 9 and the counter reaching 3
  /// it is 'Main_Line10__3'.
  /// </summary>
  public virtual string M_make_cnt(int X_line)
  {
    string cnt = "";
    string var_cnt = "";

    try {

      ((C_Generator)THIS.hard_link.Obj.write).F_cnt_int = ((C_Generator)THIS.hard_link.Obj).F_cnt_int + 1;
      // Both declarations are inserted at F_line_with_cnt. Inserting CNT1 first and then CNT at
      // the same index leaves CNT above CNT1, and every line after that index moves down by two.
      var_cnt = ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Final_name + "_Line" + AL4_system.Str(X_line + 1) + "__" + AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_cnt_int);
      ((C_Generator)THIS.hard_link.Obj).F_o.Insert(((C_Generator)THIS.hard_link.Obj).F_line_with_cnt, "public static long CNT1_" + var_cnt + ";");
      ((C_Generator)THIS.hard_link.Obj).F_o.Insert(((C_Generator)THIS.hard_link.Obj).F_line_with_cnt, "public static long CNT_" + var_cnt + ";");
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if (AL4_system.inc_cnt(ref CNT_" + var_cnt);
      ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", ref CNT1_" + var_cnt + ") == 0)");
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "{ }");
      cnt = var_cnt;
      return cnt;
    } catch(OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) throw; }
    // Reached only when an out-of-memory error was swallowed at the outermost level.
    return "";
  }

} // end of class Methods_C_Generator

} // end of namespace
