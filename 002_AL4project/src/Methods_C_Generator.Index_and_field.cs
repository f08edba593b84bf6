/*
 * Generates Pascal-syntax source text for three kinds of expression node: indexing, field access
 * and constants. Each method reads the node's Arg1, Arg2 and Arg3 operands and variable links,
 * asks M_gen_expr for the text of sub-expressions, and picks an output form from operand kinds,
 * whether an array is fixed, variable modifiers and generator flags such as F_FPC. The generator's
 * F_is_left_side flag is state shared with M_gen_expr. Sub-expressions are generated with the flag
 * cleared, and it is restored in finally blocks; its saved value chooses between setter and getter
 * forms. Left-side forms return an unfinished call and set F_close_br from M_next_close_br.
 */
namespace AL4_project { 
using AL4;
using static AL4.AL4_system;
using static AL4.AL4_object;
public partial class Methods_C_Generator:Methods_AL4_object {
/// <summary>
/// Arg1 is the indexed value, Arg2 the index and Arg3 an optional third operand. Each branch
/// returns once its text is built, and the finally block releases type references and option
/// structs on every exit.
/// </summary>
public virtual string M_gen_index(Ref_obj X_E) {
string R = "";
bool L_brace = false;Ref_obj L_left_type = C_Type.NoneObj_C_Type.hard_link;
Ref_obj L_inner_type = C_Type.NoneObj_C_Type.hard_link;string L_type = "";
Ref_obj L_options = C_Generator.St_type_options.New();bool L_clamp = false;
Ref_obj L_options_2 = C_Generator.St_type_options.New();string L_right = "";
bool L_has_setters = false;Ref_obj L_right_type_2 = C_Type.NoneObj_C_Type.hard_link;
try{do {
// For a non-array operand, a present Arg3 gives AL4.Substring(a1, a2, a3). Otherwise a single
// character is read or replaced.
if(!((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Is_array()) {
if (!Is_none(((C_Expr) X_E.Obj).F_Arg3_)) {
R = "AL4.Substring(" + C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_));
R = R + ", " + C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_));
R = R + ", " + C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg3_)) + ")"; return R;}
// At expression level 1 on the left side, the assignment is emitted as a1 :=
// AL4.Replace_symbol(a1, a2, and the value and closing are left open. F_close_br is set beforehand
// from M_next_close_br.
if (((C_Generator) THIS.hard_link.Obj).F_level_expr == 1 && ((C_Generator) THIS.hard_link.Obj).F_is_left_side) {
((C_Generator) THIS.hard_link.Obj.write).F_close_br = THIS.Do.M_next_close_br();
// The flag is saved and cleared so a1 and a2 are generated as reads, and the finally block
// restores it even if generation throws. The same pattern recurs throughout both methods.
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {
((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
R = C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_)) + " := AL4.Replace_symbol(" + C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_)) + ", " + C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_)) + ",";
} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
return R;}
// Under F_FPC, a non-const variable other than RESULT is read as a1.CharAt(a2). Anything else goes
// through AL4.Single_symbol(a1, a2).
if(((C_Generator) THIS.hard_link.Obj).F_FPC && !"RESULT".Equals(((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Final_name) && !Is_none(((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg) && !((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Is_const) { 
R = C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_)) + ".CharAt(";}
else { 
R = "AL4.Single_symbol(" + C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_)) + ", ";}
R = R + C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_)) + ")"; return R;}
// This covers a non-fixed array whose start index is an operation-11 operand of kind 1 with
// F_Int_c 0 and whose Arg3 is a star operation. In that case a1's text is returned unchanged.
if(((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Is_array() 
&& !((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Is_fixed 
&& !Is_none(((C_Expr) X_E.Obj).F_Arg3_)
&& ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).F_Operation == 11
&&((C_Type) ((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 1
&&((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Int_c == 0
&&((C_Expr) ((C_Expr) X_E.Obj).F_Arg3_.Obj).F_Is_star_operation) {
R = R + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_); return R;}
// Any other three-operand array index builds a New_FixA<type name> call taking List_temps, after
// M_provide_list_temps is called.
if (!Is_none(((C_Expr) X_E.Obj).F_Arg3_)) {
R = R + "New_FixA" + C_Generator.M_array_type_name(((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr());
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {
((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
THIS.Do.M_provide_list_temps();
// Fixed variables declared in a kind 6 type, or variables first named DATA, use the _array
// variant. It passes the address of element 0 and F_Size_value in place of the array itself.
if ((((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Is_fixed && ((C_Type) ((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_In_type_.Obj).F_Kind == 6)
|| "DATA".Equals(((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Names.get_str(0))) { 
L_clamp = true; R = R + "_array";}
R = R + "(List_temps, ";if (L_clamp) { 
R = R + "@" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_) + "[0], " + Str((double) ((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Size_value);}
else { 
R = R + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_);}
R = R + "," + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_) 
+ ", " + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg3_) + ")";
} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
return R;}
// Kind 6 types whose final name starts with uppercase S are indexed through object calls. The left
// side gives SetObjects(a2, {s} with an open tail; otherwise the form is GetObjects(a2).
AL4.AL4_object.Object_assign_hard(ref L_left_type,((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
L_left_type.Ref_dec_hard();
if (((C_Type) L_left_type.Obj).F_Kind == 6 
&& "S".Equals(Single_symbol(((C_Type) L_left_type.Obj).F_Final_name, 0))) {
if (((C_Generator) THIS.hard_link.Obj).F_is_left_side) {L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
R = THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_) + ".SetObjects(";
R = R + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_) + ", {s}";
((C_Generator) THIS.hard_link.Obj.write).F_close_br = THIS.Do.M_next_close_br();
} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
return R;}
R = THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_);
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
R = R + ".GetObjects(" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_) + ")";
} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
return R;}
// The type of Arg1's own first operand is taken here and used below when Arg1 has operation code
// 7.
AL4.AL4_object.Object_assign_hard(ref L_inner_type,((C_Expr) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
L_inner_type.Ref_dec_hard();
// This block handles fixed arrays that are const, first named DATA, or an operation-7 expression
// over a kind 6 type.
if(((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Is_fixed()) {
if ((((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Operation == 7 && ((C_Type) L_inner_type.Obj).F_Kind == 6)
|| "DATA".Equals(((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Names.get_str(0))
|| ((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Is_const) 
{ if (((C_Generator) THIS.hard_link.Obj).F_is_left_side && ((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Modifier.get_bool(3)) {
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
AL4.AL4_object.Object_assign_hard(ref L_options,C_Generator.St_type_options.New().Obj);
((C_Generator.St_type_options) L_options.Obj.write).f_Array = false;L_type = THIS.Do.M_type_gen(((C_Expr) X_E.Obj).Do.M_Type_expr(),L_options);
R = "P" + L_type + "({$IFDEF CPU64} QWORD {$ELSE} LONGWORD {$ENDIF}(@" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_) + "[0]) + (" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_) 
+ " and " + Str((double) (((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).Do.M_Provide_size_value() - 1)) + ") * sizeof(" + L_type + "))^";
} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
return R;}
// This is the same addressing off the left side. Here only the index is generated with the flag
// cleared, while a1 keeps the current flag.
if (((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Modifier.get_bool(3)) {
AL4.AL4_object.Object_assign_hard(ref L_options_2,C_Generator.St_type_options.New().Obj);
((C_Generator.St_type_options) L_options_2.Obj.write).f_Array = false;L_type = THIS.Do.M_type_gen(((C_Expr) X_E.Obj).Do.M_Type_expr(),L_options_2);
R = "P" + L_type + "(";
R = R + "{$IFDEF CPU64} QWORD {$ELSE} LONGWORD {$ENDIF}";
R = R + "(@" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_) + "[0]) + ";
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
R = R + "((" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_);} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
R = R + ") and " + Str((double) (((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).Do.M_Provide_size_value() - 1)) 
+ ") * sizeof(" + L_type + "))^";return R;}
// The DATA check is repeated here for fixed DATA variables that do not carry modifier bit 3.
if ("DATA".Equals(((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Names.get_str(0))) {
// Fixed DATA arrays are read through a Fixed_<items> helper that takes element 0, the size minus
// one and the index. The index is generated with the left-side flag cleared.
R = "Fixed_" + C_Generator.M_array_items_name(((C_Expr) X_E.Obj).F_Arg1_) + "(@" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_)
+ "[0], " + Str((double) (((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).Do.M_Provide_size_value() - 1)); L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;R = R + ", " + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_) + ")";
} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
return R;}
// When F_need_use_pass_through is set, the index is wrapped as a1[pass_through(a2)].
if (((C_Generator) THIS.hard_link.Obj).F_need_use_pass_through) {
R = THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_) + "[pass_through(";
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
R = R + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_) + ")]";
} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
return R;}
// Under F_FPC, a kind 3 array given by operation 11 is read with Array_item_Str. The call passes
// element 0's address and the count of the variable's F_Items_.
if (((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Operation == 11
&& ((C_Type) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind == 3
&& ((C_Generator) THIS.hard_link.Obj).F_FPC) {
R = "Array_item_Str(@" + ((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Final_name + "[0]";
R = R + ", " + Str(((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Items_.Count);
R = R + ", " + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_) + ")";return R;}
if (((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Is_fixed()) {
if (((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Operation == 11) { 
// For operation 11 the variable's final name is used directly, otherwise the generated text of
// Arg1. L_right appears twice, once for the address and once for LENGTH.
L_right = ((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Final_name;}
else { 
L_right = THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_);}
R = "Array_item_";
// Kinds 4 and 0 use the Byte helper. Without F_FPC, the type's first name gets a space appended
// and "STR " replaced by "String", so STR becomes String. Under F_FPC the name is used as it
// stands.
if (ArrayContains(new byte[]{4, 0}, ((C_Type) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind)) { 
R = R + "Byte";}
else if(!((C_Generator) THIS.hard_link.Obj).F_FPC) { 
R = R + C_String_functions.M_Replace(((C_Type) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Names.get_str(0) + " ", "STR ", "String");}
else { 
R = R + ((C_Type) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Names.get_str(0);}
R = R + "(@" + L_right + "[0], LENGTH(" + L_right + ")," + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_) + ")";
// A kind 0 result from the Byte helper is turned into a comparison with 0.
if (((C_Type) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind == 0) { 
R = "(" + R + " <> 0)";}
return R;}
R = THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_);
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
R = R + "[" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_) + "]";
} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
return R;}}
// In the general case, a1 is generated as a read. The saved flag then chooses a .Set<items> call
// for a target or a .Get<items> call for a value.
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
R = THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_);} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
if (((C_Generator) THIS.hard_link.Obj).F_is_left_side) {R = R + ".Set";
L_has_setters = true;} 
else { R = R + ".Get";}
R = R + C_Generator.M_items_name(((C_Expr) X_E.Obj).F_Arg1_);
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
R = R + "(" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg2_);} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
// A setter ends with an open ", " after the index and sets F_close_br. A getter call is closed
// here instead.
if (L_has_setters) { 
R = R + ", ";((C_Generator) THIS.hard_link.Obj.write).F_close_br = THIS.Do.M_next_close_br();} 
else {R = R + ")";AL4.AL4_object.Object_assign_hard(ref L_right_type_2,((C_Expr) X_E.Obj).Do.M_Type_expr().Obj);
L_right_type_2.Ref_dec_hard();
// A getter result whose type is kind 6, with a final name starting with lowercase s, is cast to
// P<name> and dereferenced.
if (((C_Type) L_right_type_2.Obj).F_Kind == 6 
&& "s".Equals(Single_symbol(((C_Type) L_right_type_2.Obj).F_Final_name, 0))) {R = "P" + ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Final_name + "(" + R + ")^";}}
} while(false);} finally{
	// This runs on every return inside the do-while, so each path releases the held types and
	// discards both option structs.
	L_left_type.Ref_dec_hard();
	L_inner_type.Ref_dec_hard();
	L_options.Discard_struct();
	L_options_2.Discard_struct();
	L_right_type_2.Ref_dec_hard();
}return R;}
/// <summary>
/// Builds the text for accessing the field F_Var_arg on Arg1. Each case breaks out of the do-while,
/// so the finally block releases L_left_type before R is returned.
/// </summary>
public virtual string M_gen_field(Ref_obj X_E) {
string R = "";Ref_obj L_left_type = C_Type.NoneObj_C_Type.hard_link;bool L_brace = false;
try{do {AL4.AL4_object.Object_assign_hard(ref L_left_type,((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
L_left_type.Ref_dec_hard();
// Kind 6 types whose final name starts with lowercase s use plain dot access on a1.
if (((C_Type) L_left_type.Obj).F_Kind == 6 
&&"s".Equals(Single_symbol(((C_Type) L_left_type.Obj).F_Final_name, 0))) {L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
R = THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_);} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
R = R + "." + ((C_Var) ((C_Expr) X_E.Obj).F_Var_arg.Obj).F_Final_name;break;}
// When F_kol is not negative, a kind 6 base is emitted as P<Type>(a1.Obj).field. The .Obj step is
// skipped when a1's variable is named Result, and the text goes through M_reduce_hardlink_obj. A
// .write is added when the saved flag marks the field as a target.
if (((C_Generator) THIS.hard_link.Obj).F_kol >= 0 && ((C_Type) L_left_type.Obj).F_Kind == 6) {
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;
R = "P" + ((C_Type) L_left_type.Obj).F_Final_name + "(" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_);
if (!"Result".Equals(((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Final_name)) { 
R = C_Generator.M_reduce_hardlink_obj(R + ".Obj");}
if (L_brace) { R = R + ".write";} 
R = R + ")." + ((C_Var) ((C_Expr) X_E.Obj).F_Var_arg.Obj).F_Final_name;
} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
break;}
// For kinds 5 and 6, a field first named DATA is emitted by its final name alone. Otherwise the
// cast <Type>(a1...) follows the same .Obj and .write rules, and the break inside the try still
// restores the flag.
if (ArrayContains(new byte[]{5, 6}, ((C_Type) L_left_type.Obj).F_Kind)) {
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;if ("DATA".Equals(((C_Var) ((C_Expr) X_E.Obj).F_Var_arg.Obj).F_Names.get_str(0))) {
R = ((C_Var) ((C_Expr) X_E.Obj).F_Var_arg.Obj).F_Final_name;break;}R = ((C_Type) L_left_type.Obj).F_Final_name + "(" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_);
if (!"Result".Equals(((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Final_name)) { R = C_Generator.M_reduce_hardlink_obj(R + ".Obj");}
if (L_brace) {R = R + ".write";}
R = R + ")." + ((C_Var) ((C_Expr) X_E.Obj).F_Var_arg.Obj).F_Final_name;
} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
break;}
// Other types are cast through a <Type>__<base type> name applied to a1 before the field name.
L_brace = ((C_Generator) THIS.hard_link.Obj).F_is_left_side;
try {((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = false;R = ((C_Type) L_left_type.Obj).F_Final_name + "__";
R = R + ((C_Type) ((C_Type) L_left_type.Obj).F_Base_.Obj).F_Final_name
+ "(" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Arg1_) + ")." + ((C_Var) ((C_Expr) X_E.Obj).F_Var_arg.Obj).F_Final_name; 
} finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = L_brace;}
// A kind 3 field read off the left side is wrapped in String(...).
if (((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 3 && !((C_Generator) THIS.hard_link.Obj).F_is_left_side) { 
R = "String(" + R + ")";}
} while(false);} finally{
	L_left_type.Ref_dec_hard();
}return R;}
/// <summary>
/// Constants are delegated to M_gen_const_value with the node's variable.
/// </summary>
public virtual string M_gen_const(Ref_obj X_E) {string R = "";
R = THIS.Do.M_gen_const_value(((C_Expr) X_E.Obj).F_Var_arg);return R;}
}}
