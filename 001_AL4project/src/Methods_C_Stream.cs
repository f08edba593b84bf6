/*
 * Provides the default, overridable behaviour for a stream object: size and position queries, byte
 * and little-endian integer I/O, copying between streams, text decoding with encoding detection,
 * and reading and writing lines. The higher-level methods are built on virtual primitives
 * (M_Load_bytes, M_Read_bytes, M_Save_bytes, M_Position, M_Size, M_Set_pos), which here return
 * fixed defaults. State lives on the C_Stream object: F_Encoding picks the byte/text conversion,
 * F_line_buf holds decoded text read ahead for line reading, and F_is_closed_stream records
 * M_Close. Text reads at position 0 with F_Encoding 0 first detect the encoding from four leading
 * bytes, which may skip a byte-order mark, and the base M_Set_pos discards F_line_buf.
 */
using System.Security.AccessControl;
using System.Runtime;
using System.Dynamic;
using System.Linq.Expressions;
using System.Collections.Generic;
using System;
using AL4;

namespace AL4_project
{
	/// <summary>
	/// Methods act on the stream reached through THIS and call one another through THIS.Do; every
	/// public method is virtual, and the text and copy methods are composed from the byte-level
	/// ones.
	/// </summary>
	public class Methods_C_Stream : AL4.Methods_AL4_object
	{
		/// <summary>
		/// Falls back to C_Stream.NoneObj_C_Stream when no object is attached, so callers get that
		/// stream instead of null.
		/// </summary>
		public C_Stream THIS
		{
			get
			{
				if (This_obj == null)
					return C_Stream.NoneObj_C_Stream;
				return (C_Stream)This_obj;
			}
		}
		public Methods_C_Stream(C_Stream obj_this)
		{
			This_obj = obj_this;
		}

		/// <summary>
		/// Leaves This_obj unset, so THIS yields C_Stream.NoneObj_C_Stream until an object is
		/// assigned.
		/// </summary>
		public Methods_C_Stream()
		{
		}
		//................................................................................
		public virtual AL4.Ref_obj M_Size()
		{
			// The result is a fresh long whose f_Hi and f_Lo halves are both int.MaxValue;
			// M_Ended, M_Copy_stream, M_Copy_part_of_stream and M_do_get_line compare positions
			// against whatever this returns.
			AL4.Ref_obj result = C_Long_int.St_long.New();
			AL4.AL4_object.Object_assign_hard(ref result, C_Long_int.St_long.New().Obj);
			((C_Long_int.St_long)result.Obj.write).f_Hi = int.MaxValue;
			((C_Long_int.St_long)result.Obj.write).f_Lo = int.MaxValue;
			return result;
		}
		//................................................................................
		public virtual AL4.Ref_obj M_Position()
		{
			// Returns a new long without setting f_Hi or f_Lo, so it holds whatever St_long.New()
			// starts with.
			AL4.Ref_obj result = C_Long_int.St_long.New();
			AL4.AL4_object.Object_assign_hard(ref result, C_Long_int.St_long.New().Obj);
			return result;
		}
		//................................................................................
		public virtual void M_Set_pos(AL4.Ref_obj X_New, byte X_Disp)
		{
			((C_Stream)THIS.hard_link.Obj.write).F_line_buf = "";
		}
		//................................................................................
		public virtual void M_Rewind()
		{
			AL4.Ref_obj X_New = C_Long_int.St_long.New();
			try
			{
				// Seeks to 0 with X_Disp 0, which through M_Set_pos also drops buffered line text.
				// Every long local follows one pattern: Object_assign_hard stores the value,
				// Ref_dec_hard is called on the local right after, and Discard_struct in the
				// finally block releases it on every exit path.
				AL4.AL4_object.Object_assign_hard(ref X_New, C_Long_int.M_To_long_from_int(0).Obj);
				X_New.Ref_dec_hard();
				THIS.Do.M_Set_pos(X_New, 0);
			}
			finally
			{
				X_New.Discard_struct();
			}
		}
		//................................................................................
		public virtual bool M_Ended()
		{
			bool result = false;
			AL4.Ref_obj _1_pos = C_Long_int.St_long.New();
			AL4.Ref_obj _2_siz = C_Long_int.St_long.New();
			try
			{
				AL4.AL4_object.Object_assign_hard(ref _1_pos, THIS.Do.M_Position().Obj);
				_1_pos.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref _2_siz, THIS.Do.M_Size().Obj);
				_2_siz.Ref_dec_hard();
				// The stream counts as ended only when the position has reached or passed M_Size
				// and F_line_buf is empty, so text still buffered by line reading keeps it open.
				// Example: position 100, size 100 and F_line_buf "x" give false.
				result = C_Long_int.M_Compare_to(_1_pos, _2_siz) >= 0 && "".Equals(((C_Stream)THIS.hard_link.Obj).F_line_buf);
				return result;
			}
			finally
			{
				_1_pos.Discard_struct();
				_2_siz.Discard_struct();
			}
		}
		//................................................................................
		public virtual bool M_ended_wo_line_buf()
		{
			bool result = false;
			AL4.Ref_obj _1_pos = C_Long_int.St_long.New();
			AL4.Ref_obj _2_siz = C_Long_int.St_long.New();
			try
			{
				AL4.AL4_object.Object_assign_hard(ref _1_pos, THIS.Do.M_Position().Obj);
				_1_pos.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref _2_siz, THIS.Do.M_Size().Obj);
				_2_siz.Ref_dec_hard();
				// Same comparison as M_Ended but ignoring F_line_buf, so it tells whether the
				// underlying bytes are exhausted; M_get_string_LOCAL, M_append_buffer_utf8 and
				// M_do_get_line use it to decide whether more bytes can be read.
				result = C_Long_int.M_Compare_to(_1_pos, _2_siz) >= 0;
				return result;
			}
			finally
			{
				_1_pos.Discard_struct();
				_2_siz.Discard_struct();
			}
		}
		//................................................................................
		public virtual void M_Close()
		{
			((C_Stream)THIS.hard_link.Obj.write).F_is_closed_stream = true;
		}
		//................................................................................
		public virtual bool M_Closed()
		{
			bool result = false;
			// Reports only the flag set by M_Close; none of these methods check it before reading
			// or writing.
			result = ((C_Stream)THIS.hard_link.Obj).F_is_closed_stream;
			return result;
		}
		//................................................................................
		public virtual bool M_Load_bytes(AL4.ArrayByte X_Dest, int X_Count)
		{
			// The base version loads nothing and reports false; M_auto_detect_encoding stops at
			// once on false, and M_Read_byte then returns 0.
			bool result = false;
			return result;
		}
		//................................................................................
		public virtual int M_Read_bytes(AL4.ArrayByte X_Dest)
		{
			// The base version reads nothing; M_Copy_part_of_stream sizes each written chunk by
			// this count, so 0 means nothing is passed on.
			int result = 0;
			return result;
		}
		//................................................................................
		public virtual byte M_Read_byte()
		{
			byte result = 0;
			AL4.DynAByte _1_b = new AL4.DynAByte();
			try
			{
				// The buffer is emptied before loading so that index 0 is the freshly loaded byte.
				_1_b.Delete_range(0, int.MaxValue);
				// A failed load leaves the result at 0, the same value as a real zero byte;
				// M_Ended is what separates the two.
				if (THIS.Do.M_Load_bytes(_1_b, 1))
				{
					result = _1_b.get_byte(0);
				}
				return result;
			}
			finally
			{
				_1_b.Clear();
			}
		}
		//................................................................................
		public virtual int M_Read_word()
		{
			int result = 0;
			// Little-endian: the first byte read is the low byte. Example: bytes 0x34 then 0x12
			// give 0x1234. The two reads are separate statements, so their order is fixed.
			result = THIS.Do.M_Read_byte();
			result |= THIS.Do.M_Read_byte() << 8;
			return result;
		}
		//................................................................................
		public virtual int M_Read_dword()
		{
			int result = 0;
			// Two little-endian words, low word first. Example: bytes 78 56 34 12 (hex) give
			// 0x12345678; a last byte with its top bit set makes the int negative after the shift
			// by 16.
			result = THIS.Do.M_Read_word();
			result |= THIS.Do.M_Read_word() << 16;
			return result;
		}
		//................................................................................
		public virtual int M_Save_bytes(AL4.ArrayByte X_Source)
		{
			// The base version writes nothing and returns 0; M_Write_string compares this count
			// with the number of bytes it encoded, so with this default a non-empty write reports
			// false.
			int result = 0;
			return result;
		}
		//................................................................................
		public virtual void M_Write_byte(byte X_B)
		{
			AL4.DynAByte _1_b = new AL4.DynAByte();
			AL4.FixAByte _2_bb = new AL4.FixAByte(0);
			try
			{
				try
				{
					// The single byte is wrapped as a fixed array over index 0 to 0; the initial
					// empty _2_bb is disposed before being replaced, so only the current wrapper
					// needs clearing in finally.
					_1_b.Add(X_B);
					_2_bb.Dispose();
					_2_bb = new AL4.FixAByte((AL4.ArrayByte)_1_b, 0, 0);
					THIS.Do.M_Save_bytes(_2_bb);
				}
				catch (System.OutOfMemoryException _3_e)
				{
					// Out-of-memory errors go to AL4_system.Any_exception and are rethrown only
					// when Recursion_counter is above 1; otherwise the byte is not written and the
					// method returns normally.
					AL4.AL4_system.Any_exception(_3_e);
					if (AL4.AL4_system.Recursion_counter > 1)
					{
						throw;
					}
				}
			}
			finally
			{
				_1_b.Clear();
				_2_bb.Clear();
			}
		}
		//................................................................................
		public virtual void M_Write_int(int X_Value)
		{
			int _1_v = 0;
			int _2_i = 0;
			_1_v = X_Value;
			// Writes the four bytes of X_Value low byte first: this byte, then three more after
			// successive 8-bit shifts. Example: 0x01020304 is written as 04, 03, 02, 01.
			THIS.Do.M_Write_byte(((byte)_1_v));
			for (_2_i = 1; _2_i < 3 + 1; _2_i++)
			{
				// The shared AL4_system.global_activity_counter is decremented on each pass and
				// check_long_operation is called once it drops below zero; the same step appears
				// in every loop below.
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
				{
					AL4.AL4_system.check_long_operation();
				}
				_1_v = AL4.AL4_system.ShiftRight(_1_v, 8);
				THIS.Do.M_Write_byte(((byte)_1_v));
			}
		}
		//................................................................................
		public virtual void M_Write_double(double X_D)
		{
			List<AL4.ArrayAny> _temp_list = AL4.ArrayAny.allocate_list_temps();
			AL4.DynAByte _1_ab = new AL4.DynAByte();
			try
			{
				_1_ab.Delete_range(0, int.MaxValue);
				// Room for 8 bytes is reserved before M_Real_as_array_of_bytes fills the buffer;
				// the whole buffer, index 0 to Count - 1, is then saved in one call.
				_1_ab.Allocate(8);
				C_System_functions.M_Real_as_array_of_bytes(X_D, _1_ab);
				THIS.Do.M_Save_bytes(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_1_ab, 0, _1_ab.Count - 1));
			}
			finally
			{
				_1_ab.Clear();
				// Wrappers created by FixAByte.new_FixAByte are registered in _temp_list and all
				// released here.
				AL4.ArrayAny.release_temp_lists(_temp_list);
			}
		}
		//................................................................................
		public virtual void M_Copy_stream(AL4.Ref_obj X_Source)
		{
			AL4.Ref_obj _1_csiz = C_Long_int.St_long.New();
			AL4.Ref_obj _2_pos = C_Long_int.St_long.New();
			AL4.Ref_obj _3_len = C_Long_int.St_long.New();
			try
			{
				// Copies from the source's current position to its end, length = size - position.
				// Example: size 5000 and position 1200 give 3800 bytes.
				AL4.AL4_object.Object_assign_hard(ref _1_csiz, ((C_Stream)X_Source.Obj).Do.M_Size().Obj);
				_1_csiz.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref _2_pos, ((C_Stream)X_Source.Obj).Do.M_Position().Obj);
				_2_pos.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref _3_len, C_Long_int.M__Minus1(_1_csiz, _2_pos).Obj);
				_3_len.Ref_dec_hard();
				THIS.Do.M_Copy_part_of_stream(X_Source, _3_len);
			}
			finally
			{
				_1_csiz.Discard_struct();
				_2_pos.Discard_struct();
				_3_len.Discard_struct();
			}
		}
		//................................................................................
		public virtual void M_Copy_part_of_stream(AL4.Ref_obj X_Source, AL4.Ref_obj X_Len)
		{
			AL4.Ref_obj _1_one = C_Long_int.St_long.New();
			int _2_buf_size = 0;
			AL4.Ref_obj _3_ONE_MEG = C_Long_int.St_long.New();
			AL4.DynAByte _4_ab = new AL4.DynAByte();
			AL4.Ref_obj _5_pos_end = C_Long_int.St_long.New();
			AL4.Ref_obj _6_pos_run = C_Long_int.St_long.New();
			AL4.Ref_obj __tmp1 = C_Long_int.St_long.New();
			AL4.Ref_obj _7_one_neg = C_Long_int.St_long.New();
			AL4.Ref_obj _8_siz_src = C_Long_int.St_long.New();
			AL4.Ref_obj _9_len_minus1 = C_Long_int.St_long.New();
			AL4.Ref_obj _10_ove_len = C_Long_int.St_long.New();
			AL4.Ref_obj _11_buf_size_F = C_Long_int.St_long.New();
			AL4.Ref_obj _12__d = C_Long_int.St_long.New();
			int _13_counter = 0;
			int _14_i = 0;
			AL4.Ref_obj __tmp2 = C_Long_int.St_long.New();
			int _15_read_size = 0;
			AL4.Ref_obj _16_pos_curr = C_Long_int.St_long.New();
			AL4.Ref_obj _17_remain = C_Long_int.St_long.New();
			int _18_read_count = 0;
			AL4.FixAByte __tmp9 = new AL4.FixAByte(0);
			AL4.FixAByte __tmp10 = new AL4.FixAByte(0);
			try
			{
				AL4.AL4_object.Object_assign_hard(ref _1_one, C_Long_int.M_To_long_from_int(1).Obj);
				_1_one.Ref_dec_hard();
				// Lengths below 1 copy nothing.
				if (C_Long_int.M_Compare_to(X_Len, _1_one) < 0)
				{
					return;
				}
				// Chunks are at most 1,048,576 bytes; a shorter request uses a buffer exactly
				// X_Len long, so X_Len is converted to int only when it is below that limit.
				_2_buf_size = 1048576;
				AL4.AL4_object.Object_assign_hard(ref _3_ONE_MEG, C_Long_int.M_To_long_from_int(_2_buf_size).Obj);
				_3_ONE_MEG.Ref_dec_hard();
				if (C_Long_int.M_Compare_to(_3_ONE_MEG, X_Len) > 0)
				{
					_2_buf_size = C_Long_int.M_To_int(X_Len);
				}
				_4_ab.Delete_range(0, int.MaxValue);
				C_System_functions.M_Allocate_bytes(_4_ab, _2_buf_size);
				AL4.AL4_object.Object_assign_hard(ref _6_pos_run, ((C_Stream)X_Source.Obj).Do.M_Position().Obj);
				_6_pos_run.Ref_dec_hard();
				// The copy ends at the source's current position plus X_Len.
				AL4.AL4_object.Object_assign_hard(ref _5_pos_end, C_Long_int.M__Plus(_6_pos_run, X_Len).Obj);
				_5_pos_end.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref __tmp1, C_Long_int.M_To_long_from_int(1).Obj);
				__tmp1.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref _7_one_neg, C_Long_int.M__Minus(__tmp1).Obj);
				_7_one_neg.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref _8_siz_src, ((C_Stream)X_Source.Obj).Do.M_Size().Obj);
				_8_siz_src.Ref_dec_hard();
				// When that end lies beyond the source size, the source size becomes the end.
				// Example: position 900, X_Len 500 and size 1000 give end 1000.
				if (C_Long_int.M_Equal_to(X_Len, _7_one_neg) || C_Long_int.M_Compare_to(_5_pos_end, _8_siz_src) > 0)
				{
					AL4.AL4_object.Object_assign_hard(ref _5_pos_end, ((C_Stream)X_Source.Obj).Do.M_Size().Obj);
					_5_pos_end.Ref_dec_hard();
				}
				AL4.AL4_object.Object_assign_hard(ref _10_ove_len, C_Long_int.M_To_long_from_int(_2_buf_size - 1).Obj);
				_10_ove_len.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref _9_len_minus1, C_Long_int.M__Plus(X_Len, _10_ove_len).Obj);
				_9_len_minus1.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref _11_buf_size_F, C_Long_int.M_To_long_from_int(_2_buf_size).Obj);
				_11_buf_size_F.Ref_dec_hard();
				// The pass count is the ceiling of X_Len / buffer size, computed as (X_Len + buf -
				// 1) / buf; the loop runs from 0 to that value inclusive. Example: X_Len 2,500,000
				// with a 1,048,576 buffer gives 3,548,575 / 1,048,576 = 3.
				AL4.AL4_object.Object_assign_hard(ref _12__d, C_Long_int.M__Divide(_9_len_minus1, _11_buf_size_F).Obj);
				_12__d.Ref_dec_hard();
				_13_counter = C_Long_int.M_To_int(_12__d);
				for (_14_i = 0; _14_i <= _13_counter; _14_i++)
				{
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					// Checked first on each pass; the source's M_Ended also looks at its
					// F_line_buf, so leftover buffered text keeps the copy running.
					if (((C_Stream)X_Source.Obj).Do.M_Ended())
					{
						return;
					}
					_15_read_size = _2_buf_size;
					AL4.AL4_object.Object_assign_hard(ref _16_pos_curr, ((C_Stream)X_Source.Obj).Do.M_Position().Obj);
					_16_pos_curr.Ref_dec_hard();
					AL4.AL4_object.Object_assign_hard(ref __tmp2, C_Long_int.M__Plus1(_16_pos_curr, _15_read_size).Obj);
					__tmp2.Ref_dec_hard();
					// If a full buffer would run past the end, this pass reads only end - position
					// bytes. Example: position 2,097,152 and end 2,500,000 give 402,848.
					if (C_Long_int.M_Compare_to(__tmp2, _5_pos_end) > 0)
					{
						AL4.AL4_object.Object_assign_hard(ref _16_pos_curr, ((C_Stream)X_Source.Obj).Do.M_Position().Obj);
						_16_pos_curr.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref _17_remain, C_Long_int.M__Minus1(_5_pos_end, _16_pos_curr).Obj);
						_17_remain.Ref_dec_hard();
						_15_read_size = C_Long_int.M_To_int(_17_remain);
					}
					// Each wrapper is disposed before being rebuilt over the same _4_ab storage,
					// so the buffer is allocated once and reused on every pass.
					__tmp9.Dispose();
					__tmp9 = new AL4.FixAByte((AL4.ArrayByte)_4_ab, 0, _15_read_size - 1);
					// The chunk written is sized by the count M_Read_bytes returns, not by the
					// amount asked for, so a short read writes only the bytes actually read.
					_18_read_count = ((C_Stream)X_Source.Obj).Do.M_Read_bytes(__tmp9);
					__tmp10.Dispose();
					__tmp10 = new AL4.FixAByte((AL4.ArrayByte)_4_ab, 0, _18_read_count - 1);
					THIS.Do.M_Save_bytes(__tmp10);
				}
			}
			finally
			{
				_1_one.Discard_struct();
				_3_ONE_MEG.Discard_struct();
				_4_ab.Clear();
				_5_pos_end.Discard_struct();
				_6_pos_run.Discard_struct();
				__tmp1.Discard_struct();
				_7_one_neg.Discard_struct();
				_8_siz_src.Discard_struct();
				_9_len_minus1.Discard_struct();
				_10_ove_len.Discard_struct();
				_11_buf_size_F.Discard_struct();
				_12__d.Discard_struct();
				__tmp2.Discard_struct();
				_16_pos_curr.Discard_struct();
				_17_remain.Discard_struct();
				__tmp9.Clear();
				__tmp10.Clear();
			}
		}
		//................................................................................
		public virtual void M_Set_encoding(byte X_Value)
		{
			// Switching to any code other than 2 discards F_line_buf, whose text was decoded under
			// the previous setting; setting 2 keeps it.
			if (X_Value != 2)
			{
				((C_Stream)THIS.hard_link.Obj.write).F_line_buf = "";
			}
			((C_Stream)THIS.hard_link.Obj.write).F_Encoding = X_Value;
		}
		//................................................................................
		public virtual void M_Detect_encoding()
		{
			// M_do_get_line reaches detection through this method, while M_Get_string calls
			// M_auto_detect_encoding directly.
			THIS.Do.M_auto_detect_encoding();
		}
		//................................................................................
		public virtual void M_auto_detect_encoding()
		{
			AL4.DynAByte _1_b = new AL4.DynAByte();
			AL4.Ref_obj _2_p = C_Long_int.St_long.New();
			AL4.Ref_obj __tmp1 = C_Long_int.St_long.New();
			AL4.Ref_obj __tmp2 = C_Long_int.St_long.New();
			AL4.Ref_obj __tmp3 = C_Long_int.St_long.New();
			try
			{
				_1_b.Delete_range(0, int.MaxValue);
				// The starting position is kept so it can be restored when no mark is consumed; if
				// four bytes cannot be loaded the method returns with F_Encoding unchanged.
				AL4.AL4_object.Object_assign_hard(ref _2_p, THIS.Do.M_Position().Obj);
				_2_p.Ref_dec_hard();
				if (!THIS.Do.M_Load_bytes(_1_b, 4))
				{
					return;
				}
				// Marks are matched on the first byte and set the same code that M_Write_bom
				// writes those bytes for: 239 187 191 gives 2 and seeks to 3, 254 255 gives 4 and
				// 255 254 gives 3, both seeking to 2.
				switch (_1_b.get_byte(0))
				{
					case 0:
						// 0 0 254 255 sets 7, and below 255 254 0 0 sets 6 and 43 47 118 sets 5,
						// all without a M_Set_pos call, so the position stays wherever the
						// four-byte load left it.
						if (_1_b.get_byte(1) == 0 && _1_b.get_byte(2) == 254 && _1_b.get_byte(3) == 255)
						{
							((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 7;
						}
						break;
					case 43:
						// The fourth byte may be any of 56, 57, 43 or 47.
						if (_1_b.get_byte(1) == 47 && _1_b.get_byte(2) == 118 && AL4.AL4_system.ArrayContains((new int[] { 56, 57, 43, 47 }), _1_b.get_byte(3)))
						{
							((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 5;
						}
						break;
					case 239:
						if (_1_b.get_byte(1) == 187 && _1_b.get_byte(2) == 191)
						{
							((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 2;
							AL4.AL4_object.Object_assign_hard(ref __tmp1, C_Long_int.M_To_long_from_int(3).Obj);
							__tmp1.Ref_dec_hard();
							THIS.Do.M_Set_pos(__tmp1, 0);
						}
						break;
					case 254:
						if (_1_b.get_byte(1) == 255)
						{
							((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 4;
							AL4.AL4_object.Object_assign_hard(ref __tmp2, C_Long_int.M_To_long_from_int(2).Obj);
							__tmp2.Ref_dec_hard();
							THIS.Do.M_Set_pos(__tmp2, 0);
						}
						break;
					case 255:
						if (_1_b.get_byte(1) == 254 && _1_b.get_byte(2) == 0 && _1_b.get_byte(3) == 0)
						{
							((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 6;
						}
						// Runs only while F_Encoding is still 0, so after the four-byte match
						// above 255 254 0 0 keeps code 6.
						if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 0 && _1_b.get_byte(1) == 254)
						{
							((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 3;
							AL4.AL4_object.Object_assign_hard(ref __tmp3, C_Long_int.M_To_long_from_int(2).Obj);
							__tmp3.Ref_dec_hard();
							THIS.Do.M_Set_pos(__tmp3, 0);
						}
						break;
					default:
						// No mark starts with this byte: if an encoding was already set before the
						// call it is kept, the position restored and detection ends; otherwise the
						// content checks below run.
						if (((C_Stream)THIS.hard_link.Obj).F_Encoding != 0)
						{
							THIS.Do.M_Set_pos(_2_p, 0);
							return;
						}
						break;
				}
				// Without a mark the code is guessed from the bytes and the position restored. A
				// first byte of 32 or above gives 1, or 6 when the next three bytes are zero and
				// four were loaded, or else 3 when the second byte is zero. Example: 65 0 66 0
				// gives 3, and 65 0 0 0 gives 6.
				if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 0)
				{
					if (_1_b.get_byte(0) >= 32)
					{
						((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 1;
						if (_1_b.get_byte(1) == 0 && _1_b.get_byte(2) == 0 && _1_b.get_byte(3) == 0 && _1_b.Count == 4)
						{
							((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 6;
						}
						if (((C_Stream)THIS.hard_link.Obj).F_Encoding != 6 && _1_b.get_byte(1) == 0 && _1_b.Count >= 2)
						{
							((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 3;
						}
					}
					// Two leading zero bytes among four loaded override the above with 7; a zero
					// followed by a non-zero byte, when nothing else matched, gives 4. Example: 0
					// 65 0 66 gives 4.
					if (_1_b.get_byte(0) == 0 && _1_b.get_byte(1) == 0 && _1_b.Count == 4)
					{
						((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 7;
					}
					if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 0 && _1_b.get_byte(0) == 0 && _1_b.get_byte(1) != 0)
					{
						((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 4;
					}
					// Restoring the position through M_Set_pos also clears F_line_buf.
					THIS.Do.M_Set_pos(_2_p, 0);
				}
				if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 0)
				{
					THIS.Do.M_Set_pos(_2_p, 0);
				}
			}
			finally
			{
				_1_b.Clear();
				_2_p.Discard_struct();
				__tmp1.Discard_struct();
				__tmp2.Discard_struct();
				__tmp3.Discard_struct();
			}
		}
		//................................................................................
		public virtual string M_Get_string(int X_Len)
		{
			string result = "";
			AL4.Ref_obj _1_pos = C_Long_int.St_long.New();
			AL4.Ref_obj __tmp1 = C_Long_int.St_long.New();
			try
			{
				AL4.AL4_object.Object_assign_hard(ref _1_pos, THIS.Do.M_Position().Obj);
				_1_pos.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref __tmp1, C_Long_int.M_To_long_from_int(0).Obj);
				__tmp1.Ref_dec_hard();
				// Detection runs only at position 0, with no encoding chosen yet, and when
				// F_Disable_auto_detect is false.
				if (C_Long_int.M_Equal_to(_1_pos, __tmp1) && ((C_Stream)THIS.hard_link.Obj).F_Encoding == 0 && !((C_Stream)THIS.hard_link.Obj).F_Disable_auto_detect)
				{
					THIS.Do.M_auto_detect_encoding();
				}
				// Captured after detection, so a detected code survives the restore in the finally
				// block while the temporary change in the switch below does not.
				byte _2_encod = (((C_Stream)THIS.hard_link.Obj).F_Encoding);
				try
				{
					// When M_Inner_encoding returns 2 or 3 and the stream encoding equals it, the
					// stream encoding is 0 for this read only; other codes change nothing.
					// Example: inner 2 with stream 2 makes M_get_string_LOCAL take its case 0
					// branch.
					switch ((byte)C_String_functions.M_Inner_encoding())
					{
						case 2:
							if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 2)
							{
								((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 0;
							}
							break;
						case 3:
							if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 3)
							{
								((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 0;
							}
							break;
						case 0:
							break;
						case 1:
							break;
						case 4:
							break;
						case 5:
							break;
						case 6:
							break;
						case 7:
							break;
					}
					result = THIS.Do.M_get_string_LOCAL(X_Len);
				}
				finally
				{
					((C_Stream)THIS.hard_link.Obj.write).F_Encoding = _2_encod;
				}
				return result;
			}
			finally
			{
				_1_pos.Discard_struct();
				__tmp1.Discard_struct();
			}
		}
		//................................................................................
		public virtual string M_get_string_LOCAL(int X_Len)
		{
			List<AL4.ArrayAny> _temp_list = AL4.ArrayAny.allocate_list_temps();
			string result = "";
			AL4.DynAByte _1_b = new AL4.DynAByte();
			int _2_i = 0;
			try
			{
				// Returns an empty string once the underlying bytes are exhausted; F_line_buf is
				// not consulted here.
				if (THIS.Do.M_ended_wo_line_buf())
				{
					return result;
				}
				_1_b.Delete_range(0, int.MaxValue);
				switch (((C_Stream)THIS.hard_link.Obj).F_Encoding)
				{
					case 0:
					case 1:
						// Codes 0 and 1 load X_Len bytes and convert them with M_Bytes_to_ascii.
						THIS.Do.M_Load_bytes(_1_b, X_Len);
						result = C_String_functions.M_Bytes_to_ascii(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_1_b, 0, _1_b.Count - 1));
						break;
					case 2:
					case 5:
						_1_b.Clear();
						// For 2 and 5, X_Len bytes are loaded and M_append_buffer_utf8 reads on so
						// the decode does not stop inside a sequence whose lead byte was loaded.
						THIS.Do.M_Load_bytes(_1_b, X_Len);
						THIS.Do.M_append_buffer_utf8(_1_b);
						if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 2)
						{
							result += C_String_functions.M_Bytes_to_utf8(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_1_b, 0, _1_b.Count - 1));
						}
						else
						{
							result += C_String_functions.M_Bytes_to_utf7(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_1_b, 0, _1_b.Count - 1));
						}
						// Multi-byte characters decode to fewer characters than bytes, so while
						// the text is shorter than X_Len single bytes are loaded and decoded until
						// it reaches X_Len or the bytes run out. Example: X_Len 4 and bytes 61 C3
						// A9 62 give "aéb", so one more byte is read.
						if (result.Length >= X_Len || THIS.Do.M_ended_wo_line_buf())
						{
							return result;
						}
						for (_2_i = 1; _2_i < X_Len + 1; _2_i++)
						{
							if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
							{
								AL4.AL4_system.check_long_operation();
							}
							// Wrappers from the previous pass are cleared so they do not pile up
							// across as many as X_Len passes.
							AL4.ArrayAny.clear_list_temps(_temp_list);
							_1_b.Clear();
							THIS.Do.M_Load_bytes(_1_b, 1);
							THIS.Do.M_append_buffer_utf8(_1_b);
							if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 2)
							{
								result += C_String_functions.M_Bytes_to_utf8(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_1_b, 0, _1_b.Count - 1));
							}
							else
							{
								result += C_String_functions.M_Bytes_to_utf7(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_1_b, 0, _1_b.Count - 1));
							}
							if (result.Length >= X_Len || THIS.Do.M_ended_wo_line_buf())
							{
								return result;
							}
						}
						break;
					case 3:
					case 4:
						// Codes 3 and 4 take 2 bytes per character and 6 and 7 take 4, so X_Len
						// characters ask for X_Len * 2 or X_Len * 4 bytes.
						THIS.Do.M_Load_bytes(_1_b, X_Len * 2);
						if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 3)
						{
							result = C_String_functions.M_Bytes_to_utf16(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_1_b, 0, _1_b.Count - 1));
						}
						else
						{
							result = C_String_functions.M_Bytes_to_utf16_big(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_1_b, 0, _1_b.Count - 1));
						}
						break;
					case 6:
					case 7:
						THIS.Do.M_Load_bytes(_1_b, X_Len * 4);
						if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 6)
						{
							result = C_String_functions.M_Bytes_to_utf32(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_1_b, 0, _1_b.Count - 1));
						}
						else
						{
							result = C_String_functions.M_Bytes_to_utf32_big(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_1_b, 0, _1_b.Count - 1));
						}
						break;
				}
				return result;
			}
			finally
			{
				_1_b.Clear();
				AL4.ArrayAny.release_temp_lists(_temp_list);
			}
		}
		//................................................................................
		public virtual void M_append_buffer_utf8(AL4.ArrayByte X_Buffer)
		{
			int _1_sym = 0;
			int _2_i = 0;
			AL4.FixAByte _3_a = new AL4.FixAByte(0);
			try
			{
				try
				{
					// Looks at the last loaded byte; a continuation byte (10xxxxxx) is replaced by
					// its lead byte, already shifted past the continuations present, so the loop
					// below counts only the bytes still missing.
					_1_sym = X_Buffer.get_byte(X_Buffer.Count - 1);
					if ((_1_sym & 192) == 128)
					{
						_1_sym = Utf8_pending_lead(X_Buffer);
					}
					// A clear top bit means an ASCII byte or no lead found, so nothing is pending.
					if ((_1_sym & 128) == 0)
					{
						return;
					}
					// While bit 6 of the value is set, one more byte is read and the value shifted
					// left. Example: lead 0xE2 (1110 0010) reads two bytes, since after two shifts
					// bit 6 is clear; at most six bytes are read in all.
					for (_2_i = 2; _2_i < 8; _2_i++)
					{
						if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
						{
							AL4.AL4_system.check_long_operation();
						}
						if (THIS.Do.M_ended_wo_line_buf() || (_1_sym & 64) == 0)
						{
							return;
						}
						_1_sym <<= 1;
						// A zero byte is appended and a one-byte wrapper over that last index is
						// handed to M_Read_bytes, so the read lands in place at the end of
						// X_Buffer.
						X_Buffer.Add((byte)0);
						_3_a.Dispose();
						_3_a = new AL4.FixAByte(X_Buffer, X_Buffer.Count - 1, X_Buffer.Count - 1);
						THIS.Do.M_Read_bytes(_3_a);
					}
				}
				catch (System.OutOfMemoryException _4_e)
				{
					// Out-of-memory handling as in M_Write_byte: rethrown only when
					// Recursion_counter is above 1.
					AL4.AL4_system.Any_exception(_4_e);
					if (AL4.AL4_system.Recursion_counter > 1)
					{
						throw;
					}
				}
			}
			finally
			{
				_3_a.Clear();
			}
		}
		//................................................................................
		// Returns the lead byte of the sequence ending X_Buffer, shifted past the continuation
		// bytes already present, or 0.
		private int Utf8_pending_lead(AL4.ArrayByte X_Buffer)
		{
			int _1_j = X_Buffer.Count - 1;
			// Walks back over at most three continuation bytes, never below index 0. Example: a
			// buffer ending E2 82 stops at E2 with one continuation behind it and returns 0xE2 <<
			// 1; if the byte reached is not a lead byte (11xxxxxx) the result is 0.
			while (_1_j > 0 && _1_j >= X_Buffer.Count - 3 && (X_Buffer.get_byte(_1_j) & 192) == 128)
			{
				_1_j--;
			}
			if ((X_Buffer.get_byte(_1_j) & 192) != 192)
			{
				return 0;
			}
			return X_Buffer.get_byte(_1_j) << (X_Buffer.Count - 1 - _1_j);
		}
		//................................................................................
		public virtual string M_Get_line()
		{
			string result = "";
			byte _1_old_encod = 0;
			byte _2_prev_encod = 0;
			// The caller's encoding is saved before the switch; the same temporary reset to 0 as
			// in M_Get_string applies when it equals inner code 2 or 3.
			byte _3_encod = (((C_Stream)THIS.hard_link.Obj).F_Encoding);
			try
			{
				switch ((byte)C_String_functions.M_Inner_encoding())
				{
					case 2:
						if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 2)
						{
							((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 0;
						}
						break;
					case 3:
						if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 3)
						{
							((C_Stream)THIS.hard_link.Obj.write).F_Encoding = 0;
						}
						break;
					case 0:
						break;
					case 1:
						break;
					case 4:
						break;
					case 5:
						break;
					case 6:
						break;
					case 7:
						break;
				}
				// _1_old_encod and _2_prev_encod bracket M_do_get_line so that a change it makes,
				// such as detection at position 0, is noticed.
				_1_old_encod = ((C_Stream)THIS.hard_link.Obj).F_Encoding;
				result = THIS.Do.M_do_get_line();
				_2_prev_encod = ((C_Stream)THIS.hard_link.Obj).F_Encoding;
			}
			finally
			{
				((C_Stream)THIS.hard_link.Obj.write).F_Encoding = _3_encod;
			}
			// The finally block restores the saved encoding, then a change made during the read is
			// applied over it. Example: at position 0 detection sets 2, so old 0 and prev 2 leave
			// the stream at 2; if nothing changed during the read, the saved encoding stays.
			if (_2_prev_encod != _1_old_encod)
			{
				((C_Stream)THIS.hard_link.Obj.write).F_Encoding = _2_prev_encod;
			}
			return result;
		}
		//................................................................................
		public virtual string M_do_get_line()
		{
			string result = "";
			AL4.Ref_obj _1_pos = C_Long_int.St_long.New();
			AL4.Ref_obj __tmp1 = C_Long_int.St_long.New();
			int _2_i = 0;
			int _3_p = 0;
			AL4.Ref_obj _4_p = C_Long_int.St_long.New();
			AL4.Ref_obj _5_s = C_Long_int.St_long.New();
			int _6_i = 0;
			string _7_s = "";
			try
			{
				AL4.AL4_object.Object_assign_hard(ref _1_pos, THIS.Do.M_Position().Obj);
				_1_pos.Ref_dec_hard();
				AL4.AL4_object.Object_assign_hard(ref __tmp1, C_Long_int.M_To_long_from_int(0).Obj);
				__tmp1.Ref_dec_hard();
				// At position 0 with no encoding yet, detection runs first and may skip a
				// byte-order mark.
				if (C_Long_int.M_Equal_to(_1_pos, __tmp1) && ((C_Stream)THIS.hard_link.Obj).F_Encoding == 0)
				{
					THIS.Do.M_Detect_encoding();
				}
				// For code 2, text is read ahead into F_line_buf in up to 4096 passes, stopping
				// when the stream ends.
				if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 2)
				{
					for (_2_i = 1; _2_i < 4096 + 1; _2_i++)
					{
						if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
						{
							AL4.AL4_system.check_long_operation();
						}
						if (THIS.Do.M_Ended())
						{
							break;
						}
						_3_p = ((C_Stream)THIS.hard_link.Obj).F_line_buf.IndexOf(string.Concat((object)'\n'));
						AL4.AL4_object.Object_assign_hard(ref _4_p, THIS.Do.M_Position().Obj);
						_4_p.Ref_dec_hard();
						AL4.AL4_object.Object_assign_hard(ref _5_s, THIS.Do.M_Size().Obj);
						_5_s.Ref_dec_hard();
						// Stops once a line feed is buffered, no bytes remain or the buffer holds
						// 4096 characters; otherwise the next pass tops F_line_buf up to
						// F_size_line_buf characters.
						if (_3_p >= 0 || C_Long_int.M_Compare_to(_4_p, _5_s) >= 0 || ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length >= 4096)
						{
							break;
						}
						((C_Stream)THIS.hard_link.Obj.write).F_line_buf = ((C_Stream)THIS.hard_link.Obj).F_line_buf + THIS.Do.M_get_string_LOCAL(((C_Stream)THIS.hard_link.Obj).F_size_line_buf - ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length);
					}
					// Without a line feed the whole buffer is the line. The result is the buffer
					// up to index p - 1 with one trailing carriage return removed, and the buffer
					// keeps what follows the line feed. Example: "ab\r\ncd" returns "ab" and
					// leaves "cd".
					_3_p = ((C_Stream)THIS.hard_link.Obj).F_line_buf.IndexOf(string.Concat((object)'\n'));
					if (_3_p < 0)
					{
						_3_p = ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length;
					}
					result += AL4.AL4_system.Substring(((C_Stream)THIS.hard_link.Obj).F_line_buf, 0, _3_p - 1);
					if (string.Concat((object)'\r').Equals(AL4.AL4_system.Single_symbol(result, result.Length - 1)))
					{
						result = AL4.AL4_system.Substring(result, 0, result.Length - 1 - 1);
					}
					((C_Stream)THIS.hard_link.Obj.write).F_line_buf = AL4.AL4_system.Substring(((C_Stream)THIS.hard_link.Obj).F_line_buf, _3_p + 1, ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length - 1);
					return result;
				}
				// Other codes read at most once per call: when bytes remain and the buffer is
				// empty or has no line feed, F_size_line_buf characters are appended.
				if (!THIS.Do.M_ended_wo_line_buf())
				{
					if ("".Equals(((C_Stream)THIS.hard_link.Obj).F_line_buf) || string.Concat((object)'\n').Length <= 0 || ((C_Stream)THIS.hard_link.Obj).F_line_buf.IndexOf(string.Concat((object)'\n')) < 0)
					{
						((C_Stream)THIS.hard_link.Obj.write).F_line_buf = ((C_Stream)THIS.hard_link.Obj).F_line_buf + THIS.Do.M_get_string_LOCAL(((C_Stream)THIS.hard_link.Obj).F_size_line_buf);
					}
				}
				// A carriage return or a line feed ends a line, but a carriage return directly
				// followed by a line feed is passed over so the pair ends at the line feed, where
				// the carriage return is then trimmed. Example: "ab\r\ncd" and "ab\rcd" both yield
				// "ab" and leave "cd".
				for (_6_i = 0; _6_i < ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length - 1 + 1; _6_i++)
				{
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					_7_s = AL4.AL4_system.Single_symbol(((C_Stream)THIS.hard_link.Obj).F_line_buf, _6_i);
					if (string.Concat((object)'\r').Equals(_7_s) || string.Concat((object)'\n').Equals(_7_s))
					{
						if (!string.Concat((object)'\r').Equals(_7_s) || !string.Concat((object)'\n').Equals(AL4.AL4_system.Single_symbol(((C_Stream)THIS.hard_link.Obj).F_line_buf, _6_i + 1)))
						{
							result = AL4.AL4_system.Substring(((C_Stream)THIS.hard_link.Obj).F_line_buf, 0, _6_i - 1);
							if (string.Concat((object)'\r').Equals(AL4.AL4_system.Single_symbol(((C_Stream)THIS.hard_link.Obj).F_line_buf, _6_i - 1)) && string.Concat((object)'\n').Equals(_7_s))
							{
								result = AL4.AL4_system.Substring(result, 0, result.Length - 1 - 1);
							}
							((C_Stream)THIS.hard_link.Obj.write).F_line_buf = AL4.AL4_system.Substring(((C_Stream)THIS.hard_link.Obj).F_line_buf, _6_i + 1, ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length - 1);
							return result;
						}
					}
				}
				// No terminator in the buffered text: all of it is returned and the buffer
				// emptied, so a line longer than what was read comes back in pieces over several
				// calls.
				result = ((C_Stream)THIS.hard_link.Obj).F_line_buf;
				((C_Stream)THIS.hard_link.Obj.write).F_line_buf = "";
				return result;
			}
			finally
			{
				_1_pos.Discard_struct();
				__tmp1.Discard_struct();
				_4_p.Discard_struct();
				_5_s.Discard_struct();
			}
		}
		//................................................................................
		public virtual void M_Write(string X_S)
		{
			// Discards the success flag returned by M_Write_string.
			THIS.Do.M_Write_string(X_S);
		}
		//................................................................................
		public virtual bool M_Write_string(string X_S)
		{
			List<AL4.ArrayAny> _temp_list = AL4.ArrayAny.allocate_list_temps();
			bool result = false;
			AL4.DynAByte _1_b = new AL4.DynAByte();
			try
			{
				_1_b.Delete_range(0, int.MaxValue);
				// Codes 1 to 7 select the same encodings as on the read side and 0 uses
				// M_Bytes_from_default; any other code leaves the buffer empty.
				switch (((C_Stream)THIS.hard_link.Obj).F_Encoding)
				{
					case 0:
						C_String_functions.M_Bytes_from_default(_1_b, X_S);
						break;
					case 1:
						C_String_functions.M_Bytes_from_ascii(_1_b, X_S);
						break;
					case 2:
						C_String_functions.M_Bytes_from_utf8(_1_b, X_S);
						break;
					case 5:
						C_String_functions.M_Bytes_from_utf7(_1_b, X_S);
						break;
					case 3:
						C_String_functions.M_Bytes_from_utf16(_1_b, X_S);
						break;
					case 4:
						C_String_functions.M_Bytes_from_utf16_big_endian(_1_b, X_S);
						break;
					case 6:
						C_String_functions.M_Bytes_from_utf32(_1_b, X_S);
						break;
					case 7:
						C_String_functions.M_Bytes_from_utf32_big_endian(_1_b, X_S);
						break;
				}
				// Success means M_Save_bytes reports exactly as many bytes as were encoded.
				result = (THIS.Do.M_Save_bytes(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_1_b, 0, _1_b.Count - 1)) == _1_b.Count);
				return result;
			}
			finally
			{
				_1_b.Clear();
				AL4.ArrayAny.release_temp_lists(_temp_list);
			}
		}
		//................................................................................
		public virtual bool M_Write_line(string X_S)
		{
			bool result = false;
			// Ends the line with a carriage return then a line feed whatever the encoding;
			// M_do_get_line trims that pair when reading.
			result = THIS.Do.M_Write_string(string.Concat((object)X_S, (object)'\r', (object)'\n'));
			return result;
		}
		//................................................................................
		public virtual void M_Write_bom()
		{
			List<AL4.ArrayAny> _temp_list = AL4.ArrayAny.allocate_list_temps();
			AL4.Ref_obj _1_p = C_Long_int.St_long.New();
			AL4.Ref_obj __tmp1 = C_Long_int.St_long.New();
			AL4.DynAByte _2_bom = new AL4.DynAByte();
			try
			{
				try
				{
					AL4.AL4_object.Object_assign_hard(ref _1_p, THIS.Do.M_Position().Obj);
					_1_p.Ref_dec_hard();
					AL4.AL4_object.Object_assign_hard(ref __tmp1, C_Long_int.M_To_long_from_int(0).Obj);
					__tmp1.Ref_dec_hard();
					// A mark is written only at position 0, and none for code 1.
					if (!C_Long_int.M_Equal_to(_1_p, __tmp1))
					{
						return;
					}
					// These are the marks M_auto_detect_encoding looks for; code 0 gets the same
					// two bytes as code 3.
					switch (((C_Stream)THIS.hard_link.Obj).F_Encoding)
					{
						case 1:
							return;
						case 0:
						case 3:
							_2_bom.Add(255);
							_2_bom.Add(254);
							break;
						case 2:
							_2_bom.Add(239);
							_2_bom.Add(187);
							_2_bom.Add(191);
							break;
						case 5:
							_2_bom.Add(43);
							_2_bom.Add(47);
							_2_bom.Add(118);
							_2_bom.Add(43);
							break;
						case 4:
							_2_bom.Add(254);
							_2_bom.Add(255);
							break;
						case 6:
							_2_bom.Add(255);
							_2_bom.Add(254);
							_2_bom.Add(0);
							_2_bom.Add(0);
							break;
						case 7:
							_2_bom.Add(0);
							_2_bom.Add(0);
							_2_bom.Add(254);
							_2_bom.Add(255);
							break;
					}
					THIS.Do.M_Save_bytes(AL4.FixAByte.new_FixAByte(_temp_list, (AL4.ArrayByte)_2_bom, 0, _2_bom.Count - 1));
				}
				catch (System.OutOfMemoryException _3_e)
				{
					// Out-of-memory handling as in M_Write_byte: rethrown only when
					// Recursion_counter is above 1.
					AL4.AL4_system.Any_exception(_3_e);
					if (AL4.AL4_system.Recursion_counter > 1)
					{
						throw;
					}
				}
			}
			finally
			{
				_1_p.Discard_struct();
				__tmp1.Discard_struct();
				_2_bom.Clear();
				AL4.ArrayAny.release_temp_lists(_temp_list);
			}
		}
	}
}
