/*
 * Gives a compiler object cached constant expressions for 0, 1, -1 and the largest 32-bit int, its
 * start-up setup, and two option queries. Each constant getter builds a C_Expr with operation 11
 * on its first call, stores it in a field of the compiler and returns a new hard reference to that
 * same object on every later call. CONSTRUCT builds a temporary type whose parser links back to
 * this compiler, then uses that parser to set up system types and constants.
 */
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Compiler : AL4.Methods_AL4_object {
        /// <summary>
        /// Falls back to the NoneObj_C_Compiler sentinel when no object is bound, so callers get a
        /// usable reference instead of null.
        /// </summary>
        public C_Compiler THIS => This_obj == null ? C_Compiler.NoneObj_C_Compiler : (C_Compiler)This_obj; 
        public Methods_C_Compiler() {}
        public Methods_C_Compiler(C_Compiler obj_this) { This_obj = obj_this; }

        /// <summary>
        /// Wraps F_N0_c as the expression's variable argument. If F_N0_c is still unset on the
        /// first call, the cached expression keeps whatever F_N0_c held at that moment.
        /// </summary>
        public virtual Ref_obj M_E0() // C_Compiler
        {
            var result = C_Expr.NoneObj_C_Expr.hard_link;
            // The expression is created only while the field is none. A second call skips this
            // block and returns the object built by the first call.
            if (AL4_system.Is_none(((C_Compiler)THIS.hard_link.Obj).F_e0)) {
                AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_e0, C_Expr.New().Obj);
                ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e0.Obj.write).F_Operation = 11;
                AL4_object.Object_assign_hard(ref ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e0.Obj.write).F_Var_arg, ((C_Compiler)THIS.hard_link.Obj).F_N0_c.Obj);
            }
            // The caller receives its own hard reference to the cached expression, so it shares
            // the object rather than getting a copy.
            AL4_object.Object_assign_hard(ref result, ((C_Compiler)THIS.hard_link.Obj).F_e0.Obj);
            return result;
        }
        /// <summary>
        /// Same lazy pattern as M_E0, built around F_N1_c and cached in F_e1.
        /// </summary>
        public virtual Ref_obj M_E1() // C_Compiler
        {
            var result = C_Expr.NoneObj_C_Expr.hard_link;
            if (AL4_system.Is_none(((C_Compiler)THIS.hard_link.Obj).F_e1)) {
                AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_e1, C_Expr.New().Obj);
                ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e1.Obj.write).F_Operation = 11;
                AL4_object.Object_assign_hard(ref ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e1.Obj.write).F_Var_arg, ((C_Compiler)THIS.hard_link.Obj).F_N1_c.Obj);
            }
            AL4_object.Object_assign_hard(ref result, ((C_Compiler)THIS.hard_link.Obj).F_e1.Obj);
            return result;
        }
        /// <summary>
        /// Same lazy pattern as M_E0, built around F_M1_c and cached in F_em1.
        /// </summary>
        public virtual Ref_obj M_EM1() // C_Compiler
        {
            var result = C_Expr.NoneObj_C_Expr.hard_link;
            if (AL4_system.Is_none(((C_Compiler)THIS.hard_link.Obj).F_em1)) {
                AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_em1, C_Expr.New().Obj);
                ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_em1.Obj.write).F_Operation = 11;
                AL4_object.Object_assign_hard(ref ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_em1.Obj.write).F_Var_arg, ((C_Compiler)THIS.hard_link.Obj).F_M1_c.Obj);
            }
            AL4_object.Object_assign_hard(ref result, ((C_Compiler)THIS.hard_link.Obj).F_em1.Obj);
            return result;
        }
        public virtual Ref_obj M_Max_int() // C_Compiler
        {
            var result = C_Expr.NoneObj_C_Expr.hard_link;
            if (AL4_system.Is_none(((C_Compiler)THIS.hard_link.Obj).F_e_Max_int)) {
                AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_e_Max_int, C_Expr.New().Obj);
                ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj.write).F_Operation = 11;
                AL4_object.Object_assign_hard(ref ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj.write).F_Var_arg, C_Var.New().Obj);
                ((C_Var)((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj).F_Var_arg.Obj.write).F_Line = 0L;
                // The type is attached with a weak link, while the variable itself is held by a
                // hard link.
                AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)THIS.hard_link.Obj).F_TYPE_INT.Obj);
                ((C_Var)((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj).F_Var_arg.Obj.write).F_Int_c = 2147483647;
                ((C_Var)((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                ((C_Var)((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
            }
            AL4_object.Object_assign_hard(ref result, ((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj);
            return result;
        }
        /// <summary>
        /// Order matters here: the type's Class_ points to the none type while the type constructs,
        /// and only afterwards points to the type itself.
        /// </summary>
        public override void CONSTRUCT()
        {
            base.CONSTRUCT();
            var p2 = C_Type.NoneObj_C_Type.hard_link;
            try {
                AL4_object.Object_assign_hard(ref p2, C_Type.New().Obj);
                AL4_object.Object_assign_hard(ref ((C_Type)p2.Obj.write).F_Parse, C_Parser.New().Obj);
                // The parser links back to this compiler weakly, while the compiler's local p2
                // holds the type hard.
                AL4_object.Object_assign_weak(ref ((C_Parser)((C_Type)p2.Obj).F_Parse.Obj.write).F_Compiler_, THIS.hard_link.Obj);
                AL4_object.Object_assign_weak(ref ((C_Parser)((C_Type)p2.Obj).F_Parse.Obj.write).F_Class_, C_Type.NoneObj_C_Type.hard_link.Obj);
                ((C_Parser)((C_Type)p2.Obj).F_Parse.Obj.write).F_Warning_80 = ((C_Compiler)THIS.hard_link.Obj).F_Warning_80;
                ((C_Type)p2.Obj.write).F_Original_type_index = -1;
                ((C_Type)p2.Obj).Do.CONSTRUCT();
                AL4_object.Object_assign_weak(ref ((C_Parser)((C_Type)p2.Obj).F_Parse.Obj.write).F_Class_, p2.Obj);
                // System types are initialized before M_Init_const runs, and M_Init_const is
                // handed the bootstrap type's parser.
                C_Type.M_Init_system_types(THIS.hard_link);
                THIS.Do.M_Init_const(((C_Type)p2.Obj).F_Parse);
                // Sets the console colors to (7, 0) and turns on ANSI output before the output
                // defaults are set.
                THIS.Do.M_Console_colors(7, 0);
                C_Console.M_Console_ANSI(true);
                ((C_Compiler)THIS.hard_link.Obj.write).F_Destination = "Compiled";
                ((C_Compiler)THIS.hard_link.Obj.write).F_Merge_continued_lines = true;
            }
            finally {
                // Releases the local hard reference even if a step above throws. The type stays
                // alive only through references taken elsewhere.
                p2.Ref_dec_hard();
            }
        }
        public virtual bool M_Allow_save_unlocalized() // C_Compiler
        {
            var result = false;
            // Saving unlocalized text is allowed unless F_Do_not_save_unlocalized is set.
            result = !((C_Compiler)THIS.hard_link.Obj).F_Do_not_save_unlocalized;
            return result;
        }
        public virtual bool M_Want_report_leaks() // C_Compiler
        {
            var result = false;
            // F_want_report_leaks caches a three-way answer: 0 means not yet checked, 1 means yes
            // and -1 means no, so the name search runs only once. For example, a defined name
            // containing "$REPORT_LEAKS" sets the value to 1, and every later call then returns
            // true.
            if (((C_Compiler)THIS.hard_link.Obj).F_want_report_leaks == 0L) {
                if (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.IndexOf("$REPORT_LEAKS") >= 0) ((C_Compiler)THIS.hard_link.Obj.write).F_want_report_leaks = 1; else
                ((C_Compiler)THIS.hard_link.Obj.write).F_want_report_leaks = -1;
            }
            result = ((C_Compiler)THIS.hard_link.Obj).F_want_report_leaks > 0L;
            return result;
        }
    }
}
