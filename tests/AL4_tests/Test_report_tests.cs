// Test_report's job, run through C_Test_report as its Main runs it, on a small project.
namespace AL4_tests {
using System;
using System.IO;
using AL4;
using AL4_project;
using Xunit;

public class Test_report_tests {
  public Test_report_tests() { Test_setup.Init(); }

  // A project with one source and its .test file: a "source:" line, then one count per source
  // line (0 = never run).
  static string Project() {
    string P = Test_setup.New_dir("report");
    Directory.CreateDirectory(Path.Combine(P, "TEST$"));
    File.WriteAllText(Path.Combine(P, "hello.al4"),
      "CLASS {Hello}, UNTESTED :\nFUNCTION Main :\n    << \"Hello\" >> .\nFUNCTION Unused :\n    << \"never\" >> .\nEND\n");
    File.WriteAllText(Path.Combine(P, "TEST$", "hello.test"), "source: hello.al4\n1 1 1\n1 0 0\n");
    File.WriteAllText(Path.Combine(P, "TEST$", "notes.txt"), "not a test");
    return P;
  }

  static void Run(string P) {
    // The project folder is read from the command line after the program's name.
    System_functions.test_command_line = "Test_report.exe \"" + P + "\"";
    try {
      Test_setup.Output_of(() => C_Test_report.M_Main());
    } finally {
      System_functions.test_command_line = "";
    }
  }

  [Fact]
  public void Report_writes_a_page_per_test_file_and_an_index() {
    string P = Project();
    Run(P);
    string T = Path.Combine(P, "TEST$");
    Assert.Contains("<a href='hello.html'>{hello}</a>", File.ReadAllText(Path.Combine(T, "index.html")));
    Assert.DoesNotContain("notes", File.ReadAllText(Path.Combine(T, "index.html")));
    string Html = File.ReadAllText(Path.Combine(T, "hello.html"));
    Assert.Contains("<h2>{hello}</h2>", Html);
    Assert.DoesNotContain("was not found", Html);
    string[] Out = File.ReadAllLines(Path.Combine(T, "hello.out-test"));
    Assert.Contains("*** Main TESTED OK", Out);
    Assert.Contains("*** Unused UNTESTED", Out);
  }

  [Fact]
  public void Each_source_line_gets_the_next_count_of_the_test_file() {
    string P = Project();
    Run(P);
    string Html = File.ReadAllText(Path.Combine(P, "TEST$", "hello.html"));
    // Three counts on the first line, then the next line: 1 1 1 1 0, and END's 0 is neutral.
    Assert.Contains("[0]</code>", Html);
    Assert.Contains("[-100]</code>", Html);
    Assert.Equal(4, Html.Split(new[] { " [1]</code>" }, StringSplitOptions.None).Length - 1);
  }

  [Fact]
  public void A_missing_source_is_reported_in_the_page() {
    string P = Project();
    File.Delete(Path.Combine(P, "hello.al4"));
    Run(P);
    Assert.Contains("Error: Source file", File.ReadAllText(Path.Combine(P, "TEST$", "hello.html")));
  }
}
}
