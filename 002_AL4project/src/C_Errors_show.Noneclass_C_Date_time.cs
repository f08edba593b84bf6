// A repeat of Noneclass_C_Date_time, moved here from C_Errors_show.cs: the build uses the copy that
// stands with C_Date_time in the library. This file is left out of the build (see README).
using AL4;

namespace AL4_project
{
    // General class Date_time (Date and Time of system)
    //

    public class Noneclass_C_Date_time : Methods_C_Date_time
    {
        public Noneclass_C_Date_time(C_Date_time obj_this): base(obj_this) { }

        public override void Erase()
        {
        }
    }
}
