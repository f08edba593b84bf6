// Test_report's job, run through the program from its own Main (the exe under mono), on a small
// project.
namespace AL4_tests {
using System;
using System.IO;
using Xunit;

public class Test_report_tests {
  // A project "proj" with one source and its .test file: a "source:" line, then one count per
  // source line (0 = never run). Returns the folder that holds it.
  static string Project() {
    string D = Test_setup.New_dir("report");
    string P = Path.Combine(D, "proj");
    Directory.CreateDirectory(Path.Combine(P, "TEST$"));
    File.WriteAllText(Path.Combine(P, "hello.al4"),
      "CLASS {Hello}, UNTESTED :\nFUNCTION Main :\n    << \"Hello\" >> .\nFUNCTION Unused :\n    << \"never\" >> .\nEND\n");
    File.WriteAllText(Path.Combine(P, "TEST$", "hello.test"), "source: hello.al4\n1 1 1\n1 0 0\n");
    File.WriteAllText(Path.Combine(P, "TEST$", "notes.txt"), "not a test");
    return D;
  }

  static void Run(string D) {
    Test_setup.Run_program("Test_report.exe", D, null, 60, "proj");
  }

  [Fact]
  public void Report_writes_a_page_per_test_file_and_an_index() {
    string D = Project();
    Run(D);
    string T = Path.Combine(D, "proj", "TEST$");
    Assert.Contains("<a href='hello.html'>{hello}</a>", File.ReadAllText(Path.Combine(T, "index.html")));
    Assert.DoesNotContain("notes", File.ReadAllText(Path.Combine(T, "index.html")));
    string Html = File.ReadAllText(Path.Combine(T, "hello.html"));
    Assert.Contains("<h2>{hello}</h2>", Html);
    Assert.DoesNotContain("was not found", Html);
    // Each source line gets the next counts of the test file: 1 1 1 1 0, and END's 0 is neutral.
    Assert.Contains("[0]</code>", Html);
    Assert.Contains("[-100]</code>", Html);
    Assert.Equal(4, Html.Split(new[] { " [1]</code>" }, StringSplitOptions.None).Length - 1);
    string[] Out = File.ReadAllLines(Path.Combine(T, "hello.out-test"));
    Assert.Contains("*** Main TESTED OK", Out);
    Assert.Contains("*** Unused UNTESTED", Out);
  }

  // A routine's verdict comes from its own lines, header included: a one-line routine after an
  // untested line outside any routine is tested, and a routine whose header count is 0 was never
  // called. The counts are written one per line.
  [Fact]
  public void A_routine_verdict_counts_its_header_and_no_line_before_it() {
    string D = Project();
    File.WriteAllText(Path.Combine(D, "proj", "hello.al4"),
      "CLASS {Hello}, UNTESTED :\nFUNCTION Main :\n    << \"Hello\" >> .\nx := 0\n" +
      "FUNCTION One : << \"one\" >> .\nFUNCTION Never :\n    << \"never\" >> .\nEND\n");
    File.WriteAllText(Path.Combine(D, "proj", "TEST$", "hello.test"), "source: hello.al4\n1\n1\n1\n0\n1\n0\n-1\n0\n");
    Run(D);
    string[] Out = File.ReadAllLines(Path.Combine(D, "proj", "TEST$", "hello.out-test"));
    Assert.Contains("*** Main TESTED OK", Out);
    Assert.Contains("*** One TESTED OK", Out);
    Assert.Contains("*** Never UNTESTED", Out);
  }

  [Fact]
  public void A_missing_source_is_reported_in_the_page() {
    string D = Project();
    File.Delete(Path.Combine(D, "proj", "hello.al4"));
    Run(D);
    Assert.Contains("Error: Source file", File.ReadAllText(Path.Combine(D, "proj", "TEST$", "hello.html")));
  }
}
}
