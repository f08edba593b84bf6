/*
 * Compiler-side steps for class handling. One step marks which classes have a direct descendant
 * and then runs each class's own optimization. Another reloads a newly created class and, when its
 * header reads LIKE CLASS, rebuilds its source from a base class's text with pattern replacements.
 * The rest resolve a class name to a file path and read the compiler's optimization option string.
 * The compiler object carries the shared state: F_Current_class is set while a class is being
 * created and read by the path search. F_cache_dir is filled by the path search and consulted by
 * M_exists, and F_Optimizations is parsed by the last two methods.
 */
using System;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Compiler : AL4.Methods_AL4_object
    {

        /// <summary>
        /// Makes three separate passes over F_All_classes, and their order matters. Every
        /// F_Has_descendant flag is cleared first, so a flag left true from an earlier call cannot
        /// survive. Next, the direct base of each class is marked. Only then does M_Optimize run,
        /// so every class sees final flags for the whole list.
        /// </summary>
        public virtual void M_method_level_optimizations()
        {
            // A single hard reference is reused for every element in all three loops and is
            // released once, in the finally block.
            AL4.Ref_obj X_C = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                {
                    int HX_3 = THIS.F_All_classes.Count;
                    int HX_4 = 0;
                    while (HX_4 < HX_3)
                    {
                        AL4.AL4_object.Object_assign_hard(ref X_C, THIS.F_All_classes.get_obj(HX_4).Obj);
                        // Each iteration decrements the global activity counter. When it drops
                        // below zero, check_long_operation is called; the same pattern appears in
                        // every loop below.
                        if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                        ((C_Type)X_C.Obj.write).F_Has_descendant = false;
                        ;
                        HX_4 = HX_4 + 1;
                    }
                }
                {
                    int HX_5 = THIS.F_All_classes.Count;
                    int HX_6 = 0;
                    while (HX_6 < HX_5)
                    {
                        AL4.AL4_object.Object_assign_hard(ref X_C, THIS.F_All_classes.get_obj(HX_6).Obj);
                        if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                        // Only the immediate base gets the flag. With A as the base of B and B as
                        // the base of C, A and B are marked and C stays false.
                        if (!AL4.AL4_system.Is_none(((C_Type)X_C.Obj).F_Base_))
                        {
                            ((C_Type)((C_Type)X_C.Obj).F_Base_.Obj.write).F_Has_descendant = true;
                        }
                        ;
                        HX_6 = HX_6 + 1;
                    }
                }
                {
                    int HX_7 = THIS.F_All_classes.Count;
                    int HX_8 = 0;
                    while (HX_8 < HX_7)
                    {
                        AL4.AL4_object.Object_assign_hard(ref X_C, THIS.F_All_classes.get_obj(HX_8).Obj);
                        if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                        ((C_Type)X_C.Obj).Do.M_Optimize();
                        {
                            HX_8 = HX_8 + 1;
                        }
                    }
                }
            }
            finally
            {
                // Runs even if M_Optimize throws, so the reference taken in the loops is always
                // released.
                X_C.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Makes X_C the compiler's current class, loads it and parses its header. If the header
        /// has the form LIKE CLASS name, followed optionally by a comma and BUT, then one or more
        /// "(pattern ==&gt; replacement)" clauses separated by commas, the base file is loaded. The
        /// replacements are applied to the base text, and that text replaces the class's own
        /// source, which is then re-parsed. On OutOfMemoryException at recursion depth 1 it returns
        /// the none type.
        /// </summary>
        public virtual AL4.Ref_obj M_class_just_created(AL4.Ref_obj X_C)
        {
            AL4.Ref_obj PX_Class = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj PX_Parser = C_Parser.NoneObj_C_Parser.hard_link;
            long HX_14 = 0L;
            string PX_Class_name = "";
            string PX_Path = "";
            AL4.Ref_obj PX_Base_C = C_Type.NoneObj_C_Type.hard_link;
            long HX_15 = 0L;
            string PX_Pattern = "";
            string PX_Replace_to = "";
            long PX_Required_count = 0L;
            long PX_Replaced_count = 0L;
            string PX_Line_to_replace = "";
            long HX_16 = 0L;
            long HX_17 = 0L;

            try
            {
                AL4.AL4_object.Object_assign_hard(ref PX_Class, X_C.Obj);
                AL4.Ref_obj Cc_3 = C_Type.NoneObj_C_Type.hard_link;
                // Saves the previous current class so the finally block below can restore it,
                // whether or not parsing raises an error.
                AL4.AL4_object.Object_assign_hard(ref Cc_3, ((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
                try
                {
                    // M_find_class_path reads F_Current_class, so it must point at this class
                    // before the LIKE name is resolved.
                    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, PX_Class.Obj);
                    ((C_Type)PX_Class.Obj).Do.M_Load(THIS.hard_link, false);
                    AL4.AL4_object.Object_assign_hard(ref PX_Parser, ((C_Type)PX_Class.Obj).F_Parse.Obj);
                    // A non-empty path on the type overrides the parser's file path; an empty path
                    // leaves whatever M_Load set.
                    if (!"".Equals(((C_Type)X_C.Obj).F_Path))
                    {
                        ((C_Parser)PX_Parser.Obj.write).F_Full_path = ((C_Type)X_C.Obj).F_Path;
                        ;
                    }
                    ;
                    ((C_Parser)PX_Parser.Obj.write).F_Line = 0L;
                    ((C_Parser)PX_Parser.Obj.write).F_Pos = 0L;
                    // Line and position are reset to the start so the language-syntax check and
                    // the merge step see the first line.
                    if (((C_Parser)PX_Parser.Obj).Do.M_End_of_line())
                    {
                        ((C_Parser)PX_Parser.Obj).Do.M_Fin();
                    }
                    ;
                    // A leading "[" selects a different language syntax. Continued lines are
                    // merged only when no syntax name is set afterwards, and the -1 argument is
                    // passed on as is.
                    if (((C_Parser)PX_Parser.Obj).Do.M_Symbol("["))
                    {
                        C_Compiler.M_change_language_syntax(PX_Parser);
                        ;
                    }
                    ;
                    if ("".Equals(((C_Parser)PX_Parser.Obj).F_Syntax_name))
                    {
                        if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2)
                        {
                            AL4.AL4_system.Write("checked, merging...");
                            ;
                        }
                        ;
                        ((C_Parser)PX_Parser.Obj).Do.M_Merge_continued(-1L);
                        if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2)
                        {
                            AL4.AL4_system.Write("merged" + '\r' + '\n');
                            ;
                        }
                        ;
                    }
                    ;
                    ((C_Parser)PX_Parser.Obj.write).F_Line = 0L;
                    ((C_Parser)PX_Parser.Obj.write).F_Pos = 0L;
                    ((C_Type)PX_Class.Obj).Do.M_Handle_header();
                    // Skips header lines that begin with "--", one per iteration. The loop bound
                    // is the source line count, so it cannot run past the text even if every line
                    // matches.
                    long le_1 = 0L;
                    long le_2 = ((C_Parser)PX_Parser.Obj).F_Source.Count - ((long)1);
                    le_2 = le_2 + ((long)1);
                    HX_14 = le_1;
                    while (HX_14 < le_2)
                    {
                        if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                        if (!((C_Parser)PX_Parser.Obj).Do.M_Symbol("--"))
                        {
                            break;
                        }
                        ;
                        ((C_Parser)PX_Parser.Obj.write).F_Pos = ((C_Parser)PX_Parser.Obj).Do.M_Last() + ((long)1);
                        ((C_Parser)PX_Parser.Obj).Do.M_Fin();
                        {
                            HX_14 = HX_14 + ((long)1);
                        }
                    }
                    ;
                    // Clause form: LIKE CLASS name. A name written as {Name} loses its braces.
                    // With "{Foo}" (length 5), Substring(…, 1, 3) keeps "Foo"; here and below, the
                    // third Substring argument acts as an inclusive end index.
                    if (((C_Parser)PX_Parser.Obj).Do.M_Symbol("LIKE"))
                    {
                        ((C_Parser)PX_Parser.Obj).Do.M_Wait("CLASS");
                        PX_Class_name = ((C_Parser)PX_Parser.Obj).Do.M_Class_name();
                        if ("{".Equals(AL4.AL4_system.Single_symbol(PX_Class_name, 0)))
                        {
                            PX_Class_name = AL4.AL4_system.Substring(PX_Class_name, 1, PX_Class_name.Length - 1 - 1);
                            ;
                        }
                        ;
                        // M_find_class_path returns its normalised input when nothing matches, so
                        // existence is checked again here on disk and reported as a parse error.
                        PX_Path = THIS.Do.M_find_class_path(PX_Class_name, false);
                        if (!C_File_path.M_Exists(PX_Path))
                        {
                            ((C_Parser)PX_Parser.Obj).Do.M_Err("Class not found: " + PX_Class_name);
                            ;
                        }
                        ;
                        // The base is built as a separate type object with kind 5 and original
                        // type index -1. Its parser's source lines are the text that gets
                        // rewritten.
                        AL4.AL4_object.Object_assign_hard(ref PX_Base_C, C_Type.New().Obj);
                        ((C_Type)PX_Base_C.Obj.write).F_Path = PX_Path;
                        ((C_Type)PX_Base_C.Obj.write).F_Kind = 5;
                        ((C_Type)PX_Base_C.Obj.write).F_Original_type_index = -((long)1);
                        ((C_Type)PX_Base_C.Obj).Do.CONSTRUCT();
                        // F_Merge_continued_lines is forced off only while the base loads; the
                        // finally restores the saved value even if M_Load throws. Merging is done
                        // later, once, on the copied text.
                        bool PX_Merge_continued = ((C_Compiler)THIS.hard_link.Obj).F_Merge_continued_lines;
                        try
                        {
                            ((C_Compiler)THIS.hard_link.Obj.write).F_Merge_continued_lines = false;
                            ((C_Type)PX_Base_C.Obj).Do.M_Load(THIS.hard_link, false);
                        }
                        finally
                        {
                            ((C_Compiler)THIS.hard_link.Obj.write).F_Merge_continued_lines = PX_Merge_continued;
                            ;
                        }
                        ;
                        // An optional ", BUT" may follow the class name before the replacement
                        // clauses.
                        if (((C_Parser)PX_Parser.Obj).Do.M_Symbol(","))
                        {
                            ((C_Parser)PX_Parser.Obj).Do.M_Wait("BUT");
                            ;
                        }
                        ;
                    }
                    ;
                    long le_3 = 0L;
                    long le_4 = 1000000L;
                    le_4 = le_4 + ((long)1);
                    HX_15 = le_3;
                    // Handles one "(pattern ==> replacement)" clause per iteration, capped at
                    // 1000001 clauses. It is skipped entirely when no LIKE clause created a base.
                    while (HX_15 < le_4)
                    {
                        if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                        if (AL4.AL4_system.Is_none(PX_Base_C))
                        {
                            break;
                        }
                        ;
                        ((C_Parser)PX_Parser.Obj).Do.M_Wait("(");
                        PX_Pattern = C_String_functions.M_Trim(((C_Parser)PX_Parser.Obj).Do.M_Skip_to("==>"));
                        // Single quotes around the trimmed text are removed, so "'a b'" becomes "a
                        // b". This lets a pattern keep leading or trailing spaces that Trim would
                        // otherwise drop.
                        if ("'".Equals(AL4.AL4_system.Single_symbol(PX_Pattern, 0)) && "'".Equals(AL4.AL4_system.Single_symbol(PX_Pattern, PX_Pattern.Length - 1)))
                        {
                            PX_Pattern = AL4.AL4_system.Substring(PX_Pattern, 1, PX_Pattern.Length - 1 - 1);
                            ;
                        }
                        ;
                        // An empty pattern is a parse error, since it would match everywhere.
                        if ("".Equals(PX_Pattern))
                        {
                            ((C_Parser)PX_Parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[40 + C_Compiler.First_localize_item_C_Compiler]);
                        }
                        ;
                        ((C_Parser)PX_Parser.Obj).Do.M_Wait("==>");
                        PX_Replace_to = C_String_functions.M_Trim(((C_Parser)PX_Parser.Obj).Do.M_Skip_to(")"));
                        if ("'".Equals(AL4.AL4_system.Single_symbol(PX_Replace_to, 0)) && "'".Equals(AL4.AL4_system.Single_symbol(PX_Replace_to, PX_Replace_to.Length - 1)))
                        {
                            PX_Replace_to = AL4.AL4_system.Substring(PX_Replace_to, 1, PX_Replace_to.Length - 1 - 1);
                            ;
                        }
                        ;
                        ((C_Parser)PX_Parser.Obj).Do.M_Wait(")");
                        // Expected match count: 1 by default, "*n" requires exactly n with n > 0,
                        // and "*?" sets 0. With 0, any non-zero count is accepted and zero matches
                        // is still an error (checked below).
                        PX_Required_count = 1L;
                        if (((C_Parser)PX_Parser.Obj).Do.M_Symbol("*"))
                        {
                            if (((C_Parser)PX_Parser.Obj).Do.M_Symbol("?"))
                            {
                                PX_Required_count = 0L;
                                ;
                            }
                            else
                            {
                                PX_Required_count = ((C_Parser)PX_Parser.Obj).Do.M_Number();
                                if (PX_Required_count <= 0L)
                                {
                                    ((C_Parser)PX_Parser.Obj).Do.M_Err("*n with n <= 0 (use ?) to skip checking count of replaces");
                                    ;
                                }
                                ;
                            }
                            ;
                        }
                        ;
                        PX_Replaced_count = 0L;
                        // Every line of the base source is rewritten in place, and matches are
                        // counted across all lines for the check after the loop.
                        int HX_18 = ((C_Parser)((C_Type)PX_Base_C.Obj).F_Parse.Obj).F_Source.Count;
                        int HX_19 = 0;
                        while (HX_19 < HX_18)
                        {
                            PX_Line_to_replace = ((C_Parser)((C_Type)PX_Base_C.Obj).F_Parse.Obj).F_Source.get_str(HX_19);
                            if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                            // Scans from the end of the line towards the start. HX_16 is the
                            // inclusive end of the part still to search, and HX_17 caps iterations
                            // at the line length.
                            HX_16 = PX_Line_to_replace.Length - ((long)1);
                            long le_5 = PX_Line_to_replace.Length - ((long)1);
                            long le_6 = 0L;
                            le_6 = le_6 - ((long)1);
                            HX_17 = le_5;
                            while (HX_17 > le_6)
                            {
                                if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                                // M_Find_last runs only on the prefix before the previous match.
                                // Replacement text, which lies to the right of that prefix, is
                                // never searched again, so a replacement that contains the pattern
                                // cannot loop.
                                long HX_21 = C_String_functions.M_Find_last(AL4.AL4_system.Substring(PX_Line_to_replace, 0, (int)HX_16), PX_Pattern);
                                if (HX_21 < ((long)0))
                                {
                                    break;
                                }
                                ;
                                // Worked example: in "a+b+c" with "+" ==> "-", the last "+" at 3
                                // gives "a+b" + "-" + "c". The search then covers "a+b", finds "+"
                                // at 1 and yields "a-b-c". "a" has no match, so the count is 2.
                                PX_Line_to_replace = AL4.AL4_system.Substring(PX_Line_to_replace, 0, (int)(HX_21 - ((long)1))) + PX_Replace_to + AL4.AL4_system.Substring(PX_Line_to_replace, (int)(HX_21 + PX_Pattern.Length), PX_Line_to_replace.Length - 1);
                                HX_16 = HX_21 - ((long)1);
                                PX_Replaced_count = PX_Replaced_count + ((long)1);
                                {
                                    HX_17 = HX_17 - ((long)1);
                                }
                            }
                            ;
                            ((C_Parser)((C_Type)PX_Base_C.Obj).F_Parse.Obj.write).F_Source.set_str(HX_19, PX_Line_to_replace);
                            {
                                HX_19 = HX_19 + 1;
                            }
                        }
                        ;
                        // An explicit count must match exactly; with "*?" (0) only a total of zero
                        // matches is rejected.
                        if (PX_Replaced_count != PX_Required_count && PX_Required_count > ((long)0))
                        {
                            ((C_Parser)PX_Parser.Obj).Do.M_Err("Amount of patterns (" + PX_Pattern + ") was specified (" + AL4.AL4_system.Str(PX_Required_count) + ") but actual amount was " + AL4.AL4_system.Str(PX_Replaced_count));
                            ;
                        }
                        else
                        {
                            if (PX_Required_count == ((long)0) && PX_Replaced_count == ((long)0))
                            {
                                ((C_Parser)PX_Parser.Obj).Do.M_Err("Pattern (" + PX_Pattern + AL4.AL4_system.Localize_str[41 + C_Compiler.First_localize_item_C_Compiler]);
                                ;
                            }
                            ;
                        }
                        ;
                        // A comma continues with another clause; anything else ends the header
                        // line and the clause loop.
                        if (!((C_Parser)PX_Parser.Obj).Do.M_Symbol(","))
                        {
                            ((C_Parser)PX_Parser.Obj).Do.M_Fin();
                            break;
                        }
                        ;
                        HX_15 = HX_15 + ((long)1);
                    }
                    ;
                    if (!AL4.AL4_system.Is_none(PX_Base_C))
                    {
                        ((C_Parser)PX_Parser.Obj).F_Source.Clear();
                        // The class's own source is replaced line by line with the rewritten base
                        // text.
                        int HX_22 = ((C_Parser)((C_Type)PX_Base_C.Obj).F_Parse.Obj).F_Source.Count;
                        int HX_23 = 0;
                        while (HX_23 < HX_22)
                        {
                            PX_Line_to_replace = ((C_Parser)((C_Type)PX_Base_C.Obj).F_Parse.Obj).F_Source.get_str(HX_23);
                            if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                            ((C_Parser)PX_Parser.Obj.write).F_Source.Add(PX_Line_to_replace);
                            {
                                HX_23 = HX_23 + 1;
                            }
                        }
                        ;
                        // The parser is fetched again from the class, so the steps below act on
                        // the class's current parser.
                        AL4.AL4_object.Object_assign_hard(ref PX_Parser, ((C_Type)PX_Class.Obj).F_Parse.Obj);
                        // The value returned by M_Remove_comments is handed to M_Merge_continued.
                        // Names are cleared before M_Handle_header runs again, so the header is
                        // re-read from the new text without entries from the first pass.
                        long HX_24 = ((C_Parser)PX_Parser.Obj).Do.M_Remove_comments();
                        ((C_Parser)PX_Parser.Obj).Do.M_Merge_continued(HX_24);
                        ((C_Parser)PX_Parser.Obj.write).F_Line = 0L;
                        ((C_Parser)PX_Parser.Obj.write).F_Pos = 0L;
                        ((C_Type)PX_Class.Obj).F_Names.Clear();
                        ((C_Type)PX_Class.Obj).Do.M_Handle_header();
                    }
                    ;
                }
                finally
                {
                    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, Cc_3.Obj);
                    ;
                }
                ;
                // PX_Class is not released in the finally block; its reference is the one returned
                // to the caller.
                return PX_Class;
            }
            catch (System.OutOfMemoryException ex_0)
            {
                AL4.AL4_system.Any_exception(ex_0);
                // Any_exception records the error. A nested call re-throws it so the outermost
                // level handles it, and the outermost level returns the none type.
                if (AL4.AL4_system.Recursion_counter > ((long)1))
                {
                    throw;
                }
                ;
                return C_Type.NoneObj_C_Type.hard_link;
            }
            finally
            {
                PX_Parser.Ref_dec_hard();
                PX_Base_C.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Tests whether a path exists. While F_cache_dir is empty it asks the file system. Once
        /// the cache has entries, only the cache is used, with a lowercased lookup, so the match
        /// ignores case and the disk is not touched.
        /// </summary>
        public virtual bool M_exists(string X_path)
        {
            bool RV = false;
            if (((C_Compiler)THIS.hard_link.Obj).F_cache_dir.Count == ((long)0))
            {
                RV = C_File_path.M_Exists(X_path);
                return RV;
            }
            ;
            RV = ((C_Compiler)THIS.hard_link.Obj).F_cache_dir.IndexOf(C_String_functions.M_Lower(X_path)) >= ((long)0);
            return RV;
        }

        /// <summary>
        /// Resolves a class name or path to a file. It first tries the name itself when it already
        /// contains a separator. It then tries each source directory, plus one extra pass using the
        /// first source file's directory, first as given and then with each known extension. With
        /// X_Sub set, only directories under the current class's directory are searched. When
        /// nothing exists, it returns the separator-normalised input rather than an empty string,
        /// so callers must check the result.
        /// </summary>
        public virtual string M_find_class_path(string X_Path, bool X_Sub)
        {
            string THIS_5 = "";
            long PX_I = 0L;
            AL4.DynAStr PX_dir2 = new AL4.DynAStr();
            string PX_name = "";
            string PX_c = "";
            string PX_path = "";
            string PX_to_check = "";

            try
            {
                // The cache is built only while empty. Because it is rebuilt whenever it is empty,
                // a scan that adds nothing is repeated on the next call.
                if (((C_Compiler)THIS.hard_link.Obj).F_cache_dir.Count == ((long)0))
                {
                    long le_8 = 0L;
                    long le_9 = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count - ((long)1);
                    le_9 = le_9 + ((long)1);
                    PX_I = le_8;
                    while (PX_I < le_9)
                    {
                        if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                        // The listing buffer is emptied before each directory so entries from the
                        // previous source path are not counted again.
                        PX_dir2.Delete_range(0, 2147483647L);
                        C_File_path.M_Catalog(((C_Compiler)THIS.hard_link.Obj).F_Source_paths.get_str((int)PX_I), PX_dir2);
                        int HX_9 = PX_dir2.Count;
                        int HX_10 = 0;
                        while (HX_10 < HX_9)
                        {
                            PX_name = PX_dir2.get_str(HX_10);
                            if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                            // Catalogue entries ending in the path separator are skipped. Only
                            // entries equal to F_Ext, F_Ext2 or F_Ext3 are added, lowercased so
                            // that M_exists can match them with a lowercased lookup.
                            if (!C_String_functions.M_Ending(PX_name, C_String_functions.M_Path_sep()))
                            {
                                if (((C_Compiler)THIS.hard_link.Obj).F_Ext.Equals(PX_name) || ((C_Compiler)THIS.hard_link.Obj).F_Ext2.Equals(PX_name) || ((C_Compiler)THIS.hard_link.Obj).F_Ext3.Equals(PX_name))
                                {
                                    ((C_Compiler)THIS.hard_link.Obj.write).F_cache_dir.Add(C_String_functions.M_Lower(PX_name));
                                    ;
                                }
                                ;
                            }
                            ;
                            {
                                HX_10 = HX_10 + 1;
                            }
                        }
                        ;
                        PX_I = PX_I + ((long)1);
                    }
                    ;
                }
                ;
                // Both slash styles are accepted in class names. Where the separator is "/",
                // "lib\\Foo" becomes "lib/Foo"; elsewhere forward slashes become the native
                // separator.
                if ("/".Equals(C_String_functions.M_Path_sep()))
                {
                    THIS_5 = C_String_functions.M_Replace_all(X_Path, "\\", C_String_functions.M_Path_sep());
                    ;
                }
                else
                {
                    THIS_5 = C_String_functions.M_Replace_all(X_Path, "/", C_String_functions.M_Path_sep());
                    ;
                }
                ;
                // A name that already contains a separator is tried as a ready path before any
                // source directory is searched.
                if (C_String_functions.M_Path_sep().Length > ((long)0) && THIS_5.IndexOf(C_String_functions.M_Path_sep()) >= ((long)0) && THIS.Do.M_exists(THIS_5))
                {
                    if (((C_Compiler)THIS.hard_link.Obj).F_Verbose)
                    {
                        AL4.AL4_system.Write("Found path: " + THIS_5 + '\r' + '\n');
                        ;
                    }
                    ;
                    return THIS_5;
                }
                ;
                // PX_c stays empty when there is no current class, and an empty prefix matches
                // every directory in the X_Sub filter.
                if (!AL4.AL4_system.Is_none(((C_Compiler)THIS.hard_link.Obj).F_Current_class))
                {
                    PX_c = C_String_functions.M_Lower(C_File_path.M_Extract_path(((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Path));
                    ;
                }
                ;
                // The bound is Count + 1, so one pass beyond the source paths is made; that pass
                // is redirected below.
                long le_10 = 0L;
                long le_11 = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count;
                le_11 = le_11 + ((long)1);
                PX_I = le_10;
                while (PX_I < le_11)
                {
                    if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                    PX_path = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.get_str((int)PX_I);
                    if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2)
                    {
                        AL4.AL4_system.Write("searching in " + PX_path + '\r' + '\n');
                        ;
                    }
                    ;
                    // The last pass searches the directory of the first source file instead of a
                    // configured source path.
                    if (PX_I == ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count)
                    {
                        PX_path = C_File_path.M_Extract_path(((C_Compiler)THIS.hard_link.Obj).F_Source_files.get_str(0));
                        ;
                    }
                    ;
                    if ("/".Equals(C_String_functions.M_Path_sep()))
                    {
                        PX_path = C_String_functions.M_Replace_all(PX_path, "\\", C_String_functions.M_Path_sep());
                        ;
                    }
                    else
                    {
                        PX_path = C_String_functions.M_Replace_all(PX_path, "/", C_String_functions.M_Path_sep());
                        ;
                    }
                    ;
                    // Compares the first PX_c.Length characters of the directory, lowercased, with
                    // PX_c, so only the current class's directory and its subdirectories qualify.
                    // An empty directory is always tried.
                    if (!X_Sub || PX_c.Equals(C_String_functions.M_Lower(AL4.AL4_system.Substring(PX_path, 0, PX_c.Length - 1))) || "".Equals(PX_path))
                    {
                        PX_to_check = C_String_functions.M_Trailing_slash(PX_path) + THIS_5;
                        // The combined path is tried unchanged only if it contains a slash and the
                        // name already carries an extension, that is, if removing the extension
                        // changes it.
                        if ("\\".Length > ((long)0) && PX_to_check.IndexOf("\\") >= ((long)0) || "/".Length > ((long)0) && PX_to_check.IndexOf("/") >= ((long)0))
                        {
                            if (!THIS_5.Equals(C_File_path.M_Change_ext(THIS_5, "")) && THIS.Do.M_exists(PX_to_check))
                            {
                                THIS_5 = PX_to_check;
                                return THIS_5;
                            }
                        }
                        ;
                        // The extensions are tried in a fixed order: F_Ext, F_Ext2, F_Ext3,
                        // ".al4", then ".AL4". The first path that exists wins, so earlier
                        // directories and extensions take priority.
                        PX_to_check = C_File_path.M_Change_ext(PX_to_check, ((C_Compiler)THIS.hard_link.Obj).F_Ext);
                        if (THIS.Do.M_exists(PX_to_check))
                        {
                            THIS_5 = PX_to_check;
                            return THIS_5;
                        }
                        ;
                        PX_to_check = C_File_path.M_Change_ext(PX_to_check, ((C_Compiler)THIS.hard_link.Obj).F_Ext2);
                        if (THIS.Do.M_exists(PX_to_check))
                        {
                            THIS_5 = PX_to_check;
                            return THIS_5;
                        }
                        ;
                        PX_to_check = C_File_path.M_Change_ext(PX_to_check, ((C_Compiler)THIS.hard_link.Obj).F_Ext3);
                        if (THIS.Do.M_exists(PX_to_check))
                        {
                            THIS_5 = PX_to_check;
                            return THIS_5;
                        }
                        ;
                        PX_to_check = C_File_path.M_Change_ext(PX_to_check, ".al4");
                        if (THIS.Do.M_exists(PX_to_check))
                        {
                            THIS_5 = PX_to_check;
                            return THIS_5;
                        }
                        ;
                        PX_to_check = C_File_path.M_Change_ext(PX_to_check, ".AL4");
                        if (THIS.Do.M_exists(PX_to_check))
                        {
                            THIS_5 = PX_to_check;
                            return THIS_5;
                        }
                        ;
                    }
                    ;
                    {
                        PX_I = PX_I + ((long)1);
                    }
                }
                ;
                // Not found: the normalised input is returned, which is not a verified path.
                return THIS_5;
            }
            catch (System.OutOfMemoryException ex_1)
            {
                AL4.AL4_system.Any_exception(ex_1);
                if (AL4.AL4_system.Recursion_counter > ((long)1))
                {
                    throw;
                }
                ;
                // The empty string is returned only at recursion depth 1; deeper calls re-throw.
                return "";
            }
            finally
            {
                PX_dir2.Clear();
            }
        }

        /// <summary>
        /// Checks whether an optimization flag is enabled in the F_Optimizations string. The whole
        /// flag as a substring counts as enabled. Otherwise, for a flag longer than one character,
        /// the first occurrence of its first letter counts only if no digit follows it. With
        /// options "ab2": "ay" is on ("a" is followed by "b"), "by" is off ("b" is followed by
        /// "2"), and "xy" is off.
        /// </summary>
        public virtual bool M_Should_optimize(string X_Flag)
        {
            bool RV = false;
            long HX_20 = 0L;
            if (X_Flag.Length > ((long)0) && ((C_Compiler)THIS.hard_link.Obj).F_Optimizations.IndexOf(X_Flag) >= ((long)0))
            {
                RV = true;
                return RV;
            }
            ;
            // A one-character flag not found as a whole cannot be found by its first letter
            // either, so false is returned at once.
            if (X_Flag.Length <= ((long)1))
            {
                return RV;
            }
            ;
            HX_20 = ((C_Compiler)THIS.hard_link.Obj).F_Optimizations.IndexOf(AL4.AL4_system.Single_symbol(X_Flag, 0));
            if (HX_20 < ((long)0))
            {
                return RV;
            }
            ;
            // An empty symbol past the end of the string is treated as "no digit follows", so a
            // letter at the very end of the options enables the flag.
            if (AL4.AL4_system.Single_symbol(((C_Compiler)THIS.hard_link.Obj).F_Optimizations, (int)(HX_20 + ((long)1))).Length <= ((long)0) || "0123456789".IndexOf(AL4.AL4_system.Single_symbol(((C_Compiler)THIS.hard_link.Obj).F_Optimizations, (int)(HX_20 + ((long)1)))) < ((long)0))
            {
                RV = true;
                ;
            }
            ;
            return RV;
        }

        /// <summary>
        /// Reads an upper limit written as flag + "&lt;" + digits in F_Optimizations. When that
        /// marker is absent, it returns 2147483647, meaning no limit.
        /// </summary>
        public virtual long M_Maximum_op(string X_Flag)
        {
            long HX_22 = 0L;
            long HX_23 = 0L;
            long le_12 = 0L;
            HX_23 = ((C_Compiler)THIS.hard_link.Obj).F_Optimizations.IndexOf(X_Flag + "<");
            if (HX_23 < ((long)0))
            {
                HX_22 = 2147483647L;
                return HX_22;
            }
            ;
            // Skips the flag text and the "<". For options "i<25x" and flag "i", the marker is at
            // 0, so reading starts at 2.
            HX_23 = HX_23 + ((long)1) + X_Flag.Length;
            long le_17 = HX_23;
            long le_18 = ((C_Compiler)THIS.hard_link.Obj).F_Optimizations.Length - ((long)1);
            le_18 = le_18 + ((long)1);
            le_12 = le_17;
            while (le_12 < le_18)
            {
                if (--AL4.AL4_system.global_activity_counter < 0L) AL4.AL4_system.check_long_operation();
                if (AL4.AL4_system.Single_symbol(((C_Compiler)THIS.hard_link.Obj).F_Optimizations, (int)le_12).Length > ((long)0) && "0123456789".IndexOf(AL4.AL4_system.Single_symbol(((C_Compiler)THIS.hard_link.Obj).F_Optimizations, (int)le_12)) >= ((long)0))
                {
                    // Accumulates decimal digits left to right: "2" gives 2, then "5" gives 2*10+5
                    // = 25. A "<" followed by no digits yields 0.
                    HX_22 = HX_22 * ((long)10) + C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(((C_Compiler)THIS.hard_link.Obj).F_Optimizations, (int)le_12)) - C_String_functions.M_Ord("0");
                    ;
                }
                else
                {
                    // The first non-digit ends the number, so "i<25x" yields 25.
                    return HX_22;
                }
                ;
                {
                    le_12 = le_12 + ((long)1);
                }
            }
            ;
            return HX_22;
        }
    }

}
