/*
 * Prints a coloured timing and size report once a compile has ended, reading finish time, two
 * start times, executable path and background colour from the C_Compiler passed in. The class
 * holds no fields of its own. Its object plumbing matches the other AL4 object classes, with a
 * NONE and a dummy instance whose Erase does nothing. M_Statistics_show clones the finish time and
 * derives two millisecond intervals from it. It prints both intervals, then the executable's size,
 * and finally restores the console colours.
 */
using System;
using AL4;

namespace AL4_project
{

public class C_Statistics : AL4.AL4_object
{
public new C_Statistics Write
{
    get { return (C_Statistics)write; }
    set { write = value; }
}

public static int First_localize_item_C_Statistics = 0;
public static C_Statistics NoneObj_C_Statistics;
public static C_Statistics DummyObj_C_Statistics;
public static AL4.FixAStr DATA = new AL4.FixAStr(new string[] { "" });



public static AL4.Ref_obj New()
{
    C_Statistics Result = new C_Statistics();
    Result.hard_link = new AL4.Ref_obj(Result,0);
    Result.weak_link = new AL4.Ref_obj(Result,1);
    Result.Write = Result;
    Result.Do.This_obj = Result.weak_link.Obj;
    Do_init_fields_simple(Result);
    Do_init_fields_not_simple(Result);
    return Result.hard_link;
}

public static void Do_init_fields_simple(C_Statistics Result)
{
}

public static void Do_init_fields_not_simple(C_Statistics Result)
{
}

public static AL4.Ref_obj New_nofields()
{
    C_Statistics Result = new C_Statistics();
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

public static void init_class_C_Statistics()
{
    NoneObj_C_Statistics = (C_Statistics)New_nofields().Obj;
    NoneObj_C_Statistics.hard_link.Count = -1; NoneObj_C_Statistics.Is_NONE_object = true;
    DummyObj_C_Statistics = (C_Statistics)New_nofields().Obj;
    NoneObj_C_Statistics.write = DummyObj_C_Statistics;
    NoneObj_C_Statistics.DO = new Noneclass_C_Statistics(NoneObj_C_Statistics);
    DummyObj_C_Statistics.DO = new Noneclass_C_Statistics(DummyObj_C_Statistics);
}

public override AL4.AL4_object NONE_base_obj()
{
    return null;
}

public override AL4.Ref_obj NONE_obj_instance()
{
    return NoneObj_C_Statistics.hard_link;
}

public new Methods_C_Statistics Do
{
    get { return (Methods_C_Statistics)DO; }
}
public C_Statistics() : base()
{
    DO = new Methods_C_Statistics(this);
}
/// <summary>
/// X_C must hold a C_Compiler object, since every access casts X_C.Obj to that type.
/// </summary>
public static void M_Statistics_show(AL4.Ref_obj X_C)
{
    AL4.Ref_obj V_time_finish = C_Date_time.St_date_time.New();
    long V_time_all_ms = 0;
    long V_time_without_test_ms = 0;
    AL4.Ref_obj V_file_detail = C_File_path.St_file_detail.New();
    double V_size = 0;
    try
    {
        // Works on a local clone of the compiler's finish time; this and the file-detail structure
        // are discarded in the finally block even if printing throws.
        AL4.AL4_object.Object_assign_hard(ref V_time_finish,((AL4.Structure_any)((C_Compiler)X_C.Obj).F_Time_finished.Obj).Clone().Obj);
        V_time_finish.Ref_dec_hard();
        // Each interval is the millisecond difference between the finish time and one start time,
        // with any fraction dropped by Math.Truncate before the cast to long.
        V_time_all_ms = (long)Math.Truncate((double)C_Date_time.M_Milliseconds_diff(V_time_finish,((C_Compiler)X_C.Obj).F_Time_start0));
        V_time_without_test_ms = (long)Math.Truncate((double)C_Date_time.M_Milliseconds_diff(V_time_finish,((C_Compiler)X_C.Obj).F_Time_start1));
        // The report is written in colour pair 15,2 until the closing step switches back.
        C_Console.M_Console_colors(15,2);
        // Milliseconds are split into whole seconds and a fraction padded to three digits, e.g.
        // 12345 ms prints as "12.345 sec". Negative intervals are not printed, nor the second one
        // when F_Time_start1 is not set yet (a test program's build), as it then exceeds the first.
        if ( V_time_all_ms >= 0 ) AL4.AL4_system.Write("Total time compiling and testing: " + AL4.AL4_system.Str((double)AL4.AL4_system.Safe_div_int((int)V_time_all_ms,1000)) + "." + (C_Compiler.M_StrZ(AL4.AL4_system.Safe_rest((int)V_time_all_ms,1000),(long)3)) + (" sec") + '\r' + '\n');
        if ( V_time_without_test_ms >= 0 && V_time_without_test_ms <= V_time_all_ms ) AL4.AL4_system.Write("Time compiling and building only: " + AL4.AL4_system.Str((double)AL4.AL4_system.Safe_div_int((int)V_time_without_test_ms,1000)) + "." + (C_Compiler.M_StrZ(AL4.AL4_system.Safe_rest((int)V_time_without_test_ms,1000),(long)3)) + (" sec") + '\r' + '\n');
        // The size comes from the file detail of F_Executable, and nothing is printed unless that
        // size is above zero.
        AL4.AL4_object.Object_assign_hard(ref V_file_detail,C_File_path.M_File_detail(((C_Compiler)X_C.Obj).F_Executable).Obj);
        V_file_detail.Ref_dec_hard();
        V_size = ((C_File_path.St_file_detail)V_file_detail.Obj).f_Size;
        if ( V_size > 0 ) AL4.AL4_system.Write("Size of executable: " + C_File_path.M_Format_size(V_size) + '\r' + '\n');
        // Restores foreground 7 over the compiler's own background colour; this runs on the normal
        // path only, not in the finally block.
        C_Console.M_Console_colors(7,((C_Compiler)X_C.Obj).F_Back_color);
    }
    finally
    {
        V_time_finish.Discard_struct();
        V_file_detail.Discard_struct();
    }
}

} /* class C_Statistics */

public class Noneclass_C_Statistics : Methods_C_Statistics
{
    public Noneclass_C_Statistics(C_Statistics obj_this) : base(obj_this) {}

    public override void Erase() {}
}

} /* namespace */
