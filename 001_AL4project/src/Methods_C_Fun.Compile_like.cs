/*
 * Compiles a LIKE statement by reusing code from a function of the same class: either the named
 * function or, with '...', the current one. It finds in that function a '--' comment carrying the
 * quoted block name and compiles the code after it as if it were written at the LIKE line. An
 * optional BUT clause is read by M_scan_replacements into three parallel lists. M_do_replacements
 * then rewrites the borrowed source lines with those lists, calling M_do_replaces_in_line, which
 * counts hits in F_count_repl. Parser position, compiler error context and nesting state are
 * overwritten for the borrowed block and restored through nested try/finally blocks.
 */
using System;
using System.Collections.Generic;
using AL4;
namespace AL4_project
{
/** AL4 object MET class */
 public partial class Methods_C_Fun:Methods_AL4_object
{
/// <summary>
///  ---- 9828
/// </summary>
/// <param name="X_Block"></param>
public virtual void M_compile_like(ArrayObjHard X_Block)
{
// Both locals hold hard references that the outermost finally releases, so every early return
// below still drops them.
Ref_obj z_sav_current_class = C_Type.NoneObj_C_Type.hard_link;
Ref_obj z_like_fun = C_Fun.NoneObj_C_Fun.hard_link;
int X_z = 0;
string X_fun_name = "";
int X_line = 0, X_pos = 0;
int X_comments_begin = 0, X_comments_end = 0;
int X_countlines = 0, X_z1 = 0, X_z2 = 0;
try{
// A LIKE reached while F_block_until_comment is positive sits inside a block being borrowed for
// another LIKE. F_nesting_LIKE records that, and it is reported after the block has compiled.
if(THIS.F_block_until_comment > 0){
((C_Fun)THIS.hard_link.Obj.write).F_nesting_LIKE = true;
}
// Re-entry guard: while this function is compiling one LIKE, a second one is rejected before any
// state is changed.
if(THIS.F_Compiling_like){
((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[207 + C_Fun.First_localize_item_C_Fun]);
return;
}
bool z_set_F_Compiling_like = THIS.F_Compiling_like;
try{
((C_Fun)THIS.hard_link.Obj.write).F_Compiling_like = true;
((C_Parser)THIS.F_Parse.Obj).Do.M_Want_original();
AL4_object.Object_assign_hard(ref z_sav_current_class, ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_class.Obj);
// '...' takes the current function as the source. Otherwise the identifier is looked up in the
// current class, and a found function gets a deprecation check and its usage and reference
// counters raised by one.
if(((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol("...")){
AL4_object.Object_assign_hard(ref z_like_fun, ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_fun.Obj);
}else {
AL4_object.Object_assign_hard(ref z_like_fun, ((C_Type)z_sav_current_class.Obj).Do.M_Find_fun(((C_Parser)THIS.F_Parse.Obj).Do.M_Ident(), false).Obj);
z_like_fun.Ref_dec_hard();
if(!AL4_system.Is_none(z_like_fun)){
((C_Fun)z_like_fun.Obj).Do.M_Warn_about_deprecated();
((C_Fun)z_like_fun.Obj.write).F_Usage_count = ((C_Fun)z_like_fun.Obj).F_Usage_count + 1;
((C_Fun)z_like_fun.Obj.write).F_Count_ref = ((C_Fun)z_like_fun.Obj).F_Count_ref + 1;
}
}
// The source function must belong to the current class and must not start on a later line than
// this function.
if(((C_Fun)z_like_fun.Obj).Do.M_Class().Obj!=z_sav_current_class.Obj){
((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[208 + C_Fun.First_localize_item_C_Fun]);
}
if(THIS.F_Line_start<((C_Fun)z_like_fun.Obj).F_Line_start){
((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[209 + C_Fun.First_localize_item_C_Fun]);
}
((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("...");
// After the required '...', further dots up to the line's last position (M_Last) are swallowed, so
// '......' is accepted too.
X_countlines = ((C_Parser)THIS.F_Parse.Obj).Do.M_Last();
X_countlines++;
for(X_z = ((C_Parser)THIS.F_Parse.Obj).F_Pos; X_z < X_countlines; X_z ++){//1
if((AL4_system.global_activity_counter--)<0) AL4_system.check_long_operation();
if(!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(".")){
break;
}
}
((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
// The block name keeps its quotes, e.g. init read as 'init', so it compares directly with the
// quoted text taken from comment lines later.
X_fun_name = ("'" + ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_to("'") + "'");
((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
// Index i of the three lists holds a from-pattern, its replacement and its expected count. They
// are cleared so pairs from an earlier LIKE are never applied here.
THIS.F_replace_from.Clear();
//    List of X_R from fun MY
THIS.F_replace_to.Clear();
//    List of X_S from fun MY
THIS.F_count_replace.Clear();
//    List of X_K from fun MY
if(((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",")){
// If the comma ends the line, M_Fin is called so that BUT may stand on the following line.
if(((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line()){
((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
}
((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("BUT");
THIS.Do.M_scan_replacements();
}
// M_Fin is run at end of line, but F_Line and F_Pos are put back afterwards, so the parser still
// points at the LIKE statement.
if(((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line()){
X_line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
X_pos = ((C_Parser)THIS.F_Parse.Obj).F_Pos;
((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
((C_Parser)THIS.F_Parse.Obj.write).F_Line = X_line;
((C_Parser)THIS.F_Parse.Obj.write).F_Pos = X_pos;
}
// The LIKE statement's line; later used as the error location for a missing block comment and for
// replacement count mismatches.
X_comments_begin = ((C_Parser)THIS.F_Parse.Obj).F_Line;
// Each setting below is saved in a local, overwritten, and restored in its own finally, innermost
// first, so an exception or early return leaves compiler and parser as they were.
bool z_set_comp_compiling_LIKE = ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Compiling_LIKE;
try{
((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj.write).F_Compiling_LIKE = true;
string z_set_comp_error_prefix = ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Error_prefix;
try{
((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj.write).F_Error_prefix = "(Called from line " + AL4_system.Str((((C_Parser)THIS.F_Parse.Obj).F_Line + 1)) + ")";
int z_set_comp_error_Called_from_line = ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Error_Called_from_line;
try{
((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj.write).F_Error_Called_from_line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
// The parser jumps to column 0 of the line after the source function's first line.
// F_block_until_comment becomes one above the current level and F_nesting_level becomes 0 for the
// borrowed block.
int z_set_comp_line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
try{
((C_Parser)THIS.F_Parse.Obj.write).F_Line = ((C_Fun)z_like_fun.Obj).F_Line_start + 1;
int z_set_comp_pos = ((C_Parser)THIS.F_Parse.Obj).F_Pos;
try{
((C_Parser)THIS.F_Parse.Obj.write).F_Pos = 0;
int z_set_block_until_comment = THIS.F_block_until_comment;
try{
((C_Fun)THIS.hard_link.Obj.write).F_block_until_comment = THIS.F_Current_level + 1;
int z_set_nesting_level = THIS.F_nesting_level;
try{
((C_Fun)THIS.hard_link.Obj.write).F_nesting_level = 0;
//    For each line in code of LIKE_FUN seek for comments and do replacements
X_countlines =  ((C_Parser)THIS.F_Parse.Obj).F_Source.Count -1;
X_countlines++;
// Scans forward for the block comment and skips non-comment lines. Reaching class level means the
// name is absent from that function, so the error is reported at the LIKE line and the method
// returns.
for(X_z1 = ((C_Parser)THIS.F_Parse.Obj).F_Line; X_z1 < X_countlines; X_z1 ++){//1
if((AL4_system.global_activity_counter--)<0) AL4_system.check_long_operation();
((C_Parser)THIS.F_Parse.Obj.write).F_Line = X_z1;
((C_Parser)THIS.F_Parse.Obj).Do.M_Want_original();
((C_Parser)THIS.F_Parse.Obj.write).F_Pos = 0;
((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_sp();
if(!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("--")){
if(C_Fun.M_is_class_level(THIS.F_Parse)){
X_z2 = ((C_Parser)THIS.F_Parse.Obj).F_Line;
try{
((C_Parser)THIS.F_Parse.Obj.write).F_Line = X_comments_begin;
((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[210 + C_Fun.First_localize_item_C_Fun] + " " + X_fun_name + " " + AL4_system.Localize_str[211 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Fun)z_like_fun.Obj).Do.M_Whole_name());
}
finally{
((C_Parser)THIS.F_Parse.Obj.write).F_Line = X_z2;
}
return;
}//end of IF
else{
continue;
}
}//end of IF
// After '--', any further dashes on the line are consumed, so longer dash markers work too.
X_z = ((C_Parser)THIS.F_Parse.Obj).F_Pos;
X_countlines = ((C_Parser)THIS.F_Parse.Obj).Do.M_Last();
X_countlines++;
for(; X_z < X_countlines; X_z ++){//1
if((AL4_system.global_activity_counter--)<0) AL4_system.check_long_operation();
if(!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("-")){
break;
}
}
// X_countlines also served as the dash loop's bound, so it is reset here to the source line count
// that bounds the outer loop.
X_countlines =  ((C_Parser)THIS.F_Parse.Obj).F_Source.Count -1;
X_countlines++;
X_comments_end = ((C_Parser)THIS.F_Parse.Obj).F_Line;
// A comment whose quoted text equals X_fun_name marks the block and must go on with ', REUSED'.
// Its line is then removed from the class's F_Reused_comments and the parser moves to the next
// line.
if(((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("'")&&("'" + ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_to("'") + "'").Equals(X_fun_name)){
((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
if(!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",")||!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("REUSED")){
((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[212 + C_Fun.First_localize_item_C_Fun] + " ---- " + X_fun_name + " " + AL4_system.Localize_str[213 + C_Fun.First_localize_item_C_Fun]);
}
((C_Type)z_sav_current_class.Obj).F_Reused_comments.Remove(X_comments_end);
// Under F_Dummy_compile the search is all that is done: nothing is replaced or compiled.
if(THIS.F_Dummy_compile){
return;
}
((C_Parser)THIS.F_Parse.Obj.write).F_Line = X_z1 + 1;
((C_Parser)THIS.F_Parse.Obj).Do.M_Want_original();
((C_Parser)THIS.F_Parse.Obj.write).F_Pos = 0;
break;
}
}
// X_countlines now holds the block's first line and is passed to M_restore_replacements after
// compiling.
X_countlines = ((C_Parser)THIS.F_Parse.Obj).F_Line;
// Replacements start from the current parser line; X_comments_begin only decides where errors are
// shown.
if(THIS.F_replace_from.Count>0){
THIS.Do.M_do_replacements(X_comments_begin);
}
//    Go to end of comment
((C_Parser)THIS.F_Parse.Obj.write).F_Line = ((C_Parser)THIS.F_Parse.Obj).F_Line - 1;
((C_Parser)THIS.F_Parse.Obj.write).F_Pos = ((C_Parser)THIS.F_Parse.Obj).Do.M_Last() + 1;
((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
//    Actual compiling
THIS.Do.M_compile_block(X_Block);
// M_do_replacements rewrote F_Source lines in place, and M_restore_replacements is called here
// with the block's first line.
if(THIS.F_replace_from.Count>0){
THIS.Do.M_restore_replacements(X_countlines);
}
// The borrowed block must be followed by a '--' comment, otherwise the error quotes the text from
// M_Next20.
if(!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("--")){
((C_Parser)THIS.F_Parse.Obj).Do.M_Err((AL4_system.Localize_str[214 + C_Fun.First_localize_item_C_Fun] + ": " + ((C_Parser)THIS.F_Parse.Obj).Do.M_Next20()));
}
}
finally{
((C_Fun)THIS.hard_link.Obj.write).F_nesting_level = z_set_nesting_level;
}
}
finally{
((C_Fun)THIS.hard_link.Obj.write).F_block_until_comment = z_set_block_until_comment;
}
}
finally{
((C_Parser)THIS.F_Parse.Obj.write).F_Pos = z_set_comp_pos;
}
}
finally{
((C_Parser)THIS.F_Parse.Obj.write).F_Line = z_set_comp_line;
}
}
finally{
((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj.write).F_Error_Called_from_line = z_set_comp_error_Called_from_line;
}
}
finally{
((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj.write).F_Error_prefix = z_set_comp_error_prefix;
}
}
finally{
((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj.write).F_Compiling_LIKE = z_set_comp_compiling_LIKE;
}
// Checked after all state is restored. The flag is then cleared either way so it does not carry
// into the next LIKE.
if(THIS.F_nesting_LIKE){
((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[215 + C_Fun.First_localize_item_C_Fun]);
}
((C_Fun)THIS.hard_link.Obj.write).F_nesting_LIKE = false;
}
finally{
((C_Fun)THIS.hard_link.Obj.write).F_Compiling_like = z_set_F_Compiling_like;
}
}
finally{
z_sav_current_class.Ref_dec_hard();
z_like_fun.Ref_dec_hard();
}
}/// <summary>
///  ---- 10176
/// </summary>
public virtual void M_scan_replacements()
{try{
// Reads comma-separated entries '(from ==> to)', each optionally followed by '*N' or '*?', for at
// most 1000 entries.
int X_z = 0;
string X_R = "", X_S = "";
int X_K = 0;
X_z = 1;
for(; X_z < 1001; X_z ++){//1
if((AL4_system.global_activity_counter--)<0) AL4_system.check_long_operation();
((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("(");
// A quoted pattern keeps its text as is, spaces included; an unquoted one runs up to '==>' and is
// trimmed.
if(((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("'")){
X_R = ("" + ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_to("'"));
((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
}
else {
X_R = C_String_functions.M_Trim(("" + ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_to("==>")));
}
if("".Equals(C_String_functions.M_Trim(X_R))){
((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[216 + C_Fun.First_localize_item_C_Fun]);
}
// A line break is allowed before '==>'.
if(((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line()){
((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
}
((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("==>");
if(((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("'")){
X_S = ("" + ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_to("'"));
((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
}
else {
X_S = C_String_functions.M_Trim(("" + ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_to(")")));
}
((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(")");
// The expected count defaults to 1. For example '*3' stores 3 and '*?' stores 0, which
// M_do_replacements accepts as any count above zero.
X_K = 1;
if(((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("*")){
if(((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("?")){
X_K = 0;
}
else {
X_K = ((C_Parser)THIS.F_Parse.Obj).Do.M_Number();
}
}
((C_Fun)THIS.hard_link.Obj.write).F_replace_from.Add(X_R);
((C_Fun)THIS.hard_link.Obj.write).F_replace_to.Add(X_S);
((C_Fun)THIS.hard_link.Obj.write).F_count_replace.Add(X_K);
// No comma ends the list; a comma at end of line lets the next entry start on the following line.
if(!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",")){
return;
}
if(((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line()){
((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
}
}
}
catch(System.OutOfMemoryException exception3){
// Out-of-memory is passed to Any_exception and rethrown only when Recursion_counter exceeds 1,
// otherwise the entries read so far stay.
AL4_system.Any_exception(exception3);
if(AL4_system.Recursion_counter>1){
throw;
}
}
}/// <summary>
///  ---- 10323
/// </summary>
/// <param name="X_from_line"></param>
public virtual void M_do_replacements(int X_from_line)
{
int X_n_start = 0;
// Construct-opening keywords in both cases; X_n_start counts open ones, so a '--' comment inside
// such a construct does not end the block.
DynAStr X_start_words = new DynAStr();
int X_n_first = 0, X_n_last = 0, X_z = 0;
int X_i = 0, X_line = 0;
string X_s = "";
string X_sym = "";
try{
// F_save_repl receives the text of each scanned line, in order from X_n_first, before any
// replacement.
THIS.F_save_repl.Clear();
X_n_start = 0;
X_start_words.Add("CASE");
X_start_words.Add("FOR");
X_start_words.Add("DEBUG");
X_start_words.Add("PUSH");
X_start_words.Add("SILENT");
X_start_words.Add("LIMIT");
X_start_words.Add("LOCAL");
X_start_words.Add("case");
X_start_words.Add("for");
X_start_words.Add("debug");
X_start_words.Add("push");
X_start_words.Add("silent");
X_start_words.Add("limit");
X_start_words.Add("local");
// Pass one finds the block's end X_i. That is the first line where no counted construct is open
// and a '--' comment starts (a '-->' line does not count), or any line ending in '.'.
X_n_first = ((C_Parser)THIS.F_Parse.Obj).F_Line;
X_n_last =  ((C_Parser)THIS.F_Parse.Obj).F_Source.Count -1;
X_n_last++;
for(X_z = X_n_first; X_z < X_n_last; X_z ++){//1
if((AL4_system.global_activity_counter--)<0) AL4_system.check_long_operation();
X_i = X_z;
//    Index (in F_Source) of the last line of seek
{int z_save_line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
// F_Line is swapped to X_z only for M_Want_original, then restored.
try{
((C_Parser)THIS.F_Parse.Obj.write).F_Line = X_z;
((C_Parser)THIS.F_Parse.Obj).Do.M_Want_original();
} finally {
((C_Parser)THIS.F_Parse.Obj.write).F_Line = z_save_line;
}
}
X_sym = ((C_Parser)THIS.F_Parse.Obj).F_Source.get_str(X_z);
//    Text of line
((C_Fun)THIS.hard_link.Obj.write).F_save_repl.Add(X_sym);
X_sym = C_String_functions.M_Trim(C_String_functions.M_Replace_all(X_sym, "\t", " "));
// A construct is counted only if the first word starts with one of the letters C, D, F, L, P or S
// and M_start_from_id matches it against X_start_words. For example 'FOR i ...' raises X_n_start
// to 1.
X_s = THIS.Do.M_get_first_id(X_sym);
//    First word in the string, id or number
if((AL4_system.Single_symbol(X_s, 0).Length>0)&&(("CDFLPScdflps").IndexOf(AL4_system.Single_symbol(X_s, 0))>=0)&&C_Fun.M_start_from_id(X_s, X_start_words)){//2
X_n_start++;
}//end of IF
//    The string ends with ";", or line "}\n", "-->" is found
if((C_String_functions.M_Ending(X_sym, ";"))||((C_String_functions.M_Ending(X_sym, "}"))&&("".Equals(C_String_functions.M_Trim(AL4_system.Single_symbol(X_sym, (X_sym.Length - 1 - 1))))))||((C_String_functions.M_Ending(X_sym, "-->"))||((C_String_functions.M_Ending(X_sym, "END"))||(C_String_functions.M_Ending(X_sym, "end")))&&("".Equals(C_String_functions.M_Trim(AL4_system.Single_symbol(X_sym, (X_sym.Length - 1 - 3))))))){//3
// A construct closes on a line ending in ';', or in '}', '-->', 'END' or 'end' when that ending
// stands alone or after a blank. 'x END' qualifies, 'xEND' does not.
X_n_start--;
//    This block started with "CASE", "FOR", ... ends
}//end of IF
//    Empty comment line is found, which has other minus signes as well
if((((X_n_start==0)&&(C_String_functions.M_Starting(X_sym, "--")))&&!(C_String_functions.M_Starting(C_String_functions.M_Replace_all(X_sym, "-", ""), ">")))||(".".Equals(AL4_system.Single_symbol(X_sym, (X_sym.Length - 1))))){//4
// X_i is the stopping line, or the last line if none stops, and pass two edits only lines
// X_n_first to X_i-1.
break;
}//end of IF
}
// Patterns are applied in list order over the whole range, so a later pattern also sees text
// produced by an earlier one. Changed lines are stored back trimmed, with tabs turned to spaces.
for(X_z = 0; X_z < THIS.F_replace_from.Count; X_z ++){//3
X_s = THIS.F_replace_from.get_str(X_z);
//    X_R from fun MY
if((AL4_system.global_activity_counter--)<0) AL4_system.check_long_operation();
((C_Fun)THIS.hard_link.Obj.write).F_count_repl = 0;
for(X_line = X_n_first; X_line < X_i; X_line ++){//5
if((AL4_system.global_activity_counter--)<0) AL4_system.check_long_operation();
X_sym = ((C_Parser)THIS.F_Parse.Obj).F_Source.get_str(X_line);
X_sym = C_String_functions.M_Trim(C_String_functions.M_Replace_all(X_sym, "\t", " "));
// An empty pattern is skipped and so ends with zero matches.
if((X_s.Length>0)&&(X_sym.IndexOf(X_s)>=0)){
X_sym = THIS.Do.M_do_replaces_in_line(X_sym, X_s, THIS.F_replace_to.get_str(X_z));
((C_Parser)THIS.F_Parse.Obj.write).F_Source.set_str(X_line, X_sym);
}//end of IF
}
// For example '*2' with 3 matches reports 'specified * 2 but actually there were 3'. An expected
// count of 0 ('*?') fails only when nothing matched, via the check below. Line ranges in messages
// are 1-based.
if((THIS.F_count_repl!=THIS.F_count_replace.get_int(X_z))&&(THIS.F_count_replace.get_int(X_z)>0)){
{int z_save_line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
try{
((C_Parser)THIS.F_Parse.Obj.write).F_Line = X_from_line;
((C_Parser)THIS.F_Parse.Obj).Do.M_Err("Amount of replacements (" + X_s + " ==> " + THIS.F_replace_to.get_str(X_z) + ") was specified * " + AL4_system.Str(THIS.F_count_replace.get_int(X_z)) + " but actually there were " + AL4_system.Str(THIS.F_count_repl) + " patterns found in lines (" + AL4_system.Str((X_n_first + 1)) + "-" + AL4_system.Str((X_i + 1)) + ")");
} finally {
((C_Parser)THIS.F_Parse.Obj.write).F_Line = z_save_line;
}
}
continue;
}
if(THIS.F_count_repl==0){
{int z_save_line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
try{
((C_Parser)THIS.F_Parse.Obj.write).F_Line = X_from_line;
((C_Parser)THIS.F_Parse.Obj).Do.M_Err("There were no replacements (" + X_s + " ==> " + THIS.F_replace_to.get_str(X_z) + ") found  in lines (" + AL4_system.Str((X_n_first + 1)) + "-" + AL4_system.Str((X_i + 1)) + ")");
} finally {
((C_Parser)THIS.F_Parse.Obj.write).F_Line = z_save_line;
}
}
}
}
}
catch(System.OutOfMemoryException exception3){
AL4_system.Any_exception(exception3);
if(AL4_system.Recursion_counter>1){
throw;
}
// The OOM path matches M_scan_replacements; the finally empties X_start_words on every exit.
return;
}
finally {
X_start_words.Clear();
}
}/// <summary>
///  ---- 10540
/// </summary>
/// <param name="X_line"></param>
/// <param name="X_from"></param>
/// <param name="X_to_t"></param>
/// <returns></returns>
public virtual string M_do_replaces_in_line(string X_line, string X_from, string X_to_t)
{
string X_to = "";
int X_lfrom = 0;
int X_z = 0;
int X_n_found = 0;
// Replaces right to left: each search covers only text before the previous match, so inserted text
// is never searched again and earlier indexes stay valid. For example, replacing 'a' with 'bb' in
// 'a+a' gives 'a+bb', then 'bb+bb'.
X_lfrom = (X_line.Length - 1);
X_to = X_line;
X_z = 0;
// At most Length+1 rounds, since X_lfrom moves left after each replacement.
for(; X_z < (X_line.Length + 1); X_z ++){//1
if((AL4_system.global_activity_counter--)<0) AL4_system.check_long_operation();
// Each replacement adds 1 to F_count_repl, which M_do_replacements resets to 0 before each
// pattern.
X_n_found = C_String_functions.M_Find_last(AL4_system.Substring(X_to, 0, X_lfrom), X_from);
if(X_n_found<0){
return X_to;
}//end of IF
((C_Fun)THIS.hard_link.Obj.write).F_count_repl = THIS.F_count_repl + 1;
//    Count of actual repl
X_to = ((AL4_system.Substring(X_to, 0, (X_n_found - 1)) + X_to_t) + AL4_system.Substring(X_to, (X_n_found + X_from.Length),(X_to.Length - 1)));
X_lfrom = (X_n_found - 1);
}
return X_to;
}
}
}
