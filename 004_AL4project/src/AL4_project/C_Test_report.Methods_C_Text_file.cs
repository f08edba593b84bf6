// A repeat of Methods_C_Text_file, moved here from C_Test_report.cs: the build uses the compiler's generation in 002_AL4project/src/C_Text_file.cs.
// This file is left out of the build (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace AL4_project
{
  /// <summary>
  /// Performs the file input and output for C_Text_file with System.IO. Load and save report
  /// failures as false instead of throwing them.
  /// </summary>
  public class Methods_C_Text_file : AL4.Methods_AL4_object
  {
    public static int CNT_M_Load;
    public static int CNT_M_do_Load;
    public static int CNT_M_Save;
    public static int CNT_M_save_strings_LOCAL;
    public static int CNT_DESTRUCT;
    public static int CNT_CONSTRUCT;

    public C_Text_file THIS
      {
      get
        {
        return (C_Text_file) This_obj;
        }
      }
    public Methods_C_Text_file ( C_Text_file obj_this )
      {
        This_obj = obj_this;
      }

    public Methods_C_Text_file ()
      {
      }
    /// <summary>
    /// Loads using the object's own F_Encoding code.
    /// </summary>
    public virtual bool M_Load ( AL4.ArrayStr X_Lines )
      {
        CNT_M_Load++;
        bool Result = false;
        Result = THIS.Do.M_do_Load ( X_Lines, THIS.F_Encoding );
        return Result;
        }
    /// <summary>
    /// Returns false for an empty path, a missing file, or any exception. Lines are appended to
    /// X_Lines and never cleared here, so a failure part way through keeps the lines already read.
    /// </summary>
    public virtual bool M_do_Load ( AL4.ArrayStr X_Lines, byte X_Encoding )
      {
        CNT_M_do_Load++;
        if ( THIS.F_Path == "") return false;

        try
          {
            if ( !System.IO.File.Exists ( THIS.F_Path ) ) return false;
            StreamReader streamreader = null;
            System.Text.Encoding encoding = null;
            // Codes 0 to 6 select an encoding. Any other code leaves encoding null, and the reader
            // is then built without one.
            switch ( X_Encoding )
              {
                case 0: encoding = System.Text.Encoding.Default; break;
                case 1: encoding = System.Text.Encoding.ASCII; break;
                case 2: encoding = System.Text.Encoding.UTF8; break;
                case 3: encoding = System.Text.Encoding.Unicode; break;
                case 4: encoding = System.Text.Encoding.BigEndianUnicode; break;
                case 5: encoding = System.Text.Encoding.UTF7; break;
                case 6: encoding = System.Text.Encoding.UTF32; break;
              }
            if ( encoding == null ) streamreader = new StreamReader ( THIS.F_Path );
            else streamreader = new StreamReader ( THIS.F_Path, encoding );
            try
              {
                // ReadLine strips CR, LF or CRLF, so the stored lines carry no line ends.
                while ( !streamreader.EndOfStream )
                  {
                    string line = streamreader.ReadLine();
                    X_Lines.Add ( line );
                  }
               return true;
              }
            finally
              {
                // Closes the reader both after a full read and when reading throws.
                streamreader.Close();
              }
          }
        catch
          {
            return false;
          }
        }
    /// <summary>
    /// Passes the path to M_Stop_if_test before writing, then saves with F_Encoding.
    /// </summary>
    public virtual bool M_Save ( AL4.ArrayStr X_Lines )
      {
        CNT_M_Save++;
        bool Result = false;
        AL4_project.C_System_functions.M_Stop_if_test ( THIS.F_Path );
        Result = THIS.Do.M_save_strings_LOCAL ( X_Lines, THIS.F_Encoding );
        return Result;
        }
    /// <summary>
    /// Creates the parent folder when it is missing and returns false if it still does not exist.
    /// The second StreamWriter argument, false, makes it overwrite any existing file instead of
    /// appending.
    /// </summary>
    public virtual bool M_save_strings_LOCAL ( AL4.ArrayStr X_Lines, byte X_Encoding )
      {
        CNT_M_save_strings_LOCAL++;
        try
          {
            string directory = Path.GetDirectoryName ( THIS.F_Path );
            if ( !Directory.Exists ( directory ) ) Directory.CreateDirectory ( directory );
            if ( !Directory.Exists ( directory ) ) return false;
            System.Text.Encoding encoding = null;
            switch ( X_Encoding )
              {
                case 0: encoding = System.Text.Encoding.Default; break;
                case 1: encoding = System.Text.Encoding.ASCII; break;
                case 2: encoding = System.Text.Encoding.UTF8; break;
                case 3: encoding = System.Text.Encoding.Unicode; break;
                case 4: encoding = System.Text.Encoding.BigEndianUnicode; break;
                case 5: encoding = System.Text.Encoding.UTF7; break;
                case 6: encoding = System.Text.Encoding.UTF32; break;
              }
            StreamWriter streamwriter;
            if ( encoding == null ) streamwriter = new StreamWriter ( THIS.F_Path, false );
            else                    streamwriter = new StreamWriter ( THIS.F_Path, false, encoding );
            try
              {
                for ( int i = 0; i < X_Lines.Count; i++ )
                  {
                    string line = X_Lines[ i ];
                    // Unless the line end is LF alone, each CR inside a line that is not followed
                    // by LF gets an LF inserted after it; for example, "a\rb" becomes "a\r\nb".
                    // The scan starts at Length-2, so line[j+1] is always in range, and a CR that
                    // is the last character is left alone.
                    if ( THIS.F_Line_end != ((char) 10).ToString() )
                      {
                        for ( int j = line.Length - 2; j >= 0; j-- )
                          {
                            if ( line[ j ] == (char) 13 && line[ j + 1 ] != (char)10 ) line = line.Substring ( 0, j+1 ) + (char) 10 + line.Substring ( j+1 );
                          }
                      }
                    // Each line, the last one included, is followed by F_Line_end.
                    streamwriter.Write ( line + THIS.F_Line_end );
                  }
               return true;
              }
            finally
              {
                // Closes the writer, which flushes it, even when a write throws.
                streamwriter.Close();
              }
          }
        catch
          {
            return false;
          }
        }
    /// <summary>
    /// Counts the call, then runs base.DESTRUCT in finally.
    /// </summary>
    public override void DESTRUCT ( ) { CNT_DESTRUCT++;
      try
        {
        }
      finally
        {
        base.DESTRUCT();
        }
      }
    /// <summary>
    /// Counts the call and then runs base.CONSTRUCT.
    /// </summary>
    public override void CONSTRUCT ( ) { CNT_CONSTRUCT++;
      base.CONSTRUCT();
      }
    }
}
