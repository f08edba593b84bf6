/*
 * Writes, as text lines added to the generator's output list F_o, the runtime type tables and
 * default reflection-style methods for generated C# code, and asks for class-specific versions of
 * some of those methods. M_output_RTTI_info_tables numbers every type. The Object entry and five
 * built-in types take indexes 0 to 5. Each class of F_All_classes takes 6 plus its position. The
 * enums and structures declared inside classes come after all classes. Four temporary lists keep
 * the parallel arrays RTTI_type_info and RTTI_type_kinds in the same order.
 * M_generate_RTTI_methods hands eight method signatures to M_generate_1_RTTI_method for one class.
 */
using System.Linq;
using AL4;
using AL4_project;

namespace AL4_project
{
    public partial class Methods_C_Generator : Methods_AL4_object
    {
        /// <summary>
        /// Writes the output in a fixed order. Class entries of RTTI_type_info go straight to F_o,
        /// while the entries of their nested types wait in Rtti_index_list. Kinds are buffered in
        /// TTD and Rtype and written after the info array closes. Enum item text builds up in
        /// RTTI_enum_items_list. Only OutOfMemoryException is handled, and the finally block
        /// empties the lists and drops the hard references however the method ends.
        /// </summary>
        public virtual void M_output_RTTI_info_tables()
        {
            // Info entries of enums and structures. They are added to RTTI_type_info only after
            // all classes, so their positions match the indexes 6 + class count + k given below.
            var Rtti_index_list = new DynAStr();
            // Text of enum items for RTTI_enum_items. Its running length is the items: offset
            // written for each enum.
            var RTTI_enum_items_list = new DynAStr();
            // Lines of the RTTI_type_kinds array. They are written after RTTI_type_info is closed,
            // which lets kinds be gathered while the info array is still being written.
            var TTD = new DynAStr();
            // Kinds of nested enums and structures, kept apart so they join TTD after every class
            // kind, in the same order as Rtti_index_list.
            var Rtype = new DynAStr();
            // The loop cursors hold hard references. Starting them at the none object gives the
            // finally block something to release even if no loop runs.
            Ref_obj Class_item = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj Enum_type = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj Struct_Type = C_Type.NoneObj_C_Type.hard_link;
            var Rtti_type_name = "";
            var Rtti_info = "";
            var S = "";

            try
            {
                try
                {
                    
                    Rtti_index_list.Delete_range(0,int.MaxValue);
                    RTTI_enum_items_list.Delete_range(0,int.MaxValue);
                    TTD.Add(C_Generator.M_sp(4) + "public static int[] RTTI_type_kinds = {");
                    Rtype.Delete_range(0,int.MaxValue);
                    // Both arrays open here. From now on, the n-th kind line in TTD and the n-th
                    // info string in F_o describe the same type index n.
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public static string[] RTTI_type_info = {");
                    // Index 0 is the Object entry, with kind 7, the same kind later given to
                    // classes and structures.
                    TTD.Add(C_Generator.M_sp(8)+"7, ");
                    THIS.hard_link.Obj.write.F_o.Add(
                    C_Generator.M_sp(8) + '"' + "{|Object}" + '"'+",");
                    // Indexes 1 to 5 are the built-in types, with kinds 0 to 4 in the order of the
                    // five info strings below.
                    TTD.Add(C_Generator.M_sp(8) + "0, 1, 2, 3, 4, ");
                    THIS.hard_link.Obj.write.F_o.Add(
                        C_Generator.M_sp(8) + '"' + "BOOL|EAN" + '"' + ",");
                    THIS.hard_link.Obj.write.F_o.Add(
                        C_Generator.M_sp(8) + '"' + "BYTE" + '"' + ",");
                    THIS.hard_link.Obj.write.F_o.Add(
                        C_Generator.M_sp(8) + '"' + "INT|EGER" + '"' + ",");
                    THIS.hard_link.Obj.write.F_o.Add(
                        C_Generator.M_sp(8) + '"' + "REAL" + '"' + ",");
                    THIS.hard_link.Obj.write.F_o.Add(
                        C_Generator.M_sp(8) + '"' + "STR|ING" + '"' + ",");

                    for (int tt = THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.Count, I = 0; I < tt; I++)
                    {
                        AL4_object.Object_assign_hard(ref Class_item, THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.get_obj(I).Obj);
                        // Counts down the shared activity budget and calls check_long_operation
                        // when it drops below zero. Every loop in this method does this once per
                        // pass.
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        // The old index and the new one, 6 + I, go to M_renumber, and the result
                        // is stored for the class.
                        Class_item.Obj.write.F_Type_total_index = THIS.Do.M_renumber(Class_item.Obj.F_Type_total_index,6+I);
                        // Kind line for the class, with its first name as a trailing comment in
                        // the generated code.
                        TTD.Add(C_Generator.M_sp(8) + "7, // "+Class_item.Obj.F_Names.get_str(0));
                        Rtti_type_name = Class_item.Obj.Do.M_Whole_name();
                        // Opens the quoted info string but leaves it unclosed, so the base and
                        // rec/count parts below can be added to this last line of F_o.
                        THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) +'"' + Rtti_type_name);
                        
                        // base: gives the base class's type index. It is found by the base's
                        // position in F_All_classes plus the same offset 6 used for numbering.
                        if (!AL4_system.Is_none(Class_item.Obj.F_Base_))
                        {
                            THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,
                                THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1)+
                                ",base:"+AL4_system.Str(THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.IndexOf(Class_item.Obj.F_Base_)+6));
                        }

                        // rec: is the index of this class's first nested type, which is 6 + class
                        // count + the number of nested entries already queued. count: is how many
                        // enums and structures follow. Example: with three classes and nothing
                        // queued, a class holding two enums and one structure writes
                        // rec:9,count:3.
                        if (Class_item.Obj.F_Enums_.Count+
                            Class_item.Obj.F_Structures_.Count >0)
                        {
                            THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,
                                THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1)+
                                ",rec:"+
                                AL4_system.Str(6+THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.Count+
                                    Rtti_index_list.Count)+
                                ",count:"+
                                AL4_system.Str(Class_item.Obj.F_Enums_.Count+
                                    Class_item.Obj.F_Structures_.Count));
                            for (int tt2 = Class_item.Obj.F_Enums_.Count, J = 0; J < tt2; J++)
                            {
                                AL4_object.Object_assign_hard(ref Enum_type, Class_item.Obj.F_Enums_.get_obj(J).Obj);
                                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                                // Each nested type takes the next free index before its entry is
                                // added. Continuing the example, the enums get 9 and 10 and the
                                // structure gets 11.
                                Enum_type.Obj.write.F_Type_total_index = THIS.Do.M_renumber(Enum_type.Obj.F_Type_total_index,6+THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.Count+
                                    Rtti_index_list.Count);
                                Rtype.Add(C_Generator.M_sp(14) + "5, //" + Enum_type.Obj.F_Names.get_str(0));
                                // items: records where this enum's items begin in RTTI_enum_items,
                                // taken before M_add_items_of_enum adds them. count: is the number
                                // of items in the enum.
                                Rtti_index_list.Add(C_Generator.M_sp(14) +'"' + Enum_type.Obj.Do.M_Whole_name() +",items:"+AL4_system.Str(RTTI_enum_items_list.Count)+",count:"+AL4_system.Str(Enum_type.Obj.F_Items.Count)+'"'+",");
                                C_Generator.M_add_items_of_enum(RTTI_enum_items_list, Enum_type);
                            }
                            // Structures come after all enums of the same class, which keeps Rtype
                            // and Rtti_index_list in the order of the indexes assigned.
                            for (int tt2 = Class_item.Obj.F_Structures_.Count, J = 0; J < tt2; J++)
                            {
                                AL4_object.Object_assign_hard(ref Struct_Type, Class_item.Obj.F_Structures_.get_obj(J).Obj);
                                if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                                Struct_Type.Obj.write.F_Type_total_index = THIS.Do.M_renumber(Struct_Type.Obj.F_Type_total_index,6+THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.Count+
                                    Rtti_index_list.Count);
                                // Structures use kind 7, like classes. The comment names the
                                // owning class and the structure.
                                Rtype.Add(C_Generator.M_sp(14)+"7, //"+
                                    Class_item.Obj.F_Names.get_str(0) + "." +
                                    Struct_Type.Obj.F_Names.get_str(0));
                                // The trailing comment repeats the index just assigned to the
                                // structure.
                                Rtti_index_list.Add(C_Generator.M_sp(14) + '"' + Struct_Type.Obj.Do.M_Whole_name()+'"' + ",// / "+AL4_system.Str(Struct_Type.Obj.F_Type_total_index));
                            }
                        }
                        // Closes the quoted class info string and adds the class's type index as a
                        // comment.
                        THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,
                            THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1) + "\", // " +
                            AL4_system.Str(Class_item.Obj.F_Type_total_index));
                    }

                    // Nested kinds join TTD after all class kinds, matching the nested info
                    // entries added next.
                    for (int tt = Rtype.Count, I = 0; I < tt; I++)
                    {
                        S = Rtype.get_str(I);
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        TTD.Add(S);
                    }
                    // Nested info entries follow the class entries in RTTI_type_info, which gives
                    // them indexes from 6 + class count onward.
                    for (int tt = Rtti_index_list.Count, I = 0; I < tt; I++)
                    {
                        S = Rtti_index_list.get_str(I);
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        THIS.hard_link.Obj.write.F_o.Add(S);
                    }
                    // -1 ends the kinds array, while the info array ends with an empty string
                    // entry below.
                    TTD.Add(C_Generator.M_sp(8) + "-1 };");
                    TTD.Add("");
                    THIS.hard_link.Obj.write.F_o.Add(
                        C_Generator.M_sp(4) + "\"" + "\"" + "};");
                    THIS.hard_link.Obj.write.F_o.Add("");
                    // The kinds array is written only now, after RTTI_type_info is closed, as its
                    // own declaration.
                    for (int tt = TTD.Count, I = 0; I < tt; I++)
                    {
                        S = TTD.get_str(I);
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        THIS.hard_link.Obj.write.F_o.Add(S);
                    }

                    // Enum item lines are copied in the order they were gathered, so each enum's
                    // items: offset counts into this array.
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public static string[] RTTI_enum_items = {");
                    for (int tt = RTTI_enum_items_list.Count, J = 0; J < tt; J++)
                    {
                        Rtti_info = RTTI_enum_items_list.get_str(J);
                        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        THIS.hard_link.Obj.write.F_o.Add(Rtti_info);
                    }

                    // Removes a trailing comma from the last line written before the array is
                    // closed.
                    THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1,
                        C_String_functions.M_Remove_trailing(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1), ","));

                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "};");
                    THIS.hard_link.Obj.write.F_o.Add("");
                    // The methods below are default bodies. They report no fields, return zero, an
                    // empty string, false, null or the none object, or do nothing.
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual int RTTI_object_field_count()");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return 0;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual string RTTI_object_field_name(int index)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return " + '"' + '"' + ";");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual int RTTI_object_info_field(int index, int What)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return  0;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_get_bool(int index, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return false;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual byte RTTI_object_get_byte(int index, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return 0;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    // The integer getter's return type is int when F_Int32 is set on the
                    // compilation and long otherwise, as is the integer setter's Value type
                    // further down. The signature is built on one line by adding text to it.
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual ");
                    if (THIS.hard_link.Obj.F_Comp.Obj.F_Int32)
                        THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1) + "int");
                    else
                        THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1) + "long");

                    THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1) + " RTTI_object_get_int(int index, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return 0;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual double RTTI_object_get_real(int index, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return 0;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual ArrayAny RTTI_object_get_array(int index)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return null;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_bool(int index, bool Value, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return false;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_byte(int index, int Value, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return false;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_int(int index, ");
                    if (THIS.hard_link.Obj.F_Comp.Obj.F_Int32)
                        THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + "int");
                    else
                        THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + "long");
                    THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + " Value, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return false;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_real(int index, double Value, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return false;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual string RTTI_object_get_string(int index, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return " + '"' + '"' + ";");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_string(int index, string Value, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return false;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual Ref_obj RTTI_object_get_object(int index, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    // The object getter returns the none reference rather than null.
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return NoneObj_AL4_object.hard_link;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_object(int index, Ref_obj Value, int Index_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + "return false;");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    // The array insert, delete and allocate defaults have empty bodies.
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual void RTTI_object_field_array_insert(int index, int Insert_pos_in_array)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual void RTTI_object_field_array_delete(int index, int Delete_pos_in_array, int Count_to_delete)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "public virtual void RTTI_object_field_array_allocate(int index, int Count_to_allocate)");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "{");
                    THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + "}");
                }
                catch (System.OutOfMemoryException e)
                {
                    // Out-of-memory is reported through Any_exception. It is rethrown to the
                    // caller when Recursion_counter exceeds 1 and swallowed otherwise.
                    AL4_system.Any_exception(e);
                    if (AL4_system.Recursion_counter>1) throw;
                }
            }
            finally
            {
                // Runs whether or not generation finished. It empties the four lists and drops the
                // hard references held by the loop cursors.
                Rtti_index_list.Clear();
                RTTI_enum_items_list.Clear();
                TTD.Clear();
                Rtype.Clear();
                Class_item.Ref_dec_hard();
                Enum_type.Ref_dec_hard();
                Struct_Type.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Asks M_generate_1_RTTI_method for eight RTTI methods of X_Class, each given as return
        /// type and name plus a code 0 to 7 in this order. The getters for bool, byte, int, real,
        /// array and object, the byte and object setters and the array methods are not among them.
        /// </summary>
        public virtual void M_generate_RTTI_methods(Ref_obj X_Class)
        {
            THIS.Do.M_generate_1_RTTI_method(X_Class,"int RTTI_object_field_count",0);
            THIS.Do.M_generate_1_RTTI_method(X_Class,"string RTTI_object_field_name",1);
            THIS.Do.M_generate_1_RTTI_method(X_Class,"int RTTI_object_info_field",2);
            THIS.Do.M_generate_1_RTTI_method(X_Class,"string RTTI_object_get_string",3);
            THIS.Do.M_generate_1_RTTI_method(X_Class,"bool RTTI_object_set_bool",4);
            THIS.Do.M_generate_1_RTTI_method(X_Class,"bool RTTI_object_set_int",5);
            THIS.Do.M_generate_1_RTTI_method(X_Class,"bool RTTI_object_set_real",6);
            THIS.Do.M_generate_1_RTTI_method(X_Class,"bool RTTI_object_set_string",7);
        }

        
    }
}
