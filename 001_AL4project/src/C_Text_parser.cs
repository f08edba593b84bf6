namespace AL4_project {
    public class C_Text_parser : AL4.AL4_object {
        /// <summary>
        /// Base offset into AL4_system.Localize_str. The static constructor sets it to 278, and
        /// M_Transliteration adds 32 through 69 to it.
        /// </summary>
        public static int First_localize_item_C_Text_parser;
        /// <summary>
        /// Both the NONE and dummy instances stay null until init_class_C_Text_parser runs.
        /// NONE_obj_instance dereferences NoneObj_C_Text_parser, so that initializer must run
        /// first.
        /// </summary>
        public static C_Text_parser NoneObj_C_Text_parser;
        public static C_Text_parser DummyObj_C_Text_parser;
        public AL4.DynAStr F_Source;
        public AL4.DynAStr F_Original;
        public long F_Line;
        public long F_Pos;
        public long F_Recognizing_param;
        public AL4.DynAInt F_Line_numbers;
        public bool F_Translated;
        public AL4.Ref_obj F_Compiler_;
        /// <summary>
        /// Do_init_fields_simple starts this at -1, while F_last_last_length starts at 0.
        /// </summary>
        public long F_last_last_line;
        public long F_last_last_length;
        public bool F_Ending_incl;
        public bool F_Byte_deprecated;
        public bool F_Bool_deprecated;
        public bool F_Dont_remove_dollar;
        public bool F_No_Single_END_warn;
        public bool F_Warning_80;
        public long F_Errors_count;
        public long F_Warnings_count;
        public AL4.DynABool F_table_is_letter;
        /// <summary>
        /// Filled once by the static constructor from a fixed array of 20 strings.
        /// </summary>
        public static AL4.FixAStr DATA;
        /// <summary>
        /// Typed view of the inherited write field. New points it at the object itself. For the
        /// NONE object, init_class_C_Text_parser points it at the dummy instance, so writes made
        /// through NONE.Write land on the dummy and not on the shared NONE object.
        /// </summary>
        public C_Text_parser Write {
            get {
                return (C_Text_parser) write;
            }
            set {
                write = value;
            }
        }
        /// <summary>
        /// These four strings get their values here at declaration. Do_init_fields_simple assigns
        /// them again (F_Dummy_word becomes "DUMMY", F_Temp_word "TEMP"). New_nofields skips that
        /// method, so NONE and dummy objects keep these empty declaration values, and their
        /// container fields stay null.
        /// </summary>
        public string F_Full_path = "";
        public string F_Language_keyw = "";
        public string F_Dummy_word = "";
        public string F_Temp_word = "";
        /// <summary>
        /// Builds a fully initialised parser in a fixed order. It creates the hard link (second
        /// argument 0) and the weak link (second argument 1), then sets Write to the object itself.
        /// Next it binds the Methods object created by the constructor to the weak link's object.
        /// Finally it fills scalars, then containers. The caller receives the hard link, not the
        /// object.
        /// </summary>
        public static AL4.Ref_obj New() {
            C_Text_parser itemX;
            itemX = new C_Text_parser();
            itemX.hard_link = new AL4.Ref_obj(itemX, 0);
            itemX.weak_link = new AL4.Ref_obj(itemX, 1);
            itemX.Write = itemX;
            // Do returns the Methods_C_Text_parser made in the constructor. Its This_obj is taken
            // through the weak link rather than from itemX directly.
            itemX.Do.This_obj = itemX.weak_link.Obj;
            Do_init_fields_simple(itemX);
            Do_init_fields_not_simple(itemX);
            return itemX.hard_link;
        }
        /// <summary>
        /// Resets every scalar field to its starting value. It allocates nothing, so it can run on
        /// an object whose containers already exist.
        /// </summary>
        public static void Do_init_fields_simple(C_Text_parser Result) {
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
            return ;
        }
        /// <summary>
        /// Allocates empty containers. F_Compiler_ starts as the hard link of the generic NONE
        /// AL4_object, so the field is a usable link rather than null.
        /// </summary>
        public static void Do_init_fields_not_simple(C_Text_parser Result) {
            Result.F_Source = new AL4.DynAStr();
            Result.F_Original = new AL4.DynAStr();
            Result.F_Line_numbers = new AL4.DynAInt();
            Result.F_Compiler_ = AL4.AL4_object.NoneObj_AL4_object.hard_link;
            Result.F_table_is_letter = new AL4.DynABool();
            return ;
        }
        /// <summary>
        /// Like New, but the hard link gets 2 as its second argument and neither field initialiser
        /// runs. In this file it is used only by init_class_C_Text_parser to build the NONE and
        /// dummy instances.
        /// </summary>
        public static AL4.Ref_obj New_nofields() {
            C_Text_parser itemX;
            itemX = new C_Text_parser();
            itemX.hard_link = new AL4.Ref_obj(itemX, 2);
            itemX.weak_link = new AL4.Ref_obj(itemX, 1);
            itemX.Write = itemX;
            itemX.Do.This_obj = itemX.weak_link.Obj;
            return itemX.hard_link;
        }
        /// <summary>
        /// Creates a normal parser through New, then registers it with owner before returning its
        /// hard link.
        /// </summary>
        public static AL4.Ref_obj New_owned(AL4.Ref_obj owner) {
            AL4.Ref_obj itemX;
            itemX = New();
            itemX.Obj.Owned_by(owner);
            return itemX;
        }
        /// <summary>
        /// Builds the shared NONE and dummy parsers; this must run before anything asks for
        /// NONE_obj_instance. The NONE object's hard link count is forced to -1, and it is flagged
        /// with Is_NONE_object. Its writes are redirected to the dummy.
        /// </summary>
        public static void init_class_C_Text_parser() {
            NoneObj_C_Text_parser = (C_Text_parser) New_nofields().Obj;
            NoneObj_C_Text_parser.hard_link.Count = -1;
            NoneObj_C_Text_parser.Is_NONE_object = true;
            DummyObj_C_Text_parser = (C_Text_parser) New_nofields().Obj;
            NoneObj_C_Text_parser.write = DummyObj_C_Text_parser;
            // Both special instances get a Noneclass_C_Text_parser as DO, replacing the
            // Methods_C_Text_parser their constructors created.
            NoneObj_C_Text_parser.DO = new Noneclass_C_Text_parser(NoneObj_C_Text_parser);
            DummyObj_C_Text_parser.DO = new Noneclass_C_Text_parser(DummyObj_C_Text_parser);
            return ;
        }
        /// <summary>
        /// Returns null: the class names no base-class NONE object.
        /// </summary>
        public override AL4.AL4_object NONE_base_obj() {
            return null;
        }
        /// <summary>
        /// Every caller receives the same shared NONE hard link. It is null if
        /// init_class_C_Text_parser has not run.
        /// </summary>
        public override AL4.Ref_obj NONE_obj_instance() {
            return NoneObj_C_Text_parser.hard_link;
        }
        /// <summary>
        /// Casts the inherited DO field to this class's methods type.
        /// </summary>
        public Methods_C_Text_parser Do {
            get {
                return (Methods_C_Text_parser) DO;
            }
        }
        /// <summary>
        /// Every instance, including NONE and dummy, first gets a fresh Methods_C_Text_parser.
        /// init_class_C_Text_parser later overrides it for the two special instances.
        /// </summary>
        public C_Text_parser() {
            DO=new Methods_C_Text_parser(this);
            return ;
        }
        /// <summary>
        /// Returns true when X_What occurs inside any list item after that item is lowered. If
        /// X_What contains underscores, any single underscore-separated piece occurring in an item
        /// also counts. An empty X_List gives false.
        /// </summary>
        public static bool M_in_lowered_list_s(string X_What, AL4.ArrayStr X_List) {
            bool RES;
            RES = false;
            string itemS;
            itemS = "";
            AL4.DynAStr lq_whatlist;
            lq_whatlist = new AL4.DynAStr();
            string lq_oneword;
            lq_oneword = "";
            try {
                int tmp00006_077;
                int item77186;
                // The first half of the test is never true, because "_" has length 1. This
                // whole-word pass therefore runs only when X_What has no underscore. If it finds
                // nothing, execution still falls through to the split pass below.
                if ("_".Length <= 0 || (X_What.IndexOf("_")) < 0) {
                    tmp00006_077 = X_List.Count;
                    item77186 = 0;
                    for (; item77186 < tmp00006_077;
                             item77186 ++) {
                        itemS = X_List.get_str(item77186);
                        // The same activity-counter decrement recurs in each loop. Once the global
                        // counter goes negative, check_long_operation is called.
                        if (( AL4.AL4_system.global_activity_counter =  AL4.AL4_system.global_activity_counter - 1) < 0 ) {
                            AL4.AL4_system.check_long_operation();
                        }
                        // Only the list item is lowered; X_What is compared exactly as given.
                        // Uppercase letters in X_What therefore never match a lowered item.
                        if ((C_String_functions.M_Lower(itemS)).IndexOf(X_What) >= 0) {
                            RES = true;
                            return RES;
                        }
                    }
                }
                // The buffer is emptied first, then refilled with the pieces of X_What split at
                // "_". For example, "line_count" is tested as "line", then "count", and the first
                // piece found in any item returns true.
                lq_whatlist.Delete_range(0, int.MaxValue);
                C_String_functions.M_Split(lq_whatlist, X_What, "_");
                int tmp00007_904;
                int item77185;
                int tmp00008_984;
                int item77184;
                tmp00007_904 = lq_whatlist.Count;
                item77185 = 0;
                for (; item77185 < tmp00007_904;
                         item77185 ++) {
                    lq_oneword = lq_whatlist.get_str(item77185);
                    if (( AL4.AL4_system.global_activity_counter =  AL4.AL4_system.global_activity_counter - 1) < 0 ) {
                        AL4.AL4_system.check_long_operation();
                    }
                    tmp00008_984 = X_List.Count;
                    item77184 = 0;
                    for (; item77184 < tmp00008_984;
                             item77184 ++) {
                        itemS = X_List.get_str(item77184);
                        if (( AL4.AL4_system.global_activity_counter =  AL4.AL4_system.global_activity_counter - 1) < 0 ) {
                            AL4.AL4_system.check_long_operation();
                        }
                        if ((C_String_functions.M_Lower(itemS)).IndexOf(lq_oneword) >= 0) {
                            RES = true;
                            return RES;
                        }
                    }
                }
                return RES;
            } finally {
                lq_whatlist.Clear();
            }
        }
        /// <summary>
        /// Returns a copy of X_S with every character between double quotes replaced by "*". The
        /// quote characters themselves are kept. For example, a"bc"d becomes a"**"d. The length
        /// never changes, so an index found in the result is valid in X_S. An unmatched quote masks
        /// everything to the end.
        /// </summary>
        public static string M_fill_st(string X_S) {
            string RES;
            RES = "";
            int lq_i;
            lq_i = 0;
            bool lq_inside;
            lq_inside = false;
            RES = X_S;
            int tmp00007_713;
            int tmp00008_758;
            tmp00008_758 = 0;
            tmp00007_713 = (X_S.Length - 1) + 1;
            lq_i = tmp00008_758;
            for (; lq_i < tmp00007_713;
                     lq_i ++) {
                if (( AL4.AL4_system.global_activity_counter =  AL4.AL4_system.global_activity_counter - 1) < 0 ) {
                    AL4.AL4_system.check_long_operation();
                }
                // Char 34 is the double quote; each one flips the inside state, and it is never
                // masked itself.
                if (((char) ((char) (34))).ToString().Equals(AL4.AL4_system.Single_symbol(X_S, lq_i))) {
                    lq_inside =  ! lq_inside;
                } else if (lq_inside) {
                    RES = AL4.AL4_system.Change_single_symbol(RES, lq_i, "*");
                }
            }
            return RES;
        }
        /// <summary>
        /// Cuts a trailing // comment from one line, ignoring // that appears inside double- or
        /// single-quoted text. A line without // comes back unchanged.
        /// </summary>
        public static string M_Remove_ending_comment(string X_S) {
            string RES;
            RES = "";
            bool lq_in_long_param;
            lq_in_long_param = false;
            bool lq_in_short_param;
            lq_in_short_param = false;
            int item;
            item = 0;
            int lq_i;
            lq_i = 0;
            RES = X_S;
            if ("//".Length <= 0 || (X_S.IndexOf("//")) < 0) {
                return RES;
            }
            lq_in_long_param = false;
            lq_in_short_param = false;
            int tmp00009_620;
            int tmp00008_584;
            // Special case for lines whose trimmed text begins with two single quotes. The scan
            // starts right after the first '' pair and looks for the next ''. If found, the result
            // keeps X_S up to and including that closing pair, and everything after it is dropped.
            // If no closing pair exists, the ordinary scan below runs.
            if ((C_String_functions.M_Starting(C_String_functions.
            M_Trim(X_S), "''"))) {
                item = X_S.IndexOf("''");
                tmp00008_584 = item + 2;
                tmp00009_620 = X_S.Length - 1;
                tmp00009_620 ++;
                lq_i = tmp00008_584;
                for (; lq_i < tmp00009_620;
                         lq_i ++) {
                    if (( AL4.AL4_system.global_activity_counter =  AL4.AL4_system.global_activity_counter - 1) < 0 ) {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (("'".Equals(AL4.AL4_system.Single_symbol(X_S, lq_i)) && "'".Equals(AL4.AL4_system.Single_symbol(X_S, lq_i + 1)))) {
                        // The start and last index passed here keep both characters of the closing
                        // ''. Other calls in this file pass arguments in the same
                        // start-and-last-index form.
                        RES = AL4.AL4_system.Substring(X_S, 0, lq_i + 1);
                        return RES;
                    }
                }
            }
            int tmp00010_795;
            int tmp00011_831;
            tmp00011_831 = 0;
            // General scan over every character. A double quote or a single quote each toggles its
            // own flag, and a / followed by another / ends the line when neither flag is set.
            tmp00010_795 = (X_S.Length - 1) + 1;
            lq_i = tmp00011_831;
            for (; lq_i < tmp00010_795;
                     lq_i ++) {
                if (( AL4.AL4_system.global_activity_counter =  AL4.AL4_system.global_activity_counter - 1) < 0 ) {
                    AL4.AL4_system.check_long_operation();
                }
                int tmp00023_883;
                string tmp00024_913;
                int tmp00005_920;
                tmp00005_920 = -1;
                tmp00024_913 = AL4.AL4_system.Single_symbol(X_S, lq_i).ToString();
                // Appending '\0' makes [0] safe even if Single_symbol returns an empty string. The
                // Equals checks then confirm the whole symbol before a case is chosen.
                switch ((tmp00024_913 + (char) '\0')[0]) {
                case (char) 34:
                    if ((tmp00024_913).Equals(((char)
                    '"').ToString())) {
                        tmp00005_920 = 0;
                    }
                break;
                case (char) 39:
                    if ((tmp00024_913).Equals("'")) {
                        tmp00005_920 = 1;
                    }
                break;
                case (char) 47:
                    if ((tmp00024_913).Equals("/")) {
                        tmp00005_920 = 2;
                    }
                break;}
                tmp00023_883 = tmp00005_920;
                // A double quote only counts when not inside single quotes, and vice versa. This
                // way an apostrophe inside "..." does not start a single-quoted span.
                switch (tmp00023_883) { case 0:
                if ( ! lq_in_short_param) {
                    lq_in_long_param =  ! lq_in_long_param;
                }
                break;case 1:
                if ( ! lq_in_long_param) {
                    lq_in_short_param =  ! lq_in_short_param;
                }
                break;case 2:
                        if ( ! lq_in_long_param &&  ! (lq_in_short_param) && 
                        "/".Equals(AL4.AL4_system.Single_symbol(
                        X_S, lq_i + 1))) {
                            // Keeps the text before the first slash; trailing spaces stay. For
                            // example, x = "a//b" // note returns x = "a//b" followed by the
                            // space, because the first // is inside double quotes.
                            RES = AL4.AL4_system.Substring(X_S, 0, lq_i - 1);
                            return RES;
                        }
                break;}
            }
            return RES;
        }
        /// <summary>
        /// Returns X_N spaces. Counts of 0, 1, 2 and 4 return literal strings directly; any other
        /// count builds the string in a loop.
        /// </summary>
        public static string M_Sp(int X_N) {
            string RES;
            RES = "";
            int lq_i;
            lq_i = 0;
            int tmp00004_823;
            int tmp00003_956;
            int tmp00002_971;
            tmp00002_971 = X_N;
            switch (tmp00002_971) { case 0:
                    return RES;
            case 1:
            RES = " ";
            return RES;
            case 2:
            RES = "  ";
            return RES;
            case 4:
            RES = "    ";
            return RES;
            // The loop runs from 1 to X_N inclusive and appends one space each time. For example,
            // 3 gives three spaces, while zero or a negative count runs no iterations and returns
            // "".
            default:
            tmp00003_956 = 1;
            tmp00004_823 = X_N;
            tmp00004_823 ++;
            lq_i = tmp00003_956;
            for (; lq_i < tmp00004_823;
                     lq_i ++) {
                if (( AL4.AL4_system.global_activity_counter =  AL4.AL4_system.global_activity_counter - 1) < 0 ) {
                    AL4.AL4_system.check_long_operation();
                }
                RES = RES + " ";
            }
            return RES;}
        }
        /// <summary>
        /// Joins a list of names into one compressed string. Each later name is written relative to
        /// the name before it. A leading { or ' on the first name is treated as wrapping shared by
        /// all names, stripped before joining and restored at the end.
        /// </summary>
        public static string M_Whole_name_of(AL4.ArrayStr X_N) {
            string RES;
            RES = "";
            string lq_back;
            lq_back = "";
            string lq_forward;
            lq_forward = "";
            string lq_root;
            lq_root = "";
            string lq_name;
            lq_name = "";
            RES = X_N.get_str(0);
            // A single name is returned untouched, wrapping included.
            if (X_N.Count <= 1) {
                return RES;
            }
            // The Length check is needed because an empty symbol would match IndexOf at 0. The
            // opening symbol and the first name's last character are saved, and both are stripped
            // from RES.
            if (AL4.AL4_system.Single_symbol(RES, 0).Length > 0 && 
            ("{'").IndexOf(AL4.AL4_system.Single_symbol(RES,
             0)) >= 0) {
                lq_back = AL4.AL4_system.Single_symbol(RES, 0);
                lq_forward = AL4.AL4_system.Single_symbol(RES, RES.Length - 1);
                RES = AL4.AL4_system.Substring(RES, 1, RES.Length - 1 - 1);
            }
            lq_root = RES;
            int tmp00005_988;
            int item77180;
            tmp00005_988 = X_N.Count;
            item77180 = 0;
            for (; item77180 < tmp00005_988;
                     item77180 ++) {
                lq_name = X_N.get_str(item77180);
                if (( AL4.AL4_system.global_activity_counter =  AL4.AL4_system.global_activity_counter - 1) < 0 ) {
                    AL4.AL4_system.check_long_operation();
                }
                // Later names lose their first and last character only when the first name was
                // wrapped; this assumes all names share that wrapping.
                if (item77180 != 0) {
                    if ( ! ("").Equals(lq_back)) {
                        lq_name = AL4.AL4_system.Substring(lq_name, 1, lq_name.Length - 1 - 1);
                    }
                    // If the name starts with the previous name, only the extra tail is added
                    // after "|". Otherwise the whole name follows "||". For example, 'abc',
                    // 'abcd', 'xy' becomes 'abc|d||xy'.
                    if ((C_String_functions.M_Starting(lq_name, lq_root))) {
                        RES = RES + "|" + AL4.AL4_system.Substring(lq_name, lq_root.Length, lq_name.Length - 1);
                    } else {
                        RES = RES + "||" + lq_name;
                    }
                    // The root moves on to this (stripped) name, so each name is compared with its
                    // predecessor, not with the first.
                    lq_root = lq_name;
                }
            }
            // The restored wrapping is the first name's own first and last characters.
            RES = lq_back + RES + lq_forward;
            return RES;
        }
        /// <summary>
        /// Removes one pair of outer parentheses, but only when the opening "(" at position 0 is
        /// matched by the final ")". For example, (a+(b)) becomes a+(b), while (a)+(b) and
        /// unbalanced text are returned unchanged.
        /// </summary>
        public static string M_Remove_br(string X_S) {
            string RES;
            RES = "";
            string lq_u;
            lq_u = "";
            bool lq_in;
            lq_in = false;
            int lq_level;
            lq_level = 0;
            int lq_i;
            lq_i = 0;
            int tmp00007_620;
            int tmp00008_660;
            // Text not starting with "(" is returned as is without scanning.
            if ( ! ("(").Equals(AL4.AL4_system.Single_symbol(X_S, 0))) {
                RES = X_S;
                return RES;
            }
            // Parentheses are counted on a masked copy, lq_u, so that brackets inside double
            // quotes are not counted; the result is always cut from the original X_S.
            lq_u = X_S;
            lq_in = false;
            lq_level = 0;
            tmp00008_660 = 0;
            tmp00007_620 = lq_u.Length - 1;
            tmp00007_620 ++;
            lq_i = tmp00008_660;
            for (; lq_i < tmp00007_620;
                     lq_i ++) {
                if (( AL4.AL4_system.global_activity_counter =  AL4.AL4_system.global_activity_counter - 1) < 0 ) {
                    AL4.AL4_system.check_long_operation();
                }
                // Inside quotes, every character is masked, including the closing quote, which
                // also clears the flag. Masking the closing quote stops the opening-quote test
                // just below from seeing it again and re-entering quoted text. For example, in
                // ("x)"), the inner ) is ignored.
                if (lq_in) {
                    if ((((char) ((char) (34))).ToString()).
                    Equals(AL4.AL4_system.Single_symbol(
                    lq_u, lq_i))) {
                        lq_in =  ! lq_in;
                    }
                    lq_u = AL4.AL4_system.Change_single_symbol(lq_u, lq_i, "*");
                }
                if ( ! lq_in && (((char) ((char)
                (34))).ToString()).Equals(AL4.AL4_system.Single_symbol(lq_u,
                 lq_i))) {
                    lq_in = true;
                }
                int tmp00031_895;
                string tmp00032_908;
                int tmp00006_915;
                tmp00006_915 = -1;
                tmp00032_908 = AL4.AL4_system.Single_symbol(lq_u, lq_i).ToString();
                // The same '\0' padding as in M_Remove_ending_comment makes indexing safe. Only
                // "(" and ")" change the nesting level.
                switch ((tmp00032_908 + (char) '\0')[0]) {
                case (char) 40:
                    if ((tmp00032_908).Equals("(")) {
                        tmp00006_915 = 0;
                    }
                break;
                case (char) 41:
                    if ((tmp00032_908).Equals(")")) {
                        tmp00006_915 = 1;
                    }
                break;}
                tmp00031_895 = tmp00006_915;
                switch (tmp00031_895) { case 0:
                    lq_level ++;
                break;case 1:
                        lq_level --;
                        // The first return to level 0 decides everything. If it happens at the
                        // last character, the outer pair encloses the whole text; if it happens
                        // earlier, the first group closes before the end and X_S is kept.
                        if (lq_level == 0) {
                            if (lq_i == lq_u.Length - 1) {
                                RES = AL4.AL4_system.Substring(X_S, 1, X_S.Length - 1 - 1);
                                return RES;
                            }
                            RES = X_S;
                            return RES;
                        }
                    break;}
            }
            // Reached only when the level never returns to 0, i.e. the brackets are unbalanced.
            RES = X_S;
            return RES;
        }
        /// <summary>
        /// Maps one input to a Latin spelling. The input is uppercased, then compared whole (not
        /// per character) against localized strings 32 through 69 past
        /// First_localize_item_C_Text_parser. The first equal entry picks the output, which is
        /// returned exactly as written, upper- or lowercase.
        /// </summary>
        public static string M_Transliteration(string X_From) {
            string RES;
            RES = "";
            string lq_u;
            lq_u = "";
            string lq_res;
            lq_res = "";
            lq_u = C_String_functions.M_Upper(X_From);
            if ((AL4.AL4_system.Localize_str[32 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "A";
            } else if ((AL4.AL4_system.Localize_str[33 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "B";
            } else if ((AL4.AL4_system.Localize_str[34 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "C";
            } else if ((AL4.AL4_system.Localize_str[35 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "CH";
            } else if ((AL4.AL4_system.Localize_str[36 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "D";
            } else if ((AL4.AL4_system.Localize_str[37 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "E";
            } else if ((AL4.AL4_system.Localize_str[38 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "F";
            } else if ((AL4.AL4_system.Localize_str[39 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "G";
            } else if ((AL4.AL4_system.Localize_str[40 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "GZ";
            } else if ((AL4.AL4_system.Localize_str[41 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "H";
            } else if ((AL4.AL4_system.Localize_str[42 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "i";
            } else if ((AL4.AL4_system.Localize_str[43 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "j";
            } else if ((AL4.AL4_system.Localize_str[44 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "k";
            } else if ((AL4.AL4_system.Localize_str[45 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "l";
            } else if ((AL4.AL4_system.Localize_str[46 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "m";
            } else if ((AL4.AL4_system.Localize_str[47 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "n";
            } else if ((AL4.AL4_system.Localize_str[48 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "o";
            } else if ((AL4.AL4_system.Localize_str[49 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "p";
            } else if ((AL4.AL4_system.Localize_str[50 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "q";
            } else if ((AL4.AL4_system.Localize_str[51 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "r";
            } else if ((AL4.AL4_system.Localize_str[52 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "s";
            } else if ((AL4.AL4_system.Localize_str[53 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "t";
            } else if ((AL4.AL4_system.Localize_str[54 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "tch";
            } else if ((AL4.AL4_system.Localize_str[55 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "ts";
            } else if ((AL4.AL4_system.Localize_str[56 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "tsh";
            } else if ((AL4.AL4_system.Localize_str[57 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "tsch";
            } else if ((AL4.AL4_system.Localize_str[58 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "u";
            } else if ((AL4.AL4_system.Localize_str[59 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "v";
            } else if ((AL4.AL4_system.Localize_str[60 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "w";
            } else if ((AL4.AL4_system.Localize_str[61 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "x";
            } else if ((AL4.AL4_system.Localize_str[62 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "y";
            } else if ((AL4.AL4_system.Localize_str[63 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "ya";
            } else if ((AL4.AL4_system.Localize_str[64 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "ye";
            } else if ((AL4.AL4_system.Localize_str[65 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "yi";
            } else if ((AL4.AL4_system.Localize_str[66 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "yo";
            } else if ((AL4.AL4_system.Localize_str[67 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "yu";
            } else if ((AL4.AL4_system.Localize_str[68 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "z";
            } else if ((AL4.AL4_system.Localize_str[69 + First_localize_item_C_Text_parser]).Equals(lq_u)) {
                lq_res = "zh";
            }
            // When no localized entry matches, lq_res is still "", so the result is an empty
            // string.
            RES = lq_res;
            return RES;
        }
        /// <summary>
        /// Runs once before first use of the class. It fixes the localization offset at 278 and
        /// builds DATA.
        /// </summary>
        static C_Text_parser() {
            First_localize_item_C_Text_parser = 278;
            /* initialize static data */ {
                // Twenty entries: the first and last are empty, the "-- is letter" label and the
                // "--" line enclose sixteen rows of '0' and '1' characters, and all are stored
                // unchanged in DATA.
                string[] v = new string[20];
                v[0] = "";
                v[1] = "-- is letter";
                v[2] = "00000000000000000000000000000000000000000000000000000000000000000111111111111111";
                v[3] = "11111111111000000111111111111111111111111110000000000000000000000000000000000000";
                v[4] = "00000000000000000000010000000000111111111111111111111110111111101111111111111111";
                v[5] = "11111110111111111111111111111111111111111111111111111111111111111111111101111111";
                v[6] = "11111111101111111111111111111111111111111111111111111111111111111111111111111011";
                v[7] = "11111111111011111111111111001111111111111100110100001111111111111111111111111111";
                v[8] = "11111111111111110111111111111111111111111111111111111111111111111011111111111111";
                v[9] = "11110000001111100111111111111111110110110101000010010000110100010110010000000100";
                v[10] = "10010000111110000010000000000000000000000000000000000000000000000000000000000000";
                v[11] = "00000000000000000000000000000000000000000000000000000000000000000000000000000000";
                v[12] = "00000000000000000000000000000000000001000000000000000000000000000000000000000000";
                v[13] = "11110011000111000000001011101011111111111111111111011111111111111111111111111111";
                v[14] = "11111111111111111111111111111111111111111111111111101101111101111111111111111111";
                v[15] = "11111111111111111111111111111111111111111111111111111111111111111111111111111111";
                v[16] = "11111111111111111111111111111111110000000011111111111111111111111111111111111111";
                v[17] = "11111111111111111111111111111111111111111111111111111111111111111111111111111111";
                v[18] = "--";
                v[19] = "";
                DATA=new AL4.FixAStr(v);
            }
            return ;
        }
    }
}
