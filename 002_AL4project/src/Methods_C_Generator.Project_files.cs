/*
 * Writes the Pascal project files for the compiled program into the compiler's destination folder.
 * M_generate_project drives the work. It first resets the shared F_o_c and F_defines fields, then
 * calls M_generate_cfg, which appends to F_defines, and M_generate_dof, which does nothing unless
 * F_kol >= 0. After that it writes EXTERNAL_DEFINES.inc when F_kol >= 0 and assembles the .dpr
 * program text line by line. The .cfg and .dof bodies are copied from marker-delimited blocks of
 * C_Generator.DATA. Each file is saved only when M_file_changed reports a difference, and the .dpr
 * is also saved when it is missing.
 */
using System;

using AL4;

namespace AL4_project {

public partial class Methods_C_Generator : Methods_AL4_object {


  /// <summary>
  /// Builds the lines of the .dpr in a, the include lines in b and the icon .rc lines in s. All
  /// three lists, together with i, are emptied in the finally block, and m and n are released
  /// there.
  /// </summary>
  public virtual void M_generate_project() {
    DynAStr a = new DynAStr();
    DynAStr b = new DynAStr();
    long d = 0;
    DynAStr i = new DynAStr();
    string j = "";
    // m and n start as the None objects' hard links and are reassigned with Object_assign_hard.
    // They are released by Ref_dec_hard in the finally block, so every exit path drops them.
    Ref_obj m = C_Text_file.NoneObj_C_Text_file.hard_link; // C_Text_file
    Ref_obj n = C_Type.NoneObj_C_Type.hard_link; // C_Type
    string r = "";
    DynAStr s = new DynAStr();
    string x = "";
    bool @as = false;
    try {
      try {
        // A count of 2147483647 (int.MaxValue) deletes everything from index 0, emptying the list
        // whatever its length.
        a.Delete_range(0, 2147483647);
        //
        // Make EXTERNAL_DEFINES.inc file
        //
        if (((C_Generator)THIS.hard_link.Obj).F_kol >= 0) {
          ((C_Generator)THIS.hard_link.Obj.write).F_o_c = "object";
        }
        else {
          ((C_Generator)THIS.hard_link.Obj.write).F_o_c = "class";
        }
        ((C_Generator)THIS.hard_link.Obj.write).F_defines = "";
        // F_defines has just been emptied because M_generate_cfg appends each "-D" line to it.
        // Without the reset, a second run would repeat the defines. This call must therefore
        // follow the reset.
        THIS.Do.M_generate_cfg();
        THIS.Do.M_generate_dof();
        // The EXTERNAL_DEFINES.inc file is produced only in the KOL case (F_kol >= 0); otherwise b
        // stays empty.
        if (((C_Generator)THIS.hard_link.Obj).F_kol >= 0) {
          b.Delete_range(0, 2147483647);
          // STREAM_LARGE64 is defined unless a "$DELPHI3" entry exists in F_Defined_name.
          if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$DELPHI3") < 0) {
            b.Add("{$DEFINE STREAM_LARGE64}");
          }
          b.Add("{$DEFINE noKEY_PREVIEW}");
          b.Add("{$DEFINE USE_DROPDOWNCOUNT}");
          b.Add("{$DEFINE KOL_EXCEPTIONS}");
          b.Add("{$DEFINE KOL}");
          b.Add("{$DEFINE NOT_USE_RICHEDIT}");
          if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$KEY_PREVIEW") >= 0) {
            b.Add("{$DEFINE KEY_PREVIEW}");
          }
          // SMALLER_CODE switches nil events off. If both F_SMALLEST_CODE and F_SMALLER_CODE are
          // set, the lines added are noNIL_EVENTS and SMALLEST_CODE, never SMALLER_CODE.
          if (((C_Generator)THIS.hard_link.Obj).F_SMALLER_CODE) {
            b.Add("{$DEFINE noNIL_EVENTS}");
          }
          else {
            b.Add("{$DEFINE NIL_EVENTS}");
          }
          if (((C_Generator)THIS.hard_link.Obj).F_SMALLEST_CODE) {
            b.Add("{$DEFINE SMALLEST_CODE}");
          }
          else if (((C_Generator)THIS.hard_link.Obj).F_SMALLER_CODE) {
            b.Add("{$DEFINE SMALLER_CODE}");
          }
          if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Noconsole) {
            b.Add("{$DEFINE NOCONSOLE}");
          }
          if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$KOLGRAPHIC") >= 0) {
            b.Add("{$DEFINE KOLGRAPHIC}");
            b.Add("{$DEFINE NOCLASSES}"); // In KOLGraphic version classes.pas not working
          }
          if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$ICON") >= 0) {
            b.Add("{$DEFINE ICON_APPLICATION}");
          }
          // F_Defined_value is read at the same index as the first "$DEFINE" name and split on
          // ";". For example, "A;B" yields {$DEFINE A} and {$DEFINE B}.
          if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$DEFINE") >= 0){
            d = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$DEFINE");
            i.Delete_range(0, 2147483647);
            C_String_functions.M_Split(i, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str((int)d), ";");
            for (int a_loopvar_0 = i.Count, a_loopvar_1 = 0; a_loopvar_1 < a_loopvar_0; a_loopvar_1++) {           
              // The shared activity counter is decremented each iteration, and
              // check_long_operation is called once it drops below zero.
              if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
                AL4_system.check_long_operation();
              }
              j = i.get_str((int)a_loopvar_1);
              b.Add("{$DEFINE " + j + "}");
            }
          }
          // A fresh C_Text_file replaces whatever m held, and its path is the destination folder
          // plus the file name.
          AL4.AL4_object.Object_assign_hard(ref m, (C_Text_file.New().Obj));
          ((C_Text_file)m.Obj.write).F_Path = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + "EXTERNAL_DEFINES.inc";
          // The include is saved only when M_file_changed reports that b differs, so an unchanged
          // file is left as it is.
          if (THIS.Do.M_file_changed(m, b)) {
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose) {
              // Localized messages are indexed relative to First_localize_item_C_Generator, so 66
              // is an offset within this class's block.
              AL4_system.Write(AL4_system.Localize_str[66 + C_Generator.First_localize_item_C_Generator] + ": " + ((C_Text_file)m.Obj).F_Path + '\r' + '\n'); // Make
            }
            ((C_Text_file)m.Obj).Do.M_Save(b);
          }
        }
        //
        // Generate project file (*.dpr)
        //
        a.Add("Program " + ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Project + ";");
        a.Add("");
        // The console directives are emitted for a WINDOWS target when the program is not marked
        // no-console, or when the TEST value is set. A "$VISUAL" entry comments out APPTYPE and
        // suppresses CONSOLE_APPLICATION.
        if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Noconsole || ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value) {
          if ("WINDOWS".Equals(((C_Generator)THIS.hard_link.Obj).F_Target)) {
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$VISUAL") >= 0) {
              a.Add("//{$APPTYPE CONSOLE}");
            }
            else {
              a.Add("{$APPTYPE CONSOLE}");
            }
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$VISUAL") < 0) {
              a.Add("{$DEFINE CONSOLE_APPLICATION}");
            }
            a.Add("");
          }
        }
        a.Add("uses ");
        // Under FPC, when a {Thread} class is present, cthreads is listed first inside a LINUX
        // conditional.
        if (((C_Generator)THIS.hard_link.Obj).F_FPC && THIS.Do.M_class_present("{Thread}")) {
          a.Add("    {$IFDEF LINUX}" + '\r' + '\n' + "                cthreads," + '\r' + '\n' + "    {$ENDIF}");
        }
        // The sysutils unit name is appended to the current last line. That is "uses " itself, or
        // the cthreads block line when it was added.
        a.set_str(a.Count - 1, a.get_str(a.Count - 1) + THIS.Do.M_sysutils() + ", ");
        a.Add("AL4 in 'AL4.pas', All_classes in 'All_classes.pas',");
        a.Add(" {$IFDEF FPC}{$IFnDEF NOINTERFACES} Interfaces, {$ENDIF}{$ENDIF}");
        a.Add(" {$IFDEF FPC} LCLType, lazutf8, {$ENDIF} ");

        // In the non-KOL case with an icon, Forms and Graphics are appended to the last uses line,
        // plus Windows for a WINDOWS target.
        if (((C_Generator)THIS.hard_link.Obj).F_kol < 0 && ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$ICON") >= 0) {
          a.set_str(a.Count - 1, a.get_str(a.Count - 1) + "Forms, ");
          a.set_str(a.Count - 1, a.get_str(a.Count - 1) + "Graphics, ");
          if ("WINDOWS".Equals(((C_Generator)THIS.hard_link.Obj).F_Target)) {
            a.set_str(a.Count - 1, a.get_str(a.Count - 1) + "Windows, ");
          }
        }

        // Each class in F_All_classes gets a "unitX in 'unitX.pas', " entry. When the last line
        // exceeds 75 characters, a new line is started with M_sp(4) before appending.
        for (int f_loopvar_0 = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count, f_loopvar_1 = 0; f_loopvar_1 < f_loopvar_0; f_loopvar_1++) {    
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
            AL4_system.check_long_operation();
          }
          AL4.AL4_object.Object_assign_hard(ref n, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj((int)f_loopvar_1).Obj);
          if (a.get_str(a.Count - 1).Length > 75) {
            a.Add(C_Generator.M_sp(4));
          }
          a.set_str(a.Count - 1, a.get_str(a.Count - 1) + "unit" + ((C_Type)n.Obj).F_Final_name + " in 'unit" + ((C_Type)n.Obj).F_Final_name + ".pas', ");
        }
        // The trailing separator is replaced by a terminator: the line is right-trimmed, one
        // ending "," is removed and ";" is appended. For example, "unitA in 'unitA.pas', " becomes
        // "unitA in 'unitA.pas';".
        a.set_str(a.Count - 1, C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(a.get_str(a.Count - 1)), ",") + ";");
        THIS.Do.M_add_off_warnings(a);

        if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$ICON") >= 0) {
          if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value) {
            if ("WINDOWS".Equals(((C_Generator)THIS.hard_link.Obj).F_Target)) {
              // The icon path is the F_Defined_value paired with "$ICON". A value without ":" is
              // treated as relative to the first source path. For example, "app.ico" becomes the
              // trailing-slashed first source path plus "app.ico".
              r = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str((int)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$ICON"));
              if (!(":".Length > 0 && r.IndexOf(":") >= 0)) {
                r = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Source_paths.get_str(0)) + r;
              }
              // A missing icon file is reported through the compiler's M_Error with the "ico"
              // suffix.
              if (!C_File_path.M_Exists(r)) {
                ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[67 + C_Generator.First_localize_item_C_Generator] + ": ico");
              }
              a.Add("{$R application_icon.res}");
              a.Add("");
              // The resource name in the .rc line is APP_ICO in the non-KOL case and MAIN in the
              // KOL case.
              if (((C_Generator)THIS.hard_link.Obj).F_kol < 0) {
                s.Add("APP_ICO ICON " + '\"' + r + '\"');
              }
              else {
                s.Add("MAIN ICON " + '\"' + r + '\"');
              }
              // The .rc file shares its base name with the application_icon.res named in the {$R}
              // directive above. It is written to the destination folder and passed to brcc32.exe.
              x = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + "application_icon.rc";
              C_Text_file.M_Text_save(x, s);
              C_System_functions.M_Execute_program("brcc32.exe", x, 0);
            }
          }
        }

        if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$REPORT_LEAKS") >= 0) {
          THIS.Do.M_generate_report_leaks(a);
        }

        a.Add("begin");
        // The main call is generated only when F_generating_class is none. It always uses the
        // class at index 0 of F_All_classes.
        if (AL4_system.Is_none(((C_Generator)THIS.hard_link.Obj).F_generating_class)) {
          if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Noconsole || ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value) {
            // For a LINUX target with console output, the generated begin block sets IsConsole and
            // calls SysInitStdIO before the main call.
            if ("LINUX".Equals(((C_Generator)THIS.hard_link.Obj).F_Target)) {
              a.Add("//AllocConsole;" + '\r' + '\n' + "IsConsole := true;" + '\r' + '\n' + "SysInitStdIO;");
            }
          }
          THIS.Do.M_generate_call_main(a, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj((int)0));
        }

        // A non-empty F_use_profiler adds a Profiler_save_reset call just before "end.".
        if (!"".Equals(((C_Generator)THIS.hard_link.Obj).F_use_profiler)) {
          a.Add("  Profiler_save_reset();");
        }
        a.Add("end.");
        // Save ".dpr" file
        AL4.AL4_object.Object_assign_hard(ref m, (C_Text_file.New().Obj));
        ((C_Text_file)m.Obj.write).F_Path = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Project + ".dpr";
        // Unlike the .inc, .cfg and .dof files, the .dpr is also written when it does not exist
        // yet. Its directory is created first if needed.
        if (!C_File_path.M_Exists(((C_Text_file)m.Obj).F_Path) || THIS.Do.M_file_changed(m, a)) {
          if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose) {
            AL4_system.Write(AL4_system.Localize_str[68 + C_Generator.First_localize_item_C_Generator] + ": " + ((C_Text_file)m.Obj).F_Path + " ... ");
          }
          if (!C_File_path.M_Directory_exists(C_File_path.M_Extract_path(((C_Text_file)m.Obj).F_Path))) {
            C_File_path.M_Create_dir(C_File_path.M_Extract_path(((C_Text_file)m.Obj).F_Path));
          }
          // The save result is used only for the verbose report. Console color 12 marks failure,
          // 10 marks success, and 7 restores the default.
          @as = ((C_Text_file)m.Obj).Do.M_Save(a);
          if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose) {
            AL4_system.Write("result saving: ");
            if (!@as) {
              C_Console.M_Console_color(12);
              AL4_system.Write("not saved! Dir(" + C_File_path.M_Extract_path(((C_Text_file)m.Obj).F_Path) + ").exists=" + AL4_system.Str(C_File_path.M_Directory_exists(C_File_path.M_Extract_path(((C_Text_file)m.Obj).F_Path))));
              C_Console.M_Console_color(7);
            }
            else {
              C_Console.M_Console_color(10);
              AL4_system.Write("OK");
              C_Console.M_Console_color(7);
            }
            AL4_system.Write("\r\n");
          }
        }

        a.Clear();
      } catch (OutOfMemoryException a_e) {
        AL4_system.Any_exception(a_e);
        if(AL4_system.Recursion_counter>1) throw;
        else return;
      }
    }
    finally{
      a.Clear();
      b.Clear();
      i.Clear();
      m.Ref_dec_hard();
      n.Ref_dec_hard();
      s.Clear();
    }

  } // M_generate_project()
  
  public virtual void M_generate_cfg() {
    long a = 0;
    long b = 0;
    DynAStr d = new DynAStr();
    long i = 0;
    string j = "";
    long m = 0;
    long n = 0;
    Ref_obj r = C_Text_file.NoneObj_C_Text_file.hard_link; // C_Text_file
    try {
      try {
        a = C_Generator.DATA.IndexOf("--cfg--(");
        b = C_Generator.DATA.IndexOf("--cfg--)");
        d.Delete_range(0, 2147483647);
        for (i = a + 1; i <= b - 1; i++) {       
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
            AL4_system.check_long_operation();
          }
          j = THIS.Do.M_kol_or_vcl((string)C_Generator.DATA.get_str((int)i));
          // With F_NOERR_option set, every ", err" fragment is removed from the template line.
          if (((C_Generator)THIS.hard_link.Obj).F_NOERR_option) {
            j = C_String_functions.M_Replace(j, ", err", "");
          }
          // For a "-D" line, the optional KOLGRAPHIC, $DEFINE value, RXGIF and PNGOBJECT defines
          // are appended with ";". The matching "-U" search-path lines are added to d before the
          // "-D" line itself.
          if (C_String_functions.M_Starting(j, "-D")) {
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$KOLGRAPHIC") >= 0) {
              j += ";KOLGRAPHIC";
              d.Add("-U" + C_String_functions.M_Trailing_slash(C_System_functions.M_Get_environment_var("KOLPATH")) + "Components\\KOLGraphic");
            }
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$DEFINE") >= 0) {
              m = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$DEFINE");
              j = j + ";" + ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str((int)m);
            }
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$RXGIF") >= 0) {
              j += ";RXGIF";
              n = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$RXGIF");
              // The RXGIF unit path is the paired defined value when it is non-empty, otherwise
              // the RXLIB environment variable. If both are empty, no "-U" line is added.
              if (!"".Equals(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str((int)n))) {
                d.Add("-U" + ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str((int)n));
              }
              else if (!"".Equals(C_System_functions.M_Get_environment_var("RXLIB"))) {
                d.Add("-U" + C_System_functions.M_Get_environment_var("RXLIB"));
              }
            }
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$PNGOBJECT") >= 0) {
              j += ";PNGOBJECT";
              d.Add("-U" + C_System_functions.M_Get_environment_var("PNGOBJECT"));
            }
            // The extended "-D" line is accumulated into the shared F_defines, with M_Add_trail
            // applied to ";" when F_defines already holds text.
            if (!"".Equals(((C_Generator)THIS.hard_link.Obj).F_defines)) {
              ((C_Generator)THIS.hard_link.Obj.write).F_defines = C_String_functions.M_Add_trail(((C_Generator)THIS.hard_link.Obj).F_defines, ";");
            }
            ((C_Generator)THIS.hard_link.Obj.write).F_defines = ((C_Generator)THIS.hard_link.Obj).F_defines + j;
          }
          else if ("-$O+".Equals(j) && ((C_Generator)THIS.hard_link.Obj).F_kol >= 0 && ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$DELPHI5") >= 0) {
            j = "-$O-";
          }
          d.Add(j);
        }
        AL4.AL4_object.Object_assign_hard(ref r, (C_Text_file.New().Obj));
        ((C_Text_file)r.Obj.write).F_Path = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Project + ".cfg";

        // The .cfg file is written only when its content differs from the existing file, as
        // reported by M_file_changed.
        if (THIS.Do.M_file_changed(r, d)) {
          if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose) {
            AL4_system.Write(AL4_system.Localize_str[69 + C_Generator.First_localize_item_C_Generator] + ": " + ((C_Text_file)r.Obj).F_Path + '\r' + '\n'); // Make
          }
          ((C_Text_file)r.Obj).Do.M_Save(d);
        }
      } catch (OutOfMemoryException a_e) {
        AL4_system.Any_exception(a_e);
        if(AL4_system.Recursion_counter>1) throw;
        else return;
      }
    }
    finally{
      // The finally block clears d and releases r even after an early return from the catch.
      d.Clear();
      r.Ref_dec_hard();
    }
  } // M_generate_cfg()
  
  /// <summary>
  /// Produces &lt;project&gt;.dof from the "--dof--(" to "--dof--)" block of DATA, but only when
  /// F_kol &gt;= 0; otherwise nothing is written.
  /// </summary>
  public virtual void M_generate_dof() {
    long a = 0;
    long b = 0;
    DynAStr d = new DynAStr();
    long i = 0;
    string j = "";
    long m = 0;
    string n = "";
    Ref_obj r = C_Text_file.NoneObj_C_Text_file.hard_link; // C_Text_file
    try {
      try {
      if (((C_Generator)THIS.hard_link.Obj).F_kol >= 0) {
        a = C_Generator.DATA.IndexOf("--dof--(");
        b = C_Generator.DATA.IndexOf("--dof--)");
        d.Delete_range(0, 2147483647);
        for (i = a + 1; i <= b - 1; i++) {         
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
            AL4_system.check_long_operation();
          }
          j = THIS.Do.M_kol_or_vcl((string)C_Generator.DATA.get_str((int)i));
          // A bare "SearchPath=" line gets the KOLGraphic path when "$KOLGRAPHIC" is defined. It
          // uses KOLPATH plus Components\KOLGraphic when the defined value is empty and KOLPATH is
          // set, and otherwise the defined value itself, which may leave "SearchPath=" unchanged
          // when both are empty.
          if ("SearchPath=".Equals(j) && ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$KOLGRAPHIC") >= 0) {
            m = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$KOLGRAPHIC");
            if ("".Equals(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str((int)m)) && !"".Equals(C_System_functions.M_Get_environment_var("KOLPATH"))) {
              n = C_String_functions.M_Trailing_slash(C_System_functions.M_Get_environment_var("KOLPATH")) + "Components\\KOLGraphic";
            }
            else {
              n = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str((int)m);
            }
            j += n;
          }
          else if ("O=1".Equals(j) && ((C_Generator)THIS.hard_link.Obj).F_kol >= 0 && ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$DELPHI5") >= 0) {
            j = "O=0";
          }
          d.Add(j);
        }
        AL4.AL4_object.Object_assign_hard(ref r, (C_Text_file.New().Obj));
        ((C_Text_file)r.Obj.write).F_Path = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Project + ".dof";
        // As with the .cfg, the .dof file is saved only when M_file_changed reports a difference.
        if (THIS.Do.M_file_changed(r, d)) {
          if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose) {
            AL4_system.Write(AL4_system.Localize_str[70 + C_Generator.First_localize_item_C_Generator] + ": " + ((C_Text_file)r.Obj).F_Path + '\r' + '\n'); // Make
          }
          ((C_Text_file)r.Obj).Do.M_Save(d);
        }
        d.Clear();
      }
     } catch (OutOfMemoryException a_e) {
        AL4_system.Any_exception(a_e);
        if(AL4_system.Recursion_counter>1) throw;
        else return;
      }
    }
    finally{
      d.Clear();
      r.Ref_dec_hard();
    }
  } // M_generate_dof()
  } // Methods_C_Generator
} // AL4_project
