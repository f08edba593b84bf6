using AL4;
using System;
using System.Linq;

namespace AL4_project
{
  public partial class Methods_C_Generator:Methods_AL4_object
  {
    
    // returns true, if the task was successfully generated
    public virtual bool M_do_generate ()
    {
      bool Result = false;
      Ref_obj C = C_Type.NoneObj_C_Type.hard_link;
      Ref_obj V = C_Var.NoneObj_C_Var.hard_link;
      Ref_obj T = C_Type.NoneObj_C_Type.hard_link;
      long I = 0;
      string S = "";
      string P = "";
      string T1 = "";
      long Ic = 0;
      bool Touched = false;
      Ref_obj a = C_Text_file.NoneObj_C_Text_file.hard_link;
      // shared text lines --> data file correctly splitted!
      DynAStr D = new DynAStr ();
      DynAStr Sh_d = new DynAStr ();
      string Cls = "";
      string Ext = "";
      string Un = "";
      string Old_unit = "";
      try
        {
        // --- preconfigure basic builtin classes in order to generate e.g. from 'INT' the target 'Integer' and from 'BOOL' the targeet 'Boolean' (special pascal convention)
        ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TYPE_INT.Obj.write).F_Final_name = "Integer";
        ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TYPE_BOOL.Obj.write).F_Final_name = "Boolean";
        // preconfigure basic builtin vars
((C_Var)((C_Compiler)        ((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_THIS_var.Obj).Do.M_Set_final_name ("THIS");
        // --- eventually create output dir
        if (!C_File_path.M_Directory_exists (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination))
          {
            C_File_path.M_Create_dir (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination);
          }
        // --- undigit class and attribute names (keep free atomic attribute names for pascal classes) --> we need this for the created Localize database or can be used in notification messages
        int stop__0 = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count;
        for (int C_i = 0; C_i < stop__0; C_i++)
          {
            AL4_object.Object_assign_hard (ref C, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj (C_i).Obj);
            // just to provide interruption possibility
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
              {
                AL4_system.check_long_operation ();
              }
            // --- eventually adapt attribute DATA
            int stop__1 = ((C_Type)C.Obj).F_Field.Count;
            for (int V_i = 0; V_i < stop__1; V_i++)
              {
                AL4_object.Object_assign_hard (ref V, ((C_Type)C.Obj).F_Field.get_obj (V_i).Obj);
                // just to provide interruption possibility
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                  {
                    AL4_system.check_long_operation ();
                  }
                // have to check name precisely; there might be fString... or fDATA_POSTFIX...
                if ("DATA".Equals (((C_Var)V.Obj).F_Names.get_str (0)))
                  {
                    ((C_Var)V.Obj).Do.M_Set_final_name ("DATA_" + ((C_Type)C.Obj).F_Final_name);
                    break;
                  }
              }
            // --- eventually adapt Structures_  --> make attribute names unique for all classes
            int stop__2 = ((C_Type)C.Obj).F_Structures_.Count;
            for (int T_i = 0; T_i < stop__2; T_i++)
              {
                AL4_object.Object_assign_hard (ref T, ((C_Type)C.Obj).F_Structures_.get_obj (T_i).Obj);
                // just to provide interruption possibility
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                  {
                    AL4_system.check_long_operation ();
                  }
                // Appends the class name only once. A name that already holds "__" is left alone,
                // so a second pass does not grow it again.
                if ("__".Length <= 0 || ((C_Type)T.Obj).F_Final_name.IndexOf ("__") < 0)
                  {
                    ((C_Type)T.Obj.write).F_Final_name = ((C_Type)T.Obj).F_Final_name + "__" + ((C_Type)C.Obj).F_Final_name;
                  }
              }
          }
        // --- generate code
        ((C_Generator)THIS.hard_link.Obj.write).F_FINAL_CODE = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final;
        // see $KOL here the original value; maybe there was given an extra path
        ((C_Generator)THIS.hard_link.Obj.write).F_kol = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf ("$KOL");
        // eventually remember selected functions to observe
        if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf ("$PROFILER") >= 0)
          {
            // Unwanted combination --> Don't remember, just report
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final)
              {
                ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Warning (AL4_system.Localize_str[54 + C_Generator.First_localize_item_C_Generator]);
                // "$$PROFILER is just available for debugging version")
              }
            // remember selected function
            else
              {
                // F_Defined_name and F_Defined_value are parallel lists, so the index of
                // "$PROFILER" selects its value.
                I = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf ("$PROFILER");
                ((C_Generator)THIS.hard_link.Obj.write).F_use_profiler = C_String_functions.M_Upper (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str ((int)I));
                if ("".Equals (((C_Generator)THIS.hard_link.Obj).F_use_profiler))
                  {
                    ((C_Generator)THIS.hard_link.Obj.write).F_use_profiler = "FUNCTIONS";
                    // none selected --> all available
                  }
                // Only the first symbol of the selector is checked against F, C, B, L and A. An
                // empty value was already replaced by "FUNCTIONS" above.
                if (AL4_system.Single_symbol (((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0).Length <= 0 || "FCBLA".IndexOf (AL4_system.Single_symbol (((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0)) < 0)
                  {
                    ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Warning (AL4_system.Localize_str[55 + C_Generator.First_localize_item_C_Generator] + " " + ((C_Generator)THIS.hard_link.Obj).F_use_profiler + ", " + AL4_system.Localize_str[56 + C_Generator.First_localize_item_C_Generator]);
                  }
                // "$PROFILER ","Wrong selector: "," should be one of (F, C, B, A ,L)"
              }
          }
        // Cleared once before all units, so array types found in any unit, copied file or
        // All_classes.pas add up for the whole project.
        ((C_Generator)THIS.hard_link.Obj).F_defined_arrays.Clear ();
        // --- write normal classes
        ((C_Generator)THIS.hard_link.Obj).F_suffix.Clear ();
        int stop__3 = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count;
        for (int C_i = 0; C_i < stop__3; C_i++)
          {
            AL4_object.Object_assign_hard (ref C, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj (C_i).Obj);
            // just to provide interruption possibility
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
              {
                AL4_system.check_long_operation ();
              }
            // One suffix entry is added per class, even for skipped ones, so F_suffix stays
            // index-aligned with F_All_classes.
            ((C_Generator)THIS.hard_link.Obj.write).F_suffix.Add ("");
            // no suffix
            // was not executed?
            if (!((C_Type)C.Obj).F_Compiled)
              {
                THIS.Do.M_restore_ex_info (C);
                continue;
              }
            // write unit-file
            Un = "unit" + ((C_Type)C.Obj).F_Final_name + ".pas";
            Ext = ".pas";
            // ---- Eventually shorten comments at the end
            ((C_Generator)THIS.hard_link.Obj).F_td.Clear ();
            ((C_Generator)THIS.hard_link.Obj).F_fd.Clear ();
            ((C_Generator)THIS.hard_link.Obj).F_im.Clear ();
            Ic = 0;
            // detector for {...*)-pairs
            Touched = false;
            int stop__4 = ((C_Type)C.Obj).F_Ending_lines.Count;
            for (int Il = 0; Il < stop__4; Il++)
              {
                T1 = ((C_Type)C.Obj).F_Ending_lines.get_str (Il);
                // just to provide interruption possibility
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                  {
                    AL4_system.check_long_operation ();
                  }
                // Scans the ending lines until the first non-blank line that is not just "*)".
                // Blank lines are skipped and do not count as content.
                if ("*)".Equals (C_String_functions.M_Trim (T1)))
                  {
                    Ic = Ic + 1;
                  }
                else if (!"".Equals (C_String_functions.M_Trim (T1)))
                  {
                    Touched = true;
                    // done something usefull inside comment
                    break;
                  }
              }
            // By more than one "*)" we can't delete the whole comment
            if (Ic > 1)
              {
                Touched = true;
              }
            // --- eventually clear the original comment-lines if they are unused
            if (!Touched)
              {
                ((C_Type)C.Obj).F_Ending_lines.Clear ();
              }
            // create output
            AL4_object.Object_assign_hard (ref a, C_Text_file.NoneObj_C_Text_file.hard_link.Obj);
            D.Delete_range (0, 2147483647);
            D.Clear ();
            // A failing class generation aborts the whole run with false. Units already written
            // stay on disk.
            if (!THIS.Do.M_generate_class (C))
              {
                Result = false;
                return Result;
              }
            // F_unit_handling is only switched for verbose reports while arrays are collected. The
            // finally block restores it even if collection throws.
            Old_unit = ((C_Generator)THIS.hard_link.Obj).F_unit_handling;
            try
              {
              ((C_Generator)THIS.hard_link.Obj.write).F_unit_handling = ((C_Type)C.Obj).F_Final_name + " <-- " + ((C_Type)C.Obj).F_Names.get_str (0);
              THIS.Do.M_collect_defined_arrays (C);
              // --- concatenate all "///information output"
              Sh_d.Delete_range (0, 2147483647);
              Sh_d.Clear ();
              int stop__6 = ((C_Type)C.Obj).F_Ex_info.Count;
              for (int Ei = 0; Ei < stop__6; Ei++)
                {
                  S = ((C_Type)C.Obj).F_Ex_info.get_str (Ei);
                  // just to provide interruption possibility
                  if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                      AL4_system.check_long_operation ();
                    }
                  // only unique ones
                  if (Sh_d.IndexOf ("//" + S) < 0)
                    {
                      Sh_d.Add ("//" + S);
                    }
                }
              }
            finally
            {
              // go back to original "///"-output
              ((C_Generator)THIS.hard_link.Obj.write).F_unit_handling = Old_unit;
            }
            // --- concat all parts "/comment/code/declaration"
            THIS.Do.M_unite_parts (D);
            // --- insert ex-information at the beginning
            int stop__7 = Sh_d.Count - 1;
            int stop__8 = 0;
            stop__8--;
            // Walks Sh_d backwards while inserting each line at index 0, so the collected info
            // lines end up at the top of D in their original order.
            for (int Ei = stop__7; Ei > stop__8; Ei--)
              {
                S = Sh_d.get_str (Ei);
                // just to provide interruption possibility
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                  {
                    AL4_system.check_long_operation ();
                  }
                D.Insert (0, S);
              }
            // --- split long lines in D
            THIS.Do.M_split_long_lines (D);
            // create output path
            P = C_File_path.M_Extract_file_name (Un);
            P = C_File_path.M_Change_ext (P, Ext);
            AL4_object.Object_assign_hard (ref a, C_Text_file.New ().Obj);
            ((C_Text_file)a.Obj.write).F_Path = C_String_functions.M_Trailing_slash (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + P;
            // A unit is written only if it does not exist yet or its text differs, so untouched
            // files keep their timestamps.
            if (!(C_File_path.M_Exists (((C_Text_file)a.Obj).F_Path)) || THIS.Do.M_file_changed (a, D))
              {
                THIS.Do.M_save_text_to_file (D, ((C_Text_file)a.Obj).F_Path);
              }
            // eventually create localization file
            if (((C_Type)C.Obj).F_Localize_n.Count > 0)
              {
                D.Clear ();
                int stop__9 = ((C_Type)C.Obj).F_Localize_n.Count;
                for (int Li = 0; Li < stop__9; Li++)
                  {
                    Cls = ((C_Type)C.Obj).F_Localize_n.get_str (Li);
                    // just to provide interruption possibility
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                      {
                        AL4_system.check_long_operation ();
                      }
                    // F_Localize_s is indexed in step with F_Localize_n, so both lists must have
                    // the same length and order.
                    D.Add (Cls + "=" + ((C_Var)((C_Expr)((C_Type)C.Obj).F_Localize_s.get_obj (Li).Obj).F_Var_arg.Obj).F_Str_c);
                  }
                // The localization file lives beside the unit, e.g. "unitFoo.pas" gets
                // "unitFoo.pas.localize", one "name=string" line per entry.
                ((C_Text_file)a.Obj.write).F_Path = ((C_Text_file)a.Obj).F_Path + ".localize";
                ((C_Text_file)a.Obj).Do.M_Save (D);
              }
          }
        // --- copy files
        int stop__10 = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Copy_files.Count;
        for (int Fi = 0; Fi < stop__10; Fi++)
          {
            P = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Copy_files.get_str (Fi);
            // just to provide interruption possibility
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
              {
                AL4_system.check_long_operation ();
              }
            // KeepDir=<bin>?
            if (C_String_functions.M_Starting (P, "<bin>"))
              {
                Cls = C_File_path.M_Extract_file_name (AL4_system.Substring (P, "<bin>".Length, P.Length - 1));
              }
            else
              {
                Cls = C_File_path.M_Extract_file_name (P);
              }
            THIS.Do.M_copy_file_removing_comments (P, C_String_functions.M_Trailing_slash (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + Cls);
            // --- eventually collect references/dependences for $FPC-switch
            Old_unit = ((C_Generator)THIS.hard_link.Obj).F_unit_handling;
            try
              {
              ((C_Generator)THIS.hard_link.Obj.write).F_unit_handling = "///copy: " + P;
              // The none class means usages in copied files are only added to the global list, not
              // to any class's ex-info.
              THIS.Do.M_collect_defined_arrays (C_Type.NoneObj_C_Type.hard_link);
              }
            finally
            {
              // go back to original "///"-output
              ((C_Generator)THIS.hard_link.Obj.write).F_unit_handling = Old_unit;
            }
          }
        // --- create All_classes.pas
        // clear dynamic functions
        ((C_Generator)THIS.hard_link.Obj).F_td.Clear ();
        ((C_Generator)THIS.hard_link.Obj).F_fd.Clear ();
        ((C_Generator)THIS.hard_link.Obj).F_im.Clear ();
        // prepare output file
        AL4_object.Object_assign_hard (ref a, C_Text_file.New ().Obj);
        ((C_Text_file)a.Obj.write).F_Path = C_String_functions.M_Trailing_slash (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + "All_classes.pas";
        THIS.Do.M_generate_all_classes ();
        // remove empty lines from import text block
        int stop__11 = ((C_Generator)THIS.hard_link.Obj).F_im.Count - 1;
        int stop__12 = 0;
        stop__12--;
        // Runs backwards so deleting a blank line does not shift lines still to be checked.
        for (int T_i_ = stop__11; T_i_ > stop__12; T_i_--)
          {
            T1 = ((C_Generator)THIS.hard_link.Obj).F_im.get_str (T_i_);
            // just to provide interruption possibility
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
              {
                AL4_system.check_long_operation ();
              }
            if ("".Equals (T1) || "".Equals (C_String_functions.M_Trim (T1)))
              {
                ((C_Generator)THIS.hard_link.Obj).F_im.Delete (T_i_);
              }
          }
        // create all parts of text
        THIS.Do.M_unite_parts (D);
        // collects array references from output source-code
        Old_unit = ((C_Generator)THIS.hard_link.Obj).F_unit_handling;
        try
          {
          ((C_Generator)THIS.hard_link.Obj.write).F_unit_handling = "All_classes.pas";
          THIS.Do.M_collect_defined_arrays (C_Type.NoneObj_C_Type.hard_link);
          }
        finally
        {
          // go back to original "///"-output
          ((C_Generator)THIS.hard_link.Obj.write).F_unit_handling = Old_unit;
        }
        // here: all_classes.pas
        if (THIS.Do.M_file_changed (a, D))
          {
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose)
              {
                AL4_system.Write (AL4_system.Localize_str[57 + C_Generator.First_localize_item_C_Generator] + ": " + ((C_Text_file)a.Obj).F_Path + " ... ");
              }
            THIS.Do.M_save_text_to_file (D, ((C_Text_file)a.Obj).F_Path);
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose)
              {
                AL4_system.Write ("saved" + (char)(13) + (char)(10));
              }
          }
        D.Clear ();
        // release previous text-block
        // --- copy AL4.pas
        THIS.Do.M_copy_AL4_pas ();
        if (THIS.Do.M_Ide_debug ())
          {
            ((C_Generator)THIS.hard_link.Obj).F_im.Clear ();
            // With IDE debugging, Breakpoints.txt is rewritten with the single line "*".
            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add ("*");
            THIS.Do.M_save_text_to_file (((C_Generator)THIS.hard_link.Obj).F_im, C_String_functions.M_Trailing_slash (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + "Breakpoints.txt");
          }
        // create project-file
        ((C_Generator)THIS.hard_link.Obj).F_td.Clear ();
        ((C_Generator)THIS.hard_link.Obj).F_fd.Clear ();
        ((C_Generator)THIS.hard_link.Obj).F_im.Clear ();
        THIS.Do.M_generate_project ();
        Result = true;
        return Result;
        }
      catch (System.OutOfMemoryException Ex)
        {
        AL4_system.Any_exception (Ex);
        // Out-of-memory is reported. It is re-thrown only when nested, otherwise the run ends with
        // false.
        if (AL4_system.Recursion_counter > 1)
          {
            throw;
          }
        return false;
        }
      finally
      {
        C.Ref_dec_hard ();
        V.Ref_dec_hard ();
        T.Ref_dec_hard ();
        a.Ref_dec_hard ();
        D.Clear();
        Sh_d.Clear();
      }
    }
    
    public virtual void M_restore_ex_info (Ref_obj X_C)
    {
      DynAStr sh = new DynAStr();
      Ref_obj t = C_Text_file.NoneObj_C_Text_file.hard_link;
      string s = "";
      try
        {
        sh.Delete_range (0, 2147483647);
        AL4_object.Object_assign_hard (ref t, C_Text_file.New ().Obj);
        ((C_Text_file)t.Obj.write).F_Path = THIS.Do.M_Output_path_class (X_C);
        ((C_Text_file)t.Obj).Do.M_Load (sh);
        int stop__0 = sh.Count;
        for (int li = 0; li < stop__0; li++)
          {
            s = sh.get_str (li);
            // just to provide interruption possibility
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
              {
                AL4_system.check_long_operation ();
              }
            // Only the leading block of "//use:" lines is read. The first other line ends the
            // scan.
            if (!C_String_functions.M_Starting (s, "//use:"))
              {
                break;
              }
            // Substring from index 2 removes the "//" prefix, so "//use:DynAInt" is stored as
            // "use:DynAInt".
            ((C_Type)X_C.Obj.write).F_Ex_info.Add (AL4_system.Substring (s, 2, s.Length - 1));
            // used by D... arrays getting arrays
            if ("DynA".Length > 0 && s.IndexOf ("DynA") >= 0)
              {
                THIS.Do.M_add_defined_dynamic_arrays (X_C, s);
              }
            // used by Fix.. arrays getting arrays
            if ("FixA".Length > 0 && s.IndexOf ("FixA") >= 0)
              {
                THIS.Do.M_add_defined_fixed_arrays (X_C, s);
              }
          }
        }
      catch (System.OutOfMemoryException Ex)
        {
        AL4_system.Any_exception (Ex);
        if (AL4_system.Recursion_counter > 1)
          {
            throw;
          }
        }
      finally
      {
        sh.Clear();
        t.Ref_dec_hard ();
      }
    }
    
    public virtual void M_save_text_to_file (ArrayStr X_Lines, string X_Path)
    {
      bool t = false;
      Ref_obj xt = C_Text_file.NoneObj_C_Text_file.hard_link;
      Ref_obj f = C_Stream.NoneObj_C_Stream.hard_link;
      Ref_obj fs = C_File_stream.NoneObj_C_File_stream.hard_link;
      string S = "";
      try
        {
        if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose)
          {
            AL4_system.Write (AL4_system.Localize_str[58 + C_Generator.First_localize_item_C_Generator] + ": " + X_Path + " (" + AL4_system.Str (X_Lines.Count) + ") ... ");
          }
        // new in rev. 1088, should better support <FPC>
        t = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf ("$FPC") < 0 || "linux".Length > 0 && C_System_functions.M_platform_info_lowered ().IndexOf ("linux") >= 0;
        // --- choose file encoding
        // By <FPC> (Case insensitive) and Linux we need file encoding UTF8 without BOM,
        // (otherwise compiler error on linux "illegal quali.", "illegal char", ...)
        // By normal case: take encoding WIN, UTF8 given in $FILE_ENCODING
        if (t)
          {
            AL4_object.Object_assign_hard (ref xt, C_Text_file.New ().Obj);
            ((C_Text_file)xt.Obj.write).F_Path = X_Path;
            // This means more "errors" and "warnings" with fpc to ignore (By using FPC-compiler), -- that's it!
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf ("$FPC") >= 0)
              {
                ((C_Text_file)xt.Obj.write).F_Encoding = 2;
              }
            ((C_Text_file)xt.Obj).Do.M_Save (X_Lines);
          }
        else
          {
            AL4_object.Object_assign_hard (ref fs, C_File_stream.M_Write_file_stream (X_Path, false).Obj);
            // The extra reference from the factory is dropped right away; fs still holds the
            // stream through the assignment.
            fs.Ref_dec_hard ();
            AL4_object.Object_assign_hard (ref f, fs.Obj);
            ((C_Stream)f.Obj).Do.M_Set_encoding (2);
            int stop__1 = X_Lines.Count;
            for (int li = 0; li < stop__1; li++)
              {
                S = X_Lines.get_str (li);
                // just to provide interruption possibility
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                  {
                    AL4_system.check_long_operation ();
                  }
                ((C_Stream)f.Obj).Do.M_Write_line (S);
              }
            ((C_Stream)f.Obj).Do.M_Close ();
          }
        if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose)
          {
            AL4_system.Write ("saved" + (char)(13) + (char)(10));
          }
        }
      finally
      {
        xt.Ref_dec_hard ();
        f.Ref_dec_hard ();
        fs.Ref_dec_hard ();
      }
    }
    
    // collect special array references from output source-code (by tiny performance but saving errors)
    public virtual void M_collect_defined_arrays (Ref_obj X_C)
    {
      string S = "";
      // with Free Pascal, $ALLARRAYS or test value all array types are added at once
      if (!AL4_system.Is_none (X_C) && ("Free Pascal".Length > 0 && C_System_functions.M_Platform_info ().IndexOf ("Free Pascal") >= 0 || ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf ("$ALLARRAYS") >= 0 || ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value))
        {
          // already added
          if (((C_Generator)THIS.hard_link.Obj).F_defined_arrays.Count != 0)
            {
              return;
            }
          // Passing the name itself as the text always satisfies the "mentioned in text" check in
          // M_add_def.
          THIS.Do.M_add_def ("DynAObj", "DynAObj", X_C);
          THIS.Do.M_add_def ("DynAByte", "DynAByte", X_C);
          THIS.Do.M_add_def ("DynAInt", "DynAInt", X_C);
          THIS.Do.M_add_def ("DynAReal", "DynAReal", X_C);
          THIS.Do.M_add_def ("FixAObj", "FixAObj", X_C);
          THIS.Do.M_add_def ("FixAByte", "FixAByte", X_C);
          THIS.Do.M_add_def ("FixAInt", "FixAInt", X_C);
          THIS.Do.M_add_def ("FixAReal", "FixAReal", X_C);
          return;
        }
      // collect special defined arrays
      int stop__2 = ((C_Generator)THIS.hard_link.Obj).F_im.Count;
      for (int I = 0; I < stop__2; I++)
        {
          S = ((C_Generator)THIS.hard_link.Obj).F_im.get_str (I);
          // just to provide interruption possibility
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
            {
              AL4_system.check_long_operation ();
            }
          // Stored 1-based, only for verbose reports.
          ((C_Generator)THIS.hard_link.Obj.write).F_line_handling = I + 1;
          // to report the line of the original fine code -- not the real output code!
          if ("DynA".Length > 0 && S.IndexOf ("DynA") >= 0)
            {
              // used by D..  arrays
              THIS.Do.M_add_defined_dynamic_arrays (X_C, S);
            }
          // used by Fix..  arrays
          if ("FixA".Length > 0 && S.IndexOf ("FixA") >= 0)
            {
              THIS.Do.M_add_defined_fixed_arrays (X_C, S);
            }
        }
    }
    
    // registers the dynamic arrays {DynX} mentioned in S (line of output file)
    // if X_C is given, these informations are put to export (class specific) informations
    public virtual void M_add_defined_dynamic_arrays (Ref_obj X_C, string X_S)
    {
      THIS.Do.M_add_def ("DynAObj", X_S, X_C);
      THIS.Do.M_add_def ("DynAByte", X_S, X_C);
      THIS.Do.M_add_def ("DynAInt", X_S, X_C);
      THIS.Do.M_add_def ("DynAReal", X_S, X_C);
      THIS.Do.M_add_def ("DynAStr", X_S, X_C);
    }
    
    // registers the fixed arrays {FixX} mentioned in S (line of output file)
    // if X_C is given, these informations are put to export (class specific) informations
    public virtual void M_add_defined_fixed_arrays (Ref_obj X_C, string X_S)
    {
      THIS.Do.M_add_def ("FixAObj", X_S, X_C);
      THIS.Do.M_add_def ("FixAByte", X_S, X_C);
      THIS.Do.M_add_def ("FixAInt", X_S, X_C);
      THIS.Do.M_add_def ("FixAReal", X_S, X_C);
      THIS.Do.M_add_def ("FixAStr", X_S, X_C);
    }
    
    // check if the array will be used, add it to import, require that the associated dyn-array is added too
    public virtual void M_add_def (string X_Arr, string X_S, Ref_obj X_C)
    {
      string sh = "";
      try
        {
        // The ex-info entry is recorded for every candidate type, whether or not X_S mentions it.
        if (!AL4_system.Is_none (X_C) && ((C_Type)X_C.Obj).F_Ex_info.IndexOf ("use:" + X_Arr) < 0)
          {
            ((C_Type)X_C.Obj.write).F_Ex_info.Add ("use:" + X_Arr);
          }
        // A type is registered only once and only when its name occurs in X_S. This is a plain
        // substring test, so "DynAInt" also matches inside longer names.
        if (((C_Generator)THIS.hard_link.Obj).F_defined_arrays.IndexOf (X_Arr) < 0 && X_Arr.Length > 0 && X_S.IndexOf (X_Arr) >= 0)
          {
            THIS.Do.M_report_adding_def (X_Arr);
            ((C_Generator)THIS.hard_link.Obj.write).F_defined_arrays.Add (X_Arr);
            // fix- requires the associated dyn-array
            if (C_String_functions.M_Starting (X_Arr, "FixA"))
              {
                // fix...
                sh = "Dyn" + AL4_system.Substring (X_Arr, 3, X_Arr.Length - 1);
                // ...-->Dyn..
                if (((C_Generator)THIS.hard_link.Obj).F_defined_arrays.IndexOf (sh) < 0)
                  {
                    THIS.Do.M_report_adding_def (sh);
                    ((C_Generator)THIS.hard_link.Obj.write).F_defined_arrays.Add (sh);
                  }
              }
          }
        }
      catch (System.OutOfMemoryException Ex)
        {
        AL4_system.Any_exception (Ex);
        if (AL4_system.Recursion_counter > 1)
          {
            throw;
          }
        }
    }
    
    public virtual void M_report_adding_def (string X_Arr)
    {
      if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose2)
        {
          return;
        }
      AL4_system.Write (((char)(13)).ToString () + (char)(10) + "Adding reference to array type <" + X_Arr + ">: working under unit " + ((C_Generator)THIS.hard_link.Obj).F_unit_handling + " (Line: " + AL4_system.Str ((double)((C_Generator)THIS.hard_link.Obj).F_line_handling) + ")" + (char)(13) + (char)(10) + (char)(13) + (char)(10));
    }
    
    public virtual bool M_file_changed (Ref_obj X_T, ArrayStr X_Out)
    {
      bool Result = false;
      long i = 0;
      string S = "";
      DynAStr So = new DynAStr();
      string Ss = "";
      DynAStr Sh = new DynAStr();
      try
        {
        // For target LINUX every unit is treated as changed and rewritten, so no old file is
        // loaded or compared.
        if ("LINUX".Equals (((C_Generator)THIS.hard_link.Obj).F_Target))
          {
            Result = true;
            // all files are generated new
            return Result;
          }
        i = X_Out.Count - 1;
        long stop__1 = 0;
        stop__1--;
        // Walks backwards because the loop replaces X_Out[i] with several lines. Inserting at i +
        // k only shifts the lines not yet visited, so no index is skipped. Note that X_Out is
        // changed in place, so the caller saves the split lines.
        for (; i > stop__1; i--)
          {
            // just to provide interruption possibility
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
              {
                AL4_system.check_long_operation ();
              }
            S = X_Out.get_str ((int)i);
            // line feeds in one string --> replace it by its single lines
            if ((((char)13).ToString () + ((char)10).ToString ()).Length > 0 && S.IndexOf (((char)13).ToString () + ((char)10).ToString ()) >= 0)
              {
                So.Delete_range (0, 2147483647);
                So.Clear ();
                C_String_functions.M_Split (So, S, ((char)13).ToString () + ((char)10).ToString ());
                X_Out.Delete ((int)i);
                int stop__2 = So.Count;
                for (int k = 0; k < stop__2; k++)
                  {
                    Ss = So.get_str (k);
                    // just to provide interruption possibility
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                      {
                        AL4_system.check_long_operation ();
                      }
                    X_Out.Insert ((int)(i + k), Ss);
                  }
              }
          }
        Sh.Delete_range (0, 2147483647);
        ((C_Text_file)X_T.Obj).Do.M_Load (Sh);
        AL4_system.Write ("compare to old version (" + ((C_Text_file)X_T.Obj).F_Path + ") size " + AL4_system.Str (Sh.Count) + " --> " + AL4_system.Str (X_Out.Count) + (char)(13) + (char)(10));
        // A different line count decides the result without any content comparison. Equal counts
        // fall through to a line-by-line, case-sensitive compare.
        if (Sh.Count != X_Out.Count)
          {
            Result = true;
            return Result;
          }
        // comparing content
        int stop__4 = Sh.Count;
        for (int li = 0; li < stop__4; li++)
          {
            Ss = Sh.get_str (li);
            // just to provide interruption possibility
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
              {
                AL4_system.check_long_operation ();
              }
            if (!X_Out.get_str (li).Equals (Ss))
              {
                Result = true;
                return Result;
              }
          }
        return Result;
        }
      catch (System.OutOfMemoryException Ex)
        {
        AL4_system.Any_exception (Ex);
        if (AL4_system.Recursion_counter > 1)
          {
            throw;
          }
        return false;
        }
      finally
      {
        So.Clear();
        Sh.Clear();
      }
    }
  }
}
