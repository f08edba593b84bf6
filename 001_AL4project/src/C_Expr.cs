/*
 * Builds the model of an expression during compilation. M_Recognize walks the parser's text and
 * alternates between operands and binary operators. Operands come from M_obtain_operand1 and are
 * then expanded by M_Chain_operations. Operators are either built-in signs from M_Binary_op or
 * user functions written between backslashes. Both are collected in two parallel lists, and
 * M_to_single_operand gives each operation a priority and has the parser fold the lists into one
 * expression. M_Recognize_typed wraps this and checks the result's type kind against the requested
 * one. init_class_C_Expr, and the None objects of C_Fun, C_Var, C_Type and C_Statement, must exist
 * before New is called.
 */
using System;
using AL4;

namespace AL4_project
{
////////// A_class_Expr_class /////////////

public partial class C_Expr : AL4_object
{
  /// <summary>
  /// Index of this class's first message in AL4_system.Localize_str; the messages used below sit at
  /// offsets 0 through 14 from it.
  /// </summary>
  public static int First_localize_item_C_Expr;

/// <summary>
/// Created by init_class_C_Expr; Do_init_fields_not_simple copies its hard link into every
/// Expr-typed pointer field, so it must exist before the first New.
/// </summary>
public static C_Expr NoneObj_C_Expr;

/// <summary>
/// Absorbs writes aimed at the None object: init_class_C_Expr makes it NoneObj_C_Expr.write, so
/// assigning through .Obj.write on a None result changes this object and not the shared None.
/// </summary>
public static C_Expr DummyObj_C_Expr;
// ---------------

public static string[] Names_E_operation;

public static string[] Names_E_bin;

/// <summary>
/// This code treats operation 1 (type computed after parsing) and operation 11 (its F_Var_arg holds
/// F_Int_c and F_Real_c) specially.
/// </summary>
public byte F_Operation = 0;

public Ref_obj F_Arg1_;

public Ref_obj F_Arg2_;

public Ref_obj F_Arg3_;

public byte F_Sign = 0;

public Ref_obj F_Fun_;

public Ref_obj F_This_;

public Ref_obj F_Var_arg;

public DynAObjWeak F_Items_;

public bool F_Is_param = false;

public DynAInt F_Int_items;

public DynAStr F_Str_items;

public Ref_obj F_Type_obj_;

public DynAObjWeak F_Assignments_;

public DynAObjWeak F_Before_assign_;

public Ref_obj F_Array_;

public Ref_obj F_Owned_;

public int F_At_line = 0;

public int F_At_pos = 0;

public bool F_Is_const = false;

public int F_Total_const = 0;

public bool F_Calculated = false;

public string F_Replace_index = "";

public Ref_obj F_Original_variable_expr_;

public string F_Localize_n = "";

public int F_Localize_i = 0;

public bool F_Pass_by_ref = false;

public bool F_Is_star_operation = false;

public bool F_indexing_found = false;

public bool F_For_loop_var = false;

public bool F_Is_index = false;

public static FixAStr DATA;

/// <summary>
/// Typed view of the inherited write target; New sets it to the object itself, while for the None
/// object it is DummyObj_C_Expr.
/// </summary>
public C_Expr Write { 
get { 
  return (C_Expr)write; } 
set { 
write = value; } }

/// <summary>
/// Links are created first, because Do.This_obj and the field initialisers below need them; the
/// returned hard link is the caller's reference.
/// </summary>
public static Ref_obj New(  ) //2
  {
    C_Expr Result = new C_Expr( );
    Result.hard_link = new Ref_obj(Result, 0);
    Result.weak_link = new Ref_obj(Result, 1);
    
    Result.Write = Result; // Write - это указатель на тот же объект, что и Result
    // для того, чтобы поля можно было посылать процедуре так: proc(F=X)  см. внизу

    Result.Do.This_obj = Result.weak_link.Obj; // на  объект действий тоже нужна ссылка
    Do_init_fields_simple( Result);
    Do_init_fields_not_simple( Result);
    return Result.hard_link;
  } // New



  public static void Do_init_fields_simple(C_Expr Result)
  {
    Result.F_Operation = 0;
    Result.F_Sign = 0;
    Result.F_Is_param = false;
    Result.F_At_line = 0;
    Result.F_At_pos = 0;
    Result.F_Is_const = false;
    Result.F_Total_const = 0;
    Result.F_Calculated = false;
    Result.F_Replace_index = "";
    Result.F_Localize_n = "";
    Result.F_Localize_i = 0;
    Result.F_Pass_by_ref = false;
    Result.F_Is_star_operation = false;
    Result.F_indexing_found = false;
    Result.F_For_loop_var = false;
    Result.F_Is_index = false;
  } // Do_init_fields_simple



  /// <summary>
  /// Pointer fields default to the None objects of their classes instead of null, so callers test
  /// Is_none; a NullReferenceException follows if one of those None objects is not yet built.
  /// </summary>
  public static void Do_init_fields_not_simple(C_Expr Result)
  {
    Result.F_Arg1_ = NoneObj_C_Expr.hard_link;
    Result.F_Arg2_ = NoneObj_C_Expr.hard_link;
    Result.F_Arg3_ = NoneObj_C_Expr.hard_link;
    Result.F_Fun_ = C_Fun.NoneObj_C_Fun.hard_link;
    Result.F_This_ = NoneObj_C_Expr.hard_link;
    Result.F_Var_arg = C_Var.NoneObj_C_Var.hard_link;
    Result.F_Items_ = new DynAObjWeak(NoneObj_C_Expr.hard_link); // указатели пока заполняются объектом None
    Result.F_Int_items = new DynAInt();
    Result.F_Str_items = new DynAStr();
    Result.F_Type_obj_ = C_Type.NoneObj_C_Type.hard_link;
    Result.F_Assignments_ = new DynAObjWeak(C_Statement.NoneObj_C_Statement.hard_link);
    Result.F_Before_assign_ = new DynAObjWeak(C_Statement.NoneObj_C_Statement.hard_link);
    Result.F_Array_ = NoneObj_C_Expr.hard_link;
    Result.F_Owned_ = NoneObj_C_Expr.hard_link;
    Result.F_Original_variable_expr_ = NoneObj_C_Expr.hard_link;
  } // Do_init_fields_not_simple



  /// <summary>
  /// Same link wiring as New, but with 2 as the hard link's second argument and no field
  /// initialisation, which init_class_C_Expr needs because Do_init_fields_not_simple would read
  /// NoneObj_C_Expr before it exists.
  /// </summary>
  public static Ref_obj New_nofields(  ) //2
  {
    C_Expr Result = new C_Expr( );
    Result.hard_link = new Ref_obj(Result, 2);
    Result.weak_link = new Ref_obj(Result, 1);
    
    Result.Write = Result; // Write - это указатель на тот же объект, что и Result
    // для того, чтобы поля можно было посылать процедуре так: proc(F=X)  см. внизу

    Result.Do.This_obj = Result.weak_link.Obj; // на  объект действий тоже нужна ссылка
    return Result.hard_link;
  } //  New_nofields



  /// <summary>
  /// Builds a normal expression with New and then hands it to owner through Owned_by.
  /// </summary>
  public static Ref_obj New_owned( Ref_obj owner )
  {
    Ref_obj R = New();
    R.Obj.Owned_by(owner);
    return R;
  } //  New_owned



  /// <summary>
  /// The order matters: None is built, its hard link count is set to -1 and it is flagged; then
  /// Dummy is built and made None's write target; finally both get a Noneclass_C_Expr in place of
  /// the constructor's Methods_C_Expr.
  /// </summary>
  public static void init_class_C_Expr() //2
  {
    NoneObj_C_Expr = (C_Expr)( New_nofields().Obj );
    NoneObj_C_Expr.hard_link.Count = -1;
    NoneObj_C_Expr.Is_NONE_object = true;
    DummyObj_C_Expr = (C_Expr)( New_nofields().Obj );
    NoneObj_C_Expr.write = DummyObj_C_Expr;
    NoneObj_C_Expr.DO = new Noneclass_C_Expr(NoneObj_C_Expr);
    DummyObj_C_Expr.DO = new Noneclass_C_Expr(DummyObj_C_Expr);
  } // init_class_C_Expr

  //----------------------

  public override AL4_object NONE_base_obj() //2
  {
    return null;
  } // NONE_base_obj

  public override Ref_obj NONE_obj_instance() //2
  {
    return NoneObj_C_Expr.hard_link;
  } // NONE_obj_instance

  

  /// <summary>
  /// For the None and Dummy objects DO holds a Noneclass_C_Expr, so this cast succeeds there only
  /// because that class is usable as a Methods_C_Expr.
  /// </summary>
  public Methods_C_Expr Do
  {
    get { return (Methods_C_Expr)DO; } // Do
  } // Do

  //--- About_class_Expr_obj.cs ---
  // This is a part of a class Expr, which presents a model of constructions, which are included in expressions. For every expression such a model is built during the compilation.



public C_Expr()
{
  // The methods object exists as soon as the constructor runs; New then points its This_obj at the
  // object.
  DO = new Methods_C_Expr(this);
} // C_Expr




//object method
public static Ref_obj M_Recognize_typed( Ref_obj X_Parse, byte X_K )
{
  Ref_obj Result = NoneObj_C_Expr.hard_link;

  // start keeps the position of the expression's first character, so that type errors are reported
  // there. X_K is the requested kind; it is compared with F_Kind and used as an index into
  // C_Type.Names_E_kind_type.
  int start = 0;
  try
  {
    start = ((C_Parser)X_Parse.Obj).F_Pos;
    Object_assign_hard(ref Result, M_Recognize(X_Parse).Obj);
    // ^--- парсит выражение --- ^
    // приписать порядковый номер выражению, чтобы не потерялся порядок вычисления в констpуциях типа {do e; while(pop);}
    // вариант с word i через F_Fun не работает, т.к. результирующее выражение оказывается в другой функции
    ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
    // Each Object_assign_hard of a freshly returned Ref_obj in this file is followed by
    // Ref_dec_hard on the same variable; keeping that pairing when adding such calls keeps the
    // counts as the rest of the code expects.
    Result.Ref_dec_hard();
    // Vvv- разворачиваем побочные эффекты операций обращения к свойствам
    Object_assign_hard(ref Result, ((C_Expr)Result.Obj).Do.M_Chain_operations(X_Parse, false).Obj);
    Result.Ref_dec_hard();
    // A typeless result is an error unless the current function is being dummy-compiled. F_Pos is
    // moved to start only for the message, and the finally puts it back so parsing resumes where
    // M_Recognize stopped; Result is still returned.
    if (AL4_system.Is_none(((C_Expr)Result.Obj).Do.M_Type_expr()) && !((C_Fun)(((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj)).F_Dummy_compile )
    {
      int cur_pos = ((C_Parser)X_Parse.Obj).F_Pos;
      try
      {
        ((C_Parser)X_Parse.Obj.write).F_Pos = start;
        ((C_Parser)X_Parse.Obj).Do.M_Err(
          AL4_system.Localize_str[First_localize_item_C_Expr]+
          " " + C_Type.Names_E_kind_type[X_K] + 
          " " + AL4_system.Localize_str[1+First_localize_item_C_Expr] + ": "+
          ((C_Parser)X_Parse.Obj).Do.M_Next20());
        return Result;
      } // try
      finally
      {
        ((C_Parser)X_Parse.Obj.write).F_Pos = cur_pos;
      } // finally
    } // if
    else if( X_K == 2 && ((C_Type)((C_Expr)Result.Obj).Do.M_Type_expr().Obj).F_Kind == 1 )
    {
      // превращаем выражение типа F_Int в F_Real. Так как в постоянном выражении это не сработает
      if( ((C_Expr)Result.Obj).F_Operation == 11 ) // превращаем в 3.25 и т.д.
      {
        ((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj.write).F_Real_c = ((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj).F_Int_c;
        // When kind 2 is requested and the expression has kind 1, only an operation-11 expression
        // is converted: its integer value goes into F_Real_c and its variable's type becomes
        // F_TYPE_REAL. Any other kind-1 expression returns unchanged, skipping the mismatch error
        // below.
        Object_assign_weak(ref ((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_REAL.Obj);
      } // if
      return Result;
    } // else if
    else if( ((C_Type)((C_Expr)Result.Obj).Do.M_Type_expr().Obj).F_Kind != X_K && !((C_Fun)(((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj)).F_Dummy_compile )
    {
      // Any other kind mismatch reports both the expected and the found kind names, positioned at
      // start. Unlike the typeless case, control falls through and Result is returned.
      int cur_pos = ((C_Parser)X_Parse.Obj).F_Pos;
      try
      {
        ((C_Parser)X_Parse.Obj.write).F_Pos = start;
        ((C_Parser)X_Parse.Obj).Do.M_Err(
          AL4_system.Localize_str[2+First_localize_item_C_Expr]+
          " " + C_Type.Names_E_kind_type[X_K] + 
          " " + AL4_system.Localize_str[3+First_localize_item_C_Expr]+ " "+
          C_Type.Names_E_kind_type[((C_Type)((C_Expr)Result.Obj).Do.M_Type_expr().Obj).F_Kind] + 
          " " + AL4_system.Localize_str[4+First_localize_item_C_Expr]+ ": "+
          ((C_Parser)X_Parse.Obj).Do.M_Next20());
      } // try
      finally
      {
        ((C_Parser)X_Parse.Obj.write).F_Pos = cur_pos;
      } // finally
    } // else if
  } // try
  catch (System.OutOfMemoryException ex)
  {
    // The error is logged; when Recursion_counter shows more than one recognition level the
    // exception is rethrown, otherwise the None expression is returned.
    AL4_system.Any_exception(ex);
    if (AL4_system.Recursion_counter > 1) throw;
    return NoneObj_C_Expr.hard_link;
  } // catch
  return Result;
} // M_Recognize_typed



//object method
public static Ref_obj M_Recognize( Ref_obj X_Parse ) //19
{

  // The check runs before the increment and outside the try, so a thrown TooDeepRecursionException
  // leaves the counter unchanged. Example with the limit at 3: the fifth nested call throws,
  // levels 4 to 2 rethrow, and level 1, seeing counter 1, returns None.
  if( AL4_system.Recursion_counter > AL4_system.Max_recursion_deep )
  {
    throw new TooDeepRecursionException();
  } // if
  AL4_system.Recursion_counter++;

  // Stays None unless folding succeeds; it then becomes the single remaining operand.
  Ref_obj Result = NoneObj_C_Expr.hard_link; // 3
  Ref_obj Fun = C_Fun.NoneObj_C_Fun.hard_link; // 52    F_Fun of parse compiler
  // Parallel lists: an operator is appended after each operand unless the expression ends there,
  // so Operations[i] lies between Operands[i] and Operands[i+1].
  DynAObjHard Operands = new DynAObjHard(NoneObj_C_Expr.hard_link);
  DynAObjHard Operations = new DynAObjHard(C_E_op.NoneObj_C_E_op.hard_link);
  int cur_pos = 0; // 1
  int cur_pos1 = 0; // 1
  Ref_obj cur_operand = NoneObj_C_Expr.hard_link; // 3
  int col_ne = 0; //4
  bool is_not = false; // 4
  int start_notes = 0; // 4
  DynAObjHard Notes = new DynAObjHard(NoneObj_C_Expr.hard_link); // 5
  Ref_obj Called_fun = C_Fun.NoneObj_C_Fun.hard_link; // 5
  Ref_obj left_operand = NoneObj_C_Expr.hard_link; // 3
  Ref_obj cur_note_call_fun = C_Fun.NoneObj_C_Fun.hard_link; // 6
  Ref_obj special_op = C_E_op.NoneObj_C_E_op.hard_link; // 5
  Ref_obj op = C_E_op.NoneObj_C_E_op.hard_link; // 5
  bool saved_ending_incl; // 40
  try
  {
    // Определяем в какой функции мы работаем
    Object_assign_hard(ref Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj);
    // запоминаем значение F_Ending_incl, чтобы вернуть его
    saved_ending_incl = ((C_Parser)X_Parse.Obj).F_Ending_incl; // 40

    try
    {

      Operands.Delete_range(0, int.MaxValue); // 1
      Operations.Delete_range(0, int.MaxValue); // 1
      ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();  // 2

      cur_pos = ((C_Parser)X_Parse.Obj).F_Pos; // 6
      // col_end only bounds the round counter. The loop index is never used as a position, so it
      // caps the rounds at col_end - cur_pos, while the parser's own F_Pos does the advancing.
      int col_end = ((C_Parser)X_Parse.Obj).Do.M_Last(); // 6
      col_end++;

      // разбор выражения
      for (int i = cur_pos; i < col_end; i++) // 7
      {
        // Every round decrements the global activity counter and calls check_long_operation once
        // it drops below zero; each loop below repeats this idiom.
        if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();

        ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
        cur_pos1 = ((C_Parser)X_Parse.Obj).F_Pos;

        /////// разбор оператора или операнда-оператора
        Object_assign_hard(ref cur_operand, M_obtain_operand1(X_Parse).Obj);
        ((C_Fun)Fun.Obj).F_All_expr.Add(cur_operand);
        cur_operand.Ref_dec_hard();
        ((C_Expr)cur_operand.Obj.write).F_At_pos = cur_pos1;

        if (AL4_system.Is_none(cur_operand))
        {
          break;
        } // if

        // M_Chain_operations may return a different expression, which replaces cur_operand and is
        // registered again after the first.
        Object_assign_hard(ref cur_operand, ((C_Expr)cur_operand.Obj).Do.M_Chain_operations(X_Parse, false).Obj);
        // прописать порядковый номер выражению, чтобы не потерялся порядок вычисления в констpуциях типа { do e; while(pop);}
        // вариант с word i через F_Fun не работает, т.к. результирующее выражение может оказаться в другой функции
        ((C_Fun)Fun.Obj).F_All_expr.Add(cur_operand);
        cur_operand.Ref_dec_hard();
        if (((C_Expr)cur_operand.Obj).Do.M_has_clone_in_chain())
        {
          ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[5+First_localize_item_C_Expr]);
        } // if
        Operands.Add(cur_operand);

        // Outside left-hand-side compilation, a lone "=" after an operand is an error; "==" is
        // excluded first so that equality is not taken for assignment.
        if (!((C_Fun)Fun.Obj).F_Left_side && !((C_Parser)X_Parse.Obj).Do.M_Next_symbol("==") && ((C_Parser)X_Parse.Obj).Do.M_Next_symbol("="))
        {
          ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[6+First_localize_item_C_Expr] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
        } // if

        if (((C_Parser)X_Parse.Obj).Do.M_End_of_expr())
        {
          break;
        } // if

        //// разбор знака операции
        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("\\"))
        {
          // Now marks the position just after the opening backslash, where a negation error is
          // reported.
          cur_pos = ((C_Parser)X_Parse.Obj).F_Pos; // 6
          is_not = ((C_Parser)X_Parse.Obj).Do.M_Symbol("!");
          // A leading "!" raises F_Count_not by one, and the finally restores it from col_ne, so
          // the rise exists only while the operator function is scanned; the flag set later
          // compares against start_notes.
          start_notes = ((C_Fun)Fun.Obj).F_Count_not;
          col_ne = ((C_Fun)Fun.Obj).F_Count_not;
          try
          {
            if (is_not)
            {
              ((C_Fun)Fun.Obj.write).F_Count_not = ((C_Fun)Fun.Obj).F_Count_not + 1;
            } // if

            Notes.Delete_range(0, int.MaxValue);
            Object_assign_hard(ref Called_fun, M_Scan_fun( X_Parse, Notes).Obj);
            Called_fun.Ref_dec_hard();

            ((C_Parser)X_Parse.Obj).Do.M_Wait("\\");
            // The named function must take exactly two parameters and return a result; the message
            // includes its last name and actual count, for example "(but f has 3)".
            if (((C_Fun)Called_fun.Obj).F_Param.Count != 2)
            {
              ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[7+First_localize_item_C_Expr] + 
                "(but " + ((C_Fun)Called_fun.Obj).F_Names.get_str(((C_Fun)Called_fun.Obj).F_Names.Count - 1) + " has " +  
                AL4_system.Str(((C_Fun)Called_fun.Obj).F_Param.Count) + ")");
            } // if

            if (AL4_system.Is_none(((C_Fun)Called_fun.Obj).F_Result))
            {
              ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[8+First_localize_item_C_Expr]);
            } // if

            // Overloads are matched on the operand just parsed, the last one in Operands.
            // The first parameter's kind must equal the operand's kind. Kind 5 also allows
            // a descendant type, and kind 6 requires the identical type object.
            Object_assign_hard(ref left_operand, Operands.get_obj(Operands.Count - 1).Obj); // 95
            // i2 is read once before the loop. Only the first parameter is matched, because the
            // right operand is not parsed yet, and the first matching overload replaces
            // Called_fun.
            for (int i2 = ((C_Fun)Called_fun.Obj).F_Overloaded_.Count, i1=0; i1<i2; i1++)  // 85
            {
              Object_assign_hard(ref cur_note_call_fun, ((C_Fun)Called_fun.Obj).F_Overloaded_.get_obj(i1).Obj);
              
              if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();

              if( ((C_Type)((C_Var)((C_Fun)cur_note_call_fun.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind 
                  == ((C_Type)((C_Expr)left_operand.Obj).Do.M_Type_expr().Obj).F_Kind
                  && ( ((C_Type)((C_Expr)left_operand.Obj).Do.M_Type_expr().Obj).F_Kind != 5
                    || ((C_Type)((C_Expr)left_operand.Obj).Do.M_Type_expr().Obj).Do.M_Is_descend(((C_Var)((C_Fun)cur_note_call_fun.Obj).F_Param.get_obj(0).Obj).F_Type_, M_comp(X_Parse))  ) 
                  && ( ((C_Type)((C_Expr)left_operand.Obj).Do.M_Type_expr().Obj).F_Kind != 6
                    || (object)((C_Expr)left_operand.Obj).Do.M_Type_expr().Obj == (object)((C_Var)((C_Fun)cur_note_call_fun.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj )
                  )
              {
                Object_assign_hard(ref Called_fun, cur_note_call_fun.Obj);
                break;
              } // if
            } // for
            // An error is raised whenever the function now in Called_fun has a non-empty overload
            // list, which is the case when no overload matched and the original is kept.
            if (((C_Fun)Called_fun.Obj).F_Overloaded_.Count > 0)
            {
              ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[9+First_localize_item_C_Expr]);
            } // if

            // The operation holds the user function weakly, the first note from M_Scan_fun as its
            // this-argument, and the negation flag.
            Object_assign_hard(ref special_op, C_E_op.New().Obj);
            Object_assign_weak(ref ((C_E_op)special_op.Obj.write).F_Fun_, Called_fun.Obj);
            Object_assign_weak(ref ((C_E_op)special_op.Obj.write).F_This_pass_, Notes.get_obj(0).Obj);
            ((C_E_op)special_op.Obj.write).F_Is_not = ((C_Fun)Fun.Obj).F_Count_not > start_notes;
            Operations.Add(special_op);
            // Negation is accepted only for result types of kind 0; otherwise the error is placed
            // just after the backslash, and F_Pos is then restored.
            if (((C_E_op)Operations.get_obj(Operations.Count-1).Obj).F_Is_not
                    && ((C_Type)((C_Var)((C_Fun)Called_fun.Obj).F_Result.Obj).F_Type_.Obj).F_Kind != 0 )
            {
              int cur_pos2 = ((C_Parser)X_Parse.Obj).F_Pos;
              try
              {
                ((C_Parser)X_Parse.Obj.write).F_Pos = cur_pos;
                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[10+First_localize_item_C_Expr]);
              } // try
              finally
              {
                ((C_Parser)X_Parse.Obj.write).F_Pos = cur_pos2;
              } // finally
            } // if
          } // try
          finally
          {
            ((C_Fun)Fun.Obj.write).F_Count_not = col_ne;
          } // finally

        } // if
        else  // # 85
        {
          // For a built-in operator, M_Binary_op gives the sign. Signs 6, 7 and 8 make the current
          // class run M_Detect(3), and signs 9 and 10 set the compiler's
          // F_And_or_operations_present.
          Object_assign_hard(ref op, C_E_op.New().Obj);
          ((C_E_op)op.Obj.write).F_Sign = ((C_Parser)X_Parse.Obj).Do.M_Binary_op();
          Operations.Add(op);
          if (AL4_system.ArrayContains(new byte[]{6, 7, 8}, ((C_E_op)Operations.get_obj(Operations.Count-1).Obj).F_Sign) )
          {
            ((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Detect(3);
          } // if
          else if (AL4_system.ArrayContains(new byte[]{9, 10}, ((C_E_op)Operations.get_obj(Operations.Count-1).Obj).F_Sign) )
          {
            ((C_Compiler)M_comp(X_Parse).Obj.write).F_And_or_operations_present = true; // 4  
          } // if
        } // else


      } // for

      // If folding fails, None is returned; the finally below still restores F_Ending_incl.
      if (!M_to_single_operand(Operands, Operations, X_Parse))
      {
        return Result;
      } // if
      Object_assign_hard(ref Result, Operands.get_obj(0).Obj);
      // Operation-1 expressions get their type computed now and stored weakly, and the extra count
      // returned by M_calculate_type is released.
      if (((C_Expr)Result.Obj).F_Operation == 1)
      {
        Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Type_obj_, ((C_Expr)Result.Obj).Do.M_calculate_type(M_comp(X_Parse)).Obj);
        ((C_Expr)Result.Obj).F_Type_obj_.Ref_dec_weak();
      } // if

    } // try
    finally
    {
      ((C_Parser)X_Parse.Obj.write).F_Ending_incl = saved_ending_incl;  
    } // finally
    // Folding into a constant needs optimization "a", a non-test function, and M_Is_constant_expr
    // to hold. The result is then stripped of children, flagged and added to the current class's
    // F_Constant_expr.
    if(  !((C_Fun)Fun.Obj).F_Is_test && "a".Length > 0 
        && ((C_Compiler)M_comp(X_Parse).Obj).F_Optimizations.IndexOf("a")>=0
        && ((C_Expr)Result.Obj).Do.M_Is_constant_expr() ) // если дополнительные конструкции строятся - не оптимизировать, т.к. они могут быть неполными а, б) если это тест и строится тестовая таблица символов
    {
        ((C_Expr)Result.Obj).Do.M_remove_children_from_const_expr(((C_Compiler)M_comp(X_Parse).Obj).F_Current_class);
        ((C_Expr)Result.Obj.write).F_Is_const = true;  
        ((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj.write).F_Constant_expr.Add(Result);
    }
    return Result;
     
  } // try
  catch (OutOfMemoryException ex)
  {
    AL4_system.Any_exception(ex);
    // Only the outermost level returns None here; the counter still includes this call, because
    // the finally runs after the catch.
    if (AL4_system.Recursion_counter > 1) throw;
    return NoneObj_C_Expr.hard_link;
  } // catch
  catch (TooDeepRecursionException ex)
  {
    AL4_system.Any_exception(ex);
    if (AL4_system.Recursion_counter > 1) throw;
    return NoneObj_C_Expr.hard_link;
  } // catch
  finally
  {
    // Runs on every exit, including early returns and rethrows, keeping the counter balanced with
    // the increment and releasing every local reference.
    AL4_system.Recursion_counter--;
    Fun.Ref_dec_hard();
    Operands.Clear();
    Operations.Clear();
    cur_operand.Ref_dec_hard();
    Notes.Clear();
    Called_fun.Ref_dec_hard();
    left_operand.Ref_dec_hard();
    cur_note_call_fun.Ref_dec_hard();
    special_op.Ref_dec_hard();
    op.Ref_dec_hard();
  } // finally

} // M_Recognize



// X_operands это ArrayObj*. Операция только бинарная.
// X_operands содержит Expr.   X_operations содержит operation.
//object method
public static bool M_to_single_operand(AL4.ArrayObjHard X_operands, AL4.ArrayObjHard X_operations, Ref_obj X_Parse )
{
  // False only when there are no operands; otherwise true, even if more than one operand remains,
  // which is reported as an error instead.
  bool Result = false;

  Ref_obj Fun = C_Fun.NoneObj_C_Fun.hard_link; // 14  F_Fun is the context
  Ref_obj op_ = NoneObj_C_Expr.hard_link; // 5
  int i, i1;
  int i2;
  int i3;
  byte k;
  int PriorityV = 0;

  try
  {
     Object_assign_hard(ref Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj); // 14
    if (X_operands.Count == 0)
    {
      ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[11+First_localize_item_C_Expr] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
      return Result;
    } // if
    // Operand type checks run only for 2 to 499 operands; 500 or more give a warning instead, and
    // a single operand is not checked.
    if (X_operands.Count < 500)
    {
      if (X_operands.Count > 1)
      {
        for (i = X_operands.Count, i1=0;i1<i;i1++)
        {
          Object_assign_hard(ref op_, X_operands.get_obj(i1).Obj);
          
          if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
          
          if (AL4_system.Is_none(((C_Expr)op_.Obj).Do.M_Type_expr() ))
          {
            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[13+First_localize_item_C_Expr]);
          } // if
        } // for
      } // if
    } // if
    else
    {
      ((C_Parser)X_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[12+First_localize_item_C_Expr]);
    } // else
    
    // For output or test compilation, each sign-21 operation applies M_apply_S to its left operand
    // (i) and right operand (i+1) unless their type has kind 3; for example, operation 2 affects
    // operands 2 and 3.
    if(  ((C_Fun)Fun.Obj).F_Compiling_output || ((C_Fun)Fun.Obj).F_Is_test ) // корректируем знак в действии в трансформированной функции в процедуре действий
    {
      for (i = 0, i2 = X_operations.Count-1; i<=i2 ; i++)  // 101
      {
        if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
        
        i3 = i;
        if (((C_E_op)X_operations.get_obj(i).Obj).F_Sign == 21
          && ((C_Type)((C_Expr)X_operands.get_obj(i3).Obj).Do.M_Type_expr().Obj).F_Kind != 3)
        {
          X_operands.set_obj(i3, M_apply_S(X_operands.get_obj(i3),X_Parse ));
          X_operands.get_obj(i3).Ref_dec_hard();
        } // if

        if (((C_E_op)X_operations.get_obj(i).Obj).F_Sign == 21
          && ((C_Type)((C_Expr)X_operands.get_obj(i3+1).Obj).Do.M_Type_expr().Obj).F_Kind != 3)
        {
          X_operands.set_obj(i3+1, M_apply_S(X_operands.get_obj(i3+1), X_Parse));
          X_operands.get_obj(i3+1).Ref_dec_hard();
        } // if
      } // for
    } // if


    // Called after the sign-21 rewrites and before priorities are set, so the operations left in
    // the list afterwards all receive a priority below.
    M_convert_chains_of_inequalities( X_operands, X_operations, X_Parse );

// An operation with a user function takes that function's F_Priority, with 0 becoming 100;
// built-in signs follow the switch, for example sign 3 gets 900 and sign 10 gets 100.
for (i = X_operations.Count, i1=0;i1<i;i1++)   // 90
{
if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();

if(!AL4_system.Is_none(((C_E_op)X_operations.get_obj(i1).Obj).F_Fun_)) // попадает только в переопределённые бинарные операции
{
((C_E_op)X_operations.get_obj(i1).Obj.write).F_Priority = ((C_Fun)((C_E_op)X_operations.get_obj(i1).Obj).F_Fun_.Obj).F_Priority;
if (((C_E_op)X_operations.get_obj(i1).Obj).F_Priority == 0)
{
((C_E_op)X_operations.get_obj(i1).Obj.write).F_Priority = 100;
} // if
} // if
else
{
k = ((C_E_op)X_operations.get_obj(i1).Obj).F_Sign;
switch (k)
{
case 10:
PriorityV = 100;
break;

case 9:
PriorityV = 200;
break;

case 11:
case 12:
case 13:
case 14:
case 15:
case 16:
PriorityV = 300;
break;

case 19:
case 20:
PriorityV = 400;
break;

case 17:
case 18:
PriorityV = 400;
break;

case 21:
PriorityV = 500;
break;

case 7:
PriorityV = 600;
break;

case 6:
case 8:
PriorityV = 700;
break;

case 1:
case 2:
PriorityV = 800;
break;

case 3:
case 4:
case 5:
PriorityV = 900;
break;

case 0:
break;
} // switch
((C_E_op)X_operations.get_obj(i1).Obj.write).F_Priority = PriorityV;
} // else
} // for

// During M_Do_priorities, F_Ignore_errors follows the function's F_Dummy_compile; the finally
// restores the previous setting even if an exception escapes.
bool col_priated; // 40
col_priated = ((C_Parser)X_Parse.Obj).F_Ignore_errors;
try
{
((C_Parser)X_Parse.Obj.write).F_Ignore_errors = ((C_Fun)Fun.Obj).F_Dummy_compile;
((C_Parser)X_Parse.Obj).Do.M_Do_priorities(X_operands, X_operations);
}
finally
{ 
((C_Parser)X_Parse.Obj.write).F_Ignore_errors = col_priated;
}

// Two or more operands left after M_Do_priorities give an error, yet true is still returned and
// M_Recognize uses Operands[0].
if (X_operands.Count >= 2)
{
((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[14+First_localize_item_C_Expr]);
} // if
Result = true;
return Result;
} // try
finally
{
// Releases the locals on every exit, including the early return for an empty operand list.
Fun.Ref_dec_hard();
op_.Ref_dec_hard();
} // finally
} // M_to_single_operand




} // C_Expr
} // AL4_project
