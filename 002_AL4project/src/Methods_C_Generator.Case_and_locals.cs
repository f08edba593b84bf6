/*
 * Generates Pascal source text for case statements and inserts local var, const and label
 * declarations into output that has already been written. Output goes line by line into the
 * generator's F_im list, indented by F_spaces. Statements queued in F_post while an expression is
 * generated are written right after the line that uses that expression. M_gen_case picks a layout
 * from the switch expression's type kind: boolean switches become if/else, int and enum switches
 * become a Pascal case, and string switches use M_declare_local_var for two temporaries and
 * M_gen_calc_str_index to turn the string into a branch number, followed by a case on that number.
 * The declaration helpers search F_im backward for the last line starting with "begin" and insert
 * above it, so they act on the body currently being written.
 */
using AL4;

using static AL4.AL4_system;
using static AL4.AL4_object;

namespace AL4_project {

public partial class Methods_C_Generator:Methods_AL4_object
{

// -------------- Translated _project/_lib_C/Pascal_compiler.al4: C_Generator::M_gen_case --------------
// case M_gen_case(Ref_obj X_Sw)
public virtual void M_gen_case(Ref_obj X_Sw)
{string S_condition = ""; // :S
// Str_post first holds each queued post line and is later reused to save F_spaces around nested
// block generation.
string Str_post = "";
string S_make_str_index = "";
// X_case1 holds a hard reference while looping over branches and is released in the finally block.
Ref_obj X_case1 = C_Statement.NoneObj_C_Statement.hard_link;
try{
// maybe empty case switch
if ( (int)0 == ((C_Case)(X_Sw.Obj)).F_Block_.Count )
{return;
}
// case switch without value selection -> simple sequential if/if/if
if ( Is_none(((C_Case)(X_Sw.Obj)).F_Condition) )
{THIS.Do.M_gen_sequential_case(X_Sw,0);
return;
}
// The switch is on the F_Kind of the condition's type, as returned by M_Type_expr; the numbered
// kinds are labelled by the comments beside each case.
switch ( ((C_Type)(((C_Expr)(((C_Case)(X_Sw.Obj)).F_Condition.Obj)).Do.M_Type_expr().Obj)).F_Kind )
{case 0: // T_bool:
S_condition = C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Case)(X_Sw.Obj)).F_Condition));
// If generating the condition queued post statements, the value is stored in temp_bool_var first
// and the post lines are written after it, so the if tests the value computed before those
// statements ran.
if ( ((C_Generator)THIS.hard_link.Obj).F_post.Count > 0 )
{THIS.Do.M_gen_temp_bool();
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "temp_bool_var := " + S_condition + ";");
{int Post_i;
int Post_j;
for(Post_i = ((C_Generator)THIS.hard_link.Obj).F_post.Count, Post_j = 0; Post_j < Post_i; Post_j++){Str_post = ((C_Generator)THIS.hard_link.Obj).F_post.get_str(Post_j);
// Each loop step decrements global_activity_counter and calls check_long_operation once the
// counter drops below zero.
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + Str_post);
}
}
((C_Generator)THIS.hard_link.Obj).F_post.Clear();
// F_post has been emptied here, so the if now tests the temporary instead of re-emitting the
// expression.
S_condition = "temp_bool_var";
}
#region scope
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if " + S_condition + " then begin");
// Only the first block can become the then branch, and only if its F_Work is not 9; the last block
// with F_Work 9 becomes the else part. If the only block has F_Work 9, the then part is left
// empty.
if ( ((C_Statement)(((C_Case)(X_Sw.Obj)).F_Block_.get_obj(0).Obj)).F_Work != (int)9 )
{if ( Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0).Length > 0 && "BA".IndexOf(Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0)) >= 0 && !((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE )
{THIS.Do.M_make_cnt(((C_Statement)(((C_Case)(X_Sw.Obj)).F_Block_.get_obj(0).Obj)).F_Line);
}
// Profiler counters are emitted through M_make_cnt only when F_use_profiler starts with B or A and
// F_FINAL_CODE is false; the same test guards every M_make_cnt call below.
THIS.Do.M_generate_block(((C_Statement)(((C_Case)(X_Sw.Obj)).F_Block_.get_obj(0).Obj)).F_Block_);
}
if ( ((C_Statement)(((C_Case)(X_Sw.Obj)).F_Block_.get_obj(((C_Case)(X_Sw.Obj)).F_Block_.Count - 1).Obj)).F_Work == (int)9 )
{((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "end else begin");
if ( Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0).Length > 0 && "BA".IndexOf(Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0)) >= 0 && !((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE )
{THIS.Do.M_make_cnt(((C_Statement)(((C_Case)(X_Sw.Obj)).F_Block_.get_obj(((C_Case)(X_Sw.Obj)).F_Block_.Count - 1).Obj)).F_Line);
}
THIS.Do.M_generate_block(((C_Statement)(((C_Case)(X_Sw.Obj)).F_Block_.get_obj(((C_Case)(X_Sw.Obj)).F_Block_.Count - 1).Obj)).F_Block_);
}
#endregion scope
break;
case 3: // T_str:
#region scope
// The shared counter is advanced so each string switch gets its own temporaries; a nonempty
// F_Inline_index is appended, giving names of the form tmp<n>_inline<k> and str<n>_inline<k>.
S_make_str_index = Str((double)((C_Generator)THIS.hard_link.Obj).F_total_case_index);
((C_Generator)THIS.hard_link.Obj.write).F_total_case_index = ((C_Generator)THIS.hard_link.Obj).F_total_case_index + 1;
if ( !"".Equals(((C_Case)(X_Sw.Obj)).F_Inline_index) )
{S_make_str_index += "_inline" + ((C_Case)(X_Sw.Obj)).F_Inline_index;
}
// tmp starts at -1 so that when no value matches, none of the numbered labels below fire and only
// an else branch, if present, runs.
THIS.Do.M_declare_local_var(("tmp" + S_make_str_index),"Integer",false);
THIS.Do.M_declare_local_var(("str" + S_make_str_index),"String",false);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "tmp" + S_make_str_index + " := -1;");
// The switch expression is evaluated once into the str temporary; its post lines are written after
// that assignment and before the index calculation reads the temporary.
S_condition = THIS.Do.M_gen_expr(((C_Case)(X_Sw.Obj)).F_Condition);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "str" + S_make_str_index + " := " + S_condition + ";");
{int Post_i;
int Post_j;
for(Post_i = ((C_Generator)THIS.hard_link.Obj).F_post.Count, Post_j = 0; Post_j < Post_i; Post_j++){Str_post = ((C_Generator)THIS.hard_link.Obj).F_post.get_str(Post_j);
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + Str_post);
}
}
((C_Generator)THIS.hard_link.Obj).F_post.Clear();
// M_gen_calc_str_index writes the code that sets tmp to the position of the branch whose value
// equals the string.
THIS.Do.M_gen_calc_str_index(X_Sw,S_make_str_index);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "case tmp" + S_make_str_index + " of");
{int X_case1_i;
int X_case1_j;
// Labels are the block positions 0, 1, 2…, the same numbers M_gen_calc_str_index assigns to tmp; a
// block with F_Work 9 is written as the else arm instead.
for(X_case1_i = ((C_Case)(X_Sw.Obj)).F_Block_.Count, X_case1_j = 0; X_case1_j < X_case1_i; X_case1_j++){AL4_object.Object_assign_hard(ref X_case1,((C_Case)(X_Sw.Obj)).F_Block_.get_obj(X_case1_j).Obj);
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
#region scope
if ( ((C_Statement)(X_case1.Obj)).F_Work != (int)9 )
{((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + Str(X_case1_j) + ":");
}
else
{((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "else");
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "begin");
if ( Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0).Length > 0 && "BA".IndexOf(Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0)) >= 0 && !((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE )
{THIS.Do.M_make_cnt(((C_Statement)(X_case1.Obj)).F_Line);
}
// F_spaces is saved and restored in finally, so indentation returns to its outer level even if
// block generation throws.
Str_post = ((C_Generator)THIS.hard_link.Obj).F_spaces;
try{
((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(8);
THIS.Do.M_generate_block(((C_Statement)(X_case1.Obj)).F_Block_);
}
finally{((C_Generator)THIS.hard_link.Obj.write).F_spaces = Str_post;
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "end;");
#endregion scope
}
}
#endregion scope
break;
case 1: // T_int:
case 4: // T_enum:
// Int and enum conditions go straight into a Pascal case unless post statements force the value
// into temp_int_var first, as in the boolean branch.
S_condition = THIS.Do.M_gen_expr(((C_Case)(X_Sw.Obj)).F_Condition);
if ( ((C_Generator)THIS.hard_link.Obj).F_post.Count > 0 )
{THIS.Do.M_gen_temp_int();
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "temp_int_var := " + S_condition + ";");
{int Post_i;
int Post_j;
for(Post_i = ((C_Generator)THIS.hard_link.Obj).F_post.Count, Post_j = 0; Post_j < Post_i; Post_j++){Str_post = ((C_Generator)THIS.hard_link.Obj).F_post.get_str(Post_j);
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + Str_post);
}
}
((C_Generator)THIS.hard_link.Obj).F_post.Clear();
S_condition = "temp_int_var";
}
#region scope
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "case " + S_condition + " of");
// M_gen_switch_int_enum_cases writes the labelled arms; the closing end; after the switch finishes
// the case.
THIS.Do.M_gen_switch_int_enum_cases(X_Sw);
#endregion scope
break;
case 5: // T_real:
break;
case 6: // T_obj:
break;
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "end;");
}
catch(System.OutOfMemoryException Cex){Any_exception(Cex);
// Out-of-memory errors are passed to Any_exception and rethrown only when Recursion_counter
// exceeds 1; otherwise the method returns after the finally block runs.
if ( Recursion_counter > 1 )
{throw;
}
}
finally{X_case1.Ref_dec_hard();
}
}

// -------------- Translated _project/_lib_C/C_generator.al4: C_Generator::M_declare_local_var --------------
// case M_declare_local_var(Ptr_str{am} X_N, Ptr_str{a} X_T, Bool X_Init)
public virtual void M_declare_local_var(string X_N, string X_T, bool X_Init)
{long Str_loop_i = 0;
long Str_loop_new_i = 0;
string S_init = "";
try{
#region scope
{long Loop_E;
// The first pass finds the last line starting with begin; if none exists, Str_loop_new_i stays 0
// and both inserts below go to the top of F_im.
Loop_E = ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1;
long Loop_F = 0;
// The lower bound is -1 so that index 0 is still tested.
Loop_F -= 1;
Str_loop_i = Loop_E;
for(; Str_loop_i > Loop_F; Str_loop_i--){
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
if ( C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_i),"begin") )
{Str_loop_new_i = Str_loop_i;
break;
}
}
}
{long Loop_G;
// The first duplicate check walks up over the run of var lines just above begin. The whole text
// "var N: T;" must match, so the same name with another type is not treated as declared.
Loop_G = Str_loop_new_i - 1;
long Loop_H = 0;
Loop_H -= 1;
Str_loop_i = Loop_G;
for(; Str_loop_i > Loop_H; Str_loop_i--){
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
if ( C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_i),"var " + X_N + ": " + X_T + ";") )
{
return;
}
if ( !C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_i),"var ") )
{break;
}
}
}
#endregion scope
// Initial values are only written when X_Init is true: FALSE for Boolean, 0 for Integer and
// Double, '' for String.
if ( X_Init )
{switch ( X_T )
{case "Boolean":
S_init = "FALSE";
break;
case "Integer":
case "Double":
S_init = "0";
break;
case "String":
S_init = "''";
break;
default:
// For any other type, the initialiser is the text of X_T after its first "{", cut by Substring as
// shown, with .hard_link appended.
S_init = Substring(X_T,((int)(X_T.IndexOf("{"))) + 1,X_T.Length - 1 - 1) + ".hard_link";
break;
}
// The tab-indented init line goes right after begin. It is inserted before the var line, which
// goes at the lower index, so both positions stay correct.
if ( !"".Equals(S_init) )
{((C_Generator)(THIS.hard_link.Obj)).F_im.Insert((int)(Str_loop_new_i + 1),'\t' + X_N + " := " + S_init + ";");
}
}
#region scope
{long Loop_I;
// The second pass also walks over label lines, because M_declare_label inserts labels above begin
// too. Example: with F_im as procedure P;, var a: Integer; // local var: 0, begin, x; and a call
// for tmp0 Integer with init, begin is at 2 and the init line goes to 3. The declaration then goes
// to 2, giving var tmp0: Integer; // local var: k just above begin, where k is F_local_var_index,
// which is then incremented.
Loop_I = Str_loop_new_i - 1;
long Loop_J = 0;
Loop_J -= 1;
Str_loop_i = Loop_I;
for(; Str_loop_i > Loop_J; Str_loop_i--){
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
if ( !C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_i),"var ") && !C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_i),"label ") )
{break;
}
if ( C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_i),"var " + X_N + ": " + X_T + ";") )
{
return;
}
}
}
((C_Generator)(THIS.hard_link.Obj)).F_im.Insert((int)Str_loop_new_i,"var " + X_N + ": " + X_T + "; // local var: " + Str(((C_Generator)(THIS.hard_link.Obj)).F_local_var_index));
((C_Generator)THIS.hard_link.Obj.write).F_local_var_index = ((C_Generator)THIS.hard_link.Obj).F_local_var_index + 1;
#endregion scope
}
catch(System.OutOfMemoryException Cex){Any_exception(Cex);
if ( Recursion_counter > 1 )
{throw;
}
}
}

// -------------- Translated _project/_lib_C/C_generator.al4: C_Generator::M_declare_local_const --------------
// case M_declare_local_const(Ptr_str{am} X_N, Ptr_str{a} X_T, Ptr_str{a} X_Init)
public virtual void M_declare_local_const(string X_N, string X_T, string X_Init)
{long Str_loop_i = 0;
long Str_loop_new_i = 0;
long Str_loop_const_insertion_i = 0;
try{
#region scope
{long Loop_K;
// As in M_declare_local_var, declarations go directly above the last line starting with begin, or
// at index 0 if there is none.
Loop_K = ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1;
long Loop_L = 0;
Loop_L -= 1;
Str_loop_i = Loop_K;
for(; Str_loop_i > Loop_L; Str_loop_i--){
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
if ( C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_i),"begin") )
{Str_loop_new_i = Str_loop_i;
break;
}
}
}
{long Loop_M;
Loop_M = Str_loop_new_i - 1;
long Loop_N = 0;
Loop_N -= 1;
Str_loop_i = Loop_M;
for(; Str_loop_i > Loop_N; Str_loop_i--){
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
// A const counts as already declared when a line starts with "const N:", whatever its type or
// value.
if ( C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_i),"const " + X_N + ":") )
{
return;
}
if ( !C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_i),"var ") )
{break;
}
}
}
{long Loop_O;
// The const line is inserted at the begin position, pushing begin down by one.
Loop_O = Str_loop_new_i - 1;
long Loop_P = 0;
Loop_P -= 1;
Str_loop_const_insertion_i = Loop_O;
for(; Str_loop_const_insertion_i > Loop_P; Str_loop_const_insertion_i--){
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
if ( !C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_const_insertion_i),"var ") && !C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_const_insertion_i),"label ") )
{break;
}
if ( C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_const_insertion_i),"const " + X_N + ":") )
{
return;
}
}
}
((C_Generator)(THIS.hard_link.Obj)).F_im.Insert((int)Str_loop_new_i,"const " + X_N + ": " + X_T + "=" + X_Init + ";");
#endregion scope
}
catch(System.OutOfMemoryException Cex){Any_exception(Cex);
if ( Recursion_counter > 1 )
{throw;
}
}
}

// -------------- Translated _project/_lib_C/C_generator.al4: C_Generator::M_declare_label --------------
// case M_declare_label(Ptr_str{a} X_L)
public virtual void M_declare_label(string X_L)
{long Str_loop_i = 0;
try{
#region scope
{long Loop_Q;
// Inserts a label line directly above the last begin. Each call adds a new line, and if no begin
// line exists nothing is inserted.
Loop_Q = ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1;
long Loop_R = 0;
Loop_R -= 1;
Str_loop_i = Loop_Q;
for(; Str_loop_i > Loop_R; Str_loop_i--){
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
if ( C_String_functions.M_Starting(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str((int)Str_loop_i),"begin") )
{((C_Generator)(THIS.hard_link.Obj)).F_im.Insert((int)Str_loop_i,"label " + X_L + ";");
return;
}
}
}
#endregion scope
}
catch(System.OutOfMemoryException Cex){Any_exception(Cex);
if ( Recursion_counter > 1 )
{throw;
}
}
}

// -------------- Translated _project/_lib_C/C_..c_An_gen.al4: C_Generator::M_gen_calc_str_index --------------
// case M_gen_calc_str_index(Ref_obj X_Sw, Ptr_str{a} X_T)
public virtual void M_gen_calc_str_index(Ref_obj X_Sw, string X_T)
{DynAStr Strs = new DynAStr();
DynAInt Indexes = new DynAInt();
Ref_obj X_case1 = C_Statement.NoneObj_C_Statement.hard_link;
Ref_obj X_val = C_Var.NoneObj_C_Var.hard_link;
string U = "";
DynAByte Cur_ch_bytes = new DynAByte();
long Str_loop_j = 0;
DynAByte Loop_str_bytes = new DynAByte();
try{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "case ((str" + X_T + " + #0)[");
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "1");
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "]) of");
// Strs and Indexes are parallel arrays: entry i holds one case value and the position of its
// block. A block listing several values adds several entries.
Strs.Delete_range(0,2147483647);
Indexes.Delete_range(0,2147483647);
#region scope
{int X_case1_i;
int X_case1_j;
for(X_case1_i = ((C_Case)(X_Sw.Obj)).F_Block_.Count, X_case1_j = 0; X_case1_j < X_case1_i; X_case1_j++){Object_assign_hard(ref X_case1,((C_Case)(X_Sw.Obj)).F_Block_.get_obj(X_case1_j).Obj);
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
#region scope
{int Loop1_i;
int Loop1_j;
// Each block is viewed as a C_Case through As_obj to read its F_Values list.
for(Loop1_i = ((C_Case)(As_obj(X_case1,C_Case.NoneObj_C_Case.hard_link).Obj)).F_Values.Count, Loop1_j = 0; Loop1_j < Loop1_i; Loop1_j++){Object_assign_hard(ref X_val,((C_Case)(As_obj(X_case1,C_Case.NoneObj_C_Case.hard_link).Obj)).F_Values.get_obj(Loop1_j).Obj);
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
Strs.Add(((C_Var)(X_val.Obj)).F_Str_c);
Indexes.Add(X_case1_j);
}
}
#endregion scope
}
}
#endregion scope
#region scope
{int Loop_S_i;
int Loop_S_j;
// Example: values ab (block 0), ac (block 1) and x (block 2) give a label for a with if str = 'ab'
// then tmp := 0 and else if str = 'ac' then tmp := 1, ending with a lone ;. Entry 1 is then marked
// -1 and skipped, and x gets its own label setting tmp to 2.
for(Loop_S_i = Strs.Count, Loop_S_j = 0; Loop_S_j < Loop_S_i; Loop_S_j++){U = Strs.get_str(Loop_S_j);
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
// An entry marked -1 was already written under an earlier label with the same leading character.
if ( Indexes.get_int(Loop_S_j) < 0 )
{continue;
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces);
// Under FPC, the first character's UTF-8 bytes are taken. A character at or above 128 is labelled
// char(first byte), because the generated case selects on the string's first byte.
if ( ((C_Generator)THIS.hard_link.Obj).F_FPC )
{Cur_ch_bytes.Delete_range(0,2147483647);
C_String_functions.M_Bytes_from_utf8(Cur_ch_bytes,Single_symbol(U,0));
}
if ( !((C_Generator)THIS.hard_link.Obj).F_FPC || C_String_functions.M_Ord(U) < 128 )
{((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + C_Generator.M_as_char(U));
}
else
{((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "char(" + Str((int)Cur_ch_bytes.get_byte(0)) + ")");
}
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + ": // case " + Str((double)((C_Generator)THIS.hard_link.Obj).F_total_case));
((C_Generator)THIS.hard_link.Obj.write).F_total_case = ((C_Generator)THIS.hard_link.Obj).F_total_case + 1;
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "if (str" + X_T + " = " + C_Text_parser.M_Remove_br(C_Generator.M_as_str(U)) + ") ");
// A "\0" value also matches the empty string, because appending #0 makes ('' + #0)[1] equal #0.
if ( ("\0").Equals(U) )
{((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + " or (str" + X_T + "= '') ");
}
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "then tmp" + X_T + " := " + Str((double)Indexes.get_int(Loop_S_j)));
{long Loop_T;
long Loop_T1;
// Later entries with the same first character (or, under FPC, the same first UTF-8 byte) are
// chained as else-if under this label and marked -1. As a result, each leading character appears
// as a label only once in the Pascal case.
Loop_T = Loop_S_j + 1;
Loop_T1 = Strs.Count - 1;
Loop_T1++;
Str_loop_j = Loop_T;
for(; Str_loop_j < Loop_T1; Str_loop_j++){
if ( (global_activity_counter = global_activity_counter - 1) < 0 )
{check_long_operation();
}
#region scope
if ( !((C_Generator)THIS.hard_link.Obj).F_FPC && !Single_symbol(Strs.get_str((int)Str_loop_j),0).Equals(Single_symbol(U,0)) )
{
continue;
}
if ( ((C_Generator)THIS.hard_link.Obj).F_FPC )
{Loop_str_bytes.Delete_range(0,2147483647);
C_String_functions.M_Bytes_from_utf8(Loop_str_bytes,Single_symbol(Strs.get_str((int)Str_loop_j),0));
}
if ( !((C_Generator)THIS.hard_link.Obj).F_FPC || Cur_ch_bytes.get_byte(0) == Loop_str_bytes.get_byte(0) )
{((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "else if (str" + X_T + " = " + C_Generator.M_as_str(Strs.get_str((int)Str_loop_j)) + ") ");
if ( ("\0").Equals(Strs.get_str((int)Str_loop_j)) )
{((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + " or (str" + X_T + " = '') ");
}
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "then tmp" + X_T + " := " + Str((double)Indexes.get_int((int)Str_loop_j)));
Indexes.set_int((int)Str_loop_j,-1);
}
#endregion scope
}
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + ";");
}
}
#endregion scope
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "end;");
}
catch(System.OutOfMemoryException Cex){Any_exception(Cex);
if ( Recursion_counter > 1 )
{throw;
}
}
finally{Strs.Clear();
Indexes.Clear();
X_case1.Ref_dec_hard();
X_val.Ref_dec_hard();
Cur_ch_bytes.Clear();
Loop_str_bytes.Clear();
}
}
}

;}
