namespace AL4_project
{
    // NONE class for type C_NATIVE_Long_int
    public class Noneclass_C_NATIVE_Long_int : Methods_C_NATIVE_Long_int
    {
        // Constructor
        public Noneclass_C_NATIVE_Long_int(C_NATIVE_Long_int obj_this)
        : base (obj_this)
        {
        }
        // Erase not active
        public override void Erase()
        {
        }
    }
}
