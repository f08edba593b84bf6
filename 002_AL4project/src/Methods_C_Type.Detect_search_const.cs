/*
 * Compiler checks that run on one type (THIS): they walk its base chain to find field names and
 * final names that clash, compile table declarations, add a default constructor, report modifiers
 * the type did not declare, test descent, look up constants in the type and then its imports, and
 * check methods and structures for recursion. Several methods point the compiler's
 * F_Current_class, and sometimes the parser's F_Line and F_Pos, at this type while they work, and
 * put the saved values back in finally blocks, so the steps in between see this type as current.
 * Ref_obj locals start as the None object of their class and hold hard references that finally
 * blocks release. Each loop step lowers the shared global_activity_counter and calls
 * check_long_operation once it falls below zero.
 */
namespace AL4_project
{
    using AL4;
    #pragma warning disable RCS1090

    public partial class Methods_C_Type : Methods_AL4_object
    {
        /// <summary>
        /// Kind code compared with F_Kind: a table's base type must have this kind, and only types
        /// of this kind are expanded in the structure recursion walk.
        /// </summary>
        private const byte E_kind_type_struc = 6;
        /// <summary>
        /// Bit index used by M_Detect_bad in both the F_Detected and F_Modifiers bit sets.
        /// </summary>
        private const byte E_Class_mod_bad = 2;
        /// <summary>
        /// Bit index in F_Modifiers that M_Check_recursive tests before it warns.
        /// </summary>
        private const byte E_Class_mod_only_commented = 6;

        /// <summary>
        /// Walks up from the direct base of THIS for at most 100 ancestors and checks each base's
        /// fields. The first field whose F_Names holds X_Name gives one warning, naming that base,
        /// and ends the search. Matching is exact, with no case folding, and the fields of THIS
        /// itself are never checked.
        /// </summary>
        public virtual void M_check_field_hides_defined_in_base_classes(string X_Name)
        {
            Ref_obj v_o;
            long v_i;
            Ref_obj v_o2;
            v_o = C_Type.NoneObj_C_Type.hard_link;
            v_i = 0L;
            v_o2 = C_Var.NoneObj_C_Var.hard_link;
            try {
                // Starts at THIS; the loop's first step moves to the base, so scanning begins one
                // level up.
                AL4_object.Object_assign_hard(ref v_o, THIS.hard_link.Obj);
                {
                    // a7 is raised to 101 and the bound is exclusive, so v_i runs 1..100: 100 base
                    // levels at most.
                    long a6 = 1L;
                    long a7 = 100L;
                    a7++;
                    v_i = a6;
                    for (; v_i < a7; v_i += 1L)
                    {
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                        AL4_object.Object_assign_hard(ref v_o, ((C_Type) (v_o.Obj)).F_Base_.Obj);
                        // A None base ends the chain with no warning.
                        if (AL4_system.Is_none(v_o)) goto X1;
                        int a8 = ((C_Type) (v_o.Obj)).F_Field.Count;
                        for (int a9 = 0; a9 < a8; a9++)
                        {
                            AL4_object.Object_assign_hard(ref v_o2, ((C_Type) (v_o.Obj)).F_Field.get_obj(a9).Obj);
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                            // A field may carry several names; any of them matching counts.
                            if (((C_Var) (v_o2.Obj)).F_Names.IndexOf(X_Name)>= 0L)
                            {
                                ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn("Field "+X_Name+ " hides same named field from the base class "+((C_Type) (v_o.Obj)).Do.M_Whole_name());
                                // Stops at the nearest base that clashes, so at most one warning
                                // is given.
                                goto X1;
                            }
                            ;
                        }
                        ;
                    }
                }
            X1:;
            } finally {v_o.Ref_dec_hard();v_o2.Ref_dec_hard();}
        }
        /// <summary>
        /// Makes X_Field's F_Final_name differ from the final names of all fields in the base
        /// chain. On a clash it renames the field to the stem from M_remove_ending_index, then "_",
        /// then a counter, and restarts the walk at THIS so the new name is checked again from the
        /// nearest base. If the walk reaches the end of the chain it exits without error. If 10000
        /// steps (base moves and restarts together) pass first, an error naming the field is
        /// reported.
        /// </summary>
        public virtual void M_fix_field_final_name(Ref_obj X_Field)
        {
            long v_i;
            Ref_obj v_o;
            long v_k;
            Ref_obj v_o2;
            v_i = 0L;
            v_o = C_Type.NoneObj_C_Type.hard_link;
            v_k = 0L;
            v_o2 = C_Var.NoneObj_C_Var.hard_link;
            try {
                // Suffix counter: the first clash appends "_" plus Str(1), the second "_" plus
                // Str(2), and so on, with each new name built from the clashing field's stem.
                v_i = 1L;
                AL4_object.Object_assign_hard(ref v_o, THIS.hard_link.Obj);
                {
                    long a10 = 1L;
                    long a11 = 10000L;
                    a11++;
                    v_k = a10;
                    for (; v_k < a11; v_k += 1L)
                    {
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                        AL4_object.Object_assign_hard(ref v_o, ((C_Type) (v_o.Obj)).F_Base_.Obj);
                        // Reaching a None base means no clash was left, so control skips the error
                        // below the loop.
                        if (AL4_system.Is_none(v_o)) goto X2;
                        int a12 = ((C_Type) (v_o.Obj)).F_Field.Count;
                        for (int a13 = 0; a13 < a12; a13++)
                        {
                            AL4_object.Object_assign_hard(ref v_o2, ((C_Type) (v_o.Obj)).F_Field.get_obj(a13).Obj);
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                            // String.Equals is an exact ordinal comparison, so names that differ
                            // only in case do not clash here.
                            if (((C_Var) (v_o2.Obj)).F_Final_name.Equals(((C_Var) (X_Field.Obj)).F_Final_name))
                            {
                                ((C_Var) (X_Field.Obj)).Do.M_Set_final_name(C_Type.M_remove_ending_index(((C_Var) (v_o2.Obj)).F_Final_name)+"_"+AL4_system.Str((double)(v_i)));
                                v_i += 1L;
                                // Resets to THIS and leaves the field scan; the next outer step
                                // moves to THIS's base, so the renamed field is checked again from
                                // the first level.
                                AL4_object.Object_assign_hard(ref v_o, THIS.hard_link.Obj);
                                break;
                            }
                            ;
                        }
                        ;
                    }
                }
                ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[180+C_Type.First_localize_item_C_Type]+": "+((C_Var) (X_Field.Obj)).Do.M_Whole_name());
            // The error just above runs only when the 10000-step cap is used up; a walk that
            // reaches the end of the chain jumps straight here.
            X2:;
            } finally {v_o.Ref_dec_hard();v_o2.Ref_dec_hard();}
        }
        /// <summary>
        /// Compiles a table declaration the first time it is needed. It sets F_Name_actual, then
        /// points the compiler's current class at THIS and the parser at the table's stored line
        /// and position. It reads "{ base }", requires the base to be a structure, checks each base
        /// field's type, and handles specification lines until a "." symbol or the end of the
        /// source. The saved position, line and current class are put back in nested finally blocks
        /// in reverse order.
        /// </summary>
        public virtual void M_Ensure_table_compiled(Ref_obj X_Table)
        {
            Ref_obj v_o;
            long v_i;
            v_o = C_Var.NoneObj_C_Var.hard_link;
            v_i = 0L;
            try {
            // An already compiled table returns at once; the outer finally still releases v_o.
            if (((C_Table) (X_Table.Obj)).F_Compiled) return;
            ((C_Table) (X_Table.Obj.write)).F_Name_actual = ((C_Table) (X_Table.Obj)).F_Names.get_str(0);
            Ref_obj v_o2;
            v_o2 = C_Type.NoneObj_C_Type.hard_link;
            // Saves the current class so the finally block can restore it even when parsing
            // throws.
            AL4_object.Object_assign_hard(ref v_o2, ((C_Compiler) (THIS.Do.M_comp().Obj)).F_Current_class.Obj);
            try {
                // Makes THIS the current class while the table is parsed, so calls that read
                // F_Current_class during parsing see this type.
                AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, THIS.hard_link.Obj);
                // Saves the parser line; the parser is shared with the type's other parsing, so it
                // must be restored afterwards.
                long v_o2l = ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Line;
                try {
                    {
                        ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = ((C_Table) (X_Table.Obj)).F_Line;
                        // Saves the column as well, because the parser is moved to the table's
                        // exact position.
                        long v_o3l = ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos;
                        try {
                            {
                                ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = ((C_Table) (X_Table.Obj)).F_Pos;
                                // When the stored position is at the end of a line, M_Fin is
                                // called before the opening brace is expected.
                                if (((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_End_of_line()) ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Fin();
                                ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Wait("{");
                                // The identifier is passed to M_Find_type with its surrounding
                                // braces, e.g. "{Row}", and the type found is stored as a weak
                                // link.
                                AL4_object.Object_assign_weak(ref ((C_Table) (X_Table.Obj.write)).F_Base_, THIS.Do.M_Find_type("{"+((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Ident()+"}").Obj);
                                ((C_Table) (X_Table.Obj)).F_Base_.Ref_dec_weak();
                                ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Wait("}");
                                // A base that is not a structure gives an error naming its kind,
                                // but parsing goes on and its fields are still checked.
                                if (((C_Type) (((C_Table) (X_Table.Obj)).F_Base_.Obj)).F_Kind != E_kind_type_struc)
                                {
                                    ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[181+C_Type.First_localize_item_C_Type]+ " "+C_Type.Names_E_kind_type[((C_Type) (((C_Table) (X_Table.Obj)).F_Base_.Obj)).F_Kind]);
                                }
                                {
                                    // Each field of the base is checked by
                                    // M_Check_table_base_structure_field_type, with errors
                                    // reported through this type's parser.
                                    int a14 = ((C_Type) (((C_Table) (X_Table.Obj)).F_Base_.Obj)).F_Field.Count;
                                    for (int a15 = 0; a15 < a14; a15++)
                                    {
                                        AL4_object.Object_assign_hard(ref v_o, ((C_Type) (((C_Table) (X_Table.Obj)).F_Base_.Obj)).F_Field.get_obj(a15).Obj);
                                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                                        C_Table.M_Check_table_base_structure_field_type(v_o,((C_Type) (THIS.hard_link.Obj)).F_Parse);
                                    }
                                }
                                if (((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_End_of_line()) ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Fin();
                                long a16 = ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Line;
                                long a17 = ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Source.Count-1;
                                a17++;
                                v_i = a16;
                                for (; v_i < a17; v_i += 1L)
                                {
                                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                                    // "." ends the specification list; it is tested both before
                                    // and after each specification.
                                    if (((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol(".")) goto X4;
                                    ((C_Table) (X_Table.Obj)).Do.M_Handle_specification(((C_Type) (THIS.hard_link.Obj)).F_Parse);
                                    if (((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol(".")) goto X4;
                                    ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Fin();
                                }
                            // Leaving here still runs the finally blocks that restore position,
                            // line and current class.
                            X4:;
                            }
                        } finally {((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = v_o3l;}
                    }
                } finally {((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = v_o2l;}
            } finally {AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, v_o2.Obj);}
            } finally {v_o.Ref_dec_hard();}
        }
        /// <summary>
        /// Gives the type a default constructor when it has none: a new C_Fun that shares the
        /// type's parser, has no real start line (-1), and is named "CONSTRUCT" in F_Names,
        /// F_A_Name_1 and F_Final_name. It keeps a weak link back to the type. Its own CONSTRUCT
        /// runs before M_Add_method registers it. Out-of-memory is reported and rethrown only when
        /// the recursion counter shows a nested call.
        /// </summary>
        public virtual void M_Provide_construct()
        {
            try {
                // An existing constructor is left as it is, so repeated calls add nothing.
                if (AL4_system.Is_none(((C_Type) (THIS.hard_link.Obj)).F_Construct))
                {
                    AL4_object.Object_assign_hard(ref ((C_Type) (THIS.hard_link.Obj.write)).F_Construct, C_Fun.New().Obj);
                    AL4_object.Object_assign_hard(ref ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj.write)).F_Parse,((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj);
                    ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj.write)).F_Line_start = -1L;
                    ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj.write)).F_Names.Add("CONSTRUCT");
                    ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj.write)).F_A_Name_1 = "CONSTRUCT";
                    ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj.write)).F_Final_name = "CONSTRUCT";
                    AL4_object.Object_assign_weak(ref ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj.write)).F_Class_, THIS.hard_link.Obj);
                    ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj)).Do.CONSTRUCT();
                    THIS.Do.M_Add_method(((C_Type) (THIS.hard_link.Obj)).F_Construct);
                }
            } catch (System.OutOfMemoryException e) {AL4_system.Any_exception(e);if (AL4_system.Recursion_counter>1) throw;}
        }
        /// <summary>
        /// Notes that the type uses the E_Class_mod_bad property. Only the first call for a type
        /// can report; it marks F_Detected and gives an error with X_Text unless the type declared
        /// that modifier in F_Modifiers.
        /// </summary>
        public virtual void M_Detect_bad(string X_Text)
        {
            // Later calls return here, so each type gets at most one such error.
            if (((C_Type) (THIS.hard_link.Obj)).F_Detected.get_bool((int)(E_Class_mod_bad))) return;
            ((C_Type) (THIS.hard_link.Obj.write)).F_Detected.set_bool((int)(E_Class_mod_bad), true);
            // The detected bit was already set above, so a type that declared the modifier is
            // still marked as detected.
            if (((C_Type) (THIS.hard_link.Obj)).F_Modifiers.get_bool((int)(E_Class_mod_bad))) return;
            THIS.Do.M_err(AL4_system.Localize_str[182+C_Type.First_localize_item_C_Type]+": "+X_Text);
        }
        /// <summary>
        /// Same once-per-modifier pattern for any modifier index X_A; the error names the modifier
        /// from Names_E_class_mod, the type's whole name and X_Descr.
        /// </summary>
        public virtual void M_Detect_descr(byte X_A, string X_Descr)
        {
            if (((C_Type) (THIS.hard_link.Obj)).F_Detected.get_bool(X_A)) return;
            ((C_Type) (THIS.hard_link.Obj.write)).F_Detected.set_bool(X_A, true);
            if (((C_Type) (THIS.hard_link.Obj)).F_Modifiers.get_bool(X_A)) return;
            THIS.Do.M_err(AL4_system.Localize_str[183+C_Type.First_localize_item_C_Type]+" "+C_Type.Names_E_class_mod[X_A]+" "+AL4_system.Localize_str[184+C_Type.First_localize_item_C_Type]+" "+THIS.Do.M_Whole_name()+" "+AL4_system.Localize_str[185+C_Type.First_localize_item_C_Type]+": "+X_Descr);
        }
        /// <summary>
        /// Same pattern as M_Detect_descr, without a description; the message ends with " header".
        /// </summary>
        public virtual void M_Detect(byte X_A)
        {
            if (((C_Type) (THIS.hard_link.Obj)).F_Detected.get_bool(X_A)) return;
            ((C_Type) (THIS.hard_link.Obj.write)).F_Detected.set_bool(X_A, true);
            if (((C_Type) (THIS.hard_link.Obj)).F_Modifiers.get_bool(X_A)) return;
            THIS.Do.M_err(AL4_system.Localize_str[186+C_Type.First_localize_item_C_Type]+" "+C_Type.Names_E_class_mod[X_A]+" "+AL4_system.Localize_str[187+C_Type.First_localize_item_C_Type]+" "+THIS.Do.M_Whole_name()+" header");
        }
        /// <summary>
        /// Returns true when X_B is the compiler's F_TYPE_OBJ (X_C must be the compiler), or when
        /// X_B is THIS or one of its bases reached without the kind changing. Objects are compared
        /// by identity.
        /// </summary>
        public virtual bool M_Is_descend(Ref_obj X_B, Ref_obj X_C)
        {
            bool v_Result;
            Ref_obj v_o;
            long v_i;
            v_Result = false;
            v_o = C_Type.NoneObj_C_Type.hard_link;
            v_i = 0L;
            try {
                {
                    AL4_object.Object_assign_hard(ref v_o, THIS.hard_link.Obj);
                    // Every type counts as descending from F_TYPE_OBJ, so no walk is needed.
                    if (X_B.Obj==(((C_Compiler) (X_C.Obj)).F_TYPE_OBJ.Obj)){v_Result = true;goto X5;}
                    {
                        // Starts at THIS itself (0..1000, at most 1001 steps), so a type counts as
                        // descending from itself.
                        long a18 = 0L;
                        long a19 = 1000L;
                        a19++;
                        v_i = a18;
                        for (; v_i < a19; v_i += 1L)
                        {
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                            // The end of the chain without a match leaves the result false.
                            if (AL4_system.Is_none(v_o)) goto X6;
                            if (v_o.Obj==(X_B.Obj)){v_Result = true;goto X6;}
                            // The walk stops where the base's kind differs from the current type's
                            // kind, so descent is only followed within one kind.
                            if (((C_Type) (v_o.Obj)).F_Kind!=((C_Type) (((C_Type) (v_o.Obj)).F_Base_.Obj)).F_Kind) goto X6;
                            AL4_object.Object_assign_hard(ref v_o, ((C_Type) (v_o.Obj)).F_Base_.Obj);
                        }
                    X6:;
                    }
                }
            X5:;
                return v_Result;
            } finally {v_o.Ref_dec_hard();}
        }
        /// <summary>
        /// Returns true when the type has F_Force_any_case, or when its own parser or the parser of
        /// the compiler's current class is case-insensitive. The compiler comes from this type's
        /// parser, with the None compiler as the fallback.
        /// </summary>
        public virtual bool M_Any_case()
        {
            bool v_Result;
            Ref_obj v_o;
            v_Result = false;
            v_o = C_Type.NoneObj_C_Type.hard_link;
            try {
                if (((C_Type) (THIS.hard_link.Obj)).F_Force_any_case){v_Result = true;goto X7;}
                AL4_object.Object_assign_hard(ref v_o, ((C_Compiler) (AL4_system.As_obj(((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj)).F_Current_class.Obj);
                v_Result = (((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Case_insensitive||((C_Parser) (((C_Type) (v_o.Obj)).F_Parse.Obj)).F_Case_insensitive);
            X7:;
                return v_Result;
            } finally {v_o.Ref_dec_hard();}
        }
        /// <summary>
        /// Finds a constant named X_Name. It first checks THIS's own constants; a match returns the
        /// constant, or its F_Redirect_ target when there is one. Otherwise, only when
        /// X_Allow_nesting is set and THIS is the current class, it searches each import's own
        /// constants without nesting further, and test imports as well when the current function is
        /// a test. A name found in more than one import gives an ambiguity error, and the last
        /// match is returned. A call deeper than Max_recursion_deep throws
        /// TooDeepRecursionException.
        /// </summary>
        public virtual Ref_obj M_Search_const(string X_Name, bool X_Allow_nesting)
        {
            if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            // The matching decrement is in the finally block, so the counter stays balanced on
            // every exit.
            AL4_system.Recursion_counter += 1;
            Ref_obj v_Result;
            Ref_obj v_o;
            Ref_obj v_o2;
            bool v_found;
            Ref_obj v_o3;
            DynAStr v_Names;
            long v_i2;
            Ref_obj v_o4;
            v_Result = C_Var.NoneObj_C_Var.hard_link;
            v_o = C_Type.NoneObj_C_Type.hard_link;
            v_o2 = C_Var.NoneObj_C_Var.hard_link;
            v_found = false;
            v_o3 = C_Var.NoneObj_C_Var.hard_link;
            v_Names = new DynAStr();
            v_i2 = 0L;
            v_o4 = C_Type.NoneObj_C_Type.hard_link;
            try {
                // The current class is also consulted for case rules and decides whether imports
                // are searched.
                AL4_object.Object_assign_hard(ref v_o, ((C_Compiler) (THIS.Do.M_comp().Obj)).F_Current_class.Obj);
                {
                    int a20 = ((C_Type) (THIS.hard_link.Obj)).F_Const.Count;
                    for (int a21 = 0; a21 < a20; a21++)
                    {
                        AL4_object.Object_assign_hard(ref v_o2, ((C_Type) (THIS.hard_link.Obj)).F_Const.get_obj(a21).Obj);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                        // Names are compared in lower case if either this type or the current
                        // class allows any case; otherwise the comparison is exact.
                        if (THIS.Do.M_Any_case()||((C_Type) (v_o.Obj)).Do.M_Any_case())
                        {
                            ((C_Var) (v_o2.Obj)).Do.M_Provide_names_lowered();
                            if (((C_Var) (v_o2.Obj)).F_Names_low.IndexOf(C_String_functions.M_Lower(X_Name))>= 0L) v_found = true;
                        }
                        else if (((C_Var) (v_o2.Obj)).F_Names.IndexOf(X_Name)>= 0L) v_found = true;
                        // A redirected constant gives its target, not itself.
                        if (v_found && !AL4_system.Is_none(((C_Var) (v_o2.Obj)).F_Redirect_))
                        {
                            AL4_object.Object_assign_hard(ref v_Result, ((C_Var) (v_o2.Obj)).F_Redirect_.Obj);
                            goto X8;
                        }
                        if (v_found)
                        {
                            AL4_object.Object_assign_hard(ref v_Result, v_o2.Obj);
                            goto X8;
                        }
                    }
                }
                // Without nesting, or when THIS is not the current class, a miss in the own
                // constants returns None.
                if (!X_Allow_nesting||v_o.Obj!=(THIS.hard_link.Obj)) goto X8;
                AL4_object.Object_assign_hard(ref v_o3, C_Var.NoneObj_C_Var.hard_link.Obj);
                // Clears the list of import names where matches are found.
                v_Names.Delete_range(0, 2147483647L);
                {
                    long a22 = 0L;
                    // Imports and test imports share one index range, e.g. 3 imports and 2 test
                    // imports give v_i2 0..4, where 3 and 4 map to test imports 0 and 1.
                    long a23 = ((C_Type) (THIS.hard_link.Obj)).F_Import_.Count+((C_Type) (THIS.hard_link.Obj)).F_Test_import_.Count-1;
                    a23++;
                    v_i2 = a22;
                    for (; v_i2 < a23; v_i2 += 1L)
                    {
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                        if (v_i2 < ((C_Type) (THIS.hard_link.Obj)).F_Import_.Count)
                        {
                            AL4_object.Object_assign_hard(ref v_o4, ((C_Type) (THIS.hard_link.Obj)).F_Import_.get_obj((int)(v_i2)).Obj);
                        }
                        else
                        {
                            // Outside a test function the first test-import index ends the loop,
                            // because all later indexes are test imports too.
                            if (!((C_Fun) (((C_Compiler) (THIS.Do.M_comp().Obj)).F_Current_fun.Obj)).F_Is_test) goto X9;
                            AL4_object.Object_assign_hard(ref v_o4, ((C_Type) (THIS.hard_link.Obj)).F_Test_import_.get_obj((int)(v_i2-((C_Type) (THIS.hard_link.Obj)).F_Import_.Count)).Obj);
                        }
                        // Passing false limits the nested search to that import's own constants.
                        AL4_object.Object_assign_hard(ref v_Result, ((C_Type) (v_o4.Obj)).Do.M_Search_const(X_Name, false).Obj);
                        v_Result.Ref_dec_hard();
                        // Every import that matches is recorded, so the error lists all of them,
                        // e.g. X in imports A and B reports "X was found in: A,B".
                        if (!AL4_system.Is_none(v_Result))
                        {
                            v_Names.Add(((C_Type) (v_o4.Obj)).F_Names.get_str(0));
                            // v_o3 holds the earlier match, so a second match means the name is
                            // ambiguous.
                            if (!AL4_system.Is_none(v_o3))
                            {
                                ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[188+C_Type.First_localize_item_C_Type]+": "+X_Name+" was found in: "+C_String_functions.M_Merge1(v_Names, ","));
                            }
                            // Records the import as used, adding it only once.
                            if (((C_Type) (THIS.hard_link.Obj)).F_Used_imports_.IndexOf(v_o4)<0) ((C_Type) (THIS.hard_link.Obj.write)).F_Used_imports_.Add(v_o4);
                            AL4_object.Object_assign_hard(ref v_o3, v_Result.Obj);
                        }
                    }
                X9:;
                }
                // The last import match, or None if no import matched.
                AL4_object.Object_assign_hard(ref v_Result, v_o3.Obj);
            // Both caught exceptions are reported; a nested call rethrows, and only the outermost
            // call returns None.
            X8:;
            } catch (System.OutOfMemoryException e) {AL4_system.Any_exception(e);if (AL4_system.Recursion_counter>1) throw;return C_Var.NoneObj_C_Var.hard_link;} catch (TooDeepRecursionException e) {AL4_system.Any_exception(e);if (AL4_system.Recursion_counter>1) throw;return C_Var.NoneObj_C_Var.hard_link;} finally {AL4_system.Recursion_counter = AL4_system.Recursion_counter - 1;v_o.Ref_dec_hard();v_o2.Ref_dec_hard();v_o3.Ref_dec_hard();v_Names.Clear();v_o4.Ref_dec_hard();}
            return v_Result;
        }
        public virtual void M_Check_recursive()
        {
            bool v_only_commented;
            Ref_obj v_o;
            Ref_obj v_o2;
            v_only_commented = false;
            v_o = C_Fun.NoneObj_C_Fun.hard_link;
            v_o2 = C_Type.NoneObj_C_Type.hard_link;
            try {
                // Saves the current class; the inner finally restores it after the checks.
                AL4_object.Object_assign_hard(ref v_o2, ((C_Compiler) (THIS.Do.M_comp().Obj)).F_Current_class.Obj);
                try {
                    {
                        AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, THIS.hard_link.Obj);
                        v_only_commented = false;
                        int a24 = ((C_Type) (THIS.hard_link.Obj)).F_Method.Count;
                        for (int a25 = 0; a25 < a24; a25++)
                        {
                            AL4_object.Object_assign_hard(ref v_o, ((C_Type) (THIS.hard_link.Obj)).F_Method.get_obj(a25).Obj);
                            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                            // Any one method returning true is enough.
                            if (((C_Fun) (v_o.Obj)).Do.M_Check_recursive()) v_only_commented = true;
                        }
                        {
                            int a26 = ((C_Type) (THIS.hard_link.Obj)).F_Test.Count;
                            for (int a27 = 0; a27 < a26; a27++)
                            {
                                AL4_object.Object_assign_hard(ref v_o, ((C_Type) (THIS.hard_link.Obj)).F_Test.get_obj(a27).Obj);
                                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                                if (((C_Fun) (v_o.Obj)).Do.M_Check_recursive())
                                {
                                    ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = ((C_Fun) (v_o.Obj)).F_Line_start;
                                    ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[189+C_Type.First_localize_item_C_Type]);
                                }
                            }
                        }
                        // Constructor and destructor are checked only when present and count like
                        // ordinary methods.
                        if (!AL4_system.Is_none(((C_Type) (THIS.hard_link.Obj)).F_Construct)&&((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj)).Do.M_Check_recursive()) v_only_commented = true;
                        if (!AL4_system.Is_none(((C_Type) (THIS.hard_link.Obj)).F_Destruct)&&((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Destruct.Obj)).Do.M_Check_recursive()) v_only_commented = true;
                        if (!v_only_commented&&((C_Type) (THIS.hard_link.Obj)).F_Modifiers.get_bool((int)(E_Class_mod_only_commented)))
                        {
                            ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = 1L;
                            ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4_system.Localize_str[190+C_Type.First_localize_item_C_Type]+" "+THIS.Do.M_Whole_name()+" "+AL4_system.Localize_str[191+C_Type.First_localize_item_C_Type]);
                        }
                    }
                } finally {AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, v_o2.Obj);}
            } finally {v_o.Ref_dec_hard();}
        }
        /// <summary>
        /// Reports an error when structure X_St contains itself through its field types. It starts
        /// from the types of X_St's fields, and each pass adds the field types of every structure
        /// already in the list. It stops at the first pass after which X_St is in the list, at a
        /// pass that adds nothing, or after 2*X_Total_struc passes. The compiler's current class
        /// becomes X_St's enclosing class and is restored afterwards.
        /// </summary>
        public virtual void M_Check_structure_recursive(Ref_obj X_St, long X_Total_struc)
        {
            DynAObjHard v_o;
            long v_i;
            long v_size_prev;
            Ref_obj v_o2;
            Ref_obj v_o3;
            v_o = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
            v_i = 0L;
            v_size_prev = 0L;
            v_o2 = C_Type.NoneObj_C_Type.hard_link;
            v_o3 = C_Type.NoneObj_C_Type.hard_link;
            try {
                AL4_object.Object_assign_hard(ref v_o3, ((C_Compiler) (THIS.Do.M_comp().Obj)).F_Current_class.Obj);
                try {
                    {
                        // Error context is the class that holds the structure, and the parser line
                        // is set to the structure's declaration line.
                        AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, ((C_Type) (X_St.Obj)).F_In_class_.Obj);
                        ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = ((C_Type) (X_St.Obj)).F_Line;
                        // Empties the work list before it is filled from X_St.
                        v_o.Delete_range(0, 2147483647L);
                        C_Type.M_add_types_of_struc(X_St, v_o);
                        {
                            long a28 = 1L;
                            long a29 = X_Total_struc*2L;
                            a29++;
                            v_i = a28;
                            for (; v_i < a29; v_i += 1L)
                            {
                                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                                // The count before the pass is used to see whether the pass added
                                // anything.
                                v_size_prev = v_o.Count;
                                // The bound is taken at the start of the pass, so types added
                                // during it are expanded in the next pass.
                                int a30 = v_o.Count;
                                for (int a31 = 0; a31 < a30; a31++)
                                {
                                    AL4_object.Object_assign_hard(ref v_o2, v_o.get_obj(a31).Obj);
                                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1)<0) AL4_system.check_long_operation();
                                    // Only structures are expanded; other field types stay as
                                    // leaves.
                                    if (((C_Type) (v_o2.Obj)).F_Kind==E_kind_type_struc)
                                    {
                                        C_Type.M_add_types_of_struc(v_o2, v_o);
                                    }
                                }
                                // E.g. S has a T field and T has an S field: the list starts as
                                // [T], the first pass adds S, and S is found, so the error names
                                // S.
                                if (v_o.IndexOf(X_St)>= 0L)
                                {
                                    ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[192+C_Type.First_localize_item_C_Type]+": "+((C_Type) (X_St.Obj)).Do.M_Whole_name());
                                    goto X10;
                                }
                                // No growth means every reachable field type is already listed, so
                                // X_St cannot be reached.
                                if (v_size_prev==v_o.Count) goto X10;
                            }
                        X10:;
                        }
                    }
                } finally {AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, v_o3.Obj);}
            } finally {v_o.Clear();v_o2.Ref_dec_hard();}
        }
    }
}
