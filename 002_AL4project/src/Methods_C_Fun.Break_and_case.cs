/*
 * Compiles break, continue, next and case statements for the function being parsed. It also
 * rewrites a line whose last bracket pair before a colon holds text, and records which imported
 * types the current class uses. Break-like statements go through M_handle_break_cont. That method
 * walks the function's F_Nesting stack from inner to outer to bind the statement to an enclosing
 * for loop, and it can recurse for comma-chained forms. M_compile_case pushes its case onto
 * F_Nesting while the body compiles, so break statements inside see it, and pops it afterwards.
 * Most methods read and move the shared parser held in F_Parse.
 */
using System;
using AL4;
using AL4_project;

namespace AL4_project {
    public partial class Methods_C_Fun : AL4.Methods_AL4_object {
        //=======================================================================================
        public virtual bool M_make_empty_last_square_brackets() {
            // Result reports whether the removed bracket content was non-blank. False is also
            // returned when the line doesn't have the expected shape, and then the stored line is
            // left unchanged.
            bool Result = false;
            string St = "";
            bool In_quote = false;
            long I = 0;
            long First = 0;
            long Counter = 0;
            long Br = 0;
            // St is a working copy of the parser's current line; the line held in F_Source is only
            // read here and written back at the end.
            St = ((C_Parser)THIS.F_Parse.Obj).F_Source.get_str((int)((C_Parser)THIS.F_Parse.Obj).F_Line);
            // Each character inside a double-quoted run, from the opening quote on, is overwritten
            // with a double quote, so colons and brackets inside string literals can't be matched
            // below. The closing quote turns In_quote off and is kept. The length doesn't change,
            // so indexes into St still match the stored line.
            for (I = 0; I <= St.Length-1; I++) {
                // global_activity_counter is decremented on each pass and check_long_operation is
                // called once it drops below zero; every loop in these methods uses the same
                // guard.
                if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); }
                if (("\"").Equals(AL4.AL4_system.Single_symbol(St,(int)I))) {
                In_quote = !In_quote;
                }
                if (In_quote) {
                St = AL4.AL4_system.Substring(St,0,(int)(I-1))+"\""+AL4.AL4_system.Substring(St,(int)(I+1),(int)(St.Length-1));
                }
            }
            // From the parser position, First tracks the last non-whitespace character seen before
            // the first colon. When the colon comes, the scan stops only if that character is ']';
            // otherwise the method returns false. Example: from position 0 in a[b[1]]:, First ends
            // at 6.
            First = -1;
            for (I = ((C_Parser)THIS.F_Parse.Obj).F_Pos; I <= St.Length-1; I++) {
                if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); }
                if (!(":").Equals(AL4.AL4_system.Single_symbol(St,(int)I))) {
                    if (AL4.AL4_system.Single_symbol(St,(int)I).Length > 0) {
                    if ((" \u0009\u000D\u000A").IndexOf(AL4.AL4_system.Single_symbol(St,(int)I)) >= 0) {
                        continue;
                    }
                    }
                    First = I;
                } else {
                    if (("]").Equals(AL4.AL4_system.Single_symbol(St,(int)First))) {
                    break;
                    }
                    return Result;
                }
            }
            // Counter starts at 1 for the ']' at First and walks left, adding one for each ']' and
            // subtracting one for each '['. Br thus becomes the '[' that opens the pair ending at
            // First. For a[b[1]]: from position 0, I=5 gives 2, I=3 gives 1 and I=1 gives 0, so Br
            // is 1.
            Counter = 1;
            for (I = First-1; I >= ((C_Parser)THIS.F_Parse.Obj).F_Pos+1; I--) {
                if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); }
                switch (AL4.AL4_system.Single_symbol(St,(int)I).Length == 0 ? -1 : AL4.AL4_system.Single_symbol(St,(int)I) == ("]") ? 0 : AL4.AL4_system.Single_symbol(St,(int)I) == ("[") ? 1 : -1) {
                case 0:
                Counter = Counter+1;
                break;
                case 1:
                Counter = Counter-1;
                break;
                }
                if (Counter <= 0) {
                    Br = I;
                    break;
                }
            }
            // Br keeps its starting 0 when the backward scan finds no matching '['; it is compared
            // with the parser position before the line is edited.
            if (Br < ((C_Parser)THIS.F_Parse.Obj).F_Pos) {
                return Result;
            }
            // Result is true when the trimmed text between the brackets is non-empty. The stored
            // line, taken unmasked from F_Source, is then cut just after the '[' and ']:' is
            // appended, so the bracket content and anything after the colon are dropped. In the
            // example, a[b[1]]: becomes a[]: with Result true.
            Result = !("").Equals(C_String_functions.M_Trim(AL4.AL4_system.Substring(St,(int)(Br+1),(int)(First-1))));
            ((C_Parser)THIS.F_Parse.Obj.write).F_Source.set_str((int)((C_Parser)THIS.F_Parse.Obj).F_Line,AL4.AL4_system.Substring(((C_Parser)THIS.F_Parse.Obj).F_Source.get_str((int)((C_Parser)THIS.F_Parse.Obj).F_Line),0,(int)Br)+"]:");
            return Result;
        }
        //=======================================================================================
        public virtual void M_check_type_imported(AL4.Ref_obj X_T,string X_St) {
            // Cur_class and X_In_T hold hard references for the whole method and are released in
            // the finally block.
            AL4.Ref_obj Cur_class = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj X_In_T = C_Type.NoneObj_C_Type.hard_link;
            bool Need_import = false;
            try {
                AL4.AL4_object.Object_assign_hard(ref Cur_class, ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_class.Obj);
                AL4.AL4_object.Object_assign_hard(ref X_In_T, X_T.Obj);
                // For a type of kind 6 the check is made on its F_In_class_ instead of the type
                // itself.
                if (((C_Type)X_T.Obj).F_Kind == 6) {
                    AL4.AL4_object.Object_assign_hard(ref X_In_T, ((C_Type)X_T.Obj).F_In_class_.Obj);
                }
                // A type that is the current class itself, or whose first name is {Object}, needs
                // no import.
                if (ReferenceEquals(X_In_T.Obj,Cur_class.Obj)) {
                    return;
                }
                if (("{Object}").Equals(((C_Type)X_In_T.Obj).F_Names.get_str(1))) {
                    return;
                }
                // When compiling in debug mode, an entry in either F_Debug_import_ or F_Import_ is
                // enough; otherwise only F_Import_ counts.
                if (THIS.F_Compiling_debug && ((C_Type)Cur_class.Obj).F_Debug_import_.IndexOf(X_In_T) < 0 && ((C_Type)Cur_class.Obj).F_Import_.IndexOf(X_In_T) < 0) {
                    Need_import = true;
                } else if (!THIS.F_Compiling_debug && ((C_Type)Cur_class.Obj).F_Import_.IndexOf(X_In_T) < 0) {
                    Need_import = true;
                }
                // A missing import is reported, with kind 5 types named by their own whole name
                // and others by X_In_T's name. A type that is imported is added to F_Used_imports_
                // only when not yet present, so it appears there once.
                if (Need_import) {
                    if (((C_Type)X_T.Obj).F_Kind == 5) {
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[(int)((long)164+C_Fun.First_localize_item_C_Fun)]+": "+((C_Type)X_T.Obj).Do.M_Whole_name());
                    } else {
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[(int)((long)165+C_Fun.First_localize_item_C_Fun)]+": "+((C_Type)X_In_T.Obj).Do.M_Whole_name());
                    }
                } else if (((C_Type)Cur_class.Obj).F_Used_imports_.IndexOf(X_In_T) < 0) {
                    ((C_Type)Cur_class.Obj.write).F_Used_imports_.Add(X_In_T);
                }
            } catch (System.OutOfMemoryException except_O_) {
                // Only out-of-memory errors are caught here. They go to Any_exception and are
                // rethrown only while Recursion_counter is above 1, so the outermost call absorbs
                // them. The other methods here end with the same handler.
                AL4.AL4_system.Any_exception(except_O_);
                if (AL4.AL4_system.Recursion_counter > 1) {
                throw;
                }
            } finally {
                Cur_class.Ref_dec_hard();
                X_In_T.Ref_dec_hard();
            }
        }
        //=======================================================================================
        public virtual void M_compile_break(AL4.ArrayObjHard X_Block) {
            try {
                ((C_Fun)THIS.write).F_Has_break_cont = true;
                // Break is work code 4; passing the current F_Nesting count as the start index
                // makes the loop search begin at the innermost entry.
                X_Block.Add(THIS.Do.M_handle_break_cont((byte)4,THIS.F_Nesting.Count));
            } catch (System.OutOfMemoryException except_O_) {
                AL4.AL4_system.Any_exception(except_O_);
                if (AL4.AL4_system.Recursion_counter > 1) {
                throw;
                }
            }
        }
        //=======================================================================================
        public virtual void M_compile_continue(AL4.ArrayObjHard X_Block) {
            try {
                ((C_Fun)THIS.write).F_Has_break_cont = true;
                // Continue is work code 5, which M_handle_break_cont binds to the nearest
                // enclosing for loop, marking that loop F_Continued.
                X_Block.Add(THIS.Do.M_handle_break_cont((byte)5,THIS.F_Nesting.Count));
            } catch (System.OutOfMemoryException except_O_) {
                AL4.AL4_system.Any_exception(except_O_);
                if (AL4.AL4_system.Recursion_counter > 1) {
                throw;
                }
            }
        }
        //=======================================================================================
        public virtual void M_compile_next(AL4.ArrayObjHard X_Block) {
            AL4.Ref_obj St = C_For.NoneObj_C_For.hard_link;
            try {
                ((C_Fun)THIS.write).F_Has_break_cont = true;
                // Next is work code 6; after it is built, a step clause is parsed onto it here.
                X_Block.Add(THIS.Do.M_handle_break_cont((byte)6,THIS.F_Nesting.Count));
                // The statement just added is the last item of X_Block; it is read back as a C_For
                // so the loop it was bound to, in F_Loop_, can be inspected.
                AL4.AL4_object.Object_assign_hard(ref St, AL4.AL4_system.As_obj(X_Block.get_obj(X_Block.Count-1),C_For.NoneObj_C_For.hard_link).Obj);
                // When the bound loop runs over an array, .INDEX must follow before the step
                // operator.
                if (!AL4.AL4_system.Is_none(((C_For)((C_For)St.Obj).F_Loop_.Obj).F_Array)) {
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(".");
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("INDEX");
                }
                // The step operator follows the loop's direction: -= for a downto loop and +=
                // otherwise. A typed expression is then parsed into F_By, and the loop is marked
                // F_Has_next.
                if (((C_For)((C_For)St.Obj).F_Loop_.Obj).F_Downto) {
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("-=");
                } else {
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("+=");
                }
                AL4.AL4_object.Object_assign_hard(ref ((C_For)St.Obj.write).F_By, C_Expr.M_Recognize_typed(THIS.F_Parse,1).Obj);
                ((C_For)St.Obj).F_By.Ref_dec_hard();
                ((C_For)((C_For)St.Obj).F_Loop_.Obj.write).F_Has_next = true;
            } catch (System.OutOfMemoryException except_O_) {
                AL4.AL4_system.Any_exception(except_O_);
                if (AL4.AL4_system.Recursion_counter > 1) {
                throw;
                }
            } finally {
                St.Ref_dec_hard();
            }
        }
        //=======================================================================================
        public virtual AL4.Ref_obj M_handle_break_cont(byte X_W,long X_From) {
            // The depth check runs before the counter is raised and outside the try, so the
            // finally block only decrements a counter this call has incremented.
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter+1;
            AL4.Ref_obj Result = C_For.NoneObj_C_For.hard_link;
            String Ident = "";
            AL4.Ref_obj V = C_Var.NoneObj_C_Var.hard_link;
            long I = 0;
            AL4.Ref_obj St = C_Statement.NoneObj_C_Statement.hard_link;

            try {
                // Result is a new C_For owned by this function, tagged with work code X_W and the
                // current line, identifier position, function and level before CONSTRUCT runs.
                AL4.AL4_object.Object_assign_hard(ref Result, C_For.New().Owned_by(THIS.hard_link).Obj);
                ((C_For)Result.Obj.write).F_Work = X_W;
                ((C_For)Result.Obj.write).F_Line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
                ((C_For)Result.Obj.write).F_Pos = THIS.F_ident_pos;
                AL4.AL4_object.Object_assign_weak(ref ((C_For)Result.Obj.write).F_Function_, THIS.hard_link.Obj);
                ((C_For)Result.Obj.write).F_Level = THIS.F_Current_level;
                ((C_Statement)Result.Obj).Do.CONSTRUCT();
                // The identifier after the keyword names the loop variable. If it isn't one of
                // this function's local variables, an error is reported and the search still goes
                // on.
                Ident = ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();
                AL4.AL4_object.Object_assign_hard(ref V, THIS.Do.M_Search_var(Ident,true).Obj);
                V.Ref_dec_hard();
                if (THIS.F_Local_var.IndexOf(V) < 0) {
                    THIS.Do.M_err(Ident+" "+AL4.AL4_system.Localize_str[(int)((long)166+C_Fun.First_localize_item_C_Fun)]);
                }
                // F_Nesting is walked from index X_From-1 down to 0, inner to outer. Entries with
                // work code 13 passed before a loop is found get F_Intersect set.
                for (I = X_From-1; I >= 0; I--) {
                    if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); }
                    AL4.AL4_object.Object_assign_hard(ref St, THIS.F_Nesting.get_obj((int)I).Obj);
                    if (((C_Statement)St.Obj).F_Work == 13) {
                        ((C_Assign)AL4.AL4_system.As_obj(St,C_Assign.NoneObj_C_Assign.hard_link).Obj.write).F_Intersect = true;
                    }
                    // The first C_For met is the one used, even when its variable differs from V;
                    // a mismatch only produces an error whose text depends on whether this is a
                    // break.
                    if (!AL4.AL4_system.Is_none(AL4.AL4_system.As_obj(St,C_For.NoneObj_C_For.hard_link))) {
                        if (!ReferenceEquals(((C_For)AL4.AL4_system.As_obj(St,C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj,V.Obj)) {
                            if (X_W == 4) {
                                THIS.Do.M_err(AL4.AL4_system.Localize_str[(int)((long)167+C_Fun.First_localize_item_C_Fun)]+" "+((C_Var)((C_For)AL4.AL4_system.As_obj(St,C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj).F_Names.get_str(0));
                            } else {
                                THIS.Do.M_err(AL4.AL4_system.Localize_str[(int)((long)168+C_Fun.First_localize_item_C_Fun)]+" "+((C_Var)((C_For)AL4.AL4_system.As_obj(St,C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj).F_Names.get_str(0));
                            }
                        }
                        // Continue and next bind to this loop, mark it F_Continued and return at
                        // once.
                        if (AL4.AL4_system.ArrayContains(new byte[]{6,5}, X_W)) {
                            AL4.AL4_object.Object_assign_weak(ref ((C_For)Result.Obj.write).F_Loop_, AL4.AL4_system.As_obj(St,C_For.NoneObj_C_For.hard_link).Obj);
                            ((C_For)AL4.AL4_system.As_obj(St,C_For.NoneObj_C_For.hard_link).Obj.write).F_Continued = true;
                            return Result;
                        }
                        // A break followed by a comma chains a further CONTINUE, NEXT or BREAK.
                        // That chained search starts at index I, so it binds to a loop outside
                        // this one; the recursive call's statement is returned and this loop is
                        // not marked. Example: with F_Nesting holding for i, a case and for j,
                        // BREAK j, CONTINUE i first matches for j at 2. The recursive call from 2
                        // then passes the case at 1 and binds for i at 0.
                        if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(","))
                        {
                            if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("CONTINUE"))
                            {
                                AL4.AL4_object.Object_assign_hard(ref Result, THIS.Do.M_handle_break_cont((byte)5, I).Obj);
                                Result.Ref_dec_hard();
                                return Result;
                            }
                            else if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("NEXT"))
                            {
                                AL4.AL4_object.Object_assign_hard(ref Result, THIS.Do.M_handle_break_cont((byte)6, I).Obj);
                                Result.Ref_dec_hard();
                                return Result;
                            }
                            else
                            {
                                ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("BREAK");
                                AL4.AL4_object.Object_assign_hard(ref Result, THIS.Do.M_handle_break_cont((byte)4, I).Obj);
                                Result.Ref_dec_hard();
                                return Result;
                            }
                        }
                        // A plain break binds to this loop and marks it F_Breaked.
                        AL4.AL4_object.Object_assign_weak(ref ((C_For)Result.Obj.write).F_Loop_, AL4.AL4_system.As_obj(St,C_For.NoneObj_C_For.hard_link).Obj);
                        ((C_For)AL4.AL4_system.As_obj(St,C_For.NoneObj_C_For.hard_link).Obj.write).F_Breaked = true;
                        return Result;
                    }
                }
                // With no enclosing for loop, an error is reported and the statement is returned
                // without F_Loop_.
                THIS.Do.M_err(Ident+" "+AL4.AL4_system.Localize_str[(int)((long)169+C_Fun.First_localize_item_C_Fun)]);
                return Result;
            } catch (AL4.TooDeepRecursionException except_O_) {
                // Too-deep recursion is rethrown while an outer call remains; the outermost call
                // returns the empty C_For link instead.
                AL4.AL4_system.Any_exception(except_O_);
                if (AL4.AL4_system.Recursion_counter > 1) {
                throw;
                }
                return C_For.NoneObj_C_For.hard_link;
            } finally {
                AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter-1;
                V.Ref_dec_hard();
                St.Ref_dec_hard();
            }
        }
        //=======================================================================================
        public virtual void M_compile_case(AL4.ArrayObjHard X_Block) {
            AL4.Ref_obj Sw = C_Case.NoneObj_C_Case.hard_link;
            String Start_block = "";
            bool Simple_case = false;
            String B = "";
            String A = "";
            String Final_block = "";
            long One_line_else = 0;
            String After = "";

            try {
                // Sw is the top-level case statement; it is held for the whole method and released
                // in the finally block.
                AL4.AL4_object.Object_assign_hard(ref Sw, C_Case.New().Obj);
                ((C_Case)Sw.Obj.write).F_Line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
                ((C_Case)Sw.Obj.write).F_Pos = THIS.F_ident_pos;
                ((C_Case)Sw.Obj.write).F_Top_case = true;
                AL4.AL4_object.Object_assign_weak(ref ((C_Case)Sw.Obj.write).F_Function_, THIS.hard_link.Obj);
                ((C_Case)Sw.Obj.write).F_Level = THIS.F_Current_level;
                ((C_Statement)Sw.Obj).Do.CONSTRUCT();
                // Start_block defaults to ';', meaning the case ends with a semicolon. A block
                // opener found below replaces it with the value M_symbol_starting_block returns,
                // which is then awaited at the end.
                Start_block = ";";
                // An optional THEN or then after the keyword is consumed.
                if (!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("THEN"))
                {
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("then");
                }
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_sp();
                // The case has no condition when the next symbol is ?, :, BEGIN, begin, <--, or a
                // { followed by whitespace or nothing.
                if (((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol("?") || (((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol(":")) ||
                    (((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol("{") && ("").Equals(C_String_functions.M_Trim(AL4.AL4_system.Single_symbol(((C_Parser)THIS.F_Parse.Obj).F_Source.get_str((int)((C_Parser)THIS.F_Parse.Obj).F_Line),(int)(((C_Parser)THIS.F_Parse.Obj).F_Pos+1))))) ||
                    (((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol("BEGIN") || (((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol("begin")) ||
                    (((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol("<--"))))
                {
                    Simple_case = true;
                    Start_block = THIS.Do.M_symbol_starting_block(Sw);
                }
                else {
                    Simple_case = false;
                }
                if (!Simple_case)
                {
                    // Otherwise a condition is parsed. Its type must exist and be of kind 0, 1, 4
                    // or 3, and kinds 2 and 5 get their own further errors. New operations inside
                    // it are extracted into X_Block before Sw itself is added.
                    AL4.AL4_object.Object_assign_hard(ref ((C_Case)Sw.Obj.write).F_Condition, THIS.Do.M_Expr().Obj);
                    ((C_Case)Sw.Obj).F_Condition.Ref_dec_hard();
                    if ((AL4.AL4_system.Is_none(((C_Expr)((C_Case)Sw.Obj).F_Condition.Obj).Do.M_Type_expr()) || (!AL4.AL4_system.ArrayContains(new byte[]{0,1,4,3},((C_Type)((C_Expr)((C_Case)Sw.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind))))
                    {
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((long)170+C_Fun.First_localize_item_C_Fun)]);
                    }
                    THIS.Do.M_extract_new_operations(((C_Case)Sw.Obj).F_Condition,X_Block,0);
                    if (((C_Type)((C_Expr)((C_Case)Sw.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind == 2)
                    {
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((long)171+C_Fun.First_localize_item_C_Fun)]);
                    }
                    else if (((C_Type)((C_Expr)((C_Case)Sw.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind == 5)
                    {
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((long)172+C_Fun.First_localize_item_C_Fun)]);
                    }
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Spaces_back();
                    {
                    // The parser position is saved and restored in finally, so skipping to the
                    // next ? is only a look-ahead. A warning is given when the line up to the
                    // position holds a CR-LF pair while the text skipped to the ? holds none.
                    long Saved_pos = ((C_Parser)THIS.F_Parse.Obj).F_Pos;
                    try {
                    A = ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_to("?");
                    B = AL4.AL4_system.Substring(((C_Parser)THIS.F_Parse.Obj).F_Source.get_str((int)((C_Parser)THIS.F_Parse.Obj).F_Line),0,(int)((C_Parser)THIS.F_Parse.Obj).F_Pos);
                    if ((String.Concat((char)13,(char)10)).Length > 0 && B.IndexOf(String.Concat((char)13,(char)10))  >= 0 &&
                        (String.Concat((char)13,(char)10)).Length > 0 && A.IndexOf(String.Concat((char)13,(char)10))  < 0)
                    {
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[(int)((long)173+C_Fun.First_localize_item_C_Fun)]);
                    }
                    } finally { ((C_Parser)THIS.F_Parse.Obj.write).F_Pos = Saved_pos; }
                    }
                    Start_block = THIS.Do.M_symbol_starting_block(Sw);
                    // For a kind 0 condition on a line whose trimmed text ends with ';', the rest
                    // of the line is searched for ' ELSE ' after M_Hide_str. A match above
                    // position 0 makes it a one-line case, compiled by M_compile_1line_case_else
                    // without entering F_Nesting.
                    if ((((C_Type)((C_Expr)((C_Case)Sw.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind == 0 && C_String_functions.M_Ending(
                        C_String_functions.M_Trim(((C_Parser)THIS.F_Parse.Obj).F_Source.get_str((int)((C_Parser)THIS.F_Parse.Obj).F_Line)),";")))
                    {
                        Final_block = ((C_Parser)THIS.F_Parse.Obj).Do.M_Rest_of_line();
                        One_line_else = C_Fun.M_Hide_str(Final_block).IndexOf(" ELSE ");
                    }
                    if (One_line_else > 0)
                    {
                        X_Block.Add(Sw);
                        THIS.Do.M_compile_1line_case_else(Sw,Final_block,One_line_else);
                        return;
                    }
                }
                // At end of line M_Fin is called; B then holds the trimmed rest of the current
                // line.
                if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line())
                {
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
                }
                B = C_String_functions.M_Trim(AL4.AL4_system.Substring(((C_Parser)THIS.F_Parse.Obj).F_Source.get_str((int)((C_Parser)THIS.F_Parse.Obj).F_Line),(int)((C_Parser)THIS.F_Parse.Obj).F_Pos,((C_Parser)THIS.F_Parse.Obj).F_Source.get_str((int)((C_Parser)THIS.F_Parse.Obj).F_Line).Length-1));
            // Text starting with two '{' symbols, with whitespace allowed between them, goes to
            // M_compile_case_overload. Sw is then left out of X_Block, and only the closing
            // Start_block is awaited.
            if (("{").Equals(AL4.AL4_system.Single_symbol(B,0)) &&
                    C_String_functions.M_Starting(C_String_functions.M_TrimL(AL4.AL4_system.Substring(B,1,B.Length-1)),"{"))
                {
                THIS.Do.M_compile_case_overload(X_Block);
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(Start_block);
                return;
                }
                // Sw is pushed onto F_Nesting and the nesting level raised while the body
                // compiles, so nested break statements walk past it; both are undone after the
                // closing symbol.
                X_Block.Add(Sw);
                ((C_Fun)THIS.write).F_Nesting.Add(Sw);
                ((C_Fun)THIS.write).F_nesting_level = THIS.F_nesting_level+1;
                if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line())
                {
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
                }
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_sp();
                // A kind 0 condition takes a true branch and an optional ELSE branch; cases with
                // another kind, or with no condition, are compiled by M_compile_cases.
                if (!AL4.AL4_system.Is_none(((C_Case)Sw.Obj).F_Condition) && ((C_Type)((C_Expr)((C_Case)Sw.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind == 0)
                {
                    {
                    // F_count_compiled_statements is zeroed for the branch and restored
                    // afterwards, so the outer count survives; After becomes p when the branch
                    // compiled nothing.
                    long tmp13228 = THIS.F_count_compiled_statements;
                    try {
                    ((C_Fun)THIS.write).F_count_compiled_statements = 0;
                    THIS.Do.M_bool_cond_true(Sw);
                    After = THIS.F_count_compiled_statements==0 ? "p" : "";
                    } finally { ((C_Fun)THIS.write).F_count_compiled_statements = tmp13228; }
                    }
                    // The ELSE branch overwrites After, so only the last branch compiled decides
                    // the error. An empty true branch followed by a non-empty ELSE passes, while
                    // an empty true branch with no ELSE fails.
                    if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("ELSE"))
                    {
                        {
                        long tmp13265 = THIS.F_count_compiled_statements;
                        try {
                        ((C_Fun)THIS.write).F_count_compiled_statements = 0;
                        THIS.Do.M_bool_cond_else(Sw);
                        After = THIS.F_count_compiled_statements==0 ? "p" : "";
                        } finally { ((C_Fun)THIS.write).F_count_compiled_statements = tmp13265; }
                        }
                    }
                    if (("p").Equals(After))
                    {
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(int)((long)174+C_Fun.First_localize_item_C_Fun)]);
                    }
                }
                else
                {
                    THIS.Do.M_compile_cases(Sw,X_Block);
                }
                // A case opened without a block must end with a semicolon, and the message gives
                // its start line as F_Line+1. Otherwise the closing symbol held in Start_block is
                // required.
                if ((";").Equals(Start_block))
                {
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Want_semicolon(AL4.AL4_system.Localize_str[(int)((long)175+C_Fun.First_localize_item_C_Fun)]+" "+AL4.AL4_system.Str(((C_Case)Sw.Obj).F_Line+1));
                }
                else
                {
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(Start_block);
                }
                THIS.F_Nesting.Remove(Sw);
                ((C_Fun)THIS.write).F_nesting_level = THIS.F_nesting_level-1;
            } catch (System.OutOfMemoryException except_O_) {
                AL4.AL4_system.Any_exception(except_O_);
                if (AL4.AL4_system.Recursion_counter > 1) {
                throw;
                }
            } finally {
                Sw.Ref_dec_hard();
            }
        }
        //=======================================================================================
        public virtual void M_bool_cond_true(AL4.Ref_obj X_s) {
            AL4.Ref_obj St = C_Case.NoneObj_C_Case.hard_link;
            AL4.DynAObjHard Block = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
            AL4.Ref_obj Tmp = C_Statement.NoneObj_C_Statement.hard_link;

            try {
                // A child case owned by X_s is added to X_s's F_Block_ with the compiler's TRUE
                // constant among its values, so it is the branch taken when the condition holds.
                AL4.AL4_object.Object_assign_hard(ref St, C_Case.New().Owned_by(X_s).Obj);
                ((C_Case)St.Obj.write).F_Line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
                ((C_Case)St.Obj.write).F_Pos = ((C_Parser)THIS.F_Parse.Obj).F_Pos;
                AL4.AL4_object.Object_assign_weak(ref ((C_Case)St.Obj.write).F_Function_, THIS.hard_link.Obj);
                ((C_Case)St.Obj.write).F_Level = THIS.F_Current_level;
                ((C_Statement)St.Obj).Do.CONSTRUCT();
                ((C_Case)X_s.Obj.write).F_Block_.Add(St);
                ((C_Case)St.Obj.write).F_Values.Add(((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_TRUE_c);
                // Block is emptied before compiling. Each compiled statement is copied into the
                // child's F_Block_ and into the current function's F_Keep_statements, and Block is
                // cleared again in finally.
                Block.Delete_range(0,Int32.MaxValue);
                Block.Clear();
                THIS.Do.M_compile_block(Block);
                for (int Do_index=0, Do_ender=Block.Count; Do_index < Do_ender; Do_index++) {
                    AL4.AL4_object.Object_assign_hard(ref Tmp, Block.get_obj(Do_index).Obj);
                    if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); }
                    ((C_Case)St.Obj.write).F_Block_.Add(Tmp);
                    ((C_Fun)((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(Tmp);
                }
            } catch (System.OutOfMemoryException except_O_) {
                AL4.AL4_system.Any_exception(except_O_);
                if (AL4.AL4_system.Recursion_counter > 1) {
                throw;
                }
            } finally {
                St.Ref_dec_hard();
                Block.Clear();
                Tmp.Ref_dec_hard();
            }
        }
        //=======================================================================================
    }
}
