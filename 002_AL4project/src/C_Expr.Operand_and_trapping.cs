/*
 * Parses a primary operand for the expression compiler and may wrap it in a call to a variable's
 * read-trap function. M_obtain_operand1 handles either a leading-dot continuation of the current
 * function's last argument or a plain operand. Its result always passes through
 * M_may_be_trapping_scalar, which hands index-style expressions (operation 6) to
 * M_may_be_trapping_array. The trap wrapping happens only when the compiler is debugging or in
 * test mode. All methods reach the compiler through M_comp.
 */
using AL4;
namespace AL4_project {
public partial class C_Expr : AL4_object {
public static Ref_obj M_obtain_operand1(Ref_obj X_Parse) {
//all_control_regs
if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException();}
AL4_system.Recursion_counter++; //dec is within finally;
Ref_obj Result = NoneObj_C_Expr.hard_link;
long Start_pos = 0;
Ref_obj Prev_arg = C_Fun.NoneObj_C_Fun.hard_link;
string Fun_name = "";
Ref_obj Type_ = C_Type.NoneObj_C_Type.hard_link;
Ref_obj Field_ = C_Var.NoneObj_C_Var.hard_link;
Ref_obj Ex_ = NoneObj_C_Expr.hard_link;
Ref_obj Fun = C_Fun.NoneObj_C_Fun.hard_link;
// Every Object_assign_hard of a call result is followed by Ref_dec_hard on the same local, and the
// finally releases every local once more, so all locals must start as hard links to the None
// objects.
try {
// Saved so the parser can rewind and re-read the whole dotted chain once a function is found.
Start_pos = ((C_Parser)X_Parse.Obj).F_Pos;
if (((C_Parser)X_Parse.Obj).Do.M_Symbol(".")) {
// A leading "." continues from the last argument recorded on the function being compiled, not from
// a freshly parsed operand.
Object_assign_hard(ref Prev_arg, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj);
if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[19 + First_localize_item_C_Expr]);
return Result;
}
if (AL4_system.Is_none(((C_Fun)Prev_arg.Obj).F_Last_arg)) {
((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[20 + First_localize_item_C_Expr]);
return Result;
}
Fun_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
// The field or function name is looked up on the static type of that last argument.
Object_assign_hard(ref Type_, ((C_Expr)((C_Fun)Prev_arg.Obj).F_Last_arg.Obj).Do.M_Type_expr().Obj);
Type_.Ref_dec_hard();
Object_assign_hard(ref Field_, ((C_Type)Type_.Obj).Do.M_Search_field(Fun_name).Obj);
Field_.Ref_dec_hard();
if (!AL4_system.Is_none(Field_)) {
	Object_assign_hard(ref Ex_, New().Obj);
	((C_Expr)Ex_.Obj.write).F_Operation = 7;//left_field
	Object_assign_weak(ref ((C_Expr)Ex_.Obj.write).F_Arg1_, ((C_Fun)Prev_arg.Obj).F_Last_arg.Obj);
	Object_assign_hard(ref ((C_Expr)Ex_.Obj.write).F_Var_arg, Field_.Obj);
}
else {
// Fallback order: a function on the type, then an array function if the argument is an array,
// otherwise a scalar function, then a class function.
Object_assign_hard(ref Fun, ((C_Type)Type_.Obj).Do.M_Search_fun(Fun_name, 6, true).Obj);
Fun.Ref_dec_hard();
if (AL4_system.Is_none(Fun) && ((C_Expr)((C_Fun)Prev_arg.Obj).F_Last_arg.Obj).Do.M_Is_array()) {
	Object_assign_hard(ref Fun, M_array_function(((C_Fun)Prev_arg.Obj).F_Last_arg, X_Parse, Fun_name).Obj);
	Fun.Ref_dec_hard();
	// Reference comparison against the compiler's Delete and Remove system functions marks the
	// current function as deleting an object.
	if ((object)Fun.Obj == (object)((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Delete.Obj || (object)Fun.Obj == (object)((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Remove.Obj) {
		((C_Fun)Prev_arg.Obj.write).F_Is_deleting_obj = true;
	}
}
else if (AL4_system.Is_none(Fun)) {
	Object_assign_hard(ref Fun, M_scalar_function(((C_Fun)Prev_arg.Obj).F_Last_arg, X_Parse, Fun_name).Obj);
	Fun.Ref_dec_hard();
}
// Only for types whose kind is not 5: the current class is searched, and the match is kept only if
// its first parameter has exactly this type.
if (AL4_system.Is_none(Fun) && ((C_Type)Type_.Obj).F_Kind != 5) {
	Object_assign_hard(ref Fun, ((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Search_fun(Fun_name, 13, true).Obj);
	Fun.Ref_dec_hard();
	if ((object)((C_Var)((C_Fun)Fun.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj != (object)Type_.Obj) {
		Object_assign_hard(ref Fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
	}
}
// When a function matched, the parser is rewound to Start_pos and M_chain_field_or_fun re-parses
// the chain from the last argument. This result skips the trapping step.
if (!AL4_system.Is_none(Fun)) {
	((C_Parser)X_Parse.Obj.write).F_Pos = Start_pos;
	Object_assign_hard(ref Result, M_chain_field_or_fun(((C_Fun)Prev_arg.Obj).F_Last_arg, X_Parse).Obj);
	Result.Ref_dec_hard();
	return Result;
}
}
// The error is reported only when neither a field nor a function matched. Ex_ then stays None, and
// the None expression still goes through trapping.
if (AL4_system.Is_none(Ex_)) {
	((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[21 + First_localize_item_C_Expr] + ": " + Fun_name);
}
}
else { Object_assign_hard(ref Ex_, M_obtain_operand_in_c(X_Parse, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_class).Obj);
Ex_.Ref_dec_hard(); }
Object_assign_hard(ref Result, M_may_be_trapping_scalar(Ex_, X_Parse).Obj);
Result.Ref_dec_hard();
return Result;
} catch (TooDeepRecursionException exc) {
// Rethrows while outer levels of this recursion exist. Only the outermost level swallows the error
// and returns None.
AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw; return NoneObj_C_Expr.hard_link;
} finally{
//all_control_regs
AL4_system.Recursion_counter--;
Prev_arg.Ref_dec_hard();
Type_.Ref_dec_hard();
Field_.Ref_dec_hard();
Ex_.Ref_dec_hard();
Fun.Ref_dec_hard();
}
}
/// <summary>
/// Returns X_Ex unchanged unless every condition below holds. Otherwise it returns a new call
/// expression (operation 2) to the variable's read-trap function.
/// </summary>
public static Ref_obj M_may_be_trapping_scalar(Ref_obj X_Ex, Ref_obj X_Parse) {
Ref_obj Result = NoneObj_C_Expr.hard_link;
Ref_obj Arg_copy = NoneObj_C_Expr.hard_link;
Ref_obj This_ = NoneObj_C_Expr.hard_link;
try {Object_assign_hard(ref Result, X_Ex.Obj);
//21:
if (((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Modifiers.get_bool(19))//one_thread_only;
{ Result = Result;
// Inside a one_thread_only function no read is trapped, and the check below is skipped.
goto enough; }
//3:
if (((C_Expr)X_Ex.Obj).F_Operation == 2 && ((C_Fun)((C_Expr)X_Ex.Obj).F_Fun_.Obj).F_Modifiers.get_bool(19))//one_thread_only;
{ ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[22 + First_localize_item_C_Expr] + ": " + ((C_Fun)((C_Expr)X_Ex.Obj).F_Fun_.Obj).Do.M_Whole_name()); }
//9:
if (((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Left_side == true)//19: На левой стороне;
{ Result = Result;
goto enough; }
//15:
if (!((C_Compiler)M_comp(X_Parse).Obj).F_Debugging && !((C_Compiler)M_comp(X_Parse).Obj).F_TEST_value)//if not debug it even no trapping
{ Result = Result;
goto enough; }
if (((C_Expr)Result.Obj).F_Operation == 6)
{//6:
Object_assign_hard(ref Result, M_may_be_trapping_array(Result, X_Parse).Obj);
Result.Ref_dec_hard();
Result = Result;
goto enough; }
// Only operations 7 (field access) and 5 can refer to a trappable scalar variable; array variables
// are excluded next.
if (!AL4_system.ArrayContains(new byte[]{ 7, 5 }, ((C_Expr)Result.Obj).F_Operation))
{ Result = Result;
goto enough; }
if (((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj).F_Is_array == true)
{ Result = Result;
goto enough; }
//18:трапоопределяемый
if (!((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj).F_Modifier.get_bool(2))//trappable;
{ Result = Result;
goto enough; }
// The debug/test condition repeats the earlier check at this point, so only the missing Trap_read_
// can still exit here.
if (AL4_system.Is_none(((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj).F_Trap_read_) || (!((C_Compiler)M_comp(X_Parse).Obj).F_Debugging && !((C_Compiler)M_comp(X_Parse).Obj).F_TEST_value))//if not debug it even no trapping//ещё есть 21...це;
{ Result = Result;
goto enough; }
//21:
if (((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Modifiers.get_bool(19))//one_thread_only;
{ Result = Result;
goto enough; }
// The original expression is kept so the new call can point back to it through
// F_Original_variable_expr_.
Object_assign_hard(ref Arg_copy, Result.Obj);
// For a field access the trap's receiver is the owner expression (F_Arg1_); otherwise it is the
// variable expression's own F_This_.
if (((C_Expr)Result.Obj).F_Operation == 7)
{ Object_assign_hard(ref This_, ((C_Expr)Arg_copy.Obj).F_Arg1_.Obj); }
else
{ Object_assign_hard(ref This_, ((C_Expr)Arg_copy.Obj).F_This_.Obj); }
Object_assign_hard(ref Result, New().Obj);
((C_Expr)Result.Obj.write).F_Operation = 2;
Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_, ((C_Var)((C_Expr)Arg_copy.Obj).F_Var_arg.Obj).F_Trap_read_.Obj);
Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_This_, This_.Obj);
Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Original_variable_expr_, Arg_copy.Obj);
((C_Fun)((C_Var)((C_Expr)Arg_copy.Obj).F_Var_arg.Obj).F_Trap_read_.Obj.write).F_Usage_count = ((C_Fun)((C_Var)((C_Expr)Arg_copy.Obj).F_Var_arg.Obj).F_Trap_read_.Obj).F_Usage_count + 1;
enough: ;
return Result;
} finally{
//all_control_regs
Arg_copy.Ref_dec_hard();
This_.Ref_dec_hard();
}
}
/// <summary>
/// Works like the scalar version, but checks the variable inside F_Arg1_ and passes F_Arg2_ as the
/// trap call's single item.
/// </summary>
public static Ref_obj M_may_be_trapping_array(Ref_obj X_Ex, Ref_obj X_Parse) {
Ref_obj Result = NoneObj_C_Expr.hard_link;
Ref_obj Prev_result = NoneObj_C_Expr.hard_link;
try {Object_assign_hard(ref Result, X_Ex.Obj);
//21:
if (((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Modifiers.get_bool(19))//one_thread_only;
{ Result = Result;
goto enough; }
if (!AL4_system.ArrayContains(new byte[]{ 7, 5 }, ((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Operation))
{ Result = Result;
goto enough; }
if (!((C_Var)((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Modifier.get_bool(2))//trappable;
{ Result = Result;
goto enough; }
if (AL4_system.Is_none(((C_Var)((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_read_) || (!((C_Compiler)M_comp(X_Parse).Obj).F_Debugging && !((C_Compiler)M_comp(X_Parse).Obj).F_TEST_value))//if not debug it even no trapping//ещё есть 21...це;
{ Result = Result;
goto enough; }
if (((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Operation == 7)
{ Object_assign_hard(ref Prev_result, ((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Arg1_.Obj); }
else
{ Object_assign_hard(ref Prev_result, ((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_This_.Obj); }
Object_assign_hard(ref Result, New().Obj);
((C_Expr)Result.Obj.write).F_Operation = 2;
Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_, ((C_Var)((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_read_.Obj);
Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_This_, Prev_result.Obj);
((C_Expr)Result.Obj.write).F_Items_.Add(((C_Expr)X_Ex.Obj).F_Arg2_);
Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Original_variable_expr_, X_Ex.Obj);
((C_Fun)((C_Var)((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_read_.Obj.write).F_Usage_count = ((C_Fun)((C_Var)((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_read_.Obj).F_Usage_count + 1;
enough: ;
return Result;
} catch (System.OutOfMemoryException exc) {
// Returns None through enough_1 only at the outermost recursion level; otherwise the out-of-memory
// error propagates.
AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw; Result = NoneObj_C_Expr.hard_link; goto enough_1;
} finally{
//all_control_regs
Prev_result.Ref_dec_hard();
}
enough_1: ;
return Result;
}
public static Ref_obj M_comp(Ref_obj X_P) {
Ref_obj Result = C_Compiler.NoneObj_C_Compiler.hard_link;
{Object_assign_hard(ref Result, AL4_system.As_obj(((C_Parser)X_P.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj);
return Result; }
}
public static long M_brackets_to_wait(Ref_obj X_Parse) {
long Result = 0; long I = 0;
{((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
// Counting applies only right after an opening "("; otherwise the result is 0.
if (!"(".Equals(((C_Parser)X_Parse.Obj).Do.M_Prev_char())) { Result = Result;
goto enough_1; }
if (((C_Parser)X_Parse.Obj).Do.M_Symbol("["))
{{
// Counts consecutive "[" symbols, capped at 100000. For "([[x", the first "[" is matched above,
// then I=1 matches the second and I=2 finds none, so the result is 2. The activity counter lets
// long loops trigger check_long_operation.
long loop_to = 100000; for (I = 1; I <= loop_to; I ++) { if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
Result = I;
if (!((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) { Result = Result;
goto enough_2; }
}} enough_2: ;
}
enough_1: ;
return Result;
}
}
}
}
