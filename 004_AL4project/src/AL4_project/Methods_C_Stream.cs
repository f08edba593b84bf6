/*
 * Provides the default behaviour of every stream and a text layer built on its byte operations.
 * The byte primitives here are placeholders: infinite size, NaN position, and reads and writes of
 * zero bytes. Subclasses supply the real M_Size, M_Position, M_Set_pos, M_Load_bytes,
 * M_Read_bytes, M_Save_bytes and M_Close. On top of these, the class detects a text encoding from
 * the first bytes, decodes strings and lines in that encoding, and encodes strings, lines and byte
 * order marks for writing. F_line_buf holds UTF-8 text read ahead by M_Get_line; the base
 * M_Set_pos and a switch to another encoding empty it, and M_Ended waits until it is drained.
 */
using System;
using System.Linq;
using System.Diagnostics;
using lt = AL4.LTYPES_global;
using static AL4.AL4_system;

namespace AL4_project {
public class Methods_C_Stream : AL4.Methods_AL4_object {
/// <summary>
/// Call counters, each raised on entry to its method.
/// </summary>
public static int CNT_M_Size=0,
  CNT_M_Position=0,
  CNT_M_Set_pos=0,
  CNT_M_Ended=0,
  CNT_M_ended_wo_line_buf=0,
  CNT_M_Close=0,
  CNT_M_Closed=0,
  CNT_M_Load_bytes=0,
  CNT_M_Read_bytes=0,
  CNT_M_Save_bytes=0,
  CNT_M_Copy_stream=0,
  CNT_M_Copy_part_of_stream=0,
  CNT_M_Set_encoding=0,
  CNT_M_Detect_encoding=0,
  CNT_M_auto_detect_encoding=0,
  CNT_M_Get_string=0,
  CNT_M_get_string_LOCAL=0,
  CNT_M_append_buffer_utf8=0,
  CNT_M_Get_line=0,
  CNT_M_Write_string=0,
  CNT_M_Write_line=0,
  CNT_M_Write_bom=0,
  CNT_DESTRUCT=0,
  CNT_CONSTRUCT=0;
  public C_Stream THIS{get{return ((C_Stream)This_obj);}}
  public Methods_C_Stream(C_Stream obj_this) { This_obj=obj_this; }
  public Methods_C_Stream() {}
  /// <summary>
  /// An infinite size paired with the NaN position below keeps the base M_Ended false, since any
  /// comparison with NaN is false.
  /// </summary>
  public virtual double M_Size () { CNT_M_Size++;
    double Result = 0.0;
    Result = Double.PositiveInfinity;
    return Result;
  } /* M_Size */
  public virtual double M_Position () { CNT_M_Position++;
    /* Trace M_Position */
    double Result = 0.0;
    Result = Double.NaN;
    /* No trace M_Position */;
    return Result;
  } /* M_Position */
  /// <summary>
  /// Discards read-ahead text, which no longer matches the stream position once it moves.
  /// </summary>
  public virtual void M_Set_pos (double X_New /* lt.Tdouble */, byte X_Disp /* lt.Tbyte */) { CNT_M_Set_pos++;
    ((C_Stream)(This_obj)).F_line_buf = (""/* C_String_functions.S_Empty_line */);
  } /* M_Set_pos */
  public virtual bool M_Ended () { CNT_M_Ended++;
    var Result = false;
    // End means the position has reached the size and no buffered line text is left.
    // M_ended_wo_line_buf drops the second condition for readers that refill F_line_buf
    // themselves.
    Result = ((C_Stream)(This_obj)).Do.M_Position() >= ((C_Stream)(This_obj)).Do.M_Size() && ((C_Stream)(This_obj)).F_line_buf.Equals(""/* C_String_functions.S_Empty_line */);
    return Result;
  } /* M_Ended */
  public virtual bool M_ended_wo_line_buf () { CNT_M_ended_wo_line_buf++;
    var Result = false;
    Result = ((C_Stream)(This_obj)).Do.M_Position() >= ((C_Stream)(This_obj)).Do.M_Size();
    return Result;
  } /* M_ended_wo_line_buf */
  public virtual void M_Close () { CNT_M_Close++;
    ((C_Stream)(This_obj)).F_is_closed_stream = (true);
  } /* M_Close */
  public virtual bool M_Closed () { CNT_M_Closed++;
    var Result = false;
    /* Trace M_Closed */
    Result = ((C_Stream)(This_obj)).F_is_closed_stream;
    /* No trace M_Closed */;
    return Result;
  } /* M_Closed */
  public virtual bool M_Load_bytes (AL4.ArrayByte  X_Dest /* lt.Tbyte[] */, int  X_Count /* lt.Tint */) { CNT_M_Load_bytes++;
    var Result = false;
    return Result;
  } /* M_Load_bytes */
  public virtual int M_Read_bytes (AL4.ArrayByte  X_Dest /* lt.Tbyte[] */) { CNT_M_Read_bytes++;
    var Result = 0;
    return Result;
  } /* M_Read_bytes */
  public virtual int M_Save_bytes (AL4.ArrayByte  X_Source /* lt.Tbyte[] */) { CNT_M_Save_bytes++;
    var Result = 0;
    return Result;
  } /* M_Save_bytes */
  /// <summary>
  /// Copies everything from the source's current position to its end by passing the remaining
  /// length to M_Copy_part_of_stream.
  /// </summary>
  public virtual void M_Copy_stream (AL4.Ref_obj  X_Source /* Ref_C_Stream */) { CNT_M_Copy_stream++;
    ((C_Stream)(This_obj)).Do.M_Copy_part_of_stream (X_Source, ((C_Stream)(((C_Stream)(X_Source.Obj)))).Do.M_Size() - ((C_Stream)(((C_Stream)(X_Source.Obj)))).Do.M_Position());
  } /* M_Copy_stream */
  //! Part of stream X_Source is copied to this stream.
  //! Copied part of X_Source starts from source's current position.
  //! Number of copied bytes equals the lesser of X_Len and the rest of the source.
  public virtual void M_Copy_part_of_stream (AL4.Ref_obj  X_Source /* Ref_C_Stream */, double  X_Len /* lt.real */) { CNT_M_Copy_part_of_stream++;
    lt.Tint BUF_SIZE = 0;
    AL4.DynAByte BUF = new AL4.DynAByte();
    double COPIED = 0.0;
    lt.Tint TO_COPY = 0;
    lt.Tint I = 0;
    lt.Tint NUMBER = 0;
    lt.Tint N_READ = 0;
    AL4.FixAByte SM0 = new AL4.FixAByte(0),
      SM1 = new AL4.FixAByte(0);
    try {
    // A NaN length, or one below 1, copies nothing.
    if (C_Mathematics.M_Is_NAN (X_Len) || X_Len < 1) {
      return;
    }
    /* Trace M_Copy_part_of_stream */
    BUF_SIZE = 65536;
    if (BUF_SIZE > X_Len) {
        BUF_SIZE = AL4.AL4_system.RealAsInt((X_Len));
    }
    BUF.Clear();
    C_System_functions.M_Allocate_bytes (BUF, BUF_SIZE);
    // COPIED holds the source position at which copying stops: the start plus X_Len, capped at the
    // source size.
    COPIED = (((C_Stream)(X_Source.Obj)).Do.M_Position() + X_Len);
    if (COPIED > ((C_Stream)(((C_Stream)(X_Source.Obj)))).Do.M_Size()) {
        COPIED = ((C_Stream)(((C_Stream)(X_Source.Obj)))).Do.M_Size();
    }
    // NUMBER is (X_Len + BUF_SIZE - 1) / BUF_SIZE converted by RealAsInt. The loop allows NUMBER +
    // 1 passes and stops earlier once the source reports ended.
    NUMBER = (AL4.AL4_system.RealAsInt(AL4.AL4_system.Safe_div(X_Len + BUF_SIZE - 1, BUF_SIZE)));
    {lt.Tint FOR_INDEX=0,FOR_N=NUMBER;for (I=FOR_INDEX;I<=FOR_N;I++) {
        if (--global_activity_counter<0) { check_long_operation(); }
      if (((C_Stream)(X_Source.Obj)).Do.M_Ended()) {
        return;
      }
      /* Trace loop */
      TO_COPY = BUF_SIZE;
      // The last chunk shrinks to what remains before COPIED: with the source at 100 and COPIED at
      // 150, TO_COPY becomes 50.
      if (((C_Stream)(X_Source.Obj)).Do.M_Position() + TO_COPY > COPIED) {
          TO_COPY = AL4.AL4_system.RealAsInt((COPIED - ((C_Stream)(((C_Stream)(X_Source.Obj)))).Do.M_Position()));
      }
      SM0.Dispose();
      SM0 = new AL4.FixAByte((BUF),0,TO_COPY-1);
      // Only the N_READ bytes actually read are written, through a slice of BUF covering indices
      // 0..N_READ-1.
      N_READ = ((C_Stream)(((C_Stream)(X_Source.Obj)))).Do.M_Read_bytes (SM0);
      SM1.Dispose();
      SM1 = new AL4.FixAByte((BUF),0,N_READ-1);
      ((C_Stream)(This_obj)).Do.M_Save_bytes (SM1);
      /* No trace loop */
    }}
    /* No trace M_Copy_part_of_stream */;
    }
    finally {
      // The buffer and both slices are cleared on every exit, including the early returns.
      BUF.Clear();
      SM0.Clear();
      SM1.Clear();
    }
  } /* M_Copy_part_of_stream */
  /// <summary>
  /// F_line_buf is only filled by the UTF-8 branch of M_Get_line, so setting any other encoding
  /// discards it, while choosing UTF-8 keeps it.
  /// </summary>
  public virtual void M_Set_encoding (lt.Tbyte X_Value) { CNT_M_Set_encoding++;
    if (X_Value != C_String_functions.Encoding_utf8) {
      ((C_Stream)(This_obj)).F_line_buf = (""/* C_String_functions.S_Empty_line */);
    }
    ((C_Stream)(This_obj)).F_Encoding = X_Value;
  } /* M_Set_encoding */
  public virtual void M_Detect_encoding () { CNT_M_Detect_encoding++;
    ((C_Stream)(This_obj)).Do.M_auto_detect_encoding();
  } /* M_Detect_encoding */
  /// <summary>
  /// Reads up to four bytes and sets F_Encoding from a byte order mark when one matches; without a
  /// mark it guesses from where zero bytes fall. When M_Load_bytes returns false, F_Encoding is
  /// left as it is.
  /// </summary>
  public virtual void M_auto_detect_encoding () { CNT_M_auto_detect_encoding++;
    AL4.DynAByte BOM = new AL4.DynAByte();
    try {
    BOM.Clear();
    if (!((C_Stream)(This_obj)).Do.M_Load_bytes (BOM,4)) {
      return;
    }
    switch (unchecked((lt.Tint)(BOM[0]))) {
      case 0:
      {
        if (BOM[1] == 0 && BOM[2] == 254 && BOM[3] == 255) {
          ((C_Stream)(This_obj)).F_Encoding = (C_String_functions.Encoding_utf32_big);
        }
        break;
      }
      case 43:
      {
        if (BOM[1] == 47 && BOM[2] == 118 &&
          ArrayContains(new lt.Tint[]{56,57,43,47}, (lt.Tint)(BOM[3]))) {
          ((C_Stream)(This_obj)).F_Encoding = (C_String_functions.Encoding_utf7);
        }
        break;
      }
      case 239:
      {
        // After a UTF-8 or UTF-16 mark the position is set just past the mark, since these marks
        // are shorter than the four bytes read. The four-byte UTF-32 and UTF-7 marks need no seek,
        // because all four bytes have already been consumed.
        if (BOM[1] == 187 && BOM[2] == 191) {
          ((C_Stream)(This_obj)).F_Encoding = (C_String_functions.Encoding_utf8);
          ((C_Stream)(This_obj)).Do.M_Set_pos (3, 0);
        }
        break;
      }
      case 254:
      {
        if (BOM[1] == 255) {
          ((C_Stream)(This_obj)).F_Encoding = (C_String_functions.Encoding_utf16_big);
          ((C_Stream)(This_obj)).Do.M_Set_pos (2, 0);
        }
        break;
      }
      case 255:
      {
        // The UTF-32 little-endian test comes first because its mark begins with the UTF-16
        // little-endian one. UTF-16 is chosen only when F_Encoding is still 0 after that test.
        if (BOM[1] == 254 && BOM[2] == 0 && BOM[3] == 0) {
          ((C_Stream)(This_obj)).F_Encoding = (C_String_functions.Encoding_utf32);
        }
        if (((C_Stream)(This_obj)).F_Encoding == 0 && BOM[1] == 254) {
          ((C_Stream)(This_obj)).F_Encoding = (C_String_functions.Encoding_utf16);
          ((C_Stream)(This_obj)).Do.M_Set_pos (2, 0);
        }
        break;
      }
    }
    // Without a mark, the layout of zero bytes decides, and the position is reset to 0 because no
    // mark was consumed. Example: for bytes 65, 0, 66, 0, the first byte is at or above 32, so
    // ascii is set; byte 1 is then 0 without bytes 1 to 3 all being zero, which selects UTF-16. A
    // first byte between 1 and 31 matches nothing, and F_Encoding stays 0.
    if (((C_Stream)(This_obj)).F_Encoding == 0) {
      if ((lt.Tbyte)(BOM[0]) >= 32) {
        ((C_Stream)(This_obj)).F_Encoding = (C_String_functions.Encoding_ascii);
        if ((lt.Tbyte)(BOM[1]) == 0 && (lt.Tbyte)(BOM[2]) == 0
          && (lt.Tbyte)(BOM[3]) == 0 && BOM.Count == 4) {
          ((C_Stream)(This_obj)).F_Encoding = (C_String_functions.Encoding_utf32);
        }
        if (((C_Stream)(This_obj)).F_Encoding != C_String_functions.Encoding_utf32
          && (lt.Tbyte)(BOM[1]) == 0 && BOM.Count >= 2) {
          ((C_Stream)(This_obj)).F_Encoding = (C_String_functions.Encoding_utf16);
        }
      }
      // Two leading zeros with four bytes read mean UTF-32 big-endian. A single leading zero
      // followed by a non-zero byte means UTF-16 big-endian.
      if ((lt.Tbyte)(BOM[0]) == 0 && (lt.Tbyte)(BOM[1]) == 0 && BOM.Count == 4) {
        ((C_Stream)(This_obj)).F_Encoding = (C_String_functions.Encoding_utf32_big);
      }
      if (((C_Stream)(This_obj)).F_Encoding == 0 && (lt.Tbyte)(BOM[0]) == 0 && (lt.Tbyte)(BOM[1]) != 0) {
        ((C_Stream)(This_obj)).F_Encoding = (C_String_functions.Encoding_utf16_big);
      }
      ((C_Stream)(This_obj)).Do.M_Set_pos (0, 0);
    }
    if (((C_Stream)(This_obj)).F_Encoding == 0) {
      ((C_Stream)(This_obj)).Do.M_Set_pos (0, 0);
    }
    }
    finally {
      BOM.Clear();
    }
  } /* M_auto_detect_encoding */
  //! X_Len is the number of characters. A UTF16 character consists of two bytes.
  public virtual string M_Get_string (int  X_Len /* lt.Tint */) { CNT_M_Get_string++;
    var Result = "";
    // Encoding detection runs only on a fresh read, with the position at 0 and F_Encoding still 0.
    if (C_Mathematics.M_Almost_eq (((C_Stream)(This_obj)).Do.M_Position(), 0) && ((C_Stream)(This_obj)).F_Encoding == 0) {
      ((C_Stream)(This_obj)).Do.M_auto_detect_encoding();
    }
    Result = ((C_Stream)(This_obj)).Do.M_get_string_LOCAL (X_Len);
    return Result;
  } /* M_Get_string */
  //! X_Len is the number of characters.
  //! A UTF16 character consists of two bytes.
  public virtual string M_get_string_LOCAL (int  X_Len /* lt.Tint */) { CNT_M_get_string_LOCAL++;
    var Result = "";
    AL4.DynAByte BUFFER1 = new AL4.DynAByte();
    lt.Tint I = 0;
    try {
        // This test ignores F_line_buf, which callers such as M_Get_line manage themselves.
        if (((C_Stream)(This_obj)).Do.M_ended_wo_line_buf() ) {
          return Result;
        }
      BUFFER1.Clear();
      /* Trace M_get_string_LOCAL */
      {/*SWITCH*/
        // An F_Encoding that matches no branch returns an empty string.
        var SWITCH_91 = ((C_Stream)(This_obj)).F_Encoding;
        /*CASE*/
        if (SWITCH_91 == C_String_functions.Encoding_ascii
        || SWITCH_91 == C_String_functions.Encoding_default) {
          ((C_Stream)(This_obj)).Do.M_Load_bytes (BUFFER1, X_Len);
          // Single-byte encodings read exactly X_Len bytes.
          Result = C_String_functions.M_Bytes_to_ascii (new AL4.FixAByte((BUFFER1),0,BUFFER1.Count-1));
        }
        /*CASE*/
        else if (SWITCH_91 == C_String_functions.Encoding_utf7
        || SWITCH_91 == C_String_functions.Encoding_utf8) {
          BUFFER1.Clear();
          ((C_Stream)(This_obj)).Do.M_Load_bytes (BUFFER1, X_Len);
          ((C_Stream)(This_obj)).Do.M_append_buffer_utf8 (BUFFER1);
          // M_append_buffer_utf8 has already completed any multi-byte sequence cut off by the byte
          // count, so the last character is not split.
          if (((C_Stream)(This_obj)).F_Encoding == C_String_functions.Encoding_utf8) {
            Result += C_String_functions.M_Bytes_to_utf8 (new AL4.FixAByte((BUFFER1),0,BUFFER1.Count-1));
          }
          else {
            Result += C_String_functions.M_Bytes_to_utf7 (new AL4.FixAByte((BUFFER1),0,BUFFER1.Count-1));
          }
          // X_Len bytes can decode to fewer than X_Len characters, so reading goes on one byte,
          // plus its continuation bytes, at a time. Example: X_Len 4 over the bytes 195, 169, 97,
          // 98, 99 first decodes three characters from four bytes, and one more byte completes the
          // string.
          if (Result.Length >= X_Len || ((C_Stream)(This_obj)).Do.M_ended_wo_line_buf() ) {
            return Result;
          }
          {lt.Tint FOR_INDEX=1,FOR_N=X_Len;for (I=FOR_INDEX;I<=FOR_N;I++) {
            if (--global_activity_counter<0) { check_long_operation(); }
            /* Trace loop */
            BUFFER1.Clear();
            ((C_Stream)(This_obj)).Do.M_Load_bytes (BUFFER1, 1);
            ((C_Stream)(This_obj)).Do.M_append_buffer_utf8 (BUFFER1);
            if (((C_Stream)(This_obj)).F_Encoding == C_String_functions.Encoding_utf8) {
              Result += C_String_functions.M_Bytes_to_utf8 (new AL4.FixAByte((BUFFER1),0,BUFFER1.Count-1));
            }
            else {
              Result += C_String_functions.M_Bytes_to_utf7 (new AL4.FixAByte((BUFFER1),0,BUFFER1.Count-1));
            }
            if (Result.Length >= X_Len || ((C_Stream)(This_obj)).Do.M_ended_wo_line_buf()) {
              return Result;
            }
            /* No trace loop */
          }}
        }
        /*CASE*/
        else if (SWITCH_91 == C_String_functions.Encoding_utf16
        || SWITCH_91 == C_String_functions.Encoding_utf16_big) {
          ((C_Stream)(This_obj)).Do.M_Load_bytes (BUFFER1, X_Len * 2);
          // UTF-16 reads two bytes per character and UTF-32 below reads four, so X_Len characters
          // need X_Len * 2 or X_Len * 4 bytes.
          if (((C_Stream)(This_obj)).F_Encoding == C_String_functions.Encoding_utf16) {
            Result = C_String_functions.M_Bytes_to_utf16 (new AL4.FixAByte((BUFFER1),0,BUFFER1.Count-1));
          }
          else {
            Result = C_String_functions.M_Bytes_to_utf16_big (new AL4.FixAByte((BUFFER1),0,BUFFER1.Count-1));
          }
        }
        /*CASE*/
        else if (SWITCH_91 == C_String_functions.Encoding_utf32
        || SWITCH_91 == C_String_functions.Encoding_utf32_big) {
          ((C_Stream)(This_obj)).Do.M_Load_bytes (BUFFER1, X_Len * 4);
          if (((C_Stream)(This_obj)).F_Encoding == C_String_functions.Encoding_utf32) {
            Result = C_String_functions.M_Bytes_to_utf32 (new AL4.FixAByte((BUFFER1),0,BUFFER1.Count-1));
          }
          else {
            Result = C_String_functions.M_Bytes_to_utf32_big (new AL4.FixAByte((BUFFER1),0,BUFFER1.Count-1));
          }
        }
      }
      /* No trace M_get_string_LOCAL */;
      return Result;
    }
    catch(OutOfMemoryException ExceptionVariable) {
      Any_exception(ExceptionVariable);
      // An out-of-memory failure is reported. It is rethrown while Recursion_counter is above 1,
      // as inside nested M_Get_line calls, and otherwise yields an empty string.
      if (Recursion_counter > 1) { throw; }
      return "";
    }
    finally {
      BUFFER1.Clear();
    }
  } /* M_get_string_LOCAL */
  //! Reads the continuation bytes of a UTF-8 sequence whose lead byte ends X_Buffer.
  public virtual void M_append_buffer_utf8 (AL4.ArrayByte  X_Buffer /* lt.Tbyte[] */) { CNT_M_append_buffer_utf8++;
    lt.Tint TST = 0;
    lt.Tint I = 0;
    AL4.FixAByte SM0 = new AL4.FixAByte(0);
    try {
    try {
      // TST starts as the last byte. For a continuation byte (10xxxxxx), Utf8_pending_lead
      // substitutes the shifted lead byte, and a byte with bit 7 clear needs nothing more.
      TST = (lt.Tint)(X_Buffer[X_Buffer.Count-1]);
      if ((TST & 192) == 128) {
        TST = Utf8_pending_lead (X_Buffer);
      }
      if ((TST & 128) == 0) {
        return;
      }
      {lt.Tint FOR_INDEX=2,FOR_N=7;for (I=FOR_INDEX;I<=FOR_N;I++) {
        if (--global_activity_counter<0) { check_long_operation(); }
        // Each time bit 6 of TST is set, TST is shifted and one more continuation byte is read
        // into a new last element of X_Buffer, up to six bytes in all. Example: lead 226 passes
        // the test, shifts to 452 and reads one byte; 452 passes, shifts to 904 and reads a
        // second; 904 fails, so the sequence ends at three bytes.
        if (((C_Stream)(This_obj)).Do.M_ended_wo_line_buf() || (TST & 64) == 0) {
          return;
        }
        TST = ShiftLeft(TST,1);
        X_Buffer.Add(0);
        SM0.Dispose();
        SM0 = new AL4.FixAByte(X_Buffer,X_Buffer.Count - 1,X_Buffer.Count-1);
        ((C_Stream)(This_obj)).Do.M_Read_bytes (SM0);
      }}
      return;
    }
    catch(OutOfMemoryException ExceptionVariable) {
      Any_exception(ExceptionVariable);
      if (Recursion_counter > 1) { throw; }
      return;
    }
    }
    finally {
      SM0.Clear();
    }
  } /* M_append_buffer_utf8 */
  //! Returns the lead byte of the sequence ending X_Buffer, shifted past the continuation bytes already present, or 0.
  private lt.Tint Utf8_pending_lead (AL4.ArrayByte  X_Buffer) {
    // Steps back over up to three trailing continuation bytes, never past index 0, to reach the
    // lead. Example: a buffer ending 226, 130 finds lead 226 one step back and returns 452, so the
    // caller reads just the one missing byte. A non-lead byte there gives 0, which ends the
    // caller's work.
    lt.Tint J = X_Buffer.Count - 1;
    while (J > 0 && J >= X_Buffer.Count - 3 && ((lt.Tint)(X_Buffer[J]) & 192) == 128) {
      J--;
    }
    lt.Tint LEAD = (lt.Tint)(X_Buffer[J]);
    if ((LEAD & 192) != 192) {
      return 0;
    }
    return ShiftLeft(LEAD, X_Buffer.Count - 1 - J);
  }
  public virtual string M_Get_line () { CNT_M_Get_line++;
    // Each call raises Recursion_counter and the finally block lowers it again; more than 128
    // active levels throws TooDeepRecursionException.
    if (Recursion_counter > 128) {
      throw new AL4.TooDeepRecursionException();
    }
    Recursion_counter++;
    var Result = "";
    lt.Tint CNT = 0;
    lt.Tint POS = 0;
    string S_next_string = "";
    lt.Tdouble POSBEF = 0.0;
    try {
    if (C_Mathematics.M_Almost_eq (((C_Stream)(This_obj)).Do.M_Position(), 0) && ((C_Stream)(This_obj)).F_Encoding == 0) {
      ((C_Stream)(This_obj)).Do.M_Detect_encoding();
    }
    /* Trace M_Get_line */
    if (((C_Stream)(This_obj)).F_Encoding == C_String_functions.Encoding_utf8) {
      {lt.Tint FOR_INDEX=1,FOR_N=4096;for (CNT=FOR_INDEX;CNT<=FOR_N;CNT++) {
        if (--global_activity_counter<0) { check_long_operation(); }
        if (((C_Stream)(This_obj)).Do.M_Ended()) {
          break;
        }
        // F_line_buf is refilled in chunks of F_size_line_buf characters until it holds a CR or
        // LF, the source is exhausted, the buffer reaches 4096 characters, or 4096 chunks have
        // been read.
        POS = Find_str (((C_Stream)(This_obj)).F_line_buf, "\r");
        if (POS >= 0 || Find_str (((C_Stream)(This_obj)).F_line_buf, "\n") >= 0 || !(((C_Stream)(This_obj)).Do.M_Position() < ((C_Stream)(This_obj)).Do.M_Size()) || ((C_Stream)(This_obj)).F_line_buf.Length >= 4096) {
          break;
        }
        ((C_Stream)(This_obj)).F_line_buf += ((C_Stream)(This_obj)).Do.M_get_string_LOCAL (((C_Stream)(This_obj)).F_size_line_buf);
      }}
      // A UTF-8 line ends at the first CR or LF.
      // Without either, the whole buffer is returned as the line.
      POS = Find_str (((C_Stream)(This_obj)).F_line_buf, "\r");
      if (POS < 0) {
        POS = ((C_Stream)(This_obj)).F_line_buf.Length;
      }
      CNT = Find_str (((C_Stream)(This_obj)).F_line_buf, "\n");
      if (CNT >= 0 && CNT < POS) {
        POS = CNT;
      }
      // Characters 0..POS-1 form the line. Example: for the buffer "ab\r\ncd", CR is at 2 and LF
      // at 3, so POS is 2 and "ab" is returned. The CR LF pair then moves POS to 3, and the buffer
      // keeps "cd".
      Result += Substring (((C_Stream)(This_obj)).F_line_buf, 0, POS - 1);
      if (Single_symbol (((C_Stream)(This_obj)).F_line_buf, POS).Equals("\r") && Single_symbol (((C_Stream)(This_obj)).F_line_buf, POS + 1).Equals("\n")) {
        POS ++;
      }
      ((C_Stream)(This_obj)).F_line_buf = (Substring (((C_Stream)(This_obj)).F_line_buf, POS + 1, ((C_Stream)(This_obj)).F_line_buf.Length - 1));
      return Result;
    }
    {lt.Tint FOR_INDEX=0,FOR_N=((C_Stream)(This_obj)).F_size_line_buf - 1;for (CNT=FOR_INDEX;CNT<=FOR_N;CNT++) {
      if (--global_activity_counter<0) { check_long_operation(); }
      // Other encodings read one character at a time, for up to F_size_line_buf characters. An
      // empty read means the stream has ended, and the text read so far is the line.
      S_next_string = ((C_Stream)(This_obj)).Do.M_get_string_LOCAL (1);
      if (S_next_string.Equals(("" /* C_String_functions.S_Empty_line */))) {
        return Result;
      }
      Result += S_next_string;
      // After a CR, the next character is peeked. A following LF is consumed and both are dropped
      // from the result; anything else is pushed back by seeking to POSBEF, and the CR stays at
      // the end of the returned text.
      if (S_next_string.Equals("\r")) {
        POSBEF = ((C_Stream)(This_obj)).Do.M_Position();
        S_next_string = ((C_Stream)(This_obj)).Do.M_get_string_LOCAL (1);
        if (S_next_string.Equals(("" /* C_String_functions.S_Empty_line */))) {
          return Result;
        }
        if (!S_next_string.Equals("\n")) {
          ((C_Stream)(This_obj)).Do.M_Set_pos (POSBEF, 0);
          return Result;
        }
        Result = Substring (Result, 0, Result.Length - 1 - 1);
        return Result;
      }
      // A lone LF ends the line and is removed from the result.
      if (Single_symbol (Result, Result.Length - 1).Equals("\n")) {
        Result = Substring (Result, 0, Result.Length - 1 - 1);
        return Result;
      }
    }}
    // When no break appears within F_size_line_buf characters, a recursive call supplies the rest
    // of the line, so line length is bounded by the recursion limit.
    Result += ((C_Stream)(This_obj)).Do.M_Get_line();
    /* No trace M_Get_line */;
    return Result;
    }
    catch(OutOfMemoryException ExceptionVariable) {
      Any_exception(ExceptionVariable);
      if (Recursion_counter > 1) { throw; }
      return "";
    }
    catch(AL4.TooDeepRecursionException ExceptionVariable) {
      // Nested levels rethrow, so a too-long line unwinds to the level where Recursion_counter is
      // 1. That level reports it and returns an empty string instead of the partial line.
      Any_exception(ExceptionVariable);
      if (Recursion_counter > 1) { throw; }
      return "";
    }
    finally {
      Recursion_counter --;
    }
  } /* M_Get_line */
  public virtual bool M_Write_string (string  X_S /* string */) { CNT_M_Write_string++;
    var Result = false;
    AL4.DynAByte BUFFER1 = new AL4.DynAByte();
    try {
    BUFFER1.Clear();
    /* Trace M_Write_string */
    {/*SWITCH*/
      var SWITCH_92 = ((C_Stream)(This_obj)).F_Encoding;
      /*CASE*/
      if (SWITCH_92 == C_String_functions.Encoding_default) {
        // Encoding_default is written as UTF-16.
        C_String_functions.M_Bytes_from_utf16 (BUFFER1, X_S);
      }
      /*CASE*/
      else if (SWITCH_92 == C_String_functions.Encoding_ascii) {
        C_String_functions.M_Bytes_from_ascii (BUFFER1, X_S);
      }
      /*CASE*/
      else if (SWITCH_92 == C_String_functions.Encoding_utf8) {
        C_String_functions.M_Bytes_from_utf8 (BUFFER1, X_S);
      }
      /*CASE*/
      else if (SWITCH_92 == C_String_functions.Encoding_utf7) {
        C_String_functions.M_Bytes_from_utf7 (BUFFER1, X_S);
      }
      /*CASE*/
      else if (SWITCH_92 == C_String_functions.Encoding_utf16) {
        C_String_functions.M_Bytes_from_utf16 (BUFFER1, X_S);
      }
      /*CASE*/
      else if (SWITCH_92 == C_String_functions.Encoding_utf16_big) {
        C_String_functions.M_Bytes_from_utf16_big_endian (BUFFER1, X_S);
      }
      /*CASE*/
      else if (SWITCH_92 == C_String_functions.Encoding_utf32) {
        C_String_functions.M_Bytes_from_utf32 (BUFFER1, X_S);
      }
      /*CASE*/
      else if (SWITCH_92 == C_String_functions.Encoding_utf32_big) {
        C_String_functions.M_Bytes_from_utf32_big_endian (BUFFER1, X_S);
      }
    }
    // Success means M_Save_bytes wrote every encoded byte. An encoding matching no branch leaves
    // BUFFER1 empty, so nothing is written and the comparison 0 == 0 yields true.
    Result = ((int)(((C_Stream)(This_obj)).Do.M_Save_bytes (new AL4.FixAByte((BUFFER1),0,BUFFER1.Count-1)))) == BUFFER1.Count;
    /* No trace M_Write_string */;
    return Result;
    }
    finally {
      BUFFER1.Clear();
    }
  } /* M_Write_string */
  public virtual bool M_Write_line (string  X_S /* string */) { CNT_M_Write_line++;
    var Result = false;
    // Lines end with CR LF, which M_Get_line consumes as one break.
    Result = ((C_Stream)(This_obj)).Do.M_Write_string(X_S + '\r' + '\n');
    return Result;
  } /* M_Write_line */
  public virtual void M_Write_bom () { CNT_M_Write_bom++;
    AL4.DynAByte BOM = new AL4.DynAByte();
    try {
    try {
      // A byte order mark is written only at position 0. Ascii gets none, and an encoding matching
      // no branch writes an empty slice.
      if (!C_Mathematics.M_Almost_eq (((C_Stream)(This_obj)).Do.M_Position(), 0)) {
        return;
      }
      {/*SWITCH*/
        var SWITCH_93 = ((C_Stream)(This_obj)).F_Encoding;
        /*CASE*/
        if (SWITCH_93 == C_String_functions.Encoding_default || SWITCH_93 == C_String_functions.Encoding_utf16) {
          BOM.Add((lt.Tbyte)(255));
          BOM.Add((lt.Tbyte)(254));
        }
        /*CASE*/
        else if (SWITCH_93 == C_String_functions.Encoding_utf16_big) {
          BOM.Add((lt.Tbyte)(254));
          BOM.Add((lt.Tbyte)(255));
        }
        /*CASE*/
        else if (SWITCH_93 == C_String_functions.Encoding_utf8) {
          BOM.Add((lt.Tbyte)(239));
          BOM.Add((lt.Tbyte)(187));
          BOM.Add((lt.Tbyte)(191));
        }
        /*CASE*/
        else if (SWITCH_93 == C_String_functions.Encoding_ascii) {
          return;
        }
        /*CASE*/
        else if (SWITCH_93 == C_String_functions.Encoding_utf7) {
          BOM.Add((lt.Tbyte)(43));
          BOM.Add((lt.Tbyte)(47));
          BOM.Add((lt.Tbyte)(118));
          BOM.Add((lt.Tbyte)(43));
        }
        /*CASE*/
        else if (SWITCH_93 == C_String_functions.Encoding_utf32) {
          BOM.Add((lt.Tbyte)(255));
          BOM.Add((lt.Tbyte)(254));
          BOM.Add((lt.Tbyte)(0));
          BOM.Add((lt.Tbyte)(0));
        }
        /*CASE*/
        else if (SWITCH_93 == C_String_functions.Encoding_utf32_big) {
          BOM.Add((lt.Tbyte)(0));
          BOM.Add((lt.Tbyte)(0));
          BOM.Add((lt.Tbyte)(254));
          BOM.Add((lt.Tbyte)(255));
        }
      }
      ((C_Stream)(This_obj)).Do.M_Save_bytes (new AL4.FixAByte((BOM),0,BOM.Count-1));
      return;
    }
    catch(OutOfMemoryException ExceptionVariable) {
      Any_exception(ExceptionVariable);
      if (Recursion_counter > 1) { throw; }
      return;
    }
    }
    finally {
      BOM.Clear();
    }
  } /* M_Write_bom */
  /// <summary>
  /// This class has no teardown of its own; base.DESTRUCT runs in the finally block.
  /// </summary>
  public override void DESTRUCT ()  { CNT_DESTRUCT++;

  try {
  } finally {
  base.DESTRUCT ();
  }
  } /* DESTRUCT */
  public override void CONSTRUCT ()  { CNT_CONSTRUCT++;
  base.CONSTRUCT ();
  } /* CONSTRUCT */
} /* Methods_C_Stream */


} // AL4_project
