// Method set of the NONE and dummy C_Type objects: every method does nothing and returns a neutral value.
using AL4;

namespace AL4_project
{
    /// <summary>
    /// Used by C_Type.init_class_C_Type for the none and dummy types. Every override does nothing and
    /// returns "", false, 0 or the none object of the returned class, so calls made through a none
    /// type never parse, report or touch state.
    /// </summary>
    public class Noneclass_C_Type : Methods_C_Type
    {
        public Noneclass_C_Type(C_Type obj_this) : base(obj_this) { }
        public override void Erase() { return; }
        public override void M_precompile_test() { return; }
        public override void M_precompile_operator() { return; }
        public override long M_skip_to_end_of_fun(Ref_obj X_F) { return 0; }
        public override void M_precompile_history() { return; }
        public override void M_history_created_updated() { return; }
        public override void M_items_added_fixed_changed() { return; }
        public override void M_skip_string() { return; }
        public override void M_Correspond() { return; }
        public override void M_Can_be_imported(AL4.Ref_obj X_T, string X_N) { return; }
        public override void M_method_correspond_types(AL4.Ref_obj X_F) { return; }
        public override void M_Use_imported(AL4.Ref_obj X_C) { return; }
        public override AL4.Ref_obj M_Find_type(string X_T) { return C_Type.NoneObj_C_Type.hard_link; }
        public override string M_maybe_debug(string X_T) { return ""; }
        public override AL4.Ref_obj M_Find_enum(string X_T, bool X_Structures, bool X_Error) { return C_Type.NoneObj_C_Type.hard_link; }
        public override AL4.Ref_obj M_find_enum_or_struct(string X_T, bool X_Structures, bool X_Error) { return C_Type.NoneObj_C_Type.hard_link; }
        public override AL4.Ref_obj M_Find_enum_item(string X_N) { return C_Var.NoneObj_C_Var.hard_link; }
        public override Ref_obj M_Search_enum_item(string X_N) { return C_Var.NoneObj_C_Var.hard_link; }
        public override Ref_obj M_Find_table(string X_Name) { return C_Table.NoneObj_C_Table.hard_link; }
        public override Ref_obj M_Find_fun(string X_N, bool X_Usage_inc) { return C_Fun.NoneObj_C_Fun.hard_link; }
        public override Ref_obj M_Find_fun_of_val(string X_N) { return C_Fun.NoneObj_C_Fun.hard_link; }
        public override Ref_obj M_Search_fun(string X_N, long X_Flags, bool X_Usage_inc) { return C_Fun.NoneObj_C_Fun.hard_link; }
        public override Ref_obj M_Search_fun_by_param(string X_N, Ref_obj X_Param_1) { return C_Fun.NoneObj_C_Fun.hard_link; }
        public override bool M_Importing(Ref_obj X_C) { return false; }
        public override long M_find_first_method_starting(string X_L, bool X_F1st) { return 0; }
        public override Ref_obj M_do_search_fun(string X_N, long X_Flags, bool X_Usage_inc) { return C_Fun.NoneObj_C_Fun.hard_link; }
        public override Ref_obj M_do_search_fun_by_param(string X_N, Ref_obj X_Param_1, bool X_Allow_import) { return C_Fun.NoneObj_C_Fun.hard_link; }
        public override Ref_obj M_Search_test(string X_N) { return C_Fun.NoneObj_C_Fun.hard_link; }
        public override Ref_obj M_Search_operator(byte X_Op, Ref_obj X_A, Ref_obj X_B) { return C_Fun.NoneObj_C_Fun.hard_link; }
        public override AL4.Ref_obj M_Find_field(string X_N) { return C_Var.NoneObj_C_Var.hard_link; }
        public override AL4.Ref_obj M_Search_field(string X_Name) { return C_Var.NoneObj_C_Var.hard_link; }
        public override AL4.Ref_obj M_search_field_only(string X_Name) { return C_Var.NoneObj_C_Var.hard_link; }
        public override void M_Make_final_names(AL4.ArrayStr X_All_class_fin) { return; }
        public override void M_Set_method_final_name(AL4.Ref_obj X_M) { return; }
        public override string M_ancestor_method_final_name(AL4.Ref_obj X_A) { return ""; }
        public override void M_make_final_name(string X_Pref, AL4.ArrayStr X_All_class_fin) { return; }
        public override void M_class_having_callback_functions_must_not_conflict() { return; }
        public override string M_Next_final_name(AL4.ArrayStr X_N, bool X_Allow_mod) { return ""; }
        public override bool M_name_is_used(string X_Name) { return false; }
        public override void M_Calculate_const() { return; }
        public override void M_calculate_1_const(AL4.Ref_obj X_c) { return; }
        public override void M_Check_surnamed_enums() { return; }
        public override void M_mark_surnamed_enums(AL4.ArrayObjHard X_Enums) { return; }
        public override void M_check_mark_surnamed_enums(AL4.Ref_obj X_e) { return; }
        public override void M_Compile_code() { return; }
        public override void M_check_field_hides_defined_in_base_classes(string X_Name) { return; }
        public override void M_fix_field_final_name(Ref_obj X_Field) { return; }
        public override void M_Ensure_table_compiled(Ref_obj X_Table) { return; }
        public override void M_Provide_construct() { return; }
        public override void M_Detect_bad(string X_Text) { return; }
        public override void M_Detect_descr(byte X_A, string X_Descr) { return; }
        public override void M_Detect(byte X_A) { return; }
        public override bool M_Is_descend(Ref_obj X_B, Ref_obj X_C) { return false; }
        public override bool M_Any_case() { return false; }
        public override Ref_obj M_Search_const(string X_Name, bool X_Allow_nesting) { return C_Var.NoneObj_C_Var.hard_link; }
        public override void M_Check_recursive() { return; }
        public override void M_Check_structure_recursive(Ref_obj X_St, long X_Total_struc) { return; }
        public override void M_Check_tested() { return; }
        public override void M_analyse_tests(string X_Path, string X_Call) { return; }
        public override void M_Collect_ref() { return; }
        public override void M_Check_ref() { return; }
        public override bool M_add_types_ref(AL4.ArrayObjHard X_Hard) { return false; }
        public override void M_message_hard_ref(AL4.Ref_obj X_T) { return; }
        public override bool M_Has_destructors() { return false; }
        public override void M_interprete_attributes_of_class() { return; }
        public override void M_err(string X_M) { return; }
        public override void M_warn(string X_M) { return; }
        public override void M_handle_modifier(string X_Id) { return; }
        public override string M_Scan_string_const(long X_Where) { return ""; }
        public override void M_Create_constants_calc() { return; }
        public override void M_gen_save_result(long X_Index, Ref_obj X_V, Ref_obj X_F) { return; }
        public override void M_Optimize() { return; }
        public override void M_Warn_not_used_reused() { return; }
        public override void M_Check_dynamic_array_parameters() { return; }
        public override void M_Find_similar(string X_Base, AL4.ArrayStr X_List, bool X_Allow_imported) { return; }
        public override void M_Find_similar_1(string X_Base, AL4.ArrayStr X_List, bool X_Allow_imported) { return; }
        public override void M_Find_similar_2(string X_Base, AL4.ArrayStr X_List, long X_Max_len_diff) { return; }
        public override void M_Find_similar_fields(string X_Base, AL4.ArrayStr X_List) { return; }
        public override bool M_Is_similar_to(string X_Name1, string X_Name2, bool X_Can_swap) { return false; }
        public override void M_Handle_import() { return; }
        public override long M_find_ending(string X_Seq, long X_From) { return 0; }
        public override void M_Handle_base() { return; }
        public override void M_check_restriction_on_max_desc() { return; }
        public override bool M_Precompile() { return false; }
        public override void M_Add_method(Ref_obj X_F) { return; }
        public override void M_collect_Ending() { return; }
        public override void M_precompile_base() { return; }
        public override void M_precompile_const() { return; }
        public override void M_assign_array_of_const(Ref_obj X_c) { return; }
        public override void M_check_constant_not_duplicated(Ref_obj X_C) { return; }
        public override Ref_obj M_Find_set_of_constants(string X_Name) { return C_Type.NoneObj_C_Type.hard_link; }
        public override void M_check_new_set_of_const(Ref_obj X_New) { return; }
        public override void M_precompile_var(string X_Type_n) { return; }
        public override void M_precompile_native() { return; }
        public override void M_precompile_todo() { return; }
        public override void M_precompile_table() { return; }
        public override void M_precompile_enum() { return; }
        public override void M_subtype_abandoned_or_deprecated(Ref_obj X_Sub) { return; }
        public override void M_precompile_structure() { return; }
        public override void M_modifier_obj_CLAMP(AL4.Ref_obj X_Field) { return; }
        public override void M_precompile_fun(string X_Keyword) { return; }
        public override void M_precompile_override() { return; }
        public override void M_wait_for_array(Ref_obj X_P,Ref_obj X_P2) { return; }
        public override void M_check_names_uniq(ArrayStr X_N,ArrayStr X_A,bool X_Append) { return; }
        public override void M_precompile_construct() { return; }
        public override void M_precompile_destruct() { return; }
        public override void M_detect_syntax_fun() { return; }
        public override void M_handle_constr_destr(Ref_obj X_F) { return; }
        public override void M_Load_localizations(string X_Path_loc) { return; }
        public override void M_Load(Ref_obj X_C, bool X_Ascii) { return; }
        public override void M_Handle_header() { return; }
        public override string M_Name_of_class() { return ""; }
        public override void M_Provide_names_lowered() { return; }
        public override string M_Whole_name() { return ""; }
        public override Ref_obj M_Top_base() { return C_Type.NoneObj_C_Type.hard_link; }
        public override long M_File_size() { return 0; }
        public override long M_Hash_calc() { return 0; }
        public override Ref_obj M_comp() { return C_Compiler.NoneObj_C_Compiler.hard_link; }
        public override Ref_obj M_Compiler() { return C_Compiler.NoneObj_C_Compiler.hard_link; }
    }
}
