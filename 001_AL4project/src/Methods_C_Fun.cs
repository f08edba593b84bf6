/*//---------------------------------------------------------------*/
/* File sections:
 1. Imports and definitions
 2. Variables support code
 3. Methods listing
*/
/*//---------------------------------------------------------------*/
using System;    //import
using AL4;
namespace AL4_project {
/// <summary>
/// Compiles one statement of a function body at a time, reading through the C_Fun's parser and
/// appending statement objects to the block list the caller passes in. M_compile_single_statement
/// looks at the next character or keyword and hands off to a specific compile routine; comment
/// lines go through M_compile_comment. It also keeps the function's running counts of simple and
/// block statements, which are checked against a limit of 7 at each comment line and then reset to
/// zero. Shared state lives on the C_Fun object reached through THIS: parser position, current
/// level, modifiers, counters and the nesting stack. Fields are read through Obj and written
/// through Obj.write, and local references are released with Ref_dec_hard in finally blocks.
/// </summary>
public class Methods_C_Fun : Methods_AL4_object {  //C_Fun
//auxiliary:
public new C_Fun THIS {get{return (C_Fun) base.THIS;}}
#region Methods code
//-------------------------------------------
    //Compile a comment line:
    public virtual Ref_obj M_compile_comment(){
      // Starts as the shared None assignment and is replaced by a new C_Assign once the comment
      // text has been read.
      Ref_obj R_result = C_Assign.NoneObj_C_Assign.hard_link;
      // X_start only serves as the cursor of the dash-skipping loop; its final value is not used.
      int X_start = 0;
      int Line_recorded = 0;
      int Pos_recorded = 0;
      String S_comment = "";
      // Holds the current class while a REUSED tag is processed; the finally block releases it on
      // every exit.
      Ref_obj D_type = C_Type.NoneObj_C_Type.hard_link;
    try {

      //Get position:
      { int loop_last_7 = (int)((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      // The bound is M_Last()+1, so the loop runs at most once per remaining position and stops at
      // the first token that is not "-". For example, "--'note'" consumes two dashes and stops at
      // the quote.
      int loop_ubound_7 = (int)((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
      loop_ubound_7++;
        for ( X_start = (int)(loop_last_7); X_start < loop_ubound_7; X_start ++){
        // Every loop in this file decrements the global activity counter and calls
        // check_long_operation once it drops below zero.
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
          if (!((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("-")){break;}
        }
      }

      // Line and position are taken after the dashes, so the statement's Pos points at the comment
      // text. Line_recorded is also the key stored in the class's reused-comment list.
      Line_recorded = (int) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      Pos_recorded = (int) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;

      //Get comment text:
      if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("'")){
        // The text up to the next quote is wrapped back in quotes, so the stored constant keeps
        // its delimiters, and M_Wait then expects the closing quote. A comment with no quoted part
        // leaves S_comment as "".
        S_comment = "'" + ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to("'") + "'";
      ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
      }//if

      //Compile:
      AL4.AL4_object.Object_assign_hard(ref R_result, C_Assign.New().Owned_by(THIS.hard_link).Obj);
      ((C_Assign) R_result.Obj.write).F_Line = (int) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Assign) R_result.Obj.write).F_Pos = (int) Pos_recorded;
      ((C_Assign) R_result.Obj.write).F_Level = (int) ((C_Fun) THIS.hard_link.Obj).F_Current_level;
      // The link back to the function is weak; ownership of the new assignment is given to THIS
      // through Owned_by.
      AL4.AL4_object.Object_assign_weak(ref ((C_Assign) R_result.Obj.write).F_Function_, THIS.hard_link.Obj);
      ((C_Assign) R_result.Obj.write).F_Work = (int) C_Compiler.Eidx_C_Compiler_Work.ASSIGNING;

      // A comment compiles as an ASSIGNING statement whose source is a COMMENT expression. That
      // expression carries one constant variable holding the quoted text.
      AL4.AL4_object.Object_assign_hard(ref ((C_Assign) R_result.Obj.write).F_Source, C_Expr.New().Obj);
      ((C_Expr) ((C_Assign) R_result.Obj).F_Source.Obj.write).F_Operation = (int) C_Expr.Eidx_C_Expr_Operation_names.COMMENT;

      AL4.AL4_object.Object_assign_hard(ref ((C_Expr) ((C_Assign) R_result.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
      ((C_Var) ((C_Expr) ((C_Assign) R_result.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = 0;

      ((C_Var) ((C_Expr) ((C_Assign) R_result.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Str_c = S_comment;

      ((C_Var) ((C_Expr) ((C_Assign) R_result.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = (bool) true;

      // The variable is typed with the compiler's string type, and CONSTRUCT is called on it
      // before CONSTRUCT on the enclosing statement.
      AL4.AL4_object.Object_assign_weak(ref ((C_Var) ((C_Expr) ((C_Assign) R_result.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
      ((C_Var) ((C_Expr) ((C_Assign) R_result.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();

      ((C_Statement) R_result.Obj).Do.CONSTRUCT();


      //Make sure that comments in different scopes still considered reused:
      if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")){
        ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("REUSED");
        // A trailing ", REUSED" marks the comment as reused, and its line is remembered on the
        // class currently being compiled.
        AL4.AL4_object.Object_assign_hard(ref D_type, ((C_Compiler) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
      // Only an assignment not yet marked reused is processed; marking it afterwards keeps the tag
      // from being applied twice to the same object.
      if (!((C_Assign) R_result.Obj).F_Reused){
      // The line is added only when the compiler is not silent, the line is not already listed (so
      // there are no duplicates), and the function has no overload base and no overloads.
      if (!((C_Compiler) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Is_silent && ((C_Type) D_type.Obj).F_Reused_comments.IndexOf((int) Line_recorded) < 0 && AL4_system.Is_none(((C_Fun) THIS.hard_link.Obj).F_Overload_base_) && ((C_Fun) THIS.hard_link.Obj).F_Overloaded_.Count == 0){
        ((C_Type) D_type.Obj.write).F_Reused_comments.Add(Line_recorded);
      }//if
      ((C_Assign) R_result.Obj.write).F_Reused = (bool) true;
      }//if
      }//if

  // Returns the new assignment; the catch path returns the None assignment instead, unless
  // Recursion_counter is above 1, in which case it rethrows.
  return R_result;
    /*<//func>*//*<func end M_compile_comment>*/
    }   catch (System.OutOfMemoryException ERR0) {   AL4_system.Any_exception(ERR0); if (AL4_system.Recursion_counter > 1){ throw;} return C_Assign.NoneObj_C_Assign.hard_link;

    }finally{
      // Releases the class reference whether the method returns normally or through the
      // OutOfMemory handler.
      D_type.Ref_dec_hard();
    }//try
    }//func
//-------------------------------------------
    public virtual bool M_compile_single_statement(ArrayObjHard X_Block, int X_N_simple, int X_N_block){
      // Stays false for ordinary statements. It becomes true only when compilation must stop and
      // leave the parser in front of pending text: a comment at the F_block_until_comment level,
      // or NATIVE.
      bool R_result = false;
      // These locals hold temporary hard references; all four are released in the finally block.
      Ref_obj D_assign = C_Assign.NoneObj_C_Assign.hard_link;
      int E5_Pos = (int) 0;
      Ref_obj D_expr = C_Expr.NoneObj_C_Expr.hard_link;
      String S_ident = "";
      Ref_obj D_liked = C_Assign.NoneObj_C_Assign.hard_link;
      Ref_obj D_assign_pre_last = C_Assign.NoneObj_C_Assign.hard_link;
    try {

      // Clears the last-argument expression so nothing from the previous statement leaks into this
      // one.
      AL4.AL4_object.Object_assign_hard(ref ((C_Fun) THIS.hard_link.Obj.write).F_Last_arg, C_Expr.NoneObj_C_Expr.hard_link.Obj);
      // Warns when a statement follows a jump statement, unless the next text is a "--" comment.
      // The last element of X_Block is read to make this check.
      if (((C_Statement) X_Block.get_obj((int) (X_Block.Count - 1)).Obj).Do.M_Is_jump() && !((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("--")){
        ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[126 + C_Fun.First_localize_item_C_Fun]);

      }//if

      ((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Incremented.Clear();

      // A value of -1 means the next character matched none of the cases below. Such input, like
      // "." not followed by "..", falls through to keyword and identifier handling.
      E5_Pos = -1;
      String loop_exp_8 = (String) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
      {char loop_ex_8 = (loop_exp_8 + "\0")[0];
      // An empty string and "\0" both map to case 0, which ends the statement list.
      if ( loop_ex_8 == 0) {
        if (loop_exp_8 == "\0" || loop_exp_8 == "") {
          E5_Pos = 0;
        }
      } else if ( loop_ex_8 == '-') {
        if (loop_exp_8 == "-") {
          E5_Pos = 1;
        }
      } else if ( loop_ex_8 == '{') {
        if (loop_exp_8 == "{") {
          E5_Pos = 2;
        }
      } else if ( loop_ex_8 == '=') {
        if (loop_exp_8 == "=") {
          E5_Pos = 3;
        }
      } else if ( loop_ex_8 == '<') {
        if (loop_exp_8 == "<") {
          E5_Pos = 4;
        }
      } else if ( loop_ex_8 == '>') {
        if (loop_exp_8 == ">") {
          E5_Pos = 5;
        }
      } else if ( loop_ex_8 == '.') {
        if (loop_exp_8 == ".") {
          E5_Pos = 6;
        }
      } else if ( loop_ex_8 == '(') {
        if (loop_exp_8 == "(") {
          E5_Pos = 7;
        }
      }
      }
      // End of input: finish the line and return false.
      if (E5_Pos == (int) 0){//end.

        ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        /*<return>*/  return R_result;
      }else{if (E5_Pos == (int) 1){//-

        // The statement-count limits are skipped while compiling debug code. The counts reflect
        // what was compiled since the previous comment, because both counters are reset below.
        if (!((C_Fun) THIS.hard_link.Obj).F_Compiling_debug){
      // Each check reports a bad-code finding through the parser's class once the count exceeds 7.
      // For example, 8 simple statements trigger it and 7 do not.
      THIS.Do.M_check_amount_simple((int) X_N_simple);

      THIS.Do.M_check_amount_block((int) X_N_block);
      }//if
      // Assertion bookkeeping runs on each comment line, before the comment itself is compiled.
      THIS.Do.M_check_assertions(X_Block);
      // Returns true without consuming the comment, so the caller can stop at this level and see
      // the comment.
      if (((C_Fun) THIS.hard_link.Obj).F_block_until_comment == ((C_Fun) THIS.hard_link.Obj).F_Current_level){
        R_result = true;
        /*<return>*/  return R_result;
      }//if

      // The compiled comment assignment is appended to the block like any other statement.
      AL4.AL4_object.Object_assign_hard(ref D_assign, THIS.Do.M_compile_comment().Obj);
      D_assign.Ref_dec_hard();

      // The counters restart after each comment, so the limit of 7 applies to each stretch of code
      // between comments.
      X_Block.Add((Ref_obj) D_assign);

      ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) 0;
      ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_block = (int) 0;
      ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
      /*<return>*/  return R_result;
      }else{if (E5_Pos == (int) 2){//{

        // Only a successful declaration counts as a simple statement.
        if (THIS.Do.M_compile_declaration(X_Block)){
        ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
        }//if
        /*<return>*/  return R_result;
      }else{if (E5_Pos == (int) 3){//=

        // E5_Pos is reused to hold the parser position before "==>", which becomes the return
        // statement's start position. A lone "=" that is not "==>" compiles nothing here.
        E5_Pos = (int) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==>")){
          ((C_Fun) THIS.hard_link.Obj).F_Modifiers.get_bool((int) C_Fun.Eidx_C_Fun_Current_modifiers.ORIGINAL);
          THIS.Do.M_compile_return(X_Block, (int) E5_Pos);
        }//if
        /*<return>*/  return R_result;
      }else{if (E5_Pos == (int) 4){//<

        // Output and input statements each count as one simple statement.
        THIS.Do.M_compile_output(X_Block, (bool) false);
        ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
        /*<return>*/  return R_result;
      }else{if (E5_Pos == (int) 5){//>

        THIS.Do.M_compile_input(X_Block);
        ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
        /*<return>*/  return R_result;
      }else{if (E5_Pos == (int) 6){//.

        // "." leads to M_compile_simple only when ".." follows; otherwise control drops to
        // identifier handling below.
        if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("..")){

          THIS.Do.M_compile_simple(X_Block);
          /*<return>*/  return R_result;
        }//if
      }else{if (E5_Pos == (int) 7){//(

        //Expression, storing immediate.
      {bool C2_Left_side = ((C_Fun) THIS.hard_link.Obj).F_Left_side;try{
          ((C_Fun) THIS.hard_link.Obj.write).F_Left_side = true;
          // F_Left_side is true only while the expression is recognized, and the finally block
          // restores the previous value even if recognition throws.
          AL4.AL4_object.Object_assign_hard(ref D_expr, C_Expr.M_Recognize(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj);
          ((C_Fun) THIS.hard_link.Obj).F_All_expr.Add(D_expr);
          D_expr.Ref_dec_hard();
      }finally{((C_Fun) THIS.hard_link.Obj.write).F_Left_side = C2_Left_side;}}//try
    //Normal statement.
        THIS.Do.M_Compile_assign(D_expr, X_Block);
        // The assignment just compiled is now the last element of the block, and that element is
        // what gets checked for indexing.
        THIS.Do.M_check_assignment_indexing(X_Block.get_obj((int) (X_Block.Count - 1)));
        ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
        /*<return>*/  return R_result;
      }}}}}}}}//if

      //ident
        ((C_Fun) THIS.hard_link.Obj.write).F_ident_pos = (int) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        // F_ident_pos is saved first, so the branches that must re-read the identifier can rewind
        // to it.
        S_ident = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
        {int loop_ex_9 = (int) -1;
        { String loop_exp_9 = S_ident;
        {char loop_ex_9_tmp = (loop_exp_9 + "\0")[0];
        // Maps the identifier to a case number. Type names (BOOL, BOOLEAN, BYTE, INT, INTEGER,
        // REAL, STR, STRING) all map to 0, any other word keeps -1, and -1 becomes an ordinary
        // statement.
        if ( loop_ex_9_tmp == 'B') {
          if (loop_exp_9 == "BOOL") {
            loop_ex_9 = (int) 0;
          } else if (loop_exp_9 == "BOOLEAN") {
            loop_ex_9 = (int) 0;
          } else if (loop_exp_9 == "BYTE") {
            loop_ex_9 = (int) 0;
          } else if (loop_exp_9 == "BREAK") {
            loop_ex_9 = (int) 7;
          }
        } else if ( loop_ex_9_tmp == 'I') {
          if (loop_exp_9 == "INT") {
            loop_ex_9 = (int) 0;
          } else if (loop_exp_9 == "INTEGER") {
            loop_ex_9 = (int) 0;
          }
        } else if ( loop_ex_9_tmp == 'R') {
          if (loop_exp_9 == "REAL") {
            loop_ex_9 = (int) 0;
          } else if (loop_exp_9 == "REVERT") {
            loop_ex_9 = (int) 16;
          }
        } else if ( loop_ex_9_tmp == 'S') {
          if (loop_exp_9 == "STR") {
            loop_ex_9 = (int) 0;
          } else if (loop_exp_9 == "STRING") {
            loop_ex_9 = (int) 0;
          } else if (loop_exp_9 == "STOP") {
            loop_ex_9 = (int) 10;
          } else if (loop_exp_9 == "SILENT") {
            loop_ex_9 = (int) 12;
          }
        } else if ( loop_ex_9_tmp == 'F' && loop_exp_9 == "FOR") {
          loop_ex_9 = (int) 1;
        } else if ( loop_ex_9_tmp == 'D') {
          if (loop_exp_9 == "DONE") {
            loop_ex_9 = (int) 2;
          } else if (loop_exp_9 == "DEBUG") {
            loop_ex_9 = (int) 13;
          }
        } else if ( loop_ex_9_tmp == 'C') {
          if (loop_exp_9 == "CASE") {
            loop_ex_9 = (int) 3;
          } else if (loop_exp_9 == "CONTINUE") {
            loop_ex_9 = (int) 8;
          }
        } else if ( loop_ex_9_tmp == 'L') {
          if (loop_exp_9 == "LIMIT") {
            loop_ex_9 = (int) 4;
          } else if (loop_exp_9 == "LOCAL") {
            loop_ex_9 = (int) 5;
          } else if (loop_exp_9 == "LIKE") {
            loop_ex_9 = (int) 15;
          }
        } else if ( loop_ex_9_tmp == 'P' && loop_exp_9 == "PUSH") {
          loop_ex_9 = (int) 6;
        } else if ( loop_ex_9_tmp == 'N') {
          if (loop_exp_9 == "NEXT") {
            loop_ex_9 = (int) 9;
          } else if (loop_exp_9 == "NATIVE") {
            loop_ex_9 = (int) 14;
          }
        } else if ( loop_ex_9_tmp == 'A' && loop_exp_9 == "ASSERT") {
          loop_ex_9 = (int) 11;
        } else if ( loop_ex_9_tmp == 'U' && loop_exp_9 == "UNCOOKED") {
          loop_ex_9 = (int) 17;
        }
        }
        }
        // The parser rewinds so that M_compile_declaration reads the type name itself.
        if (loop_ex_9 == 0){
          ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = (int) ((C_Fun) THIS.hard_link.Obj).F_ident_pos;
          if (THIS.Do.M_compile_declaration(X_Block)){
          ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
          }//if
        }else{if (loop_ex_9 == 1){//FOR
        // Block keywords must start their line; M_block_statement reports an error otherwise.
        // Block statements increase the block counter, not the simple counter.
        THIS.Do.M_block_statement((int) ((C_Fun) THIS.hard_link.Obj).F_ident_pos);

        THIS.Do.M_compile_for(X_Block);
        ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_block = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_block + 1;
        }else{if (loop_ex_9 == 2){//DONE

          // DONE is not counted toward either limit.
          THIS.Do.M_compile_done();
        }else{if (loop_ex_9 == 3){//CASE

          THIS.Do.M_block_statement((int) ((C_Fun) THIS.hard_link.Obj).F_ident_pos);

          THIS.Do.M_compile_case(X_Block);
          ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_block = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_block + 1;
        }else{if (loop_ex_9 == 4){//LIMIT

          THIS.Do.M_block_statement((int) ((C_Fun) THIS.hard_link.Obj).F_ident_pos);

          THIS.Do.M_compile_limit(X_Block);
          ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_block = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_block + 1;
        }else{if (loop_ex_9 == 5){//LOCAL

          THIS.Do.M_block_statement((int) ((C_Fun) THIS.hard_link.Obj).F_ident_pos);

          THIS.Do.M_compile_local(X_Block);
          ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_block = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_block + 1;
        }else{if (loop_ex_9 == 6){//PUSH

          THIS.Do.M_block_statement((int) ((C_Fun) THIS.hard_link.Obj).F_ident_pos);

          THIS.Do.M_compile_push(X_Block);
          ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_block = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_block + 1;
        }else{if (loop_ex_9 == 7){//BREAK

          THIS.Do.M_compile_break(X_Block);
          ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
        }else{if (loop_ex_9 == 8){//CONTINUE

          THIS.Do.M_compile_continue(X_Block);
          ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
        }else{if (loop_ex_9 == 9){//NEXT

          THIS.Do.M_compile_next(X_Block);
          ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
        }else{if (loop_ex_9 == 10){//STOP

          THIS.Do.M_compile_stop(X_Block);
          ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
        }else{if (loop_ex_9 == 11){//ASSERT

          // ASSERT and SILENT are not counted either.
          THIS.Do.M_compile_assert(X_Block);
        }else{if (loop_ex_9 == 12){//SILENT

          THIS.Do.M_compile_silent(X_Block);
        }else{if (loop_ex_9 == 13){//DEBUG

          THIS.Do.M_block_statement((int) ((C_Fun) THIS.hard_link.Obj).F_ident_pos);
          // DEBUG must also start its line and is not counted.
          THIS.Do.M_compile_debug(X_Block, (bool) true);
        }else{if (loop_ex_9 == 14){//NATIVE
      ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = (int) ((C_Fun) THIS.hard_link.Obj).F_ident_pos;
      // NATIVE rewinds to the keyword and returns true, so the caller receives the keyword
      // unconsumed.
      R_result = true;
      /*<return>*/  return R_result;
        }else{if (loop_ex_9 == 15){//LIKE

          THIS.Do.M_compile_like(X_Block);
          ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
        }else{if (loop_ex_9 == 16){//REVERT

          THIS.Do.M_compile_revert(X_Block);
          ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
        }else{if (loop_ex_9 == 17){//UNCOOKED
      //If cooked e.g. not disabled:
      if (!((C_Fun) THIS.hard_link.Obj).F_Modifiers.get_bool((int) C_Fun.Eidx_C_Fun_Current_modifiers.COOKED)){
        // UNCOOKED is an error unless the COOKED modifier is set. The message differs when a LIKE
        // body is being compiled, and the statement is counted in either case.
        if (((C_Fun) THIS.hard_link.Obj).F_Compiling_like){
        ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[128 + C_Fun.First_localize_item_C_Fun]);
        }else{
        ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[129 + C_Fun.First_localize_item_C_Fun]);
        }//if

      }//if
        ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
      }else{
      ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple + 1;
      //Expression, storing immediate.

      ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = (int) ((C_Fun) THIS.hard_link.Obj).F_ident_pos;

      // Any other identifier starts a simple statement; the parser was rewound so M_compile_simple
      // reads the identifier again.
      THIS.Do.M_compile_simple(X_Block);

      // The last two block entries are viewed as assignments, and As_obj substitutes the None
      // assignment when an entry is not one.
      AL4.AL4_object.Object_assign_hard(ref D_assign_pre_last, AL4_system.As_obj(X_Block.get_obj((int) (X_Block.Count - 1 - 1)), C_Assign.NoneObj_C_Assign.hard_link).Obj);
      AL4.AL4_object.Object_assign_hard(ref D_liked, AL4_system.As_obj(X_Block.get_obj((int) (X_Block.Count - 1)), C_Assign.NoneObj_C_Assign.hard_link).Obj);
      // Consecutive assignments to the same destination variable count as one statement. For
      // example, with the counter at 2, a second assignment to A right after one to A goes 2→3 and
      // then back to 2.
      if (!AL4_system.Is_none(((C_Expr) ((C_Assign) D_assign_pre_last.Obj).F_Dest.Obj).F_Var_arg) && ((C_Expr) ((C_Assign) D_assign_pre_last.Obj).F_Dest.Obj).F_Var_arg.Obj == ((C_Expr) ((C_Assign) D_liked.Obj).F_Dest.Obj).F_Var_arg.Obj){
        ((C_Fun) THIS.hard_link.Obj.write).F_count_compiled_simple = (int) ((C_Fun) THIS.hard_link.Obj).F_count_compiled_simple - 1;
      }//if
      }}}}}}}}}}}}}}}}}}//if
        }

      // A statement that ends its line finishes the line here; otherwise the rest stays for the
      // next call.
      if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()){
        ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
      }//if

      /*<return>*/  return R_result;
    /*<//func>*//*<func end M_compile_single_statement>*/
    }   catch (System.OutOfMemoryException ERR0) {   AL4_system.Any_exception(ERR0); if (AL4_system.Recursion_counter > 1){ throw;} return false;

    }finally{
      // Releases every temporary reference on all exits, including the early returns inside the
      // dispatch.
      D_assign.Ref_dec_hard();
      D_expr.Ref_dec_hard();
      D_liked.Ref_dec_hard();
      D_assign_pre_last.Ref_dec_hard();
    }//try
    }//func
//-------------------------------------------
    public virtual void M_block_statement(int X_Pos){
      // The text before the keyword's position on the current source line is trimmed and must be
      // empty.
      String S_text = "";

      // The line is taken from the parser's source by F_Line, and the range is cut off just before
      // X_Pos.
      S_text = C_String_functions.M_Trim(AL4_system.Substring(((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line), (int) (0), (int) (X_Pos - 1)));
      // Any non-blank text in front of a block keyword produces an error, but compilation of the
      // statement still goes on.
      if (!(S_text == "")){
        ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[130 + C_Fun.First_localize_item_C_Fun]);
      }
    }//func
//-------------------------------------------
    public virtual void M_check_assertions(ArrayObjHard X_Block){if (((C_Fun) THIS.hard_link.Obj).F_Current_level != 1){
        /*<return>*/ return;
      }//if

      // Only at level 1, and only while the compiler is generating tests, is a warning given when
      // no assertion was seen. Blocks that are empty or end in an ASSIGNING statement, such as a
      // comment, are exempt.
      if (((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).Do.M_Generating_test() && X_Block.Count > 0 && ((C_Fun) THIS.hard_link.Obj).F_assertions == 0 && ((C_Statement) X_Block.get_obj((int) (X_Block.Count - 1)).Obj).F_Work != C_Compiler.Eidx_C_Compiler_Work.ASSIGNING){
      ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[131 + C_Fun.First_localize_item_C_Fun]);
      }//if

      ((C_Fun) THIS.hard_link.Obj.write).F_assertions = (int) 0;
    }//func
//-------------------------------------------
    public virtual void M_compile_return(ArrayObjHard X_Block, int X_Pos_start){
      Ref_obj D_case = C_Case.NoneObj_C_Case.hard_link;
      int E6_Nesting = 0;
      Ref_obj D_last = C_Statement.NoneObj_C_Statement.hard_link;
    try {

      ((C_Fun) THIS.hard_link.Obj.write).F_Has_return = (bool) true;

      // A return is represented as a C_Case with work RETURN, placed at the given start position
      // and the current level.
      AL4.AL4_object.Object_assign_hard(ref D_case, C_Case.New().Obj);
      ((C_Case) D_case.Obj.write).F_Work = (int) C_Compiler.Eidx_C_Compiler_Work.RETURN;

      ((C_Case) D_case.Obj.write).F_Line = (int) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Case) D_case.Obj.write).F_Pos = (int) X_Pos_start;
      AL4.AL4_object.Object_assign_weak(ref ((C_Case) D_case.Obj.write).F_Function_, THIS.hard_link.Obj);
      ((C_Case) D_case.Obj.write).F_Level = (int) ((C_Fun) THIS.hard_link.Obj).F_Current_level;
      ((C_Statement) D_case.Obj).Do.CONSTRUCT();

      // The return statement is added to the block before the nesting stack is scanned.
      X_Block.Add((Ref_obj) D_case);

      //Create intersections for those blocks that are still pending jump or fixed:

      E6_Nesting = (int) ((C_Fun) THIS.hard_link.Obj).F_Nesting.Count - 1;
      {int loop_last_10 = (int) (0);
        // Walks the nesting stack from the innermost entry (Count-1) down to 0. An empty stack
        // skips the loop.
        for ( ; E6_Nesting > loop_last_10 - 1; E6_Nesting --){
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
        AL4.AL4_object.Object_assign_hard(ref D_last, ((C_Fun) THIS.hard_link.Obj).F_Nesting.get_obj((int) E6_Nesting).Obj);
      // Each enclosing TEST_ statement is marked as an intersection, because a return leaves it.
      if (((C_Statement) D_last.Obj).F_Work == C_Compiler.Eidx_C_Compiler_Work.TEST_){
        ((C_Assign) AL4_system.As_obj(D_last, C_Assign.NoneObj_C_Assign.hard_link).Obj.write).F_Intersect = (bool) true;
      }//if
        }
        }


      ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();

      {int loop_ex_10 = (int) -1;
      {String loop_exp_10 = (String) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
      {char loop_ex_10_tmp = (loop_exp_10 + "\0")[0];
      // A following ";", "." or "}" ends the return without finishing the line, so the caller
      // still sees that character.
      if ( loop_ex_10_tmp == ';') {
        if (loop_exp_10 == ";") {
          loop_ex_10 = (int) 0;
        }
      } else if ( loop_ex_10_tmp == '.') {
        if (loop_exp_10 == ".") {
          loop_ex_10 = (int) 0;
        }
      } else if ( loop_ex_10_tmp == '}') {
        if (loop_exp_10 == "}") {
          loop_ex_10 = (int) 0;
        }
      }
      }
      }
      // Case 0 collects all three terminators.
      if (loop_ex_10 == 0){//;

        //End.

        /*<return>*/ return;
      }//if
      }


      // "-->", "end" or "END" after the return also leave the parser untouched; anything else
      // finishes the line.
      if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("-->") || ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("end") || ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("END")){
        return;
      }//if

      ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();

    /*<//func>*//*<func end M_compile_return>*/
    }   catch (System.OutOfMemoryException ERR0) {   AL4_system.Any_exception(ERR0); if (AL4_system.Recursion_counter > 1){ throw;} return;

    }finally{
      // Both the case object and the nesting cursor are released on every exit.
      D_case.Ref_dec_hard();
      D_last.Ref_dec_hard();
    }//try
    }//func
//-------------------------------------------
    public virtual void M_check_amount_simple(int X_N){
      {if (X_N > 7){
        ((C_Type) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Detect_bad("More then 7 simple statements in block");
      }//if
      }
    }//func
//-------------------------------------------
    public virtual void M_check_amount_block(int X_N){
      {if (X_N > 7){
        ((C_Type) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Detect_bad("More then 7 block statements in a block");
      }//if
      }
    }//func
//-------------------------------------------
    public virtual Ref_obj M_Expr(){
      // M_Expr parses one expression through C_Expr.M_Recognize using this function's parser.
      Ref_obj R_result = C_Expr.NoneObj_C_Expr.hard_link;
      AL4.AL4_object.Object_assign_hard(ref R_result, C_Expr.M_Recognize(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj);
      // The hard reference taken by the assignment is dropped again, so the caller gets the object
      // without an added count.
      R_result.Ref_dec_hard();
      /*<return>*/
    return R_result;
    /*<//func>*//*<func end M_Expr>*/
    }//func
//-------------------------------------------
#endregion
}//class
}//namespace
