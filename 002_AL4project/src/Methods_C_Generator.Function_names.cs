/*
 * Generates Pascal source text for a compiler back end, appending it line by line to a
 * caller-supplied string array. One routine builds a constant table of qualified function and
 * operator names, indexed by each function's global number, using a helper that qualifies a class
 * only when its short name is ambiguous. Another routine emits compiler directives that depend on
 * the target compiler and on generator options. The last emits a procedure that compares per-class
 * constructor and destructor counters and writes the classes whose counts differ to a text file.
 * Each method walks the compiler's class list through reference-counted handles and releases them
 * in finally blocks.
 */
namespace AL4_project
{
    using System;
    using AL4;

    public partial class Methods_C_Generator : Methods_AL4_object
    {
        /* 
      FUNCTION Methods_C_Generator.M_output_all_function_names(
    ARRAY_STR X_o)
 */
        public virtual void M_output_all_function_names(ArrayStr X_o)
        {
            // Slots of this list are addressed by each function's global number, so its index is
            // the position in the emitted array.
            DynAStr v_symbs = new DynAStr();
            // Both handles start at the type's "none" object and are re-pointed with
            // Object_assign_hard inside the loops, so the finally block can release them whether
            // or not any loop ran.
            Ref_obj v_Class = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj v_F_Fun = C_Fun.NoneObj_C_Fun.hard_link;

            long v_i = 0, v_j = 0;
            String v_s = "";
            try
            {
                // Empties the list from index 0 up to the largest int value, so the table is built
                // from nothing on every call.
                v_symbs.Delete_range(0, 2147483647);
                {
                    int stop__1 = ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.Count;
                    int start__1 = 0;
                    for (int cnt__1 = start__1; cnt__1 < stop__1; cnt__1++)
                    {
                        // Every loop in this file decrements the shared activity counter on each
                        // pass and calls check_long_operation once it drops below zero.
                        AL4_object.Object_assign_hard(ref v_Class, (((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.get_obj(cnt__1)).Obj);
                        if (--AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        int stop__2 = ((C_Type)(v_Class.Obj)).F_Method.Count;
                        int start__2 = 0;
                        for (int cnt__2 = start__2; cnt__2 < stop__2; cnt__2++)
                        {
                            AL4_object.Object_assign_hard(ref v_F_Fun, (((C_Type)(v_Class.Obj)).F_Method.get_obj(cnt__2)).Obj);
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            // Method slots holding the none object are skipped, as are functions
                            // whose final name is "-"; neither gets an entry, so their slots keep
                            // "?" unless another function shares the number.
                            if (!AL4_system.Is_none(v_F_Fun))
                            {
                                if (!"-".Equals(((C_Fun)(v_F_Fun.Obj)).F_Final_name))
                                {
                                    {
                                        // Pads the list with "?" up to and including index
                                        // F_Global_n. For example, with Count 3 and F_Global_n 5
                                        // the loop adds indices 3, 4 and 5, leaving Count 6. When
                                        // the list is already long enough it adds nothing.
                                        long stop__3 = 1 + ((C_Fun)(v_F_Fun.Obj)).F_Global_n;
                                        long start__3 = v_symbs.Count;
                                        for (v_i = start__3; v_i < stop__3; v_i++)
                                        {
                                            if (--AL4_system.global_activity_counter < 0)
                                            {
                                                AL4_system.check_long_operation();
                                            }
                                            v_symbs.Add("?");
                                        }
                                    }
                                    v_j = ((C_Fun)(v_F_Fun.Obj)).F_Global_n;
                                    // The entry is rewritten from scratch, so a later function
                                    // with the same global number replaces an earlier one. The
                                    // class part comes from M_unique_class_name, which gives the
                                    // short name unless another class shares it.
                                    v_symbs.set_str((int)(v_j), THIS.Do.M_unique_class_name(v_Class) + ".");
                                    if (((C_Fun)(v_F_Fun.Obj)).F_Is_operator)
                                    {
                                        // An operator with exactly one parameter is named "-" plus
                                        // its parameter's type name. Any other operator is named
                                        // as left type, operator text from M_operator_op and right
                                        // type, reading parameters 0 and 1.
                                        if (((C_Fun)(v_F_Fun.Obj)).F_Param.Count == 1)
                                        {
                                            v_symbs.set_str((int)(v_j), v_symbs.get_str((int)(v_j)) + "-" + ((C_Type)(((C_Var)(((C_Fun)(v_F_Fun.Obj)).F_Param.get_obj(0).Obj)).F_Type_.Obj)).F_Names.get_str(0));
                                        }
                                        else
                                        {
                                            v_symbs.set_str((int)(v_j), v_symbs.get_str((int)(v_j)) + ((C_Type)(((C_Var)(((C_Fun)(v_F_Fun.Obj)).F_Param.get_obj(0).Obj)).F_Type_.Obj)).F_Names.get_str(0) + C_Generator.M_operator_op(((C_Fun)(v_F_Fun.Obj)).F_Names.get_str(0)) + ((C_Type)(((C_Var)(((C_Fun)(v_F_Fun.Obj)).F_Param.get_obj(1).Obj)).F_Type_.Obj)).F_Names.get_str(0));
                                        }
                                    }
                                    else
                                    {
                                        // Ordinary functions get the first of their names after
                                        // the class prefix.
                                        v_symbs.set_str((int)(v_j), v_symbs.get_str((int)(v_j)) + ((C_Fun)(v_F_Fun.Obj)).F_Names.get_str(0));
                                    }
                                }
                            }
                        }
                    }
                }
                // The upper bound is Count - 1, so the declared range matches the number of quoted
                // entries written below.
                X_o.Add("const Function_names: array[0.." + AL4_system.Str(v_symbs.Count - 1) + "] of PChar = (");
                {
                    int stop__5 = v_symbs.Count;
                    int start__5 = 0;
                    for (int cnt__5 = start__5; cnt__5 < stop__5; cnt__5++)
                    {
                        v_s = v_symbs.get_str((int)(cnt__5));
                        if (--AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        // Each entry is quoted and followed by a comma, including the last one.
                        X_o.Add("'" + v_s + "',");
                    }
                }
                // When the last line ends with a comma, that line is cut back before the closing
                // parenthesis line is added.
                if (",".Equals(AL4_system.Single_symbol(X_o.get_str(X_o.Count - 1), (X_o.get_str(X_o.Count - 1)).Length - 1))) X_o.set_str(X_o.Count - 1, AL4_system.Substring(X_o.get_str(X_o.Count - 1), 0, X_o.get_str(X_o.Count - 1).Length - 1 - 1));
                X_o.Add(");");
            }
            catch (OutOfMemoryException exc)
            {
                // On out-of-memory the error is reported. It is rethrown only when
                // Recursion_counter exceeds 1; otherwise the method returns with X_o holding
                // whatever was already added.
                AL4_system.Any_exception(exc);
                if (AL4_system.Recursion_counter > 1) { throw; }
                return;
            }
            finally
            {
                // Runs on every exit path: clears the working list and drops the hard references
                // on the last class and function visited.
                v_symbs.Clear();
                v_Class.Ref_dec_hard();
                v_F_Fun.Ref_dec_hard();
            }
        }


        /* 
      FUNCTION Methods_C_Generator.M_unique_class_name(
    Ref<C_Type> X_Class)
 */
        public virtual String M_unique_class_name(Ref_obj X_Class)
        {
            // Returns the class's first name, or its whole name from M_Whole_name when any other
            // class in the compiler shares that first name.
            String v_unique_class_name = "";
            Ref_obj v_t = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                int stop__1 = ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.Count;
                int start__1 = 0;
                for (int cnt__1 = start__1; cnt__1 < stop__1; cnt__1++)
                {
                    AL4_object.Object_assign_hard(ref v_t, (((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.get_obj(cnt__1)).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    // Identity is compared on the referenced object, so the class itself never
                    // counts as a name clash. For example, two distinct classes both named "List"
                    // make each return its whole name.
                    if (v_t.Obj != X_Class.Obj)
                    {
                        if (((C_Type)(X_Class.Obj)).F_Names.get_str(0).Equals(((C_Type)(v_t.Obj)).F_Names.get_str(0)))
                        {
                            // The return inside try still runs the finally block, which releases
                            // the handle on the class last compared.
                            v_unique_class_name = ((C_Type)(X_Class.Obj)).Do.M_Whole_name();
                            return v_unique_class_name;
                        }
                    }
                }
                // Reached only when no other class has the same first name.
                v_unique_class_name = ((C_Type)(X_Class.Obj)).F_Names.get_str(0);
                return v_unique_class_name;
            }
            finally
            {
                // Releases the hard reference taken on the last class compared.
                v_t.Ref_dec_hard();
            }
        }


        /* 
      FUNCTION Methods_C_Generator.M_add_off_warnings(
    ARRAY_STR X_o)
 */
        public virtual void M_add_off_warnings(ArrayStr X_o)
        {
            try
            {
                // Appends one multi-line block of directives. It defines version symbols under
                // each compiler-version conditional, turns off several warnings in one branch, and
                // defines MODERN_CODE for FPC or when _D5orHigher is set. USE_FirstByte is defined
                // when MODERN_CODE is not.
                X_o.Add("\r\n" +
                   "{$IFDEF VER90}\r\n" +
                   "              {$DEFINE _D2}\r\n" +
                   "              {$DEFINE _D2orD3}\r\n" +
                   "              {$DEFINE _D2orD3orD4}\r\n" +
                   "{$ENDIF}\r\n" +
                   "\r\n" +
                   "{$IFDEF VER100}\r\n" +
                   "              {$DEFINE _D3}\r\n" +
                   "              {$DEFINE _D3orHigher}\r\n" +
                   "              {$DEFINE _D2orD3}\r\n" +
                   "              {$DEFINE _D2orD3orD4}\r\n" +
                   "              {$DEFINE _D3orD4}\r\n" +
                   "{$ENDIF}\r\n" +
                   "\r\n" +
                   "{$IFDEF VER120}\r\n" +
                   "              {$DEFINE _D3orHigher}\r\n" +
                   "              {$DEFINE _D3orD4}\r\n" +
                   "              {$DEFINE _D4}\r\n" +
                   "              {$DEFINE _D4orHigher}\r\n" +
                   "              {$DEFINE _D2orD3orD4}\r\n" +
                   "                  {$IFnDEF KOL_MCK}\r\n" +
                   "                           {$DEFINE INPACKAGE}\r\n" +
                   "                  {$ENDIF}\r\n" +
                   "{$ENDIF}\r\n" +
                   "\r\n" +
                   "{$IFDEF VER130}\r\n" +
                   "              {$DEFINE _D3orHigher}\r\n" +
                   "              {$DEFINE _D4orHigher}\r\n" +
                   "              {$DEFINE _D5}\r\n" +
                   "              {$DEFINE _D5orHigher}\r\n" +
                   "{$ENDIF}\r\n" +
                   "\r\n" +
                   "{$IFDEF VER140}\r\n" +
                   "              {$DEFINE _D3orHigher}\r\n" +
                   "              {$DEFINE _D4orHigher}\r\n" +
                   "              {$DEFINE _D5orHigher}\r\n" +
                   "              {$DEFINE _D6}\r\n" +
                   "              {$DEFINE _D6orHigher}\r\n" +
                   "{$ENDIF}\r\n" +
                   "\r\n" +
                   "{$IFDEF VER150}\r\n" +
                   "              {$DEFINE _D3orHigher}\r\n" +
                   "              {$DEFINE _D4orHigher}\r\n" +
                   "              {$DEFINE _D5orHigher}\r\n" +
                   "              {$DEFINE _D6orHigher}\r\n" +
                   "              {$DEFINE _D7}\r\n" +
                   "              {$DEFINE _D7orHigher}\r\n" +
                   "{$WARN UNIT_DEPRECATED OFF}\r\n" +
                   "{$WARN SYMBOL_PLATFORM OFF}\r\n" +
                   "{$WARN UNSAFE_TYPE OFF}\r\n" +
                   "{$WARN UNSAFE_CAST OFF}\r\n" +
                   "{$WARN UNSAFE_CODE OFF}\r\n" +
                   "{$ENDIF}\r\n" +
                   "{$IFDEF FPC}\r\n" +
                   "\t\t{$DEFINE MODERN_CODE}\r\n" +
                   "{$ELSE}\r\n" +
                   "    {$IFDEF _D5orHigher}\r\n" +
                   "\t\t    {$DEFINE MODERN_CODE}\r\n" +
                   "    {$ENDIF}\r\n" +
                   "{$ENDIF}\r\n" +
                   "\r\n" +
                   "////////////////////////////////////////////////////////////////////////\r\n" +
                   "{$IFnDEF MODERN_CODE}\r\n" +
                   "        {$DEFINE USE_FirstByte}\r\n" +
                   "{$ENDIF}");
                // The Delphi7 warning block is added only when the generator is not targeting FPC.
                if (!((C_Generator)(THIS.hard_link.Obj)).F_FPC) X_o.Add("{$IFDEF Delphi7}\r\n" +
                       "{$WARN UNSAFE_TYPE OFF}\r\n" +
                       "{$WARN UNSAFE_CAST OFF}\r\n" +
                       "{$WARN UNSAFE_CODE OFF}\r\n" +
                       "{$ENDIF}");
                // Each generator option adds its own define, independently of the others and in
                // this fixed order.
                if (((C_Generator)(THIS.hard_link.Obj)).F_NOERR_option) X_o.Add("{$DEFINE NOERR}");
                if (((C_Generator)(THIS.hard_link.Obj)).F_NOEXCEPTIONS_option) X_o.Add("{$DEFINE NOEXCEPTIONS}");
                if (((C_Generator)(THIS.hard_link.Obj)).F_NOTRY_option) X_o.Add("{$DEFINE NOTRY}");
                // Hints are switched off unless the compiler runs in verbose mode.
                if (!((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Verbose) X_o.Add("{$HINTS OFF}");
            }
            catch (OutOfMemoryException exc)
            {
                // Same out-of-memory handling as above; with no rethrow the method ends and leaves
                // X_o partly filled.
                AL4_system.Any_exception(exc);
                if (AL4_system.Recursion_counter > 1) { throw; }
            }
        }


        /* 
      FUNCTION Methods_C_Generator.M_generate_report_leaks(
    ARRAY_STR X_o)
 */
        public virtual void M_generate_report_leaks(ArrayStr X_o)
        {
            Ref_obj v_t = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                // The line ends with "var RL: " and is left open, so the branch below appends the
                // list type to this same last element.
                X_o.Add("procedure Report_leaks;\r\n" +
                   "var RL: ");
                // F_kol >= 0 selects PStrList created with NewStrList; otherwise TStringList
                // created with TStringList.Create. The same test picks both the declaration and
                // the constructor, so they always match.
                if (((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0)
                {
                    X_o.set_str(X_o.Count - 1, X_o.get_str(X_o.Count - 1) +
                                            "PStrList;");
                }
                else
                {
                    X_o.set_str(X_o.Count - 1, X_o.get_str(X_o.Count - 1) +
                                            "TStringList;");
                }
                // The generated add_report skips classes whose constructor and destructor counts
                // are equal. Otherwise it adds a tab-separated row: constructed count, destroyed
                // count, class name.
                X_o.Add("    procedure add_report(const class_nm:String;\r\n" +
                   "              n_constr, n_destr:Integer);\r\n" +
                   "    begin\r\n" +
                   "        if n_constr = n_destr then Exit;\r\n" +
                   "        RL.Add(i2s(n_constr) + #9 +\r\n" +
                   "           i2s(n_destr) + #9 + class_nm);\r\n" +
                   "    end;\r\n" +
                   "begin");
                if (((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0)
                {
                    X_o.Add("    RL := NewStrList;");
                }
                else
                {
                    X_o.Add("    RL := TStringList.Create;");
                }
                {
                    int stop__1 = ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.Count;
                    int start__1 = 0;
                    for (int cnt__1 = start__1; cnt__1 < stop__1; cnt__1++)
                    {
                        AL4_object.Object_assign_hard(ref v_t, (((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.get_obj(cnt__1)).Obj);
                        if (--AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        // Only classes with both a constructor and a destructor get a report call.
                        // A class missing either is left out of the report.
                        if (!(AL4_system.Is_none(((C_Type)(v_t.Obj)).F_Construct) || AL4_system.Is_none(((C_Type)(v_t.Obj)).F_Destruct)))
                        {
                            // Each call reads the class's two counters through Get_CNT(0) and
                            // Get_CNT(1) in the unit named "unit" plus the class's final name.
                            // Each line is indented by four spaces from M_sp.
                            X_o.Add(C_Generator.M_sp(4) + "add_report('" + ((C_Type)(v_t.Obj)).F_Final_name + "', unit" + ((C_Type)(v_t.Obj)).F_Final_name + ".Get_CNT(0), unit" + ((C_Type)(v_t.Obj)).F_Final_name + ".Get_CNT(1));");
                        }
                    }
                }
                // The header row is inserted at position 0 only when at least one class had
                // unequal counts. The file is written to the compiler's destination folder, with a
                // trailing slash ensured, even when the list is empty.
                X_o.Add("    if RL.Count > 0 then\r\n" +
                   "    begin\r\n" +
                   "       RL.Insert(0, 'constr' + #9 + \r\n" +
                   "           'destr' + #9 + 'class');\r\n" +
                   "    end;\r\n" +
                   "    RL.SaveToFile(\r\n" +
                   "       '" + C_String_functions.M_Trailing_slash(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Destination) + "Report_leaks.txt');\r\n" +
                   "    RL.Free;\r\n" +
                   "end;\r\n");
            }
            catch (OutOfMemoryException exc)
            {
                // On out-of-memory the error is reported and rethrown only when Recursion_counter
                // exceeds 1. The finally block still releases the class handle.
                AL4_system.Any_exception(exc);
                if (AL4_system.Recursion_counter > 1) { throw; }
                return;
            }
            finally
            {
                v_t.Ref_dec_hard();
            }
        }
    } // class Methods_C_Generator

} // namespace AL4_project
