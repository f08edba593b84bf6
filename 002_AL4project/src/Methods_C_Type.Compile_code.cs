/*
 * Runs the compile pass for one C_Type, at most once per type: F_Compiled is set before any work,
 * so repeated or recursive requests return at once. Before its own work it compiles the base type.
 * It then checks and renames fields, builds the base-creation assignment, adds a synthetic DATA
 * field, compiles methods and then tests, parses constant field initialisers and may add a
 * DESTRUCT method. Last, it warns about unused imports, unspecified outer types, and unreferenced
 * non-public methods and fields. Shared compiler state (F_Current_class, F_Current_fun,
 * F_TEST_value) and the parser's line, position and source text are changed for sub-steps and put
 * back in finally blocks.
 */
#pragma warning disable 168,219

using System;
using AL4;
using AL4_project;

namespace AL4_project
{
public partial class Methods_C_Type : Methods_AL4_object
{
  /// <summary>
  /// The result is left on the type itself: flags, fields, methods, F_Create_base, F_Destruct and
  /// parser diagnostics. Nothing is returned, and a second call on the same type does nothing.
  /// </summary>
  public virtual  void  M_Compile_code(){
    // The depth check runs before the increment and outside the try, so a throw here leaves
    // Recursion_counter unchanged. Once the counter has been raised, the finally block lowers it
    // again on every path.
    if(AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
    AL4.AL4_system.Recursion_counter++;
  // Every reference local starts as the None link of its class, so the finally block can call
  // Ref_dec_hard on each one on every path, including the early return when the type is already
  // compiled.
  Ref_obj obj_v = C_Var.NoneObj_C_Var.hard_link;
  long num_a = (long)0;
  long num_mm = (long)0;
  long num_s = (long)0;
  Ref_obj field_v = C_Var.NoneObj_C_Var.hard_link;
  string text_i = "";
  string text_d = "";
  Ref_obj bloc_j = C_Fun.NoneObj_C_Fun.hard_link;
  Ref_obj var_self = C_Var.NoneObj_C_Var.hard_link;
  Ref_obj method_z = C_Fun.NoneObj_C_Fun.hard_link;
  DynAObjHard typer_ba = new DynAObjHard( C_Type.NoneObj_C_Type.hard_link );
  Ref_obj type_bk = C_Type.NoneObj_C_Type.hard_link;
  Ref_obj method_ck = C_Fun.NoneObj_C_Fun.hard_link;
  Ref_obj field_cm = C_Var.NoneObj_C_Var.hard_link;
  Ref_obj vexpr_cn = C_Expr.NoneObj_C_Expr.hard_link;
  long num_cq = (long)0;
  string line__cr = "";
  bool bool_cs = false;
  Ref_obj temp_cz = C_Type.NoneObj_C_Type.hard_link;
  string text_da = "";
  string line__dy = "";
  string text_dc = "";

  try {
    // Setting F_Compiled before the work means a cycle through base types, or any nested call back
    // into this type, stops here instead of recursing. The return still passes through the finally
    // block, which lowers Recursion_counter.
    if(((C_Type)(THIS.hard_link.Obj)).F_Compiled) return;
    ((C_Type)(THIS.hard_link.Obj.write)).F_Compiled = true;

    // In verbose mode, prints the type's first name and the path of the class its parser belongs
    // to, with a CR LF line ending.
    if(((C_Compiler)(THIS.Do.M_comp().Obj)).F_Verbose) {
        AL4.AL4_system.Write(AL4.AL4_system.Localize_str[166 + C_Type.First_localize_item_C_Type] + ": " + ((C_Type)(THIS.hard_link.Obj)).F_Names.get_str(0) + " (" + ((C_Type)(((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Class_.Obj)).F_Path + ")" + '\r' + '\n');
        }

    ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Total_st = ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Total_st + 999L;
    ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Total_st = ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Total_st - AL4.AL4_system.Safe_rest((int)((C_Compiler)(THIS.Do.M_comp().Obj)).F_Total_st, 1000);

    ((C_Type)(THIS.hard_link.Obj)).F_Localize_n.Clear();

    ((C_Type)(THIS.hard_link.Obj)).F_Localize_s.Clear();

    ((C_Type)(THIS.hard_link.Obj)).F_Localize_line.Clear();

    ((C_Type)(THIS.hard_link.Obj.write)).F_Localize_1st_item = (long)0;

    AL4.AL4_object.Object_assign_hard(ref obj_v, C_Var.New().Obj);
    ((C_Var)(obj_v.Obj.write)).F_Line = (long)0;
    ((C_Var)(obj_v.Obj)).Do.CONSTRUCT();

    // Pads the object index up to a multiple of 999 by creating throwaway C_Vars, the same
    // rounding style as F_Total_st above, which uses 1000. Example with Safe_rest as the
    // remainder: num_a = 1500 gives 2499 - 501 = 1998, so the loop creates objects for indexes
    // 1501 through 1998.
    num_a = C_System_functions.M_Total_obj_index(obj_v);
    num_mm = num_a + 999L;
    num_mm = num_mm - AL4.AL4_system.Safe_rest((int)num_mm, 999);
    num_s = num_a + 1L;
    for(; num_s < num_mm + 1L;num_s++){
     // Each loop step lowers the shared activity counter. When it goes negative,
     // check_long_operation is called. Every loop below does the same.
     if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
      AL4.AL4_object.Object_assign_hard(ref obj_v, C_Var.New().Obj);
      ((C_Var)(obj_v.Obj.write)).F_Line = (long)0;
      ((C_Var)(obj_v.Obj)).Do.CONSTRUCT();
     }

    // Each loop's bound is read once when the loop starts, so items appended to the list during
    // the loop, such as the DATA field added later, are not visited by that loop. This loop checks
    // every name of every field against the base classes before fixing that field's final name.
    for(int c_cq_9 = ((C_Type)(THIS.hard_link.Obj)).F_Field.Count,c_cr_9 = 0; c_cr_9 < c_cq_9 ;c_cr_9++){
      AL4.AL4_object.Object_assign_hard(ref field_v, ((C_Type)(THIS.hard_link.Obj)).F_Field.get_obj(c_cr_9).Obj);

      if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
      for(int c_ct_10 = ((C_Var)(field_v.Obj)).F_Names.Count,c_cu_10 = 0; c_cu_10 < c_ct_10 ;c_cu_10++){
        text_i = ((C_Var)(field_v.Obj)).F_Names.get_str(c_cu_10);

        if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
        THIS.Do.M_check_field_hides_defined_in_base_classes(text_i);
      }
      THIS.Do.M_fix_field_final_name(field_v);
    }

    // The compiler's current class is saved and restored in the outer finally, so a nested
    // compile, such as the base type's compile below, hands back the caller's context.
    Ref_obj saved_class = C_Type.NoneObj_C_Type.hard_link;
    AL4.AL4_object.Object_assign_hard(ref saved_class, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_class.Obj);

    try{
      AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, THIS.hard_link.Obj);

      // text_d is the source file name without its extension. The check below warns when that
      // name, lowercased, does not start with the type's first name with its first and last
      // characters cut off, also lowercased.
      text_d = C_File_path.M_Change_ext(C_File_path.M_Extract_file_name(((C_Type)(THIS.hard_link.Obj)).F_Path), "");

      if(!C_String_functions.M_Starting(C_String_functions.M_Lower(text_d), C_String_functions.M_Lower(AL4.AL4_system.Substring(((C_Type)(THIS.hard_link.Obj)).F_Names.get_str(0), 1, ((C_Type)(THIS.hard_link.Obj)).F_Names.get_str(0).Length - 1 - 1)))) {
          ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[167 + C_Type.First_localize_item_C_Type] + " " + AL4.AL4_system.Substring(((C_Type)(THIS.hard_link.Obj)).F_Names.get_str(0), 1, ((C_Type)(THIS.hard_link.Obj)).F_Names.get_str(0).Length - 1 - 1) + " " + AL4.AL4_system.Localize_str[168 + C_Type.First_localize_item_C_Type] + " (" + text_d + ")");
          }

      // The base type is compiled before this type's methods and fields are handled. Its own
      // F_Compiled guard makes this call a no-op if it is already compiled or is currently being
      // compiled.
      if(!(AL4.AL4_system.Is_none(((C_Type)(THIS.hard_link.Obj)).F_Base_))) {
          if(!(((C_Type)(((C_Type)(THIS.hard_link.Obj)).F_Base_.Obj)).F_Compiled)) {
              ((C_Type)(((C_Type)(THIS.hard_link.Obj)).F_Base_.Obj)).Do.M_Compile_code();
              }
          }

      // A positive F_base_line means a base declaration exists on that line. The parser is moved
      // there, expects BASE, CLASS and ":", and scans the type. A temporary function named "temp",
      // owned by this type, serves as the current function while F_Create_base is built.
      if(((C_Type)(THIS.hard_link.Obj)).F_base_line > 0L) {
          AL4.AL4_object.Object_assign_hard(ref bloc_j, C_Fun.New().Owned_by(THIS.hard_link).Obj);
          AL4.AL4_object.Object_assign_hard(ref ((C_Fun)(bloc_j.Obj.write)).F_Parse, ((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj);
          ((C_Fun)(bloc_j.Obj.write)).F_A_Name_1 = "temp";
          ((C_Fun)(bloc_j.Obj)).Do.CONSTRUCT();

          ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = ((C_Type)(THIS.hard_link.Obj)).F_base_line;
          ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = (long)0;

          ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Wait("BASE");

          ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Wait("CLASS");

          ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol(":");

          ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Scan_type();

          // The current function is saved, and the finally below puts it back even if parsing or
          // construction throws.
          Ref_obj saved_fun = C_Fun.NoneObj_C_Fun.hard_link;
          AL4.AL4_object.Object_assign_hard(ref saved_fun, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_fun.Obj);

          try{
            AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_fun, bloc_j.Obj);

            // F_Create_base is a new C_Assign at level 0 that records the parser's position just
            // after the scanned base type. Its function link is weak, pointing at the temp block.
            AL4.AL4_object.Object_assign_hard(ref ((C_Type)(THIS.hard_link.Obj.write)).F_Create_base, C_Assign.New().Obj);
            AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(((C_Type)(THIS.hard_link.Obj)).F_Create_base.Obj.write)).F_Function_, bloc_j.Obj);
            ((C_Assign)(((C_Type)(THIS.hard_link.Obj)).F_Create_base.Obj.write)).F_Level = (long)0;

            ((C_Assign)(((C_Type)(THIS.hard_link.Obj)).F_Create_base.Obj.write)).F_Pos = ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos;

            ((C_Assign)(((C_Type)(THIS.hard_link.Obj)).F_Create_base.Obj.write)).F_Line = ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line;

            // The source is a new-object expression for F_Base_. The Ref_dec_hard right after the
            // hard assignment drops one count, the same pattern used for vexpr_cn further down.
            AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(((C_Type)(THIS.hard_link.Obj)).F_Create_base.Obj.write)).F_Source, C_Expr.M_Obtain_new(((C_Type)(THIS.hard_link.Obj)).F_Parse, ((C_Type)(THIS.hard_link.Obj)).F_Base_, true).Obj);

            ((C_Assign)(((C_Type)(THIS.hard_link.Obj)).F_Create_base.Obj)).F_Source.Ref_dec_hard();

            ((C_Statement)(((C_Type)(THIS.hard_link.Obj)).F_Create_base.Obj)).Do.CONSTRUCT();
          }
          finally{
            // Restores the saved function whether or not the construction above succeeded.
            AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_fun, saved_fun.Obj);
            }
          }

      // Builds the synthetic "DATA" field: a fixed string array sized to the current count of
      // F_Ending_lines, at line -3, with modifier 0 set. Its type links are weak references to the
      // compiler's TYPE_STR and TYPE_INT. If nothing marks it F_Used_for_r during compilation,
      // F_Ending_lines is cleared further down.
      AL4.AL4_object.Object_assign_hard(ref var_self, C_Var.New().Obj);
      ((C_Var)(var_self.Obj.write)).F_Line = -(3L);
      ((C_Var)(var_self.Obj.write)).F_Is_array = true;
      ((C_Var)(var_self.Obj.write)).F_Is_fixed = true;
      ((C_Var)(var_self.Obj.write)).F_Size_value = ((C_Type)(THIS.hard_link.Obj)).F_Ending_lines.Count;
      ((C_Var)(var_self.Obj.write)).F_Modifier.set_bool(0, true);
      ((C_Var)(var_self.Obj.write)).F_Names.Add("DATA");
      // Because DATA is added to F_Field after the first field loop has run, it gets its final
      // name set directly here rather than through M_fix_field_final_name.
      AL4.AL4_object.Object_assign_weak(ref ((C_Var)(var_self.Obj.write)).F_In_type_, THIS.hard_link.Obj);
      AL4.AL4_object.Object_assign_weak(ref ((C_Var)(var_self.Obj.write)).F_Type_, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_STR.Obj);
      AL4.AL4_object.Object_assign_weak(ref ((C_Var)(var_self.Obj.write)).F_Size_type_, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_INT.Obj);
      ((C_Var)(var_self.Obj)).Do.CONSTRUCT();

      ((C_Type)(THIS.hard_link.Obj)).F_Field.Add(var_self);

      ((C_Var)(var_self.Obj)).Do.M_Set_final_name("DATA");

      // Every ordinary method is compiled before the tests and before the constant initialisers
      // and warnings that follow, since those checks read reference counts and usage flags that
      // compilation sets.
      for(int c_v_10 = ((C_Type)(THIS.hard_link.Obj)).F_Method.Count,c_vv_10 = 0; c_vv_10 < c_v_10 ;c_vv_10++){
        AL4.AL4_object.Object_assign_hard(ref method_z, ((C_Type)(THIS.hard_link.Obj)).F_Method.get_obj(c_vv_10).Obj);

        if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
        ((C_Fun)(method_z.Obj)).Do.M_Compile();
      }

      // Tests are compiled with F_TEST_value forced on. The old value is restored in finally, even
      // if a test fails to compile.
      bool old_test_value = ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TEST_value;
      try{
        ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_TEST_value = true;

        // Empties typer_ba, then copies F_Used_imports_ into it as a snapshot taken before the
        // tests are compiled.
        typer_ba.Delete_range(0, 2147483647L);

        // After the tests compile, F_Used_imports_ is rebuilt from the snapshot, so imports that
        // only tests used do not count as used. This affects the unused-import warning below.
        for(int c_bb_10 = ((C_Type)(THIS.hard_link.Obj)).F_Used_imports_.Count,c_bc_10 = 0; c_bc_10 < c_bb_10 ;c_bc_10++){
          AL4.AL4_object.Object_assign_hard(ref type_bk, ((C_Type)(THIS.hard_link.Obj)).F_Used_imports_.get_obj(c_bc_10).Obj);

          if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
          typer_ba.Add(type_bk);
        }

        for(int c_bd_10 = ((C_Type)(THIS.hard_link.Obj)).F_Test.Count,c_be_10 = 0; c_be_10 < c_bd_10 ;c_be_10++){
          AL4.AL4_object.Object_assign_hard(ref method_ck, ((C_Type)(THIS.hard_link.Obj)).F_Test.get_obj(c_be_10).Obj);

          if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
          ((C_Fun)(method_ck.Obj)).Do.M_Compile();
        }
        ((C_Type)(THIS.hard_link.Obj)).F_Used_imports_.Clear();
        // typer_ba.Count is read after the test compile, but typer_ba itself is not touched in
        // between, so exactly the snapshot entries are restored.
        for(int c_df_10 = typer_ba.Count,c_dg_10 = 0; c_dg_10 < c_df_10 ;c_dg_10++){
          AL4.AL4_object.Object_assign_hard(ref type_bk, typer_ba.get_obj(c_dg_10).Obj);

          if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
          ((C_Type)(THIS.hard_link.Obj.write)).F_Used_imports_.Add(type_bk);
        }
        }
      finally{
        ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_TEST_value = old_test_value;
        }

      // A field with a non-empty F_Constant_value has its initial value parsed here. The source
      // line at the field's line is swapped for the constant text, parsed inside a fresh temp
      // function with F_Construct as the current function, and then restored.
      for(int c_dj_10 = ((C_Type)(THIS.hard_link.Obj)).F_Field.Count,c_dk_10 = 0; c_dk_10 < c_dj_10 ;c_dk_10++){
        AL4.AL4_object.Object_assign_hard(ref field_cm, ((C_Type)(THIS.hard_link.Obj)).F_Field.get_obj(c_dk_10).Obj);

        if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
        if(!"".Equals(((C_Var)(field_cm.Obj)).F_Constant_value)) {
            AL4.AL4_object.Object_assign_hard(ref bloc_j, C_Fun.New().Owned_by(THIS.hard_link).Obj);
            AL4.AL4_object.Object_assign_hard(ref ((C_Fun)(bloc_j.Obj.write)).F_Parse, ((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj);
            ((C_Fun)(bloc_j.Obj.write)).F_A_Name_1 = "temp";
            ((C_Fun)(bloc_j.Obj)).Do.CONSTRUCT();

            ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = ((C_Var)(field_cm.Obj)).F_Line;

            // Each constant field gets its own temp function and its own save and restore of
            // F_Current_fun.
            Ref_obj saved_fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.AL4_object.Object_assign_hard(ref saved_fun, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_fun.Obj);

            try{
              AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_fun, ((C_Type)(THIS.hard_link.Obj)).F_Construct.Obj);

              // text_da keeps the original source line. The inner finally writes it back at the
              // parser's F_Line, and the parser cache is reset so the swapped line is read fresh.
              text_da = ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Source.get_str((int)(((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line));
              try{
                ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Source.set_str((int)(((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line), ((C_Var)(field_cm.Obj)).F_Constant_value);

                ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Reset_cache_last_pos();
                ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = (long)0;

                // For a field whose type has F_Kind 2, the initialiser is read with
                // M_Recognize_typed using that kind. Other kinds go through the temp function's
                // M_Expr. In both cases the expression joins the temp function's F_All_expr, and
                // F_Initial_ holds it weakly.
                if(((C_Type)(((C_Var)(field_cm.Obj)).F_Type_.Obj)).F_Kind == 2) {
                    AL4.AL4_object.Object_assign_hard(ref vexpr_cn, C_Expr.M_Recognize_typed(((C_Type)(THIS.hard_link.Obj)).F_Parse, 2).Obj);
                    ((C_Fun)(bloc_j.Obj)).F_All_expr.Add(vexpr_cn);

                    // Drops the count added by the hard assignment to vexpr_cn, in the same way
                    // the else branch drops F_Initial_'s count with Ref_dec_weak.
                    vexpr_cn.Ref_dec_hard();

                    AL4.AL4_object.Object_assign_weak(ref ((C_Var)(field_cm.Obj.write)).F_Initial_, vexpr_cn.Obj);
                    }
                  else {
                    // The result of M_Expr is stored weakly in F_Initial_, added to F_All_expr,
                    // and then has one weak count dropped.
                    AL4.AL4_object.Object_assign_weak(ref ((C_Var)(field_cm.Obj.write)).F_Initial_, ((C_Fun)(bloc_j.Obj)).Do.M_Expr().Obj);

                    ((C_Fun)(bloc_j.Obj)).F_All_expr.Add(((C_Var)(field_cm.Obj)).F_Initial_);

                    ((C_Var)(field_cm.Obj)).F_Initial_.Ref_dec_weak();
                    }

                  // Only the kinds of the expression's type and the field's type are compared.
                  // When they differ, M_Err reports the error on the substituted line.
                  if(((C_Type)(((C_Expr)(((C_Var)(field_cm.Obj)).F_Initial_.Obj)).Do.M_Type_expr().Obj)).F_Kind != ((C_Type)(((C_Var)(field_cm.Obj)).F_Type_.Obj)).F_Kind) {
                      ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err("Type of variable does not match the type of its initial value.  Variable: " + ((C_Var)(field_cm.Obj)).Do.M_Whole_name());
                      }
                }
              finally{
                ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Source.set_str((int)(((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line), text_da);
                }
              }
            finally{
              // Restores the saved current function after each constant field, success or not.
              AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_fun, saved_fun.Obj);
              }
            }
          }

      // An import is listed as unused only if all of these hold: it is absent from
      // F_Used_imports_, it declares at least one method, field or constant, and it is not marked
      // F_Anyway. Each listed name is appended followed by ", ", and num_cq counts them.
      for(int c_dl_10 = ((C_Type)(THIS.hard_link.Obj)).F_Import_.Count,c_dm_10 = 0; c_dm_10 < c_dl_10 ;c_dm_10++){
        AL4.AL4_object.Object_assign_hard(ref type_bk, ((C_Type)(THIS.hard_link.Obj)).F_Import_.get_obj(c_dm_10).Obj);

        if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
        // Example: an import with 0 methods, 0 fields and 0 constants is never reported, even if
        // it is unused.
        if(((C_Type)(THIS.hard_link.Obj)).F_Used_imports_.IndexOf(type_bk) < 0 && ((C_Type)(type_bk.Obj)).F_Method.Count + (((C_Type)(type_bk.Obj)).F_Field.Count + ((C_Type)(type_bk.Obj)).F_Const.Count) > 0L) {
          if(!(((C_Type)(type_bk.Obj)).F_Anyway)) {
              num_cq++;
              line__cr += ((C_Type)(type_bk.Obj)).Do.M_Whole_name() + ", ";
              }
            }
        }

      if(!"".Equals(line__cr)) {
          ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = (long)0;

          if("".Equals(((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Syntax_name)) {
              if(num_cq == 1L) {
                  ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[169 + C_Type.First_localize_item_C_Type] + " " + AL4.AL4_system.Substring(line__cr, 0, line__cr.Length - 1 - 2) + " " + AL4.AL4_system.Localize_str[170 + C_Type.First_localize_item_C_Type] + " " + THIS.Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[171 + C_Type.First_localize_item_C_Type]);
                  }
                else {
                  ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[172 + C_Type.First_localize_item_C_Type] + " " + AL4.AL4_system.Substring(line__cr, 0, line__cr.Length - 1 - 2) + " " + AL4.AL4_system.Localize_str[173 + C_Type.First_localize_item_C_Type] + " " + THIS.Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[174 + C_Type.First_localize_item_C_Type]);
                  }
              }
          }

      // DATA's F_Used_for_r flag decides whether F_Ending_lines is kept. The flag is checked after
      // all methods and tests have compiled.
      if(!((C_Var)(var_self.Obj)).F_Used_for_r) {
          ((C_Type)(THIS.hard_link.Obj)).F_Ending_lines.Clear();
          }

      // When no destructor exists, the field scan stops at the first field that is either a
      // non-fixed array or whose type kind is 5 or 6.
      if(AL4.AL4_system.Is_none(((C_Type)(THIS.hard_link.Obj)).F_Destruct)) {
          for(int c_dp_10 = ((C_Type)(THIS.hard_link.Obj)).F_Field.Count,c_dq_10 = 0; c_dq_10 < c_dp_10 ;c_dq_10++){
            AL4.AL4_object.Object_assign_hard(ref field_v, ((C_Type)(THIS.hard_link.Obj)).F_Field.get_obj(c_dq_10).Obj);

            if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
            // Fixed arrays skip the first test but still reach the kind check in the else branch.
            if(((C_Var)(field_v.Obj)).F_Is_array && !(((C_Var)(field_v.Obj)).F_Is_fixed)) {
                bool_cs = true;
                break;
                }
              else {
                // arr_10 holds the kinds 5 and 6 that the ArrayContains check below looks for.
                byte[] arr_10 = new byte[2];
                arr_10[0] = 5;
                arr_10[1] = 6;
                if(AL4.AL4_system.ArrayContains(arr_10,((C_Type)(((C_Var)(field_v.Obj)).F_Type_.Obj)).F_Kind)) {
                    bool_cs = true;
                    break;
                    }
                }
            }

          if(bool_cs || ((C_Compiler)(THIS.Do.M_comp().Obj)).Do.M_Want_report_leaks()) {
              AL4.AL4_object.Object_assign_hard(ref ((C_Type)(THIS.hard_link.Obj.write)).F_Destruct, C_Fun.New().Obj);
              AL4.AL4_object.Object_assign_hard(ref ((C_Fun)(((C_Type)(THIS.hard_link.Obj)).F_Destruct.Obj.write)).F_Parse, ((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj);
              ((C_Fun)(((C_Type)(THIS.hard_link.Obj)).F_Destruct.Obj.write)).F_Line_start = (long)0;
              ((C_Fun)(((C_Type)(THIS.hard_link.Obj)).F_Destruct.Obj.write)).F_Names.Add("_Destruct");
              ((C_Fun)(((C_Type)(THIS.hard_link.Obj)).F_Destruct.Obj.write)).F_Final_name = "DESTRUCT";
              ((C_Fun)(((C_Type)(THIS.hard_link.Obj)).F_Destruct.Obj.write)).F_A_Name_1 = "DESTRUCT";
              ((C_Fun)(((C_Type)(THIS.hard_link.Obj)).F_Destruct.Obj)).Do.CONSTRUCT();

              THIS.Do.M_Add_method(((C_Type)(THIS.hard_link.Obj)).F_Destruct);
              }

          // With "$REPORT_LEAKS" defined, a missing constructor is also supplied. This check runs
          // only when there was no destructor at the start of this block.
          if(AL4.AL4_system.Is_none(((C_Type)(THIS.hard_link.Obj)).F_Construct) && ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Defined_name.IndexOf("$REPORT_LEAKS") >= 0) {
              THIS.Do.M_Provide_construct();
              }
        }

      // Each outer type that is not in F_Specified_ gets a warning. To place it, the first source
      // line containing the outer type's whole name, cut before any "|", is searched for. If no
      // line matches, the warning uses the parser's current line and position.
      for(int c_dr_10 = ((C_Type)(THIS.hard_link.Obj)).F_Outer_.Count,c_ds_10 = 0; c_ds_10 < c_dr_10 ;c_ds_10++){
        AL4.AL4_object.Object_assign_hard(ref temp_cz, ((C_Type)(THIS.hard_link.Obj)).F_Outer_.get_obj(c_ds_10).Obj);

        if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
        if(((C_Type)(THIS.hard_link.Obj)).F_Specified_.IndexOf(temp_cz) < 0) {
            text_dc = ((C_Type)(temp_cz.Obj)).Do.M_Whole_name();
            // "|".Length > 0 is always true, so the cut depends only on whether the name contains
            // "|". The end index IndexOf("|") - 1 is passed to Substring.
            if("|".Length > (long)0 && text_dc.IndexOf("|") >= 0) {
                text_dc = AL4.AL4_system.Substring(text_dc, 0, text_dc.IndexOf("|") - 1);
                }

            // The line and position are saved in two nested try blocks, so both are restored after
            // the warning even if M_Warn throws.
            long old_res_10 = ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line;
            try{
              long old_res_11 = ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos;
              try{
                // The loop goes from 0 through F_Source.Count - 1, covering every source line.
                for(long c_dv_11 = 0L,c_dw_11 = ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Source.Count - 1,c_dx_11 = c_dv_11; c_dx_11 < c_dw_11 + 1 ;c_dx_11++){
                  if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
                  line__dy = ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Source.get_str((int)(c_dx_11));
                  if(line__dy.IndexOf(text_dc) >= 0) {
                      ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = c_dx_11;

                      ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = line__dy.IndexOf(text_dc);
                      // Only the first matching line is used.
                      break;
                      }
                  }

                ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[175 + C_Type.First_localize_item_C_Type] + ": " + ((C_Type)(((C_Type)(temp_cz.Obj)).F_Base_.Obj)).Do.M_Whole_name() + "." + ((C_Type)(temp_cz.Obj)).Do.M_Whole_name());
                }
              finally{
                ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = (long)old_res_11;
                }
              }
            finally{
              ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = (long)old_res_10;
              }
            }
        }

      // This pass checks each method and reports problems at its F_Line_start, restoring the
      // parser line afterwards. A method with modifier 12 and no F_Pop_method_ is an error.
      for(int c_dz_10 = ((C_Type)(THIS.hard_link.Obj)).F_Method.Count,c_ea_10 = 0; c_ea_10 < c_dz_10 ;c_ea_10++){
        AL4.AL4_object.Object_assign_hard(ref method_z, ((C_Type)(THIS.hard_link.Obj)).F_Method.get_obj(c_ea_10).Obj);

        if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
        // Unlike the warnings below, this check is not limited by F_Syntax_name.
        if(((C_Fun)(method_z.Obj)).F_Modifiers.get_bool(12) && AL4.AL4_system.Is_none(((C_Fun)(method_z.Obj)).F_Pop_method_)) {
            long old_res_11 = ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line;
            try{
              ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = ((C_Fun)(method_z.Obj)).F_Line_start;
              ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[176 + C_Type.First_localize_item_C_Type]);
              }
            finally{
              ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = (long)old_res_11;
              }
            }

          // A warning is only considered for a non-test method whose first character changes when
          // upper-cased, which is not public and has none of modifiers 19, 8 or 13.
          if(!(((C_Fun)(method_z.Obj)).F_Is_test) && !(AL4.AL4_system.Single_symbol(((C_Fun)(method_z.Obj)).F_Names.get_str(0), 0).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(((C_Fun)(method_z.Obj)).F_Names.get_str(0), 0)))) && !(((C_Fun)(method_z.Obj)).Do.M_Is_public()) && !(((C_Fun)(method_z.Obj)).F_Modifiers.get_bool(19)) && !(((C_Fun)(method_z.Obj)).F_Modifiers.get_bool(8)) && !(((C_Fun)(method_z.Obj)).F_Modifiers.get_bool(13))) {
              // Methods with an ancestor are skipped, and so are methods whose last name contains
              // "local" in any case. The "local".Length <= 0 part is always false, so only the
              // IndexOf test matters.
              if(AL4.AL4_system.Is_none(((C_Fun)(method_z.Obj)).F_Ancestor_)) {
                  if("local".Length <= (long)0 || C_String_functions.M_Lower(((C_Fun)(method_z.Obj)).F_Names.get_str(((C_Fun)(method_z.Obj)).F_Names.Count - 1)).IndexOf("local") < 0) {
                      // The method must also have no getter field, no getter method and no
                      // overload base, a zero F_Count_ref, none of modifiers 21, 6 or 7, and a
                      // parser with an empty F_Syntax_name.
                      if(AL4.AL4_system.Is_none(((C_Fun)(method_z.Obj)).F_Getter_field_) && AL4.AL4_system.Is_none(((C_Fun)(method_z.Obj)).F_Getter_method_) && AL4.AL4_system.Is_none(((C_Fun)(method_z.Obj)).F_Overload_base_) && ((C_Fun)(method_z.Obj)).F_Count_ref == 0L && !(((C_Fun)(method_z.Obj)).F_Modifiers.get_bool(21)) && !(((C_Fun)(method_z.Obj)).F_Modifiers.get_bool(6)) && !(((C_Fun)(method_z.Obj)).F_Modifiers.get_bool(7)) && "".Equals(((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Syntax_name)) {
                          // The parser line is moved to the method's start line for the warning
                          // and restored in finally.
                          long old_res_11 = ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line;
                          try{
                            ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = ((C_Fun)(method_z.Obj)).F_Line_start;
                            // Modifier 3 selects which of the two localized warnings is used.
                            if(((C_Fun)(method_z.Obj)).F_Modifiers.get_bool(3)) {
                                ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[177 + C_Type.First_localize_item_C_Type] + ": " + ((C_Fun)(method_z.Obj)).Do.M_Whole_name());
                                }
                              else {
                                ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[178 + C_Type.First_localize_item_C_Type] + ": " + ((C_Fun)(method_z.Obj)).Do.M_Whole_name());
                                }
                            }
                          finally{
                            ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = (long)old_res_11;
                            }
                          }
                        }
                      }
                  }
          }

      // A field gets a warning at its own line when it is not public, lacks modifier 4, has no
      // "local" in its last name, has a zero F_Count_ref, and the parser's F_Syntax_name is empty.
      // The synthetic DATA field is checked here too.
      for(int c_eb_10 = ((C_Type)(THIS.hard_link.Obj)).F_Field.Count,c_ec_10 = 0; c_ec_10 < c_eb_10 ;c_ec_10++){
        AL4.AL4_object.Object_assign_hard(ref field_cm, ((C_Type)(THIS.hard_link.Obj)).F_Field.get_obj(c_ec_10).Obj);

        if((--AL4.AL4_system.global_activity_counter) < 0L) AL4.AL4_system.check_long_operation();
        // The M_Is_pub and modifier 4 tests come first, so the name and reference checks only run
        // for the remaining fields.
        if(!(((C_Var)(field_cm.Obj)).Do.M_Is_pub()) && !(((C_Var)(field_cm.Obj)).F_Modifier.get_bool(4))) {
            if("local".Length <= (long)0 || C_String_functions.M_Lower(((C_Var)(field_cm.Obj)).F_Names.get_str(((C_Var)(field_cm.Obj)).F_Names.Count - 1)).IndexOf("local") < 0) {
                if(((C_Var)(field_cm.Obj)).F_Count_ref == 0L && "".Equals(((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Syntax_name)) {
                    // As in the method checks, the parser line is saved, pointed at the field, and
                    // restored after the warning.
                    long old_res_11 = ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line;
                    try{
                      ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = ((C_Var)(field_cm.Obj)).F_Line;
                      ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[179 + C_Type.First_localize_item_C_Type] + ": " + ((C_Var)(field_cm.Obj)).Do.M_Whole_name());
                      }
                    finally{
                      ((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = (long)old_res_11;
                      }
                    }
                  }
            }
        }

      // Runs while F_Current_class still refers to this type. The outer finally resets it
      // afterwards.
      THIS.Do.M_Warn_not_used_reused();
      }
    finally{
      // Puts back the class saved before this type took over, on both success and exceptions.
      AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, saved_class.Obj);
      }
    }
  catch( OutOfMemoryException err_8){
    // The catch runs before the outer finally has lowered the counter, so a value above 1 means an
    // outer call on the stack. That outer call gets the exception. Only the outermost call
    // swallows it after reporting.
    AL4_system.Any_exception(err_8);

    if(AL4_system.Recursion_counter > 1) throw;

    return;
    }
  catch( TooDeepRecursionException err_9){
    // Handles depth overflow the same way as out-of-memory: it is reported each time and rethrown
    // up to the outermost call.
    AL4_system.Any_exception(err_9);

    if(AL4_system.Recursion_counter > 1) throw;

    return;
    }
  finally{
    // Lowers the counter that was raised at entry. This runs on the early return, on a normal exit
    // and on a rethrow.
    AL4.AL4_system.Recursion_counter--;
    // Releases the hard counts held by the reference locals and empties the snapshot list. Several
    // locals are reassigned many times in loops, and only their last value is released here.
    obj_v.Ref_dec_hard();
    field_v.Ref_dec_hard();
    bloc_j.Ref_dec_hard();
    var_self.Ref_dec_hard();
    method_z.Ref_dec_hard();
    // typer_ba is emptied here rather than released, because it is a list and not a single link.
    typer_ba.Clear();
    type_bk.Ref_dec_hard();
    method_ck.Ref_dec_hard();
    field_cm.Ref_dec_hard();
    vexpr_cn.Ref_dec_hard();
    // temp_cz is the last local released. The outer-type loop is what reassigns it.
    temp_cz.Ref_dec_hard();
    }
  }
}
} // namespace AL4_project
#pragma warning restore 168,219
