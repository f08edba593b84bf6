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
}
}
