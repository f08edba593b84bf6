/*
 * Emits the Pascal unit All_classes from the compiler's class list. The interface text builds up
 * in the generator's F_td list, the localized-string arrays in F_fd and the implementation in
 * F_im. M_generate_all_classes clears those lists, then makes one pass per section in a fixed
 * order: uses clauses, structures, forward types and class declarations, enums, localization,
 * method bodies, RTTI, constructors and profiler. It calls M_add_localize_data before it reads
 * each type's F_Localize_1st_item. M_implementation_of_trap writes field trap bodies during the
 * method pass.
 */
namespace AL4_project
{
using AL4;
public partial class Methods_C_Generator : Methods_AL4_object
{

  /// <summary>
  /// Generator this method set works on, read through the object itself; Gen_write reaches the same
  /// object through its write accessor, and every change to the output lists goes through Gen_write
  /// while reads use Gen.
  /// </summary>
  private C_Generator Gen { get { return (C_Generator)(object)THIS.hard_link.Obj; } }
  private C_Generator Gen_write { get { return (C_Generator)(object)THIS.hard_link.Obj.write; } }
  /// <summary>
  /// Compiler linked from the generator's F_Comp, which supplies F_All_classes, F_Removed_classes
  /// and the defined-symbol lists read below.
  /// </summary>
  private C_Compiler Comp { get { return (C_Compiler)(object)Gen.F_Comp.Obj; } }

  /// <summary>
  /// Builds the whole unit in one call. The sections must keep this order because output is
  /// appended line by line, and the Loc_1st_item constants need M_add_localize_data to have
  /// assigned F_Localize_1st_item first.
  /// </summary>
  public virtual void M_generate_all_classes() {
    Ref_obj Result = C_Type.NoneObj_C_Type.hard_link;
    Ref_obj B = C_Type.NoneObj_C_Type.hard_link;
    DynAStr L = new DynAStr();
    string name = "";
    bool done_ = false;
    string M = "";
    // Collects the non-none classes that received a forward type line, so M_gen_class_decl runs
    // only for them and receives the whole list.
    DynAObjHard delayed = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
    Ref_obj S = C_Type.NoneObj_C_Type.hard_link;
    Ref_obj E = C_Var.NoneObj_C_Var.hard_link;
    Ref_obj F = C_Fun.NoneObj_C_Fun.hard_link;
    string export_line = "";
    string profiler_use_line = "";

    try {
      // Clearing all four lists first makes a repeated call rebuild the unit rather than append to
      // a previous one.
      Gen.F_td.Clear();
      Gen.F_fd.Clear();
      Gen.F_im.Clear();
      Gen.F_structures_generated.Clear();
      /// generate fixed
      Gen_write.F_td.Add("unit All_classes;");
      Gen_write.F_td.Add("");
      THIS.Do.M_add_off_warnings(Gen.F_td);
      Gen_write.F_td.Add("interface");
      Gen_write.F_td.Add("");
      Gen_write.F_td.Add("uses ");
      // The uses clause grows on the last F_td line: LCLType under FPC, otherwise Windows, then
      // the sysutils unit name, then AL4 with the closing semicolon, e.g. "uses LCLType,
      // <sysutils>, AL4;".
      if (Gen.F_FPC) {
        Gen_write.F_td.set_str(Gen.F_td.Count-1, Gen.F_td.get_str(Gen.F_td.Count-1) + "LCLType, "); }
      else {
        Gen_write.F_td.set_str(Gen.F_td.Count-1, Gen.F_td.get_str(Gen.F_td.Count-1) + "Windows, "); }
      Gen_write.F_td.set_str(Gen.F_td.Count-1, Gen.F_td.get_str(Gen.F_td.Count-1) + THIS.Do.M_sysutils() + ", ");
      Gen_write.F_td.set_str(Gen.F_td.Count-1, Gen.F_td.get_str(Gen.F_td.Count-1) + "AL4;");
      Gen_write.F_td.Add("procedure Profiler_save_reset;");
      Gen_write.F_td.Add("");
      Gen_write.F_td.Add("type");
      Gen_write.F_td.Add("");
      Gen_write.F_im.Add("implementation");
      Gen_write.F_im.Add("");
      Gen_write.F_im.Add("uses ");
      // The implementation uses clause names each class's unit as "unit" plus its final name.
      for( int classCount = Comp.F_All_classes.Count, ci = 0; ci < classCount; ci++ ) {
        AL4_object.Object_assign_hard(ref Result, Comp.F_All_classes.get_obj(ci).Obj);
        // global_activity_counter drops by one per item and check_long_operation runs whenever it
        // goes below zero; every loop in this file repeats this step.
        if( --AL4_system.global_activity_counter < 0 ) {
          AL4_system.check_long_operation();
        }
        // Once the current line is longer than 75 characters a new line of six spaces is started,
        // so a long class list spans several lines.
        if (Gen.F_im.get_str(Gen.F_im.Count-1).Length > 75) {
          Gen_write.F_im.Add(C_Generator.M_sp((long)6)); }
        Gen_write.F_im.set_str(Gen.F_im.Count-1, Gen.F_im.get_str(Gen.F_im.Count-1) + "unit" + ((C_Type)Result.Obj).F_Final_name + ", ");
      }
      // Trims, removes the trailing comma, then trims again, e.g. "uses unitA, unitB, " becomes
      // "uses unitA, unitB".
      Gen_write.F_im.set_str(Gen.F_im.Count-1, C_String_functions.M_TrimR(C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(Gen.F_im.get_str(Gen.F_im.Count-1)),",")));
      // Messages goes on its own line with a leading comma for every target but LINUX; the
      // semicolon then closes whichever line is last.
      if (!"LINUX".Equals(Gen.F_Target)) {
        Gen_write.F_im.Add("\t, Messages"); }
      Gen_write.F_im.set_str(Gen.F_im.Count-1, Gen.F_im.get_str(Gen.F_im.Count-1) + ";");
      // generate type structures declaration
      for( int classCount = Comp.F_All_classes.Count, ci = 0; ci < classCount; ci++ ) {
        AL4_object.Object_assign_hard(ref Result, Comp.F_All_classes.get_obj(ci).Obj);
        if( --AL4_system.global_activity_counter < 0 ) {
          AL4_system.check_long_operation();
        }
        // None slots are skipped here; structures of removed classes are emitted by the next loop
        // from F_Removed_classes, without the "//// gen structure" marker line.
        if (!AL4_system.Is_none(Result)) {
          for( int structCount = ((C_Type)Result.Obj).F_Structures_.Count, si = 0; si < structCount; si++ ) {
            AL4_object.Object_assign_hard(ref B, ((C_Type)Result.Obj).F_Structures_.get_obj(si).Obj);
            if( --AL4_system.global_activity_counter < 0 ) {
              AL4_system.check_long_operation();
            }
            Gen_write.F_td.Add("//// gen structure " + ((C_Type)B.Obj).F_Final_name);
            THIS.Do.M_gen_structure_decl(B);
          }
        }
      }
      // generate removed type structures
      for( int removedCount = Comp.F_Removed_classes.Count, ri = 0; ri < removedCount; ri++ ) {
        AL4_object.Object_assign_hard(ref Result, Comp.F_Removed_classes.get_obj(ri).Obj);
        if( --AL4_system.global_activity_counter < 0 ) {
          AL4_system.check_long_operation();
        }
        if (!AL4_system.Is_none(Result)) {
          for( int structCount = ((C_Type)Result.Obj).F_Structures_.Count, si = 0; si < structCount; si++ ) {
            AL4_object.Object_assign_hard(ref B, ((C_Type)Result.Obj).F_Structures_.get_obj(si).Obj);
            if( --AL4_system.global_activity_counter < 0 ) {
              AL4_system.check_long_operation();
            }
            THIS.Do.M_gen_structure_decl(B);
          }
        }
      }
      // $RTTIONLY
      if (Comp.F_Defined_name.IndexOf("$RTTIONLY")>=0) {
        // Deleting from 0 to the largest int empties L.
        L.Delete_range((long)0,(long)2147483647);
        C_String_functions.M_Split(L,Comp.F_Defined_value.get_str(Comp.F_Defined_name.IndexOf("$RTTIONLY")),",");
        for( int nameCount = L.Count, ni = 0; ni < nameCount; ni++ ) {
          name = L.get_str(ni);
          if( --AL4_system.global_activity_counter < 0 ) {
            AL4_system.check_long_operation();
          }
          done_ = false;
          for( int classCount = Comp.F_All_classes.Count, ci = 0; ci < classCount; ci++ ) {
            AL4_object.Object_assign_hard(ref Result, Comp.F_All_classes.get_obj(ci).Obj);
            if( --AL4_system.global_activity_counter < 0 ) {
              AL4_system.check_long_operation();
            }
            if (name.Equals(((C_Type)Result.Obj).F_Names.get_str(0))) {
              done_ = true;
              break;
            }
          }
          if (!done_) {
            M += name + " ";
          }
        }
        if (!"".Equals(M)) {
          Comp.Do.M_Error(AL4_system.Localize_str[72 + C_Generator.First_localize_item_C_Generator]+M);
        }
      }
      // generate type structures definition
      delayed.Delete_range((long)0,(long)2147483647);
      for( int classCount = Comp.F_All_classes.Count, ci = 0; ci < classCount; ci++ ) {
        AL4_object.Object_assign_hard(ref Result, Comp.F_All_classes.get_obj(ci).Obj);
        if( --AL4_system.global_activity_counter < 0 ) {
          AL4_system.check_long_operation();
        }
        if (!AL4_system.Is_none(Result)) {
          // With F_kol at zero or above each class becomes a pointer to its "o"-prefixed object
          // type, e.g. "Foo = ^oFoo;"; otherwise each is declared as F_o_c. All these forward
          // types precede any class declaration.
          if (Gen.F_kol >= (long)0) {
            Gen_write.F_td.Add("  "+((C_Type)Result.Obj).F_Final_name+" = ^o"+((C_Type)Result.Obj).F_Final_name+";"); }
          else {
            Gen_write.F_td.Add("  "+((C_Type)Result.Obj).F_Final_name+" = "+Gen.F_o_c+";"); }
          delayed.Add(Result);
        }
      }
      Gen_write.F_td.Add("");
      for( int delayedCount = delayed.Count, di = 0; di < delayedCount; di++ ) {
        AL4_object.Object_assign_hard(ref Result, delayed.get_obj(di).Obj);
        if( --AL4_system.global_activity_counter < 0 ) {
          AL4_system.check_long_operation();
        }
        if (!AL4_system.Is_none(Result)) {
          // The RTTI flag is true only when $NORTTI is not defined and either no $RTTIONLY list
          // was given (L empty) or the class's first name is in L.
          THIS.Do.M_gen_class_decl(Result,delayed,Comp.F_Defined_name.IndexOf("$NORTTI")<0 && (L.Count==0 || (!(L.IndexOf(((C_Type)Result.Obj).F_Names.get_str(0))<0)))); }
      }
      // generate enum declaration
      for( int classCount = Comp.F_All_classes.Count, ci = 0; ci < classCount; ci++ ) {
        AL4_object.Object_assign_hard(ref Result, Comp.F_All_classes.get_obj(ci).Obj);
        if( --AL4_system.global_activity_counter < 0 ) {
          AL4_system.check_long_operation();
        }
        for( int enumCount = ((C_Type)Result.Obj).F_Enums_.Count, ei = 0; ei < enumCount; ei++ ) {
          AL4_object.Object_assign_hard(ref S, ((C_Type)Result.Obj).F_Enums_.get_obj(ei).Obj);
          if( --AL4_system.global_activity_counter < 0 ) {
            AL4_system.check_long_operation();
          }
          THIS.Do.M_generate_enum(S);
        }
      }
      // localize
      THIS.Do.M_add_localize_data(Gen.F_fd);
      for( int classCount = Comp.F_All_classes.Count, ci = 0; ci < classCount; ci++ ) {
        AL4_object.Object_assign_hard(ref Result, Comp.F_All_classes.get_obj(ci).Obj);
        if( --AL4_system.global_activity_counter < 0 ) {
          AL4_system.check_long_operation();
        }
        // When the All_classes slot is none, the removed class at the same index ci is used
        // instead, so both lists are read by one index here.
        if (AL4_system.Is_none(Result) && !AL4_system.Is_none(Comp.F_Removed_classes.get_obj(ci))) {
          AL4_object.Object_assign_hard(ref Result, Comp.F_Removed_classes.get_obj(ci).Obj); }
        if (((C_Type)Result.Obj).F_Localize_n.Count>0) {
          Gen_write.F_td.Add("const "+((C_Type)Result.Obj).F_Final_name+"_Loc_1st_item = "+AL4_system.Str((double)((C_Type)Result.Obj).F_Localize_1st_item)+";"); }
      }
      // generate methods declarations
      for( int classCount = Comp.F_All_classes.Count, ci = 0; ci < classCount; ci++ ) {
        AL4_object.Object_assign_hard(ref Result, Comp.F_All_classes.get_obj(ci).Obj);
        if( --AL4_system.global_activity_counter < 0 ) {
          AL4_system.check_long_operation();
        }
        if (!AL4_system.Is_none(Result)) {
          // fields, out
          for( int fieldCount = ((C_Type)Result.Obj).F_Field.Count, fi = 0; fi < fieldCount; fi++ ) {
            AL4_object.Object_assign_hard(ref E, ((C_Type)Result.Obj).F_Field.get_obj(fi).Obj);
            if( --AL4_system.global_activity_counter < 0 ) {
              AL4_system.check_long_operation();
            }
            // Field traps are written only when debugging or in test mode; otherwise the first
            // field breaks out of the loop.
            if (!Comp.F_Debugging && !Comp.F_TEST_value) {
              break; }
            // Modifier flag 2 selects the fields that get trap routines; read and write traps are
            // written independently, each only when its trap function is set.
            if (((C_Var)E.Obj).F_Modifier.get_bool((int)2)) {
              if (!AL4_system.Is_none(((C_Var)E.Obj).F_Trap_read_)) {
                THIS.Do.M_implementation_of_trap(E,true); }
              if (!AL4_system.Is_none(((C_Var)E.Obj).F_Trap_write_)) {
                THIS.Do.M_implementation_of_trap(E,false); }
            }
          }
          // methods, out
          for( int methodCount = ((C_Type)Result.Obj).F_Method.Count, mi = 0; mi < methodCount; mi++ ) {
            AL4_object.Object_assign_hard(ref F, ((C_Type)Result.Obj).F_Method.get_obj(mi).Obj);
            if( --AL4_system.global_activity_counter < 0 ) {
              AL4_system.check_long_operation();
            }
            // Methods named "-" and methods with entries in F_Overloaded_ get no body here. A
            // method with an ancestor, other than the class's constructor and destructor, also
            // gets an "inherited" variant.
            if (!AL4_system.Is_none(F) && !"-".Equals(((C_Fun)F.Obj).F_Final_name) && ((C_Fun)F.Obj).F_Overloaded_.Count<=(long)0) {
              Gen_write.F_im.Add("");
              THIS.Do.M_method_implementation(F,"");
              if (!AL4_system.Is_none(((C_Fun)F.Obj).F_Ancestor_) && (object)F.Obj != (object)((C_Type)Result.Obj).F_Construct.Obj && (object)F.Obj != (object)((C_Type)Result.Obj).F_Destruct.Obj) {
                THIS.Do.M_method_implementation(F,"inherited"); }
            }
          }
          // tests
          if (Comp.F_TEST_value) {
            for( int testCount = ((C_Type)Result.Obj).F_Test.Count, ti = 0; ti < testCount; ti++ ) {
              AL4_object.Object_assign_hard(ref F, ((C_Type)Result.Obj).F_Test.get_obj(ti).Obj);
              if( --AL4_system.global_activity_counter < 0 ) {
                AL4_system.check_long_operation();
              }
              Gen_write.F_im.Add("");
              THIS.Do.M_method_implementation(F,"");
            }
          }
          // RTTI
          if (!(L.Count==(long)0)==false || L.IndexOf(((C_Type)Result.Obj).F_Names.get_str(0))>=0) {
            Gen_write.F_im.Add("{$IFDEF USERTTI}");
            // Once $KOL makes export_line "o" it stays so for the rest of the call, naming the
            // method on the object type.
            if (Comp.F_Defined_name.IndexOf("$KOL")>=0) {
              export_line="o"; }
            Gen_write.F_im.Add("function "+export_line+((C_Type)Result.Obj).F_Final_name+".RTTI_object_type: Integer;");
            Gen_write.F_im.Add(" begin");
            // The RTTI type id is the class's position in All_classes plus 7, e.g. the class at
            // index 2 returns 9.
            Gen_write.F_im.Add("\t"+"Result := "+AL4_system.Str(Comp.F_All_classes.IndexOf(Result)+7)+";");
            Gen_write.F_im.Add(" end;");
            Gen_write.F_im.Add("");
            // generate RTTI methods
            THIS.Do.M_generate_RTTI_methods(Result,false,Gen.F_im);
            Gen_write.F_im.Add("{$ENDIF}");
          }
          // New
          THIS.Do.M_generate_fun_new(Result,true);
          // nonev_
          THIS.Do.M_generate_fun_new(Result,false);
          // nonec_
          THIS.Do.M_generate_noneclass_methods(Result,Result);
        }
      }
      // New_1
      for( int removedCount = Comp.F_Removed_classes.Count, ri = 0; ri < removedCount; ri++ ) {
        // Each structure of a removed class gets New_1 routines in both flag variants.
        AL4_object.Object_assign_hard(ref Result, Comp.F_Removed_classes.get_obj(ri).Obj);
        if( --AL4_system.global_activity_counter < 0 ) {
          AL4_system.check_long_operation();
        }
        for( int structCount = ((C_Type)Result.Obj).F_Structures_.Count, si = 0; si < structCount; si++ ) {
          AL4_object.Object_assign_hard(ref B, ((C_Type)Result.Obj).F_Structures_.get_obj(si).Obj);
          if( --AL4_system.global_activity_counter < 0 ) {
            AL4_system.check_long_operation();
          }
          THIS.Do.M_generate_new_1obj(Result,B,true);
          THIS.Do.M_generate_new_1obj(Result,B,false);
        }
      }
      // profiler
      Gen_write.F_im.Add("");
      Gen_write.F_im.Add("procedure Profiler_save_reset;");
      if (!"".Equals(Gen.F_use_profiler)) {
        profiler_use_line="var Profiler_counts: ";
        if (Gen.F_kol > (long)0) {
          profiler_use_line+="PStrList;"; }
        else {
          profiler_use_line+="TStringList;"; }
        Gen_write.F_im.Add(profiler_use_line);
        Gen_write.F_im.Add("begin");
        if (Gen.F_kol > (long)0) {
          Gen_write.F_im.Add("  Profiler_counts := NewStrList;"); }
        else {
          Gen_write.F_im.Add("  Profiler_counts := TStringList.Create();"); }
        for( int classCount = Comp.F_All_classes.Count, ci = 0; ci < classCount; ci++ ) {
          AL4_object.Object_assign_hard(ref Result, Comp.F_All_classes.get_obj(ci).Obj);
          if( --AL4_system.global_activity_counter < 0 ) {
            AL4_system.check_long_operation();
          }
          if (!AL4_system.Is_none(Result)) {
            Gen_write.F_im.Add("  unit"+((C_Type)Result.Obj).F_Final_name+".Collect_CNT(Profiler_counts);"); }
        }
        Gen_write.F_im.Add("  Profiler_counts.SaveToFile('profiler_data.prof');");
        Gen_write.F_im.Add("end;");
      }
      else {
        Gen_write.F_im.Add("begin ");
        Gen_write.F_im.Add("end;");
      }
      Gen_write.F_im.Add("");
      Gen_write.F_im.Add("end.");
    }
    catch( System.OutOfMemoryException e_0 )
    {
      // Out of memory is reported through Any_exception and rethrown when Recursion_counter is 2
      // or more; otherwise the method returns and leaves the output partly built.
      AL4_system.Any_exception(e_0);
      if (2 <= AL4_system.Recursion_counter)  throw;
      return;
    }
    finally {
      // On every exit path this releases the hard references held by the loop variables and
      // empties L and delayed.
      Result.Ref_dec_hard();
      B.Ref_dec_hard();
      L.Clear();
      delayed.Clear();
      S.Ref_dec_hard();
      E.Ref_dec_hard();
      F.Ref_dec_hard();
    }
  } // end of M_generate_all_classes

  /// <summary>
  /// Works in two passes. The first counts slots: one header per type with localized names plus one
  /// per name. For example, types with 2 and 3 names give cnt = 3 + 4 = 7 and bounds [0..6]. When
  /// no type has names it returns without writing anything.
  /// </summary>
  public virtual void M_add_localize_data(ArrayStr X_o) {
    Ref_obj t_cl = C_Type.NoneObj_C_Type.hard_link;
    long cnt = 0;
    // Buffers the Localize_name lines so they are appended to X_o after the whole Localize_str
    // array.
    DynAStr LocalizeN = new DynAStr();
    Ref_obj E = C_Expr.NoneObj_C_Expr.hard_link;
    string M = "";

    try {
      for( int classCount = Comp.F_All_classes.Count, ci = 0; ci < classCount; ci++ ) {
        AL4_object.Object_assign_hard(ref t_cl, Comp.F_All_classes.get_obj(ci).Obj);
        if( --AL4_system.global_activity_counter < 0 ) {
          AL4_system.check_long_operation();
        }
        if (!(((C_Type)t_cl.Obj).F_Localize_n.Count==(long)0)) {
          cnt+=(long)1+((C_Type)t_cl.Obj).F_Localize_n.Count; }
      }
      if (cnt==(long)0) {
        return; }
      LocalizeN.Add(C_Generator.M_sp((long)4)+"var Localize_name: array[0.."+AL4_system.Str((double)(cnt-(long)1))+"] of String = (");
      X_o.Add(C_Generator.M_sp((long)4)+"var Localize_str: array[0.."+AL4_system.Str((double)(cnt-(long)1))+"] of String = (");
      // The flag stays true while M_gen_expr renders the localized expressions, and the finally
      // below restores the saved value even if rendering throws.
      bool saved_generating=Gen.F_generating_localized_strings;
      try{
        Gen_write.F_generating_localized_strings = true;
        cnt = 0;
        for( int classCount = Comp.F_All_classes.Count, ci = 0; ci < classCount; ci++ ) {
          AL4_object.Object_assign_hard(ref t_cl, Comp.F_All_classes.get_obj(ci).Obj);
          if( --AL4_system.global_activity_counter < 0 ) {
            AL4_system.check_long_operation();
          }
          if (!(((C_Type)t_cl.Obj).F_Localize_n.Count==(long)0)) {
            // Each type's header slot holds '' in Localize_str and its last name in brackets in
            // Localize_name. F_Localize_1st_item is the index just after it. In the 2-and-3
            // example the headers sit at 0 and 3, the first items at 1 and 4, and the strings at
            // 1-2 and 4-6.
            X_o.Add(C_Generator.M_sp((long)10)+"'',");
            LocalizeN.Add(C_Generator.M_sp((long)10)+"'["+((C_Type)t_cl.Obj).F_Names.get_str(((C_Type)t_cl.Obj).F_Names.Count-1)+"]',");
            cnt++;
            // first localized item of this type
            ((C_Type)t_cl.Obj.write).F_Localize_1st_item = cnt;
            // Entries come from F_Localize_s, each paired with F_Localize_n at the same index,
            // while the bound above was counted from F_Localize_n. The declared length matches the
            // entries only when a type's two lists have equal length.
            for( int strCount = ((C_Type)t_cl.Obj).F_Localize_s.Count, si = 0; si < strCount; si++ ) {
              AL4_object.Object_assign_hard(ref E, ((C_Type)t_cl.Obj).F_Localize_s.get_obj(si).Obj);
              if( --AL4_system.global_activity_counter < 0 ) {
                AL4_system.check_long_operation();
              }
              LocalizeN.Add(C_Generator.M_sp((long)10)+"'"+((C_Type)t_cl.Obj).F_Localize_n.get_str(si)+"',");
              X_o.Add(C_Generator.M_sp((long)10)+THIS.Do.M_gen_expr(E)+",");
              cnt++;
            }
          }
        }
      }
      finally {
        Gen_write.F_generating_localized_strings = saved_generating;
      }
      if (cnt==(long)0) {
        return; }
      // Each entry line ends in "," and Substring's end index is inclusive, so ending at Length-2
      // drops only that trailing comma before ");" is appended.
      X_o.set_str(X_o.Count-1, AL4_system.Substring(X_o.get_str(X_o.Count-1),0,X_o.get_str(X_o.Count-1).Length-1-1) + ");");
      LocalizeN.set_str(LocalizeN.Count-1, AL4_system.Substring(LocalizeN.get_str(LocalizeN.Count-1),0,LocalizeN.get_str(LocalizeN.Count-1).Length-1-1) + ");");
      // Appending the buffered lines places the Localize_name array right after the Localize_str
      // array in X_o.
      for( int lineCount = LocalizeN.Count, li = 0; li < lineCount; li++ ) {
        M = LocalizeN.get_str(li);
        if( --AL4_system.global_activity_counter < 0 ) {
          AL4_system.check_long_operation();
        }
        X_o.Add(M);
      }
    }
    catch( System.OutOfMemoryException e_0 )
    {
      AL4_system.Any_exception(e_0);
      if (2 <= AL4_system.Recursion_counter)  throw;
      return;
    }
    finally {
      t_cl.Ref_dec_hard();
      LocalizeN.Clear();
      E.Ref_dec_hard();
    }
  } // end of M_add_localize_data

  /// <summary>
  /// Writes the body of Trap_read_<field> or Trap_write_<field> (declared with the class): it calls
  /// the field's trap function with the same arguments, then reads or stores the field. Array
  /// fields take a leading Index argument and go through the Get/Set items routines.
  /// </summary>
  public virtual void M_implementation_of_trap(Ref_obj X_F, bool X_Read) {
    string S = "";
    string Cls = "";
    string Items = "";
    try {
      // Cls is the owning type's final name. With F_kol at zero or above it gets the "o" prefix,
      // matching the ^o forward declarations.
      Cls = ((C_Type)((C_Var)X_F.Obj).F_In_type_.Obj).F_Final_name;
      // Array fields are read and stored through the items routines of their kind, as in
      // C_Generator.M_array_items_name.
      switch (((C_Type)((C_Var)X_F.Obj).F_Type_.Obj).F_Kind) {
        case 0: Items = "Bools"; break;
        case 1: Items = "Integers"; break;
        case 2: Items = "Reals"; break;
        case 3: Items = "Strings"; break;
        case 4: Items = "Bytes"; break;
        default: Items = "Objects"; break; }
      if (Gen.F_kol >= 0) {
        Cls = "o" + Cls; }
      // For example, a scalar field X of Foo in F_kol mode gives "function oFoo.Trap_read_X:
      // <type>; begin <trap>; Result := X; end;". An array field adds Index and reads through
      // X.Get<Items>(Index).
      if (X_Read) {
        S = "function " + Cls + ".Trap_read_" + ((C_Var)X_F.Obj).F_Final_name;
        if (((C_Var)X_F.Obj).F_Is_array) {
          S = S + "(Index: Integer)"; }
        Gen_write.F_im.Add(S + ": " + ((C_Type)((C_Var)X_F.Obj).F_Type_.Obj).F_Final_name + ";");
        Gen_write.F_im.Add("begin");
        S = C_Generator.M_sp(4) + ((C_Fun)((C_Var)X_F.Obj).F_Trap_read_.Obj).F_Final_name;
        if (((C_Var)X_F.Obj).F_Is_array) {
          S = S + "(Index)"; }
        Gen_write.F_im.Add(S + ";");
        S = C_Generator.M_sp(4) + "Result := " + ((C_Var)X_F.Obj).F_Final_name;
        if (((C_Var)X_F.Obj).F_Is_array) {
          S = S + ".Get" + Items + "(Index)"; }
        Gen_write.F_im.Add(S + ";");
      }
      else {
        // The trap function receives the same Index and Value before the field is stored, so it
        // runs ahead of the assignment.
        S = "procedure " + Cls + ".Trap_write_" + ((C_Var)X_F.Obj).F_Final_name + "(";
        if (((C_Var)X_F.Obj).F_Is_array) {
          S = S + "Index: Integer; "; }
        // Kinds 5 and 6 take the value as Ref_obj, as in the declaration.
        if (AL4_system.ArrayContains(new byte[] { ((byte)5), ((byte)6) }, ((C_Type)((C_Var)X_F.Obj).F_Type_.Obj).F_Kind)) {
          S = S + "Value: Ref_obj"; }
        else {
          S = S + "const Value: " + ((C_Type)((C_Var)X_F.Obj).F_Type_.Obj).F_Final_name; }
        Gen_write.F_im.Add(S + ");");
        Gen_write.F_im.Add("begin");
        S = C_Generator.M_sp(4) + ((C_Fun)((C_Var)X_F.Obj).F_Trap_write_.Obj).F_Final_name + "(";
        if (((C_Var)X_F.Obj).F_Is_array) {
          S = S + "Index, "; }
        Gen_write.F_im.Add(S + "Value);");
        if (((C_Var)X_F.Obj).F_Is_array) {
          Gen_write.F_im.Add(C_Generator.M_sp(4) + ((C_Var)X_F.Obj).F_Final_name + ".Set" + Items + "(Index, Value);"); }
        // Scalar object fields are stored through Object_assign_weak or Object_assign_hard, the
        // way the field holds its reference; other fields are assigned directly.
        else if (AL4_system.ArrayContains(new byte[] { ((byte)5), ((byte)6) }, ((C_Type)((C_Var)X_F.Obj).F_Type_.Obj).F_Kind)) {
          if (((C_Var)X_F.Obj).Do.M_Is_weak()) {
            Gen_write.F_im.Add(C_Generator.M_sp(4) + "Object_assign_weak(" + ((C_Var)X_F.Obj).F_Final_name + ", Value.Obj);"); }
          else {
            Gen_write.F_im.Add(C_Generator.M_sp(4) + "Object_assign_hard(" + ((C_Var)X_F.Obj).F_Final_name + ", Value.Obj);"); }
        }
        else {
          Gen_write.F_im.Add(C_Generator.M_sp(4) + ((C_Var)X_F.Obj).F_Final_name + " := Value;"); }
      }
      Gen_write.F_im.Add("end;");
      Gen_write.F_im.Add("");
    }
    catch( System.OutOfMemoryException e_0 )
    {
      // Out-of-memory handling works as in M_generate_all_classes: reported, rethrown at recursion
      // depth 2 or more, otherwise the body is left partly written.
      AL4_system.Any_exception(e_0);
      if (2 <= AL4_system.Recursion_counter)  throw;
      return;
    }
  } // end of M_implementation_of_trap

} // end of Methods_C_Generator
}
