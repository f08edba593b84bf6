// A repeat of Noneclass_C_Text_file, moved here from C_Test_report.cs: the build uses the compiler's generation in 002_AL4project/src/C_Text_file.cs.
// This file is left out of the build (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace AL4_project
{
  /// <summary>
  /// Null-object file methods: every load and save reports failure without any file access.
  /// </summary>
  public class Noneclass_C_Text_file : Methods_C_Text_file
    {
    public Noneclass_C_Text_file ( C_Text_file obj_this ) : base ( obj_this ) { }
    public override void Erase ( ) {
      }
    public override bool M_Load ( AL4.ArrayStr X_Lines ) {
      return false;
      }
    public override bool M_do_Load ( AL4.ArrayStr X_Lines, byte X_Encoding ) {
      return false;
      }
    public override bool M_Save ( AL4.ArrayStr X_Lines ) {
      return false;
      }
    public override bool M_save_strings_LOCAL ( AL4.ArrayStr X_Lines, byte X_Encoding ) {
      return false;
      }
    }
}
