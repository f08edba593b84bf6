/*
 * Defines a parser object for the AL4 project, with its factories, its NONE and dummy singletons,
 * and static string helpers for reading Pascal-like source. New builds an instance, binds its
 * method object back to it and resets both inherited and own fields. init_class_C_Parser must run
 * once to create NoneObj_C_Parser and DummyObj_C_Parser, whose method objects are
 * Noneclass_C_Parser. Some helpers work on plain strings and others on an ArrayStr of lines:
 * M_mask_1_comment overwrites a quoted string or a brace or (* comment in place, and
 * M_clear_commented_chars carries those blanks onto another line. M_Test_parser wires a parser to
 * a fresh compiler, class and function.
 */
using System;
using AL4;

namespace AL4_project
{
    /// <summary>
    /// Reads and writes of fields go through Write, which points at the object itself on ordinary
    /// instances. On NoneObj_C_Parser it points at DummyObj_C_Parser instead, so stores aimed at
    /// the NONE object land on the dummy.
    /// </summary>
    public class C_Parser : C_Text_parser
    {
        public static int First_localize_item_C_Parser = 349;
        public static FixAStr DATA = new FixAStr(new string[] { "" });
        /// <summary>
        /// Typed view of the inherited write field; the cast fails with InvalidCastException if
        /// write holds anything that is not a C_Parser.
        /// </summary>
        public new C_Parser Write { get { return (C_Parser)write; } set { write = value; } }

        /// <summary>
        /// Builds a fully initialised parser and returns its hard link. The hard and weak links
        /// wrap the same object, and Do is bound to it through the weak link.
        /// Do_init_fields_not_simple reads the NONE objects of AL4_object, C_Type and
        /// St_function_decl, so their init_class methods must have run first; otherwise a
        /// NullReferenceException follows.
        /// </summary>
        public static Ref_obj New()
        {
            C_Parser Result = new C_Parser();
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }

        /// <summary>
        /// Resets the simple fields, both those inherited from C_Text_parser and those declared
        /// here. F_last_last_line and F_base_line start at -1 rather than 0, and the two
        /// placeholder words start as DUMMY and TEMP.
        /// </summary>
        public static void Do_init_fields_simple(C_Parser Result)
        {
            Result.F_Full_path = "";
            Result.F_Line = 0;
            Result.F_Pos = 0;
            Result.F_Recognizing_param = 0;
            Result.F_Translated = false;
            Result.F_Language_keyw = "";
            Result.F_Dummy_word = "DUMMY";
            Result.F_Temp_word = "TEMP";
            Result.F_last_last_line = -1;
            Result.F_last_last_length = 0;
            Result.F_Ending_incl = false;
            Result.F_Byte_deprecated = false;
            Result.F_Bool_deprecated = false;
            Result.F_Dont_remove_dollar = false;
            Result.F_No_Single_END_warn = false;
            Result.F_Warning_80 = false;
            Result.F_Errors_count = 0;
            Result.F_Warnings_count = 0;
            Result.F_Ignore_errors = false;
            Result.F_Syntax_name = "";
            Result.F_Case_insensitive = false;
            Result.F_Allow_assign_to_fields = false;
            Result.F_Concatenate_by_plus = false;
            Result.F_Allow_omit_array_brackets = false;
            Result.F_Not_restrict_nesting = false;
            Result.F_Ignore_function_result = false;
            Result.F_Clone_by_default = false;
            Result.F_Can_compare_reals = false;
            Result.F_from_kol = false;
            Result.F_delphi2al4 = false;
            Result.F_base_line = -1;
            Result.F_original_class = "";
            Result.F_in_construct = false;
            Result.F_in_destruct = false;
            Result.F_declaring_local_var = false;
            Result.F_in_param = false;
            Result.F_is_event_handler = false;
            Result.F_result_needed = false;
            Result.F_indent = "";
            Result.F_in_left_side = false;
            Result.F_try_warned = false;
        }

        /// <summary>
        /// Gives every collection field a fresh empty container and every object reference a NONE
        /// instance, so none of them is left null. F_all_fun is built around St_function_decl's
        /// NONE hard link.
        /// </summary>
        public static void Do_init_fields_not_simple(C_Parser Result)
        {
            Result.F_Source = new DynAStr();
            Result.F_Original = new DynAStr();
            Result.F_Line_numbers = new DynAInt();
            Result.F_Compiler_ = AL4_object.NoneObj_AL4_object.hard_link;
            Result.F_table_is_letter = new DynABool();
            Result.F_Class_ = C_Type.NoneObj_C_Type.hard_link;
            Result.F_r = new DynAStr();
            Result.F_m = new DynAStr();
            Result.F_a = new DynAInt();
            Result.F_imported_units = new DynAStr();
            Result.F_imported_al4 = new DynAStr();
            Result.F_all_fun = new DynAObjHard(C_Parser.St_function_decl.NoneObj_St_function_decl.hard_link);
            Result.F_Type_convert_from = new DynAStr();
            Result.F_Type_convert_to = new DynAStr();
            Result.F_for_nesting = new DynAStr();
            Result.F_Delphi_unit_from = new DynAStr();
            Result.F_Delphi_unit_to = new DynAStr();
        }

        /// <summary>
        /// Like New, but skips both field initialisers and passes 2 instead of 0 when creating the
        /// hard link. It reads no other class's NONE object, which lets init_class_C_Parser use it.
        /// </summary>
        public static Ref_obj New_nofields()
        {
            C_Parser Result = new C_Parser();
            Result.hard_link = new Ref_obj(Result, 2);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }

        /// <summary>
        /// Creates the object through New, registers owner on it with Owned_by, and returns the
        /// same hard link.
        /// </summary>
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj X = New();
            X.Obj.Owned_by(owner);
            return X;
        }

        /// <summary>
        /// Must run once before NoneObj_C_Parser or DummyObj_C_Parser is used. Both are built with
        /// New_nofields, so the fields declared here without an initialiser stay null. The NONE
        /// object's count is pinned at -1 and its write is redirected to the dummy. Both objects
        /// then get a Noneclass_C_Parser as DO, replacing the Methods_C_Parser the constructor
        /// made.
        /// </summary>
        public static void init_class_C_Parser()
        {
            NoneObj_C_Parser = (C_Parser)New_nofields().Obj;
            NoneObj_C_Parser.hard_link.Count = -1; // must not be destructed!
            NoneObj_C_Parser.Is_NONE_object = true;
            DummyObj_C_Parser = (C_Parser)New_nofields().Obj;
            NoneObj_C_Parser.write = DummyObj_C_Parser;
            NoneObj_C_Parser.DO = new Noneclass_C_Parser(NoneObj_C_Parser);
            DummyObj_C_Parser.DO = new Noneclass_C_Parser(DummyObj_C_Parser);
        }

        /// <summary>
        /// NONE_base_obj answers with the parent class's NONE object, and NONE_obj_instance with
        /// this class's.
        /// </summary>
        public override AL4_object NONE_base_obj() { return NoneObj_C_Text_parser; }
        public override Ref_obj NONE_obj_instance() { return NoneObj_C_Parser.hard_link; }

        /// <summary>
        /// The cast holds for both the constructor's Methods_C_Parser and the Noneclass_C_Parser
        /// set by init_class_C_Parser.
        /// </summary>
        public new Methods_C_Parser Do { get { return (Methods_C_Parser)DO; } }

        public new static C_Parser NoneObj_C_Parser;
        public new static C_Parser DummyObj_C_Parser;

        public Ref_obj F_Class_;
        public bool F_Ignore_errors;
        public bool F_Case_insensitive;
        public bool F_Allow_assign_to_fields;
        public bool F_Concatenate_by_plus;
        public bool F_Allow_omit_array_brackets;
        public bool F_Not_restrict_nesting;
        public bool F_Ignore_function_result;
        public bool F_Clone_by_default;
        public bool F_Can_compare_reals;
        public DynAStr F_r;
        public DynAStr F_m;
        public DynAInt F_a;
        public bool F_from_kol;
        public DynAStr F_imported_units;
        public bool F_delphi2al4;
        public DynAStr F_imported_al4;
        public long F_base_line;
        public DynAObjHard F_all_fun;
        public DynAStr F_Type_convert_from;
        public DynAStr F_Type_convert_to;
        public bool F_in_construct;
        public bool F_in_destruct;
        public bool F_declaring_local_var;
        public bool F_in_param;
        public bool F_is_event_handler;
        public bool F_result_needed;
        public bool F_in_left_side;
        public DynAStr F_for_nesting;
        public bool F_try_warned;
        public DynAStr F_Delphi_unit_from;
        public DynAStr F_Delphi_unit_to;

        public string F_Syntax_name = "";
        public string F_original_class = "";
        public string F_indent = "";

        /// <summary>
        /// Every instance starts with its own Methods_C_Parser; New and New_nofields then set
        /// Do.This_obj again from the weak link.
        /// </summary>
        public C_Parser()
        {
            DO = new Methods_C_Parser(this);
        }

        /// <summary>
        /// Yields upper-case TRUE or FALSE.
        /// </summary>
        public static string M_bool2str(bool X_B)
        {
            string R_S;
            if (X_B)
            {
                R_S = "TRUE";
                return R_S;
            }
            R_S = "FALSE";
            return R_S;
        }

        /// <summary>
        /// Builds a parser joined to a compiler, a class, a variable and a function named Dummy.
        /// The class holds the parser through its hard F_Parse link. The compiler holds the class
        /// and the function as current. The finally block drops the hard references of the four
        /// locals but not Result's, which passes to the caller.
        /// </summary>
        public static Ref_obj M_Test_parser()
        {
            Ref_obj Result = C_Parser.NoneObj_C_Parser.hard_link;
            Ref_obj _compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
            Ref_obj _class = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj _var = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj _fun = C_Fun.NoneObj_C_Fun.hard_link;
            try
            {
                Object_assign_hard(ref _compiler, C_Compiler.New().Obj);
                ((C_Compiler)_compiler.Obj).Do.CONSTRUCT();
                Object_assign_hard(ref _class, C_Type.New().Obj);
                ((C_Type)_class.Obj).Do.CONSTRUCT();
                Object_assign_hard(ref Result, New().Obj);
                // F_Compiler_ and F_Class_ are set through weak assignment, unlike the class's
                // F_Parse, which is assigned hard.
                Object_assign_weak(ref ((C_Parser)Result.Obj.write).F_Compiler_, _compiler.Obj);
                Object_assign_weak(ref ((C_Parser)Result.Obj.write).F_Class_, _class.Obj);
                ((C_Parser)Result.Obj.write).F_Warning_80 = false;
                // A second compiler, created Owned_by the parser, replaces the first one both in
                // _compiler and in F_Compiler_.
                Object_assign_hard(ref _compiler, C_Compiler.New().Owned_by(Result).Obj);
                ((C_Compiler)_compiler.Obj).Do.CONSTRUCT();
                Object_assign_weak(ref ((C_Parser)Result.Obj.write).F_Compiler_, _compiler.Obj);
                Object_assign_hard(ref ((C_Type)_class.Obj.write).F_Parse, Result.Obj);
                // create _var and assign to _class
                Object_assign_hard(ref _var, C_Var.New().Obj);
                ((C_Var)_var.Obj.write).F_Line = -1;
                Object_assign_weak(ref ((C_Var)_var.Obj.write).F_In_type_, _class.Obj);
                ((C_Var)_var.Obj).Do.CONSTRUCT();
                // System types and constants are set up only after the compiler, class and
                // variable are in place. M_Init_const receives the class's F_Parse, which is this
                // parser.
                C_Type.M_Init_system_types(_compiler);
                ((C_Compiler)_compiler.Obj).Do.M_Init_const(((C_Type)_class.Obj).F_Parse);
                Object_assign_hard(ref ((C_Compiler)_compiler.Obj.write).F_Current_class, _class.Obj);
                // create _fun and assign to _class.F_Method[0]
                Object_assign_hard(ref _fun, C_Fun.New().Obj);
                ((C_Fun)_fun.Obj.write).F_Names.Add("Dummy");
                ((C_Fun)_fun.Obj.write).F_A_Name_1 = "Dummy";
                Object_assign_hard(ref ((C_Fun)_fun.Obj.write).F_Parse, Result.Obj);
                ((C_Fun)_fun.Obj).Do.CONSTRUCT();
                // _fun is owned by _class
                ((C_Type)_class.Obj).F_Method.Add(_fun);
                // Assign _fun to _compiler.F_Current_fun
                Object_assign_hard(ref ((C_Compiler)_compiler.Obj.write).F_Current_fun, _fun.Obj);
                return Result;
            }
            catch (OutOfMemoryException E)
            {
                // Only OutOfMemoryException is caught. It is reported through Any_exception and
                // rethrown when Recursion_counter exceeds 1; otherwise the NONE parser is
                // returned.
                AL4_system.Any_exception(E);
                if (AL4_system.Recursion_counter > 1) throw;
                return C_Parser.NoneObj_C_Parser.hard_link;
            }
            finally
            {
                _compiler.Ref_dec_hard();
                _class.Ref_dec_hard();
                _var.Ref_dec_hard();
                _fun.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Returns a new hard reference to X_A2 unless it is a NONE object, and otherwise to X_A3
        /// whatever it holds. When both are NONE, the result is X_A3.
        /// </summary>
        public static Ref_obj M_ensure_2nd(Ref_obj X_A2, Ref_obj X_A3)
        {
            Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link;
            if (!AL4_system.Is_none(X_A2))
            {
                Object_assign_hard(ref Result, X_A2.Obj);
                return Result;
            }
            Object_assign_hard(ref Result, X_A3.Obj);
            return Result;
        }

        /// <summary>
        /// Scans from the left for the first character that is not an ASCII letter, or whose
        /// Single_symbol is empty, and returns AL4_system.Substring(X_S, 0, i - 1) for that index
        /// i. For abc1, i is 3, giving Substring(X_S, 0, 2). A string made only of letters,
        /// including the empty string, comes back whole.
        /// </summary>
        public static string M_Starting_ident(string X_S)
        {
            string R_S = "";
            long Y_I = 0, Local_stop_1 = 0, Local_start_1 = 0, Local_stop_2 = 0;
            Local_stop_1 = X_S.Length - 1;
            Local_stop_2 = Local_stop_1 + 1;
            Local_start_1 = Y_I;
            for (Y_I = Local_start_1; Y_I < Local_stop_2; (Y_I)++)
            {
                (AL4_system.global_activity_counter)--;
                // Every loop in this file ticks the shared global_activity_counter down and calls
                // check_long_operation once it drops below zero.
                if (AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                };
                if (((AL4_system.Single_symbol(X_S, (int)Y_I)).Length <= 0) || ("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz".IndexOf(AL4_system.Single_symbol(X_S, (int)Y_I)) < 0))
                {
                    R_S = AL4_system.Substring(X_S, 0, (int)(Y_I - 1));
                    return R_S;
                }
            }
            R_S = X_S;
            return R_S;
        }

        /// <summary>
        /// Walks backwards collecting the trailing run of lower-case ASCII letters, prepending each
        /// one, and stops at the first other character. Upper case also stops it, so foo.barBaz
        /// gives az, and an empty string gives an empty result.
        /// </summary>
        public static string M_get_last_ident(string X_S)
        {
            string R_S = "";
            long Y_I = 0, Local_down_1 = 0, Local_start_2 = 0, Local_stop_3 = 0;
            Local_down_1 = X_S.Length - 1;
            Local_stop_3 = (-1);
            Local_start_2 = Local_down_1;
            for (Y_I = Local_start_2; Y_I > Local_stop_3; (Y_I)--)
            {
                (AL4_system.global_activity_counter)--;
                if (AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                };
                if (((AL4_system.Single_symbol(X_S, (int)Y_I)).Length > 0) && ("abcdefghijklmnopqrstuvwxyz".IndexOf(AL4_system.Single_symbol(X_S, (int)Y_I)) >= 0))
                {
                    R_S = AL4_system.Single_symbol(X_S, (int)Y_I) + R_S;
                    continue;
                }
                return R_S;
            }
            return R_S;
        }

        /// <summary>
        /// Masks, in place within X_M, the string or comment that starts at column X_P of line X_L,
        /// and leaves every other character alone. A quote selects state 0, a brace state 1, and a
        /// Single_symbol equal to (* selects state 2; anything else leaves _p_state at -1, and
        /// nothing changes.
        /// </summary>
        public static void M_mask_1_comment(long X_L, long X_P, ArrayStr X_M)
        {
            long _p_i = 0;
            long _p_end = 0;
            string _p_str = "";
            bool _p_all_line = false;
            int _p_state = -1;
            long _i2 = 0;
            // Appending NUL before taking [0] makes an empty symbol select no case instead of
            // failing on an empty string.
            switch(String.Concat(AL4_system.Single_symbol(X_M.get_str((int)X_L), (int)X_P), "\0")[0])
            {
                case '\'':
                    if ((AL4_system.Single_symbol(X_M.get_str((int)X_L), (int)X_P)) == ("'"))
                    {
                        _p_state = 0;
                    }
                    break;
                case '{':
                    if ((AL4_system.Single_symbol(X_M.get_str((int)X_L), (int)X_P)) == ("{"))
                    {
                        _p_state = 1;
                    }
                    break;
                case '(':
                    if ((AL4_system.Single_symbol(X_M.get_str((int)X_L), (int)X_P)) == ("(*"))
                    {
                        _p_state = 2;
                    }
                    break;
            };
            switch(_p_state)
            {
                default:
                    break;
                // String literal: the opening quote and everything up to the first apostrophe left
                // in the line become double quotes. For the line a 'xy' b with X_P 2, the opening
                // quote is replaced first. IndexOf then finds the closer at 5, and columns 2 to 5
                // turn into four double quotes. With no closer, IndexOf gives -1, and only the
                // opening quote changes.
                case 0:
                    X_M.set_str((int)X_L, AL4_system.Change_single_symbol(X_M.get_str((int)X_L), (int)X_P, String.Concat('"')));
                    _p_end = (X_M.get_str((int)X_L)).IndexOf("'");
                    {
                        long Local_stop_1 = _p_end + 1;
                        for (_p_i = X_P + 1; _p_i < Local_stop_1; (_p_i)++)
                        {
                            (AL4_system.global_activity_counter)--;
                            if (AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            };
                            X_M.set_str((int)X_L, AL4_system.Change_single_symbol(X_M.get_str((int)X_L), (int)_p_i, String.Concat('"')));
                        }
                    }
                    break;
                case 1:
                    _p_str = "}";
                    _p_end = (X_M.get_str((int)X_L)).IndexOf(_p_str);
                    // Brace comment: when } is found after column 0 of the same line, columns X_P
                    // through the } become spaces and the case ends.
                    if (_p_end > 0)
                    {
                        {
                            long Local_stop_2 = _p_end + 1;
                            for (_p_i = X_P; _p_i < Local_stop_2; (_p_i)++)
                            {
                                (AL4_system.global_activity_counter)--;
                                if (AL4_system.global_activity_counter < 0)
                                {
                                    AL4_system.check_long_operation();
                                };
                                X_M.set_str((int)X_L, AL4_system.Change_single_symbol(X_M.get_str((int)X_L), (int)_p_i, " "));
                            }
                        }
                        break;
                    }
                    {
                        // Otherwise the comment is blanked line by line from X_L onward, starting
                        // at X_P on the first line and at 0 on later ones, up to each line's end.
                        // A line holding } is blanked through the } and ends the loop; if there is
                        // no }, every remaining line is blanked. For lines x {a and b} y with X_P
                        // 2, the first ends in spaces and the second becomes three spaces then y.
                        long Local_stop_3 = X_M.Count - 1;
                        Local_stop_3++;
                        for (_i2 = X_L; _i2 < Local_stop_3; (_i2)++)
                        {
                            (AL4_system.global_activity_counter)--;
                            if (AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            };
                            _p_end = (X_M.get_str((int)_i2)).IndexOf(_p_str);
                            if (_p_end < 0)
                            {
                                _p_end = (X_M.get_str((int)_i2)).Length - 1;
                            }
                            else
                            {
                                _p_all_line = true;
                                // Adding _p_str.Length - 1 moves _p_end onto the closer's last
                                // character, an offset of 0 for } and 1 for *).
                                _p_end = _p_end + (_p_str.Length - 1);
                            }
                            {
                                long Local_stop_4 = _p_end + 1;
                                for (_p_i = (_i2 == X_L ? X_P : 0); _p_i < Local_stop_4; (_p_i)++)
                                {
                                    (AL4_system.global_activity_counter)--;
                                    if (AL4_system.global_activity_counter < 0)
                                    {
                                        AL4_system.check_long_operation();
                                    };
                                    X_M.set_str((int)_i2, AL4_system.Change_single_symbol(X_M.get_str((int)_i2), (int)_p_i, " "));
                                }
                            }
                            if (_p_all_line)
                            {
                                break;
                            }
                        }
                    }
                    break;
                case 2:
                    // The (* comment follows the same steps as the brace case, using the
                    // two-character closer *).
                    _p_str = "*)";
                    _p_end = (X_M.get_str((int)X_L)).IndexOf(_p_str);
                    if (_p_end > 0)
                    {
                        {
                            // The bound _p_end + 2 is exclusive, so blanking runs through both
                            // characters of *).
                            long Local_stop_5 = _p_end + _p_str.Length;
                            for (_p_i = X_P; _p_i < Local_stop_5; (_p_i)++)
                            {
                                (AL4_system.global_activity_counter)--;
                                if (AL4_system.global_activity_counter < 0)
                                {
                                    AL4_system.check_long_operation();
                                };
                                X_M.set_str((int)X_L, AL4_system.Change_single_symbol(X_M.get_str((int)X_L), (int)_p_i, " "));
                            }
                        }
                        break;
                    }
                    {
                        long Local_stop_6 = X_M.Count - 1;
                        Local_stop_6++;
                        for (_i2 = X_L; _i2 < Local_stop_6; (_i2)++)
                        {
                            (AL4_system.global_activity_counter)--;
                            if (AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            };
                            _p_end = (X_M.get_str((int)_i2)).IndexOf(_p_str);
                            if (_p_end < 0)
                            {
                                _p_end = (X_M.get_str((int)_i2)).Length - 1;
                            }
                            else
                            {
                                _p_all_line = true;
                                _p_end = _p_end + (_p_str.Length - 1);
                            }
                            {
                                long Local_stop_7 = _p_end + 1;
                                for (_p_i = (_i2 == X_L ? X_P : 0); _p_i < Local_stop_7; (_p_i)++)
                                {
                                    (AL4_system.global_activity_counter)--;
                                    if (AL4_system.global_activity_counter < 0)
                                    {
                                        AL4_system.check_long_operation();
                                    };
                                    X_M.set_str((int)_i2, AL4_system.Change_single_symbol(X_M.get_str((int)_i2), (int)_p_i, " "));
                                }
                            }
                            if (_p_all_line)
                            {
                                break;
                            }
                        }
                    }
                    break;
            };
        }

        /// <summary>
        /// Copies X_S and blanks each position where the mask X_M holds a space; the result keeps
        /// the length of X_S. With X_S a{b}c and X_M a, three spaces, c, the result is a, three
        /// spaces, c. Positions that M_mask_1_comment filled with double quotes are not spaces, so
        /// they keep X_S's characters.
        /// </summary>
        public static string M_clear_commented_chars(string X_S, string X_M)
        {
            string R_S = "";
            long _p_i = 0;
            R_S = X_S;
            for (_p_i = 0; _p_i < X_S.Length; (_p_i)++)
            {
                (AL4_system.global_activity_counter)--;
                if (AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                };
                if (((" ")).Equals(AL4_system.Single_symbol(X_M, (int)_p_i)))
                {
                    R_S = AL4_system.Change_single_symbol(R_S, (int)_p_i, " ");
                }
            }
            return R_S;
        }

        /// <summary>
        /// When the two are equal, X_B is returned, which holds the same value.
        /// </summary>
        public static long M_Min(long X_A, long X_B)
        {
            long R_L = 0;
            if (X_A < X_B)
            {
                R_L = X_A;
            }
            else
            {
                R_L = X_B;
            }
            return R_L;
        }

        public static long M_Max(long X_A, long X_B)
        {
            long R_L = 0;
            if (X_A > X_B)
            {
                R_L = X_A;
            }
            else
            {
                R_L = X_B;
            }
            return R_L;
        }

        /// <summary>
        /// Turns text into a constant expression. Runs of printable characters go inside double
        /// quotes, and each double quote becomes the token #QU. Each character whose M_Ord is below
        /// that of a space becomes # plus AL4_system.Str of its code, and any open quoted run is
        /// closed first. Pieces are joined with nothing between them, so a"b gives "a"#QU"b".
        /// </summary>
        public static string M_as_string_const(string X_S)
        {
            string R_S = "";
            bool _p_in_str = false;
            long _p_i = 0;
            _p_in_str = false;
            for (_p_i = 0; _p_i < X_S.Length; (_p_i)++)
            {
                (AL4_system.global_activity_counter)--;
                if (AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                };
                if (((String.Concat('"'))).Equals(AL4_system.Single_symbol(X_S, (int)_p_i)))
                {
                    if (_p_in_str)
                    {
                        R_S = R_S + String.Concat('"');
                        _p_in_str = false;
                    }
                    R_S = R_S + "#QU";
                    continue;
                }
                if (((C_String_functions.M_Ord(AL4_system.Single_symbol(X_S, (int)_p_i)))) < (C_String_functions.M_Ord(" ")))
                {
                    if (_p_in_str)
                    {
                        R_S = R_S + String.Concat('"');
                        _p_in_str = false;
                    }
                    R_S = R_S + "#" + AL4_system.Str((double)C_String_functions.M_Ord(AL4_system.Single_symbol(X_S, (int)_p_i)));
                    continue;
                }
                if (!(_p_in_str))
                {
                    R_S = R_S + String.Concat('"');
                    _p_in_str = true;
                }
                R_S = R_S + AL4_system.Single_symbol(X_S, (int)_p_i);
            }
            if (_p_in_str)
            {
                R_S = R_S + String.Concat('"');
            }
            // An empty input still yields a valid constant: two double quotes.
            if ((R_S).Equals(""))
            {
                R_S = String.Concat('"') + String.Concat('"');
            }
            return R_S;
        }

        /// <summary>
        /// Returns the array suffix, [] or [*], that ends X_Type, or an empty string if there is
        /// none; int[*] gives [*].
        /// </summary>
        public static string M_extract_array_def(string X_Type)
        {
            string R_S = "";
            if (C_String_functions.M_Ending(X_Type, "[]"))
            {
                R_S = "[]";
                return R_S;
            }
            if (C_String_functions.M_Ending(X_Type, "[*]"))
            {
                R_S = "[*]";
            }
            return R_S;
        }

        /// <summary>
        /// Record holding a name, a line and two flags; F_all_fun is a collection built around its
        /// NONE object. Unlike C_Parser, it has no method object.
        /// </summary>
        public class St_function_decl : Structure_any
        {
            /// <summary>
            /// Copies the four fields into a new instance with its own links. All of them are
            /// strings or plain values, so the copy shares no mutable state with the source.
            /// </summary>
            public override Ref_obj Clone()
            {
                St_function_decl _result = new St_function_decl();
                _result.hard_link = new Ref_obj(_result, 1);
                _result.weak_link = new Ref_obj(_result, 1);
                _result.Write = _result;
                _result.f_Name = f_Name;
                _result.f_Line = f_Line;
                _result.f_Is_method = f_Is_method;
                _result.f_Is_public = f_Is_public;
                return _result.hard_link;
            }

            public new static Ref_obj New_nofields()
            {
                St_function_decl result = new St_function_decl();
                result.hard_link = new Ref_obj(result, 1);
                result.weak_link = new Ref_obj(result, 1);
                result.Write = result;
                return result.hard_link;
            }

            /// <summary>
            /// Follows the same NONE and dummy pattern as C_Parser, with the count pinned at -1 and
            /// writes redirected to the dummy, but there is no method object to swap.
            /// </summary>
            public new static void init_class_St_function_decl()
            {
                NoneObj_St_function_decl = (St_function_decl)New_nofields().Obj;
                NoneObj_St_function_decl.hard_link.Count = -1; // must not be destructed!
                NoneObj_St_function_decl.Is_NONE_object = true;
                DummyObj_St_function_decl = (St_function_decl)New_nofields().Obj;
                NoneObj_St_function_decl.write = (Structure_any)DummyObj_St_function_decl;
            }

            public override AL4_object NONE_base_obj() { return null; }
            public override Ref_obj NONE_obj_instance() { return St_function_decl.NoneObj_St_function_decl.hard_link; }

            public new static St_function_decl NoneObj_St_function_decl;
            public new static St_function_decl DummyObj_St_function_decl;

            public string f_Name = "";
            public long f_Line = 0;
            public bool f_Is_method = false;
            public bool f_Is_public = false;

            public new St_function_decl Write { get { return (St_function_decl)write; } set { write = value; } }

            /// <summary>
            /// Unlike New_nofields, it also resets the four fields, to the same values their
            /// declarations already give.
            /// </summary>
            public new static Ref_obj New()
            {
                St_function_decl Result = new St_function_decl();
                Result.hard_link = new Ref_obj(Result, 1);
                Result.weak_link = new Ref_obj(Result, 1);
                Result.Write = Result;
                Do_init_fields_simple(Result);
                Do_init_fields_not_simple(Result);
                return Result.hard_link;
            }

            public static void Do_init_fields_simple(St_function_decl Result)
            {
                Result.f_Name = "";
                Result.f_Line = 0;
                Result.f_Is_method = false;
                Result.f_Is_public = false;
            }

            /// <summary>
            /// Empty because the record has no reference fields to allocate.
            /// </summary>
            public static void Do_init_fields_not_simple(St_function_decl Result)
            {
            }

            /// <summary>
            /// Applies Owned_by to the result of New and returns that same hard link.
            /// </summary>
            public new static Ref_obj New_owned(Ref_obj owner)
            {
                Ref_obj X = New();
                X.Obj.Owned_by(owner);
                return X;
            }
        }
    }
}
