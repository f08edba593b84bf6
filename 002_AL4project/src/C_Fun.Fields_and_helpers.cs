/*
 * C_Fun holds the state of one compiled function, and its static helpers inspect and rewrite the
 * expression trees and statement blocks that C_Expr, C_Statement, C_Assign, C_For and C_Case
 * objects form. New builds an instance, links it to itself through a hard and a weak Ref_obj, and
 * fills every field. Empty references point at the NoneObj sentinel of the matching class, so
 * init_class_C_Fun and the other classes' init methods must run before New. The static helpers
 * walk expressions through Arg1_/Arg2_/Arg3_/This_/Items_ and statements through F_Block_.
 * Recursive walks share AL4_system.Recursion_counter as a depth guard, and every loop decrements
 * AL4_system.global_activity_counter so that check_long_operation runs whenever it drops below
 * zero.
 */
using System;
using AL4;

namespace AL4_project
{
	public class C_Fun: AL4_object
	{
		/// <summary>
		/// Fields hold their working values only after New runs Do_init_fields_simple and then
		/// Do_init_fields_not_simple. After New_nofields the string fields keep their declared ""
		/// value, but every array and Ref_obj field stays null.
		/// </summary>
		public string F_A_Name_1 = "";
		public Ref_obj F_Parse;
		public DynAStr F_Names;
		public DynAStr F_Names_low;
		public DynAInt F_hash_name;
		public DynAInt F_hash_low;
		public DynAObjHard F_Param;
		public Ref_obj F_Result;
		public bool F_Is_test;
		public bool F_Is_trivial;
		public Ref_obj F_Redirect_;
		public string F_whole_name = "";
		public long F_Header_line;
		public long F_Line_start;
		public long F_Pos_start;
		public long F_Line_end;
		public string F_Final_name = "";
		public long F_Line_native;
		public string F_Native_code = "";
		public DynAObjHard F_Block;
		public DynAObjHard F_Local_var;
		public bool F_Is_system;
		public byte F_System_fun;
		public DynAObjWeak F_Call_functions_;
		public DynAObjWeak F_Use_functions_;
		public DynAStr F_Call_from;
		public bool F_Recursive;
		public bool F_Has_stop;
		public long F_Usage_count;
		public long F_Count_ref;
		public bool F_Removed;
		public Ref_obj F_Ancestor_;
		public bool F_Is_operator;
		public long F_Level_operand;
		public Ref_obj F_Class_;
		public bool F_Overridden;
		public DynAObjHard F_All_expr;
		public DynAObjHard F_All_var;
		public DynAObjHard F_Keep_statements;
		public bool F_This_used;
		public bool F_Has_add;
		public bool F_Has_return;
		public bool F_Has_break_cont;
		public long F_Total_fn;
		public long F_Global_n;
		public DynAInt F_Passing_arrays;
		public DynAObjHard F_Weak_arrays_passing;
		public DynAObjWeak F_Passing_to_function_;
		public DynAInt F_Passing_as_param;
		public DynAObjWeak F_Overloaded_;
		public Ref_obj F_Overload_base_;
		public Ref_obj F_Stored_param;
		public long F_Stored_initial_value;
		public bool F_Calls_stored_fun;
		public Ref_obj F_Getter_method_;
		public Ref_obj F_Getter_field_;
		public Ref_obj F_Setter_;
		public DynAStr F_Wait_names_f;
		public DynAObjWeak F_Waiting_;
		public DynAInt F_Lines_waiting;
		public long F_Internal_index;
		public long F_Native_index;
		public long F_Virtual_index;
		public Ref_obj F_Last_expr;
		public bool F_Wait_var;
		public bool F_Wait_field;
		public bool F_Wait_fun;
		public bool F_Optimizations_G;
		public long F_Inlined_calls;
		public bool F_Is_deleting_obj;
		public Ref_obj F_Last_fun_;
		public DynAObjWeak F_Operator_classes_;
		public long F_Count_not;
		/// <summary>
		/// Created with 23 flags by Do_init_fields_not_simple, the same count as the entries of
		/// Names_E_fun_mod. M_is_simple_expr reads flags 3 and 2 of a called function.
		/// </summary>
		public FixABool F_Modifiers;
		public long F_Restricts;
		public bool F_Warned_about_deprecated;
		public string F_Deprecate = "";
		public Ref_obj F_Pop_method_;
		public long F_Priority;
		public DynAStr F_Depends;
		public Ref_obj F_Trap_field;
		public bool F_Error_if_not_inlined;
		public long F_line_restr;
		public bool F_actually_restrict;
		public DynAObjHard F_Nesting;
		public bool F_has_new;
		public bool F_Calls_base;
		public DynAObjHard F_Assignments_to_RESULT;
		public DynAStr F_all_final;
		public long F_Current_level;
		public DynAStr F_Warnings_indexing1;
		public DynAStr F_Warnings_indexing2;
		public DynAStr F_all_id;
		public long F_block_until_comment;
		public long F_nesting_level;
		public long F_count_compiled_simple;
		public long F_count_compiled_block;
		public Ref_obj F_Last_arg;
		public long F_ident_pos;
		public long F_count_compiled_statements;
		public Ref_obj F_Current_local;
		public DynAObjHard F_All_statements;
		public long F_position_case;
		public bool F_Compiling_debug;
		public bool F_Compiling_push;
		public bool F_nesting_LIKE;
		public bool F_Compiling_like;
		public DynAStr F_replace_from;
		public DynAStr F_replace_to;
		public DynAInt F_count_replace;
		public DynAStr F_save_repl;
		public long F_count_repl;
		public bool F_Left_side;
		public bool F_Dummy_compile;
		public bool F_Fix_last_dest;
		public Ref_obj F_Last_destination;
		public long F_temp_local;
		public bool F_has_assignments_to_fields;
		public bool F_In_new_obj;
		public Ref_obj F_Assign_target;
		public Ref_obj F_temp_Dest;
		public Ref_obj F_temp_Source;
		public bool F_Appending_to_DB;
		public bool F_extract_if_no_assignments;
		/// <summary>
		/// Declared as "", but Do_init_fields_simple overwrites it with "ssign" on every object
		/// built by New.
		/// </summary>
		public string F_assign_verb = "";
		public DynAObjWeak F_Classes_created_;
		public bool F_Compiling_output;
		public long F_assertions;
		public bool F_checked_recursive;
		public DynAObjWeak F_functions_passed_to_;
		public Ref_obj F_fun_inlining_;
		public bool F_Union_done;
		public Ref_obj F_removing_var;
		public string F_reason_cannot = "";
		public long F_level_expr;
		public bool F_is_calling_natives;
		public bool F_found_is_calling_natives;
		public DynAObjHard F_formal_p;
		public DynAObjHard F_actual_p;
		public Ref_obj F_actual_this;
		public long F_level_copy;
		public bool F_final_replace_var;
		public bool F_failed_copy_expr;
		public long F_set_inline_index;
		public Ref_obj F_inline_fun_;
		public Ref_obj F_actual_result;
		public long F_temp_inline;
		public Ref_obj F_debug_Expr;
		public bool F_has_side_effects;
		public bool F_checking_now;
		public static int First_localize_item_C_Fun = 606;
		/// <summary>
		/// Set by init_class_C_Fun, and used as the default target of every C_Fun reference field.
		/// It is null until that method runs, so New fails before then.
		/// </summary>
		public static C_Fun NoneObj_C_Fun;
		/// <summary>
		/// Receives the writes that code sends through NoneObj_C_Fun.write, because
		/// init_class_C_Fun points the None object's write field here.
		/// </summary>
		public static C_Fun DummyObj_C_Fun;
		/// <summary>
		/// Quoted display names, one per position. The surrounding single quotes are part of each
		/// string.
		/// </summary>
		public static string[] Names_E_system_fun = new[] {
		"'SYSFUN_UNDEFINED'", "'SYSFUN_Index'", "'SYSFUN_Len'", "'SYSFUN_Count'", "'SYSFUN_Name'", "'SYSFUN_Find_str'", "'SYSFUN_Insert'", "'SYSFUN_Delete'", "'SYSFUN_Allocate'", "'SYSFUN_Remove'", "'SYSFUN_Clear'", "'SYSFUN_Find_item'", "'SYSFUN_Swap'", "'SYSFUN_Str'", "'SYSFUN_RealStr'", "'SYSFUN_BoolStr'", "'SYSFUN_StrInt'", "'SYSFUN_RealInt'", "'SYSFUN_EnumInt'", "'SYSFUN_Byte'", "'SYSFUN_StrHex16'", "'SYSFUN_First'", "'SYSFUN_Next'", "'SYSFUN_Previous'", "'SYSFUN_Last'", "'SYSFUN_Shl'", "'SYSFUN_Shr'", "'SYSFUN_Rol'", "'SYSFUN_Ror'", "'SYSFUN_Compare_substrings'", "'SYSFUN_Compare_substr1'", "'SYSFUN_Clone'", "'SYSFUN_Dismiss'"
		};
		/// <summary>
		/// 23 quoted names, matching the size that Do_init_fields_not_simple gives F_Modifiers.
		/// </summary>
		public static string[] Names_E_fun_mod = new[] {
		"'RECURSIVE_FUN'", "'NEW'", "'NATIVE_FUN'", "'STATIC'", "'REPLACE'", "'OPTIONAL'", "'DEPRECATED_FUN'", "'ABANDONED_FUN'", "'CALLBACK'", "'HANDLER'", "'UNCOOKED'", "'PUBLIC'", "'PUSH_METHOD'", "'POP'", "'STORE'", "'FORGET'", "'WAIT'", "'SETTER'", "'OPERATORS'", "'TRAP_FUN'", "'INLINE'", "'DEBUG_FUN'", "'UNSUPPORTED'"
		};
		public static string[] Names_E_is_last = new[] {
		"'FIRTHER_ASSIGNMENTS'", "'LAST_ASSIGNMENT'", "'EXIT_FOUND'"
		};
		public static FixAStr DATA = new FixAStr(new[] {
			""
		});
		/// <summary>
		/// Typed view of the inherited write field. New sets it to the object itself. For
		/// NoneObj_C_Fun it holds DummyObj_C_Fun, so assignments made through .write on the
		/// sentinel never touch the shared None instance.
		/// </summary>
		public C_Fun Write
		{
			get
			{
				return (C_Fun)write;
			}
			set
			{
				write = value;
			}
		}
		/// <summary>
		/// Installs only the method set. The hard link, the weak link, Write and This_obj are set
		/// by New or New_nofields, so an object made with this constructor alone has none of them.
		/// </summary>
		public C_Fun()
		{
			DO = new Methods_C_Fun(this);
		}
		/// <summary>
		/// Builds a complete object and returns its hard link, which the caller holds.
		/// </summary>
		public static Ref_obj New()
		{
			
			C_Fun o = new C_Fun();
			// The hard and weak links wrap the same object and differ only in the second argument
			// passed to Ref_obj.
			o.hard_link = new Ref_obj(o, 0);
			o.weak_link = new Ref_obj(o, 1);
			o.Write = o;
			// The method set works on the object that the weak link wraps, which is o itself.
			o.Do.This_obj = o.weak_link.Obj;
			// Scalars are set first. The second call then reads the NoneObj of C_Parser, C_Var,
			// C_Statement, C_Expr, C_Type, C_Assign, C_Local and C_Fun, all of which must already
			// exist.
			Do_init_fields_simple(o);
			Do_init_fields_not_simple(o);
			return o.hard_link;
		}
		/// <summary>
		/// Resets each scalar and string field to its start value. Booleans become false, numbers
		/// 0, and strings "", except F_assign_verb.
		/// </summary>
		public static void Do_init_fields_simple(C_Fun Result)
		{
			Result.F_A_Name_1 = "";
			Result.F_whole_name = "";
			Result.F_Is_test = false;
			Result.F_Is_trivial = false;
			Result.F_Header_line = 0;
			Result.F_Line_start = 0;
			Result.F_Pos_start = 0;
			Result.F_Line_end = 0;
			Result.F_Line_native = 0;
			Result.F_Final_name = "";
			Result.F_Native_code = "";
			Result.F_Is_system = false;
			Result.F_System_fun = 0;
			Result.F_Recursive = false;
			Result.F_Has_stop = false;
			Result.F_Usage_count = 0;
			Result.F_Count_ref = 0;
			Result.F_Removed = false;
			Result.F_Is_operator = false;
			Result.F_Level_operand = 0;
			Result.F_Overridden = false;
			Result.F_This_used = false;
			Result.F_Has_add = false;
			Result.F_Has_return = false;
			Result.F_Has_break_cont = false;
			Result.F_Total_fn = 0;
			Result.F_Global_n = 0;
			Result.F_Stored_initial_value = 0;
			Result.F_Calls_stored_fun = false;
			Result.F_Internal_index = 0;
			Result.F_Native_index = 0;
			Result.F_Virtual_index = 0;
			Result.F_Wait_var = false;
			Result.F_Wait_field = false;
			Result.F_Wait_fun = false;
			Result.F_Optimizations_G = false;
			Result.F_Inlined_calls = 0;
			Result.F_Is_deleting_obj = false;
			Result.F_Count_not = 0;
			Result.F_Deprecate = "";
			Result.F_Restricts = 0;
			Result.F_Warned_about_deprecated = false;
			Result.F_Priority = 0;
			Result.F_Error_if_not_inlined = false;
			Result.F_line_restr = 0;
			Result.F_actually_restrict = false;
			Result.F_has_new = false;
			Result.F_Calls_base = false;
			Result.F_Current_level = 0;
			Result.F_block_until_comment = 0;
			Result.F_nesting_level = 0;
			Result.F_count_compiled_simple = 0;
			Result.F_count_compiled_block = 0;
			Result.F_ident_pos = 0;
			Result.F_count_compiled_statements = 0;
			Result.F_position_case = 0;
			Result.F_Compiling_debug = false;
			Result.F_Compiling_push = false;
			Result.F_nesting_LIKE = false;
			Result.F_Compiling_like = false;
			Result.F_count_repl = 0;
			Result.F_Left_side = false;
			Result.F_Dummy_compile = false;
			Result.F_Fix_last_dest = false;
			Result.F_temp_local = 0;
			Result.F_has_assignments_to_fields = false;
			Result.F_In_new_obj = false;
			Result.F_Appending_to_DB = false;
			Result.F_extract_if_no_assignments = false;
			Result.F_assign_verb = "ssign";
			Result.F_Compiling_output = false;
			Result.F_assertions = 0;
			Result.F_checked_recursive = false;
			Result.F_Union_done = false;
			Result.F_reason_cannot = "";
			Result.F_level_expr = 0;
			Result.F_is_calling_natives = false;
			Result.F_found_is_calling_natives = false;
			Result.F_level_copy = 0;
			Result.F_final_replace_var = false;
			Result.F_failed_copy_expr = false;
			Result.F_set_inline_index = 0;
			Result.F_temp_inline = 0;
			Result.F_has_side_effects = false;
			Result.F_checking_now = false;
		}
		
		
		/// <summary>
		/// Gives each array field a new empty container and each single reference a None hard link.
		/// Object arrays get the None link of their element class as their default, so a reference
		/// field always points at some object, and AL4_system.Is_none can recognise the empty case.
		/// </summary>
		public static void Do_init_fields_not_simple(C_Fun Result)
		{
			Result.F_Parse = C_Parser.NoneObj_C_Parser.hard_link;
			Result.F_Names = new DynAStr();
			Result.F_Names_low = new DynAStr();
			Result.F_hash_name = new DynAInt();
			Result.F_hash_low = new DynAInt();
			Result.F_Param = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Result = C_Var.NoneObj_C_Var.hard_link;
			// Reads the static NoneObj_C_Fun, so init_class_C_Fun must have run before any call to
			// New.
			Result.F_Redirect_ = NoneObj_C_Fun.hard_link;
			Result.F_Block = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			Result.F_Local_var = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Call_functions_ = new DynAObjWeak(NoneObj_C_Fun.hard_link);
			Result.F_Use_functions_ = new DynAObjWeak(NoneObj_C_Fun.hard_link);
			Result.F_Call_from = new DynAStr();
			Result.F_Ancestor_ = NoneObj_C_Fun.hard_link;
			Result.F_Class_ = C_Type.NoneObj_C_Type.hard_link;
			Result.F_All_expr = new DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link);
			Result.F_All_var = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Keep_statements = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			Result.F_Passing_arrays = new DynAInt();
			Result.F_Weak_arrays_passing = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Passing_to_function_ = new DynAObjWeak(NoneObj_C_Fun.hard_link);
			Result.F_Passing_as_param = new DynAInt();
			Result.F_Overloaded_ = new DynAObjWeak(NoneObj_C_Fun.hard_link);
			Result.F_Overload_base_ = NoneObj_C_Fun.hard_link;
			Result.F_Stored_param = C_Var.NoneObj_C_Var.hard_link;
			Result.F_Getter_method_ = NoneObj_C_Fun.hard_link;
			Result.F_Getter_field_ = C_Var.NoneObj_C_Var.hard_link;
			Result.F_Setter_ = NoneObj_C_Fun.hard_link;
			Result.F_Wait_names_f = new DynAStr();
			Result.F_Waiting_ = new DynAObjWeak(NoneObj_C_Fun.hard_link);
			Result.F_Lines_waiting = new DynAInt();
			Result.F_Last_expr = C_Expr.NoneObj_C_Expr.hard_link;
			Result.F_Last_fun_ = NoneObj_C_Fun.hard_link;
			Result.F_Operator_classes_ = new DynAObjWeak(C_Type.NoneObj_C_Type.hard_link);
			// One flag per entry of Names_E_fun_mod (23). The flags are read by index, as in
			// M_is_simple_expr.
			Result.F_Modifiers = new FixABool(23);
			Result.F_Pop_method_ = NoneObj_C_Fun.hard_link;
			Result.F_Depends = new DynAStr();
			Result.F_Trap_field = C_Var.NoneObj_C_Var.hard_link;
			Result.F_Nesting = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			Result.F_Assignments_to_RESULT = new DynAObjHard(C_Assign.NoneObj_C_Assign.hard_link);
			Result.F_all_final = new DynAStr();
			Result.F_Warnings_indexing1 = new DynAStr();
			Result.F_Warnings_indexing2 = new DynAStr();
			Result.F_all_id = new DynAStr();
			Result.F_Last_arg = C_Expr.NoneObj_C_Expr.hard_link;
			Result.F_Current_local = C_Local.NoneObj_C_Local.hard_link;
			Result.F_All_statements = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			Result.F_replace_from = new DynAStr();
			Result.F_replace_to = new DynAStr();
			Result.F_count_replace = new DynAInt();
			Result.F_save_repl = new DynAStr();
			Result.F_Last_destination = C_Expr.NoneObj_C_Expr.hard_link;
			Result.F_Assign_target = C_Expr.NoneObj_C_Expr.hard_link;
			Result.F_temp_Dest = C_Var.NoneObj_C_Var.hard_link;
			Result.F_temp_Source = C_Var.NoneObj_C_Var.hard_link;
			Result.F_Classes_created_ = new DynAObjWeak(C_Type.NoneObj_C_Type.hard_link);
			Result.F_functions_passed_to_ = new DynAObjWeak(NoneObj_C_Fun.hard_link);
			Result.F_fun_inlining_ = NoneObj_C_Fun.hard_link;
			Result.F_removing_var = C_Var.NoneObj_C_Var.hard_link;
			Result.F_formal_p = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_actual_p = new DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link);
			Result.F_actual_this = C_Expr.NoneObj_C_Expr.hard_link;
			Result.F_inline_fun_ = NoneObj_C_Fun.hard_link;
			Result.F_actual_result = C_Expr.NoneObj_C_Expr.hard_link;
			Result.F_debug_Expr = C_Expr.NoneObj_C_Expr.hard_link;
		}
		
		/// <summary>
		/// Same as New, except that it skips both field initialisers and passes 2 instead of 0 when
		/// building the hard link. init_class_C_Fun uses it for the two sentinels, whose array
		/// fields therefore remain null.
		/// </summary>
		public static Ref_obj New_nofields()
		{
			
			C_Fun o = new C_Fun();
			o.hard_link = new Ref_obj(o, 2);
			o.weak_link = new Ref_obj(o, 1);
			o.Write = o;
			o.Do.This_obj = o.weak_link.Obj;
			return o.hard_link;
		}
		/// <summary>
		/// Builds a full object through New, then registers owner as its owner through Owned_by
		/// before returning the hard link.
		/// </summary>
		public static Ref_obj New_owned(Ref_obj owner)
		{
			
			
			Ref_obj result;
			result = New();
			result.Obj.Owned_by(owner);
			return result;
		}
		
		/// <summary>
		/// Creates the two sentinels. It has to run before New, because Do_init_fields_not_simple
		/// copies NoneObj_C_Fun.hard_link into several fields.
		/// </summary>
		public static void init_class_C_Fun()
		{
			
			
			NoneObj_C_Fun = (C_Fun)New_nofields().Obj;
			// Count of -1 is the value given to this sentinel's hard link, together with the
			// Is_NONE_object flag set next.
			NoneObj_C_Fun.hard_link.Count = -1;
			NoneObj_C_Fun.Is_NONE_object = true;
			
			
			DummyObj_C_Fun = (C_Fun)New_nofields().Obj;
			// Redirects writes aimed at the None object to the Dummy object, leaving the None
			// object's fields as New_nofields left them.
			NoneObj_C_Fun.write = DummyObj_C_Fun;
			// Both sentinels get Noneclass_C_Fun in place of the Methods_C_Fun that the
			// constructor installed.
			NoneObj_C_Fun.DO = new Noneclass_C_Fun(NoneObj_C_Fun);
			DummyObj_C_Fun.DO = new Noneclass_C_Fun(DummyObj_C_Fun);
		}
		/// <summary>
		/// Returns null; a C_Fun has no base None object.
		/// </summary>
		public override AL4_object NONE_base_obj()
		{
			return null;
		}
		/// <summary>
		/// Returns the hard link of NoneObj_C_Fun as this class's empty instance.
		/// </summary>
		public override Ref_obj NONE_obj_instance()
		{
			return NoneObj_C_Fun.hard_link;
		}
		/// <summary>
		/// Typed view of the inherited DO field. It is a Methods_C_Fun on normal objects; on the
		/// two sentinels it holds a Noneclass_C_Fun, which the cast here also accepts.
		/// </summary>
		public Methods_C_Fun Do
		{
			get
			{
				return (Methods_C_Fun)DO;
			}
		}
		
		/// <summary>
		/// Returns the compiler that parser X_P refers to. If F_Compiler_ does not resolve to a
		/// C_Compiler, As_obj yields the None compiler.
		/// </summary>
		public static Ref_obj M_comp(Ref_obj X_P)
		{
			Ref_obj result = C_Compiler.NoneObj_C_Compiler.hard_link;
			// Assigned through Object_assign_hard, the same way the other helpers here set hard
			// references.
			AL4_object.Object_assign_hard(ref result, AL4_system.As_obj(((C_Parser)X_P.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj);
			return result;
		}
		/// <summary>
		/// Maps an operator's text to a binding priority, where a larger number means tighter
		/// binding. Comparisons, LIKE and IN give 100; the empty operator 200; || and OR 300;
		/// &amp;&amp; and AND 400; | 500; &amp; and ^ 600; + and - 700; *, / and % 800. Anything
		/// else gives 0.
		/// </summary>
		public static long M_Priority_by_op(string X_Op)
		{
			long result = 0;
			// Trimmed and upper-cased first, so " and " becomes "AND" and returns 400, and "like"
			// matches "LIKE".
			string op = C_String_functions.M_Upper(C_String_functions.M_Trim(X_Op));
			// Appending '\0' gives the empty string a first character, so "" reaches case '\0'
			// without an index error.
			switch ((op + '\0')[0])
			{
				case '<':
					if ("<".Equals(op))
					{
						result = 100;
						return result;
					}
					else if ("<=".Equals(op))
					{
						result = 100;
						return result;
					}
					else if ("<>".Equals(op))
					{
						result = 100;
						return result;
					}
					break;
				case '>':
					if (">".Equals(op))
					{
						result = 100;
						return result;
					}
					else if (">=".Equals(op))
					{
						result = 100;
						return result;
					}
					break;
				case '=':
					if ("==".Equals(op))
					{
						result = 100;
						return result;
					}
					break;
				case '!':
					if ("!=".Equals(op))
					{
						result = 100;
						return result;
					}
					else if ("!LIKE".Equals(op))
					{
						result = 100;
						return result;
					}
					else if ("!IN".Equals(op))
					{
						result = 100;
						return result;
					}
					break;
				case 'L':
					if ("LIKE".Equals(op))
					{
						result = 100;
						return result;
					}
					break;
				case 'I':
					if ("IN".Equals(op))
					{
						result = 100;
						return result;
					}
					break;
				// Only the empty operator returns 200.
				case '\0':
					if ("".Equals(op))
					{
						result = 200;
						return result;
					}
					break;
				case '|':
					if ("||".Equals(op))
					{
						result = 300;
						return result;
					}
					else if ("|".Equals(op))
					{
						result = 500;
						return result;
					}
					break;
				case 'O':
					if ("OR".Equals(op))
					{
						result = 300;
						return result;
					}
					break;
				case '&':
					if ("&&".Equals(op))
					{
						result = 400;
						return result;
					}
					else if ("&".Equals(op))
					{
						result = 600;
						return result;
					}
					break;
				case 'A':
					if ("AND".Equals(op))
					{
						result = 400;
						return result;
					}
					break;
				case '^':
					if ("^".Equals(op))
					{
						result = 600;
						return result;
					}
					break;
				case '+':
					if ("+".Equals(op))
					{
						result = 700;
						return result;
					}
					break;
				case '-':
					if ("-".Equals(op))
					{
						result = 700;
						return result;
					}
					break;
				case '*':
					if ("*".Equals(op))
					{
						result = 800;
						return result;
					}
					break;
				case '/':
					if ("/".Equals(op))
					{
						result = 800;
						return result;
					}
					break;
				case '%':
					if ("%".Equals(op))
					{
						result = 800;
						return result;
					}
					break;
				default:
					break;
			}
			// Reached when the first character matches a case but the whole text does not. For
			// example, a single "=" enters case '=', fails the "==" test and returns 0.
			return result;
		}
		
		/// <summary>
		/// True when the expression has code 11, or has code 1 and both operands pass this same
		/// test. Every other code gives false.
		/// </summary>
		public static bool M_is_parameter_constant(Ref_obj X_E)
		{
			// Depth guard used by every recursive helper in this class. The check runs before the
			// increment and outside the try block, so a frame that throws leaves the counter as it
			// was.
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			try
			{
				bool result = false;
				
				// A code-11 node ends the recursion at once.
				if (((C_Expr)X_E.Obj).F_Operation == 11)
				{
					result = true;
					return result;
				}
				// Both operands of a code-1 node must pass. The && skips Arg2_ once Arg1_ has
				// failed.
				if (((C_Expr)X_E.Obj).F_Operation == 1)
				{
					result = M_is_parameter_constant(((C_Expr)X_E.Obj).F_Arg1_);
					result = result && M_is_parameter_constant(((C_Expr)X_E.Obj).F_Arg2_);
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				// Each enclosing frame reports the exception and rethrows while the counter is
				// above 1. The outermost frame, seeing 1 or less, swallows it and returns false.
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
			}
		}
		
		/// <summary>
		/// Looks for a constant value in a list of C_Type sets of named constants. With X_Any
		/// false, an item matches when its F_Int_c equals that of X_E's variable. With X_Any true,
		/// matching is delegated to M_number_present_in_flags. The first match returns true, and
		/// the finally block releases both hard references on every exit path.
		/// </summary>
		public static bool M_check_const_in_sets(Ref_obj X_E, ArrayObjHard X_Sets_of_const, bool X_Any)
		{
			bool result = false;
			Ref_obj set_of_const_ = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj item = C_Var.NoneObj_C_Var.hard_link;
			long n_ = 0;
			try
			{
				long id_1 = X_Sets_of_const.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref set_of_const_, X_Sets_of_const.get_obj(id).Obj);
					// Activity throttle used in every loop here. Each step decrements the global
					// counter, and check_long_operation is called only once it has gone below
					// zero.
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					long id_1_ = ((C_Type)set_of_const_.Obj).F_Items.Count;
					for (int id_1_Counter = 0; id_1_Counter < id_1_; id_1_Counter++)
					{
						AL4_object.Object_assign_hard(ref item, ((C_Type)set_of_const_.Obj).F_Items.get_obj(id_1_Counter).Obj);
						if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
						{
							AL4_system.check_long_operation();
						}
						n_ = ((C_Var)item.Obj).F_Int_c;
						
						// Plain mode compares with X_E's own constant, so X_E is expected to carry
						// a C_Var in F_Var_arg.
						if (!X_Any && n_ == ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c)
						{
							result = true;
							return result;
						}
						// Flag mode also accepts X_E as a code-1 tree of sign 7 with constant
						// leaves.
						if (X_Any && M_number_present_in_flags(n_, X_E))
						{
							result = true;
							return result;
						}
					}
				}
				return result;
			}
			finally
			{
				set_of_const_.Ref_dec_hard();
				item.Ref_dec_hard();
			}
		}
		
		/// <summary>
		/// Tells whether value X_N appears among the code-11 leaves of a tree joined by code-1
		/// nodes of sign 7. For example, with leaves 2 and 4 under one such node, X_N = 4 fails on
		/// the left leaf and succeeds on the right, giving true. A code-1 node with any other sign
		/// gives false without looking at its operands.
		/// </summary>
		public static bool M_number_present_in_flags(long X_N, Ref_obj X_E)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			try
			{
				bool result = false;
				
				if (((C_Expr)X_E.Obj).F_Operation == 11)
				{
					result = X_N == ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c;
					return result;
				}
				if (((C_Expr)X_E.Obj).F_Operation == 1)
				{
					result = ((C_Expr)X_E.Obj).F_Sign == 7;
					if (result)
					{
						result = M_number_present_in_flags(X_N, ((C_Expr)X_E.Obj).F_Arg1_);
						result = result || M_number_present_in_flags(X_N, ((C_Expr)X_E.Obj).F_Arg2_);
					}
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
			}
		}
		
		/// <summary>
		/// Searches a block and all nested F_Block_ lists, depth first, for a statement with work
		/// code 7, stopping at the first one found. An empty block gives false.
		/// </summary>
		public static bool M_return_statements_present(ArrayObjHard X_St)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj s = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				bool result = false;
				
				long id_1 = X_St.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref s, X_St.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					// The work code is tested before descending, so a matching statement returns
					// without its children being visited.
					if (((C_Statement)s.Obj).F_Work == 7)
					{
						result = true;
						return result;
					}
					if (((C_Statement)s.Obj).F_Block_.Count > 0)
					{
						result = M_return_statements_present(((C_Statement)s.Obj).F_Block_);
						if (result)
						{
							return result;
						}
					}
					
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				s.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Counts every statement at every depth. For example, a block of 2 statements whose first
		/// holds 3 leaf statements gives 2 + 3 + 0 = 5. Unlike M_statements_count, statements with
		/// work code 18 are included.
		/// </summary>
		public static long M_count_statements(ArrayObjHard X_Block)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj statement_ = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				long result = 0;
				
				// Starts from the size of this level, then adds the total of each child block.
				result = X_Block.Count;
				long id_1 = X_Block.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref statement_, X_Block.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					
					result += M_count_statements(((C_Statement)statement_.Obj).F_Block_);
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return 0;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				statement_.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Registers a file to be copied with the compiler's output. The normal and test runs use
		/// separate lists, both held on the compiler. A name ending in ".*" is first resolved
		/// through the compiler's search paths. A path ending in ".cpp" also brings in the ".h"
		/// beside it, when that file exists.
		/// </summary>
		public static void M_file_to_copy(string X_S, Ref_obj X_The_Compiler, bool X_test)
		{
			string path = "";
			try
			{
				
				// Only a name ending in ".*" is searched for, in the source paths or in the test
				// paths depending on X_test.
				if (C_String_functions.M_Ending(X_S, ".*"))
				{
					if (!(X_test))
					{
						path = ((C_Compiler)X_The_Compiler.Obj).Do.M_Find_source_to_copy(X_S, ((C_Compiler)X_The_Compiler.Obj).F_Source_paths);
					}
					else
					{
						path = ((C_Compiler)X_The_Compiler.Obj).Do.M_Find_source_to_copy(X_S, ((C_Compiler)X_The_Compiler.Obj).F_Source_test_paths);
					}
					// If the search returns a ".cpp" name that contains neither '\' nor '/', the
					// original text X_S is kept in its place.
					if (!("\\".Length > 0 && path.IndexOf("\\") >= 0) && !("/".Length > 0 && path.IndexOf("/") >= 0) && C_String_functions.M_Ending(path, ".cpp"))
					{
						path = X_S;
					}
				}
				else
				{
					path = X_S;
				}
				
				
				
				// IndexOf keeps each list free of duplicates. Additions go through .write, the
				// object that receives writes.
				if (!(X_test))
				{
					if (((C_Compiler)X_The_Compiler.Obj).F_Copy_files.IndexOf(path) < 0)
					{
						((C_Compiler)X_The_Compiler.Obj.write).F_Copy_files.Add(path);
					}
				}
				else
				{
					if (((C_Compiler)X_The_Compiler.Obj).F_Copy_files_test.IndexOf(path) < 0)
					{
						((C_Compiler)X_The_Compiler.Obj.write).F_Copy_files_test.Add(path);
					}
				}
				
				
				// Headers are looked for only next to ".cpp" files; any other extension stops
				// here.
				if (!C_String_functions.M_Ending(path, ".cpp"))
				{
					return;
				}
				
				
				// The companion header is added only when it exists on disk and is not yet listed.
				path = C_File_path.M_Change_ext(path, ".h");
				if (!(X_test))
				{
					if (((C_Compiler)X_The_Compiler.Obj).F_Copy_files.IndexOf(path) < 0)
					{
						if (C_File_path.M_Exists(path))
						{
							((C_Compiler)X_The_Compiler.Obj.write).F_Copy_files.Add(path);
						}
					}
				}
				else
				{
					if (((C_Compiler)X_The_Compiler.Obj).F_Copy_files_test.IndexOf(path) < 0)
					{
						if (C_File_path.M_Exists(path))
						{
							((C_Compiler)X_The_Compiler.Obj.write).F_Copy_files_test.Add(path);
						}
					}
				}
			}
			catch (OutOfMemoryException ex)
			{
				// An out-of-memory error is reported and then rethrown while the recursion counter
				// is above 1. At the outermost level the file is simply left unregistered.
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
			}
		}
		/// <summary>
		/// True if any statement at any depth has work code 18. Each statement's child block is
		/// searched before moving to the next sibling.
		/// </summary>
		public static bool M_has_section_comments(ArrayObjHard X_B)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj statement_ = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				bool result = false;
				
				long id_1 = X_B.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref statement_, X_B.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					if (((C_Statement)statement_.Obj).F_Work == 18)
					{
						result = true;
						return result;
					}
					result = M_has_section_comments(((C_Statement)statement_.Obj).F_Block_);
					if (result)
					{
						return result;
					}
					
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				statement_.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Tells whether statement X_St occurs anywhere inside block X_B, compared by object
		/// identity at each nesting level.
		/// </summary>
		public static bool M_block_contains_statement(ArrayObjHard X_B, Ref_obj X_St)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj statement_ = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				bool result = false;
				
				// A direct hit at this level is found with IndexOf before any child block is
				// searched.
				if (X_B.IndexOf(X_St) >= 0)
				{
					result = true;
					return result;
				}
				
				long id_1 = X_B.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref statement_, X_B.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					
					
					if (((C_Statement)statement_.Obj).F_Block_.Count > 0 && M_block_contains_statement(((C_Statement)statement_.Obj).F_Block_, X_St))
					{
						result = true;
						return result;
					}
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				statement_.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Counts the positions of X_S whose single symbol equals X_C. For example, "a,b,c" with
		/// "," gives 2. An X_C of more than one symbol never equals a single symbol, so it gives 0.
		/// </summary>
		public static long M_count_ch(string X_S, string X_C)
		{
			long result = 0;
			long i_ = 0;
			long id = 0;
			
			// The decrement followed by the increment leaves the loop bound at X_S.Length, so
			// every index from 0 to Length-1 is visited.
			long id_1 = X_S.Length - 1;
			id_1++;
			id = id_1;
			for (i_ = 0; i_ < id; i_++)
			{
				
				
				if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
				{
					AL4_system.check_long_operation();
				}
				if (X_C.Equals(AL4_system.Single_symbol(X_S, (int)i_)))
				{
					result += 1;
				}
			}
			return result;
		}
		/// <summary>
		/// True when some statement at any depth has work code 5 and, read as a C_For, has F_Loop_
		/// equal to loop X_f. Other work-5 statements are passed over, but their child blocks are
		/// still searched.
		/// </summary>
		public static bool M_has_continue(ArrayObjHard X_b, Ref_obj X_f)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj statement_ = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				bool result = false;
				
				long id_1 = X_b.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref statement_, X_b.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					// As_obj falls back to the None C_For when the statement is not a C_For, and
					// that sentinel's F_Loop_ is then compared instead.
					if (((C_Statement)statement_.Obj).F_Work == 5 && ((C_For)AL4_system.As_obj(statement_, C_For.NoneObj_C_For.hard_link).Obj).F_Loop_.Obj == X_f.Obj)
					{
						result = true;
						return result;
					}
					
					
					
					
					result = M_has_continue(((C_Statement)statement_.Obj).F_Block_, X_f);
					if (result)
					{
						return result;
					}
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				statement_.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Returns a copy of X_S of the same length in which every tab becomes a space and every
		/// character inside double quotes becomes '"'. For example, a"bc"d becomes a""""d. An
		/// unclosed quote masks the rest of the string.
		/// </summary>
		public static string M_Hide_str(string X_S)
		{
			string result = "";
			bool flag = false;
			long i_ = 0;
			
			result = X_S;
			flag = false;
			long id_1 = result.Length - 1;
			id_1++;
			long id_1_ = id_1;
			for (i_ = 0; i_ < id_1_; i_++)
			{
				
				
				if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
				{
					AL4_system.check_long_operation();
				}
				int switch_2_expr = -1;
				string s = AL4_system.Single_symbol(result, (int)i_);
				// The switch classifies the current character of the partly rewritten string. Only
				// a tab and a double quote get an action code.
				switch ((s + '\0')[0])
				{
					case '\t':
						if (s.Equals('\t'.ToString()))
						{
							switch_2_expr = 1;
						}
						break;
					case '"':
						if (s.Equals('"'.ToString()))
						{
							switch_2_expr = 0;
						}
						break;
				}
				switch (switch_2_expr)
				{
					case 0:
						
						
						// The opening quote turns masking on and is then itself overwritten with
						// '"' by the check below. The closing quote turns masking off before that
						// check, so it stays as it is.
						flag = !(flag);
						break;
					case 1:
						
						
						result = AL4_system.Change_single_symbol(result, (int)i_, " ");
						break;
				}
				// Applied after the tab replacement, so a tab inside quotes ends up as '"' rather
				// than a space.
				if (flag)
				{
					result = AL4_system.Change_single_symbol(result, (int)i_, '"'.ToString());
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the part of X_S before the first symbol that is not one of the listed capital
		/// letters, through AL4_system.Substring with arguments 0 and i_-1. The loop runs one step
		/// past the last index. If it finishes without stopping, result is still "".
		/// </summary>
		public static string M_Keyword_starting(string X_S)
		{
			string result = "";
			long i_ = 0;
			long id = 0;
			
			long id_1 = X_S.Length;
			id_1++;
			id = id_1;
			for (i_ = 0; i_ < id; i_++)
			{
				
				
				if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
				{
					AL4_system.check_long_operation();
				}
				// A symbol that is empty, or not in the letter list, ends the keyword.
				if (!(AL4_system.Single_symbol(X_S, (int)i_).Length > 0 && "ABCDEFGHIJKLMINOPQRSTUVWXYZ".IndexOf(AL4_system.Single_symbol(X_S, (int)i_)) >= 0))
				{
					result = AL4_system.Substring(X_S, 0, (int)(i_ - 1));
					return result;
				}
				
				
			}
			return result;
		}
		/// <summary>
		/// Tells whether parameter number X_P has the same kind of type in every overload listed in
		/// X_OF's F_Overloaded_. The first overload gives the reference type. For kinds 4, 5 and 6,
		/// every other overload must use the very same C_Type object.
		/// </summary>
		public static bool M_the_same_type_parameter(Ref_obj X_OF, long X_P)
		{
			bool result = false;
			Ref_obj p_1 = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj function_ = NoneObj_C_Fun.hard_link;
			try
			{
				
				// The reference is always taken from overload 0, so F_Overloaded_ must hold at
				// least one function, and each function needs a parameter at index X_P.
				AL4_object.Object_assign_hard(ref p_1, ((C_Var)((C_Fun)((C_Fun)X_OF.Obj).F_Overloaded_.get_obj(0).Obj).F_Param.get_obj((int)X_P).Obj).F_Type_.Obj);
				
				long id_1 = ((C_Fun)X_OF.Obj).F_Overloaded_.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref function_, ((C_Fun)X_OF.Obj).F_Overloaded_.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					
					
					
					
					// Overload 0 is compared with itself, so the loop skips it.
					if (id != 0)
					{
						
						if (((C_Type)((C_Var)((C_Fun)function_.Obj).F_Param.get_obj((int)X_P).Obj).F_Type_.Obj).F_Kind != ((C_Type)p_1.Obj).F_Kind)
						{
							return result;
						}
						// For these three kinds an equal kind is not enough; the type objects must
						// be identical.
						if (AL4_system.ArrayContains(new [] {
                        (byte)(4),
                        (byte)(6),
                        (byte)(5)
					}, ((C_Type)p_1.Obj).F_Kind) && ((C_Var)((C_Fun)function_.Obj).F_Param.get_obj((int)X_P).Obj).F_Type_.Obj != p_1.Obj)
						{
							return result;
						}
						
						
					}
				}
				result = true;
				return result;
			}
			finally
			{
				p_1.Ref_dec_hard();
				function_.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Finds the first string in X_arr that X_s_line starts with, and answers whether the
		/// symbol right after that prefix is blank. For example, line "END IF" with "END" gives
		/// true, and "ENDING" gives false. Later entries are never tried once one prefix matches.
		/// </summary>
		public static bool M_start_from_id(string X_s_line, ArrayStr X_arr)
		{
			bool result = false;
			string s_ = "";
			long id = 0;
			
			long id_1 = X_arr.Count;
			id = id_1;
			for (int idCounter = 0; idCounter < id; idCounter++)
			{
				s_ = X_arr.get_str(idCounter);
				
				if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
				{
					AL4_system.check_long_operation();
				}
				if (C_String_functions.M_Starting(X_s_line, s_))
				{
					// Single_symbol at index s_.Length reads the symbol right after the prefix.
					// M_Trim turns a space into "", so only a blank counts as the end of an
					// identifier.
					result = "".Equals(C_String_functions.M_Trim(AL4_system.Single_symbol(X_s_line, s_.Length)));
					return result;
				}
			}
			return result;
		}
		/// <summary>
		/// Appends the first X_Count objects of X_Source to X_Dest, in order, leaving existing
		/// entries in place. A count of 0 or less adds nothing. X_Source must hold at least X_Count
		/// items.
		/// </summary>
		public static void M_copy_param(ArrayObjHard X_Dest, ArrayObjHard X_Source, long X_Count)
		{
			try
			{
				long i_ = 0;
				long id = 0;
				
				long id_1 = X_Count - 1;
				id_1++;
				id = id_1;
				for (i_ = 0; i_ < id; i_++)
				{
					
						
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					X_Dest.Add(X_Source.get_obj((int)i_));
				}
			}
			catch (OutOfMemoryException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
			}
		}
		/// <summary>
		/// Follows Arg1_ from X_A down through nodes with code 7 or 6. The result is true when the
		/// chain reaches a code-5 node, and false as soon as any other code appears.
		/// </summary>
		public static bool M_is_field_of_variable(Ref_obj X_A)
		{
			bool result = false;
			Ref_obj expr_1 = C_Expr.NoneObj_C_Expr.hard_link;
			long i_ = 0;
			long id = 0;
			try
			{
				AL4_object.Object_assign_hard(ref expr_1, X_A.Obj);
				
				// The walk is capped at 1,000,000 steps. If the chain has not ended by then,
				// result is still false.
				long id_1 = 1000000L;
				id_1++;
				id = id_1;
				for (i_ = 1; i_ < id; i_++)
				{
					
					
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					if (AL4_system.ArrayContains(new [] {
                        (byte)(5)
					}, ((C_Expr)expr_1.Obj).F_Operation))
					{
						result = true;
						return result;
					}
					if (((C_Expr)expr_1.Obj).F_Operation == 7)
					{
						AL4_object.Object_assign_hard(ref expr_1, ((C_Expr)expr_1.Obj).F_Arg1_.Obj);
					}
					else if (((C_Expr)expr_1.Obj).F_Operation == 6)
					{
						AL4_object.Object_assign_hard(ref expr_1, ((C_Expr)expr_1.Obj).F_Arg1_.Obj);
					}
					else
					{
						return result;
					}
					
					
					
					
				}
				return result;
			}
			finally
			{
				expr_1.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Answers whether an expression uses any variable that has no owning type, meaning
		/// F_In_type_ is None. It recurses through all operands, This_ and Items_ for codes 1, 2,
		/// 3, 4, 6 and 7, and through Arg1_ only for codes 12 to 15. Other codes give false.
		/// </summary>
		public static bool M_local_vars_used_in(Ref_obj X_X)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj expr = C_Expr.NoneObj_C_Expr.hard_link;
			try
			{
				bool result = false;
				
				switch (((C_Expr)X_X.Obj).F_Operation)
				{
					case 1:
					case 2:
					case 3:
					case 4:
					case 6:
					case 7:
						
						
						result = M_local_vars_used_in(((C_Expr)X_X.Obj).F_Arg1_);
						result = result || M_local_vars_used_in(((C_Expr)X_X.Obj).F_Arg2_);
						result = result || M_local_vars_used_in(((C_Expr)X_X.Obj).F_Arg3_);
						result = result || M_local_vars_used_in(((C_Expr)X_X.Obj).F_This_);
						long id_1 = ((C_Expr)X_X.Obj).F_Items_.Count;
						for (int id = 0; id < id_1; id++)
						{
							AL4_object.Object_assign_hard(ref expr, ((C_Expr)X_X.Obj).F_Items_.get_obj(id).Obj);
							if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
							{
								AL4_system.check_long_operation();
							}
							result = result || M_local_vars_used_in(expr);
						}
						break;
					case 5:
						
						// A code-5 leaf counts as local exactly when its variable belongs to no
						// type.
						result = AL4_system.Is_none(((C_Var)((C_Expr)X_X.Obj).F_Var_arg.Obj).F_In_type_);
						break;
					case 12:
					case 13:
					case 14:
					case 15:
						result = M_local_vars_used_in(((C_Expr)X_X.Obj).F_Arg1_);
						break;
					case 0:
					default:
						break;
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				expr.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Looks ahead for a line that begins with one of the listed words, without consuming
		/// input. If the next character is not a letter, the answer is false.
		/// </summary>
		public static bool M_is_class_level(Ref_obj X_Parse)
		{
			bool result = false;
			
			string s_2 = "";
			// The parser position is saved here and restored in the finally block, so each exit
			// path leaves F_Pos unchanged.
			long n_ = ((C_Parser)X_Parse.Obj).F_Pos;
			try
			{
				((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
				if (!(((C_Parser)X_Parse.Obj).Do.M_Next_is_letter()))
				{
					return result;
				}
				
				s_2 = ((C_Parser)X_Parse.Obj).Do.M_Ident();
				
				if (AL4_system.ArrayContains(new [] {
                (string)("FUN"),
                (string)("FUNCTION"),
                (string)("OVERRIDE"),
                (string)("METHOD"),
                (string)("CONST"),
                (string)("CONSTANT"),
                (string)("ENUM"),
                (string)("ENUMERASTION"),
                (string)("RECORD"),
                (string)("OBJECT"),
                (string)("TABLE"),
                (string)("END")
			}, s_2))
				{
					result = true;
				}
			}
			finally
			{
				((C_Parser)X_Parse.Obj.write).F_Pos = n_;
			}
			return result;
		}
		/// <summary>
		/// Lookahead for the sequence ",", "OWNED", "BY". Each symbol is tried only after the
		/// previous one matched, and F_Pos is restored afterwards whatever the result.
		/// </summary>
		public static bool M_follow_owned_by(Ref_obj X_Parse)
		{
			bool result = false;
			long n_ = ((C_Parser)X_Parse.Obj).F_Pos;
			try
			{
				if (((C_Parser)X_Parse.Obj).Do.M_Symbol(","))
				{
					
					if (((C_Parser)X_Parse.Obj).Do.M_Symbol("OWNED"))
					{
						
						if (((C_Parser)X_Parse.Obj).Do.M_Symbol("BY"))
						{
							result = true;
						}
					}
				}
			}
			finally
			{
				((C_Parser)X_Parse.Obj.write).F_Pos = n_;
			}
			return result;
		}
		/// <summary>
		/// Returns a leading space followed by the type's whole name for kinds 4, 5 and 6, and ""
		/// for every other kind. This lets a caller append the result directly.
		/// </summary>
		public static string M_complex_type_name(Ref_obj X_T)
		{
			string result = "";
			
			if (AL4_system.ArrayContains(new [] {
                (byte)(5),
                (byte)(6),
                (byte)(4)
			}, ((C_Type)X_T.Obj).F_Kind))
			{
				result = " " + ((C_Type)X_T.Obj).Do.M_Whole_name();
			}
			return result;
		}
		
		/// <summary>
		/// True when the expression contains a node with code 2, 3, 4 or 8 at any depth reached.
		/// Descent goes into Arg1_/Arg2_ for code 1, Arg1_/Arg2_/Arg3_ for code 6, and Arg1_ for
		/// codes 10 and 12 to 15. Every other code stops the search with false.
		/// </summary>
		public static bool M_functions_called_in_expr(Ref_obj X_E)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			try
			{
				bool result = false;
				
				switch (((C_Expr)X_E.Obj).F_Operation)
				{
					case 2:
					case 3:
					case 4:
					case 8:
						
						result = true;
						break;
					case 1:
						
						result = M_functions_called_in_expr(((C_Expr)X_E.Obj).F_Arg1_);
						result = result || M_functions_called_in_expr(((C_Expr)X_E.Obj).F_Arg2_);
						break;
					case 12:
					case 13:
					case 14:
					case 15:
						result = M_functions_called_in_expr(((C_Expr)X_E.Obj).F_Arg1_);
						break;
					case 6:
						
						result = M_functions_called_in_expr(((C_Expr)X_E.Obj).F_Arg1_);
						result = result || M_functions_called_in_expr(((C_Expr)X_E.Obj).F_Arg2_);
						result = result || M_functions_called_in_expr(((C_Expr)X_E.Obj).F_Arg3_);
						

						break;
					case 10:
						
						result = M_functions_called_in_expr(((C_Expr)X_E.Obj).F_Arg1_);
						break;
					case 0:
					default:
						
						break;
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
			}
		}
		/// <summary>
		/// True when any direct argument in the call's Items_ has a non-empty F_Before_assign_
		/// list. Arguments nested deeper than that are not inspected.
		/// </summary>
		public static bool M_before_assigns_in_params(Ref_obj X_Call)
		{
			bool result = false;
			Ref_obj item = C_Expr.NoneObj_C_Expr.hard_link;
			try
			{
				long id_1 = ((C_Expr)X_Call.Obj).F_Items_.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref item, ((C_Expr)X_Call.Obj).F_Items_.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					if (((C_Expr)item.Obj).F_Before_assign_.Count > 0)
					{
						result = true;
						return result;
					}
				}
				return result;
			}
			finally
			{
				item.Ref_dec_hard();
			}
		}
		public static string M_Bool2Str(bool X_V)
		{
			string result = "";
			if (X_V)
			{
				result = "TRUE";
			}
			else
			{
				
				result = "FALSE";
			}
			return result;
		}
		/// <summary>
		/// Tells whether two operands name the same array slot by identity. Code 5 needs the same
		/// variable. Code 7 needs the same variable and the very same Arg1_ object, so two equal
		/// but separately built index expressions do not match. Differing codes, or any other code,
		/// give false.
		/// </summary>
		public static bool M_same_array_operand(Ref_obj X_A, Ref_obj X_B)
		{
			bool result = false;
			if (((C_Expr)X_A.Obj).F_Operation != ((C_Expr)X_B.Obj).F_Operation)
			{
				return result;
			}
			if (((C_Expr)X_A.Obj).F_Operation == 5)
			{
				result = ((C_Expr)X_A.Obj).F_Var_arg.Obj == ((C_Expr)X_B.Obj).F_Var_arg.Obj;
			}
			else if (((C_Expr)X_A.Obj).F_Operation == 7)
			{
				result = ((C_Expr)X_A.Obj).F_Var_arg.Obj == ((C_Expr)X_B.Obj).F_Var_arg.Obj && ((C_Expr)X_A.Obj).F_Arg1_.Obj == ((C_Expr)X_B.Obj).F_Arg1_.Obj;
			}
			return result;
		}
		/// <summary>
		/// Replaces the C_Case at X_B[X_Index] with the statements of the single branch it selects,
		/// or with nothing when none applies. The condition must already carry a constant in
		/// F_Var_arg, because that value picks the branch.
		/// </summary>
		public static void M_case_to_single_branch(ArrayObjHard X_B, long X_Index)
		{
			Ref_obj c_1 = C_Case.NoneObj_C_Case.hard_link;
			Ref_obj expr = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj statement_ = C_Statement.NoneObj_C_Statement.hard_link;
			Ref_obj c_ = C_Case.NoneObj_C_Case.hard_link;
			DynAObjHard block_ = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			
			try
			{
				AL4_object.Object_assign_hard(ref c_1, AL4_system.As_obj(X_B.get_obj((int)X_Index), C_Case.NoneObj_C_Case.hard_link).Obj);
				AL4_object.Object_assign_hard(ref expr, ((C_Case)c_1.Obj).F_Condition.Obj);
				
				// For a condition of kind 0, a non-zero value selects branch 0 and zero selects
				// branch 1. So the case must have at least two branches.
				if (((C_Type)((C_Expr)((C_Case)c_1.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind == 0)
				{
					if (((C_Var)((C_Expr)((C_Case)c_1.Obj).F_Condition.Obj).F_Var_arg.Obj).F_Int_c != 0)
					{
						M_replace_statement(X_B, X_Index, ((C_Case)AL4_system.As_obj(((C_Case)c_1.Obj).F_Block_.get_obj(0), C_Case.NoneObj_C_Case.hard_link).Obj).F_Block_);
					}
					else
					{
						M_replace_statement(X_B, X_Index, ((C_Case)AL4_system.As_obj(((C_Case)c_1.Obj).F_Block_.get_obj(1), C_Case.NoneObj_C_Case.hard_link).Obj).F_Block_);
					}
					return;
				}
				
				
				long id_1 = ((C_Case)c_1.Obj).F_Block_.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref statement_, ((C_Case)c_1.Obj).F_Block_.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					
					
					
					// A branch with work code 9 is taken as soon as it is reached, before its
					// values are tested. Branches after it are never tried.
					if (((C_Statement)statement_.Obj).F_Work == 9)
					{
						M_replace_statement(X_B, X_Index, ((C_Statement)statement_.Obj).F_Block_);
						return;
					}
					
					
					AL4_object.Object_assign_hard(ref c_, AL4_system.As_obj(statement_, C_Case.NoneObj_C_Case.hard_link).Obj);
					// The first branch whose values or range hold the constant wins, and its
					// statements take the case's place.
					if (M_satisfying_branch(expr, c_))
					{
						M_replace_statement(X_B, X_Index, ((C_Statement)statement_.Obj).F_Block_);
						return;
					}
				}
				// When nothing matched, the case is replaced by the emptied block_, which removes
				// it from X_B.
				block_.Delete_range(0, 2147483647);
				M_replace_statement(X_B, X_Index, block_);
			}
			finally
			{
				c_1.Ref_dec_hard();
				expr.Ref_dec_hard();
				statement_.Ref_dec_hard();
				c_.Ref_dec_hard();
				block_.Clear();
			}
		}
		
		/// <summary>
		/// True when every branch contains only statements with work code 18. A case with no
		/// branches, or with empty branches, also gives true.
		/// </summary>
		public static bool M_all_branches_empty(Ref_obj X_Cas)
		{
			bool result = false;
			Ref_obj b_ = C_Statement.NoneObj_C_Statement.hard_link;
			Ref_obj statement_ = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				long id_1 = ((C_Case)X_Cas.Obj).F_Block_.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref b_, ((C_Case)X_Cas.Obj).F_Block_.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					long id_2 = ((C_Case)AL4_system.As_obj(b_, C_Case.NoneObj_C_Case.hard_link).Obj).F_Block_.Count;
					for (int id_2_Counter = 0; id_2_Counter < id_2; id_2_Counter++)
					{
						AL4_object.Object_assign_hard(ref statement_, ((C_Case)AL4_system.As_obj(b_, C_Case.NoneObj_C_Case.hard_link).Obj).F_Block_.get_obj(id_2_Counter).Obj);
						if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
						{
							AL4_system.check_long_operation();
						}
						if (((C_Statement)statement_.Obj).F_Work != 18)
						{
							return result;
						}
					}
				}
				result = true;
				return result;
			}
			finally
			{
				b_.Ref_dec_hard();
				statement_.Ref_dec_hard();
			}
		}
		
		/// <summary>
		/// Tests whether the constant in condition X_Cond selects case branch X_Br. When Range1 is
		/// set, the test is an inclusive range Range1..Range2; otherwise the constant must equal
		/// one of the branch's F_Values. Only kinds 1, 4 and 3 are handled; kinds 0, 5 and 6 always
		/// give false.
		/// </summary>
		public static bool M_satisfying_branch(Ref_obj X_Cond, Ref_obj X_Br)
		{
			bool result = false;
			Ref_obj cst_ = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				
				switch (((C_Type)((C_Expr)X_Cond.Obj).Do.M_Type_expr().Obj).F_Kind)
				{
					case 1:
					case 4:
						
						
						
						if (!AL4_system.Is_none(((C_Case)X_Br.Obj).F_Range1))
						{
							// Inclusive on both ends. For example, a value of 5 against range 1..5
							// gives 5 >= 1 and not 5 > 5, so true, while 6 fails the upper bound.
							result = ((C_Var)((C_Expr)X_Cond.Obj).F_Var_arg.Obj).F_Int_c >= ((C_Var)((C_Expr)((C_Case)X_Br.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c && !( (((C_Var)((C_Expr)X_Cond.Obj).F_Var_arg.Obj).F_Int_c).CompareTo(((C_Var)((C_Expr)((C_Case)X_Br.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c) > 0 );
							return result;
						}
						
						
						
						
						
						long id_1 = ((C_Case)X_Br.Obj).F_Values.Count;
						for (int id = 0; id < id_1; id++)
						{
							AL4_object.Object_assign_hard(ref cst_, ((C_Case)X_Br.Obj).F_Values.get_obj(id).Obj);
							if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
							{
								AL4_system.check_long_operation();
							}
							if (((C_Var)cst_.Obj).F_Int_c == ((C_Var)((C_Expr)X_Cond.Obj).F_Var_arg.Obj).F_Int_c)
							{
								result = true;
								return result;
							}
							
							
							
						}
						break;
					case 3:
						
						if (!AL4_system.Is_none(((C_Case)X_Br.Obj).F_Range1))
						{
							// Strings are ordered with String.CompareTo, which compares using the
							// current culture. Value branches use exact Equals.
							result = ((C_Var)((C_Expr)X_Cond.Obj).F_Var_arg.Obj).F_Str_c.CompareTo(((C_Var)((C_Expr)((C_Case)X_Br.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Str_c) >= 0 && !( (((C_Var)((C_Expr)X_Cond.Obj).F_Var_arg.Obj).F_Str_c).CompareTo(((C_Var)((C_Expr)((C_Case)X_Br.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Str_c) > 0);
							return result;
						}
						
						
						long id_1_2 = ((C_Case)X_Br.Obj).F_Values.Count;
						for (int id_1_2_Counter = 0; id_1_2_Counter < id_1_2; id_1_2_Counter++)
						{
							AL4_object.Object_assign_hard(ref cst_, ((C_Case)X_Br.Obj).F_Values.get_obj(id_1_2_Counter).Obj);
							if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
							{
								AL4_system.check_long_operation();
							}
							if (((C_Var)((C_Expr)X_Cond.Obj).F_Var_arg.Obj).F_Str_c.Equals(((C_Var)cst_.Obj).F_Str_c))
							{
								result = true;
								return result;
							}
							
							
							
						}
						break;
					case 0:
						
						break;
					case 5:
						
						break;
					case 6:
						break;
				}
				return result;
			}
			finally
			{
				cst_.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Removes X_B[X_Index] and inserts the items of X_List at that index in their original
		/// order. For example, [a,X,c] with list [p,q] becomes [a,c], then [a,q,c], then [a,p,q,c].
		/// An empty list just deletes the statement.
		/// </summary>
		public static void M_replace_statement(ArrayObjHard X_B, long X_Index, ArrayObjHard X_List)
		{
			try
			{
				X_B.Delete((int)X_Index);
				long id_1 = X_List.Count - 1;
				long id_1_ = 0;
				id_1_--;
				// Inserting from the last item down to the first, always at X_Index, is what keeps
				// the list in its original order.
				for (long id = id_1; id > id_1_; id--)
				{
					
						
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					X_B.Insert((int)X_Index, X_List.get_obj((int)id));
				}
			}
			catch (OutOfMemoryException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
			}
		}
		
		/// <summary>
		/// Removes the C_For at X_B[X_Index] and returns true when both bounds are code-11
		/// constants that leave the loop with no passes. For example, an ascending 5..3 is removed,
		/// and 3..5 is kept. Non-constant bounds leave X_B unchanged and return false.
		/// </summary>
		public static bool M_for_remove_loop_not_executing(ArrayObjHard X_B, long X_Index)
		{
			bool result = false;
			Ref_obj f_1 = C_For.NoneObj_C_For.hard_link;
			
			DynAObjHard ar___ = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			try
			{
				
				AL4_object.Object_assign_hard(ref f_1, AL4_system.As_obj(X_B.get_obj((int)X_Index), C_For.NoneObj_C_For.hard_link).Obj);
				
				if (((C_Expr)((C_For)f_1.Obj).F_Range1.Obj).F_Operation == 11 && ((C_Expr)((C_For)f_1.Obj).F_Range2.Obj).F_Operation == 11)
				{
					// A downward loop is kept when its start is at least its end.
					if (((C_For)f_1.Obj).F_Downto && ((C_Var)((C_Expr)((C_For)f_1.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c >= ((C_Var)((C_Expr)((C_For)f_1.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c)
					{
						return result;
					}
					
					
					
					// An ascending loop is kept when its start is at most its end, so equal bounds
					// keep either direction.
					if (!((C_For)f_1.Obj).F_Downto && ((C_Var)((C_Expr)((C_For)f_1.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c <= ((C_Var)((C_Expr)((C_For)f_1.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c)
					{
						return result;
					}
					
					
					// Result is set before the removal, and an empty list is passed so the loop
					// statement simply disappears.
					result = true;
					ar___.Delete_range(0, 2147483647);
					M_replace_statement(X_B, X_Index, ar___);
				}
			}
			finally
			{
				f_1.Ref_dec_hard();
				ar___.Clear();
			}
			return result;
		}
		
		/// <summary>
		/// Removes the C_For at X_B[X_Index] and returns true when its body is empty and both
		/// bounds have one of the codes 11, 5, 7 or 6. Any other bound code, or a non-empty body,
		/// keeps the loop and returns false.
		/// </summary>
		public static bool M_for_remove_loop_not_having_body(ArrayObjHard X_B, long X_Index)
		{
			bool result = false;
			Ref_obj f_1 = C_For.NoneObj_C_For.hard_link;
			
			DynAObjHard ar___ = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			try
			{
				AL4_object.Object_assign_hard(ref f_1, AL4_system.As_obj(X_B.get_obj((int)X_Index), C_For.NoneObj_C_For.hard_link).Obj);
				if (AL4_system.ArrayContains(new [] {
                (byte)(11),
                (byte)(5),
                (byte)(7),
                (byte)(6)
			}, ((C_Expr)((C_For)f_1.Obj).F_Range1.Obj).F_Operation) && AL4_system.ArrayContains(new [] {
                (byte)(11),
                (byte)(5),
                (byte)(7),
                (byte)(6)
			}, ((C_Expr)((C_For)f_1.Obj).F_Range2.Obj).F_Operation))
				{
					if (((C_For)f_1.Obj).F_Block_.Count > 0)
					{
						return result;
					}
					
					
					
					result = true;
					ar___.Delete_range(0, 2147483647);
					M_replace_statement(X_B, X_Index, ar___);
				}
			}
			finally
			{
				f_1.Ref_dec_hard();
				ar___.Clear();
			}
			return result;
		}
		
		/// <summary>
		/// Tells whether variable X_V is read or written anywhere in statement X_St. It clears both
		/// usage flags, runs the marking walk over a one-item list, reads the flags, and then
		/// restores the variable's previous flag values through the nested finally blocks.
		/// </summary>
		public static bool M_variable_used_in_st(Ref_obj X_St, Ref_obj X_V)
		{
			bool result = false;
			DynAObjHard ar___ = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			try
			{
				
				// The saved values are restored even when the walk throws, so the caller's own
				// usage marks on X_V survive the query.
				bool used_for_r_ = ((C_Var)X_V.Obj).F_Used_for_r;
				try
				{
					((C_Var)X_V.Obj.write).F_Used_for_r = false;
					bool used_for_w_ = ((C_Var)X_V.Obj).F_Used_for_w;
					try
					{
						((C_Var)X_V.Obj.write).F_Used_for_w = false;
						ar___.Add(X_St);
						M_walk_statements_marking_vars_used(ar___);
						result = ((C_Var)X_V.Obj).F_Used_for_r || ((C_Var)X_V.Obj).F_Used_for_w;
					}
					finally
					{
						((C_Var)X_V.Obj.write).F_Used_for_w = used_for_w_;
					}
				}
				finally
				{
					((C_Var)X_V.Obj.write).F_Used_for_r = used_for_r_;
				}
				return result;
			}
			catch (OutOfMemoryException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				
				ar___.Clear();
			}
		}
		/// <summary>
		/// Same save, clear, mark, read and restore sequence as M_variable_used_in_st, but applied
		/// to a single expression through M_mark_used_variables.
		/// </summary>
		public static bool M_variable_used_in_expr(Ref_obj X_E, Ref_obj X_V)
		{
			bool result = false;
			bool used_for_r_ = ((C_Var)X_V.Obj).F_Used_for_r;
			try
			{
				((C_Var)X_V.Obj.write).F_Used_for_r = false;
				bool used_for_w_ = ((C_Var)X_V.Obj).F_Used_for_w;
				try
				{
					((C_Var)X_V.Obj.write).F_Used_for_w = false;
					M_mark_used_variables(X_E);
					result = ((C_Var)X_V.Obj).F_Used_for_r || ((C_Var)X_V.Obj).F_Used_for_w;
				}
				finally
				{
					((C_Var)X_V.Obj.write).F_Used_for_w = used_for_w_;
				}
			}
			finally
			{
				((C_Var)X_V.Obj.write).F_Used_for_r = used_for_r_;
			}
			return result;
		}
		/// <summary>
		/// Walks a block and every nested block, setting F_Used_for_r, or F_Used_for_w for a
		/// replaced variable's target, on each variable it finds. Each work code chooses which
		/// parts of the statement are expressions. After that, the child block is always walked as
		/// well.
		/// </summary>
		public static void M_walk_statements_marking_vars_used(ArrayObjHard X_B)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj s = C_Statement.NoneObj_C_Statement.hard_link;
			
			DynAObjHard models = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			
			try
			{
				long id_1_2 = X_B.Count;
				for (int id_1_2_Counter = 0; id_1_2_Counter < id_1_2; id_1_2_Counter++)
				{
					AL4_object.Object_assign_hard(ref s, X_B.get_obj(id_1_2_Counter).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					
					switch (((C_Statement)s.Obj).F_Work)
					{
						// These work codes are read as a C_Assign.
						case 0:
						case 1:
						case 2:
						case 3:
						case 13:
						case 16:
						case 17:
						case 18:
							// A destination that is a plain code-5 variable is being written, so
							// it is not marked. A more complex destination, such as an indexed
							// element, is walked because its parts are read.
							if (((C_Expr)((C_Assign)AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Operation != 5)
							{
								M_mark_used_variables(((C_Assign)AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest);
							}
							
							M_mark_used_variables(((C_Assign)AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source);
							
							// A non-None F_Back_ statement is walked through the reused one-item
							// models list, cleared first so only that statement is in it.
							if (!AL4_system.Is_none(((C_Assign)AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_))
							{
								models.Delete_range(0, 2147483647);
								models.Add(((C_Assign)AL4_system.As_obj(s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_);
								M_walk_statements_marking_vars_used(models);
							}
							break;
						// These work codes are read as a C_For. The loop variable is marked as
						// read, and the array and both bounds are walked.
						case 4:
						case 5:
						case 6:
						case 12:
							((C_Var)((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj.write).F_Used_for_r = true;
							M_mark_used_variables(((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Array);
							M_mark_used_variables(((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Range1);
							M_mark_used_variables(((C_For)AL4_system.As_obj(s, C_For.NoneObj_C_For.hard_link).Obj).F_Range2);
							break;
						// These work codes are read as a C_Case. The condition, both range bounds
						// and F_Formatted are walked; unset ones are None and return at once.
						case 7:
						case 8:
						case 9:
						case 10:
						case 11:
						case 14:
							M_mark_used_variables(((C_Case)AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition);
							M_mark_used_variables(((C_Case)AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link).Obj).F_Range1);
							M_mark_used_variables(((C_Case)AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link).Obj).F_Range2);
							M_mark_used_variables(((C_Case)AL4_system.As_obj(s, C_Case.NoneObj_C_Case.hard_link).Obj).F_Formatted);
							break;
					}
					
					// Runs for every statement whatever its code, so nested bodies are always
					// covered.
					M_walk_statements_marking_vars_used(((C_Statement)s.Obj).F_Block_);
					
				}
			}
			catch (OutOfMemoryException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				s.Ref_dec_hard();
				models.Clear();
			}
		}
		/// <summary>
		/// True only for a code-2 expression whose called function is not marked F_Is_system.
		/// </summary>
		public static bool M_is_fun(Ref_obj X_E)
		{
			bool result = false;
			result = ((C_Expr)X_E.Obj).F_Operation == 2;
			if (!(result))
			{
				return result;
			}
			
			
			
			if (((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Is_system)
			{
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Marks every variable reachable from an expression as used. It covers the operands,
		/// This_, Items_, F_Array_, F_Owned_, the attached F_Assignments_ statements and the
		/// F_Before_assign_ statements. A None expression is the base case.
		/// </summary>
		public static void M_mark_used_variables(Ref_obj X_E)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj e_1 = C_Expr.NoneObj_C_Expr.hard_link;
			
			DynAObjHard new_before_ = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			Ref_obj statement_ = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				// Every sub-expression is passed in unconditionally, so None operands end the
				// recursion here.
				if (AL4_system.Is_none(X_E))
				{
					return;
				}
				
				M_mark_used_variables(((C_Expr)X_E.Obj).F_Arg1_);
				M_mark_used_variables(((C_Expr)X_E.Obj).F_Arg2_);
				M_mark_used_variables(((C_Expr)X_E.Obj).F_Arg3_);
				M_mark_used_variables(((C_Expr)X_E.Obj).F_This_);
				long id_1_1 = ((C_Expr)X_E.Obj).F_Items_.Count;
				for (int id_1_1_Counter = 0; id_1_1_Counter < id_1_1; id_1_1_Counter++)
				{
					AL4_object.Object_assign_hard(ref e_1, ((C_Expr)X_E.Obj).F_Items_.get_obj(id_1_1_Counter).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					M_mark_used_variables(e_1);
				}
				
				// Only code-5 nodes carry the variable that gets marked.
				if (((C_Expr)X_E.Obj).F_Operation == 5)
				{
					
					// When the variable is marked as replaced, its replacement target is marked as
					// written, in addition to the read mark set on the variable itself.
					if (((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Replaced)
					{
						
						
						((C_Var)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Replace_to_.Obj.write).F_Used_for_w = true;
					}
					((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj.write).F_Used_for_r = true;
				}
				M_mark_used_variables(((C_Expr)X_E.Obj).F_Array_);
				M_mark_used_variables(((C_Expr)X_E.Obj).F_Owned_);
				M_walk_statements_marking_vars_used(((C_Expr)X_E.Obj).F_Assignments_);
				// The statements are moved into a local list, and the expression's own list is
				// emptied, for the duration of the walk. A walk that reaches this expression again
				// therefore finds nothing there to descend into. They are put back in the same
				// order afterwards.
				if (((C_Expr)X_E.Obj).F_Before_assign_.Count > 0)
				{
					new_before_.Delete_range(0, 2147483647);
					
					
					long id_1_1_4 = ((C_Expr)X_E.Obj).F_Before_assign_.Count;
					for (int id_1_1_4_Counter = 0; id_1_1_4_Counter < id_1_1_4; id_1_1_4_Counter++)
					{
						AL4_object.Object_assign_hard(ref statement_, ((C_Expr)X_E.Obj).F_Before_assign_.get_obj(id_1_1_4_Counter).Obj);
						if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
						{
							AL4_system.check_long_operation();
						}
						new_before_.Add(statement_);
					}
					((C_Expr)X_E.Obj).F_Before_assign_.Clear();
					M_walk_statements_marking_vars_used(new_before_);
					
					
					long id_1 = new_before_.Count;
					for (int id = 0; id < id_1; id++)
					{
						AL4_object.Object_assign_hard(ref statement_, new_before_.get_obj(id).Obj);
						if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
						{
							AL4_system.check_long_operation();
						}
						((C_Expr)X_E.Obj.write).F_Before_assign_.Add(statement_);
					}
				}
			}
			catch (OutOfMemoryException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				e_1.Ref_dec_hard();
				new_before_.Clear();
				statement_.Ref_dec_hard();
			}
		}
		/// <summary>
		/// True when the block's top level holds at least one statement whose work code is not 18.
		/// Nested blocks are not examined, and an empty block gives false.
		/// </summary>
		public static bool M_has_statements(ArrayObjHard X_B)
		{
			bool result = false;
			Ref_obj statement_ = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				long id_1 = X_B.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref statement_, X_B.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					if (((C_Statement)statement_.Obj).F_Work != 18)
					{
						
						
						result = true;
						return result;
					}
					
					
					
				}
				return result;
			}
			finally
			{
				statement_.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Decides whether an expression is simple. Codes 0, 5 and 11 are simple. Code 1 needs both
		/// operands simple, and codes 7 and 12 to 15 need Arg1_ simple. Code 6 needs Arg2_ simple
		/// and Arg3_ absent or simple. Calls with code 2, 3 or 4 qualify only under the rule below,
		/// and codes 8 to 10 and any other code are not simple.
		/// </summary>
		public static bool M_is_simple_expr(Ref_obj X_E)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj item = C_Expr.NoneObj_C_Expr.hard_link;
			try
			{
				bool result = false;
				
				switch (((C_Expr)X_E.Obj).F_Operation)
				{
					case 0:
					case 5:
					case 11:
						
						result = true;
						break;
					case 1:
						
						result = M_is_simple_expr(((C_Expr)X_E.Obj).F_Arg1_);
						result = result && M_is_simple_expr(((C_Expr)X_E.Obj).F_Arg2_);
						break;
					case 2:
					case 3:
					case 4:
						
						// A call qualifies only if the called function has modifier flag 3 set,
						// has flag 2 clear, and M_Calling_natives returns false. Each of its
						// arguments must then be simple as well.
						result = ((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool(3) && !((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool(2) && !((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).Do.M_Calling_natives();
						if (!(result))
						{
							
							
							return result;
						}
						
						
						long id_1 = ((C_Expr)X_E.Obj).F_Items_.Count;
						for (int id = 0; id < id_1; id++)
						{
							AL4_object.Object_assign_hard(ref item, ((C_Expr)X_E.Obj).F_Items_.get_obj(id).Obj);
							if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
							{
								AL4_system.check_long_operation();
							}
							
							result = M_is_simple_expr(item);
							if (!(result))
							{
								return result;
							}
							
							
							
							
						}
						break;
					// Arg1_ of a code-6 node is not examined; only Arg2_ and the optional Arg3_
					// decide.
					case 6:
						
						result = M_is_simple_expr(((C_Expr)X_E.Obj).F_Arg2_);
						if (result)
						{
							result = AL4_system.Is_none(((C_Expr)X_E.Obj).F_Arg3_);
							result = result || M_is_simple_expr(((C_Expr)X_E.Obj).F_Arg3_);
						}
						break;
					case 12:
					case 13:
					case 14:
					case 15:
						result = M_is_simple_expr(((C_Expr)X_E.Obj).F_Arg1_);
						break;
					case 7:
						
						result = M_is_simple_expr(((C_Expr)X_E.Obj).F_Arg1_);
						break;
					case 8:
					case 9:
					case 10:
						
						result = false;
						break;
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				item.Ref_dec_hard();
			}
		}
		/// <summary>
		/// True when the expression or any sub-expression reached through This_, the three operands
		/// or Items_ has a non-empty F_Assignments_ or F_Before_assign_ list. A None expression
		/// gives false. The lists are checked at each node before descending.
		/// </summary>
		public static bool M_has_assignments(Ref_obj X_E)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj item = C_Expr.NoneObj_C_Expr.hard_link;
			try
			{
				bool result = false;
				
				if (AL4_system.Is_none(X_E))
				{
					return result;
				}
				
				
				result = ((C_Expr)X_E.Obj).F_Assignments_.Count > 0;
				result = result || ((C_Expr)X_E.Obj).F_Before_assign_.Count > 0;
				if (result)
				{
					return result;
				}
				
				
				result = M_has_assignments(((C_Expr)X_E.Obj).F_This_);
				result = result || M_has_assignments(((C_Expr)X_E.Obj).F_Arg1_);
				result = result || M_has_assignments(((C_Expr)X_E.Obj).F_Arg2_);
				result = result || M_has_assignments(((C_Expr)X_E.Obj).F_Arg3_);
				if (result)
				{
					return result;
				}
				
				
				long id_1 = ((C_Expr)X_E.Obj).F_Items_.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref item, ((C_Expr)X_E.Obj).F_Items_.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					if (M_has_assignments(item))
					{
						result = true;
						return result;
					}
					
					
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				item.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Like M_has_assignments, but also true for any node with code 3, and it additionally
		/// searches F_Array_ and F_Owned_ before Items_.
		/// </summary>
		public static bool M_nested_statements(Ref_obj X_E)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj item = C_Expr.NoneObj_C_Expr.hard_link;
			try
			{
				bool result = false;
				
				if (AL4_system.Is_none(X_E))
				{
					return result;
				}
				
				
				if (((C_Expr)X_E.Obj).F_Assignments_.Count + ((C_Expr)X_E.Obj).F_Before_assign_.Count > 0)
				{
					result = true;
					return result;
				}
				
				
				
				
				// A code-3 node counts on its own, before any of its children are visited.
				if (((C_Expr)X_E.Obj).F_Operation == 3)
				{
					result = true;
					return result;
				}
				
				
				result = M_nested_statements(((C_Expr)X_E.Obj).F_Arg1_);
				
				result = result || M_nested_statements(((C_Expr)X_E.Obj).F_Arg2_);
				result = result || M_nested_statements(((C_Expr)X_E.Obj).F_Arg3_);
				result = result || M_nested_statements(((C_Expr)X_E.Obj).F_This_);
				result = result || M_nested_statements(((C_Expr)X_E.Obj).F_Array_);
				result = result || M_nested_statements(((C_Expr)X_E.Obj).F_Owned_);
				if (result)
				{
					return result;
				}
				
				
				long id_1 = ((C_Expr)X_E.Obj).F_Items_.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref item, ((C_Expr)X_E.Obj).F_Items_.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					if (M_nested_statements(item))
					{
						result = true;
						return result;
					}
					
					
					
					
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				item.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Counts statements whose work code is not 18, descending only into the blocks of counted
		/// statements. For example, [s1 with children [t1, code-18 c], code-18 d with children
		/// [t2]] gives 1 + 1 = 2, since c and d are skipped and t2 is never reached.
		/// </summary>
		public static long M_statements_count(ArrayObjHard X_B)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj s = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				
				
				long result = 0;
				
				long id_1 = X_B.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref s, X_B.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					// A statement with work code 18 is skipped together with everything under it.
					if (((C_Statement)s.Obj).F_Work != 18)
					{
						
						
						result += 1;
						if (((C_Statement)s.Obj).F_Block_.Count > 0)
						{
							result += M_statements_count(((C_Statement)s.Obj).F_Block_);
						}
					}
					
					
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return 0;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				s.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Reads the decimal digits at the start of X_S and stops at the first other symbol. For
		/// example, "42ab" gives 42, while "", "x1" and "-5" give 0, since no sign is read.
		/// </summary>
		public static long M_ToInt(string X_S)
		{
			long result = 0;
			long i_ = 0;
			long id = 0;
			
			long id_1 = X_S.Length - 1;
			id_1++;
			id = id_1;
			for (i_ = 0; i_ < id; i_++)
			{
				
				
				if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
				{
					AL4_system.check_long_operation();
				}
				
				if (AL4_system.Single_symbol(X_S, (int)i_).Length > 0 && "0123456789".IndexOf(AL4_system.Single_symbol(X_S, (int)i_)) >= 0)
				{
					// Each digit shifts the total one decimal place; for "42" the steps are 0*10+4
					// = 4, then 4*10+2 = 42.
					result = result * 10 + C_String_functions.M_Ord(AL4_system.Single_symbol(X_S, (int)i_)) - C_String_functions.M_Ord("0");
				}
				else
				{
					
					return result;
				}
				
				
			}
			return result;
		}
		/// <summary>
		/// Builds a code-11 expression, owned by X_Dest, holding the compiler's empty constant for
		/// the variable's type kind. Kind 0 gets F_FALSE_c, kinds 1, 2 and 4 get F_N0_c, kind 3
		/// gets F_EMPTY_str, and kinds 5 and 6 get F_NONE_c.
		/// </summary>
		public static Ref_obj M_None_const(Ref_obj X_Dest, Ref_obj X_Comp)
		{
			Ref_obj result = C_Expr.NoneObj_C_Expr.hard_link;
			// An array variable gets the None expression instead of a new one.
			if (((C_Var)X_Dest.Obj).F_Is_array)
			{
				return result;
			}
			// A kind outside these cases also leaves the None expression as the result.
			switch (((C_Type)((C_Var)X_Dest.Obj).F_Type_.Obj).F_Kind)
			{
				case 0:
					AL4_object.Object_assign_hard(ref result, C_Expr.New().Owned_by(X_Dest).Obj);
					((C_Expr)result.Obj.write).F_Operation = 11;
					AL4_object.Object_assign_hard(ref ((C_Expr)result.Obj.write).F_Var_arg, ((C_Compiler)X_Comp.Obj).F_FALSE_c.Obj);
					break;
				case 1:
				case 2:
				case 4:
					AL4_object.Object_assign_hard(ref result, C_Expr.New().Owned_by(X_Dest).Obj);
					((C_Expr)result.Obj.write).F_Operation = 11;
					AL4_object.Object_assign_hard(ref ((C_Expr)result.Obj.write).F_Var_arg, ((C_Compiler)X_Comp.Obj).F_N0_c.Obj);
					break;
				case 3:
					AL4_object.Object_assign_hard(ref result, C_Expr.New().Owned_by(X_Dest).Obj);
					((C_Expr)result.Obj.write).F_Operation = 11;
					AL4_object.Object_assign_hard(ref ((C_Expr)result.Obj.write).F_Var_arg, ((C_Compiler)X_Comp.Obj).F_EMPTY_str.Obj);
					break;
				case 5:
				case 6:
					AL4_object.Object_assign_hard(ref result, C_Expr.New().Owned_by(X_Dest).Obj);
					((C_Expr)result.Obj.write).F_Operation = 11;
					AL4_object.Object_assign_hard(ref ((C_Expr)result.Obj.write).F_Var_arg, ((C_Compiler)X_Comp.Obj).F_NONE_c.Obj);
					break;
			}
			return result;
		}
		
		/// <summary>
		/// True when the expression reaches a non-object value through a variable or field, or
		/// contains a call. Codes 5 and 7 count unless their type has kind 5 or 6. Codes 2, 3, 4
		/// and 8 always count. Codes 0, 9, 10 and 11, and any code not listed, do not.
		/// </summary>
		public static bool M_has_fields_not_objects(Ref_obj X_E)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			try
			{
				bool result = false;
				byte switch_4_expr = ((C_Expr)X_E.Obj).F_Operation;
				switch (switch_4_expr)
				{
					case 5:
					case 7:
						result = !(AL4_system.ArrayContains(new [] {
							(byte)(5),
							(byte)(6)
						}, ((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind));
						break;
					case 0:
					case 9:
					case 11:
						result = false;
						break;
					case 10:
						result = false;
						break;
					case 1:
					case 6:
						// Arg3_ is also tried for codes 1 and 6; when it is unset it is None and
						// ends its recursion there.
						result = M_has_fields_not_objects(((C_Expr)X_E.Obj).F_Arg1_);
						result = result || M_has_fields_not_objects(((C_Expr)X_E.Obj).F_Arg2_);
						result = result || M_has_fields_not_objects(((C_Expr)X_E.Obj).F_Arg3_);
						break;
					case 12:
					case 13:
					case 14:
					case 15:
						result = M_has_fields_not_objects(((C_Expr)X_E.Obj).F_Arg1_);
						break;
					case 2:
					case 3:
					case 4:
						result = true;
						break;
					case 8:
						
						result = true;
						break;
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
			}
		}
		/// <summary>
		/// Tells whether variable X_V appears as F_Var_arg of the expression or of any node below
		/// it through This_, the three operands or Items_, compared by object identity. A None
		/// expression gives false.
		/// </summary>
		public static bool M_var_present_in_expr(Ref_obj X_E, Ref_obj X_V)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
			{
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			Ref_obj expr = C_Expr.NoneObj_C_Expr.hard_link;
			try
			{
				bool result = false;
				
				if (AL4_system.Is_none(X_E))
				{
					return result;
				}
				
				
				// The node's own variable is checked before any child, so a match at the top
				// returns without descending.
				if (((C_Expr)X_E.Obj).F_Var_arg.Obj == X_V.Obj)
				{
					result = true;
					return result;
				}
				
				
				result = M_var_present_in_expr(((C_Expr)X_E.Obj).F_This_, X_V);
				result = result || M_var_present_in_expr(((C_Expr)X_E.Obj).F_Arg1_, X_V);
				result = result || M_var_present_in_expr(((C_Expr)X_E.Obj).F_Arg2_, X_V);
				result = result || M_var_present_in_expr(((C_Expr)X_E.Obj).F_Arg3_, X_V);
				if (result)
				{
					return result;
				}
				
				
				long id_1 = ((C_Expr)X_E.Obj).F_Items_.Count;
				for (int id = 0; id < id_1; id++)
				{
					AL4_object.Object_assign_hard(ref expr, ((C_Expr)X_E.Obj).F_Items_.get_obj(id).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0)
					{
						AL4_system.check_long_operation();
					}
					result = M_var_present_in_expr(expr, X_V);
					if (result)
					{
						return result;
					}
					
					
					
				}
				return result;
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				expr.Ref_dec_hard();
			}
		}
	}
}
