/*
 * Decides whether compiled classes need their tests run. It compares a hash and the file size of
 * each class, and of its tested imports, against values stored in a "Testing" configuration kept
 * per target language. It also records or clears those values after a test run. M_Need_any_tests
 * walks the compiler's classes and stops at the first one for which M_Class_needs_testing reports
 * true. M_Testing_done writes the entry a later check compares against, and M_Testing_failed
 * deletes it so the next check asks for testing again.
 */
using System;
using AL4;

namespace AL4_project {
    /// <summary>
    /// Method set given to the None and Dummy objects by init_class_C_Testing; Erase is overridden
    /// to do nothing, so erasing either shared object has no effect.
    /// </summary>
    public class Noneclass_C_Testing : Methods_C_Testing {
        public Noneclass_C_Testing(C_Testing obj_this) : base(obj_this) { }
        public override void Erase() {}
    }
    public class Methods_C_Testing : Methods_AL4_object {
        /// <summary>
        /// Falls back to the None object when no owner is bound, so an unbound methods object
        /// yields NoneObj_C_Testing through THIS rather than null.
        /// </summary>
        public C_Testing THIS { get { return This_obj == null ? C_Testing.NoneObj_C_Testing  : (C_Testing)This_obj; } }
        public Methods_C_Testing(C_Testing obj_this) { This_obj = obj_this; }
        public Methods_C_Testing() { }
        public override void CONSTRUCT() { base.CONSTRUCT();}
    }
    public class C_Testing : AL4_object {
        public static int First_localize_item_C_Testing;
        public static C_Testing NoneObj_C_Testing;
        public static C_Testing DummyObj_C_Testing;
        public static FixAStr DATA = new FixAStr(new string[] { "" });
        public new C_Testing Write {
            get { return (C_Testing)write; }
            set { write = value; }
        }
        /// <summary>
        /// Builds a fully initialised instance: it creates the hard and weak links, points Write at
        /// the object itself, binds the methods object to it and runs both field initialisers; the
        /// caller receives the hard link.
        /// </summary>
        public static Ref_obj New() {
            C_Testing Result = new C_Testing();
            Result.hard_link = new Ref_obj(Result,0);
            Result.weak_link = new Ref_obj(Result,1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_Testing Result) {}
        public static void Do_init_fields_not_simple(C_Testing Result) {}
        /// <summary>
        /// Same construction as New, but with link kind 2 and without the field initialisers;
        /// init_class_C_Testing uses it for the None and Dummy objects.
        /// </summary>
        public static Ref_obj New_nofields() {
            C_Testing Result = new C_Testing();
            Result.hard_link = new Ref_obj(Result,2);
            Result.weak_link = new Ref_obj(Result,1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        /// <summary>
        /// Creates the object through New, then hands it to owner through Owned_by.
        /// </summary>
        public static Ref_obj New_owned(Ref_obj owner) {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        /// <summary>
        /// Must run before THIS or NONE_obj_instance is used, since both read NoneObj_C_Testing.
        /// </summary>
        public static void init_class_C_Testing() {
            NoneObj_C_Testing = (C_Testing)New_nofields().Obj;
            // A count of -1 together with Is_NONE_object marks this instance as the shared None
            // object.
            NoneObj_C_Testing.hard_link.Count = -1;
            NoneObj_C_Testing.Is_NONE_object = true;
            DummyObj_C_Testing = (C_Testing)New_nofields().Obj;
            // Writes through the None object's write reference land on the Dummy object, so the
            // None object itself keeps its field values.
            NoneObj_C_Testing.write = DummyObj_C_Testing;
            NoneObj_C_Testing.DO = new Noneclass_C_Testing(NoneObj_C_Testing);
            DummyObj_C_Testing.DO = new Noneclass_C_Testing(DummyObj_C_Testing);
        }
        public override AL4_object NONE_base_obj() { return null; }
        public override Ref_obj NONE_obj_instance() { return NoneObj_C_Testing.hard_link;}
        public Methods_C_Testing Do { get { return (Methods_C_Testing)DO; } }
        public C_Testing() { DO = new Methods_C_Testing(this); }
        /// <summary>
        /// Returns true as soon as one class of compiler X_C needs testing. The $ALLTESTS and
        /// $NOTESTS markers in the compiler's defined names override the per-class check, and
        /// $ALLTESTS is tested first, so it wins when both appear.
        /// </summary>
        public static bool M_Need_any_tests(Ref_obj X_C) {
            bool Result = false;
            // C starts at the None type's hard link, so the finally block can release it even when
            // there are no classes to loop over.
            Ref_obj C = C_Type.NoneObj_C_Type.hard_link;
            try {
                if (((C_Compiler)X_C.Obj).F_Defined_name.IndexOf("$ALLTESTS") >= 0) {
                    Result = true;
                    return Result;
                }
                if (((C_Compiler)X_C.Obj).F_Defined_name.IndexOf("$NOTESTS") >= 0) {
                    Result = false;
                    return Result;
                }
                int __f0, i;
                for (__f0 = ((C_Compiler)X_C.Obj).F_All_classes.Count, i = 0; i < __f0; i++) {
                    AL4_object.Object_assign_hard(ref C,((C_Compiler)X_C.Obj).F_All_classes.get_obj(( int) (i )).Obj);
                    // Each pass decrements the shared activity counter and calls
                    // check_long_operation once the counter falls below zero.
                    if ((--AL4_system.global_activity_counter) < 0) {
                        AL4_system.check_long_operation();
                    }
                    if (M_Class_needs_testing(C)) {
                        Result = true;
                        return Result;
                    }
                }
                return Result;
            } finally {
                C.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses an integer leniently: digits accumulate left to right, a '-' anywhere makes the
        /// result negative, and every other character is skipped. For example, "-1_2.3" yields the
        /// digits 1, 2 and 3, so 123, then -123. An empty string gives 0, and the accumulated value
        /// gets no range check.
        /// </summary>
        public static long M_Int(string X_S) {
            long Result = 0;
            long i;
            bool minus = false;
            long __f0;
            long __f1 = X_S.Length-1;
            __f1++;
            __f0 = 0;
            i=__f0;
            for (; i < __f1; i++) {
                if ((--AL4_system.global_activity_counter) < 0) {
                    AL4_system.check_long_operation();
                }
                int IfItem0 = -1;
                string empty_str_1 = AL4_system.Single_symbol(X_S, ( int ) (i));
                if (empty_str_1.Equals( "-" )) {
                    IfItem0 = 0;
                } else if (empty_str_1.Equals( "_" )) {
                    IfItem0 = 1;
                } else if (empty_str_1.Equals( "0" )) {
                    IfItem0 = 2;
                } else if (empty_str_1.Equals( "1" )) {
                    IfItem0 = 2;
                } else if (empty_str_1.Equals( "2" )) {
                    IfItem0 = 2;
                } else if (empty_str_1.Equals( "3" )) {
                    IfItem0 = 2;
                } else if (empty_str_1.Equals( "4" )) {
                    IfItem0 = 2;
                } else if (empty_str_1.Equals( "5" )) {
                    IfItem0 = 2;
                } else if (empty_str_1.Equals( "6" )) {
                    IfItem0 = 2;
                } else if (empty_str_1.Equals( "7" )) {
                    IfItem0 = 2;
                } else if (empty_str_1.Equals( "8" )) {
                    IfItem0 = 2;
                } else if (empty_str_1.Equals( "9" )) {
                    IfItem0 = 2;
                } else if (empty_str_1.Equals( "." )) {
                    
                } else if (empty_str_1.Equals( "/" )) {
                    
                }
                switch (IfItem0) {
                    case 0 : {
                        minus = true;
                        break;
                    }
                    case 1 : {
                        break;
                    }
                    case 2 : {
                        // Adds the digit as its character code minus that of '0'; with Result 12
                        // and the symbol '7' this gives 12*10+7 = 127.
                        Result = Result * 10 + C_String_functions.M_Ord(AL4_system.Single_symbol(X_S, ( int ) (i))) - C_String_functions.M_Ord("0");
                        break;
                    }
                    default : {
                        break;
                    }
                }
            }
            if (minus) {
                Result = - Result;
            }
            return Result;
        }
        /// <summary>
        /// Returns false for a class with no tests and honours its compiler's $ALLTESTS and
        /// $NOTESTS markers. Otherwise it returns true when the class has no stored entry, when its
        /// stored hash or size differs from the current one, or when an import that has tests or an
        /// entry is unrecorded or out of date.
        /// </summary>
        public static bool M_Class_needs_testing(Ref_obj X_C) {
            bool Result = false;
            long sum;
            long size;
            Ref_obj Cfg = C_Config.NoneObj_C_Config.hard_link;
            DynAStr list = new DynAStr();
            Ref_obj Imp = C_Type.NoneObj_C_Type.hard_link;
            bool needs_testing;
            try {
                if (((C_Type)X_C.Obj).F_Test.Count == 0) {
                    return Result;
                }
                if (((C_Compiler)((C_Type)X_C.Obj).Do.M_Compiler().Obj).F_Defined_name.IndexOf("$ALLTESTS") >= 0) {
                    Result = true;
                    return Result;
                }
                if (((C_Compiler)((C_Type)X_C.Obj).Do.M_Compiler().Obj).F_Defined_name.IndexOf("$NOTESTS") >= 0) {
                    Result = false;
                    return Result;
                }
                sum = ((C_Type)X_C.Obj).Do.M_Hash_calc();
                size = ((C_Type)X_C.Obj).Do.M_File_size();
                // Entries live in the "AL-IV" configuration under "Testing\\" plus the target
                // language, so results are kept apart for each target language.
                AL4_object.Object_assign_hard(ref Cfg,C_Config.M_New_read_config("AL-IV",0,"Testing\\" + C_Generator.M_TARGET_LANG(((C_Type)X_C.Obj).Do.M_Compiler())).Obj);
                Cfg.Ref_dec_hard();
                // No entry means the class was never recorded by M_Testing_done, or
                // M_Testing_failed removed it.
                if (!((C_Config)Cfg.Obj).Do.M_Present(((C_Type)X_C.Obj).Do.M_Whole_name())) {
                    Result = true;
                    return Result;
                }
                list.Delete_range(0,2147483647);
                // The stored value is the space-separated text written by M_Testing_done, and only
                // its first two tokens, hash and size, are compared after M_Int. For example, a
                // stored "4711 2048 ..." checked against hash 4711 and size 2049 gives true.
                C_String_functions.M_Split(list,((C_Config)Cfg.Obj).Do.M_Str(((C_Type)X_C.Obj).Do.M_Whole_name()),"\x20");
                if (M_Int(list.get_str(0)) != sum || M_Int(list.get_str(1)) != size) {
                    Result = true;
                    return Result;
                }
                int __f1, I;
                for (__f1 = ((C_Type)X_C.Obj).F_Import_.Count, I = 0; I < __f1; I++) {
                    AL4_object.Object_assign_hard(ref Imp,((C_Type)X_C.Obj).F_Import_.get_obj(( int) (I )).Obj);
                    if ((--AL4_system.global_activity_counter) < 0) {
                        AL4_system.check_long_operation();
                    }
                    needs_testing = ((C_Config)Cfg.Obj).Do.M_Present(((C_Type)Imp.Obj).Do.M_Whole_name());
                    // An import is examined only if it has an entry or has tests. One with tests
                    // but no entry makes this class need testing, and imports with neither are
                    // skipped.
                    if (needs_testing || ((C_Type)Imp.Obj).F_Test.Count != 0) {
                        if (!needs_testing) {
                            Result = true;
                            return Result;
                        }
                        sum = ((C_Type)Imp.Obj).Do.M_Hash_calc();
                        size = ((C_Type)Imp.Obj).Do.M_File_size();
                        C_String_functions.M_Split(list,((C_Config)Cfg.Obj).Do.M_Str(((C_Type)Imp.Obj).Do.M_Whole_name()),"\x20");
                        if (M_Int(list.get_str(0)) != sum || M_Int(list.get_str(1)) != size) {
                            Result = true;
                            return Result;
                        }
                    }
                }
                return Result;
            } finally {
                Cfg.Ref_dec_hard();
                list.Clear();
                Imp.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Stores the current hash and file size of X_C, followed by X_P converted with
        /// AL4_system.Str, as one space-separated value under the class's whole name.
        /// </summary>
        public static void M_Testing_done(Ref_obj X_C,double X_P) {
            Ref_obj Cfg = C_Config.NoneObj_C_Config.hard_link;
            string S = "";
            try {
                AL4_object.Object_assign_hard(ref Cfg,C_Config.M_New_write_config("AL-IV",0,"Testing\\" + C_Generator.M_TARGET_LANG(((C_Type)X_C.Obj).Do.M_Compiler())).Obj);
                Cfg.Ref_dec_hard();
                S = ((C_Type)X_C.Obj).Do.M_Hash_calc().ToString();
                S = S + "\x20" + ((C_Type)X_C.Obj).Do.M_File_size().ToString();
                S = S + "\x20" + AL4_system.Str(X_P);
                ((C_Config)Cfg.Obj).Do.M_Set_s(((C_Type)X_C.Obj).Do.M_Whole_name(),S);
            } finally {
                Cfg.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Deletes the class's entry, so M_Class_needs_testing reports true for it on the next
        /// check.
        /// </summary>
        public static void M_Testing_failed(Ref_obj X_C) {
            Ref_obj Cfg = C_Config.NoneObj_C_Config.hard_link;
            try {
                AL4_object.Object_assign_hard(ref Cfg,C_Config.M_New_write_config("AL-IV",0,"Testing\\" + C_Generator.M_TARGET_LANG(((C_Type)X_C.Obj).Do.M_Compiler())).Obj);
                Cfg.Ref_dec_hard();
                ((C_Config)Cfg.Obj).Do.M_Delete_value(((C_Type)X_C.Obj).Do.M_Whole_name());
            } finally {
                Cfg.Ref_dec_hard();
            }
        }
    }
}
