/*
 * Compiles a single function of the AL4 project language and parses typed value lists. M_Compile
 * clears the function's previous results, resolves the names and dependencies it waits on, and
 * briefly adds debug imports around M_compile_function. It then reports unresolved waiting
 * references and runs the base-call and ambiguous-return checks. Native functions go through
 * M_compile_native_function, which caches the native text and registers its ///copy files. Several
 * values are shared and are saved and restored around their use: the parser's F_Line and F_Pos,
 * the compiler's F_Current_class, and the global Recursion_counter.
 */
using System;
using AL4;
using static AL4.AL4_system;
using static AL4.AL4_object;

namespace AL4_project
{
public partial class Methods_C_Fun : Methods_AL4_object
{
    /// <summary>
    /// Parses a comma-separated list of values of the type named by X_T, starting at the parser's
    /// current position; each value is read straight from the parser, and the loop ends as soon as
    /// no comma follows a value.
    /// </summary>
    public virtual void M_list_of_values(string X_T, bool X_Flags)
    {
        long X_Count = 0;
        long increment_i = 0;
        X_Count = 0;
        // The loop counter is set from parser positions only to bound how many values can be read;
        // it does not follow the parser's actual position as values are consumed.
        long X_Start = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        long X_Last = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
        // Incrementing the end makes the bound inclusive, so the loop can run once for every
        // position from F_Pos through M_Last.
        X_Last++;
        increment_i = X_Start;

        for( ; increment_i < X_Last; increment_i ++ )
        {

            if ((global_activity_counter -= 1) < 0) { check_long_operation(); }

            X_Count++;
         switch (X_T)
         {
            // A boolean value is either TRUE or FALSE; if TRUE is not present, M_Wait insists on
            // FALSE.
            case "BOOL" :
            case "BOOLEAN" :
                if( !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol( "TRUE" ) ) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( "FALSE" );
                break;
            case "BYTE" :
                THIS.Do.M_waiting_byte(  );
                // A range is allowed only as the first element: for "0 TO 255" the count is 1, so
                // the upper bound is read and the method returns at once; "1, 2 TO 3" treats TO as
                // ordinary input after the second value.
                if( X_Count == 1 && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol( "TO" ) ) 
                {
                    THIS.Do.M_waiting_byte(  );
                    return;
                }
                break;
            case "INT" :
            case "INTEGER" :
                THIS.Do.M_waiting_int(  );
                // This is the same first-element range rule as for bytes, but with integer values,
                // for example "-5 TO 10".
                if( X_Count == 1 && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol( "TO" ) ) 
                {
                    THIS.Do.M_waiting_int(  );
                    return;
                }
                break;
            case "STR" :
            case "STRING" :
                THIS.Do.M_Scan_string_const( 11 );
                break;
            // For any other type name, the value must be an identifier in single quotes, such as
            // 'Red'.
            default :
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(  );
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
                break;
            }
            // A missing comma ends the list; this is the normal way out of the loop.
            if( !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",") ) return;
        }
    }


    /// <summary>
    /// Reads one number and reports an error, without stopping the parse, when it falls outside
    /// 0..255; for example, 300 produces a message built from localized items 80 and 81 with "300"
    /// between them.
    /// </summary>
    public virtual void M_waiting_byte()
    {
        long X_Byte_const = 0;
        X_Byte_const = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number(  );
        if( X_Byte_const < 0 || X_Byte_const > 255 ) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[ 80 + C_Fun.First_localize_item_C_Fun ] + " " + Str( (double)(X_Byte_const) ) + " " + Localize_str[ 81 + C_Fun.First_localize_item_C_Fun ] );
    }

    /// <summary>
    /// Accepts an integer value in one of two forms: a numeric literal, or an identifier that may
    /// be preceded by a qualifier of the form {Type}. in front of it.
    /// </summary>
    public virtual void M_waiting_int()
    {
        string X_Type_name;
        X_Type_name = "";
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp(  );
        // The length guard matters because in .NET IndexOf with an empty string returns 0, so
        // without it an empty next character would be taken for a digit.
        if( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char().Length > 0 && "-+0123456789".IndexOf(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) >= 0 ) 
        {
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer(  );
            return;
        }
        if( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("{") )
        {
            // The braces are kept in the name passed to M_Find_type, so "{Colors}.Red" looks up
            // "{Colors}", and a dot is then required before the identifier.
            X_Type_name = "{" + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(  ) + "}";
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");

            ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_type( X_Type_name );
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
        }
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(  );
    }

    /// <summary>
    /// Compiles this function's body. Overloaded functions return before anything else happens. The
    /// method clears earlier results, sets the compiler's current class and the parser line for
    /// this function, and calls M_compile_function. Afterwards it checks waiting references, base
    /// calls and ambiguous returns, and it restores the class and the line in finally blocks.
    /// </summary>
    public virtual void M_Compile()
    {
        long loop_i = 0;
        Ref_obj X_Ccomp = C_Compiler.NoneObj_C_Compiler.hard_link;
        Ref_obj X_Called_class = C_Type.NoneObj_C_Type.hard_link;
        string FnName = "";
        string TName = "";
        string MName = "";
        Ref_obj X_D = C_Type.NoneObj_C_Type.hard_link;
        string X_Fn_name = "";
        Ref_obj X_F = C_Fun.NoneObj_C_Fun.hard_link;
        long X_Import_count = 0;
        long X_Import_index = 0;
        long X_Next_index = 0;
        Ref_obj X_Debug_import = C_Type.NoneObj_C_Type.hard_link;
        Ref_obj X_Waiting_fun = C_Fun.NoneObj_C_Fun.hard_link;
        string position = "";
        try
        {

        // A function with overloads is not compiled here, and its block and other state are left
        // untouched.
        if( ((C_Fun)THIS.hard_link.Obj).F_Overloaded_.Count > 0 ) return ;
        ((C_Fun)THIS.hard_link.Obj).F_Block.Clear(  );
        ((C_Fun)THIS.hard_link.Obj).F_all_id.Clear(  );
        Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_Last_expr, C_Expr.NoneObj_C_Expr.hard_link.Obj);
        Object_assign_weak(ref ((C_Fun)THIS.hard_link.Obj.write).F_Last_fun_, C_Fun.NoneObj_C_Fun.hard_link.Obj);


        long X_First_var = 0;
        long X_Last_var = ((long)(((C_Fun)THIS.hard_link.Obj).F_Local_var.Count) - (long)(1));
        long X_Stop_var = ((long)(X_First_var) - (long)(1));
        // Local variables that are not parameters and have F_Line -1 are removed before
        // recompiling; the loop walks backward so that Delete does not shift the indices still to
        // be visited.
        for( loop_i = X_Last_var; loop_i > X_Stop_var; loop_i -- )
        {
            if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
            if( !((C_Var)((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj((int)(loop_i)).Obj).F_Is_param && ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj((int)(loop_i)).Obj).F_Line == -1 ) ((C_Fun)THIS.hard_link.Obj).F_Local_var.Delete( (int)(loop_i) );
        }
        Object_assign_hard(ref X_Ccomp, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
        X_Ccomp.Ref_dec_hard();
        Ref_obj X_Saved_class = C_Type.NoneObj_C_Type.hard_link;
        // The compiler's current class is saved here and set back in the outer finally, so a
        // nested compile of another function cannot leave the caller's class changed.
        Object_assign_hard(ref X_Saved_class, ((C_Compiler)X_Ccomp.Obj).F_Current_class.Obj);
        try
        {
            Object_assign_hard(ref ((C_Compiler)X_Ccomp.Obj.write).F_Current_class, THIS.Do.M_Class().Obj);
            ((C_Compiler)X_Ccomp.Obj).F_Current_class.Ref_dec_hard();
            // The parser line is moved to F_Line_start so that errors report lines inside this
            // function; the inner finally puts the original line back.
            long temp_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            try
            {
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;
            Object_assign_hard(ref X_Called_class, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
            if( ((C_Compiler)X_Ccomp.Obj).F_Verbose2 ) Write( Localize_str[ 82 + C_Fun.First_localize_item_C_Fun ] + ": " + ((C_Type)X_Called_class.Obj).F_Names.get_str(0) + "." + THIS.Do.M_Whole_name(  ) + ", " + "Line_start" + " = " + Str( (double)(((C_Fun)THIS.hard_link.Obj).F_Line_start) ) + ", " + "Line_end" + " = " + Str( (double)(((C_Fun)THIS.hard_link.Obj).F_Line_end) ) + ", " + "Total_fn" + " = " + Str( (double)(((C_Fun)THIS.hard_link.Obj).F_Total_fn) ) + "\u000D" + "\u000A");
            // Each name in F_Wait_names_f is looked up in this function's class with
            // M_Find_fun(name, true) before the body is compiled.
            for( int _jj = ((C_Fun)THIS.hard_link.Obj).F_Wait_names_f.Count, _g = 0; _g < _jj; _g ++ )
            {
                FnName = ((C_Fun)THIS.hard_link.Obj).F_Wait_names_f.get_str(_g);

                if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
                ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_fun( FnName, true );
            }
            for( int _gg = ((C_Fun)THIS.hard_link.Obj).F_Depends.Count, _gd = 0; _gd < _gg; _gd ++ )
            {
                X_Fn_name = ((C_Fun)THIS.hard_link.Obj).F_Depends.get_str(_gd);

                if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
                // Only dependencies in the form Type.Member are checked; names without a dot are
                // skipped.
                if( "." .Length > 0 && X_Fn_name.IndexOf(".") >= 0 ) 
                {
                    // Substring here takes an inclusive end index: for "T.M" the dot is at 1, so
                    // TName is Substring(0, 0) = "T" and MName is Substring(2, 2) = "M".
                    TName = Substring(X_Fn_name, 0, (int)(X_Fn_name.IndexOf(".") - 1));
                    Object_assign_hard(ref X_D, ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_type( TName ).Obj);
                    X_D.Ref_dec_hard();

                    MName = Substring(X_Fn_name, (int)(X_Fn_name.IndexOf(".") + 1), X_Fn_name.Length - 1);
                    Object_assign_hard(ref X_F, ((C_Type)X_D.Obj).Do.M_Find_fun( MName, true ).Obj);
                    X_F.Ref_dec_hard();


                    // The function that M_Find_fun returns must belong to the named type itself;
                    // if it belongs to another class, an error is reported using that class's
                    // first name and the function's whole name.
                    if( ((C_Fun)X_F.Obj).Do.M_Class().Obj != X_D.Obj ) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[ 83 + C_Fun.First_localize_item_C_Fun ] + ": " + ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Names.get_str(0) + "." + ((C_Fun)X_F.Obj).Do.M_Whole_name(  ) );
                }
            }
            // The import count is recorded before the debug imports are appended, so the loop
            // after M_compile_function can remove exactly the entries added here.
            X_Import_count = ((C_Type)X_Called_class.Obj).F_Import_.Count;
            if( ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(21) )
            {
                for( int _kk = ((C_Type)X_Called_class.Obj).F_Debug_import_.Count, _k = 0; _k < _kk; _k ++ )
                {
                    Object_assign_hard(ref X_Debug_import, ((C_Type)X_Called_class.Obj).F_Debug_import_.get_obj(_k).Obj);

                    if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
                    ((C_Type)X_Called_class.Obj.write).F_Import_.Add(X_Debug_import);
                }
            }
            THIS.Do.M_compile_function(  );

            // Entries at indices X_Import_count and above are deleted from the end back down,
            // which returns F_Import_ to its state before the debug imports were added.
            long X_Last_import = ((long)(((C_Type)X_Called_class.Obj).F_Import_.Count) - (long)(1));
            long X_Stop_import = ((long)(X_Import_count) - (long)(1));
            for(  X_Import_index = X_Last_import; X_Import_index > X_Stop_import; X_Import_index -- )
            {
                if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
                ((C_Type)X_Called_class.Obj).F_Import_.Delete( (int)(X_Import_index) );
            }

            // F_Waiting_ holds groups of functions, and a none entry comes before each group;
            // F_Lines_waiting gives the line at the same index as that none entry.
            for( int _xx = ((C_Fun)THIS.hard_link.Obj).F_Waiting_.Count, _h = 0; _h < _xx; _h ++ )
            {
                Object_assign_hard(ref X_Waiting_fun, ((C_Fun)THIS.hard_link.Obj).F_Waiting_.get_obj(_h).Obj);

                if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
                // A group starts at a none entry whose next entry is not none; for [none, A, B,
                // none] the group at index 0 is "A, B".
                if( Is_none(X_Waiting_fun) && !Is_none(((C_Fun)THIS.hard_link.Obj).F_Waiting_.get_obj(_h + 1)) )
                {
                    long X_Waiting_line = ((C_Fun)THIS.hard_link.Obj).F_Lines_waiting.get_int(_h);
                    position = "";
                    long X_From = ((long)(_h) + 1);
                    long X_Last_waiting = ((long)(((C_Fun)THIS.hard_link.Obj).F_Waiting_.Count) - (long)(1));
                    long X_Stop_waiting = ((long)(X_Last_waiting) + (long)(1));
                    for(  X_Next_index = X_From; X_Next_index < X_Stop_waiting; X_Next_index ++ )
                    {
                        if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
                        if( Is_none(((C_Fun)THIS.hard_link.Obj).F_Waiting_.get_obj((int)(X_Next_index))) ) break;
                        position = position + ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Waiting_.get_obj((int)(X_Next_index)).Obj).Do.M_Whole_name(  ) + ", ";
                    }
                    // Removes the final ", " from the collected names; position cannot be empty
                    // here because the entry at _h + 1 is known not to be none.
                    position = Substring(position, 0, position.Length - 1 - 2);
                    // When the collected names contain a comma, several functions are reported
                    // with messages 84-86; a single name uses messages 87-89.
                    if( "," .Length > 0 && position.IndexOf(",") >= 0 ) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[ 84 + C_Fun.First_localize_item_C_Fun ] + ": " + position + " " + Localize_str[ 85 + C_Fun.First_localize_item_C_Fun ] + " " + THIS.Do.M_Whole_name(  ) + " (" + Localize_str[ 86 + C_Fun.First_localize_item_C_Fun ] + " " + Str( (double)(X_Waiting_line) ) + ")");
                    else ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[ 87 + C_Fun.First_localize_item_C_Fun ] + " " + position + " " + Localize_str[ 88 + C_Fun.First_localize_item_C_Fun ] + " " + THIS.Do.M_Whole_name(  ) + " (" + Localize_str[ 89 + C_Fun.First_localize_item_C_Fun ] + " " + Str( (double)(X_Waiting_line) ) + ")");
                }
            }
            ((C_Fun)THIS.hard_link.Obj).F_Waiting_.Clear(  );
            ((C_Fun)THIS.hard_link.Obj).F_Lines_waiting.Clear(  );
            // This check runs only when the function has an ancestor and some statement in the
            // body, at any depth, calls the ancestor.
            if( !Is_none(((C_Fun)THIS.hard_link.Obj).F_Ancestor_) && THIS.Do.M_calls_base_method( ((C_Fun)THIS.hard_link.Obj).F_Block ) )
            {
                // If the first statement is not itself the ancestor call, in the same form that
                // M_calls_base_method looks for, then return statements in the body cause error
                // 90.
                if( ((C_Statement)((C_Fun)THIS.hard_link.Obj).F_Block.get_obj(0).Obj).F_Work != 0 || ((C_Expr)((C_Assign)As_obj( ((C_Fun)THIS.hard_link.Obj).F_Block.get_obj(0), C_Assign.NoneObj_C_Assign.hard_link ).Obj).F_Dest.Obj).F_Operation != 3 || (object)(((C_Expr)((C_Assign)As_obj( ((C_Fun)THIS.hard_link.Obj).F_Block.get_obj(0), C_Assign.NoneObj_C_Assign.hard_link ).Obj).F_Dest.Obj).F_Fun_.Obj) != (object)(((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj) )
                {
                    if( C_Fun.M_return_statements_present( ((C_Fun)THIS.hard_link.Obj).F_Block ) ) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[ 90 + C_Fun.First_localize_item_C_Fun ] );
                }
            }
            // The ambiguous-return check runs unless modifier flag 2 is set; it starts at the
            // top-level block with ending set to true.
            if( !((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2) ) THIS.Do.M_check_ambiguous_ret( false, ((C_Fun)THIS.hard_link.Obj).F_Block, true );
            if( ((C_Compiler)X_Ccomp.Obj).F_Verbose2 ) Write( Localize_str[ 91 + C_Fun.First_localize_item_C_Fun ] + ": " + ((C_Type)X_Called_class.Obj).F_Names.get_str(0) + "." + THIS.Do.M_Whole_name(  ) + "\u000D" + "\u000A");
            }
            finally
            {
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = temp_Line;
            }
        }
         finally
        {
            // The compiler's current class is restored even when compilation throws, so the class
            // the caller had in place before this compile remains in effect.
            Object_assign_hard(ref ((C_Compiler)X_Ccomp.Obj.write).F_Current_class, X_Saved_class.Obj);
        }
        }
        catch (OutOfMemoryException X_Exception)
        {
        Any_exception( X_Exception );
        // An OutOfMemoryException is reported through Any_exception and rethrown only while
        // Recursion_counter shows an enclosing guarded call; at depth 1 or less it is swallowed.
        if( Recursion_counter > 1 ) throw;

        }
        finally
        {
            // The hard references taken during the method are released here on every exit path,
            // including the early return for overloaded functions.
            X_Ccomp.Ref_dec_hard();
            X_Called_class.Ref_dec_hard();
            X_D.Ref_dec_hard();
            X_F.Ref_dec_hard();
            X_Debug_import.Ref_dec_hard();
            X_Waiting_fun.Ref_dec_hard();
        }
    }

    /// <summary>
    /// Reports "Ambiguous ==&gt; statement" for every work-7 statement on the path of statements
    /// that end a block. At each level, only the last statement of the block is followed into its
    /// own sub-block. X_Is_case marks a block whose statements are branches.
    /// </summary>
    public virtual void M_check_ambiguous_ret( bool X_Is_case, ArrayObjHard X_B, bool X_Is_ending )
    {
        // The depth check runs before the increment and outside the try, so a rejected call does
        // not reach the finally that decrements Recursion_counter.
        if( Recursion_counter > Max_recursion_deep ) throw new TooDeepRecursionException();
        Recursion_counter ++;

        Ref_obj St = C_Statement.NoneObj_C_Statement.hard_link;
        try
        {

        // An empty block or one that is not in ending position has nothing to check.
        if( !X_Is_ending || X_B.Count == 0 ) return ;
        int _i;
        int _ss;
        int _ii;
        int _q;
        long X_Saved_line;
        byte[] _arr1;
        if( X_Is_case ) 
        {
            for( _i = X_B.Count, _ss = 0; _ss < _i; _ss ++ )
            {
                Object_assign_hard(ref St, X_B.get_obj(_ss).Obj);

                if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
                _arr1 = new byte[] {12, 17};

                // Each branch is checked as an ending block, except one whose kind is 12 or 17 and
                // whose sub-block is not empty; an empty sub-block returns at once in the
                // recursive call.
                if( !ArrayContains( _arr1, ((C_Statement)St.Obj).F_Work ) || ((C_Statement)St.Obj).F_Block_.Count <= 0 ) THIS.Do.M_check_ambiguous_ret( false, ((C_Statement)St.Obj).F_Block_, true );
            }
            return ;
        }
        for( _ii = X_B.Count, _q = 0; _q < _ii; _q ++ )
        {
            Object_assign_hard(ref St, X_B.get_obj(_q).Obj);

            if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
            if( ((C_Statement)St.Obj).F_Work == 7 )
            {
                if( X_Is_ending ) 
                {
                    // The parser line is set to the statement's line only while the error is
                    // raised, so the message points at that statement; the finally restores the
                    // line.
                    X_Saved_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    try
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Statement)St.Obj).F_Line;
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( "Ambiguous ==> statement" );
                    }
                    finally
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = X_Saved_line;
                    }

                }
            }
        }
        _arr1 = new byte[] {12, 17};

        // The descent stops when the last statement is of kind 12 or 17.
        if( ArrayContains( _arr1, ((C_Statement)X_B.get_obj(X_B.Count - 1).Obj).F_Work ) ) return ;
        // Otherwise the check descends into the last statement's sub-block, and that block is
        // treated as a list of branches when the statement's kind is 8.
        THIS.Do.M_check_ambiguous_ret( ((C_Statement)X_B.get_obj(X_B.Count - 1).Obj).F_Work == 8, ((C_Statement)X_B.get_obj(X_B.Count - 1).Obj).F_Block_, true );
        }
        catch (TooDeepRecursionException X_Exception)
        {
        Any_exception( X_Exception );
        // When the depth limit is exceeded, a nested call rethrows so the exception reaches the
        // outermost guarded frame, which reports it and returns normally.
        if( Recursion_counter > 1 ) throw;

        }
        finally
        {
            Recursion_counter --;
            St.Ref_dec_hard();
        }
    }

    /// <summary>
    /// Searches the statement tree depth-first and returns true as soon as a statement assigns from
    /// an operation-3 expression whose F_Fun_ is this function's ancestor.
    /// </summary>
    public virtual bool M_calls_base_method( ArrayObjHard X_St )
    {
        if( Recursion_counter > Max_recursion_deep ) throw new TooDeepRecursionException();
        Recursion_counter ++;

        bool Result = false;
        Ref_obj St = C_Statement.NoneObj_C_Statement.hard_link;
        try
        {

        for( int _n = X_St.Count, _u = 0; _u < _n; _u ++ )
        {
            Object_assign_hard(ref St, X_St.get_obj(_u).Obj);

            if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
            // F_Work == 0 is tested first, so the As_obj cast to C_Assign is evaluated only for
            // statements of that kind.
            if( ((C_Statement)St.Obj).F_Work == 0 && ((C_Expr)((C_Assign)As_obj( St, C_Assign.NoneObj_C_Assign.hard_link ).Obj).F_Dest.Obj).F_Operation == 3 && (object)(((C_Expr)((C_Assign)As_obj( St, C_Assign.NoneObj_C_Assign.hard_link ).Obj).F_Dest.Obj).F_Fun_.Obj) == (object)(((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj) )
            {
                Result = true;
                return Result;
            }
            // Nested blocks are searched only while no match has been found, and a true result
            // from a sub-block ends the whole search.
            if( ((C_Statement)St.Obj).F_Block_.Count > 0 ) 
            {
                Result = THIS.Do.M_calls_base_method( ((C_Statement)St.Obj).F_Block_ );
                if( Result ) return Result;
            }
        }
        return Result;
        }
        catch (TooDeepRecursionException X_Exception)
        {
        Any_exception( X_Exception );
        // At the outermost level, exceeding the depth limit is treated as no base call found.
        if( Recursion_counter > 1 ) throw;

        return false;
        }
        finally
        {
            Recursion_counter --;
            St.Ref_dec_hard();
        }
    }

    /// <summary>
    /// Moves the parser back to the function's recorded start line and position, then reads the
    /// native code if it has not yet been read. The code is interpreted for copy directives before
    /// a closing dot is required, and the line after that becomes F_Line_end.
    /// </summary>
    public virtual void M_compile_native_function()
    {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_Pos_start;
        ((C_Fun)THIS.hard_link.Obj.write).F_Line_native = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
        // The native text is scanned only once: when F_Native_code already holds text, the parser
        // is not advanced over it again.
        if( "" .Equals(((C_Fun)THIS.hard_link.Obj).F_Native_code) ) ((C_Fun)THIS.hard_link.Obj.write).F_Native_code = THIS.Do.M_Scan_string_const( 12 );
        THIS.Do.M_Interprete_native_code( C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse) );
        if( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line() ) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(  );
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
        ((C_Fun)THIS.hard_link.Obj.write).F_Line_end = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
    }

    /// <summary>
    /// Splits the native code into CRLF-separated lines and handles each ///copy line. The
    /// compiler's F_Copy_for_class list is kept aligned index by index with F_Copy_files, so that
    /// each copied file is tagged with the class that requested it.
    /// </summary>
    public virtual void M_Interprete_native_code( Ref_obj X_Ccomp )
    {
        DynAStr X_Lines = new DynAStr();
        string X_Line = "";
        long X_Copy_count = 0;
        Ref_obj X_No_class = C_Type.NoneObj_C_Type.hard_link;
        long _i = 0;
        long _ii = 0;
        try
        {
            X_Lines.Delete_range( 0, 2147483647 );
            C_String_functions.M_Split( X_Lines, ((C_Fun)THIS.hard_link.Obj).F_Native_code, "" + (char)(13) + (char)(10) );

            for( int _jjj = X_Lines.Count, _jj = 0; _jj < _jjj; _jj ++ )
            {
                X_Line = X_Lines.get_str(_jj);

                if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
                // The directive is matched without regard to case, and lines beginning with
                // "///copy-" are excluded.
                if( C_String_functions.M_Starting( C_String_functions.M_Lower( X_Line ), "///copy" ) && !C_String_functions.M_Starting( C_String_functions.M_Lower( X_Line ), "///copy-" ) ) 
                {
                    // The argument is taken from just after the "///copy " prefix and trimmed,
                    // using the inclusive-end Substring.
                    X_Line = C_String_functions.M_Trim( Substring(X_Line,  "///copy ".Length, X_Line.Length - 1) );
                    X_Copy_count = ((C_Compiler)X_Ccomp.Obj).F_Copy_files.Count;
                    Object_assign_hard(ref X_No_class, C_Type.NoneObj_C_Type.hard_link.Obj);

                    // Copy files that do not yet have an owner get a none class; for example, with
                    // 3 files and 1 owner, 2 none entries are added so both lists have 3 entries.
                    long X_First_class = ((C_Compiler)X_Ccomp.Obj).F_Copy_for_class.Count;
                    long X_Stop_class = ((long)(X_Copy_count) - (long)(1)) + 1;
                    for( _i = X_First_class; _i < X_Stop_class; _i ++ )
                    {
                        if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
                        ((C_Compiler)X_Ccomp.Obj.write).F_Copy_for_class.Add( X_No_class );
                    }
                    // The directive's file is passed to M_file_to_copy twice, first with false and
                    // then with true.
                    C_Fun.M_file_to_copy( X_Line, X_Ccomp, false );
                    C_Fun.M_file_to_copy( X_Line, X_Ccomp, true );

                    // Every file added by the two calls gets this function's class; continuing the
                    // example, if the file count grows to 5, two entries for this class are
                    // appended.
                    long X_First_new = ((C_Compiler)X_Ccomp.Obj).F_Copy_for_class.Count;
                    long X_Stop_new = ((long)(((C_Compiler)X_Ccomp.Obj).F_Copy_files.Count) - (long)(1)) + 1;
                    for( _ii = X_First_new; _ii < X_Stop_new; _ii ++ )
                    {
                        if ((global_activity_counter -= 1) < 0) { check_long_operation(); }
                        ((C_Compiler)X_Ccomp.Obj.write).F_Copy_for_class.Add( THIS.Do.M_Class() );
                    }
                }
            }
        }
        catch (OutOfMemoryException X_Exception)
        {
        Any_exception( X_Exception );
        // The same report-and-rethrow rule for OutOfMemoryException applies here as in M_Compile,
        // and the finally block clears the split lines either way.
        if( Recursion_counter > 1 ) throw;

        }
        finally
        {
            X_Lines.Clear(  );
            X_No_class.Ref_dec_hard();
        }
    }
}
} // end of namespace AL4_project
