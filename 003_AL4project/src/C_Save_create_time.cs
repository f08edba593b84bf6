/*
 * Holds the state of one save-or-restore run over a directory tree: the mode flag, top path, info
 * file, collected lines and restore count. Construction builds the methods table and, unless asked
 * not to, runs CONSTRUCT, which does the work.
 */
using System;
namespace AL4_project {
	public class C_Save_create_time : AL4.Ref_object { // TYPE
		public override AL4.Methods_AL4_object Create_methods_object() {
			return new Methods_C_Save_create_time(this);
		}
		public C_Save_create_time(): this(false) {}
		public C_Save_create_time(bool X_no_construct_call) : base(true) {
			A_method_table = new Methods_C_Save_create_time(this);
			F_coll = new AL4.DynAStr(this);
			Constructed = false;
			if (!X_no_construct_call) {
				CONSTRUCT();
			}
		}
		public new Methods_C_Save_create_time Do { get { return (Methods_C_Save_create_time) A_method_table; } }

		public bool F_restoring;
		public String F_top_path;
		public String F_info_file;
		public AL4.DynAStr F_coll;
		public int F_succ;
	} // class C_Save_create_time
} // namespace AL4_project
