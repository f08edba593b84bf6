/*
 * Builds binary-operator expression nodes for the compiler and checks whether the types on either
 * side of a binary operator, an assignment or an append fit together, reporting problems through
 * M_err, M_warn or the parser's M_Err. It also compiles chains of "<<" output items and ">>" input
 * items into C_Assign statements added to a block, and passes control to M_compile_input or
 * M_compile_return when ">>" or "==>" follows. M_Check_compat is the core expression-level test:
 * M_Assign_check_compat, M_Append_check_compat and M_Variables_compat all call it. Several methods
 * move the parser's F_Pos to the right operand's position so that M_Next20 quotes the source text
 * there, and restore it in a finally block.
 */
namespace AL4_project {


public partial class Methods_C_Fun : global::AL4.Methods_AL4_object


{

/// <summary>
/// Creates a C_Expr with F_Operation 1 and F_Sign X_B, weakly linked to both operands and typed by
/// the left operand, then applies a per-sign rule to set X_compat and sometimes the result type.
/// For signs 1 to 4 with an operand of kind 5 or 6, a matching operator function turns the node
/// into a call. The node is returned even when an error was reported; only an out-of-memory failure
/// at the outermost recursion level returns the None expression.
/// </summary>
public virtual global::AL4.Ref_obj M_binary(global::AL4.Ref_obj X_L, byte X_B, global::AL4.Ref_obj X_R) /* .M_binary */
{
global::AL4.Ref_obj X_Op = C_Expr.NoneObj_C_Expr.hard_link;
bool X_compat = default(bool);
global::AL4.Ref_obj X_T1 = C_Type.NoneObj_C_Type.hard_link;
global::AL4.Ref_obj X_T2 = C_Type.NoneObj_C_Type.hard_link;
byte X_k1 = default(byte);
byte X_k2 = default(byte);
global::AL4.Ref_obj X_Fun = C_Fun.NoneObj_C_Fun.hard_link;
bool X_array = default(bool);
global::AL4.Ref_obj Result = default(global::AL4.Ref_obj);
try {
    global::AL4.AL4_object.Object_assign_hard(ref X_Op, C_Expr.New().Obj);
    ((C_Expr)X_Op.Obj.write).F_Operation = 1;
    ((C_Expr)X_Op.Obj.write).F_Sign = X_B;
    global::AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Arg1_, X_L.Obj);
    global::AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Arg2_, X_R.Obj);
    global::AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Type_obj_, ((C_Expr)X_L.Obj).Do.M_Type_expr().Obj);
    ((C_Expr)X_Op.Obj).F_Type_obj_.Ref_dec_weak();
    ((C_Expr)X_Op.Obj).Do.M_Copy_location(X_L);
    // An array operand on either side is reported here, but building and type checking still
    // continue.
    X_array = ((C_Expr)X_L.Obj).Do.M_Is_array();
    X_array = X_array || ((C_Expr)X_R.Obj).Do.M_Is_array();
    if (X_array) {
        THIS.Do.M_err(global::AL4.AL4_system.Localize_str[347 + C_Fun.First_localize_item_C_Fun]);
    }
    global::AL4.AL4_object.Object_assign_hard(ref X_T1, ((C_Expr)X_L.Obj).Do.M_Type_expr().Obj);
    X_T1.Ref_dec_hard();
    global::AL4.AL4_object.Object_assign_hard(ref X_T2, ((C_Expr)X_R.Obj).Do.M_Type_expr().Obj);
    X_T2.Ref_dec_hard();
    X_k1 = ((C_Type)X_T1.Obj).F_Kind;
    X_k2 = ((C_Type)X_T2.Obj).F_Kind;
    // Any sign value not listed below leaves X_compat false, so the incompatibility error at the
    // end is always raised for it.
    switch (X_B) {
      case 1:
      case 2:
      case 3:
      case 4:
        // With kind 5 or 6 on either side, only a user operator can apply; the numeric rule after
        // this block is never reached for such operands.
        if (global::AL4.AL4_system.ArrayContains(new byte[] {5, 6}, X_k1) || global::AL4.AL4_system.ArrayContains(new byte[] {5, 6}, X_k2)) {
            global::AL4.AL4_object.Object_assign_hard(ref X_Fun, THIS.Do.M_Search_operator(X_B, X_L, X_R).Obj);
            X_Fun.Ref_dec_hard();
            // No operator found: the break leaves X_compat false, so, for example, a kind-5 left
            // operand with a kind-1 right operand gets the incompatibility error.
            if (global::AL4.AL4_system.Is_none(X_Fun)) {
                break;
            }
            ((C_Fun)X_Fun.Obj.write).F_Count_ref = ((C_Fun)X_Fun.Obj).F_Count_ref + 1;
            ((C_Fun)X_Fun.Obj.write).F_Usage_count = ((C_Fun)X_Fun.Obj).F_Usage_count + 1;
            ((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj).Do.M_Calls_fun(X_Fun);
            ((C_Expr)X_Op.Obj.write).F_Operation = 2;
            // The node becomes a call (F_Operation 2) whose items are the left and right operands,
            // in that order.
            global::AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Fun_, X_Fun.Obj);
            ((C_Expr)X_Op.Obj.write).F_Items_.Add(X_L);
            ((C_Expr)X_Op.Obj.write).F_Items_.Add(X_R);
            X_compat = true;
            break;
        }
        // Both kinds must be 1 or 2. If the left type has kind 1, the node takes the right type:
        // left kind 1 and right kind 2 gives a kind-2 result, while left kind 2 and right kind 1
        // keeps the left type.
        X_compat = global::AL4.AL4_system.ArrayContains(new byte[] {1, 2}, X_k1) && global::AL4.AL4_system.ArrayContains(new byte[] {1, 2}, X_k2);
        if (((C_Type)((C_Expr)X_Op.Obj).F_Type_obj_.Obj).F_Kind == 1) {
            global::AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Type_obj_, X_T2.Obj);
        }
        break;
      case 5:
        // Sign 5 accepts only two kind-1 operands and keeps the left type.
        X_compat = X_k1 == 1 && X_k2 == 1;
        break;
      case 6:
      case 7:
      case 8:
        // Same operand rule as sign 5, but it also calls M_Detect(3) on the current class.
        X_compat = X_k1 == 1 && X_k2 == 1;
        ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Detect(3);
        break;
      case 9:
      case 10:
        // Signs 9 and 10 need two kind-0 operands and always produce the compiler's F_TYPE_BOOL.
        X_compat = X_k1 == 0 && X_k2 == 0;
        global::AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Type_obj_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_BOOL.Obj);
        break;
      case 11:
      case 14:
        // Accepted when both kinds are 1 or 2, when both sides have the same type object, or when
        // both are kind 5 and either type descends from the other. The && binds tighter, so the
        // descent test applies only to the kind-5 pair.
        X_compat = global::AL4.AL4_system.ArrayContains(new byte[] {1, 2}, X_k1) && global::AL4.AL4_system.ArrayContains(new byte[] {1, 2}, X_k2);
        X_compat = X_compat || X_T1.Obj == X_T2.Obj;
        X_compat = X_compat || (X_k1 == 5 && X_k2 == 5) && (((C_Type)X_T1.Obj).Do.M_Is_descend(X_T2, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)) || ((C_Type)X_T2.Obj).Do.M_Is_descend(X_T1, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)));
        global::AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Type_obj_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_BOOL.Obj);
        break;
      case 12:
      case 13:
      case 15:
      case 16:
        // Accepted for two kinds from 1 and 2, or for equal kinds that are both 0 or both 3.
        X_compat = global::AL4.AL4_system.ArrayContains(new byte[] {1, 2}, X_k1) && global::AL4.AL4_system.ArrayContains(new byte[] {1, 2}, X_k2);
        X_compat = X_compat || (X_k1 == X_k2 && global::AL4.AL4_system.ArrayContains(new byte[] {0, 3}, X_k1));
        global::AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Type_obj_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_BOOL.Obj);
        break;
      case 17:
      case 18:
        // Needs two kind-5 types related by descent in either direction, or the same type object.
        // Then either both kinds must be 3 or the right operand must be an array, and the left
        // operand must not be an array.
        X_compat = X_k1 == 5 && X_k2 == 5 && (((C_Type)X_T1.Obj).Do.M_Is_descend(X_T2, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)) || ((C_Type)X_T2.Obj).Do.M_Is_descend(X_T1, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)));
        X_compat = X_compat || X_T1.Obj == X_T2.Obj;
        X_compat = X_compat && (X_k1 == X_k2 && X_k1 == 3 || ((C_Expr)X_R.Obj).Do.M_Is_array());
        X_compat = X_compat && !((C_Expr)X_L.Obj).Do.M_Is_array();
        global::AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Type_obj_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_BOOL.Obj);
        break;
      case 19:
      case 20:
        // Needs kind 3 on both sides, with neither side an array. The result type is bool.
        X_compat = X_k1 == X_k2 && X_k1 == 3;
        X_compat = X_compat && !((C_Expr)X_R.Obj).Do.M_Is_array();
        X_compat = X_compat && !((C_Expr)X_L.Obj).Do.M_Is_array();
        global::AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Type_obj_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_BOOL.Obj);
        break;
      case 21:
        // Needs kind 3 on both sides and keeps the left type as the result type.
        X_compat = X_k1 == X_k2 && X_k1 == 3;
        break;
    }
    if (!X_compat) {
        // The operator's name is taken from C_Expr.Names_E_bin, indexed by the sign value.
        THIS.Do.M_err(global::AL4.AL4_system.Localize_str[348 + C_Fun.First_localize_item_C_Fun] + " " + C_Expr.Names_E_bin[(int)X_B]);
    }
    Result = X_Op;
}
catch (global::System.OutOfMemoryException Ex) {
    global::AL4.AL4_system.Any_exception(Ex);
    // Inside nested recursion the exception is rethrown so that an outer level handles it.
    if (global::AL4.AL4_system.Recursion_counter > 1) {
        throw;
    }
    Result = C_Expr.NoneObj_C_Expr.hard_link;
}
finally {
    // Releases the hard links held on the operand types and on any found operator function.
    X_T1.Ref_dec_hard();
    X_T2.Ref_dec_hard();
    X_Fun.Ref_dec_hard();
}
return Result;
}

/// <summary>
/// Does nothing while F_Dummy_compile is set. Otherwise it checks the right expression against the
/// left, reports one incompatibility error, and returns after it. When the types fit, it goes on to
/// a fixed-ness warning and to array-shape errors.
/// </summary>
public virtual void M_Assign_check_compat(global::AL4.Ref_obj X_L, global::AL4.Ref_obj X_Right) /* .M_Assign_check_compat */
{
global::AL4.Ref_obj X_R = C_Expr.NoneObj_C_Expr.hard_link;
try {
    if (((C_Fun)THIS.hard_link.Obj).F_Dummy_compile) {
        return;
    }
    global::AL4.AL4_object.Object_assign_hard(ref X_R, X_Right.Obj);
    // When the right side is a call to a function whose modifier bit 19 is set, the check uses
    // that call's original variable expression instead.
    if (((C_Expr)X_R.Obj).F_Operation == 2 && ((C_Fun)((C_Expr)X_R.Obj).F_Fun_.Obj).F_Modifiers.get_bool(19)) {
        global::AL4.AL4_object.Object_assign_hard(ref X_R, ((C_Expr)X_R.Obj).F_Original_variable_expr_.Obj);
    }
    // The parser position is moved to the right expression so that M_Next20 quotes its source
    // text, and the finally block puts it back.
    long Old_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
    try {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Expr)X_R.Obj).F_At_pos;
        if (!THIS.Do.M_Check_compat(X_L, X_R)) {
            // A left side with F_Operation 5 and no variable gets its own message; every other
            // mismatch names both kinds and complex type names, left first.
            if (((C_Expr)X_L.Obj).F_Operation == 5 && global::AL4.AL4_system.Is_none(((C_Expr)X_L.Obj).F_Var_arg)) {
                THIS.Do.M_err(global::AL4.AL4_system.Localize_str[349 + C_Fun.First_localize_item_C_Fun]);
        		return;
            }
            THIS.Do.M_err(global::AL4.AL4_system.Localize_str[350 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20() + " (" + global::AL4.AL4_system.Localize_str[351 + C_Fun.First_localize_item_C_Fun] + C_Type.Names_E_kind_type[(int)((C_Type)((C_Expr)X_L.Obj).Do.M_Type_expr().Obj).F_Kind] + C_Fun.M_complex_type_name(((C_Expr)X_L.Obj).Do.M_Type_expr()) + global::AL4.AL4_system.Localize_str[352 + C_Fun.First_localize_item_C_Fun] + " " + C_Type.Names_E_kind_type[(int)((C_Type)((C_Expr)X_R.Obj).Do.M_Type_expr().Obj).F_Kind] + C_Fun.M_complex_type_name(((C_Expr)X_R.Obj).Do.M_Type_expr()) + ")");
    		return;
        }
        // Assigning a value that is not fixed to a fixed target is only a warning, not an error.
        if (((C_Expr)X_L.Obj).Do.M_Is_fixed() && !((C_Expr)X_R.Obj).Do.M_Is_fixed()) {
            THIS.Do.M_warn(global::AL4.AL4_system.Localize_str[353 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
        }
        // Array-to-scalar and scalar-to-array assignments are both errors, checked separately so
        // that each direction gets its own message.
        if (((C_Expr)X_L.Obj).Do.M_Is_array() && !((C_Expr)X_R.Obj).Do.M_Is_array()) {
            THIS.Do.M_err(global::AL4.AL4_system.Localize_str[354 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
        }
        if (!((C_Expr)X_L.Obj).Do.M_Is_array() && ((C_Expr)X_R.Obj).Do.M_Is_array()) {
            THIS.Do.M_err(global::AL4.AL4_system.Localize_str[355 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
        }
    }
    finally {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = Old_pos;
    }
}
finally {
    X_R.Ref_dec_hard();
}
}

/// <summary>
/// Works like the assignment check for an append with operator text X_Op. After a type mismatch it
/// returns at once; otherwise it reports an array on the right side. The left side's array-ness is
/// not checked here.
/// </summary>
public virtual void M_Append_check_compat(global::AL4.Ref_obj X_L, global::AL4.Ref_obj X_R, string X_Op) /* .M_Append_check_compat */
{
long Old_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
try {
    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Expr)X_R.Obj).F_At_pos;
    if (!THIS.Do.M_Check_compat(X_L, X_R)) {
        THIS.Do.M_err("Source and destination types of the append operation " + X_Op + global::AL4.AL4_system.Localize_str[356 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
        return;
    }
    if (((C_Expr)X_R.Obj).Do.M_Is_array()) {
        THIS.Do.M_err(global::AL4.AL4_system.Localize_str[357 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
    }
}
finally {
    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = Old_pos;
}
}

/// <summary>
/// Decides from the types of both expressions whether the right value fits the left target. When
/// both are arrays and the left kind is not 5, only the kinds are compared. Otherwise the rule
/// depends on the right type's kind, and any kind not listed yields false.
/// </summary>
public virtual bool M_Check_compat(global::AL4.Ref_obj X_L, global::AL4.Ref_obj X_R) /* .M_Check_compat */
{
bool Result = default(bool);
global::AL4.Ref_obj X_T1 = C_Type.NoneObj_C_Type.hard_link;
global::AL4.Ref_obj X_T2 = C_Type.NoneObj_C_Type.hard_link;
bool X_array = default(bool);
try {
    global::AL4.AL4_object.Object_assign_hard(ref X_T1, ((C_Expr)X_L.Obj).Do.M_Type_expr().Obj);
    X_T1.Ref_dec_hard();
    global::AL4.AL4_object.Object_assign_hard(ref X_T2, ((C_Expr)X_R.Obj).Do.M_Type_expr().Obj);
    X_T2.Ref_dec_hard();
    // With two arrays of kind 5 the flag is false, so they fall through to the descent rule in the
    // switch below.
    X_array = ((C_Expr)X_L.Obj).Do.M_Is_array();
    X_array = X_array && ((C_Expr)X_R.Obj).Do.M_Is_array();
    X_array = X_array && !(((C_Type)X_T1.Obj).F_Kind == 5);
    if (X_array) {
        Result = ((C_Type)X_T1.Obj).F_Kind == ((C_Type)X_T2.Obj).F_Kind;
        return Result;
    }
    switch (((C_Type)X_T2.Obj).F_Kind) {
      case 0:
      case 2:
      case 3:
        // Kinds 0, 2 and 3 need the very same type object, unless the left variable is the
        // compiler's F_NONE_c object.
        Result = X_T1.Obj == X_T2.Obj;
        Result = Result || ((C_Expr)X_L.Obj).F_Var_arg.Obj == ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj;
        break;
      case 1:
        // A right side of kind 1 fits a left of kind 1 or 2. The reverse, kind 2 into kind 1,
        // falls into the previous case and needs identical types.
        Result = global::AL4.AL4_system.ArrayContains(new byte[] {1, 2}, ((C_Type)X_T1.Obj).F_Kind);
        break;
      case 4:
      case 6:
        // Kinds 4 and 6 match structurally: same kind, equal first two entries of F_Names, and the
        // same F_Base_ object.
        Result = ((C_Type)X_T1.Obj).F_Kind == ((C_Type)X_T2.Obj).F_Kind;
        Result = Result && ((C_Type)X_T2.Obj).F_Names.get_str(0).Equals(((C_Type)X_T1.Obj).F_Names.get_str(0));
        Result = Result && ((C_Type)X_T2.Obj).F_Names.get_str(1).Equals(((C_Type)X_T1.Obj).F_Names.get_str(1));
        Result = Result && ((C_Type)X_T1.Obj).F_Base_.Obj == ((C_Type)X_T2.Obj).F_Base_.Obj;
        break;
      case 5:
        // The right type must descend from the left type, or either side's variable must be
        // F_NONE_c.
        Result = ((C_Type)X_T2.Obj).Do.M_Is_descend(X_T1, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse));
        Result = Result || ((C_Expr)X_L.Obj).F_Var_arg.Obj == ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj;
        Result = Result || ((C_Expr)X_R.Obj).F_Var_arg.Obj == ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj;
        break;
    }
}
finally {
    X_T1.Ref_dec_hard();
    X_T2.Ref_dec_hard();
}
return Result;
}

/// <summary>
/// Compares two type objects directly with the rules of M_Check_compat, but without the array
/// shortcut or the F_NONE_c exception. Kinds 4 and 6 here need identical objects rather than
/// matching names and base.
/// </summary>
public virtual bool M_Check_types_compat(global::AL4.Ref_obj X_L, global::AL4.Ref_obj X_R) /* .M_Check_types_compat */
{
bool Result = default(bool);
switch (((C_Type)X_R.Obj).F_Kind) {
  case 0:
  case 2:
  case 3:
  case 4:
    Result = X_L.Obj == X_R.Obj;
    break;
  case 1:
    Result = global::AL4.AL4_system.ArrayContains(new byte[] {1, 2}, ((C_Type)X_L.Obj).F_Kind);
    break;
  case 6:
    Result = X_L.Obj == X_R.Obj;
    break;
  case 5:
    Result = ((C_Type)X_R.Obj).Do.M_Is_descend(X_L, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse));
    break;
}
return Result;
}

/// <summary>
/// Lets M_Check_compat, which expects expressions, compare two variables. Each variable is wrapped
/// in a temporary F_Operation 5 expression, and the finally block releases both wrappers after the
/// return value is computed.
/// </summary>
public virtual bool M_Variables_compat(global::AL4.Ref_obj X_L, global::AL4.Ref_obj X_R) /* .M_Variables_compat */
{
bool Result = default(bool);
global::AL4.Ref_obj X_LL = C_Expr.NoneObj_C_Expr.hard_link;
global::AL4.Ref_obj X_RR = C_Expr.NoneObj_C_Expr.hard_link;
try {
    global::AL4.AL4_object.Object_assign_hard(ref X_LL, C_Expr.New().Obj);
    ((C_Expr)X_LL.Obj.write).F_Operation = 5;
    global::AL4.AL4_object.Object_assign_hard(ref ((C_Expr)X_LL.Obj.write).F_Var_arg, X_L.Obj);
    global::AL4.AL4_object.Object_assign_hard(ref X_RR, C_Expr.New().Obj);
    ((C_Expr)X_RR.Obj.write).F_Operation = 5;
    global::AL4.AL4_object.Object_assign_hard(ref ((C_Expr)X_RR.Obj.write).F_Var_arg, X_R.Obj);
    Result = THIS.Do.M_Check_compat(X_LL, X_RR);
    return Result;
}
finally {
    X_LL.Ref_dec_hard();
    X_RR.Ref_dec_hard();
}
}

/// <summary>
/// Parses the output items of an output statement. Each pass of the loop handles one "&lt;&lt;"
/// item, and the loop bound is the count of parser positions from the current one up to M_Last
/// inclusive. When X_Skip_f is true, the first item is parsed without matching "&lt;&lt;" here.
/// </summary>
public virtual void M_compile_output(global::AL4.ArrayObjHard X_Block, bool X_Skip_f) /* .M_compile_output */
{
bool X_not_first_chain = default(bool);
long i = default(long);
long i_end = default(long);
global::AL4.Ref_obj X_P = C_Assign.NoneObj_C_Assign.hard_link;
long X_old_symbol_pos = default(long);
try {
    X_not_first_chain = X_Skip_f;
    long f1_begin = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
    long f1_end = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
    f1_end++;
    for (i = f1_begin; i < f1_end; i+= 1) {
        // Each pass lowers the global activity counter, and at zero it triggers the periodic
        // long-operation check.
        if (--global::AL4.AL4_system.global_activity_counter < 0) {
            global::AL4.AL4_system.check_long_operation();
        }
        if (X_not_first_chain || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("<<")) {
            X_not_first_chain = false;
            // F_Compiling_output is set true only while the item expression is parsed and built,
            // and the finally block restores the earlier value.
            bool Old_Compiling_output = ((C_Fun)THIS.hard_link.Obj).F_Compiling_output;
            try {
                ((C_Fun)THIS.hard_link.Obj.write).F_Compiling_output = true;
                global::AL4.AL4_object.Object_assign_hard(ref X_P, C_Assign.New().Obj);
                ((C_Assign)X_P.Obj.write).F_Work = 2;
                ((C_Assign)X_P.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                ((C_Assign)X_P.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
                global::AL4.AL4_object.Object_assign_weak(ref ((C_Assign)X_P.Obj.write).F_Function_, THIS.hard_link.Obj);
                ((C_Assign)X_P.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                ((C_Statement)X_P.Obj).Do.CONSTRUCT();
                // The source is parsed with M_Recognize_typed(…, 3). Its new-operations are
                // extracted into the block before the assignment is added, so they come before it.
                global::AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_P.Obj.write).F_Source, C_Expr.M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse, 3).Obj);
                ((C_Assign)X_P.Obj).F_Source.Ref_dec_hard();
                THIS.Do.M_extract_new_operations(((C_Assign)X_P.Obj).F_Source, X_Block, 0);
                X_Block.Add(X_P);
                // An output item whose type kind is not 3 is reported through the parser.
                if (((C_Type)((C_Expr)((C_Assign)X_P.Obj).F_Source.Obj).Do.M_Type_expr().Obj).F_Kind != 3) {
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(global::AL4.AL4_system.Localize_str[358 + C_Fun.First_localize_item_C_Fun]);
                }
        		// Leaving through continue still runs the finally block, so the flag is restored
        		// before the next item.
        		continue;
            }
            finally {
                ((C_Fun)THIS.hard_link.Obj.write).F_Compiling_output = Old_Compiling_output;
            }
        }
        // A following ">>" switches the same statement to input compiling; M_compile_input then
        // matches ">>" itself with M_Symbol.
        if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(">>")) {
            THIS.Do.M_compile_input(X_Block);
            return;
        }
        X_old_symbol_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        // The position saved before "==>" is passed on to M_compile_return; anything else ends the
        // output chain.
        if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==>")) {
            break;
        }
        THIS.Do.M_compile_return(X_Block, X_old_symbol_pos);
        return;
    }
}
catch (global::System.OutOfMemoryException Ex) {
    global::AL4.AL4_system.Any_exception(Ex);
    if (global::AL4.AL4_system.Recursion_counter > 1) {
        throw;
    }
}
finally {
    X_P.Ref_dec_hard();
}
}

/// <summary>
/// Parses a chain of "&gt;&gt;" input items, each becoming a C_Assign with F_Work 3 whose F_Pos is
/// the position before its "&gt;&gt;". The statement is added to the block before its destination
/// is parsed, and a "&gt;&gt;" at the end of the expression leaves it with no destination.
/// </summary>
public virtual void M_compile_input(global::AL4.ArrayObjHard X_Block) /* .M_compile_input */
{
long i = default(long);
long X_old_pos = default(long);
long X_old_symbol_pos = default(long);
global::AL4.Ref_obj X_P = C_Assign.NoneObj_C_Assign.hard_link;
try {
    long f1_begin = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
    long f1_end = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
    f1_end++;
    for (i = f1_begin; i < f1_end; i+= 1) {
        if (--global::AL4.AL4_system.global_activity_counter < 0) {
            global::AL4.AL4_system.check_long_operation();
        }
        X_old_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(">>")) {
            // The position just after ">>" matched is kept so that a bad destination is reported
            // there, not after it.
            X_old_symbol_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
            global::AL4.AL4_object.Object_assign_hard(ref X_P, C_Assign.New().Obj);
            ((C_Assign)X_P.Obj.write).F_Work = 3;
            global::AL4.AL4_object.Object_assign_weak(ref ((C_Assign)X_P.Obj.write).F_Function_, THIS.hard_link.Obj);
            ((C_Assign)X_P.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            ((C_Assign)X_P.Obj.write).F_Pos = X_old_pos;
            ((C_Assign)X_P.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
            ((C_Statement)X_P.Obj).Do.CONSTRUCT();
            X_Block.Add(X_P);
            if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_expr()) {
                // The words STRING and STR declare a fresh variable of the compiler's F_TYPE_STR
                // type as the destination.
                if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("STRING") || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("STR")) {
                    global::AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_P.Obj.write).F_Dest, THIS.Do.M_new_var(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_STR).Obj);
                    ((C_Assign)X_P.Obj).F_Dest.Ref_dec_hard();
                    THIS.Do.M_array_can_not_be_input(((C_Assign)X_P.Obj).F_Dest);
                }
                else {
                    global::AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_P.Obj.write).F_Dest, C_Expr.M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse, 3).Obj);
                    ((C_Assign)X_P.Obj).F_Dest.Ref_dec_hard();
                }
                // A destination is accepted only when its F_Operation is 5, 6 or 7 and it is not
                // an array. Otherwise the parser is moved back to the saved position to report it,
                // then restored.
                if (!global::AL4.AL4_system.ArrayContains(new byte[] {5, 6, 7}, ((C_Expr)((C_Assign)X_P.Obj).F_Dest.Obj).F_Operation) || ((C_Expr)((C_Assign)X_P.Obj).F_Dest.Obj).Do.M_Is_array()) {
                    long X_old_symbol_pos2 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                    try {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = X_old_symbol_pos;
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(global::AL4.AL4_system.Localize_str[359 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                    }
                    finally {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = X_old_symbol_pos2;
                    }
                }
            }
    		continue;
        }
        X_old_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        // After the input items, "==>" passes the position before it to M_compile_return; any
        // other text ends the loop.
        if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==>")) {
            break;
        }
        THIS.Do.M_compile_return(X_Block, X_old_pos);
        return;
    }
}
catch (global::System.OutOfMemoryException Ex) {
    global::AL4.AL4_system.Any_exception(Ex);
    if (global::AL4.AL4_system.Recursion_counter > 1) {
        throw;
    }
}
finally {
    X_P.Ref_dec_hard();
}
}

/// <summary>
/// Reports through the parser when an input destination is an array; it is called for the string
/// variable created after STRING or STR.
/// </summary>
public virtual void M_array_can_not_be_input(global::AL4.Ref_obj X_Dest) /* .M_array_can_not_be_input */
{
if (((C_Expr)X_Dest.Obj).Do.M_Is_array()) {
    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(global::AL4.AL4_system.Localize_str[360 + C_Fun.First_localize_item_C_Fun]);
}
}
}
}
