// A repeat of Noneclass_C_NATIVE_Log_html, moved here from C_NATIVE_Date_time.cs: the build uses the compiler's generation in 001_AL4project/src (_out_C_NATIVE_Log_html.cs, Noneclass_C_NATIVE_Log_html.cs).
// This file is left out of the build (see README).
using AL4;

namespace AL4_project {
    public class Noneclass_C_NATIVE_Log_html : Methods_C_NATIVE_Log_html
    {
        public Noneclass_C_NATIVE_Log_html(C_NATIVE_Log_html obj_this): base(obj_this){}
        public override void Erase () {}
    }
}
