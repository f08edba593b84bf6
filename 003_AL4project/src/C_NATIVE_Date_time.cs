/*
 * An AL4 class with no fields and no methods of its own. It carries the standard factory methods,
 * a NONE and a Dummy instance built by init_class_C_NATIVE_Date_time, and a
 * Methods_C_NATIVE_Date_time per instance.
 */
#define AL4_244_sharp
using em=AL4.AL4_methods;
using syf=AL4.AL4_yield_functions;
using sy=AL4.AL4_system;
namespace AL4_project
{
public class C_NATIVE_Date_time : AL4.AL4_object
{
public static int First_localize_item = 0;

public static C_NATIVE_Date_time NoneObj_C_NATIVE_Date_time;
public static C_NATIVE_Date_time DummyObj_C_NATIVE_Date_time;

public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});


public C_NATIVE_Date_time Write
{
get{return (C_NATIVE_Date_time)write;}set{write = value;}}

/// <summary>
/// Gives the new object a hard link (mode 0) and a weak link (mode 1), points Write at itself, runs
/// the empty Do_init_fields and returns the hard link.
/// </summary>
public static AL4.Ref_obj New()
{
 AL4.Ref_obj x_result = new C_NATIVE_Date_time();
 x_result.hard_link = new AL4.Ref_obj(x_result, 0);
 x_result.weak_link = new AL4.Ref_obj(x_result, 1);
 var result = (C_NATIVE_Date_time)x_result.Obj;

result.Write = result;
 Do_init_fields(result);

 return result.hard_link;
}
public static void Do_init_fields(C_NATIVE_Date_time Result)
{
}
/// <summary>
/// Same as New but with hard-link mode 2 and no Do_init_fields; it is used for the NONE and Dummy
/// objects.
/// </summary>
public static AL4.Ref_obj New_nofields()
{
 AL4.Ref_obj x_result = new C_NATIVE_Date_time();
 x_result.hard_link = new AL4.Ref_obj(x_result, 2);// 2 - mark that nofields new
 x_result.weak_link = new AL4.Ref_obj(x_result, 1);
 var result = (C_NATIVE_Date_time)x_result.Obj;
result.Write = result;
 return result.hard_link;
}
public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
{
 var result = New();
 result.Obj.Owned_by(owner);
 return result;
}

/// <summary>
/// Must run before NONE_obj_instance dereferences the NONE object. NONE gets Count -1 and the NONE
/// flag, its write is pointed at the Dummy, and both objects get the Noneclass methods with a no-op
/// Erase.
/// </summary>
public static void init_class_C_NATIVE_Date_time()
{
 NoneObj_C_NATIVE_Date_time = (C_NATIVE_Date_time)New_nofields().Obj;
 NoneObj_C_NATIVE_Date_time.hard_link.Count = -1;
 NoneObj_C_NATIVE_Date_time.Is_NONE_object = true;
 DummyObj_C_NATIVE_Date_time = (C_NATIVE_Date_time)New_nofields().Obj;
 NoneObj_C_NATIVE_Date_time.write = DummyObj_C_NATIVE_Date_time;
 NoneObj_C_NATIVE_Date_time.DO = new Noneclass_C_NATIVE_Date_time(NoneObj_C_NATIVE_Date_time);
 DummyObj_C_NATIVE_Date_time.DO = new Noneclass_C_NATIVE_Date_time(DummyObj_C_NATIVE_Date_time);
}

public override AL4.AL4_object NONE_base_obj(){return null;}


/// <summary>
/// Hands out the shared NONE object's hard link, so it is null until init_class_C_NATIVE_Date_time
/// has run.
/// </summary>
public override AL4.Ref_obj NONE_obj_instance(){return NoneObj_C_NATIVE_Date_time.hard_link;}

public Methods_C_NATIVE_Date_time Do{get{return (Methods_C_NATIVE_Date_time)DO;}}
public C_NATIVE_Date_time()
{
DO = new Methods_C_NATIVE_Date_time(this);
}
    
}
}//end of namespace AL4_project
