/*
 * A family of array classes built on List<T>, plus a few exception types. Each element kind has a
 * base class whose virtual members read back a default value, ignore writes and report a Count of
 * 0. A growable "Dyn" class owns a List<T>. A fixed "Fix" class either owns a list filled at
 * construction or is a slice: a window of Count_items items that starts at Starting in another
 * array's list. Reads outside an array's range give the default value instead of throwing, and
 * writes outside it are dropped. Byte and string slices can be registered in an ArrayAny list and
 * released together.
 */
using System;
using System.Collections.Generic;

namespace AL4
   {

    /// <summary>
    /// Base of the arrays that a method may cut temporary slices from: the slices it makes are kept
    /// in a list from allocate_list_temps and let go together by release_temp_lists at its end.
    /// </summary>
    public class ArrayAny
       {
        /// <summary>
        /// The base does nothing; FixAByte and FixAStr override it to clear themselves, so for
        /// other kinds clear_list_temps only drops them from the list.
        /// </summary>
        public virtual void Release() { }

        /// <summary>
        /// Each call returns a new empty list. A method passes it to new_FixAByte or new_FixAStr
        /// for every slice it cuts and hands it to release_temp_lists when it finishes.
        /// </summary>
        public static List<ArrayAny> allocate_list_temps() { return new List<ArrayAny>(); }

        /// <summary>
        /// A released slice forgets its items; the list it was cut from keeps them.
        /// </summary>
        public static void release_temp_lists(List<ArrayAny> Temps)
           {
            // Does the same work as clear_list_temps, so the list object is still usable, and
            // empty, afterwards.
            clear_list_temps(Temps);
            }

        /// <summary>
        /// Lets go of the slices made so far (e.g. in the last pass of a loop); the list is kept
        /// for the next ones.
        /// </summary>
        public static void clear_list_temps(List<ArrayAny> Temps)
           {
            // Every registered slice gets Release before the list is emptied, so none is skipped;
            // after Clear the list holds no reference to any of them.
            foreach (ArrayAny T in Temps)
                T.Release();
            Temps.Clear();
            }
        }

    /// <summary>Fixed-size array of reals, optionally a slice of another list</summary>
    public class FixAReal : ArrayReal
       {
        /// <summary>
        /// Holds the values. A slice shares the list of the array it was cut from rather than
        /// copying it, so writes through a slice show in the parent and in every other slice over
        /// the same items.
        /// </summary>
        protected DynAReal BaseList;
        /// <summary>
        /// Position in BaseList of this array's item 0; it stays 0 for an array that fills its own
        /// list.
        /// </summary>
        public int Starting;
        /// <summary>
        /// Number of items this array exposes; every bounds check compares against this value, not
        /// against the length of BaseList.
        /// </summary>
        public int Count_items;
        public bool Is_slice;

        /// <summary>
        /// Builds a private list of N zeros; the capacity is reserved first so the adds do not make
        /// the list regrow.
        /// </summary>
        public FixAReal(int N)
           {
            BaseList = new DynAReal();
            BaseList.Set_capacity(N);
            for (int i = 0; i < N; i++)
                BaseList.Add(0d);
            Count_items = BaseList.Count;
            }

        /// <summary>
        /// Copies the values of A into a new list, so later changes to A do not reach this array.
        /// </summary>
        public FixAReal(double[] A)
           {
            BaseList = new DynAReal();
            BaseList.Set_capacity(A.Length);
            foreach (double value in A)
                BaseList.Add(value);
            Count_items = BaseList.Count;
            }

        /// <summary>
        /// From_idx 2 and To_idx 5 give Count_items 4 and Starting 2, i.e. items 2..5 of base_list;
        /// the indexes are not checked against base_list's length.
        /// </summary>
        public FixAReal(DynAReal base_list, int From_idx, int To_idx)
           {
            Is_slice = true;
            BaseList = base_list;
            Count_items = To_idx + 1 - From_idx;
            Starting = From_idx;
            }

        /// <summary>
        /// The parent's offset is added: with parent Starting 3, From_idx 1 and To_idx 2 give
        /// Starting 4 and Count_items 2, so positions 4 and 5 of the shared list. The new slice
        /// points at the underlying list, not at the parent object.
        /// </summary>
        public FixAReal(FixAReal base_list, int From_idx, int To_idx)
           {
            Is_slice = true;
            BaseList = base_list.BaseList;
            Count_items = To_idx + 1 - From_idx;
            Starting = From_idx + base_list.Starting;
            }

        ~FixAReal() { Count_items = 0; }

        public override double get_real(int index)
           {
            // An index outside 0..Count_items-1 reads as 0; for example, index 4 on a 4-item slice
            // returns 0.
            if (index < 0 || index >= Count_items) return 0d;
            return BaseList[Starting + index];
            }

        public override void set_real(int index, double value)
           {
            // Writes outside the range are dropped without any signal to the caller.
            if (index < 0 || index >= Count_items) return;
            BaseList[Starting + index] = value;
            }

        public override int Count { get { return Count_items; } }

        /// <summary>
        /// Only the slice's window is searched, and the result is relative to the slice: with
        /// Starting 4, a match at list position 6 returns 2. Returns -1 when nothing matches.
        /// </summary>
        public override int IndexOf(double Value)
           {
            for (int i = Starting; i < Starting + Count_items; i++)
                if (BaseList[i] == Value) return i - Starting;
            return -1;
            }

        public override void Clear()
           {
            // A slice never clears the shared list; it only sets its own count to zero, so the
            // parent and sibling slices keep their values. An array that owns its list empties
            // that list too.
            if (!Is_slice) BaseList.Clear();
            Count_items = 0;
            }
        }

    /// <summary>Base array of booleans</summary>
    public class ArrayBool
       {
        /// <summary>
        /// Both accessors go through the virtual get_bool and set_bool, so each subclass decides
        /// how out-of-range indexes behave.
        /// </summary>
        public bool this[int index]
           {
            get { return get_bool(index); }
            set { set_bool(index, value); }
            }

        /// <summary>
        /// With these defaults a plain ArrayBool reads false everywhere, ignores all changes and
        /// always reports Count 0.
        /// </summary>
        public virtual bool get_bool(int index) { return false; }
        public virtual void set_bool(int index, bool value) { }
        public virtual void Add(bool X) { }
        public virtual void Insert(int index, bool X) { }
        public virtual void Clear() { }
        public virtual int Count { get { return 0; } }
        public virtual int IndexOf(bool value) { return -1; }
        public virtual void Delete(int index) { }
        public virtual void Remove(bool value) { }
        public virtual void Set_capacity(int new_cap) { }
        public void Dispose() { Clear(); }
        /// <summary>
        /// Relies on IndexOf returning -1 for no match, so it is false unless a subclass overrides
        /// IndexOf.
        /// </summary>
        public bool Contains(bool value) { return IndexOf(value) >= 0; }
        /// <summary>
        /// Deletes the items From..To, both inclusive and clipped to the array, so (0, int.MaxValue)
        /// empties it.
        /// </summary>
        public void Delete_range(long From, long To)
           {
            // Clamping example: with Count 5, the range (-3, 10) becomes 0..4. If From ends up
            // above To, the loop does not run.
            if (From < 0) From = 0;
            if (To >= Count) To = Count - 1;
            // Runs from high to low, so each deletion leaves the lower indexes still to visit
            // unchanged; a forward walk would skip items as later ones shift left. The effect
            // depends on the subclass's Delete.
            for (long i = To; i >= From; i--)
                Delete((int)i);
            }
        /// <summary>
        /// ArrayBool does not derive from ArrayAny, so boolean arrays cannot be held in a
        /// temporaries list.
        /// </summary>
        public ArrayBool() { }
        }

    /// <summary>Growable array of booleans</summary>
    public class DynABool : ArrayBool
       {
        private List<bool> Base;

        public DynABool() { Base = new List<bool>(); }

        public override bool get_bool(int index)
           {
            // Out-of-range reads return false, matching the base default.
            if (index < 0 || index >= Count) return false;
            return Base[index];
            }

        public override void set_bool(int index, bool value)
           {
            if (index < 0 || index >= Count) return;
            Base[index] = value;
            }

        public override void Add(bool X) { Base.Add(X); }

        public override void Insert(int index, bool X)
           {
            // An insert past the end pads with false first: on 2 items, Insert(5, true) puts false
            // at 2, 3 and 4 and true at 5. No padding happens for an index up to Count.
            for (int i = Base.Count; i < index; i++)
                Base.Add(false);
            Base.Insert(index, X);
            }

        public override void Clear() { Base.Clear(); }
        public override int Count { get { return Base.Count; } }
        /// <summary>
        /// List.IndexOf returns the first matching position, or -1.
        /// </summary>
        public override int IndexOf(bool value) { return Base.IndexOf(value); }

        public override void Delete(int index)
           {
            if (index < 0 || index >= Count) return;
            Base.RemoveAt(index);
            }

        /// <summary>
        /// List.Remove takes out only the first match and does nothing if there is none.
        /// </summary>
        public override void Remove(bool value) { Base.Remove(value); }
        /// <summary>
        /// The List.Capacity setter throws ArgumentOutOfRangeException when new_cap is below Count.
        /// </summary>
        public override void Set_capacity(int new_cap) { Base.Capacity = new_cap; }
        }

    /// <summary>Fixed-size array of booleans, optionally a slice of another list</summary>
    public class FixABool : ArrayBool
       {
        protected DynABool BaseList;
        public int Starting;
        public int Count_items;
        public bool Is_slice;

        public FixABool(int N)
           {
            BaseList = new DynABool();
            BaseList.Set_capacity(N);
            for (int i = 0; i < N; i++)
                BaseList.Add(false);
            Count_items = BaseList.Count;
            }

        public FixABool(bool[] A)
           {
            BaseList = new DynABool();
            BaseList.Set_capacity(A.Length);
            foreach (bool value in A)
                BaseList.Add(value);
            Count_items = BaseList.Count;
            }

        public FixABool(DynABool base_list, int From_idx, int To_idx)
           {
            Is_slice = true;
            BaseList = base_list;
            Count_items = To_idx + 1 - From_idx;
            Starting = From_idx;
            }

        /// <summary>
        /// Uses the same offset arithmetic as the real-valued nested slice: the parent's Starting
        /// is added, and the underlying DynABool is shared.
        /// </summary>
        public FixABool(FixABool base_list, int From_idx, int To_idx)
           {
            Is_slice = true;
            BaseList = base_list.BaseList;
            Count_items = To_idx + 1 - From_idx;
            Starting = From_idx + base_list.Starting;
            }

        /// <summary>
        /// The finalizer only resets this object's own count. It leaves the backing list intact,
        /// since slices may still share it.
        /// </summary>
        ~FixABool() { Count_items = 0; }

        /// <summary>
        /// A new array with its own list holding the same values as this one.
        /// </summary>
        public FixABool Clone_array()
           {
            // The result owns a new list of Count_items items starting at 0, so changing the clone
            // does not affect this array or any list it shares. Each value is copied through the
            // bounds-checked indexer.
            FixABool Result = new FixABool(Count_items);
            for (int i = 0; i < Count_items; i++)
                Result[i] = this[i];
            return Result;
            }

        public override bool get_bool(int index)
           {
            if (index < 0 || index >= Count_items) return false;
            return BaseList[Starting + index];
            }

        public override void set_bool(int index, bool value)
           {
            if (index < 0 || index >= Count_items) return;
            BaseList[Starting + index] = value;
            }

        public override int Count { get { return Count_items; } }

        public override int IndexOf(bool Value)
           {
            // The returned index is relative to the slice, not to the shared list.
            for (int i = Starting; i < Starting + Count_items; i++)
                if (BaseList[i] == Value) return i - Starting;
            return -1;
            }

        public override void Clear()
           {
            if (!Is_slice) BaseList.Clear();
            Count_items = 0;
            }
        }

    /// <summary>Base array of bytes</summary>
    public class ArrayByte : ArrayAny
       {
        public byte this[int index]
           {
            get { return get_byte(index); }
            set { set_byte(index, value); }
            }

        public virtual byte get_byte(int index) { return 0; }
        public virtual void set_byte(int index, byte value) { }
        public virtual void Add(byte X) { }
        public virtual void Insert(int index, byte X) { }
        public virtual void Clear() { }
        public virtual int Count { get { return 0; } }
        public virtual int IndexOf(byte value) { return -1; }
        public virtual void Delete(int index) { }
        public virtual void Remove(byte value) { }
        public virtual void Set_capacity(int new_cap) { }
        public void Dispose() { Clear(); }
        public bool Contains(byte value) { return IndexOf(value) >= 0; }
        /// <summary>
        /// Deletes the items From..To, both inclusive and clipped to the array, so (0, int.MaxValue)
        /// empties it.
        /// </summary>
        public void Delete_range(long From, long To)
           {
            if (From < 0) From = 0;
            if (To >= Count) To = Count - 1;
            for (long i = To; i >= From; i--)
                Delete((int)i);
            }
        /// <summary>
        /// The base returns an empty array, not null.
        /// </summary>
        public virtual byte[] ToBytesArray() { return new byte[0]; }
        /// <summary>
        /// Grows the array to N items; the base has no storage and does nothing.
        /// </summary>
        public virtual void Allocate(int N) { }
        /// <summary>
        /// Copies Count items from the start of this array into Dest from position Dest_start on.
        /// </summary>
        public void ToBytes(byte[] Dest, int Dest_start, int Count)
           {
            // Reads go through the indexer, so positions past this array's Count read as 0. Dest
            // must hold at least Dest_start + Count items, or the array write throws
            // IndexOutOfRangeException.
            for (int i = 0; i < Count; i++)
                Dest[Dest_start + i] = this[i];
            }
        public ArrayByte() { }
        }

    /// <summary>Growable array of bytes</summary>
    public class DynAByte : ArrayByte
       {
        /// <summary>
        /// Public, so other code can reach the underlying List&lt;byte&gt; directly, bypassing the
        /// bounds checks.
        /// </summary>
        public List<byte> BaseList;

        public DynAByte() { BaseList = new List<byte>(); }

        /// <summary>
        /// Room reserved in the list; setting it below Count throws.
        /// </summary>
        public int Capacity
           {
            get { return BaseList.Capacity; }
            set { BaseList.Capacity = value; }
            }

        public override byte get_byte(int index)
           {
            if (index < 0 || index >= Count) return 0;
            return BaseList[index];
            }

        public override void set_byte(int index, byte value)
           {
            if (index < 0 || index >= Count) return;
            BaseList[index] = value;
            }

        public void Reallocate(int New_size)
           {
            // Never shrinks: the call returns at once when Count already reaches New_size.
            if (Count >= New_size) return;
            // Capacity is reserved and then the list is padded: Count 3 and New_size 6 give
            // capacity 6 and zero bytes at positions 3, 4 and 5.
            BaseList.Capacity = New_size;
            while (BaseList.Count < New_size)
                Add(0);
            }

        public override int Count { get { return BaseList.Count; } }
        public override void Add(byte Value) { BaseList.Add(Value); }
        public override void Clear() { BaseList.Clear(); }
        public override int IndexOf(byte Value) { return BaseList.IndexOf(Value); }

        /// <summary>
        /// Pads with zero bytes up to At, like the boolean Insert, so Insert(5, x) on 2 items also
        /// adds zeros at positions 2..4.
        /// </summary>
        public override void Insert(int At, byte Value)
           {
            for (int i = BaseList.Count; i < At; i++)
                BaseList.Add((byte)0);
            BaseList.Insert(At, Value);
            }

        public override void Remove(byte Value)
           {
            // Removes every occurrence, not just the first. The walk goes backwards so that
            // RemoveAt does not shift items not yet checked; for example, [3,1,3] with Remove(3)
            // leaves [1].
            for (int i = Count - 1; i >= 0; i--)
                if (this[i] == Value) BaseList.RemoveAt(i);
            }

        public override void Delete(int index)
           {
            if (index < 0 || index >= Count) return;
            BaseList.RemoveAt(index);
            }

        /// <summary>
        /// List.ToArray returns a new array, so changes to the result do not reach this list.
        /// </summary>
        public override byte[] ToBytesArray() { return BaseList.ToArray(); }
        /// <summary>
        /// Same as Reallocate: grows with zeros and never shrinks.
        /// </summary>
        public override void Allocate(int N) { Reallocate(N); }
        }

    /// <summary>Byte array backed directly by a .NET byte array</summary>
    public class FixAByte_OnArray : DynAByte
       {
        /// <summary>
        /// This is the caller's array itself, not a copy: reads and writes go straight into it, and
        /// Count is its length.
        /// </summary>
        public byte[] BaseArray;

        /// <summary>
        /// Only a reference to Array is kept; no bytes are copied.
        /// </summary>
        public FixAByte_OnArray(byte[] Array) { BaseArray = Array; }

        public override byte get_byte(int index)
           {
            if (index < 0 || index >= Count) return 0;
            return BaseArray[index];
            }

        public override void set_byte(int index, byte value)
           {
            if (index < 0 || index >= Count) return;
            BaseArray[index] = value;
            }

        public override int Count { get { return BaseArray.Length; } }
        /// <summary>
        /// Drops the reference rather than zeroing the bytes, so the caller's array keeps its
        /// contents.
        /// </summary>
        public override void Clear() { BaseArray = null; }

        public override int IndexOf(byte Value)
           {
            for (int i = 0; i < BaseArray.Length; i++)
                if (BaseArray[i] == Value) return i;
            return -1;
            }

        /// <summary>
        /// Returns the wrapped array itself, so writes to the result change this array and the
        /// reverse; DynAByte returns a copy instead.
        /// </summary>
        public override byte[] ToBytesArray() { return BaseArray; }
        }

    /// <summary>Fixed-size array of bytes, optionally a slice of another list</summary>
    public class FixAByte : ArrayByte
       {
        /// <summary>
        /// Any DynAByte can sit here, including a FixAByte_OnArray, and the indexer dispatches to
        /// whichever get_byte or set_byte it overrides.
        /// </summary>
        public DynAByte BaseList;
        public int Starting;
        public int Count_items;
        public bool Is_slice;

        /// <summary>
        /// Leaves BaseList null and Count_items 0, giving an empty array.
        /// </summary>
        public FixAByte() { }

        public FixAByte(int N)
           {
            BaseList = new DynAByte();
            BaseList.Set_capacity(N);
            for (int i = 0; i < N; i++)
                BaseList.Add(0);
            Count_items = BaseList.Count;
            }

        /// <summary>
        /// Wraps Array without copying, so set_byte on this array writes into the caller's array;
        /// this differs from FixAReal(double[]), which copies.
        /// </summary>
        public FixAByte(byte[] Array)
           {
            BaseList = new FixAByte_OnArray(Array);
            Count_items = BaseList.Count;
            }

        /// <summary>
        /// base_list must be a FixAByte or a DynAByte (a FixAByte_OnArray counts as one); any other
        /// ArrayByte subclass fails the cast with InvalidCastException.
        /// </summary>
        public FixAByte(ArrayByte base_list, int From_idx, int To_idx)
           {
            Is_slice = true;
            if (base_list is FixAByte)
                BaseList = ((FixAByte)base_list).BaseList;
            else
                BaseList = (DynAByte)base_list;
            Count_items = To_idx + 1 - From_idx;
            Starting = From_idx;
            // The parent's offset is added only when slicing a FixAByte; a DynAByte starts at 0.
            if (base_list is FixAByte)
                Starting += ((FixAByte)base_list).Starting;
            }

        ~FixAByte() { Count_items = 0; }

        public override byte get_byte(int index)
           {
            if (index < 0 || index >= Count_items) return 0;
            // BaseList[...] calls the DynAByte's virtual get_byte, so over a wrapped array this
            // reads the caller's byte[] directly.
            return BaseList[Starting + index];
            }

        public override void set_byte(int index, byte value)
           {
            if (index < 0 || index >= Count_items) return;
            BaseList[Starting + index] = value;
            }

        public override int Count { get { return Count_items; } }

        public override int IndexOf(byte Value)
           {
            for (int i = Starting; i < Starting + Count_items; i++)
                if (BaseList[i] == Value) return i - Starting;
            return -1;
            }

        public override void Clear()
           {
            if (!Is_slice) BaseList.Clear();
            Count_items = 0;
            }

        public override byte[] ToBytesArray() { return BaseList.ToBytesArray(); }

        /// <summary>
        /// The slice From_idx..To_idx of base_list, kept in Temps until the method that made it
        /// releases its temporaries.
        /// </summary>
        public static FixAByte new_FixAByte(List<ArrayAny> Temps, ArrayByte base_list, int From_idx, int To_idx)
           {
            // The slice is recorded in Temps before it is returned, so Temps must not be null; it
            // is let go when the list is cleared.
            FixAByte Result = new FixAByte(base_list, From_idx, To_idx);
            Temps.Add(Result);
            return Result;
            }

        /// <summary>
        /// On a slice, Clear only zeroes the count, so releasing it leaves the shared list intact.
        /// A non-slice FixAByte placed in a temporaries list would also have its own list emptied.
        /// </summary>
        public override void Release() { Clear(); }
        }

    /// <summary>Base array of strings</summary>
    public class ArrayStr : ArrayAny
       {
        public string this[int index]
           {
            get { return get_str(index); }
            set { set_str(index, value); }
            }

        /// <summary>
        /// The base reads give an empty string rather than null.
        /// </summary>
        public virtual string get_str(int index) { return ""; }
        public virtual void set_str(int index, string value) { }
        public virtual void Add(string X) { }
        public virtual void Insert(int index, string X) { }
        public virtual void Clear() { }
        public virtual int Count { get { return 0; } }
        public virtual int IndexOf(string value) { return -1; }
        public virtual void Delete(int index) { }
        public virtual void Remove(string value) { }
        public virtual void Set_capacity(int new_cap) { }
        public void Dispose() { Clear(); }
        public bool Contains(string value) { return IndexOf(value) >= 0; }
        /// <summary>
        /// Deletes the items From..To, both inclusive and clipped to the array, so (0, int.MaxValue)
        /// empties it.
        /// </summary>
        public void Delete_range(long From, long To)
           {
            if (From < 0) From = 0;
            if (To >= Count) To = Count - 1;
            for (long i = To; i >= From; i--)
                Delete((int)i);
            }
        public ArrayStr() { }
        }

    /// <summary>Growable array of strings</summary>
    public class DynAStr : ArrayStr
       {
        private List<string> Base;

        public DynAStr() { Base = new List<string>(); }

        public override string get_str(int index)
           {
            // Out-of-range reads return an empty string, not null.
            if (index < 0 || index >= Count) return "";
            return Base[index];
            }

        public override void set_str(int index, string value)
           {
            if (index < 0 || index >= Count) return;
            Base[index] = value;
            }

        public override void Add(string X) { Base.Add(X); }

        public override void Insert(int index, string X)
           {
            // Pads with empty strings up to index before inserting, as the other dynamic Insert
            // methods do.
            for (int i = Base.Count; i < index; i++)
                Base.Add("");
            Base.Insert(index, X);
            }

        public override void Clear() { Base.Clear(); }
        public override int Count { get { return Base.Count; } }
        /// <summary>
        /// List.IndexOf compares strings by content through the default equality comparer.
        /// </summary>
        public override int IndexOf(string value) { return Base.IndexOf(value); }

        public override void Delete(int index)
           {
            if (index < 0 || index >= Count) return;
            Base.RemoveAt(index);
            }

        /// <summary>
        /// Removes only the first string equal in content to value.
        /// </summary>
        public override void Remove(string value) { Base.Remove(value); }
        public override void Set_capacity(int new_cap) { Base.Capacity = new_cap; }
        }

    /// <summary>Fixed-size array of strings, optionally a slice of another list</summary>
    public class FixAStr : ArrayStr
       {
        protected DynAStr BaseList;
        public int Starting;
        public int Count_items;
        public bool Is_slice;

        public FixAStr(int N)
           {
            BaseList = new DynAStr();
            BaseList.Set_capacity(N);
            for (int i = 0; i < N; i++)
                BaseList.Add("");
            Count_items = BaseList.Count;
            }

        /// <summary>
        /// Copies the string references into a new list, so later reassigning A's slots does not
        /// change this array.
        /// </summary>
        public FixAStr(string[] A)
           {
            BaseList = new DynAStr();
            BaseList.Set_capacity(A.Length);
            foreach (string value in A)
                BaseList.Add(value);
            Count_items = BaseList.Count;
            }

        public FixAStr(DynAStr base_list, int From_idx, int To_idx)
           {
            Is_slice = true;
            BaseList = base_list;
            Count_items = To_idx + 1 - From_idx;
            Starting = From_idx;
            }

        public FixAStr(FixAStr base_list, int From_idx, int To_idx)
           {
            Is_slice = true;
            BaseList = base_list.BaseList;
            Count_items = To_idx + 1 - From_idx;
            Starting = From_idx + base_list.Starting;
            }

        ~FixAStr() { Count_items = 0; }

        public override string get_str(int index)
           {
            if (index < 0 || index >= Count_items) return "";
            return BaseList[Starting + index];
            }

        public override void set_str(int index, string value)
           {
            if (index < 0 || index >= Count_items) return;
            BaseList[Starting + index] = value;
            }

        public override int Count { get { return Count_items; } }

        public override int IndexOf(string Value)
           {
            // The string == operator compares content, so equal text found anywhere in the window
            // matches.
            for (int i = Starting; i < Starting + Count_items; i++)
                if (BaseList[i] == Value) return i - Starting;
            return -1;
            }

        public override void Clear()
           {
            if (!Is_slice) BaseList.Clear();
            Count_items = 0;
            }

        /// <summary>
        /// The slice From_idx..To_idx of base_list (a DynAStr or a FixAStr), kept in Temps until
        /// the method that made it releases its temporaries.
        /// </summary>
        public static FixAStr new_FixAStr(List<ArrayAny> Temps, ArrayStr base_list, int From_idx, int To_idx)
           {
            FixAStr Result;
            // The constructor is chosen by base_list's runtime type; a base_list that is neither
            // type throws InvalidCastException at the cast.
            if (base_list is FixAStr)
                Result = new FixAStr((FixAStr)base_list, From_idx, To_idx);
            else
                Result = new FixAStr((DynAStr)base_list, From_idx, To_idx);
            Temps.Add(Result);
            return Result;
            }

        /// <summary>
        /// Behaves as in FixAByte: a slice is emptied without touching the list it shares.
        /// </summary>
        public override void Release() { Clear(); }
        }

    /// <summary>Base array of records</summary>
    public class ArrayRec<T> where T : new()
       {
        /// <summary>
        /// Returned for every out-of-range read. It is the same object each time, so when T is a
        /// reference type, changes made to a returned none_rec show in later out-of-range reads.
        /// </summary>
        protected T none_rec;

        public ArrayRec(T none) { none_rec = none; }

        public T this[int index]
           {
            get { return get_rec(index); }
            set { set_rec(index, value); }
            }

        /// <summary>
        /// The base returns none_rec for any index, so a plain ArrayRec reads as all none.
        /// </summary>
        public virtual T get_rec(int index) { return none_rec; }
        public virtual void set_rec(int index, T value) { }
        public virtual void Add(T X) { }
        public virtual void Insert(int index, T X) { }
        public virtual void Clear() { }
        public virtual int Count { get { return 0; } }
        public virtual void Delete(int index) { }
        public virtual void Remove(T value) { }
        public virtual void Set_capacity(int new_cap) { }
        public void Dispose() { Clear(); }
        }

    /// <summary>Growable array of records</summary>
    public class DynARec<T> : ArrayRec<T> where T : new()
       {
        private List<T> Base;

        public DynARec(T none) : base(none) { Base = new List<T>(); }

        public override T get_rec(int index)
           {
            if (index < 0 || index >= Count) return none_rec;
            return Base[index];
            }

        public override void set_rec(int index, T value)
           {
            if (index < 0 || index >= Count) return;
            Base[index] = value;
            }

        public override void Add(T X) { Base.Add(X); }
        /// <summary>
        /// Unlike the other Insert methods, this one does no padding: List.Insert throws
        /// ArgumentOutOfRangeException when index is above Count.
        /// </summary>
        public override void Insert(int index, T X) { Base.Insert(index, X); }
        public override void Clear() { Base.Clear(); }
        public override int Count { get { return Base.Count; } }

        public override void Delete(int index)
           {
            if (index < 0 || index >= Count) return;
            Base.RemoveAt(index);
            }

        /// <summary>
        /// List.Remove matches using T's Equals and removes only the first match.
        /// </summary>
        public override void Remove(T value) { Base.Remove(value); }
        public override void Set_capacity(int new_cap) { Base.Capacity = new_cap; }
        }

    /// <summary>Fixed-size array of records, optionally a slice of another list</summary>
    public class FixARec<T> : ArrayRec<T> where T : new()
       {
        protected DynARec<T> BaseList;
        public int Starting;
        public int Count_items;
        public bool Is_slice;

        /// <summary>
        /// Each slot gets its own new T(), so for reference types the N items are distinct objects,
        /// not the none value.
        /// </summary>
        public FixARec(int N, T none) : base(none)
           {
            BaseList = new DynARec<T>(none);
            BaseList.Set_capacity(N);
            for (int i = 0; i < N; i++)
                BaseList.Add(new T());
            Count_items = BaseList.Count;
            }

        ~FixARec() { Count_items = 0; }

        public override T get_rec(int index)
           {
            // Out-of-range reads give the none_rec passed to the constructor.
            if (index < 0 || index >= Count_items) return none_rec;
            return BaseList[Starting + index];
            }

        public override void set_rec(int index, T value)
           {
            if (index < 0 || index >= Count_items) return;
            // Stores value itself in the slot, so for a reference type the array and the caller
            // hold the same object.
            BaseList[Starting + index] = value;
            }

        public override int Count { get { return Count_items; } }

        public override void Clear()
           {
            if (!Is_slice) BaseList.Clear();
            Count_items = 0;
            }
        }

    /// <summary>Exception used to stop execution with a message</summary>
    public class Stop : Exception
       {
        /// <summary>
        /// The constructor stores the text only here; Exception.Message is left at its default, so
        /// handlers read Stop_message.
        /// </summary>
        public string Stop_message;

        public Stop(string message) { Stop_message = message; }
        }

    /// <summary>
    /// Because it derives from AL4_exception, a catch for AL4_exception also catches deep-recursion
    /// stops.
    /// </summary>
    public class TooDeepRecursionException : AL4_exception
       {
        public TooDeepRecursionException() { }
        }

    /// <summary>
    /// Base of the exceptions that the runtime itself raises.
    /// </summary>
    public class AL4_exception : Exception
       {
        public AL4_exception() { }
        }
    }
