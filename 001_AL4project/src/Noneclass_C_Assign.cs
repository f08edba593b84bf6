/*
 * Method set for None and Dummy C_Assign objects; its Erase does nothing.
 */
namespace AL4_project
{
    public class Noneclass_C_Assign: Methods_C_Assign{

        public Noneclass_C_Assign(C_Assign obj_this) : base(obj_this)
        {
        }
        public override void Erase()
        {
            return;
        }
    }
}
