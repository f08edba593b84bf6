/*
 * Builds assignment-statement nodes that extend C_Statement with a destination reference, a source
 * reference, a back reference and four flags. New allocates the object and links it to itself for
 * writing. It also links its method object, fills the inherited fields and its own, and leaves
 * F_Work at 0, which is the position of 'ASSIGN' in C_Statement.Names_E_work. New reads the None
 * objects of C_Fun, C_Statement and C_Expr during field setup, so their init_class routines must
 * have run first.
 */
using AL4;
namespace AL4_project {
public class C_Assign : C_Statement {
public static new int First_localize_item_C_Assign;
public static C_Assign NoneObj_C_Assign;
public static C_Assign DummyObj_C_Assign;
public AL4.Ref_obj F_Dest;
public AL4.Ref_obj F_Source;
public bool F_Ignore;
public bool F_Reused;
public bool F_Is_decl;
public AL4.Ref_obj F_Back_;
public bool F_Intersect;
public static new AL4.FixAStr DATA;
public new C_Assign Write { get { return (C_Assign)write; } set { write = value; } }
public static new Ref_obj New( ) {
C_Assign Result = new C_Assign();
Result.hard_link = new Ref_obj(Result,0);
Result.weak_link = new Ref_obj(Result,1);
Result.Write = Result;
Result.Do.This_obj = Result.weak_link.Obj;
Do_init_fields_simple(Result);
Do_init_fields_not_simple(Result);
// This repeats the zero already set by Do_init_fields_simple. C_Case uses the same spot after
// field setup to put its own code in place.
Result.F_Work = 0;
return Result.hard_link;
}
public static new void Do_init_fields_simple(C_Assign Result) {
Result.F_Level = 0;
Result.F_Work = 0;
Result.F_Starting_bracket = "";
Result.F_Line = 0;
Result.F_Pos = 0;
Result.F_Index_in_fun = 0;
Result.F_Inline_index = "";
Result.F_Total_stmt = 0;
Result.F_Native_f = 0;
Result.F_Ignore = false;
Result.F_Reused = false;
Result.F_Is_decl = false;
Result.F_Intersect = false;
}
public static new void Do_init_fields_not_simple(C_Assign Result) {
Result.F_Function_ = C_Fun.NoneObj_C_Fun.hard_link;
// Each statement gets its own weak list, and the list's default element is the None statement.
Result.F_Block_ = new AL4.DynAObjWeak( C_Statement.NoneObj_C_Statement.hard_link);
Result.F_Dest = C_Expr.NoneObj_C_Expr.hard_link;
Result.F_Source = C_Expr.NoneObj_C_Expr.hard_link;
// Before anything is assigned, the back reference points at the None statement rather than null.
Result.F_Back_ = C_Statement.NoneObj_C_Statement.hard_link;
}
public static new Ref_obj New_nofields( ) {
C_Assign Result = new C_Assign();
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
public static void init_class_C_Assign() {
NoneObj_C_Assign = (C_Assign)New_nofields().Obj;
NoneObj_C_Assign.hard_link.Count = -1;
NoneObj_C_Assign.Is_NONE_object = true;
DummyObj_C_Assign = (C_Assign)New_nofields().Obj;
// Writes made through the None object's write field land on the dummy, so the shared None instance
// keeps its empty state.
NoneObj_C_Assign.write = DummyObj_C_Assign;
NoneObj_C_Assign.DO = new Noneclass_C_Assign(NoneObj_C_Assign);
DummyObj_C_Assign.DO = new Noneclass_C_Assign(DummyObj_C_Assign);
}
public override AL4.AL4_object NONE_base_obj( ) {
return C_Statement.NoneObj_C_Statement; }
public override Ref_obj NONE_obj_instance( ) {
return NoneObj_C_Assign.hard_link; }
public new Methods_C_Assign Do {get { return (Methods_C_Assign)DO; } }
public C_Assign( ) : base() {
DO = new Methods_C_Assign(this);
}
static C_Assign() {
First_localize_item_C_Assign = 0;
DATA = new AL4.FixAStr(new string[] { "" });
 }
}
public class Noneclass_C_Assign : Methods_C_Assign {
public Noneclass_C_Assign( C_Assign obj_this) : base(obj_this)  {
}
/// <summary>
/// Erase does nothing here, so erasing the None or dummy assignment leaves it in place.
/// </summary>
public override void Erase() {
}
}
}
