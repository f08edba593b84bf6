/*
 * Parses expressions for the compiler. M_Recognize reads operands and infix operators from the
 * parser into two parallel lists, where operation k stands between operands k and k+1.
 * M_to_single_operand then gives each operation a priority and has the parser fold the lists into
 * one expression. M_Recognize_typed wraps this, checks the resulting type kind against the
 * expected one and reports any mismatch at the expression's start position. Every expression
 * created is added to the current function's F_All_expr list, and some checks are skipped during a
 * dummy compile.
 */
using System;
using AL4;

namespace AL4_project
{
public partial class C_Expr : AL4_object  {  // Expression
   public static string[] Names_E_operation;
   public static string[] Names_E_bin;
   /// <summary>
   /// Node kind; this file tests it for 1 (BINARY) and 11 (CONST).
   /// </summary>
   public byte F_Operation;
   public Ref_obj F_Arg1_;
   public Ref_obj F_Arg2_;
   public Ref_obj F_Arg3_;
   public byte F_Sign;
   public Ref_obj F_Fun_;
   public Ref_obj F_This_;
   public Ref_obj F_Var_arg;
   public DynAObjWeak F_Items_;
   public bool F_Is_param;
   public DynAInt F_Int_items;
   public DynAStr F_Str_items;
   /// <summary>
   /// For a BINARY result, M_Recognize stores here a weak link to the type computed by
   /// M_calculate_type.
   /// </summary>
   public Ref_obj F_Type_obj_;
   public DynAObjWeak F_Assignments_;
   public DynAObjWeak F_Before_assign_;
   public Ref_obj F_Array_;
   public Ref_obj F_Owned_;
   public long F_At_line;
   /// <summary>
   /// Parser position where the operand's text began, stored by M_Recognize after spaces are
   /// skipped.
   /// </summary>
   public long F_At_pos;
   /// <summary>
   /// Set when the expression is recognized as constant and added to the current class's
   /// F_Constant_expr.
   /// </summary>
   public bool F_Is_const;
   public long F_Total_const;
   public bool F_Calculated;
   public Ref_obj F_Original_variable_expr_;
   public long F_Localize_i;
   public bool F_Pass_by_ref;
   public bool F_Is_star_operation;
   public bool F_indexing_found;
   public bool F_For_loop_var;
   public bool F_Is_index;
   public static FixAStr DATA;

   /// <summary>
   /// Writes go through this property. For the shared None object, write points at DummyObj_C_Expr,
   /// so stores into the None instance land on the dummy instead.
   /// </summary>
   new public C_Expr Write { get {return (C_Expr) write;} set {write = value;} }

   /// <summary>
   /// Returns the hard link. The object keeps a hard and a weak link to itself and writes to
   /// itself, and its reference fields start as the None instances of their types rather than null.
   /// </summary>
   public static new Ref_obj New() {
      // empty record of C_Expr type (registered as hard link)
      var Result = new C_Expr();
      Result.hard_link = new Ref_obj(Result, 0); Result.weak_link = new Ref_obj(Result, 1);
      Result.Write = Result;
      Result.Do.This_obj = Result.weak_link.Obj;

      C_Expr.Do_init_fields_simple(Result);
      C_Expr.Do_init_fields_not_simple(Result);

      return Result.hard_link;
   }

   /// <summary>
   /// Resets value fields to zero, false or empty strings, including the two string fields that
   /// also have field initializers.
   /// </summary>
   new public static void Do_init_fields_simple(C_Expr Result) {
      Result.F_Operation = 0; Result.F_Sign = 0; Result.F_Is_param = false; Result.F_At_line = 0; Result.F_At_pos = 0; Result.F_Is_const = false; Result.F_Total_const = 0; Result.F_Calculated = false; Result.F_Replace_index = ""; Result.F_Localize_n = ""; Result.F_Localize_i = 0; Result.F_Pass_by_ref = false; Result.F_Is_star_operation = false; Result.F_indexing_found = false; Result.F_For_loop_var = false; Result.F_Is_index = false;
   }
   /// <summary>
   /// Points each link field at the matching class's None instance and creates the dynamic arrays,
   /// passing a None link to each array's constructor.
   /// </summary>
   new public static void Do_init_fields_not_simple(C_Expr Result) {
      Result.F_Arg1_ = C_Expr.NoneObj_C_Expr.hard_link; Result.F_Arg2_ = C_Expr.NoneObj_C_Expr.hard_link; Result.F_Arg3_ = C_Expr.NoneObj_C_Expr.hard_link; Result.F_Fun_ = C_Fun.NoneObj_C_Fun.hard_link; Result.F_This_ = C_Expr.NoneObj_C_Expr.hard_link; Result.F_Var_arg = C_Var.NoneObj_C_Var.hard_link; 
      Result.F_Items_ = new DynAObjWeak(C_Expr.NoneObj_C_Expr.hard_link); Result.F_Int_items = new DynAInt(); Result.F_Str_items = new DynAStr(); Result.F_Type_obj_ = C_Type.NoneObj_C_Type.hard_link; 
      Result.F_Assignments_ = new DynAObjWeak(C_Statement.NoneObj_C_Statement.hard_link); Result.F_Before_assign_ = new DynAObjWeak(C_Statement.NoneObj_C_Statement.hard_link); 
      Result.F_Array_ = C_Expr.NoneObj_C_Expr.hard_link; Result.F_Owned_ = C_Expr.NoneObj_C_Expr.hard_link; Result.F_Original_variable_expr_ = C_Expr.NoneObj_C_Expr.hard_link; 
   }

   /// <summary>
   /// Creates the object and its links but initializes no fields, so link fields stay null; in this
   /// file only init_class_C_Expr uses it, for the None and Dummy instances, whose DO is then
   /// replaced.
   /// </summary>
   new public static Ref_obj New_nofields() {
      var Result = new C_Expr();
      Result.hard_link = new Ref_obj(Result, 2); Result.weak_link = new Ref_obj(Result, 1);
      Result.Write = Result;
      Result.Do.This_obj = Result.weak_link.Obj;

      return Result.hard_link;
   }

   /// <summary>
   /// Same as New, then records owner through Owned_by.
   /// </summary>
   new public static Ref_obj New_owned(Ref_obj owner) {
      Ref_obj Result = C_Expr.New(); Result.Obj.Owned_by(owner); return Result;
   }

   /// <summary>
   /// Must run before any call to New, because New's field setup reads NoneObj_C_Expr. The None
   /// instance gets a hard link count of -1, its writes go to a separate Dummy instance, and both
   /// get a Noneclass_C_Expr method object.
   /// </summary>
   new public static void init_class_C_Expr() {   // init
      NoneObj_C_Expr = (C_Expr) C_Expr.New_nofields().Obj; NoneObj_C_Expr.hard_link.Count = -1; NoneObj_C_Expr.Is_NONE_object = true; DummyObj_C_Expr = (C_Expr)C_Expr.New_nofields().Obj; NoneObj_C_Expr.write = DummyObj_C_Expr; NoneObj_C_Expr.DO = new Noneclass_C_Expr(NoneObj_C_Expr); DummyObj_C_Expr.DO = new Noneclass_C_Expr(DummyObj_C_Expr);
   }

   public override AL4_object NONE_base_obj() {
      return null;
   }

   /// <summary>
   /// Gives the shared None instance, which stands for "no expression" in place of null.
   /// </summary>
   public override Ref_obj NONE_obj_instance() {
      return NoneObj_C_Expr.hard_link;
   }

   new public Methods_C_Expr Do { get {return (Methods_C_Expr) DO;} }

   public string F_Replace_index = "";
   public string F_Localize_n = "";
   /// <summary>
   /// Index of this class's first message in AL4_system.Localize_str; this file uses offsets 0 to
   /// 14 from it.
   /// </summary>
   new public static int First_localize_item_C_Expr;
   public C_Expr() {
      DO = new Methods_C_Expr(this);
   }
   new public static C_Expr NoneObj_C_Expr;
   new public static C_Expr DummyObj_C_Expr;

   /// <summary>
   /// X_K is the expected type kind and also indexes C_Type.Names_E_kind_type for messages. pos_0
   /// is kept so each type error is reported at the start of the expression: the parser position is
   /// moved there for M_Err and restored in finally, so parsing resumes after the expression.
   /// </summary>
   public static Ref_obj M_Recognize_typed(Ref_obj X_Parse, byte X_K) {   // operand or expression
      Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link; long pos_0 = 0;
      try {
      pos_0 = ((C_Parser) X_Parse.Obj).F_Pos;                             // X_Parse
      Object_assign_hard(ref Result, C_Expr.M_Recognize(X_Parse).Obj);
      ((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add((Result));
      // Drops the reference that came with the returned link, leaving the one taken by
      // Object_assign_hard.
      Result.Ref_dec_hard();
      Object_assign_hard(ref Result, ((C_Expr) Result.Obj).Do.M_Chain_operations(X_Parse, false).Obj);
      Result.Ref_dec_hard();
      #region if (Result.Do.M_Type_expr is none and not Current_fun.F_Dummy_compile) then    // expression was not fully recognized
      // A None type means recognition stopped early. In a dummy compile this error is not raised,
      // and the checks below still run.
      if (AL4_system.Is_none(((C_Expr) Result.Obj).Do.M_Type_expr()) && !((C_Fun)((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj).F_Dummy_compile) {
      long Save_pos_1 = ((C_Parser) X_Parse.Obj).F_Pos;
      try {
         ((C_Parser) X_Parse.Obj.write).F_Pos = pos_0;
         ((C_Parser) X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[First_localize_item_C_Expr + 0] + " " + C_Type.Names_E_kind_type[(byte) (X_K)] + " " + AL4_system.Localize_str[First_localize_item_C_Expr + 1] + ": " + ((C_Parser) X_Parse.Obj).Do.M_Next20());
         // Returns the partly built expression rather than None.
         return Result;
      } finally {
      ((C_Parser) X_Parse.Obj.write).F_Pos = Save_pos_1;} 
      }
      #endregion
      #region if (X_K == 2 and Result.Do.M_Type_expr.F_Kind == 1) then       // an <integer> expression for a <real> variable
      // A real expected where an integer was found is returned without an error. An integer
      // constant is turned into a real constant in place, so no run-time conversion is needed.
      if (((int) X_K) == 2 /*REAL*/ && ((int)((C_Type) ((C_Expr) Result.Obj).Do.M_Type_expr().Obj).F_Kind) == 1 /*INT*/) {
      // Only a CONST node is converted. For example, 3 given where a real is expected gets
      // F_Real_c 3 and type TYPE_REAL. Other integer expressions are returned with kind still INT.
      if (((C_Expr) Result.Obj).F_Operation == 11 /*CONST*/) {
         ((C_Var) ((C_Expr) Result.Obj).F_Var_arg.Obj.write).F_Real_c = ((C_Var) ((C_Expr) Result.Obj).F_Var_arg.Obj).F_Int_c;         // use real constant with no conversion from integer constant
         Object_assign_weak(ref ((C_Var) ((C_Expr) Result.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler) ((C_Parser) X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_REAL.Obj);  // change type to real
      }
      return Result;
      }
      #endregion
      #region if (Result.Do.M_Type_expr.F_Kind != X_K and not Current_fun.F_Dummy_compile) then
      // Any other mismatch, such as a STR expression where REAL is expected, reports both kind
      // names at pos_0, but the expression is still returned.
      if (((int)((C_Type) ((C_Expr) Result.Obj).Do.M_Type_expr().Obj).F_Kind) != ((int) X_K) && !((C_Fun)((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj).F_Dummy_compile) {
      long Save_pos_2 = ((C_Parser) X_Parse.Obj).F_Pos;
      try {
         ((C_Parser) X_Parse.Obj.write).F_Pos = pos_0;
         ((C_Parser) X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[First_localize_item_C_Expr + 2] + " " + C_Type.Names_E_kind_type[(byte) (X_K)] + " " + AL4_system.Localize_str[First_localize_item_C_Expr + 3] + " " + C_Type.Names_E_kind_type[(byte) (((C_Type) ((C_Expr) Result.Obj).Do.M_Type_expr().Obj).F_Kind)] + " " + AL4_system.Localize_str[First_localize_item_C_Expr + 4] + ": " + ((C_Parser) X_Parse.Obj).Do.M_Next20());
         }
      finally {
      ((C_Parser) X_Parse.Obj.write).F_Pos = Save_pos_2;} }
      #endregion
      return Result;

      } catch (System.OutOfMemoryException Except_0) {
         // M_Recognize's finally has already lowered Recursion_counter when this runs, so the
         // exception is swallowed here and None returned only when the counter is 1 or less;
         // otherwise it is rethrown.
         AL4_system.Any_exception(Except_0);
         if (AL4_system.Recursion_counter > 1) throw;
         return C_Expr.NoneObj_C_Expr.hard_link;}
   }

   /// <summary>
   /// Reads alternating operands and operators until M_End_of_expr, a None operand or the end of
   /// text. Recursion_counter is raised on entry and lowered in finally. Past Max_recursion_deep,
   /// TooDeepRecursionException is thrown before the try, so that call leaves the counter
   /// unchanged.
   /// </summary>
   public static Ref_obj M_Recognize(Ref_obj X_Parse) {   // operand or expression
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
      AL4_system.Recursion_counter += 1;
      Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link; Ref_obj Cur_fun_1 = C_Fun.NoneObj_C_Fun.hard_link; DynAObjHard Operands_0 = new DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link); DynAObjHard Operations_1 = new DynAObjHard(C_E_op.NoneObj_C_E_op.hard_link); long pos_0 = 0; long pos_op_0 = 0; Ref_obj Operand_0 = C_Expr.NoneObj_C_Expr.hard_link; long pos_n_not_0 = 0; bool is_not_0 = false; long n_not_save_0 = 0; DynAObjHard Params_not_0 = new DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link); Ref_obj Fun_not_0 = C_Fun.NoneObj_C_Fun.hard_link; 
      Ref_obj Var_arg_not_0 = C_Expr.NoneObj_C_Expr.hard_link; Ref_obj F_not_0 = C_Fun.NoneObj_C_Fun.hard_link; 
      Ref_obj E_op_not_0 = C_E_op.NoneObj_C_E_op.hard_link; Ref_obj Op_not_0 = C_E_op.NoneObj_C_E_op.hard_link; 
      try {

      Object_assign_hard(ref Cur_fun_1, ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj);
      #region if true then
      {
      // F_Ending_incl is saved and restored around the whole parse, so whatever nested calls leave
      // in it does not reach the caller.
      bool Was_ending_incl_0 = ((C_Parser) X_Parse.Obj).F_Ending_incl;
      try {
      Operands_0.Delete_range(0, 2147483647);
      Operations_1.Delete_range(0, 2147483647);              // delete all
      ((C_Parser) X_Parse.Obj).Do.M_Skip_sp();
      // pos_0 only caps the number of iterations at the characters left. The real reading position
      // is the parser's F_Pos, which the calls below advance.
      long FromLng0 = ((C_Parser) X_Parse.Obj).F_Pos; long ToLng0 = ((C_Parser) X_Parse.Obj).Do.M_Last() + 1;
      pos_0 = FromLng0;
      for (; pos_0 < ToLng0; pos_0++) {                      // for each operand
         // Counts down a global budget and lets check_long_operation act when it runs out; every
         // loop in this file does the same.
         if ((AL4_system.global_activity_counter -= 1) < 0) AL4_system.check_long_operation();
         ((C_Parser) X_Parse.Obj).Do.M_Skip_sp();
         pos_op_0 = ((C_Parser) X_Parse.Obj).F_Pos;
         Object_assign_hard(ref Operand_0, C_Expr.M_obtain_operand1(X_Parse).Obj);
         ((C_Fun) Cur_fun_1.Obj).F_All_expr.Add((Operand_0)); Operand_0.Ref_dec_hard();
         ((C_Expr) (Operand_0.Obj).write).F_At_pos = pos_op_0;
         // The position was stored before this test; for a None operand, that store went to
         // DummyObj_C_Expr through write.
         if (AL4_system.Is_none(Operand_0)) break;
         Object_assign_hard(ref Operand_0, ((C_Expr) Operand_0.Obj).Do.M_Chain_operations(X_Parse, false).Obj);
         ((C_Fun) Cur_fun_1.Obj).F_All_expr.Add((Operand_0)); Operand_0.Ref_dec_hard();
         if (((C_Expr) Operand_0.Obj).Do.M_has_clone_in_chain()) ((C_Parser) X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[First_localize_item_C_Expr + 5]);
         Operands_0.Add(Operand_0);
         // Outside an assignment's left side, a lone = after an operand is reported. == is not
         // reported because it is tested first.
         if (!((C_Fun) Cur_fun_1.Obj).F_Left_side && !((C_Parser) X_Parse.Obj).Do.M_Next_symbol("==") && ((C_Parser) X_Parse.Obj).Do.M_Next_symbol("=")) {
            ((C_Parser) X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[First_localize_item_C_Expr + 6] + ": " + ((C_Parser) X_Parse.Obj).Do.M_Next20());
         }
         if (((C_Parser) X_Parse.Obj).Do.M_End_of_expr()) break;
         // A custom operator is written between backslashes, as \name\ or \!name\. A leading !
         // raises the current function's F_Count_not for the scan, and finally puts it back.
         if (((C_Parser) X_Parse.Obj).Do.M_Symbol("\\")) {
            pos_n_not_0 = ((C_Parser) X_Parse.Obj).F_Pos;
            is_not_0 = ((C_Parser) X_Parse.Obj).Do.M_Symbol("!");
            n_not_save_0 = ((C_Fun) Cur_fun_1.Obj).F_Count_not;
            try {
            if (is_not_0) ((C_Fun) (Cur_fun_1.Obj).write).F_Count_not = (((C_Fun) Cur_fun_1.Obj).F_Count_not + 1);
            Params_not_0.Delete_range(0, 2147483647);
            Object_assign_hard(ref Fun_not_0, C_Expr.M_Scan_fun(X_Parse, Params_not_0).Obj); Fun_not_0.Ref_dec_hard();
            ((C_Parser) X_Parse.Obj).Do.M_Wait("\\");
            // The operator function must have exactly two parameters; the first one is matched
            // against the left operand below.
            if (((C_Fun) Fun_not_0.Obj).F_Param.Count != 2) ((C_Parser) X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[First_localize_item_C_Expr + 7] + "(but " + ((C_Fun) Fun_not_0.Obj).F_Names.get_str(((C_Fun) Fun_not_0.Obj).F_Names.Count - 1) + " has " + AL4_system.Str(((C_Fun) Fun_not_0.Obj).F_Param.Count) + ")");
            if (AL4_system.Is_none(((C_Fun) Fun_not_0.Obj).F_Result)) ((C_Parser) X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[First_localize_item_C_Expr + 8]);
            // The overload is chosen by the type of the operand just before the operator.
            Object_assign_hard(ref Var_arg_not_0, Operands_0.get_obj(Operands_0.Count - 1).Obj);
            // Takes the first overload whose first parameter has the left operand's type kind. For
            // CLASS, the operand type must also descend from the parameter type; for STRUCTURE, it
            // must be the very same type object.
            int Count_overloaded_0 = ((C_Fun) Fun_not_0.Obj).F_Overloaded_.Count;
            for (int i_overloaded_0 = 0; i_overloaded_0 < Count_overloaded_0; i_overloaded_0++) {
               Object_assign_hard(ref F_not_0, ((C_Fun) Fun_not_0.Obj).F_Overloaded_.get_obj(i_overloaded_0).Obj);
               if ((AL4_system.global_activity_counter -= 1) < 0) AL4_system.check_long_operation();
               if (((int)((C_Type) ((C_Var) ((C_Fun) F_not_0.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind) != ((int)((C_Type) ((C_Expr) Var_arg_not_0.Obj).Do.M_Type_expr().Obj).F_Kind)) continue;
               if (((int)((C_Type) ((C_Expr) Var_arg_not_0.Obj).Do.M_Type_expr().Obj).F_Kind) == 5 /*CLASS*/ && !((C_Type) ((C_Expr) Var_arg_not_0.Obj).Do.M_Type_expr().Obj).Do.M_Is_descend(((C_Var) ((C_Fun) F_not_0.Obj).F_Param.get_obj(0).Obj).F_Type_, M_comp(X_Parse))) continue;
               if (((int)((C_Type) ((C_Expr) Var_arg_not_0.Obj).Do.M_Type_expr().Obj).F_Kind) == 6 /*STRUCTURE*/ && (object) ((C_Expr) Var_arg_not_0.Obj).Do.M_Type_expr().Obj != (object) ((C_Var) ((C_Fun) F_not_0.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj) continue;
               Object_assign_hard(ref Fun_not_0, F_not_0.Obj);
               break;}
            // If no overload was taken, Fun_not_0 is still the function with a non-empty overload
            // list, so the message at offset 9 is reported.
            if (((C_Fun) Fun_not_0.Obj).F_Overloaded_.Count > 0) ((C_Parser) X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[First_localize_item_C_Expr + 9]);
            Object_assign_hard(ref E_op_not_0, C_E_op.New().Obj); Object_assign_weak(ref ((C_E_op) E_op_not_0.Obj.write).F_Fun_, Fun_not_0.Obj);
            // The first scanned parameter becomes the operation's F_This_pass_.
            Object_assign_weak(ref ((C_E_op) E_op_not_0.Obj.write).F_This_pass_, Params_not_0.get_obj(0).Obj);
            ((C_E_op) E_op_not_0.Obj.write).F_Is_not = ((C_Fun) Cur_fun_1.Obj).F_Count_not > n_not_save_0;
            Operations_1.Add(E_op_not_0);
            // A negated operator must have a boolean result. The error is reported at the position
            // after the "!", then the parser position is put back.
            if (((C_E_op) Operations_1.get_obj(Operations_1.Count - 1).Obj).F_Is_not && ((int)((C_Type) ((C_Var) ((C_Fun) Fun_not_0.Obj).F_Result.Obj).F_Type_.Obj).F_Kind) != 0 /*BOOL*/) {long Save_pos_3 = ((C_Parser) X_Parse.Obj).F_Pos;
               try{((C_Parser) X_Parse.Obj.write).F_Pos = pos_n_not_0;((C_Parser) X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[First_localize_item_C_Expr + 10]);
               } finally {((C_Parser) X_Parse.Obj.write).F_Pos = Save_pos_3;} }}
            finally {((C_Fun) Cur_fun_1.Obj.write).F_Count_not = n_not_save_0;}
            continue;
         }
         // Any other operator is read by M_Binary_op as a sign byte, and the loop moves on to the
         // next operand.
         Object_assign_hard(ref Op_not_0, C_E_op.New().Obj);
         ((C_E_op) Op_not_0.Obj.write).F_Sign = ((C_Parser) X_Parse.Obj).Do.M_Binary_op();
         Operations_1.Add(Op_not_0);
         // Bitwise and, or and xor mark the current class as BITWISE through M_Detect, and && / || set a
         // compiler-wide flag. Both are side effects of parsing, so they happen even if the
         // expression later fails.
         if (AL4_system.ArrayContains(new byte[]{ 6 /*AND_B*/, 7 /*OR_B*/, 8 /*XOR_B*/ }, ((C_E_op) Operations_1.get_obj(Operations_1.Count - 1).Obj).F_Sign)) {
            ((C_Type) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Detect(3 /*BITWISE*/);
         } else if (AL4_system.ArrayContains(new byte[]{ 9 /*AND*/, 10 /*OR*/ }, ((C_E_op) Operations_1.get_obj(Operations_1.Count - 1).Obj).F_Sign)) {
            ((C_Compiler) (M_comp(X_Parse).Obj).write).F_And_or_operations_present = true;
         }
      }
      // On failure, Result is still None and is returned; the finally blocks restore parser and
      // counter state.
      if (!C_Expr.M_to_single_operand(Operands_0, Operations_1, X_Parse)) {
         return Result;
      }
      Object_assign_hard(ref Result, Operands_0.get_obj(0).Obj);
      // Only a BINARY result gets F_Type_obj_ filled here.
      if (((C_Expr) Result.Obj).F_Operation == 1 /*BINARY*/) {
         Object_assign_weak(ref ((C_Expr) Result.Obj.write).F_Type_obj_, ((C_Expr) Result.Obj).Do.M_calculate_type(M_comp(X_Parse)).Obj); ((C_Expr) Result.Obj).F_Type_obj_.Ref_dec_weak();
      }
      } finally {((C_Parser) X_Parse.Obj.write).F_Ending_incl = Was_ending_incl_0;}}
      #endregion
      // Constant marking runs only outside tests, and only when the compiler's F_Optimizations
      // string contains a.
      if (!((C_Fun) Cur_fun_1.Obj).F_Is_test && "a".Length > 0 && ((C_Compiler) M_comp(X_Parse).Obj).F_Optimizations.IndexOf("a") >= 0 && ((C_Expr) Result.Obj).Do.M_Is_constant_expr()) {   // constant expression, result may be const<X>
         ((C_Expr) Result.Obj).Do.M_remove_children_from_const_expr(((C_Compiler) M_comp(X_Parse).Obj).F_Current_class);     // to prevent big expressions for const<X> item values
         ((C_Expr) (Result.Obj).write).F_Is_const = true;
         ((C_Type) (((C_Compiler) M_comp(X_Parse).Obj).F_Current_class.Obj).write).F_Constant_expr.Add((Result));   // to compile expression itself in class body. May be re-assigned with const attr after.
      }
      return Result;

      } catch (System.OutOfMemoryException Except_1) {
         // Out of memory and too deep recursion are handled alike: report through Any_exception,
         // rethrow while Recursion_counter is above 1, and otherwise return None.
         AL4_system.Any_exception(Except_1);
         if (AL4_system.Recursion_counter > 1) throw;
         return C_Expr.NoneObj_C_Expr.hard_link;}
        catch (TooDeepRecursionException Except_2) {
         AL4_system.Any_exception(Except_2);
         if (AL4_system.Recursion_counter > 1) throw;
         return C_Expr.NoneObj_C_Expr.hard_link;}
       finally { AL4_system.Recursion_counter -= 1;
      // Releases every local hard link and clears the local lists. Result is not released, because
      // the caller receives it.
      Cur_fun_1.Ref_dec_hard(); Operands_0.Clear(); Operations_1.Clear(); Operand_0.Ref_dec_hard(); Params_not_0.Clear(); Fun_not_0.Ref_dec_hard(); 
      Var_arg_not_0.Ref_dec_hard(); F_not_0.Ref_dec_hard(); 
      E_op_not_0.Ref_dec_hard(); Op_not_0.Ref_dec_hard();} 
   }

   /// <summary>
   /// Needs one more operand than operations, with operation k between operands k and k+1. Returns
   /// false only for an empty operand list. Otherwise it returns true even after reporting errors,
   /// and the final check expects M_Do_priorities to have left one operand.
   /// </summary>
   public static bool M_to_single_operand(ArrayObjHard X_operands, ArrayObjHard X_operations, Ref_obj X_Parse) {   // place operations according to their priorities
      bool Result = false; Ref_obj Cur_fun_0 = C_Fun.NoneObj_C_Fun.hard_link; Ref_obj Operand_0 = C_Expr.NoneObj_C_Expr.hard_link; long k_0 = 0; 
      byte Sign_0 = 0; long Next_priority_1 = 0; 
      try {
      Object_assign_hard(ref Cur_fun_0, ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj);
      if (X_operands.Count == 0) {   // empty X_operands
         ((C_Parser) X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[First_localize_item_C_Expr + 11] + ": " + ((C_Parser) X_Parse.Obj).Do.M_Next20());
         return Result;
      }
      #region if X_operands.Count < 500 and X_operands.Count > 1 then
      // At 500 operands or more, only a warning is given and the per-operand type check is
      // skipped.
      if (X_operands.Count >= 500) {
         ((C_Parser) X_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[First_localize_item_C_Expr + 12]);                  // too large expression
      } else if (X_operands.Count > 1) {                         // no sense to check for single value
         int FromLng1 = 0; int ToLng1 = X_operands.Count;
         for (int k_fortmp1 = FromLng1; k_fortmp1 < ToLng1; k_fortmp1++) {  // for each operand
            k_0 = k_fortmp1;
            Object_assign_hard(ref Operand_0, X_operands.get_obj((int)k_0).Obj);
            if ((AL4_system.global_activity_counter -= 1) < 0) AL4_system.check_long_operation();
            // An operand without a type is reported but still takes part in the folding.
            if (AL4_system.Is_none(((C_Expr) Operand_0.Obj).Do.M_Type_expr())) ((C_Parser) X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[First_localize_item_C_Expr + 13]);
         }
      }
      #endregion
      // In output compiling and tests, operands of sign 21 get M_apply_S unless they are strings
      // (kind 3). Operation k sits between operands k and k+1, and set_obj plus Ref_dec_hard
      // hands the new reference to the array.
      if (((C_Fun) Cur_fun_0.Obj).F_Compiling_output || ((C_Fun) Cur_fun_0.Obj).F_Is_test) {
         long FromLng2 = 0; long ToLng2 = X_operations.Count - 1; ToLng2 += 1;
         for (long k_for0 = FromLng2; k_for0 < ToLng2; k_for0++) {             // for each operation
            if ((AL4_system.global_activity_counter -= 1) < 0) AL4_system.check_long_operation();
            k_0 = k_for0;
            if (((C_E_op) X_operations.get_obj((int)k_for0).Obj).F_Sign == 21 && ((int)((C_Type) ((C_Expr) X_operands.get_obj((int)k_0).Obj).Do.M_Type_expr().Obj).F_Kind) != 3 /*STR*/) {
               X_operands.set_obj((int)k_0, C_Expr.M_apply_S(X_operands.get_obj((int)k_0), X_Parse) );
               X_operands.get_obj((int)k_0).Ref_dec_hard();
            }
            if (((C_E_op) X_operations.get_obj((int)k_for0).Obj).F_Sign == 21 && ((int)((C_Type) ((C_Expr) X_operands.get_obj((int)(k_0 + 1)).Obj).Do.M_Type_expr().Obj).F_Kind) != 3 /*STR*/) {
               X_operands.set_obj((int)(k_0 + 1), C_Expr.M_apply_S(X_operands.get_obj((int)(k_0 + 1)), X_Parse) );
               X_operands.get_obj((int)(k_0 + 1)).Ref_dec_hard();
            }
         }
      }
      // Called before the priority loop, which reads X_operations.Count again, so every operation
      // left after this call gets a priority.
      C_Expr.M_convert_chains_of_inequalities(X_operands, X_operations, X_Parse);
      long FromLng3 = 0; long ToLng3 = X_operations.Count - 1; ToLng3 += 1; 
      for (long k_for1 = FromLng3; k_for1 < ToLng3; k_for1++) {             // calculate priorities
         if ((AL4_system.global_activity_counter -= 1) < 0) AL4_system.check_long_operation();
         k_0 = k_for1;
         // A custom operator takes its function's priority. Zero means unset and becomes 100, the
         // same as ||.
         if (!AL4_system.Is_none(((C_E_op) X_operations.get_obj((int)k_0).Obj).F_Fun_)) {
            ((C_E_op) (X_operations.get_obj((int)k_0).Obj).write).F_Priority = ((C_Fun) ((C_E_op) X_operations.get_obj((int)k_0).Obj).F_Fun_.Obj).F_Priority;
            if (((C_E_op) X_operations.get_obj((int)k_0).Obj).F_Priority == 0) ((C_E_op) (X_operations.get_obj((int)k_0).Obj).write).F_Priority = 100;
            continue;
         }
         // Higher numbers bind tighter. For example, a + b < c gives priorities 800 and 300, so the
         // addition is applied first. LIKE and UNLIKE share 400 with IN and NOT_IN.
         Sign_0 = ((C_E_op) X_operations.get_obj((int)k_0).Obj).F_Sign; switch(Sign_0) {
         // A sign byte above 21 matches no case either and keeps the previous value.
         case 10 /*OR*/: {
            Next_priority_1 = 100;
            break;
         }
         // For a || b && c, || gets 100 and && gets 200, so b && c is grouped first.
         case 9 /*AND*/: {
            Next_priority_1 = 200;
            break;
         }
         case 11 /*EQUAL*/:
         case 12 /*LESS*/:
         case 13 /*GREATER*/:
         case 14 /*NOT_EQ*/:
         case 15 /*LESS_OR_EQ*/:
         case 16 /*GREATER_OR_EQ*/: {
            Next_priority_1 = 300;
            break;
         }
         case 19 /*LIKE*/:
         case 20 /*UNLIKE*/: {
            Next_priority_1 = 400;
            break;
         }
         case 17 /*IN*/:
         case 18 /*NOT_IN*/: {
            Next_priority_1 = 400;
            break;
         }
         // Sign 21 ranks between the LIKE/IN group and bitwise or. It is the same sign whose
         // non-string operands were given M_apply_S above.
         case 21: {
            Next_priority_1 = 500;
            break;
         }
         case 7 /*OR_B*/: {
            Next_priority_1 = 600;
            break;
         }
         case 6 /*AND_B*/:
         case 8 /*XOR_B*/: {
            Next_priority_1 = 700;
            break;
         }
         case 1 /*PLUS*/:
         case 2 /*MINUS*/: {
            Next_priority_1 = 800;
            break;
         }
         case 3 /*MULT*/:
         case 4 /*DIV*/:
         case 5 /*REST*/: {
            Next_priority_1 = 900;
            break;
         }
         // UNDEFINED keeps the priority of the previous operation, because Next_priority_1 is not
         // reset between iterations; the first operation gets 0.
         case 0 /*UNDEFINED*/: {break;}
         }/*end select*/
         ((C_E_op) (X_operations.get_obj((int)k_0).Obj).write).F_Priority = Next_priority_1;
      }
      // During a dummy compile, the parser ignores errors raised while folding; the earlier flag
      // is restored in finally.
      bool ign_err_0 = ((C_Parser) X_Parse.Obj).F_Ignore_errors;
      try {
      ((C_Parser) X_Parse.Obj.write).F_Ignore_errors = ((C_Fun) Cur_fun_0.Obj).F_Dummy_compile;
      ((C_Parser) X_Parse.Obj).Do.M_Do_priorities(X_operands, X_operations);               // make single operand using placed operations
      } finally {((C_Parser) X_Parse.Obj.write).F_Ignore_errors = ign_err_0;}
      // Two or more operands left means some operations could not be applied.
      if (X_operands.Count >= 2) ((C_Parser) X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[First_localize_item_C_Expr + 14]);        // probably unbalanced constructions
      Result = true;
      return Result;
      } finally {Cur_fun_0.Ref_dec_hard(); Operand_0.Ref_dec_hard();}
   }
}
}
