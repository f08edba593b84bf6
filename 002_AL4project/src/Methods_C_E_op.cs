/*
 * Dispatcher for C_E_op objects; THIS falls back to NoneObj_C_E_op when no instance is bound.
 */
using AL4;

namespace AL4_project
{
	public class Methods_C_E_op : AL4.Methods_AL4_object
	{
		public C_E_op THIS =>
			This_obj == null ? (C_E_op) C_E_op.NoneObj_C_E_op : (C_E_op) This_obj;


		public Methods_C_E_op(C_E_op obj_this) : base()
		{
			This_obj = obj_this;
		}
		public Methods_C_E_op() : base() { }

		public override void DESTRUCT()
		{
			// Both references are reset to NONE objects before the base cleanup runs.
			AL4.AL4_object.Object_assign_weak(ref THIS.F_Fun_, C_Fun.NoneObj_C_Fun);
			AL4.AL4_object.Object_assign_weak(ref THIS.F_This_pass_, C_Expr.NoneObj_C_Expr);

			base.DESTRUCT();
			return;
		}
	}
} // namespace
