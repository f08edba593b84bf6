using System;
using AL4;


namespace AL4_project
{
public partial class Methods_C_Generator : AL4.Methods_AL4_object
{
/// <summary>
/// Appends to the generator's output list F_o the text of one trap method for variable X_F: a
/// Trap_read_ getter when X_Read is true, otherwise a Trap_write_ setter. Each line is started with
/// Add and then grown by set_str on the last index, so fragments must be appended strictly in
/// reading order. The method ends with a closing brace and an empty line. For a plain int variable
/// N with F_Int32 off, the getter is "public int Trap_read_N()", a call to the user trap function,
/// then "return (int)(THIS.N);".
/// </summary>
public virtual void M_implementation_of_trap(AL4.Ref_obj X_F, bool X_Read)
{
    string AS_1 = "";


    try {
    // The type's final name is reused for the getter's return type, the setter's Value parameter
    // and the int cast check below.
    AS_1 = ((C_Type)((C_Var)X_F.Obj).F_Type_.Obj).F_Final_name;
    if (X_Read) {
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("public " + AS_1 + " Trap_read_" + ((C_Var)X_F.Obj).F_Final_name + "(");
        // Array variables take an element index, so the getter's header becomes "(int Index)" and
        // its body reads element Index.
        if (((C_Var)X_F.Obj).F_Is_array) {
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "int Index");
        }
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ")");
    }
    else {
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("public void Trap_write_" + ((C_Var)X_F.Obj).F_Final_name + "(");
        // For arrays the setter's header starts with "int Index, " so Value stays the last
        // parameter.
        if (((C_Var)X_F.Obj).F_Is_array) {
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "int Index, ");
        }
        // Kind 6 types are qualified with the final name of the class they sit in, giving "Outer.T
        // Value" in the header.
        if (((C_Type)((C_Var)X_F.Obj).F_Type_.Obj).F_Kind == 6) {
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ((C_Type)((C_Type)((C_Var)X_F.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name + ".");
        }
        // Kind 5 values arrive as a Ref_obj parameter; every other kind takes the type name held
        // in AS_1.
        if (((C_Type)((C_Var)X_F.Obj).F_Type_.Obj).F_Kind == 5) {
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "Ref_obj Value)");
        }
        else {
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + AS_1 + " Value)");
        }
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("{");
    // The body first calls the trap function linked in F_Trap_read_ (or F_Trap_write_ below),
    // passing Index for arrays, and only then reads or stores the field.
    if (X_Read) {
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + ((C_Fun)((C_Var)X_F.Obj).F_Trap_read_.Obj).F_Final_name + "(");
        if (((C_Var)X_F.Obj).F_Is_array) {
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "Index");
        }
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ");");
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "return ");
        // When the compiler's F_Int32 flag is off, an int getter gets an explicit (int) cast ahead
        // of the field access.
        if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Int32 && "int".Equals(AS_1)) {
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "(int)");
        }
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "(THIS." + ((C_Var)X_F.Obj).F_Final_name + ")");
        if (((C_Var)X_F.Obj).F_Is_array) {
            // The type kind picks the typed getter of the array container: 3 get_str, 0 get_bool,
            // 4 get_byte, 1 get_int, 5 and 6 get_obj, 2 get_real; an int array N therefore reads
            // as "(THIS.N).get_int(Index)".
            switch (((C_Type)((C_Var)X_F.Obj).F_Type_.Obj).F_Kind) {
                case 3:
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_str");
                    break;
                case 0:
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_bool");
                    break;
                case 4:
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_byte");
                    break;
                case 1:
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_int");
                    break;
                case 5:
                case 6:
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_obj");
                    break;
                case 2:
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_real");
                    break;
            }
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "(Index)");
        }
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ";");
    }
    else {
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + ((C_Fun)((C_Var)X_F.Obj).F_Trap_write_.Obj).F_Final_name + "(");
        if (((C_Var)X_F.Obj).F_Is_array) {
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "Index, ");
        }
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "Value");
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ");");
        // Only non-array variables of kinds 5 and 6 are stored through an Object_assign_ helper
        // taking a ref to the field and Value.Obj; arrays and all other kinds use a plain
        // assignment, indexed by [Index] for arrays.
        if (AL4_system.ArrayContains(new byte[] { ((byte)5), ((byte)6) }, ((C_Type)((C_Var)X_F.Obj).F_Type_.Obj).F_Kind) && !((C_Var)X_F.Obj).F_Is_array) {
            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "AL4_object.Object_assign_");
            // The variable's weak flag decides between the weak and hard assignment helpers in the
            // generated code.
            if (((C_Var)X_F.Obj).Do.M_Is_weak()) {
                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "weak");
            }
            else {
                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "hard");
            }
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "(ref THIS." + ((C_Var)X_F.Obj).F_Final_name + ", Value.Obj);");
        }
        else {
            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "THIS." + ((C_Var)X_F.Obj).F_Final_name);
            if (((C_Var)X_F.Obj).F_Is_array) {
                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "[Index]");
            }
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " = Value");
            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ";");
        }
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
    }
    catch (OutOfMemoryException EXC) {
        // Out-of-memory is passed to Any_exception and rethrown only when Recursion_counter is
        // above 1; otherwise the method returns with whatever lines it had already added to F_o.
        AL4_system.Any_exception(EXC);
        if (AL4_system.Recursion_counter > 1) throw;
    }
}


/// <summary>
/// Emits, into the body being generated, a comment line and a Remove_test_data call that drop the
/// source lines of X_F's ancestor method from the test data of the base class. Nothing is written
/// unless the ancestor exists and belongs to the direct base of X_F's class.
/// </summary>
public virtual void M_remove_overridden_method_lines_from_tests_of_base(AL4.Ref_obj X_F)
{
    // Starts as the shared none object's hard link so the finally block has a reference to release
    // on every path.
    AL4.Ref_obj ALR1_Base = C_Fun.NoneObj_C_Fun.hard_link;
    string AS_1 = "";
    string AS_2 = "";
    string AS_3 = "";


    try {
    AL4.AL4_object.Object_assign_hard(ref ALR1_Base, ((C_Fun)X_F.Obj).F_Ancestor_.Obj);
    // A method with no ancestor is skipped, and so is one whose ancestor sits further up the
    // hierarchy than the direct base.
    if (AL4_system.Is_none(ALR1_Base) || ((C_Fun)ALR1_Base.Obj).Do.M_Class().Obj != ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Base_.Obj) {
    return;}
    // The three whole names only feed the readable comment line; the call itself uses final names
    // and line numbers.
    AS_1 = ((C_Fun)ALR1_Base.Obj).Do.M_Whole_name();
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "//--- remove ancestor method " + AS_1);
    AS_2 = ((C_Type)((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Base_.Obj).Do.M_Whole_name();
    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " from test data of class " + AS_2);
    // For a base class with final name B and an ancestor spanning source lines S to E, the emitted
    // call reads Remove_test_data(B.test_lines_B, S, E).
    AS_3 = ((C_Fun)X_F.Obj).Do.M_Whole_name();
    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " (method " + AS_3 + ")");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "AL4_system.Remove_test_data(" + ((C_Type)((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Base_.Obj).F_Final_name);
    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".test_lines_" + ((C_Type)((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Base_.Obj).F_Final_name);
    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", " + AL4.AL4_system.Str(((C_Fun)ALR1_Base.Obj).F_Line_start) + ", " + AL4.AL4_system.Str(((C_Fun)ALR1_Base.Obj).F_Line_end) + ");");
    }
    catch (OutOfMemoryException EXC) {
        // Same out-of-memory handling as the trap emitter: rethrown only above recursion depth 1,
        // else the method returns early and its output may be incomplete.
        AL4_system.Any_exception(EXC);
        if (AL4_system.Recursion_counter > 1) throw;
        return;
    }
    finally {
        // Runs after the early return as well, releasing the hard reference taken by
        // Object_assign_hard.
        ALR1_Base.Ref_dec_hard();
    }
}


/// <summary>
/// Turns a size spec into a count. Text starting with "{" names a type looked up from the current
/// class, and that type's item count is the size; other text is parsed as an integer. "12" gives
/// 12, and a "{" spec whose type has three items gives 3.
/// </summary>
public virtual int M_calculate_size_value(string X_S)
{
    int Result = 0;
    AL4.Ref_obj ALR1_ResTy = C_Type.NoneObj_C_Type.hard_link;


    try {
    // Only the first symbol is tested; the whole string, brace included, is passed to M_Find_type.
    if ("{".Equals(AL4.AL4_system.Single_symbol(X_S, 0))) {
        AL4.AL4_object.Object_assign_hard(ref ALR1_ResTy, ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).Do.M_Find_type(X_S).Obj);
        ALR1_ResTy.Ref_dec_hard();
        // A missing type, or one whose kind is not 4, is reported through the compiler's M_Error;
        // this method itself does not return early after either report.
        if (AL4_system.Is_none(ALR1_ResTy)) {
            ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[(25 + C_Generator.First_localize_item_C_Generator)] + ": " + X_S);
        }
        if (((C_Type)ALR1_ResTy.Obj).F_Kind != 4) {
            ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[(26 + C_Generator.First_localize_item_C_Generator)] + ": " + X_S);
        }
        // The size is the number of entries in the type's F_Items.
        Result = ((C_Type)ALR1_ResTy.Obj).F_Items.Count;
        return Result;
    }
    Result = C_Generator.M_int_from_str(X_S);
    // Zero and negative values are reported as errors, but the value is still returned to the
    // caller.
    if (Result <= 0) {
        ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[(27 + C_Generator.First_localize_item_C_Generator)]);
    }
    return Result;
    }
    finally {
        // Releases the local type reference on both return paths.
        ALR1_ResTy.Ref_dec_hard();
    }
}


/// <summary>
/// Rewrites F_o so that no entry holds a CRLF pair: each such entry is split on CRLF and replaced
/// by its pieces, in order, at the same place.
/// </summary>
public virtual void M_split_o_by_NL()
{
    int AVi_1 = 0;
    string AS_1 = "";
    AL4.DynAStr ALa1_Pt = new AL4.DynAStr();
    string AS_2 = "";


    try {
    // Walking from the last entry down keeps the indices of unvisited entries stable, because
    // pieces go in at or after the current index and are never visited again. For ["a", "b\r\nc"],
    // the pass at index 1 deletes "b\r\nc" and inserts "b" at 1 and "c" at 2, giving ["a", "b",
    // "c"].
    for (AVi_1 = ((C_Generator)THIS.hard_link.Obj).F_o.Count - 1; AVi_1 >= 0; AVi_1--) {
        // Each step decrements the shared activity counter; once it drops below zero,
        // check_long_operation is called.
        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
        AS_1 = ((C_Generator)THIS.hard_link.Obj).F_o.get_str(AVi_1);
        if (new string((char)13, 1) + new string((char)10, 1) != "" && AS_1.IndexOf(new string((char)13, 1) + new string((char)10, 1)) >= 0) {
            // Empties the reused buffer before each split.
            ALa1_Pt.Delete_range(0, int.MaxValue);
            C_String_functions.M_Split(ALa1_Pt, AS_1, new string((char)13, 1) + new string((char)10, 1));
            ((C_Generator)THIS.hard_link.Obj).F_o.Delete(AVi_1);
            for (Int32 AV2 = 0, AVend_2 = ALa1_Pt.Count - 1; AV2 <= AVend_2; AV2++) {
                AS_2 = ALa1_Pt.get_str(AV2);
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
                ((C_Generator)THIS.hard_link.Obj).F_o.Insert(AVi_1 + AV2, AS_2);
            }
        }
    }
    }
    catch (OutOfMemoryException EXC) {
        AL4_system.Any_exception(EXC);
        if (AL4_system.Recursion_counter > 1) throw;
        return;
    }
    finally {
        // Empties the buffer on every exit, including after a swallowed out-of-memory.
        ALa1_Pt.Clear();
    }
}


/// <summary>
/// Comments out the lines of conditional blocks whose condition fails. A line starting with "//?"
/// opens a block, and the text after those three characters is split on "." into a class name and
/// optional further parts. The block is disabled when the class is absent, or when two or more
/// parts are given and M_Overridden rejects them.
/// </summary>
public virtual void M_comment_unnecessary_parts(AL4.ArrayStr X_Lines)
{
    // Nesting depth of disabled blocks, held as one "." per open disabled level; while it is
    // empty, lines pass through unchanged.
    string AS_1 = "";
    string AS_2 = "";
    AL4.DynAStr ALa1_Parts = new AL4.DynAStr();
    string AS_3 = "";
    string AS_4 = "";
    string AS_5 = "";


    try {
    AS_1 = "";
    for (int AV2 = 0, AVend_2 = X_Lines.Count - 1; AV2 <= AVend_2; AV2++) {
        AS_2 = X_Lines.get_str(AV2);
        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
        // A "//?" line is handled here even inside a disabled block, so it is never prefixed, and
        // a failing nested condition adds a level on top.
        if (C_String_functions.M_Starting(AS_2, "//?")) {
            ALa1_Parts.Delete_range(0, int.MaxValue);
            C_String_functions.M_Split(ALa1_Parts, AL4.AL4_system.Substring(AS_2, 3, AS_2.Length - 1), ".");
            AS_3 = C_String_functions.M_Trim(ALa1_Parts.get_str(0));
            // A class missing from the compiler's list opens a disabled level; a present class
            // with only one part adds no level, so its block stays active.
            if (!THIS.Do.M_class_present(AS_3)) {
                AS_1 = AS_1 + ".";
            }
            else if (ALa1_Parts.Count > 1) {
                // M_Overridden receives the second part first, then the class name, then whatever
                // parts remain once both are removed.
                AS_4 = C_String_functions.M_Trim(ALa1_Parts.get_str(1));
                AS_5 = C_String_functions.M_Trim(ALa1_Parts.get_str(0));
                ALa1_Parts.Delete(1);
                ALa1_Parts.Delete(0);
                if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Overridden(AS_4, AS_5, ALa1_Parts)) {
                    AS_1 = AS_1 + ".";
                }
            }
        }
        else if (!"".Equals(AS_1)) {
            // Inside a disabled block, a line that is "//." after trimming closes one level by
            // dropping the last dot, and the marker itself is left unchanged. The line must begin
            // exactly with "//.", with no leading spaces.
            if (C_String_functions.M_Starting(AS_2, "//.") && "//.".Equals(C_String_functions.M_Trim(AS_2))) {
                AS_1 = AL4.AL4_system.Substring(AS_1, 0, AS_1.Length - 1 - 1);
            }
            else {
                // Every other line inside a disabled block gains the "//-->" prefix. With class
                // Foo absent, the lines "//? Foo", "x=1;", "//.", "y=2;" change only "x=1;", which
                // becomes "//-->x=1;".
                X_Lines.set_str(AV2, "//-->" + AS_2);
            }
        }
    }
    }
    finally {
        ALa1_Parts.Clear();
    }
}


/// <summary>
/// Reports whether any class known to the compiler has X_Name as the first entry of its F_Names,
/// compared case-sensitively by string.Equals. The scan stops at the first match, and an empty
/// class list gives false.
/// </summary>
public virtual bool M_class_present(string X_Name)
{
    bool Result = false;
    AL4.Ref_obj ALR1_Cl = C_Type.NoneObj_C_Type.hard_link;


    try {
    for (int AV1 = 0, AVend_1 = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count - 1; AV1 <= AVend_1; AV1++) {
        AL4.AL4_object.Object_assign_hard(ref ALR1_Cl, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(AV1).Obj);
        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
        if (((C_Type)ALR1_Cl.Obj).F_Names.get_str(0).Equals(X_Name)) {
            Result = true;
            return Result;
        }
    }
    return Result;
    }
    finally {
        // Releases the hard reference held on the last class visited.
        ALR1_Cl.Ref_dec_hard();
    }
}


};// Methods_C_Generator
}// AL4_project
