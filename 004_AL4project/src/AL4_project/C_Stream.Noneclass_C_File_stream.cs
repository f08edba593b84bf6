// A repeat of Noneclass_C_File_stream, moved here from C_Stream.cs: the build uses the compiler's generation in 001_AL4project/src/Noneclass_C_File_stream.cs.
// This file is left out of the build (see README).
using System;
using System.Linq;
using System.IO;
using AL4;

namespace AL4_project
{
/// <summary>
/// Null-object behaviour: every operation does nothing and reports size 0, position 0, not ended
/// and not closed.
/// </summary>
public class Noneclass_C_File_stream : Methods_C_File_stream
  {
  public Noneclass_C_File_stream(C_File_stream obj_this) : base(obj_this)
    {
    }
  public override void Erase()
    {
    }
  public override void M_destroy_file_stream()
    {
    }
  public override double M_Size()
    {
    return 0d;
    }
  public override double M_Position()
    {
    return 0d;
    }
  public override void M_Set_pos(double X_New, byte X_Disp)
    {
    }
  public override bool M_Ended()
    {
    return false;
    }
  public override void M_Close()
    {
    }
  public override bool M_Closed()
    {
    return false;
    }
  public override bool M_Load_bytes(AL4.ArrayByte X_Dest, int X_Count)
    {
    return false;
    }
  public override int M_Read_bytes(AL4.ArrayByte X_Dest)
    {
    return 0;
    }
  public override int M_Save_bytes(AL4.ArrayByte X_Source)
    {
    return 0;
    }
  }
}
