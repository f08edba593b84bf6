/*
 * Translates expression nodes into C# source text. M_gen_expr picks a generator by the node's
 * operation kind and recurses through the other generators. Before that, it writes the node's
 * pending before-assignments into the output line list, ahead of the current statement.
 * M_gen_binary handles binary operators and hands comparisons to M_gen_compare, which chooses a
 * string, reference or plain form by the left operand's type kind. All three share generator state
 * on THIS (output lines, current statement line, expression depth, left-side flag), and each
 * temporary change is restored in a finally block.
 */
using System;
using AL4;
namespace AL4_project
{
	public partial class Methods_C_Generator:Methods_AL4_object
	{
		/// <summary>
		/// The global recursion counter is checked before it is incremented and is decremented in
		/// the finally block. An out-of-memory or too-deep error is reported, then rethrown while
		/// the counter is above 1; the call that sees a count of 1 or less returns an empty string
		/// instead.
		/// </summary>
		public virtual string M_gen_expr(Ref_obj X_E)
		{
			if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
			AL4_system.Recursion_counter++;
			string my_gen =  "";
			
			DynAStr tmp = new DynAStr();
			int i = 0;
			/* copy all data */
			DynAObjHard copy_of_expr = new DynAObjHard (C_Assign.NoneObj_C_Assign.hard_link);
			Ref_obj current_expr = (Ref_obj) C_Statement.NoneObj_C_Statement.hard_link;
			Ref_obj expr_as_assign = (Ref_obj) C_Assign.NoneObj_C_Assign.hard_link;
			string before = "";
			string after = "";
			Ref_obj parser = (Ref_obj) C_Parser.NoneObj_C_Parser.hard_link;
			try
			{
				/* we must clear before_exprs - no change it in future */
				if(X_E.Obj.F_Before_assign_.Count > 0)
				{
					// F_close_br is forced to false while the assignments are written and restored
					// in the finally block, even if generation throws.
					bool old_close_br = THIS.hard_link.Obj.F_close_br;
					try
					{
						THIS.hard_link.Obj.write.F_close_br = false;
						tmp.Delete_range(0, int.MaxValue);
						for(i = THIS.hard_link.Obj.F_line_current_statement; i < THIS.hard_link.Obj.F_o.Count; i++)
						{
							if(AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
							tmp.Add(THIS.hard_link.Obj.F_o.get_str(i));
						}
						
						for(i = THIS.hard_link.Obj.F_o.Count -1; i > THIS.hard_link.Obj.F_line_current_statement - 1; i--)
						{
							if(AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
							THIS.hard_link.Obj.F_o.Delete(i);
						}
						
						// The pending assignments are snapshotted into copy_of_expr because the
						// node's list is cleared before they are generated. Any re-entry into this
						// method for the same node then finds the list empty.
						copy_of_expr.Delete_range(0, int.MaxValue);
						for(int ttt8=0, tte8=X_E.Obj.F_Before_assign_.Count; ttt8<tte8; ttt8++) { AL4_object.Object_assign_hard(ref current_expr, X_E.Obj.F_Before_assign_.get_obj(ttt8).Obj);
							if(AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
							copy_of_expr.Add(AL4_system.As_obj(current_expr, C_Assign.NoneObj_C_Assign.hard_link));
						}
						
						X_E.Obj.F_Before_assign_.Clear();
						for(int ttt9=0, tte9=copy_of_expr.Count; ttt9<tte9; ttt9++) { AL4_object.Object_assign_hard(ref expr_as_assign, copy_of_expr.get_obj(ttt9).Obj);
							if(AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
							THIS.hard_link.Obj.write.F_o.Add(THIS.Do.M_generate_assign(expr_as_assign));
						}
						
						// The statement start moves past the inserted assignments. With 7 earlier
						// lines and 2 assignments it becomes 9, and the saved statement lines are
						// appended after them.
						THIS.hard_link.Obj.write.F_line_current_statement =  THIS.hard_link.Obj.F_o.Count;
						for(int ttt10=0, tte10=tmp.Count; ttt10<tte10; ttt10++) {  before = tmp.get_str(ttt10);
							if(AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
							THIS.hard_link.Obj.write.F_o.Add(before);
						}
						
						// The node's list is refilled from the snapshot, so it ends with the same
						// assignments it started with.
						for(int ttt11=0, tte11=copy_of_expr.Count; ttt11<tte11; ttt11++) { AL4_object.Object_assign_hard(ref expr_as_assign, copy_of_expr.get_obj(ttt11).Obj);
							if(AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
							X_E.Obj.write.F_Before_assign_.Add(expr_as_assign);
						}
					}
					finally
					{
						THIS.hard_link.Obj.write.F_close_br = old_close_br;
					}
				}
				/* now generate expr*/
				if(!"".Equals(X_E.Obj.F_Localize_n) && !THIS.hard_link.Obj.F_generating_localized_strings)
				{
					// A localized string becomes an index into the runtime table: the item index
					// plus the class's First_localize_item_ offset. For index 3 in class X this
					// gives "AL4_system.Localize_str[3 + X.First_localize_item_X]". It returns
					// before the depth change and the empty-result check.
					my_gen = "AL4_system.Localize_str[" + AL4_system.Str(X_E.Obj.F_Localize_i) + " + " + THIS.hard_link.Obj.F_Comp.Obj.F_Current_class.Obj.F_Final_name + ".First_localize_item_" + THIS.hard_link.Obj.F_Comp.Obj.F_Current_class.Obj.F_Final_name + "]" ;
					return my_gen;
				}
				
				// The replace-index marker is only a prefix. The bracket, not, logical-not and
				// minus branches below assign with "=" and so drop it.
				if(!"".Equals(X_E.Obj.F_Replace_index) ) my_gen = "/*R:"  + X_E.Obj.F_Replace_index + "*/";
				
				int old_level_expr = THIS.hard_link.Obj.F_level_expr;
				try
				{
					// The expression depth is raised for nested generators and restored in the
					// finally block.
					THIS.hard_link.Obj.write.F_level_expr = THIS.hard_link.Obj.F_level_expr + 1;
					// Function calls, operator function calls and question expressions all share
					// M_gen_fun_call.
					if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionBinary))		my_gen += THIS.Do.M_gen_binary(X_E);
					else
						if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionFunCall) || (bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionOpFunCall) || (bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionQuestion))	my_gen += THIS.Do.M_gen_fun_call(X_E);
						else
							if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionVariable)) { after =  THIS.Do.M_gen_variable(X_E);
								// A variable generated as "this" is rewritten to THIS.hard_link.
								if("this".Equals(after)) after = "THIS.hard_link";
								my_gen += after;
							}
							else
								if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionIndex)) my_gen +=  THIS.Do.M_gen_index(X_E);
								else
									if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionField)) my_gen +=  THIS.Do.M_gen_field(X_E);
									else
										if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionNewObj)) my_gen +=  THIS.Do.M_gen_new_obj(X_E);
										else
											if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionNewArray)) my_gen +=  THIS.Do.M_gen_array(X_E);
											else
												if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionAs)) my_gen +=  THIS.Do.M_gen_as_obj(X_E);
												else
													if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionConst)) { my_gen +=  THIS.Do.M_gen_const(X_E);
														// For a folded constant, the computed value is
														// appended as a comment after the constant's text.
														if(X_E.Obj.F_Calculated) my_gen +=  "/*CALC:"  + AL4_system.Str(X_E.Obj.F_Total_const) + "*/";
													}
													else
														if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionBrackets))		my_gen =  THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_);
														else
															if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionNot))		my_gen = "~"  +  THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_);
															else
																if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionNotLogic))		my_gen = "!"  + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_);
																else
																	if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionPlusMinus))		my_gen = "-"  + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_);
																	else
																		if((bool)(X_E.Obj.F_Operation == C_Expr.Const_ExpressionNONE))		THIS.hard_link.Obj.F_Comp.Obj.Do.M_Error(AL4_system.Localize_str[33 + C_Generator.First_localize_item_C_Generator]);
					// An empty result is reported as an error that names the operation and quotes
					// the source text at the node's line and position. The parser is moved there
					// temporarily and restored afterwards. A NONE operation reaches this point
					// too, so it reports two errors.
					if("".Equals(my_gen))
					{
						AL4_object.Object_assign_hard(ref parser, THIS.hard_link.Obj.F_Comp.Obj.F_Current_class.Obj.F_Parse.Obj);
						int old_line = parser.Obj.F_Line;
						try
						{
							parser.Obj.write.F_Line = X_E.Obj.F_At_line;
							int old_pos = parser.Obj.F_Pos;
							try
							{
								parser.Obj.write.F_Pos = X_E.Obj.F_At_pos;
								THIS.hard_link.Obj.F_Comp.Obj.Do.M_Error(AL4_system.Localize_str[34 + C_Generator.First_localize_item_C_Generator] + " (" + C_Generator.M_operation_descr(X_E) +  "):" + parser.Obj.Do.M_Next20());
							}
							finally
							{
								parser.Obj.write.F_Pos = old_pos;
							}
						}
						finally
						{
							parser.Obj.write.F_Line = old_line;
						}
					}
				}
				finally
				{
					THIS.hard_link.Obj.write.F_level_expr = old_level_expr;
				}
				// The returned text may be empty after an error.
				return my_gen;
			}
			catch(OutOfMemoryException e)
			{
				AL4_system.Any_exception(e);
				if(AL4_system.Recursion_counter > 1) throw;
				return "";
			}
			catch(TooDeepRecursionException e)
			{
				AL4_system.Any_exception(e);
				if(AL4_system.Recursion_counter > 1) throw;
				return "";
			}
			finally
			{
				// Besides the counter, the temporary lists are cleared and the hard references
				// taken by Object_assign_hard on the locals are released.
				AL4_system.Recursion_counter--;
				tmp.Clear();
				copy_of_expr.Clear();
				current_expr.Ref_dec_hard();
				expr_as_assign.Ref_dec_hard();
				parser.Ref_dec_hard();
			}
			
			
		}
		/// <summary>
		/// The operands of a binary operator are never generated as a left side. F_is_left_side is
		/// cleared here and restored on exit.
		/// </summary>
		public virtual string M_gen_binary(Ref_obj X_E)
		{
			
			string my_gen = "";
			Ref_obj expr = (Ref_obj) C_Expr.NoneObj_C_Expr.hard_link;
			/* parser */
			Ref_obj parser = (Ref_obj) C_Parser.NoneObj_C_Parser.hard_link;
			string operation = "";
			string arg1_gen = "";
			string arg2_gen = "";
			try
			{
				bool old_is_left_side = THIS.hard_link.Obj.F_is_left_side;
				try
				{
					THIS.hard_link.Obj.write.F_is_left_side = false;
					/* first for multiple + */
					if((bool)(X_E.Obj.F_Sign == 21) && X_E.Obj.F_Items_.Count > 0)
					{
						// A sign-21 node with items is a flattened sum, generated as "(a + b +
						// c)". Each item is followed by " + ", and the trailing separator is cut
						// before the closing parenthesis.
						my_gen = "(";
						for(int ttt12=0, tte12=X_E.Obj.F_Items_.Count; ttt12<tte12; ttt12++) { AL4_object.Object_assign_hard(ref expr, X_E.Obj.F_Items_.get_obj(ttt12).Obj);
							if(AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
							my_gen = my_gen + THIS.Do.M_gen_expr(expr) + " + ";
						}
						
						my_gen = AL4_system.Substring(my_gen, 0, my_gen.Length - 1 - 3 ) + ")";
						return my_gen;
					}
					
					switch(X_E.Obj.F_Sign)
					{
						case  C_Expr.Const_OperationOperLess :
								{
									// The parser is moved to the node so the error points at it,
									// then put back.
									AL4_object.Object_assign_hard(ref parser, THIS.hard_link.Obj.F_Comp.Obj.F_Current_class.Obj.F_Parse.Obj);
									int old_line = parser.Obj.F_Line;
									try
									{
										parser.Obj.write.F_Line = X_E.Obj.F_At_line;
										int old_pos = parser.Obj.F_Pos;
										try
										{
											parser.Obj.write.F_Pos = X_E.Obj.F_At_pos;
											THIS.hard_link.Obj.F_Comp.Obj.Do.M_Error("Attempt to compile undefined operation");
										}
										finally
										{
											parser.Obj.write.F_Pos = old_pos;
										}
									}
									finally
									{
										parser.Obj.write.F_Line = old_line;
									}
								}
								break;
							// Sign 1, and sign 21 without items, both produce "+".
							case  1 :
							case  21 : operation = "+";
								break;
							case  C_Expr.Const_OperationSubdivision : operation = "-";
								break;
							case  C_Expr.Const_OperationMultiplication : operation = "*";
								break;
							// Division goes through the runtime helper. The _int variant is used
							// only when both operands are Int32, so int a / int b gives
							// "AL4_system.Safe_div_int(a, b)". It returns directly and skips the
							// generic form.
							case  C_Expr.Const_OperationDivision : my_gen = "AL4_system.Safe_div";
								if((bool)(X_E.Obj.F_Arg1_.Obj.Do.M_Type_expr().Obj.F_Kind == C_Type.Int32) && (bool)(X_E.Obj.F_Arg2_.Obj.Do.M_Type_expr().Obj.F_Kind == C_Type.Int32)) my_gen += "_int";
								my_gen += "(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_) + ", " + THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_) + ")";
								return my_gen;
							// Remainder also uses a runtime helper and bypasses the generic
							// operand check.
							case  C_Expr.Const_OperationRest : my_gen = "AL4_system.Safe_rest(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_) + ", " + THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_) + ")";
								return my_gen;
							case  C_Expr.Const_OperationAnd : operation = "&";
								break;
							case  C_Expr.Const_OperationOr : operation = "|";
								break;
							case  C_Expr.Const_OperationXor : operation = "^";
								break;
							case  C_Expr.Const_OperationAndLogic : operation = "&&";
								break;
							case  C_Expr.Const_OperationOrLogic : operation = "||";
								break;
							case  C_Expr.Const_OperationContains :
							case  C_Expr.Const_OperationNotContains :
								// NotContains shares the Contains code and only adds a leading
								// "!". When the right operand is an array literal of one of the
								// listed type kinds, the test becomes ArrayContains(array, value),
								// with the operands swapped.
								if((bool)(X_E.Obj.F_Sign == C_Expr.Const_OperationNotContains)) my_gen = "!";
								/* now if second is Array and it is constant array the all becomes easy */
								if(X_E.Obj.F_Arg2_.Obj.F_Operation == C_Expr.Const_ExpressionNewArray && AL4_system.ArrayContains(new byte[]{ 1,3,4}, X_E.Obj.F_Arg2_.Obj.Do.M_Type_expr().Obj.F_Kind) ) { my_gen += "AL4_system.ArrayContains(" + THIS.Do.M_gen_const_array(X_E.Obj.F_Arg2_) + ", " + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_) + ")";
									return my_gen;
								}
								// For a non-constant string searched in a non-array, the Length>0
								// test keeps an empty left operand from matching, because .NET's
								// IndexOf("") returns 0. The left operand is generated once and its
								// text used twice, so its hoisted assignments are written once.
								if((bool)(X_E.Obj.F_Arg1_.Obj.Do.M_Type_expr().Obj.F_Kind == C_Type.Str) && !X_E.Obj.F_Arg2_.Obj.Do.M_Is_array() && !X_E.Obj.F_Arg1_.Obj.F_Is_const )
								{
									{ arg1_gen = THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_); my_gen += "(" + arg1_gen + ".Length>0 && "; my_gen += THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_); my_gen += ".IndexOf(" + arg1_gen + ")>=0)"; };
								}
								else 
								{
									{ my_gen += "(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_); my_gen += ".IndexOf(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_) + ")>=0)"; };
								}
								// Both IndexOf forms are wrapped in parentheses, so a leading "!"
								// negates the whole test.
								return my_gen;
							case  C_Expr.Const_OperationLike :
							case  C_Expr.Const_OperationNotLike :
								// Like and not-like call the runtime like_str helper, with "!"
								// prefixed for not-like.
								my_gen = "AL4_system.like_str" ;
								if((bool)(X_E.Obj.F_Sign == C_Expr.Const_OperationNotLike)) my_gen = "!" + my_gen;
								my_gen = my_gen + "("  + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_);
								my_gen = my_gen + ", " + THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_) + ")"	;
								return my_gen;
							// Every comparison operator is delegated with its C# operator text.
							case  C_Expr.Const_OperationEqual : my_gen = THIS.Do.M_gen_compare(X_E,"==");
								return my_gen;
							case  C_Expr.Const_OperationNotEqual : my_gen = THIS.Do.M_gen_compare(X_E,"!=");
								return my_gen;
							case  C_Expr.Const_OperationLess : my_gen = THIS.Do.M_gen_compare(X_E,"<");
								return my_gen;
							case  C_Expr.Const_OperationLessOrEqual : my_gen = THIS.Do.M_gen_compare(X_E,"<=");
								return my_gen;
							case  C_Expr.Const_OperationBigger : my_gen = THIS.Do.M_gen_compare(X_E,">");
								return my_gen;
							case  C_Expr.Const_OperationBiggerOrEqual : my_gen = THIS.Do.M_gen_compare(X_E,">=");
								return my_gen;
					}
					/* end of switch */
					arg1_gen = THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_);
					arg2_gen = THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_);
					// If either operand generated as empty, the empty result propagates so
					// M_gen_expr reports it.
					if("".Equals(arg1_gen) || "".Equals(arg2_gen))
					{
						my_gen = "";
						return my_gen;
					}
					// For example, a and b with "&" give "(a & b)".
					my_gen = "(" + arg1_gen + " " + operation + " " + arg2_gen + ")";
				}
				finally
				{
					THIS.hard_link.Obj.write.F_is_left_side = old_is_left_side;
				}
				return my_gen;
			}
			finally
			{
				// The references held by the loop variable and the parser local are released on
				// every exit path.
				expr.Ref_dec_hard();
				parser.Ref_dec_hard();
			}
		}
		/// <summary>
		/// The left operand's type kind alone decides the form, and X_S is inserted as the C#
		/// operator.
		/// </summary>
		public virtual string M_gen_compare(Ref_obj X_E,string X_S)
		{
			
			string my_gen = "";
			switch(X_E.Obj.F_Arg1_.Obj.Do.M_Type_expr().Obj.F_Kind)
			{
				// For strings, == and != map to Equals called on the right operand, with the left
				// text stripped of brackets: a == b gives "b.Equals(a)" and a != b gives
				// "!b.Equals(a)". Other operators use CompareTo, so a < b gives
				// "(a.CompareTo(b)<0)".
				case  C_Type.Str :
						{
							
							int ttt13 = -1;
							switch(X_S)
							{
								case  "==" : ttt13 = 0;
									break;
								case  "!=" : ttt13 = 1;
									break;
							}
							/* end of switch */
							switch(ttt13)
							{
									case  1 :
									case  0 : if(ttt13 == 1) my_gen = "!";
										my_gen += THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_);
										my_gen = my_gen + ".Equals(" + C_Generator.M_remove_br( THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_)) + ")";
										return my_gen;
								default:
										my_gen = "(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_);
										my_gen = my_gen + ".CompareTo(" + C_Generator.M_remove_br( THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_));
										my_gen = my_gen + ")" + X_S + "0)";
										return my_gen;
									
							} /* switch from su2 */
						} /* end of case */
					case  5 : case 6 :
						{
							
							// When both operands' F_Var_arg is the compiler's F_NONE_c object, the
							// result folds to a literal: "true" for == and "false" for !=.
							if(X_E.Obj.F_Arg1_.Obj.F_Var_arg.Obj == THIS.hard_link.Obj.F_Comp.Obj.F_NONE_c.Obj && X_E.Obj.F_Arg2_.Obj.F_Var_arg.Obj == THIS.hard_link.Obj.F_Comp.Obj.F_NONE_c.Obj )
							{
								
								int ttt14 = -1;
								switch(X_S)
								{
									case  "==" : ttt14 = 0;
										break;
									case  "!=" : ttt14 = 1;
										break;
								}
								/* end of switch */
								switch(ttt14)
								{
												case  0 :  my_gen = "true" ;
											return my_gen;
										case  1 :  my_gen = "false" ;
											return my_gen;
										default:
												my_gen = "?[unknown operation between to NONEs]?";
											return my_gen;
										
									} /* switch from su5 */
								}
								else 
								if((bool)(X_E.Obj.F_Arg1_.Obj.F_Var_arg.Obj == THIS.hard_link.Obj.F_Comp.Obj.F_NONE_c.Obj ) )
								{
									
									int ttt15 = -1;
									switch(X_S)
									{
										case  "==" : ttt15 = 0;
											break;
										case  "!=" : ttt15 = 1;
											break;
									}
									/* end of switch */
									switch(ttt15)
									{
													// When only one side is NONE, the other side is
													// tested with Is_none. Operators other than == and
													// != compare that bool against true.
													case  0 :  my_gen = "AL4_system.Is_none(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_) + ")" ;
												return my_gen;
											case  1 :  my_gen = "!AL4_system.Is_none(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_) + ")" ;
												return my_gen;
											default:
													my_gen = "(AL4_system.Is_none(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_) + ") " + X_S + " true)";
												return my_gen;
											
									} /* switch from su6 */
								}
								else 
								if((bool)(X_E.Obj.F_Arg2_.Obj.F_Var_arg.Obj == THIS.hard_link.Obj.F_Comp.Obj.F_NONE_c.Obj ) )
								{
									
									int ttt16 = -1;
									switch(X_S)
									{
										case  "==" : ttt16 = 0;
											break;
										case  "!=" : ttt16 = 1;
											break;
									}
									/* end of switch */
									switch(ttt16)
									{
													case  0 :  my_gen = "AL4_system.Is_none(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_) + ")" ;
												return my_gen;
											case  1 :  my_gen = "!AL4_system.Is_none(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_) + ")" ;
												return my_gen;
											default:
													my_gen = "(AL4_system.Is_none(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_) + ")" + X_S + " true)";
												return my_gen;
											
									} /* switch from su7 */
								}
								/* now it is is interface */
								my_gen = "(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_);
								// Otherwise the wrapped objects are compared through .Obj, so a ==
								// b gives "(a.Obj==b.Obj)".
								my_gen = my_gen + ".Obj" + X_S + THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_) + ".Obj)";
								return my_gen;
						} /* end of case */
					default:
						{
							
							// Every other type kind becomes a plain parenthesized infix with no
							// spaces, such as "(a<b)".
							my_gen = "(" + THIS.Do.M_gen_expr(X_E.Obj.F_Arg1_) + X_S;
							my_gen = my_gen +   THIS.Do.M_gen_expr(X_E.Obj.F_Arg2_) + ")";
							return my_gen;
						} /* end of case */
					} /* switch from su1 */
					
				}
				
				
			}
		}
