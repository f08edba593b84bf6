/*
 * Per-instance method dispatcher for C_Mathematics; THIS returns the owning object typed as
 * C_Mathematics.
 */
#define AL4_244_sharp
using emJ=AL4.AL4_methods;
using syf=AL4.AL4_yield_functions;
using sy=AL4.AL4_system;
namespace AL4_project
{
public class Methods_C_Mathematics : AL4.Methods_AL4_object
{
public C_Mathematics THIS{get{return (C_Mathematics)This_obj;}}

public Methods_C_Mathematics(C_Mathematics obj_this){This_obj = obj_this;}
public Methods_C_Mathematics(){}
}
}//end of namespace AL4_project
