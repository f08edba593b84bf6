/*
 * Method set for None and Dummy C_Calc_hash objects; its Erase does nothing.
 */
namespace AL4_project
{
    public class Noneclass_C_Calc_hash: Methods_C_Calc_hash{

        public Noneclass_C_Calc_hash(C_Calc_hash obj_this) : base(obj_this)
        {
        }
        public override void Erase()
        {
            return;
        }
    }
}
