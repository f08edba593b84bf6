/*
 * Carries only the runtime's object scaffolding and no routines of its own. Each instance holds a
 * Methods_C_NATIVE_Mathematics wrapper in DO whose This_obj points back to it. New runs the empty
 * field initialisers and New_nofields skips them. init_class_C_NATIVE_Mathematics creates the NONE
 * object and the dummy object that the wrapper's THIS returns when it has no target.
 */
using System;

using AL4;

namespace AL4_project
{
public class Methods_C_NATIVE_Mathematics : Methods_AL4_object
{
    // Cast This
    public C_NATIVE_Mathematics THIS
    {
        get
        {
            // Depends on init_class_C_NATIVE_Mathematics having run. Before that, NoneObj is still
            // null and this returns null.
            if (This_obj==null) return C_NATIVE_Mathematics.NoneObj_C_NATIVE_Mathematics;
            return (C_NATIVE_Mathematics) This_obj;
        }
    }
    // Constructor with value for This_obj
    public Methods_C_NATIVE_Mathematics(C_NATIVE_Mathematics obj_this)
    {
        This_obj = obj_this;
    }
    // Constructor for meth_undef_virt2_call
    public Methods_C_NATIVE_Mathematics()
    {
    }
    public override void CONSTRUCT()
    {
        // Adds nothing to the base construction step.
        base.CONSTRUCT();
    }
}
public class C_NATIVE_Mathematics : AL4_object
{
    public static int First_localize_item_C_NATIVE_Mathematics;
    public static C_NATIVE_Mathematics NoneObj_C_NATIVE_Mathematics;
    public static C_NATIVE_Mathematics DummyObj_C_NATIVE_Mathematics;
    public static FixAStr DATA;
    public C_NATIVE_Mathematics Write
    {
        get
        {
    return (C_NATIVE_Mathematics) write;
        }
        set
        {
           write = value;
        }
    }
    // Attribute init function
    public static Ref_obj New()
    {
        C_NATIVE_Mathematics Result = new C_NATIVE_Mathematics();
        Result.hard_link = new Ref_obj(Result,0);
        Result.weak_link = new Ref_obj(Result,1);
        Result.Write = Result;
        // The wrapper is bound to weak_link.Obj, the object reached through the weak link.
        Result.Do.This_obj = Result.weak_link.Obj;
        Do_init_fields_simple(Result);
        Do_init_fields_not_simple(Result);
        return Result.hard_link;
    }
    public static void Do_init_fields_simple(C_NATIVE_Mathematics Result)
    {
    }
    public static void Do_init_fields_not_simple(C_NATIVE_Mathematics Result)
    {
    }
    public static Ref_obj New_nofields()
    {
        C_NATIVE_Mathematics Result = new C_NATIVE_Mathematics();
        Result.hard_link = new Ref_obj(Result,2);
        Result.weak_link = new Ref_obj(Result,1);
        Result.Write = Result;
        Result.Do.This_obj = Result.weak_link.Obj;
        return Result.hard_link;
    }
    // With owner
    public static Ref_obj New_owned(Ref_obj owner)
    {
        // New already returns the hard link. Owned_by then attaches the new object to owner.
        Ref_obj temp = New();
        temp.Obj.Owned_by(owner);
        return temp;
    }
    // NONE class
    public static void init_class_C_NATIVE_Mathematics()
    {
        NoneObj_C_NATIVE_Mathematics = (C_NATIVE_Mathematics) New_nofields().Obj;
        // The NONE object's hard link count is -1 and it is flagged Is_NONE_object. Its write
        // target is the separate dummy object, and both use Noneclass_C_NATIVE_Mathematics, whose
        // Erase does nothing.
        NoneObj_C_NATIVE_Mathematics.hard_link.Count = -1;
        NoneObj_C_NATIVE_Mathematics.Is_NONE_object = true;
        DummyObj_C_NATIVE_Mathematics = (C_NATIVE_Mathematics) New_nofields().Obj;
            NoneObj_C_NATIVE_Mathematics.write = DummyObj_C_NATIVE_Mathematics;
        // Init NONE functional object
        NoneObj_C_NATIVE_Mathematics.DO = new Noneclass_C_NATIVE_Mathematics(NoneObj_C_NATIVE_Mathematics);
        // Init DO for DummyObj
        DummyObj_C_NATIVE_Mathematics.DO = new Noneclass_C_NATIVE_Mathematics(DummyObj_C_NATIVE_Mathematics);
    }
    public override AL4_object NONE_base_obj()
        {
            // The NONE base object is null for this type.
            return null;
    }
    public override Ref_obj NONE_obj_instance()
    {
        return NoneObj_C_NATIVE_Mathematics.hard_link;
    }
    // Cast DO
    public Methods_C_NATIVE_Mathematics Do
    {
        get
        {
            return (Methods_C_NATIVE_Mathematics) DO;
        }
    }
    // Constructor : Init DO and write
    public C_NATIVE_Mathematics()
    {
        DO = new Methods_C_NATIVE_Mathematics(this);
    }
    // Localize-item list
    static C_NATIVE_Mathematics()
    {
        // DATA holds a single empty string, and the list's first index is 0.
        First_localize_item_C_NATIVE_Mathematics = 0;
        string[] a;
        a = new string[1];
        a[0] = "";
        DATA = new FixAStr(a);
    }
}
}
