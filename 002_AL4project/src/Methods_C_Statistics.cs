/*
 * Dispatcher for C_Statistics that adds only THIS, which returns the NONE statistics object when
 * no instance is bound; the report itself is a static method on C_Statistics.
 */
using AL4;

namespace AL4_project
{ /* C_Statistics_methods */

public class Methods_C_Statistics : AL4.Methods_AL4_object
{
    public C_Statistics THIS
    {
        get {
            if (This_obj == null) return C_Statistics.NoneObj_C_Statistics; else return (C_Statistics)This_obj;
        }
    }
    public Methods_C_Statistics(C_Statistics obj_this)
    {
        This_obj = obj_this;
    }
    public Methods_C_Statistics() {}

}

} /* namespace */
