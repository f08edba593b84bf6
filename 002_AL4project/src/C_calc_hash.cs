/*
 * Computes small hash values for strings and byte arrays by folding in one element at a time. Each
 * step rotates the running value with AL4_system.RotateLeft and XORs in the next element. The 32
 * variants rotate by 32 and return the whole value. The 12 variants rotate by 12 and keep only the
 * low 12 bits at the end. Every iteration also decrements the shared global activity counter and
 * calls AL4_system.check_long_operation whenever that counter goes below zero.
 */
using AL4;
namespace AL4_project {
public class Methods_C_Calc_hash : AL4.Methods_AL4_object {
public new C_Calc_hash THIS { get { return (This_obj==null)?(C_Calc_hash.NoneObj_C_Calc_hash):((C_Calc_hash)This_obj); } }
public Methods_C_Calc_hash( C_Calc_hash obj_this) { This_obj = obj_this; }
public Methods_C_Calc_hash() { }
}
public class C_Calc_hash : AL4.AL4_object {
public static new int First_localize_item_C_Calc_hash;
public static C_Calc_hash NoneObj_C_Calc_hash;
public static C_Calc_hash DummyObj_C_Calc_hash;
public static AL4.FixAStr DATA;
public new C_Calc_hash Write { get { return (C_Calc_hash)write; } set { write = value; } }
public static new Ref_obj New( ) {
C_Calc_hash Result = new C_Calc_hash();
Result.hard_link = new Ref_obj(Result,0);
Result.weak_link = new Ref_obj(Result,1);
Result.Write = Result;
Result.Do.This_obj = Result.weak_link.Obj;
Do_init_fields_simple(Result);
Do_init_fields_not_simple(Result);
return Result.hard_link;
}
public static void Do_init_fields_simple(C_Calc_hash Result) {
}
public static void Do_init_fields_not_simple(C_Calc_hash Result) {
}
public static new Ref_obj New_nofields( ) {
C_Calc_hash Result = new C_Calc_hash();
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
public static void init_class_C_Calc_hash() {
NoneObj_C_Calc_hash = (C_Calc_hash)New_nofields().Obj;
NoneObj_C_Calc_hash.hard_link.Count = -1;
NoneObj_C_Calc_hash.Is_NONE_object = true;
DummyObj_C_Calc_hash = (C_Calc_hash)New_nofields().Obj;
NoneObj_C_Calc_hash.write = DummyObj_C_Calc_hash;
NoneObj_C_Calc_hash.DO = new Noneclass_C_Calc_hash(NoneObj_C_Calc_hash);
DummyObj_C_Calc_hash.DO = new Noneclass_C_Calc_hash(DummyObj_C_Calc_hash);
}
public override AL4.AL4_object NONE_base_obj( ) {
return null; }
public override Ref_obj NONE_obj_instance( ) {
return NoneObj_C_Calc_hash.hard_link; }
public new Methods_C_Calc_hash Do {get { return (Methods_C_Calc_hash)DO; } }
public C_Calc_hash( ) : base() {
DO = new Methods_C_Calc_hash(this);
}
public static long M_Calc_hash32( string X_Name) {
long Result = 0L;
long i_B2 = 0L;
long i_B1 = 0;
// For an empty string the upper bound is -1, so the loop does not run and the hash is 0.
long i_B3 = (long)X_Name.Length-(long)(1);
for(i_B2 = i_B1; i_B2 <= i_B3; i_B2 ++) {
if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
Result = /*GOOD continue*/AL4_system.RotateLeft(Result,32)^C_String_functions.M_Ord(/*GOOD continue*/AL4_system.Single_symbol(X_Name,(int)(i_B2)));
}
return Result;
}
public static long M_Bytes_hash32( AL4.ArrayByte X_Arr) {
long Result = 0L;
long i_B2 = 0L;
long i_B1 = 0;
// An empty array gives an upper bound of -1, so the result stays 0.
long i_B3 = (long)X_Arr.Count-(long)(1);
for(i_B2 = i_B1; i_B2 <= i_B3; i_B2 ++) {
if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
// Bytes are XORed in directly from get_byte, with no character conversion.
Result = /*GOOD continue*/AL4_system.RotateLeft(Result,32)^X_Arr.get_byte((int)(i_B2));
}
return Result;
}
public static long M_Calc_hash12( string X_Name) {
long Result = 0L;
long i_B2 = 0L;
long i_B1 = 0;
long i_B3 = (long)X_Name.Length-(long)(1);
for(i_B2 = i_B1; i_B2 <= i_B3; i_B2 ++) {
if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
Result = /*GOOD continue*/AL4_system.RotateLeft(Result,12)^C_String_functions.M_Ord(/*GOOD continue*/AL4_system.Single_symbol(X_Name,(int)(i_B2)));
}
// Masking with 4095 keeps the low 12 bits, giving a range of 0 to 4095; for example, a running
// value of 5000 becomes 5000 & 4095 = 904.
Result = /*GOOD continue*/Result&4095L;
return Result;
}
public static long M_Bytes_hash12( AL4.ArrayByte X_Arr) {
long Result = 0L;
long i_B2 = 0L;
long i_B1 = 0;
long i_B3 = (long)X_Arr.Count-(long)(1);
for(i_B2 = i_B1; i_B2 <= i_B3; i_B2 ++) {
if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
Result = /*GOOD continue*/AL4_system.RotateLeft(Result,12)^X_Arr.get_byte((int)(i_B2));
}
// This is the same 12-bit mask as in M_Calc_hash12, so both 12-bit variants return values from 0
// to 4095.
Result = /*GOOD continue*/Result&4095L;
return Result;
}
static C_Calc_hash() {
First_localize_item_C_Calc_hash = 0;
DATA = new AL4.FixAStr(new string[] { "" });
 }
}
public class Noneclass_C_Calc_hash : Methods_C_Calc_hash {
public Noneclass_C_Calc_hash( C_Calc_hash obj_this) : base(obj_this)  {
}
public override void Erase() {
}
}
}
