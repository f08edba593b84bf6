// A repeat of Noneclass_C_Mathematics, moved here from C_Memory_stream.cs: the build uses the compiler's generation in 001_AL4project/src/C_Mathematics.cs.
// This file is left out of the build (see README).
using System;
using AL4;

namespace AL4_project
{
 public class Noneclass_C_Mathematics : Methods_C_Mathematics
 {
 public Noneclass_C_Mathematics(C_Mathematics obj_this) : base(obj_this)
  {
  }
 public override void Erase()
 {
 }
 }
}
