/*
 * Queries the host machine through NATIVE_Hardware and returns either plain values or newly built
 * AL4 structures. Drive methods turn a letter argument into a root path such as "D:\" before
 * making the native call. Memory and power methods pass an empty dynamic array for the native
 * layer to fill, then copy its slots into an St_memory or St_power_status record. The class
 * follows the AL4 object pattern: New builds an object with hard and weak links.
 * init_class_C_Hardware must run once to create the shared NONE and dummy placeholders that
 * NONE_obj_instance hands out.
 */
using System;

namespace AL4_project
{
  public class C_Hardware : AL4.AL4_object
  {
    public static new int First_localize_item_C_Hardware = 0;

    /// <summary>
    /// NoneObj_C_Hardware stands for an absent object, and DummyObj_C_Hardware receives writes made
    /// through the NONE object's write link. Both stay null until init_class_C_Hardware runs.
    /// </summary>
    public static C_Hardware NoneObj_C_Hardware;
    public static C_Hardware DummyObj_C_Hardware;

    /// <summary>
    /// Typed view of the inherited write link. For a normal object it points back at the object
    /// itself; for the NONE object it points at the dummy.
    /// </summary>
    public new C_Hardware Write {
      get { return (C_Hardware)write; }
      set { write = value; }
    }

    /// <summary>
    /// Builds a live object. The hard link starts at count 0 and the weak link at 1, and write
    /// points back at the object. The method table's This_obj is set from the weak link before the
    /// field initialisers run. Callers receive the hard link.
    /// </summary>
    public static AL4.Ref_obj New()  {
      C_Hardware Result = new C_Hardware();
      Result.hard_link = new AL4.Ref_obj(Result, 0);
      Result.weak_link = new AL4.Ref_obj(Result, 1);
      Result.Write = Result;
      Result.Do.This_obj = Result.weak_link.Obj;
      Do_init_fields_simple(Result);
      Do_init_fields_not_simple(Result);
      return Result.hard_link;
    }

    public static new void Do_init_fields_simple(C_Hardware Result)      {
    }

    public static new void Do_init_fields_not_simple(C_Hardware Result)      {
    }

    /// <summary>
    /// Uses the same wiring as New but skips field initialisation and starts the hard link at count
    /// 2. init_class_C_Hardware uses it to build both placeholders.
    /// </summary>
    public static new AL4.Ref_obj New_nofields()    {
      C_Hardware Result = new C_Hardware();
      Result.hard_link = new AL4.Ref_obj(Result, 2);
      Result.weak_link = new AL4.Ref_obj(Result, 1);
      Result.Write = Result;
      Result.Do.This_obj = Result.weak_link.Obj;
      return Result.hard_link;
    }

    /// <summary>
    /// Creates the object through New, then registers the owner with Owned_by.
    /// </summary>
    public static new AL4.Ref_obj New_owned(AL4.Ref_obj owner)    {
      AL4.Ref_obj Result = New();
      Result.Obj.Owned_by(owner);
      return Result;
    }

    /// <summary>
    /// Must run before NONE_obj_instance is called, because that method reads NoneObj_C_Hardware.
    /// The NONE object gets a hard count of -1 and the NONE flag. Its write link is redirected to
    /// the dummy, so writes made through write land on the dummy. Both placeholders get a
    /// Noneclass_C_Hardware method table whose Erase does nothing.
    /// </summary>
    public static new void init_class_C_Hardware() {
      NoneObj_C_Hardware = (C_Hardware)New_nofields().Obj;
      NoneObj_C_Hardware.hard_link.Count = -1;
      NoneObj_C_Hardware.Is_NONE_object = true;
      DummyObj_C_Hardware = (C_Hardware)New_nofields().Obj;
      NoneObj_C_Hardware.write = DummyObj_C_Hardware;
      NoneObj_C_Hardware.DO = new Noneclass_C_Hardware(NoneObj_C_Hardware);
      DummyObj_C_Hardware.DO = new Noneclass_C_Hardware(DummyObj_C_Hardware);
    }

    public override AL4.AL4_object NONE_base_obj() {
      return null;
    }

    public override AL4.Ref_obj NONE_obj_instance()    {
      return NoneObj_C_Hardware.hard_link;
    }    

    new public Methods_C_Hardware Do {
      get { return (Methods_C_Hardware)DO; }
    }

    /// <summary>
    /// Every instance gets its own Methods_C_Hardware table, which the Do property casts back to
    /// that type.
    /// </summary>
    public C_Hardware() {
      DO = new Methods_C_Hardware(this);
    }


    public static string M_Get_system_drive() {
      string Result = "";
      // Takes the first character of the Windows directory reported by C_System_functions and
      // appends a backslash.
      Result = AL4.AL4_system.Substring(C_System_functions.M_Get_windows_dir(), 0, 1) + "\\";
      // If the character at position 1 of the built string is not a colon, the fixed root C:\ is
      // returned instead.
      if (!":".Equals(AL4.AL4_system.Single_symbol(Result, 1)))
        Result = "C:\\";
      return Result;
    }

    public static string M_Get_drives() {
      string Result = "";
      // Each bit of the native mask marks one drive, with the lowest bit standing for A.
      uint Drives = NATIVE_Hardware.Do_Get_system_drives();
      // Only 26 bits are read, one per letter A to Z. A mask of 12 (binary 1100) yields "CD".
      for (char Letter = 'A'; Letter <= 'Z'; Letter++)      {
        if ((Drives & 1) != 0)          Result = Result + Letter;
        Drives >>= 1;
      }
      return Result;
    }

    /// <summary>
    /// Only the first character of X_Letter is used. Unlike the other drive methods, it is not
    /// upper-cased before the colon and backslash are appended.
    /// </summary>
    public static byte M_Get_drive_type(string X_Letter)    {
      byte Result = 0;
      string V_Path = "";
      V_Path = AL4.AL4_system.Single_symbol(X_Letter, 0) + ":\\";
      Result = NATIVE_Hardware.Do_Get_drive_type(V_Path);
      return Result;
    }

    /// <summary>
    /// Upper-cases the first character and passes it to the native eject call as a single char. The
    /// bool returned is whatever the native layer reports.
    /// </summary>
    public static bool M_Eject_drive(string X_Letter)    {
      bool Result = false;
      string V_Letter = "";
      V_Letter = C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(X_Letter, 0));
      Result = NATIVE_Hardware.EjectDrive(V_Letter[0]);
      return Result;
    }

    /// <summary>
    /// This method and the size, free space and file system queries below all build the same
    /// upper-case root. For example, "d" and "Drive" both become "D:\".
    /// </summary>
    public static string M_Get_drive_volume_label(string X_Letter)    {
      string Result = "";
      string V_Path = "";
      V_Path = C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(X_Letter, 0)) + ":\\";
      Result = NATIVE_Hardware.DiskVolumeLabel(V_Path);
      return Result;
    }

    /// <summary>
    /// Returns the native total size as a double, unchanged.
    /// </summary>
    public static double M_Get_drive_total_size(string X_Letter) {
      double Result = 0;
      string V_Path = "";
      V_Path = C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(X_Letter, 0)) + ":\\";
      Result = NATIVE_Hardware.DiskTotalSize(V_Path);
      return Result;
    }

    /// <summary>
    /// Returns the native free space for the root as a double, unchanged.
    /// </summary>
    public static double M_Get_drive_free_space(string X_Letter)    {
      double Result = 0;
      string V_Path = "";
      V_Path = C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(X_Letter, 0)) + ":\\";
      Result = NATIVE_Hardware.DiskFreeSpace(V_Path);
      return Result;
    }

    /// <summary>
    /// Returns the native file system name for the root, unchanged.
    /// </summary>
    public static string M_Get_drive_file_system(string X_Letter)    {
      string Result = "";
      string V_Path = "";
      V_Path = C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(X_Letter, 0)) + ":\\";
      Result = NATIVE_Hardware.DiskFileSystem(V_Path);
      return Result;
    }

    /// <summary>
    /// Returns a new St_memory filled from seven consecutive slots of a real array.
    /// </summary>
    public static AL4.Ref_obj M_Memory_status()    {
      AL4.Ref_obj Result = St_memory.New();
      AL4.DynAReal Arr = new AL4.DynAReal();
      try      {
        // Deletes the whole int range of the scratch array so the native call starts from an empty
        // array.
        Arr.Delete_range(0, 2147483647);
        // The native layer fills the array. Slots 0 to 6 are then copied in order to load, total
        // physical, free physical, page file, free page, total virtual and free virtual.
        M_native_Memory_status(Arr);
        ((C_Hardware.St_memory)Result.Obj.write).f_Memory_load = Arr.get_real(0);
        ((C_Hardware.St_memory)Result.Obj.write).f_Total_phys = Arr.get_real(1);
        ((C_Hardware.St_memory)Result.Obj.write).f_Free_phys = Arr.get_real(2);
        ((C_Hardware.St_memory)Result.Obj.write).f_Page_file = Arr.get_real(3);
        ((C_Hardware.St_memory)Result.Obj.write).f_Free_page = Arr.get_real(4);
        ((C_Hardware.St_memory)Result.Obj.write).f_Total_virt = Arr.get_real(5);
        ((C_Hardware.St_memory)Result.Obj.write).f_Free_virt = Arr.get_real(6);
        // The finally block still clears the scratch array after this return.
        return Result;
      }
      finally      {
        Arr.Clear();
      }
    }

    public static void M_native_Memory_status(AL4.ArrayReal X_mem)    {
      // The array is filled in place by the native layer.
      NATIVE_Hardware.Do_Memory_status(X_mem);
    }

    public static double M_Processor_load() {
      double Result = 0;
      Result = NATIVE_Hardware.GetCPULoad();
      return Result;
    }

    public static long M_Processors_count()    {
      long Result = 0;
      // Clamped below so the result is never less than 1, even if the runtime reports 0.
      Result = Environment.ProcessorCount;
      if (Result < 1)      {
        Result = 1;
      }
      return Result;
    }

    /// <summary>
    /// Returns a new St_power_status built from two sources: an integer array filled by the native
    /// call, and the double that call returns.
    /// </summary>
    public static AL4.Ref_obj M_Power_status()    {
      
      AL4.Ref_obj Result;
      AL4.Ref_obj X_pow = St_power_status.New();
      AL4.DynAInt Arr = new AL4.DynAInt();
      double Pow = 0;
      try      {
        // Empties the scratch array before the native layer fills it.
        Arr.Delete_range(0, 2147483647);
        // The native return value becomes f_Life_percent, while the array carries the AC state,
        // battery flags and times.
        Pow = M_native_Power_status(Arr);
        // Only codes 0, 1 and 2 are copied into f_AC; any other value leaves the 0 set at
        // creation. Names_E_power_AC_line has one name for each of these three codes.
        switch (Arr.get_int(0))
        {
          case 0:
            ((C_Hardware.St_power_status)X_pow.Obj.write).f_AC = 0;
          break;
          case 1:
            ((C_Hardware.St_power_status)X_pow.Obj.write).f_AC = 1;
          break;
          case 2:
            ((C_Hardware.St_power_status)X_pow.Obj.write).f_AC = 2;
          break;
        }
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Battery.set_bool(0, ((Arr.get_int(1) & 1) != 0));
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Battery.set_bool(1, ((Arr.get_int(1) & 2) != 0));
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Battery.set_bool(2, ((Arr.get_int(1) & 4) != 0));
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Battery.set_bool(3, ((Arr.get_int(1) & 8) != 0));
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Battery.set_bool(4, ((Arr.get_int(1) & 16) != 0));
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Battery.set_bool(5, ((Arr.get_int(1) & 32) != 0));
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Battery.set_bool(6, ((Arr.get_int(1) & 64) != 0));
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Battery.set_bool(7, ((Arr.get_int(1) & 128) != 0));
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Battery.set_bool(8, ((Arr.get_int(1) & 256) != 0));
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Life_percent = Pow;
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Life_time = Arr.get_int(3);
        ((C_Hardware.St_power_status)X_pow.Obj.write).f_Life_full = Arr.get_int(4);
        // By this point, bits 0 to 8 of slot 1 have been spread one per entry into f_Battery. A
        // value of 9 (binary 1001) sets entries 0 and 3. Slots 3 and 4 fill f_Life_time and
        // f_Life_full.
        Result = X_pow;
        return Result;
      }
      finally      {
        // Runs after the return above, so the scratch array is cleared even when a read throws.
        Arr.Clear();
      }
    }

    public static double M_native_Power_status(AL4.ArrayInt X_pow)    {
      double Result = 0;
      // Passes the array to the native layer to fill and returns its double result unchanged.
      Result = NATIVE_Hardware.Get_power_status(X_pow);
      return Result;
    }

    /// <summary>
    /// Display names for drive type codes 0 to 6, each stored with surrounding single quotes.
    /// </summary>
    public static string[] Names_E_drive_type = new string[] { "'UNKNOWN'", "'NOT_EXIST'", "'REMOVABLE'", "'FIXED'", "'REMOTE'", "'CD_DVD'", "'RAM_DISK'" };

    /// <summary>
    /// Plain record for one memory snapshot. All seven values are doubles and start at 0 when the
    /// record is made through New.
    /// </summary>
    public class St_memory : AL4.Structure_any
    {

      public static C_Hardware.St_memory NoneObj_St_memory;
      public static C_Hardware.St_memory DummyObj_St_memory;

      public double f_Memory_load;
      public double f_Total_phys;
      public double f_Free_phys;
      public double f_Page_file;
      public double f_Free_page;
      public double f_Total_virt;
      public double f_Free_virt;

      public St_memory() {
      }

      /// <summary>
      /// Copies every field into a new record whose hard and weak links both start at 1.
      /// </summary>
      public override AL4.Ref_obj Clone() {
        C_Hardware.St_memory Result = new C_Hardware.St_memory();
        Result.hard_link = new AL4.Ref_obj(Result, 1);
        Result.weak_link = new AL4.Ref_obj(Result, 1);
        Result.Write = Result;
        Result.f_Memory_load = f_Memory_load;
        Result.f_Total_phys = f_Total_phys;
        Result.f_Free_phys = f_Free_phys;
        Result.f_Page_file = f_Page_file;
        Result.f_Free_page = f_Free_page;
        Result.f_Total_virt = f_Total_virt;
        Result.f_Free_virt = f_Free_virt;
        return Result.hard_link;
      }

      new public C_Hardware.St_memory Write {
        get { return (C_Hardware.St_memory)write; }
        set { write = value; }
      }

      public static AL4.Ref_obj New()      {
        C_Hardware.St_memory Result = new C_Hardware.St_memory();
        Result.hard_link = new AL4.Ref_obj(Result, 1);
        Result.weak_link = new AL4.Ref_obj(Result, 1);
        Result.Write = Result;
        Do_init_fields_simple(Result);
        Do_init_fields_not_simple(Result);
        return Result.hard_link;
      }

      public static void Do_init_fields_simple(C_Hardware.St_memory Result) {
        Result.f_Memory_load = 0;
        Result.f_Total_phys = 0;
        Result.f_Free_phys = 0;
        Result.f_Page_file = 0;
        Result.f_Free_page = 0;
        Result.f_Total_virt = 0;
        Result.f_Free_virt = 0;
      }

      public static void Do_init_fields_not_simple(C_Hardware.St_memory Result) {
      }

      public static AL4.Ref_obj New_nofields()      {
        C_Hardware.St_memory Result = new C_Hardware.St_memory();
        Result.hard_link = new AL4.Ref_obj(Result, 1);
        Result.weak_link = new AL4.Ref_obj(Result, 1);
        Result.Write = Result;
        return Result.hard_link;
      }

      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)      {
        AL4.Ref_obj Result = New();
        Result.Obj.Owned_by(owner);
        return Result;
      }

      /// <summary>
      /// Must run before NONE_obj_instance is used on this type. The NONE record has hard count -1,
      /// and writes through its write link go to the dummy record.
      /// </summary>
      public static void init_class_St_memory() {
        NoneObj_St_memory = (C_Hardware.St_memory)New_nofields().Obj;
        NoneObj_St_memory.hard_link.Count = -1;
        NoneObj_St_memory.Is_NONE_object = true;
        DummyObj_St_memory = (C_Hardware.St_memory)New_nofields().Obj;
        NoneObj_St_memory.write = DummyObj_St_memory;
      }

      public override AL4.AL4_object NONE_base_obj() {
        return null;
      }

      public override AL4.Ref_obj NONE_obj_instance()      {
        return NoneObj_St_memory.hard_link;
      }

    }

    /// <summary>
    /// Names for the three f_AC codes, 0 to 2, in order.
    /// </summary>
    public static string[] Names_E_power_AC_line = new string[] { "'UNKNOWN_AC'", "'OFFLINE'", "'ONLINE'" };
    /// <summary>
    /// Nine names, one for each entry of f_Battery in order.
    /// </summary>
    public static string[] Names_E_power_battery = new string[] { "'UNKNOWN_BATTERY'", "'HIGH'", "'LOW'", "'CRITICAL'", "'CHARGING'", "'NO_BATTERY'", "'UNKNOWN_LIFE_PERCENT'", "'UNKNOWN_LIFE_TIME'", "'UNKNOWN_FULL_LIFE_TIME'" };

    /// <summary>
    /// Power snapshot record. f_Battery holds nine flags: it is created in the constructor, and New
    /// replaces it with a fresh nine-entry array through Do_init_fields_not_simple.
    /// </summary>
    public class St_power_status : AL4.Structure_any
    {

      public static C_Hardware.St_power_status NoneObj_St_power_status;
      public static C_Hardware.St_power_status DummyObj_St_power_status;

      public byte f_AC;
      public AL4.FixABool f_Battery;
      public double f_Life_percent;
      public double f_Life_time;
      public double f_Life_full;

      public St_power_status() {
        f_Battery = new AL4.FixABool(9);
      }

      public override AL4.Ref_obj Clone() {
        C_Hardware.St_power_status Result = new C_Hardware.St_power_status();
        Result.hard_link = new AL4.Ref_obj(Result, 1);
        Result.weak_link = new AL4.Ref_obj(Result, 1);
        Result.Write = Result;
        Result.f_AC = f_AC;
        Result.f_Battery = (AL4.FixABool)f_Battery.Clone_array();
        Result.f_Life_percent = f_Life_percent;
        Result.f_Life_time = f_Life_time;
        Result.f_Life_full = f_Life_full;
        return Result.hard_link;
      }

      new public C_Hardware.St_power_status Write {
        get { return (C_Hardware.St_power_status)write; }
        set { write = value; }
      }

      public static AL4.Ref_obj New()      {
        C_Hardware.St_power_status Result = new C_Hardware.St_power_status();
        Result.hard_link = new AL4.Ref_obj(Result, 1);
        Result.weak_link = new AL4.Ref_obj(Result, 1);
        Result.Write = Result;
        Do_init_fields_simple(Result);
        Do_init_fields_not_simple(Result);
        return Result.hard_link;
      }

      public static void Do_init_fields_simple(C_Hardware.St_power_status Result) {
        Result.f_AC = 0;
        Result.f_Life_percent = 0;
        Result.f_Life_time = 0;
        Result.f_Life_full = 0;
      }

      public static void Do_init_fields_not_simple(C_Hardware.St_power_status Result) {
        Result.f_Battery = new AL4.FixABool(9);
      }

      public static AL4.Ref_obj New_nofields()      {
        C_Hardware.St_power_status Result = new C_Hardware.St_power_status();
        Result.hard_link = new AL4.Ref_obj(Result, 1);
        Result.weak_link = new AL4.Ref_obj(Result, 1);
        Result.Write = Result;
        return Result.hard_link;
      }

      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)      {
        AL4.Ref_obj Result = New();
        Result.Obj.Owned_by(owner);
        return Result;
      }

      /// <summary>
      /// Builds the NONE and dummy power records with the same scheme as St_memory: hard count -1
      /// and write redirected to the dummy.
      /// </summary>
      public static void init_class_St_power_status() {
        NoneObj_St_power_status = (C_Hardware.St_power_status)New_nofields().Obj;
        NoneObj_St_power_status.hard_link.Count = -1;
        NoneObj_St_power_status.Is_NONE_object = true;
        DummyObj_St_power_status = (C_Hardware.St_power_status)New_nofields().Obj;
        NoneObj_St_power_status.write = DummyObj_St_power_status;
      }

      public override AL4.AL4_object NONE_base_obj() {
        return null;
      }

      public override AL4.Ref_obj NONE_obj_instance()      {
        return NoneObj_St_power_status.hard_link;
      }

    }

    public static AL4.FixAStr DATA = new AL4.FixAStr(new string[] { "" });

  }



  /// <summary>
  /// Method table for the NONE and dummy C_Hardware objects; its Erase override does nothing.
  /// </summary>
  public class Noneclass_C_Hardware : Methods_C_Hardware
  {
    public Noneclass_C_Hardware(C_Hardware obj_this) : base(obj_this)
    {
    }

    public override void Erase()
    {
    }

  }

}
