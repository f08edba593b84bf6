// C_Memory_stream_contig: a stream kept in one contiguous byte buffer (a fragment of C_Memory_stream, or a whole file read into memory).
using System;

using AL4;

namespace AL4_project {
public class C_Memory_stream_contig : C_Stream {
  public static int First_localize_item_C_Memory_stream_contig = 0;
  public static C_Memory_stream_contig NoneObj_C_Memory_stream_contig;
  public static C_Memory_stream_contig DummyObj_C_Memory_stream_contig;
  public static FixAStr DATA = new FixAStr(new string[]{""});
  // The bytes; F_size of them are data. F_position is where the next read or write starts, and
  // F_capacity the room the buffer keeps for data.
  public DynAByte F_buffer;
  public int F_position;
  public int F_size;
  public int F_capacity;
  public new C_Memory_stream_contig Write {
    set { write = value; }
    get { return (C_Memory_stream_contig)write; }
  }
  public static new Ref_obj New() {
    C_Memory_stream_contig Result = new C_Memory_stream_contig();
    Result.hard_link = new Ref_obj(Result,0);
    Result.weak_link = new Ref_obj(Result,1);
    Result.Write = Result;
    Result.Do.This_obj = Result.weak_link.Obj;
    C_Memory_stream_contig.Do_init_fields_simple(Result);
    C_Memory_stream_contig.Do_init_fields_not_simple(Result);
    return Result.hard_link;
  } // New
  public static void Do_init_fields_simple(C_Memory_stream_contig Result) {
    Result.F_is_closed_stream = false;
    Result.F_Encoding = 0;
    Result.F_Disable_auto_detect = false;
    Result.F_line_buf = "";
    Result.F_size_line_buf = 4096;
    Result.F_position = 0;
    Result.F_size = 0;
    Result.F_capacity = 0;
  } // Do_init_fields_simple
  public static void Do_init_fields_not_simple(C_Memory_stream_contig Result) {
    Result.F_buffer = new DynAByte();
  } // Do_init_fields_not_simple
  public static new Ref_obj New_nofields() {
    C_Memory_stream_contig Result = new C_Memory_stream_contig();
    Result.hard_link = new Ref_obj(Result,2);
    Result.weak_link = new Ref_obj(Result,1);
    Result.Write = Result;
    Result.Do.This_obj = Result.weak_link.Obj;
    return Result.hard_link;
  } // New_nofields
  public static new Ref_obj New_owned(Ref_obj owner) {
    Ref_obj objRef = New();
    objRef.Obj.Owned_by(owner);
    return objRef;
  } // New_owned
  public static void init_class_C_Memory_stream_contig() {
    NoneObj_C_Memory_stream_contig = (C_Memory_stream_contig)New_nofields().Obj;
    NoneObj_C_Memory_stream_contig.hard_link.Count = -1;
    NoneObj_C_Memory_stream_contig.Is_NONE_object = true;
    DummyObj_C_Memory_stream_contig = (C_Memory_stream_contig)New_nofields().Obj;
    NoneObj_C_Memory_stream_contig.write = DummyObj_C_Memory_stream_contig;
    NoneObj_C_Memory_stream_contig.DO = new Noneclass_C_Memory_stream_contig(NoneObj_C_Memory_stream_contig);
    DummyObj_C_Memory_stream_contig.DO = new Noneclass_C_Memory_stream_contig(DummyObj_C_Memory_stream_contig);
  } // init_class_C_Memory_stream_contig
  public override AL4_object NONE_base_obj() {
    return C_Stream.NoneObj_C_Stream;
  } // NONE_base_obj
  public override Ref_obj NONE_obj_instance() {
    return NoneObj_C_Memory_stream_contig.hard_link;
  } // NONE_obj_instance
  public new Methods_C_Memory_stream_contig Do {
    get { return (Methods_C_Memory_stream_contig)DO; }
  }
  public C_Memory_stream_contig() {
    DO = new Methods_C_Memory_stream_contig(this);
  }
  /// <summary>
  /// The whole file X_Path read into a new stream, positioned at its start. A file that cannot be
  /// read gives an empty stream.
  /// </summary>
  public static Ref_obj M_File_to_memory(string X_Path) {
    Ref_obj Result = NoneObj_C_Memory_stream_contig.hard_link;
    Ref_obj Fs = C_File_stream.NoneObj_C_File_stream.hard_link;
    Ref_obj Siz = C_Long_int.St_long.New();
    try {
      AL4_object.Object_assign_hard(ref Result,New().Obj);
      AL4_object.Object_assign_hard(ref Fs,C_File_stream.M_Read_file_stream(X_Path).Obj);
      AL4_object.Object_assign_hard(ref Siz,((C_File_stream)Fs.Obj).Do.M_Size().Obj);
      Siz.Ref_dec_hard();
      ((C_Memory_stream_contig)Result.Obj).Do.M_Set_capacity(C_Long_int.M_To_int(Siz));
      ((C_Memory_stream_contig)Result.Obj).Do.M_Copy_part_of_stream(Fs,Siz);
      ((C_File_stream)Fs.Obj).Do.M_Close();
      ((C_Memory_stream_contig)Result.Obj).Do.M_Rewind();
      return Result;
    } finally {
      Fs.Ref_dec_hard();
      Siz.Discard_struct();
    }
  } // M_File_to_memory
} // C_Memory_stream_contig
public class Methods_C_Memory_stream_contig : Methods_C_Stream {
  public new C_Memory_stream_contig THIS {
    get { return (This_obj == null) ? C_Memory_stream_contig.NoneObj_C_Memory_stream_contig : (C_Memory_stream_contig)This_obj; }
  }
  public Methods_C_Memory_stream_contig(C_Memory_stream_contig obj_this) {
    This_obj = obj_this;
  }
  public Methods_C_Memory_stream_contig() {}
  public override Ref_obj M_Size() {
    return C_Long_int.M_To_long_from_int(((C_Memory_stream_contig)THIS.hard_link.Obj).F_size);
  } // M_Size
  public override Ref_obj M_Position() {
    return C_Long_int.M_To_long_from_int(((C_Memory_stream_contig)THIS.hard_link.Obj).F_position);
  } // M_Position
  /// <summary>
  /// X_Disp 0 counts X_New from the start, 1 from the position, 2 from the end (C_Stream.Names_E_disp);
  /// the new position is kept between 0 and the size.
  /// </summary>
  public override void M_Set_pos(Ref_obj X_New,byte X_Disp) {
    base.M_Set_pos(X_New,X_Disp);
    long P = (long)C_Long_int.M_To_real(X_New);
    switch (X_Disp) {
      case 1:
        P = P + ((C_Memory_stream_contig)THIS.hard_link.Obj).F_position;
        break;
      case 2:
        P = P + ((C_Memory_stream_contig)THIS.hard_link.Obj).F_size;
        break;
    }
    if (P < 0) {
      P = 0;
    }
    if (P > ((C_Memory_stream_contig)THIS.hard_link.Obj).F_size) {
      P = ((C_Memory_stream_contig)THIS.hard_link.Obj).F_size;
    }
    ((C_Memory_stream_contig)THIS.hard_link.Obj.write).F_position = (int)P;
  } // M_Set_pos
  public virtual int M_Capacity() {
    return ((C_Memory_stream_contig)THIS.hard_link.Obj).F_capacity;
  } // M_Capacity
  /// <summary>
  /// Makes room for X_Value bytes. The capacity never drops below the data already held.
  /// </summary>
  public virtual void M_Set_capacity(int X_Value) {
    int C = X_Value;
    if (C < ((C_Memory_stream_contig)THIS.hard_link.Obj).F_size) {
      C = ((C_Memory_stream_contig)THIS.hard_link.Obj).F_size;
    }
    ((C_Memory_stream_contig)THIS.hard_link.Obj.write).F_capacity = C;
    ((C_Memory_stream_contig)THIS.hard_link.Obj).F_buffer.Reallocate(C);
  } // M_Set_capacity
  /// <summary>
  /// Fills X_Dest from the position on, as far as the data goes, and returns how many bytes it got.
  /// </summary>
  public override int M_Read_bytes(ArrayByte X_Dest) {
    C_Memory_stream_contig M = (C_Memory_stream_contig)THIS.hard_link.Obj;
    int N = X_Dest.Count;
    if (N > M.F_size - M.F_position) {
      N = M.F_size - M.F_position;
    }
    for (int I = 0; I < N; I++) {
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {
        AL4_system.check_long_operation();
      }
      X_Dest.set_byte(I,M.F_buffer.get_byte(M.F_position + I));
    }
    ((C_Memory_stream_contig)THIS.hard_link.Obj.write).F_position = M.F_position + N;
    return N;
  } // M_Read_bytes
  /// <summary>
  /// X_Dest gets the next X_Count bytes (fewer at the end of the data); true when all X_Count came.
  /// </summary>
  public override bool M_Load_bytes(ArrayByte X_Dest,int X_Count) {
    C_Memory_stream_contig M = (C_Memory_stream_contig)THIS.hard_link.Obj;
    int N = X_Count;
    if (N > M.F_size - M.F_position) {
      N = M.F_size - M.F_position;
    }
    if (N < 0) {
      N = 0;
    }
    X_Dest.Clear();
    for (int I = 0; I < N; I++) {
      X_Dest.Add(M.F_buffer.get_byte(M.F_position + I));
    }
    ((C_Memory_stream_contig)THIS.hard_link.Obj.write).F_position = M.F_position + N;
    return N == X_Count && N > 0;
  } // M_Load_bytes
  /// <summary>
  /// Writes X_Source at the position, over the data that stands there and on past its end; the
  /// buffer grows as needed. Returns the number of bytes written.
  /// </summary>
  public override int M_Save_bytes(ArrayByte X_Source) {
    C_Memory_stream_contig M = (C_Memory_stream_contig)THIS.hard_link.Obj;
    int N = X_Source.Count;
    if (M.F_position + N > M.F_buffer.Count) {
      M.F_buffer.Reallocate(M.F_position + N);
    }
    for (int I = 0; I < N; I++) {
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {
        AL4_system.check_long_operation();
      }
      M.F_buffer.set_byte(M.F_position + I,X_Source.get_byte(I));
    }
    ((C_Memory_stream_contig)THIS.hard_link.Obj.write).F_position = M.F_position + N;
    if (M.F_position > M.F_size) {
      ((C_Memory_stream_contig)THIS.hard_link.Obj.write).F_size = M.F_position;
    }
    if (M.F_size > M.F_capacity) {
      ((C_Memory_stream_contig)THIS.hard_link.Obj.write).F_capacity = M.F_size;
    }
    return N;
  } // M_Save_bytes
  public override void DESTRUCT() {
    try {
    } finally {
      THIS.F_buffer.Clear();
      base.DESTRUCT();
    }
  } // DESTRUCT
} // Methods_C_Memory_stream_contig
public class Noneclass_C_Memory_stream_contig : Methods_C_Memory_stream_contig {
  public Noneclass_C_Memory_stream_contig(C_Memory_stream_contig obj_this) : base(obj_this) {}
  public override void Erase() {
  } // Erase
  public override Ref_obj M_Size() {
    return C_Long_int.St_long.NoneObj_St_long.hard_link;
  } // M_Size
  public override Ref_obj M_Position() {
    return C_Long_int.St_long.NoneObj_St_long.hard_link;
  } // M_Position
  public override void M_Set_pos(Ref_obj X_New,byte X_Disp) {
  } // M_Set_pos
  public override int M_Capacity() {
    return 0;
  } // M_Capacity
  public override void M_Set_capacity(int X_Value) {
  } // M_Set_capacity
  public override int M_Read_bytes(ArrayByte X_Dest) {
    return 0;
  } // M_Read_bytes
  public override bool M_Load_bytes(ArrayByte X_Dest,int X_Count) {
    return false;
  } // M_Load_bytes
  public override int M_Save_bytes(ArrayByte X_Source) {
    return 0;
  } // M_Save_bytes
} // Noneclass_C_Memory_stream_contig
}
