/*
 * Holds static conversions between integers, bytes and one-character strings, plus name tables for
 * booleans and bytes, inside the usual AL4 object shell with None and dummy instances. The class
 * has no instance fields. So New and New_nofields give equal objects apart from the second
 * argument passed to the hard link, and New_owned is New followed by Owned_by.
 * init_class_C_Basic_types must run before either static instance is read, because both stay null
 * until then.
 */
using AL4;
namespace AL4_project {
public class Methods_C_Basic_types : AL4.Methods_AL4_object {
/// <summary>
/// THIS falls back to the None object when no object is attached, so callers get that instance
/// instead of null.
/// </summary>
public new C_Basic_types THIS { get { return (This_obj==null)?(C_Basic_types.NoneObj_C_Basic_types):((C_Basic_types)This_obj); } }
public Methods_C_Basic_types( C_Basic_types obj_this) { This_obj = obj_this; }
public Methods_C_Basic_types() { }
public override void CONSTRUCT() { base.CONSTRUCT(); }
}
public class C_Basic_types : AL4.AL4_object {
public static new int First_localize_item_C_Basic_types;
public static C_Basic_types NoneObj_C_Basic_types;
public static C_Basic_types DummyObj_C_Basic_types;
/// <summary>
/// Index 0 gives 'FALSE' and index 1 gives 'TRUE', so a boolean's numeric value selects its name.
/// </summary>
public static string[] Names_E_bool;
/// <summary>
/// The table has one quoted two-digit hex name for each byte value, in order, so the byte value
/// itself is the index.
/// </summary>
public static string[] Names_byte;
public static AL4.FixAStr DATA;
public new C_Basic_types Write { get { return (C_Basic_types)write; } set { write = value; } }
public static new Ref_obj New( ) {
C_Basic_types Result = new C_Basic_types();
Result.hard_link = new Ref_obj(Result,0);
Result.weak_link = new Ref_obj(Result,1);
Result.Write = Result;
Result.Do.This_obj = Result.weak_link.Obj;
Do_init_fields_simple(Result);
Do_init_fields_not_simple(Result);
return Result.hard_link;
}
public static void Do_init_fields_simple(C_Basic_types Result) {
}
public static void Do_init_fields_not_simple(C_Basic_types Result) {
}
public static new Ref_obj New_nofields( ) {
C_Basic_types Result = new C_Basic_types();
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
public static void init_class_C_Basic_types() {
NoneObj_C_Basic_types = (C_Basic_types)New_nofields().Obj;
// The None instance gets a hard-link count of -1 instead of a normal count and is flagged with
// Is_NONE_object.
NoneObj_C_Basic_types.hard_link.Count = -1;
NoneObj_C_Basic_types.Is_NONE_object = true;
DummyObj_C_Basic_types = (C_Basic_types)New_nofields().Obj;
// Changes written through the None object go to the dummy instead.
NoneObj_C_Basic_types.write = DummyObj_C_Basic_types;
NoneObj_C_Basic_types.DO = new Noneclass_C_Basic_types(NoneObj_C_Basic_types);
DummyObj_C_Basic_types.DO = new Noneclass_C_Basic_types(DummyObj_C_Basic_types);
}
public override AL4.AL4_object NONE_base_obj( ) {
// Returns null because the class derives straight from AL4_object, while subclasses of C_Statement
// return the C_Statement None object.
return null; }
public override Ref_obj NONE_obj_instance( ) {
return NoneObj_C_Basic_types.hard_link; }
public new Methods_C_Basic_types Do {get { return (Methods_C_Basic_types)DO; } }
public C_Basic_types( ) : base() {
DO = new Methods_C_Basic_types(this);
}
/// <summary>
/// The cast keeps only the low 8 bits in an unchecked context: 300 gives 44 and -1 gives 255.
/// </summary>
public static byte M_As_byte( long X_Value) {
return /*GOOD continue*/(byte)X_Value;
}
/// <summary>
/// Casting the byte to char treats it as a character code, and prefixing an empty string turns that
/// into a one-character string; for example, 65 gives "A".
/// </summary>
public static string M_As_char( byte X_B) {
return /*GOOD continue*/""+(char)X_B;
}
static C_Basic_types() {
First_localize_item_C_Basic_types = 0;
Names_E_bool = new string[] { "'FALSE'","'TRUE'" }; 
Names_byte = new string[] { "'00'","'01'","'02'"
,"'03'","'04'","'05'"
,"'06'","'07'","'08'"
,"'09'","'0A'","'0B'"
,"'0C'","'0D'","'0E'"
,"'0F'","'10'","'11'"
,"'12'","'13'","'14'"
,"'15'","'16'","'17'"
,"'18'","'19'","'1A'"
,"'1B'","'1C'","'1D'"
,"'1E'","'1F'","'20'"
,"'21'","'22'","'23'"
,"'24'","'25'","'26'"
,"'27'","'28'","'29'"
,"'2A'","'2B'","'2C'"
,"'2D'","'2E'","'2F'"
,"'30'","'31'","'32'"
,"'33'","'34'","'35'"
,"'36'","'37'","'38'"
,"'39'","'3A'","'3B'"
,"'3C'","'3D'","'3E'"
,"'3F'","'40'","'41'"
,"'42'","'43'","'44'"
,"'45'","'46'","'47'"
,"'48'","'49'","'4A'"
,"'4B'","'4C'","'4D'"
,"'4E'","'4F'","'50'"
,"'51'","'52'","'53'"
,"'54'","'55'","'56'"
,"'57'","'58'","'59'"
,"'5A'","'5B'","'5C'"
,"'5D'","'5E'","'5F'"
,"'60'","'61'","'62'"
,"'63'","'64'","'65'"
,"'66'","'67'","'68'"
,"'69'","'6A'","'6B'"
,"'6C'","'6D'","'6E'"
,"'6F'","'70'","'71'"
,"'72'","'73'","'74'"
,"'75'","'76'","'77'"
,"'78'","'79'","'7A'"
,"'7B'","'7C'","'7D'"
,"'7E'","'7F'","'80'"
,"'81'","'82'","'83'"
,"'84'","'85'","'86'"
,"'87'","'88'","'89'"
,"'8A'","'8B'","'8C'"
,"'8D'","'8E'","'8F'"
,"'90'","'91'","'92'"
,"'93'","'94'","'95'"
,"'96'","'97'","'98'"
,"'99'","'9A'","'9B'"
,"'9C'","'9D'","'9E'"
,"'9F'","'A0'","'A1'"
,"'A2'","'A3'","'A4'"
,"'A5'","'A6'","'A7'"
,"'A8'","'A9'","'AA'"
,"'AB'","'AC'","'AD'"
,"'AE'","'AF'","'B0'"
,"'B1'","'B2'","'B3'"
,"'B4'","'B5'","'B6'"
,"'B7'","'B8'","'B9'"
,"'BA'","'BB'","'BC'"
,"'BD'","'BE'","'BF'"
,"'C0'","'C1'","'C2'"
,"'C3'","'C4'","'C5'"
,"'C6'","'C7'","'C8'"
,"'C9'","'CA'","'CB'"
,"'CC'","'CD'","'CE'"
,"'CF'","'D0'","'D1'"
,"'D2'","'D3'","'D4'"
,"'D5'","'D6'","'D7'"
,"'D8'","'D9'","'DA'"
,"'DB'","'DC'","'DD'"
,"'DE'","'DF'","'E0'"
,"'E1'","'E2'","'E3'"
,"'E4'","'E5'","'E6'"
,"'E7'","'E8'","'E9'"
,"'EA'","'EB'","'EC'"
,"'ED'","'EE'","'EF'"
,"'F0'","'F1'","'F2'"
,"'F3'","'F4'","'F5'"
,"'F6'","'F7'","'F8'"
,"'F9'","'FA'","'FB'"
,"'FC'","'FD'","'FE'"
,"'FF'" }; 
// DATA is set to a single empty string, the same as in the other classes of this project.
DATA = new AL4.FixAStr(new string[] { "" });
 }
}
public class Noneclass_C_Basic_types : Methods_C_Basic_types {
public Noneclass_C_Basic_types( C_Basic_types obj_this) : base(obj_this)  {
}
public override void Erase() {
}
}
}
