/*
 * Dispatcher that init_class_C_Mathematics gives to the NONE and Dummy objects; its Erase does
 * nothing.
 */
#define AL4_244_sharp
using em=AL4.AL4_methods;
using syf=AL4.AL4_yield_functions;
using sy=AL4.AL4_system;
namespace AL4_project
{
public class Noneclass_C_Mathematics : Methods_C_Mathematics
{
 public Noneclass_C_Mathematics(C_Mathematics obj_this):base(obj_this){}

public override void Erase()
{
}

    
}
}//end of namespace AL4_project
