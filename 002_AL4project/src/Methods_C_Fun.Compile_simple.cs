// Methods of class C_Fun
namespace AL4_project {
    public partial class Methods_C_Fun : AL4.Methods_AL4_object {
/// <summary>
/// Compiles one simple statement that starts at the parser position and appends the resulting
/// statements to X_block. It first resolves the leading word, which may be "..", BASE, a system
/// function, a function or a variable, or else declares a new local. It then either wraps the
/// expression as a statement of its own, or hands it to M_Compile_assign when more text follows. An
/// optional "==&gt;" adds a return case, and any text that cannot end the statement is reported.
/// </summary>
virtual public void  M_compile_simple(AL4.ArrayObjHard X_block) {
  // Every local starts as the none object of its class, so the finally block at the end can
  // release all of them on every exit path without null checks.
  AL4.Ref_obj compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
  long p_temp_pos = 0L;
  string V_S = "";
  bool V_Is_dots = false;
  string V_Case_sensitive = "";
  AL4.Ref_obj V_Fun_ = C_Fun.NoneObj_C_Fun.hard_link;
  AL4.Ref_obj Expr = C_Expr.NoneObj_C_Expr.hard_link;
  AL4.Ref_obj Expr_sys_fun = C_Expr.NoneObj_C_Expr.hard_link;
  AL4.Ref_obj assign = C_Assign.NoneObj_C_Assign.hard_link;
  AL4.Ref_obj V_Name = C_Var.NoneObj_C_Var.hard_link;
  long p_mod = 0L;
  string V_Msg = "";
  string V_S2 = "";
  string V_S3 = "";
  bool V_Is_assign = false;
  AL4.Ref_obj assign_res = C_Assign.NoneObj_C_Assign.hard_link;
  AL4.Ref_obj var_res = C_Var.NoneObj_C_Var.hard_link;
  AL4.Ref_obj assign_res_init = C_Assign.NoneObj_C_Assign.hard_link;
  string V_S1 = "";
  AL4.DynAStr sl = new AL4.DynAStr();
  string V_Similar = "";
  string V_Sim = "";
  AL4.Ref_obj TT_Expr = C_Expr.NoneObj_C_Expr.hard_link;
  AL4.Ref_obj This_expr = C_Expr.NoneObj_C_Expr.hard_link;
  AL4.Ref_obj This_expr_b = C_Expr.NoneObj_C_Expr.hard_link;
  AL4.Ref_obj Expr_res = C_Expr.NoneObj_C_Expr.hard_link;
  AL4.Ref_obj assign_res_ch = C_Assign.NoneObj_C_Assign.hard_link;
  AL4.Ref_obj Expr2 = C_Expr.NoneObj_C_Expr.hard_link;
  AL4.Ref_obj assign1 = C_Assign.NoneObj_C_Assign.hard_link;
  AL4.Ref_obj Expr3 = C_Expr.NoneObj_C_Expr.hard_link;
  AL4.Ref_obj assign2 = C_Assign.NoneObj_C_Assign.hard_link;
  long j4 = 0L;
  AL4.Ref_obj case1 = C_Case.NoneObj_C_Case.hard_link;
  bool V_Old_fix_last_dest = false;
// The outer try only catches out-of-memory; the inner try restores F_Fix_last_dest. The finally
// block at the end releases the locals.
try{
try{
  // Saved here so that clearing the flag after an identifier, and any change made by called
  // methods, cannot outlive this statement.
  V_Old_fix_last_dest = ((C_Fun)THIS.hard_link.Obj).F_Fix_last_dest;
  // The count returned by M_comp is dropped right after the assign, leaving the local with one
  // count, which the final release gives back.
  AL4.AL4_object.Object_assign_hard(ref compiler, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
  compiler.Ref_dec_hard();
  // Start of the statement, kept so that a system-function call and the static-call error can both
  // point at where the statement began.
  p_temp_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
  // A leading ".." continues the last destination instead of naming something new, and it leaves
  // F_Fix_last_dest as it was.
  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".."))
  {
    V_S = "..";
    V_Is_dots = true;
  }
  else
  {
    // After a real identifier the last destination is no longer fixed, so later steps may set it
    // again.
    V_S = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
    ((C_Fun)THIS.hard_link.Obj.write).F_Fix_last_dest = false;
  }
  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
  // In any-case mode the name is upper-cased only for matching the system-function list. For
  // example, "count" becomes "COUNT" and matches, while in case-sensitive mode only "COUNT" or
  // "Count" match.
  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Any_case())
  {
    V_Case_sensitive = C_String_functions.M_Upper(V_S);
  }
  else
  {
    V_Case_sensitive = V_S;
  }
  // BASE refers to the ancestor method. It is an error when this function has a result or carries
  // modifier 4.
  if ("BASE".Equals(V_S))
  {
    if (!AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result))
    {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[253 + C_Fun.First_localize_item_C_Fun]);
    }
    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(4))
    {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[254 + C_Fun.First_localize_item_C_Fun]);
    }
    // The ancestor becomes the called function, and it goes through the same access, static and
    // call-building steps as any other call below.
    AL4.AL4_object.Object_assign_hard(ref V_Fun_, ((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj);
    ((C_Fun)THIS.hard_link.Obj.write).F_Calls_base = true;
    // With no ancestor the error is always reported, and a constructor or destructor of the class
    // gets a second error.
    if (AL4.AL4_system.Is_none(V_Fun_))
    {
      if (AL4.AL4_system.Is_none(V_Fun_))
      {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[255 + C_Fun.First_localize_item_C_Fun] + " " + 
        THIS.Do.M_Whole_name());
      }
      if ((object)THIS.hard_link.Obj == (object)((C_Type)THIS.Do.M_Class().Obj).F_Construct.Obj || (object)THIS.hard_link.Obj == (object)((C_Type)THIS.Do.M_Class().Obj).F_Destruct.Obj)
      {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[256 + C_Fun.First_localize_item_C_Fun]);
      }
    }
  }
  else if ("..".Equals(V_S))
  {
    // The last destination becomes the expression. The extra count from M_Last_dest is dropped, so
    // the local holds one count.
    AL4.AL4_object.Object_assign_hard(ref Expr, THIS.Do.M_Last_dest().Obj);
    Expr.Ref_dec_hard();
  }
  else
  {
    // A system function is only recognised when "(" follows the name. Without it the word is
    // looked up as a variable or function.
    bool V_Is_system_fun = false;
    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("("))
    {
      string[] system_functions = {
        "COUNT", "CLEAR", "LEN", "LENGTH", "NAME", "INDEX", "STR", "STRING", "INT", "INTEGER",
        "NEXT", "PREV", "PREVIOUS", "FIRST", "LAST", "CLONE", "DISMISS", "FIND", "INSERT", "ALLOCATE",
        "DELETE", "REMOVE", "HEX", "HEXADECIMAL", "SHIFTL", "SHIFT_LEFT", "SHIFTLEFT", "SHIFTR", "SHIFT_RIGHT", "SHIFTRIGHT",
        "ROTATEL", "ROTATE_LEFT", "ROTATELEFT", "ROTATER", "ROTATE_RIGHT", "ROTATERIGHT", "SWAP",
        "Count", "Clear", "Len", "Length", "Name", "Index", "Str", "String", "Int", "Integer",
        "Next", "Prev", "Previous", "First", "Last", "Clone", "Dismiss", "Find", "Insert", "Allocate",
        "Delete", "Remove", "Hex", "Hexadecimal", "ShiftL", "Shift_left", "ShiftLeft", "ShiftR", "Shift_Right", "ShiftRight",
        "RotateL", "Rotate_Left", "RotateLeft", "RotateR", "Rotate_Right", "RotateRight", "Swap" };
      // Matching uses the case-adjusted name, while the builder below still gets the name as
      // written.
      if (AL4.AL4_system.ArrayContains(system_functions, V_Case_sensitive))
      {
        V_Is_system_fun = true;
        // The builder parses from the saved start position. Adding the result to F_All_expr keeps
        // it alive once the local count is dropped.
        AL4.AL4_object.Object_assign_hard(ref Expr_sys_fun, C_Expr.M_System_function_traditional(V_S, ((C_Fun)THIS.hard_link.Obj).F_Parse, p_temp_pos).Obj);
        ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(Expr_sys_fun);
        Expr_sys_fun.Ref_dec_hard();
        // A built system call is a complete statement: it is wrapped as a source-only assignment
        // and the method returns without the later checks.
        if (!AL4.AL4_system.Is_none(Expr_sys_fun))
        {
          // Same wrapping as for an ordinary expression statement below: source, line, identifier
          // position, owning function (weak link) and nesting level, then CONSTRUCT.
          AL4.AL4_object.Object_assign_hard(ref assign, C_Assign.New().Obj);
          AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, Expr_sys_fun.Obj);
          ((C_Assign)assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
          ((C_Assign)assign.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
          AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign.Obj.write).F_Function_, THIS.hard_link.Obj);
          ((C_Assign)assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
          ((C_Statement)assign.Obj).Do.CONSTRUCT();
          X_block.Add(assign);
          return;
        }
        // When the builder returns none, the name is searched as a class function with flags 12,
        // and an error names it if that also fails.
        AL4.AL4_object.Object_assign_hard(ref V_Fun_, ((C_Type)((C_Compiler)compiler.Obj).F_Current_class.Obj).Do.M_Search_fun(V_S, 12L, true).Obj);
        V_Fun_.Ref_dec_hard();
        if (AL4.AL4_system.Is_none(V_Fun_))
        {
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[257 + C_Fun.First_localize_item_C_Fun] + ": " + 
          V_S);
        }
      }
    }
    // The variable search is case-sensitive unless the parser is in any-case mode.
    if (!V_Is_system_fun)
    {
      AL4.AL4_object.Object_assign_hard(ref V_Name, THIS.Do.M_Search_var(V_S, !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Any_case()).Obj);
      V_Name.Ref_dec_hard();
      // A variable that belongs to a type and is directly followed by "(" is dropped, so that the
      // name is resolved as a function call instead.
      if (!AL4.AL4_system.Is_none(((C_Var)V_Name.Obj).F_In_type_) && "(".Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))
      { // function call ?
        AL4.AL4_object.Object_assign_hard(ref V_Name, C_Var.NoneObj_C_Var.hard_link.Obj);
      }
      // Function search flags: 8 always, plus 4 when the parser is case-sensitive. That gives 12
      // for case-sensitive source and 8 otherwise.
      if (AL4.AL4_system.Is_none(V_Name))
      {
        if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Case_insensitive)
        {
          p_mod = 4L;
        }
        AL4.AL4_object.Object_assign_hard(ref V_Fun_, ((C_Type)((C_Compiler)compiler.Obj).F_Current_class.Obj).Do.M_Search_fun(V_S, p_mod | 8L, true).Obj);
        V_Fun_.Ref_dec_hard();
      }
    }
  }
  // A non-public function may only be called from its own class, a descendant of that class, or a
  // class whose first name is in its F_Friends list. Otherwise the error names the class and the
  // function.
  if (!AL4.AL4_system.Is_none(V_Fun_) && !((C_Fun)V_Fun_.Obj).Do.M_Is_public() && !((C_Type)THIS.Do.M_Class().Obj).Do.M_Is_descend(((C_Fun)V_Fun_.Obj).Do.M_Class(), compiler) && ((C_Type)((C_Fun)V_Fun_.Obj).Do.M_Class().Obj).F_Friends.IndexOf(((C_Type)THIS.Do.M_Class().Obj).F_Names.get_str(0)) < 0)
  { // 'External function, method or constructor (private)
    V_Msg = AL4.AL4_system.Localize_str[258 + C_Fun.First_localize_item_C_Fun] + 
    ": " + 
    ((C_Type)((C_Fun)V_Fun_.Obj).Do.M_Class().Obj).Do.M_Whole_name()
    ;
    V_Msg = V_Msg + "." + 
    ((C_Fun)V_Fun_.Obj).Do.M_Whole_name()
    ;
    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(V_Msg);
  }
  if (!AL4.AL4_system.Is_none(V_Fun_))
  {
    // Only the first call from this function to V_Fun_ is recorded, so F_Count_ref counts calling
    // functions, not call sites.
    if (((C_Fun)THIS.hard_link.Obj).F_Call_functions_.IndexOf(V_Fun_) < 0)
    { // Multi function calls; first time here for V_Fun_
      ((C_Fun)THIS.hard_link.Obj.write).F_Call_functions_.Add(V_Fun_);
      // The caller is recorded as "Class.function", using the first name of this function.
      V_Sim = ((C_Type)THIS.Do.M_Class().Obj).Do.M_Whole_name() + 
      "." + 
      ((C_Fun)THIS.hard_link.Obj).F_Names.get_str(0)
      ;
      ((C_Fun)THIS.hard_link.Obj.write).F_Call_from.Add(V_Sim);
      ((C_Fun)V_Fun_.Obj.write).F_Count_ref = ((C_Fun)V_Fun_.Obj).F_Count_ref + 1L;
      // Test functions neither trigger the deprecation warning nor raise the usage count.
      if (!((C_Fun)THIS.hard_link.Obj).F_Is_test)
      { // Not for function validation.
        ((C_Fun)V_Fun_.Obj).Do.M_Warn_about_deprecated();
        ((C_Fun)V_Fun_.Obj.write).F_Usage_count = ((C_Fun)V_Fun_.Obj).F_Usage_count + 1L;
      }
    }
    // Modifier 3 is the static flag; the error fires when the current function has it and the
    // called function does not.
    if (!((C_Fun)V_Fun_.Obj).F_Modifiers.get_bool(3) && ((C_Fun)((C_Compiler)compiler.Obj).F_Current_fun.Obj).F_Modifiers.get_bool(3))
    { // The current function is static, but the called is not.
      // The parser position is moved back to the statement start only while the error is reported,
      // and the finally block restores it even if reporting throws.
      long iPar_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      try {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = p_temp_pos;
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[259 + C_Fun.First_localize_item_C_Fun] + 
        " (" + 
        ((C_Fun)V_Fun_.Obj).F_Names.get_str(((C_Fun)V_Fun_.Obj).F_Names.Count - 1) + 
        ") " + 
        AL4.AL4_system.Localize_str[260 + C_Fun.First_localize_item_C_Fun] + 
        ": " + 
        ((C_Type)((C_Fun)V_Fun_.Obj).Do.M_Class().Obj).Do.M_Whole_name() + 
        "." + 
        ((C_Fun)V_Fun_.Obj).Do.M_Whole_name());
      }
      finally {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = iPar_Pos;
      }
    }
    // A non-static callee receives the compiler's THIS expression as receiver and marks the
    // current function as using THIS. A static callee gets the none receiver.
    if (!((C_Fun)V_Fun_.Obj).F_Modifiers.get_bool(3))
    {
      ((C_Fun)((C_Compiler)compiler.Obj).F_Current_fun.Obj.write).F_This_used = true;
      AL4.AL4_object.Object_assign_hard(ref Expr, C_Expr.M_Operation_call_fun(V_Fun_, ((C_Compiler)compiler.Obj).F_THIS_expr, ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
      ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(Expr);
      Expr.Ref_dec_hard();
    }
    else
    {
      AL4.AL4_object.Object_assign_hard(ref Expr, C_Expr.M_Operation_call_fun(V_Fun_, C_Expr.NoneObj_C_Expr.hard_link, ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
      ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(Expr);
      Expr.Ref_dec_hard();
    }
    // A call becomes the last destination unless the flag is still fixed, which can only happen on
    // the ".." path because an identifier cleared it.
    if (!((C_Fun)THIS.hard_link.Obj).F_Fix_last_dest && !AL4.AL4_system.Is_none(Expr))
    {
      THIS.Do.M_Set_last_dest(Expr, false);
    }
    // Operation 3 marks the call as an ancestor call, as M_call_base_method also does.
    if ("BASE".Equals(V_S))
    {
      ((C_Expr)Expr.Obj.write).F_Operation = 3;
    }
    // Only a call with a result can be followed by further member or index operations. A call
    // without a result is recorded as the last expression instead.
    if (!AL4.AL4_system.Is_none(((C_Fun)V_Fun_.Obj).F_Result))
    {
      AL4.AL4_object.Object_assign_hard(ref Expr, ((C_Expr)Expr.Obj).Do.M_Chain_operations(((C_Fun)THIS.hard_link.Obj).F_Parse, false).Obj);
      ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(Expr);
      Expr.Ref_dec_hard();
    }
    else
    {
      THIS.Do.M_Set_last_expr(Expr);
    }
    // When chaining ends on a variable (5) or a field (7), the statement is an assignment into it.
    // The assignment is compiled at once and the method returns.
    if (AL4.AL4_system.ArrayContains(new byte[] { 5, 7 }, ((C_Expr)Expr.Obj).F_Operation))
    {
      ((C_Var)((C_Expr)Expr.Obj).F_Var_arg.Obj.write).F_Assigned = true;
      THIS.Do.M_extract_new_operations(Expr, X_block, 0L);
      THIS.Do.M_check_destination_var(Expr);
      THIS.Do.M_Compile_assign(Expr, X_block);
      // M_Compile_assign appends the assignment, so the last statement of X_block is the one whose
      // indexing is checked.
      THIS.Do.M_check_assignment_indexing(X_block.get_obj(X_block.Count - 1));
      return ;
    }
    // A call whose result is not used is accepted only when "<<" follows. This applies when the
    // parser does not ignore results, or when the result type has kind 5, whatever the setting.
    if (((C_Expr)Expr.Obj).F_Operation == 2 && !AL4.AL4_system.Is_none(((C_Fun)((C_Expr)Expr.Obj).F_Fun_.Obj).F_Result) && (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Ignore_function_result || ((C_Type)((C_Var)((C_Fun)((C_Expr)Expr.Obj).F_Fun_.Obj).F_Result.Obj).F_Type_.Obj).F_Kind == 5))
    { // Function result is ignored
      if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("<<"))
      {
        V_Is_assign = true;
      }
      else
      {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[261 + C_Fun.First_localize_item_C_Fun] + 
        " " + 
        ((C_Fun)((C_Expr)Expr.Obj).F_Fun_.Obj).Do.M_Whole_name() + 
        " " + 
        AL4.AL4_system.Localize_str[262 + C_Fun.First_localize_item_C_Fun]);
      }
    }
    else if (AL4.AL4_system.ArrayContains(new byte[] { 5, 7, 6 }, ((C_Expr)Expr.Obj).F_Operation))
    {
      // For an expression that names storage, a following "=" turns the statement into an
      // assignment.
      V_Is_assign = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("=");
    }
    // Must run before the expression is wrapped, so that any statements it extracts come first in
    // X_block.
    THIS.Do.M_extract_new_operations(Expr, X_block, 0L);
    // A lone expression becomes a source-only statement.
    if (!V_Is_assign)
    {
      AL4.AL4_object.Object_assign_hard(ref assign_res, C_Assign.New().Obj);
      AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign_res.Obj.write).F_Source, Expr.Obj);
      ((C_Assign)assign_res.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Assign)assign_res.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
      AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign_res.Obj.write).F_Function_, THIS.hard_link.Obj);
      ((C_Assign)assign_res.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
      ((C_Statement)assign_res.Obj).Do.CONSTRUCT();
      X_block.Add(assign_res);
      // Only a direct call (operation 2) of a function with modifier 15 goes on to the cache reset
      // below; everything else ends here.
      if (((C_Expr)Expr.Obj).F_Operation != 2 || !((C_Fun)V_Fun_.Obj).F_Modifiers.get_bool(15))
      {
        return ;
      }
      // After such a call, each field of the class whose first name starts with "_cache_" is set
      // back from its initial value. Each reset is an assignment (work 0) from an operation-11
      // expression, whose variable comes from the field's initial expression, into an operation-5
      // expression for the field.
      for (int i4 = ((C_Type)THIS.Do.M_Class().Obj).F_Field.Count, k4 = 0; k4 < i4; k4++) {
        AL4.AL4_object.Object_assign_hard(ref var_res, ((C_Type)THIS.Do.M_Class().Obj).F_Field.get_obj(k4).Obj);
        // The shared activity counter is decremented on each pass, and check_long_operation runs
        // whenever it goes below zero.
        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
          AL4.AL4_system.check_long_operation();
        if (C_String_functions.M_Starting(((C_Var)var_res.Obj).F_Names.get_str(0), "_cache_"))
        {
          // Reset statements are owned by this function and have line and position 0, as they have
          // no place in the source.
          AL4.AL4_object.Object_assign_hard(ref assign_res_init, C_Assign.New().Owned_by(THIS.hard_link).Obj);
          ((C_Assign)assign_res_init.Obj.write).F_Line = 0L;
          ((C_Assign)assign_res_init.Obj.write).F_Pos = 0L;
          AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign_res_init.Obj.write).F_Function_, THIS.hard_link.Obj);
          ((C_Assign)assign_res_init.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
          ((C_Assign)assign_res_init.Obj.write).F_Work = 0;
          AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign_res_init.Obj.write).F_Source, C_Expr.New().Obj);
          ((C_Expr)((C_Assign)assign_res_init.Obj).F_Source.Obj.write).F_Operation = 11;
          AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)assign_res_init.Obj).F_Source.Obj.write).F_Var_arg, ((C_Expr)((C_Var)var_res.Obj).F_Initial_.Obj).F_Var_arg.Obj);
          AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign_res_init.Obj.write).F_Dest, C_Expr.New().Obj);
          ((C_Expr)((C_Assign)assign_res_init.Obj).F_Dest.Obj.write).F_Operation = 5;
          AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)assign_res_init.Obj).F_Dest.Obj.write).F_Var_arg, var_res.Obj);
          ((C_Statement)assign_res_init.Obj).Do.CONSTRUCT();
          X_block.Add(assign_res_init);
        }
      }
      return ;
    }
  }
  // This point is reached without an expression when the word matched no function. The variable is
  // searched again, now by the parser's case-insensitive flag.
  if (AL4.AL4_system.Is_none(Expr))
  {
    if (AL4.AL4_system.Is_none(V_Name) && !"..".Equals(V_S))
    {
      AL4.AL4_object.Object_assign_hard(ref V_Name, THIS.Do.M_Search_var(V_S, !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Case_insensitive).Obj);
      V_Name.Ref_dec_hard();
    }
    // Using a field of the current class from a non-static function counts as using THIS.
    if (!AL4.AL4_system.Is_none(V_Name) && !((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3) && ((C_Type)((C_Compiler)compiler.Obj).F_Current_class.Obj).F_Field.IndexOf(V_Name) >= 0)
    {
      ((C_Fun)THIS.hard_link.Obj.write).F_This_used = true;
    }
    // NONE resolves to the compiler's NONE constant when nothing else matched.
    if (AL4.AL4_system.Is_none(V_Name) && "NONE".Equals(V_S))
    {
      AL4.AL4_object.Object_assign_hard(ref V_Name, ((C_Compiler)compiler.Obj).F_NONE_c.Obj);
    }
  }
  // A word that is still unknown and not followed by "(" declares a new local variable of this
  // function.
  if (AL4.AL4_system.Is_none(Expr) && AL4.AL4_system.Is_none(V_Name) && !"..".Equals(V_S) && !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("("))
  {
    AL4.AL4_object.Object_assign_hard(ref V_Name, C_Var.New().Obj);
    ((C_Var)V_Name.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
    AL4.AL4_object.Object_assign_weak(ref ((C_Var)V_Name.Obj.write).F_In_fun_, THIS.hard_link.Obj);
    ((C_Var)V_Name.Obj).Do.CONSTRUCT();
    ((C_Fun)THIS.hard_link.Obj).F_Local_var.Add(V_Name);
    ((C_Var)V_Name.Obj.write).F_Names.Add(V_S);
    ((C_Fun)THIS.hard_link.Obj.write).F_all_id.Add(V_S);
    // "name|suffix" gives the variable a second name built by concatenation. For example,
    // "abc|def" gives the names "abc" and "abcdef", and the second name must not already be among
    // F_all_id.
    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("|"))
    {
      ((C_Var)V_Name.Obj.write).F_Names.Add(V_S + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident());
      if (((C_Fun)THIS.hard_link.Obj).F_all_id.IndexOf(((C_Var)V_Name.Obj).F_Names.get_str(((C_Var)V_Name.Obj).F_Names.Count - 1)) >= 0)
      {
        THIS.Do.M_err(AL4.AL4_system.Localize_str[263 + C_Fun.First_localize_item_C_Fun] + ": " + 
        ((C_Var)V_Name.Obj).F_Names.get_str(((C_Var)V_Name.Obj).F_Names.Count - 1));
      }
      ((C_Fun)THIS.hard_link.Obj.write).F_all_id.Add(((C_Var)V_Name.Obj).F_Names.get_str(((C_Var)V_Name.Obj).F_Names.Count - 1));
    }
    // Everything parsed inside this try is look-ahead: the finally block returns the parser here,
    // so "= {type}" is scanned only to learn the type, and the assignment is parsed again
    // afterwards.
    long p_saved_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
    try {
      if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("=") && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("{"))
      {
        // The scanned type text is resolved in the current class and checked with
        // M_Can_be_imported. The variable keeps only a weak link to the type.
        V_S3 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
        AL4.AL4_object.Object_assign_weak(ref ((C_Var)V_Name.Obj.write).F_Type_, ((C_Type)((C_Compiler)compiler.Obj).F_Current_class.Obj).Do.M_Find_type(V_S3).Obj);
        ((C_Var)V_Name.Obj).F_Type_.Ref_dec_weak();
        ((C_Type)((C_Compiler)compiler.Obj).F_Current_class.Obj).Do.M_Can_be_imported(((C_Var)V_Name.Obj).F_Type_, V_S3);
      }
      else
      {
        // Without "= {type}" the word is an unknown identifier. Verbose mode adds where it was
        // searched and any local that differs only in letter case.
        if (((C_Compiler)compiler.Obj).F_Verbose)
        { // Which variable is problematic.
          V_S2 = THIS.Do.M_error_details_unknown(V_S);
        }
        // Deleting the widest range clears the list before the function and then the class add
        // names similar to V_S.
        sl.Delete_range(0, 2147483647L);
        THIS.Do.M_Find_similar(V_S, sl);
        ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_similar(V_S, sl, true);
        if (sl.Count > 0)
        {
          for (int i9 = sl.Count, j9 = 0; j9 < i9; j9++) {
            V_S1 = sl.get_str(j9);
            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
              AL4.AL4_system.check_long_operation();
            // Each name is added with a leading comma, and the substring later drops the first
            // one. For example, names "abc1" and "abd" give ",abc1,abd", which is shown as
            // "abc1,abd".
            V_Similar = V_Similar + 
            "," + 
            V_S1
            ;
          }
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[264 + C_Fun.First_localize_item_C_Fun] + ": " + 
          V_S + ". " + 
          AL4.AL4_system.Localize_str[265 + C_Fun.First_localize_item_C_Fun] + " (" + 
          AL4.AL4_system.Substring(V_Similar, 1, V_Similar.Length - 1) + 
          ") ?");
        }
        else
        {
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[266 + C_Fun.First_localize_item_C_Fun] + " " + 
          V_S + " " + 
          AL4.AL4_system.Localize_str[267 + C_Fun.First_localize_item_C_Fun] + V_S2);
          // Only the error without suggestions returns here. After the error with suggestions,
          // compiling goes on with the new variable.
          return ;
        }
      }
    }
    finally {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = p_saved_pos;
    }
    // In case-sensitive source, a new variable whose first symbol is upper case gets a warning.
    if (AL4.AL4_system.Single_symbol(V_S, 0).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(V_S, 0))) && !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Case_insensitive)
    {
      THIS.Do.M_warn(AL4.AL4_system.Localize_str[268 + C_Fun.First_localize_item_C_Fun] + ": " + V_S);
    }
    // The last name of a new variable must have at least 8 characters. For example, "counter" (7)
    // is reported and "counter1" (8) is not.
    if (((C_Var)V_Name.Obj).F_Names.get_str(((C_Var)V_Name.Obj).F_Names.Count - 1).Length < 8)
    {
      THIS.Do.M_err(AL4.AL4_system.Localize_str[269 + C_Fun.First_localize_item_C_Fun] + 
      ": " + 
      ((C_Var)V_Name.Obj).F_Names.get_str(((C_Var)V_Name.Obj).F_Names.Count - 1));
    }
  }
  // The fixed-last-destination flag was saved on entry and is restored in the finally blocks,
  // whatever path the method leaves by.
try{
  // With no call or ".." expression, the variable itself becomes the expression.
  if (AL4.AL4_system.Is_none(Expr))
  { // Variable
    // A plain variable is operation 5. A variable of a type becomes operation 7 over an
    // operation-5 expression for the compiler's THIS variable, which carries the owning type.
    if (AL4.AL4_system.Is_none(((C_Var)V_Name.Obj).F_In_type_))
    {
      AL4.AL4_object.Object_assign_hard(ref Expr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
      ((C_Expr)Expr.Obj.write).F_Operation = 5;
      AL4.AL4_object.Object_assign_hard(ref ((C_Expr)Expr.Obj.write).F_Var_arg, V_Name.Obj);
    }
    else
    {
      AL4.AL4_object.Object_assign_hard(ref TT_Expr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
      ((C_Expr)TT_Expr.Obj.write).F_Operation = 5;
      AL4.AL4_object.Object_assign_hard(ref ((C_Expr)TT_Expr.Obj.write).F_Var_arg, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_THIS_var.Obj);
      AL4.AL4_object.Object_assign_weak(ref ((C_Expr)TT_Expr.Obj.write).F_Type_obj_, ((C_Var)V_Name.Obj).F_In_type_.Obj);
      AL4.AL4_object.Object_assign_hard(ref Expr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
      ((C_Expr)Expr.Obj.write).F_Operation = 7;
      AL4.AL4_object.Object_assign_hard(ref ((C_Expr)Expr.Obj.write).F_Var_arg, V_Name.Obj);
      AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Expr.Obj.write).F_Arg1_, TT_Expr.Obj);
      ((C_Fun)THIS.hard_link.Obj.write).F_This_used = true;
    }
    // Clears the last destination, because a new variable expression replaces whatever came
    // before.
    THIS.Do.M_Set_last_dest(C_Expr.NoneObj_C_Expr.hard_link, false);
  }
  // A constant variable is read as a constant value, operation 11.
  if (((C_Var)V_Name.Obj).F_Is_const)
  {
    ((C_Expr)Expr.Obj.write).F_Operation = 11;
  }
  // F_Left_side is true only while the chain is parsed, and the finally block restores the
  // previous value.
  bool V_Old_left_side = ((C_Fun)THIS.hard_link.Obj).F_Left_side;
  try {
    ((C_Fun)THIS.hard_link.Obj.write).F_Left_side = true;
    // A trailing ".." fixes this expression as the last destination, calling M_Set_last_dest with
    // true instead of false, for the next ".." statement.
    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".."))
    {
      THIS.Do.M_Set_last_dest(Expr, true);
      V_Is_dots = true;
    }
    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(".") && ((C_Var)((C_Expr)Expr.Obj).F_Var_arg.Obj).F_Is_loop && !AL4.AL4_system.Is_none(((C_For)((C_Var)((C_Expr)Expr.Obj).F_Var_arg.Obj).F_For_.Obj).F_In_struct_array))
    { // x.
      AL4.AL4_object.Object_assign_hard(ref Expr_res, Expr.Obj);
      AL4.AL4_object.Object_assign_hard(ref Expr, C_Expr.New().Obj);
      ((C_Expr)Expr.Obj.write).F_Operation = 6;
      AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Expr.Obj.write).F_Arg1_, ((C_For)((C_Var)((C_Expr)Expr_res.Obj).F_Var_arg.Obj).F_For_.Obj).F_In_struct_array.Obj);
      AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Expr.Obj.write).F_Arg2_, Expr_res.Obj);
      ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(Expr);
    }
    // Chaining parses any member, index or call operations that follow. The result is kept alive
    // by F_All_expr.
    AL4.AL4_object.Object_assign_hard(ref Expr, ((C_Expr)Expr.Obj).Do.M_Chain_operations(((C_Fun)THIS.hard_link.Obj).F_Parse, false).Obj);
    ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(Expr);
    Expr.Ref_dec_hard();
    // Only a variable or field at the end of the chain may become the last destination, and only
    // when neither ".." nor the fixed flag prevents it.
    if (!V_Is_dots && !((C_Fun)THIS.hard_link.Obj).F_Fix_last_dest)
    { // Finally can be set as last
      if (AL4.AL4_system.ArrayContains(new byte[] { 5, 7 }, ((C_Expr)Expr.Obj).F_Operation))
      {
        THIS.Do.M_Set_last_dest(Expr, false);
      }
    }
  }
  finally {
    ((C_Fun)THIS.hard_link.Obj.write).F_Left_side = V_Old_left_side;
  }
  ((C_Var)V_Name.Obj.write).F_Used_for_w = true;
  ((C_Var)V_Name.Obj.write).F_Count_ref = ((C_Var)V_Name.Obj).F_Count_ref + 1L;
  // A variable declared in debug code may only be used while debug code is compiled.
  if (((C_Var)V_Name.Obj).F_Declared_in_debug && !((C_Fun)THIS.hard_link.Obj).F_Compiling_debug)
  {
    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[270 + C_Fun.First_localize_item_C_Fun] + 
    " " + 
    ((C_Var)V_Name.Obj).Do.M_Whole_name() + 
    " " + 
    AL4.AL4_system.Localize_str[271 + C_Fun.First_localize_item_C_Fun]);
  }
  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
  // End of line, "==>" or ";" right after the expression means it is not an assignment, so it must
  // stand as a statement by itself.
  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line() || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("==>") || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(";"))
  {
    // NONE alone compiles to nothing.
    if ((object)((C_Expr)Expr.Obj).F_Var_arg.Obj == (object)((C_Compiler)compiler.Obj).F_NONE_c.Obj) return ;
    THIS.Do.M_extract_new_operations(Expr, X_block, 0L);
    // A bare variable, field or element is not a statement, so it is reported and nothing is
    // added.
    if (AL4.AL4_system.ArrayContains(new byte[] { 5, 7, 6 }, ((C_Expr)Expr.Obj).F_Operation))
    {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[272 + C_Fun.First_localize_item_C_Fun]);
      return ;
    }
    // Wrapped like the call statement earlier: source, line, identifier position, owning function
    // (weak link) and level.
    AL4.AL4_object.Object_assign_hard(ref assign_res, C_Assign.New().Obj);
    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign_res.Obj.write).F_Source, Expr.Obj);
    ((C_Assign)assign_res.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
    ((C_Assign)assign_res.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
    AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign_res.Obj.write).F_Function_, THIS.hard_link.Obj);
    ((C_Assign)assign_res.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
    ((C_Statement)assign_res.Obj).Do.CONSTRUCT();
    X_block.Add(assign_res);
    // The receiver for any trap call is the first item's F_This_ for operation 5 and its F_Arg1_
    // otherwise.
    if (((C_Expr)Expr.Obj).F_Operation == 5)
    {
      AL4.AL4_object.Object_assign_hard(ref This_expr_b, ((C_Expr)((C_Expr)Expr.Obj).F_Items_.get_obj(0).Obj).F_This_.Obj);
    }
    else
    {
      AL4.AL4_object.Object_assign_hard(ref This_expr_b, ((C_Expr)((C_Expr)Expr.Obj).F_Items_.get_obj(0).Obj).F_Arg1_.Obj);
    }
    // A call whose first item is a variable or field with a trap function also calls that trap.
    // The trap gets the same receiver and a flag, TRUE for Insert and FALSE for Delete and Clear.
    if (((C_Expr)Expr.Obj).F_Operation == 2 && AL4.AL4_system.ArrayContains(new byte[] { 7, 5 }, ((C_Expr)((C_Expr)Expr.Obj).F_Items_.get_obj(0).Obj).F_Operation) && !AL4.AL4_system.Is_none(((C_Var)((C_Expr)((C_Expr)Expr.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Trap_add_))
    { // Trap add
      if ((object)((C_Expr)Expr.Obj).F_Fun_.Obj == (object)((C_Compiler)compiler.Obj).F_SYSFUN_Insert.Obj)
      {
        // The Insert trap is added after the insert statement, with TRUE and the second item of
        // the call.
        AL4.AL4_object.Object_assign_hard(ref This_expr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
        ((C_Expr)This_expr.Obj.write).F_Operation = 11;
        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)This_expr.Obj.write).F_Var_arg, ((C_Compiler)compiler.Obj).F_TRUE_c.Obj);
        AL4.AL4_object.Object_assign_hard(ref assign_res_ch, C_Assign.New().Obj);
        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign_res_ch.Obj.write).F_Function_, THIS.hard_link.Obj);
        ((C_Assign)assign_res_ch.Obj.write).F_Line = 0L;
        ((C_Assign)assign_res_ch.Obj.write).F_Pos = 0L;
        ((C_Assign)assign_res_ch.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign_res_ch.Obj.write).F_Source, C_Expr.New().Obj);
        ((C_Expr)((C_Assign)assign_res_ch.Obj).F_Source.Obj.write).F_Operation = 2;
        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign_res_ch.Obj).F_Source.Obj.write).F_Fun_, ((C_Var)((C_Expr)((C_Expr)Expr.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Trap_add_.Obj);
        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign_res_ch.Obj).F_Source.Obj.write).F_This_, This_expr_b.Obj);
        ((C_Expr)((C_Assign)assign_res_ch.Obj).F_Source.Obj.write).F_Items_.Add(This_expr);
        ((C_Expr)((C_Assign)assign_res_ch.Obj).F_Source.Obj.write).F_Items_.Add(((C_Expr)Expr.Obj).F_Items_.get_obj(1));
        ((C_Statement)assign_res_ch.Obj).Do.CONSTRUCT();
        X_block.Add(assign_res_ch);
      }
      else if ((object)((C_Expr)Expr.Obj).F_Fun_.Obj == (object)((C_Compiler)compiler.Obj).F_SYSFUN_Delete.Obj)
      {
        // The Delete trap goes before the delete statement. Inserting at Count-1 places it just
        // ahead of the statement added above.
        AL4.AL4_object.Object_assign_hard(ref Expr2, C_Expr.New().Owned_by(THIS.hard_link).Obj);
        ((C_Expr)Expr2.Obj.write).F_Operation = 11;
        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)Expr2.Obj.write).F_Var_arg, ((C_Compiler)compiler.Obj).F_FALSE_c.Obj);
        AL4.AL4_object.Object_assign_hard(ref assign1, C_Assign.New().Owned_by(THIS.hard_link).Obj);
        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign1.Obj.write).F_Function_, THIS.hard_link.Obj);
        ((C_Assign)assign1.Obj.write).F_Line = 0L;
        ((C_Assign)assign1.Obj.write).F_Pos = 0L;
        ((C_Assign)assign1.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign1.Obj.write).F_Source, C_Expr.New().Obj);
        ((C_Expr)((C_Assign)assign1.Obj).F_Source.Obj.write).F_Operation = 2;
        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign1.Obj).F_Source.Obj.write).F_Fun_, ((C_Var)((C_Expr)((C_Expr)Expr.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Trap_add_.Obj);
        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign1.Obj).F_Source.Obj.write).F_This_, This_expr_b.Obj);
        ((C_Expr)((C_Assign)assign1.Obj).F_Source.Obj.write).F_Items_.Add(Expr2);
        ((C_Expr)((C_Assign)assign1.Obj).F_Source.Obj.write).F_Items_.Add(((C_Expr)Expr.Obj).F_Items_.get_obj(1));
        ((C_Statement)assign1.Obj).Do.CONSTRUCT();
        X_block.Insert(X_block.Count - 1, assign1);
      }
      else if ((object)((C_Expr)Expr.Obj).F_Fun_.Obj == (object)((C_Compiler)compiler.Obj).F_SYSFUN_Clear.Obj)
      {
        // The Clear trap also runs before the clear, with FALSE and a new integer constant -1 in
        // place of an item. For example, [s1, clear] becomes [s1, trap(FALSE, -1), clear].
        AL4.AL4_object.Object_assign_hard(ref Expr2, C_Expr.New().Owned_by(THIS.hard_link).Obj);
        ((C_Expr)Expr2.Obj.write).F_Operation = 11;
        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)Expr2.Obj.write).F_Var_arg, ((C_Compiler)compiler.Obj).F_FALSE_c.Obj);
        AL4.AL4_object.Object_assign_hard(ref Expr3, C_Expr.New().Owned_by(THIS.hard_link).Obj);
        ((C_Expr)Expr3.Obj.write).F_Operation = 11;
        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)Expr3.Obj.write).F_Var_arg, C_Var.New().Obj);
        ((C_Var)((C_Expr)Expr3.Obj).F_Var_arg.Obj.write).F_Is_const = true;
        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)Expr3.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)compiler.Obj).F_TYPE_INT.Obj);
        ((C_Var)((C_Expr)Expr3.Obj).F_Var_arg.Obj.write).F_Constant_value = "-1";
        ((C_Var)((C_Expr)Expr3.Obj).F_Var_arg.Obj.write).F_Int_c = -1L;
        ((C_Var)((C_Expr)Expr3.Obj).F_Var_arg.Obj.write).F_Line = -1L;
        ((C_Var)((C_Expr)Expr3.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
        AL4.AL4_object.Object_assign_hard(ref assign2, C_Assign.New().Owned_by(THIS.hard_link).Obj);
        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign2.Obj.write).F_Function_, THIS.hard_link.Obj);
        ((C_Assign)assign2.Obj.write).F_Line = 0L;
        ((C_Assign)assign2.Obj.write).F_Pos = 0L;
        ((C_Assign)assign2.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign2.Obj.write).F_Source, C_Expr.New().Obj);
        ((C_Expr)((C_Assign)assign2.Obj).F_Source.Obj.write).F_Operation = 2;
        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign2.Obj).F_Source.Obj.write).F_Fun_, ((C_Var)((C_Expr)((C_Expr)Expr.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Trap_add_.Obj);
        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign2.Obj).F_Source.Obj.write).F_This_, This_expr_b.Obj);
        ((C_Expr)((C_Assign)assign2.Obj).F_Source.Obj.write).F_Items_.Add(Expr2);
        ((C_Expr)((C_Assign)assign2.Obj).F_Source.Obj.write).F_Items_.Add(Expr3);
        ((C_Statement)assign2.Obj).Do.CONSTRUCT();
        X_block.Insert(X_block.Count - 1, assign2);
      }
    }
    // The first item of a call to a system function of one of these kinds is marked as changing
    // size.
    if (AL4.AL4_system.ArrayContains(new byte[] { 8, 9, 10, 7, 6 }, ((C_Fun)((C_Expr)Expr.Obj).F_Fun_.Obj).F_System_fun))
    {
      ((C_Var)((C_Expr)((C_Expr)Expr.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj.write).F_Has_changing_size = true;
    }
    // Decides whether an expression statement is allowed by its operation.
    switch (((C_Expr)Expr.Obj).F_Operation) {
    // Operations 12 to 15 are accepted without a check.
    case 12:
    case 13:
    case 14:
    case 15:
      break;
    // A call whose result is dropped is an error unless the parser ignores function results.
    case 2:
    case 3:
    case 4:
      if (!AL4.AL4_system.Is_none(((C_Fun)((C_Expr)Expr.Obj).F_Fun_.Obj).F_Result) && !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Ignore_function_result)
      {
        THIS.Do.M_err(AL4.AL4_system.Localize_str[273 + C_Fun.First_localize_item_C_Fun]);
      }
      break;
    // Operations 5 to 7 are reported at end of line unless results are ignored.
    case 5:
    case 6:
    case 7:
      if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line() && !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Ignore_function_result)
      {
        THIS.Do.M_err(AL4.AL4_system.Localize_str[274 + C_Fun.First_localize_item_C_Fun]);
      }
      break;
    // A constant other than NONE has no effect as a statement.
    case 11:
      if ((object)((C_Expr)Expr.Obj).F_Var_arg.Obj == (object)((C_Compiler)compiler.Obj).F_NONE_c.Obj)
      {
        break;
      }
      THIS.Do.M_err(AL4.AL4_system.Localize_str[275 + C_Fun.First_localize_item_C_Fun]);
      break;
    // Operations 0, 1 and 8 to 10 are reported unless results are ignored.
    case 0:
    case 1:
    case 8:
    case 9:
    case 10:
      if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Ignore_function_result)
      {
        THIS.Do.M_err(AL4.AL4_system.Localize_str[276 + C_Fun.First_localize_item_C_Fun]);
      }
      break;
    default:
      break;
    }
  }
  else
  {
    ((C_Var)((C_Expr)Expr.Obj).F_Var_arg.Obj.write).F_Assigned = true;
    THIS.Do.M_check_destination_var(Expr);
    THIS.Do.M_Compile_assign(Expr, X_block);
    THIS.Do.M_check_assignment_indexing(X_block.get_obj(X_block.Count - 1));
  }
  // The position before "==>" is kept so that the return case points at the arrow.
  j4 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
  // "==>" after the statement adds a case statement with work 7 and marks the function as having a
  // return.
  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==>"))
  {
    AL4.AL4_object.Object_assign_hard(ref case1, C_Case.New().Obj);
    ((C_Case)case1.Obj.write).F_Work = 7;
    ((C_Case)case1.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
    ((C_Case)case1.Obj.write).F_Pos = j4;
    AL4.AL4_object.Object_assign_weak(ref ((C_Case)case1.Obj.write).F_Function_, THIS.hard_link.Obj);
    ((C_Case)case1.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
    ((C_Statement)case1.Obj).Do.CONSTRUCT();
    X_block.Add(case1);
    ((C_Fun)THIS.hard_link.Obj.write).F_Has_return = true;
  }
  // After the statement only end of line, ";", ".", "}", ELSE, "-->", end or END may follow.
  if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
  {
    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char().Length <= 0 || ";.}".IndexOf(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) < 0)
    {
      // Other text is reported with M_Next20. The parser is then moved to M_Last and M_Fin is
      // called, so the rest of the line is not compiled.
      if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("ELSE") && !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("-->") && !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("end") && !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("END"))
      {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[277 + C_Fun.First_localize_item_C_Fun] + ": " + 
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
      }
    }
  }
}
finally{
  ((C_Fun)THIS.hard_link.Obj.write).F_Fix_last_dest = V_Old_fix_last_dest;
}
}
catch(System.OutOfMemoryException y){AL4.AL4_system.Any_exception(y); if(AL4.AL4_system.Recursion_counter > 1) throw; return;}
}
finally{ // Deletes of local variables
  ((C_Fun)THIS.hard_link.Obj.write).F_Fix_last_dest = V_Old_fix_last_dest;
  // Each local that received a hard assign gives its count back here, on every path, including the
  // early returns.
  compiler.Ref_dec_hard();
  V_Fun_.Ref_dec_hard();
  Expr.Ref_dec_hard();
  Expr_sys_fun.Ref_dec_hard();
  assign.Ref_dec_hard();
  V_Name.Ref_dec_hard();
  assign_res.Ref_dec_hard();
  var_res.Ref_dec_hard();
  assign_res_init.Ref_dec_hard();
  sl.Clear();
  TT_Expr.Ref_dec_hard();
  This_expr.Ref_dec_hard();
  This_expr_b.Ref_dec_hard();
  Expr_res.Ref_dec_hard();
  assign_res_ch.Ref_dec_hard();
  Expr2.Ref_dec_hard();
  assign1.Ref_dec_hard();
  Expr3.Ref_dec_hard();
  assign2.Ref_dec_hard();
  case1.Ref_dec_hard();
}
}

/// <summary>
/// Checks the indexing of the assignment that was just compiled into X_st, in the same way as an
/// actual parameter is checked against its formal parameter: when X_st is an assignment (work 0)
/// into a variable or a field (operations 5 and 7), its source is checked against the index types
/// of the destination variable. Any other statement, and an assignment without a destination or a
/// source, is left alone.
/// </summary>
virtual public void  M_check_assignment_indexing(AL4.Ref_obj X_st) {
  AL4.Ref_obj V_assign = C_Assign.NoneObj_C_Assign.hard_link;
  try {
    // Only assignment statements (work 0) are checked. Cases and other statements return at once.
    if (((C_Statement)X_st.Obj).F_Work != 0) return;
    // As_obj gives the none object when the statement is not a C_Assign, and the next check then
    // returns.
    AL4.AL4_object.Object_assign_hard(ref V_assign, AL4.AL4_system.As_obj(X_st, C_Assign.NoneObj_C_Assign.hard_link).Obj);
    if (AL4.AL4_system.Is_none(V_assign) || AL4.AL4_system.Is_none(((C_Assign)V_assign.Obj).F_Dest) || AL4.AL4_system.Is_none(((C_Assign)V_assign.Obj).F_Source)) return;
    // Only destinations that are a variable or a field are checked. Element destinations (6) and
    // others are skipped.
    if (!AL4.AL4_system.ArrayContains(new byte[] { 5, 7 }, ((C_Expr)((C_Assign)V_assign.Obj).F_Dest.Obj).F_Operation)) return;
    ((C_Expr)((C_Assign)V_assign.Obj).F_Dest.Obj).Do.M_check_assign_indexing(((C_Fun)THIS.hard_link.Obj).F_Parse, ((C_Expr)((C_Assign)V_assign.Obj).F_Dest.Obj).F_Var_arg, ((C_Assign)V_assign.Obj).F_Source);
  }
  finally {
    V_assign.Ref_dec_hard();
  }
}
/// <summary>
/// Checks the destination X_left of an assignment before it is compiled. An element of a constant
/// (an index operation 6 whose array, through any further indexing, is a constant or a variable
/// marked constant) can not be assigned; a whole constant (operation 11) is reported by
/// M_Compile_assign itself.
/// </summary>
virtual public void  M_check_destination_var(AL4.Ref_obj X_left) {
  AL4.Ref_obj V_base = C_Expr.NoneObj_C_Expr.hard_link;
  try {
    // Only an element destination (6) needs this walk. A whole constant is handled by
    // M_Compile_assign.
    if (((C_Expr)X_left.Obj).F_Operation != 6) return;
    AL4.AL4_object.Object_assign_hard(ref V_base, X_left.Obj);
    // The walk is bounded so that a cyclic expression can not hang the compiler.
    for (long V_i = 0; V_i < 1000 && ((C_Expr)V_base.Obj).F_Operation == 6; V_i++) {
      // Steps down to the indexed array. For example, a[1][2] is 6(6(a,1),2) and reaches a after
      // two steps.
      AL4.AL4_object.Object_assign_hard(ref V_base, ((C_Expr)V_base.Obj).F_Arg1_.Obj);
    }
    // The base is a literal constant (11), or a variable (5) marked constant.
    if (((C_Expr)V_base.Obj).F_Operation == 11 || ((C_Expr)V_base.Obj).F_Operation == 5 && ((C_Var)((C_Expr)V_base.Obj).F_Var_arg.Obj).F_Is_const)
    {
      THIS.Do.M_err(AL4.AL4_system.Localize_str[278 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Var)((C_Expr)V_base.Obj).F_Var_arg.Obj).Do.M_Whole_name());
    }
  }
  finally {
    V_base.Ref_dec_hard();
  }
}
/// <summary>
/// Returns the identifier that ends just before the parser position on the current line, spaces
/// and tabs between them skipped, or "" when none stands there. For the line "abc  = 1" with the
/// position at "=" it gives "abc".
/// </summary>
virtual public string  M_last_ident() {
  // The current source line is taken from F_Source by the parser's line number.
  string V_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line);
  // Starts at the character just before the position and is clamped to the line end. In "abc  = 1"
  // at "=" (index 5) it starts at 4, skips the spaces to 2, and the scan stops at -1, which gives
  // "abc".
  long V_end = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos - 1L;
  if (V_end >= V_line.Length) V_end = V_line.Length - 1;
  while (V_end >= 0 && (V_line[(int)V_end] == ' ' || V_line[(int)V_end] == '\t')) V_end--;
  // When no letter, digit or "_" stands at V_end, V_start stays equal to V_end and the substring
  // from V_end+1 to V_end is empty.
  long V_start = V_end;
  while (V_start >= 0 && (char.IsLetterOrDigit(V_line[(int)V_start]) || V_line[(int)V_start] == '_')) V_start--;
  return AL4.AL4_system.Substring(V_line, (int)(V_start + 1), (int)V_end);
}
/// <summary>
/// Builds the call of the ancestor method for a BASE statement, as M_compile_simple does: the call
/// gets the compiler's THIS expression as its receiver (none for a static function), operation 3,
/// and is kept in F_All_expr. A function without an ancestor gets an error and the result is the
/// none expression.
/// </summary>
virtual public AL4.Ref_obj  M_call_base_method() {
  AL4.Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link;
  AL4.Ref_obj compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
  try {
    // Without an ancestor the error is reported and the none expression is returned, and
    // F_Calls_base is left unset.
    if (AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Ancestor_))
    {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[255 + C_Fun.First_localize_item_C_Fun] + " " + THIS.Do.M_Whole_name());
      return Result;
    }
    // The compiler is only needed for its THIS expression. Its extra count is dropped at once, as
    // in M_compile_simple.
    AL4.AL4_object.Object_assign_hard(ref compiler, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
    compiler.Ref_dec_hard();
    ((C_Fun)THIS.hard_link.Obj.write).F_Calls_base = true;
    // A non-static ancestor is called on THIS and marks the function as using THIS. A static
    // ancestor gets the none receiver.
    if (!((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Modifiers.get_bool(3))
    {
      ((C_Fun)THIS.hard_link.Obj.write).F_This_used = true;
      AL4.AL4_object.Object_assign_hard(ref Result, C_Expr.M_Operation_call_fun(((C_Fun)THIS.hard_link.Obj).F_Ancestor_, ((C_Compiler)compiler.Obj).F_THIS_expr, ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
    }
    else
    {
      AL4.AL4_object.Object_assign_hard(ref Result, C_Expr.M_Operation_call_fun(((C_Fun)THIS.hard_link.Obj).F_Ancestor_, C_Expr.NoneObj_C_Expr.hard_link, ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
    }
    // The count that the call returned is dropped; F_All_expr keeps the expression alive and the
    // caller gets the count taken by the assign above.
    Result.Ref_dec_hard();
    ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(Result);
    ((C_Expr)Result.Obj.write).F_Operation = 3;
    // The returned expression is also in F_All_expr, so the caller gets an expression that is
    // already registered.
    return Result;
  }
  catch(System.OutOfMemoryException y){AL4.AL4_system.Any_exception(y); if(AL4.AL4_system.Recursion_counter > 1) throw; return C_Expr.NoneObj_C_Expr.hard_link;}
}
/// <summary>
/// Details added in verbose mode to the error about an unknown identifier X_Id: where it was
/// searched (the class and the function being compiled) and, when a local variable has the same
/// name only in another letter case, that variable.
/// </summary>
virtual public string  M_error_details_unknown(string X_Id) {
  string Result = "";
  AL4.Ref_obj V_var = C_Var.NoneObj_C_Var.hard_link;
  try {
    // The details start with "(" and the class and function names, and the closing ")" is added
    // after the loop.
    Result = " (" + AL4.AL4_system.Localize_str[279 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Type)THIS.Do.M_Class().Obj).Do.M_Whole_name() + "." + THIS.Do.M_Whole_name();
    // The locals are scanned in order, and the loop stops at the first match.
    for (int i = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count, j = 0; j < i; j++) {
      AL4.AL4_object.Object_assign_hard(ref V_var, ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(j).Obj);
      if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
        AL4.AL4_system.check_long_operation();
      ((C_Var)V_var.Obj).Do.M_Provide_names_lowered();
      // A match must be equal in lower case but not exact. For example, X_Id "Counter" and a local
      // "counter" match, while a local named "Counter" would not be listed.
      if (((C_Var)V_var.Obj).F_Names_low.IndexOf(C_String_functions.M_Lower(X_Id)) >= 0 && ((C_Var)V_var.Obj).F_Names.IndexOf(X_Id) < 0)
      {
        // Only the whole name of the first such local is added.
        Result = Result + "; " + AL4.AL4_system.Localize_str[280 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Var)V_var.Obj).Do.M_Whole_name();
        break;
      }
    }
    Result = Result + ")";
    return Result;
  }
  finally {
    // Releases the last local visited. Each hard assign in the loop has already replaced the
    // previous one.
    V_var.Ref_dec_hard();
  }
}
}
}
