// A repeat of Methods_C_Mathematics, moved here from C_Stream.cs: the build uses the compiler's generation in 001_AL4project/src/Methods_C_Mathematics.cs.
// This file is left out of the build (see README).
using System;
using System.Linq;
using System.IO;
using AL4;

namespace AL4_project
{
public class Methods_C_Mathematics : AL4.Methods_AL4_object
  {
  public static int CNT_DESTRUCT;
  public static int CNT_CONSTRUCT;
  public C_Mathematics THIS
    {
    get
      {
      return (C_Mathematics)This_obj;
      }
    }
  public Methods_C_Mathematics(C_Mathematics obj_this)
    {
    This_obj = obj_this;
    }
  public Methods_C_Mathematics()
    {
    }
  public override void DESTRUCT()
    {
    CNT_DESTRUCT++;
    base.DESTRUCT();
    }
  public override void CONSTRUCT()
    {
    CNT_CONSTRUCT++;
    base.CONSTRUCT();
    }
  }
}
