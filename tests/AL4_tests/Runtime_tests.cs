// Tests of the AL4 runtime rules that the programs rest on.
namespace AL4_tests {
using System;
using AL4;
using AL4_project;
using Xunit;

public class Runtime_tests {
  public Runtime_tests() { Test_setup.Init(); }

  [Fact]
  public void Inc_cnt_counts_entries_of_a_block_called_on_entry_and_exit() {
    long Cnt = 0, Cnt1 = 0;
    for (int I = 0; I < 3; I++) {
      AL4_system.inc_cnt(ref Cnt, ref Cnt1);
      AL4_system.inc_cnt(ref Cnt, ref Cnt1);
    }
    Assert.Equal(3, Cnt);
    // A per-line pair is reset before its entry, so a pass left without its exit step still
    // lets the next entry count.
    long Line = 0, Line1 = 0;
    Line1 = 0; AL4_system.inc_cnt(ref Line, ref Line1);
    Line1 = 0; AL4_system.inc_cnt(ref Line, ref Line1);
    Assert.Equal(2, Line);
  }

  [Fact]
  public void Delete_range_empties_a_list_and_counts_objects_down() {
    DynAStr S = new DynAStr();
    S.Add("a"); S.Add("b"); S.Add("c");
    S.Delete_range(1, 1);
    Assert.Equal(new[] { "a", "c" }, new[] { S[0], S[1] });
    S.Delete_range(0, int.MaxValue);
    Assert.Equal(0, S.Count);
    Ref_obj O = C_Text_file.NoneObj_C_Text_file.hard_link;
    AL4_object.Object_assign_hard(ref O, C_Text_file.New().Obj);
    DynAObjHard L = new DynAObjHard(C_Text_file.NoneObj_C_Text_file.hard_link);
    L.Add(O);
    Assert.Equal(4, O.Count);
    L.Delete_range(0, 2147483647L);
    Assert.Equal(0, L.Count);
    Assert.Equal(2, O.Count);
    Assert.False(AL4_system.Is_none(O));
  }

  // A slice's positions count from its own start, as its indexer does.
  [Fact]
  public void IndexOf_on_a_slice_gives_the_position_within_the_slice() {
    DynAObjHard L = new DynAObjHard(C_Text_file.NoneObj_C_Text_file.hard_link);
    Ref_obj A = C_Text_file.New(), B = C_Text_file.New(), C = C_Text_file.New();
    L.Add(A); L.Add(B); L.Add(C);
    Assert.Equal(1, new FixAObj(L, 1, 2).IndexOf(C));
    DynAInt N = new DynAInt();
    N.Add(5); N.Add(6); N.Add(7);
    Assert.Equal(1, new FixAInt(N, 1, 2).IndexOf(7));
  }

  // Pascal's shr, which the hex conversion uses, shifts zeros in: -5 is FFFFFFFB.
  [Fact]
  public void Hex_of_a_negative_number_has_eight_digits() {
    Assert.Equal("FFFFFFFB", C_String_functions.M_Hex(-5, 1));
  }

  [Fact]
  public void A_discarded_local_structure_stays_alive_where_it_was_cloned_to() {
    Ref_obj A = C_Long_int.M_To_long_from_int(42);
    Ref_obj Kept = ((Structure_any)A.Obj).Clone();
    A.Discard_struct();
    Assert.False(Kept.Obj.Is_NONE_object);
    Assert.Equal(42, C_Long_int.M_To_int(Kept));
  }

  [Fact]
  public void A_negative_long_converts_to_its_int_and_compares_by_its_low_half() {
    Ref_obj L = C_Long_int.M_To_long_from_int(-5);
    Assert.Equal(-5, C_Long_int.M_To_int(L));
    Assert.Equal(1, C_Long_int.M_Compare_to_int(L, -10));
  }

  [Fact]
  public void A_large_long_is_written_with_all_its_digits() {
    Assert.Equal("1234567890123460000", C_Long_int.M_S(C_Long_int.M_To_long(1234567890123456789.0)));
  }

  // With no decimals there is no point; a following 5 rounds half to even for a non-negative
  // count and half up for a negative one.
  [Fact]
  public void Float_text_rounds_to_its_decimals() {
    Assert.Equal("2", C_Mathematics.M_S_float(2.3, 0));
    Assert.Equal("3", C_Mathematics.M_S_float(2.6, 0));
    Assert.Equal("2.36", C_Mathematics.M_S_float(2.355, 2));
    Assert.Equal("2.35", C_Mathematics.M_S_float(2.345, -2));
  }

  // A bracketed word list ends at its "]", also when its last word is chosen.
  [Fact]
  public void A_date_template_word_list_ends_at_its_bracket() {
    Ref_obj T = C_Date_time.M_Add_minutes(C_Date_time.M_Date(2024, 3, 5), 14 * 60 + 30);
    Assert.Equal("afternoon at 14:30", C_Date_time.M_Format(T, "[a:morning:afternoon] at [HH:mm]"));
  }

  [Fact]
  public void Int_pow_clamps_a_product_that_wraps_to_a_positive_value() {
    Assert.Equal(int.MaxValue, C_Mathematics.M_Int_pow(100000, 2));
  }

  // The error stream is read while the output is, so a child that fills the output pipe is not
  // left waiting.
  [Fact]
  public void Execute_program_reads_much_output_with_both_streams_redirected() {
    var T = System.Threading.Tasks.Task.Run(() => C_System_functions.M_execute_program_LOCAL("/bin/sh", "-c \"head -c 300000 /dev/zero\"", 3));
    Assert.True(T.Wait(30000));
    Assert.Equal(300000, T.Result.Length);
  }

  [Fact]
  public void A_memory_stream_read_to_its_end_then_written_keeps_all_bytes() {
    Ref_obj M = C_Memory_stream.New();
    DynAByte B = new DynAByte();
    B.Add(1); B.Add(2); B.Add(3);
    ((C_Memory_stream)M.Obj).Do.M_Save_bytes(B);
    ((C_Memory_stream)M.Obj).Do.M_Rewind();
    for (int I = 0; I < 3; I++) ((C_Memory_stream)M.Obj).Do.M_Read_byte();
    ((C_Memory_stream)M.Obj).Do.M_Save_bytes(B);
    ((C_Memory_stream)M.Obj).Do.M_Rewind();
    DynAByte R = new DynAByte();
    R.Allocate(10);
    Assert.Equal(6, ((C_Memory_stream)M.Obj).Do.M_Read_bytes(R));
  }

  // After the BOM, 4094 letters end the first 4096-byte read chunk inside the euro sign.
  [Fact]
  public void A_utf8_line_whose_character_straddles_a_read_chunk_is_decoded_whole() {
    string D = Test_setup.New_dir("utf8");
    string F = System.IO.Path.Combine(D, "a.txt");
    string Line = new string('a', 4094) + "\u20ac";
    System.IO.File.WriteAllText(F, Line + "\n", new System.Text.UTF8Encoding(true));
    Ref_obj S = C_File_stream.M_Read_file_stream(F);
    Assert.Equal(Line, ((C_File_stream)S.Obj).Do.M_Get_line());
  }
}
}
