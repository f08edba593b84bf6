using System;
using System.Text;

using AL4;

namespace AL4_project
{
/// <summary>
/// Method wrapper for the string helper; CONSTRUCT only forwards to the base class.
/// </summary>
public class Methods_C_NATIVE_String_functions : Methods_AL4_object
{
    // Cast This
    public C_NATIVE_String_functions THIS
    {
        get
        {
            if (This_obj==null) return C_NATIVE_String_functions.NoneObj_C_NATIVE_String_functions;
            return (C_NATIVE_String_functions) This_obj;
        }
    }
    // Constructor with value for This_obj
    public Methods_C_NATIVE_String_functions(C_NATIVE_String_functions obj_this)
    {
        This_obj = obj_this;
    }
    // Constructor for meth_undef_virt2_call
    public Methods_C_NATIVE_String_functions()
    {
    }
    public override void CONSTRUCT()
    {
        base.CONSTRUCT();
    }
}
/// <summary>
/// The static routines here back the STRING built-ins of the source language: trimming, splitting
/// and byte conversion.
/// </summary>
public class C_NATIVE_String_functions : AL4_object
{
    public static int First_localize_item_C_NATIVE_String_functions;
    public static C_NATIVE_String_functions NoneObj_C_NATIVE_String_functions;
    public static C_NATIVE_String_functions DummyObj_C_NATIVE_String_functions;
    public static FixAStr DATA;
    public C_NATIVE_String_functions Write
    {
        get
        {
    return (C_NATIVE_String_functions) write;
        }
        set
        {
           write = value;
        }
    }
    // Attribute init function
    public static Ref_obj New()
    {
        C_NATIVE_String_functions Result = new C_NATIVE_String_functions();
        Result.hard_link = new Ref_obj(Result,0);
        Result.weak_link = new Ref_obj(Result,1);
        Result.Write = Result;
        Result.Do.This_obj = Result.weak_link.Obj;
        Do_init_fields_simple(Result);
        Do_init_fields_not_simple(Result);
        return Result.hard_link;
    }
    public static void Do_init_fields_simple(C_NATIVE_String_functions Result)
    {
    }
    public static void Do_init_fields_not_simple(C_NATIVE_String_functions Result)
    {
    }
    public static Ref_obj New_nofields()
    {
        C_NATIVE_String_functions Result = new C_NATIVE_String_functions();
        Result.hard_link = new Ref_obj(Result,2);
        Result.weak_link = new Ref_obj(Result,1);
        Result.Write = Result;
        Result.Do.This_obj = Result.weak_link.Obj;
        return Result.hard_link;
    }
    // With owner
    public static Ref_obj New_owned(Ref_obj owner)
    {
        Ref_obj temp = New();
        temp.Obj.Owned_by(owner);
        return temp;
    }
    // NONE class
    public static void init_class_C_NATIVE_String_functions()
    {
        NoneObj_C_NATIVE_String_functions = (C_NATIVE_String_functions) New_nofields().Obj;
        NoneObj_C_NATIVE_String_functions.hard_link.Count = -1;
        NoneObj_C_NATIVE_String_functions.Is_NONE_object = true;
        DummyObj_C_NATIVE_String_functions = (C_NATIVE_String_functions) New_nofields().Obj;
            NoneObj_C_NATIVE_String_functions.write = DummyObj_C_NATIVE_String_functions;
        // Init NONE functional object
        NoneObj_C_NATIVE_String_functions.DO = new Noneclass_C_NATIVE_String_functions(NoneObj_C_NATIVE_String_functions);
        // Init DO for DummyObj
        DummyObj_C_NATIVE_String_functions.DO = new Noneclass_C_NATIVE_String_functions(DummyObj_C_NATIVE_String_functions);
    }
    public override AL4_object NONE_base_obj()
        {
            return null;
    }
    public override Ref_obj NONE_obj_instance()
    {
        return NoneObj_C_NATIVE_String_functions.hard_link;
    }
    // Cast DO
    public Methods_C_NATIVE_String_functions Do
    {
        get
        {
            return (Methods_C_NATIVE_String_functions) DO;
        }
    }
    // Constructor : Init DO and write
    public C_NATIVE_String_functions()
    {
        DO = new Methods_C_NATIVE_String_functions(this);
    }
    // Static routine: function with unknown result type. Only declared type BYTE at call.
    public static byte M_Get_inner_encoding()
    {
        byte Result;
        Result = 0;
        // Always returns encoding code 3, whatever the platform.
        Result = 3;
        return Result;
    }
    // Static routine: function with unknown result type. Only declared type BOOLEAN at call.
    // Arguments:
    // X_E: BYTE
    public static bool M_Is_encoding_supported(byte X_E)
    {
        bool Result;
        Result = false;
        // Reports every encoding code as supported, without looking at X_E.
        Result = true;
        return Result;
    }
    // Static routine: encodings. Only declared type C_NATIVE_String_functions at call.
    // Arguments:
    // X_D: PTR
    // X_S: STRING
    public static void M_Get_bytes_from_default(ArrayByte X_D, string X_S)
    {
        // The buffer is cleared and then refilled, so earlier contents never survive.
        X_D.Clear();
        // ASCII encoding turns each character above 127 into '?', so non-ASCII text loses
        // information.
        byte[] source = System.Text.Encoding.ASCII.GetBytes(X_S);
        ((DynAByte) X_D).Capacity = source.Length;
        for (int i=0; i<source.Length; i++)
            X_D.Add(source[i]);
    }
    // Static routine: function with unknown result type. Only declared type STRING at call.
    // Arguments:
    // X_S: STRING
    public static string M_Trim_string(string X_S)
    {
        string Result;
        Result = "";
        Result = C_String_functions.M_TrimL(C_String_functions.M_TrimR(X_S));
        return Result;
    }
    // Static routine: function with unknown result type. Only declared type STRING at call.
    // Arguments:
    // X_S: STRING
    public static string M_Trim_left_string(string X_S)
    {
        string Result;
        Result = "";
        {int _do_end_ = X_S.Length;
            for (int i=0; i<_do_end_; i++)
        {
            // Every char up to and including the space (U+0020) counts as blank, control
            // characters included, which is wider than the .NET Trim set.
            if (X_S[i] > ' ')
                return X_S.Substring(i);
        }}
        // An empty or all-blank string gives "".
        return Result;
    }
    // Static routine: function with unknown result type. Only declared type STRING at call.
    // Arguments:
    // X_S: STRING
    public static string M_Trim_right_string(string X_S)
    {
        string Result;
        Result = "";
        {
        // Scans from the last character back toward index 0; an empty string skips the loop and
        // gives "".
        int _for_end_ = 0, i = X_S.Length - 1;
        while (i >= _for_end_){
        {
            if (X_S[i] > ' ')
            {
                // Keeps characters 0 to i; for example, "ab  " has i = 1 and gives "ab".
                Result = X_S.Substring(0, i + 1);
                break;
            }
        }
        --i;}}
        return Result;
    }
    // Static routine: parsing. Only declared type C_NATIVE_String_functions at call.
    // Arguments:
    // X_Dest: ARRAY[STRING]
    // X_S: STRING
    // X_By: STRING
    public static void M_Split_string_native(ArrayStr X_Dest, string X_S, string X_By)
    {
        // StringSplitOptions.None keeps empty entries, so "a,,b" split by "," adds three items,
        // the middle one empty.
        string[] splitted = X_S.Split(new string[1] { X_By }, StringSplitOptions.None);
        // Items are appended, so anything already in X_Dest stays in front.
        foreach (string entry in splitted)
            X_Dest.Add(entry);
    }
    // Localize-item list
    static C_NATIVE_String_functions()
    {
        First_localize_item_C_NATIVE_String_functions = 0;
        string[] a;
        a = new string[1];
        a[0] = "";
        DATA = new FixAStr(a);
    }
}
}
