/*
 * Static helpers for C_Generator that turn C_Type, C_Var, C_Fun, C_Statement and C_Expr data into
 * the name fragments, literals and call text the generator emits. Some of them also resolve
 * final-name clashes among a type's or method's members before that text is built. Most methods
 * read through Ref_obj hard links, hold each visited object in a local Ref_obj and release it in a
 * finally block. Loops decrement the shared global_activity_counter and call check_long_operation
 * once it drops below zero. The recursive helpers share Recursion_counter and throw
 * TooDeepRecursionException past Max_recursion_deep; each frame passes it to Any_exception, inner
 * frames rethrow, and the outermost returns false.
 */
using System;
using AL4;
using static AL4.AL4_system;

namespace AL4_project
{
    public partial class C_Generator : AL4_object
    {
        public static void M_wait_exists(string X_Path, long X_Millisecond)
        {
            {long I = 0;long Binder = Safe_div_int((int)(X_Millisecond + 9), 10) + 1; I = 1; for (; I < Binder; I++){
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( C_File_path.M_Exists(X_Path))
            {
                return;
            };;
            C_System_functions.M_Sleep(100);}}
        }

        /// <summary>
        /// Rewrites every backslash in each item of X_Text as a forward slash, in place; items
        /// without a backslash are skipped and never written back.
        /// </summary>
        public static void M_replace_slashes(ArrayStr X_Text)
        {
            string S = "";
            long I = 0;
            {int Binder = X_Text.Count; for (int Indexer1 = 0; Indexer1 < Binder; Indexer1++){
            S = X_Text.get_str(Indexer1);
                if (global_activity_counter-- < 0) check_long_operation();
              if ( "\\".Length > 0 && S.IndexOf("\\") >= 0)
            {
                {long Binder_2 = 0;long Binder_3 = S.Length - 1 + 1; I = Binder_2; for (; I < Binder_3; I++){
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( "\\".Equals(Single_symbol(S, (int)I)))
                    {
                        S = Substring(S, 0, (int)(I - 1)) + "/" + Substring(S, (int)(I + 1), S.Length - 1);
                    }
                    }}
                // The item is written back once, after all of its backslashes are replaced.
                X_Text.set_str(Indexer1, S);
            };}
            }
        }

        /// <summary>
        /// Splits, in place, every item of X_o that holds a CR LF pair into its separate lines, so
        /// ["a\r\nb", "c"] becomes ["a", "b", "c"].
        /// </summary>
        public static void M_split_o_by_NL(ArrayStr X_o)
        {
            long I = 0;
            string S = "";
            var P = new DynAStr();
            string K = "";
            try
            {
            {long Binder_1 = X_o.Count - 1;long Binder = 0 - 1; I = Binder_1; for (; I > Binder; I--){
                    if (global_activity_counter-- < 0) check_long_operation();
              S = X_o.get_str((int)I);
            if ( (((char)13).ToString() + ((char)10).ToString()).Length > 0 && S.IndexOf(((char)13).ToString() + ((char)10).ToString()) >= 0)
            {
                // P is reused across items, so it is emptied before every split; the finally block
                // clears it once more on exit.
                P.Delete_range(0, 2147483647);
                C_String_functions.M_Split(P, S, ((char)13).ToString() + ((char)10).ToString());
                // The original item is removed first and its pieces are then inserted at I, I+1
                // and so on, keeping their order at the old position.
                X_o.Delete((int)I);
                {int Binder_2 = P.Count; for (int Indexer2 = 0; Indexer2 < Binder_2; Indexer2++){
                    K = P.get_str(Indexer2);
                    if (global_activity_counter-- < 0) check_long_operation();
              X_o.Insert((int)(I + Indexer2), K);
                    }}
            };}}
            }
            catch(OutOfMemoryException E)
            {
                // The OutOfMemoryException goes to Any_exception and is rethrown only when
                // Recursion_counter is above 1; otherwise the list stays as far as the split got.
                Any_exception(E);
                if (Recursion_counter > 1) throw;
            }
            finally
            {
                P.Clear();
            }
        }

        /// <summary>
        /// Appends one line to X_List for each item of the enum type X_E: the M_sp(8) indent, the
        /// item's M_Whole_name in apostrophes with inner apostrophes doubled, and a trailing comma.
        /// An item whose whole name is it's therefore gives 'it''s', after the indent.
        /// </summary>
        public static void M_add_items_of_enum(ArrayStr X_List, Ref_obj X_E)
        {
            Ref_obj A = C_Var.NoneObj_C_Var.hard_link;
            try
            {
            {int Binder_1 = ((C_Type)X_E.Obj).F_Items.Count; for (int I = 0; I < Binder_1; I++){
                // A holds a hard reference to the current item; Ref_dec_hard in the finally block
                // releases it.
                Object_assign_hard(ref A, ((C_Type)X_E.Obj).F_Items.get_obj(I).Obj);
                    if (global_activity_counter-- < 0) check_long_operation();
              X_List.Add(M_sp(8) + "'" + M_double_apost( ((C_Var)A.Obj).Do.M_Whole_name()) + "',");;}}
            }
            catch(OutOfMemoryException E)
            {
                Any_exception(E);
                if (Recursion_counter > 1) throw;
            }
            finally
            {
            A.Ref_dec_hard();
            }
        }

        public static string M_double_apost(string X_S)
        {
            string s = "";
            long I = 0;
            s = X_S;
            {long Binder_1 = X_S.Length - 1;long Binder = 0 - 1; I = Binder_1; for (; I > Binder; I--){
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( "'".Equals(Single_symbol(X_S, (int)I)))
                {
                    // Both Substring calls include position I, so the apostrophe there is written
                    // twice.
                    s = Substring(s, 0, (int)I) + Substring(s, (int)I, s.Length - 1);
                }
                }}
            return s;
        }

        /// <summary>
        /// Maps the operator method names _Plus, _Minus, _Multiply and _Divide to their symbols;
        /// any other name leaves J at -1 and returns an empty string.
        /// </summary>
        public static string M_operator_op(string X_Name)
        {
            string Result = "";
            int J = -1;
            switch (X_Name)
            {
                case "_Plus":
                J = 0; 
                break;
                case "_Minus":
                J = 1; 
                break;
                case "_Multiply":
                J = 2; 
                break;
                case "_Divide":
                J = 3; 
                break;
            }

            switch (J)
            {
                case 0:
                {
                    Result = "+";
                    break;
                }

                case 1:
                {
                    Result = "-";
                    break;
                }

                case 2:
                {
                    Result = "*";
                    break;
                }

                case 3:
                {
                    Result = "/";
                    break;
                }

            }

            return Result;
        }

        /// <summary>
        /// True when one of X_Base_cl's own methods is the very object referenced by X_Method's
        /// F_Ancestor_. The comparison is by object identity, not by name, and methods of
        /// X_Base_cl's bases are not searched.
        /// </summary>
        public static bool M_find_base_implementing(Ref_obj X_Method, Ref_obj X_Base_cl)
        {
            bool Result = false;
            Ref_obj B = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj F = C_Fun.NoneObj_C_Fun.hard_link;
            try
            {
                // B and F hold hard references for the scan; the finally block releases both,
                // including on the early return.
                Object_assign_hard(ref B, X_Base_cl.Obj);
            {int Binder_1 = ((C_Type)B.Obj).F_Method.Count; for (int Indexer2 = 0; Indexer2 < Binder_1; Indexer2++){
                Object_assign_hard(ref F, ((C_Type)B.Obj).F_Method.get_obj(Indexer2).Obj);
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( ((C_Fun)X_Method.Obj).F_Ancestor_.Obj == F.Obj)
                {
                    Result = true;
                    return Result;
                }
                }}
                return Result;
            }
            finally
            {
            B.Ref_dec_hard();
            F.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Decides whether the struct type X_St is simple. It answers false as soon as one field is
        /// a non-fixed array, has a type of kind 3 or 5, or has a kind-6 type that fails the same
        /// test. A type with no fields counts as simple.
        /// </summary>
        public static bool M_is_simple_struc(Ref_obj X_St)
        {
            // The depth check runs before the counter is raised and outside the try. A throw here
            // leaves Recursion_counter balanced and is handled by the calling frame's catch.
            if (Recursion_counter > Max_recursion_deep) throw new TooDeepRecursionException();;
            Recursion_counter++;
            Ref_obj V = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                bool Result = false;
                {int Binder = ((C_Type)X_St.Obj).F_Field.Count; for (int I = 0; I < Binder; I++){
                    Object_assign_hard(ref V, ((C_Type)X_St.Obj).F_Field.get_obj(I).Obj);
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( ((C_Var)V.Obj).F_Is_array && !((C_Var)V.Obj).F_Is_fixed)
                {
                    return Result;
                }
                ;
                if ( ArrayContains(new byte[] {3, 5}, ((C_Type)((C_Var)V.Obj).F_Type_.Obj).F_Kind))
                {
                    return Result;
                }
                ;
                // Kind-6 field types are tested recursively, and the first one that is not simple
                // makes the whole type not simple.
                if ( ((C_Type)((C_Var)V.Obj).F_Type_.Obj).F_Kind == 6 && !M_is_simple_struc(((C_Var)V.Obj).F_Type_))
                {
                    return Result;
                }
                ;}}
                Result = true;
                return Result;
            }
            catch (TooDeepRecursionException E)
            {
                Any_exception(E);
                // Each frame passes the exception to Any_exception; frames with Recursion_counter
                // above 1 rethrow it, and the outermost frame returns false.
                if (Recursion_counter > 1) throw;
                return false;
            }
            finally
            {
                Recursion_counter--;
                V.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Renames those fields and methods of X_C whose final names clash, ignoring case, with
        /// another member of the same type. Members are tested in order against the names as they
        /// stand at that moment. Once the first of a clashing pair is renamed, the second no longer
        /// clashes and keeps its name.
        /// </summary>
        public static void M_check_fix_final_names(Ref_obj X_C)
        {
            Ref_obj V = C_Var.NoneObj_C_Var.hard_link;
            string K = "";
            string S = "";
            bool B = false;
            Ref_obj F = C_Fun.NoneObj_C_Fun.hard_link;
            try
            {
            {int Binder = ((C_Type)X_C.Obj).F_Field.Count; for (int I = 0; I < Binder; I++){
                Object_assign_hard(ref V, ((C_Type)X_C.Obj).F_Field.get_obj(I).Obj);
                    if (global_activity_counter-- < 0) check_long_operation();
              // K and S both take the old name: K is searched for, and S restores the name after
              // the self-match is avoided.
              K = ((C_Var)V.Obj).F_Final_name;
                S = ((C_Var)V.Obj).F_Final_name;
                ((C_Var)V.Obj).Do.M_Set_final_name("");
                // With the field's own name blanked, M_final_name_present can only find some other
                // member, not this field.
                B = M_final_name_present(X_C, K);
                ((C_Var)V.Obj).Do.M_Set_final_name(S);
                if ( B && ((C_Var)V.Obj).F_Line >= 0)
                {
                    ((C_Var)V.Obj).Do.M_Set_final_name( ((C_Var)V.Obj).F_Final_name + "_Line" + Str(((C_Var)V.Obj).F_Line) + "_" + K);
                }
                ;}}
            {int Binder_1 = ((C_Type)X_C.Obj).F_Method.Count; for (int Indexer2 = 0; Indexer2 < Binder_1; Indexer2++){
                Object_assign_hard(ref F, ((C_Type)X_C.Obj).F_Method.get_obj(Indexer2).Obj);
                    if (global_activity_counter-- < 0) check_long_operation();
              // None entries and methods whose final name is "-" are skipped.
              if ( !Is_none(F))
                {
                    K = ((C_Fun)F.Obj).F_Final_name;
                    if ( !"-".Equals(K))
                    {
                        string Temp = ((C_Fun)F.Obj).F_Final_name;
                        // The try/finally restores the method's name even if the search throws.
                        try
                        {
                            ((C_Fun)F.Obj.write).F_Final_name = "";
                            B = M_final_name_present(X_C, K);
                        }
                        finally
                        {
                            ((C_Fun)F.Obj.write).F_Final_name = Temp;
                        }
                        if ( B && ((C_Fun)F.Obj).F_Line_start >= 0)
                        {
                            ((C_Fun)F.Obj.write).F_Final_name = "_Line" + Str(((C_Fun)F.Obj).F_Line_start) + "_" + K;
                        }
                        ;
                    }
                    ;
                }
                ;}}
            }
            finally
            {
            V.Ref_dec_hard();
            F.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Tests, ignoring case, whether X_N equals the final name of any field of X_C, then of any
        /// non-none method, and returns on the first match. Callers blank a member's own name
        /// beforehand so that it cannot match itself.
        /// </summary>
        public static bool M_final_name_present(Ref_obj X_C, string X_N)
        {
            bool Result = false;
            string N = "";
            Ref_obj V = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj F = C_Fun.NoneObj_C_Fun.hard_link;
            try
            {
                // X_N is lowered once, while each member name is lowered at its comparison.
                N = C_String_functions.M_Lower(X_N);
            {int Binder = ((C_Type)X_C.Obj).F_Field.Count; for (int I = 0; I < Binder; I++){
                Object_assign_hard(ref V, ((C_Type)X_C.Obj).F_Field.get_obj(I).Obj);
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( N.Equals(C_String_functions.M_Lower(((C_Var)V.Obj).F_Final_name)))
                {
                    Result = true;
                    return Result;
                }
                ;}}
            {int Binder_2 = ((C_Type)X_C.Obj).F_Method.Count; for (int Indexer2 = 0; Indexer2 < Binder_2; Indexer2++){
                Object_assign_hard(ref F, ((C_Type)X_C.Obj).F_Method.get_obj(Indexer2).Obj);
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( !Is_none(F) && N.Equals(C_String_functions.M_Lower(((C_Fun)F.Obj).F_Final_name)))
                {
                    Result = true;
                    return Result;
                }
                ;}}
                return Result;
            }
            finally
            {
            V.Ref_dec_hard();
            F.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Rounds X_C up to the next multiple of 1000 by adding 999 and removing the remainder. For
        /// example, 1001 gives 2000 - 0 = 2000, 1000 gives 1999 - 999 = 1000, and 0 gives 999 - 999
        /// = 0. The sum is cast to int for Safe_rest.
        /// </summary>
        public static long M_next_1000(long X_C)
        {
            long Result = 0;
            Result = X_C + 999;
            Result -= Safe_rest((int)Result, 1000);
            return Result;
        }

        public static string M_sp(long X_Count)
        {
            string Result = "";
            // The count is narrowed to int before it is passed to C_Text_parser.M_Sp.
            Result = C_Text_parser.M_Sp((int)X_Count);
            return Result;
        }

        /// <summary>
        /// Returns "AL4" for the type named AL4_object and "unit" plus the final name for any other
        /// type, so C_Var gives unitC_Var.
        /// </summary>
        public static string M_unit_of_type(Ref_obj X_T)
        {
            string Result = "";
            if ( "AL4_object".Equals(((C_Type)X_T.Obj).F_Final_name))
            {
                Result = "AL4";
                return Result;
            };
            Result = "unit" + ((C_Type)X_T.Obj).F_Final_name;
            return Result;
        }

        /// <summary>
        /// Builds a collection class name for X_V: empty when X_V is not an array, otherwise FixA
        /// or DynA by F_Is_fixed, then the element kind, with Weak or Hard added for object kinds.
        /// A non-fixed array of a kind-5 type whose M_Is_weak is false gives DynAObjHard. Kinds 0
        /// and 4 both give Byte, and an unlisted kind leaves only the prefix.
        /// </summary>
        public static string M_dynarray_type_name(Ref_obj X_V)
        {
            string Result = "";
            if ( ! ((C_Var)X_V.Obj).F_Is_array)
            {
                return Result;
            };
            if ( ((C_Var)X_V.Obj).F_Is_fixed)
            {
                Result = "FixA";
            }
            else
            {
                Result = "DynA";
            }

            switch (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind)
            {
                case 0:
                {
                    Result = Result + "Byte";
                    break;
                }

                case 4:
                {
                    Result = Result + "Byte";
                    break;
                }

                case 1:
                {
                    Result = Result + "Int";
                    break;
                }

                case 2:
                {
                    Result = Result + "Real";
                    break;
                }

                case 3:
                {
                    Result = Result + "Str";
                    break;
                }

                case 5:
                {
                    Result = Result + "Obj";
                    if ( ((C_Var)X_V.Obj).Do.M_Is_weak())
                    {
                        Result = Result + "Weak";
                    }
                    else
                    {
                        Result = Result + "Hard";
                    }

                    break;
                }

                case 6:
                {
                    Result = Result + "Obj";
                    if ( ((C_Var)X_V.Obj).Do.M_Is_weak())
                    {
                        Result = Result + "Weak";
                    }
                    else
                    {
                        Result = Result + "Hard";
                    }

                    break;
                }

            }

            return Result;
        }

        /// <summary>
        /// True only when a local variable of X_F has the exact, case-sensitive final name
        /// List_temps.
        /// </summary>
        public static bool M_list_temps_present(Ref_obj X_F)
        {
            bool Result = false;
            Ref_obj V = C_Var.NoneObj_C_Var.hard_link;
            try
            {
            {int Binder = ((C_Fun)X_F.Obj).F_Local_var.Count; for (int I = 0; I < Binder; I++){
                Object_assign_hard(ref V, ((C_Fun)X_F.Obj).F_Local_var.get_obj(I).Obj);
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( "List_temps".Equals(((C_Var)V.Obj).F_Final_name))
                {
                    Result = true;
                    return Result;
                }
                ;}}
                return Result;
            }
            finally
            {
            V.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Depth-first search of X_Block and every nested F_Block_ for a statement whose F_Work is
        /// 13, stopping at the first one found. It uses the same depth guard and exception handling
        /// as M_is_simple_struc.
        /// </summary>
        public static bool M_function_has_push(ArrayObjHard X_Block)
        {
            if (Recursion_counter > Max_recursion_deep) throw new TooDeepRecursionException(); ;
            Recursion_counter++;
            Ref_obj S = C_Statement.NoneObj_C_Statement.hard_link;
            try
            {
                bool Result = false;
                {int Binder = X_Block.Count; for (int I = 0; I < Binder; I++){
                    Object_assign_hard(ref S, X_Block.get_obj(I).Obj);
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( ((C_Statement)S.Obj).F_Work == 13)
                {
                    Result = true;
                    return Result;
                }
                ;
                // A work-13 statement ends the search before its own block is looked at. For other
                // statements, a true answer from the nested block is returned at once; otherwise
                // the scan moves to the next statement.
                Result = M_function_has_push(((C_Statement)S.Obj).F_Block_);
                if ( Result)
                {
                    return Result;
                }
                ;}}
                return Result;
            }
            catch (TooDeepRecursionException E)
            {
                Any_exception(E);
                if (Recursion_counter > 1) throw;
                return false;
            }
            finally
            {
                Recursion_counter--;
                S.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Walks blocks the same way as M_function_has_push, but a work-13 statement counts only
        /// when, viewed as a C_Assign, it has F_Intersect set. Work-13 statements without that flag
        /// still have their nested blocks searched.
        /// </summary>
        public static bool M_function_has_intersect(ArrayObjHard X_Block)
        {
            if (Recursion_counter > Max_recursion_deep) throw new TooDeepRecursionException(); ;
            Recursion_counter++;
            Ref_obj S = C_Statement.NoneObj_C_Statement.hard_link;
            try
            {
                bool Result = false;
                {int Binder = X_Block.Count; for (int I = 0; I < Binder; I++){
                    Object_assign_hard(ref S, X_Block.get_obj(I).Obj);
                    if (global_activity_counter-- < 0) check_long_operation();
              // Because && short-circuits, As_obj is called only on statements already known to
              // have work 13.
              if ( ((C_Statement)S.Obj).F_Work == 13 && ((C_Assign)As_obj(S, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Intersect)
                {
                    Result = true;
                    return Result;
                }
                ;
                Result = M_function_has_intersect(((C_Statement)S.Obj).F_Block_);
                if ( Result)
                {
                    return Result;
                }
                ;}}
                return Result;
            }
            catch (TooDeepRecursionException E)
            {
                Any_exception(E);
                if (Recursion_counter > 1) throw;
                return false;
            }
            finally
            {
                Recursion_counter--;
                S.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Settles the final names of X_F's local variables in list order. A variable without a
        /// final name gets X_ plus its first name. When modifier 2 of X_F is false, a non-parameter
        /// name starting with X_ gets one more X, so an unnamed Count ends up as XX_Count.
        /// </summary>
        public static void M_fix_method_final_names(Ref_obj X_F)
        {
            Ref_obj V = C_Var.NoneObj_C_Var.hard_link;
            long I = 0;
            bool P = false;
            try
            {
            {int Binder = ((C_Fun)X_F.Obj).F_Local_var.Count; for (int Indexer2 = 0; Indexer2 < Binder; Indexer2++){
                Object_assign_hard(ref V, ((C_Fun)X_F.Obj).F_Local_var.get_obj(Indexer2).Obj);
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( "".Equals(((C_Var)V.Obj).F_Final_name))
                {
                    ((C_Var)V.Obj).Do.M_Set_final_name("X_" + ((C_Var)V.Obj).F_Names.get_str(0));
                }
                ;
                if ( ! ((C_Fun)X_F.Obj).F_Modifiers.get_bool(2) && ! ((C_Var)V.Obj).F_Is_param && C_String_functions.M_Starting( ((C_Var)V.Obj).F_Final_name, "X_"))
                {
                    ((C_Var)V.Obj).Do.M_Set_final_name("X" + ((C_Var)V.Obj).F_Final_name);
                }
                ;
                if ( ! ((C_Var)V.Obj).F_Is_param)
                {
                    P = false;
                {long Binder_2 = 0;long Binder_3 = Indexer2 - 1 + 1; I = Binder_2; for (; I < Binder_3; I++){
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( C_String_functions.M_Lower(((C_Var)((C_Fun)X_F.Obj).F_Local_var.get_obj((int)I).Obj).F_Final_name).Equals(C_String_functions.M_Lower( ((C_Var)V.Obj).F_Final_name)))
                    {
                        P = true;
                        break;
                    }
                    ;
                    }}
                    if ( P && ((C_Var)V.Obj).F_Line >= 0 && ! "THIS".Equals(((C_Var)V.Obj).F_Final_name))
                    {
                        ((C_Var)V.Obj).Do.M_Set_final_name( ((C_Var)V.Obj).F_Final_name + "_line" + Str(((C_Var)V.Obj).F_Line));
                    }

                }
                ;}}
            }
            finally
            {
            V.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Turns tabs into spaces, then returns the text before the first space, or the whole
        /// string when there is no space; "int\tx" gives int.
        /// </summary>
        public static string M_first_ident(string X_S)
        {
            string Result = "";
            string N = "";
            long I = 0;
            N = C_String_functions.M_Replace(X_S, ((char)9).ToString(), " ");
            I = N.IndexOf(" ");
            if ( I < 0)
            {
                Result = N;
                return Result;
            };
            Result = Substring(N, 0, (int)(I - 1));
            return Result;
        }

        /// <summary>
        /// Strips a trailing .hard_link.Obj through M_Remove_ending; M_gen_call_construct relies on
        /// this to shorten a hard-link argument.
        /// </summary>
        public static string M_reduce_hardlink_obj(string X_S)
        {
            string Result = "";
            Result = C_String_functions.M_Remove_ending(X_S, ".hard_link.Obj");
            return Result;
        }

        /// <summary>
        /// Walks from the type X_C through F_Base_ to the first type that has a constructor and
        /// returns a statement that casts X_Th to that type and calls the constructor. The result
        /// is empty when the chain reaches a none type before finding one. The 2147483647-step
        /// bound only caps the walk; reaching a none type ends it.
        /// </summary>
        public static string M_gen_call_construct(Ref_obj X_C, string X_Th)
        {
            string Result = "";
            Ref_obj h = C_Type.NoneObj_C_Type.hard_link;
            long I = 0;
            try
            {
                Object_assign_hard(ref h, X_C.Obj);
            {long Binder = 0;long Binder_2 = 2147483646 + 1; I = Binder; for (; I < Binder_2; I++){
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( Is_none(h))
                {
                    break;
                }
                ;
                if ( ! Is_none(((C_Type)h.Obj).F_Construct))
                {
                    // For X_Th "x.hard_link", the text "(T(x.hard_link" gets ".Obj" and then loses
                    // the .hard_link.Obj ending, leaving "(T(x". For "y" it becomes "(T(y.Obj",
                    // and THIS is used unchanged. With a constructor named Init, the "x" case
                    // yields "(T(x)).Init();".
                    Result = "(" + ((C_Type)h.Obj).F_Final_name + "(" + X_Th;
                    if ( ! "THIS".Equals(X_Th))
                    {
                        Result = M_reduce_hardlink_obj(Result + ".Obj");
                    }

                    Result = Result + "))." + ((C_Fun)((C_Type)h.Obj).F_Construct.Obj).F_Final_name + "();";
                    return Result;
                }
                ;
                Object_assign_hard(ref h, ((C_Type)h.Obj).F_Base_.Obj);}}
                return Result;
            }
            finally
            {
            h.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Renders the first character of X_S as a character literal. It is quoted in apostrophes
        /// when its code is not below a space's and it is not a double quote, backslash or
        /// apostrophe; otherwise it becomes Char(code). An empty X_S gives Char(0), and only the
        /// first character is read, so "ab" gives 'a'.
        /// </summary>
        public static string M_as_char(string X_S)
        {
            string Result = "";
            if ( "".Equals(X_S))
            {
                Result = "Char(0)";
                return Result;
            };
            if ((C_String_functions.M_Ord(Single_symbol(X_S, 0)) >= C_String_functions.M_Ord(" ")) && !ArrayContains(new string[] {((char)34).ToString(), "\\", "'"}, Single_symbol(X_S, 0)))
            {
                Result = "'" + Single_symbol(X_S, 0) + "'";
                return Result;
            };
            Result = "Char(" + Str(C_String_functions.M_Ord(Single_symbol(X_S, 0))) + ")";
            return Result;
        }

        /// <summary>
        /// Renders X_S as a string expression joined with " + ". Runs of characters not below a
        /// space go into apostrophe-quoted pieces with apostrophes doubled, and each lower
        /// character becomes Char(code). A piece is closed after 100 characters and a new one is
        /// opened for what follows. For example, "a\nb" gives 'a' + Char(10) + 'b' before the
        /// parentheses are added.
        /// </summary>
        public static string M_as_str(string X_S)
        {
            string Result = "";
            bool P = false;
            long C = 0;
            long I = 0;
            // P tells whether a quoted piece is open. C counts the characters written into it, and
            // an apostrophe counts once even though it is written twice.
            Result = "'";
            P = true;
            C = 0;
            {long Binder_1 = 0;long Binder = X_S.Length - 1 + 1; I = Binder_1; for (; I < Binder; I++){
                    if (global_activity_counter-- < 0) check_long_operation();
              if ( C_String_functions.M_Ord(Single_symbol(X_S, (int)I)) < C_String_functions.M_Ord(" "))
                {
                    if ( P)
                    {
                        P = false;
                        Result = Result + "'";
                        C = 0;
                    }
                    ;
                    Result = Result + " + Char(" + Str(C_String_functions.M_Ord(Single_symbol(X_S, (int)I))) + ")";
                }
                else
                {
                    if ( !P)
                    {
                        P = true;
                        Result = Result + " + '";
                        C = 0;
                    }
                    ;
                    Result = Result + Single_symbol(X_S, (int)I);
                    C++;
                    if ( "'".Equals(Single_symbol(X_S, (int)I)))
                    {
                        Result = Result + "'";
                    }
                    ;
                }

                if ( C >= 100)
                {
                    if ( P)
                    {
                        Result = Result + "'";
                        C = 0;
                        P = false;
                    }
                }
                ;}}
            if ( P)
            {
                Result = Result + "'";
            }
            ;
            // Any "+" in the result, including one inside the quoted text, adds the outer
            // parentheses. An empty X_S yields '' without them, and a leading control character
            // yields a '' piece before its Char term.
            if ( "+".Length > 0 && Result.IndexOf("+") >= 0)
            {
                Result = "(" + Result + ")";
            }
            ;
            return Result;
        }

        /// <summary>
        /// Builds X_F(X_A, X_B), or returns X_A alone when both arguments are the same text, so
        /// ("Max", "n", "n") gives n.
        /// </summary>
        public static string M_min_max(string X_F, string X_A, string X_B)
        {
            string Result = "";
            if ( X_B.Equals(X_A))
            {
                Result = X_A;
                return Result;
            };
            Result = X_F + "(" + X_A + ", " + X_B + ")";
            return Result;
        }

        /// <summary>
        /// Returns an empty string when the expression's variable has DATA as its first name;
        /// otherwise it returns the plural name from M_array_items_name.
        /// </summary>
        public static string M_items_name(Ref_obj X_Array)
        {
            string Result = "";
            if ( "DATA".Equals(((C_Var)((C_Expr)X_Array.Obj).F_Var_arg.Obj).F_Names.get_str(0)))
            {
                return Result;
            };
            Result = M_array_items_name(X_Array);
            return Result;
        }

        /// <summary>
        /// Looks up kind X_K in C_Type.Names_E_kind_type and maps the entries 'ENUM', 'INT' and
        /// 'STR', apostrophes included, to Byte, Int and Str; every other entry gives an empty
        /// string.
        /// </summary>
        public static string M_kind_to_name(byte X_K)
        {
            string s = "";
            int J = -1;
            switch (C_Type.Names_E_kind_type[X_K])
            {
                case "'ENUM'":
                J = 0; 
                break;
                case "'INT'":
                J = 1; 
                break;
                case "'STR'":
                J = 2; 
                break;
            }

            switch (J)
            {
                case 0:
                {
                    s = "Byte";
                    break;
                }

                case 1:
                {
                    s = "Int";
                    break;
                }

                case 2:
                {
                    s = "Str";
                    break;
                }

            }

            return s;
        }

        /// <summary>
        /// Gives the element-kind name without any FixA or DynA prefix: kinds 0 and 4 give Byte,
        /// kinds 5 and 6 give Obj, and unlisted kinds give an empty string.
        /// </summary>
        public static string M_array_type_name(Ref_obj X_T)
        {
            string Result = "";
            switch (((C_Type)X_T.Obj).F_Kind)
            {
                case 0:
                {
                    Result = Result + "Byte";
                    break;
                }

                case 4:
                {
                    Result = Result + "Byte";
                    break;
                }

                case 1:
                {
                    Result = Result + "Int";
                    break;
                }

                case 3:
                {
                    Result = Result + "Str";
                    break;
                }

                case 2:
                {
                    Result = Result + "Real";
                    break;
                }

                case 5:
                {
                    Result = Result + "Obj";
                    break;
                }

                case 6:
                {
                    Result = Result + "Obj";
                    break;
                }

            }

            return Result;
        }

        /// <summary>
        /// Gives a plural name chosen by the kind of M_Type_expr of X_E. Kinds 5 and 6 share
        /// Objects, and any unlisted kind falls back to Strings.
        /// </summary>
        public static string M_array_items_name(Ref_obj X_E)
        {
            string Result = "";
            switch (((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind)
            {
                case 0:
                {
                    Result = Result + "Bools";
                    break;
                }

                case 4:
                {
                    Result = Result + "Bytes";
                    break;
                }

                case 1:
                {
                    Result = Result + "Integers";
                    break;
                }

                case 3:
                {
                    Result = Result + "Strings";
                    break;
                }

                case 2:
                {
                    Result = Result + "Reals";
                    break;
                }

                case 5:
                {
                    Result = Result + "Objects";
                    break;
                }

                case 6:
                {
                    Result = Result + "Objects";
                    break;
                }

            }

            if ( "".Equals(Result))
            {
                Result = "Strings";
            }
            ;
            return Result;
        }

        /// <summary>
        /// Gives the text of the empty value for type X_T by its kind: false, 0 or '' for kinds 0
        /// to 4. Kinds 5 and 6 give NoneObj_ plus the type's final name, with .hard_link added
        /// unless that name starts with a lowercase s, so C_Var gives NoneObj_C_Var.hard_link.
        /// Unlisted kinds give an empty string.
        /// </summary>
        public static string M_gen_none_val(Ref_obj X_T)
        {
            string Result = "";
            switch (((C_Type)X_T.Obj).F_Kind)
            {
                case 0:
                {
                    Result = "false";
                    break;
                }

                case 1:
                {
                    Result = "0";
                    break;
                }

                case 2:
                {
                    Result = "0";
                    break;
                }

                case 3:
                {
                    Result = "''";
                    break;
                }

                case 4:
                {
                    Result = "0";
                    break;
                }

                case 5:
                {
                    if ( "s".Equals(Single_symbol(((C_Type)X_T.Obj).F_Final_name, 0)))
                    {
                        Result = "NoneObj_" + ((C_Type)X_T.Obj).F_Final_name;
                    }
                    else
                    {
                        Result = "NoneObj_" + ((C_Type)X_T.Obj).F_Final_name + ".hard_link";
                    }

                    break;
                }

                case 6:
                {
                    if ( "s".Equals(Single_symbol(((C_Type)X_T.Obj).F_Final_name, 0)))
                    {
                        Result = "NoneObj_" + ((C_Type)X_T.Obj).F_Final_name;
                    }
                    else
                    {
                        Result = "NoneObj_" + ((C_Type)X_T.Obj).F_Final_name + ".hard_link";
                    }

                    break;
                }

            }

            return Result;
        }

        /// <summary>
        /// Turns a constant into an apostrophe-quoted literal. When the text starts and ends with a
        /// double quote, those two characters are dropped, so "abc" in double quotes gives 'abc';
        /// anything else is wrapped as it stands. Apostrophes inside are not doubled.
        /// </summary>
        public static string M_to_str_value(string X_str_c)
        {
            string Result = "";
            if (((char)34).ToString().Equals(Single_symbol(X_str_c, 0)) && Single_symbol(X_str_c, X_str_c.Length - 1).Equals(((char)34).ToString()))
            {
                Result = "'" + Substring(X_str_c, 1, X_str_c.Length - 1 - 1) + "'";
            }
            else
            {
                Result = "'" + X_str_c + "'";
            }

            return Result;
        }

        /// <summary>
        /// Returns 1 for true and 0 for false.
        /// </summary>
        public static long M_bool_as_int(bool X_V)
        {
            long Result = 0;
            if ( X_V)
            {
                Result = 1;
            };
            return Result;
        }

    }
}
