/*
 * Reads the header of a class source for its import statements and its base-class clause,
 * registers each imported class with the compiler and checks limits on how many descendants a base
 * may have. M_Handle_base drives the work: it makes this class the compiler's current class, runs
 * M_Handle_import when no imports are recorded yet, then parses an optional BASE CLASS clause and
 * calls M_check_restriction_on_max_desc. M_Handle_import walks the source lines from the parser's
 * current line, skipping blank lines and comments with help from M_find_ending, and stops at the
 * first other line that does not start with IMPORT. Classes named inline are created at once,
 * while {{name}} entries are collected and resolved afterwards from .import files found on the
 * compiler's source paths. Compiler state such as the error prefix, the current class and the
 * deprecation-warning flag is changed only for the duration of a step and restored in finally
 * blocks.
 */
namespace AL4_project
{
    using AL4;

    public partial class Methods_C_Type : Methods_AL4_object
    {
        /// <summary>
        /// Fills this class's import lists (F_Import_, F_Debug_import_, F_Test_import_,
        /// F_Used_imports_ and F_Friends) in two phases: first it parses IMPORT statements line by
        /// line from the parser's current line, then it expands every collected {{name}} list from
        /// its .import file. The parser's F_Line and F_Pos are moved as statements are read, so the
        /// caller finds the parser at the first line after the import section.
        /// </summary>
        public virtual void M_Handle_import()
        {
            // Starts as the none object so that the release in the outer finally has an object to
            // act on even if an exception comes before the Basic_types assignment.
            Ref_obj v_Imp = C_Type.NoneObj_C_Type.hard_link;
            long v_Last = 0L;
            long v_I = 0L;
            string v_Src = "";
            bool v_Anyway = false;
            bool v_Debug = false;
            bool v_Test = false;
            bool v_Friends = false;
            long v_I1 = 0L;
            long v_I2 = 0L;
            // Collects the names from {{name}} entries; they are only resolved in the second
            // phase, after all IMPORT statements are read.
            DynAStr v_Imports1 = new DynAStr();
            string v_Nam_Str = "";
            Ref_obj v_C_Import = C_Type.NoneObj_C_Type.hard_link;
            string v_Import1 = "";
            string v_Dir = "";
            string v_File_path = "";
            string v_Import1s = "";
            DynAStr v_Words = new DynAStr();
            string v_W = "";
            try
            {
                try
                {
                    // With F_Verbose2 set, the compiler's class level is raised here and lowered
                    // again after the import section, so the trace lines for entering and leaving
                    // this class show the same level number.
                    if (((C_Compiler)this.THIS.Do.M_comp().Obj).F_Verbose2)
                    {
                        ((C_Compiler)this.THIS.Do.M_comp().Obj.write).F_Class_level = ((C_Compiler)this.THIS.Do.M_comp().Obj).F_Class_level + 1L;
                        AL4_system.Write(AL4_system.Localize_str[20 + AL4_project.C_Type.First_localize_item_C_Type] + ' ' + this.THIS.Do.M_Whole_name() + "------->" + AL4_system.Str((double)((C_Compiler)this.THIS.Do.M_comp().Obj).F_Class_level) + '\r' + '\n');
                    }
                    // The error prefix is replaced so that messages raised while importing carry
                    // this class's line and whole name; the saved value is put back in the finally
                    // even when parsing throws.
                    string v_Error_prefix_Save = ((C_Compiler)this.THIS.Do.M_comp().Obj).F_Error_prefix;
                    try
                    {
                        ((C_Compiler)this.THIS.Do.M_comp().Obj.write).F_Error_prefix = AL4_system.Localize_str[21 + AL4_project.C_Type.First_localize_item_C_Type] + ' ' + AL4_system.Str((double)(((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1L)) + AL4_system.Localize_str[22 + AL4_project.C_Type.First_localize_item_C_Type] + ' ' + this.THIS.Do.M_Whole_name() + "), ";
                        // Basic_types is added to F_Import_ and F_Used_imports_ before any
                        // statement is read, so F_Import_ is not empty after this point.
                        // M_Handle_base tests that count before calling here, and an explicit
                        // IMPORT of Basic_types is later reported as a duplicate.
                        AL4_object.Object_assign_hard(ref v_Imp, ((C_Compiler)this.THIS.Do.M_comp().Obj).Do.M_Create_class("Basic_types").Obj);
                        v_Imp.Ref_dec_hard();
                        ((C_Type)this.THIS.hard_link.Obj.write).F_Import_.Add(v_Imp);
                        ((C_Type)this.THIS.hard_link.Obj.write).F_Used_imports_.Add(v_Imp);
                        v_Last = -1L;
                        long _const_for_var1 = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                        long _const_for_var2 = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count + 1L;
                        for (v_I = _const_for_var1; v_I < _const_for_var2; v_I++)
                        {
                            // Every loop in this file decrements the shared activity counter on
                            // each iteration and calls check_long_operation once it drops below
                            // zero.
                            if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                            // Lines at or below v_Last were already consumed by a block comment or
                            // a multi-line IMPORT statement and are skipped.
                            if (v_I > v_Last)
                            {
                                v_Src = C_String_functions.M_Trim(((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)v_I));
                                // Blank lines are passed over without ending the import section.
                                if (!"".Equals(v_Src))
                                {
                                    ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = v_I;
                                    ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0L;
                                    // Two-stage dispatch: the first switch maps the leading symbol
                                    // to a case number and the second acts on it. The '\0'
                                    // appended to selector2 guarantees a character at index 0 even
                                    // when the symbol is empty.
                                    int selector1 = -1;
                                    v_Nam_Str = AL4_system.Single_symbol(v_Src, 0);
                                    string selector2 = v_Nam_Str + '\0';
                                    switch (selector2[0])
                                    {
                                        case (char)(45/*-*/):
                                            if (v_Nam_Str == "-")
                                                selector1 = 0;
                                            break;
                                        case (char)(40/*(*/):
                                            if (v_Nam_Str == "(")
                                                selector1 = 1;
                                            break;
                                        case (char)(47/*/*/):
                                            if (v_Nam_Str == "/")
                                                selector1 = 2;
                                            break;
                                        // A leading '.' matches no case, so selector1 stays -1 and
                                        // the line goes on to the IMPORT test like any other text.
                                        case (char)(46/*.*/):
                                            break;
                                    }
                                    switch (selector1)
                                    {
                                        // A line starting with '-' is handed to the parser's
                                        // comment skipper together with the class's F_all_comment.
                                        // v_Last is not changed here, so the following lines are
                                        // still examined one at a time.
                                        case 0:
                                            {
                                                ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                                                ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_block_comment(((C_Type)this.THIS.hard_link.Obj).F_all_comment);
                                                continue;
                                            }
                                        // "(*" opens a block comment whose last line is the first
                                        // one whose trimmed text ends with "*)". A "(" not
                                        // followed by "*" leaves the switch and reaches the IMPORT
                                        // test.
                                        case 1:
                                            if ("*".Equals(AL4_system.Single_symbol(v_Src, 1)))
                                            {
                                                // M_find_ending starts at the opening line, which
                                                // may close the comment itself. If no closing line
                                                // exists, it returns the source count and every
                                                // remaining line is skipped.
                                                v_Last = this.THIS.Do.M_find_ending("*)", v_I);
                                                continue;
                                            }
                                            break;
                                        case 2:
                                            if (!"*".Equals(AL4_system.Single_symbol(v_Src, 1)))
                                            {
                                                continue;
                                            }
                                            v_Last = this.THIS.Do.M_find_ending("*/", v_I);
                                            continue;
                                    }//^switch
                                    // The first non-blank, non-comment line that does not begin
                                    // with IMPORT ends the whole first phase, leaving F_Line on
                                    // that line.
                                    if (!((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("IMPORT"))
                                    {
                                        break;
                                    }
                                    // The modifier flags are cleared for each statement so they do
                                    // not carry over to the next IMPORT.
                                    v_Anyway = false;
                                    v_Debug = false;
                                    v_Test = false;
                                    v_Friends = false;
                                    long _const_for_var3 = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                                    long _const_for_var4 = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() + 1L;
                                    // Every modifier must follow a comma, as in "IMPORT, DEBUG,
                                    // FRIENDS: ...". The loop stops at the first position without
                                    // a comma, and an unknown word after a comma is reported
                                    // together with the text from M_Next20.
                                    for (v_I1 = _const_for_var3; v_I1 < _const_for_var4; v_I1++)
                                    {
                                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                                        if (!((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
                                        {
                                            break;
                                        }
                                        else if (((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("ANYWAY"))
                                        {
                                            v_Anyway = true;
                                        }
                                        else if (((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("DEBUG"))
                                        {
                                            v_Debug = true;
                                        }
                                        else if (((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("TEST"))
                                        {
                                            v_Test = true;
                                        }
                                        else if (((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("FRIENDS"))
                                        {
                                            v_Friends = true;
                                        }
                                        else
                                        {
                                            ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[23 + AL4_project.C_Type.First_localize_item_C_Type] + ": " + ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                                            break;
                                        }
                                    }//^for
                                    ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(":");
                                    // ANYWAY combined with DEBUG while the compiler is not
                                    // debugging drops the statement: the position is moved past
                                    // the line's last symbol, M_Fin is called and the next source
                                    // line is examined.
                                    if ((v_Anyway) && (v_Debug) && (!((C_Compiler)this.THIS.Do.M_comp().Obj).F_Debugging))
                                    {
                                        v_Anyway = false;
                                        ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() + 1L;
                                        ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                                        continue;
                                    }
                                    // Each iteration reads one entry. The loop leaves through
                                    // break when no comma follows an entry, and the bound of
                                    // 1000001 iterations only caps the count.
                                    long _const_for_var5 = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                                    long _const_for_var6 = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Pos + 1000000L + 1L;
                                    for (v_I2 = _const_for_var5; v_I2 < _const_for_var6; v_I2++)
                                    {
                                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                                        // A "{{name}}" entry names a .import file. Only the
                                        // identifier is stored here; a comma after the closing
                                        // "}}" continues the list.
                                        if (((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("{{"))
                                        {
                                            v_Imports1.Add(((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident());
                                            ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}}");
                                            if (((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
                                                continue;
                                            else
                                                break;
                                        }//^if
                                        v_Nam_Str = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Class_name();
                                        // The first and last characters of the class name are
                                        // dropped, so "{Foo}" (length 5) becomes Substring(…, 1,
                                        // 3) = "Foo".
                                        v_Nam_Str = AL4_system.Substring(v_Nam_Str, 1, v_Nam_Str.Length - 1 - 1);
                                        AL4_object.Object_assign_hard(ref v_C_Import, C_Type.NoneObj_C_Type.hard_link.Obj);
                                        // The flag is saved so the finally can put it back. While
                                        // modifier bit 15 of this class is set, deprecation
                                        // warnings are suppressed only during this one
                                        // M_Create_class call.
                                        bool suppress_deprecated_warn = ((C_Compiler)this.THIS.Do.M_comp().Obj).F_Suppress_deprecated_warn;
                                        try
                                        {
                                            if (((C_Type)this.THIS.hard_link.Obj).F_Modifiers.get_bool(15))
                                                ((C_Compiler)this.THIS.Do.M_comp().Obj.write).F_Suppress_deprecated_warn = true;
                                            AL4_object.Object_assign_hard(ref v_C_Import, ((C_Compiler)this.THIS.Do.M_comp().Obj).Do.M_Create_class(v_Nam_Str).Obj);
                                            v_C_Import.Ref_dec_hard();
                                        }
                                        finally
                                        {
                                            ((C_Compiler)this.THIS.Do.M_comp().Obj.write).F_Suppress_deprecated_warn = suppress_deprecated_warn;
                                        }//^try
                                        // A class may not import itself. The test compares object
                                        // identity with the class being compiled.
                                        if ((object)v_C_Import.Obj == (object)this.THIS.hard_link.Obj)
                                        {
                                            this.THIS.Do.M_err(C_Type.M_EImportItself());
                                        }//^if
                                        // The created class must list the requested braced name
                                        // among its names; otherwise the mismatch is reported with
                                        // the whole name of the class that was found.
                                        if (((C_Type)v_C_Import.Obj).F_Names.IndexOf("{" + v_Nam_Str + "}") < 0L)
                                        {
                                            this.THIS.Do.M_err("Importing class failed: searching class {" + v_Nam_Str + "} but found class " + ((C_Type)v_C_Import.Obj).Do.M_Whole_name());
                                        }//^if
                                        ((C_Type)v_C_Import.Obj.write).F_Not_for_test = true;
                                        if (v_Anyway)
                                        {
                                            ((C_Type)v_C_Import.Obj.write).F_Anyway = true;
                                        }
                                        if (((C_Compiler)this.THIS.Do.M_comp().Obj).F_Verbose2)
                                        {
                                            AL4_system.Write("added: " + ((C_Type)v_C_Import.Obj).Do.M_Whole_name() + '\r' + '\n');
                                        }
                                        // An explicit IMPORT of a class already in F_Import_ is
                                        // reported, for example a second IMPORT of Basic_types.
                                        // Entries read from .import files are instead skipped
                                        // silently when they are already present.
                                        if (((C_Type)this.THIS.hard_link.Obj).F_Import_.IndexOf(v_C_Import) >= 0L)
                                        {
                                            this.THIS.Do.M_err(AL4_system.Localize_str[24 + AL4_project.C_Type.First_localize_item_C_Type] + ": " + v_Nam_Str);
                                        }
                                        // DEBUG takes precedence over TEST, so each inline import
                                        // goes into exactly one of the three lists.
                                        if (v_Debug)
                                        {
                                            ((C_Type)this.THIS.hard_link.Obj.write).F_Debug_import_.Add(v_C_Import);
                                        }
                                        else if (v_Test)
                                        {
                                            ((C_Type)this.THIS.hard_link.Obj.write).F_Test_import_.Add(v_C_Import);
                                        }
                                        else
                                        {
                                            ((C_Type)this.THIS.hard_link.Obj.write).F_Import_.Add(v_C_Import);
                                        }//^if
                                        // FRIENDS records the imported class's first name in this
                                        // class's friend list.
                                        if (v_Friends)
                                        {
                                            ((C_Type)this.THIS.hard_link.Obj.write).F_Friends.Add(((C_Type)v_C_Import.Obj).F_Names.get_str(0));
                                        }//^if
                                        // The imported name is compared, ignoring case, with this
                                        // class's path after its extension is removed. A match is
                                        // reported as a recursive import.
                                        if (C_String_functions.M_Lower(C_File_path.M_Change_ext(((C_Type)this.THIS.hard_link.Obj).F_Path, "")).Equals(C_String_functions.M_Lower(v_Nam_Str)))
                                        {
                                            this.THIS.Do.M_err(C_Type.M_Erecur());
                                        }
                                        // Entries are separated by commas, and anything else ends
                                        // the list.
                                        if (!((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
                                        {
                                            break;
                                        }//^if
                                        // When the comma ends the line, M_Fin is called before the
                                        // next entry is read.
                                        if (((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
                                        {
                                            ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                                        }//^if
                                        v_Last = v_I;
                                    }//^for
                                    // A statement ends with "." or, failing that, must end with
                                    // ";".
                                    if (!((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("."))
                                    {
                                        ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(";");
                                    }//^if
                                    ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                                    // Every line before the parser's line after M_Fin counts as
                                    // consumed, so continuation lines of a multi-line statement
                                    // are not read again as new statements.
                                    v_Last = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Line - 1L;
                                }//^if
                            }//^if
                        }//^for
                        // The flags are cleared before the second phase and are not set in it. As
                        // a result, every class from a .import file goes into F_Import_ without
                        // ANYWAY or FRIENDS handling.
                        v_Anyway = false;
                        v_Debug = false;
                        v_Test = false;
                        v_Friends = false;
                        long _const_for_var7 = v_Imports1.Count;
                        for (long i_t64 = 0L; i_t64 < _const_for_var7; i_t64 += 1L)
                        {
                            v_I = i_t64;
                            if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                            v_Import1 = v_Imports1.get_str((int)v_I);
                            v_Import1s = "";
                            // The compiler's source paths are searched in order, and the first
                            // directory holding name.import wins. M_Trailing_slash adds the
                            // separator between directory and file name.
                            long _const_for_var8 = ((C_Compiler)this.THIS.Do.M_comp().Obj).F_Source_paths.Count;
                            for (long i_t65 = 0L; i_t65 < _const_for_var8; i_t65 += 1L)
                            {
                                v_I1 = i_t65;
                                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                                v_Dir = ((C_Compiler)this.THIS.Do.M_comp().Obj).F_Source_paths.get_str((int)v_I1);
                                if (C_File_path.M_Exists(C_String_functions.M_Trailing_slash(v_Dir) + v_Import1 + ".import"))
                                {
                                    v_Import1s = C_String_functions.M_Trailing_slash(v_Dir) + v_Import1 + ".import";
                                    break;
                                }//^if
                            }//^for
                            // If no source path holds the file, the parser reports it and the name
                            // is skipped.
                            if ("".Equals(v_Import1s))
                                ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("File {{...}} not found: " + v_Import1 + AL4_system.Localize_str[25 + AL4_project.C_Type.First_localize_item_C_Type]);
                            else
                            {
                                // v_File_path holds the file's text. Line breaks become spaces,
                                // double spaces are collapsed and "}{" is split. For example
                                // "{A}{B}\r\n{C}" becomes "{A}{B}  {C}", then "{A}{B} {C}", then
                                // "{A} {B} {C}", and the split yields three words.
                                v_File_path = C_File_path.M_File_to_string(v_Import1s);
                                v_File_path = C_String_functions.M_Replace_all(v_File_path, '\r' + "", " ");
                                v_File_path = C_String_functions.M_Replace_all(v_File_path, '\n' + "", " ");
                                v_File_path = C_String_functions.M_Replace_all(v_File_path, "  ", " ");
                                v_File_path = C_String_functions.M_Replace_all(v_File_path, "}{", "} {");
                                // Words left over from the previous .import file are removed
                                // before splitting the new text.
                                v_Words.Delete_range(0, 2147483647L);
                                C_String_functions.M_Split(v_Words, v_File_path, " ");
                                long _const_for_var9 = v_Words.Count;
                                for (long i_t66 = 0L; i_t66 < _const_for_var9; i_t66 += 1L)
                                {
                                    v_I2 = i_t66;
                                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                                    v_W = v_Words.get_str((int)v_I2);
                                    v_Nam_Str = C_String_functions.M_Trim(v_W);
                                    // Empty words, left over from runs of spaces, are ignored.
                                    if (!"".Equals(v_Nam_Str))
                                    {
                                        // Braces are optional in .import files: "{A}" is stripped
                                        // to "A", and a bare "A" is used as it is.
                                        if ("{".Equals(AL4_system.Single_symbol(v_Nam_Str, 0)))
                                            v_Nam_Str = AL4_system.Substring(v_Nam_Str, 1, v_Nam_Str.Length - 1 - 1);
                                        AL4_object.Object_assign_hard(ref v_C_Import, ((C_Compiler)this.THIS.Do.M_comp().Obj).Do.M_Create_class(v_Nam_Str).Obj);
                                        v_C_Import.Ref_dec_hard();
                                        if ((object)v_C_Import.Obj == (object)this.THIS.hard_link.Obj)
                                        {
                                            this.THIS.Do.M_err(C_Type.M_EImportItself());
                                        }//^if
                                        if (((C_Type)v_C_Import.Obj).F_Names.IndexOf("{" + v_Nam_Str + "}") < 0L)
                                        {
                                            this.THIS.Do.M_err("Importing class failed: searching class {" + v_Nam_Str + "} but found class " + ((C_Type)v_C_Import.Obj).Do.M_Whole_name());
                                        }//^if
                                        ((C_Type)v_C_Import.Obj.write).F_Not_for_test = true;
                                        if (v_Anyway)
                                        {
                                            ((C_Type)v_C_Import.Obj.write).F_Anyway = true;
                                        }
                                        if (((C_Compiler)this.THIS.Do.M_comp().Obj).F_Verbose2)
                                        {
                                            AL4_system.Write("added: " + ((C_Type)v_C_Import.Obj).Do.M_Whole_name() + '\r' + '\n');
                                        }
                                        // Classes already in F_Import_, such as Basic_types, an
                                        // inline import or an earlier word in the same file, are
                                        // skipped without error. Only new classes are added to
                                        // F_Used_imports_ and to an import list.
                                        if (((C_Type)this.THIS.hard_link.Obj).F_Import_.IndexOf(v_C_Import) < 0L)
                                        {
                                            ((C_Type)this.THIS.hard_link.Obj.write).F_Used_imports_.Add(v_C_Import);
                                            if (v_Debug)
                                            {
                                                ((C_Type)this.THIS.hard_link.Obj.write).F_Debug_import_.Add(v_C_Import);
                                            }
                                            else if (v_Test)
                                            {
                                                ((C_Type)this.THIS.hard_link.Obj.write).F_Test_import_.Add(v_C_Import);
                                            }
                                            else
                                            {
                                                ((C_Type)this.THIS.hard_link.Obj.write).F_Import_.Add(v_C_Import);
                                            }//^if
                                            if (v_Friends)
                                            {
                                                ((C_Type)this.THIS.hard_link.Obj.write).F_Friends.Add(((C_Type)v_C_Import.Obj).F_Names.get_str(0));
                                            }//^if
                                            if (C_String_functions.M_Lower(C_File_path.M_Change_ext(((C_Type)this.THIS.hard_link.Obj).F_Path, "")).Equals(C_String_functions.M_Lower(v_Nam_Str)))
                                            {
                                                this.THIS.Do.M_err(C_Type.M_Erecur());
                                            }
                                        }//^if
                                    }//^if
                                }//^for
                            }//^if
                        }//^for
                    }
                    finally
                    {
                        ((C_Compiler)this.THIS.Do.M_comp().Obj.write).F_Error_prefix = v_Error_prefix_Save;
                    }//^try
                    // This lowers the level raised on entry, but only if F_Verbose2 is still set
                    // at this point.
                    if (((C_Compiler)this.THIS.Do.M_comp().Obj).F_Verbose2)
                    {
                        AL4_system.Write("end of handling import of class " + this.THIS.Do.M_Whole_name() + "<-------" + AL4_system.Str((double)((C_Compiler)this.THIS.Do.M_comp().Obj).F_Class_level) + '\r' + '\n');
                        ((C_Compiler)this.THIS.Do.M_comp().Obj.write).F_Class_level = ((C_Compiler)this.THIS.Do.M_comp().Obj).F_Class_level - 1L;
                    }
                }
                catch (System.OutOfMemoryException e)
                {
                    // Out-of-memory is reported through Any_exception. It is rethrown when
                    // Recursion_counter exceeds 1; otherwise the method returns, keeping the
                    // imports added so far.
                    AL4_system.Any_exception(e);
                    if (AL4_system.Recursion_counter > 1)
                        throw;
                    return;
                }//^try
            }
            finally
            {
                // Runs on every exit path, releasing the two class references and emptying the
                // local string lists.
                v_Imp.Ref_dec_hard();
                v_Imports1.Clear();
                v_C_Import.Ref_dec_hard();
                v_Words.Clear();
            }//^try
        }

        public virtual long M_find_ending(string X_Seq, long X_From)
        {
            long Result_v = 0L;
            long v_I = 0L;
            string v_S = "";
            long _const_for_begin_1 = X_From;
            long _const_for_end_2 = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count - 1L + 1L;
            for (v_I = _const_for_begin_1; v_I < _const_for_end_2; v_I++)
            {
                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                v_S = C_String_functions.M_Trim(((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)v_I));
                if (C_String_functions.M_Ending(v_S, X_Seq))
                {
                    return v_I;
                }//^if
            }//^for
            Result_v = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
            return Result_v;
        }

        /// <summary>
        /// Prepares this class's header: it runs the import handling if needed and then reads an
        /// optional "BASE CLASS: {Name}." clause into F_Base_. It then stores the parser position
        /// in F_Line_continue and F_Pos_cont as the point where reading continues.
        /// </summary>
        public virtual void M_Handle_base()
        {
            string v_Base = "";
            Ref_obj v_Comp__Current_class = C_Type.NoneObj_C_Type.hard_link;
            // The compiler's current class is saved and set to this class for the duration of the
            // call, and the finally restores it.
            AL4_object.Object_assign_hard(ref v_Comp__Current_class, ((C_Compiler)this.THIS.Do.M_comp().Obj).F_Current_class.Obj);
            try
            {
                AL4_object.Object_assign_hard(ref ((C_Compiler)this.THIS.Do.M_comp().Obj.write).F_Current_class, this.THIS.hard_link.Obj);
                // M_Handle_import always adds Basic_types, so after one completed run this count
                // is nonzero and imports are not parsed twice.
                if (((C_Type)this.THIS.hard_link.Obj).F_Import_.Count == 0L)
                {
                    this.THIS.Do.M_Handle_import();
                }//^if
                if (AL4_system.Is_none(((C_Type)this.THIS.hard_link.Obj).F_Base_))
                {
                    // Line and position are saved and restored in nested finally blocks, so
                    // reading the BASE clause does not move the parser. F_Line_continue and
                    // F_Pos_cont therefore record the position as it stood before that clause.
                    long v_Save_line = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    try
                    {
                        long v_Save_pos = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                        try
                        {
                            // "BASE" must be followed by "CLASS"; the ":" and the trailing "." are
                            // optional, since the results of those M_Symbol calls are ignored.
                            if (((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("BASE"))
                            {
                                ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("CLASS");
                                ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(":");
                                v_Base = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                                ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".");
                                // The base must start with "{", and its next symbol must equal its
                                // upper-case form. For instance "{foo}" fails because "f" differs
                                // from "F".
                                if ((!"{".Equals(AL4_system.Single_symbol(v_Base, 0))) || (!AL4_system.Single_symbol(v_Base, 1).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(v_Base, 1)))))
                                {
                                    ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[28 + AL4_project.C_Type.First_localize_item_C_Type]);
                                    // The finally blocks still restore the parser and the current
                                    // class, but this return skips setting F_Line_continue and
                                    // F_Pos_cont.
                                    return;
                                }
                                // The base is held as a weak reference. The base class is then
                                // marked as having a descendant before the limit check, which
                                // reads F_Base_.
                                AL4_object.Object_assign_weak(ref ((C_Type)this.THIS.hard_link.Obj.write).F_Base_, this.THIS.Do.M_Find_type(v_Base).Obj);
                                ((C_Type)this.THIS.hard_link.Obj).F_Base_.Ref_dec_weak();
                                ((C_Type)((C_Type)this.THIS.hard_link.Obj).F_Base_.Obj.write).F_Has_descendant = true;
                                this.THIS.Do.M_check_restriction_on_max_desc();
                            }//^if
                        }
                        finally
                        {
                            ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = v_Save_pos;
                        }//^try
                    }
                    finally
                    {
                        ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = v_Save_line;
                    }//^try
                }//^if
            }
            finally
            {
                AL4_object.Object_assign_hard(ref ((C_Compiler)this.THIS.Do.M_comp().Obj.write).F_Current_class, v_Comp__Current_class.Obj);
            }//^try
            ((C_Type)this.THIS.hard_link.Obj.write).F_Line_continue = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            ((C_Type)this.THIS.hard_link.Obj.write).F_Pos_cont = ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        }

        /// <summary>
        /// Counts this class as a descendant of its base when the base's first name is in the
        /// compiler's F_Classes_to_restrict_anc list, and reports an error once the count exceeds
        /// that entry's limit. It requires F_Base_ to be set; F_N_desc, F_N_max_desc and F_All_desc
        /// are read at the same index as the restricted name.
        /// </summary>
        public virtual void M_check_restriction_on_max_desc()
        {
            long v_Ix = 0L;
            long v_N = 0L;
            v_Ix = ((C_Compiler)this.THIS.Do.M_comp().Obj).F_Classes_to_restrict_anc.IndexOf(((C_Type)((C_Type)this.THIS.hard_link.Obj).F_Base_.Obj).F_Names.get_str(0));
            // Bases not on the restricted list are not counted at all.
            if (v_Ix < 0L)
                return;
            // The new count is stored and this class's whole name is added to the base's
            // descendant list before the limit is tested. For example, with a limit of 2 the third
            // descendant gives 3 > 2, and the error lists all three names.
            v_N = ((C_Compiler)this.THIS.Do.M_comp().Obj).F_N_desc.get_int((int)v_Ix) + 1L;
            ((C_Compiler)this.THIS.Do.M_comp().Obj).Do.M_Set_N_desc(v_Ix, v_N);
            ((C_Compiler)this.THIS.Do.M_comp().Obj).Do.M_Add_to_descendents(v_Ix, this.THIS.Do.M_Whole_name());
            if (v_N <= ((C_Compiler)this.THIS.Do.M_comp().Obj).F_N_max_desc.get_int((int)v_Ix))
                return;
            ((C_Parser)((C_Type)this.THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("Amount of descandants from class " + ((C_Type)((C_Type)this.THIS.hard_link.Obj).F_Base_.Obj).F_Names.get_str(0) + " is greater then allowed (" + AL4_system.Str((double)v_N) + " > " + AL4_system.Str((double)((C_Compiler)this.THIS.Do.M_comp().Obj).F_N_max_desc.get_int((int)v_Ix)) + "), all descendents are: " + ((C_Compiler)this.THIS.Do.M_comp().Obj).F_All_desc.get_str((int)v_Ix));
        }
    }
}
