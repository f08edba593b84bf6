/*
 * Turns parsed blocks and expressions into Pascal-style target text. M_generate_block indents and
 * passes each statement to M_statement_gen, M_gen_expr dispatches on an expression's operation
 * code, and M_gen_binary renders operators by recursing into M_gen_expr for their operands. Output
 * lines accumulate in the generator's F_im list. The shared generator fields F_spaces, F_close_br,
 * F_level_expr, F_generating_bitwise_op and F_debug_gen are saved and restored around the work
 * that changes them. M_gen_expr also moves an expression's pending F_Before_assign_ assignments in
 * front of the current statement, using F_line_current_statement as the index where that
 * statement's lines begin.
 */
using System;
using AL4;
using AL4_project;

namespace AL4_project {
public
partial class Methods_C_Generator : Methods_AL4_object {

/// <summary>
/// Emits a separator comment carrying the source text of X_A. Unless F_FINAL_CODE is set, it also
/// emits a per-line hit counter with an empty breakpoint body and a guarded WriteLn that prints the
/// class and method name, dash padding and the text.
/// </summary>
public virtual
void M_gen_comment_block(AL4.Ref_obj X_A) {
string calc = "";
AL4.Ref_obj i__Fun = C_Fun.NoneObj_C_Fun.hard_link;
string item__name = "";
long spcnt = 0L;

try {
try {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add((((C_Generator)THIS.hard_link.Obj).F_spaces + (@"//-----------------------" + " ")) + ((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Str_c);
if (((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE) {return ;}
// The counter name comes from the assignment's source line, so the incr and test that follow refer
// to a counter named CNT_ plus that result.
calc = THIS.Do.M_make_cnt(((C_Assign)X_A.Obj).F_Line);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    incr(CNT_" + calc + ");");
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    if CNT_" + calc + " = 0 then");
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    begin nop := 0; end;");
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + @"if (Level_trace_blocks > 0) and ");
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + @"(Get_SP_fun < Level_trace_blocks) then");
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "   WriteLn('");
// The current function is held by a counted reference, so the finally block must release it with
// Ref_dec_hard.
AL4.AL4_object.Object_assign_hard(ref i__Fun, ((C_Generator)THIS.hard_link.Obj).F_current_generated_fun.Obj);
item__name = ((C_Type)((C_Fun)i__Fun.Obj).Do.M_Class().Obj).F_Names.get_str(0) + "." + ((C_Fun)i__Fun.Obj).F_Names.get_str(0);
// Pads the trace line to about 80 columns. For example, an item name of 15 characters and a text
// of 20 give 80 - 15 - 20 - 2 = 43 dashes.
spcnt = 80 - (item__name.Length) - ((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Str_c.Length - 2;
// Long names or texts would make the count zero or negative, so at least three dashes are always
// written.
if (spcnt < 3) { spcnt = 3; }
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + item__name + " " + C_String_functions.M_Repeat("-", (int)spcnt) + " ");
// Together with the next line, this turns each single quote into two so the text stays a valid
// quoted literal inside WriteLn('...').
calc = C_String_functions.M_Replace_all(((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Str_c, "'", "\u0001");
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + C_String_functions.M_Replace_all(calc, "\u0001", "''"));
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "');");
} catch (System.OutOfMemoryException _aex_e) {
// An out-of-memory error is reported, then rethrown when this call is nested inside other counted
// calls. At the outermost level it is dropped, leaving whatever lines were already added.
AL4.AL4_system.Any_exception(_aex_e);
if (AL4.AL4_system.Recursion_counter > 1) { throw; }
return;
}
} finally {
i__Fun.Ref_dec_hard();
}
}
/// <summary>
/// Generates each statement of X_Block four spaces deeper than the surrounding code. The inner
/// finally puts F_spaces back even if a statement throws, so later output keeps its indentation.
/// </summary>
public virtual
void M_generate_block(AL4.ArrayObjHard X_Block) {
AL4.Ref_obj i__Statement = C_Statement.NoneObj_C_Statement.hard_link;

try {
string old__spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces;

try {
((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4L);
for (int j__3LL = X_Block.Count, i__idx = 0; i__idx < j__3LL; i__idx++) {
AL4.AL4_object.Object_assign_hard(ref i__Statement, X_Block.get_obj(i__idx).Obj);
// The shared activity counter is decremented on each iteration and triggers check_long_operation
// once it goes negative. The same pattern appears in every loop below.
if (--AL4.AL4_system.global_activity_counter < 0) {
AL4.AL4_system.check_long_operation();}

THIS.Do.M_statement_gen(i__Statement);
}
} finally {
((C_Generator)THIS.hard_link.Obj.write).F_spaces = old__spaces;
}
} finally {
i__Statement.Ref_dec_hard();
}
}

/// <summary>
/// Returns the target text for one expression, or an empty string after an error. The recursion
/// counter is raised on entry and lowered in the outer finally. Because the depth check runs before
/// the try, a too-deep call throws to its caller without changing the counter.
/// </summary>
public virtual
string M_gen_expr(AL4.Ref_obj X_E) {
if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) {
throw new AL4.TooDeepRecursionException(); }
AL4.AL4_system.Recursion_counter++;
string calc = "";
AL4.DynAStr after__lines = new AL4.DynAStr();
AL4.DynAObjHard the__assignments = new AL4.DynAObjHard(C_Assign.NoneObj_C_Assign.hard_link);
AL4.Ref_obj i__Assign = C_Statement.NoneObj_C_Statement.hard_link;
AL4.Ref_obj i__Assign2 = C_Assign.NoneObj_C_Assign.hard_link;
string arg__s = "";
string arg2__s = "";
string name__s = "";
AL4.Ref_obj parse__obj = C_Parser.NoneObj_C_Parser.hard_link;
// old_ consts
bool old__debug_gen;
long old__close_br;
long old__level_expr;
long old__line;

try {
old__debug_gen = ((C_Generator)THIS.hard_link.Obj).F_debug_gen;
try {
if (((C_Expr)X_E.Obj).F_Before_assign_.Count > 0) {
old__close_br = ((C_Generator)THIS.hard_link.Obj).F_close_br;
try {
((C_Generator)THIS.hard_link.Obj.write).F_close_br = 0L;
after__lines.Delete_range(0, 2147483647L);
for (long j__3LL = (((C_Generator)THIS.hard_link.Obj).F_im.Count - 1)+1, i__LCnt = ((C_Generator)THIS.hard_link.Obj).F_line_current_statement; i__LCnt < j__3LL; i__LCnt++) {
if (--AL4.AL4_system.global_activity_counter < 0) {
AL4.AL4_system.check_long_operation();}

after__lines.Add(((C_Generator)THIS.hard_link.Obj).F_im.get_str((int)i__LCnt));
}
// Lines are deleted from the end backwards so that the indexes still to be deleted do not shift.
for (long i__LCnt = ((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, j__4LL = ((C_Generator)THIS.hard_link.Obj).F_line_current_statement - 1; i__LCnt > j__4LL; i__LCnt--) {
if (--AL4.AL4_system.global_activity_counter < 0) {
AL4.AL4_system.check_long_operation();}

((C_Generator)THIS.hard_link.Obj).F_im.Delete((int)i__LCnt);
}
// collect assignments
the__assignments.Delete_range(0, 2147483647L);
for (int j__6LL = ((C_Expr)X_E.Obj).F_Before_assign_.Count, i__idx = 0; i__idx < j__6LL; i__idx++) {
AL4.AL4_object.Object_assign_hard(ref i__Assign, ((C_Expr)X_E.Obj).F_Before_assign_.get_obj(i__idx).Obj);
if (--AL4.AL4_system.global_activity_counter < 0) {
AL4.AL4_system.check_long_operation();}

// A copy is taken and F_Before_assign_ is cleared before any assignment is generated. Anything
// generated along the way that adds to the list therefore does not join this pass.
the__assignments.Add(AL4.AL4_system.As_obj(i__Assign, C_Assign.NoneObj_C_Assign.hard_link));
}
((C_Expr)X_E.Obj).F_Before_assign_.Clear();
// generate assignments before the line
for (int j__11LL = the__assignments.Count, i__idx = 0; i__idx < j__11LL; i__idx++) {
AL4.AL4_object.Object_assign_hard(ref i__Assign2, the__assignments.get_obj(i__idx).Obj);
if (--AL4.AL4_system.global_activity_counter < 0) {
AL4.AL4_system.check_long_operation();}

((C_Generator)THIS.hard_link.Obj.write).F_im.Add(THIS.Do.M_generate_assign(i__Assign2));
}
((C_Generator)THIS.hard_link.Obj.write).F_line_current_statement = ((C_Generator)THIS.hard_link.Obj).F_im.Count;
// generate lines after the line
// last line is the current line
for (int j__19LL = after__lines.Count, i__idx = 0; i__idx < j__19LL; i__idx++) {
arg__s = after__lines.get_str(i__idx);
if (--AL4.AL4_system.global_activity_counter < 0) {
AL4.AL4_system.check_long_operation();}

((C_Generator)THIS.hard_link.Obj.write).F_im.Add(arg__s);
}
// generate assignment after the current line
for (int j__24LL = the__assignments.Count, i__idx = 0; i__idx < j__24LL; i__idx++) {
// The same assignments are put back into F_Before_assign_ in their original order, so the
// expression still holds them after generation.
AL4.AL4_object.Object_assign_hard(ref i__Assign2, the__assignments.get_obj(i__idx).Obj);
if (--AL4.AL4_system.global_activity_counter < 0) {
AL4.AL4_system.check_long_operation();}

((C_Expr)X_E.Obj.write).F_Before_assign_.Add(i__Assign2);
// in order of expressions
}
} finally {
((C_Generator)THIS.hard_link.Obj.write).F_close_br = old__close_br;
}
}
// --------------------- expression generation START ---------------------
// get value from constants list
if (!"".Equals(((C_Expr)X_E.Obj).F_Localize_n) && !((C_Generator)THIS.hard_link.Obj).F_generating_localized_strings) {
// A localized string becomes an index into Localize_str, offset by the current class's first
// localized item. The return skips operand generation, while the finally blocks still restore
// F_debug_gen and the recursion counter.
calc = "Localize_str[" + AL4.AL4_system.Str((double)((C_Expr)X_E.Obj).F_Localize_i) + " + " + ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Final_name + "_Loc_1st_item]";
return calc;
}
// replace
if (!"".Equals(((C_Expr)X_E.Obj).F_Replace_index)) {
// With a replace index, the result starts with the {R:...} marker and generated text is appended
// to it. arg2__s keeps the bare marker so the check after the switch can tell whether anything was
// added.
calc = "{R:" + ((C_Expr)X_E.Obj).F_Replace_index + "}";
arg2__s = calc;
}
old__level_expr = ((C_Generator)THIS.hard_link.Obj).F_level_expr;
try {
((C_Generator)THIS.hard_link.Obj.write).F_level_expr = ((C_Generator)THIS.hard_link.Obj).F_level_expr + 1L;
// Operation 12 recurses into the inner expression without adding parentheses. Operations 13 and 14
// both produce not(...).
switch (((C_Expr)X_E.Obj).F_Operation)
{
case 1:
calc += THIS.Do.M_gen_binary(X_E);
break;
case 2:
case 3:
case 4:
calc += THIS.Do.M_gen_fun_call(X_E);
break;
case 5:
name__s = THIS.Do.M_gen_variable(X_E);
// THIS and this are turned into THIS.hard_link and this.hard_link.
if (AL4.AL4_system.ArrayContains(new string[] {"THIS", "this"}, name__s)) { name__s += (@".hard_link"); }
calc += name__s;
break;
case 6:
calc += THIS.Do.M_gen_index(X_E);
break;
case 7:
calc += THIS.Do.M_gen_field(X_E);
break;
case 8:
calc += THIS.Do.M_gen_new_obj(X_E);
break;
case 9:
calc += THIS.Do.M_gen_array(X_E);
break;
case 10:
calc += THIS.Do.M_gen_as_obj(X_E);
break;
case 11:
calc += THIS.Do.M_gen_const(X_E);
break;
case 12:
calc += THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_);
break;
case 13:
case 14:
calc = calc + ("not(") + (THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_)) + (")");
break;
case 15:
calc = calc + ("-(") + (THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_)) + (")");
break;
case 0:
((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[79 + C_Generator.First_localize_item_C_Generator]);
break;
}
// An empty result, or one that is only the replace marker, is reported at the expression's own
// line and position. The parser's F_Line and F_Pos are swapped in only for the M_Error call and
// restored by the finally blocks.
if ("".Equals(calc) || arg2__s.Equals(calc)) {
AL4.AL4_object.Object_assign_hard(ref parse__obj, ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Parse.Obj);
old__line = ((C_Parser)parse__obj.Obj).F_Line;
try {
((C_Parser)parse__obj.Obj.write).F_Line = ((C_Expr)X_E.Obj).F_At_line;
long old__pos = ((C_Parser)parse__obj.Obj).F_Pos;
try {
((C_Parser)parse__obj.Obj.write).F_Pos = ((C_Expr)X_E.Obj).F_At_pos;
((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[80 + C_Generator.First_localize_item_C_Generator] + (": ") + ((C_Parser)parse__obj.Obj).Do.M_Next20());
} finally {
((C_Parser)parse__obj.Obj.write).F_Pos = old__pos;
}
} finally {
((C_Parser)parse__obj.Obj.write).F_Line = old__line;
}
}
} finally {
((C_Generator)THIS.hard_link.Obj.write).F_level_expr = old__level_expr;
}
} finally {
((C_Generator)THIS.hard_link.Obj.write).F_debug_gen = old__debug_gen;
}
// --------------------- expression generation END ---------------------
return calc;
} catch (System.OutOfMemoryException _aex_e) {
// Both caught exception types are reported, rethrown while nested inside another counted call, and
// turned into an empty result at the outermost level.
AL4.AL4_system.Any_exception(_aex_e);
if (AL4.AL4_system.Recursion_counter > 1) { throw; }

return "";

} catch (AL4.TooDeepRecursionException _aex_e) {
AL4.AL4_system.Any_exception(_aex_e);
if (AL4.AL4_system.Recursion_counter > 1) { throw; }

return "";

} finally {
AL4.AL4_system.Recursion_counter--;
// The working lists are emptied and the held references released on every exit path, including the
// early returns above.
after__lines.Clear();
the__assignments.Clear();
i__Assign.Ref_dec_hard();
i__Assign2.Ref_dec_hard();
parse__obj.Ref_dec_hard();
}
}

/// <summary>
/// Renders a binary or list expression according to its F_Sign code. Each branch returns its own
/// text, and the default branch builds a parenthesized infix form.
/// </summary>
public virtual
string M_gen_binary(AL4.Ref_obj X_E) {
string result__calc = "";
AL4.Ref_obj i__Expr = C_Expr.NoneObj_C_Expr.hard_link;
string n__calc = "";
AL4.Ref_obj type__one = C_Type.NoneObj_C_Type.hard_link;
AL4.Ref_obj t2 = C_Type.NoneObj_C_Type.hard_link;
bool bitwise__boolean = false;
string left__s = "";
string right__s = "";
// old_ consts
bool old__generating_bitwise_op;

try {
// A sign-21 expression with list items becomes a parenthesized sum. Each generated item is
// followed by " + ", and the Substring call cuts the end of that text before the closing
// parenthesis is added. Sign 21 with no items falls to the ordinary + branch.
if (((C_Expr)X_E.Obj).F_Sign == 21 && ((C_Expr)X_E.Obj).F_Items_.Count > 0)
{
result__calc = "(";
for (int j__3LL = ((C_Expr)X_E.Obj).F_Items_.Count, i__idx = 0; i__idx < j__3LL; i__idx++) {
AL4.AL4_object.Object_assign_hard(ref i__Expr, ((C_Expr)X_E.Obj).F_Items_.get_obj(i__idx).Obj);
if (--AL4.AL4_system.global_activity_counter < 0) {
AL4.AL4_system.check_long_operation();}

result__calc += THIS.Do.M_gen_expr(i__Expr) + " + ";
}
result__calc = AL4.AL4_system.Substring(result__calc, 0, result__calc.Length - 1-3) + ")";
return result__calc;
}
switch (((C_Expr)X_E.Obj).F_Sign)
{
case 1:
case 21:
n__calc = "+";
goto default;
case 2:
n__calc = "-";
goto default;
case 3:
n__calc = "*";
goto default;
case 4:
result__calc = "AL4.Safe_div";
AL4.AL4_object.Object_assign_hard(ref type__one, ((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
type__one.Ref_dec_hard();
AL4.AL4_object.Object_assign_hard(ref t2, ((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj);
t2.Ref_dec_hard();
// Both operand types having kind 1 selects Safe_div_int. Other combinations use Safe_div.
if (((C_Type)type__one.Obj).F_Kind == 1 && ((C_Type)t2.Obj).F_Kind == 1)
{
result__calc += "_int";
}
result__calc = result__calc + "(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_);
result__calc = result__calc + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ")";
return result__calc;
case 5:
result__calc = "AL4.Safe_rest(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_);
result__calc = result__calc + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ")";
return result__calc;
case 6:
n__calc = " and ";
// Signs 6 to 8 set bitwise__boolean, which the default branch stores in F_generating_bitwise_op
// while the operands are generated. Signs 9 and 10 emit the same and/or words with the flag false.
bitwise__boolean = true;
goto default;
case 7:
n__calc = " or ";
bitwise__boolean = true;
goto default;
case 8:
n__calc = " xor ";
bitwise__boolean = true;
goto default;
case 9:
n__calc = " and ";
goto default;
case 10:
n__calc = " or ";
goto default;
case 17:
case 18:
// Sign 18 is the negated form. Its "not " prefix comes before whichever containment form is built
// below.
if (((C_Expr)X_E.Obj).F_Sign == 18)
{
result__calc = "not ";
}
if (((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).Do.M_Is_array())
{
// A literal array whose element kind is 1, 3 or 4 becomes ArrayContains plus a name for that kind,
// taking the constant array first and the searched value second. Other arrays use the right
// operand's Contains method.
if (((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).F_Operation == 9 && AL4.AL4_system.ArrayContains(new byte[] {1, 3, 4}, ((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj).F_Kind))
{
result__calc += "ArrayContains";
result__calc += C_Generator.M_kind_to_name(((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj).F_Kind);
result__calc = result__calc + "(" + THIS.Do.M_gen_const_array(((C_Expr)X_E.Obj).F_Arg2_);
result__calc = result__calc + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ")";
return result__calc;
}
result__calc = result__calc + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ".Contains(";
result__calc = result__calc + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ")";
return result__calc;
}
// For kind 3 the result has the form (len(x) > 0) and (pos(x, y) > 0), so an empty left string is
// never reported as contained. The brace markers such as {1} and {x2} pair up the parentheses they
// open and close. A constant left side skips the length check. The left side is generated once,
// so statements placed before it are written once.
if (((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj).F_Kind == 3)
{
left__s = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_);
result__calc += "({1}";
if (!((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Is_const)
{
// The .Len form is used only with F_FPC set and only when the left operand is not a parameter, not
// an index or call (operations 6, 2, 3, 4), and not a sign-21 list. In every other case the length
// comes from M_String_len.
if (((C_Generator)THIS.hard_link.Obj).F_FPC && !((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Is_param && !AL4.AL4_system.ArrayContains(new byte[] {6, 2, 3, 4}, ((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Operation)
 && (((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Operation != 1 || ((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Sign != 21))
{
result__calc = result__calc + "({x2}({x3}" + left__s + "{3x}).Len > 0{2x}) and ({y2}";
} else
{
result__calc = result__calc + "({z2}" + THIS.Do.M_String_len();
result__calc = result__calc + "({z3}" + left__s + "{3z}) > 0{2z}) and ({w2}";
}
} else
{
result__calc += "({2}";
}
if (((C_Generator)THIS.hard_link.Obj).F_FPC)
{
result__calc += "({3}Utf8Pos";
} else
{
result__calc += "({3}pos";
}
result__calc = result__calc + "({4}" + left__s;
result__calc = result__calc + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + "{4})>0{3}){2}){1})";
return result__calc;
}
// For a right side that is neither an array nor kind 3, the test is a plain pos or Utf8Pos of left
// within right compared with zero, with no empty check.
result__calc += "(";
if (((C_Generator)THIS.hard_link.Obj).F_FPC)
{
result__calc += "Utf8Pos";
} else
{
result__calc += "pos";
}
result__calc = result__calc + "(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_);
result__calc = result__calc + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ")>0)";
return result__calc;
case 19:
case 20:
// Sign 20 prefixes "not " to the like_str call, while sign 19 leaves it bare.
result__calc = C_String_functions.M_if(((C_Expr)X_E.Obj).F_Sign == 20, "not ") + "like_str(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_);
result__calc = result__calc + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ")";
return result__calc;
case 11:
result__calc = THIS.Do.M_gen_compare(X_E, "=");
return result__calc;
case 14:
result__calc = THIS.Do.M_gen_compare(X_E, "<>");
return result__calc;
case 12:
result__calc = THIS.Do.M_gen_compare(X_E, "<");
return result__calc;
case 15:
result__calc = THIS.Do.M_gen_compare(X_E, "<=");
return result__calc;
case 13:
result__calc = THIS.Do.M_gen_compare(X_E, ">");
return result__calc;
case 16:
result__calc = THIS.Do.M_gen_compare(X_E, ">=");
return result__calc;
case 0:
default:
// The flag is restored before the operands are checked, so an empty operand cannot leave it set.
old__generating_bitwise_op = ((C_Generator)THIS.hard_link.Obj).F_generating_bitwise_op;
try {
((C_Generator)THIS.hard_link.Obj.write).F_generating_bitwise_op = bitwise__boolean;
left__s = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_);
right__s = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_);
} finally {
((C_Generator)THIS.hard_link.Obj.write).F_generating_bitwise_op = old__generating_bitwise_op;
}
// If either operand produced no text, the result is empty too. Back in M_gen_expr, that empty
// result triggers the generation error.
if ("".Equals(left__s)||"".Equals(right__s))
{
result__calc = "";
return result__calc;
}
// The operator text is padded again, so a - b gives (a - b), and sign 9 gives (a  and  b) with
// doubled spaces.
result__calc = "(" + left__s + " " + n__calc + " " + right__s + ")";
return result__calc;
}

} finally {
// The loop and type references are released here on every return path of the switch.
i__Expr.Ref_dec_hard();
type__one.Ref_dec_hard();
t2.Ref_dec_hard();
}
}
} // end of Methods_C_Generator

} // end of namespace AL4_project
