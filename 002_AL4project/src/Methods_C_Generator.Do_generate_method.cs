/*
 * Emits the Pascal-style source text of one compiled function, X_F, as lines appended to the
 * generator's output list F_im. It writes a call counter (unless F_FINAL_CODE), the header, the
 * local var declarations and any var lines taken from native code. It then writes a begin block
 * with an optional recursion-depth check and a try/finally or a commented-out {try}, hands the
 * body to M_function_body_in_try_finally, and emits the cleanup of locals in the finally part or
 * after the body. The generator's indentation string F_spaces is grown and trimmed as blocks open
 * and close. Flags such as F_object_var, F_dynamic_arr and F_release_str live on the shared
 * generator, so they are saved and restored around body generation.
 */
#pragma warning disable 109
namespace AL4_project
{
public partial class Methods_C_Generator: AL4.Methods_AL4_object
{

/// <summary>
/// Generates the whole routine for X_F. The steps run in a fixed order: counter declaration, header
/// and var section, then begin, the try part, the body, the cleanup and the closing end. An
/// OutOfMemoryException is reported and, at recursion depth 1 or less, swallowed.
/// </summary>
public virtual void M_do_generate_method(AL4.Ref_obj X_F)
#line 20224 "al4l/C_Generator.al4"
{
   // Holds "_" plus the class's final name for a constructor or destructor, so its counter name
   // differs from other methods; it stays empty for other methods.
   string alias = "";
   long limiter_beg = 0;
   AL4.Ref_obj limiter_var = C_Var.NoneObj_C_Var.hard_link;
   // Set when a fixed local or the List_temps local exists; it alone can force a real try/finally
   // block.
   bool need_clean_array = false;
   string strType = "";
   AL4.Ref_obj m_opt = C_Generator.St_type_options.New();
   // Holds the function's native code split into lines; the leading var lines are emitted here and
   // removed, and the rest is passed on as the body.
   AL4.DynAStr global_to_local_init = new AL4.DynAStr(); // <string>
   long last_var_declaration = 0;
   string line = "";
   // True when no real try/finally is needed and only the commented markers {try} and {end} are
   // written.
   bool need_try_and_do_nothing = false;
   bool need_dispose = false;
   bool need_hold_this = false;
   // Records that a stack-trace try {1} was opened, so the matching finally {1} is emitted near
   // the end.
   bool try_finally_made_by_gen_function_body_in_try_finally = false;
   AL4.DynAByte out_global_line_buffer = new AL4.DynAByte(); // <byte>
   AL4.DynAObjHard o_list = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link); // <C_Var>
   AL4.Ref_obj oVar = C_Var.NoneObj_C_Var.hard_link;
   try
   {
      // A final name of "-" means the function's native code is copied out verbatim, with no
      // header, locals or cleanup.
      if ("-".Equals(((C_Fun)X_F.Obj).F_Final_name))
         {
         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Fun)X_F.Obj).F_Native_code);
         return;
      }
      ((C_Generator)THIS.hard_link.Obj).F_do_not_release.Clear();
      AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj.write).F_Current_fun, X_F.Obj);
      ((C_Parser)((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)X_F.Obj).F_Line_start;
      C_Generator.M_fix_method_final_names(X_F);
      ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
      ((C_Generator)THIS.hard_link.Obj.write).F_im.Add((("// fun: " + AL4.AL4_system.Str(((C_Fun)X_F.Obj).F_Total_fn)) + " ") + ((C_Fun)X_F.Obj).F_Names.get_str(0));
      ((C_Generator)THIS.hard_link.Obj.write).F_spaces = "";
      // Debug builds get a per-function call counter variable named CNT_<final name><alias>.
      if (!((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE)
         {
         ((C_Generator)THIS.hard_link.Obj.write).F_line_with_cnt = ((C_Generator)THIS.hard_link.Obj).F_im.Count;
         // For a constructor or destructor, alias is appended to the "// fun:" line just added,
         // unless the final name already ends with it.
         if (ReferenceEquals(X_F.Obj, ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Construct.Obj) || ReferenceEquals(X_F.Obj, ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Destruct.Obj))
            {
            alias = ("_" + ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Final_name);
            if (!C_String_functions.M_Ending(((C_Fun)X_F.Obj).F_Final_name, alias))
               {
               ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + alias);
            }
         }
         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("var CNT_" + ((C_Fun)X_F.Obj).F_Final_name + alias);
         // With a profiler set, the counter is declared with a conditional Int64/Integer type;
         // otherwise it is a plain Integer.
         if (!"".Equals(((C_Generator)THIS.hard_link.Obj).F_use_profiler))
            {
            ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + ": {$IFDEF _D5orHigher} Int64 {$ELSE} Integer {$ENDIF};");
         }
         else
            {
            ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + ": Integer;");
         }
         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
      }
      THIS.Do.M_gen_fun_header(((C_Generator)THIS.hard_link.Obj).F_im, X_F);
      // Locals are walked from the last index down to 0, so Delete at the current index never
      // shifts an entry not yet visited; an empty list gives -1 and the loop body never runs.
      limiter_beg = ((C_Fun)X_F.Obj).F_Local_var.Count - 1;
      long tmp_long_for_set_3 = 0;
      tmp_long_for_set_3 -= 1;
      for (limiter_beg = limiter_beg; limiter_beg > tmp_long_for_set_3; limiter_beg = limiter_beg - 1)
         {
         // Decrementing the shared activity counter below zero triggers the periodic
         // long-operation check; the same pattern recurs in every loop below.
         if (--AL4.AL4_system.global_activity_counter < 0)
            {
            AL4.AL4_system.check_long_operation();
         }
         AL4.AL4_object.Object_assign_hard(ref limiter_var, ((C_Fun)X_F.Obj).F_Local_var.get_obj(((int)limiter_beg)).Obj);
         // Replaced variables and RESULT get no var declaration here.
         if ((!((C_Var)limiter_var.Obj).F_Replaced && !"RESULT".Equals(((C_Var)limiter_var.Obj).F_Names.get_str(0))))
            {
            if ("this".Equals(((C_Var)limiter_var.Obj).F_Final_name))
               {
               ((C_Var)limiter_var.Obj).Do.M_Set_final_name("THIS");
            }
            // Non-parameters are declared; under FPC, non-array parameters whose type kind is 3
            // are also redeclared as locals.
            if (!((C_Var)limiter_var.Obj).F_Is_param || (((C_Generator)THIS.hard_link.Obj).F_FPC && !((C_Var)limiter_var.Obj).F_Is_array && ((C_Type)((C_Var)limiter_var.Obj).F_Type_.Obj).F_Kind == 3))
               {
               // THIS is not declared as a var.
               if (!"THIS".Equals(((C_Var)limiter_var.Obj).F_Names.get_str(0)))
                  {
                  // Variables declared only for debugging are dropped when the compiler is in
                  // final mode.
                  if (!((C_Var)limiter_var.Obj).F_Declared_in_debug || !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final)
                     {
                     if (((C_Var)limiter_var.Obj).F_Is_fixed || "List_temps".Equals(((C_Var)limiter_var.Obj).F_Final_name))
                        {
                        need_clean_array = true;
                     }
                     // Line -2 marks a variable removed from the local list instead of declared.
                     if (((C_Var)limiter_var.Obj).F_Line == -2)
                        {
                        ((C_Fun)X_F.Obj).F_Local_var.Delete(((int)limiter_beg));
                     }
                     else
                        {
                        // A fresh options struct per variable keeps flags from the previous
                        // variable from carrying over.
                        AL4.AL4_object.Object_assign_hard(ref m_opt, C_Generator.St_type_options.New().Obj);
                        ((C_Generator.St_type_options)m_opt.Obj.write).f_Array = ((C_Var)limiter_var.Obj).F_Is_array;
                        ((C_Generator.St_type_options)m_opt.Obj.write).f_Fixed = false;
                        ((C_Generator.St_type_options)m_opt.Obj.write).f_Weak = ((C_Var)limiter_var.Obj).Do.M_Is_weak();
                        ((C_Generator.St_type_options)m_opt.Obj.write).f_Declare = true;
                        strType = THIS.Do.M_type_gen(((C_Var)limiter_var.Obj).F_Type_, m_opt);
                        // Without F_Int32, a non-array local of type kind 1 that is a loop
                        // variable or has type indexing is declared as Integer instead of the
                        // generated type.
                        if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Int32 && ((C_Type)((C_Var)limiter_var.Obj).F_Type_.Obj).F_Kind == 1 && !((C_Var)limiter_var.Obj).F_Is_array)
                           {
                           if (((C_Var)limiter_var.Obj).F_Is_loop || !"".Equals(((C_Var)limiter_var.Obj).F_Type_indexing))
                              {
                              strType = "Integer";
                           }
                        }
                        ((C_Generator)THIS.hard_link.Obj.write).F_im.Add((("var " + ((C_Var)limiter_var.Obj).F_Final_name) + ": ") + strType + ";");
                     }
                  }
               }
            }
         }
      }
      // For native functions, the code is split on CR LF and every line up to the last one
      // starting with "var " goes into the var section.
      if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(((int)2/*NATIVE_FUN*/)))
         {
         global_to_local_init.Delete_range(0, int.MaxValue);
         C_String_functions.M_Split(global_to_local_init, ((C_Fun)X_F.Obj).F_Native_code, "" + ((char)13) + ((char)10));
         last_var_declaration = -1;
         int tmp_int_for_set_9 = 0;
         int tmp_int_for_stop_9 = global_to_local_init.Count;
         for (; tmp_int_for_set_9 < tmp_int_for_stop_9; tmp_int_for_set_9++)
            {
            line = global_to_local_init.get_str(((int)tmp_int_for_set_9));
            if (--AL4.AL4_system.global_activity_counter < 0)
               {
               AL4.AL4_system.check_long_operation();
            }
            // Tabs become spaces after trimming, so a tab-indented var line is still found.
            if (C_String_functions.M_Starting(C_String_functions.M_Replace_all(C_String_functions.M_Trim(line), ((char)9) + "", " "), "var "))
               {
               last_var_declaration = ((long)tmp_int_for_set_9);
            }
         }
         int tmp_int_for_set_13 = 0;
         int tmp_int_for_stop_13 = ((int)last_var_declaration);
         tmp_int_for_stop_13 = tmp_int_for_stop_13 + 1;
         for (; tmp_int_for_set_13 < tmp_int_for_stop_13; tmp_int_for_set_13++)
            {
            line = global_to_local_init.get_str(((int)tmp_int_for_set_13));
            if (--AL4.AL4_system.global_activity_counter < 0)
               {
               AL4.AL4_system.check_long_operation();
            }
            if (!"".Equals(line))
               {
               ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(line);
            }
         }
         // Removes the emitted prefix from the end backwards; with no var line,
         // last_var_declaration is -1 and nothing is deleted.
         int tmp_int_for_set_16 = ((int)AL4.AL4_system.imin(last_var_declaration, ((int)global_to_local_init.Count - 1)));
         int tmp_int_for_stop_16 = -1;
         for (; tmp_int_for_set_16 > tmp_int_for_stop_16; tmp_int_for_set_16 = tmp_int_for_set_16 - 1)
            {
            line = global_to_local_init.get_str(((int)tmp_int_for_set_16));
            if (--AL4.AL4_system.global_activity_counter < 0)
               {
               AL4.AL4_system.check_long_operation();
            }
            global_to_local_init.Delete(((int)tmp_int_for_set_16));
         }
      }
      ((C_Generator)THIS.hard_link.Obj.write).F_current_fun_has_push = C_Generator.M_function_has_push(((C_Fun)X_F.Obj).F_Block);
      ((C_Generator)THIS.hard_link.Obj.write).F_current_fun_has_intersect = C_Generator.M_function_has_intersect(((C_Fun)X_F.Obj).F_Block);
      // The fin label is declared when the NOTRY option is on or the body has an intersect.
      if (((C_Generator)THIS.hard_link.Obj).F_NOTRY_option || ((C_Generator)THIS.hard_link.Obj).F_current_fun_has_intersect)
         {
         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("label fin;");
      }
      // Declares the variable that holds the previous memdiag_fun1 across the call.
      if (((C_Generator)THIS.hard_link.Obj).F_MEMDIAG)
         {
         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("var save_memdiag: PChar;");
      }
    // In IDE debug builds, except in TEST mode, extra variables from M_function_out_vars are
    // emitted before begin.
    if ((THIS.Do.M_Ide_debug() && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value))
       {
       THIS.Do.M_function_out_vars(X_F);
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("begin ");
    if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Has_LIMIT_FUNC)
       {
       ((C_Generator)THIS.hard_link.Obj.write).F_im.Add((((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4)) + "inc(AL4.total_func);");
    }
    // The counter increment and "if CNT_... = 0 then" share one output line, followed by the empty
    // begin/end body.
    if (!((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE)
       {
       ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    incr(CNT_" + ((C_Fun)X_F.Obj).F_Final_name + alias + ");");
       ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "    if CNT_" + ((C_Fun)X_F.Obj).F_Final_name + alias + " = 0 then");
       ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    begin nop := 0; end;");
       // With debugging and the function stack enabled, the function's global number and counter
       // are pushed, SP_fun advances by 2, and the {1} try opens; the finally {1} near the end
       // pops them again.
       if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Debugging && THIS.Do.M_USE_STACK_OF_FUN())
          {
          try_finally_made_by_gen_function_body_in_try_finally = true;
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("\tAL4.Stack_functions[AL4.SP_fun] := " + AL4.AL4_system.Str(((C_Fun)X_F.Obj).F_Global_n) + ";");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + ("\tAL4.Stack_functions[AL4.SP_fun+1] := CNT_" + ((C_Fun)X_F.Obj).F_Final_name + alias + ";") + "\tinc(AL4.SP_fun, 2);");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(('\t' + "try {1}"));
          ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(8);
       }
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_spaces = C_Generator.M_sp(4);
    // Recursive functions and those with a non-abstract ancestor get a recursion depth check and a
    // counter that must be decremented on exit.
    need_dispose = (((C_Fun)X_F.Obj).F_Modifiers.get_bool(((int)0/*RECURSIVE_FUN*/)) || ((C_Fun)X_F.Obj).Do.M_Has_non_abstract_ancestor());
    ((C_Generator)THIS.hard_link.Obj.write).F_object_var = false;
    ((C_Generator)THIS.hard_link.Obj.write).F_dynamic_arr = false;
    ((C_Generator)THIS.hard_link.Obj.write).F_release_str = false;
    ((C_Generator)THIS.hard_link.Obj.write).F_list_temps_released = false;
    THIS.Do.M_init_local_vars(X_F, C_Local.NoneObj_C_Local.hard_link);
    if (need_dispose)
       {
       // When NOEXCEPTIONS is defined, the depth check cannot raise, so only a warning naming the
       // function is issued.
       if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("" + ((char)36) + "NOEXCEPTIONS") >= 0)
          {
          ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Warning(AL4.AL4_system.Localize_str[74 + C_Generator.First_localize_item_C_Generator] + ": " + ((C_Fun)X_F.Obj).F_Names.get_str(0));
       }
       else
          {
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((((("" + ((C_Generator)THIS.hard_link.Obj).F_spaces + "if AL4.Recursion_counter > AL4.Max_recursion_deep then") + "\r\n") + "") + ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "raise TooDeepRecursionException.Create(") + ((((C_Generator)THIS.hard_link.Obj).F_kol >= 0)? ("" + "e_Custom, ") : ("" + "")) + "\'\');"));
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "inc(AL4.Recursion_counter);");
       }
    }
    // The three flags are saved here and restored in nested finally blocks, so changes made while
    // generating the body do not outlast it.
    bool save_object_var = ((C_Generator)THIS.hard_link.Obj).F_object_var;
    try
    {
       bool save_dynamic_arr = ((C_Generator)THIS.hard_link.Obj).F_dynamic_arr;
       try
       {
          bool save_release_str = ((C_Generator)THIS.hard_link.Obj).F_release_str;
          try
          {
             need_hold_this = false;
             // A non-static method that deletes objects, other than the destructor, raises THIS's
             // reference count by 2 for the call; the matching Ref_dec_hard is emitted in the
             // cleanup.
             if ((!((C_Fun)X_F.Obj).F_Modifiers.get_bool(((int)3/*STATIC*/)) && ((C_Fun)X_F.Obj).F_Is_deleting_obj && !ReferenceEquals(X_F.Obj, ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Destruct.Obj)))
                {
                need_hold_this = true;
                ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "inc(THIS.hard_link.Count, 2);");
             }
             // By operator precedence this reads (cleanup needed and not NOTRY) or MEMDIAG or
             // release_str or need_hold_this, so the last three force a try even under NOTRY.
             if ((need_dispose || ((C_Generator)THIS.hard_link.Obj).F_object_var || ((C_Generator)THIS.hard_link.Obj).F_dynamic_arr || need_clean_array) && !((C_Generator)THIS.hard_link.Obj).F_NOTRY_option || (((C_Generator)THIS.hard_link.Obj).F_MEMDIAG || ((C_Generator)THIS.hard_link.Obj).F_release_str || need_hold_this))
                {
                // memdiag_fun1 and memdiag_fun2 are shifted and memdiag_fun2 is set to
                // Class.Method, so the finally part can restore both.
                if (((C_Generator)THIS.hard_link.Obj).F_MEMDIAG)
                   {
                   ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "save_memdiag := memdiag_fun1;");
                   ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "memdiag_fun1 := memdiag_fun2;");
                   ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((("" + ((C_Generator)THIS.hard_link.Obj).F_spaces + "memdiag_fun2 := \'") + ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Final_name + ".") + ((C_Fun)X_F.Obj).F_Final_name + "\';"));
                }
                ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "try {2}");
                ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
             }
             else
                {
                ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "{try}");
                ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
                // Only a commented {try} is written; the cleanup later goes straight after the
                // body, with no finally.
                need_try_and_do_nothing = true;
             }
             // The body receives the remaining native lines, those after the last var line.
             THIS.Do.M_function_body_in_try_finally(X_F, global_to_local_init);
          }
          finally
          {
             ((C_Generator)THIS.hard_link.Obj.write).F_release_str = save_release_str;
          }
       }
       finally
       {
          ((C_Generator)THIS.hard_link.Obj.write).F_dynamic_arr = save_dynamic_arr;
       }
    }
    finally
    {
       ((C_Generator)THIS.hard_link.Obj.write).F_object_var = save_object_var;
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_spaces = AL4.AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_spaces, 0, ((C_Generator)THIS.hard_link.Obj).F_spaces.Length - 1 - 4);
    // The real try {2} gets a finally {2} that undoes memdiag, the recursion counter, the locals
    // and the THIS hold.
    if (!need_try_and_do_nothing)
       {
       ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "finally {2}");
       ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
       if (((C_Generator)THIS.hard_link.Obj).F_MEMDIAG)
          {
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "memdiag_fun2 := memdiag_fun1;");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "memdiag_fun1 := save_memdiag;");
       }
       if (need_dispose)
          {
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "  dec(AL4.Recursion_counter);");
       }
       // The cleanup of locals is indented one extra level, and the indentation is restored even
       // if generation throws.
       string saveSpaces = ((C_Generator)THIS.hard_link.Obj).F_spaces;
       try
       {
          ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
          // Buffers are emptied so that only what M_free_local_vars adds for this function is
          // used.
          out_global_line_buffer.Delete_range(0, int.MaxValue);
          out_global_line_buffer.Clear();
          o_list.Delete_range(0, int.MaxValue);
          ((C_Generator)THIS.hard_link.Obj.write).F_list_temps_released = false;
          THIS.Do.M_free_local_vars(X_F, C_Local.NoneObj_C_Local.hard_link, o_list, out_global_line_buffer);
          int tmp_int_for_set_31 = 0;
          int tmp_int_for_stop_31 = o_list.Count;
          for (; tmp_int_for_set_31 < tmp_int_for_stop_31; tmp_int_for_set_31++)
             {
             // Variables that M_free_local_vars put in o_list are removed from the function's
             // local list.
             AL4.AL4_object.Object_assign_hard(ref oVar, o_list.get_obj(((int)tmp_int_for_set_31)).Obj);
             if (--AL4.AL4_system.global_activity_counter < 0)
                {
                AL4.AL4_system.check_long_operation();
             }
             ((C_Fun)X_F.Obj).F_Local_var.Remove(oVar);
          }
          // Consumes the byte lines M_free_local_vars collected in out_global_line_buffer.
          THIS.Do.M_gen_clean_global_dummy_arrays(out_global_line_buffer);
       }
       finally
       {
          ((C_Generator)THIS.hard_link.Obj.write).F_spaces = saveSpaces;
       }
       // List_temps is released once; the flag avoids a second release if the cleanup above
       // already did it.
       if (!((C_Generator)THIS.hard_link.Obj).F_list_temps_released && C_Generator.M_list_temps_present(X_F))
          {
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "release_temp_lists(List_temps);");
          ((C_Generator)THIS.hard_link.Obj.write).F_list_temps_released = true;
       }
       if (need_hold_this)
          {
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "THIS.hard_link.Ref_dec_hard();");
       }
       ((C_Generator)THIS.hard_link.Obj.write).F_spaces = AL4.AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_spaces, 0, ((C_Generator)THIS.hard_link.Obj).F_spaces.Length - 1 - 4);
       ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "end;");
    }
    else
       {
       // Without a real try, the same cleanup as the finally branch is emitted inline after the
       // body, and the block is closed by the {end} marker.
       if (need_dispose)
          {
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "  dec(AL4.Recursion_counter);");
       }
       THIS.Do.M_free_local_vars(X_F, C_Local.NoneObj_C_Local.hard_link, o_list, out_global_line_buffer);
       int tmp_int_for_set_38 = 0;
       int tmp_int_for_stop_38 = o_list.Count;
       for (; tmp_int_for_set_38 < tmp_int_for_stop_38; tmp_int_for_set_38++)
          {
          AL4.AL4_object.Object_assign_hard(ref oVar, o_list.get_obj(((int)tmp_int_for_set_38)).Obj);
          if (--AL4.AL4_system.global_activity_counter < 0)
             {
             AL4.AL4_system.check_long_operation();
          }
          ((C_Fun)X_F.Obj).F_Local_var.Remove(oVar);
       }
       THIS.Do.M_gen_clean_global_dummy_arrays(out_global_line_buffer);
       if (!((C_Generator)THIS.hard_link.Obj).F_list_temps_released && C_Generator.M_list_temps_present(X_F))
          {
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "release_temp_lists(List_temps);");
          ((C_Generator)THIS.hard_link.Obj.write).F_list_temps_released = true;
       }
       if (need_hold_this)
          {
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "THIS.hard_link.Ref_dec_hard();");
       }
       ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("{end}");
    }
    // The current class's destructor also unreferences the class's object fields.
    if (ReferenceEquals(X_F.Obj, ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Destruct.Obj))
       {
       THIS.Do.M_gen_unref_class_field_objects(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class);
    }
    if (!((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE)
       {
       // Closes the stack-trace try {1}: the indent is cut back, then finally pops the two stack
       // entries with dec(AL4.SP_fun, 2).
       if (try_finally_made_by_gen_function_body_in_try_finally)
          {
          ((C_Generator)THIS.hard_link.Obj.write).F_spaces = AL4.AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_spaces, 0, ((C_Generator)THIS.hard_link.Obj).F_spaces.Length - 1 - 8);
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(('\t' + "finally {1} "));
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add('\t' + "" + '\t' + "dec(AL4.SP_fun, 2);");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(('\t' + "end;"));
       }
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("end; {2}");
    }
    catch (System.OutOfMemoryException ex)
    {
    // Out of memory is reported; it is rethrown only when the recursion counter is above 1,
    // otherwise the method just returns with partial output.
    AL4.AL4_system.Any_exception(ex);
    if (AL4.AL4_system.Recursion_counter > 1) throw;
    return;
    }
    finally
    {
    // Releases the references and buffers held by this call, on every exit path.
    limiter_var.Ref_dec_hard();
    m_opt.Discard_struct();
    global_to_local_init.Clear();
    out_global_line_buffer.Clear();
    o_list.Clear();
    oVar.Ref_dec_hard();
    }
}
}
}
