/*
 * Method set bound to a C_Bytes_array object. THIS returns the None object when This_obj is null
 * and the bound object otherwise.
 */
namespace AL4_project
{
    public class Methods_C_Bytes_array : AL4.Methods_AL4_object
    {
        public C_Bytes_array THIS
        {
            get {
                if (This_obj == null) {
                    return C_Bytes_array.NoneObj_C_Bytes_array;
                }
                return (C_Bytes_array)This_obj;}
        }
        public Methods_C_Bytes_array(C_Bytes_array obj_this)
        {
            This_obj = obj_this ;
        }
        public Methods_C_Bytes_array()
        {

        }

    }
}
