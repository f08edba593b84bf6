/*
 * Writes the C# case labels and case bodies for an integer or enum switch into the generator's
 * output list F_o. For each statement in the switch's block, it first writes the labels: one per
 * listed value, one per integer in an inclusive range, or default. It then raises the shared
 * F_spaces indentation by eight spaces and generates the body through M_generate_block. Finally it
 * appends break when the body does not end in a jump, and restores F_spaces in finally blocks so
 * later output keeps the outer indentation.
 */
using AL4;
using System;
#pragma warning disable 162, 219, 659, 1572, 1574
namespace AL4_project {
    public partial class Methods_C_Generator : AL4.Methods_AL4_object {
        public virtual void M_gen_switch_int_enum_cases(AL4.Ref_obj X_Sw) {
            // These hard links are released in the outer finally through Ref_dec_hard, however the
            // loop ends.
            AL4.Ref_obj i_C_Statement = C_Statement.NoneObj_C_Statement.hard_link;
            AL4.Ref_obj i_C_Case = C_Case.NoneObj_C_Case.hard_link;
            AL4.Ref_obj i_C_Var = C_Var.NoneObj_C_Var.hard_link;
            int i_i = 0;
            // The profiler counter name; while it is empty, no inc_cnt line is written after a
            // body.
            string i_s_cnt = "";
            try {
                for (int ForEnd__0 = ((C_Case)X_Sw.Obj).F_Block_.Count, _i = 0; _i < ForEnd__0; _i++) {
                    AL4_object.Object_assign_hard(ref i_C_Statement, ((C_Case)X_Sw.Obj).F_Block_.get_obj(_i).Obj);
                    // Each step lowers the global activity counter, and check_long_operation is
                    // called once it drops below zero.
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                    // The statement is converted to C_Case with NoneObj_C_Case passed as the
                    // fallback for As_obj.
                    AL4_object.Object_assign_hard(ref i_C_Case, AL4.AL4_system.As_obj(i_C_Statement, C_Case.NoneObj_C_Case.hard_link).Obj);
                    // Kind 8 with explicit values writes one label per value, using its F_Int_c
                    // constant.
                    if (((C_Case)i_C_Case.Obj).F_Work == 8 && ((C_Case)i_C_Case.Obj).F_Values.Count > 0) {
                        for (int ForEnd__1 = ((C_Case)AL4.AL4_system.As_obj(i_C_Statement, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.Count, __i = 0; __i < ForEnd__1; __i++) {
                            AL4_object.Object_assign_hard(ref i_C_Var, ((C_Case)AL4.AL4_system.As_obj(i_C_Statement, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.get_obj(__i).Obj);
                            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "case " + AL4.AL4_system.Str(((C_Var)i_C_Var.Obj).F_Int_c) + ":");
                        }
                    }
                    // Kind 8 without values expands the range from F_Range1 to F_Range2 inclusive.
                    // For example, 3 and 5 give _as = 6 and the labels case 3, case 4 and case 5.
                    // If F_Range2 is below F_Range1, no label is written.
                    if (((C_Case)i_C_Case.Obj).F_Work == 8 && ((C_Case)i_C_Case.Obj).F_Values.Count == 0) {
                        int _x = ((C_Var)((C_Expr)((C_Case)i_C_Case.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c;
                        int _as = ((C_Var)((C_Expr)((C_Case)i_C_Case.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c;
                        _as++;
                        i_i = _x;
                        for (; i_i < _as; i_i++) {
                            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "case " + AL4.AL4_system.Str(i_i) + ":");
                        }
                    }
                    // Kind 9 writes the default label, and the body below is generated for every
                    // statement.
                    if (((C_Statement)i_C_Statement.Obj).F_Work == 9) {
                        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "default:");
                    }
                    // The outer indentation is saved so the finally can restore it even if body
                    // generation throws.
                    string __spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces;
                    try {
                        ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(8);
                        // Counters are made only when the first symbol of F_use_profiler is B or A
                        // and the compiler is not in final mode.
                        if (AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0).Length > 0 && "BA".IndexOf(AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0)) >= 0 && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
                            string __spaces1 = ((C_Generator)THIS.hard_link.Obj).F_spaces;
                            try {
                                ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + "  /**/";
                                i_s_cnt = THIS.Do.M_make_cnt(((C_Statement)i_C_Statement.Obj).F_Line);
                            }
                            finally {
                                ((C_Generator)THIS.hard_link.Obj.write).F_spaces = __spaces1;
                            }
                        }
                        THIS.Do.M_generate_block(((C_Statement)i_C_Statement.Obj).F_Block_);
                        if (!"".Equals(i_s_cnt)) {
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_" + i_s_cnt + ", ref CNT1_" + i_s_cnt + ");");
                        }
                        // C# forbids falling from one case section into the next, so break is
                        // added unless the last statement is a jump. An empty body also gets
                        // break.
                        if (((C_Statement)i_C_Statement.Obj).F_Block_.Count == 0 || !((C_Statement)((C_Statement)i_C_Statement.Obj).F_Block_.get_obj(((C_Statement)i_C_Statement.Obj).F_Block_.Count - 1).Obj).Do.M_Is_jump()) {
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "break;");
                        }
                    }
                    finally {
                        ((C_Generator)THIS.hard_link.Obj.write).F_spaces = __spaces;
                    }
                }
            }
            catch (System.OutOfMemoryException __Exception) {
                // Out-of-memory is reported, then rethrown when the recursion counter is above
                // one; otherwise the method returns with only partial output.
                AL4.AL4_system.Any_exception(__Exception);
                if (AL4.AL4_system.Recursion_counter > 1) { throw; } else { return; }
            }
            finally {
                // These calls release the hard links taken by Object_assign_hard during the loop.
                i_C_Statement.Ref_dec_hard();
                i_C_Case.Ref_dec_hard();
                i_C_Var.Ref_dec_hard();
            }
        }
    }
}
