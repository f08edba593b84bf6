/*
 * Do-nothing dispatcher for NONE statements: such a statement reports itself as neither a jump nor
 * containing function calls, and its test output prints nothing.
 */
using AL4;

namespace AL4_project
{ /* C_Statement_methods */
 
public class Noneclass_C_Statement : Methods_C_Statement
{
    public Noneclass_C_Statement(C_Statement obj_this) : base(obj_this) {}

    public override void Erase() {}
    public override bool M_Is_jump()
    {
        return false;
    }
    public override bool M_Has_function_calls()
    {
        return false;
    }
    public override void M_Test_output() {}
}

} /* namespace */
