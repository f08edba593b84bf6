/*
 * Maintains the compiler's source search lists, resolves file and class names against them, trims
 * a configuration line list to one section, and normalises the optimisation flag string. All
 * shared state lives in the C_Compiler object reached through THIS.hard_link.Obj, read directly
 * and written through .write. Directories registered by M_add_source_path go into F_Source_paths
 * and F_Source_test_paths, and the lookup methods later search those lists in order.
 * M_Collect_all_classes seeds F_All_classes through M_Create_class and then walks the list by
 * index while it may still grow. Long loops decrement AL4_system.global_activity_counter and call
 * check_long_operation whenever it drops below zero.
 */
namespace AL4_project
{
  using AL4;

  public partial class Methods_C_Compiler : Methods_AL4_object
  {
    /// <summary>
    /// Registers X_Path and then recurses into each catalog entry that ends with the path
    /// separator, since those entries are the subdirectories. Entries whose lowercased name
    /// contains "compiled" are skipped, so a folder such as the "Compiled" destination set up in
    /// M_collect_source_paths is never scanned. Nesting depth is tracked in
    /// AL4_system.Recursion_counter.
    /// </summary>
    public virtual void M_add_path_with_subdirs(string X_path)
    {
      // The limit is checked before the counter is incremented and outside the try, so the finally
      // block never decrements a level that was not counted.
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
      {
        throw new TooDeepRecursionException();
      }
      AL4_system.Recursion_counter = AL4_system.Recursion_counter + 1;
      var V_all = new DynAStr();
      var V_s = "";
      try
      {
        THIS.Do.M_add_source_path(X_path);
        // Deleting the range 0..2147483647 empties the list before M_Catalog fills it.
        V_all.Delete_range(0, 2147483647L);
        C_File_path.M_Catalog(X_path, V_all);
        for (int V_count = V_all.Count, V_i = 0; V_i < V_count; V_i++)
        {
          V_s = V_all.get_str(V_i);
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
          {
            AL4_system.check_long_operation();
          }
          // An entry counts as a directory only if its last character equals M_Path_sep().
          if (C_String_functions.M_Path_sep().Equals(AL4_system.Single_symbol(V_s, V_s.Length - 1)))
          {
            // "compiled".Length is never zero, so only the case-insensitive IndexOf test decides.
            if ("compiled".Length <= 0 || C_String_functions.M_Lower(V_s).IndexOf("compiled") < 0)
            {
              THIS.Do.M_add_path_with_subdirs(X_path + V_s + C_String_functions.M_Path_sep());
            }
          }
        }
      }
      catch (TooDeepRecursionException VAR_TooDeepRecursionException)
      {
        // Each level reports the exception through Any_exception. It is rethrown while the counter
        // shows more than one active level, so only the outermost call returns quietly.
        AL4_system.Any_exception(VAR_TooDeepRecursionException);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
        return;
      }
      finally
      {
        // This runs on every exit, including a rethrow, which keeps Recursion_counter balanced.
        AL4_system.Recursion_counter = AL4_system.Recursion_counter - 1;
        V_all.Clear();
      }
    }
    /// <summary>
    /// Normalises X_Path before storing it. A leading '.' makes it absolute, a leading '%' is
    /// decoded by C_Compiler.M_Decode_env, and a missing directory is retried with a trailing
    /// slash. An empty path or a path that still does not exist is reported through M_Error and not
    /// stored.
    /// </summary>
    public virtual void M_add_source_path(string X_Path)
    {
      var V_Path = "";
      try
      {
        V_Path = X_Path;
        if ("".Equals(V_Path))
        {
          THIS.Do.M_Error("Source path is not specified for /src");
          return;
        }
        if (".".Equals(AL4_system.Single_symbol(V_Path, 0)))
        {
          V_Path = C_System_functions.M_Absolute_path(V_Path);
        }
        if ("%".Equals(AL4_system.Single_symbol(V_Path, 0)))
        {
          V_Path = C_Compiler.M_Decode_env(V_Path);
        }
        if (!C_File_path.M_Directory_exists(V_Path))
        {
          V_Path = C_String_functions.M_Trailing_slash(V_Path);
        }
        if (!C_File_path.M_Directory_exists(V_Path))
        {
          THIS.Do.M_Error(AL4_system.Localize_str[31 + C_Compiler.First_localize_item_C_Compiler] + ": " + V_Path);
          return;
        }
        // In test mode the path goes only into F_Source_test_paths. Otherwise it goes into
        // F_Source_paths in absolute form. Both branches skip a path already listed, checked by
        // IndexOf on V_Path.
        if (!"".Equals(V_Path) && ((C_Compiler)THIS.hard_link.Obj).F_for_test && ((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.IndexOf(V_Path) < 0)
        {
          ((C_Compiler)THIS.hard_link.Obj.write).F_Source_test_paths.Add(V_Path);
        }
        else if (!"".Equals(V_Path) && ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.IndexOf(V_Path) < 0)
        {
          if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2)
          {
            AL4_system.Write("adding path: " + V_Path + '\r' + '\n');
          }
          ((C_Compiler)THIS.hard_link.Obj.write).F_Source_paths.Add(C_System_functions.M_Absolute_path(V_Path));
        }
        // Whenever the test list is shorter than the main list, the absolute path is appended to
        // it. In normal mode this makes each new source path a test path as well.
        if (((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.Count < ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count)
        {
          ((C_Compiler)THIS.hard_link.Obj.write).F_Source_test_paths.Add(C_System_functions.M_Absolute_path(V_Path));
        }
      }
      catch (System.OutOfMemoryException VAR_OutOfMemoryException)
      {
        // Out-of-memory is reported and rethrown only when Recursion_counter shows a nested call.
        AL4_system.Any_exception(VAR_OutOfMemoryException);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
      }
    }
    /// <summary>
    /// Appends a space and X_C to entry X_I of F_All_desc, so "A" becomes "A B" for X_C = "B". The
    /// index is truncated to int and must already exist.
    /// </summary>
    public virtual void M_Add_to_descendents(long X_I, string X_C)
    {
      ((C_Compiler)THIS.hard_link.Obj.write).F_All_desc.set_str((int)X_I, ((C_Compiler)THIS.hard_link.Obj).F_All_desc.get_str((int)X_I) + " " + X_C);
    }
    /// <summary>
    /// Stores X_V at index X_I of F_N_desc. Both values are truncated to int.
    /// </summary>
    public virtual void M_Set_N_desc(long X_I, long X_V)
    {
      ((C_Compiler)THIS.hard_link.Obj.write).F_N_desc.set_int((int)X_I, (int)X_V);
    }
    /// <summary>
    /// Edits X_Lines in place. It removes the first "[common]" block, keeps only the body of
    /// section F_section, or the lines before the first header when F_section is empty, and puts
    /// the common lines on top. Example: with F_section "x", the lines [common], a, [x], b, [y], c
    /// end up as a, b.
    /// </summary>
    public virtual void M_only_one_section(ArrayStr X_Lines)
    {
      long V_i = 0;
      long V_j = 0;
      long V_s = 0;
      var V_section_lines = new DynAStr();
      long V_idx = 0;
      var V_s_line = "";
      var V_found_sect = false;
      try
      {
        long V_lines_count = X_Lines.Count;
        for (V_i = 0; V_i < V_lines_count; V_i++)
        {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
          {
            AL4_system.check_long_operation();
          }
          // Only the first [common] header is used, because of the break further down. Its match
          // ignores case and surrounding spaces.
          if ("[common]".Equals(C_String_functions.M_Lower(C_String_functions.M_Trim(X_Lines.get_str((int)V_i)))))
          {
            long V_inner_count = X_Lines.Count;
            // With no later header, the body runs to the last line.
            V_s = V_inner_count - 1;
            for (V_j = V_i + 1; V_j < V_inner_count; V_j++)
            {
              if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
              {
                AL4_system.check_long_operation();
              }
              if (C_String_functions.M_Starting(C_String_functions.M_Trim(X_Lines.get_str((int)V_j)), "["))
              {
                // V_s marks the last line of the [common] body; with no later header it is the
                // last line.
                V_s = V_j - 1;
                break;
              }
              V_section_lines.Add(X_Lines.get_str((int)V_j));
            }
            // Deletes from the body's last line down to the [common] header itself. Going
            // backwards keeps the remaining indices valid.
            for (V_j = V_s; V_j > V_i - 1; V_j--)
            {
              if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
              {
                AL4_system.check_long_operation();
              }
              X_Lines.Delete((int)V_j);
            }
            break;
          }
        }
        // An empty section name keeps everything before the first header, so nothing is cut in
        // front.
        if ("".Equals(((C_Compiler)THIS.hard_link.Obj).F_section))
        {
          V_idx = 0;
        }
        else
        {
          // If the section is never found, V_idx stays at Count and every line is deleted.
          V_idx = X_Lines.Count;
          for (int V_count = X_Lines.Count, V_k = 0; V_k < V_count; V_k++)
          {
            V_s_line = X_Lines.get_str(V_k);
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
            {
              AL4_system.check_long_operation();
            }
            // A header must have '[' in its first column. The comparison with "[" + F_section +
            // "]" is case-sensitive, unlike the [common] test.
            if ("[".Equals(AL4_system.Single_symbol(V_s_line, 0)) && ("[" + ((C_Compiler)THIS.hard_link.Obj).F_section + "]").Equals(C_String_functions.M_Trim(V_s_line)))
            {
              V_idx = V_k + 1;
              V_found_sect = true;
              break;
            }
          }
        }
        // Removes the section header and everything above it, working from the end back to index
        // 0.
        for (V_i = V_idx - 1; V_i > -1; V_i--)
        {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
          {
            AL4_system.check_long_operation();
          }
          X_Lines.Delete((int)V_i);
        }
        // The next line starting with '[' ends the chosen section, and it and everything after it
        // are deleted.
        for (int V_count = X_Lines.Count, V_k = 0; V_k < V_count; V_k++)
        {
          V_s_line = X_Lines.get_str(V_k);
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
          {
            AL4_system.check_long_operation();
          }
          if ("[".Equals(AL4_system.Single_symbol(V_s_line, 0)))
          {
            for (V_i = X_Lines.Count - 1; V_i > V_k - 1; V_i--)
            {
              if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
              {
                AL4_system.check_long_operation();
              }
              X_Lines.Delete((int)V_i);
            }
            break;
          }
        }
        // The warning needs all three conditions, so a section that exists but has an empty body
        // is not reported.
        if (!"".Equals(((C_Compiler)THIS.hard_link.Obj).F_section) && X_Lines.Count == 0 && !V_found_sect)
        {
          THIS.Do.M_Console_colors(12, 14);
          AL4_system.Write("Section [" + ((C_Compiler)THIS.hard_link.Obj).F_section + "] was not found");
          THIS.Do.M_Console_colors(7, 0);
          AL4_system.Write("" + '\r' + '\n');
        }
        // Inserting each line at index V_k keeps the common lines in their original order at the
        // top.
        for (int V_count = V_section_lines.Count, V_k = 0; V_k < V_count; V_k++)
        {
          V_s_line = V_section_lines.get_str(V_k);
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
          {
            AL4_system.check_long_operation();
          }
          X_Lines.Insert(V_k, V_s_line);
        }
      }
      catch (System.OutOfMemoryException VAR_OutOfMemoryException)
      {
        AL4_system.Any_exception(VAR_OutOfMemoryException);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
        return;
      }
      finally
      {
        V_section_lines.Clear();
      }
    }
    /// <summary>
    /// Expands the shorthand values of F_Optimizations and then passes the result through
    /// C_Generator.M_Allow_optimizations. "+" becomes every letter except L, which is replaced by
    /// '_'. "-" becomes a single space, and "L" alone becomes the full set with
    /// F_Local_optimizations set.
    /// </summary>
    public virtual void M_check_optimizations_flags()
    {
      if ("+".Equals(((C_Compiler)THIS.hard_link.Obj).F_Optimizations))
      {
        ((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations = "ABCDEFGHIJK_MNOPQRSTUVWXYZ";
      }
      var STATE_SWITCH_OPTION = -1;
      var V_1 = C_String_functions.M_Upper(((C_Compiler)THIS.hard_link.Obj).F_Optimizations);
      // Appending '\0' lets an empty string fall through the switch, because it matches no case.
      switch ((V_1 + '\0')[0])
      {
        case '-':
          if (V_1.Equals("-"))
          {
            STATE_SWITCH_OPTION = 0;
          }
          break;
        case 'L':
          if (V_1.Equals("L"))
          {
            STATE_SWITCH_OPTION = 1;
          }
          break;
      }
      switch (STATE_SWITCH_OPTION)
      {
        case 0:
        {
          ((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations = " ";
          break;
        }
        case 1:
        {
          ((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations = "ABCDEFGHIJK_MNOPQRSTUVWXYZ";
          ((C_Compiler)THIS.hard_link.Obj.write).F_Local_optimizations = true;
          break;
        }
      }
      // Any L left in the flags, in either case, turns on local optimisations. "L".Length is never
      // zero.
      if ("L".Length > 0 && C_String_functions.M_Upper(((C_Compiler)THIS.hard_link.Obj).F_Optimizations).IndexOf("L") >= 0)
      {
        ((C_Compiler)THIS.hard_link.Obj.write).F_Local_optimizations = true;
      }
      ((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations = C_Generator.M_Allow_optimizations(THIS.hard_link, ((C_Compiler)THIS.hard_link.Obj).F_Optimizations);
    }
    /// <summary>
    /// Expects X_Path to start with '%'. The variable name is the text up to the next '%', and the
    /// result is the variable's value followed by the text after that '%'. If the value is not an
    /// existing directory, an error is reported, but the joined string is still returned.
    /// </summary>
    public virtual string M_replace_environment_var(string X_Path)
    {
      string Result = null;
      var V_rest = "";
      long V_env_len = 0;
      var V_var_name = "";
      var V_var_val = "";
      V_rest = AL4_system.Substring(X_Path, 1, X_Path.Length - 1);
      V_env_len = V_rest.IndexOf("%");
      V_var_name = AL4_system.Substring(V_rest, 0, (int)(V_env_len - 1));
      V_var_val = C_System_functions.M_Get_environment_var(V_var_name);
      if (!C_File_path.M_Directory_exists(V_var_val))
      {
        THIS.Do.M_Error(AL4_system.Localize_str[32 + C_Compiler.First_localize_item_C_Compiler] + " " + V_var_val + " (" + AL4_system.Localize_str[33 + C_Compiler.First_localize_item_C_Compiler] + " %" + V_var_name + "%) " + AL4_system.Localize_str[34 + C_Compiler.First_localize_item_C_Compiler]);
      }
      Result = V_var_val + AL4_system.Substring(V_rest, (int)(1 + V_env_len), V_rest.Length - 1);
      return Result;
    }
    /// <summary>
    /// Returns the first existing file formed by joining a source path and X_F, checked in list
    /// order. If none exists, it reports an error and returns the last candidate tried, or "" when
    /// the list is empty.
    /// </summary>
    public virtual string M_find_in_source(string X_F)
    {
      string Result = "";
      var V_s = "";
      for (int V_count = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count, V_i = 0; V_i < V_count; V_i++)
      {
        V_s = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.get_str(V_i);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
        {
          AL4_system.check_long_operation();
        }
        Result = C_String_functions.M_Trailing_slash(V_s) + X_F;
        if (C_File_path.M_Exists(Result))
        {
          return Result;
        }
      }
      THIS.Do.M_Error(AL4_system.Localize_str[35 + C_Compiler.First_localize_item_C_Compiler] + ": " + X_F);
      return Result;
    }
    /// <summary>
    /// Works like M_find_in_source but searches F_Source_test_paths and uses a different error
    /// message.
    /// </summary>
    public virtual string M_find_in_test_source(string X_F)
    {
      string Result = "";
      var V_s = "";
      for (int V_count = ((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.Count, V_i = 0; V_i < V_count; V_i++)
      {
        V_s = ((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.get_str(V_i);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
        {
          AL4_system.check_long_operation();
        }
        Result = C_String_functions.M_Trailing_slash(V_s) + X_F;
        if (C_File_path.M_Exists(Result))
        {
          return Result;
        }
      }
      THIS.Do.M_Error(AL4_system.Localize_str[36 + C_Compiler.First_localize_item_C_Compiler] + ": " + X_F + " " + AL4_system.Localize_str[37 + C_Compiler.First_localize_item_C_Compiler]);
      return Result;
    }
    /// <summary>
    /// Returns only the file name with its chosen extension, not the directory. A ".*" suffix is
    /// stripped first, so "util.*" is tried as "util" + F_Ext, then F_Ext2, then F_Ext3 in each
    /// directory. Directory order outranks extension order. On failure it returns "" after M_Error.
    /// </summary>
    public virtual string M_Find_source_to_copy(string X_S, ArrayStr X_Where_search)
    {
      string Result = "";
      var V_S1 = "";
      var V_where = "";
      V_S1 = X_S;
      if (C_String_functions.M_Ending(X_S, ".*"))
      {
        V_S1 = C_File_path.M_Change_ext(X_S, "");
      }
      for (int V_count = X_Where_search.Count, V_i = 0; V_i < V_count; V_i++)
      {
        V_where = X_Where_search.get_str(V_i);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
        {
          AL4_system.check_long_operation();
        }
        V_where = C_String_functions.M_Trailing_slash(V_where);
        if (C_File_path.M_Exists(V_where + V_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext))
        {
          Result = V_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext;
          return Result;
        }
        else if (C_File_path.M_Exists(V_where + V_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext2))
        {
          Result = V_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext2;
          return Result;
        }
        else if (C_File_path.M_Exists(V_where + V_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext3))
        {
          Result = V_S1 + ((C_Compiler)THIS.hard_link.Obj).F_Ext3;
          return Result;
        }
      }
      THIS.Do.M_Error(AL4_system.Localize_str[38 + C_Compiler.First_localize_item_C_Compiler] + ": " + X_S);
      return Result;
    }
    /// <summary>
    /// Sets defaults from the main file's path. This happens only while no source path exists yet,
    /// and only if X_Path contains a '\\' or '/'.
    /// </summary>
    public virtual void M_collect_source_paths(string X_Path)
    {
      try
      {
        if (((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count == 0)
        {
          if ("\\".Length > 0 && X_Path.IndexOf("\\") >= 0 || "/".Length > 0 && X_Path.IndexOf("/") >= 0)
          {
            ((C_Compiler)THIS.hard_link.Obj.write).F_Source_paths.Add(C_System_functions.M_Absolute_path(C_File_path.M_Extract_path(X_Path)));
            if (((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.Count < ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count)
            {
              ((C_Compiler)THIS.hard_link.Obj.write).F_Source_test_paths.Add(C_System_functions.M_Absolute_path(C_File_path.M_Extract_path(X_Path)));
            }
          }
        }
        // Only the exact, case-sensitive value "Compiled" is rewritten, becoming a "Compiled"
        // folder next to X_Path.
        if ("Compiled".Equals(((C_Compiler)THIS.hard_link.Obj).F_Destination))
        {
          ((C_Compiler)THIS.hard_link.Obj.write).F_Destination = C_String_functions.M_Trailing_slash(C_File_path.M_Extract_path(X_Path)) + "Compiled";
        }
      }
      catch (System.OutOfMemoryException VAR_OutOfMemoryException)
      {
        AL4_system.Any_exception(VAR_OutOfMemoryException);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
      }
    }
    /// <summary>
    /// Needs at least one entry in F_Source_files. The Count of F_All_classes is reread on each
    /// pass, so classes appended while one is being handled are processed too. The loop ends when
    /// the index reaches Count.
    /// </summary>
    public virtual void M_Collect_all_classes()
    {
      long V_i = 0;
      long V_CNT = 0;
      THIS.Do.M_Create_class(((C_Compiler)THIS.hard_link.Obj).F_Source_files.get_str(0));
      V_i = 0;
      for (V_CNT = 0; V_CNT < 2147483647L; V_CNT++)
      {
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
        {
          AL4_system.check_long_operation();
        }
        if (V_i >= ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count)
        {
          return;
        }
        Ref_obj V_save_class = C_Type.NoneObj_C_Type.hard_link;
        // The previous current class is saved so that header and import handling can run with
        // F_Current_class set to the class being processed.
        AL4_object.Object_assign_hard(ref V_save_class, ((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
        try
        {
          AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj((int)V_i).Obj);
          ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).Do.M_Handle_header();
          ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).Do.M_Handle_import();
        }
        finally
        {
          // Restores the saved class even if M_Handle_header or M_Handle_import throws.
          AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, V_save_class.Obj);
        }
        V_i = V_i + 1;
      }
    }
    /// <summary>
    /// Finds or creates the class object for X_Path. A plain name without separators is first
    /// matched against existing classes' F_Names. Otherwise, or when no name matches, the file is
    /// resolved through M_find_class_path, and an existing class with the same path is reused. Only
    /// then is a new C_Type registered and passed to M_class_just_created.
    /// </summary>
    public virtual Ref_obj M_Create_class(string X_Path)
    {
      Ref_obj Result = C_Type.NoneObj_C_Type.hard_link;
      Ref_obj V_temp_obj = C_Type.NoneObj_C_Type.hard_link;
      var S = "";
      var V_UP = "";
      Ref_obj T = C_Type.NoneObj_C_Type.hard_link;
      try
      {
        if ("\\".Length <= 0 || X_Path.IndexOf("\\") < 0)
        {
          if ("/".Length <= 0 || X_Path.IndexOf("/") < 0)
          {
            for (int V_count = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, V_i = 0; V_i < V_count; V_i++)
            {
              AL4_object.Object_assign_hard(ref V_temp_obj, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(V_i).Obj);
              if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
              {
                AL4_system.check_long_operation();
              }
              // The braces make this a whole-name match, so "{Foo}" does not match inside
              // "{FooBar}".
              if (((C_Type)V_temp_obj.Obj).F_Names.IndexOf("{" + X_Path + "}") >= 0)
              {
                AL4_object.Object_assign_hard(ref Result, V_temp_obj.Obj);
                return Result;
              }
            }
          }
        }
        S = THIS.Do.M_find_class_path(X_Path, true);
        // A result counts only if the file exists and contains a separator. Otherwise the second
        // M_find_class_path mode, with false, is tried.
        if (!C_File_path.M_Exists(S) || ("\\".Length <= 0 || S.IndexOf("\\") < 0) && ("/".Length <= 0 || S.IndexOf("/") < 0))
        {
          S = THIS.Do.M_find_class_path(X_Path, false);
        }
        if (!C_File_path.M_Exists(S) || ("\\".Length <= 0 || S.IndexOf("\\") < 0) && ("/".Length <= 0 || S.IndexOf("/") < 0))
        {
          THIS.Do.M_Error(AL4_system.Localize_str[39 + C_Compiler.First_localize_item_C_Compiler] + ": " + X_Path);
          return Result;
        }
        V_UP = C_String_functions.M_Lower(S);
        for (int V_count = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, V_i = 0; V_i < V_count; V_i++)
        {
          AL4_object.Object_assign_hard(ref V_temp_obj, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(V_i).Obj);
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
          {
            AL4_system.check_long_operation();
          }
          // Paths are compared in lower case, so the same file reached with different letter case
          // reuses one class.
          if (C_String_functions.M_Lower(((C_Type)V_temp_obj.Obj).F_Path).Equals(V_UP))
          {
            AL4_object.Object_assign_hard(ref Result, V_temp_obj.Obj);
            return Result;
          }
        }
        if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2)
        {
          AL4_system.Write("Create new class " + X_Path + ".............." + '\r' + '\n');
        }
        AL4_object.Object_assign_hard(ref T, C_Type.New().Obj);
        ((C_Type)T.Obj.write).F_Path = S;
        ((C_Type)T.Obj.write).F_Kind = 5;
        ((C_Type)T.Obj.write).F_Original_type_index = -1;
        ((C_Type)T.Obj).Do.CONSTRUCT();
        ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Add(T);
        AL4_object.Object_assign_hard(ref Result, T.Obj);
        THIS.Do.M_class_just_created(Result);
        return Result;
      }
      catch (System.OutOfMemoryException VAR_OutOfMemoryException)
      {
        AL4_system.Any_exception(VAR_OutOfMemoryException);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
        // On out-of-memory the caller gets NoneObj_C_Type.hard_link rather than a class.
        return C_Type.NoneObj_C_Type.hard_link;
      }
      finally
      {
        // Releases the hard references held by V_temp_obj and T on every exit path.
        V_temp_obj.Ref_dec_hard();
        T.Ref_dec_hard();
      }
    }
  }
}
