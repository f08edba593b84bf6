// A repeat of Methods_C_String_functions, moved here from C_Save_create_time.Main.cs: the build uses the copy in 002_AL4project/src/Methods_C_String_functions.cs (compiler's generation).
// This file is left out of the build (see README).
using System;

namespace AL4_project
{
 public class Methods_C_String_functions:AL4.Methods_AL4_object
   {
   public new C_String_functions THIS
     {get{return (C_String_functions)This_obj;}}
   public Methods_C_String_functions(C_String_functions obj_this)
     {
     This_obj=obj_this;
     }
   public Methods_C_String_functions():base()
     {
     }
   }
}
