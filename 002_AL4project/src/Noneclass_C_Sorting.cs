/*
 * Do-nothing dispatcher for NONE sorting objects: sorting and swapping are ignored, and every
 * comparison of two elements returns 0.
 */
using AL4;

namespace AL4_project
{ /* C_Sorting_methods */
 
public class Noneclass_C_Sorting : Methods_C_Sorting
{
    public Noneclass_C_Sorting(C_Sorting obj_this) : base(obj_this) {}

    public override void Erase() {}
    public override void M_Data_sort(long X_Count) {}
    public override long M_data_compare(long X_E1,long X_E2)
    {
        return 0;
    }
    public override void M_data_swap(long X_E1,long X_E2) {}
}

} /* namespace */
