/*
 * Parses a structure declaration from the current type's parser and builds a new type object of
 * kind 6 for it, registered in the enclosing type's structure list. M_precompile_structure reads
 * the braced structure names and then walks the following source lines until a "." closes the
 * declaration. Each line either declares fields directly, copies every field of another kind-6
 * type named after LIKE, or is skipped as a "--" line. Array sizes, INDEXING clauses and up to two
 * comma-separated modifiers are read per field, with CLAMP checked by M_modifier_obj_CLAMP. All
 * reading goes through the one parser object, so each call moves its shared line and position
 * forward.
 */
using System;
using AL4;

namespace AL4_project {
public partial class Methods_C_Type : AL4.Methods_AL4_object
{

/// <summary>
/// Expects the parser to be just before the "{" that opens the structure's name list, and leaves it
/// after the terminating "." line; the new type is owned by THIS and shares THIS's parser.
/// </summary>
public virtual void M_precompile_structure() 
{
    // precompile of structure describing
    AL4.Ref_obj my_type = C_Type.NoneObj_C_Type.hard_link;
    string name = "";
    // Collects every field name declared directly in this structure so repeats can be reported;
    // names copied through LIKE are not added here.
    AL4.DynAStr names = new AL4.DynAStr();
    string parent_name = "";
    AL4.Ref_obj parent = C_Type.NoneObj_C_Type.hard_link;
    AL4.Ref_obj X_Source = C_Var.NoneObj_C_Var.hard_link;
    AL4.Ref_obj X_Field = C_Var.NoneObj_C_Var.hard_link;
    long k = 0;
    // Reused for two unrelated flags: first "the closing bracket is already consumed" while
    // reading an array suffix, then "an INDEXING keyword was found".
    bool indexing = false;
    long k1 = 0;
    string modifier_name = "";
try {
    AL4.AL4_object.Object_assign_hard(ref my_type, C_Type.New().Owned_by(THIS.hard_link).Obj);
    AL4.AL4_object.Object_assign_hard(ref ((C_Type) my_type.Obj.write).F_Parse, ((C_Type) THIS.hard_link.Obj).F_Parse.Obj);
    AL4.AL4_object.Object_assign_weak(ref ((C_Type) my_type.Obj.write).F_Base_, C_Type.NoneObj_C_Type.hard_link.Obj);
    ((C_Type) my_type.Obj.write).F_Kind = 6;
    AL4.AL4_object.Object_assign_weak(ref ((C_Type) my_type.Obj.write).F_In_class_, THIS.hard_link.Obj);
    ((C_Type) my_type.Obj.write).F_Line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
    ((C_Type) my_type.Obj.write).F_Original_type_index = -1;
    ((C_Type) my_type.Obj).Do.CONSTRUCT();
    ((C_Type) THIS.hard_link.Obj.write).F_Structures_.Add(my_type);
    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("{");
    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Type) my_type.Obj).F_Names, "");
    // Each structure name is stored back wrapped in braces, so "point" becomes "{point}", and its
    // first character must already equal its lowercase form, so "Point" raises an error.
    for (int i_10=((C_Type) my_type.Obj).F_Names.Count, i_10_end = 0; i_10_end < i_10; i_10_end++)
    {
        name = ((C_Type) my_type.Obj).F_Names.get_str(i_10_end);
        // Same pattern in every loop here: the global counter is decremented per iteration and,
        // once it drops below zero, the long-operation check is called.
        if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
        ((C_Type) my_type.Obj.write).F_Names.set_str(i_10_end, "{" + name + "}");
        if (!AL4.AL4_system.Single_symbol(name, 0).Equals(C_String_functions.M_Lower(AL4.AL4_system.Single_symbol(name, 0))))
        {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[57 + C_Type.First_localize_item_C_Type]);
        }
    }
    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");
    // A comma right after the closing brace hands the new type to
    // M_subtype_abandoned_or_deprecated before the ":" is required.
    if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
    {
        THIS.Do.M_subtype_abandoned_or_deprecated(my_type);
    }
    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Type) my_type.Obj).F_Names);
    // If the header ends its line, M_Fin moves on so the field loop starts on the next line.
    if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
    {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
    }
    // Removes all entries, so duplicate detection starts empty for this structure.
    names.Delete_range(0, 2147483647L);
    // The bound caps the number of iterations at the remaining source lines plus one; the loop
    // body itself advances the parser, and k_10 only limits how many passes are made.
    for (long k_10=((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line, k_10_end=((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count + 1; k_10 < k_10_end; k_10++)
    {
        if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
        // A "." at the start of a line ends the structure.
        if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("."))
        {
            break;
        }
        // A line starting with "--" is skipped by moving the parser to position 0 of the next
        // line.
        if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("--"))
        {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1;
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
        }
        else
    if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("LIKE"))
        {
            //type from type custom parser position
            parent_name = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
            // The found type is assigned hard and immediately decremented, so parent is used only
            // as a lookup for the copy below.
            AL4.AL4_object.Object_assign_hard(ref parent, THIS.Do.M_Find_type(parent_name).Obj);
            parent.Ref_dec_hard();
            if (((C_Type) parent.Obj).F_Kind != 6)
            {
                ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[58 + C_Type.First_localize_item_C_Type] + ": " + parent_name);
            }
            //in that time of pre compilation of structure description the C_Var have only tow fields used: F_Type_n and F_Names
            for (int k_12=((C_Type) parent.Obj).F_Field.Count, k_12_end = 0; k_12_end < k_12; k_12_end++)
            {
                // At this stage only F_Type_n and F_Names of the parent's fields are meaningful,
                // but all listed attributes are copied anyway.
                AL4.AL4_object.Object_assign_hard(ref X_Field, ((C_Type) parent.Obj).F_Field.get_obj(k_12_end).Obj);
                if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                // A copied field clashes only if my_type already holds a field found by its first
                // name; this covers both earlier direct fields and earlier LIKE copies.
                if (!AL4.AL4_system.Is_none(((C_Type) my_type.Obj).Do.M_Search_field(((C_Var) X_Field.Obj).F_Names.get_str(0))))
                {
                    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[59 + C_Type.First_localize_item_C_Type] + ": " + ((C_Var) X_Field.Obj).F_Names.get_str(0));
                }
                // The copy receives the parent's type, array and size settings and modifier flags
                // 1 and 3, but belongs to my_type through F_In_type_.
                AL4.AL4_object.Object_assign_hard(ref X_Source, C_Var.New().Obj);
                ((C_Var) X_Source.Obj.write).F_Line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_Source.Obj.write).F_In_type_, my_type.Obj);
                AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_Source.Obj.write).F_Type_, ((C_Var) X_Field.Obj).F_Type_.Obj);
                ((C_Var) X_Source.Obj.write).F_Type_n = ((C_Var) X_Field.Obj).F_Type_n;
                ((C_Var) X_Source.Obj.write).F_Is_array = ((C_Var) X_Field.Obj).F_Is_array;
                ((C_Var) X_Source.Obj.write).F_Is_fixed = ((C_Var) X_Field.Obj).F_Is_fixed;
                ((C_Var) X_Source.Obj.write).F_Size_n = ((C_Var) X_Field.Obj).F_Size_n;
                ((C_Var) X_Source.Obj.write).F_Size_value = ((C_Var) X_Field.Obj).F_Size_value;
                ((C_Var) X_Source.Obj.write).F_Modifier.set_bool(1, ((C_Var) X_Field.Obj).F_Modifier.get_bool(1));
                ((C_Var) X_Source.Obj.write).F_Modifier.set_bool(3, ((C_Var) X_Field.Obj).F_Modifier.get_bool(3));
                ((C_Var) X_Source.Obj.write).F_Names.Add(((C_Var) X_Field.Obj).F_Names.get_str(0));
                ((C_Var) X_Source.Obj).Do.CONSTRUCT();
                ((C_Type) my_type.Obj).F_Field.Add(X_Source);
                // Names after the first are appended after the copy was constructed and added to
                // my_type.
                for (k = 1; k <= ((C_Var) X_Field.Obj).F_Names.Count - 1; k++)
                {
                    if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    ((C_Var) X_Source.Obj.write).F_Names.Add(((C_Var) X_Field.Obj).F_Names.get_str((int) k));
                }
            }
            // A "." on the LIKE line itself also ends the structure; otherwise M_Fin moves to the
            // next line.
            if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("."))
            {
                break;
            }
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        }
        else
        {
            // Unlike the LIKE copy, a direct field is constructed and added to my_type before its
            // type and names are scanned.
            AL4.AL4_object.Object_assign_hard(ref X_Field, C_Var.New().Obj);
            ((C_Var) X_Field.Obj.write).F_Line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_Field.Obj.write).F_In_type_, my_type.Obj);
            ((C_Var) X_Field.Obj).Do.CONSTRUCT();
            ((C_Type) my_type.Obj).F_Field.Add(X_Field);
            ((C_Var) X_Field.Obj.write).F_Type_n = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var) X_Field.Obj).F_Names, "");
            // Finds the last "{" in the type name; if the character after it equals its uppercase
            // form, the first field name must end in "_". For type "{Abc}", name "item" errors and
            // "item_" passes.
            k = C_String_functions.M_Find_last(((C_Var) X_Field.Obj).F_Type_n, "{");
            if (k >= 0 && AL4.AL4_system.Single_symbol(((C_Var) X_Field.Obj).F_Type_n, (int) (k + 1)).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(((C_Var) X_Field.Obj).F_Type_n, (int) (k + 1)))) && !"_".Equals(AL4.AL4_system.Single_symbol(((C_Var) X_Field.Obj).F_Names.get_str(0),((C_Var) X_Field.Obj).F_Names.get_str(0).Length - 1)))
            {
                ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[60 + C_Type.First_localize_item_C_Type]);
            }
            for (int i_19=((C_Var) X_Field.Obj).F_Names.Count, i_19_end = 0; i_19_end < i_19; i_19_end++)
            {
                name = ((C_Var) X_Field.Obj).F_Names.get_str(i_19_end);
                if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                // A repeated name is reported but still added, so a third repeat reports again.
                if (names.IndexOf(name) >= 0)
                {
                    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[61 + C_Type.First_localize_item_C_Type] + ": " + name);
                }
                names.Add(name);
            }
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var) X_Field.Obj).F_Names);
            // Array suffix forms: "[]" leaves the array unsized, "[{n}]" takes its size from the
            // named type into F_Size_n, and "[16]" stores 16 in F_Size_value; the latter two set
            // F_Is_fixed.
            if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("["))
            {
                indexing = false;
                ((C_Var) X_Field.Obj.write).F_Is_array = true;
                if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("]"))
                {
                    indexing = true;
                }
                // M_Next_symbol only peeks, so M_Scan_type still sees the "{" that starts the size
                // name.
                if (!indexing && ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("{"))
                {
                    ((C_Var) X_Field.Obj.write).F_Is_fixed = true;
                    ((C_Var) X_Field.Obj.write).F_Size_n = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                    indexing = true;
                    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
                }
                ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                // Any other content before "]" is read as an integer size; here indexing is still
                // false, so the "]" is then required.
                if (!indexing && !((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("]"))
                {
                    ((C_Var) X_Field.Obj.write).F_Is_fixed = true;
                    ((C_Var) X_Field.Obj.write).F_Size_value = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer();
                }
                if (!indexing)
                {
                    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
                }
                // A numeric size must lie between 1 and 1048576 inclusive; "[0]" and "[2000000]"
                // both raise an error, while a named size skips this check.
                if (((C_Var) X_Field.Obj).F_Is_fixed && "".Equals(((C_Var) X_Field.Obj).F_Size_n))
                {
                    if (((C_Var) X_Field.Obj).F_Size_value <= 0 || ((C_Var) X_Field.Obj).F_Size_value > 1048576L)
                    {
                        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[62 + C_Type.First_localize_item_C_Type]);
                    }
                }
            }
            // Only INT, INTEGER and BYTE fields may carry INDEXING: "INDEXING(...)" stores the raw
            // text up to ")" in F_Type_indexing, while "INDEXING" followed by a type stores that
            // type name.
            if (AL4.AL4_system.ArrayContains(new string[]{"INT", "INTEGER", "BYTE"},((C_Var) X_Field.Obj).F_Type_n))
            {
                indexing = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("INDEXING");
                if (indexing && ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("("))
                {
                    ((C_Var) X_Field.Obj.write).F_Type_indexing = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to(")");
                    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
                }
                else
                if (indexing)
                {
                    ((C_Var) X_Field.Obj.write).F_Type_indexing = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                }
            }
            // At most two modifiers are read, each introduced by a comma; a third comma is left
            // for the "." test or M_Fin below.
            for (k1 = 1; k1 <= 2; k1++)
            {
                if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                if (!((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
                {
                    break;
                }
                modifier_name = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
                switch (modifier_name)
                {
                    // CLAMP is an instance call on THIS, so its errors go through THIS's parser.
                    case "CLAMP":
                    {
                        THIS.Do.M_modifier_obj_CLAMP(X_Field);
                        break;
                    }
                    // INIT and INITIALIZE are the same modifier, handled by a static method on
                    // C_Type.
                    case "INIT":
                    case "INITIALIZE":
                    {
                        C_Type.M_modifier_obj_INIT(X_Field);
                        break;
                    }
                    // Unknown modifiers are reported with their name and then ignored.
                    default:
                    {
                        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[63 + C_Type.First_localize_item_C_Type] + ": " + modifier_name);
                        break;
                    }
                }
            }
            // As in the LIKE branch, a "." ends the structure; otherwise the parser moves to the
            // next line.
            if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("."))
            {
                break;
            }
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        }
    }
    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
} catch (System.OutOfMemoryException fault_x) {
    //this part contain error check function inline because use twice and twice word inline is less rigth
    AL4.AL4_system.Any_exception(fault_x);
    // Only out-of-memory faults are caught; inside nested calls they are rethrown, and at the top
    // level the method simply returns after reporting.
    if (AL4.AL4_system.Recursion_counter > 1)
    {
        throw;
    }
    return;
} finally {
// Runs on every exit path to release the references taken above and empty the local name list.
my_type.Ref_dec_hard();
names.Clear();
parent.Ref_dec_hard();
X_Source.Ref_dec_hard();
X_Field.Ref_dec_hard();
}
} //End of function M_precompile_structure

/// <summary>
/// Sets modifier flag 3 on the field and requires its F_Size_value to be a nonzero power of two: a
/// field declared "[16]" passes, while "[12]" is reported along with its size.
/// </summary>
public virtual void M_modifier_obj_CLAMP(AL4.Ref_obj X_Field) 
{
    long pow = 0;
    ((C_Var) X_Field.Obj.write).F_Modifier.set_bool(3, true);
    // The size is the number parsed from a "[n]" suffix; for fields without one, whatever
    // F_Size_value already holds is tested.
    pow = ((C_Var) X_Field.Obj).F_Size_value;
    //Check of type sizeof X only works if X is a power of 2
    if (pow == 0 || !C_Type.M_is_power_of_two(pow))
    {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[64 + C_Type.First_localize_item_C_Type] + " (" + AL4.AL4_system.Str(pow) + ")");
    }
} //End of function M_modifier_obj_CLAMP
}; //End of class Methods_C_Type
}; //End of namespace AL4_project
