/*
 * Turns call expressions and variable references from the compiler's expression tree into C#
 * source text. M_gen_fun_call builds the call target first: a class name for static functions, a
 * receiver cast, THIS. or base., then Do. for instance members, then the function name or property
 * trap name and the argument list. Calls marked as system functions go to M_gen_system_fun, which
 * switches on the function's F_System_fun code and emits inline C# or AL4_system helper calls.
 * Every method holds temporary objects in hard references and releases them in finally blocks.
 * Index arguments get an "(int)" cast whenever the compiler's F_Int32 flag is off.
 */
using System;
namespace AL4_project
{

public partial class Methods_C_Generator
  : AL4.Methods_AL4_object
{
//----------------------------
public virtual string M_gen_fun_call(AL4.Ref_obj X_E
  )
{
// R_s is built left to right: target prefix, then name and "(", then arguments, then ")".
string R_s="";
bool V_done;
// V_v5 and V_v7 start as hard links to the None objects, so the finally block can release them
// even if an exception occurs before reassignment.
AL4.Ref_obj V_v5 = C_Var.NoneObj_C_Var.hard_link/*C_Var*/;
AL4.Ref_obj V_v7 = C_Expr.NoneObj_C_Expr.hard_link/*C_Expr*/;
try
{
// A function with overloads listed here is reported on the console, and generation pauses until a
// line is read; code generation then continues with the function already bound.
if ((((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Overloaded_.Count > 0))
{
AL4.AL4_system.Write("generating AMBIGUOUS call to overloaded function");
System.Console.ReadLine();
}
// System functions skip all target and argument generation below; their whole text comes from
// M_gen_system_fun.
if ((((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Is_system))
{
R_s=THIS.Do.M_gen_system_fun(X_E);
return R_s;
}
// V_done records that the receiver prefix is already written, so the instance branch below must
// not add "THIS." a second time.
V_done=false;
// Modifier bit 3 marks a static function (see the non-static comment below); static calls are
// qualified with the owning class's final name plus a dot.
if ((((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Modifiers.get_bool(3)))
{
if ((((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Is_system))
{
R_s="AL4_system.";
}
else
{
R_s+=((C_Type)(((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).Do.M_Class().Obj)).F_Final_name+".";
}
}
else if (((((C_Expr)X_E.Obj).F_This_.Obj!=((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_THIS_expr.Obj)&&(!AL4.AL4_system.Is_none(((C_Expr)X_E.Obj).F_This_))))
{
//  THIS is non-static member and calling is relative to another non-"THIS" instance
if ((((C_Expr)(((C_Expr)X_E.Obj).F_This_.Obj)).Do.M_Is_array()))
{
// An array receiver is emitted as its plain expression followed by a dot, with no cast.
R_s=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_This_)+".";
}
else if ((((C_Expr)X_E.Obj).F_Operation!=(byte)3))
{
// A receiver variable literally named "THIS" becomes "THIS." directly, with no interface cast.
if (("THIS").Equals(((C_Var)(((C_Expr)(((C_Expr)X_E.Obj).F_This_.Obj)).F_Var_arg.Obj)).F_Names.get_str(0)))
{
R_s="THIS.";
V_done=true;
}
else
{
//    generate via interface cast
R_s="(("+((C_Type)(((C_Expr)(((C_Expr)X_E.Obj).F_This_.Obj)).Do.M_Type_expr().Obj)).F_Final_name;
// Example: a receiver generating as "a" with type final name "T" yields "((T)(a.Obj)).", and the
// instance branch below then appends "Do.".
R_s+=")("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_This_)+".Obj)).";
V_done=true;
}
}
}

// Operation code 3 is the base-call form, so "base." replaces the "THIS." / "Do." prefixes.
if ((((C_Expr)X_E.Obj).F_Operation==(byte)3))
{
//  THIS.base.foo() case, foo is virtual or override or abstract
R_s+="base.";
}
else if ((!((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Modifiers.get_bool(3)))
{
//  this is non-static, may or may not be "local"
if ((!((C_Fun)(((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Current_fun.Obj)).F_Modifiers.get_bool(3))
  &&(!V_done))
{
// "THIS." is written only when the caller itself is non-static and no receiver prefix was emitted;
// a static caller calling an instance function gets just "Do.".
R_s+="THIS.";
}
R_s+="Do.";
}
//  that's it for the target object, now calling a function
if ((((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Modifiers.get_bool(19)))
{
//  property (Hive read/write) call
AL4.AL4_object.Object_assign_hard(ref /*C_Var*/V_v5,((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Trap_field.Obj);
// For property functions (modifier bit 19), the trap field's read and write trap functions are
// compared by identity with the called function, to choose between Trap_read_<field> and
// Trap_write_<field> names.
if ((((C_Var)(V_v5.Obj)).F_Trap_read_.Obj==(((C_Expr)X_E.Obj).F_Fun_.Obj)))
{
R_s=R_s+"Trap_read_"+((C_Var)(V_v5.Obj)).F_Final_name+"(";
}
else if ((((C_Var)(V_v5.Obj)).F_Trap_write_.Obj==(((C_Expr)X_E.Obj).F_Fun_.Obj)))
{
R_s=R_s+"Trap_write_"+((C_Var)(V_v5.Obj)).F_Final_name+"(";
}
else
{
R_s=R_s+((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Final_name+"(";
}
}
else
{
R_s=R_s+((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Final_name+"(";
}
//  write its parameters in format (p1,...,p`n`);
if ((((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Param.Count>0))
{
// The caller's left-side flag is saved so it can be restored once the arguments are generated.
bool V_old_left;
// Arguments are always generated as right-side values, even when the call itself is on the left
// side; the finally block restores the flag even when an exception is thrown.
V_old_left=((C_Generator)(THIS.hard_link.Obj)).F_is_left_side;
try
{
((C_Generator)(THIS.hard_link.Obj.write)).F_is_left_side=false;
// The count comes from the call's items. The loop indexes F_Param by the same position, so the
// argument at index i uses the declared type of parameter i.
for (int L_v8=((C_Expr)X_E.Obj).F_Items_.Count,L_v9=0;L_v9<L_v8;L_v9++)
{
AL4.AL4_object.Object_assign_hard(ref /*C_Expr*/V_v7,((C_Expr)X_E.Obj).F_Items_.get_obj(L_v9).Obj);
// The shared activity counter is decremented once per argument; when it goes below zero,
// check_long_operation is invoked.
if (--AL4.AL4_system.global_activity_counter < 0)
{
AL4.AL4_system.check_long_operation();
}
if ((((C_Expr)(V_v7.Obj)).F_Pass_by_ref))
{
R_s+="ref ";
}
// An argument that is the compiler's NONE constant becomes the none value of the matching
// parameter's type, not generated expression text.
if ((((C_Expr)(V_v7.Obj)).F_Var_arg.Obj==((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_NONE_c.Obj))
{
R_s=R_s+C_Generator.M_gen_none_val(((C_Var)(((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Param.get_obj(L_v9).Obj)).F_Type_)+",";
}
else if (((((C_Expr)(V_v7.Obj)).F_Operation==(byte)6)&&(!AL4.AL4_system.Is_none(((C_Expr)(V_v7.Obj)).F_Arg2_))))
{
// Operation 6 with a second operand is an indexing expression, so M_gen_index produces its text.
R_s=R_s+THIS.Do.M_gen_index(V_v7)+",";
}
else
{
// M_remove_br strips brackets from the generated argument text before the comma is appended.
R_s=R_s+C_Generator.M_remove_br(THIS.Do.M_gen_expr(V_v7))+",";
}
}
}
finally
{
((C_Generator)(THIS.hard_link.Obj.write)).F_is_left_side=V_old_left;
}
// Cuts the tail of the string, which ends with the comma the loop appended after the last
// argument.
R_s=AL4.AL4_system.Substring(R_s,0,R_s.Length-1-1);
}
R_s+=")";
return R_s;
}
finally
{
// Releases the hard references taken on the trap field and the last argument expression.
V_v5.Ref_dec_hard();
V_v7.Ref_dec_hard();
}
}

//----------------------------
public virtual string M_gen_system_fun(AL4.Ref_obj X_E
  )
{
string R_s="";
AL4.Ref_obj V_v5 = C_Expr.NoneObj_C_Expr.hard_link/*C_Expr*/;
AL4.Ref_obj V_v7 = C_For.NoneObj_C_For.hard_link/*C_For*/;
try
{
// Each case emits C# for one system function code. Items_[0] is usually the receiver or first
// operand, and the remaining items follow in declared order.
switch(((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_System_fun)
{
case (byte)2://  PROPERTY ARRAY "len";
R_s=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+".Length";
break;

case (byte)4://  FUNCTION ATOM "val" ATOM_VALUE;
// The atom-value text is built as BaseTypeName.Names_TypeName[value], with the base type taken
// from the operand type's F_Base_.
R_s=((C_Type)(((C_Type)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj)).Do.M_Type_expr().Obj)).F_Base_.Obj).F_Final_name;
R_s=R_s+".Names_"+((C_Type)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj)).Do.M_Type_expr().Obj).F_Final_name;
R_s=R_s+"["+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)));
if ((((C_Type)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj)).Do.M_Type_expr().Obj)).F_Kind==(byte)0)
{
// A kind-0 operand is boolean, so "?1:0" turns it into an index of 1 or 0 into the names array.
R_s+="?1:0";//  boolean as atom
}
R_s+="]";
break;

case (byte)10://  PROCEDURE MAP "Clear" ();
R_s=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+".Clear()";
break;

case (byte)3://  FUNCTION MAP "size" ();
if ((((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj)).F_Operation==(byte)11)
{
//  map
R_s=AL4.AL4_system.Str(((C_Var)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj)).F_Var_arg.Obj).F_Items_.Count);
}
else
{
//  smap
R_s=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+".Count";
}
break;

case (byte)6://  PROCEDURE MAP "insert" (ATOM "key", ATOM "index", MUTABLE TYPE[] "value");
R_s=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
R_s+=".Insert(";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+"), ";
// A value whose type is not kind 6, or that is already a Clone call, is passed to Insert as is;
// any other kind-6 value is wrapped in a generated Clone call.
if ((((C_Type)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(2)).Obj)).Do.M_Type_expr().Obj)).F_Kind!=(byte)6
  ||(((C_Fun)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(2)).Obj)).F_Fun_.Obj)).F_System_fun==(byte)31)//  casting struc to ANY_label, SYSFUN_Clone
{
R_s=R_s+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2))+")";
}
else
{
AL4.AL4_object.Object_assign_hard(ref /*C_Expr*/V_v5,C_Expr.New().Obj);
((C_Expr)(V_v5.Obj.write)).F_Operation=(byte)4;
// The synthetic expression is operation 4 bound to the compiler's Clone system function, with the
// original value as its only item.
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)(V_v5.Obj.write)).F_Fun_,((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_SYSFUN_Clone.Obj)/*C_Fun*/;
((C_Expr)(V_v5.Obj.write)).F_Items_.Add(((C_Expr)X_E.Obj).F_Items_.get_obj(2));
((C_Fun)(((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Current_fun.Obj)).F_All_expr.Add(V_v5);
// The synthetic expression is added to the current function's F_All_expr list, so that list still
// holds it after V_v5 is released in the finally block.
R_s=R_s+THIS.Do.M_gen_expr(V_v5)+")";
//  we can not cast structure into ANY
}
break;

case (byte)8://  PROCEDURE MAP "allocate" (ATOM "size");
R_s=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+".Allocate(";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
break;

case (byte)7://  PROCEDURE MAP "erase" (ATOM "index") (ATOM "size");
// With three items (map, index, size) a range delete is emitted; otherwise a single-element delete
// using only the index is emitted.
if ((((C_Expr)X_E.Obj).F_Items_.Count>2))
{
// Erase output starts with the generator's F_spaces indentation text.
R_s=((C_Generator)(THIS.hard_link.Obj)).F_spaces;
R_s+=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
if ((((C_Type)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj)).Do.M_Type_expr().Obj)).F_Kind!=(byte)6)
{
//  ATOM map
R_s+=".Delete_range(";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
}
else
{
//  STRUC map
R_s+=".Delete_range_struc(";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
}
R_s+=", ";
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2))+"))";
}
else
{
R_s=((C_Generator)(THIS.hard_link.Obj)).F_spaces;
R_s+=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
if ((((C_Type)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj)).Do.M_Type_expr().Obj)).F_Kind!=(byte)6)
{
//  ATOM map
R_s+=".Delete(";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+"))";
}
else
{
// For kind-6 (structure) maps, the already built text is wrapped in a DynAObjHard cast before
// Del_struc is called. F_spaces is prefixed again outside the cast.
R_s=((C_Generator)(THIS.hard_link.Obj)).F_spaces+"((DynAObjHard)("+R_s+"))";
R_s+=".Del_struc(";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+"))";
}
}
break;

case (byte)9://  PROCEDURE MAP "remove" (ATOM "key");  // Key
R_s=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
if ((((C_Type)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj)).Do.M_Type_expr().Obj)).F_Kind!=(byte)6)
{
//  ATOM map
R_s=R_s+".Remove("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
}
else
{
R_s=R_s+".Remove_struc("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
}
break;

case (byte)11://  FUNCTION MAP "index" ();  // Int
//  smap
R_s=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
R_s=R_s+".IndexOf("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
break;

case (byte)1://  PROCEDURE ITERATOR "break";
{
// The enclosing for loops are searched in order for one whose loop variable is the variable passed
// to break; that loop's index-variable text is returned.
int L_v8=((C_Generator)(THIS.hard_link.Obj)).F_nesting_for.Count;
for (int L_v9=0;L_v9<L_v8;L_v9++)
{
AL4.AL4_object.Object_assign_hard(ref /*C_For*/V_v7,((C_Generator)(THIS.hard_link.Obj)).F_nesting_for.get_obj(L_v9).Obj);
if (--AL4.AL4_system.global_activity_counter < 0)
{
AL4.AL4_system.check_long_operation();
}
if ((((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0).Obj)).F_Var_arg.Obj==((C_For)(V_v7.Obj)).F_Var.Obj))
{
R_s=((C_For)(V_v7.Obj)).F_Index_var;
// Returning here skips the error report below; it is reached only when no enclosing loop matches.
return R_s;
}
}
((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).Do.M_Error(AL4.AL4_system.Localize_str[35+C_Generator.First_localize_item_C_Generator]+". "+AL4.AL4_system.Localize_str[36+C_Generator.First_localize_item_C_Generator]+": "+((C_Var)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0).Obj)).F_Var_arg.Obj)).F_Names.get_str(0));
}
break;

case (byte)12://  PROCEDURE MAP "swap" (ATOM "index1", ATOM "index2");
R_s=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
R_s+=".Swap(";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+"), ";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2))+"))";
break;

case (byte)21://  FUNCTION BOOLEAN "False";
// Boolean false is emitted as the byte literal 0.
R_s="(byte)0";
break;

case (byte)24://  FUNCTION ATOM "Last" ();
// Last is the highest ordinal of the operand's atom type. For example, a type with 4 items gives
// "(byte)3".
R_s="(byte)"+AL4.AL4_system.Str(((C_Type)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj)).Do.M_Type_expr().Obj).F_Items.Count-1);
break;

case (byte)23://  FUNCTION ATOM "Pred" ();  // Unary prefix operator "-"
// Pred is clamped at 0, so the predecessor of ordinal 0 stays 0.
R_s="(byte)Math.Max(0, "+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+"-1)";
break;

case (byte)22://  FUNCTION ATOM "Succ" ();  // Unary prefix operator "+"
R_s="(byte)Math.Min(";
// Succ is clamped at the highest ordinal. With 4 items, "(byte)Math.Min(3, x+1)" keeps 3 at 3.
R_s+=AL4.AL4_system.Str(((C_Type)(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj)).Do.M_Type_expr().Obj).F_Items.Count-1);
R_s=R_s+", "+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+"+1)";
break;

case (byte)5://  FUNCTION ATOM "IndexOf" (ATOM "value");
//  ordinal value of atom in atom
R_s=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+".IndexOf(";
R_s=R_s+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
break;

case (byte)13://  FUNCTION VECTOR "Reals" ATOM_STR;
case (byte)14://  FUNCTION VECTOR "Reals" ATOM_VALUE;
case (byte)15://  FUNCTION VECTOR "Reals" ATOM_VARIABLE;
// All three Reals forms generate the same AL4_system.Str call on the operand.
R_s="AL4_system.Str("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+")";
break;

case (byte)16://  FUNCTION VECTOR "Ints" TEXT;
R_s="AL4_system.Int("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+")";
break;

case (byte)19://  FUNCTION TEXT "Text" ATOM;
R_s="(byte)("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+")";
break;

case (byte)17://  FUNCTION TEXT "Trunc" VECTOR;
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
// Trunc yields long when F_Int32 is off and int when it is on, matching the width of atoms in each
// mode.
R_s="(long)";
}
else
{
R_s="(int)";
}
R_s=R_s+"Math.Truncate((double)("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+"))";
break;

case (byte)18://  FUNCTION VECTOR "Double" VECTOR;
R_s=THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
// Double emits the operand unchanged, with no conversion.
break;

case (byte)20://  FUNCTION TEXT "Text_hex" TEXT "Digits";
R_s="AL4_system.hex16("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
R_s=R_s+", "+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
break;

case (byte)25://  FUNCTION ATOM "ShiftLeft" (ATOM "X", ATOM "Count");  // <<
R_s="("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
// The shift count is cast to int because the C# shift operator takes an int count.
R_s=R_s+" << (int)"+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
break;

case (byte)26://  FUNCTION ATOM "ShiftRight" (ATOM "X", ATOM "Count");
R_s="AL4_system.ShiftRight("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
R_s=R_s+", (int)"+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
break;

case (byte)27://  FUNCTION ATOM "RotateLeft" (ATOM "X", ATOM "Count");
R_s="AL4_system.RotateLeft("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
R_s=R_s+", (int)"+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
break;

case (byte)28://  FUNCTION ATOM "RotateRight" (ATOM "X", ATOM "Count");
R_s="AL4_system.RotateRight("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
R_s=R_s+", (int)"+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+")";
break;

case (byte)29://  FUNCTION TEXT "CompareSubstrings" (TEXT "a", TEXT "b", ATOM "a_index", ATOM "b_index", ATOM "len");
R_s="AL4_system.CompareSubstrings("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+", ";
R_s=R_s+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+", ";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2))+", ";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(3))+"), ";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(4))+"), ";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(5))+"))";
break;

case (byte)30://  FUNCTION TEXT "CompareSubstrWithStr";
R_s="AL4_system.CompareSubstrWithStr(";
R_s=R_s+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+", ";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1))+"), ";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2))+"), ";
R_s=R_s+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(3))+")";
break;

case (byte)31://  FUNCTION ANY_label "Clone" ^STRUC_label;
// Clone casts the referenced object to Structure_any and calls its Clone method.
R_s="((Structure_any)"+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
R_s+=".Obj).Clone()";
break;

case (byte)32://  PROCEDURE MAIN "Dismiss" ^STRUC_label;
// Dismissing an indexed element (operation 6) passes the array and index separately; any other
// operand is passed by ref to Dismiss_structure.
if ((((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj)).F_Operation==(byte)6)
{
//  A^7"";
R_s="Structure_any.Dismiss_array_item(";
R_s=R_s+THIS.Do.M_gen_expr(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj).F_Arg1_)+", ";
if ((!((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Int32))
{
R_s+="(int)";
}
R_s=R_s+"("+THIS.Do.M_gen_expr(((C_Expr)(((C_Expr)X_E.Obj).F_Items_.get_obj(0)).Obj).F_Arg2_)+"))";
}
else
{
//  a
R_s="Structure_any.Dismiss_structure(";
R_s=R_s+"ref "+THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))+")";
}
break;

case (byte)0:
((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).Do.M_Error(AL4.AL4_system.Localize_str[37+C_Generator.First_localize_item_C_Generator]+": "+((C_Fun)(((C_Expr)X_E.Obj).F_Fun_.Obj)).F_Names.get_str(0));
break;
}
return R_s;
}
catch (System.OutOfMemoryException ex)
{
// Out-of-memory is passed to Any_exception. It is rethrown only when Recursion_counter is above 1;
// otherwise an empty string is returned.
AL4.AL4_system.Any_exception(ex);
if (AL4.AL4_system.Recursion_counter>1)
{
throw;
}
return "";
}
finally
{
V_v5.Ref_dec_hard();
V_v7.Ref_dec_hard();
}
}

//----------------------------
public virtual string M_gen_variable(AL4.Ref_obj X_E
  )
{
string R_s="";
AL4.Ref_obj V_v5 = C_Var.NoneObj_C_Var.hard_link/*C_Var*/;
try
{
AL4.AL4_object.Object_assign_hard(ref /*C_Var*/V_v5,((C_Expr)X_E.Obj).F_Var_arg.Obj);
// A replaced variable is followed one step to its replacement before its name is used.
if ((((C_Var)(V_v5.Obj)).F_Replaced))
{
AL4.AL4_object.Object_assign_hard(ref /*C_Var*/V_v5,((C_Var)(V_v5.Obj)).F_Replace_to_.Obj);
}
// A variable named "DATA" is qualified with the current class's final name.
if (("DATA").Equals(((C_Var)(V_v5.Obj)).F_Names.get_str(0)))
{
//  refer to label data by name
R_s=R_s+((C_Type)(((C_Compiler)(((C_Generator)THIS.hard_link.Obj).F_Comp.Obj)).F_Current_class.Obj)).F_Final_name+".";
}
else if (AL4.AL4_system.ArrayContains(/*Byte[]*/new byte[]{(byte)5,(byte)6},((C_Type)(((C_Var)(V_v5.Obj)).F_In_type_.Obj)).F_Kind))
{
// Variables declared in a type of kind 5 or 6 are reached through "THIS.".
R_s+="THIS.";
}
R_s+=((C_Var)(V_v5.Obj)).F_Final_name;
//  exception: "DATA" refers to the class where the field was defined; simply "data" in this
//              class will not be recognized as a valid Atom literal, because it was also possibly defined as a type procedure
if (!("").Equals(R_s))
{
// Any non-empty result is returned. The atom-literal fallback below is reached only when no prefix
// was added and the final name is empty.
return R_s;
}
// The fallback text is the last entry of the variable's name list.
R_s=((C_Var)(V_v5.Obj)).F_Names.get_str(((C_Var)(V_v5.Obj)).F_Names.Count-1);
//  atom name literal
return R_s;
}
finally
{
V_v5.Ref_dec_hard();
}
}

}

}
