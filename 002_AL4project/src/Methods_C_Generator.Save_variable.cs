/*
 * Emits target code that copies the source expression X_S into the temporary X_Temp: it declares
 * X_Temp with X_S's type, then writes either a New_str call or an assignment built from a
 * synthetic statement. Every emitted line goes to the generator's F_im list, prefixed with
 * F_spaces.
 */
using System;
using AL4;
using static AL4.AL4_object;
namespace AL4_project {
public partial class Methods_C_Generator : AL4.Methods_AL4_object {
public virtual void M_generate_save_variable(Ref_obj X_A, Ref_obj X_S, string X_Temp) {
string Result = "";
Ref_obj Type_opt = C_Generator.St_type_options.New(); 
Ref_obj T = C_Type.NoneObj_C_Type.hard_link;
string Val = "";
Ref_obj S = C_Assign.NoneObj_C_Assign.hard_link;
string Tc = "";
try {
{
Object_assign_hard(ref Type_opt, C_Generator.St_type_options.New().Obj);
((C_Generator.St_type_options)Type_opt.Obj.write).f_Array = false;
((C_Generator.St_type_options)Type_opt.Obj.write).f_Fixed = false;
((C_Generator.St_type_options)Type_opt.Obj.write).f_Weak = false;
// All three type options are cleared before the type text is generated, and the result is trimmed
// before it is used in the declaration.
Result = THIS.Do.M_type_gen(((C_Expr)X_S.Obj).Do.M_Type_expr(), Type_opt);
THIS.Do.M_declare_local_var(X_Temp, C_String_functions.M_Trim(Result), false);
// For a destination type of kind 5, X_Temp first gets M_gen_none_val's value for that type, ahead
// of the later assignment.
if (((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind == 5) {
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + X_Temp + " := " + C_Generator.M_gen_none_val(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr()) + ";");
}
Object_assign_hard(ref T, ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj);
T.Ref_dec_hard();
// The call is built in two steps: a line is added, then the last line (index Count - 1) is
// extended. For X_Temp "t1" and Val "s" this gives "New_str(t1, s);". The early return still runs
// the finally block.
if (((C_Generator)THIS.hard_link.Obj).F_FPC
&& ((C_Type)T.Obj).F_Kind == 3) {
Val = THIS.Do.M_gen_expr(X_S);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "New_str(" + X_Temp + ", ");
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + Val + ");");
return;
}
// This synthetic statement has line and pos 0, the compiler's current function, and X_A's level.
Object_assign_hard(ref S, C_Assign.New().Obj);
((C_Assign)S.Obj.write).F_Line = 0;
((C_Assign)S.Obj.write).F_Pos = 0;
Object_assign_weak(ref ((C_Assign)S.Obj.write).F_Function_, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj);
((C_Assign)S.Obj.write).F_Level = ((C_Assign)X_A.Obj).F_Level;
Object_assign_hard(ref ((C_Assign)S.Obj.write).F_Dest, C_Expr.New().Obj);
((C_Expr)((C_Assign)S.Obj).F_Dest.Obj.write).F_Operation = 5;
Object_assign_hard(ref ((C_Expr)((C_Assign)S.Obj).F_Dest.Obj.write).F_Var_arg, C_Var.New().Obj);
((C_Var)((C_Expr)((C_Assign)S.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Line = 0;
Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)S.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Type_, T.Obj);
((C_Var)((C_Expr)((C_Assign)S.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
Object_assign_hard(ref ((C_Assign)S.Obj.write).F_Source, X_S.Obj);
((C_Statement)S.Obj).Do.CONSTRUCT();
((C_Var)((C_Expr)((C_Assign)S.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.M_Set_final_name(X_Temp);
Tc = THIS.Do.M_generate_assign(S);
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(Tc);
}
} catch (System.OutOfMemoryException ExceptionValue) {
AL4_system.Any_exception(ExceptionValue);
// The exception is rethrown only when Recursion_counter exceeds 1. Otherwise the method returns
// after reporting it.
if (AL4_system.Recursion_counter > 1) throw;
return;
} finally {
{
Type_opt.Discard_struct();
T.Ref_dec_hard();
S.Ref_dec_hard();
}}
}
}
}
