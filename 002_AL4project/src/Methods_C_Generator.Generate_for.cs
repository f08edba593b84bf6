/*
 * Writes the Pascal text for one for-loop node into the generator's output list F_im, often
 * building a statement by appending to the last line with set_str. The loop takes one of four
 * shapes, chosen from the node's flags: an endless while, a numeric from/to loop, a walk over a
 * whole array, or, when F_Has_next is set, a while-true loop driven by goto labels. Each shape
 * first writes its bounds into locals named with a per-loop suffix, and inside the loop the
 * current element is assigned to the loop variable and counters are added. M_generate_block then
 * emits the body, and optional continue and break labels close the loop. While the body is
 * generated, the node sits on F_nesting_for and F_nesting_block and F_list_temps_used is false;
 * the old flag value is restored in a finally block.
 */
using System;
namespace AL4_project {
public partial class Methods_C_Generator: AL4.Methods_AL4_object {
public virtual void M_generate_for(AL4.Ref_obj X_F) {
// Var starts as the none object so the outer finally can call Ref_dec_hard on it on every path.
// _for_to ends up holding the name of the variable the loop header steps, and _for_from holds text
// placed between the array expression and the item accessor name.
string Pos_str=""; AL4.Ref_obj Var=C_Var.NoneObj_C_Var.hard_link; string Name=""; bool Infinite_for=false; string Max=""; string _for_from=""; string _for_to=""; string Val=""; string Type=""; string Array_name=""; long _for_line_=0; long Tmp1=0; long Tmp2=0;
try {
try {
((C_For)X_F.Obj.write).F_Total_FOR=(int)((C_Generator)THIS.hard_link.Obj).F_total_for;
// Pos_str is the suffix shared by every local, label and constant this loop declares. The
// generator counter is read before it is incremented, so each call gets its own number.
Pos_str="_"+AL4.AL4_system.Str(((C_For)X_F.Obj).F_Total_FOR);
((C_Generator)THIS.hard_link.Obj.write).F_total_for=((C_Generator)THIS.hard_link.Obj).F_total_for+1;
// A non-empty inline index is added to the suffix. For example, F_Total_FOR 3 with index "2" gives
// "_3_inline2", so the locals become from_3_inline2, to_3_inline2, idx_3_inline2 and
// Brk_3_inline2.
if ("".Equals(((C_For)X_F.Obj).F_Inline_index)==false) {
Pos_str=Pos_str+"_inline"+((C_For)X_F.Obj).F_Inline_index;
}
// The loop variable is taken from the node, and one replacement step is followed when F_Replaced
// is set; Name is the final name of the resulting variable.
AL4.AL4_object.Object_assign_hard(ref Var,((C_For)X_F.Obj).F_Var.Obj);
if (((C_Var)Var.Obj).F_Replaced) {
AL4.AL4_object.Object_assign_hard(ref Var,((C_Var)Var.Obj).F_Replace_to_.Obj);
}
Name=((C_Var)Var.Obj).F_Final_name;
// The saved value is captured before the try, so the finally block below restores it even after
// the early return for unrolling.
bool Old_list_temps_used=((C_Generator)THIS.hard_link.Obj).F_list_temps_used;
try {
((C_Generator)THIS.hard_link.Obj.write).F_list_temps_used=false;
((C_Generator)THIS.hard_link.Obj.write).F_nesting_for.Add(X_F);
((C_Generator)THIS.hard_link.Obj.write).F_nesting_block.Add(X_F);
// Unrolling happens only when the node asks for it and the compiler's optimization string contains
// "U". The early return still runs both finally blocks.
if (((C_For)X_F.Obj).F_Unroll&&"U".Length>0&&(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Optimizations.IndexOf("U")>=0)) {
THIS.Do.M_unroll_for(X_F,Name,Pos_str);
return ;
}
if (((C_For)X_F.Obj).F_Infinite) {
Infinite_for=true;
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"while true do begin");
}
else if (AL4.AL4_system.Is_none(((C_For)X_F.Obj).F_Range1)==false) {
// The from/to locals are declared only when the loop has an explicit range.
THIS.Do.M_declare_local_var("from"+Pos_str,"Integer",false);
THIS.Do.M_declare_local_var("to"+Pos_str,"Integer",false);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"from"+Pos_str+" := ");
// With array operation 11, the first bound is written as given. In the other array cases it is
// passed through M_min_max together with the array's last index or with 0.
if (((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Operation==11) {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+(C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1)))+";");
}
else if (AL4.AL4_system.Is_none(((C_For)X_F.Obj).F_Array)==false&&((C_For)X_F.Obj).F_Downto) {
// For a descending walk over an array, the from bound is combined with the last index via "imin".
// The last index is High(...) for static arrays and .Count() - 1 for containers.
Max=THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array);
// DATA arrays and fixed arrays that are not parameters are static Pascal arrays, so High() gives
// the last index. Other arrays are containers and use Count() - 1.
if ("DATA".Equals(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Names.get_str(0))||(((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Is_fixed()&&((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Is_param==false)) {
Max="High("+Max+")";
}
else {
Max=Max+".Count() - 1";
}
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+(C_Generator.M_min_max("imin",C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1)),Max))+";");
}
else if (AL4.AL4_system.Is_none(((C_For)X_F.Obj).F_Array)==false) {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+(C_Generator.M_min_max("imax",C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1)),"0"))+";");
}
else {
// A plain numeric range copies the first bound expression unchanged.
Max=C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1));
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+Max+";");
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"to"+Pos_str+" := ");
// The to bound mirrors the from bound. A descending array walk pairs Range2 with 0 via "imax", and
// an ascending one pairs it with the last index via "imin".
if (((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Operation==11) {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+(C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2)))+";");
}
else if (AL4.AL4_system.Is_none(((C_For)X_F.Obj).F_Array)==false&&((C_For)X_F.Obj).F_Downto) {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+(C_Generator.M_min_max("imax",C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2)),"0"))+";");
}
else if (AL4.AL4_system.Is_none(((C_For)X_F.Obj).F_Array)==false) {
Max=THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array);
if ("DATA".Equals(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Names.get_str(0))||(((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Is_fixed()&&((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Is_param==false)) {
Max="High("+Max+")";
}
else {
Max=Max+".Count() - 1";
}
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+(C_Generator.M_min_max("imin",C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2)),Max))+";");
}
else {
Max=C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2));
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+Max+";");
}
// An explicit index variable is needed for array ranges (idx plus suffix) or for Has_next loops. A
// Has_next loop without an array steps the loop variable Name itself.
if (AL4.AL4_system.Is_none(((C_For)X_F.Obj).F_Array)==false||((C_For)X_F.Obj).F_Has_next) {
if (AL4.AL4_system.Is_none(((C_For)X_F.Obj).F_Array)==false) {
_for_to="idx"+Pos_str;
((C_For)X_F.Obj.write).F_Index_var=_for_to;
THIS.Do.M_declare_local_var(_for_to,"Integer",false);
THIS.Do.M_declare_local_var("count"+Pos_str,"Integer",false);
}
else {
_for_to=Name;
}
// A Has_next loop starts one step before from, then steps and tests at the top of each pass, so
// the continue label does the increment. For example, from 2 to 4 ascending gives idx := 2-1 = 1;
// the passes see 2, 3 and 4, and at 5 the test jumps to Brk.
if (((C_For)X_F.Obj).F_Has_next) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+_for_to+" := from"+Pos_str);
if (((C_For)X_F.Obj).F_Downto) {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"+1;");
}
else {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"-1;");
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"while true do begin");
((C_For)X_F.Obj.write).F_Continue_label="cont"+Pos_str;
THIS.Do.M_declare_label(((C_For)X_F.Obj).F_Continue_label);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+((C_For)X_F.Obj).F_Continue_label+": ");
if (((C_For)X_F.Obj).F_Downto) {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"dec("+_for_to+");");
}
else {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"inc("+_for_to+");");
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"if "+_for_to);
if (((C_For)X_F.Obj).F_Downto) {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+" < to"+Pos_str+" then goto Brk"+Pos_str+";");
}
else {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+" > to"+Pos_str+" then goto Brk"+Pos_str+";");
}
}
else {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"for "+_for_to+" := from"+Pos_str);
if (((C_For)X_F.Obj).F_Downto) {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+" DOWNTO ");
}
else {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+" TO ");
}
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+" to"+Pos_str+" do begin");
// Only this plain indexed for-form over a range sets ".Get", which is then used when the element
// is read through M_items_name.
_for_from=".Get";
}
}
else if (((C_For)X_F.Obj).F_Downto) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"for "+Name);
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+" := from"+Pos_str+" downto to"+Pos_str+" do begin");
}
else {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"for "+Name);
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+" := from"+Pos_str+" to to"+Pos_str+" do begin");
}
}
else {
// This branch has no range, so it walks the whole array from index 0. The count is computed once
// into count plus suffix before the loop starts.
_for_to="idx"+Pos_str;
((C_For)X_F.Obj.write).F_Index_var=_for_to;
THIS.Do.M_declare_local_var(_for_to,"Integer",false);
THIS.Do.M_declare_local_var("count"+Pos_str,"Integer",false);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"count"+Pos_str+" := ");
_for_from=".Get";
// For operation 11, the count is the literal number of items, known at generation time.
if (((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Operation==11) {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+(AL4.AL4_system.Str(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count))+";");
}
else if ("DATA".Equals(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Names.get_str(0))) {
// DATA arrays use LENGTH of the array name and are indexed directly, so no ".Get" prefix is used.
_for_from="";
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"LENGTH("+((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Final_name+");");
}
else if (((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Is_fixed&&((C_Type)((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_In_type_.Obj).F_Kind==((byte)6)) {
// Fixed arrays whose enclosing type has kind 6 also use LENGTH and direct indexing, so _for_from
// is cleared here too.
_for_from="";
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"LENGTH("+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+");");
}
else {
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".Count();");
}
// The Has_next walk sets idx to -1, so the first inc gives 0, and the loop leaves via goto Brk
// once idx reaches count. With count 0 it jumps out on the first pass; the plain form "0 to
// count-1" runs zero times.
if (((C_For)X_F.Obj).F_Has_next) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+_for_to+" := -1;");
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"while true do begin");
((C_For)X_F.Obj.write).F_Continue_label="cont"+Pos_str;
THIS.Do.M_declare_label(((C_For)X_F.Obj).F_Continue_label);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+((C_For)X_F.Obj).F_Continue_label+": inc("+_for_to+");");
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"if "+_for_to+" >= count"+Pos_str+" then goto Brk"+Pos_str+";");
}
else {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"for "+_for_to);
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+" := 0 to count"+Pos_str+"-1 do begin");
}
}
// The length check matters because "LA".IndexOf("") returns 0, so an empty F_use_profiler would
// otherwise match. Counting applies only when the first symbol is L or A and F_FINAL_CODE is off.
if (AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0).Length>0&&("LA".IndexOf(AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0))>=0&&((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE==false)) {
THIS.Do.M_make_cnt(((C_For)X_F.Obj).F_Line);
}
// When an array is iterated, the element at the current index is assigned to the loop variable,
// indented four spaces inside the loop.
if (AL4.AL4_system.Is_none(((C_For)X_F.Obj).F_Array)==false) {
// Items of an operation-11 array become a local typed constant named for_array_<n>, where n is the
// incremented F_local_const_total.
if (((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Operation==11) {
((C_Generator)THIS.hard_link.Obj.write).F_local_const_total=((C_Generator)THIS.hard_link.Obj).F_local_const_total+1;
Tmp1=(0);
Tmp2=((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count-1;
Tmp2++;
for (_for_line_=Tmp1;_for_line_<Tmp2;_for_line_++) {
// This is the generator's own long-operation check: check_long_operation is called whenever the
// shared counter goes below zero during item generation.
if ((AL4.AL4_system.global_activity_counter=AL4.AL4_system.global_activity_counter-1)<0) {
AL4.AL4_system.check_long_operation();
}
// Each item goes on its own line indented 8 spaces, with a comma after every item but the last.
// Three items give two commas and a constant typed array [0..2].
Val=Val+((char)13)+((char)10)+C_Generator.M_sp(8)+THIS.Do.M_gen_const_value(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.get_obj((int)_for_line_));
if (_for_line_<((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count-1) {
Val=Val+",";
}
}
Array_name="for_array_"+AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_local_const_total);
// A space is appended before "Str " is replaced, so a type name ending in Str at the very end is
// also rewritten.
THIS.Do.M_declare_local_const(Array_name,"array [0.."+AL4.AL4_system.Str(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count-1)+"] of "+C_String_functions.M_Replace(THIS.Do.M_type_gen(((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr(),C_Generator.St_type_options.New())+" ","Str ","String "),"("+Val+")");
// Type is the first name of the variable's type, with STR mapped to String_Str under FPC and
// String otherwise. It becomes the suffix of the Array_item_ helper in the general case.
Type=((C_Type)((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Names.get_str(0);
if (((C_Generator)THIS.hard_link.Obj).F_FPC) {
Type=C_String_functions.M_Replace(Type+" ","STR ","String_Str ");
}
else {
Type=C_String_functions.M_Replace(Type+" ","STR ","String ");
}
// Each helper call gets the address of element 0, the item count and the index. Kind 3 uses a
// String helper (the String_Str variant under FPC), kinds 4 and 0 share the byte helper, and every
// other kind uses the name built from Type.
if (((C_Type)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind==((byte)3)&&((C_Generator)THIS.hard_link.Obj).F_FPC) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+Name+":= Array_item_String_Str(@"+Array_name+"[0], "+AL4.AL4_system.Str(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count)+", "+_for_to+");");
}
else if (((C_Type)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind==((byte)3)) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+Name+":= Array_item_String(@"+Array_name+"[0], "+AL4.AL4_system.Str(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count)+", "+_for_to+");");
}
else if (AL4.AL4_system.ArrayContains(new byte[]{4,0},((C_Type)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind)) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+Name+":= Array_item_byte(@"+Array_name+"[0], "+AL4.AL4_system.Str(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count)+", "+_for_to+");");
}
else {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+Name+":= Array_item_"+Type+"(@"+Array_name+"[0], ");
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+(AL4.AL4_system.Str(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count))+", "+_for_to+");");
}
}
else if ("DATA".Equals(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Names.get_str(0))) {
// DATA elements are read by index from the DATA variable's final name. Under FPC they are assigned
// through Assign_PChar; otherwise a plain assignment is used.
if (((C_Generator)THIS.hard_link.Obj).F_FPC) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+Name+".Assign_PChar(");
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Final_name)+"["+_for_to+"]);");
}
else {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+Name+" := ");
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Final_name)+"["+_for_to+"];");
}
}
else if (((C_Type)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind==((byte)6)&&"s".Equals(AL4.AL4_system.Single_symbol(((C_Type)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Final_name,0))) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+Name+" := P"+((C_Type)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Final_name+"("+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".GetObjects("+_for_to+"))^;");
}
else if (((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Is_fixed&&((C_Type)((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_In_type_.Obj).F_Kind==((byte)6)) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+Name+" := "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+"["+_for_to+"];");
}
else {
// The assignment form follows the element type's kind. Kinds 5 and 6 go through Object_assign_hard
// on GetObjects, kinds 0, 1, 2 and 4 use plain assignment, and kind 3 may use Assign_string. Any
// other kind gets no assignment line.
switch (((C_Type)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind){
case ((byte)5):
case ((byte)6):
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+"Object_assign_hard("+Name+", "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".GetObjects("+_for_to+").Obj);");
break;
case ((byte)0):
case ((byte)1):
case ((byte)2):
case ((byte)4):
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+Name+" := "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+_for_from+C_Generator.M_items_name(((C_For)X_F.Obj).F_Array)+"("+_for_to+");");
break;
case ((byte)3):
// Assign_string is used only under FPC when the loop variable's own type has kind 3 and its final
// name is not RESULT.
if (((C_Generator)THIS.hard_link.Obj).F_FPC&&((((C_Type)((C_Var)Var.Obj).F_Type_.Obj).F_Kind==((byte)3))&&"RESULT".Equals(((C_Var)Var.Obj).F_Final_name)==false)) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+Name+".Assign_string("+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+_for_from+C_Generator.M_items_name(((C_For)X_F.Obj).F_Array)+"("+_for_to+"));");
}
else {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+Name+" := "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+_for_from+C_Generator.M_items_name(((C_For)X_F.Obj).F_Array)+"("+_for_to+");");
}
break;
}
}
}
// When the compiler has F_Has_LIMIT_LOOPS set, each pass increments AL4.total_loops.
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Has_LIMIT_LOOPS) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+"inc(AL4.total_loops);");
}
// Unless $NOLONGOP is defined, each pass increments the runtime activity counter and calls
// check_long_operation above 65535. The localized warning is printed only once per generator,
// guarded by F_warning_nolongop.
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$NOLONGOP")<0) {
if (((C_Generator)THIS.hard_link.Obj).F_warning_nolongop==false) {
((C_Generator)THIS.hard_link.Obj.write).F_warning_nolongop=true;
AL4.AL4_system.Write(AL4.AL4_system.Localize_str[78+C_Generator.First_localize_item_C_Generator]+((char)13)+((char)10));
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+"inc(global_activity_counter);");
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+"if global_activity_counter > 65535 then");
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(8)+"check_long_operation;");
}
_for_line_=((C_Generator)THIS.hard_link.Obj).F_im.Count;
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("//***");
((C_For)X_F.Obj.write).F_Continue_label="Cont"+Pos_str;
// M_generate_block emits the loop body into F_im.
THIS.Do.M_generate_block(((C_For)X_F.Obj).F_Block_);
Tmp1=_for_line_;
Tmp2=((C_Generator)THIS.hard_link.Obj).F_im.Count-1;
Tmp2++;
// The scan goes forward from the recorded index because lines inserted above the marker during
// body generation push it down. If the marker is not found, _for_line_ keeps its start index, and
// the check below deletes a line only if it really is the marker.
for (;Tmp1<Tmp2;Tmp1++) {
if ((AL4.AL4_system.global_activity_counter=AL4.AL4_system.global_activity_counter-1)<0) {
AL4.AL4_system.check_long_operation();
}
if ("//***".Equals(((C_Generator)THIS.hard_link.Obj).F_im.get_str((int)Tmp1))==false) {
continue ;
}
_for_line_=Tmp1;
break ;
}
if ("//***".Equals(((C_Generator)THIS.hard_link.Obj).F_im.get_str((int)_for_line_))) {
((C_Generator)THIS.hard_link.Obj).F_im.Delete((int)_for_line_);
}
// A "Cont" label line is emitted before end only when the body used continue and the loop is
// neither endless nor Has_next; Has_next loops already have their cont label at the top.
if ((Infinite_for==false)&&((((C_For)X_F.Obj).F_Continued)&&(((C_For)X_F.Obj).F_Has_next)==false)) {
THIS.Do.M_declare_label(((C_For)X_F.Obj).F_Continue_label);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+((C_For)X_F.Obj).F_Continue_label+": ;");
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"end;");
// Has_next loops always need Brk, because goto is their only exit. Other loops get it only when
// they are not endless and their body used break.
if (((Infinite_for==false)&&((C_For)X_F.Obj).F_Breaked)||((C_For)X_F.Obj).F_Has_next) {
THIS.Do.M_declare_label("Brk"+Pos_str);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"Brk"+Pos_str+": ;");
}
((C_Generator)THIS.hard_link.Obj).F_nesting_block.Remove(X_F);
((C_Generator)THIS.hard_link.Obj).F_nesting_for.Remove(X_F);
}
finally {
((C_Generator)THIS.hard_link.Obj.write).F_list_temps_used=Old_list_temps_used;
}
}
catch (OutOfMemoryException _exception) {
// Out-of-memory errors are reported, then rethrown only when Recursion_counter is above 1;
// otherwise generation of this loop simply stops.
AL4.AL4_system.Any_exception(_exception);
if (AL4.AL4_system.Recursion_counter>1) {
throw ;
}
}
}
finally {
// This releases the hard reference that Object_assign_hard placed on Var, on every exit path
// including the unroll return and the exception.
Var.Ref_dec_hard();
}
}
}}
