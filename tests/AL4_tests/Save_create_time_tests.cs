// Save_create_time's jobs, run through C_Save_create_time as its Main runs it.
namespace AL4_tests {
using System;
using System.IO;
using AL4;
using AL4_project;
using Xunit;

public class Save_create_time_tests {
  public Save_create_time_tests() { Test_setup.Init(); }

  // Runs the program with Args from the parent of the folders used (paths are given relative,
  // since an argument starting with '/' is a key), and returns what it wrote.
  static string Run(string Dir, params string[] Args) {
    string Old = Environment.CurrentDirectory;
    Environment.CurrentDirectory = Dir;
    AL4_system.System_parameters.Clear();
    AL4_system.System_parameters.AddRange(Args);
    try {
      return Test_setup.Output_of(() => C_Save_create_time.M_Main());
    } finally {
      AL4_system.System_parameters.Clear();
      Environment.CurrentDirectory = Old;
    }
  }

  static string Tree() {
    string P = Test_setup.New_dir("sct");
    Directory.CreateDirectory(Path.Combine(P, "d", "sub"));
    File.WriteAllText(Path.Combine(P, "d", "a.txt"), "a");
    File.WriteAllText(Path.Combine(P, "d", "sub", "b.txt"), "b");
    File.SetCreationTime(Path.Combine(P, "d", "a.txt"), new DateTime(2020, 5, 17, 8, 30, 15));
    File.SetLastWriteTime(Path.Combine(P, "d", "a.txt"), new DateTime(2020, 5, 17, 8, 30, 15));
    return P;
  }

  [Fact]
  public void Save_writes_a_line_per_file_below_the_directory() {
    string P = Tree();
    string Out = Run(P, "/s", "d");
    Assert.Equal("", Out);
    string[] Lines = File.ReadAllLines(Path.Combine(P, "d", "created_time_info.txt"));
    string S = C_String_functions.M_Path_sep();
    Assert.Equal(3, Lines.Length);
    Assert.EndsWith(" sub" + S, Lines[0]);
    Assert.EndsWith(" sub" + S + "b.txt", Lines[1]);
    Assert.Equal("2020/05/17 08:30:15 a.txt", Lines[2]);
  }

  [Fact]
  public void Save_with_i_key_uses_the_named_info_file() {
    string P = Tree();
    Run(P, "/s", "/i:times.txt", "d");
    Assert.True(File.Exists(Path.Combine(P, "d", "times.txt")));
    Assert.False(File.Exists(Path.Combine(P, "d", "created_time_info.txt")));
  }

  [Fact]
  public void Restore_reads_the_info_file_back_and_sets_the_times() {
    string P = Tree();
    Run(P, "/s", "d");
    string Out = Run(P, "/r", "d");
    // The info file itself was not there when the times were saved.
    Assert.Equal("Info not found for file: d" + C_String_functions.M_Path_sep() + "created_time_info.txt\r\n", Out);
    Assert.Equal(new DateTime(2020, 5, 17, 8, 30, 15), File.GetCreationTime(Path.Combine(P, "d", "a.txt")));
  }

  [Fact]
  public void Restore_without_an_info_file_says_so() {
    string P = Tree();
    Assert.StartsWith("Info file not found: ", Run(P, "/r", "d"));
  }

  [Fact]
  public void A_wrong_key_prints_Unknown_key() {
    Assert.Equal("Unknown key: /x\r\n", Run(Tree(), "/x", "d"));
  }

  [Fact]
  public void A_missing_directory_prints_Directory_not_found() {
    Assert.Equal("Directory not found: nowhere\r\n", Run(Tree(), "/s", "nowhere"));
  }

  [Fact]
  public void Wrong_arguments_print_the_usage() {
    Assert.StartsWith("Use syntax:", Run(Tree()));
    Assert.StartsWith("Use syntax:", Run(Tree(), "/s", "/r", "d"));
  }
}
}
