/*
 * Compiles the table-related parts of the language: it parses a table's specification clauses,
 * maps declared field names to the column names actually used, turns SQL-style conditions and
 * operands into C_Expr trees of string fragments and typed values, and builds assignment
 * statements that copy one database row into an object. Parsing methods read from the table's
 * F_parser (or a parser passed in) and register every expression they create in the current
 * function's F_All_expr list before returning a tree. M_recognize_sql_condition and
 * M_recognize_condition_simple call each other for nested brackets and NOT(...), and
 * Recursion_counter bounds how deep that can go. M_recognize_operand_sql reports the kind of each
 * operand through the shared field F_last_operand_type, which callers copy before reading the next
 * operand. F_joins and F_tables_ supply table aliases; they are saved and restored around an IN
 * (SELECT ...) subquery.
 */
namespace AL4_project {
    using System;
    using AL4;

    /// <summary>
    /// Holds the compile-time behaviour of one C_Table; every method reaches the table through
    /// THIS, reads its fields via ((C_Table)THIS.hard_link.Obj) and changes them only through the
    /// .write accessor of that object.
    /// </summary>
    public class Methods_C_Table : AL4.Methods_AL4_object {
        /// <summary>
        /// Kind codes compared with C_Type.F_Kind; the same byte values also index
        /// C_Type.Names_E_kind_type when error texts name a kind.
        /// </summary>
        private const byte Kind_bool = 0;
        private const byte Kind_int = 1;
        private const byte Kind_real = 2;
        private const byte Kind_str = 3;
        private const byte Kind_byte = 4;
        private const byte Kind_structure = 5;
        private const byte Kind_class = 6;
        /// <summary>
        /// Operation codes stored into C_Expr.F_Operation when this class builds expressions by
        /// hand: row_begin groups items, fun calls a function, clone copies an object, var and elem
        /// reference a variable or member, create_initial makes a fresh object and const_val holds
        /// a constant.
        /// </summary>
        private const byte Operation_row_begin = 1;
        private const byte Operation_fun = 2;
        private const byte Operation_clone = 4;
        private const byte Operation_var = 5;
        private const byte Operation_elem = 7;
        private const byte Operation_create_initial = 8;
        private const byte Operation_const_val = 11;
        /// <summary>
        /// Sign value given to every Operation_row_begin group built here.
        /// </summary>
        private const byte Sign_none = 21;
        /// <summary>
        /// Codes for C_Assign.F_Work: a plain assignment and an assignment of a whole array.
        /// </summary>
        private const byte Work_assign = 0;
        private const byte Work_array_assign = 1;

        /// <summary>
        /// Falls back to C_Table.NoneObj_C_Table when no table is bound, so the methods below read
        /// a placeholder table instead of failing on a null reference.
        /// </summary>
        public C_Table THIS {
            get {
                if (This_obj == null) {
                    return C_Table.NoneObj_C_Table;
                }
                return (C_Table)This_obj;
            }
        }
        /// <summary>
        /// Binds the methods object to the table it will act on; all later calls read that table
        /// through THIS.
        /// </summary>
        public Methods_C_Table(C_Table obj_this) {
            this.This_obj = obj_this;
        }
        /// <summary>
        /// Leaves This_obj unset, so THIS yields the placeholder table until a table is assigned.
        /// </summary>
        public Methods_C_Table() {
        }
        /// <summary>
        /// Returns the table's full name, computed once from F_Names by
        /// C_Text_parser.M_Whole_name_of and cached in F_whole_name.
        /// </summary>
        public virtual string M_Whole_name() {
            string RetCall__ = "";
            // A non-empty cached name is returned at once; an empty one is recomputed and stored,
            // so a name that computes to "" is rebuilt on every call.
            if (!("".Equals(((C_Table)THIS.hard_link.Obj).F_whole_name))) {
                RetCall__ = ((C_Table)THIS.hard_link.Obj).F_whole_name;
                return (RetCall__);
            }
            ((C_Table)THIS.hard_link.Obj.write).F_whole_name = @C_Text_parser.M_Whole_name_of((((C_Table)THIS.hard_link.Obj).F_Names));
            RetCall__ = ((C_Table)THIS.hard_link.Obj).F_whole_name;
            return (RetCall__);
        }
        /// <summary>
        /// Parses one specification clause whose keyword comes next in the source: NAME 'text',
        /// COUNTER(f, ...), NOTNULL(f, ...) or NAMES(f = 'text', ...). Each field name is looked up
        /// in the table's base type, and the results go into F_Name_actual, F_Counter, F_Not_null,
        /// or the paired lists F_Renamed and F_Actual.
        /// </summary>
        public virtual void M_Handle_specification(AL4.Ref_obj X_Parse) {
            Int64 i_ = 0;
            Ref_obj fld_ = C_Var.NoneObj_C_Var.hard_link;
            try {
                int case1_cond__ = -1;
                // The keyword is matched exactly in upper case; any other identifier leaves
                // case1_cond__ at -1, no branch runs and the method returns having consumed only
                // the identifier.
                switch (((C_Parser)X_Parse.Obj).Do.M_Ident()) {
                    case "NAME":
                        case1_cond__ = 0;
                        break;
                    case "COUNTER":
                        case1_cond__ = 1;
                        break;
                    case "NOTNULL":
                        case1_cond__ = 2;
                        break;
                    case "NAMES":
                        case1_cond__ = 3;
                        break;
                }
                // Each list clause first checks that its list is still empty, so a second clause
                // of the same kind on one table is reported.
                switch (case1_cond__) {
                    case 0: {
                            // NAME is taken without complaint only while F_Name_actual still
                            // equals the table's first declared name; any other value gives an
                            // error before the new string is stored, so a second NAME clause is
                            // caught.
                            if (!((((C_Table)THIS.hard_link.Obj).F_Names.get_str(0)).Equals(((C_Table)THIS.hard_link.Obj).F_Name_actual))) {
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[1 + C_Table.First_localize_item_C_Table]);
                            }
                            ((C_Table)THIS.hard_link.Obj.write).F_Name_actual = ((C_Parser)X_Parse.Obj).Do.M_String_const(true);
                            break;
                        }
                    case 1: {
                            // A non-empty F_Counter means COUNTER has already been given for this
                            // table.
                            if ((((C_Table)THIS.hard_link.Obj).F_Counter.Count) > 0) {
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[2 + C_Table.First_localize_item_C_Table]);
                            }
                            ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                            // The loop index is not used in the body; the range from the current
                            // parser position to M_Last()+1 only caps the iterations, and the real
                            // exit is the missing comma at the end of the list.
                            Int64 bf_from_1__;
                            bf_from_1__ = ((C_Parser)X_Parse.Obj).F_Pos;
                            Int64 bf_to_1__;
                            bf_to_1__ = ((C_Parser)X_Parse.Obj).Do.M_Last();
                            bf_to_1__ += 1;
                            for (i_ = bf_from_1__; i_ < bf_to_1__; i_++) {
                                // Each iteration decrements the shared global_activity_counter and
                                // calls check_long_operation when it drops below zero; the same
                                // pattern runs in every loop of this class.
                                if ((--AL4.AL4_system.global_activity_counter) < 0) {
                                    AL4.AL4_system.check_long_operation();
                                }
                                // M_Find_field resolves the identifier against the table's base
                                // type, and the resulting C_Var is held in fld_ until the next
                                // iteration or the finally block.
                                AL4.AL4_object.Object_assign_hard(ref fld_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Find_field(((C_Parser)X_Parse.Obj).Do.M_Ident()).Obj);
                                fld_.Ref_dec_hard();
                                // Listing the same field twice in COUNTER is reported, and the
                                // message quotes the field's full name.
                                if ((((C_Table)THIS.hard_link.Obj).F_Counter.IndexOf(fld_)) >= 0) {
                                    ((C_Parser)X_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[3 + C_Table.First_localize_item_C_Table] + " " + (((C_Var)fld_.Obj).Do.M_Whole_name()) + " " + AL4.AL4_system.Localize_str[4 + C_Table.First_localize_item_C_Table]));
                                }
                                // A field may not be both a counter and NOTNULL; this check and
                                // the matching one in the NOTNULL branch apply the rule in either
                                // clause order.
                                if ((((C_Table)THIS.hard_link.Obj).F_Not_null.IndexOf(fld_)) >= 0) {
                                    ((C_Parser)X_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[5 + C_Table.First_localize_item_C_Table] + ": " + (((C_Var)fld_.Obj).F_Names.get_str(0))));
                                }
                                // A counter field must be of kind real or have a type whose whole
                                // name is "{id|entity}"; for example an int or str field here is
                                // reported.
                                if ((((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).F_Kind != Kind_real) && !("{id|entity}".Equals(((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).Do.M_Whole_name()))) {
                                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[6 + C_Table.First_localize_item_C_Table]);
                                }
                                ((C_Table)THIS.hard_link.Obj.write).F_Counter.Add(fld_);
                                // A comma means another field follows; anything else ends the list
                                // and the closing bracket is then required.
                                if (!(((C_Parser)X_Parse.Obj).Do.M_Symbol(","))) {
                                    break;
                                }
                            }
                            ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                            break;
                        }
                    case 2: {
                            // NOTNULL mirrors COUNTER: it may appear once, rejects repeats, and
                            // rejects fields already in F_Counter, but it puts no rule on the
                            // field's type.
                            if ((((C_Table)THIS.hard_link.Obj).F_Not_null.Count) > 0) {
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[7 + C_Table.First_localize_item_C_Table]);
                            }
                            ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                            Int64 bf_from_2__;
                            bf_from_2__ = ((C_Parser)X_Parse.Obj).F_Pos;
                            Int64 bf_to_2__;
                            bf_to_2__ = ((C_Parser)X_Parse.Obj).Do.M_Last();
                            bf_to_2__ += 1;
                            for (i_ = bf_from_2__; i_ < bf_to_2__; i_++) {
                                if ((--AL4.AL4_system.global_activity_counter) < 0) {
                                    AL4.AL4_system.check_long_operation();
                                }
                                AL4.AL4_object.Object_assign_hard(ref fld_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Find_field(((C_Parser)X_Parse.Obj).Do.M_Ident()).Obj);
                                fld_.Ref_dec_hard();
                                // Duplicate within NOTNULL itself.
                                if ((((C_Table)THIS.hard_link.Obj).F_Not_null.IndexOf(fld_)) >= 0) {
                                    ((C_Parser)X_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[8 + C_Table.First_localize_item_C_Table] + " " + (((C_Var)fld_.Obj).Do.M_Whole_name()) + " " + AL4.AL4_system.Localize_str[9 + C_Table.First_localize_item_C_Table]));
                                }
                                // The cross-check against F_Counter, so a field declared as
                                // counter first cannot later be listed here.
                                if ((((C_Table)THIS.hard_link.Obj).F_Counter.IndexOf(fld_)) >= 0) {
                                    ((C_Parser)X_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[10 + C_Table.First_localize_item_C_Table] + ": " + (((C_Var)fld_.Obj).F_Names.get_str(0))));
                                }
                                ((C_Table)THIS.hard_link.Obj.write).F_Not_null.Add(fld_);
                                if (!(((C_Parser)X_Parse.Obj).Do.M_Symbol(","))) {
                                    break;
                                }
                            }
                            ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                            break;
                        }
                    case 3: {
                            // NAMES maps fields to actual column names: each entry is a field
                            // identifier, "=" and a string constant.
                            if ((((C_Table)THIS.hard_link.Obj).F_Renamed.Count) > 0) {
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[11 + C_Table.First_localize_item_C_Table]);
                            }
                            ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                            Int64 bf_from_3__;
                            bf_from_3__ = ((C_Parser)X_Parse.Obj).F_Pos;
                            Int64 bf_to_3__;
                            bf_to_3__ = ((C_Parser)X_Parse.Obj).Do.M_Last();
                            bf_to_3__ += 1;
                            for (i_ = bf_from_3__; i_ < bf_to_3__; i_++) {
                                if ((--AL4.AL4_system.global_activity_counter) < 0) {
                                    AL4.AL4_system.check_long_operation();
                                }
                                AL4.AL4_object.Object_assign_hard(ref fld_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Find_field(((C_Parser)X_Parse.Obj).Do.M_Ident()).Obj);
                                fld_.Ref_dec_hard();
                                // Renaming one field twice in a single NAMES clause is reported.
                                if ((((C_Table)THIS.hard_link.Obj).F_Renamed.IndexOf(fld_)) >= 0) {
                                    ((C_Parser)X_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[12 + C_Table.First_localize_item_C_Table] + " " + (((C_Var)fld_.Obj).Do.M_Whole_name()) + " " + AL4.AL4_system.Localize_str[13 + C_Table.First_localize_item_C_Table]));
                                }
                                ((C_Table)THIS.hard_link.Obj.write).F_Renamed.Add(fld_);
                                ((C_Parser)X_Parse.Obj).Do.M_Wait("=");
                                ((C_Table)THIS.hard_link.Obj.write).F_Actual.Add(((C_Parser)X_Parse.Obj).Do.M_String_const(true));
                                // Each entry appends one field to F_Renamed and one string to
                                // F_Actual, so the two lists stay index-aligned;
                                // M_Actual_field_name and M_find_name_in_table rely on index i of
                                // F_Renamed pairing with index i of F_Actual.
                                if (!(((C_Parser)X_Parse.Obj).Do.M_Symbol(","))) {
                                    break;
                                }
                            }
                            ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                            break;
                        }
                }
            } catch (System.OutOfMemoryException e) {
                // On OutOfMemoryException the error goes to Any_exception; inside nested calls
                // (Recursion_counter above 1) it is rethrown, otherwise the method returns and the
                // clause stays only partly applied.
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return;
            } finally {
                // Runs on every exit path so the hard link held in fld_ is dropped even after an
                // error.
                fld_.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Maps a name written in source to the column name that should appear in generated SQL,
        /// trying every name of every field of the base type without regard to case, then applying
        /// any NAMES renaming.
        /// </summary>
        public virtual string M_Actual_field_name(string X_Name, AL4.Ref_obj X_Parse) {
            string RetCall__ = "";
            Ref_obj fld_ = C_Var.NoneObj_C_Var.hard_link;
            string ren_name_ = "";
            Ref_obj rnm_ = C_Var.NoneObj_C_Var.hard_link;
            try {
                Int32 bf_to_4__;
                // The loop runs over the base type's fields; it stops at the first field that has
                // a matching name.
                bf_to_4__ = ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.Count;
                for (Int32 x_f_ = 0; x_f_ < bf_to_4__; x_f_++) {
                    AL4.AL4_object.Object_assign_hard(ref fld_, (((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.get_obj(x_f_)).Obj);
                    if ((--AL4.AL4_system.global_activity_counter) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    Int32 bf_to_5__;
                    bf_to_5__ = ((C_Var)fld_.Obj).F_Names.Count;
                    for (Int32 x_n_ = 0; x_n_ < bf_to_5__; x_n_++) {
                        ren_name_ = ((C_Var)fld_.Obj).F_Names.get_str(x_n_);
                        if ((--AL4.AL4_system.global_activity_counter) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        // Comparison is on M_Upper of both sides, so "amount" matches a field
                        // declared as "Amount"; RetCall__ keeps the field's own spelling.
                        if (@C_String_functions.M_Upper(X_Name).Equals(@C_String_functions.M_Upper(ren_name_))) {
                            RetCall__ = ren_name_;
                            break;
                        }
                    }
                    // Only a field that matched goes on to the rename check; a non-matching field
                    // leaves RetCall__ empty and the outer loop moves to the next field.
                    if (!("".Equals(RetCall__))) {
                        Int32 bf_to_6__;
                        bf_to_6__ = ((C_Table)THIS.hard_link.Obj).F_Renamed.Count;
                        // F_Renamed entries are compared by name, not by object, against the
                        // matched spelling, also ignoring case.
                        for (Int32 rn0_ = 0; rn0_ < bf_to_6__; rn0_++) {
                            AL4.AL4_object.Object_assign_hard(ref rnm_, (((C_Table)THIS.hard_link.Obj).F_Renamed.get_obj(rn0_)).Obj);
                            if ((--AL4.AL4_system.global_activity_counter) < 0) {
                                AL4.AL4_system.check_long_operation();
                            }
                            Int32 bf_to_7__;
                            bf_to_7__ = ((C_Var)rnm_.Obj).F_Names.Count;
                            for (Int32 rn1_ = 0; rn1_ < bf_to_7__; rn1_++) {
                                ren_name_ = ((C_Var)rnm_.Obj).F_Names.get_str(rn1_);
                                if ((--AL4.AL4_system.global_activity_counter) < 0) {
                                    AL4.AL4_system.check_long_operation();
                                }
                                // Example: field names {"Amount", "Sum"}, X_Name "sum": RetCall__
                                // becomes "Sum"; if F_Renamed[2] has the name "Sum" and
                                // F_Actual[2] is "TOTAL_SUM", the result is "TOTAL_SUM".
                                if (@C_String_functions.M_Upper(RetCall__).Equals(@C_String_functions.M_Upper(ren_name_))) {
                                    RetCall__ = ((C_Table)THIS.hard_link.Obj).F_Actual.get_str(rn0_);
                                    return (RetCall__);
                                }
                            }
                        }
                        // With a match but no rename, the caller's own spelling X_Name is
                        // returned, not the field's, so "sum" stays "sum".
                        if (!("".Equals(RetCall__))) {
                            RetCall__ = X_Name;
                            return (RetCall__);
                        }
                    }
                }
                ((C_Parser)X_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[14 + C_Table.First_localize_item_C_Table] + " " + (THIS.Do.M_Whole_name()) + " " + AL4.AL4_system.Localize_str[15 + C_Table.First_localize_item_C_Table] + " " + X_Name));
                // When no field matches, an error naming the table and the unknown name is
                // reported and the result is the empty string.
                RetCall__ = "";
            } finally {
                fld_.Ref_dec_hard();
                rnm_.Ref_dec_hard();
            }
            return (RetCall__);
        }
        /// <summary>
        /// Parses the value assigned to table variable X_R and returns an expression that yields
        /// its SQL text. The parse depends on X_R's type kind, and the result is converted with
        /// M_value_to_sql_string unless X_R is an array.
        /// </summary>
        public virtual AL4.Ref_obj M_direct_right_value(AL4.Ref_obj X_R, AL4.Ref_obj X_Parse, AL4.Ref_obj X_Idb) {
            AL4.Ref_obj RetCall__ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj fun_ = C_Fun.NoneObj_C_Fun.hard_link;
            Int64 bf_begin_pos_ = 0;
            Ref_obj ex_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj expr_type_ = C_Type.NoneObj_C_Type.hard_link;
            string recogn_ = "";
            try {
                // fun_ is the function being compiled; every expression parsed here is added to
                // its F_All_expr.
                AL4.AL4_object.Object_assign_hard(ref fun_, ((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
                // Start of the value in the source, kept so type errors found after parsing can
                // point back to where the value began.
                bf_begin_pos_ = ((C_Parser)X_Parse.Obj).F_Pos;
                // For a class-typed target the expression is parsed without a required kind and
                // then checked by type object identity.
                if (((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind == Kind_class) {
                    AL4.AL4_object.Object_assign_hard(ref ex_, C_Expr.M_Recognize(X_Parse).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(ex_);
                    ex_.Ref_dec_hard();
                    AL4.AL4_object.Object_assign_hard(ref expr_type_, ((C_Expr)ex_.Obj).Do.M_Type_expr().Obj);
                    expr_type_.Ref_dec_hard();
                    // A class expression of a different type object is rejected only when the
                    // target is a date/time class (names include "{date_time}") or the
                    // "{id|entity}" type; other class targets accept any class here.
                    if (((C_Type)expr_type_.Obj).F_Kind == Kind_class && !(object.ReferenceEquals(((C_Var)X_R.Obj).F_Type_.Obj, expr_type_.Obj))) {
                        if ((((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Names.IndexOf("{date_time}")) >= 0) {
                            // F_Pos is moved back to the value's start so M_Err and M_Next20
                            // report from there, and the finally block restores the position the
                            // parse reached, so the parse carries on after the value either way.
                            Int64 bf_save_pos_ = ((C_Parser)X_Parse.Obj).F_Pos;
                            try {
                                ((C_Parser)X_Parse.Obj.write).F_Pos = bf_begin_pos_;
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[59 + C_Table.First_localize_item_C_Table] + " " + (((C_Type)expr_type_.Obj).Do.M_Whole_name()) + " " + AL4.AL4_system.Localize_str[60 + C_Table.First_localize_item_C_Table] + ": " + (((C_Parser)X_Parse.Obj).Do.M_Next20()));
                            } finally {
                                ((C_Parser)X_Parse.Obj.write).F_Pos = bf_save_pos_;
                            }
                        } else if ("{id|entity}".Equals(((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).Do.M_Whole_name())) {
                            Int64 bf_save_pos_ = ((C_Parser)X_Parse.Obj).F_Pos;
                            try {
                                ((C_Parser)X_Parse.Obj.write).F_Pos = bf_begin_pos_;
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[61 + C_Table.First_localize_item_C_Table] + " " + (((C_Type)expr_type_.Obj).Do.M_Whole_name()) + " " + AL4.AL4_system.Localize_str[62 + C_Table.First_localize_item_C_Table] + ": " + (((C_Parser)X_Parse.Obj).Do.M_Next20()));
                            } finally {
                                ((C_Parser)X_Parse.Obj.write).F_Pos = bf_save_pos_;
                            }
                        }
                    }
                } else if (((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind == Kind_real) {
                    // A real target accepts either an int or a real expression, so the untyped
                    // parse is followed by a kind check instead of a typed parse.
                    AL4.AL4_object.Object_assign_hard(ref ex_, C_Expr.M_Recognize(X_Parse).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(ex_);
                    ex_.Ref_dec_hard();
                    // Example: "price = 'abc'" for a real price gives a str expression, which is
                    // not in {Kind_int, Kind_real}, so an error quoting the str type is reported
                    // at the value's start.
                    if (!(AL4.AL4_system.ArrayContains(new byte[] { Kind_int, Kind_real }, ((C_Type)((C_Expr)ex_.Obj).Do.M_Type_expr().Obj).F_Kind))) {
                        Int64 bf_save_pos_ = ((C_Parser)X_Parse.Obj).F_Pos;
                        try {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = bf_begin_pos_;
                            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[63 + C_Table.First_localize_item_C_Table] + " " + (((C_Type)((C_Expr)ex_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name()) + " " + AL4.AL4_system.Localize_str[64 + C_Table.First_localize_item_C_Table] + ": " + (((C_Parser)X_Parse.Obj).Do.M_Next20()));
                        } finally {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = bf_save_pos_;
                        }
                    }
                } else if (((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind == Kind_bool) {
                    // Bool and int targets ask M_Recognize_typed for exactly that kind.
                    AL4.AL4_object.Object_assign_hard(ref ex_, C_Expr.M_Recognize_typed(X_Parse, Kind_bool).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(ex_);
                    ex_.Ref_dec_hard();
                } else if (((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind == Kind_int) {
                    AL4.AL4_object.Object_assign_hard(ref ex_, C_Expr.M_Recognize_typed(X_Parse, Kind_int).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(ex_);
                    ex_.Ref_dec_hard();
                } else {
                    // Every other kind (str, byte, structure) is parsed as X_R's own kind.
                    AL4.AL4_object.Object_assign_hard(ref ex_, C_Expr.M_Recognize_typed(X_Parse, ((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(ex_);
                    ex_.Ref_dec_hard();
                }
                // Array-valued expressions are rejected for every target before the array case
                // below.
                C_Table.M_arrays_are_not_allowed(ex_, X_Parse);
                // An array target returns the parsed expression as it is: no kind comparison and
                // no SQL conversion.
                if ((((C_Var)X_R.Obj).F_Is_array)) {
                    AL4.AL4_object.Object_assign_hard(ref RetCall__, ex_.Obj);
                    return (RetCall__);
                }
                // A kind mismatch is reported unless the target is real and the value is int, the
                // one widening accepted.
                if ((((C_Type)((C_Expr)ex_.Obj).Do.M_Type_expr().Obj).F_Kind) != (((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind)) {
                    // Example: target str, value int gives an error whose text ends with " but " +
                    // the target type name + " = {" + the value type name + "}".
                    if (((((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind) != Kind_real) || ((((C_Type)((C_Expr)ex_.Obj).Do.M_Type_expr().Obj).F_Kind) != Kind_int)) {
                        recogn_ = " but " + (((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).Do.M_Whole_name());
                        recogn_ = recogn_ + " = {" + (((C_Type)((C_Expr)ex_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name()) + "}";
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[65 + C_Table.First_localize_item_C_Table] + recogn_);
                    }
                }
                // The conversion is told the value may be null unless the table has F_is_not_null
                // set; X_Idb selects the database class used for the conversion.
                AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Table.M_value_to_sql_string(((C_Var)X_R.Obj).F_Type_, ex_, X_Idb, X_Parse, !(((C_Table)THIS.hard_link.Obj).F_is_not_null)).Obj);
                RetCall__.Ref_dec_hard();
                // The conversion call is checked against the target type before the finished
                // expression is returned.
                C_Table.M_check_conversion_fun(RetCall__, ((C_Var)X_R.Obj).F_Type_, X_Parse);
                return (RetCall__);
            } catch (System.OutOfMemoryException e) {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return (C_Expr.NoneObj_C_Expr.hard_link);
            } finally {
                fun_.Ref_dec_hard();
                ex_.Ref_dec_hard();
                expr_type_.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses a list of simple conditions joined by AND/&amp;&amp; or OR/||, with optional "--"
        /// comments, into one Operation_row_begin group whose items are emitted in order. It calls
        /// M_recognize_condition_simple, which can call back here for brackets and NOT(...).
        /// </summary>
        public virtual AL4.Ref_obj M_recognize_sql_condition() {
            // The depth check comes before the increment and before the try, so a rejected call
            // never reaches the finally that decrements Recursion_counter, and the count stays
            // balanced.
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            AL4.Ref_obj RetCall__ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj fun_ = C_Fun.NoneObj_C_Fun.hard_link;
            Int64 i_ = 0;
            string str_comment_ = "";
            Ref_obj comment_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj cond_ = C_Expr.NoneObj_C_Expr.hard_link;
            string logic_op_i_ = "";
            Ref_obj op_i_ = C_Expr.NoneObj_C_Expr.hard_link;
            try {
                AL4.AL4_object.Object_assign_hard(ref fun_, ((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_fun.Obj);
                // The result is a plain group: its F_Items_ are condition pieces and connective
                // strings in source order.
                AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Expr.New().Obj);
                ((C_Expr)RetCall__.Obj.write).F_Operation = Operation_row_begin;
                ((C_Expr)RetCall__.Obj.write).F_Sign = Sign_none;
                Int64 bf_from_4__;
                bf_from_4__ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
                Int64 bf_to_8__;
                bf_to_8__ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Last();
                bf_to_8__ += 1;
                // The loop runs while conditions keep being joined by a connective, and the parser
                // range caps the number of iterations.
                for (i_ = bf_from_4__; i_ < bf_to_8__; i_++) {
                    if ((--AL4.AL4_system.global_activity_counter) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    // comment_ is reset each round so a comment from the previous round is not
                    // held over.
                    AL4.AL4_object.Object_assign_hard(ref comment_, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                    // A comma that ends a line is treated as a line break inside the condition,
                    // and M_Fin is called on the parser.
                    if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",")) && (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line())) {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
                    }
                    // A "--" comment must be followed by a quoted part: the text up to the first
                    // quote, then the quoted text, and both are kept in the output.
                    if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("--"))) {
                        // Example: if M_Skip_to returns " note " and the quoted text is "abc", the
                        // constant becomes "\r\n-- note 'abc'\r\n", so the comment sits on its own
                        // lines in the generated SQL.
                        str_comment_ = "\r\n--" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("'");
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("'");
                        str_comment_ = str_comment_ + "'" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("'") + "'" + "\r\n";
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("'");
                        if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line())) {
                            ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
                        }
                        AL4.AL4_object.Object_assign_hard(ref comment_, C_Expr.New().Obj);
                        ((C_Expr)comment_.Obj.write).F_Operation = Operation_const_val;
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)comment_.Obj.write).F_Var_arg, C_Var.New().Obj);
                        ((C_Var)((C_Expr)comment_.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                        ((C_Var)((C_Expr)comment_.Obj).F_Var_arg.Obj.write).F_Str_c = str_comment_;
                        ((C_Var)((C_Expr)comment_.Obj).F_Var_arg.Obj.write).F_Line = 0;
                        // The type link is weak: the constant refers to the compiler's shared
                        // string type but does not hold it.
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)comment_.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                        ((C_Var)((C_Expr)comment_.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                        ((C_Fun)fun_.Obj).F_All_expr.Add(comment_);
                        ((C_Expr)RetCall__.Obj.write).F_Items_.Add(comment_);
                    } else {
                        // A condition may itself be followed by a line-ending comma and a "--"
                        // comment before its connective.
                        AL4.AL4_object.Object_assign_hard(ref cond_, THIS.Do.M_recognize_condition_simple().Obj);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(cond_);
                        cond_.Ref_dec_hard();
                        ((C_Expr)RetCall__.Obj.write).F_Items_.Add(cond_);
                        if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",")) && (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line())) {
                            ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
                        }
                        if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("--"))) {
                            str_comment_ = "\r\n--" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("'");
                            ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("'");
                            str_comment_ = str_comment_ + "'" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("'") + "'" + "\r\n";
                            ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("'");
                            if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line())) {
                                ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
                            }
                            AL4.AL4_object.Object_assign_hard(ref comment_, C_Expr.New().Obj);
                            ((C_Expr)comment_.Obj.write).F_Operation = Operation_const_val;
                            AL4.AL4_object.Object_assign_hard(ref ((C_Expr)comment_.Obj.write).F_Var_arg, C_Var.New().Obj);
                            ((C_Var)((C_Expr)comment_.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                            ((C_Var)((C_Expr)comment_.Obj).F_Var_arg.Obj.write).F_Str_c = str_comment_;
                            ((C_Var)((C_Expr)comment_.Obj).F_Var_arg.Obj.write).F_Line = 0;
                            AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)comment_.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                            ((C_Var)((C_Expr)comment_.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                            ((C_Fun)fun_.Obj).F_All_expr.Add(comment_);
                            ((C_Expr)RetCall__.Obj.write).F_Items_.Add(comment_);
                        }
                        // Both the SQL words and the C-style operators are accepted; each is
                        // emitted as a line break and " AND " or " OR ".
                        if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("AND")) || (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("&&"))) {
                            logic_op_i_ = "\r\n AND ";
                        } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("OR")) || (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("||"))) {
                            logic_op_i_ = "\r\n OR ";
                        } else {
                            // A condition with no connective after it ends the list, and this is
                            // where a normal parse returns.
                            return (RetCall__);
                        }
                        // Connective text is added as a string expression, also registered with
                        // the function.
                        AL4.AL4_object.Object_assign_hard(ref op_i_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, logic_op_i_).Obj);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(op_i_);
                        op_i_.Ref_dec_hard();
                        ((C_Expr)RetCall__.Obj.write).F_Items_.Add(op_i_);
                    }
                }
                // Reached only if the loop bound runs out while connectives keep following.
                return (RetCall__);
            } catch (System.OutOfMemoryException e) {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return (C_Expr.NoneObj_C_Expr.hard_link);
            } catch (AL4.TooDeepRecursionException e) {
                // Too-deep recursion is handled like out-of-memory: it is rethrown while nested,
                // and the outermost level returns the placeholder expression.
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return (C_Expr.NoneObj_C_Expr.hard_link);
            } finally {
                // Balances the increment made at entry, whichever way the method leaves.
                AL4.AL4_system.Recursion_counter--;
                fun_.Ref_dec_hard();
                comment_.Ref_dec_hard();
                cond_.Ref_dec_hard();
                op_i_.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses one condition: SQL(expr), a bracketed condition, NOT(...), [NOT] EXISTS(SELECT
        /// ...), or operand, operator, operand(s). It returns a group of string and value pieces
        /// that make up the SQL text. Operand kinds come from F_last_operand_type after each
        /// M_recognize_operand_sql call.
        /// </summary>
        public virtual AL4.Ref_obj M_recognize_condition_simple() {
            Ref_obj RetCall__ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj fun_ = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj db_class_ = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj op_open_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj op_close_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj cond_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj operand_src_ = C_Expr.NoneObj_C_Expr.hard_link;
            string logic_op_ = "";
            bool not_used_ = false;
            bool exists_used_ = false;
            Ref_obj open_br_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj exists_expr_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj close_br_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj operand1_ = C_Expr.NoneObj_C_Expr.hard_link;
            Byte last_type_ = 0;
            string arithmetic_op_ = "";
            Ref_obj op_i_ = C_Expr.NoneObj_C_Expr.hard_link;
            bool brackets_used_ = false;
            Int64 x_j_ = 0;
            // Scratch arrays used only by the IN (SELECT ...) branch to save F_joins and
            // F_tables_; they are cleared in the finally block.
            DynAObjHard join_save_ = new DynAObjHard(C_Table.St_join.NoneObj_St_join.hard_link);
            Ref_obj table_save_ = C_Table.NoneObj_C_Table.hard_link;
            DynAObjHard table_save1_ = new DynAObjHard(C_Table.NoneObj_C_Table.hard_link);
            Ref_obj select_op_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj separator_ = C_Expr.NoneObj_C_Expr.hard_link;
            Int64 i_ = 0;
            Int64 bf_pos_op_ = 0;
            Ref_obj operand2_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj operand3_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj op_and_ = C_Expr.NoneObj_C_Expr.hard_link;
            try {
                AL4.AL4_object.Object_assign_hard(ref fun_, ((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_fun.Obj);
                // SQL(expr) inserts an expression's value as raw SQL in brackets; the current
                // class must be able to find a "{DB}" type, which is used to convert non-string
                // values.
                if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("SQL"))) {
                    AL4.AL4_object.Object_assign_hard(ref db_class_, ((C_Type)((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
                    db_class_.Ref_dec_hard();
                    if ((AL4.AL4_system.Is_none(db_class_))) {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err("{DB} class was not found");
                    }
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
                    AL4.AL4_object.Object_assign_hard(ref op_open_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, "(").Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(op_open_);
                    op_open_.Ref_dec_hard();
                    AL4.AL4_object.Object_assign_hard(ref op_close_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(op_close_);
                    op_close_.Ref_dec_hard();
                    AL4.AL4_object.Object_assign_hard(ref cond_, C_Expr.M_Recognize(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(cond_);
                    cond_.Ref_dec_hard();
                    // The embedded expression must be a single value, not an array.
                    if ((((C_Expr)cond_.Obj).Do.M_Is_array())) {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[66 + C_Table.First_localize_item_C_Table]);
                    }
                    // A non-string value is turned into its SQL text with M_value_to_sql_string,
                    // not nullable, and the converted expression replaces cond_ while operand_src_
                    // keeps the original.
                    if (((C_Type)((C_Expr)cond_.Obj).Do.M_Type_expr().Obj).F_Kind != Kind_str) {
                        AL4.AL4_object.Object_assign_hard(ref operand_src_, cond_.Obj);
                        AL4.AL4_object.Object_assign_hard(ref cond_, C_Table.M_value_to_sql_string(((C_Expr)cond_.Obj).Do.M_Type_expr(), operand_src_, db_class_, ((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(cond_);
                        cond_.Ref_dec_hard();
                    }
                    // Items are "(", the string expression and ")", so SQL(x) appears in the
                    // output inside brackets.
                    AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Expr.New().Obj);
                    ((C_Expr)RetCall__.Obj.write).F_Operation = Operation_row_begin;
                    ((C_Expr)RetCall__.Obj.write).F_Sign = Sign_none;
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(op_open_);
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(cond_);
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(op_close_);
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
                    return (RetCall__);
                }
                logic_op_ = "(";
                // A leading "(" means a nested condition list: it is parsed by
                // M_recognize_sql_condition and wrapped in emitted brackets, and the closing ")"
                // is required.
                if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("("))) {
                    AL4.AL4_object.Object_assign_hard(ref op_open_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, logic_op_).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(op_open_);
                    op_open_.Ref_dec_hard();
                    AL4.AL4_object.Object_assign_hard(ref cond_, THIS.Do.M_recognize_sql_condition().Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(cond_);
                    cond_.Ref_dec_hard();
                    AL4.AL4_object.Object_assign_hard(ref op_close_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(op_close_);
                    op_close_.Ref_dec_hard();
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
                    AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Expr.New().Obj);
                    ((C_Expr)RetCall__.Obj.write).F_Operation = Operation_row_begin;
                    ((C_Expr)RetCall__.Obj.write).F_Sign = Sign_none;
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(op_open_);
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(cond_);
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(op_close_);
                    return (RetCall__);
                }
                // NOT and EXISTS are tested in that order, so "NOT EXISTS" sets both flags and
                // "EXISTS NOT" is not recognized as a prefix.
                not_used_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("NOT");
                exists_used_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("EXISTS");
                if (not_used_ || exists_used_) {
                    if (exists_used_) {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("SELECT");
                        // The opening text starts with the result of M_if(not_used_, "NOT"),
                        // followed by " EXISTS(SELECT ".
                        logic_op_ = @C_String_functions.M_if(not_used_, "NOT") + " EXISTS(SELECT ";
                        AL4.AL4_object.Object_assign_hard(ref open_br_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, logic_op_).Obj);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(open_br_);
                        open_br_.Ref_dec_hard();
                        AL4.AL4_object.Object_assign_hard(ref exists_expr_, C_Expr.New().Obj);
                        ((C_Expr)exists_expr_.Obj.write).F_Operation = Operation_row_begin;
                        ((C_Expr)exists_expr_.Obj.write).F_Sign = Sign_none;
                        ((C_Expr)exists_expr_.Obj.write).F_Items_.Add(open_br_);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(exists_expr_);
                        // M_recognize_SELECT fills exists_expr_ with the subquery body using this
                        // table's joins and tables, then the closing bracket is appended as a
                        // string item.
                        C_Table.M_recognize_SELECT(((C_Table)THIS.hard_link.Obj).F_parser, exists_expr_, ((C_Table)THIS.hard_link.Obj).F_joins, ((C_Table)THIS.hard_link.Obj).F_tables_);
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
                        AL4.AL4_object.Object_assign_hard(ref close_br_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(close_br_);
                        close_br_.Ref_dec_hard();
                        ((C_Expr)exists_expr_.Obj.write).F_Items_.Add(close_br_);
                        AL4.AL4_object.Object_assign_hard(ref RetCall__, exists_expr_.Obj);
                        return (RetCall__);
                    }
                    // NOT without EXISTS requires a bracketed condition list and emits "NOT(" ...
                    // ")".
                    logic_op_ = "NOT(";
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
                    AL4.AL4_object.Object_assign_hard(ref op_open_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, logic_op_).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(op_open_);
                    op_open_.Ref_dec_hard();
                    AL4.AL4_object.Object_assign_hard(ref cond_, THIS.Do.M_recognize_sql_condition().Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(cond_);
                    cond_.Ref_dec_hard();
                    AL4.AL4_object.Object_assign_hard(ref op_close_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(op_close_);
                    op_close_.Ref_dec_hard();
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
                    AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Expr.New().Obj);
                    ((C_Expr)RetCall__.Obj.write).F_Operation = Operation_row_begin;
                    ((C_Expr)RetCall__.Obj.write).F_Sign = Sign_none;
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(op_open_);
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(cond_);
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(op_close_);
                    return (RetCall__);
                }
                // The left operand sets F_last_operand_type; it is copied into last_type_ because
                // the next operand call overwrites the field.
                AL4.AL4_object.Object_assign_hard(ref operand1_, THIS.Do.M_recognize_operand_sql().Obj);
                ((C_Fun)fun_.Obj).F_All_expr.Add(operand1_);
                operand1_.Ref_dec_hard();
                // last_type_ is the kind every right-hand operand is checked against, including
                // both BETWEEN bounds.
                last_type_ = ((C_Table)THIS.hard_link.Obj).F_last_operand_type;
                AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Expr.New().Obj);
                ((C_Expr)RetCall__.Obj.write).F_Operation = Operation_row_begin;
                ((C_Expr)RetCall__.Obj.write).F_Sign = Sign_none;
                // Two-character operators are tried before "<" and ">" so "<=" is not read as "<"
                // followed by "=".
                if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("<="))) {
                    arithmetic_op_ = "<=";
                } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(">="))) {
                    arithmetic_op_ = ">=";
                } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("<>"))) {
                    arithmetic_op_ = "<>";
                } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("=="))) {
                    // "==" is accepted as input but always emitted as the SQL "=".
                    arithmetic_op_ = "=";
                } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("="))) {
                    arithmetic_op_ = "=";
                } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("<"))) {
                    arithmetic_op_ = "<";
                } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(">"))) {
                    arithmetic_op_ = ">";
                } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("BETWEEN"))) {
                    arithmetic_op_ = "BETWEEN";
                } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("IN"))) {
                    arithmetic_op_ = "IN";
                } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("LIKE"))) {
                    arithmetic_op_ = "LIKE";
                } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("NOT"))) {
                    // After NOT only IN or LIKE may follow; anything else is reported through
                    // M_Wait.
                    if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("IN"))) {
                        arithmetic_op_ = "NOT IN";
                    } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("LIKE"))) {
                        arithmetic_op_ = "NOT LIKE";
                    } else {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("IN or LIKE");
                    }
                } else if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("IS"))) {
                    // IS NULL and IS NOT NULL take no right operand; NULL is required after the
                    // optional NOT.
                    if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("NOT"))) {
                        arithmetic_op_ = "IS NOT NULL";
                    } else {
                        arithmetic_op_ = "IS NULL";
                    }
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("NULL");
                } else {
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err((AL4.AL4_system.Localize_str[67 + C_Table.First_localize_item_C_Table] + ": " + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20()));
                }
                // The operator is emitted with a space on each side, for example " NOT IN ".
                AL4.AL4_object.Object_assign_hard(ref op_i_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, " " + arithmetic_op_ + " ").Obj);
                ((C_Fun)fun_.Obj).F_All_expr.Add(op_i_);
                op_i_.Ref_dec_hard();
                ((C_Expr)RetCall__.Obj.write).F_Items_.Add(operand1_);
                ((C_Expr)RetCall__.Obj.write).F_Items_.Add(op_i_);
                // For IS [NOT] NULL the condition is complete as operand1 plus operator.
                if (AL4.AL4_system.ArrayContains(new string[] { "IS NULL", "IS NOT NULL", }, arithmetic_op_)) {
                    return (RetCall__);
                }
                if (AL4.AL4_system.ArrayContains(new string[] { "IN", "NOT IN", }, arithmetic_op_)) {
                    // IN and NOT IN need an int, real or str left operand; other kinds are
                    // reported using their Names_E_kind_type entry.
                    if (!AL4.AL4_system.ArrayContains(new byte[] { Kind_int, Kind_real, Kind_str, }, last_type_)) {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[68 + C_Table.First_localize_item_C_Table] + " " + arithmetic_op_ + ", " + AL4.AL4_system.Localize_str[69 + C_Table.First_localize_item_C_Table] + ": " + C_Type.Names_E_kind_type[last_type_]);
                    }
                    // Unless the list comes from SQL(...), it must be bracketed; the bracket
                    // string expressions are made now and used by both the SELECT form and the
                    // value list form.
                    if (!(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_symbol("SQL"))) {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
                        AL4.AL4_object.Object_assign_hard(ref open_br_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, "(").Obj);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(open_br_);
                        open_br_.Ref_dec_hard();
                        AL4.AL4_object.Object_assign_hard(ref close_br_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(close_br_);
                        close_br_.Ref_dec_hard();
                        brackets_used_ = true;
                    }
                    // IN (SELECT ...) parses a subquery. The subquery may add joins and tables, so
                    // the current ones are copied first and put back afterwards, leaving the outer
                    // condition with the aliases it had before.
                    if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("SELECT"))) {
                        Int64 bf_to_9__;
                        bf_to_9__ = ((C_Table)THIS.hard_link.Obj).F_joins.Count - 1;
                        bf_to_9__ += 1;
                        for (x_j_ = 0; x_j_ < bf_to_9__; x_j_++) {
                            if ((--AL4.AL4_system.global_activity_counter) < 0) {
                                AL4.AL4_system.check_long_operation();
                            }
                            // Each join record is stored as a clone of a clone, so later changes
                            // to F_joins do not reach the saved entries.
                            join_save_.Add(((AL4.Structure_any)((AL4.Structure_any)((C_Table)THIS.hard_link.Obj).F_joins.get_obj((int)(x_j_)).Obj).Clone().Obj).Clone());
                        }
                        Int32 bf_to_10__;
                        bf_to_10__ = ((C_Table)THIS.hard_link.Obj).F_tables_.Count;
                        for (Int32 x_t_ = 0; x_t_ < bf_to_10__; x_t_++) {
                            AL4.AL4_object.Object_assign_hard(ref table_save_, (((C_Table)THIS.hard_link.Obj).F_tables_.get_obj(x_t_)).Obj);
                            if ((--AL4.AL4_system.global_activity_counter) < 0) {
                                AL4.AL4_system.check_long_operation();
                            }
                            table_save1_.Add(table_save_);
                        }
                        ((C_Var)((C_Expr)open_br_.Obj).F_Var_arg.Obj.write).F_Str_c = "(SELECT ";
                        // The opening bracket string already made is changed to "(SELECT " and
                        // becomes the first item of the subquery group; the group is created owned
                        // by fun_.
                        AL4.AL4_object.Object_assign_hard(ref select_op_, C_Expr.New().Owned_by(fun_).Obj);
                        ((C_Expr)select_op_.Obj.write).F_Operation = Operation_row_begin;
                        ((C_Expr)select_op_.Obj.write).F_Sign = Sign_none;
                        ((C_Expr)select_op_.Obj.write).F_Items_.Add(open_br_);
                        C_Table.M_recognize_SELECT(((C_Table)THIS.hard_link.Obj).F_parser, select_op_, ((C_Table)THIS.hard_link.Obj).F_joins, ((C_Table)THIS.hard_link.Obj).F_tables_);
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
                        ((C_Expr)select_op_.Obj.write).F_Items_.Add(close_br_);
                        ((C_Expr)RetCall__.Obj.write).F_Items_.Add(select_op_);
                        ((C_Table)THIS.hard_link.Obj).F_joins.Clear();
                        ((C_Table)THIS.hard_link.Obj).F_tables_.Clear();
                        // After clearing, the saved joins are cloned back in order and the saved
                        // tables are re-added by reference, restoring the lists as they were
                        // before the subquery.
                        Int64 bf_to_11__;
                        bf_to_11__ = join_save_.Count - 1;
                        bf_to_11__ += 1;
                        for (x_j_ = 0; x_j_ < bf_to_11__; x_j_++) {
                            if ((--AL4.AL4_system.global_activity_counter) < 0) {
                                AL4.AL4_system.check_long_operation();
                            }
                            ((C_Table)THIS.hard_link.Obj.write).F_joins.Add(((AL4.Structure_any)((AL4.Structure_any)join_save_.get_obj((int)(x_j_)).Obj).Clone().Obj).Clone());
                        }
                        Int32 bf_to_12__;
                        bf_to_12__ = table_save1_.Count;
                        for (Int32 x_t1_ = 0; x_t1_ < bf_to_12__; x_t1_++) {
                            AL4.AL4_object.Object_assign_hard(ref table_save_, (table_save1_.get_obj(x_t1_)).Obj);
                            if ((--AL4.AL4_system.global_activity_counter) < 0) {
                                AL4.AL4_system.check_long_operation();
                            }
                            ((C_Table)THIS.hard_link.Obj.write).F_tables_.Add(table_save_);
                        }
                        return (RetCall__);
                    }
                    // A value list starts with "(" when brackets are used; the SQL(...) form adds
                    // no bracket of its own.
                    if ((brackets_used_)) {
                        ((C_Expr)RetCall__.Obj.write).F_Items_.Add(open_br_);
                    }
                    // The ", " separator is created on the second operand and the same expression
                    // is added before each later operand, so the first value has no separator
                    // before it.
                    AL4.AL4_object.Object_assign_hard(ref separator_, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                    Int64 bf_begin2_;
                    bf_begin2_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
                    Int64 bf_to_13__;
                    bf_to_13__ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Last();
                    bf_to_13__ += 1;
                    for (i_ = bf_begin2_; i_ < bf_to_13__; i_++) {
                        if ((--AL4.AL4_system.global_activity_counter) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        // Position of this operand, used to point a type error at it.
                        bf_pos_op_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
                        AL4.AL4_object.Object_assign_hard(ref operand2_, THIS.Do.M_recognize_operand_sql().Obj);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(operand2_);
                        operand2_.Ref_dec_hard();
                        // Each value must have the left operand's kind, except that int and real
                        // may mix; for example a str value in an int IN list is reported at the
                        // value.
                        if (((C_Table)THIS.hard_link.Obj).F_last_operand_type != last_type_) {
                            if (!(AL4.AL4_system.ArrayContains(new byte[] { Kind_int, Kind_real, }, ((C_Table)THIS.hard_link.Obj).F_last_operand_type) && AL4.AL4_system.ArrayContains(new byte[] { Kind_int, Kind_real, }, last_type_))) {
                                Int64 bf_save_pos1_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
                                try {
                                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = bf_pos_op_;
                                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[70 + C_Table.First_localize_item_C_Table] + ": " + (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20()));
                                } finally {
                                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = bf_save_pos1_;
                                }
                            }
                        }
                        // Example: "x IN (1, 2, 3)" gives items operand1, " IN ", "(", 1, ", ", 2,
                        // ", ", 3, ")".
                        if (!(AL4.AL4_system.Is_none(separator_))) {
                            ((C_Expr)RetCall__.Obj.write).F_Items_.Add(separator_);
                        } else {
                            AL4.AL4_object.Object_assign_hard(ref separator_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ", ").Obj);
                            ((C_Fun)fun_.Obj).F_All_expr.Add(separator_);
                            separator_.Ref_dec_hard();
                        }
                        ((C_Expr)RetCall__.Obj.write).F_Items_.Add(operand2_);
                        // Without brackets only one operand is read; with brackets reading goes on
                        // while commas follow.
                        if ((!(brackets_used_) || !(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",")))) {
                            break;
                        }
                    }
                    // The closing bracket is required only when the opening one was used.
                    if ((brackets_used_)) {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
                        ((C_Expr)RetCall__.Obj.write).F_Items_.Add(close_br_);
                    }
                    return (RetCall__);
                }
                AL4.AL4_object.Object_assign_hard(ref operand2_, THIS.Do.M_recognize_operand_sql().Obj);
                ((C_Fun)fun_.Obj).F_All_expr.Add(operand2_);
                operand2_.Ref_dec_hard();
                // The right operand must have the same kind as the left, or both must be numeric.
                THIS.Do.M_check_operands_compatible(last_type_, ((C_Table)THIS.hard_link.Obj).F_last_operand_type, arithmetic_op_);
                // BETWEEN takes a second bound after AND; a comma before AND is allowed and
                // ignored.
                if ("BETWEEN".Equals(arithmetic_op_)) {
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",");
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("AND");
                    AL4.AL4_object.Object_assign_hard(ref operand3_, THIS.Do.M_recognize_operand_sql().Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(operand3_);
                    operand3_.Ref_dec_hard();
                    // The upper bound is checked against the left operand's kind, not against the
                    // lower bound.
                    THIS.Do.M_check_operands_compatible(last_type_, ((C_Table)THIS.hard_link.Obj).F_last_operand_type, arithmetic_op_);
                    AL4.AL4_object.Object_assign_hard(ref op_and_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, " AND ").Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(op_and_);
                    op_and_.Ref_dec_hard();
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(operand2_);
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(op_and_);
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(operand3_);
                    return (RetCall__);
                }
                ((C_Expr)RetCall__.Obj.write).F_Items_.Add(operand2_);
                // Ordinary comparisons end as operand1, operator, operand2.
                return (RetCall__);
            } catch (System.OutOfMemoryException e) {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return (C_Expr.NoneObj_C_Expr.hard_link);
            } finally {
                fun_.Ref_dec_hard();
                db_class_.Ref_dec_hard();
                op_open_.Ref_dec_hard();
                op_close_.Ref_dec_hard();
                cond_.Ref_dec_hard();
                operand_src_.Ref_dec_hard();
                open_br_.Ref_dec_hard();
                exists_expr_.Ref_dec_hard();
                close_br_.Ref_dec_hard();
                operand1_.Ref_dec_hard();
                op_i_.Ref_dec_hard();
                join_save_.Clear();
                table_save_.Ref_dec_hard();
                table_save1_.Clear();
                select_op_.Ref_dec_hard();
                separator_.Ref_dec_hard();
                operand2_.Ref_dec_hard();
                operand3_.Ref_dec_hard();
                op_and_.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses one SQL operand and returns an expression for its text, setting
        /// F_last_operand_type to its kind. Forms: SQL(expr), a quoted literal, {expression}, a
        /// plain expression, or a field name (optionally in [brackets]) or alias.field. Values
        /// other than field names go through M_value_to_sql_string.
        /// </summary>
        public virtual AL4.Ref_obj M_recognize_operand_sql() {
            AL4.Ref_obj RetCall__ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj fun_ = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj db_class_ = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj op_open_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj op_close_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj operand_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj operand_copy_ = C_Expr.NoneObj_C_Expr.hard_link;
            Int64 bf_save_pos_ = 0;
            Ref_obj value_ = C_Expr.NoneObj_C_Expr.hard_link;
            string str_const_ = "";
            bool type_allowed_ = false;
            bool ident_used_ = false;
            bool clause_name_used_ = false;
            string name_ = "";
            Ref_obj table_ = C_Table.NoneObj_C_Table.hard_link;
            Ref_obj fld_ = C_Var.NoneObj_C_Var.hard_link;
            string clause_2_ = "";
            try {
                AL4.AL4_object.Object_assign_hard(ref fun_, ((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_fun.Obj);
                // Same SQL(expr) handling as in M_recognize_condition_simple, except that
                // F_last_operand_type is not set here, so it keeps the previous operand's kind.
                if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("SQL"))) {
                    AL4.AL4_object.Object_assign_hard(ref db_class_, ((C_Type)((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
                    db_class_.Ref_dec_hard();
                    if ((AL4.AL4_system.Is_none(db_class_))) {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err("{DB} class was not found");
                    }
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
                    AL4.AL4_object.Object_assign_hard(ref op_open_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, "(").Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(op_open_);
                    op_open_.Ref_dec_hard();
                    AL4.AL4_object.Object_assign_hard(ref op_close_, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(op_close_);
                    op_close_.Ref_dec_hard();
                    AL4.AL4_object.Object_assign_hard(ref operand_, C_Expr.M_Recognize(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(operand_);
                    operand_.Ref_dec_hard();
                    if ((((C_Expr)operand_.Obj).Do.M_Is_array())) {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err("Expression in SQL(...) must be a scalar string");
                    }
                    if (((C_Type)((C_Expr)operand_.Obj).Do.M_Type_expr().Obj).F_Kind != Kind_str) {
                        AL4.AL4_object.Object_assign_hard(ref operand_copy_, operand_.Obj);
                        AL4.AL4_object.Object_assign_hard(ref operand_, C_Table.M_value_to_sql_string(((C_Expr)operand_.Obj).Do.M_Type_expr(), operand_copy_, db_class_, ((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(operand_);
                        operand_.Ref_dec_hard();
                    }
                    AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Expr.New().Obj);
                    ((C_Expr)RetCall__.Obj.write).F_Operation = Operation_row_begin;
                    ((C_Expr)RetCall__.Obj.write).F_Sign = Sign_none;
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(op_open_);
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(operand_);
                    ((C_Expr)RetCall__.Obj.write).F_Items_.Add(op_close_);
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
                    return (RetCall__);
                }
                ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_sp();
                // Start of the operand after spaces; used to rewind for the fallback parse and to
                // position type errors.
                bf_save_pos_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
                AL4.AL4_object.Object_assign_hard(ref value_, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                // A quoted literal is copied verbatim with its quotes up to the next quote and
                // typed str; for example 'abc' becomes the text "'abc'".
                if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("'"))) {
                    str_const_ = "'" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("'") + "'";
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("'");
                    ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = Kind_str;
                    AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, str_const_).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(RetCall__);
                    RetCall__.Ref_dec_hard();
                    return (RetCall__);
                }
                // {expression} embeds a program value, and the closing "}" is required after
                // conversion.
                if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("{"))) {
                    AL4.AL4_object.Object_assign_hard(ref value_, C_Expr.M_Obtain_operand(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(value_);
                    value_.Ref_dec_hard();
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_sp();
                    // A following "." or "[" continues the value with member or index access
                    // through M_Chain_operations.
                    if (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_char().Length > 0 && ".[".IndexOf(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_char()) >= 0) {
                        AL4.AL4_object.Object_assign_hard(ref value_, ((C_Expr)value_.Obj).Do.M_Chain_operations(((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(value_);
                        value_.Ref_dec_hard();
                    }
                    C_Table.M_arrays_are_not_allowed(value_, ((C_Table)THIS.hard_link.Obj).F_parser);
                    // Allowed value kinds are bool, int, real, str, byte, the "{id|entity}" class,
                    // and classes whose names include "{date_time}"; anything else is reported.
                    if (AL4.AL4_system.ArrayContains(new byte[] { Kind_bool, Kind_int, Kind_real, Kind_str, Kind_byte, }, ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind)) {
                        type_allowed_ = true;
                    } else if (((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind == Kind_class && "{id|entity}".Equals(((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name())) {
                        type_allowed_ = true;
                    }
                    // The date/time test runs only for classes not already accepted as
                    // "{id|entity}".
                    if (!type_allowed_ && ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind == Kind_class) {
                        type_allowed_ = ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Names.IndexOf("{date_time}") >= 0;
                    }
                    // The error is shown from the operand's start, and the parse position is then
                    // restored.
                    if ((!(type_allowed_))) {
                        Int64 bf_save_pos1_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
                        try {
                            ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = bf_save_pos_;
                            ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err((AL4.AL4_system.Localize_str[71 + C_Table.First_localize_item_C_Table] + " (" + C_Type.Names_E_kind_type[((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind] + ", " + (((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name()) + ") is not allowed: " + (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20())));
                        } finally {
                            ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = bf_save_pos1_;
                        }
                    }
                    ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind;
                    // A byte type whose first name is "{byte}" and the "{id|entity}" class are
                    // both reported as int, so they compare as numbers with other operands.
                    if (((C_Table)THIS.hard_link.Obj).F_last_operand_type == Kind_byte && "{byte}".Equals(((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Names.get_str(0))) {
                        ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = Kind_int;
                    } else if (((C_Table)THIS.hard_link.Obj).F_last_operand_type == Kind_class && "{id|entity}".Equals(((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name())) {
                        ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = Kind_int;
                    }
                    // The value is converted using the table's F_idb_ database class, not
                    // nullable.
                    AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Table.M_value_to_sql_string(((C_Expr)value_.Obj).Do.M_Type_expr(), value_, ((C_Table)THIS.hard_link.Obj).F_idb_, ((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(RetCall__);
                    RetCall__.Ref_dec_hard();
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("}");
                    return (RetCall__);
                }
                // An operand that starts with neither a letter nor "[" (for example a number) is
                // parsed as a plain expression with the same checks as {expression}.
                ident_used_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_is_letter();
                ident_used_ = ident_used_ || ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_symbol("[");
                if (!(ident_used_)) {
                    AL4.AL4_object.Object_assign_hard(ref value_, C_Expr.M_Obtain_operand(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(value_);
                    value_.Ref_dec_hard();
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_sp();
                    if (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_char().Length > 0 && ".[".IndexOf(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_char()) >= 0) {
                        AL4.AL4_object.Object_assign_hard(ref value_, ((C_Expr)value_.Obj).Do.M_Chain_operations(((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
                        ((C_Fun)fun_.Obj).F_All_expr.Add(value_);
                        value_.Ref_dec_hard();
                    }
                    C_Table.M_arrays_are_not_allowed(value_, ((C_Table)THIS.hard_link.Obj).F_parser);
                    if (AL4.AL4_system.ArrayContains(new byte[] { Kind_bool, Kind_int, Kind_real, Kind_str, Kind_byte, }, ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind)) {
                        type_allowed_ = true;
                    } else if (((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind == Kind_class && "{id|entity}".Equals(((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name())) {
                        type_allowed_ = true;
                    }
                    if (!type_allowed_ && ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind == Kind_class) {
                        type_allowed_ = ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Names.IndexOf("{date_time}") >= 0;
                    }
                    if ((!(type_allowed_))) {
                        Int64 bf_save_pos1_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
                        try {
                            ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = bf_save_pos_;
                            ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(("Type of expression (" + C_Type.Names_E_kind_type[((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind] + ", " + (((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name()) + ") is not allowed: " + (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20())));
                        } finally {
                            ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = bf_save_pos1_;
                        }
                    }
                    ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind;
                    if (((C_Table)THIS.hard_link.Obj).F_last_operand_type == Kind_byte && "{byte}".Equals(((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Names.get_str(0))) {
                        ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = Kind_int;
                    } else if (((C_Table)THIS.hard_link.Obj).F_last_operand_type == Kind_class && "{id|entity}".Equals(((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name())) {
                        ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = Kind_int;
                    }
                    AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Table.M_value_to_sql_string(((C_Expr)value_.Obj).Do.M_Type_expr(), value_, ((C_Table)THIS.hard_link.Obj).F_idb_, ((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(RetCall__);
                    RetCall__.Ref_dec_hard();
                    return (RetCall__);
                }
                // An identifier may be written in [brackets], which are not copied to the output.
                if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("["))) {
                    clause_name_used_ = true;
                }
                name_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Ident();
                if ((clause_name_used_)) {
                    ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("]");
                }
                // A name with no "." after it is a field of the first table in F_tables_, so at
                // least one table must be present.
                if (!(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_symbol("."))) {
                    AL4.AL4_object.Object_assign_hard(ref table_, ((C_Table)THIS.hard_link.Obj).F_tables_.get_obj(0).Obj);
                    // The current class's F_Force_any_case is set to true only for the field
                    // lookup and restored in finally, so the lookup ignores case even if the class
                    // normally does not.
                    bool word_sens_ = ((C_Type)((C_Compiler)AL4.AL4_system.As_obj(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_class.Obj).F_Force_any_case;
                    try {
                        ((C_Type)((C_Compiler)AL4.AL4_system.As_obj(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_class.Obj.write).F_Force_any_case = true;
                        AL4.AL4_object.Object_assign_hard(ref fld_, ((C_Type)((C_Table)table_.Obj).F_Base_.Obj).Do.M_Find_field(name_).Obj);
                        fld_.Ref_dec_hard();
                    } finally {
                        ((C_Type)((C_Compiler)AL4.AL4_system.As_obj(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_class.Obj.write).F_Force_any_case = word_sens_;
                    }
                    ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).F_Kind;
                    // An "{id|entity}" field counts as int for operand checks; unlike value
                    // operands, byte fields keep their own kind here.
                    if (((C_Table)THIS.hard_link.Obj).F_last_operand_type == Kind_class && ("{id|entity}".Equals(((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).Do.M_Whole_name()))) {
                        ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = Kind_int;
                    }
                    ((C_Table)THIS.hard_link.Obj.write).F_joined_table_used = true;
                    // F_joined_table_used is set on this table, and the output is the actual
                    // column name from M_Actual_field_name without any prefix.
                    AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ((C_Table)table_.Obj).Do.M_Actual_field_name(name_, ((C_Table)THIS.hard_link.Obj).F_parser)).Obj);
                    RetCall__.Ref_dec_hard();
                    return (RetCall__);
                }
                clause_2_ = name_;
                // name.field is read as alias.column only when M_is_alias finds the name among
                // F_joins; otherwise the dot is not taken here.
                if ((C_Table.M_is_alias(clause_2_, ((C_Table)THIS.hard_link.Obj).F_joins)) && (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("."))) {
                    clause_name_used_ = false;
                    if ((((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("["))) {
                        clause_name_used_ = true;
                    }
                    name_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Ident();
                    if ((clause_name_used_)) {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("]");
                    }
                    // M_joined_table resolves the alias to its table; that table is flagged as
                    // used only if the alias belongs to the last join in F_joins.
                    AL4.AL4_object.Object_assign_hard(ref table_, C_Table.M_joined_table(clause_2_, ((C_Table)THIS.hard_link.Obj).F_joins, ((C_Table)THIS.hard_link.Obj).F_tables_).Obj);
                    table_.Ref_dec_hard();
                    ((C_Table)table_.Obj.write).F_joined_table_used = ((C_Table.St_join)((C_Table)THIS.hard_link.Obj).F_joins.get_obj(((C_Table)THIS.hard_link.Obj).F_joins.Count - 1).Obj).f_Alias_t.Equals(clause_2_);
                    bool word_sens_ = ((C_Type)((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Force_any_case;
                    try {
                        ((C_Type)((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_Current_class.Obj.write).F_Force_any_case = true;
                        AL4.AL4_object.Object_assign_hard(ref fld_, ((C_Type)((C_Table)table_.Obj).F_Base_.Obj).Do.M_Find_field(name_).Obj);
                        fld_.Ref_dec_hard();
                    } finally {
                        ((C_Type)((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_Current_class.Obj.write).F_Force_any_case = word_sens_;
                    }
                    ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).F_Kind;
                    if (((C_Table)THIS.hard_link.Obj).F_last_operand_type == Kind_class && ("{id|entity}".Equals(((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).Do.M_Whole_name()))) {
                        ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = Kind_int;
                    }
                    // Example: alias "o" and field "total" renamed to "TOTAL_AMT" give the text
                    // "o.TOTAL_AMT".
                    AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, clause_2_ + "." + (((C_Table)table_.Obj).Do.M_Actual_field_name(name_, ((C_Table)THIS.hard_link.Obj).F_parser))).Obj);
                    RetCall__.Ref_dec_hard();
                    return (RetCall__);
                }
                ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = bf_save_pos_;
                // A name with a dot that is not an alias, such as a program variable's member, is
                // parsed again from the saved start as an ordinary expression.
                AL4.AL4_object.Object_assign_hard(ref value_, C_Expr.M_Obtain_operand(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
                ((C_Fun)fun_.Obj).F_All_expr.Add(value_);
                value_.Ref_dec_hard();
                ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_sp();
                if (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_char().Length > 0 && ".[".IndexOf(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_char()) >= 0) {
                    AL4.AL4_object.Object_assign_hard(ref value_, ((C_Expr)value_.Obj).Do.M_Chain_operations(((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(value_);
                    value_.Ref_dec_hard();
                }
                C_Table.M_arrays_are_not_allowed(value_, ((C_Table)THIS.hard_link.Obj).F_parser);
                if (AL4.AL4_system.ArrayContains(new byte[] { Kind_bool, Kind_int, Kind_real, Kind_str, Kind_byte, }, ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind)) {
                    type_allowed_ = true;
                } else if (((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind == Kind_class && "{id|entity}".Equals(((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name())) {
                    type_allowed_ = true;
                }
                if (!type_allowed_ && ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind == Kind_class) {
                    type_allowed_ = ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Names.IndexOf("{date_time}") >= 0;
                }
                if ((!(type_allowed_))) {
                    Int64 bf_save_pos1_ = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
                    try {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = bf_save_pos_;
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(("Type of expression (" + C_Type.Names_E_kind_type[((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind] + ", " + (((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name()) + ") is not allowed: " + (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20())));
                    } finally {
                        ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = bf_save_pos1_;
                    }
                }
                ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Kind;
                if (((C_Table)THIS.hard_link.Obj).F_last_operand_type == Kind_byte && "{byte}".Equals(((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).F_Names.get_str(0))) {
                    ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = Kind_int;
                } else if (((C_Table)THIS.hard_link.Obj).F_last_operand_type == Kind_class && "{id|entity}".Equals(((C_Type)((C_Expr)value_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name())) {
                    ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = Kind_int;
                }
                AL4.AL4_object.Object_assign_hard(ref RetCall__, C_Table.M_value_to_sql_string(((C_Expr)value_.Obj).Do.M_Type_expr(), value_, ((C_Table)THIS.hard_link.Obj).F_idb_, ((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
                ((C_Fun)fun_.Obj).F_All_expr.Add(RetCall__);
                RetCall__.Ref_dec_hard();
                return (RetCall__);
            } catch (System.OutOfMemoryException e) {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return (C_Expr.NoneObj_C_Expr.hard_link);
            } finally {
                fun_.Ref_dec_hard();
                db_class_.Ref_dec_hard();
                op_open_.Ref_dec_hard();
                op_close_.Ref_dec_hard();
                operand_.Ref_dec_hard();
                operand_copy_.Ref_dec_hard();
                value_.Ref_dec_hard();
                table_.Ref_dec_hard();
                fld_.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Accepts two operand kinds when they are equal or both numeric; otherwise reports both
        /// kind names and the operator. For example int with real passes, str with int is reported.
        /// </summary>
        public virtual void M_check_operands_compatible(Byte X_Kind1, Byte X_Kind2, string X_Sign) {
            if (X_Kind1 == X_Kind2) {
                return;
            }
            if (AL4.AL4_system.ArrayContains(new byte[] { Kind_int, Kind_real, }, X_Kind1) && AL4.AL4_system.ArrayContains(new byte[] { Kind_int, Kind_real, }, X_Kind2)) {
                return;
            }
            ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[72 + C_Table.First_localize_item_C_Table] + " (" + C_Type.Names_E_kind_type[X_Kind1] + " " + AL4.AL4_system.Localize_str[73 + C_Table.First_localize_item_C_Table] + " " + C_Type.Names_E_kind_type[X_Kind2] + ", " + AL4.AL4_system.Localize_str[74 + C_Table.First_localize_item_C_Table] + " " + X_Sign + ")");
        }
        /// <summary>
        /// Appends to X_Block the statements that copy a database read into X_Left. An array target
        /// gets one array assignment from a temporary local variable. A single object first gets a
        /// fresh object, then one assignment per field that calls a conversion function of
        /// X_Right's type with the column name and a new stored int field.
        /// </summary>
        public virtual void M_Translate_read_from_db(AL4.Ref_obj X_Left, AL4.Ref_obj X_Right, AL4.ArrayObjHard X_Block) {
            bool class_used_ = false;
            string internal_var_name_ = "";
            Ref_obj fun_ = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj var_ = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj op_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj read_db_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj asg_ = C_Assign.NoneObj_C_Assign.hard_link;
            Ref_obj asg_empty_obj_ = C_Assign.NoneObj_C_Assign.hard_link;
            Ref_obj fld_ = C_Var.NoneObj_C_Var.hard_link;
            string name_ = "";
            string conv_fun_ = "";
            Ref_obj op_obj_this_ = C_Expr.NoneObj_C_Expr.hard_link;
            string name_v_ = "";
            Ref_obj var1_ = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj op1_ = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj op2_ = C_Expr.NoneObj_C_Expr.hard_link;
            try {
                // The target must be of class or structure kind; otherwise an error is reported
                // and nothing is generated.
                class_used_ = AL4.AL4_system.ArrayContains(new byte[] { Kind_class, Kind_structure, }, ((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Kind);
                if (!(class_used_)) {
                    ((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[76 + C_Table.First_localize_item_C_Table] + " " + (((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Whole_name()));
                    return;
                }
                if (((C_Expr)X_Left.Obj).Do.M_Is_array()) {
                    // An array whose element type is a class is reported; the array statement is
                    // still built after the error call.
                    if (((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Kind == Kind_class) {
                        ((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[77 + C_Table.First_localize_item_C_Table]);
                    }
                    ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Total_temp_var = ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Total_temp_var + 1;
                    // The compiler's temp counter is raised first, so each call asks for a new
                    // name; for example a count of 4 becomes 5 and gives "temp_var_5".
                    internal_var_name_ = "temp_var_";
                    internal_var_name_ = internal_var_name_ + AL4.AL4_system.Str(((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Total_temp_var);
                    AL4.AL4_object.Object_assign_hard(ref fun_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
                    // An existing local of that name is reused; otherwise a local of X_Left's type
                    // with line -1 is created and added to the function's locals.
                    AL4.AL4_object.Object_assign_hard(ref var_, ((C_Fun)fun_.Obj).Do.M_Find_local_var(internal_var_name_, true).Obj);
                    var_.Ref_dec_hard();
                    if ((AL4.AL4_system.Is_none(var_))) {
                        AL4.AL4_object.Object_assign_hard(ref var_, C_Var.New().Obj);
                        ((C_Var)var_.Obj.write).F_Names.Add(internal_var_name_);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)var_.Obj.write).F_Type_, ((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj);
                        ((C_Var)var_.Obj).F_Type_.Ref_dec_weak();
                        ((C_Var)var_.Obj.write).F_Line = -1;
                        ((C_Var)var_.Obj).Do.CONSTRUCT();
                        ((C_Fun)fun_.Obj).F_Local_var.Add(var_);
                    }
                    ((C_Var)var_.Obj.write).F_Count_ref = ((C_Var)var_.Obj).F_Count_ref + 1;
                    // The temporary is referenced through an Operation_var expression, and its
                    // F_Count_ref is raised for this use.
                    AL4.AL4_object.Object_assign_hard(ref op_, C_Expr.New().Obj);
                    ((C_Expr)op_.Obj.write).F_Operation = Operation_var;
                    AL4.AL4_object.Object_assign_hard(ref ((C_Expr)op_.Obj.write).F_Var_arg, var_.Obj);
                    ((C_Fun)fun_.Obj).F_All_expr.Add(op_);
                    // For class element types the temporary is wrapped in the compiler's clone
                    // system function, so the array gets a copy typed like the temporary.
                    if (((C_Type)((C_Var)var_.Obj).F_Type_.Obj).F_Kind == Kind_class) {
                        AL4.AL4_object.Object_assign_hard(ref read_db_, op_.Obj);
                        AL4.AL4_object.Object_assign_hard(ref op_, C_Expr.New().Obj);
                        ((C_Expr)op_.Obj.write).F_Operation = Operation_clone;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)op_.Obj.write).F_Fun_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_SYSFUN_Clone.Obj);
                        ((C_Expr)op_.Obj.write).F_Items_.Add(read_db_);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)op_.Obj.write).F_Type_obj_, ((C_Expr)read_db_.Obj).Do.M_Type_expr().Obj);
                        ((C_Expr)op_.Obj).F_Type_obj_.Ref_dec_weak();
                        ((C_Fun)fun_.Obj).F_All_expr.Add(op_);
                    }
                    // Work_array_assign with the temporary (or its clone) as source and X_Left as
                    // destination, at level, line and position 0.
                    AL4.AL4_object.Object_assign_hard(ref asg_, C_Assign.New().Obj);
                    ((C_Assign)asg_.Obj.write).F_Work = Work_array_assign;
                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)asg_.Obj.write).F_Source, op_.Obj);
                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)asg_.Obj.write).F_Dest, X_Left.Obj);
                    AL4.AL4_object.Object_assign_weak(ref ((C_Assign)asg_.Obj.write).F_Function_, fun_.Obj);
                    ((C_Assign)asg_.Obj.write).F_Level = 0;
                    ((C_Assign)asg_.Obj.write).F_Line = 0;
                    ((C_Assign)asg_.Obj.write).F_Pos = 0;
                    ((C_Statement)asg_.Obj).Do.CONSTRUCT();
                    X_Block.Add(asg_);
                } else {
                    // For a single object, X_Right's type must have "{DB}" among the names of its
                    // top base type; otherwise an error is reported and nothing is added.
                    if ((((C_Type)((C_Type)((C_Expr)X_Right.Obj).Do.M_Type_expr().Obj).Do.M_Top_base().Obj).F_Names.IndexOf("{DB}") < 0)) {
                        ((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[78 + C_Table.First_localize_item_C_Table]);
                        return;
                    }
                    // The first statement assigns a newly created object of X_Left's type to
                    // X_Left, so the field assignments that follow fill a fresh object.
                    AL4.AL4_object.Object_assign_hard(ref asg_empty_obj_, C_Assign.New().Obj);
                    ((C_Assign)asg_empty_obj_.Obj.write).F_Work = Work_assign;
                    ((C_Assign)asg_empty_obj_.Obj.write).F_Level = 0;
                    ((C_Assign)asg_empty_obj_.Obj.write).F_Line = 0;
                    ((C_Assign)asg_empty_obj_.Obj.write).F_Pos = 0;
                    AL4.AL4_object.Object_assign_weak(ref ((C_Assign)asg_empty_obj_.Obj.write).F_Function_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)asg_empty_obj_.Obj.write).F_Dest, X_Left.Obj);
                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)asg_empty_obj_.Obj.write).F_Source, C_Expr.New().Obj);
                    ((C_Expr)((C_Assign)asg_empty_obj_.Obj).F_Source.Obj.write).F_Operation = Operation_create_initial;
                    AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)asg_empty_obj_.Obj).F_Source.Obj.write).F_Type_obj_, ((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj);
                    ((C_Expr)((C_Assign)asg_empty_obj_.Obj).F_Source.Obj).F_Type_obj_.Ref_dec_weak();
                    ((C_Statement)asg_empty_obj_.Obj).Do.CONSTRUCT();
                    X_Block.Add(asg_empty_obj_);
                    int bf_to_14__;
                    bf_to_14__ = ((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Field.Count;
                    // One assignment is added for each field of X_Left's type whose column is
                    // found; array fields are reported.
                    for (int x_f_ = 0; x_f_ < bf_to_14__; x_f_++) {
                        AL4.AL4_object.Object_assign_hard(ref fld_, (((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Field.get_obj(x_f_)).Obj);
                        if ((--AL4.AL4_system.global_activity_counter) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        if (((C_Var)fld_.Obj).F_Is_array) {
                            ((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[79 + C_Table.First_localize_item_C_Table]);
                        }
                        // The column is found by the field's names and type; an empty result means
                        // no table field matched and only an error is reported for it.
                        name_ = THIS.Do.M_find_name_in_table((((C_Var)fld_.Obj).F_Names), ((C_Var)fld_.Obj).F_Type_);
                        if (("".Equals(name_))) {
                            ((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[80 + C_Table.First_localize_item_C_Table] + ": " + (((C_Var)fld_.Obj).F_Names.get_str(0)));
                        } else {
                            // The conversion function is chosen by field kind: bool CBool, int and
                            // byte CInt, real CReal, str CStr. It is looked up later on X_Right's
                            // type by that name.
                            switch (((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).F_Kind) {
                                case Kind_bool:
                                    conv_fun_ = "CBool";
                                    break;
                                case Kind_int:
                                    conv_fun_ = "CInt";
                                    break;
                                case Kind_byte:
                                    conv_fun_ = "CInt";
                                    break;
                                case Kind_real:
                                    conv_fun_ = "CReal";
                                    break;
                                case Kind_str:
                                    conv_fun_ = "CStr";
                                    break;
                                case Kind_class:
                                    // Class fields are allowed only for date/time types (CDate)
                                    // and "{id|entity}" (CId); other classes are reported.
                                    if ((((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).F_Names.IndexOf("{date_time}") < 0) && (!("{id|entity}".Equals(((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).Do.M_Whole_name())))) {
                                        ((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[81 + C_Table.First_localize_item_C_Table] + ": " + (((C_Var)fld_.Obj).Do.M_Whole_name()));
                                    } else if (("{id|entity}".Equals(((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).Do.M_Whole_name()))) {
                                        conv_fun_ = "CId";
                                    } else {
                                        conv_fun_ = "CDate";
                                    }
                                    break;
                            }
                            // The column name is passed as a string constant expression owned by
                            // X_Left.
                            AL4.AL4_object.Object_assign_hard(ref op_obj_this_, C_Expr.New().Owned_by(X_Left).Obj);
                            ((C_Expr)op_obj_this_.Obj.write).F_Operation = Operation_const_val;
                            AL4.AL4_object.Object_assign_hard(ref ((C_Expr)op_obj_this_.Obj.write).F_Var_arg, C_Var.New().Obj);
                            ((C_Var)((C_Expr)op_obj_this_.Obj).F_Var_arg.Obj.write).F_Str_c = name_;
                            ((C_Var)((C_Expr)op_obj_this_.Obj).F_Var_arg.Obj.write).F_Line = 0;
                            AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)op_obj_this_.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                            ((C_Var)((C_Expr)op_obj_this_.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                            ((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj.write).F_Count_stored = ((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Count_stored + 1;
                            // Each field gets a new int field on the current class, named from the
                            // raised counter (for example Stored_7 after 6), marked as a stored
                            // parameter and given M_EM1() as its initial value.
                            name_v_ = "Stored_";
                            name_v_ = name_v_ + AL4.AL4_system.Str(((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Count_stored);
                            AL4.AL4_object.Object_assign_hard(ref var1_, C_Var.New().Obj);
                            ((C_Var)var1_.Obj.write).F_Names.Add(name_v_);
                            ((C_Var)var1_.Obj.write).F_Line = 0;
                            ((C_Var)var1_.Obj.write).F_Is_stored_param = true;
                            AL4.AL4_object.Object_assign_weak(ref ((C_Var)var1_.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_INT.Obj);
                            AL4.AL4_object.Object_assign_weak(ref ((C_Var)var1_.Obj.write).F_Initial_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).Do.M_EM1().Obj);
                            ((C_Var)var1_.Obj).F_Initial_.Ref_dec_weak();
                            ((C_Var)var1_.Obj).Do.CONSTRUCT();
                            ((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Field.Add(var1_);
                            ((C_Var)var1_.Obj).Do.M_Set_final_name(name_v_);
                            // The stored field is reached as THIS.Stored_N and passed by reference
                            // as the conversion call's second argument.
                            AL4.AL4_object.Object_assign_hard(ref op1_, C_Expr.New().Owned_by(X_Left).Obj);
                            ((C_Expr)op1_.Obj.write).F_Operation = Operation_var;
                            AL4.AL4_object.Object_assign_hard(ref ((C_Expr)op1_.Obj.write).F_Var_arg, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_THIS_var.Obj);
                            AL4.AL4_object.Object_assign_weak(ref ((C_Expr)op1_.Obj.write).F_Type_obj_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
                            AL4.AL4_object.Object_assign_hard(ref op2_, C_Expr.New().Owned_by(X_Left).Obj);
                            ((C_Expr)op2_.Obj.write).F_Operation = Operation_elem;
                            AL4.AL4_object.Object_assign_hard(ref ((C_Expr)op2_.Obj.write).F_Var_arg, var1_.Obj);
                            AL4.AL4_object.Object_assign_weak(ref ((C_Expr)op2_.Obj.write).F_Arg1_, op1_.Obj);
                            ((C_Expr)op2_.Obj.write).F_Pass_by_ref = true;
                            // The call expression runs the chosen conversion function with X_Right
                            // as its object and (column name, stored field) as arguments.
                            AL4.AL4_object.Object_assign_hard(ref op_, C_Expr.New().Owned_by(X_Left).Obj);
                            ((C_Expr)op_.Obj.write).F_Operation = Operation_fun;
                            AL4.AL4_object.Object_assign_weak(ref ((C_Expr)op_.Obj.write).F_Fun_, ((C_Type)((C_Expr)X_Right.Obj).Do.M_Type_expr().Obj).Do.M_Find_fun(conv_fun_, true).Obj);
                            ((C_Expr)op_.Obj).F_Fun_.Ref_dec_weak();
                            AL4.AL4_object.Object_assign_weak(ref ((C_Expr)op_.Obj.write).F_This_, X_Right.Obj);
                            ((C_Expr)op_.Obj.write).F_Items_.Add(op_obj_this_);
                            ((C_Expr)op_.Obj.write).F_Items_.Add(op2_);
                            // Example: real field Price with column "PRICE" gives X_Left.Price =
                            // X_Right.CReal('PRICE', THIS.Stored_7).
                            AL4.AL4_object.Object_assign_hard(ref asg_, C_Assign.New().Obj);
                            ((C_Assign)asg_.Obj.write).F_Work = Work_assign;
                            ((C_Assign)asg_.Obj.write).F_Level = 0;
                            ((C_Assign)asg_.Obj.write).F_Line = 0;
                            ((C_Assign)asg_.Obj.write).F_Pos = 0;
                            AL4.AL4_object.Object_assign_hard(ref ((C_Assign)asg_.Obj.write).F_Dest, C_Expr.New().Obj);
                            ((C_Expr)((C_Assign)asg_.Obj).F_Dest.Obj.write).F_Operation = Operation_elem;
                            AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)asg_.Obj).F_Dest.Obj.write).F_Var_arg, fld_.Obj);
                            AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)asg_.Obj).F_Dest.Obj.write).F_Arg1_, X_Left.Obj);
                            AL4.AL4_object.Object_assign_weak(ref ((C_Assign)asg_.Obj.write).F_Function_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
                            AL4.AL4_object.Object_assign_hard(ref ((C_Assign)asg_.Obj.write).F_Source, op_.Obj);
                            ((C_Statement)asg_.Obj).Do.CONSTRUCT();
                            X_Block.Add(asg_);
                        }
                    }
                }
            } catch (System.OutOfMemoryException e) {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return;
            } finally {
                fun_.Ref_dec_hard();
                var_.Ref_dec_hard();
                op_.Ref_dec_hard();
                read_db_.Ref_dec_hard();
                asg_.Ref_dec_hard();
                asg_empty_obj_.Ref_dec_hard();
                fld_.Ref_dec_hard();
                op_obj_this_.Ref_dec_hard();
                var1_.Ref_dec_hard();
                op1_.Ref_dec_hard();
                op2_.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Finds the table field that matches any of the names in X_Names, ignoring case. It
        /// returns that field's first name, or the NAMES renaming of it, and checks that the
        /// field's kind fits X_Type_f.
        /// </summary>
        public virtual string M_find_name_in_table(AL4.ArrayStr X_Names, AL4.Ref_obj X_Type_f) {
            string RetCall__ = "";
            Ref_obj fld_ = C_Var.NoneObj_C_Var.hard_link;
            string name_ = "";
            string name_f_ = "";
            Ref_obj rn_ = C_Var.NoneObj_C_Var.hard_link;
            try {
                Int32 bf_to_15__;
                bf_to_15__ = ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.Count;
                // Every table field is scanned even after a match, so a second matching field can
                // be reported.
                for (Int32 x_f_ = 0; x_f_ < bf_to_15__; x_f_++) {
                    AL4.AL4_object.Object_assign_hard(ref fld_, (((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.get_obj(x_f_)).Obj);
                    if ((--AL4.AL4_system.global_activity_counter) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    bool found_ = false;
                    Int32 bf_to_16__;
                    bf_to_16__ = X_Names.Count;
                    for (Int32 x_n_ = 0; x_n_ < bf_to_16__; x_n_++) {
                        name_ = X_Names.get_str(x_n_);
                        if ((--AL4.AL4_system.global_activity_counter) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        Int32 bf_to_17__;
                        bf_to_17__ = ((C_Var)fld_.Obj).F_Names.Count;
                        for (Int32 x_f_n_ = 0; x_f_n_ < bf_to_17__; x_f_n_++) {
                            name_f_ = ((C_Var)fld_.Obj).F_Names.get_str(x_f_n_);
                            if ((--AL4.AL4_system.global_activity_counter) < 0) {
                                AL4.AL4_system.check_long_operation();
                            }
                            // For one table field, the first name in X_Names that matches any of
                            // its names is enough, and the field's first declared name becomes the
                            // result.
                            if (@C_String_functions.M_Upper(name_f_).Equals(@C_String_functions.M_Upper(name_))) {
                                // A match when RetCall__ already holds a name means two table
                                // fields fit the names; an error is reported and the later field's
                                // name replaces the earlier.
                                if (!("".Equals(RetCall__))) {
                                    ((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[82 + C_Table.First_localize_item_C_Table] + ": " + (X_Names.get_str(0)));
                                }
                                RetCall__ = ((C_Var)fld_.Obj).F_Names.get_str(0);
                                // Equal kinds pass, int and byte pass in either direction, and any
                                // other pair is reported with the found name.
                                if ((((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).F_Kind) == (((C_Type)X_Type_f.Obj).F_Kind)) {
                                } else if (((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).F_Kind == Kind_int && ((C_Type)X_Type_f.Obj).F_Kind == Kind_byte) {
                                } else if (((C_Type)X_Type_f.Obj).F_Kind == Kind_int && ((C_Type)((C_Var)fld_.Obj).F_Type_.Obj).F_Kind == Kind_byte) {
                                } else {
                                    ((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[83 + C_Table.First_localize_item_C_Table] + ": " + (RetCall__));
                                }
                                // Ends the search over X_Names for this field; the outer loop goes
                                // on to the next field.
                                found_ = true;
                                break;
                            }
                        }
                        if (found_) {
                            break;
                        }
                    }
                }
                // The rename lookup uses an exact, case-sensitive IndexOf on the renamed field's
                // names and returns the paired F_Actual entry.
                Int32 bf_to_18__;
                bf_to_18__ = ((C_Table)THIS.hard_link.Obj).F_Renamed.Count;
                for (Int32 x_r_ = 0; x_r_ < bf_to_18__; x_r_++) {
                    AL4.AL4_object.Object_assign_hard(ref rn_, (((C_Table)THIS.hard_link.Obj).F_Renamed.get_obj(x_r_)).Obj);
                    if ((--AL4.AL4_system.global_activity_counter) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    // Example: result "QTY", with F_Renamed[1] naming "QTY" and F_Actual[1] =
                    // "quantity_col", returns "quantity_col"; with no entry, "QTY" is returned.
                    if ((((C_Var)rn_.Obj).F_Names.IndexOf(RetCall__)) >= 0) {
                        RetCall__ = ((C_Table)THIS.hard_link.Obj).F_Actual.get_str(x_r_);
                        return (RetCall__);
                    }
                }
                return (RetCall__);
            } finally {
                fld_.Ref_dec_hard();
                rn_.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Teardown runs in a finally block around an empty try, so it always runs. It resets the
        /// table's links, empties its lists and then calls base.DESTRUCT last.
        /// </summary>
        public override void DESTRUCT() {
            try {
            } finally {
                // The weak links F_Base_ and F_idb_ and the hard link F_parser are set to their
                // placeholder objects, not null.
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Base_, C_Type.NoneObj_C_Type);
                THIS.F_Names.Clear();
                THIS.F_Counter.Clear();
                THIS.F_Not_null.Clear();
                THIS.F_Renamed.Clear();
                THIS.F_Actual.Clear();
                AL4.AL4_object.Object_assign_hard(ref THIS.F_parser, C_Parser.NoneObj_C_Parser);
                THIS.F_joins.Clear();
                THIS.F_tables_.Clear();
                AL4.AL4_object.Object_assign_weak(ref THIS.F_idb_, C_Type.NoneObj_C_Type);
                base.DESTRUCT();
            }
        }
    }
}
