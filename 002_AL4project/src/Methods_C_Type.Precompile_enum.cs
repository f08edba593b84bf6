using AL4;
using System;
using AL4_project;

namespace AL4_project
{

    /**
     * <summary>
     * Virtual and dynamical methods of C_Type
     * </summary>
     */
    public partial class Methods_C_Type : Methods_AL4_object
    {

        /**
         * <summary>
         * Compiles declaration of native function
         * </summary>
         */
        public virtual void M_precompile_native() {
            // D starts as the None function link so the finally can call Ref_dec_hard on it even
            // if an exception occurs before a real function is assigned.
            Ref_obj D = C_Fun.NoneObj_C_Fun.hard_link; try {
                try {
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
                    // If the colon ends the line, M_Fin is called before anything else is read;
                    // otherwise parsing stays on the same line.
                    if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                    // The new function records the parser's line and position as its start, gets
                    // modifier flag 2 and the name "-" as both first and final name, and only then
                    // is constructed.
                    AL4_object.Object_assign_hard(ref D, C_Fun.New().Obj);
                    ((C_Fun)AL4_system.As_obj(D,C_Fun.NoneObj_C_Fun.hard_link).Obj.write).F_Line_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    ((C_Fun)AL4_system.As_obj(D,C_Fun.NoneObj_C_Fun.hard_link).Obj.write).F_Pos_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                    ((C_Fun)AL4_system.As_obj(D,C_Fun.NoneObj_C_Fun.hard_link).Obj.write).F_Modifiers.set_bool(2, true);
                    ((C_Fun)AL4_system.As_obj(D,C_Fun.NoneObj_C_Fun.hard_link).Obj.write).F_A_Name_1 = "-";
                    ((C_Fun)AL4_system.As_obj(D,C_Fun.NoneObj_C_Fun.hard_link).Obj.write).F_Final_name = "-";
                    // The function takes a hard link to this type's own parser; CONSTRUCT runs
                    // after all fields are set, and the function is in F_Method before
                    // M_skip_to_end_of_fun is called with it.
                    AL4_object.Object_assign_hard(ref ((C_Fun)AL4_system.As_obj(D,C_Fun.NoneObj_C_Fun.hard_link).Obj.write).F_Parse, ((C_Type)THIS.hard_link.Obj).F_Parse.Obj);
                    ((C_Fun)AL4_system.As_obj(D,C_Fun.NoneObj_C_Fun.hard_link).Obj).Do.CONSTRUCT();
                    ((C_Type)THIS.hard_link.Obj.write).F_Method.Add(D);
                    THIS.Do.M_skip_to_end_of_fun(D);
                }
                catch (System.OutOfMemoryException e) {
                    // Out-of-memory is reported through Any_exception; at nesting depth above 1 it
                    // is rethrown so outer calls unwind as well, while at depth 1 or less the
                    // method returns and the finally still releases D.
                    AL4_system.Any_exception(e);
                    if (AL4_system.Recursion_counter > 1) throw;
                    return;
                }
            }
            finally { D.Ref_dec_hard(); }
        }

        /**
         * <summary>
         * Compiles declaration of todo procedure
         * </summary>
         */
        public virtual void M_precompile_todo() {
            long line = 0;
            string t = ""; line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
            t = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(false);
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
            // The parser's line is set back to the saved start only for the warning; the finally
            // restores the line reached after M_Fin, so parsing resumes where it was.
            long line__tmp = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; try { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = line;
                bool tmp2__tmp = ((C_Compiler)THIS.Do.M_comp().Obj).F_Todo_warn; try { ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Todo_warn = true; ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 52] + ": " + t); }

                finally { ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Todo_warn = tmp2__tmp; }
            }
            finally { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = line__tmp; }
        }

        /**
         * <summary>
         * Compiles declaration of C_Table
         * </summary>
         */
        public virtual void M_precompile_table() {
            // Same pattern as the native function: D holds the None table until a new one is
            // created and is released in finally.
            Ref_obj D = C_Table.NoneObj_C_Table.hard_link; try {
                try {
                    // The table is added to F_Table before its names are scanned, so it stays in
                    // the list even if name checks report errors.
                    AL4_object.Object_assign_hard(ref D, C_Table.New().Obj);
                    ((C_Type)THIS.hard_link.Obj).F_Table.Add(D);
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Table)AL4_system.As_obj(D,C_Table.NoneObj_C_Table.hard_link).Obj).F_Names, "");
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Table)AL4_system.As_obj(D,C_Table.NoneObj_C_Table.hard_link).Obj).F_Names);
                    // Table names must be unique among F_all_field_fun; the table's line and
                    // position are taken after the colon.
                    THIS.Do.M_check_names_uniq(((C_Table)AL4_system.As_obj(D,C_Table.NoneObj_C_Table.hard_link).Obj).F_Names, ((C_Type)THIS.hard_link.Obj).F_all_field_fun, true);
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
                    ((C_Table)AL4_system.As_obj(D,C_Table.NoneObj_C_Table.hard_link).Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    ((C_Table)AL4_system.As_obj(D,C_Table.NoneObj_C_Table.hard_link).Obj.write).F_Pos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                    // Called with the None function, since no C_Fun belongs to a table.
                    THIS.Do.M_skip_to_end_of_fun(C_Fun.NoneObj_C_Fun.hard_link);
                }
                catch (System.OutOfMemoryException e) {
                    AL4_system.Any_exception(e);
                    if (AL4_system.Recursion_counter > 1) throw;
                    return;
                }
            }
            finally { D.Ref_dec_hard(); }
        }

        /**
         * <summary>
         * Compiles declaration of enum
         * </summary>
         */
        public virtual void M_precompile_enum() {
            // i is the new enum type, t__1 walks the base chain, base_ holds each enum found
            // there, and Var__1 holds each item constant; all four are released in finally.
            Ref_obj i = C_Type.NoneObj_C_Type.hard_link, base_ = C_Type.NoneObj_C_Type.hard_link, t__1 = C_Type.NoneObj_C_Type.hard_link; long i__1 = 0, first_pos = 0; string s = "";
            Ref_obj Var__1 = C_Var.NoneObj_C_Var.hard_link; try {
                try {
                    // The enum is owned by this type and shares its parser, and it keeps only a
                    // weak F_Base_ link back to this type; F_Kind 4, the line, and
                    // F_Original_type_index -1 are set before CONSTRUCT.
                    AL4_object.Object_assign_hard(ref i, C_Type.New().Owned_by(THIS.hard_link).Obj);
                    AL4_object.Object_assign_hard(ref ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj.write).F_Parse, ((C_Type)THIS.hard_link.Obj).F_Parse.Obj);
                    AL4_object.Object_assign_weak(ref ((C_Type)AL4_system.As_obj(i, C_Type.NoneObj_C_Type.hard_link).Obj.write).F_Base_, THIS.hard_link.Obj); ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj.write).F_Kind = 4;
                    ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj.write).F_Original_type_index = -1;
                    ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj).Do.CONSTRUCT();
                    ((C_Type)THIS.hard_link.Obj.write).F_Enums_.Add(i);
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("{");
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj).F_Names, "");
                    // Each enum name is wrapped in braces, so color becomes {color}; the check
                    // uses the unwrapped s, and an error is reported when its symbol at index 0
                    // differs from its lowercase form.
                    for (int cnt__tmp = ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj).F_Names.Count, cnt = 0; cnt < cnt__tmp; cnt++) {
                        if (--AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation(); }
                        
                        s = ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj).F_Names.get_str(cnt);
                        ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj.write).F_Names.set_str(cnt, "{" + s + "}");
                        if (!AL4_system.Single_symbol(s, 0).Equals(C_String_functions.M_Lower(AL4_system.Single_symbol(s, 0)))) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 53]);
                    }

                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");
                    // The search starts at this type's own base, not at this type, and follows
                    // F_Base_ for at most 1000 steps or until a None base is reached.
                    AL4_object.Object_assign_hard(ref t__1, ((C_Type)AL4_system.As_obj(THIS.hard_link,C_Type.NoneObj_C_Type.hard_link).Obj).F_Base_.Obj);
                    for (long cnt2 = 0; cnt2 < 1000; cnt2++) {
                        if (--AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation(); }
                        
                        if (AL4_system.Is_none(t__1)) break;
                        bool found = false;
                        // Only the first name of each enum is compared, both already in braces; a
                        // match gives a warning, not an error, and found stops the outer walk too.
                        for (int cnt3__tmp = ((C_Type)AL4_system.As_obj(t__1, C_Type.NoneObj_C_Type.hard_link).Obj).F_Enums_.Count, cnt3 = 0; cnt3 < cnt3__tmp; cnt3++) {
                            if (--AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation(); }
                            AL4_object.Object_assign_hard(ref base_, ((C_Type)AL4_system.As_obj(t__1, C_Type.NoneObj_C_Type.hard_link).Obj).F_Enums_.get_obj(cnt3).Obj);
                            if (((C_Type)AL4_system.As_obj(base_, C_Type.NoneObj_C_Type.hard_link).Obj).F_Names.get_str(0).Equals(((C_Type)AL4_system.As_obj(i, C_Type.NoneObj_C_Type.hard_link).Obj).F_Names.get_str(0))) {
                                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 54] + ": " + ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj).F_Names.get_str(0)); found = true; break;
                            }
                        }

                        if (found) break;
                        AL4_object.Object_assign_hard(ref t__1, ((C_Type)AL4_system.As_obj(t__1,C_Type.NoneObj_C_Type.hard_link).Obj).F_Base_.Obj);
                    }

                    // A comma after the closing brace starts a modifier: either SYSTEM, or
                    // otherwise an ABANDONED or DEPRECATED marker handled by
                    // M_subtype_abandoned_or_deprecated.
                    if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")) {
                        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("SYSTEM")) {
                            int b = -1;
                            // Only the first names {bool} and {byte} select a case; for any other
                            // name b stays -1 and SYSTEM changes nothing.
                            switch (((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj).F_Names.get_str(0)) {
                            case "{bool}": b = 0; break;
                            case "{byte}": b = 1; break;
                            }

                            switch (b) {
                            case 0:
                                // For bool, the compiler holds the enum hard as F_TYPE_BOOL, its
                                // F_TRUE_c and F_FALSE_c constants get it as a weak type, and
                                // F_Kind is reset from 4 to 0.
                                AL4_object.Object_assign_hard(ref ((C_Compiler)AL4_system.As_obj(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj.write).F_TYPE_BOOL, i.Obj);
                                AL4_object.Object_assign_weak(ref ((C_Var)AL4_system.As_obj(((C_Compiler)AL4_system.As_obj(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TRUE_c, C_Var.NoneObj_C_Var.hard_link).Obj.write).F_Type_, i.Obj);
                                AL4_object.Object_assign_weak(ref ((C_Var)AL4_system.As_obj(((C_Compiler)AL4_system.As_obj(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_FALSE_c, C_Var.NoneObj_C_Var.hard_link).Obj.write).F_Type_, i.Obj);
                                ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj.write).F_Kind = 0; break;
                            case 1:
                                // For byte, the compiler holds the enum hard as F_TYPE_BYTE, the
                                // result of F_SYSFUN_Byte is typed by it weakly, and its final
                                // name becomes "byte".
                                AL4_object.Object_assign_hard(ref ((C_Compiler)AL4_system.As_obj(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj.write).F_TYPE_BYTE, i.Obj);
                                AL4_object.Object_assign_weak(ref ((C_Var)AL4_system.As_obj(((C_Fun)AL4_system.As_obj(((C_Compiler)AL4_system.As_obj(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_SYSFUN_Byte, C_Fun.NoneObj_C_Fun.hard_link).Obj).F_Result, C_Var.NoneObj_C_Var.hard_link).Obj.write).F_Type_, i.Obj);
                                ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj.write).F_Final_name = "byte"; break;
                            }
                        }
                        else THIS.Do.M_subtype_abandoned_or_deprecated(i);
                    }

                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
                    // The enum names are checked only after the modifier and colon, and must be
                    // unique among F_all_enum_structures.
                    if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj).F_Names);
                    THIS.Do.M_check_names_uniq(((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj).F_Names, ((C_Type)THIS.hard_link.Obj).F_all_enum_structures, true);
                    // Item values count from 0 in i__1; the position range up to M_Last()+1 only
                    // caps the number of passes, and the loop normally exits when an item is not
                    // followed by a comma.
                    i__1 = 0; first_pos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; for (long cnt4 = first_pos, cnt4_max = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() + 1; cnt4 < cnt4_max; cnt4++) {
                        if (--AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation(); }
                        
                        // On "--" the position jumps past M_Last and M_Fin is called, so the rest
                        // of that line is skipped without creating an item.
                        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("--")) {
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last()+1;
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                        }
                        else {
                            // When the line is exhausted, parsing moves on before each item's
                            // opening quote is expected.
                            if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
                            // Each item is a constant C_Var with weak links to this type as
                            // F_In_type_ and to the enum as F_Type_; F_Int_c takes the running
                            // count, so the third item gets 2.
                            AL4_object.Object_assign_hard(ref Var__1, C_Var.New().Obj);
                            AL4_object.Object_assign_weak(ref ((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj.write).F_In_type_, THIS.hard_link.Obj);
                            AL4_object.Object_assign_weak(ref ((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj.write).F_Type_, i.Obj);
                            ((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                            ((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj.write).F_Is_const = true;
                            ((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj.write).F_Int_c = i__1;
                            ((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj).Do.CONSTRUCT();
                            ((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj).F_Items.Add(Var__1);
                            // The value is fixed before names are scanned; item names may also
                            // contain "-" and digits, the extra characters passed to M_Scan_names.
                            i__1 = i__1 + 1;
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj).F_Names, "-0123456789");
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
                            // Each item name is wrapped in single quotes, so red becomes 'red',
                            // before the uniqueness check against F_all_field_fun.
                            for (int cnt5__tmp = ((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj).F_Names.Count, cnt5 = 0; cnt5 < cnt5__tmp; cnt5++) {
                                if (--AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation(); }
                                
                                s = ((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj).F_Names.get_str(cnt5);
                                s = "\'" + s + "\'";
                                ((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj.write).F_Names.set_str(cnt5, s);
                            }

                            THIS.Do.M_check_names_uniq(((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj).F_Names, ((C_Type)THIS.hard_link.Obj).F_all_field_fun, true);
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var)AL4_system.As_obj(Var__1,C_Var.NoneObj_C_Var.hard_link).Obj).F_Names);
                            // A missing comma after an item ends the list; with a comma the next
                            // pass reads another item, possibly on a later line.
                            if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")) break;
                        }
                    }

                    if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                    // Values start at 0, so 256 items use 0 to 255 and a 257th would get 256; a
                    // count above 256 reports an error after all items are read.
                    if (((C_Type)AL4_system.As_obj(i,C_Type.NoneObj_C_Type.hard_link).Obj).F_Items.Count > 256) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 55]);
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                }
                catch (System.OutOfMemoryException e) {
                    AL4_system.Any_exception(e);
                    if (AL4_system.Recursion_counter > 1) throw;
                    return;
                }
            }

            finally { i.Ref_dec_hard(); base_.Ref_dec_hard(); t__1.Ref_dec_hard(); Var__1.Ref_dec_hard(); }
        }

        /**
         * <summary>
         * Test of subtype for sign of deprecated or abandoned_
         * </summary>
         */
        public virtual void M_subtype_abandoned_or_deprecated(Ref_obj X_Sub) {
            // The identifier after the comma chooses the flag: DEPRECATED sets modifier 15,
            // ABANDONED sets 16, and any other word reports an error, after which the code still
            // expects the parenthesized quoted text.
            long first_pos = 0; int b = -1; string which = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
            switch (which) {
            case "ABANDONED": b = 1; break;
            case "DEPRECATED": b = 0; break;
            }

            switch (b) {
            case 0: ((C_Type)AL4_system.As_obj(X_Sub,C_Type.NoneObj_C_Type.hard_link).Obj.write).F_Modifiers.set_bool(15, true); break;
            case 1: ((C_Type)AL4_system.As_obj(X_Sub,C_Type.NoneObj_C_Type.hard_link).Obj.write).F_Modifiers.set_bool(16, true); break;
            default: ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Type.First_localize_item_C_Type + 56]); break;
            }

            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("("); ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
            // first_pos is the position after the opening quote; after M_Skip_to, F_Deprecate is
            // taken from the current source line between first_pos and F_Pos - 1, so the quoted
            // text is read from the line the parser is on.
            first_pos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to("'");
            ((C_Type)AL4_system.As_obj(X_Sub, C_Type.NoneObj_C_Type.hard_link).Obj.write).F_Deprecate = AL4_system.Substring(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line)), (int)(first_pos), (int)(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos - 1));
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
        }
    } // C_Type methods
} // AL4_project
