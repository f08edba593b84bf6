/*
 * Walks lists of compiled statements and the expressions inside them to find which ones have side
 * effects. Through M_side_effects_in_expr it reports expressions in which two operands have
 * effects, or one has effects while another passes M_accessing_fields.
 * M_Check_expressions_for_side_effects handles statement lists and calls
 * M_check_expressions_of_statement on each expression it finds. That method recurses into
 * sub-expressions and back into the list method for nested statements, so the two are mutually
 * recursive and share the global recursion and activity counters. DESTRUCT resets every reference
 * and collection the compiler object holds before handing over to the base destructor.
 */
using System;
using AL4;
namespace AL4_project
{
public partial class Methods_C_Compiler : AL4.Methods_AL4_object
{
/// <summary>
/// Returns true when any statement in X_B has a side effect, folding each statement's result into
/// any_effects. X_F is passed unchanged to every callee. Statements whose F_Work is 18 or matches
/// no case add nothing of their own.
/// </summary>
public virtual bool M_Check_expressions_for_side_effects(AL4.Ref_obj X_F, AL4.ArrayObjHard X_B)
{
    // The depth check comes before the increment, so a call that throws here leaves the counter
    // untouched; the finally block only runs once the try is entered.
    if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
        throw new AL4.TooDeepRecursionException();
    AL4.AL4_system.Recursion_counter++;
    bool result = false;
    bool any_effects = false;
    // st and assign start as hard links to the none objects, so the finally block can release them
    // even when the loop never runs.
    AL4.Ref_obj st = C_Statement.NoneObj_C_Statement.hard_link;
    AL4.Ref_obj assign = C_Assign.NoneObj_C_Assign.hard_link;
    bool source_effects = false;
    try
    {
        // The define list is searched only when F_got_no_side_effects is false; either spelling of
        // the marker switches the whole check off.
        if (!THIS.F_got_no_side_effects)
        {
            ((C_Compiler)THIS.hard_link.Obj.write).F_no_side_effects =
                THIS.F_Defined_name.IndexOf("$NO_SIDE_EFFECTS") >= 0 ||
                THIS.F_Defined_name.IndexOf("$NOSIDEEFFECTS") >= 0;
        }
        // With checking switched off, every list is reported as free of effects and nothing is
        // flagged.
        if (THIS.F_no_side_effects)
            return result;
        any_effects = false;
        int count = X_B.Count;
        for (int k = 0; k < count; k++)
        {
            // The statement is held through st by a hard reference that replaces the one from the
            // previous pass; the last one is released in finally.
            AL4.AL4_object.Object_assign_hard(ref st, X_B.get_obj(k).Obj);
            // Every statement visited counts down the shared activity counter; once it drops below
            // zero, check_long_operation is called.
            if (--AL4.AL4_system.global_activity_counter < 0)
                AL4.AL4_system.check_long_operation();
            C_Statement statement = (C_Statement)st.Obj;
            switch (statement.F_Work)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 13:
                case 14:
                {
                    // As_obj views the statement as an assignment, and both its destination and
                    // source are checked.
                    AL4.AL4_object.Object_assign_hard(ref assign, AL4.AL4_system.As_obj(st, C_Assign.NoneObj_C_Assign.hard_link).Obj);
                    C_Assign assignment = (C_Assign)assign.Obj;
                    result = THIS.Do.M_check_expressions_of_statement(X_F, st, assignment.F_Dest);
                    // The source is checked on its own line before the OR, so its check and any
                    // reports it makes always run, even when the destination already had effects.
                    source_effects = THIS.Do.M_check_expressions_of_statement(X_F, st, assignment.F_Source);
                    result = result || source_effects;
                    C_Expr dest = (C_Expr)assignment.F_Dest.Obj;
                    // When neither side has effects, a destination with operation 7 still counts
                    // as one if the type of its first argument has F_Kind 5. For example,
                    // assigning constants to such a destination returns true.
                    if (!result && dest.F_Operation == 7)
                        result = ((C_Type)((C_Expr)dest.F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind == 5;
                    break;
                }
                case 8:
                case 9:
                case 10:
                case 11:
                case 16:
                case 17:
                {
                    // The condition is checked first, and the nested block only if the condition
                    // had no effects, because || short-circuits; a block after an effectful
                    // condition is not scanned at all.
                    C_Case case_st = (C_Case)AL4.AL4_system.As_obj(st, C_Case.NoneObj_C_Case.hard_link).Obj;
                    result = THIS.Do.M_check_expressions_of_statement(X_F, st, case_st.F_Condition);
                    result = result || THIS.Do.M_Check_expressions_for_side_effects(X_F, statement.F_Block_);
                    break;
                }
                case 12:
                {
                    C_For for_st = (C_For)AL4.AL4_system.As_obj(st, C_For.NoneObj_C_For.hard_link).Obj;
                    // The array, both range bounds and the body are checked in that order, and
                    // each later check is skipped once an earlier one returns true.
                    result = THIS.Do.M_check_expressions_of_statement(X_F, st, for_st.F_Array);
                    result = result || THIS.Do.M_check_expressions_of_statement(X_F, st, for_st.F_Range1);
                    result = result || THIS.Do.M_check_expressions_of_statement(X_F, st, for_st.F_Range2);
                    result = result || THIS.Do.M_Check_expressions_for_side_effects(X_F, statement.F_Block_);
                    break;
                }
                case 18:
                    break;
            }
            // result is not reset between statements, but any_effects already holds it, so a kind
            // that leaves result unchanged cannot alter the outcome.
            any_effects = any_effects || result;
        }
        result = any_effects;
        return result;
    }
    catch (AL4.TooDeepRecursionException ex)
    {
        // Any_exception is told of the overflow at every level. Nested calls rethrow it upward;
        // only the outermost call, where the counter is still 1 because finally has not yet run,
        // swallows it and returns false.
        AL4.AL4_system.Any_exception(ex);
        if (AL4.AL4_system.Recursion_counter > 1)
            throw;
        return false;
    }
    finally
    {
        // Undoes the increment on every exit path, including the early return when checking is off
        // and the rethrow.
        AL4.AL4_system.Recursion_counter--;
        st.Ref_dec_hard();
        assign.Ref_dec_hard();
    }
}

/// <summary>
/// Returns true when evaluating X_E has a side effect. X_St is the statement it belongs to and is
/// passed on to reports. A none expression returns false at once.
/// </summary>
public virtual bool M_check_expressions_of_statement(AL4.Ref_obj X_F, AL4.Ref_obj X_St, AL4.Ref_obj X_E)
{
    if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
        throw new AL4.TooDeepRecursionException();
    AL4.AL4_system.Recursion_counter++;
    bool result = false;
    bool before_effects = false;
    long effect_count = 0L;
    long field_count = 0L;
    AL4.Ref_obj item = C_Expr.NoneObj_C_Expr.hard_link;
    try
    {
        if (AL4.AL4_system.Is_none(X_E))
            return result;
        C_Expr expr = (C_Expr)X_E.Obj;
        // Statements attached in F_Before_assign_ are checked before the operation itself, so
        // their reports come first, and their effect is ORed into the results of most operations
        // below.
        before_effects = THIS.Do.M_Check_expressions_for_side_effects(X_F, expr.F_Before_assign_);
        switch (expr.F_Operation)
        {
            // For operation 1 with no items, each of the two arguments is counted either as having
            // effects or, failing that, as reading fields per M_accessing_fields.
            case 1:
            {
                effect_count = 0L;
                field_count = 0L;
                if (expr.F_Items_.Count == 0)
                {
                    if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, expr.F_Arg1_))
                        effect_count++;
                    else if (C_Compiler.M_accessing_fields(expr.F_Arg1_))
                        field_count++;
                    if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, expr.F_Arg2_))
                        effect_count++;
                    else if (C_Compiler.M_accessing_fields(expr.F_Arg2_))
                        field_count++;
                    // && binds tighter than ||, so a report is made when both arguments have
                    // effects, or when one has effects, the other reads fields and F_Sign is in
                    // the listed set. Example: Arg1 effectful and Arg2 reading fields with sign 3
                    // is reported; the same pair with a sign outside the set is not; two effectful
                    // arguments are reported whatever the sign.
                    if (effect_count > 0L && field_count > 0L
                        && AL4.AL4_system.ArrayContains(new byte[] { 21, 1, 2, 3, 4, 5, 9, 10, 6, 7, 8 }, expr.F_Sign)
                        || effect_count >= 2L)
                        C_Compiler.M_side_effects_in_expr(X_F, X_St, X_E);
                    result = effect_count > 0L || before_effects;
                    return result;
                }
                // With items present there is no sign test, and the first item that completes an
                // effect-plus-field or two-effect pair is reported on its own rather than the
                // whole expression.
                int count = expr.F_Items_.Count;
                for (int k = 0; k < count; k++)
                {
                    AL4.AL4_object.Object_assign_hard(ref item, expr.F_Items_.get_obj(k).Obj);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                        AL4.AL4_system.check_long_operation();
                    if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, item))
                        effect_count++;
                    else if (C_Compiler.M_accessing_fields(item))
                        field_count++;
                    if (effect_count > 0L && field_count > 0L || effect_count >= 2L)
                    {
                        C_Compiler.M_side_effects_in_expr(X_F, X_St, item);
                        // Scanning stops here while result is still false, so the caller sees no
                        // effects from this expression after the report.
                        return result;
                    }
                }
                result = effect_count > 0L || before_effects;
                break;
            }
            case 2:
            case 3:
            case 4:
            {
                // Items of operations 2 to 4 are counted only for effects; field reads are
                // ignored, so one effectful item among any number of field reads is never reported
                // here.
                int count = expr.F_Items_.Count;
                for (int k = 0; k < count; k++)
                {
                    AL4.AL4_object.Object_assign_hard(ref item, expr.F_Items_.get_obj(k).Obj);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                        AL4.AL4_system.check_long_operation();
                    if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, item))
                        effect_count++;
                    // As soon as a second item has effects, the whole expression X_E is reported
                    // and false is returned without scanning further.
                    if (effect_count >= 2L)
                    {
                        C_Compiler.M_side_effects_in_expr(X_F, X_St, X_E);
                        return result;
                    }
                }
                result = effect_count > 0L;
                // After the items, F_This_, the before-statements and the called function's
                // M_Has_side_effects are consulted in that order, each skipped once an earlier one
                // is true.
                result = result || THIS.Do.M_check_expressions_of_statement(X_F, X_St, expr.F_This_);
                result = result || before_effects;
                result = result || ((C_Fun)expr.F_Fun_.Obj).Do.M_Has_side_effects();
                break;
            }
            // Operation 6 applies the effect-or-field counting to three arguments, with the item
            // loop's report rule and no sign test. For example, one effectful argument plus one
            // field-reading argument is reported even when the third is plain.
            case 6:
                if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, expr.F_Arg1_))
                    effect_count++;
                else if (C_Compiler.M_accessing_fields(expr.F_Arg1_))
                    field_count++;
                if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, expr.F_Arg2_))
                    effect_count++;
                else if (C_Compiler.M_accessing_fields(expr.F_Arg2_))
                    field_count++;
                if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, expr.F_Arg3_))
                    effect_count++;
                else if (C_Compiler.M_accessing_fields(expr.F_Arg3_))
                    field_count++;
                if (effect_count > 0L && field_count > 0L || effect_count >= 2L)
                    C_Compiler.M_side_effects_in_expr(X_F, X_St, X_E);
                result = effect_count > 0L || before_effects;
                break;
            case 5:
            case 7:
                // These operations pass on only what F_Arg1_ reports; nothing is counted, so
                // nothing is flagged at this level.
                result = THIS.Do.M_check_expressions_of_statement(X_F, X_St, expr.F_Arg1_) || before_effects;
                break;
            case 8:
                // F_Assignments_ is a statement list, so it goes back through
                // M_Check_expressions_for_side_effects rather than the expression check.
                result = THIS.Do.M_Check_expressions_for_side_effects(X_F, expr.F_Assignments_) || before_effects;
                break;
            case 10:
            case 12:
            case 13:
            case 14:
            case 15:
                result = THIS.Do.M_check_expressions_of_statement(X_F, X_St, expr.F_Arg1_) || before_effects;
                break;
            // Operation 0 and any operation not listed return false, ignoring even before_effects.
            case 0:
                break;
        }
        return result;
    }
    catch (AL4.TooDeepRecursionException ex)
    {
        // Same overflow handling as the list method: rethrown from nested calls, swallowed with
        // false at the outermost one.
        AL4.AL4_system.Any_exception(ex);
        if (AL4.AL4_system.Recursion_counter > 1)
            throw;
        return false;
    }
    finally
    {
        AL4.AL4_system.Recursion_counter--;
        item.Ref_dec_hard();
    }
}

/// <summary>
/// Resets every reference and collection the compiler holds, then calls base.DESTRUCT last.
/// </summary>
public override void DESTRUCT()
{
    try
    {
    }
    finally
    {
        // Each hard reference is pointed at the none object of its own type rather than left
        // holding its previous target.
        AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_BOOL, C_Type.NoneObj_C_Type);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_BYTE, C_Type.NoneObj_C_Type);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_INT, C_Type.NoneObj_C_Type);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_REAL, C_Type.NoneObj_C_Type);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_STR, C_Type.NoneObj_C_Type);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_OBJ, C_Type.NoneObj_C_Type);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_ENUM, C_Type.NoneObj_C_Type);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_TRUE_c, C_Var.NoneObj_C_Var);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_FALSE_c, C_Var.NoneObj_C_Var);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_NONE_c, C_Var.NoneObj_C_Var);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_N0_c, C_Var.NoneObj_C_Var);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_N1_c, C_Var.NoneObj_C_Var);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_M1_c, C_Var.NoneObj_C_Var);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_e0, C_Expr.NoneObj_C_Expr);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_e1, C_Expr.NoneObj_C_Expr);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_em1, C_Expr.NoneObj_C_Expr);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_e_Max_int, C_Expr.NoneObj_C_Expr);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_EMPTY_str, C_Var.NoneObj_C_Var);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_TEST_f, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_THIS_var, C_Var.NoneObj_C_Var);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_THIS_expr, C_Expr.NoneObj_C_Expr);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_INFINITY_c, C_Var.NoneObj_C_Var);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_NAN_c, C_Var.NoneObj_C_Var);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Index, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Len, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Count, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Name, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Find_str, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Clear, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Insert, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Delete, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Allocate, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Remove, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Find_item, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Swap, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Str, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_RealStr, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_BoolStr, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_StrInt, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_RealInt, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_StrHex16, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Byte, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_EnumInt, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_First, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Next, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Previous, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Last, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Shl, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Shr, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Rol, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Ror, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Compare_substrings, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Compare_substr1, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Clone, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Dismiss, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_Enumeration_wait, C_Type.NoneObj_C_Type);
        // The timing structs are discarded through Discard_struct rather than reassigned.
        THIS.F_Time_start0.Discard_struct();
        THIS.F_Time_start_pre.Discard_struct();
        THIS.F_Time_start_compile.Discard_struct();
        THIS.F_Time_start1.Discard_struct();
        THIS.F_Time_finished.Discard_struct();
        THIS.F_Changed_classes.Clear();
        THIS.F_Diag_except.Clear();
        THIS.F_Defined_name.Clear();
        THIS.F_Defined_value.Clear();
        THIS.F_Source_files.Clear();
        THIS.F_Source_paths.Clear();
        THIS.F_Source_test_paths.Clear();
        THIS.F_Copy_files.Clear();
        THIS.F_Copy_for_class.Clear();
        THIS.F_Copy_files_test.Clear();
        THIS.F_All_classes.Clear();
        THIS.F_Removed_classes.Clear();
        THIS.F_All_class_names.Clear();
        THIS.F_Incremented.Clear();
        AL4.AL4_object.Object_assign_hard(ref THIS.F_Current_class, C_Type.NoneObj_C_Type);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_Current_fun, C_Fun.NoneObj_C_Fun);
        AL4.AL4_object.Object_assign_hard(ref THIS.F_Current_array, C_Expr.NoneObj_C_Expr);
        // These two links are held weakly, so they are reset through Object_assign_weak instead of
        // the hard assignment used above.
        AL4.AL4_object.Object_assign_weak(ref THIS.F_prev_class_, C_Type.NoneObj_C_Type);
        AL4.AL4_object.Object_assign_weak(ref THIS.F_prev_class_w_, C_Type.NoneObj_C_Type);
        THIS.F_Classes_to_restrict_anc.Clear();
        THIS.F_N_max_desc.Clear();
        THIS.F_N_desc.Clear();
        THIS.F_All_desc.Clear();
        THIS.F_cache_dir.Clear();
        THIS.F_Functions_used.Clear();
        THIS.F_observed.Clear();
        THIS.F_Classes_objects_created.Clear();
        THIS.F_Classes_used.Clear();
        // The base destructor runs only after all of this class's fields have been reset.
        base.DESTRUCT();
    }
}
}
}
