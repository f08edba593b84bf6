/*
 * Compiles constant values and three block statements (SILENT, DEBUG and PUSH) for the function
 * being compiled. M_scan_constant reads a constant of a given type through the function's parser.
 * M_check_duplicated_case keeps a flat list of start/end pairs to spot repeated case labels.
 * M_compile_silent, M_compile_debug and M_compile_push each save a compiler or function flag,
 * compile a nested body through M_compile_block, and restore the flag in a finally block. The
 * compiler reached by C_Fun.M_comp supplies the current class and function, and statements
 * compiled inside DEBUG and PUSH bodies are moved into the wrapping C_Assign's F_Block_ and into
 * the current function's F_Keep_statements.
 */
using System;
using AL4;
namespace AL4_project {
public partial class Methods_C_Fun : Methods_AL4_object {

// Scans constant value and writes that value to constant variable
// declaration for type X_T.
public virtual Ref_obj M_scan_constant(Ref_obj X_T) {
Ref_obj X_C = C_Var.NoneObj_C_Var.hard_link;
string S_I = "";
Ref_obj I_E_type = C_Type.NoneObj_C_Type.hard_link;
Ref_obj I_Var = C_Var.NoneObj_C_Var.hard_link;
string S_J = "";
Ref_obj J_E_type = C_Type.NoneObj_C_Type.hard_link;
string S_Item_name = "";
long I_I = 0;
string S_K = "";
string[] A_0;
try {
// The constant is created owned by the compiler's current function, marked constant, typed by a
// weak link to X_T and stamped with the parser's current line before CONSTRUCT runs.
AL4_object.Object_assign_hard(ref X_C, C_Var.New().Owned_by(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun).Obj);
((C_Var)X_C.Obj.write).F_Is_const = true;
AL4_object.Object_assign_weak(ref ((C_Var)X_C.Obj.write).F_Type_, X_T.Obj);
((C_Var)X_C.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
((C_Var)X_C.Obj).Do.CONSTRUCT();
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
// A value starting with a letter is taken as the name of an existing constant of the current
// class, whatever kind X_T has; the literal branches below run only when the next character is not
// a letter.
if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Is_letter(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))
{
S_I = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
AL4_object.Object_assign_hard(ref I_E_type, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
AL4_object.Object_assign_hard(ref I_Var, ((C_Type)I_E_type.Obj).Do.M_Search_const(S_I, true).Obj);
I_Var.Ref_dec_hard();
// An unknown name is reported with the name between two localized texts; the integer, real and
// string fields are then all copied, so no check of the named constant's kind is needed.
if (AL4_system.Is_none(I_Var))
{
A_0 = new string[]{AL4_system.Localize_str[194 + C_Fun.First_localize_item_C_Fun], " ", S_I, " ", AL4_system.Localize_str[195 + C_Fun.First_localize_item_C_Fun]};
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(A_0[0] + A_0[1] + A_0[2] + A_0[3] + A_0[4]);
};
((C_Var)X_C.Obj.write).F_Int_c = ((C_Var)I_Var.Obj).F_Int_c;
((C_Var)X_C.Obj.write).F_Real_c = ((C_Var)I_Var.Obj).F_Real_c;
((C_Var)X_C.Obj.write).F_Str_c = ((C_Var)I_Var.Obj).F_Str_c;
return X_C;
}else switch(((C_Type)X_T.Obj).F_Kind)
{
// Kinds 1, 2 and 3 read a literal straight into the matching field: F_Int_c via M_Integer,
// F_Real_c via M_Real_number, F_Str_c via M_Scan_string_const.
case 1: ((C_Var)X_C.Obj.write).F_Int_c = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer(); break;
case 2: ((C_Var)X_C.Obj.write).F_Real_c = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Real_number(); break;
case 3: ((C_Var)X_C.Obj.write).F_Str_c = THIS.Do.M_Scan_string_const(16); break;
// When the next symbol is "{", a type name and a dot come before the quoted item; the item name
// itself sits between single quotes.
case 4: 
if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("{"))
{
S_J = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
AL4_object.Object_assign_hard(ref J_E_type, ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Find_type(S_J).Obj);
J_E_type.Ref_dec_hard();
// A type of kind 5 found first acts as a qualifier: a dot and a second type name follow, and only
// the second type is checked below.
if (((C_Type)J_E_type.Obj).F_Kind == 5)
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
S_J = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
AL4_object.Object_assign_hard(ref J_E_type, ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Find_type(S_J).Obj);
J_E_type.Ref_dec_hard();
};
if (((C_Type)J_E_type.Obj).F_Kind != 4) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[196 + C_Fun.First_localize_item_C_Fun] + ": " + S_J);
// The named type must be the very object X_T, not merely another kind-4 type.
if (J_E_type.Obj != X_T.Obj) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[197 + C_Fun.First_localize_item_C_Fun] + ": " + S_J);
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
};
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
// Besides identifier characters the item name may contain hyphens and digits, and the quotes stay
// in the lookup key, so item red is searched as 'red'.
S_Item_name = "'" + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident_ex("-0123456789") + "'";
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
// X_C is switched to the enum item found in X_T, so the value returned here is not the variable
// created at the start.
AL4_object.Object_assign_hard(ref X_C, ((C_Type)X_T.Obj).Do.M_Find_enum_item(S_Item_name).Obj);
X_C.Ref_dec_hard();
break;
// Kind 0 accepts only TRUE or FALSE: TRUE sets I_I to 0 and stores F_Int_c 1, FALSE sets I_I to 1
// and stores 0; any other word leaves I_I at -1 and reaches the error, which quotes the text from
// M_Next20.
case 0: 
I_I = -1;
S_K = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
switch(S_K)
{
case "FALSE": I_I = 1; break;
case "TRUE": I_I = 0; break;
}
;
switch(I_I)
{
case 0: ((C_Var)X_C.Obj.write).F_Int_c = 1; break;
case 1: ((C_Var)X_C.Obj.write).F_Int_c = 0; break;
default: ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[198 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20()); break;
}
;
break;
// Kinds 5 and 6 have no literal form here; the error names the kind through
// C_Type.Names_E_kind_type.
case 5: 
case 6: 
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[199 + C_Fun.First_localize_item_C_Fun] + " " + C_Type.Names_E_kind_type[(int)((C_Type)X_T.Obj).F_Kind]);
break;
};
return X_C;
}
finally {
// Only the lookup locals are released; X_C is handed back to the caller.
I_E_type.Ref_dec_hard();
I_Var.Ref_dec_hard();
J_E_type.Ref_dec_hard();}
}



// Returns true if the case label range X_V1..X_V2 is already in X_A;
// otherwise adds it to X_A as a pair.
public virtual bool M_check_duplicated_case(Ref_obj X_V1, Ref_obj X_V2, ArrayObjHard X_A) {
// S_Found is the result; B_Found holds the comparison for one stored pair.
bool S_Found = false;
Ref_obj O_V2 = C_Var.NoneObj_C_Var.hard_link;
bool B_Found = false;
int I_i0 = 0;
int I_i1 = 0;
try {
// X_A is a flat list where each start is followed by its end, as appended at the bottom; the bound
// is read once before the loop.
I_i1 = X_A.Count;
for(I_i0 = 0;I_i0 < I_i1;I_i0++)
{
AL4_object.Object_assign_hard(ref O_V2, X_A.get_obj(I_i0).Obj);
// Each pass decrements the global activity counter, and check_long_operation runs when it drops
// below zero; the other loops here do the same.
if ((--AL4_system.global_activity_counter < 0)) {AL4_system.check_long_operation();};
// Only slots holding a start are compared: O_V2 is that start and get_obj(I_i0 + 1) is its end.
if (AL4_system.Safe_rest(I_i0, 2) == 0)
{
switch(((C_Type)((C_Var)X_V1.Obj).F_Type_.Obj).F_Kind)
{
// An integer range counts as found when X_V1 is not above a stored end and X_V2 is not below
// that stored start; with stored 10..20, both a new 12..15 and 5..12 are duplicates.
case 1: B_Found = !(((C_Var)X_V1.Obj).F_Int_c > ((C_Var)X_A.get_obj(I_i0 + 1).Obj).F_Int_c) && !(((C_Var)X_V2.Obj).F_Int_c < ((C_Var)O_V2.Obj).F_Int_c); break;
// For strings, and for kinds 0 and 4, only X_V1 is compared with the stored start and X_V2 is not
// consulted; strings compare by content, kinds 0 and 4 by object identity.
case 3: B_Found = ((C_Var)O_V2.Obj).F_Str_c.Equals((((C_Var)X_V1.Obj).F_Str_c)); break;
case 0: case 4: 
B_Found = X_V1.Obj == O_V2.Obj; break;
// Kinds 2, 5 and 6 report an error; if M_Err returns, B_Found is still false and the scan
// continues.
case 2: case 5: case 6: 
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[200 + C_Fun.First_localize_item_C_Fun]); break;
};
// A match returns true at once without appending, so each range enters X_A only while it overlaps
// no stored one.
if (B_Found)
{
S_Found = true;
return S_Found;
}}};
// With no match the range is appended as start then end; an empty list becomes [X_V1, X_V2] and
// the call returns false.
X_A.Add(X_V1);
X_A.Add(X_V2);
return S_Found;
}
catch(OutOfMemoryException E_out_of_memory) {
// On out-of-memory the error is reported, then rethrown when Recursion_counter is above 1;
// otherwise false is returned.
AL4_system.Any_exception(E_out_of_memory);
if (AL4_system.Recursion_counter > 1) throw;
return false;
}
finally {
O_V2.Ref_dec_hard();}
}



// Like M_compile_block but value of global_comp.is_silent is override to true for compiled statements.
// Then original value is restored.
// Preconditions: X_block.size = 0
// This procedure skips OF or ; after compiled statements.
public virtual void M_compile_silent(ArrayObjHard X_Block) {
long L_start_line = 0;
string S_block_end = "";
// The start line is kept so the closing message can name where SILENT began, with 1 added for
// display.
L_start_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
// The returned text is what must close the block: ";" is checked with M_Want_semicolon at the end,
// anything else with M_Wait.
S_block_end = THIS.Do.M_symbol_starting_block(C_Statement.NoneObj_C_Statement.hard_link);
if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
// The old F_Is_silent is restored in finally, so errors thrown from M_compile_block and nested
// SILENT blocks leave the outer setting intact.
bool B_is_silent = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Is_silent;
try {
((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Is_silent = true;
THIS.Do.M_compile_block(X_Block);
}
finally {
((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Is_silent = B_is_silent;
}
if (";".Equals((S_block_end))) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Want_semicolon("ending SILENT started at line " + AL4_system.Str((L_start_line + 1)));
else ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(S_block_end);
}



// Like M_compile_block but the debug imports of the current class are accessible
// while compiling, and the statements are wrapped in a DEBUG statement that is
// ignored when X_Active is false.
public virtual void M_compile_debug(ArrayObjHard X_Block, bool X_Active) {
Ref_obj O_X_class = C_Type.NoneObj_C_Type.hard_link;
long L_n_type_imports = 0;
Ref_obj O_I = C_Type.NoneObj_C_Type.hard_link;
Ref_obj O_assign = C_Assign.NoneObj_C_Assign.hard_link;
DynAObjHard X_dyn_statements = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
Ref_obj O_s = C_Statement.NoneObj_C_Statement.hard_link;
long I_i2 = 0;
long I_i3 = 0;
try {
try {
// L_n_type_imports records how many imports the class had on entry, so entries appended afterwards
// can be deleted at the end.
AL4_object.Object_assign_hard(ref O_X_class, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
L_n_type_imports = ((C_Type)O_X_class.Obj).F_Import_.Count;
int I_i0 = 0;
int I_i1 = 0;
I_i1 = ((C_Type)O_X_class.Obj).F_Debug_import_.Count;
for(I_i0 = 0;I_i0 < I_i1;I_i0++)
{
AL4_object.Object_assign_hard(ref O_I, ((C_Type)O_X_class.Obj).F_Debug_import_.get_obj(I_i0).Obj);
if ((--AL4_system.global_activity_counter < 0)) {AL4_system.check_long_operation();};
// Debug imports already present in F_Import_ are skipped, so only missing ones are appended.
if (((C_Type)O_X_class.Obj).F_Import_.IndexOf(O_I) < 0) ((C_Type)O_X_class.Obj.write).F_Import_.Add(O_I);
};
bool B_Compiling_debug = ((C_Fun)THIS.hard_link.Obj).F_Compiling_debug;
try {
((C_Fun)THIS.hard_link.Obj.write).F_Compiling_debug = true;
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[201 + C_Fun.First_localize_item_C_Fun]);
// A missing colon after the header only produces a warning.
if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(":")) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[202 + C_Fun.First_localize_item_C_Fun]);
// The DEBUG statement is a C_Assign with F_Work 17 whose F_Ignore is set when X_Active is false;
// it is added to X_Block before its body is compiled.
AL4_object.Object_assign_hard(ref O_assign, C_Assign.New().Obj);
((C_Assign)O_assign.Obj.write).F_Work = 17;
((C_Assign)O_assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
((C_Assign)O_assign.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
AL4_object.Object_assign_weak(ref ((C_Assign)O_assign.Obj.write).F_Function_, THIS.hard_link.Obj);
((C_Assign)O_assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
((C_Assign)O_assign.Obj.write).F_Ignore = !X_Active;
((C_Statement)O_assign.Obj).Do.CONSTRUCT();
X_Block.Add(O_assign);
// When the body starts with a double quote, M_compile_output compiles it into the temporary list
// first; the list is moved into F_Block_ and emptied so the later M_compile_block starts from an
// empty list.
if ((("" + '\"').Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))) 
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[203 + C_Fun.First_localize_item_C_Fun]);
X_dyn_statements.Delete_range(0, 2147483647);
X_dyn_statements.Clear();
THIS.Do.M_compile_output(X_dyn_statements, true);
int I_i4 = 0;
I_i3 = X_dyn_statements.Count;
for(I_i4 = 0;I_i4 < I_i3;I_i4++)
{
AL4_object.Object_assign_hard(ref O_s, X_dyn_statements.get_obj(I_i4).Obj);
if ((--AL4_system.global_activity_counter < 0)) {AL4_system.check_long_operation();};
((C_Assign)O_assign.Obj.write).F_Block_.Add(O_s);
((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(O_s);
};
X_dyn_statements.Clear();
};
if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
// Statements compiled here are appended to F_Block_ after any output statements from the branch
// above.
THIS.Do.M_compile_block(X_dyn_statements);
int I_i5 = 0;
I_i3 = X_dyn_statements.Count;
for(I_i5 = 0;I_i5 < I_i3;I_i5++)
{
AL4_object.Object_assign_hard(ref O_s, X_dyn_statements.get_obj(I_i5).Obj);
if ((--AL4_system.global_activity_counter < 0)) {AL4_system.check_long_operation();};
((C_Assign)O_assign.Obj.write).F_Block_.Add(O_s);
((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(O_s);
};
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Want_semicolon("ending DEBUG statement started at line " + AL4_system.Str((((C_Assign)O_assign.Obj).F_Line + 1)));
}
finally {
((C_Fun)THIS.hard_link.Obj.write).F_Compiling_debug = B_Compiling_debug;
}
// Imports are deleted from the last index down to the count saved on entry; with 3 imports before
// and 2 added, I_i0 is 4, L_n_type_imports becomes 2, and indices 4 and 3 are removed.
I_i0 = ((C_Type)O_X_class.Obj).F_Import_.Count - 1;
L_n_type_imports--;
for(I_i2 = I_i0;I_i2 > L_n_type_imports;I_i2--)
{
if ((--AL4_system.global_activity_counter < 0)) {AL4_system.check_long_operation();};
((C_Type)O_X_class.Obj).F_Import_.Delete((int)(I_i2));
};
}
catch(OutOfMemoryException E_out_of_memory) {
// Out-of-memory is reported and rethrown when Recursion_counter is above 1, otherwise the method
// returns.
AL4_system.Any_exception(E_out_of_memory);
if (AL4_system.Recursion_counter > 1) throw;
return;
}
}
finally {
// The temporary statement list is cleared here, so it holds nothing after the call.
O_X_class.Ref_dec_hard();
O_I.Ref_dec_hard();
O_assign.Ref_dec_hard();
X_dyn_statements.Clear();
O_s.Ref_dec_hard();}
}



// PUSH X = E OF ... OUT [X] ... OF
public virtual void M_compile_push(ArrayObjHard X_Block) {
Ref_obj O_X = C_Expr.NoneObj_C_Expr.hard_link;
Ref_obj O_assign = C_Assign.NoneObj_C_Assign.hard_link;
bool B_setter = false;
bool B_fixed = false;
bool B_saved_fixed = false;
Ref_obj O_X_class = C_Type.NoneObj_C_Type.hard_link;
string S_Block_end = "";
DynAObjHard X_dyn_statements = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
Ref_obj O_s = C_Statement.NoneObj_C_Statement.hard_link;
int I_i0 = 0;
int I_i1 = 0;
try {
try {
// F_Left_side and F_Compiling_push are set only while the target X is parsed, and nested finally
// blocks restore both.
bool B_Left_side = ((C_Fun)THIS.hard_link.Obj).F_Left_side;
try {
((C_Fun)THIS.hard_link.Obj.write).F_Left_side = true;
bool B_Compiling_push = ((C_Fun)THIS.hard_link.Obj).F_Compiling_push;
try {
((C_Fun)THIS.hard_link.Obj.write).F_Compiling_push = true;
AL4_object.Object_assign_hard(ref O_X, THIS.Do.M_Expr().Obj);
O_X.Ref_dec_hard();
// The PUSH statement is a C_Assign with F_Work 13 whose F_Dest starts as the parsed target.
AL4_object.Object_assign_hard(ref O_assign, C_Assign.New().Obj);
((C_Assign)O_assign.Obj.write).F_Work = 13;
AL4_object.Object_assign_hard(ref ((C_Assign)O_assign.Obj.write).F_Dest, O_X.Obj);
((C_Assign)O_assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
((C_Assign)O_assign.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
AL4_object.Object_assign_weak(ref ((C_Assign)O_assign.Obj.write).F_Function_, THIS.hard_link.Obj);
((C_Assign)O_assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
((C_Statement)O_assign.Obj).Do.CONSTRUCT();
// A target of operation 7 whose variable has modifier bit 0 and belongs to a type the current
// class does not descend from must use that variable's setter method; with no setter an error is
// reported, otherwise B_setter marks the rewrite below.
if ((((C_Expr)O_X.Obj).F_Operation == 7 && !((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Is_descend(((C_Var)((C_Expr)O_X.Obj).F_Var_arg.Obj).F_In_type_, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)) && ((C_Var)((C_Expr)O_X.Obj).F_Var_arg.Obj).F_Modifier.get_bool((0))))
{
if (AL4_system.Is_none(((C_Var)((C_Expr)O_X.Obj).F_Var_arg.Obj).F_Setter_method_)) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[204 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Var)((C_Expr)O_X.Obj).F_Var_arg.Obj).Do.M_Whole_name());
else B_setter = true;
}}
finally {
((C_Fun)THIS.hard_link.Obj.write).F_Compiling_push = B_Compiling_push;
}
}
finally {
((C_Fun)THIS.hard_link.Obj.write).F_Left_side = B_Left_side;
}
// A target of operation 2 whose F_Fun_ has modifier 12 is accepted; its pop method, if any, gets
// its usage count raised and is added once to both the called function's and this function's
// F_Use_functions_.
if ((((C_Expr)O_X.Obj).F_Operation == 2 && ((C_Fun)((C_Expr)O_X.Obj).F_Fun_.Obj).F_Modifiers.get_bool(12)))
 {
if (!(AL4_system.Is_none(((C_Fun)((C_Expr)O_X.Obj).F_Fun_.Obj).F_Pop_method_))) 
{
((C_Fun)((C_Fun)((C_Expr)O_X.Obj).F_Fun_.Obj).F_Pop_method_.Obj.write).F_Usage_count = (((C_Fun)((C_Fun)((C_Expr)O_X.Obj).F_Fun_.Obj).F_Pop_method_.Obj).F_Usage_count + 1);
if (((C_Fun)((C_Expr)O_X.Obj).F_Fun_.Obj).F_Use_functions_.IndexOf(((C_Fun)((C_Expr)O_X.Obj).F_Fun_.Obj).F_Pop_method_) < 0) ((C_Fun)((C_Expr)O_X.Obj).F_Fun_.Obj.write).F_Use_functions_.Add(((C_Fun)((C_Expr)O_X.Obj).F_Fun_.Obj).F_Pop_method_);
if (((C_Fun)THIS.hard_link.Obj).F_Use_functions_.IndexOf(((C_Fun)((C_Expr)O_X.Obj).F_Fun_.Obj).F_Pop_method_) < 0) ((C_Fun)THIS.hard_link.Obj.write).F_Use_functions_.Add(((C_Fun)((C_Expr)O_X.Obj).F_Fun_.Obj).F_Pop_method_);
}} else {
// Every other target must be of operation 5, 6 or 7.
if (!AL4_system.ArrayContains(new byte[]{5, 7, 6}, ((C_Expr)O_X.Obj).F_Operation)) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[205 + C_Fun.First_localize_item_C_Fun]);
Ref_obj O_old_assign_target = C_Expr.NoneObj_C_Expr.hard_link;
// F_Assign_target points at X while the source is compiled, and the previous target is restored in
// finally.
AL4_object.Object_assign_hard(ref O_old_assign_target, ((C_Fun)THIS.hard_link.Obj).F_Assign_target.Obj);
try {
AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_Assign_target, O_X.Obj);
if (AL4_system.ArrayContains(new byte[]{5, 6}, ((C_Type)((C_Expr)O_X.Obj).Do.M_Type_expr().Obj).F_Kind)) THIS.Do.M_check_type_imported(((C_Expr)O_X.Obj).Do.M_Type_expr(), "PUSH");
if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("="))
{
AL4_object.Object_assign_hard(ref ((C_Assign)O_assign.Obj.write).F_Source, THIS.Do.M_Expr().Obj);
((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Assign)O_assign.Obj).F_Source);
((C_Assign)O_assign.Obj).F_Source.Ref_dec_hard();
// Helper statements extracted from the source go into X_Block first, because the PUSH statement
// itself is added only after this branch.
THIS.Do.M_extract_new_operations(((C_Assign)O_assign.Obj).F_Source, X_Block, (0));
C_Expr.M_Check_structure_clone_dismiss(((C_Assign)O_assign.Obj).F_Source, ((C_Fun)THIS.hard_link.Obj).F_Parse);
THIS.Do.M_Assign_check_compat(O_X, ((C_Assign)O_assign.Obj).F_Source);
};
// For operation 6, the variable under F_Arg1_ is marked fixed and temporarily fixed for the body;
// its old F_Is_fixed is kept in B_saved_fixed and restored after the block end.
B_fixed = ((C_Expr)O_X.Obj).F_Operation == 6;
if (B_fixed)
{
B_saved_fixed = ((C_Var)((C_Expr)((C_Expr)O_X.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Is_fixed;
((C_Var)((C_Expr)((C_Expr)O_X.Obj).F_Arg1_.Obj).F_Var_arg.Obj.write).F_Is_fixed = B_fixed;
((C_Var)((C_Expr)((C_Expr)O_X.Obj).F_Arg1_.Obj).F_Var_arg.Obj.write).F_Is_temp_fixed = true;
};
// The setter rewrite turns F_Dest into an operation-2 expression on the setter, with F_This_ taken
// from X's F_Arg1_ and the source as its one item, and records the setter's class in
// F_Used_imports_. F_Source then becomes none because the value now travels as that item.
if (B_setter)
{
AL4_object.Object_assign_hard(ref ((C_Assign)O_assign.Obj.write).F_Dest, C_Expr.New().Obj);
((C_Expr)((C_Assign)O_assign.Obj).F_Dest.Obj.write).F_Operation = 2;
AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)O_assign.Obj).F_Dest.Obj.write).F_Fun_, ((C_Var)((C_Expr)O_X.Obj).F_Var_arg.Obj).F_Setter_method_.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)O_assign.Obj).F_Dest.Obj.write).F_This_, ((C_Expr)O_X.Obj).F_Arg1_.Obj);
((C_Expr)((C_Assign)O_assign.Obj).F_Dest.Obj.write).F_Items_.Add(((C_Assign)O_assign.Obj).F_Source);
AL4_object.Object_assign_hard(ref O_X_class, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
if (((C_Type)O_X_class.Obj).F_Used_imports_.IndexOf(((C_Fun)((C_Expr)((C_Assign)O_assign.Obj).F_Dest.Obj).F_Fun_.Obj).Do.M_Class()) < 0)
 ((C_Type)O_X_class.Obj.write).F_Used_imports_.Add(((C_Fun)((C_Expr)((C_Assign)O_assign.Obj).F_Dest.Obj).F_Fun_.Obj).Do.M_Class());
AL4_object.Object_assign_hard(ref ((C_Assign)O_assign.Obj.write).F_Source, C_Expr.NoneObj_C_Expr.hard_link.Obj);
};
}
finally {
AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_Assign_target, O_old_assign_target.Obj);
}
}
// X_Block and F_Nesting take the statement before the body is compiled; it leaves F_Nesting once
// the block end has been read.
X_Block.Add(O_assign);
((C_Fun)THIS.hard_link.Obj.write).F_Nesting.Add(O_assign);
S_Block_end = THIS.Do.M_symbol_starting_block(O_assign);
X_dyn_statements.Delete_range(0, 2147483647);
THIS.Do.M_compile_block(X_dyn_statements);
I_i0 = X_dyn_statements.Count;
for(I_i1 = 0;I_i1 < I_i0;I_i1++)
{
AL4_object.Object_assign_hard(ref O_s, X_dyn_statements.get_obj(I_i1).Obj);
if ((--AL4_system.global_activity_counter < 0)) {AL4_system.check_long_operation();};
((C_Assign)O_assign.Obj.write).F_Block_.Add(O_s);
((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(O_s);
};
if (";".Equals((S_Block_end)))  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Want_semicolon(AL4_system.Localize_str[206 + C_Fun.First_localize_item_C_Fun] + " " + AL4_system.Str((((C_Assign)O_assign.Obj).F_Line + 1)));
else ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(S_Block_end);
// B_fixed needs operation 6 and B_setter needs operation 7, so F_Dest is still X here and its
// F_Arg1_ is the variable fixed earlier.
if (B_fixed)
{
((C_Var)((C_Expr)((C_Expr)((C_Assign)O_assign.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Var_arg.Obj.write).F_Is_fixed = B_saved_fixed;
((C_Var)((C_Expr)((C_Expr)((C_Assign)O_assign.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Var_arg.Obj.write).F_Is_temp_fixed = false;
};
((C_Fun)THIS.hard_link.Obj).F_Nesting.Remove(O_assign);
}
catch(OutOfMemoryException E_out_of_memory) {
// Out-of-memory is reported and rethrown when Recursion_counter is above 1, otherwise the method
// returns.
AL4_system.Any_exception(E_out_of_memory);
if (AL4_system.Recursion_counter > 1) throw;
return;
}
}
finally {
O_X.Ref_dec_hard();
O_assign.Ref_dec_hard();
O_X_class.Ref_dec_hard();
X_dyn_statements.Clear();
O_s.Ref_dec_hard();}
}



};//class Methods_C_Fun
}//package AL4_project
