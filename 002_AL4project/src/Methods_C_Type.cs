/*
 * Implements the methods of C_Type for the AL4 compiler. They load a class source through a
 * C_Source loader, parse the class header (names, attributes, modifiers, start of body), load
 * localization pairs, and compute per-class facts such as the whole name, file size, hash and top
 * base class. Every method reaches its object through THIS.hard_link, reading through .Obj and
 * writing through .Obj.write. M_Handle_header and M_Hash_calc read the lines held in the type's
 * parser (F_Parse.F_Source), and M_comp finds the compiler through that parser, so F_Parse must be
 * set first. Several results are cached in fields where zero or an empty value means not yet
 * computed.
 */
using System;
using System.Linq;
using AL4;
using AL4_project;


namespace AL4_project {
    public partial class Methods_C_Type : Methods_AL4_object
    {
        /// <summary>
        /// Reads a text file of name=value lines into two lists that stay parallel: F_Localize_n
        /// gets the part before "=", and F_Localize_s gets, at the same index, an expression
        /// wrapping the part after "=" as a constant typed with the compiler's string type. Both
        /// lists are cleared first, so each call replaces the previous set rather than adding to
        /// it.
        /// </summary>
        public virtual void M_Load_localizations(String X_Path_loc)
        {
            // These locals hold hard references. The finally block releases each one, whether the
            // method returns, is stopped by an exception, or returns early.
            var loc = new DynAStr();
            var file = C_Text_file.NoneObj_C_Text_file.hard_link;
            var s = "";
            var i = new long();
            var em = C_Expr.NoneObj_C_Expr.hard_link;
            try {
                try {
                    // Deleting from 0 up to the largest int empties the array whatever its length.
                    loc.Delete_range(0, 2147483647);
                    AL4_object.Object_assign_hard(ref file, C_Text_file.New().Obj);
                    ((C_Text_file)file.Obj.write).F_Path = X_Path_loc;
                    ((C_Text_file)file.Obj.write).F_Encoding = 2;
                    ((C_Text_file)file.Obj).Do.M_Load((DynAStr)loc);
                    ((C_Type)THIS.hard_link.Obj).F_Localize_n.Clear();
                    ((C_Type)THIS.hard_link.Obj).F_Localize_s.Clear();
                    // j_end is read once before the loop, so the loop runs exactly once per line
                    // that M_Load put into loc.
                    for (int j = 0, j_end = loc.Count; j < j_end; ++j) {
                        // This counter is decremented on every iteration of every loop here, and
                        // once it drops below zero check_long_operation is called, so long loops
                        // keep reaching that check.
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        s = (String)loc.get_str(j);
                        // The position of the first "=" splits the line. The name is the text
                        // before it, and the value is everything after it, up to the end of the
                        // line.
                        i = s.IndexOf("=");
                        ((C_Type)THIS.hard_link.Obj.write).F_Localize_n.Add(AL4_system.Substring((String)s, 0, (int)(i - 1)));
                        // A fresh C_Expr is created for every line. Object_assign_hard replaces
                        // the previous one in em, and the list keeps its own reference to each, so
                        // only the last one is still held by em when the finally block runs.
                        AL4_object.Object_assign_hard(ref em, C_Expr.New().Obj);
                        ((C_Expr)em.Obj.write).F_Operation = 11;
                        AL4_object.Object_assign_hard(ref ((C_Expr)em.Obj.write).F_Var_arg, C_Var.New().Obj);
                        ((C_Var)((C_Expr)em.Obj).F_Var_arg.Obj.write).F_Line = 0;
                        ((C_Var)((C_Expr)em.Obj).F_Var_arg.Obj.write).F_Str_c = (String)AL4_system.Substring((String)s, (int)(i + 1), s.Length - 1);
                        // The type is a weak link to the compiler's string type. CONSTRUCT is
                        // called only after the line and text are set, so it sees a complete
                        // value.
                        AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)em.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_STR.Obj);
                        ((C_Var)(((C_Expr)em.Obj).F_Var_arg.Obj)).Do.CONSTRUCT();
                        ((C_Type)THIS.hard_link.Obj.write).F_Localize_s.Add(em);
                    }
                }
                catch (OutOfMemoryException e) {
                    // An out-of-memory error is reported and the load is abandoned. When recursion
                    // is deeper than one level, it is rethrown to the caller instead of being
                    // swallowed.
                    AL4_system.Any_exception(e);
                    if (AL4_system.Recursion_counter > 1) throw;
                    return;
                }
            }
            finally {
                loc.Clear();
                file.Ref_dec_hard();
                em.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Records the source file's modification time, then builds a C_Source loader. The loader
        /// takes comment removal from the compiler's F_Merge_continued_lines, gets the ASCII choice
        /// from X_Ascii, and has its length check turned off for files whose extension is ".pas" in
        /// any letter case. The loader then loads this type using compiler X_C.
        /// </summary>
        public virtual void M_Load(Ref_obj X_C, bool X_Ascii)
        {
            var r = C_Source.NoneObj_C_Source.hard_link;
            try {
                ((C_Type)THIS.hard_link.Obj.write).F_Time_source = C_File_path.M_Get_file_modified_time_formatted((String)((C_Type)THIS.hard_link.Obj).F_Path);
                AL4_object.Object_assign_hard(ref r, C_Source.New().Obj);
                ((C_Source)r.Obj.write).F_Remove_comments = ((C_Compiler)X_C.Obj).F_Merge_continued_lines;
                ((C_Source)r.Obj.write).F_Check_len = !".pas".Equals((String)C_String_functions.M_Lower((String)C_File_path.M_Ext((String)((C_Type)THIS.hard_link.Obj).F_Path)));
                ((C_Source)r.Obj.write).F_Encoding_ascii = X_Ascii;
                ((C_Source)(r.Obj)).Do.M_Load(THIS.hard_link, (Ref_obj)X_C);
            }
            finally {
                // The loader is only needed during M_Load, so its reference is released here even
                // if loading throws.
                r.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses the class header from the parser's source lines. It skips leading comment blocks,
        /// reads optional "[...]" attributes and the syntax name, then expects CLASS { names }. It
        /// validates and brace-wraps each name, reads the comma-led modifiers and checks their
        /// combinations, and stops at the token that starts the body. The compiler's current class
        /// points at this type while parsing and is restored afterwards.
        /// </summary>
        public virtual void M_Handle_header()
        {
            var first_possible_def = new long();
            var class_comment_is_special = false;
            var i = new long();
            var s = "";
            var a = new DynAStr();
            var j = new long();
            var single_name = "";
            var first_item = new long();
            var last_item = new long();
            var line = new long();
            var pos = new long();
            var modifiers_end = false;
            var nested = false;
            try {
                // Names already present mean the header was parsed before, so a second call does
                // nothing.
                if (((C_Type)THIS.hard_link.Obj).F_Names.Count > 0) return;
                var old_class = C_Type.NoneObj_C_Type.hard_link;
                // The previous current class is saved so the finally block can put it back, even
                // when parsing raises an error.
                AL4_object.Object_assign_hard(ref old_class, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
                try {
                    AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, THIS.hard_link.Obj);
                    if (((C_Compiler)THIS.Do.M_comp().Obj).F_Verbose2) {
                        AL4_system.Write(AL4_system.Localize_str[C_Type.First_localize_item_C_Type] + " " + ((C_Type)THIS.hard_link.Obj).F_Path + "\r\n" +
                        ": Parse.Line=" + AL4_system.Str((double)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line) + " [" + ((String)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line)) + "]" + "\r\n");
                    }
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = 0;
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
                    first_possible_def = -1;
                    if ((AL4_system.ArrayContains(new String[]{
                        "(*/", "/*)"
                    }, (String)C_String_functions.M_Trim((String)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(0))))) {
                        class_comment_is_special = true;
                    }
                    else {
                        first_possible_def = THIS.Do.M_find_ending((String)"/*", (long)0);
                    }
                    // i starts at 0 from its declaration. The loop ends at the first line that
                    // does not begin with a recognised comment marker, leaving the parser's F_Line
                    // on it.
                    for (long i_end = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; i < i_end; i++) {
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        if (i > first_possible_def) {
                            s = (String)C_String_functions.M_Trim((String)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)i));
                            if (!"".Equals(s)) {
                                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = (long)i;
                                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = (long)0;
                                var __choose_1 = -1;
                                // Appending "\0" makes [0] valid even when Single_symbol returns
                                // an empty string. The inner Equals test then picks a case only
                                // when the whole symbol is that single character, not just one
                                // that starts with it.
                                switch(String.Concat((object)AL4_system.Single_symbol(s, 0),"\0")[0]) {
                                case '-':
                                {
                                    // For example, a line starting "-" selects case 0, while a
                                    // symbol that merely begins with "-" leaves __choose_1 at -1
                                    // and ends the scan on this line.
                                    if (AL4_system.Single_symbol(s, 0).Equals("-")) __choose_1 = 0;
                                    break;
                                }
                                case '(':
                                {
                                    if (AL4_system.Single_symbol(s, 0).Equals("(")) __choose_1 = 1;
                                    break;
                                }
                                case '/':
                                {
                                    if (AL4_system.Single_symbol(s, 0).Equals("/")) __choose_1 = 2;
                                    break;
                                }
                                case '*':
                                {
                                    if (AL4_system.Single_symbol(s, 0).Equals("*")) __choose_1 = 3;
                                    break;
                                }
                                case ')':
                                {
                                    // ")" and "." have no case of their own, so such a line ends
                                    // the scan, like any other symbol.
                                    break;
                                }
                                case '.':
                                {
                                    break;
                                }
                                }
                                switch(__choose_1) {
                                case 0:
                                {
                                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_block_comment((DynAStr)((C_Type)THIS.hard_link.Obj).F_all_comment);
                                    // Case 0 skips the block comment that starts here and appends
                                    // its text to F_all_comment.
                                    continue;
                                }
                                case 1:
                                {
                                    if (class_comment_is_special && !"(*/".Equals(s)) {
                                        if ("*".Equals((String)AL4_system.Single_symbol(s, 1))) {
                                            first_possible_def = THIS.Do.M_find_ending((String)"*)", (long)(i + 1));
                                            continue;
                                        }
                                        // This break leaves only the switch, not the for loop.
                                        // Control falls to the code that records the line and ends
                                        // the scan.
                                        break;
                                    }
                                    continue;
                                }
                                case 2:
                                {
                                    if (class_comment_is_special && !"/*)".Equals(s)) {
                                        if ("*".Equals((String)AL4_system.Single_symbol(s, 1))) {
                                            first_possible_def = THIS.Do.M_find_ending((String)"*/", (long)(i + 1));
                                        }
                                    }
                                    continue;
                                }
                                case 3:
                                {
                                    var __choose_2 = -1;
                                    switch(String.Concat((object)AL4_system.Single_symbol(s, 1),"\0")[0]) {
                                    case '/':
                                    {
                                        if (AL4_system.Single_symbol(s, 1).Equals("/")) __choose_2 = 1;
                                        break;
                                    }
                                    case '[':
                                    {
                                        if (AL4_system.Single_symbol(s, 1).Equals("[")) __choose_2 = 0;
                                        break;
                                    }
                                    }
                                    switch(__choose_2) {
                                    case 0:
                                    {
                                        first_possible_def = THIS.Do.M_find_ending((String)"]*", (long)(i + 1));
                                        break;
                                    }
                                    case 1:
                                    {
                                        first_possible_def = THIS.Do.M_find_ending((String)"/*", (long)(i + 1));
                                        break;
                                    }
                                    }
                                    continue;
                                }
                                }
                                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = (long)i;
                                // The first line that is not comment is the header start. Its
                                // index is stored in F_Line, and scanning stops.
                                break;
                            }
                        }
                    }
                    // If the parser is at end of line, M_Fin is called first, so the symbol tests
                    // below look at the next content.
                    if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
                        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                    }
                    // An optional "[...]" block is read before CLASS and must be closed by "]".
                    if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((String)"[")) {
                        THIS.Do.M_interprete_attributes_of_class();
                        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait_det((String)"]", (String)"after language/syntax attributes");
                    }
                    if (!"".Equals(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Syntax_name)) {
                        // The syntax name is upper-cased and split at ".". Only a first part of
                        // exactly "PASCAL" triggers conversion of the source, so for example
                        // "pascal.x" converts and "pas" does not.
                        a.Delete_range(0, 2147483647);
                        C_String_functions.M_Split((DynAStr)a, (String)C_String_functions.M_Upper((String)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Syntax_name), (String)".");
                        if ("PASCAL".Equals((String)a.get_str(0))) {
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Convert_from_pascal();
                        }
                    }
                    if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
                        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                    }
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((String)"CLASS");
                    ((C_Type)THIS.hard_link.Obj.write).F_Line_class = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((String)"{");
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names((DynAStr)((C_Type)THIS.hard_link.Obj).F_Names, (String)"");
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((String)"}");
                    // The walk runs backwards, so deleting entry j does not shift any name not yet
                    // visited.
                    for (j = ((C_Type)THIS.hard_link.Obj).F_Names.Count - 1; j >= 0; j--) {
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        // A name whose first symbol is not uppercase is an error unless M_Any_case
                        // allows any case.
                        if (!C_Type.M_Is_uppercase((String)AL4_system.Single_symbol(((C_Type)THIS.hard_link.Obj).F_Names.get_str((int)j), 0)) && !THIS.Do.M_Any_case()) {
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((String)(AL4_system.Localize_str[1 + C_Type.First_localize_item_C_Type]));
                        }
                        ((C_Type)THIS.hard_link.Obj.write).F_Names.set_str((int)j, (String)("{" + ((C_Type)THIS.hard_link.Obj).F_Names.get_str((int)j) + "}"));
                        // The check runs after wrapping, so names are compared in the same
                        // "{name}" form, and a name already known to the compiler is warned about
                        // and removed.
                        if ((((C_Compiler)THIS.Do.M_comp().Obj).F_All_class_names.IndexOf((String)((C_Type)THIS.hard_link.Obj).F_Names.get_str((int)j))) >= 0) {
                            THIS.Do.M_warn((String)(AL4_system.Localize_str[2 + C_Type.First_localize_item_C_Type] + ": " + ((C_Type)THIS.hard_link.Obj).F_Names.get_str((int)j)));
                            ((C_Type)THIS.hard_link.Obj).F_Names.Delete((int)j);
                        }
                    }
                    // The file name without extension is lowered and wrapped, for example
                    // "dir/Foo.txt" gives "{foo}". A warning follows if neither of the first two
                    // class names matches it, ignoring case.
                    single_name = "{" + C_String_functions.M_Lower((String)C_File_path.M_Change_ext((String)C_File_path.M_Extract_file_name((String)((C_Type)THIS.hard_link.Obj).F_Path), "")) + "}";
                    if (!C_String_functions.M_Lower((String)((C_Type)THIS.hard_link.Obj).F_Names.get_str(0)).Equals(single_name) && !C_String_functions.M_Lower((String)((C_Type)THIS.hard_link.Obj).F_Names.get_str(1)).Equals(single_name)) {
                        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn((String)(AL4_system.Localize_str[3 + C_Type.First_localize_item_C_Type] + ": " + ((C_Type)THIS.hard_link.Obj).F_Path + " (" + AL4_system.Localize_str[4 + C_Type.First_localize_item_C_Type] + " " + ((C_Type)THIS.hard_link.Obj).F_Names.get_str(0) + " " + AL4_system.Localize_str[5 + C_Type.First_localize_item_C_Type] + " " + ((C_Type)THIS.hard_link.Obj).F_Names.get_str(1) + ")"));
                    }
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names((DynAStr)((C_Type)THIS.hard_link.Obj).F_Names);
                    // Modifiers are read from the parser's current position. Each must be preceded
                    // by a comma and may continue onto later lines.
                    line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    for (long line_end = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; line < line_end; line++) {
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        first_item = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                        // The inner loop covers items from the current position to M_Last on the
                        // line. The first item that is not a comma stops both loops through
                        // modifiers_end.
                        last_item = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
                        for (pos = first_item; pos <= last_item; pos++) {
                            if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                            if (!(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((String)","))) {
                                modifiers_end = true;
                                break;
                            }
                            if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
                                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                            }
                            THIS.Do.M_handle_modifier((String)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident());
                        }
                        if (modifiers_end) break;
                    }
                    // The bool slots are indices into F_Modifiers set by M_handle_modifier. When
                    // slot 17 is set, any of slots 2, 3, 5, 6, 8 or 10 is an error, and slots 8
                    // and 9 together are a separate error.
                    if (((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(17)) {
                        nested = ((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(2);
                        nested = nested || ((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(3);
                        nested = nested || ((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(5);
                        nested = nested || ((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(6);
                        nested = nested || ((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(8);
                        nested = nested || ((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(10);
                        if (nested) {
                            THIS.Do.M_err((String)(AL4_system.Localize_str[6 + C_Type.First_localize_item_C_Type]));
                        }
                        if (((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(8) && ((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(9)) {
                            THIS.Do.M_err((String)(AL4_system.Localize_str[7 + C_Type.First_localize_item_C_Type]));
                        }
                    }
                    if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
                        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                    }
                    // The header ends at ".", ";", ":" or "begin". If none of these is found,
                    // BEGIN is required.
                    if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((String)".") && !((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((String)";") && !((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((String)":") && !((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((String)"begin")) {
                        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((String)"BEGIN");
                    }
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                }
                finally {
                    // This restore runs on every exit path, so an error inside the header does not
                    // leave this type as the compiler's current class.
                    AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, old_class.Obj);
                }
            }
            finally {
                // The split buffer is emptied whether parsing succeeds or throws.
                a.Clear();
            }
        }
        public Methods_C_Type (C_Type this_object) { This_obj = this_object; }
        public Methods_C_Type() { }
        /// <summary>
        /// THIS falls back to the shared none object when no object is bound, so callers always get
        /// a C_Type rather than null.
        /// </summary>
        public C_Type THIS { get { return This_obj == null ? C_Type.NoneObj_C_Type: (C_Type)This_obj; } }
        /// <summary>
        /// Returns the full name once the header's names exist. Before that it uses the file name
        /// without extension in braces, keeping its letter case, for example "dir/Foo.txt" gives
        /// "{Foo}".
        /// </summary>
        public virtual String M_Name_of_class()
        {
            var result = "";
            if (((C_Type)THIS.hard_link.Obj).F_Names.Count > 0) {
                result = THIS.Do.M_Whole_name();
            }
            else {
                result = "{" + C_File_path.M_Change_ext((String)C_File_path.M_Extract_file_name((String)((C_Type)THIS.hard_link.Obj).F_Path), "") + "}";
            }
            return result;
        }
        /// <summary>
        /// Fills F_Names_low with lowered copies of F_Names, in the same order, so indices match.
        /// The list is built once. If F_Names is still empty, nothing is added and a later call
        /// tries again.
        /// </summary>
        public virtual void M_Provide_names_lowered()
        {
            var a = "";
            try {
                if (((C_Type)THIS.hard_link.Obj).F_Names_low.Count > 0) return;
                for (int i = 0, i_end = ((C_Type)THIS.hard_link.Obj).F_Names.Count; i < i_end; ++i) {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    a = (String)((C_Type)THIS.hard_link.Obj).F_Names.get_str(i);
                    ((C_Type)THIS.hard_link.Obj.write).F_Names_low.Add((String)C_String_functions.M_Lower((String)a));
                }
            }
            catch (OutOfMemoryException e) {
                // On running out of memory the partly filled list is kept. The error is rethrown
                // only when recursion is deeper than one level.
                AL4_system.Any_exception(e);
                if (AL4_system.Recursion_counter > 1) throw;
            }
        }
        /// <summary>
        /// The whole name is built once from F_Names and cached in F_whole_name. An empty cache
        /// means not yet built, so if the built name is itself empty it is rebuilt on every call.
        /// </summary>
        public virtual String M_Whole_name()
        {
            var result = "";
            if (!"".Equals((String)((C_Type)THIS.hard_link.Obj).F_whole_name)) {
                result = (String)((C_Type)THIS.hard_link.Obj).F_whole_name;
                return result;
            }
            ((C_Type)THIS.hard_link.Obj.write).F_whole_name = C_Text_parser.M_Whole_name_of((DynAStr)((C_Type)THIS.hard_link.Obj).F_Names);
            result = (String)((C_Type)THIS.hard_link.Obj).F_whole_name;
            return result;
        }
        /// <summary>
        /// Follows F_Base_ links up from this type and returns the first type that has no base. It
        /// stops early if the chain reaches a none object.
        /// </summary>
        public virtual Ref_obj M_Top_base()
        {
            var result = C_Type.NoneObj_C_Type.hard_link;
            var d = new long();
            AL4_object.Object_assign_hard(ref result, THIS.hard_link.Obj);
            // At most the number of known classes plus one steps are taken. If the base links form
            // a cycle, the walk still ends and returns whichever type it reached last.
            for (long d_end = ((C_Compiler)THIS.Do.M_Compiler().Obj).F_All_classes.Count + 1; d < d_end; d++) {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                if ((AL4_system.Is_none(result)) || (AL4_system.Is_none(((C_Type)result.Obj).F_Base_))) {
                    return result;
                }
                AL4_object.Object_assign_hard(ref result, ((C_Type)result.Obj).F_Base_.Obj);
            }
            return result;
        }
        /// <summary>
        /// The file size is read once and cached in F_store_file_size, converting the double to a
        /// long through its string form. Zero marks the cache as empty, so an empty file is
        /// measured again on every call.
        /// </summary>
        public virtual long M_File_size()
        {
            var result = new long();
            var n = new double();
            if (((C_Type)THIS.hard_link.Obj).F_store_file_size == 0) {
                n = C_File_path.M_Get_file_size((String)((C_Type)THIS.hard_link.Obj).F_Path);
                ((C_Type)THIS.hard_link.Obj.write).F_store_file_size = AL4_system.Int((AL4_system.Str((double)n)));
            }
            result = ((C_Type)THIS.hard_link.Obj).F_store_file_size;
            return result;
        }
        public virtual long M_Hash_calc()
        {
            var result = new long();
            var s = "";
            var d = new long();
            var j = new long();
            var k = new long();
            // A stored hash of zero means not yet computed. A source whose hash really is zero is
            // recomputed on each call.
            if (((C_Type)THIS.hard_link.Obj).F_store_hash != 0) {
                result = ((C_Type)THIS.hard_link.Obj).F_store_hash;
                return result;
            }
            // Every character of every source line is folded in order: the previous result is
            // doubled and combined by OR with its top bits, then XORed with the character's code
            // from M_Ord. For codes a then b, the first step gives a, and the second gives 2a ^ b
            // while a is below 2^35.
            for (int h = 0, h_end = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; h < h_end; ++ h)  {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                s = (String)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(h);
                for (d = 0; d < s.Length; d++) {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    j = result * 2;
                    // Dividing by 65536 and then by 524288 gives result / 2^35, so the two
                    // steps together take the top bits that the doubling pushes toward the sign.
                    // Keep the order, because folding the divisors into one constant would change
                    // the rounding of negative values.
                    k = result / 65536;
                    k = k / 524288;
                    result = (j | k) ^ C_String_functions.M_Ord(AL4_system.Single_symbol(s, (int)d));
                }
            }
            ((C_Type)THIS.hard_link.Obj.write).F_store_hash = result;
            return result;
        }
        /// <summary>
        /// Gets the compiler through the type's parser link F_Compiler_. When that link is not a
        /// compiler, the none compiler is returned instead.
        /// </summary>
        public virtual Ref_obj M_comp()
        {
            var m = C_Compiler.NoneObj_C_Compiler.hard_link;
            AL4_object.Object_assign_hard(ref m, AL4_system.As_obj(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Compiler_, (Ref_obj)C_Compiler.NoneObj_C_Compiler.hard_link).Obj);
            return m;
        }
        /// <summary>
        /// Calls M_comp, drops one hard reference from the result with Ref_dec_hard, and returns
        /// it.
        /// </summary>
        public virtual Ref_obj M_Compiler()
        {
            var j = C_Compiler.NoneObj_C_Compiler.hard_link;
            AL4_object.Object_assign_hard(ref j, THIS.Do.M_comp().Obj);
            j.Ref_dec_hard();
            return j;
        }
    }

}
