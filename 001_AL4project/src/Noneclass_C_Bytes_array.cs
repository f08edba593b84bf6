/*
 * Method set for None and Dummy C_Bytes_array objects; its Erase does nothing.
 */
namespace AL4_project
{
    public class Noneclass_C_Bytes_array: Methods_C_Bytes_array{

        public Noneclass_C_Bytes_array(C_Bytes_array obj_this) : base(obj_this)
        {
        }
        public override void Erase()
        {
            return;
        }
    }
}
