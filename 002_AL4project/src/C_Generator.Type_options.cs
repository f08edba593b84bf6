/*
 * Defines a record of five boolean type options kept inside the C generator, with factory routines
 * that give each instance a hard link, a weak link and a write target. It also sets up a shared
 * NONE instance whose writes are sent to a separate dummy instance. init_class_St_type_options
 * must run before NoneObj_St_type_options or NONE_obj_instance is used, because both read the
 * statics it sets. A no-op generator method table answers each of its overridden calls with
 * nothing, false, an empty string or zero. A small method table for C_Hardware resolves its target
 * object and falls back to the hardware NONE object when none is attached.
 */
namespace AL4_project {


/////////////////   C_Generator  /////////////////////////////


public partial class C_Generator : AL4.AL4_object {
  /// <summary>
  /// The factories and Clone return the object's hard_link rather than the object itself. Callers
  /// reach the instance through that link's Obj, as New_owned and init_class_St_type_options do.
  /// </summary>
  public class St_type_options : AL4.Structure_any {
    /// <summary>
    /// After New every flag is false. New_nofields leaves them at the C# default, which is also
    /// false, so for this structure the two factories end up with the same flag values.
    /// </summary>
    public bool f_Array, f_Fixed, f_Weak, f_StrToString, f_Declare;
    /// <summary>
    /// Shared NONE instance, assigned only by init_class_St_type_options and null until that
    /// routine runs.
    /// </summary>
    public static St_type_options NoneObj_St_type_options;
    /// <summary>
    /// Target of the NONE instance's write reference. Reading NoneObj_St_type_options.Write yields
    /// this object, so changes made through Write modify the dummy and not the NONE instance.
    /// </summary>
    public static St_type_options DummyObj_St_type_options; public St_type_options () {}
    /// <summary>
    /// Builds a fresh instance with its own new hard and weak links and copies the five flags by
    /// value. Write is pointed at the clone itself, not at the source's write target, so a clone of
    /// NoneObj_St_type_options writes to itself and not to the dummy.
    /// </summary>
    public override AL4.Ref_obj Clone () {
      St_type_options Result = new St_type_options ();
      Result .hard_link = new AL4.Ref_obj (Result, 1);
      Result .weak_link = new AL4.Ref_obj (Result, 1);
      // Every new instance starts writing to itself. Only the NONE set-up in
      // init_class_St_type_options later redirects write elsewhere.
      Result .Write = Result;
      Result .f_Array = f_Array;
      Result .f_Fixed = f_Fixed;
      Result .f_Weak = f_Weak;
      Result .f_StrToString = f_StrToString;
      Result .f_Declare = f_Declare;
      return Result .hard_link;
    }
    /// <summary>
    /// Typed view of the base write reference. The getter casts, so it throws InvalidCastException
    /// if write holds an object of another type.
    /// </summary>
    public St_type_options Write {
      set { write = value; }
      get { return (St_type_options) write; } }

  /// <summary>
  /// Does the same link and Write set-up as New_nofields, then runs the simple-field initializer
  /// followed by the non-simple one. The second has nothing to do here since every field is a bool.
  /// </summary>
  public static AL4.Ref_obj New () {
    St_type_options Result = new St_type_options ();
    Result .hard_link = new AL4.Ref_obj (Result, 1);
    Result .weak_link = new AL4.Ref_obj (Result, 1);
    Result .Write = Result;
    Do_init_fields_simple (Result);
    Do_init_fields_not_simple (Result);
    return Result .hard_link; }
  /// <summary>
  /// Resets each of the five flags to false; New calls it on a freshly made object.
  /// </summary>
  public static void Do_init_fields_simple (St_type_options Result) {
    Result .f_Array = false;
    Result .f_Fixed = false;
    Result .f_Weak = false;
    Result .f_StrToString = false;
    Result .f_Declare = false;
    }
  public static void Do_init_fields_not_simple (St_type_options Result) {
    }
  /// <summary>
  /// Makes an instance with links and Write but runs no field initializer.
  /// init_class_St_type_options uses it for both the NONE and the dummy object.
  /// </summary>
  public static AL4.Ref_obj New_nofields () {
    St_type_options Result = new St_type_options ();
    Result .hard_link = new AL4.Ref_obj (Result, 1);
    Result .weak_link = new AL4.Ref_obj (Result, 1);
    Result .Write = Result;
    return Result .hard_link; }

  /// <summary>
  /// Works like New, then registers the new object with owner through Owned_by. It returns the same
  /// hard link that New produced.
  /// </summary>
  public static AL4.Ref_obj New_owned ( AL4.Ref_obj owner) {
    AL4.Ref_obj Result = New ();
    Result .Obj .Owned_by (owner);
    return Result; }
    /// <summary>
    /// Must run once before the NONE or dummy object is used. Both are made with New_nofields, so
    /// their flags are all false.
    /// </summary>
    public static void init_class_St_type_options () {
      NoneObj_St_type_options = (St_type_options) New_nofields () .Obj;
      // The NONE instance's hard link is given Count -1 and the object is flagged with
      // Is_NONE_object. This sets it apart from objects made by New.
      NoneObj_St_type_options .hard_link .Count = -1;
      NoneObj_St_type_options .Is_NONE_object = true;
      DummyObj_St_type_options = (St_type_options) New_nofields () .Obj;
      // This step comes after the dummy exists and overwrites the self-reference that New_nofields
      // gave the NONE instance. From then on, Write on NoneObj_St_type_options returns
      // DummyObj_St_type_options.
      NoneObj_St_type_options .write = DummyObj_St_type_options; 
} public override
    AL4.AL4_object NONE_base_obj () {return null; } 
   public override AL4.Ref_obj NONE_obj_instance () {return NoneObj_St_type_options .hard_link; } 
  }
}




/// <summary>
/// Method table in which each override either does nothing or returns false, an empty string or 0.
/// A generator call routed here writes no lines, touches no files and throws nothing.
/// </summary>
public class Noneclass_C_Generator  : Methods_C_Generator {
  public override void Erase () {
  }


  /// <summary>
  /// Passes obj_this to the Methods_C_Generator constructor; none of the overrides below reads it.
  /// </summary>
  public Noneclass_C_Generator (C_Generator obj_this) : base (obj_this) {
  }
  public override bool M_Need_compile ( AL4.Ref_obj X_C) {
    return false;
  }
  /// <summary>
  /// Path queries return an empty string rather than null, so callers that concatenate or compare
  /// the result still receive a valid string.
  /// </summary>
  public override string M_Output_path_class ( AL4.Ref_obj X_C) {
    return (string) "";
  }
  public override string M_Output_test_path_class ( AL4.Ref_obj X_C) {
    return (string) "";
  }
  public override bool M_Ide_debug () {
    return false;
  }
  public override bool M_class_in_not_dll ( AL4.Ref_obj X_C) {
    return false;
  }
  public override bool M_class_to_dll ( AL4.Ref_obj X_C) {
    return false;
  }
  public override void M_Collect_pas_files ( string X_Path) {
  }
  public override void M_Delete_unnecessary_pas ( string X_Path) {
  }
  public override void M_out_messages_to_console ( AL4.ArrayStr X_T) {
  }
  public override void M_unite_parts ( AL4.ArrayStr X_Ou) {
  }
  /// <summary>
  /// Returns false without generating anything, whatever state the generator is in.
  /// </summary>
  public override bool M_do_generate () {
    return false;
  }
  public override void M_restore_ex_info ( AL4.Ref_obj X_C) {
  }
  public override void M_save_text_to_file ( AL4.ArrayStr X_Lines, string X_Path) {
  }
  public override void M_collect_defined_arrays ( AL4.Ref_obj X_C) {
  }
  public override void M_add_defined_dynamic_arrays ( AL4.Ref_obj X_C, string X_S) {
  }
  public override void M_add_defined_fixed_arrays ( AL4.Ref_obj X_C, string X_S) {
  }
  public override void M_add_def (string X_Arr, string X_S, AL4.Ref_obj X_C) {
  }
  public override void M_report_adding_def (string X_Arr) {
  }
  /// <summary>
  /// Reports false whatever X_T and X_Out contain, and leaves X_Out unchanged.
  /// </summary>
  public override bool M_file_changed (AL4.Ref_obj X_T, AL4.ArrayStr X_Out) {
    return false;
  }
  public override void M_copy_file_removing_comments ( string X_Src, string X_Dst) {
  }
  public override void M_comment_unnecessary_parts ( AL4.ArrayStr X_Lines) {
  }
  public override bool M_class_present ( string X_Name) {
    return false;
  }
  public override void M_split_long_lines ( AL4.ArrayStr X_L) {
  }
  public override string M_kol_or_vcl ( string X_D) {
    return (string) "";
  }
  public override string M_sysutils () {
    return (string) "";
  }
  public override void M_generate_project () {
  }
  public override void M_generate_cfg () {
  }
  public override void M_generate_dof () {
  }
  public override void M_copy_AL4_pas () {
  }
  public override void M_output_RTTI_info_tables (AL4.ArrayStr X_o) {
  }
  public override void M_output_RTTI_info_methods (AL4.ArrayStr X_o, bool X_Decl) {
  }
  public override void M_output_all_function_names ( AL4.ArrayStr X_o) {
  }
  public override string M_unique_class_name ( AL4.Ref_obj X_Class) {
    return (string) "";
  }
  public override void M_add_off_warnings ( AL4.ArrayStr X_o) {
  }
  public override void M_generate_report_leaks (AL4.ArrayStr X_o) {
  }
  public override void M_generate_all_classes () {
  }
  public override void M_add_localize_data ( AL4.ArrayStr X_o) {
  }
  public override void M_implementation_of_trap ( AL4.Ref_obj X_F, bool X_Read) {
  }
  public override void M_method_implementation ( AL4.Ref_obj X_M, string X_Inh) {
  }
  public override void M_gen_structure_decl (AL4.Ref_obj X_St) {
  }
  public override void M_gen_class_decl (AL4.Ref_obj X_C, AL4.ArrayObjHard X_A, bool X_need_rtti) {
  }
  public override void M_declare_noneclass_methods_decl ( AL4.Ref_obj X_C, AL4.Ref_obj X_Top) {
  }
  public override void M_gen_method_declaration (AL4.Ref_obj X_M, bool X_As_type) {
  }
  public override bool M_there_are_descendants_for_method ( AL4.Ref_obj X_M) {
    return false;
  }
  public override string M_result_type_name ( AL4.Ref_obj X_M) {
    return (string) "";
  }
  public override string M_gen_param ( AL4.Ref_obj X_V) {
    return (string) "";
  }
  public override void M_generate_fun_new (AL4.Ref_obj X_C, bool X_Is_class_function) {
  }
  public override void M_generate_new_1obj ( AL4.Ref_obj X_C, AL4.Ref_obj X_obj, bool X_Is_class_function) {
  }
  public override void M_structure_Clone_function_implement ( AL4.Ref_obj X_C, AL4.Ref_obj X_obj) {
  }
  public override void M_generate_noneclass_methods ( AL4.Ref_obj X_C, AL4.Ref_obj X_Top) {
  }
  /// <summary>
  /// Both class-generation entry points return false without emitting code for X_Class.
  /// </summary>
  public override bool M_generate_class (AL4.Ref_obj X_Class) {
    return false;
  }
  public override bool M_generate_class_unit (AL4.Ref_obj X_Class) {
    return false;
  }
  public override void M_remove_overridden_method_lines_from_tests_of_base ( AL4.Ref_obj X_F) {
  }
  public override void M_gen_method_new ( AL4.Ref_obj X_C) {
  }
  public override bool M_Importing ( AL4.Ref_obj X_Class, AL4.Ref_obj X_Unit) {
    return false;
  }
  public override void M_gen_create_base ( AL4.Ref_obj X_Class) {
  }
  public override string M_gen_init_fields ( AL4.Ref_obj X_Class, bool X_Non) {
    return (string) "";
  }
  public override string M_gen_fixed_array ( AL4.Ref_obj X_F) {
    return (string) "";
  }
  public override bool M_need_none ( AL4.Ref_obj X_Class) {
    return false;
  }
  public override bool M_do_need_none ( AL4.Ref_obj X_Class) {
    return false;
  }
  public override void M_generate_NONE ( AL4.Ref_obj X_Class) {
  }
  public override void M_gen_implement_NONE ( AL4.Ref_obj X_Class) {
  }
  public override void M_gen_implement_NONE_1obj ( AL4.Ref_obj X_Class, AL4.Ref_obj X_obj) {
  }
  public override void M_gen_init_dummy_object_fields ( AL4.Ref_obj X_Class) {
  }
  public override void M_do_init_obj ( AL4.ArrayStr X_o, AL4.ArrayObjHard X_Obj, long X_Index) {
  }
  public override void M_generate_call_main (AL4.ArrayStr X_o, AL4.Ref_obj X_Class) {
  }
  public override void M_generate_free_none_objects ( AL4.ArrayStr X_o) {
  }
  public override void M_generate_enum ( AL4.Ref_obj X_E) {
  }
  public override void M_generate_field (AL4.Ref_obj X_V) {
  }
  public override string M_var_type_gen (AL4.Ref_obj X_V, bool X_Decl) {
    return (string) "";
  }
  public override string M_type_gen_A ( AL4.Ref_obj X_T, AL4.Ref_obj X_Op) {
    return (string) "";
  }
  public override string M_type_gen ( AL4.Ref_obj X_T, AL4.Ref_obj X_Op) {
    return (string) "";
  }
  public override bool M_USE_STACK_OF_FUN () {
    return false;
  }
  public override void M_generate_method (AL4.Ref_obj X_F) {
  }
  public override void M_do_generate_method (AL4.Ref_obj X_F) {
  }
  public override void M_init_local_vars ( AL4.Ref_obj X_F, AL4.Ref_obj X_Loc) {
  }
  public override void M_free_local_vars ( AL4.Ref_obj X_F, AL4.Ref_obj X_Loc, AL4.ArrayObjHard X_remove_v, AL4.ArrayByte X_kinds) {
  }
  public override void M_function_body_in_try_finally ( AL4.Ref_obj X_F, AL4.ArrayStr X_Native) {
  }
  public override void M_gen_unref_class_field_objects ( AL4.Ref_obj X_Class) {
  }
  public override void M_gen_fun_header ( AL4.ArrayStr X_o, AL4.Ref_obj X_F) {
  }
  public override void M_gen_dispose_var ( AL4.Ref_obj X_V) {
  }
  public override void M_gen_clean_global_dummy_arrays ( AL4.ArrayByte X_Kinds) {
  }
  public override void M_function_out_vars (AL4.Ref_obj X_F) {
  }
  /// <summary>
  /// Numeric queries such as this one, M_next_close_br and M_generate_RTTI_fields return 0 and
  /// ignore their arguments.
  /// </summary>
  public override long M_out_var ( AL4.Ref_obj X_v, string X_prefix, bool X_f1st) {
    return (long) 0;
  }
  public override string M_structure_fields ( AL4.Ref_obj X_Struc, string X_SN, string X_VN) {
    return (string) "";
  }
  public override long M_next_close_br () {
    return (long) 0;
  }
  public override void M_statement_gen (AL4.Ref_obj X_Stmt) {
  }
  public override void M_after_last_statement (AL4.Ref_obj X_Stmt) {
  }
  public override void M_call_if_stop_then_out_vars ( AL4.Ref_obj X_F, long X_Line_in_F) {
  }
  public override void M_provide_list_temps () {
  }
  public override string M_generate_assign (AL4.Ref_obj X_A) {
    return (string) "";
  }
  public override string M_gen_assignments ( string X_Prefix, AL4.ArrayObjHard X_Assign) {
    return (string) "";
  }
  public override string M_gen_obj_expr ( AL4.Ref_obj X_E, AL4.Ref_obj X_T) {
    return (string) "";
  }
  public override string M_finish_assign_object ( AL4.Ref_obj X_A) {
    return (string) "";
  }
  public override string M_gen_init_new_obj ( AL4.Ref_obj X_A) {
    return (string) "";
  }
  public override string M_generate_assign_or_append ( AL4.Ref_obj X_A) {
    return (string) "";
  }
  public override string M_generate_append ( AL4.Ref_obj X_A) {
    return (string) "";
  }
  public override void M_generate_output ( AL4.Ref_obj X_A) {
  }
  public override void M_generate_input ( AL4.Ref_obj X_A) {
  }
  public override void M_generate_break ( AL4.Ref_obj X_Br) {
  }
  public override void M_generate_cont ( AL4.Ref_obj X_Cont) {
  }
  public override void M_generate_return ( AL4.Ref_obj X_Ret) {
  }
  public override void M_gen_temp_bool () {
  }
  public override void M_gen_temp_int () {
  }
  public override void M_gen_temp_str () {
  }
  public override void M_gen_sequential_case ( AL4.Ref_obj X_Sw, long X_Index) {
  }
  public override string M_make_cnt (long X_Line) {
    return (string) "";
  }
  public override void M_gen_case ( AL4.Ref_obj X_Sw) {
  }
  public override void M_declare_local_var (string X_N, string X_T, bool X_Init) {
  }
  public override void M_declare_local_const ( string X_N, string X_T, string X_Init) {
  }
  public override void M_declare_label (string X_L) {
  }
  public override void M_gen_calc_str_index ( AL4.Ref_obj X_Sw, string X_T) {
  }
  public override void M_gen_switch_int_enum_cases (AL4.Ref_obj X_Sw) {
  }
  public override void M_gen_limit (AL4.Ref_obj X_Lim) {
  }
  public override void M_gen_local (AL4.Ref_obj X_Loc) {
  }
  public override void M_generate_for (AL4.Ref_obj X_F) {
  }
  public override void M_unroll_for ( AL4.Ref_obj X_F, string X_V, string X_Suffix) {
  }
  public override void M_unroll_all ( AL4.Ref_obj X_F, long X_Count_unroll) {
  }
  public override string M_String_len () {
    return (string) "";
  }
  public override void M_generate_save_variable ( AL4.Ref_obj X_A, AL4.Ref_obj X_S, string X_Temp) {
  }
  public override void M_generate_push (AL4.Ref_obj X_A) {
  }
  public override void M_generate_init_temp_struct (string X_Temp) {
  }
  public override void M_generate_stop (AL4.Ref_obj X_Stop) {
  }
  public override void M_generate_assert (AL4.Ref_obj X_A) {
  }
  public override void M_gen_comment_block (AL4.Ref_obj X_A) {
  }
  public override void M_generate_block ( AL4.ArrayObjHard X_Block) {
  }
  /// <summary>
  /// Expression generators here return an empty string for any input, including a null X_E, because
  /// the argument is never read.
  /// </summary>
  public override string M_gen_expr (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override string M_gen_binary (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override string M_gen_compare ( AL4.Ref_obj X_E, string X_S) {
    return (string) "";
  }
  public override string M_gen_fun_call (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override string M_gen_system_fun (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override string M_gen_variable (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override string M_gen_index (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override string M_gen_field (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override string M_gen_const (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override string M_gen_const_value (AL4.Ref_obj X_V) {
    return (string) "";
  }
  public override string M_gen_as_obj (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override string M_gen_array (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override string M_gen_const_array (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override string M_gen_new_obj (AL4.Ref_obj X_E) {
    return (string) "";
  }
  public override void M_generate_RTTI_methods ( AL4.Ref_obj X_Class, bool X_Decl, AL4.ArrayStr X_ou) {
  }
  public override void M_generate_1_RTTI_method ( string X_Method_name, string X_TFun, byte X_What, AL4.ArrayStr X_ou) {
  }
  /// <summary>
  /// Returns 0 for any X_Class, X_Case and X_What, so no RTTI field count is ever added.
  /// </summary>
  public override long M_generate_RTTI_fields ( AL4.Ref_obj X_Class, long X_Case, byte X_What) {
    return (long) 0;
  }
}




/// <summary>
/// Method table for C_Hardware objects; its only member resolves the object it works on.
/// </summary>
public class Methods_C_Hardware  : AL4.Methods_AL4_object {
/// <summary>
/// Returns NoneObj_C_Hardware when This_obj is null, so callers get the hardware NONE object
/// instead of null. Otherwise it casts This_obj to C_Hardware.
/// </summary>
public  C_Hardware THIS {get {if ( This_obj == null) return C_Hardware.NoneObj_C_Hardware;
      return (C_Hardware) This_obj ; }}  public Methods_C_Hardware (C_Hardware obj_this) { This_obj = obj_this; }
  /// <summary>
  /// Does not assign This_obj; while it stays null, THIS resolves to NoneObj_C_Hardware.
  /// </summary>
  public Methods_C_Hardware () {}
}


} // end of namespace AL4_project 
