/*
 * Turns a compiler comparison expression and a function-call expression into target source text,
 * each returned as a string built by concatenation. Both methods get operand and argument text
 * from M_gen_expr and take types from M_Type_expr, working through the generator's compiler object
 * (F_Comp). M_gen_fun_call also writes side output into the generator's shared state: F_im
 * receives assignments to hoisted temporaries before the call, F_post receives their releases, and
 * F_total_t numbers them. The F_is_left_side flag is cleared while arguments are generated and
 * restored afterwards, even when an exception escapes.
 */
using System;

namespace AL4_project
{
    public partial class Methods_C_Generator : AL4.Methods_AL4_object
	{
		/// <summary>
		/// X_E is the comparison expression and X_S its operator text, which is pasted into the
		/// output verbatim; the result is empty when an error is reported through M_Error.
		/// </summary>
		public virtual string M_gen_compare(AL4.Ref_obj X_E, string X_S)
        {
            string ls_r = "";
            // Both type holders start at the none object so the finally block can release them
            // even if an exception is thrown before the default branch assigns them.
            AL4.Ref_obj lr_tp1 = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj lr_tp2 = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                // The branch is picked by the F_Kind of the left operand's type only; the right
                // operand's type is not consulted here.
                switch (((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind)
                {
                    case 5:
                    case 6:
                        // A literal NONE on the left turns the comparison into a none test on the
                        // right operand, so only "=" and "<>" are accepted; any other operator, or
                        // a null X_S, reports "INCORRECT COMPARE".
                        if ((object)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj==(object)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj)
                        {
                            // Held as object so Equals compares the operator text against each
                            // literal; the null check comes first because Equals cannot be called
                            // on null.
                            object tsv=X_S;
                            if (tsv!=null)
                            {
                                if (tsv.Equals("<>"))
                                {
                                    ls_r = "not AL4.Is_none(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ")";
                                }
                                else if (tsv.Equals("="))
                                {
                                    ls_r = "AL4.Is_none(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ")";
                                }
                                else
                                {
                                    ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error("INCORRECT COMPARE");
                                }
                            }
                            else
                            {
                                ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error("INCORRECT COMPARE");
                            }
                        }
                        else if ((object)((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).F_Var_arg.Obj==(object)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj)
                        {
                            // Mirror of the case above for a literal NONE on the right: the test
                            // is applied to the left operand instead.
                            object thv=X_S;
                            if (thv!=null)
                            {
                                if (thv.Equals("<>"))
                                {
                                    ls_r = "not AL4.Is_none(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ")";
                                }
                                else if (thv.Equals("="))
                                {
                                    ls_r = "AL4.Is_none(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ")";
                                }
                                else
                                {
                                    ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error("INCORRECT COMPARE");
                                }
                            }
                            else
                            {
                                ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error("INCORRECT COMPARE");
                            }
                        }
                        else
                        {
                            // Without NONE, both operands are emitted with ".Obj" appended and
                            // passed through M_reduce_hardlink_obj, the right operand first; for
                            // "=" this gives "(R2 = R1)", where R1 and R2 are the reduced left and
                            // right texts.
                            ls_r = "(" + C_Generator.M_reduce_hardlink_obj(THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ".Obj");
                            ls_r = ls_r + " " + X_S + " ";
                            ls_r = ls_r + C_Generator.M_reduce_hardlink_obj(THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ".Obj") + ")";
                        }
                        break;
                    default:
                        // The operand types are held in lr_tp1 and lr_tp2 for the checks below,
                        // and the finally block releases them on every exit path.
                        AL4.AL4_object.Object_assign_hard(ref lr_tp1, ((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
                        lr_tp1.Ref_dec_hard();
                        AL4.AL4_object.Object_assign_hard(ref lr_tp2, ((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj);
                        lr_tp2.Ref_dec_hard();
                        // For a left type of kind 3, the comparison goes through Compare_strings
                        // and its result is tested against zero; with "<=" the output is
                        // "(Compare_strings(a, b) <= 0)".
                        if (((C_Type)lr_tp1.Obj).F_Kind==3)
                        {
                            ls_r = "(";
                            ls_r=ls_r+"Compare_strings";
                            ls_r = ls_r + "(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ", ";
                            ls_r = ls_r + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ") ";
                            ls_r = ls_r + X_S + " 0)";
                        }
                        else
                        {
                            // For "=" and "<>", operand order makes no difference, so only the
                            // operand order in the output changes between the two branches; no
                            // spaces are put around X_S, as in "(a=b)".
                            if (AL4.AL4_system.ArrayContains(new[] {"<>", "="}, X_S))
                            {
                                // F_Operation values 5, 7 and 11 are tested on both operands; only
                                // when both match are the operands emitted in source order.
                                if (AL4.AL4_system.ArrayContains(new byte[] {5,7,11}, ((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Operation) && AL4.AL4_system.ArrayContains(new byte[] {5,7,11}, ((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).F_Operation))
                                {
                                    ls_r = "(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + X_S;
                                    ls_r = ls_r + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ")";
                                }
                                else
                                {
                                    ls_r = "(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + X_S;
                                    ls_r = ls_r + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ")";
                                }
                            }
                            else if (AL4.AL4_system.ArrayContains(new byte[] {5,7,11}, ((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Operation) && AL4.AL4_system.ArrayContains(new byte[] {5,7,11}, ((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).F_Operation))
                            {
                                ls_r = "(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + X_S;
                                ls_r = ls_r + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ")";
                            }
                            else
                            {
                                // Otherwise the comparison is rewritten as a test of a difference
                                // against zero: "a<b" becomes "(0<b-a)", which holds exactly when
                                // b minus a is positive.
                                ls_r = "(0" + X_S + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_);
                                ls_r = ls_r + "-" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ")";
                            }
                        }
                        break;
                }
            }
            finally
            {
                // Runs on every exit, including the branches that leave a holder at its initial
                // none value.
                lr_tp1.Ref_dec_hard();
                lr_tp2.Ref_dec_hard();
            }
            return ls_r;
        }
        /// <summary>
        /// The output is a receiver prefix, the callee name and a parenthesised, comma-separated
        /// argument list; an out-of-memory exception during generation yields "" unless it is
        /// rethrown.
        /// </summary>
        public virtual string M_gen_fun_call(AL4.Ref_obj X_E)
        {
            string ls_r = "";
            string ls_c = "";
            // Every reference local starts at a none object, and lr_ts at a fresh options struct,
            // so the outer finally can release all of them unconditionally.
            AL4.Ref_obj lr_class = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj lr_tr = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj lr_arg = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj lr_ts = C_Generator.St_type_options.New();
            AL4.Ref_obj lr_new_t = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                // System functions with an empty final name are generated entirely by
                // M_gen_system_fun; the return still runs the finally block.
                if ("".Equals(((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Final_name) && ((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Is_system)
                {
                    ls_r = THIS.Do.M_gen_system_fun(X_E);
                    return ls_r;
                }
                // When modifier 3 is set, the receiver is ignored and the prefix is "AL4." for
                // system functions or "unit" plus the owning class's final name.
                if (((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool(3))
                {
                    if (((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Is_system)
                    {
                        ls_r = "AL4.";
                    }
                    else
                    {
                        ls_r = "unit" + ((C_Type)((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).Do.M_Class().Obj).F_Final_name + ".";
                    }
                }
                else if ((object)((C_Expr)X_E.Obj).F_This_.Obj!=(object)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_THIS_expr.Obj && !AL4.AL4_system.Is_none(((C_Expr)X_E.Obj).F_This_))
                {
                    // An explicit receiver other than the compiler's THIS expression is generated
                    // first, and its text decides the prefix form.
                    ls_c = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_This_);
                    // "THIS.hard_link" and "this.hard_link" both collapse to "THIS.", and any
                    // other text ending in ".hard_link" drops that ending, so "a.b.hard_link"
                    // becomes "a.b.".
                    if ("THIS.hard_link".Equals(ls_c) || "this.hard_link".Equals(ls_c))
                    {
                        ls_r = "THIS.";
                    }
                    else if (C_String_functions.M_Ending(ls_c, ".hard_link"))
                    {
                        ls_r = C_String_functions.M_Remove_ending(ls_c, ".hard_link") + ".";
                    }
                    else
                    {
                        // For any other receiver text, a cast is emitted instead: with type name T
                        // and receiver "x", the prefix is "T(" followed by the reduced "x.Obj" and
                        // " ).".
                        ls_r = ((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_This_.Obj).Do.M_Type_expr().Obj).F_Final_name + "(" + C_Generator.M_reduce_hardlink_obj(ls_c + ".Obj") + " ).";
                    }
                }
                else
                {
                    // With no receiver, or with the THIS expression itself, the call goes through
                    // "THIS.".
                    ls_r = "THIS.";
                }
                AL4.AL4_object.Object_assign_hard(ref lr_class, ((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).Do.M_Class().Obj);
                lr_class.Ref_dec_hard();
                // For operation 3, "inherited" is placed between the prefix and the callee name,
                // giving for example "THIS.inheritedFoo(".
                if (((C_Expr)X_E.Obj).F_Operation==3)
                {
                    AL4.AL4_object.Object_assign_hard(ref lr_class, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj);
                    ls_r=ls_r+"inherited";
                }
                // For modifier 19, the callee is checked against its trap field's read and write
                // traps, and the generated names are built from the field's final name.
                if (((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool(19))
                {
                    AL4.AL4_object.Object_assign_hard(ref lr_tr, ((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Trap_field.Obj);
                    if ((object)((C_Var)lr_tr.Obj).F_Trap_read_.Obj==(object)((C_Expr)X_E.Obj).F_Fun_.Obj)
                    {
                        ls_r = ls_r + "Trap_read_" + ((C_Var)lr_tr.Obj).F_Final_name + "(";
                    }
                    else if ((object)((C_Var)lr_tr.Obj).F_Trap_write_.Obj==(object)((C_Expr)X_E.Obj).F_Fun_.Obj)
                    {
                        ls_r = ls_r + "Trap_write_" + ((C_Var)lr_tr.Obj).F_Final_name + "(";
                        // A write trap on a field whose type is of kind 5 gets a cast to that type
                        // name placed directly before the first argument.
                        if (((C_Type)((C_Var)lr_tr.Obj).F_Type_.Obj).F_Kind==5)
                        {
                            ls_r = ls_r + "(" + ((C_Type)((C_Var)lr_tr.Obj).F_Type_.Obj).F_Final_name + ")";
                        }
                    }
                    else
                    {
                        ls_r = ls_r + ((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Final_name + "(";
                    }
                }
                else
                {
                    ls_r = ls_r + ((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Final_name + "(";
                }
                // The flag is saved and cleared while arguments are generated, then restored in
                // the finally block even when argument generation throws.
                bool _v=((C_Generator)THIS.hard_link.Obj).F_is_left_side;
                try
                {
                    ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = false;
                    // Arguments are emitted only when the callee declares parameters; the
                    // parameter list is indexed at the same position as each argument item.
                    if (((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Param.Count>0)
                    {
                        int _s=((C_Expr)X_E.Obj).F_Items_.Count;
                        for (int _x=0;_x<_s;_x++)
                        {
                            AL4.AL4_object.Object_assign_hard(ref lr_arg, ((C_Expr)X_E.Obj).F_Items_.get_obj(_x).Obj);
                            // Each argument decrements the shared activity counter, and once it
                            // goes negative check_long_operation is called.
                            if ((--AL4.AL4_system.global_activity_counter)<0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }
                            // A literal NONE argument is replaced by the none value for the type
                            // of the matching parameter.
                            if ((object)((C_Expr)lr_arg.Obj).F_Var_arg.Obj==(object)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj)
                            {
                                ls_r = ls_r + C_Generator.M_gen_none_val(((C_Var)((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Param.get_obj(_x).Obj).F_Type_) + ",";
                            }
                            else if (((C_Type)((C_Var)((C_Expr)lr_arg.Obj).F_Var_arg.Obj).F_In_type_.Obj).F_Kind==6 && ((C_Expr)lr_arg.Obj).Do.M_Is_fixed())
                            {
                                // M_provide_list_temps runs before the emitted text refers to
                                // List_temps.
                                THIS.Do.M_provide_list_temps();
                                // A fresh options struct marked array, fixed and (when the
                                // argument is weak) weak selects the generated type name used in
                                // "New_..._array".
                                AL4.AL4_object.Object_assign_hard(ref lr_ts, C_Generator.St_type_options.New().Obj);
                                ((C_Generator.St_type_options)lr_ts.Obj.write).f_Array = true;
                                ((C_Generator.St_type_options)lr_ts.Obj.write).f_Fixed = true;
                                ((C_Generator.St_type_options)lr_ts.Obj.write).f_Weak = ((C_Expr)lr_arg.Obj).Do.M_Is_weak();
                                ls_r = ls_r + "New_" + THIS.Do.M_type_gen_A(((C_Expr)lr_arg.Obj).Do.M_Type_expr(), lr_ts);
                                ls_r = ls_r + "_array(List_temps, @" + C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(lr_arg)) + "[0], ";
                                // The size and the last index are emitted from F_Size_value; a
                                // size of 4 gives "..., 4, 0, 3)".
                                ls_r = ls_r + AL4.AL4_system.Str((double)((C_Var)((C_Expr)lr_arg.Obj).F_Var_arg.Obj).F_Size_value) + ", 0, ";
                                ls_r = ls_r + AL4.AL4_system.Str((double)((((C_Var)((C_Expr)lr_arg.Obj).F_Var_arg.Obj).F_Size_value-1))) + "),";
                            }
                            else if (((C_Type)((C_Var)((C_Fun)((C_Expr)lr_arg.Obj).F_Fun_.Obj).F_Result.Obj).F_Type_.Obj).F_Kind==5)
                            {
                                ((C_Generator)THIS.hard_link.Obj.write).F_total_t = ((C_Generator)THIS.hard_link.Obj).F_total_t+1L;
                                // F_total_t was incremented first so each temporary gets a
                                // distinct name; the third one becomes "temp_obj_param3".
                                AL4.AL4_object.Object_assign_hard(ref lr_new_t, C_Var.New().Obj);
                                ((C_Var)lr_new_t.Obj.write).F_Line = 0L;
                                AL4.AL4_object.Object_assign_weak(ref ((C_Var)lr_new_t.Obj.write).F_Type_, ((C_Var)((C_Fun)((C_Expr)lr_arg.Obj).F_Fun_.Obj).F_Result.Obj).F_Type_.Obj);
                                ((C_Var)lr_new_t.Obj.write).F_Names.Add("temp_obj_param" + AL4.AL4_system.Str((double)((C_Generator)THIS.hard_link.Obj).F_total_t));
                                ((C_Var)lr_new_t.Obj).Do.CONSTRUCT();
                                ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Local_var.Add(lr_new_t);
                                ((C_Var)lr_new_t.Obj).Do.M_Set_final_name("temp_obj_param" + AL4.AL4_system.Str((double)((C_Generator)THIS.hard_link.Obj).F_total_t));
                                // The temporary is added to the current function's locals and
                                // declared with an initial value built from its type's final name.
                                THIS.Do.M_declare_local_var("temp_obj_param" + AL4.AL4_system.Str((double)((C_Generator)THIS.hard_link.Obj).F_total_t), "Ref_obj{NoneObjInit_" + ((C_Type)((C_Var)((C_Fun)((C_Expr)lr_arg.Obj).F_Fun_.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name + "}", false);
                                ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)lr_new_t.Obj).F_Final_name + " := " + C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(lr_arg)) + ";");
                                ls_r = ls_r + ((C_Var)lr_new_t.Obj).F_Final_name + ",";
                                ((C_Generator)THIS.hard_link.Obj.write).F_post.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)lr_new_t.Obj).F_Final_name + ".Ref_dec_hard();");
                            }
                            else
                            {
                                // Every other argument is its generated expression passed through
                                // M_Remove_br.
                                ls_r = ls_r + C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(lr_arg)) + ",";
                            }
                        }
                    }
                }
                finally
                {
                    ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = _v;
                }
                // Each argument was followed by a comma, so the last one is removed before
                // closing: "f(a,b," becomes "f(a,b)".
                ls_r = C_String_functions.M_Remove_ending(ls_r, ",") + ")";
            }
            catch (System.OutOfMemoryException E_error)
            {
                // The exception is passed to Any_exception, then rethrown only when
                // Recursion_counter is above 1; otherwise the call generates as "".
                AL4.AL4_system.Any_exception(E_error);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return "";
            }
            finally
            {
                // These releases run on every exit, including the early system-function return and
                // the out-of-memory path; lr_ts is a struct and is discarded rather than
                // decremented.
                lr_class.Ref_dec_hard();
                lr_tr.Ref_dec_hard();
                lr_arg.Ref_dec_hard();
                lr_ts.Discard_struct();
                lr_new_t.Ref_dec_hard();
            }
            return ls_r;
        }
	}
}
