/*
 * Handles source-line text helpers and the compilation of a revert of a labeled block inside
 * C_Fun. M_do_replaces_in_line and M_get_first_id work on single strings, and
 * M_restore_replacements writes the lines saved in F_save_repl back into the parser's F_Source.
 * M_compile_revert parses a target function and a quoted label, and M_find_revert_block searches
 * that function's statement tree for the label. M_revert_block then turns the statements after the
 * label, up to the next label statement, into new C_Assign statements appended to the caller's
 * block. Parser line, error prefix and F_Compiling_LIKE are changed only temporarily and restored
 * in finally blocks, and every loop decrements global_activity_counter so check_long_operation
 * runs periodically.
 */
namespace AL4_project {
    using AL4;

    public partial class Methods_C_Fun: Methods_AL4_object {

// fun {String} M_do_replaces_in_line ( {String} X_line, {String} X_from, {String} X_to_t ){
public virtual string M_do_replaces_in_line ( string  X_line, string  X_from, string  X_to_t ) {
 string  R_result = ""; 
long  L_from_pos = 0; 
long  L_i = 0; 
long  L_from = 0; 
long  L_to = 0; 
 // The search starts at the end and moves left, so matches are replaced right to left; with two
 // matches, the right one is replaced first and the search then continues in the text before it.
 L_from_pos = ( X_line.Length - 1 ) ;
 R_result = X_line ;// rerplace one by one
   // Allows at most Length+1 passes. Each pass either returns when M_Find_last gives a negative
   // result, meaning no match is left, or replaces one match, adds one to F_count_repl and moves
   // the limit left.
   long _2_count = +( X_line.Length ) +1 ; L_from = 0; L_to = _2_count; for(   L_i = L_from  ;  L_i < L_to  ;  L_i++ ){if ( (--AL4_system.global_activity_counter)<0 ) AL4_system.check_long_operation() ; 
 if ( ( L_from_pos = C_String_functions.M_Find_last ( AL4_system.Substring ( R_result, 0, (int) ( L_from_pos ) ), X_from ) )<0 )
    return( R_result ); // replace
 ((C_Fun) THIS.hard_link.Obj.write).F_count_repl = ((C_Fun) THIS.hard_link.Obj).F_count_repl + 1;
 // Rebuilds the line from the text before the match, then X_to_t, then the text after the matched
 // X_from.
 R_result = AL4_system.Substring ( R_result, 0, (int) ( L_from_pos-1 ) ) + X_to_t + AL4_system.Substring ( R_result, (int) ( L_from_pos + X_from.Length ), R_result.Length-1 ) ;
 // The next search covers only text before this match, so an X_to_t that contains X_from is never
 // matched again.
 L_from_pos = L_from_pos-1 ;
} 

// Reached only if the pass limit runs out before the search fails.
return R_result;
}

// fun {String} M_get_first_id ( {String} X_S ){
public virtual string M_get_first_id ( string  X_S ) {
 string  R_result = ""; 
long  L_i = 0; 
long  L_from = 0; 
long  L_to = 0; 
 // Collects leading characters while each one is a letter by M_Is_letter, an underscore or a
 // digit, and stops at the first other character. Digits are accepted in the first position too,
 // so "12ab+x" gives "12ab". An empty X_S gives an empty result.
 long _3_count = +( X_S.Length-1 ) ; L_from = 0; L_to = _3_count; for(   L_i = L_from  ;  L_i <= L_to  ;  L_i++ ){if ( (--AL4_system.global_activity_counter)<0 ) AL4_system.check_long_operation() ; 
 if ( ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Is_letter ( AL4_system.Single_symbol ( X_S, (int) ( L_i ) ) )==false )
    if ( AL4_system.Single_symbol ( X_S, (int) ( L_i ) ).Length<=0 || "_0123456789".IndexOf(AL4_system.Single_symbol ( X_S, (int) ( L_i ) ) )<0 )
       return R_result;
 R_result = R_result + AL4_system.Single_symbol ( X_S, (int) ( L_i ) ) ;
} 

return R_result;
}

// void M_restore_replacements ( {long} X_from_line ){
public virtual void M_restore_replacements ( long  X_from_line ) {
 string  L_s = ""; 
long  L_i = 0; 
 // Saved entry i overwrites source line X_from_line+i. When F_save_repl is empty, nothing changes.
 int _4_count = +( ((C_Fun) THIS.hard_link.Obj).F_save_repl.Count ); int _5_from = 0; int _6_to = _4_count-1; for ( 
                  L_i = _5_from ;  L_i <= _6_to ;  L_i++ ){
 L_s = ((C_Fun) THIS.hard_link.Obj).F_save_repl.get_str ( (int) ( L_i ) );
 if ( (--AL4_system.global_activity_counter)<0 ) AL4_system.check_long_operation(); 
((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str ( (int) ( X_from_line+L_i ), L_s );
} 

}

// void M_compile_revert ( {ArrayObjHard} X_Block ){
public virtual void M_compile_revert ( ArrayObjHard  X_Block ) {
Ref_obj L_Current_class = null;
Ref_obj L_Current_fun = null;
long  L_l = 0;
long  L_j = 0;
long  L_to = 0;
string  L_label = "";
long  L_save_line = 0; 
 L_Current_class = C_Type.NoneObj_C_Type.hard_link;
 // F_Compiling_LIKE stays true for the whole parse and is restored from _7_save in the finally,
 // even when M_Err throws. Both hard references are released in the outer finally.
 L_Current_fun = C_Fun.NoneObj_C_Fun.hard_link;try{ bool _7_save = ((C_Compiler) C_Fun.M_comp ( ((C_Fun) THIS.hard_link.Obj).F_Parse ).Obj).F_Compiling_LIKE; try{ ((C_Compiler) C_Fun.M_comp ( ((C_Fun) THIS.hard_link.Obj).F_Parse ).Obj.write).F_Compiling_LIKE = true ;// get current function and type
 AL4_object.Object_assign_hard ( ref L_Current_class, ((C_Compiler) C_Fun.M_comp ( ((C_Fun) THIS.hard_link.Obj).F_Parse ).Obj).F_Current_class.Obj );
 // If "..." comes next, the target is the function being compiled. Otherwise an identifier names a
 // function of the current class, looked up with M_Find_fun.
 if ( ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("...") )
    AL4_object.Object_assign_hard ( ref L_Current_fun, ((C_Compiler) C_Fun.M_comp ( ((C_Fun) THIS.hard_link.Obj).F_Parse ).Obj).F_Current_fun.Obj );
 else{ // find function name
 AL4_object.Object_assign_hard ( ref L_Current_fun, ((C_Type) L_Current_class.Obj).Do.M_Find_fun ( ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(), true ).Obj );
 // Releases one hard reference right after the assignment. The same pattern follows each
 // M_remap_local_var call further down.
 L_Current_fun.Ref_dec_hard();
}// check function's type
 // The target's M_Class must be the current class.
 if ( (object) ((C_Fun) L_Current_fun.Obj).Do.M_Class().Obj!=(object) L_Current_class.Obj )
    ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[217 + C_Fun.First_localize_item_C_Fun] );// check function's order
 // If this function's index in F_Method is lower than the target's, the target comes later in the
 // class and M_Err is called.
 if ( ((C_Type) L_Current_class.Obj).F_Method.IndexOf(THIS.hard_link)<((C_Type) L_Current_class.Obj).F_Method.IndexOf(L_Current_fun) )
    ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[218 + C_Fun.First_localize_item_C_Fun] );// get label
((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
 // After the three required dots, any further dots are consumed. The bound, M_Last()+1 minus
 // F_Pos, only stops the scan at the end of the input.
 L_l = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
 L_to = ( ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() )+( +1 );
 for( L_j = L_l; L_j<L_to; L_j++ ){ if ( (--AL4_system.global_activity_counter)<0 ) AL4_system.check_long_operation();
 if ( ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".")==false )
    break;
}
((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
 // The label keeps its quotes: input 'end' yields a string that includes both quote marks, and
 // that string is compared against the F_Str_c of the label statements.
 L_label = ("'"+( ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to ( "'" ) ))+( "'" );
((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
 // F_Line is saved here because the search and the copying move the parser line to each visited
 // statement. Restoring it keeps later errors pointing at the revert line.
 L_save_line = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
 try{ // search block
 // Copied statements are appended to X_Block. A false result means no matching label exists
 // anywhere in the target's block tree.
 if ( THIS.Do.M_find_revert_block ( ((C_Fun) L_Current_fun.Obj).F_Block, L_label, X_Block )==false )
    ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[219 + C_Fun.First_localize_item_C_Fun]+" "+L_label+" "+AL4_system.Localize_str[220 + C_Fun.First_localize_item_C_Fun] );
 }finally{ ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = L_save_line ;}
}finally{ ((C_Compiler) C_Fun.M_comp ( ((C_Fun) THIS.hard_link.Obj).F_Parse ).Obj.write).F_Compiling_LIKE = _7_save ;}}finally{ ((Ref_obj) L_Current_class).Ref_dec_hard(); ((Ref_obj) L_Current_fun).Ref_dec_hard();}
}

// fun {boolean} M_find_revert_block ( {ArrayObjHard} X_Source, {String} X_Label, {ArrayObjHard} X_Dest ){
public virtual bool M_find_revert_block ( ArrayObjHard  X_Source, string  X_Label, ArrayObjHard  X_Dest ) {
// Recursion_counter is shared and caps the depth. On TooDeepRecursionException the error is
// reported; nested calls rethrow it and the outermost call returns false. The finally decrements
// the counter on every exit.
if ( AL4_system.Recursion_counter>AL4_system.Max_recursion_deep )
   throw new TooDeepRecursionException();AL4_system.Recursion_counter++;
 bool  R_result = false; 
Ref_obj L_s = null;
Ref_obj L_Current_class = null;
int  L_j = 0;
int  L_count_j = 0;
long  L_save_line = 0;
string  L_save_error_prefix = ""; 
 L_s = C_Statement.NoneObj_C_Statement.hard_link;
 L_Current_class = C_Type.NoneObj_C_Type.hard_link;
try{
 // The search is depth first in statement order: statement j is checked, then its nested block,
 // then statement j+1. The first match ends the whole search.
 L_count_j = X_Source.Count;
 for ( L_j = 0; L_j<L_count_j; L_j++ ){
 AL4_object.Object_assign_hard ( ref L_s, X_Source.get_obj ( (int) ( L_j ) ).Obj );
 if ( (--AL4_system.global_activity_counter)<0 ) AL4_system.check_long_operation();
 // Only statements with F_Work 18 are checked. Their label is the F_Str_c of the source
 // expression's variable argument, compared exactly.
 if ( ((C_Statement) L_s.Obj).F_Work==18 )
    if ( X_Label.Equals(((C_Var) ((C_Expr) ((C_Assign) AL4_system.As_obj ( L_s, C_Assign.NoneObj_C_Assign.hard_link ).Obj).F_Source.Obj).F_Var_arg.Obj).F_Str_c) )
       {
    // clear reused flag of comment
    AL4_object.Object_assign_hard ( ref L_Current_class, ((C_Compiler) C_Fun.M_comp ( ((C_Fun) THIS.hard_link.Obj).F_Parse ).Obj).F_Current_class.Obj );
 ((C_Type) L_Current_class.Obj).F_Reused_comments.Remove((int)((C_Statement) L_s.Obj).F_Line);
 // If the matching label's assignment has F_Reused false, M_Err reports the error at the label's
 // own line, with F_Line moved there for that call only.
 if ( ((C_Assign) AL4_system.As_obj ( L_s, C_Assign.NoneObj_C_Assign.hard_link ).Obj).F_Reused==false )
    {
 L_save_line = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line; try{ ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Statement) L_s.Obj).F_Line ;
 ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[221 + C_Fun.First_localize_item_C_Fun]+" "+X_Label+" "+AL4_system.Localize_str[222 + C_Fun.First_localize_item_C_Fun]);
 }finally{ ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = L_save_line ;}
}
// puts the minus reverted block
 L_save_error_prefix = ((C_Compiler) C_Fun.M_comp ( ((C_Fun) THIS.hard_link.Obj).F_Parse ).Obj).F_Error_prefix; 
 try{ ((C_Compiler) C_Fun.M_comp ( ((C_Fun) THIS.hard_link.Obj).F_Parse ).Obj.write).F_Error_prefix = "(Called from line "+AL4_system.Str((double) ( ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line+1 ))+")" ;
 // Copying starts at the statement right after the label.
 THIS.Do.M_revert_block ( X_Source, L_j+1, X_Dest );
 }finally{ ((C_Compiler) C_Fun.M_comp ( ((C_Fun) THIS.hard_link.Obj).F_Parse ).Obj.write).F_Error_prefix = L_save_error_prefix ;}
 return true; 
}
// recursive call 
 if ( ((C_Statement) L_s.Obj).F_Block_.Count>0 )
    if ( THIS.Do.M_find_revert_block ( ((C_Statement) L_s.Obj).F_Block_, X_Label, X_Dest ) )
       return true; 
}
// False only when neither this level nor any nested block holds the label.
return R_result;
}catch(TooDeepRecursionException xx){AL4_system.Any_exception(xx); if ( AL4_system.Recursion_counter>1 ) throw; return false;}finally{ AL4_system.Recursion_counter--; L_s.Ref_dec_hard(); L_Current_class.Ref_dec_hard();}}

// {void} M_revert_block ( {ArrayObjHard} X_Source, {long} X_From, {ArrayObjHard} X_Dest ){
public virtual void M_revert_block ( ArrayObjHard  X_Source, long  X_From, ArrayObjHard  X_Dest ) {
 long  L_l = 0; 
long  L_j = 0; 
long  L_from = 0; 
long  L_to = 0; 
Ref_obj L_s_new = null; 
 L_s_new = C_Assign.NoneObj_C_Assign.hard_link;try{
 // L_l counts the statements copied so far. It decides whether reaching the next label gives a
 // warning.
 L_l = 0;
 // Runs from X_From to the end. Reaching the end without another F_Work 18 statement calls M_Err
 // with entry 225.
 long _9_count = +( X_Source.Count-1 ) ; L_from = X_From; L_to = _9_count; for ( 
                  L_j = L_from ;  L_j <= L_to ;  L_j++ ){
 // F_Line is set to each source statement's line so that warnings and errors name that line.
 if ( (--AL4_system.global_activity_counter)<0 ) AL4_system.check_long_operation();
((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Statement) X_Source.get_obj ( (int) ( L_j ) ).Obj).F_Line;
 // The next F_Work 18 statement ends the block. If it comes right after the label, L_l is 0 and a
 // warning is issued; nothing is copied.
 if ( ((C_Statement) X_Source.get_obj ( (int) ( L_j ) ).Obj).F_Work==18 )
    {
 if ( L_l==0 )
    ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[223 + C_Fun.First_localize_item_C_Fun]);
 return;
}
 L_l = L_l+1 ;
 // Every statement inside the block must have F_Work 0; any other value calls M_Err.
 if ( (((C_Statement) X_Source.get_obj ( (int) ( L_j ) ).Obj).F_Work !=0 ) )
    ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[224 + C_Fun.First_localize_item_C_Fun] );
// Each copy is a new C_Assign placed at F_ident_pos. It is weakly linked to the function now being
// compiled, gets F_Current_level, and is constructed before it is added to X_Dest.
AL4_object.Object_assign_hard ( ref L_s_new, C_Assign.New().Obj );
 ((C_Assign) L_s_new.Obj.write).F_Line = ((C_Statement) X_Source.get_obj ( (int) ( L_j ) ).Obj).F_Line ;
 ((C_Assign) L_s_new.Obj.write).F_Pos = ((C_Fun) THIS.hard_link.Obj).F_ident_pos ;
 ((C_Assign) L_s_new.Obj.write).F_Work = 0 ;// function
AL4_object.Object_assign_weak ( ref  ((C_Assign) L_s_new.Obj.write).F_Function_, ((C_Compiler) C_Fun.M_comp ( ((C_Fun) THIS.hard_link.Obj).F_Parse ).Obj).F_Current_fun.Obj ) ;// level
 ((C_Assign) L_s_new.Obj.write).F_Level = ((C_Fun) THIS.hard_link.Obj).F_Current_level ;
 ((C_Statement) L_s_new.Obj).Do.CONSTRUCT ();
 X_Dest.Add(L_s_new);// operands
 // M_revert_operands fills the new assignment from the original's F_Source and F_Dest.
 // M_remap_local_var then replaces each operand.
 THIS.Do.M_revert_operands ( L_s_new, ((C_Assign) AL4_system.As_obj ( X_Source.get_obj ( (int) ( L_j ) ), C_Assign.NoneObj_C_Assign.hard_link ).Obj).F_Source, ((C_Assign) AL4_system.As_obj ( X_Source.get_obj ( (int) ( L_j ) ), C_Assign.NoneObj_C_Assign.hard_link ).Obj).F_Dest );// remap old references
AL4_object.Object_assign_hard ( ref  ((C_Assign) L_s_new.Obj.write).F_Source, THIS.Do.M_remap_local_var ( ((C_Assign) L_s_new.Obj).F_Source ).Obj );
 ((C_Assign) L_s_new.Obj).F_Source.Ref_dec_hard();
AL4_object.Object_assign_hard ( ref  ((C_Assign) L_s_new.Obj.write).F_Dest, THIS.Do.M_remap_local_var ( ((C_Assign) L_s_new.Obj).F_Dest ).Obj );
 ((C_Assign) L_s_new.Obj).F_Dest.Ref_dec_hard();
}
 ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[225 + C_Fun.First_localize_item_C_Fun] );
}catch(System.OutOfMemoryException xx){AL4_system.Any_exception(xx); if ( AL4_system.Recursion_counter>1 ) throw; return;}finally{ ((Ref_obj) L_s_new).Ref_dec_hard();}
}

    }}
