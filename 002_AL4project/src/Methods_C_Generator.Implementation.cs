/*
 * Generates Pascal source text for compiled classes. One routine emits a method implementation
 * that forwards to a routine qualified as unit<Class>.<name>, or to an asm jump. The other emits
 * the type declaration of a structure. Both append strings to the generator's line lists (F_im,
 * F_td, F_fd). The method routine keeps reading the last F_im line, extending it and storing it
 * back, so each header or call is built on one line. The sign of F_kol chooses between two output
 * styles: when F_kol >= 0 the code uses virtual, the "o" prefix, @Self and object(TStructure_any);
 * otherwise it uses override and class(Structure_any).
 */
using System;
using AL4;

namespace AL4_project
{
public partial class Methods_C_Generator : Methods_AL4_object
{ 
/// <summary>
/// Writes one method into F_im as a header line followed by either an asm jump or a begin/end body
/// that calls the unit routine. X_Inh is inserted into the header after "Class." and replaces the
/// unit qualifier in the call. For class TFoo, method Bar, a result, an empty X_Inh, a negative
/// F_kol and no static modifier, the header starts "function TFoo.Bar(" and the call starts "Result
/// := unitTFoo.Bar( Self,".
/// </summary>
public virtual void M_method_implementation(Ref_obj X_M, string X_Inh)
{ 
// Both locals start as None links so the finally block can release them whatever path is taken.
Ref_obj Loc_Cur_Class = C_Type.NoneObj_C_Type.hard_link;
Ref_obj Loc_Param = C_Var.NoneObj_C_Var.hard_link;
try 
{ 
try 
{ 
{ 
// Static methods produce no implementation when F_kol is not negative.
if ((((C_Fun)(X_M.Obj)).F_Modifiers.get_bool(((int)3/*STATIC*/))) && (((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0))
{ 
// Returns before the empty line is added, so such methods leave F_im untouched.
return;
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add("");
}
{ 
// Static methods are emitted as "class" routines, so this prefix must come before function or
// procedure.
if (((C_Fun)(X_M.Obj)).F_Modifiers.get_bool(((int)3/*STATIC*/)))
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + "class ");
}
}
{ 
// A result variable decides the keyword here and, further down, the ": type" suffix and the
// "Result := " assignment.
if (!(AL4_system.Is_none(((C_Fun)(X_M.Obj)).F_Result)))
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + "function ");
}
else
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + "procedure ");
}
}
// The owning class supplies the qualified name, the constructor and destructor checks and the base
// class for jumps.
AL4_object.Object_assign_hard(ref Loc_Cur_Class, ((C_Fun)(X_M.Obj)).Do.M_Class().Obj);
Loc_Cur_Class.Ref_dec_hard();
{ 
// With F_kol >= 0 the class name gets an "o" prefix, e.g. "procedure oTFoo.Bar(".
if (((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0)
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + "o");
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + (((C_Type)(Loc_Cur_Class.Obj)).F_Final_name + "." + X_Inh + ((C_Fun)(X_M.Obj)).F_Final_name + "("));
}
{ 
// Each parameter text from M_gen_param is followed by ";" on the header line.
int CT_ = ((C_Fun)(X_M.Obj)).F_Param.Count;int CI_ = 0; 
while (0 == 0) { if (CI_ >= CT_) break; 
AL4_object.Object_assign_hard(ref Loc_Param, ((C_Fun)(X_M.Obj)).F_Param.get_obj(CI_).Obj);
// Each loop pass decrements the shared activity counter; once it drops below zero,
// check_long_operation is called.
if ((AL4_system.global_activity_counter--) < 0)
{ 
AL4_system.check_long_operation();
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + ("  " + THIS.Do.M_gen_param(Loc_Param) + ";"));
}
++CI_; } 
}
{ 
// The STORE modifier adds one Integer var parameter named after F_Stored_param; the call below
// passes the same name as the last argument.
if (((C_Fun)(X_M.Obj)).F_Modifiers.get_bool(((int)14/*STORE*/)))
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + ("  var " + ((C_Var)(((C_Fun)(X_M.Obj)).F_Stored_param.Obj)).F_Final_name + ": Integer;"));
}
}
{ 
// The line ends in ";" only when a parameter or the stored var was written. Otherwise it ends in
// "(" and is left as is.
if (((";").Equals(AL4_system.Single_symbol(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)).Length - (1)))))
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), AL4_system.Substring(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)), 0, ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)).Length - (1) - (1)));
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + ")");
}
{ 
if (!(AL4_system.Is_none(((C_Fun)(X_M.Obj)).F_Result)))
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + (": " + THIS.Do.M_result_type_name(X_M)));
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + ";");
}
{ 
// The jump path is tried only when jumps are on, F_FPC is off, there are at most two parameters
// and the method is neither the constructor nor the destructor.
if ((((C_Generator)(THIS.hard_link.Obj)).F_Use_jumps && !(((C_Generator)(THIS.hard_link.Obj)).F_FPC) && ((C_Fun)(X_M.Obj)).F_Param.Count <= (2) && ((C_Fun)(X_M.Obj)) != ((C_Fun)(((C_Type)(Loc_Cur_Class.Obj)).F_Construct.Obj)) && ((C_Fun)(X_M.Obj)) != ((C_Fun)(((C_Type)(Loc_Cur_Class.Obj)).F_Destruct.Obj))))
{ 
// The compiler comes from the class's parser via As_obj with a None fallback. Either its Int32
// flag is set, or the method has at most one parameter and its result type is not an enum.
if (((((C_Compiler)(AL4_system.As_obj(((C_Parser)(((C_Type)(Loc_Cur_Class.Obj)).F_Parse.Obj)).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj)).F_Int32) || (((C_Fun)(X_M.Obj)).F_Param.Count <= (1) && ((C_Type)(((C_Var)(((C_Fun)(X_M.Obj)).F_Result.Obj)).F_Type_.Obj)).F_Kind != ((int)4/*ENUM*/))))
{ 
// The first parameter's type kind must be neither 2 nor 6, and the parameter must not be an array.
if (!AL4_system.ArrayContains(new byte[]{((byte)2), ((byte)6)}, ((C_Type)(((C_Var)(((C_Fun)(X_M.Obj)).F_Param.get_obj(0).Obj)).F_Type_.Obj)).F_Kind) && !(((C_Var)(((C_Fun)(X_M.Obj)).F_Param.get_obj(0).Obj)).F_Is_array))
{ 
// The second parameter gets the same test. The result type kind must not be any of 2, 3, 4, 5 or
// 6.
if (!AL4_system.ArrayContains(new byte[]{((byte)2), ((byte)6)}, ((C_Type)(((C_Var)(((C_Fun)(X_M.Obj)).F_Param.get_obj(1).Obj)).F_Type_.Obj)).F_Kind) && !(((C_Var)(((C_Fun)(X_M.Obj)).F_Param.get_obj(1).Obj)).F_Is_array) && !AL4_system.ArrayContains(new byte[]{((byte)2), ((byte)3), ((byte)6), ((byte)5), ((byte)4)}, ((C_Type)(((C_Var)(((C_Fun)(X_M.Obj)).F_Result.Obj)).F_Type_.Obj)).F_Kind))
{ 
// Without the Int32 flag, neither parameter may be an enum.
if (((((C_Compiler)(AL4_system.As_obj(((C_Parser)(((C_Type)(Loc_Cur_Class.Obj)).F_Parse.Obj)).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj)).F_Int32) || (((C_Type)(((C_Var)(((C_Fun)(X_M.Obj)).F_Param.get_obj(0).Obj)).F_Type_.Obj)).F_Kind != ((int)4/*ENUM*/) && ((C_Type)(((C_Var)(((C_Fun)(X_M.Obj)).F_Param.get_obj(1).Obj)).F_Type_.Obj)).F_Kind != ((int)4/*ENUM*/))))
{ 
// With a non-empty X_Inh the jump is emitted only if M_find_base_implementing reports that the
// base class implements the method.
if ((("").Equals(X_Inh)) || (C_Generator.M_find_base_implementing(X_M, ((C_Type)(Loc_Cur_Class.Obj)).F_Base_)))
{ 
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add("    asm");
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add("    jmp ");
{ 
// With X_Inh the jump targets the base class's unit, otherwise the method's own class's unit, e.g.
// "    jmp unitTFoo.Bar".
if (!("").Equals(X_Inh))
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + ("unit" + ((C_Type)(((C_Type)(Loc_Cur_Class.Obj)).F_Base_.Obj)).F_Final_name + "."));
}
else
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + ("unit" + ((C_Type)(Loc_Cur_Class.Obj)).F_Final_name + "."));
}
}
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + (((C_Fun)(X_M.Obj)).F_Final_name));
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add("    end;");
}
// The asm block is the whole body here, so the begin/end call below is not emitted.
return;
}
}
}
}
}
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add(" begin ");
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add("  ");
}
{ 
// The constructor calls inherited at the start of its line, before the forwarded call.
if (((C_Fun)(X_M.Obj)) == ((C_Fun)(((C_Type)(Loc_Cur_Class.Obj)).F_Construct.Obj)))
{ 
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + "inherited;");
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + "  ");
}
}
}
{ 
// Functions assign the forwarded call to Result.
if (!(AL4_system.Is_none(((C_Fun)(X_M.Obj)).F_Result)))
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + "Result := ");
}
}
{ 
// A non-empty X_Inh replaces the unit qualifier, so the call goes through that prefix rather than
// unit<Class>.
if (!("").Equals(X_Inh))
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + (X_Inh + " "));
}
else
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + ("unit" + ((C_Type)(Loc_Cur_Class.Obj)).F_Final_name + "."));
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + (((C_Fun)(X_M.Obj)).F_Final_name + "( "));
}
{ 
// Non-static methods called without a prefix receive Self as the first argument, written as @Self
// when F_kol is not negative.
if ((!(((C_Fun)(X_M.Obj)).F_Modifiers.get_bool(((int)3/*STATIC*/))) && ("").Equals(X_Inh)))
{ 
{ 
// Self is passed only for non-static methods without X_Inh. With F_kol >= 0 it is passed as @Self.
if (((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0)
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + "@");
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + "Self,");
}
}
}
{ 
{ 
// Arguments are the parameters' final names, each indented by M_sp(4) and followed by a comma.
int CT_ = ((C_Fun)(X_M.Obj)).F_Param.Count;int CI_ = 0; 
while (0 == 0) { if (CI_ >= CT_) break; 
AL4_object.Object_assign_hard(ref Loc_Param, ((C_Fun)(X_M.Obj)).F_Param.get_obj(CI_).Obj);
if ((AL4_system.global_activity_counter--) < 0)
{ 
AL4_system.check_long_operation();
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + (C_Generator.M_sp(4) + ((C_Var)(Loc_Param.Obj)).F_Final_name + ","));
}
++CI_; } 
}
}
{ 
// This matches the extra var parameter added to the header for STORE.
if (((C_Fun)(X_M.Obj)).F_Modifiers.get_bool(((int)14/*STORE*/)))
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)) + (C_Generator.M_sp(4) + ((C_Var)(((C_Fun)(X_M.Obj)).F_Stored_param.Obj)).F_Final_name + ","));
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.set_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1), AL4_system.Substring(((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)), 0, ((C_Generator)(THIS.hard_link.Obj)).F_im.get_str(((C_Generator)(THIS.hard_link.Obj)).F_im.Count - (1)).Length - (1) - (1)) + ");");
}
{ 
// The destructor calls inherited on a separate line, after the forwarded call.
if (((C_Fun)(X_M.Obj)) == ((C_Fun)(((C_Type)(Loc_Cur_Class.Obj)).F_Destruct.Obj)))
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add("  inherited;");
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add(" end;");
}
// Every completed path returns here or at the jump branch.
return;
}
catch (OutOfMemoryException exc_Out)
{ 
// Out of memory is reported through Any_exception. It is rethrown only when Recursion_counter is
// above 1; otherwise the method returns quietly.
AL4_system.Any_exception(exc_Out);if (AL4_system.Recursion_counter > 1)
{ 
throw;
}
return;
} 
}
finally
{
// Releases both hard links taken in the loops and for the owning class.
Loc_Cur_Class.Ref_dec_hard();Loc_Param.Ref_dec_hard();
}}
/// <summary>
/// Appends a structure declaration to F_td, with nested structure fields declared first so they
/// appear earlier in the text. Names starting with "s" become plain records with a pointer type.
/// Others become object or class types with lifecycle members, plus a &lt;Name&gt;_New_instance
/// routine in F_fd and F_im.
/// </summary>
public virtual void M_gen_structure_decl(Ref_obj X_St)
{ 
// Recursion depth is bounded by Max_recursion_deep. The increment below is undone in the outer
// finally on every exit, including exceptions.
if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
{ 
throw new TooDeepRecursionException();
}
AL4_system.Recursion_counter++;
Ref_obj Loc_F = C_Var.NoneObj_C_Var.hard_link;
bool Loc_Is_record = false;
string Loc_Field_type_name = "";
try 
{ 
try 
{ 
// The compiler's current class is saved and switched to the structure's enclosing class for the
// duration of this call. The inner finally restores it.
Ref_obj Loc_N_0 = C_Type.NoneObj_C_Type.hard_link;
AL4_object.Object_assign_hard(ref Loc_N_0, ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_class.Obj);
try 
{ 
AL4_object.Object_assign_hard(ref ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj.write)).F_Current_class, ((C_Type)(X_St.Obj)).F_In_class_.Obj);
{ 
// A structure already in F_structures_generated returns here with no output. The finally blocks
// still restore the current class and the recursion counter.
if (((C_Generator)(THIS.hard_link.Obj)).F_structures_generated.IndexOf(X_St) >= (0))
{ 
return;
}
}
{ 
// A first pass over the fields recursively declares any structure-typed field not yet generated,
// so the field's type is declared before this one.
int CT_ = ((C_Type)(X_St.Obj)).F_Field.Count;int CI_ = 0; 
while (0 == 0) { if (CI_ >= CT_) break; 
AL4_object.Object_assign_hard(ref Loc_F, ((C_Type)(X_St.Obj)).F_Field.get_obj(CI_).Obj);
if ((AL4_system.global_activity_counter--) < 0)
{ 
AL4_system.check_long_operation();
}
{ 
if (((C_Type)(((C_Var)(Loc_F.Obj)).F_Type_.Obj)).F_Kind == ((int)6/*STRUCTURE*/) && ((C_Generator)(THIS.hard_link.Obj)).F_structures_generated.IndexOf(((C_Var)(Loc_F.Obj)).F_Type_) < (0))
{ 
THIS.Do.M_gen_structure_decl(((C_Var)(Loc_F.Obj)).F_Type_);
}
}
++CI_; } 
}
{ 
// Only the first character of the final name is tested. A name such as "sPoint" yields "PsPoint =
// ^sPoint;" and "sPoint = record".
if (("s").Equals(AL4_system.Single_symbol(((C_Type)(X_St.Obj)).F_Final_name, 0)))
{ 
{ 
Loc_Is_record = true;
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add("  P" + ((C_Type)(X_St.Obj)).F_Final_name + " = ^" + ((C_Type)(X_St.Obj)).F_Final_name + ";");
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add("  " + ((C_Type)(X_St.Obj)).F_Final_name + " = record");
}
}
else
{ 
{ 
// The pointer type is declared only when F_kol >= 0.
if (((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0)
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add("  P" + ((C_Type)(X_St.Obj)).F_Final_name + " = ^" + ((C_Type)(X_St.Obj)).F_Final_name + ";");
}
}
{ 
if (((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0)
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add("  " + ((C_Type)(X_St.Obj)).F_Final_name + " = object(TStructure_any)");
}
else
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add("  " + ((C_Type)(X_St.Obj)).F_Final_name + " = class(Structure_any)");
}
}
}
}
{ 
int CT_ = ((C_Type)(X_St.Obj)).F_Field.Count;int CI_ = 0; 
while (0 == 0) { if (CI_ >= CT_) break; 
AL4_object.Object_assign_hard(ref Loc_F, ((C_Type)(X_St.Obj)).F_Field.get_obj(CI_).Obj);
if ((AL4_system.global_activity_counter--) < 0)
{ 
AL4_system.check_long_operation();
}
// The parser line is set to the field's line while its type is generated and restored in the
// finally, so that work sees the field's own line.
long Loc_Saved_line = ((C_Parser)(((C_Type)(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_class.Obj)).F_Parse.Obj)).F_Line;
try 
{ 
((C_Parser)(((C_Type)(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_class.Obj)).F_Parse.Obj.write)).F_Line = ((C_Var)(Loc_F.Obj)).F_Line;
{ 
// Fixed fields become zero-based arrays. A size value of N yields "array[0..N-1] of T".
if (((C_Var)(Loc_F.Obj)).F_Is_fixed)
{ 
{ 
// M_Provide_size_value is called here only when the size is still 0. It is called again below to
// get the bound text.
if (((C_Var)(Loc_F.Obj)).F_Size_value == 0)
{ 
((C_Var)(Loc_F.Obj)).Do.M_Provide_size_value();
}
}
{ 
Loc_Field_type_name = THIS.Do.M_type_gen(((C_Var)(Loc_F.Obj)).F_Type_, C_Generator.St_type_options.New());
}
{ 
// Enum elements of fixed arrays are stored as Byte.
if (((C_Type)(((C_Var)(Loc_F.Obj)).F_Type_.Obj)).F_Kind == ((int)4/*ENUM*/))
{ 
Loc_Field_type_name = "Byte";
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add("    " + ((C_Var)(Loc_F.Obj)).F_Final_name + ": array[0.." + AL4_system.Str(((C_Var)(Loc_F.Obj)).Do.M_Provide_size_value()) + "-1] of " + Loc_Field_type_name + ";");
}
}
else
{ 
{ 
// The true argument is passed through to M_var_type_gen unchanged.
Loc_Field_type_name = THIS.Do.M_var_type_gen(Loc_F, true);
}
{ 
// A non-array enum field with a non-empty F_Type_indexing becomes Integer. Any other non-array
// enum field becomes Byte.
if (((C_Type)(((C_Var)(Loc_F.Obj)).F_Type_.Obj)).F_Kind == ((int)4/*ENUM*/) && !(((C_Var)(Loc_F.Obj)).F_Is_array) && !(("").Equals(((C_Var)(Loc_F.Obj)).F_Type_indexing)))
{ 
Loc_Field_type_name = "Integer";
}
else
{ 
if (((C_Type)(((C_Var)(Loc_F.Obj)).F_Type_.Obj)).F_Kind == ((int)4/*ENUM*/) && !(((C_Var)(Loc_F.Obj)).F_Is_array))
{ 
Loc_Field_type_name = "Byte";
}
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add("    " + ((C_Var)(Loc_F.Obj)).F_Final_name + ": " + Loc_Field_type_name + ";");
}
}
}
}
finally
{
((C_Parser)(((C_Type)(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_class.Obj)).F_Parse.Obj.write)).F_Line = Loc_Saved_line;
} 
++CI_; } 
}
// Records get no lifecycle members and no New_instance routine.
if (!Loc_Is_record)
{ 
{ 
// New_instance is declared when F_kol < 0 or the type's kind is not STRUCTURE.
if (((C_Generator)(THIS.hard_link.Obj)).F_kol < 0 || ((C_Type)(X_St.Obj)).F_Kind != ((int)6/*STRUCTURE*/))
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add("      class function New_instance: Ref_obj; override;");
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add(C_Generator.M_sp(4) + "function Clone");
}
{ 
// Clone is virtual when F_kol >= 0; otherwise it is an override with a parameter list kept inside
// the _D5orHigher conditional.
if (((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0)
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - (1)) + ": Ref_obj; virtual;");
}
else
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - (1), ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - (1)) + "{$IFDEF _D5orHigher}(){$ENDIF}: Ref_obj; override;");
}
}
{ 
// The same F_kol split decides virtual or override for NONE_obj_instance, and below for the
// constructor and destructor.
if (((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0)
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add(C_Generator.M_sp(6) + "class function NONE_obj_instance: Ref_obj; virtual;");
}
else
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add(C_Generator.M_sp(6) + "class function NONE_obj_instance: Ref_obj; override;");
}
}
{ 
if (((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0)
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add(C_Generator.M_sp(6) + "constructor Create;");
}
else
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add(C_Generator.M_sp(6) + "constructor Create; virtual;");
}
}
{ 
if (((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0)
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add(C_Generator.M_sp(6) + "destructor Destroy; virtual;");
}
else
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add(C_Generator.M_sp(6) + "destructor Destroy; override;");
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_fd.Add(" function " + ((C_Type)(X_St.Obj)).F_Final_name + "_New_instance: Ref_obj;");
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add("");
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add(" function " + ((C_Type)(X_St.Obj)).F_Final_name + "_New_instance: Ref_obj;");
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_im.Add(" begin" + '\t' + "Result := New_" + ((C_Type)(X_St.Obj)).F_Final_name + ".hard_link; end;");
}
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add("  end;");
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add("");
}
{ 
((C_Generator)(THIS.hard_link.Obj.write)).F_structures_generated.Add(X_St);
}
// The structure is recorded only after its full declaration has been written.
return;
}
finally
{
// Restores the saved current class even when the early return or an exception leaves the inner
// try.
AL4_object.Object_assign_hard(ref ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj.write)).F_Current_class, Loc_N_0.Obj);
} 
}
catch (OutOfMemoryException exc_Out)
{ 
// The catch handlers share one rule: report the exception, rethrow it when Recursion_counter is
// above 1, and return only at the outermost level.
AL4_system.Any_exception(exc_Out);if (AL4_system.Recursion_counter > 1)
{ 
throw;
}
return;
} 
catch (TooDeepRecursionException exc_TooDeepRecursion)
{ 
AL4_system.Any_exception(exc_TooDeepRecursion);if (AL4_system.Recursion_counter > 1)
{ 
throw;
}
return;
} 
}
finally
{
// Undoes the increment made on entry and releases the field link.
AL4_system.Recursion_counter--;Loc_F.Ref_dec_hard();
}}
} 
}
