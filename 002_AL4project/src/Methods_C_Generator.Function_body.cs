/*
 * Generates Object Pascal source text for a compiled function: its header through
 * M_gen_fun_header, its body through M_function_body_in_try_finally, and field-release lines for a
 * class through M_gen_unref_class_field_objects. Each method writes into a string list, either the
 * generator's F_im or the X_o passed in. It adds a line with Add and then grows the last entry
 * with set_str, so the order of calls fixes the order of the text. The body method can wrap
 * statement generation in emitted try/except levels, growing the shared F_spaces indent when a
 * level opens and shrinking it when it closes, and keeps F_current_function_gen set to the
 * function while its statements are generated. All three methods share one C# frame: a catch for
 * OutOfMemoryException that reports the exception and rethrows only when
 * AL4_system.Recursion_counter exceeds 1, and a finally that releases the local object references.
 */
using AL4;

namespace AL4_project {
public partial class Methods_C_Generator : AL4.Methods_AL4_object {

// Reference to C_Generator class:

#pragma warning disable 436
#pragma warning disable 108



public virtual  void  M_function_body_in_try_finally( AL4.Ref_obj X_F, AL4.ArrayStr X_Native ) {
    // Emits the body of X_F into F_im in this order: up to two opening try placeholders, the lines
    // for each statement in F_Block, optional test-line bookkeeping and the X_Native lines, an
    // optional fin label, then the except handlers that close the opened trys. Each handler is
    // written under the same test as its try, including the absence of "$NOEXCEPTIONS" in the
    // compiler's F_Defined_name. Keep each open and close condition identical, or the emitted
    // nesting and the F_spaces indent go out of step.
    bool v_revert_caller = false;
    
    // Both start as the C_Statement none object, so with an empty F_Block M_after_last_statement
    // receives that none object; the hard references taken in the loop are released in the outer
    // finally.
    AL4.Ref_obj v_obj_stat = C_Statement.NoneObj_C_Statement.hard_link;
    AL4.Ref_obj v_last_gen_stat = C_Statement.NoneObj_C_Statement.hard_link;
    long v_i = 0;
    long v_x = 0;
    long v_as = 0;
    long v_cc = 0;
    try {
    try {
        AL4.Ref_obj v_prev_generating_function = C_Fun.NoneObj_C_Fun.hard_link;
        // The previous function is saved before the switch so that the inner finally can restore
        // it, even if this method is reached again while another body is still being generated.
        AL4.AL4_object.Object_assign_hard( ref v_prev_generating_function, ((C_Generator)(THIS.hard_link.Obj)).F_current_function_gen.Obj );
        try {
            // Statement generation in the block below runs with this field pointing at X_F.
            AL4.AL4_object.Object_assign_hard( ref ((C_Generator)(THIS.hard_link.Obj.write)).F_current_function_gen, X_F.Obj );
            
            // Opens the first level: a placeholder try line is written at the current indent, then
            // F_spaces grows by M_sp(4) for everything nested inside it.
            if( ((C_Fun)(X_F.Obj)).F_Has_add && ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Defined_name.IndexOf( "$NOEXCEPTIONS" ) < 0 ) {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "try { except ...1 }" );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_spaces = ((C_Generator)(THIS.hard_link.Obj)).F_spaces + C_Generator.M_sp( 4 );
            }
            // This value is computed once and reused by the closing test, so the open and the
            // close agree even though X_F is not read again.
            v_revert_caller = ((C_Fun)(X_F.Obj)).F_Modifiers.get_bool( 0 ) || ((C_Fun)(X_F.Obj)).Do.M_Has_non_abstract_ancestor();
            if( v_revert_caller && ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Defined_name.IndexOf( "$NOEXCEPTIONS" ) < 0 ) {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "try { except ...2 }" );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_spaces = ((C_Generator)(THIS.hard_link.Obj)).F_spaces + C_Generator.M_sp( 4 );
            }
            // The loop bound is taken from F_Block.Count once, before the first pass.
            for( int cmpTemp_1 = ((C_Fun)(X_F.Obj)).F_Block.Count, 
                    cnpTemp_1 = 0; cnpTemp_1 < cmpTemp_1; cnpTemp_1 ++) {
                AL4.AL4_object.Object_assign_hard( ref v_obj_stat, ((C_Fun)(X_F.Obj)).F_Block.get_obj( cnpTemp_1 ).Obj );
                // Each pass counts the global activity counter down and calls check_long_operation
                // only after the counter drops below zero; every loop in this file uses the same
                // pattern.
                if( (AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0 ) AL4.AL4_system.check_long_operation();
                AL4.AL4_object.Object_assign_hard( ref v_last_gen_stat, v_obj_stat.Obj );
                THIS.Do.M_statement_gen( v_obj_stat );
            }
            // Runs once after all statements are generated, before any test, native or handler
            // lines are added.
            THIS.Do.M_after_last_statement( v_last_gen_stat );
            // Everything up to the end of this block, including the X_Native lines, is emitted
            // only when modifier 2 of X_F is set.
            if( ((C_Fun)(X_F.Obj)).F_Modifiers.get_bool( 2 ) ) {
                // The line number written to the test output is F_Line_start plus one, so an
                // F_Line_start of 41 gives 42.
                v_i = ((C_Fun)(X_F.Obj)).F_Line_start + 1;
                // Written only for test builds and only when v_i is positive. Both variants sit
                // inside {$IFDEF _D5orHigher}/{$ELSE}/{$ENDIF}, so the Pascal compiler keeps just
                // one of them.
                if( ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_TEST_value && ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).Do.M_Generating_test() && v_i > 0 ) {
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "{$IFDEF _D5orHigher}" );
                    // With modifier 0 of the current class set, the line keeps Test_caller mod
                    // 1000000 and adds v_i times 1000000; for v_i 42 the text is "Test_caller :=
                    // Test_caller mod Int64(1000000) + Int64(42) * Int64(1000000);". Otherwise
                    // Test_caller is simply set to v_i.
                    if( ((C_Type)(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_class.Obj)).F_Modifiers.get_bool( 0 ) ) {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "Test_caller := " );
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1 ) + "Test_caller mod Int64(1000000) + Int64(" + AL4.AL4_system.Str( v_i ) + ") * Int64(1000000);" );
                    } else {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "Test_caller := " + AL4.AL4_system.Str( v_i ) + ";" );
                    }
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "{$ELSE}" );
                    // The {$ELSE} branch writes the same values through the Lo and Hi parts: Lo
                    // gets either the mod-1000000 part or v_i, and Hi gets either v_i or 0.
                    if( ((C_Type)(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_class.Obj)).F_Modifiers.get_bool( 0 ) ) {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "Test_caller.Lo := " );
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1 ) + "Test_caller mod Int64(1000000);" );
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "Test_caller.Hi := " + AL4.AL4_system.Str( v_i ) + ";" );
                    } else {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "Test_caller.Lo := " + AL4.AL4_system.Str( v_i ) + ";" );
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "Test_caller.Hi := 0;" );
                    }
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "{$ENDIF}" );
                }
                // F_tcl is indexed by line number. It is first padded with -1 entries until index
                // v_i exists, then that entry is set to 0. For a Count of 3 and a v_i of 5,
                // indices 3, 4 and 5 are added as -1 and index 5 becomes 0; if F_tcl already
                // reaches v_i, nothing is added. The test_lines line is written with a fixed
                // four-space indent, not with F_spaces.
                if( ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_TEST_value && ((C_Type)(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_class.Obj)).F_Modifiers.get_bool( 9 ) ) {
                    v_x = ((C_Generator)(THIS.hard_link.Obj)).F_tcl.Count;
                    v_as = v_i;
                    v_as ++;
                    for( ; v_x < v_as; v_x ++) {
                        if( (AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0 ) AL4.AL4_system.check_long_operation();
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_tcl.Add( - (int)1 );
                    }
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_tcl.set_int( (int) v_i, 0 );
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( "    test_lines[" + AL4.AL4_system.Str( v_i ) + "] := Test_caller;" );
                }
                
                // Called with X_F and 0 before any native line is appended.
                THIS.Do.M_call_if_stop_then_out_vars( X_F, 0 );
                // The native lines are copied verbatim and in order, without the F_spaces prefix;
                // v_cc is the last index, so an empty X_Native adds nothing.
                v_cc = X_Native.Count - 1;
                for( long cnpTemp_2 = 0; cnpTemp_2 < (v_cc + 1); cnpTemp_2 ++) {
                    if( (AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0 ) AL4.AL4_system.check_long_operation();
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( X_Native.get_str( (int) (cnpTemp_2) ) );
                };
            }
            // When either flag is set, the body ends with a fin label. A last line that trims to
            // "if want_exit then goto fin;" is removed first, because it would only jump to the
            // label written right after it.
            if( ((C_Generator)(THIS.hard_link.Obj)).F_NOTRY_option || ((C_Generator)(THIS.hard_link.Obj)).F_current_fun_has_intersect ) {
                if( "if want_exit then goto fin;".Equals( C_String_functions.M_Trim( ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1 ) ) ) ) {
                    ((C_Generator)(THIS.hard_link.Obj)).F_im.Delete( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1 );
                }
                
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "fin:" );
            }
            // Closes a level by shortening F_spaces by four characters, which undoes the M_sp(4)
            // indent. One F_im entry then carries the whole handler head, split by embedded CR LF
            // pairs; it reports through AL4.Any_exception and re-raises while Recursion_counter is
            // above 1, like the C# catch below. When both levels are open this close runs first,
            // so it ends the level opened second.
            if( ((C_Fun)(X_F.Obj)).F_Has_add && ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Defined_name.IndexOf( "$NOEXCEPTIONS" ) < 0 ) {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_spaces = AL4.AL4_system.Substring( ((C_Generator)(THIS.hard_link.Obj)).F_spaces, 0, ((C_Generator)(THIS.hard_link.Obj)).F_spaces.Length - 1 - 4 );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "except on E: OutOfMemoryException do" + '\r' + '\n' + ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "  begin" + '\r' + '\n' + ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "    AL4.Any_exception(E);" + '\r' + '\n' + ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "    if AL4.Recursion_counter > 1 then" + '\r' + '\n' + ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "       raise;" );
                // When the exception is not re-raised, the handler still sets a result. RESULT is
                // zeroed with Zero_structure over the type's Sizeof when the result type has
                // F_Kind 6 and a final name starting with lowercase "s"; otherwise RESULT is
                // assigned the text from M_gen_none_val.
                if( !AL4.AL4_system.Is_none( ((C_Fun)(X_F.Obj)).F_Result ) ) {
                    if( ((C_Type)(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_.Obj)).F_Kind == 6 && "s".Equals( AL4.AL4_system.Single_symbol( ((C_Type)(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_.Obj)).F_Final_name, 0 ) ) ) {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + C_Generator.M_sp( 4 ) + "Zero_structure(RESULT, Sizeof(" + ((C_Type)(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_.Obj)).F_Final_name + "))" );
                    } else {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + C_Generator.M_sp( 4 ) + "RESULT := " + C_Generator.M_gen_none_val( ((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_ ) );
                    }
                }
                
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "  end;" );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "end;" );
            }
            // Closes the remaining level in the same way with a TooDeepRecursionException handler;
            // here Zero_structure is never used.
            if( v_revert_caller && ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Defined_name.IndexOf( "$NOEXCEPTIONS" ) < 0 ) {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_spaces = AL4.AL4_system.Substring( ((C_Generator)(THIS.hard_link.Obj)).F_spaces, 0, ((C_Generator)(THIS.hard_link.Obj)).F_spaces.Length - 1 - 4 );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "except on E: TooDeepRecursionException do" );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "  begin" );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "    AL4.Any_exception(E);" );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "    if AL4.Recursion_counter > 1 then" + '\r' + '\n' + ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "       raise;" );
                // The RESULT reset is appended to the entry that holds the raise line, so it lands
                // on the same text line as "raise;".
                if( !AL4.AL4_system.Is_none( ((C_Fun)(X_F.Obj)).F_Result ) ) {
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1 ) + "   RESULT := " + C_Generator.M_gen_none_val( ((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_ ) + ";" );
                }
                
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "  end;" );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "end;" );
            }
        } finally {
            // Runs even when generation throws, so after this method exits F_current_function_gen
            // again holds the saved function.
            AL4.AL4_object.Object_assign_hard( ref ((C_Generator)(THIS.hard_link.Obj.write)).F_current_function_gen, v_prev_generating_function.Obj );
        }
        
    } catch( System.OutOfMemoryException E ) {
        // The exception is reported and propagates only when Recursion_counter is above 1;
        // otherwise the method returns with whatever lines were already written.
        AL4.AL4_system.Any_exception( E );
        if( AL4.AL4_system.Recursion_counter > 1 ) throw;
    }
    } finally {
        v_obj_stat.Ref_dec_hard();
        v_last_gen_stat.Ref_dec_hard();
    }
}



/// <summary>
/// Writes one release line into F_im for each field of X_Class that needs one, choosing the form by
/// the field's array flags, F_Kind and final name. A field of F_Kind 5 is handled only if its type
/// is in the compiler's F_All_classes. Branch order matters: a non-fixed array gets Clear or
/// Clear_struc even when its kind is 5, so Unref_ is reached only by fixed arrays of kind 5. A
/// kind-6 field whose name starts with "S", and which is not a non-fixed array, has its
/// Discard_struct call appended to the current last F_im entry instead of a new one.
/// </summary>
public virtual  void  M_gen_unref_class_field_objects( AL4.Ref_obj X_Class ) {
    AL4.Ref_obj v_p2 = C_Var.NoneObj_C_Var.hard_link;
    try {
    try {
        for( int cmpTemp_3 = ((C_Type)(X_Class.Obj)).F_Field.Count, 
                cnpTemp_3 = 0; cnpTemp_3 < cmpTemp_3; cnpTemp_3 ++) {
            // v_p2 holds a hard reference to the current field, which the outer finally releases.
            AL4.AL4_object.Object_assign_hard( ref v_p2, ((C_Type)(X_Class.Obj)).F_Field.get_obj( cnpTemp_3 ).Obj );
            if( (AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0 ) AL4.AL4_system.check_long_operation();
            if( ((C_Type)(((C_Var)(v_p2.Obj)).F_Type_.Obj)).F_Kind != 5 || ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.IndexOf( ((C_Var)(v_p2.Obj)).F_Type_ ) >= 0 ) {
                // Clear_struc is used when the element type has F_Kind 6 and a final name starting
                // with uppercase "S"; any other non-fixed array gets Clear.
                if( ((C_Var)(v_p2.Obj)).F_Is_array && ! ((C_Var)(v_p2.Obj)).F_Is_fixed ) {
                    if( ((C_Type)(((C_Var)(v_p2.Obj)).F_Type_.Obj)).F_Kind == 6 && "S".Equals( AL4.AL4_system.Single_symbol( ((C_Type)(((C_Var)(v_p2.Obj)).F_Type_.Obj)).F_Final_name, 0 ) ) ) {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "    THIS." + ((C_Var)(v_p2.Obj)).F_Final_name + ".Clear_struc;" );
                    } else {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "    THIS." + ((C_Var)(v_p2.Obj)).F_Final_name + ".Clear;" );
                    }
                    
                } else if( ((C_Var)(v_p2.Obj)).F_Is_array && ((C_Type)(((C_Var)(v_p2.Obj)).F_Type_.Obj)).F_Kind == 5 ) {
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "    THIS." + ((C_Var)(v_p2.Obj)).F_Final_name + ".Unref_" );
                    // The Unref_ line is completed in place: M_Is_weak decides whether "weak" or
                    // "hard" is appended, then the semicolon, giving for example
                    // "THIS.Items.Unref_hard;".
                    if( ((C_Var)(v_p2.Obj)).Do.M_Is_weak() ) {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1 ) + "weak" );
                    } else {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1 ) + "hard" );
                    }
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1 ) + ";" );
                    
                } else if( ((C_Type)(((C_Var)(v_p2.Obj)).F_Type_.Obj)).F_Kind == 6 && "S".Equals( AL4.AL4_system.Single_symbol( ((C_Type)(((C_Var)(v_p2.Obj)).F_Type_.Obj)).F_Final_name, 0 ) ) ) {
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1 ) + ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "THIS." + ((C_Var)(v_p2.Obj)).F_Final_name + ".Discard_struct;" );
                    
                } else if( ((C_Type)(((C_Var)(v_p2.Obj)).F_Type_.Obj)).F_Kind == 5 ) {
                    // A kind-5 field that is not an array is reset to its type's none object
                    // through Object_assign_weak or Object_assign_hard, as M_Is_weak decides, e.g.
                    // "Object_assign_hard(THIS.Owner, NoneObj_TNode);". The FPC branch after it
                    // adds Dispose_str only for non-array kind-3 fields, and without the extra
                    // four spaces.
                    if( ((C_Var)(v_p2.Obj)).Do.M_Is_weak() ) {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "    Object_assign_weak(" );
                    } else {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "    Object_assign_hard(" );
                    }
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1 ) + "THIS." + ((C_Var)(v_p2.Obj)).F_Final_name + ", " );
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_im.Count - 1 ) + "NoneObj_" + ((C_Type)(((C_Var)(v_p2.Obj)).F_Type_.Obj)).F_Final_name + ");" );
                    
                } else if( ((C_Generator)(THIS.hard_link.Obj)).F_FPC && ((C_Type)(((C_Var)(v_p2.Obj)).F_Type_.Obj)).F_Kind == 3 && ! ((C_Var)(v_p2.Obj)).F_Is_array ) {
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add( ((C_Generator)(THIS.hard_link.Obj)).F_spaces + "Dispose_str(THIS." + ((C_Var)(v_p2.Obj)).F_Final_name + ");" );
                }
                
            }
        }
    } catch( System.OutOfMemoryException E ) {
        // Reports the exception and rethrows only when Recursion_counter is above 1, like the
        // other methods.
        AL4.AL4_system.Any_exception( E );
        if( AL4.AL4_system.Recursion_counter > 1 ) throw;
    }
    } finally {
        v_p2.Ref_dec_hard();
    }
}




/// <summary>
/// Appends the Pascal routine header of X_F to X_o. The keyword line carries the name and the
/// opening parenthesis, each parameter gets its own entry, and the closing parenthesis, result type
/// and semicolon go onto whichever entry is last. X_o is not cleared, so earlier entries stay ahead
/// of the header. For a method with one parameter and a result, the entries look like "function
/// Name( THIS: TCls;" followed by "        x: T1): T2;".
/// </summary>
public virtual  void  M_gen_fun_header( AL4.ArrayStr X_o, AL4.Ref_obj X_F ) {
    AL4.Ref_obj v_Var = C_Var.NoneObj_C_Var.hard_link;
    // The two option structs are released with Discard_struct in the finally, not with
    // Ref_dec_hard.
    AL4.Ref_obj v_paropt = C_Generator.St_type_options.New();
    
    AL4.Ref_obj v_resultopt = C_Generator.St_type_options.New();
    try {
    try {
        // A result makes the routine a function; without a result it is a procedure.
        if( ! AL4.AL4_system.Is_none( ((C_Fun)(X_F.Obj)).F_Result ) ) {
            X_o.Add( "function " );
        } else {
            X_o.Add( "procedure " );
        }
        
        X_o.set_str( X_o.Count - 1, X_o.get_str( X_o.Count - 1 ) + ((C_Fun)(X_F.Obj)).F_Final_name );
        // A routine with no parameters and modifier 3 set, which is neither its class's
        // constructor nor its destructor, gets empty parentheses only inside {$IFDEF _D5orHigher};
        // otherwise it gets no list at all.
        if( ((C_Fun)(X_F.Obj)).F_Param.Count == 0 && ((C_Fun)(X_F.Obj)).F_Modifiers.get_bool( 3 ) && ((C_Type)(((C_Fun)(X_F.Obj)).Do.M_Class().Obj)).F_Construct.Obj != X_F.Obj && ((C_Type)(((C_Fun)(X_F.Obj)).Do.M_Class().Obj)).F_Destruct.Obj != X_F.Obj ) {
            X_o.set_str( X_o.Count - 1, X_o.get_str( X_o.Count - 1 ) + "{$IFDEF _D5orHigher}(){$ENDIF}" );
        } else {
            // In every other case the list opens with "(" followed by the M_sp(1) text.
            X_o.set_str( X_o.Count - 1, X_o.get_str( X_o.Count - 1 ) + "(" + C_Generator.M_sp( 1 ) );
            // Without modifier 3 the first parameter is THIS, typed as the compiler's
            // F_Current_class and not as X_F's own class.
            if( ! ((C_Fun)(X_F.Obj)).F_Modifiers.get_bool( 3 ) ) {
                X_o.set_str( X_o.Count - 1, X_o.get_str( X_o.Count - 1 ) + "THIS: " + ((C_Type)(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_class.Obj)).F_Final_name + ";" );
                
            }
            
            for( int cmpTemp_4 = ((C_Fun)(X_F.Obj)).F_Param.Count, 
                    cnpTemp_4 = 0; cnpTemp_4 < cmpTemp_4; cnpTemp_4 ++) {
                AL4.AL4_object.Object_assign_hard( ref v_Var, ((C_Fun)(X_F.Obj)).F_Param.get_obj( cnpTemp_4 ).Obj );
                if( (AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0 ) AL4.AL4_system.check_long_operation();
                // Each parameter starts a new X_o entry, indented by M_sp(8).
                X_o.Add( C_Generator.M_sp( 8 ) );
                // Non-array parameters of F_Kind 3 are passed as const; with F_FPC they also get
                // the Str_ prefix, as in "const Str_Name".
                if( ! ((C_Var)(v_Var.Obj)).F_Is_array && ((C_Type)(((C_Var)(v_Var.Obj)).F_Type_.Obj)).F_Kind == 3 ) {
                    X_o.set_str( X_o.Count - 1, X_o.get_str( X_o.Count - 1 ) + "const " );
                }
                
                if( ((C_Generator)(THIS.hard_link.Obj)).F_FPC && ((C_Type)(((C_Var)(v_Var.Obj)).F_Type_.Obj)).F_Kind == 3 && ! ((C_Var)(v_Var.Obj)).F_Is_array ) {
                    X_o.set_str( X_o.Count - 1, X_o.get_str( X_o.Count - 1 ) + "Str_" + ((C_Var)(v_Var.Obj)).F_Final_name );
                } else {
                    X_o.set_str( X_o.Count - 1, X_o.get_str( X_o.Count - 1 ) + ((C_Var)(v_Var.Obj)).F_Final_name );
                }
                
                // Each parameter starts from a fresh options value, which then receives its array,
                // fixed and weak flags plus Declare and StrToString before M_type_gen_A renders
                // the type.
                AL4.AL4_object.Object_assign_hard( ref v_paropt, C_Generator.St_type_options.New().Obj );
                ((C_Generator.St_type_options)(v_paropt.Obj.write)).f_Array = ((C_Var)(v_Var.Obj)).F_Is_array;
                ((C_Generator.St_type_options)(v_paropt.Obj.write)).f_Fixed = ((C_Var)(v_Var.Obj)).F_Is_fixed;
                ((C_Generator.St_type_options)(v_paropt.Obj.write)).f_Weak = ((C_Var)(v_Var.Obj)).Do.M_Is_weak();
                ((C_Generator.St_type_options)(v_paropt.Obj.write)).f_Declare = true;
                ((C_Generator.St_type_options)(v_paropt.Obj.write)).f_StrToString = true;
                X_o.set_str( X_o.Count - 1, X_o.get_str( X_o.Count - 1 ) + ": " + THIS.Do.M_type_gen_A( ((C_Var)(v_Var.Obj)).F_Type_, v_paropt ) + ";" );
                
            }
            
            // With modifier 14, an extra var parameter of type Integer is added, named after
            // F_Stored_param.
            if( ((C_Fun)(X_F.Obj)).F_Modifiers.get_bool( 14 ) ) {
                X_o.Add( C_Generator.M_sp( 8 ) + "var " + ((C_Var)(((C_Fun)(X_F.Obj)).F_Stored_param.Obj)).F_Final_name + ": Integer;" );
            }
            
            // Each parameter entry ends in ";", so the last one is cut by one character before ")"
            // is added. If no parameter was written, the entry ends in the M_sp(1) text and is
            // left as it is.
            if( ";".Equals( AL4.AL4_system.Single_symbol( X_o.get_str( X_o.Count - 1 ), X_o.get_str( X_o.Count - 1 ).Length - 1 ) ) ) {
                X_o.set_str( X_o.Count - 1, AL4.AL4_system.Substring( X_o.get_str( X_o.Count - 1 ), 0, X_o.get_str( X_o.Count - 1 ).Length - 1 - 1 ) );
            }
            
            X_o.set_str( X_o.Count - 1, X_o.get_str( X_o.Count - 1 ) + ")" );
        }
        
        // The result type is rendered by M_type_gen with StrToString set and the array, fixed and
        // weak flags cleared. It is appended after ")" or after the bare name.
        if( ! AL4.AL4_system.Is_none( ((C_Fun)(X_F.Obj)).F_Result ) ) {
            AL4.AL4_object.Object_assign_hard( ref v_resultopt, C_Generator.St_type_options.New().Obj );
            ((C_Generator.St_type_options)(v_resultopt.Obj.write)).f_StrToString = true;
            ((C_Generator.St_type_options)(v_resultopt.Obj.write)).f_Array = false;
            ((C_Generator.St_type_options)(v_resultopt.Obj.write)).f_Fixed = false;
            ((C_Generator.St_type_options)(v_resultopt.Obj.write)).f_Weak = false;
            X_o.set_str( X_o.Count - 1, X_o.get_str( X_o.Count - 1 ) + ": " + THIS.Do.M_type_gen( ((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_, v_resultopt ) );
        }
        
        // The closing semicolon is added on every path, with or without a parameter list or
        // result.
        X_o.set_str( X_o.Count - 1, X_o.get_str( X_o.Count - 1 ) + ";" );
    } catch( System.OutOfMemoryException E ) {
        AL4.AL4_system.Any_exception( E );
        if( AL4.AL4_system.Recursion_counter > 1 ) throw;
    }
    } finally {
        // Runs even when header generation throws, releasing the loop's parameter reference and
        // both option structs.
        v_Var.Ref_dec_hard();
        v_paropt.Discard_struct();
        v_resultopt.Discard_struct();
    }
}

}
}
