/*
 * Generates the C# text for one source loop and appends it line by line to the generator's output
 * list F_o. The loop can be an infinite loop, a counted range (optionally clamped to an array's
 * bounds), or a walk over an array or constant list. Labels and temporaries are named from the
 * statement number plus a running loop counter. While the body is generated, the loop sits in
 * F_nesting_for, and F_list_temps_used starts cleared so the body alone decides whether list
 * temporaries must be cleared on every pass. After the body, a marker line is resolved, the
 * closing brace is written, and `Cont`/`Brk_` labels are added where they are needed.
 */
using System;
using AL4;
namespace AL4_project{
public partial class Methods_C_Generator : Methods_AL4_object{
/// <summary>
/// Emits the loop described by X_F into F_o at the current F_spaces indentation, then generates its
/// body through M_generate_block. The generator's temps flag is restored on every exit path. The
/// loop is also removed from F_nesting_for on the unroll return and at the normal end.
/// </summary>
public virtual void M_generate_for(Ref_obj X_F){
string V_Var=""; string V_typecast=""; string V_idx_name=""; string V_for=""; string V_deffor=""; bool V_infinite_loop=false; bool V_int_or_long=false; string V_from=""; string V_to=""; int V_i=0; string V_cnt=""; int V_loop_start=0; int V_i1=0;
try{ 
// Saves the caller's temps flag and then clears it. Only helpers called while this loop's body is
// generated can set it again, and the restore in the finally hands the outer loop its own value
// back.
bool X_P_save=((C_Generator)THIS.hard_link.Obj).F_list_temps_used;
try{ 
((C_Generator)THIS.hard_link.Obj.write).F_list_temps_used=false;
((C_Generator)THIS.hard_link.Obj.write).F_nesting_for.Add(X_F);
// Unrolling is taken only when the loop asks for it, its factor is not negative, and the
// compiler's optimization string contains "U". M_unroll_for then does all the output, so the loop
// is popped from the nesting list here before the early return.
if (((C_For)X_F.Obj).F_Unroll && ((C_For)X_F.Obj).F_Unroll_factor>=0 && ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Optimizations.IndexOf("U")>=0){
THIS.Do.M_unroll_for(X_F); 
((C_Generator)THIS.hard_link.Obj).F_nesting_for.Remove(X_F);
return;}
V_Var=((C_Var)((C_For)X_F.Obj).F_Var.Obj).F_Final_name;
// A loop variable of type kind 4 gets a "(byte)" cast on its start and end values. This cast is
// used only by the two plain range forms further down.
if (AL4_system.ArrayContains(new byte[] {4}, ((C_Type)((C_Var)((C_For)X_F.Obj).F_Var.Obj).F_Type_.Obj).F_Kind))  
V_typecast="(byte)";
// A replaced variable is written under its replacement's final name.
if (((C_Var)((C_For)X_F.Obj).F_Var.Obj).F_Replaced)
V_Var=((C_Var)((C_Var)((C_For)X_F.Obj).F_Var.Obj).F_Replace_to_.Obj).F_Final_name;
((C_Generator)THIS.hard_link.Obj.write).F_total_for=((C_Generator)THIS.hard_link.Obj).F_total_for+1;
// Suffix shared by every generated name for this loop. For example, statement 7 as the third loop
// gives "_7_3", which makes "from_7_3", "to_7_3" and "Cont_7_3".
V_deffor="_"+AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt)+"_"+AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_for);
if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Array))
{ 
// Array loops get a separate int index declared in the for header, named like "idx_7_3_3". Without
// an array, the loop variable itself is the index.
V_idx_name="idx"+V_deffor+"_"+AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_for);
V_for="int ";
} else V_idx_name=V_Var;
((C_For)X_F.Obj.write).F_Index_var=V_idx_name;
if (((C_For)X_F.Obj).F_Infinite)
{ V_infinite_loop=true;
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"while (true) {");
}
else if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Range1))
{ V_int_or_long=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Int32 || !AL4_system.Is_none(((C_For)X_F.Obj).F_Array);
// Bounds are int when the compiler is in Int32 mode or an array is indexed, and long otherwise.
if (V_int_or_long)
 V_from="int";
else V_from="long";
V_from=V_from+" from"+V_deffor+" = ";
// Operation 11 on the array expression selects the constant-list form. Here the start value is
// cast to int only when the compiler is not in Int32 mode.
if (((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Operation==11)
{ if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Int32)
 V_from+="(int)";
V_from=V_from+"("+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1))+");";}
else if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Array) && ((C_For)X_F.Obj).F_Downto)
{ if (V_int_or_long)
 V_from+="(int)";
// Counting down over an array: the start is passed through M_min_max "imin" together with the
// array's Count-1.
V_from=V_from+C_Generator.M_min_max("imin",C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1)),THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".Count-1")+";";}
else if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Array))
{ if (V_int_or_long)
 V_from+="(int)";
// Counting up over an array: the start is passed through M_min_max "imax" together with 0.
V_from=V_from+C_Generator.M_min_max("imax",C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1)),"0")+";";}
else{ if (V_int_or_long)
 V_from+="(int)";
V_from=V_from+"("+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1))+");";}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+V_from);
if (V_int_or_long) V_to="int";else V_to="long";
 V_to=V_to+" to"+V_deffor+" = ";
// Constant-list form without Has_next: both bounds are used as written, and the header compares
// with <= or >=, so both ends are inclusive.
if (((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Operation==11 && !((C_For)X_F.Obj).F_Has_next)
{ if (V_int_or_long)
 V_to+="(int)";
V_to=V_to+"("+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2))+");";
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+V_to);
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"for ("+V_for+V_idx_name+" = from"+V_deffor+"; "+V_idx_name+" ");
if (((C_For)X_F.Obj).F_Downto)
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+">=");
else ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"<=");
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+" to"+V_deffor+"; "+V_idx_name);
if (((C_For)X_F.Obj).F_Downto)
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"--");
else ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"++");
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+") {");}
else if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Array) || ((C_For)X_F.Obj).F_Has_next)
{
 // The array and Has_next forms turn the inclusive end into an exclusive bound. Counting up, the
 // emitted "to++" moves an end of 3 to 4. Counting down, the end is passed through "imax" with 0
 // and then decremented.
 if (V_int_or_long)
 V_to+="(int)";
if (((C_For)X_F.Obj).F_Downto)
V_to=V_to+C_Generator.M_min_max("imax",C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2)),"0")+"; to"+V_deffor+"--;";
else V_to=V_to+"("+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2))+"); to"+V_deffor+"++;";
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+V_to);
// Has_next loops have no condition in the header. The index starts one step outside the range, and
// the Cont label at the top of the body steps it and tests it. For example, from 1 and to 3 gives
// to_x = 4 and idx = 0; then Cont sets idx to 1, and the loop exits when idx >= 4.
if (((C_For)X_F.Obj).F_Has_next)
{ ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"for ("+V_for+V_idx_name+" = from"+V_deffor);
// For a downward loop the start is from+1, because the Cont line steps it back down before the
// first test.
if (((C_For)X_F.Obj).F_Downto)
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"+1");
else ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"-1");
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"; ;) {");
((C_For)X_F.Obj.write).F_Continue_label="Cont"+V_deffor;
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+((C_For)X_F.Obj).F_Continue_label+": ");
if (((C_For)X_F.Obj).F_Downto)
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+V_idx_name+"--;");
else ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+V_idx_name+"++;");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"if ("+V_idx_name);
// The exit test jumps to Brk_ plus the statement number. That label is always written after the
// loop for Has_next loops.
if (((C_For)X_F.Obj).F_Downto)
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+" <= ");
else ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+" >= ");
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+" to"+V_deffor+") goto Brk_"+AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt)+";");
}
else{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"for ("+V_for);
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+V_idx_name+" = from"+V_deffor+"; "+V_idx_name);
if (((C_For)X_F.Obj).F_Downto)
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+">");
else ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"<");
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+" to"+V_deffor+"; "+V_idx_name);
if (((C_For)X_F.Obj).F_Downto)
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"--");
else ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"++");
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+") {");
}
}
else if (((C_For)X_F.Obj).F_Downto)
{
 // Plain downward range: the end is decremented and the test is ">". For example, from 5 and to 2
 // gives to_x = 1, so the loop runs 5, 4, 3, 2.
 if (V_int_or_long)
 V_to+="(int)";
V_to=V_to+"("+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2))+"); to"+V_deffor+"--;";
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+V_to);
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"for ("+V_Var+" = "+V_typecast+" from"+V_deffor+"; "+V_Var+" > "+V_typecast+"to"+V_deffor+"; "+V_Var+"--) {");}
else
{
 // Plain upward range: the end is incremented and the test is "<". For example, from 1 and to 3
 // gives to_x = 4, so the loop runs 1, 2, 3.
 if (V_int_or_long)
 V_to+="(int)";
V_to=V_to+"("+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2))+"); to"+V_deffor+"++;";
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+V_to);
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"for ("+V_Var+" = "+V_typecast+" from"+V_deffor+"; "+V_Var+" < "+V_typecast+"to"+V_deffor+"; "+V_Var+"++) {");}
}else
{ if (((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Operation==11)
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"int count"+V_deffor+" = "+AL4_system.Str(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count)+";");
else
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"int count"+V_deffor+" = "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".Count;");
// Walk over the whole collection. The count comes from the constant list's item total or from the
// runtime Count, and is read once before the loop. Has_next uses the same index -1 start and Cont
// step-and-test pattern as the range form.
if (((C_For)X_F.Obj).F_Has_next)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"for ("+V_for+V_idx_name+" = -1; ;) {");
((C_For)X_F.Obj.write).F_Continue_label="Cont"+V_deffor;
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+((C_For)X_F.Obj).F_Continue_label+": "+V_idx_name+"++;");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"if ("+V_idx_name+" >=  count"+V_deffor+") goto Brk_"+AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt)+";");}
else ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"for ("+V_for+V_idx_name+" = 0; "+V_idx_name+" < count"+V_deffor+"; "+V_idx_name+"++) {");
}
// For the constant-list form this check runs after every header form, ranges included. The element
// is read from an inline array literal of the list items. The (uint) comparison makes both
// negative indexes and indexes past the end fall back to a default value.
if (((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Operation==11)
{ ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+V_Var+"= (uint)"+V_idx_name+" < "+AL4_system.Str(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count)+" ? new ");
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+THIS.Do.M_type_gen(((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr(),"")+"[]{");
// Items are written eight columns deeper. The finally restores F_spaces even if constant
// generation throws.
string X_P_ind=((C_Generator)THIS.hard_link.Obj).F_spaces;
try{ 
((C_Generator)THIS.hard_link.Obj.write).F_spaces=((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(8);
for (V_i=0;V_i<((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count;V_i++)
{ 
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+THIS.Do.M_gen_const_value(((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.get_obj(V_i)));
// Every item except the last gets a trailing comma.
if (V_i<((C_Var)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).F_Var_arg.Obj).F_Items_.Count-1)
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+",");
}}
finally {((C_Generator)THIS.hard_link.Obj.write).F_spaces=X_P_ind;}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+"}["+V_idx_name+"] : ");
// The fallback value depends on the element kind: false for 0, "0" for 1, 2 and 4, an empty string
// literal for 3. Kinds 5 and 6 add nothing, so the line ends after the colon.
switch(((C_Type)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind)
{
case 5: case 6: 
break;
case 0: 
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"false;");
break;
case 1: case 2: case 4: 
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"0;");
break;
case 3: 
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"\"\";");
break;
}}
else if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Array))
{ 
// For runtime arrays the element is copied into the loop variable with the typed getter for its
// kind. Object kinds 5 and 6 go through Object_assign_hard.
switch(((C_Type)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind)
{
case 5: case 6: 
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+"AL4_object.Object_assign_hard(ref "+V_Var+", "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".get_obj("+V_idx_name+").Obj);");
break;
case 4: 
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+V_Var+" = "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".get_byte("+V_idx_name+");");
break;
case 0: 
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+V_Var+" = "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".get_bool("+V_idx_name+");");
break;
case 1: 
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+V_Var+" = "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".get_int("+V_idx_name+");");
break;
case 2: 
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+V_Var+" = "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".get_real("+V_idx_name+");");
break;
case 3: 
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+V_Var+" = "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".get_str("+V_idx_name+");");
break;
}}
// When LIMIT_LOOPS is enabled, each pass adds one to the global loop total.
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Has_LIMIT_LOOPS)
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+"AL4_system.total_loops += 1;");
// Unless $NOLONGOP is defined, each pass decrements the activity counter and calls
// check_long_operation when it drops below zero. F_warning_nolongop makes the console warning
// appear once per generator, not once per loop.
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$NOLONGOP")<0)
{ if (!((C_Generator)THIS.hard_link.Obj).F_warning_nolongop)
 { ((C_Generator)THIS.hard_link.Obj.write).F_warning_nolongop=true;
 AL4_system.Write(AL4_system.Localize_str[32+C_Generator.First_localize_item_C_Generator]+"\r\n");}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+"if (--AL4_system.global_activity_counter < 0)");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(8)+"AL4_system.check_long_operation();");
}
if (AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0).Length>0 && "LA".IndexOf(AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0))>=0 && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final)
{
string X_P_ind=((C_Generator)THIS.hard_link.Obj).F_spaces;
try{ 
((C_Generator)THIS.hard_link.Obj.write).F_spaces=((C_Generator)THIS.hard_link.Obj).F_spaces+"  /**/";
V_cnt=THIS.Do.M_make_cnt(((C_For)X_F.Obj).F_Line);}
finally {((C_Generator)THIS.hard_link.Obj.write).F_spaces=X_P_ind;}}
V_loop_start=((C_Generator)THIS.hard_link.Obj).F_o.Count;
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("//***");
((C_For)X_F.Obj.write).F_Continue_label="Cont"+V_deffor;
// The body may set F_list_temps_used and may insert lines into F_o, which can move the marker.
THIS.Do.M_generate_block(((C_For)X_F.Obj).F_Block_); 
if (!"".Equals(V_cnt))
{ 
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"  AL4_system.inc_cnt(ref CNT_"+V_cnt+", ref CNT1_"+V_cnt+");");
}
// The marker is searched for from its first position onward. If it is not found, V_loop_start
// keeps the original position.
for (V_i1=V_loop_start;V_i1<((C_Generator)THIS.hard_link.Obj).F_o.Count;V_i1++)
{ 
if ("//***".Equals(((C_Generator)THIS.hard_link.Obj).F_o.get_str(V_i1)))
{ V_loop_start=V_i1;
break;}
}
// When the body used list temporaries, the clearing call goes just before the marker, at the top
// of the body. The index is then moved forward so it points at the marker again.
if (((C_Generator)THIS.hard_link.Obj).F_list_temps_used)
{ 
((C_Generator)THIS.hard_link.Obj).F_o.Insert(V_loop_start,((C_Generator)THIS.hard_link.Obj).F_spaces+"ArrayAny.clear_list_temps(List_temps);");
V_loop_start++;}
// The marker is deleted only if it really sits at that position.
if ("//***".Equals(((C_Generator)THIS.hard_link.Obj).F_o.get_str(V_loop_start)))
 ((C_Generator)THIS.hard_link.Obj).F_o.Delete(V_loop_start);
// An end-of-body Cont label is written only for non-infinite loops that use continue and are not
// Has_next. Has_next loops already have their label at the top.
if (!V_infinite_loop && ((C_For)X_F.Obj).F_Continued && !((C_For)X_F.Obj).F_Has_next)
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+((C_For)X_F.Obj).F_Continue_label+": ;");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"}");
// Brk_ is written for Has_next loops, which always jump to it, and otherwise only for loops that
// break or are infinite, and only if F_used_brk shows that the label is referenced.
if ((!V_infinite_loop && ((C_For)X_F.Obj).F_Breaked) || ((C_For)X_F.Obj).F_Infinite || ((C_For)X_F.Obj).F_Has_next)
{
if (((C_Generator)THIS.hard_link.Obj).F_used_brk.IndexOf("Brk_"+AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt))>=0 || ((C_For)X_F.Obj).F_Has_next)
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"Brk_"+AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt)+": ;");
}
((C_Generator)THIS.hard_link.Obj).F_nesting_for.Remove(X_F);
}
finally {((C_Generator)THIS.hard_link.Obj.write).F_list_temps_used=X_P_save;}}
catch(OutOfMemoryException ex){  AL4_system.Any_exception(ex);
// Out-of-memory is reported through Any_exception. It is rethrown only when Recursion_counter is
// above 1, and is swallowed at the outermost level.
if (AL4_system.Recursion_counter>1) throw;}
}}}
