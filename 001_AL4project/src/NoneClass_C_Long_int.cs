using AL4;

namespace AL4_project
{
/// <summary>
/// Method table for the shared None and Dummy instances; it keeps the base behaviour apart from
/// erasing.
/// </summary>
public class Noneclass_C_Long_int : Methods_C_Long_int
{
 // Methods_C_Long_int

 public Noneclass_C_Long_int(C_Long_int obj_this) : base(obj_this)
 {
 } // End of Noneclass_C_Long_int

 /// <summary>
 /// Erasing a shared None or Dummy instance does nothing, so it stays usable by every reference to
 /// it.
 /// </summary>
 public override void Erase()  // : Methods_C_Long_int
 {
 } // End of Erase

} // End of Noneclass_C_Long_int
} // End of namespace AL4_project
