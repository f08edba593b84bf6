/*
 * Parses one FOR loop header through the function's parser, builds a C_For statement around a loop
 * variable, then compiles the loop body into that statement and appends it to the caller's block.
 * The header takes one of several forms: a comma followed by INFINITE, ENUMERATE/ENUM, IN over the
 * items of a type named after '{', IN over a TO/DOWNTO range in square brackets, or IN over an
 * array expression that may carry its own bracketed range. While the body compiles, the new C_For
 * sits on the function's F_Nesting list and the nesting level is raised. Both are undone
 * afterwards. Errors are reported through M_err/M_Err and warnings through M_warn.
 */
using AL4;
using static AL4.AL4_system;
using System;
namespace AL4_project {
public partial class Methods_C_Fun : AL4.Methods_AL4_object {
#line 1046 "Source/fun.al4"
/// <summary>
/// X_Block receives the finished C_For. It also receives whatever M_extract_new_operations pulls
/// out of the range and array expressions, and those calls all happen before X_Block.Add(ForStm).
/// </summary>
public virtual  void M_compile_for(AL4.ArrayObjHard X_Block )
 { 
  // Kept so that the closing-semicolon message and the unused-variable warning can point at the
  // line where FOR began.
  long Line_start = 0;
  string Word1 = null;
  string All_words = null;
  // Filled with the current class below, and used as the scope in which a type name given after
  // '{' is looked up.
  AL4.Ref_obj Type_int = C_Type.NoneObj_C_Type.hard_link;
  AL4.Ref_obj Loopvar = C_Var.NoneObj_C_Var.hard_link;
  // Set only by an explicit INDEXING clause. It makes ENUMERATE an error and stops index types
  // from being taken from the range or the array.
  bool Indexing_claused = false;
  AL4.DynAStr Indexing = new AL4.DynAStr();
  long Count_items = 0;
  long Ind = 0;
  string Range_item = null;
  AL4.Ref_obj For_var = C_Statement.NoneObj_C_Statement.hard_link;
  bool In_seq = false;
  AL4.Ref_obj ForStm = C_For.NoneObj_C_For.hard_link;
  string typename = null;
  AL4.Ref_obj tp = C_Type.NoneObj_C_Type.hard_link;
  bool old_not_unroll = false;
  // Set when the loop variable's type does not fit the range or array element type. It is reported
  // as a single error after every header form has been handled.
  bool change_to_long = false;
  AL4.Ref_obj t = C_Type.NoneObj_C_Type.hard_link;
  string mes = null;
  AL4.Ref_obj item_arr = C_Expr.NoneObj_C_Expr.hard_link;
  AL4.DynAObjHard All_statements = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
  AL4.Ref_obj BlockStm = C_Statement.NoneObj_C_Statement.hard_link;
  AL4.Ref_obj dummy = C_Statement.NoneObj_C_Statement.hard_link;
  AL4.Ref_obj write_int = C_Assign.NoneObj_C_Assign.hard_link;
  try  { 
  try  { 
   Line_start = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
   // A comma straight after FOR means the only accepted continuation is INFINITE. That loop is
   // compiled by M_compile_for_infinite, and nothing below runs.
   if ( ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",") ) {
    ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("INFINITE");
    THIS.Do.M_compile_for_infinite(X_Block);
    return ;
   }
   Word1 = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
   All_words = Word1;
   AL4_object.Object_assign_hard(ref Type_int, ((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
   // With a vertical bar the second identifier is concatenated to the first, so 'i | j' gives
   // Word1 "i" and All_words "ij". Both strings become names of the same variable.
   if ( ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("|") ) {
    All_words = Word1 + ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
   }
   // A variable already found under Word1 is reused as the loop variable. The checks after the
   // INDEXING clause then require it to be a loop variable that carries both names.
   AL4_object.Object_assign_hard(ref Loopvar, THIS.Do.M_Search_var(Word1, true).Obj);
   Loopvar.Ref_dec_hard();
   // No variable yet: a new local marked F_Is_loop is created in this function and registered
   // under Word1 in F_Local_var, F_Names and F_all_id. Its names are then checked against reserved
   // words.
   if ( Is_none(Loopvar) ) {
    AL4_object.Object_assign_hard(ref Loopvar, C_Var.New().Obj);
    AL4_object.Object_assign_weak(ref ((C_Var)(object)Loopvar.Obj.write).F_In_fun_, THIS.hard_link.Obj);
    ((C_Var)(object)Loopvar.Obj.write).F_Is_loop = true;
    ((C_Var)(object)Loopvar.Obj.write).F_Line = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
    ((C_Var)(object)Loopvar.Obj).Do.CONSTRUCT();
    ((C_Fun)(object)THIS.hard_link.Obj).F_Local_var.Add(Loopvar);
    ((C_Var)(object)Loopvar.Obj.write).F_Names.Add(Word1);
    ((C_Fun)(object)THIS.hard_link.Obj.write).F_all_id.Add(Word1);
    if ( !Word1.Equals(All_words) ) {
     // The combined name must not already be an identifier of this function, because it is added
     // to F_all_id as a second name of the new variable.
     if ( ((C_Fun)(object)THIS.hard_link.Obj).F_all_id.IndexOf(All_words) >= 0 ) {
      ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[133 + C_Fun.First_localize_item_C_Fun] + ": " + All_words);
     }
     ((C_Fun)(object)THIS.hard_link.Obj.write).F_all_id.Add(All_words);
     ((C_Var)(object)Loopvar.Obj.write).F_Names.Add(All_words);
    }
    ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var)(object)Loopvar.Obj).F_Names);
   }
   // INDEXING takes either a parenthesised list, kept as raw text up to the closing parenthesis,
   // or a single scanned type. For example, 'INDEXING (A, B)' stores "A, B", which splits at the
   // comma into two items that are trimmed and resolved as types A and B.
   if ( ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("INDEXING") ) {
    Indexing_claused = true;
    if ( ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("(") ) {
     ((C_Var)(object)Loopvar.Obj.write).F_Type_indexing = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to(")");
     ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
    } else {
     ((C_Var)(object)Loopvar.Obj.write).F_Type_indexing = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
    }
    // The buffer is emptied first because M_Split appends the pieces of the stored indexing text
    // to it.
    Indexing.Delete_range(0, 2147483647);
    C_String_functions.M_Split(Indexing, ((C_Var)(object)Loopvar.Obj).F_Type_indexing, ",");
    Count_items = Indexing.Count;
    for ( Ind = 0; Ind < Count_items; Ind ++ ) { 
     // Each loop in this method decrements the shared activity counter and calls
     // check_long_operation once the counter goes below zero.
     if ( -- AL4_system.global_activity_counter < 0 ) { 
      AL4_system.check_long_operation();
     }
     Range_item = C_String_functions.M_Trim(Indexing.get_str((int)Ind));
     ((C_Var)(object)Loopvar.Obj.write).F_Indexing_.Add(((C_Type)(object)((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Find_type(Range_item));
     ((C_Var)(object)Loopvar.Obj.write).F_Automatic_indexing = false;
    }
   }
   // A reused variable that was not created as a loop variable is an error. A newly created one
   // passes, since F_Is_loop was set just above.
   if ( !((C_Var)(object)Loopvar.Obj).F_Is_loop ) {
    THIS.Do.M_err(Localize_str[134 + C_Fun.First_localize_item_C_Fun] + " " + Word1 + " " + Localize_str[135 + C_Fun.First_localize_item_C_Fun]);
   }
   // Both the first name and the combined name must belong to the variable. A reused loop variable
   // therefore has to be written with the same 'i | j' spelling it was created with.
   if ( ((C_Var)(object)Loopvar.Obj).F_Names.IndexOf(Word1) < 0 || ((C_Var)(object)Loopvar.Obj).F_Names.IndexOf(All_words) < 0 ) {
    THIS.Do.M_err(Localize_str[136 + C_Fun.First_localize_item_C_Fun] + " " + All_words);
   }
   // Walks the enclosing loops. If any of them already drives this same variable, it is an error,
   // and the message uses the variable's last name.
   Count_items = ((C_Fun)(object)THIS.hard_link.Obj).F_Nesting.Count;
   for ( Ind = 0; Ind < Count_items; Ind ++ ) { 
    AL4_object.Object_assign_hard(ref For_var, ((C_Fun)(object)THIS.hard_link.Obj).F_Nesting.get_obj((int)Ind).Obj);
    if ( -- AL4_system.global_activity_counter < 0 ) { 
     AL4_system.check_long_operation();
    }
    if ( (object)Loopvar.Obj == (object)((C_For)(object)As_obj(For_var, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj ) {
     THIS.Do.M_err(Localize_str[137 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)(object)Loopvar.Obj).F_Names.get_str(((C_Var)(object)Loopvar.Obj).F_Names.Count - 1) + " " + Localize_str[138 + C_Fun.First_localize_item_C_Fun]);
    }
   }
   // ENUMERATE, or its short form ENUM, hands the rest of the header to M_for_enum. That form
   // cannot be combined with an INDEXING clause.
   In_seq = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("ENUMERATE");
   In_seq = In_seq || ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("ENUM");
   if ( In_seq ) {
    if ( Indexing_claused ) {
     ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[139 + C_Fun.First_localize_item_C_Fun]);
    }
    THIS.Do.M_for_enum(X_Block, Loopvar);
    return ;
   }
   // IN may stand on the next line: at end of line, M_Fin is called before IN is awaited.
   if ( ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line() ) {
    ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
   }
   ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("IN");
   // The C_For starts with F_Pos 0 and the function's current level. The loop variable gets a weak
   // back reference to it in F_For_.
   AL4_object.Object_assign_hard(ref ForStm, C_For.New().Obj);
   AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_Var, Loopvar.Obj);
   ((C_For)(object)ForStm.Obj.write).F_Line = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
   ((C_For)(object)ForStm.Obj.write).F_Pos = 0;
   AL4_object.Object_assign_weak(ref ((C_For)(object)ForStm.Obj.write).F_Function_, THIS.hard_link.Obj);
   ((C_For)(object)ForStm.Obj.write).F_Level = ((C_Fun)(object)THIS.hard_link.Obj).F_Current_level;
   ((C_Statement)(object)ForStm.Obj).Do.CONSTRUCT();
   AL4_object.Object_assign_weak(ref ((C_Var)(object)Loopvar.Obj.write).F_For_, ForStm.Obj);
   ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
   // The next non-space character picks the form: '{' for the items of a type, '[' for a numeric
   // range, and anything else for an array expression.
   if ( "{".Equals(((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) ) {
    typename = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
    AL4_object.Object_assign_hard(ref tp, ((C_Type)(object)Type_int.Obj).Do.M_Find_type(typename).Obj);
    tp.Ref_dec_hard();
    // A kind-5 result must be followed by '.' and a second name, which is looked up inside it.
    // Only a kind-4 type is accepted as the item source, and the loop variable takes that type.
    if ( ((C_Type)(object)tp.Obj).F_Kind == 5 ) {
     ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
     typename = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
     AL4_object.Object_assign_hard(ref tp, ((C_Type)(object)tp.Obj).Do.M_Find_type(typename).Obj);
     tp.Ref_dec_hard();
    }
    if ( ((C_Type)(object)tp.Obj).F_Kind != 4 ) {
     ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[140 + C_Fun.First_localize_item_C_Fun]);
    }
    AL4_object.Object_assign_weak(ref ((C_Var)(object)Loopvar.Obj.write).F_Type_, tp.Obj);
    // F_Range1 is an operation-11 expression on the compiler's F_N0_c. F_Range2 is an operation-11
    // expression on a new constant of type F_TYPE_INT whose F_Int_c is the item count minus one,
    // so a type with 3 items gives the constant 2.
    AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_Range1, C_Expr.New().Obj);
    ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range1.Obj.write).F_Operation = 11;
    AL4_object.Object_assign_hard(ref ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range1.Obj.write).F_Var_arg, ((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_N0_c.Obj);
    ((C_Fun)(object)THIS.hard_link.Obj).F_All_expr.Add(((C_For)(object)ForStm.Obj).F_Range1);
    AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_Range2, C_Expr.New().Obj);
    ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj.write).F_Operation = 11;
    AL4_object.Object_assign_hard(ref ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj.write).F_Var_arg, C_Var.New().Obj);
    ((C_Var)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).F_Var_arg.Obj.write).F_Int_c = ((C_Type)(object)tp.Obj).F_Items.Count - 1;
    ((C_Var)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).F_Var_arg.Obj.write).F_Is_const = true;
    AL4_object.Object_assign_weak(ref ((C_Var)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_INT.Obj);
    ((C_Var)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).F_Var_arg.Obj.write).F_Line = -1;
    ((C_Var)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
   } else if ( "[".Equals(((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) ) {
    ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_char();
    // In the bracket form the loop variable is typed F_TYPE_INT before the bounds are read. Each
    // bound is parsed with M_Recognize_typed, registered in F_All_expr, and passed to
    // M_extract_new_operations so that statements it needs go into X_Block.
    AL4_object.Object_assign_weak(ref ((C_Var)(object)Loopvar.Obj.write).F_Type_, ((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_INT.Obj);
    AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_Range1, C_Expr.M_Recognize_typed(((C_Fun)(object)THIS.hard_link.Obj).F_Parse, 1).Obj);
    ((C_Fun)(object)THIS.hard_link.Obj).F_All_expr.Add(((C_For)(object)ForStm.Obj).F_Range1);
    ((C_For)(object)ForStm.Obj).F_Range1.Ref_dec_hard();
    THIS.Do.M_extract_new_operations(((C_For)(object)ForStm.Obj).F_Range1, X_Block, 0);
    Range_item = "";
    mes = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
    // Only TO and DOWNTO are accepted between the bounds, and DOWNTO sets F_Downto. Any other word
    // leaves Range_item empty, which reports an error carrying the text returned by M_Next20.
    switch ( mes ){
    case  "TO" :
     Range_item = "TO";
     break;
    case  "DOWNTO" :
     Range_item = "DOWNTO";
     ((C_For)(object)ForStm.Obj.write).F_Downto = true;
     break;
    }
    if ( Range_item.Length == 0 ) {
     THIS.Do.M_err(Localize_str[141 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
    }
    AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_Range2, C_Expr.M_Recognize_typed(((C_Fun)(object)THIS.hard_link.Obj).F_Parse, 1).Obj);
    ((C_Fun)(object)THIS.hard_link.Obj).F_All_expr.Add(((C_For)(object)ForStm.Obj).F_Range2);
    ((C_For)(object)ForStm.Obj).F_Range2.Ref_dec_hard();
    THIS.Do.M_extract_new_operations(((C_For)(object)ForStm.Obj).F_Range2, X_Block, 0);
    // When the end bound is an operation-11 expression, its F_Int_c is compared with the 32-bit
    // extreme in the loop's direction. For example, '[0 TO 2147483647]' or a DOWNTO to -2147483648
    // is rejected with the value in the message.
    if ( ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).F_Operation == 11 ) {
     if ( ( ((C_For)(object)ForStm.Obj).F_Downto == true && ((C_Var)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c == -2147483648L ) || ( ((C_For)(object)ForStm.Obj).F_Downto == false && ((C_Var)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c == 2147483647L ) ) {
      THIS.Do.M_err(Localize_str[142 + C_Fun.First_localize_item_C_Fun] + ": " + Str(((C_Var)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c));
     }
    }
    // F_Type_ was set to F_TYPE_INT above, so these checks compare that type's kind with 1. A kind
    // other than 1 both reports an error and sets change_to_long.
    if ( ! Is_none(((C_Var)(object)Loopvar.Obj).F_Type_)  ) {
     if ( ((C_Type)(object)((C_Var)(object)Loopvar.Obj).F_Type_.Obj).F_Kind != 1 ) {
      THIS.Do.M_err(Localize_str[143 + C_Fun.First_localize_item_C_Fun]);
     }
    }
    if ( Is_none(((C_Var)(object)Loopvar.Obj).F_Type_)  ) {
     AL4_object.Object_assign_weak(ref ((C_Var)(object)Loopvar.Obj.write).F_Type_, ((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_INT.Obj);
    }
    if ( ((C_Type)(object)((C_Var)(object)Loopvar.Obj).F_Type_.Obj).F_Kind != 1 ) {
     change_to_long = true;
    }
    // Without an INDEXING clause, automatic indexing is tried on the end bound first, and on the
    // start bound only if that call returns false.
    if ( !Indexing_claused && ! THIS.Do.M_automatic_indexing_on_Count(Loopvar, ((C_For)(object)ForStm.Obj).F_Range2) ) {
     THIS.Do.M_automatic_indexing_on_Count(Loopvar, ((C_For)(object)ForStm.Obj).F_Range1);
    }
    ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
   } else {
    // The current source line text is saved, and the finally block writes it back into F_Source
    // even if parsing throws. This restores whatever M_make_empty_last_square_brackets and
    // M_Recognize left in that line. The returned flag decides whether a bracketed range follows
    // the array.
    mes = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Line);
    try  { 
     old_not_unroll = THIS.Do.M_make_empty_last_square_brackets();
     AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_Array, C_Expr.M_Recognize(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj);
     ((C_Fun)(object)THIS.hard_link.Obj).F_All_expr.Add(((C_For)(object)ForStm.Obj).F_Array);
     ((C_For)(object)ForStm.Obj).F_Array.Ref_dec_hard();
     // Unless INDEXING was given, index types declared on the array's variable replace the loop
     // variable's index types, and the copy is marked automatic.
     if ( !Indexing_claused && ((C_Var)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Array.Obj).F_Var_arg.Obj).F_Indexing_.Count > 0 ) {
      ((C_Var)(object)Loopvar.Obj).F_Indexing_.Clear();
      Count_items = ((C_Var)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Array.Obj).F_Var_arg.Obj).F_Indexing_.Count;
      for ( Ind = 0; Ind < Count_items; Ind ++ ) { 
       AL4_object.Object_assign_hard(ref tp, ((C_Var)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Array.Obj).F_Var_arg.Obj).F_Indexing_.get_obj((int)Ind).Obj);
       if ( -- AL4_system.global_activity_counter < 0 ) { 
        AL4_system.check_long_operation();
       }
       ((C_Var)(object)Loopvar.Obj.write).F_Indexing_.Add(tp);
      }
      ((C_Var)(object)Loopvar.Obj.write).F_Automatic_indexing = true;
     }
     THIS.Do.M_extract_new_operations(((C_For)(object)ForStm.Obj).F_Array, X_Block, 0);
    } finally {
      ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str((int)((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Line, mes);
    }
    // The expression must be an array. A loop variable that still has no type then takes the array
    // expression's type.
    if ( ! ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Array.Obj).Do.M_Is_array() ) {
     THIS.Do.M_err(Localize_str[144 + C_Fun.First_localize_item_C_Fun]);
    }
    if ( Is_none(((C_Var)(object)Loopvar.Obj).F_Type_)  ) {
     AL4_object.Object_assign_weak(ref ((C_Var)(object)Loopvar.Obj.write).F_Type_, ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Array.Obj).Do.M_Type_expr().Obj);
     ((C_Var)(object)Loopvar.Obj).F_Type_.Ref_dec_weak();
    }
    // The types fit when the loop variable is kind 1 and the array type is kind 6, or when both
    // are the very same type object. Anything else sets change_to_long.
    if ( ! ( ((C_Type)(object)((C_Var)(object)Loopvar.Obj).F_Type_.Obj).F_Kind == 1 && ((C_Type)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind == 6 ) ) {
     if ( (object)((C_Var)(object)Loopvar.Obj).F_Type_.Obj != (object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Array.Obj).Do.M_Type_expr().Obj ) {
      change_to_long = true;
     }
    }
    // A range after the array is read with the parser stepped back one position and with the
    // compiler's F_Current_array pointing at this array while the bounds are parsed. The previous
    // value is kept in t and restored in finally, and the range must close with ']'.
    if ( old_not_unroll ) {
     ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Pos - 1;
     t = C_Expr.NoneObj_C_Expr.hard_link;
     AL4_object.Object_assign_hard(ref t, ((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_Current_array.Obj);
     try  { 
      AL4_object.Object_assign_hard(ref ((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_array, ((C_For)(object)ForStm.Obj).F_Array.Obj);
      AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_Range1, C_Expr.M_Recognize_typed(((C_Fun)(object)THIS.hard_link.Obj).F_Parse, 1).Obj);
      ((C_Fun)(object)THIS.hard_link.Obj).F_All_expr.Add(((C_For)(object)ForStm.Obj).F_Range1);
      ((C_For)(object)ForStm.Obj).F_Range1.Ref_dec_hard();
      THIS.Do.M_extract_new_operations(((C_For)(object)ForStm.Obj).F_Range1, X_Block, 0);
      Range_item = "";
      mes = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
      switch ( mes ){
      case  "TO" :
       Range_item = "TO";
       break;
      case  "DOWNTO" :
       Range_item = "DOWNTO";
       ((C_For)(object)ForStm.Obj.write).F_Downto = true;
       break;
      }
      if ( Range_item.Length == 0 ) {
       THIS.Do.M_err(Localize_str[145 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
      }
      AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_Range2, C_Expr.M_Recognize_typed(((C_Fun)(object)THIS.hard_link.Obj).F_Parse, 1).Obj);
      ((C_Fun)(object)THIS.hard_link.Obj).F_All_expr.Add(((C_For)(object)ForStm.Obj).F_Range2);
      ((C_For)(object)ForStm.Obj).F_Range2.Ref_dec_hard();
      THIS.Do.M_extract_new_operations(((C_For)(object)ForStm.Obj).F_Range2, X_Block, 0);
     } finally {
      AL4_object.Object_assign_hard(ref ((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_array, t.Obj);
     }
     ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
    }
   }
   // The range forms, which have no array, need both bound expressions to have a type of kind 1.
   if ( ! Is_none(((C_For)(object)ForStm.Obj).F_Range1) && Is_none(((C_For)(object)ForStm.Obj).F_Array)) {
    In_seq = ((C_Type)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range1.Obj).Do.M_Type_expr().Obj).F_Kind == 1 && ((C_Type)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).Do.M_Type_expr().Obj).F_Kind == 1;
    if ( ! In_seq ) {
     THIS.Do.M_err(Localize_str[146 + C_Fun.First_localize_item_C_Fun]);
    }
   }
   // The single mismatch error names the loop variable's type and the array expression's type.
   if ( change_to_long ) {
    mes = Localize_str[147 + C_Fun.First_localize_item_C_Fun] + " (" + ((C_Type)(object)((C_Var)(object)Loopvar.Obj).F_Type_.Obj).Do.M_Whole_name() + Localize_str[148 + C_Fun.First_localize_item_C_Fun];
    mes = mes + " (" + ((C_Type)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Array.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name() + ")";
    ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(mes);
   }
   byte[] Imported_kinds = { 5, 6};
   // Loop variable types of kind 5 or 6 are passed to M_check_type_imported with the tag FOR.
   if ( ArrayContains(Imported_kinds, ((C_Type)(object)((C_Var)(object)Loopvar.Obj).F_Type_.Obj).F_Kind) ) {
    THIS.Do.M_check_type_imported(((C_Var)(object)Loopvar.Obj).F_Type_, "FOR");
   }
   // ', UNROLL' marks the loop for unrolling, and an explicit factor such as UNROLL(4) must be
   // above 1. Without a factor, an array loop is rejected, and a range loop is rejected unless
   // both bounds are operation-11 expressions.
   if ( ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",") ) {
    ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("UNROLL");
    ((C_For)(object)ForStm.Obj.write).F_Unroll = true;
    if ( ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("(") ) {
     ((C_For)(object)ForStm.Obj.write).F_Unroll_factor = (int)((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
     ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
     if ( ((C_For)(object)ForStm.Obj).F_Unroll_factor <= 1 ) {
      ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[149 + C_Fun.First_localize_item_C_Fun]);
     }
    } else if ( ! Is_none(((C_For)(object)ForStm.Obj).F_Array) ) {
     ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[150 + C_Fun.First_localize_item_C_Fun]);
    } else if ( ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range1.Obj).F_Operation != 11 || ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).F_Operation != 11 ) {
     ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[151 + C_Fun.First_localize_item_C_Fun]);
    }
    // When the compiler's F_Not_unroll is set, the flag is cleared only after the checks above, so
    // the clause is still validated.
    if ( ((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_Not_unroll == true) {
     ((C_For)(object)ForStm.Obj.write).F_Unroll = false;
    }
   }
   // The loop is added to the caller's block before its body compiles. M_symbol_starting_block
   // returns the token that must close the loop; it is kept in typename and checked after the
   // body.
   X_Block.Add(ForStm);
   typename = THIS.Do.M_symbol_starting_block(ForStm);
   // For an array whose type is kind 6, the loop becomes an integer index loop: the array moves to
   // F_In_struct_array, the variable becomes F_TYPE_INT, and F_Array is then set to none.
   if ( ((C_Type)(object)((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind == 6) {
    AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_In_struct_array, ((C_For)(object)ForStm.Obj).F_Array.Obj);
    AL4_object.Object_assign_weak(ref ((C_Var)(object)Loopvar.Obj.write).F_Type_, ((C_Compiler)(object)((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_INT.Obj);
    // If no range was given, the start bound is the compiler's M_E0 expression. The end bound is
    // an operation-1, sign-2 expression whose first argument is an operation-4 call of
    // F_SYSFUN_Count on the array and whose second argument is M_E1. Both new expressions are
    // owned by the loop.
    if ( Is_none(((C_For)(object)ForStm.Obj).F_Range1)  ) {
     AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_Range1, ((C_Compiler)(object)((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).Do.M_E0().Obj);
     ((C_For)(object)ForStm.Obj).F_Range1.Ref_dec_hard();
     AL4_object.Object_assign_hard(ref item_arr, C_Expr.New().Owned_by(ForStm).Obj);
     ((C_Expr)(object)item_arr.Obj.write).F_Operation = 4;
     AL4_object.Object_assign_weak(ref ((C_Expr)(object)item_arr.Obj.write).F_Fun_, ((C_Compiler)(object)((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_SYSFUN_Count.Obj);
     ((C_Expr)(object)item_arr.Obj.write).F_Items_.Add(((C_For)(object)ForStm.Obj).F_Array);
     AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_Range2, C_Expr.New().Owned_by(ForStm).Obj);
     ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj.write).F_Operation = 1;
     ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj.write).F_Sign = 2;
     AL4_object.Object_assign_weak(ref ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj.write).F_Arg1_, item_arr.Obj);
     AL4_object.Object_assign_weak(ref ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj.write).F_Arg2_, ((C_Compiler)(object)((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).Do.M_E1().Obj);
     ((C_Expr)(object)((C_For)(object)ForStm.Obj).F_Range2.Obj).F_Arg2_.Ref_dec_weak();
    }
    AL4_object.Object_assign_hard(ref ((C_For)(object)ForStm.Obj.write).F_Array, C_Expr.NoneObj_C_Expr.hard_link.Obj);
   }
   ((C_Fun)(object)THIS.hard_link.Obj.write).F_Nesting.Add(ForStm);
   ((C_Fun)(object)THIS.hard_link.Obj.write).F_nesting_level = ((C_Fun)(object)THIS.hard_link.Obj).F_nesting_level + 1;
   // The body compiles with this loop on F_Nesting and the nesting level raised by one. Each
   // resulting statement is added to the loop's F_Block_ and kept in the current function's
   // F_Keep_statements.
   All_statements.Delete_range(0, 2147483647);
   THIS.Do.M_compile_block(All_statements);
   Count_items = All_statements.Count;
   for ( Ind = 0; Ind < Count_items; Ind ++ ) { 
    AL4_object.Object_assign_hard(ref BlockStm, All_statements.get_obj((int)Ind).Obj);
    if ( -- AL4_system.global_activity_counter < 0 ) { 
     AL4_system.check_long_operation();
    }
    ((C_For)(object)ForStm.Obj.write).F_Block_.Add(BlockStm);
    ((C_Fun)(object)((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(BlockStm);
   }
   // When "$DEBUG" is among the defined names, a C_Assign with F_Work 18 is appended as the last
   // statement of the loop body. It uses the current line and identifier position and is owned by
   // this function.
   if ( ((C_Compiler)(object)C_Fun.M_comp(((C_Fun)(object)THIS.hard_link.Obj).F_Parse).Obj).F_Defined_name.IndexOf("$DEBUG") >= 0 ) {
    AL4_object.Object_assign_hard(ref write_int, C_Assign.New().Owned_by(THIS.hard_link).Obj);
    ((C_Assign)(object)write_int.Obj.write).F_Line = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
    ((C_Assign)(object)write_int.Obj.write).F_Pos = ((C_Fun)(object)THIS.hard_link.Obj).F_ident_pos;
    AL4_object.Object_assign_weak(ref ((C_Assign)(object)write_int.Obj.write).F_Function_, THIS.hard_link.Obj);
    ((C_Assign)(object)write_int.Obj.write).F_Level = ((C_Fun)(object)THIS.hard_link.Obj).F_Current_level;
    ((C_Assign)(object)write_int.Obj.write).F_Work = 18;
    ((C_Statement)(object)write_int.Obj).Do.CONSTRUCT();
    AL4_object.Object_assign_hard(ref dummy, write_int.Obj);
    ((C_For)(object)ForStm.Obj.write).F_Block_.Add(dummy);
   }
   ((C_Fun)(object)THIS.hard_link.Obj).F_Nesting.Remove(ForStm);
   ((C_Fun)(object)THIS.hard_link.Obj.write).F_nesting_level = ((C_Fun)(object)THIS.hard_link.Obj).F_nesting_level - 1;
   // A ';' terminator is demanded with a message giving the 1-based start line, Line_start + 1.
   // Any other terminator is awaited as a token.
   if ( ";".Equals(typename) ) {
    ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Want_semicolon("ending FOR started at line " + Str((Line_start + 1)));
   } else {
    ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(typename);
   }
   // A loop variable that is never read or written is warned about only when F_Syntax_name is
   // empty. The warning is skipped if the upper-cased last name contains a non-empty F_Dummy_word.
   if ( ! ((C_Var)(object)Loopvar.Obj).F_Used_for_r && ! ((C_Var)(object)Loopvar.Obj).F_Used_for_w ) {
    if ( ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Dummy_word.Length <= 0 || C_String_functions.M_Upper(((C_Var)(object)Loopvar.Obj).F_Names.get_str(((C_Var)(object)Loopvar.Obj).F_Names.Count - 1)).IndexOf(((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Dummy_word) < 0 ) {
     if ( "".Equals(((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Syntax_name) ) {
      // The parser line is moved to the FOR's start so the warning points there, and finally
      // restores it even if M_warn throws.
      long saved_line_counter = ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      try  { 
       ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = Line_start;
       THIS.Do.M_warn(Localize_str[152 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)(object)Loopvar.Obj).F_Names.get_str(((C_Var)(object)Loopvar.Obj).F_Names.Count - 1) + " " + Localize_str[153 + C_Fun.First_localize_item_C_Fun]);
      } finally {
        ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = saved_line_counter;
      }
     }
    }
   }
   // Unrolling together with F_Has_next is rejected. F_Has_next is only read here, so it reflects
   // what happened while the body compiled.
   if ( ((C_For)(object)ForStm.Obj).F_Unroll && ((C_For)(object)ForStm.Obj).F_Has_next ) {
    ((C_Parser)(object)((C_Fun)(object)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[154 + C_Fun.First_localize_item_C_Fun]);
   }
   THIS.Do.M_check_done(ForStm);
  } catch ( System.OutOfMemoryException ex) {
    // Out-of-memory is handed to Any_exception. It is rethrown only when Recursion_counter exceeds
    // 1; otherwise the method returns with the loop partly built.
    AL4_system.Any_exception(ex);
    if (AL4_system.Recursion_counter > 1) {
     throw;
    }
    return ;
  }
   } finally {
     // Every local hard reference is released and both dynamic arrays are cleared here, on normal
     // return, early return and exception alike.
     Type_int.Ref_dec_hard();
     Loopvar.Ref_dec_hard();
     Indexing.Clear();
     For_var.Ref_dec_hard();
     ForStm.Ref_dec_hard();
     tp.Ref_dec_hard();
     item_arr.Ref_dec_hard();
     All_statements.Clear();
     BlockStm.Ref_dec_hard();
     dummy.Ref_dec_hard();
     write_int.Ref_dec_hard();
 } }
#line 4643 "Source/AL4Delphicompiler/AL4Delphicompiler.al4"
}
}
