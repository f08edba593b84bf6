// A repeat of Methods_C_NATIVE_Log_html, moved here from C_NATIVE_Date_time.cs: the build uses the compiler's generation in 001_AL4project/src (_out_C_NATIVE_Log_html.cs, Noneclass_C_NATIVE_Log_html.cs).
// This file is left out of the build (see README).
using AL4;

namespace AL4_project {
    public class Methods_C_NATIVE_Log_html : AL4.Methods_AL4_object
    {
        public C_NATIVE_Log_html THIS
        {
          get { return (C_NATIVE_Log_html)This_obj; }
        }
        public Methods_C_NATIVE_Log_html(C_NATIVE_Log_html obj_this)
        {
          This_obj = obj_this;
        }
        public Methods_C_NATIVE_Log_html() {}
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
        public static int CNT_CONSTRUCT = 0;
        public override void CONSTRUCT()
        {
          CNT_CONSTRUCT++;
          base.CONSTRUCT();
        }
    }
}
