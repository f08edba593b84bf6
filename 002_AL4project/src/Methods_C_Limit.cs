/*
 * Method table for C_Limit objects; it adds to Methods_C_Case only a typed THIS that falls back to
 * C_Limit's NONE object.
 */
namespace AL4_project
{
  public class Methods_C_Limit : Methods_C_Case
  {
    new public C_Limit THIS {
      get {
        if (This_obj == null) return C_Limit.NoneObj_C_Limit;
        return (C_Limit)This_obj; 
      }
    }

    public Methods_C_Limit(C_Limit obj_this) {
      This_obj = obj_this;
    }
    public Methods_C_Limit() {
    }

  }


}
