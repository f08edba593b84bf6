/*
 * Keeps a shared list of buffered streams and a fixed 16384-byte buffer size.
 */
using System.Collections.Generic;
using System.IO;

namespace AL4
{
    public class NATIVE_File_stream
    {
        public static List<BufferedStream> All_streams = new List<BufferedStream>();
        public const int BufferSize = 16384;
    }
}
