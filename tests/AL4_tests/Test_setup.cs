// The programs keep their state in static fields, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AL4_tests {
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using AL4;
using AL4_project;

// Sets the shared classes up once for the runtime and shared class tests, the way the programs'
// Main does: every init_class_ first, then the non-simple fields of the NONE and dummy objects.
// The programs' own tests start the programs instead (Run_program).
public static class Test_setup {
  static bool Done;
  public static void Init() {
    if (Done) {
      return;
    }
    Done = true;
    AL4_object.init_class_AL4_object();
    C_System_functions.init_class_C_System_functions();
    C_String_functions.init_class_C_String_functions();
    C_File_path.init_class_C_File_path();
    C_Date_time.init_class_C_Date_time();
    C_Text_file.init_class_C_Text_file();
    C_Mathematics.init_class_C_Mathematics();
    C_Log_html.init_class_C_Log_html();
    C_Stream.init_class_C_Stream();
    C_File_stream.init_class_C_File_stream();
    C_Memory_stream.init_class_C_Memory_stream();
    C_Memory_stream_contig.init_class_C_Memory_stream_contig();
    C_Config.init_class_C_Config();
    C_Long_int.init_class_C_Long_int();
    C_NATIVE_String_functions.init_class_C_NATIVE_String_functions();
    C_NATIVE_Mathematics.init_class_C_NATIVE_Mathematics();
    C_NATIVE_Date_time.init_class_C_NATIVE_Date_time();
    C_NATIVE_Log_html.init_class_C_NATIVE_Log_html();
    C_NATIVE_File_stream.init_class_C_NATIVE_File_stream();
    C_NATIVE_Configuration.init_class_C_NATIVE_Configuration();
    C_File_path.St_file_detail.init_class_St_file_detail();
    C_Date_time.St_date_time.init_class_St_date_time();
    C_Long_int.St_long.init_class_St_long();
    C_Memory_stream.Do_init_fields_not_simple(C_Memory_stream.NoneObj_C_Memory_stream);
    C_Memory_stream.Do_init_fields_not_simple(C_Memory_stream.DummyObj_C_Memory_stream);
  }

  // A new empty folder under the system's temporary folder.
  public static string New_dir(string Name) {
    string D = Path.Combine(Path.GetTempPath(), "AL4_tests_" + Name + "_" + Guid.NewGuid().ToString("N"));
    Directory.CreateDirectory(D);
    return D;
  }

  // The folder of the test assembly, where the referenced programs are copied.
  public static readonly string Bin_dir = Path.GetDirectoryName(new Uri(typeof(Test_setup).Assembly.CodeBase).LocalPath);

  // Starts Exe (a program beside the test assembly, or a path) under mono in folder Dir with
  // Args, an empty input and the environment changed by Env (a null value removes the
  // variable); returns what it printed, after it ends or is stopped after Timeout_s seconds.
  public static string Run_program(string Exe, string Dir, IDictionary<string, string> Env, int Timeout_s, params string[] Args) {
    var Psi = new ProcessStartInfo("mono") {
      Arguments = "\"" + Path.Combine(Bin_dir, Exe) + "\" " + string.Join(" ", Args),
      WorkingDirectory = Dir, UseShellExecute = false,
      RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
    };
    foreach (var E in Env ?? new Dictionary<string, string>()) {
      if (E.Value == null) {
        Psi.EnvironmentVariables.Remove(E.Key);
      } else {
        Psi.EnvironmentVariables[E.Key] = E.Value;
      }
    }
    var Sb = new System.Text.StringBuilder();
    using (var P = new Process { StartInfo = Psi }) {
      DataReceivedEventHandler Add = (S, A) => { if (A.Data != null) lock (Sb) Sb.Append(A.Data).Append('\n'); };
      P.OutputDataReceived += Add;
      P.ErrorDataReceived += Add;
      P.Start();
      P.BeginOutputReadLine();
      P.BeginErrorReadLine();
      P.StandardInput.Close();
      if (!P.WaitForExit(Timeout_s * 1000)) {
        P.Kill();
        throw new TimeoutException(Exe + " " + string.Join(" ", Args) + " did not end in " + Timeout_s + " s:\n" + Sb);
      }
      P.WaitForExit();
    }
    lock (Sb) return Sb.ToString();
  }

  // Runs Action with everything written through AL4_system.Write captured, and an empty console
  // input (the programs wait for Enter after a message); returns what was written.
  public static string Output_of(Action Action) {
    var Sb = new System.Text.StringBuilder();
    Action<string> Old = AL4_system.Redirect_write;
    TextReader Old_in = Console.In;
    AL4_system.Redirect_write = S => Sb.Append(S);
    Console.SetIn(new StringReader(""));
    try {
      Action();
    } finally {
      AL4_system.Redirect_write = Old;
      Console.SetIn(Old_in);
    }
    return Sb.ToString();
  }
}
}
