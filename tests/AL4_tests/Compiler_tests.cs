// The compiler's jobs, run through the program from its own Main (the exe under mono) on the
// sample sources in samples/, each in a fresh folder with source paths given relative.
namespace AL4_tests {
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class Compiler_tests {
  const string Exe = "AL4DelphiCompiler.exe";
  static readonly string[] Fpc = { "/$FPC", "/$TARGET=LINUX", "/$NOINTERFACES" };
  // The compiler builds nothing when its own folder's path holds "test" (it only generates then),
  // so the tests start a copy of it from a folder outside the test folder.
  static readonly string Compiler_dir = Copy_compiler(Path.Combine(Path.GetTempPath(), "AL4_compiler_" + Guid.NewGuid().ToString("N")));

  // Copies the compiler and the library it loads into Dir; returns Dir.
  static string Copy_compiler(string Dir) {
    Directory.CreateDirectory(Dir);
    foreach (string F in new[] { Exe, "AL4_library.dll" }) {
      File.Copy(Path.Combine(Test_setup.Bin_dir, F), Path.Combine(Dir, F));
    }
    return Dir;
  }

  // A new folder holding a copy of the samples (one folder per sample).
  static string Samples() {
    string D = Test_setup.New_dir("compiler");
    string From = Path.Combine(Test_setup.Bin_dir, "samples");
    foreach (string F in Directory.GetFiles(From, "*.al4", SearchOption.AllDirectories)) {
      string To = Path.Combine(D, F.Substring(From.Length + 1));
      Directory.CreateDirectory(Path.GetDirectoryName(To));
      File.Copy(F, To);
    }
    return D;
  }

  // The Lazarus folder whose LCL units the generated Free Pascal program uses: LAZARUS_HOME, or
  // the one folder under /usr/lib/lazarus/.
  static Dictionary<string, string> Lazarus() {
    string L = Environment.GetEnvironmentVariable("LAZARUS_HOME");
    if (string.IsNullOrEmpty(L)) {
      L = Directory.GetDirectories("/usr/lib/lazarus").Single() + "/";
    }
    return new Dictionary<string, string> { { "LAZARUS_HOME", L } };
  }

  static string Run(string Dir, params string[] Args) {
    return Run_env(Dir, null, Args);
  }

  static string Run_env(string Dir, Dictionary<string, string> Env, params string[] Args) {
    return Test_setup.Run_program(Path.Combine(Compiler_dir, Exe), Dir, Env, 300, Args);
  }

  [Fact]
  public void A_bad_option_prints_the_usage_after_Unknown_option() {
    string Out = Run(Samples(), "/zzz");
    int Unknown = Out.IndexOf("Unknown option: zzz");
    Assert.True(Unknown >= 0, Out);
    Assert.True(Out.IndexOf("Usage: AL4Compiler [/option]... filename") > Unknown, Out);
  }

  [Fact]
  public void Verbose_prints_the_banner_and_the_start_directory() {
    string Out = Run(Samples(), "/v", "correct/Hello_world.al4");
    Assert.StartsWith("AL/4 to Delphi compiler", Out);
    // The start directory is the program's own folder.
    Assert.Contains("Start directory: " + Compiler_dir + "/\n", Out);
  }

  // Also the message table's job: the message is its readable text, with class, line and column.
  [Fact]
  public void A_syntax_error_is_reported_with_class_line_and_column() {
    string Out = Run(Samples(), "syntax_error/Syntax_error.al4");
    Assert.Contains("ERROR  {Syntax_error} 5/32: Expected ), found: \n", Out);
    Assert.Contains("Compilation failed: there are errors. Press Enter.", Out);
  }

  [Fact]
  public void A_correct_class_parses_without_errors() {
    string D = Samples();
    string Out = Run(D, "correct/Hello_world.al4");
    Assert.DoesNotContain("ERROR  {", Out);
    // The generator wrote the class: the front end passed it on.
    Assert.True(File.Exists(Path.Combine(D, "correct", "Compiled", "unitC_Hello_world.pas")), Out);
  }

  [Fact]
  public void A_type_error_in_an_expression_is_reported_with_class_line_and_column() {
    string Out = Run(Samples(), "expr_type_error/Type_error_demo.al4");
    Assert.Contains("ERROR  {Type_error_demo} 9/50: Expected type 'INT' but found 'STR' in the expression: \"not a number\"", Out);
  }

  [Fact]
  public void Assignment_IF_CASE_and_FOR_compile_and_build() {
    string D = Samples();
    string Out = Run_env(D, Lazarus(), Fpc.Concat(new[] { "/dst", "out", "statements/Statements_demo.al4" }).ToArray());
    Assert.DoesNotContain("ERROR", Out);
    Assert.EndsWith("Compilation finished. Press Enter.", Out.TrimEnd());
    Assert.True(File.Exists(Path.Combine(D, "out", "Statements_demo")), Out);
  }

  // A CASE range that only partly overlaps an earlier one still repeats values.
  [Fact]
  public void A_case_range_overlapping_an_earlier_range_is_reported() {
    string Out = Run(Samples(), "case_overlap/Case_overlap.al4");
    Assert.Contains("ERROR  {Case_overlap} 13/5: The value is already used in another branch: 5 TO 12] :", Out);
  }

  // Each name a STORE modifier gives is kept among the function's names, so a repeated one is
  // reported.
  [Fact]
  public void A_name_given_twice_in_STORE_is_reported() {
    string Out = Run(Samples(), "store_names/Store_names.al4");
    Assert.Contains("ERROR  {Store_names} 8/58: Name is already used: calls_done\n", Out);
  }

  [Fact]
  public void A_hello_program_is_written_as_Pascal_built_with_fpc_and_run() {
    string D = Samples();
    string Out = Run_env(D, Lazarus(), Fpc.Concat(new[] { "/dst", "out", "/r", "hello/Hello_program.al4" }).ToArray());
    foreach (string F in new[] { "Hello_program.dpr", "unitC_Hello_program.pas", "All_classes.pas", "AL4.pas", "Hello_program" }) {
      Assert.True(File.Exists(Path.Combine(D, "out", F)), F + ":\n" + Out);
    }
    Assert.Contains("\nHello from AL4\n", Out);
    Assert.DoesNotContain("ERROR", Out);
  }

  // With /t + the compiler builds and runs the test program, then starts Test_report (named by
  // AL4_TEST_REPORT; the build writes its launcher beside Test_report.exe) on the destination.
  [Fact]
  public void A_test_run_writes_the_test_report() {
    string D = Samples();
    string Tool = Test_setup.Bin_dir.Replace(Path.Combine("tests", "AL4_tests"), Path.Combine("build", "Test_report"));
    var Env = Lazarus();
    Env["AL4_TEST_REPORT"] = Tool;
    Env["HOME"] = D; // mono keeps the test records (the registry) under HOME
    string Out = Run_env(D, Env, Fpc.Concat(new[] { "/dst", "out", "/t", "+", "tested/Counter_program.al4" }).ToArray());
    Assert.Contains("Class {Counter|_class} is tested for 100 %", Out);
    Assert.True(File.Exists(Path.Combine(D, "out", "TEST$", "C_Counter_class.test")), Out);
    Assert.Contains("C_Counter_class.html", File.ReadAllText(Path.Combine(D, "out", "TEST$", "index.html")));
  }

  // Compiler_language.cfg in the program's folder names the languages; AL4lang replaces that list.
  // Each language's files hold "index=text" lines that replace entries of the message table.
  [Fact]
  public void Translations_named_in_Compiler_language_cfg_or_AL4lang_replace_messages() {
    string D = Samples();
    string Tool = Copy_compiler(Path.Combine(D, "tool"));
    File.WriteAllText(Path.Combine(Tool, "Compiler_language.cfg"), "# languages\nGerman_test\n");
    File.WriteAllText(Path.Combine(Tool, "German_test_E.txt"), "# Text_parser\n297=Erwartet\n298=gefunden\n");
    File.WriteAllText(Path.Combine(Tool, "French_test_M.txt"), "297=Attendu\n298=trouve\n");
    string Exe_copy = Path.Combine(Tool, Exe);
    string Out = Test_setup.Run_program(Exe_copy, D, new Dictionary<string, string> { { "AL4lang", null } }, 300, "syntax_error/Syntax_error.al4");
    Assert.Contains("Loading language German_test\n", Out);
    Assert.Contains("ERROR  {Syntax_error} 5/32: Erwartet ), gefunden: \n", Out);
    Out = Test_setup.Run_program(Exe_copy, D, new Dictionary<string, string> { { "AL4lang", "French_test" } }, 300, "syntax_error/Syntax_error.al4");
    Assert.DoesNotContain("German_test", Out);
    Assert.Contains("ERROR  {Syntax_error} 5/32: Attendu ), trouve: \n", Out);
  }

  // An options file given with /@: its comment lines and trailing comments are dropped, its
  // options (the $ defines among them) count as if given on the command line.
  [Fact]
  public void An_options_file_gives_its_options_without_its_comments() {
    string D = Samples();
    File.WriteAllText(Path.Combine(D, "opts.txt"),
      "# Free Pascal for Linux\n/$FPC /$TARGET=LINUX   // target\n; /err 1\n   // destination:\n/$NOINTERFACES\n/dst opt_out\n");
    string Out = Run_env(D, Lazarus(), "/@", "opts.txt", "correct/Hello_world.al4");
    Assert.DoesNotContain("ERROR", Out);
    Assert.Contains("Compilation finished.", Out);
    Assert.True(File.Exists(Path.Combine(D, "opt_out", "Hello_world")), Out);
  }

  // $MEMDIAG, $PAUSE and $LAZARUS_HOME are read by the generator, so they are no unknown options;
  // $LAZARUS_HOME stands for the variable of that name and $MEMDIAG defines MEM_DIAG.
  [Fact]
  public void MEMDIAG_PAUSE_and_LAZARUS_HOME_are_known_options() {
    string D = Samples();
    string L = Lazarus()["LAZARUS_HOME"];
    string Out = Run_env(D, new Dictionary<string, string> { { "LAZARUS_HOME", null } },
      Fpc.Concat(new[] { "/$MEMDIAG", "/$PAUSE", "/$LAZARUS_HOME=" + L, "/dst", "out", "/r", "hello/Hello_program.al4" }).ToArray());
    Assert.DoesNotContain("Unknown option", Out);
    Assert.Contains("\nHello from AL4\n", Out);
    Assert.Contains("-DVCL;MEM_DIAG", File.ReadAllText(Path.Combine(D, "out", "Hello_program.cfg")));
  }

  // The second call of an infix function with an INT and a STR variant gets the STR variant, as
  // its left operand (the first call's result) is a STR.
  [Fact]
  public void An_infix_overload_is_chosen_by_the_operand_before_it() {
    string Out = Run_env(Samples(), Lazarus(), Fpc.Concat(new[] { "/dst", "out", "/r", "overload/Overload_demo.al4" }).ToArray());
    Assert.Contains("\nbbb\n", Out);
    Assert.DoesNotContain("ERROR", Out);
  }

  // The SWAP statement calls the array's Swap, so the built program prints the two items
  // exchanged.
  [Fact]
  public void A_SWAP_statement_exchanges_two_items_of_an_array() {
    string Out = Run_env(Samples(), Lazarus(), Fpc.Concat(new[] { "/dst", "out", "/r", "swap/Swap_program.al4" }).ToArray());
    Assert.Contains("\n2 1\n", Out);
    Assert.DoesNotContain("ERROR", Out);
  }

  // A bare THEN clause in a function's restrictions is checked like RESTRICT at each call, so a
  // call that keeps to it builds and runs.
  [Fact]
  public void A_call_keeping_to_a_bare_THEN_restriction_builds_and_runs() {
    string Out = Run_env(Samples(), Lazarus(), Fpc.Concat(new[] { "/dst", "out", "/r", "restrict_then/Restrict_program.al4" }).ToArray());
    Assert.Contains("\n5\n", Out);
    Assert.DoesNotContain("ERROR", Out);
  }

  // A one-line (* *) comment before an IMPORT is skipped, and the import is read.
  [Fact]
  public void An_import_after_a_one_line_comment_is_read() {
    string Out = Run_env(Samples(), Lazarus(), Fpc.Concat(new[] { "/dst", "out", "/r", "imports/Import_user.al4" }).ToArray());
    Assert.Contains("\nHello from the helper\n", Out);
    Assert.DoesNotContain("ERROR", Out);
  }

  // The compiler stops at the fifth error, unless /err n allows more.
  [Fact]
  public void The_compiler_stops_after_five_errors_unless_err_allows_more() {
    string D = Samples();
    string Out = Run(D, "many_errors/Many_errors.al4");
    Assert.Equal(5, Regex.Matches(Out, @"ERROR  \{Many_errors\}").Count);
    Assert.Contains("Too many errors, compiler will stop", Out);
    Out = Run(D, "/err", "10", "many_errors/Many_errors.al4");
    Assert.Equal(6, Regex.Matches(Out, @"ERROR  \{Many_errors\}").Count);
    Assert.DoesNotContain("Too many errors", Out);
  }

  // Each statement of an assignment ends in one ";" (the terminator is not written twice).
  [Fact]
  public void An_assignment_is_written_with_one_terminator() {
    string D = Samples();
    Run_env(D, Lazarus(), Fpc.Concat(new[] { "/dst", "out", "statements/Statements_demo.al4" }).ToArray());
    string Unit = File.ReadAllText(Path.Combine(D, "out", "unitC_Statements_demo.pas"));
    Assert.Contains("XX_total_sum := 0;\r\n", Unit);
    Assert.DoesNotContain(";;", Unit);
  }

  // The left side of a string IN is written once, so the copy of an array slice that its call
  // needs is made once before the statement.
  [Fact]
  public void The_slice_copy_for_the_left_side_of_a_string_IN_is_written_once() {
    string D = Samples();
    string Out = Run_env(D, Lazarus(), Fpc.Concat(new[] { "/dst", "out", "/r", "slice/Slice_program.al4" }).ToArray());
    Assert.Contains("\nfound\n", Out);
    string Unit = File.ReadAllText(Path.Combine(D, "out", "unitC_Slice_program.pas"));
    Assert.Single(Regex.Matches(Unit, Regex.Escape("XX_Tempfixed_1 := New_FixAInt(")).Cast<Match>());
  }

  // With the profiler on, a method listed after the constructor has its own counter (no
  // "_<class>" suffix), so the program builds and runs.
  [Fact]
  public void A_profiled_class_with_a_constructor_builds_and_runs() {
    string Out = Run_env(Samples(), Lazarus(), Fpc.Concat(new[] { "/$PROFILER", "/dst", "out", "/r", "profiled/Ctor_program.al4" }).ToArray());
    Assert.DoesNotContain("ERROR", Out);
    Assert.Contains("\n5\n", Out);
  }

  // Under NOTRY a RECURSIVE function still lowers the recursion counter on return, so many calls
  // in a row raise no recursion error.
  [Fact]
  public void Under_NOTRY_a_recursive_function_can_be_called_many_times() {
    string Out = Run_env(Samples(), Lazarus(), Fpc.Concat(new[] { "/$NOTRY", "/dst", "out", "/r", "recursive/Rec_program.al4" }).ToArray());
    Assert.DoesNotContain("TooDeepRecursionException", Out);
    Assert.Contains("\ntotal=200000\n", Out);
  }

  // STR values handed to functions, methods and fields arrive whole in the fpc-built program.
  [Fact]
  public void The_stock_program_built_with_fpc_prints_its_strings_and_its_params() {
    string Out = Run_env(Samples(), Lazarus(), Fpc.Concat(new[] { "/dst", "out", "/r", "/param[12 30 5]", "stock/Stock_program.al4" }).ToArray());
    string Expected = File.ReadAllText(Path.Combine(Test_setup.Bin_dir, "samples", "stock", "expected_output.txt"));
    Assert.Contains(Expected + "args=3 sum=47 joined=12+30+5 rev=5+03+21\n", Out);
  }

  // A failed ASSERT reaches the .test file, and the compiler reports it as a failed test; the
  // class keeps no test record (in the registry under HOME), so the next run tests it again.
  [Fact]
  public void A_failed_ASSERT_ends_the_test_run_in_Test_failed() {
    string D = Samples();
    var Env = Lazarus();
    Env["HOME"] = D;
    foreach (int Run_no in new[] { 1, 2 }) {
      string Out = Run_env(D, Env, Fpc.Concat(new[] { "/dst", "out", "/t", "+", "flaky/Flaky_program.al4" }).ToArray());
      Assert.Contains("ERROR  {Flaky|_class} 22/1: Test failed", Out);
      Assert.Contains("Compilation failed: there are errors.", Out);
    }
  }

  // Without /dst the program is built and run in the "Compiled" folder beside the main file.
  [Fact]
  public void Without_dst_a_run_builds_in_Compiled_beside_the_source() {
    string D = Samples();
    string Out = Run_env(D, Lazarus(), Fpc.Concat(new[] { "/r", "hello/Hello_program.al4" }).ToArray());
    Assert.Contains("\nHello from AL4\n", Out);
    Assert.True(File.Exists(Path.Combine(D, "hello", "Compiled", "Hello_program")), Out);
  }

  // A tested class keeps a record (checksum, size) in the registry; a second /t run over the
  // unchanged source finds the record matching and does not test the class again.
  [Fact]
  public void An_unchanged_tested_class_is_not_tested_again() {
    string D = Samples();
    var Env = Lazarus();
    Env["AL4_TEST_REPORT"] = Test_setup.Bin_dir.Replace(Path.Combine("tests", "AL4_tests"), Path.Combine("build", "Test_report"));
    Env["HOME"] = D;
    string[] Args = Fpc.Concat(new[] { "/dst", "out", "/t", "+", "tested/Counter_program.al4" }).ToArray();
    Assert.Contains("Class {Counter|_class} is tested for 100 %", Run_env(D, Env, Args));
    string Out = Run_env(D, Env, Args);
    Assert.Contains("Compilation finished.", Out);
    Assert.DoesNotContain("is tested for", Out);
  }

  // After the build the compiler prints the time taken and the size of the executable.
  [Fact]
  public void A_build_prints_the_total_time_and_the_size_of_the_executable() {
    string Out = Run_env(Samples(), Lazarus(), Fpc.Concat(new[] { "/dst", "out", "/r", "hello/Hello_program.al4" }).ToArray());
    Assert.Matches(@"\nTotal time compiling and testing: (?!0\.000)\d+\.\d{3} sec\n", Out);
    Assert.Matches(@"\nSize of executable: [1-9][\d.]* [KMG]?B\n", Out);
  }
}
}
