/*
 * Generates the C# output for a compiled project and decides which classes need regenerating.
 * Methods_C_Generator works on the C_Generator reached through THIS, and reads its settings from
 * the compiler object in F_Comp: destination, defined names, optimizations, and the test and final
 * flags. M_do_generate_project drives a run: RTTI tables, the project, one .cs file per emitted
 * class built in the shared F_o line list, optional .localize files, extra files copied through
 * M_copy_file_removing_comments, and methods info when debugging. M_Need_compile and the two
 * output-path methods compare source and output timestamps, and M_Delete_cs_files removes old .cs
 * files through a generated batch script.
 */
namespace AL4_project {
using System;
using AL4;

public partial class Methods_C_Generator : Methods_AL4_object {
/// <summary>
/// Falls back to the shared none object when no target is bound, so member access still has an
/// object to work on.
/// </summary>
public C_Generator THIS { get { return This_obj == null ? C_Generator.NoneObj_C_Generator : ((C_Generator)This_obj); } }

public Methods_C_Generator (C_Generator obj_this) {
This_obj = obj_this;
}
public Methods_C_Generator () {}
/// <summary>
/// After base construction the generator starts with final-code output on; M_do_generate_project
/// later overwrites F_FINAL_CODE from the compiler's F_Final.
/// </summary>
public override void CONSTRUCT() {
base.CONSTRUCT();
((C_Generator)THIS.hard_link.Obj.write).F_FINAL_CODE = true;
return;}

/// <summary>
/// Decides whether class X_C must be regenerated. The checks run in order and the first one that
/// holds returns true: $REBUILD is defined, optimizations are set without local ones, the output is
/// missing, the test output is missing while testing, or the test output is older than the source.
/// Otherwise the class is rebuilt unless its output is strictly newer than its source. Example:
/// equal formatted times give CompareTo 0, so the class is rebuilt.
/// </summary>
public virtual bool M_Need_compile(Ref_obj X_C) {

bool RESULT = false;

bool no_testing = false;
string o_path = "";
string txt_m = "";
string out_m = "";
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$REBUILD") >= 0) {
RESULT = true;
return RESULT;}
// When any tests are needed, F_At_least_1_class_need_testing is set before the later checks can
// return.
no_testing = !C_Testing.M_Need_any_tests(((C_Generator)THIS.hard_link.Obj).F_Comp);
if (!no_testing)
	((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj.write).F_At_least_1_class_need_testing = true;
if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Local_optimizations && !"".Equals(C_String_functions.M_Trim(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Optimizations))) {
RESULT = true;
return RESULT;}
o_path = THIS.Do.M_Output_path_class(X_C);
if (!C_File_path.M_Exists(o_path)) {
RESULT = true;
return RESULT;}
if (!no_testing || ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value) {
if (!C_File_path.M_Exists(THIS.Do.M_Output_test_path_class(X_C))) {
RESULT = true;
return RESULT;}
}
// Times are compared as formatted strings, so the ordering holds only if
// M_Get_file_modified_time_formatted produces text that sorts chronologically.
txt_m = C_File_path.M_Get_file_modified_time_formatted(((C_Type)X_C.Obj).F_Path);
if (!no_testing && C_File_path.M_Exists(THIS.Do.M_Output_test_path_class(X_C))) {
out_m = C_File_path.M_Get_file_modified_time_formatted(THIS.Do.M_Output_test_path_class(X_C));
if (out_m.CompareTo(txt_m) < 0) {
RESULT = true;
return RESULT;}
}
out_m = C_File_path.M_Get_file_modified_time_formatted(o_path);
if (out_m.CompareTo(txt_m) > 0)
	return RESULT;
RESULT = true;
return RESULT;}

/// <summary>
/// Joins the destination folder with the .cs name built from F_Final_name; M_do_generate_project
/// builds the same path inline as src_path, so both must change together.
/// </summary>
public virtual String M_Output_path_class(Ref_obj X_C) {

String RESULT = "";

String final = "";
final = ((C_Type)X_C.Obj).F_Final_name + ".cs";
RESULT = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + C_File_path.M_Extract_file_name(final);
return RESULT;}

public virtual String M_Output_test_path_class(Ref_obj X_C) {

String RESULT = "";

String final = "";
// A destination already inside a TEST$ folder is used as it is, so TEST$ is not nested twice.
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination.IndexOf("TEST$") >= 0) {
RESULT = THIS.Do.M_Output_path_class(X_C);
return RESULT;}
final = ((C_Type)X_C.Obj).F_Final_name + ".cs";
RESULT = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + C_String_functions.M_Trailing_slash("TEST$") + C_File_path.M_Extract_file_name(final);
return RESULT;}

/// <summary>
/// Runs only when optimizations are set. X_Path is joined directly with the catalog names and with
/// del_cs.bat, so it must end with a separator, and catalog entries are treated as names relative
/// to it.
/// </summary>
public virtual void M_Delete_cs_files(String X_Path) {


DynAStr cpaths = new DynAStr();
int ii = 0;
DynAStr lines = new DynAStr();
Ref_obj ftxt = C_Text_file.NoneObj_C_Text_file.hard_link;
try {
if ("".Equals(C_String_functions.M_Trim(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Optimizations)))
	return;
cpaths.Delete_range(0, int.MaxValue);
C_File_path.M_Catalog(X_Path, cpaths);
// Walks backwards so that Delete(ii) does not shift entries not yet visited.
for (ii = cpaths.Count - 1; ii >= 0; ii = ii - 1) {
// Each iteration spends one unit of the shared activity counter, and check_long_operation is
// called once it drops below zero.
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
if (!".cs".Equals(C_String_functions.M_Lower(C_File_path.M_Ext(cpaths.get_str(ii)))))
	cpaths.Delete(ii);
}
lines.Delete_range(0, int.MaxValue);
for (ii = 0; ii <= cpaths.Count - 1; ii = ii + 1) {
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
lines.Add("del /q " + '"' + X_Path + cpaths.get_str(ii) + '"');
}
// The del commands are saved as del_cs.bat in X_Path and run as an external program.
AL4_object.Object_assign_hard(ref ftxt, C_Text_file.New().Obj);
((C_Text_file)ftxt.Obj.write).F_Path = X_Path + "del_cs.bat";
((C_Text_file)ftxt.Obj).Do.M_Save(lines);
C_System_functions.M_Execute_program(X_Path + "del_cs.bat", "", 0);
}
catch (OutOfMemoryException e) {
// Out of memory is reported, then rethrown only when Recursion_counter is above 1; otherwise the
// method returns quietly.
AL4_system.Any_exception(e);
if (AL4_system.Recursion_counter > 1)
	throw;
return;
}
finally {
// The lists are cleared and the text file's hard reference is released on every exit.
cpaths.Clear();
lines.Clear();
ftxt.Ref_dec_hard();
}
return;}

/// <summary>
/// The result stays false on each of the three return paths, so in M_do_generate_project whether a
/// class is emitted rests on its F_Compiled flag.
/// </summary>
public virtual bool M_skip_class(Ref_obj X_C) {

bool RESULT = false;

if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value || "".Equals(C_String_functions.M_Trim(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Optimizations)))
	return RESULT;
if (((C_Type)X_C.Obj).F_Anyway)
	return RESULT;
RESULT = false;
return RESULT;}

/// <summary>
/// Example: (3, 7) gives 7 while F_renumber_classes is on and 3 while it is off.
/// M_do_generate_project turns the flag on only for the RTTI tables.
/// </summary>
public virtual int M_renumber(int X_Curr, int X_Next) {
int RESULT = 0;

if (((C_Generator)THIS.hard_link.Obj).F_renumber_classes)
	{RESULT = X_Next; return RESULT;}
RESULT = X_Curr;
return RESULT;}

public virtual bool M_do_generate_project() {
bool RESULT = false;

int ii = 0;
Ref_obj cl = C_Type.NoneObj_C_Type.hard_link;
String class_path = "";
String src_path = "";
bool changed = false;
Ref_obj ftxt = C_Text_file.NoneObj_C_Text_file.hard_link;
String loc_text = "";
String src_file = "";
String shrt = "";
int cnt = 0;
int jj = 0;
try {
((C_Generator)THIS.hard_link.Obj.write).F_FINAL_CODE = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final;
{bool _pc9_1 = ((C_Generator)THIS.hard_link.Obj).F_renumber_classes;
// Renumbering is forced on only while the RTTI tables are written, and the saved value is restored
// in finally even if that call throws.
try {
((C_Generator)THIS.hard_link.Obj.write).F_renumber_classes = true;
THIS.Do.M_output_RTTI_info_tables();
}
finally {
((C_Generator)THIS.hard_link.Obj.write).F_renumber_classes = _pc9_1;
}
}
// In final builds $PROFILER only raises a warning. Otherwise its value is read from
// F_Defined_value at the index found in F_Defined_name, so the two must line up. The value is
// upper-cased and becomes FUNCTIONS when empty. Its first symbol must be one of F, C, B, L or A,
// or a warning is issued, but the value is kept either way.
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$PROFILER") >= 0) {
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Warning(AL4_system.Localize_str[9 + C_Generator.First_localize_item_C_Generator]);
}
else {
ii = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$PROFILER");
((C_Generator)THIS.hard_link.Obj.write).F_use_profiler = C_String_functions.M_Upper(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str(ii));
if ("".Equals(((C_Generator)THIS.hard_link.Obj).F_use_profiler))
	((C_Generator)THIS.hard_link.Obj.write).F_use_profiler = "FUNCTIONS";
if (AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0).Length <= 0 || "FCBLA".IndexOf(AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0)) < 0)
	((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Warning(AL4_system.Localize_str[10 + C_Generator.First_localize_item_C_Generator] + " " + ((C_Generator)THIS.hard_link.Obj).F_use_profiler + ", " + AL4_system.Localize_str[11 + C_Generator.First_localize_item_C_Generator]);
}
}
THIS.Do.M_generate_project(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Project);
// cnt is read once, so classes appended to F_All_classes during the loop are not visited.
for (cnt = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count, ii = 0; ii < cnt; ii = ii + 1) {
AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(ii).Obj);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
if (THIS.Do.M_skip_class(cl) || !((C_Type)cl.Obj).F_Compiled) continue;
class_path = ((C_Type)cl.Obj).F_Final_name + ".cs";
src_path = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + C_File_path.M_Extract_file_name(class_path);
((C_Generator)THIS.hard_link.Obj).F_o.Clear();
// A failed class ends the whole run with false, and files already written for earlier classes
// remain.
if (!THIS.Do.M_generate_class(cl)) return RESULT;
// With /$CHCH or /$CHECK_CHANGED defined, the file is saved only when M_check_changed reports a
// difference; otherwise every generated class is saved.
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("/$CHCH") >= 0 || ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("/$CHECK_CHANGED") >= 0)
{changed = C_Generator.M_check_changed(src_path, ((C_Generator)THIS.hard_link.Obj).F_o);
}
else
{changed = true;
}
if (changed) {
AL4_object.Object_assign_hard(ref ftxt, C_Text_file.New().Obj);
((C_Text_file)ftxt.Obj.write).F_Path = src_path;
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose)
	AL4_system.Write(AL4_system.Localize_str[12 + C_Generator.First_localize_item_C_Generator] + ": " + ((C_Text_file)ftxt.Obj).F_Path + " (" + AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_o.Count) + ")\r\n");
((C_Text_file)ftxt.Obj).Do.M_Save(((C_Generator)THIS.hard_link.Obj).F_o);
}
// Each entry becomes a name=string line that pairs F_Localize_n with the string of the matching
// F_Localize_s expression, saved next to the class file with a .localize suffix.
if (((C_Type)cl.Obj).F_Localize_n.Count > 0) {
((C_Generator)THIS.hard_link.Obj).F_o.Clear();
int loc_count = ((C_Type)cl.Obj).F_Localize_n.Count;
for (jj = 0; jj < loc_count; jj = jj + 1) {
loc_text = ((C_Type)cl.Obj).F_Localize_n.get_str(jj);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(loc_text + "=" + ((C_Var)((C_Expr)((C_Type)cl.Obj).F_Localize_s.get_obj(jj).Obj).F_Var_arg.Obj).F_Str_c);
}
AL4_object.Object_assign_hard(ref ftxt, C_Text_file.New().Obj);
((C_Text_file)ftxt.Obj.write).F_Path = src_path + ".localize";
((C_Text_file)ftxt.Obj).Do.M_Save(((C_Generator)THIS.hard_link.Obj).F_o);
}
}
for (cnt = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Copy_files.Count, ii = 0; ii < cnt; ii = ii + 1) {
src_file = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Copy_files.get_str(ii);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
// A copy file is skipped only when not testing, the optimizations contain R, the file is tied to a
// class, and that class is absent from F_All_classes; in every other case it is copied.
if (!(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value || ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Optimizations.IndexOf("R") < 0 || AL4_system.Is_none(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Copy_for_class.get_obj(ii)) || ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.IndexOf(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Copy_for_class.get_obj(ii)) >= 0)) continue;
// A <bin> prefix keeps the rest of the name as the destination name, while other files land under
// their extracted file name.
if (C_String_functions.M_Starting(src_file, "<bin>"))
	shrt = AL4_system.Substring(src_file, "<bin>".Length, src_file.Length - 1);
else
	shrt = C_File_path.M_Extract_file_name(src_file);
THIS.Do.M_copy_file_removing_comments(src_file, C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + shrt);
}
RESULT = true;
// In debugging builds, neighbouring entries that point at the same method object are collapsed,
// walking from the end down to index 1, before methods info is written. Duplicates that are not
// neighbours are kept.
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Debugging) {
for (ii = ((C_Generator)THIS.hard_link.Obj).F_All_methods.Count - 1; ii > 0; ii = ii - 1) {
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
if ((object)((C_Generator)THIS.hard_link.Obj).F_All_methods.get_obj(ii).Obj == (object)((C_Generator)THIS.hard_link.Obj).F_All_methods.get_obj(ii - 1).Obj)
	((C_Generator)THIS.hard_link.Obj).F_All_methods.Delete(ii);
}
THIS.Do.M_generate_methods_info();
}
}
catch (OutOfMemoryException e) {
// Out of memory yields false, or is rethrown when nested.
AL4_system.Any_exception(e);
if (AL4_system.Recursion_counter > 1)
	throw;
return false;
}
finally {
cl.Ref_dec_hard();
ftxt.Ref_dec_hard();
}
return RESULT;}

/// <summary>
/// An existing destination is deleted first; if it is still there, an error is reported but the
/// copy goes on.
/// </summary>
public virtual void M_copy_file_removing_comments(String X_Src, String X_Dst) {

String fnam = "";
String String_path = "";
DynAStr txtm = new DynAStr();
Ref_obj ftxt = C_Text_file.NoneObj_C_Text_file.hard_link;
int ii = 0;
bool RESULT = false;
int cnt = 0;

try {
if (C_File_path.M_Exists(X_Dst)) {
C_File_path.M_Delete_file(X_Dst);
if (C_File_path.M_Exists(X_Dst))
	((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[13 + C_Generator.First_localize_item_C_Generator] + " " + X_Dst);
}
fnam = X_Src;
// <bin> files are copied through M_Copy_file without the comment pass. A failed copy prints a
// message and blocks on Console.ReadLine until a line is entered.
if (C_String_functions.M_Starting(X_Src, "<bin>")) {
fnam = AL4_system.Substring(X_Src, "<bin>".Length, X_Src.Length - 1);
C_File_path.M_Copy_file(fnam, X_Dst);
if (!C_File_path.M_Exists(X_Dst)) {
AL4_system.Write("Can not copy " + fnam + " to " + X_Dst + " ");
Console.ReadLine();
}
return;
}
// A bare file name is looked up in F_Source_paths in order, and the first folder holding it wins;
// if no folder holds it, the bare name is loaded as it is.
if (fnam.IndexOf("\\") < 0 && fnam.IndexOf("/") < 0) {
for (cnt = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Source_paths.Count, ii = 0; ii < cnt; ii = ii + 1) {
String_path = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Source_paths.get_str(ii);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
if (C_File_path.M_Exists(C_String_functions.M_Trailing_slash(String_path) + fnam)) {
fnam = C_String_functions.M_Trailing_slash(String_path) + fnam;
break;
}
}
}
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose)
	AL4_system.Write(AL4_system.Localize_str[14 + C_Generator.First_localize_item_C_Generator] + ": " + fnam + " to " + X_Dst + "\r\n");
txtm.Delete_range(0, int.MaxValue);
AL4_object.Object_assign_hard(ref ftxt, C_Text_file.New().Obj);
((C_Text_file)ftxt.Obj.write).F_Path = fnam;
((C_Text_file)ftxt.Obj).Do.M_Load(txtm);
THIS.Do.M_comment_unnecessary_parts(txtm);
for (ii = txtm.Count - 1; ii >= 0; ii = ii - 1) {
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
// A line whose trimmed text starts with // is replaced by a localized text, unless it begins with
// //? or //--> or is exactly //. after trimming. The //? and //--> tests use the untrimmed line,
// so an indented //? line is still replaced.
if (!C_String_functions.M_Starting(txtm.get_str(ii), "//?") && !C_String_functions.M_Starting(txtm.get_str(ii), "//-->") && !"//.".Equals(C_String_functions.M_Trim(txtm.get_str(ii))) && AL4_system.CompareSubstrWithStr(C_String_functions.M_Trim(txtm.get_str(ii)), 0, 1, "//") == 0)
	txtm.set_str(ii, AL4_system.Localize_str[15 + C_Generator.First_localize_item_C_Generator]);
}
((C_Text_file)ftxt.Obj.write).F_Path = X_Dst;
// A failed save is reported through M_Error, naming both the source and the destination.
RESULT = ((C_Text_file)ftxt.Obj).Do.M_Save(txtm);
if (!RESULT)
	((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[16 + C_Generator.First_localize_item_C_Generator] + " " + fnam + " " + AL4_system.Localize_str[17 + C_Generator.First_localize_item_C_Generator] + " " + X_Dst);
}
finally {
txtm.Clear();
ftxt.Ref_dec_hard();
}
return;}

}

} //end of AL4_project
