/*
 * Reports parser errors and warnings, but stays silent while the compiler's current function has
 * F_Dummy_compile set. It also reads binary operator symbols into byte sign codes, type-checks and
 * rewrites binary expressions, and orders operator reductions by priority. M_Binary_op turns
 * source text into a sign code. M_check_operation later reads that sign on a C_Expr, may insert
 * int-to-real conversion nodes, then either picks a result type or binds a user operator function,
 * and reports any mismatch through M_Err. M_Do_priorities checks a flat operator list for mixed
 * bit and arithmetic operators, then passes the highest priority to M_priority until that fails or
 * the list is empty.
 */
using AL4;
using static AL4.AL4_system;
using static AL4.AL4_object;

namespace AL4_project
{
public partial class Methods_C_Parser : Methods_C_Text_parser
{
  /// <summary>
  /// Falls back to C_Parser.NoneObj_C_Parser when no object is bound, so callers of THIS.Do never
  /// see null.
  /// </summary>
  new public C_Parser THIS
  {
    get { return This_obj == null ? C_Parser.NoneObj_C_Parser : (C_Parser)This_obj; }
  }

  public Methods_C_Parser(C_Parser obj_this)
  {
    This_obj = obj_this;
  }

  public Methods_C_Parser()
  {
  }
  /// <summary>
  /// Reads F_Compiler_ through As_obj with the none compiler as fallback, so the result is either
  /// the parser's compiler or NoneObj_C_Compiler.
  /// </summary>
  public virtual Ref_obj M_Compiler()
  {
    Ref_obj Result = (C_Compiler.NoneObj_C_Compiler.hard_link);
    Object_assign_hard(ref Result, As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj);
    return Result;
  }

  /// <summary>
  /// Shares a global recursion counter with M_Warn. The depth check runs before the increment, so a
  /// throw at this point leaves the counter unchanged and the finally block is never entered.
  /// </summary>
  public override void M_Err(string X_M)
  {
    if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
    {
      throw new TooDeepRecursionException();
    }

    AL4.AL4_system.Recursion_counter++;
    try
    {
      // Errors found while the current function is being dummy-compiled are dropped without
      // reaching the base reporter.
      if (((C_Fun)(((C_Compiler)As_obj(THIS.Do.M_Compiler(), C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_fun.Obj)).F_Dummy_compile)
      {
        return;
      }

      base.M_Err(X_M);
    }
    catch (TooDeepRecursionException ERR_XC)
    {
      // The exception is reported at every level, but it is swallowed only at the outermost call
      // (counter 1). Deeper levels rethrow so the stack unwinds to the top.
      AL4.AL4_system.Any_exception(ERR_XC);
      if (AL4.AL4_system.Recursion_counter > 1)
      {
        throw;
      }
    }
    finally
    {
      // Runs on every exit past the increment, including the early dummy-compile return, which
      // keeps the counter balanced.
      AL4.AL4_system.Recursion_counter--;
    }
  }

  /// <summary>
  /// Same guard, dummy-compile filter and exception handling as M_Err, delegating to base.M_Warn
  /// instead.
  /// </summary>
  public override void M_Warn(string X_M)
  {
    if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
    {
      throw new TooDeepRecursionException();
    }

    AL4.AL4_system.Recursion_counter++;
    try
    {
      if (((C_Fun)(((C_Compiler)As_obj(THIS.Do.M_Compiler(), C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_fun.Obj)).F_Dummy_compile)
      {
        return;
      }

      base.M_Warn(X_M);
    }
    catch (TooDeepRecursionException ERR_XC)
    {
      AL4.AL4_system.Any_exception(ERR_XC);
      if (AL4.AL4_system.Recursion_counter > 1)
      {
        throw;
      }
    }
    finally
    {
      AL4.AL4_system.Recursion_counter--;
    }
  }

  /// <summary>
  /// Emits an ordinary warning with the compiler's F_Is_style_warn flag raised for the duration of
  /// the M_Warn call, so the reporting path can tell style warnings apart.
  /// </summary>
  public virtual void M_Style_warn(string X_M)
  {
    Ref_obj XC_Compiler = (C_Compiler.NoneObj_C_Compiler.hard_link);
    try
    {
      Object_assign_hard(ref XC_Compiler, THIS.Do.M_Compiler().Obj);
      XC_Compiler.Ref_dec_hard();
      if (((C_Fun)(((C_Compiler)XC_Compiler.Obj).F_Current_fun.Obj)).F_Dummy_compile)
      {
        return;
      }

      // The previous flag value is saved and restored, not reset to false, so a style warning
      // raised while the flag is already set leaves it set afterwards.
      bool ERR_XStyle_warn = ((C_Compiler)XC_Compiler.Obj).F_Is_style_warn;
      try
      {
        ((C_Compiler)XC_Compiler.Obj.write).F_Is_style_warn = true;
        // If M_Warn throws, the inner finally still restores the flag before the exception leaves.
        THIS.Do.M_Warn(X_M);
      }
      finally
      {
        ((C_Compiler)XC_Compiler.Obj.write).F_Is_style_warn = ERR_XStyle_warn;
      }
    }
    finally
    {
      XC_Compiler.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Same pattern as M_Style_warn, but it toggles F_Is_indexing_warn around the M_Warn call.
  /// </summary>
  public virtual void M_Index_warn(string X_M)
  {
    Ref_obj XC_Compiler = (C_Compiler.NoneObj_C_Compiler.hard_link);
    try
    {
      Object_assign_hard(ref XC_Compiler, THIS.Do.M_Compiler().Obj);
      XC_Compiler.Ref_dec_hard();
      if (((C_Fun)(((C_Compiler)XC_Compiler.Obj).F_Current_fun.Obj)).F_Dummy_compile)
      {
        return;
      }

      bool ERR_XIndex_warn = ((C_Compiler)XC_Compiler.Obj).F_Is_indexing_warn;
      try
      {
        ((C_Compiler)XC_Compiler.Obj.write).F_Is_indexing_warn = true;
        THIS.Do.M_Warn(X_M);
      }
      finally
      {
        ((C_Compiler)XC_Compiler.Obj.write).F_Is_indexing_warn = ERR_XIndex_warn;
      }
    }
    finally
    {
      XC_Compiler.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Skips spaces and reads one binary operator at the current position, returning its sign code.
  /// Code 21 means no operator was recognised, and in that case the position is not advanced by
  /// this method.
  /// </summary>
  public virtual byte M_Binary_op()
  {
    byte Result = default(byte);
    bool XERR_Ok = false;
    THIS.Do.M_Skip_sp();
    // Starts as 21. Every case that recognises nothing must leave this value so the
    // single-character skip at the end is bypassed.
    Result = 21/*binary_error_*/;
    switch ((THIS.Do.M_Next_char()))
    {
      case "&":
        // Two-character forms are tried with M_Symbol first and return at once. Single-character
        // forms fall through to the M_Skip_char at the end. For example "&&" gives 9, while "&x"
        // gives 6 and skips the "&".
        if (THIS.Do.M_Symbol("&&"))
        {
          Result = 9/*and*/;
          return Result;
        }

        Result = 6/*bit and*/;
        break;
      case "|":
        if (THIS.Do.M_Symbol("||"))
        {
          Result = 10/*or*/;
          return Result;
        }

        Result = 7/*bit or*/;
        break;
      case "+":
        Result = 1/*plus*/;
        break;
      case "-":
        Result = 2/*minus*/;
        break;
      case "*":
        Result = 3/*mult*/;
        break;
      case "/":
        Result = 4/*div*/;
        break;
      case "%":
        Result = 5/*mod*/;
        break;
      case "^":
        Result = 8/*bit xor*/;
        break;
      case "!":
        // "!=" gives 14, "!IN" gives 18 and "!LIKE" gives 20, tested in that order.
        if (THIS.Do.M_Symbol("!="))
        {
          Result = 14;
          return Result;
        }

        if (THIS.Do.M_Symbol("!IN"))
        {
          Result = 18;
          return Result;
        }

        if (THIS.Do.M_Symbol("!LIKE"))
        {
          Result = 20;
          return Result;
        }

        // A lone "!" is reported as an error but still yields 14 and is skipped, so parsing can
        // carry on as if "!=" had been written.
        Result = 14;
        XERR_Ok = true;
        break;
      case "=":
        // A lone "=" is likewise accepted as 11 with an error, while "==" returns 11 cleanly.
        Result = 11;
        if (THIS.Do.M_Symbol("=="))
        {
          return Result;
        }

        XERR_Ok = true;
        break;
      case "<":
        if (THIS.Do.M_Symbol("<="))
        {
          Result = 15;
          return Result;
        }

        // Both "<>" and "!=" produce 14.
        if (THIS.Do.M_Symbol("<>"))
        {
          Result = 14;
          return Result;
        }

        Result = 12;
        break;
      case ">":
        if (THIS.Do.M_Symbol(">="))
        {
          Result = 16;
          return Result;
        }

        Result = 13;
        break;
      // A leading "I" or "L" that does not start IN or LIKE leaves Result at 21, so nothing is
      // consumed and the caller sees no operator.
      case "I":
        if (!THIS.Do.M_Symbol("IN"))
        {
          break;
        }

        Result = 17;
        return Result;
      case "L":
        if (!THIS.Do.M_Symbol("LIKE"))
        {
          break;
        }

        Result = 19;
        return Result;
      default:
        break;
    }

    if (XERR_Ok)
    {
      // The message takes the next 20 characters of source from M_Next20 at the still-unskipped
      // operator position.
      THIS.Do.M_Err((Localize_str[C_Parser.First_localize_item_C_Parser] + ": " + THIS.Do.M_Next20()));
    }

    // Only single-character operators reach this point with a code other than 21. Each of them
    // consumes exactly one character here.
    if (Result != 21)
    {
      THIS.Do.M_Skip_char();
    }

    return Result;
  }

  /// <summary>
  /// Type-checks a binary expression (F_Operation 1) against its sign and operand types. It sets
  /// X_E's F_Type_obj_, and may rewrite X_E into a user-operator call or a concatenation. On a
  /// mismatch it reports an error positioned at the first operand.
  /// </summary>
  public virtual void M_check_operation(Ref_obj X_E)
  {
    byte XType_1_Kind = default(byte);
    byte XType_2_Kind = default(byte);
    bool XType_1_Array = false;
    bool XType_2_Array = false;
    Ref_obj XHelp_operation = (C_Expr.NoneObj_C_Expr.hard_link);
    string XProblem = "";
    bool XOk = false;
    Ref_obj XFound_operator_2 = (C_Fun.NoneObj_C_Fun.hard_link);
    Ref_obj XType1 = (C_Type.NoneObj_C_Type.hard_link);
    Ref_obj XType2 = (C_Type.NoneObj_C_Type.hard_link);
    string XType1_str = "";
    string XType2_str = "";
    Ref_obj XType2_base = (C_Type.NoneObj_C_Type.hard_link);
    Ref_obj XType_1_base = (C_Type.NoneObj_C_Type.hard_link);
    try
    {
      // Nothing is checked or rewritten when the parser ignores errors or the expression is not of
      // operation 1.
      if (((C_Parser)THIS.hard_link.Obj).F_Ignore_errors || ((C_Expr)(X_E.Obj)).F_Operation != 1)
      {
        return;
      }

      XType_1_Kind = ((C_Type)((C_Expr)((C_Expr)(X_E.Obj)).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind;
      XType_2_Kind = ((C_Type)((C_Expr)((C_Expr)(X_E.Obj)).F_Arg2_.Obj).Do.M_Type_expr().Obj).F_Kind;
      XType_1_Array = ((C_Expr)((C_Expr)(X_E.Obj)).F_Arg1_.Obj).Do.M_Is_array();
      XType_2_Array = ((C_Expr)((C_Expr)(X_E.Obj)).F_Arg2_.Obj).Do.M_Is_array();
      // For arithmetic and comparison signs, a mixed integer/real pair is widened. The integer
      // operand is wrapped in a new C_Expr owned by X_E, with operation 12 and type TYPE_REAL, and
      // its kind is updated to 2. For example, int + real leaves kinds 2 and 2 for the checks
      // below.
      if (ArrayContains(new byte[]{1, 2, 3, 4, 12, 15, 13, 16, 11, 14}, ((C_Expr)(X_E.Obj)).F_Sign))
      {
        if (XType_1_Kind == 1/*integer*/ && XType_2_Kind == 2/*real*/)
        {
          Object_assign_hard(ref XHelp_operation, C_Expr.New().Owned_by(X_E).Obj);
          Object_assign_weak(ref ((C_Expr)XHelp_operation.Obj.write).F_Arg1_, ((C_Expr)(X_E.Obj)).F_Arg1_.Obj);
          ((C_Expr)XHelp_operation.Obj.write).F_Operation = 12;
          Object_assign_weak(ref ((C_Expr)XHelp_operation.Obj.write).F_Type_obj_, ((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_REAL.Obj);
          Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Arg1_, XHelp_operation.Obj);
          XType_1_Kind = 2;
        }

        // Because XType_1_Kind was already updated above, at most one of these two widenings fires
        // for a given pair.
        if (XType_1_Kind == 2/*real*/ && XType_2_Kind == 1/*integer*/)
        {
          Object_assign_hard(ref XHelp_operation, C_Expr.New().Owned_by(X_E).Obj);
          Object_assign_weak(ref ((C_Expr)XHelp_operation.Obj.write).F_Arg1_, ((C_Expr)(X_E.Obj)).F_Arg2_.Obj);
          ((C_Expr)XHelp_operation.Obj.write).F_Operation = 12;
          Object_assign_weak(ref ((C_Expr)XHelp_operation.Obj.write).F_Type_obj_, ((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_REAL.Obj);
          Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Arg2_, XHelp_operation.Obj);
          XType_2_Kind = 2;
        }
      }

      XProblem = "";
      switch (((C_Expr)(X_E.Obj)).F_Sign)
      {
        case 0:
          THIS.Do.M_Err(Localize_str[1 + C_Parser.First_localize_item_C_Parser]);
          break;
        case 1/*plus*/:
        case 2/*minus*/:
        case 3/*mult*/:
        case 4/*div*/:
          XOk = !XType_1_Array && !XType_2_Array;
          // If either operand has kind 5 or 6, the sign is resolved through M_Search_operator on
          // the current function. A failed search leaves XOk false and skips the numeric checks.
          if (ArrayContains(new byte[]{5, 6}, XType_1_Kind) || ArrayContains(new byte[]{5, 6}, XType_2_Kind))
          {
            Object_assign_hard(ref XFound_operator_2, ((C_Fun)((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_fun.Obj).Do.M_Search_operator(((C_Expr)(X_E.Obj)).F_Sign, ((C_Expr)(X_E.Obj)).F_Arg1_, ((C_Expr)(X_E.Obj)).F_Arg2_).Obj);
            XFound_operator_2.Ref_dec_hard();
            XOk = !Is_none(XFound_operator_2);
            if (!XOk)
            {
              break;
            }

            ((C_Fun)XFound_operator_2.Obj.write).F_Count_ref = ((C_Fun)(XFound_operator_2.Obj)).F_Count_ref + 1;
            ((C_Fun)XFound_operator_2.Obj.write).F_Usage_count = ((C_Fun)(XFound_operator_2.Obj)).F_Usage_count + 1;
            ((C_Fun)(((C_Compiler)As_obj(((C_Text_parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_fun.Obj)).Do.M_Calls_fun(XFound_operator_2);
            ((C_Expr)(X_E.Obj.write)).F_Operation = 2;
            // A found operator turns X_E into operation 2. The function is referenced in F_Fun_,
            // both operands are appended to F_Items_, and the type comes from the function's
            // result variable. Its reference and usage counts are bumped and the call is recorded
            // on the current function.
            Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Fun_, XFound_operator_2.Obj);
            ((C_Expr)(X_E.Obj.write)).F_Items_.Add(((C_Expr)(X_E.Obj)).F_Arg1_);
            ((C_Expr)(X_E.Obj.write)).F_Items_.Add(((C_Expr)(X_E.Obj)).F_Arg2_);
            Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Type_obj_, ((C_Var)((C_Fun)XFound_operator_2.Obj).F_Result.Obj).F_Type_.Obj);
            break;
          }

          // With F_Concatenate_by_plus set, string + string becomes sign 21 of type TYPE_STR, the
          // same sign case 21 checks below.
          if (XType_1_Kind == 3/*string*/ && XType_2_Kind == 3/*string*/ && ((C_Expr)(X_E.Obj)).F_Sign == 1 && ((C_Parser)THIS.hard_link.Obj).F_Concatenate_by_plus)
          {
            XOk = true;
            ((C_Expr)(X_E.Obj.write)).F_Sign = 21;
            Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Type_obj_, ((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_STR.Obj);
            break;
          }

          // Otherwise both operands must be scalar kind 1 or 2.
          XOk = XOk && ArrayContains(new byte[]{1, 2}, XType_1_Kind);
          XOk = XOk && ArrayContains(new byte[]{1, 2}, XType_2_Kind);
          // The result type is arg1's type, unless that is kind 1, in which case arg2's type is
          // used. After widening, int * int stays int and real * anything becomes real.
          Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Type_obj_, ((C_Expr)((C_Expr)(X_E.Obj)).F_Arg1_.Obj).Do.M_Type_expr().Obj);
          ((C_Expr)(X_E.Obj)).F_Type_obj_.Ref_dec_weak();
          if (((C_Type)((C_Expr)(X_E.Obj)).F_Type_obj_.Obj).F_Kind == 1)
          {
            Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Type_obj_, ((C_Expr)((C_Expr)(X_E.Obj)).F_Arg2_.Obj).Do.M_Type_expr().Obj);
            ((C_Expr)(X_E.Obj)).F_Type_obj_.Ref_dec_weak();
          }

          break;
        case 5/*mod*/:
        case 6/*bit and*/:
        case 7/*bit or*/:
        case 8/*bit xor*/:
          // mod and the bit operators require two scalar kind-1 operands, and they always type the
          // result as TYPE_INT, even when the check fails.
          XOk = XType_1_Kind == 1 && XType_2_Kind == 1 && !XType_1_Array && !XType_2_Array;
          Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Type_obj_, ((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_INT.Obj);
          break;
        case 12:
        case 13:
        case 15:
        case 16:
          // Ordering comparisons accept any numeric pair or a pair of kind-3 operands, never
          // arrays, and are typed TYPE_BOOL.
          XOk = ArrayContains(new byte[]{1, 2}, XType_1_Kind) && ArrayContains(new byte[]{1, 2}, XType_2_Kind);
          XOk = XOk || XType_1_Kind == XType_2_Kind && XType_1_Kind == 3;
          XOk = XOk && !XType_1_Array && !XType_2_Array;
          Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Type_obj_, ((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_BOOL.Obj);
          break;
        case 11:
        case 14:
          // Equality accepts int/int or any matching kind except 6, and also a numeric mix when
          // F_Can_compare_reals is set.
          XOk = XType_1_Kind == 1 && XType_2_Kind == 1;
          XOk = XOk || XType_1_Kind == XType_2_Kind && XType_1_Kind != 6;
          if (((C_Parser)THIS.hard_link.Obj).F_Can_compare_reals)
          {
            XOk = XOk || ArrayContains(new byte[]{1, 2}, XType_1_Kind) && ArrayContains(new byte[]{1, 2}, XType_2_Kind);
          }

          // A kind-5 operand compared with an arg2 of operation 11 whose variable's constant value
          // is "NONE" is accepted even when the kind rules failed.
          if (!XOk && XType_1_Kind == 5 && XType_2_Kind == 5 && ((C_Expr)((C_Expr)(X_E.Obj)).F_Arg2_.Obj).F_Operation == 11 && "NONE".Equals(((C_Var)((C_Expr)((C_Expr)(X_E.Obj)).F_Arg2_.Obj).F_Var_arg.Obj).F_Constant_value))
          {
            XOk = true;
          }

          XOk = XOk && !XType_1_Array && !XType_2_Array;
          // When reals may not be compared, any kind-2 operand rejects the equality.
          if (!((C_Parser)THIS.hard_link.Obj).F_Can_compare_reals)
          {
            XOk = XOk && XType_1_Kind != 2 && XType_2_Kind != 2;
          }

          // For a kind-4 left operand, XOk is recomputed from scratch: the two types must agree on
          // F_Names entries 0 and 1 and share the same F_Base_ object.
          if (XType_1_Kind == 4)
          {
            Object_assign_hard(ref XType1, ((C_Expr)((C_Expr)(X_E.Obj)).F_Arg1_.Obj).Do.M_Type_expr().Obj);
            XType1.Ref_dec_hard();
            Object_assign_hard(ref XType2, ((C_Expr)((C_Expr)(X_E.Obj)).F_Arg2_.Obj).Do.M_Type_expr().Obj);
            XType2.Ref_dec_hard();
            XOk = ((C_Type)XType2.Obj).F_Names.get_str(0).Equals(((C_Type)XType1.Obj).F_Names.get_str(0));
            XOk = XOk && ((C_Type)XType2.Obj).F_Names.get_str(1).Equals(((C_Type)XType1.Obj).F_Names.get_str(1));
            XOk = XOk && ((C_Type)XType1.Obj).F_Base_.Obj == ((C_Type)XType2.Obj).F_Base_.Obj;
          }

          Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Type_obj_, ((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_BOOL.Obj);
          if (!XOk && XType_1_Kind == 2 || XType_2_Kind == 2)
          {
            XProblem = Localize_str[2 + C_Parser.First_localize_item_C_Parser];
          }

          break;
        case 17:
        case 18:
          // Sign 17/18 accepts two scalar kind-3 operands, or a scalar left operand with an array
          // right operand of the same kind, as long as that kind is not 2.
          XOk = XType_1_Kind == 3 && XType_1_Kind == XType_2_Kind && !XType_1_Array && !XType_2_Array;
          XOk = XOk || !XType_1_Array && XType_2_Array && XType_1_Kind == XType_2_Kind && XType_2_Kind != 2;
          if (XType_1_Kind == 3)
          {
            // A kind-3 left operand with an operation-9 array of exactly one item on the right
            // gets a separate error, independent of XOk.
            if (XType_2_Array && ((C_Expr)((C_Expr)(X_E.Obj)).F_Arg2_.Obj).F_Operation == 9 && ((C_Expr)((C_Expr)(X_E.Obj)).F_Arg2_.Obj).F_Items_.Count == 1)
            {
              THIS.Do.M_Err(Localize_str[3 + C_Parser.First_localize_item_C_Parser]);
            }
          }

          // For kind 4, both operand types must have equal whole names and then the same base
          // object.
          if (XType_1_Kind == 4)
          {
            XType1_str = ((C_Type)((C_Expr)((C_Expr)(X_E.Obj)).F_Arg1_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name();
            XType2_str = ((C_Type)((C_Expr)((C_Expr)(X_E.Obj)).F_Arg2_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name();
            XOk = XOk && XType2_str.Equals(XType1_str);
            if (XOk)
            {
              Object_assign_hard(ref XType_1_base, ((C_Type)((C_Expr)((C_Expr)(X_E.Obj)).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Base_.Obj);
              Object_assign_hard(ref XType2_base, ((C_Type)((C_Expr)((C_Expr)(X_E.Obj)).F_Arg2_.Obj).Do.M_Type_expr().Obj).F_Base_.Obj);
              XOk = XOk && XType_1_base.Obj == XType2_base.Obj;
            }
          }

          Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Type_obj_, ((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_BOOL.Obj);
          break;
        case 19:
        case 20:
          XOk = XType_1_Kind == 3 && XType_1_Kind == XType_2_Kind && !XType_1_Array && !XType_2_Array;
          Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Type_obj_, ((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_BOOL.Obj);
          break;
        case 9/*and*/:
        case 10/*or*/:
          // and/or require two scalar operands of kind 0.
          XOk = XType_1_Kind == XType_2_Kind && XType_1_Kind == 0 && !XType_1_Array && !XType_2_Array;
          Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Type_obj_, ((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_BOOL.Obj);
          break;
        case 21:
          // Sign 21 (including a rewritten string +) needs two scalar kind-3 operands. XProblem
          // names the left operand's fault first, and the right operand's fault only when the left
          // one was fine.
          XOk = XType_1_Kind == XType_2_Kind && XType_1_Kind == 3 && !XType_1_Array && !XType_2_Array;
          Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Type_obj_, ((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_STR.Obj);
          if (!XOk && XType_1_Kind != 3)
          {
            XProblem = Localize_str[4 + C_Parser.First_localize_item_C_Parser];
          }

          if (!XOk && "".Equals(XProblem) && XType_2_Kind != 3)
          {
            XProblem = Localize_str[5 + C_Parser.First_localize_item_C_Parser];
          }

          break;
        default:
          break;
      }

      // Error reporting borrows the parser position. F_Pos is moved to the first operand's
      // F_At_pos so M_Next20 quotes the expression start, and the finally block puts the original
      // position back even if M_Err throws.
      if (!XOk)
      {
        long ERR_Olde_pos = ((C_Parser)THIS.hard_link.Obj).F_Pos;
        try
        {
          ((C_Parser)THIS.hard_link.Obj.write).F_Pos = ((C_Expr)((C_Expr)(X_E.Obj)).F_Arg1_.Obj).F_At_pos;
          if (!"".Equals(XProblem))
          {
            // XProblem, when set, is shown in parentheses between the generic prefix and the
            // quoted source.
            THIS.Do.M_Err(Localize_str[6 + C_Parser.First_localize_item_C_Parser] + "(" + XProblem + "): " + THIS.Do.M_Next20());
          }
          else
          {
            THIS.Do.M_Err(Localize_str[7 + C_Parser.First_localize_item_C_Parser] + ": " + THIS.Do.M_Next20());
          }
        }
        finally
        {
          ((C_Parser)THIS.hard_link.Obj.write).F_Pos = ERR_Olde_pos;
        }
      }
    }
    catch (System.OutOfMemoryException ERR_XC)
    {
      // An out-of-memory failure is reported and swallowed only at the outermost recursion level,
      // the same rule M_Err applies.
      AL4.AL4_system.Any_exception(ERR_XC);
      if (AL4.AL4_system.Recursion_counter > 1)
      {
        throw;
      }
    }
    finally
    {
      // Releases every hard reference taken above. Locals still holding their none defaults are
      // released as well.
      XHelp_operation.Ref_dec_hard();
      XFound_operator_2.Ref_dec_hard();
      XType1.Ref_dec_hard();
      XType2.Ref_dec_hard();
      XType2_base.Ref_dec_hard();
      XType_1_base.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Validates and reduces a flat expression's operator list. The first pass rejects mixing bit
  /// operators (6, 7, 8) with arithmetic ones (1–5). The second pass repeatedly finds the highest
  /// F_Priority and calls M_priority on the operand and operation lists.
  /// </summary>
  public virtual void M_Do_priorities(ArrayObjHard X_Operands, ArrayObjHard X_Operations)
  {
    long XNum = default(long);
    byte XMesto_1_Operator = default(byte);
    long XJ = default(long);
    byte XMesto_2_Operator = default(byte);
    long XK = default(long);
    long XNum_2 = default(long);
    long XMax_prior = default(long);
    long XPriorP_3 = default(long);
    long XPriorK = default(long);
    long XFirst_valid_operation = default(long);
    bool XMixed = false;
    // XNum ends at Count - 1, so XJ runs over every operation but the last and XK over every later
    // one. For example, operations [+, &] compare index 0 with index 1 and report the mix.
    XNum = (X_Operations.Count - 2);
    ++XNum;
    for (XJ = XFirst_valid_operation; XJ < XNum && !XMixed; ++XJ)
    {
      // Each loop step decrements the global activity counter. Once it drops below zero,
      // check_long_operation is called.
      if ((global_activity_counter = global_activity_counter - 1) < 0)
      {
        AL4.AL4_system.check_long_operation();
      }

      // Operations already bound to a function through F_Fun_ are left out of the mixing check on
      // either side of a pair.
      if (!Is_none(((C_E_op)X_Operations.get_obj((int)XJ).Obj).F_Fun_))
      {
        continue;
      }

      XMesto_1_Operator = ((C_E_op)X_Operations.get_obj((int)XJ).Obj).F_Sign;
      XNum_2 = (X_Operations.Count - 1);
      ++XNum_2;
      for (XK = (XJ + 1); XK < XNum_2; ++XK)
      {
        if ((global_activity_counter = global_activity_counter - 1) < 0)
        {
          AL4.AL4_system.check_long_operation();
        }

        if (!Is_none(((C_E_op)X_Operations.get_obj((int)XK).Obj).F_Fun_))
        {
          continue;
        }

        XMesto_2_Operator = ((C_E_op)X_Operations.get_obj((int)XK).Obj).F_Sign;
        if (ArrayContains(new byte[]{6, 7, 8}, XMesto_1_Operator) && ArrayContains(new byte[]{1, 2, 3, 4, 5}, XMesto_2_Operator) || ArrayContains(new byte[]{1, 2, 3, 4, 5}, XMesto_1_Operator) && ArrayContains(new byte[]{6, 7, 8}, XMesto_2_Operator))
        {
          // Only one mixing error is reported. XMixed stops the outer loop as well.
          THIS.Do.M_Err(Localize_str[8 + C_Parser.First_localize_item_C_Parser]);
          XMixed = true;
          break;
        }
      }
    }

    // The reduction loop is capped at the original operation count, and it also stops when the
    // list becomes empty or M_priority returns false.
    XNum = (X_Operations.Count - 1);
    ++XNum;
    for (XJ = 0; XJ < XNum; ++XJ)
    {
      if ((global_activity_counter = global_activity_counter - 1) < 0)
      {
        AL4.AL4_system.check_long_operation();
      }

      if (X_Operations.Count == 0)
      {
        return;
      }

      // XMax_prior starts at 0, so when every priority is 0 or lower, M_priority is called with 0.
      XMax_prior = 0;
      XPriorK = (X_Operations.Count - 1);
      ++XPriorK;
      for (XPriorP_3 = 0; XPriorP_3 < XPriorK; ++XPriorP_3)
      {
        if ((global_activity_counter = global_activity_counter - 1) < 0)
        {
          AL4.AL4_system.check_long_operation();
        }

        if (XMax_prior < ((C_E_op)X_Operations.get_obj((int)XPriorP_3).Obj).F_Priority)
        {
          XMax_prior = ((C_E_op)X_Operations.get_obj((int)XPriorP_3).Obj).F_Priority;
        }
      }

      if (!THIS.Do.M_priority(XMax_prior, X_Operands, X_Operations))
      {
        return;
      }
    }
  }
}
}
