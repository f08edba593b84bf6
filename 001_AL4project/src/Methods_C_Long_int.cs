// Method table of C_Long_int: every long operation of the class is static, so it holds only THIS.
using AL4;

namespace AL4_project
{
/// <summary>
/// Method wrapper for C_Long_int; THIS falls back to the None object when unset.
/// </summary>
public class Methods_C_Long_int : Methods_AL4_object
{
 public C_Long_int THIS
 {
  get
  {
   if (This_obj==null) return C_Long_int.NoneObj_C_Long_int;
   return (C_Long_int) This_obj;
  }
 } // End of THIS

 public Methods_C_Long_int(C_Long_int obj_this)
 {
  This_obj = obj_this;
 } // End of Methods_C_Long_int

 public Methods_C_Long_int()
 {
 } // End of Methods_C_Long_int

} // End of Methods_C_Long_int
} // End of namespace AL4_project
