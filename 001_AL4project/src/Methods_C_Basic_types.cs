/*
 * Method set bound to a C_Basic_types object. THIS falls back to the None object when no object is
 * bound, and CONSTRUCT only defers to the base.
 */
namespace AL4_project
{
    public class Methods_C_Basic_types : AL4.Methods_AL4_object
    {
        public C_Basic_types THIS
        {
            get {
                if (This_obj == null) {
                    return C_Basic_types.NoneObj_C_Basic_types;
                }
                return (C_Basic_types)This_obj;}
        }
        public Methods_C_Basic_types(C_Basic_types obj_this)
        {
            This_obj = obj_this ;
        }
        public Methods_C_Basic_types()
        {

        }

        public override void CONSTRUCT()
        {
            base.CONSTRUCT();
        }
    }
}
