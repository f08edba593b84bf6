/*
 * Holds the methods of one C_System_functions object; CONSTRUCT and DESTRUCT count their calls in
 * static counters shared by all instances, then pass on to the base methods.
 */
namespace AL4_project {
	using AL4;

	public class Methods_C_System_functions: Methods_AL4_object {
		public static int CNT_CONSTRUCT;

		public static int CNT_DESTRUCT;

		public C_System_functions THIS => ((C_System_functions)
			This_obj);

		public Methods_C_System_functions (C_System_functions
			obj_this) {
			This_obj = obj_this;
		}

		public Methods_C_System_functions () {}

		public override void CONSTRUCT () {
			CNT_CONSTRUCT++;
			base.CONSTRUCT ();
		}

		// Clean up the object.
		public override void DESTRUCT () {
			CNT_DESTRUCT++;
			try {
			} finally {
				// Because this call sits in finally, base.DESTRUCT still runs if cleanup added to
				// the try block throws.
				base.DESTRUCT ();
			}
		}

	}
}
