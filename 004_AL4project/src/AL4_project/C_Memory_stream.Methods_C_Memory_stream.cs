// A repeat of Methods_C_Memory_stream, moved here from C_Memory_stream.cs: the build uses the compiler's generation in 001_AL4project/src/Methods_C_Memory_stream.cs.
// This file is left out of the build (see README).
using System;
using AL4;

namespace AL4_project
{
//>> AL4_methods
public class Methods_C_Memory_stream : Methods_C_Stream
 {
 
 public static int CNT_M_Size;
 
 public static int CNT_M_Position;
 
 public static int CNT_M_Set_pos;
 
 public static int CNT_M_Capacity;
 
 public static int CNT_M_Set_capacity;
 
 public static int CNT_M_Close;
 
 public static int CNT_M_Closed;
 
 public static int CNT_M_Load_bytes;
 
 public static int CNT_M_Read_bytes;
 
 public static int CNT_M_Save_bytes;
 
 public static int CNT_M_Copy_part_of_stream;
 
 /// <summary>
 /// THIS casts the owning object to C_Memory_stream. Every method reads and writes its F_Memory
 /// buffer, F_current_size and F_current_position through it.
 /// </summary>
 public C_Memory_stream THIS { get { return (C_Memory_stream) This_obj; } }
 public Methods_C_Memory_stream(C_Memory_stream obj_this)
  {
  This_obj = obj_this;
  }
 public Methods_C_Memory_stream()
  {
  }
 /// <summary>
 /// The logical size is F_current_size, which can be smaller than F_Memory.Count; M_Capacity
 /// reports the latter.
 /// </summary>
 public override double  M_Size()
 {
  CNT_M_Size++;
  double Result = 0;
Result = THIS.F_current_size;
   return Result;
   }
 
 public override double  M_Position()
 {
  CNT_M_Position++;
  double Result = 0;
Result = THIS.F_current_position;
   return Result;
   }
 
 /// <summary>
 /// X_Disp 0 sets the position absolutely, 1 moves it from the current position, and 2 measures
 /// from the size. Other values leave the position as it is and only clamp. The result is clamped
 /// to 0..size. Example: with size 10 and position 4, (-3, 1) gives 1, and (5, 2) gives 15, clamped
 /// to 10.
 /// </summary>
 public override void  M_Set_pos(double X_New, byte X_Disp)
 {
  CNT_M_Set_pos++;
switch (X_Disp) {
  case 0: 
THIS.F_current_position = AL4_system.RealAsInt(X_New);
break;
  case 1: 
THIS.F_current_position = THIS.F_current_position + AL4_system.RealAsInt(X_New);
break;
  case 2: 
THIS.F_current_position = AL4_system.RealAsInt( THIS.Do.M_Size() + X_New);
break;
 }
// A clamp to 0 returns before base.M_Set_pos is called; every other case reaches it.
if (THIS.F_current_position < 0 ) 
 {
THIS.F_current_position = 0;
   return ;
   } 
 else 
 if (THIS.F_current_position >= THIS.F_current_size ) 
 {
THIS.F_current_position = THIS.F_current_size;
   }  
/* Call the parent */
base.M_Set_pos(X_New, X_Disp);
/* endcall */
 }
 
 public virtual int M_Capacity()
 {
  CNT_M_Capacity++;
  int Result = 0;
Result = THIS.F_Memory.Count;
   return Result;
   }
 
 /// <summary>
 /// Only grows the buffer; values at or below the current capacity are ignored.
 /// </summary>
 public virtual void  M_Set_capacity(int X_Value)
 {
  CNT_M_Set_capacity++;
if (X_Value > THIS.Do.M_Capacity() ) 
 {
C_System_functions.M_Allocate_bytes(THIS.F_Memory, X_Value);
   } 
 }
 
 /// <summary>
 /// Empties the buffer and resets size and position. M_Closed still reports false afterwards, so
 /// the stream can be written again.
 /// </summary>
 public override void  M_Close()
 {
  CNT_M_Close++;
THIS.F_Memory.Clear();
THIS.F_current_size = 0;
THIS.F_current_position = 0;
 }
 
 public override bool M_Closed()
 {
  CNT_M_Closed++;
  bool Result = false;
Result = false;
   return Result;
   }
 
 /// <summary>
 /// The byte count is cut to what remains after the position, but the result is true only when
 /// M_Read_bytes delivers the full X_Count. With size 10, position 8 and count 5, it reads 2 bytes
 /// and returns false.
 /// </summary>
 public override bool M_Load_bytes(ArrayByte X_Dest, int X_Count)
 {
  CNT_M_Load_bytes++;
  bool Result = false;
  int X_N = 0;
X_N = X_Count;
if (THIS.F_current_position + X_Count >= THIS.F_current_size ) 
 {
X_N = THIS.F_current_size - THIS.F_current_position;
   } 
if (X_N <= 0 || X_Dest.Count > X_N ) 
 {
X_Dest.Clear();
   } 
C_System_functions.M_Allocate_bytes(X_Dest, X_N);
Result = THIS.Do.M_Read_bytes(new FixAByte(X_Dest, 0, X_Dest.Count - 1)) == X_Count;
   return Result;
   }
 
 /// <summary>
 /// Copies min(X_Dest.Count, size - position) bytes and advances the position by that count; at the
 /// end of the data it returns 0.
 /// </summary>
 public override int M_Read_bytes(ArrayByte X_Dest)
 {
  CNT_M_Read_bytes++;
  int Result = 0;
  int X_I = 0;
Result = X_Dest.Count;
if (Result > THIS.F_current_size - THIS.F_current_position ) 
 {
Result = THIS.F_current_size - THIS.F_current_position;
   } 
for (X_I = 0; X_I <= (Result - 1) ; X_I++)
 {
  if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
X_Dest [X_I] = THIS.F_Memory[THIS.F_current_position++];
   } 
   return Result;
   }
 
 /// <summary>
 /// Grows the buffer when the write would pass its end and overwrites from the position. The size
 /// rises only if the position ends past it: size 10, position 8 and 4 bytes give size 12.
 /// </summary>
 public override int M_Save_bytes(ArrayByte X_Source)
 {
  CNT_M_Save_bytes++;
  int Result = 0;
  int X_I = 0;
if (THIS.F_current_position + X_Source.Count > THIS.F_Memory.Count ) 
 {
C_System_functions.M_Allocate_bytes(THIS.F_Memory, THIS.F_current_position + X_Source.Count);
   } 
for (X_I = 0; X_I <= (X_Source.Count - 1) ; X_I++)
 {
  if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
THIS.F_Memory[THIS.F_current_position++] = X_Source[X_I];
Result = Result + 1;
   } 
if (THIS.F_current_position > THIS.F_current_size ) 
 {
THIS.F_current_size = THIS.F_current_position;
   } 
   return Result;
   }
 
 /// <summary>
 /// Infinite, NaN or below-1 lengths do nothing. Otherwise the source's M_Read_bytes fills a
 /// FixAByte range over F_Memory starting at the position. The position then advances by the bytes
 /// it actually returned, not by X_Len.
 /// </summary>
 public override void  M_Copy_part_of_stream(Ref_obj X_Source, double X_Len)
 {
  CNT_M_Copy_part_of_stream++;
  int X_N = 0;
  FixAByte X_Tmp = new FixAByte(0);
if (C_Mathematics.M_Is_INF(X_Len) || C_Mathematics.M_Is_NAN(X_Len) || X_Len < 1 ) 
 {
   return ;
   } 
if (THIS.F_current_position + AL4_system.RealAsInt(X_Len) > THIS.F_Memory.Count ) 
 {
C_System_functions.M_Allocate_bytes(THIS.F_Memory, THIS.F_current_position + AL4_system.RealAsInt(X_Len));
   } 
X_N = 0;
X_Tmp.Dispose();
X_Tmp = new FixAByte(THIS.F_Memory, THIS.F_current_position, THIS.F_current_position + AL4_system.RealAsInt(X_Len) - 1);
X_N = ((C_Stream) X_Source.Obj).Do.M_Read_bytes(X_Tmp);
THIS.F_current_position = THIS.F_current_position + X_N;
if (THIS.F_current_position > THIS.F_current_size ) 
 {
THIS.F_current_size = THIS.F_current_position;
   } 
 }
 
 public override void  DESTRUCT()
 {
  CNT_DESTRUCT++;
  try
  {
  }
  finally
  {
// The empty try makes the finally unconditional, so the buffer is cleared before the parent's
// DESTRUCT runs.
THIS.F_Memory.Clear();
/* Call the parent */
base.DESTRUCT();
/* endcall */
  }
 }
 
 public static int CNT_DESTRUCT;
 
 public override void  CONSTRUCT()
 {
  CNT_CONSTRUCT++;
/* Call the parent */
base.CONSTRUCT();
/* endcall */
 }
 
 public static int CNT_CONSTRUCT;
 
 }
}
