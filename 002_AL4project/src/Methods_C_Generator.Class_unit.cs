/*
 * Builds the text of a Pascal unit for one class by appending lines to the generator's shared
 * lists: F_td holds the unit heading, the interface uses clause, native code and array constants;
 * F_fd holds the declarations; F_im holds the implementation section. The generator's numbering
 * counters are moved forward before anything is written. The sections are then emitted in a fixed
 * order: imports, NONE support, method headers, constructors, tests, the profiler, and finally the
 * test-line array. The test-line array is built from F_tcl, which is cleared at the start and read
 * only at the end. The result is true only when the compiler's error count is zero after
 * generation.
 */
using System;
using AL4;
using AL4_project;

namespace AL4_project {

// Methods of generator of C

public partial class Methods_C_Generator : AL4.Methods_AL4_object {
  // Create class file
  public virtual bool M_generate_class_unit(Ref_obj X_Class) {
// Result stays false unless the whole try block completes; the catch also returns false for the
// out-of-memory case it does not rethrow.
bool Result = false;
// Each Ref_obj starts as a hard link to a none object, so the finally block can release every one
// of them even when the try block stops early.
Ref_obj X_Fun = C_Fun.NoneObj_C_Fun.hard_link;
string S_inc_file_name = "";
string S_header = "";
Ref_obj X_Const = C_Var.NoneObj_C_Var.hard_link;
Ref_obj X_Options = C_Generator.St_type_options.New();
Ref_obj X_Item = C_Var.NoneObj_C_Var.hard_link;
string S_value = "";
DynAStr S_fnames = new DynAStr();
Ref_obj X_Imported = C_Type.NoneObj_C_Type.hard_link;
string S_last = "";
Ref_obj X_Field = C_Var.NoneObj_C_Var.hard_link;
Ref_obj X_Met = C_Fun.NoneObj_C_Fun.hard_link;
bool B_exists_connstruct = false;
Ref_obj X_Structure_ = C_Type.NoneObj_C_Type.hard_link;
bool B_was_NONE = false;
string S_construct = "";
Ref_obj X_Test_fun = C_Fun.NoneObj_C_Fun.hard_link;
bool B_has_no_params = false;
long I_prev_count = 0;
DynAStr S_histogram_lines = new DynAStr();
long I_hg = 0;
string S_class_whole_nam = "";
string S_s = "";
string S_counter_nam = "";
string S_f = "";
long I_current_counter = 0;
// Each loop reads its list length into its _rnd_last variable once, before it starts. Items
// appended to a list during the loop are not visited.
int _rnd_last;
int _rnd;
int _rnd_last1;
int _rnd1;
int _rnd_last2;
int _rnd2;
int _rnd_last3;
int _rnd3;
int _rnd_last4;
int _rnd4;
int _rnd_last5;
int _rnd5;
int _rnd_last6;
int _rnd6;
int _rnd_last7;
int _rnd7;
int _rnd_last8;
int _rnd8;
int _rnd_last9;
int _rnd9;
int _rnd_last10;
int _rnd10;
int _rnd_last11;
int _rnd11;
int _rnd_last12;
int _rnd12;
int _rnd_last13;
int _rnd13;
int _rnd_last14;
int _rnd14;
int _rnd_head;
int _rnd_last15;
int _rnd15;
int _rnd_last16;
int _rnd16;
int _rnd_last17;
int _rnd17;
int _rnd_last18;
int _rnd18;
try {
  ((C_Generator)THIS.hard_link.Obj.write).F_total_gen_field=((C_Generator)THIS.hard_link.Obj).F_total_gen_field+99;
  ((C_Generator)THIS.hard_link.Obj.write).F_total_gen_field=((C_Generator)THIS.hard_link.Obj).F_total_gen_field-AL4_system.Safe_rest((int)((C_Generator)THIS.hard_link.Obj).F_total_gen_field,100);
  ((C_Generator)THIS.hard_link.Obj.write).F_total_init_var=C_Generator.M_next_1000(((C_Generator)THIS.hard_link.Obj).F_total_init_var);
  ((C_Generator)THIS.hard_link.Obj.write).F_total_stmt=C_Generator.M_next_1000(((C_Generator)THIS.hard_link.Obj).F_total_stmt);
  ((C_Generator)THIS.hard_link.Obj.write).F_local_var_index=C_Generator.M_next_1000(((C_Generator)THIS.hard_link.Obj).F_local_var_index);

  // Cleanup
  ((C_Generator)THIS.hard_link.Obj).F_tcl.Clear();
  // Include unit
  ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("unit unit"+((C_Type)X_Class.Obj).F_Final_name+";");
  // The EXTERNAL_DEFINES include is written only when F_kol is zero or greater. Other branches in
  // this method test F_kol greater than zero instead.
  if (((C_Generator)THIS.hard_link.Obj).F_kol>=0)
    ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("{$I EXTERNAL_DEFINES.inc}");
  ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("interface");
  ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("");
  // Anything M_add_off_warnings appends goes before the uses line, which the following steps keep
  // extending in place through Count-1.
  THIS.Do.M_add_off_warnings(((C_Generator)THIS.hard_link.Obj).F_td);
  ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("uses ");
  ((C_Generator)THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1,((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1)+"All_classes");
  ((C_Generator)THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1,((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1)+", ");
  ((C_Generator)THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1,((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1)+"AL4, " + THIS.Do.M_sysutils() + " {$IFDEF FPC} , LCLType, lazutf8 {$ENDIF} ");
  // Declaration inclusion, only for methods
  _rnd_last=((C_Type)X_Class.Obj).F_Method.Count;
  // Scans methods in order while each one is named "-" and its trimmed native code starts with
  // "uses ". Each such method adds the text after "uses " to the interface uses clause. The first
  // method that fails the test ends the scan, so these methods must come first. None entries are
  // skipped without ending the scan.
  for(_rnd=0;_rnd<_rnd_last;_rnd++) {
    AL4_object.Object_assign_hard(ref X_Fun,((C_Type)X_Class.Obj).F_Method.get_obj(_rnd).Obj);
    // This countdown appears in every loop. Once global_activity_counter goes below zero,
    // check_long_operation is called.
    if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
    if (!AL4_system.Is_none(X_Fun)) {
      // Trimming lets a method whose native code has leading spaces before "uses " still match the
      // 5-character prefix test.
      S_inc_file_name=C_String_functions.M_Trim(((C_Fun)X_Fun.Obj).F_Native_code);
      if (!"-".Equals(((C_Fun)X_Fun.Obj).F_Final_name) || AL4_system.CompareSubstrWithStr(S_inc_file_name,0,4,"uses ")!=0)
        break;
      // Keeps only the unit names that follow the 5-character "uses " prefix.
      S_header=AL4_system.Substring(S_inc_file_name,5,S_inc_file_name.Length-1);
      // A header that ends in ";" has that character cut off, because the clause is closed with
      // one ";" after the loop. For example, "uses Math;" contributes ", Math".
      if (";".Equals(AL4_system.Single_symbol(S_header,S_header.Length-1))) S_header=AL4_system.Substring(S_header,0,S_header.Length-1-1);
      ((C_Generator)THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1,((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1)+", "+S_header);
    }
  }
  ((C_Generator)THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1,((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1)+";");
  // Include own headers file to be open inlined
  if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Int32)
    ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("{$DEFINE INT_32}");
  // Second pass over the same leading "-" methods, after the uses clause is closed. Native code
  // that is not a uses clause is copied verbatim into the interface. Overloaded methods and none
  // entries are skipped. The first non-overloaded method with a real name stops the pass.
  _rnd_last1=((C_Type)X_Class.Obj).F_Method.Count;
  for(_rnd1=0;_rnd1<_rnd_last1;_rnd1++) {
    AL4_object.Object_assign_hard(ref X_Fun,((C_Type)X_Class.Obj).F_Method.get_obj(_rnd1).Obj);
    if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
    if (!AL4_system.Is_none(X_Fun) && ((C_Fun)X_Fun.Obj).F_Overloaded_.Count<=0) {
      if (!"-".Equals(((C_Fun)X_Fun.Obj).F_Final_name))
        break;
      S_inc_file_name=C_String_functions.M_Trim(((C_Fun)X_Fun.Obj).F_Native_code);
      // Methods whose code starts with "uses " were already merged into the uses clause, so they
      // are left out here.
      if (AL4_system.CompareSubstrWithStr(S_inc_file_name,0,4,"uses ")!=0)
        ((C_Generator)THIS.hard_link.Obj.write).F_td.Add(((C_Fun)X_Fun.Obj).F_Native_code);
    }
  }
  // Generate constants, only arrays
  _rnd_last2=((C_Type)X_Class.Obj).F_Const.Count;
  // Only array constants are written, each as a typed const array. For example, a constant of size
  // 3 gives "array[0..2] of ...". Non-array constants produce nothing here.
  for(_rnd2=0;_rnd2<_rnd_last2;_rnd2++) {
    AL4_object.Object_assign_hard(ref X_Const,((C_Type)X_Class.Obj).F_Const.get_obj(_rnd2).Obj);
    if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
    // X_Options is replaced with a fresh options struct for each array constant, so M_type_gen
    // does not see settings left from an earlier constant.
    if (((C_Var)X_Const.Obj).F_Is_array) {
      ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("");
      AL4_object.Object_assign_hard(ref X_Options,C_Generator.St_type_options.New().Obj);
      DynAStr el = ((C_Generator)THIS.hard_link.Obj.write).F_td;
      string[] eg = new string[7];
      eg[0] = "const ";
      eg[1] = ((C_Var)X_Const.Obj).F_Final_name;
      eg[2] = ": array[0..";
      eg[3] = AL4_system.Str(((C_Var)X_Const.Obj).F_Size_value-1);
      eg[4] = "] of ";
      // A space is appended before the replacement so that a type ending in "Str" also matches
      // "Str ". For example, "Str" becomes "String ".
      eg[5] = C_String_functions.M_Replace(THIS.Do.M_type_gen(((C_Var)X_Const.Obj).F_Type_,X_Options)+" ","Str ","String ");
      eg[6] = " = (";
      el.Add(String.Concat(eg));
      ((C_Generator)THIS.hard_link.Obj.write).F_td.Add('\t'.ToString());
      _rnd_last3=((C_Var)X_Const.Obj).F_Items_.Count;
      // Item values are appended to the last line, each followed by ", ". Once the current line
      // reaches 64 characters, a new tab-started line is begun. After the loop, the trailing comma
      // is cut and ");" closes the list.
      for(_rnd3=0;_rnd3<_rnd_last3;_rnd3++) {
        AL4_object.Object_assign_hard(ref X_Item,((C_Var)X_Const.Obj).F_Items_.get_obj(_rnd3).Obj);
        if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
        if (((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1).Length>=64)
          ((C_Generator)THIS.hard_link.Obj.write).F_td.Add('\t'.ToString());
        // M_gen_const_value turns one item object into its source text.
        S_value=THIS.Do.M_gen_const_value(X_Item);
        ((C_Generator)THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1,((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1)+S_value+", ");
      }
      ((C_Generator)THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1,C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1)),",")+");");
    }
  }
  // Profiler declare
  if (!"".Equals(((C_Generator)THIS.hard_link.Obj).F_use_profiler)) {
    ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("");
    ((C_Generator)THIS.hard_link.Obj.write).F_td.Add("procedure Collect_CNT(Counters: ");
    // With F_kol greater than zero the counter list parameter is typed PStrList; otherwise it is
    // TStringList. The implementation below uses the same test.
    if (((C_Generator)THIS.hard_link.Obj).F_kol>0)
      ((C_Generator)THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1,((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1)+"PStrList);");
    else ((C_Generator)THIS.hard_link.Obj.write).F_td.set_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1,((C_Generator)THIS.hard_link.Obj).F_td.get_str(((C_Generator)THIS.hard_link.Obj).F_td.Count-1)+"TStringList);");
  }
  ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
  ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("implementation");
  ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
  ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("uses ");
  // Deleting the full range empties S_fnames. The list then records each unit name already
  // written, so a unit is listed once even if several classes share a final name.
  S_fnames.Delete_range(0,2147483647);
  _rnd_last4=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count;
  for(_rnd4=0;_rnd4<_rnd_last4;_rnd4++) {
    AL4_object.Object_assign_hard(ref X_Imported,((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(_rnd4).Obj);
    if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
    // The class's own unit is excluded even when M_Importing reports that it imports itself.
    if (THIS.Do.M_Importing(X_Class,X_Imported) && X_Imported.Obj!=X_Class.Obj) { // not Me ! not itself
      // When the current uses line exceeds 75 characters, the next names go on a new line that
      // starts with M_sp(4).
      if (((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1).Length>75)
        ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(4));
      if (S_fnames.IndexOf(((C_Type)X_Imported.Obj).F_Final_name)<0) {
        S_fnames.Add(((C_Type)X_Imported.Obj).F_Final_name);
        ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"unit"+((C_Type)X_Imported.Obj).F_Final_name+", ");
      }
    }
  }
  // With at least one unit, the trailing ", " is cut and ";" is added. With none, the bare "uses "
  // line is blanked so no empty uses clause is emitted.
  if (S_fnames.Count>0) {
    ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1),0,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1).Length-1-2)+";");
  } else {
    ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,"");
  }
  ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
  // NONE support is generated before the marker field, the method headers and the New_
  // declarations.
  THIS.Do.M_generate_NONE(X_Class);
  // Generate marker data of Class
  S_last="DATA_"+((C_Type)X_Class.Obj).F_Final_name;
  // Only a field whose final name is "DATA_" plus the class's final name is generated, and only
  // when the class has ending lines.
  _rnd_last5=((C_Type)X_Class.Obj).F_Field.Count;
  for(_rnd5=0;_rnd5<_rnd_last5;_rnd5++) {
    AL4_object.Object_assign_hard(ref X_Field,((C_Type)X_Class.Obj).F_Field.get_obj(_rnd5).Obj);
    if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
    if (S_last.Equals(((C_Var)X_Field.Obj).F_Final_name) && ((C_Type)X_Class.Obj).F_Ending_lines.Count>0) {
      THIS.Do.M_generate_field(X_Field);
    }
  }
  // Generate header of methods
  _rnd_last6=((C_Type)X_Class.Obj).F_Method.Count;
  // Headers go to F_fd for methods that are not none, not named "-" and not overloaded. The
  // profiler's "F" mode uses the same test.
  for(_rnd6=0;_rnd6<_rnd_last6;_rnd6++) {
    AL4_object.Object_assign_hard(ref X_Met,((C_Type)X_Class.Obj).F_Method.get_obj(_rnd6).Obj);
    if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
    if (!AL4_system.Is_none(X_Met) && !"-".Equals(((C_Fun)X_Met.Obj).F_Final_name) && ((C_Fun)X_Met.Obj).F_Overloaded_.Count<=0  )
      THIS.Do.M_gen_fun_header(((C_Generator)THIS.hard_link.Obj).F_fd,X_Met);
  }

  // Get_CNT is declared only when "$REPORT_LEAKS" is among the compiler's defined names and the
  // class has both a constructor and a destructor. B_exists_connstruct carries this decision to
  // the implementation step further down.
  if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$REPORT_LEAKS")>=0 && !AL4_system.Is_none(((C_Type)X_Class.Obj).F_Construct) && !AL4_system.Is_none(((C_Type)X_Class.Obj).F_Destruct)) {
    B_exists_connstruct=true;
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("function Get_CNT(index: Integer): Integer;");
  }
  // Declare construct of actual class
  ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("");
  // Declares New_<class> returning the class type. For a class named Node the line is "function
  // New_Node: Node; {zz}".
  DynAStr eq = ((C_Generator)THIS.hard_link.Obj.write).F_fd;
  string[] eg1 = new string[5];
  eg1[0] = "function New_";
  eg1[1] = ((C_Type)X_Class.Obj).F_Final_name;
  eg1[2] = ": ";
  eg1[3] = ((C_Type)X_Class.Obj).F_Final_name;
  eg1[4] = "; {zz}";
  eq.Add(String.Concat(eg1));
  // Declare NONE and New_ of all structured classes in actual class
  _rnd_last7=((C_Type)X_Class.Obj).F_Structures_.Count;
  // Declares New_ for every structure of the class. A name starting with "s" returns its own type
  // and gets no Noneclass declaration in any branch. Other names return "P" plus the name when
  // F_kol is zero or greater, and the plain name otherwise. They also get New_Noneclass_ declared.
  for(_rnd7=0;_rnd7<_rnd_last7;_rnd7++) {
    AL4_object.Object_assign_hard(ref X_Structure_,((C_Type)X_Class.Obj).F_Structures_.get_obj(_rnd7).Obj);
    if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("");
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("function New_"+((C_Type)X_Structure_.Obj).F_Final_name+": ");
    // Example with F_kol 0: "sPoint" gives "function New_sPoint: sPoint;". "Node" gives "function
    // New_Node: PNode;" followed by the New_Noneclass_Node declaration.
    if (((C_Generator)THIS.hard_link.Obj).F_kol>=0 && "s".Equals(AL4_system.Single_symbol(((C_Type)X_Structure_.Obj).F_Final_name,0))) {
      ((C_Generator)THIS.hard_link.Obj.write).F_fd.set_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count-1,((C_Generator)THIS.hard_link.Obj).F_fd.get_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count-1)+((C_Type)X_Structure_.Obj).F_Final_name+";");
    } else {
      // This branch is reached only when the previous test failed. With F_kol of zero or greater,
      // the name therefore does not start with "s", and the "P" prefix is used.
      if (((C_Generator)THIS.hard_link.Obj).F_kol>=0)
        ((C_Generator)THIS.hard_link.Obj.write).F_fd.set_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count-1,((C_Generator)THIS.hard_link.Obj).F_fd.get_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count-1)+"P"+((C_Type)X_Structure_.Obj).F_Final_name+";");
      else if ("s".Equals(AL4_system.Single_symbol(((C_Type)X_Structure_.Obj).F_Final_name,0))) {
        ((C_Generator)THIS.hard_link.Obj.write).F_fd.set_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count-1,((C_Generator)THIS.hard_link.Obj).F_fd.get_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count-1)+((C_Type)X_Structure_.Obj).F_Final_name+";");
        // With F_kol below zero, an "s" name ends here. That leaves it with the same lines as in
        // the F_kol-of-zero-or-greater case.
        continue;
      }
        else ((C_Generator)THIS.hard_link.Obj.write).F_fd.set_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count-1,((C_Generator)THIS.hard_link.Obj).F_fd.get_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count-1)+((C_Type)X_Structure_.Obj).F_Final_name+";");
      ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("function New_Noneclass_"+((C_Type)X_Structure_.Obj).F_Final_name);
      DynAStr es = ((C_Generator)THIS.hard_link.Obj.write).F_fd;
      string[] eg2 = new string[5];
      eg2[0] = ": NoneClass_";
      eg2[1] = ((C_Type)X_Structure_.Obj).F_Final_name;
      eg2[2] = "; // [";
      // The bracketed note holds the first name of the class being generated, not the structure's
      // name.
      eg2[3] = ((C_Type)X_Class.Obj).F_Names.get_str(0);
      eg2[4] = "]";
      es.Add(String.Concat(eg2));
    }
  }
  // Declare none for actual class
  if (THIS.Do.M_do_need_none(X_Class)) {
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("function New_Noneclass_"+((C_Type)X_Class.Obj).F_Final_name);
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add(": NoneClass_"+((C_Type)X_Class.Obj).F_Final_name+";");
  } else {
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add(" // class "+((C_Type)X_Class.Obj).F_Names.get_str(0)+" need not NONE,");
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add(" // do not declare New_Noneclass_"+((C_Type)X_Class.Obj).F_Final_name);
  }
  // Generate header of tests
  if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value) {
    // Test headers are written only when the compiler's F_TEST_value is set. Test methods get
    // headers whatever their name or overload state, followed by the Do_tests declaration.
    _rnd_last8=((C_Type)X_Class.Obj).F_Test.Count;
    for(_rnd8=0;_rnd8<_rnd_last8;_rnd8++) {
      AL4_object.Object_assign_hard(ref X_Met,((C_Type)X_Class.Obj).F_Test.get_obj(_rnd8).Obj);
      if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
      THIS.Do.M_gen_fun_header(((C_Generator)THIS.hard_link.Obj).F_fd,X_Met);
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add('\r'.ToString()+'\n'.ToString()+"procedure Do_tests;");
  }
  // Declare init procedures of structured classes and actual class
  _rnd_last9=((C_Type)X_Class.Obj).F_Structures_.Count;
  // Structures whose names start with "s" get no init_class_ procedure, which matches their
  // missing Noneclass declaration.
  for(_rnd9=0;_rnd9<_rnd_last9;_rnd9++) {
    AL4_object.Object_assign_hard(ref X_Structure_,((C_Type)X_Class.Obj).F_Structures_.get_obj(_rnd9).Obj);
    if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
    if (!"s".Equals(AL4_system.Single_symbol(((C_Type)X_Structure_.Obj).F_Final_name,0))) {
      ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("");
      ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("procedure init_class_"+((C_Type)X_Structure_.Obj).F_Final_name+";");
    }
  }
  // The class's own init_class_ declaration follows the same M_do_need_none test as its
  // New_Noneclass_ declaration.
  if (THIS.Do.M_do_need_none(X_Class)) {
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("");
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("procedure init_class_"+((C_Type)X_Class.Obj).F_Final_name+";");
  }
  // B_was_NONE is true until the first method is generated. That way only the "-" methods before
  // it are skipped. A "-" method that appears after a real one is generated like any other.
  THIS.Do.M_gen_implement_NONE(X_Class);
  B_was_NONE=true;
  _rnd_last10=((C_Type)X_Class.Obj).F_Method.Count;
  // Each generated method is preceded in F_im by a "// method[1]" marker holding its first name.
  // Overloaded methods and none entries are never generated here.
  for(_rnd10=0;_rnd10<_rnd_last10;_rnd10++) {
    AL4_object.Object_assign_hard(ref X_Fun,((C_Type)X_Class.Obj).F_Method.get_obj(_rnd10).Obj);
    if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
    if (!AL4_system.Is_none(X_Fun)) {
      if ("-".Equals(((C_Fun)X_Fun.Obj).F_Final_name) && B_was_NONE)
        continue;
      if (((C_Fun)X_Fun.Obj).F_Overloaded_.Count>0)
        continue; // if overloaded no sense to define
      B_was_NONE=false;
      ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("// method[1] "+((C_Fun)X_Fun.Obj).F_Names.get_str(0));
      THIS.Do.M_generate_method(X_Fun);
    }
  }
  // New_ for the class is implemented before the New_ functions of its structures, which follow in
  // list order.
  THIS.Do.M_gen_method_new(X_Class);
  // Generate method of structured types actual class
  _rnd_last11=((C_Type)X_Class.Obj).F_Structures_.Count;
  for(_rnd11=0;_rnd11<_rnd_last11;_rnd11++) {
    AL4_object.Object_assign_hard(ref X_Structure_,((C_Type)X_Class.Obj).F_Structures_.get_obj(_rnd11).Obj);
    if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
    THIS.Do.M_gen_method_new(X_Structure_);
  }
  // Generate Get_CNT function
  if (B_exists_connstruct) {
    // The comment line records the constructor's F_Total_fn, its whole name and its starting line,
    // for example "//construct:12 A.Make line:40".
    S_construct=((C_Fun)((C_Type)X_Class.Obj).F_Construct.Obj).Do.M_Whole_name();
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
    DynAStr ex = ((C_Generator)THIS.hard_link.Obj.write).F_im;
    string[] eg3 = new string[6];
    eg3[0] = "//construct:";
    eg3[1] = AL4_system.Str(((C_Fun)((C_Type)X_Class.Obj).F_Construct.Obj).F_Total_fn);
    eg3[2] = " ";
    eg3[3] = S_construct;
    eg3[4] = " line:";
    eg3[5] = AL4_system.Str(((C_Fun)((C_Type)X_Class.Obj).F_Construct.Obj).F_Line_start);
    ex.Add(String.Concat(eg3));
    DynAStr ey = ((C_Generator)THIS.hard_link.Obj.write).F_im;
    // The whole Get_CNT body is added as one F_im item with CR LF breaks inside it. F_im is later
    // passed to M_split_o_by_NL. Index 0 returns CNT_CONSTRUCT_<class>; any other index returns
    // CNT_DESTRUCT_<class>.
    object[] eh = new object[23];
    eh[0] = '\r';
    eh[1] = '\n';
    eh[2] = "function Get_CNT(index: Integer): Integer;";
    eh[3] = '\r';
    eh[4] = '\n';
    eh[5] = "begin";
    eh[6] = '\r';
    eh[7] = '\n';
    eh[8] = "    if index = 0 then";
    eh[9] = '\r';
    eh[10] = '\n';
    eh[11] = "       Result := CNT_CONSTRUCT_";
    eh[12] = ((C_Type)X_Class.Obj).F_Final_name;
    eh[13] = '\r';
    eh[14] = '\n';
    eh[15] = "    else Result := CNT_DESTRUCT_";
    eh[16] = ((C_Type)X_Class.Obj).F_Final_name;
    eh[17] = ";";
    eh[18] = '\r';
    eh[19] = '\n';
    eh[20] = "end;";
    eh[21] = '\r';
    eh[22] = '\n';
    ey.Add(String.Concat(eh));
  }
  // Generate test
  if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value) {
    // Test methods are implemented with "// method[T]" markers, then Do_tests is opened. Do_tests
    // clears this unit's test_lines before any test runs.
    _rnd_last12=((C_Type)X_Class.Obj).F_Test.Count;
    for(_rnd12=0;_rnd12<_rnd_last12;_rnd12++) {
      AL4_object.Object_assign_hard(ref X_Test_fun,((C_Type)X_Class.Obj).F_Test.get_obj(_rnd12).Obj);
      if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
      ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("// method[T] "+((C_Fun)X_Test_fun.Obj).F_Names.get_str(0));
      THIS.Do.M_generate_method(X_Test_fun);
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add('\r'.ToString()+'\n'.ToString()+"procedure Do_tests;");
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("begin");
    if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose)
      ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    Writeln('RUNNING TESTS OF CLASS "+((C_Type)X_Class.Obj).F_Names.get_str(0)+"');");
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(4)+"AL4.Clear_test_data(test_lines, LENGTH(test_lines));");
    // When flag 0 of the base type's modifiers is set, the base unit's test_lines are cleared as
    // well. Then M_remove_overridden_method_lines_from_tests_of_base is called for each method of
    // this class that is not none.
    if (((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Modifiers.get_bool(0)) {
      DynAStr fa = ((C_Generator)THIS.hard_link.Obj.write).F_im;
      string[] eg4 = new string[6];
      eg4[0] = C_Generator.M_sp(4);
      eg4[1] = "AL4.Clear_test_data(unit";
      eg4[2] = ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name;
      eg4[3] = ".test_lines,LENGTH(unit";
      eg4[4] = ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name;
      eg4[5] = ".test_lines));";
      fa.Add(String.Concat(eg4));
      _rnd_last13=((C_Type)X_Class.Obj).F_Method.Count;
      for(_rnd13=0;_rnd13<_rnd_last13;_rnd13++) {
        AL4_object.Object_assign_hard(ref X_Fun,((C_Type)X_Class.Obj).F_Method.get_obj(_rnd13).Obj);
        if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
        if (!AL4_system.Is_none(X_Fun)) {
          THIS.Do.M_remove_overridden_method_lines_from_tests_of_base(X_Fun);
        }
      }
    }
    _rnd_last14=((C_Type)X_Class.Obj).F_Test.Count;
    for(_rnd14=0;_rnd14<_rnd_last14;_rnd14++) {
      AL4_object.Object_assign_hard(ref X_Test_fun,((C_Type)X_Class.Obj).F_Test.get_obj(_rnd14).Obj);
      if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
      // Only test methods without parameters are called from Do_tests, in list order. If none
      // exist, no test data file is written for this class.
      if (((C_Fun)X_Test_fun.Obj).F_Param.Count==0) {
        B_has_no_params=true;
        ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(4)+((C_Fun)X_Test_fun.Obj).F_Final_name+";");
      }
    }
    if (B_has_no_params) {
      if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose)
        ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    AL4.Writeln('Saving test data: "+C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination)+((C_Type)X_Class.Obj).F_Final_name+".test');");
      DynAStr fd = ((C_Generator)THIS.hard_link.Obj.write).F_im;
      string[] eg5 = new string[7];
      eg5[0] = C_Generator.M_sp(4);
      eg5[1] = "AL4.Output_test_data(test_lines,LENGTH(test_lines), test_assert, test_assert_failed_text, '";
      eg5[2] = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination);
      eg5[3] = ((C_Type)X_Class.Obj).F_Final_name;
      eg5[4] = ".test', '";
      eg5[5] = ((C_Type)X_Class.Obj).F_Path;
      eg5[6] = "');";
      fd.Add(String.Concat(eg5));
    }
    // Save accompanying tests
    if (((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Modifiers.get_bool(0)) {
      DynAStr fe = ((C_Generator)THIS.hard_link.Obj.write).F_im;
      string[] eg6 = new string[15];
      eg6[0] = C_Generator.M_sp(4);
      eg6[1] = "AL4.Output_test_data(unit";
      eg6[2] = ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name;
      eg6[3] = ".test_lines, LENGTH(unit";
      eg6[4] = ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name;
      eg6[5] = ".test_lines),unit";
      eg6[6] = ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name;
      eg6[7] = ".test_assert, unit";
      eg6[8] = ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name;
      eg6[9] = ".test_assert_failed_text, '";
      eg6[10] = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination);
      eg6[11] = ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name;
      eg6[12] = ".test', '";
      eg6[13] = ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Path;
      eg6[14] = "');";
      fe.Add(String.Concat(eg6));
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("end;");
  }
  // Profiler
  if (!"".Equals(((C_Generator)THIS.hard_link.Obj).F_use_profiler) && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
    I_prev_count=((C_Generator)THIS.hard_link.Obj).F_im.Count;
    // S_histogram_lines starts with two header lines. The element bound is appended to the first
    // line once the counters are known. I_hg starts at -1, so the first counter gets index 0.
    S_histogram_lines.Add("const cnt_names: array[0..");
    S_histogram_lines.Add("] of String = (");
    I_hg=-1;
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("procedure Collect_CNT(Counters: ");
    if (((C_Generator)THIS.hard_link.Obj).F_kol>0)
      ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"PStrList);");
    else ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"TStringList);");
    S_class_whole_nam=((C_Type)X_Class.Obj).Do.M_Whole_name();
    S_class_whole_nam=S_class_whole_nam+" "+((C_Type)X_Class.Obj).F_Path;
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("begin ");
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  Counters.Add('');");
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  Counters.Add('"+S_class_whole_nam+"');");
    // In any mode except "F", F_im is scanned backwards from its last line for lines starting
    // "incr(CNT_". Counters are therefore listed in reverse order of appearance. Lines appended
    // during the scan lie past the start index and do not shift the lines below it.
    if (!"F".Equals(AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0))) { // when F profiler is functional
      // imin of two equal values gives Count-1, the last line before Collect_CNT's own lines are
      // added.
      _rnd_head=(int)AL4_system.imin(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.Count-1);
      _rnd_last15=0-1;
      for(_rnd15=_rnd_head;_rnd15 > _rnd_last15;_rnd15--) {
        S_s=((C_Generator)THIS.hard_link.Obj).F_im.get_str(_rnd15);
        if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
        S_s=C_String_functions.M_Trim(S_s);
        if (C_String_functions.M_Starting(S_s,"incr(CNT_")) {
          // Extracts the text between the parentheses. For example, "incr(CNT_Foo);" yields
          // "CNT_Foo". Each found counter is reported under cnt_names[I_hg] and then reset to 0 by
          // the generated code.
          S_s=AL4_system.Substring(S_s,S_s.IndexOf("(")+1,S_s.IndexOf(")")-1);
          S_histogram_lines.Add("'"+S_s+":',");
          I_hg=I_hg+1;
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  Counters.Add(cnt_names["+AL4_system.Str(I_hg)+"] + ");
          if (((C_Generator)THIS.hard_link.Obj).F_kol>0)
            ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"Int64_2Str(PI64(@"+S_s+")^));");
          else ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"IntToStr("+S_s+"));");
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  "+S_s+" := 0;");
        }
      }
    } else { // profile all functions when also it is zero at moment
      // In "F" mode every real method gets a counter line, whether or not an incr was generated
      // for it. The counter name is CNT_ plus the method's final name. These counters are not
      // reset.
      _rnd_last16=((C_Type)X_Class.Obj).F_Method.Count;
      for(_rnd16=0;_rnd16<_rnd_last16;_rnd16++) {
        AL4_object.Object_assign_hard(ref X_Met,((C_Type)X_Class.Obj).F_Method.get_obj(_rnd16).Obj);
        if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
        if (!AL4_system.Is_none(X_Met) && !"-".Equals(((C_Fun)X_Met.Obj).F_Final_name) && ((C_Fun)X_Met.Obj).F_Overloaded_.Count<=0  ) { // is actual method
          S_counter_nam=((C_Fun)X_Met.Obj).Do.M_Whole_name();
          S_histogram_lines.Add("'"+S_counter_nam+":',");
          I_hg=I_hg+1;
          ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  Counters.Add(cnt_names["+AL4_system.Str(I_hg)+"] + ");
          // Constructor and destructor counters carry an "_<class>" suffix. S_f is reset for each
          // method, so other methods get no suffix.
          S_f="";
          // The constructor and destructor are checked against the class returned by M_Class,
          // which can differ from X_Class.
          if (X_Met.Obj==((C_Type)((C_Fun)X_Met.Obj).Do.M_Class().Obj).F_Construct.Obj || X_Met.Obj==((C_Type)((C_Fun)X_Met.Obj).Do.M_Class().Obj).F_Destruct.Obj)
            S_f="_"+((C_Type)((C_Fun)X_Met.Obj).Do.M_Class().Obj).F_Final_name;
          // With F_kol greater than zero the value is read as a 64-bit integer through a pointer;
          // otherwise IntToStr is used. The Collect_CNT parameter type is chosen the same way.
          if (((C_Generator)THIS.hard_link.Obj).F_kol>0) {
            DynAStr fh = ((C_Generator)THIS.hard_link.Obj.write).F_im;
            int fi = ((C_Generator)THIS.hard_link.Obj).F_im.Count-1;
            string[] eg7 = new string[5];
            eg7[0] = ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1);
            eg7[1] = "Int64_2Str(PI64(@CNT_";
            eg7[2] = ((C_Fun)X_Met.Obj).F_Final_name;
            eg7[3] = S_f;
            eg7[4] = ")^));";
            fh.set_str(fi,String.Concat(eg7));
          } else {
            DynAStr fj = ((C_Generator)THIS.hard_link.Obj.write).F_im;
            int fk = ((C_Generator)THIS.hard_link.Obj).F_im.Count-1;
            string[] eg8 = new string[5];
            eg8[0] = ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1);
            eg8[1] = "IntToStr(CNT_";
            eg8[2] = ((C_Fun)X_Met.Obj).F_Final_name;
            eg8[3] = S_f;
            eg8[4] = "));";
            fj.set_str(fk,String.Concat(eg8));
          }
        }
      }
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("end;");
    // The bound is I_hg+1 because a trailing '' entry closes the name list. For example, 3
    // counters give array[0..3] holding 3 names plus ''. No counters give array[0..0] holding only
    // ''.
    S_histogram_lines.set_str(0,S_histogram_lines.get_str(0)+AL4_system.Str(I_hg+1));
    S_histogram_lines.set_str(S_histogram_lines.Count-1,S_histogram_lines.get_str(S_histogram_lines.Count-1)+"'' );");
    // Put names array before the Collect_CNT procedure
    _rnd_last17=S_histogram_lines.Count;
    // The header lines and name lines are inserted at consecutive positions from I_prev_count.
    // They keep their order and land before the blank line that precedes Collect_CNT.
    for(_rnd17=0;_rnd17<_rnd_last17;_rnd17++) {
      S_s=S_histogram_lines.get_str(_rnd17);
      if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
      ((C_Generator)THIS.hard_link.Obj).F_im.Insert((int)(I_prev_count+_rnd17),S_s);
    }
  }
  ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
  ((C_Generator)THIS.hard_link.Obj.write).F_im.Add("end.");
  // Generate test declarations time array
  if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value) {
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("");
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("var test_lines: array[0.."+AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_tcl.Count)+"] of Int64 = (");
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("    ");
    // Each F_tcl value is written with its index in braces, and a line longer than 63 characters
    // starts a new one. A final -1 fills the extra slot, so array[0..Count] has Count+1 elements.
    _rnd_last18=((C_Generator)THIS.hard_link.Obj).F_tcl.Count;
    for(_rnd18=0;_rnd18<_rnd_last18;_rnd18++) {
      I_current_counter=((C_Generator)THIS.hard_link.Obj).F_tcl.get_int(_rnd18);
      if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
      // F_Total_lines_in_test ends as one past the last index whose value is not negative. For
      // example, [5, -1, 7, -1] gives 3. If no value qualifies, it is not assigned here.
      if (I_current_counter>=0)
        ((C_Type)X_Class.Obj.write).F_Total_lines_in_test=_rnd18+1;
      DynAStr fn = ((C_Generator)THIS.hard_link.Obj.write).F_fd;
      int fo = ((C_Generator)THIS.hard_link.Obj).F_fd.Count-1;
      string[] eg9 = new string[5];
      eg9[0] = ((C_Generator)THIS.hard_link.Obj).F_fd.get_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count-1);
      eg9[1] = AL4_system.Str(I_current_counter);
      eg9[2] = "{";
      eg9[3] = AL4_system.Str(_rnd18);
      eg9[4] = "}, ";
      fn.set_str(fo,String.Concat(eg9));
      if (((C_Generator)THIS.hard_link.Obj).F_fd.get_str(((C_Generator)THIS.hard_link.Obj).F_fd.Count-1).Length>=64)
        ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("    ");
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("-1 );");
    // Generate test declarations test_assert and output buffer
    if (((C_Generator)THIS.hard_link.Obj).F_kol>=0) {
      ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("");
      ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("var test_assert: PList;");
      ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("var test_assert_failed_text: PStrList;");
    } else {
      ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("");
      ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("var test_assert: TList;");
      ((C_Generator)THIS.hard_link.Obj.write).F_fd.Add("var test_assert_failed_text: TStringList;");
    }
  }
  // Post-processing runs after "end." is written, so it sees the complete implementation,
  // including the multi-line Get_CNT item.
  C_Generator.M_split_o_by_NL(((C_Generator)THIS.hard_link.Obj).F_im);
  THIS.Do.M_comment_unnecessary_parts(((C_Generator)THIS.hard_link.Obj).F_im);
  // Success depends only on the compiler's error count, which may include errors from earlier
  // classes.
  Result = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Errors_count==0;

}
catch (OutOfMemoryException ee17){
 // Only OutOfMemoryException is caught. It is reported, then rethrown when Recursion_counter is
 // above 1; otherwise the method returns false.
 AL4_system.Any_exception(ee17);
if (AL4_system.Recursion_counter>1) throw;
 return false;}
finally {
 // The finally block releases every hard reference whether the method returns, fails or rethrows.
 X_Fun.Ref_dec_hard();
 X_Const.Ref_dec_hard();
 // X_Options holds a struct made by New rather than a hard link, so it is discarded instead of
 // dereferenced.
 X_Options.Discard_struct();
 X_Item.Ref_dec_hard();
 // The two local string lists are cleared here, while the generator's shared lists keep their
 // output.
 S_fnames.Clear();
 X_Imported.Ref_dec_hard();
 X_Field.Ref_dec_hard();
 X_Met.Ref_dec_hard();
 X_Structure_.Ref_dec_hard();
 X_Test_fun.Ref_dec_hard();
 S_histogram_lines.Clear();
}
// Reached after a normal run, where Result reflects the error count.
return Result;}


};  // class Methods_C_Generator
}
