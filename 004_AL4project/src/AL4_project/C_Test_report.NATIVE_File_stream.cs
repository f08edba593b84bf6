// A repeat of NATIVE_File_stream, moved here from C_Test_report.cs: the build uses the runtime's copy in 002_AL4project/src/AL4/NATIVE_File_stream.cs.
// This file is left out of the build (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace AL4_project
{
  public class NATIVE_File_stream
    {
    public static List<System.IO.BufferedStream> All_streams = new List<System.IO.BufferedStream>();
    public const int BufferSize = 16384;
    }
}
