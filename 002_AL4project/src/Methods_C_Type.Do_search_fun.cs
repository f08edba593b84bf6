/*
 * Looks up methods of a type by name or by first-parameter type. The name search covers the type's
 * own sorted method list, its test functions, its base type and its imports, in that order. It
 * also finds operator methods whose parameters fit given operand expressions.
 * M_find_first_method_starting binary-searches F_Sorted_method so that M_do_search_fun can jump to
 * the entries sharing the lowered name's key when a type has many methods. The searches share
 * AL4_system.Recursion_counter as a depth guard, and they read the compiler's current class and
 * current function to decide visibility and whether test-only members count.
 */
using System;
using System.Linq;

using AL4;

namespace AL4_project
{
public partial class Methods_C_Type : Methods_AL4_object
{

/// <summary>
/// Returns the position in F_Sorted_method of the first method whose key, taken through
/// AL4_system.Single_symbol from its first lowered name, is not below X_L. With X_F1st false, any
/// position with an equal key may be returned, and an equal last or first key gives Count or 0.
/// Example with keys a,b,b,c, X_L b and X_F1st true: first key a is below, so L becomes 1 and R is
/// 3; mid 2 matches; the backward scan stops at index 0, so 1 is returned.
/// </summary>
public virtual long M_find_first_method_starting(string X_L, bool X_F1st)
{
long retval = 0;

long L = 0;
long R = 0;
long Idx = 0;
string Name_low = "";
long I = 0;
long Cnt = 0;
long Idx_end_rev = 0;

L = 0;
// R starts on the last element, and every later R is a probe whose key compared greater, so the
// key at R never falls below X_L.
R = ((C_Type)THIS.hard_link.Obj).F_Sorted_method.Count - 1;
Name_low = AL4_system.Single_symbol(((C_Fun)((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj((int)(R  )).Obj).F_Names_low.get_str(0), 0);
// A last key below X_L means every method sorts before X_L, so the answer is one past the end.
if (Name_low.CompareTo(X_L) < 0)
	{
	retval = R + 
		1;
	return retval;
	}
else if (X_L.Equals(Name_low) && !X_F1st)
	{
	retval = R + 
		1;
	return retval;
	}
Name_low = AL4_system.Single_symbol(((C_Fun)((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj((int)(L  )).Obj).F_Names_low.get_str(0), 0);
// A first key above X_L, or an equal one when any match is accepted, makes index 0 the answer
// without searching.
if (Name_low.CompareTo(X_L) > 0)
	{
	return retval;
	}
else if (X_L.Equals(Name_low) && !X_F1st)
	{
	return retval;
	}
else if (Name_low.CompareTo(X_L) < 0)
	{
	// Index 0 is known to sort before X_L, so it is taken out of the range.
	L++;
	}
 		// The loop is capped at Count + 1 rounds; each round moves L or R to a midpoint strictly
 		// between them until they are adjacent.
 		for (I = 0, Cnt = ((C_Type)THIS.hard_link.Obj).F_Sorted_method.Count + 
 			1; I < Cnt; I++)
		{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
	{
	// retval holds the midpoint during the search and is replaced by L once the range has
	// narrowed.
	retval = AL4_system.Safe_div_int((int)(L + R),  2);
	Idx = retval;
	Name_low = AL4_system.Single_symbol(((C_Fun)((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj((int)(Idx  )).Obj).F_Names_low.get_str(0), 0);
	if (Name_low.CompareTo(X_L) < 0)
		{
		L = retval;
		}
	else if (Name_low.CompareTo(X_L) > 0)
		{
		R = retval;
		}
	else
		{
		if (!X_F1st)
			{
			return retval;
			}
		// Walks back from the match until a different key appears; the element after that one
		// starts the run of equal keys.
		for (Idx_end_rev = retval - 
				1; Idx_end_rev >  -
				1; Idx_end_rev--)
			{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
		{
		Name_low = AL4_system.Single_symbol(((C_Fun)((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj((int)(Idx_end_rev  )).Obj).F_Names_low.get_str(0), 0);
		if (!X_L.Equals(Name_low))
			{
			retval = Idx_end_rev + 
				1;
			return retval;
			}
		}
		}
		// The scan passed index 0 without finding a different key, so the equal run starts at the
		// beginning of the list.
		retval = 0;
		return retval;
		}
	// When L and R are adjacent or equal, the answer is L if its key already reaches X_L,
	// otherwise the next position. Example: keys a,c,d with X_L b narrow to L = R = 1, and key c
	// is not below b, so 1 is returned.
	if (R - L <= 
			1)
		{
		Name_low = AL4_system.Single_symbol(((C_Fun)((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj((int)(L  )).Obj).F_Names_low.get_str(0), 0);
		if (Name_low.CompareTo(X_L) >= 0)
			{
			break;
			}
		L++;
		break;
		}
	}
	}
	retval = L;
	return retval;
}

/// <summary>
/// Finds a method named X_N that is visible from this type, or returns the NoneObj method. Flag bit
/// 1 skips methods without modifier 3, and bit 2 skips methods with it. Bit 4 demands an exact
/// case-sensitive name match instead of a lowered one, and bit 8 lets the search continue into
/// imports.
/// </summary>
public virtual Ref_obj M_do_search_fun(string X_N, long X_Flags, bool X_Usage_inc)
{
// The guard runs before the counter is raised, so a throw here needs no matching decrement.
if ((AL4_system.Recursion_counter > AL4_system.Max_recursion_deep))
	{
	throw new TooDeepRecursionException();
	}
Ref_obj retval = C_Fun.NoneObj_C_Fun.hard_link;

AL4_system.Recursion_counter++;
Ref_obj saved_curr_class = C_Type.NoneObj_C_Type.hard_link;
bool f_public = false;
bool f_is_operator = false;
string low = "";
long start = 0;
long i = 0;
Ref_obj result_meth = C_Fun.NoneObj_C_Fun.hard_link;
long cur_pos = 0;
string low_2 = "";
Ref_obj result_ch = C_Fun.NoneObj_C_Fun.hard_link;
long Item = 0;
bool Flag = false;
long Last_name = 0;
long param = 0;
Ref_obj Imp = C_Type.NoneObj_C_Type.hard_link;
string s = "";

try
  {
// The class being compiled is kept for the visibility check on imported results and for the
// base-type test search below.
AL4_object.Object_assign_hard(ref saved_curr_class, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
f_public = (X_Flags & 
	 1) != 0;
f_is_operator = (X_Flags & 
	 2) != 0;
// The lowered key of X_N is what the sorted list is ordered by and what the binary search
// compares.
low = C_String_functions.M_Lower(AL4_system.Single_symbol(X_N,  0));
start = 0;
// Types with more than 20 methods start at the first sorted entry with this key; smaller ones scan
// from the beginning.
if (((C_Type)THIS.hard_link.Obj).F_Method.Count > 
	 20)
	{
	start = THIS.Do.M_find_first_method_starting(low, true);
	}
 		for (i = start, Item = ((C_Type)THIS.hard_link.Obj).F_Sorted_method.Count - 
 			1; i <= Item; i++)
		{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
	{
	AL4_object.Object_assign_hard(ref result_meth, ((C_Type)THIS.hard_link.Obj).F_Sorted_method.get_obj((int)(i  )).Obj);
	// Entries with a smaller key are passed over, and the first entry with a larger key ends the
	// scan because the list is sorted.
	if (AL4_system.Single_symbol(((C_Fun)result_meth.Obj).F_Names_low.get_str(0),  0).CompareTo(low) >= 
			0)
		{
		if (AL4_system.Single_symbol(((C_Fun)result_meth.Obj).F_Names_low.get_str(0),  0).CompareTo(low) > 
				0)
			{
			break;
			}
		if (((C_Fun)result_meth.Obj).F_Modifiers.get_bool(3))
			{
			if (f_is_operator)
				{
				continue;
				}
			}
		else if (f_public)
			{
			continue;
			}
		// With bit 4 the original names are compared exactly; otherwise X_N is lowered and
		// compared against every lowered name of the method.
		if ((X_Flags & 
				4) != 0)
			{
			for (cur_pos = 0, Last_name = ((C_Fun)result_meth.Obj).F_Names.Count - 
				1; cur_pos <= Last_name; cur_pos++)
				{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
			{
			if (((C_Fun)result_meth.Obj).F_Names.get_str( (int)(cur_pos)  ).Equals(X_N))
				{
				AL4_object.Object_assign_hard(ref retval, result_meth.Obj);
				return retval;
				}
			}
			}
			}
		else
			{
			low_2 = C_String_functions.M_Lower(X_N);
			for (cur_pos = 0, Last_name = ((C_Fun)result_meth.Obj).F_Names_low.Count - 
				1; cur_pos <= Last_name; cur_pos++)
				{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
			{
			if (((C_Fun)result_meth.Obj).F_Names_low.get_str( (int)(cur_pos)  ).Equals(low_2))
				{
				AL4_object.Object_assign_hard(ref retval, result_meth.Obj);
				return retval;
				}
			}
			}
			}
		}
	}
	}
	// This type's test functions count only while a test function is being compiled, and here they
	// match only on the exact name.
	if (((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test)
	{
 		for (param = 0, Item = ((C_Type)THIS.hard_link.Obj).F_Test.Count; param < Item; param++)
		{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
	{
	AL4_object.Object_assign_hard(ref result_ch, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj((int)(param  )).Obj);
	for (cur_pos = 0, Last_name = ((C_Fun)result_ch.Obj).F_Names.Count - 
			1; cur_pos <= Last_name; cur_pos++)
			{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
		{
		if (((C_Fun)result_ch.Obj).F_Names.get_str( (int)(cur_pos)  ).Equals(X_N))
			{
			AL4_object.Object_assign_hard(ref retval, result_ch.Obj);
			return retval;
			}
		}
		}
	}
	}
	}
	if (!AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_))
	{
	// The base search keeps only bits 1 and 4, so it does not exclude modifier-3 methods and does
	// not reach the base's imports. Example: flags 15 pass 5.
	param = X_Flags & 
	 1 | X_Flags & 
	 4;
	AL4_object.Object_assign_hard(ref retval, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_fun(X_N,param, X_Usage_inc).Obj);
	retval.Ref_dec_hard();
	if (!AL4_system.Is_none(retval))
		{
		return retval;
		}
	}
	// When a test function of this very class is compiled, the base is searched again with bit 8
	// kept, so the base's imports can also supply the method.
	if (!AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_) && ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test && saved_curr_class.Obj == THIS.hard_link.Obj)
	{
	param = X_Flags & 
	 1 | X_Flags & 
	 4 | X_Flags & 
	 8;
	AL4_object.Object_assign_hard(ref retval, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_fun(X_N,param, X_Usage_inc).Obj);
	retval.Ref_dec_hard();
	if (!AL4_system.Is_none(retval))
		{
		return retval;
		}
	}
	// Without bit 8 no import is searched, and the NoneObj result stands.
	Flag = (X_Flags & 
	 8) != 0;
	if (!Flag)
	{
	return retval;
	}
 		// Indices run over F_Import_ and then F_Test_import_ as one range; the test imports are
 		// reached only while a test function is compiled.
 		for (i = 0, Item = ((C_Type)THIS.hard_link.Obj).F_Import_.Count + ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count - 
 			1; i <= Item; i++)
		{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
	{
	if (i < ((C_Type)THIS.hard_link.Obj).F_Import_.Count)
		{
		AL4_object.Object_assign_hard(ref Imp, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj((int)(i  )).Obj);
		}
	else
		{
		if (!((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test)
			{
			break;
			}
		AL4_object.Object_assign_hard(ref Imp, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj((int)(i - ((C_Type)THIS.hard_link.Obj).F_Import_.Count)).Obj);
		}
	// Imported types are always searched with bit 1 set, plus bit 4 when the caller gave it.
	param = 1 | X_Flags & 
		 4;
	AL4_object.Object_assign_hard(ref retval, ((C_Type)Imp.Obj).Do.M_Search_fun(X_N,param, X_Usage_inc).Obj);
	retval.Ref_dec_hard();
	if (!AL4_system.Is_none(retval))
		{
		// A non-public match from another class is reported unless the current class's first name
		// is in that class's friend list; the match is still returned.
		if (!((C_Fun)retval.Obj).Do.M_Is_public() && ((C_Fun)retval.Obj).Do.M_Class().Obj != saved_curr_class.Obj && ((C_Type)((C_Fun)retval.Obj).Do.M_Class().Obj).F_Friends.IndexOf(((C_Type)saved_curr_class.Obj).F_Names.get_str( 0)) < 0)
			{
			s = AL4_system.Localize_str[147 + C_Type.First_localize_item_C_Type] + " " + ((C_Fun)retval.Obj).Do.M_Whole_name() + AL4_system.Localize_str[148 + C_Type.First_localize_item_C_Type];
			s = s + " " + ((C_Type)((C_Fun)retval.Obj).Do.M_Class().Obj).Do.M_Whole_name() + ") " + AL4_system.Localize_str[149 + C_Type.First_localize_item_C_Type];
			s = s + ", current " + "class is " + ((C_Type)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj).Do.M_Whole_name();
			((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(s);
			}
		// Each import that supplies a match is recorded once in F_Used_imports_.
		if (((C_Type)THIS.hard_link.Obj).F_Used_imports_.IndexOf(Imp) < 0)
			{
			((C_Type)THIS.hard_link.Obj.write).F_Used_imports_.Add(Imp);
			}
		return retval;
		}
	}
	}
	// The last fallback is a case-insensitive search of this type's tests, done only for
	// lowered-name searches inside a test function.
	if ((X_Flags & 
			4) != 0 || !((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test)
	{
	return retval;
	}
 		for (param = 0, Item = ((C_Type)THIS.hard_link.Obj).F_Test.Count; param < Item; param++)
		{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
	{
	AL4_object.Object_assign_hard(ref result_ch, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj((int)(param  )).Obj);
	for (cur_pos = 0, Last_name = ((C_Fun)result_ch.Obj).F_Names.Count - 
			1; cur_pos <= Last_name; cur_pos++)
			{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
		{
		if (C_String_functions.M_Lower(((C_Fun)result_ch.Obj).F_Names.get_str( (int)(cur_pos)  )).Equals(C_String_functions.M_Lower(X_N)))
			{
			AL4_object.Object_assign_hard(ref retval, result_ch.Obj);
			return retval;
			}
		}
		}
	}
	}
	return retval;
}
catch(System.OutOfMemoryException ex)
{
AL4.AL4_system.Any_exception(ex);
// The exception is reported, then rethrown while an outer counted call is active; the outermost
// call returns the NoneObj method instead. The counter still includes this call here, because
// finally runs afterwards.
if (AL4_system.Recursion_counter > 1)
throw; else return C_Fun.NoneObj_C_Fun.hard_link;
}
catch(AL4.TooDeepRecursionException ex)
{
AL4.AL4_system.Any_exception(ex);
if (AL4_system.Recursion_counter > 1)
throw; else return C_Fun.NoneObj_C_Fun.hard_link;
}
finally
{
  // Balances the increment made before try and releases the hard links held by the locals.
  AL4_system.Recursion_counter--;
  saved_curr_class.Ref_dec_hard();
  result_meth.Ref_dec_hard();
  result_ch.Ref_dec_hard();
  Imp.Ref_dec_hard();
 } 
}

/// <summary>
/// Finds a method named X_N that has modifier 3 and whose first parameter's type is the very object
/// X_Param_1. It searches this type's unsorted F_Method list, then the base, then the imports.
/// Whenever X_Allow_import is false, a method also needs modifier 11 to qualify.
/// </summary>
public virtual Ref_obj M_do_search_fun_by_param(string X_N, Ref_obj X_Param_1, bool X_Allow_import)
{
if ((AL4_system.Recursion_counter > AL4_system.Max_recursion_deep))
	{
	throw new TooDeepRecursionException();
	}
Ref_obj retval = C_Fun.NoneObj_C_Fun.hard_link;

AL4_system.Recursion_counter++;
Ref_obj saved_curr_class = C_Type.NoneObj_C_Type.hard_link;
Ref_obj result_meth = C_Fun.NoneObj_C_Fun.hard_link;
long i = 0;
long j = 0;
Ref_obj Imp = C_Type.NoneObj_C_Type.hard_link;
string s = "";

try
  {
AL4_object.Object_assign_hard(ref saved_curr_class, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
 		for (i = 0, j = ((C_Type)THIS.hard_link.Obj).F_Method.Count; i < j; i++)
		{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
	{
	AL4_object.Object_assign_hard(ref result_meth, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj((int)(i  )).Obj);
	// The parameter type is compared by object identity, not by compatibility.
	if (((C_Fun)result_meth.Obj).F_Modifiers.get_bool(3) && ((C_Var)((C_Fun)result_meth.Obj).F_Param.get_obj( (int)(0)  ).Obj).F_Type_.Obj == X_Param_1.Obj)
		{
		if (X_Allow_import || ((C_Fun)result_meth.Obj).F_Modifiers.get_bool(11))
			{
			for (long name_idx = 0, name_last = ((C_Fun)result_meth.Obj).F_Names.Count - 
				 1; name_idx <= name_last; name_idx++ )
				{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
				{
				if (((C_Fun)result_meth.Obj).F_Names.get_str( (int)(name_idx)  ).Equals(X_N))
					{
					AL4_object.Object_assign_hard(ref retval, result_meth.Obj);
					return retval;
					}
				}
     				}
			}
		}
	}
	}
	if (!AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_))
	{
	// Base and imported types are searched with X_Allow_import false, so they yield only
	// modifier-11 methods and never follow their own imports.
	AL4_object.Object_assign_hard(ref retval, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_do_search_fun_by_param(X_N,X_Param_1, false).Obj);
	retval.Ref_dec_hard();
	if (!AL4_system.Is_none(retval))
		{
		return retval;
		}
	}
	if (!X_Allow_import)
	{
	return retval;
	}
 		// Imports, then test imports, are searched as in M_do_search_fun, with the same visibility
 		// report and import recording.
 		for (i = 0, j = ((C_Type)THIS.hard_link.Obj).F_Import_.Count + ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count - 
 			1; i <= j; i++)
		{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
	{
	if (i < ((C_Type)THIS.hard_link.Obj).F_Import_.Count)
		{
		AL4_object.Object_assign_hard(ref Imp, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj((int)(i  )).Obj);
		}
	else
		{
		if (!((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test)
			{
			break;
			}
		AL4_object.Object_assign_hard(ref Imp, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj((int)(i - ((C_Type)THIS.hard_link.Obj).F_Import_.Count)).Obj);
		}
	AL4_object.Object_assign_hard(ref retval, ((C_Type)Imp.Obj).Do.M_do_search_fun_by_param(X_N,X_Param_1, false).Obj);
	retval.Ref_dec_hard();
	if (!AL4_system.Is_none(retval))
		{
		if (!((C_Fun)retval.Obj).Do.M_Is_public() && ((C_Fun)retval.Obj).Do.M_Class().Obj != saved_curr_class.Obj && ((C_Type)((C_Fun)retval.Obj).Do.M_Class().Obj).F_Friends.IndexOf(((C_Type)saved_curr_class.Obj).F_Names.get_str( 0)) < 0)
			{
			s = AL4_system.Localize_str[150 + C_Type.First_localize_item_C_Type] + " " + ((C_Fun)retval.Obj).Do.M_Whole_name() + AL4_system.Localize_str[151 + C_Type.First_localize_item_C_Type];
			s = s + " " + ((C_Type)((C_Fun)retval.Obj).Do.M_Class().Obj).Do.M_Whole_name() + ") " + AL4_system.Localize_str[152 + C_Type.First_localize_item_C_Type];
			s = s + ", current " + "class is " + ((C_Type)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj).Do.M_Whole_name();
			((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(s);
			}
		if (((C_Type)THIS.hard_link.Obj).F_Used_imports_.IndexOf(Imp) < 0)
			{
			((C_Type)THIS.hard_link.Obj.write).F_Used_imports_.Add(Imp);
			}
		return retval;
		}
	}
	}
	return retval;
}
catch(System.OutOfMemoryException ex)
{
AL4.AL4_system.Any_exception(ex);
if (AL4_system.Recursion_counter > 1)
throw; else return C_Fun.NoneObj_C_Fun.hard_link;
}
catch(AL4.TooDeepRecursionException ex)
{
AL4.AL4_system.Any_exception(ex);
if (AL4_system.Recursion_counter > 1)
throw; else return C_Fun.NoneObj_C_Fun.hard_link;
}
finally
{
  AL4_system.Recursion_counter--;
  saved_curr_class.Ref_dec_hard();
  result_meth.Ref_dec_hard();
  Imp.Ref_dec_hard();
 } 
}

/// <summary>
/// Returns the first entry of F_Test that lists X_N among its names, compared exactly, or the
/// NoneObj method. It does not raise the recursion counter and does not look at base or imported
/// types.
/// </summary>
public virtual Ref_obj M_Search_test(string X_N)
{
Ref_obj retval = C_Fun.NoneObj_C_Fun.hard_link;

Ref_obj result_ch = C_Fun.NoneObj_C_Fun.hard_link;

try
  {
 		for (long idx = 0, last = ((C_Type)THIS.hard_link.Obj).F_Test.Count - 
 			1; idx <= last; idx++ )
		{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
	{
	AL4_object.Object_assign_hard(ref result_ch, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj((int)(idx  )).Obj);
	if (((C_Fun)result_ch.Obj).F_Names.IndexOf(X_N) >= 0)
		{
		AL4_object.Object_assign_hard(ref retval, result_ch.Obj);
		return retval;
		}
	}
	}
	return retval;
}
finally
{
  result_ch.Ref_dec_hard();
 } 
}

/// <summary>
/// Finds an operator method of this type for operation code X_Op with operand X_A and, for binary
/// use, X_B. A NoneObj X_B selects one-parameter methods, and a given X_B selects two-parameter
/// ones. Returns the first fitting method in F_Method order, or the NoneObj method.
/// </summary>
public virtual Ref_obj M_Search_operator(byte X_Op, Ref_obj X_A, Ref_obj X_B)
{
Ref_obj retval = C_Fun.NoneObj_C_Fun.hard_link;

Ref_obj result_meth = C_Fun.NoneObj_C_Fun.hard_link;
string Name_operator = "";
Ref_obj Expr_A = C_Expr.NoneObj_C_Expr.hard_link;
bool cr_a = false;
Ref_obj Type_a = C_Type.NoneObj_C_Type.hard_link;
bool AA = false;
Ref_obj Expr_B = C_Expr.NoneObj_C_Expr.hard_link;
bool cr_b = false;
Ref_obj Type_b = C_Type.NoneObj_C_Type.hard_link;
bool BB = false;

try
  {
 		for (long idx = 0, last = ((C_Type)THIS.hard_link.Obj).F_Method.Count - 
 			1; idx <= last; idx++ )
		{if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
	{
	AL4_object.Object_assign_hard(ref result_meth, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj((int)(idx  )).Obj);
	if (((C_Fun)result_meth.Obj).F_Is_operator)
		{
		// Codes 1 to 4 map to the operator method names; any other code leaves Name_operator as it
		// was.
		switch (X_Op)
		{
		case 
				1: 
			Name_operator = "_Plus";
			break;
		case 
				2: 
			Name_operator = "_Minus";
			break;
		case 
				3: 
			Name_operator = "_Multiply";
			break;
		case 
				4: 
			Name_operator = "_Divide";
			break;
		}
		if (Name_operator.Equals(((C_Fun)result_meth.Obj).F_Names.get_str( 0)))
			{
			// A fresh expression with operation 5 that refers to the first parameter lets the
			// current function's M_Check_compat compare X_A with that parameter.
			AL4_object.Object_assign_hard(ref Expr_A, C_Expr.New().Obj);
			((C_Expr)Expr_A.Obj.write).F_Operation = 5;
			AL4_object.Object_assign_hard(ref ((C_Expr)Expr_A.Obj.write).F_Var_arg, ((C_Fun)result_meth.Obj).F_Param.get_obj( (int)(0)  ).Obj);
			cr_a = ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_compat(Expr_A,X_A);
			AL4_object.Object_assign_hard(ref Type_a, ((C_Expr)X_A.Obj).Do.M_Type_expr().Obj);
			Type_a.Ref_dec_hard();
			AA = ((C_Expr)X_A.Obj).Do.M_Is_array();
			// If the direct check fails and neither side is an array, a check through F_TYPE_REAL
			// follows. When X_A's type has kind 1, the parameter type is checked against
			// F_TYPE_REAL; otherwise, when the parameter type has kind 1, F_TYPE_REAL is checked
			// against X_A's type.
			if (!cr_a && ((C_Type)Type_a.Obj).F_Kind == 1 && !((C_Expr)Expr_A.Obj).Do.M_Is_array() && !AA)
				{
				cr_a = ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_types_compat( ((C_Var)((C_Expr)Expr_A.Obj).F_Var_arg.Obj).F_Type_,((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_REAL);
				}
			else if (!cr_a && ((C_Type)((C_Var)((C_Expr)Expr_A.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 1)
				{
				cr_a = !((C_Expr)Expr_A.Obj).Do.M_Is_array() && !AA;
				cr_a = cr_a && ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_types_compat(((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_REAL,((C_Expr)X_A.Obj).Do.M_Type_expr());
				}
			if (cr_a)
				{
				// The parameter count decides the arity: one parameter when there is no X_B, two
				// when there is.
				if (AL4_system.Is_none(X_B) && ((C_Fun)result_meth.Obj).F_Param.Count ==  1)
					{
					AL4_object.Object_assign_hard(ref retval, result_meth.Obj);
					return retval;
					}
				if (!AL4_system.Is_none(X_B) && ((C_Fun)result_meth.Obj).F_Param.Count ==  2)
					{
					AL4_object.Object_assign_hard(ref Expr_B, C_Expr.New().Obj);
					((C_Expr)Expr_B.Obj.write).F_Operation = 5;
					AL4_object.Object_assign_hard(ref ((C_Expr)Expr_B.Obj.write).F_Var_arg, ((C_Fun)result_meth.Obj).F_Param.get_obj( (int)(1)  ).Obj);
					cr_b = ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_compat(Expr_B,X_B);
					AL4_object.Object_assign_hard(ref Type_b, ((C_Expr)X_B.Obj).Do.M_Type_expr().Obj);
					Type_b.Ref_dec_hard();
					BB = ((C_Expr)X_B.Obj).Do.M_Is_array();
					// The second operand takes the same fallback, but its first branch uses the
					// type of Expr_B itself rather than the parameter's declared type.
					if (!cr_b && ((C_Type)Type_b.Obj).F_Kind == 1 && !((C_Expr)Expr_B.Obj).Do.M_Is_array() && !BB)
						{
						cr_b = ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_types_compat( ((C_Expr)Expr_B.Obj).Do.M_Type_expr(),((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_REAL);
						}
					else if (!cr_b && ((C_Type)((C_Expr)Expr_B.Obj).Do.M_Type_expr().Obj).F_Kind == 1)
						{
						cr_b = !((C_Expr)Expr_B.Obj).Do.M_Is_array() && !BB;
						cr_b = cr_b && ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_types_compat(((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_REAL,((C_Expr)X_B.Obj).Do.M_Type_expr());
						}
					if (cr_b)
						{
						AL4_object.Object_assign_hard(ref retval, result_meth.Obj);
						return retval;
						}
					}
				}
			}
		}
	}
	}
	return retval;
}
finally
{
  result_meth.Ref_dec_hard();
  Expr_A.Ref_dec_hard();
  Type_a.Ref_dec_hard();
  Expr_B.Ref_dec_hard();
  Type_b.Ref_dec_hard();
 } 
}

}

}
