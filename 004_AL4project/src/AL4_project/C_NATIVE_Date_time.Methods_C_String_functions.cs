// A repeat of Methods_C_String_functions, moved here from C_NATIVE_Date_time.cs: the build uses the copy in 002_AL4project/src/Methods_C_String_functions.cs (compiler's generation).
// This file is left out of the build (see README).
using AL4;

namespace AL4_project {
    public class Methods_C_String_functions : AL4.Methods_AL4_object
    {
        public C_String_functions THIS
        {
          get { return (C_String_functions)This_obj; }
        }
        public Methods_C_String_functions(C_String_functions obj_this)
        {
          This_obj = obj_this;
        }
        public Methods_C_String_functions() {}
        public static int CNT_DESTRUCT = 0;
        /// <summary>
        /// Same pattern as the other classes: the counter is increased first, and the base teardown
        /// always runs.
        /// </summary>
        public override void DESTRUCT()
        {
          CNT_DESTRUCT++;
          try
          {
          }
          finally
          {
            base.DESTRUCT();
          }
        }
        public static int CNT_CONSTRUCT = 0;
        public override void CONSTRUCT()
        {
          CNT_CONSTRUCT++;
          base.CONSTRUCT();
        }
    }
}
