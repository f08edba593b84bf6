/*
 * Reads the head of a class's source text. M_Handle_base makes this class the compiler's current
 * class and runs M_Handle_import once, while the import list is still empty. It then reads an
 * optional BASE CLASS clause and checks the chosen base against the compiler's limit on
 * descendants through M_check_restriction_on_max_desc. M_Handle_import walks source lines from the
 * parser's current line. It skips comments, using M_find_ending for block comments, and reads
 * IMPORT statements until the first other line. It then loads class lists from {{name}}.import
 * files. Imported classes land in this class's normal, debug or test import list.
 */
namespace AL4_project {

    using AL4;

    public class Methods_C_Type : Methods_AL4_object {

        /// <summary>
        /// Narrows the inherited THIS to C_Type so the methods below can reach its fields; the cast
        /// throws if the object held is not a C_Type.
        /// </summary>
        public C_Type THIS {get {return (C_Type) base.THIS;}}

        // ###########################################
        // class part: simple methods & steady methods
        // ###########################################

        public virtual void M_Handle_import() {

            // Fills this class's import lists. Explicit IMPORT items are read directly from the
            // source; {{name}} items are collected first and expanded from .import files after the
            // scan. All compiler errors go through M_err/M_Err under an error prefix naming the
            // class and line.
            Ref_obj hard_import_class = C_Type.NoneObj_C_Type.hard_link;

            // Index of the last source line already consumed by a block comment or a multi-line
            // IMPORT statement; the scan skips lines at or below it.
            int    t_endSection = 0;
            int    t_iScan = 0;
            string t_sLine = "";
            bool t_anyway = false;
            bool t_debug = false;
            bool t_test = false;
            bool t_friends = false;
            int    t_iAccess = 0;
            int    t_iItem = 0;
            // Names from {{name}} items, resolved to .import files only after every IMPORT
            // statement has been read.
            DynAStr t_aDepList = new DynAStr();
            string t_sClassName = "";
            Ref_obj t_importedClass = C_Type.NoneObj_C_Type.hard_link;
            string t_name = "";
            string t_path = "";
            string t_importPath = "";
            string t_filesStr = "";
            DynAStr t_aSplit = new DynAStr();
            string t_cur_name = "";


            try {

                // In verbose mode the nesting level is raised here and lowered again after the
                // error prefix is restored, so nested imports print indented start and end
                // messages.
                if (THIS.Do.M_comp().Obj.F_Verbose2) {
                  THIS.Do.M_comp().Obj.write.F_Class_level = THIS.Do.M_comp().Obj.F_Class_level + 1;
                  AL4_system.Write(AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 20] + " " + THIS.Do.M_Whole_name() + "------->" + AL4_system.Str(THIS.Do.M_comp().Obj.F_Class_level) + '\r' + '\n');
                    }

                string t_prev_error_prefix;
                // The previous prefix is restored in the finally below, so an import triggered
                // from inside another class's import leaves the outer prefix intact; the shown
                // line is 1-based (F_Line + 1).
                t_prev_error_prefix = THIS.Do.M_comp().Obj.F_Error_prefix;
                try {
                      THIS.Do.M_comp().Obj.write.F_Error_prefix = AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 21] + " " + AL4_system.Str(THIS.hard_link.Obj.F_Parse.Obj.F_Line + 1) + AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 22] + " " + THIS.Do.M_Whole_name() + "), ";

                      // Basic_types goes into both lists before any source is read, so F_Import_
                      // is never empty after this method runs; M_Handle_base uses that count to
                      // run the import only once. An explicit IMPORT of Basic_types therefore hits
                      // the duplicate error below.
                      AL4_object.Object_assign_hard(ref hard_import_class, THIS.Do.M_comp().Obj.Do.M_Create_class("Basic_types").Obj); //Each class is imported implicitly Basic_types.
                      hard_import_class.Ref_dec_hard();
                      THIS.hard_link.Obj.write.F_Import_.Add(hard_import_class);
                      THIS.hard_link.Obj.write.F_Used_imports_.Add(hard_import_class);

                      // -1 lets the first line be scanned.
                      t_endSection = -1;
                      {int t_bi1 = THIS.hard_link.Obj.F_Parse.Obj.F_Line;
                       int t_ei1 = THIS.hard_link.Obj.F_Parse.Obj.F_Source.Count;
                       t_ei1++;
                       t_iScan = t_bi1 - 1;
                       for (; ++t_iScan < t_ei1; ) {
                            // The shared activity counter is decremented in every loop here; when
                            // it drops below zero check_long_operation is called.
                            if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();

                            if (t_iScan > t_endSection) {
                               t_sLine = C_String_functions.M_Trim(THIS.hard_link.Obj.F_Parse.Obj.F_Source.get_str(t_iScan));
                               if (!t_sLine.Equals("")) {
                                  // The parser is put at column 0 of the found line so the symbol
                                  // checks below read from its start.
                                  THIS.hard_link.Obj.F_Parse.Obj.write.F_Line = t_iScan;
                                  THIS.hard_link.Obj.F_Parse.Obj.write.F_Pos = 0;
                                  int t_single_symb_kind = -1;
                                  string t_c = AL4_system.Single_symbol(t_sLine, 0);

                                  // The first character selects a comment kind, and the Equals
                                  // check confirms the leading symbol is exactly that character;
                                  // any other start, including '.', gives kind 3 or -1 and goes on
                                  // to the IMPORT check.
                                  switch (t_c.Length > 0 ? t_c[0] : '\0') {
                                    case '-':  { if ("-".Equals(t_c)) t_single_symb_kind = 0;} break;
                                    case '(':  { if ("(".Equals(t_c)) t_single_symb_kind = 1;} break;
                                    case '/':  { if ("/".Equals(t_c)) t_single_symb_kind = 2;} break;
                                    case '.':  { if (".".Equals(t_c)) t_single_symb_kind = 3;} break;
                                     default: break;}
                                  switch (t_single_symb_kind) {
                                    case 0: ////comment.
                                          {
// A line starting with '-' is handled by the parser's own comment skipping and never reaches the
// IMPORT check.
THIS.hard_link.Obj.F_Parse.Obj.Do.M_Skip_sp();                                                  //-- skip any spaces to get comments.
THIS.hard_link.Obj.F_Parse.Obj.Do.M_Skip_block_comment(THIS.hard_link.Obj.F_all_comment);       //-- if present, skip comments.
}
                                    continue; //for (; ++t_iScan.....

                                    case 1: ////comment.
                                          {
                                          // "(*" opens a Pascal comment; M_find_ending returns the
                                          // line that closes it, and lines up to there are
                                          // skipped. A plain '(' falls through to the IMPORT
                                          // check, which then ends the scan.
                                          if ("*".Equals(AL4_system.Single_symbol(t_sLine, 1)))  {           //-- Pascal block comment.
                                             t_endSection = THIS.Do.M_find_ending("*)", t_iScan);        //-- skip till closing symbols.
                                             continue; //for (; ++t_iScan.....
                                          }
                                    }
                                    break;

                                    case 2: ////comment.
                                          {
                                          if ("*".Equals(AL4_system.Single_symbol(t_sLine, 1))) {           //-- C++ block comment.
                                             t_endSection = THIS.Do.M_find_ending("*/", t_iScan);        //-- skip till closing symbols.
                                             continue; //for (; ++t_iScan.....
                                          }
                                    }
                                    continue; //for (; ++t_iScan.....

                                    default: ////no comment, but '(' or '/'.
                                    break; //switch (t_single_symb_kind) {

                                  } //switch (t_single_symb_kind) {
                                  // The first line that is neither blank, nor a comment, nor an
                                  // IMPORT statement ends the import section.
                                  if (!THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol("IMPORT")) break; //for (; ++t_iScan.....

                                  // Flags apply to one IMPORT statement only.
                                  t_anyway = false;
                                  t_debug = false;
                                  t_test = false;
                                  t_friends = false;

                                  {int t_bi2 = THIS.hard_link.Obj.F_Parse.Obj.F_Pos;
                                   int t_ei2 = THIS.hard_link.Obj.F_Parse.Obj.Do.M_Last();
                                   t_ei2++;
                                   t_iAccess = t_bi2 - 1;
                                   // Every flag must be preceded by a comma, e.g. "IMPORT, DEBUG,
                                   // FRIENDS: {A}"; an unknown word after a comma reports an error
                                   // and stops flag reading.
                                   for (; ++t_iAccess <t_ei2; ) {
                                      if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();

                                      if (!THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(",")) break;

                                      if (THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol("ANYWAY")) {
                                         t_anyway = true;
                                      } else
                                      if (THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol("DEBUG")) {
                                         t_debug = true;
                                      } else
                                      if (THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol("TEST")) {
                                         t_test = true;
                                      } else
                                      if (THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol("FRIENDS")) {
                                         t_friends = true;
                                      } else {
                                         THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 23] + ": " + THIS.hard_link.Obj.F_Parse.Obj.Do.M_Next20());
                                         break; //for (; ++t_iAccess.....
                                      }
                                   }}
                                  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(":"); //Now import flags can be without :.
                                  // An ANYWAY DEBUG import outside a debugging build is ignored:
                                  // the parser moves past the line's last character and finishes
                                  // the line without importing anything.
                                  if (t_anyway && t_debug && (!THIS.Do.M_comp().Obj.F_Debugging)) {
                                     t_anyway = false; //non-imported comment.
                                     THIS.hard_link.Obj.F_Parse.Obj.write.F_Pos = THIS.hard_link.Obj.F_Parse.Obj.Do.M_Last() + 1;
                                     THIS.hard_link.Obj.F_Parse.Obj.Do.M_Fin();
                                  } else {
                                     {int t_bi3 = THIS.hard_link.Obj.F_Parse.Obj.F_Pos;
                                      // The upper bound only caps the item loop; it normally ends
                                      // through one of the breaks below.
                                      int t_ei3 = THIS.hard_link.Obj.F_Parse.Obj.F_Pos + 1000000;
                                      t_ei3++;
                                      t_iItem = t_bi3 - 1;
                                      for (; ++t_iItem < t_ei3; ) {
                                        if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();

                                        // "{{name}}" names an .import file; the name is queued,
                                        // and a following comma continues the item list.
                                        if (THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol("{{")) {
                                           t_aDepList.Add(THIS.hard_link.Obj.F_Parse.Obj.Do.M_Ident());
                                           THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait("}}");
                                           if (THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(",")) continue; //for (; ++t_iItem.....
                                           break; //for (; ++t_iItem.....
                                        }

                                        t_sClassName = THIS.hard_link.Obj.F_Parse.Obj.Do.M_Class_name(); //such as "Ac_message"
                                        // Strips the braces from the class name token, e.g.
                                        // "{Ac_message}" (12 characters) becomes the 10 characters
                                        // "Ac_message".
                                        t_sClassName = AL4_system.Substring(t_sClassName, 1, t_sClassName.Length - 1 - 1); //Skip first and last character.
                                        // The local is reset to the none object before the new
                                        // class is assigned.
                                        AL4_object.Object_assign_hard(ref t_importedClass, C_Type.NoneObj_C_Type.hard_link.Obj);



                                        {bool t_bt1 = THIS.hard_link.Obj.F_Modifiers.get_bool(15);
bool t_Suppress_deprecated_warn = THIS.Do.M_comp().Obj.F_Suppress_deprecated_warn;
                                         try {
                                          if (t_bt1) THIS.Do.M_comp().Obj.write.F_Suppress_deprecated_warn = true; //deprecated
                                         AL4_object.Object_assign_hard(ref t_importedClass, THIS.Do.M_comp().Obj.Do.M_Create_class(t_sClassName).Obj);
                                         t_importedClass.Ref_dec_hard();
                                         } finally {
                                         THIS.Do.M_comp().Obj.write.F_Suppress_deprecated_warn = t_Suppress_deprecated_warn; //deprecated
                                         }
                                         }



                                        // A class may not import itself, and the created class
                                        // must carry the exact requested name among its names.
                                        if (t_importedClass.Obj == THIS.hard_link.Obj) {
                                           THIS.Do.M_err(C_Type.M_EImportItself());
                                        }

                                        if (!(t_importedClass.Obj.F_Names.IndexOf("{" + t_sClassName + "}") >= 0))
                                        THIS.Do.M_err("Importing class failed: searching class {" + t_sClassName + "} but found class " + t_importedClass.Obj.Do.M_Whole_name());

                                        t_importedClass.Obj.write.F_Not_for_test = true; //If NOT used for testing try to generate machine code.
                                        if (t_anyway) t_importedClass.Obj.write.F_Anyway = true; //Generate machine code in any case.

                                        if (THIS.Do.M_comp().Obj.F_Verbose2) {
                                           AL4_system.Write("added: " + t_importedClass.Obj.Do.M_Whole_name() + '\r' + '\n');
                                        }

                                        // The duplicate test looks only at F_Import_ and runs
                                        // before the add; explicit duplicates are errors, while
                                        // the .import expansion below skips them silently.
                                        if (THIS.hard_link.Obj.F_Import_.IndexOf(t_importedClass) >= 0) {
                                           THIS.Do.M_err(AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 24] + ": " + t_sClassName);
                                        }


                                        // DEBUG wins over TEST; each imported class goes into
                                        // exactly one of the three lists.
                                        if (t_debug) THIS.hard_link.Obj.write.F_Debug_import_.Add(t_importedClass);
                                        else
                                        if (t_test) THIS.hard_link.Obj.write.F_Test_import_.Add(t_importedClass);
                                        else
                                        THIS.hard_link.Obj.write.F_Import_.Add(t_importedClass);

                                        // FRIENDS records the imported class's first name, not the
                                        // spelling used in the statement.
                                        if (t_friends) THIS.hard_link.Obj.write.F_Friends.Add(t_importedClass.Obj.F_Names.get_str(0));

                                        // Reports an error when this class's file path, without
                                        // extension and lowercased, equals the imported name
                                        // lowercased.
                                        if ((C_String_functions.M_Lower(C_File_path.M_Change_ext(THIS.hard_link.Obj.F_Path, ""))).Equals(C_String_functions.M_Lower(t_sClassName))) {
                                         THIS.Do.M_err(C_Type.M_Erecur());
                                         }

                                        // A comma continues the list; if nothing follows it on the
                                        // line, the line is finished so the next item is read from
                                        // the following line, and the current line is marked
                                        // consumed.
                                        if (!THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(",")) break; //for (; ++t_iItem.....
                                        if (THIS.hard_link.Obj.F_Parse.Obj.Do.M_End_of_line()) THIS.hard_link.Obj.F_Parse.Obj.Do.M_Fin(); // , - no space warning.
                                        t_endSection = t_iScan;
                                      } //for (; ++t_iItem.....
                                      // The statement must end with '.' or ';'.
                                      if (!THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(".")) {
                                         THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(";");
                                      }
                                      THIS.hard_link.Obj.F_Parse.Obj.Do.M_Fin();
                                      t_endSection = THIS.hard_link.Obj.F_Parse.Obj.F_Line - 1;
                                     }
                                  } //if (t_anyway && t_debug && (!THIS.Do.M_comp().Obj.F_Debugging)) {
                               } //if (!t_sLine.Equals("")) {
                            } //if (t_iScan > t_endSection) {
                       } //for (; ++t_iScan.....
                      }

                   // Classes from .import files are imported with no flags: they go to the normal
                   // list and are not marked ANYWAY or FRIENDS.
                   t_anyway = false;
                   t_debug = false;
                   t_test = false;
                   t_friends = false;

                   {int t_bi4 = 0;
int t_ei4 = t_aDepList.Count;
for (; t_bi4 < t_ei4; ++t_bi4) {
                       t_name = t_aDepList.get_str(t_bi4);
                       if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();

                       t_importPath = "";
                       int t_bi5 = 0;
                       // Source paths are tried in order, and the first one holding name.import
                       // wins.
                       int t_ei5 = THIS.Do.M_comp().Obj.F_Source_paths.Count;
                       for (; t_bi5 < t_ei5; ++t_bi5) {
                           t_path = THIS.Do.M_comp().Obj.F_Source_paths.get_str(t_bi5);
                           if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();

                           if (C_File_path.M_Exists(C_String_functions.M_Trailing_slash(t_path) + t_name + ".import")) {
                              t_importPath = C_String_functions.M_Trailing_slash(t_path) + t_name + ".import";
                              break; //for (; t_bi5....
                              }
                           } //for (; t_bi5....

                       if ("".Equals(t_importPath)) {
                          // A missing .import file is reported, and the remaining names are still
                          // processed.
                          THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err("File {{...}} not found: " + t_name + AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 25]);
                       } else {
                          t_filesStr = C_File_path.M_File_to_string(t_importPath);
                          // Separators are normalized before splitting; e.g. "{A}{B}\r\n{C}"
                          // becomes "{A}{B}  {C}", then "{A}{B} {C}", then "{A} {B} {C}", giving
                          // three tokens.
                          t_filesStr = C_String_functions.M_Replace_all(t_filesStr, "" + '\r', " ");
                          t_filesStr = C_String_functions.M_Replace_all(t_filesStr, "" + '\n', " ");
                          t_filesStr = C_String_functions.M_Replace_all(t_filesStr, "  ", " ");
                          t_filesStr = C_String_functions.M_Replace_all(t_filesStr, "}{", "} {");
                          // Clears tokens left from the previous file.
                          t_aSplit.Delete_range(0,int.MaxValue);
                          C_String_functions.M_Split(t_aSplit, t_filesStr, " ");

                          {int t_bi6 = 0;
int t_ei6 = t_aSplit.Count;
for (; t_bi6 < t_ei6; ++t_bi6) {
                              t_cur_name = t_aSplit.get_str(t_bi6);
                              if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();

                              // Empty tokens are skipped; braces are stripped only when the token
                              // starts with '{', so a bare name is used unchanged.
                              t_sClassName = C_String_functions.M_Trim(t_cur_name);
                              if (!t_sClassName.Equals("")) {
                                 if ("{".Equals(AL4_system.Single_symbol(t_sClassName, 0))) t_sClassName = AL4_system.Substring(t_sClassName, 1, t_sClassName.Length - 1 - 1);


                                 AL4_object.Object_assign_hard(ref t_importedClass, THIS.Do.M_comp().Obj.Do.M_Create_class(t_sClassName).Obj);
                                  t_importedClass.Ref_dec_hard();

                                 if (t_importedClass.Obj == THIS.hard_link.Obj) {
                                    THIS.Do.M_err(C_Type.M_EImportItself());
                                 }

                                 if (!(t_importedClass.Obj.F_Names.IndexOf("{" + t_sClassName + "}") >= 0))
                                 THIS.Do.M_err("Importing class failed: searching class {" + t_sClassName + "} but found class " + t_importedClass.Obj.Do.M_Whole_name());

                                 t_importedClass.Obj.write.F_Not_for_test = true; //If NOT used for testing try to generate machine code.
                                 if (t_anyway) t_importedClass.Obj.write.F_Anyway = true; //Generate machine code in any case.

                                 if (THIS.Do.M_comp().Obj.F_Verbose2) {
                                    AL4_system.Write("added: " + t_importedClass.Obj.Do.M_Whole_name() + '\r' + '\n');
                                 }

                                  // Only classes not already in F_Import_ are recorded. These are
                                  // also added to F_Used_imports_, which explicit IMPORT items
                                  // never reach.
                                  if (THIS.hard_link.Obj.F_Import_.IndexOf(t_importedClass) < 0) {
                                     THIS.hard_link.Obj.write.F_Used_imports_.Add(t_importedClass);

                                     if (t_debug) THIS.hard_link.Obj.write.F_Debug_import_.Add(t_importedClass);
                                     else
                                     if (t_test) THIS.hard_link.Obj.write.F_Test_import_.Add(t_importedClass);
                                     else
                                     THIS.hard_link.Obj.write.F_Import_.Add(t_importedClass);

                                     if (t_friends) THIS.hard_link.Obj.write.F_Friends.Add(t_importedClass.Obj.F_Names.get_str(0));

                                     if ((C_String_functions.M_Lower(C_File_path.M_Change_ext(THIS.hard_link.Obj.F_Path, ""))).Equals(C_String_functions.M_Lower(t_sClassName))) {
                                     THIS.Do.M_err(C_Type.M_Erecur());
                                     }
                                  } //if (THIS.hard_link.Obj.F_Import_.IndexOf(t_importedClass) < 0) {
                                } //if (!t_sClassName.Equals("")) {
                             } //for (; t_bi6....
                            }
                         } //if ("".Equals(t_importPath)) ... else...
                      } //for (; t_bi4....
                     } //end of macroimport
            }  finally { THIS.Do.M_comp().Obj.write.F_Error_prefix = t_prev_error_prefix; }

                // Ends the verbose bracket opened at the start.
                if (THIS.Do.M_comp().Obj.F_Verbose2) {
                  AL4_system.Write("end of handling import of class " + THIS.Do.M_Whole_name() + "<-------" + AL4_system.Str(THIS.Do.M_comp().Obj.F_Class_level) + '\r' + '\n');
                  THIS.Do.M_comp().Obj.write.F_Class_level = THIS.Do.M_comp().Obj.F_Class_level - 1;
                }

        } catch (System.OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) throw; return; }
          finally {
          // Releases the locals' references and clears the work lists on every exit path.
          hard_import_class.Ref_dec_hard();
          t_aDepList.Clear();
          t_importedClass.Ref_dec_hard();
          t_aSplit.Clear();
        }
    }

    public virtual int M_find_ending(string X_Seq, int X_From) {

        int r = 0;
        int t_iSkip = 0;
        string t_sLine = "";

        {
        int t_bi1 = X_From;
        int t_ei1 = THIS.hard_link.Obj.F_Parse.Obj.F_Source.Count - 1;
        t_ei1++;
        t_iSkip = t_bi1 - 1;
        for (; ++t_iSkip < t_ei1; ) {
            if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();

            t_sLine = C_String_functions.M_Trim(THIS.hard_link.Obj.F_Parse.Obj.F_Source.get_str(t_iSkip));
            if (C_String_functions.M_Ending(t_sLine, X_Seq)) {
                r = t_iSkip;
                return r; //found ending.
            }
        }}
        // With no closing sequence, the line count is returned, so the caller treats every
        // remaining line as comment.
        r = THIS.hard_link.Obj.F_Parse.Obj.F_Source.Count;
        return r; //ending not found.
    }

    /// <summary>
    /// Makes this class the compiler's current class while imports and the BASE clause are read,
    /// and restores the previous current class afterwards.
    /// </summary>
    public virtual void M_Handle_base() {
        string t_str = "";
        Ref_obj t_prev_current_class = C_Type.NoneObj_C_Type.hard_link;
        AL4_object.Object_assign_hard(ref t_prev_current_class, THIS.Do.M_comp().Obj.F_Current_class.Obj);
        try {
        AL4_object.Object_assign_hard(ref THIS.Do.M_comp().Obj.write.F_Current_class, THIS.hard_link.Obj); //F_Current_class = this.
        // Imports are handled only on the first call, since M_Handle_import always leaves at least
        // Basic_types in F_Import_.
        if (THIS.hard_link.Obj.F_Import_.Count == 0) THIS.Do.M_Handle_import();
        if (AL4_system.Is_none(THIS.hard_link.Obj.F_Base_)) {
           // Line and position are restored in finally, so afterwards the parser stands where it
           // was before the BASE clause, not after it.
           int t_prev_line = THIS.hard_link.Obj.F_Parse.Obj.F_Line;
           try {
           int t_prev_pos = THIS.hard_link.Obj.F_Parse.Obj.F_Pos;
           try {
           // Accepted form: BASE CLASS, an optional ':', a type, and an optional '.'.
           if (THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol("BASE")) {

              THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait("CLASS");
              THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(":");

              t_str = THIS.hard_link.Obj.F_Parse.Obj.Do.M_Scan_type();
              THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(".");

              // The type must start with '{' and its second symbol must equal its upper-case form,
              // e.g. "{Shape}" passes and "{shape}" fails.
              if (!"{".Equals(AL4_system.Single_symbol(t_str, 0)) || !AL4_system.Single_symbol(t_str, 1).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(t_str, 1)))) {
                  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 28]);
                  // The return still runs the finally blocks restoring parser and current class,
                  // but skips setting F_Line_continue below.
                  return;
              }

              // The base is held through a weak link.
              AL4_object.Object_assign_weak(ref THIS.hard_link.Obj.write.F_Base_, THIS.Do.M_Find_type(t_str).Obj);
              THIS.hard_link.Obj.F_Base_.Ref_dec_weak();

              // Marks the base as having at least one descendant.
              THIS.hard_link.Obj.F_Base_.Obj.write.F_Has_descendant = true;

              THIS.Do.M_check_restriction_on_max_desc();
           }
           } finally { THIS.hard_link.Obj.F_Parse.Obj.write.F_Pos = t_prev_pos; }

           } finally { THIS.hard_link.Obj.F_Parse.Obj.write.F_Line = t_prev_line; }
           }
        } finally { AL4_object.Object_assign_hard(ref THIS.Do.M_comp().Obj.write.F_Current_class, t_prev_current_class.Obj); }

        // Saves where parsing of the class continues: the parser position after imports, with any
        // BASE clause reading undone.
        THIS.hard_link.Obj.write.F_Line_continue = THIS.hard_link.Obj.F_Parse.Obj.F_Line;
        THIS.hard_link.Obj.write.F_Pos_cont = THIS.hard_link.Obj.F_Parse.Obj.F_Pos;
    }

    /// <summary>
    /// Counts this class as one more descendant of its base, when that base is in the compiler's
    /// restricted list, and reports an error once the count exceeds the allowed maximum.
    /// </summary>
    public virtual void M_check_restriction_on_max_desc() {
        int index = 0;
        int n_desc_local = 0;

        index = THIS.Do.M_comp().Obj.F_Classes_to_restrict_anc.IndexOf(THIS.hard_link.Obj.F_Base_.Obj.F_Names.get_str(0));
        // Bases are matched by their first name only.
        if (index < 0) return; // base is not restricted

        // The count and the descendant list are updated before the limit test, so an over-limit
        // class is still recorded and appears in the error's list.
        n_desc_local = THIS.Do.M_comp().Obj.F_N_desc.get_int(index) + 1;
        THIS.Do.M_comp().Obj.Do.M_Set_N_desc(index, n_desc_local);
        THIS.Do.M_comp().Obj.Do.M_Add_to_descendents(index, THIS.Do.M_Whole_name());

        // The test is strict; with a maximum of 2, the third descendant gives 3 > 2 and an error.
        if (n_desc_local > THIS.Do.M_comp().Obj.F_N_max_desc.get_int(index))
            THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err("Amount of descandants from class " + THIS.hard_link.Obj.F_Base_.Obj.F_Names.get_str(0) +
                " is greater then allowed (" + AL4_system.Str(n_desc_local) + " > " + AL4_system.Str(THIS.Do.M_comp().Obj.F_N_max_desc.get_int(index)) +
                "), all descendents are: " + THIS.Do.M_comp().Obj.F_All_desc.get_str(index));
    }

    } //Methods_C_Type
}
