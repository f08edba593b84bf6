/*
 * Dispatcher for C_String_functions with nothing of its own beyond THIS, which falls back to the
 * class's NONE object when This_obj is null.
 */
using AL4;

namespace AL4_project
{ /* C_String_functions_methods */

public class Methods_C_String_functions : AL4.Methods_AL4_object
{
    public C_String_functions THIS
    {
        get {
            if (This_obj == null) return C_String_functions.NoneObj_C_String_functions; else return (C_String_functions)This_obj;
        }
    }
    public Methods_C_String_functions(C_String_functions obj_this)
    {
        This_obj = obj_this;
    }
    public Methods_C_String_functions() {}

}

} /* namespace */
