/*
 * Drives the sorting of a C_Sorting object. M_Data_sort seeds the object's F_levels_stack with 0
 * and the count, then calls C_Sorting.M_data_sort_helper repeatedly until the stack empties.
 * Compare and swap are virtual; the base versions return 0 and do nothing.
 */
using System;
using AL4;

namespace AL4_project
{
    public class Methods_C_Sorting : Methods_AL4_object
    {
        public new C_Sorting THIS { 
            get {
                // A method object with no target answers with C_Sorting's NONE object.
                if (This_obj == null) return C_Sorting.NoneObj_C_Sorting;
                return (C_Sorting)This_obj;
            } 
        }
        
        public Methods_C_Sorting(C_Sorting obj_this) { This_obj = obj_this; }
        public Methods_C_Sorting() { }

        /// <summary>
        /// The loop runs at most X_Count + 1 times, so it ends even if the stack never empties.
        /// OutOfMemoryException is reported and rethrown only when Recursion_counter exceeds 1.
        /// </summary>
        public virtual void M_Data_sort(long X_Count)
        {
            long Y_Count = 0;
            try
            {
                ((C_Sorting)THIS.hard_link.Obj).F_levels_stack.Clear();
                ((C_Sorting)THIS.hard_link.Obj.write).F_levels_stack.Add(0);
                ((C_Sorting)THIS.hard_link.Obj.write).F_levels_stack.Add((int)X_Count);
                {
                    long Local_stop_1 = X_Count + 1;
                    for (Y_Count = 0; Y_Count < Local_stop_1; (Y_Count)++)
                    {
                        (AL4_system.global_activity_counter)--;
                        if (AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        if ((((C_Sorting)THIS.hard_link.Obj).F_levels_stack).Count == 0) break;
                        C_Sorting.M_data_sort_helper(THIS.hard_link);
                    }
                }
            }
            catch (OutOfMemoryException E)
            {
                AL4_system.Any_exception(E);
                if (AL4_system.Recursion_counter > 1) throw;
            }
        }

        public virtual long M_data_compare(long X_E1, long X_E2)
        {
            long R_Result = 0;
            return R_Result;
        }

        public virtual void M_data_swap(long X_E1, long X_E2)
        {
        }

        /// <summary>
        /// Clears the levels stack before handing over to base.DESTRUCT.
        /// </summary>
        public override void DESTRUCT()
        {
            try
            {
            }
            finally
            {
                THIS.F_levels_stack.Clear();
                base.DESTRUCT();
            }
        }
    }
}
