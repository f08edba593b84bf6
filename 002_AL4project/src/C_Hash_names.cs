/*
 * Maps names to objects with a chained hash table kept in one dynamic array of St_hash_item
 * records. On first use, M_Add and M_Add_1 allocate 4096 slots and place each name at the slot
 * chosen by C_Calc_hash.M_Calc_hash12. On a collision, the slot's old entry moves to the end of
 * the array and the new entry links to it. M_Search walks that chain from the hashed slot,
 * following f_Next until a name matches or the link is -1. Entries hold weak references. The
 * static NONE records, including St_hash_item's, must be created by their init_class methods
 * before New is called.
 */
using System;

namespace AL4_project
{
  public class C_Hash_names : AL4.AL4_object
  {
    public static new int First_localize_item_C_Hash_names = 0;

    public static C_Hash_names NoneObj_C_Hash_names;
    public static C_Hash_names DummyObj_C_Hash_names;

    /// <summary>
    /// Slot table whose entries beyond the allocated buckets hold displaced chain links. A slot
    /// counts as empty when Is_none reports its f_Hashed_ as NONE.
    /// </summary>
    public AL4.DynAObjHard F_table;

    public new C_Hash_names Write {
      get { return (C_Hash_names)write; }
      set { write = value; }
    }

    public static AL4.Ref_obj New()  {
      C_Hash_names Result = new C_Hash_names();
      Result.hard_link = new AL4.Ref_obj(Result, 0);
      Result.weak_link = new AL4.Ref_obj(Result, 1);
      Result.Write = Result;
      Result.Do.This_obj = Result.weak_link.Obj;
      Do_init_fields_simple(Result);
      Do_init_fields_not_simple(Result);
      return Result.hard_link;
    }

    public static new void Do_init_fields_simple(C_Hash_names Result)      {
    }

    public static new void Do_init_fields_not_simple(C_Hash_names Result)      {
      // Reads St_hash_item.NoneObj_St_hash_item, so init_class_St_hash_item has to run first;
      // otherwise this line dereferences null.
      Result.F_table = new AL4.DynAObjHard(C_Hash_names.St_hash_item.NoneObj_St_hash_item.hard_link);
    }

    public static new AL4.Ref_obj New_nofields()    {
      C_Hash_names Result = new C_Hash_names();
      Result.hard_link = new AL4.Ref_obj(Result, 2);
      Result.weak_link = new AL4.Ref_obj(Result, 1);
      Result.Write = Result;
      Result.Do.This_obj = Result.weak_link.Obj;
      return Result.hard_link;
    }

    public static new AL4.Ref_obj New_owned(AL4.Ref_obj owner)    {
      AL4.Ref_obj Result = New();
      Result.Obj.Owned_by(owner);
      return Result;
    }

    /// <summary>
    /// Uses the same placeholder setup as the other AL4 classes. The Noneclass method table makes
    /// adds do nothing and searches return NONE on these placeholders.
    /// </summary>
    public static new void init_class_C_Hash_names() {
      NoneObj_C_Hash_names = (C_Hash_names)New_nofields().Obj;
      NoneObj_C_Hash_names.hard_link.Count = -1;
      NoneObj_C_Hash_names.Is_NONE_object = true;
      DummyObj_C_Hash_names = (C_Hash_names)New_nofields().Obj;
      NoneObj_C_Hash_names.write = DummyObj_C_Hash_names;
      NoneObj_C_Hash_names.DO = new Noneclass_C_Hash_names(NoneObj_C_Hash_names);
      DummyObj_C_Hash_names.DO = new Noneclass_C_Hash_names(DummyObj_C_Hash_names);
    }

    public override AL4.AL4_object NONE_base_obj() {
      return null;
    }

    public override AL4.Ref_obj NONE_obj_instance()    {
      return NoneObj_C_Hash_names.hard_link;
    }    

    new public Methods_C_Hash_names Do {
      get { return (Methods_C_Hash_names)DO; }
    }

    public C_Hash_names() {
      DO = new Methods_C_Hash_names(this);
    }


    /// <summary>
    /// One chain link: a weak reference to the stored object, the name it was added under, and
    /// f_Next, which is the array index of the next link or -1 at the chain end.
    /// </summary>
    public class St_hash_item : AL4.Structure_any
    {

      public static C_Hash_names.St_hash_item NoneObj_St_hash_item;
      public static C_Hash_names.St_hash_item DummyObj_St_hash_item;

      public AL4.Ref_obj f_Hashed_;
      public string f_Name;
      public long f_Next;

      public St_hash_item() {
        f_Name = "";
      }

      public override AL4.Ref_obj Clone() {
        C_Hash_names.St_hash_item Result = new C_Hash_names.St_hash_item();
        Result.hard_link = new AL4.Ref_obj(Result, 1);
        Result.weak_link = new AL4.Ref_obj(Result, 1);
        Result.Write = Result;
        // Starts the copy at the NONE instance of the referenced object's type, then points it
        // weakly at the same object, so original and copy share one target.
        Result.f_Hashed_ = f_Hashed_.Obj.NONE_obj_instance();
        /*//##SYMB  is weak */AL4.AL4_object.Object_assign_weak(ref Result.f_Hashed_, f_Hashed_.Obj);
        Result.f_Name = f_Name;
        Result.f_Next = f_Next;
        return Result.hard_link;
      }

      new public C_Hash_names.St_hash_item Write {
        get { return (C_Hash_names.St_hash_item)write; }
        set { write = value; }
      }

      public static AL4.Ref_obj New()      {
        C_Hash_names.St_hash_item Result = new C_Hash_names.St_hash_item();
        Result.hard_link = new AL4.Ref_obj(Result, 1);
        Result.weak_link = new AL4.Ref_obj(Result, 1);
        Result.Write = Result;
        Do_init_fields_simple(Result);
        Do_init_fields_not_simple(Result);
        return Result.hard_link;
      }

      public static void Do_init_fields_simple(C_Hash_names.St_hash_item Result) {
        Result.f_Name = "";
        Result.f_Next = 0;
      }

      public static void Do_init_fields_not_simple(C_Hash_names.St_hash_item Result) {
        // A new item points at the generic NONE object, which is exactly what marks a slot as
        // empty.
        Result.f_Hashed_ = AL4.AL4_object.NoneObj_AL4_object.hard_link;
      }

      public static AL4.Ref_obj New_nofields()      {
        C_Hash_names.St_hash_item Result = new C_Hash_names.St_hash_item();
        Result.hard_link = new AL4.Ref_obj(Result, 1);
        Result.weak_link = new AL4.Ref_obj(Result, 1);
        Result.Write = Result;
        return Result.hard_link;
      }

      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)      {
        AL4.Ref_obj Result = New();
        Result.Obj.Owned_by(owner);
        return Result;
      }

      public static void init_class_St_hash_item() {
        NoneObj_St_hash_item = (C_Hash_names.St_hash_item)New_nofields().Obj;
        NoneObj_St_hash_item.hard_link.Count = -1;
        NoneObj_St_hash_item.Is_NONE_object = true;
        DummyObj_St_hash_item = (C_Hash_names.St_hash_item)New_nofields().Obj;
        NoneObj_St_hash_item.write = DummyObj_St_hash_item;
      }

      public override AL4.AL4_object NONE_base_obj() {
        return null;
      }

      public override AL4.Ref_obj NONE_obj_instance()      {
        return NoneObj_St_hash_item.hard_link;
      }

    }

    public static AL4.FixAStr DATA = new AL4.FixAStr(new string[] { "" });

  }



  /// <summary>
  /// Method table for the NONE and dummy C_Hash_names objects. Adds are ignored and searches always
  /// return the generic NONE object.
  /// </summary>
  public class Noneclass_C_Hash_names : Methods_C_Hash_names
  {
    public Noneclass_C_Hash_names(C_Hash_names obj_this) : base(obj_this)
    {
    }

    public override void Erase()
    {
    }

    public override void M_Add(AL4.ArrayStr X_Names, AL4.Ref_obj X_Obj)
    {
    }

    public override void M_Add_1(string X_Name, AL4.Ref_obj X_Obj)
    {
    }

    public override AL4.Ref_obj M_Search(string X_Name)
    {
      return AL4.AL4_object.NoneObj_AL4_object.hard_link;
    }

  }

  public class Methods_C_Hash_names : AL4.Methods_AL4_object
  {
    /// <summary>
    /// Falls back to the NONE table object when no owner has been set.
    /// </summary>
    new public C_Hash_names THIS {
      get {
        if (This_obj == null) return C_Hash_names.NoneObj_C_Hash_names;
        return (C_Hash_names)This_obj; 
      }
    }

    public Methods_C_Hash_names(C_Hash_names obj_this) {
      This_obj = obj_this;
    }
    public Methods_C_Hash_names() {
    }

    /// <summary>
    /// Adds every name in X_Names for the same object, one at a time, with the same placement rules
    /// as M_Add_1.
    /// </summary>
    public virtual void M_Add(AL4.ArrayStr X_Names, AL4.Ref_obj X_Obj)    {
      string V_entry = "";
      long Idx = 0;
      AL4.Ref_obj tmp_1 = C_Hash_names.St_hash_item.New();
      long Next_empty = 0;
      AL4.Ref_obj tmp_3 = C_Hash_names.St_hash_item.New();
      try  {
        try  {
          // An empty table gets Allocate(4096) before the first add, so the hashed index can
          // address a slot directly.
          if (((C_Hash_names)THIS.hard_link.Obj).F_table.Count == 0) {
            ((C_Hash_names)THIS.hard_link.Obj).F_table.Allocate(4096);
          }
          int tmp_2 = X_Names.Count;
          for (int I = 0; I < tmp_2; I++)          {
            V_entry = X_Names.get_str(I);
            // Each name costs one tick of the global activity counter, and check_long_operation is
            // called once the counter goes negative.
            if ((--AL4.AL4_system.global_activity_counter) < 0)              AL4.AL4_system.check_long_operation();
            Idx = C_Calc_hash.M_Calc_hash12(V_entry);
            // An empty slot takes the new item as a one-entry chain with f_Next set to -1.
            if (AL4.AL4_system.Is_none(((C_Hash_names.St_hash_item)((C_Hash_names)THIS.hard_link.Obj).F_table.get_obj((int)Idx).Obj).f_Hashed_)) {
              AL4.AL4_object.Object_assign_hard(ref tmp_1, C_Hash_names.St_hash_item.New().Obj);
              AL4.AL4_object.Object_assign_weak(ref ((C_Hash_names.St_hash_item)tmp_1.Obj.write).f_Hashed_, X_Obj.Obj);
              ((C_Hash_names.St_hash_item)tmp_1.Obj.write).f_Next = -1;
              ((C_Hash_names.St_hash_item)tmp_1.Obj.write).f_Name = V_entry;
              ((C_Hash_names)THIS.hard_link.Obj.write).F_table.set_obj((int)Idx, ((AL4.Structure_any)tmp_1.Obj).Clone());
            }
            else {
              // On a collision, the old head is copied to the end of the array at index Count, and
              // the new item takes the slot and links to it. With Count at 4096, two names hashing
              // to 7 leave the second at 7 with f_Next 4096. A third such name gives the chain 7,
              // 4097, 4096.
              Next_empty = ((C_Hash_names)THIS.hard_link.Obj).F_table.Count;
              ((C_Hash_names)THIS.hard_link.Obj.write).F_table.Add(((AL4.Structure_any)((AL4.Structure_any)((C_Hash_names)THIS.hard_link.Obj).F_table.get_obj((int)Idx).Obj).Clone().Obj).Clone());
              AL4.AL4_object.Object_assign_hard(ref tmp_3, C_Hash_names.St_hash_item.New().Obj);
              AL4.AL4_object.Object_assign_weak(ref ((C_Hash_names.St_hash_item)tmp_3.Obj.write).f_Hashed_, X_Obj.Obj);
              ((C_Hash_names.St_hash_item)tmp_3.Obj.write).f_Next = Next_empty;
              ((C_Hash_names.St_hash_item)tmp_3.Obj.write).f_Name = V_entry;
              ((C_Hash_names)THIS.hard_link.Obj.write).F_table.set_obj((int)Idx, ((AL4.Structure_any)tmp_3.Obj).Clone());
            }
          }
        }
        catch (OutOfMemoryException tmp_4)        {
          // Out-of-memory is reported through Any_exception and rethrown only when
          // Recursion_counter is above 1. Otherwise the method returns with the names added so
          // far.
          AL4.AL4_system.Any_exception(tmp_4);
          if (AL4.AL4_system.Recursion_counter > 1) throw;
        }
      }
      finally      {
        // Both scratch items are released whether or not the add finished.
        tmp_1.Discard_struct();
        tmp_3.Discard_struct();
      }
    }

    /// <summary>
    /// Adds one name using the same slot and chaining rules as M_Add. Adding a name already present
    /// keeps the old entry further down the chain, and the newer one sits in front where M_Search
    /// finds it first.
    /// </summary>
    public virtual void M_Add_1(string X_Name, AL4.Ref_obj X_Obj)    {
      long Idx = 0;
      AL4.Ref_obj tmp_1 = C_Hash_names.St_hash_item.New();
      long Next_empty = 0;
      AL4.Ref_obj tmp_2 = C_Hash_names.St_hash_item.New();
      try  {
        try  {
          if (((C_Hash_names)THIS.hard_link.Obj).F_table.Count == 0) {
            ((C_Hash_names)THIS.hard_link.Obj).F_table.Allocate(4096);
          }
          Idx = C_Calc_hash.M_Calc_hash12(X_Name);
          if (AL4.AL4_system.Is_none(((C_Hash_names.St_hash_item)((C_Hash_names)THIS.hard_link.Obj).F_table.get_obj((int)Idx).Obj).f_Hashed_)) {
            AL4.AL4_object.Object_assign_hard(ref tmp_1, C_Hash_names.St_hash_item.New().Obj);
            AL4.AL4_object.Object_assign_weak(ref ((C_Hash_names.St_hash_item)tmp_1.Obj.write).f_Hashed_, X_Obj.Obj);
            ((C_Hash_names.St_hash_item)tmp_1.Obj.write).f_Next = -1;
            ((C_Hash_names.St_hash_item)tmp_1.Obj.write).f_Name = X_Name;
            ((C_Hash_names)THIS.hard_link.Obj.write).F_table.set_obj((int)Idx, ((AL4.Structure_any)tmp_1.Obj).Clone());
          }
          else {
            Next_empty = ((C_Hash_names)THIS.hard_link.Obj).F_table.Count;
            ((C_Hash_names)THIS.hard_link.Obj.write).F_table.Add(((AL4.Structure_any)((AL4.Structure_any)((C_Hash_names)THIS.hard_link.Obj).F_table.get_obj((int)Idx).Obj).Clone().Obj).Clone());
            AL4.AL4_object.Object_assign_hard(ref tmp_2, C_Hash_names.St_hash_item.New().Obj);
            AL4.AL4_object.Object_assign_weak(ref ((C_Hash_names.St_hash_item)tmp_2.Obj.write).f_Hashed_, X_Obj.Obj);
            ((C_Hash_names.St_hash_item)tmp_2.Obj.write).f_Next = Next_empty;
            ((C_Hash_names.St_hash_item)tmp_2.Obj.write).f_Name = X_Name;
            ((C_Hash_names)THIS.hard_link.Obj.write).F_table.set_obj((int)Idx, ((AL4.Structure_any)tmp_2.Obj).Clone());
          }
        }
        catch (OutOfMemoryException tmp_4)        {
          AL4.AL4_system.Any_exception(tmp_4);
          if (AL4.AL4_system.Recursion_counter > 1) throw;
        }
      }
      finally      {
        tmp_1.Discard_struct();
        tmp_2.Discard_struct();
      }
    }

    /// <summary>
    /// Returns a hard link to the object stored under X_Name, or the generic NONE object when
    /// nothing matches.
    /// </summary>
    public virtual AL4.Ref_obj M_Search(string X_Name)    {
      AL4.Ref_obj Result = AL4.AL4_object.NoneObj_AL4_object.hard_link;
      long Idx = 0;
      long I = 0;
      Idx = C_Calc_hash.M_Calc_hash12(X_Name);
      // An empty home slot means no name with this hash was ever added.
      if (AL4.AL4_system.Is_none(((C_Hash_names.St_hash_item)((C_Hash_names)THIS.hard_link.Obj).F_table.get_obj((int)Idx).Obj).f_Hashed_))
        return Result;
      long tmp_1 = I;
      long tmp_2 = ((C_Hash_names)THIS.hard_link.Obj).F_table.Count;
      // The loop is capped at Count plus 1 steps, so it ends even if f_Next links formed a cycle.
      tmp_2++;
      
      for (I = tmp_1; I < tmp_2; I++)      {
        if ((--AL4.AL4_system.global_activity_counter) < 0)          AL4.AL4_system.check_long_operation();
        // Names are compared with string.Equals, so matching is ordinal and case-sensitive.
        if (X_Name.Equals(((C_Hash_names.St_hash_item)((C_Hash_names)THIS.hard_link.Obj).F_table.get_obj((int)Idx).Obj).f_Name)) {
          AL4.AL4_object.Object_assign_hard(ref Result, ((C_Hash_names.St_hash_item)((C_Hash_names)THIS.hard_link.Obj).F_table.get_obj((int)Idx).Obj).f_Hashed_.Obj);
          return Result;
        }
        // Follows the link to the next entry; -1 ends the chain and leaves Result as NONE.
        Idx = ((C_Hash_names.St_hash_item)((C_Hash_names)THIS.hard_link.Obj).F_table.get_obj((int)Idx).Obj).f_Next;
        if (Idx < 0)          break;
      }
      return Result;
    }

    public override void DESTRUCT() {
      
      try {
      }
      finally {
        // Clears the slot table before the base destructor runs.
        THIS.F_table.Clear();
        base.DESTRUCT();
      }
    }
  }


}
