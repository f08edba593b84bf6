/*
 * Compiles a declaration read from the current function's parser and appends the statements it
 * produces to a block. M_compile_declaration scans a type name and then takes one of two paths: it
 * compiles a call of a function found in that type, or it creates a new variable of that type. A
 * new variable with no initializer gets a default statement from M_make_assign_none, from
 * M_make_assign_new, or from a Delete system call when it is an array. The function's
 * F_Fix_last_dest and F_Left_side flags are saved and restored in finally blocks, so they come
 * back unchanged even when an exception escapes. After either path, the last item in the block,
 * viewed as a C_Assign, is flagged with F_Is_decl.
 */
using AL4;
using System;

namespace AL4_project
{
    /// <summary>
    /// Object functions
    /// </summary>
    public partial class Methods_C_Fun : Methods_AL4_object
    {
        /// <summary>
        /// Returns true only when an initializer or a call is compiled through M_Compile_assign. It
        /// returns false for a bare variable declaration, for a statement that only wraps an
        /// expression, and when an OutOfMemoryException is absorbed at the outermost recursion
        /// level. X_Block receives every generated statement in order, and the caller can rely on
        /// its last item being the one that has just been flagged as a declaration.
        /// </summary>
        public virtual bool M_compile_declaration(ArrayObjHard X_Block)
        {
            bool R = false;
            string T_type_decl = "";
            // Every Ref_obj local starts as its type's None object. This lets the outer finally
            // call Ref_dec_hard on each of them whether or not the code ever reached the line that
            // assigns it.
            Ref_obj T_src_type = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj T_x = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj T_src_fun = C_Fun.NoneObj_C_Fun.hard_link;
            bool T_need_append = false;
            bool T_modif_fixed = false;
            DynAStr T_Ts = new DynAStr();
            int T_N;
            int T_I;
            string T_s = "";
            Ref_obj T_type_src = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj T_a = C_Assign.NoneObj_C_Assign.hard_link;
            Ref_obj T_aa = C_Assign.NoneObj_C_Assign.hard_link;
            try
            {
                // F_Fix_last_dest is saved here because the new-variable branch clears it before
                // calling M_Set_last_dest. The saved value is written back in the inner finally.
                bool _1 = ((C_Fun)THIS.hard_link.Obj).F_Fix_last_dest;
                try
                {
                    // The type text is kept separately from the resolved type, because its first
                    // symbol later decides which branch runs. It is also passed to
                    // M_Can_be_imported together with the resolved type.
                    T_type_decl = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                    AL4_object.Object_assign_hard(ref T_src_type, ((C_Type)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Find_type(T_type_decl).Obj);
                    T_src_type.Ref_dec_hard();
                    ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Can_be_imported(T_src_type, T_type_decl);
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                    AL4_object.Object_assign_hard(ref T_x, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                    // The call branch is taken only when the scanned type text begins with "{" and
                    // the next character is "." (e.g. "{T}.f"). The dot is then skipped and the
                    // identifier after it is looked up as a function of that type.
                    if ("{".Equals(AL4_system.Single_symbol(T_type_decl, 0)) && ".".Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_char();
                        AL4_object.Object_assign_hard(ref T_src_fun, ((C_Type)T_src_type.Obj).Do.M_Find_fun(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(), true).Obj);
                        T_src_fun.Ref_dec_hard();
                        // Modifier bit 3 must be set on the found function. If it is not, M_err
                        // reports the function's last name between localized strings 240 and 241.
                        // Compilation still continues with the call.
                        if (!((C_Fun)T_src_fun.Obj).F_Modifiers.get_bool(3))
                        {
                            THIS.Do.M_err(AL4_system.Localize_str[240 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Fun)T_src_fun.Obj).F_Names.get_str(((C_Fun)T_src_fun.Obj).F_Names.Count - 1) + " " + AL4_system.Localize_str[241 + C_Fun.First_localize_item_C_Fun]);
                        }
                        {
                            // F_Left_side is forced to true only while the call expression is
                            // parsed, and the finally restores the previous value. Any code that
                            // reads this flag during parsing sees true only in this window.
                            bool _2 = ((C_Fun)THIS.hard_link.Obj).F_Left_side;
                            try
                            {
                                ((C_Fun)THIS.hard_link.Obj.write).F_Left_side = true;
                                // The call has no receiver expression: the None expression is
                                // passed as the object argument. The resulting expression is added
                                // to F_All_expr so the function keeps track of it.
                                AL4_object.Object_assign_hard(ref T_x, C_Expr.M_Operation_call_fun(T_src_fun, C_Expr.NoneObj_C_Expr.hard_link, ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
                                ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(T_x);
                                T_x.Ref_dec_hard();
                            }
                            finally { ((C_Fun)THIS.hard_link.Obj.write).F_Left_side = _2; }
                        }
                    }
                    else
                    {
                        // A fresh variable of the scanned type becomes the expression.
                        // T_need_append marks this path, and the default-initialisation and "."
                        // chain code below runs only when it is set.
                        AL4_object.Object_assign_hard(ref T_x, THIS.Do.M_new_var(T_src_type).Obj);
                        ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(T_x);
                        T_x.Ref_dec_hard();
                        T_need_append = true;
                        ((C_Fun)THIS.hard_link.Obj.write).F_Fix_last_dest = false;
                        // F_Fix_last_dest is cleared first, so that M_Set_last_dest can record the
                        // new variable. The outer saved value is restored once the declaration is
                        // done.
                        THIS.Do.M_Set_last_dest(T_x, true);
                    }
                    // In silent compilation the reference count of the variable behind the
                    // expression is raised by one.
                    if (((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Is_silent)
                    {
                        ((C_Var)((C_Expr)T_x.Obj).F_Var_arg.Obj.write).F_Count_ref = ((C_Var)((C_Expr)T_x.Obj).F_Var_arg.Obj).F_Count_ref + 1L;
                    }
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                    // Only an expression with operation code 5 can take INDEXING, a default
                    // initializer, a "." chain or an assignment. Any other expression, such as a
                    // call result, is wrapped as the source of a single assignment statement.
                    if (((C_Expr)T_x.Obj).F_Operation == 5)
                    {
                        // The INDEXING modifier is read only when the expression's type has kind
                        // 1. It comes either as "INDEXING(...)", where the text up to ")" is
                        // stored, or as "INDEXING" followed by a single type name.
                        if (((C_Type)((C_Expr)T_x.Obj).Do.M_Type_expr().Obj).F_Kind == 1)
                        {
                            T_modif_fixed = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("INDEXING");
                            if (T_modif_fixed && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("("))
                            {
                                ((C_Var)((C_Expr)T_x.Obj).F_Var_arg.Obj.write).F_Type_indexing = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to(")");
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
                            }
                            else if (T_modif_fixed)
                            {
                                ((C_Var)((C_Expr)T_x.Obj).F_Var_arg.Obj.write).F_Type_indexing = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                            }
                            // The split runs on whatever F_Type_indexing holds, including a value
                            // the variable already had. For "A, B" the parts are "A" and " B", and
                            // the trimmed names A and B are looked up and appended to F_Indexing_
                            // in that order.
                            if (!("".Equals(((C_Var)((C_Expr)T_x.Obj).F_Var_arg.Obj).F_Type_indexing)))
                            {
                                T_Ts.Delete_range(0, int.MaxValue);
                                C_String_functions.M_Split(T_Ts, ((C_Var)((C_Expr)T_x.Obj).F_Var_arg.Obj).F_Type_indexing, ",");
                                T_N = T_Ts.Count;
                                for (T_I = 0; T_I < T_N; T_I++)
                                {
                                    T_s = T_Ts.get_str(T_I);
                                    // The shared activity counter is decremented on each pass, and
                                    // check_long_operation runs whenever it falls below zero. Long
                                    // lists therefore trigger the same periodic check as other
                                    // long loops.
                                    if (--AL4_system.global_activity_counter < 0)
                                    {
                                        AL4_system.check_long_operation();
                                    }
                                    AL4_object.Object_assign_hard(ref T_type_src, C_Type.NoneObj_C_Type.hard_link.Obj);
                                    // T_type_src is reset to the None type first, so each name's
                                    // lookup result replaces the previous one instead of sharing
                                    // state with it.
                                    AL4_object.Object_assign_hard(ref T_type_src, ((C_Type)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Find_type(C_String_functions.M_Trim(T_s)).Obj);
                                    T_type_src.Ref_dec_hard();
                                    ((C_Var)((C_Expr)T_x.Obj).F_Var_arg.Obj.write).F_Indexing_.Add(T_type_src);
                                }
                            }
                        }
                        // This branch covers a new variable followed by ";", "." or the end of
                        // input (a "\0" symbol), that is, a variable with no "=" initializer.
                        // Anything else, including every call-branch declaration, goes to
                        // M_Compile_assign.
                        if (AL4_system.ArrayContains(new string[] { ";", ".", '\0' + "" }, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) && T_need_append != false)
                        {
                            // Default initialisation is skipped for expressions that report
                            // M_Is_fixed.
                            if (!(((C_Expr)T_x.Obj).Do.M_Is_fixed()))
                            {
                                if (((C_Expr)T_x.Obj).Do.M_Is_array())
                                {
                                    // For an array, an assignment with no destination is built.
                                    // Its source is operation 4 calling the compiler's
                                    // F_SYSFUN_Delete with three items: the variable, M_E0() and
                                    // M_Max_int(). Line and Pos are 0 for this statement, and the
                                    // variable is then marked F_Has_changing_size.
                                    AL4_object.Object_assign_hard(ref T_aa, C_Assign.New().Obj);
                                    AL4_object.Object_assign_weak(ref ((C_Assign)T_aa.Obj.write).F_Function_, THIS.hard_link.Obj);
                                    ((C_Assign)T_aa.Obj.write).F_Line = 0L;
                                    ((C_Assign)T_aa.Obj.write).F_Pos = 0L;
                                    ((C_Assign)T_aa.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                                    AL4_object.Object_assign_hard(ref ((C_Assign)T_aa.Obj.write).F_Source, C_Expr.New().Obj);
                                    ((C_Expr)((C_Assign)T_aa.Obj).F_Source.Obj.write).F_Operation = 4;
                                    AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)T_aa.Obj).F_Source.Obj.write).F_Fun_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_SYSFUN_Delete.Obj);
                                    ((C_Expr)((C_Assign)T_aa.Obj).F_Source.Obj.write).F_Items_.Add(T_x);
                                    ((C_Expr)((C_Assign)T_aa.Obj).F_Source.Obj.write).F_Items_.Add(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).Do.M_E0());
                                    ((C_Expr)((C_Assign)T_aa.Obj).F_Source.Obj.write).F_Items_.Add(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).Do.M_Max_int());
                                    ((C_Statement)T_aa.Obj).Do.CONSTRUCT();
                                    X_Block.Add(T_aa);
                                    ((C_Var)((C_Expr)T_x.Obj).F_Var_arg.Obj.write).F_Has_changing_size = true;
                                }
                                else if (!AL4_system.ArrayContains(new byte[] { 1, 4, 0, 3 }, ((C_Type)((C_Expr)T_x.Obj).Do.M_Type_expr().Obj).F_Kind))
                                {
                                    // This is reached only for type kinds outside 1, 4, 0 and 3.
                                    // Kind 6 gets an M_make_assign_new statement, and every other
                                    // remaining kind (for example 2 or 5) gets M_make_assign_none.
                                    if (((C_Type)((C_Expr)T_x.Obj).Do.M_Type_expr().Obj).F_Kind == 6)
                                    {
                                        THIS.Do.M_make_assign_new(T_x, X_Block);
                                    }
                                    else
                                    {
                                        THIS.Do.M_make_assign_none(T_x, X_Block);
                                    }
                                }
                            }
                            // A "." directly after the bare declaration continues as a member
                            // chain on the new variable. The chained expression replaces T_x and
                            // becomes the source of a destination-less assignment stamped with the
                            // parser's current line and position 0.
                            if (".".Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))
                            {
                                if (T_need_append)
                                {
                                    AL4_object.Object_assign_hard(ref T_x, ((C_Expr)T_x.Obj).Do.M_Chain_operations(((C_Fun)THIS.hard_link.Obj).F_Parse, true).Obj);
                                    ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(T_x);
                                    T_x.Ref_dec_hard();
                                    AL4_object.Object_assign_hard(ref T_a, C_Assign.New().Obj);
                                    AL4_object.Object_assign_weak(ref ((C_Assign)T_a.Obj.write).F_Function_, THIS.hard_link.Obj);
                                    ((C_Assign)T_a.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                                    ((C_Assign)T_a.Obj.write).F_Pos = 0L;
                                    ((C_Assign)T_a.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                                    AL4_object.Object_assign_hard(ref ((C_Assign)T_a.Obj.write).F_Source, T_x.Obj);
                                    ((C_Statement)T_a.Obj).Do.CONSTRUCT();
                                    X_Block.Add(T_a);
                                }
                            }
                        }
                        else
                        {
                            ((C_Var)((C_Expr)T_x.Obj).F_Var_arg.Obj.write).F_Assigned = true;
                            // This path handles an initializer or a call-branch result. The
                            // variable is marked assigned, and the method's result becomes true.
                            R = true;
                            if (((C_Fun)THIS.hard_link.Obj).F_Compiling_like)
                            {
                                ((C_Var)((C_Expr)T_x.Obj).F_Var_arg.Obj.write).F_Used_for_w = true;
                            }
                            // M_Compile_assign appends the assignment to X_Block, so the last item
                            // read on the next line is expected to be that statement.
                            // M_check_assignment_indexing then validates it.
                            THIS.Do.M_Compile_assign(T_x, X_Block);
                            THIS.Do.M_check_assignment_indexing(X_Block.get_obj(X_Block.Count - 1));
                        }
                    }
                    else
                    {
                        // Unlike the generated default statements, this wrapper takes both the
                        // line and the column from the parser. The function link stays weak and
                        // the source link hard.
                        AL4_object.Object_assign_hard(ref T_a, C_Assign.New().Obj);
                        AL4_object.Object_assign_hard(ref ((C_Assign)T_a.Obj.write).F_Source, T_x.Obj);
                        ((C_Assign)T_a.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                        ((C_Assign)T_a.Obj.write).F_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                        AL4_object.Object_assign_weak(ref ((C_Assign)T_a.Obj.write).F_Function_, THIS.hard_link.Obj);
                        ((C_Assign)T_a.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                        ((C_Statement)T_a.Obj).Do.CONSTRUCT();
                        X_Block.Add(T_a);
                    }
                    ((C_Assign)AL4_system.As_obj(X_Block.get_obj(X_Block.Count - 1), C_Assign.NoneObj_C_Assign.hard_link).Obj.write).F_Is_decl = true;
                }
                finally { ((C_Fun)THIS.hard_link.Obj.write).F_Fix_last_dest = _1; }
                // R is read here, after the inner finally has restored F_Fix_last_dest.
                return R;
            }
            catch (OutOfMemoryException S_e)
            {
                // An OutOfMemoryException is passed to Any_exception. It is rethrown while
                // Recursion_counter is above 1, and only the outermost level swallows it and
                // returns false.
                AL4_system.Any_exception(S_e);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return false;
            }
            finally
            {
                // Each working reference is released on every exit path, including the exception
                // path. T_Ts is emptied so the split strings are not kept.
                T_src_type.Ref_dec_hard();
                T_x.Ref_dec_hard();
                T_src_fun.Ref_dec_hard();
                T_Ts.Clear();
                T_type_src.Ref_dec_hard();
                T_aa.Ref_dec_hard();
                T_a.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Appends one assignment to X_Block that sets X_D to a default value chosen by the kind of
        /// X_D's type. The statement takes its line from the parser and its position from the
        /// function's F_ident_pos.
        /// </summary>
        public virtual void M_make_assign_none(Ref_obj X_D, ArrayObjHard X_Block)
        {
            Ref_obj T_x = C_Assign.NoneObj_C_Assign.hard_link;
            try
            {
                AL4_object.Object_assign_hard(ref T_x, C_Assign.New().Obj);
                AL4_object.Object_assign_hard(ref ((C_Assign)T_x.Obj.write).F_Dest, X_D.Obj);
                AL4_object.Object_assign_weak(ref ((C_Assign)T_x.Obj.write).F_Function_, THIS.hard_link.Obj);
                ((C_Assign)T_x.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                ((C_Assign)T_x.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
                ((C_Assign)T_x.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                // The source starts as an operation-11 expression holding the compiler's F_NONE_c.
                // The switch below may then replace that value with a fresh constant.
                AL4_object.Object_assign_hard(ref ((C_Assign)T_x.Obj.write).F_Source, C_Expr.New().Obj);
                ((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj.write).F_Operation = 11;
                AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj.write).F_Var_arg, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj);
                ((C_Statement)T_x.Obj).Do.CONSTRUCT();
                X_Block.Add(T_x);
                // The replacement happens after CONSTRUCT and Add, on the same source expression
                // object the block already holds. Kinds 5 and 6, and any value outside 0–6, keep
                // F_NONE_c.
                switch (((C_Type)((C_Expr)X_D.Obj).Do.M_Type_expr().Obj).F_Kind)
                {
                    // For kind 0, the default is integer constant 0 typed as TYPE_BOOL. Every
                    // constant built in this switch gets F_Line -3 and is constructed before use.
                    case 0:
                        AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Int_c = 0L;
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                        AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_BOOL.Obj);
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = -3L;
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                        break;
                    // Kinds 1 and 4 share the integer constant 0 typed as TYPE_INT.
                    case 1:
                    case 4:
                        AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Int_c = 0L;
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                        AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_INT.Obj);
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = -3L;
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                        break;
                    // For kind 2, the default is real constant 0.0 typed as TYPE_REAL.
                    case 2:
                        AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Real_c = 0.0;
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                        AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_REAL.Obj);
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = -3L;
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                        break;
                    // For kind 3, the default is the empty string constant typed as TYPE_STR.
                    case 3:
                        AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Str_c = "";
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                        AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_STR.Obj);
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = -3L;
                        ((C_Var)((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                        break;
                    case 5:
                        break;
                    case 6:
                        break;
                }
            }
            catch (OutOfMemoryException S_e)
            {
                AL4_system.Any_exception(S_e);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            finally
            {
                T_x.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Appends an assignment to X_Block whose source is an operation-8 expression carrying
        /// X_D's type. M_compile_declaration uses it for a bare variable whose type kind is 6.
        /// </summary>
        public virtual void M_make_assign_new(Ref_obj X_D, ArrayObjHard X_Block)
        {
            Ref_obj T_x = C_Assign.NoneObj_C_Assign.hard_link;
            try
            {
                AL4_object.Object_assign_hard(ref T_x, C_Assign.New().Obj);
                AL4_object.Object_assign_hard(ref ((C_Assign)T_x.Obj.write).F_Dest, X_D.Obj);
                AL4_object.Object_assign_weak(ref ((C_Assign)T_x.Obj.write).F_Function_, THIS.hard_link.Obj);
                ((C_Assign)T_x.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                ((C_Assign)T_x.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
                ((C_Assign)T_x.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                AL4_object.Object_assign_hard(ref ((C_Assign)T_x.Obj.write).F_Source, C_Expr.New().Obj);
                ((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj.write).F_Operation = 8;
                // F_Type_obj_ is a weak link to X_D's type, and Ref_dec_weak is then called on the
                // stored link.
                AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj.write).F_Type_obj_, ((C_Expr)X_D.Obj).Do.M_Type_expr().Obj);
                ((C_Expr)((C_Assign)T_x.Obj).F_Source.Obj).F_Type_obj_.Ref_dec_weak();
                ((C_Statement)T_x.Obj).Do.CONSTRUCT();
                X_Block.Add(T_x);
            }
            catch (OutOfMemoryException S_e)
            {
                AL4_system.Any_exception(S_e);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            finally
            {
                T_x.Ref_dec_hard();
            }
        }
    }
}
