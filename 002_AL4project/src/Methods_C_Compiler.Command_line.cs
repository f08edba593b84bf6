/*
 * Builds the compiler's settings from its command line. The program arguments, or the raw command
 * line when they are disabled or empty, are joined into one text line and handed to a C_Parser,
 * which reads it token by token. Quoted or bare words become source files, resolved through a
 * chain of extensions. Words starting with / or - are options that set fields on the C_Compiler,
 * and an @ option splices an options file's lines into the parser source so they are read as if
 * typed. After the loop, defaults and cross-checks settle destination, optimizations and
 * debugging, and the full option text is compared with compilation.options in the destination: any
 * difference sets F_Rebuild_all, and the current text is saved there.
 */
using System;
using AL4;
namespace AL4_project
{
    public partial class Methods_C_Compiler : AL4.Methods_AL4_object
    {
        /// <summary>
        /// All results land in fields of the compiler reached through THIS, and problems go through
        /// M_Error and M_Warning instead of a return value. The parser and text files created here
        /// are held by hard references that the finally block releases.
        /// </summary>
        public virtual void M_Parse_command_line()
        {
            // The parser owns the option text: its F_Source list starts with the joined command
            // line and grows as @ files are spliced in, and F_Line and F_Pos mark where reading
            // stands.
            AL4.Ref_obj VAR_parser = AL4_project.C_Parser.NoneObj_C_Parser.hard_link;
            string VAR_command_line = "";
            long VAR_i = 0L;
            // Loop index shared by the argument-joining loop and the three later loops over the
            // parser source and the saved options; each loop sets it first, so none depends on the
            // value left by another.
            long VAR_i_C_Methods_C_Compiler_37796 = 0L;
            string VAR_s = "";
            string VAR_name = "";
            long VAR_pos0 = 0L;
            string VAR_line = "";
            string VAR_next_char = "";
            AL4.Ref_obj VAR_source_file = AL4_project.C_Text_file.NoneObj_C_Text_file.hard_link;
            // Lines read from one @ options file; emptied before each load so a second @ option
            // does not see the first file's lines again.
            AL4.DynAStr VAR_file_options = new DynAStr();
            string VAR_s2 = "";
            long VAR_i_C_Methods_C_Compiler_49083 = 0L;
            bool VAR_binary_append = false;
            bool VAR_append = false;
            bool VAR_for_test = false;
            string VAR_append_tag = "";
            string VAR_copy_path = "";
            long VAR_i_C_Methods_C_Compiler_52049 = 0L;
            string VAR_description_begin = "";
            long VAR_n_descriptions = 0L;
            // Lines of compilation.options from an earlier run, used only in the comparison that
            // decides F_Rebuild_all.
            AL4.DynAStr VAR_map = new DynAStr();
            // True while the saved lines match the current ones line for line; a false value is
            // what triggers the full rebuild.
            bool VAR_options_changed = false;
            AL4.Ref_obj VAR_options_file = AL4_project.C_Text_file.NoneObj_C_Text_file.hard_link;
            try
            {
                // The options are parsed with the same parser used for source, so quoting,
                // identifiers and numbers follow its rules. F_Compiler_ points back at this
                // compiler, and F_Class_ gets the none object of C_Type.
                AL4.AL4_object.Object_assign_hard(ref VAR_parser, AL4_project.C_Parser.New().Obj);
                AL4.AL4_object.Object_assign_weak(ref ((AL4_project.C_Parser)(VAR_parser.Obj.write)).F_Compiler_, THIS.hard_link.Obj);
                AL4.AL4_object.Object_assign_weak(ref ((AL4_project.C_Parser)(VAR_parser.Obj.write)).F_Class_, AL4_project.C_Type.NoneObj_C_Type.hard_link.Obj);
                ((AL4_project.C_Parser)(VAR_parser.Obj.write)).F_Warning_80 = ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Warning_80;
                ((AL4_project.C_Parser)(VAR_parser.Obj.write)).F_Dont_remove_dollar = true;
                // When F_NO_USE_PARAMETERS is clear, each argument from index 0 up to
                // M_Count_param()-1 is appended with one trailing space; for example, the
                // arguments prog, a.al4 and /v give "prog a.al4 /v ", and the trim below drops the
                // last space.
                if (!( ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_NO_USE_PARAMETERS )) {
                    VAR_command_line = "";
                    for (
                    VAR_i_C_Methods_C_Compiler_37796 = 0L;
                    VAR_i_C_Methods_C_Compiler_37796<(C_System_functions.M_Count_param() - 1L + 1L);
                    VAR_i_C_Methods_C_Compiler_37796++) {
                        // Every loop here uses the same countdown: the shared counter drops by one
                        // per pass, and check_long_operation runs once it goes negative.
                        AL4.AL4_system.global_activity_counter--;
                        if (AL4.AL4_system.global_activity_counter < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        VAR_command_line = VAR_command_line + AL4_project.C_System_functions.M_Parameter((int)VAR_i_C_Methods_C_Compiler_37796) + " ";
                    }
                }
                // An empty or all-space result, which is also the case when parameters are
                // disabled since the text starts empty, falls back to the raw text from
                // M_get_command_line.
                if ("".Equals(AL4_project.C_String_functions.M_Trim(VAR_command_line))) {
                    VAR_command_line = AL4_project.C_Compiler.M_get_command_line();
                }
                // The trimmed text becomes the first line of the parser source. @ files later
                // insert lines after it, and the whole list is what gets saved as
                // compilation.options at the end.
                VAR_command_line = AL4_project.C_String_functions.M_Trim(VAR_command_line);
                ((AL4_project.C_Parser)(VAR_parser.Obj.write)).F_Source.Add(VAR_command_line);
                // The first token is consumed and discarded, read as a quoted string or up to the
                // next space, so the first word of the line is neither a source file nor an
                // option.
                if ("\"".Equals(((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Next_char())) {
                    ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_String_const(true);
                } else {
                    ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Skip_to(" ");
                }
                // Each pass reads one token. The bound of 1000001 passes only caps the loop; the
                // normal way out is the break at end of source.
                for (
                VAR_i = 0L;
                VAR_i<(1000000L + 1L);
                VAR_i++) {
                    AL4.AL4_system.global_activity_counter--;
                    if (AL4.AL4_system.global_activity_counter < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Skip_sp();
                    // End of a line and end of the whole source are tested separately: finishing
                    // one line calls M_Fin and the loop goes on, and only the end of the source
                    // stops it, so lines spliced in by @ files are still read.
                    if (((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_End_of_line()) {
                        ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Fin();
                    }
                    ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Skip_sp();
                    if (((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_End_of_source()) {
                        break;
                    }
                    // Per-token state: VAR_s receives a file name and VAR_name an option name, and
                    // at most one of them is non-empty for the rest of the pass.
                    VAR_s = "";
                    VAR_name = "";
                    // Start of the token; it is taken again once the option name has been read, so
                    // options that need an argument can tell whether anything was consumed.
                    VAR_pos0 = ((AL4_project.C_Parser)(VAR_parser.Obj)).F_Pos;
                    VAR_next_char = ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Next_char();
                    // Three token shapes: a quoted string is a file name, a word starting with /
                    // or - is an option, and any other word, up to the next space, is a file name.
                    if ("\"".Equals(VAR_next_char)) {
                        VAR_s = ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_String_const(true);
                    }
                    else if ("/".Equals(VAR_next_char) || "-".Equals(VAR_next_char)) {
                        ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Skip_char();
                        // /[name] sets the section, but only while no section is set yet.
                        // M_Skip_to takes the text up to the ], M_Wait consumes the bracket, and
                        // continue skips both file and option handling. Once a section is set, a
                        // later /[ is not treated as a section.
                        if (("".Equals(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_section) && ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("["))) {
                            ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_section=((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Skip_to("]");
                            ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Wait("]");
                            continue;
                        }
                        else if (((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("@")) {
                            // /@file and /at file both lead to the options-file case in the switch
                            // below.
                            VAR_name = "@";
                        }
                        else if (((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("!")) {
                            // The ! is kept and the identifier lowercased, so -!AutoInline becomes
                            // "!autoinline" and matches its case below.
                            VAR_name = "!" + AL4_project.C_String_functions.M_Lower(((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Ident());
                        }
                        // Tried only when no @ or ! prefix matched, so a $ option never carries
                        // one of those prefixes.
                        if ("".Equals(VAR_name) && ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("$")) {
                            VAR_name = "$";
                        }
                        if ("".Equals(VAR_name)) {
                            // Plain option names are lowercased, so /VERBOSE and /Verbose both
                            // match "verbose" in the switch. An empty identifier leaves the name
                            // empty and reaches the unknown-option error.
                            VAR_name = AL4_project.C_String_functions.M_Lower(((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Ident());
                        }
                    }
                    else {
                        VAR_s = ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Skip_to(" ");
                    }
                    // Environment references in a file name are expanded before the existence
                    // checks. For an option VAR_s is still empty, so the pass goes on to the
                    // switch.
                    VAR_s = AL4_project.C_Compiler.M_Decode_env(VAR_s);
                    if (!"".Equals(VAR_s)) {
                        // Extension fallback: a missing name is retried with F_Ext, then F_Ext2,
                        // F_Ext3 and finally .AL4, each change applied to the latest try. For
                        // example, "demo" that doesn't exist is tried with each extension in turn
                        // until one of them exists.
                        if (!AL4_project.C_File_path.M_Exists(VAR_s)) {
                            VAR_s = AL4_project.C_File_path.M_Change_ext(VAR_s, ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Ext);
                        }
                        if (!AL4_project.C_File_path.M_Exists(VAR_s)) {
                            VAR_s = AL4_project.C_File_path.M_Change_ext(VAR_s, ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Ext2);
                        }
                        if (!AL4_project.C_File_path.M_Exists(VAR_s)) {
                            VAR_s = AL4_project.C_File_path.M_Change_ext(VAR_s, ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Ext3);
                        }
                        if (!AL4_project.C_File_path.M_Exists(VAR_s)) {
                            VAR_s = AL4_project.C_File_path.M_Change_ext(VAR_s, ".AL4");
                        }
                        // When every try failed, the error names the last form tried, the .AL4
                        // one.
                        if (!AL4_project.C_File_path.M_Exists(VAR_s)) {
                            THIS.Do.M_Error("File not found: " + VAR_s);
                        }
                        ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Source_files.Add(VAR_s);
                        // The first source file also names the project, as its file name without
                        // extension, when no project is set yet. A /project placed before the
                        // first file therefore wins, and one placed after it overrides this value.
                        if (( ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Source_files.Count == 1 && "".Equals(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Project))) {
                            ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Project=AL4_project.C_File_path.M_Change_ext(AL4_project.C_File_path.M_Extract_file_name(VAR_s), "");
                        }
                        THIS.Do.M_collect_source_paths(VAR_s);
                    }
                    else {
                        ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Skip_sp();
                        // Position after the option name and any spaces that follow it; /dst and
                        // /@ compare F_Pos with this to detect a missing argument.
                        VAR_pos0 = ((AL4_project.C_Parser)(VAR_parser.Obj)).F_Pos;
                        switch (VAR_name)
                        {
                            // /src adds a source path; the _test forms do the same with F_for_test
                            // set, and the saved value is put back in finally even if adding the
                            // path fails.
                            case "src":
                            case "source":
                            case "src_test":
                            case "source_test":
                                VAR_for_test = ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_for_test;
                                try {
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_for_test=AL4_project.C_String_functions.M_Ending(VAR_name, "_test");
                                    VAR_s = AL4_project.C_Compiler.M_get_path(VAR_parser);
                                    // A path ending in the path separator followed by * asks for
                                    // the folder together with its subfolders; the marker is
                                    // trimmed off before M_add_path_with_subdirs, and any other
                                    // path is added alone through M_add_source_path.
                                    if (AL4_project.C_String_functions.M_Ending(VAR_s, AL4_project.C_String_functions.M_Path_sep() + "*")) {
                                        THIS.Do.M_add_path_with_subdirs(AL4.AL4_system.Substring(VAR_s, 0, VAR_s.Length - 1 - 1));
                                    }
                                    else {
                                        THIS.Do.M_add_source_path(VAR_s);
                                    }
                                }
                                finally {
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_for_test=VAR_for_test;
                                }
                                break;
                            case "dst":
                            case "dest":
                            case "destination":
                                // /dst accepts a quoted path, with environment references
                                // expanded, or an unquoted one. Either way it is made absolute
                                // with a trailing slash, and the same is done again after the
                                // defaults below.
                                if ("\"".Equals(((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Next_char())) {
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Destination=AL4_project.C_Compiler.M_Decode_env(((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_String_const(true));
                                }
                                else {
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Destination=AL4_project.C_Compiler.M_get_path(VAR_parser);
                                }
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Destination=AL4_project.C_String_functions.M_Trailing_slash(AL4_project.C_System_functions.M_Absolute_path(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Destination));
                                // An unchanged position means /dst had no argument, which is
                                // reported as an error.
                                if (VAR_pos0 == ((AL4_project.C_Parser)(VAR_parser.Obj)).F_Pos) {
                                    THIS.Do.M_Error(AL4.AL4_system.Localize_str[17 + AL4_project.C_Compiler.First_localize_item_C_Compiler]);
                                }
                                break;
                            // The number that follows becomes the maximum error count.
                            case "err":
                            case "errors":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Max_err=((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Number();
                                break;
                            case "warn":
                            case "warnings":
                                // /warnings -style or /warnings -index (or -indexing) turns one
                                // warning kind off, and any other word after the - is reported as
                                // an error. Without a -, the following number is the maximum
                                // warning count, for example /warnings 50.
                                if (((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("-")) {
                                    VAR_line = ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Ident();
                                    switch (AL4_project.C_String_functions.M_Lower(VAR_line))
                                    {
                                        case "style":
                                            ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_No_style_warn = true;
                                            break;
                                        case "index":
                                        case "indexing":
                                            ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_No_indexing_warn = true;
                                            break;
                                        default:
                                            THIS.Do.M_Error(AL4.AL4_system.Localize_str[18 + AL4_project.C_Compiler.First_localize_item_C_Compiler] + ": /warnings -" + VAR_line);
                                            break;
                                    }
                                }
                                else {
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Max_warn=((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Number();
                                }
                                break;
                            case "warn80":
                            case "warning80":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Warning_80 = true;
                                break;
                            // Same effect as /warnings -index.
                            case "noind":
                            case "noindex":
                            case "noindexing":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_No_indexing_warn = true;
                                break;
                            case "int32":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Int32 = true;
                                break;
                            case "v":
                            case "verbose":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Verbose = true;
                                break;
                            case "v2":
                            case "vv":
                            case "verbose2":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Verbose2 = true;
                                break;
                            // The extension is stored with a leading dot, so /ext al gives ".al".
                            // F_Ext, F_Ext2 and F_Ext3 feed the fallback chain for source names at
                            // the moment each name is read, so they only affect files listed after
                            // them.
                            case "ext":
                            case "extension":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Ext="." + ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Ident();
                                break;
                            case "ext2":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Ext2="." + ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Ident();
                                break;
                            case "ext3":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Ext3="." + ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Ident();
                                break;
                            // The identifier that follows becomes the project name; whether it
                            // replaces the name taken from the first source file depends on which
                            // comes first on the line.
                            case "prj":
                            case "proj":
                            case "project":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Project=((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Ident();
                                break;
                            // /@path reads an options file and splices it into the text being
                            // parsed, so its options take effect as if typed at this point.
                            case "@":
                            case "at":
                                VAR_s = AL4_project.C_Compiler.M_get_path(VAR_parser);
                                // An unchanged position means no path followed the option.
                                if (VAR_pos0 == ((AL4_project.C_Parser)(VAR_parser.Obj)).F_Pos) {
                                    THIS.Do.M_Error(AL4.AL4_system.Localize_str[19 + AL4_project.C_Compiler.First_localize_item_C_Compiler]);
                                }
                                if (!AL4_project.C_File_path.M_Exists(VAR_s)) {
                                    THIS.Do.M_Error(AL4.AL4_system.Localize_str[20 + AL4_project.C_Compiler.First_localize_item_C_Compiler] + ": " + VAR_s);
                                }
                                AL4.AL4_object.Object_assign_hard(ref VAR_source_file, AL4_project.C_Text_file.New().Obj);
                                ((AL4_project.C_Text_file)(VAR_source_file.Obj.write)).F_Path = VAR_s;
                                // Empties the list before loading, so lines from an earlier @ file
                                // are not inserted twice.
                                VAR_file_options.Delete_range(0, 2147483647);
                                ((AL4_project.C_Text_file)(VAR_source_file.Obj)).Do.M_Load(VAR_file_options);
                                // The loaded lines are first reduced by M_only_one_section and
                                // then stripped of comments by M_remove_options_comments; only
                                // what is left is spliced in.
                                THIS.Do.M_only_one_section(VAR_file_options);
                                AL4_project.C_Compiler.M_remove_options_comments(VAR_file_options);
                                // Inserting at F_Line+1+i keeps the file's line order right after
                                // the current line. After the loop, whatever followed the path on
                                // the current line is appended as a new last line of the source,
                                // and the parser moves to the start of the next line. That
                                // remainder is therefore read after the inserted lines and after
                                // anything already below them.
                                for (
                                VAR_i_C_Methods_C_Compiler_49083 = 0L;
                                VAR_i_C_Methods_C_Compiler_49083<VAR_file_options.Count;
                                VAR_i_C_Methods_C_Compiler_49083++) {
                                    VAR_s2 = VAR_file_options.get_str((int)VAR_i_C_Methods_C_Compiler_49083);
                                    AL4.AL4_system.global_activity_counter--;
                                    if (AL4.AL4_system.global_activity_counter < 0) {
                                        AL4.AL4_system.check_long_operation();
                                    }
                                    ((AL4_project.C_Parser)(VAR_parser.Obj)).F_Source.Insert((int)(((AL4_project.C_Parser)(VAR_parser.Obj)).F_Line + 1L + VAR_i_C_Methods_C_Compiler_49083), VAR_s2);
                                }
                                ((AL4_project.C_Parser)(VAR_parser.Obj.write)).F_Source.Add(AL4.AL4_system.Substring(((AL4_project.C_Parser)(VAR_parser.Obj)).F_Source.get_str((int)((AL4_project.C_Parser)(VAR_parser.Obj)).F_Line), (int)((AL4_project.C_Parser)(VAR_parser.Obj)).F_Pos, ((AL4_project.C_Parser)(VAR_parser.Obj)).F_Source.get_str((int)((AL4_project.C_Parser)(VAR_parser.Obj)).F_Line).Length - 1));
                                ((AL4_project.C_Parser)(VAR_parser.Obj.write)).F_Line = ((AL4_project.C_Parser)(VAR_parser.Obj)).F_Line + 1L;
                                ((AL4_project.C_Parser)(VAR_parser.Obj.write)).F_Pos = 0L;
                                // The working directory moves to the options file's folder, so
                                // relative names read afterwards resolve from there. A path with
                                // no folder part leaves the directory as it is.
                                VAR_s = AL4_project.C_File_path.M_Extract_path(VAR_s);
                                if ("".Equals(VAR_s)) {
                                    break;
                                }
                                AL4_project.C_System_functions.M_Set_working_dir(VAR_s);
                                break;
                            // $NAME defines a symbol, stored as "$NAME". A repeated name only
                            // warns and is added again. $NAME=value stores the value read as a
                            // path, $NAME alone stores an empty value, and $NAME.X extends the
                            // stored name to "$NAME.X".
                            case "$":
                                VAR_s = ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Ident();
                                if (((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.IndexOf("$" + VAR_s) >= 0) {
                                    THIS.Do.M_Warning("$" + VAR_s + " " + AL4.AL4_system.Localize_str[21 + AL4_project.C_Compiler.First_localize_item_C_Compiler] + ": " + ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Next20());
                                }
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Defined_name.Add("$" + VAR_s);
                                if (((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("=")) {
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Defined_value.Add(AL4_project.C_Compiler.M_get_path(VAR_parser));
                                }
                                else if (((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol(".")) {
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Defined_name.set_str(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.Count - 1, ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.get_str(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.Count - 1) + "." + ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Ident());
                                }
                                else {
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Defined_value.Add("");
                                }
                                break;
                            case "copy":
                                // /copy may be followed by -binary or -append, in lower or upper
                                // case, and giving both is an error. A binary copy is recorded
                                // with a "<bin>" prefix on the path.
                                VAR_binary_append = false;
                                VAR_append = false;
                                if (((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("-")) {
                                    VAR_binary_append = ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("binary");
                                    VAR_binary_append = VAR_binary_append || ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("BINARY");
                                    VAR_append = ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("append");
                                    VAR_append = VAR_append || ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("APPEND");
                                    if ((VAR_binary_append && VAR_append)) {
                                        THIS.Do.M_Error(AL4.AL4_system.Localize_str[22 + AL4_project.C_Compiler.First_localize_item_C_Compiler]);
                                    }
                                }
                                VAR_s = AL4_project.C_Compiler.M_get_path(VAR_parser);
                                if (VAR_binary_append) {
                                    VAR_append_tag = "<bin>";
                                }
                                else {
                                    VAR_append_tag = "";
                                }
                                // The same argument is resolved twice: once against the source
                                // folders for F_Copy_files, and once more, after the finally
                                // restores VAR_s from VAR_copy_path, against the test source
                                // folders for F_Copy_files_test.
                                VAR_copy_path = VAR_s;
                                try {
                                    // A missing name is looked up in the source folders only when
                                    // it contains no backslash; a name that starts with % is then
                                    // expanded as an environment reference, and the error fires if
                                    // the result still doesn't exist.
                                    if (!AL4_project.C_File_path.M_Exists(VAR_s)) {
                                        if (VAR_s.IndexOf("\\") < 0) {
                                            VAR_s = THIS.Do.M_find_in_source(VAR_s);
                                        }
                                    }
                                    if ("%".Equals(AL4.AL4_system.Single_symbol(VAR_s, 0))) {
                                        VAR_s = THIS.Do.M_replace_environment_var(VAR_s);
                                    }
                                    if (!AL4_project.C_File_path.M_Exists(VAR_s)) {
                                        THIS.Do.M_Error(AL4.AL4_system.Localize_str[23 + AL4_project.C_Compiler.First_localize_item_C_Compiler] + ": " + VAR_s);
                                    }
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Copy_files.Add(VAR_append_tag + VAR_s);
                                }
                                finally {
                                    VAR_s = VAR_copy_path;
                                }
                                // Same resolution as above, but searched in the test source
                                // folders.
                                if (!AL4_project.C_File_path.M_Exists(VAR_s)) {
                                    if (VAR_s.IndexOf("\\") < 0) {
                                        VAR_s = THIS.Do.M_find_in_test_source(VAR_s);
                                    }
                                }
                                if ("%".Equals(AL4.AL4_system.Single_symbol(VAR_s, 0))) {
                                    VAR_s = THIS.Do.M_replace_environment_var(VAR_s);
                                }
                                if (!AL4_project.C_File_path.M_Exists(VAR_s)) {
                                    THIS.Do.M_Error(AL4.AL4_system.Localize_str[24 + AL4_project.C_Compiler.First_localize_item_C_Compiler] + ": " + VAR_s);
                                }
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Copy_files_test.Add(VAR_append_tag + VAR_s);
                                break;
                            case "f":
                            case "final":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Final = true;
                                break;
                            case "d":
                            case "debug":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Debugging = true;
                                break;
                            case "debug-":
                            case "nodebug":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Debugging = false;
                                break;
                            // /diagnostics and /diag both turn diagnostics on, and only the short
                            // form sets the light flag. A / next means another option follows;
                            // otherwise the text up to the next space is a comma-separated list of
                            // exceptions.
                            case "diag":
                            case "diagnostics":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Diagnostics = true;
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Diagnostics_light = "diag".Equals(VAR_name);
                                if ("/".Equals(((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Next_char())) {
                                    break;
                                }
                                // For example, Foo,Bar is split into Foo and Bar, and the loop
                                // below trims each entry and wraps it in quotes, giving "Foo" and
                                // "Bar".
                                AL4_project.C_String_functions.M_Split(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Diag_except, ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Skip_to(" "), ",");
                                for (
                                VAR_i_C_Methods_C_Compiler_52049 = 0L;
                                VAR_i_C_Methods_C_Compiler_52049<(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Diag_except.Count - 1L + 1L);
                                VAR_i_C_Methods_C_Compiler_52049++) {
                                    AL4.AL4_system.global_activity_counter--;
                                    if (AL4.AL4_system.global_activity_counter < 0) {
                                        AL4.AL4_system.check_long_operation();
                                    }
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Diag_except.set_str((int)VAR_i_C_Methods_C_Compiler_52049, "\"" + AL4_project.C_String_functions.M_Trim(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Diag_except.get_str((int)VAR_i_C_Methods_C_Compiler_52049)) + "\"");
                                }
                                break;
                            // The argument is trimmed into F_Optimizations and then checked by
                            // M_check_optimizations_flags. The default letter set is only filled
                            // in after the loop, and debugging clears it.
                            case "op":
                            case "optimizations":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Optimizations=AL4_project.C_String_functions.M_Trim(AL4_project.C_Compiler.M_get_path(VAR_parser));
                                THIS.Do.M_check_optimizations_flags();
                                break;
                            case "noc":
                            case "noconsole":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Noconsole = true;
                                break;
                            // /t - turns the test report off and /t +SHOW shows it; any other text
                            // leaves both flags as they were. The && stops after a missing +, so
                            // SHOW is only read after a +.
                            case "t":
                            case "testreport":
                                if (((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("-")) {
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_No_test_report = true;
                                }
                                else if ((((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("+") && ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Symbol("SHOW")) == false) {
                                    break;
                                }
                                else {
                                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Test_report_show = true;
                                }
                                break;
                            case "run":
                            case "r":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Run = true;
                                break;
                            // /norun also sets both acceptance flags, the same ones /ok2 sets.
                            case "norun":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Run = false;
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Ok_warnings = true;
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Ok2 = true;
                                break;
                            case "param":
                            // The text between the brackets is stored as-is in F_Param; the
                            // argument must start with [ and end with ].
                            case "parameters":
                                ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Wait("[");
                                VAR_pos0 = ((AL4_project.C_Parser)(VAR_parser.Obj)).F_Pos;
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Param=((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Skip_to("]");
                                ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Wait("]");
                                break;
                            case "ok":
                            case "okwarnings":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Ok_warnings = true;
                                break;
                            case "ok2":
                            case "okok":
                            case "okerrors":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Ok_warnings = true;
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Ok2 = true;
                                break;
                            case "!autoinline":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Not_auto_inline = true;
                                break;
                            case "!unroll":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Not_unroll = true;
                                break;
                            case "do_not_localize":
                            case "!loc":
                            case "!localize":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Do_not_localize = true;
                                break;
                            case "!uloc":
                            case "!write_unlocalized":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Do_not_save_unlocalized = true;
                                break;
                            case "!platform":
                            case "!platform_dependent":
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Do_not_show_platform_dependent = true;
                                break;
                            // /!max_desc {Name},N appends one entry to each of four parallel
                            // lists: "{Name}", the limit N, a count of 0 and an empty string. For
                            // example, {Shape},3 adds "{Shape}", 3, 0 and "". Any change here must
                            // keep the four lists the same length.
                            case "!max_desc":
                                ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Wait("{");
                                VAR_description_begin = "{" + ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Ident() + "}";
                                ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Wait("}");
                                ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Wait(",");
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Classes_to_restrict_anc.Add(VAR_description_begin);
                                VAR_n_descriptions = ((AL4_project.C_Parser)(VAR_parser.Obj)).Do.M_Number();
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_N_max_desc.Add((int)VAR_n_descriptions);
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_N_desc.Add(0);
                                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_All_desc.Add("");
                                break;
                            // Any name not listed above is reported as an unknown option together
                            // with the name.
                            default:
                                THIS.Do.M_Error(AL4.AL4_system.Localize_str[25 + AL4_project.C_Compiler.First_localize_item_C_Compiler] + ": " + VAR_name);
                                break;
                        }
                    }
                }
                // Defaults are applied only after every option has been read: with no /op, the
                // built-in letter set is used, and debugging then empties the set even when /op
                // was given.
                if ("".Equals(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Optimizations)) {
                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Optimizations="ABCDEFGHIJK_MNOPQRSTUVWXYZ";
                }
                if (((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Debugging) {
                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Optimizations="";
                }
                // At least one source file is required.
                if (((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Source_files.Count == 0) {
                    THIS.Do.M_Error(AL4.AL4_system.Localize_str[26 + AL4_project.C_Compiler.First_localize_item_C_Compiler]);
                }
                // Without /dst, the destination is built from the first source entry followed by
                // "Compiled" and a path separator.
                if ("".Equals(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Destination)) {
                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Destination=AL4_project.C_String_functions.M_Trailing_slash(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Source_files.get_str(0)) + "Compiled" + AL4_project.C_String_functions.M_Path_sep();
                }
                // A destination without a drive colon is treated as relative. It is placed under
                // the first source path, but only when that path itself contains a colon. Then it
                // is made absolute, as /dst does, since the generator changes into it.
                if (((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Destination.IndexOf(":") < 0) {
                    if (((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Source_paths.get_str(0).IndexOf(":") >= 0) {
                        ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Destination=AL4_project.C_String_functions.M_Trailing_slash(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Source_paths.get_str(0)) + ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Destination;
                    }
                }
                ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Destination=AL4_project.C_String_functions.M_Trailing_slash(AL4_project.C_System_functions.M_Absolute_path(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Destination));
                // In verbose mode the final destination is printed.
                if (((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Verbose) {
                    AL4.AL4_system.Write(AL4.AL4_system.Localize_str[27 + AL4_project.C_Compiler.First_localize_item_C_Compiler] + ": " + ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Destination + "\r\n");
                }
                // The checks run on the final flags, so option order doesn't matter: /final with
                // $REPORT_LEAKS defined is an error, /final with debugging only warns, and
                // diagnostics without debugging is an error.
                if ((((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Final && 0 <= ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.IndexOf("$REPORT_LEAKS"))) {
                    THIS.Do.M_Error(AL4.AL4_system.Localize_str[28 + AL4_project.C_Compiler.First_localize_item_C_Compiler]);
                }
                if ((((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Final && ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Debugging)) {
                    THIS.Do.M_Warning(AL4.AL4_system.Localize_str[29 + AL4_project.C_Compiler.First_localize_item_C_Compiler]);
                }
                if ((((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Diagnostics && ((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Debugging == false)) {
                    THIS.Do.M_Error(AL4.AL4_system.Localize_str[30 + AL4_project.C_Compiler.First_localize_item_C_Compiler]);
                }
                // Trailing blank lines are dropped from the parser source here, and from the saved
                // lines below, so a blank tail on either side does not count as a change.
                for (
                VAR_i_C_Methods_C_Compiler_37796 = ((AL4_project.C_Parser)(VAR_parser.Obj)).F_Source.Count - 1;
                VAR_i_C_Methods_C_Compiler_37796 >= 0;
                VAR_i_C_Methods_C_Compiler_37796--) {
                    AL4.AL4_system.global_activity_counter--;
                    if (AL4.AL4_system.global_activity_counter < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (!"".Equals(AL4_project.C_String_functions.M_Trim(((AL4_project.C_Parser)(VAR_parser.Obj)).F_Source.get_str((int)VAR_i_C_Methods_C_Compiler_37796)))) {
                        break;
                    }
                    ((AL4_project.C_Parser)(VAR_parser.Obj)).F_Source.Delete((int)VAR_i_C_Methods_C_Compiler_37796);
                }
                VAR_map.Delete_range(0, 2147483647);
                // Reads the options saved by an earlier build in this destination; the destination
                // has to be settled first because it names the file.
                AL4_project.C_Text_file.M_Text_load(AL4_project.C_String_functions.M_Trailing_slash(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Destination) + "compilation.options", VAR_map);
                for (
                VAR_i_C_Methods_C_Compiler_37796 = VAR_map.Count - 1;
                VAR_i_C_Methods_C_Compiler_37796 >= 0;
                VAR_i_C_Methods_C_Compiler_37796--) {
                    AL4.AL4_system.global_activity_counter--;
                    if (AL4.AL4_system.global_activity_counter < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (!"".Equals(AL4_project.C_String_functions.M_Trim(VAR_map.get_str((int)VAR_i_C_Methods_C_Compiler_37796)))) {
                        break;
                    }
                    VAR_map.Delete((int)VAR_i_C_Methods_C_Compiler_37796);
                }
                // Lines are compared pairwise after trimming, and only when the counts match. For
                // example, 3 saved lines against 4 current ones, or one line whose text differs,
                // leave this false.
                VAR_options_changed = VAR_map.Count == ((AL4_project.C_Parser)(VAR_parser.Obj)).F_Source.Count;
                if (VAR_options_changed) {
                    for (
                    VAR_i_C_Methods_C_Compiler_37796 = 0;
                    VAR_i_C_Methods_C_Compiler_37796<(VAR_map.Count - 1 + 1);
                    VAR_i_C_Methods_C_Compiler_37796++) {
                        AL4.AL4_system.global_activity_counter--;
                        if (AL4.AL4_system.global_activity_counter < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        VAR_options_changed = AL4_project.C_String_functions.M_Trim(((AL4_project.C_Parser)(VAR_parser.Obj)).F_Source.get_str((int)VAR_i_C_Methods_C_Compiler_37796)).Equals(AL4_project.C_String_functions.M_Trim(VAR_map.get_str((int)VAR_i_C_Methods_C_Compiler_37796)));
                        if (VAR_options_changed == false) {
                            break;
                        }
                    }
                }
                // Any mismatch forces everything to be rebuilt.
                if (VAR_options_changed == false) {
                    ((AL4_project.C_Compiler)(THIS.hard_link.Obj.write)).F_Rebuild_all = true;
                }
                // Saving comes after the comparison, so the next run is compared against this
                // run's full option text, including lines spliced in from @ files.
                AL4.AL4_object.Object_assign_hard(ref VAR_options_file, AL4_project.C_Text_file.New().Obj);
                ((AL4_project.C_Text_file)(VAR_options_file.Obj.write)).F_Path = AL4_project.C_String_functions.M_Trailing_slash(((AL4_project.C_Compiler)(THIS.hard_link.Obj)).F_Destination) + "compilation.options";
                ((AL4_project.C_Text_file)(VAR_options_file.Obj)).Do.M_Save(((AL4_project.C_Parser)(VAR_parser.Obj)).F_Source);
            }
            catch (System.OutOfMemoryException temp_var_700)
            {
                // Out-of-memory is reported through Any_exception. It is rethrown when
                // Recursion_counter is above 1 and otherwise ends the method quietly; other
                // exception types are not caught here.
                AL4.AL4_system.Any_exception(temp_var_700);
                if (AL4.AL4_system.Recursion_counter>1) {
                    throw;
                }
                return;
            }
            finally {
                // Releases the hard references taken above and empties the local lists on every
                // exit, whether normal, by return or by exception.
                VAR_parser.Ref_dec_hard();
                VAR_source_file.Ref_dec_hard();
                VAR_file_options.Clear();
                VAR_map.Clear();
                VAR_options_file.Ref_dec_hard();
            }
        }
    }
}
