/*
 * Parses one operand at the parser's current position and returns the expression node built for
 * it. The route is chosen from the first non-space character: brackets, unary signs, numeric,
 * string and enumeration literals, braced type names, arrays, `*` and `$` forms, or an identifier.
 * An identifier is tried in turn as the `_` forms, SQL keywords, a variable, `BASE` or a class
 * function, a system constant, a constant of the context type and a traditional system function.
 * If none of these matches, an error is reported, with a list of similar names when any are found.
 * Each call raises the current function's F_Level_operand and the global recursion counter, and
 * restores both on exit. Type errors are reported with the parser moved back to the operand's
 * start, then moved on again to where parsing had reached.
 */
namespace AL4_project {

using System;
using AL4;

/// <summary>
/// Class 'C_Expr' implements expression
/// </summary>

public partial class C_Expr : AL4_object {

  
  /// <summary>
  /// Returns an expression that computes operand
  /// </summary>
  /// <param name="X_Parse">
  /// Parser link
  /// </param>
  /// <param name="X_C">
  /// Context in which to evaluate an operand
  /// </param>
  /// <returns>
  /// Expression that computes operand
  /// </returns>
  public static Ref_obj M_obtain_operand_in_c( Ref_obj X_Parse,  Ref_obj X_C) {
    // The depth check and the increment both come before the outer try. A call rejected here
    // therefore never reaches the finally block that decrements the counter, so the counter stays
    // balanced.
    if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
    AL4_system.Recursion_counter++;
    // Every link local starts at the none object of its class rather than null. This lets the
    // finally block call Ref_dec_hard on each of them whether or not any route assigned it.
    Ref_obj Res1 = NoneObj_C_Expr.hard_link;
    Ref_obj Curr_fun = C_Fun.NoneObj_C_Fun.hard_link;
    // Save_pos1 keeps the position of the operand's first non-space character. Error reports and
    // new nodes use it as the operand's position.
    int Save_pos1 = 0;
    // Tmp1 has several uses: a count of closing brackets, a saved parser position around error
    // reports, and a loop index when joining similar names.
    int Tmp1 = 0;
    int J = 0;
    Ref_obj Oper_fun = C_Fun.NoneObj_C_Fun.hard_link;
    Ref_obj Extr_operand = NoneObj_C_Expr.hard_link;
    bool Treat_res_as_list = false;
    Ref_obj Argument = NoneObj_C_Expr.hard_link;
    Ref_obj Op_expr = NoneObj_C_Expr.hard_link;
    String Tmp_val = "";
    Ref_obj Tmp_type = C_Type.NoneObj_C_Type.hard_link;
    // Target_class is set when a braced type recurses into another context, and in the identifier
    // path when the name is BASE. It then skips the variable search and turns the found function
    // call into operation 3.
    bool Target_class = false;
    int Save_curr_char = 0;
    Ref_obj Tmp_var_const = C_Var.NoneObj_C_Var.hard_link;
    String Defined_name = "";
    int Def_const = 0;
    String Ident_ = "";
    Ref_obj Expr = NoneObj_C_Expr.hard_link;
    // High_risk_expression records whether an index inside `_[...]` had a TO part.
    bool High_risk_expression = false;
    Ref_obj To_expr = NoneObj_C_Expr.hard_link;
    Ref_obj Var_ = C_Var.NoneObj_C_Var.hard_link;
    Ref_obj Var_expr = NoneObj_C_Expr.hard_link;
    Ref_obj THIS_expr = NoneObj_C_Expr.hard_link;
    Ref_obj Tmp_ancestor_fun = C_Fun.NoneObj_C_Fun.hard_link;
    int Search_cond = 0;
    // Expr_nm collects names similar to an unresolved identifier. It is emptied before it is
    // filled and cleared again in the outer finally.
    DynAStr Expr_nm = new DynAStr();
    String Mistake_nm1 = "";
    String Mistake_nm2 = "";
    Ref_obj Res_expr = NoneObj_C_Expr.hard_link;
    
    try {
      //Begin of block
      Object_assign_hard( ref Curr_fun, (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj);
      // The old level is kept in a local so the inner finally can restore it. Nested operands
      // raise the level again, so a value of 1 marks an operand at the outermost level of the
      // expression being parsed.
      int Tmp_level_operand = (( C_Fun) Curr_fun.Obj).F_Level_operand;
      
      // The level is raised inside this try, so the matching finally puts it back even when
      // parsing throws.
      try {
        //Begin of block
        (( C_Fun) Curr_fun.Obj.write).F_Level_operand = (( C_Fun) Curr_fun.Obj).F_Level_operand + 1;
        (( C_Parser) X_Parse.Obj).Do.M_Skip_sp();
        Save_pos1 = (( C_Parser) X_Parse.Obj).F_Pos;
        // Case_324197 stays -1 when the look-ahead character matches none of the listed ones,
        // which sends control to the default identifier route.
        int Case_324197=-1;
        
        // This switch only maps the look-ahead character to a route number and consumes nothing.
        // Routes that need the character itself read it in their own helper. For example, a "7"
        // gives route 5, and M_obtain_num_const starts reading at that digit.
        switch ((  ( C_Parser) X_Parse.Obj).Do.M_Next_char()) {
          case "(":Case_324197=0;break;
          case "-":Case_324197=1;break;
          case "+":Case_324197=2;break;
          case "!":Case_324197=3;break;
          case "~":Case_324197=4;break;
          case "0":Case_324197=5;break;
          case "1":Case_324197=5;break;
          case "2":Case_324197=5;break;
          case "3":Case_324197=5;break;
          case "4":Case_324197=5;break;
          case "5":Case_324197=5;break;
          case "6":Case_324197=5;break;
          case "7":Case_324197=5;break;
          case "8":Case_324197=5;break;
          case "9":Case_324197=5;break;
          case "\"":Case_324197=6;break;
          case "#":Case_324197=6;break;
          case "@":Case_324197=6;break;
          case "\'":Case_324197=7;break;
          case "{":Case_324197=8;break;
          case "[":Case_324197=9;break;
          case "*":Case_324197=10;break;
          case "$":Case_324197=11;break;
        };
        switch (Case_324197) {
          case 0:
            //Begin of sequence
            (( C_Parser) X_Parse.Obj).Do.M_Skip_char();
            // M_brackets_to_wait returns how many "]" must follow the inner expression before the
            // ")". If it returns 2, the loop below waits for "]" twice and then for ")".
            Tmp1 = M_brackets_to_wait( X_Parse);
            // Across all routes, a stored call result is followed by one Ref_dec_hard on the
            // variable holding it. Res1 is never released in the finally blocks, because its link
            // leaves the method through Res_expr.
            Object_assign_hard( ref Res1, (M_Recognize( X_Parse)).Obj);
            Res1.Ref_dec_hard();
            for(J = 1;J<=Tmp1;++J) {
              // The global activity counter drops by one on each pass, and check_long_operation
              // runs once it falls below zero.
              if ((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();;
              (( C_Parser) X_Parse.Obj).Do.M_Wait("]");
            };
            (( C_Parser) X_Parse.Obj).Do.M_Wait(")");
            Res_expr= Res1;
            goto _breakswitch1;
          case 1:
            //Begin of sequence
            (( C_Parser) X_Parse.Obj).Do.M_Skip_char();
            // Unary minus parses the following operand with M_obtain_operand1 and lets
            // M_Chain_operations extend it, so the sign applies to the whole chained operand. Both
            // intermediate nodes are registered in the current function's F_All_expr.
            Object_assign_hard( ref Res1, (M_obtain_operand1( X_Parse)).Obj);
            (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
            Res1.Ref_dec_hard();
            Object_assign_hard( ref Res1, (( C_Expr) Res1.Obj).Do.M_Chain_operations( X_Parse, false).Obj);
            (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
            Res1.Ref_dec_hard();
            // For type kind 5 or 6, an operator function is looked up first. Kinds 1 and 2 pass
            // straight to the wrapper. Any other kind, or kind 5 or 6 with no operator found, sets
            // Treat_res_as_list and is reported as an error.
            if (AL4_system.ArrayContains( new byte [] { 5, 6 },  (( C_Type) (( C_Expr) Res1.Obj).Do.M_Type_expr().Obj).F_Kind)) {
              // M_Search_operator is asked for operator code 2, with the operand as the first
              // argument and the none expression as the second.
              Object_assign_hard( ref Oper_fun, (((( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).Do.M_Search_operator( 2, Res1, NoneObj_C_Expr.hard_link)).Obj));
              Oper_fun.Ref_dec_hard();
              // When an operator function is found, its reference and usage counts rise and the
              // current function records the call. The operand is marked F_Is_param and becomes
              // the single item of a new operation 2 node whose F_Fun_ weakly names the operator.
              // That node is returned at once, without the operation 15 wrapper.
              if (!(AL4_system.Is_none( Oper_fun))) {
                (( C_Fun) Oper_fun.Obj.write).F_Count_ref = (( C_Fun) Oper_fun.Obj).F_Count_ref + 1;
                (( C_Fun) Oper_fun.Obj.write).F_Usage_count = (( C_Fun) Oper_fun.Obj).F_Usage_count + 1;
                (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).Do.M_Calls_fun( Oper_fun);
                Object_assign_hard( ref Extr_operand, Res1.Obj);
                (( C_Expr) Extr_operand.Obj.write).F_Is_param = true;
                (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj.write).F_All_expr.Add( Extr_operand);
                Object_assign_hard( ref Res1, (New()).Obj);
                (( C_Expr) Res1.Obj.write).F_Operation = 2;
                Object_assign_weak( ref (( C_Expr) Res1.Obj.write).F_Fun_, Oper_fun.Obj);
                (( C_Expr) Res1.Obj.write).F_Items_.Add( Extr_operand);
                (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
                Res_expr= Res1;
                goto _breakswitch1;
              }
              Treat_res_as_list = true;
            }
            else{
              if (!(AL4_system.ArrayContains( new byte [] { 1, 2 },  (( C_Type) (( C_Expr) Res1.Obj).Do.M_Type_expr().Obj).F_Kind))) {
                Treat_res_as_list = true;
              };
            };
            if (Treat_res_as_list) {
              // Tmp1 keeps the position reached after the operand. The parser moves back to
              // Save_pos1 so the message and M_Next20 show text from the operand's start,
              // including the name of the type kind. The finally then returns the parser to Tmp1
              // whether M_Err returns or throws.
              Tmp1 = (( C_Parser) X_Parse.Obj).F_Pos;
              
              try {
                (( C_Parser) X_Parse.Obj.write).F_Pos = Save_pos1;
                (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[23+First_localize_item_C_Expr]+" "+ C_Type.Names_E_kind_type[( byte)(( C_Type) (( C_Expr) Res1.Obj).Do.M_Type_expr().Obj).F_Kind]+": "+(( C_Parser) X_Parse.Obj).Do.M_Next20());
              } finally {
                (( C_Parser) X_Parse.Obj.write).F_Pos = Tmp1;
              }
            };
            // If M_Err returns, construction continues. Argument keeps a hard link to the operand
            // until the outer finally, while the new operation 15 node refers to it only through
            // the weak F_Arg1_.
            Object_assign_hard( ref Argument, Res1.Obj);
            Object_assign_hard( ref Res1, (New()).Obj);
            (( C_Expr) Res1.Obj.write).F_Operation = 15;
            Object_assign_weak( ref (( C_Expr) Res1.Obj.write).F_Arg1_, Argument.Obj);
            (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
            Res_expr= Res1;
            goto _breakswitch1;
          case 2:
            //Begin of sequence
            (( C_Parser) X_Parse.Obj).Do.M_Skip_char();
            // Unary plus builds no node of its own. After the same operand and chain parsing as
            // minus, the operand is returned unchanged; a type kind other than 1 or 2 is first
            // reported from the operand's start.
            Object_assign_hard( ref Res1, (M_obtain_operand1( X_Parse)).Obj);
            (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
            Res1.Ref_dec_hard();
            Object_assign_hard( ref Res1, (( C_Expr) Res1.Obj).Do.M_Chain_operations( X_Parse, false).Obj);
            Res1.Ref_dec_hard();
            if (!(AL4_system.ArrayContains( new byte [] { 1, 2 },  (( C_Type) (( C_Expr) Res1.Obj).Do.M_Type_expr().Obj).F_Kind))) {
              Tmp1 = (( C_Parser) X_Parse.Obj).F_Pos;
              
              try {
                (( C_Parser) X_Parse.Obj.write).F_Pos = Save_pos1;
                (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[24+First_localize_item_C_Expr]+": "+(( C_Parser) X_Parse.Obj).Do.M_Next20());
              } finally {
                (( C_Parser) X_Parse.Obj.write).F_Pos = Tmp1;
              };
            };
            Res_expr= Res1;
            goto _breakswitch1;
          case 3:
            //Begin of sequence
            (( C_Parser) X_Parse.Obj).Do.M_Skip_char();
            // F_Count_not is raised while the operand after "!" is parsed, so any parsing done
            // inside sees the raised count. The finally restores it even when an error is thrown.
            int Save_count_not = (( C_Fun) Curr_fun.Obj).F_Count_not;
            
            try {
              (( C_Fun) Curr_fun.Obj.write).F_Count_not = (( C_Fun) Curr_fun.Obj).F_Count_not + 1;
              Object_assign_hard( ref Res1, (M_obtain_operand1( X_Parse)).Obj);
              (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
              Res1.Ref_dec_hard();
              Object_assign_hard( ref Res1, (( C_Expr) Res1.Obj).Do.M_Chain_operations( X_Parse, false).Obj);
              (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
              Res1.Ref_dec_hard();
              // Only an operand whose type is not none and has kind TYPEBOOL is wrapped in an
              // operation 14 node. Otherwise an error is reported from the operand's start, and
              // Res1 stays the unwrapped operand.
              if (!(AL4_system.Is_none( (( C_Expr) Res1.Obj).Do.M_Type_expr())) && ((  ( C_Type) (( C_Expr) Res1.Obj).Do.M_Type_expr().Obj).F_Kind==( C_Type.E_kind_type.TYPEBOOL))) {
                Object_assign_hard( ref Op_expr, Res1.Obj);
                Object_assign_hard( ref Res1, (New()).Obj);
                (( C_Expr) Res1.Obj.write).F_Operation = 14;
                Object_assign_weak( ref (( C_Expr) Res1.Obj.write).F_Arg1_, Op_expr.Obj);
                (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
              }
              else{
                Tmp1 = (( C_Parser) X_Parse.Obj).F_Pos;
                
                try {
                  (( C_Parser) X_Parse.Obj.write).F_Pos = Save_pos1;
                  (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[25+First_localize_item_C_Expr]+": "+(( C_Parser) X_Parse.Obj).Do.M_Next20());
                } finally {
                  (( C_Parser) X_Parse.Obj.write).F_Pos = Tmp1;
                };
              };
            } finally {
              (( C_Fun) Curr_fun.Obj.write).F_Count_not = Save_count_not;
            };
            Res_expr= Res1;
            goto _breakswitch1;
          case 4:
            //Begin of sequence
            (( C_Parser) X_Parse.Obj).Do.M_Skip_char();
            // "~" always wraps the operand in an operation 13 node. A TYPEINT operand first calls
            // M_Detect(3) on the current class; any other type is reported as an error before
            // wrapping.
            Object_assign_hard( ref Res1, (M_obtain_operand1( X_Parse)).Obj);
            (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
            Res1.Ref_dec_hard();
            Object_assign_hard( ref Res1, (( C_Expr) Res1.Obj).Do.M_Chain_operations( X_Parse, false).Obj);
            (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
            Res1.Ref_dec_hard();
            if ((( C_Type) (( C_Expr) Res1.Obj).Do.M_Type_expr().Obj).F_Kind==( C_Type.E_kind_type.TYPEINT)) {
              (( C_Type) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_class.Obj).Do.M_Detect(3);
            }
            else{
              Tmp1 = (( C_Parser) X_Parse.Obj).F_Pos;
              
              try {
                (( C_Parser) X_Parse.Obj.write).F_Pos = Save_pos1;
                (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[26+First_localize_item_C_Expr]+": "+(( C_Parser) X_Parse.Obj).Do.M_Next20());
              } finally {
                (( C_Parser) X_Parse.Obj.write).F_Pos = Tmp1;
              };
            };
            Object_assign_hard( ref Op_expr, Res1.Obj);
            Object_assign_hard( ref Res1, (New()).Obj);
            (( C_Expr) Res1.Obj.write).F_Operation = 13;
            Object_assign_weak( ref (( C_Expr) Res1.Obj.write).F_Arg1_, Op_expr.Obj);
            (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
            Res_expr= Res1;
            goto _breakswitch1;
          case 5:
            // Digits are not skipped here, so M_obtain_num_const reads the whole number from its
            // first digit.
            Object_assign_hard( ref Res1, (M_obtain_num_const( X_Parse)).Obj);
            Res1.Ref_dec_hard();
            Res_expr= Res1;
            goto _breakswitch1;
          case 6:
            // A literal starting with a double quote, "#" or "@" becomes an operation 11 node over
            // a new constant C_Var of the compiler's string type. Line and position are taken
            // before M_String_const(false) consumes the literal, so they point at its start.
            Object_assign_hard( ref Res1, (New()).Obj);
            (( C_Expr) Res1.Obj.write).F_Operation = 11;
            (( C_Expr) Res1.Obj.write).F_At_line = (( C_Parser) X_Parse.Obj).F_Line;
            (( C_Expr) Res1.Obj.write).F_At_pos = (( C_Parser) X_Parse.Obj).F_Pos;
            Object_assign_hard( ref (( C_Expr) Res1.Obj.write).F_Var_arg, (C_Var.New()).Obj);
            (( C_Var) (( C_Expr) Res1.Obj).F_Var_arg.Obj.write).F_Is_const = true;
            (( C_Var) (( C_Expr) Res1.Obj).F_Var_arg.Obj.write).F_Line = (( C_Parser) X_Parse.Obj).F_Line;
            Object_assign_weak( ref (( C_Var) (( C_Expr) Res1.Obj).F_Var_arg.Obj.write).F_Type_, (( C_Compiler) M_comp( X_Parse).Obj).F_TYPE_STR.Obj);
            (( C_Var) (( C_Expr) Res1.Obj).F_Var_arg.Obj.write).F_Str_c = (( C_Parser) X_Parse.Obj).Do.M_String_const(false);
            (( C_Var) (( C_Expr) Res1.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
            Res_expr= Res1;
            goto _breakswitch1;
          case 7:
            // A leading quote starts an enumeration item of the type the compiler currently
            // expects, given by F_Enumeration_wait.
            Object_assign_hard( ref Res1, (M_obtain_enum_item( X_Parse, (( C_Compiler) M_comp( X_Parse).Obj).F_Enumeration_wait)).Obj);
            Res1.Ref_dec_hard();
            Res_expr= Res1;
            goto _breakswitch1;
          case 8:
            //Begin of sequence
            Tmp_val= (( C_Parser) X_Parse.Obj).Do.M_Scan_type();
            Object_assign_hard( ref Tmp_type, (((( C_Type) X_C.Obj)).Do.M_Find_type( Tmp_val)).Obj);
            Tmp_type.Ref_dec_hard();
            (( C_Type) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_class.Obj).Do.M_Can_be_imported( Tmp_type, Tmp_val);
            // When the type has kind 5 and the context is not the current class, a "." must
            // follow. What comes after it is resolved by a recursive call with that type as the
            // new context.
            if (AL4_system.ArrayContains( new byte [] { 5 }, (( C_Type) Tmp_type.Obj).F_Kind) && (( Object) X_C.Obj != ( Object) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_class.Obj)) {
              (( C_Parser) X_Parse.Obj).Do.M_Wait(".");
              Target_class= true;
              Object_assign_hard( ref Res1, (M_obtain_operand_in_c( X_Parse, Tmp_type)).Obj);
              Res1.Ref_dec_hard();
              Res_expr= Res1;
              goto _breakswitch1;
            };
            // Here Target_class is always false, because the only branch that sets it has already
            // left the switch. A name listed in F_Structure_fields_need_q, used within the current
            // class, is reported unless the scanned text contains "}.{".
            if (((((( C_Type) X_C.Obj)).F_Structure_fields_need_q.IndexOf( Tmp_val)>=0)&& (( Object) X_C.Obj == ( Object) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_class.Obj))&& !Target_class) {
              if (!(("}.{").Length>0 && Tmp_val.IndexOf("}.{")>=0)) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[27+First_localize_item_C_Expr]+" "+Tmp_val+" "+AL4_system.Localize_str[28+First_localize_item_C_Expr]);
            };
            (( C_Parser) X_Parse.Obj).Do.M_Skip_sp();
            // With a following "." the route depends on what comes after it. Without one, the type
            // alone goes to M_Obtain_new.
            if ((".").Equals((( C_Parser) X_Parse.Obj).Do.M_Next_char())) {
              Save_curr_char = (( C_Parser) X_Parse.Obj).F_Pos;
              (( C_Parser) X_Parse.Obj).Do.M_Skip_char();
              // A "." at the end of the line is not consumed. The position moves back before it,
              // and M_Obtain_new handles the rest.
              if ((( C_Parser) X_Parse.Obj).Do.M_End_of_line()) {
                (( C_Parser) X_Parse.Obj.write).F_Pos = Save_curr_char;
                Object_assign_hard( ref Res1, (M_Obtain_new( X_Parse, Tmp_type, false)).Obj);
                Res1.Ref_dec_hard();
                Res_expr= Res1;
                goto _breakswitch1;
              }
              else{
                (( C_Parser) X_Parse.Obj).Do.M_Skip_sp();
                // After the ".", a quote means an enumeration item of the scanned type.
                if (("\'").Equals((( C_Parser) X_Parse.Obj).Do.M_Next_char())) {
                  Object_assign_hard( ref Res1, (M_obtain_enum_item( X_Parse, Tmp_type)).Obj);
                  Res1.Ref_dec_hard();
                  Res_expr= Res1;
                  goto _breakswitch1;
                };
                // Otherwise the identifier is tried as a constant of the type, which gives an
                // operation 11 node. If no constant is found, the parser moves back before the
                // identifier so M_obtain_static_fun can read it again.
                Save_curr_char = (( C_Parser) X_Parse.Obj).F_Pos;
                Object_assign_hard( ref Tmp_var_const, (( C_Type) Tmp_type.Obj).Do.M_Search_const((( C_Parser) X_Parse.Obj).Do.M_Ident(), false).Obj);
                Tmp_var_const.Ref_dec_hard();
                if (!(AL4_system.Is_none(Tmp_var_const))) {
                  Object_assign_hard( ref Res1, (New()).Obj);
                  (( C_Expr) Res1.Obj.write).F_Operation = 11;
                  Object_assign_hard( ref (( C_Expr) Res1.Obj.write).F_Var_arg, Tmp_var_const.Obj);
                  (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
                  Res_expr= Res1;
                  goto _breakswitch1;
                };
                (( C_Parser) X_Parse.Obj.write).F_Pos = Save_curr_char;
                Object_assign_hard( ref Res1, (M_obtain_static_fun( X_Parse, Tmp_type)).Obj);
                Res1.Ref_dec_hard();
                Res_expr= Res1;
                goto _breakswitch1;
              };
            }
            else{
              Object_assign_hard( ref Res1, (M_Obtain_new( X_Parse, Tmp_type, false)).Obj);
              Res1.Ref_dec_hard();
              Res_expr= Res1;
              goto _breakswitch1;
            };
            break;
          case 9:
            Object_assign_hard( ref Res1, (M_obtain_array( X_Parse)).Obj);
            Res1.Ref_dec_hard();
            Res_expr= Res1;
            goto _breakswitch1;
          case 10:
            Object_assign_hard( ref Res1, (M_obtain_index_last( X_Parse)).Obj);
            Res1.Ref_dec_hard();
            Res_expr= Res1;
            goto _breakswitch1;
          case 11:
            (( C_Parser) X_Parse.Obj).Do.M_Skip_char();
            // Names after "$" are looked up with the "$" included. An unknown name only raises a
            // warning, and the value at the found index in F_Defined_value becomes a new string
            // expression.
            Defined_name= "$"+(( C_Parser) X_Parse.Obj).Do.M_Ident();
            Def_const = (( C_Compiler) M_comp( X_Parse).Obj).F_Defined_name.IndexOf(Defined_name);
            if (Def_const<0) (( C_Parser) X_Parse.Obj).Do.M_Warn( AL4_system.Localize_str[29+First_localize_item_C_Expr]+" "+Defined_name+" "+AL4_system.Localize_str[30+First_localize_item_C_Expr]);
            Object_assign_hard( ref Res1, (M_New_str( X_Parse, (( C_Compiler) M_comp( X_Parse).Obj).F_Defined_value.get_str(Def_const))).Obj);
            Res1.Ref_dec_hard();
            Res_expr= Res1;
            goto _breakswitch1;
          default:
            //Begin of sequence
            Ident_= (( C_Parser) X_Parse.Obj).Do.M_Ident();
            // Names that begin with "_" have special forms. "_name(...)" applies when the second
            // character is not "_", and "_" alone means the assignment target. A name such as
            // "__x" matches neither and falls through to the ordinary lookups.
            if ((("_").Equals(AL4_system.Single_symbol(Ident_,0)))) {
              if (Ident_.Length>1 && !(("_").Equals(AL4_system.Single_symbol(Ident_,1)))) {
                (( C_Parser) X_Parse.Obj).Do.M_Wait("(");
                Tmp1 = M_brackets_to_wait( X_Parse);
                Object_assign_hard( ref Res1, (M_Recognize_typed( X_Parse, 3)).Obj);
                Res1.Ref_dec_hard();
                for(J = 1;J<=Tmp1;++J) {
                  if ((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();;
                  (( C_Parser) X_Parse.Obj).Do.M_Wait("]");
                };
                (( C_Parser) X_Parse.Obj).Do.M_Wait(")");
                M_make_localizable( Res1, AL4_system.Substring(Ident_,1,Ident_.Length-1),X_Parse);
                Res_expr= Res1;
                goto _breakswitch1;
              };
              if ((("_").Equals(Ident_))) {
                // "_" stands for the current function's F_Assign_target, and an error is reported
                // when that target is none.
                if ((AL4_system.Is_none((( C_Fun) Curr_fun.Obj).F_Assign_target))) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[31+First_localize_item_C_Expr]);
                Object_assign_hard( ref Res1, (( C_Fun) Curr_fun.Obj).F_Assign_target.Obj);
                // A target that is not an array is returned as it is. For an array target a "["
                // must follow, and "_[]" returns the whole target.
                if ((( C_Expr) Res1.Obj).Do.M_Is_array()) {
                  (( C_Parser) X_Parse.Obj).Do.M_Wait("[");
                  if ((( C_Parser) X_Parse.Obj).Do.M_Symbol("]")) {
                    Res_expr= Res1;
                    goto _breakswitch1;
                  };
                  Ref_obj Save_array = NoneObj_C_Expr.hard_link;
                  // While the index is parsed, the compiler's F_Current_array points at the
                  // assignment target. The finally restores the previous value even if parsing
                  // throws.
                  Object_assign_hard( ref Save_array, (( C_Compiler) M_comp( X_Parse).Obj).F_Current_array.Obj);
                  
                  try {
                    Object_assign_hard( ref (( C_Compiler) M_comp( X_Parse).Obj.write).F_Current_array, (( C_Fun) Curr_fun.Obj).F_Assign_target.Obj);
                    Object_assign_hard( ref Expr, (M_Recognize_typed( X_Parse, 1)).Obj);
                    (( C_Fun) Curr_fun.Obj).F_All_expr.Add( Expr);
                    Expr.Ref_dec_hard();
                    // An optional "TO" introduces a second expression. Without it, To_expr stays
                    // the none expression and the node's F_Arg3_ is none.
                    High_risk_expression = (( C_Parser) X_Parse.Obj).Do.M_Symbol("TO");
                    Object_assign_hard( ref To_expr, NoneObj_C_Expr.hard_link.Obj);
                    if (High_risk_expression) {
                      Object_assign_hard( ref To_expr, (M_Recognize_typed( X_Parse, 1)).Obj);
                      (( C_Fun) Curr_fun.Obj).F_All_expr.Add( To_expr);
                      To_expr.Ref_dec_hard();
                    }
                    else{
                      Object_assign_hard( ref To_expr, NoneObj_C_Expr.hard_link.Obj);
                    };
                  } finally {
                    Object_assign_hard( ref (( C_Compiler) M_comp( X_Parse).Obj.write).F_Current_array, Save_array.Obj);
                  };
                  // The index node has operation 6 and takes the target, the index and the TO
                  // expression as weak arguments. A closing "]" is then required.
                  Object_assign_hard( ref Res1, (New()).Owned_by( Curr_fun).Obj);
                  (( C_Expr) Res1.Obj.write).F_Operation = 6;
                  Object_assign_weak( ref (( C_Expr) Res1.Obj.write).F_Arg1_, (( C_Fun) Curr_fun.Obj).F_Assign_target.Obj);
                  Object_assign_weak( ref (( C_Expr) Res1.Obj.write).F_Arg2_, Expr.Obj);
                  Object_assign_weak( ref (( C_Expr) Res1.Obj.write).F_Arg3_, To_expr.Obj);
                  (( C_Parser) X_Parse.Obj).Do.M_Wait("]");
                };
                Res_expr= Res1;
                goto _breakswitch1;
              };
            };
            // While the function is appending to a database, any of the four listed SQL keywords
            // hands the whole statement to C_Table.M_Recognize_SQL.
            if ((( C_Fun) Curr_fun.Obj).F_Appending_to_DB) {
              if ((AL4_system.ArrayContains( new String [] {"SELECT","INSERT","UPDATE","DELETE"}, Ident_))) {
                Object_assign_hard( ref Res1, (C_Table.M_Recognize_SQL( Ident_, X_Parse)).Obj);
                Res1.Ref_dec_hard();
                Res_expr= Res1;
                goto _breakswitch1;
              };
            };
            // "BASE" skips the variable search and is resolved as a call to the current function's
            // ancestor.
            Target_class = ("BASE").Equals(Ident_);
            if (!(Target_class) && !(AL4_system.Is_none( Curr_fun))) {
              // The variable search is case-sensitive unless the parser is set to be
              // case-insensitive.
              Object_assign_hard( ref Var_, (((( C_Fun) Curr_fun.Obj)).Do.M_Search_var( Ident_,!(( C_Parser) X_Parse.Obj).F_Case_insensitive)).Obj);
              Var_.Ref_dec_hard();
            };
            if (!(AL4_system.Is_none(Var_))) {
              // An array variable used without a following "[" is an error unless the parser
              // allows array brackets to be left out.
              if (((( C_Var) Var_.Obj).F_Is_array && !((( C_Parser) X_Parse.Obj).Do.M_Next_symbol("["))) && !((( C_Parser) X_Parse.Obj).F_Allow_omit_array_brackets)) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[32+First_localize_item_C_Expr]);
              // A variable counts as written only when the current function is on the left side
              // and this operand sits at level 1. Any deeper operand, such as an index within the
              // left side, counts as a read.
              if ((( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_Left_side && (( C_Fun) Curr_fun.Obj).F_Level_operand==1) {
                (( C_Var) Var_.Obj.write).F_Used_for_w = true;
              }
              else{
                (( C_Var) Var_.Obj.write).F_Used_for_r = true;
              };
              (( C_Var) Var_.Obj.write).F_Count_ref = (( C_Var) Var_.Obj).F_Count_ref + 1;
              (( C_Var) Var_.Obj).Do.M_Provide_traps();
              // A variable flagged F_Declared_in_debug is an error unless the current function is
              // F_Compiling_debug. Modifier bit 6 on the variable gives an error and bit 5 a
              // warning, and both messages quote F_Deprecate.
              if ((( C_Var) Var_.Obj).F_Declared_in_debug && !((( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_Compiling_debug)) {
                (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[33+First_localize_item_C_Expr]+" "+(( C_Var) Var_.Obj).Do.M_Whole_name()+" "+AL4_system.Localize_str[34+First_localize_item_C_Expr]);
              };
              if ((( C_Var) Var_.Obj).F_Modifier.get_bool( 6)) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[35+First_localize_item_C_Expr]+" "+(( C_Var) Var_.Obj).Do.M_Whole_name()+" "+AL4_system.Localize_str[36+First_localize_item_C_Expr]+": "+(( C_Var) Var_.Obj).F_Deprecate);
              if ((( C_Var) Var_.Obj).F_Modifier.get_bool( 5)) (( C_Parser) X_Parse.Obj).Do.M_Warn( AL4_system.Localize_str[37+First_localize_item_C_Expr]+" "+(( C_Var) Var_.Obj).Do.M_Whole_name()+" "+AL4_system.Localize_str[38+First_localize_item_C_Expr]+": "+(( C_Var) Var_.Obj).F_Deprecate);
              // F_This_used is set for a variable whose final name is "this". It is also set for
              // any variable outside the current function's F_Local_var when the function lacks
              // modifier bit 3.
              if (("this").Equals((( C_Var) Var_.Obj).F_Final_name)) (( C_Fun) Curr_fun.Obj.write).F_This_used = true;
              if (!((( C_Fun) Curr_fun.Obj).F_Modifiers.get_bool( 3)) && (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_Local_var.IndexOf(Var_)<0) (( C_Fun) Curr_fun.Obj.write).F_This_used = true;
              // Loop variables whose loop has no F_Array get extra checks. Use on the left side is
              // an error unless a "." follows, modifier bit 0 is an error, and a true result from
              // M_loop_variable_is_out is reported with the last entry of F_Names.
              if ((( C_Var) Var_.Obj).F_Is_loop) {
                if (AL4_system.Is_none((( C_For) (( C_Var) Var_.Obj).F_For_.Obj).F_Array)) {
                  if ((( C_Fun) Curr_fun.Obj).F_Left_side && !(((( C_Parser) X_Parse.Obj).Do.M_Next_symbol("."))) ) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[39+First_localize_item_C_Expr]+": "+(( C_Var) Var_.Obj).Do.M_Whole_name());
                  if ((( C_Var) Var_.Obj).F_Modifier.get_bool( 0)) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[40+First_localize_item_C_Expr]);
                  if ((M_loop_variable_is_out( X_Parse, Var_))) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[41+First_localize_item_C_Expr]+": "+(( C_Var) Var_.Obj).F_Names.get_str((( C_Var) Var_.Obj).F_Names.Count-1));
                };
              };
              // A variable with no F_In_type_ becomes a direct operation 5 node at Save_pos1. A
              // variable that belongs to a type becomes an operation 7 node whose F_Arg1_ is an
              // operation 5 node over the compiler's F_THIS_var.
              if (AL4_system.Is_none((( C_Var) Var_.Obj).F_In_type_)) {
                Object_assign_hard( ref Var_expr, (New()).Owned_by( X_Parse).Obj);
                (( C_Expr) Var_expr.Obj.write).F_Operation = 5;
                Object_assign_hard( ref (( C_Expr) Var_expr.Obj.write).F_Var_arg, Var_.Obj);
                (( C_Expr) Var_expr.Obj.write).F_At_line = (( C_Parser) X_Parse.Obj).F_Line;
                (( C_Expr) Var_expr.Obj.write).F_At_pos = Save_pos1;
                // A loop variable whose loop has an F_In_struct_array is wrapped in an operation 6
                // node. That node takes the array as F_Arg1_ and the variable node as F_Arg2_, and
                // is flagged F_For_loop_var.
                if ((( C_Var) Var_.Obj).F_Is_loop && !(AL4_system.Is_none((( C_For) (( C_Var) Var_.Obj).F_For_.Obj).F_In_struct_array))) {
                  Object_assign_hard( ref Res1, (New()).Owned_by( X_Parse).Obj);
                  (( C_Expr) Res1.Obj.write).F_Operation = 6;
                  Object_assign_weak( ref (( C_Expr) Res1.Obj.write).F_Arg1_, (( C_For) (( C_Var) Var_.Obj).F_For_.Obj).F_In_struct_array.Obj);
                  Object_assign_weak( ref (( C_Expr) Res1.Obj.write).F_Arg2_, Var_expr.Obj);
                  (( C_Expr) Res1.Obj.write).F_For_loop_var = true;
                  Res_expr= Res1;
                  goto _breakswitch1;
                };
                Object_assign_hard( ref Res1, Var_expr.Obj);
                Res_expr= Res1;
                goto _breakswitch1;
              };
              Object_assign_hard( ref THIS_expr, (New()).Owned_by( X_Parse).Obj);
              (( C_Expr) THIS_expr.Obj.write).F_Operation = 5;
              Object_assign_hard( ref (( C_Expr) THIS_expr.Obj.write).F_Var_arg, (( C_Compiler) M_comp( X_Parse).Obj).F_THIS_var.Obj);
              // The THIS node's F_Type_obj_ is the class of the current function, and its weak
              // link is decremented right after it is stored.
              Object_assign_weak( ref (( C_Expr) THIS_expr.Obj.write).F_Type_obj_, (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).Do.M_Class().Obj);
              (( C_Expr) THIS_expr.Obj).F_Type_obj_.Ref_dec_weak();
              Object_assign_hard( ref Res1, (New()).Owned_by( X_Parse).Obj);
              (( C_Expr) Res1.Obj.write).F_Operation = 7;
              Object_assign_hard( ref (( C_Expr) Res1.Obj.write).F_Var_arg, Var_.Obj);
              (( C_Expr) Res1.Obj.write).F_At_line = (( C_Parser) X_Parse.Obj).F_Line;
              (( C_Expr) Res1.Obj.write).F_At_pos = Save_pos1;
              Object_assign_weak( ref (( C_Expr) Res1.Obj.write).F_Arg1_, THIS_expr.Obj);
              Res_expr= Res1;
              goto _breakswitch1;
            };
            // A BASE call records F_Calls_base and needs an ancestor function. It is an error when
            // the current function is the current class's F_Construct or F_Destruct.
            if (Target_class) {
              (( C_Fun) Curr_fun.Obj.write).F_Calls_base = true;
              Object_assign_hard( ref Tmp_ancestor_fun, (( C_Fun) Curr_fun.Obj).F_Ancestor_.Obj);
              if (AL4_system.Is_none(Tmp_ancestor_fun)) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[42+First_localize_item_C_Expr]+" "+(( C_Fun) Curr_fun.Obj).Do.M_Whole_name());
              if ((( Object) Curr_fun.Obj == ( Object) (( C_Type) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_class.Obj).F_Construct.Obj) || (( Object) Curr_fun.Obj == ( Object) (( C_Type) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_class.Obj).F_Destruct.Obj)) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[43+First_localize_item_C_Expr]);
            }
            else{
              // For any other name, Tmp_ancestor_fun is still none here, so the name is looked up
              // among the current class's functions. Bit 3 of the search flags is always set, and
              // bit 2 is added when case matters. A case-sensitive parser therefore gives 8 | 4 =
              // 12, and an insensitive one gives 8.
              if (AL4_system.Is_none(Tmp_ancestor_fun) && !(AL4_system.Is_none((( C_Compiler) M_comp( X_Parse).Obj).F_Current_class))) {
                Search_cond = ((1 << 3));
                if (!((( C_Parser) X_Parse.Obj).F_Case_insensitive)) Search_cond|=(1 << 2);
                Object_assign_hard( ref Tmp_ancestor_fun, (((( C_Type) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_class.Obj)).Do.M_Search_fun( Ident_, Search_cond, true)).Obj);
                Tmp_ancestor_fun.Ref_dec_hard();
              };
            };
            
            if (!(AL4_system.Is_none(Tmp_ancestor_fun))) {
              // A found function with modifier bit 13 is reported unless the current function is
              // F_Compiling_push.
              if ((( C_Fun) Tmp_ancestor_fun.Obj).F_Modifiers.get_bool( 13) && !((( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_Compiling_push)) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[44+First_localize_item_C_Expr]);
              if ((( C_Fun) Tmp_ancestor_fun.Obj).F_Modifiers.get_bool( 13) && !((( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_Compiling_push)) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[45+First_localize_item_C_Expr]+" "+(( C_Fun) Tmp_ancestor_fun.Obj).Do.M_Whole_name());
              // Calling a function without modifier bit 3 from a function that has it is an error.
              // Functions without bit 3 are called with the compiler's F_THIS_expr as receiver and
              // set F_This_used. Functions with bit 3 get the none expression as receiver.
              if (!((( C_Fun) Tmp_ancestor_fun.Obj).F_Modifiers.get_bool( 3)) && (( C_Fun) Curr_fun.Obj).F_Modifiers.get_bool( 3)) (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[46+First_localize_item_C_Expr]+": "+(( C_Type) (( C_Fun) Tmp_ancestor_fun.Obj).Do.M_Class().Obj).Do.M_Whole_name()+"."+(( C_Fun) Tmp_ancestor_fun.Obj).Do.M_Whole_name());
              if (!((( C_Fun) Tmp_ancestor_fun.Obj).F_Modifiers.get_bool( 3))) {
                Object_assign_hard( ref Res1, (M_Operation_call_fun( Tmp_ancestor_fun, (( C_Compiler) M_comp( X_Parse).Obj).F_THIS_expr, X_Parse)).Obj);
                Res1.Ref_dec_hard();
                // For BASE, the call node's operation is replaced with 3.
                if (Target_class) (( C_Expr) Res1.Obj.write).F_Operation = 3;
                (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj.write).F_This_used = true;
                Res_expr= Res1;
                goto _breakswitch1;
              }
              else{
                Object_assign_hard( ref Res1, (M_Operation_call_fun( Tmp_ancestor_fun, NoneObj_C_Expr.hard_link, X_Parse)).Obj);
                Res1.Ref_dec_hard();
                Res_expr= Res1;
                goto _breakswitch1;
              };
            };
            // The remaining lookups run in order, and the first result that is not none is
            // returned. They are system constants, then constants of X_C wrapped in an operation
            // 11 node, then traditional system functions.
            Object_assign_hard( ref Res1, (M_system_const( Ident_, X_Parse, Save_pos1)).Obj);
            (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add( Res1);
            Res1.Ref_dec_hard();
            if (!(AL4_system.Is_none(Res1))) {
              Res_expr= Res1;
              goto _breakswitch1;
            };
            Object_assign_hard( ref Var_, (((( C_Type) X_C.Obj)).Do.M_Search_const( Ident_,true)).Obj);
            Var_.Ref_dec_hard();
            if (!(AL4_system.Is_none(Var_))) {
              Object_assign_hard( ref Res1, (New()).Obj);
              (( C_Expr) Res1.Obj.write).F_Operation = 11;
              Object_assign_hard( ref (( C_Expr) Res1.Obj.write).F_Var_arg, Var_.Obj);
              (( C_Expr) Res1.Obj.write).F_At_line = (( C_Parser) X_Parse.Obj).F_Line;
              (( C_Expr) Res1.Obj.write).F_At_pos = Save_pos1;
              Res_expr= Res1;
              goto _breakswitch1;
            };
            Object_assign_hard( ref Res1, (M_System_function_traditional( Ident_, X_Parse, Save_pos1)).Obj);
            Res1.Ref_dec_hard();
            if (!(AL4_system.Is_none(Res1))) {
              Res_expr= Res1;
              goto _breakswitch1;
            };
            // When nothing matched, Res1 holds the none result of the last lookup. Names similar
            // to the identifier are gathered from the current function and from X_C for the
            // message.
            Expr_nm.Delete_range( 0, int.MaxValue);
            (( C_Fun) (( C_Compiler) M_comp( X_Parse).Obj).F_Current_fun.Obj).Do.M_Find_similar( Ident_, Expr_nm);
            (( C_Type) X_C.Obj).Do.M_Find_similar( Ident_, Expr_nm, true);
            if (Expr_nm.Count>0) {
              // J fixes the count before the loop starts. Each name is appended after a comma, and
              // Substring from index 1 drops the leading comma, so "ab" and "ac" give ",ab,ac",
              // shown as "ab,ac".
              for(J = Expr_nm.Count, Tmp1 = 0;Tmp1<J;++Tmp1) {
                Mistake_nm1= Expr_nm.get_str(Tmp1);
                if ((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
;
                Mistake_nm2 = Mistake_nm2+","+Mistake_nm1;
              };
              (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[47+First_localize_item_C_Expr]+": "+Ident_+AL4_system.Localize_str[48+First_localize_item_C_Expr]+AL4_system.Substring(Mistake_nm2,1,Mistake_nm2.Length-1)+") ?");
            }
            else{
              (( C_Parser) X_Parse.Obj).Do.M_Err( AL4_system.Localize_str[49+First_localize_item_C_Expr]+": "+Ident_+" (May be it is necessary to refine a context?)");
            };
            // If M_Err returns, control leaves the switch with Res1 still none, and the caller
            // receives the none expression.
            goto _breakswitch1;
        }
        _breakswitch1:;
        
        // All routes meet here. Res_expr takes Res1, and the inner finally restores
        // F_Level_operand before the return.
        Res_expr= Res1;
        goto __return0;
      } finally {
        (( C_Fun) Curr_fun.Obj.write).F_Level_operand = Tmp_level_operand;
      };
    } 
    catch (System.OutOfMemoryException ex) {
      // Out-of-memory and too-deep-recursion errors are passed to Any_exception and rethrown while
      // an enclosing call is still counted. When only this call is counted, the error stops here
      // and the none expression is returned.
      AL4_system.Any_exception(ex);
      if (AL4_system.Recursion_counter>1) throw;
      Res_expr= NoneObj_C_Expr.hard_link;
      goto __return0;
    } 
    catch (TooDeepRecursionException ex) {
      AL4_system.Any_exception(ex);
      if (AL4_system.Recursion_counter>1) throw;
      Res_expr= NoneObj_C_Expr.hard_link;
      goto __return0;
    } 
    finally {
      // On every exit the counter is decremented and the working links listed here are released.
      // Res1 is not among them, because the result's link passes to the caller.
      AL4_system.Recursion_counter--;
      Curr_fun.Ref_dec_hard();
      Argument.Ref_dec_hard();
      Op_expr.Ref_dec_hard();
      Extr_operand.Ref_dec_hard();
      Tmp_ancestor_fun.Ref_dec_hard();
      Tmp_type.Ref_dec_hard();
      Tmp_var_const.Ref_dec_hard();
      To_expr.Ref_dec_hard();
      Var_.Ref_dec_hard();
      Expr.Ref_dec_hard();
      THIS_expr.Ref_dec_hard();
      Var_expr.Ref_dec_hard();
      Oper_fun.Ref_dec_hard();
      Expr_nm.Clear();
    };
    
    __return0:;
    return Res_expr;
  }
}
}
