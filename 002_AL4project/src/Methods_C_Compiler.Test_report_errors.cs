/*
 * Supports the compiler's bookkeeping and diagnostics: numbering methods across all classes,
 * launching the external test report tool, loading constant values saved per class under TEST$,
 * and printing errors and warnings. Everything reads and writes fields of the C_Compiler object
 * reached through THIS, so calls share state such as the current class, the last reported
 * positions, the error and warning counts, the log colors and the cached log path. M_Error and
 * M_Warning first call M_calculate_at, which also sets F_at_line, and then alternate
 * M_Console_color with M_Write_m. M_Write_m echoes each piece to the console and appends it to an
 * HTML log in the chosen colors.
 */
namespace AL4_project
{
  using System;
  using AL4;
  using static AL4.AL4_object;


  public partial class Methods_C_Compiler: Methods_AL4_object
  {
    /// <summary>
    /// Gives every method not named "-" a global number from 1 upward, in class order and then
    /// method order. For example, class A with methods f and g, then class B with a method named
    /// "-" and a method h, gives f=1, g=2, h=3. The "-" method keeps whatever F_Global_n it already
    /// had.
    /// </summary>
    public virtual void M_renumber_all_functions()
    {
      long X_G = 0;
      Ref_obj C_C_Type = C_Type.NoneObj_C_Type.hard_link;
      Ref_obj C_F_C_Fun = C_Fun.NoneObj_C_Fun.hard_link;

      try
      {

        X_G = 0;
        { int ForEnd_1249 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count;
          for (int C_C = 0; C_C < ForEnd_1249; C_C++)
          {
            Object_assign_hard(ref C_C_Type, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj(C_C).Obj);
            // Every loop step lowers the shared activity counter, and check_long_operation runs
            // whenever the counter drops below zero.
            AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
            if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
            { int ForEnd_1250 = ((C_Type)(C_C_Type.Obj)).F_Method.Count;
              for (int C_F = 0; C_F < ForEnd_1250; C_F++)
              {
                Object_assign_hard(ref C_F_C_Fun, ((C_Type)(C_C_Type.Obj)).F_Method.get_obj(C_F).Obj);
                AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
                if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                if (!"-".Equals(((C_Fun)(C_F_C_Fun.Obj)).F_Final_name))
                {
                  X_G++;
                  ((C_Fun)((C_Fun)(C_F_C_Fun.Obj).write)).F_Global_n = X_G;
                };
              };
            };
          };
        };
      }
      finally {C_C_Type.Ref_dec_hard(); C_F_C_Fun.Ref_dec_hard();}
    }


    /// <summary>
    /// Finds the Test_report executable and runs it on the destination folder. The AL4_TEST_REPORT
    /// environment variable wins when set, and in that case no ".exe" suffix is added.
    /// </summary>
    public virtual void M_do_test_report()
    {
      string X_Path = "";
      string X_E = "";
      string X_F = "";
      X_Path = C_System_functions.M_Get_environment_var("AL4_TEST_REPORT");
      if ("".Equals(X_Path))
      {
        // With $LINUX or $MAC among the defined names, the tool folder is built from %AL%;
        // otherwise it is built from %AL4% with Windows separators and the ".exe" suffix.
        if (((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.IndexOf("$LINUX") >= 0 || ((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.IndexOf("$MAC") >= 0)
        {
          X_Path = C_Compiler.M_Decode_env("%AL%/AL4/Tools/Test_report/");
        }
        else
        {
          X_Path = C_Compiler.M_Decode_env("%AL4%\\AL4\\Tools\\Test_report\\");
          X_E = ".exe";
        };
        // When the executable is not in the tool folder itself, the Compiled subfolder is used,
        // e.g. ...\Test_report\Compiled\Test_report.exe after the slash is added below.
        if (!C_File_path.M_Exists(X_Path + "Test_report" + X_E))
          X_Path = X_Path + "Compiled";
      };
      // On a platform whose info text contains "linux" in any case, the method returns before
      // running anything.
      if (3 > 0 && C_String_functions.M_Lower(C_System_functions.M_Platform_info()).IndexOf("linux") >= 0)
        return ;
      X_Path = C_String_functions.M_Trailing_slash(X_Path) + "Test_report" + X_E;
      if (!C_File_path.M_Exists(X_Path))
      {
        // A missing executable only produces a warning, so compilation goes on.
        THIS.Do.M_Warning(AL4_system.Localize_str[11 + C_Compiler.First_localize_item_C_Compiler] + " " + X_Path + " " + AL4_system.Localize_str[12 + C_Compiler.First_localize_item_C_Compiler]);
        return ;
      };
      if (((C_Compiler)(THIS.hard_link.Obj)).F_Test_report_show)
      {
        // With F_Test_report_show set, the tool runs with flag 1, and TEST$\index.html in the
        // destination is then opened if it exists. Otherwise the tool runs once with flag 0.
        C_System_functions.M_Execute_program(X_Path, ((C_Compiler)(THIS.hard_link.Obj)).F_Destination, 1);
        X_F = C_String_functions.M_Trailing_slash(((C_Compiler)(THIS.hard_link.Obj)).F_Destination) + "TEST$\\index.html";
        if (C_File_path.M_Exists(X_F)) C_System_functions.M_Execute_program(X_F, "", 0);
      }
      else
      {
        C_System_functions.M_Execute_program(X_Path, ((C_Compiler)(THIS.hard_link.Obj)).F_Destination, 0);
      };
    }


    /// <summary>
    /// Reads each class's TEST$/&lt;Final_name&gt;.constants file into one table indexed by
    /// constant number, then replaces matching constant expressions with calculated variables
    /// holding those values.
    /// </summary>
    public virtual void M_load_and_apply_constants_calculated()
    {
      DynAStr X_Data = new DynAStr();
      Ref_obj C_C = C_Type.NoneObj_C_Type.hard_link;
      string X_P = "";
      Ref_obj C_TF = C_Text_file.NoneObj_C_Text_file.hard_link;
      DynAStr X_Loaded = new DynAStr();
      long X_I = 0;
      long X_I2 = 0;
      long X_J = 0;
      Ref_obj C_Ex = C_Expr.NoneObj_C_Expr.hard_link;
      string X_Value = "";
      Ref_obj C_V = C_Var.NoneObj_C_Var.hard_link;

      try
      {

        try
        {
          // X_Data is one table shared by all classes, so index collisions between files overwrite
          // earlier entries.
          X_Data.Delete_range(0, 2147483647);
          { int ForEnd_1251 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count;
            for (int C_C1 = 0; C_C1 < ForEnd_1251; C_C1++)
            {
              Object_assign_hard(ref C_C, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj(C_C1).Obj);
              AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
              if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
              // Builds the path <Destination>/TEST$/<class Final_name>.constants for the current
              // class.
              X_P = C_String_functions.M_Trailing_slash(((C_Compiler)(THIS.hard_link.Obj)).F_Destination) + C_String_functions.M_Trailing_slash("TEST$") + ((C_Type)(C_C.Obj)).F_Final_name + ".constants";
              Object_assign_hard(ref C_TF, C_Text_file.New().Obj);
              ((C_Text_file)(C_TF.Obj.write)).F_Path = X_P;
              X_Loaded.Delete_range(0, 2147483647);
              X_Loaded.Clear();
              ((C_Text_file)(C_TF.Obj)).Do.M_Load(X_Loaded);
              { long ForEnd_1252 = X_Loaded.Count - 2;
                long ForStep_1252 = 1;
                if (ForStep_1252 < 0 && 0 < ForEnd_1252) X_I = ForEnd_1252; else X_I = 0;
                while (true)// ForEach
                {
                  if (ForStep_1252 > 0) {if (X_I > ForEnd_1252) break;} else {if (X_I < ForEnd_1252) break;}
                  {
                    AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
                    if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    if (AL4_system.Safe_rest((int)X_I, 2) != 1)
                    {
                      // For example, the lines "3" and "42" grow X_Data with empty strings up to
                      // index 3 and store "=42" there. The "=" prefix lets an empty value be told
                      // apart from an unused slot.
                      X_I2 = C_Compiler.M_string_to_int(X_Loaded.get_str((int)(X_I)));
                      { long ForEnd_1253 = X_I2;
                        for (long X_J1 = X_Data.Count; X_J1 <= ForEnd_1253; X_J1++)
                        {
                          AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
                          if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                          X_Data.Add("");
                        };
                      };
                      X_Data.set_str((int)(X_I2), "=" + X_Loaded.get_str((int)(X_I + 1)));
                    };
                  };
                  if (ForStep_1252 > 0) X_I += ForStep_1252; else X_I += ForStep_1252;
                };
              };
            };
          };
          { int ForEnd_1254 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count;
            for (int C_C2 = 0; C_C2 < ForEnd_1254; C_C2++)
            {
              Object_assign_hard(ref C_C, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj(C_C2).Obj);
              AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
              if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
              { int ForEnd_1255 = ((C_Type)(C_C.Obj)).F_Constant_expr.Count;
                for (int C_Ex1 = 0; C_Ex1 < ForEnd_1255; C_Ex1++)
                {
                  Object_assign_hard(ref C_Ex, ((C_Type)(C_C.Obj)).F_Constant_expr.get_obj(C_Ex1).Obj);
                  AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
                  if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                  // F_Total_const is the index into X_Data. A zero index or an empty slot leaves
                  // the expression as it is.
                  X_J = ((C_Expr)(C_Ex.Obj)).F_Total_const;
                  if (((C_Expr)(C_Ex.Obj)).F_Total_const != 0 && !"".Equals(X_Data.get_str((int)(X_J))))
                  {
                    // Strips the leading "=" to recover the stored value, e.g. "=42" gives "42".
                    X_Value = AL4_system.Substring(X_Data.get_str((int)(X_J)), 1, X_Data.get_str((int)(X_J)).Length - 1);
                    // A new variable owned by the class gets line -1, takes the expression's type
                    // and is constructed before its value is set.
                    Object_assign_hard(ref C_V, C_Var.New().Owned_by(C_C).Obj);
                    ((C_Var)(C_V.Obj.write)).F_Line = -1;
                    Object_assign_weak(ref ((C_Var)(C_V.Obj.write)).F_Type_, ((C_Expr)(C_Ex.Obj)).Do.M_Type_expr().Obj);
                    ((C_Var)(C_V.Obj)).F_Type_.Ref_dec_weak();
                    ((C_Var)(C_V.Obj)).Do.CONSTRUCT();
                    // Kinds 0, 1 and 4 parse the value as an integer, kind 2 as a real, and kind 3
                    // as hex-encoded text.
                    switch (((C_Type)(((C_Var)(C_V.Obj)).F_Type_.Obj)).F_Kind)
                    {
                      case 0: case 1: case 4: 
                        ((C_Var)(C_V.Obj.write)).F_Int_c = C_Compiler.M_string_to_int(X_Value);
                        break;
                      case 2: 
                        ((C_Var)(C_V.Obj.write)).F_Real_c = C_Compiler.M_string_to_real(X_Value);
                        break;
                      case 3: 
                        ((C_Var)(C_V.Obj.write)).F_Str_c = C_Compiler.M_hex_to_string(X_Value);
                        break;
                      case 5: case 6: 
                        // Kinds 5 and 6 move on to the next expression, so that expression is not
                        // marked calculated. Other kinds not listed fall through and are marked
                        // with no value set.
                        continue;
                    };
                    ((C_Expr)(C_Ex.Obj.write)).F_Calculated = true;
                    ((C_Expr)(C_Ex.Obj.write)).F_Operation = 11;
                    // Marks the expression as calculated with operation 11 and keeps a hard
                    // reference to the variable in F_Var_arg.
                    Object_assign_hard(ref ((C_Expr)(C_Ex.Obj.write)).F_Var_arg, C_V.Obj);
                  };
                };
              };
            };
          };
        }
        catch (OutOfMemoryException X_Ouroflo)
        {
          // An out-of-memory condition is reported, rethrown when Recursion_counter is above 1,
          // and otherwise ends the method quietly. The finally block still releases the locals in
          // either case.
          AL4_system.Any_exception(X_Ouroflo);
          if (AL4_system.Recursion_counter > 1) throw;
          return ;
        };
      }
      finally {X_Data.Clear(); C_C.Ref_dec_hard(); C_TF.Ref_dec_hard(); X_Loaded.Clear(); C_Ex.Ref_dec_hard(); C_V.Ref_dec_hard();}
    }


    /// <summary>
    /// Tells whether the function being compiled is a test, read from F_Is_test of F_Current_fun.
    /// </summary>
    public virtual bool M_Generating_test()
    {
      bool Result = false;
      Result = ((C_Fun)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_fun.Obj)).F_Is_test;
      return Result;
    }


    /// <summary>
    /// Forgets the last error position, so the next M_Error is not skipped as a duplicate, and
    /// clears the error prefix and count. The warning position and the warning count are left
    /// unchanged.
    /// </summary>
    public virtual void M_Reset_err()
    {
      Object_assign_weak(ref ((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_class_, C_Type.NoneObj_C_Type.hard_link.Obj);
      ((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_line = -1;
      ((C_Compiler)(THIS.hard_link.Obj.write)).F_Error_prefix = "";
      ((C_Compiler)(THIS.hard_link.Obj.write)).F_Errors_count = 0;
    }


    /// <summary>
    /// Sets the console color and records a matching log color in F_color_log for the HTML log.
    /// Codes not listed leave F_color_log unchanged.
    /// </summary>
    public virtual void M_Console_color(byte X_C)
    {
      C_Console.M_Console_color(X_C);
      switch (X_C)
      {
        case 0: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -12566464L;
          break;
        case 1: case 9: case 11: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -65536L;
          break;
        case 2: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -16744448L;
          break;
        case 3: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -8355840L;
          break;
        case 4: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -16777088L;
          break;
        case 5: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -8388480L;
          break;
        case 6: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -16744320L;
          break;
        case 7: case 8: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -12566464L;
          break;
        case 10: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -16711936L;
          break;
        case 12: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -16776961L;
          break;
        case 13: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -65281L;
          break;
        case 14: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -16711681L;
          break;
        case 15: 
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = -1L;
          break;
      };
    }


    /// <summary>
    /// The background goes first so that F_color_log briefly holds its log color, which is copied
    /// to F_back_color_log. The foreground is set second so F_color_log ends with the foreground's
    /// value. Swapping the two calls would log the wrong colors.
    /// </summary>
    public virtual void M_Console_colors(byte X_F, byte X_B)
    {
      THIS.Do.M_Console_color(X_B);
      ((C_Compiler)(THIS.hard_link.Obj.write)).F_back_color_log = ((C_Compiler)(THIS.hard_link.Obj)).F_color_log;
      THIS.Do.M_Console_color(X_F);
      C_Console.M_Console_colors(X_F, X_B);
    }


    /// <summary>
    /// Writes text to the console and, outside test mode and until F_stop_html_log is set, appends
    /// it to the HTML log.
    /// </summary>
    public virtual void M_Write_m(string X_Text, string X_Flag)
    {
      string X_P = "";
      string X_N = "";
      AL4_system.Write(X_Text);
      if (C_System_functions.M_TEST()) return ;
      if (((C_Compiler)(THIS.hard_link.Obj)).F_stop_html_log)
        return ;
      // The log path is worked out only once and then cached in F_path_log.
      if ("".Equals(((C_Compiler)(THIS.hard_link.Obj)).F_path_log))
      {
        X_P = ((C_Compiler)(THIS.hard_link.Obj)).F_Destination;
        // The destination folder is created if missing, and the start directory is used if it
        // still does not exist.
        if (!C_File_path.M_Directory_exists(X_P) && !C_System_functions.M_TEST())
          C_File_path.M_Create_dir(X_P);
        if (!C_File_path.M_Directory_exists(X_P)) X_P = C_System_functions.M_Start_dir();
        X_P = C_String_functions.M_Trailing_slash(X_P);
        // A trailing TEST$ folder, matched in any case, is dropped so the log sits in its parent.
        // For example, a destination of out/TEST$/ gives out/Compiler_messages.html.
        if (!C_System_functions.M_TEST() && C_String_functions.M_Ending(C_String_functions.M_Upper(X_P), C_String_functions.M_Trailing_slash("TEST$")))
        {
          X_P = C_String_functions.M_Remove_trailing(X_P, C_String_functions.M_Trailing_slash("TEST$"));
          X_P = C_String_functions.M_Trailing_slash(X_P);
        };
        ((C_Compiler)(THIS.hard_link.Obj.write)).F_path_log = X_P + "Compiler_messages.html";
      };
      C_Log_html.M_Log_path(((C_Compiler)(THIS.hard_link.Obj)).F_path_log);
      X_N = X_Text;
      // The [E] and [W] markers go only into the HTML log, while the console gets the text
      // unmarked.
      if ("E".Equals(X_Flag))
        X_N = "[E]" + X_Text;
      else if ("W".Equals(X_Flag))
        X_N = "[W]" + X_Text;
      C_Log_html.M_Log_colored2((int)((C_Compiler)(THIS.hard_link.Obj)).F_color_log, (int)((C_Compiler)(THIS.hard_link.Obj)).F_back_color_log, X_N);
    }


    /// <summary>
    /// Builds the location text: F_Additional_text, the class's whole name (or its path in
    /// parentheses when the name is empty), then line/column. It also stores the line in F_at_line,
    /// which M_Error reads afterwards. With no current class, only F_Additional_text is returned.
    /// </summary>
    public virtual string M_calculate_at()
    {
      string Result = "";
      Ref_obj C_Par = C_Parser.NoneObj_C_Parser.hard_link;
      string X_S = "";
      long X_I = 0;
      long X_NL = 0;
      long X_LP = 0;
      long X_Pos = 0;

      try
      {
        Result = ((C_Compiler)(THIS.hard_link.Obj)).F_Additional_text;
        if (!AL4_system.Is_none(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class))
        {
          Object_assign_hard(ref C_Par, ((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Parse.Obj);
          // X_S is the current source entry up to the parser position, F_Pos-1 characters. Newline
          // characters inside it are counted, and the index of the last one is kept.
          X_S = AL4_system.Substring(((C_Parser)(C_Par.Obj)).F_Source.get_str((int)(((C_Parser)(C_Par.Obj)).F_Line)), 0, (int)(((C_Parser)(C_Par.Obj)).F_Pos - 1));
          { long ForEnd_1256 = X_S.Length - 1;
            for (X_I = 0; X_I <= ForEnd_1256; X_I++)
            {
              AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
              if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
              if (Convert.ToString((char)10).Equals(AL4_system.Single_symbol(X_S, (int)(X_I))))
              {
                X_NL++;
                X_LP = X_I;
              };
            };
          };
          if (!"".Equals(((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).Do.M_Whole_name()))
          {
            Result = Result + " " + ((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).Do.M_Whole_name() + " ";
          }
          else
          {
            Result = Result + " (" + ((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Path + ") ";
          };
          X_Pos = ((C_Parser)(C_Par.Obj)).F_Line;
          ((C_Compiler)(THIS.hard_link.Obj.write)).F_at_line = ((C_Parser)(C_Par.Obj)).Do.M_Line_number(X_Pos) + ((C_Compiler)(THIS.hard_link.Obj)).F_Add_to_line + X_NL;
          // The column is length - last newline index + 1. With no newline and F_Pos=5, X_S has 4
          // characters, so the column is 4-0+1=5.
          Result = Result + AL4_system.Str(((C_Compiler)(THIS.hard_link.Obj)).F_at_line) + "/" + AL4_system.Str(X_S.Length - X_LP + 1);
        };
        return Result;
      }
      finally {C_Par.Ref_dec_hard();}
    }


    /// <summary>
    /// Prints one error per class and parser line; a second call at the same position returns
    /// without printing or counting.
    /// </summary>
    public virtual void M_Error(string X_Text)
    {
      bool X_same_pos = false;
      string X_err_at_text = "";
      bool X_mixed = false;
      X_same_pos = ((C_Compiler)(THIS.hard_link.Obj)).F_prev_class_.Obj == ((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj && !AL4_system.Is_none(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class) && ((C_Compiler)(THIS.hard_link.Obj)).F_prev_line == ((C_Parser)(((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Parse.Obj)).F_Line;
      if (X_same_pos)
        return ;
      Object_assign_weak(ref ((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_class_, ((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj);
      ((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_line = ((C_Parser)(((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Parse.Obj)).F_Line;
      // M_calculate_at must run before the F_at_line test below, because it is what updates
      // F_at_line.
      X_err_at_text = THIS.Do.M_calculate_at();
      THIS.Do.M_Console_color(14);
      THIS.Do.M_Write_m(AL4_system.Localize_str[13 + C_Compiler.First_localize_item_C_Compiler], "E");
      THIS.Do.M_Console_color(12);
      X_mixed = false;
      // When the error was raised from a line other than the one just before F_at_line, the prefix
      // is printed before the message, and the later suffix print is skipped.
      if (0 != ((C_Compiler)(THIS.hard_link.Obj)).F_Error_Called_from_line && ((C_Compiler)(THIS.hard_link.Obj)).F_Error_Called_from_line != ((C_Compiler)(THIS.hard_link.Obj)).F_at_line - 1)
      {
        THIS.Do.M_Write_m(((C_Compiler)(THIS.hard_link.Obj)).F_Error_prefix, "");
        X_mixed = true;
      };
      THIS.Do.M_Console_color(14);
      THIS.Do.M_Write_m(X_err_at_text + ": " + X_Text, "");
      THIS.Do.M_Console_color(7);
      if (!"".Equals(((C_Compiler)(THIS.hard_link.Obj)).F_Error_prefix) && !X_mixed)
      {
        THIS.Do.M_Write_m(" " + ((C_Compiler)(THIS.hard_link.Obj)).F_Error_prefix, "");
      };
      THIS.Do.M_Write_m("\r\n" + "\r\n", "");
      // Tested before the increment, so HTML logging stops from the 1002nd error onward.
      if (((C_Compiler)(THIS.hard_link.Obj)).F_Errors_count > 1000)
      {
        ((C_Compiler)(THIS.hard_link.Obj.write)).F_stop_html_log = true;
      };
      ((C_Compiler)(THIS.hard_link.Obj.write)).F_Errors_count = ((C_Compiler)(THIS.hard_link.Obj)).F_Errors_count + 1;
      // Stops only after more than F_Max_err errors and at least 5 of them, unless F_Do_not_stop
      // is set or the defined names contain $INC.
      if (((C_Compiler)(THIS.hard_link.Obj)).F_Errors_count > ((C_Compiler)(THIS.hard_link.Obj)).F_Max_err && ((C_Compiler)(THIS.hard_link.Obj)).F_Errors_count >= 5 && !((C_Compiler)(THIS.hard_link.Obj)).F_Do_not_stop && ((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.IndexOf("$INC") < 0 && ((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.IndexOf("$INCREMENTAL") < 0)
      {
        AL4_system.STOP("Too many errors, compiler will stop");
      };
      // With F_Verbose2 set, the compiler waits for a console line after each error.
      if (((C_Compiler)(THIS.hard_link.Obj)).F_Verbose2 && 2 >= 0)
      {
        Console.ReadLine();
      };
    }


    /// <summary>
    /// Prints a warning unless the compiler is silent, any error has been reported, the warning is
    /// of a suppressed style or indexing kind, or one was already printed at this class and line.
    /// The warning keeps its own position tracker, apart from the one for errors.
    /// </summary>
    public virtual void M_Warning(string X_Text)
    {
      bool X_same_pos = false;
      string X_err_at_text = "";
      if (((C_Compiler)(THIS.hard_link.Obj)).F_Is_silent)
      {
        return ;
      };
      if (((C_Compiler)(THIS.hard_link.Obj)).F_Errors_count > 0)
      {
        return ;
      };
      if (((C_Compiler)(THIS.hard_link.Obj)).F_No_style_warn && ((C_Compiler)(THIS.hard_link.Obj)).F_Is_style_warn)
      {
        return ;
      };
      if (((C_Compiler)(THIS.hard_link.Obj)).F_No_indexing_warn && ((C_Compiler)(THIS.hard_link.Obj)).F_Is_indexing_warn)
      {
        return ;
      };
      X_same_pos = ((C_Compiler)(THIS.hard_link.Obj)).F_prev_class_w_.Obj == ((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj && !AL4_system.Is_none(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class) && ((C_Compiler)(THIS.hard_link.Obj)).F_prev_line_w == ((C_Parser)(((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Parse.Obj)).F_Line;
      if (X_same_pos)
      {
        return ;
      };
      Object_assign_weak(ref ((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_class_w_, ((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj);
      ((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_line_w = ((C_Parser)(((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Parse.Obj)).F_Line;
      X_err_at_text = THIS.Do.M_calculate_at();
      THIS.Do.M_Console_color(15);
      // The header holds the localized label, the error prefix and the location, marked "W" in the
      // HTML log.
      THIS.Do.M_Write_m(AL4_system.Localize_str[14 + C_Compiler.First_localize_item_C_Compiler] + ((C_Compiler)(THIS.hard_link.Obj)).F_Error_prefix + X_err_at_text + ": ", "W");
      if (((C_Compiler)(THIS.hard_link.Obj)).F_Todo_warn)
      {
        THIS.Do.M_Console_colors(11, 6);
      };
      THIS.Do.M_Write_m(X_Text + "\r\n" + "\r\n", "");
      THIS.Do.M_Console_colors(7, ((C_Compiler)(THIS.hard_link.Obj)).F_Back_color);
      ((C_Compiler)(THIS.hard_link.Obj.write)).F_Warnings_count = ((C_Compiler)(THIS.hard_link.Obj)).F_Warnings_count + 1;
      if (((C_Compiler)(THIS.hard_link.Obj)).F_Warnings_count > ((C_Compiler)(THIS.hard_link.Obj)).F_Max_warn && !((C_Compiler)(THIS.hard_link.Obj)).F_Do_not_stop)
      {
        // Going over F_Max_warn is reported through M_Error, so the error count rises and later
        // warnings are suppressed. The compiler then stops unless the defined names contain $INC.
        THIS.Do.M_Error(AL4_system.Localize_str[15 + C_Compiler.First_localize_item_C_Compiler] + ": " + AL4_system.Str(((C_Compiler)(THIS.hard_link.Obj)).F_Warnings_count) + AL4_system.Localize_str[16 + C_Compiler.First_localize_item_C_Compiler] + ": " + AL4_system.Str(((C_Compiler)(THIS.hard_link.Obj)).F_Max_warn));
        if (((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.IndexOf("$INC") < 0 && ((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.IndexOf("$INCREMENTAL") < 0)
        {
          AL4_system.STOP("Too many warnings, compiler will stop");
        };
      };
    }

  }

}
