// A repeat of Noneclass_C_NATIVE_Mathematics, moved here from C_NATIVE_Date_time.cs: the build uses the compiler's generation in 001_AL4project/src (_out_C_NATIVE_Mathematics.cs, Noneclass_C_NATIVE_Mathematics.cs).
// This file is left out of the build (see README).
using AL4;

namespace AL4_project {
    public class Noneclass_C_NATIVE_Mathematics : Methods_C_NATIVE_Mathematics
    {
        public Noneclass_C_NATIVE_Mathematics(C_NATIVE_Mathematics obj_this): base(obj_this){}
        public override void Erase () {}
    }
}
