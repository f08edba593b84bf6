/*
 * Opens, sizes, seeks, reads, writes and closes files for C_File_stream objects by keeping each
 * open BufferedStream in the shared NATIVE_File_stream.All_streams list and handing out its index
 * as an integer handle. The M_..._file_stream factories build an object with New, store the path
 * and a mode number from 0 to 4, then call M_file_stream_open, which picks a free slot, maps the
 * mode to FileMode, FileAccess and FileShare, and returns the handle kept in F_Handle. The other
 * static members take that handle and return early for values below 1, at or past the list's
 * count, or on a null slot. Sizes and positions travel as low and high int halves of a 64-bit
 * value. M_do_Close closes a stream but keeps its slot, and M_destroy_file_stream then frees the
 * slot for reuse.
 */
using System;
using System.IO;
using System.Threading;
//26.10.2018
//27.10.2018
//03.11.2018
//17.11.2018
//19.11.2018
//23.11.2018
//28.11.2018
//08.12.2018
//12.12.2018
//19.12.2018
//18.12.2019
//20.12.2019
//24.12.2019
//11.01.2020
//26.02.2020
//12.04.2020
//13.04.2020
using System.Linq;
using System.Runtime.CompilerServices;
using AL4;
namespace AL4_project
{
    public class C_File_stream : C_Stream
    {
	public static int First_localize_item_C_File_stream;
	//C_File_stream
	public static C_File_stream NoneObj_C_File_stream;
	public static C_File_stream DummyObj_C_File_stream;
	/// <summary>
	/// Display names for the mode numbers, in the same order as the switch in M_file_stream_open:
	/// index 0 is read, 3 read anyway and 4 read-write anyway.
	/// </summary>
	public static String[] Names_E_mode_file;
	public string F_Path = "";
	/// <summary>
	/// Index of this object's stream in NATIVE_File_stream.All_streams; 0 is what
	/// M_file_stream_open returns on failure, and slot 0 is never handed out as a handle.
	/// </summary>
	public int F_Handle;
	/// <summary>
	/// Mode number given to M_file_stream_open: 0 read, 1 write with create, 2 read-write shared
	/// with no one, 3 read while others may write and delete, 4 read-write with that same sharing.
	/// </summary>
	public byte F_Mode;
	/// <summary>
	/// Set to true only by M_Write_file_stream, and only when X_Can_read is false.
	/// </summary>
	public bool F_Write_only;
	public C_File_stream Write { 
		get{
			return((C_File_stream)write);
		}
		set{
			write = value;
		}
	}
	//C_File_stream
	public static Ref_obj New(){
		// The write link points at the object itself, so the factories' field writes through write
		// land on the same object whose fields they then pass to M_file_stream_open; the method
		// table is bound before any field is set.
		C_File_stream Result = new C_File_stream();
		Result.hard_link = new Ref_obj(Result,0);
		Result.weak_link = new Ref_obj(Result,1);
		Result.Write = Result;
		
		Result.Do.This_obj = Result.weak_link.Obj;
                Do_init_fields_simple(Result);
		Do_init_fields_not_simple(Result);
		return Result.hard_link;
            }
        /// <summary>
        /// Gives the inherited stream fields and this class's fields their defaults, with F_Handle
        /// 0 meaning no open stream and a 4096 line buffer size.
        /// </summary>
        public static void Do_init_fields_simple(C_File_stream Result){
            Result.F_is_closed_stream = false;
            Result.F_Encoding = 0;
            Result.F_Disable_auto_detect = false;
            Result.F_line_buf = "";
            Result.F_size_line_buf = 4096;
	    Result.F_Handle = 0;
	    Result.F_Path = "";
	    Result.F_Mode = 0;
	    Result.F_Write_only = false;
        }
        
        public static void Do_init_fields_not_simple(C_File_stream Result){
        }
	/// <summary>
	/// Same as New but skips both field initialisers; init_class_C_File_stream uses it for the NONE
	/// and Dummy objects.
	/// </summary>
	public static Ref_obj New_nofields(){
		C_File_stream Result = new C_File_stream();
		Result.hard_link = new Ref_obj(Result,2);
		Result.weak_link = new Ref_obj(Result,1);
		Result.Write = Result;
		
		Result.Do.This_obj = Result.weak_link.Obj;
		return Result.hard_link;
	}
        
	public static Ref_obj New_owned(Ref_obj owner){
            Ref_obj result;
            result = New();
            result.Obj.Owned_by(owner);
            return result;
        }
	public C_File_stream(){
		DO = new Methods_C_File_stream(this);
	}
	/// <summary>
	/// Must run before the open factories, which start from NoneObj_C_File_stream.hard_link. The
	/// NONE object's write link is redirected to the Dummy object, so writes aimed at NONE fall on
	/// Dummy, and both get Noneclass_C_File_stream, whose methods do nothing.
	/// </summary>
	public static void init_class_C_File_stream(){
		NoneObj_C_File_stream = (C_File_stream)New_nofields().Obj;
		NoneObj_C_File_stream.hard_link.Count = -1;
		NoneObj_C_File_stream.Is_NONE_object = true;
		DummyObj_C_File_stream = (C_File_stream)New_nofields().Obj;
		NoneObj_C_File_stream.write = DummyObj_C_File_stream;
		NoneObj_C_File_stream.DO = new Noneclass_C_File_stream(NoneObj_C_File_stream);
		DummyObj_C_File_stream.DO = new Noneclass_C_File_stream(DummyObj_C_File_stream);
	}
	public override AL4_object NONE_base_obj(){
		return(C_Stream.NoneObj_C_Stream);
	}
	public override Ref_obj NONE_obj_instance(){
		return(NoneObj_C_File_stream.hard_link);
	}
	public Methods_C_File_stream Do{
		get{
			return((Methods_C_File_stream)DO);
		}
	}
        
        /// <summary>
        /// Mode 0 opens an existing file for reading and lets other handles only read it; if
        /// opening fails, F_Handle is 0 and the object is still returned.
        /// </summary>
        public static Ref_obj M_Read_file_stream(string X_Path){
            Ref_obj Result = NoneObj_C_File_stream.hard_link;
            AL4_object.Object_assign_hard(ref Result, New().Obj);
                ((C_File_stream)Result.Obj.write).F_Path = X_Path;
                ((C_File_stream)Result.Obj.write).F_Mode = 0;
                ((C_File_stream)Result.Obj.write).F_Handle = M_file_stream_open(((C_File_stream)Result.Obj).F_Path, ((C_File_stream)Result.Obj).F_Mode);
            return Result;
        }
        /// <summary>
        /// Mode 3 reads like mode 0 but lets other handles write to and delete the file while it is
        /// open.
        /// </summary>
        public static Ref_obj M_Anyway_read_file_stream(string X_Path){
            Ref_obj Result = NoneObj_C_File_stream.hard_link;
            AL4_object.Object_assign_hard(ref Result, New().Obj);
                ((C_File_stream)Result.Obj.write).F_Path = X_Path;
                ((C_File_stream)Result.Obj.write).F_Mode = 3;
                ((C_File_stream)Result.Obj.write).F_Handle = M_file_stream_open(((C_File_stream)Result.Obj).F_Path, ((C_File_stream)Result.Obj).F_Mode);
            return Result;
        }
        /// <summary>
        /// Mode 4 opens or creates the file for reading and writing, with the same wide sharing as
        /// mode 3.
        /// </summary>
        public static Ref_obj M_Anyway_read_write_file_stream(string X_Path){
            Ref_obj Result = NoneObj_C_File_stream.hard_link;
            AL4_object.Object_assign_hard(ref Result, New().Obj);
                ((C_File_stream)Result.Obj.write).F_Path = X_Path;
                ((C_File_stream)Result.Obj.write).F_Mode = 4;
                ((C_File_stream)Result.Obj.write).F_Handle = M_file_stream_open(((C_File_stream)Result.Obj).F_Path, ((C_File_stream)Result.Obj).F_Mode);
            return Result;
        }
        public static Ref_obj M_Write_file_stream(string X_Path, bool X_Can_read){
            Ref_obj Result = NoneObj_C_File_stream.hard_link;
            byte Lv_mode = 0;
            C_System_functions.M_Stop_if_test(X_Path);
            // Mode 1 truncates or creates the file for writing only; X_Can_read switches to mode
            // 2, which opens or creates it read-write and shares it with no one.
            Lv_mode = 1;
            if (X_Can_read){
                Lv_mode = 2;
            }
            AL4_object.Object_assign_hard(ref Result, New().Obj);
                ((C_File_stream)Result.Obj.write).F_Path = X_Path;
                ((C_File_stream)Result.Obj.write).F_Mode = Lv_mode;
                if (!X_Can_read){
                    ((C_File_stream)Result.Obj.write).F_Write_only = true;
                }
                ((C_File_stream)Result.Obj.write).F_Handle = M_file_stream_open(((C_File_stream)Result.Obj).F_Path, ((C_File_stream)Result.Obj).F_Mode);
            return Result;
        }
        
        public static int M_file_stream_open(string X_Path, byte X_Mode){
            int Result = 0;
            // On first use, slot 0 is filled with null so that no real stream ever gets handle 0,
            // which stands for failure.
            if (NATIVE_File_stream.All_streams.Count() == 0){
                NATIVE_File_stream.All_streams.Add(null);
            }
            // Reuses the last free slot, and a result of 0 or -1 means only the reserved slot is
            // free, so a new null slot is appended. Example: [null, s1, null, s3] gives handle 2;
            // [null, s1] appends and also gives 2.
            int Lv_handle = NATIVE_File_stream.All_streams.LastIndexOf(null);
            if (Lv_handle <= 0){
                Lv_handle = NATIVE_File_stream.All_streams.Count();
                NATIVE_File_stream.All_streams.Add(null);
            }
            // Defaults for mode 0 and for any number outside 1 to 4: read an existing file while
            // others may read too.
            FileAccess Lv_access = FileAccess.Read;
            FileMode Lv_open_mode = FileMode.Open;
            FileShare Lv_share = FileShare.Read;
            switch (X_Mode) {
                case 1: Lv_access = FileAccess.Write; Lv_open_mode = FileMode.Create;
	        break;
                case 2: Lv_access = FileAccess.ReadWrite; Lv_open_mode = FileMode.OpenOrCreate; Lv_share = FileShare.None;
	        break;
                case 3: Lv_share = FileShare.Read |FileShare.Write|FileShare.Delete;
	        break;
                case 4: Lv_access = FileAccess.ReadWrite; Lv_share = FileShare.Read |FileShare.Write|FileShare.Delete; Lv_open_mode = FileMode.OpenOrCreate;
	        break;
            }
            bool Lv_done = false;
            FileStream Lv_file_stream = null;
            // Up to five attempts. An exception moves straight to the next attempt and is passed
            // to AL4_system.Any_exception only on the last one; an invalid handle without an
            // exception waits one millisecond first.
            for (int Li = 5; !Lv_done && Li >=  1; Li -= 1){
                try {
                    Lv_file_stream = new FileStream(X_Path, Lv_open_mode, Lv_access, Lv_share);
                    // When the handle is -1, the open is repeated once with the path from
                    // System_functions.Short_path before the attempt is judged.
                    if (Lv_file_stream.Handle == new IntPtr(-1)){
                        Lv_file_stream = new FileStream(System_functions.Short_path(X_Path), Lv_open_mode, Lv_access, Lv_share);
                    }
                    Lv_done = Lv_file_stream.Handle != new IntPtr(-1);
                    if (!Lv_done){
                        Thread.Sleep(1);
                    }
                    else{
                        // The FileStream is wrapped in a 16384-byte buffer and stored in the slot
                        // reserved above.
                        NATIVE_File_stream.All_streams[Lv_handle] = new BufferedStream(Lv_file_stream, 16384);
                    }
                }
                catch(Exception Lv_e){
                    if (Li <= 1){
                        AL4_system.Any_exception(Lv_e);
                    }
                }
            }
            // On failure the reserved slot stays null, and the next open can take it.
            if (Lv_done){
                Result = Lv_handle;
            }
            else{
                Result = 0;
            }
            return Result;
        }
        /// <summary>
        /// Only frees the slot for reuse by M_file_stream_open; it does not close the stream, which
        /// is left to M_do_Close.
        /// </summary>
        public static void M_destroy_file_stream(int X_Handle){
            if (((X_Handle < 1) || (X_Handle >= NATIVE_File_stream.All_streams.Count())) || NATIVE_File_stream.All_streams[X_Handle] == null){
                return;
            }
            NATIVE_File_stream.All_streams[X_Handle] = null;
        }
        /// <summary>
        /// Writes the length as two ints, the low 32 bits in element 0 and the high bits in element
        /// 1. Example: 5,000,000,000 bytes gives 705,032,704 and 1. X_lo_hi stays untouched for a
        /// bad handle, a set closed flag, an unreadable stream or any exception, which is
        /// swallowed.
        /// </summary>
        public static void M_get_Size(int X_Handle, bool X_Is_closed, ArrayInt X_lo_hi){
            try {
                if (X_Handle >= 1 && X_Handle < NATIVE_File_stream.All_streams.Count() && NATIVE_File_stream.All_streams[X_Handle] != null && !X_Is_closed){
                    BufferedStream xx_hidden_strm = NATIVE_File_stream.All_streams[X_Handle];
                    if (!xx_hidden_strm.CanRead) {return;}
                    X_lo_hi.set_int((0),(int)(xx_hidden_strm.Length));
                    X_lo_hi.set_int((1),(int)(xx_hidden_strm.Length >> 32));
                }
            }
            catch (System.Exception Lv_e)
            {
            }
        }
        /// <summary>
        /// Takes the two halves in the layout M_get_Size produces and sets the length only on a
        /// writable stream, swallowing exceptions. Example: lo -1 with hi 0 gives 4,294,967,295.
        /// </summary>
        public static void M_set_Size1(int X_Handle, bool X_Is_closed, ArrayInt X_lo_hi){
            try {
                if (X_Handle >= 1 && X_Handle < NATIVE_File_stream.All_streams.Count() && NATIVE_File_stream.All_streams[X_Handle] != null && !X_Is_closed){
                    BufferedStream xx_hidden_strm = NATIVE_File_stream.All_streams[X_Handle];
                    if (!xx_hidden_strm.CanWrite) {return;}
                    // The high half is shifted as 64 bits. The low half is read as unsigned, so
                    // a lo with the top bit set does not fill the high word with ones.
                    long Lv_L = (long)(uint)X_lo_hi.get_int((0)) | (long)X_lo_hi.get_int((1)) << 32;
                    xx_hidden_strm.SetLength(Lv_L);
                }
            }
            catch (System.Exception Lv_e)
            {
            }
        }
        /// <summary>
        /// Same split as M_get_Size but for the current position; there is no try block, so an
        /// exception from Position reaches the caller.
        /// </summary>
        public static void M_get_Position(int X_Handle, bool X_Is_closed, ArrayInt X_lo_hi){
            if (X_Handle >= 1 && X_Handle < NATIVE_File_stream.All_streams.Count() && NATIVE_File_stream.All_streams[X_Handle] != null){
                if (X_Is_closed){
                    return;
                }
                long Lv_L = NATIVE_File_stream.All_streams[X_Handle].Position;
                X_lo_hi.set_int((0),(int)(Lv_L));
                X_lo_hi.set_int((1),(int)(Lv_L >> 32));
            }
        }
        public static void M_do_Set_pos(int X_Handle, int X_New_lo, int X_New_hi, byte X_Disp){
            try {
                if (X_Handle < 1 || X_Handle >= NATIVE_File_stream.All_streams.Count() || NATIVE_File_stream.All_streams[X_Handle] == null){
                    return;
                }
                BufferedStream xx_hidden_strm = NATIVE_File_stream.All_streams[X_Handle];
                if (!xx_hidden_strm.CanSeek) {return;}
                // When the position lies past the end, the file is first grown to that position
                // and the buffer flushed, before the new offset is worked out from Position and
                // Length.
                if (xx_hidden_strm.Position > xx_hidden_strm.Length){
                    xx_hidden_strm.SetLength(xx_hidden_strm.Position);
                }
                xx_hidden_strm.Flush();
                // The new offset is rebuilt from two halves, like M_set_Size1, with the low half
                // unsigned and the high word shifted as 64 bits. X_Disp 0 counts from the start, 1
                // from the current position and 2 from the end.
                long Lv_new_position = (long)(uint)X_New_lo | (long)X_New_hi << 32;
                // Any X_Disp other than 1 or 2 counts from the start. Example: X_Disp 2 with lo
                // -10 and hi -1 combines to -10 and, on a 100-byte stream, gives 90.
                switch (X_Disp) {
                case 1:
                Lv_new_position = Lv_new_position + xx_hidden_strm.Position;
                break;
                case 2:
                Lv_new_position = xx_hidden_strm.Length + Lv_new_position;
                break;
                }
                // The target is clamped to 0 through Length, so a seek never goes before the start
                // or past the end; position 20 with X_Disp 1 and offset -30 ends at 0.
                if (Lv_new_position <0){
                    Lv_new_position = 0;
                }
                if (Lv_new_position >= xx_hidden_strm.Length){
                    Lv_new_position = xx_hidden_strm.Length;
                }
                xx_hidden_strm.Seek(Lv_new_position, SeekOrigin.Begin);
            }
            catch(Exception Lv_e){
            }
        }
        /// <summary>
        /// Closes the buffered stream, which also closes the FileStream under it, but leaves the
        /// slot filled; the size and position helpers take X_Is_closed so they can skip such a
        /// stream.
        /// </summary>
        public static void M_do_Close(int X_Handle){
            try {
                if (X_Handle < 1 || X_Handle >= NATIVE_File_stream.All_streams.Count() || NATIVE_File_stream.All_streams[X_Handle] == null){
                    return;
                }
                BufferedStream Lv_str_obj = NATIVE_File_stream.All_streams[X_Handle];
                if (Lv_str_obj != null){
                    Lv_str_obj.Close();
                }
            }
            catch (System.Exception Lv_e)
            {
                AL4_system.Any_exception(Lv_e);
            }
        }
        /// <summary>
        /// Clamps negative values to 0, so -3 gives 0 and 7 gives 7.
        /// </summary>
        public static int M_minimum_index(int X_I){
            int Result = 0;
            
            Result = X_I;
            if (X_I <0){
                Result = 0;
            }
            return Result;
        }
        /// <summary>
        /// Reads at most X_Dest.Count bytes, capped at what remains before the end, and copies only
        /// the bytes read to the front of X_Dest, so later elements keep their old values. Example:
        /// Count 4096, Length 10000, Position 8000 reads up to 2000. Returns 0 for a bad handle, an
        /// unreadable stream, end of file, or when Read throws.
        /// </summary>
        public static int M_do_Read_bytes(int X_Handle, ArrayByte X_Dest){
        	int Result = 0;
            if (X_Handle < 1 || X_Handle >= NATIVE_File_stream.All_streams.Count() || NATIVE_File_stream.All_streams[X_Handle] == null){
                return 0;
            }
            BufferedStream xx_hidden_strm = NATIVE_File_stream.All_streams[X_Handle];
            if (!xx_hidden_strm.CanRead) {return 0;}
            try {
                byte[] Lv_temporary = new byte[X_Dest.Count];
                int Lv_sz1 = X_Dest.Count;
                if (Lv_sz1 > xx_hidden_strm.Length - xx_hidden_strm.Position){
                    Lv_sz1 = (int)(xx_hidden_strm.Length - xx_hidden_strm.Position);
                }
                Result = xx_hidden_strm.Read(Lv_temporary, 0,Lv_sz1);
                for (int Li = 0; Li < Result; Li += 1){
                    X_Dest[Li] = Lv_temporary[Li];
                }
            }
            catch(Exception Lv_e){
                AL4_system.Any_exception(Lv_e);
            }
            return Result;
        }
        /// <summary>
        /// Copies all of X_Source into a byte array and writes it; the count returned is the change
        /// in Position, so a write that throws, such as on a read-only stream, returns 0.
        /// </summary>
        public static int M_do_Write_bytes(int X_Handle, ArrayByte X_Source){
        	int Result = 0;
            if (X_Handle < 1 || X_Handle >= NATIVE_File_stream.All_streams.Count() || NATIVE_File_stream.All_streams[X_Handle] == null){
                return 0;
            }
            BufferedStream xx_hidden_strm = NATIVE_File_stream.All_streams[X_Handle];
            try {
                long Lv_old_position = xx_hidden_strm.Position;
                byte[] Lv_temporary = new byte[X_Source.Count];
                X_Source.ToBytes(Lv_temporary, 0,X_Source.Count);
                xx_hidden_strm.Write(Lv_temporary, 0,X_Source.Count);
                Result = (int)(xx_hidden_strm.Position - Lv_old_position);
            }
            catch(Exception Lv_e){
                AL4_system.Any_exception(Lv_e);
            }
            return Result;
        }
        
        static C_File_stream(){
            First_localize_item_C_File_stream = 0;
            Names_E_mode_file = new string[]{"'READ'", "'WRITE'", "'READ_WRITE'", "'READ_ANYWAY'", "'READ_WRITE_ANYWAY'"};
        }
        public static FixAStr DATA = new FixAStr(new[]{(""),});
    }
}
