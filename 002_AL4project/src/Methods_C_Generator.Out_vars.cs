/*
 * Writes Pascal source lines into the generator's F_im string list: statements that release a
 * variable, statements that clear global dummy arrays, and a per-function _vars_ function that
 * builds a text dump of local variables and class fields. M_function_out_vars writes the _vars_
 * header and frame, then calls M_out_var once per local variable and once per class field,
 * counting the lines emitted so that the first one starts with RESULT := and later ones with
 * RESULT := RESULT +. The methods usually Add a line and then grow it through set_str on Count-1,
 * so the pieces of one statement must be written in order. Each method passes OutOfMemoryException
 * to Any_exception and rethrows only when Recursion_counter exceeds 1; otherwise the exception is
 * swallowed.
 */
using AL4;
using System;
namespace AL4_project
{
public partial class Methods_C_Generator : AL4.Methods_AL4_object
{
/// <summary>
/// Appends one release statement for variable X_V, indented by F_spaces. The fixed flag is tested
/// before the array flag, so a fixed array gets Free rather than Dispose.
/// </summary>
public virtual void M_gen_dispose_var(AL4.Ref_obj X_V)//Generate_Dispose(X_type: AL4.Ref_obj)
{
try
{
if (((C_Var)X_V.Obj).F_Is_fixed)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)X_V.Obj).F_Final_name);
// F_kol >= 0 selects the form without parentheses. For a variable with final name buf, this gives
// buf.Free; and otherwise buf.Free();.
if (((C_Generator)THIS.hard_link.Obj).F_kol>= 0)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+".Free;");//FPC
}
else
{
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+".Free();");//ObjPas
} // if ((definedC_Generators.Exists('FPC'))) then
} // if ((writeC_Main.Var.fCis_fixed)) then
else if (((C_Var)X_V.Obj).F_Is_array)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)X_V.Obj).F_Final_name + ".Dispose();");
}
else
{
// A kind 6 type whose final name has lowercase s as its symbol at index 0 gets no statement at
// all, and no marker comment either.
if (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind == 6 && (Boolean)("s").Equals(AL4_system.Single_symbol(((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Final_name, 0))) return;
// Kind 6 gets Discard_struct and kind 5 gets Ref_dec_hard. Kind 3 gets Dispose_str(name) only when
// F_FPC is set; the array test there repeats the branch condition already known to be false.
if (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind == 6)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)X_V.Obj).F_Final_name + ".Discard_struct();");
} // if ((C_Main.vVType.Kind=AL4_Ref_sRecord))
else if (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind == 5)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Var)X_V.Obj).F_Final_name + ".Ref_dec_hard();");
} // if ((C_Main.vVType.Kind=AL4_Ref_sRef_std))
else if (((C_Generator)THIS.hard_link.Obj).F_FPC && ((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind == 3 && ((C_Var)X_V.Obj).F_Is_array == false)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "Dispose_str(" + ((C_Var)X_V.Obj).F_Final_name + ");");
}
else
{
// Any other kind, such as 0, 1, 2 or 4, or kind 3 without F_FPC, returns before the trailing " //
// dispose var: " marker is appended. Only the three statements above carry that marker with
// F_Total_i.
return;
}
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+" // dispose var: "+AL4_system.Str(((C_Var)X_V.Obj).F_Total_i));
} // if ((write.vVar.flCfixed)) then
}
catch (System.OutOfMemoryException X_E)
{
// The exception is swallowed at the outer level; a nested call (Recursion_counter > 1) rethrows it
// to the caller.
AL4.AL4_system.Any_exception(X_E);
if (AL4.AL4_system.Recursion_counter > 1)
throw;
} // try
} // procedure Generate_Dispose(... X_type:AL4_Ref);
/// <summary>
/// For each kind byte in X_Kinds, emits guarded Clear calls on the matching GlobalDummyArray
/// variable, in the order the kinds appear.
/// </summary>
public virtual void M_gen_clean_global_dummy_arrays(AL4.ArrayByte X_Kinds)//Clean_global_dummy_array (X_Kinds : AL4.ArrayByte)
{
// Both locals keep their values across loop iterations. A kind outside 0..6 matches no case and
// reuses the previous suffix, or the empty suffix on the first pass.
byte gvKind = 0;
 string gvS_kind = "";
try
{
// The count is read once, before the loop.
int gv_3t=X_Kinds.Count;int gv_3i;
for (gv_3i=0 ; gv_3i<gv_3t ; gv_3i++) //for 7:
{
gvKind= X_Kinds.get_byte(gv_3i);
// Each iteration consumes one unit of the shared activity budget; check_long_operation runs once
// the counter drops below zero.
if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
switch (gvKind)
{
// Suffix mapping: 5 and 6 give ObjHard, 0 and 4 give Byte, 1 gives Int, 2 gives Real, 3 gives Str.
case 5: 
case 6: 
gvS_kind= "ObjHard"; //Global_Dummy_Array.N_ObjHard.
break;
case 0: 
gvS_kind= "Byte";
break;
case 4: 
gvS_kind= "Byte"; //Global_Dummy_Array.N_Byte.
break;
case 1: 
gvS_kind= "Int"; //Global_Dummy_Array.N_Int.
break;
case 2: 
gvS_kind= "Real"; //Global_Dummy_Array.N_Real.
break;
case 3: 
gvS_kind= "Str"; //Global_Dummy_Array.N_Str.
break;
}
// Object kinds clear both the hard and the weak object arrays, and these two lines skip the
// duplicate check below. Kinds 5 followed by 6 therefore produce four lines.
if (AL4_system.ArrayContains(new byte[] {5,6},gvKind))
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"if Assigned(GlobalDummyArrayObjHard) then GlobalDummyArrayObjHard.Clear();");
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"if Assigned(GlobalDummyArrayObjWeak) then GlobalDummyArrayObjWeak.Clear();");
}
else
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"if Assigned(GlobalDummyArray"+gvS_kind+") then GlobalDummyArray"+gvS_kind+".Clear();");
// Drops the new line when it equals the one before it. For kinds [0, 4, 1], the Byte line from 4
// repeats the one from 0 and is deleted, leaving one Byte line and one Int line. Only adjacent
// repeats are caught.
if (((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1-1).Equals(((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)))
((C_Generator)THIS.hard_link.Obj).F_im.Delete(((C_Generator)THIS.hard_link.Obj).F_im.Count-1);
}
} // for ((7))
}
catch (System.OutOfMemoryException X_E)
{
// Same swallow-or-rethrow rule as in the dispose generator.
AL4.AL4_system.Any_exception(X_E);
if (AL4.AL4_system.Recursion_counter > 1)
throw;
} // try
} // procedure Clean_global_dummy_array (Kinds : AL4_ArrayByte);
/// <summary>
/// Emits a Pascal function "_vars_: String" for function X_F. Its body concatenates a
/// line-break-prefixed entry for each printable local variable and, unless modifier 3 is set, each
/// field of the owning class.
/// </summary>
public virtual void M_function_out_vars(AL4.Ref_obj X_F)//function_out_vars(const F: AL4.Ref_a)
{
 long gv__ = 0;
 
 // gvt holds a counted hard reference, moved along by Object_assign_hard on each iteration and
 // released once in the finally block.
 AL4.Ref_obj gvt = C_Var.NoneObj_C_Var.hard_link;
try
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  function _vars_");
// A parameter named r is added only when X_F has a result whose type kind is not 5. M_out_var maps
// a variable named RESULT to this r.
if (!(AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result))&& ((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Kind!=5)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"(const r: ");
// Matches the quoted kind name from Names_E_kind_type. For example, an INT result gives "function
// _vars_(const r: Integer): String;". A name with no case here leaves an empty type after "const
// r: ".
switch (C_Type.Names_E_kind_type[((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Kind])
{
case "'BOOL'": 
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"Boolean");
break;
case "'INT'": 
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"Integer");
break;
case "'REAL'": 
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"Double");
break;
case "'STR'": 
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"String");
break;
case "'ENUM'": 
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"Byte");
break;
case "'STRUCTURE'": 
// For a structure result whose type final name starts with uppercase S, F_kol >= 0 adds a P before
// the type name. For example, SPoint becomes PSPoint.
if (((C_Generator)THIS.hard_link.Obj).F_kol >= 0 && (Boolean)"S".Equals(AL4_system.Single_symbol(((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name, 0)))
{
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"P");
} // if ((definedC_Generators.Exists('FPC') and C_Main.vVOut.ItypeFType.Name[1]='S'))
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name);
break;
} // switch ((C_Main.E_kind_type[C_Main.vVOut.ItypeFType.Kind]))
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+")");
} // if ((FtResult and C_Main.vVOut.Kind≠C_Main.E_AL4_Ref_sRef_std))
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+": String;");
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  begin");
// gv__ is the number of entries emitted so far. It starts at zero so the first emitted entry uses
// RESULT := rather than RESULT := RESULT +.
gv__=0;
int gv_4t=((C_Fun)X_F.Obj).F_Local_var.Count;int gv_4i;
for (gv_4i=0 ; gv_4i<gv_4t ; gv_4i++) //for 4:
{
 AL4.AL4_object.Object_assign_hard(ref gvt,((C_Fun)X_F.Obj).F_Local_var.get_obj(gv_4i).Obj);
if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
{ //with 
// Locals get no prefix, so their expressions use their bare final names.
gv__=(gv__ + THIS.Do.M_out_var(gvt,"",gv__==0));
} // with 
} // for ((4))
// When modifier 3 is set, class fields are left out and only locals are dumped.
if (!((C_Fun)X_F.Obj).F_Modifiers.get_bool(3))
{
// Fields are read from the class that M_Class() returns, and each is referenced through the THIS.
// prefix.
int gv_5t=((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Field.Count;int gv_5i;
for (gv_5i=0 ; gv_5i<gv_5t ; gv_5i++) //for 5:
{
 AL4.AL4_object.Object_assign_hard(ref gvt,((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Field.get_obj(gv_5i).Obj);
if ((--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
{ //with 
gv__=(gv__ + THIS.Do.M_out_var(gvt,"THIS.",gv__==0));
} // with 
} // for ((5))
} // if (not MODIF[11])
// If no variable produced an entry, the function still returns a defined empty string.
if (gv__==0)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    Result := '';");
}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  end;");
}
catch (System.OutOfMemoryException X_E)
{
AL4.AL4_system.Any_exception(X_E);
if (AL4.AL4_system.Recursion_counter > 1)
throw;
// Returns after a swallowed exception; the finally block still releases gvt.
return;
} // try
finally
{
// Balances the hard references taken by Object_assign_hard in the loops.
gvt.Ref_dec_hard();
} // finally
} // procedure function_out_vars(const F: AL4.Ref_a);
/// <summary>
/// Emits one RESULT assignment line for variable X_v and returns 1, or returns 0 when the variable
/// is skipped. X_prefix goes in front of both the printed label and the expression; X_f1st picks :=
/// or += style.
/// </summary>
public virtual long M_out_var(AL4.Ref_obj X_v, string X_prefix, bool X_f1st)//Out_var (const v2: AL4.Ref_a; const prefix2: String; const f1st2: Boolean): Int
{
 long gvResult = 0;
 string gvs = "";
 string gvs_vv = "";
try
{
// The function result is read through the r parameter of _vars_, not under its own name.
if ("RESULT".Equals(((C_Var)X_v.Obj).F_Final_name))
{
gvs= "r";
} // if ((copy(write.vVAR.Name,coord.i1,coord.i2-coord.i1+1)='RESULT'))
else
{
gvs=X_prefix + ((C_Var)X_v.Obj).F_Final_name;
} // if ((copy(write.vVAR.Name,coord.i1,coord.i2-coord.i1+1)='RESULT')) else
// Variables with no names, or whose final name contains a double underscore, are skipped and
// return 0.
if (((C_Var)X_v.Obj).F_Names.Count == 0 || ("__").Length > 0 && ((C_Var)X_v.Obj).F_Final_name.IndexOf("__") >= 0) return gvResult;
if (((C_Var)X_v.Obj).F_Is_array)
{
// Only non-fixed arrays print their element count; the label uses the source name and the
// expression uses the final name.
if (!((C_Var)X_v.Obj).F_Is_fixed)
{
if (X_f1st)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := ");
} // if ((f1st))
else
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := RESULT + ");
} // if ((f1st)) else
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"#13#10'");
// Kinds 0 to 3 print a fixed label. Kinds 4, 5 and 6 print the type's first name. For example, a
// local int array a gives RESULT := #13#10'INT a[].Count=' + i2s(a.Count());
switch (((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Kind)
{
case 0: 
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"BOOL");
break;
case 1: 
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"INT");
break;
case 2: 
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"REAL");
break;
case 3: 
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"STR");
break;
case 4: 
case 5: 
case 6: 
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Names.get_str(0));
break;
} // switch (C_Main.vVar.Ref_sType.Kind)
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+" "+X_prefix+((C_Var)X_v.Obj).F_Names.get_str(0)+"[].Count=' + i2s("+gvs+".Count());");
} // if ((not write.vVAR.flCfixed))
} // if ((write.vVAR.flCarrays))
else
if (((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Kind==1)
{
// For field n with prefix THIS. that is not first, this gives RESULT := RESULT + #13#10'INT
// THIS.n=' + i2s(THIS.n);
if (X_f1st)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := ");
} // if ((f1st))
else
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := RESULT + ");
} // if ((f1st)) else
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"#13#10'INT "+X_prefix+((C_Var)X_v.Obj).F_Names.get_str(0)+"=' + i2s("+gvs+");");
} // if ((write.vVar.Type.Kind=1))
else
if (((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Kind==2)
{
// Real, string and boolean values are formatted by the emitted helpers _r_, _s_ and _b_, each
// given the label and the value.
if (X_f1st)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := ");
} // if ((f1st))
else
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := RESULT + ");
} // if ((f1st)) else
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"_r_('"+X_prefix+((C_Var)X_v.Obj).F_Names.get_str(0)+"', "+gvs+");");
} // if ((write.vVar.Type.Kind=2))
else
if (((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Kind==3)
{
if (X_f1st)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := ");
} // if ((f1st))
else
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := RESULT + ");
} // if ((f1st)) else
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"_s_('"+X_prefix+((C_Var)X_v.Obj).F_Names.get_str(0)+"', "+gvs+");");
} // if ((write.vVar.Type.Kind=3))
else
if (((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Kind==0)
{
if (X_f1st)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := ");
} // if ((f1st))
else
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := RESULT + ");
} // if ((f1st)) else
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"_b_('"+X_prefix+((C_Var)X_v.Obj).F_Names.get_str(0)+"', "+gvs+");");
} // if ((write.vVar.Type.Kind=0))
else
if (((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Kind==4)
{
// Enums print their name by indexing an emitted Names_<type>__<base> table with the value. For
// example, type Color with base Byte gives Names_Color__Byte[c].
if (X_f1st)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := ");
} // if ((f1st))
else
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := RESULT + ");
} // if ((f1st)) else
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"#13#10 + '"+((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Names.get_str(0)+" "+X_prefix+((C_Var)X_v.Obj).F_Names.get_str(0)+"=' + Names_"+((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Final_name+"__"+((C_Type)((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Base_.Obj).F_Final_name+"["+gvs+"];");
} // if ((write.vVar.Type.Kind=4))
else
if (((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Kind==6)
{
// Structures print their label and then the field list that M_structure_fields builds from gvs_vv.
if (X_f1st)
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := ");
} // if ((f1st))
else
{
((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  RESULT := RESULT + ");
} // if ((f1st)) else
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"#13#10 + '"+((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Names.get_str(0)+" "+X_prefix+((C_Var)X_v.Obj).F_Names.get_str(0)+"='");
// gvs_vv is the expression that structure fields are read from. r is used as is. A type whose
// final name has lowercase s at index 0 is cast directly, as T(x). Otherwise the Obj of the
// reference is cast, to PT when F_kol >= 0 and to T otherwise.
if ("r".Equals(gvs))
{
gvs_vv= gvs;
} // if ((copy(cvp,write.vVar.p1,write.vVar.p2-write.vVar.p1+1)='R'))
else
if ((Boolean)"s".Equals(AL4_system.Single_symbol(((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Final_name, 0)))
{
gvs_vv= ((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Final_name+"("+gvs+")";
} // if ((write.vVar.Type.Final_NameD[1]='S')) else
else if (((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
{
gvs_vv= "P"+((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Final_name+"("+gvs+".Obj)";
} // if ((definedC_Generators.Exists('FPC')))
else
{
gvs_vv= ((C_Type)((C_Var)X_v.Obj).F_Type_.Obj).F_Final_name+"("+gvs+".Obj)";
} // if ((definedC_Generators.Exists('FPC'))) else
((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+C_String_functions.M_Trim(THIS.Do.M_structure_fields(((C_Var)X_v.Obj).F_Type_,"",gvs_vv))+";");
} // if ((write.vVar.Type.Kind=6))
else
{
// Kind 5 and any unlisted kind emit nothing and return 0, so gv__ in the caller is not advanced.
return gvResult;
}
// Reached by each branch above that did not return early.
gvResult=1;
return gvResult;
}
catch (System.OutOfMemoryException X_E)
{
AL4.AL4_system.Any_exception(X_E);
if (AL4.AL4_system.Recursion_counter > 1)
throw;
// After a swallowed exception the variable counts as not emitted.
return 0;
} // try
} // function Out_var (const v2: AL4.Ref_a; const prefix2: String; const f1st2: Boolean): Int;
} // class end
} // package end
