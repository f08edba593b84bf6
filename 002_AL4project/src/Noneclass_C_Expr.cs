/*
 * Dispatcher for C_Expr that gives every overridden call a neutral answer. Boolean checks return
 * false, type queries return the C_Type NONE object's hard link, and chain-building calls return
 * the C_Expr NONE object's hard link. Mutating and output calls do nothing.
 */
namespace AL4_project {
    public class Noneclass_C_Expr : Methods_C_Expr {
        public Noneclass_C_Expr(C_Expr obj_this) : base(obj_this) {}
        public override void Erase() {
        }
        public override bool M_Is_array() {
            return false;
        }
        public override bool M_Is_fixed() {
            return false;
        }
        public override bool M_Is_temp_fixed() {
            return false;
        }
        /// <summary>
        /// Returns a NONE type handle rather than null, so callers always receive a Ref_obj.
        /// </summary>
        public override AL4.Ref_obj M_Type_expr() {
            return C_Type.NoneObj_C_Type.hard_link;
        }
        public override bool M_From_type(AL4.Ref_obj X_T) {
            return false;
        }
        public override bool M_Is_read_only() {
            return false;
        }
        public override bool M_Is_new() {
            return false;
        }
        public override bool M_Has_function_calls() {
            return false;
        }
        public override bool M_has_clone_in_chain() {
            return false;
        }
        public override bool M_Is_constant_expr() {
            return false;
        }
        public override void M_remove_children_from_const_expr(AL4.Ref_obj X_Class) {
        }
        public override void M_remove_from_const_expr(AL4.Ref_obj X_Class) {
        }
        /// <summary>
        /// X_C is ignored, and the result matches M_Type_expr.
        /// </summary>
        public override AL4.Ref_obj M_calculate_type(AL4.Ref_obj X_C) {
            return C_Type.NoneObj_C_Type.hard_link;
        }
        public override bool M_check_assign_indexing(AL4.Ref_obj X_Parse, AL4.Ref_obj X_p, AL4.Ref_obj X_s) {
            return false;
        }
        /// <summary>
        /// X_Parse and X_Br are ignored, so chaining on this object yields the NONE expression
        /// again.
        /// </summary>
        public override AL4.Ref_obj M_Chain_operations(AL4.Ref_obj X_Parse, bool X_Br) {
            return C_Expr.NoneObj_C_Expr.hard_link;
        }
        public override bool M_check_indexing(AL4.Ref_obj X_Parse, AL4.Ref_obj X_e, AL4.Ref_obj X_a) {
            return false;
        }
        public override AL4.Ref_obj M_chain_index(AL4.Ref_obj X_E, AL4.Ref_obj X_Parse) {
            return C_Expr.NoneObj_C_Expr.hard_link;
        }
        public override bool M_system_function_param(AL4.Ref_obj X_System_f, AL4.Ref_obj X_Parse, AL4.Ref_obj X_Call) {
            return false;
        }
        public override bool M_has_CR_LF(AL4.Ref_obj X_Parse) {
            return false;
        }
        /// <summary>
        /// Nothing is copied from X_E.
        /// </summary>
        public override void M_Copy_location(AL4.Ref_obj X_E) {
        }
        public override bool M_Is_weak() {
            return false;
        }
        /// <summary>
        /// Produces no output at any level.
        /// </summary>
        public override void M_Test_output(string X_Level) {
        }
    }
} // namespace AL4_project
