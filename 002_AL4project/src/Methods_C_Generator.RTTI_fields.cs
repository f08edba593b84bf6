/*
 * Emits Pascal case branches that give generated classes runtime access to their fields, appending
 * every line to the generator's F_im list. M_generate_RTTI_fields first recurses into a class's
 * base, then gives each field a running case label. The X_What selector decides the branch each
 * field gets: its name, a typed setter, a string or object getter or setter, or a block of field
 * metadata. When a field does not fit the chosen branch, the line just added is taken back with
 * F_im.Delete. DESTRUCT releases the generator's references and clears its lists before the base
 * teardown runs.
 */
using System;
using System.Runtime.CompilerServices;
using AL4;
using Ref_obj = AL4.Ref_obj;
namespace AL4_project
{
        /// <summary>Generation of Pascal code for RTTI</summary>
public partial class Methods_C_Generator: AL4.Methods_AL4_object
{
  /// <summary>
  /// Returns the case label that follows the last field handled, so the caller can keep numbering
  /// from it. Example: X_Case 10, a base class with 2 fields and the class itself with 3 fields.
  /// The base call labels 10 and 11 and returns 12, the own fields get 12, 13 and 14, and 15 is
  /// returned. With X_What 0 nothing is written and only the count moves.
  /// </summary>
  public virtual long M_generate_RTTI_fields(AL4.Ref_obj X_Class, long X_Case, byte X_What)
  {
      // The depth counter is shared by the whole program. It is checked before being raised here,
      // and the finally block lowers it again on every exit path.
      if( AL4_system.Recursion_counter > AL4_system.Max_recursion_deep ) throw new TooDeepRecursionException();
      AL4_system.Recursion_counter ++;
    // index1 stays 0 until the loop finishes, so the $NORTTI early return yields 0 rather than
    // X_Case.
    long index1 = 0;
    // Running case label. It starts at X_Case and is raised once per field, with the base class
    // call numbering its fields first.
    long index2 = 0;
    // Holds a hard reference to the field being processed. It starts on the None object and is
    // released in the finally block.
    Ref_obj var = C_Var.NoneObj_C_Var.hard_link;
    // Set only in the field-info block, from the start of the field's first name.
    bool is_public = false;
    // Every return below, including the $NORTTI one, passes through the finally block that lowers
    // the depth counter and releases var.
    try
    {
      // This is a substring search in the compiler's defined names. Any define containing $NORTTI
      // stops all output from this call, and since it returns before the recursion, base classes
      // emit nothing either.
      if( ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$NORTTI") >= 0 ) // for disabling RTTI
      {
        return index1;
      }
      index2 = X_Case;
      // Only class-kind types (kind 5) with a non-None base recurse. Structures and other kinds
      // number just their own fields.
      if( ((C_Type)X_Class.Obj).F_Kind == (byte)5/*CLASS*/  &&  ! AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_) )
      {
        // Base fields are written and numbered before this class's own, and the label the base
        // call returns becomes the loop's starting point.
        index2 = THIS.Do.M_generate_RTTI_fields(((C_Type)X_Class.Obj).F_Base_, index2, X_What);
      }
      int index3, count1;
      // Fields are visited in F_Field order, and the count is read once before the loop starts.
      for( index3 = 0, count1 = ((C_Type)X_Class.Obj).F_Field.Count; index3 < count1; index3 ++ )
      {
        // Moves the hard reference in var to the current field, letting go of the previous one.
        AL4_object.Object_assign_hard(ref var, ((C_Type)X_Class.Obj).F_Field.get_obj(index3).Obj);
        // Lowers the shared activity counter and runs the long-operation check whenever it drops
        // below zero.
        if( (AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0 ) AL4_system.check_long_operation();
        // For every selector but 0, a label line for the current number is written first at indent
        // 12. The case branches below then either complete it or delete it.
        if( X_What == 0 )       // for record offsets only
        {
          index2 = index2 + 1;
        }
        else
        {
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + AL4_system.Str((double)index2) + ":");
          // Both branches advance the label, so a field that a selector later drops still uses up
          // its number.
          index2 = index2 + 1;
        }
        // Every selector listed here ends with continue, so only unlisted selectors, such as 2,
        // reach the field-info block after the switch.
        switch( X_What )
        {
          case 0:         // for record offsets only
            continue;
          // Selector 1 makes each branch return the field's first name, with the RTTI prefix, as a
          // Pascal string literal.
          case 1:
            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "Result := '" + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Names.get_str(0) + "';");
            continue;
          case 3:
          case 4:
          case 5:
            // Selectors 3, 4 and 5 build setters for bool, integer or enum, and real values
            // respectively. A field of one of the other two groups has its label removed. For
            // example, an INT field fails the third clause under selector 3 but passes it under
            // selector 4. String, class and structure fields pass this test under all three
            // selectors and are sorted out by the checks below.
            if( ! ( ( ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind != (byte)0/*BOOL*/  ||  X_What == 3 )
                &&  ( ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind != (byte)2/*REAL*/  ||  X_What == 5 )
                &&  ( ! AL4_system.ArrayContains(new byte[2]{(byte)1/*INT*/, (byte)4/*ENUM*/}, ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind)  ||  X_What == 4 ) ) )
                                        { ((C_Generator)THIS.hard_link.Obj).F_im.Delete(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1); continue; }
            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "begin");
            // Scalar class and string fields get no setter here, and the begin line just written
            // is removed.
            if( ! ((C_Var)var.Obj).F_Is_array  &&  AL4_system.ArrayContains(new byte[2]{(byte)5/*CLASS*/, (byte)3/*STR*/}, ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind) )
                            { ((C_Generator)THIS.hard_link.Obj).F_im.Delete(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1); continue; }
            // Array fields are set through the array object's typed Set* method, given the index
            // and the value. The chain picks the method by element kind, and enum arrays use
            // SetBytes.
            if( ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)0/*BOOL*/ )
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ".SetBools(Index_in_array, Value);");
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "Result := true;");
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "end;");
            }
            else if( ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)4/*ENUM*/ )
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ".SetBytes(Index_in_array, Value);");
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "Result := true;");
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "end;");
            }
            else if( ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)1/*INT*/ )
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ".SetIntegers(Index_in_array, Value);");
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "Result := true;");
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "end;");
            }
            else if( ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)2/*REAL*/ )
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ".SetReals(Index_in_array, Value);");
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "Result := true;");
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "end;");
            }
            else
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + " := ");
              // Scalar fields get a direct assignment whose right side is chosen by kind. Bool,
              // int and real take Value as it is, while enum casts it with Byte(...).
              switch( ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind )
              {
                case (byte)0/*BOOL*/:
                  ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Value;");
                  break;
                case (byte)4/*ENUM*/:
                  ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Byte(Value);");
                  break;
                case (byte)1/*INT*/:
                  ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Value;");
                  break;
                case (byte)2/*REAL*/:
                  ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "Value;");
                  break;
                case (byte)3/*STR*/:
                case (byte)5/*CLASS*/:
                // Reaching these kinds removes the half-built assignment line and skips the Result
                // and end lines.
                case (byte)6/*STRUCTURE*/:
                  ((C_Generator)THIS.hard_link.Obj).F_im.Delete(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1);
                  // This continue belongs to the field loop, so it leaves both switches at once.
                  continue;
              }
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "Result := true;");
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "end;");
            }
            // Ends selectors 3 to 5 so that the field-info block is not written for them.
            continue;
          case 6:       // for 'has_strings' - RTTI of GET_Strings(I) for string fields; for each field there will be case, but strings must be non-functions
            // Scalar strings are returned directly. String arrays use GetStrings unless their
            // first name is DATA; a DATA array is indexed directly, but only when the class has
            // ending lines. Every other field loses its label.
            if( ! ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)3/*STR*/ )
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "Result := " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ";");
            }
            else if( ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)3/*STR*/  &&  ! "DATA".Equals(((C_Var)var.Obj).F_Names.get_str(0)) )
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "Result := " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ".GetStrings(Index_in_array);");
            }
            else if( ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)3/*STR*/  &&  "DATA".Equals(((C_Var)var.Obj).F_Names.get_str(0))  &&  ((C_Type)X_Class.Obj).F_Ending_lines.Count > 0 )
            {  // Var_DATA_Kind + Get_DATA_strings(I)
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "Result := " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + "[Index_in_array];");
            }
            else
              ((C_Generator)THIS.hard_link.Obj).F_im.Delete(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1);
            continue;
          case 7:       // for 'set_strings' - RTTI of SET_Strings('field_name, 'VALUE')
            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "begin {SET_STRING}");
            // Unlike selector 6, the assignment is appended to the begin line itself, so the
            // branch opens as one line. DATA arrays and non-string fields get no setter.
            if( ! ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)3/*STR*/ )
              ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + C_Generator.M_sp(16) + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + " := Value;");
            else if( ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)3/*STR*/  &&  ! "DATA".Equals(((C_Var)var.Obj).F_Names.get_str(0)) )
              ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + C_Generator.M_sp(16) + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ".SetStrings(Index_in_array, Value);");
            else
            {
              ((C_Generator)THIS.hard_link.Obj).F_im.Delete(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1);
              // Removes the begin line added for this selector and skips the Result and end lines.
              continue;
            }
            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "Result := true;");
            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "end;");
            continue;
          case 8:       // for 'has_objects' - RTTI of GET_Objects(I) for object fields which are also single and not const params
            // A scalar structure whose type final name starts with "s" is returned by address,
            // cast to Ref_obj under FPC, with no reference increment. Other scalar class or
            // structure fields, and arrays of them, return a reference that is raised with
            // Ref_inc_hard before it is handed out.
            if( ! ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)6/*STRUCTURE*/  &&  "s".Equals(AL4_system.Single_symbol(((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Final_name, 0)) )
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "begin");
                            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "Result := {$IFDEF FPC}Ref_obj{$ENDIF}(@" + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ");");
                            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "end;");
            }
            else if( ! ((C_Var)var.Obj).F_Is_array  &&  AL4_system.ArrayContains(new byte[2]{(byte)5/*CLASS*/, (byte)6/*STRUCTURE*/}, ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind) )
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "begin");
                            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "Result := " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ";");
                            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "Result.Ref_inc_hard;");
                            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "end;");
            }
            else if( ((C_Var)var.Obj).F_Is_array  &&  AL4_system.ArrayContains(new byte[2]{(byte)5/*CLASS*/, (byte)6/*STRUCTURE*/}, ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind) )
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "begin");
                            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "RESULT := " + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ".GetObjects(Index_in_array);");
                            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "Result.Ref_inc_hard;");
                            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "end;");
            }
            else
              ((C_Generator)THIS.hard_link.Obj).F_im.Delete(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1);
            continue;
          case 9:       // for 'set_objects' - RTTI of SET_Objects(I) for fields of class type only
            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "begin ");
            // The whole branch, from begin to end, is joined onto one line. Scalar class fields
            // are assigned with Object_assign_hard from Value.Obj, and class arrays go through
            // SetObjects.
            if( ! ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)5/*CLASS*/ )
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + C_Generator.M_sp(16) + "Object_assign_hard(" + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ", Value.Obj);");
            }
            else if( ((C_Var)var.Obj).F_Is_array  &&  ((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Kind == (byte)5/*CLASS*/ )
              ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + C_Generator.M_sp(16) + ((C_Generator)THIS.hard_link.Obj).F_RTTI_field_prefix + ((C_Var)var.Obj).F_Final_name + ".SetObjects(Index_in_array, Value);");
            else
            {
              ((C_Generator)THIS.hard_link.Obj).F_im.Delete(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1);
              // Any field that is not class-typed loses the begin line and gets no setter.
              continue;
            }
            ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + C_Generator.M_sp(16) + "Result := true;");
            ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + C_Generator.M_sp(12) + "end;");
            continue;
        }
        // Field-info branch: a nested case on What reports this field's type index, array flag,
        // fixed flag, public flag and size. Any other What gives 0.
        if( X_What != 0 )
        {
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "begin {FIELD_INFO:}" + ((C_Var)var.Obj).F_Names.get_str(0));
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "case What of ");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "0: {TYPE_INDEX}");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "RESULT := " + AL4_system.Str((double)((C_Type)((C_Var)var.Obj).F_Type_.Obj).F_Type_total_index) + ";");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "1: {IS_ARRAY}");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "RESULT := " + AL4_system.Str((double)C_Generator.M_bool_as_int(((C_Var)var.Obj).F_Is_array)) + ";");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "2: {IS_FIXED}");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "RESULT := " + AL4_system.Str((double)C_Generator.M_bool_as_int(((C_Var)var.Obj).F_Is_fixed)) + ";");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "3: {IS_PUBLIC}");
          // A field counts as public when the first symbol of its first name equals its upper-case
          // form, so a capitalised name reports 1 and a lower-case one reports 0.
          is_public = AL4_system.Single_symbol(((C_Var)var.Obj).F_Names.get_str(0), 0).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(((C_Var)var.Obj).F_Names.get_str(0), 0)));
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "RESULT := " + AL4_system.Str((double)C_Generator.M_bool_as_int(is_public)) + ";");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "4: {SIZE_ARRAY}");
          // A field whose final name is "DATA_" plus the class final name (DATA_Foo for class Foo)
          // reports 0 when the class has no ending lines, and High of itself otherwise. Other
          // arrays report Count(), and scalars report 0.
          if( ("DATA_" + ((C_Type)X_Class.Obj).F_Final_name) == ((C_Var)var.Obj).F_Final_name  &&  ((C_Type)X_Class.Obj).F_Ending_lines.Count == 0 )
            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "RESULT := 0;");
          else if( ("DATA_" + ((C_Type)X_Class.Obj).F_Final_name) == ((C_Var)var.Obj).F_Final_name )
            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "RESULT := High(" + ((C_Var)var.Obj).F_Final_name + ");");
          else if( ((C_Var)var.Obj).F_Is_array )
            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "RESULT := " + ((C_Var)var.Obj).F_Final_name + ".Count();");
          else
            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(20) + "RESULT := 0;");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "else RESULT := 0;");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(16) + "end;");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "end;");
        }
      }       // \for
      // The label after the last field becomes the result and is handed back to a recursive
      // caller's loop.
      index1 = index2;
        // On out-of-memory or too-deep recursion, the exception is reported through Any_exception.
        // It is rethrown while the counter shows a nested call (above 1); otherwise the call
        // returns 0.
        return index1;
    } 
      catch (System.OutOfMemoryException oom) { AL4_system.Any_exception(oom); if ( AL4_system.Recursion_counter > 1 ) throw; return (0); } 
      catch (TooDeepRecursionException rec) { AL4_system.Any_exception(rec); if ( AL4_system.Recursion_counter > 1 ) throw; return (0); } 
      finally { AL4_system.Recursion_counter--; var.Ref_dec_hard(); }
  }
  /// <summary>
  /// Adds nothing beyond the base construction.
  /// </summary>
  public override void CONSTRUCT() { 
    base.CONSTRUCT();
  }
  /// <summary>
  /// All the work sits in the finally block, so references are dropped and lists cleared even if
  /// the try body throws.
  /// </summary>
  public override void DESTRUCT() { 
    try
    {

    }
    finally
    {
      // Object references are reset to their class's None object rather than null; the list fields
      // below are cleared instead.
      AL4_object.Object_assign_hard(ref THIS.F_Comp, C_Compiler.NoneObj_C_Compiler);
      THIS.F_td.Clear();
      THIS.F_fd.Clear();
      THIS.F_im.Clear();
      THIS.F_post.Clear();
      THIS.F_not_dll.Clear();
      THIS.F_list_pas.Clear();
      THIS.F_suffix.Clear();
      THIS.F_defined_arrays.Clear();
      THIS.F_structures_generated.Clear();
      AL4_object.Object_assign_hard(ref THIS.F_generating_class, C_Type.NoneObj_C_Type);
      THIS.F_tcl.Clear();
      THIS.F_no_fields_to_init.Clear();
      AL4_object.Object_assign_hard(ref THIS.F_current_generated_fun, C_Fun.NoneObj_C_Fun);
      AL4_object.Object_assign_hard(ref THIS.F_current_function_gen, C_Fun.NoneObj_C_Fun);
      THIS.F_do_not_release.Clear();
      THIS.F_pushes_want_br.Clear();
      THIS.F_push_break_over.Clear();
      THIS.F_pushes_want_flag_br.Clear();
      THIS.F_pushes_want_cont.Clear();
      THIS.F_push_continue_over.Clear();
      THIS.F_pushes_want_flag_cont.Clear();
      THIS.F_nesting_for.Clear();
      THIS.F_nesting_block.Clear();
      THIS.F_nesting_push.Clear();
      AL4_object.Object_assign_hard(ref THIS.F_new_init, C_Expr.NoneObj_C_Expr);
      AL4_object.Object_assign_hard(ref THIS.F_RTTI_Class, C_Type.NoneObj_C_Type);
      // Runs after this class's own fields are reset, so the base teardown comes last.
      base.DESTRUCT();
    }
  }
}

}
