/*
 * Wraps an AL4 object type that has no fields and no methods of its own, giving it the standard
 * creation routines, shared None and dummy instances, and a method object. init_class_C_Colors
 * must run before NoneObj_C_Colors or DummyObj_C_Colors is read, since both stay null until then.
 */
using AL4;
namespace AL4_project {
public class Methods_C_Colors : AL4.Methods_AL4_object {
public new C_Colors THIS { get { return (This_obj==null)?(C_Colors.NoneObj_C_Colors):((C_Colors)This_obj); } }
public Methods_C_Colors( C_Colors obj_this) { This_obj = obj_this; }
public Methods_C_Colors() { }
public override void CONSTRUCT() { base.CONSTRUCT(); }
}
public class C_Colors : AL4.AL4_object {
public static new int First_localize_item_C_Colors;
public static C_Colors NoneObj_C_Colors;
public static C_Colors DummyObj_C_Colors;
public static AL4.FixAStr DATA;
public new C_Colors Write { get { return (C_Colors)write; } set { write = value; } }
public static new Ref_obj New( ) {
C_Colors Result = new C_Colors();
Result.hard_link = new Ref_obj(Result,0);
Result.weak_link = new Ref_obj(Result,1);
Result.Write = Result;
// The method object is tied back to the new instance, so THIS on it returns this object.
Result.Do.This_obj = Result.weak_link.Obj;
Do_init_fields_simple(Result);
Do_init_fields_not_simple(Result);
return Result.hard_link;
}
public static void Do_init_fields_simple(C_Colors Result) {
}
public static void Do_init_fields_not_simple(C_Colors Result) {
}
public static new Ref_obj New_nofields( ) {
C_Colors Result = new C_Colors();
// This matches New but skips field setup and passes 2 instead of 0 to the hard link;
// init_class_C_Colors uses it for the None and dummy objects.
Result.hard_link = new Ref_obj(Result,2);
Result.weak_link = new Ref_obj(Result,1);
Result.Write = Result;
Result.Do.This_obj = Result.weak_link.Obj;
return Result.hard_link;
}
public static new Ref_obj New_owned( Ref_obj owner) {
// New_owned is New followed by Owned_by on the given owner.
Ref_obj Result= New();
Result.Obj.Owned_by(owner);
return Result;
}
public static void init_class_C_Colors() {
NoneObj_C_Colors = (C_Colors)New_nofields().Obj;
NoneObj_C_Colors.hard_link.Count = -1;
NoneObj_C_Colors.Is_NONE_object = true;
DummyObj_C_Colors = (C_Colors)New_nofields().Obj;
// Redirecting write sends changes made through the None object to the dummy instead.
NoneObj_C_Colors.write = DummyObj_C_Colors;
NoneObj_C_Colors.DO = new Noneclass_C_Colors(NoneObj_C_Colors);
// Both static instances get Noneclass_C_Colors, whose Erase does nothing.
DummyObj_C_Colors.DO = new Noneclass_C_Colors(DummyObj_C_Colors);
}
public override AL4.AL4_object NONE_base_obj( ) {
return null; }
public override Ref_obj NONE_obj_instance( ) {
return NoneObj_C_Colors.hard_link; }
public new Methods_C_Colors Do {get { return (Methods_C_Colors)DO; } }
public C_Colors( ) : base() {
DO = new Methods_C_Colors(this);
}
static C_Colors() {
First_localize_item_C_Colors = 0;
DATA = new AL4.FixAStr(new string[] { "" });
 }
}
public class Noneclass_C_Colors : Methods_C_Colors {
public Noneclass_C_Colors( C_Colors obj_this) : base(obj_this)  {
}
public override void Erase() {
}
}
}
