/*
 * Writes Pascal-style declaration text into the generator's line lists: enum name tables go to
 * F_td, field declarations go to F_fd, and method bodies are produced into F_im by
 * M_do_generate_method and then tidied here. For a field, M_var_type_gen copies the variable's
 * array, fixed, weak and declare flags into a St_type_options record and passes it to M_type_gen,
 * which builds the type name. M_type_gen_A is a variant that names array types differently.
 * M_generate_method points F_current_generated_fun at the method being built and restores the
 * previous value afterwards.
 */
using System;
using AL4;

namespace AL4_project {
public partial class Methods_C_Generator : AL4.Methods_AL4_object {
  // virtual
  public virtual void M_generate_enum(Ref_obj X_E) {
    // V_var holds a hard reference to each enum item in turn; it starts as the none object and is
    // released in the finally block even if the loop throws.
    Ref_obj V_var = C_Var.NoneObj_C_Var.hard_link;
    // Out-of-memory errors are reported through Any_exception and rethrown only when
    // Recursion_counter is above 1.
    try {
      ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("");
      ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("var Names_" + ((C_Type)X_E.Obj).F_Final_name + "__" + ((C_Type)((C_Type)X_E.Obj).F_Base_.Obj).F_Final_name + ": array[0.." + AL4.AL4_system.Str(((C_Type)X_E.Obj).F_Items.Count - 1) + "] of String = (");
      // The header's upper bound is Count - 1, so three items give array[0..2] followed by three
      // name lines.
      int C = ((C_Type)X_E.Obj).F_Items.Count;
      // Each pass decrements the shared global_activity_counter and calls check_long_operation
      // once it drops below zero. After the loop, the last line written loses its final two
      // characters and gets ");" to close the array literal.
      for(int I=0; I<C; I++) { AL4.AL4_object.Object_assign_hard(ref V_var, ((C_Type)X_E.Obj).F_Items.get_obj(I).Obj); if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); } ((C_Generator)THIS.hard_link.Obj.write).F_td.Add(C_Generator.M_sp(4L) + C_Generator.M_as_str(((C_Var)V_var.Obj).F_Names.get_str(0)) + ","); }
      ((C_Generator)THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)THIS.hard_link.Obj).F_td.Count - 1, AL4.AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count - 1), 0, ((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count - 1).Length - 2) + ");");
      ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("");
    } catch(System.OutOfMemoryException V_exc__) { AL4.AL4_system.Any_exception(V_exc__); if (AL4.AL4_system.Recursion_counter > 1) throw; } finally { V_var.Ref_dec_hard(); }
  }

  // virtual
  public virtual void M_generate_field(Ref_obj X_V) {
    // Every call first writes an indented "// declare:" comment carrying the running
    // F_total_gen_field count, then increments that count.
    string V_e = "";
    try {
      ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add(C_Generator.M_sp(8L) + "// declare: " + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_gen_field));
      ((C_Generator)THIS.hard_link.Obj.write).F_total_gen_field = ((C_Generator)THIS.hard_link.Obj).F_total_gen_field + 1L;
      // A field named "DATA_" plus the current class's final name is handled specially: it becomes
      // a const table of the class's ending lines instead of a var.
      if (("DATA_" + ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Final_name).Equals(((C_Var)X_V.Obj).F_Final_name)) {
        // With no ending lines, no table is written, and the "// declare:" comment just added is
        // removed.
        if (((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Ending_lines.Count == 0) {
          ((C_Generator)THIS.hard_link.Obj).F_fd.Delete(((C_Generator)THIS.hard_link.Obj).F_fd.Count - 1);
        } else {
          ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("const " + ((C_Var)X_V.Obj).F_Final_name + ": array[0.." + AL4.AL4_system.Str(((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Ending_lines.Count) + "] of PChar = (");
          // The bound is Count rather than Count - 1 because a closing '' entry follows the lines:
          // three ending lines give array[0..3] with four entries, the last one empty.
          int D = ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Ending_lines.Count;
          for(int E=0; E<D; E++) { V_e = ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Ending_lines.get_str(E); if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); } ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add(C_Generator.M_as_str(V_e) + ","); }
          ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("'');");
        }
      } else {
        ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("var " + ((C_Var)X_V.Obj).F_Final_name + ": " + THIS.Do.M_var_type_gen(X_V, true));
        // The type text from M_var_type_gen already ends in a space; arrays get only a terminating
        // ";", while scalars are finished according to their kind.
        if (((C_Var)X_V.Obj).F_Is_array) {
          ((C_Generator)THIS.hard_link.Obj.write).F_fd.set_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_fd.get_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count - 1) + ";");
        } else {
          switch(((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind) {
            // String fields get an empty-string initializer; the other listed kinds end with ";"
            // only.
            case 3/*Type_String*/:
              ((C_Generator)THIS.hard_link.Obj.write).F_fd.set_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_fd.get_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count - 1) + " = '';");
              break;
            case 0/*Type_Boolean*/:
            case 1/*Type_Integer*/:
            case 2/*Type_Real*/:
            case 4/*Type_Byte*/:
            case 5/*Type_Object_hard*/:
            case 6/*Type_Object_weak*/:
              ((C_Generator)THIS.hard_link.Obj.write).F_fd.set_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_fd.get_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count - 1) + ";");
              break;
          } // switch end
        } // if end
      } // if end
    } catch(System.OutOfMemoryException V_exc__) { AL4.AL4_system.Any_exception(V_exc__); if (AL4.AL4_system.Recursion_counter > 1) throw; }
  }

  // virtual
  public virtual string M_var_type_gen(Ref_obj X_V, bool X_Decl) {
    // The options record is discarded in the finally block even if M_type_gen throws;
    // f_StrToString is not set here.
    string V_e = "";
    Ref_obj V_o = C_Generator.St_type_options.New();
    try {
      AL4.AL4_object.Object_assign_hard(ref V_o, C_Generator.St_type_options.New().Obj);
      ((C_Generator.St_type_options)V_o.Obj.write).f_Array = ((C_Var)X_V.Obj).F_Is_array;
      ((C_Generator.St_type_options)V_o.Obj.write).f_Fixed = ((C_Var)X_V.Obj).F_Is_fixed;
      ((C_Generator.St_type_options)V_o.Obj.write).f_Weak = ((C_Var)X_V.Obj).Do.M_Is_weak();
      ((C_Generator.St_type_options)V_o.Obj.write).f_Declare = X_Decl;
      // M_type_gen is used here rather than M_type_gen_A, and a space is added, so the field line
      // has the type, a space, and then ";" or " = '';".
      V_e = THIS.Do.M_type_gen(((C_Var)X_V.Obj).F_Type_, V_o) + " ";
      return V_e;
    } finally {
      V_o.Discard_struct();
    }
  }

  // virtual
  public virtual string M_type_gen_A(Ref_obj X_T, Ref_obj X_Op) {
    string V_e = "";
    // Non-array types are delegated to M_type_gen.
    if (!((C_Generator.St_type_options)X_Op.Obj).f_Array) {
      V_e = THIS.Do.M_type_gen(X_T, X_Op);
    } else {
      // The FixA prefix is used only for a fixed array outside a declaration; a declared fixed
      // array gets DynA.
      if (((C_Generator.St_type_options)X_Op.Obj).f_Fixed && !((C_Generator.St_type_options)X_Op.Obj).f_Declare)
        V_e = "FixA"; 
      else
        V_e = "DynA"; 
      switch(((C_Type)X_T.Obj).F_Kind) {
        // Boolean arrays share the byte-array name.
        case 0/*Type_Boolean*/: V_e = V_e + "Byte"; break;
        case 4/*Type_Byte*/: V_e = V_e + "Byte"; break;
        case 1/*Type_Integer*/: V_e = V_e + "Int"; break;
        case 2/*Type_Real*/: V_e = V_e + "Real"; break;
        case 3/*Type_String*/: V_e = V_e + "Str"; break;
        case 5/*Type_Object_hard*/:
        case 6/*Type_Object_weak*/:
          V_e = V_e + "Obj";
          // Object arrays get a Weak or Hard suffix except in declarations. A fixed weak object
          // array gives "FixAObjWeak" outside a declaration and "DynAObj" inside one.
          if (!((C_Generator.St_type_options)X_Op.Obj).f_Declare) {
            if (((C_Generator.St_type_options)X_Op.Obj).f_Weak)
              V_e = V_e + "Weak"; 
            else
              V_e = V_e + "Hard"; 
            } // if end
          break;
      } // switch end
    } // if end
    return V_e;
  }

  // virtual
  public virtual string M_type_gen(Ref_obj X_T, Ref_obj X_Op) {
    string V_e = "";
    switch(((C_Type)X_T.Obj).F_Kind) {
      case 0/*Type_Boolean*/: V_e = "Boolean"; break;
      case 1/*Type_Integer*/: 
        // Integer width follows the compiler's F_Int32 flag: "Integer" when it is set, otherwise
        // "Int64".
        if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Int32)
          V_e = "Integer"; 
        else
          V_e = "Int64"; 
        break;
      case 4/*Type_Byte*/: V_e = "Byte"; break;
      // Real maps to whatever name the generator holds in F_real_type.
      case 2/*Type_Real*/: V_e = ((C_Generator)THIS.hard_link.Obj).F_real_type; break;
      case 3/*Type_String*/:
        V_e = "Str";
        // Strings map to "Str" unless the options ask for "String".
        if (((C_Generator.St_type_options)X_Op.Obj).f_StrToString)
          V_e = "String"; 
        break;
      case 5/*Type_Object_hard*/: V_e = "Ref_obj"; break;
      case 6/*Type_Object_weak*/: 
        // A weak object type whose final name begins with "s" is emitted under its own name; other
        // object types become "Ref_obj".
        if ("s".Equals(AL4.AL4_system.Single_symbol(((C_Type)X_T.Obj).F_Final_name, 0)))
          V_e = ((C_Type)X_T.Obj).F_Final_name; 
        else
          V_e = "Ref_obj"; 
        break;
    } // switch end
    // Scalars return here; for arrays, the name computed above is replaced by a container name.
    if (!((C_Generator.St_type_options)X_Op.Obj).f_Array) return V_e; // if end
    // Unlike M_type_gen_A, the choice between DynA and FixA here depends only on f_Fixed, so a
    // declared fixed array still gets FixA.
    if (!((C_Generator.St_type_options)X_Op.Obj).f_Fixed) {
      switch(((C_Type)X_T.Obj).F_Kind) {
        case 0/*Type_Boolean*/: V_e = "DynAByte"; break;
        case 4/*Type_Byte*/: V_e = "DynAByte"; break;
        case 1/*Type_Integer*/: V_e = "DynAInt"; break;
        case 2/*Type_Real*/: V_e = "DynAReal"; break;
        case 3/*Type_String*/: V_e = "DynAStr"; break;
        case 5/*Type_Object_hard*/:
        case 6/*Type_Object_weak*/: V_e = "DynAObj"; break;
      } // switch end
    } else switch(((C_Type)X_T.Obj).F_Kind) {
      case 0/*Type_Boolean*/: V_e = "FixAByte"; break;
      case 4/*Type_Byte*/: V_e = "FixAByte"; break;
      case 1/*Type_Integer*/: V_e = "FixAInt"; break;
      case 2/*Type_Real*/: V_e = "FixAReal"; break;
      case 3/*Type_String*/: V_e = "FixAStr"; break;
      case 5/*Type_Object_hard*/:
      case 6/*Type_Object_weak*/: V_e = "FixAObj"; break;
    } // switch end
    // Object arrays outside declarations get Weak or Hard, so a dynamic weak object array becomes
    // "DynAObjWeak".
    if (AL4.AL4_system.ArrayContains(new byte[] { 5/*Type_Object_hard*/, 6/*Type_Object_weak*/ }, ((C_Type)X_T.Obj).F_Kind) && !((C_Generator.St_type_options)X_Op.Obj).f_Declare) {
      if (((C_Generator.St_type_options)X_Op.Obj).f_Weak)
        V_e = V_e + "Weak"; 
      else
        V_e = V_e + "Hard"; 
      } // if end
    return V_e;
  }

  // virtual
  public virtual bool M_USE_STACK_OF_FUN() {
    // The result simply mirrors the compiler's F_Debugging flag.
    bool V_e = false;
    V_e = false;
    if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Debugging)
      V_e = true; 
    return V_e;
  }

  // virtual
  public virtual void M_generate_method(Ref_obj X_F) {
    // V_nf records the F_im line count before generation, so the clean-up below only looks at
    // lines this call added.
    long V_nf = 0L;
    bool V_need_temp = false;
    Ref_obj V_lv = C_Var.NoneObj_C_Var.hard_link;
    bool V_hasTemps = false;
    long V_n = 0L;
    long V_i = 0L;
    string V_s = "";
    try {
      V_nf = ((C_Generator)THIS.hard_link.Obj).F_im.Count;
      // Temporaries are checked before generation; if any are present, the marker clean-up at the
      // end is skipped.
      V_need_temp = C_Generator.M_list_temps_present(X_F);
      ((C_Generator)THIS.hard_link.Obj.write).F_want_exit_declared = false;
      if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose2) {
        AL4.AL4_system.Write("-------- generating function " + ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).Do.M_Whole_name());
        AL4.AL4_system.Write("." + ((C_Fun)X_F.Obj).Do.M_Whole_name() + '\r' + '\n');
      }
      // The previous value of F_current_generated_fun is saved and restored in the inner finally,
      // so it comes back even if generation throws.
      Ref_obj V_CurFu = C_Fun.NoneObj_C_Fun.hard_link;
      AL4.AL4_object.Object_assign_hard(ref V_CurFu, ((C_Generator)THIS.hard_link.Obj).F_current_generated_fun.Obj);
      try {
        AL4.AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_current_generated_fun, X_F.Obj);
        THIS.Do.M_do_generate_method(X_F);
        // A starts at Count - 1, since imin is given two equal values, and counts down to 0.
        // Walking backwards keeps Delete from shifting entries not yet visited.
        int A = (int)AL4.AL4_system.imin(((C_Fun)X_F.Obj).F_Local_var.Count - 1, ((C_Fun)X_F.Obj).F_Local_var.Count - 1);
        // Locals whose names start with temp_obj_param or temp_var_, or are exactly temp_bool_var,
        // temp_int_var or temp_str_var, are removed from F_Local_var.
        for(int B=0-1; (A-B)>0; A--) { AL4.AL4_object.Object_assign_hard(ref V_lv, ((C_Fun)X_F.Obj).F_Local_var.get_obj(A).Obj); if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); } if (C_String_functions.M_Starting(((C_Var)V_lv.Obj).F_Final_name, "temp_obj_param") || "temp_bool_var".Equals(((C_Var)V_lv.Obj).F_Final_name) || "temp_int_var".Equals(((C_Var)V_lv.Obj).F_Final_name) || "temp_str_var".Equals(((C_Var)V_lv.Obj).F_Final_name) || C_String_functions.M_Starting(((C_Var)V_lv.Obj).F_Final_name, "temp_var_")) ((C_Fun)X_F.Obj).F_Local_var.Delete(A); } // if/for end
        if (V_need_temp) {
          return;
        } // if end
        // Temporaries are checked again after those removals to decide how to treat the
        // commented-out try/finally markers.
        V_hasTemps = C_Generator.M_list_temps_present(X_F);
        V_n = 0;
        // Scans from the last F_im line down to index V_nf + 1. Each line that trims to "//try",
        // "//finally" or "//end;" is deleted if no temporaries remain, or has its "//" removed if
        // some do.
        for(V_i = ((C_Generator)THIS.hard_link.Obj).F_im.Count - 1; V_i > V_nf; V_i--) { if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); } V_s = C_String_functions.M_Trim(((C_Generator)THIS.hard_link.Obj).F_im.get_str((int)V_i)); if (AL4.AL4_system.ArrayContains(new string[] { "//try", "//finally", "//end;" }, V_s)) { 
            if (!V_hasTemps)
              ((C_Generator)THIS.hard_link.Obj).F_im.Delete((int)V_i);
            else
              ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str((int)V_i, C_String_functions.M_Replace(((C_Generator)THIS.hard_link.Obj).F_im.get_str((int)V_i), "//", "")); 
            // V_n counts handled markers and the method returns after the third one (V_n is 2 at
            // that point), so only the three markers nearest the end are changed.
            if (V_n >= 2)
              return; 
            V_n++;
          } // if end
        } // for end
      } finally {
        AL4.AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_current_generated_fun, V_CurFu.Obj);
      }
    } finally {
      // The hard reference in V_lv is released when the outer block exits.
      V_lv.Ref_dec_hard();
    }
  }

}
}
