/*
 * Builds the operands of an assignment node from a source expression and a destination, sometimes
 * as a direct swap and sometimes as a call to a setter, getter method or getter field. It also
 * deep-copies expressions so that references to object variables point at the current function's
 * local variables. M_revert_operands fills the C_Assign in X_R, using M_reuse_method to register
 * each accessor it calls and M_check_destination_was_simple to validate X_D. M_remap_local_var
 * recurses through an expression tree and adds each new node to this function's F_All_expr.
 * Problems are reported through the parser's M_Err, and parsing continues.
 */
using System;
using System.Linq;

using AL4;

using uint8 = System.Byte;
using uint16 = System.UInt16;
using uint32 = System.UInt32;
using uint64 = System.UInt64;
using int8 = System.SByte;
using int16 = System.Int16;
using int32 = System.Int32;
using int64 = System.Int64;
using nat = System.UInt32;
using intnat = System.Int32;
using size_t = System.UInt32;
using real = System.Single;

namespace AL4_project
{
	public partial class Methods_C_Fun : Methods_AL4_object
	{
		/// <summary>
		/// Dispatches on the operation code of X_S. Depending on the case, X_R ends up with X_S as
		/// its destination and X_D as its source, or with a none destination and a setter call as
		/// its source. Codes not listed in the switch leave X_R untouched.
		/// </summary>
		public virtual void M_revert_operands(AL4.Ref_obj X_R, AL4.Ref_obj X_S, AL4.Ref_obj X_D)
		{
			// Hold X_R's previous destination and source while X_R is being rebuilt. The finally
			// block releases both, whichever way the method exits.
			AL4.Ref_obj X_Var_R = C_Expr.NoneObj_C_Expr.hard_link;
			AL4.Ref_obj X_Var_S = C_Expr.NoneObj_C_Expr.hard_link;
			try // finally
			{
				try // catch System.OutOfMemoryException
				{
					switch (((C_Expr)X_S.Obj).F_Operation)
					{
						// Operations 5 and 6 need no accessor, so the operands are simply swapped:
						// X_S becomes the target and X_D the value written into it.
						case 5:
						case 6:
							AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, X_S.Obj);
							
							AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, X_D.Obj);
							
							THIS.Do.M_check_destination_was_simple(X_D);
							
							break;
							
						case 7:
							// A field reached through a variable is handled like a plain variable:
							// the same swap, then an early return so the setter logic below is
							// skipped.
							if (C_Fun.M_is_field_of_variable(((C_Expr)X_S.Obj).F_Arg1_))
							{
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, X_S.Obj);
								
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, X_D.Obj);
								
								THIS.Do.M_check_destination_was_simple(X_D);
								
								return;
							}
							// скорее всего, санитарная проверка. Оставим.
							if (AL4.AL4_system.Is_none(((C_Var)((C_Expr)X_S.Obj).F_Var_arg.Obj).F_In_type_))
							{
								((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[226 + AL4_project.C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)((C_Expr)X_S.Obj).F_Var_arg.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[227 + AL4_project.C_Fun.First_localize_item_C_Fun]);
							}
							// A field with a setter method is written by calling that setter
							// instead. The destination is cleared, and the source becomes a call
							// (operation 2) on the object in X_S.F_Arg1_, with X_D as its single
							// argument.
							if (!AL4.AL4_system.Is_none(((C_Var)((C_Expr)X_S.Obj).F_Var_arg.Obj).F_Setter_method_))
							{
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
								
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj);
								
								((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 2;
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Fun_, THIS.Do.M_reuse_method(((C_Var)((C_Expr)X_S.Obj).F_Var_arg.Obj).F_Setter_method_).Obj);
								((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj).F_Fun_.Ref_dec_weak();
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_This_, ((C_Expr)X_S.Obj).F_Arg1_.Obj);
								
								((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Items_.Add(X_D);
								
								THIS.Do.M_check_destination_was_simple(X_D);
								
								return;
							}
							// Without a setter method, only the source is set here. The
							// destination keeps whatever X_R already held.
							AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, X_D.Obj);
							break;
							
						case 2:
						case 3:
							// Getter field with no value to store: the first item of the call
							// becomes the destination, and the source becomes a field read
							// (operation 7) on the call's This. For example, items [v] give v =
							// This.field.
							if (((!AL4.AL4_system.Is_none(((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Getter_field_))) && ((AL4.AL4_system.Is_none(X_D))) )
							{
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, ((C_Expr)X_S.Obj).F_Items_.get_obj(0).Obj);
								
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj);
								
								((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 7;
								
								AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Var_arg, ((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Getter_field_.Obj);
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Arg1_, ((C_Expr)X_S.Obj).F_This_.Obj);
							}
							// Getter method with no value to store: the last item becomes the
							// destination, and the other items are copied as arguments. For
							// example, items [a, b, c] give c = getter(a, b). If a getter field is
							// also set, this block overwrites what the block above wrote.
							if (((!AL4.AL4_system.Is_none(((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Getter_method_))) && ((AL4.AL4_system.Is_none(X_D))) )
							{
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, ((C_Expr)X_S.Obj).F_Items_.get_obj(((C_Expr)X_S.Obj).F_Items_.Count - 1).Obj);
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj);
								((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 2;
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Fun_, THIS.Do.M_reuse_method(((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Getter_method_).Obj);
								((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj).F_Fun_.Ref_dec_weak();
								
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_This_, ((C_Expr)X_S.Obj).F_This_.Obj);
								
								AL4_project.C_Fun.M_copy_param(((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj).F_Items_, ((C_Expr)X_S.Obj).F_Items_, ((C_Expr)X_S.Obj).F_Items_.Count - 1);
							}
							// A value with a setter gives setter(all items, X_D) and clears the
							// destination. For example, items [a, b] give setter(a, b, X_D).
							if (((!AL4.AL4_system.Is_none(X_D))) && ((!AL4.AL4_system.Is_none(((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Setter_))) )
							{
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
								AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj);
								((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 2;
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Fun_, THIS.Do.M_reuse_method(((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Setter_).Obj);
								((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj).F_Fun_.Ref_dec_weak();
								
								AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_This_, ((C_Expr)X_S.Obj).F_This_.Obj);
								
								AL4_project.C_Fun.M_copy_param(((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj).F_Items_, ((C_Expr)X_S.Obj).F_Items_, ((C_Expr)X_S.Obj).F_Items_.Count);
								((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Items_.Add(X_D);
								THIS.Do.M_check_destination_was_simple(X_D);
							}
							else if ((AL4.AL4_system.Is_none(((C_Assign)X_R.Obj).F_Dest)) && ((AL4.AL4_system.Is_none(((C_Assign)X_R.Obj).F_Source)))  )
							{
								((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[228 + AL4_project.C_Fun.First_localize_item_C_Fun] + " " + ((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[229 + AL4_project.C_Fun.First_localize_item_C_Fun]);
							}
							else 
							{
								// Reached when there is no X_D or no setter and X_R already has an
								// operand, for example from one of the getter blocks above. The
								// destination chosen so far may itself need a setter, so its
								// operation code is checked again.
								switch (((C_Expr)((C_Assign)X_R.Obj).F_Dest.Obj).F_Operation)
								{
									case 7:
										// Only a field whose variable has a setter method is
										// rewritten here. Any other field destination leaves X_R
										// as it is.
										if (!AL4.AL4_system.Is_none(((C_Var)((C_Expr)((C_Assign)X_R.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Setter_method_))
										{
											// The old destination and source are kept in locals
											// and added to F_All_expr before X_R is overwritten,
											// so they still exist when they are used as the object
											// and argument of the setter call.
											AL4.AL4_object.Object_assign_hard(ref X_Var_R, ((C_Assign)X_R.Obj).F_Dest.Obj);
											AL4.AL4_object.Object_assign_hard(ref X_Var_S, ((C_Assign)X_R.Obj).F_Source.Obj);
											((C_Fun)THIS.hard_link.Obj.write).F_All_expr.Add(X_Var_S);
											((C_Fun)THIS.hard_link.Obj.write).F_All_expr.Add(X_Var_R);
											AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
											AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj);
											((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 2;
											// The rewritten source is setter_method(old source),
											// called on the object the old destination field was
											// read from.
											AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Fun_, THIS.Do.M_reuse_method(((C_Var)((C_Expr)X_Var_R.Obj).F_Var_arg.Obj).F_Setter_method_).Obj);
											((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj).F_Fun_.Ref_dec_weak();
										
											AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_This_, ((C_Expr)X_Var_R.Obj).F_Arg1_.Obj);
											((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Items_.Add(X_Var_S);
										}
										break;
										
									case 2:
									case 3:
										// A call destination is turned into setter(old
										// destination's items, old source) on the same This. If
										// that function has no setter, an error naming it is
										// reported instead.
										if (!AL4.AL4_system.Is_none(((C_Fun)((C_Expr)((C_Assign)X_R.Obj).F_Dest.Obj).F_Fun_.Obj).F_Setter_))
										{
											AL4.AL4_object.Object_assign_hard(ref X_Var_R, ((C_Assign)X_R.Obj).F_Dest.Obj);
											AL4.AL4_object.Object_assign_hard(ref X_Var_S, ((C_Assign)X_R.Obj).F_Source.Obj);
											((C_Fun)THIS.hard_link.Obj.write).F_All_expr.Add(X_Var_S);
											((C_Fun)THIS.hard_link.Obj.write).F_All_expr.Add(X_Var_R);
											AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
											AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj);
											((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 2;
											AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Fun_, THIS.Do.M_reuse_method(((C_Fun)((C_Expr)X_Var_R.Obj).F_Fun_.Obj).F_Setter_).Obj);
											((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj).F_Fun_.Ref_dec_weak();
											
											AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_This_, ((C_Expr)X_Var_R.Obj).F_This_.Obj);
											
											AL4_project.C_Fun.M_copy_param(((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj).F_Items_, ((C_Expr)X_Var_R.Obj).F_Items_, ((C_Expr)X_Var_R.Obj).F_Items_.Count);
											((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Items_.Add(X_Var_S);
										}
										else 
										{
											((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[230 + AL4_project.C_Fun.First_localize_item_C_Fun] + " " + ((C_Fun)((C_Expr)((C_Assign)X_R.Obj).F_Dest.Obj).F_Fun_.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[231 + AL4_project.C_Fun.First_localize_item_C_Fun]);
										}
										break;
								}
							}
							break;
							
						// These operation codes cannot take an assignment and are reported as an
						// error.
						case 1:
						case 0:
						case 4:
						case 8:
						case 9:
						case 10:
						case 11:
						case 12:
						case 13:
						case 14:
						case 15:
							((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[232 + AL4_project.C_Fun.First_localize_item_C_Fun]);
							break;
					}
				}
				catch (System.OutOfMemoryException X_e)
				{
					// After an out-of-memory error is reported, it is rethrown in a nested call so
					// the outermost call handles it. At the top level the method just returns,
					// leaving X_R partly filled.
					AL4.AL4_system.Any_exception(X_e);
					
					if (AL4.AL4_system.Recursion_counter > 1)
					{
						// in child always throw
						throw;
					}
					
					return;
				}
			}
			finally 
			{
				// Release the hard references taken on the saved operands. When they still hold
				// the none sentinel, the decrement applies to that sentinel.
				X_Var_R.Ref_dec_hard();
				X_Var_S.Ref_dec_hard();
			}
		}
		
		
		/// <summary>
		/// Registers X_F in this function's F_Call_functions_ and returns it as a hard reference. A
		/// repeated X_F adds nothing, so each callee appears once, and the two lists grow together
		/// only on the first call for that callee.
		/// </summary>
		public virtual AL4.Ref_obj M_reuse_method(AL4.Ref_obj X_F)
		{
			AL4.Ref_obj X_Result = C_Fun.NoneObj_C_Fun.hard_link;
			string X_str = ""; 
			try // catch System.OutOfMemoryException
			{
				if (((C_Fun)THIS.hard_link.Obj).F_Call_functions_.IndexOf(X_F) < 0)
				{
					((C_Fun)THIS.hard_link.Obj.write).F_Call_functions_.Add(X_F);
					
					// The label is the class's whole name, then this function's whole name, then a
					// fixed tag. For class A and function f, it reads "A.f (reuse|reverted)".
					X_str = ((C_Type)THIS.Do.M_Class().Obj).Do.M_Whole_name();
					X_str = X_str + "." + THIS.Do.M_Whole_name() + " (reuse|reverted)"; 
					((C_Fun)THIS.hard_link.Obj.write).F_Call_from.Add(X_str);
				}
				
				AL4.AL4_object.Object_assign_hard(ref X_Result, X_F.Obj);
				return X_Result;
			}
			catch (System.OutOfMemoryException X_e)
			{
				AL4.AL4_system.Any_exception(X_e);
				
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					// in child always throw
					throw;
				}
				
				// On out-of-memory at the top level, the none function is returned. Callers then
				// store that none reference as the called function.
				return C_Fun.NoneObj_C_Fun.hard_link;
			}
		}
		
		/// <summary>
		/// Checks only operation 7. A field that is not reached through a variable and whose
		/// variable has no F_In_type_ is reported. Every other operation passes without a check.
		/// </summary>
		public virtual void M_check_destination_was_simple(AL4.Ref_obj X_D)
		{
			switch (((C_Expr)X_D.Obj).F_Operation)
			{
				case 7:
					if (C_Fun.M_is_field_of_variable(((C_Expr)X_D.Obj).F_Arg1_))
					{
						return;
					}
					if (AL4.AL4_system.Is_none(((C_Var)((C_Expr)X_D.Obj).F_Var_arg.Obj).F_In_type_))
					{
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[233 + AL4_project.C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)((C_Expr)X_D.Obj).F_Var_arg.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[234 + AL4_project.C_Fun.First_localize_item_C_Fun]);
					}
					break;
			}
		}
		
		/// <summary>
		/// Returns X_E unchanged when it uses no local variables. Otherwise it returns a copy whose
		/// subexpressions are remapped. An object-variable node (operation 5) whose variable has no
		/// owning type is replaced by a node for the matching local variable.
		/// </summary>
		public virtual AL4.Ref_obj M_remap_local_var(AL4.Ref_obj X_E)
		{
			// This guard throws before the try block, so the counter is not incremented and the
			// finally block's decrement does not run for a call that is rejected here.
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			{
				throw new AL4.TooDeepRecursionException();
			}
			// Incremented after the guard and decremented in finally, so the counter tracks the
			// current nesting depth on every exit path inside the try.
			AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
			AL4.Ref_obj X_Result = C_Expr.NoneObj_C_Expr.hard_link;
			AL4.Ref_obj X_item = C_Expr.NoneObj_C_Expr.hard_link;
			AL4.Ref_obj X_copy = C_Expr.NoneObj_C_Expr.hard_link;
			AL4.Ref_obj X_ptr = C_Var.NoneObj_C_Var.hard_link;
			String X_string = ""; 
			try // catch System.OutOfMemoryException
			{
				// надо ли переделывать
				if (!C_Fun.M_local_vars_used_in(X_E))
				{
					// The original node is returned, not a copy, so the caller may end up sharing
					// it with the source tree.
					AL4.AL4_object.Object_assign_hard(ref X_Result, X_E.Obj);
					return X_Result;
				}
				
				// The copy takes the operation, sign, function and variable of X_E. The function
				// is held weakly and the variable hard, as in the original.
				AL4.AL4_object.Object_assign_hard(ref X_Result, C_Expr.New().Obj);
				((C_Expr)X_Result.Obj.write).F_Operation = ((C_Expr)X_E.Obj).F_Operation;
				((C_Expr)X_Result.Obj.write).F_Sign = ((C_Expr)X_E.Obj).F_Sign;
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Result.Obj.write).F_Fun_, ((C_Expr)X_E.Obj).F_Fun_.Obj);
				AL4.AL4_object.Object_assign_hard(ref ((C_Expr)X_Result.Obj.write).F_Var_arg, ((C_Expr)X_E.Obj).F_Var_arg.Obj);
				((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(X_Result);
				// Each child expression is remapped recursively and added to F_All_expr. A child
				// that needs no change comes back as the original node.
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Result.Obj.write).F_Arg1_, THIS.Do.M_remap_local_var(((C_Expr)X_E.Obj).F_Arg1_).Obj);
				((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Expr)X_Result.Obj).F_Arg1_);
				((C_Expr)X_Result.Obj).F_Arg1_.Ref_dec_weak();
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Result.Obj.write).F_Arg2_, THIS.Do.M_remap_local_var(((C_Expr)X_E.Obj).F_Arg2_).Obj);
				((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Expr)X_Result.Obj).F_Arg2_);
				((C_Expr)X_Result.Obj).F_Arg2_.Ref_dec_weak();
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Result.Obj.write).F_Arg3_, THIS.Do.M_remap_local_var(((C_Expr)X_E.Obj).F_Arg3_).Obj);
				((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Expr)X_Result.Obj).F_Arg3_);
				((C_Expr)X_Result.Obj).F_Arg3_.Ref_dec_weak();
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)X_Result.Obj.write).F_This_, THIS.Do.M_remap_local_var(((C_Expr)X_E.Obj).F_This_).Obj);
				((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Expr)X_Result.Obj).F_This_);
				((C_Expr)X_Result.Obj).F_This_.Ref_dec_weak();
				int32 i = 0;
				// The count is read once before the loop. Items are remapped in order, so the copy
				// keeps their positions.
				int32 n = ((C_Expr)X_E.Obj).F_Items_.Count;
				for (; i < n; i++)
				{
					AL4.AL4_object.Object_assign_hard(ref X_item, ((C_Expr)X_E.Obj).F_Items_.get_obj(i).Obj);
					// Every item processed lowers a shared global counter. Once it goes below
					// zero, check_long_operation is called.
					AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1;
					if (AL4.AL4_system.global_activity_counter < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					// Each remapped item is added to F_All_expr and then appended to the copy's
					// items.
					AL4.AL4_object.Object_assign_hard(ref X_copy, THIS.Do.M_remap_local_var(X_item).Obj);
					((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(X_copy);
					X_copy.Ref_dec_hard();
					((C_Expr)X_Result.Obj.write).F_Items_.Add(X_copy);
				}
				// только для переменных объекта
				if (((C_Expr)X_E.Obj).F_Operation != 5)
				{
					// Only operation 5 nodes are candidates for remapping to a local variable. All
					// other nodes return the copy.
					return X_Result;
				}
				// A variable that has an owning type is left as it is.
				if (!AL4.AL4_system.Is_none(((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_In_type_))
				{
					return X_Result;
				}
				// The local variable is looked up by the first entry of the variable's names, with
				// the second argument set to true.
				AL4.AL4_object.Object_assign_hard(ref X_ptr, THIS.Do.M_Find_local_var(((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Names.get_str(0), true).Obj);
				X_ptr.Ref_dec_hard();
				// If no local variable is found, an error is reported and the copy is returned
				// without remapping.
				if (AL4.AL4_system.Is_none(X_ptr))
				{
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[235 + AL4_project.C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[236 + AL4_project.C_Fun.First_localize_item_C_Fun]);
					return X_Result;
				}
				// If the second name entries differ, a warning is issued in the form "old -> new",
				// but the remapping still goes ahead.
				if (!((C_Var)X_ptr.Obj).F_Names.get_str(1).Equals(((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Names.get_str(1)))
				{
					// warning: выбор из другого класса
					X_string = AL4.AL4_system.Localize_str[237 + AL4_project.C_Fun.First_localize_item_C_Fun] + ": " + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Whole_name();
					X_string = X_string + " -> " + ((C_Var)X_ptr.Obj).Do.M_Whole_name();
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(X_string);
				}
				// If the types differ, a warning is issued unless the original type's first name
				// is "{}". The remapping goes ahead either way.
				if ((((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Type_.Obj != ((C_Var)X_ptr.Obj).F_Type_.Obj) && (!"{}".Equals(((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Names.get_str(0)))  )
				{
					// warning: смена типа
					X_string = AL4.AL4_system.Localize_str[238 + AL4_project.C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[239 + AL4_project.C_Fun.First_localize_item_C_Fun];
					X_string = X_string + ": " + ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Type_.Obj).Do.M_Whole_name();
					X_string = X_string + " != " + ((C_Type)((C_Var)X_ptr.Obj).F_Type_.Obj).Do.M_Whole_name();
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(X_string);
				}
				// The copy built above is replaced by a fresh operation 5 node for the local
				// variable. The earlier copy and its children stay in F_All_expr. The local
				// variable is then marked as used for writing.
				AL4.AL4_object.Object_assign_hard(ref X_Result, C_Expr.New().Obj);
				((C_Expr)X_Result.Obj.write).F_Operation = 5;
				AL4.AL4_object.Object_assign_hard(ref ((C_Expr)X_Result.Obj.write).F_Var_arg, X_ptr.Obj);
				((C_Var)X_ptr.Obj.write).F_Used_for_w = true;
				return X_Result;
			}
			catch (System.OutOfMemoryException X_e)
			{
				// Out-of-memory is reported, then rethrown from nested calls. At the top level,
				// the none expression is returned.
				AL4.AL4_system.Any_exception(X_e);
				
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					// in child always throw
					throw;
				}
				
				return C_Expr.NoneObj_C_Expr.hard_link;
			}
			catch (AL4.TooDeepRecursionException X_e)
			{
				// When a nested call is rejected by the recursion guard, the exception reaches
				// this handler in its caller. It is passed further up until the outermost call,
				// which reports it and returns the none expression.
				AL4.AL4_system.Any_exception(X_e);
				
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					// in child always throw
					throw;
				}
				return C_Expr.NoneObj_C_Expr.hard_link;
			}
			finally 
			{
				// Restores the depth counter and drops the locals' references on every exit from
				// the try block.
				AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
				X_item.Ref_dec_hard();
				X_copy.Ref_dec_hard();
				X_ptr.Ref_dec_hard();
			}
		}
		
	}
}
