/*
 * Builds and post-processes parts of a C_Type during compilation. M_Scan_string_const reads a
 * string value from the type's parser. M_Create_constants_calc builds a synthetic test function,
 * and M_gen_save_result adds statements to it, so that running it writes every computed constant
 * into a ".constants" file. M_Optimize pads the statement and object counters before optimizing
 * each method under the compiler's current-function setting. M_Warn_not_used_reused warns about
 * reused comment lines whose quoted tag never appears later in the source.
 */
using System;

using AL4;
using AL4_project;

namespace AL4_project {
  public partial class Methods_C_Type : Methods_AL4_object {
    //----
    public virtual string M_Scan_string_const( long X_Where) {
      // Collects text from the parser's current position and returns it. Literals starting with
      // "#", a double quote or two single quotes are concatenated. An "@" switches to text mode,
      // in which line breaks are kept. The first identifier is resolved as a named string
      // constant, and its value ends the scan.
      string Result = ""; long PP = 0; bool Text_comment = false; Ref_obj NS = C_Type.NoneObj_C_Type.hard_link; bool Scoped = false; string S_id = ""; Ref_obj V = C_Var.NoneObj_C_Var.hard_link; long L_count = 0;
      try {
      PP = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      // Cap on iterations, one million past the parser's last position. The normal exits are the
      // returns inside the loop.
      L_count = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() + 1000000L; L_count ++;
      for( long I = PP; I < L_count; I ++) { if( -- AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation();} 
        // Line-break characters are kept only after an "@" has switched to text mode. Otherwise
        // they fall into the next branch and are skipped as control characters.
        if( ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char().Length > 0&& "\r\n".IndexOf( ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) >= 0&& Text_comment != false) { Result +=((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char(); ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_char();
        }
        else if( C_String_functions.M_Ord( ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) < C_String_functions.M_Ord( " ")) { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_char();
        }
        else if( ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol( "@")) { Text_comment = true; if( ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
          }
        }
        else if( ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol( "#") || ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol( "\"") || ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol( "''")) {
          // With true passed to M_String_const, each literal is appended as it is read. At the end
          // of a line, text mode adds a CRLF so that a multi-line value keeps its line structure.
          Result +=((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const( true); ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp_only();
          if( ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); if( Text_comment) {Result += ("\r\n");
            }
            }
        }
        else {
          // The constant is looked up in this type by default. A "{" prefix names another type,
          // which must be followed by "."; Scoped records that an identifier is now required.
          AL4_object.Object_assign_hard(ref NS,THIS.hard_link.Obj); Scoped = false; if( ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol( "{")) { AL4_object.Object_assign_hard(ref NS,THIS.Do.M_Find_type( ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type()).Obj); NS.Ref_dec_hard(); ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( "."); Scoped = true; }
          // A character whose upper and lower case differ is a letter, so an identifier starts
          // here. Digits and punctuation fail this test.
          if( !C_String_functions.M_Upper(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()).Equals(C_String_functions.M_Lower(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))) { S_id = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(); AL4_object.Object_assign_hard(ref V,((C_Type)(NS.Obj)).Do.M_Search_const( S_id, true).Obj); V.Ref_dec_hard();
            // The constant must exist in the chosen type; otherwise an error naming the identifier
            // and the full type name is reported.
            if( AL4_system.Is_none(V)) {((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( AL4_system.Localize_str[213 + C_Type.First_localize_item_C_Type] + " " + S_id + " " + AL4_system.Localize_str[214 + C_Type.First_localize_item_C_Type] + " " + ((C_Type)(NS.Obj)).Do.M_Whole_name());}
            // Arrays are rejected because only a single F_Str_c value can be appended.
            if( ((C_Var)(V.Obj)).F_Is_array) {((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( AL4_system.Localize_str[215 + C_Type.First_localize_item_C_Type] + " " + S_id + " " + AL4_system.Localize_str[216 + C_Type.First_localize_item_C_Type]);}
          // The constant's type must be of kind 3. The error message includes the actual kind name
          // from Names_E_kind_type.
          if( ((C_Type)((C_Var)(V.Obj)).F_Type_.Obj).F_Kind != 3) {((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( AL4_system.Localize_str[217 + C_Type.First_localize_item_C_Type] + " " + S_id + " " + AL4_system.Localize_str[218 + C_Type.First_localize_item_C_Type] + " " + C_Type.Names_E_kind_type[((C_Type)((C_Var)(V.Obj)).F_Type_.Obj).F_Kind] + ", " + AL4_system.Localize_str[219 + C_Type.First_localize_item_C_Type]);
              }
            // A named constant ends the scan, so "#..." literals may come before it but not after
            // it.
            Result +=((C_Var)(V.Obj)).F_Str_c;
            return Result;
          }
          // A "{Type}." prefix that is not followed by a letter is reported as an error.
          if( Scoped) {((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( "Waiting for a named string constant");
          }
          // Any other character ends the scan and returns whatever literals were gathered so far.
          return Result;
          }
        }
      return Result;
      }
      finally { NS.Ref_dec_hard(); V.Ref_dec_hard(); }
    }
    //----
    public virtual void M_Create_constants_calc() {
      // Builds the test function "Calculate_constants". It assigns each scalar constant expression
      // to a temporary, uses M_gen_save_result to append the index and the value as text to the
      // string array Out, and then saves Out to "<final name>.constants".
      Ref_obj Pr = C_Type.NoneObj_C_Type.hard_link; Ref_obj F = C_Fun.NoneObj_C_Fun.hard_link; Ref_obj V = C_Var.NoneObj_C_Var.hard_link; Ref_obj E = C_Expr.NoneObj_C_Expr.hard_link; Ref_obj T1 = C_Var.NoneObj_C_Var.hard_link; Ref_obj Q = C_Assign.NoneObj_C_Assign.hard_link; Ref_obj A1 = C_Expr.NoneObj_C_Expr.hard_link; Ref_obj R = C_Expr.NoneObj_C_Expr.hard_link; Ref_obj W = C_Assign.NoneObj_C_Assign.hard_link;
      try {
        // A type with no constant expressions gets no function at all.
        if( ((C_Type)THIS.hard_link.Obj).F_Constant_expr.Count == 0) {return;}
        // Save_DynAStr_to_file is looked up in {System_functions}. Without that type the function
        // is not created, and only a warning is issued.
        AL4_object.Object_assign_hard(ref Pr,THIS.Do.M_Find_type( "{System_functions}").Obj); Pr.Ref_dec_hard(); if( AL4_system.Is_none(Pr)) {((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).Do.M_Warn( AL4_system.Localize_str[220 + C_Type.First_localize_item_C_Type]); return;}
        // The function is marked as a test, starts at line -1 and shares this type's parser. Bit 3
        // of its modifiers is set before CONSTRUCT runs.
        AL4_object.Object_assign_hard(ref F,C_Fun.New().Obj); ((C_Fun)F.Obj.write).F_Line_start = -1; ((C_Fun)F.Obj.write).F_Is_test = true; ((C_Fun)F.Obj.write).F_A_Name_1 =  "Calculate_constants"; AL4_object.Object_assign_hard(ref ((C_Fun)F.Obj.write).F_Parse,((C_Type)THIS.hard_link.Obj).F_Parse.Obj); ((C_Fun)F.Obj.write).F_Modifiers.set_bool( 3, true); ((C_Fun)(F.Obj)).Do.CONSTRUCT();
        ((C_Type)(THIS.hard_link.Obj)).F_Test.Add(F);
        ((C_Fun)(F.Obj)).Do.M_Set_final_name( "Calculate_constants");
        // Out must be a local of F before the loop, because M_gen_save_result finds it by name
        // through M_Search_var.
        AL4_object.Object_assign_hard(ref V,C_Var.New().Obj); ((C_Var)V.Obj.write).F_Line = -3L; ((C_Var)V.Obj.write).F_Names.Add( "Out"); ((C_Var)V.Obj.write).F_Is_array = true; AL4_object.Object_assign_weak(ref ((C_Var)V.Obj.write).F_Type_,((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_STR.Obj); ((C_Var)(V.Obj)).Do.CONSTRUCT();
        ((C_Fun)(F.Obj)).F_Local_var.Add(V);
        ((C_Var)(V.Obj)).Do.M_Set_final_name( "Out");
        for( int Result = ((C_Type)(THIS.hard_link.Obj)).F_Constant_expr.Count, I = 1; I <= Result; ++I) {
          AL4_object.Object_assign_hard(ref E,((C_Type)(THIS.hard_link.Obj)).F_Constant_expr.get_obj( I - 1).Obj);
          if( -- AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation();}
          // Expressions with F_Total_const of zero are skipped, and so are array-valued ones.
          // F_Total_const doubles as the index written to Out.
          if( ((C_Expr)(E.Obj)).F_Total_const != 0L&& !((C_Expr)(E.Obj)).Do.M_Is_array()) {
            // T1 is a result variable of the expression's type inside F. Q assigns the expression
            // to T1, with the destination wrapped as an operation-5 expression over T1.
            AL4_object.Object_assign_hard(ref T1,C_Type.M_result_of_type( ((C_Expr)(E.Obj)).Do.M_Type_expr(),F).Obj); T1.Ref_dec_hard(); AL4_object.Object_assign_hard(ref Q,C_Assign.New().Obj); ((C_Assign)Q.Obj.write).F_Line = 0L; AL4_object.Object_assign_weak(ref ((C_Assign)Q.Obj.write).F_Function_,F.Obj); ((C_Assign)Q.Obj.write).F_Level = 0L; ((C_Assign)Q.Obj.write).F_Pos = 0L; AL4_object.Object_assign_hard(ref ((C_Assign)Q.Obj.write).F_Dest,C_Expr.New().Obj); ((C_Expr)((C_Assign)Q.Obj.write).F_Dest.Obj.write).F_Operation = 5; AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)Q.Obj.write).F_Dest.Obj.write).F_Var_arg,T1.Obj); AL4_object.Object_assign_hard(ref ((C_Assign)Q.Obj.write).F_Source,E.Obj); ((C_Statement)(Q.Obj)).Do.CONSTRUCT();
            ((C_Fun)(F.Obj)).F_Block.Add(Q);
            // Runs after Q has been added, so the save statements follow the assignment that
            // computes T1.
            THIS.Do.M_gen_save_result( ((C_Expr)(E.Obj)).F_Total_const,T1,F);
          }
        }
        // A1 refers to Out, and R is a string-constant argument built from the final name. For
        // final name "M", R is "M.constants".
        AL4_object.Object_assign_hard(ref A1,C_Expr.New().Owned_by(F).Obj); ((C_Expr)A1.Obj.write).F_Operation = 5; AL4_object.Object_assign_hard(ref ((C_Expr)A1.Obj.write).F_Var_arg,V.Obj); AL4_object.Object_assign_hard(ref R,C_Expr.New().Owned_by(F).Obj); ((C_Expr)R.Obj.write).F_Operation = 11; AL4_object.Object_assign_hard(ref ((C_Expr)R.Obj.write).F_Var_arg,C_Var.New().Obj); ((C_Var)((C_Expr)R.Obj.write).F_Var_arg.Obj.write).F_Line = 0L; ((C_Var)((C_Expr)R.Obj.write).F_Var_arg.Obj.write).F_Is_const = true; AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)R.Obj.write).F_Var_arg.Obj.write).F_Type_,((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_STR.Obj); ((C_Var)((C_Expr)R.Obj.write).F_Var_arg.Obj.write).F_Str_c = ((C_Type)(THIS.hard_link.Obj)).F_Final_name + ".constants"; ((C_Var)(((C_Expr)R.Obj.write).F_Var_arg.Obj)).Do.CONSTRUCT();
        // The call is built from F_Fun_ plus the items A1 and R. It is appended after the loop, so
        // the file is written only once every constant is in Out.
        AL4_object.Object_assign_hard(ref W,C_Assign.New().Obj); ((C_Assign)W.Obj.write).F_Line = 0L; ((C_Assign)W.Obj.write).F_Pos = 0L; ((C_Assign)W.Obj.write).F_Level = 0L; AL4_object.Object_assign_weak(ref ((C_Assign)W.Obj.write).F_Function_,F.Obj); AL4_object.Object_assign_hard(ref ((C_Assign)W.Obj.write).F_Source,C_Expr.New().Obj); ((C_Expr)((C_Assign)W.Obj.write).F_Source.Obj.write).F_Operation = 2; AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)W.Obj.write).F_Source.Obj.write).F_Fun_,((C_Type)(Pr.Obj)).Do.M_Find_fun( "Save_DynAStr_to_file",true).Obj); ((C_Expr)((C_Assign)W.Obj.write).F_Source.Obj).F_Fun_.Ref_dec_weak(); ((C_Expr)((C_Assign)W.Obj.write).F_Source.Obj.write).F_Items_.Add(A1); ((C_Expr)((C_Assign)W.Obj.write).F_Source.Obj.write).F_Items_.Add(R); ((C_Statement)(W.Obj)).Do.CONSTRUCT();
        ((C_Fun)(F.Obj)).F_Block.Add(W);
        }
      catch (System.OutOfMemoryException S) { AL4_system.Any_exception(S); if( AL4_system.Recursion_counter > 1) { throw;} return;}
      finally { Pr.Ref_dec_hard(); F.Ref_dec_hard(); V.Ref_dec_hard(); E.Ref_dec_hard(); T1.Ref_dec_hard(); Q.Ref_dec_hard(); A1.Ref_dec_hard(); R.Ref_dec_hard(); W.Ref_dec_hard(); }
    }
    //----
    public virtual void M_gen_save_result( long X_Index, Ref_obj X_V, Ref_obj X_F) {
      // Appends two statements to X_F: Out receives X_Index as a string literal, then receives X_V
      // converted to text by a system function chosen by the type kind. For X_Index 7 and a kind-2
      // variable, the statements are "7" followed by RealStr of the value.
      Ref_obj T1 = C_Expr.NoneObj_C_Expr.hard_link; Ref_obj F = C_Fun.NoneObj_C_Fun.hard_link; Ref_obj V2 = C_Var.NoneObj_C_Var.hard_link; Ref_obj A1 = C_Expr.NoneObj_C_Expr.hard_link; Ref_obj E = C_Expr.NoneObj_C_Expr.hard_link; Ref_obj Q = C_Assign.NoneObj_C_Assign.hard_link;
      try {
        AL4_object.Object_assign_hard(ref T1,C_Expr.New().Owned_by(X_F).Obj); ((C_Expr)T1.Obj.write).F_Operation = 5; AL4_object.Object_assign_hard(ref ((C_Expr)T1.Obj.write).F_Var_arg,X_V.Obj);
        // Kind 0 uses BoolStr, kinds 1 and 4 use Str, kind 2 uses RealStr and kind 3 uses
        // StrHex16.
        switch( ((C_Type)(((C_Var)(X_V.Obj)).F_Type_.Obj)).F_Kind) {
          case 0: AL4_object.Object_assign_hard(ref F,((C_Compiler)THIS.Do.M_comp().Obj).F_SYSFUN_BoolStr.Obj); break;
          case 1: case 4: AL4_object.Object_assign_hard(ref F,((C_Compiler)THIS.Do.M_comp().Obj).F_SYSFUN_Str.Obj); break;
          case 2: AL4_object.Object_assign_hard(ref F,((C_Compiler)THIS.Do.M_comp().Obj).F_SYSFUN_RealStr.Obj); break;
          case 3: AL4_object.Object_assign_hard(ref F,((C_Compiler)THIS.Do.M_comp().Obj).F_SYSFUN_StrHex16.Obj); break;
          // Kinds 5 and 6 return before anything is added, so neither the index nor the value is
          // written for them.
          case 5: case 6: return;
        }
        // The first statement has F_Work set to 1 and Out as its destination. Its source is a new
        // string constant holding X_Index.
        AL4_object.Object_assign_hard(ref V2,((C_Fun)(X_F.Obj)).Do.M_Search_var( "Out",true).Obj); V2.Ref_dec_hard(); AL4_object.Object_assign_hard(ref A1,C_Expr.New().Owned_by(X_F).Obj); ((C_Expr)A1.Obj.write).F_Operation = 5; AL4_object.Object_assign_hard(ref ((C_Expr)A1.Obj.write).F_Var_arg,V2.Obj); AL4_object.Object_assign_hard(ref E,C_Expr.New().Owned_by(X_F).Obj); ((C_Expr)E.Obj.write).F_Operation = 5; AL4_object.Object_assign_hard(ref ((C_Expr)E.Obj.write).F_Var_arg,X_V.Obj); AL4_object.Object_assign_hard(ref Q,C_Assign.New().Obj); AL4_object.Object_assign_weak(ref ((C_Assign)Q.Obj.write).F_Function_,X_F.Obj); ((C_Assign)Q.Obj.write).F_Work = 1; ((C_Assign)Q.Obj.write).F_Line = 0L; ((C_Assign)Q.Obj.write).F_Pos = 0L; ((C_Assign)Q.Obj.write).F_Level = 0L; AL4_object.Object_assign_hard(ref ((C_Assign)Q.Obj.write).F_Dest,A1.Obj); AL4_object.Object_assign_hard(ref ((C_Assign)Q.Obj.write).F_Source,C_Expr.New().Obj); ((C_Expr)((C_Assign)Q.Obj.write).F_Source.Obj.write).F_Operation = 11; AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)Q.Obj.write).F_Source.Obj.write).F_Var_arg,C_Var.New().Obj); ((C_Var)((C_Expr)((C_Assign)Q.Obj.write).F_Source.Obj.write).F_Var_arg.Obj.write).F_Line = 0L; AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)Q.Obj.write).F_Source.Obj.write).F_Var_arg.Obj.write).F_Type_,((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_STR.Obj); ((C_Var)((C_Expr)((C_Assign)Q.Obj.write).F_Source.Obj.write).F_Var_arg.Obj.write).F_Str_c = AL4_system.Str(X_Index); ((C_Var)(((C_Expr)((C_Assign)Q.Obj.write).F_Source.Obj.write).F_Var_arg.Obj)).Do.CONSTRUCT(); ((C_Statement)(Q.Obj)).Do.CONSTRUCT();
        ((C_Fun)(X_F.Obj)).F_Block.Add(Q);
        // The second statement reuses A1 as the destination, with F_Work 1. Its source calls F
        // with E, the reference to X_V, as the only item.
        AL4_object.Object_assign_hard(ref Q,C_Assign.New().Obj); AL4_object.Object_assign_weak(ref ((C_Assign)Q.Obj.write).F_Function_,X_F.Obj); ((C_Assign)Q.Obj.write).F_Work = 1; ((C_Assign)Q.Obj.write).F_Line = 0L; ((C_Assign)Q.Obj.write).F_Pos = 0L; ((C_Assign)Q.Obj.write).F_Level = 0L; AL4_object.Object_assign_hard(ref ((C_Assign)Q.Obj.write).F_Dest,A1.Obj); AL4_object.Object_assign_hard(ref ((C_Assign)Q.Obj.write).F_Source,C_Expr.New().Obj); ((C_Expr)((C_Assign)Q.Obj.write).F_Source.Obj.write).F_Operation = 2; AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)Q.Obj.write).F_Source.Obj.write).F_Fun_,F.Obj); ((C_Expr)((C_Assign)Q.Obj.write).F_Source.Obj.write).F_Items_.Add(E); ((C_Statement)(Q.Obj)).Do.CONSTRUCT();
        ((C_Fun)(X_F.Obj)).F_Block.Add(Q);
        }
      catch (System.OutOfMemoryException X_E) { AL4_system.Any_exception(X_E); if( AL4_system.Recursion_counter > 1) { throw;} return;}
      finally { T1.Ref_dec_hard(); F.Ref_dec_hard(); V2.Ref_dec_hard(); A1.Ref_dec_hard(); E.Ref_dec_hard(); Q.Ref_dec_hard(); }
    }
    //----
    public virtual void M_Optimize() {
      // Rounds the statement total and the object index up, then runs M_Optimize_now on every
      // method block at level 0.
      Ref_obj V = C_Var.NoneObj_C_Var.hard_link; long Obj_index = 0L; long SS = 0; long I = 0; long J = 0; Ref_obj F = C_Fun.NoneObj_C_Fun.hard_link;
      // F_Total_st is raised to the next multiple of 100: 250 becomes 349, minus a remainder of
      // 49, giving 300. A value of 300 stays at 300.
      try {
      ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Total_st += 99L; ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Total_st -= AL4_system.Safe_rest( (int)((C_Compiler)THIS.Do.M_comp().Obj).F_Total_st, 100);
      // SS rounds Obj_index up to a multiple of 99. For 150, adding 99 gives 249; 249 minus its
      // remainder of 51 gives 198.
      AL4_object.Object_assign_hard(ref V,C_Var.New().Obj); ((C_Var)V.Obj.write).F_Line = 0L; ((C_Var)(V.Obj)).Do.CONSTRUCT(); Obj_index = C_System_functions.M_Total_obj_index( V); SS = Obj_index + 99L; SS -= AL4_system.Safe_rest( (int)SS, 99);
      // Creates one C_Var for each index from Obj_index + 1 to SS. In the example that is 48
      // objects; an index that is already a multiple of 99 creates none.
      for( I = Obj_index + 1; I <= SS; I ++) {
        if( -- AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation();}
        AL4_object.Object_assign_hard(ref V,C_Var.New().Obj); ((C_Var)V.Obj.write).F_Line = 0L; ((C_Var)(V.Obj)).Do.CONSTRUCT();
      }
      // Methods are visited from last to first, by index.
      for( J = ((C_Type)(THIS.hard_link.Obj)).F_Method.Count - 1; J >= 0; J --) {
        if( -- AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation();}
        AL4_object.Object_assign_hard(ref F,((C_Type)(THIS.hard_link.Obj)).F_Method.get_obj( (int)J).Obj);
        Ref_obj Saved_fun = C_Fun.NoneObj_C_Fun.hard_link;
        // The previous F_Current_fun is kept so the finally block can restore it even if an
        // optimization throws.
        AL4_object.Object_assign_hard(ref Saved_fun,((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj);
        try {
        // F_Current_fun is set to the method being optimized before M_Optimize_now runs on its
        // block.
        AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun,F.Obj); ((C_Fun)(F.Obj)).Do.M_Optimize_now( ((C_Fun)(F.Obj)).F_Block, 0L);
        }
        finally { AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun,Saved_fun.Obj); }
      }
      }
      finally { V.Ref_dec_hard(); F.Ref_dec_hard(); }
    }
    //----
    public virtual void M_Warn_not_used_reused() {
      // Checks each line listed in F_Reused_comments. It warns when the tag quoted on that line
      // does not occur in any later source line.
      long L = 0; string S = ""; long I = 0; string S1 = "";
      if( ((C_Type)THIS.hard_link.Obj).F_Reused_comments.Count == 0) {return;}
      for( int Result = ((C_Type)THIS.hard_link.Obj).F_Reused_comments.Count - 1, I1 = 0; I1 <= Result; ++I1) {
        // L is a line index into the parser's F_Source.
        L = ((C_Type)THIS.hard_link.Obj).F_Reused_comments.get_int( I1);
        if( -- AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation();}
        // The tag is the opening quote plus the text up to the next quote, so "x 'abc' y" gives
        // "'abc". Because it always starts with a quote, the tag is never empty.
        S = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str( (int)L);
        S = AL4_system.Substring( S, S.IndexOf( "\'") + 1, S.Length - 1);
        S = "\'" + AL4_system.Substring( S, 0, S.IndexOf( "\'"));
        bool Used = false;
        // Only lines after L are searched, so an occurrence earlier in the source does not count
        // as use.
        for( I = L + 1; I < ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; I ++) {
          if( -- AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation();}
          S1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str( (int)I);
          if( S.Length > 0&& S1.IndexOf( S) >= 0) { Used = true; break;}
        }
        if( Used) { continue;}
        // F_Line is pointed at L while warning so that the message refers to the comment's line,
        // and the finally block restores it afterwards.
        long Saved_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
        try {
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = L;
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn( AL4_system.Localize_str[221 + C_Type.First_localize_item_C_Type] + ": " + C_String_functions.M_Trim( ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str( (int)L)));
        }
        finally { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = Saved_line; }
      }
    }
  }
}
