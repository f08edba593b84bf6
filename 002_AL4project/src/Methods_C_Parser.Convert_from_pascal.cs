/*
 * Converts a Pascal unit or program into AL-IV text, working on the rows of this parser's
 * F_Source. It first masks strings and comments in a parallel copy (F_m) and uses that mask to
 * lowercase code while keeping the original case inside literals. It then applies the
 * conditional-compilation blocks, joins split Pascal statements and saves that stage to
 * ".pas1al4". Next it parses the header, the uses lists, the interface and the implementation,
 * writing output per row into F_r with F_a marking verbatim code rows. Finally it copies F_r back
 * into F_Source, tracks original line numbers in F_Line_numbers, and saves an annotated listing to
 * ".pas2al4".
 */
using System;
using AL4;
using static AL4.AL4_system;

namespace AL4_project {
public partial class Methods_C_Parser : Methods_C_Text_parser {
/// <summary>
/// Shares parser state (F_Line, F_Pos, F_Source, F_r, F_m, F_a) with the M_pascal_* helpers it
/// calls, so those helpers write their output into the same F_r rows this method later collects.
/// </summary>
public virtual void M_Convert_from_pascal() {
    string sourcePath = "";
    string line = "";
    long index = 0L;
    long commentPos = 0L;
    long bracePos = 0L;
    long quotePos = 0L;
    // Conditional-block state: 0 is normal code, 1 is inside an al4 block, 2 is inside an al4code
    // block whose rows are kept verbatim, and -1 is inside the else branch, whose rows are
    // blanked.
    long mode = 0L;
    string trimmed = "";
    string original = "";
    string previous = "";
    string previousIdent = "";
    string lastIdent = "";
    // Set by an al4 directive and cleared only by an al4code directive; while it is set, endif
    // lines are blanked in the directive pass.
    bool inAl4Block = false;
    // Index of the row in F_r that holds the generated CLASS header, and later the IMPORT row that
    // import names are appended to.
    long headerLine = 0L;
    DynAStr unitNames = new DynAStr();
    string directiveLine = "";
    long itemIndex = 0L;
    string item = "";
    DynAStr importNames = new DynAStr();
    string importName = "";
    long lineIndex = 0L;
    long searchLine = 0L;
    string baseClass = "";
    bool firstDeclaration = false;
    long codeLine = 0L;
    DynAStr splitLines = new DynAStr();
    long lineNumber = 0L;
    string splitLine = "";
    // The unnumbered lines after this configure the shared parser for Pascal: case-insensitive
    // matching, string concatenation with plus, relaxed nesting and result rules, and a "[Pascal]"
    // prefix on compiler errors.
    try {
      ((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj.write).F_Error_prefix = "[Pascal]";
      ((C_Parser)THIS.hard_link.Obj.write).F_Case_insensitive = true;
      ((C_Parser)THIS.hard_link.Obj.write).F_Allow_assign_to_fields = true;
      ((C_Parser)THIS.hard_link.Obj.write).F_Concatenate_by_plus = true;
      ((C_Parser)THIS.hard_link.Obj.write).F_Allow_omit_array_brackets = true;
      ((C_Parser)THIS.hard_link.Obj.write).F_Not_restrict_nesting = true;
      ((C_Parser)THIS.hard_link.Obj.write).F_Ignore_function_result = true;
      ((C_Parser)THIS.hard_link.Obj.write).F_Clone_by_default = true;
      ((C_Parser)THIS.hard_link.Obj.write).F_Can_compare_reals = true;
      // If any compiler source path contains "kol2al4" (compared in lower case), F_from_kol is
      // set, which later allows a "mirror" clause after the uses list to be skipped.
      for (int count = ((C_Compiler)THIS.Do.M_Compiler().Obj).F_Source_paths.Count, k = 0; k < count; k++) {
        sourcePath = ((C_Compiler)THIS.Do.M_Compiler().Obj).F_Source_paths.get_str(k);
        if ((global_activity_counter = global_activity_counter - 1) < 0) {
          check_long_operation();
        }
        if (C_String_functions.M_Lower(sourcePath).IndexOf("kol2al4") >= 0) {
          ((C_Parser)THIS.hard_link.Obj.write).F_from_kol = true;
          break;
        }
      }
      // Positions the parser on the first meaningful token; M_Fin is used throughout to move on
      // when the current row is exhausted.
      THIS.Do.M_Skip_sp();
      if (THIS.Do.M_End_of_line())
        THIS.Do.M_Fin();
      // F_Line and F_Pos are restored in the finally blocks, so the copy-back loop near the end
      // starts from this row and leaves the rows before it as they were.
      long savedLine = ((C_Parser)THIS.hard_link.Obj).F_Line;
      try {
        long savedPos = ((C_Parser)THIS.hard_link.Obj).F_Pos;
        try {
          // Builds F_r with one empty output row per source row, and F_m as a row-for-row copy
          // that the masking pass marks up; both must match F_Source in length because they are
          // indexed by the same row numbers.
          for (int count = ((C_Parser)THIS.hard_link.Obj).F_Source.Count, k = 0; k < count; k++) {
            line = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(k);
            if ((global_activity_counter = global_activity_counter - 1) < 0) {
              check_long_operation();
            }
            ((C_Parser)THIS.hard_link.Obj.write).F_r.Add("");
            ((C_Parser)THIS.hard_link.Obj.write).F_m.Add(line);
          }
          THIS.Do.M_Wait("*/");
          if (THIS.Do.M_End_of_line())
            THIS.Do.M_Fin();
          THIS.Do.M_Wait("*)");
          if (!THIS.Do.M_End_of_line())
            THIS.Do.M_Err(Localize_str[10 + C_Parser.First_localize_item_C_Parser]);
          THIS.Do.M_Fin();
          // For each row, comment and string openers are handled one at a time: each pass masks
          // the earliest opener in F_m and rebuilds the line from the mask, so openers already
          // masked are not found again. The row length plus one limits the number of passes.
          for (int row = (int)imax(((C_Parser)THIS.hard_link.Obj).F_Line, 0L), stop = ((C_Parser)THIS.hard_link.Obj).F_Source.Count; row < stop; row++) {
            line = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(row);
            if ((global_activity_counter = global_activity_counter - 1) < 0) {
              check_long_operation();
            }
            long limit = line.Length + 1L;
            for (index = 0L; index < limit; index++) {
              if ((global_activity_counter = global_activity_counter - 1) < 0) {
                check_long_operation();
              }
              // A brace directly followed by '@' or '|' is not treated as a comment opener, so "{@
              // ...}" attribute blocks stay visible to the parser.
              commentPos = line.IndexOf("(*");
              bracePos = line.IndexOf("{");
              if (bracePos >= 0L && Single_symbol(line, (int)(bracePos + 1L)).Length > 0L && "@|".IndexOf(Single_symbol(line, (int)(bracePos + 1L))) >= 0L)
                bracePos = -1L;
              quotePos = line.IndexOf("'");
              // Ends the passes for this row once no "(*", "{" or quote remains unmasked.
              if (commentPos < 0L && bracePos < 0L && quotePos < 0L)
                break;
              // Missing positions are replaced by the largest found position so the minimum below
              // picks the earliest opener that exists. Example: for "x := 'a'; { c }", commentPos
              // is -1, bracePos is 10 and quotePos is 5; commentPos becomes max(10, 5) = 10, and
              // min(min(10, 10), 5) = 5 selects the quote.
              if (quotePos < 0L)
                quotePos = C_Parser.M_Max(commentPos, bracePos);
              if (bracePos < 0L)
                bracePos = C_Parser.M_Max(commentPos, quotePos);
              if (commentPos < 0L)
                commentPos = C_Parser.M_Max(bracePos, quotePos);
              commentPos = C_Parser.M_Min(C_Parser.M_Min(commentPos, bracePos), quotePos);
              // The mask for this row is updated from the chosen position; M_clear_commented_chars
              // then yields the line without the masked characters so the next pass sees only the
              // remaining text.
              C_Parser.M_mask_1_comment(row, commentPos, ((C_Parser)THIS.hard_link.Obj).F_m);
              line = C_Parser.M_clear_commented_chars(line, ((C_Parser)THIS.hard_link.Obj).F_m.get_str(row));
            }
          }
          mode = 0L;
          // Header rows before F_Line get mark 0 so that F_a stays indexed by row like F_Source.
          for (int row = 0, stop = (int)(((C_Parser)THIS.hard_link.Obj).F_Line - 1L) + 1; row < stop; row++) {
            line = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(row);
            if ((global_activity_counter = global_activity_counter - 1) < 0) {
              check_long_operation();
            }
            ((C_Parser)THIS.hard_link.Obj.write).F_a.Add(0);
          }
          // Single forward pass that applies the conditional blocks and lowercases code outside
          // string literals. Each row appends exactly one F_a entry, so set_int(row, ...) always
          // addresses an entry that already exists.
          for (int row = (int)imax(((C_Parser)THIS.hard_link.Obj).F_Line, 0L), stop = ((C_Parser)THIS.hard_link.Obj).F_Source.Count; row < stop; row++) {
            line = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(row);
            if ((global_activity_counter = global_activity_counter - 1) < 0) {
              check_long_operation();
            }
            ((C_Parser)THIS.hard_link.Obj.write).F_a.Add(0);
            trimmed = C_String_functions.M_Lower(C_String_functions.M_Trim(line));
            // Directives are compared after trimming and lowercasing, so "(*$IFDEF AL4*)" also
            // matches.
            if (mode == 0L && "(*$ifdef al4*)".Equals(trimmed))
              mode = 1L;
            else if (mode == 0L && "(*$ifdef al4code*)".Equals(trimmed)) {
              // The al4code directive row is marked 2 and lowercased, and the loop skips the rest
              // of the handling for that row.
              mode = 2L;
              ((C_Parser)THIS.hard_link.Obj.write).F_a.set_int(row, 2);
              ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(row, C_String_functions.M_Lower(line));
              continue;
            } else if (mode > 0L && "(*$else*)".Equals(trimmed))
              mode = -1L;
            else if (mode != 0L && "(*$endif*)".Equals(trimmed))
              mode = 0L;
            // Rows inside an al4code block keep their original text and are only marked; rows in
            // an else branch (mode -1) are emptied.
            if (mode == 2L)
              ((C_Parser)THIS.hard_link.Obj.write).F_a.set_int(row, (int)mode);
            else if (mode < 0L)
              ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(row, "");
            else {
              if (THIS.Do.M_End_of_line())
                THIS.Do.M_Fin();
              // Fast path: if masking changed nothing and the row has no trailing spaces, the
              // whole row can be lowercased.
              if (line.Equals(((C_Parser)THIS.hard_link.Obj).F_m.get_str(row)) && line.Equals(C_String_functions.M_TrimR(line)))
                ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(row, C_String_functions.M_Lower(line));
              else {
                // Otherwise the row is lowercased, then walked against its mask: a '"' in the mask
                // restores the original character at that index, so literals keep their case, and
                // a ' ' in the mask blanks that character.
                original = line;
                line = C_String_functions.M_Lower(line);
                long limit = line.Length;
                for (index = 0L; index < limit; index++) {
                  if ((global_activity_counter = global_activity_counter - 1) < 0) {
                    check_long_operation();
                  }
                  string symbol = Single_symbol(((C_Parser)THIS.hard_link.Obj).F_m.get_str(row), (int)index);
                  switch ((symbol + "\0")[0]) {
                  case '"':
                    if (symbol == "\"")
                      line = Change_single_symbol(line, (int)index, Single_symbol(original, (int)index));
                    break;
                  case ' ':
                    if (symbol == " ")
                      line = Change_single_symbol(line, (int)index, " ");
                    break;
                  }
                }
                ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(row, C_String_functions.M_TrimR(line));
              }
            }
          }
          // Walks backwards so that a statement spread over several rows collapses step by step
          // into its first row. Rows start at max(F_Line + 1, 0), so row - 1 is never before the
          // first parsed row.
          for (int row = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1, stop = (int)imax(((C_Parser)THIS.hard_link.Obj).F_Line + 1L, 0L) - 1; row > stop; row--) {
            line = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(row);
            if ((global_activity_counter = global_activity_counter - 1) < 0) {
              check_long_operation();
            }
            // Rows next to verbatim AL-IV code are never joined; embedded CR or LF characters in
            // them are turned into spaces.
            if (((C_Parser)THIS.hard_link.Obj).F_a.get_int(row) > 0L || ((C_Parser)THIS.hard_link.Obj).F_a.get_int(row - 1) > 0L) {
              if (line.IndexOf("\r") >= 0 || line.IndexOf("\n") >= 0)
                ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(row, C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(line, "\r", " "), "\n", " "));
            } else {
              trimmed = C_String_functions.M_Trim(line);
              // Rows starting with end, a comment, procedure, function or else are never merged
              // into the row above.
              if (!(C_String_functions.M_Starting(trimmed, "end") || C_String_functions.M_Starting(trimmed, "(*") || C_String_functions.M_Starting(trimmed, "procedure") || C_String_functions.M_Starting(trimmed, "function") || C_String_functions.M_Starting(trimmed, "else"))) {
                previous = C_String_functions.M_Trim(((C_Parser)THIS.hard_link.Obj).F_Source.get_str(row - 1));
                if (THIS.Do.M_Is_letter(Single_symbol(previous, previous.Length - 1)))
                  previousIdent = C_Parser.M_get_last_ident(previous);
                else
                  previousIdent = "";
                if (THIS.Do.M_Is_letter(Single_symbol(line, line.Length - 1)))
                  lastIdent = C_Parser.M_get_last_ident(line);
                else
                  lastIdent = "";
                bool join = false;
                // Joins a row ending in ";" into the row above unless that row is empty, already
                // ends a statement (";", "}" or "*)"), or ends with a block keyword such as begin
                // or then. Example: "a :=" followed by "b + c;" becomes "a := b + c;" on the upper
                // row and an empty lower row.
                if (C_String_functions.M_Ending(trimmed, ";") && !"".Equals(previous)
                    && !(Single_symbol(previous, previous.Length - 1).Length > 0L && ";}".IndexOf(Single_symbol(previous, previous.Length - 1)) >= 0L || C_String_functions.M_Ending(previous, "*)"))
                    && !ArrayContains(new string[] {"then", "else", "of", "do", "begin", "end", "repeat", "try", "finally", "except", "interface", "implementation", "type", "private", "public", "protected"}, previousIdent))
                  join = true;
                else if (!"".Equals(lastIdent) && ArrayContains(new string[] {"then", "do"}, lastIdent)
                    && !(Single_symbol(previous, previous.Length - 1).Length > 0L && ";}".IndexOf(Single_symbol(previous, previous.Length - 1)) >= 0L || C_String_functions.M_Ending(previous, "*)"))
                    && !ArrayContains(new string[] {"then", "else", "of", "do", "begin", "end", "repeat", "try", "finally", "except"}, previousIdent))
                  join = true;
                // The upper row keeps its own indentation and the joined text loses its leading
                // spaces; the emptied row keeps the row count unchanged for F_m, F_a and F_r.
                if (join) {
                  ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(row - 1, ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(row - 1) + " " + C_String_functions.M_TrimL(line));
                  ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(row, "");
                }
              }
            }
          }
          // Removes al4 directive rows and the endif rows that close them, leaving the block's
          // contents to be parsed as ordinary rows; al4code directives are left for the parsing
          // loops below.
          for (int count = ((C_Parser)THIS.hard_link.Obj).F_Source.Count, k = 0; k < count; k++) {
            line = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(k);
            if ((global_activity_counter = global_activity_counter - 1) < 0) {
              check_long_operation();
            }
            string directive = C_String_functions.M_Trim(line);
            if (directive == "(*$ifdef al4*)") {
              inAl4Block = true;
              ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(k, "");
            } else if (directive == "(*$ifdef al4code*)")
              inAl4Block = false;
            else if (directive == "(*$endif*)" && inAl4Block)
              ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(k, "");
          }
          // Replaces embedded CR/LF with spaces in every row not marked as verbatim code, so the
          // row-based parser never sees a line break inside a row.
          for (int count = ((C_Parser)THIS.hard_link.Obj).F_Source.Count, k = 0; k < count; k++) {
            line = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(k);
            if ((global_activity_counter = global_activity_counter - 1) < 0) {
              check_long_operation();
            }
            if (line.IndexOf("\r") >= 0 || line.IndexOf("\n") >= 0) {
              if (((C_Parser)THIS.hard_link.Obj).F_a.get_int(k) <= 0L)
                ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(k, C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(line, "\r", " "), "\n", " "));
            }
          }
          // Saves the preprocessed source next to the input as an intermediate stage.
          C_Text_file.M_Unicode_save(((C_Parser)THIS.hard_link.Obj).F_Full_path + ".pas1al4", ((C_Parser)THIS.hard_link.Obj).F_Source);
          headerLine = ((C_Parser)THIS.hard_link.Obj).F_Line;
          // A program header is only accepted when this parser belongs to the compiler's first
          // class; any other file must start with unit.
          if (THIS.Do.M_token("program")) {
            if (((C_Type)((C_Compiler)As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_All_classes.get_obj(0).Obj).F_Parse.Obj != THIS.hard_link.Obj)
              THIS.Do.M_Err(Localize_str[11 + C_Parser.First_localize_item_C_Parser]);
          } else
            THIS.Do.M_Wait("unit");
          // Clears the list before scanning; the range length covers any count.
          unitNames.Delete_range(0, 2147483647L);
          THIS.Do.M_scan_pascal_names(unitNames);
          // The unit name must equal the file name without its extension, compared in lower case,
          // otherwise a localized error is raised.
          if (!C_String_functions.M_Lower(C_File_path.M_Change_ext(C_File_path.M_Extract_file_name(((C_Parser)THIS.hard_link.Obj).F_Full_path), "")).Equals(unitNames.get_str(0)))
            THIS.Do.M_Err(Localize_str[12 + C_Parser.First_localize_item_C_Parser]);
          THIS.Do.M_Wait(";");
          THIS.Do.M_Fin();
          ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)headerLine, "CLASS {" + THIS.Do.M_uppercase_first_letter(C_Text_parser.M_Whole_name_of(unitNames)) + "}, UNTESTED");
          // Reads consecutive "{@ ...}" rows after the header, skipping empty rows and stopping at
          // the first row that does not start with "{@".
          for (int row = (int)imax(((C_Parser)THIS.hard_link.Obj).F_Line, 0L), stop = ((C_Parser)THIS.hard_link.Obj).F_Source.Count; row < stop; row++) {
            directiveLine = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(row);
            if ((global_activity_counter = global_activity_counter - 1) < 0) {
              check_long_operation();
            }
            if ("".Equals(directiveLine))
              continue;
            ((C_Parser)THIS.hard_link.Obj.write).F_Line = row;
            if (!THIS.Do.M_Symbol("{@"))
              break;
            long itemsEnd = THIS.Do.M_Last() + 1L;
            for (itemIndex = 0L; itemIndex < itemsEnd; itemIndex++) {
              if ((global_activity_counter = global_activity_counter - 1) < 0) {
                check_long_operation();
              }
              item = THIS.Do.M_Ident();
              // Only the listed attribute words are copied to the header, in upper case; others
              // are read and dropped. Example: "{@ recursive, foo}" appends ", RECURSIVE" to the
              // CLASS row, and the row is later closed with " :".
              if (ArrayContains(new string[] {"abstract", "bad", "bitwise", "bytes", "destructors", "infinite", "operators", "operations", "recursive", "stopping"}, item))
                ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)headerLine, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)headerLine) + ", " + C_String_functions.M_Upper(item));
              if (!THIS.Do.M_Symbol(","))
                break;
            }
            THIS.Do.M_Wait("}");
            THIS.Do.M_Fin();
          }
          ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)headerLine, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)headerLine) + " :");
          // The interface section must follow the header and its attributes.
          THIS.Do.M_Wait("interface");
          THIS.Do.M_Fin();
          if (THIS.Do.M_token("uses")) {
            // The uses row itself becomes the IMPORT row, so the imports appear at the position of
            // the uses clause.
            headerLine = ((C_Parser)THIS.hard_link.Obj).F_Line;
            ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)headerLine, "IMPORT: ");
            importNames.Delete_range(0, 2147483647L);
            long itemsEnd = THIS.Do.M_Last() + 1L;
            for (itemIndex = 0L; itemIndex < itemsEnd; itemIndex++) {
              if ((global_activity_counter = global_activity_counter - 1) < 0) {
                check_long_operation();
              }
              item = THIS.Do.M_Ident();
              // One Pascal unit can map to several AL-IV classes; the mapped name is split on
              // commas and each part is imported separately.
              item = THIS.Do.M_delphi_unit_to_al4_class(item);
              C_String_functions.M_Split(importNames, item, ",");
              for (int count = importNames.Count, k = 0; k < count; k++) {
                importName = importNames.get_str(k);
                if ((global_activity_counter = global_activity_counter - 1) < 0) {
                  check_long_operation();
                }
                THIS.Do.M_import_class(headerLine, C_String_functions.M_Trim(importName));
              }
              if (!THIS.Do.M_Symbol(","))
                break;
            }
            // Rows after the uses list that start with "{@" add extra class names, read up to "}"
            // and split on commas.
            long linesEnd = ((C_Parser)THIS.hard_link.Obj).F_Source.Count;
            for (lineIndex = ((C_Parser)THIS.hard_link.Obj).F_Line; lineIndex < linesEnd; lineIndex++) {
              if ((global_activity_counter = global_activity_counter - 1) < 0) {
                check_long_operation();
              }
              if (THIS.Do.M_End_of_line())
                THIS.Do.M_Fin();
              if (!THIS.Do.M_Symbol("{@"))
                break;
              item = THIS.Do.M_Skip_to("}");
              THIS.Do.M_Wait("}");
              C_String_functions.M_Split(importNames, item, ",");
              for (int count = importNames.Count, k = 0; k < count; k++) {
                importName = importNames.get_str(k);
                if ((global_activity_counter = global_activity_counter - 1) < 0) {
                  check_long_operation();
                }
                THIS.Do.M_import_class(headerLine, C_String_functions.M_Trim(importName));
              }
            }
            ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)headerLine, C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)headerLine)), ",") + " .");
            // The IMPORT row gets its trailing comma removed and " ." appended before the
            // terminating ";" is consumed.
            THIS.Do.M_Wait(";");
            THIS.Do.M_Fin();
            if (((C_Parser)THIS.hard_link.Obj).F_from_kol && THIS.Do.M_token("mirror")) {
              THIS.Do.M_Skip_to(";");
              THIS.Do.M_Wait(";");
              THIS.Do.M_Fin();
            }
          }
          // Looks ahead for an implementation-section uses clause so its classes join the same
          // IMPORT row; F_Line and F_Pos are restored afterwards so interface parsing resumes
          // where it stopped.
          long savedImportLine = ((C_Parser)THIS.hard_link.Obj).F_Line;
          try {
            long savedImportPos = ((C_Parser)THIS.hard_link.Obj).F_Pos;
            try {
              long searchEnd = ((C_Parser)THIS.hard_link.Obj).F_Source.Count;
              for (searchLine = ((C_Parser)THIS.hard_link.Obj).F_Line; searchLine < searchEnd; searchLine++) {
                if ((global_activity_counter = global_activity_counter - 1) < 0) {
                  check_long_operation();
                }
                // Only a row whose trimmed text is exactly "implementation" matches; F_Pos is set
                // past its end so M_Fin moves to the next row.
                if ("implementation".Equals(C_String_functions.M_Trim(((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)searchLine)))) {
                  ((C_Parser)THIS.hard_link.Obj.write).F_Line = searchLine;
                  ((C_Parser)THIS.hard_link.Obj.write).F_Pos = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)searchLine).Length + 1L;
                  THIS.Do.M_Fin();
                  // Reopens the IMPORT row by replacing its final "." with ", ", imports the same
                  // way as for the interface, then closes it again with " .".
                  if (THIS.Do.M_token("uses")) {
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)headerLine, C_String_functions.M_Remove_ending(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)headerLine), ".") + ", ");
                    long itemsEnd = THIS.Do.M_Last() + 1L;
                    for (itemIndex = 0L; itemIndex < itemsEnd; itemIndex++) {
                      if ((global_activity_counter = global_activity_counter - 1) < 0) {
                        check_long_operation();
                      }
                      item = THIS.Do.M_Ident();
                      item = THIS.Do.M_delphi_unit_to_al4_class(item);
                      C_String_functions.M_Split(importNames, item, ",");
                      for (int count = importNames.Count, k = 0; k < count; k++) {
                        importName = importNames.get_str(k);
                        if ((global_activity_counter = global_activity_counter - 1) < 0) {
                          check_long_operation();
                        }
                        THIS.Do.M_import_class(headerLine, C_String_functions.M_Trim(importName));
                      }
                      if (!THIS.Do.M_Symbol(","))
                        break;
                    }
                    long linesEnd = ((C_Parser)THIS.hard_link.Obj).F_Source.Count;
                    for (lineIndex = ((C_Parser)THIS.hard_link.Obj).F_Line; lineIndex < linesEnd; lineIndex++) {
                      if ((global_activity_counter = global_activity_counter - 1) < 0) {
                        check_long_operation();
                      }
                      if (THIS.Do.M_End_of_line())
                        THIS.Do.M_Fin();
                      if (!THIS.Do.M_Symbol("{@"))
                        break;
                      item = THIS.Do.M_Skip_to("}");
                      THIS.Do.M_Wait("}");
                      C_String_functions.M_Split(importNames, item, ",");
                      for (int count = importNames.Count, k = 0; k < count; k++) {
                        importName = importNames.get_str(k);
                        if ((global_activity_counter = global_activity_counter - 1) < 0) {
                          check_long_operation();
                        }
                        THIS.Do.M_import_class(headerLine, C_String_functions.M_Trim(importName));
                      }
                    }
                    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)headerLine, C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)headerLine)), ",") + " .");
                    THIS.Do.M_Wait(";");
                  }
                }
              }
            } finally {
              ((C_Parser)THIS.hard_link.Obj.write).F_Pos = savedImportPos;
            }
          } finally {
            ((C_Parser)THIS.hard_link.Obj.write).F_Line = savedImportLine;
          }
          // Interface pass: dispatches each declaration to the helpers that write its AL-IV form
          // into F_r, and stops at implementation.
          mode = 0L;
          baseClass = "";
          firstDeclaration = true;
          long interfaceEnd = ((C_Parser)THIS.hard_link.Obj).F_Source.Count + 1L;
          for (index = ((C_Parser)THIS.hard_link.Obj).F_Line; index < interfaceEnd; index++) {
            if ((global_activity_counter = global_activity_counter - 1) < 0) {
              check_long_operation();
            }
            if (THIS.Do.M_End_of_line())
              THIS.Do.M_Fin();
            // Directive rows are passed over by moving F_Pos to M_Last() + 1; rows between them
            // are copied verbatim into F_r and marked 2.
            if (mode == 0L && THIS.Do.M_Symbol("(*$ifdef al4code*)")) {
              mode = 2L;
              ((C_Parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1L;
            } else if (mode != 0L && THIS.Do.M_Symbol("(*$endif*)")) {
              mode = 0L;
              ((C_Parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1L;
            } else if (mode == 2L) {
              codeLine = ((C_Parser)THIS.hard_link.Obj).F_Line;
              ((C_Parser)THIS.hard_link.Obj.write).F_a.set_int((int)codeLine, (int)mode);
              ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line));
              ((C_Parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1L;
            } else if (!THIS.Do.M_End_of_line()) {
              // A "{@ base class Name}" block is only recognized as the first declaration and only
              // once; its text is appended to the current F_r row, after a CRLF if the row already
              // has output.
              if ("".Equals(baseClass) && firstDeclaration && THIS.Do.M_Symbol("{@")) {
                THIS.Do.M_Wait("base");
                THIS.Do.M_Wait("class");
                baseClass = THIS.Do.M_Ident();
                baseClass = THIS.Do.M_type_convert(baseClass);
                THIS.Do.M_Wait("}");
                if (!"".Equals(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)))
                  ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "\r\n");
                ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "BASE CLASS " + THIS.Do.M_uppercase_first_letter(baseClass));
                ((C_Parser)THIS.hard_link.Obj.write).F_base_line = ((C_Parser)THIS.hard_link.Obj).F_Line;
              } else if (THIS.Do.M_token("type")) {
                // F_base_line records where the class body starts; the first type section sets it
                // when no base-class row has done so.
                if (((C_Parser)THIS.hard_link.Obj).F_base_line <= 0L)
                  ((C_Parser)THIS.hard_link.Obj.write).F_base_line = ((C_Parser)THIS.hard_link.Obj).F_Line;
                THIS.Do.M_pascal_type_definitions();
              } else if (THIS.Do.M_token("function")) {
                // The flags passed mark these as interface declarations.
                THIS.Do.M_pascal_function_procedure("function", false, true);
              } else if (THIS.Do.M_token("procedure")) {
                THIS.Do.M_pascal_function_procedure("procedure", false, true);
              } else if (THIS.Do.M_token("const")) {
                THIS.Do.M_pascal_constants();
              } else if (THIS.Do.M_token("implementation")) {
                // The interface loop stops at implementation; a following uses clause was already
                // handled by the look-ahead, so only the position is advanced past it.
                if (THIS.Do.M_End_of_line())
                  THIS.Do.M_Fin();
                if (!THIS.Do.M_token("uses"))
                  break;
                ((C_Parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1L;
                break;
              } else if (THIS.Do.M_token("var") || THIS.Do.M_token("threadvar")) {
                // Unit-level variables are rejected with a localized error; any other unrecognized
                // row is reported together with its text.
                THIS.Do.M_Err(Localize_str[13 + C_Parser.First_localize_item_C_Parser]);
              } else
                THIS.Do.M_Err(Localize_str[14 + C_Parser.First_localize_item_C_Parser] + ": " + ((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line));
              // Cleared after the first non-empty declaration so a later base-class block is not
              // accepted.
              firstDeclaration = false;
            }
          }
          // Implementation pass: bodies are converted by M_pascal_implementation_fun until the
          // final "end." is reached.
          mode = 0L;
          long implementationEnd = ((C_Parser)THIS.hard_link.Obj).F_Source.Count + 1L;
          for (lineIndex = ((C_Parser)THIS.hard_link.Obj).F_Line; lineIndex < implementationEnd; lineIndex++) {
            if ((global_activity_counter = global_activity_counter - 1) < 0) {
              check_long_operation();
            }
            if (THIS.Do.M_End_of_line())
              THIS.Do.M_Fin();
            // Only the directive row is marked here; the rows inside the block are copied verbatim
            // to F_r.
            if (mode == 0L && THIS.Do.M_Symbol("(*$ifdef al4code*)")) {
              mode = 2L;
              codeLine = ((C_Parser)THIS.hard_link.Obj).F_Line;
              ((C_Parser)THIS.hard_link.Obj.write).F_a.set_int((int)codeLine, (int)mode);
              ((C_Parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1L;
            } else if (mode != 0L && THIS.Do.M_Symbol("(*$endif*)")) {
              ((C_Parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1L;
              mode = 0L;
            } else if (mode == 2L) {
              ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line));
              ((C_Parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1L;
            } else if (mode < 0L)
              ((C_Parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1L;
            else if (!THIS.Do.M_End_of_line()) {
              // Constructors and destructors set F_in_construct or F_in_destruct while their body
              // is converted; the finally restores the previous value even if conversion raises an
              // error.
              if (THIS.Do.M_token("const")) {
                THIS.Do.M_pascal_constants();
              } else if (THIS.Do.M_token("function")) {
                THIS.Do.M_pascal_implementation_fun("function");
              } else if (THIS.Do.M_token("procedure")) {
                THIS.Do.M_pascal_implementation_fun("procedure");
              } else if (THIS.Do.M_token("constructor")) {
                bool wasInConstruct = ((C_Parser)THIS.hard_link.Obj).F_in_construct;
                try {
                  ((C_Parser)THIS.hard_link.Obj.write).F_in_construct = true;
                  THIS.Do.M_pascal_implementation_fun("constructor");
                  continue;
                } finally {
                  ((C_Parser)THIS.hard_link.Obj.write).F_in_construct = wasInConstruct;
                }
              } else if (THIS.Do.M_token("destructor")) {
                bool wasInDestruct = ((C_Parser)THIS.hard_link.Obj).F_in_destruct;
                try {
                  ((C_Parser)THIS.hard_link.Obj.write).F_in_destruct = true;
                  THIS.Do.M_pascal_implementation_fun("destructor");
                  continue;
                } finally {
                  ((C_Parser)THIS.hard_link.Obj.write).F_in_destruct = wasInDestruct;
                }
              } else if (THIS.Do.M_token("end")) {
                long rowsNeeded = ((C_Parser)THIS.hard_link.Obj).F_Line + 2L;
                for (index = ((C_Parser)THIS.hard_link.Obj).F_r.Count; index < rowsNeeded; index++) {
                  if ((global_activity_counter = global_activity_counter - 1) < 0) {
                    check_long_operation();
                  }
                  ((C_Parser)THIS.hard_link.Obj.write).F_r.Add("");
                }
                ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "END");
                ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)(((C_Parser)THIS.hard_link.Obj).F_Line + 1L), ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)(((C_Parser)THIS.hard_link.Obj).F_Line + 1L)) + "*/");
                // The unit must end with "end." and parsing stops there.
                THIS.Do.M_Wait(".");
                break;
              } else
                THIS.Do.M_Err(Localize_str[15 + C_Parser.First_localize_item_C_Parser] + ": " + THIS.Do.M_Rest_of_line());
            }
          }
        } finally {
          ((C_Parser)THIS.hard_link.Obj.write).F_Pos = savedPos;
        }
      } finally {
        ((C_Parser)THIS.hard_link.Obj.write).F_Line = savedLine;
      }
      // Copies the generated rows from F_r back into F_Source, trimming their right ends, starting
      // at the row where conversion began.
      for (int row = (int)imax(((C_Parser)THIS.hard_link.Obj).F_Line, 0L), stop = ((C_Parser)THIS.hard_link.Obj).F_r.Count; row < stop; row++) {
        line = ((C_Parser)THIS.hard_link.Obj).F_r.get_str(row);
        if ((global_activity_counter = global_activity_counter - 1) < 0) {
          check_long_operation();
        }
        ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(row, C_String_functions.M_TrimR(line));
      }
      ((C_Parser)THIS.hard_link.Obj).F_Line_numbers.Clear();
      // Each row is numbered by its one-based position so later splits and joins can keep the
      // original line number.
      long lineCount = ((C_Parser)THIS.hard_link.Obj).F_Source.Count;
      for (index = 0L; index < lineCount; index++) {
        if ((global_activity_counter = global_activity_counter - 1) < 0) {
          check_long_operation();
        }
        ((C_Parser)THIS.hard_link.Obj.write).F_Line_numbers.Add((int)(index + 1L));
      }
      // Output rows that contain CRLF are split into separate rows. Walking backwards keeps the
      // unvisited row indexes stable while rows are inserted. Example: row 5 "A\r\nB" with number
      // 6 becomes rows 5 "A" and 6 "B", both numbered 6 and both marked 0.
      for (int row = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1; row > -1; row--) {
        line = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(row);
        if ((global_activity_counter = global_activity_counter - 1) < 0) {
          check_long_operation();
        }
        if (line.IndexOf("\r\n") >= 0) {
          splitLines.Delete_range(0, 2147483647L);
          C_String_functions.M_Split(splitLines, line, "\r\n");
          ((C_Parser)THIS.hard_link.Obj).F_Source.Delete(row);
          lineNumber = ((C_Parser)THIS.hard_link.Obj).F_Line_numbers.get_int(row);
          ((C_Parser)THIS.hard_link.Obj).F_Line_numbers.Delete(row);
          ((C_Parser)THIS.hard_link.Obj).F_a.Delete(row);
          // Parts are inserted in reverse at the same index so they end up in their original
          // order, with F_a and F_Line_numbers kept parallel to F_Source.
          for (int part = splitLines.Count - 1; part > -1; part--) {
            splitLine = splitLines.get_str(part);
            if ((global_activity_counter = global_activity_counter - 1) < 0) {
              check_long_operation();
            }
            ((C_Parser)THIS.hard_link.Obj).F_Source.Insert(row, splitLine);
            ((C_Parser)THIS.hard_link.Obj).F_a.Insert(row, 0);
            ((C_Parser)THIS.hard_link.Obj).F_Line_numbers.Insert(row, (int)lineNumber);
          }
        }
      }
      // Joins a row ending in "," with the row below it, except next to verbatim code; walking
      // backwards merges a whole chain of comma-ended rows into its first row and leaves the rest
      // empty.
      for (int row = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 2; row > -1; row--) {
        line = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(row);
        if ((global_activity_counter = global_activity_counter - 1) < 0) {
          check_long_operation();
        }
        if (((C_Parser)THIS.hard_link.Obj).F_a.get_int(row) <= 0L && ((C_Parser)THIS.hard_link.Obj).F_a.get_int(row - 1) <= 0L && C_String_functions.M_Ending(C_String_functions.M_TrimR(line), ","))
        {
          ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(row, line + " " + ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(row + 1));
          ((C_Parser)THIS.hard_link.Obj.write).F_Source.set_str(row + 1, "");
        }
      }
      ((C_Parser)THIS.hard_link.Obj).F_r.Clear();
      // Builds the final listing: each row is padded with spaces to at least 81 characters,
      // followed by "//# " and its original line number. Example: "x" becomes "x", 80 spaces, then
      // "//# 12".
      for (int count = ((C_Parser)THIS.hard_link.Obj).F_Source.Count, k = 0; k < count; k++) {
        line = ((C_Parser)THIS.hard_link.Obj).F_Source.get_str(k);
        if ((global_activity_counter = global_activity_counter - 1) < 0) {
          check_long_operation();
        }
        for (index = line.Length; index < 81L; index++) {
          if ((global_activity_counter = global_activity_counter - 1) < 0) {
            check_long_operation();
          }
          line = line + " ";
        }
        line = line + "//# " + Str((double)((C_Parser)THIS.hard_link.Obj).F_Line_numbers.get_int(k));
        // Rows marked 1 or 2 get a tag after the line number showing they came from an AL-IV
        // block.
        long mark = ((C_Parser)THIS.hard_link.Obj).F_a.get_int(k);
        if (mark == 1L)
          line += " [AL-IV]";
        else if (mark == 2L)
          line += " [AL-IV CODE]";
        ((C_Parser)THIS.hard_link.Obj.write).F_r.Add(line);
      }
      // Writes the annotated listing next to the input; F_Source itself now holds the converted
      // AL-IV text without these annotations.
      C_Text_file.M_Unicode_save(((C_Parser)THIS.hard_link.Obj).F_Full_path + ".pas2al4", ((C_Parser)THIS.hard_link.Obj).F_r);
    }
    catch (OutOfMemoryException ee) {
      // Out-of-memory is reported by Any_exception; at the outermost recursion level the method
      // returns quietly, otherwise the exception is rethrown to the caller.
      Any_exception(ee);
      if (Recursion_counter <= 1L)
        return;
      throw;
    }
    finally {
      // The temporary name lists are emptied whether conversion ended normally or by an exception.
      unitNames.Clear();
      importNames.Clear();
      splitLines.Clear();
    }
}
}
}
