/*
 * Keeps a byte stream in memory as an ordered list of fragments (F_frag) and an index F_curr that
 * names the fragment holding the current position. Each fragment is a C_Memory_stream_contig with
 * its own size, position and capacity. Stream size and position are not stored; they are computed
 * by summing fragment sizes. Reads, writes and seeks first find the right fragment, then call that
 * fragment's own method. Writes add a new fragment when the last one is full, and can grow the
 * shared F_capacity as they do. Most methods share one pattern: a global recursion counter that is
 * checked and incremented on entry and decremented in finally, and a catch that reports the
 * exception and rethrows it unless this is the outermost counted call.
 */
using System;
using AL4;

// Method body of class Methods_C_Memory_stream
namespace AL4_project
{
   /// <summary>
   /// Method set for one C_Memory_stream object, overriding the Methods_C_Stream operations. It
   /// keeps no state of its own: fragments, F_curr, F_capacity and F_Auto_capacity all live in the
   /// wrapped object reached through THIS.
   /// </summary>
   public class Methods_C_Memory_stream : Methods_C_Stream
   {
      /// <summary>
      /// Casts the attached object to C_Memory_stream. When nothing is attached, it returns the
      /// shared NoneObj_C_Memory_stream placeholder instead of casting a null.
      /// </summary>
      public C_Memory_stream THIS
      {
         get
         {
            if (This_obj == null)
            {
               return C_Memory_stream.NoneObj_C_Memory_stream;
            }
            return (C_Memory_stream)This_obj;
         }
      }
      /// <summary>
      /// Binds the method set to the given stream, so THIS returns that stream.
      /// </summary>
      public Methods_C_Memory_stream(C_Memory_stream obj_this)
      {
         This_obj = obj_this;
      }
      /// <summary>
      /// Leaves This_obj unset, so THIS returns the placeholder until an object is attached.
      /// </summary>
      public Methods_C_Memory_stream() : base() { }
      /// <summary>
      /// Total length is the sum of M_Size over every fragment, in list order. For example,
      /// fragments of 128, 192 and 50 bytes give 370. The sum is built in an int and turned into a
      /// long object only at the end. An empty fragment list gives 0.
      /// </summary>
      public override Ref_obj M_Size()
      {
         // The depth check throws before the increment and outside the try. This keeps the
         // finally's decrement tied to calls that were actually counted.
         if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();
         AL4_system.Recursion_counter++;
         Ref_obj Result = C_Long_int.St_long.New();
         Ref_obj Frag = C_Memory_stream_contig.NoneObj_C_Memory_stream_contig.hard_link;
         int Res = 0;
         Ref_obj TMP_1 = C_Long_int.St_long.New();;
         try
         {
            // The fragment count is read once, before the loop starts.
            for (int i_1 = ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count, m_1 = 0; m_1 < i_1; m_1++)
            {
               AL4_object.Object_assign_hard(ref Frag, ((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(m_1).Obj);
               // Each pass uses one unit of the global activity budget. When the budget drops
               // below zero, control goes to check_long_operation.
               if (--AL4_system.global_activity_counter < 0)
                  AL4_system.check_long_operation();
               // The fragment size arrives as a long object in TMP_1 and is converted to int
               // before it is added.
               AL4_object.Object_assign_hard(ref TMP_1, ((C_Memory_stream_contig)Frag.Obj).Do.M_Size().Obj);
               TMP_1.Ref_dec_hard();
               Res = Res + C_Long_int.M_To_int(TMP_1);
            }
            AL4_object.Object_assign_hard(ref Result, C_Long_int.M_To_long_from_int(Res).Obj);
            Result.Ref_dec_hard();
            return Result;
         }
         catch (TooDeepRecursionException X_7)
         {
            AL4_system.Any_exception((AL4_exception)X_7);
            // At this point the counter still includes this call. So a value of 1 means the
            // outermost call: it absorbs the error and returns the NoneObj long. Nested calls
            // rethrow, so the whole chain of calls unwinds.
            if (AL4_system.Recursion_counter > 1)
               throw;
            return C_Long_int.St_long.NoneObj_St_long.hard_link;
         }
         finally {
            // Runs on every exit path, including the early return. It undoes the entry increment
            // and releases the working references.
            AL4_system.Recursion_counter--;
            Frag.Ref_dec_hard();
            TMP_1.Discard_struct();
         }
      }
      /// <summary>
      /// Absolute position is the sum of the sizes of all fragments before F_curr, plus the current
      /// fragment's own position. For example, fragments of 128 and 192 bytes, F_curr = 1 and
      /// fragment 1 at position 10 give 128 + 10 = 138.
      /// </summary>
      public override Ref_obj M_Position()
      {
         if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();
         AL4_system.Recursion_counter++;
         Ref_obj Result = C_Long_int.St_long.New();
         Ref_obj Frag = C_Memory_stream_contig.NoneObj_C_Memory_stream_contig.hard_link;
         int Res = 0;
         Ref_obj TMP_1 = C_Long_int.St_long.New();;
         Ref_obj TMP_2 = C_Long_int.St_long.New();;
         try
         {
            int a_1 = 0;
            // After the increment on the next line, i_2 equals F_curr. The loop therefore covers
            // only indices 0 to F_curr - 1.
            int i_2 = ((C_Memory_stream)THIS.hard_link.Obj).F_curr - 1;
            i_2++;
            for (int j_1 = a_1; j_1 < i_2; j_1++)
            {
               AL4_object.Object_assign_hard(ref Frag, ((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(j_1).Obj);
               if (--AL4_system.global_activity_counter < 0)
                  AL4_system.check_long_operation();
               AL4_object.Object_assign_hard(ref TMP_1, ((C_Memory_stream_contig)Frag.Obj).Do.M_Size().Obj);
               TMP_1.Ref_dec_hard();
               Res = Res + C_Long_int.M_To_int(TMP_1);
            }
            // The current fragment adds its position, not its size. F_frag is indexed at F_curr
            // directly, so a fragment must exist at that index.
            AL4_object.Object_assign_hard(ref TMP_2, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Position().Obj);
            TMP_2.Ref_dec_hard();
            Res = Res + C_Long_int.M_To_int(TMP_2);
            AL4_object.Object_assign_hard(ref Result, C_Long_int.M_To_long_from_int(Res).Obj);
            Result.Ref_dec_hard();
            return Result;
         }
         catch (TooDeepRecursionException X_1)
         {
            AL4_system.Any_exception((AL4_exception)X_1);
            if (AL4_system.Recursion_counter > 1)
               throw;
            return C_Long_int.St_long.NoneObj_St_long.hard_link;
         }
         finally {
            AL4_system.Recursion_counter--;
            Frag.Ref_dec_hard();
            TMP_1.Discard_struct();
            TMP_2.Discard_struct();
         }
      }
      /// <summary>
      /// Moves the stream position. X_Disp picks the origin: 0 is absolute, 1 is relative to the
      /// current position, 2 is relative to the end. Any other value leaves Val at 0, which rewinds
      /// to the start. The target is clamped to the range 0 to size, then turned into a fragment
      /// index plus an offset inside that fragment.
      /// </summary>
      public override void M_Set_pos(Ref_obj X_New, byte X_Disp)
      {
         if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();
         AL4_system.Recursion_counter++;
         int Val = 0;
         Ref_obj PosFrag = C_Long_int.St_long.New();;
         Ref_obj SizeFrag = C_Long_int.St_long.New();;
         Ref_obj TMP_1 = C_Long_int.St_long.New();;
         Ref_obj TMP_2 = C_Long_int.St_long.New();;
         Ref_obj Frag = C_Memory_stream_contig.NoneObj_C_Memory_stream_contig.hard_link;
         Ref_obj TMP_3 = C_Long_int.St_long.New();;
         Ref_obj TMP_4 = C_Long_int.St_long.New();;
         Ref_obj TMP_5 = C_Long_int.St_long.New();;
         Ref_obj TMP_6 = C_Long_int.St_long.New();;
         try
         {
            byte V_1 = X_Disp;
            if (V_1 == 0)
            {
               // Absolute seek: X_New is used as given.
               Val = C_Long_int.M_To_int(X_New);
            }
            else
            {
               if (V_1 == 1)
               {
                  AL4_object.Object_assign_hard(ref PosFrag, THIS.Do.M_Position().Obj);
                  PosFrag.Ref_dec_hard();
                  // A relative seek gets the absolute position from M_Position, which sums the
                  // fragments, then adds the offset.
                  Val = C_Long_int.M_To_int(PosFrag) + C_Long_int.M_To_int(X_New);
               }
               else if (V_1 == 2)
               {
                  AL4_object.Object_assign_hard(ref SizeFrag, THIS.Do.M_Size().Obj);
                  SizeFrag.Ref_dec_hard();
                  // Seeking from the end with a negative X_New moves backwards. For example, size
                  // 370 and X_New -20 give 350.
                  Val = C_Long_int.M_To_int(SizeFrag) + C_Long_int.M_To_int(X_New);
               }
            }
            // A zero or negative target clamps to the start: fragment 0 becomes current and is
            // rewound. This indexes fragment 0, so at least one fragment must exist.
            if (Val <= 0)
            {
               ((C_Memory_stream)THIS.hard_link.Obj.write).F_curr = 0;
               ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(0).Obj).Do.M_Rewind();
               return;
            }
            AL4_object.Object_assign_hard(ref TMP_1, THIS.Do.M_Size().Obj);
            TMP_1.Ref_dec_hard();
            // A target at or past the end selects the last fragment and sets its position to its
            // own size, which is the end of its data.
            if (Val >= C_Long_int.M_To_int(TMP_1))
            {
               ((C_Memory_stream)THIS.hard_link.Obj.write).F_curr = ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1;
               AL4_object.Object_assign_hard(ref TMP_2, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Size().Obj);
               TMP_2.Ref_dec_hard();
               ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Set_pos(TMP_2,0);
            }
            else
            {
               int a_1 = 0;
               // With the increment that follows, i_2 ends at Count - 1. The search loop therefore
               // visits every fragment except the last one.
               int i_2 = ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1 - 1;
               i_2++;
               for (int j_1 = a_1; j_1 < i_2; j_1++)
               {
                  AL4_object.Object_assign_hard(ref Frag, ((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(j_1).Obj);
                  if (--AL4_system.global_activity_counter < 0)
                     AL4_system.check_long_operation();
                  AL4_object.Object_assign_hard(ref TMP_3, ((C_Memory_stream_contig)Frag.Obj).Do.M_Size().Obj);
                  TMP_3.Ref_dec_hard();
                  // The first fragment whose size exceeds the remaining offset holds the target.
                  // Example: fragments of 128, 192 and 50 bytes with Val 200. Fragment 0 is passed
                  // and Val becomes 72; then fragment 1 becomes current at position 72.
                  if (C_Long_int.M_To_int(TMP_3) > Val)
                  {
                     ((C_Memory_stream)THIS.hard_link.Obj.write).F_curr = j_1;
                     AL4_object.Object_assign_hard(ref TMP_4, C_Long_int.M_To_long_from_int(Val).Obj);
                     TMP_4.Ref_dec_hard();
                     ((C_Memory_stream_contig)Frag.Obj).Do.M_Set_pos(TMP_4,0);
                     return;
                  }
                  AL4_object.Object_assign_hard(ref TMP_5, ((C_Memory_stream_contig)Frag.Obj).Do.M_Size().Obj);
                  TMP_5.Ref_dec_hard();
                  // This fragment lies wholly before the target, so its size is taken off the
                  // remaining offset.
                  Val = Val - C_Long_int.M_To_int(TMP_5);
               }
               ((C_Memory_stream)THIS.hard_link.Obj.write).F_curr = ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1;
               // No earlier fragment held the target, so whatever is left of Val is used as the
               // offset inside the last fragment.
               AL4_object.Object_assign_hard(ref TMP_6, C_Long_int.M_To_long_from_int(Val).Obj);
               TMP_6.Ref_dec_hard();
               ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1).Obj).Do.M_Set_pos(TMP_6,0);
            }
         }
         catch (TooDeepRecursionException X_2)
         {
            AL4_system.Any_exception((AL4_exception)X_2);
            // Since the method returns nothing, the outermost call just reports the error and
            // returns with the position unchanged from whatever was set before the error.
            if (AL4_system.Recursion_counter > 1)
               throw;
         }
         finally {
            AL4_system.Recursion_counter--;
            PosFrag.Discard_struct();
            SizeFrag.Discard_struct();
            TMP_1.Discard_struct();
            TMP_2.Discard_struct();
            Frag.Ref_dec_hard();
            TMP_3.Discard_struct();
            TMP_4.Discard_struct();
            TMP_5.Discard_struct();
            TMP_6.Discard_struct();
         }
      }
      /// <summary>
      /// Returns the stored F_capacity field as it is; the value is not recomputed from the
      /// fragments.
      /// </summary>
      public virtual int M_Capacity()
      {
         int Result = 0;
         Result = ((C_Memory_stream)THIS.hard_link.Obj).F_capacity;
         return Result;
      }
      /// <summary>
      /// Stores the requested capacity clamped to the range 128 to 1000000. For example, 50 becomes
      /// 128, 5000 stays 5000, and 2000000 becomes 1000000. It then makes sure at least one
      /// fragment exists, and raises the last fragment's capacity to match unless that fragment's
      /// size already reaches it.
      /// </summary>
      public virtual void M_Set_capacity(int X_Value)
      {
         Ref_obj Stream = C_Memory_stream_contig.NoneObj_C_Memory_stream_contig.hard_link;
         Ref_obj TMP_1 = C_Long_int.St_long.New();;
         try
         {
            // Values at or below the lower bound, including zero and negatives, store 128.
            if (X_Value <= 128)
            {
               ((C_Memory_stream)THIS.hard_link.Obj.write).F_capacity = 128;
            }
            else
            {
               if (X_Value > 1000000)
               {
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_capacity = 1000000;
               }
               else
               {
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_capacity = X_Value;
               }
            }
            // An empty stream gets its first fragment here, so the last-fragment lookups below
            // always have a target.
            if (((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count == 0)
            {
               AL4_object.Object_assign_hard(ref Stream, C_Memory_stream_contig.New().Obj);
               ((C_Memory_stream)THIS.hard_link.Obj.write).F_frag.Add(Stream);
            }
            AL4_object.Object_assign_hard(ref TMP_1, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1).Obj).Do.M_Size().Obj);
            TMP_1.Ref_dec_hard();
            // When the last fragment's data already fills the new capacity, that fragment is left
            // as it is.
            if (C_Long_int.M_To_int(TMP_1) >= ((C_Memory_stream)THIS.hard_link.Obj).F_capacity)
            {
               return;
            }
            ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1).Obj).Do.M_Set_capacity(((C_Memory_stream)THIS.hard_link.Obj).F_capacity);
         }
         catch (System.OutOfMemoryException X_2)
         {
            // Out-of-memory errors from creating or resizing a fragment are reported. This method
            // does not change the recursion counter, so the rethrow depends only on the callers'
            // count.
            AL4_system.Any_exception(X_2);
            if (AL4_system.Recursion_counter > 1)
               throw;
         }
         finally {
            Stream.Ref_dec_hard();
            TMP_1.Discard_struct();
         }
      }
      /// <summary>
      /// Closing just empties the stream through M_Make_empty, inside the usual recursion guard.
      /// </summary>
      public override void M_Close()
      {
         if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();
         AL4_system.Recursion_counter++;
         try
         {
            // M_Make_empty is reached through THIS rather than called directly on this instance.
            THIS.Do.M_Make_empty();
         }
         catch (TooDeepRecursionException X_1)
         {
            AL4_system.Any_exception((AL4_exception)X_1);
            if (AL4_system.Recursion_counter > 1)
               throw;
         }
         finally {
            AL4_system.Recursion_counter--;
         }
      }
      /// <summary>
      /// Drops every fragment and resets F_curr to 0. F_capacity is kept, so the next write creates
      /// its first fragment at the capacity already stored.
      /// </summary>
      public virtual void M_Make_empty()
      {
         ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Clear();
         ((C_Memory_stream)THIS.hard_link.Obj.write).F_curr = 0;
      }
      /// <summary>
      /// Always reports false, whether or not M_Close was called before.
      /// </summary>
      public override bool M_Closed()
      {
         if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();
         AL4_system.Recursion_counter++;
         bool Result = false;
         try
         {
            Result = (bool)false;
            return Result;
         }
         catch (TooDeepRecursionException X_1)
         {
            AL4_system.Any_exception((AL4_exception)X_1);
            if (AL4_system.Recursion_counter > 1)
               throw;
            return false;
         }
         finally {
            AL4_system.Recursion_counter--;
         }
      }
      /// <summary>
      /// Fills X_Dest with up to X_Count bytes taken from the current position. Tmp_count is
      /// X_Count clipped to the bytes remaining; for example, position 350, size 370 and X_Count 50
      /// give 20. The result is true only when the number of bytes read equals the X_Count that was
      /// asked for.
      /// </summary>
      public override bool M_Load_bytes(ArrayByte X_Dest, int X_Count)
      {
         // Temp list that records the fixed-array view built below. It is released in finally.
         System.Collections.Generic.List<ArrayAny> temp_list_defs_1 = ArrayAny.allocate_list_temps();
         if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();
         AL4_system.Recursion_counter++;
         bool Result = false;
         int Tmp_count = 0;
         Ref_obj TMP_1 = C_Long_int.St_long.New();;
         Ref_obj TMP_2 = C_Long_int.St_long.New();;
         Ref_obj TMP_3 = C_Long_int.St_long.New();;
         Ref_obj TMP_4 = C_Long_int.St_long.New();;
         try
         {
            Tmp_count = X_Count;
            AL4_object.Object_assign_hard(ref TMP_1, THIS.Do.M_Position().Obj);
            TMP_1.Ref_dec_hard();
            AL4_object.Object_assign_hard(ref TMP_2, THIS.Do.M_Size().Obj);
            TMP_2.Ref_dec_hard();
            // The request reaches or passes the end, so the count becomes size minus position.
            // Both values are fetched again for this.
            if (C_Long_int.M_To_int(TMP_1) + X_Count >= C_Long_int.M_To_int(TMP_2))
            {
               AL4_object.Object_assign_hard(ref TMP_3, THIS.Do.M_Size().Obj);
               TMP_3.Ref_dec_hard();
               AL4_object.Object_assign_hard(ref TMP_4, THIS.Do.M_Position().Obj);
               TMP_4.Ref_dec_hard();
               Tmp_count = C_Long_int.M_To_int(TMP_3) - C_Long_int.M_To_int(TMP_4);
            }
            // The destination is emptied when nothing can be read, or when it already holds more
            // elements than the clipped count. Allocate then sizes it for Tmp_count.
            if (Tmp_count <= 0 || X_Dest.Count > Tmp_count)
            {
               X_Dest.Clear();
            }
            X_Dest.Allocate(Tmp_count);
            // The view covers indices 0 to Count - 1 of X_Dest, so M_Read_bytes reads at most
            // X_Dest.Count bytes into it.
            Result = THIS.Do.M_Read_bytes(FixAByte.new_FixAByte(temp_list_defs_1, (ArrayByte)(DynAByte)X_Dest,0,X_Dest.Count - 1)) == X_Count;
            return Result;
         }
         catch (TooDeepRecursionException X_12)
         {
            AL4_system.Any_exception((AL4_exception)X_12);
            if (AL4_system.Recursion_counter > 1)
               throw;
            return false;
         }
         finally {
            AL4_system.Recursion_counter--;
            TMP_1.Discard_struct();
            TMP_2.Discard_struct();
            TMP_3.Discard_struct();
            TMP_4.Discard_struct();
            ArrayAny.release_temp_lists(temp_list_defs_1);
         }
      }
      /// <summary>
      /// Copies bytes from the current position into X_Dest, walking fragments forwards from
      /// F_curr. The count is clipped to what remains in the stream. Each fragment supplies the
      /// smaller of its unread bytes and the count still needed, written into the next slice of
      /// X_Dest. Tmp holds the running total, which is the return value.
      /// </summary>
      public override int M_Read_bytes(ArrayByte X_Dest)
      {
         if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();
         AL4_system.Recursion_counter++;
         int Result = 0;
         int Tmp = 0;
         int Tmp_count = 0;
         Ref_obj TMP_1 = C_Long_int.St_long.New();;
         Ref_obj TMP_2 = C_Long_int.St_long.New();;
         Ref_obj TMP_3 = C_Long_int.St_long.New();;
         Ref_obj TMP_4 = C_Long_int.St_long.New();;
         Ref_obj Frag = C_Memory_stream_contig.NoneObj_C_Memory_stream_contig.hard_link;
         int Len = 0;
         Ref_obj TMP_5 = C_Long_int.St_long.New();;
         Ref_obj TMP_6 = C_Long_int.St_long.New();;
         FixAByte TMP_7 = new FixAByte(0);
         Ref_obj TMP_8 = C_Long_int.St_long.New();;
         try
         {
            Tmp_count = X_Dest.Count;
            AL4_object.Object_assign_hard(ref TMP_1, THIS.Do.M_Size().Obj);
            TMP_1.Ref_dec_hard();
            AL4_object.Object_assign_hard(ref TMP_2, THIS.Do.M_Position().Obj);
            TMP_2.Ref_dec_hard();
            // The request is limited to size minus position. For example, X_Dest of 100 with 40
            // bytes left reads 40.
            if (Tmp_count > C_Long_int.M_To_int(TMP_1) - C_Long_int.M_To_int(TMP_2))
            {
               AL4_object.Object_assign_hard(ref TMP_3, THIS.Do.M_Size().Obj);
               TMP_3.Ref_dec_hard();
               AL4_object.Object_assign_hard(ref TMP_4, THIS.Do.M_Position().Obj);
               TMP_4.Ref_dec_hard();
               Tmp_count = C_Long_int.M_To_int(TMP_3) - C_Long_int.M_To_int(TMP_4);
            }
            // imax keeps the starting index at 0 or above, even if F_curr were negative.
            int i_2 = AL4_system.imax(((C_Memory_stream)THIS.hard_link.Obj).F_curr,0);
            int i_3 = ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1;
            i_3++;
            for (int j_1 = i_2; j_1 < i_3; j_1++)
            {
               AL4_object.Object_assign_hard(ref Frag, ((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(j_1).Obj);
               if (--AL4_system.global_activity_counter < 0)
                  AL4_system.check_long_operation();
               AL4_object.Object_assign_hard(ref TMP_5, ((C_Memory_stream_contig)Frag.Obj).Do.M_Size().Obj);
               TMP_5.Ref_dec_hard();
               AL4_object.Object_assign_hard(ref TMP_6, ((C_Memory_stream_contig)Frag.Obj).Do.M_Position().Obj);
               TMP_6.Ref_dec_hard();
               // Len is the number of unread bytes in this fragment: its size minus its position.
               Len = C_Long_int.M_To_int(TMP_5) - C_Long_int.M_To_int(TMP_6);
               if (Len > Tmp_count)
               {
                  Len = Tmp_count;
               }
               int a_2 = 0;
               int i_4 = 0;
               a_2 = Tmp;
               TMP_7.Dispose();
               // The slice runs from Tmp to Tmp + Len - 1. For example, after 30 bytes from the
               // first fragment, with Len 20, the slice covers indices 30 to 49. The previous view
               // is disposed first.
               TMP_7 = new FixAByte(X_Dest,a_2,a_2 + Len - 1);
               i_4 = ((C_Memory_stream_contig)Frag.Obj).Do.M_Read_bytes(TMP_7);
               // The bytes the fragment actually returned move the output offset forward and
               // reduce the count still needed.
               Tmp = Tmp + i_4;
               Tmp_count = Tmp_count - i_4;
               AL4_object.Object_assign_hard(ref TMP_8, ((C_Memory_stream_contig)Frag.Obj).Do.M_Position().Obj);
               TMP_8.Ref_dec_hard();
               // The walk moves on only when the fragment reports ended and its position has
               // reached its capacity. Then F_curr advances and the next fragment is rewound. If
               // bytes are still needed, the loop continues with that fragment; in every other
               // case the method returns the total so far.
               if (((C_Memory_stream_contig)Frag.Obj).Do.M_Ended() && C_Long_int.M_To_int(TMP_8) >= ((C_Memory_stream_contig)Frag.Obj).Do.M_Capacity())
               {
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_curr = ((C_Memory_stream)THIS.hard_link.Obj).F_curr + 1;
                  ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(j_1 + 1).Obj).Do.M_Rewind();
                  if (Tmp_count != 0)
                  {
                     continue;
                  }
               }
               return Tmp;
            }
            // Reached when the loop passes the last fragment.
            return Tmp;
         }
         catch (TooDeepRecursionException X_10)
         {
            AL4_system.Any_exception((AL4_exception)X_10);
            if (AL4_system.Recursion_counter > 1)
               throw;
            return 0;
         }
         finally {
            AL4_system.Recursion_counter--;
            TMP_1.Discard_struct();
            TMP_2.Discard_struct();
            TMP_3.Discard_struct();
            TMP_4.Discard_struct();
            Frag.Ref_dec_hard();
            TMP_5.Discard_struct();
            TMP_6.Discard_struct();
            TMP_7.Clear();
            TMP_8.Discard_struct();
         }
      }
      /// <summary>
      /// Reads one byte from the current fragment and returns 0 when the stream reports ended.
      /// After the read, if that fragment is ended and a later fragment exists, F_curr advances and
      /// the next fragment is rewound, so the next call reads from it.
      /// </summary>
      public override byte M_Read_byte()
      {
         if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();
         AL4_system.Recursion_counter++;
         byte Result = 0;
         try
         {
            if (THIS.Do.M_Ended())
            {
               return Result;
            }
            // Reads through the fragment at F_curr; the stream's ended check above decides whether
            // a read happens at all.
            Result = ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Read_byte();
            if (((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Ended() && ((C_Memory_stream)THIS.hard_link.Obj).F_curr < ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1)
            {
               ((C_Memory_stream)THIS.hard_link.Obj.write).F_curr = ((C_Memory_stream)THIS.hard_link.Obj).F_curr + 1;
               ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Rewind();
            }
            return Result;
         }
         catch (TooDeepRecursionException X_4)
         {
            AL4_system.Any_exception((AL4_exception)X_4);
            if (AL4_system.Recursion_counter > 1)
               throw;
            return 0;
         }
         finally {
            AL4_system.Recursion_counter--;
         }
      }
      /// <summary>
      /// Writes all of X_Source at the current position and returns the number of bytes written.
      /// Each pass makes sure a writable fragment exists, writes what fits below that fragment's
      /// capacity, and steps to the next fragment once the current one is full. The pass count is
      /// capped at X_Source.Count + 1; the normal exit is the check at the end of the loop body.
      /// </summary>
      public override int M_Save_bytes(ArrayByte X_Source)
      {
         if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();
         AL4_system.Recursion_counter++;
         int Result = 0;
         int Tmp = 0;
         Ref_obj TMP_1 = C_Long_int.St_long.New();;
         Ref_obj Frag = C_Memory_stream_contig.NoneObj_C_Memory_stream_contig.hard_link;
         int Bufsize = 0;
         int Tmp_size = 0;
         Ref_obj TMP_3 = C_Long_int.St_long.New();;
         Ref_obj TMP_4 = C_Long_int.St_long.New();;
         FixAByte TMP_5 = new FixAByte(0);
         Ref_obj TMP_6 = C_Long_int.St_long.New();;
         Ref_obj TMP_7 = C_Long_int.St_long.New();;
         try
         {
            int a_1 = 0;
            int i_1 = X_Source.Count;
            i_1++;
            for (int j_1 = a_1; j_1 < i_1; j_1++)
            {
               if (--AL4_system.global_activity_counter < 0)
                  AL4_system.check_long_operation();
               // TMP_1 is refreshed only when F_curr names an existing fragment. The condition
               // below reads it only when F_curr is the last index, which always falls in that
               // case.
               if (((C_Memory_stream)THIS.hard_link.Obj).F_curr < ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count)
               {
                  AL4_object.Object_assign_hard(ref TMP_1, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Position().Obj);
                  TMP_1.Ref_dec_hard();
               }
               // A new fragment is added in three cases: the list is empty, the current fragment
               // is the last one and its position has reached its capacity, or F_curr is past the
               // end.
               if (((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count == 0 || (((C_Memory_stream)THIS.hard_link.Obj).F_curr == ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1 && C_Long_int.M_To_int(TMP_1) >= ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Capacity()) || ((C_Memory_stream)THIS.hard_link.Obj).F_curr >= ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count)
               {
                  AL4_object.Object_assign_hard(ref Frag, C_Memory_stream_contig.New().Obj);
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_frag.Add(Frag);
                  // Growth starts only from the second fragment and only when F_Auto_capacity is
                  // set. The capacity becomes capacity*3 divided by 2; for example, 4096 becomes
                  // 6144 and 128 becomes 192. A zero result becomes 4096, and the value is capped
                  // at 1048576. F_capacity is changed only when the new value is larger, so it
                  // never shrinks here.
                  if (((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count > 1 && ((C_Memory_stream)THIS.hard_link.Obj).F_Auto_capacity)
                  {
                     Bufsize = AL4_system.Safe_div_int((((C_Memory_stream)THIS.hard_link.Obj).F_capacity * 3),2);
                     if (Bufsize == 0)
                     {
                        Bufsize = 4096;
                     }
                     if (Bufsize > 1048576)
                     {
                        Bufsize = 1048576;
                     }
                     if (Bufsize > ((C_Memory_stream)THIS.hard_link.Obj).F_capacity)
                     {
                        ((C_Memory_stream)THIS.hard_link.Obj.write).F_capacity = Bufsize;
                     }
                  }
                  ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1).Obj).Do.M_Set_capacity(((C_Memory_stream)THIS.hard_link.Obj).F_capacity);
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_curr = ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1;
               }
               // Source bytes not yet written. This is clipped below to the room left before the
               // current fragment's capacity. For example, 100 bytes left with capacity 128 and
               // position 100 gives 28.
               Tmp_size = X_Source.Count - Tmp;
               AL4_object.Object_assign_hard(ref TMP_3, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Position().Obj);
               TMP_3.Ref_dec_hard();
               if (Tmp_size > ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Capacity() - C_Long_int.M_To_int(TMP_3))
               {
                  AL4_object.Object_assign_hard(ref TMP_4, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Position().Obj);
                  TMP_4.Ref_dec_hard();
                  Tmp_size = ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Capacity() - C_Long_int.M_To_int(TMP_4);
               }
               int a_9 = 0;
               int i_10 = 0;
               a_9 = Tmp;
               TMP_5.Dispose();
               // The view covers X_Source from index Tmp to Tmp + Tmp_size - 1. The previous view
               // is disposed before it is replaced.
               TMP_5 = new FixAByte(X_Source,a_9,a_9 + Tmp_size - 1);
               i_10 = ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Save_bytes(TMP_5);
               Tmp = Tmp + i_10;
               AL4_object.Object_assign_hard(ref TMP_6, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Position().Obj);
               TMP_6.Ref_dec_hard();
               // When the write fills the fragment, F_curr advances. An existing next fragment is
               // set to position 0, so writing continues over it from its start. If there is no
               // next fragment, the next pass adds one.
               if (((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Capacity() <= C_Long_int.M_To_int(TMP_6))
               {
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_curr = ((C_Memory_stream)THIS.hard_link.Obj).F_curr + 1;
                  if (((C_Memory_stream)THIS.hard_link.Obj).F_curr < ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count)
                  {
                     AL4_object.Object_assign_hard(ref TMP_7, C_Long_int.M_To_long_from_int(0).Obj);
                     TMP_7.Ref_dec_hard();
                     ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Set_pos(TMP_7,0);
                  }
               }
               // Stops as soon as every source byte has been written.
               if (Tmp >= X_Source.Count)
               {
                  return Tmp;
               }
            }
            return Tmp;
         }
         catch (System.OutOfMemoryException X_4)
         {
            AL4_system.Any_exception(X_4);
            if (AL4_system.Recursion_counter > 1)
               throw;
            // The outermost call returns 0 even if some bytes were already written.
            return 0;
         }
         catch (TooDeepRecursionException X_5)
         {
            AL4_system.Any_exception((AL4_exception)X_5);
            if (AL4_system.Recursion_counter > 1)
               throw;
            return 0;
         }
         finally {
            AL4_system.Recursion_counter--;
            TMP_1.Discard_struct();
            Frag.Ref_dec_hard();
            TMP_3.Discard_struct();
            TMP_4.Discard_struct();
            TMP_5.Clear();
            TMP_6.Discard_struct();
            TMP_7.Discard_struct();
         }
      }
      /// <summary>
      /// Overwrites in place when the current fragment still holds data past its position.
      /// Otherwise it wraps the byte in a one-element array and sends it through M_Save_bytes,
      /// which handles capacity limits and adding fragments. F_frag is indexed at F_curr first, so
      /// a fragment must exist there.
      /// </summary>
      public override void M_Write_byte(byte X_B)
      {
         if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();
         AL4_system.Recursion_counter++;
         Ref_obj Size_obj = C_Long_int.St_long.New();;
         Ref_obj Pos_obj = C_Long_int.St_long.New();;
         DynAByte Tmp_arr = new DynAByte();
         FixAByte TMP_3 = new FixAByte(0);
         try
         {
            AL4_object.Object_assign_hard(ref Size_obj, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Size().Obj);
            Size_obj.Ref_dec_hard();
            AL4_object.Object_assign_hard(ref Pos_obj, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Position().Obj);
            Pos_obj.Ref_dec_hard();
            if (C_Long_int.M_To_int(Size_obj) > C_Long_int.M_To_int(Pos_obj))
            {
               ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Write_byte(X_B);
            }
            else
            {
               Tmp_arr.Add(X_B);
               TMP_3.Dispose();
               // A one-byte view over Tmp_arr, covering index 0 to index 0.
               TMP_3 = new FixAByte(Tmp_arr,0,0);
               THIS.Do.M_Save_bytes(TMP_3);
            }
         }
         catch (System.OutOfMemoryException X_9)
         {
            AL4_system.Any_exception(X_9);
            if (AL4_system.Recursion_counter > 1)
               throw;
         }
         catch (TooDeepRecursionException X_10)
         {
            AL4_system.Any_exception((AL4_exception)X_10);
            if (AL4_system.Recursion_counter > 1)
               throw;
         }
         finally {
            AL4_system.Recursion_counter--;
            Size_obj.Discard_struct();
            Pos_obj.Discard_struct();
            // The temporary array and its view are cleared on every exit.
            Tmp_arr.Clear();
            TMP_3.Clear();
         }
      }
      /// <summary>
      /// Copies X_Len bytes from X_Source into this stream at the current position. The work is
      /// split into chunks, each limited by the free room in the current fragment, and each chunk
      /// is passed to that fragment's M_Copy_part_of_stream. L_wrk counts the bytes still to copy.
      /// It is reduced by how far the fragment's position actually moved.
      /// </summary>
      public override void M_Copy_part_of_stream(Ref_obj X_Source, Ref_obj X_Len)
      {
         if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            throw new TooDeepRecursionException();
         AL4_system.Recursion_counter++;
         int L_wrk = 0;
         int B_l = 0;
         int Nc = 0;
         Ref_obj TMP_1 = C_Long_int.St_long.New();;
         Ref_obj Frag = C_Memory_stream_contig.NoneObj_C_Memory_stream_contig.hard_link;
         int Nfrag = 0;
         int Nsrc = 0;
         Ref_obj TMP_2 = C_Long_int.St_long.New();;
         Ref_obj TMP_3 = C_Long_int.St_long.New();;
         int Lout = 0;
         Ref_obj TMP_4 = C_Long_int.St_long.New();;
         try
         {
            // Zero or negative lengths copy nothing.
            if (C_Long_int.M_To_int(X_Len) <= 0)
            {
               return;
            }
            L_wrk = C_Long_int.M_To_int(X_Len);
            int a_1 = 0;
            int i_1 = L_wrk;
            i_1++;
            // The pass count is capped at L_wrk + 1; the normal exit is the L_wrk check at the top
            // of each pass.
            for (int j_1 = a_1; j_1 < i_1; j_1++)
            {
               if (--AL4_system.global_activity_counter < 0)
                  AL4_system.check_long_operation();
               if (L_wrk == 0)
               {
                  return;
               }
               AL4_object.Object_assign_hard(ref TMP_1, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Position().Obj);
               TMP_1.Ref_dec_hard();
               // B_l is the room left in the current fragment: its capacity minus its position.
               B_l = ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Capacity() - C_Long_int.M_To_int(TMP_1);
               // A full fragment moves F_curr on. When that runs past the end, a fragment is added
               // using the same growth rule as M_Save_bytes, rewound, and the pass restarts
               // through continue.
               if (B_l == 0)
               {
                  if (((C_Memory_stream)THIS.hard_link.Obj).F_curr < ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count)
                  {
                     ((C_Memory_stream)THIS.hard_link.Obj.write).F_curr = ((C_Memory_stream)THIS.hard_link.Obj).F_curr + 1;
                  }
                  if (((C_Memory_stream)THIS.hard_link.Obj).F_curr >= ((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count)
                  {
                     AL4_object.Object_assign_hard(ref Frag, C_Memory_stream_contig.New().Obj);
                     ((C_Memory_stream)THIS.hard_link.Obj.write).F_frag.Add(Frag);
                     if (((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count > 1 && ((C_Memory_stream)THIS.hard_link.Obj).F_Auto_capacity)
                     {
                        Nfrag = AL4_system.Safe_div_int((((C_Memory_stream)THIS.hard_link.Obj).F_capacity * 3),2);
                        if (Nfrag == 0)
                        {
                           Nfrag = 4096;
                        }
                        if (Nfrag > 1048576)
                        {
                           Nfrag = 1048576;
                        }
                        if (Nfrag > ((C_Memory_stream)THIS.hard_link.Obj).F_capacity)
                        {
                           ((C_Memory_stream)THIS.hard_link.Obj.write).F_capacity = Nfrag;
                        }
                     }
                     ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_frag.Count - 1).Obj).Do.M_Set_capacity(((C_Memory_stream)THIS.hard_link.Obj).F_capacity);
                     ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Rewind();
                     continue;
                  }
               }
               // A chunk never asks for more than is still owed.
               if (B_l > L_wrk)
               {
                  B_l = L_wrk;
               }
               AL4_object.Object_assign_hard(ref TMP_2, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Position().Obj);
               TMP_2.Ref_dec_hard();
               // Nsrc keeps the fragment position from before the copy, so actual progress can be
               // measured afterwards.
               Nsrc = C_Long_int.M_To_int(TMP_2);
               AL4_object.Object_assign_hard(ref TMP_3, C_Long_int.M_To_long_from_int(B_l).Obj);
               TMP_3.Ref_dec_hard();
               ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Copy_part_of_stream(X_Source,TMP_3);
               AL4_object.Object_assign_hard(ref TMP_4, ((C_Memory_stream_contig)((C_Memory_stream)THIS.hard_link.Obj).F_frag.get_obj(((C_Memory_stream)THIS.hard_link.Obj).F_curr).Obj).Do.M_Position().Obj);
               TMP_4.Ref_dec_hard();
               // Progress is the fragment's position after the copy minus its position before. A
               // short read from X_Source therefore lowers L_wrk only by the bytes actually
               // written. For example, with B_l 50 and the position moving from 78 to 100, 22 is
               // counted.
               Lout = C_Long_int.M_To_int(TMP_4) - Nsrc;
               L_wrk = L_wrk - Lout;
            }
         }
         catch (System.OutOfMemoryException X_6)
         {
            AL4_system.Any_exception(X_6);
            if (AL4_system.Recursion_counter > 1)
               throw;
         }
         catch (TooDeepRecursionException X_7)
         {
            AL4_system.Any_exception((AL4_exception)X_7);
            if (AL4_system.Recursion_counter > 1)
               throw;
         }
         finally {
            AL4_system.Recursion_counter--;
            TMP_1.Discard_struct();
            Frag.Ref_dec_hard();
            TMP_2.Discard_struct();
            TMP_3.Discard_struct();
            TMP_4.Discard_struct();
         }
      }
      /// <summary>
      /// Adds nothing beyond the base construction.
      /// </summary>
      public override void CONSTRUCT()
      {
         base.CONSTRUCT();
      }
      /// <summary>
      /// The empty try places both steps in finally, so the fragment list is cleared before the
      /// base class's DESTRUCT runs.
      /// </summary>
      public override void DESTRUCT()
      {
         try
         {
         }
         finally {
            THIS.F_frag.Clear();
            base.DESTRUCT();
         }
      }
   }
}
