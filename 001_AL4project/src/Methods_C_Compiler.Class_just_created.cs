/*
 * Loads a freshly created class and, when its source starts with LIKE CLASS, rebuilds that source
 * from an edited copy of another class file. It also resolves class names to file paths and
 * answers queries about optimization flags. M_class_just_created makes the new class the
 * compiler's current class while it works, so M_find_class_path can search relative to that
 * class's directory, and then restores the previous current class. Path checks go through
 * M_exists, which uses the file system until F_cache_dir has entries and the lowercased cache list
 * after that. M_method_level_optimizations recomputes F_Has_descendant for all classes before
 * calling each class's M_Optimize.
 */
using System;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Compiler : Methods_AL4_object
    {
        /// <summary>
        /// Typed view of the compiler object behind hard_link; the methods below read and write
        /// compiler fields through it or through direct casts of hard_link.Obj.
        /// </summary>
        public C_Compiler THIS 
        {
            get { return (C_Compiler)hard_link.Obj; }
        }

        /// <summary>
        /// Prepares class X_C after creation: loads it, sets up its parser and handles the header,
        /// and on LIKE CLASS replaces its source with an edited copy of the named class. Returns a
        /// link to the same object as X_C, or the none type after an out-of-memory failure at the
        /// outermost recursion level.
        /// </summary>
        public virtual Ref_obj
        M_class_just_created
        (Ref_obj X_C)
        {
            // L_par and L_like start as none objects so the outer finally can call Ref_dec_hard on
            // them even when an exception comes before they are assigned.
            Ref_obj L_C = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj L_par = C_Parser.NoneObj_C_Parser.hard_link;
            Ref_obj L_like = C_Type.NoneObj_C_Type.hard_link;
       try
       {
            AL4_object.Object_assign_hard(ref L_C, X_C.Obj);
            Ref_obj L_cur = C_Type.NoneObj_C_Type.hard_link;
            // Saves the caller's current class; the inner finally puts it back even if loading
            // throws.
            AL4_object.Object_assign_hard(ref L_cur, ((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
            try
            {
            // While loading, X_C is the current class, so a M_find_class_path call with X_Sub set
            // would compare candidates against X_C's directory.
            AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, L_C.Obj);
            ((C_Type)L_C.Obj).Do.M_Load(THIS.hard_link, false);
            AL4_object.Object_assign_hard(ref L_par, ((C_Type)L_C.Obj).F_Parse.Obj);
            // An empty F_Path leaves the parser's F_Full_path unchanged.
            if (!"".Equals(((C_Type)X_C.Obj).F_Path))
            {
                ((C_Parser)L_par.Obj.write).F_Full_path = 
                    ((C_Type)X_C.Obj).F_Path;
            }
            ((C_Parser)L_par.Obj.write).F_Line = 0;
            ((C_Parser)L_par.Obj.write).F_Pos = 0;
            if (((C_Parser)L_par.Obj).Do.M_End_of_line())
            {
                ((C_Parser)L_par.Obj).Do.M_Fin();
            }
            // A leading [ introduces a language-syntax change, which is handed to
            // M_change_language_syntax together with the parser.
            if (((C_Parser)L_par.Obj).Do.M_Symbol("["))
            {
                C_Compiler.M_change_language_syntax(L_par);
            }
            // Continued lines are merged only when no syntax name has been set; the parser is then
            // rewound to its start before the header is handled.
            if ("".Equals(((C_Parser)L_par.Obj).F_Syntax_name))
            {
                if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2)
                {
                    AL4_system.Write("checked, merging...");
                }
                ((C_Parser)L_par.Obj).Do.M_Merge_continued(- 1);
                if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2)
                {
                    AL4_system.Write("merged" + '\r' + '\n');
                }
            }
            ((C_Parser)L_par.Obj.write).F_Line = 0;
            ((C_Parser)L_par.Obj.write).F_Pos = 0;
            ((C_Type)L_C.Obj).Do.M_Handle_header();
            int L_jump;
            
            // Skips leading lines whose next symbol is --, moving the position past M_Last and
            // finishing each one; the first other line stops the loop, and the source line count
            // caps it.
            for(L_jump = 0; 
            L_jump <= ((C_Parser)L_par.Obj).F_Source.Count - 1; L_jump++)
            {
            // Decrementing the shared activity counter below zero triggers check_long_operation;
            // every loop in this document repeats the same pattern.
            if (AL4_system.global_activity_counter-- < 0)
            {
            AL4_system.check_long_operation();
            }

                if (!((C_Parser)L_par.Obj).Do.M_Symbol("--"))
                {
                    break;
                }
                ((C_Parser)L_par.Obj.write).F_Pos = 
                    ((C_Parser)L_par.Obj).Do.M_Last() + 1;
                ((C_Parser)L_par.Obj).Do.M_Fin();
            }
            // LIKE CLASS name loads the named class as a template; a name in braces such as {Base}
            // becomes Base, because Substring here takes an inclusive end index (1 to Length-2).
            if (((C_Parser)L_par.Obj).Do.M_Symbol("LIKE"))
            {
                ((C_Parser)L_par.Obj).Do.M_Wait("CLASS");
                string L_name = 
                    ((C_Parser)L_par.Obj).Do.M_Class_name();
                if ("{".Equals(AL4_system.Single_symbol(L_name, 0)))
                {
                    L_name = AL4_system.Substring(L_name, 1, 
                    L_name.Length - 1 - 1);
                }
                // false searches every source path, not only those under the current class's
                // directory; a name that is not found is reported through M_Err.
                string L_path = THIS.Do.M_find_class_path(L_name, false);
                if (!C_File_path.M_Exists(L_path))
                {
                    ((C_Parser)L_par.Obj).Do.M_Err("Class not found: " + 
                    L_name);
                }
                // The template is a separate C_Type built from the resolved path, with kind 5 and
                // original type index -1.
                AL4_object.Object_assign_hard(ref L_like, C_Type.New().Obj);
                ((C_Type)L_like.Obj.write).F_Path = L_path;
                ((C_Type)L_like.Obj.write).F_Kind = 5;
                ((C_Type)L_like.Obj.write).F_Original_type_index = - 1;
                ((C_Type)L_like.Obj).Do.CONSTRUCT();
                // Template lines are loaded unmerged, and F_Merge_continued_lines is restored in
                // finally even if M_Load throws; merging happens later, on the substituted copy.
                bool L_mc = ((C_Compiler)THIS.hard_link.Obj).F_Merge_continued_lines;
                try
                {
                ((C_Compiler)THIS.hard_link.Obj.write).F_Merge_continued_lines = false;
                ((C_Type)L_like.Obj).Do.M_Load(THIS.hard_link, false);
                }
                finally
                {
                ((C_Compiler)THIS.hard_link.Obj.write).F_Merge_continued_lines = L_mc;
                }
                // An optional ", BUT" comes before the list of replacements.
                if (((C_Parser)L_par.Obj).Do.M_Symbol(","))
                {
                    ((C_Parser)L_par.Obj).Do.M_Wait("BUT");
                }
            }
            int L_replaces;
            
            // Reads replacement clauses of the form (from ==> to), each optionally followed by *n
            // or *?, separated by commas; the 1000000 bound only caps the number of clauses, and
            // the loop exits at once when there is no template.
            for(L_replaces = 0; L_replaces <= 1000000; L_replaces++)
            {
            if (AL4_system.global_activity_counter-- < 0)
            {
            AL4_system.check_long_operation();
            }
            if (AL4_system.Is_none(L_like)) break;

                ((C_Parser)L_par.Obj).Do.M_Wait("(");
                // The text up to ==> is trimmed and then one pair of surrounding single quotes is
                // removed, so a quoted value keeps its inner spaces, e.g. ' a ' becomes a with one
                // space on each side.
                string L_from = C_String_functions.M_Trim(
                ((C_Parser)L_par.Obj).Do.M_Skip_to("==>"));
                if ("'".Equals(AL4_system.Single_symbol(L_from, 0)) && 
                "'".Equals(AL4_system.Single_symbol(L_from, L_from.Length - 1)))
                {
                    L_from = AL4_system.Substring(L_from, 1, L_from.Length - 1 - 1);
                }
                if ("".Equals(L_from))
                {
                    ((C_Parser)L_par.Obj).Do.M_Err(AL4_system.Localize_str[40 +
                    C_Compiler.First_localize_item_C_Compiler]);
                }
                ((C_Parser)L_par.Obj).Do.M_Wait("==>");
                string L_to = C_String_functions.M_Trim(
                    ((C_Parser)L_par.Obj).Do.M_Skip_to(")"));
                if ("'".Equals(AL4_system.Single_symbol(L_to, 0)) && 
                "'".Equals(AL4_system.Single_symbol(L_to, L_to.Length - 1)))
                {
                    L_to = AL4_system.Substring(L_to, 1, L_to.Length - 1 - 1);
                }
                ((C_Parser)L_par.Obj).Do.M_Wait(")");
                // Expected hit count: 1 by default, n for *n (n must be positive), and 0 for *?,
                // which skips the exact check but still reports an error below when nothing
                // matched.
                int L_exp_hits = 1;
                if (((C_Parser)L_par.Obj).Do.M_Symbol("*"))
                {
                    if (((C_Parser)L_par.Obj).Do.M_Symbol("?"))
                    {
                        L_exp_hits = 0;
                    }
                    else
                    {
                        L_exp_hits = ((C_Parser)L_par.Obj).Do.M_Number();
                        if (L_exp_hits <= 0)
                        {
                            ((C_Parser)L_par.Obj).Do.M_Err(
                            "*n with n <= 0 " +
                            "(use ?) to skip checking count of replaces");
                        }
                    }
                }
                // Hits are summed over every template line for this one clause.
                int L_act_hits = 0;
                
                int L_i;
                
                string L_cur_line;
                int L_L_from;
                int L_index;
                
            for(L_i = 0; 
            L_i <= ((C_Parser)((C_Type)L_like.Obj).F_Parse.Obj).F_Source.Count - 
            1; L_i++)
            {
            if (AL4_system.global_activity_counter-- < 0)
            {
            AL4_system.check_long_operation();
            }
                    L_cur_line = ((C_Parser)((C_Type)L_like.Obj).F_Parse.Obj)
                    .F_Source.get_str(L_i);
                    // L_last is the inclusive end of the part of the line still searched; each
                    // replacement moves it to just before the match, so text inserted from L_to is
                    // never searched again.
                    int L_last = L_cur_line.Length - 1;
                    
                // L_L_from only caps the scan at the line's original length; the loop ends earlier
                // when no further match is found.
                for(L_L_from = L_cur_line.Length - 1; L_L_from >= 0; L_L_from--)
                {
                if (AL4_system.global_activity_counter-- < 0)
                {
                AL4_system.check_long_operation();
                }

                        // Example: for the line a.b.c with from "." and to "::", the last "." at 3
                        // gives a.b::c with L_last 2; the "." at 1 then gives a::b::c with L_last
                        // 0; no match remains, so there are 2 hits.
                        L_index = 
                        C_String_functions.M_Find_last(AL4_system.Substring(L_cur_line, 
                        0, L_last), 
                        L_from);
                        if (L_index < 0) break;

                        // Rebuilds the line from the part before the match, the replacement, and
                        // the rest after the match, using inclusive end indexes.
                        L_cur_line = AL4_system.Substring(L_cur_line, 0, 
                        L_index - 1) + L_to + AL4_system.Substring(L_cur_line, 
                        L_index + L_from.Length, 
                        L_cur_line.Length - 1);
                        L_last = L_index - 1;
                        L_act_hits++;
                    }
                    ((C_Parser)((C_Type)L_like.Obj).F_Parse.Obj.write)
                    .F_Source.set_str(L_i, L_cur_line);
                }
                // A positive expectation must match exactly; with *? a total of zero hits is still
                // an error.
                if (L_act_hits != L_exp_hits && L_exp_hits > 0)
                {
                    ((C_Parser)L_par.Obj).Do.M_Err(
                    "Amount of patterns (" + L_from + ") was specified (" + 
                    AL4_system.Str(L_exp_hits) + 
                    ") but actual amount was " + AL4_system.Str(L_act_hits));
                }
                else if (L_exp_hits == 0 && L_act_hits == 0)
                {
                    ((C_Parser)L_par.Obj).Do.M_Err("Pattern (" + L_from + 
                    AL4_system.Localize_str[41 + C_Compiler.First_localize_item_C_Compiler]);
                }
                // A missing comma ends the clause list, and the line must then be finished.
                if (!((C_Parser)L_par.Obj).Do.M_Symbol(","))
                {
                    ((C_Parser)L_par.Obj).Do.M_Fin();
                    break;
                }
            }
            // The class's own parser source is replaced by the edited template lines. Comments are
            // then removed, continued lines are merged using the count M_Remove_comments returns,
            // the parser is rewound and F_Names is cleared, so M_Handle_header runs a second time
            // on the new text.
            if (!AL4_system.Is_none(L_like))
            {
                ((C_Parser)L_par.Obj).F_Source.Clear();
                int L_c;
                int L_i;
                for(L_c = ((C_Parser)((C_Type)
                L_like.Obj).F_Parse.Obj).F_Source.Count, L_i = 0; L_i < L_c; 
                L_i++)
                {
                    string L_cur_line = ((C_Parser)((C_Type)L_like.Obj)
                    .F_Parse.Obj).F_Source.get_str(L_i);
                    if (AL4_system.global_activity_counter-- < 0)
                    {
                    AL4_system.check_long_operation();
                    }
                    ((C_Parser)L_par.Obj.write).F_Source.Add(L_cur_line);
                }
                AL4_object.Object_assign_hard(ref L_par, ((C_Type)L_C.Obj).F_Parse.Obj);
                int L_r = ((C_Parser)L_par.Obj).Do.M_Remove_comments();
                ((C_Parser)L_par.Obj).Do.M_Merge_continued(L_r);
                ((C_Parser)L_par.Obj.write).F_Line = 0;
                ((C_Parser)L_par.Obj.write).F_Pos = 0;
                ((C_Type)L_C.Obj).F_Names.Clear();
                ((C_Type)L_C.Obj).Do.M_Handle_header();
            }
            }
            finally
            {
            AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, L_cur.Obj);
            }
            return L_C;
       }
       catch (System.OutOfMemoryException excp)
       {
            // Out-of-memory is reported through Any_exception; nested calls (Recursion_counter
            // above 1) rethrow it, and the outermost call returns the none type.
            AL4_system.Any_exception(excp);
            if (AL4_system.Recursion_counter > 1)
            {
                throw;
            }
            return C_Type.NoneObj_C_Type.hard_link;
       }
       finally
       {
            // L_C is not released here because it is the returned value.
            L_par.Ref_dec_hard();
            L_like.Ref_dec_hard();
       }
        }

        /// <summary>
        /// True when X_path exists: on the file system while F_cache_dir is empty, otherwise when
        /// its lowercased form is in the cache, whose entries are stored lowercased, so cached
        /// lookups ignore case.
        /// </summary>
        public virtual bool
        M_exists
        (string X_path)
        {
            bool Result = false;
            if (((C_Compiler)hard_link.Obj).F_cache_dir.Count == 0)
            {
                Result = C_File_path.M_Exists(X_path);
                return Result;
            }
            Result = ((C_Compiler)hard_link.Obj).F_cache_dir
            .IndexOf(C_String_functions.M_Lower(X_path)) >= 0;
            return Result;
        }

        /// <summary>
        /// Resolves a class name or path to a file path; X_Sub limits the search to source
        /// directories whose start matches the current class's directory. When nothing is found,
        /// the separator-normalized X_Path is returned as it is, so callers must check that it
        /// exists; an out-of-memory failure at the outermost level returns "".
        /// </summary>
        public virtual string
        M_find_class_path
        (string X_Path, 
        bool X_Sub)
        {
            int L_source_index;
            DynAStr L_cnt = new DynAStr();
            string L_s;
            string L_cur_source_path = "";
            string L_class_path;
            string L_res;
            string L_req_dir;
       try
       {
            string Result = "";
            
            // While F_cache_dir is empty, each call catalogs every source path and adds the
            // entries it keeps in lowercase, skipping those that end with a path separator; once
            // the cache has entries, M_exists stops using the file system.
            if (((C_Compiler)hard_link.Obj).F_cache_dir.Count == 0)
            {
                
                
            for(L_source_index = 0; L_source_index <= 
            ((C_Compiler)hard_link.Obj).F_Source_paths.Count - 1; L_source_index++)
            {
            if (AL4_system.global_activity_counter-- < 0)
            {
            AL4_system.check_long_operation();
            }
                    // L_cnt is emptied before each listing so one path's entries do not carry into
                    // the next.
                    L_cnt.Delete_range(0, int.MaxValue);
                    C_File_path.M_Catalog(((C_Compiler)hard_link.Obj).F_Source_paths.
                    get_str(L_source_index), L_cnt);
                    int L_c;
                    int L_index;
                    
                for(L_c = L_cnt.Count, L_index = 0; L_index < L_c; 
                L_index++)
                {
                        L_s = L_cnt.get_str(L_index);
                if (AL4_system.global_activity_counter-- < 0)
                {
                AL4_system.check_long_operation();
                }
                        if (!C_String_functions.M_Ending(L_s, 
                        C_String_functions.M_Path_sep()))
                        {
                            if (((C_Compiler)
                            hard_link.Obj).F_Ext.Equals(L_s) ||
                            ((C_Compiler)
                            hard_link.Obj).F_Ext2.Equals(L_s) ||
                            ((C_Compiler)
                            hard_link.Obj).F_Ext3.Equals(L_s))
                            {
                                ((C_Compiler)hard_link.Obj.write).F_cache_dir.Add(
                                C_String_functions.M_Lower(L_s));
                            }
                        }
                    }
                }
            }
            // Converts the other separator style to the platform's, e.g. lib/Foo becomes lib\Foo
            // where the separator is a backslash.
            if ("/".Equals(C_String_functions.M_Path_sep()))
            {
                L_class_path = C_String_functions.M_Replace_all(X_Path, "\\" , 
                C_String_functions.M_Path_sep());
            }
            else
            {
                L_class_path = C_String_functions.M_Replace_all(X_Path, "/" , 
                C_String_functions.M_Path_sep());
            }
            // A name that already contains a separator and exists is returned unchanged, before
            // any source directory is tried.
            if (C_String_functions.M_Path_sep().Length > 0 && 
            L_class_path.IndexOf(
            C_String_functions.M_Path_sep()) >= 0 && 
            THIS.Do.M_exists(L_class_path))
            {
                if (((C_Compiler)hard_link.Obj).F_Verbose)
                {
                    AL4_system.Write("Found path: " + L_class_path + '\r' + '\n');
                }
                Result = L_class_path;
                return Result;
            }
            // Lowercased directory of the current class, used for the X_Sub comparison; it stays
            // empty when there is no current class.
            if (!AL4_system.Is_none(((C_Compiler)hard_link.Obj).F_Current_class))
            {
                L_cur_source_path = C_String_functions.M_Lower(
                C_File_path.M_Extract_path(((C_Type)((C_Compiler)
                hard_link.Obj).F_Current_class.Obj).F_Path));
            }
            
            int L_jump;
            
        // Runs one pass more than there are source paths; in the final pass, where the index
        // equals Count, the directory of the first F_Source_files entry is used instead.
        for(L_jump = 0; L_jump <= ((C_Compiler)hard_link.Obj).F_Source_paths
        .Count; L_jump++)
        {
        if (AL4_system.global_activity_counter-- < 0)
        {
        AL4_system.check_long_operation();
        }
                L_source_index = L_jump;
                
                L_req_dir = ((C_Compiler)hard_link.Obj)
                .F_Source_paths.get_str(L_source_index);
                if (((C_Compiler)
                hard_link.Obj).F_Verbose2)
                {
                    AL4_system.Write("searching in " + L_req_dir + '\r' + '\n');
                }
                if (L_source_index == ((C_Compiler)
                hard_link.Obj).F_Source_paths.Count)
                {
                    L_req_dir = C_File_path.M_Extract_path(
                    ((C_Compiler)hard_link.Obj).F_Source_files.get_str(0));
                }
                if ("/".Equals(C_String_functions.M_Path_sep()))
                {
                    L_req_dir = C_String_functions.M_Replace_all(
                    L_req_dir, "\\" , C_String_functions.M_Path_sep());
                }
                else
                {
                    L_req_dir = C_String_functions.M_Replace_all(
                    L_req_dir, "/" , C_String_functions.M_Path_sep());
                }
                // Without X_Sub every directory is tried; with it, only directories whose leading
                // characters, lowercased, equal the current class's directory are tried, plus an
                // empty directory.
                if (!X_Sub || L_cur_source_path.Equals(
                C_String_functions.M_Lower(AL4_system.Substring(L_req_dir, 0, 
                L_cur_source_path.Length - 1))) || 
                "".Equals(L_req_dir))
                {
                    // Joins the directory and the class path. If the joined path contains a slash
                    // and the class path already has an extension, that path is tried as given;
                    // then F_Ext, F_Ext2, F_Ext3, .al4 and .AL4 are tried in turn, and the first
                    // path M_exists accepts is returned. Example: src and lib\Foo try src\lib\Foo
                    // with each extension.
                    L_res = C_String_functions.M_Trailing_slash(
                    L_req_dir) + L_class_path;
                    if ("\\".Length > 0 && 
                    L_res.IndexOf("\\") >= 0 || 
                    "/".Length > 0 && L_res.IndexOf("/") >= 0)
                    {
                        if (!L_class_path.Equals(C_File_path.M_Change_ext(
                        L_class_path, "")))
                        {
                            if (THIS.Do.M_exists(L_res))
                            {
                                L_class_path = L_res;
                                Result = L_class_path;
                                return Result;
                            }
                        }
                    }
                    L_res = C_File_path.M_Change_ext(L_res, 
                    ((C_Compiler)hard_link.Obj).F_Ext);
                    if (THIS.Do.M_exists(L_res))
                    {
                        L_class_path = L_res;
                        Result = L_class_path;
                        return Result;
                    }
                    L_res = C_File_path.M_Change_ext(L_res, 
                    ((C_Compiler)hard_link.Obj).F_Ext2);
                    if (THIS.Do.M_exists(L_res))
                    {
                        L_class_path = L_res;
                        Result = L_class_path;
                        return Result;
                    }
                    L_res = C_File_path.M_Change_ext(L_res, 
                    ((C_Compiler)hard_link.Obj).F_Ext3);
                    if (THIS.Do.M_exists(L_res))
                    {
                        L_class_path = L_res;
                        Result = L_class_path;
                        return Result;
                    }
                    L_res = C_File_path.M_Change_ext(L_res, ".al4");
                    if (THIS.Do.M_exists(L_res))
                    {
                        L_class_path = L_res;
                        Result = L_class_path;
                        return Result;
                    }
                    L_res = C_File_path.M_Change_ext(L_res, ".AL4");
                    if (THIS.Do.M_exists(L_res))
                    {
                        L_class_path = L_res;
                        Result = L_class_path;
                        return Result;
                    }
                }
            }
            Result = L_class_path;
            return Result;
       }
       catch (System.OutOfMemoryException excp)
       {
            AL4_system.Any_exception(excp);
            if (AL4_system.Recursion_counter > 1)
            {
                throw;
            }
            return "";
       }
       finally
       {
                // L_cnt is cleared on every exit, including the early returns.
                L_cnt.Clear();
       }
        }

        /// <summary>
        /// True when X_Flag occurs in F_Optimizations, or when the first occurrence of its first
        /// character there has no digit right after it, so a bare letter enables its numbered
        /// variants. Example: with A, flag A3 gives true; with A2, flag A3 gives false; an empty
        /// flag gives false, and a one-character flag needs an exact match.
        /// </summary>
        public virtual bool
        M_Should_optimize
        (string X_Flag)
        {
            bool Result = false;
            int L_index = 0;
            if (X_Flag.Length > 0 && ((C_Compiler)hard_link.Obj)
            .F_Optimizations.IndexOf(X_Flag) >= 0)
            {
                Result = true;
                return Result;
            }
            if (X_Flag.Length <= 1)
            {
                return Result;
            }
            L_index = ((C_Compiler)hard_link.Obj).F_Optimizations
            .IndexOf(AL4_system.Single_symbol(X_Flag, 0));
            if (L_index < 0)
            {
                return Result;
            }
            if (AL4_system.Single_symbol(((C_Compiler)hard_link.Obj).F_Optimizations, 
            L_index + 1).Length <= 0 || 
            "0123456789".IndexOf(AL4_system.Single_symbol(((C_Compiler)hard_link.Obj)
            .F_Optimizations, L_index + 1)) < 0)
            {
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Reads the decimal number that follows X_Flag and a &lt; sign in F_Optimizations,
        /// stopping at the first non-digit; returns Int32.MaxValue when X_Flag followed by &lt; is
        /// absent and 0 when no digit follows. Example: X&lt;25Y with flag X starts at index 2 and
        /// reads 25.
        /// </summary>
        public virtual int
        M_Maximum_op
        (string X_Flag)
        {
            int Result = 0;
            int L_index = 0;
            L_index = ((C_Compiler)hard_link.Obj).F_Optimizations.IndexOf(X_Flag + "<");
            if (L_index < 0)
            {
                Result = Int32.MaxValue;
                return Result;
            }
            // Moves past the flag and the < sign.
            L_index += 1 + X_Flag.Length;
            
            int L_i_;
            
        for(L_i_ = L_index; L_i_ <= ((C_Compiler)hard_link.Obj).F_Optimizations
        .Length - 1; L_i_++)
        {
        if (AL4_system.global_activity_counter-- < 0)
        {
        AL4_system.check_long_operation();
        }
                if (((C_Compiler)hard_link.Obj).F_Optimizations.Substring(L_i_, 
                L_i_ - L_i_ + 1).Length > 0 && 
                "0123456789".IndexOf(((C_Compiler)hard_link.Obj)
                .F_Optimizations.Substring(L_i_, 
                L_i_ - L_i_ + 1)) >= 0)
                {
                    Result = Result * 10 + C_String_functions.M_Ord(
                    ((C_Compiler)hard_link.Obj).F_Optimizations.Substring(L_i_, 
                    L_i_ - L_i_ + 1)) - C_String_functions.M_Ord("0");
                }
                else
                {
                    return Result;
                }
            }
            return Result;
        }

        /// <summary>
        /// Recomputes F_Has_descendant for every class in F_All_classes and then optimizes each
        /// one; the passes must stay separate so that every flag is final before the first
        /// M_Optimize call.
        /// </summary>
        public virtual void
        M_method_level_optimizations()
        {
            Ref_obj L_cur = C_Type.NoneObj_C_Type.hard_link;
        try
        {
            int L_i;
            int L_c;
            
            for(L_c = ((C_Compiler)hard_link.Obj).F_All_classes.Count, 
            L_i = 0; L_i < L_c; L_i++)
            {
                AL4_object.Object_assign_hard(ref L_cur, ((C_Compiler)
                hard_link.Obj).F_All_classes.get_obj(L_i).Obj);
            if (AL4_system.global_activity_counter-- < 0)
            {
            AL4_system.check_long_operation();
            }
                ((C_Type)L_cur.Obj.write).F_Has_descendant = false;
            }
            
            // Each class marks only its direct base; deeper ancestors are marked when their own
            // descendants in the list are visited.
            for(L_c = ((C_Compiler)hard_link.Obj).F_All_classes.Count, 
            L_i = 0; L_i < L_c; L_i++)
            {
                AL4_object.Object_assign_hard(ref L_cur, ((C_Compiler)
                hard_link.Obj).F_All_classes.get_obj(L_i).Obj);
            if (AL4_system.global_activity_counter-- < 0)
            {
            AL4_system.check_long_operation();
            }
                if (!AL4_system.Is_none(((C_Type)L_cur.Obj).F_Base_))
                {
                    ((C_Type)((C_Type)L_cur.Obj).F_Base_.Obj.write)
                    .F_Has_descendant = true;
                }
            }
            
            // Runs only after both marking passes have finished.
            for(L_c = ((C_Compiler)hard_link.Obj).F_All_classes.Count, 
            L_i = 0; L_i < L_c; L_i++)
            {
                AL4_object.Object_assign_hard(ref L_cur, ((C_Compiler)
                hard_link.Obj).F_All_classes.get_obj(L_i).Obj);
            if (AL4_system.global_activity_counter-- < 0)
            {
            AL4_system.check_long_operation();
            }
                ((C_Type)L_cur.Obj).Do.M_Optimize();
            }
        }
        finally
        {
            // Releases the last class reference held by L_cur.
            L_cur.Ref_dec_hard();
        }
        }
    }
}
