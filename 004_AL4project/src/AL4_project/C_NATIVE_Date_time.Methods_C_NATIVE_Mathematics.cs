// A repeat of Methods_C_NATIVE_Mathematics, moved here from C_NATIVE_Date_time.cs: the build uses the compiler's generation in 001_AL4project/src (_out_C_NATIVE_Mathematics.cs, Noneclass_C_NATIVE_Mathematics.cs).
// This file is left out of the build (see README).
using AL4;

namespace AL4_project {
    public class Methods_C_NATIVE_Mathematics : AL4.Methods_AL4_object
    {
        public C_NATIVE_Mathematics THIS
        {
          get { return (C_NATIVE_Mathematics)This_obj; }
        }
        public Methods_C_NATIVE_Mathematics(C_NATIVE_Mathematics obj_this)
        {
          This_obj = obj_this;
        }
        public Methods_C_NATIVE_Mathematics() {}
        public static int CNT_CONSTRUCT = 0;
        public override void CONSTRUCT()
        {
          CNT_CONSTRUCT++;
          base.CONSTRUCT();
        }

        public static int CNT_DESTRUCT = 0;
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
    }
}
