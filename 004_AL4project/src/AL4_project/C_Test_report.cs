/*
 * Holds the AL4_project program class C_Test_report, its entry point, and static text helpers for
 * scanning source lines and locating source files. Main stores the command-line arguments and runs
 * init_class for the listed classes. It then fills the fields of their NONE and Dummy objects, and
 * only then calls M_Main, which creates a report object, constructs it and runs M_Create_report
 * through its Methods_C_Test_report handler. After a normal finish, Report_leaks writes a
 * tab-separated list of classes whose construct and destruct counts differ. The NONE and Dummy
 * objects get Noneclass_C_Test_report as handler, whose overrides do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace AL4_project
  {

  /// <summary>
  /// Handler given to the NONE and Dummy objects in init_class_C_Test_report, so a call made
  /// through them does nothing and yields 0.0 or an empty string.
  /// </summary>
  public class Noneclass_C_Test_report : Methods_C_Test_report
    {
    public Noneclass_C_Test_report ( C_Test_report obj_this ) : base ( obj_this ) { }
    public override void Erase ( ) {
      }
    public override void M_Create_report ( ) {
      }
    public override double M_scan_value ( ) {
      return 0.0;
      }
    public override void M_report_single_file ( string X_Proj, string X_Name ) {
      }
    public override string M_highlight ( string X_S, int X_Line ) {
      return "";
      }
    }








  /// <summary>
  /// Report object: its string fields are DynAStr holders and its behaviour lives in the
  /// Methods_C_Test_report object stored in DO.
  /// </summary>
  public class C_Test_report : AL4.AL4_object
    {
    /// <summary>
    /// Shared placeholder object, created without fields and flagged Is_NONE_object; its hard link
    /// is what NONE_obj_instance returns.
    /// </summary>
    public static C_Test_report NoneObj_C_Test_report;
    /// <summary>
    /// Companion placeholder that receives writes aimed at the NONE object, since init_class sets
    /// NONE's write to it.
    /// </summary>
    public static C_Test_report DummyObj_C_Test_report;

// attributes

    public AL4.DynAStr F_html; // [String_type]
    public AL4.DynAStr F_test; // [String_type]
    public int F_line; // [Integer_type]
    public int F_pos; // [Integer_type]
    public AL4.DynAStr F_source; // [String_type]
    public AL4.DynAStr F_out; // [String_type]
    /// <summary>
    /// Static string table with a single empty entry.
    /// </summary>
    public static AL4.FixAStr DATA = new AL4.FixAStr ( new string[] { "" } );

    /// <summary>
    /// Call counters: each CNT_M_ field is incremented once at the start of the static method with
    /// the matching name.
    /// </summary>
    public static int CNT_M_Main;

    public static int CNT_M_if;

    public static int CNT_M_remove_ending_comment;

    public static int CNT_M_find_source;

    public static int CNT_M_find_source2;

    public static int CNT_M_nothing_else;

    public static int CNT_M_starting_identifier;

    public static int CNT_M_remove_starting_id;

    public static int CNT_M_starting_string;

    /// <summary>
    /// Typed view of the inherited write reference; for a normal object it is the object itself,
    /// for the NONE object it is the Dummy object.
    /// </summary>
    public C_Test_report Write { get { return (C_Test_report) write; } set { write = value; } }

    /// <summary>
    /// Builds an object, gives it a hard link (mode 0) and a weak link (mode 1), points Write at
    /// itself and fills all fields; callers hold the returned hard link, not the object.
    /// </summary>
    public static new AL4.Ref_obj New() { C_Test_report Result = new C_Test_report ( );
      Result.hard_link = new AL4.Ref_obj ( Result, 0 );
      Result.weak_link = new AL4.Ref_obj ( Result, 1 );
      Result.Write = Result;
      Do_init_fields ( Result ); return Result.hard_link; }
    /// <summary>
    /// Sets every field to an empty value; Main also applies it to the NONE and Dummy objects,
    /// which New_nofields leaves unset.
    /// </summary>
    public static new void Do_init_fields ( C_Test_report Result ) {
      Result.F_comment_type = "";
      Result.F_html = new AL4.DynAStr ();
      Result.F_test = new AL4.DynAStr ();
      Result.F_line = 0;
      Result.F_pos = 0;
      Result.F_source = new AL4.DynAStr ();
      Result.F_out = new AL4.DynAStr ();
      }

    /// <summary>
    /// Like New but with hard-link mode 2 and no field setup; used only for the NONE and Dummy
    /// objects here.
    /// </summary>
    public static AL4.Ref_obj New_nofields ( ) { C_Test_report Result = new C_Test_report ( );
      Result.hard_link = new AL4.Ref_obj ( Result, 2 );
      Result.weak_link = new AL4.Ref_obj ( Result, 1 );
      Result.Write = Result;
      return Result.hard_link; }
    /// <summary>
    /// Creates a fully initialised object and registers owner as its owner through Owned_by before
    /// returning its hard link.
    /// </summary>
    public static AL4.Ref_obj New_owned ( AL4.Ref_obj owner )
      {
      AL4.Ref_obj Result = New ();
      Result.Obj.Owned_by ( owner );
      return Result;
      }
    /// <summary>
    /// Must run before any code uses NoneObj_C_Test_report or DummyObj_C_Test_report; Main calls it
    /// second, right after init_class_AL4_object.
    /// </summary>
    public static void init_class_C_Test_report ()
      {
      NoneObj_C_Test_report = (C_Test_report) New_nofields().Obj;
      NoneObj_C_Test_report.Is_NONE_object = true;
      DummyObj_C_Test_report = (C_Test_report) New_nofields().Obj;
      NoneObj_C_Test_report.write = DummyObj_C_Test_report;
      // Replaces the Methods_C_Test_report handler set by the constructor with the do-nothing
      // handler, for both placeholders.
      NoneObj_C_Test_report.DO = new AL4_project.Noneclass_C_Test_report ( NoneObj_C_Test_report );
      DummyObj_C_Test_report.DO = new AL4_project.Noneclass_C_Test_report ( DummyObj_C_Test_report );

      }

    /// <summary>
    /// Returns null.
    /// </summary>
    public override AL4.AL4_object NONE_base_obj() { return null; }
    public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Test_report.hard_link; }

    /// <summary>
    /// Adds a line only when the counts differ, e.g. 3 constructs and 2 destructs for C_Foo give
    /// "3&lt;TAB&gt;2&lt;TAB&gt;C_Foo".
    /// </summary>
    static void add_report(string class_nm, int n_constr, int n_destr, List<string> RL)
        {
        if(n_constr == n_destr) return;
        RL.Add(n_constr.ToString() + (char)9 + n_destr.ToString() + (char)9 + class_nm);
        }

    /// <summary>
    /// Gathers construct/destruct mismatches for the listed classes and saves them to a fixed path.
    /// </summary>
    static void Report_leaks()
        {
        var RL = new List<string>();
        add_report("C_Test_report", Methods_C_Test_report.CNT_CONSTRUCT, Methods_C_Test_report.CNT_DESTRUCT, RL);
        add_report("C_System_functions", Methods_C_System_functions.CNT_CONSTRUCT, Methods_C_System_functions.CNT_DESTRUCT, RL);
        add_report("C_String_functions", Methods_C_String_functions.CNT_CONSTRUCT, Methods_C_String_functions.CNT_DESTRUCT, RL);
        add_report("C_Log_html", Methods_C_Log_html.CNT_CONSTRUCT, Methods_C_Log_html.CNT_DESTRUCT, RL);
        add_report("C_File_path", Methods_C_File_path.CNT_CONSTRUCT, Methods_C_File_path.CNT_DESTRUCT, RL);
        add_report("C_Text_file", Methods_C_Text_file.CNT_CONSTRUCT, Methods_C_Text_file.CNT_DESTRUCT, RL);
        add_report("C_Mathematics", Methods_C_Mathematics.CNT_CONSTRUCT, Methods_C_Mathematics.CNT_DESTRUCT, RL);
        add_report("C_Stream", Methods_C_Stream.CNT_CONSTRUCT, Methods_C_Stream.CNT_DESTRUCT, RL);
        add_report("C_NATIVE_Log_html", Methods_C_NATIVE_Log_html.CNT_CONSTRUCT, Methods_C_NATIVE_Log_html.CNT_DESTRUCT, RL);
        add_report("C_Date_time", Methods_C_Date_time.CNT_CONSTRUCT, Methods_C_Date_time.CNT_DESTRUCT, RL);
        add_report("C_NATIVE_Mathematics", Methods_C_NATIVE_Mathematics.CNT_CONSTRUCT, Methods_C_NATIVE_Mathematics.CNT_DESTRUCT, RL);
        add_report("C_NATIVE_File_stream", Methods_C_NATIVE_File_stream.CNT_CONSTRUCT, Methods_C_NATIVE_File_stream.CNT_DESTRUCT, RL);
        add_report("C_NATIVE_Date_time", Methods_C_NATIVE_Date_time.CNT_CONSTRUCT, Methods_C_NATIVE_Date_time.CNT_DESTRUCT, RL);
        add_report("C_Memory_stream", Methods_C_Memory_stream.CNT_CONSTRUCT, Methods_C_Memory_stream.CNT_DESTRUCT, RL);
        // The header is added only when at least one mismatch exists.
        if(RL.Count() > 0) RL.Insert(0, "constr" + (char)9 + "destr" + (char)9 + "class");
        // Save_strings runs even when RL is empty, so a clean run still writes the file.
        AL4.AL4_system.Save_strings(RL, "D:\\AL-IV\\AL4\\Tools\\Test_report\\Compiled\\Report_leaks.txt");
        }

    [STAThread]
    static void Main(String[] args)
        {
    // Arguments are stored before any class setup, in their original order.
    for(int i = 0; i < args.Length; i++) AL4.AL4_system.System_parameters.Add(args[i]);
        // The base class is set up first, then this class and the others used by the program.
        AL4.AL4_object.init_class_AL4_object();
        init_class_C_Test_report();
        C_System_functions.init_class_C_System_functions();
        C_String_functions.init_class_C_String_functions();
        C_Log_html.init_class_C_Log_html();
        C_File_path.init_class_C_File_path();
        C_Text_file.init_class_C_Text_file();
        C_Mathematics.init_class_C_Mathematics();
        C_File_stream.init_class_C_File_stream();
        C_Stream.init_class_C_Stream();
        C_NATIVE_Log_html.init_class_C_NATIVE_Log_html();
        C_Date_time.init_class_C_Date_time();
        C_NATIVE_Mathematics.init_class_C_NATIVE_Mathematics();
        C_NATIVE_File_stream.init_class_C_NATIVE_File_stream();
        C_NATIVE_Date_time.init_class_C_NATIVE_Date_time();
        C_Memory_stream.init_class_C_Memory_stream();
        C_Memory_stream_contig.init_class_C_Memory_stream_contig();
        C_Long_int.init_class_C_Long_int();
        C_Long_int.St_long.init_class_St_long();

    // Runs only after every init_class call above, so all NONE and Dummy objects already exist
    // when their fields are filled.
    Do_init_fields(NoneObj_C_Test_report);
    Do_init_fields(DummyObj_C_Test_report);
    C_System_functions.Do_init_fields_not_simple(C_System_functions.NoneObj_C_System_functions);
    C_System_functions.Do_init_fields_not_simple(C_System_functions.DummyObj_C_System_functions);
    C_String_functions.Do_init_fields_not_simple(C_String_functions.NoneObj_C_String_functions);
    C_String_functions.Do_init_fields_not_simple(C_String_functions.DummyObj_C_String_functions);
    C_Log_html.Do_init_fields_not_simple(C_Log_html.NoneObj_C_Log_html);
    C_Log_html.Do_init_fields_not_simple(C_Log_html.DummyObj_C_Log_html);
    C_File_path.Do_init_fields_not_simple(C_File_path.NoneObj_C_File_path);
    C_File_path.Do_init_fields_not_simple(C_File_path.DummyObj_C_File_path);
    C_Text_file.Do_init_fields_not_simple(C_Text_file.NoneObj_C_Text_file);
    C_Text_file.Do_init_fields_not_simple(C_Text_file.DummyObj_C_Text_file);
    C_Mathematics.Do_init_fields_not_simple(C_Mathematics.NoneObj_C_Mathematics);
    C_Mathematics.Do_init_fields_not_simple(C_Mathematics.DummyObj_C_Mathematics);
    C_File_stream.Do_init_fields_not_simple(C_File_stream.NoneObj_C_File_stream);
    C_File_stream.Do_init_fields_not_simple(C_File_stream.DummyObj_C_File_stream);
    C_Stream.Do_init_fields_not_simple(C_Stream.NoneObj_C_Stream);
    C_Stream.Do_init_fields_not_simple(C_Stream.DummyObj_C_Stream);
    C_NATIVE_Log_html.Do_init_fields_not_simple(C_NATIVE_Log_html.NoneObj_C_NATIVE_Log_html);
    C_NATIVE_Log_html.Do_init_fields_not_simple(C_NATIVE_Log_html.DummyObj_C_NATIVE_Log_html);
    C_Date_time.Do_init_fields_not_simple(C_Date_time.NoneObj_C_Date_time);
    C_Date_time.Do_init_fields_not_simple(C_Date_time.DummyObj_C_Date_time);
    C_NATIVE_Mathematics.Do_init_fields_not_simple(C_NATIVE_Mathematics.NoneObj_C_NATIVE_Mathematics);
    C_NATIVE_Mathematics.Do_init_fields_not_simple(C_NATIVE_Mathematics.DummyObj_C_NATIVE_Mathematics);
    C_NATIVE_File_stream.Do_init_fields_not_simple(C_NATIVE_File_stream.NoneObj_C_NATIVE_File_stream);
    C_NATIVE_File_stream.Do_init_fields_not_simple(C_NATIVE_File_stream.DummyObj_C_NATIVE_File_stream);
    C_NATIVE_Date_time.Do_init_fields_not_simple(C_NATIVE_Date_time.NoneObj_C_NATIVE_Date_time);
    C_NATIVE_Date_time.Do_init_fields_not_simple(C_NATIVE_Date_time.DummyObj_C_NATIVE_Date_time);
    C_Memory_stream.Do_init_fields_not_simple(C_Memory_stream.NoneObj_C_Memory_stream);
    C_Memory_stream.Do_init_fields_not_simple(C_Memory_stream.DummyObj_C_Memory_stream);
    C_Memory_stream_contig.Do_init_fields_not_simple(C_Memory_stream_contig.NoneObj_C_Memory_stream_contig);
    C_Memory_stream_contig.Do_init_fields_not_simple(C_Memory_stream_contig.DummyObj_C_Memory_stream_contig);
    C_Long_int.Do_init_fields_not_simple(C_Long_int.NoneObj_C_Long_int);
    C_Long_int.Do_init_fields_not_simple(C_Long_int.DummyObj_C_Long_int);
    C_Long_int.St_long.Do_init_fields_not_simple(C_Long_int.St_long.NoneObj_St_long);
    C_Long_int.St_long.Do_init_fields_not_simple(C_Long_int.St_long.DummyObj_St_long);


        // Report_leaks runs only if M_Main returns normally; only AL4.Stop is caught here, and
        // other exceptions leave Main uncaught.
        try
            {
            AL4_project.C_Test_report.M_Main();
            Report_leaks();
            }
        catch (AL4.Stop stop)
            {
            // After logging, the stop message is printed and the program waits for Enter before
            // exiting.
            AL4.AL4_system.Any_exception(stop);
            AL4.AL4_system.WriteLine("STOP: " + stop.Stop_message);
            Console.ReadLine();
            }
    }

    /// <summary>
    /// Typed access to the handler held in DO.
    /// </summary>
    public Methods_C_Test_report Do { get { return (Methods_C_Test_report) DO; } }
// attributes

    public string F_comment_type = "";

    /// <summary>
    /// A new object gets its own Methods_C_Test_report handler; init_class swaps it for the
    /// placeholders.
    /// </summary>
    public C_Test_report ()
      {
      DO = new Methods_C_Test_report ( this );
      }
    public static void M_Main ( )
      {
      CNT_M_Main++;
      // Th starts on the NONE object's hard link, so the finally block has a reference to release
      // even if creating the report fails.
      AL4.Ref_obj Th = NoneObj_C_Test_report.hard_link;

      try
        {
        // Th is then pointed at a new report object, which is constructed before M_Create_report
        // runs.
        AL4.AL4_object.Object_assign_hard ( ref Th, AL4_project.C_Test_report.New().Obj );
        ((C_Test_report) Th.Obj).Do.CONSTRUCT();
        ((C_Test_report) Th.Obj).Do.M_Create_report();

        }
      finally
        {
        // Releases the hard reference held in Th whether or not the report step threw.
        Th.Ref_dec_hard();
        }
      }
    /// <summary>
    /// Picks X_T when X_Cond is true, else X_F.
    /// </summary>
    public static string M_if ( bool X_Cond, string X_T, string X_F )
      {
      CNT_M_if++;
      string Result = "";
      if ( X_Cond ) {
        Result = X_T;
        }
       else {
        Result = X_F;
        }
      return Result;
      }
    /// <summary>
    /// Cuts a line at the first "//" outside double quotes; a line with no "//", or only quoted
    /// ones, comes back unchanged.
    /// </summary>
    public static string M_remove_ending_comment ( string X_S )
      {
      CNT_M_remove_ending_comment++;
      string Result = "";
      bool inside_string = false;
      int i = 0;
      Result = X_S;
      // Lines without "//" skip the character scan.
      if ( !X_S.Contains ( "//" ) ) return Result;
      inside_string = false;
      // Stops at Length - 2 so that index i + 1 still exists when checking for the second slash.
      for ( i = 0; i <= X_S.Length - 2; i++ )
        {
        // Every loop in this class decrements the shared activity counter and calls
        // check_long_operation once it drops below zero.
        if ( --AL4.AL4_system.global_activity_counter < 0 ) AL4.AL4_system.check_long_operation();
        // Every double quote flips inside_string, so x = "a//b"; // c is cut only at the second
        // "//".
        if ( !inside_string && AL4.AL4_system.Single_symbol ( X_S, i ) == "\"" ) {
          inside_string = true;
          }
         else if ( inside_string && AL4.AL4_system.Single_symbol ( X_S, i ) == "\"" ) {
          inside_string = false;
          }
         else if ( !inside_string && AL4.AL4_system.Single_symbol ( X_S, i ) == "/" && AL4.AL4_system.Single_symbol ( X_S, i + 1 ) == "/" ) {
          // Keeps the text before position i, dropping the comment marker and everything after it.
          Result = AL4.AL4_system.Substring ( X_S, 0, i - 1 );
          return Result;
          }
        }
      return Result;
      }
    /// <summary>
    /// Derives a source file path from X_Path and X_Name, removing the trailing component of X_Path
    /// before adding the name.
    /// </summary>
    public static string M_find_source ( string X_Path, string X_Name )
      {
      CNT_M_find_source++;
      string Result = "";
      string source_name = "";
      string SDIR = "";
      int i = 0;
      try
        {
        source_name = X_Name;
        // A leading "C_" is removed, so "C_Foo" looks for "Foo".
        if ( AL4_project.C_String_functions.M_Starting ( source_name, "C_" ) ) source_name = AL4.AL4_system.Substring ( source_name, 2, source_name.Length - 1 );
        // Forcing a trailing slash and then dropping it makes "D:\p\src" and "D:\p\src\" lead to
        // the same result.
        SDIR = AL4_project.C_String_functions.M_Trailing_slash ( X_Path );
        SDIR = AL4.AL4_system.Substring ( SDIR, 0, SDIR.Length - 1 - 1 );
        // Cuts back to the last \ or / and keeps it, so "D:\p\src" becomes "D:\p\"; without any
        // separator the trimmed path is used as is.
        for ( i = SDIR.Length - 1; i >= 0; i-- )
          {
          if ( --AL4.AL4_system.global_activity_counter < 0 ) AL4.AL4_system.check_long_operation();
          if ( @"\/".Contains ( AL4.AL4_system.Single_symbol ( SDIR, i ) ) ) {
            SDIR = AL4.AL4_system.Substring ( SDIR, 0, i );
            break;
            }
          }
    SDIR+= source_name;
        // Extensions are tried in this order and the first existing file wins.
        if ( AL4_project.C_File_path.M_Exists ( SDIR + ".al4" ) ) {
          Result = SDIR + ".al4";
          return Result;
          }
        if ( AL4_project.C_File_path.M_Exists ( SDIR + ".pas" ) ) {
          Result = SDIR + ".pas";
          return Result;
          }
        if ( AL4_project.C_File_path.M_Exists ( SDIR + ".cpp" ) ) {
          Result = SDIR + ".cpp";
          return Result;
          }
        if ( AL4_project.C_File_path.M_Exists ( SDIR + ".java" ) ) {
          Result = SDIR + ".java";
          return Result;
          }
        // Falls back to the .cs name without checking that it exists.
        Result = SDIR + ".cs";
        return Result;
        }
      catch ( OutOfMemoryException e )
        {
        // The error is logged; it is rethrown when Recursion_counter exceeds 1, otherwise an empty
        // path is returned.
        AL4.AL4_system.Any_exception ( e );
        if ( AL4.AL4_system.Recursion_counter > 1 ) throw;
        return "";
        }
      }
    /// <summary>
    /// Looks for a file named X_Name in X_Path and then in each parent directory in turn, returning
    /// the first full path that exists.
    /// </summary>
    public static string M_find_source2 ( string X_Path, string X_Name )
      {
      CNT_M_find_source2++;
      string Result = "";
      string DIR = "";
      int i = 0;
      int j = 0;
      bool found = false;
      // The path is given a trailing slash so DIR + X_Name forms a file path at every level.
      DIR = AL4_project.C_String_functions.M_Trailing_slash ( X_Path );
      for ( i = DIR.Length; i >= 0; i-- )
        {
        if ( --AL4.AL4_system.global_activity_counter < 0 ) AL4.AL4_system.check_long_operation();
        // Once the path is used up, the bare name is returned.
        if ( DIR.Equals ( "" ) ) {
          Result = X_Name;
          return Result;
          }
        if ( AL4_project.C_File_path.M_Exists ( DIR + X_Name ) ) {
          Result = DIR + X_Name;
          return Result;
          }
        // Drops the slash and the last character, then cuts back to the previous separator, so
        // "D:\a\b\" becomes "D:\a\".
        DIR = AL4.AL4_system.Substring ( DIR, 0, DIR.Length - 1 - 1 );
        found = false;
        for ( j = DIR.Length - 1; j >= 0; j-- )
          {
          if ( --AL4.AL4_system.global_activity_counter < 0 ) AL4.AL4_system.check_long_operation();
          if ( @"\/".Contains ( AL4.AL4_system.Single_symbol ( DIR, j ) ) ) {
            DIR = AL4.AL4_system.Substring ( DIR, 0, j );
            found = true;
            break;
            }
          }
        // No separator left means the top was reached without a match, so the bare name is
        // returned.
        if ( !found ) {
          Result = X_Name;
          return Result;
          }
        }
      return Result;
      }
    /// <summary>
    /// True when every character of X_S appears in X_C; an empty X_S also gives true.
    /// </summary>
    public static bool M_nothing_else ( string X_S, string X_C )
      {
      CNT_M_nothing_else++;
      bool Result = false;
      int i = 0;
      for ( i = 0; i <= X_S.Length - 1; i++ )
        {
        if ( --AL4.AL4_system.global_activity_counter < 0 ) AL4.AL4_system.check_long_operation();
        if ( !X_C.Contains ( AL4.AL4_system.Single_symbol ( X_S, i ) ) ) {
          return Result;
          }
        }
      Result = true;
      return Result;
      }
    /// <summary>
    /// Returns the leading run of letters, digits and underscores, compared in upper case so
    /// lower-case letters count too.
    /// </summary>
    public static string M_starting_identifier ( string X_S )
      {
      CNT_M_starting_identifier++;
      string Result = "";
      int i = 0;
      // Starts at 1, so the first character is kept whatever it is; a string of length 0 or 1 is
      // returned whole.
      for ( i = 1; i <= X_S.Length - 1; i++ )
        {
        if ( --AL4.AL4_system.global_activity_counter < 0 ) AL4.AL4_system.check_long_operation();
        // "abc+d" stops at "+" and yields "abc".
        if ( !"ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_".Contains ( AL4_project.C_String_functions.M_Upper ( AL4.AL4_system.Single_symbol ( X_S, i ) ) ) ) {
          Result = AL4.AL4_system.Substring ( X_S, 0, i - 1 );
          return Result;
          }
        }
      Result = X_S;
      return Result;
      }
    /// <summary>
    /// Returns what follows the identifier found by M_starting_identifier, e.g. "abc+d" gives "+d".
    /// </summary>
    public static string M_remove_starting_id ( string X_S )
      {
      CNT_M_remove_starting_id++;
      string Result = "";
      string ID = "";
      ID = AL4_project.C_Test_report.M_starting_identifier ( X_S );
      Result = AL4.AL4_system.Substring ( X_S, ID.Length, X_S.Length - 1 );
      return Result;
      }
    /// <summary>
    /// Treats the first character as a delimiter and returns it together with the text up to the
    /// next occurrence of that character found by Find_str.
    /// </summary>
    public static string M_starting_string ( string X_S )
      {
      CNT_M_starting_string++;
      string Result = "";
      string delimiter = "";
      string S = "";
      int p = 0;
      try
        {
        delimiter = AL4.AL4_system.Single_symbol ( X_S, 0 ).ToString();
        S = AL4.AL4_system.Substring ( X_S, 1, X_S.Length - 1 );
        // The search runs on the text after the opening delimiter, so the opening one is not
        // matched again.
        p = AL4.AL4_system.Find_str ( S, delimiter );
        Result = delimiter + AL4.AL4_system.Substring ( S, 0, p );
        return Result;
        }
      catch ( OutOfMemoryException e )
        {
        AL4.AL4_system.Any_exception ( e );
        // The error is logged; it is rethrown when Recursion_counter exceeds 1, otherwise an empty
        // string is returned.
        if ( AL4.AL4_system.Recursion_counter > 1 ) throw;
        return "";
        }
      }
    }


  }
