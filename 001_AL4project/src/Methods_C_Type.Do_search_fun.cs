/*
 * Resolves names to methods of a compiled type during compilation. A binary search over the
 * name-sorted method list finds where a key starts, and the lookups combine it with scans of the
 * type's own methods, its test methods, its base type and its imports. Lookups recurse into base
 * and imported types through M_Search_fun and M_do_search_fun_by_param, under a depth guard on the
 * shared AL4_system.Recursion_counter. Every loop decrements the shared global_activity_counter
 * and calls check_long_operation once it drops below zero. A match found through an import is
 * checked for access from the compiler's current class, and the import is recorded in
 * F_Used_imports_.
 */
using System;
using AL4;

namespace AL4_project {
public partial class Methods_C_Type : Methods_AL4_object {

// Return index met aapassende naam
public virtual int M_find_first_method_starting(string X_L, bool X_F1st) {
  // Result serves both as the midpoint and as the value returned. Keys are the Single_symbol of
  // each entry's first lowercase name, compared with string.CompareTo, so F_Sorted_method must
  // already be ordered by that key.
  int Result = 0;
  int lower = 0;
  int _top = 0;
  string s = "";
  int i = 0;
  int mid = 0;
  int j = 0;
  lower = 0;
  // _top starts at the last index. Both ends are probed before the loop, so the loop only runs
  // when X_L falls inside the list's key range.
  _top = ((C_Type)THIS.hard_link.Obj).F_Sorted_method.Count - 1;
  s = AL4_system.Single_symbol(((C_Fun)((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj(_top).Obj).F_Names_low.get_str(0),0 /*Symbol inx*/);
  // If the key is beyond the last entry, the insertion point is Count, for example 4 for a
  // four-entry list.
  if (s.CompareTo(X_L) < 0) {
    Result = _top+1;
    return Result;
  }
  if (X_L.Equals(s) && !X_F1st) {
    Result = _top+1;
    // Exact match with X_F1st false: Count, the place after the last entry holding the name, is
    // returned straight away (a new method is inserted there).
    return Result;
  }
  s = AL4_system.Single_symbol(((C_Fun)((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj(lower).Obj).F_Names_low.get_str(0),0 /*Symbol inx*/);
  // If the key is before the first entry, Result still holds 0, so 0 is returned. An equal first
  // key with X_F1st false also returns this 0 just below.
  if (s.CompareTo(X_L) > 0) {
    return Result;
  }
  if (X_L.Equals(s) && !X_F1st) {
    return Result;
  }
  // When the first key is smaller, index 0 is already ruled out, so lower moves to 1. When it
  // equals X_L with X_F1st true, lower stays 0 so a match at index 0 can still be reached.
  if (s.CompareTo(X_L) < 0) {
    lower++;
  }
  // Count+1 passes cap the loop. lower and _top are set to mid itself, not mid plus or minus one,
  // so the gap check at the end of each pass is what ends the narrowing.
  for (j = 0; j <= ((C_Type)THIS.hard_link.Obj).F_Sorted_method.Count; j++) {
    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
      AL4_system.check_long_operation();
    }
    Result = AL4_system.Safe_div_int((lower + _top),2);
    mid = Result;
    s = AL4_system.Single_symbol(((C_Fun)((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj(mid).Obj).F_Names_low.get_str(0),0 /*Symbol inx*/);
    if (s.CompareTo(X_L) < 0) {
      lower = Result;
    }
    else if (s.CompareTo(X_L) > 0) {
      _top = Result;
    }
    else {
      // With X_F1st false any matching index is returned. With it true, the scan walks left to the
      // first entry holding the key.
      if (!X_F1st) {
        return Result;
      }
      for (i = Result - 1; i > -1; i--) {
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
          AL4_system.check_long_operation();
        }
        s = AL4_system.Single_symbol(((C_Fun)((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj(i).Obj).F_Names_low.get_str(0),0 /*Symbol inx*/);
        if (!X_L.Equals(s)) {
          Result = i + 1;
          return Result;
        }
      }
      // Every entry from mid down to 0 holds the key, so the first match is index 0.
      Result = 0;
      return Result;
    }
    // Worked example: keys a, b, d, e with X_L c and X_F1st true. lower becomes 1; mid 2 holds d,
    // so _top becomes 2. The gap is now 1 and b at lower is below c, so lower becomes 2. That
    // returns 2, the slot just before d.
    if (_top - lower <= 1) {
      s = AL4_system.Single_symbol(((C_Fun)((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj(lower).Obj).F_Names_low.get_str(0),0 /*Symbol inx*/);
      if (s.CompareTo(X_L) >= 0) {
        break;
      }
      lower++;
      break;
    }
  }
  Result = lower;
  return Result;
}

/*Z Search_fun + list imported + modif imported*/
public virtual Ref_obj M_do_search_fun(string X_N, int X_Flags, bool X_Usage_inc) {
  if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
    throw new TooDeepRecursionException();
  }
  AL4_system.Recursion_counter++;
  // _result starts as the none object, which is what the caller gets when nothing matches.
  Ref_obj _result = C_Fun.NoneObj_C_Fun.hard_link;
  Ref_obj _d_cur_class = C_Type.NoneObj_C_Type.hard_link;
  bool is_public = false;
  bool no_owner = false;
  string low = "";
  int lower = 0;
  int i = 0;
  Ref_obj f = C_Fun.NoneObj_C_Fun.hard_link;
  int j = 0;
  string n2 = "";
  Ref_obj tst = C_Fun.NoneObj_C_Fun.hard_link;
  int flags2 = 0;
  bool is_allow_all_test_fun = false;
  int k1 = 0;
  Ref_obj curr_imp = C_Type.NoneObj_C_Type.hard_link;
  string a1 = "";
  try {
    AL4_object.Object_assign_hard(ref _d_cur_class, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
    // In the own-method scan, flag bit 1 skips methods without modifier 3 and bit 2 skips methods
    // with it. Bit 4 selects exact-case names, and bit 8 opens the import search further down.
    is_public = ((X_Flags & 1) != 0);
    no_owner = ((X_Flags & 2) != 0);
    low = C_String_functions.M_Lower(AL4_system.Single_symbol(X_N,0 /*Symbol inx*/));
    lower = 0;
    // Types with more than 20 methods start at the first sorted entry whose key equals the lowered
    // key of X_N. Smaller types scan from index 0 and rely on the skip of lower keys.
    if (((C_Type)THIS.hard_link.Obj).F_Method.Count > 20) {
      lower = THIS.Do.M_find_first_method_starting(low,true /*Bool inx*/);
    }
    for (i = lower; i <= ((C_Type)THIS.hard_link.Obj).F_Sorted_method.Count - 1; i++) {
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
        AL4_system.check_long_operation();
      }
      AL4_object.Object_assign_hard(ref f, ((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj(i).Obj);
      // Because the list is sorted, lower keys are stepped over and the first higher key ends the
      // scan.
      if (AL4_system.Single_symbol(((C_Fun)(f.Obj)).F_Names_low.get_str(0),0 /*Symbol inx*/).CompareTo(low) < 0) {
        continue;
      }
      if (AL4_system.Single_symbol(((C_Fun)(f.Obj)).F_Names_low.get_str(0),0 /*Symbol inx*/).CompareTo(low) > 0) {
        break;
      }
      if (((C_Fun)(f.Obj)).F_Modifiers.get_bool(3)) {
        if (no_owner) {
          continue;
        }
      }
      else if (is_public) {
        continue;
      }
      // With flag 4, every name in F_Names is compared with X_N in exact case. Otherwise the
      // lowered X_N is compared with F_Names_low. A method matches on any one of its names.
      if ((X_Flags & 4 /*Allow.full_ident*/) != 0) {
        for (j = 0; j <= ((C_Fun)(f.Obj)).F_Names.Count - 1; j++) {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
            AL4_system.check_long_operation();
          }
          if (((C_Fun)(f.Obj)).F_Names.get_str(j).Equals(X_N)) {
            AL4_object.Object_assign_hard(ref _result, f.Obj);
            return _result;
          }
        }
      }
      else {
        n2 = C_String_functions.M_Lower(X_N);
        for (j = 0; j <= ((C_Fun)(f.Obj)).F_Names_low.Count - 1; j++) {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
            AL4_system.check_long_operation();
          }
          if (((C_Fun)(f.Obj)).F_Names_low.get_str(j).Equals(n2)) {
            AL4_object.Object_assign_hard(ref _result, f.Obj);
            return _result;
          }
        }
      }
    }
    // Test methods are looked at only while the compiler's current function is a test, and here
    // only by exact name.
    if (((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test) {
      for (j = 0; j < ((C_Type)THIS.hard_link.Obj).F_Test.Count; j++) {
        AL4_object.Object_assign_hard(ref tst, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj(j).Obj);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
          AL4_system.check_long_operation();
        }
        for (k1 = 0; k1 <= ((C_Fun)(tst.Obj)).F_Names.Count - 1; k1++) {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
            AL4_system.check_long_operation();
          }
          if (((C_Fun)(tst.Obj)).F_Names.get_str(k1).Equals(X_N)) {
            AL4_object.Object_assign_hard(ref _result, tst.Obj);
            return _result;
          }
        }
      }
    }
    if (!AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_)) {
      // & binds tighter than |, so flags2 keeps only bits 1 and 4 of X_Flags; bits 2 and 8 are not
      // passed to the base type.
      flags2 = X_Flags & 1 | X_Flags & 4;
      AL4_object.Object_assign_hard(ref _result, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_fun(X_N,flags2,X_Usage_inc).Obj); _result.Ref_dec_hard();
      if (!AL4_system.Is_none(_result)) {
        return _result;
      }
      // A test function compiled inside this very class gets a second base search with bit 8 also
      // passed on.
      if (((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test && _d_cur_class.Obj == THIS.hard_link.Obj) {
        flags2 = X_Flags & 1 | X_Flags & 4 | X_Flags & 8 /*Allow.curr_test_fun*/;
        AL4_object.Object_assign_hard(ref _result, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_fun(X_N,flags2,X_Usage_inc).Obj); _result.Ref_dec_hard();
        if (!AL4_system.Is_none(_result)) {
          return _result;
        }
      }
    }
    // Without flag 8 the search ends here. _result still holds the none object from the base
    // search or from its initial value.
    is_allow_all_test_fun = ((X_Flags & 8) != 0);
    if (!is_allow_all_test_fun) {
      return _result;
    }
    // k1 runs over F_Import_ and then over F_Test_import_. The test imports are used only when the
    // current function is a test; otherwise the loop stops at the first of them.
    for (k1 = 0; k1 <= ((C_Type)THIS.hard_link.Obj).F_Import_.Count + ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count - 1; k1++) {
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
        AL4_system.check_long_operation();
      }
      if (k1 < ((C_Type)THIS.hard_link.Obj).F_Import_.Count) {
        AL4_object.Object_assign_hard(ref curr_imp, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj(k1).Obj);
      }
      else if (((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test) {
        AL4_object.Object_assign_hard(ref curr_imp, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj(k1 - ((C_Type)THIS.hard_link.Obj).F_Import_.Count).Obj);
      }
      else {
        break;
      }
      // Imported types are always searched with bit 1 set, plus bit 4 when it was given.
      flags2 = 1 | X_Flags & 4;
      AL4_object.Object_assign_hard(ref _result, ((C_Type)curr_imp.Obj).Do.M_Search_fun(X_N,flags2,X_Usage_inc).Obj); _result.Ref_dec_hard();
      if (!AL4_system.Is_none(_result)) {
        // A match that is not public, not in the current class, and whose class's F_Friends lacks
        // the current class's first name is reported through the parser's M_Err. It is still
        // returned.
        if (!((C_Fun)_result.Obj).Do.M_Is_public() && ((C_Fun)_result.Obj).Do.M_Class().Obj != _d_cur_class.Obj && ((C_Type)((C_Fun)_result.Obj).Do.M_Class().Obj).F_Friends.IndexOf(((C_Type)_d_cur_class.Obj).F_Names.get_str(0)) < 0) {
          a1 = AL4_system.Localize_str[147+C_Type.First_localize_item_C_Type] + " " + ((C_Fun)_result.Obj).Do.M_Whole_name() + AL4_system.Localize_str[148+C_Type.First_localize_item_C_Type] + " " + ((C_Type)((C_Fun)_result.Obj).Do.M_Class().Obj).Do.M_Whole_name() + ")" + 
" " + AL4_system.Localize_str[149+C_Type.First_localize_item_C_Type] + ", current " + "class is " + ((C_Type)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj).Do.M_Whole_name();
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(a1);
        }
        // Each import that supplies a match is added to F_Used_imports_ only once.
        if (((C_Type)THIS.hard_link.Obj).F_Used_imports_.IndexOf(curr_imp) < 0) {
          ((C_Type)THIS.hard_link.Obj.write).F_Used_imports_.Add(curr_imp);
        }
        return _result;
      }
    }
    // A case-insensitive test-method search is the last step, taken only without flag 4 and only
    // inside a test function.
    if ((X_Flags & 4) != 0 || !((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test) {
      return _result;
    }
    for (k1 = 0; k1 < ((C_Type)THIS.hard_link.Obj).F_Test.Count; k1++) {
      AL4_object.Object_assign_hard(ref tst, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj(k1).Obj);
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
        AL4_system.check_long_operation();
      }
      for (j = 0; j <= ((C_Fun)(tst.Obj)).F_Names.Count - 1; j++) {
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
          AL4_system.check_long_operation();
        }
        if (C_String_functions.M_Lower(((C_Fun)(tst.Obj)).F_Names.get_str(j)).Equals(C_String_functions.M_Lower(X_N))) {
          AL4_object.Object_assign_hard(ref _result, tst.Obj);
          return _result;
        }
      }
    }
    return _result;
  }
  catch (OutOfMemoryException ex) {
    AL4_system.Any_exception(ex);
    // Recursion_counter still includes this call here because finally has not run yet. Above 1 the
    // exception is rethrown to the outer lookup; only the outermost call reports it and returns
    // the none object.
    if (AL4_system.Recursion_counter > 1) {
      throw;
    }
    return C_Fun.NoneObj_C_Fun.hard_link;
  }
  catch (TooDeepRecursionException ex) {
    AL4_system.Any_exception(ex);
    if (AL4_system.Recursion_counter > 1) {
      throw;
    }
    return C_Fun.NoneObj_C_Fun.hard_link;
  }
  finally {
    // This matches the increment made after the depth check. The depth check's own throw comes
    // before that increment and outside the try, so nothing needs undoing for it.
    AL4_system.Recursion_counter--;
    _d_cur_class.Ref_dec_hard();
    f.Ref_dec_hard();
    tst.Ref_dec_hard();
    curr_imp.Ref_dec_hard();
  }
}

/*Z Ищет функцию по первому параметру*/
public virtual Ref_obj M_do_search_fun_by_param(string X_N, Ref_obj X_Param_1, bool X_Allow_import) {
  // Finds a method named X_N whose first parameter's type is the very object X_Param_1, searching
  // this type, then its base, then its imports, with the same depth guard and exception handling
  // as M_do_search_fun.
  if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
    throw new TooDeepRecursionException();
  }
  AL4_system.Recursion_counter++;
  Ref_obj _result = C_Fun.NoneObj_C_Fun.hard_link;
  Ref_obj _d_cur_class = C_Type.NoneObj_C_Type.hard_link;
  Ref_obj f = C_Fun.NoneObj_C_Fun.hard_link;
  int i = 0;
  int j = 0;
  Ref_obj curr_imp = C_Type.NoneObj_C_Type.hard_link;
  string a1 = "";
  try {
    AL4_object.Object_assign_hard(ref _d_cur_class, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
    // F_Method is scanned in declared order, not the sorted list. A candidate needs modifier 3 and
    // a first parameter whose F_Type_ is the same object as X_Param_1, so this is type identity,
    // not compatibility.
    for (i = 0; i < ((C_Type)THIS.hard_link.Obj).F_Method.Count; i++) {
      AL4_object.Object_assign_hard(ref f, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(i).Obj);
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
        AL4_system.check_long_operation();
      }
      if (((C_Fun)(f.Obj)).F_Modifiers.get_bool(3) && ((C_Var)(((C_Fun)(f.Obj)).F_Param.get_obj(0).Obj)).F_Type_.Obj == X_Param_1.Obj) {
        // Without X_Allow_import a candidate also needs modifier 11. The name comparison is
        // exact-case.
        if (X_Allow_import || ((C_Fun)(f.Obj)).F_Modifiers.get_bool(11)) {
          for (j = 0; j <= ((C_Fun)(f.Obj)).F_Names.Count - 1; j++) {
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
              AL4_system.check_long_operation();
            }
            if (((C_Fun)(f.Obj)).F_Names.get_str(j).Equals(X_N)) {
              AL4_object.Object_assign_hard(ref _result, f.Obj);
              return _result;
            }
          }
        }
      }
    }
    if (!AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_)) {
      // Base and imported types are searched with X_Allow_import false. There, only methods with
      // modifier 11 qualify, and their own imports are not followed.
      AL4_object.Object_assign_hard(ref _result, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_do_search_fun_by_param(X_N,X_Param_1,false /*Bool inx*/).Obj); _result.Ref_dec_hard();
      if (!AL4_system.Is_none(_result)) {
        return _result;
      }
    }
    if (!X_Allow_import) {
      return _result;
    }
    for (j = 0; j <= ((C_Type)THIS.hard_link.Obj).F_Import_.Count + ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count - 1; j++) {
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
        AL4_system.check_long_operation();
      }
      if (j < ((C_Type)THIS.hard_link.Obj).F_Import_.Count) {
        AL4_object.Object_assign_hard(ref curr_imp, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj(j).Obj);
      }
      else if (((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test) {
        AL4_object.Object_assign_hard(ref curr_imp, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj(j - ((C_Type)THIS.hard_link.Obj).F_Import_.Count).Obj);
      }
      else {
        break;
      }
      AL4_object.Object_assign_hard(ref _result, ((C_Type)curr_imp.Obj).Do.M_do_search_fun_by_param(X_N,X_Param_1,false /*Bool inx*/).Obj); _result.Ref_dec_hard();
      if (!AL4_system.Is_none(_result)) {
        // The same access rule as in M_do_search_fun applies, reported with its own message
        // strings.
        if (!((C_Fun)_result.Obj).Do.M_Is_public() && ((C_Fun)_result.Obj).Do.M_Class().Obj != _d_cur_class.Obj && ((C_Type)((C_Fun)_result.Obj).Do.M_Class().Obj).F_Friends.IndexOf(((C_Type)_d_cur_class.Obj).F_Names.get_str(0)) < 0) {
          a1 = AL4_system.Localize_str[150+C_Type.First_localize_item_C_Type] + " " + ((C_Fun)_result.Obj).Do.M_Whole_name() + AL4_system.Localize_str[151+C_Type.First_localize_item_C_Type] + " " + ((C_Type)((C_Fun)_result.Obj).Do.M_Class().Obj).Do.M_Whole_name() + ")" + 
" " + AL4_system.Localize_str[152+C_Type.First_localize_item_C_Type] + ", current " + "class is " + ((C_Type)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj).Do.M_Whole_name();
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(a1);
        }
        if (((C_Type)THIS.hard_link.Obj).F_Used_imports_.IndexOf(curr_imp) < 0) {
          ((C_Type)THIS.hard_link.Obj.write).F_Used_imports_.Add(curr_imp);
        }
        return _result;
      }
    }
    return _result;
  }
  catch (OutOfMemoryException ex) {
    AL4_system.Any_exception(ex);
    if (AL4_system.Recursion_counter > 1) {
      throw;
    }
    return C_Fun.NoneObj_C_Fun.hard_link;
  }
  catch (TooDeepRecursionException ex) {
    AL4_system.Any_exception(ex);
    if (AL4_system.Recursion_counter > 1) {
      throw;
    }
    return C_Fun.NoneObj_C_Fun.hard_link;
  }
  finally {
    AL4_system.Recursion_counter--;
    _d_cur_class.Ref_dec_hard();
    f.Ref_dec_hard();
    curr_imp.Ref_dec_hard();
  }
}

/// <summary>
/// Returns the first test method of this type that has X_N among its names, in exact case. It does
/// not recurse and has no depth guard.
/// </summary>
public virtual Ref_obj M_Search_test(string X_N) {
  Ref_obj _result = C_Fun.NoneObj_C_Fun.hard_link;
  Ref_obj fun = C_Fun.NoneObj_C_Fun.hard_link;
  try {
    int i = 0;
    for (i = 0; i < ((C_Type)THIS.hard_link.Obj).F_Test.Count; i++) {
      AL4_object.Object_assign_hard(ref fun, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj(i).Obj);
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
        AL4_system.check_long_operation();
      }
      if (((C_Fun)(fun.Obj)).F_Names.IndexOf(X_N) >= 0) {
        AL4_object.Object_assign_hard(ref _result, fun.Obj);
        return _result;
      }
    }
    return _result;
  }
  finally {
    fun.Ref_dec_hard();
  }
}

// Поиск перегруженного оператора
public virtual Ref_obj M_Search_operator(byte X_Op, Ref_obj X_A, Ref_obj X_B) {
  // Finds an operator method of this type whose parameters accept X_A and, for a binary operator,
  // X_B. Passing X_B as the none object asks for a one-parameter operator.
  Ref_obj _result = C_Fun.NoneObj_C_Fun.hard_link;
  Ref_obj f = C_Fun.NoneObj_C_Fun.hard_link;
  string n1 = "";
  Ref_obj var = C_Expr.NoneObj_C_Expr.hard_link;
  bool comp1 = false;
  Ref_obj _t1 = C_Type.NoneObj_C_Type.hard_link;
  bool val_is_arr = false;
  Ref_obj var2 = C_Expr.NoneObj_C_Expr.hard_link;
  bool comp2 = false;
  Ref_obj _t2 = C_Type.NoneObj_C_Type.hard_link;
  bool val_is_arr2 = false;
  try {
    int i = 0;
    for (i = 0; i < ((C_Type)THIS.hard_link.Obj).F_Method.Count; i++) {
      AL4_object.Object_assign_hard(ref f, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(i).Obj);
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
        AL4_system.check_long_operation();
      }
      if (((C_Fun)(f.Obj)).F_Is_operator) {
        // Operator codes 1 to 4 map to the method names _Plus, _Minus, _Multiply and _Divide. Only
        // the method's first name is compared.
        if (X_Op == 1 /*Oper.plus*/) {
          n1 = "_Plus";
        }
        else if (X_Op == 2 /*Oper.minus*/) {
          n1 = "_Minus";
        }
        else if (X_Op == 3 /*Oper.star*/) {
          n1 = "_Multiply";
        }
        else if (X_Op == 4 /*Oper.slash*/) {
          n1 = "_Divide";
        }
        if (n1.Equals(((C_Fun)(f.Obj)).F_Names.get_str(0))) {
          // A temporary expression with F_Operation 5 wraps the first parameter, so M_Check_compat
          // can test X_A against it.
          AL4_object.Object_assign_hard(ref var, C_Expr.New().Obj);
          ((C_Expr)(var.Obj.write)).F_Operation = 5;
          AL4_object.Object_assign_hard(ref ((C_Expr)(var.Obj.write)).F_Var_arg, ((C_Fun)(f.Obj)).F_Param.get_obj(0).Obj);
          comp1 = ((C_Fun)(((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj)).Do.M_Check_compat(var,X_A);
          AL4_object.Object_assign_hard(ref _t1, ((C_Expr)(X_A.Obj)).Do.M_Type_expr().Obj); _t1.Ref_dec_hard();
          val_is_arr = ((C_Expr)(X_A.Obj)).Do.M_Is_array();
          // If plain compatibility fails, a kind-1 value may still match a parameter type
          // compatible with F_TYPE_REAL. Conversely, a kind-1 parameter accepts X_A when
          // F_TYPE_REAL is compatible with X_A's type. Arrays on either side never take these
          // routes.
          if (!comp1 && ((C_Type)(_t1.Obj)).F_Kind == 1 /*Type_kind.f_real*/ && !((C_Expr)(var.Obj)).Do.M_Is_array() && !val_is_arr) {
            comp1 = ((C_Fun)(((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj)).Do.M_Check_types_compat(((C_Var)(((C_Expr)(var.Obj)).F_Var_arg.Obj)).F_Type_,((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_REAL);
          }
          else if (!comp1 && ((C_Type)(((C_Var)(((C_Expr)(var.Obj)).F_Var_arg.Obj)).F_Type_.Obj)).F_Kind == 1 /*Type_kind.f_real*/){
            comp1 = !((C_Expr)(var.Obj)).Do.M_Is_array() && !val_is_arr;
            comp1 = comp1 && ((C_Fun)(((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj)).Do.M_Check_types_compat(((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_REAL,((C_Expr)(X_A.Obj)).Do.M_Type_expr());
          }
          if (comp1) {
            // X_B none with one parameter is an immediate match. X_B none with two parameters, and
            // X_B given with one parameter, are both skipped by the next two tests.
            if (AL4_system.Is_none(X_B) && ((C_Fun)(f.Obj)).F_Param.Count == 1) {
              AL4_object.Object_assign_hard(ref _result, f.Obj);
              return _result;
            }
            if (!AL4_system.Is_none(X_B) || ((C_Fun)(f.Obj)).F_Param.Count != 2) {
              if (AL4_system.Is_none(X_B) || ((C_Fun)(f.Obj)).F_Param.Count != 1) {
                // The second parameter is checked against X_B by the same steps as the first,
                // including the kind-1 fallback.
                AL4_object.Object_assign_hard(ref var2, C_Expr.New().Obj);
                ((C_Expr)(var2.Obj.write)).F_Operation = 5;
                AL4_object.Object_assign_hard(ref ((C_Expr)(var2.Obj.write)).F_Var_arg, ((C_Fun)(f.Obj)).F_Param.get_obj(1).Obj);
                comp2 = ((C_Fun)(((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj)).Do.M_Check_compat(var2,X_B);
                AL4_object.Object_assign_hard(ref _t2, ((C_Expr)(X_B.Obj)).Do.M_Type_expr().Obj); _t2.Ref_dec_hard();
                val_is_arr2 = ((C_Expr)(X_B.Obj)).Do.M_Is_array();
                if (!comp2 && ((C_Type)(_t2.Obj)).F_Kind == 1 /*Type_kind.f_real*/ && !((C_Expr)(var2.Obj)).Do.M_Is_array() && !val_is_arr2) {
                  comp2 = ((C_Fun)(((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj)).Do.M_Check_types_compat(((C_Expr)(var2.Obj)).Do.M_Type_expr(),((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_REAL);
                }
                else if (!comp2 && ((C_Type)(((C_Expr)(var2.Obj)).Do.M_Type_expr().Obj)).F_Kind == 1 /*Type_kind.f_real*/){
                  comp2 = !((C_Expr)(var2.Obj)).Do.M_Is_array() && !val_is_arr2;
                  comp2 = comp2 && ((C_Fun)(((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj)).Do.M_Check_types_compat(((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_REAL,((C_Expr)(X_B.Obj)).Do.M_Type_expr());
                }
                if (comp2) {
                  AL4_object.Object_assign_hard(ref _result, f.Obj); 
                  return _result;
                }
              }
            }
          }
        }
      }
    }
    return _result;
  }
  finally {
    // Locals holding references are released on every exit, including the early returns inside the
    // loop.
    f.Ref_dec_hard();
    var.Ref_dec_hard();
    _t1.Ref_dec_hard();
    var2.Ref_dec_hard();
    _t2.Ref_dec_hard();
  }
}
}
}
