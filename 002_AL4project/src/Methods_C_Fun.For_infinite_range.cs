/*
 * Compiles an endless FOR loop into a C_For node and answers whether a loop variable belongs to a
 * FOR that has no array to walk. M_compile_for_infinite pushes the new node onto F_Nesting while
 * its body is compiled and pops it afterwards. M_loop_by_range searches that same stack, so it
 * only sees loops whose bodies are being compiled at the time of the call.
 */
using System;
using System.Collections.Generic;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Fun : Methods_AL4_object
    {
        public virtual void M_compile_for_infinite(ArrayObjHard X_Block)
        {
            Ref_obj P_F = C_For.NoneObj_C_For.hard_link;
            string P_Ending_mark = "";
            DynAObjHard P_B = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
            Ref_obj P_S = C_Statement.NoneObj_C_Statement.hard_link;
            try
            {
                try
                {
                    // An endless loop inside a function flagged as a test is reported as an error,
                    // but compilation continues.
                    if (((C_Fun)((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_fun.Obj).F_Is_test)
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[132 + C_Fun.First_localize_item_C_Fun]);
                    ((C_Type)((C_Parser)THIS.F_Parse.Obj).F_Class_.Obj).Do.M_Detect(7);
                    // The node is built and added to X_Block before the body is parsed, so
                    // statements in the body are compiled while the loop already sits in the
                    // enclosing block.
                    AL4_object.Object_assign_hard(ref P_F, C_For.New().Obj);
                    ((C_For)P_F.Obj.write).F_Work = 12;
                    ((C_For)P_F.Obj.write).F_Line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
                    ((C_For)P_F.Obj.write).F_Pos = 0L;
                    AL4_object.Object_assign_weak(ref ((C_For)P_F.Obj.write).F_Function_, THIS.hard_link.Obj);
                    ((C_For)P_F.Obj.write).F_Level = THIS.F_Current_level;
                    ((C_For)P_F.Obj.write).F_Infinite = true;
                    ((C_Statement)P_F.Obj).Do.CONSTRUCT();
                    X_Block.Add(P_F);
                    // The returned mark decides how the loop must close, checked after the body is
                    // done.
                    P_Ending_mark = THIS.Do.M_symbol_starting_block(P_F);
                    ((C_Fun)THIS.write).F_Nesting.Add(P_F);
                    ((C_Fun)THIS.write).F_nesting_level = THIS.F_nesting_level + 1L;
                    // The buffer is emptied so that only statements compiled for this loop are
                    // copied into it.
                    P_B.Delete_range(0, 2147483647L);
                    THIS.Do.M_compile_block(P_B);
                    for (int P_i = P_B.Count, P_z = 0; P_z < P_i; P_z++)
                    {
                        // Each body statement goes into the loop's own block and into the current
                        // function's F_Keep_statements list.
                        AL4_object.Object_assign_hard(ref P_S, P_B.get_obj(P_z).Obj);
                        // The shared counter is decremented per item, and check_long_operation
                        // runs whenever it drops below zero.
                        if (--(AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
                        ((C_For)P_F.Obj.write).F_Block_.Add(P_S);
                        ((C_Fun)((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(P_S);
                    } // for P_z
                    // Popping here must mirror the push above, or later lookups would still see
                    // this loop as open.
                    THIS.F_Nesting.Remove(P_F);
                    ((C_Fun)THIS.write).F_nesting_level = THIS.F_nesting_level - 1L;
                    if (";".Equals(P_Ending_mark)) ((C_Parser)THIS.F_Parse.Obj).Do.M_Want_semicolon("ending infinite FOR at " + AL4_system.Str((double)(((C_For)P_F.Obj).F_Line + 1L)));
                    else ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(P_Ending_mark);
                } // try
                catch (System.OutOfMemoryException P_x)
                {
                    AL4_system.Any_exception(P_x);
                    // Nested calls rethrow the out-of-memory error to their caller, while the
                    // outermost call swallows it after reporting.
                    if (global::AL4.AL4_system.Recursion_counter > 1) throw;
                    else return;
                } // catch P_x
            }
            finally
            {
                // The three references are released in every case, including the early return.
                P_F.Ref_dec_hard();
                P_B.Clear();
                P_S.Ref_dec_hard();
            } // finally
        } // M_compile_for_infinite

        /// <summary>
        /// Walks open loops from the innermost outward and returns true at the first loop whose
        /// F_Var is the same object as X_V and whose F_Array is none. A matching loop that has an
        /// array does not stop the search, and an empty stack gives false.
        /// </summary>
        public virtual bool M_loop_by_range(AL4.Ref_obj X_V)
        {
            bool P_result = false;
            long P_i = 0;
            Ref_obj P_n = C_For.NoneObj_C_For.hard_link;
            try
            {
                long P_to = 0L;
                // The lower bound is -1, so index 0, the outermost loop, is still checked.
                P_to--;
                for (P_i = THIS.F_Nesting.Count - 1; P_i > P_to; P_i--)
                {
                    if (--(AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
                    AL4_object.Object_assign_hard(ref P_n, AL4.AL4_system.As_obj(THIS.F_Nesting.get_obj((int)P_i), C_For.NoneObj_C_For.hard_link).Obj);
                    if ((object)((C_For)P_n.Obj).F_Var.Obj == (object)X_V.Obj)
                    {
                        P_result = AL4.AL4_system.Is_none(((C_For)P_n.Obj).F_Array);
                        if (P_result) return P_result;
                    } // if
                } // for P_i

                return P_result;
            }
            finally
            {
                P_n.Ref_dec_hard();
            } // finally
        } // M_loop_by_range

    } // class Methods_C_Fun

} // namespace AL4_project
