/*
 * Method set for None and Dummy C_Basic_types objects; its Erase does nothing.
 */
namespace AL4_project
{
    public class Noneclass_C_Basic_types: Methods_C_Basic_types{

        public Noneclass_C_Basic_types(C_Basic_types obj_this) : base(obj_this)
        {
        }
        public override void Erase()
        {
            return;
        }
    }
}
