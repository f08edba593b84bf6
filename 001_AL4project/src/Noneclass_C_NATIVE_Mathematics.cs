namespace AL4_project
{
    // NONE class for type C_NATIVE_Mathematics
    public class Noneclass_C_NATIVE_Mathematics : Methods_C_NATIVE_Mathematics
    {
        // Constructor
        public Noneclass_C_NATIVE_Mathematics(C_NATIVE_Mathematics obj_this)
        : base (obj_this)
        {
        }
        // Erase not active
        public override void Erase()
        {
        }
    }
}
