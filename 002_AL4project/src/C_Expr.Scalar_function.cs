/*
 * Resolves built-in function names to the compiler's system-function objects, and registers or
 * builds special expressions for the expression parser. M_scalar_function maps a name to one of
 * the compiler's F_SYSFUN_ entries. It uses the parser's case setting and, for some names, the
 * argument expression's type kind, and reports mismatches through the parser's M_Err.
 * M_make_localizable checks that the current class has an import whose first name is
 * "{Localize_str}", then records a constant string expression under a name in that class's three
 * parallel localize lists. M_obtain_index_last builds the integer expression for a "[*]" index:
 * the count or length of the current array minus the compiler's F_N1_c variable. The three larger
 * methods hold objects through hard links that they release in finally blocks.
 */
using System;
using AL4;
namespace AL4_project
{
	public partial class C_Expr : AL4.AL4_object {

	/// <summary>
	/// Returns the compiler's system-function object for X_Name applied to the argument expression
	/// X_V. It returns the none function object when the name is not recognised or the argument
	/// kind rules it out. The lookup runs in two stages: the name picks a family index, then the
	/// family picks the exact entry, sometimes by X_V's type kind.
	/// </summary>
	public static AL4.Ref_obj M_scalar_function(AL4.Ref_obj X_V, AL4.Ref_obj X_Parse, string X_Name) {
		AL4.Ref_obj result = C_Fun.NoneObj_C_Fun.hard_link;
		var Name_upper = ""; var R = C_Fun.NoneObj_C_Fun.hard_link;
		int Case_index;
		string Case_key;
		try {// Init of routine
		  // When the parser is case-insensitive the name is upper-cased, so only the all-caps keys
		  // below can match: "len" becomes "LEN" and selects index 1. When it is case-sensitive,
		  // "Len" and "LEN" match but "len" does not, and the index stays at -1.
		  if (((C_Parser)X_Parse.Obj).F_Case_insensitive) { Name_upper = C_String_functions.M_Upper(X_Name);
		  } else { Name_upper = X_Name;}
		  Case_index=-1;Case_key=Name_upper;
		  // Switching on the first character narrows the string comparisons. An empty name takes
		  // char 0, matches no case and keeps the index at -1.
		  switch(Case_key.Length>0?Case_key[0]:(char)0){
			case 'I': 
				if (Case_key=="Index") Case_index=0;
				else if (Case_key=="INDEX") Case_index=0;
				else if (Case_key=="Int") Case_index=5;
				else if (Case_key=="Integer") Case_index=5;
				else if (Case_key=="INT") Case_index=5;
				else if (Case_key=="INTEGER") Case_index=5;
				break;
			case 'L': 
				if (Case_key=="Len") Case_index=1;
				else if (Case_key=="Length") Case_index=1;
				else if (Case_key=="LEN") Case_index=1;
				else if (Case_key=="LENGTH") Case_index=1;
				else if (Case_key=="Last") Case_index=8;
				else if (Case_key=="LAST") Case_index=8;
				break;
			case 'N': 
				if (Case_key=="Name") Case_index=2;
				else if (Case_key=="NAME") Case_index=2;
				else if (Case_key=="Next") Case_index=8;
				else if (Case_key=="NEXT") Case_index=8;
				break;
			case 'F': 
				if (Case_key=="Find") Case_index=3;
				else if (Case_key=="FIND") Case_index=3;
				else if (Case_key=="First") Case_index=8;
				else if (Case_key=="FIRST") Case_index=8;
				break;
			case 'S': 
				if (Case_key=="Str") Case_index=4;
				else if (Case_key=="S") Case_index=4;
				else if (Case_key=="STR") Case_index=4;
				else if (Case_key=="STRING") Case_index=4;
				else if (Case_key=="ShiftL") Case_index=7;
				else if (Case_key=="ShiftLeft") Case_index=7;
				else if (Case_key=="Shift_left") Case_index=7;
				else if (Case_key=="ShiftR") Case_index=7;
				else if (Case_key=="ShiftRight") Case_index=7;
				else if (Case_key=="Shift_right") Case_index=7;
				else if (Case_key=="SHIFTL") Case_index=7;
				else if (Case_key=="SHIFTLEFT") Case_index=7;
				else if (Case_key=="SHIFT_LEFT") Case_index=7;
				else if (Case_key=="SHIFTR") Case_index=7;
				else if (Case_key=="SHIFTRIGHT") Case_index=7;
				else if (Case_key=="SHIFT_RIGHT") Case_index=7;
				break;
			case 'B': 
				if (Case_key=="Byte") Case_index=6;
				else if (Case_key=="BYTE") Case_index=6;
				break;
			case 'R': 
				if (Case_key=="RotateL") Case_index=7;
				else if (Case_key=="RotateLeft") Case_index=7;
				else if (Case_key=="Rotate_left") Case_index=7;
				else if (Case_key=="RotateR") Case_index=7;
				else if (Case_key=="RotateRight") Case_index=7;
				else if (Case_key=="Rotate_right") Case_index=7;
				else if (Case_key=="ROTATEL") Case_index=7;
				else if (Case_key=="ROTATELEFT") Case_index=7;
				else if (Case_key=="ROTATE_LEFT") Case_index=7;
				else if (Case_key=="ROTATER") Case_index=7;
				else if (Case_key=="ROTATERIGHT") Case_index=7;
				else if (Case_key=="ROTATE_RIGHT") Case_index=7;
				break;
			case 'P': 
				if (Case_key=="Prev") Case_index=8;
				else if (Case_key=="Previous") Case_index=8;
				else if (Case_key=="PREV") Case_index=8;
				else if (Case_key=="PREVIOUS") Case_index=8;
				break;
			case 'C': 
				if (Case_key=="Clone") Case_index=9;
				else if (Case_key=="CLONE") Case_index=9;
				break;
			case 'D': 
				if (Case_key=="Dismiss") Case_index=10;
				else if (Case_key=="DISMISS") Case_index=10;
				break;
		  }
		  // Index -1 matches no case, so R stays the none function and the caller receives that.
		  switch(Case_index){
			case 0: //With_object := Index_operator
				  AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Index.Obj);
				// When the argument is an operation-6 expression flagged as a for-loop variable,
				// the method returns at once. At that point result has not yet been given R, so
				// the caller gets the none function object.
				if (((C_Expr)X_V.Obj).F_Operation==6 && ((C_Expr)X_V.Obj).F_For_loop_var==true) return result;
				// Otherwise the argument's variable must be a loop variable whose For has an
				// array, or an error naming the variable is reported.
				if (!((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Is_loop) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[146 + First_localize_item_C_Expr]+": "+((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).Do.M_Whole_name());
				else if (AL4_system.Is_none(((C_For)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_For_.Obj).F_Array)) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[147 + First_localize_item_C_Expr]+": "+((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).Do.M_Whole_name()); 
				break;
			case 1: //When With_object := Len_operator
				  AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Len.Obj);
				break;
			case 2: //When With_object := Name_operator
				  AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Name.Obj);
				break;
			case 3: //When With_object := Find_str_operator
				  AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Find_str.Obj);
				break;
			case 4: //When With_object := Str_operator
				byte Kind_str;
				// The Str function is chosen by the argument's kind: Bool, Int and Real each have
				// their own conversion. String, enum, class and structure kinds are reported as
				// errors, and R stays the none object.
				Kind_str=((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_Kind;
				switch(Kind_str) {
				  case 0 /*BOOL*/: {AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_BoolStr.Obj);}
				  break;
				  case 1 /*INT*/: {AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Str.Obj);}
				  break;
				  case 2 /*REAL*/: {AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_RealStr.Obj);}
				  break;
				case 3 /*STR*/:  
				case 4 /*ENUM*/:  
				case 5 /*CLASS*/:
				case 6 /*STRUCTURE*/:  
					  ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[148 + First_localize_item_C_Expr]+" "+C_Type.Names_E_kind_type[((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_Kind]);
				  break;
				}
				break;
			case 5: //When With_object := Int_operator
				byte Kind_int;
				// Int converts from string, real or enum. Bool, int, class and structure arguments
				// are reported as errors.
				Kind_int=((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_Kind;
				switch(Kind_int) {
				  case 3 /*STR*/: {AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_StrInt.Obj);}
				  break;
				  case 2 /*REAL*/: {AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_RealInt.Obj);}
				  break;
				  case 4 /*ENUM*/: {AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_EnumInt.Obj);}
				  break;
				case 0 /*BOOL*/:  
				case 1 /*INT*/:  
				case 5 /*CLASS*/:
				case 6 /*STRUCTURE*/:  
					  ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[149 + First_localize_item_C_Expr]);
				  break;
				}
				break;
			case 6: //When With_object := Byte_operator
				// A non-integer argument is reported, but the Byte function is still assigned to R
				// on the next line, so the caller gets it either way.
				if (((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_Kind==1 /*INT*/) {} else ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[150 + First_localize_item_C_Expr]);
				  AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Byte.Obj);
				break;
			case 7: //When With_object := {Shl_operator,Shr_operator,Rol_operator,Ror_operator}
				int Shift_index;
				string Shift_key;
				// The first stage only placed the name in the shift and rotate family. The name is
				// upper-cased again here, whatever the parser's case setting, so one set of
				// all-caps keys picks the direction: "Shift_right" becomes "SHIFT_RIGHT", index 1,
				// Shr.
				Shift_index=-1;Shift_key=C_String_functions.M_Upper(X_Name);
				switch(Shift_key.Length>0?Shift_key[0]:(char)0){
					case 'S': 
						if (Shift_key=="SHIFTL") Shift_index=0;
						else if (Shift_key=="SHIFTLEFT") Shift_index=0;
						else if (Shift_key=="SHIFT_LEFT") Shift_index=0;
						else if (Shift_key=="SHIFTR") Shift_index=1;
						else if (Shift_key=="SHIFTRIGHT") Shift_index=1;
						else if (Shift_key=="SHIFT_RIGHT") Shift_index=1;
						break;
					case 'R': 
						if (Shift_key=="ROTATEL") Shift_index=2;
						else if (Shift_key=="ROTATELEFT") Shift_index=2;
						else if (Shift_key=="ROTATE_LEFT") Shift_index=2;
						else if (Shift_key=="ROTATER") Shift_index=3;
						else if (Shift_key=="ROTATERIGHT") Shift_index=3;
						else if (Shift_key=="ROTATE_RIGHT") Shift_index=3;
						break;
				}
				 switch(Shift_index){
					case 0: { AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Shl.Obj);}
					break;
					case 1: { AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Shr.Obj);}
					break;
					case 2: { AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Rol.Obj);}
					break;
					case 3: { AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Ror.Obj);}
					break;
					 default: ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[151 + First_localize_item_C_Expr]+": "+X_Name);
				  break;
				 }
				break;
			case 8: //When With_object := {Next_operator,Prev_op,First_op,Last_op}
				int Step_index;
				string Step_key;
				// Same second stage for stepping: "Previous" becomes "PREVIOUS", index 1, the
				// Previous function. A name with no key here leaves R as the none function.
				Step_index=-1;Step_key=C_String_functions.M_Upper(X_Name);
				switch(Step_key.Length>0?Step_key[0]:(char)0){
					case 'N': 
						if (Step_key=="NEXT") Step_index=0;
						break;
					case 'P': 
						if (Step_key=="PREV") Step_index=1;
						else if (Step_key=="PREVIOUS") Step_index=1;
						break;
					case 'F': 
						if (Step_key=="FIRST") Step_index=2;
						break;
					case 'L': 
						if (Step_key=="LAST") Step_index=3;
						break;
				}
				 switch(Step_index){
					case 0: { AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Next.Obj);}
					break;
					case 1: { AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Previous.Obj);}
					break;
					case 2: { AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_First.Obj);}
					break;
					case 3: { AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Last.Obj);}
					break;
				 }
				break;
			case 9: //When With_object :=Clone_operator
				// Clone and Dismiss apply only to structure-typed (kind 6) arguments. For any other kind, R
				// silently stays the none object.
				if (((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_Kind==6 /*STRUCTURE*/) { AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Clone.Obj);}
				break;
			case 10: //When With_object := Dismiss_operator
				if (((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_Kind==6 /*STRUCTURE*/) { AL4.AL4_object.Object_assign_hard(ref R,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Dismiss.Obj);}
				break;
		  }
		  // R is copied into result before the finally block drops R's own hard link, so the
		  // object handed back keeps a reference.
		  AL4.AL4_object.Object_assign_hard(ref result,R.Obj);
		} finally{
		  R.Ref_dec_hard();} 
		return result;
	}
	/// <summary>
	/// Reports a not-applicable error through the parser as the localized message, a period, then
	/// X_Text.
	/// </summary>
	public static void M_not_applicable(AL4.Ref_obj X_Parse, string X_Text) {
		((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[152 + First_localize_item_C_Expr]+". "+X_Text); 
	}
	/// <summary>
	/// Registers the constant string expression X_V as a localizable item named X_Name in the
	/// compiler's current class. The checks report through M_Err, and the registration then appends
	/// to three lists that share one index.
	/// </summary>
	public static void M_make_localizable(AL4.Ref_obj X_V, string X_Name, AL4.Ref_obj X_Parse) {
		AL4.Ref_obj comp_current_class = C_Type.NoneObj_C_Type.hard_link;
		AL4.Ref_obj C = C_Type.NoneObj_C_Type.hard_link;
		bool A_pure_local = false;
		AL4.Ref_obj Ty = C_Type.NoneObj_C_Type.hard_link;
		bool Goes_as_c_str = false;
		int Import_count; int A;
		try {// Init of routine
		  // Nothing is checked or registered while the compiler's F_Compiling_LIKE flag is set,
		  // but the finally block still releases the hard links.
		  if (((C_Compiler)M_comp(X_Parse).Obj).F_Compiling_LIKE) return;
		  AL4.AL4_object.Object_assign_hard(ref comp_current_class,((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj);
		  
		  // Scans the current class's imports for the first one whose first name is
		  // "{Localize_str}". The loop stops at the match, which is added to F_Used_imports_ only
		  // if it is not already there.
		  for (A=0, Import_count=((C_Type)comp_current_class.Obj).F_Import_.Count; A<Import_count; A++) { AL4.AL4_object.Object_assign_hard(ref C,((C_Type)comp_current_class.Obj).F_Import_.get_obj(A).Obj);
		   if ((--AL4.AL4_system.global_activity_counter)<0) { AL4.AL4_system.check_long_operation();} //##- Liveness
			if (((C_Type)C.Obj).F_Names.get_str(0).Equals("{Localize_str}")) {  //##- Will use what the import says
			 A_pure_local=true;
			  if (((C_Type)comp_current_class.Obj).F_Used_imports_.IndexOf(C)>=0) {} else ((C_Type)comp_current_class.Obj.write).F_Used_imports_.Add(C); 
			 break;
			 }
			}
		  // Without such an import an error is reported.
		  if (A_pure_local) {} else ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[153 + First_localize_item_C_Expr]);
		//- Note that with structured types (those containing strings) it is not possible to use a simple localize statement
		  AL4.AL4_object.Object_assign_hard(ref Ty,((C_Expr)X_V.Obj).Do.M_Type_expr().Obj);
		  Ty.Ref_dec_hard();
		  // A value qualifies only when it is string-kind, a constant expression and not an array.
		  // Failing any of the three reports an error naming the type kind.
		  Goes_as_c_str = ((C_Type)Ty.Obj).F_Kind==3 /*STR*/;
		   Goes_as_c_str = Goes_as_c_str && ((C_Expr)X_V.Obj).Do.M_Is_constant_expr();
		   Goes_as_c_str = Goes_as_c_str && !((C_Expr)X_V.Obj).Do.M_Is_array();
		  if (Goes_as_c_str) {} else ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[154 + First_localize_item_C_Expr]+" "+C_Type.Names_E_kind_type[((C_Type)Ty.Obj).F_Kind]);
		  // A name already in F_Localize_n is a duplicate. The error quotes the line stored for
		  // it, shown one higher than the stored F_Line value and found through the same index,
		  // since the lists run in parallel.
		  if (((C_Type)comp_current_class.Obj).F_Localize_n.IndexOf(X_Name)>=0) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[155 + First_localize_item_C_Expr]+": "+X_Name+" (earlier defined in line "+AL4_system.Str(((C_Type)comp_current_class.Obj).F_Localize_line.get_int(((C_Type)comp_current_class.Obj).F_Localize_n.IndexOf(X_Name))+1)+")");
		  if (((C_Expr)X_V.Obj).Do.M_has_CR_LF(X_Parse)) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[156 + First_localize_item_C_Expr]);
		//- Register that X_Name is a localized item so that the reverse search of his name is possible
		  ((C_Type)comp_current_class.Obj.write).F_Localize_n.Add(X_Name);
		  ((C_Type)comp_current_class.Obj.write).F_Localize_s.Add(X_V);
		  ((C_Type)comp_current_class.Obj.write).F_Localize_line.Add((int)((C_Parser)X_Parse.Obj).F_Line);
		  ((C_Expr)X_V.Obj.write).F_Localize_n=X_Name;
		  ((C_Expr)X_V.Obj.write).F_Localize_i=((C_Type)comp_current_class.Obj).F_Localize_n.Count - 1;
		} catch (System.OutOfMemoryException Oom_error) { 
		  // An out-of-memory error is reported through Any_exception. It is rethrown only when
		  // Recursion_counter exceeds 1; otherwise the method returns quietly.
		  AL4.AL4_system.Any_exception(Oom_error);
		 if (AL4.AL4_system.Recursion_counter > 1) { throw;} else { return; };
		} finally{
		  comp_current_class.Ref_dec_hard();
		  C.Ref_dec_hard();
		  Ty.Ref_dec_hard();
		} 
	}
	///  Makes an integer expression V=[Index: [for N1_c 1 V[*].Len] V[*].Len-1]
	///  Note V must be an expression with an object value.
	public static AL4.Ref_obj M_obtain_index_last(AL4.Ref_obj X_Parse) {
		AL4.Ref_obj result = NoneObj_C_Expr.hard_link;
		long Position = 0;
		AL4.Ref_obj A = NoneObj_C_Expr.hard_link;
		AL4.Ref_obj Len = NoneObj_C_Expr.hard_link;
		try {// Init of routine
		  // The position is taken before M_Wait("*"), so F_At_pos records where the star was
		  // expected.
		  Position = ((C_Parser)X_Parse.Obj).F_Pos;	((C_Parser)X_Parse.Obj).Do.M_Wait("*");
		   // The array operand is the compiler's F_Current_array, and a none value is reported as
		   // an error.
		   AL4.AL4_object.Object_assign_hard(ref A,((C_Compiler)M_comp(X_Parse).Obj).F_Current_array.Obj);
		  if (AL4_system.Is_none(A)) { ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[158 + First_localize_item_C_Expr]);}
		//- in defining a[*]+a[*]+a[*], the second term must be referred to the first time.
		  if (((C_Expr)A.Obj).F_Operation==2) { ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[159 + First_localize_item_C_Expr]);}
		//- Create the term V[*].Len-1
		  AL4.AL4_object.Object_assign_hard(ref Len,New().Owned_by(((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun).Obj);
		  ((C_Expr)Len.Obj.write).F_Operation=4 /*SYSTEM_FUN*/;
		  // Len is owned by the current function, while result links to it only weakly through
		  // F_Arg1_. A stays reachable through Len's F_Items_ after the local links are released
		  // in finally.
		  AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Len.Obj.write).F_Fun_,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Count.Obj);
		  ((C_Expr)Len.Obj.write).F_Items_.Add(A);
		//- For a[*] (index to all the elements) use len(a)
		  if (((C_Expr)A.Obj).Do.M_Is_array()) {} else { AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Len.Obj.write).F_Fun_,((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Len.Obj); }
		  // result is a binary minus whose Arg1 is the Count or Len expression and whose Arg2 is a
		  // new VAR expression, owned by result, that refers to the compiler's F_N1_c. Its type is
		  // the compiler's integer type, and its position is the current line with the saved
		  // Position.
		  AL4.AL4_object.Object_assign_hard(ref result,New().Obj);
		  ((C_Expr)result.Obj.write).F_Operation=1 /*BINARY*/;
		  ((C_Expr)result.Obj.write).F_Sign=2 /*MINUS*/;
		  AL4.AL4_object.Object_assign_weak(ref ((C_Expr)result.Obj.write).F_Arg1_,Len.Obj);
		  ((C_Expr)result.Obj.write).F_At_line=((C_Parser)X_Parse.Obj).F_Line;
		  ((C_Expr)result.Obj.write).F_At_pos=Position;
		  AL4.AL4_object.Object_assign_weak(ref ((C_Expr)result.Obj.write).F_Type_obj_,((C_Compiler)M_comp(X_Parse).Obj).F_TYPE_INT.Obj);
		//- This must not be a compiler expression, syntax wise it is just one concept
		  ((C_Expr)result.Obj.write).F_Is_star_operation=true;
		  AL4.AL4_object.Object_assign_weak(ref ((C_Expr)result.Obj.write).F_Arg2_,New().Owned_by(result).Obj);
		  ((C_Expr)((C_Expr)result.Obj).F_Arg2_.Obj.write).F_Operation=5 /*VAR*/;
		  AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Expr)result.Obj).F_Arg2_.Obj.write).F_Var_arg,((C_Compiler)M_comp(X_Parse).Obj).F_N1_c.Obj);
		 // Returning inside try still runs finally, which drops the local links to A and Len but
		 // not result's, so the caller holds the returned reference.
		 return result;
		} catch (System.OutOfMemoryException Oom_error) { 
		  AL4.AL4_system.Any_exception(Oom_error);
		 // On out-of-memory with Recursion_counter at most 1, the caller gets a hard link to the
		 // none expression.
		 if (AL4.AL4_system.Recursion_counter > 1) { throw;} else { return NoneObj_C_Expr.hard_link;};
		} finally{
		  A.Ref_dec_hard();
		  Len.Ref_dec_hard();
		} 
		}
	}
}
