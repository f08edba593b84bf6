/*
 * Turns pieces of the compiler's model (types, variables, functions, expressions) and raw strings
 * into fragments of C# source text: literals, default values, constructor calls, property
 * accessors and min/max calls, plus small scanners for identifiers, digits and brackets. Every
 * method is static and works only on its arguments, so call order does not matter. Each loop
 * decrements AL4_system.global_activity_counter and calls check_long_operation once it drops below
 * zero. Methods that walk object references keep them in a hard link set with Object_assign_hard
 * and release it with Ref_dec_hard in a finally block, so early returns release it too.
 */
using System;
using AL4;

namespace AL4_project {
public partial class C_Generator : AL4_object {

/** Returns the identifier at the start of X_S. */
public static string M_starting_ident (string X_S) {
  string Result = "";
  int _1_i = 0;

  int _2_FOR_end = 0;
  int _dlrvcnt1711 = 0;
  _2_FOR_end = X_S.Length;
  _2_FOR_end++;
  // The bound is Length + 1, so i also takes the value X_S.Length, one index past the last
  // character.
  for(_1_i = 0, _dlrvcnt1711 = _2_FOR_end; _1_i < _dlrvcnt1711; _1_i++) {
    if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
    if( ! C_Generator.M_is_letter_digit_underline (C_String_functions.M_Lower (AL4_system.Single_symbol (X_S, _1_i)))) {
      // i - 1 is the index of the last character before the first one that failed the test.
      Result = AL4_system.Substring (X_S, 0, _1_i - 1);
      /*<return>*/ return Result;
    }
  }
  /*<return>*/ return Result;
}

/// <summary>
/// Maps the type's kind to the name fragment used for array types; kinds 5 and 6 both give "Obj",
/// and a kind outside 0..6 leaves the result empty.
/// </summary>
public static string M_array_type (Ref_obj/*C_Type*/ _1_X_Type) {
  string Result = "";
  string _2_kind = "";
  switch(((C_Type)_1_X_Type.Obj).F_Kind) {
    case (byte) /*':kind_type'::*/0 : _2_kind = "Bool"; break;
    case (byte) /*':kind_type'::*/4 : _2_kind = "Byte"; break;
    case (byte) /*':kind_type'::*/1 : _2_kind = "Int"; break;
    case (byte) /*':kind_type'::*/3 : _2_kind = "Str"; break;
    case (byte) /*':kind_type'::*/2 : _2_kind = "Real"; break;
    case (byte) /*':kind_type'::*/5 : 
    case (byte) /*':kind_type'::*/6 : _2_kind = "Obj"; break;
  }
  ;
  Result = _2_kind;
  /*<return>*/ return Result;
}

/// <summary>
/// Gives the "_clamp" suffix only when bit 3 of the field's F_Modifier set is on, otherwise an
/// empty string.
/// </summary>
public static string M_clamp_array (Ref_obj/*C_Var*/ _1_X_Field) {
  string Result = "";
  if( ! ((C_Var)_1_X_Field.Obj).F_Modifier.get_bool(/*':method'*/3))
    /*<return>*/ return Result;
  Result = "_clamp";
  /*<return>*/ return Result;
}

/** X_S is nonempty ! */
public static int M_int_from_str (string X_S) {
  int Result = 0;
  int _1_i = 0;

  int _2_FOR_end = 0;
  int _dlrvcnt1712 = 0;
  _2_FOR_end = X_S.Length - 1;
  _2_FOR_end++;
  // Reads leading decimal digits left to right and stops at the first non-digit, so "42px" yields
  // 4, then 42, then returns 42; an empty string skips the loop and yields 0.
  for(_1_i = 0, _dlrvcnt1712 = _2_FOR_end; _1_i < _dlrvcnt1712; _1_i++) {
    if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
    
    // The Length check matters because "0123456789".IndexOf("") returns 0, which would make an
    // empty symbol count as a digit.
    if(AL4_system.Single_symbol (X_S, _1_i).Length > 0 && "0123456789".IndexOf (AL4_system.Single_symbol (X_S, _1_i)) >= 0) Result = (Result * 10 + C_String_functions.M_Ord (AL4_system.Single_symbol (X_S, _1_i)) - C_String_functions.M_Ord (/*'0'*/"0"));
    
    else /*<return>*/ return Result;
  }
  /*<return>*/ return Result;
}

public static string M_sp (int X_Count) {
  string Result = "";
  Result = C_Text_parser.M_Sp (X_Count);
  /*<return>*/ return Result;
}

/// <summary>
/// Builds a four-line accessor block joined by CR LF, each line prefixed by M_sp(8); for X_Link
/// "F_x" and X_Cl "C_T" the inner lines read get { return (C_T)F_x; } and set { F_x = value; }, so
/// the getter casts the stored link to X_Cl.
/// </summary>
public static string M_get_set_link (string X_Link, string X_Cl) {
  string Result = "";
  Result = C_Generator.M_sp (8) + "{" + /*cr*/'\r' + /*lf*/'\n' + C_Generator.M_sp (8) + "    get { return (" + X_Cl + ")" + X_Link + "; }" + /*cr*/'\r' + /*lf*/'\n' + C_Generator.M_sp (8) + "    set { " + X_Link + " = value; }" + /*cr*/'\r' + /*lf*/'\n' + C_Generator.M_sp (8) + "}";
  /*<return>*/ return Result;
}

/// <summary>
/// Returns "A" when the flag is set and an empty string otherwise; M_F_if and M_W_if follow the
/// same pattern with "F" and "W".
/// </summary>
public static string M_A_if (bool X_A) {
  string Result = "";
  if(X_A) Result = /*'A'*/"A";
  /*<return>*/ return Result;
}

public static string M_F_if (bool X_F) {
  string Result = "";
  if(X_F) Result = /*'F'*/"F";
  /*<return>*/ return Result;
}

public static string M_W_if (bool X_W) {
  string Result = "";
  if(X_W) Result = /*'W'*/"W";
  /*<return>*/ return Result;
}

/// <summary>
/// Answers whether any local variable of the function has the final name "List_temps", stopping at
/// the first match.
/// </summary>
public static bool M_list_temps_present (Ref_obj/*C_Fun*/ _1_X_F) {
  bool Result = false;
  Ref_obj _2_V = C_Var.NoneObj_C_Var.hard_link;
  try {
    
    int _3_FOR_end = 0;
    int _4_k = 0;
    int _dlrvcnt1713 = 0;
    _3_FOR_end = ((C_Fun)_1_X_F.Obj).F_Local_var.Count;
    for(_4_k = 0, _dlrvcnt1713 = _3_FOR_end; _4_k < _dlrvcnt1713; _4_k++) {
      // _2_V takes a hard link to each local in turn; the finally block releases the last one
      // held.
      Object_assign_hard (ref _2_V, ((C_Fun)_1_X_F.Obj).F_Local_var.get_obj (_4_k).Obj);
      if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
      
      if(/*':string'*/"List_temps".Equals(((C_Var)_2_V.Obj).F_Final_name)) {
        Result = true;
        /*<return>*/ return Result;
      }
    }
    /*<return>*/ return Result;
  }
  finally {
    _2_V.Ref_dec_hard();
  }
}

public static int M_Min (int X_A, int X_B) {
  int Result = 0;
  if(X_A < X_B)
    Result = X_A;
  else Result = X_B;
  /*<return>*/ return Result;
}

/** May be: "((T1_Type1)this).Construct()" etc. */
public static string M_gen_call_construct (Ref_obj/*C_Type*/ _1_X_C, string X_Th) {
  string Result = "";
  Ref_obj _2_cl = C_Type.NoneObj_C_Type.hard_link;
  int _3_j = 0;

  int _4_FOR_end = 0;
  int _dlrvcnt1714 = 0;
  try {
    
    Object_assign_hard (ref _2_cl, _1_X_C.Obj);
    
    // 2147483646 + 1 gives int.MaxValue as the bound, so the loop is limited only by the break on
    // a none type.
    _4_FOR_end = 2147483646;
    _4_FOR_end++;
    for(_3_j = 0, _dlrvcnt1714 = _4_FOR_end; _3_j < _dlrvcnt1714; _3_j++) {
      if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
      if(AL4_system.Is_none (_2_cl)) break;
      // Walks up the F_Base_ chain from X_C and uses the first type that has a constructor; if no
      // type in the chain has one, the result stays empty.
      if(!AL4_system.Is_none (((C_Type)_2_cl.Obj).F_Construct)) {
        Result = "((" + ((C_Type)_2_cl.Obj).F_Final_name + ")(" + X_Th;
        // For any receiver other than "this" the generated text reads its .Obj; for type T1 with
        // constructor Init and X_Th "x" the result is ((T1)(x.Obj)).Do.Init();
        if( ! /*':string'*/"this".Equals(X_Th)) Result = Result + ".Obj";
        Result = Result + ")).Do." + ((C_Fun)((C_Type)_2_cl.Obj).F_Construct.Obj).F_Final_name + "();";
        /*<return>*/ return Result;
      }
      Object_assign_hard (ref _2_cl, ((C_Type)_2_cl.Obj).F_Base_.Obj);
    }
    /*<return>*/ return Result;
  }
  finally {
    _2_cl.Ref_dec_hard();
  }
}

public static bool M_has_digits (string X_S) {
  bool Result = false;
  int _1_i = 0;

  int _2_FOR_end = 0;
  int _dlrvcnt1715 = 0;
  _2_FOR_end = X_S.Length - 1;
  _2_FOR_end++;
  for(_1_i = 0, _dlrvcnt1715 = _2_FOR_end; _1_i < _dlrvcnt1715; _1_i++) {
    if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
    
    // Same Length guard as in M_int_from_str; returns true at the first digit found anywhere, and
    // false for an empty string.
    if(AL4_system.Single_symbol (X_S, _1_i).Length > 0 && "0123456789".IndexOf (AL4_system.Single_symbol (X_S, _1_i)) >= 0) {
      Result = true;
      /*<return>*/ return Result;
    }
  }
  /*<return>*/ return Result;
}

/// <summary>
/// Emits a C# char literal for the first character of X_S only; the rest of the string is ignored.
/// </summary>
public static string M_as_char (string X_S) {
  string Result = "";
  if(/*':string'*/"".Equals(X_S)) {
    Result = "(char)0";
    /*<return>*/ return Result;
  }
  // Control characters, the double quote, the single quote, the backslash and codes above 255 are
  // emitted as a numeric cast, e.g. a tab gives (char)9, so no escape sequence is written.
  if(C_String_functions.M_Ord (AL4_system.Single_symbol (X_S, 0)) < C_String_functions.M_Ord (/*' '*/" ") || C_String_functions.M_Ord (AL4_system.Single_symbol (X_S, 0)) == C_String_functions.M_Ord ('"' + "") || C_String_functions.M_Ord (AL4_system.Single_symbol (X_S, 0)) == C_String_functions.M_Ord (/*'''*/"'") || C_String_functions.M_Ord (AL4_system.Single_symbol (X_S, 0)) == C_String_functions.M_Ord (/*'\'*/"\\") || C_String_functions.M_Ord (AL4_system.Single_symbol (X_S, 0)) > 255) {Result = "(char)" + AL4_system.Str (C_String_functions.M_Ord (AL4_system.Single_symbol (X_S + C_String_functions.M_Char (0), 0)));
    
    /*<return>*/ return Result;
  }
  // Any other character is quoted directly, e.g. x gives 'x'.
  Result = /*':string'*/"'" + AL4_system.Single_symbol (X_S, 0) + /*':string'*/"'";
  /*<return>*/ return Result;
}

/// <summary>
/// Builds a C# string expression: printable runs go inside double quotes, and each character below
/// a space, each double quote and each code above 255 is appended as + (char)N.
/// </summary>
public static string M_as_str (string X_S) {
  string Result = "";
  bool _1_isStr = false;
  int _2_i = 0;
  int _3_j = 0;

  int _5_FOR_end = 0;
  int _dlrvcnt1716 = 0;
  // _1_isStr tracks whether a quoted run is currently open; it starts true because Result starts
  // with an opening quote.
  _1_isStr = true;
  Result = '"' + "";
  _5_FOR_end = X_S.Length - 1;
  _5_FOR_end++;
  for(_2_i = 0, _dlrvcnt1716 = _5_FOR_end; _2_i < _dlrvcnt1716; _2_i++) {
    if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
    if(C_String_functions.M_Ord (AL4_system.Single_symbol (X_S, _2_i)) < C_String_functions.M_Ord (/*' '*/" ") || /*''*/('"' + "").Equals(AL4_system.Single_symbol (X_S, _2_i)) || C_String_functions.M_Ord (AL4_system.Single_symbol (X_S, _2_i)) > 255) {
      // A special character closes the open run first; for a string starting with a newline this
      // leaves an empty run, giving ("" + (char)10).
      if(_1_isStr) {
        _1_isStr = false;
        Result = Result + (/*''*/('"' + ""));
      }
      _3_j = C_String_functions.M_Ord (AL4_system.Single_symbol (X_S, _2_i));
      Result = Result + (/*':string'*/" + (char)" + AL4_system.Str (_3_j));
    }
    
    else {
      // Returning to ordinary characters reopens a run with + ", so the text a"b (a, double quote,
      // b) becomes ("a" + (char)34 + "b").
      if( ! _1_isStr) {
        _1_isStr = true;
        Result = Result + (/*':string'*/" + " + (/*''*/('"' + "")));
      }
      Result = Result + (AL4_system.Single_symbol (X_S, _2_i));
      // A backslash is doubled so that it stays literal inside the generated quotes.
      if(/*':string'*/"\\".Equals(AL4_system.Single_symbol (X_S, _2_i))) Result = Result + /*':string'*/"\\";
    }
  }
  if(_1_isStr) Result = Result + (/*''*/('"' + ""));
  // Any '+' wraps the result in brackets so it can be used as an operand; a '+' inside a quoted
  // run, as in a+b, also triggers the wrap, giving ("a+b").
  if(Result.IndexOf ("+") >= 0) Result = /*':string'*/"(" + Result + ")";
  /*<return>*/ return Result;
}

public static string M_min_max (string X_F, string X_A, string X_B) {
  string Result = "";
  // Identical operand texts need no call, so M_min_max("Max", "n", "n") gives n while different
  // operands give AL4_system.Max(n, m).
  if(X_B.Equals(X_A)) {
    Result = X_A;
    /*<return>*/ return Result;
  }
  Result = /*':string'*/"AL4_system." + X_F + "(" + X_A + /*':string'*/", " + X_B + ")";
  /*<return>*/ return Result;
}

/// <summary>
/// Gives a readable one-line description of an expression node, recursing into the operand of the
/// unary operations 12 to 15.
/// </summary>
public static string M_operation_descr (Ref_obj/*C_Expr*/ _1_X_E) {
  if(AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) 
  throw new TooDeepRecursionException();
  
  // The depth check happens before the try, so an exception thrown there does not reach the
  // finally and the counter stays balanced.
  AL4_system.Recursion_counter++;
  string Result = "";
  try {
    Result = /*':string'*/"Operation=" + C_Expr.Names_E_operation[((C_Expr)_1_X_E.Obj).F_Operation];
    if(AL4_system.Is_none ( _1_X_E)) {
      Result = Result + /*':string'*/", NONE";
      /*<return>*/ return Result;
    }
    // Operation 1 adds the binary sign name, 2 to 4 the called function's whole name, 11 the
    // constant value, 5 the variable name and its kind.
    switch(((C_Expr)_1_X_E.Obj).F_Operation) {
      case (byte) /*':*/1 : Result = Result + /*':string'*/", Sign=" + C_Expr.Names_E_bin[((C_Expr)_1_X_E.Obj).F_Sign]; break;
      case (byte) /*':*/2 : 
      case (byte) /*':*/4 : 
      case (byte) /*':*/3 : Result = Result + /*':string'*/", Fun_=" + ((C_Fun)((C_Expr)_1_X_E.Obj).F_Fun_.Obj).Do.M_Whole_name(); break;
      case (byte) /*':*/11 : 
      Result = Result + /*':string'*/", Var_arg=CONST, Value:";
      byte /*':kind_type'*/ _4_kind_E_C_Var = ((C_Type)((C_Var)((C_Expr)_1_X_E.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind;
      switch(_4_kind_E_C_Var) {
        // Boolean constants are stored in F_Int_c, where any nonzero value gives TRUE.
        case (byte) /*':kind_type'::*/0 : Result = Result + M_bool_to_str (!(((C_Var)((C_Expr)_1_X_E.Obj).F_Var_arg.Obj).F_Int_c == 0)); break;
        case (byte) /*':kind_type'::*/1 : 
        case (byte) /*':kind_type'::*/4 : Result = Result + (AL4_system.Str (((C_Var)((C_Expr)_1_X_E.Obj).F_Var_arg.Obj).F_Int_c)); break;
        case (byte) /*':kind_type'::*/2 : Result = Result + (AL4_system.Str (((C_Var)((C_Expr)_1_X_E.Obj).F_Var_arg.Obj).F_Real_c)); break;
        case (byte) /*':kind_type'::*/3 : Result = Result + (('"' + "") + ((C_Var)((C_Expr)_1_X_E.Obj).F_Var_arg.Obj).F_Str_c + ('"' + "")); break;
      }
      ;
      break;
      case (byte) /*':*/5 : Result = Result + /*':string'*/", Var_arg=" + ((C_Var)((C_Expr)_1_X_E.Obj).F_Var_arg.Obj).Do.M_Whole_name();
      Result = Result + /*':string'*/", Type_.Kind=" + C_Type.Names_E_kind_type[((C_Type)((C_Var)((C_Expr)_1_X_E.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind]; break;
      case /*':*/12 : Result = Result + /*':string'*/"Int2Real(" + M_operation_descr (((C_Expr)_1_X_E.Obj).F_Arg1_) + /*':string'*/")"; break;
      case (byte) /*':*/13 : Result = Result + /*':string'*/"~(" + M_operation_descr (((C_Expr)_1_X_E.Obj).F_Arg1_) + /*':string'*/")"; break;
      case (byte) /*':*/14 : Result = Result + /*':string'*/"!(" + M_operation_descr (((C_Expr)_1_X_E.Obj).F_Arg1_) + /*':string'*/")"; break;
      case /*':*/15 : Result = Result + /*':string'*/"-(" + M_operation_descr (((C_Expr)_1_X_E.Obj).F_Arg1_) + /*':string'*/")"; break;
    }
    ;
    /*<return>*/ return Result;
  }
  catch(TooDeepRecursionException e){AL4_system.Any_exception(e);
    // Each level passes the exception to Any_exception; nested levels (counter above 1) rethrow
    // it, and only the outermost call returns an empty string.
    if(AL4_system.Recursion_counter>1) throw;return "";
  }finally{AL4_system.Recursion_counter--;
  }
}

public static string M_bool_to_str (/*':bool'*/bool X_V) {
  string Result = "";
  if(/*':bool'*/X_V) {
    Result = /*':string'*/"TRUE";
    /*<return>*/ return Result;
  }
  Result = /*':string'*/"FALSE";
  /*<return>*/ return Result;
}

/// <summary>
/// Produces the C# text of a type's empty value: false, 0, an empty string literal, or the type's
/// NoneObj_ hard link.
/// </summary>
public static string M_gen_none_val (Ref_obj/*C_Type*/ _1_X_T) {
  string Result = "";
  switch(((C_Type)_1_X_T.Obj).F_Kind) {
    case (byte) /*':kind_type'::*/0 : Result = /*':string'*/"false"; break;
    case (byte) /*':kind_type'::*/1 : 
    case (byte) /*':kind_type'::*/2 : 
    case (byte) /*':kind_type'::*/4 : Result = /*':string'*/"0"; break;
    case (byte) /*':kind_type'::*/3 : Result = ('"' + "") + ('"' + ""); break;
    case (byte) /*':kind_type'::*/5 : Result = ((C_Type)_1_X_T.Obj).F_Final_name + /*':string'*/".NoneObj_" + ((C_Type)_1_X_T.Obj).F_Final_name + /*':string'*/".hard_link"; break;
    // Kind 6 qualifies the name with the enclosing class from F_In_class_, e.g.
    // Outer.T.NoneObj_T.hard_link, while kind 5 gives T.NoneObj_T.hard_link.
    case (byte) /*':kind_type'::*/6 : Result = ((C_Type)((C_Type)_1_X_T.Obj).F_In_class_.Obj).F_Final_name + /*':string'*/"." + ((C_Type)_1_X_T.Obj).F_Final_name + /*':string'*/".NoneObj_" + ((C_Type)_1_X_T.Obj).F_Final_name + /*':string'*/".hard_link"; break;
  }
  ;
  /*<return>*/ return Result;
}

/** change ( (a+b)*(c+d) ) to (a+b)*(c+d); if left '(' corresponds the right ')' ! */
public static string M_remove_br (string X_S) {
  string Result = "";
  string _1_X = "";
  bool _2_str_const = false;
  int _3_level = 0;
  int _4_j = 0;

  int _5_FOR_end = 0;
  int _dlrvcnt1717 = 0;
  // Only text that begins with '(' and ends with ')' is a candidate; anything else is returned
  // unchanged.
  if( ! /*':string'*/"(".Equals(AL4_system.Single_symbol (X_S, 0)) || ! /*':string'*/")".Equals(AL4_system.Single_symbol (X_S, X_S.Length - 1))) {
    Result = X_S;
    /*<return>*/ return Result;
  }
  // The scan runs on a copy so that characters inside string constants can be masked without
  // altering X_S, which the result is cut from.
  _1_X = X_S;
  _2_str_const = false;
  _3_level = 0;
  _5_FOR_end = _1_X.Length - 1;
  _5_FOR_end++;
  for(_4_j = 0, _dlrvcnt1717 = _5_FOR_end; _4_j < _dlrvcnt1717; _4_j++) {
    if((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
    if(_2_str_const) {
      if(/*''*/('"' + "").Equals(AL4_system.Single_symbol (_1_X, _4_j))) _2_str_const = false;
      
      // Inside a string constant each character, including the closing quote, becomes '*', so
      // brackets inside literals are not counted and the closing quote is not taken as an opening
      // one by the next check.
      _1_X = AL4_system.Change_single_symbol (_1_X, _4_j, /*':string'*/"*");
    }
    
    if( ! _2_str_const && /*''*/('"' + "").Equals(AL4_system.Single_symbol (_1_X, _4_j))) _2_str_const = true;
    switch(AL4_system.Single_symbol (_1_X, _4_j)) {
      case (/*':string'*/"(") : _3_level++; break;
      case (/*':string'*/")") : _3_level--;
      // The first return to level 0 decides: if it is at the last character, the first '(' matches
      // the final ')' and both are dropped, as for ((a+b)*(c+d)); otherwise, as for (a)+(b), which
      // reaches level 0 at index 2, the text is kept.
      if(_3_level == 0) {
        if(_4_j == _1_X.Length - 1) {
          Result = AL4_system.Substring (X_S, 1, X_S.Length - 1 - 1);
          /*<return>*/ return Result;
        }
        Result = X_S;
        /*<return>*/ return Result;
      }
      break;
    }
  }
  Result = X_S;
  /*<return>*/ return Result;
}

}
}
