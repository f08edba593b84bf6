/*
 * Defines the base statement node that C_Assign and C_Case extend. It carries the enclosing
 * function, a level, a work code, a block list, a line, a position and index fields. Each subclass
 * repeats these Do_init_fields steps and then adds its own fields. Names_E_work holds nineteen
 * quoted work names, and subclasses set F_Work to a position in that table.
 */
using AL4;
namespace AL4_project {
public class C_Statement : AL4.AL4_object {
public static new int First_localize_item_C_Statement;
public static C_Statement NoneObj_C_Statement;
public static C_Statement DummyObj_C_Statement;
public static string[] Names_E_work;
public AL4.Ref_obj F_Function_;
public long F_Level;
public byte F_Work;
/// <summary>
/// This field is also initialized at its declaration, so objects made by New_nofields hold empty
/// strings rather than null.
/// </summary>
public string F_Starting_bracket = "";
public AL4.DynAObjWeak F_Block_;
public long F_Line;
public long F_Pos;
public long F_Index_in_fun;
public string F_Inline_index = "";
public long F_Total_stmt;
public long F_Native_f;
public static AL4.FixAStr DATA;
/// <summary>
/// This property is declared without new, while each subclass hides it with a typed version of its
/// own.
/// </summary>
public C_Statement Write { get { return (C_Statement)write; } set { write = value; } }
public static new Ref_obj New( ) {
C_Statement Result = new C_Statement();
Result.hard_link = new Ref_obj(Result,0);
Result.weak_link = new Ref_obj(Result,1);
Result.Write = Result;
Result.Do.This_obj = Result.weak_link.Obj;
Do_init_fields_simple(Result);
Do_init_fields_not_simple(Result);
return Result.hard_link;
}
public static void Do_init_fields_simple(C_Statement Result) {
Result.F_Level = 0;
Result.F_Work = 0;
Result.F_Starting_bracket = "";
Result.F_Line = 0;
Result.F_Pos = 0;
Result.F_Index_in_fun = 0;
Result.F_Inline_index = "";
Result.F_Total_stmt = 0;
Result.F_Native_f = 0;
}
public static void Do_init_fields_not_simple(C_Statement Result) {
Result.F_Function_ = C_Fun.NoneObj_C_Fun.hard_link;
// This reads NoneObj_C_Statement, so New must not run before init_class_C_Statement has set it.
Result.F_Block_ = new AL4.DynAObjWeak( NoneObj_C_Statement.hard_link);
}
public static new Ref_obj New_nofields( ) {
C_Statement Result = new C_Statement();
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
public static void init_class_C_Statement() {
NoneObj_C_Statement = (C_Statement)New_nofields().Obj;
NoneObj_C_Statement.hard_link.Count = -1;
NoneObj_C_Statement.Is_NONE_object = true;
DummyObj_C_Statement = (C_Statement)New_nofields().Obj;
NoneObj_C_Statement.write = DummyObj_C_Statement;
NoneObj_C_Statement.DO = new Noneclass_C_Statement(NoneObj_C_Statement);
DummyObj_C_Statement.DO = new Noneclass_C_Statement(DummyObj_C_Statement);
}
public override AL4.AL4_object NONE_base_obj( ) {
return null; }
public override Ref_obj NONE_obj_instance( ) {
return NoneObj_C_Statement.hard_link; }
public new Methods_C_Statement Do {get { return (Methods_C_Statement)DO; } }
public C_Statement( ) : base() {
DO = new Methods_C_Statement(this);
}
static C_Statement() {
First_localize_item_C_Statement = 0;
// The table has nineteen names. Index 0 is 'ASSIGN' and index 8 is 'CASE', which are the F_Work
// values that C_Assign and C_Case set.
Names_E_work = new string[] { "'ASSIGN'","'APPEND'","'OUTPUT'","'INPUT'","'BREAK'"
,"'CONTINUE'","'NEXT'","'RETURN'","'CASE'","'ELSE'","'LIMIT'"
,"'LOCAL'","'FOR'","'PUSH'","'STOP'","'CALL_NATIVE'","'ASSERT'","'DEBUG'"
,"'COMMENT'" }; 
DATA = new AL4.FixAStr(new string[] { "" });
 }
}
}
