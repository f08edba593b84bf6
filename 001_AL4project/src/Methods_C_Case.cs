/*
 * Method set for C_Case objects. On first request it builds cached lists of the integer and string
 * constants among the case's values, and it releases the case's links on destruction. Both Provide
 * methods read through THIS.hard_link.Obj and append through that object's write target.
 */
using System;

namespace AL4_project
{
    public class Methods_C_Case : Methods_C_Statement
    {
        public C_Case THIS
        {
            get {
                if (This_obj == null) {
                    return C_Case.NoneObj_C_Case;
                }
                return (C_Case)This_obj;}
        }
        public Methods_C_Case(C_Case obj_this)
        {
            This_obj = obj_this ;
        }
        public Methods_C_Case()
        {

        }

        /// <summary>
        /// Returns at once if F_Int_values already has entries. Otherwise it appends F_Int_c for
        /// each constant value in F_Values order and skips the rest. If no value is constant the
        /// list stays empty, so the next call scans again.
        /// </summary>
        public virtual void M_Provide_int_values()
        {
            AL4.Ref_obj V_V = C_Var.NoneObj_C_Var.hard_link;
            try {
                if (((C_Case)THIS.hard_link.Obj).F_Int_values.Count > 0)
                    return ;
                int fap18 = ((C_Case)THIS.hard_link.Obj).F_Values.Count;
                int fck18 = 0;
                // Counts down from the value count to 1 so that fap3 runs from 0 upward. The count
                // is read once, before the loop starts.
                for (int loop_for_uid_18=fap18; loop_for_uid_18>fck18;loop_for_uid_18--){
                    int fap3 = fap18-loop_for_uid_18;
                    // V_V holds a hard reference to the current value; the finally block drops it.
                    AL4.AL4_object.Object_assign_hard(ref V_V, ((C_Case)THIS.hard_link.Obj).F_Values.get_obj(fap3).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        AL4.AL4_system.check_long_operation() ;
                    if (((C_Var)((AL4.Ref_obj)V_V).Obj).F_Is_const)
                        ((C_Case)THIS.hard_link.Obj.write).F_Int_values.Add(((C_Var)((AL4.Ref_obj)V_V).Obj).F_Int_c);
                }
            } catch (OutOfMemoryException Any_exc) {AL4.AL4_system.Any_exception(Any_exc); if (AL4.AL4_system.Recursion_counter > 1) {throw;} else  {return ;}
            } finally {V_V.Ref_dec_hard();}
        }
        /// <summary>
        /// String counterpart of M_Provide_int_values. It has the same early return when the cache
        /// is non-empty and skips non-constant values in the same way.
        /// </summary>
        public virtual void M_Provide_str_values()
        {
            AL4.Ref_obj V_V = C_Var.NoneObj_C_Var.hard_link;
            try {
                if (((C_Case)THIS.hard_link.Obj).F_Str_values.Count > 0)
                    return ;
                int fap20 = ((C_Case)THIS.hard_link.Obj).F_Values.Count;
                int fck20 = 0;
                for (int loop_for_uid_20=fap20; loop_for_uid_20>fck20;loop_for_uid_20--){
                    int fap5 = fap20-loop_for_uid_20;
                    AL4.AL4_object.Object_assign_hard(ref V_V, ((C_Case)THIS.hard_link.Obj).F_Values.get_obj(fap5).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        AL4.AL4_system.check_long_operation() ;
                    if (((C_Var)((AL4.Ref_obj)V_V).Obj).F_Is_const)
                        ((C_Case)THIS.hard_link.Obj.write).F_Str_values.Add(((C_Var)((AL4.Ref_obj)V_V).Obj).F_Str_c);
                }
            } catch (OutOfMemoryException Any_exc) {AL4.AL4_system.Any_exception(Any_exc); if (AL4.AL4_system.Recursion_counter > 1) {throw;} else  {return ;}
            } finally {V_V.Ref_dec_hard();}
        }
        /// <summary>
        /// Resets every expression link of the case to the None expression and clears the three
        /// value lists before calling the base DESTRUCT, all inside finally.
        /// </summary>
        public override void DESTRUCT()
        {
try {
} finally {AL4.AL4_object.Object_assign_hard(ref THIS.F_Condition, C_Expr.NoneObj_C_Expr); THIS.F_Values.Clear(); AL4.AL4_object.Object_assign_hard(ref THIS.F_Range1, C_Expr.NoneObj_C_Expr); AL4.AL4_object.Object_assign_hard(ref THIS.F_Range2, C_Expr.NoneObj_C_Expr); AL4.AL4_object.Object_assign_hard(ref THIS.F_Formatted, C_Expr.NoneObj_C_Expr); THIS.F_Int_values.Clear(); THIS.F_Str_values.Clear(); base.DESTRUCT(); ;}
        }
    }
}
