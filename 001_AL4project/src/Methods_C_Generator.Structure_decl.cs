/*
 * Builds the C# source text of a structure type and appends it line by line to the generator's
 * output list F_o. M_generate_structure_decl drives the whole emission. It writes the class header
 * and a constructor whose body comes from M_init_object_arrays, then one declaration per field,
 * then a Clone override that copies each field according to its type kind, and finally calls
 * M_generate_ref (which calls M_generate_New) and M_generate_NONE before closing the class. Every
 * step shares F_o, and many steps extend the list's last entry through set_str(Count - 1, ...)
 * instead of adding a new one, so the order of the calls decides the layout of the text. Each
 * field loop decrements AL4_system.global_activity_counter and calls check_long_operation once it
 * drops below zero. An OutOfMemoryException is reported through Any_exception and rethrown only
 * when Recursion_counter is above 1.
 */
using System;
using AL4;

namespace AL4_project
{
        public partial class Methods_C_Generator : Methods_AL4_object
        {
                /// <summary>
                /// Typed view of T_THIS. Reads go through THIS.hard_link.Obj and changes to F_o go
                /// through THIS.hard_link.Obj.write, and both are cast back to C_Generator.
                /// </summary>
                public C_Generator THIS { get { return (C_Generator)T_THIS; } }

                // part of method Generate:

                public virtual void M_generate_structure_decl(Ref_obj X_Obj)
                {
                        // Starts on C_Var's shared none instance rather than null, so
                        // Object_assign_hard always has a reference to replace; the finally block
                        // drops whatever it holds at the end.
                        Ref_obj local_field = C_Var.NoneObj_C_Var.hard_link;
                        // Used as the field count in the first loop and as the index in the second
                        // loop.
                        int local_n = 0;
                        // Used as the index in the first loop and as the field count in the second
                        // loop.
                        int local_i = 0;
                        // Scratch array for the pieces of the plain-value copy line in Clone; it
                        // is rebuilt for each such field.
                        string[] SA_1 = null;

                        // begin of body:
                        try
                        {

                                // generate definition of class:
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(4) + "public class " + ((C_Type)(X_Obj.Obj)).F_Final_name + " : Structure_any");
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(4) + "{");

                                // constructor
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "public " + ((C_Type)(X_Obj.Obj)).F_Final_name + "() {");

                                // init arrays and objects
                                THIS.Do.M_init_object_arrays(((C_Generator)(THIS.hard_link.Obj)).F_o, X_Obj, C_Generator.M_sp(12));

                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "}");

                                // generate fields:
                                local_n = ((C_Type)(X_Obj.Obj)).F_Field.Count;
                                // First pass over the fields writes one public declaration per
                                // field, inside the class and after the constructor.
                                for (local_i = 0; local_i < local_n; local_i ++)
                                {
                                        // Points local_field at the field with index local_i; the
                                        // loop reads everything about the field through this
                                        // reference.
                                        AL4_object.Object_assign_hard(ref local_field, ((C_Type)(X_Obj.Obj)).F_Field.get_obj((int)(local_i)).Obj);
                                        // The global activity counter drops once per field, and
                                        // check_long_operation runs whenever the counter goes
                                        // negative.
                                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "public ");


                                        // array of all (of fixed fields)
                                        if (((C_Var)(local_field.Obj)).F_Is_fixed)
                                        {
                                                // A size value of 0 means the size has not been
                                                // calculated yet. It is computed from F_Size_n and
                                                // stored on the field, so the constructor and the
                                                // declaration use the same number; because
                                                // M_init_object_arrays runs first, this check
                                                // normally finds the value already set. For a size
                                                // value of 10 the line reads "public
                                                // FixA<type><clamp> name; // size array: 10", with
                                                // the "public " prefix already added above.
                                                if (((C_Var)(local_field.Obj)).F_Size_value == 0) ((C_Var)(local_field.Obj.write)).F_Size_value = THIS.Do.M_calculate_size_value(((C_Var)(local_field.Obj)).F_Size_n);
                                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1) + "FixA" + C_Generator.M_array_type(((C_Var)(local_field.Obj)).F_Type_) + C_Generator.M_clamp_array(local_field) + " " + ((C_Var)(local_field.Obj)).F_Final_name + "; // size array: " + AL4_system.Str(((C_Var)(local_field.Obj)).F_Size_value));
                                        }

                                        // other:
                                        else
                                        {
                                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1) + THIS.Do.M_var_type_gen(local_field) + " " + ((C_Var)(local_field.Obj)).F_Final_name + ";");
                                        }
                                }


                                // generate Clone:
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "public override Ref_obj Clone() {");
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + ((C_Type)(X_Obj.Obj)).F_Final_name + " result = new " + ((C_Type)(X_Obj.Obj)).F_Final_name + "();");
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "result.hard_link = new Ref_obj(result, 1);");
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "result.weak_link = new Ref_obj(result, 1);");
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "result.Write = result;");

                                // fields:
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "//------------------- fields:");
                                // Second pass, for Clone. The two counters swap roles here:
                                // local_i holds the field count and local_n is the index, so any
                                // change must keep the body reading index local_n.
                                for (local_i = ((C_Type)(X_Obj.Obj)).F_Field.Count, local_n = 0; local_n < local_i; local_n ++)
                                {
                                        // Same retargeting as in the first pass, now indexed by
                                        // local_n.
                                        AL4_object.Object_assign_hard(ref local_field, ((C_Type)(X_Obj.Obj)).F_Field.get_obj((int)(local_n)).Obj);
                                        // Counts against the same global activity budget as the
                                        // first pass.
                                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

                                        // array:
                                        if (((C_Var)(local_field.Obj)).F_Is_array)
                                        {
                                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "result." + ((C_Var)(local_field.Obj)).F_Final_name + " = (" + THIS.Do.M_type_gen(((C_Var)(local_field.Obj)).F_Type_, "A" + C_Generator.M_F_if(((C_Var)(local_field.Obj)).F_Is_fixed) + C_Generator.M_W_if(((C_Var)(local_field.Obj)).Do.M_Is_weak())));

                                                // When modifier flag 3 is set, "_clamp" is added to
                                                // the array type inside the cast before the closing
                                                // parenthesis, so the cast matches the array class
                                                // chosen for the field.
                                                if (((C_Var)(local_field.Obj)).F_Modifier.get_bool(3)) ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1) + "_clamp");
                                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1) + ")" + ((C_Var)(local_field.Obj)).F_Final_name);

                                                // struct array:
                                                if (((C_Type)(((C_Var)(local_field.Obj)).F_Type_.Obj)).F_Kind == 6)
                                                {
                                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1) + ".Clone_struct_array();");
                                                }
                                                else
                                                {
                                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1) + ".Clone_array();");
                                                }
                                        }
                                        else switch (((C_Type)(((C_Var)(local_field.Obj)).F_Type_.Obj)).F_Kind)
                                        {
                                                // numbers and literals
                                                case 0:
                                                // Kinds 0 to 4 all share one plain assignment. A
                                                // field whose kind is not listed in this switch gets
                                                // no copy line, so the clone keeps the value that
                                                // its own constructor set.
                                                case 1:
                                                case 2:
                                                case 3:
                                                case 4:

                                                        // Builds the copy line from six pieces; for a field
                                                        // x it yields "result.x = x;", indented by 12
                                                        // spaces.
                                                        SA_1 = new string[6]; SA_1[0]= C_Generator.M_sp(12);  SA_1[1]= "result."; SA_1[2]= ((C_Var)(local_field.Obj)).F_Final_name; SA_1[3]= " = "; SA_1[4]= ((C_Var)(local_field.Obj)).F_Final_name; SA_1[5]= ";"; ;
                                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((SA_1[0]+SA_1[1]+SA_1[2]+SA_1[3]+SA_1[4]+SA_1[5]));
                                                        // Ends the plain-value case; each case writes only
                                                        // its own lines.
                                                        break;

                                                // objects
                                                case 5:
                                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "result." + ((C_Var)(local_field.Obj)).F_Final_name + " = ((" + ((C_Type)(((C_Var)(local_field.Obj)).F_Type_.Obj)).F_Final_name + ")" + ((C_Var)(local_field.Obj)).F_Final_name + ".Obj).NONE_obj_instance();");
                                                        // The object field of the clone is first set to the
                                                        // NONE instance of the field's class. It is then
                                                        // assigned weakly or hardly to the same Obj as this
                                                        // instance's field, matching the field's weak flag,
                                                        // so the clone shares the referenced object rather
                                                        // than copying it.
                                                        if (((C_Var)(local_field.Obj)).Do.M_Is_weak()) ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "Object_assign_weak("); else ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "Object_assign_hard(");
                                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count - 1) + "ref result." + ((C_Var)(local_field.Obj)).F_Final_name + ", " + ((C_Var)(local_field.Obj)).F_Final_name + ".Obj);");
                                                        // The weak or hard assignment line is finished by
                                                        // the set_str just above, before the next field is
                                                        // read.
                                                        break;

                                                // structures
                                                case 6:
                                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "result." + ((C_Var)(local_field.Obj)).F_Final_name + " = ((Structure_any)" + ((C_Var)(local_field.Obj)).F_Final_name + ".Obj).Clone();");
                                                        // Nested structures are copied through their own
                                                        // Structure_any.Clone, so a structure field gets an
                                                        // independent copy.
                                                        break;
                                        }
                                }
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "return result.hard_link;");
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "}");

                                // The Write property, New, New_owned and the field initialisers
                                // are class members, so they must be emitted before the closing
                                // brace below.
                                THIS.Do.M_generate_ref(X_Obj);
                                // The NONE members also belong inside the class and come after the
                                // reference members.
                                THIS.Do.M_generate_NONE(X_Obj);
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(4) + "}");
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("");
                        }
                        catch (OutOfMemoryException exc) { AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw; else return;
                        }
                        finally
                        {
                                // Runs after success, after a swallowed OutOfMemoryException and
                                // after a rethrow, so the hard reference to the last visited field
                                // is always dropped.
                                local_field.Ref_dec_hard();
                        }
                }


                /// <summary>
                /// Writes one constructor statement per field into X_Out, each starting with
                /// X_Prefix. Fixed fields get a sized FixA array. Arrays of structures (kind 6) get
                /// DynAObjHard.new_DynAStruct. Arrays of kind 5 get a Weak or Hard DynA array built
                /// from the element type's none object. Other arrays get a DynA array with no
                /// arguments. Non-array fields of kind 3 start as an empty string literal. Any
                /// other non-array field gets no statement at all.
                /// </summary>
                public virtual void M_init_object_arrays(ArrayStr X_Out, Ref_obj X_Obj, string X_Prefix)
                {
                        // variables:
                        Ref_obj local_item = C_Var.NoneObj_C_Var.hard_link;
                        // Index of the field being initialised.
                        int local_i = 0;
                        // Field count, read once before the loop.
                        int local_n = 0;

                        // Array class suffix taken from M_array_type; for object arrays it is
                        // extended with "Weak" or "Hard".
                        string local_item_array_modifier = "";

                        // Scratch pieces used to extend the last line of X_Out for object arrays.
                        string[] SA_1 = null;

                        // begin:
                        try
                        {
                                // for fields:

                                for (local_n = ((C_Type)(X_Obj.Obj)).F_Field.Count, local_i = 0; local_i < local_n; local_i ++)
                                {
                                        // Points local_item at the field with index local_i.
                                        AL4_object.Object_assign_hard(ref local_item, ((C_Type)(X_Obj.Obj)).F_Field.get_obj((int)(local_i)).Obj);
                                        // Shares the global activity budget with the generator's
                                        // other loops.
                                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

                                        // create sized array
                                        if (((C_Var)(local_item.Obj)).F_Is_fixed)
                                        {
                                                // calculate size value
                                                if (((C_Var)(local_item.Obj)).F_Size_value == 0) ((C_Var)(local_item.Obj.write)).F_Size_value = THIS.Do.M_calculate_size_value(((C_Var)(local_item.Obj)).F_Size_n);
                                                // generate code:
                                                local_item_array_modifier = C_Generator.M_array_type(((C_Var)(local_item.Obj)).F_Type_);
                                                // For a size value of 16 this yields "name = new
                                                // FixA<type><clamp>(16);". The continue that follows
                                                // matters because fixed fields would otherwise also
                                                // pass the F_Is_array test below and get a second
                                                // initialiser.
                                                X_Out.Add(X_Prefix + ((C_Var)(local_item.Obj)).F_Final_name + " = new FixA" + local_item_array_modifier + C_Generator.M_clamp_array(local_item) + "("+ AL4_system.Str(((C_Var)(local_item.Obj)).F_Size_value)+");");
                                                // A fixed field is fully handled by the single
                                                // statement above.
                                                continue;
                                        }

                                        // other arrys:
                                        if (((C_Var)(local_item.Obj)).F_Is_array)
                                        {
                                                // The suffix is taken fresh for each field, so
                                                // "Weak" or "Hard" added for an earlier field does
                                                // not carry over.
                                                local_item_array_modifier = C_Generator.M_array_type(((C_Var)(local_item.Obj)).F_Type_);

                                                // structure array: different code:
                                                if (((C_Type)(((C_Var)(local_item.Obj)).F_Type_.Obj)).F_Kind == 6)
                                                {
                                                        // The element type name is qualified by the final
                                                        // name of its F_In_class_ type, and the hard link of
                                                        // the element type's none object is passed in. For
                                                        // element type P declared in class C this yields
                                                        // "name =
                                                        // DynAObjHard.new_DynAStruct(C.P.NoneObj_P.hard_link);".
                                                        X_Out.Add(X_Prefix + ((C_Var)(local_item.Obj)).F_Final_name + " = DynAObjHard.new_DynAStruct(" + ((C_Type)(((C_Type)(((C_Var)(local_item.Obj)).F_Type_.Obj)).F_In_class_.Obj)).F_Final_name + "." + ((C_Type)(((C_Var)(local_item.Obj)).F_Type_.Obj)).F_Final_name + ".NoneObj_" + ((C_Type)(((C_Var)(local_item.Obj)).F_Type_.Obj)).F_Final_name + ".hard_link);");
                                                }

                                                // others:
                                                else
                                                {

                                                        // array type modifiers:
                                                        if (AL4_system.ArrayContains(new byte[] { 5 }, ((C_Type)(((C_Var)(local_item.Obj)).F_Type_.Obj)).F_Kind) && ((C_Var)(local_item.Obj)).Do.M_Is_weak()) local_item_array_modifier += "Weak";
                                                        else if (AL4_system.ArrayContains(new byte[] { 5 }, ((C_Type)(((C_Var)(local_item.Obj)).F_Type_.Obj)).F_Kind)) local_item_array_modifier += "Hard";
                                                        else
                                                        {
                                                                // Arrays whose element kind is not 5 need no
                                                                // template object, so they get an empty constructor
                                                                // call.
                                                                X_Out.Add(X_Prefix + ((C_Var)(local_item.Obj)).F_Final_name + " = new DynA" + local_item_array_modifier + "();");
                                                                // Skips the two-step build of object arrays that
                                                                // follows.
                                                                continue;
                                                        }

                                                        // generate:
                                                        X_Out.Add(X_Prefix + ((C_Var)(local_item.Obj)).F_Final_name + " = new DynA" + local_item_array_modifier + "(");

                                                        // Appends the hard link of the element type's none
                                                        // object to the line that was just opened with "(".
                                                        // For a weak array of Node the line becomes "name =
                                                        // new DynA<type>Weak(Node.NoneObj_Node.hard_link",
                                                        // and the next step closes it.
                                                        SA_1 = new string[5]; SA_1[0]= X_Out.get_str(X_Out.Count - 1); SA_1[1]= ((C_Type)(((C_Var)(local_item.Obj)).F_Type_.Obj)).F_Final_name; SA_1[2]= ".NoneObj_"; SA_1[3]= ((C_Type)(((C_Var)(local_item.Obj)).F_Type_.Obj)).F_Final_name; SA_1[4]= ".hard_link"; ; X_Out.set_str((X_Out.Count - 1), (SA_1[0]+SA_1[1]+SA_1[2]+SA_1[3]+SA_1[4]));
                                                        // Completes the object array statement.
                                                        X_Out.set_str(X_Out.Count - 1, X_Out.get_str(X_Out.Count - 1) + ");");
                                                }
                                        }

                                        // other
                                        else switch (((C_Type)(((C_Var)(local_item.Obj)).F_Type_.Obj)).F_Kind)
                                        {
                                                // Among non-array fields only kind 3 gets an
                                                // initialiser here; every other kind keeps its C#
                                                // default.
                                                case 3:
                                                        // The two '"' chars follow a string operand, so they
                                                        // concatenate as text and give name = ""; placed
                                                        // before any string they would be added as numbers
                                                        // instead.
                                                        X_Out.Add(X_Prefix + ((C_Var)(local_item.Obj)).F_Final_name + " = " + '"' + '"' + ";");
                                                        // Leaves the switch; the loop then moves on to the
                                                        // next field.
                                                        break;
                                        }
                                }
                        }
                        catch (OutOfMemoryException exc) { AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw; else return;
                        }
                        finally
                        {
                                // Drops the hard reference to the last visited field on every exit
                                // path.
                                local_item.Ref_dec_hard();
                        }
                }


                // part of method generate  called from part 2 [M_generate_structure_decl]
                public virtual void M_generate_ref(Ref_obj X_Class)
                {
                        // Final name of the class; it is used as the type of the Write property.
                        string n = "";
                        // The "new " modifier put before the emitted members.
                        string local_new = "";

                        // This method has no finally block. When Recursion_counter is 1 or less,
                        // an OutOfMemoryException is reported and the method returns with whatever
                        // lines were already added to F_o.
                        try
                        {

                                // The Write line and the text from M_get_set_link are joined by CR
                                // LF into a single F_o entry, so one list item can hold several
                                // lines of text.
                                n = ((C_Type)(X_Class.Obj)).F_Final_name;
                                // Emitted members carry C#'s new modifier, which marks them as
                                // hiding an inherited member with the same name.
                                local_new = "new ";

                                // generation of Write:
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "public " + local_new + n + " Write" + (char)(13) + (char)(10) +
                                        C_Generator.M_get_set_link("write", n));

                                // ---------------------------- New -------------------------------

                                // new:
                                THIS.Do.M_generate_New(X_Class, ((C_Type)(X_Class.Obj)).F_Final_name);

                                // New_owned:
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("" + (char)(13) + (char)(10) + C_Generator.M_sp(8) + "public static " + local_new + "Ref_obj New_owned(Ref_obj owner)" + (char)(13) + (char)(10) + C_Generator.M_sp(8) + "{" + (char)(13) + (char)(10) + C_Generator.M_sp(8) + "    Ref_obj Result = New();" + (char)(13) + (char)(10) +
                                        C_Generator.M_sp(8) + "    Result.Obj.Owned_by(owner);" + (char)(13) + (char)(10) +
                                        C_Generator.M_sp(8) + "    return Result;" + (char)(13) + (char)(10) + C_Generator.M_sp(8) + "}" + (char)(13) + (char)(10));
                        }
                        catch (OutOfMemoryException exc) { AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw; }
                }
                // part of method_generate_ref
                public virtual void M_generate_New(Ref_obj X_Class, string X_N)
                {
                        // The same "new " modifier, emitted on New and New_nofields.
                        string local_new = "";
                        // Remembers whether New called the field initialisers, so the two helper
                        // methods are emitted only in that case.
                        bool local_is_fields = false;
                        // Holds the text of one helper method's body from M_gen_init_fields.
                        string local_init_fields = "";

                        // Same OutOfMemoryException handling as M_generate_ref, also without a
                        // finally block.
                        try
                        {
                                // variables:
                                local_new = "new ";

                                // ---------------------------- New -------------------------------
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "public static " + local_new + "	" + "Ref_obj New()" + (char)(13) + (char)(10) + C_Generator.M_sp(8) + "{" + (char)(13) + (char)(10) + C_Generator.M_sp(8) + "    " + X_N + " Result = new " + X_N + "();");

                                // New builds the hard link with 0 for classes of any kind other
                                // than 6 and with 1 for kind 6; the weak link is built with 1 in
                                // both cases.
                                if (((C_Type)(X_Class.Obj)).F_Kind != 6)
                                {
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    Result.hard_link = new Ref_obj(Result, 0);");
                                }
                                else
                                {
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    Result.hard_link = new Ref_obj(Result, 1);");
                                }

                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    Result.weak_link = new Ref_obj(Result, 1);" + (char)(13) + (char)(10) + C_Generator.M_sp(8) + "    Result.Write = Result;");

                                // Only classes of a kind other than 6 get Do.This_obj set to the
                                // weak link's Obj.
                                if (((C_Type)(X_Class.Obj)).F_Kind != 6)
                                {
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    Result.Do.This_obj = Result.weak_link.Obj;");
                                }

                                // Class names that contain "Noneclass_" get no field
                                // initialisation calls in New and no helper methods.
                                if (X_N.IndexOf("Noneclass_") < 0)
                                {
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "Do_init_fields_simple(Result);");
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(12) + "Do_init_fields_not_simple(Result);");
                                        // Set only together with the two emitted calls, so the
                                        // helpers are defined exactly when New calls them.
                                        local_is_fields = true;
                                }

                                // Anything M_gen_create_base adds lands in New's body after the
                                // initialiser calls and before the return line written next.
                                THIS.Do.M_gen_create_base(X_Class);

                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("" + (char)(13) + (char)(10) + C_Generator.M_sp(8) + "    return Result.hard_link;" + (char)(13) + (char)(10) +
                                        C_Generator.M_sp(8) + "}" + (char)(13) + (char)(10));

                                // field:
                                if (local_is_fields)
                                {
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "public static void Do_init_fields_simple(" + X_N + " Result)");
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "{");

                                        // With third argument true, M_gen_init_fields returns the
                                        // body of Do_init_fields_simple; the whole string goes
                                        // into one F_o entry followed by CR LF.
                                        local_init_fields = THIS.Do.M_gen_init_fields(X_Class, false, true);

                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(local_init_fields + (char)(13) + (char)(10));
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "}");
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("");

                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "public static void Do_init_fields_not_simple(" + X_N + " Result)");
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "{");

                                        // Same call with third argument false gives the body of
                                        // Do_init_fields_not_simple; the second argument is false
                                        // for both helpers.
                                        local_init_fields = THIS.Do.M_gen_init_fields(X_Class, false, false);

                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(local_init_fields + (char)(13) + (char)(10));
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "}");
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add("");
                                }

                                // -------------------------- New_nofields  ---------------------------
                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "public static " + local_new + "Ref_obj New_nofields()" + (char)(13) + (char)(10) + C_Generator.M_sp(8) + "{" + (char)(13) + (char)(10) + C_Generator.M_sp(8) + "    " + X_N + " Result = new " + X_N + "();");

                                // New_nofields mirrors New without the field initialiser calls and
                                // without M_gen_create_base. For kinds other than 6 it builds the
                                // hard link with 2 instead of New's 0; kind 6 gets 1, as in New.
                                if (((C_Type)(X_Class.Obj)).F_Kind != 6)
                                {
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    Result.hard_link = new Ref_obj(Result, 2);");
                                }
                                else
                                {
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    Result.hard_link = new Ref_obj(Result, 1);");
                                }

                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    Result.weak_link = new Ref_obj(Result, 1);" + (char)(13) + (char)(10) + C_Generator.M_sp(8) + "    Result.Write = Result;");

                                // The same kind-6 rule as in New: only classes of other kinds get
                                // Do.This_obj set.
                                if (((C_Type)(X_Class.Obj)).F_Kind != 6)
                                {
                                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    Result.Do.This_obj = Result.weak_link.Obj;");
                                }

                                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(8) + "    return Result.hard_link;" + C_Generator.M_sp(8) + "}");
                        }
                        catch (OutOfMemoryException exc) { AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw; }
                }
        }
}
