/*
 * Compiles whole-structure assignments and setter calls, and decides whether an assignment target
 * is read-only or local-only. M_assign_structure_but_list parses an optional list of excluded left
 * fields, then the '=' and the right expression, then an optional ', BUT (...)' list of excluded
 * right fields. It pairs each remaining left field with the right field of the same first name.
 * For each pair it stores both fields in F_temp_Dest and F_temp_Source and calls
 * M_assign_1_field_structure, which appends one field assignment to the block.
 * M_call_setter_of_dot appends a setter call statement, and the two predicates walk an
 * expression's Arg1_ chain recursively, counted by AL4_system.Recursion_counter.
 */
namespace AL4_project
{
using AL4;
public partial class Methods_C_Fun : Methods_AL4_object
{
/// <summary>
/// Expands one structure assignment into per-field assignment statements appended to X_Block;
/// X_Left must already be a recognized expression of structure type.
/// </summary>
public virtual void M_assign_structure_but_list(Ref_obj X_Left, ArrayObjHard X_Block)
{
	// Shared index for both name-list loops; it only caps the iteration count, because the loops
	// normally end at the break when no comma follows.
	long I1 = 0;
	// Names excluded on the left side; a left field is skipped when any of its names appears here.
	DynAStr V_all_from_Expr = new DynAStr();
	Ref_obj V_field_item = C_Var.NoneObj_C_Var.hard_link;
	long V_Pos = 0;
	Ref_obj V_Expr2 = C_Expr.NoneObj_C_Expr.hard_link;
	bool V_has_fun_call = false;
	DynAStr V_all_from_Expr2 = new DynAStr();
	Ref_obj V_field_item2 = C_Var.NoneObj_C_Var.hard_link;
	Ref_obj V_v = C_Var.NoneObj_C_Var.hard_link;
	string V_from_Expr = "";
	Ref_obj V_v2 = C_Var.NoneObj_C_Var.hard_link;
	string V_from_Expr2 = "";
	try {
		if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("(")) {
			long V_From = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
			long V_To = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
			V_To = V_To + 1;
			// The bound is M_Last() + 1 positions after the current position, so the list cannot
			// take more iterations than that.
			I1 = V_From;
long stop1 = V_To;
			for (; I1 < stop1; I1 ++) {
// Each loop iteration decrements the global activity counter; once it drops below zero,
// check_long_operation is called.
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {AL4_system.check_long_operation();}
				V_all_from_Expr.Add(((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident());
				AL4_object.Object_assign_hard(ref V_field_item, C_Var.NoneObj_C_Var.hard_link.Obj);
				// The field is looked up in the left expression's type by the name just parsed,
				// which is the last entry of the list.
				AL4_object.Object_assign_hard(ref V_field_item, ((C_Type) ((C_Expr) X_Left.Obj).Do.M_Type_expr().Obj).Do.M_Find_field(V_all_from_Expr.get_str(V_all_from_Expr.Count - 1)).Obj);
				V_field_item.Ref_dec_hard();
				// An array field must be written with an empty "[]" after its name in the
				// exclusion list.
				if (((C_Var) V_field_item.Obj).F_Is_array) {
					((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("[");
					((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
				}
				if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",") == false) break;
			}
			((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
		}
		((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("=");
		// Start of the right expression, kept so that a type error can be reported there rather
		// than after the expression.
		V_Pos = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
		AL4_object.Object_assign_hard(ref V_Expr2, C_Expr.M_Recognize(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj);
		((C_Fun) THIS.hard_link.Obj).F_All_expr.Add(V_Expr2);
		V_Expr2.Ref_dec_hard();
		// The right expression's type must have kind 6. The parser position is moved back to V_Pos
		// only for the error report and restored in the finally block.
		if (((C_Type) ((C_Expr) V_Expr2.Obj).Do.M_Type_expr().Obj).F_Kind != 6) {
			long XXPOS = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
			try {
				((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = V_Pos;
				((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[309 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
			}
			finally {
((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = XXPOS;}
		}
		// Neither side may contain function calls; both are checked before the error is raised.
		V_has_fun_call = ((C_Expr) X_Left.Obj).Do.M_Has_function_calls();
		V_has_fun_call = V_has_fun_call || ((C_Expr) V_Expr2.Obj).Do.M_Has_function_calls();
		if (V_has_fun_call) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[310 + C_Fun.First_localize_item_C_Fun]);
		// An optional ", BUT (name, ...)" tail lists right-side fields to exclude, parsed the same
		// way as the left list.
		if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",") != false) {
			((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("BUT");
			((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("(");
			long V_From2 = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
			long V_To2 = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
			V_To2 = V_To2 + 1;
			I1 = V_From2;
long stop2 = V_To2;
			for (; I1 < stop2; I1 ++) {
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {AL4_system.check_long_operation();}
				V_all_from_Expr2.Add(((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident());
				AL4_object.Object_assign_hard(ref V_field_item2, C_Var.NoneObj_C_Var.hard_link.Obj);
				// Unlike the left list, these names are resolved in the right expression's type.
				AL4_object.Object_assign_hard(ref V_field_item2, ((C_Type) ((C_Expr) V_Expr2.Obj).Do.M_Type_expr().Obj).Do.M_Find_field(V_all_from_Expr2.get_str(V_all_from_Expr2.Count - 1)).Obj);
				V_field_item2.Ref_dec_hard();
				if (((C_Var) V_field_item2.Obj).F_Is_array) {
					((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("[");
					((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
				}
				if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",") == false) break;
			}
			((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
		}
		// Walks every field of the left type; each one is either skipped, paired with a right
		// field, or reported as unmatched.
		long stop3 = ((C_Type) ((C_Expr) X_Left.Obj).Do.M_Type_expr().Obj).F_Field.Count;
		for(int XXI498 = 0; XXI498 < stop3; XXI498 ++) {
			AL4_object.Object_assign_hard(ref V_v, ((C_Type) ((C_Expr) X_Left.Obj).Do.M_Type_expr().Obj).F_Field.get_obj(XXI498).Obj);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {AL4_system.check_long_operation();}
			bool V_done = false;
			long stop4 = V_all_from_Expr.Count;
			for(int XXI499 = 0; XXI499 < stop4; XXI499 ++) {
				V_from_Expr = V_all_from_Expr.get_str(XXI499);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {AL4_system.check_long_operation();}
				// V_done is set when any name of the left field was excluded, so the field gets
				// neither an assignment nor an error.
				if (((C_Var) V_v.Obj).F_Names.IndexOf(V_from_Expr) >= 0) { V_done = true; break; }
			}
			if (V_done) continue;
			// Searches the right type for the counterpart of the current left field.
			long stop5 = ((C_Type) ((C_Expr) V_Expr2.Obj).Do.M_Type_expr().Obj).F_Field.Count;
			for(int XXI500 = 0; XXI500 < stop5; XXI500 ++) {
				AL4_object.Object_assign_hard(ref V_v2, ((C_Type) ((C_Expr) V_Expr2.Obj).Do.M_Type_expr().Obj).F_Field.get_obj(XXI500).Obj);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {AL4_system.check_long_operation();}
				// Fields are matched by their first name only. For example, a left field "X" pairs
				// with the right field "X" regardless of position.
				if (((C_Var) V_v.Obj).F_Names.get_str(0).Equals(((C_Var) V_v2.Obj).F_Names.get_str(0))) {
					long stop6 = V_all_from_Expr2.Count;
					for(int XXI501 = 0; XXI501 < stop6; XXI501 ++) {
						V_from_Expr2 = V_all_from_Expr2.get_str(XXI501);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {AL4_system.check_long_operation();}
						if (((C_Var) V_v2.Obj).F_Names.IndexOf(V_from_Expr2) >= 0) { V_done = true; break; }
					}
					// A matched pair whose right field was excluded with BUT is consumed silently:
					// V_done still becomes true below, so no unmatched error follows.
					if (V_done == false) {
						// Types are compared by object identity, not by structural equality.
						if ((object) ((C_Var) V_v2.Obj).F_Type_.Obj != (object) ((C_Var) V_v.Obj).F_Type_.Obj) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[311 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var) V_v2.Obj).F_Names.get_str(0));
						if (((C_Var) V_v2.Obj).F_Is_array && ((C_Var) V_v.Obj).F_Is_array == false) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[312 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Var) V_v2.Obj).F_Names.get_str(0));
						if (((C_Var) V_v2.Obj).F_Is_array == false && ((C_Var) V_v.Obj).F_Is_array) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[313 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Var) V_v2.Obj).F_Names.get_str(0));
						// This check runs only when the right field is an array; the fixed flags
						// of both sides must then agree.
						if (((C_Var) V_v2.Obj).F_Is_array && ((C_Var) V_v2.Obj).F_Is_fixed != ((C_Var) V_v.Obj).F_Is_fixed) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("Fixed arrays can be assigned only to fixed arrays");
						// The pair is handed over through F_temp_Dest and F_temp_Source on the
						// function object, so both must be set before the call that reads them.
						AL4_object.Object_assign_hard(ref ((C_Fun) THIS.hard_link.Obj.write).F_temp_Dest, V_v.Obj);
						AL4_object.Object_assign_hard(ref ((C_Fun) THIS.hard_link.Obj.write).F_temp_Source, V_v2.Obj);
						THIS.Do.M_assign_1_field_structure(X_Left, V_Expr2, X_Block);
					}
					V_done = true;
					break;
				}
			}
			// Reaching the error below means no right field shares the left field's first name and
			// the left field was not excluded.
			if (V_done) continue;
			((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[314 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Var) V_v.Obj).F_Names.get_str(0));
}
	}
	catch(System.OutOfMemoryException e) {
		// On out-of-memory the error is reported. It is rethrown when Recursion_counter shows a
		// nested call, and otherwise the method returns.
		AL4_system.Any_exception(e);
		if (AL4_system.Recursion_counter > 1) throw;
		return;
	}
	finally {
		// Hard references and lists are released on every exit path, including after errors.
		V_all_from_Expr.Clear(); V_field_item.Ref_dec_hard(); V_Expr2.Ref_dec_hard(); V_all_from_Expr2.Clear(); V_field_item2.Ref_dec_hard(); V_v.Ref_dec_hard(); V_v2.Ref_dec_hard();
	}
}
// --------------------------------------
public virtual void M_assign_1_field_structure(Ref_obj X_Left, Ref_obj X_Right, ArrayObjHard X_Block)
{
	Ref_obj V_Left_field = C_Var.NoneObj_C_Var.hard_link;
	Ref_obj V_Right_field = C_Var.NoneObj_C_Var.hard_link;
	Ref_obj V_A = C_Assign.NoneObj_C_Assign.hard_link;
	Ref_obj V_exp = C_Expr.NoneObj_C_Expr.hard_link;
	try {
		// The field pair comes from F_temp_Dest and F_temp_Source, set by
		// M_assign_structure_but_list just before the call.
		AL4_object.Object_assign_hard(ref V_Left_field, ((C_Fun) THIS.hard_link.Obj).F_temp_Dest.Obj);
		AL4_object.Object_assign_hard(ref V_Right_field, ((C_Fun) THIS.hard_link.Obj).F_temp_Source.Obj);
		// Only non-array fields produce a statement; array fields take the error branch below.
		if (((C_Var) V_Left_field.Obj).F_Is_array == false) {
			AL4_object.Object_assign_hard(ref V_A, C_Assign.New().Obj);
			AL4_object.Object_assign_hard(ref ((C_Assign) V_A.Obj.write).F_Dest, C_Expr.New().Obj);
			((C_Expr) ((C_Assign) V_A.Obj).F_Dest.Obj.write).F_Operation = 7;
			// Arg1_ holds a weak link to X_Left, while the field itself is held by a hard link.
			AL4_object.Object_assign_weak(ref ((C_Expr) ((C_Assign) V_A.Obj).F_Dest.Obj.write).F_Arg1_, X_Left.Obj);
			AL4_object.Object_assign_hard(ref ((C_Expr) ((C_Assign) V_A.Obj).F_Dest.Obj.write).F_Var_arg, V_Left_field.Obj);
			AL4_object.Object_assign_hard(ref ((C_Assign) V_A.Obj.write).F_Source, C_Expr.New().Obj);
			((C_Expr) ((C_Assign) V_A.Obj).F_Source.Obj.write).F_Operation = 7;
			AL4_object.Object_assign_weak(ref ((C_Expr) ((C_Assign) V_A.Obj).F_Source.Obj.write).F_Arg1_, X_Right.Obj);
			AL4_object.Object_assign_hard(ref ((C_Expr) ((C_Assign) V_A.Obj).F_Source.Obj.write).F_Var_arg, V_Right_field.Obj);
			((C_Assign) V_A.Obj.write).F_Line = 0;
			((C_Assign) V_A.Obj.write).F_Pos = 0;
			AL4_object.Object_assign_weak(ref ((C_Assign) V_A.Obj.write).F_Function_, THIS.hard_link.Obj);
			((C_Assign) V_A.Obj.write).F_Level = ((C_Fun) THIS.hard_link.Obj).F_Current_level;
			((C_Statement) V_A.Obj).Do.CONSTRUCT();
			// The statement is appended before its source may be replaced below; the replacement
			// is made on this same statement object.
			X_Block.Add(V_A);
			// When the right field's type has kind 6, the plain field read is wrapped in an
			// operation-4 call to the compiler's clone system function. The original read is kept
			// in F_All_expr and becomes the call's only item.
			if (((C_Type) ((C_Var) V_Right_field.Obj).F_Type_.Obj).F_Kind == 6) {
				AL4_object.Object_assign_hard(ref V_exp, ((C_Assign) V_A.Obj).F_Source.Obj);
				((C_Fun) THIS.hard_link.Obj.write).F_All_expr.Add(V_exp);
				AL4_object.Object_assign_hard(ref ((C_Assign) V_A.Obj.write).F_Source, C_Expr.New().Obj);
				((C_Expr) ((C_Assign) V_A.Obj).F_Source.Obj.write).F_Operation = 4;
				AL4_object.Object_assign_weak(ref ((C_Expr) ((C_Assign) V_A.Obj).F_Source.Obj.write).F_Fun_, ((C_Compiler) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_SYSFUN_Clone.Obj);
				((C_Expr) ((C_Assign) V_A.Obj).F_Source.Obj.write).F_Items_.Add(V_exp);
			}
		}
		else {
			((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[315 + C_Fun.First_localize_item_C_Fun]);
		}
	}
	catch(System.OutOfMemoryException e) {
		AL4_system.Any_exception(e);
		if (AL4_system.Recursion_counter > 1) throw;
		return;
	}
	finally {
		V_Left_field.Ref_dec_hard(); V_Right_field.Ref_dec_hard(); V_A.Ref_dec_hard(); V_exp.Ref_dec_hard();
	}
}
// --------------------------------------
public virtual void M_call_setter_of_dot(Ref_obj X_Left, ArrayObjHard X_Block)
{
	// Builds a statement with only a Source: a setter call on the object of X_Left, with X_Left's
	// items as the leading arguments and the parsed value as the last one.
	Ref_obj V_A = C_Assign.NoneObj_C_Assign.hard_link;
	Ref_obj V_item = C_Expr.NoneObj_C_Expr.hard_link;
	Ref_obj V_exp = C_Expr.NoneObj_C_Expr.hard_link;
	try {
		// Line and position come from the parser's current line and F_ident_pos, so the statement
		// points at the identifier being assigned.
		AL4_object.Object_assign_hard(ref V_A, C_Assign.New().Obj);
		((C_Assign) V_A.Obj.write).F_Line = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
		((C_Assign) V_A.Obj.write).F_Pos = ((C_Fun) THIS.hard_link.Obj).F_ident_pos;
		AL4_object.Object_assign_weak(ref ((C_Assign) V_A.Obj.write).F_Function_, THIS.hard_link.Obj);
		((C_Assign) V_A.Obj.write).F_Level = ((C_Fun) THIS.hard_link.Obj).F_Current_level;
		// Operation 2 calls F_Fun_, which here is the setter of the function referenced by X_Left;
		// F_This_ is taken from X_Left.
		AL4_object.Object_assign_hard(ref ((C_Assign) V_A.Obj.write).F_Source, C_Expr.New().Obj);
		((C_Expr) ((C_Assign) V_A.Obj).F_Source.Obj.write).F_Operation = 2;
		AL4_object.Object_assign_weak(ref ((C_Expr) ((C_Assign) V_A.Obj).F_Source.Obj.write).F_Fun_, ((C_Fun) ((C_Expr) X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj);
		AL4_object.Object_assign_weak(ref ((C_Expr) ((C_Assign) V_A.Obj).F_Source.Obj.write).F_This_, ((C_Expr) X_Left.Obj).F_This_.Obj);
		((C_Statement) V_A.Obj).Do.CONSTRUCT();
		X_Block.Add(V_A);
		// The setter is added to F_Call_functions_ only once, while its usage and reference counts
		// below grow on every call.
		if (((C_Fun) THIS.hard_link.Obj).F_Call_functions_.IndexOf(((C_Fun) ((C_Expr) X_Left.Obj).F_Fun_.Obj).F_Setter_) < 0) ((C_Fun) THIS.hard_link.Obj.write).F_Call_functions_.Add(((C_Fun) ((C_Expr) X_Left.Obj).F_Fun_.Obj).F_Setter_);
		((C_Fun) ((C_Fun) ((C_Expr) X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj.write).F_Usage_count = ((C_Fun) ((C_Fun) ((C_Expr) X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Usage_count + 1;
		((C_Fun) ((C_Fun) ((C_Expr) X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj.write).F_Count_ref = ((C_Fun) ((C_Fun) ((C_Expr) X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Count_ref + 1;
		// X_Left's index or argument items are copied in order. For example, with X_Left items [i]
		// and parsed value v, the call gets items [i, v].
		long stop7 = ((C_Expr) X_Left.Obj).F_Items_.Count;
		for(int XXI502 = 0; XXI502 < stop7; XXI502 ++) {
			AL4_object.Object_assign_hard(ref V_item, ((C_Expr) X_Left.Obj).F_Items_.get_obj(XXI502).Obj);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {AL4_system.check_long_operation();}
			((C_Expr) ((C_Assign) V_A.Obj).F_Source.Obj.write).F_Items_.Add(V_item);
		}
		// The value is recognized with the type kind of the setter's last parameter, which
		// receives the assigned value.
		AL4_object.Object_assign_hard(ref V_exp, C_Expr.M_Recognize_typed(((C_Fun) THIS.hard_link.Obj).F_Parse, ((C_Type) ((C_Var) ((C_Fun) ((C_Fun) ((C_Expr) X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Param.get_obj(((C_Fun) ((C_Fun) ((C_Expr) X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Param.Count - 1).Obj).F_Type_.Obj).F_Kind).Obj);
		((C_Fun) THIS.hard_link.Obj).F_All_expr.Add(V_exp);
		V_exp.Ref_dec_hard();
		// Array values are rejected, and the value must also be type-compatible with that last
		// parameter.
		if (((C_Expr) V_exp.Obj).Do.M_Is_array()) {
			((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[316 + C_Fun.First_localize_item_C_Fun]);
		}
		if (THIS.Do.M_Check_types_compat(((C_Var) ((C_Fun) ((C_Fun) ((C_Expr) X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Param.get_obj(((C_Fun) ((C_Fun) ((C_Expr) X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Param.Count - 1).Obj).F_Type_, ((C_Expr) V_exp.Obj).Do.M_Type_expr()) == false) {
			((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[317 + C_Fun.First_localize_item_C_Fun]);
		}
		((C_Expr) ((C_Assign) V_A.Obj).F_Source.Obj.write).F_Items_.Add(V_exp);
	}
	catch(System.OutOfMemoryException e) {
		AL4_system.Any_exception(e);
		if (AL4_system.Recursion_counter > 1) throw;
		return;
	}
	finally {
		V_A.Ref_dec_hard(); V_item.Ref_dec_hard(); V_exp.Ref_dec_hard();
	}
}
// --------------------------------------
public virtual bool M_is_read_only(Ref_obj X_V)
{
	// The depth check is outside the try, so a frame that throws here neither increments nor
	// decrements the counter.
	if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
	AL4_system.Recursion_counter ++;
	bool V_Result = false;
	bool V_Is_str = false;
	try {
		// Computed first because the operation-7 branch below needs it.
		V_Is_str = ((C_Type) ((C_Expr) ((C_Expr) X_V.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind == 6;
		// Modifier 0 makes the variable writable only from a descendant of its owning type or from
		// a class named in that type's friend list; any other current class gets true.
		if (((C_Var) ((C_Expr) X_V.Obj).F_Var_arg.Obj).F_Modifier.get_bool(0)) {
			if (((C_Type) ((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Is_descend(((C_Var) ((C_Expr) X_V.Obj).F_Var_arg.Obj).F_In_type_, C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse))) {
				return V_Result;
			}
			else if (((C_Type) ((C_Var) ((C_Expr) X_V.Obj).F_Var_arg.Obj).F_In_type_.Obj).F_Friends.IndexOf(((C_Type) ((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).F_Names.get_str(0)) >= 0) {
				return V_Result;
			}
			else {
				V_Result = true;
			}
		}
		else if ("RESULT".Equals(((C_Var) ((C_Expr) X_V.Obj).F_Var_arg.Obj).F_Names.get_str(0))) {
			// A variable whose first name is "RESULT" is never read-only, even when it is also a
			// parameter.
			V_Result = false;
		}
		else if (((C_Var) ((C_Expr) X_V.Obj).F_Var_arg.Obj).F_Is_param && ((C_Var) ((C_Expr) X_V.Obj).F_Var_arg.Obj).F_Is_stored_param == false) {
			// A parameter not marked as stored is read-only.
			V_Result = true;
		}
		else if (((C_Expr) X_V.Obj).F_Operation == 7) {
			// For operation 7 whose Arg1_ has kind 6, the answer is inherited from Arg1_
			// recursively. Other cases fall through to false.
			if (V_Is_str) {
				if (THIS.Do.M_is_read_only(((C_Expr) X_V.Obj).F_Arg1_)) {
					V_Result = true;
				}
			}
		}
		// Early returns in the modifier branch also pass through the finally block, so the counter
		// always stays balanced.
		return V_Result;
	}
	catch(TooDeepRecursionException e) {
		// On too-deep recursion the exception is rethrown while nested frames remain; the
		// outermost frame reports it and returns false.
		AL4_system.Any_exception(e);
		if (AL4_system.Recursion_counter > 1) throw;
		return false;
	}
	finally {
		AL4_system.Recursion_counter --;
	}
}
// --------------------------------------
public virtual bool M_is_local_var_only(Ref_obj X_L)
{
	// Returns true only when the expression resolves to one of this function's own local
	// variables; the same depth guard applies as in M_is_read_only.
	if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
	AL4_system.Recursion_counter ++;
	bool V_Result = false;
	try {
		// The function's result variable is rejected when modifier bit 1 of the function is set.
		if ((object) ((C_Expr) X_L.Obj).F_Var_arg.Obj == (object) ((C_Fun) THIS.hard_link.Obj).F_Result.Obj) {
			if (((C_Fun) THIS.hard_link.Obj).F_Modifiers.get_bool(1)) {
				return V_Result;
			}
		}
		// Parameters never count as local-only.
		if (((C_Var) ((C_Expr) X_L.Obj).F_Var_arg.Obj).F_Is_param) {
			return V_Result;
		}
		// A non-empty F_Temp_word rejects variables whose upper-cased last name contains it. For
		// example, with F_Temp_word "TMP", a variable named "MyTmp" becomes "MYTMP" and is
		// rejected.
		if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Temp_word.Length > 0) {
			if (C_String_functions.M_Upper(((C_Var) ((C_Expr) X_L.Obj).F_Var_arg.Obj).F_Names.get_str(((C_Var) ((C_Expr) X_L.Obj).F_Var_arg.Obj).F_Names.Count - 1)).IndexOf(((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Temp_word) >= 0) {
				return V_Result;
			}
		}
		switch (((C_Expr) X_L.Obj).F_Operation) {
			// Operation 5 is true only if the variable is registered in F_Local_var.
			case 5:
				if (((C_Fun) THIS.hard_link.Obj).F_Local_var.IndexOf(((C_Expr) X_L.Obj).F_Var_arg) >= 0) {
					V_Result = true;
				}
				break;
			// These operations defer to their Arg1_ subexpression, so a chain is local-only
			// exactly when its innermost variable is.
			case 6:
case 12:
case 13:
case 14:
case 15:
				// Any other operation leaves V_Result false.
				V_Result = THIS.Do.M_is_local_var_only(((C_Expr) X_L.Obj).F_Arg1_);
				break;
		}
		return V_Result;
	}
	catch(TooDeepRecursionException e) {
		AL4_system.Any_exception(e);
		if (AL4_system.Recursion_counter > 1) throw;
		return false;
	}
	finally {
		AL4_system.Recursion_counter --;
	}
}
// --------------------------------------
}

}
