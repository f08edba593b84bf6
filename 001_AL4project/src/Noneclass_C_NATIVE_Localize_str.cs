namespace AL4_project
{
    // NONE class for type C_NATIVE_Localize_str
    public class Noneclass_C_NATIVE_Localize_str : Methods_C_NATIVE_Localize_str
    {
        // Constructor
        public Noneclass_C_NATIVE_Localize_str(C_NATIVE_Localize_str obj_this)
        : base (obj_this)
        {
        }
        // Erase not active
        public override void Erase()
        {
        }
    }
}
