/*
 * Emits C# source text into the generator's line list F_o: override stubs for a type's methods, a
 * table of enum names, leak-report helpers, class initialisation calls and the program's Main
 * entry point. M_generate_main drives the entry-point part. It may first emit the leak-report
 * helpers, then opens Main and calls M_generate_init_classes, which orders structure
 * initialisation through the recursive M_do_init_obj. Every method appends through
 * THIS.hard_link.Obj.write and reads through THIS.hard_link.Obj, so the output order follows the
 * call order. Object references sit in Ref_obj locals, are rebound with Object_assign_hard and are
 * released in finally blocks, and every loop counts down the shared global_activity_counter.
 */
using AL4;
namespace AL4_project
{
public partial class Methods_C_Generator : Methods_AL4_object
{

  /// <summary>
  /// Narrows the inherited THIS to C_Generator, so the methods below can reach F_o, F_Comp and the
  /// generator's Do methods.
  /// </summary>
  public C_Generator THIS { get { return (C_Generator)base.THIS; } }

// ***Method

// class: C_Generator
// method: M_generate_noneclass_methods
public virtual void M_generate_noneclass_methods(Ref_obj X_C)
{
  // FUN and PAR start as the shared none objects. Each loop step rebinds them with
  // Object_assign_hard, and the finally block releases whatever they hold last.
  Ref_obj FUN = C_Fun.NoneObj_C_Fun.hard_link;
  Ref_obj PAR = C_Var.NoneObj_C_Var.hard_link;
  int i0;
  int i1;
  try
  {
    // Walks X_C's methods in order. A method gets a stub only if it is not none, its final name is
    // not "-", its modifier flag 3 is clear and it is neither X_C's constructor nor its
    // destructor.
    for(i0 = ((C_Type)(X_C.Obj)).F_Method.Count, i1 = 0; i1 < i0; i1++)
    {
      AL4_object.Object_assign_hard(ref FUN, ((C_Type)(X_C.Obj)).F_Method.get_obj(i1).Obj);
      // Counts down the shared activity budget and calls check_long_operation once it drops below
      // zero; every loop in these methods uses the same pattern.
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      if (!AL4_system.Is_none(FUN)
   && !"-".Equals(((C_Fun)(FUN.Obj)).F_Final_name)
   && !((C_Fun)(FUN.Obj)).F_Modifiers.get_bool(3)
   && (FUN.Obj) != (((C_Type)(X_C.Obj)).F_Construct.Obj)
   && (FUN.Obj) != (((C_Type)(X_C.Obj)).F_Destruct.Obj))
      {
        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("");
        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "public override ");
        // The return type comes from the result variable's type through M_type_gen, and a none
        // result gives void. The header is built in place by rewriting the last F_o entry rather
        // than adding new lines.
        if (!AL4_system.Is_none(((C_Fun)(FUN.Obj)).F_Result))
        {
          ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1) + THIS.Do.M_type_gen(((C_Var)(((C_Fun)(FUN.Obj)).F_Result.Obj)).F_Type_, "") + " ");
        }
        else
        {
          ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1) + "void ");
        }
        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1) + ((C_Fun)(FUN.Obj)).F_Final_name + "( ");
        // Each parameter goes on its own line, indented 16 spaces, with its type marked by the
        // M_A_if, M_F_if and M_W_if suffixes for array, fixed and weak, and always followed by a
        // comma.
        for(int i5 = ((C_Fun)(FUN.Obj)).F_Param.Count, i6 = 0; i6 < i5; i6++)
        {
          AL4_object.Object_assign_hard(ref PAR, ((C_Fun)(FUN.Obj)).F_Param.get_obj(i6).Obj);
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
          ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(16) + THIS.Do.M_type_gen_A(((C_Var)(PAR.Obj)).F_Type_, C_Generator.M_A_if(((C_Var)(PAR.Obj)).F_Is_array) + C_Generator.M_F_if(((C_Var)(PAR.Obj)).F_Is_fixed) + C_Generator.M_W_if(((C_Var)(PAR.Obj)).Do.M_Is_weak())) + " " + ((C_Var)(PAR.Obj)).F_Final_name + ",");
        }
        // When modifier flag 14 is set, the stored parameter is added as a trailing ref int
        // parameter. The list is then closed by rewriting the last line: it is cut with the bound
        // Length - 2 and ')' is appended. That tail is the "( " after the name when there are no
        // parameters, otherwise the last comma.
        if (((C_Fun)(FUN.Obj)).F_Modifiers.get_bool(14))
        {
          ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "ref int " + ((C_Var)(((C_Fun)(FUN.Obj)).F_Stored_param.Obj)).F_Final_name + ",");
        }
        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, AL4_system.Substring(((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1), 0, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1).Length - 1 - 1) + ")");
        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "{");
        // A method with a result gets a body that returns M_gen_none_val for the result type; a
        // void stub gets an empty body.
        if (!AL4_system.Is_none(((C_Fun)(FUN.Obj)).F_Result))
        {
          ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "return " + C_Generator.M_gen_none_val(((C_Var)(((C_Fun)(FUN.Obj)).F_Result.Obj)).F_Type_) + ";");
        }
        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "}");
      }
    }
  }
  catch(System.OutOfMemoryException e_any)
  {
    // Out-of-memory is reported through Any_exception and rethrown only when Recursion_counter is
    // above 1. Otherwise the method returns, and F_o keeps whatever lines were added before the
    // failure.
    AL4_system.Any_exception(e_any);
    if (AL4_system.Recursion_counter > 1) throw;
    return;
  }

  finally
  {
    // Releases the hard references held from the last Object_assign_hard calls.
    FUN.Ref_dec_hard();
    PAR.Ref_dec_hard();
  }
}

// class: C_Generator
// method: M_generate_main
public virtual void M_generate_main(Ref_obj X_Class)
{
  // Records whether the leak report was emitted, so Main can call Report_leaks at its end.
  bool found_report_leaks = false;
  Ref_obj main_fun = C_Fun.NoneObj_C_Fun.hard_link;
  Ref_obj cl1 = C_Type.NoneObj_C_Type.hard_link;
  try
  {
    // The leak report is emitted only when the compiler's defined names contain "$REPORT_LEAKS".
    // It is written before any Main text, so add_report and Report_leaks come before Main in F_o.
    if (((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Defined_name.IndexOf("$REPORT_LEAKS") >= 0)
    {
      THIS.Do.M_generate_report_leaks();
      found_report_leaks = true;
    }
    // Looks up X_Class's Main method with M_Find_fun; in non-test builds the generated Main calls
    // it by its final name.
    AL4_object.Object_assign_hard(ref main_fun, ((C_Type)(X_Class.Obj)).Do.M_Find_fun("Main", true).Obj);
    main_fun.Ref_dec_hard();
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("\r\n" + C_Generator.M_sp(8) + "[STAThread]"
      + "\r\n" + C_Generator.M_sp(8) + "static void Main(string[] args)"
      + "\r\n" + C_Generator.M_sp(8) + "{"
      + "\r\n" + C_Generator.M_sp(8) + "\t" + "for (int i = 0; i < args.Length; i++)"
      + "\r\n" + C_Generator.M_sp(8) + "\t\t" + "AL4_system.System_parameters.Add(args[i]);");
    // The class initialisation calls go at the top of Main, after the arguments are copied into
    // System_parameters and before the try block that runs the program.
    THIS.Do.M_generate_init_classes();
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("\r\n" + C_Generator.M_sp(8) + "    try {");
    if (((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Noconsole)
    {
      ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "AL4_system.Need_console = true;");
    }
    // In test mode, Main runs Do_tests on the main class, then on every other class that has tests
    // and that M_Class_needs_testing accepts. Otherwise it calls the user's Main.
    if (((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_TEST_value)
    {
      ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(16) + "Do_tests();");
      for(int i3 = ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.Count, i4 = 0; i4 < i3; i4++)
      {
        AL4_object.Object_assign_hard(ref cl1, ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.get_obj(i4).Obj);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
        if ((cl1.Obj) != (X_Class.Obj) && ((C_Type)(cl1.Obj)).F_Test.Count != 0 && C_Testing.M_Class_needs_testing(cl1))
        {
          ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(16) + ((C_Type)(cl1.Obj)).F_Final_name + ".Do_tests();");
        }
      }
    }
    else
    {
      ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(16) + ((C_Fun)(main_fun.Obj)).F_Final_name + "();");
    }
    // The optional calls after the program body follow the generator's settings: method logging, a
    // diagnostics report, a profiler save when F_use_profiler is non-empty, and the leak report.
    if (((C_Generator)(THIS.hard_link.Obj)).F_LOGGING_METHODS)
    {
      ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(16) + "AL4_log_methods.log_method(" + '"' + '"' + ");");
    }
    if (((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Diagnostics)
    {
      ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(16) + "AL4_system.diag_report(" + '"' + "#" + '"' + ");");
    }
    if (!"".Equals(((C_Generator)(THIS.hard_link.Obj)).F_use_profiler))
    {
      ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(16) + "AL4_system.Profiler_save_reset();");
    }
    // After these calls, the try is closed by a catch for Stop. It reports the exception and, when
    // the message is not empty, prints it after "STOP: " and waits for a line of input before Main
    // ends.
    if (found_report_leaks)
    {
      ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(16) + "Report_leaks();");
    }
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    } catch (Stop S) {");
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "      AL4_system.Any_exception(S);");
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "\t\t" + "if (S.Stop_message != " + '"' + '"' + ") {");
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "      " + "\t" + "AL4_system.WriteLine(" + '"' + "STOP: " + '"' + " + ");
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "          " + "\t" + "S.Stop_message);");
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "      " + "\t" + "Console.ReadLine();");
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "\t\t" + "}");
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    }");
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "}");
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("");
  }
  catch(System.OutOfMemoryException e_any)
  {
    // Same out-of-memory handling as in M_generate_noneclass_methods.
    AL4_system.Any_exception(e_any);
    if (AL4_system.Recursion_counter > 1) throw;
    return;
  }

  finally
  {
    // main_fun and cl1 are released here whether or not the body finished.
    main_fun.Ref_dec_hard();
    cl1.Ref_dec_hard();
  }
}

// class: C_Generator
// method: M_generate_report_leaks
public virtual void M_generate_report_leaks()
{
  Ref_obj cl1 = C_Type.NoneObj_C_Type.hard_link;
  // The emitted add_report helper adds a row only when the construct and destruct counts differ: 5
  // constructions and 3 destructions give the row "5\t3\tName", while equal counts add nothing.
  try
  {
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("\r\n    static void add_report(String class_nm,\r\n         long n_constr, long n_destr, List<String> RL)\r\n    {\r\n        if (n_constr == n_destr) return;\r\n        RL.Add(n_constr.ToString() + '\\t' +\r\n          n_destr.ToString() + '\\t' + class_nm);\r\n    }\r\n\r\n    static void Report_leaks()\r\n    {\r\n        List<String> RL = new List<String>();");
    int i0;
    int i1;
    // After this loop, the method closes Report_leaks. A header row is inserted at position 0 only
    // when some row exists, and the list is saved with Save_strings to Report_leaks.txt under the
    // compiler's destination, given a trailing slash by M_Trailing_slash and written as a verbatim
    // string literal.
    for(i0 = ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.Count, i1 = 0; i1 < i0; i1++)
    {
      AL4_object.Object_assign_hard(ref cl1, ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.get_obj(i1).Obj);
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      // Only classes that have both a constructor and a destructor, and that M_skip_class does not
      // skip, get an add_report call reading their Methods_<name>.CNT_CONSTRUCT and CNT_DESTRUCT
      // counters.
      if (!AL4_system.Is_none(((C_Type)(cl1.Obj)).F_Construct)
         && !AL4_system.Is_none(((C_Type)(cl1.Obj)).F_Destruct) 
         && !THIS.Do.M_skip_class(cl1))
      {
        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "add_report(" + '"' + ((C_Type)(cl1.Obj)).F_Final_name + '"' + ", Methods_" + ((C_Type)(cl1.Obj)).F_Final_name + ".CNT_CONSTRUCT, Methods_" + ((C_Type)(cl1.Obj)).F_Final_name + ".CNT_DESTRUCT, RL);");
      }
    }
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("        if (RL.Count() > 0)\r\n        {\r\n           RL.Insert(0, " + '"' + "constr" + '"' + " + '\\t' + \r\n               " + '"' + "destr" + '"' + " + '\\t' + " + '"' + "class" + '"' + ");\r\n        }\r\n        AL4_system.Save_strings(RL, \r\n@" + '"' + C_String_functions.M_Trailing_slash(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Destination) + "Report_leaks.txt" + '"' + "\r\n        );\r\n    }\r\n");
  }
  catch(System.OutOfMemoryException e_any)
  {
    // Same out-of-memory handling as in the methods above.
    AL4_system.Any_exception(e_any);
    if (AL4_system.Recursion_counter > 1) throw;
    return;
  }

  finally
  {
    cl1.Ref_dec_hard();
  }
}

// class: C_Generator
// method: M_generate_init_classes
public virtual void M_generate_init_classes()
{
  // init_cl queues every structure of the non-skipped classes; M_do_init_obj later replaces each
  // emitted entry with the none object.
  DynAObjHard init_cl = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
  Ref_obj cl1 = C_Type.NoneObj_C_Type.hard_link;
  Ref_obj class_nm1 = C_Type.NoneObj_C_Type.hard_link;
  string s1 = "";
  int i1 = 0;
  Ref_obj cl2 = C_Type.NoneObj_C_Type.hard_link;
  try
  {
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    // init classes");
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "AL4_object.init_class_AL4_object();");
    // Deleting the range 0 to int.MaxValue empties the list before collection starts.
    init_cl.Delete_range(0, 2147483647);
    int i3;
    int i4;
    int i5;
    int i6;
    // First pass: each non-skipped class gets its own init_class call, and its F_Structures_
    // entries are queued in init_cl in class order.
    for(i3 = ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.Count, i4 = 0; i4 < i3; i4++)
    {
      AL4_object.Object_assign_hard(ref cl1, ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.get_obj(i4).Obj);
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      if (!THIS.Do.M_skip_class(cl1))
      {
        for(i5 = ((C_Type)(cl1.Obj)).F_Structures_.Count, i6 = 0; i6 < i5; i6++)
        {
          AL4_object.Object_assign_hard(ref class_nm1, ((C_Type)(cl1.Obj)).F_Structures_.get_obj(i6).Obj);
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
          init_cl.Add(class_nm1);
        }
        s1 = ((C_Type)(cl1.Obj)).F_Final_name;
        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + s1 + ".init_class_" + s1 + "();");
      }
    }
    int i7;
    int i8;
    // Second pass: each still-queued structure is emitted through M_do_init_obj, which first emits
    // the queued structures its fields depend on. Entries already emitted by such a recursion are
    // none and are skipped here.
    for(i7 = 0, i8 = (init_cl.Count - 1) + 1, i1 = i7; i1 < i8; i1++)
    {
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      if (!AL4_system.Is_none(init_cl.get_obj(i1)))
      {
        THIS.Do.M_do_init_obj(init_cl, i1);
      }
    }
    int i10;
    int i11;
    // Third pass, after all init_class calls: Do_init_fields_not_simple runs on the NoneObj and
    // DummyObj instances of each non-skipped class, then on those of each of its structures, named
    // Outer.Inner.
    for(i10 = ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.Count, i11 = 0; i11 < i10; i11++)
    {
      AL4_object.Object_assign_hard(ref cl1, ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.get_obj(i11).Obj);
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      if (!THIS.Do.M_skip_class(cl1))
      {
        s1 = ((C_Type)(cl1.Obj)).F_Final_name;
        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + s1 + ".Do_init_fields_not_simple(" + s1 + ".NoneObj_" + s1 + ");");
        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + s1 + ".Do_init_fields_not_simple(" + s1 + ".DummyObj_" + s1 + ");");
        int i13;
        int i14;
        for(i13 = ((C_Type)(cl1.Obj)).F_Structures_.Count, i14 = 0; i14 < i13; i14++)
        {
          AL4_object.Object_assign_hard(ref cl2, ((C_Type)(cl1.Obj)).F_Structures_.get_obj(i14).Obj);
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
          s1 = ((C_Type)(cl1.Obj)).F_Final_name + "." + ((C_Type)(cl2.Obj)).F_Final_name;
          ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + s1 + ".Do_init_fields_not_simple(" + s1 + ".NoneObj_" + ((C_Type)(cl2.Obj)).F_Final_name + ");");
          ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + s1 + ".Do_init_fields_not_simple(" + s1 + ".DummyObj_" + ((C_Type)(cl2.Obj)).F_Final_name + ");");
        }
      }
    }
  }
  catch(System.OutOfMemoryException e_any)
  {
    // Same out-of-memory handling as in the methods above.
    AL4_system.Any_exception(e_any);
    if (AL4_system.Recursion_counter > 1) throw;
    return;
  }

  finally
  {
    // Clearing init_cl in finally drops the queued references even when generation stopped early.
    init_cl.Clear();
    cl1.Ref_dec_hard();
    class_nm1.Ref_dec_hard();
    cl2.Ref_dec_hard();
  }
}

// class: C_Generator
// method: M_do_init_obj
public virtual void M_do_init_obj(ArrayObjHard X_Obj, int X_Index)
{
  // The depth check runs before Recursion_counter is raised and outside the try, so a
  // TooDeepRecursionException thrown here is handled by the caller.
  if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
  {
    throw new TooDeepRecursionException();
  }
  AL4_system.Recursion_counter++;
  Ref_obj var1 = C_Var.NoneObj_C_Var.hard_link;
  int i1 = 0;
  string s1 = "";
  try
  {
    int i4;
    int i5;
    // Walks the fields of the structure at X_Index. A field whose type has kind 6, is not this
    // structure and is still queued in X_Obj has that type emitted first by a recursive call.
    for(i4 = ((C_Type)(X_Obj.get_obj(X_Index).Obj)).F_Field.Count, i5 = 0; i5 < i4; i5++)
    {
      AL4_object.Object_assign_hard(ref var1, ((C_Type)(X_Obj.get_obj(X_Index).Obj)).F_Field.get_obj(i5).Obj);
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      if (((C_Type)(((C_Var)(var1.Obj)).F_Type_.Obj)).F_Kind == 6) 
      {
        if ((((C_Var)(var1.Obj)).F_Type_.Obj) != (X_Obj.get_obj(X_Index).Obj) 
          && X_Obj.IndexOf(((C_Var)(var1.Obj)).F_Type_) >= 0) 
        {
          // Example: with X_Obj = [S1, S2] and S1 holding a field of kind-6 type S2, processing
          // index 0 finds S2 at index 1, emits S2's init_class line and sets index 1 to none; only
          // then is S1's line emitted.
          i1 = X_Obj.IndexOf(((C_Var)(var1.Obj)).F_Type_);
          THIS.Do.M_do_init_obj(X_Obj, i1);
        }
      }
    }
    // The call is qualified with the enclosing class taken from F_In_class_, giving
    // Outer.Inner.init_class_Inner().
    s1 = ((C_Type)(X_Obj.get_obj(X_Index).Obj)).F_Final_name;
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + ((C_Type)(((C_Type)(X_Obj.get_obj(X_Index).Obj)).F_In_class_.Obj)).F_Final_name + "." + s1 + ".init_class_" + s1 + "();");
    // Replacing the entry with the none object marks it as done: later IndexOf lookups no longer
    // find it, and the caller's loop skips it.
    X_Obj.set_obj(X_Index, C_Type.NoneObj_C_Type.hard_link);
  }
  catch(System.OutOfMemoryException e_any)
  {
    AL4_system.Any_exception(e_any);
    if (AL4_system.Recursion_counter > 1) throw;
    return;
  }

  catch (TooDeepRecursionException e_tmr)
  {
    // Too-deep recursion is handled like out-of-memory: it is reported, rethrown when
    // Recursion_counter is above 1, and otherwise ends the method quietly.
    AL4_system.Any_exception(e_tmr);
    if (AL4_system.Recursion_counter > 1) throw;
    return;
  }

  finally
  {
    // Lowers the counter raised on entry, so it is balanced on every exit from the try.
    AL4_system.Recursion_counter--;
    var1.Ref_dec_hard();
  }
}

// class: C_Generator
// method: M_generate_enum
public virtual void M_generate_enum(Ref_obj X_E)
{
  // Emits a Names_<enum> string array holding the first F_Names entry of each item, in item order,
  // one quoted name per line followed by a comma. After the loop, the last line is cut with the
  // same Length - 2 bound used for parameter lists and closed with "};".
  Ref_obj EITEM = C_Var.NoneObj_C_Var.hard_link;  try
  {
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "public static string[] Names_" + ((C_Type)(X_E.Obj)).F_Final_name + " = new string[]{");
    for(int i3 = ((C_Type)(X_E.Obj)).F_Items.Count, i4 = 0; i4 < i3; i4++)
    {
      AL4_object.Object_assign_hard(ref EITEM, ((C_Type)(X_E.Obj)).F_Items.get_obj(i4).Obj);
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + '"' + ((C_Var)(EITEM.Obj)).F_Names.get_str(0) + '"' + ",");
    }
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, AL4_system.Substring(((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1), 0, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1).Length - 1 - 1) + "};");
    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("");
  }
  catch(System.OutOfMemoryException e_any)
  {
    // Same out-of-memory handling as in the methods above.
    AL4_system.Any_exception(e_any);
    if (AL4_system.Recursion_counter > 1) throw;
    return;
  }

  finally
  {
    // Releases the last item reference taken in the loop.
    EITEM.Ref_dec_hard();
  }
}
}
}
