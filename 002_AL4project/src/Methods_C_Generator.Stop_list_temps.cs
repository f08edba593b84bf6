/*
 * Emits Pascal-style text into the generator's output line list F_im for debug stop points and for
 * a temporary string list. M_call_if_stop_then_out_vars builds a throwaway assignment statement
 * that carries the position of a line inside function X_F. In IDE debug mode it appends an "if
 * _stop_ ... then _out_ ..." line and may move that line up above a "line:0)" marker comment.
 * M_provide_list_temps makes sure the current function has a local named "List_temps". It then
 * inserts the allocation and the var declaration into the lines already emitted. Both methods
 * release the hard references they took in finally.
 */
namespace AL4_project
{
    using AL4;
    public partial class Methods_C_Generator : AL4.Methods_AL4_object
    {

        /// <summary>
        /// X_Line_in_F is relative to the function's first line. It is added to F_Line_start so the
        /// temporary statement holds an absolute line number.
        /// </summary>
        public virtual void M_call_if_stop_then_out_vars(AL4.Ref_obj X_F, long X_Line_in_F)
        {
            // Both temporaries start as hard links to the "none" objects. The finally block
            // decrements them whether or not the body runs to the end.
            AL4.Ref_obj Statement_tmp = C_Statement.NoneObj_C_Statement.hard_link;
            AL4.Ref_obj Assign_tmp = C_Assign.NoneObj_C_Assign.hard_link;
            // Holds each scanned output line after trimming and lower-casing.
            string Str_n_V = "";
            // Index in F_im of the "line:0)" marker comment found by the backward scan. A value of
            // 0 means nothing will be moved, so a marker at index 0 is never used.
            long Line_out_V = 0L;
            try
            {
                try
                {
                    // A fresh assignment is created only to give the stop check a position (line,
                    // pos 0, function, level 0). It is then read back as a C_Statement.
                    AL4.AL4_object.Object_assign_hard(ref Assign_tmp, C_Assign.New().Obj);
                    ((C_Assign)Assign_tmp.Obj.write).F_Line = ((C_Fun)X_F.Obj).F_Line_start + X_Line_in_F;
                    ((C_Assign)Assign_tmp.Obj.write).F_Pos = 0;
                    AL4.AL4_object.Object_assign_weak(ref ((C_Assign)Assign_tmp.Obj.write).F_Function_, X_F.Obj);
                    ((C_Assign)Assign_tmp.Obj.write).F_Level = 0;
                    ((C_Statement)Assign_tmp.Obj).Do.CONSTRUCT();
                    // Statement_tmp takes a second hard reference to the same object. It is read
                    // through the statement type from here on.
                    AL4.AL4_object.Object_assign_hard(ref Statement_tmp, Assign_tmp.Obj);
                    // The stop call is emitted only in IDE debug mode and outside test mode, for a
                    // positive absolute line, and when F_Work is not 17. The line added is spaces
                    // + "if _stop_(G,L) then _out_('G,L:P', _vars_". G is the function's global
                    // number, L is F_Line minus the function start, and P is the statement
                    // position. The call is still left open at this point.
                    if (true
                        && THIS.Do.M_Ide_debug()
                        && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value
                        && ((C_Statement)Statement_tmp.Obj).F_Line > 0
                        && ((C_Statement)Statement_tmp.Obj).F_Work != 17
                    )
                    {
                        ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(
                            ((C_Generator)THIS.hard_link.Obj).F_spaces
                            + "if _stop_("
                            + AL4.AL4_system.Str((double)((C_Fun)((C_Statement)Statement_tmp.Obj).F_Function_.Obj).F_Global_n)
                            + ","
                            + AL4.AL4_system.Str((double)(((C_Statement)Statement_tmp.Obj).F_Line - ((C_Fun)((C_Statement)Statement_tmp.Obj).F_Function_.Obj).F_Line_start))
                            + ") then _out_('"
                            + AL4.AL4_system.Str((double)((C_Fun)((C_Statement)Statement_tmp.Obj).F_Function_.Obj).F_Global_n)
                            + ","
                            + AL4.AL4_system.Str((double)(((C_Statement)Statement_tmp.Obj).F_Line - ((C_Fun)((C_Statement)Statement_tmp.Obj).F_Function_.Obj).F_Line_start))
                            + ":"
                            + AL4.AL4_system.Str((double)((C_Statement)Statement_tmp.Obj).F_Pos)
                            + "', _vars_"
                        );
                        // When the function has a result variable whose type kind is 0, 1, 2, 3, 4
                        // or 6, the result is passed as an extra argument to _out_. For other
                        // kinds no argument is added.
                        if (!AL4.AL4_system.Is_none(((C_Fun)((C_Statement)Statement_tmp.Obj).F_Function_.Obj).F_Result)
                            && AL4.AL4_system.ArrayContains(
                                new byte[] { 0, 1, 2, 3, 4, 6 },
                                ((C_Type)((C_Var)((C_Fun)((C_Statement)Statement_tmp.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Kind
                            ))
                        {
                            // For kind 6 with a final type name beginning with "S", the result is
                            // wrapped as "(" [+ "P"] + name + "(RESULT.Obj))". Every other
                            // accepted kind gets plain "(RESULT)". Each piece is appended to the
                            // last line of F_im, which is the one just added.
                            if (((C_Type)((C_Var)((C_Fun)((C_Statement)Statement_tmp.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Kind == 6
                                && "S".Equals(AL4.AL4_system.Single_symbol(((C_Type)((C_Var)((C_Fun)((C_Statement)Statement_tmp.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name, 0)))
                            {
                                ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(
                                    ((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,
                                    ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "("
                                );
                                // The "P" prefix is chosen by F_kol >= 0, the same test that picks
                                // PList over TList in M_provide_list_temps.
                                if (((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
                                {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(
                                        ((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,
                                        ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "P"
                                    );
                                }
                                ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(
                                    ((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,
                                    ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1)
                                    + ((C_Type)((C_Var)((C_Fun)((C_Statement)Statement_tmp.Obj).F_Function_.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name
                                    + "(RESULT.Obj))"
                                );
                            }
                            else
                            {
                                ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(
                                    ((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,
                                    ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "(RESULT)"
                                );
                            }
                        }
                        ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(
                            ((C_Generator)THIS.hard_link.Obj).F_im.Count - 1,
                            ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + ");"
                        );
                        {
                            // Next comes a backward scan over earlier output lines to find where
                            // the finished stop line should go.
                            int Start_n;
                            // Count - 1 - 2 skips the line just added and the one before it. With
                            // Count = 10 the scan starts at index 7, and imin(7, 9) keeps 7.
                            int Before_last_n = ((C_Generator)THIS.hard_link.Obj.write).F_im.Count - 1 - 2;
                            int Last_n = ((C_Generator)THIS.hard_link.Obj.write).F_im.Count - 1;
                            Start_n = (int)AL4.AL4_system.imin(
                                Before_last_n,
                                Last_n
                            );
                            int Stop_n;
                            int Lowest_n = 0;
                            Stop_n = Lowest_n - 1;
                            {
                                int n;
                                n = Start_n;
                                // The scan walks from Start_n down to index 0. It stops early at
                                // the first line that marks a block boundary or another line
                                // comment.
                                for (; n > Stop_n; )
                                {
                                    Str_n_V = ((C_Generator)THIS.hard_link.Obj).F_im.get_str(n);
                                    // This counter is decremented on every iteration, and
                                    // check_long_operation is called once it goes negative. The
                                    // same pattern appears in every loop below.
                                    if ((AL4.AL4_system.global_activity_counter = (AL4.AL4_system.global_activity_counter - 1)) < 0)
                                    {
                                        AL4.AL4_system.check_long_operation();
                                    }
                                    // Trimming and lower-casing let the prefix and marker tests
                                    // match indented or upper-case text such as "  END".
                                    Str_n_V = C_String_functions.M_Lower(C_String_functions.M_Trim(Str_n_V));
                                    // A "//" comment containing "line:0)" is tested first, so it
                                    // never ends the scan. The scan continues downward and keeps
                                    // the lowest such marker reached before a boundary.
                                    if (C_String_functions.M_Starting(Str_n_V, "//") && "line:0)".Length > 0 && Str_n_V.IndexOf("line:0)") >= 0)
                                    {
                                        Line_out_V = n;
                                    }
                                    else if (C_String_functions.M_Starting(Str_n_V, "end") || C_String_functions.M_Starting(Str_n_V, "try") || C_String_functions.M_Starting(Str_n_V, "begin") || C_String_functions.M_Starting(Str_n_V, "//") && "line:".Length > 0 && Str_n_V.IndexOf("line:") >= 0)
                                    {
                                        // Lines starting with end, try or begin, or any other "//"
                                        // comment with "line:", end the search. Markers below them
                                        // are ignored.
                                        break;
                                    }
                                    n = n - 1;
                                }
                            }
                        }
                        // The stop line is inserted at the marker's index, which pushes the marker
                        // down by one. Count grows with the insert, so Count - 1 still points at
                        // the original copy, and that copy is deleted.
                        if (Line_out_V > 0)
                        {
                            ((C_Generator)THIS.hard_link.Obj).F_im.Insert(
                                (int)Line_out_V,
                                ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1)
                            );
                            ((C_Generator)THIS.hard_link.Obj).F_im.Delete(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1);
                        }
                    }
                }
                catch (System.OutOfMemoryException E)
                {
                    // On out-of-memory the error is reported. It is rethrown only when
                    // Recursion_counter exceeds 1; otherwise the method returns quietly and the
                    // stop line may be partly built.
                    AL4.AL4_system.Any_exception(E);
                    if (AL4.AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                    return;
                }
            }
            finally
            {
                // Both hard references are released here, including on the early return from the
                // catch.
                Statement_tmp.Ref_dec_hard();
                Assign_tmp.Ref_dec_hard();
            }
        }

        /// <summary>
        /// This method is idempotent per function. A second call finds the existing List_temps
        /// local and returns before touching F_im. It also returns early if an assignment to
        /// List_temps already appears before the last begin.
        /// </summary>
        public virtual void M_provide_list_temps()
        {
            long i_V = 0L;
            // This reference is reused, first for each scanned local and then for the newly
            // created variable. The finally block releases whichever object it holds last.
            AL4.Ref_obj List_V = C_Var.NoneObj_C_Var.hard_link;
            // Becomes true once a begin line has been passed while scanning F_im backward. It
            // changes which of the later tests apply.
            bool First_V = false;
            string Str_V = "";
            // Index of the lowest begin line seen so far, where the var declaration is inserted.
            long Pos_var_begin_V = 0L;
            string Str_decl_V = "";
            try
            {
                try
                {
                    ((C_Generator)THIS.hard_link.Obj.write).F_list_temps_used = true;
                    {
                        long Start_n;
                        // The locals of the compiler's current function are searched from last to
                        // first. An empty list gives Start_n = -1, and the loop does not run.
                        Start_n = (((C_Fun)((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun
                               .Obj)
                           .F_Local_var
                           .Count - 1);
                        long Stop_n;
                        long Lowest_n = 0L;
                        Stop_n = Lowest_n - 1;
                        {
                            long n;
                            n = Start_n;
                            for (; n > Stop_n; )
                            {
                                i_V = n;
                                if ((AL4.AL4_system.global_activity_counter = (AL4.AL4_system.global_activity_counter - 1)) < 0)
                                {
                                    AL4.AL4_system.check_long_operation();
                                }
                                AL4.AL4_object.Object_assign_hard(ref List_V, ((C_Fun)((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun
                                    .Obj)
                                    .F_Local_var
                                    .get_obj((int)(i_V))
                                    .Obj);
                                // A local already named "List_temps" means the variable, and
                                // presumably its code, exists, so nothing more is done.
                                if ("List_temps".Equals(((C_Var)List_V.Obj).F_Final_name))
                                {
                                    return;
                                }
                                n = n - 1;
                            }
                        }
                    }
                    ;
                    // The new local has line -2, belongs to the current function, is an array of
                    // the compiler's string type, and is added to F_Local_var before its final
                    // name is set.
                    AL4.AL4_object.Object_assign_hard(ref List_V, C_Var.New().Obj);
                    ((C_Var)List_V.Obj.write).F_Line = -2;
                    AL4.AL4_object.Object_assign_weak(ref ((C_Var)List_V.Obj.write).F_In_fun_, ((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj);
                    AL4.AL4_object.Object_assign_weak(ref ((C_Var)List_V.Obj.write).F_Type_, ((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_TYPE_STR.Obj);
                    ((C_Var)List_V.Obj.write).F_Is_array = true;
                    ((C_Var)List_V.Obj).Do.CONSTRUCT();
                    ((C_Fun)((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun
                        .Obj)
                        .F_Local_var
                        .Add(List_V);
                    ((C_Var)List_V.Obj).Do.M_Set_final_name("List_temps");
                    {
                        long Start_n;
                        Start_n = ((C_Generator)this.THIS.hard_link.Obj).F_im.Count - 1;
                        long Stop_n;
                        long Lowest_n = 0L;
                        Stop_n = Lowest_n - 1;
                        {
                            long n;
                            n = Start_n;
                            // This scan walks the output lines from the end toward the start of
                            // the function being emitted.
                            for (; n > Stop_n; )
                            {
                                i_V = n;
                                if ((AL4.AL4_system.global_activity_counter = (AL4.AL4_system.global_activity_counter - 1)) < 0)
                                {
                                    AL4.AL4_system.check_long_operation();
                                }
                                // The begin test uses the untrimmed line, so only a begin at the
                                // start of the line matches. Each such line passed before the
                                // header gets its own allocation line.
                                if (C_String_functions.M_Starting(((C_Generator)this.THIS.hard_link.Obj).F_im.get_str((int)(i_V)), "begin"))
                                {
                                    First_V = true;
                                    // The allocation goes directly after the begin line. Since the
                                    // scan moves downward, inserting at i + 1 leaves the unscanned
                                    // lower indices unchanged.
                                    Str_V = "List_temps := allocate_list_temps;";
                                    ((C_Generator)this.THIS.hard_link.Obj).F_im.Insert(
                                        (int)(i_V + 1),
                                        ((C_Generator)this.THIS.hard_link.Obj).F_spaces + Str_V
                                    );
                                    // Overwritten at each begin, so it ends at the one nearest the
                                    // header.
                                    Pos_var_begin_V = i_V;
                                }
                                else
                                    if (!First_V && C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Generator)this.THIS.hard_link.Obj).F_im.get_str((int)(i_V))), "List_temps := "))
                                {
                                    // This test applies only before any begin has been seen. The
                                    // new local has still been added to the function.
                                    return;
                                }
                                else
                                    if (First_V && AL4.AL4_system.ArrayContains(new string[] { "function", "procedure" }, C_Generator.M_first_ident(((C_Generator)this.THIS.hard_link.Obj).F_im.get_str((int)(i_V)))))
                                {
                                    // The first line whose leading identifier is function or
                                    // procedure ends the scan. The declaration goes just above the
                                    // lowest begin found, without indentation.
                                    Str_decl_V = "var List_temps: ";
                                    // With F_kol >= 0 the type is PList, otherwise TList. For
                                    // example, F_kol = 0 gives "var List_temps: PList;".
                                    if (((C_Generator)this.THIS.hard_link.Obj).F_kol >= 0)
                                    {
                                        Str_decl_V = Str_decl_V + "PList;";
                                    }
                                    else
                                    {
                                        Str_decl_V = Str_decl_V + "TList;";
                                    }
                                    ((C_Generator)this.THIS.hard_link.Obj).F_im.Insert(
                                        (int)Pos_var_begin_V,
                                        Str_decl_V
                                    );
                                    // If the scan reaches index 0 without such a header, no
                                    // declaration is inserted, although allocation lines may
                                    // already have been added.
                                    return;
                                }
                                n = n - 1;
                            }
                        }
                    }
                }
                catch (System.OutOfMemoryException E)
                {
                    AL4.AL4_system.Any_exception(E);
                    if (AL4.AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                    return;
                }
            }
            finally
            {
                // Releases the hard reference to the last variable held, whether that is the found
                // local or the new one.
                List_V.Ref_dec_hard();
            }
        }
    }
}
