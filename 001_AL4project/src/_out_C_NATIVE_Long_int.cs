/*
 * Wraps 64-bit integer arithmetic that travels as pairs of 32-bit words in an int buffer, and
 * converts such a pair to a double, on top of the runtime's usual object scaffolding. Each object
 * gets a Methods wrapper in DO that points back at it, and the New factories set up its hard and
 * weak Ref_obj links. init_class_C_NATIVE_Long_int builds a shared NONE object and a dummy object.
 * THIS falls back to that NONE object, so init_class must run before THIS is read on a wrapper
 * with no This_obj.
 */
using System;

using AL4;

namespace AL4_project
{
public class Methods_C_NATIVE_Long_int : Methods_AL4_object
{
    // Cast This
    public C_NATIVE_Long_int THIS
    {
        get
        {
            if (This_obj==null) return C_NATIVE_Long_int.NoneObj_C_NATIVE_Long_int;
            return (C_NATIVE_Long_int) This_obj;
        }
    }
    // Constructor with value for This_obj
    public Methods_C_NATIVE_Long_int(C_NATIVE_Long_int obj_this)
    {
        This_obj = obj_this;
    }
    // Constructor for meth_undef_virt2_call
    public Methods_C_NATIVE_Long_int()
    {
    }
}
public class C_NATIVE_Long_int : AL4_object
{
    public static int First_localize_item_C_NATIVE_Long_int;
    public static C_NATIVE_Long_int NoneObj_C_NATIVE_Long_int;
    public static C_NATIVE_Long_int DummyObj_C_NATIVE_Long_int;
    public static FixAStr DATA;
    public C_NATIVE_Long_int Write
    {
        get
        {
    return (C_NATIVE_Long_int) write;
        }
        set
        {
           write = value;
        }
    }
    // Attribute init function
    public static Ref_obj New()
    {
        // Creates the object, links it to itself through Write, and binds its wrapper to
        // weak_link.Obj. It then runs the field initialisers, which are empty for this type.
        C_NATIVE_Long_int Result = new C_NATIVE_Long_int();
        Result.hard_link = new Ref_obj(Result,0);
        Result.weak_link = new Ref_obj(Result,1);
        Result.Write = Result;
        Result.Do.This_obj = Result.weak_link.Obj;
        Do_init_fields_simple(Result);
        Do_init_fields_not_simple(Result);
        return Result.hard_link;
    }
    public static void Do_init_fields_simple(C_NATIVE_Long_int Result)
    {
    }
    public static void Do_init_fields_not_simple(C_NATIVE_Long_int Result)
    {
    }
    public static Ref_obj New_nofields()
    {
        C_NATIVE_Long_int Result = new C_NATIVE_Long_int();
        // Built like New but with 2 as the hard link's second argument and without running the
        // field initialisers.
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
    public static void init_class_C_NATIVE_Long_int()
    {
        NoneObj_C_NATIVE_Long_int = (C_NATIVE_Long_int) New_nofields().Obj;
        // The NONE object's hard link count is set to -1 and its write target is the dummy object.
        // Both get a Noneclass wrapper whose Erase does nothing.
        NoneObj_C_NATIVE_Long_int.hard_link.Count = -1;
        NoneObj_C_NATIVE_Long_int.Is_NONE_object = true;
        DummyObj_C_NATIVE_Long_int = (C_NATIVE_Long_int) New_nofields().Obj;
            NoneObj_C_NATIVE_Long_int.write = DummyObj_C_NATIVE_Long_int;
        // Init NONE functional object
        NoneObj_C_NATIVE_Long_int.DO = new Noneclass_C_NATIVE_Long_int(NoneObj_C_NATIVE_Long_int);
        // Init DO for DummyObj
        DummyObj_C_NATIVE_Long_int.DO = new Noneclass_C_NATIVE_Long_int(DummyObj_C_NATIVE_Long_int);
    }
    public override AL4_object NONE_base_obj()
        {
            return null;
    }
    public override Ref_obj NONE_obj_instance()
    {
        return NoneObj_C_NATIVE_Long_int.hard_link;
    }
    // Cast DO
    public Methods_C_NATIVE_Long_int Do
    {
        get
        {
            return (Methods_C_NATIVE_Long_int) DO;
        }
    }
    // Constructor : Init DO and write
    public C_NATIVE_Long_int()
    {
        DO = new Methods_C_NATIVE_Long_int(this);
    }
    // Static routine: operations for type LONG_INT. Only declared type C_NATIVE_Long_int at call.
    // Arguments:
    // X_P: PTR
    // X_Op: BYTE
    public static void M_Native_long_op(ArrayInt X_P, byte X_Op)
    {
        try
        {
            // If X_P holds exactly the four operand words, these zeros make its length 8, so
            // set_int(4) and set_int(5) write into the first two appended slots.
            X_P.Add(0);
            X_P.Add(0);
            X_P.Add(0);
            X_P.Add(0);
            // The mask removes the sign extension from the int-to-ulong cast. The shifted high
            // word pushes any extended bits out. For example, words (-1, 0) give a = 4294967295.
            ulong a_lo = ((ulong) X_P.get_int(0)) & 0x00000000FFFFFFFFUL;
            ulong a_hi = ((ulong)X_P.get_int(1)) << 32;
            ulong b_lo = ((ulong)X_P.get_int(2)) & 0x00000000FFFFFFFFUL;
            ulong b_hi = ((ulong)X_P.get_int(3)) << 32;
            long a = (long)(a_lo | a_hi);
            long b = (long)(b_lo | b_hi);
            long result = 0L;
            // Op 0 adds, 1 negates a, 2 multiplies and 3 divides. Any other op leaves result at 0.
            switch (X_Op) {
                case  0: result = a + b;             break;
                case  1: result = -a;                break;
                case  2: result = a * b;             break;
                case  3: // safe div
                    // When b is 0 and a is negative, the result is -1. When a is 0 or positive, it
                    // is long.MaxValue.
                    if (b != 0L)
                        result = a / b;
                    else if (a < 0L != b < 0L)
                        result = -1;
                    else
                        result = long.MaxValue;
                    break;
            }
            // The int cast keeps the low 32 bits and the shift keeps the high 32 bits. For
            // example, a result of -2 stores -2 and -1.
            X_P.set_int(4, (int)result);
            X_P.set_int(5, (int)(result >> 32));
        }
        catch (System.OutOfMemoryException e)
        {
            // Only OutOfMemoryException is caught. It is rethrown only when
            // AL4_system.Recursion_counter is above 1.
            AL4_system.Any_exception(e);
            if (AL4_system.Recursion_counter > 1) throw;
        }
    }
    // Static routine: function with unknown result type. Only declared type REAL_64 at call.
    // Arguments:
    // X_Lo: INTEGER
    // X_Hi: INTEGER
    public static double M_Native_long_to_real(int X_Lo, int X_Hi)
    {
        double Result;
        Result = 0;
        // Joins the two words the same way as M_Native_long_op. For example, (-1, 0) gives
        // 4294967295.0. Magnitudes above 2^53 are rounded by the conversion to double.
        long hi_53 = (((long) X_Lo & 0xFFFFFFFFL) | (((long) X_Hi) << 32));
        Result = hi_53;
        return Result;
    }
    // Localize-item list
    static C_NATIVE_Long_int()
    {
        // The localize-item list starts at index 0 and holds a single empty string.
        First_localize_item_C_NATIVE_Long_int = 0;
        string[] a;
        a = new string[1];
        a[0] = "";
        DATA = new FixAStr(a);
    }
}
}
