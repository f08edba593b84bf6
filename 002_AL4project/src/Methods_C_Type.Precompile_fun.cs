//--------------------------------------------------------
// Class methods: C_Type:

namespace AL4_project {
public partial class Methods_C_Type : AL4.Methods_AL4_object {

   //-----------------------------------------
   // PRECOMPILE FUN - prepare to generate code - setup arguments, result, modifiers and type variant overloads
   public virtual void M_precompile_fun(string X_Keyword)
   {
   var LOC_method= C_Fun.NoneObj_C_Fun.hard_link; var LOC_ovrld= C_Fun.NoneObj_C_Fun.hard_link; var Is_good_left_stuff = false; var LOC_Name= "";
   var Var_Stat = false; var LOC_tab= new AL4.DynAStr();
   long LOC_i1=0L, LOC_i2=0L, LOC_v=0L; var LOC_arg= C_Var.NoneObj_C_Var.hard_link;
   var LOC_is_good_left_stuff = false; var LOC_is_INDEX_written = false; var LOC_new_end_of_line = (long)0;
   var LOC_a= C_Var.NoneObj_C_Var.hard_link; var LOC_base_fun= C_Fun.NoneObj_C_Fun.hard_link; var TAB_exprs= new AL4.DynAStr();
   long LOC_variant_count = 0, LOC_variant = 0; var LOC_overload= C_Fun.NoneObj_C_Fun.hard_link;  var LOC_str= "";
   var new_res= C_Var.NoneObj_C_Var.hard_link;
   // 1 Check and create C_Fun:
   try {
   // The new function object is owned by this type and shares its parser; both the start line and
   // the header line take the current parser line, and the start line is moved again once the
   // header has been read. CONSTRUCT runs only after these fields are set.
   AL4.AL4_object.Object_assign_hard(ref LOC_method, C_Fun.New().Owned_by(THIS.hard_link).Obj);
   AL4.AL4_object.Object_assign_hard(ref ((C_Fun)LOC_method.Obj.write).F_Parse, ((C_Type)THIS.hard_link.Obj).F_Parse.Obj);
   ((C_Fun)LOC_method.Obj.write).F_Line_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
   ((C_Fun)LOC_method.Obj.write).F_A_Name_1 = "";
   ((C_Fun)LOC_method.Obj.write).F_Header_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
   ((C_Fun)LOC_method.Obj).Do.CONSTRUCT();
   //------
   // 2 analyze keyword FUN/FUNCTION/METHOD/TEST/OVERRIDE
   if (AL4.AL4_system.ArrayContains(new string[]{"FUN", "FUNCTION"}, X_Keyword)) {
      ((C_Fun)LOC_method.Obj.write).F_Modifiers.set_bool(3, true);
   }
   // Operator: must not be a function and must be the only one in the type
   if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".")) {
      {if  (((C_Fun)LOC_method.Obj).F_Modifiers.get_bool(3)) 
         ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[65+C_Type.First_localize_item_C_Type]);}
      ((C_Fun)LOC_method.Obj.write).F_Names.Add(".");
      // Only one "." operator may exist per type: the methods already registered are scanned, and
      // the first earlier one found is reported with its start line plus one, after which the scan
      // stops.
      for (int LOC_idx_3 = 0, LOC_limit_3 = ((C_Type)THIS.hard_link.Obj).F_Method.Count;
              LOC_idx_3 < LOC_limit_3; LOC_idx_3++) {
         AL4.AL4_object.Object_assign_hard(ref LOC_ovrld, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(LOC_idx_3).Obj);
         // The same countdown appears in every loop here: each pass decrements the shared activity
         // counter, and once it drops below zero check_long_operation is called.
         if ((AL4.AL4_system.global_activity_counter = 
              (AL4.AL4_system.global_activity_counter - 1)) < 0) 
            { AL4.AL4_system.check_long_operation(); };
         // Only the first name of each existing method is compared, so a method whose "." is not
         // its first name is not detected here.
         if (".".Equals(((C_Fun)LOC_ovrld.Obj).F_Names.get_str(0))) {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[66+C_Type.First_localize_item_C_Type]+": "+AL4.AL4_system.Str((double)(((C_Fun)LOC_ovrld.Obj).F_Line_start+1L))); break;
         }
      }
      // Is_good_left_stuff marks the operator form from here on: its parameters must be enclosed
      // in "[...]" instead of "(...)", its parameters may not have type variants, and it must
      // declare a result.
      Is_good_left_stuff = true;
      }
   else {
      // Parse and process name/names:
      // Normal function - simple one/many names:
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Fun)LOC_method.Obj).F_Names, "");
      // Names have to be unique/or override;
      THIS.Do.M_check_names_uniq(((C_Fun)LOC_method.Obj).F_Names, ((C_Type)THIS.hard_link.Obj).F_all_field_fun, true);
      // Every scanned name is checked once for a trailing underscore, for example "count_" gives a
      // warning while "count" does not; a warning does not stop parsing.
      for (int LOC_idx_4 = 0, LOC_limit_4 = ((C_Fun)LOC_method.Obj).F_Names.Count;
              LOC_idx_4 < LOC_limit_4; LOC_idx_4++) {
         LOC_Name = ((C_Fun)LOC_method.Obj).F_Names.get_str(LOC_idx_4);
         if ((AL4.AL4_system.global_activity_counter = 
              (AL4.AL4_system.global_activity_counter - 1)) < 0) 
            { AL4.AL4_system.check_long_operation(); };
         if ("_".Equals(AL4.AL4_system.Single_symbol(LOC_Name, (int)LOC_Name.Length - 1))) THIS.Do.M_warn(AL4.AL4_system.Localize_str[67+C_Type.First_localize_item_C_Type]);
      }
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Fun)LOC_method.Obj).F_Names);
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Fun)LOC_method.Obj).F_Names);
      }
   ((C_Fun)LOC_method.Obj.write).F_A_Name_1 = ((C_Fun)LOC_method.Obj).F_Names.get_str(0);
   // The method is registered with the type right after its names are known, before parameters,
   // result and modifiers are parsed, so the later overload insertion can find its index in
   // F_Method.
   THIS.Do.M_Add_method(LOC_method);
   // Parameters: [...] for an operator, (...) otherwise
   Var_Stat = (Is_good_left_stuff && ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("["))||(!Is_good_left_stuff && ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("("));
   // Var_Stat is true only when the opening symbol matches the form, "[" for an operator and "("
   // otherwise; without it the function has no parameter list and the closing symbol is not
   // awaited.
   if (Var_Stat) {
      // Parse parameters:
      if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
      // LOC_tab collects the names of all parameters read so far, so a name repeated anywhere in
      // the list is caught by M_check_names_uniq; it is emptied first by deleting the whole index
      // range.
      LOC_tab.Delete_range(0L, 2147483647L);
      LOC_i1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
      // The loop bound is raised to at least the number of source lines, so the bound does not end
      // the loop before the list does; the loop normally ends at the first parameter not followed
      // by ",".
      if (LOC_i1 < ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count) LOC_i1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
      for (LOC_v = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
              LOC_v < LOC_i1+1; LOC_v++) {
         if ((AL4.AL4_system.global_activity_counter = 
              (AL4.AL4_system.global_activity_counter - 1)) < 0) 
            { AL4.AL4_system.check_long_operation(); };
         // A parameter list may continue across lines: at an end of line the parser is moved on
         // with M_Fin before the next parameter is read.
         if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
         AL4.AL4_object.Object_assign_hard(ref LOC_arg, C_Var.New().Obj);
         // Each parameter keeps a weak back link to its function, while the function's F_Param
         // list holds the parameter itself.
         AL4.AL4_object.Object_assign_weak(ref ((C_Var)LOC_arg.Obj.write).F_In_fun_, LOC_method.Obj);
         ((C_Var)LOC_arg.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
         ((C_Var)LOC_arg.Obj.write).F_Type_n = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
         ((C_Var)LOC_arg.Obj.write).F_Is_param = true;
         ((C_Var)LOC_arg.Obj).Do.CONSTRUCT();
         ((C_Fun)LOC_method.Obj).F_Param.Add(LOC_arg);
         // A comma inside a parameter type, as in "int,real", declares type variants; the flag is
         // never reset, so it stays true for all later parameters and later causes one overload
         // per variant to be generated.
         if (",".Length>0 & ((C_Var)LOC_arg.Obj).F_Type_n.IndexOf(",") >= 0) LOC_is_good_left_stuff = true;
         // Variant types are rejected for the operator form and for the TEST and OVERRIDE
         // keywords; the first matching condition decides which error is given.
         if (LOC_is_good_left_stuff  &  Is_good_left_stuff!= false) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[68+C_Type.First_localize_item_C_Type]+": "+((C_Var)LOC_arg.Obj).F_Type_n);
      else if (LOC_is_good_left_stuff && "TEST".Equals(X_Keyword)) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[69+C_Type.First_localize_item_C_Type]);
      else if (LOC_is_good_left_stuff && "OVERRIDE".Equals(X_Keyword)) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[70+C_Type.First_localize_item_C_Type]);
         //
         ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var)LOC_arg.Obj).F_Names, "");
         ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var)LOC_arg.Obj).F_Names);
         ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var)LOC_arg.Obj).F_Names);
         // Chekc names to be uniq . . .
         THIS.Do.M_check_names_uniq(((C_Var)LOC_arg.Obj).F_Names, LOC_tab, true);
         // Set array param or fixed array:
         C_Type.M_handle_array_param(LOC_arg, ((C_Type)THIS.hard_link.Obj).F_Parse);
         //
         // Set is Index name for writing INDEX construtions:
         LOC_is_INDEX_written = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("INDEXING");
         // An INDEXING clause is read in one of two forms: with "(", the raw text up to ")"
         // becomes the indexing type and ")" is then awaited; without it, a single type is
         // scanned.
         if (LOC_is_INDEX_written && ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("(")) {
            ((C_Var)LOC_arg.Obj.write).F_Type_indexing = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to(")");
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
            }
         else if (LOC_is_INDEX_written) ((C_Var)LOC_arg.Obj.write).F_Type_indexing = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
         // Finalname:
         ((C_Var)LOC_arg.Obj).Do.M_Set_final_name("X_"+((C_Var)LOC_arg.Obj).F_Names.get_str(0));
         // More params?
         if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))  break;
         }
      // The closing bracket must match the opening one chosen by the form: "]" for an operator,
      // ")" otherwise.
      if (Is_good_left_stuff) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
      else ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")"); }
   // Result declaration may continue on the next non-empty line:
   if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
      // When the header line ends, the following lines are searched for the first non-blank one;
      // blank lines are skipped.
      for (LOC_new_end_of_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1;
              LOC_new_end_of_line < ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; LOC_new_end_of_line++) {
         if ((AL4.AL4_system.global_activity_counter = 
              (AL4.AL4_system.global_activity_counter - 1)) < 0) 
            { AL4.AL4_system.check_long_operation(); };
         if (!"".Equals(C_String_functions.M_Trim(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)LOC_new_end_of_line)))) {
            // If that line does not start with "==>" after trimming on the left, nothing is
            // consumed and the header is complete. Otherwise the parser is moved on once with
            // M_Fin, and the body start line is taken from the new line.
            if (!C_String_functions.M_Starting(C_String_functions.M_TrimL(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)LOC_new_end_of_line)),
                    "==>")) break;
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
            ((C_Fun)LOC_method.Obj.write).F_Line_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; // real body start
            // Only the first non-blank line is examined, whether or not it carries a result
            // declaration.
            break;
         }
      }
   }
   // Result:
   if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==>")) {
      // The result variable is owned by the method, and its F_In_fun_ weak link points back at the
      // same method; it is always named "RESULT" and marked as a parameter.
      AL4.AL4_object.Object_assign_hard(ref ((C_Fun)LOC_method.Obj.write).F_Result, C_Var.New().Owned_by(LOC_method).Obj);
      AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)LOC_method.Obj).F_Result.Obj.write).F_In_fun_, LOC_method.Obj);
      ((C_Var)((C_Fun)LOC_method.Obj).F_Result.Obj.write).F_Type_n = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
      ((C_Var)((C_Fun)LOC_method.Obj).F_Result.Obj.write).F_Names.Add("RESULT");
      ((C_Var)((C_Fun)LOC_method.Obj).F_Result.Obj.write).F_Is_param = true;
      ((C_Var)((C_Fun)LOC_method.Obj).F_Result.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Var)((C_Fun)LOC_method.Obj).F_Result.Obj).Do.CONSTRUCT();
      ((C_Var)((C_Fun)LOC_method.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
      // An optional "RESULT" after the result type must be followed by "|" and an identifier; this
      // part may also start on a new line.
      if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("RESULT")) {
         // New line:
         if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())  ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
         ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("|");
         ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
         }
      } 
   else {
      // An operator without a "==>" result declaration is an error.
      if (Is_good_left_stuff) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[71+C_Type.First_localize_item_C_Type]);
   }
   // 3 Parse modifiers: modifier,modifier,. . .
   for (LOC_v = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos, LOC_i1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() + 1000L;
           LOC_v < LOC_i1+1; LOC_v++) {
      // Modifiers follow as a comma list, for example ", a, b": each comma may end a line, and
      // M_Handle_modifier reads the modifier after it. The bound of M_Last() plus 1000 only limits
      // the loop; it normally ends at the first position without a comma.
      if ((AL4.AL4_system.global_activity_counter = 
           (AL4.AL4_system.global_activity_counter - 1)) < 0) 
         { AL4.AL4_system.check_long_operation(); };
      if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")) break;
      if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
      ((C_Fun)LOC_method.Obj).Do.M_Handle_modifier();
      }
   // Deeep eval modifiers . . .
   if (!((C_Fun)LOC_method.Obj).F_Modifiers.get_bool(3) &  ((C_Fun)LOC_method.Obj).F_Modifiers.get_bool(7)) 
      ((C_Fun)LOC_method.Obj.write).F_Modifiers.set_bool(4, true);
   // Modifier bit 2 is accepted only together with bit 3, which is the bit set for the FUN and
   // FUNCTION keywords.
   if (((C_Fun)LOC_method.Obj).F_Modifiers.get_bool(2) & !((C_Fun)LOC_method.Obj).F_Modifiers.get_bool(3))
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[72+C_Type.First_localize_item_C_Type]);
   // When a stored parameter exists, its final name is "XS_" followed by the function's first
   // name, for example "XS_count".
   if (!AL4.AL4_system.Is_none(((C_Fun)LOC_method.Obj).F_Stored_param))
      ((C_Var)((C_Fun)LOC_method.Obj).F_Stored_param.Obj).Do.M_Set_final_name("XS_"+((C_Fun)LOC_method.Obj).F_Names.get_str(0));
   // A trailing end of line is consumed here, so the body position recorded next starts after the
   // header.
   if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())  ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
   //
   // Compiler syntax detect for this fun . . .
   THIS.Do.M_detect_syntax_fun();
   // Register position of body of function *
   ((C_Fun)LOC_method.Obj.write).F_Pos_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
   ((C_Fun)LOC_method.Obj.write).F_Line_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
   //
   // check parameter names of a public method:
   for (int LOC_idx_5 = 0, LOC_limit_5 = ((C_Fun)LOC_method.Obj).F_Param.Count;
           LOC_idx_5 < LOC_limit_5; LOC_idx_5++) {
      // For a public method, each parameter is checked by the first character of its first name.
      AL4.AL4_object.Object_assign_hard(ref LOC_a, ((C_Fun)LOC_method.Obj).F_Param.get_obj(LOC_idx_5).Obj);
      if ((AL4.AL4_system.global_activity_counter = 
           (AL4.AL4_system.global_activity_counter - 1)) < 0) 
         { AL4.AL4_system.check_long_operation(); };
      // The warning fires when that character equals its own lowercase form, so "count" warns and
      // "Count" does not; a leading digit or underscore also warns. It is skipped when M_Any_case
      // is true.
      if (((C_Fun)LOC_method.Obj).Do.M_Is_public() &&  AL4.AL4_system.Single_symbol(((C_Var)LOC_a.Obj).F_Names.get_str(0), 0).Equals(
         C_String_functions.M_Lower(AL4.AL4_system.Single_symbol(((C_Var)LOC_a.Obj).F_Names.get_str(0), 0))) 
         && !THIS.Do.M_Any_case()) THIS.Do.M_warn(AL4.AL4_system.Localize_str[73+C_Type.First_localize_item_C_Type]);
   }
   // check right keyword usage:
   if ("METHOD".Equals(X_Keyword)) {
      // METHOD must not carry bit 3, and every other keyword must carry it; bit 3 may come from
      // the keyword itself or from a parsed modifier.
      if (((C_Fun)LOC_method.Obj).F_Modifiers.get_bool(3)) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[74+C_Type.First_localize_item_C_Type]);
   }
   else {
      if (!((C_Fun)LOC_method.Obj).F_Modifiers.get_bool(3)) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[75+C_Type.First_localize_item_C_Type]);
   }
   // check good override
   if (!AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_) && !((C_Fun)LOC_method.Obj).F_Modifiers.get_bool(3) && 
      !AL4.AL4_system.Is_none(((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_fun(((C_Fun)LOC_method.Obj).F_Names.get_str(0), 4, false))) {
      // The error must point at the header, so the parser line is set to the method's start line
      // and restored in finally, even if M_Err throws. LOC_i1 is reused here to hold the saved
      // line.
      LOC_i1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;  try {
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)LOC_method.Obj).F_Line_start;
      // The base function is looked up by the first name with the same arguments as the check
      // above. The message names it by its class's whole name and its own whole name, for example
      // "Base.count".
      AL4.AL4_object.Object_assign_hard(ref LOC_base_fun, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_fun(((C_Fun)LOC_method.Obj).F_Names.get_str(0), 
      4, false).Obj);  LOC_base_fun.Ref_dec_hard(); 
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[76+C_Type.First_localize_item_C_Type]
      +" "+((C_Fun)LOC_method.Obj).F_Names.get_str(0)+" "+AL4.AL4_system.Localize_str[77+C_Type.First_localize_item_C_Type]
      +": "+((C_Type)((C_Fun)LOC_base_fun.Obj).Do.M_Class().Obj).Do.M_Whole_name()+"."+((C_Fun)LOC_base_fun.Obj).Do.M_Whole_name()
      );} finally { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = LOC_i1; }
      }
   ((C_Fun)LOC_method.Obj.write).F_Line_end = THIS.Do.M_skip_to_end_of_fun(LOC_method);
   // After the body has been skipped, the type's last-variable link is reset to the none object
   // and its last-function link is set to this method.
   AL4.AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Last_var, C_Var.NoneObj_C_Var.hard_link.Obj);
   AL4.AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Last_fun, LOC_method.Obj);
   // Overloads for parameter type variants:
   if (!LOC_is_good_left_stuff) return;
   // The variant count comes from the first parameter whose type contains a comma; for example
   // "int,real" splits into 2 variants. The scan stops at that parameter.
   for (int LOC_idx_6 = 0, LOC_limit_6 = ((C_Fun)LOC_method.Obj).F_Param.Count; 
           LOC_idx_6 < LOC_limit_6; LOC_idx_6++) {
      AL4.AL4_object.Object_assign_hard(ref LOC_a, ((C_Fun)LOC_method.Obj).F_Param.get_obj(LOC_idx_6).Obj);
      if ((AL4.AL4_system.global_activity_counter = 
           (AL4.AL4_system.global_activity_counter - 1)) < 0) 
         { AL4.AL4_system.check_long_operation(); };
      if (",".Length>0 && ((C_Var)LOC_a.Obj).F_Type_n.IndexOf(",") >= 0) {
         // TAB_exprs is emptied before M_Split fills it, so its count is exactly the number of
         // pieces in this type.
         TAB_exprs.Delete_range(0L, 2147483647L);
         C_String_functions.M_Split(TAB_exprs, ((C_Var)LOC_a.Obj).F_Type_n, ",");
         LOC_variant_count = TAB_exprs.Count;
         break;
      }
   }
   // When no variant pieces were found, an error is reported at the header line and at position 0.
   // The saved line and position are restored in nested finally blocks, and with a count of zero
   // the loop below does nothing.
   if (LOC_variant_count == 0L) {
      // syntax ERR: parameter exprs expected 
      LOC_i1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;  try {
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)LOC_method.Obj).F_Line_start;
      LOC_i2 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;  try {
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[78+C_Type.First_localize_item_C_Type]);
      } finally { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = LOC_i2; }
      } finally { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = LOC_i1; }
      }
   // One extra overload is built for each variant index from 0 to count minus 1; the original
   // method stays in place with its full comma types.
   for (LOC_variant = 0; LOC_variant < LOC_variant_count; LOC_variant++) {
      if ((AL4.AL4_system.global_activity_counter = 
           (AL4.AL4_system.global_activity_counter - 1)) < 0) 
         { AL4.AL4_system.check_long_operation(); };
      // another overloaded param fun
      AL4.AL4_object.Object_assign_hard(ref LOC_overload, C_Fun.New().Owned_by(THIS.hard_link).Obj);
      // Each overload shares the parser, header, start and end lines, and body start position of
      // the original, so all variants compile the same body text. Only modifier bits 3 and 0 are
      // copied.
      AL4.AL4_object.Object_assign_hard(ref ((C_Fun)LOC_overload.Obj.write).F_Parse, ((C_Type)THIS.hard_link.Obj).F_Parse.Obj);
      ((C_Fun)LOC_overload.Obj.write).F_Line_start = ((C_Fun)LOC_method.Obj).F_Line_start;
      ((C_Fun)LOC_overload.Obj.write).F_Pos_start = ((C_Fun)LOC_method.Obj).F_Pos_start;
      ((C_Fun)LOC_overload.Obj.write).F_A_Name_1 = "";
      ((C_Fun)LOC_overload.Obj.write).F_Header_line = ((C_Fun)LOC_method.Obj).F_Header_line;
      ((C_Fun)LOC_overload.Obj.write).F_Line_end = ((C_Fun)LOC_method.Obj).F_Line_end;
      ((C_Fun)LOC_overload.Obj.write).F_Modifiers.set_bool(3, ((C_Fun)LOC_method.Obj).F_Modifiers.get_bool(3));
      ((C_Fun)LOC_overload.Obj.write).F_Modifiers.set_bool(0, ((C_Fun)LOC_method.Obj).F_Modifiers.get_bool(0));
      // F_Overload_base_ is a weak link back to the original, which in turn lists every overload
      // in F_Overloaded_.
      AL4.AL4_object.Object_assign_weak(ref ((C_Fun)LOC_overload.Obj.write).F_Overload_base_, LOC_method.Obj);
      ((C_Fun)LOC_overload.Obj).Do.CONSTRUCT();
      // All names of the original are copied in order; M_Provide_names_lowered then fills the
      // lowered forms. The new overload is registered right after this.
      for (int LOC_idx_7 = 0, LOC_limit_7 = ((C_Fun)LOC_method.Obj).F_Names.Count; 
              LOC_idx_7 < LOC_limit_7; LOC_idx_7++) {
         LOC_str = ((C_Fun)LOC_method.Obj).F_Names.get_str(LOC_idx_7);
         if ((AL4.AL4_system.global_activity_counter = 
              (AL4.AL4_system.global_activity_counter - 1)) < 0) 
            { AL4.AL4_system.check_long_operation(); };
         ((C_Fun)LOC_overload.Obj.write).F_Names.Add(LOC_str);
      }
      ((C_Fun)LOC_overload.Obj).Do.M_Provide_names_lowered();
      ((C_Fun)LOC_method.Obj.write).F_Overloaded_.Add(LOC_overload);
      ((C_Type)THIS.hard_link.Obj).F_Method.Insert(((C_Type)THIS.hard_link.Obj).F_Method.IndexOf(LOC_method) +
      1, LOC_overload);
      // Each overload is inserted at the original's index plus one, so later variants land before
      // earlier ones: with the method at k, variant 0 goes to k+1, then variant 1 takes k+1 and
      // pushes variant 0 to k+2. Every parameter of the original is then cloned for the overload.
      for (int LOC_idx_8 = 0, LOC_limit_8 = ((C_Fun)LOC_method.Obj).F_Param.Count; 
              LOC_idx_8 < LOC_limit_8; LOC_idx_8++) {
         AL4.AL4_object.Object_assign_hard(ref LOC_a, ((C_Fun)LOC_method.Obj).F_Param.get_obj(LOC_idx_8).Obj);
         if ((AL4.AL4_system.global_activity_counter = 
              (AL4.AL4_system.global_activity_counter - 1)) < 0) 
            { AL4.AL4_system.check_long_operation(); };
         AL4.AL4_object.Object_assign_hard(ref LOC_arg, C_Var.New().Obj);
         AL4.AL4_object.Object_assign_weak(ref ((C_Var)LOC_arg.Obj.write).F_In_fun_, LOC_method.Obj);
         ((C_Var)LOC_arg.Obj.write).F_Line = ((C_Var)LOC_a.Obj).F_Line;
         ((C_Var)LOC_arg.Obj.write).F_Type_n = ((C_Var)LOC_a.Obj).F_Type_n;
         // The clone copies the type name, the weak type link, and the array and fixed flags;
         // names are copied one by one below, and the final name is again "X_" plus the first
         // name.
         AL4.AL4_object.Object_assign_weak(ref ((C_Var)LOC_arg.Obj.write).F_Type_, ((C_Var)LOC_a.Obj).F_Type_.Obj);
         ((C_Var)LOC_arg.Obj.write).F_Is_array = ((C_Var)LOC_a.Obj).F_Is_array;
         ((C_Var)LOC_arg.Obj.write).F_Is_fixed = ((C_Var)LOC_a.Obj).F_Is_fixed;
         ((C_Var)LOC_arg.Obj.write).F_Is_param = true;
         ((C_Var)LOC_arg.Obj).Do.CONSTRUCT();
         ((C_Fun)LOC_overload.Obj).F_Param.Add(LOC_arg);
         for (int LOC_idx_9 = 0, LOC_limit_9 = ((C_Var)LOC_a.Obj).F_Names.Count; LOC_idx_9 < LOC_limit_9; LOC_idx_9++) {
            LOC_str = ((C_Var)LOC_a.Obj).F_Names.get_str(LOC_idx_9);
            if ((AL4.AL4_system.global_activity_counter = 
                 (AL4.AL4_system.global_activity_counter - 1)) < 0) 
               { AL4.AL4_system.check_long_operation(); };
            ((C_Var)LOC_arg.Obj.write).F_Names.Add(LOC_str);
         }
         ((C_Var)LOC_arg.Obj).Do.M_Set_final_name("X_"+((C_Var)LOC_arg.Obj).F_Names.get_str(0));
         // Only parameters with variant types are narrowed: for "int,real" at variant 1, the
         // clone's type becomes "real". Parameters without a comma keep their type in every
         // overload.
         if (",".Length>0 && ((C_Var)LOC_arg.Obj).F_Type_n.IndexOf(",") >= 0) {
            TAB_exprs.Clear();
            C_String_functions.M_Split(TAB_exprs, ((C_Var)LOC_arg.Obj).F_Type_n, ",");
            // Every variant parameter must split into as many pieces as the first one did; the
            // message gives the one-based parameter number, its piece count and the expected
            // count.
            if (TAB_exprs.Count != LOC_variant_count) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[79+C_Type.First_localize_item_C_Type]
           +": parameter #"+AL4.AL4_system.Str(LOC_idx_8+1)+" ("+AL4.AL4_system.Str(TAB_exprs.Count)+") but variants are: "+AL4.AL4_system.Str((double)LOC_variant_count));
            ((C_Var)LOC_arg.Obj.write).F_Type_n = TAB_exprs.get_str((int)LOC_variant);
         }
      }
      // A result is cloned only when the original has one. The clone is owned by the overload, and
      // its F_In_fun_ link points at the overload.
      if ( !AL4.AL4_system.Is_none(((C_Fun)LOC_method.Obj).F_Result)) {
         AL4.AL4_object.Object_assign_hard(ref new_res, C_Var.New().Owned_by(LOC_overload).Obj);
         AL4.AL4_object.Object_assign_weak(ref ((C_Var)new_res.Obj.write).F_In_fun_, LOC_overload.Obj);
         ((C_Var)new_res.Obj.write).F_Type_n = ((C_Var)((C_Fun)LOC_method.Obj).F_Result.Obj).F_Type_n;
         AL4.AL4_object.Object_assign_weak(ref ((C_Var)new_res.Obj.write).F_Type_, ((C_Var)((C_Fun)LOC_method.Obj).F_Result.Obj).F_Type_.Obj);
         ((C_Var)new_res.Obj.write).F_Names.Add("RESULT");
         ((C_Var)new_res.Obj.write).F_Is_param = true;
         ((C_Var)new_res.Obj.write).F_Line = ((C_Var)((C_Fun)LOC_method.Obj).F_Result.Obj).F_Line;
         ((C_Var)new_res.Obj).Do.CONSTRUCT();
         AL4.AL4_object.Object_assign_hard(ref ((C_Fun)LOC_overload.Obj.write).F_Result, new_res.Obj);
         ((C_Var)((C_Fun)LOC_overload.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
         // A result type with commas is narrowed to the same variant index as the parameters, for
         // example "int,real" at variant 0 gives "int"; a different piece count is reported as an
         // error.
         if (",".Length>0 && ((C_Var)((C_Fun)LOC_overload.Obj).F_Result.Obj).F_Type_n.IndexOf(",") >= 0) {
            TAB_exprs.Clear();
            C_String_functions.M_Split(TAB_exprs, ((C_Var)((C_Fun)LOC_overload.Obj).F_Result.Obj).F_Type_n, ",");
            if (TAB_exprs.Count != LOC_variant_count) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[80+C_Type.First_localize_item_C_Type]);
            ((C_Var)((C_Fun)LOC_overload.Obj).F_Result.Obj.write).F_Type_n = TAB_exprs.get_str((int)LOC_variant);
         }
      }
   }
   } catch (System.OutOfMemoryException LOC_exception) { AL4.AL4_system.Any_exception(LOC_exception); if(AL4.AL4_system.Recursion_counter>1) throw; else return;}
   finally {LOC_method.Ref_dec_hard();
   // The finally block releases every hard local and clears both tables. It also runs on the early
   // return when no parameter has variants, which is why all the links start as none objects.
   LOC_ovrld.Ref_dec_hard();
   LOC_tab.Clear();
   LOC_arg.Ref_dec_hard();
   LOC_a.Ref_dec_hard();
   LOC_base_fun.Ref_dec_hard();
   TAB_exprs.Clear();
   LOC_overload.Ref_dec_hard();
   new_res.Ref_dec_hard();}
   }
};};// class
