/*
 * Gives the compiler's function objects a form in which every call does nothing. Noneclass_C_Fun
 * derives from Methods_C_Fun and passes the wrapped C_Fun to the base constructor, keeping no
 * state of its own. Each override shown either has an empty body or returns a fixed default: an
 * empty string, zero, false, or the hard_link of the NoneObj of C_Type, C_Compiler, C_Var, C_Fun,
 * C_Expr, C_Assign or C_For. No method reads its arguments or any field, so calls need no order,
 * may repeat freely, and give the same result whatever the input, including null references.
 */
namespace AL4_project
{
	/// <summary>
	/// Declares no fields; every behaviour comes from the overrides below, so adding state here
	/// would be the first thing any of them could depend on.
	/// </summary>
	public class Noneclass_C_Fun : Methods_C_Fun
	{
		/// <summary>
		/// Only forwards obj_this to the Methods_C_Fun constructor; whatever the base does with it
		/// is the whole of this object's setup.
		/// </summary>
		public Noneclass_C_Fun
			(C_Fun obj_this)
			: base(obj_this)
		{
		}

		/// <summary>
		/// Empty because this class holds nothing that needs clearing.
		/// </summary>
		public override void Erase(
		)
		{
		}

		/// <summary>
		/// The message is dropped, so an error reported through this object leaves no trace and
		/// does not stop the caller.
		/// </summary>
		public override void M_err(
			string X_M
		)
		{
		}

		/// <summary>
		/// The warning text is ignored in the same way as in M_err.
		/// </summary>
		public override void M_warn(
			string X_M
		)
		{
		}

		public override void M_style_warn(
			string X_M
		)
		{
		}

		/// <summary>
		/// No names are produced, so anything expecting lowered names afterwards sees whatever it
		/// held before the call.
		/// </summary>
		public override void M_Provide_names_lowered(
		)
		{
		}

		/// <summary>
		/// Yields the empty string, not null, so callers that concatenate or compare the name still
		/// get a valid string.
		/// </summary>
		public override string M_Whole_name(
		)
		{
			return "";
		}

		/// <summary>
		/// X_Index is never read; index 0 and index 99 both give the hash 0.
		/// </summary>
		public override long M_Hash_name(
			long X_Index
		)
		{
			return 0;
		}

		/// <summary>
		/// Matches M_Hash_name: zero for any X_Index.
		/// </summary>
		public override long M_Hash_low(
			long X_Index
		)
		{
			return 0;
		}

		/// <summary>
		/// Reports not public under all conditions, since there is no declaration to inspect.
		/// </summary>
		public override bool M_Is_public(
		)
		{
			return false;
		}

		/// <summary>
		/// Gives the type none-object's hard_link instead of null, so a caller can pass the result
		/// on without a separate empty case.
		/// </summary>
		public override AL4.Ref_obj M_First_param_type(
		)
		{
			return C_Type.NoneObj_C_Type.hard_link;
		}

		public override void M_Set_final_name(
			string X_New
		)
		{
		}

		/// <summary>
		/// Returns the compiler none-object link; code reaching the compiler through this object
		/// gets that placeholder rather than a real compiler.
		/// </summary>
		public override AL4.Ref_obj M_Compiler(
		)
		{
			return C_Compiler.NoneObj_C_Compiler.hard_link;
		}

		public override bool M_Has_non_abstract_ancestor(
		)
		{
			return false;
		}

		/// <summary>
		/// Gives the same C_Type none-object link as M_First_param_type.
		/// </summary>
		public override AL4.Ref_obj M_Class(
		)
		{
			return C_Type.NoneObj_C_Type.hard_link;
		}

		public override bool M_Overloaded_differ_by_first_param(
		)
		{
			return false;
		}

		public override void M_Set_last_expr(
			AL4.Ref_obj X_E
		)
		{
		}

		/// <summary>
		/// Neither the name nor the case flag is consulted; each lookup yields the C_Var
		/// none-object link, so a search through here finds nothing real.
		/// </summary>
		public override AL4.Ref_obj M_Search_var(
			string X_Name,
			bool X_Case
		)
		{
			return C_Var.NoneObj_C_Var.hard_link;
		}

		public override void M_Check_var_abandoned_deprecated(
			AL4.Ref_obj X_V
		)
		{
		}

		public override void M_Warn_about_deprecated(
		)
		{
		}

		/// <summary>
		/// Refers back to the C_Fun none-object link.
		/// </summary>
		public override AL4.Ref_obj M_Overloaded_on_which_fun(
		)
		{
			return C_Fun.NoneObj_C_Fun.hard_link;
		}

		/// <summary>
		/// The operator code and both operands are ignored; the result is the C_Fun none-object
		/// link for any combination.
		/// </summary>
		public override AL4.Ref_obj M_Search_operator(
			byte X_Op,
			AL4.Ref_obj X_A,
			AL4.Ref_obj X_B
		)
		{
			return C_Fun.NoneObj_C_Fun.hard_link;
		}

		/// <summary>
		/// Same outcome as M_Search_var: the C_Var none-object link whatever name or case flag is
		/// given.
		/// </summary>
		public override AL4.Ref_obj M_Find_local_var(
			string X_Name,
			bool X_Case
		)
		{
			return C_Var.NoneObj_C_Var.hard_link;
		}

		/// <summary>
		/// Returns the C_Fun none-object link without pushing anything.
		/// </summary>
		public override AL4.Ref_obj M_Push_method(
		)
		{
			return C_Fun.NoneObj_C_Fun.hard_link;
		}

		public override void M_Handle_modifier(
		)
		{
		}

		public override void M_Operators_modifier(
		)
		{
		}

		public override void M_handle_list_of_dependances(
		)
		{
		}

		public override void M_setup_setter(
			string X_F
		)
		{
		}

		public override void M_check_restrictions_syntax(
		)
		{
		}

		/// <summary>
		/// False, with nothing evaluated.
		/// </summary>
		public override bool M_check_restrictions_AND(
		)
		{
			return false;
		}

		public override void M_check_restriction_1(
		)
		{
		}

		public override void M_check_contained_in_syntax(
			AL4.Ref_obj X_P,
			bool X_Flags
		)
		{
		}

		public override void M_check_contained_in1(
			AL4.Ref_obj X_P,
			bool X_Flags
		)
		{
		}

		/// <summary>
		/// The argument array is left untouched, so no restriction check runs on actual parameters.
		/// </summary>
		public override void M_Check_actual_parameters_restrictions(
			AL4.ArrayObjHard X_E
		)
		{
		}

		public override void M_conditional_restrict_param(
			AL4.ArrayObjHard X_E
		)
		{
		}

		public override void M_restrict_param(
			AL4.ArrayObjHard X_E,
			bool X_A
		)
		{
		}

		/// <summary>
		/// Returns false without looking at X_E.
		/// </summary>
		public override bool M_check_single_restriction(
			AL4.ArrayObjHard X_E
		)
		{
			return false;
		}

		public override void M_error_param_not_const(
			string X_N,
			string X_OName,
			long X_Line_restr
		)
		{
		}

		/// <summary>
		/// The relation string is not parsed; false comes back for any X_P, X_E and X_Rel.
		/// </summary>
		public override bool M_check_relation(
			AL4.Ref_obj X_P,
			AL4.Ref_obj X_E,
			string X_Rel
		)
		{
			return false;
		}

		public override bool M_check_single_IN_list(
			AL4.Ref_obj X_P,
			AL4.Ref_obj X_E,
			bool X_Any
		)
		{
			return false;
		}

		/// <summary>
		/// A real value of 0 whatever the state of the wrapped object.
		/// </summary>
		public override double M_real_value(
		)
		{
			return 0;
		}

		/// <summary>
		/// X_Set_names is not appended to, so its length after the call equals its length before.
		/// </summary>
		public override void M_collect_set_names(
			AL4.ArrayStr X_Set_names
		)
		{
		}

		/// <summary>
		/// False for any pair; for example X_N1 = 5 and X_C = 5 still give false.
		/// </summary>
		public override bool M_check_int_range(
			long X_N1,
			long X_C
		)
		{
			return false;
		}

		public override AL4.Ref_obj M_find_int_const(
		)
		{
			return C_Var.NoneObj_C_Var.hard_link;
		}

		public override void M_list_of_values(
			string X_T,
			bool X_Flags
		)
		{
		}

		public override void M_waiting_byte(
		)
		{
		}

		public override void M_waiting_int(
		)
		{
		}

		/// <summary>
		/// Compiling this object produces no output and reports no errors.
		/// </summary>
		public override void M_Compile(
		)
		{
		}

		public override void M_check_ambiguous_ret(
			bool X_Is_case,
			AL4.ArrayObjHard X_B,
			bool X_Is_ending
		)
		{
		}

		public override bool M_calls_base_method(
			AL4.ArrayObjHard X_St
		)
		{
			return false;
		}

		public override void M_compile_native_function(
		)
		{
		}

		public override void M_Interprete_native_code(
			AL4.Ref_obj X_Ccomp
		)
		{
		}

		public override void M_compile_function(
		)
		{
		}

		public override void M_unique_final_names(
		)
		{
		}

		/// <summary>
		/// The names list is ignored and the empty string comes back, so two calls never yield
		/// distinct final names.
		/// </summary>
		public override string M_var_final_name(
			AL4.ArrayStr X_Names
		)
		{
			return "";
		}

		public override void M_check_all_assignments_to_RESULT_are_last(
		)
		{
		}

		/// <summary>
		/// A byte result of 0 for any block and assignment.
		/// </summary>
		public override byte M_is_last_assign_to_RESULT(
			AL4.ArrayObjHard X_B,
			AL4.Ref_obj X_A
		)
		{
			return 0;
		}

		public override bool M_block_contains_assignments_to_RESULT(
			AL4.ArrayObjHard X_B
		)
		{
			return false;
		}

		/// <summary>
		/// The nesting level is 0 however the caller is placed.
		/// </summary>
		public override long M_calc_nesting_level(
		)
		{
			return 0;
		}

		/// <summary>
		/// The block is left unchanged; no statements are added or removed.
		/// </summary>
		public override void M_compile_block(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		/// <summary>
		/// Gives the C_Assign none-object link, the one override here that answers with an
		/// assignment placeholder.
		/// </summary>
		public override AL4.Ref_obj M_compile_comment(
		)
		{
			return C_Assign.NoneObj_C_Assign.hard_link;
		}

		/// <summary>
		/// False for any block and counters, so X_N_simple and X_N_block carry no effect.
		/// </summary>
		public override bool M_compile_single_statement(
			AL4.ArrayObjHard X_Block,
			long X_N_simple,
			long X_N_block
		)
		{
			return false;
		}

		public override void M_block_statement(
			long X_Pos
		)
		{
		}

		public override void M_check_assertions(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_compile_return(
			AL4.ArrayObjHard X_Block,
			long X_Pos_start
		)
		{
		}

		public override void M_check_amount_simple(
			long X_N
		)
		{
		}

		public override void M_check_amount_block(
			long X_N
		)
		{
		}

		/// <summary>
		/// Returns the C_Expr none-object link with no parsing.
		/// </summary>
		public override AL4.Ref_obj M_Expr(
		)
		{
			return C_Expr.NoneObj_C_Expr.hard_link;
		}

		public override void M_compile_for_infinite(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override bool M_loop_by_range(
			AL4.Ref_obj X_V
		)
		{
			return false;
		}

		public override void M_compile_for(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override string M_symbol_starting_block(
			AL4.Ref_obj X_St
		)
		{
			return "";
		}

		public override bool M_automatic_indexing_on_Count(
			AL4.Ref_obj X_v,
			AL4.Ref_obj X_Range
		)
		{
			return false;
		}

		public override void M_for_enum(
			AL4.ArrayObjHard X_Block,
			AL4.Ref_obj X_v
		)
		{
		}

		public override void M_compile_done(
		)
		{
		}

		public override void M_check_done(
			AL4.Ref_obj X_f
		)
		{
		}

		public override bool M_make_empty_last_square_brackets(
		)
		{
			return false;
		}

		public override void M_check_type_imported(
			AL4.Ref_obj X_T,
			string X_St
		)
		{
		}

		public override void M_compile_break(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_compile_continue(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_compile_next(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		/// <summary>
		/// Ignores both the kind byte and X_From and yields the C_For none-object link, the only
		/// use of C_For in this class.
		/// </summary>
		public override AL4.Ref_obj M_handle_break_cont(
			byte X_W,
			long X_From
		)
		{
			return C_For.NoneObj_C_For.hard_link;
		}

		public override void M_compile_case(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_bool_cond_true(
			AL4.Ref_obj X_s
		)
		{
		}

		public override void M_bool_cond_else(
			AL4.Ref_obj X_s
		)
		{
		}

		public override void M_compile_1line_case_else(
			AL4.Ref_obj X_s,
			string X_rest,
			long X_else
		)
		{
		}

		public override void M_compile_limit(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_compile_local(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_compile_case_overload(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_skip_branch(
		)
		{
		}

		/// <summary>
		/// Nothing is scanned; the signature is the empty string.
		/// </summary>
		public override string M_scan_signature(
		)
		{
			return "";
		}

		public override string M_get_signature(
			AL4.Ref_obj X_OF
		)
		{
			return "";
		}

		public override void M_compile_cases(
			AL4.Ref_obj X_S,
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_should_be_1st_or_last_in_line(
			string X_before_q,
			string X_after_q
		)
		{
		}

		/// <summary>
		/// Contributes no values: X_All_ranges is not modified and the count is 0.
		/// </summary>
		public override long M_collect_values(
			AL4.Ref_obj X_T,
			AL4.Ref_obj X_C,
			AL4.ArrayObjHard X_All_ranges
		)
		{
			return 0;
		}

		public override void M_scan_list_const(
			AL4.Ref_obj X_C,
			AL4.Ref_obj X_T,
			AL4.ArrayObjHard X_A
		)
		{
		}

		/// <summary>
		/// X_T is not used; the constant found is the C_Var none-object link.
		/// </summary>
		public override AL4.Ref_obj M_scan_constant(
			AL4.Ref_obj X_T
		)
		{
			return C_Var.NoneObj_C_Var.hard_link;
		}

		public override bool M_check_duplicated_case(
			AL4.Ref_obj X_V1,
			AL4.Ref_obj X_V2,
			AL4.ArrayObjHard X_A
		)
		{
			return false;
		}

		public override void M_compile_silent(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_compile_debug(
			AL4.ArrayObjHard X_Block,
			bool X_Active
		)
		{
		}

		public override void M_compile_push(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_compile_like(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_scan_replacements(
		)
		{
		}

		public override void M_do_replacements(
			long X_from_line
		)
		{
		}

		/// <summary>
		/// Returns the empty string rather than X_line, so every replacement through here yields an
		/// empty line, even when X_from does not occur.
		/// </summary>
		public override string M_do_replaces_in_line(
			string X_line,
			string X_from,
			string X_to_t
		)
		{
			return "";
		}

		public override string M_get_first_id(
			string X_S
		)
		{
			return "";
		}

		public override void M_restore_replacements(
			long X_from_line
		)
		{
		}

		public override void M_compile_revert(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		/// <summary>
		/// False and X_Dest untouched, whatever the label.
		/// </summary>
		public override bool M_find_revert_block(
			AL4.ArrayObjHard X_Source,
			string X_Label,
			AL4.ArrayObjHard X_Dest
		)
		{
			return false;
		}

		public override void M_revert_block(
			AL4.ArrayObjHard X_Source,
			long X_From,
			AL4.ArrayObjHard X_Dest
		)
		{
		}

		public override void M_revert_operands(
			AL4.Ref_obj X_R,
			AL4.Ref_obj X_S,
			AL4.Ref_obj X_D
		)
		{
		}

		/// <summary>
		/// X_F is not returned; the C_Fun none-object link comes back instead.
		/// </summary>
		public override AL4.Ref_obj M_reuse_method(
			AL4.Ref_obj X_F
		)
		{
			return C_Fun.NoneObj_C_Fun.hard_link;
		}

		public override void M_check_destination_was_simple(
			AL4.Ref_obj X_D
		)
		{
		}

		/// <summary>
		/// The expression is not remapped; the C_Expr none-object link replaces it.
		/// </summary>
		public override AL4.Ref_obj M_remap_local_var(
			AL4.Ref_obj X_E
		)
		{
			return C_Expr.NoneObj_C_Expr.hard_link;
		}

		public override bool M_compile_declaration(
			AL4.ArrayObjHard X_Block
		)
		{
			return false;
		}

		public override void M_make_assign_none(
			AL4.Ref_obj X_D,
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_make_assign_new(
			AL4.Ref_obj X_D,
			AL4.ArrayObjHard X_Block
		)
		{
		}

		/// <summary>
		/// No variable is created; X_T is ignored.
		/// </summary>
		public override AL4.Ref_obj M_new_var(
			AL4.Ref_obj X_T
		)
		{
			return C_Expr.NoneObj_C_Expr.hard_link;
		}

		public override void M_check_reusing_field_name(
			string X_N
		)
		{
		}

		public override AL4.Ref_obj M_Last_dest(
		)
		{
			return C_Expr.NoneObj_C_Expr.hard_link;
		}

		/// <summary>
		/// Both X_Value and X_Fix are discarded, so a later M_Last_dest call still returns the
		/// C_Expr none-object link.
		/// </summary>
		public override void M_Set_last_dest(
			AL4.Ref_obj X_Value,
			bool X_Fix
		)
		{
		}

		public override void M_compile_simple(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_check_assignment_indexing(
			AL4.Ref_obj X_st
		)
		{
		}

		public override void M_check_destination_var(
			AL4.Ref_obj X_left
		)
		{
		}

		public override string M_last_ident(
		)
		{
			return "";
		}

		public override AL4.Ref_obj M_call_base_method(
		)
		{
			return C_Expr.NoneObj_C_Expr.hard_link;
		}

		public override string M_error_details_unknown(
			string X_Id
		)
		{
			return "";
		}

		public override void M_Compile_assign(
			AL4.Ref_obj X_Left,
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_assign_structure_but_list(
			AL4.Ref_obj X_Left,
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_assign_1_field_structure(
			AL4.Ref_obj X_Left,
			AL4.Ref_obj X_Right,
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_call_setter_of_dot(
			AL4.Ref_obj X_Left,
			AL4.ArrayObjHard X_Block
		)
		{
		}

		/// <summary>
		/// Answers not read-only for every argument.
		/// </summary>
		public override bool M_is_read_only(
			AL4.Ref_obj X_V
		)
		{
			return false;
		}

		public override bool M_is_local_var_only(
			AL4.Ref_obj X_L
		)
		{
			return false;
		}

		public override void M_compile_owner(
			AL4.Ref_obj X_E,
			AL4.Ref_obj X_Parse
		)
		{
		}

		public override void M_compile_append(
			AL4.Ref_obj X_Left,
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_extract_new_operations(
			AL4.Ref_obj X_E,
			AL4.ArrayObjHard X_Block,
			long X_Level
		)
		{
		}

		public override void M_disallow_new_operations(
			AL4.Ref_obj X_E
		)
		{
		}

		public override void M_Call_method_write(
			AL4.Ref_obj X_M
		)
		{
		}

		public override void M_Call_method_wait(
			AL4.Ref_obj X_M
		)
		{
		}

		public override void M_right_side_is_new_object(
			AL4.Ref_obj X_Left,
			AL4.Ref_obj X_R,
			long X_Pos_r
		)
		{
		}

		public override AL4.Ref_obj M_search_write(
			AL4.Ref_obj X_W
		)
		{
			return C_Fun.NoneObj_C_Fun.hard_link;
		}

		public override void M_Calls_fun(
			AL4.Ref_obj X_F
		)
		{
		}

		/// <summary>
		/// Builds no expression from the operands and operator byte; the result is the C_Expr
		/// none-object link.
		/// </summary>
		public override AL4.Ref_obj M_binary(
			AL4.Ref_obj X_L,
			byte X_B,
			AL4.Ref_obj X_R
		)
		{
			return C_Expr.NoneObj_C_Expr.hard_link;
		}

		public override void M_Assign_check_compat(
			AL4.Ref_obj X_L,
			AL4.Ref_obj X_Right
		)
		{
		}

		public override void M_Append_check_compat(
			AL4.Ref_obj X_L,
			AL4.Ref_obj X_R,
			string X_Op
		)
		{
		}

		/// <summary>
		/// All three compatibility checks here return false for any pair, including a pair with the
		/// same object on both sides.
		/// </summary>
		public override bool M_Check_compat(
			AL4.Ref_obj X_L,
			AL4.Ref_obj X_R
		)
		{
			return false;
		}

		public override bool M_Check_types_compat(
			AL4.Ref_obj X_L,
			AL4.Ref_obj X_R
		)
		{
			return false;
		}

		public override bool M_Variables_compat(
			AL4.Ref_obj X_L,
			AL4.Ref_obj X_R
		)
		{
			return false;
		}

		public override void M_compile_output(
			AL4.ArrayObjHard X_Block,
			bool X_Skip_f
		)
		{
		}

		public override void M_compile_input(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		public override void M_array_can_not_be_input(
			AL4.Ref_obj X_Dest
		)
		{
		}

		public override void M_compile_stop(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		/// <summary>
		/// X_Where is ignored and no characters are consumed.
		/// </summary>
		public override string M_Scan_string_const(
			long X_Where
		)
		{
			return "";
		}

		public override void M_compile_assert(
			AL4.ArrayObjHard X_Block
		)
		{
		}

		/// <summary>
		/// Reports no recursion, and the related checks below likewise all answer false.
		/// </summary>
		public override bool M_Check_recursive(
		)
		{
			return false;
		}

		public override bool M_Calling_any_recursive_fun(
		)
		{
			return false;
		}

		public override bool M_Overrides_any_calling_recursive_fun(
		)
		{
			return false;
		}

		public override bool M_Calling_any_having_stop(
		)
		{
			return false;
		}

		/// <summary>
		/// Records nothing and returns 0 for any X_F.
		/// </summary>
		public override long M_add_calling(
			AL4.Ref_obj X_F
		)
		{
			return 0;
		}

		public override void M_Check_weak_arrays_passing(
		)
		{
		}

		public override bool M_can_be_used_to_add_objects(
			AL4.Ref_obj X_F,
			long X_P
		)
		{
			return false;
		}

		/// <summary>
		/// False for every flag string, so no optimization is requested through this object.
		/// </summary>
		public override bool M_should_optimize(
			string X_Flag
		)
		{
			return false;
		}

		/// <summary>
		/// The block and optimization level are ignored; X_B stays as given.
		/// </summary>
		public override void M_Optimize_now(
			AL4.ArrayObjHard X_B,
			long X_Level_op
		)
		{
		}

		public override bool M_Uses_arrays(
		)
		{
			return false;
		}

		public override void M_optimize_sequential_case(
			AL4.Ref_obj X_Cas,
			AL4.ArrayObjHard X_B,
			long X_Index
		)
		{
		}

		public override void M_log_op(
			AL4.Ref_obj X_St,
			string X_Text
		)
		{
		}

		public override void M_log_expr(
			AL4.Ref_obj X_E,
			string X_Text
		)
		{
		}

		public override void M_log_var(
			AL4.Ref_obj X_V,
			string X_Text
		)
		{
		}

		public override void M_when_copy_expr_failed(
			string X_Reason
		)
		{
		}

		public override bool M_for_remove_header_for_once_executing(
			AL4.ArrayObjHard X_B,
			long X_Index
		)
		{
			return false;
		}

		public override bool M_remove_unused_vars(
		)
		{
			return false;
		}

		public override void M_walk_statements_removing_dest(
			AL4.ArrayObjHard X_B
		)
		{
		}

		public override void M_replace_calls_to_functions(
			AL4.ArrayObjHard X_B
		)
		{
		}

		public override void M_replace_in_expr(
			AL4.Ref_obj X_E
		)
		{
		}

		public override AL4.Ref_obj M_returning_const(
		)
		{
			return C_Expr.NoneObj_C_Expr.hard_link;
		}

		public override bool M_Calling_natives(
		)
		{
			return false;
		}

		public override AL4.Ref_obj M_returning_single(
		)
		{
			return C_Expr.NoneObj_C_Expr.hard_link;
		}

		public override bool M_replace_call_fun_with_its_body(
			AL4.Ref_obj X_E,
			AL4.Ref_obj X_Body_of,
			AL4.Ref_obj X_Calling
		)
		{
			return false;
		}

		/// <summary>
		/// Returns the C_Expr none-object link, not a copy of X_Source and not X_Source itself.
		/// </summary>
		public override AL4.Ref_obj M_Copy_expr(
			AL4.Ref_obj X_Source
		)
		{
			return C_Expr.NoneObj_C_Expr.hard_link;
		}

		public override bool M_replace_call_fun_with_its_body2(
			AL4.ArrayObjHard X_B,
			long X_Line
		)
		{
			return false;
		}

		/// <summary>
		/// Neither array is changed, and false comes back for any X_Line.
		/// </summary>
		public override bool M_obtain_inlined_function_statements(
			AL4.ArrayObjHard X_Dest,
			AL4.ArrayObjHard X_Source,
			long X_Line
		)
		{
			return false;
		}

		public override void M_copy_before_assign_statements(
			AL4.Ref_obj X_Dest,
			AL4.Ref_obj X_Source
		)
		{
		}

		public override bool M_all_called_functions_in_import(
			AL4.ArrayObjHard X_B
		)
		{
			return false;
		}

		public override bool M_all_expr_in_import(
			AL4.Ref_obj X_E
		)
		{
			return false;
		}

		/// <summary>
		/// Reports no side effects, which matches the bodies here: none of them changes anything.
		/// </summary>
		public override bool M_Has_side_effects(
		)
		{
			return false;
		}

		/// <summary>
		/// X_List is not filled, so a caller collecting similar names finds it as it was.
		/// </summary>
		public override void M_Find_similar(
			string X_Base,
			AL4.ArrayStr X_List
		)
		{
		}

	}
}
