using System;
using System.Linq;
using System.IO;
using AL4;

namespace AL4_project
   {
public class C_Stream : AL4.AL4_object
  {
public static C_Stream NoneObj_C_Stream;
public static C_Stream DummyObj_C_Stream;
public static string[] Names_E_disp = new string[3]{"'BEGINNING'","'CURRENT'","'ENDING'"};
public bool F_is_closed_stream;
public byte F_Encoding;
public int F_size_line_buf;
#region Class_constructor

public static Ref_obj New()
  {
  C_Stream __Result = new C_Stream();
  __Result.hard_link = new AL4.Ref_obj(__Result, 0);
  __Result.weak_link = new AL4.Ref_obj(__Result, 1);
  __Result.Write = __Result;
  C_Stream.Do_init_fields(__Result);
return __Result.hard_link;
  }


public static void Do_init_fields(C_Stream Result)
  {

  Result.F_is_closed_stream = false;
  Result.F_Encoding = 0;
  Result.F_line_buf = "";
  Result.F_size_line_buf = 4096;
  }


public static Ref_obj New_nofields()
  {
  C_Stream __Result = new C_Stream();
  __Result.hard_link = new AL4.Ref_obj(__Result, 2);
  __Result.weak_link = new AL4.Ref_obj(__Result, 1);
  __Result.Write = __Result;
return __Result.hard_link;
  }


public static Ref_obj New_owned(Ref_obj owner)
  {
  Ref_obj New_owned_obj = New();
  New_owned_obj.Obj.Owned_by(owner);
return New_owned_obj;
  }


public static void init_class_C_Stream()
  {
  // The NONE object's write target is a separate dummy object, and both use the Noneclass methods,
  // so operations on the NONE object do nothing.
  NoneObj_C_Stream = (C_Stream)New_nofields().Obj;
  NoneObj_C_Stream.Is_NONE_object = true;
  DummyObj_C_Stream = (C_Stream)New_nofields().Obj;
  NoneObj_C_Stream.write = DummyObj_C_Stream;
  NoneObj_C_Stream.DO = new Noneclass_C_Stream(NoneObj_C_Stream);   
  DummyObj_C_Stream.DO = new Noneclass_C_Stream(DummyObj_C_Stream);   
  }
public override AL4_object NONE_base_obj()
  {
return null;
  }  
public override Ref_obj NONE_obj_instance()
  {
return NoneObj_C_Stream.hard_link;
  }
#endregion

public C_Stream Write
  {
    get
      {
      return (C_Stream)write;
      }
    set 
      {
      write = value;
      }
  }
public Methods_C_Stream Do
  {
  get
      {
      return (Methods_C_Stream)base.DO;
      }
  }
public C_Stream()
  {
  DO = new Methods_C_Stream(this);
  }

public string F_line_buf = ""; // Line in progress for output

public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});
public static int CNT_M_output_buffer = 0;
     public static void M_output_buffer(AL4.ArrayByte X_Buffer)
     {
     CNT_M_output_buffer++;
     int EE03;
     // Prints every byte but the last followed by ", ", then the last one alone, so {1, 2} prints
     // "0x01, 0x02" with no trailing separator.
     EE03=X_Buffer.Count - 2+1;
     for(int  CT_BPX =0;CT_BPX<EE03;CT_BPX++)
       {
       // The shared activity counter is decremented once per item, and check_long_operation runs
       // whenever it drops below zero; the same pattern is repeated in the other character loops.
       if ((AL4.AL4_system.global_activity_counter=AL4.AL4_system.global_activity_counter - 1) < 0)
          {
          AL4.AL4_system.check_long_operation();
          }
       AL4.AL4_system.Write("0x" + C_String_functions.M_Hex(X_Buffer[CT_BPX],2) + ", ");
       };
     AL4.AL4_system.Write("0x" + C_String_functions.M_Hex(X_Buffer[X_Buffer.Count - 1],2));
     }
public static int CNT_M_as_bc = 0;
     public static string M_as_bc(string X_S)
     {
     CNT_M_as_bc++;
     string Result;
     Result = "";
     try
       {
       for(int CT_AS =0;CT_AS<X_S.Length;CT_AS++)
         {
         if ((AL4.AL4_system.global_activity_counter=AL4.AL4_system.global_activity_counter - 1) < 0)
            {
            AL4.AL4_system.check_long_operation();
            }
         // Each character becomes its code as two hex digits in brackets, followed by a readable
         // name for control characters or the character itself, so "a\r" gives "[61]a [0D]'CR'".
         Result = Result + "[" + C_String_functions.M_Hex(C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(X_S,CT_AS)),2) + "]";
         switch (AL4.AL4_system.Single_symbol(X_S,CT_AS))
           {
           case "\r":
             Result = Result + "'CR'";
             break;
           case "\n":
             Result = Result + "'LF'";
             break;
           case "\b":
             Result = Result + "'BK'";
             break;
           case "\t":
             Result = Result + "'TAB'";
             break;
           case " ":
             Result = Result + "'SP'";
             break;
           case "\0":
             Result = Result + "'00'";
             break;
           default:
             Result = Result + AL4.AL4_system.Single_symbol(X_S,CT_AS);
             break;
           }
         Result = Result + " ";
         };
       // Trimming removes the single trailing space left after the last character.
       Result = C_String_functions.M_Trim(Result);
       return Result;
       }
     catch (System.OutOfMemoryException Ex)
       {
       // On out-of-memory the error is reported and an empty string is returned, except inside a
       // nested call (Recursion_counter > 1), where it is rethrown to the outer level.
       AL4.AL4_system.Any_exception(Ex);
       if (AL4.AL4_system.Recursion_counter > 1)
         {
         throw;
         }
       return "";
       }
     }
  }

public class C_File_stream : C_Stream
  {
public static C_File_stream NoneObj_C_File_stream;
public static C_File_stream DummyObj_C_File_stream;
public static string[] Names_E_mode_file = new string[3]{"'READ'","'WRITE'","'READ_WRITE'"};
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


public static void init_class_C_File_stream()
  {
  NoneObj_C_File_stream = (C_File_stream)New_nofields().Obj;
  NoneObj_C_File_stream.Is_NONE_object = true;
  DummyObj_C_File_stream = (C_File_stream)New_nofields().Obj;
  NoneObj_C_File_stream.write = DummyObj_C_File_stream;
  NoneObj_C_File_stream.DO = new Noneclass_C_File_stream(NoneObj_C_File_stream);   
  DummyObj_C_File_stream.DO = new Noneclass_C_File_stream(DummyObj_C_File_stream);   
  }
public override AL4_object NONE_base_obj()
  {
// The file stream's NONE object falls back to the C_Stream NONE object as its base.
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
     public static Ref_obj M_Write_file_stream(string X_Path, bool X_Can_read)
     {
     CNT_M_Write_file_stream++;
     Ref_obj Result = NoneObj_C_File_stream.hard_link;
     byte Mode = 0;
     // The path is passed to M_Stop_if_test before any file is touched.
     C_System_functions.M_Stop_if_test(X_Path);
     Mode = 1;
     // Asking for read access switches to mode 2, which does not truncate; the HTML log relies on
     // this to append.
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
     public static int M_file_stream_open(string X_Path, byte X_Mode)
     {
     CNT_M_file_stream_open++;
     // Slot 0 of All_streams is filled with null on first use and never handed out, so a returned
     // handle is always at least 1.
     if (NATIVE_File_stream.All_streams.Count() == 0)
       {
       NATIVE_File_stream.All_streams.Add(null);
       }
     // Reuses the highest free (null) slot; a result of 0 or -1 means only the reserved slot is
     // free, so a new slot is appended.
     int Index = NATIVE_File_stream.All_streams.LastIndexOf(null);
     if (Index <= 0)
       {
       Index = NATIVE_File_stream.All_streams.Count();
       NATIVE_File_stream.All_streams.Add(null);
       }
     FileAccess Access = FileAccess.Read;
     FileMode Open_mode = FileMode.Open;
     // Mode 0 opens an existing file read-only, mode 1 creates or truncates for writing, and mode
     // 2 opens or creates for read and write, keeping the existing content.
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
     try
       {
       FileStream File_handle = new FileStream(X_Path, Open_mode, Access);
       // The file is wrapped in a 16384-byte buffer, which is what the handle index refers to.
       NATIVE_File_stream.All_streams[Index] = new BufferedStream(File_handle, 16384);
       }
     catch (System.Exception Ex)
       {
       // If opening fails, the error is only reported; the slot stays null but its index is still
       // returned as the handle.
       AL4.AL4_system.Any_exception(Ex);
       }
     return Index;
     }
public static int CNT_M_minimum_index = 0;
     public static int M_minimum_index(int X_I)
     {
     CNT_M_minimum_index++;
     int Result = X_I;
     // Clamps negative indexes to 0; non-negative values pass through unchanged.
     if (X_I < 0)
       {
       Result = 0;
       }
     return Result;
     }
  }

/// <summary>
/// Null-object behaviour: every operation does nothing and reports size 0, position 0, not ended
/// and not closed.
/// </summary>
public class Noneclass_C_File_stream : Methods_C_File_stream
  {
  public Noneclass_C_File_stream(C_File_stream obj_this) : base(obj_this)
    {
    }
  public override void Erase()
    {
    }
  public override void M_destroy_file_stream()
    {
    }
  public override double M_Size()
    {
    return 0d;
    }
  public override double M_Position()
    {
    return 0d;
    }
  public override void M_Set_pos(double X_New, byte X_Disp)
    {
    }
  public override bool M_Ended()
    {
    return false;
    }
  public override void M_Close()
    {
    }
  public override bool M_Closed()
    {
    return false;
    }
  public override bool M_Load_bytes(AL4.ArrayByte X_Dest, int X_Count)
    {
    return false;
    }
  public override int M_Read_bytes(AL4.ArrayByte X_Dest)
    {
    return 0;
    }
  public override int M_Save_bytes(AL4.ArrayByte X_Source)
    {
    return 0;
    }
  }

public class Methods_C_Log_html : AL4.Methods_AL4_object
  {
  public static int CNT_CONSTRUCT;
  public static int CNT_DESTRUCT;
  public C_Log_html THIS
    {
    get
      {
      return (C_Log_html)This_obj;
      }
    }
  public Methods_C_Log_html(C_Log_html obj_this)
    {
    This_obj = obj_this;
    }
  public Methods_C_Log_html()
    {
    }
  public override void CONSTRUCT()
    {
    CNT_CONSTRUCT++;
    base.CONSTRUCT();
    }
  public override void DESTRUCT()
    {
    CNT_DESTRUCT++;
    base.DESTRUCT();
    }
  }

public class C_Log_html : AL4.AL4_object
  {
public static C_Log_html NoneObj_C_Log_html;
public static C_Log_html DummyObj_C_Log_html;
#region Class_constructor

public static Ref_obj New()
  {
  C_Log_html __Result = new C_Log_html();
  __Result.hard_link = new AL4.Ref_obj(__Result, 0);
  __Result.weak_link = new AL4.Ref_obj(__Result, 1);
  __Result.Write = __Result;
  C_Log_html.Do_init_fields(__Result);
return __Result.hard_link;
  }


public static void Do_init_fields(C_Log_html Result)
  {
  }


public static Ref_obj New_nofields()
  {
  C_Log_html __Result = new C_Log_html();
  __Result.hard_link = new AL4.Ref_obj(__Result, 2);
  __Result.weak_link = new AL4.Ref_obj(__Result, 1);
  __Result.Write = __Result;
return __Result.hard_link;
  }


public static Ref_obj New_owned(Ref_obj owner)
  {
  Ref_obj New_owned_obj = New();
  New_owned_obj.Obj.Owned_by(owner);
return New_owned_obj;
  }


public static void init_class_C_Log_html()
  {
  NoneObj_C_Log_html = (C_Log_html)New_nofields().Obj;
  NoneObj_C_Log_html.Is_NONE_object = true;
  DummyObj_C_Log_html = (C_Log_html)New_nofields().Obj;
  NoneObj_C_Log_html.write = DummyObj_C_Log_html;
  NoneObj_C_Log_html.DO = new Noneclass_C_Log_html(NoneObj_C_Log_html);   
  DummyObj_C_Log_html.DO = new Noneclass_C_Log_html(DummyObj_C_Log_html);   
  }
public override AL4_object NONE_base_obj()
  {
return null;
  }  
public override Ref_obj NONE_obj_instance()
  {
return NoneObj_C_Log_html.hard_link;
  }
#endregion

public C_Log_html Write
  {
    get
      {
      return (C_Log_html)write;
      }
    set 
      {
      write = value;
      }
  }
public Methods_C_Log_html Do
  {
  get
      {
      return (Methods_C_Log_html)base.DO;
      }
  }
public C_Log_html()
  {
  DO = new Methods_C_Log_html(this);
  }

public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});
public static int CNT_M_Log_path = 0;
     public static void M_Log_path(string X_Path)
     {
     CNT_M_Log_path++;
     C_NATIVE_Log_html.M_Set_log_path(X_Path);
     }
public static int CNT_M_Log_colored = 0;
     public static void M_Log_colored(int X_Color, string X_Text)
     {
     CNT_M_Log_colored++;
     M_Log_colored2(X_Color, 16777215, X_Text);
     }
public static int CNT_M_Log_colored2 = 0;
     /// <summary>
     /// Opens the log, appends one HTML line and closes it again on every call, so each entry is on
     /// disk as soon as the call returns.
     /// </summary>
     public static void M_Log_colored2(int X_F, int X_B, string X_Text)
     {
     CNT_M_Log_colored2++;
     string Path = "";
     Ref_obj Stream = C_File_stream.NoneObj_C_File_stream.hard_link;
     string Line = "";
     try
       {
       // An empty log path means Log.html in the start directory.
       Path = C_NATIVE_Log_html.M_Get_log_path();
       if (Path.Equals(""))
         {
         Path = C_System_functions.M_Start_dir() + "Log.html";
         }
       AL4.AL4_object.Object_assign_hard_noincref(ref Stream, C_File_stream.M_Write_file_stream(Path, true).Obj);
       ((C_File_stream)Stream.Obj).Do.M_Set_pos(0d, 2);
       ((C_File_stream)Stream.Obj).Do.M_Set_encoding(2);
       // A position of 0 after seeking to the end means the file is new or empty, so the HTML
       // header is written once; its page background comes from the colour given on that first
       // call.
       if (C_Mathematics.M_Almost_eq(((C_File_stream)Stream.Obj).Do.M_Position(), 0d))
         {
         ((C_File_stream)Stream.Obj).Do.M_Write_line("<!DOCTYPE html>");
         ((C_File_stream)Stream.Obj).Do.M_Write_line("<html>");
         ((C_File_stream)Stream.Obj).Do.M_Write_line("<head>");
         ((C_File_stream)Stream.Obj).Do.M_Write_line("<meta charset=\"utf-8\">");
         ((C_File_stream)Stream.Obj).Do.M_Write_line("</head>");
         ((C_File_stream)Stream.Obj).Do.M_Write_line("<body bgcolor=" + M_Encode_color(X_B) + " style='font-family:courier new'>");
         }
       Line = M_format_line(X_F, X_Text);
       // Only the low 24 bits count; pure white (16777215, the default from M_Log_colored) needs
       // no span.
       if ((X_B & 16777215) != 16777215)
         {
         Line = "<span style='background-color:" + M_Encode_color(X_B) + "'>" + Line + "</span>";
         }
       ((C_File_stream)Stream.Obj).Do.M_Write_line(Line);
       ((C_File_stream)Stream.Obj).Do.M_Close();
       }
     finally
       {
       // Releases the hard reference taken on the stream, including when writing throws.
       Stream.Ref_dec_hard();
       }
     }
public static int CNT_M_format_line = 0;
     public static string M_format_line(int X_Color, string X_Text)
     {
     CNT_M_format_line++;
     string Result = "";
     bool Has_color = false;
     try
       {
       // A colour whose low 24 bits are zero gets no font tag; M_Log passes -16777216
       // (0xFF000000), whose low bits are zero, so plain log lines are uncoloured.
       if ((X_Color & 16777215) != 0)
         {
         Has_color = true;
         Result = Result + "<font color=" + M_Encode_color(X_Color) + ">";
         }
       Result = Result + M_Encode_html(X_Text);
       if (Has_color)
         {
         Result = Result + "</font>";
         }
       return Result;
       }
     catch (System.OutOfMemoryException Ex)
       {
       AL4.AL4_system.Any_exception(Ex);
       if (AL4.AL4_system.Recursion_counter > 1)
         {
         throw;
         }
       return "";
       }
     }
public static int CNT_M_Log = 0;
     public static void M_Log(string X_Text)
     {
     CNT_M_Log++;
     M_Log_colored(-16777216, X_Text);
     }
public static int CNT_M_Html_colored = 0;
     public static void M_Html_colored(AL4.ArrayStr X_Dest, int X_Color, string X_Text)
     {
     CNT_M_Html_colored++;
     try
       {
       X_Dest.Add(M_format_line(X_Color, X_Text));
       }
     catch (System.OutOfMemoryException Ex)
       {
       AL4.AL4_system.Any_exception(Ex);
       if (AL4.AL4_system.Recursion_counter > 1)
         {
         throw;
         }
       }
     }
public static int CNT_M_Html_line = 0;
     public static void M_Html_line(AL4.ArrayStr X_Dest, string X_Text)
     {
     CNT_M_Html_line++;
     M_Html_colored(X_Dest, -16777216, X_Text);
     }
public static int CNT_M_Encode_color = 0;
     public static string M_Encode_color(int X_Color)
     {
     CNT_M_Encode_color++;
     // Swaps the lowest and third bytes, turning a value stored with red in the low byte into HTML
     // order: 255 (0x0000FF) becomes 0xFF0000, written as six hex digits after "#".
     int Rgb = AL4.AL4_system.ShiftLeft(X_Color & 255, 16) | X_Color & 65280 | AL4.AL4_system.ShiftRight(X_Color & 16711680, 16);
     return "#" + C_String_functions.M_Hex(Rgb & 16777215, 6);
     }
public static int CNT_M_Encode_html = 0;
     public static string M_Encode_html(string X_Text)
     {
     CNT_M_Encode_html++;
     string Result = "";
     try
       {
       for(int CT_CH =0;CT_CH<X_Text.Length;CT_CH++)
         {
         if ((AL4.AL4_system.global_activity_counter=AL4.AL4_system.global_activity_counter - 1) < 0)
            {
            AL4.AL4_system.check_long_operation();
            }
         switch (AL4.AL4_system.Single_symbol(X_Text,CT_CH))
           {
           case "\t":
             Result = Result + "&#09;";
             break;
           case "\r":
             // A CR directly followed by LF is dropped so CRLF produces one paragraph break, while
             // a lone CR or LF each produce "</p><p>".
             if (!AL4.AL4_system.Single_symbol(X_Text, CT_CH + 1).Equals("\n"))
               {
               Result = Result + "</p><p>";
               }
             break;
           case "\n":
             Result = Result + "</p><p>";
             break;
           // Quotes are escaped as well as &, < and >, so the text is also safe inside the
           // single-quoted attributes used for styles.
           case "'":
             Result = Result + "&apos;";
             break;
           case "\"":
             Result = Result + "&quot;";
             break;
           case "&":
             Result = Result + "&amp;";
             break;
           case "<":
             Result = Result + "&lt;";
             break;
           case ">":
             Result = Result + "&gt;";
             break;
           default:
             // Characters above 127 are written as decimal references, so é (233) becomes
             // "&#233;".
             if (C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(X_Text,CT_CH)) > 127)
               {
               Result = Result + "&#" + AL4.AL4_system.Str(C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(X_Text,CT_CH))) + ";";
               }
             else
               {
               Result = Result + AL4.AL4_system.Single_symbol(X_Text,CT_CH);
               }
             break;
           }
         };
       return Result;
       }
     catch (System.OutOfMemoryException Ex)
       {
       AL4.AL4_system.Any_exception(Ex);
       if (AL4.AL4_system.Recursion_counter > 1)
         {
         throw;
         }
       return "";
       }
     }
  }

public class Noneclass_C_Log_html : Methods_C_Log_html
  {
  public Noneclass_C_Log_html(C_Log_html obj_this) : base(obj_this)
    {
    }
  public override void Erase()
    {
    }
  }

public class Methods_C_Mathematics : AL4.Methods_AL4_object
  {
  public static int CNT_DESTRUCT;
  public static int CNT_CONSTRUCT;
  public C_Mathematics THIS
    {
    get
      {
      return (C_Mathematics)This_obj;
      }
    }
  public Methods_C_Mathematics(C_Mathematics obj_this)
    {
    This_obj = obj_this;
    }
  public Methods_C_Mathematics()
    {
    }
  public override void DESTRUCT()
    {
    CNT_DESTRUCT++;
    base.DESTRUCT();
    }
  public override void CONSTRUCT()
    {
    CNT_CONSTRUCT++;
    base.CONSTRUCT();
    }
  }
   }
