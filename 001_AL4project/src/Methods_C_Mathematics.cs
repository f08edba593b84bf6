/*
 * Methods wrapper for C_Mathematics whose THIS returns the shared NONE object when no instance is
 * attached, so callers never get null.
 */
using AL4;

namespace AL4_project
{
public class Methods_C_Mathematics : Methods_AL4_object
{
  public C_Mathematics THIS { 
   get 
    { 
     if (This_obj == null) return C_Mathematics.NoneObj_C_Mathematics;
     else return ((C_Mathematics)This_obj);
    } 
  }

  public Methods_C_Mathematics(C_Mathematics obj_this) 
  {
   This_obj = obj_this;
  }

  public Methods_C_Mathematics() 
  {
  }

} // End of class Methods_C_Mathematics
} // End of namespace AL4_project
