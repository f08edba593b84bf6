namespace AL4_project
{
    // NONE class for type C_NATIVE_Log_html
    public class Noneclass_C_NATIVE_Log_html : Methods_C_NATIVE_Log_html
    {
        // Constructor
        public Noneclass_C_NATIVE_Log_html(C_NATIVE_Log_html obj_this)
        : base (obj_this)
        {
        }
        // Erase not active
        public override void Erase()
        {
        }
    }
}
