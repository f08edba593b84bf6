/*
 * Emits Pascal-syntax source lines for generated types into the generator's line list F_im, and
 * reports whether a class sees a unit through its import lists. M_gen_method_new writes a
 * New_<name> function in this order: a header, an allocation step, the field-initialization text
 * built by M_gen_init_fields, the base-class create lines written by M_gen_create_base, and
 * optionally a New_Noneclass_ companion. M_gen_init_fields and M_gen_create_base first recurse
 * along F_Base_, so ancestor output comes before the class's own. Both share the
 * AL4_system.Recursion_counter depth guard, incremented on entry and decremented in finally. Hard
 * references held in locals are released in finally blocks, and F_new_init is saved and restored
 * around its temporary use.
 */
using System;

using AL4;
using static AL4.AL4_object;


namespace AL4_project
{
    public unsafe partial class Methods_C_Generator : Methods_AL4_object
    {
        /// <summary>
        /// Writes comment lines and a Remove_test_data call that drops an overridden ancestor
        /// method's source line range from the base class's test data.
        /// </summary>
        public virtual void M_remove_overridden_method_lines_from_tests_of_base(Ref_obj X_F)
        {
            const string sccfn = "C_Generator.M_remove_overridden_method_lines_from_tests_of_base";

            // Starts as the shared none object's hard link, so the release in finally is valid
            // even if the assignment below never runs.
            Ref_obj   F_Anc   = C_Fun.NoneObj_C_Fun.hard_link;
            string    Ancestor_NAME;
            string    BASECLASSNAME;
            string    THISFUNNAME;

            try
            {
                try
                {
                    // Takes a hard reference to the ancestor method; the finally block drops it.
                    Object_assign_hard(ref F_Anc, ((        C_Fun)(   X_F?.Obj)).F_Ancestor_?.Obj);
                    // Nothing is written when there is no ancestor, or when the ancestor's class
                    // is not the very object stored as F_Base_ of X_F's class. The check compares
                    // by reference, so ancestors found further up the chain are ignored.
                    if(  AL4_system.Is_none                          (F_Anc)
                       || ((          C_Fun)(        F_Anc?.Obj)).Do.M_Class()?.Obj
                           != ((   C_Type)(((         C_Fun)(      X_F?.Obj)).Do.M_Class()?.Obj)).F_Base_?.Obj)
                        return;
        
                    // The three whole names feed only the explanatory comment lines below.
                    Ancestor_NAME = ((C_Fun)(F_Anc?.Obj)).Do.M_Whole_name();
                    BASECLASSNAME = ((       C_Type)(((C_Type)(((C_Fun)(X_F?.Obj)).Do.M_Class()?.Obj)).F_Base_?.Obj)).Do.M_Whole_name();
                    THISFUNNAME   = ((C_Fun)(X_F?.Obj)).Do.M_Whole_name();
                    
                    ((C_Generator)THIS?.write).F_im.Add(C_Generator.M_sp(4) + "//--- remove ancestor method " + Ancestor_NAME  );
                    ((C_Generator)THIS?.write).F_im.Add(C_Generator.M_sp(4) + "// from test data of class " + BASECLASSNAME     );
                    ((C_Generator)THIS?.write).F_im.Add(C_Generator.M_sp(4) + "// (method "                 + THISFUNNAME       + ")");
    
                    ((C_Generator)THIS?.write).F_im.Add(C_Generator.M_sp(4) + "AL4.Remove_test_data(unit"
                                        + ((C_Type)(((C_Type)(((C_Fun)(X_F?.Obj)).Do.M_Class()?.Obj)).F_Base_?.Obj)).F_Final_name
                                        + ".test_lines, "
                                        + AL4.AL4_system.Str(((C_Fun)(F_Anc?.Obj)).F_Line_start) + ", " + AL4.AL4_system.Str(((C_Fun)(F_Anc?.Obj)).F_Line_end)+");");
                }
                catch(OutOfMemoryException except)
                {
                    // Reports out-of-memory through the shared handler. Nested calls, where the
                    // counter is above 1, rethrow so an outer frame handles the error; at top
                    // level the method just stops writing.
                    AL4.AL4_system.Any_exception(except);
                    if(AL4.AL4_system.Recursion_counter > 1)
                        throw;
                    
                    return;
                }
            }
            finally
            {
                // Releases the ancestor reference, or the none object's link if the assignment did
                // not happen.
                F_Anc?.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Writes a complete New_&lt;final name&gt; constructor for type X_C. When M_do_need_none
        /// allows, it also writes a New_Noneclass_ function that returns a fresh NoneClass_
        /// instance.
        /// </summary>
        public virtual void M_gen_method_new(Ref_obj X_C)
        {
            const string sccfn = "C_Generator.M_gen_method_new";

            try
            {
                    string INIT;
                    
                    ((C_Generator)THIS?.write).F_im.Add("function New_"+((C_Type)(X_C?.Obj)).F_Final_name+": ");
                    
                    // For a structure whose final name does not start with lowercase s, and with
                    // F_kol non-negative, the return type gets a P prefix. A structure named Rec
                    // yields function New_Rec: PRec; while a class named Rec yields function
                    // New_Rec: Rec;. Both edits change the last line in place through set_str.
                    if(((C_Type)(X_C?.Obj)).F_Kind == (int)6/*STRUCTURE*/
                       && THIS?.F_kol >= 0
                       && ! "s".Equals(AL4.AL4_system.Single_symbol(((       C_Type)(X_C?.Obj)).F_Final_name, 0))
                      )
                    {
                        ((C_Generator)THIS?.write).F_im.set_str(THIS.F_im.Count - 1, THIS.F_im.get_str(THIS.F_im.Count - 1) + "P");
                    }
    
                    ((C_Generator)THIS?.write).F_im.set_str(THIS.F_im.Count - 1, THIS.F_im.get_str(THIS.F_im.Count - 1) + ((C_Type)(X_C?.Obj)).F_Final_name+";");
                    ((C_Generator)THIS?.write).F_im.Add("begin ");

                    // Structures named with a leading s are zeroed in place with Zero_structure.
                    // Other types are allocated, through New(Result, Create) when F_kol is
                    // non-negative or through <name>.Create otherwise.
                    if(((C_Type)(X_C?.Obj)).F_Kind == (int)6/*STRUCTURE*/
                       &&"s".Equals(AL4.AL4_system.Single_symbol(((           C_Type)(X_C?.Obj)).F_Final_name, 0))
                      )
                    {                   
                        ((C_Generator)THIS?.write).F_im.Add("    Zero_structure(Result, Sizeof("+((C_Type)(X_C?.Obj)).F_Final_name+"));");
                    }
                    else
                    {
                        if(THIS?.F_kol >= 0)
                            ((C_Generator)THIS?.write).F_im.Add("    New(Result, Create);");
                        else
                            ((C_Generator)THIS?.write).F_im.Add("    Result := "+((C_Type)(X_C?.Obj)).F_Final_name+".Create;");
                    }
                    
                    // Field initialization comes back as one multi-line string, added as a single
                    // F_im entry. Passing false includes base-class fields and initializers.
                    INIT = THIS?.Do.M_gen_init_fields(X_C, false);
    
                    ((C_Generator)THIS?.write).F_im.Add(INIT);
                    
                    // Runs after the field initializers, so base create assignments appear after
                    // the field defaults in the generated body.
                    THIS?.Do.M_gen_create_base(X_C);
                    
                    ((C_Generator)THIS?.write).F_im.Add("end;" + '\r' + '\n');
                    
                    // The none companion is skipped for s-prefixed structures even when
                    // M_do_need_none is true. Both skip paths leave the same two explanatory
                    // comment lines instead.
                    if(THIS.Do.M_do_need_none(X_C))
                    {
                        if (!(((C_Type)(X_C?.Obj)).F_Kind == (int)6/*STRUCTURE*/
                            &&"s".Equals(AL4.AL4_system.Single_symbol(((       C_Type)(X_C?.Obj)).F_Final_name, 0))
                            )
                        )
                        {
                            ((C_Generator)THIS?.write).F_im.Add("function New_Noneclass_" + ((C_Type)(X_C?.Obj)).F_Final_name 
                                                    + ": NoneClass_"       + ((C_Type)(X_C?.Obj)).F_Final_name 
                                                    + "; // in class "    + ((C_Type)(X_C?.Obj)).F_Names.get_str(0)
                                            );
                            ((C_Generator)THIS?.write).F_im.Add("begin ");
                            
                            // Uses the same allocation choice as the main constructor, keyed on
                            // F_kol.
                            if(THIS?.F_kol >= 0)
                                ((C_Generator)THIS?.write).F_im.Add("    New(Result, Create);");
                            else
                                ((C_Generator)THIS?.write).F_im.Add("    Result := Noneclass_"+((C_Type)(X_C?.Obj)).F_Final_name+".Create;");
                                
                            
                            ((C_Generator)THIS?.write).F_im.Add("end;");
                        }
                        else
                        {
                            ((C_Generator)THIS?.write).F_im.Add("// class " + ((C_Type)(X_C?.Obj)).F_Names.get_str(0) + " need not NONE, do not generate");
                            ((C_Generator)THIS?.write).F_im.Add("// function New_Noneclass_" + ((C_Type)(X_C?.Obj)).F_Final_name);                            
                        }
                    }
                    else
                    {
                        ((C_Generator)THIS?.write).F_im.Add("// class " + ((C_Type)(X_C?.Obj)).F_Names.get_str(0) + " need not NONE, do not generate");
                        ((C_Generator)THIS?.write).F_im.Add("// function New_Noneclass_" + ((C_Type)(X_C?.Obj)).F_Final_name);
                    }
            }
            catch(OutOfMemoryException except)
            {
                // Rethrows when nested; otherwise swallows the error, leaving whatever lines were
                // already added.
                AL4.AL4_system.Any_exception(except);
                if(AL4.AL4_system.Recursion_counter > 1)
                    throw;
            }
        }

        /// <summary>
        /// Returns true when X_Unit appears in the import, debug-import or back-import list of
        /// X_Class or of any ancestor reached through F_Base_.
        /// </summary>
        public virtual bool M_Importing(Ref_obj X_Class, Ref_obj X_Unit)
        {
            const string sccfn = "C_Generator.M_Importing";

            bool M_Importing_v = false;

            Ref_obj  T       = C_Type.NoneObj_C_Type.hard_link;

            try
            {
                
                // Reference comparison: passing the same object as class and unit returns false at
                // once, so a class never counts as importing itself.
                if(X_Unit?.Obj == X_Class?.Obj)
                    return M_Importing_v;
                    
                Object_assign_hard(ref T, X_Class?.Obj);

                
                // Walks at most 1000 levels of the base chain. If the chain is longer, or loops
                // back on itself, the walk stops and false is returned.
                for(uint Mm=1; Mm<1000+1; Mm++)
                {
                    // Decrements the global activity counter and calls the long-operation check
                    // when it goes negative; the same pattern appears in every loop here.
                    if(-- AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    
                    // Reaching the none object past the root of the hierarchy means no class in
                    // the chain imports the unit.
                    if(AL4_system.Is_none(T))
                        return M_Importing_v;
                    
                    // IndexOf looks for the unit reference in each list; a match in any of the
                    // three lists ends the search with true.
                    if(((C_Type)(T?.Obj)).F_Import_.IndexOf(X_Unit) >= 0)
                    {
                        M_Importing_v = true;
                        return M_Importing_v;
                    }
                    
                    if(((C_Type)(T?.Obj)).F_Debug_import_.IndexOf(X_Unit) >= 0)
                    {
                        M_Importing_v = true;
                        return M_Importing_v;
                    }
                    if(((C_Type)(T?.Obj)).F_Back_import_.IndexOf(X_Unit) >= 0)
                    {
                        M_Importing_v = true;
                        return M_Importing_v;
                    }
                    // When the compiler's F_TEST_value is set, the test-import list is also
                    // consulted. That list is read on X_Class itself each time, not on the
                    // ancestor T being visited.
                    if(! ((C_Compiler)(THIS.F_Comp?.Obj)).F_TEST_value)
                        Object_assign_hard(ref T, ((C_Type)(T?.Obj)).F_Base_?.Obj);
                    else
                    {
                        if(((C_Type)(X_Class?.Obj)).F_Test_import_.IndexOf(X_Unit) >= 0)
                        {
                            M_Importing_v = true;
                            return M_Importing_v;
                        }
    
                        Object_assign_hard(ref T, ((C_Type)(T?.Obj)).F_Base_?.Obj);
                    }
                }
                
                return M_Importing_v;
            }
            finally
            {
                // Releases the hard reference T holds at exit, whichever ancestor it then points
                // to.
                T?.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Appends the lines that apply each class's create-base initializer (F_Create_base) to
        /// Result, from the root ancestor down to X_Class. It then rewrites its own new lines so
        /// they assign through Result.
        /// </summary>
        public virtual void M_gen_create_base(Ref_obj X_Class)
        {
            const string sccfn = "C_Generator.M_gen_create_base";
            
            // The depth check runs before the increment and outside the try, so a throw here
            // leaves the counter untouched and nothing decrements it.
            if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
                        throw new AL4.TooDeepRecursionException();

            AL4.AL4_system.Recursion_counter ++;

            long     EEL;
            Ref_obj  F     = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj  A     = C_Assign.NoneObj_C_Assign.hard_link;
            long     I;
            string   S="";
            long     P;

            try
            {
                    // Recursing first puts all ancestor initializers above this class's lines.
                    if(! AL4_system.Is_none(((C_Type)(X_Class?.Obj)).F_Base_))
                        THIS?.Do.M_gen_create_base(((C_Type)(X_Class?.Obj)).F_Base_);
    
                    // Marks where this class's own lines begin. Only lines from here on are
                    // rewritten below, because each ancestor call already rewrote its own lines.
                    EEL = THIS.F_im.Count;
                    
                    // Holds the caller's F_new_init so it can be restored once this class's
                    // initializer is generated.
                    Ref_obj SAVE_new_init = C_Expr.NoneObj_C_Expr.hard_link;
                    Object_assign_hard(ref SAVE_new_init, THIS?.F_new_init?.Obj);
                    
                    try
                    {                    
                        // F_new_init passes this class's create-base source expression to
                        // M_gen_init_new_obj. A none value means nothing to initialize; the early
                        // return still runs both finally blocks, restoring F_new_init and the
                        // counter.
                        Object_assign_hard(ref ((C_Generator)THIS.write).F_new_init, ((C_Assign)(((   C_Type)(X_Class?.Obj)).F_Create_base?.Obj)).F_Source?.Obj);
                        if(AL4_system.Is_none(THIS?.F_new_init))
                            return;
        
                        ((C_Generator)THIS?.write).F_im.Add("");
                        ((C_Generator)THIS?.write).F_im.Add(C_Generator.M_sp(4) + "//-------- init base: "+((C_Type)(X_Class?.Obj)).Do.M_Whole_name());
                        
                        // Builds a throwaway function named temp, sharing the class's parse data,
                        // to own the synthetic assignment.
                        Object_assign_hard(ref F, C_Fun.New().Obj);
                        Object_assign_hard(ref ((C_Fun)(F.Obj.write)).F_Parse, ((C_Type)(X_Class?.Obj)).F_Parse?.Obj);
                        ((C_Fun)(F.Obj.write)).F_A_Name_1 = "temp";
                        ((C_Fun)(F.Obj)).Do.CONSTRUCT();
                        
                        Object_assign_hard(ref A, C_Assign.New().Obj);
                        ((C_Assign)(A.Obj.write)).F_Line = 0;
                        ((C_Assign)(A.Obj.write)).F_Pos  = 0;
                        
            
                        Object_assign_weak(ref ((C_Assign)(A.Obj.write)).F_Function_, F?.Obj);
    
                        ((C_Assign)(A.Obj.write)).F_Level = 0;
    
                        // The destination is a FIELD expression over a new variable typed as
                        // X_Class. After construction the variable is renamed Result, so the
                        // generated text targets the constructor's Result.
                        Object_assign_hard(ref ((C_Assign)(A.Obj.write)).F_Dest, C_Expr.New().Obj);
                        ((C_Expr)(((C_Assign)(A.Obj)).F_Dest.Obj.write)).F_Operation = (byte)7/*FIELD*/;
                        
                        Object_assign_hard(ref ((C_Expr)(((C_Assign)(A.Obj)).F_Dest.Obj.write)).F_Var_arg, C_Var.New().Obj);
                        ((C_Var)(((C_Expr)(((C_Assign)(A.Obj)).F_Dest.Obj)).F_Var_arg.Obj.write)).F_Line = 0;
                        // A weak type link: the variable holds no reference on X_Class.
                        Object_assign_weak(ref ((C_Var)(((C_Expr)(((C_Assign)(A.Obj)).F_Dest.Obj)).F_Var_arg.Obj.write)).F_Type_, X_Class?.Obj);
    
                        ((C_Var)(((C_Expr)(((C_Assign)(A.Obj)).F_Dest.Obj)).F_Var_arg.Obj)).Do.CONSTRUCT();
                        
                        ((C_Statement)(A.Obj)).Do.CONSTRUCT();
                        
                        ((C_Var)(((C_Expr)(((C_Assign)(A.Obj)).F_Dest.Obj)).F_Var_arg.Obj)).Do.M_Set_final_name("Result");
                        
                        ((C_Generator)THIS?.write).F_im.Add(THIS?.Do.M_gen_init_new_obj(A));
                    }
                    finally
                    {
                        // Restores the caller's F_new_init on every exit from the inner block,
                        // including the early return.
                        Object_assign_hard(ref ((C_Generator)THIS.write).F_new_init, SAVE_new_init?.Obj);
                    }
                    
                    
                    // The bound Count - 1 + 1 equals Count, so every line from EEL to the end is
                    // checked.
                    for(I=EEL; I<THIS?.F_im.Count - 1+1; I++)
                    {
                        if(-- AL4_system.global_activity_counter < 0)
                            AL4_system.check_long_operation();
                        
                        S=THIS?.F_im.get_str((int)I);
                        // Lines whose first two characters are //, such as the init base header,
                        // are left unchanged.
                        if(AL4_system.CompareSubstrWithStr(S, 0, 1, "//") != 0)
                        {
                            // A line with the eight-character marker .write). after its first
                            // character becomes four spaces, then Result, then the text from
                            // offset P + 7 (the marker's closing dot). For example
                            // ((x.write).F_Size := 3; becomes     Result.F_Size := 3;. A marker at
                            // position 0 is not rewritten.
                            P = (S).IndexOf(".write).");
                            if(P > 0)
                            {
                                ((C_Generator)THIS?.write).F_im.set_str((int)I, C_Generator.M_sp(4) + "Result" + AL4_system.Substring(S, (int)(P+8 -2+1), S.Length-1));
                            }
                        }
                    }
            }
            catch(OutOfMemoryException except)
            {
                // Nested frames rethrow, so the failure unwinds the whole base recursion; the
                // outermost frame returns with the lines already written.
                AL4.AL4_system.Any_exception(except);
                if(AL4.AL4_system.Recursion_counter > 1)
                    throw;
                return;

            }
            catch(AL4.TooDeepRecursionException except)
            {
                // Too-deep recursion is handled the same way as out-of-memory: report, rethrow
                // when nested, otherwise return.
                AL4.AL4_system.Any_exception(except);
                if(AL4.AL4_system.Recursion_counter > 1)
                    throw;
                
                return;
            }
            finally
            {
                // Pairs with the increment at entry and runs on every exit after it.
                AL4.AL4_system.Recursion_counter--;

                // Releases the temporary function and assignment; if generation stopped early,
                // they still point to the shared none objects.
                F?.Ref_dec_hard();
                A?.Ref_dec_hard();
            }
        }
    
        /// <summary>
        /// Returns, as one string, statements that set Result's fields to their initial or none
        /// values, with ancestor fields first. When X_Non is true, initializers are ignored and
        /// ancestor fields are not inlined. Instead, a class with a base gets an appended call to
        /// NoneObjInitFields_&lt;base&gt;.
        /// </summary>
        public virtual string M_gen_init_fields(Ref_obj X_Class, bool X_Non)
        {
            const string sccfn = "C_Generator.M_gen_init_fields";
            
            if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
                                    throw new AL4.TooDeepRecursionException();

            AL4.AL4_system.Recursion_counter ++;

            string     M_gen_init_fields_v     = "";
            string     B                       = "";
            Ref_obj    F                       = C_Var.NoneObj_C_Var.hard_link;
            string     MEMBER_NAME             = "";
            string     INIT                    = "";
            string     ARRAY_INIT_METHOD_TYPE  = "";
            string     S3                      = "";
            string     S4                      = "";
            int        UI                      = 0;
            int        UPPER_UI142                    = 0;

            try
            {
                        // Ancestor text is prepended only in normal mode. The recursive call also
                        // passes false, so the whole chain up to the root is inlined.
                        if(! X_Non && ! AL4.AL4_system.Is_none(((   C_Type)(X_Class?.Obj)).F_Base_))
                            M_gen_init_fields_v = THIS?.Do.M_gen_init_fields(((   C_Type)(X_Class?.Obj)).F_Base_, false);
    
                        // A field whose final name equals DATA_ plus the class's final name holds
                        // test information and is never initialized here.
                        B = "DATA_" + ((C_Type)(X_Class?.Obj)).F_Final_name;
    
                        for(UPPER_UI142 = ((   C_Type)(X_Class?.Obj)).F_Field.Count, UI = 0; UI < UPPER_UI142; UI ++)
                        {
                            // F is re-pointed with a hard assignment on each pass, and the last
                            // value is released in finally.
                            Object_assign_hard(ref F, ((       C_Type)(X_Class?.Obj)).F_Field.get_obj(UI)?.Obj);
    
                            // Fields are then skipped in this order. First, class or structure
                            // types that have a path but are missing from the compiler's
                            // F_All_classes. Next, the test id field. Then non-array bool, int and
                            // real fields, unless they have an initializer and X_Non is false; the
                            // && binds before the ||.
                            if(-- AL4_system.global_activity_counter < 0)
                                AL4_system.check_long_operation();
                            
        
                            // Object types are initialized by NoneObj_<class>.hard_link
                            if(    AL4_system.ArrayContains(new byte[]{(byte)5/*CLASS*/, (byte)6/*STRUCTURE*/}, ((    C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind)
                                && ! "".Equals(((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Path)
                                && ((C_Compiler)(THIS.F_Comp?.Obj)).F_All_classes.IndexOf(((C_Var)(F?.Obj)).F_Type_) < 0
                            ) // "NONE" declared in included file
                                continue; 
                            
                            // skip id field of test information
                            if(B.Equals(((    C_Var)(F?.Obj)).F_Final_name))
                                continue;
                            
                            // skip fields not to initilize
                            if(!(  ! AL4_system.ArrayContains(new byte[]{(byte)0/*BOOL*/, (byte)1/*INT*/, (byte)2/*REAL*/}, ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind)
                                || ((C_Var)(F?.Obj)).F_Is_array
                                || ! AL4_system.Is_none(((C_Var)(F?.Obj)).F_Initial_) 
                                    && ! X_Non))
                                    continue;
                                    
                            // Non-array strings without an initializer are skipped unless F_FPC is
                            // set; in that case they get an empty New_str call further down.
                            if(  ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind == (int)3/*STR*/
                                && ! ((C_Var)(F?.Obj)).F_Is_array 
                                &&   AL4_system.Is_none(((C_Var)(F?.Obj)).F_Initial_) 
                                && ! THIS.F_FPC)
                                    continue;
                            
                            // Fixed arrays in a structure whose size text starts with a brace are
                            // filled by M_gen_fixed_array, so nothing is produced here.
                            if(  ((C_Type)(X_Class?.Obj)).F_Kind == (int)6/*STRUCTURE*/
                             && ((C_Var)(F?.Obj)).F_Is_fixed
                             && "{".Equals(AL4_system.Single_symbol(((C_Var)(F?.Obj)).F_Size_n, 0))
                            )// init done within M_gen_fixed_array
                                continue;    
                                
                            
                            // INIT is a comment header holding the running F_total_init_fld count
                            // and the field's F_Total_i. The count rises for every field that
                            // reaches this point, even where the branches below write nothing.
                            INIT = ("\r\n" + C_Generator.M_sp(4) + "// init fld: " + AL4_system.Str((long)THIS?.F_total_init_fld) + " Total_i: " + AL4_system.Str(((C_Var)(F?.Obj)).F_Total_i) + "\r\n" + C_Generator.M_sp(4));
                            ((C_Generator)THIS.write).F_total_init_fld = THIS.F_total_init_fld + 1;
                                        
                            // Most branches build on this prefix, for example Result.F_Count := .
                            MEMBER_NAME = "Result." + ((C_Var)(F?.Obj)).F_Final_name + " := ";
        
                            // DYNARECORD/ARRAY CASE
                            if(((C_Var)(F?.Obj)).F_Is_array && ! ((C_Var)(F?.Obj)).F_Is_fixed
                               && ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind == (int)6/*STRUCTURE*/ && "s".Equals(AL4_system.Single_symbol(((   C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name, 0)))
                            {
                                // Dynamic arrays of a structure named with a leading lowercase s
                                // use New_DynARecord with the address of its NoneObj and its
                                // Sizeof. A leading uppercase S selects New_DynAStruct with a hard
                                // link instead.
                                MEMBER_NAME = MEMBER_NAME + "New_DynARecord(@NoneObj_" + ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name + ", Sizeof(" + ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name + "));";
                                M_gen_init_fields_v = M_gen_init_fields_v + INIT + MEMBER_NAME;
                            }
                            else if(((C_Var)(F?.Obj)).F_Is_array && ! ((C_Var)(F?.Obj)).F_Is_fixed
                                    && ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind == (int)6/*STRUCTURE*/ && "S".Equals(AL4_system.Single_symbol(((   C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name, 0)))
                            {
                               MEMBER_NAME = MEMBER_NAME + "New_DynAStruct(NoneObj_" + ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name + ".hard_link);";
                               M_gen_init_fields_v = M_gen_init_fields_v + INIT + MEMBER_NAME;
                            }
                            else if(((C_Var)(F?.Obj)).F_Is_array)
                            {
                                // No statement is produced for two kinds of array: fixed scalar
                                // arrays (bool, int, real, enum) inside a structure, and fixed
                                // arrays of a structure that M_is_simple_struc accepts. Every
                                // other array reaches the New_FixA or New_DynA calls.
                                if(   (  ! ((C_Var)(F?.Obj)).F_Is_fixed
                                      || ! AL4_system.ArrayContains(new byte[]{(byte)0/*BOOL*/, (byte)1/*INT*/, (byte)2/*REAL*/, (byte)4/*ENUM*/}, ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind)
                                      || ((C_Type)(X_Class?.Obj)).F_Kind != (int)6/*STRUCTURE*/)
                                   && (  ! ((C_Var)(F?.Obj)).F_Is_fixed
                                      || ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind != (int)6/*STRUCTURE*/
                                      || ! C_Generator.M_is_simple_struc(((C_Var)(F?.Obj)).F_Type_)))
                                {
                                    // The element kind picks the helper suffix: Byte for bool and
                                    // enum, Int, Real, Str, and Obj for class and structure.
                                    switch(((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind)
                                    {
                                    case (int)0/*BOOL*/:
                                        ARRAY_INIT_METHOD_TYPE = "Byte";
                                      break;
                                      
                                    case (int)4/*ENUM*/:
                                        ARRAY_INIT_METHOD_TYPE = "Byte";
                                      break;
                                      
                                    case (int)1/*INT*/:
                                        ARRAY_INIT_METHOD_TYPE = "Int";
                                      break;
                                      
                                    case (int)2/*REAL*/:
                                        ARRAY_INIT_METHOD_TYPE = "Real";
                                      break;
                                      
                                    case (int)3/*STR*/:
                                         ARRAY_INIT_METHOD_TYPE = "Str";
                                      break;
                                      
                                    case (int)5/*CLASS*/:
                                    case (int)6/*STRUCTURE*/:
                                        ARRAY_INIT_METHOD_TYPE = "Obj";
                                      break;
                                    }
                                    // Obj then gains Weak or Hard from M_Is_weak. The second check
                                    // cannot also fire, because after the first the text is
                                    // already ObjWeak.
                                    if("Obj".Equals(ARRAY_INIT_METHOD_TYPE) && ((C_Var)(F?.Obj)).Do.M_Is_weak())
                                        ARRAY_INIT_METHOD_TYPE += "Weak";
                                    
                                    if("Obj".Equals(ARRAY_INIT_METHOD_TYPE) && ! ((C_Var)(F?.Obj)).Do.M_Is_weak())
                                        ARRAY_INIT_METHOD_TYPE += "Hard";
                                        
                                    MEMBER_NAME = MEMBER_NAME + "New_";
                                    
                                    // ARRAY FIXED PART
                                    if(((C_Var)(F?.Obj)).F_Is_fixed)
                                    {
                                        // M_gen_fixed_array supplies the initial-value text. An
                                        // empty [] with a positive declared size switches to the
                                        // _N form, which takes the size. For example, an int array
                                        // of size 10 gives Result.F_A := New_FixAInt_N(nil, 10);.
                                        S3 = THIS?.Do.M_gen_fixed_array(F);
                                        if("[]".Equals(S3) && AL4_system.Int(((C_Var)(F?.Obj)).F_Size_n) > 0)
                                            S4 = "_N";
                                        else
                                            S4 = "_init";
                                            
                                        if("_N".Equals(S4))
                                        {
                                            S3 = ((C_Var)(F?.Obj)).F_Size_n;
                                        }
                                        // Fixed arrays start with F_spaces rather than the INIT
                                        // header and end with their own line break.
                                        M_gen_init_fields_v = M_gen_init_fields_v + THIS?.F_spaces + MEMBER_NAME + "FixA" + ARRAY_INIT_METHOD_TYPE + S4 + "(";
                                        
                                        // Only class arrays in the _N form get a none object to
                                        // fill elements with; all other fixed arrays pass nil.
                                        if(((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind == (int)5/*CLASS*/ && "_N".Equals(S4))
                                        {
                                            M_gen_init_fields_v = M_gen_init_fields_v + "NoneObj_" + ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name + ".hard_link";
                                        }
                                        else
                                        {
                                            M_gen_init_fields_v = M_gen_init_fields_v + "nil";
                                        }
                                        
                                        M_gen_init_fields_v = M_gen_init_fields_v + ", " + S3 + ");" + '\r' + '\n';
                                    }// ARRAY DYNA PART
                                    else
                                    {
                                        // Dynamic arrays take the element type's NoneObjInit hard
                                        // link, unit-qualified by M_unit_of_type for classes, or
                                        // empty parentheses for non-object kinds. For example, a
                                        // dynamic int array gives Result.F_L := New_DynAInt();.
                                        MEMBER_NAME = MEMBER_NAME + "DynA" + ARRAY_INIT_METHOD_TYPE;
                                        if(((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind == (int)5/*CLASS*/ )
                                            MEMBER_NAME = MEMBER_NAME + "(" + C_Generator.M_unit_of_type(((C_Var)(F?.Obj)).F_Type_) + ".NoneObjInit_" + ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name + ".hard_link)";
                                        else if(((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind == (int)6/*STRUCTURE*/)
                                            MEMBER_NAME = MEMBER_NAME + "(NoneObjInit_" + ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name + ".hard_link)";
                                        else if( ! AL4_system.ArrayContains(new byte[]{(byte)5/*CLASS*/, (byte)6/*STRUCTURE*/}, ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind))
                                            MEMBER_NAME = MEMBER_NAME + "()";
                                        
                                        M_gen_init_fields_v = M_gen_init_fields_v + INIT + MEMBER_NAME + ";";
                                    }
                                }
                            }
                            else if(! "".Equals(((C_Var)(F?.Obj)).F_Constant_value) && AL4_system.Is_none(((C_Var)(F?.Obj)).F_Initial_))
                            {
                                // A constant field without an initializer produces only a comment
                                // line, with no INIT header.
                                M_gen_init_fields_v = M_gen_init_fields_v + "// " + MEMBER_NAME + " [Value=" + ((C_Var)(F?.Obj)).F_Constant_value + "] but Initial_=";
                            }
                            else if( ! X_Non && ! AL4_system.Is_none(((C_Var)(F?.Obj)).F_Initial_))
                            {
                                // Reached only when X_Non is false and the field has an
                                // initializer. With F_FPC, string fields are set through New_str
                                // instead of a direct assignment.
                                if(THIS.F_FPC && ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind == (int)3/*STR*/)
                                {
                                    M_gen_init_fields_v = M_gen_init_fields_v + INIT + "New_str(Result." + ((C_Var)(F?.Obj)).F_Final_name;
                                    M_gen_init_fields_v = M_gen_init_fields_v + ", " + THIS?.Do.M_gen_expr(((C_Var)(F?.Obj)).F_Initial_) + ");";
                                }
                                else
                                {
                                    // M_gen_expr renders the field's initializer expression as the
                                    // right-hand side.
                                    M_gen_init_fields_v = M_gen_init_fields_v + INIT + MEMBER_NAME + THIS?.Do.M_gen_expr(((C_Var)(F?.Obj)).F_Initial_) + ";";
                                }
                            }
                            else if(! AL4_system.ArrayContains(new byte[]{(byte)0/*BOOL*/, (byte)1/*INT*/, (byte)2/*REAL*/, (byte)4/*ENUM*/}, ((        C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind))
                            {
                                // Non-scalar fields without a used initializer get a none value.
                                // Class fields take their class's NoneObjInit hard link, from AL4
                                // for AL4_object and from unit<class name> otherwise.
                                if(((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind == (int)5/*CLASS*/ && "AL4_object".Equals(((    C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name))
                                    M_gen_init_fields_v = M_gen_init_fields_v + INIT + MEMBER_NAME + "AL4.NoneObjInit_" + ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name + ".hard_link;";
                                else if(((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind == (int)5/*CLASS*/)
                                    M_gen_init_fields_v = M_gen_init_fields_v + INIT + MEMBER_NAME + "unit" + ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name + ".NoneObjInit_" + ((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name + ".hard_link;";
                                else if(((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind == (int)6/*STRUCTURE*/)
                                {
                                    // Structure fields call New_<structure>() from the unit of the
                                    // class the structure is declared in (F_In_class_). The
                                    // .hard_link suffix is added unless the name starts with
                                    // lowercase s, giving for example
                                    // unitShape.New_Rec().hard_link;.
                                    M_gen_init_fields_v = M_gen_init_fields_v + INIT
                                                                        + MEMBER_NAME
                                                                        + "unit" + ((C_Type)(((       C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_In_class_?.Obj)).F_Final_name + ".New_" + ((      C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name + "()";
                                    
                                    if(!"s".Equals(AL4_system.Single_symbol(((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Final_name, 0)))
                                        M_gen_init_fields_v = M_gen_init_fields_v + ".hard_link";
                                        
                                    M_gen_init_fields_v = M_gen_init_fields_v + ";";
                                }
                                else if(((C_Type)(((C_Var)(F?.Obj)).F_Type_?.Obj)).F_Kind == (int)3/*STR*/ && THIS.F_FPC)
                                {
                                    // Under F_FPC, a string field is set to the empty string
                                    // through New_str.
                                    M_gen_init_fields_v = M_gen_init_fields_v + INIT + "New_str(Result." + ((C_Var)(F?.Obj)).F_Final_name + ", '');";
                                }
                                else
                                {
                                    // Other kinds, such as a string with an initializer when X_Non
                                    // is true and F_FPC is not set, take the text M_gen_none_val
                                    // returns.
                                    MEMBER_NAME = MEMBER_NAME + C_Generator.M_gen_none_val(((C_Var)(F?.Obj)).F_Type_);
                                    M_gen_init_fields_v = M_gen_init_fields_v + INIT + MEMBER_NAME + ";";
                                }
                            }
                        }
                        
                        // A non-empty result gets an init fields header. The INIT appended to it
                        // is the one built for the last field processed, or empty if no field got
                        // that far.
                        if(!"".Equals(M_gen_init_fields_v))
                            M_gen_init_fields_v = "" + "\r\n" + C_Generator.M_sp(4) + "//-------- init fields: " + ((C_Type)(X_Class?.Obj)).F_Final_name + INIT + '\r' + '\n' + M_gen_init_fields_v;
                                
                        // In X_Non mode, a class with a base hands its inherited fields to the
                        // base's NoneObjInitFields_ routine, passing Result cast to the base's
                        // NoneClass_ type.
                        if(X_Non && ((C_Type)(X_Class?.Obj)).F_Kind == (int)5/*CLASS*/ && ! AL4.AL4_system.Is_none(((C_Type)(X_Class?.Obj)).F_Base_))
                        {
                            M_gen_init_fields_v = M_gen_init_fields_v + '\r' + '\n'
                                                        + "    NoneObjInitFields_" 
                                                        + ((C_Type)(((C_Type)(X_Class?.Obj)).F_Base_?.Obj)).F_Final_name 
                                                        + "(NoneClass_" + ((C_Type)(((C_Type)(X_Class?.Obj)).F_Base_?.Obj)).F_Final_name 
                                                        + "(Result)); {EE}";
                        }

                return M_gen_init_fields_v;
            }
            catch(AL4.TooDeepRecursionException except)
            {
                // Only too-deep recursion is caught. Nested frames rethrow, and the outermost
                // frame returns an empty string, discarding the text built so far.
                AL4.AL4_system.Any_exception(except);
                if(AL4.AL4_system.Recursion_counter > 1)
                    throw;
                
                return "";
            }
            finally
            {
                // Balances the entry increment; F is released on every exit.
                AL4.AL4_system.Recursion_counter--;

               F?.Ref_dec_hard();
            }
        }
    }
}
