/*
 * Collects member names of a type that look like near-misses of a given name, and warns about
 * methods whose dynamic array parameters lack a "dyn" marker in their name. M_Find_similar_fields
 * and M_Find_similar retry a search with a growing tolerance of 1, 2 and then 3 until more than
 * one candidate is found. M_Find_similar_2 searches only fields, while M_Find_similar_1 also
 * searches methods, constants, nested structure fields, the base type and, optionally, imported
 * types. Both store the tolerance in F_Max_diff, which M_Is_similar_to reads, so that field must
 * be set before any similarity test. Results build up in the caller's ArrayStr without duplicates.
 */
using System;
using AL4;
using AL4_project;

namespace AL4_project {
public partial class Methods_C_Type : Methods_AL4_object
{
   /// <summary>
   /// Reads go through THIS; every write in this file goes through the object's write accessor
   /// instead.
   /// </summary>
   public C_Type THIS { get { return (C_Type)hard_link.Obj; } }

   
   /// <summary>
   /// Searches the fields of this type and its base chain for names similar to X_Base. X_List is
   /// not cleared, so names already in it are kept and never added again.
   /// </summary>
   public virtual void M_Find_similar_fields(string X_Base, ArrayStr X_List)
   {
      // Deep takes the values 1, 2 and 3, because t2 ends up as 4 and the loop stops at Deep < 4.
      int Deep= 0;
      int t1= 1;
      int t2= 3;
      t2++;
      Deep= t1;
      for (; Deep<t2; Deep++)
      {
         // Each loop step decrements the shared activity counter, and check_long_operation runs
         // once it drops below zero; the same pattern repeats in every loop below.
         if ((--AL4_system.global_activity_counter) < 0)
         {
            AL4_system.check_long_operation();
         }
         THIS.Do.M_Find_similar_2(X_Base, X_List, Deep);
	 // Stops as soon as there are at least two candidates, so a looser tolerance is tried only
	 // when the stricter one found zero or one name.
	 if (X_List.Count > 1) return;
      }
   }
   
   /// <summary>
   /// Compares only field names, at a tolerance of X_Max_len_diff, and then repeats the search on
   /// the base type with the same list and tolerance.
   /// </summary>
   public virtual void M_Find_similar_2(string X_Base, ArrayStr X_List, int X_Max_len_diff)
   {
      // The shared recursion counter limits nesting; it is incremented here and decremented in the
      // outer finally, whatever way the method exits.
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
         throw new TooDeepRecursionException();
      AL4_system.Recursion_counter++;
      try {
      // Field starts on the shared none object, is re-pointed with Object_assign_hard on each
      // step, and is released in the finally.
      Ref_obj Field = C_Var.NoneObj_C_Var.hard_link;
      string Nm= "";
      try {
         ((C_Type)THIS.hard_link.Obj.write).F_Max_diff = X_Max_len_diff;
         int t2= THIS.F_Field.Count;
         for (int i = 0; i < t2; i++)
         {
            Object_assign_hard(ref Field, THIS.F_Field.get_obj(i).Obj);
            if ((--AL4_system.global_activity_counter) < 0)
            {
               AL4_system.check_long_operation();
            }
            int t5= ((C_Var)Field.Obj).F_Names.Count;
            for (int j = 0; j < t5; j++)
            {
               Nm= ((C_Var)Field.Obj).F_Names.get_str(j);
               if ((--AL4_system.global_activity_counter) < 0)
               {
                  AL4_system.check_long_operation();
               }
               // A name already in the list is skipped before the similarity test runs, which
               // keeps the list free of duplicates and saves work.
               if (X_List.IndexOf(Nm) < 0)
               {
                  if (THIS.Do.M_Is_similar_to(Nm, X_Base, true))
                  {
                     X_List.Add(Nm);
                  }
               }
            }
         }
         // When there is no base type, the walk up the hierarchy ends here.
         if (AL4_system.Is_none(THIS.F_Base_))
         {
            return;
         }
         ((C_Type)THIS.F_Base_.Obj).Do.M_Find_similar_2(X_Base, X_List, X_Max_len_diff);
      }
      finally {
         Field.Ref_dec_hard();
      }
      }
      catch (OutOfMemoryException E)
      {
         AL4_system.Any_exception(E);
	 // The counter still includes this call, so the outermost call (counter 1) reports the error
	 // and swallows it, while nested calls report it and rethrow.
	 if (AL4_system.Recursion_counter > 1) throw;
      }
      catch (TooDeepRecursionException E)
      {
         AL4_system.Any_exception(E);
	 if (AL4_system.Recursion_counter > 1) throw;
      }
      finally {
      AL4_system.Recursion_counter--;
      }
   }
   
   /// <summary>
   /// Works like M_Find_similar_fields but runs the wider search in M_Find_similar_1. It sets
   /// F_Max_len_diff to 1, 2 and then 3 for each pass.
   /// </summary>
   public virtual void M_Find_similar(string X_Base, ArrayStr X_List, bool X_Allow_imported)
   {
      int Deep= 0;
      int t1= 1;
      int t2= 3;
      t2++;
      Deep= t1;
      for (; Deep<t2; Deep++)
      {
         if ((--AL4_system.global_activity_counter) < 0)
         {
            AL4_system.check_long_operation();
         }
         // The previous F_Max_len_diff is saved and then restored in the finally, so the type's
         // setting is unchanged after each pass, even if the pass throws.
         int t3= THIS.F_Max_len_diff;
         try {
            ((C_Type)THIS.hard_link.Obj.write).F_Max_len_diff= Deep;
            THIS.Do.M_Find_similar_1(X_Base, X_List, X_Allow_imported);
         }
         finally {
            ((C_Type)THIS.hard_link.Obj.write).F_Max_len_diff= t3;
         }
	 if (X_List.Count > 1) return;
      }
   }
   
   /// <summary>
   /// Searches, in this order, fields, methods, constants and the fields of nested structures, then
   /// the base type, then imported types. Each match is appended to X_List.
   /// </summary>
   public virtual void M_Find_similar_1(string X_Base, ArrayStr X_List, bool X_Allow_imported)
   {
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
         throw new TooDeepRecursionException();
      AL4_system.Recursion_counter++;
      try {
      Ref_obj Field = C_Var.NoneObj_C_Var.hard_link;
      string Nm= "";
      Ref_obj Eh= C_Fun.NoneObj_C_Fun.hard_link;
      Ref_obj Est= C_Type.NoneObj_C_Type.hard_link;
      Ref_obj Ei= C_Type.NoneObj_C_Type.hard_link;
      try {
         ((C_Type)THIS.hard_link.Obj.write).F_Max_diff = THIS.F_Max_len_diff;
         int t2= THIS.F_Field.Count;
         for (int i = 0; i < t2; i++)
         {
            Object_assign_hard(ref Field, THIS.F_Field.get_obj(i).Obj);
            if ((--AL4_system.global_activity_counter) < 0)
            {
               AL4_system.check_long_operation();
            }
            int t6= ((C_Var)Field.Obj).F_Names.Count;
            for (int j = 0; j < t6; j++)
            {
               Nm= ((C_Var)Field.Obj).F_Names.get_str(j);
               if ((--AL4_system.global_activity_counter) < 0)
               {
                  AL4_system.check_long_operation();
               }
               if (X_List.IndexOf(Nm) < 0)
               {
                  if (THIS.Do.M_Is_similar_to(Nm, X_Base, true))
                  {
                     X_List.Add(Nm);
                  }
               }
            }
         }
         // Methods can have several names, and each name is tested separately.
         int t3= THIS.F_Method.Count;
         for (int i = 0; i < t3; i++)
         {
            Object_assign_hard(ref Eh, THIS.F_Method.get_obj(i).Obj);
            if ((--AL4_system.global_activity_counter) < 0)
            {
               AL4_system.check_long_operation();
            }
            int t6= ((C_Fun)Eh.Obj).F_Names.Count;
            for (int j = 0; j < t6; j++)
            {
               Nm= ((C_Fun)Eh.Obj).F_Names.get_str(j);
               if ((--AL4_system.global_activity_counter) < 0)
               {
                  AL4_system.check_long_operation();
               }
               if (X_List.IndexOf(Nm) < 0)
               {
                  if (THIS.Do.M_Is_similar_to(Nm, X_Base, true))
                  {
                     X_List.Add(Nm);
                  }
               }
            }
         }
         // Constants are C_Var objects and reuse the Field handle.
         int t4= THIS.F_Const.Count;
         for (int i = 0; i < t4; i++)
         {
            Object_assign_hard(ref Field, THIS.F_Const.get_obj(i).Obj);
            if ((--AL4_system.global_activity_counter) < 0)
            {
               AL4_system.check_long_operation();
            }
            int t6= ((C_Var)Field.Obj).F_Names.Count;
            for (int j = 0; j < t6; j++)
            {
               Nm= ((C_Var)Field.Obj).F_Names.get_str(j);
               if ((--AL4_system.global_activity_counter) < 0)
               {
                  AL4_system.check_long_operation();
               }
               if (X_List.IndexOf(Nm) < 0)
               {
                  if (THIS.Do.M_Is_similar_to(Nm, X_Base, true))
                  {
                     X_List.Add(Nm);
                  }
               }
            }
         }
         // Each nested structure is a C_Type, and only its fields are searched, one level deep.
         int t5= THIS.F_Structures_.Count;
         for (int i = 0; i < t5; i++)
         {
            Object_assign_hard(ref Est, THIS.F_Structures_.get_obj(i).Obj);
            if ((--AL4_system.global_activity_counter) < 0)
            {
               AL4_system.check_long_operation();
            }
            int t7= ((C_Type)Est.Obj).F_Field.Count;
            for (int j = 0; j < t7; j++)
            {
               Object_assign_hard(ref Field, ((C_Type)Est.Obj).F_Field.get_obj(j).Obj);
               if ((--AL4_system.global_activity_counter) < 0)
               {
                  AL4_system.check_long_operation();
               }
               int t9= ((C_Var)Field.Obj).F_Names.Count;
               for (int k = 0; k < t9; k++)
               {
                  Nm= ((C_Var)Field.Obj).F_Names.get_str(k);
                  if ((--AL4_system.global_activity_counter) < 0)
                  {
                     AL4_system.check_long_operation();
                  }
                  if (X_List.IndexOf(Nm) < 0)
                  {
                     if (THIS.Do.M_Is_similar_to(Nm, X_Base, true))
                     {
                        X_List.Add(Nm);
                     }
                  }
               }
            }
         }
         // The base type gets this type's tolerance for the length of the call, and its own value
         // is restored afterwards. X_Allow_imported is passed as false, so imports of the base are
         // not searched, although its own base chain still is.
         if (!AL4_system.Is_none(THIS.F_Base_))
         {
            int t10= ((C_Type)THIS.F_Base_.Obj).F_Max_len_diff;
            try {
               ((C_Type)THIS.F_Base_.Obj.write).F_Max_len_diff= THIS.F_Max_len_diff;
               ((C_Type)THIS.F_Base_.Obj).Do.M_Find_similar_1(X_Base, X_List, false);
            }
            finally {
               ((C_Type)THIS.F_Base_.Obj.write).F_Max_len_diff= t10;
            }
         }
         // When imports are not allowed, the search stops here, after the base chain.
         if (!X_Allow_imported)
         {
            return;
         }
         // Each imported type is searched with the same borrowed tolerance and with imports turned
         // off, so the search never follows an import of an import.
         int t8= THIS.F_Import_.Count;
         for (int i = 0; i < t8; i++)
         {
            Object_assign_hard(ref Ei, THIS.F_Import_.get_obj(i).Obj);
            if ((--AL4_system.global_activity_counter) < 0)
            {
               AL4_system.check_long_operation();
            }
            int t11= ((C_Type)Ei.Obj).F_Max_len_diff;
            try {
               ((C_Type)Ei.Obj.write).F_Max_len_diff= THIS.F_Max_len_diff;
               ((C_Type)Ei.Obj).Do.M_Find_similar_1(X_Base, X_List, false);
            }
            finally {
               ((C_Type)Ei.Obj.write).F_Max_len_diff= t11;
            }
         }
      }
      finally {
         Field.Ref_dec_hard();
         Eh.Ref_dec_hard();
         Est.Ref_dec_hard();
         Ei.Ref_dec_hard();
      }
      }
      catch (OutOfMemoryException E)
      {
         AL4_system.Any_exception(E);
	 if (AL4_system.Recursion_counter > 1) throw;
      }
      catch (TooDeepRecursionException E)
      {
         AL4_system.Any_exception(E);
	 if (AL4_system.Recursion_counter > 1) throw;
      }
      finally {
      AL4_system.Recursion_counter--;
      }
   }
   
   /// <summary>
   /// Decides whether two names differ only slightly, within the limit F_Max_diff. It returns false
   /// for identical strings, handles same-length names by counting differing positions, and for
   /// other lengths tries deleting one character from the longer name and calling itself again with
   /// swapping disabled.
   /// </summary>
   public virtual bool M_Is_similar_to(string X_Name1, string X_Name2, bool X_Can_swap)
   {
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
         throw new TooDeepRecursionException();
      AL4_system.Recursion_counter++;
      try {
      bool Result= false;
      int L1= 0;
      string S1= "", 
             S2= "";
      int Dif= 0;
      // L1 is the absolute length difference; for example, names of length 7 and 5 give 2, which
      // passes only when F_Max_diff is at least 2.
      L1= X_Name1.Length - X_Name2.Length;
      if (L1 < 0)
      {
         L1= -L1;
      }
      if (L1 > THIS.F_Max_diff)
      {
         return Result;
      }
      // An exact, case-sensitive match is not reported as similar.
      if (X_Name2.Equals(X_Name1))
      {
         return Result;
      }
      S1= C_String_functions.M_Lower(X_Name1);
      S2= C_String_functions.M_Lower(X_Name2);
      // S1 is made the longer lowercase string. Without swapping, a shorter first name makes the
      // result false.
      if (S1.Length < S2.Length)
      {
         if (X_Can_swap)
         {
            S1= S2;
            S2= C_String_functions.M_Lower(X_Name1);
         }
         else
         {
            return Result;
         }
      }
      // When the lengths are equal, names that differ only by case count as similar right away.
      if (X_Name1.Length == X_Name2.Length)
      {
         if (S2.Equals(S1))
         {
            Result= true;
            return Result;
         }
         for (int k = 0, K__E = X_Name1.Length - 1;k <= K__E ;k++)
         {
            if ((--AL4_system.global_activity_counter) < 0)
            {
               AL4_system.check_long_operation();
            }
            if (!AL4_system.Single_symbol(S2, k).Equals(AL4_system.Single_symbol(S1, k)))
            {
               Dif++;
            }
         }
         // Positional mismatches must be within both F_Max_diff and half of S1's length. For
         // example, "abcd" against "abdc" gives Dif 2, and with F_Max_diff 2 and a length of 4, 2
         // ≤ 2 and 2 ≤ 2 hold, so the result is true.
         Result= Dif <= THIS.F_Max_diff && !(Dif > AL4_system.Safe_div_int(S1.Length, 2));
         return Result;
      }
      // When the lengths differ and the first or last characters differ, the method compares the
      // two-character range at the start and the one at the end, and rejects the pair only if both
      // of those also differ.
      if (!AL4_system.Single_symbol(S2, 0).Equals(AL4_system.Single_symbol(S1, 0)) || !AL4_system.Single_symbol(S2, S2.Length - 1).Equals(AL4_system.Single_symbol(S1, S1.Length - 1)))
      {
         if (AL4_system.CompareSubstrings(S1, S2, 0, 1, 0, 1) != 0)
         {
            if (AL4_system.CompareSubstrings(S1, S2, S1.Length - 1 - 1, S1.Length - 1, S2.Length - 1 - 1, S2.Length - 1) != 0)
            {
               return Result;
            }
         }
      }
      // Each pass removes the character at index k from S1 and recurses. Because S1 was strictly
      // longer, the shortened copy is never shorter than S2, so swapping can stay disabled.
      for (int k = 0, K__E = S1.Length - 1;k <= K__E ;k++)
      {
         if ((--AL4_system.global_activity_counter) < 0)
         {
            AL4_system.check_long_operation();
         }
         Result= THIS.Do.M_Is_similar_to(AL4_system.Substring(S1, 0, k - 1) + AL4_system.Substring(S1, k + 1, S1.Length - 1), S2, false);
         if (Result)
         {
            return Result;
         }
      }
      return Result;
      }
      catch (TooDeepRecursionException E)
      {
         AL4_system.Any_exception(E);
	 if (AL4_system.Recursion_counter > 1) throw;
         // At the outermost level, a recursion overflow gives false instead of an exception.
         return false;
      }
      finally {
      AL4_system.Recursion_counter--;
      }
   }
   /// <summary>
   /// Warns, for each method that qualifies, about array parameters that are not fixed, don't
   /// change size, are not passed as dynamic, and have no "dyn" in their name.
   /// </summary>
   public virtual void M_Check_dynamic_array_parameters()
   {
      Ref_obj F= C_Fun.NoneObj_C_Fun.hard_link;
      string S= "";
      Ref_obj Pr= C_Var.NoneObj_C_Var.hard_link;
      try {
      int t1= THIS.F_Method.Count;
      for (int i = 0; i < t1; i++)
      {
         Object_assign_hard(ref F, THIS.F_Method.get_obj(i).Obj);
         if ((--AL4_system.global_activity_counter) < 0)
         {
            AL4_system.check_long_operation();
         }
         // Methods are skipped when modifier 2 is set, when they overload another method, or when
         // they are overloaded.
         if (((C_Fun)F.Obj).F_Modifiers.get_bool(2))
         {
            continue;
         }
         if (!AL4_system.Is_none(((C_Fun)F.Obj).F_Overload_base_))
         {
            continue;
         }
         if (((C_Fun)F.Obj).F_Overloaded_.Count > 0)
         {
            continue;
         }
         // Without modifier 11, a method whose first name starts with a character that lowercasing
         // leaves unchanged is skipped.
         if (!((C_Fun)F.Obj).F_Modifiers.get_bool(11) && C_String_functions.M_Lower(AL4_system.Single_symbol(((C_Fun)F.Obj).F_Names.get_str(0), 0)).Equals(AL4_system.Single_symbol(((C_Fun)F.Obj).F_Names.get_str(0), 0)))
         {
            continue;
         }
         // S gathers the parameter names, each with ", " in front of it.
         S= "";
         int t2= ((C_Fun)F.Obj).F_Param.Count;
         for (int j = 0; j < t2; j++)
         {
            Object_assign_hard(ref Pr, ((C_Fun)F.Obj).F_Param.get_obj(j).Obj);
            if ((--AL4_system.global_activity_counter) < 0)
            {
               AL4_system.check_long_operation();
            }
            if (!((C_Var)Pr.Obj).F_Is_array)
            {
               continue;
            }
            if (((C_Var)Pr.Obj).F_Is_fixed)
            {
               continue;
            }
            if (((C_Var)Pr.Obj).F_Has_changing_size)
            {
               continue;
            }
            if (((C_Var)Pr.Obj).F_Passed_as_dynamic)
            {
               continue;
            }
            // The check ignores case and any "|" characters in the parameter's whole name.
            if ("dyn".Length > 0 && C_String_functions.M_Replace_all(C_String_functions.M_Lower(((C_Var)Pr.Obj).Do.M_Whole_name()), "|", "").IndexOf("dyn") >= 0)
            {
               continue;
            }
            S= S + ", " + ((C_Var)Pr.Obj).Do.M_Whole_name();
         }
         // Nothing is reported for a method with no qualifying parameters; modifier 7 also turns
         // off the warning.
         if (S.Length == 0)
         {
            continue;
         }
         if (((C_Fun)F.Obj).F_Modifiers.get_bool(7))
         {
            continue;
         }
         // The parser's current line is pointed at the method start while the warning is issued,
         // and restored afterwards. Substring from index 1 drops the leading comma of S.
         int t3= ((C_Parser)THIS.F_Parse.Obj).F_Line;
         try {
            ((C_Parser)THIS.F_Parse.Obj.write).F_Line= ((C_Fun)F.Obj).F_Line_start;
            ((C_Parser)THIS.F_Parse.Obj).Do.M_Warn(((C_Fun)F.Obj).Do.M_Whole_name() + " - " + AL4_system.Localize_str[222 + C_Type.First_localize_item_C_Type] + " " + AL4_system.Localize_str[223 + C_Type.First_localize_item_C_Type] + ":\r\n" + AL4_system.Substring(S, 1, S.Length - 1));
         }
         finally {
            ((C_Parser)THIS.F_Parse.Obj.write).F_Line= t3;
         }
      }
      }
      finally {
      F.Ref_dec_hard();
      Pr.Ref_dec_hard();
      }
   }

   
   public override void CONSTRUCT()
   {
      base.CONSTRUCT();
   }
   
   /// <summary>
   /// Empties every collection and resets each object reference to its type's none object before
   /// base.DESTRUCT runs. F_Base_ and F_In_class_ are reset with weak assignment and the others
   /// with hard assignment.
   /// </summary>
   public override void DESTRUCT()
   {
      try {
      }finally {
      THIS.F_Names.Clear();
      THIS.F_Names_low.Clear();
      THIS.F_Items.Clear();
      THIS.F_Sets_constants_.Clear();
      THIS.F_Constant_expr.Clear();
      THIS.F_Enums_.Clear();
      THIS.F_Structures_.Clear();
      THIS.F_Const.Clear();
      THIS.F_Method.Clear();
      THIS.F_Sorted_method.Clear();
      THIS.F_Field.Clear();
      THIS.F_Removed_method.Clear();
      Object_assign_hard(ref THIS.F_Construct, C_Fun.NoneObj_C_Fun);
      Object_assign_hard(ref THIS.F_Destruct, C_Fun.NoneObj_C_Fun);
      THIS.F_Specified_.Clear();
      THIS.F_Outer_.Clear();
      Object_assign_weak(ref THIS.F_Base_, C_Type.NoneObj_C_Type);
      Object_assign_weak(ref THIS.F_In_class_, C_Type.NoneObj_C_Type);
      Object_assign_hard(ref THIS.F_Create_base, C_Assign.NoneObj_C_Assign);
      THIS.F_Init.Clear();
      THIS.F_Import_.Clear();
      THIS.F_Debug_import_.Clear();
      THIS.F_Friends.Clear();
      THIS.F_Back_import_.Clear();
      THIS.F_Used_imports_.Clear();
      THIS.F_Ending_lines.Clear();
      THIS.F_Test_import_.Clear();
      THIS.F_Test.Clear();
      THIS.F_Localize_n.Clear();
      THIS.F_Localize_s.Clear();
      THIS.F_Localize_line.Clear();
      THIS.F_Table.Clear();
      Object_assign_hard(ref THIS.F_Last_fun, C_Fun.NoneObj_C_Fun);
      Object_assign_hard(ref THIS.F_Last_var, C_Var.NoneObj_C_Var);
      THIS.F_Generate_info.Clear();
      THIS.F_Ex_info.Clear();
      Object_assign_hard(ref THIS.F_Parse, C_Parser.NoneObj_C_Parser);
      THIS.F_all_comment.Clear();
      THIS.F_all_field_fun.Clear();
      THIS.F_all_enum_structures.Clear();
      Object_assign_hard(ref THIS.F_hash_types, C_Hash_names.NoneObj_C_Hash_names);
      Object_assign_hard(ref THIS.F_hash_Ltypes, C_Hash_names.NoneObj_C_Hash_names);
      Object_assign_hard(ref THIS.F_hash_enums, C_Hash_names.NoneObj_C_Hash_names);
      Object_assign_hard(ref THIS.F_hash_fields, C_Hash_names.NoneObj_C_Hash_names);
      Object_assign_hard(ref THIS.F_hash_Lfields, C_Hash_names.NoneObj_C_Hash_names);
      THIS.F_final_n.Clear();
      THIS.F_Enum_items_need_q.Clear();
      THIS.F_Structure_fields_need_q.Clear();
      THIS.F_Structures_need_q.Clear();
      THIS.F_Enums_need_q.Clear();
      THIS.F_all_enum_items.Clear();
      THIS.F_all_structure_fields.Clear();
      THIS.F_all_enums_.Clear();
      THIS.F_all_structures_.Clear();
      THIS.F_all_hard_.Clear();
      THIS.F_Reused_comments.Clear();
      // The base DESTRUCT runs last, after all of this type's references are released.
      base.DESTRUCT();
      }
   }
}
}
