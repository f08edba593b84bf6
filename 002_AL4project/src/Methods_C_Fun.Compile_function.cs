/*
 * Compiles one parsed function. It first checks the final name: a "-" name hands off to native
 * compilation, and an empty name gets a generated one. It then makes itself the compiler's current
 * function and rebuilds the local variable list in this order: result, implicit THIS, parameters,
 * stored parameter. Next it re-parses the body from the saved start position, as an "= expression"
 * assignment to RESULT, as a native code string or as a statement block. It marks the function
 * trivial when no statement does work, then issues warnings and errors for unused or dummy-named
 * locals, an unused THIS, overrides that skip the base call, the header comment layout and
 * indexing. Finally blocks restore the compiler's previous current function and release the
 * temporary hard references.
 */
namespace AL4_project {
public partial class Methods_C_Fun : AL4.Methods_AL4_object {
/// <summary>
/// Shares state with the parser (Line, Pos, Ending_incl) and the compiler (Current_fun,
/// Current_class). Each temporary move of the parser's Line for a message is undone in a finally
/// block, so later diagnostics keep the position they had.
/// </summary>
public virtual void M_compile_function() {
// Receives the compiler's current class below. That class supplies the type of the implicit THIS
// local and generates a final name when the function has none.
AL4.Ref_obj _dollar_AL4_temp1 = C_Type.NoneObj_C_Type.hard_link;
AL4.Ref_obj _dollar_AL4_temp2 = C_Var.NoneObj_C_Var.hard_link;
// Holds the parameter being processed in the parameter loop; it keeps the last one after the loop
// and is released in the outer finally.
AL4.Ref_obj _dollar_AL4_temp3 = C_Var.NoneObj_C_Var.hard_link;
string _dollar_c_expected_name = "";
string _dollar_c_type_name = "";
string _dollar_c_param_name = "";
// Set only on the "= expression" body form. It then suppresses the header comment warning near the
// end.
bool _dollar_c_exact = false;
AL4.Ref_obj _dollar_c_assi = C_Assign.NoneObj_C_Assign.hard_link;
// True only when the body was compiled as a block and modifier bit 2 is set. The direct string
// form leaves it false, so the NATIVE keyword is expected only after a block.
bool _dollar_c_native = false;
long _dollar_c_skip = 0;
AL4.Ref_obj _dollar_c_statement = C_Statement.NoneObj_C_Statement.hard_link;
// Becomes true as soon as a block statement has a Work value from the working group in the scan
// below; if it stays false the function is marked trivial.
bool _dollar_c_instr = false;
AL4.Ref_obj _dollar_c_loc = C_Var.NoneObj_C_Var.hard_link;
string _dollar_c_comment = "";
// Set when the header comment spans more than one line or gets a "==>" continuation line appended;
// it is one of the conditions for the layout warning.
bool _dollar_c_ending_nl = false;
long _dollar_c_i = 0;
string _dollar_c_line = "";
// Set when the comment text ends in a line break before trailing blanks, or does not end with ":".
// Either case cancels the layout warning.
bool _dollar_c_left_margin = false;
// The outer finally releases the hard references held by the temporaries on every exit. The catch
// below handles only OutOfMemoryException.
try { //--try
try {
((C_Fun)THIS.hard_link.Obj.write).F_Fix_last_dest = false;  //:fun.F_Fix_last_dest=false:
// Verbose trace output only; it has no effect on the result.
if (((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj).F_Verbose3) {
AL4.AL4_system.Write("compiling function " + THIS.Do.M_Whole_name() + ", Line_start = " + AL4.AL4_system.Str(((C_Fun)THIS.hard_link.Obj).F_Line_start) + '\r' + '\n');
}//:fun.F_Verbose3:
// Captured once here, before the compiler's current function is switched below.
AL4.AL4_object.Object_assign_hard(ref(_dollar_AL4_temp1), ((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj).F_Current_class.Obj);  //:c="compiler::$Current_class":
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;  //:fun::Parse::Line="Line_start":
int _dollar_AL4_temp4 = -1;
string _dollar_AL4_temp5;
_dollar_AL4_temp5 = ((C_Fun)THIS.hard_link.Obj).F_Final_name;
// Appending '\0' gives even an empty name a character at index 0, so the first-character test
// needs no length check.
char _dollar_AL4_temp24 = (_dollar_AL4_temp5 + '\0')[0];
if (_dollar_AL4_temp24 != '\0')
{
// The cheap first-character test runs before the full comparison. Example: "-" gives 0 and ""
// gives 1, while "abc" leaves -1 and the name is kept.
if ((_dollar_AL4_temp24 == '-') && (_dollar_AL4_temp5 == "-")) _dollar_AL4_temp4 = 0;
}
else
{
if ((_dollar_AL4_temp5 == "")) _dollar_AL4_temp4 = 1;
}
// Case 0 returns before Current_fun is switched, so native functions leave the compiler state
// alone. Case 1 asks the class for a fresh final name built from the function's Names.
switch (_dollar_AL4_temp4) {
case 0:
THIS.Do.M_compile_native_function();  //:this.compile_native_function():
return;
case 1:
((C_Fun)THIS.hard_link.Obj.write).F_Final_name = ((C_Type)(_dollar_AL4_temp1.Obj)).Do.M_Next_final_name(((C_Fun)THIS.hard_link.Obj).F_Names, true);  //:fun::final_name=c::next_final_name(fun::Names,true):
break;
}
AL4.Ref_obj _dollar_AL4_oldref147 = C_Fun.NoneObj_C_Fun.hard_link;
// Saves the compiler's current function. The inner finally puts it back even on the native early
// return or an exception.
AL4.AL4_object.Object_assign_hard(ref(_dollar_AL4_oldref147), ((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj).F_Current_fun.Obj);  //:fun.F_Current_fun=compiler::$Current_fun:
try { 
// Other methods called during this compilation see this function as the compiler's current one.
AL4.AL4_object.Object_assign_hard(ref(((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj.write).F_Current_fun), THIS.hard_link.Obj);  //:compiler::Current_fun=fun:
((C_Fun)THIS.hard_link.Obj).F_Local_var.Clear();  //:fun.F_Local_var.Clear( ):
// The result goes into Local_var first. Its Count_ref is set to 1 so the unused-variable scan
// below never reports it.
if (!(AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result))) {
((C_Fun)THIS.hard_link.Obj.write).F_Local_var.Add(((C_Fun)THIS.hard_link.Obj).F_Result);  //:fun::Local_var::add(fun::$Result):
((C_Var)(((C_Fun)THIS.hard_link.Obj).F_Result.Obj.write)).F_Count_ref = 1;  //:fun::Result::Count_ref=1:
((C_Var)(((C_Fun)THIS.hard_link.Obj).F_Result.Obj.write)).F_Used_for_r = true;  //:fun::Result::Used_for_r=true:
// An else-if chain, so a result raises at most one of these three errors. The ancestor
// compatibility check runs only when an ancestor function exists.
if (((C_Type)(((C_Var)(((C_Fun)THIS.hard_link.Obj).F_Result.Obj)).F_Type_.Obj)).F_Kind == 6 && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2)) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((0) * 0 + (92)) + C_Fun.First_localize_item_C_Fun]);
else if (!(AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Ancestor_)) && !(THIS.Do.M_Variables_compat(((C_Fun)THIS.hard_link.Obj).F_Result,((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Result))) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((0) * 0 + (93)) + C_Fun.First_localize_item_C_Fun]);
else if (((C_Type)(((C_Var)(((C_Fun)THIS.hard_link.Obj).F_Result.Obj)).F_Type_.Obj)).F_Kind != 5 && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(1)) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((0) * 0 + (94)) + C_Fun.First_localize_item_C_Fun]);
}//:fun::Result:
// Unless modifier bit 3 is set, an implicit THIS local is created with the current class as its
// type. It is marked final, constructed, appended to Local_var, and its final name becomes "this"
// through the last list element, which is the one just added.
if (!(((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3))) {
AL4.AL4_object.Object_assign_hard(ref(_dollar_AL4_temp2), C_Var.New().Obj);  //:loc=C_Var::$New:
AL4.AL4_object.Object_assign_weak(ref(((C_Var)(_dollar_AL4_temp2.Obj.write)).F_In_fun_), THIS.hard_link.Obj);  //:loc::In_fun_=this:
((C_Var)(_dollar_AL4_temp2.Obj.write)).F_Names.Add("THIS");  //:loc::Names::add("THIS"):
AL4.AL4_object.Object_assign_weak(ref(((C_Var)(_dollar_AL4_temp2.Obj.write)).F_Type_), _dollar_AL4_temp1.Obj);  //:loc::Type_=c:
((C_Var)(_dollar_AL4_temp2.Obj.write)).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;  //:loc::Line="Line_start":
((C_Var)(_dollar_AL4_temp2.Obj.write)).F_Modifier.set_bool(0, true);  //:loc::Modifier::bset("final"):
((C_Var)(_dollar_AL4_temp2.Obj)).Do.CONSTRUCT();  //:loc:CONSTRUCT:
((C_Fun)THIS.hard_link.Obj.write).F_Local_var.Add(_dollar_AL4_temp2);  //:fun::Local_var::add("loc"):
((C_Var)(((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(((C_Fun)THIS.hard_link.Obj).F_Local_var.Count - (1)).Obj)).Do.M_Set_final_name("this");  //:fun::Local_var::get(fun::Local_var::count-"1")::set_final_name("this"):
}//:fun::Modifiers:
int _dollar_AL4_temp6;
int _dollar_AL4_temp7;
// The count is read once before the loop starts. Each parameter's names go into all_id, and the
// parameter itself goes into Local_var after the result and THIS.
for(_dollar_AL4_temp6 = ((C_Fun)THIS.hard_link.Obj).F_Param.Count,_dollar_AL4_temp7 = 0;_dollar_AL4_temp7 < _dollar_AL4_temp6;++_dollar_AL4_temp7) {
AL4.AL4_object.Object_assign_hard(ref(_dollar_AL4_temp3), ((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(_dollar_AL4_temp7).Obj);  //:this.loc=fun::Param::get(i):
// Each loop pass decrements the shared activity counter. Once it drops below zero,
// check_long_operation is called.
if ((--AL4.AL4_system.global_activity_counter) < 0) AL4.AL4_system.check_long_operation();
int _dollar_AL4_temp8;
int _dollar_AL4_temp9;
for(_dollar_AL4_temp8 = ((C_Var)(_dollar_AL4_temp3.Obj)).F_Names.Count,_dollar_AL4_temp9 = 0;_dollar_AL4_temp9 < _dollar_AL4_temp8;++_dollar_AL4_temp9) {
_dollar_c_param_name = ((C_Var)(_dollar_AL4_temp3.Obj)).F_Names.get_str(_dollar_AL4_temp9);  //:param_name=loc::Names::get(j):
if ((--AL4.AL4_system.global_activity_counter) < 0) AL4.AL4_system.check_long_operation();
((C_Fun)THIS.hard_link.Obj.write).F_all_id.Add(_dollar_c_param_name);  //:fun::all_id::add("param_name"):
}//:fun::Param:
((C_Fun)THIS.hard_link.Obj.write).F_Local_var.Add(_dollar_AL4_temp3);  //:fun::Local_var::add("loc"):
// The same rule as for the result: a kind 6 type together with modifier bit 2 is an error.
if (((C_Type)(((C_Var)(_dollar_AL4_temp3.Obj)).F_Type_.Obj)).F_Kind == 6 && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2)) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((0) * 0 + (95)) + C_Fun.First_localize_item_C_Fun]);
// Parameters that are not arrays become final; array parameters stay writable.
if (!(((C_Var)(_dollar_AL4_temp3.Obj)).F_Is_array)) ((C_Var)(_dollar_AL4_temp3.Obj.write)).F_Modifier.set_bool(0, true);  //:loc::Is_array=="0":loc::Modifier::bset("final"):
// Parameters are matched to the ancestor's parameters by position, using the same index.
if (!(AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Ancestor_)) && !(THIS.Do.M_Variables_compat(_dollar_AL4_temp3,((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Param.get_obj(_dollar_AL4_temp7)))) {
_dollar_c_type_name = ((C_Type)(((C_Var)(_dollar_AL4_temp3.Obj)).F_Type_.Obj)).Do.M_Whole_name();
// Kind 4 type names are prefixed with their base type. Example: base "List" with type "Item" gives
// "List.Item".
if (((C_Type)(((C_Var)(_dollar_AL4_temp3.Obj)).F_Type_.Obj)).F_Kind == 4) _dollar_c_type_name = ((C_Type)(((C_Type)(((C_Var)(_dollar_AL4_temp3.Obj)).F_Type_.Obj)).F_Base_.Obj)).Do.M_Whole_name() + '.' + _dollar_c_type_name;
_dollar_c_expected_name = ((C_Type)(((C_Var)(((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Param.get_obj(_dollar_AL4_temp7).Obj)).F_Type_.Obj)).Do.M_Whole_name();
if (((C_Type)(((C_Var)(((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Param.get_obj(_dollar_AL4_temp7).Obj)).F_Type_.Obj)).F_Kind == 4) _dollar_c_expected_name = ((C_Type)(((C_Type)(((C_Var)(((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Param.get_obj(_dollar_AL4_temp7).Obj)).F_Type_.Obj)).F_Base_.Obj)).Do.M_Whole_name() + '.' + _dollar_c_expected_name;
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((0) * 0 + (96)) + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)(_dollar_AL4_temp3.Obj)).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (97)) + C_Fun.First_localize_item_C_Fun] + " " + _dollar_c_type_name + " (" + C_Type.Names_E_kind_type[(int)(((C_Type)(((C_Var)(_dollar_AL4_temp3.Obj)).F_Type_.Obj)).F_Kind)] + ") " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (98)) + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)(((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Param.get_obj(_dollar_AL4_temp7).Obj)).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (99)) + C_Fun.First_localize_item_C_Fun] + " " + _dollar_c_expected_name + " (" + C_Type.Names_E_kind_type[(int)(((C_Type)(((C_Var)(((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Param.get_obj(_dollar_AL4_temp7).Obj)).F_Type_.Obj)).F_Kind)] + ")");
}
}//:fun::Param::length:
// The stored parameter, when present, is the last local added before the body is parsed.
if (!(AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Stored_param))) ((C_Fun)THIS.hard_link.Obj.write).F_Local_var.Add(((C_Fun)THIS.hard_link.Obj).F_Stored_param);  //:fun.F_Local_var::add(fun::$Stored_param):
if (((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj).F_Verbose3) {
AL4.AL4_system.Write("start compiling " + THIS.Do.M_Whole_name() + ", Line_start=" + AL4.AL4_system.Str(((C_Fun)THIS.hard_link.Obj).F_Line_start) + '\r' + '\n');
}//:fun.F_Verbose3:
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;  //:fun::Parse::Line="Line_start":
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_Pos_start;  //:fun::Parse::Pos="Pos_start":
// A function with a result whose body starts with "=" is compiled as a single assignment of one
// expression to RESULT.
if (!(AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result)) && (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("="))) {
_dollar_c_exact = true;
// The assignment is owned by the function and starts at the function's start position with Work
// none and level zero.
AL4.AL4_object.Object_assign_hard(ref(_dollar_c_assi), C_Assign.New().Owned_by(THIS.hard_link).Obj);  //:c::New=assi:
((C_Assign)(_dollar_c_assi.Obj.write)).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;  //:assi::Line="fun::Parse::Line":
((C_Assign)(_dollar_c_assi.Obj.write)).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_Pos_start;  //:assi::Pos="fun::Pos_start":
AL4.AL4_object.Object_assign_weak(ref(((C_Assign)(_dollar_c_assi.Obj.write)).F_Function_), THIS.hard_link.Obj);  //:assi::Function_=this:
((C_Assign)(_dollar_c_assi.Obj.write)).F_Work = 0;  //:assi::Work="Work_none":
((C_Assign)(_dollar_c_assi.Obj.write)).F_Level = 0;  //:assi::Level=ZERO:
// The destination is a token expression referring to the RESULT variable. The case-sensitive flag
// passed to search_var is the inverse of the parser's Case_insensitive setting.
AL4.AL4_object.Object_assign_hard(ref(((C_Assign)(_dollar_c_assi.Obj.write)).F_Dest), C_Expr.New().Obj);  //:assi::Dest=expr::New:
((C_Expr)(((C_Assign)(_dollar_c_assi.Obj)).F_Dest.Obj.write)).F_Operation = 5;  //:assi::Dest::Operation="expr::Oper_expr_token":
AL4.AL4_object.Object_assign_hard(ref(((C_Expr)(((C_Assign)(_dollar_c_assi.Obj)).F_Dest.Obj.write)).F_Var_arg), THIS.Do.M_Search_var("RESULT",!(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Case_insensitive)).Obj);  //:assi::Dest::Var_arg=this.search_var("\"RESULT\""):
((C_Expr)(((C_Assign)(_dollar_c_assi.Obj)).F_Dest.Obj)).F_Var_arg.Ref_dec_hard();  //:assi::Dest::Var_arg:
((C_Statement)(_dollar_c_assi.Obj)).Do.CONSTRUCT();  //:assi:CONSTRUCT:
((C_Var)(((C_Expr)(((C_Assign)(_dollar_c_assi.Obj)).F_Dest.Obj)).F_Var_arg.Obj.write)).F_Used_for_w = true;  //:assi::Dest::Var_arg::Used_for_w=true:
// The source expression is parsed with the result type's kind as the expected kind.
AL4.AL4_object.Object_assign_hard(ref(((C_Assign)(_dollar_c_assi.Obj.write)).F_Source), C_Expr.M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse,((C_Type)(((C_Var)(((C_Fun)THIS.hard_link.Obj).F_Result.Obj)).F_Type_.Obj)).F_Kind).Obj);  //:assi::Source=expr::Recognize_typed("fun::Parse","fun::$Result::Type_::Kind"):
((C_Assign)(_dollar_c_assi.Obj)).F_Source.Ref_dec_hard();  //:assi::Source:
// At most one of these two errors is reported. The second one checks the source expression's own
// type and operations 5 to 7.
if (((C_Expr)(((C_Assign)(_dollar_c_assi.Obj)).F_Source.Obj)).F_Operation == 8 && ((C_Type)(((C_Var)(((C_Fun)THIS.hard_link.Obj).F_Result.Obj)).F_Type_.Obj)).F_Kind == 5 && (((C_Expr)(((C_Assign)(_dollar_c_assi.Obj)).F_Source.Obj)).Do.M_Type_expr().Obj != ((C_Var)(((C_Fun)THIS.hard_link.Obj).F_Result.Obj)).F_Type_.Obj)) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((0) * 0 + (100)) + C_Fun.First_localize_item_C_Fun]);
else if (((C_Type)(((C_Expr)(((C_Assign)(_dollar_c_assi.Obj)).F_Source.Obj)).Do.M_Type_expr().Obj)).F_Kind == 6 && AL4.AL4_system.ArrayContains(new byte[] {5, 6, 7}, ((C_Expr)(((C_Assign)(_dollar_c_assi.Obj)).F_Source.Obj)).F_Operation)) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((0) * 0 + (101)) + C_Fun.First_localize_item_C_Fun]);
// This check is independent of the chain above, so it can add a second error for the same source.
if (((C_Expr)(((C_Assign)(_dollar_c_assi.Obj)).F_Source.Obj)).F_Operation == 8 && (((C_Type)(((C_Var)(((C_Fun)THIS.hard_link.Obj).F_Result.Obj)).F_Type_.Obj)).F_Kind == 5) && !(((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(1))) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((0) * 0 + (102)) + C_Fun.First_localize_item_C_Fun]);
// Runs before the assignment is appended, so statements extracted from the source land in Block
// ahead of it.
THIS.Do.M_extract_new_operations(((C_Assign)(_dollar_c_assi.Obj)).F_Source,((C_Fun)THIS.hard_link.Obj).F_Block,0);  //:fun:extract_new_operations("assi::Source","fun::Block",ZERO):
((C_Fun)THIS.hard_link.Obj.write).F_Block.Add(_dollar_c_assi);  //:fun::Block::add("assi"):
// When the line ends here, Fin is called; then "." is required to close the function.
if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();  //:fun::Parse:End_of_line:Fin:
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");  //:fun::Parse{"."}:
}
else if (((C_Fun)THIS.hard_link.Obj).F_Line_start > 0) {
if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();  //:fun::Parse:End_of_line:Fin:
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();  //:fun::Parse:Skip_sp:
// The Length guard matters because IndexOf of an empty string returns 0, which would wrongly count
// as a match of '"' or '@'.
if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2) && ((((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()).Length > 0) && (("\"" + "@").IndexOf(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) >= 0)) {
// Scanning the string constant can change Ending_incl, so the flag is saved here and restored in
// the finally block.
bool _dollar_AL4_temp10 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Ending_incl;
try { //--try
((C_Fun)THIS.hard_link.Obj.write).F_Line_native = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;  //:fun.F_Line_native="fun::Parse::Line":
((C_Fun)(THIS.hard_link.Obj.write)).F_Native_code = THIS.Do.M_Scan_string_const(12);  //:fun:F_Native_code:Scan_string_const("string":
} finally {
((C_Parser)(((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write)).F_Ending_incl = _dollar_AL4_temp10;  //:fun::Parse::Ending_incl="_dollar_AL4_temp10":
}}
else {
// Block compilation advances the parser. Line_native then records the line it stops at, where a
// trailing native section would begin.
THIS.Do.M_compile_block(((C_Fun)THIS.hard_link.Obj).F_Block);  //:fun:compile_block("fun::Block"):
((C_Fun)THIS.hard_link.Obj.write).F_Line_native = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
_dollar_c_native = ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2);
}//:F_Native_code:
// After a block under modifier bit 2, the keywords NATIVE and ":" are expected, then the native
// text as a string constant.
if (_dollar_c_native) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("NATIVE");  //:fun::Parse.Wait("NATIVE"):
if (_dollar_c_native) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(":");  //:fun::Parse.Symbol(":"):
if (_dollar_c_native) {
// Uses the same skip value, 12, as the direct string form above.
_dollar_c_skip = 12;
((C_Fun)(THIS.hard_link.Obj.write)).F_Native_code = THIS.Do.M_Scan_string_const(_dollar_c_skip);  //:fun:F_Native_code:Scan_string_const("skip":
}//:F_Native_code:
// Every non-"=" body ends with "." followed by Fin.
if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();  //:fun::Parse:End_of_line:Fin:
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");  //:fun::Parse{"."}:
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();  //:fun::Parse:Fin:
}//:this::Line_start:fun::Parse:End_of_line:
((C_Fun)THIS.hard_link.Obj.write).F_Line_end = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;  //:fun::Line_end="fun::Parse::Line":
// Runs only after every local, including those declared inside the body, is in Local_var.
THIS.Do.M_unique_final_names();  //:fun:unique_final_names:
int _dollar_AL4_temp11;
int _dollar_AL4_temp12;
// Looks for the first statement that does work. The switch sends the listed non-working Work
// values and any unknown value to continue.
for(_dollar_AL4_temp11 = ((C_Fun)THIS.hard_link.Obj).F_Block.Count,_dollar_AL4_temp12 = 0;_dollar_AL4_temp12 < _dollar_AL4_temp11;++_dollar_AL4_temp12) {
AL4.AL4_object.Object_assign_hard(ref(_dollar_c_statement), ((C_Fun)THIS.hard_link.Obj).F_Block.get_obj(_dollar_AL4_temp12).Obj);  //:C_Statement::$result=fun::Block::get(index):
if ((--AL4.AL4_system.global_activity_counter) < 0) AL4.AL4_system.check_long_operation();
switch (((C_Statement)(_dollar_c_statement.Obj)).F_Work) {
case 0:
case 4:
case 5:
case 7:
continue;
case 3:
case 9:
case 10:
case 12:
case 6:
case 1:
case 15:
case 13:
// One working statement is enough; break leaves the switch, the loop keeps running, and the flag
// stays set.
_dollar_c_instr = true;
break;
case 18:
case 2:
case 8:
case 14:
case 17:
case 16:
continue;
default:
continue;
}
}//:fun::Block::length:
// Example: a block holding only statements with Work 0 and 4, or an empty block, makes the
// function trivial.
if (!(_dollar_c_instr)) ((C_Fun)THIS.hard_link.Obj.write).F_Is_trivial = true;  //:fun.F_Is_trivial=true:
// Under modifier bit 2 the class records detection mode 1 and returns. The usage warnings below
// are skipped, and the finally blocks still run.
if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2)) {
((C_Type)(((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj)).F_Current_class.Obj)).Do.M_Detect(1);  //:c::Current_class.Detect("type::E_detect_types_used_funcs"):
return;
}//:this::Modifiers:
int _dollar_AL4_temp13;
int _dollar_AL4_temp14;
// Checks every local, in list order, for being unused, or for being used despite a dummy name.
for(_dollar_AL4_temp13 = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count,_dollar_AL4_temp14 = 0;_dollar_AL4_temp14 < _dollar_AL4_temp13;++_dollar_AL4_temp14) {
AL4.AL4_object.Object_assign_hard(ref(_dollar_c_loc), ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(_dollar_AL4_temp14).Obj);  //:C_Var::$result=fun::Local_var::get(index):
if ((--AL4.AL4_system.global_activity_counter) < 0) AL4.AL4_system.check_long_operation();
// Only unreferenced locals other than THIS qualify. The result starts with Count_ref 1 and is
// skipped unless its count was changed elsewhere.
if (((C_Var)(_dollar_c_loc.Obj)).F_Count_ref == 0 && !("THIS".Equals(((C_Var)(_dollar_c_loc.Obj)).F_Names.get_str(0)))) {
// A name whose upper-cased last alias contains the parser's Dummy_word is deliberately silent. An
// empty Dummy_word disables that exemption.
if ((((((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Dummy_word).Length > 0) && (C_String_functions.M_Upper(((C_Var)(_dollar_c_loc.Obj)).F_Names.get_str((((C_Var)(_dollar_c_loc.Obj)).F_Names.Count) - 1)).IndexOf(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Dummy_word) >= 0))) {
}
else if (!(((C_Var)(_dollar_c_loc.Obj)).F_From_LIKE) && AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Overload_base_)) {
// The first warning form needs all of these: a non-RESULT local, a non-empty body, no debug
// declaration, a name not starting with "_", and an empty syntax name.
if ((!("RESULT".Equals(((C_Var)(_dollar_c_loc.Obj)).F_Names.get_str(0))) && (((C_Fun)THIS.hard_link.Obj).F_Block.Count > 0) && !(((C_Var)(_dollar_c_loc.Obj)).F_Declared_in_debug) && !("_".Equals(AL4.AL4_system.Single_symbol(((C_Var)(_dollar_c_loc.Obj)).F_Names.get_str(0),0))) && "".Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Syntax_name))) {
// Parameters are exempt when the function's lower-case names, merged with spaces, contain "proto".
if (!(((C_Var)(_dollar_c_loc.Obj)).F_Is_param) || C_String_functions.M_Merge1(((C_Fun)THIS.hard_link.Obj).F_Names_low," ").IndexOf("proto") < 0) {
long _dollar_AL4_temp15 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try { //--try
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Var)(_dollar_c_loc.Obj)).F_Line;  //:fun::Parse::Line="loc::Line":
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[(int)((0) * 0 + (103)) + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)(_dollar_c_loc.Obj)).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (104)) + C_Fun.First_localize_item_C_Fun] + " " + ((C_Fun)THIS.hard_link.Obj).F_Names.get_str((((C_Fun)THIS.hard_link.Obj).F_Names.Count) - 1) + " " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (105)) + C_Fun.First_localize_item_C_Fun]);
((C_Var)(_dollar_c_loc.Obj.write)).F_Count_ref = ((C_Var)(_dollar_c_loc.Obj)).F_Count_ref + 1;  //:loc::Count_ref="loc::Count_ref":loc::Count_ref=1:
// The continue still passes through the finally, which restores the parser's line.
continue;
} finally {
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = _dollar_AL4_temp15;  //:fun::Parse::Line="_dollar_AL4_temp15":
}}
}
// Reached when a condition of the first form failed. This second form also stays silent for an
// empty body, a dummy function name, an override, a "_" name, a non-empty syntax name or a proto
// parameter.
if ((((C_Fun)THIS.hard_link.Obj).F_Block.Count == 0) || (((((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Dummy_word).Length > 0) && (C_String_functions.M_Upper(((C_Fun)THIS.hard_link.Obj).F_Names.get_str(((C_Fun)THIS.hard_link.Obj).F_Names.Count - (1))).IndexOf(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Dummy_word) >= 0)) || !(AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Ancestor_)) || "_".Equals(AL4.AL4_system.Single_symbol(((C_Var)(_dollar_c_loc.Obj)).F_Names.get_str(0),0)) || !("".Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Syntax_name)) || (((C_Var)(_dollar_c_loc.Obj)).F_Is_param && C_String_functions.M_Merge1(((C_Fun)THIS.hard_link.Obj).F_Names_low," ").IndexOf("proto") >= 0)) continue;
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(((C_Var)(_dollar_c_loc.Obj)).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (106)) + C_Fun.First_localize_item_C_Fun] + " " + THIS.Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (107)) + C_Fun.First_localize_item_C_Fun]);
continue;
}
}
// Warns when a referenced local that is not a loop variable has a name containing the dummy word.
if (!(((C_Var)(_dollar_c_loc.Obj)).F_Is_loop) && (((C_Var)(_dollar_c_loc.Obj)).F_Count_ref > 0 && ((((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Dummy_word).Length > 0) && (C_String_functions.M_Upper(((C_Var)(_dollar_c_loc.Obj)).F_Names.get_str((((C_Var)(_dollar_c_loc.Obj)).F_Names.Count) - 1)).IndexOf(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Dummy_word) >= 0) && "".Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Syntax_name))) {
long _dollar_AL4_temp16 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try { //--try
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Var)(_dollar_c_loc.Obj)).F_Line;  //:fun::Parse::Line="loc::Line":
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[(int)((0) * 0 + (108)) + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)(_dollar_c_loc.Obj)).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (109)) + C_Fun.First_localize_item_C_Fun] + " " + ((C_Fun)THIS.hard_link.Obj).F_Names.get_str((((C_Fun)THIS.hard_link.Obj).F_Names.Count) - 1) + " " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (110)) + C_Fun.First_localize_item_C_Fun]);
} finally {
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = _dollar_AL4_temp16;  //:fun::Parse::Line="_dollar_AL4_temp16":
}}
}//:fun::Local_var::length:
// Checks whether THIS was declared but never used, outside the class constructor and destructor.
if (!(((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3)) && !(((C_Fun)THIS.hard_link.Obj).F_This_used) && (THIS.hard_link.Obj != (((C_Type)(THIS.Do.M_Class().Obj)).F_Construct.Obj)) && (THIS.hard_link.Obj != (((C_Type)(THIS.Do.M_Class().Obj)).F_Destruct.Obj))) {
// Functions named _Construct or _Destruct, empty bodies, dummy names, overrides and modifier bit 8
// are all exempt.
if (!(("_Construct".Equals(((C_Fun)THIS.hard_link.Obj).F_Names.get_str((((C_Fun)THIS.hard_link.Obj).F_Names.Count) - 1))) || ("_Destruct".Equals(((C_Fun)THIS.hard_link.Obj).F_Names.get_str((((C_Fun)THIS.hard_link.Obj).F_Names.Count) - 1)))) && ((C_Fun)THIS.hard_link.Obj).F_Block.Count > 0 && !(((((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Dummy_word).Length > 0) && (C_String_functions.M_Upper(((C_Fun)THIS.hard_link.Obj).F_Names.get_str((((C_Fun)THIS.hard_link.Obj).F_Names.Count) - 1)).IndexOf(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Dummy_word) >= 0)) && AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Ancestor_) && !(((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(8))) {
// The literal's length is never zero, so only the IndexOf test decides whether "PROTOTYPE" exempts
// the function.
if (!((("PROTOTYPE".Length > 0) && (C_String_functions.M_Upper(((C_Fun)THIS.hard_link.Obj).F_Names.get_str((((C_Fun)THIS.hard_link.Obj).F_Names.Count) - 1)).IndexOf("PROTOTYPE") >= 0)))) {
if ("".Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Syntax_name)) {
long _dollar_AL4_temp17 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try { //--try
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;  //:fun::Parse::Line="Line_start":
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[(int)((0) * 0 + (111)) + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Fun)THIS.hard_link.Obj).F_Names.get_str((((C_Fun)THIS.hard_link.Obj).F_Names.Count) - 1) + " " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (112)) + C_Fun.First_localize_item_C_Fun]);
} finally {
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = _dollar_AL4_temp17;  //:fun::Parse::Line="_dollar_AL4_temp17":
}}
}}
}
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;  //:fun::Parse::Line="Line_start":
// An override without a result that never calls its base, is not the class constructor or
// destructor, and lacks modifier bit 4 may be an error.
if (!(AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Ancestor_)) && AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result) && !(((C_Fun)THIS.hard_link.Obj).F_Calls_base) && !(((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(4)) && (THIS.hard_link.Obj != (((C_Type)(THIS.Do.M_Class().Obj)).F_Construct.Obj)) && (THIS.hard_link.Obj != (((C_Type)(THIS.Do.M_Class().Obj)).F_Destruct.Obj))) {
// Reported only when the ancestor is itself an override or has a body, and lacks modifier bit 5.
if ((!AL4.AL4_system.Is_none(((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Ancestor_) || (((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Block.Count != 0)) && !(((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Modifiers.get_bool(5))) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((0) * 0 + (113)) + C_Fun.First_localize_item_C_Fun] + " " + ((C_Fun)THIS.hard_link.Obj).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (114)) + C_Fun.First_localize_item_C_Fun] + " " + ((C_Type)(((C_Fun)(((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj)).Do.M_Class().Obj)).F_Names.get_str(0) + "." + ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (115)) + C_Fun.First_localize_item_C_Fun]);
}
// The header comment layout is checked only for bodies with more than one statement.
if (C_Fun.M_count_statements(((C_Fun)THIS.hard_link.Obj).F_Block) > 1) {
// The header line text, trimmed on the right, starts the comment text that is checked.
_dollar_c_comment = C_String_functions.M_TrimR(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)(((C_Fun)THIS.hard_link.Obj).F_Header_line)));
// The literal's length is never zero, so this is true exactly when the header text contains a line
// feed.
_dollar_c_ending_nl = ("\n".Length > 0) && !((_dollar_c_comment.IndexOf("\n") < 0));
long _dollar_AL4_temp18 = ((C_Fun)THIS.hard_link.Obj).F_Header_line + 1;
long _dollar_AL4_temp19 = (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count) - 1;
_dollar_AL4_temp19++;
// Scans from the line after the header through the last source line.
for(_dollar_c_i = _dollar_AL4_temp18;_dollar_c_i < _dollar_AL4_temp19;++_dollar_c_i) {
if ((--AL4.AL4_system.global_activity_counter) < 0) AL4.AL4_system.check_long_operation();
_dollar_c_line = C_String_functions.M_Trim(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)_dollar_c_i));
if (!("".Equals(_dollar_c_line))) {
// Only the first non-blank line decides. If it starts with "==>" it is appended after CR LF;
// either way the scan stops.
if (!(C_String_functions.M_Starting(_dollar_c_line,"==>"))) break;
 _dollar_c_comment = _dollar_c_comment + '\r' + '\n' + _dollar_c_line;
_dollar_c_ending_nl = true;
break;
}
}
// Walks backward from the second-to-last character down to index 0, because the lower bound is -1
// and the test is exclusive.
long _dollar_AL4_temp20 = _dollar_c_comment.Length - 2;
long _dollar_AL4_temp21 = 0;
_dollar_AL4_temp21--;
for(_dollar_c_i = _dollar_AL4_temp20;_dollar_c_i > _dollar_AL4_temp21;--_dollar_c_i) {
if ((--AL4.AL4_system.global_activity_counter) < 0) AL4.AL4_system.check_long_operation();
// Example: for "F\n :" the scan starts at index 2, a space, which is skipped; index 1 is '\n', so
// left_margin becomes true.
if (AL4.AL4_system.ArrayContains(new string[] {'\r' + "",'\n' + ""},AL4.AL4_system.Single_symbol(_dollar_c_comment,(int)(_dollar_c_i)))) {
_dollar_c_left_margin = true;
break;
}
else if ((AL4.AL4_system.Single_symbol(_dollar_c_comment,(int)(_dollar_c_i)).Length > 0 && string.Concat(" " + "" + '\t').IndexOf(AL4.AL4_system.Single_symbol(_dollar_c_comment,(int)(_dollar_c_i))) >= 0)) {
// Spaces and tabs are skipped. The Length guard avoids the empty-string IndexOf match.
continue;
}
else {
// Any other character ends the scan and leaves left_margin unchanged.
break;
}
}
// A comment whose trimmed text does not end with ":" always counts as having a left margin.
if (!(C_String_functions.M_Ending(C_String_functions.M_Trim(_dollar_c_comment),":"))) _dollar_c_left_margin = true;
// Example: header "F:" followed by "==> y:" gives "F:\r\n==> y:". The backward scan hits 'y' and
// the text ends with ":", so it warns unless the body is "=" form or modifier bit 2 is set.
if (_dollar_c_ending_nl && !(_dollar_c_exact) && !(_dollar_c_left_margin) && !(((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2))) {
long _dollar_AL4_temp22 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try { //--try
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;  //:fun::Parse::Line="Line_start":
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[(int)((0) * 0 + (116)) + C_Fun.First_localize_item_C_Fun]);
} finally {
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = _dollar_AL4_temp22;  //:fun::Parse::Line="_dollar_AL4_temp22":
}}
}//:fun::Block::length>"1":
// The closing checks report at the function's start line. The parser line is restored afterwards.
long _dollar_AL4_temp23 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try { //--try
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;  //:fun::Parse::Line="Line_start":
// Under modifier bit 1, every assignment to RESULT must be a final one.
if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(1)) THIS.Do.M_check_all_assignments_to_RESULT_are_last();  //:this:check_all_assignments_to_RESULT_are_last:
// Collected indexing warnings are reported in a single message each, with entries joined by
// commas.
if (((C_Fun)THIS.hard_link.Obj).F_Warnings_indexing1.Count > 0) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Index_warn(AL4.AL4_system.Localize_str[(int)((0) * 0 + (117)) + C_Fun.First_localize_item_C_Fun] + ", " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (118)) + C_Fun.First_localize_item_C_Fun] + ":" + C_String_functions.M_Merge1(((C_Fun)THIS.hard_link.Obj).F_Warnings_indexing1,","));
if (((C_Fun)THIS.hard_link.Obj).F_Warnings_indexing2.Count > 0) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Index_warn(AL4.AL4_system.Localize_str[(int)((0) * 0 + (119)) + C_Fun.First_localize_item_C_Fun] + ", " + AL4.AL4_system.Localize_str[(int)((0) * 0 + (120)) + C_Fun.First_localize_item_C_Fun] + ":" + C_String_functions.M_Merge1(((C_Fun)THIS.hard_link.Obj).F_Warnings_indexing2,","));
} finally {
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = _dollar_AL4_temp23;  //:fun::Parse::Line="_dollar_AL4_temp23":
}}
finally { //--finally
// Puts back the current function saved before the switch. This runs on every path after the
// switch, including returns and exceptions.
AL4.AL4_object.Object_assign_hard(ref(((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj.write).F_Current_fun), _dollar_AL4_oldref147.Obj);  //:fun::Parse::Compiler::Current_fun.assign("Current_fun"):
}
}catch(System.OutOfMemoryException _){
// The exception is first passed to Any_exception. It is rethrown only when Recursion_counter is
// above 1; otherwise the method just returns.
AL4.AL4_system.Any_exception(_);
if((AL4.AL4_system.Recursion_counter>1))
throw;
else return;
}
} finally { //--finally
// Releases the hard references taken by the assignments into these temporaries; it runs on every
// exit, including the early returns.
_dollar_AL4_temp1.Ref_dec_hard();
_dollar_AL4_temp2.Ref_dec_hard();
_dollar_AL4_temp3.Ref_dec_hard();
_dollar_c_assi.Ref_dec_hard();
_dollar_c_statement.Ref_dec_hard();
_dollar_c_loc.Ref_dec_hard();
}
}
}
}
