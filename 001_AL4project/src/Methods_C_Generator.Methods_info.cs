/*
 * Writes generator-side debug and resource data: a text listing of every compiled function's
 * signature and local variables, the application icon bytes, and two parallel localization string
 * arrays emitted into the generated source. The methods share state on the generator object: the
 * method list F_All_methods with its cached lookup position F_last_found_method, the compiler
 * object F_Comp, and the output line list F_o. M_generate_methods_info calls
 * M_find_method_by_total_fn once per F_Total_fn index. M_add_localize_data records each class's
 * starting slot in F_Localize_1st_item, and code reads localized text as Localize_str[first slot +
 * offset], as M_add_app_icon does.
 */
using System;
using System.Linq;

using AL4;
using System.Runtime.ExceptionServices;

namespace AL4_project {
public partial class Methods_C_Generator:Methods_AL4_object {
  // --Type of this object.
  new public C_Generator THIS { get {return (C_Generator)(AL4_object.THIS);} }

  /// <summary>
  /// Builds one text line per function, for example "7 Cls.Fn(THIS,int a,byte
  /// b[4])==&gt;int:L[0:int x],R[],o[2:str s[]]." Parameters are shown with their type, L, R and o
  /// list local variables, and the lines are written to debug_functions.txt.
  /// </summary>
  public virtual void M_generate_methods_info() { // debug functions.
    DynAStr methods_a = new DynAStr(); int b1_i=0;Ref_obj fn = C_Fun.NoneObj_C_Fun.hard_link;string m_name="";string c_name="";
    Ref_obj p = C_Var.NoneObj_C_Var.hard_link;string p_name="";Ref_obj v = C_Var.NoneObj_C_Var.hard_link;string v_name="";
    Ref_obj txt_f = C_Text_file.NoneObj_C_Text_file.hard_link;try {
    methods_a.Delete_range(0,int.MaxValue);
    // The upper bound is the F_Total_fn of the last entry in F_All_methods plus one. Every index
    // from zero to that value is tried, and indexes that no method matches are skipped.
    for(b1_i=0;b1_i<THIS.hard_link.Obj.write.F_All_methods.get_obj(THIS.hard_link.Obj.write.F_All_methods.Count-1).Obj.write.F_Total_fn+1;
        b1_i++) {if(AL4_system.global_activity_counter--<0){AL4_system.check_long_operation();}
     AL4_object.Object_assign_hard(ref fn,THIS.Do.M_find_method_by_total_fn(b1_i).Obj);fn.Ref_dec_hard();
    // Function or method.
    if(!AL4_system.Is_none(fn)&&fn.Obj.write.F_Overloaded_.Count<=0) {
    // Only indexes that resolve to a real function with no overloads produce a line.
    m_name=fn.Obj.write.Do.M_Class().Obj.Do.M_Whole_name();
    c_name=fn.Obj.write.Do.M_Whole_name();
    methods_a.Add(AL4_system.Str(b1_i)+" "+m_name+"."+c_name+"(");
    // Modifier flag 3 is marked static. Any function without it gets THIS listed as its first
    // parameter.
    if(!fn.Obj.write.F_Modifiers.get_bool(3/*static*/)) methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+"THIS,");
    for(int b2_i=0,b2_u=fn.Obj.write.F_Param.Count;b2_i<b2_u;b2_i++) { AL4_object.Object_assign_hard(ref p,fn.Obj.write.F_Param.get_obj(b2_i).Obj);
        if(AL4_system.global_activity_counter--<0) { AL4_system.check_long_operation(); }
        p_name=p.Obj.write.Do.M_Whole_name();
        methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+C_Generator.M_type_represent(p.Obj.write.F_Type_)+" "+p_name);
        // A fixed parameter with a size gets "[size]", and a fixed parameter without one gets
        // "[*]". A plain array gets "[]". The three cases are exclusive, and fixed is checked
        // before array.
        if(p.Obj.write.F_Is_fixed&&!"".Equals(p.Obj.write.F_Size_n)) methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+"["+
            p.Obj.write.F_Size_n+"]");
        else if(p.Obj.write.F_Is_fixed) methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+"[*]");
        else if(p.Obj.write.F_Is_array) methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+"[]");
        methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+",");
        }
    // Drops the final character, normally the comma after the last parameter, and closes the list
    // with ")".
    methods_a.set_str(methods_a.Count-1,AL4_system.Substring(methods_a.get_str(methods_a.Count-1),0,methods_a.get_str(methods_a.Count-1).Length-1-1)+")");
    if(!AL4_system.Is_none(fn.Obj.write.F_Result)) methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+"==>"+
        C_Generator.M_type_represent(fn.Obj.write.F_Result.Obj.write.F_Type_));
    methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+":L[");
    for(int v1_i=0,v1_u=fn.Obj.write.F_Local_var.Count;v1_i<v1_u;v1_i++) { AL4_object.Object_assign_hard(ref v,fn.Obj.write.F_Local_var.get_obj(v1_i).Obj);
        if(AL4_system.global_activity_counter--<0) { AL4_system.check_long_operation(); }
        // The three local lists split the variables with no overlap. Arrays, and non-arrays of
        // kind 5, 6 or 3, go to o. Non-arrays of kind 2 go to R, and every other variable goes to
        // L. Each entry is prefixed with its position in F_Local_var, so the numbering in each
        // list can have gaps.
        if(!v.Obj.write.F_Is_array&&!AL4_system.ArrayContains(new byte[]{5,6,2,3},v.Obj.write.F_Type_.Obj.write.F_Kind)) {
        v_name=v.Obj.write.Do.M_Whole_name();
        methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+AL4_system.Str(v1_i)+":");
        methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+C_Generator.M_type_represent(v.Obj.write.F_Type_)+" "+
             v_name+","); }
        }
    // The trailing comma is trimmed only when something was added. An empty list leaves "L["
    // intact, so it prints as "L[]".
    if(",".Equals(AL4_system.Single_symbol(methods_a.get_str(methods_a.Count-1),methods_a.get_str(methods_a.Count-1).Length-1)))
        methods_a.set_str(methods_a.Count-1,AL4_system.Substring(methods_a.get_str(methods_a.Count-1),0,methods_a.get_str(methods_a.Count-1).Length-
        1-1));
    methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+"],R[");
    for(int v2_i=0,v2_u=fn.Obj.write.F_Local_var.Count;v2_i<v2_u;v2_i++) { AL4_object.Object_assign_hard(ref v,fn.Obj.write.F_Local_var.get_obj(v2_i).Obj);
        if(AL4_system.global_activity_counter--<0) { AL4_system.check_long_operation(); }
        if(!v.Obj.write.F_Is_array&&v.Obj.write.F_Type_.Obj.write.F_Kind== 2) { v_name=v.Obj.write.Do.M_Whole_name();
        methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+AL4_system.Str(v2_i)+":"+C_Generator.M_type_represent(v.Obj.write.F_Type_)+
        " "+v_name+","); }
        }
    if(",".Equals(AL4_system.Single_symbol(methods_a.get_str(methods_a.Count-1),methods_a.get_str(methods_a.Count-1).Length-1)))
        methods_a.set_str(methods_a.Count-1,AL4_system.Substring(methods_a.get_str(methods_a.Count-1),0,methods_a.get_str(methods_a.Count-1).Length-
        1-1));
    methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+"],o[");
    for(int v3_i=0,v3_u=fn.Obj.write.F_Local_var.Count;v3_i<v3_u;v3_i++) { AL4_object.Object_assign_hard(ref v,fn.Obj.write.F_Local_var.get_obj(v3_i).Obj);
        if(AL4_system.global_activity_counter--<0) { AL4_system.check_long_operation(); }
        if(v.Obj.write.F_Is_array||AL4_system.ArrayContains(new byte[]{5,6,3},
            v.Obj.write.F_Type_.Obj.write.F_Kind)) {
        v_name=v.Obj.write.Do.M_Whole_name();
        methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+AL4_system.Str(v3_i)+":"+C_Generator.M_type_represent(v.Obj.write.F_Type_)+
        " "+v_name+","); }
        }
    if(",".Equals(AL4_system.Single_symbol(methods_a.get_str(methods_a.Count-1),methods_a.get_str(methods_a.Count-1).Length-1)))
        methods_a.set_str(methods_a.Count-1,AL4_system.Substring(methods_a.get_str(methods_a.Count-1),0,methods_a.get_str(methods_a.Count-1).Length-
        1-1));
    methods_a.set_str(methods_a.Count-1,methods_a.get_str(methods_a.Count-1)+"].");
    }
    } AL4_object.Object_assign_hard(ref txt_f,C_Text_file.New().Obj);txt_f.Obj.write.F_Path=C_String_functions.M_Trailing_slash(
        THIS.hard_link.Obj.write.F_Comp.Obj.write.F_Destination)+"debug_functions.txt";
    // The file is saved once, after all indexes are processed, into the compiler's destination
    // folder.
    txt_f.Obj.Do.M_Save(methods_a);
    } catch(System.OutOfMemoryException oom1_x) { AL4_system.Any_exception(oom1_x);
    // On out-of-memory, the error is reported and then rethrown only when Recursion_counter is
    // above one; otherwise the method just returns. The finally block still runs in both cases.
    if(AL4_system.Recursion_counter>1) throw;
    return; } finally { methods_a.Clear();
    fn.Ref_dec_hard();
    p.Ref_dec_hard();
    v.Ref_dec_hard();
    txt_f.Ref_dec_hard(); }
  } // M_generate_methods_info
  
  /// <summary>
  /// Looks up the function whose F_Total_fn equals X_Index. The search starts at
  /// F_last_found_method, so ascending lookups like those in M_generate_methods_info usually match
  /// after a few steps. If that pass fails, the whole list is scanned from zero. A hit stores its
  /// position back into F_last_found_method. A miss returns the C_Fun none object.
  /// </summary>
  public virtual Ref_obj M_find_method_by_total_fn(int X_Index) { Ref_obj ret_0 = C_Fun.NoneObj_C_Fun.hard_link;
     Ref_obj m = C_Fun.NoneObj_C_Fun.hard_link;try {
  for(int i2_i=THIS.hard_link.Obj.write.F_last_found_method,i2_u=THIS.hard_link.Obj.write.F_All_methods.Count-1;i2_i<i2_u+1;i2_i++) {
     if(AL4_system.global_activity_counter--<0) { AL4_system.check_long_operation(); }
    if(THIS.hard_link.Obj.write.F_All_methods.get_obj(i2_i).Obj.write.F_Total_fn==X_Index) { AL4_object.Object_assign_hard(ref ret_0,
        THIS.hard_link.Obj.write.F_All_methods.get_obj(i2_i).Obj); THIS.hard_link.Obj.write.F_last_found_method=i2_i;return ret_0; } }
  // This fallback scan also covers the entries from the cached position onward, which the first
  // pass already checked.
  for(int i1_i=0,i1_u=THIS.hard_link.Obj.write.F_All_methods.Count;i1_i<i1_u;i1_i++) { AL4_object.Object_assign_hard(ref m,THIS.hard_link.Obj.write.F_All_methods.get_obj(i1_i).Obj);
     if(AL4_system.global_activity_counter--<0) { AL4_system.check_long_operation(); }
    if(m.Obj.write.F_Total_fn==X_Index) { AL4_object.Object_assign_hard(ref ret_0,m.Obj); THIS.hard_link.Obj.write.F_last_found_method=i1_i;return
         ret_0; } } return ret_0;
     } finally {
     m.Ref_dec_hard();
    }
  } // M_find_method_by_total_fn
  
  /// <summary>
  /// Takes the value paired with the "$ICON" define, matching F_Defined_name and F_Defined_value by
  /// index. A path without ":" is treated as relative and prefixed with the first source path. A
  /// missing file is reported through M_Error with the localized "Cannot_find" text. Then the icon
  /// path and the output list F_o are passed to M_File_as_bytes_array.
  /// </summary>
  public virtual void M_add_app_icon() { string icon_path="";
    // Reading icon path defined value.
    icon_path=THIS.hard_link.Obj.write.F_Comp.Obj.write.F_Defined_value.get_str(THIS.hard_link.Obj.write.F_Comp.Obj.write.F_Defined_name.IndexOf(
        "$ICON"));
    // Add path prefix.
    if(":".Length>0&&icon_path.IndexOf(":")<0) icon_path=C_String_functions.M_Trailing_slash(
        THIS.hard_link.Obj.write.F_Comp.Obj.write.F_Source_paths.get_str(0))+icon_path;
    // Check-file-exists.
    if(!C_File_path.M_Exists(icon_path)) THIS.hard_link.Obj.write.F_Comp.Obj.Do.M_Error(AL4_system.Localize_str[C_Generator.First_localize_item_C_Generator+
        24/*Cannot_find*/]+": "+icon_path);
    // Read binary file.
    C_Bytes_array.M_File_as_bytes_array(THIS.hard_link.Obj.write.F_o,icon_path);
  } // M_add_app_icon
  
  
  /// <summary>
  /// Emits Localize_str, built from generated expressions, and Localize_name, built from the names,
  /// into F_o. The two arrays are kept index-aligned. Each class with localized items first gets a
  /// header slot: "" in Localize_str and "[ClassName]" in Localize_name.
  /// </summary>
  public virtual void M_add_localize_data() {
     DynAStr o1 = new DynAStr();int i1_i=0;
     Ref_obj cl = C_Type.NoneObj_C_Type.hard_link;Ref_obj x = C_Expr.NoneObj_C_Expr.hard_link;string e="";
     try {
  o1.Add(C_Generator.M_sp(6)+"public static string[]");
  o1.Add(" Localize_name = new string[] {");
  // The flag is set while M_gen_expr runs for localized expressions and restored in the finally
  // block, even if generation throws.
  bool save_flag=THIS.hard_link.Obj.write.F_generating_localized_strings;
  try { // restore.
  THIS.hard_link.Obj.write.F_generating_localized_strings=true;
  i1_i=0;
  for(int c1_i=0,c1_u=THIS.hard_link.Obj.write.F_Comp.Obj.write.F_All_classes.Count;c1_i<c1_u;c1_i++) { AL4_object.Object_assign_hard(ref cl,
      THIS.hard_link.Obj.write.F_Comp.Obj.write.F_All_classes.get_obj(c1_i).Obj); if(AL4_system.global_activity_counter--<0) { AL4_system.check_long_operation(); }
    if(cl.Obj.write.F_Localize_n.Count!=0) {
    // The Localize_str opening line is written only before the first class with localized items.
    // If no class has any, nothing reaches F_o.
    if(i1_i==0) THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(6)+"public static string[] Localize_str = new string[] {");
    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(10)+'"'+/*empty item.*/'"'+",");
    o1.Add(C_Generator.M_sp(10)+'"'+"["+cl.Obj.write.F_Names.get_str(cl.Obj.write.F_Names.Count-1)+"]"+'"'+","); ++i1_i;
    // Worked example: class A has two items and class B has one. A takes header slot 0,
    // F_Localize_1st_item=1, and items 1 and 2. B takes header slot 3, F_Localize_1st_item=4, and
    // item 4.
    cl.Obj.write.F_Localize_1st_item=i1_i;
    for(int l1_e=cl.Obj.write.F_Localize_s.Count,l1_k=0;l1_k<l1_e;l1_k++) { AL4_object.Object_assign_hard(ref x,cl.Obj.write.F_Localize_s.get_obj(l1_k).Obj);
        if(AL4_system.global_activity_counter--<0) { AL4_system.check_long_operation(); }
        // F_Localize_n is read with the same index as F_Localize_s, so both lists must have at
        // least the same length.
        o1.Add(C_Generator.M_sp(10)+'"'+cl.Obj.write.F_Localize_n.get_str(l1_k)+'"'+",");
        THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(10)+THIS.Do.M_gen_expr(x)+",");
        ++i1_i; } }
  }
  } finally { THIS.hard_link.Obj.write.F_generating_localized_strings=save_flag; }
  // No localize text.
  if(i1_i==0) return;
  THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,AL4_system.Substring(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),
      0,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).Length-1-1)+"};");
  o1.set_str(o1.Count-1,AL4_system.Substring(o1.get_str(o1.Count-1),0,o1.get_str(o1.Count-1).Length-1-1)+"};");
  // Localize_name lines are appended to F_o only after Localize_str has been closed, so the two
  // arrays never interleave.
  for(int toi1_u=o1.Count,toi1_k=0;toi1_k<toi1_u;toi1_k++) { e=o1.get_str(toi1_k); if(AL4_system.global_activity_counter--<0) { AL4_system.check_long_operation();
      } THIS.hard_link.Obj.write.F_o.Add(e); }
  } catch(System.OutOfMemoryException oom1_x) { AL4_system.Any_exception(oom1_x);
     if(AL4_system.Recursion_counter>1) throw;
     return;
  } finally {
     o1.Clear();
     cl.Ref_dec_hard();
    x.Ref_dec_hard();
  }
    
  } // M_add_localize_data
}
}//NamespaceEnd - compilers
