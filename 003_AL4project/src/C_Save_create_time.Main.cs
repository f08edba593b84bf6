/*
 * Starts the program and holds the reference plumbing for a class whose instances are reached
 * through reference objects. Main copies the command-line arguments into the system parameter
 * list, builds every class's placeholder instances, fills their fields, and then calls M_Main.
 * M_Main holds a hard reference to a new instance, runs CONSTRUCT on it and releases the reference
 * in a finally block, bumping a pair of call counters before and after. A Stop exception that
 * escapes M_Main is passed to Any_exception and, if it carries a message, printed before waiting
 * for input. Placeholder instances answer calls through a method set whose overrides do nothing or
 * return an empty string.
 */
using System;
namespace AL4_project
{
public class C_Save_create_time:AL4.AL4_object
  {
  public static  
    int  
      First_localize_item=0;
  /// <summary>
  /// Shared placeholder built by init_class_C_Save_create_time, with hard link count -1 and
  /// Is_NONE_object set; NONE_obj_instance returns its hard link, and M_Main starts its local
  /// reference from it.
  /// </summary>
  public static  
    C_Save_create_time  
      NoneObj_C_Save_create_time;
  /// <summary>
  /// Second placeholder, set as the NONE placeholder's write target.
  /// </summary>
  public static  
    C_Save_create_time  
      DummyObj_C_Save_create_time;
  /// <summary>
  /// Typed view of the inherited write field; the cast throws InvalidCastException if write holds
  /// an object of another type.
  /// </summary>
  public C_Save_create_time  
    Write
      {
      get
        {
        return (C_Save_create_time)write;
        }
      set
        {
        write=value;
        }
      }
                                                                        
  public  
    bool  
      F_restoring;
  public  
    AL4.DynAStr  
      F_coll;
  public 
    string  
      F_top_path="";
  public 
    string  
      F_info_file="";
  public  
    int  
      F_succ;
  public static  
    AL4.FixAStr  
      DATA;
                                                                        
  /// <summary>
  /// Builds an instance, gives it hard and weak Ref_obj links, points Write at itself and fills the
  /// fields; callers get the hard link and reach the object through its Obj.
  /// </summary>
  public static new AL4.Ref_obj New()
    {
    C_Save_create_time Result
      = new C_Save_create_time();
    Result.hard_link=new AL4.Ref_obj(Result,0);
    Result.weak_link=new AL4.Ref_obj(Result,1);
    Result.Write=Result;
    Do_init_fields(Result);
    return Result.hard_link;
    }
  /// <summary>
  /// Main also runs this on both placeholders, because New_nofields skips it.
  /// </summary>
  public static void Do_init_fields(C_Save_create_time Result)
    {
    Result.F_top_path="";
    Result.F_restoring=false;
    Result.F_info_file="created_time_info.txt";
    Result.F_coll=new AL4.DynAStr();
    Result.F_succ=0;
    }
  /// <summary>
  /// Same as New but passes 2 to the hard link and skips Do_init_fields, so F_coll stays null and
  /// the strings keep their declared empty values.
  /// </summary>
  public static new AL4.Ref_obj New_nofields()
    {
    C_Save_create_time Result=new C_Save_create_time();
    Result.hard_link=new AL4.Ref_obj(Result,2);
    Result.weak_link=new AL4.Ref_obj(Result,1);
    Result.Write=Result;
    return Result.hard_link;
    }
  /// <summary>
  /// Calls New, then hands the new object to owner through Owned_by.
  /// </summary>
  public static new AL4.Ref_obj New_owned(AL4.Ref_obj owner)
    {
    AL4.Ref_obj Result=New();
    Result.Obj.Owned_by(owner);
    return Result;
    }
  public Methods_C_Save_create_time Do
    {
    get
      {
      return (Methods_C_Save_create_time)DO;
      }
    }
  /// <summary>
  /// Every instance gets its method set here; init_class_C_Save_create_time replaces it on the two
  /// placeholders.
  /// </summary>
  public C_Save_create_time()
    {
    DO=new Methods_C_Save_create_time(this);
    }
  /// <summary>
  /// The NONE placeholder's write is pointed at the Dummy placeholder, so Write on NONE returns
  /// Dummy rather than itself.
  /// </summary>
  public static void init_class_C_Save_create_time()
    {
    NoneObj_C_Save_create_time=(C_Save_create_time)
       New_nofields().Obj;
    NoneObj_C_Save_create_time.hard_link.Count=-1;
    NoneObj_C_Save_create_time.Is_NONE_object=true;
    DummyObj_C_Save_create_time=(C_Save_create_time)
       New_nofields().Obj;
    NoneObj_C_Save_create_time.write=
      DummyObj_C_Save_create_time;
    NoneObj_C_Save_create_time.DO=
      new Noneclass_C_Save_create_time(
         NoneObj_C_Save_create_time);
    DummyObj_C_Save_create_time.DO=
      new Noneclass_C_Save_create_time(
        DummyObj_C_Save_create_time);
    }


  public override AL4.AL4_object NONE_base_obj()
    {
    return null;
    }
  public override AL4.Ref_obj NONE_obj_instance()
    {
    return NoneObj_C_Save_create_time.hard_link;
    }
  public static void M_Main()
    {
    AL4.AL4_system.inc_cnt
      (ref CNT_M_Main,
      ref CNT1_M_Main);
    long whenCNT_M_Main=CNT_M_Main;
    // Starting from the placeholder's link gives the finally block a reference to release even
    // when New or the assignment throws.
    AL4.Ref_obj 
      U_tmp=NoneObj_C_Save_create_time.hard_link;


    try
      {
      AL4.AL4_object.Object_assign_hard
        (ref U_tmp,New().Obj);
      ((C_Save_create_time)(U_tmp.Obj)).Do.CONSTRUCT();
      }
    finally
      {
      AL4.AL4_system.inc_cnt
        (ref CNT_M_Main,
        ref CNT1_M_Main);
      // Drops the hard reference taken by Object_assign_hard, or the placeholder's link if that
      // assignment never ran.
      U_tmp.Ref_dec_hard();
      }
    }

  public static long CNT_M_Main=0;
  public static long CNT1_M_Main=0;
  /// <summary>
  /// Runs the main thread in a single-threaded COM apartment.
  /// </summary>
  [STAThread]
  static void Main(string[] args)
    {
    // Arguments are added in command-line order.
    for (int im=0;im<args.Length;im++)
      AL4.AL4_system.System_parameters.Add(args[im]);
    // Every class builds its placeholders before any placeholder has its fields filled below.
    AL4.AL4_object.init_class_AL4_object();
    C_Save_create_time.init_class_C_Save_create_time();
    C_System_functions.init_class_C_System_functions();
    C_File_path.init_class_C_File_path();
    C_Date_time.init_class_C_Date_time();
    C_String_functions.init_class_C_String_functions();
    C_Text_file.init_class_C_Text_file();
    C_NATIVE_Date_time.init_class_C_NATIVE_Date_time();
    C_Mathematics.init_class_C_Mathematics();
    C_NATIVE_String_functions.init_class_C_NATIVE_String_functions();
    C_NATIVE_Mathematics.init_class_C_NATIVE_Mathematics();
    C_File_path.St_file_detail.init_class_St_file_detail();
    C_Date_time.St_date_time.init_class_St_date_time();
    Do_init_fields(NoneObj_C_Save_create_time);
    Do_init_fields(DummyObj_C_Save_create_time);
    C_System_functions.Do_init_fields_not_simple(C_System_functions.NoneObj_C_System_functions);
    C_System_functions.Do_init_fields_not_simple(C_System_functions.DummyObj_C_System_functions);
    C_File_path.Do_init_fields_not_simple(C_File_path.NoneObj_C_File_path);
    C_File_path.Do_init_fields_not_simple(C_File_path.DummyObj_C_File_path);
    C_File_path.St_file_detail.Do_init_fields_not_simple(C_File_path.St_file_detail.NoneObj_St_file_detail);
    C_File_path.St_file_detail.Do_init_fields_not_simple(C_File_path.St_file_detail.DummyObj_St_file_detail);
    C_Date_time.Do_init_fields_not_simple(C_Date_time.NoneObj_C_Date_time);
    C_Date_time.Do_init_fields_not_simple(C_Date_time.DummyObj_C_Date_time);
    C_Date_time.St_date_time.Do_init_fields_not_simple(C_Date_time.St_date_time.NoneObj_St_date_time);
    C_Date_time.St_date_time.Do_init_fields_not_simple(C_Date_time.St_date_time.DummyObj_St_date_time);
    C_String_functions.Do_init_fields_not_simple(C_String_functions.NoneObj_C_String_functions);
    C_String_functions.Do_init_fields_not_simple(C_String_functions.DummyObj_C_String_functions);
    C_Text_file.Do_init_fields_not_simple(C_Text_file.NoneObj_C_Text_file);
    C_Text_file.Do_init_fields_not_simple(C_Text_file.DummyObj_C_Text_file);
    C_NATIVE_Date_time.Do_init_fields_not_simple(C_NATIVE_Date_time.NoneObj_C_NATIVE_Date_time);
    C_NATIVE_Date_time.Do_init_fields_not_simple(C_NATIVE_Date_time.DummyObj_C_NATIVE_Date_time);
    C_Mathematics.Do_init_fields_not_simple(C_Mathematics.NoneObj_C_Mathematics);
    C_Mathematics.Do_init_fields_not_simple(C_Mathematics.DummyObj_C_Mathematics);
    C_NATIVE_String_functions.Do_init_fields_not_simple(C_NATIVE_String_functions.NoneObj_C_NATIVE_String_functions);
    C_NATIVE_String_functions.Do_init_fields_not_simple(C_NATIVE_String_functions.DummyObj_C_NATIVE_String_functions);
    C_NATIVE_Mathematics.Do_init_fields_not_simple(C_NATIVE_Mathematics.NoneObj_C_NATIVE_Mathematics);
    C_NATIVE_Mathematics.Do_init_fields_not_simple(C_NATIVE_Mathematics.DummyObj_C_NATIVE_Mathematics);
    // Only AL4.Stop is caught here; any other exception propagates out of Main.
    try
      {
      M_Main();
      }
    catch (AL4.Stop Stop_exceptVar)
      {
      AL4.AL4_system.Any_exception(Stop_exceptVar);
      if(Stop_exceptVar.Stop_message!="")
        {
        AL4.AL4_system.WriteLine("STOP: "
          +Stop_exceptVar.Stop_message);
        // Waits for a line of input so the STOP message stays visible.
        Console.ReadLine();
        }
      }
    }

  /// <summary>
  /// Runs once, before the first use of the class, and builds DATA from a one-element array.
  /// </summary>
  static C_Save_create_time()
    {
    First_localize_item=0;
    string [] DATA_init=new string [1];
    // 0
    DATA_init[0]=@"";
    DATA=new AL4.FixAStr(DATA_init);
    }
  }
  /// <summary>
  /// Method set used by both placeholders: Erase and M_work do nothing, and M_find_file_info
  /// returns an empty string.
  /// </summary>
  public class Noneclass_C_Save_create_time:Methods_C_Save_create_time
    {public Noneclass_C_Save_create_time(C_Save_create_time obj_this):base(obj_this)
          {}
    public override void Erase()
      {
      }
    public override void M_work(string X_path)
      {
      }
    public override  string M_find_file_info(string X_path)
      {
      return "";
      }
    }

}
