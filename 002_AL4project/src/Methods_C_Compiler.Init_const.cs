/*
 * Fills the compiler object with its built-in entries, each stored in its own field: seven typed
 * constants, the INF and NAN real constants, the THIS variable with an expression that refers to
 * it, a TEST function and thirty-two system functions. M_Init_const runs the sequence, and the
 * private static helpers do the repeated work. They cast a reference to its concrete type, either
 * for reading or through .write for writing, create a C_Var or C_Fun, fill in names, types, flags
 * and line -1, and then call CONSTRUCT. The type fields read here, such as F_TYPE_INT and
 * F_TYPE_STR, must already be set on the compiler, because nothing here creates them.
 */
namespace AL4_project {
    public partial class Methods_C_Compiler : AL4.Methods_AL4_object {
        /// <summary>
        /// Builds every entry in a fixed order, reading type descriptors and earlier entries back
        /// from the compiler fields as it goes. X_Parse is given to each function, so all of them
        /// point at the same parse object through F_Parse. Each function block follows one pattern:
        /// create the C_Fun in its field, take entry as an alias, set the names, add parameters in
        /// call order, set the result, set F_System_fun, then construct and optionally set a final
        /// name. An OutOfMemoryException is reported and then either swallowed or rethrown,
        /// depending on AL4_system.Recursion_counter.
        /// </summary>
        public virtual void M_Init_const(AL4.Ref_obj X_Parse)
        {
            // Holds a hard reference to this compiler for the length of the call, and the finally
            // block releases it first. It starts as a link to the none compiler object so that the
            // release is valid even if the first assignment never runs.
            AL4.Ref_obj compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
            // Each parameter local starts as a hard link to the shared none variable. This lets
            // the finally block call Ref_dec_hard on every one of them unconditionally, even when
            // an exception stops the method before that parameter is created. Init_const_param
            // later replaces the local through Object_assign_hard, passed by ref.
            AL4.Ref_obj index_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj len_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj count_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj name_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj find_str_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj find_str_y = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj insert_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj insert_y = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj delete_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj delete_y = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj allocate_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj allocate_y = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj remove_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj remove_y = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj clear_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj find_item_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj find_item_y = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj swap_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj swap_y = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj swap_z = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj str_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj real_str_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj bool_str_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj str_int_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj real_int_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj str_hex16_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj first_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj last_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj next_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj previous_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj enum_int_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj byte_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj shl_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj shl_y = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj shr_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj shr_y = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj rol_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj rol_y = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj rol_n = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj ror_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj ror_y = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj ror_n = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj compare_p1 = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj compare_p2 = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj compare_p3 = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj compare_p4 = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj compare_p5 = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj compare_p6 = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj compare1_p1 = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj compare1_p2 = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj compare1_p3 = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj compare1_p4 = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj clone_x = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj dismiss_x = C_Var.NoneObj_C_Var.hard_link;
            // Set with a plain assignment rather than Object_assign_hard, and absent from the
            // finally block, so it takes no hard count of its own; it only serves as a short alias
            // for the field that was just filled.
            AL4.Ref_obj entry;
            // The outer try exists only to pair with the finally block. The inner try holds all
            // the work and the out-of-memory handler, so the releases run after the handler has
            // returned or rethrown, and also after any other exception.
            try
            {
                try
                {
                    // From here on, every field access goes through this local rather than through
                    // THIS. Stores use Init_const_write and reads use Init_const_read, and that
                    // split should be kept when adding entries.
                    AL4.AL4_object.Object_assign_hard(ref compiler, THIS.hard_link.Obj);

                    // Constants
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_TRUE_c, C_Var.New().Obj);
                    // TRUE carries the text true and the int value 1, which is nonzero and so gets
                    // written. FALSE below passes 0, so Init_const_value skips the F_Int_c store
                    // for it, as it does for NONE, N0 and the empty string.
                    Init_const_value(Init_const_read(compiler).F_TRUE_c, Init_const_read(compiler).F_TYPE_BOOL, "true", 1L);
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_FALSE_c, C_Var.New().Obj);
                    Init_const_value(Init_const_read(compiler).F_FALSE_c, Init_const_read(compiler).F_TYPE_BOOL, "false", 0L);
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_NONE_c, C_Var.New().Obj);
                    // NONE is the one constant here typed with the object type; its text is the
                    // word NONE and its int value 0 is not stored.
                    Init_const_value(Init_const_read(compiler).F_NONE_c, Init_const_read(compiler).F_TYPE_OBJ, "NONE", 0L);
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_N0_c, C_Var.New().Obj);
                    Init_const_value(Init_const_read(compiler).F_N0_c, Init_const_read(compiler).F_TYPE_INT, "0", 0L);
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_N1_c, C_Var.New().Obj);
                    Init_const_value(Init_const_read(compiler).F_N1_c, Init_const_read(compiler).F_TYPE_INT, "1", 1L);
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_M1_c, C_Var.New().Obj);
                    // -1 is the only negative value passed here. Being nonzero, it is stored in
                    // F_Int_c, just as 1 is for N1 and TRUE.
                    Init_const_value(Init_const_read(compiler).F_M1_c, Init_const_read(compiler).F_TYPE_INT, "-1", -1L);
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_EMPTY_str, C_Var.New().Obj);
                    // The constant text is two double quote characters, the literal form of an
                    // empty string, typed with the string type.
                    Init_const_value(Init_const_read(compiler).F_EMPTY_str, Init_const_read(compiler).F_TYPE_STR, "\"\"", 0L);

                    // TEST function
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_TEST_f, C_Fun.New().Obj);
                    // TEST has no parameters, only a boolean result, and its construct call passes
                    // null, so no final name is set after CONSTRUCT.
                    entry = Init_const_read(compiler).F_TEST_f;
                    Init_const_fun(entry, X_Parse, "TEST", "TEST");
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_BOOL);
                    Init_const_construct(entry, null);

                    // THIS variable and expression
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_THIS_var, C_Var.New().Obj);
                    entry = Init_const_read(compiler).F_THIS_var;
                    // THIS is built by hand rather than through Init_const_value. It gets a type
                    // link, one name, constant text and line -1, but F_Is_const is not set and
                    // F_Int_c is not touched. As with every type link in this file, the type is
                    // assigned weakly, while the variable itself is held hard by the compiler
                    // field.
                    AL4.AL4_object.Object_assign_weak(ref Init_const_var_w(entry).F_Type_, Init_const_read(compiler).F_TYPE_OBJ.Obj);
                    Init_const_var_w(entry).F_Names.Add("THIS");
                    Init_const_var_w(entry).F_Constant_value = "this";
                    Init_const_var_w(entry).F_Line = -1L;
                    // The final name is set only after CONSTRUCT, the same order
                    // Init_const_construct uses for functions.
                    Init_const_var(entry).Do.CONSTRUCT();
                    Init_const_var(entry).Do.M_Set_final_name("this");
                    // The expression must be created after F_THIS_var is complete, because its
                    // F_Var_arg takes a hard reference to that variable object. F_Operation is set
                    // to 5 and nothing else is filled in here.
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_THIS_expr, C_Expr.New().Obj);
                    Init_const_expr_w(Init_const_read(compiler).F_THIS_expr).F_Operation = 5;
                    AL4.AL4_object.Object_assign_hard(ref Init_const_expr_w(Init_const_read(compiler).F_THIS_expr).F_Var_arg, Init_const_read(compiler).F_THIS_var.Obj);

                    // INFINITY
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_INFINITY_c, C_Var.New().Obj);
                    entry = Init_const_read(compiler).F_INFINITY_c;
                    // INF gets two names, INF and INFINITY, and the first of them becomes the
                    // final name. Its value lives in F_Real_c as positive infinity, and unlike NAN
                    // below it gets no constant text.
                    AL4.AL4_object.Object_assign_weak(ref Init_const_var_w(entry).F_Type_, Init_const_read(compiler).F_TYPE_REAL.Obj);
                    Init_const_var_w(entry).F_Names.Add("INF");
                    Init_const_var_w(entry).F_Names.Add("INFINITY");
                    Init_const_var_w(entry).F_Line = -1L;
                    Init_const_var_w(entry).F_Real_c = double.PositiveInfinity;
                    Init_const_var_w(entry).F_Is_const = true;
                    Init_const_var(entry).Do.CONSTRUCT();
                    Init_const_var(entry).Do.M_Set_final_name("INF");

                    // NAN
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_NAN_c, C_Var.New().Obj);
                    // NAN has one name and holds double.NaN in F_Real_c. Its constant text is
                    // written before CONSTRUCT and its final name after it, as two separate
                    // strings in separate fields.
                    entry = Init_const_read(compiler).F_NAN_c;
                    AL4.AL4_object.Object_assign_weak(ref Init_const_var_w(entry).F_Type_, Init_const_read(compiler).F_TYPE_REAL.Obj);
                    Init_const_var_w(entry).F_Names.Add("NAN");
                    Init_const_var_w(entry).F_Line = -1L;
                    Init_const_var_w(entry).F_Real_c = double.NaN;
                    Init_const_var_w(entry).F_Constant_value = "Double.NaN";
                    Init_const_var_w(entry).F_Is_const = true;
                    Init_const_var(entry).Do.CONSTRUCT();
                    Init_const_var(entry).Do.M_Set_final_name("Double.NAN");

                    // Index
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Index, C_Fun.New().Obj);
                    // Index takes one int parameter and returns an int. Its code 1 begins a series
                    // in which codes 1 through 32 each appear exactly once across the blocks
                    // below, though not in block order.
                    entry = Init_const_read(compiler).F_SYSFUN_Index;
                    Init_const_fun(entry, X_Parse, "Index", "Index");
                    Init_const_param(entry, ref index_x, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 1;
                    Init_const_construct(entry, null);

                    // Len
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Len, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Len;
                    // The first string after X_Parse goes to F_A_Name_1 and all the rest are
                    // appended to F_Names. Here that gives F_A_Name_1 = Len and F_Names holding
                    // Len and Length.
                    Init_const_fun(entry, X_Parse, "Len", "Len", "Length");
                    Init_const_param(entry, ref len_x, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 2;
                    Init_const_construct(entry, null);

                    // Count
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Count, C_Fun.New().Owned_by(compiler).Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Count;
                    Init_const_fun(entry, X_Parse, "Count", "Count");
                    Init_const_param(entry, ref count_x, true, true);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 3;
                    Init_const_construct(entry, null);

                    // Name
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Name, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Name;
                    Init_const_fun(entry, X_Parse, "Name", "Name");
                    // Name takes an enum and returns a string, and it keeps no final name.
                    Init_const_param(entry, ref name_x, Init_const_read(compiler).F_TYPE_ENUM);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_fun_w(entry).F_System_fun = 4;
                    Init_const_construct(entry, null);

                    // Find in a string
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Find_str, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Find_str;
                    // This Find shares its first name with the array Find further down. The two
                    // differ in their extra names, Find_string versus Find_item, and in parameter
                    // types, and only this one gets the final name Find_str after construction.
                    Init_const_fun(entry, X_Parse, "Find", "Find", "Find_string");
                    Init_const_param(entry, ref find_str_x, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_param(entry, ref find_str_y, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 5;
                    Init_const_construct(entry, "Find_str");

                    // Insert
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Insert, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Insert;
                    Init_const_fun(entry, X_Parse, "Insert", "Insert");
                    // Insert, Delete, Allocate, Remove and Clear all take an untyped array as
                    // their first parameter with is_fixed false. None of them declares a result,
                    // so F_Result is not set for them.
                    Init_const_param(entry, ref insert_x, true, false);
                    Init_const_param(entry, ref insert_y, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 6;
                    Init_const_construct(entry, null);

                    // Delete
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Delete, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Delete;
                    Init_const_fun(entry, X_Parse, "Delete", "Delete");
                    Init_const_param(entry, ref delete_x, true, false);
                    Init_const_param(entry, ref delete_y, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 7;
                    Init_const_construct(entry, null);

                    // Allocate
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Allocate, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Allocate;
                    Init_const_fun(entry, X_Parse, "Allocate", "Allocate");
                    Init_const_param(entry, ref allocate_x, true, false);
                    Init_const_param(entry, ref allocate_y, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 8;
                    Init_const_construct(entry, null);

                    // Remove
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Remove, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Remove;
                    Init_const_fun(entry, X_Parse, "Remove", "Remove");
                    Init_const_param(entry, ref remove_x, true, false);
                    // Remove's second parameter goes through the typed overload with the none type
                    // object, so its F_Type_ is weakly linked to that object rather than left
                    // unset as in the untyped overload.
                    Init_const_param(entry, ref remove_y, C_Type.NoneObj_C_Type.hard_link);
                    Init_const_fun_w(entry).F_System_fun = 9;
                    Init_const_construct(entry, null);

                    // Clear
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Clear, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Clear;
                    Init_const_fun(entry, X_Parse, "Clear", "Clear");
                    // Clear has just the one array parameter and no result.
                    Init_const_param(entry, ref clear_x, true, false);
                    Init_const_fun_w(entry).F_System_fun = 10;
                    Init_const_construct(entry, null);

                    // Find in an array
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Find_item, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Find_item;
                    Init_const_fun(entry, X_Parse, "Find", "Find", "Find_item");
                    // The array Find takes a fixed array and then a second parameter that is
                    // neither array nor fixed and has no type link. It returns an int and keeps no
                    // final name.
                    Init_const_param(entry, ref find_item_x, true, true);
                    Init_const_param(entry, ref find_item_y, false, false);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 11;
                    Init_const_construct(entry, null);

                    // Swap
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Swap, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Swap;
                    Init_const_fun(entry, X_Parse, "Swap", "Swap", "Swap_items");
                    // Swap takes a fixed array followed by two int parameters, and has no result.
                    Init_const_param(entry, ref swap_x, true, true);
                    Init_const_param(entry, ref swap_y, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref swap_z, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 12;
                    Init_const_construct(entry, null);

                    // Str of an integer
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Str, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Str;
                    // Three functions share F_A_Name_1 Str and the alias S. This one takes an int,
                    // and the next two take a real and a boolean and add Sreal and Sbool. All
                    // three get the same final name, Str, after construction.
                    Init_const_fun(entry, X_Parse, "Str", "Str", "S");
                    Init_const_param(entry, ref str_x, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_fun_w(entry).F_System_fun = 13;
                    Init_const_construct(entry, "Str");

                    // Str of a real
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_RealStr, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_RealStr;
                    Init_const_fun(entry, X_Parse, "Str", "Str", "S", "Sreal");
                    Init_const_param(entry, ref real_str_x, Init_const_read(compiler).F_TYPE_REAL);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_fun_w(entry).F_System_fun = 14;
                    Init_const_construct(entry, "Str");

                    // Str of a boolean
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_BoolStr, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_BoolStr;
                    Init_const_fun(entry, X_Parse, "Str", "Str", "S", "Sbool");
                    Init_const_param(entry, ref bool_str_x, Init_const_read(compiler).F_TYPE_BOOL);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_fun_w(entry).F_System_fun = 15;
                    Init_const_construct(entry, "Str");

                    // Int of a string
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_StrInt, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_StrInt;
                    // Both Int functions share F_A_Name_1 Int. This one takes a string and adds
                    // Integer_from_string, while the real version below adds Integer and gets the
                    // final name RealAsInt.
                    Init_const_fun(entry, X_Parse, "Int", "Int", "Integer_from_string");
                    Init_const_param(entry, ref str_int_x, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 16;
                    Init_const_construct(entry, "Int");

                    // Int of a real
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_RealInt, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_RealInt;
                    Init_const_fun(entry, X_Parse, "Int", "Int", "Integer");
                    Init_const_param(entry, ref real_int_x, Init_const_read(compiler).F_TYPE_REAL);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 17;
                    Init_const_construct(entry, "RealAsInt");

                    // StrHex16
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_StrHex16, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_StrHex16;
                    Init_const_fun(entry, X_Parse, "StrHex16", "StrHex16");
                    Init_const_param(entry, ref str_hex16_x, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_STR);
                    // StrHex16 takes code 20 although it is declared before the blocks coded 18,
                    // 19, 22, 23 and 24. The code is tied to the entry, not to its position.
                    Init_const_fun_w(entry).F_System_fun = 20;
                    Init_const_construct(entry, "StrHex16");

                    // First
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_First, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_First;
                    Init_const_fun(entry, X_Parse, "First", "First");
                    // First, Last, Next and Prev each take one enum parameter and return an enum,
                    // with no final name. Their codes are 21, 24, 22 and 23 in block order.
                    Init_const_param(entry, ref first_x, Init_const_read(compiler).F_TYPE_ENUM);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_ENUM);
                    Init_const_fun_w(entry).F_System_fun = 21;
                    Init_const_construct(entry, null);

                    // Last
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Last, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Last;
                    Init_const_fun(entry, X_Parse, "Last", "Last");
                    Init_const_param(entry, ref last_x, Init_const_read(compiler).F_TYPE_ENUM);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_ENUM);
                    Init_const_fun_w(entry).F_System_fun = 24;
                    Init_const_construct(entry, null);

                    // Next
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Next, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Next;
                    Init_const_fun(entry, X_Parse, "Next", "Next");
                    Init_const_param(entry, ref next_x, Init_const_read(compiler).F_TYPE_ENUM);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_ENUM);
                    Init_const_fun_w(entry).F_System_fun = 22;
                    Init_const_construct(entry, null);

                    // Previous
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Previous, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Previous;
                    // F_A_Name_1 is Prev, and F_Names holds both Prev and Previous.
                    Init_const_fun(entry, X_Parse, "Prev", "Prev", "Previous");
                    Init_const_param(entry, ref previous_x, Init_const_read(compiler).F_TYPE_ENUM);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_ENUM);
                    Init_const_fun_w(entry).F_System_fun = 23;
                    Init_const_construct(entry, null);

                    // EnumAsInt
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_EnumInt, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_EnumInt;
                    Init_const_fun(entry, X_Parse, "EnumAsInt", "EnumAsInt");
                    Init_const_param(entry, ref enum_int_x, Init_const_read(compiler).F_TYPE_ENUM);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 18;
                    Init_const_construct(entry, "EnumAsInt");

                    // IntToByte
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Byte, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Byte;
                    Init_const_fun(entry, X_Parse, "IntToByte", "IntToByte");
                    Init_const_param(entry, ref byte_x, Init_const_read(compiler).F_TYPE_INT);
                    // IntToByte is the only entry here whose result is typed with the byte type;
                    // it keeps no final name.
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_BYTE);
                    Init_const_fun_w(entry).F_System_fun = 19;
                    Init_const_construct(entry, null);

                    // Shift left
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Shl, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Shl;
                    // Both shifts take two int parameters and return an int. Their final names,
                    // ShiftLeft and ShiftRight, differ from their first names, ShiftL and ShiftR.
                    Init_const_fun(entry, X_Parse, "ShiftL", "ShiftL", "ShiftLeft");
                    Init_const_param(entry, ref shl_x, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref shl_y, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 25;
                    Init_const_construct(entry, "ShiftLeft");

                    // Shift right
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Shr, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Shr;
                    Init_const_fun(entry, X_Parse, "ShiftR", "ShiftR", "ShiftRight");
                    Init_const_param(entry, ref shr_x, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref shr_y, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 26;
                    Init_const_construct(entry, "ShiftRight");

                    // Rotate left
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Rol, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Rol;
                    Init_const_fun(entry, X_Parse, "RotateL", "RotateL", "RotateLeft");
                    // Both rotates take three int parameters, one more than the shifts, and return
                    // an int.
                    Init_const_param(entry, ref rol_x, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref rol_y, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref rol_n, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 27;
                    Init_const_construct(entry, "RotateLeft");

                    // Rotate right
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Ror, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Ror;
                    Init_const_fun(entry, X_Parse, "RotateR", "RotateR", "RotateRight");
                    Init_const_param(entry, ref ror_x, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref ror_y, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref ror_n, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    // This is the only block that writes F_Final_name directly before CONSTRUCT.
                    // Init_const_construct then also calls M_Set_final_name with the same string
                    // after construction.
                    Init_const_fun_w(entry).F_Final_name = "RotateRight";
                    Init_const_fun_w(entry).F_System_fun = 28;
                    Init_const_construct(entry, "RotateRight");

                    // CompareSubstrings
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Compare_substrings, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Compare_substrings;
                    Init_const_fun(entry, X_Parse, "CompareSubstrings", "CompareSubstrings");
                    // Parameter order is two strings followed by four ints, and the function
                    // returns an int.
                    Init_const_param(entry, ref compare_p1, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_param(entry, ref compare_p2, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_param(entry, ref compare_p3, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref compare_p4, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref compare_p5, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref compare_p6, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 29;
                    Init_const_construct(entry, "CompareSubstrings");

                    // CompareSubstr1
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Compare_substr1, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Compare_substr1;
                    Init_const_fun(entry, X_Parse, "CompareSubstr1", "CompareSubstr1");
                    // Parameter order is string, int, int, string. The final name
                    // CompareSubstrWithStr differs from both names it is registered under.
                    Init_const_param(entry, ref compare1_p1, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_param(entry, ref compare1_p2, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref compare1_p3, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_param(entry, ref compare1_p4, Init_const_read(compiler).F_TYPE_STR);
                    Init_const_result(entry, Init_const_read(compiler).F_TYPE_INT);
                    Init_const_fun_w(entry).F_System_fun = 30;
                    Init_const_construct(entry, "CompareSubstrWithStr");

                    // Clone
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Clone, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Clone;
                    Init_const_fun(entry, X_Parse, "Clone", "Clone");
                    // Clone and Dismiss take one parameter that is neither array nor fixed and has
                    // no type link. Their result comes from the one-argument Init_const_result, so
                    // it has no type link either.
                    Init_const_param(entry, ref clone_x, false, false);
                    Init_const_result(entry);
                    Init_const_fun_w(entry).F_System_fun = 31;
                    Init_const_construct(entry, null);

                    // Dismiss
                    AL4.AL4_object.Object_assign_hard(ref Init_const_write(compiler).F_SYSFUN_Dismiss, C_Fun.New().Obj);
                    entry = Init_const_read(compiler).F_SYSFUN_Dismiss;
                    Init_const_fun(entry, X_Parse, "Dismiss", "Dismiss");
                    Init_const_param(entry, ref dismiss_x, false, false);
                    Init_const_result(entry);
                    Init_const_fun_w(entry).F_System_fun = 32;
                    Init_const_construct(entry, null);
                }
                catch (System.OutOfMemoryException e)
                {
                    // Only OutOfMemoryException is caught, and it is reported through
                    // Any_exception. When Recursion_counter is above 1 it is rethrown. Otherwise
                    // the method returns normally, and the entries built before the failure stay
                    // in their compiler fields.
                    AL4.AL4_system.Any_exception(e);
                    if (AL4.AL4_system.Recursion_counter > 1) throw;
                    return;
                }
            }
            finally
            {
                // Runs on normal completion, on the early return and on any other exception. Each
                // local releases the hard reference it holds, which is either the C_Var created
                // for it or the none object it started with.
                compiler.Ref_dec_hard();
                index_x.Ref_dec_hard();
                len_x.Ref_dec_hard();
                count_x.Ref_dec_hard();
                name_x.Ref_dec_hard();
                find_str_x.Ref_dec_hard();
                find_str_y.Ref_dec_hard();
                insert_x.Ref_dec_hard();
                insert_y.Ref_dec_hard();
                delete_x.Ref_dec_hard();
                delete_y.Ref_dec_hard();
                allocate_x.Ref_dec_hard();
                allocate_y.Ref_dec_hard();
                remove_x.Ref_dec_hard();
                remove_y.Ref_dec_hard();
                clear_x.Ref_dec_hard();
                find_item_x.Ref_dec_hard();
                find_item_y.Ref_dec_hard();
                swap_x.Ref_dec_hard();
                swap_y.Ref_dec_hard();
                swap_z.Ref_dec_hard();
                str_x.Ref_dec_hard();
                real_str_x.Ref_dec_hard();
                bool_str_x.Ref_dec_hard();
                str_int_x.Ref_dec_hard();
                real_int_x.Ref_dec_hard();
                str_hex16_x.Ref_dec_hard();
                first_x.Ref_dec_hard();
                last_x.Ref_dec_hard();
                next_x.Ref_dec_hard();
                previous_x.Ref_dec_hard();
                enum_int_x.Ref_dec_hard();
                byte_x.Ref_dec_hard();
                shl_x.Ref_dec_hard();
                shl_y.Ref_dec_hard();
                shr_x.Ref_dec_hard();
                shr_y.Ref_dec_hard();
                rol_x.Ref_dec_hard();
                rol_y.Ref_dec_hard();
                rol_n.Ref_dec_hard();
                ror_x.Ref_dec_hard();
                ror_y.Ref_dec_hard();
                ror_n.Ref_dec_hard();
                compare_p1.Ref_dec_hard();
                compare_p2.Ref_dec_hard();
                compare_p3.Ref_dec_hard();
                compare_p4.Ref_dec_hard();
                compare_p5.Ref_dec_hard();
                compare_p6.Ref_dec_hard();
                compare1_p1.Ref_dec_hard();
                compare1_p2.Ref_dec_hard();
                compare1_p3.Ref_dec_hard();
                compare1_p4.Ref_dec_hard();
                clone_x.Ref_dec_hard();
                dismiss_x.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Casts through object so the conversion is checked only at run time; a reference that
        /// does not hold a C_Compiler throws InvalidCastException. Used only for reading fields.
        /// </summary>
        private static C_Compiler Init_const_read(AL4.Ref_obj compiler)
        {
            return (C_Compiler)(object)compiler.Obj;
        }

        /// <summary>
        /// Same cast, applied to the object returned by Obj.write. Every store to a compiler field
        /// in this file goes through here, including the ref arguments passed to
        /// Object_assign_hard.
        /// </summary>
        private static C_Compiler Init_const_write(AL4.Ref_obj compiler)
        {
            return (C_Compiler)(object)compiler.Obj.write;
        }

        /// <summary>
        /// Read accessor for a function, used in Init_const_result to fetch F_Result and in
        /// Init_const_construct before CONSTRUCT.
        /// </summary>
        private static C_Fun Init_const_fun_r(AL4.Ref_obj fun)
        {
            return (C_Fun)(object)fun.Obj;
        }

        /// <summary>
        /// Write accessor for a function; every field a helper sets on a C_Fun goes through here.
        /// </summary>
        private static C_Fun Init_const_fun_w(AL4.Ref_obj fun)
        {
            return (C_Fun)(object)fun.Obj.write;
        }

        /// <summary>
        /// Read accessor for a variable, used only to reach Do for CONSTRUCT and M_Set_final_name.
        /// </summary>
        private static C_Var Init_const_var(AL4.Ref_obj variable)
        {
            return (C_Var)(object)variable.Obj;
        }

        /// <summary>
        /// Write accessor for a variable; every field store on a C_Var goes through here.
        /// </summary>
        private static C_Var Init_const_var_w(AL4.Ref_obj variable)
        {
            return (C_Var)(object)variable.Obj.write;
        }

        /// <summary>
        /// Only a write accessor exists for expressions, since the one expression built here is
        /// only written to, never read back.
        /// </summary>
        private static C_Expr Init_const_expr_w(AL4.Ref_obj expr)
        {
            return (C_Expr)(object)expr.Obj.write;
        }

        // Fills in and constructs a freshly created constant; an int value of 0 is left at its default.
        private static void Init_const_value(AL4.Ref_obj constant, AL4.Ref_obj type, string constant_value, long int_c)
        {
            // The flag, the weak type link, the text and the line are all filled in before
            // CONSTRUCT, which runs last.
            Init_const_var_w(constant).F_Is_const = true;
            AL4.AL4_object.Object_assign_weak(ref Init_const_var_w(constant).F_Type_, type.Obj);
            Init_const_var_w(constant).F_Constant_value = constant_value;
            // For example, F_M1_c gets -1 and F_N1_c gets 1 stored, while F_N0_c and F_FALSE_c
            // skip this line.
            if (int_c != 0L) Init_const_var_w(constant).F_Int_c = int_c;
            // Every C_Var created in this file gets line -1, whether it is a constant, the THIS
            // variable, a parameter or a result.
            Init_const_var_w(constant).F_Line = -1L;
            Init_const_var(constant).Do.CONSTRUCT();
        }

        // Sets the names, the parse and the system flags of a freshly created system function.
        private static void Init_const_fun(AL4.Ref_obj fun, AL4.Ref_obj X_Parse, string a_name_1, params string[] names)
        {
            // Names are appended in argument order after any already present. Each call here
            // repeats a_name_1 as the first of names, so for Str, S, Sreal the list gains three
            // entries and F_A_Name_1 is Str.
            foreach (string name in names) Init_const_fun_w(fun).F_Names.Add(name);
            Init_const_fun_w(fun).F_A_Name_1 = a_name_1;
            // Each function takes a hard link to the same X_Parse object.
            AL4.AL4_object.Object_assign_hard(ref Init_const_fun_w(fun).F_Parse, X_Parse.Obj);
            Init_const_fun_w(fun).F_Is_system = true;
            // Sets modifier index 3 on every system function, in addition to F_Is_system.
            Init_const_fun_w(fun).F_Modifiers.set_bool(3, true);
        }

        /// <summary>
        /// Through ref this replaces the caller's local, so the local in M_Init_const owns the hard
        /// reference that its finally block releases. The new variable is appended to F_Param, so
        /// the order of calls fixes each parameter's position.
        /// </summary>
        private static void Init_const_param(AL4.Ref_obj fun, ref AL4.Ref_obj param, AL4.Ref_obj type)
        {
            AL4.AL4_object.Object_assign_hard(ref param, C_Var.New().Obj);
            AL4.AL4_object.Object_assign_weak(ref Init_const_var_w(param).F_Type_, type.Obj);
            Init_const_var_w(param).F_Line = -1L;
            Init_const_var(param).Do.CONSTRUCT();
            Init_const_fun_w(fun).F_Param.Add(param);
        }

        /// <summary>
        /// Writes the array and fixed flags only when they are true and links no type, so a false
        /// argument leaves that field as C_Var.New set it.
        /// </summary>
        private static void Init_const_param(AL4.Ref_obj fun, ref AL4.Ref_obj param, bool is_array, bool is_fixed)
        {
            AL4.AL4_object.Object_assign_hard(ref param, C_Var.New().Obj);
            if (is_array) Init_const_var_w(param).F_Is_array = true;
            if (is_fixed) Init_const_var_w(param).F_Is_fixed = true;
            Init_const_var_w(param).F_Line = -1L;
            Init_const_var(param).Do.CONSTRUCT();
            Init_const_fun_w(fun).F_Param.Add(param);
        }

        /// <summary>
        /// The result is created through the write accessor and then reached again through F_Result
        /// on the plain object. Its type link, line and CONSTRUCT call follow the same steps as a
        /// typed parameter.
        /// </summary>
        private static void Init_const_result(AL4.Ref_obj fun, AL4.Ref_obj type)
        {
            AL4.AL4_object.Object_assign_hard(ref Init_const_fun_w(fun).F_Result, C_Var.New().Obj);
            AL4.AL4_object.Object_assign_weak(ref Init_const_var_w(Init_const_fun_r(fun).F_Result).F_Type_, type.Obj);
            Init_const_var_w(Init_const_fun_r(fun).F_Result).F_Line = -1L;
            Init_const_var(Init_const_fun_r(fun).F_Result).Do.CONSTRUCT();
        }

        /// <summary>
        /// Same as the typed overload but with no type link, used only by Clone and Dismiss.
        /// </summary>
        private static void Init_const_result(AL4.Ref_obj fun)
        {
            AL4.AL4_object.Object_assign_hard(ref Init_const_fun_w(fun).F_Result, C_Var.New().Obj);
            Init_const_var_w(Init_const_fun_r(fun).F_Result).F_Line = -1L;
            Init_const_var(Init_const_fun_r(fun).F_Result).Do.CONSTRUCT();
        }

        /// <summary>
        /// Constructs the function after all its names, parameters and result are in place, then
        /// sets the final name. A null final_name skips M_Set_final_name, as for Index, the array
        /// Find and the enum functions.
        /// </summary>
        private static void Init_const_construct(AL4.Ref_obj fun, string final_name)
        {
            Init_const_fun_r(fun).Do.CONSTRUCT();
            if (final_name != null) Init_const_fun_r(fun).Do.M_Set_final_name(final_name);
        }
    }
}
