/*
 * Parses one function modifier keyword from the source and records it on the function being
 * compiled. It reads an identifier and maps it to a flag index. Repeats produce a warning, and the
 * flag is set in F_Modifiers. Any arguments that modifier takes are then parsed, and finally the
 * whole accumulated flag set is checked for conflicting pairs. While this runs, the compiler's
 * current class is temporarily replaced by the parser's class and restored in a finally block. A
 * shared recursion counter guards nesting, and out-of-memory or too-deep-recursion errors are
 * swallowed only at the outermost level.
 */
namespace AL4_project
{
	public partial class Methods_C_Fun: AL4.Methods_AL4_object
	{
		/// <summary>
		/// Called once per modifier, so a function header with several modifiers calls it
		/// repeatedly. The flags set by earlier calls are what later calls check against. Results
		/// go only into fields of the function, its stored parameter, or the function named by POP.
		/// Problems are reported through parser errors and warnings rather than by return value.
		/// </summary>
		public virtual void M_Handle_modifier()
		{
			// The check runs before the increment and outside the try, so a throw here leaves the
			// counter unchanged and skips the decrement in the outer finally.
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();

			AL4.AL4_system.Recursion_counter++;

			// These locals live outside the try so the outer finally can release cl, super and
			// initval.
			long pos = 0;
			string m = "";
			byte sym = 0;
			string pair = "";
			long cnt = 0;
			// The three links start as the matching none objects, so the releases in the outer
			// finally have a link to act on even when no branch filled them.
			AL4.Ref_obj cl = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj super = C_Fun.NoneObj_C_Fun.hard_link;
			AL4.Ref_obj initval = C_Expr.NoneObj_C_Expr.hard_link;

			try
			{
				// Saves the compiler's current class so the inner finally can put it back after it
				// is replaced with the parser's class just below. Any early return inside the
				// inner try still restores it.
				AL4.Ref_obj tmp_0 = C_Type.NoneObj_C_Type.hard_link;
				AL4.AL4_object.Object_assign_hard(ref tmp_0, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
				try
				{   
				    AL4.AL4_object.Object_assign_hard
               		   (ref ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_class, 
               		    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj);
           		
				    // When the parser reports end of line, M_Fin is called before the keyword
				    // identifier is read.
				    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
				
				    // The position before the keyword is kept so RESTRICT and IF can rewind the
				    // parser and let M_check_restrictions_syntax read the keyword itself.
				    pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
				    pair = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
				
				    // Maps the keyword to a flag index in F_Modifiers. The numbers do not follow
				    // the order of the cases (REPLACE is 4, OPTIONAL is 5, PUSH is 12, WAIT is
				    // 16). RESTRICT, IF, PRIORITY and unknown keywords return inside this switch
				    // and set no flag.
				    switch (pair)
				    {
				        case "RECURSIVE":
				            sym = 0;

				            break;
				        case "NEW":
				            sym = 1;

				            break;
				        case "NATIVE":
				            sym = 2;

				            // NATIVE may be followed by a parenthesized dependency list, which
				            // M_handle_list_of_dependances reads before the closing parenthesis is
				            // required.
				            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("("))
				            {
				                THIS.Do.M_handle_list_of_dependances();
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
				            }

				            break;
				        case "STATIC":
				            sym = 3;

				            break;
				        case "OPTIONAL":
				            sym = 5;

				            break;
				        case "REPLACE":
				            sym = 4;

				            break;
				        case "DEPRECATED":
				            sym = 6;

				            break;
				        case "ABANDONED":
				            sym = 7;

				            break;
				        case "CALLBACK":
				            sym = 8;

				            break;
				        case "HANDLER":
				            sym = 9;

				            break;
				        case "UNCOOKED":
				            sym = 10;

				            break;
				        case "PUBLIC":
				            sym = 11;

				            // Marking an already public function PUBLIC only warns; the flag is
				            // still set below.
				            if (THIS.Do.M_Is_public())
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[(8) + (C_Fun.First_localize_item_C_Fun)]);
				            }
				
				            break;
				        case "POP":
				            sym = 13;

				            break;
				        case "STORE":
				            sym = 14;

				            break;
				        case "FORGET":
				            sym = 15;

				            break;
				        case "SETTER":
				            sym = 17;

				            // A second SETTER is an error here, and the general repeat warning
				            // after this switch fires as well, because flag 17 is already set.
				            if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(sym))
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(9) + (C_Fun.First_localize_item_C_Fun)]);
				            }

				            break;
				        case "OPERATORS":
				            sym = 18;

				            break;
				        case "WAIT":
				            sym = 16;

				            break;
				        case "TRAP":
				            sym = 19;

				            break;
				        case "DEBUG":
				            sym = 21;

				            break;
				        case "RESTRICT":
				        case "IF":
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = pos;
				            THIS.Do.M_check_restrictions_syntax();
				            return;

				        case "PUSH":
				            sym = 12;

				            break;
				        case "INLINE":
				            sym = 20;

				            break;
				        case "UNSUPPORTED":
				            sym = 22;

				            break;
				        // PRIORITY takes either LIKE(op), copying the priority that
				        // M_Priority_by_op gives for the operator text, or a plain number in
				        // parentheses. It requires exactly two parameters and a result, and a
				        // priority of 0 only warns. Since no flag is set, a second PRIORITY
				        // overwrites F_Priority without a repeat warning.
				        case "PRIORITY":
				            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("LIKE"))
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("(");
				                m = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to(")");
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
				                ((C_Fun)THIS.hard_link.Obj.write).F_Priority = C_Fun.M_Priority_by_op(m);
				            }
				            else
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("(");
				                ((C_Fun)THIS.hard_link.Obj.write).F_Priority = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
				            }

				            if (((C_Fun)THIS.hard_link.Obj).F_Param.Count != 2 || AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result))
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(10) + (C_Fun.First_localize_item_C_Fun)]);
				            }

				            if (((C_Fun)THIS.hard_link.Obj).F_Priority == 0)
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[(11) + (C_Fun.First_localize_item_C_Fun)]);
				            }

				            return;

				        // An unrecognized keyword is reported with its text appended, and nothing
				        // is recorded.
				        default:
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(12) + (C_Fun.First_localize_item_C_Fun)] + ": " + pair);
				            return;
				    }
				    /* switch (pair)*/
				
				    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(sym))
				    {
				        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[(13) + (C_Fun.First_localize_item_C_Fun)] + " " + (C_Fun.Names_E_fun_mod[sym]));
				    }

				    ((C_Fun)THIS.hard_link.Obj.write).F_Modifiers.set_bool(sym, true);

				    // The flag for this modifier is already set here, so the checks below that
				    // read F_Modifiers count the current modifier too.
				    switch (sym)
				    {
				        // RECURSIVE only calls M_Detect(6) on the function's class.
				        case 0: /* RECURSIVE */
				            ((C_Type)THIS.Do.M_Class().Obj).Do.M_Detect(6);

				            break;
				        case 3: /* STATIC */
				            // STATIC is an error on a function with an ancestor, and REPLACE below
				            // is an error on one without, so the two demand opposite ancestor
				            // states.
				            if (!AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Ancestor_))
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(14) + (C_Fun.First_localize_item_C_Fun)]);
				            }

				            break;
				        case 4: /* REPLACE */
				            if (AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Ancestor_))
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(15) + (C_Fun.First_localize_item_C_Fun)]);
				            }

				            break;
				        // DEPRECATED, ABANDONED and UNSUPPORTED all take a quoted message, as in
				        // ('text'), stored in F_Deprecate.
				        case 6: /* DEPRECATED */
				        case 7: /* ABANDONED */
				        case 22: /* UNSUPPORTED */
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("(");
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
				            // pos is taken after the opening quote. The text is cut from the
				            // source line at F_Line, from pos up to the parser position minus one
				            // after skipping to the closing quote.
				            pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to("'");
				            ((C_Fun)THIS.hard_link.Obj.write).F_Deprecate = AL4.AL4_system.Substring((((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line))), ((int)(pos)), ((int)((((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos - 1))));
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
				            // Counts how many of the three exclusive flags are set. For example,
				            // DEPRECATED then ABANDONED on one function gives cnt 2 on the second
				            // call and an error; a repeated DEPRECATED alone stays at 1 and only
				            // gets the repeat warning.
				            cnt = 0;

				            if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(6))
				            {
				                cnt++;
				            }

				            if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(7))
				            {
				                cnt++;
				            }

				            if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(22))
				            {
				                cnt++;
				            }

				            if (cnt > 1)
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(16) + (C_Fun.First_localize_item_C_Fun)]);
				            }

				            break;
				        // POP(name) links this function to the named function of the class.
				        case 13: /* POP */
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("(");
				            m = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();

				            // cl is the compiler's current class, which at this point is the
				            // parser's class assigned at the top of the try.
				            AL4.AL4_object.Object_assign_hard(ref cl, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
				            // The named function must be the last function of that class and must
				            // carry flag 12, which is PUSH. It then gets this function as its
				            // F_Pop_method_ through a weak link, and this function must have no
				            // parameters.
				            AL4.AL4_object.Object_assign_hard(ref super, ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_fun(m, true).Obj);
				            super.Ref_dec_hard();

				            if (!(object.ReferenceEquals((((C_Type)cl.Obj).F_Last_fun.Obj), (super.Obj))))
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(17) + (C_Fun.First_localize_item_C_Fun)]);
				            }

				            if (!(((C_Fun)super.Obj).F_Modifiers.get_bool(12)))
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(18) + (C_Fun.First_localize_item_C_Fun)] + " " + (((C_Fun)super.Obj).Do.M_Whole_name()) + " " + (AL4.AL4_system.Localize_str[(19) + (C_Fun.First_localize_item_C_Fun)]));
				            }

				            AL4.AL4_object.Object_assign_weak(ref ((C_Fun)super.Obj.write).F_Pop_method_, THIS.hard_link.Obj);

				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");

				            if (((C_Fun)THIS.hard_link.Obj).F_Param.Count > 0)
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(20) + (C_Fun.First_localize_item_C_Fun)]);
				            }

				            break;
				        // STORE gives the function at most one stored parameter, built as a new
				        // INT variable marked as both parameter and stored parameter. Its initial
				        // value comes from the compiler's M_EM1 unless an explicit value follows.
				        case 14: /* STORE */
				            if (!AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Stored_param))
				            {
				                THIS.Do.M_err(AL4.AL4_system.Localize_str[(21) + (C_Fun.First_localize_item_C_Fun)]);
				            }

				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("(");
				            // The variable is created and its type, owning function and initial
				            // value are filled in before CONSTRUCT is called on it; names are
				            // scanned only afterwards.
				            AL4.AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_Stored_param, C_Var.New().Obj);

				            ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
				            AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_INT.Obj);
				            AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj.write).F_In_fun_, THIS.hard_link.Obj);
				            ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj.write).F_Is_param = true;
				            ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj.write).F_Is_stored_param = true;
				            AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj.write).F_Initial_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).Do.M_EM1().Obj);
				            ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj).F_Initial_.Ref_dec_weak();
				            ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj).Do.CONSTRUCT();

				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj).F_Names, "");

				            // Each stored-parameter name is compared with the identifiers already
				            // known to the function, then added to them.
				            for (int names_count = ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj).F_Names.Count, k = 0; k < names_count; k++)
				            {
				                // A name already in F_all_id is reported, but it is still added,
				                // so the list can hold duplicates after an error.
				                m = ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj).F_Names.get_str(k);
				                // global_activity_counter is decremented on each pass, and
				                // check_long_operation runs once it goes below zero; the WAIT loop
				                // does the same.
				                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();

				                if (((C_Fun)THIS.hard_link.Obj).F_all_id.IndexOf(m) >= 0)
				                {
				                    THIS.Do.M_err(AL4.AL4_system.Localize_str[(22) + (C_Fun.First_localize_item_C_Fun)] + ": " + m);
				                }
				                ((C_Fun)THIS.hard_link.Obj.write).F_all_id.Add(m);
				            }

				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj).F_Names);
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj).F_Names);

				            // An optional INDEXING clause follows the names. It is either raw text
				            // up to a closing parenthesis or a type read by M_Scan_type, and it is
				            // stored in F_Type_indexing.
				            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("INDEXING"))
				            {
				                if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("("))
				                {
				                    ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj.write).F_Type_indexing = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to(")");
				                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
				                }
				                else
				                {
				                    ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj.write).F_Type_indexing = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
				                }
				            }

				            // With "= n", the integer is kept in F_Stored_initial_value and
				            // wrapped in a constant expression that replaces the initial value
				            // from M_EM1. For example, "= 5" gives a constant INT variable whose
				            // F_Int_c is 5.
				            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("="))
				            {
				                ((C_Fun)THIS.hard_link.Obj.write).F_Stored_initial_value = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer();

				                // The expression is owned by this function through Owned_by, while
				                // initval holds a hard link until the outer finally releases it.
				                AL4.AL4_object.Object_assign_hard(ref initval, C_Expr.New().Owned_by(THIS.hard_link).Obj);

				                ((C_Expr)initval.Obj.write).F_Operation = 11;
				                AL4.AL4_object.Object_assign_hard(ref ((C_Expr)initval.Obj.write).F_Var_arg, C_Var.New().Obj);
				                ((C_Var)((C_Expr)initval.Obj).F_Var_arg.Obj.write).F_Is_const = true;
				                ((C_Var)((C_Expr)initval.Obj).F_Var_arg.Obj.write).F_Line = 0;
				                AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)initval.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_INT.Obj);

				                ((C_Var)((C_Expr)initval.Obj).F_Var_arg.Obj.write).F_Int_c = ((C_Fun)THIS.hard_link.Obj).F_Stored_initial_value;
				                ((C_Var)((C_Expr)initval.Obj).F_Var_arg.Obj).Do.CONSTRUCT();

				                // The stored parameter keeps only a weak link to the new
				                // expression.
				                AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Stored_param.Obj.write).F_Initial_, initval.Obj);
				            }

				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");

				            break;
				        // FORGET is an error on a function that has a result.
				        case 15: /* FORGET */
				            if (!AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result))
				            {
				                THIS.Do.M_err(AL4.AL4_system.Localize_str[(23) + (C_Fun.First_localize_item_C_Fun)]);
				            }

				            break;
				        // SETTER must be followed by FOR and then either ".[]", which sets up the
				        // setter under the name ".", or an identifier naming what it sets.
				        case 17: /* SETTER */
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("FOR");

				            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("."))
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("[");
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
				                THIS.Do.M_setup_setter(".");
				            }
				            else
				            {
				                THIS.Do.M_setup_setter(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident());
				            }

				            break;
				        case 18: /* OPERATORS */
				            THIS.Do.M_Operators_modifier();

				            break;
				        // TRAP requires no result and at most two parameters. Zero or one
				        // parameter passes without a type check.
				        case 19: /* TRAP */
				            if (!AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result))
				            {
				                THIS.Do.M_err(AL4.AL4_system.Localize_str[(24) + (C_Fun.First_localize_item_C_Fun)]);
				            }
				            else if (((C_Fun)THIS.hard_link.Obj).F_Param.Count > 2)
				            {
				                THIS.Do.M_err(AL4.AL4_system.Localize_str[(25) + (C_Fun.First_localize_item_C_Fun)]);
				            }
				            else if (((C_Fun)THIS.hard_link.Obj).F_Param.Count == 2)
				            {
				                // With two parameters, either the first is INT, or the first is
				                // {bool} and the second is INT. For example, (INT, any type) and
				                // ({bool}, INT) pass, while ({bool}, STR) fails.
				                bool ok = ("INT" == (((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Type_n));
				                ok = ok || 
				                   ("{bool}" == (((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Type_n)) && 
				                   ("INT" == (((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(1).Obj).F_Type_n));
				                ok = ok && AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result);

				                if (!ok)
				                {
				                    // The error lists the kind names of both parameter types.
				                    THIS.Do.M_err(AL4.AL4_system.Localize_str[(26) + (C_Fun.First_localize_item_C_Fun)] + " " + 
				                        AL4.AL4_system.Localize_str[(27) + (C_Fun.First_localize_item_C_Fun)] + ":(" + 
				                        (C_Type.Names_E_kind_type[((C_Type)((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind]) + ", " + 
				                        (C_Type.Names_E_kind_type[((C_Type)((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(1).Obj).F_Type_.Obj).F_Kind]) + ")");
				                }
				            }

				            break;
				        // WAIT reads a parenthesized, comma-separated list of identifiers into
				        // F_Wait_names_f.
				        case 16: /* WAIT */
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("(");
				            long start_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
				            // The span from start_pos to M_Last plus one bounds the number of
				            // passes. The loop also stops at the first identifier not followed by
				            // a comma, and when the span is empty no identifier is read.
				            long end_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
				            end_pos++;

				            for (long k = start_pos; k < end_pos; k++)
				            {
				                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();

				                ((C_Fun)THIS.hard_link.Obj.write).F_Wait_names_f.Add(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident());

				                if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")) break;
				            }

				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");

				            break;
				        // INLINE alone only sets the flag. INLINE(TRUE) also sets
				        // F_Error_if_not_inlined, and any other text inside the parentheses fails
				        // M_Wait.
				        case 20: /* INLINE */
				            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("("))
				            {
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("TRUE");
				                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
				                ((C_Fun)THIS.hard_link.Obj.write).F_Error_if_not_inlined = true;
				            }

				            break;
				    }
				    /* switch (sym)*/

				    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2) && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(0))
				    {
				        // NATIVE with RECURSIVE is rejected. These pair checks read the whole
				        // accumulated flag set after every modifier, so a pair is found whichever
				        // of the two comes first and is reported again on each later modifier of
				        // the same function.
				        THIS.Do.M_err(AL4.AL4_system.Localize_str[(28) + (C_Fun.First_localize_item_C_Fun)]);
				    }

				    // POP, STORE and FORGET each conflict with STATIC.
				    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(13) && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3))
				    {
				        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(29) + (C_Fun.First_localize_item_C_Fun)]);
				    }

				    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(14) && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3))
				    {
				        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(30) + (C_Fun.First_localize_item_C_Fun)]);
				    }

				    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(15) && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3))
				    {
				        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(31) + (C_Fun.First_localize_item_C_Fun)]);
				    }

				    // FORGET and REPLACE may not be combined.
				    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(15) && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(4))
				    {
				        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(32) + (C_Fun.First_localize_item_C_Fun)]);
				    }

				    // STATIC conflicts with SETTER, and the next check also rejects STATIC with
				    // REPLACE or OPTIONAL.
				    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3) && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(17))
				    {
				        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(33) + (C_Fun.First_localize_item_C_Fun)]);
				    }

				    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3))
				    {
				        if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(4) || ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(5))
				        {
				            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(34) + (C_Fun.First_localize_item_C_Fun)]);
				        }
				    }

				    // INLINE conflicts with RECURSIVE, and the two checks below add NATIVE and
				    // NEW.
				    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(20) && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(0))
				    {
				        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(35) + (C_Fun.First_localize_item_C_Fun)]);
				    }

				    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(20) && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2))
				    {
				        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(36) + (C_Fun.First_localize_item_C_Fun)]);
				    }

				    if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(20) && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(1))
				    {
				        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[(37) + (C_Fun.First_localize_item_C_Fun)]);
				    }
				}
				finally
				{
				    // Restores the class saved in tmp_0, whether the inner block finished,
				    // returned early or threw.
				    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_class, tmp_0.Obj);
				}
			}
			catch (System.OutOfMemoryException anon)
			{
				// The counter still includes this call here, so a value above 1 means an enclosing
				// call exists and the exception is passed up. At the outermost level it is only
				// reported through Any_exception and the method returns.
				AL4.AL4_system.Any_exception(anon);
				if (AL4.AL4_system.Recursion_counter > 1) { throw; };
				return;
			}
			catch (AL4.TooDeepRecursionException anon)
			{
				// Handled the same way as out of memory, so deep recursion unwinds to the
				// outermost call before being swallowed.
				AL4.AL4_system.Any_exception(anon);
				if (AL4.AL4_system.Recursion_counter > 1) { throw; };
				return;
			}
			finally
			{
				// Undoes the increment made after the guard on every exit path that entered the
				// try, then releases the three hard links held by the locals.
				AL4.AL4_system.Recursion_counter--;

				cl.Ref_dec_hard();
				super.Ref_dec_hard();
				initval.Ref_dec_hard();
			}
		}
	}
}
