/*
 * Static string and byte helpers that work directly on .NET strings, each wrapped in the usual
 * sy.inc_cnt entry and finally calls. M_Get_bytes_from_default refills an AL4 byte array with the
 * ASCII encoding of a string. The trim helpers treat every character at or below a space as blank,
 * and M_Trim_string chains C_String_functions.M_TrimR with M_Trim_left_string.
 * M_Split_string_native appends the pieces of a split to an AL4 string array.
 */
#define AL4_244_sharp
using System;
using System.Text;
using em=AL4.AL4_methods;
using syf=AL4.AL4_yield_functions;
using sy=AL4.AL4_system;
namespace AL4_project
{
public class C_NATIVE_String_functions : AL4.AL4_object
{
public static int First_localize_item = 0;

public static C_NATIVE_String_functions NoneObj_C_NATIVE_String_functions;
public static C_NATIVE_String_functions DummyObj_C_NATIVE_String_functions;

public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});


public static long CNT_M_Get_bytes_from_default;
public static long CNT1_M_Get_bytes_from_default;
public static long CNT_M_Trim_string;
public static long CNT1_M_Trim_string;
public static long CNT_M_Trim_left_string;
public static long CNT1_M_Trim_left_string;
public static long CNT_M_Trim_right_string;
public static long CNT1_M_Trim_right_string;
public static long CNT_M_Split_string_native;
public static long CNT1_M_Split_string_native;
public C_NATIVE_String_functions Write
{
get{return (C_NATIVE_String_functions)write;}set{write = value;}}

public static AL4.Ref_obj New()
{
 AL4.Ref_obj x_result = new C_NATIVE_String_functions();
 x_result.hard_link = new AL4.Ref_obj(x_result, 0);
 x_result.weak_link = new AL4.Ref_obj(x_result, 1);
 var result = (C_NATIVE_String_functions)x_result.Obj;

result.Write = result;
 Do_init_fields(result);

 return result.hard_link;
}
public static void Do_init_fields(C_NATIVE_String_functions Result)
{
}
public static AL4.Ref_obj New_nofields()
{
 AL4.Ref_obj x_result = new C_NATIVE_String_functions();
 x_result.hard_link = new AL4.Ref_obj(x_result, 2);// 2 - mark that nofields new
 x_result.weak_link = new AL4.Ref_obj(x_result, 1);
 var result = (C_NATIVE_String_functions)x_result.Obj;
result.Write = result;
 return result.hard_link;
}
public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
{
 var result = New();
 result.Obj.Owned_by(owner);
 return result;
}

public static void init_class_C_NATIVE_String_functions()
{
 NoneObj_C_NATIVE_String_functions = (C_NATIVE_String_functions)New_nofields().Obj;
 NoneObj_C_NATIVE_String_functions.hard_link.Count = -1;
 NoneObj_C_NATIVE_String_functions.Is_NONE_object = true;
 DummyObj_C_NATIVE_String_functions = (C_NATIVE_String_functions)New_nofields().Obj;
 NoneObj_C_NATIVE_String_functions.write = DummyObj_C_NATIVE_String_functions;
 NoneObj_C_NATIVE_String_functions.DO = new Noneclass_C_NATIVE_String_functions(NoneObj_C_NATIVE_String_functions);
 DummyObj_C_NATIVE_String_functions.DO = new Noneclass_C_NATIVE_String_functions(DummyObj_C_NATIVE_String_functions);
}

public override AL4.AL4_object NONE_base_obj(){return null;}


public override AL4.Ref_obj NONE_obj_instance(){return NoneObj_C_NATIVE_String_functions.hard_link;}

public Methods_C_NATIVE_String_functions Do{get{return (Methods_C_NATIVE_String_functions)DO;}}
public C_NATIVE_String_functions()
{
DO = new Methods_C_NATIVE_String_functions(this);
}
    
    
/// <summary>
/// Clears X_D first, so old contents never survive. Encoding.ASCII writes '?' for characters
/// outside ASCII. The Capacity line needs X_D to be an AL4.DynAByte at runtime, or the cast throws
/// InvalidCastException. A null X_S makes GetBytes throw.
/// </summary>
public static void M_Get_bytes_from_default(AL4.ArrayByte X_D, string X_S)
{
sy.inc_cnt(ref CNT_M_Get_bytes_from_default, ref CNT1_M_Get_bytes_from_default);
long CNT_fun_M_Get_bytes_from_default = CNT_M_Get_bytes_from_default;
try{
    X_D./*native*/Clear();

    byte[] _a_BytesSource = System.Text.Encoding.ASCII.GetBytes( X_S );
    ((AL4.DynAByte)X_D).Capacity = _a_BytesSource.Length;
    for (int _a_i = 0; _a_i < _a_BytesSource.Length; _a_i++){X_D.Add(_a_BytesSource[_a_i]);}

}
finally{sy.inc_cnt(ref CNT_M_Get_bytes_from_default, ref CNT1_M_Get_bytes_from_default);}
}
    
    
    
    
/// <summary>
/// The right side is trimmed by C_String_functions.M_TrimR, and the left side by M_Trim_left_string
/// here.
/// </summary>
public static string M_Trim_string(string X_S)
{
sy.inc_cnt(ref CNT_M_Trim_string, ref CNT1_M_Trim_string);
long CNT_fun_M_Trim_string = CNT_M_Trim_string;
string Result = "";
try{
    Result = M_Trim_left_string( C_String_functions.M_TrimR(X_S)  );
  return Result;
}
finally{sy.inc_cnt(ref CNT_M_Trim_string, ref CNT1_M_Trim_string);}
}
 
 
 
 
     

/// <summary>
/// Returns the text from the first character above a space, so "  ab " gives "ab ". An empty
/// string, or one made only of spaces and control characters, gives "". Whitespace above U+0020,
/// such as a no-break space, counts as content.
/// </summary>
public static string M_Trim_left_string(string X_S)
{
sy.inc_cnt(ref CNT_M_Trim_left_string, ref CNT1_M_Trim_left_string);
long CNT_fun_M_Trim_left_string = CNT_M_Trim_left_string;
string Result = "";
try{
    for (int _a_i = 0; _a_i < X_S.Length; _a_i++){if (X_S[_a_i]>' '){return X_S.Substring(_a_i);}}
 return Result;
}
finally{sy.inc_cnt(ref CNT_M_Trim_left_string, ref CNT1_M_Trim_left_string);}
}
 
     
     
/// <summary>
/// Scans from the end and cuts after the last character above a space, so "\tab  " gives "\tab". If
/// every character is at or below a space, the result is "".
/// </summary>
public static string M_Trim_right_string(string X_S)
{
sy.inc_cnt(ref CNT_M_Trim_right_string, ref CNT1_M_Trim_right_string);
long CNT_fun_M_Trim_right_string = CNT_M_Trim_right_string;
string Result = "";
try{
    for (int _a_i = X_S.Length-1; _a_i >= 0 ; _a_i--){if (X_S[_a_i]>' ') {return X_S.Substring(0, _a_i+1);}}
 return Result;
}
finally{sy.inc_cnt(ref CNT_M_Trim_right_string, ref CNT1_M_Trim_right_string);}
}
 
     
     
    
/// <summary>
/// Appends to X_Dest without clearing it. StringSplitOptions.None keeps empty pieces, so "a,,b"
/// split by "," adds "a", "" and "b", and a string without X_By adds the whole string once.
/// </summary>
public static void M_Split_string_native(AL4.ArrayStr X_Dest, string X_S, string X_By)
{
sy.inc_cnt(ref CNT_M_Split_string_native, ref CNT1_M_Split_string_native);
long CNT_fun_M_Split_string_native = CNT_M_Split_string_native;
try{

    foreach( string _a_one in  X_S./*native*/Split(  new string[] {X_By}, StringSplitOptions.None )  ){ X_Dest.Add(_a_one);}
}
finally{sy.inc_cnt(ref CNT_M_Split_string_native, ref CNT1_M_Split_string_native);}
}
   
    
    
    
}
}//end of namespace AL4_project
