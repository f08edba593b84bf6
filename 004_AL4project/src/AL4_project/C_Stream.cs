/*
 * Defines two classes on the AL4 object runtime: a stream object that holds encoding and
 * line-buffer settings plus static helpers that print bytes and characters as hex, and an HTML log
 * writer. Both classes build objects the same way: New creates the object with hard and weak
 * Ref_obj links, points Write at the object itself and sets field defaults, while init_class_*
 * builds shared NONE and Dummy instances. Logging flows from M_Log through M_Log_colored to
 * M_Log_colored2, which appends one line to a file. M_format_line, M_Encode_color and
 * M_Encode_html build that line, and M_Html_colored reuses them to fill a string array instead.
 * Each M_ method bumps its own CNT_ call counter.
 */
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
/// <summary>
/// Labels for the three positioning origins, in index order 0 to 2; M_Log_colored2 passes origin 2
/// to M_Set_pos, which this table names 'ENDING'.
/// </summary>
public static string[] Names_E_disp = new string[3]{"'BEGINNING'","'CURRENT'","'ENDING'"};
public bool F_is_closed_stream;
public byte F_Encoding;
public bool F_Disable_auto_detect;
/// <summary>
/// Set to 4096 by Do_init_fields_not_simple; objects made by New_nofields keep the default of 0.
/// </summary>
public int F_size_line_buf;
#region Class_constructor

/// <summary>
/// Returns the hard link of a fully initialized instance; its weak link is created alongside with
/// kind 1.
/// </summary>
public static Ref_obj New()
  {
  C_Stream __Result = new C_Stream();
  __Result.hard_link = new AL4.Ref_obj(__Result, 0);
  __Result.weak_link = new AL4.Ref_obj(__Result, 1);
  __Result.Write = __Result;
  C_Stream.Do_init_fields_not_simple(__Result);
return __Result.hard_link;
  }


/// <summary>
/// Sets the field defaults: stream open, encoding 0, auto detection enabled and an empty line
/// buffer sized 4096. New calls it; New_nofields does not.
/// </summary>
public static void Do_init_fields_not_simple(C_Stream Result)
  {

  Result.F_is_closed_stream = false;
  Result.F_Encoding = 0;
  Result.F_Disable_auto_detect = false;
  Result.F_line_buf = "";
  Result.F_size_line_buf = 4096;
  }


/// <summary>
/// Like New, but skips field initialization and gives the hard link kind 2 instead of 0;
/// init_class_C_Stream uses it for the NONE and Dummy instances.
/// </summary>
public static Ref_obj New_nofields()
  {
  C_Stream __Result = new C_Stream();
  __Result.hard_link = new AL4.Ref_obj(__Result, 2);
  __Result.weak_link = new AL4.Ref_obj(__Result, 1);
  __Result.Write = __Result;
return __Result.hard_link;
  }


/// <summary>
/// Builds the object through New, so its fields are initialized, and then hands ownership to owner
/// before returning the hard link.
/// </summary>
public static Ref_obj New_owned(Ref_obj owner)
  {
  Ref_obj New_owned_obj = New();
  New_owned_obj.Obj.Owned_by(owner);
return New_owned_obj;
  }


/// <summary>
/// Must run before NONE_obj_instance is used, because that method reads NoneObj_C_Stream. The NONE
/// object redirects its write target to the Dummy object, and both objects get Noneclass_C_Stream
/// as their method object.
/// </summary>
public static void init_class_C_Stream()
  {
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
/// <summary>
/// Binds a Methods_C_Stream to this instance as DO; the Do property returns it cast back to that
/// type.
/// </summary>
public C_Stream()
  {
  DO = new Methods_C_Stream(this);
  }

public string F_line_buf = ""; // Line in progress for output

public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});
public static int CNT_M_output_buffer = 0;
     /// <summary>
     /// Prints the buffer as comma-separated hex bytes: every byte but the last is written as 0x,
     /// two hex digits and a comma, then the last byte without a separator. For example, bytes 1
     /// and 2 give 0x01, 0x02.
     /// </summary>
     public static void M_output_buffer(AL4.ArrayByte X_Buffer)
     {
     CNT_M_output_buffer++;
     int EE03;
     // The loop bound is Count - 1, which leaves the last byte for the write after the loop.
     EE03=X_Buffer.Count - 2+1;
     for(int  CT_BPX =0;CT_BPX<EE03;CT_BPX++)
       {
       // Counts down a shared activity budget on each iteration; when the budget drops below zero,
       // the runtime checks for a long-running operation. The same pattern repeats in the other
       // loops.
       if ((AL4.AL4_system.global_activity_counter=AL4.AL4_system.global_activity_counter - 1) < 0)
          {
          AL4.AL4_system.check_long_operation();
          }
       AL4.AL4_system.Write("0x" + C_String_functions.M_Hex(X_Buffer[CT_BPX],2) + ", ");
       };
     AL4.AL4_system.Write("0x" + C_String_functions.M_Hex(X_Buffer[X_Buffer.Count - 1],2));
     }
public static int CNT_M_as_bc = 0;
     /// <summary>
     /// Spells out each character as its two-digit hex code in brackets, followed either by a label
     /// (for CR, LF, backspace, tab, space and NUL) or by the character itself, with spaces in
     /// between. For example, "A " gives "[41]A [20]'SP'".
     /// </summary>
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
       // Removes the space appended after the last character.
       Result = C_String_functions.M_Trim(Result);
       return Result;
       }
     catch (System.OutOfMemoryException Ex)
       {
       // On out-of-memory, the exception is reported and then rethrown when Recursion_counter is
       // above 1; otherwise the method returns an empty string. The other catch blocks in this
       // document follow the same rule.
       AL4.AL4_system.Any_exception(Ex);
       if (AL4.AL4_system.Recursion_counter > 1)
         {
         throw;
         }
       return "";
       }
     }
  }



public class Methods_C_Log_html : AL4.Methods_AL4_object
  {
  /// <summary>
  /// Count CONSTRUCT and DESTRUCT calls across all instances before the work is passed to the base
  /// class.
  /// </summary>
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
  C_Log_html.Do_init_fields_not_simple(__Result);
return __Result.hard_link;
  }


public static void Do_init_fields_not_simple(C_Log_html Result)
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


/// <summary>
/// Same setup as for the stream class, but the NONE and Dummy instances get Noneclass_C_Log_html,
/// whose Erase does nothing.
/// </summary>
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
     /// <summary>
     /// Only hands the path to the native side; M_Log_colored2 reads it back on every write.
     /// </summary>
     public static void M_Log_path(string X_Path)
     {
     CNT_M_Log_path++;
     C_NATIVE_Log_html.M_Set_log_path(X_Path);
     }
public static int CNT_M_Log_colored = 0;
     public static void M_Log_colored(int X_Color, string X_Text)
     {
     CNT_M_Log_colored++;
     // 16777215 is 0xFFFFFF (white), which M_Log_colored2 treats as no background highlight.
     M_Log_colored2(X_Color, 16777215, X_Text);
     }
public static int CNT_M_Log_colored2 = 0;
     /// <summary>
     /// Opens the log file on each call, appends one line and closes the file again, so no stream
     /// object is kept between calls.
     /// </summary>
     public static void M_Log_colored2(int X_F, int X_B, string X_Text)
     {
     CNT_M_Log_colored2++;
     string Path = "";
     // Starts as the NONE stream so the finally block has something to release even if opening
     // fails.
     Ref_obj Stream = C_File_stream.NoneObj_C_File_stream.hard_link;
     string Line = "";
     try
       {
       Path = C_NATIVE_Log_html.M_Get_log_path();
       if (Path.Equals(""))
         {
         // When no path is set, the log falls back to Log.html in the start directory.
         Path = C_System_functions.M_Start_dir() + "Log.html";
         }
       // Takes the returned stream without adding a reference; the Ref_dec_hard in the finally
       // block balances it.
       AL4.AL4_object.Object_assign_hard_noincref(ref Stream, C_File_stream.M_Write_file_stream(Path, true).Obj);
       ((C_File_stream)Stream.Obj).Do.M_Set_pos(C_Long_int.M_To_long_from_int(0), 2);
       ((C_File_stream)Stream.Obj).Do.M_Set_encoding(2);
       // If the position is 0 after seeking to the end, the file is new or empty, so the HTML
       // prologue is written once. The body background comes from the X_B of that first call.
       if (C_Mathematics.M_Almost_eq(C_Long_int.M_To_real(((C_File_stream)Stream.Obj).Do.M_Position()), 0d))
         {
         ((C_File_stream)Stream.Obj).Do.M_Write_line("<!DOCTYPE html>");
         ((C_File_stream)Stream.Obj).Do.M_Write_line("<html>");
         ((C_File_stream)Stream.Obj).Do.M_Write_line("<head>");
         ((C_File_stream)Stream.Obj).Do.M_Write_line("<meta charset=\"utf-8\">");
         ((C_File_stream)Stream.Obj).Do.M_Write_line("</head>");
         ((C_File_stream)Stream.Obj).Do.M_Write_line("<body bgcolor=" + M_Encode_color(X_B) + " style='font-family:courier new'>");
         }
       Line = M_format_line(X_F, X_Text);
       // Only non-white backgrounds get a span; the mask ignores the top byte.
       if ((X_B & 16777215) != 16777215)
         {
         Line = "<span style='background-color:" + M_Encode_color(X_B) + "'>" + Line + "</span>";
         }
       ((C_File_stream)Stream.Obj).Do.M_Write_line(Line);
       ((C_File_stream)Stream.Obj).Do.M_Close();
       }
     finally
       {
       Stream.Ref_dec_hard();
       }
     }
public static int CNT_M_format_line = 0;
     /// <summary>
     /// Wraps the escaped text in a font tag only when the low 24 bits of X_Color are nonzero, so
     /// black (0, or -16777216) is written without a tag.
     /// </summary>
     public static string M_format_line(int X_Color, string X_Text)
     {
     CNT_M_format_line++;
     string Result = "";
     bool Has_color = false;
     try
       {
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
     // -16777216 is 0xFF000000; its color bits are zero, so the line gets no font tag.
     M_Log_colored(-16777216, X_Text);
     }
public static int CNT_M_Html_colored = 0;
     /// <summary>
     /// Builds the same markup as a log line but appends it to X_Dest instead of the file.
     /// </summary>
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
     /// <summary>
     /// Swaps the lowest and third bytes, turning a 0x00BBGGRR value into an RGB hex string; for
     /// example, 255 (0x0000FF) becomes # followed by FF0000. The final mask drops the top byte.
     /// </summary>
     public static string M_Encode_color(int X_Color)
     {
     CNT_M_Encode_color++;
     int Rgb = AL4.AL4_system.ShiftLeft(X_Color & 255, 16) | X_Color & 65280 | AL4.AL4_system.ShiftRight(X_Color & 16711680, 16);
     return "#" + C_String_functions.M_Hex(Rgb & 16777215, 6);
     }
public static int CNT_M_Encode_html = 0;
     /// <summary>
     /// Escapes text for HTML: markup and quote characters become entities, tab becomes &amp;#09;
     /// and line breaks become &lt;/p&gt;&lt;p&gt;.
     /// </summary>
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
             // A CR directly followed by LF emits nothing, so CRLF yields one break from the LF
             // case; a lone CR emits its own break.
             if (!AL4.AL4_system.Single_symbol(X_Text, CT_CH + 1).Equals("\n"))
               {
               Result = Result + "</p><p>";
               }
             break;
           case "\n":
             Result = Result + "</p><p>";
             break;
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

/// <summary>
/// Method object for the NONE and Dummy instances; Erase is overridden to do nothing.
/// </summary>
public class Noneclass_C_Log_html : Methods_C_Log_html
  {
  public Noneclass_C_Log_html(C_Log_html obj_this) : base(obj_this)
    {
    }
  public override void Erase()
    {
    }
  }

   }
