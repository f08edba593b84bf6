namespace AL4_project
{
    // NONE class for type C_NATIVE_String_functions
    public class Noneclass_C_NATIVE_String_functions : Methods_C_NATIVE_String_functions
    {
        // Constructor
        public Noneclass_C_NATIVE_String_functions(C_NATIVE_String_functions obj_this)
        : base (obj_this)
        {
        }
        // Erase not active
        public override void Erase()
        {
        }
    }
}
