/*
 * Methods of the compiler object that build its source search paths, find files and classes in
 * them, and pick settings out of sectioned text. All state is shared through the compiler
 * instance: reads go through THIS.hard_link.Obj and writes through its .write view, mainly
 * F_Source_paths, F_Source_test_paths, F_All_classes and F_Current_class. Directories are
 * registered first, either from a start file's folder or by walking a tree. Lookups then try each
 * registered directory in order and take the first hit. Class collection starts from
 * F_Source_files[0] and handles every class in F_All_classes, including classes added while the
 * loop runs. Long loops decrement the global activity counter and call check_long_operation
 * whenever it drops below zero.
 */
using AL4;
namespace AL4_project {
    public partial class Methods_C_Compiler : AL4.Methods_AL4_object {
        /// <summary>
        /// Registers X_path and then every subdirectory below it, depth first. The recursion depth
        /// is a global counter shared by all nested calls. X_path is joined directly with each
        /// entry name, so it should already end in a path separator.
        /// </summary>
        public virtual void M_add_path_with_subdirs(string X_path) {
            // The depth check comes before the increment. A call that throws here never
            // incremented the counter, and this finally block does not run for it.
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            AL4.DynAStr F_Found = new AL4.DynAStr();
            string F_ss = "";
            try {
                THIS.Do.M_add_source_path(X_path);
                // Empties the reused list so the catalog holds only this directory's entries.
                F_Found.Delete_range(0, int.MaxValue);
                C_File_path.M_Catalog(X_path, F_Found);
                for (int F_i = F_Found.Count, AL4_i = 0; AL4_i < F_i; AL4_i++) {
                    F_ss = F_Found.get_str(AL4_i);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                        AL4.AL4_system.check_long_operation();
                    // Only entries whose last character is the path separator are followed as
                    // subdirectories. Plain files are skipped.
                    if (C_String_functions.M_Path_sep().Equals(AL4.AL4_system.Single_symbol(F_ss, F_ss.Length - 1))) {
                        // Any subdirectory whose lowercased name contains "compiled" is not
                        // searched, and neither is anything below it.
                        if (!("compiled".Length > 0 && C_String_functions.M_Lower(F_ss).IndexOf("compiled") >= 0)) {
                            THIS.Do.M_add_path_with_subdirs(X_path + F_ss + C_String_functions.M_Path_sep());
                        }
                    }
                }
            } catch (AL4.TooDeepRecursionException e) {
                AL4.AL4_system.Any_exception(e);
                // At this point the counter still includes this call, because the finally block
                // has not run yet. Nested calls rethrow so the error unwinds to the outermost
                // call. That call sees a count of 1, reports the error and continues.
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
            } finally {
                // Runs on every exit path after the increment, so the shared counter returns to
                // its value before this call.
                AL4.AL4_system.Recursion_counter--;
                F_Found.Clear();
            }
        }
        /// <summary>
        /// Normalises X_Path and stores it as a test path (test mode) or a normal source path.
        /// Already listed paths are skipped. A missing or empty path is reported through M_Error.
        /// </summary>
        public virtual void M_add_source_path(string X_Path) {
            string F_gl = "";
            try {
                F_gl = X_Path;
                if ("".Equals(F_gl)) {
                    THIS.Do.M_Error("Source path is not specified for /src");
                } else {
                    // A leading "." means a relative path, which is resolved to an absolute one. A
                    // leading "%" means an environment variable reference, which is expanded.
                    if (".".Equals(AL4.AL4_system.Single_symbol(F_gl, 0)))
                        F_gl = C_System_functions.M_Absolute_path(F_gl);
                    if ("%".Equals(AL4.AL4_system.Single_symbol(F_gl, 0)))
                        F_gl = C_Compiler.M_Decode_env(F_gl);
                    // If the path does not exist as given, it is retried once after
                    // M_Trailing_slash. The result of that second form is what gets stored.
                    if ((!C_File_path.M_Directory_exists(F_gl)))
                        F_gl = C_String_functions.M_Trailing_slash(F_gl);
                    if ((!C_File_path.M_Directory_exists(F_gl)))
                        THIS.Do.M_Error(AL4.AL4_system.Localize_str[31 + C_Compiler.First_localize_item_C_Compiler] + ": " + F_gl);
                    else {
                        // In test mode the path goes only into the test list, and it is stored as
                        // given, not made absolute.
                        if (("".Equals(F_gl) == false) && (((C_Compiler)THIS.hard_link.Obj).F_for_test && ((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.IndexOf(F_gl) < 0))
                            ((C_Compiler)THIS.hard_link.Obj.write).F_Source_test_paths.Add(F_gl);
                        else if (("".Equals(F_gl) == false) && (((C_Compiler)THIS.hard_link.Obj).F_Source_paths.IndexOf(F_gl) < 0)) {
                                // The duplicate check compares F_gl as given, but the stored value
                                // is the absolute form of the path.
                                if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2)
                                    AL4.AL4_system.Write("adding path: " + F_gl + (char)13 + (char)10);
                                ((C_Compiler)THIS.hard_link.Obj.write).F_Source_paths.Add(C_System_functions.M_Absolute_path(F_gl));
                            }
                        // Pads the test list whenever it is shorter than the source list. For
                        // example, with 2 source paths and 1 test path, this path is also added to
                        // the test list, making 2.
                        if (((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.Count < ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count)
                            ((C_Compiler)THIS.hard_link.Obj.write).F_Source_test_paths.Add(C_System_functions.M_Absolute_path(F_gl));
                    }
                }
            } catch (System.OutOfMemoryException e) {
                // Memory errors are reported. They are rethrown only while the global recursion
                // counter is above 1, that is, during a nested directory walk.
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
            }
        }
        /// <summary>
        /// Appends X_C to the space-separated text stored at index X_I of F_All_desc. For example,
        /// "A" plus "B" gives "A B".
        /// </summary>
        public virtual void M_Add_to_descendents(int X_I, string X_C) {
            ((C_Compiler)THIS.hard_link.Obj.write).F_All_desc.set_str(X_I, ((C_Compiler)THIS.hard_link.Obj).F_All_desc.get_str(X_I) + " " + X_C);
        }
        /// <summary>
        /// Overwrites the integer stored at index X_I of F_N_desc.
        /// </summary>
        public virtual void M_Set_N_desc(int X_I, int X_V) {
            ((C_Compiler)THIS.hard_link.Obj.write).F_N_desc.set_int(X_I, X_V);
        }
        /// <summary>
        /// Reduces X_Lines in place to the lines of the section named by F_section, with the lines
        /// of the first "[common]" section placed in front. Example with F_section "s":
        /// "a","[common]","x","[s]","y","[t]","z" becomes "x","y".
        /// </summary>
        public virtual void M_only_one_section(AL4.ArrayStr X_Lines) {
            int F_i = 0;
            int F_k = 0;
            int F_k1 = 0;
            AL4.DynAStr F_only_common = new AL4.DynAStr();
            int F_start_section = 0;
            string F_aaa = "";
            bool F_found_section = false;
            try {
                int F_count = X_Lines.Count;
                for (F_i = 0; F_i < F_count; F_i++) {
                    if (--AL4.AL4_system.global_activity_counter < 0)
                        AL4.AL4_system.check_long_operation();
                    // The "[common]" header is found ignoring case and surrounding spaces. Only
                    // the first such header is used, because of the break at the end.
                    if ("[common]".Equals(C_String_functions.M_Lower(C_String_functions.M_Trim(X_Lines.get_str(F_i))))) {
                        int F_count2 = X_Lines.Count;
                        F_k1 = F_count2 - 1;
                        for (F_k = F_i + 1; F_k < F_count2; F_k++) {
                            if (--AL4.AL4_system.global_activity_counter < 0)
                                AL4.AL4_system.check_long_operation();
                            // The common block ends at the next line that starts with "[" after
                            // trimming. If there is no such line, it runs to the last line.
                            if (C_String_functions.M_Starting(C_String_functions.M_Trim(X_Lines.get_str(F_k)), "[")) {
                                F_k1 = F_k - 1;
                                break;
                            } else
                                F_only_common.Add(X_Lines.get_str(F_k));
                        }
                        // Deletes from the block's last line back to its header, so the common
                        // lines are removed from their original position.
                        for (F_k = F_k1; F_k > F_i - 1; F_k--) {
                            if (--AL4.AL4_system.global_activity_counter < 0)
                                AL4.AL4_system.check_long_operation();
                            X_Lines.Delete(F_k);
                        }
                        break;
                    }
                }
                // With no section requested, nothing is cut from the front. Only the lines before
                // the first header will be kept.
                if ("".Equals(((C_Compiler)THIS.hard_link.Obj).F_section))
                    F_start_section = 0;
                else {
                    // The start index defaults to Count. If the requested header is missing, every
                    // line is deleted below.
                    F_start_section = X_Lines.Count;
                    for (int AL4_i = X_Lines.Count, AL4_i2 = 0; AL4_i2 < AL4_i; AL4_i2++) {
                        F_aaa = X_Lines.get_str(AL4_i2);
                        if (--AL4.AL4_system.global_activity_counter < 0)
                            AL4.AL4_system.check_long_operation();
                        // The section name must match exactly, case included, after trimming.
                        // Unlike "[common]", it is not lowercased.
                        if ("[".Equals(AL4.AL4_system.Single_symbol(F_aaa, 0)) && ("[" + ((C_Compiler)THIS.hard_link.Obj).F_section + "]").Equals(C_String_functions.M_Trim(F_aaa))) {
                            F_start_section = AL4_i2 + 1;
                            F_found_section = true;
                            break;
                        }
                    }
                }
                // Deletes every line before the start index, header included, from the back.
                for (int AL4_i = F_start_section - 1; AL4_i > 0 - 1; AL4_i--) {
                    if (--AL4.AL4_system.global_activity_counter < 0)
                        AL4.AL4_system.check_long_operation();
                    X_Lines.Delete(AL4_i);
                }
                for (int AL4_i = X_Lines.Count, AL4_i2 = 0; AL4_i2 < AL4_i; AL4_i2++) {
                    F_aaa = X_Lines.get_str(AL4_i2);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                        AL4.AL4_system.check_long_operation();
                    // Here the "[" must be the very first character, without trimming. The
                    // following section header and everything after it are deleted.
                    if ("[".Equals(AL4.AL4_system.Single_symbol(F_aaa, 0))) {
                        for (F_i = X_Lines.Count - 1; F_i > AL4_i2 - 1; F_i--) {
                            if (--AL4.AL4_system.global_activity_counter < 0)
                                AL4.AL4_system.check_long_operation();
                            X_Lines.Delete(F_i);
                        }
                        break;
                    }
                }
                // The warning appears only when a named section was missing and nothing was left.
                // A section that exists but has no lines stays silent.
                if (("".Equals(((C_Compiler)THIS.hard_link.Obj).F_section) == false) && X_Lines.Count == 0 && (F_found_section == false)) {
                    THIS.Do.M_Console_colors(12, 14);
                    AL4.AL4_system.Write("Section [" + ((C_Compiler)THIS.hard_link.Obj).F_section + "] was not found");
                    THIS.Do.M_Console_colors(7, 0);
                    AL4.AL4_system.Write("" + (char)13 + (char)10);
                }
                // Inserting each common line at its own index puts the whole block in front, in
                // its original order.
                for (int AL4_i = F_only_common.Count, AL4_i2 = 0; AL4_i2 < AL4_i; AL4_i2++) {
                    F_aaa = F_only_common.get_str(AL4_i2);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                        AL4.AL4_system.check_long_operation();
                    X_Lines.Insert(AL4_i2, F_aaa);
                }
            } catch (System.OutOfMemoryException e) {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
            } finally {
                // Empties the temporary list on every exit path.
                F_only_common.Clear();
            }
        }
        /// <summary>
        /// Normalises the optimisation letters in F_Optimizations, sets F_Local_optimizations when
        /// "L" is requested, and stores whatever M_Allow_optimizations returns. "+" expands to the
        /// full letter set, which has "_" in the place of "L", so "+" alone does not turn on local
        /// optimisations.
        /// </summary>
        public virtual void M_check_optimizations_flags() {
            if ("+".Equals(((C_Compiler)THIS.hard_link.Obj).F_Optimizations))
                ((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations = "ABCDEFGHIJK_MNOPQRSTUVWXYZ";
            // The first switch maps the exact values "-" and "L" to 0 and 1. Any other string
            // keeps -1, so the second switch does nothing for it.
            int F_ASD_switch_1 = -1;
            string F_vvv = C_String_functions.M_Upper(((C_Compiler)THIS.hard_link.Obj).F_Optimizations);
            // Adding a trailing NUL to the switch value and then checking Equals again means only
            // the exact string matches each case.
            switch (F_vvv + (char)0) {
            case "-\0": {
                    if (F_vvv.Equals("-"))
                        F_ASD_switch_1 = 0;
                } break;
            case "L\0": {
                    if (F_vvv.Equals("L"))
                        F_ASD_switch_1 = 1;
                } break;
            }
            // "-" is replaced by a single space. A lone "L" becomes the full set and also turns on
            // local optimisations.
            switch (F_ASD_switch_1) {
            case 0: {
                    ((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations = " ";
                } break;
            case 1: {
                    ((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations = "ABCDEFGHIJK_MNOPQRSTUVWXYZ";
                    ((C_Compiler)THIS.hard_link.Obj.write).F_Local_optimizations = true;
                } break;
            }
            // "L" anywhere in the string, in either case, turns on local optimisations. For
            // example, "AL" does, but the expanded "+" set does not.
            if ("L".Length > 0 && C_String_functions.M_Upper(((C_Compiler)THIS.hard_link.Obj).F_Optimizations).IndexOf("L") >= 0)
                ((C_Compiler)THIS.hard_link.Obj.write).F_Local_optimizations = true;
            ((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations = C_Generator.M_Allow_optimizations(THIS.hard_link, ((C_Compiler)THIS.hard_link.Obj).F_Optimizations);
        }
        /// <summary>
        /// Expands a path of the form %NAME%rest into the value of the environment variable NAME
        /// followed by rest.
        /// </summary>
        public virtual string M_replace_environment_var(string X_Path) {
            string F_newpath = "";
            string F_nnn = "";
            int F_p = 0;
            string F_envvar = "";
            string F_envpath = "";
            // The first character, the opening "%", is dropped. The next "%" found then marks the
            // end of the variable name.
            F_nnn = AL4.AL4_system.Substring(X_Path, 1, X_Path.Length - 1);
            F_p = F_nnn.IndexOf("%");
            F_envvar = AL4.AL4_system.Substring(F_nnn, 0, F_p - 1);
            F_envpath = C_System_functions.M_Get_environment_var(F_envvar);
            // If the variable's value is not an existing directory, an error is reported, and the
            // joined path is still built and returned.
            if ((C_File_path.M_Directory_exists(F_envpath) == false)) {
                THIS.Do.M_Error(AL4.AL4_system.Localize_str[32 + C_Compiler.First_localize_item_C_Compiler] + " " + F_envpath + " (" + AL4.AL4_system.Localize_str[33 + C_Compiler.First_localize_item_C_Compiler] + " %" + F_envvar + "%) " + AL4.AL4_system.Localize_str[34 + C_Compiler.First_localize_item_C_Compiler]);
            }
            F_newpath = F_envpath + AL4.AL4_system.Substring(F_nnn, F_p + 1, F_nnn.Length - 1);
            return F_newpath;
        }
        /// <summary>
        /// Returns the first existing file X_F found under the source paths, tried in list order.
        /// If none matches, it reports an error and returns the last candidate built, or "" when
        /// the list is empty.
        /// </summary>
        public virtual string M_find_in_source(string X_F) {
            string F_R = "";
            string F_pth = "";
            for (int F_i = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count, AL4_i = 0; AL4_i < F_i; AL4_i++) {
                F_pth = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.get_str(AL4_i);
                if (--AL4.AL4_system.global_activity_counter < 0)
                    AL4.AL4_system.check_long_operation();
                F_R = C_String_functions.M_Trailing_slash(F_pth) + X_F;
                if (C_File_path.M_Exists(F_R))
                    return F_R;
            }
            THIS.Do.M_Error(AL4.AL4_system.Localize_str[35 + C_Compiler.First_localize_item_C_Compiler] + ": " + X_F);
            return F_R;
        }
        /// <summary>
        /// Same search as M_find_in_source, but over the test paths and with its own error message.
        /// </summary>
        public virtual string M_find_in_test_source(string X_F) {
            string F_R = "";
            string F_pth = "";
            for (int F_i = ((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.Count, AL4_i = 0; AL4_i < F_i; AL4_i++) {
                F_pth = ((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.get_str(AL4_i);
                if (--AL4.AL4_system.global_activity_counter < 0)
                    AL4.AL4_system.check_long_operation();
                F_R = C_String_functions.M_Trailing_slash(F_pth) + X_F;
                if (C_File_path.M_Exists(F_R))
                    return F_R;
            }
            THIS.Do.M_Error(AL4.AL4_system.Localize_str[36 + C_Compiler.First_localize_item_C_Compiler] + ": " + X_F + " " + AL4.AL4_system.Localize_str[37 + C_Compiler.First_localize_item_C_Compiler]);
            return F_R;
        }
        /// <summary>
        /// Tries the three configured extensions F_Ext, F_Ext2 and F_Ext3 for X_S in each directory
        /// of X_Where_search. It returns the file name with the matching extension, not the
        /// directory. If nothing matches, it reports an error and returns "".
        /// </summary>
        public virtual string M_Find_source_to_copy(string X_S, AL4.ArrayStr X_Where_search) {
            string F_R = "";
            string F_S1 = "";
            string F_pth = "";
            F_S1 = X_S;
            // A ".*" ending means any of the known extensions. It is stripped so each one can be
            // appended in turn.
            if (C_String_functions.M_Ending(X_S, ".*"))
                F_S1 = C_File_path.M_Change_ext(X_S, "");
            for (int F_i = X_Where_search.Count, AL4_i = 0; AL4_i < F_i; AL4_i++) {
                F_pth = X_Where_search.get_str(AL4_i);
                if (--AL4.AL4_system.global_activity_counter < 0)
                    AL4.AL4_system.check_long_operation();
                F_pth = C_String_functions.M_Trailing_slash(F_pth);
                // Within one directory the extensions are tried in order, and the first match
                // wins. Directories are searched one after another, so an earlier directory wins
                // over a later one whatever the extension.
                if (C_File_path.M_Exists(F_pth + F_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext)) {
                    F_R = F_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext;
                    return F_R;
                } else if (C_File_path.M_Exists(F_pth + F_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext2)) {
                        F_R = F_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext2;
                        return F_R;
                    } else if (C_File_path.M_Exists(F_pth + F_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext3)) {
                            F_R = F_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext3;
                            return F_R;
                        }
            }
            THIS.Do.M_Error(AL4.AL4_system.Localize_str[38 + C_Compiler.First_localize_item_C_Compiler] + ": " + X_S);
            return F_R;
        }
        /// <summary>
        /// Seeds the source path list from the folder of X_Path when it is still empty. It also
        /// places the default "Compiled" destination next to that file.
        /// </summary>
        public virtual void M_collect_source_paths(string X_Path) {
            try {
                // A bare file name with no separator adds nothing, and the list stays empty.
                if (((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count == 0)
                    if (("\\".Length > 0 && X_Path.IndexOf("\\") >= 0) || ("/".Length > 0 && X_Path.IndexOf("/") >= 0)) {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_Source_paths.Add(C_System_functions.M_Absolute_path(C_File_path.M_Extract_path(X_Path)));
                        // Keeps the test list at least as long as the source list by copying the
                        // same folder into it.
                        if (((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.Count < ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count)
                            ((C_Compiler)THIS.hard_link.Obj.write).F_Source_test_paths.Add(C_System_functions.M_Absolute_path(C_File_path.M_Extract_path(X_Path)));
                    }
                // Only the literal default "Compiled" is replaced. For a file in folder D, the
                // destination becomes D plus "\" plus "Compiled".
                if ("Compiled".Equals(((C_Compiler)THIS.hard_link.Obj).F_Destination))
                    ((C_Compiler)THIS.hard_link.Obj.write).F_Destination = C_String_functions.M_Add_trail(C_File_path.M_Extract_path(X_Path), "\\") + "Compiled";
            } catch (System.OutOfMemoryException e) {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
            }
        }
        /// <summary>
        /// Creates the class for the first source file, then handles every class in F_All_classes
        /// by index.
        /// </summary>
        public virtual void M_Collect_all_classes() {
            int F_i = 0;
            int AL4_i = 0;
            THIS.Do.M_Create_class(((C_Compiler)THIS.hard_link.Obj).F_Source_files.get_str(0));
            F_i = 0;
            // Count is read again on every pass, so classes appended while a class is being
            // handled are also processed. The loop ends only when the index reaches Count.
            for (AL4_i = 0; AL4_i < int.MaxValue; AL4_i++) {
                if (--AL4.AL4_system.global_activity_counter < 0)
                    AL4.AL4_system.check_long_operation();
                if (F_i >= ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count)
                    break;
                // The current class is saved before switching, because M_Handle_header and
                // M_Handle_import work on F_Current_class.
                AL4.Ref_obj F_F_saved = C_Type.NoneObj_C_Type.hard_link;
                AL4.AL4_object.Object_assign_hard(ref F_F_saved, ((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
                try {
                    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(F_i).Obj);
                    ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).Do.M_Handle_header();
                    ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).Do.M_Handle_import();
                } finally {
                    // The finally block restores the previous current class even if the header or
                    // import handling throws.
                    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, F_F_saved.Obj);
                }
                F_i++;
            }
        }
        /// <summary>
        /// Returns the class object for X_Path, reusing an existing entry in F_All_classes when
        /// possible. Otherwise it creates and registers a new one. When no file is found, it
        /// reports an error and returns the none object.
        /// </summary>
        public virtual AL4.Ref_obj M_Create_class(string X_Path) {
            AL4.Ref_obj F_r = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj F_cl = C_Type.NoneObj_C_Type.hard_link;
            string F_p = "";
            string F_pl = "";
            AL4.Ref_obj F_nc = C_Type.NoneObj_C_Type.hard_link;
            try {
                // A value with no path separator is treated as a class name first. It matches a
                // known class whose F_Names contains the name wrapped in braces, so one name
                // cannot match part of another.
                if (("\\".Length > 0 && X_Path.IndexOf("\\") >= 0) == false && ("/".Length > 0 && X_Path.IndexOf("/") >= 0) == false) {
                    for (int F_i = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, AL4_i = 0; AL4_i < F_i; AL4_i++) {
                        AL4.AL4_object.Object_assign_hard(ref F_cl, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(AL4_i).Obj);
                        if (--AL4.AL4_system.global_activity_counter < 0)
                            AL4.AL4_system.check_long_operation();
                        if (((C_Type)F_cl.Obj).F_Names.IndexOf("{" + X_Path + "}") >= 0) {
                            AL4.AL4_object.Object_assign_hard(ref F_r, F_cl.Obj);
                            return F_r;
                        }
                    }
                }
                F_p = THIS.Do.M_find_class_path(X_Path, true);
                // The file is looked up with M_find_class_path(X_Path, true) first, then with
                // false. A result counts only if it exists and contains a separator.
                if (C_File_path.M_Exists(F_p) == false || ("\\".Length > 0 && F_p.IndexOf("\\") >= 0) == false && ("/".Length > 0 && F_p.IndexOf("/") >= 0) == false)
                    F_p = THIS.Do.M_find_class_path(X_Path, false);
                if (C_File_path.M_Exists(F_p) == false || ("\\".Length > 0 && F_p.IndexOf("\\") >= 0) == false && ("/".Length > 0 && F_p.IndexOf("/") >= 0) == false) {
                    THIS.Do.M_Error(AL4.AL4_system.Localize_str[39 + C_Compiler.First_localize_item_C_Compiler] + ": " + X_Path);
                    return F_r;
                }
                // Known classes are matched by path ignoring case, so the same file spelled with
                // different letter case is not loaded twice.
                F_pl = C_String_functions.M_Lower(F_p);
                for (int F_i = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, AL4_i = 0; AL4_i < F_i; AL4_i++) {
                    AL4.AL4_object.Object_assign_hard(ref F_cl, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(AL4_i).Obj);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                        AL4.AL4_system.check_long_operation();
                    if (C_String_functions.M_Lower(((C_Type)F_cl.Obj).F_Path).Equals(F_pl)) {
                        AL4.AL4_object.Object_assign_hard(ref F_r, F_cl.Obj);
                        return F_r;
                    }
                }
                if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2)
                    AL4.AL4_system.Write("Create new class " + X_Path + ".............." + (char)13 + (char)10);
                // The new class gets F_Kind 5 and F_Original_type_index -1 before CONSTRUCT runs.
                AL4.AL4_object.Object_assign_hard(ref F_nc, C_Type.New().Obj);
                ((C_Type)F_nc.Obj.write).F_Path = F_p;
                ((C_Type)F_nc.Obj.write).F_Kind = 5;
                ((C_Type)F_nc.Obj.write).F_Original_type_index = -1;
                ((C_Type)F_nc.Obj).Do.CONSTRUCT();
                ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Add(F_nc);
                // The class is added to F_All_classes before M_class_just_created runs. Because of
                // that, a nested M_Create_class call for the same path finds this instance in the
                // path search above.
                AL4.AL4_object.Object_assign_hard(ref F_r, F_nc.Obj);
                THIS.Do.M_class_just_created(F_r);
                return F_r;
            } catch (System.OutOfMemoryException e) {
                // On a memory error that is not rethrown, the method falls through and returns the
                // none object.
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
            } finally {
                // The finally block releases the hard references held by the two local variables
                // on every exit path, including the early returns.
                F_cl.Ref_dec_hard();
                F_nc.Ref_dec_hard();
            }
            return C_Type.NoneObj_C_Type.hard_link;
        }
    }
}
