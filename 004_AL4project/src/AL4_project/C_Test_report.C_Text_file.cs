// A repeat of C_Text_file, moved here from C_Test_report.cs: the build uses the compiler's generation in 002_AL4project/src/C_Text_file.cs.
// This file is left out of the build (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace AL4_project
{
  /// <summary>
  /// Represents a text file by its path. The static helpers load or save a whole list of lines:
  /// each builds a temporary instance, sets F_Path, calls CONSTRUCT, hands the work to
  /// Methods_C_Text_file, and releases the hard reference in finally.
  /// </summary>
  public class C_Text_file : AL4.AL4_object
    {
    public static C_Text_file NoneObj_C_Text_file;
    public static C_Text_file DummyObj_C_Text_file;

// attributes

    public byte F_Encoding; // [Encoding]
    public static AL4.FixAStr DATA = new AL4.FixAStr ( "" );

    public static int CNT_M_Text_load;

    public static int CNT_M_Text_save;

    public static int CNT_M_Unix_text_save;

    public C_Text_file Write { get { return (C_Text_file) write; } set { write = value; } }

    public static new AL4.Ref_obj New() { C_Text_file Result = new C_Text_file ( );
      Result.hard_link = new AL4.Ref_obj ( Result, 0 );
      Result.weak_link = new AL4.Ref_obj ( Result, 1 );
      Result.Write = Result;
      Do_init_fields ( Result ); return Result.hard_link; }
    /// <summary>
    /// The defaults are an empty path, encoding 0 and CR LF line ends.
    /// </summary>
    public static new void Do_init_fields ( C_Text_file Result ) {
      Result.F_Path = "";
      Result.F_Encoding = 0;
      // char plus string concatenation, giving the two-character string CR followed by LF.
      Result.F_Line_end = (char) 13 + ((char) 10).ToString();
      }

    public static AL4.Ref_obj New_nofields ( ) { C_Text_file Result = new C_Text_file ( );
      Result.hard_link = new AL4.Ref_obj ( Result, 2 );
      Result.weak_link = new AL4.Ref_obj ( Result, 1 );
      Result.Write = Result;
      return Result.hard_link; }
    public static AL4.Ref_obj New_owned ( AL4.Ref_obj owner )
      {
      AL4.Ref_obj Result = New ();
      Result.Obj.Owned_by ( owner );
      return Result;
      }
    /// <summary>
    /// Must run before the static helpers are called, because each helper starts from
    /// NoneObj_C_Text_file.hard_link. The NONE object writes to a dummy, and both use
    /// Noneclass_C_Text_file.
    /// </summary>
    public static new void init_class_C_Text_file ()
      {
      NoneObj_C_Text_file = (C_Text_file) New_nofields().Obj;
      NoneObj_C_Text_file.Is_NONE_object = true;
      DummyObj_C_Text_file = (C_Text_file) New_nofields().Obj;
      NoneObj_C_Text_file.write = DummyObj_C_Text_file;
      NoneObj_C_Text_file.DO = new AL4_project.Noneclass_C_Text_file ( NoneObj_C_Text_file );
      DummyObj_C_Text_file.DO = new AL4_project.Noneclass_C_Text_file ( DummyObj_C_Text_file );

      }

    /// <summary>
    /// Returns null, so C_Text_file has no base-class NONE object.
    /// </summary>
    public override AL4.AL4_object NONE_base_obj() { return null; }
    public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Text_file.hard_link; }

// attributes

    public string F_Path = "";
    public string F_Line_end = "";
    public Methods_C_Text_file Do { get { return (Methods_C_Text_file) DO; } }
    public C_Text_file ()
      {
      DO = new Methods_C_Text_file ( this );
      }
    /// <summary>
    /// X_Lines is cleared first and then filled by M_Load. The bool that M_Load returns is dropped,
    /// so a missing file leaves X_Lines empty, and a read that fails part way leaves the lines read
    /// up to that point.
    /// </summary>
    public static void M_Text_load ( string X_Path, AL4.ArrayStr X_Lines )
      {
      CNT_M_Text_load++;
      AL4.Ref_obj Th = NoneObj_C_Text_file.hard_link;

      try
        {
        X_Lines.Clear();
        AL4.AL4_object.Object_assign_hard ( ref Th, AL4_project.C_Text_file.New().Obj );
        ((C_Text_file) Th.Obj.write).F_Path = X_Path;
        ((C_Text_file) Th.Obj).Do.CONSTRUCT();
        ((C_Text_file) Th.Obj).Do.M_Load ( X_Lines );

        }
      finally
        {
        // Runs whether or not loading throws, and drops the hard reference this method took on the
        // temporary object.
        Th.Ref_dec_hard();
        }
      }
    /// <summary>
    /// Saves with the default CR LF line end and encoding 0. The bool result of M_Save is dropped,
    /// so a failed save is not reported.
    /// </summary>
    public static void M_Text_save ( string X_Path, AL4.ArrayStr X_Lines )
      {
      CNT_M_Text_save++;
      AL4.Ref_obj Th = NoneObj_C_Text_file.hard_link;

      try
        {
        AL4.AL4_object.Object_assign_hard ( ref Th, AL4_project.C_Text_file.New().Obj );
        ((C_Text_file) Th.Obj.write).F_Path = X_Path;
        ((C_Text_file) Th.Obj).Do.CONSTRUCT();
        ((C_Text_file) Th.Obj).Do.M_Save ( X_Lines );

        }
      finally
        {
        Th.Ref_dec_hard();
        }
      }
    /// <summary>
    /// Sets F_Line_end to LF alone after CONSTRUCT and before M_Save. This also turns off the
    /// CR-to-CRLF repair in M_save_strings_LOCAL.
    /// </summary>
    public static void M_Unix_text_save ( string X_Path, AL4.ArrayStr X_Lines )
      {
      CNT_M_Unix_text_save++;
      AL4.Ref_obj Th = NoneObj_C_Text_file.hard_link;

      try
        {
        AL4.AL4_object.Object_assign_hard ( ref Th, AL4_project.C_Text_file.New().Obj );
        ((C_Text_file) Th.Obj.write).F_Path = X_Path;
        ((C_Text_file) Th.Obj).Do.CONSTRUCT();
        ((C_Text_file) Th.Obj.write).F_Line_end = ((char) 10).ToString();
        ((C_Text_file) Th.Obj).Do.M_Save ( X_Lines );

        }
      finally
        {
        Th.Ref_dec_hard();
        }
      }
    }
}
