// Save_create_time's jobs, run through the program from its own Main (the exe under mono).
namespace AL4_tests {
using System;
using System.IO;
using Xunit;

public class Save_create_time_tests {
  // Runs the program in Dir with Args (paths are given relative, since an argument starting with
  // '/' is a key), and returns what it printed.
  static string Run(string Dir, params string[] Args) {
    return Test_setup.Run_program("Save_create_time.exe", Dir, null, 60, Args);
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
    Assert.Equal("", Run(P, "/s", "d"));
    string[] Lines = File.ReadAllLines(Path.Combine(P, "d", "created_time_info.txt"));
    string S = Path.DirectorySeparatorChar.ToString();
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
  public void Restore_reads_the_info_file_back() {
    string P = Tree();
    Run(P, "/s", "d");
    string Out = Run(P, "/r", "d");
    // Every file found its line but the info file itself, which was not there when the times were
    // saved. (Mono on Linux cannot set a creation time, so the times set are not checked here.)
    Assert.Equal("Info not found for file: d" + Path.DirectorySeparatorChar + "created_time_info.txt\n", Out);
  }

  [Fact]
  public void Restore_without_an_info_file_says_so() {
    Assert.StartsWith("Info file not found: ", Run(Tree(), "/r", "d"));
  }

  [Fact]
  public void A_wrong_key_prints_Unknown_key() {
    Assert.Equal("Unknown key: /x\n", Run(Tree(), "/x", "d"));
  }

  [Fact]
  public void A_missing_directory_prints_Directory_not_found() {
    Assert.Equal("Directory not found: nowhere\n", Run(Tree(), "/s", "nowhere"));
  }

  [Fact]
  public void Wrong_arguments_print_the_usage() {
    Assert.StartsWith("Use syntax:", Run(Tree()));
    Assert.StartsWith("Use syntax:", Run(Tree(), "/s", "/r", "d"));
  }

  [Fact]
  public void Restore_reports_a_saved_time_more_than_3_s_after_the_file_time() {
    string P = Tree(), Info = Path.Combine(P, "d", "created_time_info.txt");
    // a.txt was written at 08:30:15; Mono on Linux reads the creation time as the earlier of the
    // modify and change times, so that is the time the restore check reads back.
    File.WriteAllText(Info, "2020/05/17 08:30:25 a.txt\r\n");
    Assert.Contains("Could not restore creation time for file: d" + Path.DirectorySeparatorChar + "a.txt", Run(P, "/r", "d"));
    File.WriteAllText(Info, "2020/05/17 08:30:17 a.txt\r\n");
    Assert.DoesNotContain("Could not restore creation time", Run(P, "/r", "d"));
  }

  // The program's file class, called directly: a copy onto the source path itself must not delete it.
  [Fact]
  public void Copying_a_file_onto_itself_keeps_it() {
    Test_setup.Init();
    string A = Path.Combine(Tree(), "d", "a.txt");
    AL4_project.C_File_path.M_Copy_file(A, A);
    Assert.Equal("a", File.ReadAllText(A));
  }
}
}
