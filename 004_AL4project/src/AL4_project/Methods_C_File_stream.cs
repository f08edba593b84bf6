/*
 * Maps the generic stream operations onto a BufferedStream in the shared
 * NATIVE_File_stream.All_streams table, indexed by the wrapped C_File_stream's F_Handle. Most
 * members first check that the handle is at least 1 and below the table's count, that its slot is
 * non-null, and usually that F_is_closed_stream is false; when a check fails they return 0 or
 * false or do nothing. Size, position and seeks use the native stream directly, while byte reads
 * and writes pass through temporary arrays and report exceptions to AL4_system.Any_exception.
 * M_Close only closes and flags the stream, whereas DESTRUCT also frees the slot and resets
 * F_Handle to 0.
 */
using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using AL4;
using static AL4.AL4_system;

namespace AL4_project {
public class Methods_C_File_stream : Methods_C_Stream {
/// <summary>
/// Call counters, one per method, each raised on entry. The new modifier hides the base counters of
/// the same names, so a call forwarded to a base method counts in both classes.
/// </summary>
public static new int CNT_DESTRUCT=0,
  CNT_M_destroy_file_stream=0,
  CNT_M_Size=0,
  CNT_M_Set_size=0,
  CNT_M_Position=0,
  CNT_M_Set_pos=0,
  CNT_M_Ended=0,
  CNT_M_Close=0,
  CNT_M_Closed=0,
  CNT_M_Load_bytes=0,
  CNT_M_Read_bytes=0,
  CNT_M_Save_bytes=0;
  public C_File_stream THIS{get{return ((C_File_stream)This_obj);}}
  public Methods_C_File_stream(C_File_stream obj_this) { This_obj=obj_this; }
  public Methods_C_File_stream() {}
  public override void DESTRUCT ()  { CNT_DESTRUCT++;

  // The finally block runs base.DESTRUCT even if releasing the file stream throws.
  try {
  ((C_File_stream)(This_obj)).Do.M_destroy_file_stream();
  } finally {
  base.DESTRUCT ();
  }
  } /* DESTRUCT */
  /// <summary>
  /// Closes the stream, then empties its table slot and sets F_Handle to 0. After that the handle
  /// checks in later calls fail and M_Ended reports true.
  /// </summary>
  public virtual void M_destroy_file_stream () { CNT_M_destroy_file_stream++;
    ((C_File_stream)(This_obj)).Do.M_Close();
    // With no valid handle or an empty slot there is nothing to release, and F_Handle is left
    // unchanged.
    if (((C_File_stream)(This_obj)).F_Handle < 1
      || !(((C_File_stream)(This_obj)).F_Handle < NATIVE_File_stream.All_streams.Count())
      || NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle] == null) {
      return;
    }
    if (! (((C_File_stream)(This_obj)).F_is_closed_stream)) {
        NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle].Close();
    }
    NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle] = (System.IO.BufferedStream)null;
    ((C_File_stream)(This_obj)).F_Handle = 0;
  } /* M_destroy_file_stream */
  public override Ref_obj M_Size () { CNT_M_Size++;
    var Result = 0.0;
    if (((C_File_stream)(This_obj)).F_Handle < 1
      || !(((C_File_stream)(This_obj)).F_Handle < NATIVE_File_stream.All_streams.Count())
      || NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle] == null
      || ((C_File_stream)(This_obj)).F_is_closed_stream) {
      Result = 0;
    } else {
      Result = NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle].Length;
    }
    return C_Long_int.M_To_long(Result);
  } /* M_Size */
  public virtual void M_Set_size (Ref_obj X_New_size) { CNT_M_Set_size++;
    if (((C_File_stream)(This_obj)).F_Handle < 1
      || !(((C_File_stream)(This_obj)).F_Handle < NATIVE_File_stream.All_streams.Count())
      || NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle] == null
      || ((C_File_stream)(This_obj)).F_is_closed_stream) {
      return;
    }
    // The file is cut or extended to the new size; the position is left where it is.
    NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle].SetLength((long)C_Long_int.M_To_real(X_New_size));
  } /* M_Set_size */
  public override Ref_obj M_Position () { CNT_M_Position++;
    var Result = 0.0;
    if (((C_File_stream)(This_obj)).F_Handle < 1
      || !(((C_File_stream)(This_obj)).F_Handle < NATIVE_File_stream.All_streams.Count())
      || NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle] == null
      || ((C_File_stream)(This_obj)).F_is_closed_stream) {
      Result = 0;
    } else {
      Result = NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle].Position;
    }
    return C_Long_int.M_To_long(Result);
  } /* M_Position */
  public override void M_Set_pos (Ref_obj  X_New, byte  X_Disp) { CNT_M_Set_pos++;
    if (((C_File_stream)(This_obj)).F_Handle < 1
      || !(((C_File_stream)(This_obj)).F_Handle < NATIVE_File_stream.All_streams.Count())
      || NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle] == null
      || ((C_File_stream)(This_obj)).F_is_closed_stream) {
      return;
    }
    var NS = NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle];
    // A position past the end is made part of the file by extending the file to it. Flush then
    // writes buffered data out before the seek.
    if (NS.Position > NS.Length) {
        NS.SetLength(NS.Position);
    }
    NS.Flush();
    {
      long NEW = (long) C_Long_int.M_To_real(X_New);
      var TMP_87 = X_Disp;
      // X_Disp 1 offsets from the current position and 2 from the end; any other value makes X_New
      // an absolute offset. Example: with Length 100 and position 40, X_New -10 with X_Disp 1
      // gives 30, and X_New 5 with X_Disp 2 gives 105, which is clamped to 100.
      if (TMP_87 == 1 /* CURRENT of C_Stream.Names_E_disp */) {
        NEW = ((long)((decimal)((long)(NEW) + NS.Position)));
      }
      if (TMP_87 == 2 /* ENDING */) {
        NEW = ((long)((decimal)(NS.Length + NEW)));
      }
      // Clamping to 0..Length keeps every seek inside the file. Unlike the base method, this
      // override does not empty F_line_buf.
      if (NEW < (long)(0)) {
        NEW = 0;
      }
      if (NEW >= NS.Length) {
        NEW = NS.Length;
      }
      NS.Seek(NEW,System.IO.SeekOrigin.Begin);
    }
  } /* M_Set_pos */
  /// <summary>
  /// A destroyed stream (F_Handle 0) or a closed one counts as ended. Otherwise the base compares
  /// position with size and checks the line buffer.
  /// </summary>
  public override bool M_Ended () { CNT_M_Ended++;
    var Result = false;
    /* Trace M_Ended */
    Result = ((C_File_stream)(This_obj)).F_Handle == 0 || ((C_File_stream)(This_obj)).Do.M_Closed() || base.M_Ended();
    /* No trace M_Ended */;
    return Result;
  } /* M_Ended */
  /// <summary>
  /// F_is_closed_stream is set only after the native Close returns, and with an invalid handle it
  /// stays unchanged.
  /// </summary>
  public override void M_Close () { CNT_M_Close++;
    if (((C_File_stream)(This_obj)).F_Handle < 1
      || !(((C_File_stream)(This_obj)).F_Handle < NATIVE_File_stream.All_streams.Count())
      || NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle] == null
      || ((C_File_stream)(This_obj)).F_is_closed_stream) {
      return;
    }
    NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle].Close();
    ((C_File_stream)(This_obj)).F_is_closed_stream = (true);
  } /* M_Close */
  public override bool M_Closed () { CNT_M_Closed++;
    var Result = false;
    Result = base.M_Closed() || C_Long_int.M_To_real(((C_File_stream)(This_obj)).Do.M_Position()) < 0;
    return Result;
  } /* M_Closed */
  public override bool M_Load_bytes (AL4.ArrayByte  X_Dest, int  X_Count) { CNT_M_Load_bytes++;
    var Result = false;
    int IDX = 0;
    int READ = 0;
    // A zero count, no handle, F_Mode equal to 1 or a closed stream reads nothing and returns
    // false.
    if (X_Count == 0 || ((C_File_stream)(This_obj)).F_Handle == 0 || ((C_File_stream)(This_obj)).F_Mode == 1 || ((C_File_stream)(This_obj)).Do.M_Closed()) {
      return Result;
    }
    C_System_functions.M_Allocate_bytes (X_Dest, X_Count);
    READ = ((C_File_stream)(This_obj)).Do.M_Read_bytes (new AL4.FixAByte((X_Dest),0,X_Dest.Count-1));
    // After a short read, elements are removed from the end down to index
    // C_File_stream.M_minimum_index(READ). The result is true when any byte arrived.
    if (READ < X_Dest.Count) {
      {int FOR_INDEX=X_Dest.Count-1,FOR_N=C_File_stream.M_minimum_index (READ)- 1;for (IDX=FOR_INDEX;IDX>FOR_N;IDX--) {
        if (--global_activity_counter<0) { check_long_operation(); }
        X_Dest.Delete(IDX);
      }}
    }
    Result = READ > 0;
    return Result;
  } /* M_Load_bytes */
  public override int M_Read_bytes (AL4.ArrayByte  X_Dest) { CNT_M_Read_bytes++;
    var Result = 0;
    if (((C_File_stream)(This_obj)).F_Handle < 1 || !(((C_File_stream)(This_obj)).F_Handle < NATIVE_File_stream.All_streams.Count())
      || ((C_File_stream)(This_obj)).F_is_closed_stream || NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle] == null) {
      return 0;
    }
    var NS = NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle];
    if (!NS.CanRead) {
      return 0;
    }
    /* Trace M_Read_bytes */
    try {
    // Every element of X_Dest is overwritten from the temporary array, including those past the
    // Result bytes actually read.
    var TST1 = new byte[X_Dest.Count];
    Result = NS.Read(TST1,0,X_Dest.Count);
    {int FOR_INDEX=0;int FOR_N=X_Dest.Count-1;for (var IDX=FOR_INDEX;IDX<=FOR_N;IDX++) {
      if (--global_activity_counter<0) { check_long_operation(); }
      X_Dest[IDX] = TST1[IDX];
    }}
    } catch(Exception Ev) {
        AL4.AL4_system.Any_exception(Ev);
    }
    /* No trace M_Read_bytes */;
    return Result;
  } /* M_Read_bytes */
  public override int M_Save_bytes (AL4.ArrayByte  X_Source) { CNT_M_Save_bytes++;
    var Result = 0;
    if (((C_File_stream)(This_obj)).F_Handle < 1 || !(((C_File_stream)(This_obj)).F_Handle < NATIVE_File_stream.All_streams.Count())
      || ((C_File_stream)(This_obj)).F_is_closed_stream || NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle] == null) {
      return 0;
    }
    var NS = NATIVE_File_stream.All_streams[((C_File_stream)(This_obj)).F_Handle];
    /* Trace M_Save_bytes */
    try{
    var C0 = NS.Position;
    NS.Write(((AL4.FixAByte)(X_Source)).BaseList.BaseList.ToArray(), ((AL4.FixAByte)(X_Source)).Starting, ((AL4.FixAByte)(X_Source)).Count);
    // The byte count is how far the position advanced over Write. X_Source must be an
    // AL4.FixAByte; its Count bytes, starting at its Starting offset in the underlying list, are
    // written.
    Result = (int)(NS.Position - C0);
    } catch(Exception Ev) {
        AL4.AL4_system.Any_exception(Ev);
    }
    /* No trace M_Save_bytes */;
    return Result;
  } /* M_Save_bytes */
} /* Methods_C_File_stream */


} // AL4_project
