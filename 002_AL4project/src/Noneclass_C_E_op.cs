/*
 * Dispatcher for the C_E_op NONE and dummy objects, whose Erase does nothing.
 */
namespace AL4_project {
    public class Noneclass_C_E_op : Methods_C_E_op {
        public Noneclass_C_E_op(C_E_op obj_this) : base(obj_this) {}
        public override void Erase() {
        }
    }
} // namespace
