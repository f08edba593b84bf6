/*
 * Methods_C_File_path with Erase overridden to do nothing; everything else is inherited unchanged.
 */
#define AL4_244_sharp
using sy=AL4.AL4_system;
namespace AL4_project
{
public class Noneclass_C_File_path : Methods_C_File_path
{
 public Noneclass_C_File_path(C_File_path obj_this):base(obj_this){}

public override void Erase()
{
}
}
}//end of namespace AL4_project
