/*
 * Method set bound to a C_Calc_hash object. THIS returns the None object when This_obj is null and
 * the bound object otherwise.
 */
namespace AL4_project
{
    public class Methods_C_Calc_hash : AL4.Methods_AL4_object
    {
        public C_Calc_hash THIS
        {
            get {
                if (This_obj == null) {
                    return C_Calc_hash.NoneObj_C_Calc_hash;
                }
                return (C_Calc_hash)This_obj;}
        }
        public Methods_C_Calc_hash(C_Calc_hash obj_this)
        {
            This_obj = obj_this ;
        }
        public Methods_C_Calc_hash()
        {

        }
    }
}
