/*
 * Finds member names that are close to a given name and warns about array parameters that are not
 * marked as dynamic. M_Find_similar and M_Find_similar_fields retry at tolerances 1, 2 and 3. They
 * set F_Max_len_diff or pass the tolerance in, and the _1/_2 walkers copy it into F_Max_diff,
 * which M_Is_similar_to reads as its limit. Matches are appended to the caller's X_List, which
 * skips names already present and keeps them across passes. The walkers recurse into base types,
 * and imports for _1, under the shared Recursion_counter guard, restoring each visited type's
 * tolerance in finally blocks.
 */
namespace AL4_project {
public partial class Methods_C_Type : AL4.Methods_AL4_object {

  /// <summary>
  /// Issues at most one warning per method, listing the array parameters that are not fixed, do not
  /// change size, are not passed as dynamic and have no "dyn" in their name; the outer finally
  /// releases the hard references held by fun and param.
  /// </summary>
  public virtual void M_Check_dynamic_array_parameters() {
    AL4.Ref_obj fun = C_Fun.NoneObj_C_Fun.hard_link;
    string dyn_params = "";
    AL4.Ref_obj param = C_Var.NoneObj_C_Var.hard_link;
    try {
      for (int method_count = ((C_Type)THIS.hard_link.Obj).F_Method.Count, method_idx = 0; method_idx < method_count; method_idx = method_idx + 1) {
        AL4.AL4_object.Object_assign_hard(ref fun, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(method_idx).Obj);
        // Decrements the shared activity counter and calls check_long_operation once it goes
        // negative; the same countdown runs in every loop of this file.
        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
        // Skips the method when modifier flag 2 is set, when it has an overload base, or when it
        // has overloads of its own.
        if (((C_Fun)fun.Obj).F_Modifiers.get_bool(2) || (!AL4.AL4_system.Is_none(((C_Fun)fun.Obj).F_Overload_base_) || ((C_Fun)fun.Obj).F_Overloaded_.Count > 0)) {
          //  overloaded function parameters are already checked
          continue;
        }
        // Unless modifier flag 11 is set, the method is skipped when lowercasing the first
        // character of its first name leaves it unchanged, so "append" is skipped while "Append"
        // is checked.
        if (!((C_Fun)fun.Obj).F_Modifiers.get_bool(11) && (C_String_functions.M_Lower(AL4.AL4_system.Single_symbol(((C_Fun)fun.Obj).F_Names.get_str(0), 0)).Equals(AL4.AL4_system.Single_symbol(((C_Fun)fun.Obj).F_Names.get_str(0), 0)))) {
          continue;
        }
        // Reset for each method so names from the previous method do not leak into this warning.
        dyn_params = "";
        for (int param_count = ((C_Fun)fun.Obj).F_Param.Count, param_idx = 0; param_idx < param_count; param_idx = param_idx + 1) {
          AL4.AL4_object.Object_assign_hard(ref param, ((C_Fun)fun.Obj).F_Param.get_obj(param_idx).Obj);
          if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
          // All four conditions must hold: the parameter is an array, is not fixed, has no
          // changing size and is not passed as dynamic.
          if (((C_Var)param.Obj).F_Is_array && !((C_Var)param.Obj).F_Is_fixed && !((C_Var)param.Obj).F_Has_changing_size && !((C_Var)param.Obj).F_Passed_as_dynamic) {
            // The "dyn".Length test is never true, so the decision rests on whether the lowercased
            // whole name, with "|" removed, contains "dyn"; for example, Dyn_items is not
            // reported.
            if ("dyn".Length <= 0 || C_String_functions.M_Replace_all(C_String_functions.M_Lower(((C_Var)param.Obj).Do.M_Whole_name()), "|", "").IndexOf("dyn") < (0)) {
              // Each name is prefixed with ", ", so the list starts with a comma; the warning
              // takes the text from the second character onward to drop it.
              dyn_params = dyn_params + ", " + ((C_Var)param.Obj).Do.M_Whole_name();
            }
          }
        }
        // Modifier flag 7 suppresses the warning even when qualifying parameters were found.
        if (dyn_params.Length != 0 && !((C_Fun)fun.Obj).F_Modifiers.get_bool(7)) {
          // The parser line is pointed at the method's first line so M_Warn reports it there; the
          // finally puts the saved line back even if M_Warn throws.
          long saved_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
          try {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)fun.Obj).F_Line_start;
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(((C_Fun)fun.Obj).Do.M_Whole_name() + " - " + AL4.AL4_system.Localize_str[222 + C_Type.First_localize_item_C_Type] + " " + AL4.AL4_system.Localize_str[223 + C_Type.First_localize_item_C_Type] + ":" + '\r' + '\n' + AL4.AL4_system.Substring(dyn_params, 1, dyn_params.Length - 1));
          }finally {((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = saved_line;};
        }
      }//method_idx
    }finally {fun.Ref_dec_hard();param.Ref_dec_hard();};
  } //M_Check_dynamic_array_parameters

  /// <summary>
  /// diff_to becomes 4 because the loop bound is exclusive, so tolerances 1, 2 and 3 are tried in
  /// order. Names found at a lower tolerance stay in X_List for the later passes.
  /// </summary>
  public virtual void M_Find_similar(string X_Base, AL4.ArrayStr X_List, bool X_Allow_imported) {
    long diff = 0L;
    long diff_from = 1L;
    long diff_to = 3L;
    diff_to = diff_to + 1;
    for (diff = diff_from; diff < diff_to ; diff = diff + 1) {
      if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
      // Saved and restored in finally so the caller's F_Max_len_diff survives the pass, even on an
      // exception.
      long saved_max_len_diff = ((C_Type)THIS.hard_link.Obj).F_Max_len_diff;
      try {
        ((C_Type)THIS.hard_link.Obj.write).F_Max_len_diff = diff;
        THIS.Do.M_Find_similar_1(X_Base, X_List, X_Allow_imported);
      }finally {((C_Type)THIS.hard_link.Obj.write).F_Max_len_diff = saved_max_len_diff;};
      // A single match does not stop the widening. For example, one name found at 1 leads to a
      // pass at 2, which may add more; the loop ends once two or more names are listed.
      if (X_List.Count > 1) {
        break;
      }
    }
  } //M_Find_similar

  /// <summary>
  /// Appends to X_List every name of this type's fields, methods, constants and nested-structure
  /// fields that M_Is_similar_to judges close to X_Base. It then searches the base type and, when
  /// X_Allow_imported is true, each imported type.
  /// </summary>
  public virtual void M_Find_similar_1(string X_Base, AL4.ArrayStr X_List, bool X_Allow_imported) {
    // The depth check happens before the increment, and the outer finally decrements, so
    // Recursion_counter counts the nested guarded calls shared with M_Find_similar_2 and
    // M_Is_similar_to.
    if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) {
      throw new AL4.TooDeepRecursionException();
    }
    AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
    // Each reference starts at a None object and is rebound by Object_assign_hard inside the
    // loops; the outer finally drops each with Ref_dec_hard.
    AL4.Ref_obj var_obj = C_Var.NoneObj_C_Var.hard_link;
    string name = "";
    AL4.Ref_obj fun = C_Fun.NoneObj_C_Fun.hard_link;
    AL4.Ref_obj structure = C_Type.NoneObj_C_Type.hard_link;
    AL4.Ref_obj imported = C_Type.NoneObj_C_Type.hard_link;
    try {
      try {
        ((C_Type)THIS.hard_link.Obj.write).F_Max_diff = ((C_Type)THIS.hard_link.Obj).F_Max_len_diff;
        for (int field_count = ((C_Type)THIS.hard_link.Obj).F_Field.Count, field_idx = 0; field_idx < field_count; field_idx = field_idx + 1) {
          AL4.AL4_object.Object_assign_hard(ref var_obj, ((C_Type)THIS.hard_link.Obj).F_Field.get_obj(field_idx).Obj);
          if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
          for (int name_count = ((C_Var)var_obj.Obj).F_Names.Count, name_idx = 0; name_idx < name_count; name_idx = name_idx + 1) {
            name = ((C_Var)var_obj.Obj).F_Names.get_str(name_idx);
            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
            // Already listed names are skipped, so X_List holds no duplicates and earlier passes'
            // finds are not re-added.
            if (X_List.IndexOf(name) >= (0)) {
              continue;
            }
            // The candidate is the first argument and X_Base the second; swapping is allowed, so
            // either may be the longer name.
            if (THIS.Do.M_Is_similar_to(name, X_Base, true)) {
              X_List.Add(name);
            }
          }
        }//field_idx
        // Method names go through the same duplicate and similarity checks as field names.
        for (int method_count = ((C_Type)THIS.hard_link.Obj).F_Method.Count, method_idx = 0; method_idx < method_count; method_idx = method_idx + 1) {
          AL4.AL4_object.Object_assign_hard(ref fun, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(method_idx).Obj);
          if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
          for (int name_count = ((C_Fun)fun.Obj).F_Names.Count, name_idx = 0; name_idx < name_count; name_idx = name_idx + 1) {
            name = ((C_Fun)fun.Obj).F_Names.get_str(name_idx);
            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
            if (X_List.IndexOf(name) >= (0)) {
              continue;
            }
            if (THIS.Do.M_Is_similar_to(name, X_Base, true)) {
              X_List.Add(name);
            }
          }
        }//method_idx
        // Constants reuse var_obj, which is rebound on each iteration.
        for (int const_count = ((C_Type)THIS.hard_link.Obj).F_Const.Count, const_idx = 0; const_idx < const_count; const_idx = const_idx + 1) {
          AL4.AL4_object.Object_assign_hard(ref var_obj, ((C_Type)THIS.hard_link.Obj).F_Const.get_obj(const_idx).Obj);
          if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
          for (int name_count = ((C_Var)var_obj.Obj).F_Names.Count, name_idx = 0; name_idx < name_count; name_idx = name_idx + 1) {
            name = ((C_Var)var_obj.Obj).F_Names.get_str(name_idx);
            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
            if (X_List.IndexOf(name) >= (0)) {
              continue;
            }
            if (THIS.Do.M_Is_similar_to(name, X_Base, true)) {
              X_List.Add(name);
            }
          }
        }//const_idx
        // Only the fields of nested structures are scanned; their methods and constants are not.
        for (int structure_count = ((C_Type)THIS.hard_link.Obj).F_Structures_.Count, structure_idx = 0; structure_idx < structure_count; structure_idx = structure_idx + 1) {
          AL4.AL4_object.Object_assign_hard(ref structure, ((C_Type)THIS.hard_link.Obj).F_Structures_.get_obj(structure_idx).Obj);
          if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
          for (int field_count = ((C_Type)structure.Obj).F_Field.Count, field_idx = 0; field_idx < field_count; field_idx = field_idx + 1) {
            AL4.AL4_object.Object_assign_hard(ref var_obj, ((C_Type)structure.Obj).F_Field.get_obj(field_idx).Obj);
            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
            for (int name_count = ((C_Var)var_obj.Obj).F_Names.Count, name_idx = 0; name_idx < name_count; name_idx = name_idx + 1) {
              name = ((C_Var)var_obj.Obj).F_Names.get_str(name_idx);
              if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
              if (X_List.IndexOf(name) >= (0)) {
                continue;
              }
              if (THIS.Do.M_Is_similar_to(name, X_Base, true)) {
                X_List.Add(name);
              }
            }
          }//field_idx
        }//structure_idx
        // The base type gets this type's tolerance only for the call and its own value back
        // afterwards. Passing false keeps the base's imports out of the search, though the base
        // chain is still walked.
        if (!AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_)) {
          long saved_base_len_diff = ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_Max_len_diff;
          try {
            ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj.write).F_Max_len_diff = ((C_Type)THIS.hard_link.Obj).F_Max_len_diff;
            ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Find_similar_1(X_Base, X_List, false);
          }finally {((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj.write).F_Max_len_diff = saved_base_len_diff;};
        }
        // Returning here still runs the outer finally, which decrements the counter and releases
        // the references.
        if (!X_Allow_imported) {
          return ;
        }
        // Each imported type is searched with this tolerance and false, so its own base chain is
        // scanned but its imports are not.
        for (int import_count = ((C_Type)THIS.hard_link.Obj).F_Import_.Count, import_idx = 0; import_idx < import_count; import_idx = import_idx + 1) {
          AL4.AL4_object.Object_assign_hard(ref imported, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj(import_idx).Obj);
          if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
          long saved_imported_len_diff = ((C_Type)imported.Obj).F_Max_len_diff;
          try {
            ((C_Type)imported.Obj.write).F_Max_len_diff = ((C_Type)THIS.hard_link.Obj).F_Max_len_diff;
            ((C_Type)imported.Obj).Do.M_Find_similar_1(X_Base, X_List, false);
          }finally {((C_Type)imported.Obj.write).F_Max_len_diff = saved_imported_len_diff;};
        }//import_idx
      }catch(System.OutOfMemoryException memory_ex) {
        // When Recursion_counter is 1 the error is reported and swallowed, leaving X_List with
        // whatever was gathered; deeper calls rethrow so the error reaches that frame.
        AL4.AL4_system.Any_exception(memory_ex);
        if (AL4.AL4_system.Recursion_counter > 1) {
          throw;
        }
        return ;
      }catch(AL4.TooDeepRecursionException recursion_ex) {
        // Too-deep recursion is reported and, at counter 1, swallowed the same way.
        AL4.AL4_system.Any_exception(recursion_ex);
        if (AL4.AL4_system.Recursion_counter > 1) {
          throw;
        }
        return ;
      }
    }finally {AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;var_obj.Ref_dec_hard();fun.Ref_dec_hard();structure.Ref_dec_hard();imported.Ref_dec_hard();};
  } //M_Find_similar_1

  /// <summary>
  /// A narrower variant that checks only field names, walks only the base chain and passes the
  /// tolerance down as a parameter instead of through F_Max_len_diff.
  /// </summary>
  public virtual void M_Find_similar_2(string X_Base, AL4.ArrayStr X_List, long X_Max_len_diff) {
    if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) {
      throw new AL4.TooDeepRecursionException();
    }
    AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
    AL4.Ref_obj var_obj = C_Var.NoneObj_C_Var.hard_link;
    string name = "";
    try {
      try {
        ((C_Type)THIS.hard_link.Obj.write).F_Max_diff = X_Max_len_diff;
        for (int field_count = ((C_Type)THIS.hard_link.Obj).F_Field.Count, field_idx = 0; field_idx < field_count; field_idx = field_idx + 1) {
          AL4.AL4_object.Object_assign_hard(ref var_obj, ((C_Type)THIS.hard_link.Obj).F_Field.get_obj(field_idx).Obj);
          if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
          for (int name_count = ((C_Var)var_obj.Obj).F_Names.Count, name_idx = 0; name_idx < name_count; name_idx = name_idx + 1) {
            name = ((C_Var)var_obj.Obj).F_Names.get_str(name_idx);
            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
            if (X_List.IndexOf(name) >= (0)) {
              continue;
            }
            if (THIS.Do.M_Is_similar_to(name, X_Base, true)) {
              X_List.Add(name);
            }
          }
        }//field_idx
        // An empty base link ends the chain walk.
        if (AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_)) {
          return ;
        }
        ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Find_similar_2(X_Base, X_List, X_Max_len_diff);
      }catch(System.OutOfMemoryException memory_ex) {
        // Recovery matches M_Find_similar_1: the error is swallowed at counter 1 and rethrown when
        // nested.
        AL4.AL4_system.Any_exception(memory_ex);
        if (AL4.AL4_system.Recursion_counter > 1) {
          throw;
        }
        return ;
      }catch(AL4.TooDeepRecursionException recursion_ex) {
        AL4.AL4_system.Any_exception(recursion_ex);
        if (AL4.AL4_system.Recursion_counter > 1) {
          throw;
        }
        return ;
      }
    }finally {AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;var_obj.Ref_dec_hard();};
  } //M_Find_similar_2

  /// <summary>
  /// Retries M_Find_similar_2 at tolerances 1, 2 and 3 and stops once X_List holds more than one
  /// name.
  /// </summary>
  public virtual void M_Find_similar_fields(string X_Base, AL4.ArrayStr X_List) {
    long diff = 0L;
    long diff_from = 1L;
    long diff_to = 3L;
    diff_to = diff_to + 1;
    for (diff = diff_from; diff < diff_to ; diff = diff + 1) {
      if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
      THIS.Do.M_Find_similar_2(X_Base, X_List, diff);
      if (X_List.Count > 1) {
        break;
      }
    }
  } //M_Find_similar_fields

  /// <summary>
  /// Decides similarity without regard to case, within F_Max_diff. Equal lengths compare characters
  /// by position. Unequal lengths first check the ends, then recurse on the longer name with one
  /// character removed at each position.
  /// </summary>
  public virtual bool M_Is_similar_to(string X_Name1, string X_Name2, bool X_Can_swap) {
    if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) {
      throw new AL4.TooDeepRecursionException();
    }
    AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
    bool result = false;
    long len_diff = 0L;
    string longer = "";
    string shorter = "";
    long pos = 0L;
    long mismatches = 0L;
    try {
      len_diff = X_Name1.Length - X_Name2.Length;
      if (len_diff < 0) {
        len_diff = -len_diff;
      }
      // Names whose lengths differ by more than the tolerance are rejected at once; for example,
      // "ab" against "abcde" gives 3, which fails at tolerance 2.
      if (len_diff > ((C_Type)THIS.hard_link.Obj).F_Max_diff) {
        return result;
      }
      // An exact, case-sensitive match is not reported as similar; names that differ only in case
      // pass this check.
      if (X_Name2.Equals(X_Name1)) {
        return result;
      }
      // Both names are lowercased, so all later comparisons ignore case.
      longer = C_String_functions.M_Lower(X_Name1);
      shorter = C_String_functions.M_Lower(X_Name2);
      if (longer.Length < shorter.Length) {
        // Recursive calls pass false, so a shorter first name there returns false instead of
        // swapping.
        if (X_Can_swap) {
          longer = shorter;
          shorter = C_String_functions.M_Lower(X_Name1);
        }else {
          return result;
        }
      }
      // For equal lengths, a case-only difference counts as similar; otherwise positions are
      // compared one by one.
      if (X_Name1.Length == X_Name2.Length) {
        if (shorter.Equals(longer)) {
          result = true;
          return result;
        }
        long pos_from = 0L;
        long pos_to = X_Name1.Length - 1;
        pos_to = pos_to + 1;
        for (pos = pos_from; pos < pos_to ; pos = pos + 1) {
          if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
          if (!AL4.AL4_system.Single_symbol(shorter, (int)(pos)).Equals(AL4.AL4_system.Single_symbol(longer, (int)(pos)))) {
            mismatches = mismatches + 1;
          }
        }//pos
        // Mismatches must be within F_Max_diff and at most half the length. For example, "count"
        // against "cuont" has 2 mismatches, which passes at tolerance 2 (2 <= 5/2 = 2) and fails
        // at 1.
        result = mismatches <= ((C_Type)THIS.hard_link.Obj).F_Max_diff && !(mismatches > AL4.AL4_system.Safe_div_int(longer.Length, 2));
        return result;
      }
      // If the first and last characters both match, the deletion search runs at once.
      if (!(AL4.AL4_system.Single_symbol(shorter, 0).Equals(AL4.AL4_system.Single_symbol(longer, 0)) && AL4.AL4_system.Single_symbol(shorter, shorter.Length - 1).Equals(AL4.AL4_system.Single_symbol(longer, longer.Length - 1)))) {
        // Otherwise the deletion search runs only if the leading two-character pair or the
        // trailing pair matches; when neither does, the names are rejected.
        if (AL4.AL4_system.CompareSubstrings(longer, shorter, 0, 1, 0, 1) != 0 && AL4.AL4_system.CompareSubstrings(longer, shorter, longer.Length - 1 - 1, longer.Length - 1, shorter.Length - 1 - 1, shorter.Length - 1) != 0) {
          return result;
        }
      }
      long skip_from = 0L;
      long skip_to = longer.Length - 1;
      skip_to = skip_to + 1;
      for (pos = skip_from; pos < skip_to ; pos = pos + 1) {
        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {AL4.AL4_system.check_long_operation();};
        // Removes the character at pos from the longer name and recurses without swapping; each
        // step shrinks the length gap by one until the equal-length branch decides.
        result = THIS.Do.M_Is_similar_to(AL4.AL4_system.Substring(longer, 0, (int)(pos - 1L)) + AL4.AL4_system.Substring(longer, (int)(pos + 1L), longer.Length - 1), shorter, false);
        if (result) {
          break;
        }
      }//pos
    }catch(AL4.TooDeepRecursionException recursion_ex) {
      AL4.AL4_system.Any_exception(recursion_ex);
      // When nested, too-deep recursion is rethrown up the stack; at counter 1 it is reported and
      // the result is false.
      if (AL4.AL4_system.Recursion_counter > 1) {
        throw;
      }
      return false;
    }finally {AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;};
    return result;
  } //M_Is_similar_to

  public override void CONSTRUCT() {
    base.CONSTRUCT();
  }//CONSTRUCT

  /// <summary>
  /// Empties each owned collection and rebinds single references to the None objects. F_Base_ and
  /// F_In_class_ are rebound with Object_assign_weak and the others with Object_assign_hard.
  /// </summary>
  public override void DESTRUCT() {
    // The work sits in a finally after an empty try, and base.DESTRUCT is called last, after this
    // type's fields are released.
    try {
    }finally {THIS.F_Names.Clear();THIS.F_Names_low.Clear();THIS.F_Items.Clear();THIS.F_Sets_constants_.Clear();THIS.F_Constant_expr.Clear();THIS.F_Enums_.Clear();THIS.F_Structures_.Clear();THIS.F_Const.Clear();THIS.F_Method.Clear();THIS.F_Sorted_method.Clear();THIS.F_Field.Clear();THIS.F_Removed_method.Clear();AL4.AL4_object.Object_assign_hard(ref THIS.F_Construct, C_Fun.NoneObj_C_Fun);AL4.AL4_object.Object_assign_hard(ref THIS.F_Destruct, C_Fun.NoneObj_C_Fun);THIS.F_Specified_.Clear();THIS.F_Outer_.Clear();AL4.AL4_object.Object_assign_weak(ref THIS.F_Base_, C_Type.NoneObj_C_Type);AL4.AL4_object.Object_assign_weak(ref THIS.F_In_class_, C_Type.NoneObj_C_Type);AL4.AL4_object.Object_assign_hard(ref THIS.F_Create_base, C_Assign.NoneObj_C_Assign);THIS.F_Init.Clear();THIS.F_Import_.Clear();THIS.F_Debug_import_.Clear();THIS.F_Friends.Clear();THIS.F_Back_import_.Clear();THIS.F_Used_imports_.Clear();THIS.F_Ending_lines.Clear();THIS.F_Test_import_.Clear();THIS.F_Test.Clear();THIS.F_Localize_n.Clear();THIS.F_Localize_s.Clear();THIS.F_Localize_line.Clear();THIS.F_Table.Clear();AL4.AL4_object.Object_assign_hard(ref THIS.F_Last_fun, C_Fun.NoneObj_C_Fun);AL4.AL4_object.Object_assign_hard(ref THIS.F_Last_var, C_Var.NoneObj_C_Var);THIS.F_Generate_info.Clear();THIS.F_Ex_info.Clear();AL4.AL4_object.Object_assign_hard(ref THIS.F_Parse, C_Parser.NoneObj_C_Parser);THIS.F_all_comment.Clear();THIS.F_all_field_fun.Clear();THIS.F_all_enum_structures.Clear();AL4.AL4_object.Object_assign_hard(ref THIS.F_hash_types, C_Hash_names.NoneObj_C_Hash_names);AL4.AL4_object.Object_assign_hard(ref THIS.F_hash_Ltypes, C_Hash_names.NoneObj_C_Hash_names);AL4.AL4_object.Object_assign_hard(ref THIS.F_hash_enums, C_Hash_names.NoneObj_C_Hash_names);AL4.AL4_object.Object_assign_hard(ref THIS.F_hash_fields, C_Hash_names.NoneObj_C_Hash_names);AL4.AL4_object.Object_assign_hard(ref THIS.F_hash_Lfields, C_Hash_names.NoneObj_C_Hash_names);THIS.F_final_n.Clear();THIS.F_Enum_items_need_q.Clear();THIS.F_Structure_fields_need_q.Clear();THIS.F_Structures_need_q.Clear();THIS.F_Enums_need_q.Clear();THIS.F_all_enum_items.Clear();THIS.F_all_structure_fields.Clear();THIS.F_all_enums_.Clear();THIS.F_all_structures_.Clear();THIS.F_all_hard_.Clear();THIS.F_Reused_comments.Clear();base.DESTRUCT();};
  }//DESTRUCT

}//Methods_C_Type
}//AL4_project
