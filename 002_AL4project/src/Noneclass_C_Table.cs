/*
 * Supplies the inert method set for the table type. Each override either does nothing or returns
 * an empty string or the None expression.
 */
using AL4;

namespace AL4_project {
    public class Noneclass_C_Table : Methods_C_Table {
        public Noneclass_C_Table(C_Table obj_this) : base(obj_this) { }
        public override void Erase() {}
        public override string M_Whole_name() { return ""; }
        public override void M_Handle_specification(Ref_obj X_Parse) {}
        public override string M_Actual_field_name(string X_Name,Ref_obj X_Parse) { return ""; }
        /// <summary>
        /// Methods that return expressions give back the hard link of the shared None expression
        /// rather than null, so callers can still dereference the result.
        /// </summary>
        public override Ref_obj M_direct_right_value(Ref_obj X_R,Ref_obj X_Parse,Ref_obj X_Idb) { return C_Expr.NoneObj_C_Expr.hard_link; }
        public override Ref_obj M_recognize_sql_condition() { return C_Expr.NoneObj_C_Expr.hard_link; }
        public override Ref_obj M_recognize_condition_simple() { return C_Expr.NoneObj_C_Expr.hard_link; }
        public override Ref_obj M_recognize_operand_sql() { return C_Expr.NoneObj_C_Expr.hard_link; }
        public override void M_check_operands_compatible(byte X_Kind1,byte X_Kind2,string X_Sign) {}
        public override void M_Translate_read_from_db(Ref_obj X_Left,Ref_obj X_Right,ArrayObjHard X_Block) {}
        public override string M_find_name_in_table(ArrayStr X_Names,Ref_obj X_Type_f) { return ""; }
    }
}
