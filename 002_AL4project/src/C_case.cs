/*
 * Defines case-statement nodes and their methods. A C_Case holds a condition, a hard-referenced
 * list of value variables, two range expressions and a formatted expression, plus integer and
 * string lists that are filled on demand. M_Provide_int_values and M_Provide_str_values copy the
 * constant entries of F_Values into those lists. DESTRUCT returns every reference to a None object
 * and empties the lists before calling the base statement's DESTRUCT. The None and dummy objects
 * get Noneclass_C_Case, which turns both provider methods and Erase into no-ops.
 */
using AL4;
namespace AL4_project {
public class Methods_C_Case : Methods_C_Statement {
public new C_Case THIS { get { return (This_obj==null)?(C_Case.NoneObj_C_Case):((C_Case)This_obj); } }
public Methods_C_Case( C_Case obj_this) { This_obj = obj_this; }
public Methods_C_Case() { }
public virtual void M_Provide_int_values() {
AL4.Ref_obj u_Val = C_Var.NoneObj_C_Var.hard_link;
try {
// A non-empty list means the values were already collected, so the scan is skipped. If no value is
// constant, the list stays empty and every later call scans again.
if (((C_Case)THIS.hard_link.Obj).F_Int_values.Count > 0) 
{ return /*GOOD continue*/;
}
long i_B2 = 0;
long i_B1 = 0;
long i_B3 = (long)((C_Case)THIS.hard_link.Obj).F_Values.Count-(long)(1);
for(i_B2 = i_B1; i_B2 <= i_B3; i_B2 ++) {
// Object_assign_hard moves u_Val to the next element, so u_Val holds one hard reference at a time,
// and the finally block releases the last one.
AL4.AL4_object.Object_assign_hard(ref u_Val,((C_Case)THIS.hard_link.Obj).F_Values.get_obj((int)(i_B2)).Obj);
if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
// Non-constant values are skipped, and additions go through write. For example, values const 3,
// variable x, const 7 give the list 3, 7, in F_Values order.
if (((C_Var)u_Val.Obj).F_Is_const) 
{ ((C_Case)THIS.hard_link.Obj.write).F_Int_values.Add((int)((C_Var)u_Val.Obj).F_Int_c);
}
}
} catch(System.OutOfMemoryException e) {
// An out-of-memory error is reported and swallowed while Recursion_counter is below 2; at 2 or
// more it is rethrown.
AL4_system.Any_exception(e);
if (AL4_system.Recursion_counter>=2) {throw;}
} finally {
u_Val.Ref_dec_hard();
}
}
public virtual void M_Provide_str_values() {
AL4.Ref_obj u_Val = C_Var.NoneObj_C_Var.hard_link;
try {
// This uses the same cache rule as the integer list: a non-empty string list ends the call at
// once.
if (((C_Case)THIS.hard_link.Obj).F_Str_values.Count > 0) 
{ return /*GOOD continue*/;
}
long i_B2 = 0;
long i_B1 = 0;
long i_B3 = (long)((C_Case)THIS.hard_link.Obj).F_Values.Count-(long)(1);
for(i_B2 = i_B1; i_B2 <= i_B3; i_B2 ++) {
AL4.AL4_object.Object_assign_hard(ref u_Val,((C_Case)THIS.hard_link.Obj).F_Values.get_obj((int)(i_B2)).Obj);
if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
// This applies the same constant-only filter as the integer provider, storing F_Str_c of each
// constant variable.
if (((C_Var)u_Val.Obj).F_Is_const) 
{ ((C_Case)THIS.hard_link.Obj.write).F_Str_values.Add(((C_Var)u_Val.Obj).F_Str_c);
}
}
} catch(System.OutOfMemoryException e) {
AL4_system.Any_exception(e);
if (AL4_system.Recursion_counter>=2) {throw;}
} finally {
u_Val.Ref_dec_hard();
}
}
public override void DESTRUCT() {
try {
} finally {
// Each expression reference is reassigned to the None expression rather than set to null, and both
// cached lists are cleared before base.DESTRUCT runs.
AL4.AL4_object.Object_assign_hard(ref THIS.F_Condition,C_Expr.NoneObj_C_Expr);
THIS.F_Values.Clear();
AL4.AL4_object.Object_assign_hard(ref THIS.F_Range1,C_Expr.NoneObj_C_Expr);
AL4.AL4_object.Object_assign_hard(ref THIS.F_Range2,C_Expr.NoneObj_C_Expr);
AL4.AL4_object.Object_assign_hard(ref THIS.F_Formatted,C_Expr.NoneObj_C_Expr);
THIS.F_Int_values.Clear();
THIS.F_Str_values.Clear();
base.DESTRUCT();
}
}
}
public class C_Case : C_Statement {
public static new int First_localize_item_C_Case;
public static C_Case NoneObj_C_Case;
public static C_Case DummyObj_C_Case;
public AL4.Ref_obj F_Condition;
public AL4.DynAObjHard F_Values;
public AL4.Ref_obj F_Range1;
public AL4.Ref_obj F_Range2;
public AL4.Ref_obj F_Formatted;
public bool F_Top_case;
public AL4.DynAInt F_Int_values;
public AL4.DynAStr F_Str_values;
public static new AL4.FixAStr DATA;
public new C_Case Write { get { return (C_Case)write; } set { write = value; } }
public static new Ref_obj New( ) {
C_Case Result = new C_Case();
Result.hard_link = new Ref_obj(Result,0);
Result.weak_link = new Ref_obj(Result,1);
Result.Write = Result;
Result.Do.This_obj = Result.weak_link.Obj;
Do_init_fields_simple(Result);
Do_init_fields_not_simple(Result);
// This overrides the 0 written by Do_init_fields_simple; 8 is the position of 'CASE' in
// C_Statement.Names_E_work.
Result.F_Work = 8;
return Result.hard_link;
}
public static new void Do_init_fields_simple(C_Case Result) {
Result.F_Level = 0;
Result.F_Work = 0;
Result.F_Starting_bracket = "";
Result.F_Line = 0;
Result.F_Pos = 0;
Result.F_Index_in_fun = 0;
Result.F_Inline_index = "";
Result.F_Total_stmt = 0;
Result.F_Native_f = 0;
Result.F_Top_case = false;
}
public static new void Do_init_fields_not_simple(C_Case Result) {
Result.F_Function_ = C_Fun.NoneObj_C_Fun.hard_link;
Result.F_Block_ = new AL4.DynAObjWeak( C_Statement.NoneObj_C_Statement.hard_link);
Result.F_Condition = C_Expr.NoneObj_C_Expr.hard_link;
// Elements of the value list default to the None variable.
Result.F_Values = new AL4.DynAObjHard( C_Var.NoneObj_C_Var.hard_link);
Result.F_Range1 = C_Expr.NoneObj_C_Expr.hard_link;
Result.F_Range2 = C_Expr.NoneObj_C_Expr.hard_link;
Result.F_Formatted = C_Expr.NoneObj_C_Expr.hard_link;
Result.F_Int_values = new AL4.DynAInt();
Result.F_Str_values = new AL4.DynAStr();
}
public static new Ref_obj New_nofields( ) {
C_Case Result = new C_Case();
Result.hard_link = new Ref_obj(Result,2);
Result.weak_link = new Ref_obj(Result,1);
Result.Write = Result;
Result.Do.This_obj = Result.weak_link.Obj;
return Result.hard_link;
}
public static new Ref_obj New_owned( Ref_obj owner) {
Ref_obj Result= New();
Result.Obj.Owned_by(owner);
return Result;
}
public static void init_class_C_Case() {
NoneObj_C_Case = (C_Case)New_nofields().Obj;
NoneObj_C_Case.hard_link.Count = -1;
NoneObj_C_Case.Is_NONE_object = true;
DummyObj_C_Case = (C_Case)New_nofields().Obj;
NoneObj_C_Case.write = DummyObj_C_Case;
NoneObj_C_Case.DO = new Noneclass_C_Case(NoneObj_C_Case);
DummyObj_C_Case.DO = new Noneclass_C_Case(DummyObj_C_Case);
}
public override AL4.AL4_object NONE_base_obj( ) {
return C_Statement.NoneObj_C_Statement; }
public override Ref_obj NONE_obj_instance( ) {
return NoneObj_C_Case.hard_link; }
public new Methods_C_Case Do {get { return (Methods_C_Case)DO; } }
public C_Case( ) : base() {
DO = new Methods_C_Case(this);
}
static C_Case() {
First_localize_item_C_Case = 0;
DATA = new AL4.FixAStr(new string[] { "" });
 }
}
public class Noneclass_C_Case : Methods_C_Case {
public Noneclass_C_Case( C_Case obj_this) : base(obj_this)  {
}
public override void Erase() {
}
/// <summary>
/// These are no-ops, so calling the providers on the None or dummy case neither scans nor fills any
/// list.
/// </summary>
public override void M_Provide_int_values() {
}
public override void M_Provide_str_values() {
}
}
}
