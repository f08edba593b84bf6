/*
 * Turns the compiler's assignment, append, input and output statements into target source text.
 * M_generate_assign_or_append dispatches on an assignment's work kind, and the appends and
 * object-constructing paths return text. M_generate_output and M_generate_input instead add lines
 * straight to the generator's F_im list. The methods share state on the generator object: F_spaces
 * sets indentation, F_new_init carries a pending object initializer left after generating an
 * expression, and F_is_left_side is switched on while a destination is generated and put back
 * afterwards. F_close_br and F_input_total steer appends and temporary names, and nested
 * initializers recurse through M_gen_assignments under the global recursion counter.
 */
namespace AL4_project
{
using AL4;
public partial class Methods_C_Generator : Methods_AL4_object
{
 /// <summary>
 /// Builds one line per assignment in X_Assign, each starting with a CR-LF and the current
 /// indentation, and returns them joined; field destinations are written under X_Prefix, so a field
 /// "x" with prefix "p" becomes "p.x := ...;".
 /// </summary>
 public virtual string M_gen_assignments(string X_Prefix, ArrayObjHard X_Assign)
 {
 // The depth check comes before the increment and outside the try, so a throw here leaves the
 // counter unchanged and the finally below does not decrement it.
 if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }

 AL4_system.Recursion_counter++;
 string Result = "";
 {
 Ref_obj A_assign = C_Statement.NoneObj_C_Statement.hard_link;
 Ref_obj V_var = C_Var.NoneObj_C_Var.hard_link;
 try {
 // Clears any pending initializer so the test after the first source expression sees only what
 // that generation leaves behind.
 AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_new_init, C_Expr.NoneObj_C_Expr.hard_link.Obj);
 int End38 = X_Assign.Count;
 for (int i = 0; i < End38; i++)
{
 AL4_object.Object_assign_hard(ref A_assign, X_Assign.get_obj(i).Obj);
 if ((AL4_system.global_activity_counter-=1) < 0) { AL4_system.check_long_operation(); }
 // Operation 7 is a field destination; the field's final name is appended to the prefix.
 if (((C_Expr)((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Operation == 7) 
 {
 Result += '\r'+('\n'+(((C_Generator)THIS.hard_link.Obj).F_spaces+(X_Prefix+("."+((C_Var)((C_Expr)((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Var_arg.Obj).F_Final_name))));
 Result += (" := "+(THIS.Do.M_gen_expr(((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source)+";"));
 
 // When generating the source left an initializer in F_new_init, its own assignments are emitted
 // right after, indented four more spaces and prefixed with this field path, e.g. "p.x.y := ...;".
 if (!AL4_system.Is_none(((C_Generator)THIS.hard_link.Obj).F_new_init))
 { 
 string spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces;
 // The indentation is saved before widening and restored in finally, so an exception in the nested
 // call cannot leave F_spaces widened.
 try {
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = (((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4));
 Result += ('\r'+('\n'+THIS.Do.M_gen_assignments(((X_Prefix+".")+((C_Var)((C_Expr)((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Var_arg.Obj).F_Final_name),((C_Expr)((C_Generator)THIS.hard_link.Obj).F_new_init.Obj).F_Assignments_)));

 } finally { ((C_Generator)THIS.hard_link.Obj.write).F_spaces = spaces; }
 
 }
 }
 else if (((C_Expr)((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Operation == 6) 
 {
 // Operation 6 is an indexed destination: prefix, field taken from the indexed expression, then
 // "[index] := source;".
 Result += '\r'+('\n'+(((C_Generator)THIS.hard_link.Obj).F_spaces+X_Prefix));
 // The field name comes from Arg1_ of the indexed expression, and the index comes from its Arg2_.
 Result += "."+((C_Var)((C_Expr)((C_Expr)((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Final_name;
 Result += ("["+(THIS.Do.M_gen_expr(((C_Expr)((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Arg2_)+("] := "+THIS.Do.M_gen_expr(((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source)+";")));
 
 }
 else 
 if (((C_Expr)((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Operation == 5) 
 {
 // Operation 5 is a plain variable; if it has a Replace_to_ target, that variable's name is
 // written instead, following only one step of replacement.
 AL4_object.Object_assign_hard(ref V_var, ((C_Expr)((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Var_arg.Obj);
 if (!AL4_system.Is_none(((C_Var)V_var.Obj).F_Replace_to_)) { AL4_object.Object_assign_hard(ref V_var, ((C_Var)V_var.Obj).F_Replace_to_.Obj); }
 Result += '\r'+('\n'+(((C_Generator)THIS.hard_link.Obj).F_spaces+((C_Var)V_var.Obj).F_Final_name));
 Result += (" := "+(THIS.Do.M_gen_expr(((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source)+";"));
 
 }
 else 
 {
 // Any other destination operation produces a marker line naming the operation in the output
 // instead of stopping generation.
 Result += '\r'+('\n'+(((C_Generator)THIS.hard_link.Obj).F_spaces+"**CAN NOT ASSIGN DESTINATION** "));
 Result += ("Operation="+C_Expr.Names_E_operation[((C_Expr)((C_Assign)AL4_system.As_obj(A_assign, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Operation]);
 
 }
 
}
 } catch (TooDeepRecursionException e) { AL4_system.Any_exception(e);
 // Inner levels rethrow so the overflow reaches the outermost call, which reports it and returns
 // an empty string.
 if (AL4_system.Recursion_counter > 1) { throw; } 
 Result = ""; } finally { AL4_system.Recursion_counter--;
 // Both references were taken hard in the loop and are released here on every exit path.
 A_assign.Ref_dec_hard(); V_var.Ref_dec_hard();
 
 }
 }
 return Result;
 }

 /// <summary>
 /// Generates an object-valued expression for type X_T: the compiler's NONE constant is replaced by
 /// the type's none value, and an owner, when present, is attached with ".Owned_by(owner)".
 /// </summary>
 public virtual string M_gen_obj_expr(Ref_obj X_E, Ref_obj X_T)
 {
 string R = "";
 if ((object)((C_Expr)X_E.Obj).F_Var_arg.Obj == (object)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj) { R = C_Generator.M_gen_none_val(X_T); }

 else { R = THIS.Do.M_gen_expr(X_E); }

 if (!AL4_system.Is_none(((C_Expr)X_E.Obj).F_Owned_))
 { 
 R += (".Owned_by("+(THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Owned_)+")"));
 
 }
 return R;
 }

 /// <summary>
 /// Emits what follows an assignment whose source left a pending initializer: the initializer's
 /// field assignments, a constructor call on the destination, and an insertion into an array named
 /// by the source.
 /// </summary>
 public virtual string M_finish_assign_object(Ref_obj X_A)
 {
 string Result = "";
 {
 Ref_obj T1 = C_Type.NoneObj_C_Type.hard_link;
 try {
 string P = "";
 if (!AL4_system.Is_none(((C_Generator)THIS.hard_link.Obj).F_new_init))
 { 
 AL4_object.Object_assign_hard(ref T1, ((C_Expr)((C_Generator)THIS.hard_link.Obj).F_new_init.Obj).Do.M_Type_expr().Obj);
 T1.Ref_dec_hard();
 // A kind-6 type whose final name starts with "s" gets no initializer or constructor text; this is
 // the same test M_generate_append uses to choose Add_record.
 if (((C_Type)T1.Obj).F_Kind != 6 || !"s".Equals(AL4_system.Single_symbol(((C_Type)T1.Obj).F_Final_name, 0)))
 { 
 Result += '\r'+('\n'+THIS.Do.M_gen_init_new_obj(X_A));
 // No constructor call is made without a destination or when the source operation is 2; an empty P
 // from M_gen_call_construct also adds no line.
 if (!AL4_system.Is_none(((C_Assign)X_A.Obj).F_Dest) && ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation != 2)
 { 
 P = C_Generator.M_gen_call_construct(T1, THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest));
 
 }
 if (!("".Equals(P)))
 { 
 Result += '\r'+('\n'+(((C_Generator)THIS.hard_link.Obj).F_spaces+P));
 
 }
 }
 }
 // Runs even when no initializer was pending, emitting "array.Add(MAXINT, dest);" for an array
 // named by the source.
 if (!AL4_system.Is_none(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Array_))
 { 
 Result += ('\r'+('\n'+((C_Generator)THIS.hard_link.Obj).F_spaces));
 Result += THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Array_);
 Result += (".Add(MAXINT, "+(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest)+");"));
 
 }
 
 } finally { T1.Ref_dec_hard(); }
 }
 return Result;
 }

 /// <summary>
 /// Generates each assignment of the pending initializer against X_A's destination by temporarily
 /// pointing the relevant sub-expression at that destination and restoring it afterwards.
 /// </summary>
 public virtual string M_gen_init_new_obj(Ref_obj X_A)
 {
 string Result = "";
 {
 Ref_obj o = C_Expr.NoneObj_C_Expr.hard_link, T1 = C_Statement.NoneObj_C_Statement.hard_link, T2 = C_Assign.NoneObj_C_Assign.hard_link;
 try {
 AL4_object.Object_assign_hard(ref o, ((C_Generator)THIS.hard_link.Obj).F_new_init.Obj);
 // F_new_init is cleared before any assignment is generated, so generating those assignments does
 // not pick up this same initializer again.
 AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_new_init, C_Expr.NoneObj_C_Expr.hard_link.Obj);
 int End39 = ((C_Expr)o.Obj).F_Assignments_.Count;
 for (int i = 0; i < End39; i++)
{
 AL4_object.Object_assign_hard(ref T1, ((C_Expr)o.Obj).F_Assignments_.get_obj(i).Obj);
 if ((AL4_system.global_activity_counter-=1) < 0) { AL4_system.check_long_operation(); }
 AL4_object.Object_assign_hard(ref T2, AL4_system.As_obj(T1, C_Assign.NoneObj_C_Assign.hard_link).Obj);
 // Dest operations 7 and 6 and a source of operation 2 are rewired to X_A's destination; 5 is
 // generated as is; operations 1 to 4 and 8 to 15 are reported as errors, and values outside the
 // cases add nothing.
 switch(((C_Expr)((C_Assign)T2.Obj).F_Dest.Obj).F_Operation)
 {
 case 7: 
 {
 Ref_obj D_1 = C_Expr.NoneObj_C_Expr.hard_link;
 AL4_object.Object_assign_hard(ref D_1, ((C_Expr)((C_Assign)T2.Obj).F_Dest.Obj).F_Arg1_.Obj);
 try {
 // The swap is a weak link and is undone in finally, so the shared expression tree gets its old
 // Arg1_ back even if generation throws.
 AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)T2.Obj).F_Dest.Obj.write).F_Arg1_, ((C_Assign)X_A.Obj).F_Dest.Obj);
 Result += '\r'+('\n'+THIS.Do.M_generate_assign_or_append(T2));
 
 } finally { AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)T2.Obj).F_Dest.Obj.write).F_Arg1_, D_1.Obj); }
 }
 break;
 case 0: 
 
 if (((C_Expr)((C_Assign)T2.Obj).F_Source.Obj).F_Operation == 2)
 { 
 Ref_obj D_1 = C_Expr.NoneObj_C_Expr.hard_link;
 AL4_object.Object_assign_hard(ref D_1, ((C_Expr)((C_Assign)T2.Obj).F_Source.Obj).F_This_.Obj);
 try {
 AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)T2.Obj).F_Source.Obj.write).F_This_, ((C_Assign)X_A.Obj).F_Dest.Obj);
 Result += '\r'+('\n'+THIS.Do.M_generate_assign(T2));
 
 } finally { AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)T2.Obj).F_Source.Obj.write).F_This_, D_1.Obj); }
 
 }
 else 
 { 
 Result += '\r'+('\n'+THIS.Do.M_generate_assign(T2));
 
 }
 break;
 
 case 6:
 // An indexed destination is only accepted when its indexed part is a field access (operation 7);
 // that field's owner is the one swapped.
 if (((C_Expr)((C_Expr)((C_Assign)T2.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Operation == 7)
 { 
 Ref_obj D_1 = C_Expr.NoneObj_C_Expr.hard_link;
 AL4_object.Object_assign_hard(ref D_1, ((C_Expr)((C_Expr)((C_Assign)T2.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg1_.Obj);
 try {
 AL4_object.Object_assign_weak(ref ((C_Expr)((C_Expr)((C_Assign)T2.Obj).F_Dest.Obj).F_Arg1_.Obj.write).F_Arg1_, ((C_Assign)X_A.Obj).F_Dest.Obj);
 Result += '\r'+('\n'+THIS.Do.M_generate_assign_or_append(T2));
 
 } finally { AL4_object.Object_assign_weak(ref ((C_Expr)((C_Expr)((C_Assign)T2.Obj).F_Dest.Obj).F_Arg1_.Obj.write).F_Arg1_, D_1.Obj); }
 
 }
 else 
 { 
 ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[75 + C_Generator.First_localize_item_C_Generator]+" "+C_Expr.Names_E_operation[((C_Expr)((C_Expr)((C_Assign)T2.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Operation]+"?");
 }
 break;
 
 case 5: 
 {
 Ref_obj D_1 = C_Expr.NoneObj_C_Expr.hard_link;
 AL4_object.Object_assign_hard(ref D_1, o.Obj);
 try {
 // The local o is held in D_1 and set to none for the duration of this generation, then put back
 // in finally.
 AL4_object.Object_assign_hard(ref o, C_Expr.NoneObj_C_Expr.hard_link.Obj);
 Result += '\r'+('\n'+THIS.Do.M_generate_assign_or_append(T2));
 
 } finally { AL4_object.Object_assign_hard(ref o, D_1.Obj); }
 }
 break;
 
 case 1: 
 
 case 2: 
 
 case 3: 
 
 case 4: 
 
 case 8: 
 
 case 9: 
 
 case 10: 
 
 case 11: 
 
 case 12: 
 
 case 13: 
 
 case 14: 
 
 case 15: 
 
 ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[76 + C_Generator.First_localize_item_C_Generator]+" "+C_Expr.Names_E_operation[((C_Expr)((C_Assign)T2.Obj).F_Dest.Obj).F_Operation]);
 break;
 
 }
}
 } finally {
 o.Ref_dec_hard(); T1.Ref_dec_hard(); T2.Ref_dec_hard();
 
 }
 }
 return Result;
 }

 /// <summary>
 /// Chooses the generator by F_Work: 0 gives an assignment, 1 an append, 2 to 18 report an error
 /// and return an empty string, and any other value returns an empty string without an error.
 /// </summary>
 public virtual string M_generate_assign_or_append(Ref_obj X_A)
 {
 string Result = "";
 switch(((C_Assign)X_A.Obj).F_Work)
 {
 case 0: 
 Result = THIS.Do.M_generate_assign(X_A);
 break;
 case 1: 
 Result = THIS.Do.M_generate_append(X_A);
 break;
 
 
 case 2: 
 
 case 3: 
 
 case 4: 
 
 case 5: 
 
 case 6: 
 
 case 7: 
 
 case 8: 
 
 case 9: 
 
 case 10: 
 
 case 11: 
 
 case 12: 
 
 case 13: 
 
 case 14: 
 
 case 15: 
 
 case 16: 
 
 case 17: 
 
 case 18: 
 
 ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[77 + C_Generator.First_localize_item_C_Generator]);

 break;
 
 }
 return Result;
 }

 /// <summary>
 /// Produces a one-line append whose form depends on the destination: an array Add call, a
 /// bracketed form while F_close_br is set, Append_string on an FPC string variable, or "dest :=
 /// dest + source;".
 /// </summary>
 public virtual string M_generate_append(Ref_obj X_A)
 {
 string Result = "";
 string V_pr_dest_str = "";
 bool V_many = false;
 bool new_object = false;
 string gen_source = "";
 string source_no_br = "";
 // The destination text is generated as a left side, with the old flag restored in finally.
 bool dec_ldest = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
 try {
 ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
 V_pr_dest_str = THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest);
 
 } finally {
 ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = dec_ldest;
 
 }
 if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_array())
 { 
 Result += ((C_Generator)THIS.hard_link.Obj).F_spaces+V_pr_dest_str+".Add";
 
 // For a kind-6 element type, a name starting with "s" selects Add_record with the source taken as
 // is; any other kind-6 name selects Add_noincref and a Clone of the source, e.g.
 // "L.Add_noincref(MAXINT, Structure_any(x.Obj).Clone());".
 if (((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind == 6)
 { V_many = "s".Equals(AL4_system.Single_symbol(((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Final_name, 0));
 if (V_many) { Result += "_record"; }

 else
 { 
 Result += "_noincref";
 new_object = true;
 }
 } 
 Result += "(MAXINT, ";
 if (V_many) { source_no_br = C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source)); }

 else 
 if ((object)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj == (object)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj)
 { 
 // Appending the NONE constant adds the element type's none value and turns off cloning, since
 // there is no object to copy.
 source_no_br = C_Generator.M_gen_none_val(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr());
 new_object = false;
 }
 else 
 { source_no_br = C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source)); }
 
 gen_source = source_no_br;
 // gen_source keeps the unwrapped text because the extra line below needs the plain source, not
 // the Byte or Clone wrapper.
 if (((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind == 0) { source_no_br = "Byte("+source_no_br+")"; }
 else 
 if (new_object) { source_no_br = "Structure_any("+source_no_br+".Obj).Clone()"; }
 Result += (source_no_br+");");
 // After appending from a variable whose first name starts with "_extr", a line is emitted that
 // assigns the element type's none value, without its ".hard_link" ending, to that source.
 if ((!V_many && ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation == 5) && C_String_functions.M_Starting(((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Names.get_str(0),"_extr"))
 { 
 Result += '\r'+('\n'+((C_Generator)THIS.hard_link.Obj).F_spaces+"Object_assign_hard("+gen_source+", ");
 Result += (C_String_functions.M_Remove_ending(C_Generator.M_gen_none_val(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr()),".hard_link")+");");
 
 }
 
 }
 else 
 if (((C_Generator)THIS.hard_link.Obj).F_close_br != 0) 
 { Result += (((C_Generator)THIS.hard_link.Obj).F_spaces+V_pr_dest_str);
 // The second copy of the destination is generated as a right side; F_close_br is reset to 0
 // afterwards so only this append uses the form.
 bool d_2 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
 try {
 ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = false;
 Result += (THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest)+(" + "+(C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source))+");")));
 
 } finally {
 ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = d_2;
 
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_close_br = 0;
 }
 
 else 
 if (((C_Generator)THIS.hard_link.Obj).F_FPC && ((C_Type)((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 3 && (!"RESULT".Equals(((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Final_name)))
 { Result += ((C_Generator)THIS.hard_link.Obj).F_spaces+V_pr_dest_str;
 // Applies only when FPC output is on, the destination variable's type is kind 3, and it is not
 // RESULT; otherwise the last branch writes a plain concatenation.
 Result += (".Append_string("+(C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source))+");"));
 
 }
 else 
 { Result += ((((C_Generator)THIS.hard_link.Obj).F_spaces+V_pr_dest_str)+" := ");
 Result += (V_pr_dest_str+" + ");
 Result += (C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source))+";");
 
 }
 return Result;
 }

 /// <summary>
 /// Adds one "AL4Write(source);" line to F_im.
 /// </summary>
 public virtual void M_generate_output(Ref_obj X_A)
 {
 string out1 = "";
 try {
 out1 = C_Text_parser.M_Remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source));
 ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"AL4Write("+out1+");");
 } catch (System.OutOfMemoryException e) { AL4_system.Any_exception(e);
 // An out-of-memory error is reported and, at the outermost level, swallowed, so the output line
 // is simply missing.
 if (AL4_system.Recursion_counter > 1) { throw; } 
 }
 }

 /// <summary>
 /// Adds the lines that read input into X_A's destination; with no destination it only consumes a
 /// line with "ReadLine;".
 /// </summary>
 public virtual void M_generate_input(Ref_obj X_A)
 {
 string lvar = "";
 string tmpi = "";
 try {
 if (AL4_system.Is_none(((C_Assign)X_A.Obj).F_Dest))
 { 
 ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"ReadLine;");
 return;
 }
 if (((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind == 3)
 { 
 lvar = THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest);

 // FPC string variables other than RESULT are filled with Assign_string; every other kind-3
 // destination gets a direct ":= ReadLine" assignment.
 if (((C_Generator)THIS.hard_link.Obj).F_FPC && !"RESULT".Equals(((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Final_name) && ((C_Type)((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 3)
 { 
 ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+lvar+".Assign_string(ReadLine);");
 }
 else 
 { 
 ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+lvar+":= ReadLine;");
 }
 return;
 }
 // Non-string destinations report an error but still emit text through a numbered temporary;
 // F_input_total is bumped so the next temporary gets a different name.
 tmpi = "tmpin_"+AL4_system.Str((double)((C_Generator)THIS.hard_link.Obj).F_input_total);
 ((C_Generator)THIS.hard_link.Obj.write).F_input_total = ((C_Generator)THIS.hard_link.Obj).F_input_total + 1;
 ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error("Reading to non-string is not implemented!");
 ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"string "+tmpi+";");
 ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"Readln("+tmpi+");");
 // The destination is added as its own F_im line, and then the last F_im entry is extended with "
 // = Safe_convert(tmp);", which relies on that line being the last one added.
 bool d_1 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
 try {
 ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
 ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest));
 } finally {
 ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = d_1;
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+" = Safe_convert("+tmpi+");");
 }
 catch (System.OutOfMemoryException e){ AL4_system.Any_exception(e);
// As in M_generate_output, only the outermost level swallows the out-of-memory error, leaving
// whatever lines were already added in F_im.
if (AL4_system.Recursion_counter > 1)
 throw;
 }
 }

 

}
}
