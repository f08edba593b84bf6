// Tests of the shared classes' rules that the three programs use.
namespace AL4_tests {
using System;
using System.IO;
using AL4;
using AL4_project;
using Xunit;

public class Shared_class_tests {
  /// <summary>
  /// Each test first calls Test_setup.Init, since xUnit builds a new instance of the class for
  /// every test.
  /// </summary>
  public Shared_class_tests() { Test_setup.Init(); }

  [Fact]
  public void Catalog_lists_folders_first_with_the_path_separator() {
    string D = Test_setup.New_dir("catalog");
    Directory.CreateDirectory(Path.Combine(D, "sub"));
    File.WriteAllText(Path.Combine(D, "a.txt"), "a");
    DynAStr L = new DynAStr();
    C_File_path.M_Catalog(D, L);
    Assert.Equal(2, L.Count);
    // The folder is listed before the file and ends in the separator from M_Path_sep; the file
    // name carries none.
    Assert.Equal("sub" + C_String_functions.M_Path_sep(), L[0]);
    Assert.Equal("a.txt", L[1]);
  }

  [Fact]
  public void Config_stores_reads_and_deletes_a_value() {
    // A fresh GUID name per run keeps values from earlier runs out of this configuration.
    string Path_cfg = "Cfg_" + Guid.NewGuid().ToString("N");
    Ref_obj W = C_Config.M_New_write_config("AL4_tests", 0, Path_cfg);
    ((C_Config)W.Obj).Do.M_Set_s("C_Hello", "M_Main M_Unused");
    Ref_obj R = C_Config.M_New_read_config("AL4_tests", 0, Path_cfg);
    Assert.True(((C_Config)R.Obj).Do.M_Present("C_Hello"));
    Assert.Equal("M_Main M_Unused", ((C_Config)R.Obj).Do.M_Str("C_Hello"));
    ((C_Config)W.Obj).Do.M_Delete_value("C_Hello");
    // R reports the value gone after W deletes it, so a reader sees changes made after it was
    // opened.
    Assert.False(((C_Config)R.Obj).Do.M_Present("C_Hello"));
    // A configuration opened for reading writes nothing.
    ((C_Config)R.Obj).Do.M_Set_s("C_Other", "x");
    Assert.False(((C_Config)R.Obj).Do.M_Present("C_Other"));
  }

  [Fact]
  public void File_to_memory_then_copied_to_a_file_stream_gives_the_same_bytes() {
    string D = Test_setup.New_dir("memory");
    string Src = Path.Combine(D, "Compiler_messages.html");
    string Dst = Path.Combine(D, "copy.html");
    byte[] Data = new byte[5000];
    // Each byte is I*7 cut to eight bits; for example, I=40 gives 280, kept as 24. The file is
    // therefore not all one value, and a misplaced chunk shows in the compare.
    for (int I = 0; I < Data.Length; I++) Data[I] = (byte)(I * 7);
    File.WriteAllBytes(Src, Data);
    Ref_obj M = C_Memory_stream_contig.M_File_to_memory(Src);
    Assert.Equal(5000, C_Long_int.M_To_int(((C_Memory_stream_contig)M.Obj).Do.M_Size()));
    Ref_obj F = C_File_stream.M_Write_file_stream(Dst, false);
    ((C_Memory_stream_contig)M.Obj).Do.M_Rewind();
    ((C_File_stream)F.Obj).Do.M_Copy_stream(M);
    ((C_File_stream)F.Obj).Do.M_Close();
    Assert.Equal(Data, File.ReadAllBytes(Dst));
  }

  [Fact]
  public void File_to_memory_of_a_missing_file_is_empty() {
    // The path lies in a new empty folder, so the file cannot exist; the call gives an empty
    // stream of size 0.
    Ref_obj M = C_Memory_stream_contig.M_File_to_memory(Path.Combine(Test_setup.New_dir("none"), "no.html"));
    Assert.Equal(0, C_Long_int.M_To_int(((C_Memory_stream_contig)M.Obj).Do.M_Size()));
  }
}
}
