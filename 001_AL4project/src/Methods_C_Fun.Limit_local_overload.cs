/*
 * These methods turn particular statement forms read through the shared parser F_Parse into
 * statement nodes: a one-line CASE with ELSE, LIMIT blocks, LOCAL blocks, and CASE branches chosen
 * by overload number. LIMIT and LOCAL nodes, and the ELSE case node, are built the same way: the
 * parser's F_Line, a position, the owning function and F_Current_level are stamped on, CONSTRUCT
 * is called, and the body is parsed by M_compile_block into a temporary list. Each statement in
 * that list is then added to the node's F_Block_ and to the current function's F_Keep_statements.
 * The parser's F_Line and F_Pos act as a shared cursor, and several methods rewrite source lines
 * in place and restore the cursor or the text in finally blocks. Overload cases rely on
 * M_scan_signature, M_get_signature and M_skip_branch so that only the branches naming this
 * overload are compiled.
 */
namespace AL4_project {
using AL4;

#line hidden
public partial class Methods_C_Fun: Methods_AL4_object     // Compiler AL4 to C# Version 1.1
{
  /// <summary>
  /// Typed view of the base THIS; every method here reaches the function being compiled, and
  /// through its F_Parse the parser, by way of this property.
  /// </summary>
  public new C_Fun THIS{ get{ return (C_Fun)base.THIS; } }
  /// <summary>
  /// Builds the ELSE part of a conditional as a new C_Case owned by X_s and adds it to X_s's
  /// F_Block_ before its body is parsed. This means the node stays attached even if the body parse
  /// is cut short.
  /// </summary>
  public virtual void M_bool_cond_else(Ref_obj X_s)     /* Line: 565 */
  {
    Ref_obj var_C_Case = C_Case.NoneObj_C_Case.hard_link;
    DynAObjHard var_DynAObjHard = new DynAObjHard( C_Statement.NoneObj_C_Statement.hard_link );
    Ref_obj var_C_Statement = C_Statement.NoneObj_C_Statement.hard_link;
    try {
      // The case node takes the parser's current line and position so that later messages can
      // point at the ELSE text.
      Object_assign_hard( ref var_C_Case, C_Case.New().Owned_by(X_s).Obj );
      ((C_Case)var_C_Case.Obj.write).F_Work = 9;
      Object_assign_weak( ref ((C_Case)var_C_Case.Obj.write).F_Function_, THIS.hard_link.Obj );
      ((C_Case)var_C_Case.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Case)var_C_Case.Obj.write).F_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      ((C_Case)var_C_Case.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
      ((C_Statement)var_C_Case.Obj).Do.CONSTRUCT();
      ((C_Case)X_s.Obj.write).F_Block_.Add( var_C_Case );
      // Empties the temporary list so that M_compile_block fills it from nothing.
      var_DynAObjHard.Delete_range( 0, int.MaxValue );
      var_DynAObjHard.Clear();
      THIS.Do.M_compile_block( var_DynAObjHard );
      // The statements are parsed into a separate list first and only then copied into the case
      // block and into the current function's F_Keep_statements.
      for( int il = var_DynAObjHard.Count, i = 0; i < il; i+=1 ) {
        Object_assign_hard( ref var_C_Statement, var_DynAObjHard.get_obj(i).Obj );
        // Every loop in this class decrements the shared global_activity_counter and calls
        // check_long_operation once it drops below zero.
        if (--global_activity_counter < 0 ) check_long_operation();
        ((C_Case)var_C_Case.Obj.write).F_Block_.Add( var_C_Statement );
        ((C_Fun)((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add( var_C_Statement );
      }
    }
    catch( System.OutOfMemoryException err ) {
      // Out-of-memory is reported through Any_exception and rethrown only when Recursion_counter
      // is above 1. At the outer level the method simply returns, and the finally block still
      // releases the references.
      Any_exception(err);
      if( Recursion_counter > 1 ) {
        throw;
      };
    }
    finally {
      // Releases the hard references taken by Object_assign_hard and drops the temporary list's
      // contents, on success and on failure alike.
      var_C_Case.Ref_dec_hard();
      var_DynAObjHard.Clear();
      var_C_Statement.Ref_dec_hard();
    };
  }

  /// <summary>
  /// Compiles a one-line CASE whose true branch and ELSE branch share the current source line.
  /// X_rest is the text after the parser position, and X_else is the offset inside it where ELSE
  /// begins.
  /// </summary>
  public virtual void M_compile_1line_case_else(Ref_obj X_s, string X_rest, int X_else)     /* Line: 721 */
  {
    // Characters 0 through F_Pos-1 of the current line, that is, everything before the parser
    // cursor.
    string var_text_before_case     = "";
    var_text_before_case = Substring( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line), 0, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos-1 );
    // The untouched line, which is put back in the outer finally block after the temporary
    // rewrite.
    string var_original_20     = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line);
    try {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line, var_text_before_case + Substring( X_rest, 0, X_else-1 )+";" );
      // The line is temporarily replaced by the prefix plus the part of X_rest before ELSE,
      // followed by ";", so that M_bool_cond_true sees the true branch as a complete statement.
      // The line index is saved here so it can be restored.
      int ii     = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      try {
        // The inner finally block restores F_Line before the outer one runs. This matters because
        // the outer set_str writes at F_Line, so the original text returns to the same line even
        // if M_bool_cond_true moved the cursor.
        THIS.Do.M_bool_cond_true( X_s );
      }
      finally {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ii;
      };
    }
    finally {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line, var_original_20 );
    };
    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = var_text_before_case.Length + X_else;
    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( "ELSE" );
    // F_Pos was set to prefix length plus X_else, which places the cursor at ELSE in the restored
    // text. For example, a 6-character prefix with X_else 9 gives F_Pos 15. After ELSE is
    // consumed, the else branch is parsed, and then a closing ";" is required.
    THIS.Do.M_bool_cond_else( X_s );
    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( ";" );
  }

  /// <summary>
  /// Parses LIMIT FUN|LOOPS|TIME (expr), with an optional time unit when the limit is by TIME,
  /// followed by a block, and appends the resulting C_Limit to X_Block. The node is appended only
  /// after its whole body has been parsed.
  /// </summary>
  public virtual void M_compile_limit(ArrayObjHard X_Block)     /* Line: 1412 */
  {
    Ref_obj var_new_block             = C_Limit.NoneObj_C_Limit.hard_link;
    string var_block_starting_20             = "";
    DynAObjHard var_DynAObjHard     = new DynAObjHard( C_Statement.NoneObj_C_Statement.hard_link );
    Ref_obj var_C_Statement         = C_Statement.NoneObj_C_Statement.hard_link;
    try {
      // The position stored is F_ident_pos rather than F_Pos, so it refers to where the keyword
      // identifier started.
      Object_assign_hard( ref var_new_block, C_Limit.New().Obj );
      // Compiled from new_block = C_Limit.New()         {
      ((C_Limit)var_new_block.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Limit)var_new_block.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
      Object_assign_weak( ref ((C_Limit)var_new_block.Obj.write).F_Function_, THIS.hard_link.Obj );
      ((C_Limit)var_new_block.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
      ((C_Statement)var_new_block.Obj).Do.CONSTRUCT();
      // choice1_1 stays at -1 for any unrecognised word, which sends it to the default branch that
      // reports an error showing the next 20 characters of the source.
      int choice1_1     = -1;
      string tmp_str1_1     = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
      // FUN and FUNCTIONS are synonyms and both map to F_By_what 1. LOOPS maps to 2 and TIME maps
      // to 0.
      switch( tmp_str1_1 ) {
      case "FUN":
      case "FUNCTIONS":
        choice1_1 = 1; break;
      case "LOOPS":
        choice1_1 = 2; break;
      case "TIME":
        choice1_1 = 0; break;
      }
      switch( choice1_1 ) {
      case 0: ((C_Limit)var_new_block.Obj.write).F_By_what = 0;
        break;
      // LIMIT by functions and LIMIT by loops also set compiler-wide flags, so the compiler can
      // tell that such limits occur somewhere in the program.
      case 1: ((C_Limit)var_new_block.Obj.write).F_By_what = 1;
        ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Has_LIMIT_FUNC = true;
        break;
      case 2: ((C_Limit)var_new_block.Obj.write).F_By_what = 2;
        ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Has_LIMIT_LOOPS = true;
        break;
      default:
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[176+C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20() );
        break;
      };
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( "(" );
      // The limit value is an expression between parentheses. The hard reference is dropped
      // immediately after the assignment.
      Object_assign_hard( ref ((C_Limit)var_new_block.Obj.write).F_Condition, THIS.Do.M_Expr().Obj );      // new_block.Condition = THIS.M_Expr()
      ((C_Limit)var_new_block.Obj).F_Condition.Ref_dec_hard();
      // Only integer or real limit expressions are accepted. For any other kind, an error is
      // reported that includes the kind's name.
      if( !ArrayContains( new byte[] {C_Type.enum_kind_type__integer,C_Type.enum_kind_type__real}, ((C_Type)((C_Expr)((C_Limit)var_new_block.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind ) ) {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[177+C_Fun.First_localize_item_C_Fun] + ": " + C_Type.Names_E_kind_type[ ((C_Type)((C_Expr)((C_Limit)var_new_block.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind ]);
      }
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( ")" );
      // A time unit follows the parentheses only when F_By_what is 0 (TIME). FUN and LOOPS limits
      // are plain counts.
      if( ((C_Limit)var_new_block.Obj).F_By_what == 0 ) {
        int choice2_1     = -1;
        // Each unit accepts several spellings. Note that "M" means minutes, not milliseconds;
        // milliseconds are written MS, MSEC or MILLISECONDS.
        string tmp_str2_1     = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
        switch( tmp_str2_1 ) {
        case "MSEC":
        case "MILLISECONDS":
        case "MS":
          choice2_1 = 0; break;
        case "SEC":
        case "SECONDS":
        case "S":
          choice2_1 = 1; break;
        case "MIN":
        case "MINUTES":
        case "M":
          choice2_1 = 2; break;
        case "HOURS":
        case "H":
          choice2_1 = 3; break;
        case "DAYS":
        case "D":
          choice2_1 = 4; break;
        }
        switch( choice2_1 ) {
        case 0: ((C_Limit)var_new_block.Obj.write).F_Units = 0;
          break;
        case 1: ((C_Limit)var_new_block.Obj.write).F_Units = 1;
          break;
        case 2: ((C_Limit)var_new_block.Obj.write).F_Units = 2;
          break;
        case 3: ((C_Limit)var_new_block.Obj.write).F_Units = 3;
          break;
        case 4: ((C_Limit)var_new_block.Obj.write).F_Units = 4;
          break;
        default:
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[178+C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20() );
          break;
        }
      }
      // M_symbol_starting_block returns the symbol that must close this block, and that symbol is
      // checked after the body has been parsed.
      var_block_starting_20 = THIS.Do.M_symbol_starting_block( var_new_block );
      var_DynAObjHard.Delete_range( 0, int.MaxValue );
      THIS.Do.M_compile_block( var_DynAObjHard );
      // A ";" terminator goes through M_Want_semicolon with a message that includes F_Line+1,
      // which turns the zero-based line index into a one-based line number. Any other terminator
      // must appear literally.
      if( ";".Equals(var_block_starting_20) ) {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Want_semicolon( "ending LIMIT block at " + Str( ((C_Limit)var_new_block.Obj).F_Line+1 ) );
      } else {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( var_block_starting_20 );
      };
      for( int il = var_DynAObjHard.Count, i = 0; i < il; i+=1 ) {
        Object_assign_hard( ref var_C_Statement, var_DynAObjHard.get_obj(i).Obj );
        if (--global_activity_counter < 0 ) check_long_operation();
        ((C_Limit)var_new_block.Obj.write).F_Block_.Add( var_C_Statement );
        ((C_Fun)((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add( var_C_Statement );
      }
      // Reached only if nothing threw. If an out-of-memory error is absorbed at the outer level,
      // the node is never appended.
      X_Block.Add( var_new_block );
    }
    catch( System.OutOfMemoryException err ) {
      // Same out-of-memory handling as in M_bool_cond_else: report it, and rethrow only when
      // nested.
      Any_exception(err);
      if( Recursion_counter > 1 ) {
        throw;
      };
    }
    finally {
      var_new_block.Ref_dec_hard();
      var_DynAObjHard.Clear();
      var_C_Statement.Ref_dec_hard();
    };
  }

  /// <summary>
  /// Parses a LOCAL block, makes it the function's F_Current_local while its body is compiled, and
  /// then appends it to X_Block.
  /// </summary>
  public virtual void M_compile_local(ArrayObjHard X_Block)     /* Line: 1925 */
  {
    Ref_obj var_new_block             = C_Local.NoneObj_C_Local.hard_link;
    string var_block_starting_20             = "";
    DynAObjHard var_DynAObjHard     = new DynAObjHard( C_Statement.NoneObj_C_Statement.hard_link );
    Ref_obj var_C_Statement         = C_Statement.NoneObj_C_Statement.hard_link;
    try {
      // LOCAL blocks cannot nest. If a LOCAL is already active, an error is reported, but the new
      // block is still built.
      if( !Is_none( ((C_Fun)THIS.hard_link.Obj).F_Current_local ) ) {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[179+C_Fun.First_localize_item_C_Fun] );
      };
      Object_assign_hard( ref var_new_block, C_Local.New().Obj );
      // Compiled from new_block = C_Local.New()         {
      ((C_Local)var_new_block.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Local)var_new_block.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
      Object_assign_weak( ref ((C_Local)var_new_block.Obj.write).F_Function_, THIS.hard_link.Obj );
      ((C_Local)var_new_block.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
      ((C_Local)var_new_block.Obj).Do.CONSTRUCT();
      var_block_starting_20 = THIS.Do.M_symbol_starting_block( var_new_block );
      Ref_obj tmp_Local     = C_Local.NoneObj_C_Local.hard_link;
      // The previous F_Current_local is kept so it can be reinstated afterwards. Normally this is
      // the none object, because of the check above.
      Object_assign_hard( ref tmp_Local, ((C_Fun)THIS.hard_link.Obj).F_Current_local.Obj );
      try {
        // While the body is compiled, F_Current_local points at the new block, so a LOCAL nested
        // inside it triggers the error above.
        Object_assign_hard( ref ((C_Fun)THIS.hard_link.Obj.write).F_Current_local, var_new_block.Obj );
        var_DynAObjHard.Delete_range( 0, int.MaxValue );
        THIS.Do.M_compile_block( var_DynAObjHard );
        if( ";".Equals(var_block_starting_20) ) {
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Want_semicolon( "ending LIMIT block at " + Str( ((C_Local)var_new_block.Obj).F_Line+1 ) );
        } else {
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( var_block_starting_20 );
        };
        for( int il = var_DynAObjHard.Count, i = 0; i < il; i+=1 ) {
          Object_assign_hard( ref var_C_Statement, var_DynAObjHard.get_obj(i).Obj );
          if (--global_activity_counter < 0 ) check_long_operation();
          ((C_Local)var_new_block.Obj.write).F_Block_.Add( var_C_Statement );
          ((C_Fun)((C_Compiler)(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add( var_C_Statement );
        }
      }
      finally {
        // Restored in finally so that the function does not stay marked as inside this LOCAL after
        // an exception in the body.
        Object_assign_hard( ref ((C_Fun)THIS.hard_link.Obj.write).F_Current_local, tmp_Local.Obj );
      };
      X_Block.Add( var_new_block );
    }
    catch( System.OutOfMemoryException err ) {
      Any_exception(err);
      if( Recursion_counter > 1 ) {
        throw;
      };
    }
    finally {
      var_new_block.Ref_dec_hard();
      var_DynAObjHard.Clear();
      var_C_Statement.Ref_dec_hard();
    };
  }

  /// <summary>
  /// Compiles a CASE over overload numbers inside an overloaded function. Each branch has the form
  /// {{n/SIG, ...}}: body, and only the branch listing this function's own one-based overload
  /// number is compiled into X_Block; all other branches are skipped.
  /// </summary>
  public virtual void M_compile_case_overload(ArrayObjHard X_Block)     /* Line: 2218 */
  {
    int ii         = 0;
    string var_this_c     = "";
    int var_index         = 0;
    Ref_obj var_OF         = C_Fun.NoneObj_C_Fun.hard_link;
    Ref_obj var_Var         = C_Var.NoneObj_C_Var.hard_link;
    DynAInt var_Indices     = new DynAInt();
    bool var_has_equal_line     = false;
    int var_case     = 0;
    string var_signature_raw     = "";
    try {
      // This form is valid only in a function that has an overload base; otherwise an error is
      // reported.
      if( Is_none( ((C_Fun)THIS.hard_link.Obj).F_Overload_base_ ) ) {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[180+C_Fun.First_localize_item_C_Fun] );
      };
      // This first pass rewrites the source so that an opening "{ {" written with spaces becomes
      // "{{", because the parser later waits for "{{" as a single symbol. It stops at the first
      // line ending with ".".
      int il1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count-1;
      for( int ui1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line; ui1 <= il1; ui1+=1 ) {
        if (--global_activity_counter < 0 ) check_long_operation();
        ii = ui1;
        var_this_c = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(ii);
        if( ii == ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line ) {
          var_this_c = C_String_functions.M_Trim( Substring( var_this_c, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos, var_this_c.Length-1 ) );
        } else {
          var_this_c = C_String_functions.M_Trim( var_this_c );
        };
        // This matches a trimmed text that starts with "{" and whose remainder, after trimming
        // left spaces, also starts with "{". For example, "{  {2/INT}}:" becomes "{{2/INT}}:".
        if( "{".Equals(Single_symbol( var_this_c, 0 )) && C_String_functions.M_Starting( C_String_functions.M_TrimL( Substring( var_this_c, 1, var_this_c.Length-1 ) ), "{" ) ) {
          // On the cursor's own line, the text before F_Pos is kept unchanged, and only the part
          // from the cursor on is rewritten.
          if( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line == ii ) {
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str( ii, Substring( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(ii), 0, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos-1 )+"{"+C_String_functions.M_TrimL( Substring( var_this_c, 1, var_this_c.Length-1 ) ) );
          } else {
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str( ii, "{"+C_String_functions.M_TrimL( Substring( var_this_c, 1, var_this_c.Length-1 ) ) );
          }
          ;
        }
        ;
        // A line ending in "." marks the end of the region to normalise.
        if( ".".Equals(Single_symbol( var_this_c, var_this_c.Length-1 )) ) {
          break;
        };
      }
      ;
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Reset_cache_last_pos();
      // Finds this function's place in its class's method list, then walks backwards to the
      // nearest preceding method that has a non-empty F_Overloaded_ list.
      var_index = ((C_Type)THIS.Do.M_Class().Obj).F_Method.IndexOf( THIS.hard_link );
      int il2 = 0;
      // The first match found walking backwards becomes var_OF, and var_index becomes this
      // function's zero-based position in var_OF's F_Overloaded_.
      for( int ui2 = var_index-1; ui2 >= il2; ui2-=1 ) {
        if (--global_activity_counter < 0 ) check_long_operation();
        if( ((C_Fun)((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj(ui2).Obj).F_Overloaded_.Count > 0 ) {
          Object_assign_hard( ref var_OF, ((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj(ui2).Obj );
          var_index = ((C_Fun)var_OF.Obj).F_Overloaded_.IndexOf( THIS.hard_link );
          break;
        }
      }
      ;
      // IndexOf gives -1 when this function is not in var_OF's overload list, and that case is
      // reported as an internal error.
      if( var_index < 0 ) {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( "Internal error: overloading index was not found" );
      };
      // mark the function arguments as used
      for( int il3 = ((C_Fun)var_OF.Obj).F_Param.Count, i = 0; i < il3; i+=1 ) {
        // Every parameter of var_OF is flagged as read, which stops the parameters from counting
        // as unused even though only one branch is compiled.
        Object_assign_hard( ref var_Var, ((C_Fun)var_OF.Obj).F_Param.get_obj(i).Obj );
        if (--global_activity_counter < 0 ) check_long_operation();
        ((C_Var)var_Var.Obj.write).F_Used_for_r = true;
      }
      ;
      // var_Indices collects every case number across all branches, so a number repeated in a
      // later branch is also reported.
      var_Indices.Delete_range( 0, int.MaxValue );
      int il4 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
      for( int ui4 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line; ui4 <= il4; ui4+=1 ) {
        if (--global_activity_counter < 0 ) check_long_operation();
        ii = ui4;
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( "{{" );
        var_has_equal_line = false;
        // M_Last bounds this loop, but it normally ends at the break once a case entry is not
        // followed by ",".
        int il5 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
        for( int ui5 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; ui5 <= il5; ui5+=1 ) {
          if (--global_activity_counter < 0 ) check_long_operation();
          // Case numbers are one-based. With three overloads, 0 or 4 is reported as out of range.
          var_case = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
          if( var_case < 1 || var_case > ((C_Fun)var_OF.Obj).F_Overloaded_.Count ) {
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[181+C_Fun.First_localize_item_C_Fun] + " " + Str(((C_Fun)var_OF.Obj).F_Overloaded_.Count) );
          } else if( var_Indices.IndexOf( var_case ) >= 0 ) {
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[182+C_Fun.First_localize_item_C_Fun] + ": " + Str( var_case ) );
          };
          var_Indices.Add( var_case );
          // This branch belongs to this function when its number equals var_index+1. For example,
          // the second overload (var_index 1) compiles the branch that lists 2.
          if( var_case == var_index+1 ) {
            var_has_equal_line = true;
          };
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( "/" );
          // The signature text after "/" is always scanned, so the parser moves past it, but it is
          // compared with the expected signature only for the matching entry.
          var_signature_raw = THIS.Do.M_scan_signature();
          // The scanned text must equal M_get_signature's result exactly. For example, "2/STR" is
          // accepted for overload 2 only if its differing parameters spell out as "STR".
          if( var_has_equal_line && !THIS.Do.M_get_signature( var_OF ).Equals(var_signature_raw) ) {
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( Localize_str[183+C_Fun.First_localize_item_C_Fun] + ": " + Str(var_case) + "/" + var_signature_raw + " but waiting for " + Str( var_case )+"/"+THIS.Do.M_get_signature( var_OF ) );
          };
          if( !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol( "," ) ) {
            break;
          };
        }
        ;
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( "}" );
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( "}" );
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( ":" );
        // The matching branch is compiled straight into X_Block. All other branches are skipped by
        // M_skip_branch, which leaves the cursor at the next "{{" or at the end.
        if( var_has_equal_line ) {
          THIS.Do.M_compile_block( X_Block );
        } else {
          THIS.Do.M_skip_branch();
        }
        ;
        // Another branch follows only if the next symbol is "{{"; otherwise the CASE has ended.
        if( !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol( "{{" ) ) {
          break;
        }
      };
    }
    catch( System.OutOfMemoryException err ) {
      Any_exception(err);
      if( Recursion_counter > 1 ) {
        throw;
      };
    }
    finally {
      var_OF.Ref_dec_hard();
      var_Var.Ref_dec_hard();
      var_Indices.Clear();
    };
  }

  /// <summary>
  /// Moves the parser cursor past a branch body without compiling it. It stops at the next line
  /// that starts with "{{", or at the statement end that closes the body.
  /// </summary>
  public virtual void M_skip_branch()     /* Line: 2324 */
  {
    int ii     = 0;
    string tmp_str       = "";
    int opened     = 0;
    // opened counts nested CASE, FOR, DEBUG, PUSH and SILENT statements, so that their closing ";"
    // is not taken as the end of the skipped branch.
    int il1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count-1;
    for( int ui1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line; ui1 <= il1; ui1+=1 ) {
      if (--global_activity_counter < 0 ) check_long_operation();
      ii = ui1;
      tmp_str = C_String_functions.M_Trim( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(ii) );
      // The cursor's own line is excluded from this check, since it holds the header of the branch
      // being skipped. A later "{{" line starts the next branch, and the cursor is placed at its
      // column 0.
      if( ii > ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line && C_String_functions.M_Starting( tmp_str, "{{" ) ) {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ii;
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
        break;
      };
      // The first-character test against C, F, D, P and S is a cheap filter that runs before the
      // keyword lookup. An empty line fails the length test.
      if( Single_symbol( tmp_str, 0 ).Length > 0 && "CFDPS".IndexOf(Single_symbol( tmp_str, 0 )) >= 0 ) {
        if( ArrayContains( new string[] {"CASE", "FOR", "DEBUG", "PUSH", "SILENT"}, C_Fun.M_Keyword_starting( tmp_str ) ) ) {
          opened+=1;
        }
        ;
      };
      // Every line ending in ";" or "." closes one level. For example, "FOR ...:" raises opened to
      // 1, its closing ";" brings it back to 0, and the next ";" takes it to -1 and ends the skip.
      if( Single_symbol( tmp_str, tmp_str.Length-1 ).Length > 0 && ";.".IndexOf(Single_symbol( tmp_str, tmp_str.Length-1 )) >= 0 ) {
        opened-=1;
      };
      // When the skip stops here, the cursor is placed at the last ";" of this line.
      if( opened < 0 || ".".Equals(Single_symbol( tmp_str, tmp_str.Length-1 )) ) {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ii;
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = C_String_functions.M_Find_last( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(ii), ";" );
        break;
      }
    }
  }

  /// <summary>
  /// Reads a "/"-separated list of types from the cursor and returns them joined with "/", for
  /// example "INT/STR". The result is compared with M_get_signature in M_compile_case_overload.
  /// </summary>
  public virtual string M_scan_signature()     /* Line: 2344 */
  {
    string var_signature_raw     = "";
    // M_Last only bounds the loop; it normally returns as soon as a type is not followed by "/".
    int il1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
    for( int ui1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; ui1 <= il1; ui1+=1 ) {
      if (--global_activity_counter < 0 ) check_long_operation();
      // Each type is read by M_Scan_type and appended. A "/" is appended only when another type
      // follows, so the result never ends with "/".
      var_signature_raw += ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
      if( !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol( "/" ) ) {
        return var_signature_raw;
      };
      var_signature_raw += "/";
    }
    return var_signature_raw;
  }

  /// <summary>
  /// Builds the expected branch signature from this function's parameters whose type is not the
  /// same across the overloads of X_OF. Parameters shared by all overloads are left out.
  /// </summary>
  public virtual string M_get_signature(Ref_obj X_OF)     /* Line: 2364 */
  {
    string tmp_str     = "";
    Ref_obj var_Var         = C_Var.NoneObj_C_Var.hard_link;
    try {
      for( int il1 = ((C_Fun)THIS.hard_link.Obj).F_Param.Count, i = 0; i < il1; i+=1 ) {
        Object_assign_hard( ref var_Var, ((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(i).Obj );
        if (--global_activity_counter < 0 ) check_long_operation();
        // Only parameters for which M_the_same_type_parameter returns false go into the signature.
        if( !C_Fun.M_the_same_type_parameter( X_OF, i ) ) {
          // Each included parameter adds "/" and a type word. Kinds not listed here add nothing.
          switch( ((C_Type)((C_Var)var_Var.Obj).F_Type_.Obj).F_Kind ) {
          case C_Type.enum_kind_type__logical: tmp_str += "/{bool}";
            break;
          case C_Type.enum_kind_type__integer: tmp_str += "/INT";
            break;
          case C_Type.enum_kind_type__real: tmp_str += "/REAL";
            break;
          case C_Type.enum_kind_type__text: tmp_str += "/STR";
            break;
          // Function and object kinds are written using the first entry of their type's F_Names.
          case C_Type.enum_kind_type__function:
          case C_Type.enum_kind_type__object:
          case C_Type.enum_kind_type__object_or_functions: tmp_str += "/" + ((C_Type)((C_Var)var_Var.Obj).F_Type_.Obj).F_Names.get_str( 0 );
            break;
          };
        }
      };
      // Removes the leading "/". For example, "/INT/STR" becomes "INT/STR", which matches the
      // format of M_scan_signature.
      tmp_str = Substring( tmp_str, 1, tmp_str.Length-1 );
      return tmp_str;
    }
    finally {
      var_Var.Ref_dec_hard();
    };
  }

}
} // End of namespace AL4_project
#pragma warning restore 162
