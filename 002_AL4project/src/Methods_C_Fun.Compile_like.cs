/*
 * Expands the LIKE preprocessing construct, where a function body reuses a block of source lines
 * from an earlier method of the same class. The block is found by a dash-prefixed comment line
 * that carries a quoted name and REUSED, and the LIKE may add BUT pattern ==> replacement pairs.
 * M_compile_like parses the header, calls M_scan_replacements to fill the parallel lists
 * F_replace_from, F_replace_to and F_count_replace, then moves the shared parser to the marked
 * block. When pairs exist, M_do_replacements rewrites the block's lines in F_Source before
 * M_compile_block compiles them, and M_restore_replacements runs afterwards. Parser line, parser
 * position and several compiler fields are saved first and restored by finally blocks in reverse
 * order, so every exit path leaves them as they were found.
 */
using System;
using AL4;

namespace AL4_project
{
  public partial class Methods_C_Fun : Methods_AL4_object
  {
    // 16 Basic ALLEGRO functions >>

    // 16.4 Preprocessing in ALLEGRO
    // 16.4.1.1 Preprocessing
    public virtual void M_compile_like(ArrayObjHard X_Block)
    {
      // Both references start at the None objects of their types and are released in the outermost
      // finally, so the early returns inside the body still release them.
      Ref_obj v_class_means = C_Type.NoneObj_C_Type!.hard_link;
      Ref_obj v_g = C_Fun.NoneObj_C_Fun!.hard_link;
      (long F_cur_value, long F_max_value) v_i = default;
      string v_orig = "";
      long to_line = 0;
      long to_pos = 0;
      (long F_cur_value, long F_max_value) i = default;
      // from_line ends up as the LIKE header line; errors found later in the reused block are
      // shown at this line.
      long from_line = 0;
      long orig_line = 0;
      // The flag raised below for an enclosing block-until-comment is checked and cleared only at
      // the very end of this method.
      try {
    
        // comment until ''
        if (((C_Fun)THIS.hard_link!.Obj).F_block_until_comment > 0)
        {
          ((C_Fun)THIS.hard_link!.Obj.write).F_nesting_LIKE = true;
        }
    
        // F_Compiling_like guards against recursion: a LIKE met while another one is being
        // expanded is an error, and the method returns before changing any parser or compiler
        // state.
        if (((C_Fun)THIS.hard_link!.Obj).F_Compiling_like)
        {
          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[207 + C_Fun.First_localize_item_C_Fun]); /*Attempt to recursively call '...'*/
          return;
        }
    
        // The value saved here is always false, because a true value made the guard above return;
        // the matching finally still puts it back.
        bool SaveF_Compiling_like = ((C_Fun)THIS.hard_link!.Obj).F_Compiling_like;
        try  // modified with CS2J and then manually
        {
          ((C_Fun)THIS.hard_link!.Obj.write).F_Compiling_like = true;
    
          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Want_original();
          // The class being compiled; the referenced method must belong to it.
          AL4_object.Object_assign_hard( ref v_class_means, ((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link!.Obj).F_Parse).Obj)).F_Current_class.Obj);
    
          // Header form: an optional method identifier, then three or more dots and a quoted name.
          // A leading '...' reuses the compiler's current function.
          if (((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Next_symbol("..."))
          {
            AL4_object.Object_assign_hard( ref v_g, ((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link!.Obj).F_Parse).Obj)).F_Current_fun.Obj); // if '...' then assume current fun
          }
          else
          {
            // M_Find_fun is called with false as its second argument. When the lookup gives a none
            // object, the deprecation warning and the counters are skipped, and the class check
            // below reports the error.
            AL4_object.Object_assign_hard( ref v_g, ((C_Type)(v_class_means.Obj)).Do.M_Find_fun(((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Ident(), false).Obj);
            // Drops one hard reference count from v_g right after the assignment. The outer
            // finally drops another one, so moving or removing either call changes the function's
            // reference balance.
            v_g.Ref_dec_hard();
            if (!AL4_system.Is_none(v_g))
            {
              ((C_Fun)(v_g.Obj)).Do.M_Warn_about_deprecated();
              ((C_Fun)(v_g.Obj.write)).F_Usage_count = ((C_Fun)(v_g.Obj)).F_Usage_count + 1;
              ((C_Fun)(v_g.Obj.write)).F_Count_ref = ((C_Fun)(v_g.Obj)).F_Count_ref + 1;
            }
          }
    
          if (((C_Fun)(v_g.Obj)).Do.M_Class().Obj != v_class_means.Obj)
          {
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[208 + C_Fun.First_localize_item_C_Fun]); /*No functions/classes parsed yet, or incorrect method doesn't belong to this class*/
          }
          // The source method must start on a line at or before this function's start line; equal
          // lines pass.
          if (((C_Fun)THIS.hard_link!.Obj).F_Line_start < ((C_Fun)(v_g.Obj)).F_Line_start)
          {
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[209 + C_Fun.First_localize_item_C_Fun]); /*Method must be declared before LIKE*/
          }
          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Wait("...");
    
          // After the required '...', further dots up to the end of the line are consumed one at a
          // time. The loop stops at the first non-dot, so '.....' is accepted just like '...'.
          long STEP1 = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Pos;
          long STEP2 = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Last() + 1;
          v_i.F_cur_value = STEP1;
          v_i.F_max_value = STEP2;
          for (; v_i.F_cur_value < v_i.F_max_value; v_i.F_cur_value ++)
          {
            // Each loop iteration here decrements the global activity counter and calls
            // check_long_operation once the counter goes below zero.
            if ((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
            if (!((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol("."))
              break;
          }
    
          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Wait("'");
    
          // v_orig keeps its surrounding quotes so that it compares directly with the quoted text
          // rebuilt for each candidate marker line.
          v_orig = "'" + ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Skip_to("'") + "'"; // name of original function F
    
          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Wait("'");
    
          ((C_Fun)THIS.hard_link!.Obj).F_replace_from.Clear();
          ((C_Fun)THIS.hard_link!.Obj).F_replace_to.Clear();
          ((C_Fun)THIS.hard_link!.Obj).F_count_replace.Clear();
          // A comma after the name opens the BUT list, and when the line ends right after the
          // comma, M_Fin is called before BUT is required. The three lists are cleared beforehand,
          // so pairs from an earlier LIKE never carry over.
          if (((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol(",")) // get replacements
          {
            if (((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_End_of_line())
            {
              ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Fin();
            }
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Wait("BUT");
    
            THIS.Do.M_scan_replacements();
          }
    
          // When the header ends the line, M_Fin is called but F_Line and F_Pos are put back, so
          // from_line below still names the header line.
          if (((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_End_of_line())
          {
            to_line = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
            to_pos = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Pos;
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Fin();
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = to_line;
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Pos = to_pos;
          }
    
          from_line = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
    
          // From here each piece of shared state is saved, overwritten, and restored by its own
          // finally, in the reverse order of saving. New state added here must follow the same
          // nesting so that the returns from the search loop restore it.
          bool SaveF_Compiling_LIKE = ((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link!.Obj).F_Parse).Obj)).F_Compiling_LIKE;
          // TRY
          try  // modified with CS2J and then manually
          {
            ((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link!.Obj).F_Parse).Obj.write)).F_Compiling_LIKE = true;
    
            string SaveF_Error_prefix = ((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link!.Obj).F_Parse).Obj)).F_Error_prefix;
            try  // modified with CS2J
            {
              ((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link!.Obj).F_Parse).Obj.write)).F_Error_prefix = "(Called from line " + AL4_system.Str((double)(((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line + 1)) + ")";
    
              long SaveF_Error_Called_from_line = ((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link!.Obj).F_Parse).Obj)).F_Error_Called_from_line;
              try  // modified with CS2J
              {
                ((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link!.Obj).F_Parse).Obj.write)).F_Error_Called_from_line = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
    
                // Parsing jumps to position 0 of the line after the referenced method's start
                // line, and the marker search begins there.
                long SaveF_Line = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
                try  // modified with CS2J
                {
                  ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)(v_g.Obj)).F_Line_start + 1;
    
                  long SaveF_Pos = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Pos;
                  try  // modified with CS2J
                  {
                    ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Pos = 0;
    
                    // The block-until-comment level is set one deeper than the current level, and
                    // nesting_level is set to 0 below, so the reused block is handled as a fresh
                    // block.
                    long SaveF_block_until_comment = ((C_Fun)THIS.hard_link!.Obj).F_block_until_comment;
                    try  // modified with CS2J
                    {
                      ((C_Fun)THIS.hard_link!.Obj.write).F_block_until_comment = ((C_Fun)THIS.hard_link!.Obj).F_Current_level + 1;
    
                      long SaveF_nesting_level = ((C_Fun)THIS.hard_link!.Obj).F_nesting_level;
                      try  // modified with CS2J
                      {
                        ((C_Fun)THIS.hard_link!.Obj.write).F_nesting_level = 0; // We are inside a new block, so we ignore nesting_stack values after before
    
                        // Scans from the line after the method start through the last line of
                        // F_Source, using Count - 1 plus one as the exclusive bound.
                        i.F_cur_value = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
                        i.F_max_value = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Source.Count - 1;
                        i.F_max_value ++;
                        for (; i.F_cur_value < i.F_max_value; i.F_cur_value ++)
                        {
                          if ((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
                          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = i.F_cur_value;
                          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Want_original();
                          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Pos = 0;
                          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Skip_sp();
                          // A line not starting with '--' is skipped, unless M_is_class_level
                          // reports class level, which means the search has left the method
                          // without meeting the marker. In that case the error is shown at the
                          // header line, F_Line is put back, and the return passes through every
                          // finally above.
                          if (!((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol("--")) // Find original function beginning
                          {
                            if (!C_Fun.M_is_class_level(((C_Fun)THIS.hard_link!.Obj).F_Parse))
                            {
                              continue;
                            }
                            orig_line = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
                            try  // modified with CS2J
                            {
                              ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = from_line;
                              ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[210 + C_Fun.First_localize_item_C_Fun] + " " + v_orig + " " + AL4_system.Localize_str[211 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Fun)(v_g.Obj)).Do.M_Whole_name()); /*Function returning*/ /*was not found*/
                            }
                            finally {((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = orig_line;} // THIS IS FROM TRY @finally
                            return;
                          }
                          // Extra dashes are consumed up to the line end, so '--', '----' and
                          // longer runs all open a marker.
                          long STEP3 = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Pos;
                          long STEP4 = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Last() + 1;
                          v_i.F_cur_value = STEP3;
                          v_i.F_max_value = STEP4;
                          for (; v_i.F_cur_value < v_i.F_max_value; v_i.F_cur_value ++)
                          {
                            if ((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
                            if (!((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol("-"))
                              break;
                          }
                          // The marker's line number is kept before matching; it is the key
                          // removed from the class's F_Reused_comments once the name matches.
                          long id_line = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
                          // prefix is matched, now we can match ending
                          if (((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol("'") && ("'" + ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Skip_to("'") + "'").Equals(v_orig))
                          {
                            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Wait("'");
                            // A matching marker must continue with ', REUSED'; otherwise an error
                            // is reported, but the expansion still goes on.
                            if (!((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol(",") || !((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol("REUSED"))
                            {
                              ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[212 + C_Fun.First_localize_item_C_Fun] + " ---- " + v_orig + " " + AL4_system.Localize_str[213 + C_Fun.First_localize_item_C_Fun]); /*LIKE*/    /* REUSED must be after */
                            }
                            ((C_Type)(v_class_means.Obj)).F_Reused_comments.Remove((int)id_line);
                            // In a dummy compile the marker is still validated and removed from
                            // F_Reused_comments, but nothing is replaced or compiled.
                            if (((C_Fun)THIS.hard_link!.Obj).F_Dummy_compile)
                            {
                              return;
                            }
                            // replacements must be before Identifier line,
                            // but after Original declaration start
                            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = i.F_cur_value + 1;
                            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Want_original();
                            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Pos = 0;
                            // Leaves the parser at position 0 of the line after the marker, where
                            // the reused block begins. If the loop runs off the end of the source
                            // instead, F_Line keeps the last line set in the loop.
                            break;
                          }
                        }
                        // The start of the reused block, which is handed to M_restore_replacements
                        // after compiling.
                        long pos_of_orig_LIKE = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
                        if (((C_Fun)THIS.hard_link!.Obj).F_replace_from.Count > 0)
                        {
                          // Rewrites lines of F_Source starting at the block start; from_line only
                          // decides where pattern count errors are shown.
                          THIS.Do.M_do_replacements(from_line);
                        }
                        ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line - 1;
                        ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Pos = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Last() + 1;
                        ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Fin();
                        // The three preceding assignments put the parser at the end of the line
                        // before the block and call M_Fin there, so M_compile_block starts from
                        // the state M_Fin leaves.
                        THIS.Do.M_compile_block(X_Block);
                        // Restoration runs only when pairs exist, the same condition that guarded
                        // M_do_replacements.
                        if (((C_Fun)THIS.hard_link!.Obj).F_replace_from.Count > 0)
                        {
                          THIS.Do.M_restore_replacements(pos_of_orig_LIKE);
                        }
                        // The reused block must be closed by a '--' exactly where M_compile_block
                        // stopped.
                        if (!((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol("--"))
                        {
                          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[214 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Next20()); /*Block wasn't closed*/
                        }
                      }
                      finally {((C_Fun)THIS.hard_link!.Obj.write).F_nesting_level = SaveF_nesting_level;} // THIS IS FROM TRY @finally
                    }
                    finally {((C_Fun)THIS.hard_link!.Obj.write).F_block_until_comment = SaveF_block_until_comment;} // THIS IS FROM TRY @finally
                  }
                  finally {((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Pos = SaveF_Pos;} // THIS IS FROM TRY @finally
                }
                finally {((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = SaveF_Line;} // THIS IS FROM TRY @finally
              }
              finally {((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link!.Obj).F_Parse).Obj.write)).F_Error_Called_from_line = SaveF_Error_Called_from_line;} // THIS IS FROM TRY @finally
            }
            finally {((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link!.Obj).F_Parse).Obj.write)).F_Error_prefix = SaveF_Error_prefix;} // THIS IS FROM TRY @finally
          }
          finally {((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link!.Obj).F_Parse).Obj.write)).F_Compiling_LIKE = SaveF_Compiling_LIKE;} // THIS IS FROM TRY @finally
    
          // This check runs after every saved value has been restored, and the flag is then always
          // reset so that the next LIKE starts clear.
          if (((C_Fun)THIS.hard_link!.Obj).F_nesting_LIKE)
          {
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[215 + C_Fun.First_localize_item_C_Fun]); /*Nesting levels mut be at least equal before and after "...-- LIKE block"*/
          }
          ((C_Fun)THIS.hard_link!.Obj.write).F_nesting_LIKE = false;
    
        } // THIS IS FROM try-finally
        finally {((C_Fun)THIS.hard_link!.Obj.write).F_Compiling_like = SaveF_Compiling_like;} // THIS IS FROM TRY @finally
      }
      finally
      {
        // Runs on every exit, including the recursion-error return.
        v_class_means.Ref_dec_hard();
        v_g.Ref_dec_hard();
      }
    }
    
    
    // 16.4.1.2 Scan replacement patterns
    public virtual void M_scan_replacements()
    {
      (long F_cur_value, long F_max_value) i = default;
      // s1 is the pattern, s2 its replacement, and count the expected number of matches. Each item
      // read appends one entry to each of the three lists, keeping them the same length. Example:
      // "BUT ('a b' ==> c), (x ==> y) * ?" gives from ['a b','x'], to ['c','y'], and counts [1,0].
      string s1 = "";
      string s2 = "";
      long count = 0;
      try {
        // At most 1000 pairs are read (counter 1 to 1000, with 1001 as the exclusive bound); after
        // the 1000th pair the loop ends even if a comma follows.
        long STEP1 = 1;
        long STEP2 = 1000;
        STEP2 ++;
        i.F_cur_value = STEP1;
        i.F_max_value = STEP2;
        for (; i.F_cur_value < i.F_max_value; i.F_cur_value ++)
        {
          if ((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Wait("(");
          // A quoted pattern is taken verbatim up to the closing quote, keeping its inner spaces;
          // an unquoted one runs up to '==>' and is trimmed.
          if (((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol("'"))
          {
            s1 = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Skip_to("'");
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Wait("'");
          }
          else
          {
            s1 = C_String_functions.M_Trim(((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Skip_to("==>"));
          }
          // A blank pattern is reported, but it is still stored; M_do_replacements never applies
          // zero-length patterns.
          if ("".Equals(C_String_functions.M_Trim(s1)))
          {
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[216 + C_Fun.First_localize_item_C_Fun]); /*Pattern can't be empty*/
          }
          // When the line ends before '==>', M_Fin is called before '==>' is required.
          if (((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_End_of_line())
          {
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Fin();
          }
          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Wait("==>");
          // The replacement follows the same rule, with ')' ending the unquoted form; a quoted
          // replacement may be empty.
          if (((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol("'"))
          {
            s2 = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Skip_to("'");
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Wait("'");
          }
          else
          {
            s2 = C_String_functions.M_Trim(((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Skip_to(")"));
          }
          ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Wait(")");
          // The expected count is 1 without a suffix, 0 for '*?' (any number), and otherwise the
          // number after '*'. Example: (x ==> y) * 3 stores 3, so exactly three matches are
          // demanded later.
          count = 1;
          if (((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol("*"))
          {
            if (((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol("?"))
            {
              count = 0; // unknown amount
            }
            else
            {
              count = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Number();
            }
          }
          ((C_Fun)THIS.hard_link!.Obj.write).F_replace_from.Add(s1);
          ((C_Fun)THIS.hard_link!.Obj.write).F_replace_to.Add(s2);
          ((C_Fun)THIS.hard_link!.Obj.write).F_count_replace.Add((int)count);
          // Without a following comma the list is finished; a line break after a comma calls M_Fin
          // before the next '(' is required.
          if (!((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Symbol(","))
            return;
          if (((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_End_of_line())
          {
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Fin();
          }
        }
    
        // EXCEPT
      }
      catch (System.OutOfMemoryException X)
      {
        // Only OutOfMemoryException is caught. It goes to Any_exception and is rethrown when
        // Recursion_counter exceeds 1; otherwise the method returns with the pairs read so far.
        AL4_system.Any_exception(X);
        if (AL4_system.Recursion_counter > 1) // inner most exception
        {
          throw ;
        }
      }
    }
    
    
    // 16.4.1.3 Do all replacements enlisted during LIKE definiton
    public virtual void M_do_replacements(long X_from_line)
    {
      // Ending_level counts open multi-line special commands, and the block end is recognised only
      // while it is 0.
      long Ending_level = 0;
      // Commands whose lines open a level, listed in both upper and lower case.
      DynAStr IDs_to_skip = new DynAStr();
      long orig_line = 0;
      long end_line = 0;
      (long F_cur_value, long F_max_value) i = default;
      string s = "";
      string id = "";
      string ss = "";
      try {
        ((C_Fun)THIS.hard_link!.Obj).F_save_repl.Clear();
        Ending_level = 0;
        IDs_to_skip.Add("CASE");
        IDs_to_skip.Add("FOR");
        IDs_to_skip.Add("DEBUG");
        IDs_to_skip.Add("PUSH");
        IDs_to_skip.Add("SILENT");
        IDs_to_skip.Add("LIMIT");
        IDs_to_skip.Add("LOCAL");
        IDs_to_skip.Add("case");
        IDs_to_skip.Add("for");
        IDs_to_skip.Add("debug");
        IDs_to_skip.Add("push");
        IDs_to_skip.Add("silent");
        IDs_to_skip.Add("limit");
        IDs_to_skip.Add("local");
        // Starts at the parser's current line, which is the first line of the reused block.
        orig_line = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
        long STEP1 = orig_line;
        long STEP2 = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Source.Count - 1;
        STEP2 ++;
        i.F_cur_value = STEP1;
        i.F_max_value = STEP2;
        for (; i.F_cur_value < i.F_max_value; i.F_cur_value ++)
        {
          if ((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
          end_line = i.F_cur_value;
          // M_Want_original is applied to each scanned line with F_Line switched to that line, and
          // then F_Line is put back. The text read next is therefore taken after that call.
          long STEP3 = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
          try  // modified with CS2J
          {
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = i.F_cur_value;
            ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Want_original();
          }
          finally {((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = STEP3;} // THIS IS FROM TRY @finally
          // The raw line text is appended to F_save_repl before any change, so entry k holds line
          // orig_line + k.
          s = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Source.get_str((int)i.F_cur_value);
          ((C_Fun)THIS.hard_link!.Obj.write).F_save_repl.Add(s);
          // Tabs become spaces and the line is trimmed; every test below uses this form.
          s = C_String_functions.M_Trim(C_String_functions.M_Replace_all(s, "\t", " "));
          id = ((C_Fun)THIS.hard_link!.Obj).Do.M_get_first_id(s);
          // The first-character test is a quick filter on the initials of the skip words (C, D, F,
          // L, P, S in either case); M_start_from_id then decides.
          if (AL4_system.Single_symbol(id, 0).Length > 0 && "CDFLPScdflps".IndexOf(AL4_system.Single_symbol(id, 0)) >= 0 && C_Fun.M_start_from_id(id, IDs_to_skip)) // Special commands
          {
            Ending_level ++;
          }
          // Precedence groups this as: ends with ';', or ends with '}' after a blank, or ends with
          // '-->', or ends with END/end after a blank. A special command closed on its own line,
          // for example one ending in ';', raises and lowers the level in the same pass, leaving
          // it unchanged.
          if (C_String_functions.M_Ending(s, ";") || C_String_functions.M_Ending(s, "}") && "".Equals(C_String_functions.M_Trim(AL4_system.Single_symbol(s, s.Length - 1 - 1))) || C_String_functions.M_Ending(s, "-->") || (C_String_functions.M_Ending(s, "END") || C_String_functions.M_Ending(s, "end")) && "".Equals(C_String_functions.M_Trim(AL4_system.Single_symbol(s, s.Length - 1 - 3)))) // One line without }, --> or END
          {
            Ending_level --;
          }
          // The scan stops at a '--' line while no command is open, unless the line still starts
          // with '>' once its dashes are removed, as '-->' does. It also stops at any line ending
          // with '.', whatever the level. end_line then holds the stopping line.
          if (Ending_level == 0 && C_String_functions.M_Starting(s, "--") && !C_String_functions.M_Starting(C_String_functions.M_Replace_all(s, "-", ""), ">") || ".".Equals(AL4_system.Single_symbol(s, s.Length - 1)))
          {
            break;
          }
        }
        // Each pattern is applied to every block line in turn, so a later pattern sees text
        // already changed by an earlier one.
        for (int uu = 0, uu_up = ((C_Fun)THIS.hard_link!.Obj).F_replace_from.Count; uu < uu_up; uu++) // All replacements
        {
          ss = ((C_Fun)THIS.hard_link!.Obj).F_replace_from.get_str(uu);
          if ((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
          ((C_Fun)THIS.hard_link!.Obj.write).F_count_repl = 0;
          // Covers orig_line up to end_line - 1; the stopping line itself is never rewritten.
          i.F_cur_value = orig_line;
          i.F_max_value = end_line - 1;
          i.F_max_value ++;
          for (; i.F_cur_value < i.F_max_value; i.F_cur_value ++)
          {
            if ((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
            s = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Source.get_str((int)i.F_cur_value);
            s = C_String_functions.M_Trim(C_String_functions.M_Replace_all(s, "\t", " "));
            // Zero-length patterns are never applied, and matching lines are written back in their
            // trimmed, tab-free form.
            if (ss.Length > 0 && s.IndexOf(ss) >= 0)
            {
              // F_count_repl is reset to 0 for this pattern and is touched only by
              // M_do_replaces_in_line before the checks below read it, so those checks read its
              // tally.
              s = ((C_Fun)THIS.hard_link!.Obj).Do.M_do_replaces_in_line(s, ss, ((C_Fun)THIS.hard_link!.Obj).F_replace_to.get_str(uu));
              ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Source.set_str((int)i.F_cur_value, s);
            }
          }
          // An explicit count above 0 must match exactly: with '* 2' and 3 matches, the error
          // names both 2 and 3. Errors are placed at X_from_line, the LIKE header, and show
          // 1-based line numbers; a count of 0 skips this check.
          if (((C_Fun)THIS.hard_link!.Obj).F_count_repl != ((C_Fun)THIS.hard_link!.Obj).F_count_replace.get_int(uu) && ((C_Fun)THIS.hard_link!.Obj).F_count_replace.get_int(uu) > 0) // User own count is incorrect
          {
            long STEP3 = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
            try  // modified with CS2J
            {
              ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = X_from_line;
              ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Err("Amount of replacements (" + ss + " ==> " + ((C_Fun)THIS.hard_link!.Obj).F_replace_to.get_str(uu) + ") was specified * " + AL4_system.Str( ((C_Fun)THIS.hard_link!.Obj).F_count_replace.get_int(uu)) + " but actually there were " + AL4_system.Str( ((C_Fun)THIS.hard_link!.Obj).F_count_repl) + " patterns found in lines (" + AL4_system.Str( orig_line + 1) + "-" + AL4_system.Str( end_line + 1) + ")");
              // Skips the zero-match check for this pattern once the mismatch is reported, and the
              // finally still restores F_Line.
              continue;
            }
            finally {((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = STEP3;} // THIS IS FROM TRY @finally
          }
          // Zero matches are an error for every pattern, including '*?' ones.
          if (((C_Fun)THIS.hard_link!.Obj).F_count_repl == 0)
          {
            long STEP4 = ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).F_Line;
            try  // modified with CS2J
            {
              ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = X_from_line;
              ((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj).Do.M_Err("There were no replacements (" + ss + " ==> " + ((C_Fun)THIS.hard_link!.Obj).F_replace_to.get_str(uu) + ") found  in lines (" + AL4_system.Str( orig_line + 1) + "-" + AL4_system.Str( end_line + 1) + ")");
            }
            finally {((C_Parser)((C_Fun)THIS.hard_link!.Obj).F_Parse.Obj.write).F_Line = STEP4;} // THIS IS FROM TRY @finally
          }
        }
        // EXCEPT
      }
      catch (System.OutOfMemoryException X)
      {
        AL4_system.Any_exception(X);
        if (AL4_system.Recursion_counter > 1) // inner most exception
        {
          throw ;
        }
      }
      finally
      {
        // The local skip list is emptied on every exit.
        IDs_to_skip.Clear();
      }
    }
    // <<
  }
}
