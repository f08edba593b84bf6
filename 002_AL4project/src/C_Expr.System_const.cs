/*
 * Turns a system constant name met by the parser into an expression node. NONE, INF/INFINITY and
 * NAN pick a constant variable held by the compiler and wrap it in a CONST expression. TEST builds
 * a FUN expression bound to the compiler's TEST function and adds it to the current function's
 * expression list.
 */
using AL4;
namespace AL4_project
{
	public partial class C_Expr:AL4.AL4_object
	{
		public static AL4.Ref_obj M_system_const(string X_id,AL4.Ref_obj X_Parse,long X_pos)
		{
			AL4.Ref_obj Lv_Ins=C_Expr.NoneObj_C_Expr.hard_link;
			AL4.Ref_obj Lv_V=C_Var.NoneObj_C_Var.hard_link;
			try
			{
			// An unlisted name leaves Lv_V none, so the none expression is returned.
			switch (X_id)
			{
				case "NONE":
					AL4.AL4_object.Object_assign_hard(ref Lv_V,((C_Compiler)(M_comp(X_Parse).Obj)).F_NONE_c.Obj);
					break;
				case "INF":
				case "INFINITY":
					AL4.AL4_object.Object_assign_hard(ref Lv_V,((C_Compiler)(M_comp(X_Parse).Obj)).F_INFINITY_c.Obj);
					break;
				case "NAN":
					AL4.AL4_object.Object_assign_hard(ref Lv_V,((C_Compiler)(M_comp(X_Parse).Obj)).F_NAN_c.Obj);
					break;
				case "TEST":
					AL4.AL4_object.Object_assign_hard(ref Lv_Ins,New().Obj);
					(Lv_Ins.Obj.write as C_Expr).F_Operation=(byte)(2 /*FUN*/);
					// The function is linked weakly, unlike the constant variable below, which is
					// held hard.
					AL4.AL4_object.Object_assign_weak(ref (Lv_Ins.Obj.write as C_Expr).F_Fun_,((C_Compiler)(M_comp(X_Parse).Obj)).F_TEST_f.Obj);
					(Lv_Ins.Obj.write as C_Expr).F_At_line=(long)((X_Parse.Obj as C_Parser).F_Line);
					(Lv_Ins.Obj.write as C_Expr).F_At_pos=X_pos;
					((C_Fun)((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj).F_All_expr.Add(Lv_Ins);
					return Lv_Ins;
			}
			if(! AL4.AL4_system.Is_none(Lv_V))
			{
				AL4.AL4_object.Object_assign_hard(ref Lv_Ins,New().Obj);
				(Lv_Ins.Obj.write as C_Expr).F_Operation=(byte)(11 /*CONST*/);
				AL4.AL4_object.Object_assign_hard(ref (Lv_Ins.Obj.write as C_Expr).F_Var_arg,Lv_V.Obj);
				(Lv_Ins.Obj.write as C_Expr).F_At_line=(long)((X_Parse.Obj as C_Parser).F_Line);
				(Lv_Ins.Obj.write as C_Expr).F_At_pos=X_pos;
			}
			return Lv_Ins;
			}
			catch(System.OutOfMemoryException System_exception__)
			{
				AL4.AL4_system.Any_exception(System_exception__);
				// Nested calls rethrow; the outermost returns the none expression.
				if(AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				else
				{
					return C_Expr.NoneObj_C_Expr.hard_link;
				}
			}
			finally{
				// Releases Lv_V's hard reference on every exit, including the early TEST return.
				Lv_V.Ref_dec_hard();
			}
		}
	}
}
