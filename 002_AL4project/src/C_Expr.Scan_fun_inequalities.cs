/*
 * Compiler helpers for expressions: reading which function a call names and what object it is
 * called on, splitting chained comparisons into comparisons joined by AND, deep-copying expression
 * trees, wrapping a value in a call to a Str function, and checking arguments for constness.
 * M_convert_chains_of_inequalities calls M_Duplicate_expr so that the operands shared by two
 * comparisons appear in each, with every copy owned by the current function. Most methods reach
 * the compiler state through the parser object and hold objects through hard links that are
 * released in finally blocks. Each loop decrements the global activity counter and calls
 * check_long_operation once it drops below zero.
 */
using AL4;

namespace AL4_project
{
public partial class C_Expr : AL4.AL4_object
{
/// <summary>
/// Reads a function reference at the parser position in one of three forms and returns the C_Fun
/// found, adding a THIS expression to X_This_v when one applies. In {Name}.F, Name is looked up as
/// a type through the current function's class, and F must be static. In (expr).F, the
/// parenthesised object expression is the THIS value and F is looked up in its type. A bare
/// identifier is looked up in the parser's current class and, for a non-static target, uses the
/// compiler's THIS expression.
/// </summary>
public static AL4.Ref_obj M_Scan_fun(AL4.Ref_obj X_Parse, AL4.ArrayObjHard X_This_v)
{
AL4.Ref_obj R_Result = C_Fun.NoneObj_C_Fun.hard_link, 
L_F = C_Fun.NoneObj_C_Fun.hard_link, 
L_CL = C_Type.NoneObj_C_Type.hard_link, 
L_Start = NoneObj_C_Expr.hard_link;
bool L_Not;
long L_Braces, L_I;
string L_Id = "";
try
{
// L_F is the function being compiled; its F_Count_not counts the "!" markers, and one met while
// the count is already above zero is reported.
AL4.AL4_object.Object_assign_hard(ref L_F, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj);
// The parser's current class is the lookup class for the bare-identifier form; the brace form
// replaces it.
AL4.AL4_object.Object_assign_hard(ref L_CL, ((C_Parser)(X_Parse.Obj)).F_Class_.Obj);
if (((C_Parser)(X_Parse.Obj)).Do.M_Symbol("{"))
{
// The braces stay in the name passed to M_Find_type, so {Foo} is searched as the string "{Foo}",
// not "Foo".
AL4.AL4_object.Object_assign_hard(ref L_CL, ((C_Type)(((C_Fun)(L_F.Obj)).F_Class_.Obj)).Do.M_Find_type(
("{" + ((C_Parser)(X_Parse.Obj)).Do.M_Ident()) + "}").Obj);
// A hard assignment of a returned Ref_obj followed by Ref_dec_hard on the same local is the
// pattern used throughout this file.
L_CL.Ref_dec_hard();
((C_Parser)(X_Parse.Obj)).Do.M_Wait("}");
((C_Parser)(X_Parse.Obj)).Do.M_Wait(".");
// An optional "!" after the dot is counted on the current function rather than stored with the
// result.
L_Not=((C_Parser)(X_Parse.Obj)).Do.M_Symbol("!");
if (L_Not)
{
if (((C_Fun)(L_F.Obj)).F_Count_not>0) ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[15 + First_localize_item_C_Expr]);
((C_Fun)(L_F.Obj.write)).F_Count_not=((C_Fun)(L_F.Obj)).F_Count_not+1;
}
AL4.AL4_object.Object_assign_hard(ref R_Result, ((C_Type)(L_CL.Obj)).Do.M_Find_fun(((C_Parser)(X_Parse.Obj)).Do.M_Ident(), true).Obj);
R_Result.Ref_dec_hard();
// No THIS value is added in this branch, so a function named through a braced type must be static.
if (!((C_Fun)(R_Result.Obj)).F_Modifiers.get_bool(3 /*md_static*/)) ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[16 + First_localize_item_C_Expr]);
return R_Result;
}
else if (((C_Parser)(X_Parse.Obj)).Do.M_Symbol("("))
{
// L_Braces, from M_brackets_to_wait, is how many "]" tokens the loop below requires after the
// expression and before ")".
L_Braces=M_brackets_to_wait(X_Parse);
AL4.AL4_object.Object_assign_hard(ref L_Start, M_Recognize(X_Parse).Obj);
L_Start.Ref_dec_hard();
if (((C_Type)(((C_Expr)(L_Start.Obj)).Do.M_Type_expr().Obj)).F_Kind!= 5 /*TYPE_obj*/)
{
((C_Parser)(X_Parse.Obj)).Do.M_Err("Only expression returning an object can be in parenthesis to specify the THIS value in form " + 
": \\(object).Method\\");
}
for (L_I=1; L_I<=(L_Braces);L_I=L_I+1)
{
if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
((C_Parser)(X_Parse.Obj)).Do.M_Wait("]");
}
((C_Parser)(X_Parse.Obj)).Do.M_Wait(")");
// The parsed expression becomes the THIS value, added before the function name is read.
X_This_v.Add(L_Start);
((C_Parser)(X_Parse.Obj)).Do.M_Wait(".");
L_Not=((C_Parser)(X_Parse.Obj)).Do.M_Symbol("!");
if (L_Not)
{
if (((C_Fun)(L_F.Obj)).F_Count_not>0) ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[17 + First_localize_item_C_Expr]);
((C_Fun)(L_F.Obj.write)).F_Count_not=((C_Fun)(L_F.Obj)).F_Count_not+1;
}
// The function is searched in the type of the THIS expression; unlike the brace form, no static
// check is made.
AL4.AL4_object.Object_assign_hard(ref R_Result, ((C_Type)(((C_Expr)(L_Start.Obj)).Do.M_Type_expr().Obj)).Do.M_Find_fun(((C_Parser)(X_Parse.Obj)).Do.M_Ident(), true).Obj);
R_Result.Ref_dec_hard();
return R_Result;
}
else
{
L_Id=((C_Parser)(X_Parse.Obj)).Do.M_Ident();
AL4.AL4_object.Object_assign_hard(ref R_Result, ((C_Type)(L_CL.Obj)).Do.M_Find_fun(L_Id, true).Obj);
R_Result.Ref_dec_hard();
// A non-static function named bare gets the compiler's current THIS expression; naming one from
// inside a static function is reported.
if (!((C_Fun)(R_Result.Obj)).F_Modifiers.get_bool(3 /*md_static*/))
{
if (((C_Fun)(L_F.Obj)).F_Modifiers.get_bool(3 /*md_static*/)) ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[18 + First_localize_item_C_Expr]);
X_This_v.Add(((C_Compiler)(M_comp(X_Parse).Obj)).F_THIS_expr);
}
return R_Result;
}
}
catch (System.OutOfMemoryException L_E)
{
// Out-of-memory is reported, then rethrown while the global recursion counter is above 1;
// otherwise the None function is returned.
AL4_system.Any_exception(L_E);
/* Raise */ if (AL4_system.Recursion_counter > 1) throw;
/* Return */ return C_Fun.NoneObj_C_Fun.hard_link;
}
finally
{
L_F.Ref_dec_hard();
L_CL.Ref_dec_hard();
L_Start.Ref_dec_hard();
}
}
/// <summary>
/// Rewrites a flat list, where operations[i] sits between operands[i] and operands[i+1], so that
/// chained comparisons become separate comparisons joined by AND. Scanning from the right, each
/// comparison looks left for the nearest comparison or AND/OR; an AND/OR ends the chain, while a
/// comparison duplicates the middle operands and operators and inserts an AND. Example: operands
/// [a,b,c,d] with operations [&lt;,+,&lt;] become [a,b',c',b,c,d] with [&lt;,+,and,+,&lt;], that is
/// a &lt; b'+c' and b+c &lt; d.
/// </summary>
public static void M_convert_chains_of_inequalities(AL4.ArrayObjHard X_operands, AL4.ArrayObjHard X_operations, AL4.Ref_obj X_Parse)
{
// L_2nd1 starts at Count, then holds the index of the left comparison or AND/OR just found, so the
// next rewrite can only start at or left of it; insertions all go to its right, so those indices
// stay valid.
long L_J, L_2nd1, L_2nd2 = 0, L_I;
bool L_Found, L_Logical;
AL4.Ref_obj L_Fun = C_Fun.NoneObj_C_Fun.hard_link, 
L_Ex = C_E_op.NoneObj_C_E_op.hard_link, 
L_Op = C_E_op.NoneObj_C_E_op.hard_link;
AL4.DynAByte L_Greater_ops = new AL4.DynAByte();
AL4.DynAObjHard L_Duplicated_ops = new AL4.DynAObjHard(NoneObj_C_Expr.hard_link);
try
{
L_2nd1=X_operations.Count;
for (L_J = X_operations.Count - 1; L_J>(1 - 1); L_J--){
if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
if ((((int)(L_J)) <= L_2nd1) && (AL4.AL4_system.ArrayContains(new byte[]{ (byte)(11 /*oper_gr*/), (byte)(12 /*oper_ls*/), (byte)(13 /*oper_gr_e*/), (byte)(14 /*oper_ls_e*/), (byte)(15 /*oper_nls*/), (byte)(16 /*oper_ngr*/)
} , ((C_E_op)(X_operations.get_obj((int)(L_J)).Obj)).F_Sign)))
{
L_2nd1=0;
L_Found=false;
L_Logical=false;
// Walks left from the current comparison and stops at the first AND/OR (sign 9 or 10) or
// comparison (11 to 16); L_2nd2 is the first index after a found comparison.
for (L_I = L_J - 1; L_I>(0 - 1); L_I--){
if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
if (AL4.AL4_system.ArrayContains(new byte[]{ (byte)(9 /*oper_and*/), (byte)(10 /*oper_or*/)}, ((C_E_op)(X_operations.get_obj((int)(L_I)).Obj)).F_Sign))
{
L_2nd1=L_I;
L_Logical=true;
break;
} else if (AL4.AL4_system.ArrayContains(new byte[]{ (byte)(11 /*oper_gr*/), (byte)(12 /*oper_ls*/), (byte)(13 /*oper_gr_e*/), (byte)(14 /*oper_ls_e*/), (byte)(15 /*oper_nls*/), (byte)(16 /*oper_ngr*/)}, ((C_E_op)(X_operations.get_obj((int)(L_I)).Obj)).F_Sign))
{
L_2nd2=L_I+1;
L_2nd1=L_I;
L_Found=true;
break;
}
}
if (L_Logical) continue;
// Reaching index 0 without either kind means no earlier comparison remains, so the whole method
// ends rather than only this pass.
if (!L_Found) return;
AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Compiler)(((C_Parser)(X_Parse.Obj)).Do.M_Compiler().Obj)).F_Current_fun.Obj);
// Both helper lists are emptied for each chain link before being refilled.
L_Greater_ops.Delete_range(0, 2147483647);
L_Greater_ops.Clear();
L_Duplicated_ops.Delete_range(0, 2147483647);
L_Duplicated_ops.Clear();
// Collects the operators strictly between the two comparisons, [+] in the example.
for (L_I = L_2nd2; L_I <= (L_J - 1); L_I++){
if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
L_Greater_ops.Add(((C_E_op)(X_operations.get_obj((int)(L_I)).Obj)).F_Sign);
}
// Copies the operands from just after the left comparison through operand L_J, which is the left
// side of the current comparison: b and c in the example.
for (L_I = L_2nd2; L_I <= (L_J); L_I++){
if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
L_Duplicated_ops.Add(M_Duplicate_expr(X_operands.get_obj((int)(L_I)), L_Fun));
}
AL4.AL4_object.Object_assign_hard(ref L_Ex, C_E_op.New().Owned_by(L_Fun).Obj);
((C_E_op)(L_Ex.Obj.write)).F_Sign=9 /*oper_and*/;
// The AND goes at L_2nd2; the operator copies are then inserted one index further each time, ahead
// of it, giving [<,+,and,+,<].
X_operations.Insert((int)(L_2nd2), L_Ex);
for (L_I = 0; L_I <= (L_Greater_ops.Count - 1); L_I++){
if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
AL4.AL4_object.Object_assign_hard(ref L_Op, C_E_op.New().Owned_by(L_Fun).Obj);
((C_E_op)(L_Op.Obj.write)).F_Sign=L_Greater_ops.get_byte(((int)(L_I)));
X_operations.Insert((int)(L_2nd2 + L_I), L_Op);
}
// Inserting the copies at the same start index puts them before the originals, so the left
// comparison uses the copies and the right one keeps the originals.
for (L_I = 0; L_I <= (L_Duplicated_ops.Count - 1); L_I++){
if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
X_operands.Insert((int)(L_2nd2 + L_I), L_Duplicated_ops.get_obj(((int)(L_I))));
}
}
}
}
catch (System.OutOfMemoryException L_E)
{
// Same out-of-memory handling as in M_Scan_fun, ending with a plain return.
AL4_system.Any_exception(L_E);
/* Raise */ if (AL4_system.Recursion_counter > 1) throw;
return;
}
finally
{
L_Fun.Ref_dec_hard();
L_Greater_ops.Clear();
L_Duplicated_ops.Clear();
L_Ex.Ref_dec_hard();
L_Op.Ref_dec_hard();
}
}
/// <summary>
/// Returns a deep copy of X_S owned by X_Curf, or None for a None input. Recursive calls copy the
/// Arg1, Arg2, Arg3, This, Array and Owned sub-expressions and each F_Items_ element. F_Fun_,
/// F_Var_arg and F_Type_obj_ refer to the same objects as in X_S, and the statements of
/// F_Assignments_ and F_Before_assign_ are added to the copy without being copied.
/// </summary>
public static AL4.Ref_obj M_Duplicate_expr(AL4.Ref_obj X_S, AL4.Ref_obj X_Curf)
{
// The depth check runs before the counter is raised and outside the try, so a rejected call skips
// the decrement in finally and its exception reaches the caller's catch.
if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
AL4.AL4_system.Recursion_counter++;
AL4.Ref_obj R_Result = NoneObj_C_Expr.hard_link, 
L_I = NoneObj_C_Expr.hard_link, 
L_A = NoneObj_C_Expr.hard_link, 
L_Ss = C_Statement.NoneObj_C_Statement.hard_link;
int L_Count, L_Count_2, L_I_2, L_I_3; 
try
{
if (AL4.AL4_system.Is_none(X_S)) return NoneObj_C_Expr.hard_link;
AL4.AL4_object.Object_assign_hard(ref L_A, New().Owned_by(X_Curf).Obj);
((C_Expr)(L_A.Obj.write)).F_Operation=((C_Expr)(X_S.Obj)).F_Operation;
((C_Expr)(L_A.Obj.write)).F_Sign=((C_Expr)(X_S.Obj)).F_Sign;
AL4.AL4_object.Object_assign_hard(ref R_Result, L_A.Obj);
// Child links are weak: each recursive result is assigned weakly and then Ref_dec_weak is called
// on the field.
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(R_Result.Obj.write)).F_Arg1_, M_Duplicate_expr(((C_Expr)(X_S.Obj)).F_Arg1_, X_Curf).Obj);
((C_Expr)(R_Result.Obj)).F_Arg1_.Ref_dec_weak();
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(R_Result.Obj.write)).F_Arg2_, M_Duplicate_expr(((C_Expr)(X_S.Obj)).F_Arg2_, X_Curf).Obj);
((C_Expr)(R_Result.Obj)).F_Arg2_.Ref_dec_weak();
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(R_Result.Obj.write)).F_Arg3_, M_Duplicate_expr(((C_Expr)(X_S.Obj)).F_Arg3_, X_Curf).Obj);
((C_Expr)(R_Result.Obj)).F_Arg3_.Ref_dec_weak();
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(R_Result.Obj.write)).F_This_, M_Duplicate_expr(((C_Expr)(X_S.Obj)).F_This_, X_Curf).Obj);
((C_Expr)(R_Result.Obj)).F_This_.Ref_dec_weak();
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(R_Result.Obj.write)).F_Array_, M_Duplicate_expr(((C_Expr)(X_S.Obj)).F_Array_, X_Curf).Obj);
((C_Expr)(R_Result.Obj)).F_Array_.Ref_dec_weak();
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(R_Result.Obj.write)).F_Owned_, M_Duplicate_expr(((C_Expr)(X_S.Obj)).F_Owned_, X_Curf).Obj);
((C_Expr)(R_Result.Obj)).F_Owned_.Ref_dec_weak();
// These three links are shared with X_S, not duplicated.
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(R_Result.Obj.write)).F_Fun_, ((C_Expr)(X_S.Obj)).F_Fun_.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(R_Result.Obj.write)).F_Var_arg, ((C_Expr)(X_S.Obj)).F_Var_arg.Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(R_Result.Obj.write)).F_Type_obj_, ((C_Expr)(X_S.Obj)).F_Type_obj_.Obj);
((C_Expr)(R_Result.Obj.write)).F_Is_star_operation=((C_Expr)(X_S.Obj)).F_Is_star_operation;
((C_Expr)(R_Result.Obj.write)).F_Is_param=((C_Expr)(X_S.Obj)).F_Is_param;
((C_Expr)(R_Result.Obj.write)).F_Is_const=((C_Expr)(X_S.Obj)).F_Is_const;
L_Count=((C_Expr)(X_S.Obj)).F_Items_.Count;
for (L_I_2 = 0; L_I_2 <= (L_Count - 1); L_I_2++){
AL4.AL4_object.Object_assign_hard(ref L_I, ((C_Expr)(X_S.Obj)).F_Items_.get_obj(((int)(L_I_2))).Obj);
if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
// L_I first holds the original item and is then replaced by its copy before being added.
AL4.AL4_object.Object_assign_hard(ref L_I, M_Duplicate_expr(L_I, X_Curf).Obj);
L_I.Ref_dec_hard();
((C_Expr)(R_Result.Obj.write)).F_Items_.Add(L_I);
}
L_Count_2=((C_Expr)(X_S.Obj)).F_Assignments_.Count;
for (L_I_3 = 0; L_I_3 <= (L_Count_2 - 1); L_I_3++){
// Statements are added by reference, so the copy and X_S hold the same statement objects.
AL4.AL4_object.Object_assign_hard(ref L_Ss, ((C_Expr)(X_S.Obj)).F_Assignments_.get_obj(((int)(L_I_3))).Obj);
if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
((C_Expr)(R_Result.Obj.write)).F_Assignments_.Add(L_Ss);
}
L_Count_2=((C_Expr)(X_S.Obj)).F_Before_assign_.Count;
for (L_I_3 = 0; L_I_3 <= (L_Count_2 - 1); L_I_3++){
AL4.AL4_object.Object_assign_hard(ref L_Ss, ((C_Expr)(X_S.Obj)).F_Before_assign_.get_obj(((int)(L_I_3))).Obj);
if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
((C_Expr)(R_Result.Obj.write)).F_Before_assign_.Add(L_Ss);
}
return R_Result;
}
catch (System.OutOfMemoryException L_E)
{
AL4_system.Any_exception(L_E);
/* Raise */ if (AL4_system.Recursion_counter > 1) throw;
/* Return */ return NoneObj_C_Expr.hard_link;
}
catch (AL4.TooDeepRecursionException L_E)
{
// Too-deep recursion is rethrown while the global counter is above 1, so it unwinds the copy, and
// only a call that sees the counter at 1 or below returns None.
AL4_system.Any_exception(L_E);
/* Raise */ if (AL4_system.Recursion_counter > 1) throw;
/* Return */ return NoneObj_C_Expr.hard_link;
}
finally
{
// Balances the increment made before the try.
AL4_system.Recursion_counter--;
L_A.Ref_dec_hard();
L_I.Ref_dec_hard();
L_Ss.Ref_dec_hard();
}
}
/// <summary>
/// Returns X_E wrapped in a call to a function named Str, or X_E itself when no candidate fits.
/// Candidates are tried in order: one found through the expression's type (objects) or its
/// F_In_class_ (arrays), one in the current class, a built-in SYSFUN for str, real, bool and enum
/// kinds, then M_Find_fun in the current class.
/// </summary>
public static AL4.Ref_obj M_apply_S(AL4.Ref_obj X_E, AL4.Ref_obj X_Parse)
{
AL4.Ref_obj R_Result = NoneObj_C_Expr.hard_link;
byte L_Kind;
AL4.Ref_obj L_Fun = C_Fun.NoneObj_C_Fun.hard_link, 
L_Ex = NoneObj_C_Expr.hard_link;
bool L_Suppress;
try
{
L_Kind=((C_Type)(((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj)).F_Kind;
if (L_Kind==5 /*TYPE_obj*/)
{
// Searches that may fail run with F_Suppress_err set; finally restores the saved value even if the
// search throws.
L_Suppress=((C_Compiler)(M_comp(X_Parse).Obj)).F_Suppress_err;
try
{
((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Suppress_err=true;
AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Type)(((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj)).Do.M_Search_fun("Str", 6, true).Obj);
L_Fun.Ref_dec_hard();
}
finally
{
((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Suppress_err=L_Suppress;
}
if (AL4.AL4_system.Is_none(L_Fun))
{
// This second search runs without suppression; if the expression's type does not descend from the
// found function's first parameter type, X_E is returned at once and the later fallbacks are
// skipped.
AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Type)(((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj)).Do.M_Search_fun("Str", 12, true).Obj);
L_Fun.Ref_dec_hard();
if (!((C_Type)(((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj)).Do.M_Is_descend(((C_Var)(((C_Fun)(L_Fun.Obj)).F_Param.get_obj(0).Obj)).F_Type_, ((C_Parser)(X_Parse.Obj)).Do.M_Compiler()))
{
AL4.AL4_object.Object_assign_hard(ref L_Fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
AL4.AL4_object.Object_assign_hard(ref R_Result, X_E.Obj);
return R_Result;
}
}
}
else if (L_Kind==6 /*TYPE_array*/)
{
AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Type)(((C_Type)(((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj)).F_In_class_.Obj)).Do.M_Search_fun_by_param("Str", ((C_Expr)(X_E.Obj)).Do.M_Type_expr()).Obj);
L_Fun.Ref_dec_hard();
if (AL4.AL4_system.Is_none(L_Fun))
{
L_Suppress=((C_Compiler)(M_comp(X_Parse).Obj)).F_Suppress_err;
try
{
((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Suppress_err=true;
AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Type)(((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj)).Do.M_Search_fun("Str", 12, true).Obj);
L_Fun.Ref_dec_hard();
}
finally
{
((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Suppress_err=L_Suppress;
}
}
// An array candidate must take exactly the expression's type object as its first parameter.
if (((C_Var)(((C_Fun)(L_Fun.Obj)).F_Param.get_obj(0).Obj)).F_Type_.Obj != ((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj)
{
AL4.AL4_object.Object_assign_hard(ref L_Fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
}
}
if (AL4.AL4_system.Is_none(L_Fun))
{
L_Suppress=((C_Compiler)(M_comp(X_Parse).Obj)).F_Suppress_err;
try
{
((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Suppress_err=true;
AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Type)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj)).Do.M_Search_fun("Str", 12, true).Obj);
L_Fun.Ref_dec_hard();
}
finally
{
((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Suppress_err=L_Suppress;
}
// A current-class Str is kept only if its first parameter has the same kind as the expression and,
// for arrays, the same type object.
if (((C_Type)(((C_Var)(((C_Fun)(L_Fun.Obj)).F_Param.get_obj(0).Obj)).F_Type_.Obj)).F_Kind!=L_Kind)
{
AL4.AL4_object.Object_assign_hard(ref L_Fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
}
else if (L_Kind==6 /*TYPE_array*/)
{
if (((C_Var)(((C_Fun)(L_Fun.Obj)).F_Param.get_obj(0).Obj)).F_Type_.Obj != ((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj)
{
AL4.AL4_object.Object_assign_hard(ref L_Fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
}
}
}
if (AL4.AL4_system.Is_none(L_Fun))
{
// Kinds 1 and 4 (str, enum) share F_SYSFUN_Str, 2 gets F_SYSFUN_RealStr and 0 F_SYSFUN_BoolStr;
// objects, arrays and other kinds get none.
switch (L_Kind)
{
case 5:
case 6:
break;
case 1 /*TYPE_str*/:
AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Compiler)(M_comp(X_Parse).Obj)).F_SYSFUN_Str.Obj);
break;
case 2 /*TYPE_real*/:
AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Compiler)(M_comp(X_Parse).Obj)).F_SYSFUN_RealStr.Obj);
break;
case 0 /*TYPE_bool*/:
AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Compiler)(M_comp(X_Parse).Obj)).F_SYSFUN_BoolStr.Obj);
break;
case 4 /*TYPE_enum*/:
AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Compiler)(M_comp(X_Parse).Obj)).F_SYSFUN_Str.Obj);
break;
}
}
if (AL4.AL4_system.Is_none(L_Fun))
{
L_Suppress=((C_Compiler)(M_comp(X_Parse).Obj)).F_Suppress_err;
try
{
((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Suppress_err=true;
// The last try uses M_Find_fun instead of M_Search_fun and checks only array type identity.
AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Type)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj)).Do.M_Find_fun("Str", true).Obj);
L_Fun.Ref_dec_hard();
}
finally
{
((C_Compiler)(M_comp(X_Parse).Obj.write)).F_Suppress_err=L_Suppress;
}
if (L_Kind==6 /*TYPE_array*/)
{
if (((C_Var)(((C_Fun)(L_Fun.Obj)).F_Param.get_obj(0).Obj)).F_Type_.Obj != ((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj)
{
AL4.AL4_object.Object_assign_hard(ref L_Fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
}
}
}
if (AL4.AL4_system.Is_none(L_Fun))
{
AL4.AL4_object.Object_assign_hard(ref R_Result, X_E.Obj);
return R_Result;
}
// The call node has operation 2 (exp_Fun_call), a weak link to the chosen function and X_E as its
// only item, and is registered in the current function's F_All_expr.
AL4.AL4_object.Object_assign_hard(ref L_Ex, New().Obj);
((C_Expr)(L_Ex.Obj.write)).F_Operation=2 /*exp_Fun_call*/;
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(L_Ex.Obj.write)).F_Fun_, L_Fun.Obj);
((C_Expr)(L_Ex.Obj.write)).F_Items_.Add(X_E);
((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(L_Ex);
AL4.AL4_object.Object_assign_hard(ref R_Result, L_Ex.Obj);
return R_Result;
}
catch (System.OutOfMemoryException L_E)
{
AL4_system.Any_exception(L_E);
/* Raise */ if (AL4_system.Recursion_counter > 1) throw;
/* Return */ return NoneObj_C_Expr.hard_link;
}
finally
{
L_Fun.Ref_dec_hard();
L_Ex.Ref_dec_hard();
}
}
/// <summary>
/// Returns true when M_Is_constant_expr holds for every expression in X_Arg and false at the first
/// that fails; an empty list gives true.
/// </summary>
public static bool M_all_arguments_const(AL4.ArrayObjHard X_Arg)
{
bool R_Result = false;
AL4.Ref_obj L_E = NoneObj_C_Expr.hard_link;
int L_Count, L_I;
try
{
L_Count=X_Arg.Count;
for (L_I = 0; L_I <= (L_Count - 1); L_I++){
AL4.AL4_object.Object_assign_hard(ref L_E, X_Arg.get_obj(((int)(L_I))).Obj);
if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
if (!((C_Expr)(L_E.Obj)).Do.M_Is_constant_expr())
{
/* Return */ return R_Result;
}}
R_Result=true;
return R_Result;
}
finally
{
L_E.Ref_dec_hard();
}
}
/// <summary>
/// Delegates to M_obtain_operand1 and returns its result after the usual hard-assign and decrement
/// pair.
/// </summary>
public static AL4.Ref_obj M_Obtain_operand(AL4.Ref_obj X_Parse)
{
AL4.Ref_obj R_Result = NoneObj_C_Expr.hard_link;
AL4.AL4_object.Object_assign_hard(ref R_Result, M_obtain_operand1(X_Parse).Obj);
R_Result.Ref_dec_hard();
return R_Result;
}
}
}
