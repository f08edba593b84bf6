/*
 * Wraps a C_File_path object for the AL4 object framework, counting each CONSTRUCT and DESTRUCT
 * call in static counters before handing off to the base class, and declares the shell32
 * SHFileOperation interop. Noneclass_C_Date_time is a date-time wrapper whose Erase does nothing.
 */
using System;
using AL4;
namespace AL4_project {
public class Noneclass_C_Date_time : Methods_C_Date_time{
  public Noneclass_C_Date_time(C_Date_time obj_this):base(obj_this){}
  public override void Erase(){}
}

public class Methods_C_File_path : Methods_AL4_object
{
  public static int CNT_DESTRUCT;
  public static int CNT_CONSTRUCT;
  /// <summary>
  /// Casts the stored object, so it throws InvalidCastException if This_obj holds another type.
  /// </summary>
  public C_File_path THIS {get{return (C_File_path)This_obj;}}
  public Methods_C_File_path(C_File_path obj_this){This_obj = obj_this;}
  public Methods_C_File_path(){}
  public override void DESTRUCT()
  {
    CNT_DESTRUCT++;
    try{}
    finally
    {
      // The base teardown sits in finally, so it runs even if the try block is later given a body
      // that throws.
      base.DESTRUCT();
    }
  }
  public override void CONSTRUCT()
  {
    CNT_CONSTRUCT++;
    base.CONSTRUCT();
  }
  // Shell file operation (shell32, Windows only), used by C_File_path.M_recycle
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  public struct SHFILEOPSTRUCT
  {
    public IntPtr hwnd;
    public int wFunc;
    public string pFrom;
    public string pTo;
    /// <summary>
    /// Declared short to match the 16-bit native flags field in the sequential layout.
    /// </summary>
    public short fFlags;
    public bool fAnyOperationsAborted;
    public IntPtr hNameMappings;
    public string lpszProgressTitle;
  }
  /// <summary>
  /// A nonzero return signals failure.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("shell32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  public static extern int SHFileOperation(ref SHFILEOPSTRUCT FileOp);
}
}
