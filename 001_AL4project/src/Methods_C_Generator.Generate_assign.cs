/*
 * Builds the C# statement text for one assignment node and returns it as a string, choosing an
 * output shape from the destination's operation, its type kind and whether it is an array, weak or
 * fixed. M_generate_assign does the dispatch and calls M_gen_obj_expr to format object-valued
 * sources and M_finish_assign_object to append follow-up lines. The three methods share generator
 * state: F_is_left_side is raised while destination text is generated and restored in a finally,
 * F_close_br is consumed and cleared after the source is written, and F_spaces supplies
 * indentation. A global recursion counter is raised on entry to M_generate_assign and lowered in
 * its finally.
 */
using AL4;
using System;


namespace AL4_project {
	/* ********************************** */
	/* class Methods_C_Generator */
	/* ********************************** */
	
	
	public partial class Methods_C_Generator : Methods_AL4_object
	{
	
	/// <summary>
	/// Returns the generated text for assignment X_A, or an empty string when the node is skipped.
	/// On out-of-memory or too-deep recursion the error is reported through Any_exception and
	/// rethrown, unless the counter is 1 or below, in which case an empty string is returned.
	/// </summary>
	public virtual string M_generate_assign(Ref_obj X_A)
	{
		// The depth check throws before the counter is raised and before the try is entered, so a
		// rejected call leaves the counter unchanged.
		if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
			throw new TooDeepRecursionException();
		};
		AL4_system.Recursion_counter++;
		
		{
			string Result = "";
			string S_2 = "";
			bool IS_array = false;
			// T_dest holds the destination's type and T_source holds the type of the destination's
			// first argument; both start as the none link and are released in the finally.
			Ref_obj T_dest = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj T_source = C_Type.NoneObj_C_Type.hard_link;
			bool IS_fixed = false;
			string Tmp = "";
			try{{
				if (((C_Assign) X_A.Obj).F_Ignore) {
					return Result;
				};
				// Emits nothing when neither test nor debugging mode is on, the source's function
				// has modifier 19 set, and that function is the F_Trap_add_ of its own trap field.
				if (((C_Compiler) THIS.F_Comp.Obj).F_TEST_value == false &&  ((C_Compiler) THIS.F_Comp.Obj).F_Debugging == false &&  ((C_Fun) ((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Fun_.Obj).F_Modifiers.get_bool(19) &&  (object) ((C_Var) ((C_Fun) ((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Fun_.Obj).F_Trap_field.Obj).F_Trap_add_.Obj == (object) ((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Fun_.Obj) {
					return Result;
				};
				// Destination-specific forms apply only when a destination exists and is not the
				// compiler's NONE constant; otherwise only indentation is written and the source
				// becomes a bare statement.
				if ( ! (AL4_system.Is_none(((C_Assign) X_A.Obj).F_Dest)) &&  (object) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Var_arg.Obj != (object) ((C_Compiler) THIS.F_Comp.Obj).F_NONE_c.Obj) {
					// An indexed destination (operation 6) of kind 5 or 6 becomes a set_obj call
					// on the container, e.g. "<container>.set_obj((int)(<index>), <value>);" when
					// F_Int32 is false.
					if (AL4_system.ArrayContains(new byte[]{(byte) 5, 6},  ((C_Type) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind) &&  ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Operation == 6) {
						// The left-side flag is saved, forced true while the container is
						// generated, and restored in finally even if generation throws.
						bool X_left_side = THIS.F_is_left_side;
						try{  {
							((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) true;
							Result += THIS.F_spaces + THIS.Do.M_gen_expr(((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_) + ".set_obj(";
						}}finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) X_left_side;}; 
						if (((C_Compiler) THIS.F_Comp.Obj).F_Int32 == false) {
							Result += "(int)";
						};
						Result += "(" + THIS.Do.M_gen_expr(((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg2_) + "), ";
						S_2 = THIS.Do.M_gen_obj_expr(((C_Assign) X_A.Obj).F_Source,  ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Type_expr());
						// A kind 6 value is passed through Structure_any.Clone, so the container
						// receives a copy rather than the source object.
						if (((C_Type) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind == 6) {
							S_2 = (string) "((Structure_any)" + S_2 + ".Obj).Clone()";
						};
						Result += S_2 + ");";
						// When the source has operation 2, a reference decrement on the
						// destination follows: Ref_dec_weak for a weak destination, Ref_dec_hard
						// otherwise.
						if (((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Operation == 2 &&  ! (((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Is_weak())) {
							Result += "\r\n" + THIS.F_spaces + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest) + ".Ref_dec_hard();";
						};
						if (((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Operation == 2 &&  ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Is_weak()) {
							Result += "\r\n" + THIS.F_spaces + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest) + ".Ref_dec_weak();";
						};
						Result += THIS.Do.M_finish_assign_object(X_A);
						return Result;
					};
					// IS_array first holds "destination is not an array"; after the type is known
					// it becomes true only for a non-array destination of kind 5 or 6, which is
					// written through Object_assign_weak or Object_assign_hard by reference.
					IS_array =  ! ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Is_array();
					AL4_object.Object_assign_hard(ref T_dest,  ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj);
					T_dest.Ref_dec_hard();
					IS_array = IS_array? AL4_system.ArrayContains(new byte[]{(byte) 5, 6}, ((C_Type) T_dest.Obj).F_Kind) : false;
					if (IS_array) {
						Result += THIS.F_spaces + "AL4_object.Object_assign_";
						if (((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Is_weak()) {
							Result += "weak";
						} else {
							Result += "hard";
						};
						bool X_left_side2 = THIS.F_is_left_side;
						try{  {
							((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) true;
							Result += "(ref " + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest);
						}}finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) X_left_side2;}; 
						Result += ", " + THIS.Do.M_gen_obj_expr(((C_Assign) X_A.Obj).F_Source, T_dest);
						Result += ".Obj);" + THIS.Do.M_finish_assign_object(X_A);
						// Sources with operation 2, 3 or 4 are followed by a matching weak or hard
						// decrement on the destination after the assign and its finishing lines.
						if (AL4_system.ArrayContains(new byte[]{(byte) 2, 3, 4},  ((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Operation)) {
							Result += "\r\n" + THIS.F_spaces + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest) + ".Ref_dec_";
							if (((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Is_weak()) {
								Result += "weak";
							} else {
								Result += "hard";
							};
							Result += "();";
						};
						return Result;
					};
					// A doubly indexed destination a[i][j] becomes "a.set_str((i),
					// AL4_system.Change_single_symbol(a.get_str((i)), (j), src));" when F_Int32 is
					// true, replacing one symbol inside the stored string.
					if (((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Operation == 6 &&  ((C_Expr) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Operation == 6) {
						bool X_left_side3 = THIS.F_is_left_side;
						try{  {
							((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) true;
							Result += THIS.F_spaces + THIS.Do.M_gen_expr(((C_Expr) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg1_);
							Result += ".set_str(";
							if (((C_Compiler) THIS.F_Comp.Obj).F_Int32 == false) {
								Result += "(int)";
							};
							Result += "(" + THIS.Do.M_gen_expr(((C_Expr) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg2_) + "), AL4_system.Change_single_symbol(";
						}}finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) X_left_side3;}; 
						// The get_str read is generated after the left-side scope ends, so the
						// container appears there as a right-side expression.
						Result += THIS.Do.M_gen_expr(((C_Expr) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg1_);
						Result += ".get_str(";
						if (((C_Compiler) THIS.F_Comp.Obj).F_Int32 == false) {
							Result += "(int)";
						};
						Result += "(" + THIS.Do.M_gen_expr(((C_Expr) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg2_) + ")), ";
						if (((C_Compiler) THIS.F_Comp.Obj).F_Int32 == false) {
							Result += "(int)";
						};
						Result += "(" + THIS.Do.M_gen_expr(((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg2_) + ")";
						Result += ", " + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Source) + "));";
						return Result;
					};
					// Indexing into a non-array value of kind 3 reassigns the whole variable as
					// Change_single_symbol(variable, index, source).
					if (((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Operation == 6 &&  ! ((C_Expr) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).Do.M_Is_array() &&  ((C_Type) T_dest.Obj).F_Kind == 3) {
						bool X_left_side4 = THIS.F_is_left_side;
						try{  {
							((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) true;
							Result += THIS.F_spaces + THIS.Do.M_gen_expr(((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_);
							Result += " = AL4_system.Change_single_symbol(";
						}}finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) X_left_side4;}; 
						Result += THIS.Do.M_gen_expr(((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_) + ", ";
						if (((C_Compiler) THIS.F_Comp.Obj).F_Int32 == false) {
							Result += "(int)";
						};
						Result += "(" + THIS.Do.M_gen_expr(((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg2_) + "), ";
						Result += THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Source) + ");";
						return Result;
					};
					// An element of kind 3 reached through an array is a plain assignment; if
					// F_close_br is set, the destination text left a call open, so the source is
					// closed with ");" and the flag is cleared.
					if (((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Operation == 6 &&  ((C_Type) T_dest.Obj).F_Kind == 3 &&  ((C_Expr) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).Do.M_Is_array()) {
						bool X_left_side5 = THIS.F_is_left_side;
						try{  {
							((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) true;
							Result += THIS.F_spaces + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest);
						}}finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) X_left_side5;}; 
						if ( ! (THIS.F_close_br)) {
							Result += " = " + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Source) + ";";
						} else {
							Result += THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Source) + ");";
							((C_Generator) THIS.hard_link.Obj.write).F_close_br = (bool) false;
						};
						return Result;
					};
					AL4_object.Object_assign_hard(ref T_source,  ((C_Expr) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
					T_source.Ref_dec_hard();
					// For operation 7 with a destination of kind 5 or 6 and an owner of kind 5
					// whose type has destructors, the statement is prefixed with "if
					// (!(<owner>.Obj.Is_NONE_object)", so it runs only when the owner is not NONE;
					// ".Obj" is left out when the text so far ends with "Result" or "(Result)".
					if (((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Operation == 7) {
						if (AL4_system.ArrayContains(new byte[]{(byte) 5, 6},  ((C_Type) T_dest.Obj).F_Kind) &&  ((C_Type) T_source.Obj).F_Kind == 5 &&  ((C_Type) T_source.Obj).Do.M_Has_destructors()) {
							Result += THIS.F_spaces + "if (!(";
							Result += THIS.Do.M_gen_expr(((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Arg1_) + ")";
							if ( ! (C_String_functions.M_Ending(Result, (string) "(Result)") || C_String_functions.M_Ending(Result, (string) "Result"))) {
								Result += ".Obj";
							};
							Result += ".Is_NONE_object)\r\n";
						};
					};
					// This left-side scope covers all destination output below; inner blocks lower
					// the flag while writing type names and source operands and restore it in
					// their own finally.
					bool X_left_side6 = THIS.F_is_left_side;
					try{  {
						((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) true;
						// A fixed destination whose source has operation 6 with a third argument
						// is disposed and then rebuilt with "new" from the type text generated
						// with "AF" and the three source arguments.
						if (((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Is_fixed() && ((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Operation == 6 &&  ! (AL4_system.Is_none(((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Arg3_))) {
							Result += THIS.F_spaces + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest) + ".Dispose();\r\n";
							Result += THIS.F_spaces + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest) + " = ";
							bool X_left_side2 = THIS.F_is_left_side;
							try{  {
								((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) false;
								Result += "new " + THIS.Do.M_type_gen(T_dest, "AF");
								Result += "(" + THIS.Do.M_gen_expr(((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Arg1_) + ", ";
								if (((C_Compiler) THIS.F_Comp.Obj).F_Int32 == false) {
									Result += "(int)";
								};
								Result += "(" + THIS.Do.M_gen_expr(((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Arg2_) + "), ";
								if (((C_Compiler) THIS.F_Comp.Obj).F_Int32 == false) {
									Result += "(int)";
								};
								Result += "(" + THIS.Do.M_gen_expr(((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Arg3_) + "));";
								return Result;
							}}finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) X_left_side2;}; 
						};
						if (((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Is_array()) {
							// Assigning NONE to an array (no source, or a source constant equal to
							// "NONE") registers the variable in F_do_not_release and emits Nullify
							// for a fixed array or Clear otherwise.
							if (AL4_system.Is_none(((C_Assign) X_A.Obj).F_Source) || "NONE".Equals(((C_Var) ((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Constant_value)) {
								((C_Generator) THIS.hard_link.Obj.write).F_do_not_release.Add(((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Var_arg);
								if (((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Is_fixed()) {
									Result += THIS.F_spaces + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest) + ".Nullify();";
								} else {
									Result += THIS.F_spaces + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest) + ".Clear();";
								};
								return Result;
							};
						};
						// Any other array assignment casts the source to the array type text
						// produced with "A" plus M_F_if(IS_fixed).
						if (((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Is_array()) {
							Result += THIS.F_spaces + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest) + " = (";
							IS_fixed = ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Is_fixed();
							bool X_left_side3 = THIS.F_is_left_side;
							try{  {
								((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) false;
								Result += THIS.Do.M_type_gen(T_dest, "A" + C_Generator.M_F_if(IS_fixed));
								Result += ")" + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Source) + ";";
								return Result;
							}}finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) X_left_side3;}; 
						};
						// The remaining cases write only the destination here; " = " follows
						// unless F_close_br is set or the source is absent.
						Result += THIS.F_spaces + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest);
					}}finally{((C_Generator) THIS.hard_link.Obj.write).F_is_left_side = (bool) X_left_side6;}; 
					if ( ! (THIS.F_close_br) &&  ! (AL4_system.Is_none(((C_Assign) X_A.Obj).F_Source))) {
						Result += " = ";
					};
					// A destination variable marked as a stored parameter receives an (int) cast
					// on the value.
					if (((C_Var) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Is_stored_param) {
						Result += "(int)";
					};
				} else {
					Result += THIS.F_spaces;
				};
				if ( ! (AL4_system.Is_none(((C_Assign) X_A.Obj).F_Source))) {
					// X_dest keeps the original destination so the finally can put it back after
					// the dummy branch replaces F_Dest.
					Ref_obj X_dest = C_Expr.NoneObj_C_Expr.hard_link;
					AL4_object.Object_assign_hard(ref X_dest,  ((C_Assign) X_A.Obj).F_Dest.Obj);
					try{  {
						// If only whitespace has been produced and the source operation is not 2,
						// 3 or 4, the value is captured in a fresh local. For example, with
						// F_dummy_var at 3 the text becomes "var dummy4 = " and the synthetic
						// variable is named dummy4. Result is replaced rather than appended, so
						// the indentation is dropped.
						if ("".Equals(C_String_functions.M_Trim(Result)) &&  ! (AL4_system.ArrayContains(new byte[]{(byte) 2, 3, 4}, ((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Operation))) {
							((C_Generator) THIS.hard_link.Obj.write).F_dummy_var =  THIS.F_dummy_var +  1;
							Result = "var dummy" + AL4_system.Str(THIS.F_dummy_var) + " = ";
							// A temporary destination expression with operation 5, holding a new
							// variable typed weakly as the source's type, is installed so that
							// M_finish_assign_object sees a destination.
							AL4_object.Object_assign_hard(ref ((C_Assign) X_A.Obj.write).F_Dest, C_Expr.New().Obj);
							((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj.write).F_Operation = (byte) 5;
							AL4_object.Object_assign_hard(ref ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj.write).F_Var_arg, C_Var.New().Obj);
							((C_Var) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Line = (int) 0;
							AL4_object.Object_assign_weak(ref ((C_Var) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Type_,  ((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj);
							((C_Var) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Type_.Ref_dec_weak();
							((C_Var) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
							((C_Var) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.M_Set_final_name((string) "dummy" + AL4_system.Str(THIS.F_dummy_var));
						};
						// A NONE source becomes the none value for the destination type; any other
						// source has outer brackets removed, and a destination of kind 4 wraps it
						// in "(byte)(...)".
						if ((object) ((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Var_arg.Obj == (object) ((C_Compiler) THIS.F_Comp.Obj).F_NONE_c.Obj) {
							Result += C_Generator.M_gen_none_val(T_dest);
						} else {
							Tmp = C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Source));
							if (AL4_system.ArrayContains(new byte[]{(byte) 4},  ((C_Type) T_dest.Obj).F_Kind)) {
								Tmp = (string) "(byte)(" + Tmp + ")";
							};
							Result += Tmp;
						};
						// F_close_br is reset on this path whether or not it was set, so the next
						// statement starts without a pending bracket.
						if (THIS.F_close_br) {
							Result += ")";
						};
						((C_Generator) THIS.hard_link.Obj.write).F_close_br = (bool) false;
						Result += ";" + THIS.Do.M_finish_assign_object(X_A);
						return Result;
					}}finally{AL4_object.Object_assign_hard(ref ((C_Assign) X_A.Obj.write).F_Dest, X_dest.Obj);}; 
				} else {
					// Without a source, the statement is only the text built so far plus ";", and
					// the pending-bracket flag is cleared.
					Result += ";";
					((C_Generator) THIS.hard_link.Obj.write).F_close_br = (bool) false;
					return Result;
				};
			}}
			catch(System.OutOfMemoryException e)
			{
				AL4_system.Any_exception(e);
				if (AL4_system.Recursion_counter > 1) {
					throw;
				};
				return "";
			}
			catch(TooDeepRecursionException e)
			{
				AL4_system.Any_exception(e);
				if (AL4_system.Recursion_counter > 1) {
					throw;
				};
				return "";
			}
			finally{AL4_system.Recursion_counter--;
				T_dest.Ref_dec_hard();
				T_source.Ref_dec_hard();
			};
		}
	}
	
	
	
	
	
	/// <summary>
	/// Formats source X_E as an object value: the NONE constant becomes the none value for type
	/// X_T, and a non-none F_Owned_ appends ".Owned_by(&lt;owner&gt;)".
	/// </summary>
	public virtual string M_gen_obj_expr(Ref_obj X_E, Ref_obj X_T)
	{
		{
			string Result = "";
			if ((object) ((C_Expr) X_E.Obj).F_Var_arg.Obj == (object) ((C_Compiler) THIS.F_Comp.Obj).F_NONE_c.Obj) {
				Result = C_Generator.M_gen_none_val(X_T);
			} else {
				Result = THIS.Do.M_gen_expr(X_E);
			};
			if ( ! (AL4_system.Is_none(((C_Expr) X_E.Obj).F_Owned_))) {
				Result += ".Owned_by(" + THIS.Do.M_gen_expr(((C_Expr) X_E.Obj).F_Owned_) + ")";
			};
			return Result;
		}
	}
	
	
	
	/// <summary>
	/// Returns the lines to place after an assignment, each starting with a line break.
	/// Initialization and construct lines appear only when F_new_init is set. When it is set and
	/// the source type has kind 0 or 4, the method returns empty at once, which also skips the
	/// F_Array_ registration below.
	/// </summary>
	public virtual string M_finish_assign_object(Ref_obj X_A)
	{
		{
			string Result = "";
			Ref_obj T = C_Type.NoneObj_C_Type.hard_link;
			string Call_construct = "";
			try{{
				if ( ! (AL4_system.Is_none(THIS.F_new_init))) {
					AL4_object.Object_assign_hard(ref T,  ((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj);
					T.Ref_dec_hard();
					if (AL4_system.ArrayContains(new byte[]{(byte) 0, 4}, ((C_Type) T.Obj).F_Kind)) {
						return Result;
					};
					Result += "\r\n" + THIS.Do.M_gen_init_new_obj(X_A);
					// A construct call is generated only when a destination exists and the source
					// operation is not 2, and it is written only if M_gen_call_construct returns
					// non-empty text.
					if ( ! (AL4_system.Is_none(((C_Assign) X_A.Obj).F_Dest)) &&  ((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Operation != 2) {
						Call_construct = C_Generator.M_gen_call_construct(T, THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest));
					};
					if ( ! ("".Equals(Call_construct))) {
						Result += "\r\n" + THIS.F_spaces + (string) Call_construct;
					};
				};
				// A source with an F_Array_ link adds the destination to that array with
				// ".Add(<dest>);".
				if ( ! (AL4_system.Is_none(((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Array_))) {
					Result += "\r\n" + THIS.F_spaces;
					Result += THIS.Do.M_gen_expr(((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Array_);
					Result += ".Add(" + THIS.Do.M_gen_expr(((C_Assign) X_A.Obj).F_Dest) + ");";
				};
			}}finally{T.Ref_dec_hard();}; 
			return Result;
		}
	}
	
	
	
	}
}
