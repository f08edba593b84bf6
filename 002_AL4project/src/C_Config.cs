// C_Config (a configuration: named values under one registry key) and C_NATIVE_Configuration (its calls into AL4_configuration).
using System;

using AL4;

namespace AL4_project {
public class C_Config : AL4_object {
  public static int First_localize_item_C_Config = 0;
  public static C_Config NoneObj_C_Config;
  public static C_Config DummyObj_C_Config;
  public static FixAStr DATA = new FixAStr(new string[]{""});
  // Handle into AL4_configuration.All_configs; -1 while the configuration is not open.
  public int F_Handle;
  public new C_Config Write {
    set { write = value; }
    get { return (C_Config)write; }
  }
  public static Ref_obj New() {
    C_Config Result = new C_Config();
    Result.hard_link = new Ref_obj(Result,0);
    Result.weak_link = new Ref_obj(Result,1);
    Result.Write = Result;
    Result.Do.This_obj = Result.weak_link.Obj;
    C_Config.Do_init_fields_simple(Result);
    C_Config.Do_init_fields_not_simple(Result);
    return Result.hard_link;
  } // New
  public static void Do_init_fields_simple(C_Config Result) {
    Result.F_Handle = -1;
  } // Do_init_fields_simple
  public static void Do_init_fields_not_simple(C_Config Result) {
  } // Do_init_fields_not_simple
  public static Ref_obj New_nofields() {
    C_Config Result = new C_Config();
    Result.hard_link = new Ref_obj(Result,2);
    Result.weak_link = new Ref_obj(Result,1);
    Result.Write = Result;
    Result.Do.This_obj = Result.weak_link.Obj;
    return Result.hard_link;
  } // New_nofields
  public static Ref_obj New_owned(Ref_obj owner) {
    Ref_obj objRef = New();
    objRef.Obj.Owned_by(owner);
    return objRef;
  } // New_owned
  public static void init_class_C_Config() {
    NoneObj_C_Config = (C_Config)New_nofields().Obj;
    NoneObj_C_Config.hard_link.Count = -1;
    NoneObj_C_Config.Is_NONE_object = true;
    DummyObj_C_Config = (C_Config)New_nofields().Obj;
    NoneObj_C_Config.write = DummyObj_C_Config;
    NoneObj_C_Config.DO = new Noneclass_C_Config(NoneObj_C_Config);
    DummyObj_C_Config.DO = new Noneclass_C_Config(DummyObj_C_Config);
  } // init_class_C_Config
  public override AL4_object NONE_base_obj() {
    return null;
  } // NONE_base_obj
  public override Ref_obj NONE_obj_instance() {
    return NoneObj_C_Config.hard_link;
  } // NONE_obj_instance
  public new Methods_C_Config Do {
    get { return (Methods_C_Config)DO; }
  }
  public C_Config() {
    DO = new Methods_C_Config(this);
  }
  /// <summary>
  /// Opens the configuration X_Path of program X_Name for reading only: nothing is written or
  /// created. X_Area 0 places a relative path under HKEY_CURRENT_USER\Software\X_Name, 1 under
  /// HKEY_LOCAL_MACHINE; a path that starts with "HKEY_" is taken as it is.
  /// </summary>
  public static Ref_obj M_New_read_config(string X_Name,int X_Area,string X_Path) {
    return M_new_config(X_Name,X_Area,X_Path,false);
  } // M_New_read_config
  /// <summary>
  /// Same, for reading and writing: values that are set are stored, and missing keys are created.
  /// </summary>
  public static Ref_obj M_New_write_config(string X_Name,int X_Area,string X_Path) {
    return M_new_config(X_Name,X_Area,X_Path,true);
  } // M_New_write_config
  public static Ref_obj M_new_config(string X_Name,int X_Area,string X_Path,bool X_Write) {
    Ref_obj Result = NoneObj_C_Config.hard_link;
    AL4_object.Object_assign_hard(ref Result,New().Obj);
    ((C_Config)Result.Obj.write).F_Handle = C_NATIVE_Configuration.M_Create_new_configure(X_Area,X_Path,X_Name,X_Write,X_Write);
    return Result;
  } // M_new_config
} // C_Config
public class Methods_C_Config : Methods_AL4_object {
  public new C_Config THIS {
    get { return (This_obj == null) ? C_Config.NoneObj_C_Config : (C_Config)This_obj; }
  }
  public Methods_C_Config(C_Config obj_this) {
    This_obj = obj_this;
  }
  public Methods_C_Config() {}
  /// <summary>
  /// True when the value X_Name stands in the configuration.
  /// </summary>
  public virtual bool M_Present(string X_Name) {
    return C_NATIVE_Configuration.M_Value_present(((C_Config)THIS.hard_link.Obj).F_Handle,X_Name);
  } // M_Present
  /// <summary>
  /// The string value X_Name, "" when it is missing.
  /// </summary>
  public virtual string M_Str(string X_Name) {
    return C_NATIVE_Configuration.M_Value_string(((C_Config)THIS.hard_link.Obj).F_Handle,X_Name,"",false);
  } // M_Str
  /// <summary>
  /// The integer value X_Name, 0 when it is missing.
  /// </summary>
  public virtual int M_Int(string X_Name) {
    return C_NATIVE_Configuration.M_Value_integer(((C_Config)THIS.hard_link.Obj).F_Handle,X_Name,0,false);
  } // M_Int
  /// <summary>
  /// Stores the string X_Value as X_Name; a configuration opened for reading stores nothing.
  /// </summary>
  public virtual void M_Set_s(string X_Name,string X_Value) {
    C_NATIVE_Configuration.M_Value_string(((C_Config)THIS.hard_link.Obj).F_Handle,X_Name,X_Value,true);
  } // M_Set_s
  public virtual void M_Delete_value(string X_Name) {
    C_NATIVE_Configuration.M_Value_delete(((C_Config)THIS.hard_link.Obj).F_Handle,X_Name);
  } // M_Delete_value
  /// <summary>
  /// Gives the handle back, so a later configuration can take its slot.
  /// </summary>
  public override void DESTRUCT() {
    try {
      C_NATIVE_Configuration.M_Release_configure(((C_Config)THIS.hard_link.Obj).F_Handle);
      ((C_Config)THIS.hard_link.Obj.write).F_Handle = -1;
    } finally {
      base.DESTRUCT();
    }
  } // DESTRUCT
} // Methods_C_Config
public class Noneclass_C_Config : Methods_C_Config {
  public Noneclass_C_Config(C_Config obj_this) : base(obj_this) {}
  public override void Erase() {
  } // Erase
  public override bool M_Present(string X_Name) {
    return false;
  } // M_Present
  public override string M_Str(string X_Name) {
    return "";
  } // M_Str
  public override int M_Int(string X_Name) {
    return 0;
  } // M_Int
  public override void M_Set_s(string X_Name,string X_Value) {
  } // M_Set_s
  public override void M_Delete_value(string X_Name) {
  } // M_Delete_value
} // Noneclass_C_Config
/// <summary>
/// The native side of C_Config: each call goes to AL4_configuration (AL4_configuration.cs), which
/// reads and writes the registry. A handle below 0 (a configuration that is not open) reads as
/// missing and writes nothing.
/// </summary>
public class C_NATIVE_Configuration : AL4_object {
  public static int First_localize_item_C_NATIVE_Configuration = 0;
  public static C_NATIVE_Configuration NoneObj_C_NATIVE_Configuration;
  public static C_NATIVE_Configuration DummyObj_C_NATIVE_Configuration;
  public static FixAStr DATA = new FixAStr(new string[]{""});
  public new C_NATIVE_Configuration Write {
    set { write = value; }
    get { return (C_NATIVE_Configuration)write; }
  }
  public static Ref_obj New() {
    C_NATIVE_Configuration Result = new C_NATIVE_Configuration();
    Result.hard_link = new Ref_obj(Result,0);
    Result.weak_link = new Ref_obj(Result,1);
    Result.Write = Result;
    Result.Do.This_obj = Result.weak_link.Obj;
    C_NATIVE_Configuration.Do_init_fields_simple(Result);
    C_NATIVE_Configuration.Do_init_fields_not_simple(Result);
    return Result.hard_link;
  } // New
  public static void Do_init_fields_simple(C_NATIVE_Configuration Result) {
  } // Do_init_fields_simple
  public static void Do_init_fields_not_simple(C_NATIVE_Configuration Result) {
  } // Do_init_fields_not_simple
  public static Ref_obj New_nofields() {
    C_NATIVE_Configuration Result = new C_NATIVE_Configuration();
    Result.hard_link = new Ref_obj(Result,2);
    Result.weak_link = new Ref_obj(Result,1);
    Result.Write = Result;
    Result.Do.This_obj = Result.weak_link.Obj;
    return Result.hard_link;
  } // New_nofields
  public static Ref_obj New_owned(Ref_obj owner) {
    Ref_obj objRef = New();
    objRef.Obj.Owned_by(owner);
    return objRef;
  } // New_owned
  public static void init_class_C_NATIVE_Configuration() {
    NoneObj_C_NATIVE_Configuration = (C_NATIVE_Configuration)New_nofields().Obj;
    NoneObj_C_NATIVE_Configuration.hard_link.Count = -1;
    NoneObj_C_NATIVE_Configuration.Is_NONE_object = true;
    DummyObj_C_NATIVE_Configuration = (C_NATIVE_Configuration)New_nofields().Obj;
    NoneObj_C_NATIVE_Configuration.write = DummyObj_C_NATIVE_Configuration;
    NoneObj_C_NATIVE_Configuration.DO = new Noneclass_C_NATIVE_Configuration(NoneObj_C_NATIVE_Configuration);
    DummyObj_C_NATIVE_Configuration.DO = new Noneclass_C_NATIVE_Configuration(DummyObj_C_NATIVE_Configuration);
  } // init_class_C_NATIVE_Configuration
  public override AL4_object NONE_base_obj() {
    return null;
  } // NONE_base_obj
  public override Ref_obj NONE_obj_instance() {
    return NoneObj_C_NATIVE_Configuration.hard_link;
  } // NONE_obj_instance
  public new Methods_C_NATIVE_Configuration Do {
    get { return (Methods_C_NATIVE_Configuration)DO; }
  }
  public C_NATIVE_Configuration() {
    DO = new Methods_C_NATIVE_Configuration(this);
  }
  public static int M_Create_new_configure(int X_Area,string X_Path,string X_Name,bool X_Write,bool X_Create) {
    return AL4_configuration.Create_new_configure(X_Area,X_Path,X_Name,X_Write,X_Create);
  } // M_Create_new_configure
  public static bool M_is_open(int X_Handle) {
    return X_Handle >= 0 && X_Handle < AL4_configuration.All_configs.Count && AL4_configuration.All_configs[X_Handle] != null;
  } // M_is_open
  public static void M_Release_configure(int X_Handle) {
    if (M_is_open(X_Handle)) {
      AL4_configuration.All_configs[X_Handle] = null;
    }
  } // M_Release_configure
  public static bool M_Value_present(int X_Handle,string X_Name) {
    if (!M_is_open(X_Handle)) {
      return false;
    }
    return AL4_configuration.Value_present(X_Handle,X_Name);
  } // M_Value_present
  public static string M_Value_string(int X_Handle,string X_Name,string X_New,bool X_Set) {
    if (!M_is_open(X_Handle)) {
      return "";
    }
    return AL4_configuration.Value_string(X_Handle,X_Name,X_New,X_Set);
  } // M_Value_string
  public static int M_Value_integer(int X_Handle,string X_Name,int X_New,bool X_Set) {
    if (!M_is_open(X_Handle)) {
      return 0;
    }
    return AL4_configuration.Value_integer(X_Handle,X_Name,X_New,X_Set);
  } // M_Value_integer
  public static void M_Value_delete(int X_Handle,string X_Name) {
    if (!M_is_open(X_Handle)) {
      return;
    }
    AL4_configuration.Value_delete(X_Handle,X_Name);
  } // M_Value_delete
} // C_NATIVE_Configuration
public class Methods_C_NATIVE_Configuration : Methods_AL4_object {
  public new C_NATIVE_Configuration THIS {
    get { return (This_obj == null) ? C_NATIVE_Configuration.NoneObj_C_NATIVE_Configuration : (C_NATIVE_Configuration)This_obj; }
  }
  public Methods_C_NATIVE_Configuration(C_NATIVE_Configuration obj_this) {
    This_obj = obj_this;
  }
  public Methods_C_NATIVE_Configuration() {}
} // Methods_C_NATIVE_Configuration
public class Noneclass_C_NATIVE_Configuration : Methods_C_NATIVE_Configuration {
  public Noneclass_C_NATIVE_Configuration(C_NATIVE_Configuration obj_this) : base(obj_this) {}
  public override void Erase() {
  } // Erase
} // Noneclass_C_NATIVE_Configuration
}
