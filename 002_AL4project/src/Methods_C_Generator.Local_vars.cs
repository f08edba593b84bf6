/*
 * Writes Pascal-syntax statements into the generator's F_im line list that set up and tear down a
 * function's local variables belonging to one local scope. Both methods walk the function's
 * F_Local_var list and act only on variables whose F_In_local_ is X_Loc and which are not
 * F_Replaced. M_init_local_vars picks an initialiser from the variable's type kind and its
 * array/fixed flags. It also raises generator flags (F_object_var, F_dynamic_arr, F_release_str)
 * that record what the emitted code relies on. M_free_local_vars emits direct releases for some
 * variables and passes the rest to M_gen_dispose_var in reverse list order. It also adds to the
 * caller-owned X_kinds and X_remove_v collections.
 */
namespace AL4_project
{
using System;
using AL4;
public partial class Methods_C_Generator : Methods_AL4_object
{

/// <summary>
/// Appends initialisation lines for the locals of X_F that live in scope X_Loc. Parameters only get
/// a line when they are non-array strings under F_FPC. Many emitted lines are built in steps: a
/// line is added, then the last entry of F_im is rewritten with extra text. Those steps must stay
/// adjacent.
/// </summary>
public virtual void M_init_local_vars(Ref_obj X_F, Ref_obj X_Loc)
{
// V_l and the two option records hold references that the finally block releases, on both normal
// exit and exceptions.
Ref_obj V_l = C_Var.NoneObj_C_Var.hard_link;
Ref_obj V_type_opt = C_Generator.St_type_options.New();
Ref_obj V_type_opt2 = C_Generator.St_type_options.New();
try{
try{
int i, j;
// i caches the list count once, before the loop starts.
for(i = ((C_Fun) X_F.Obj).F_Local_var.Count, j = 0; j < i; j++)
{
AL4_object.Object_assign_hard(ref V_l, ((C_Fun) X_F.Obj).F_Local_var.get_obj(j).Obj);
// Each iteration decrements a shared counter, and check_long_operation runs once the counter drops
// below zero.
if(--AL4_system.global_activity_counter < 0)
{
AL4_system.check_long_operation();
}
if(((C_Var) V_l.Obj).F_In_local_.Obj == X_Loc.Obj && !((C_Var) V_l.Obj).F_Replaced)
{
// Debug-only variables are skipped only when the compiler's F_Final is set.
if(!((C_Var) V_l.Obj).F_Declared_in_debug || !((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Final)
{
// The function's result variable is excluded from the parameter branch and falls through to normal
// initialisation.
if(((C_Var) V_l.Obj).F_Is_param && V_l.Obj != ((C_Fun) X_F.Obj).F_Result.Obj)
{
if(((C_Generator) THIS.hard_link.Obj).F_FPC && !((C_Var) V_l.Obj).F_Is_array && ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Kind == 3)
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add("" + ((C_Generator) THIS.hard_link.Obj).F_spaces + "New_str(" + ((C_Var) V_l.Obj).F_Final_name + ", Str_" + ((C_Var) V_l.Obj).F_Final_name);
((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1), ((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1)) + ");");
((C_Generator) THIS.hard_link.Obj.write).F_object_var = true;
}
}
else
{
// Variables whose last name is THIS are never initialised here, and neither are stored parameters.
if(!("THIS".Equals(((C_Var) V_l.Obj).F_Names.get_str(((C_Var) V_l.Obj).F_Names.Count - (1)))) && !((C_Var) V_l.Obj).F_Is_stored_param)
{
// Because F_Is_array is false here, the last group just means "not an F_FPC string". A really-temp
// integer is skipped, while a really-temp kind 5 or 6 variable, or an F_FPC string, is still
// initialised.
if(((C_Var) V_l.Obj).F_Really_temp && !((C_Var) V_l.Obj).F_Is_array && (!AL4_system.ArrayContains(new byte[] {5,6}, ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Kind) && (!((C_Generator) THIS.hard_link.Obj).F_FPC || ((C_Var) V_l.Obj).F_Is_array || ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Kind != 3)))
{
continue;
}
// Inline temp arrays are only set to nil and get no marker comment.
if(C_String_functions.M_Starting(((C_Var) V_l.Obj).F_Names.get_str(0),"temp_inline") && ((C_Var) V_l.Obj).F_Is_array)
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_Var) V_l.Obj).F_Final_name + " := nil;");
}
else
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "// init var: " + ((C_Var) V_l.Obj).F_Names.get_str(0));
// Kind 6 arrays are chosen by the first character of the type's final name: 's' gives
// New_DynARecord here and 'S' gives New_DynAStruct next.
if(((C_Var) V_l.Obj).F_Is_array && ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Kind == 6 && "s".Equals(AL4_system.Single_symbol(((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Final_name,0)))
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add("" + ((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_Var) V_l.Obj).F_Final_name + " := New_DynARecord(@NoneObj_" + ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Final_name + ", Sizeof(" + ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Final_name + "));");
}
else
{
if(((C_Var) V_l.Obj).F_Is_array && ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Kind == 6 && "S".Equals(AL4_system.Single_symbol(((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Final_name,0)))
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add("" + ((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_Var) V_l.Obj).F_Final_name + " := New_DynAStruct(NoneObj_" + ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Final_name + ".hard_link);");
}
else
{
// Any other array gets a constructor call built from M_type_gen with array, non-fixed, non-weak
// options.
if(((C_Var) V_l.Obj).F_Is_array)
{
((C_Generator) THIS.hard_link.Obj.write).F_dynamic_arr = true;
// A fresh options record is assigned on every use, so no flag set for an earlier variable carries
// over.
AL4_object.Object_assign_hard(ref V_type_opt, C_Generator.St_type_options.New().Obj);
((C_Generator.St_type_options) V_type_opt.Obj.write).f_Array = true;
((C_Generator.St_type_options) V_type_opt.Obj.write).f_Fixed = false;
((C_Generator.St_type_options) V_type_opt.Obj.write).f_Weak = false;
((C_Generator) THIS.hard_link.Obj.write).F_im.Add("" + ((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_Var) V_l.Obj).F_Final_name + " := New_" + THIS.Do.M_type_gen(((C_Var) V_l.Obj).F_Type_,V_type_opt));
// Fixed arrays whose size type has kind 4 have the whole line replaced with the fixed-option
// constructor. A size type with 3 items gives "x := New_<gen>_N(nil, 3)", and ";" is appended
// below.
if(((C_Var) V_l.Obj).F_Is_fixed && ((C_Type) ((C_Var) V_l.Obj).F_Size_type_.Obj).F_Kind == 4)
{
AL4_object.Object_assign_hard(ref V_type_opt2, C_Generator.St_type_options.New().Obj);
((C_Generator.St_type_options) V_type_opt2.Obj.write).f_Array = true;
((C_Generator.St_type_options) V_type_opt2.Obj.write).f_Fixed = true;
((C_Generator.St_type_options) V_type_opt2.Obj.write).f_Weak = false;
((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1), "" + ((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_Var) V_l.Obj).F_Final_name + " := New_" + THIS.Do.M_type_gen(((C_Var) V_l.Obj).F_Type_,V_type_opt2) + "_N(nil, " + AL4_system.Str(((C_Type) ((C_Var) V_l.Obj).F_Size_type_.Obj).F_Items.Count) + ")");
}
else
{
// Otherwise an initialiser argument is appended. Kind 6 uses NoneObjInit_T, kind 5 uses
// unitT.NoneObjInit_T, and other kinds get no argument.
if(AL4_system.ArrayContains(new byte[] {6}, ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Kind))
{
((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1), ((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1)) + "(NoneObjInit_" + ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Final_name + ".hard_link)");
}
else if(((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Kind == 5 && ! "AL4_object".Equals(((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Final_name))
{
((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1), ((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1)) + "(unit" + ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Final_name + ".NoneObjInit_" + ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Final_name + ".hard_link)");
}
else
{
// Kind 6 was handled above, so this branch is reached only by kind 5 arrays whose type is
// AL4_object.
if(AL4_system.ArrayContains(new byte[] {5,6}, ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Kind))
{
((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1), ((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1)) + "(NoneObj_AL4_object.hard_link)");
}
}
}
((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1), ((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1)) + ";");
}
else
{
// Scalars are assigned a zero value for their kind. Unless F_SMALLER_CODE is set, an empty if
// statement that reads the variable is appended to the same line.
switch(((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Kind)
{
case 1:
case 2:
case 4:
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_Var) V_l.Obj).F_Final_name + " := 0;");
// With F_SMALLER_CODE, continue moves to the next variable, leaving the plain assignment.
if(((C_Generator) THIS.hard_link.Obj).F_SMALLER_CODE)
{
continue;
}
((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1), ((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1)) + " if " + ((C_Var) V_l.Obj).F_Final_name + " = 0 then;");
break;
}
// Strings use New_str under F_FPC, except for the result variable, which is assigned ''.
case 3:
{
if(((C_Generator) THIS.hard_link.Obj).F_FPC && V_l.Obj != ((C_Fun) X_F.Obj).F_Result.Obj)
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add("" + ((C_Generator) THIS.hard_link.Obj).F_spaces + "New_str(" + ((C_Var) V_l.Obj).F_Final_name + ", '');");
}
else
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_Var) V_l.Obj).F_Final_name + " := '';");
}
// The empty-if suffix is never added under F_FPC.
if(! ((C_Generator) THIS.hard_link.Obj).F_SMALLER_CODE && ! ((C_Generator) THIS.hard_link.Obj).F_FPC)
{
((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1), ((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1)) + " if " + ((C_Var) V_l.Obj).F_Final_name + " = '' then;");
}
// F_release_str records that an F_FPC string was initialised, whichever form was emitted.
if(((C_Generator) THIS.hard_link.Obj).F_FPC)
{
((C_Generator) THIS.hard_link.Obj.write).F_release_str = true;
}
break;
}
case 0:
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_Var) V_l.Obj).F_Final_name + " := FALSE;");
if(((C_Generator) THIS.hard_link.Obj).F_SMALLER_CODE)
{
continue;
}
((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1), ((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - (1)) + " if " + ((C_Var) V_l.Obj).F_Final_name + " then;");
break;
}
// Object-kind variables go through AL4.Init_var_obj with the type's NoneObjInit instance.
case 5:
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add("" + ((C_Generator) THIS.hard_link.Obj).F_spaces + "AL4.Init_var_obj(" + ((C_Var) V_l.Obj).F_Final_name + ", NoneObjInit_" + ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Final_name + ");");
((C_Generator) THIS.hard_link.Obj.write).F_object_var = true;
break;
}
case 6:
{
string V_name = ((C_Type) ((C_Var) V_l.Obj).F_Type_.Obj).F_Final_name;
// A type name starting with 's' is zeroed in place. Other kind 6 types are constructed, in a form
// chosen by the sign of F_kol.
if("s".Equals(AL4_system.Single_symbol(V_name,0))) 
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add("" + ((C_Generator) THIS.hard_link.Obj).F_spaces + "Zero_structure(" + ((C_Var) V_l.Obj).F_Final_name + ", Sizeof(" + V_name + "));");
}
else
{
if(((C_Generator) THIS.hard_link.Obj).F_kol >= 0)
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add("" + ((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_Var) V_l.Obj).F_Final_name + " := New_" + V_name + ".hard_link;");
}
else
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add("" + ((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_Var) V_l.Obj).F_Final_name + " := " + V_name + ".New_instance();");
}
}
((C_Generator) THIS.hard_link.Obj.write).F_object_var = true;
break;
}
}
}
}
}
}
}
}
}
}
}
}
catch(OutOfMemoryException V_ex)
{
// Only OutOfMemoryException is caught. It is reported, rethrown when Recursion_counter exceeds 1,
// and otherwise ends the method with the output possibly half written.
AL4_system.Any_exception(V_ex);
if(AL4_system.Recursion_counter > 1)
{
throw;
}
return;
}
}
finally{
V_l.Ref_dec_hard();
V_type_opt.Discard_struct();
V_type_opt2.Discard_struct();
}
}

/// <summary>
/// Emits release code for the locals of X_F in scope X_Loc. X_kinds collects each distinct element
/// kind of non-fixed arrays, and X_remove_v collects variables with negative F_Total_i; both lists
/// belong to the caller.
/// </summary>
public virtual void M_free_local_vars(Ref_obj X_F, Ref_obj X_Loc, ArrayObjHard X_remove_v, ArrayByte X_kinds)
{
// V_l gathers the variables to dispose; it is cleared in finally.
DynAObjHard V_l = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
Ref_obj V_ll = C_Var.NoneObj_C_Var.hard_link;
try{
try{
// Deleting up to int.MaxValue items empties the list before use.
V_l.Delete_range(0, 2147483647);
int i, j, k, m;
for(i = ((C_Fun) X_F.Obj).F_Local_var.Count, j = 0; j < i; j++)
{
AL4_object.Object_assign_hard(ref V_ll, ((C_Fun) X_F.Obj).F_Local_var.get_obj(j).Obj);
if(--AL4_system.global_activity_counter < 0)
{
AL4_system.check_long_operation();
}
if(((C_Var) V_ll.Obj).F_In_local_.Obj == X_Loc.Obj && !((C_Var) V_ll.Obj).F_Replaced)
{
// THIS and RESULT, checked by first name, and temp_obj_param variables are never released here.
if(! AL4_system.ArrayContains(new string[] {"THIS","RESULT"}, ((C_Var) V_ll.Obj).F_Names.get_str(0)) && ! C_String_functions.M_Starting(((C_Var) V_ll.Obj).F_Final_name,"temp_obj_param"))
{
// Parameters get a Free call only when they are non-array strings under F_FPC; other parameters
// are left untouched.
if(((C_Fun) X_F.Obj).F_Param.IndexOf(V_ll) >= 0)
{
if(((C_Generator) THIS.hard_link.Obj).F_FPC && !((C_Var) V_ll.Obj).F_Is_array && ((C_Type) ((C_Var) V_ll.Obj).F_Type_.Obj).F_Kind == 3)
{
((C_Generator) THIS.hard_link.Obj.write).F_im.Add("" + ((C_Generator) THIS.hard_link.Obj).F_spaces + ((C_Var) V_ll.Obj).F_Final_name + ".Free;");
}
}
else if("List_temps".Equals(((C_Var) V_ll.Obj).F_Final_name))
{
((C_Generator) THIS.hard_link.Obj.write).F_list_temps_released = true;
((C_Generator) THIS.hard_link.Obj.write).F_im.Add("" + ((C_Generator) THIS.hard_link.Obj).F_spaces + "release_temp_lists(List_temps);");
}
else if(!((C_Var) V_ll.Obj).F_Declared_in_debug || ((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Debugging)
{
// Variables listed in F_do_not_release and inline temps are neither collected nor disposed.
if(((C_Generator) THIS.hard_link.Obj).F_do_not_release.IndexOf(V_ll) < 0 && ! C_String_functions.M_Starting(((C_Var) V_ll.Obj).F_Names.get_str(0),"temp_inline"))
{
// IndexOf keeps X_kinds free of duplicate kinds.
if(((C_Var) V_ll.Obj).F_Is_array && ! ((C_Var) V_ll.Obj).F_Is_fixed && X_kinds.IndexOf(((C_Type) ((C_Var) V_ll.Obj).F_Type_.Obj).F_Kind) < 0)
{
X_kinds.Add(((C_Type) ((C_Var) V_ll.Obj).F_Type_.Obj).F_Kind);
}
if(((C_Var) V_ll.Obj).F_Total_i < 0)
{
X_remove_v.Add(V_ll);
}
// Inserting at index 0 reverses the order, so locals a, b, c are disposed as c, b, a.
V_l.Insert(0, V_ll);
}
}
}
}
}
for(k = V_l.Count, m = 0; m < k; m++)
{
AL4_object.Object_assign_hard(ref V_ll, V_l.get_obj(m).Obj);
if(--AL4_system.global_activity_counter < 0)
{
AL4_system.check_long_operation();
}
// M_gen_dispose_var emits the actual release code for each collected variable.
THIS.Do.M_gen_dispose_var(V_ll);
}
}
catch(OutOfMemoryException V_ex)
{
AL4_system.Any_exception(V_ex);
if(AL4_system.Recursion_counter > 1)
{
throw;
}
return;
}
}
finally{
V_l.Clear();
V_ll.Ref_dec_hard();
}
}

}

}
