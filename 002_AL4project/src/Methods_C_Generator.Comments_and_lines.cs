/*
 * Prepares Pascal sources and project options for the generator, working mostly through the
 * generator's F_Comp compiler. M_copy_file_removing_comments finds a source file and loads its
 * lines. It passes them to M_comment_unnecessary_parts, which uses M_class_present to decide which
 * //? blocks stay active. It then rewrites marker and comment lines, mirrors the result into F_im
 * and saves it. M_split_long_lines breaks overlong lines at operators and brackets outside string
 * literals, M_kol_or_vcl filters and extends option lines by F_kol and compiler defines, and
 * M_sysutils picks a uses list.
 */
#pragma warning disable 109
#pragma warning disable 168
#pragma warning disable 219

using System;
using System.Runtime;
using System.Collections.Generic;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Generator : AL4.Methods_AL4_object {
        /// <summary>
        /// Copies X_Src to X_Dst. Failures are reported through the compiler's M_Error rather than
        /// thrown, and only OutOfMemoryException is caught here.
        /// </summary>
        public virtual void M_copy_file_removing_comments(String X_Src,String X_Dst){
List<ArrayAny> Temps = ArrayAny.allocate_list_temps();
String Src_name="";
String S="";
DynAStr F;
F=new DynAStr();
long I=0;
bool In_translate=false;
String Line="";
String W="";
Ref_obj Wr;
Wr=C_Text_file.NoneObj_C_Text_file.hard_link;
String W_str="";
bool B=false;
try {try {
// An old destination is deleted first; if it still exists afterwards, that is reported, but the
// copy goes on.
if (C_File_path.M_Exists(X_Dst)) {C_File_path.M_Delete_file(X_Dst);}
if (C_File_path.M_Exists(X_Dst)) {((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[59+C_Generator.First_localize_item_C_Generator]+" "+X_Dst);}
Src_name=X_Src;
// A "<bin>" prefix means the remainder is a path copied verbatim, with no filtering, no F_im
// update and no search of source paths.
if (C_String_functions.M_Starting(X_Src,"<bin>")) {Src_name=AL4.AL4_system.Substring(X_Src,"<bin>".Length,X_Src.Length-1);if (!C_File_path.M_Exists(Src_name)) {((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[60+C_Generator.First_localize_item_C_Generator]+": "+Src_name);}C_File_path.M_Copy_file(Src_name,X_Dst);return;}
// A name with no slash or backslash is tried in each compiler source path in order, and the first
// path holding the file wins; if none does, Src_name stays the bare name.
if (!"\\".Equals("") && X_Src.IndexOf("\\")>=0) {}
 else {if (!"/".Equals("") && X_Src.IndexOf("/")>=0) {}
 else {for (int P=0,Paths_count=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Source_paths.Count;P<Paths_count;P++){
S=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Source_paths.get_str(P);
// Decrementing the shared activity counter and calling check_long_operation once it drops below
// zero recurs in every loop of this file.
if ((AL4.AL4_system.global_activity_counter-=1)<0) {AL4.AL4_system.check_long_operation();}
if (C_File_path.M_Exists(C_String_functions.M_Trailing_slash(S)+X_Src)) {Src_name=C_String_functions.M_Trailing_slash(S)+X_Src;break;}
}
}
}
// A ".*" extension falls back to ".pas" only when the wildcard name itself does not exist.
if (!C_File_path.M_Exists(Src_name) && C_String_functions.M_Ending(Src_name,".*")) {Src_name=C_File_path.M_Change_ext(Src_name,".pas");}
if (!C_File_path.M_Exists(Src_name)) {((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[61+C_Generator.First_localize_item_C_Generator]+": "+Src_name);return;}
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose) {AL4.AL4_system.Write(AL4.AL4_system.Localize_str[62+C_Generator.First_localize_item_C_Generator]+": "+Src_name+" to "+X_Dst+" ... ");}
F.Delete_range(0,2147483647);
C_Load_source.M_Fast_load_text(F,Src_name,0);
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose) {AL4.AL4_system.Write("loaded ... ");}
String Tt;
Tt=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Additional_text;
// Messages raised while filtering are labelled with the file name via F_Additional_text, which the
// finally block restores even if filtering throws.
try {((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj.write).F_Additional_text=AL4.AL4_system.Localize_str[63+C_Generator.First_localize_item_C_Generator]+" "+C_File_path.M_Extract_file_name(X_Src)+")";THIS.Do.M_comment_unnecessary_parts(F);}
 finally {((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj.write).F_Additional_text=Tt;}
// Apart from "//defines", only lines with "//" in column 0 are replaced by the localized text;
// indented comments and the "//?", "//-->" and "//." markers left by M_comment_unnecessary_parts
// survive.
for (I=F.Count-1;I>-1;I--) {
if ((AL4.AL4_system.global_activity_counter-=1)<0) {AL4.AL4_system.check_long_operation();}
ArrayAny.clear_list_temps(Temps);
// The marker is matched after trimming. NOLONGOP is prefixed first and STRUCTUREASCLASS second, so
// with both set the line becomes "{$DEFINE STRUCTUREASCLASS}{$DEFINE NOLONGOP}//defines".
if ("//defines".Equals(C_String_functions.M_Trim(F.get_str((int)I)))) {if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$NOLONGOP")>=0) {F.set_str((int)I,"{$DEFINE NOLONGOP}"+F.get_str((int)I));}
// The whole defined-name list is searched for either STRUCTUREASCLASS or $SCLASS.
In_translate=C_String_functions.M_Contains(FixAStr.new_FixAStr(Temps,((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name,0,((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.Count-1),"STRUCTUREASCLASS",true);
In_translate=In_translate || C_String_functions.M_Contains(FixAStr.new_FixAStr(Temps,((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name,0,((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.Count-1),"$SCLASS",true);
if (In_translate) {Line=F.get_str((int)I);F.set_str((int)I,"{$DEFINE STRUCTUREASCLASS}"+Line);}
}
 else if (AL4.AL4_system.CompareSubstrWithStr(F.get_str((int)I),0,1,"//")==0 && !C_String_functions.M_Starting(F.get_str((int)I),"//?") && !C_String_functions.M_Starting(F.get_str((int)I),"//-->") && !"//.".Equals(C_String_functions.M_Trim(F.get_str((int)I))) ) {F.set_str((int)I,AL4.AL4_system.Localize_str[64+C_Generator.First_localize_item_C_Generator]);}
}//for

((C_Generator)THIS.hard_link.Obj).F_im.Clear();
// F_im receives the final lines before saving, so it holds them even if the save fails.
for (int N=0,Lines_count=F.Count;N<Lines_count;N++){
W=F.get_str(N);
if ((AL4.AL4_system.global_activity_counter-=1)<0) {AL4.AL4_system.check_long_operation();}
((C_Generator)THIS.hard_link.Obj.write).F_im.Add(W);
}
AL4.AL4_object.Object_assign_hard(ref Wr,C_Text_file.New().Obj);
((C_Text_file)Wr.Obj.write).F_Path=X_Dst;
// Only the LINUX target changes the encoding.
if ("LINUX".Equals(((C_Generator)THIS.hard_link.Obj).F_Target)) {((C_Text_file)Wr.Obj.write).F_Encoding=2;}
W_str=C_File_path.M_Extract_path(X_Dst);
// The destination folder is created when missing, so that M_Save can write into it.
if (!C_File_path.M_Directory_exists(W_str)) {C_File_path.M_Create_dir(W_str);}
B=((C_Text_file)Wr.Obj).Do.M_Save(F);
// The extra line break ends the verbose "... loaded ..." progress line after the error.
if (!B) {((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[65+C_Generator.First_localize_item_C_Generator]+" "+Src_name+" to "+X_Dst);AL4.AL4_system.Write("\r\n");}
 else if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose) {AL4.AL4_system.Write("copied\r\n");}
}
catch (OutOfMemoryException AL4_ex) {AL4.AL4_system.Any_exception(AL4_ex);if (AL4.AL4_system.Recursion_counter>1) {throw;}return;}
}
 finally {F.Clear();Wr.Ref_dec_hard();ArrayAny.release_temp_lists(Temps);}
}

/// <summary>
/// Comments out the lines inside //? blocks that do not apply, adding the prefix "//--&gt;".
/// </summary>
public virtual void M_comment_unnecessary_parts(ArrayStr X_Lines){
String Em="";
String Line="";
DynAStr W;
W=new DynAStr();
String Cl="";
String Sep="";
String Root="";
try {
Em="";
// Em is a depth counter of dots. Each inactive "//?" adds one, a bare "//." removes one, and while
// Em is non-empty every other line gets "//-->". Example: "//?TFoo.x" with TFoo absent, two code
// lines, then "//.": both code lines are prefixed and Em is empty again.
for (int N=X_Lines.Count,I=0;I<N;I++){
Line=X_Lines.get_str(I);
if ((AL4.AL4_system.global_activity_counter-=1)<0) {AL4.AL4_system.check_long_operation();}
if (C_String_functions.M_Starting(Line,"//?")) {
W.Delete_range(0,2147483647);
// The text after "//?" is split on dots: the class name, then a separator part passed to
// M_Overridden, then the remaining parts.
C_String_functions.M_Split(W,AL4.AL4_system.Substring(Line,3,Line.Length-1),".");
Cl=C_String_functions.M_Trim(W.get_str(0));
// An absent class makes the block inactive whatever follows the class name.
if (!THIS.Do.M_class_present(Cl)) {Em+=".";continue;}
// A present class with nothing after its name pushes no level, so its block stays active.
if (W.Count>1) {
Sep=W.get_str(1);
Root=W.get_str(0);
// Index 1 is deleted before index 0 so that both removals hit the intended items; W then holds
// only the remaining parts.
W.Delete(1);
W.Delete(0);
// The parser line is pointed at I, and " [I+1]" is appended to a non-empty F_Additional_text ("
// [5]" for I=4), so messages from M_Overridden name this line; both are restored in finally.
long Ln=((C_Parser)((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Parse.Obj).F_Line;
try {((C_Parser)((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line=I;
String At=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Additional_text;
try {if (!"".Equals(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Additional_text)) {((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj.write).F_Additional_text=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Additional_text+" ["+AL4.AL4_system.Str(I+1)+"]";}
if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Overridden(Sep,Root,W)) {Em+=".";}
}
 finally {((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj.write).F_Additional_text=At;}
}
 finally {((C_Parser)((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line=Ln;}
}
}
 else if (!"".Equals(Em)) {if (C_String_functions.M_Starting(Line,"//.") && "//.".Equals(C_String_functions.M_Trim(Line))) {Em=AL4.AL4_system.Substring(Em,0,Em.Length-1-1);}
 else {X_Lines.set_str(I,"//-->"+Line);}
}
}
}
 finally {W.Clear();}
}

/// <summary>
/// Compares X_Name case-sensitively with the first name of each class in F_All_classes and returns
/// true at the first match. The finally block releases the held reference on that early return too.
/// </summary>
public virtual bool M_class_present(String X_Name){
bool Result=false;
Ref_obj C=C_Type.NoneObj_C_Type.hard_link;
try {
for (int N=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count,I=0;I<N;I++){
AL4.AL4_object.Object_assign_hard(ref C,((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(I).Obj);
if ((AL4.AL4_system.global_activity_counter-=1)<0) {AL4.AL4_system.check_long_operation();}
if (((C_Type)C.Obj).F_Names.get_str(0).Equals(X_Name)) {Result=true;return Result;}
}
}
 finally {C.Ref_dec_hard();}
return Result;
}

/// <summary>
/// Breaks lines of at least Maxlen characters, working backward so that changes to later lines
/// leave the indices of earlier lines valid.
/// </summary>
public virtual void M_split_long_lines(ArrayStr X_L){
long I=0;
DynAStr W;
W=new DynAStr();
String S="";
String Nl="";
long Maxlen=0;
long J=0;
String Line="";
bool Inst=false;
long Length_add_ws=0;
long Tmp_length=0;
long F_brk=0;
long Br=0;
try {
if (!"LINUX".Equals(((C_Generator)THIS.hard_link.Obj).F_Target)) {
for (I=X_L.Count-1;I>-1;I--){
if ((AL4.AL4_system.global_activity_counter-=1)<0) {AL4.AL4_system.check_long_operation();}
// Off LINUX, a line with embedded CRLF is replaced by its parts, inserted at I+K to keep their
// order.
if ((new String((char)13,1)+new String((char)10,1)).Length>0 && X_L.get_str((int)I).IndexOf(new String((char)13,1)+new String((char)10,1))>=0) {W.Delete_range(0,2147483647);C_String_functions.M_Split(W,X_L.get_str((int)I),new String((char)13,1)+new String((char)10,1));X_L.Delete((int)I);
for (int K=0,Parts_count=W.Count;K<Parts_count;K++){
S=W.get_str(K);
if ((AL4.AL4_system.global_activity_counter-=1)<0) {AL4.AL4_system.check_long_operation();}
X_L.Insert((int)(I+K),S);
}
}
}//for
// Nl is the break inserted by the splits below; LINUX uses LF and skips the CRLF pre-split.
Nl=new String((char)13,1)+new String((char)10,1); }
 else {Nl=new String((char)10,1);}
if ("Free Pascal".Length>0 && C_System_functions.M_Platform_info().IndexOf("Free Pascal")>=0) {Maxlen=2047;}
 else {Maxlen=400;}
for (I=X_L.Count-1;I>-1;I--){
if ((AL4.AL4_system.global_activity_counter-=1)<0) {AL4.AL4_system.check_long_operation();}
// Lines whose trimmed text starts with "//" are never split.
if (X_L.get_str((int)I).Length>=Maxlen && !C_String_functions.M_Starting(C_String_functions.M_Trim(X_L.get_str((int)I)),"//")) {
Length_add_ws=0;
// Leading spaces and tabs are counted as indentation added to each break distance.
for (J=0;J<X_L.get_str((int)I).Length;J++){
if ((AL4.AL4_system.global_activity_counter-=1)<0) {AL4.AL4_system.check_long_operation();}
if (AL4.AL4_system.Single_symbol(X_L.get_str((int)I),(int)J).Length>0 && (new String((char)32,1)+new String((char)9,1)).IndexOf(AL4.AL4_system.Single_symbol(X_L.get_str((int)I),(int)J))>=0) {Length_add_ws++;}
 else {break;}
}
Line=X_L.get_str((int)I);
Inst=false;
// Line is a masked copy: CR/LF become commas, and quotes with everything between them become "!".
// For example, a('x,y') becomes a(!!!!!), so commas or "//" inside literals are never taken as
// break points.
for (J=0;J<Line.Length;J++){
if ((AL4.AL4_system.global_activity_counter-=1)<0) {AL4.AL4_system.check_long_operation();}
if (AL4.AL4_system.ArrayContains(new String[]{new String((char)13,1),new String((char)10,1)},AL4.AL4_system.Single_symbol(Line,(int)J))) {Line=AL4.AL4_system.Change_single_symbol(Line,(int)J,",");}
if (Inst && !"'".Equals(AL4.AL4_system.Single_symbol(Line,(int)J))) {Line=AL4.AL4_system.Change_single_symbol(Line,(int)J,"!");}
if ("'".Equals(AL4.AL4_system.Single_symbol(Line,(int)J))) {Line=AL4.AL4_system.Change_single_symbol(Line,(int)J,"!");Inst=!Inst;}
}
// When masking changed anything, both strings get the same two-space prefix so that their indices
// stay aligned.
if (!X_L.get_str((int)I).Equals(Line)) {Line="  "+Line;X_L.set_str((int)I,"  "+X_L.get_str((int)I));}
Tmp_length=0;
F_brk=0;
// Scanning starts just before any "//" comment and stops at index 1, so index 0 is never a break
// point.
Br=Line.IndexOf("//")-1;
if (Br<0) {Br=(Line.Length-1);}
for (J=Br;J>0;J--){
if ((AL4.AL4_system.global_activity_counter-=1)<0) {AL4.AL4_system.check_long_operation();}
// F_brk is the distance from a break character to the end of the remaining text, plus indentation.
// With Maxlen 400, indent 4 and length 1000, a character at J=604 gives 1000-604+4=400.
if (AL4.AL4_system.Single_symbol(Line,(int)J).Length>0 && ("+*%()[],").IndexOf(AL4.AL4_system.Single_symbol(Line,(int)J))>=0) {F_brk=Line.Length-J+Length_add_ws;}
if (F_brk>Tmp_length) {if (F_brk<Maxlen || Tmp_length==0) {Tmp_length=F_brk;}
}
// Once F_brk reaches Maxlen, Nl is inserted before character J in the stored line and Line is cut
// to end before J, so scanning continues on the shorter text.
if (F_brk>Maxlen-1) {X_L.set_str((int)I,AL4.AL4_system.Substring(X_L.get_str((int)I),0,(int)(J-1))+Nl+AL4.AL4_system.Substring(X_L.get_str((int)I),(int)J,X_L.get_str((int)I).Length-1));Line=AL4.AL4_system.Substring(Line,0,(int)(J-1));Tmp_length=0;F_brk=0;}
}
// A still-too-long remainder is split before the leftmost break character found since the last
// split, since J=Line.Length-F_brk+Length_add_ws.
if (F_brk>0 && Line.Length>Maxlen-1) {Br=(Line.Length-F_brk+Length_add_ws);X_L.set_str((int)I,AL4.AL4_system.Substring(X_L.get_str((int)I),0,(int)(Br-1))+Nl+AL4.AL4_system.Substring(X_L.get_str((int)I),(int)Br,X_L.get_str((int)I).Length-1));Line=AL4.AL4_system.Substring(Line,0,(int)(Br-1));}
}
}
}
catch (OutOfMemoryException AL4_ex) {AL4.AL4_system.Any_exception(AL4_ex);if (AL4.AL4_system.Recursion_counter>1) {throw;}return;}
 finally {W.Clear();}
}

/// <summary>
/// Returns an option line filtered and extended for the selected library; lines without a "#VCL:"
/// or "#KOL:" prefix come back unchanged.
/// </summary>
public virtual String M_kol_or_vcl(String X_D){
String Result="";
String Env_path="";
String Env_lib="";
Result=X_D;
// "#VCL:" lines yield an empty result when F_kol>=0; otherwise the prefix is removed and MEM_DIAG
// is added to defines or conditionals lines.
if (C_String_functions.M_Starting(X_D,"#VCL:")) {
 {if (((C_Generator)THIS.hard_link.Obj).F_kol>=0) {Result="";return Result;}
Result=C_String_functions.M_Remove_starting(X_D,"#VCL:");
if ((C_String_functions.M_Starting(Result,"-D") || C_String_functions.M_Starting(Result,"Conditionals=")) && ((C_Generator)THIS.hard_link.Obj).F_MEMDIAG) {Result+=";MEM_DIAG";}
}
}
 else if (C_String_functions.M_Starting(X_D,"#KOL:")) {
 {if (((C_Generator)THIS.hard_link.Obj).F_kol<0) {Result="";return Result;}
// "#KOL:" lines yield an empty result when F_kol<0. Each special form below returns at once.
Result=C_String_functions.M_Remove_starting(X_D,"#KOL:");
// %KOLPATH% is replaced by the KOLPATH environment value plus a trailing slash. With $SYSDCU
// defined and a closing double quote, ";" and the $SYSDCU value go just before that quote.
if ("%KOLPATH%".Length>0 && Result.IndexOf("%KOLPATH%")>=0) {Env_path=C_System_functions.M_Get_environment_var("KOLPATH");
Result=C_String_functions.M_Replace(Result,"%KOLPATH%",C_String_functions.M_Trailing_slash(Env_path));
// F_Defined_value is read at the index where the name was found in F_Defined_name.
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$SYSDCU")>=0 && new String((char)34,1).Equals(AL4.AL4_system.Single_symbol(Result,(int)(Result.Length-1)))) {Env_lib=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$SYSDCU"));Result=AL4.AL4_system.Substring(Result,0,(int)(Result.Length-1-1))+";"+Env_lib+(new String((char)34,1));}
return Result;}
// ";PAS_VERSION" is removed when $ASM_VERSION is defined; the option flags are then appended
// either way.
if (C_String_functions.M_Ending(Result,";PAS_VERSION")) {
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$ASM_VERSION")>=0) {Result=C_String_functions.M_Replace(Result,";PAS_VERSION","");}
if (((C_Generator)THIS.hard_link.Obj).F_MEMDIAG) {Result+=";MEM_DIAG";}
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$UNICODE")>=0) {Result+=";UNICODE_CTRLS";}
if (((C_Generator)THIS.hard_link.Obj).F_NOERR_option) {Result+=";NOERR;MATH_NOERR;";}
if (((C_Generator)THIS.hard_link.Obj).F_NOEXCEPTIONS_option) {Result=C_String_functions.M_Replace(Result,";KOL_EXCEPTIONS","");Result+=";NOEXCEPTIONS";}
if (((C_Generator)THIS.hard_link.Obj).F_NOTRY_option) {Result+=";NOTRY";}
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Noconsole) {Result+=";NOCONSOLE";}
return Result;}
// An empty "SearchPath=" gets the $SYSDCU value appended when that name is defined.
if ("SearchPath=".Equals(C_String_functions.M_Trim(Result))) {
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$SYSDCU")>=0) {Env_lib=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$SYSDCU"));Result+=Env_lib;}
return Result;}
if (C_String_functions.M_Starting(Result,"Conditionals=") && ((C_Generator)THIS.hard_link.Obj).F_MEMDIAG) {Result+=";MEM_DIAG";}
}
}//if
return Result;
}

/// <summary>
/// Returns the uses list: "KOL, err", or just "KOL" with NOERR, when F_kol&gt;=0, else "Classes,
/// SysUtils".
/// </summary>
public virtual String M_sysutils(){
String Result="";
if (((C_Generator)THIS.hard_link.Obj).F_kol>=0) {Result="KOL, err";if (((C_Generator)THIS.hard_link.Obj).F_NOERR_option) {Result="KOL";}
}
 else {Result="Classes, SysUtils";}
return Result;
}
    }
}
