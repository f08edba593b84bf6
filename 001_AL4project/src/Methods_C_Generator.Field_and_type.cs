/*
 * Turns the compiler's variable, constant and function records into lines of C# text in the
 * generator's output list F_o. Every method here edits F_o in place, either by adding entries or
 * by rewriting its last entry. M_generate_field and M_generate_constant_array emit declarations,
 * and they rely on M_var_type_gen, M_type_gen and M_type_gen_A to map an E_type kind plus an
 * option string to a C# or runtime-library type name; the type methods look for the letters A, F
 * and W in that string. M_generate_method makes a function current and hands body generation to
 * M_do_generate_method. It then cleans up the lines that call produced by pruning locals and
 * resolving commented try/finally markers. Reads go through THIS.hard_link.Obj, while writes go
 * through its write member.
 */
using System;
using AL4;
using AL4_parser;

namespace AL4_project {
    //in C:
    public partial class Methods_C_Generator : Methods_AL4_object {

        //alias
        public C_Generator THIS {
            // Casts the inherited Obj to C_Generator, so a different object type in Obj throws
            // InvalidCastException here.
            get {
                return (C_Generator)Obj;
            }
        }

        /// <summary>
        /// Emits one field declaration for X_V: a numbered '// declare: N' line, then a declaration
        /// line built up by repeatedly appending to the last F_o entry. For example, an int field
        /// named count with F_Int32 set and a counter of 3 gives '// declare: 3' and 'public int
        /// count;'. The doubled space appears because M_var_type_gen already ends the type with a
        /// space. F_total_gen_field is read for the label before it is incremented, so the first
        /// field is labelled 0.
        /// </summary>
        public virtual void M_generate_field( Ref_obj X_V ) {
            string v_a = "";
            try {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add( C_Generator.M_sp(8) + "// declare: " + AL4_system.Str( ((C_Generator)(THIS.hard_link.Obj)).F_total_gen_field ) );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_total_gen_field = ( ((C_Generator)(THIS.hard_link.Obj)).F_total_gen_field + 1 );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add( C_Generator.M_sp(8) + "public " );
                // Only a field named exactly DATA becomes static. It also gets the C# new modifier
                // when the current class has a base, so it hides a same-named member inherited
                // from that base.
                if( "DATA".Equals( ((C_Var)(X_V.Obj)).F_Final_name ) ) {
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1 ) + "static " );
                    if( ! AL4_system.Is_none( ((C_Type)(( (C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj) ).F_Current_class.Obj)).F_Base_ ) ) {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1 ) + "new " );
                    }

                }

                ;
                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1 ) + THIS.Do.M_var_type_gen( X_V ) + " " + ((C_Var)(X_V.Obj)).F_Final_name );
                // Array fields finish in this branch: the semicolon is appended and the method
                // returns early, so the switch below only ever sees scalar fields.
                if( ((C_Var)(X_V.Obj)).F_Is_array ) {
                    if( "DATA".Equals( ((C_Var)(X_V.Obj)).F_Final_name ) ) {
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1 ) + " = new FixAStr(new string[]{" );
                        // Each of the current class's F_Ending_lines is quoted by M_as_str and
                        // written on its own F_o entry followed by a comma. The closing entry adds
                        // an empty string literal, so the last real item's trailing comma stays
                        // legal, and the semicolon is then appended to that closing entry. With no
                        // ending lines the array holds just the empty string.
                        for(int v_i = ((C_Type)(( (C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj) ).F_Current_class.Obj)).F_Ending_lines.Count, v_j__22 = 0; v_j__22<v_i; v_j__22++) {
                            v_a = ((C_Type)(( (C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj) ).F_Current_class.Obj)).F_Ending_lines.get_str( v_j__22 );
                            // Counting the shared activity counter below zero hands control to
                            // check_long_operation; every loop in this class does the same.
                            if( --(AL4_system.global_activity_counter) < 0 ) {
                                AL4_system.check_long_operation();
                            }//if monitoring activity //when being used AL4_system.global_activity_counter
                            ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add( C_Generator.M_as_str( v_a ) + "," );
                        }
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add( '"' + "" + '"' + "})" );
                    }

                    ;
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1 ) + ";" );
                    return ;
                }

                // Strings are initialised to an empty literal and the listed value and reference
                // kinds just get a semicolon. Any other kind falls to default and leaves the
                // declaration without a terminator.
                switch( ((C_Type)(((C_Var)(X_V.Obj)).F_Type_.Obj)).F_Kind ) {
                    case E_type.STRING_type :   //e_initialising
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1 ) + " = " + '"' + '"' + ";" );
                        break;
                    case E_type.BOOL_type :  
                    case E_type.BYTE_type :   
                    case E_type.INT_type :    
                    case E_type.REAL_type :  
                    case E_type.STRUCTURE_type :   
                    case E_type.OBJECT_type : 
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1 ) + ";" );
                        break;
                    default:
                        break;
                }//end switch
                return ;
            }
            catch( System.OutOfMemoryException v_ge__5 ) {
                // Only OutOfMemoryException is caught. It is reported through Any_exception and
                // rethrown when Recursion_counter exceeds 1; otherwise the method returns normally
                // and F_o may hold a partial declaration.
                AL4_system.Any_exception( v_ge__5 );
                if( AL4_system.Recursion_counter > 1 ) {
                    throw ;
                }
            }
        }
        /// <summary>
        /// Concatenates the results of the variable's array, fixed and weak helpers into the option
        /// string that M_type_gen scans.
        /// </summary>
        public virtual string M_var_type_gen( Ref_obj X_V ) {
            string v_s = "";
            v_s = THIS.Do.M_type_gen( ((C_Var)(X_V.Obj)).F_Type_, C_Generator.M_A_if(((C_Var)(X_V.Obj)).F_Is_array) + C_Generator.M_F_if(((C_Var)(X_V.Obj)).F_Is_fixed) + C_Generator.M_W_if(((C_Var)(X_V.Obj)).Do.M_Is_weak()));
            // When the compiler is not in Int32 mode and the variable is a stored parameter, long
            // is narrowed to int. The returned string always ends in one space, so 'long' becomes
            // 'int '.
            if( ! ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Int32 && v_s.Equals( "long" ) && ((C_Var)(X_V.Obj)).F_Is_stored_param ) {
                v_s = "int";
            }

            v_s = v_s + " ";
            return v_s;
        }
        /// <summary>
        /// Writes a static array initializer for constant X_C: a blank line, a header 'public
        /// static T[] name = {', then the item values packed into lines indented by 12 spaces.
        /// </summary>
        public virtual void M_generate_constant_array( Ref_obj X_C ) {
            Ref_obj v_item = C_Var.NoneObj_C_Var.hard_link;
            string v_str = "";
            try {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add( "" );
                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "public static " + THIS.Do.M_type_gen( ((C_Var)(X_C.Obj)).F_Type_, "" ) + "[] " + ((C_Var)(X_C.Obj)).F_Final_name + " = {");
                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add( C_Generator.M_sp(12) );
                for(int v_i = ((C_Var)(X_C.Obj)).F_Items_.Count, v_j__17 = 0; v_j__17<v_i; v_j__17++) {
                    // v_item holds a hard reference to the current item, and the finally block
                    // releases it even if an exception leaves the loop.
                    AL4.AL4_object.Object_assign_hard( ref v_item, ((C_Var)(X_C.Obj)).F_Items_.get_obj( v_j__17 ).Obj );
                    if( --(AL4_system.global_activity_counter) < 0 ) {
                        AL4_system.check_long_operation();
                    }//if monitoring activity //when being used AL4_system.global_activity_counter
                    v_str = THIS.Do.M_gen_const_value( v_item );
                    // A line wraps only when it is already at least 50 characters long and the new
                    // value would take it to 79 or more. For example, a 60-character line and a
                    // 20-character value give 80, so a fresh indented line is started. A line
                    // under 50 characters accepts the value however long it is, so a freshly
                    // started line is never left empty.
                    if( ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1 ).Length >= 50 ) {
                        if( ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1 ).Length + v_str.Length >= 79 ) {
                            ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add( C_Generator.M_sp(12) );
                        }

                        ;
                    }

                    // Every value is followed by ', ', so after the loop the last line is
                    // right-trimmed, its final comma is dropped and '};' is added. Items 1 and 2
                    // give '            1, 2};'. With no items, the indent-only line trims to
                    // empty and becomes just '};'.
                    ;
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1 ) + v_str + ", " );
                }//end for
                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, C_String_functions.M_Remove_trailing( C_String_functions.M_TrimR( ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1 ) ), "," ) + "};" );
            }
            catch( System.OutOfMemoryException v_ge__7 ) {
                // Same OutOfMemoryException handling as M_generate_field, and the finally block
                // below still releases v_item.
                AL4_system.Any_exception( v_ge__7 );
                if( AL4_system.Recursion_counter > 1 ) {
                    throw ;
                }
            }
            finally {
                v_item.Ref_dec_hard();
            }
        }
        /// <summary>
        /// When X_Op contains A, maps the kind to an Array* name, adding Weak or Hard for object
        /// and structure kinds depending on whether W is present; without A it returns M_type_gen's
        /// answer. The "A".Length == 0 test is always false, so only the IndexOf check decides.
        /// With A present, an unlisted kind yields an empty string.
        /// </summary>
        public virtual string M_type_gen_A( Ref_obj X_T, string X_Op ) {
            string v_s = "";
            if( ! ("A".Length == 0 || X_Op.IndexOf( "A" ) < 0) ) {
                 
                switch( ((C_Type)(X_T.Obj)).F_Kind ) {
                    case E_type.BOOL_type :   //e_value
                        v_s = "ArrayBool";
                        break;
                    case E_type.BYTE_type :   //e_value
                        v_s = "ArrayByte";
                        break;
                    case E_type.INT_type :    //e_value
                        v_s = "ArrayInt";
                        break;
                    case E_type.REAL_type :   //e_value
                        v_s = "ArrayReal";
                        break;
                    case E_type.STRING_type :   //e_value
                        v_s = "ArrayStr";
                        break;
                    case E_type.STRUCTURE_type :  
                    case E_type.OBJECT_type :   //e_class_piece
                        v_s = "ArrayObj";
                        if( ! ("W".Length == 0 || X_Op.IndexOf( "W" ) < 0) ) {
                            v_s = v_s + "Weak";
                        }
                        else {
                            v_s = v_s + "Hard";
                        }

                        ;
                        break;
                    default:
                        break;
                }//end switch
            }
            else {
                v_s = THIS.Do.M_type_gen( X_T, X_Op );
                return v_s;
            }

            ;
            return v_s;
        }
        /// <summary>
        /// First maps the kind to a scalar C# type. INT follows the compiler's F_Int32 switch
        /// between int and long, and both structures and objects become Ref_obj.
        /// </summary>
        public virtual string M_type_gen( Ref_obj X_T, string X_Op ) {
            string v_s = "";
            switch( ((C_Type)(X_T.Obj)).F_Kind ) {
                case E_type.BOOL_type :   //e_value
                    v_s = "bool";
                    break;
                case E_type.BYTE_type :   //e_value
                    v_s = "byte";
                    break;
                case E_type.INT_type :    //e_value
                    if( ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Int32 ) {
                        v_s = "int";
                    }
                    else {
                        v_s = "long";
                    }

                    ;
                    break;
                case E_type.REAL_type :   //e_value
                    v_s = "double";
                    break;
                case E_type.STRING_type :   //e_value
                    v_s = "string";
                    break;
                case E_type.STRUCTURE_type :  
                case E_type.OBJECT_type :   //e_class_piece
                    v_s = "Ref_obj";
                    break;
                default:
                    break;
            }//end switch
            // With A in X_Op, the scalar name is replaced by a DynA* name if F is also present, or
            // by a FixA* name otherwise; only DynAObj takes a Weak or Hard suffix. For example,
            // INT with 'AF' gives DynAInt, and OBJECT with 'AW' gives FixAObj. For an unlisted
            // kind the empty scalar result is kept.
            if( ! ("A".Length == 0 || X_Op.IndexOf( "A" ) < 0) ) {
                 
                if( ! ("F".Length == 0 || X_Op.IndexOf( "F" ) < 0) ) {
                     
                    switch( ((C_Type)(X_T.Obj)).F_Kind ) {
                        case E_type.BOOL_type :   //e_value
                            v_s = "DynABool";
                            break;
                        case E_type.BYTE_type :   //e_value
                            v_s = "DynAByte";
                            break;
                        case E_type.INT_type :    //e_value
                            v_s = "DynAInt";
                            break;
                        case E_type.REAL_type :   //e_value
                            v_s = "DynAReal";
                            break;
                        case E_type.STRING_type :   //e_value
                            v_s = "DynAStr";
                            break;
                        case E_type.STRUCTURE_type :  
                        case E_type.OBJECT_type :   //e_class_piece
                            v_s = "DynAObj";
                            if( ! ("W".Length == 0 || X_Op.IndexOf( "W" ) < 0) ) {
                                v_s = v_s + "Weak";
                            }
                            else {
                                v_s = v_s + "Hard";
                            }

                            ;
                            break;
                        default:
                            break;
                    }//end switch
                }
                else {
                     
                    switch( ((C_Type)(X_T.Obj)).F_Kind ) {
                        case E_type.BOOL_type :   //e_value
                            v_s = "FixABool";
                            break;
                        case E_type.BYTE_type :   //e_value
                            v_s = "FixAByte";
                            break;
                        case E_type.INT_type :    //e_value
                            v_s = "FixAInt";
                            break;
                        case E_type.REAL_type :   //e_value
                            v_s = "FixAReal";
                            break;
                        case E_type.STRING_type :   //e_value
                            v_s = "FixAStr";
                            break;
                        case E_type.STRUCTURE_type :  
                        case E_type.OBJECT_type :   //e_class_piece
                            v_s = "FixAObj";
                            break;
                        default:
                            break;
                    }//end switch
                }

                ;
            }

            ;
            return v_s;
        }
        /// <summary>
        /// Generates one function with F_current_generated_fun set to X_F for the duration. The
        /// previous function is restored in the finally block, so a nested call for another
        /// function leaves the outer one current afterwards. F_used_brk is cleared before the none
        /// check, so it is emptied even when X_F is none and nothing is generated.
        /// </summary>
        public virtual void M_generate_method( Ref_obj X_F ) {
            int v_local_var_size_start = 0;
            bool v_is_redutant_C_code = false;
            int v_i = 0;
            int v_tries_found = 0;
            int v_e = 0;
            string v_l = "";
            ((C_Generator)(THIS.hard_link.Obj)).F_used_brk.Clear();
            if( AL4_system.Is_none( X_F ) ) {
                return ;
            }

            ;
            Ref_obj v_current_generated_fun_sentinel = C_Fun.NoneObj_C_Fun.hard_link;
            // Keeps a hard reference to the function that was current before it is overwritten
            // below.
            AL4.AL4_object.Object_assign_hard( ref v_current_generated_fun_sentinel, ((C_Generator)(THIS.hard_link.Obj)).F_current_generated_fun.Obj );
            try {
                AL4.AL4_object.Object_assign_hard( ref ((C_Generator)(THIS.hard_link.Obj.write)).F_current_generated_fun, X_F.Obj );
                // F_new_init is reset to none before each function's body is generated.
                AL4.AL4_object.Object_assign_hard( ref ((C_Generator)(THIS.hard_link.Obj.write)).F_new_init, C_Expr.NoneObj_C_Expr.hard_link.Obj );
                // The output size before generation marks where this function's lines begin and is
                // the lower bound of the marker scan below.
                v_local_var_size_start = ((C_Generator)(THIS.hard_link.Obj)).F_o.Count;
                THIS.Do.M_do_generate_method( X_F );
                // The temp check runs before locals are pruned. It decides below whether commented
                // try/finally markers become real code or are removed.
                v_is_redutant_C_code = C_Generator.M_list_temps_present( X_F );
                {
                    int v_j__34 = 0;
                    int v_j__35 = ((C_Fun)(X_F.Obj)).F_Local_var.Count;
                    v_j__34 = v_j__35 - 1;
                    // Locals whose F_Line is -2 are deleted. Walking from the end means each
                    // Delete shifts only entries that have already been visited.
                    while( v_j__34 > -1 ) {
                        if( --(AL4_system.global_activity_counter) < 0 ) {
                            AL4_system.check_long_operation();
                        }//if monitoring activity //when being used AL4_system.global_activity_counter
                        if( ((C_Var)(((C_Fun)(X_F.Obj)).F_Local_var.get_obj( v_j__34 ).Obj)).F_Line == -2 ) {
                            ((C_Fun)(X_F.Obj)).F_Local_var.Delete( v_j__34 );
                        }

                        v_j__34 --;
                    }
                }
                ;
                v_tries_found = 0;
                {
                    int v_j__36 = 0;
                    int v_j__37 = v_local_var_size_start;
                    v_j__36 = ((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1;
                    // Scans this function's lines from the last one back to, but not including,
                    // the first line it wrote. The scan stops after two markers have been handled,
                    // so only the two //try or //finally markers nearest the end are changed.
                    while( v_j__36 > v_j__37 ) {
                        if( --(AL4_system.global_activity_counter) < 0 ) {
                            AL4_system.check_long_operation();
                        }//if monitoring activity //when being used AL4_system.global_activity_counter
 
                        if( v_tries_found >= 2 ) {
                            break;
                        }

                        ;
                        v_l = C_String_functions.M_Trim( ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( v_j__36 ) );
                        // A line counts as a marker only when it trims to exactly //try or
                        // //finally.
                        if( AL4_system.ArrayContains( new string[]{ "//try", "//finally" }  , v_l ) ) {
                            // With temps present, every // in the marker line is removed, so an
                            // indented //try becomes try with its indent kept.
                            if( v_is_redutant_C_code ) {
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str( v_j__36, C_String_functions.M_Replace( ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( v_j__36 ), "//", "" ) );
                                v_tries_found ++;
                            }
                            else {
                                ((C_Generator)(THIS.hard_link.Obj)).F_o.Delete( v_j__36 );
                                // Deleting the marker shifts the following lines down by one. A
                                // //finally followed by '{ //begin finally2' and then '} //end of
                                // finally' has those two lines deleted too, from the higher index
                                // first. Since the scan moves downward, the index still points
                                // before all lines it has changed.
                                v_tries_found ++;
                                //remove "{ //end of finally2", "{ //begin finally2"
                                //the number v_j will be valid yet.
                                if( "//finally".Equals( v_l ) && "} //end of finally".Equals( C_String_functions.M_Trim( ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( v_j__36 + 1 ) ) ) && "{ //begin finally2".Equals( C_String_functions.M_Trim( ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str( v_j__36 ) ) ) ) {
                                    ((C_Generator)(THIS.hard_link.Obj)).F_o.Delete( v_j__36 + 1 );
                                    ((C_Generator)(THIS.hard_link.Obj)).F_o.Delete( v_j__36 );
                                }

                                ;
                            }

                            ;
                        }

                        ;
                        v_j__36 --;
                    }
                }
                ;
            }
            finally {
                // Restores the previously current function even when generation throws.
                AL4.AL4_object.Object_assign_hard( ref ((C_Generator)(THIS.hard_link.Obj.write)).F_current_generated_fun, v_current_generated_fun_sentinel.Obj );
            }
        }
    }//end Methods_C_Generator

}
