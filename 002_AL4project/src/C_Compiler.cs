// The compiler object: the settings of one run and the state that every part of the compiler reads and writes.
using System;
using AL4;

namespace AL4_project
{
    public class C_Compiler : AL4_object
    {
        /// <summary>
        /// Offset of this class's texts in AL4_system.Localize_str. A message number is added to
        /// it, so message 47 of M_side_effects_in_expr is read at index 51.
        /// </summary>
        public static int First_localize_item_C_Compiler = 4;
        public static C_Compiler NoneObj_C_Compiler;
        public static C_Compiler DummyObj_C_Compiler;
        public static FixAStr DATA = new FixAStr(new string[] { "" });
        /// <summary>
        /// Builds an ordinary compiler object. The hard link is made with count 0 and the weak link
        /// with 1, the object writes to itself, and the method table's This_obj is the object
        /// itself, taken through the weak link. The simple fields are set before the compound ones.
        /// The compound ones copy the None objects of C_Type, C_Var, C_Expr and C_Fun, so the
        /// init_class methods of those classes must have run first; otherwise reading hard_link
        /// from a null None object fails.
        /// </summary>
        public static Ref_obj New()
        {
            C_Compiler Result = new C_Compiler();
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            // An ordinary object's write link is the object itself; only init_class_C_Compiler
            // points a write link elsewhere, for the None object.
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        // fields: simple and primitive
        public static void Do_init_fields_simple(C_Compiler Result)
        {
            // Every flag starts false, every text empty and the counters 0. The exceptions are
            // F_Max_warn, F_prev_line, F_prev_line_w and F_Max_count_call_replacements below.
            Result.F_TEST_value = false;
            Result.F_Verbose = false;
            Result.F_Verbose2 = false;
            Result.F_Verbose3 = false;
            Result.F_Final = false;
            Result.F_Debugging = false;
            Result.F_Diagnostics = false;
            Result.F_Diagnostics_light = false;
            Result.F_Int32 = false;
            Result.F_Warning_80 = false;
            Result.F_Noconsole = false;
            Result.F_Merge_continued_lines = false;
            Result.F_Run = false;
            Result.F_Ok_warnings = false;
            Result.F_Ok2 = false;
            Result.F_Local_optimizations = false;
            Result.F_Not_auto_inline = false;
            Result.F_Not_unroll = false;
            Result.F_Do_not_localize = false;
            Result.F_Do_not_save_unlocalized = false;
            Result.F_Do_not_show_platform_dependent = false;
            Result.F_Do_not_stop = false;
            Result.F_No_test_report = false;
            Result.F_Test_report_show = false;
            Result.F_No_style_warn = false;
            Result.F_No_indexing_warn = false;
            Result.F_NO_USE_PARAMETERS = false;
            Result.F_for_test = false;
            Result.F_Rebuild_all = false;
            Result.F_Want_tests = false;
            Result.F_At_least_1_class_need_testing = false;
            Result.F_stop_html_log = false;
            Result.F_Suppress_err = false;
            Result.F_Suppress_deprecated_warn = false;
            Result.F_Is_silent = false;
            Result.F_Todo_warn = false;
            Result.F_Is_style_warn = false;
            Result.F_Is_indexing_warn = false;
            Result.F_Compiling_LIKE = false;
            Result.F_Checking_recursive_fun = false;
            Result.F_Has_LIMIT_LOOPS = false;
            Result.F_Has_LIMIT_FUNC = false;
            Result.F_And_or_operations_present = false;
            Result.F_no_side_effects = false;
            Result.F_got_no_side_effects = false;
            Result.F_Destination = "";
            Result.F_Project = "";
            Result.F_Ext = "";
            Result.F_Ext2 = "";
            Result.F_Ext3 = "";
            Result.F_Optimizations = "";
            Result.F_Param = "";
            Result.F_section = "";
            Result.F_Executable = "";
            Result.F_path_log = "";
            Result.F_Error_prefix = "";
            Result.F_Additional_text = "";
            Result.F_indent_c = "";
            Result.F_Errors_count = 0;
            Result.F_Warnings_count = 0;
            Result.F_Max_err = 0;
            // The warning limit starts at 100, while the error limit above starts at 0.
            Result.F_Max_warn = 100;
            Result.F_Back_color = 0;
            Result.F_color_log = 0;
            Result.F_back_color_log = 0;
            Result.F_prev_line = -1;
            Result.F_prev_line_w = -1;
            Result.F_at_line = 0;
            Result.F_Add_to_line = 0;
            Result.F_Error_Called_from_line = 0;
            Result.F_Total_st = 0;
            Result.F_Total_fun = 0;
            Result.F_Total_var = 0;
            Result.F_Total_replace_index = 0;
            Result.F_Total_temp_var = 0;
            Result.F_Total_inline_fun = 0;
            Result.F_total_copy_var = 0;
            Result.F_total_constant_expr = 0;
            Result.F_Debug_Attempt = 0;
            Result.F_Class_level = 0;
            Result.F_In_init = 0;
            Result.F_level_add = 0;
            Result.F_want_report_leaks = 0;
            Result.F_Optimizations_count = 0;
            Result.F_Count_R0 = 0;
            Result.F_Count_R1 = 0;
            Result.F_Count_R2 = 0;
            Result.F_Count_R3 = 0;
            Result.F_Count_R4 = 0;
            Result.F_Count_E1 = 0;
            Result.F_Count_E2 = 0;
            Result.F_Count_C1 = 0;
            Result.F_Count_extr = 0;
            Result.F_Count_remove_local_var = 0;
            Result.F_count_removed_static_f = 0;
            Result.F_Count_call_replacements = 0;
            Result.F_Max_count_call_replacements = -2;
        }
        // fields: classes and compound types; the links start at the None objects of their classes
        public static void Do_init_fields_not_simple(C_Compiler Result)
        {
            // Each single link starts at the None object of its class rather than null. Each list
            // is created empty, the object lists with the None link of their element class. So
            // after New none of these fields is left null.
            Result.F_TYPE_BOOL = C_Type.NoneObj_C_Type.hard_link;
            Result.F_TYPE_BYTE = C_Type.NoneObj_C_Type.hard_link;
            Result.F_TYPE_INT = C_Type.NoneObj_C_Type.hard_link;
            Result.F_TYPE_REAL = C_Type.NoneObj_C_Type.hard_link;
            Result.F_TYPE_STR = C_Type.NoneObj_C_Type.hard_link;
            Result.F_TYPE_OBJ = C_Type.NoneObj_C_Type.hard_link;
            Result.F_TYPE_ENUM = C_Type.NoneObj_C_Type.hard_link;
            Result.F_TRUE_c = C_Var.NoneObj_C_Var.hard_link;
            Result.F_FALSE_c = C_Var.NoneObj_C_Var.hard_link;
            Result.F_NONE_c = C_Var.NoneObj_C_Var.hard_link;
            Result.F_N0_c = C_Var.NoneObj_C_Var.hard_link;
            Result.F_N1_c = C_Var.NoneObj_C_Var.hard_link;
            Result.F_M1_c = C_Var.NoneObj_C_Var.hard_link;
            Result.F_e0 = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_e1 = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_em1 = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_e_Max_int = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_EMPTY_str = C_Var.NoneObj_C_Var.hard_link;
            Result.F_TEST_f = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_THIS_var = C_Var.NoneObj_C_Var.hard_link;
            Result.F_THIS_expr = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_INFINITY_c = C_Var.NoneObj_C_Var.hard_link;
            Result.F_NAN_c = C_Var.NoneObj_C_Var.hard_link;
            Result.F_SYSFUN_Index = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Len = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Count = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Name = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Find_str = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Clear = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Insert = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Delete = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Allocate = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Remove = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Find_item = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Swap = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Str = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_RealStr = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_BoolStr = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_StrInt = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_RealInt = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_StrHex16 = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Byte = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_EnumInt = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_First = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Next = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Previous = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Last = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Shl = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Shr = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Rol = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Ror = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Compare_substrings = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Compare_substr1 = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Clone = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_SYSFUN_Dismiss = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_Enumeration_wait = C_Type.NoneObj_C_Type.hard_link;
            // The five time fields each get a fresh value from St_date_time.New instead of a None
            // link.
            Result.F_Time_start0 = C_Date_time.St_date_time.New();
            Result.F_Time_start_pre = C_Date_time.St_date_time.New();
            Result.F_Time_start_compile = C_Date_time.St_date_time.New();
            Result.F_Time_start1 = C_Date_time.St_date_time.New();
            Result.F_Time_finished = C_Date_time.St_date_time.New();
            Result.F_Changed_classes = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
            Result.F_Diag_except = new DynAStr();
            Result.F_Defined_name = new DynAStr();
            Result.F_Defined_value = new DynAStr();
            Result.F_Source_files = new DynAStr();
            Result.F_Source_paths = new DynAStr();
            Result.F_Source_test_paths = new DynAStr();
            Result.F_Copy_files = new DynAStr();
            Result.F_Copy_for_class = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
            Result.F_Copy_files_test = new DynAStr();
            // F_All_classes is the list that Methods_C_Collect_native_functions.M_build_tables
            // walks in index order, skipping the entries that are None.
            Result.F_All_classes = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
            Result.F_Removed_classes = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
            Result.F_All_class_names = new DynAStr();
            Result.F_Incremented = new DynAStr();
            Result.F_Current_class = C_Type.NoneObj_C_Type.hard_link;
            Result.F_Current_fun = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_Current_array = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_prev_class_ = C_Type.NoneObj_C_Type.hard_link;
            Result.F_prev_class_w_ = C_Type.NoneObj_C_Type.hard_link;
            Result.F_Classes_to_restrict_anc = new DynAStr();
            Result.F_N_max_desc = new DynAInt();
            Result.F_N_desc = new DynAInt();
            Result.F_All_desc = new DynAStr();
            Result.F_cache_dir = new DynAStr();
            Result.F_Functions_used = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
            Result.F_observed = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
            Result.F_Classes_objects_created = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
            Result.F_Classes_used = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
        }
        /// <summary>
        /// Makes the object without setting any field. Flags stay false, numbers 0, and Ref_obj and
        /// list fields null, while the text fields still get "" from their declarations. The hard
        /// link is made with count 2; init_class_C_Compiler then sets the None object's count to
        /// -1.
        /// </summary>
        public static Ref_obj New_nofields()
        {
            C_Compiler Result = new C_Compiler();
            Result.hard_link = new Ref_obj(Result, 2);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        /// <summary>
        /// New builds and fills the object first. Owned_by then ties it to owner, and the link New
        /// returned is passed back unchanged.
        /// </summary>
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj r = New();
            r.Obj.Owned_by(owner);
            return r;
        }
        /// <summary>
        /// Must run before any use of NoneObj_C_Compiler, which the static helpers below take as
        /// the starting value of their compiler links. Both objects come from New_nofields, so
        /// their Ref_obj and list fields are null.
        /// </summary>
        public static void init_class_C_Compiler()
        {
            NoneObj_C_Compiler = (C_Compiler)New_nofields().Obj;
            // The None object is the one given a hard link count of -1, and the one flagged
            // Is_NONE_object; the Dummy object keeps the count New_nofields gave it.
            NoneObj_C_Compiler.hard_link.Count = -1;
            NoneObj_C_Compiler.Is_NONE_object = true;
            DummyObj_C_Compiler = (C_Compiler)New_nofields().Obj;
            // From here on a write made through the None object's write link reaches the Dummy
            // object. Code that writes through .write therefore leaves the shared None object's
            // own fields as they are.
            NoneObj_C_Compiler.write = DummyObj_C_Compiler;
            // Both objects get Noneclass_C_Compiler as their method table in place of the one the
            // constructor made; its Erase does nothing.
            NoneObj_C_Compiler.DO = new Noneclass_C_Compiler(NoneObj_C_Compiler);
            DummyObj_C_Compiler.DO = new Noneclass_C_Compiler(DummyObj_C_Compiler);
        }
        /// <summary>
        /// null: C_Compiler derives straight from AL4_object, so there is no None object of a base
        /// class to give.
        /// </summary>
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        public override Ref_obj NONE_obj_instance()
        {
            return C_Compiler.NoneObj_C_Compiler.hard_link;
        }
        /// <summary>
        /// The command line the compiler was started with, beginning with the path of the program.
        /// </summary>
        public static string M_get_command_line()
        {
            string Result = "";
            Result = C_System_functions.M_Get_command_line();
            return Result;
        }
        /// <summary>
        /// Replaces every %NAME% in X_S by the value of the environment variable NAME, e.g.
        /// "%AL4%\AL4\Tools" gives "C:\AL\AL4\Tools" when AL4 is "C:\AL". A name that is not set, and
        /// a single % without a closing one, are left in the text as they are.
        /// </summary>
        public static string M_Decode_env(string X_S)
        {
            // Builds the result left to right. At a % that has a later % with at least one
            // character between them, the name between the two is looked up, and its value is
            // appended in place of the whole %NAME%. In every other case only the one character at
            // V_i is copied.
            string Result = "";
            long V_i = 0;
            long V_close = 0;
            string V_name = "";
            string V_value = "";
            V_i = 0;
            // V_count only bounds the loop. Each pass moves V_i on by at least one character, so
            // the break on V_i reaching the end always comes first, by the last allowed pass at
            // the latest.
            for (long V_count = 0; V_count < X_S.Length + 1; V_count++)
            {
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4_system.check_long_operation();
                }
                if (V_i >= X_S.Length)
                {
                    break;
                }
                // -1 marks "no pair". IndexOf gives the same -1 when no closing % follows, so both
                // cases fail the test below.
                V_close = -1;
                if ("%".Equals(AL4_system.Single_symbol(X_S, (int)V_i)))
                {
                    V_close = X_S.IndexOf("%", (int)V_i + 1);
                }
                // A name needs at least one character. "%%" gives close = i + 1 and is copied as
                // it stands, and so is a % with no closing one (close -1).
                if (V_close > V_i + 1)
                {
                    V_name = AL4_system.Substring(X_S, (int)V_i + 1, (int)V_close - 1);
                    V_value = C_System_functions.M_Get_environment_var(V_name);
                    // An empty value counts as not set. Only the opening % is then copied, so the
                    // closing % is tested again as an opening one: with X unset and Y set to "v",
                    // "%X%Y%" gives "%Xv".
                    if (!"".Equals(V_value))
                    {
                        Result = Result + V_value;
                        V_i = V_close + 1;
                        continue;
                    }
                }
                Result = Result + AL4_system.Single_symbol(X_S, (int)V_i);
                V_i = V_i + 1;
            }
            return Result;
        }
        /// <summary>
        /// Reads a path (or any value) of an option from the command-line parser: a quoted string
        /// when it starts with a double quote, otherwise the text up to the next space. %NAME%
        /// parts are replaced by environment variables.
        /// </summary>
        public static string M_get_path(Ref_obj X_Parser)
        {
            string Result = "";
            // Only the next character chooses the branch. A value in double quotes may hold
            // blanks; one without quotes ends before the next space.
            if ("\"".Equals(((C_Parser)X_Parser.Obj).Do.M_Next_char()))
            {
                Result = ((C_Parser)X_Parser.Obj).Do.M_String_const(true);
            }
            else
            {
                Result = ((C_Parser)X_Parser.Obj).Do.M_Skip_to(" ");
            }
            // Applied to what either branch read, so a quoted path may hold %NAME% parts too.
            Result = M_Decode_env(Result);
            return Result;
        }
        /// <summary>
        /// Removes comments from the lines of an options file (/@): whole lines starting with "//",
        /// ";" or "#", and a "//" comment that follows an option after a blank.
        /// </summary>
        public static void M_remove_options_comments(ArrayStr X_Lines)
        {
            // Each line is handled in place. A trimmed line that starts with a comment sign is
            // deleted. Otherwise the text from the first blank-plus-// (or, when there is none,
            // the first tab-plus-//) on is cut, and trailing blanks are removed. An empty list
            // leaves the loop at once.
            long V_i = 0;
            string V_s = "";
            long V_pos = 0;
            // Backwards, so deleting a line keeps the indices still to be visited valid.
            for (V_i = X_Lines.Count - 1; V_i > -1; V_i--)
            {
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4_system.check_long_operation();
                }
                // The start test uses the trimmed text, so an indented "  # note" line is deleted
                // too.
                V_s = C_String_functions.M_Trim(X_Lines.get_str((int)V_i));
                if (C_String_functions.M_Starting(V_s, "//") || C_String_functions.M_Starting(V_s, ";") || C_String_functions.M_Starting(V_s, "#"))
                {
                    X_Lines.Delete((int)V_i);
                    continue;
                }
                // The untrimmed line is searched again, so the blank or tab must stand right
                // before the //. A // inside a word such as a//b is kept, because no blank comes
                // before it.
                V_s = X_Lines.get_str((int)V_i);
                V_pos = V_s.IndexOf(" //");
                if (V_pos < 0)
                {
                    // The tab form is tried only when no blank-plus-// is found anywhere in the
                    // line. With both present, the cut is at the blank form even if the tab form
                    // comes first.
                    V_pos = V_s.IndexOf("\t//");
                }
                if (V_pos >= 0)
                {
                    // Keeps the text before the comment, with trailing blanks removed by M_TrimR;
                    // the line stays in the list even if little is left of it.
                    X_Lines.set_str((int)V_i, C_String_functions.M_TrimR(AL4_system.Substring(V_s, 0, (int)V_pos - 1)));
                }
            }
        }
        /// <summary>
        /// True when evaluating X_E reads a field: X_E itself or one of its operands, items or
        /// object expressions is a FIELD expression (operation 7).
        /// </summary>
        public static bool M_accessing_fields(Ref_obj X_E)
        {
            // The recursion is guarded by the shared AL4_system.Recursion_counter. The limit check
            // comes before the increment and outside try, so a frame that throws here has not
            // counted itself and has nothing to undo.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }
            AL4_system.Recursion_counter++;
            bool Result = false;
            try
            {
                // A missing operand ends that branch with false, so the walk stops at the leaves.
                if (AL4_system.Is_none(X_E))
                {
                    return Result;
                }
                // The node itself is tested before any child, so a FIELD node answers at once
                // without its children being visited.
                if (((C_Expr)X_E.Obj).F_Operation == 7)
                {
                    Result = true;
                    return Result;
                }
                // The four links are tried in this order, and || stops at the first true one. The
                // items are walked only while Result is still false, as the loop condition checks
                // it on every pass.
                Result = M_accessing_fields(((C_Expr)X_E.Obj).F_Arg1_) || M_accessing_fields(((C_Expr)X_E.Obj).F_Arg2_) || M_accessing_fields(((C_Expr)X_E.Obj).F_Arg3_) || M_accessing_fields(((C_Expr)X_E.Obj).F_This_);
                for (int V_count = ((C_Expr)X_E.Obj).F_Items_.Count, V_i = 0; !Result && V_i < V_count; V_i++)
                {
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    Result = M_accessing_fields(((C_Expr)X_E.Obj).F_Items_.get_obj(V_i));
                }
                return Result;
            }
            catch (TooDeepRecursionException TDRE)
            {
                // A walk that went too deep is passed to Any_exception. It is then rethrown while
                // the counter, which still includes this frame, is above 1, so the exception
                // unwinds through every nested level. Only a frame at counter 1 swallows it and
                // answers false.
                AL4_system.Any_exception(TDRE);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return false;
            }
            finally
            {
                // Runs on every exit of the try, whether by return, by rethrow or by the false
                // answer, so each counted frame undoes exactly its own increment.
                AL4_system.Recursion_counter--;
            }
        }
        /// <summary>
        /// Reports an expression of function X_F (in statement X_St) whose result depends on the
        /// order in which its operands are evaluated, because one operand has side effects and
        /// another reads fields or has side effects too. The error is shown at the statement's line.
        /// </summary>
        public static void M_side_effects_in_expr(Ref_obj X_F, Ref_obj X_St, Ref_obj X_E)
        {
            // Every link starts at a None object, so the outer finally can release all four,
            // whichever step fails.
            Ref_obj V_comp = C_Compiler.NoneObj_C_Compiler.hard_link;
            Ref_obj V_class = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj V_saved_class = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj V_parser = C_Parser.NoneObj_C_Parser.hard_link;
            long V_saved_line = 0;
            long V_saved_pos = 0;
            try
            {
                AL4_object.Object_assign_hard(ref V_comp, ((C_Fun)X_F.Obj).Do.M_Compiler().Obj);
                // A function that gives no compiler reports nothing, and no state is touched.
                if (AL4_system.Is_none(V_comp))
                {
                    return;
                }
                AL4_object.Object_assign_hard(ref V_class, ((C_Fun)X_F.Obj).Do.M_Class().Obj);
                V_class.Ref_dec_hard();
                // The compiler's current class and the parser's line and position are saved before
                // anything changes. The inner finally puts them back, so the parsing that goes on
                // after the report, or after M_Error throws, resumes where it was.
                AL4_object.Object_assign_hard(ref V_saved_class, ((C_Compiler)V_comp.Obj).F_Current_class.Obj);
                // The parser is the one of the function's own class, the same class made current
                // for the report.
                AL4_object.Object_assign_hard(ref V_parser, ((C_Type)V_class.Obj).F_Parse.Obj);
                V_saved_line = ((C_Parser)V_parser.Obj).F_Line;
                V_saved_pos = ((C_Parser)V_parser.Obj).F_Pos;
                try
                {
                    // The position is taken from the statement, so the message points at the line
                    // where the expression stands.
                    AL4_object.Object_assign_hard(ref ((C_Compiler)V_comp.Obj.write).F_Current_class, V_class.Obj);
                    // Without a statement the parser keeps its own line and position, and the
                    // message points wherever the parser stands.
                    if (!AL4_system.Is_none(X_St))
                    {
                        ((C_Parser)V_parser.Obj.write).F_Line = ((C_Statement)X_St.Obj).F_Line;
                        ((C_Parser)V_parser.Obj.write).F_Pos = ((C_Statement)X_St.Obj).F_Pos;
                    }
                    ((C_Compiler)V_comp.Obj).Do.M_Error(AL4_system.Localize_str[47 + First_localize_item_C_Compiler] + ": " + ((C_Fun)X_F.Obj).Do.M_Whole_name());
                }
                finally
                {
                    ((C_Parser)V_parser.Obj.write).F_Line = V_saved_line;
                    ((C_Parser)V_parser.Obj.write).F_Pos = V_saved_pos;
                    // Runs even when M_Error throws, so later messages again belong to the class
                    // that was current before the report.
                    AL4_object.Object_assign_hard(ref ((C_Compiler)V_comp.Obj.write).F_Current_class, V_saved_class.Obj);
                }
            }
            finally
            {
                V_comp.Ref_dec_hard();
                V_class.Ref_dec_hard();
                V_saved_class.Ref_dec_hard();
                V_parser.Ref_dec_hard();
            }
        }
        /// <summary>
        /// True for a method declared CALLBACK (function modifier 8): it is called through a pointer
        /// from outside, so it counts as used whatever calls it.
        /// </summary>
        public static bool M_is_callback(Ref_obj X_F)
        {
            // A None function gives false without its modifiers being read.
            bool Result = false;
            if (AL4_system.Is_none(X_F))
            {
                return Result;
            }
            Result = ((C_Fun)X_F.Obj).F_Modifiers.get_bool(8);
            return Result;
        }
        /// <summary>
        /// X_N as decimal text, padded with leading zeros to at least X_Len digits: M_StrZ(45, 3)
        /// gives "045".
        /// </summary>
        public static string M_StrZ(long X_N, long X_Len)
        {
            // Zeros are only added, never cut: M_StrZ(12345, 3) gives "12345". With X_Len 0 or
            // less, the text is just X_N.ToString().
            string Result = "";
            Result = X_N.ToString();
            for (long V_i = Result.Length; V_i < X_Len; V_i++)
            {
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4_system.check_long_operation();
                }
                Result = "0" + Result;
            }
            return Result;
        }
        /// <summary>
        /// A signed decimal integer as written by Str in a .constants file ("-12", "+7", "345").
        /// Reading stops at the first character that is not a digit; an empty text gives 0.
        /// </summary>
        public static long M_string_to_int(string X_S)
        {
            // Trace for "  -12x": trimming gives "-12x". The minus sets V_minus and reading starts
            // at index 1. The digits give 1, then 12, the x stops the loop, and the sign makes
            // -12. A sign with no digits after it, as in "-" or "+-3", gives 0.
            long Result = 0;
            string V_s = "";
            long V_i = 0;
            bool V_minus = false;
            V_s = C_String_functions.M_Trim(X_S);
            if ("-".Equals(AL4_system.Single_symbol(V_s, 0)))
            {
                V_minus = true;
                V_i = 1;
            }
            else if ("+".Equals(AL4_system.Single_symbol(V_s, 0)))
            {
                V_i = 1;
            }
            for (; V_i < V_s.Length; V_i++)
            {
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4_system.check_long_operation();
                }
                // Only the characters 0 to 9 count. A blank inside the number also ends it, so "1
                // 2" gives 1.
                if (V_s[(int)V_i] < '0' || V_s[(int)V_i] > '9')
                {
                    break;
                }
                Result = Result * 10 + (V_s[(int)V_i] - '0');
            }
            if (V_minus)
            {
                Result = -Result;
            }
            return Result;
        }
        /// <summary>
        /// A real number as written by RealStr in a .constants file, with a dot as the decimal
        /// separator and an optional exponent ("1.5", "-2.5E+003"). Text that is not a number gives 0.
        /// </summary>
        public static double M_string_to_real(string X_S)
        {
            // TryParse with InvariantCulture reads a dot as the decimal point on every machine.
            // Commas are first turned into dots, so "1,5" also gives 1.5, while "1,234.5" becomes
            // "1.234.5" and gives 0. NumberStyles.Float accepts a sign, surrounding blanks, a
            // decimal point and an exponent, but no thousands separator.
            double Result = 0;
            if (!double.TryParse(C_String_functions.M_Trim(X_S).Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Result))
            {
                Result = 0;
            }
            return Result;
        }
        /// <summary>
        /// Decodes text written by StrHex16: four hex digits per character, high nibble first, so
        /// "00410042" gives "AB". A last group shorter than four digits is ignored.
        /// </summary>
        public static string M_hex_to_string(string X_S)
        {
            string Result = "";
            string V_s = "";
            long V_i = 0;
            int V_code = 0;
            int V_digit = 0;
            // Works on the trimmed, upper-cased text, so lower-case hex digits are read as well.
            V_s = C_String_functions.M_Upper(C_String_functions.M_Trim(X_S));
            // V_i + 3 < Length holds only while a full group is left. For 10 characters the groups
            // start at 0 and 4, and the last two characters are dropped.
            for (V_i = 0; V_i + 3 < V_s.Length; V_i += 4)
            {
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4_system.check_long_operation();
                }
                V_code = 0;
                for (int V_k = 0; V_k < 4; V_k++)
                {
                    V_digit = "0123456789ABCDEF".IndexOf(V_s[(int)V_i + V_k]);
                    // A character that is not a hex digit counts as 0, so "00G1" gives the
                    // character with code 1.
                    if (V_digit < 0)
                    {
                        V_digit = 0;
                    }
                    V_code = V_code * 16 + V_digit;
                }
                // Four hex digits give at most 65535, which fits the range of a C# char.
                Result = Result + (char)V_code;
            }
            return Result;
        }
        /// <summary>
        /// Called when a class source starts with "[" (already read): reads the bracketed class
        /// attributes (language = 'ident', syntax = "name", encoding = 'name', or the first two
        /// unnamed: language, then syntax) and sets the parser's F_Language_keyw and F_Syntax_name,
        /// so that the loading of the source knows which syntax it is in. Errors in the attributes
        /// are left to the class header, which reads them again.
        /// </summary>
        public static void M_change_language_syntax(Ref_obj X_Parser)
        {
            // V_index counts the attributes read so far and chooses the key of an unnamed one: the
            // first is the language, the second the syntax. Named attributes are counted too. An
            // unnamed attribute from the third on matches no case, so nothing of it is read.
            long V_j = 0;
            long V_index = 0;
            long V_pos0 = 0;
            string V_key = "";
            // Each pass that goes on has read a comma, so the parser moves at least one character
            // per pass. The returns therefore end the loop before this bound of the characters
            // left on the line.
            long V_stop = ((C_Parser)X_Parser.Obj).Do.M_Last() + 1;
            for (V_j = ((C_Parser)X_Parser.Obj).F_Pos; V_j < V_stop; V_j++)
            {
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4_system.check_long_operation();
                }
                ((C_Parser)X_Parser.Obj).Do.M_Skip_sp();
                // The end of the line or a ] ends the list, so an empty "[]" sets nothing.
                if (((C_Parser)X_Parser.Obj).Do.M_End_of_line() || "]".Equals(((C_Parser)X_Parser.Obj).Do.M_Next_char()))
                {
                    return;
                }
                V_key = "";
                V_pos0 = ((C_Parser)X_Parser.Obj).F_Pos;
                // A word counts as a key name only when it is one of the three below, compared in
                // lower case. It must then be followed by blanks and an = sign, so "syntax=" and
                // "syntax = " are both read.
                if (((C_Parser)X_Parser.Obj).Do.M_Next_is_letter())
                {
                    switch (C_String_functions.M_Lower(((C_Parser)X_Parser.Obj).Do.M_Ident()))
                    {
                        case "language":
                            V_key = "L";
                            break;
                        case "syntax":
                            V_key = "S";
                            break;
                        case "encoding":
                            V_key = "E";
                            break;
                        // Any other word is not a key. The position goes back to its start, so the
                        // word is read again below as the value of a positional attribute.
                        default:
                            ((C_Parser)X_Parser.Obj.write).F_Pos = V_pos0;
                            break;
                    }
                    if (!"".Equals(V_key))
                    {
                        ((C_Parser)X_Parser.Obj).Do.M_Skip_sp();
                        ((C_Parser)X_Parser.Obj).Do.M_Symbol("=");
                    }
                }
                // Positional keys are language first and syntax second. Because V_index also
                // counts named attributes, in [syntax = "s", 'C'] the second attribute gets key S.
                if ("".Equals(V_key) && V_index == 0)
                {
                    V_key = "L";
                }
                if ("".Equals(V_key) && V_index == 1)
                {
                    V_key = "S";
                }
                ((C_Parser)X_Parser.Obj).Do.M_Skip_sp();
                // The language is an identifier between single quotes and the syntax a string
                // constant. The encoding is read like the language, but its name is dropped, since
                // only language and syntax are set here.
                switch (V_key)
                {
                    case "L":
                        ((C_Parser)X_Parser.Obj).Do.M_Symbol("'");
                        ((C_Parser)X_Parser.Obj.write).F_Language_keyw = ((C_Parser)X_Parser.Obj).Do.M_Ident();
                        ((C_Parser)X_Parser.Obj).Do.M_Symbol("'");
                        break;
                    case "S":
                        ((C_Parser)X_Parser.Obj.write).F_Syntax_name = ((C_Parser)X_Parser.Obj).Do.M_String_const(true);
                        break;
                    case "E":
                        ((C_Parser)X_Parser.Obj).Do.M_Symbol("'");
                        ((C_Parser)X_Parser.Obj).Do.M_Ident();
                        ((C_Parser)X_Parser.Obj).Do.M_Symbol("'");
                        break;
                }
                V_index++;
                ((C_Parser)X_Parser.Obj).Do.M_Skip_sp();
                // Anything else than a comma ends the list; an unknown value is not read further.
                if (!((C_Parser)X_Parser.Obj).Do.M_Symbol(","))
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Makes variable X_V (a field of a structure) refer to class X_New where its type is the
        /// class X_Old.
        /// </summary>
        public static void M_redirect_var_class(Ref_obj X_V, Ref_obj X_Old, Ref_obj X_New)
        {
            // A None variable is left alone. Only the exact object X_Old is matched, so a variable
            // typed with a class derived from X_Old, or declared in it, keeps its type.
            if (AL4_system.Is_none(X_V))
            {
                return;
            }
            if (((C_Var)X_V.Obj).F_Type_.Obj == X_Old.Obj)
            {
                AL4_object.Object_assign_weak(ref ((C_Var)X_V.Obj.write).F_Type_, X_New.Obj);
            }
        }
        /// <summary>
        /// True when a method of class X_C calls a function of class X_R (X_C itself included).
        /// </summary>
        public static bool M_class_methods_call_functions_of_class(Ref_obj X_C, Ref_obj X_R)
        {
            // Only direct calls are checked: for each method, the class of every function in
            // F_Call_functions_ is compared with X_R by identity. A class whose methods reach X_R
            // only through a third class gives false. The first match returns at once.
            bool Result = false;
            Ref_obj V_f = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj V_called = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj V_class = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                for (int V_count = ((C_Type)X_C.Obj).F_Method.Count, V_i = 0; V_i < V_count; V_i++)
                {
                    AL4_object.Object_assign_hard(ref V_f, ((C_Type)X_C.Obj).F_Method.get_obj(V_i).Obj);
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    for (int V_count2 = ((C_Fun)V_f.Obj).F_Call_functions_.Count, V_k = 0; V_k < V_count2; V_k++)
                    {
                        AL4_object.Object_assign_hard(ref V_called, ((C_Fun)V_f.Obj).F_Call_functions_.get_obj(V_k).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        AL4_object.Object_assign_hard(ref V_class, ((C_Fun)V_called.Obj).Do.M_Class().Obj);
                        V_class.Ref_dec_hard();
                        if (V_class.Obj == X_R.Obj)
                        {
                            Result = true;
                            return Result;
                        }
                    }
                }
                return Result;
            }
            finally
            {
                V_f.Ref_dec_hard();
                V_called.Ref_dec_hard();
                V_class.Ref_dec_hard();
            }
        }
        /// <summary>
        /// True when a method of class X_C uses a type of class X_R (X_R itself, or an enumeration
        /// or structure declared in X_R) as the type of a parameter, of its result or of a local
        /// variable, or creates an object of X_R.
        /// </summary>
        public static bool M_class_methods_use_types_of_class(Ref_obj X_C, Ref_obj X_R)
        {
            // For each method the tests run in this order: result type and created classes, then
            // parameters, then local variables; the first match returns true. Only X_R itself and
            // types whose F_In_class_ is X_R count, so a class derived from X_R is not a match.
            bool Result = false;
            Ref_obj V_f = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj V_v = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                for (int V_count = ((C_Type)X_C.Obj).F_Method.Count, V_i = 0; V_i < V_count; V_i++)
                {
                    AL4_object.Object_assign_hard(ref V_f, ((C_Type)X_C.Obj).F_Method.get_obj(V_i).Obj);
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    // A method that only creates an X_R object counts through F_Classes_created_,
                    // even when no variable of that type exists.
                    if (M_type_of_class(((C_Var)((C_Fun)V_f.Obj).F_Result.Obj).F_Type_, X_R) || ((C_Fun)V_f.Obj).F_Classes_created_.IndexOf(X_R) >= 0)
                    {
                        Result = true;
                        return Result;
                    }
                    for (int V_count2 = ((C_Fun)V_f.Obj).F_Param.Count, V_k = 0; V_k < V_count2; V_k++)
                    {
                        AL4_object.Object_assign_hard(ref V_v, ((C_Fun)V_f.Obj).F_Param.get_obj(V_k).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        if (M_type_of_class(((C_Var)V_v.Obj).F_Type_, X_R))
                        {
                            Result = true;
                            return Result;
                        }
                    }
                    for (int V_count2 = ((C_Fun)V_f.Obj).F_Local_var.Count, V_k = 0; V_k < V_count2; V_k++)
                    {
                        AL4_object.Object_assign_hard(ref V_v, ((C_Fun)V_f.Obj).F_Local_var.get_obj(V_k).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        if (M_type_of_class(((C_Var)V_v.Obj).F_Type_, X_R))
                        {
                            Result = true;
                            return Result;
                        }
                    }
                }
                return Result;
            }
            finally
            {
                V_f.Ref_dec_hard();
                V_v.Ref_dec_hard();
            }
        }
        /// <summary>
        /// True when type X_T is the class X_R or a type declared in X_R.
        /// </summary>
        public static bool M_type_of_class(Ref_obj X_T, Ref_obj X_R)
        {
            // A None type gives false. Otherwise X_T must be X_R itself or have X_R as its
            // F_In_class_, both compared by identity. Only one level is looked at, so a type
            // declared in a type that is itself declared in X_R does not count.
            bool Result = false;
            if (AL4_system.Is_none(X_T))
            {
                return Result;
            }
            Result = X_T.Obj == X_R.Obj || ((C_Type)X_T.Obj).F_In_class_.Obj == X_R.Obj;
            return Result;
        }
        /// <summary>
        /// Changes go through Write, the object's write link. On an ordinary object it is the
        /// object itself; on the None object it leads to the Dummy object.
        /// </summary>
        public C_Compiler Write
        {
            get { return (C_Compiler)write; }
            set { write = value; }
        }
        /// <summary>
        /// The cast holds for the method tables set in this file: Methods_C_Compiler from the
        /// constructor, and its subclass Noneclass_C_Compiler from init_class_C_Compiler.
        /// </summary>
        public Methods_C_Compiler Do
        {
            get { return (Methods_C_Compiler)this.DO; }
        }
        // fields
        public bool F_TEST_value;
        public bool F_Verbose;
        public bool F_Verbose2;
        public bool F_Verbose3;
        public bool F_Final;
        public bool F_Debugging;
        public bool F_Diagnostics;
        public bool F_Diagnostics_light;
        public bool F_Int32;
        public bool F_Warning_80;
        public bool F_Noconsole;
        public bool F_Merge_continued_lines;
        public bool F_Run;
        public bool F_Ok_warnings;
        public bool F_Ok2;
        public bool F_Local_optimizations;
        public bool F_Not_auto_inline;
        public bool F_Not_unroll;
        public bool F_Do_not_localize;
        public bool F_Do_not_save_unlocalized;
        public bool F_Do_not_show_platform_dependent;
        public bool F_Do_not_stop;
        public bool F_No_test_report;
        public bool F_Test_report_show;
        public bool F_No_style_warn;
        public bool F_No_indexing_warn;
        public bool F_NO_USE_PARAMETERS;
        public bool F_for_test;
        public bool F_Rebuild_all;
        public bool F_Want_tests;
        public bool F_At_least_1_class_need_testing;
        public bool F_stop_html_log;
        public bool F_Suppress_err;
        public bool F_Suppress_deprecated_warn;
        public bool F_Is_silent;
        public bool F_Todo_warn;
        public bool F_Is_style_warn;
        public bool F_Is_indexing_warn;
        public bool F_Compiling_LIKE;
        public bool F_Checking_recursive_fun;
        public bool F_Has_LIMIT_LOOPS;
        public bool F_Has_LIMIT_FUNC;
        public bool F_And_or_operations_present;
        public bool F_no_side_effects;
        public bool F_got_no_side_effects;
        /// <summary>
        /// The text fields also have "" as their declared value, so they are not null even on
        /// objects made by New_nofields.
        /// </summary>
        public string F_Destination = "";
        public string F_Project = "";
        public string F_Ext = "";
        public string F_Ext2 = "";
        public string F_Ext3 = "";
        public string F_Optimizations = "";
        public string F_Param = "";
        public string F_section = "";
        public string F_Executable = "";
        public string F_path_log = "";
        public string F_Error_prefix = "";
        public string F_Additional_text = "";
        public string F_indent_c = "";
        public long F_Errors_count;
        public long F_Warnings_count;
        public long F_Max_err;
        public long F_Max_warn;
        public byte F_Back_color;
        public long F_color_log;
        public long F_back_color_log;
        public long F_prev_line;
        public long F_prev_line_w;
        public long F_at_line;
        public long F_Add_to_line;
        public long F_Error_Called_from_line;
        public long F_Total_st;
        public long F_Total_fun;
        public long F_Total_var;
        public long F_Total_replace_index;
        public long F_Total_temp_var;
        public long F_Total_inline_fun;
        public long F_total_copy_var;
        public long F_total_constant_expr;
        public long F_Debug_Attempt;
        public long F_Class_level;
        public long F_In_init;
        public long F_level_add;
        public long F_want_report_leaks;
        public long F_Optimizations_count;
        public long F_Count_R0;
        public long F_Count_R1;
        public long F_Count_R2;
        public long F_Count_R3;
        public long F_Count_R4;
        public long F_Count_E1;
        public long F_Count_E2;
        public long F_Count_C1;
        public long F_Count_extr;
        public long F_Count_remove_local_var;
        public long F_count_removed_static_f;
        public long F_Count_call_replacements;
        public long F_Max_count_call_replacements;
        public Ref_obj F_TYPE_BOOL;
        public Ref_obj F_TYPE_BYTE;
        public Ref_obj F_TYPE_INT;
        public Ref_obj F_TYPE_REAL;
        public Ref_obj F_TYPE_STR;
        public Ref_obj F_TYPE_OBJ;
        public Ref_obj F_TYPE_ENUM;
        public Ref_obj F_TRUE_c;
        public Ref_obj F_FALSE_c;
        public Ref_obj F_NONE_c;
        public Ref_obj F_N0_c;
        public Ref_obj F_N1_c;
        public Ref_obj F_M1_c;
        public Ref_obj F_e0;
        public Ref_obj F_e1;
        public Ref_obj F_em1;
        public Ref_obj F_e_Max_int;
        public Ref_obj F_EMPTY_str;
        public Ref_obj F_TEST_f;
        public Ref_obj F_THIS_var;
        public Ref_obj F_THIS_expr;
        public Ref_obj F_INFINITY_c;
        public Ref_obj F_NAN_c;
        public Ref_obj F_SYSFUN_Index;
        public Ref_obj F_SYSFUN_Len;
        public Ref_obj F_SYSFUN_Count;
        public Ref_obj F_SYSFUN_Name;
        public Ref_obj F_SYSFUN_Find_str;
        public Ref_obj F_SYSFUN_Clear;
        public Ref_obj F_SYSFUN_Insert;
        public Ref_obj F_SYSFUN_Delete;
        public Ref_obj F_SYSFUN_Allocate;
        public Ref_obj F_SYSFUN_Remove;
        public Ref_obj F_SYSFUN_Find_item;
        public Ref_obj F_SYSFUN_Swap;
        public Ref_obj F_SYSFUN_Str;
        public Ref_obj F_SYSFUN_RealStr;
        public Ref_obj F_SYSFUN_BoolStr;
        public Ref_obj F_SYSFUN_StrInt;
        public Ref_obj F_SYSFUN_RealInt;
        public Ref_obj F_SYSFUN_StrHex16;
        public Ref_obj F_SYSFUN_Byte;
        public Ref_obj F_SYSFUN_EnumInt;
        public Ref_obj F_SYSFUN_First;
        public Ref_obj F_SYSFUN_Next;
        public Ref_obj F_SYSFUN_Previous;
        public Ref_obj F_SYSFUN_Last;
        public Ref_obj F_SYSFUN_Shl;
        public Ref_obj F_SYSFUN_Shr;
        public Ref_obj F_SYSFUN_Rol;
        public Ref_obj F_SYSFUN_Ror;
        public Ref_obj F_SYSFUN_Compare_substrings;
        public Ref_obj F_SYSFUN_Compare_substr1;
        public Ref_obj F_SYSFUN_Clone;
        public Ref_obj F_SYSFUN_Dismiss;
        public Ref_obj F_Enumeration_wait;
        public Ref_obj F_Time_start0;
        public Ref_obj F_Time_start_pre;
        public Ref_obj F_Time_start_compile;
        public Ref_obj F_Time_start1;
        public Ref_obj F_Time_finished;
        public DynAObjHard F_Changed_classes;
        public DynAStr F_Diag_except;
        public DynAStr F_Defined_name;
        public DynAStr F_Defined_value;
        public DynAStr F_Source_files;
        public DynAStr F_Source_paths;
        public DynAStr F_Source_test_paths;
        public DynAStr F_Copy_files;
        public DynAObjHard F_Copy_for_class;
        public DynAStr F_Copy_files_test;
        public DynAObjHard F_All_classes;
        public DynAObjHard F_Removed_classes;
        public DynAStr F_All_class_names;
        public DynAStr F_Incremented;
        /// <summary>
        /// F_Current_class is also changed by M_side_effects_in_expr for the time of its report,
        /// then restored.
        /// </summary>
        public Ref_obj F_Current_class;
        public Ref_obj F_Current_fun;
        public Ref_obj F_Current_array;
        public Ref_obj F_prev_class_;
        public Ref_obj F_prev_class_w_;
        public DynAStr F_Classes_to_restrict_anc;
        public DynAInt F_N_max_desc;
        public DynAInt F_N_desc;
        public DynAStr F_All_desc;
        public DynAStr F_cache_dir;
        public DynAObjHard F_Functions_used;
        public DynAObjHard F_observed;
        public DynAObjHard F_Classes_objects_created;
        public DynAObjHard F_Classes_used;
        /// <summary>
        /// Every object first gets a Methods_C_Compiler as its method table. For the None and Dummy
        /// objects, init_class_C_Compiler replaces it afterwards.
        /// </summary>
        public C_Compiler()
        {
            DO = new Methods_C_Compiler(this);
        }
    }
    /// <summary>
    /// The method table of the None and Dummy objects. It overrides only Erase, so calling Erase on
    /// either has no effect, while all other methods come from Methods_C_Compiler.
    /// </summary>
    public class Noneclass_C_Compiler : Methods_C_Compiler
    {
        public Noneclass_C_Compiler(C_Compiler obj_this) : base(obj_this) { }
        public override void Erase() { return; }
    }
}
