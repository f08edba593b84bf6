// A repeat of C_File_stream, moved here from C_Stream.cs: the build uses the compiler's generation in 001_AL4project/src/C_File_stream.cs.
// This file is left out of the build (see README).
using System;
using System.Linq;
using System.IO;
using AL4;

namespace AL4_project
{
/// <summary>
/// This file stream gets its instances from M_Read_file_stream and M_Write_file_stream. Each one
/// creates an object, sets F_Path and F_Mode, runs CONSTRUCT, then opens the file with
/// M_file_stream_open and stores the returned slot index in F_Handle.
/// </summary>
public class C_File_stream : C_Stream
  {
public static C_File_stream NoneObj_C_File_stream;
public static C_File_stream DummyObj_C_File_stream;
/// <summary>
/// These names are indexed by F_Mode: 0 READ, 1 WRITE, 2 READ_WRITE. They match the mode cases in
/// M_file_stream_open.
/// </summary>
public static string[] Names_E_mode_file = new string[3]{"'READ'","'WRITE'","'READ_WRITE'"};
/// <summary>
/// F_Handle is an index into NATIVE_File_stream.All_streams, not an operating-system handle.
/// M_file_stream_open never returns 0, so the 0 set in Do_init_fields differs from any opened slot.
/// </summary>
public int F_Handle;
public byte F_Mode;
#region Class_constructor

public static new Ref_obj New()
  {
  C_File_stream __Result = new C_File_stream();
  __Result.hard_link = new AL4.Ref_obj(__Result, 0);
  __Result.weak_link = new AL4.Ref_obj(__Result, 1);
  __Result.Write = __Result;
  C_File_stream.Do_init_fields(__Result);
return __Result.hard_link;
  }


/// <summary>
/// Also resets the fields inherited from C_Stream: not closed, encoding 0, empty line buffer with
/// size 4096, and handle, path and mode all zero or empty.
/// </summary>
public static void Do_init_fields(C_File_stream Result)
  {

  Result.F_is_closed_stream = false;
  Result.F_Encoding = 0;
  Result.F_line_buf = "";
  Result.F_size_line_buf = 4096;
  Result.F_Handle = 0;
  Result.F_Path = "";
  Result.F_Mode = 0;
  }


public static new Ref_obj New_nofields()
  {
  C_File_stream __Result = new C_File_stream();
  __Result.hard_link = new AL4.Ref_obj(__Result, 2);
  __Result.weak_link = new AL4.Ref_obj(__Result, 1);
  __Result.Write = __Result;
return __Result.hard_link;
  }


public static new Ref_obj New_owned(Ref_obj owner)
  {
  Ref_obj New_owned_obj = New();
  New_owned_obj.Obj.Owned_by(owner);
return New_owned_obj;
  }


/// <summary>
/// Sets up the NONE object with write redirected to a dummy instance; both get
/// Noneclass_C_File_stream, whose overrides do nothing.
/// </summary>
public static void init_class_C_File_stream()
  {
  NoneObj_C_File_stream = (C_File_stream)New_nofields().Obj;
  NoneObj_C_File_stream.Is_NONE_object = true;
  DummyObj_C_File_stream = (C_File_stream)New_nofields().Obj;
  NoneObj_C_File_stream.write = DummyObj_C_File_stream;
  NoneObj_C_File_stream.DO = new Noneclass_C_File_stream(NoneObj_C_File_stream);   
  DummyObj_C_File_stream.DO = new Noneclass_C_File_stream(DummyObj_C_File_stream);   
  }
/// <summary>
/// Names C_Stream's NONE object as the base-class NONE object for this class.
/// </summary>
public override AL4_object NONE_base_obj()
  {
return C_Stream.NoneObj_C_Stream;
  }  
public override Ref_obj NONE_obj_instance()
  {
return NoneObj_C_File_stream.hard_link;
  }
#endregion

public new C_File_stream Write
  {
    get
      {
      return (C_File_stream)write;
      }
    set 
      {
      write = value;
      }
  }
public new Methods_C_File_stream Do
  {
  get
      {
      return (Methods_C_File_stream)base.DO;
      }
  }
public C_File_stream()
  {
  DO = new Methods_C_File_stream(this);
  }

public string F_Path = "";

public static new AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});
public static int CNT_M_Read_file_stream = 0;
     /// <summary>
     /// Opens with mode 0, which means FileAccess.Read with FileMode.Open. Result starts as the
     /// NONE hard link, and Object_assign_hard replaces it with the new object. F_Path and F_Mode
     /// are set before CONSTRUCT, and the file is opened after it. If opening fails, F_Handle still
     /// receives an index whose slot holds null.
     /// </summary>
     public static Ref_obj M_Read_file_stream(string X_Path)
     {
     CNT_M_Read_file_stream++;
     Ref_obj Result = NoneObj_C_File_stream.hard_link;
     AL4.AL4_object.Object_assign_hard(ref Result, New().Obj);
     ((C_File_stream)Result.Obj.write).F_Path = X_Path;
     ((C_File_stream)Result.Obj.write).F_Mode = 0;
     ((C_Stream)Result.Obj).Do.CONSTRUCT();
     ((C_File_stream)Result.Obj.write).F_Handle = M_file_stream_open(((C_File_stream)Result.Obj).F_Path, ((C_File_stream)Result.Obj).F_Mode);
     return Result;
     }
public static int CNT_M_Write_file_stream = 0;
     /// <summary>
     /// Mode 1 (Write, Create) replaces any existing file. When X_Can_read is set, mode 2
     /// (ReadWrite, OpenOrCreate) keeps the existing contents. M_Stop_if_test receives the path
     /// before any file is created.
     /// </summary>
     public static Ref_obj M_Write_file_stream(string X_Path, bool X_Can_read)
     {
     CNT_M_Write_file_stream++;
     Ref_obj Result = NoneObj_C_File_stream.hard_link;
     byte Mode = 0;
     C_System_functions.M_Stop_if_test(X_Path);
     Mode = 1;
     if (X_Can_read)
       {
       Mode = 2;
       }
     AL4.AL4_object.Object_assign_hard(ref Result, New().Obj);
     ((C_File_stream)Result.Obj.write).F_Path = X_Path;
     ((C_File_stream)Result.Obj.write).F_Mode = Mode;
     ((C_Stream)Result.Obj).Do.CONSTRUCT();
     ((C_File_stream)Result.Obj.write).F_Handle = M_file_stream_open(((C_File_stream)Result.Obj).F_Path, ((C_File_stream)Result.Obj).F_Mode);
     return Result;
     }
public static int CNT_M_file_stream_open = 0;
     /// <summary>
     /// Reuses the highest null slot of All_streams, or appends a new slot. For example, with
     /// [null, s1, null] LastIndexOf gives 2 and that slot is reused; with [null, s1] it gives 0,
     /// so slot 2 is appended.
     /// </summary>
     public static int M_file_stream_open(string X_Path, byte X_Mode)
     {
     CNT_M_file_stream_open++;
     // Seeds slot 0 with null on first use, so the list is never empty when LastIndexOf runs.
     if (NATIVE_File_stream.All_streams.Count() == 0)
       {
       NATIVE_File_stream.All_streams.Add(null);
       }
     int Index = NATIVE_File_stream.All_streams.LastIndexOf(null);
     // A result of 0 means only the seed slot is free, and -1 means no slot is free. Either way a
     // new slot is appended, so index 0 is never returned.
     if (Index <= 0)
       {
       Index = NATIVE_File_stream.All_streams.Count();
       NATIVE_File_stream.All_streams.Add(null);
       }
     FileAccess Access = FileAccess.Read;
     FileMode Open_mode = FileMode.Open;
     // Any mode other than 1 or 2, including 0, keeps the Read and Open defaults.
     switch (X_Mode)
       {
       case 1:
         Access = FileAccess.Write;
         Open_mode = FileMode.Create;
         break;
       case 2:
         Access = FileAccess.ReadWrite;
         Open_mode = FileMode.OpenOrCreate;
         break;
       }
     // Wraps the FileStream in a 16384-byte BufferedStream. If opening throws, the exception goes
     // to Any_exception, the slot stays null, and its index is still returned.
     try
       {
       FileStream File_handle = new FileStream(X_Path, Open_mode, Access);
       NATIVE_File_stream.All_streams[Index] = new BufferedStream(File_handle, 16384);
       }
     catch (System.Exception Ex)
       {
       AL4.AL4_system.Any_exception(Ex);
       }
     return Index;
     }
public static int CNT_M_minimum_index = 0;
     /// <summary>
     /// Clamps negative values to 0 and returns other values unchanged: -5 gives 0, and 7 gives 7.
     /// </summary>
     public static int M_minimum_index(int X_I)
     {
     CNT_M_minimum_index++;
     int Result = X_I;
     if (X_I < 0)
       {
       Result = 0;
       }
     return Result;
     }
  }
}
