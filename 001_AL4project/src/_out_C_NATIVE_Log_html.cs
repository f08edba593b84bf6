using System;

using AL4;

namespace AL4_project
{
/// <summary>
/// Gives each method call typed access to the object it runs on; the NONE and dummy objects get a
/// Noneclass subclass of this type, whose Erase does nothing.
/// </summary>
public class Methods_C_NATIVE_Log_html : Methods_AL4_object
{
    // Cast This
    public C_NATIVE_Log_html THIS
    {
        get
        {
            // A missing This_obj falls back to the shared NONE object, so THIS is never null once
            // init_class_C_NATIVE_Log_html has run.
            if (This_obj==null) return C_NATIVE_Log_html.NoneObj_C_NATIVE_Log_html;
            return (C_NATIVE_Log_html) This_obj;
        }
    }
    // Constructor with value for This_obj
    public Methods_C_NATIVE_Log_html(C_NATIVE_Log_html obj_this)
    {
        This_obj = obj_this;
    }
    // Constructor for meth_undef_virt2_call
    public Methods_C_NATIVE_Log_html()
    {
    }
}
/// <summary>
/// Holds no instance fields; all work happens in the static routines, which read and write the path
/// kept in NATIVE_Log_html.
/// </summary>
public class C_NATIVE_Log_html : AL4_object
{
    public static int First_localize_item_C_NATIVE_Log_html;
    public static C_NATIVE_Log_html NoneObj_C_NATIVE_Log_html;
    public static C_NATIVE_Log_html DummyObj_C_NATIVE_Log_html;
    public static FixAStr DATA;
    public C_NATIVE_Log_html Write
    {
        get
        {
    return (C_NATIVE_Log_html) write;
        }
        set
        {
           write = value;
        }
    }
    // Attribute init function
    public static Ref_obj New()
    {
        C_NATIVE_Log_html Result = new C_NATIVE_Log_html();
        // The second argument of Ref_obj is 0 here and 2 in New_nofields, so the two factories
        // give their hard links different starting kinds.
        Result.hard_link = new Ref_obj(Result,0);
        Result.weak_link = new Ref_obj(Result,1);
        Result.Write = Result;
        // The method object must point at this instance before any field initializer runs, because
        // initializers may call through Do.
        Result.Do.This_obj = Result.weak_link.Obj;
        Do_init_fields_simple(Result);
        Do_init_fields_not_simple(Result);
        return Result.hard_link;
    }
    public static void Do_init_fields_simple(C_NATIVE_Log_html Result)
    {
    }
    public static void Do_init_fields_not_simple(C_NATIVE_Log_html Result)
    {
    }
    public static Ref_obj New_nofields()
    {
        C_NATIVE_Log_html Result = new C_NATIVE_Log_html();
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
    public static void init_class_C_NATIVE_Log_html()
    {
        // The NONE object is built without field initialization, and its hard link count is set to
        // -1 just after.
        NoneObj_C_NATIVE_Log_html = (C_NATIVE_Log_html) New_nofields().Obj;
        NoneObj_C_NATIVE_Log_html.hard_link.Count = -1;
        NoneObj_C_NATIVE_Log_html.Is_NONE_object = true;
        DummyObj_C_NATIVE_Log_html = (C_NATIVE_Log_html) New_nofields().Obj;
            // Writes to the NONE object are sent to the dummy object, so the shared NONE instance
            // itself is not the target of a write.
            NoneObj_C_NATIVE_Log_html.write = DummyObj_C_NATIVE_Log_html;
        // Init NONE functional object
        NoneObj_C_NATIVE_Log_html.DO = new Noneclass_C_NATIVE_Log_html(NoneObj_C_NATIVE_Log_html);
        // Init DO for DummyObj
        DummyObj_C_NATIVE_Log_html.DO = new Noneclass_C_NATIVE_Log_html(DummyObj_C_NATIVE_Log_html);
    }
    public override AL4_object NONE_base_obj()
        {
            return null;
    }
    public override Ref_obj NONE_obj_instance()
    {
        return NoneObj_C_NATIVE_Log_html.hard_link;
    }
    // Cast DO
    public Methods_C_NATIVE_Log_html Do
    {
        get
        {
            return (Methods_C_NATIVE_Log_html) DO;
        }
    }
    // Constructor : Init DO and write
    public C_NATIVE_Log_html()
    {
        DO = new Methods_C_NATIVE_Log_html(this);
    }
    // Static routine: function with unknown result type. Only declared type C_NATIVE_Log_html at call.
    public static void M_Set_log_path(string X_Path)
    {
        // Stores the path as given; a null or empty value is not checked here.
        NATIVE_Log_html.Path_html_stored = X_Path;
    }
    // Static routine: function with unknown result type. Only declared type STRING at call.
    public static string M_Get_log_path()
    {
        string Result;
        Result = "";
        // Returns whatever was stored last, so a value set by any caller is seen by all others.
        Result = NATIVE_Log_html.Path_html_stored;
        return Result;
    }
    // Static routine: function with unknown result type. Only declared type C_NATIVE_Log_html at call.
    public static void M_Do_redirect_console_to_log(bool X_R, bool X_Dup)
    {
    }
    // Static routine: function with unknown result type. Only declared type C_NATIVE_Log_html at call.
    public static void M_Before_log()
    {
    }
    // Static routine: function with unknown result type. Only declared type C_NATIVE_Log_html at call.
    public static void M_After_log()
    {
    }
    // Localize-item list
    static C_NATIVE_Log_html()
    {
        // The localize list holds a single empty string, so this type has no text of its own to
        // translate.
        First_localize_item_C_NATIVE_Log_html = 0;
        string[] a;
        a = new string[1];
        a[0] = "";
        DATA = new FixAStr(a);
    }
}
}
