// Sorting by indices: a descendant supplies the comparison and the swap of its own data (M_data_compare, M_data_swap), C_Sorting runs the quicksort over a stack of index ranges.
using System;
using AL4;

namespace AL4_project
{
    public class C_Sorting : AL4_object
    {
        public static int First_localize_item_C_Sorting = 0;
        public static C_Sorting NoneObj_C_Sorting;
        public static C_Sorting DummyObj_C_Sorting;
        public static FixAStr DATA = new FixAStr(new string[] { "" });
        public C_Sorting Write
        {
            get { return (C_Sorting)write; }
            set { write = value; }
        }
        public static Ref_obj New()
        {
            C_Sorting Result = new C_Sorting();
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_Sorting Result)
        {
        }
        public static void Do_init_fields_not_simple(C_Sorting Result)
        {
            Result.F_levels_stack = new DynAInt();
        }
        public static Ref_obj New_nofields()
        {
            C_Sorting Result = new C_Sorting();
            Result.hard_link = new Ref_obj(Result, 2);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj r = New();
            r.Obj.Owned_by(owner);
            return r;
        }
        public static void init_class_C_Sorting()
        {
            NoneObj_C_Sorting = (C_Sorting)New_nofields().Obj;
            NoneObj_C_Sorting.hard_link.Count = -1;
            NoneObj_C_Sorting.Is_NONE_object = true;
            DummyObj_C_Sorting = (C_Sorting)New_nofields().Obj;
            NoneObj_C_Sorting.write = DummyObj_C_Sorting;
            NoneObj_C_Sorting.DO = new Noneclass_C_Sorting(NoneObj_C_Sorting);
            DummyObj_C_Sorting.DO = new Noneclass_C_Sorting(DummyObj_C_Sorting);
        }
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        public override Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Sorting.hard_link;
        }
        public Methods_C_Sorting Do
        {
            get { return (Methods_C_Sorting)DO; }
        }
        /// <summary>
        /// Ranges still to be sorted, two items each: the first index and the index after the last.
        /// </summary>
        public DynAInt F_levels_stack;
        public C_Sorting()
        {
            DO = new Methods_C_Sorting(this);
        }
        /// <summary>
        /// One step of the quicksort: takes the last range from F_levels_stack, partitions it
        /// around its last element with M_data_compare and M_data_swap, and pushes the two parts
        /// that still have two elements or more. Each step puts one element in its final place, so
        /// X_Count + 1 steps always empty the stack.
        /// </summary>
        public static void M_data_sort_helper(Ref_obj X_S)
        {
            int V_lo = 0;
            int V_hi = 0;
            int V_pivot = 0;
            int V_store = 0;
            int V_n = ((C_Sorting)X_S.Obj).F_levels_stack.Count;
            if (V_n < 2)
            {
                ((C_Sorting)X_S.Obj.write).F_levels_stack.Clear();
                return;
            }
            V_lo = ((C_Sorting)X_S.Obj).F_levels_stack.get_int(V_n - 2);
            V_hi = ((C_Sorting)X_S.Obj).F_levels_stack.get_int(V_n - 1);
            ((C_Sorting)X_S.Obj.write).F_levels_stack.Delete(V_n - 1);
            ((C_Sorting)X_S.Obj.write).F_levels_stack.Delete(V_n - 2);
            if (V_hi - V_lo < 2)
            {
                return;
            }
            V_pivot = V_hi - 1;
            V_store = V_lo;
            for (int V_i = V_lo; V_i < V_pivot; V_i++)
            {
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4_system.check_long_operation();
                }
                if (((C_Sorting)X_S.Obj).Do.M_data_compare(V_i, V_pivot) < 0)
                {
                    if (V_i != V_store)
                    {
                        ((C_Sorting)X_S.Obj).Do.M_data_swap(V_i, V_store);
                    }
                    V_store++;
                }
            }
            if (V_store != V_pivot)
            {
                ((C_Sorting)X_S.Obj).Do.M_data_swap(V_store, V_pivot);
            }
            if (V_store - V_lo >= 2)
            {
                ((C_Sorting)X_S.Obj.write).F_levels_stack.Add(V_lo);
                ((C_Sorting)X_S.Obj.write).F_levels_stack.Add(V_store);
            }
            if (V_hi - V_store - 1 >= 2)
            {
                ((C_Sorting)X_S.Obj.write).F_levels_stack.Add(V_store + 1);
                ((C_Sorting)X_S.Obj.write).F_levels_stack.Add(V_hi);
            }
        }
        /// <summary>
        /// The greater of X_A and X_B.
        /// </summary>
        public static int M_Max1(int X_A, int X_B)
        {
            return (X_A > X_B) ? X_A : X_B;
        }
    }
}
