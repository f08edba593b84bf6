/*
 * Turns calls to built-in system functions, and references to variables, into target-language
 * source text for the code generator. M_gen_system_fun switches on the called function's
 * system-function code and builds the result from the generated text of the argument expressions,
 * which it gets through M_gen_expr. A few cases also declare temporaries or build new expressions
 * and register them with the compiler's current function. M_gen_variable follows a variable's
 * replacement chain and adds a THIS. prefix for class members. Both methods keep reference-counted
 * handles in locals and release them in finally blocks.
 */
using System;

namespace AL4_project
{
using Integer = System.Int32;
using Int64 = System.Int64;
using Types = System.Byte;
using String = System.String;
using Boolean = System.Boolean;
using Int8 = System.SByte;
using Ref_obj = AL4.Ref_obj;
using AL4_system = AL4.AL4_system;
public partial class Methods_C_Generator:AL4.Methods_AL4_object
{
// Generate System_fun
public virtual String M_gen_system_fun(Ref_obj X_E)
 {
 // Result collects the generated text; every case that does not return early leaves its text here
 // for the single return after the switch.
 String Result = "";
 Boolean Is_file = false;
 // TT, Temp_var, Target_var and My_for start as the none objects, so the finally block can release
 // all four even when a case never assigns them.
 Boolean Simple = false;var TT = C_Type.NoneObj_C_Type.hard_link;
var Temp_var = C_Var.NoneObj_C_Var.hard_link;
String Temp_name = "";var Target_var = C_Expr.NoneObj_C_Expr.hard_link;
var My_for = C_For.NoneObj_C_For.hard_link;try{ 
switch (((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_System_fun ) {
case 2/*SYSFUN_Len*/ : //
// The .Len form is considered only when F_FPC is set, the first argument's variable is neither a
// parameter nor a constant, and its operation is not one of the listed codes; every other case
// falls back to an M_String_len call.
if ( ((C_Generator)THIS.hard_link.Obj).F_FPC && 
!( ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Var_arg.Obj).F_Is_param) && 
!( ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Var_arg.Obj).F_Is_const) && 
!(AL4_system.ArrayContains(new Types[]{ 6, 2, 3, 4}, ((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Operation) )) {
    // A CONST operand uses .Len only when its sign is nonzero; an unsigned CONST still goes
    // through M_String_len.
    if ( ( ((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Operation != 11/*CONST*/) || 
    ( ((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Sign != 0) ) {
     Result  = "(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + ").Len";} else {
    Result = THIS.Do.M_String_len() + "(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + ")";}}
else
{
 Result  = THIS.Do.M_String_len() + "(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + ")";}
break;
case 4/*SYSFUN_Name*/ : //
// The names table identifier joins the final names of the expression's type and of its base type
// with a double underscore, giving get_name(@Names_<type>__<base>[0], value, last).
Result = "get_name(@Names_" + ((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr().Obj).F_Final_name ;
 Result  = Result + "__" + ((C_Type)((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr().Obj).F_Base_.Obj).F_Final_name + "[0]";
 Result  = Result + ", ";
 // Enum values are wrapped in an Integer(...) conversion before they are passed.
 if (((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr().Obj).F_Kind == 4/*ENUM*/) {
  Result  = Result + "Integer";}
 Result  = Result + "(" + C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_[0])) + ")";
 // The last argument is the highest item index: for a type with 5 items, Count-1 emits "4".
 Result  = Result + ", " + (AL4_system.Str(((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr().Obj).F_Items.Count -1)) + ")";
break;
case 10/*SYSFUN_Clear*/ : //
Result = THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + ".Clear()";
break;
case 3/*SYSFUN_Count*/ : //
// For a CONST operand the count is known during generation, so the number of the variable's items
// is returned at once as a literal.
if (((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Operation == 11) {
 Result = AL4_system.Str( ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Var_arg.Obj).F_Items_.Count );
 return Result;}
// A variable whose first name is DATA always gets LENGTH(...).
Is_file = "DATA".Equals( ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Var_arg.Obj).F_Names[0] );
 if (!Is_file) {
  // Otherwise LENGTH is used only when the operation is 7, the variable is fixed, the type kind is
  // in the listed set, a structure type passes M_is_simple_struc, and Arg1_'s type is a structure;
  // every other operand gets .Count().
  Simple = ((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Operation == 7;
  Simple = Simple && ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Var_arg.Obj).F_Is_fixed;
  Simple = Simple && AL4_system.ArrayContains(new Types[]{ 0, 1, 2, 4, 6}, ((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr().Obj).F_Kind);
  if (((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr().Obj).F_Kind == 6/*STRUCTURE*/) {
   Simple = Simple && C_Generator.M_is_simple_struc(((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr());}
  Simple = Simple && ((C_Type)((C_Expr)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind == 6/*STRUCTURE*/;}
 if (Is_file || Simple) {
  Result = "LENGTH(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + ")";} else {
  Result = THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + ".Count()";}
break;
case 6/*SYSFUN_Insert*/ : //
// Insert always starts from the container's .Add; the suffix and argument shape depend on the kind
// of the first argument's type.
Result = THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + ".Add";
AL4.AL4_object.Object_assign_hard(ref TT, ((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr().Obj);
TT.Ref_dec_hard();
 // For enums the third argument is wrapped in Byte(...).
 if (((C_Type)TT.Obj).F_Kind == 4/*ENUM*/) {
  Result = Result + "(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[1]);
  Result = Result + ", Byte(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[2]) + "))";} else {
 // Structures whose final name starts with lowercase "s" use Add_record. The third argument is
 // passed directly only when its operation is 5 or 7; any other value is first copied into a new
 // temporary.
 if ((((C_Type)TT.Obj).F_Kind == 6/*STRUCTURE*/) && ("s".Equals( AL4_system.Single_symbol(((C_Type)TT.Obj).F_Final_name, 0 ) ) ) ) {
  Result = Result + "_record(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[1] );
 if ( AL4_system.ArrayContains( new Types[]{ 5, 7}, ((C_Expr)((C_Expr)X_E.Obj).F_Items_[2].Obj).F_Operation)) {
  Result = Result + ", " + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[2]) + ")";} else {
 ((C_Generator)THIS.hard_link.Obj.write).F_total_t = ((C_Generator)THIS.hard_link.Obj).F_total_t+1;
 // The temporary is created as a C_Var typed TT, constructed, added to the current function's
 // local variables and declared, so later generation treats it as an ordinary local.
 AL4.AL4_object.Object_assign_hard(ref Temp_var, (C_Var.New().Obj));
 ((C_Var)Temp_var.Obj.write).F_Line = 0;
 AL4.AL4_object.Object_assign_weak(ref ((C_Var)Temp_var.Obj.write).F_Type_, TT.Obj);
 ((C_Var)Temp_var.Obj.write).F_Names.Add("temp_struct_param" + AL4_system.Str( ((C_Generator)THIS.hard_link.Obj).F_total_t ) );
 ((C_Var)Temp_var.Obj).Do.CONSTRUCT();
 ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.Add(Temp_var);
 ((C_Var)Temp_var.Obj).Do.M_Set_final_name("temp_struct_param"  + AL4_system.Str( ((C_Generator)THIS.hard_link.Obj).F_total_t ));;
 THIS.Do.M_declare_local_var("temp_struct_param" + AL4_system.Str( ((C_Generator)THIS.hard_link.Obj).F_total_t ), ((C_Type)TT.Obj).F_Final_name, false);
 // The assignment is indented with F_spaces and ends with CR LF. It is placed before the call
 // text, so Result holds the assignment statement followed by the Add_record call that uses the
 // temporary.
 Temp_name = ((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)Temp_var.Obj).F_Final_name ;
 Temp_name = Temp_name + " := " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_[2]) + ";" + '\r' + '\n';
 Result = Temp_name + Result;
 Result = Result + ", " + ((C_Var)Temp_var.Obj).F_Final_name + ")";}}
 else if ((((C_Type)TT.Obj).F_Kind == 6/*STRUCTURE*/) && ("S".Equals( AL4_system.Single_symbol(((C_Type)TT.Obj).F_Final_name, 0) ) ) && 
 ((C_Fun)((C_Expr)((C_Expr)X_E.Obj).F_Items_[2].Obj).F_Fun_.Obj).F_System_fun != 31/*SYSFUN_Clone*/) {
 // For uppercase "S" structures, a value that is not already a Clone call is wrapped in a new
 // SYSTEM_FUN expression for SYSFUN_Clone. That expression is added to the current function's
 // F_All_expr and generated through the Clone case below.
 AL4.AL4_object.Object_assign_hard(ref Target_var, (C_Expr.New().Obj));
 ((C_Expr)Target_var.Obj.write).F_Operation = 4/*SYSTEM_FUN*/;
 AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Target_var.Obj.write).F_Fun_, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_SYSFUN_Clone.Obj );
 ((C_Expr)Target_var.Obj.write).F_Items_.Add(((C_Expr)X_E.Obj).F_Items_[2]);
 ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_All_expr.Add(Target_var);
 Result = Result + "(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[1] );
 Result = Result + ", " + THIS.Do.M_gen_expr(Target_var) + ")"
 ;} else {
 Result = Result + "(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[1] );
 Result = Result + ", " + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[2] ) + ")";}}
break;
case 8/*SYSFUN_Allocate*/ : //
// Result is still empty here, so appending is the same as assigning.
Result  = Result + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] );
 Result  = Result + ".Allocate(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[1] ) + ")";
break;
case 7/*SYSFUN_Delete*/ : //
Result  = Result + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] );
 Result  = Result + ".Delete(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[1] );
 // With only two arguments, Delete passes a default count of 1.
 if (((C_Expr)X_E.Obj).F_Items_.Count == 2) {
  Result  = Result + ", 1)";}
 else
{
 Result  = Result + ", " + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[2] ) + ")";}
break;
case 9/*SYSFUN_Remove*/ : //
Result = THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] );
 Result  = Result + ".Remove(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[1] ) + ")";
break;
case 11/*SYSFUN_Find_item*/ : //
// For arrays, a DATA variable is searched through AL4.IndexOfStr and returned at once, and any
// other array uses .IndexOf. For non-arrays, the code emits pos or, when F_FPC is set, Utf8pos,
// with the searched value first and the operand second.
if (((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Is_array() ) {
  Result = THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] );
 if ("DATA".Equals( ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Var_arg.Obj).F_Names[0] )) {
  Result = "AL4.IndexOfStr(" + Result + ", ";
  Result = Result + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_[1]) + ")";return Result;} else {
  Result = Result + ".IndexOf(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[1] ) + ")";}} else {
 if (((C_Generator)THIS.hard_link.Obj).F_FPC ) {
  Result = "Utf8pos(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_[1]);
;  } else {
  Result = "pos(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_[1]) ;
 ;}
 Result = Result + ", " + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + ")";}
break;
case 1/*SYSFUN_Index*/ : //
// Scans the enclosing loops in F_nesting_for from index 0 for one whose loop variable is the same
// object as the argument's variable, then returns that loop's index variable name; if none
// matches, an error is reported and the result stays empty.
for ( Integer LV_4=0; LV_4<((C_Generator)THIS.hard_link.Obj).F_nesting_for.Count; LV_4++){
 AL4.AL4_object.Object_assign_hard(ref My_for, ((C_Generator)THIS.hard_link.Obj).F_nesting_for[LV_4].Obj );
// Each iteration decrements the shared activity counter, and check_long_operation runs once the
// counter drops below zero.
if (((--AL4_system.global_activity_counter)<0)) { AL4_system.check_long_operation(); } 
if (((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Var_arg.Obj == ((C_For)My_for.Obj).F_Var.Obj ){
 Result = ((C_For)My_for.Obj).F_Index_var;
return Result;} }
((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[81 + C_Generator.First_localize_item_C_Generator ]);
break;
case 12/*SYSFUN_Swap*/ : //
Result = THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] );
 Result  = Result + ".Swap(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[1] );
 Result  = Result + ", " + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[2] ) + ")";
break;
case 21/*SYSFUN_First*/ : //
// First is always 0, and Last is the item count minus one: a type with 4 items gives "3".
Result = "0";
break;
case 24/*SYSFUN_Last*/ : //
Result = AL4_system.Str( ((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr().Obj).F_Items.Count-1 );
break;
case 23/*SYSFUN_Previous*/ : //
// Previous is clamped at 0 and Next at the last index; with 4 items, Next(x) becomes imin(3, x+1).
Result = "imax(0, " + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + "-1)";
break;
case 22/*SYSFUN_Next*/ : //
Result = "imin(" + AL4_system.Str( ((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr().Obj).F_Items.Count-1 );
 Result = Result + ", " + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + "+1)";
break;
case 19/*SYSFUN_Byte*/ : //
// Byte emits the operand text unchanged.
Result =  THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] );
break;
case 31/*SYSFUN_Clone*/ : //
AL4.AL4_object.Object_assign_hard(ref TT, ((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr().Obj);
TT.Ref_dec_hard();
 // A lowercase "s" structure is emitted as the operand itself; any other type goes through
 // Structure_any(...).Clone().
 if (((C_Type)TT.Obj).F_Kind == 6/*STRUCTURE*/ && "s".Equals( AL4_system.Single_symbol(((C_Type)TT.Obj).F_Final_name, 0 ) ) ) {
  Result = THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] );} else {
  Result = "(Structure_any(" + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + ".Obj).Clone())";}
break;
case 32/*SYSFUN_Dismiss*/ : //
 AL4.AL4_object.Object_assign_hard(ref TT, ((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).Do.M_Type_expr().Obj);
 TT.Ref_dec_hard();
 // A lowercase "s" structure yields the operand text, an operand with operation 6 uses
 // Dismiss_array_item on its two sub-expressions, and anything else uses Dismiss_structure.
 if ( (((C_Type)TT.Obj).F_Kind == 6/*STRUCTURE*/) && ("s".Equals( AL4_system.Single_symbol(((C_Type)TT.Obj).F_Final_name, 0 ) ) ) ){
  Result = THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] );
} else if (6 == ((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Operation) {
  Result = "Dismiss_array_item(";
 Result  = Result + THIS.Do.M_gen_expr(((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Arg1_);
 Result  = Result + " ," + THIS.Do.M_gen_expr(((C_Expr)((C_Expr)X_E.Obj).F_Items_[0].Obj).F_Arg2_) + ")";
 } else {
  Result = "Dismiss_structure(";
 Result  = Result + THIS.Do.M_gen_expr( ((C_Expr)X_E.Obj).F_Items_[0] ) + ")";}
break;
// An unhandled code reports an error that includes the function's first name, and the result stays
// empty.
default: //
 ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[82 + C_Generator.First_localize_item_C_Generator ] + ": "
 + ((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Names[0]);
break;}
// On out-of-memory, the exception is reported through Any_exception and rethrown when
// Recursion_counter is above 1; otherwise an empty string is returned.
return Result;}catch (System.OutOfMemoryException TheException1111) { AL4.AL4_system.Any_exception(TheException1111);
if (AL4_system.Recursion_counter > 1) 
    throw;
 return "";
 } finally { TT.Ref_dec_hard(); Temp_var.Ref_dec_hard(); Target_var.Ref_dec_hard(); My_for.Ref_dec_hard();};}
// Variable name
public virtual String M_gen_variable(Ref_obj X_E)
 {var XX= C_Var.NoneObj_C_Var.hard_link;
// XX holds a hard reference that is moved along the replacement chain and released in the finally
// block.
try{ 
AL4.AL4_object.Object_assign_hard(ref XX, ((C_Expr)X_E.Obj).F_Var_arg.Obj);
// Follows F_Replace_to_ links while F_Replaced is set, for at most 101 steps. A chain that is
// still replaced after that reports an internal error, but the name of the variable reached is
// still emitted.
for ( Int64 QQ=1; QQ<=101;QQ++){
if (((--AL4_system.global_activity_counter)<0)) { AL4_system.check_long_operation(); } 
 if (!((C_Var)XX.Obj).F_Replaced ){
break;} 
 AL4.AL4_object.Object_assign_hard(ref XX, ((C_Var)XX.Obj).F_Replace_to_.Obj);}
 if(((C_Var)XX.Obj).F_Replaced ){
((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error("Internal error -- could not generate variable");}
 // Variables declared in a CLASS type get a THIS. prefix unless their first name is DATA; all
 // others are emitted by their final name.
 if (((C_Type)((C_Var)XX.Obj).F_In_type_.Obj).F_Kind == 5/*CLASS*/ && !"DATA".Equals(((C_Var)XX.Obj).F_Names[0])) {
 return "THIS." + ((C_Var)XX.Obj).F_Final_name;} else {
 return ((C_Var)XX.Obj).F_Final_name;}} finally { XX.Ref_dec_hard();}}
} // Methods_C_Generator
}
