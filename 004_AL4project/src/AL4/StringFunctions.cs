/*
 * Small path and string helpers, plus a routine that turns a .NET string into multibyte bytes
 * through the Windows WideCharToMultiByte API and appends them to an AL4 byte array.
 */
using System;
using System.Runtime.InteropServices;

namespace AL4
  {
  public class StringFunctions
    {

    /// <summary>
    /// Native declaration; the output buffer is marshalled back as a byte array, so passing null
    /// asks only for the size.
    /// </summary>
    [DllImport ( "kernel32.dll", EntryPoint = "WideCharToMultiByte" )]
    static extern int WideCharToMultiByte ( uint CodePage, uint dwFlags, [MarshalAs ( UnmanagedType.LPWStr )] string lpWideCharStr, int cchWideChar, [MarshalAs ( UnmanagedType.LPArray ), Out] byte[] lpMultiByteStr, int cbMultiByte, IntPtr lpDefaultChar, IntPtr lpUsedDefaultChar );
    /// <summary>
    /// Returns S unchanged when it already ends with trailing, so ("a\", "\") gives "a\" rather
    /// than "a\\".
    /// </summary>
    public static string Add_trailing ( string S, string trailing )
      {
      if ( Ending ( S, trailing ) ) return S;
      return S + trailing;
      }
    public static string Trailing_slash ( string P )
      {
      return Add_trailing ( P, @"\" );
      }
    public static bool Ending ( string S, string ending )
      {
      // The length test runs first so Substring never gets a negative start; an empty ending
      // always matches.
      return S.Length-ending.Length >= 0 && S.Substring ( S.Length-ending.Length, ending.Length ) == ending;
      }
    public static string TrimL ( string S )
      {
      // An empty array makes TrimStart remove leading whitespace.
      return S.TrimStart ( new char[0] );
      }
    public static void Do_unicode16_to_ansi ( string U, AL4.ArrayByte A )
      {
	    // A null buffer with size 0 only asks for the needed byte count; 0 means nothing is added
	    // to A.
	    int size = WideCharToMultiByte ( 0, 624, U, -1, null, 0, System.IntPtr.Zero, System.IntPtr.Zero );
	    if ( size == 0 ) return;
      // allocate the needed amount of bytes
      ((DynAByte) A).BaseList.Capacity = ((DynAByte) A).BaseList.Count + size;
      // The capacity step above requires A to be a DynAByte; the second call fills Dest, whose
      // bytes are appended in order.
      byte[] Dest = new byte[ size ];
      WideCharToMultiByte ( 0, 624, U, -1, Dest, Dest.Length, System.IntPtr.Zero, System.IntPtr.Zero );
      for ( int i = 0; i < Dest.Length; i++ ) A.Add ( Dest[ i ] );
      }
    }

  }
