/*
 * Holds three per-source loading options (remove comments, check line length, ASCII encoding), all
 * false after New. It also carries the object plumbing shared by these classes: factories that
 * pair a hard and a weak reference object, and a NONE object plus a dummy object built once by
 * init_class_C_Source. Behaviour lives in Methods_C_Source and is reached through Do. The NONE and
 * dummy objects instead get Noneclass_C_Source, whose Erase and M_Load do nothing.
 */
using AL4;

namespace AL4_project
{
public class C_Source : AL4.AL4_object
{
public new C_Source Write
{
    get { return (C_Source)write; }
    set { write = value; }
}

public static int First_localize_item_C_Source = 0;
/// <summary>
/// Null until init_class_C_Source runs, and THIS and NONE_obj_instance both return it, so class
/// initialisation must come first.
/// </summary>
public static C_Source NoneObj_C_Source;
public static C_Source DummyObj_C_Source;
public static AL4.FixAStr DATA = new AL4.FixAStr(new string[] { "" });

public bool F_Remove_comments;
public bool F_Check_len;
public bool F_Encoding_ascii;


public static AL4.Ref_obj New()
{
    C_Source Result = new C_Source();
    Result.hard_link = new AL4.Ref_obj(Result,0);
    Result.weak_link = new AL4.Ref_obj(Result,1);
    Result.Write = Result;
    // The methods object reaches its instance through the weak link's Obj rather than the hard
    // link.
    Result.Do.This_obj = Result.weak_link.Obj;
    Do_init_fields_simple(Result);
    Do_init_fields_not_simple(Result);
    return Result.hard_link;
}

public static void Do_init_fields_simple(C_Source Result)
{
    Result.F_Remove_comments = false;
    Result.F_Check_len = false;
    Result.F_Encoding_ascii = false;
}

public static void Do_init_fields_not_simple(C_Source Result)
{
}

/// <summary>
/// Like New, but with a different hard-link argument and without field initialisation, so the flags
/// keep their C# default of false.
/// </summary>
public static AL4.Ref_obj New_nofields()
{
    C_Source Result = new C_Source();
    Result.hard_link = new AL4.Ref_obj(Result,2);
    Result.weak_link = new AL4.Ref_obj(Result,1);
    Result.Write = Result;
    Result.Do.This_obj = Result.weak_link.Obj;
    return Result.hard_link;
}

public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
{
    AL4.Ref_obj Result;
    Result = New();
    Result.Obj.Owned_by(owner);
    return Result;
}

public static void init_class_C_Source()
{
    NoneObj_C_Source = (C_Source)New_nofields().Obj;
    NoneObj_C_Source.hard_link.Count = -1; NoneObj_C_Source.Is_NONE_object = true;
    DummyObj_C_Source = (C_Source)New_nofields().Obj;
    // Anything written through Write on the NONE object lands on the dummy object, so the shared
    // NONE object's own fields stay unchanged.
    NoneObj_C_Source.write = DummyObj_C_Source;
    NoneObj_C_Source.DO = new Noneclass_C_Source(NoneObj_C_Source);
    DummyObj_C_Source.DO = new Noneclass_C_Source(DummyObj_C_Source);
}

public override AL4.AL4_object NONE_base_obj()
{
    return null;
}

public override AL4.Ref_obj NONE_obj_instance()
{
    return NoneObj_C_Source.hard_link;
}

public new Methods_C_Source Do
{
    get { return (Methods_C_Source)DO; }
}
public C_Source() : base()
{
    DO = new Methods_C_Source(this);
}

} /* class C_Source */

public class Noneclass_C_Source : Methods_C_Source
{
    public Noneclass_C_Source(C_Source obj_this) : base(obj_this) {}

    public override void Erase() {}
    public override void M_Load(AL4.Ref_obj X_Class,AL4.Ref_obj X_C) {}
}

} /* namespace */
