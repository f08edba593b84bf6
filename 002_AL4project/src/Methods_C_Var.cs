/*
 * Supplies the methods of a variable record C_Var: lazy caches for its lowered names, whole name
 * and size value, parsing of variable modifiers, and binding of trap functions to the variable.
 * Every method reads the record through THIS.hard_link.Obj and changes it through its write
 * accessor. The shared parser and compiler are reached by M_Parse and M_comp, which pick them from
 * the owning type or owning function. M_Handle_modifier only stores trap function names in
 * F_Trap_fun, and M_Provide_traps must run afterwards to turn them into the read, write and add
 * trap links. Methods that change compiler or parser state restore it in finally blocks.
 */
namespace AL4_project {
    /// <summary>
    /// Method set attached to one C_Var. The constructor that takes an object binds it to that
    /// object; the parameterless one leaves This_obj unset, so THIS falls back to the none object.
    /// </summary>
    public class Methods_C_Var : AL4.Methods_AL4_object {
        /// <summary>
        /// Hides the base THIS with a typed view. When no object is bound it returns the shared
        /// NoneObj_C_Var rather than null, so callers can chain field reads without a null check.
        /// </summary>
        new public C_Var THIS {
            get {
                if (This_obj == null) {
                    return C_Var.NoneObj_C_Var;
                }
                return (C_Var) This_obj;
            }
        }
        public Methods_C_Var(C_Var obj_this) {
            This_obj = obj_this;
        }
        public Methods_C_Var() {
        }
        /// <summary>
        /// Fills F_Names_low with the M_Lower form of each entry of F_Names, in the same order, so
        /// index i in both lists refers to the same name. A non-empty F_Names_low counts as already
        /// done, so repeated calls do no work. An out-of-memory error is reported through
        /// Any_exception and is rethrown only when Recursion_counter is above 1.
        /// </summary>
        public virtual void M_Provide_names_lowered() {
            string X_s = "";
            try {
                if (((C_Var)THIS.hard_link.Obj).F_Names_low.Count > 0) {
                    return ;
                }
                for (int N__a = ((C_Var)THIS.hard_link.Obj).F_Names.Count, N__i = 0; N__i < N__a; N__i++) {
                    // Each step decrements the global activity counter and calls
                    // check_long_operation once the counter drops below zero, giving the system a
                    // regular hook inside long loops.
                    X_s = ((C_Var)THIS.hard_link.Obj).F_Names.get_str(N__i);AL4.AL4_system.global_activity_counter--;if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    ((C_Var)THIS.hard_link.Obj.write).F_Names_low.Add(C_String_functions.M_Lower(X_s));
                }
            } catch (System.OutOfMemoryException X_e) {
                AL4.AL4_system.Any_exception(X_e);
                if (AL4.AL4_system.Recursion_counter > 1) throw;
            }
        }
        /// <summary>
        /// Returns F_whole_name and builds it from F_Names with C_Text_parser.M_Whole_name_of on
        /// first use. The empty string marks the cache as not built, so a name that builds to an
        /// empty string is recomputed on every call.
        /// </summary>
        public virtual string M_Whole_name() {
            string X_S = "";
            if (!("".Equals(((C_Var)THIS.hard_link.Obj).F_whole_name))) {
                X_S = ((C_Var)THIS.hard_link.Obj).F_whole_name;
                return X_S;
            }
            ((C_Var)THIS.hard_link.Obj.write).F_whole_name = C_Text_parser.M_Whole_name_of(((C_Var)THIS.hard_link.Obj).F_Names);
            X_S = ((C_Var)THIS.hard_link.Obj).F_whole_name;
            return X_S;
        }
        /// <summary>
        /// After the base construction, gives the variable the current value of the compiler's
        /// F_Total_var as F_Total_i and then advances the counter. With F_Total_var at 10, the
        /// variable gets 10 and the counter becomes 11, so variables counted by the same compiler
        /// get consecutive numbers. The compiler is found through M_comp and M_Parse, so the owner
        /// links F_In_type_ and F_In_fun_ decide which counter is used.
        /// </summary>
        public override void CONSTRUCT() {
            base.CONSTRUCT();
            ((C_Var)THIS.hard_link.Obj.write).F_Total_i = ((C_Compiler)THIS.Do.M_comp().Obj).F_Total_var;
            ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Total_var = ((C_Compiler)THIS.Do.M_comp().Obj).F_Total_var + 1;
            // A variable created while its owning function has F_Compiling_like set is flagged
            // F_From_LIKE. When there is no owning function, the flag is left as it was.
            if (!AL4.AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_In_fun_) && ((C_Fun)((C_Var)THIS.hard_link.Obj).F_In_fun_.Obj).F_Compiling_like) {
                ((C_Var)THIS.hard_link.Obj.write).F_From_LIKE = true;
            }
        }
        /// <summary>
        /// Picks the parser for the variable. For an owning type of kind 5 it is that type's
        /// F_Parse, and for kind 6 it is the F_Parse of the type's F_In_class_. In every other case
        /// it is the F_Parse of the owning function F_In_fun_. The result starts as the none parser
        /// link and is replaced by a hard assignment.
        /// </summary>
        public virtual AL4.Ref_obj M_Parse() {
            AL4.Ref_obj X_o = C_Parser.NoneObj_C_Parser.hard_link;
            if (((C_Type)((C_Var)THIS.hard_link.Obj).F_In_type_.Obj).F_Kind == 5) {
                AL4.AL4_object.Object_assign_hard(ref X_o, ((C_Type)((C_Var)THIS.hard_link.Obj).F_In_type_.Obj).F_Parse.Obj);
            } else if (((C_Type)((C_Var)THIS.hard_link.Obj).F_In_type_.Obj).F_Kind == 6) {
                AL4.AL4_object.Object_assign_hard(ref X_o, ((C_Type)((C_Type)((C_Var)THIS.hard_link.Obj).F_In_type_.Obj).F_In_class_.Obj).F_Parse.Obj);
            } else {
                AL4.AL4_object.Object_assign_hard(ref X_o, ((C_Fun)((C_Var)THIS.hard_link.Obj).F_In_fun_.Obj).F_Parse.Obj);
            }
            return X_o;
        }
        /// <summary>
        /// Returns the compiler stored in F_Compiler_ of the parser chosen by M_Parse. As_obj is
        /// given the none compiler link as its fallback.
        /// </summary>
        public virtual AL4.Ref_obj M_comp() {
            AL4.Ref_obj X_C = C_Compiler.NoneObj_C_Compiler.hard_link;
            AL4.AL4_object.Object_assign_hard(ref X_C, AL4.AL4_system.As_obj(((C_Parser)THIS.Do.M_Parse().Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj);
            return X_C;
        }
        /// <summary>
        /// Counts the variable as public in two cases: when upper-casing its first name through
        /// M_Upper leaves the symbol at index 0 unchanged, or when modifier bit 7 is set, which
        /// M_Handle_modifier does for PUBLIC. For example, "Count" gives "C" both ways and is
        /// public, while "count" compares "C" with "c" and is public only with the modifier.
        /// F_Names must hold at least one entry.
        /// </summary>
        public virtual bool M_Is_pub() {
            bool X_r = false;
            X_r = AL4.AL4_system.Single_symbol(C_String_functions.M_Upper(((C_Var)THIS.hard_link.Obj).F_Names.get_str(0)), 0).Equals(AL4.AL4_system.Single_symbol(((C_Var)THIS.hard_link.Obj).F_Names.get_str(0), 0));
            X_r = X_r || ((C_Var)THIS.hard_link.Obj).F_Modifier.get_bool(7);
            return X_r;
        }
        public virtual bool M_Is_weak() {
            bool X_r = false;
            // Weak means the last symbol of the first name, at index Length - 1, is "_": "Owner_"
            // is weak and "Owner" is not.
            X_r = "_".Equals(AL4.AL4_system.Single_symbol(((C_Var)THIS.hard_link.Obj).F_Names.get_str(0), ((C_Var)THIS.hard_link.Obj).F_Names.get_str(0).Length - 1));
            return X_r;
        }
        /// <summary>
        /// Returns F_Size_value and computes it from the F_Size_n text on first use. Zero means not
        /// yet computed, so a size that comes out as zero, as after a reported error, is evaluated
        /// again on the next call.
        /// </summary>
        public virtual long M_Provide_size_value() {
            long X__r = 0;
            if (((C_Var)THIS.hard_link.Obj).F_Size_value == 0) {
                ((C_Var)THIS.hard_link.Obj.write).F_Size_value = THIS.Do.M_calculate_size_value(((C_Var)THIS.hard_link.Obj).F_Size_n);
            }
            X__r = ((C_Var)THIS.hard_link.Obj).F_Size_value;
            return X__r;
        }
        /// <summary>
        /// Turns a size text into a count. Text that begins with "{" is looked up as a type in the
        /// owning class and must name a type of kind 4; the size is then the number of its F_Items.
        /// Any other text is read as an integer through C_Fun.M_ToInt and must be positive. "16"
        /// gives 16, while "0" or "-3" reports an error and the value is still returned. The
        /// finally block releases the hard references held in X_t and X_T.
        /// </summary>
        public virtual long M_calculate_size_value(string X_S) {
            long X_r = 0;
            AL4.Ref_obj X_t = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj X_T = C_Type.NoneObj_C_Type.hard_link;
            try {
                if ("{".Equals(AL4.AL4_system.Single_symbol(X_S, 0))) {
                    AL4.AL4_object.Object_assign_hard(ref X_t, C_Type.NoneObj_C_Type.hard_link.Obj);
                    AL4.AL4_object.Object_assign_hard(ref X_t, ((C_Var)THIS.hard_link.Obj).F_In_type_.Obj);
                    // When the owning type has kind 6, lookup and error reporting move to its
                    // F_In_class_, the same step M_Parse takes.
                    if (((C_Type)X_t.Obj).F_Kind == 6) {
                        AL4.AL4_object.Object_assign_hard(ref X_t, ((C_Type)X_t.Obj).F_In_class_.Obj);
                    }
                    AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Type)X_t.Obj).Do.M_Find_type(X_S).Obj);
                    X_T.Ref_dec_hard();
                    // A type that is not found and a type of the wrong kind report different
                    // localized messages, each followed by the size text.
                    if (AL4.AL4_system.Is_none(X_T)) {
                        ((C_Parser)((C_Type)X_t.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[C_Var.First_localize_item_C_Var] + ": " + X_S);
                    }
                    if (((C_Type)X_T.Obj).F_Kind != 4) {
                        ((C_Parser)((C_Type)X_t.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[1 + C_Var.First_localize_item_C_Var] + ": " + X_S);
                    }
                    X_r = ((C_Type)X_T.Obj).F_Items.Count;
                    return X_r;
                }
                X_r = C_Fun.M_ToInt(X_S);
                if (X_r <= 0) {
                    AL4.AL4_object.Object_assign_hard(ref X_t, ((C_Var)THIS.hard_link.Obj).F_In_type_.Obj);
                    if (((C_Type)X_t.Obj).F_Kind == 6) {
                        AL4.AL4_object.Object_assign_hard(ref X_t, ((C_Type)X_t.Obj).F_In_class_.Obj);
                    }
                    ((C_Parser)((C_Type)X_t.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[2 + C_Var.First_localize_item_C_Var]);
                }
                return X_r;
            } finally {
                X_t.Ref_dec_hard();
                X_T.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Stores the given name as F_Final_name with no checks.
        /// </summary>
        public virtual void M_Set_final_name(string X_N) {
            ((C_Var)THIS.hard_link.Obj.write).F_Final_name = X_N;
        }
        /// <summary>
        /// Reads one modifier identifier from the parser and records it as a bit in F_Modifier. The
        /// identifier is upper-cased first, so "trap" and "TRAP" match alike. The bits are: READ or
        /// READONLY 0, INIT or INITIALIZY 1, TRAP 2, CLAMP 3, DEBUG 4, DEPRECATED 5, ABANDONED 6
        /// and PUBLIC 7. TRAP, DEPRECATED and ABANDONED then read their arguments from the parser.
        /// </summary>
        public virtual void M_Handle_modifier() {
            string X_S = "";
            byte X_r = 0;
            string X_s = "";
            long X_p = 0;
            try {
                X_S = C_String_functions.M_Upper(((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Ident());
                switch (X_S) {
                    case "INIT":
                    case "INITIALIZY":
                    {
                        X_r = 1;
                    }
                    break;
                    case "READ":
                    case "READONLY":
                    {
                        X_r = 0;
                    }
                    break;
                    case "TRAP":
                    {
                        X_r = 2;
                    }
                    break;
                    case "CLAMP":
                    {
                        X_r = 3;
                    }
                    break;
                    case "DEPRECATED":
                    {
                        X_r = 5;
                    }
                    break;
                    case "ABANDONED":
                    {
                        X_r = 6;
                    }
                    break;
                    case "DEBUG":
                    {
                        X_r = 4;
                    }
                    break;
                    case "PUBLIC":
                    {
                        X_r = 7;
                    }
                    break;
                    default:
                    {
                        ((C_Compiler)THIS.Do.M_comp().Obj).Do.M_Error("Unknown variable modifier: " + X_S);
                        return ;
                    }
                }
                ((C_Var)THIS.hard_link.Obj.write).F_Modifier.set_bool(X_r, true);
                // Bits 2, 5 and 6 (TRAP, DEPRECATED, ABANDONED) need an owning type. Without one,
                // an error naming the modifier is reported, but the bit has already been set.
                if (AL4.AL4_system.ArrayContains(new byte[]{2, 5, 6}, X_r) && AL4.AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_In_type_)) {
                    ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(X_S + " " + AL4.AL4_system.Localize_str[3 + C_Var.First_localize_item_C_Var]);
                }
                switch (X_r) {
                    // TRAP expects one or two function names in parentheses, as in TRAP(Get) or
                    // TRAP(Get, Set). The names are only stored in F_Trap_fun here;
                    // M_Provide_traps binds them later.
                    case 2:
                    {
                        ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait("(");
                        X_s = ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Ident();
                        ((C_Var)THIS.hard_link.Obj.write).F_Trap_fun.Add(X_s);
                        if (((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Symbol(",")) {
                            X_s = ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Ident();
                            ((C_Var)THIS.hard_link.Obj.write).F_Trap_fun.Add(X_s);
                        }
                        ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait(")");
                    }
                    break;
                    // CLAMP is accepted only when F_Is_fixed is already true at the moment the
                    // modifier is read.
                    case 3:
                    {
                        if (!((C_Var)THIS.hard_link.Obj).F_Is_fixed) {
                            ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4.AL4_system.Localize_str[4 + C_Var.First_localize_item_C_Var]);
                        }
                    }
                    break;
                    // DEPRECATED and ABANDONED take quoted text in parentheses, such as
                    // DEPRECATED('use Size'). The position after the opening quote is saved, the
                    // parser skips to the closing quote, and the text between them is taken from
                    // the current source line into F_Deprecate. Both modifiers share that field,
                    // so the later one overwrites the earlier text.
                    case 6:
                    case 5:
                    {
                        ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait("(");
                        ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait("'");
                        X_p = ((C_Parser)THIS.Do.M_Parse().Obj).F_Pos;
                        ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Skip_to("'");
                        ((C_Var)THIS.hard_link.Obj.write).F_Deprecate = AL4.AL4_system.Substring(((C_Parser)THIS.Do.M_Parse().Obj).F_Source.get_str((int) ((C_Parser)THIS.Do.M_Parse().Obj).F_Line), (int) X_p, (int) (((C_Parser)THIS.Do.M_Parse().Obj).F_Pos - 1));
                        ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait("'");
                        ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait(")");
                        // The bit for the current modifier is set before this check, so the second
                        // of DEPRECATED and ABANDONED on one variable sees both bits and reports
                        // the conflict.
                        if (((C_Var)THIS.hard_link.Obj).F_Modifier.get_bool(6) && ((C_Var)THIS.hard_link.Obj).F_Modifier.get_bool(5)) {
                            ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4.AL4_system.Localize_str[5 + C_Var.First_localize_item_C_Var]);
                        }
                    }
                    break;
                }
            } catch (System.OutOfMemoryException X_e) {
                AL4.AL4_system.Any_exception(X_e);
                if (AL4.AL4_system.Recursion_counter > 1) throw;
            }
        }
        /// <summary>
        /// Resolves the names in F_Trap_fun into functions of the owning class and binds each one
        /// as the read, write or add trap, chosen by its parameter list. It runs only when names
        /// exist and none of the three trap links is bound yet, so once any link is bound, later
        /// calls return at once. While it works, the compiler's current class and the parser's
        /// current line point at the variable's class and declaration line, so errors are reported
        /// there. Both are restored in finally blocks, and the hard references held in locals are
        /// released at the end.
        /// </summary>
        public virtual void M_Provide_traps() {
            string X_s = "";
            AL4.Ref_obj X_tr = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj X_wr = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj X_Ad = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj X_tf = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj X_A = C_Type.NoneObj_C_Type.hard_link;
            long X_L = 0;
            AL4.Ref_obj X_F = C_Fun.NoneObj_C_Fun.hard_link;
            long X_l = 0;
            try {
                if (((C_Var)THIS.hard_link.Obj).F_Trap_fun.Count == 0) {
                    return ;
                }
                if (!AL4.AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_read_)) {
                    return ;
                }
                if (!AL4.AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_write_)) {
                    return ;
                }
                if (!AL4.AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_add_)) {
                    return ;
                }
                AL4.Ref_obj N__old = C_Type.NoneObj_C_Type.hard_link;
                AL4.AL4_object.Object_assign_hard(ref N__old, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
                try {
                    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, ((C_Var)THIS.hard_link.Obj).F_In_type_.Obj);
                    X_L = ((C_Parser)THIS.Do.M_Parse().Obj).F_Line;
                    try {
                        ((C_Parser)THIS.Do.M_Parse().Obj.write).F_Line = ((C_Var)THIS.hard_link.Obj).F_Line;
                        // The class searched is the owning type, or its F_In_class_ when that type
                        // has kind 6.
                        AL4.AL4_object.Object_assign_hard(ref X_A, ((C_Var)THIS.hard_link.Obj).F_In_type_.Obj);
                        if (((C_Type)X_A.Obj).F_Kind == 6) {
                            AL4.AL4_object.Object_assign_hard(ref X_A, ((C_Type)X_A.Obj).F_In_class_.Obj);
                        }
                        for (int N__a = ((C_Var)THIS.hard_link.Obj).F_Trap_fun.Count, N__i = 0; N__i < N__a; N__i++) {
                            X_s = ((C_Var)THIS.hard_link.Obj).F_Trap_fun.get_str(N__i);AL4.AL4_system.global_activity_counter--;if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                            AL4.Ref_obj N__old0 = C_Fun.NoneObj_C_Fun.hard_link;
                            // The compiler's current function is set to the none function only for
                            // the M_Find_fun lookup and is restored in the finally block, whatever
                            // the lookup does.
                            AL4.AL4_object.Object_assign_hard(ref N__old0, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj);
                            try {
                                AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                                AL4.AL4_object.Object_assign_hard(ref X_tf, ((C_Type)X_A.Obj).Do.M_Find_fun(X_s, false).Obj);
                                X_tf.Ref_dec_hard();
                                // A named function must carry modifier bit 19; otherwise a
                                // localized error is reported.
                                if (!((C_Fun)X_tf.Obj).F_Modifiers.get_bool(19)) {
                                    ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4.AL4_system.Localize_str[6 + C_Var.First_localize_item_C_Var]);
                                }
                            } finally {
                                AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun, N__old0.Obj);
                            }
                            AL4.Ref_obj N__old2 = C_Type.NoneObj_C_Type.hard_link;
                            AL4.AL4_object.Object_assign_hard(ref N__old2, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
                            try {
                                AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, X_A.Obj);
                                X_l = ((C_Parser)THIS.Do.M_Parse().Obj).F_Line;
                                try {
                                    ((C_Parser)THIS.Do.M_Parse().Obj.write).F_Line = ((C_Var)THIS.hard_link.Obj).F_Line;
                                    // The function's M_Class() must be X_A itself, and the
                                    // function must not carry modifier bit 3.
                                    if (!(((C_Fun)X_tf.Obj).Do.M_Class().Obj == X_A.Obj)) {
                                        ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4.AL4_system.Localize_str[7 + C_Var.First_localize_item_C_Var]);
                                    }
                                    if (((C_Fun)X_tf.Obj).F_Modifiers.get_bool(3)) {
                                        ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4.AL4_system.Localize_str[8 + C_Var.First_localize_item_C_Var]);
                                    }
                                    AL4.AL4_object.Object_assign_hard(ref X_tr, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                                    AL4.AL4_object.Object_assign_hard(ref X_wr, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                                    AL4.AL4_object.Object_assign_hard(ref X_Ad, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                                    // The parameter list selects the role, and the first matching
                                    // test wins. For an array variable, one parameter of kind 1
                                    // makes a read trap. Two parameters, the first of kind 1 and
                                    // the second of the variable's own type, make a write trap.
                                    // Two parameters of kinds 0 and 1 make an add trap. For a
                                    // plain variable, no parameters make a read trap and one
                                    // parameter of the variable's type makes a write trap.
                                    if (((C_Var)THIS.hard_link.Obj).F_Is_array && ((C_Fun)X_tf.Obj).F_Param.Count == 1 && ((C_Type)((C_Var)((C_Fun)X_tf.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind == 1) {
                                        AL4.AL4_object.Object_assign_hard(ref X_tr, X_tf.Obj);
                                    } else if (((C_Var)THIS.hard_link.Obj).F_Is_array && ((C_Fun)X_tf.Obj).F_Param.Count == 2 && ((C_Type)((C_Var)((C_Fun)X_tf.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind == 1 && ((C_Var)((C_Fun)X_tf.Obj).F_Param.get_obj(1).Obj).F_Type_.Obj == ((C_Var)THIS.hard_link.Obj).F_Type_.Obj) {
                                        AL4.AL4_object.Object_assign_hard(ref X_wr, X_tf.Obj);
                                    } else if (!((C_Var)THIS.hard_link.Obj).F_Is_array && ((C_Fun)X_tf.Obj).F_Param.Count == 0) {
                                        AL4.AL4_object.Object_assign_hard(ref X_tr, X_tf.Obj);
                                    } else if (!((C_Var)THIS.hard_link.Obj).F_Is_array && ((C_Fun)X_tf.Obj).F_Param.Count == 1 && ((C_Var)((C_Fun)X_tf.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj == ((C_Var)THIS.hard_link.Obj).F_Type_.Obj) {
                                        AL4.AL4_object.Object_assign_hard(ref X_wr, X_tf.Obj);
                                    } else if (((C_Var)THIS.hard_link.Obj).F_Is_array && ((C_Fun)X_tf.Obj).F_Param.Count == 2 && ((C_Type)((C_Var)((C_Fun)X_tf.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind == 0 && ((C_Type)((C_Var)((C_Fun)X_tf.Obj).F_Param.get_obj(1).Obj).F_Type_.Obj).F_Kind == 1) {
                                        AL4.AL4_object.Object_assign_hard(ref X_Ad, X_tf.Obj);
                                    }
                                    // A function that fits none of these shapes gets an error,
                                    // with a different message for array and plain variables.
                                    if (AL4.AL4_system.Is_none(X_tr) && AL4.AL4_system.Is_none(X_wr) && AL4.AL4_system.Is_none(X_Ad)) {
                                        if (((C_Var)THIS.hard_link.Obj).F_Is_array) {
                                            ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4.AL4_system.Localize_str[9 + C_Var.First_localize_item_C_Var]);
                                        } else {
                                            ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4.AL4_system.Localize_str[10 + C_Var.First_localize_item_C_Var]);
                                        }
                                    }
                                    // A second function in the same role, such as two read traps,
                                    // reports an error naming the variable. The variable links its
                                    // trap weakly, and in debugging mode the function's
                                    // F_Usage_count is raised by one.
                                    if (!AL4.AL4_system.Is_none(X_tr)) {
                                        if (!AL4.AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_read_)) {
                                            ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4.AL4_system.Localize_str[11 + C_Var.First_localize_item_C_Var] + " " + ((C_Var)THIS.hard_link.Obj).F_Names.get_str(0));
                                        }
                                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)THIS.hard_link.Obj.write).F_Trap_read_, X_tr.Obj);
                                        if (((C_Compiler)THIS.Do.M_comp().Obj).F_Debugging) {
                                            ((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_read_.Obj.write).F_Usage_count = ((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_read_.Obj).F_Usage_count + 1;
                                        }
                                        AL4.AL4_object.Object_assign_hard(ref X_F, X_tr.Obj);
                                    } else if (!AL4.AL4_system.Is_none(X_wr)) {
                                        if (!AL4.AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_write_)) {
                                            ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4.AL4_system.Localize_str[12 + C_Var.First_localize_item_C_Var] + " " + ((C_Var)THIS.hard_link.Obj).F_Names.get_str(0));
                                        }
                                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)THIS.hard_link.Obj.write).F_Trap_write_, X_wr.Obj);
                                        if (((C_Compiler)THIS.Do.M_comp().Obj).F_Debugging) {
                                            ((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_write_.Obj.write).F_Usage_count = ((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_write_.Obj).F_Usage_count + 1;
                                        }
                                        AL4.AL4_object.Object_assign_hard(ref X_F, X_wr.Obj);
                                    } else if (!AL4.AL4_system.Is_none(X_Ad)) {
                                        if (!AL4.AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_add_)) {
                                            ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4.AL4_system.Localize_str[13 + C_Var.First_localize_item_C_Var] + " " + ((C_Var)THIS.hard_link.Obj).F_Names.get_str(0));
                                        }
                                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)THIS.hard_link.Obj.write).F_Trap_add_, X_Ad.Obj);
                                        if (((C_Compiler)THIS.Do.M_comp().Obj).F_Debugging) {
                                            ((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_add_.Obj.write).F_Usage_count = ((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_add_.Obj).F_Usage_count + 1;
                                        }
                                        AL4.AL4_object.Object_assign_hard(ref X_F, X_Ad.Obj);
                                    }
                                    // One trap function may serve only one variable. Its
                                    // F_Trap_field must be none or this variable, and it is then
                                    // set to this variable with a hard reference.
                                    if (!(((C_Fun)X_F.Obj).F_Trap_field.Obj == THIS.hard_link.Obj) && !AL4.AL4_system.Is_none(((C_Fun)X_F.Obj).F_Trap_field)) {
                                        ((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4.AL4_system.Localize_str[14 + C_Var.First_localize_item_C_Var]);
                                    }
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Fun)X_F.Obj.write).F_Trap_field, THIS.hard_link.Obj);
                                } finally {
                                    ((C_Parser)THIS.Do.M_Parse().Obj.write).F_Line = X_l;
                                }
                            } finally {
                                AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, N__old2.Obj);
                            }
                        }
                    } finally {
                        ((C_Parser)THIS.Do.M_Parse().Obj.write).F_Line = X_L;
                    }
                } finally {
                    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, N__old.Obj);
                }
            } finally {
                X_tr.Ref_dec_hard();
                X_wr.Ref_dec_hard();
                X_Ad.Ref_dec_hard();
                X_tf.Ref_dec_hard();
                X_A.Ref_dec_hard();
                X_F.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Tears the variable down. It clears its lists and weakly resets every link field to the
        /// matching none object, then calls the base DESTRUCT last.
        /// </summary>
        public override void DESTRUCT() {
            try {
            } finally {
                THIS.F_Names.Clear();
                THIS.F_Names_low.Clear();
                AL4.AL4_object.Object_assign_weak(ref THIS.F_In_type_, C_Type.NoneObj_C_Type);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_In_fun_, C_Fun.NoneObj_C_Fun);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_In_local_, C_Local.NoneObj_C_Local);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_For_, C_For.NoneObj_C_For);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Setter_method_, C_Fun.NoneObj_C_Fun);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Redirect_, C_Var.NoneObj_C_Var);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_First_st_, C_Statement.NoneObj_C_Statement);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Replace_to_, C_Var.NoneObj_C_Var);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Corresponding_, C_Var.NoneObj_C_Var);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Trap_read_, C_Fun.NoneObj_C_Fun);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Trap_write_, C_Fun.NoneObj_C_Fun);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Trap_add_, C_Fun.NoneObj_C_Fun);
                THIS.F_Trap_fun.Clear();
                THIS.F_Indexing_.Clear();
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Type_, C_Type.NoneObj_C_Type);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Size_type_, C_Type.NoneObj_C_Type);
                THIS.F_Passed_to_other_.Clear();
                THIS.F_Passed_as_param.Clear();
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Initial_, C_Expr.NoneObj_C_Expr);
                THIS.F_Items_.Clear();
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Function_param_, C_Fun.NoneObj_C_Fun);
                base.DESTRUCT();
            }
        }
    }
}
