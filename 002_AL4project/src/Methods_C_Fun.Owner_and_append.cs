/*
 * Compiles the two postfix forms that attach an item to a container. M_compile_owner handles the
 * form after an already parsed expression: either a '>>' add-to-array target or an 'OWNED BY'
 * owner. M_compile_append handles a chain of '<<' items after a left-hand expression and turns
 * each item into statements in the given block. Both read and move the position of the function's
 * parser and report problems through error methods rather than by throwing. M_compile_append
 * changes the function's F_Assign_target and F_Appending_to_DB for the duration of the call and
 * restores them in finally blocks. Both swallow OutOfMemoryException after reporting it, unless
 * AL4_system.Recursion_counter exceeds 1.
 */
namespace AL4_project
{
	using AL4;

	public 
		partial class Methods_C_Fun : Methods_AL4_object
	{


		/// <summary>
		/// The next character after the expression X_E picks the form. With '&gt;', X_E is the item
		/// and the expression after '&gt;&gt;' becomes X_E.F_Array_. With 'O', the expression after
		/// 'OWNED BY' becomes X_E.F_Owned_. Any other character is reported as an error. Either
		/// recognized expression is also added to the function's F_All_expr list.
		/// </summary>
		public virtual  void M_compile_owner(Ref_obj X_E, Ref_obj X_Parse)
		{
			try
			{
				((C_Parser)(X_Parse.Obj)).Do.M_Skip_sp();
				// Mark is the position after skipped spaces, just before the operator. The
				// semantic checks below rewind to it so that M_Next20 in their error messages
				// shows text starting at the operator.
				long Mark = ((C_Parser)(X_Parse.Obj)).F_Pos;

				int Case = -1;

				// Only one character is inspected to choose the form; the full symbol or keywords
				// are then demanded by M_Wait.
				string __selector = (((C_Parser)(X_Parse.Obj)).Do.M_Next_char());

				// Appending "\0" to both sides and re-testing the selector inside each case makes
				// this an exact string match. Case stays -1 for any other character, which falls
				// through to the default error.
				switch (__selector + "\0")
				{
					case ">" + "\0":
						if ((__selector == (">")))
							Case = 0;
						break;

					case "O" + "\0":
						if ((__selector == ("O")))
							Case = 1;
						break;

					default:
						break;
				}

				switch (Case)
				{
					case 0:
						{
							((C_Parser)(X_Parse.Obj)).Do.M_Wait(">>");
							// The item must have type kind 5. Any other kind gets an error naming
							// its kind from C_Type.Names_E_kind_type, but compilation goes on.
							if (((C_Type)(((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj)).F_Kind != 5)
							{
								((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[318 + C_Fun.First_localize_item_C_Fun] + ": " + C_Type.Names_E_kind_type[((int)(((C_Type)(((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj)).F_Kind))]);
							}
							((C_Fun)(THIS.hard_link.Obj.write)).F_Has_add = true;
							// The target expression is parsed from the current position, linked
							// weakly into X_E.F_Array_ and held by the function's F_All_expr list.
							AL4_object.Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Array_, C_Expr.M_Recognize(X_Parse).Obj);
							((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(((C_Expr)(X_E.Obj)).F_Array_);
							((C_Expr)(X_E.Obj)).F_Array_.Ref_dec_weak();
							((C_Var)(((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).F_Var_arg.Obj.write)).F_Used_for_w = true;
							((C_Var)(((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).F_Var_arg.Obj.write)).F_Count_ref = (((C_Var)(((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).F_Var_arg.Obj)).F_Count_ref) + 1L;
							((C_Var)(((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).F_Var_arg.Obj.write)).F_Has_changing_size = true;

							// A container variable declared in debug code may only be added to
							// while the function itself is compiling debug code.
							if (((C_Var)(((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).F_Var_arg.Obj)).F_Declared_in_debug && !(((C_Fun)(THIS.hard_link.Obj)).F_Compiling_debug))
								((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[319 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)(((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).F_Var_arg.Obj)).Do.M_Whole_name() + " " + AL4_system.Localize_str[320 + C_Fun.First_localize_item_C_Fun]);

							// A weak target expression is rejected as the destination of the add.
							if (((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).Do.M_Is_weak())
								((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[321 + C_Fun.First_localize_item_C_Fun]);

							// NextPos is where parsing must resume after the target. The finally
							// block restores it even if a check throws, so rewinding to Mark for
							// error text never loses parser progress.
							long NextPos = ((C_Parser)(X_Parse.Obj)).F_Pos;
							try
							{
								((C_Parser)(X_Parse.Obj.write)).F_Pos = Mark;

								// The checks run in order and report at most one error. The target
								// must be an array and must not be fixed. If it is read-only, it
								// is accepted only when it comes from the class currently being
								// compiled.
								if (!(((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).Do.M_Is_array()))
									((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[322 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20());
								else
									if (((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).Do.M_Is_fixed())
										((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[323 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20());
									else
										if (((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).Do.M_Is_read_only()
											&& !(((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).Do.M_From_type(((C_Compiler)(C_Fun.M_comp(X_Parse).Obj)).F_Current_class)))

											((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[324 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20());

								// Item and array are checked for compatibility under the '>>'
								// operator name; M_compile_append makes the same check with '<<'.
								THIS.Do.M_Append_check_compat(((C_Expr)(X_E.Obj)).F_Array_, X_E, ">>");
							}
							finally
							{
								((C_Parser)(X_Parse.Obj.write)).F_Pos = NextPos;
							}

							// When the target variable is a parameter, it is also flagged as one
							// that is added to.
							if (((C_Var)(((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).F_Var_arg.Obj)).F_Is_param)
							{
								((C_Var)(((C_Expr)(((C_Expr)(X_E.Obj)).F_Array_.Obj)).F_Var_arg.Obj.write)).F_Used_to_add_to = true;
							}

							break;
						}

					case 1:
						{
							((C_Parser)(X_Parse.Obj)).Do.M_Wait("OWNED");
							((C_Parser)(X_Parse.Obj)).Do.M_Wait("BY");
							// The owner expression is linked weakly into X_E.F_Owned_ and kept in
							// the function's F_All_expr list.
							AL4_object.Object_assign_weak(ref ((C_Expr)(X_E.Obj.write)).F_Owned_, C_Expr.M_Recognize(X_Parse).Obj);
							((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(((C_Expr)(X_E.Obj)).F_Owned_);
							((C_Expr)(X_E.Obj)).F_Owned_.Ref_dec_weak();

							// As in the '>>' case, the parser is rewound to Mark only for error
							// text and restored to NextPos afterwards.
							long NextPos = ((C_Parser)(X_Parse.Obj)).F_Pos;
							try
							{
								((C_Parser)(X_Parse.Obj.write)).F_Pos = Mark;

								// The owner must have type kind 5: kind 6 gets its own message,
								// and any other kind gets a generic one with the following text.
								// The owned expression must then be neither an array access nor an
								// operation 2 expression. Only the first failing check is
								// reported.
								if (((C_Type)(((C_Expr)(((C_Expr)(X_E.Obj)).F_Owned_.Obj)).Do.M_Type_expr().Obj)).F_Kind == 6)
									((C_Parser)(X_Parse.Obj)).Do.M_Err( /* Fixed object can not own others*/(AL4_system.Localize_str[325 + C_Fun.First_localize_item_C_Fun]));
								else
									if (!(AL4_system.ArrayContains(new byte[] {5, 6}, ((C_Type)(((C_Expr)(((C_Expr)(X_E.Obj)).F_Owned_.Obj)).Do.M_Type_expr().Obj)).F_Kind
										)))
										((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[326 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20());
									else
										if (((C_Expr)(X_E.Obj)).Do.M_Is_array())
											((C_Parser)(X_Parse.Obj)).Do.M_Err( /* 'OWNED BY' and array access not together */(AL4_system.Localize_str[327 + C_Fun.First_localize_item_C_Fun]));
										else
											if (((int)(((C_Expr)(X_E.Obj)).F_Operation) == 2))
												((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[328 + C_Fun.First_localize_item_C_Fun]);
							}
							finally
							{
								((C_Parser)(X_Parse.Obj.write)).F_Pos = NextPos;
							}

							break;
						}

					// Reached when the character is neither '>' nor 'O'; the message shows the
					// text M_Next20 returns from the current position.
					default:
						((C_Parser)(X_Parse.Obj)).Do.M_Err("Waiting for an owner or add to array operation, but: " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20());
						break;

				}
			}
			catch (System.OutOfMemoryException __Exception)
			{
				AL4_system.Any_exception(__Exception);
				// The exception is reported and rethrown only when Recursion_counter is above 1;
				// otherwise this construct's compilation just ends.
				if ((AL4_system.Recursion_counter > 1))
					throw;
			}
		}

		/// <summary>
		/// Compiles 'left &lt;&lt; item &lt;&lt; item ...' from the function's own parser F_Parse.
		/// For each item it usually appends an add statement to X_Block, plus an optional trap
		/// call. For a DB read it delegates to a table's DB read translation, and for a non-array
		/// kind 5 left side it turns the statement into a write-method call.
		/// </summary>
		public virtual  void M_compile_append(Ref_obj X_Left, ArrayObjHard X_Block)
		{
			// Every local link starts as its type's None object, so the outer finally can release
			// each one unconditionally, whichever branch or early return was taken.
			Ref_obj LeftBase = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj LeftType = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj gui_class = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj fun_left_write = C_Fun.NoneObj_C_Fun.hard_link;
			bool Is_write_block = false;
			Ref_obj type_right = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj Right = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj curr_fun = C_Fun.NoneObj_C_Fun.hard_link;
			string Table_name = "";
			Ref_obj Table = C_Table.NoneObj_C_Table.hard_link;
			Ref_obj Ass = C_Assign.NoneObj_C_Assign.hard_link;
			Ref_obj expr_this = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj expr_true = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj expr_write_trap = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj expr_true1 = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj expr_comma_subs = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj ass_trap_write = C_Assign.NoneObj_C_Assign.hard_link;
			try
			{
			try
			{
				// F_Appending_to_DB is saved here and restored in a finally block, because the DB
				// branch sets it for the rest of the call.
				bool Save_DB_operation = ((C_Fun)(THIS.hard_link.Obj)).F_Appending_to_DB;

				try
				{

					Ref_obj Save_target = C_Expr.NoneObj_C_Expr.hard_link;
					// The caller's F_Assign_target is kept in Save_target and put back in the
					// finally block. While this call runs, X_Left is the target seen by the code
					// that parses the items.
					AL4_object.Object_assign_hard(ref Save_target, ((C_Fun)(THIS.hard_link.Obj)).F_Assign_target.Obj);
					try
					{
						AL4_object.Object_assign_hard(ref ((C_Fun)(THIS.hard_link.Obj.write)).F_Assign_target, X_Left.Obj);

						AL4_object.Object_assign_hard(ref LeftBase, ((C_Expr)(X_Left.Obj)).F_Arg1_.Obj);
						// Walks the F_Arg1_ chain, starting at X_Left's first argument, until it
						// hits an expression of type kind 5 or a None link; the walk is capped at
						// 2147483647 steps. For example, if the first argument has kind 3 and its
						// own first argument has kind 5, LeftBase ends at the latter.
						for (long Index = 0; Index <= 2147483646; Index++)
						{
							AL4_system.global_activity_counter--; if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							if (AL4_system.Is_none(LeftBase) || (((C_Type)(((C_Expr)(LeftBase.Obj)).Do.M_Type_expr().Obj)).F_Kind == 5))
								break;

							AL4_object.Object_assign_hard(ref LeftBase, ((C_Expr)(LeftBase.Obj)).F_Arg1_.Obj);
						}
						AL4_object.Object_assign_hard(ref LeftType, /* hard */(((C_Expr)(LeftBase.Obj)).Do.M_Type_expr().Obj));

						LeftType.Ref_dec_hard();

						// gui_class is the class currently being compiled. It serves the access
						// test below and the table lookup in the DB branch.
						AL4_object.Object_assign_hard(ref gui_class, /* hard */(((C_Compiler)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Compiler().Obj)).F_Current_class.Obj));

						// The Write lookup is made only for a plain, non-array variable whose type
						// is not an ancestor of the current class and whose F_Friends does not
						// contain the current class's first name.
						if (!AL4_system.Is_none(((C_Expr)(X_Left.Obj)).F_Var_arg) && !((C_Expr)(X_Left.Obj)).Do.M_Is_array() && !((C_Type)(gui_class.Obj)).Do.M_Is_descend(LeftType, C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse)) && ((C_Type)(LeftType.Obj)).F_Friends.IndexOf(((C_Type)(gui_class.Obj)).F_Names.get_str(0)) < 0)
						{
							AL4_object.Object_assign_hard(ref fun_left_write, /* hard */(((C_Type)(((C_Var)(((C_Expr)(X_Left.Obj)).F_Var_arg.Obj)).F_Type_.Obj)).Do.M_Search_fun("Write", 4, false).Obj));
							fun_left_write.Ref_dec_hard();

							// If the variable's type has kind 5 and its Write function takes
							// exactly one parameter, items are compiled against that parameter's
							// type. Otherwise a read-only left side is an error.
							if (((int)(((C_Type)(((C_Var)(((C_Expr)(X_Left.Obj)).F_Var_arg.Obj)).F_Type_.Obj)).F_Kind) == 5) && ((C_Fun)(fun_left_write.Obj)).F_Param.Count == 1)
							{
								Is_write_block = true;

								AL4_object.Object_assign_hard(ref type_right, /* hard */(((C_Var)(((C_Fun)(fun_left_write.Obj)).F_Param.get_obj(0).Obj)).F_Type_.Obj));
							}
							else
								if (((C_Expr)(X_Left.Obj)).Do.M_Is_read_only())
								THIS.Do.M_err( /* read only object is: ... */(AL4_system.Localize_str[329 + C_Fun.First_localize_item_C_Fun]));

						}

						((C_Fun)(THIS.hard_link.Obj.write)).F_Has_add = true;
						// The loop index is only a bound; each iteration must begin with '<<', and
						// the loop stops at the first one that does not. With Start_of_line 10 and
						// M_Last() 40, at most 31 items are processed.
						long Start_of_line = ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos;
						long Last_of_line_begin = ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Last()
							+ 1;

						for (long LineIndex = Start_of_line; LineIndex < Last_of_line_begin; LineIndex++)
						{
							AL4_system.global_activity_counter--; if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							if (!(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("<<")))
								break;

							{
								// Decides how the item is parsed. A kind 5 left side whose top
								// base type has the name '{DB}' switches to DB mode. Without a
								// Write block the item is parsed freely. With one, the parameter
								// type decides: a scalar kind goes through M_Recognize_typed, kind
								// 6 must match the parameter type object exactly, and kind 5 must
								// descend from it.
								if (((C_Type)(((C_Expr)(X_Left.Obj)).Do.M_Type_expr().Obj)).F_Kind == 5 && ((C_Type)(((C_Type)(((C_Expr)(X_Left.Obj)).Do.M_Type_expr().Obj)).Do.M_Top_base().Obj)).F_Names.IndexOf("{DB}") >= 0)
								{
									// DB operation here

									((C_Fun)(THIS.hard_link.Obj.write)).F_Appending_to_DB = true;

									// In DB mode F_Assign_target is cleared while the item is
									// parsed; the finally block still restores the caller's
									// target.
									AL4_object.Object_assign_hard(ref /* hard */(((C_Fun)(THIS.hard_link.Obj.write)).F_Assign_target), C_Expr.NoneObj_C_Expr.hard_link.Obj);

									AL4_object.Object_assign_hard(ref Right, /* hard */(C_Expr.M_Recognize(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj));

									((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(Right);
									Right.Ref_dec_hard();
								}
								else
									if (!Is_write_block)
								{

									AL4_object.Object_assign_hard(ref Right, /* hard */(C_Expr.M_Recognize(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj));

									((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(Right);
									Right.Ref_dec_hard();
								}
								else
									if (!AL4_system.ArrayContains(new byte[] {5,  6}, ((C_Type)(type_right.Obj)).F_Kind))
								{
									// scalár, és kiadtuk a tipust is

									AL4_object.Object_assign_hard(ref Right, /* hard */(C_Expr.M_Recognize_typed(((C_Fun)(THIS.hard_link.Obj)).F_Parse, ((C_Type)(type_right.Obj)).F_Kind).Obj));

									((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(Right);
									Right.Ref_dec_hard();
								}
								else
									if (((C_Type)(type_right.Obj)).F_Kind == 6)
								{
									// fix array

									AL4_object.Object_assign_hard(ref Right, /* hard */(C_Expr.M_Recognize(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj));

									((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(Right);
									Right.Ref_dec_hard();

									// This is a reference comparison: a fixed parameter type
									// accepts only an item whose type is that very C_Type object.
									if ((object)(((C_Expr)(Right.Obj)).Do.M_Type_expr().Obj) != (object)(type_right.Obj))
										THIS.Do.M_err(AL4_system.Localize_str[330 + C_Fun.First_localize_item_C_Fun]);
								}
								else
									if (((C_Type)(type_right.Obj)).F_Kind == 5)
								{
									// variable array, or dictionary

									AL4_object.Object_assign_hard(ref Right, /* hard */(C_Expr.M_Recognize(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj));

									((C_Fun)(THIS.hard_link.Obj)).F_All_expr.Add(Right);
									Right.Ref_dec_hard();

									// A variable-size parameter type accepts any item whose type
									// descends from it.
									if (!(((C_Type)(((C_Expr)(Right.Obj)).Do.M_Type_expr().Obj)).Do.M_Is_descend(type_right, ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Compiler())))
										THIS.Do.M_err( /* type incompatibility in lot ops */(AL4_system.Localize_str[331 + C_Fun.First_localize_item_C_Fun]));
								}


								// Right is None when no item could be recognized; the error then
								// shows the rest of the line.
								if (AL4_system.Is_none(Right))
									THIS.Do.M_err( /* Item type unknown for this append */(AL4_system.Localize_str[332 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Rest_of_line()));


								// prohibit f( 3 ) >> a, because f() is not debuggable in continuous step
								C_Expr.M_Check_structure_clone_dismiss(Right, ((C_Fun)(THIS.hard_link.Obj)).F_Parse);

								if (((C_Expr)(Right.Obj)).Do.M_Is_array())
									THIS.Do.M_err( /* Preventing (x>>a)>>b */(AL4_system.Localize_str[333 + C_Fun.First_localize_item_C_Fun]));

								// M_extract_new_operations runs with F_extract_if_no_assignments
								// forced true, and the old value is restored in finally. Any
								// statements it puts into X_Block come before the add statement
								// appended below.
								bool Save_extract_if_no_equal = ((C_Fun)(THIS.hard_link.Obj)).F_extract_if_no_assignments;
								try
								{
									((C_Fun)(THIS.hard_link.Obj.write)).F_extract_if_no_assignments = true;
									THIS.Do.M_extract_new_operations(Right, X_Block, 1);
								}
								finally
								{
									((C_Fun)(THIS.hard_link.Obj.write)).F_extract_if_no_assignments = Save_extract_if_no_equal;
								}


								// An item of kind 5 whose top base has the name '{DB}' is a DB
								// read. The syntax continues with ', BY TABLE name', the table is
								// looked up in the current class, and the table produces the
								// statements itself.
								if (((C_Type)(((C_Expr)(Right.Obj)).Do.M_Type_expr().Obj)).F_Kind == 5 && ((C_Type)(((C_Type)(((C_Expr)(Right.Obj)).Do.M_Type_expr().Obj)).Do.M_Top_base().Obj)).F_Names.IndexOf("{DB}") >= 0)
								{

									// x>>READ_PACKET, iish

									AL4_object.Object_assign_hard(ref curr_fun, /* hard */(((C_Compiler)(((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Compiler().Obj)).F_Current_fun.Obj));

									// When modifier flag 3 of the current function is set, the DB
									// read is an error; otherwise the function is marked as using
									// THIS.
									if (((C_Fun)(curr_fun.Obj)).F_Modifiers.get_bool(3))
										THIS.Do.M_err( /* Using DB operation in class method […] is forbidden, use fun […] */(AL4_system.Localize_str[334 + C_Fun.First_localize_item_C_Fun]));
									else
										((C_Fun)(THIS.hard_link.Obj.write)).F_This_used = true;


									((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Wait(",");
									((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Wait("BY");
									((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Wait("TABLE");

									Table_name = ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Ident();

									AL4_object.Object_assign_hard(ref Table, /* hard */(((C_Type)(gui_class.Obj)).Do.M_Find_table(Table_name).Obj));

									Table.Ref_dec_hard();

									((C_Table)(Table.Obj)).Do.M_Translate_read_from_db(X_Left, Right, X_Block);

									// Returning here skips the standard add. The finally blocks
									// still restore F_Assign_target and F_Appending_to_DB and
									// release every local.
									return;
								}

								// standard add

								AL4_object.Object_assign_hard(ref Ass, /* hard */(C_Assign.New().Obj));

								((C_Assign)(Ass.Obj.write)).F_Work = (int)(1);
								// The standard add is an assignment with F_Work 1 from Right into
								// X_Left. It is owned weakly by this function and tagged with its
								// current level and the parser's line, then constructed and queued
								// ahead of any trap call.
								AL4_object.Object_assign_hard(ref ((C_Assign)(Ass.Obj.write)).F_Dest, X_Left.Obj);
								AL4_object.Object_assign_weak(ref ((C_Assign)(Ass.Obj.write)).F_Function_, THIS.hard_link.Obj);
								((C_Assign)(Ass.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
								AL4_object.Object_assign_hard(ref ((C_Assign)(Ass.Obj.write)).F_Source, Right.Obj);
								((C_Assign)(Ass.Obj.write)).F_Line = ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line;
								((C_Assign)(Ass.Obj.write)).F_Pos = (int)(0);
								((C_Statement)(Ass.Obj)).Do.CONSTRUCT();



								// Ass is already queued at this point, so the non-array kind 5
								// branch below rewrites this queued statement in place rather than
								// adding another.
								X_Block.Add(Ass);



								if (((C_Expr)(X_Left.Obj)).Do.M_Is_array())
								{
									// For operations 7 and 5, the container variable is asked to
									// provide its traps before its F_Trap_add_ is tested below.
									if (AL4_system.ArrayContains(new byte[] {/* sorted pos */7, /* sorted pos-> write trap */5},
										((C_Expr)(X_Left.Obj)).F_Operation))
										((C_Var)(((C_Expr)(X_Left.Obj)).F_Var_arg.Obj)).Do.M_Provide_traps();



									// expr_this is the object the trap is called on: X_Left's
									// F_This_, or X_Left's first argument for operation 7.
									AL4_object.Object_assign_hard(ref expr_this, /* hard */(((C_Expr)(X_Left.Obj)).F_This_.Obj));

									if (((C_Expr)(X_Left.Obj)).F_Operation == 7)
										AL4_object.Object_assign_hard(ref expr_this, ((C_Expr)(X_Left.Obj)).F_Arg1_.Obj);

									if (AL4_system.ArrayContains(new byte[] {/* sorted pos */7, /* sorted pos-> write trap */5},
										((C_Expr)(X_Left.Obj)).F_Operation)
										&& !AL4_system.Is_none(((C_Var)(((C_Expr)(X_Left.Obj)).F_Var_arg.Obj)).F_Trap_add_))
									{
										// The trap call is emitted only when the variable has an
										// add trap and the compiler is debugging or has
										// F_TEST_value set. It is queued right after the add
										// statement.
										if (((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Debugging
											|| ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TEST_value)
										{
											// Builds the trap's arguments: an operation 11
											// expression over the compiler's TRUE_c constant, and
											// an operation 1, sign 2 expression that combines a
											// SYSFUN_Count call on X_Left with the N1_c constant.
											AL4_object.Object_assign_hard(ref expr_true, /* hard */(C_Expr.New().Owned_by(THIS.hard_link).Obj));

											((C_Expr)(expr_true.Obj.write)).F_Operation = (int)(11);



											AL4_object.Object_assign_hard(ref /* hard */(((C_Expr)(expr_true.Obj.write)).F_Var_arg), ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_TRUE_c.Obj);

											AL4_object.Object_assign_hard(ref expr_write_trap, /* hard */(C_Expr.New().Owned_by(THIS.hard_link).Obj));

											((C_Expr)(expr_write_trap.Obj.write)).F_Operation = (int)(4);
											AL4_object.Object_assign_weak(ref /* hard */(((C_Expr)(expr_write_trap.Obj.write)).F_Fun_), ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_SYSFUN_Count.Obj);
											((C_Expr)(expr_write_trap.Obj.write)).F_Items_.Add(X_Left);

											AL4_object.Object_assign_hard(ref expr_true1, /* hard */(C_Expr.New().Owned_by(THIS.hard_link).Obj));

											((C_Expr)(expr_true1.Obj.write)).F_Operation = (int)(11);



											AL4_object.Object_assign_hard(ref /* hard */(((C_Expr)(expr_true1.Obj.write)).F_Var_arg), ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_N1_c.Obj);

											AL4_object.Object_assign_hard(ref expr_comma_subs, /* hard */(C_Expr.New().Owned_by(THIS.hard_link).Obj));

											((C_Expr)(expr_comma_subs.Obj.write)).F_Operation = (int)(1);
											((C_Expr)(expr_comma_subs.Obj.write)).F_Sign = (int)(2);
											// Both operands are linked weakly; the expressions
											// themselves were created with
											// Owned_by(THIS.hard_link).
											AL4_object.Object_assign_weak(ref ((C_Expr)(expr_comma_subs.Obj.write)).F_Arg1_, expr_write_trap.Obj);
											AL4_object.Object_assign_weak(ref ((C_Expr)(expr_comma_subs.Obj.write)).F_Arg2_, expr_true1.Obj);

											// The trap statement has F_Work 0 and no destination.
											// Its source is an operation 2 expression calling
											// F_Trap_add_ on expr_this with the two arguments
											// built above.
											AL4_object.Object_assign_hard(ref ass_trap_write, /* hard */(C_Assign.New().Obj));

											((C_Assign)(ass_trap_write.Obj.write)).F_Work = (int)(0);
											AL4_object.Object_assign_hard(ref ((C_Assign)(ass_trap_write.Obj.write)).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
											AL4_object.Object_assign_weak(ref ((C_Assign)(ass_trap_write.Obj.write)).F_Function_, THIS.hard_link.Obj);
											((C_Assign)(ass_trap_write.Obj.write)).F_Line = ((C_Parser)(((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj)).F_Line;
											((C_Assign)(ass_trap_write.Obj.write)).F_Pos = (int)(0);
											((C_Assign)(ass_trap_write.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
											AL4_object.Object_assign_hard(ref ((C_Assign)(ass_trap_write.Obj.write)).F_Source, C_Expr.New().Obj);
											((C_Expr)(((C_Assign)(ass_trap_write.Obj)).F_Source.Obj.write)).F_Operation = (int)(2);
											AL4_object.Object_assign_weak(ref /* hard */((C_Expr)((C_Assign)(ass_trap_write.Obj)).F_Source.Obj.write).F_Fun_, ((C_Var)(((C_Expr)(X_Left.Obj)).F_Var_arg.Obj)).F_Trap_add_.Obj);
											AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(ass_trap_write.Obj)).F_Source.Obj.write)).F_This_, expr_this.Obj);
											((C_Expr)(((C_Assign)(ass_trap_write.Obj)).F_Source.Obj.write)).F_Items_.Add(expr_true);
											((C_Expr)(((C_Assign)(ass_trap_write.Obj)).F_Source.Obj.write)).F_Items_.Add(expr_comma_subs);
											((C_Statement)(ass_trap_write.Obj)).Do.CONSTRUCT();

											X_Block.Add(ass_trap_write);
										}
									}



									// Item and array are checked for compatibility in the '<<'
									// direction, and appending to a fixed array is rejected.
									THIS.Do.M_Append_check_compat(X_Left, Right, "<<");

									if (((C_Expr)(X_Left.Obj)).Do.M_Is_fixed())
										THIS.Do.M_err( /* Fixed object can not append item */(AL4_system.Localize_str[335 + C_Fun.First_localize_item_C_Fun]));


								}
								else
									if (((C_Type)(((C_Expr)(X_Left.Obj)).Do.M_Type_expr().Obj)).F_Kind == 5)
								{
									// A non-array left side of kind 5 turns the queued Ass into a
									// call of the left type's write method on X_Left, with Right
									// as its only argument. M_Call_method_write is then invoked
									// with that method.
									AL4_object.Object_assign_hard(ref fun_left_write, /* hard */(THIS.Do.M_search_write(((C_Expr)(X_Left.Obj)).Do.M_Type_expr()).Obj));

									fun_left_write.Ref_dec_hard();

									((C_Assign)(Ass.Obj.write)).F_Work = (int)(0 );
									AL4_object.Object_assign_hard(ref ((C_Assign)(Ass.Obj.write)).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
									AL4_object.Object_assign_hard(ref ((C_Assign)(Ass.Obj.write)).F_Source, C_Expr.New().Obj);
									((C_Expr)(((C_Assign)(Ass.Obj)).F_Source.Obj.write)).F_Operation = (int)(2);
									AL4_object.Object_assign_weak(ref /* hard */((C_Expr)((C_Assign)(Ass.Obj)).F_Source.Obj.write).F_Fun_, fun_left_write.Obj);
									AL4_object.Object_assign_weak(ref ((C_Expr)(((C_Assign)(Ass.Obj)).F_Source.Obj.write)).F_This_, X_Left.Obj);
									((C_Expr)(((C_Assign)(Ass.Obj)).F_Source.Obj.write)).F_Items_.Add(Right);

									THIS.Do.M_Call_method_write(fun_left_write);

									// This return ends the method after the current item.
									return;
								}
								else
									if (((C_Type)(((C_Expr)(X_Left.Obj)).Do.M_Type_expr().Obj)).F_Kind != 3)
								{
									// Any other left side must have type kind 3; if not, an error
									// is reported and the add statement stays in X_Block.
									THIS.Do.M_err( /* scalar add '>>' needs lvalue array */(AL4_system.Localize_str[336 + C_Fun.First_localize_item_C_Fun]));
								}
							}
						}
					}
					finally
					{
						// Restores the caller's assignment target on every exit, including the DB
						// and write-method returns.
						AL4_object.Object_assign_hard(ref ((C_Fun)(THIS.hard_link.Obj.write)).F_Assign_target, Save_target.Obj);
					}
				}
				finally
				{
					((C_Fun)(THIS.hard_link.Obj.write)).F_Appending_to_DB = Save_DB_operation;
				}
			}
			catch (System.OutOfMemoryException __Exception)
			{
				// As in M_compile_owner, the exception is rethrown only when Recursion_counter is
				// above 1.
				AL4_system.Any_exception(__Exception);
				if ((AL4_system.Recursion_counter > 1))
					throw;
				// Returning after the report still runs the outer finally, so all local links are
				// released.
				return;
			}
			}
			finally
			{
				// Each local link is released once here; locals never reassigned still hold their
				// None object.
				LeftBase.Ref_dec_hard();
				LeftType.Ref_dec_hard();
				gui_class.Ref_dec_hard();
				fun_left_write.Ref_dec_hard();
				type_right.Ref_dec_hard();
				Right.Ref_dec_hard();
				curr_fun.Ref_dec_hard();
				Table.Ref_dec_hard();
				Ass.Ref_dec_hard();
				expr_this.Ref_dec_hard();
				expr_true.Ref_dec_hard();
				expr_write_trap.Ref_dec_hard();
				expr_true1.Ref_dec_hard();
				expr_comma_subs.Ref_dec_hard();
				ass_trap_write.Ref_dec_hard();
			}
		}
	}
}
