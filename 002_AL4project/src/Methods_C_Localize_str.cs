/*
 * Provides the methods class for C_Localize_str, whose THIS falls back to NoneObj_C_Localize_str
 * when no object is attached and whose CONSTRUCT adds nothing to the base.
 */
using AL4;
namespace AL4_project
{
    public class Methods_C_Localize_str : Methods_AL4_object
    {
        public C_Localize_str THIS {
            get 
            {
                if (This_obj==null) return C_Localize_str.NoneObj_C_Localize_str;
                return (C_Localize_str)This_obj;
            }
        }
        public Methods_C_Localize_str( C_Localize_str obj_this)
        {
            This_obj = obj_this;
        }
        public Methods_C_Localize_str()
        {
        }
        public override void CONSTRUCT()
        {
            base.CONSTRUCT();
        }
        
    }
}
