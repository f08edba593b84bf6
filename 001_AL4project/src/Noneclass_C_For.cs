/*
 * Method table for the NONE and Dummy C_For nodes; Erase does nothing.
 */
using AL4;
namespace AL4_project{ 
    public class Noneclass_C_For : Methods_C_For{
        public Noneclass_C_For(C_For obj_this) : base(obj_this){
        }
        public override void Erase(){
        }
    }
}
