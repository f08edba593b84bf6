/*
 * Defines the compiler's record for one type: its names, kind, members, imports, test figures and
 * lookup caches. New builds a live instance. It makes the object's hard and weak links, points
 * write at the object itself, resets the simple fields, then creates every collection. Each object
 * collection and single reference starts at the shared none object of its element class, not at
 * null. So init_class_C_Type and the matching init methods of C_Var, C_Fun, C_Expr, C_Assign,
 * C_Table, C_Parser and C_Hash_names must run before the first New. M_Init_system_types then
 * registers the built-in types on a compiler object. The remaining static helpers support parsing,
 * name handling and test reporting.
 */
using System;
using AL4;
namespace AL4_project {
public class C_Type : AL4_object {
    public AL4.DynAStr F_Names;
    public AL4.DynAStr F_Names_low;
    /// <summary>
    /// Holds a position in Names_E_kind_type: M_Init_system_types sets 0 for bool, 1 for int, 2 for
    /// real, 3 for string, 5 for the object root, and 4 for both byte and the enum root.
    /// </summary>
    public byte F_Kind;
    public string F_whole_name="";
    public string F_Final_name="";
    public bool F_Compiled;
    public bool F_Is_precompiled;
    public long F_Line;
    public AL4.DynAObjHard F_Items;
    public string F_Deprecate="";
    public AL4.DynAObjWeak F_Sets_constants_;
    public AL4.DynAObjHard F_Constant_expr;
    public AL4.DynAObjWeak F_Enums_;
    public AL4.DynAObjWeak F_Structures_;
    public AL4.DynAObjHard F_Const;
    public AL4.DynAObjHard F_Method;
    public AL4.DynAObjHard F_Sorted_method;
    public AL4.DynAObjHard F_Field;
    public AL4.DynAObjHard F_Removed_method;
    public AL4.Ref_obj F_Construct;
    public AL4.Ref_obj F_Destruct;
    public AL4.DynAObjWeak F_Specified_;
    public AL4.DynAObjWeak F_Outer_;
    public long F_base_line;
    public AL4.Ref_obj F_Base_;
    public AL4.Ref_obj F_In_class_;
    public AL4.Ref_obj F_Create_base;
    public AL4.DynAObjHard F_Init;
    public bool F_Has_descendant;
    public bool F_Has_instances;
    public string F_Path="";
    /// <summary>
    /// Created in Do_init_fields_not_simple with 18 slots, the same as the number of names in
    /// Names_E_class_mod. F_Detected is created with the same size.
    /// </summary>
    public AL4.FixABool F_Modifiers;
    public AL4.FixABool F_Detected;
    /// <summary>
    /// Starts at 100 in Do_init_fields_simple, unlike the other counters, which start at zero.
    /// </summary>
    public long F_Tested_by;
    public double F_Tested_actually;
    public bool F_Anyway;
    public AL4.DynAObjWeak F_Import_;
    public AL4.DynAObjWeak F_Debug_import_;
    public AL4.DynAStr F_Friends;
    public AL4.DynAObjWeak F_Back_import_;
    public AL4.DynAObjWeak F_Used_imports_;
    public AL4.DynAStr F_Ending_lines;
    public AL4.DynAObjWeak F_Test_import_;
    public AL4.DynAObjHard F_Test;
    public bool F_Tested;
    public bool F_Was_changed;
    public string F_Time_source="";
    public long F_Total_lines_in_test;
    public long F_Localize_1st_item;
    public AL4.DynAStr F_Localize_n;
    public AL4.DynAObjHard F_Localize_s;
    public AL4.DynAInt F_Localize_line;
    public long F_Cached_parameters;
    public AL4.DynAObjHard F_Table;
    public AL4.Ref_obj F_Last_fun;
    public AL4.Ref_obj F_Last_var;
    public AL4.DynAStr F_Generate_info;
    public bool F_Not_for_test;
    public long F_Type_total_index;
    public long F_Original_type_index;
    public long F_Line_continue;
    public long F_Pos_cont;
    public AL4.DynAStr F_Ex_info;
    public long F_Count_stored;
    public AL4.Ref_obj F_Parse;
    public long F_store_file_size;
    public long F_store_hash;
    public long F_Line_class;
    public AL4.DynAStr F_all_comment;
    public bool F_precompiling;
    public AL4.DynAStr F_all_field_fun;
    public AL4.DynAStr F_all_enum_structures;
    public string F_Syntax1_fun="";
    public bool F_History_present;
    public bool F_corresponded;
    public AL4.Ref_obj F_hash_types;
    public AL4.Ref_obj F_hash_Ltypes;
    public AL4.Ref_obj F_hash_enums;
    public bool F_Disable_collecting_call;
    public AL4.Ref_obj F_hash_fields;
    public AL4.Ref_obj F_hash_Lfields;
    public string F_Prefix_f="";
    public AL4.DynAStr F_final_n;
    public bool F_made_final_names;
    public AL4.DynAStr F_Enum_items_need_q;
    public AL4.DynAStr F_Structure_fields_need_q;
    public AL4.DynAStr F_Structures_need_q;
    public AL4.DynAStr F_Enums_need_q;
    public AL4.DynAStr F_all_enum_items;
    public AL4.DynAStr F_all_structure_fields;
    public AL4.DynAObjWeak F_all_enums_;
    public AL4.DynAObjWeak F_all_structures_;
    public bool F_Force_any_case;
    public long F_tested_lines;
    public long F_total;
    public long F_untested;
    public AL4.DynAObjWeak F_all_hard_;
    public AL4.DynAInt F_Reused_comments;
    public long F_Max_len_diff;
    /// <summary>
    /// Starts at 3 in Do_init_fields_simple, while F_Max_len_diff starts at 0.
    /// </summary>
    public long F_Max_diff;
    /// <summary>
    /// Casts the inherited write target back to C_Type. On a live object it is the object itself.
    /// On NoneObj_C_Type it is DummyObj_C_Type, so stores made through write never change the
    /// shared none object.
    /// </summary>
    public new C_Type Write {get{ return (C_Type)write; } set { write=value;}}
    public C_Type() {
     // Installs the method dispatcher that the Do property casts back. init_class_C_Type replaces
     // it with Noneclass_C_Type on the none and dummy objects.
     DO=new Methods_C_Type(this);
    }
    /// <summary>
    /// The field steps run in a fixed order: links and write first, then simple defaults, then
    /// collections. The returned hard link is the caller's reference to the new object.
    /// </summary>
    new public static Ref_obj New() {
     C_Type X=new C_Type();
     X.hard_link=new Ref_obj(X,0);
     X.weak_link=new Ref_obj(X,1);
     X.Write=X;
     // Sets the dispatcher's This_obj from the weak link, so methods reached through Do can find
     // the object they belong to.
     X.Do.This_obj=X.weak_link.Obj;
     Do_init_fields_simple(X);
     Do_init_fields_not_simple(X);
     return X.hard_link;
    }
    /// <summary>
    /// Also used to reset an existing instance. Most defaults are zero, false or empty, except
    /// F_Tested_by = 100, F_Syntax1_fun = ":" and F_Max_diff = 3.
    /// </summary>
    new public static void Do_init_fields_simple(C_Type Result) {
     Result.F_whole_name="";
     Result.F_Kind=0;
     Result.F_Final_name="";
     Result.F_Compiled=false;
     Result.F_Is_precompiled=false;
     Result.F_Line=0;
     Result.F_Deprecate="";
     Result.F_base_line=0;
     Result.F_Has_descendant=false;
     Result.F_Has_instances=false;
     Result.F_Path="";
     Result.F_Tested_by=100;
     Result.F_Tested_actually=0;
     Result.F_Anyway=false;
     Result.F_Tested=false;
     Result.F_Was_changed=false;
     Result.F_Time_source="";
     Result.F_Total_lines_in_test=0;
     Result.F_Localize_1st_item=0;
     Result.F_Cached_parameters=0;
     Result.F_Not_for_test=false;
     Result.F_Type_total_index=0;
     Result.F_Original_type_index=0;
     Result.F_Line_continue=0;
     Result.F_Pos_cont=0;
     Result.F_Count_stored=0;
     Result.F_store_file_size=0;
     Result.F_store_hash=0;
     Result.F_Line_class=0;
     Result.F_precompiling=false;
     Result.F_Syntax1_fun=":";
     Result.F_History_present=false;
     Result.F_corresponded=false;
     Result.F_Disable_collecting_call=false;
     Result.F_Prefix_f="";
     Result.F_made_final_names=false;
     Result.F_Force_any_case=false;
     Result.F_tested_lines=0;
     Result.F_total=0;
     Result.F_untested=0;
     Result.F_Max_len_diff=0;
     Result.F_Max_diff=3;
    }
    /// <summary>
    /// Each collection is given the none object of its element class as its placeholder, and single
    /// references start at a none object. Reading NoneObj_X.hard_link throws NullReferenceException
    /// if that class's init method has not yet run.
    /// </summary>
    new public static void Do_init_fields_not_simple(C_Type Result) {
     Result.F_Names=new DynAStr();
     Result.F_Names_low=new DynAStr();
     Result.F_Items=new DynAObjHard (C_Var.NoneObj_C_Var.hard_link);
     Result.F_Sets_constants_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_Constant_expr=new DynAObjHard (C_Expr.NoneObj_C_Expr.hard_link);
     Result.F_Enums_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_Structures_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_Const=new DynAObjHard (C_Var.NoneObj_C_Var.hard_link);
     Result.F_Method=new DynAObjHard (C_Fun.NoneObj_C_Fun.hard_link);
     Result.F_Sorted_method=new DynAObjHard (C_Fun.NoneObj_C_Fun.hard_link);
     Result.F_Field=new DynAObjHard (C_Var.NoneObj_C_Var.hard_link);
     Result.F_Removed_method=new DynAObjHard (C_Fun.NoneObj_C_Fun.hard_link);
     Result.F_Construct=C_Fun.NoneObj_C_Fun.hard_link;
     Result.F_Destruct=C_Fun.NoneObj_C_Fun.hard_link;
     Result.F_Specified_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_Outer_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_Base_=NoneObj_C_Type.hard_link;
     Result.F_In_class_=NoneObj_C_Type.hard_link;
     Result.F_Create_base=C_Assign.NoneObj_C_Assign.hard_link;
     Result.F_Init=new DynAObjHard (C_Var.NoneObj_C_Var.hard_link);
     Result.F_Modifiers=new FixABool(18);
     Result.F_Detected=new FixABool(18);
     Result.F_Import_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_Debug_import_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_Friends=new DynAStr();
     Result.F_Back_import_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_Used_imports_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_Ending_lines=new DynAStr();
     Result.F_Test_import_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_Test=new DynAObjHard (C_Fun.NoneObj_C_Fun.hard_link);
     Result.F_Localize_n=new DynAStr();
     Result.F_Localize_s=new DynAObjHard (C_Expr.NoneObj_C_Expr.hard_link);
     Result.F_Localize_line=new DynAInt();
     Result.F_Table=new DynAObjHard (C_Table.NoneObj_C_Table.hard_link);
     Result.F_Last_fun=C_Fun.NoneObj_C_Fun.hard_link;
     Result.F_Last_var=C_Var.NoneObj_C_Var.hard_link;
     Result.F_Generate_info=new DynAStr();
     Result.F_Ex_info=new DynAStr();
     Result.F_Parse=C_Parser.NoneObj_C_Parser.hard_link;
     Result.F_all_comment=new DynAStr();
     Result.F_all_field_fun=new DynAStr();
     Result.F_all_enum_structures=new DynAStr();
     Result.F_hash_types=C_Hash_names.NoneObj_C_Hash_names.hard_link;
     Result.F_hash_Ltypes=C_Hash_names.NoneObj_C_Hash_names.hard_link;
     Result.F_hash_enums=C_Hash_names.NoneObj_C_Hash_names.hard_link;
     Result.F_hash_fields=C_Hash_names.NoneObj_C_Hash_names.hard_link;
     Result.F_hash_Lfields=C_Hash_names.NoneObj_C_Hash_names.hard_link;
     Result.F_final_n=new DynAStr();
     Result.F_Enum_items_need_q=new DynAStr();
     Result.F_Structure_fields_need_q=new DynAStr();
     Result.F_Structures_need_q=new DynAStr();
     Result.F_Enums_need_q=new DynAStr();
     Result.F_all_enum_items=new DynAStr();
     Result.F_all_structure_fields=new DynAStr();
     Result.F_all_enums_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_all_structures_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_all_hard_=new DynAObjWeak(NoneObj_C_Type.hard_link);
     Result.F_Reused_comments=new DynAInt();
    }
    /// <summary>
    /// Builds a bare instance: the hard link gets 2 instead of 0, and neither field initializer
    /// runs, so every collection field stays null. init_class_C_Type uses it for the none and dummy
    /// objects, which never hold members.
    /// </summary>
    new public static Ref_obj New_nofields() {
     C_Type X=new C_Type();
     X.hard_link=new Ref_obj(X,2);
     X.weak_link=new Ref_obj(X,1);
     X.Write=X;
     X.Do.This_obj=X.weak_link.Obj;
     return X.hard_link;
    }
    /// <summary>
    /// A full New instance that is then registered through Owned_by as owned by the given object.
    /// </summary>
    new public static Ref_obj New_owned(Ref_obj owner) {
     Ref_obj X=New();
     X.Obj.Owned_by(owner);
     return X;
    }
 /// <summary>
 /// Base offset of this class's entries in AL4_system.Localize_str. M_Erecur reads entry 26+53 =
 /// 79, M_EImportItself reads 80, and M_handle_array_param reads 92+53 = 145.
 /// </summary>
 public static  int First_localize_item_C_Type = 53;
 public static  C_Type  NoneObj_C_Type ;
 /// <summary>
 /// Creates the shared none object and a second dummy object. Writes aimed at the none object go to
 /// the dummy. Both get Noneclass_C_Type in place of the normal method set.
 /// </summary>
 public static  void init_class_C_Type() {
  NoneObj_C_Type=((C_Type)New_nofields().Obj);
  NoneObj_C_Type.hard_link.Count=(-(1));
  NoneObj_C_Type.Is_NONE_object=true;
  DummyObj_C_Type=((C_Type)New_nofields().Obj);
  // Points the none object's write target at the dummy, so code that writes through write without
  // first checking for none changes only the dummy.
  NoneObj_C_Type.write=DummyObj_C_Type;
  NoneObj_C_Type.DO=new Noneclass_C_Type(NoneObj_C_Type);
  DummyObj_C_Type.DO=new Noneclass_C_Type(DummyObj_C_Type);
 }
 public override AL4.Ref_obj NONE_obj_instance(){ return NoneObj_C_Type.hard_link;}
 public static  C_Type  DummyObj_C_Type ;
 public static  string [] Names_E_kind_type = new string []{"'BOOL'","'INT'","'REAL'","'STR'","'ENUM'","'CLASS'","'STRUCTURE'"};
 /// <summary>
 /// Eighteen modifier names, matching the 18 slots of F_Modifiers and F_Detected.
 /// M_Init_system_types sets slot 0, whose name here is 'ABSTRACT'.
 /// </summary>
 public static  string [] Names_E_class_mod = new string []{"'ABSTRACT'","'NATIVE'","'BAD'","'BITWISE'","'BYTES'","'DESTRUCTORS'","'RECURSIVE'","'INFINITE'","'UNTESTED'","'TESTED'","'STOPPING'","'OPERATORS'","'OPERATIONS'","'INT64_REQUIRED'","'INT64_DESIRED'","'DEPRECATED'","'ABANDONED'","'SAFE'"};
 public  Methods_C_Type Do { get { return (Methods_C_Type) DO; } }
 public override AL4.AL4_object NONE_base_obj(){ return null;}
    /// <summary>
    /// Creates seven built-in types on the compiler X_C, in this order: bool, byte, int, real,
    /// string, the object root and the enum root. Each one follows the same steps: New, add its
    /// spellings, set kind, set the final name and indices, then CONSTRUCT. Bool through string get
    /// total and original indices 1 to 5. The object root gets original index 0, and the enum root
    /// gets -1 and no final name.
    /// </summary>
    public static void M_Init_system_types(Ref_obj X_C) {try{
     // The new object is stored through the compiler's write target but read back through X_C.Obj.
     // The two are the same object unless X_C is a none object.
     Object_assign_hard( ref ((C_Compiler)X_C.Obj.write).F_TYPE_BOOL,New().Obj);
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BOOL.Obj.write).F_Names.Add("{bool}");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BOOL.Obj.write).F_Names.Add("{boolean}");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BOOL.Obj.write).F_Kind=0;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BOOL.Obj.write).F_Final_name="bool";
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BOOL.Obj.write).F_Type_total_index=1;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BOOL.Obj.write).F_Original_type_index=1;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BOOL.Obj).Do.CONSTRUCT();
     Object_assign_hard( ref ((C_Compiler)X_C.Obj.write).F_TYPE_BYTE,New().Obj);
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BYTE.Obj.write).F_Names.Add("{byte}");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BYTE.Obj.write).F_Names.Add("{byte_8_bits}");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BYTE.Obj.write).F_Kind=4;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BYTE.Obj.write).F_Final_name="byte";
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BYTE.Obj.write).F_Type_total_index=2;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BYTE.Obj.write).F_Original_type_index=2;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_BYTE.Obj).Do.CONSTRUCT();
     Object_assign_hard( ref ((C_Compiler)X_C.Obj.write).F_TYPE_INT,New().Obj);
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_INT.Obj.write).F_Names.Add("INT");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_INT.Obj.write).F_Names.Add("INTEGER");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_INT.Obj.write).F_Kind=1;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_INT.Obj.write).F_Final_name="int";
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_INT.Obj.write).F_Type_total_index=3;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_INT.Obj.write).F_Original_type_index=3;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_INT.Obj).Do.CONSTRUCT();
     Object_assign_hard( ref ((C_Compiler)X_C.Obj.write).F_TYPE_REAL,New().Obj);
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_REAL.Obj.write).F_Names.Add("REAL");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_REAL.Obj.write).F_Kind=2;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_REAL.Obj.write).F_Final_name="double";
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_REAL.Obj.write).F_Type_total_index=4;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_REAL.Obj.write).F_Original_type_index=4;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_REAL.Obj).Do.CONSTRUCT();
     Object_assign_hard( ref ((C_Compiler)X_C.Obj.write).F_TYPE_STR,New().Obj);
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_STR.Obj.write).F_Names.Add("STR");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_STR.Obj.write).F_Names.Add("STRING");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_STR.Obj.write).F_Kind=3;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_STR.Obj.write).F_Final_name="string";
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_STR.Obj.write).F_Type_total_index=5;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_STR.Obj.write).F_Original_type_index=5;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_STR.Obj).Do.CONSTRUCT();
     // Modifier slot 0 is set on the object root, and only there. It is also the only built-in
     // type whose final name is the runtime base class AL4_object.
     Object_assign_hard( ref ((C_Compiler)X_C.Obj.write).F_TYPE_OBJ,New().Obj);
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_OBJ.Obj.write).F_Names.Add("{}");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_OBJ.Obj.write).F_Names.Add("{Object}");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_OBJ.Obj.write).F_Kind=5;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_OBJ.Obj.write).F_Modifiers.set_bool(0,true);
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_OBJ.Obj.write).F_Final_name="AL4_object";
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_OBJ.Obj.write).F_Original_type_index=0;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_OBJ.Obj).Do.CONSTRUCT();
     // The enum root shares the name "{}" with the object root and kind 4 with byte. Its original
     // index of -1 sets it apart.
     Object_assign_hard( ref ((C_Compiler)X_C.Obj.write).F_TYPE_ENUM,New().Obj);
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_ENUM.Obj.write).F_Names.Add("{}");
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_ENUM.Obj.write).F_Kind=4;
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_ENUM.Obj.write).F_Original_type_index=(-(1));
     ((C_Type)((C_Compiler)X_C.Obj).F_TYPE_ENUM.Obj).Do.CONSTRUCT();
    }catch (System.OutOfMemoryException P_x) {
     // Only OutOfMemoryException is caught. A nested call rethrows it. At the outermost level the
     // method returns and keeps whichever types were already assigned.
     AL4_system.Any_exception(P_x);
     if(AL4.AL4_system.Recursion_counter>1){throw;}
     return;
    }
   }
    /// <summary>
    /// Compares the string with its upper-cased copy, so "INT" gives true and "Int" gives false. A
    /// string with no letters, such as "_12", also gives true.
    /// </summary>
    public static bool M_Is_uppercase(string X_S) {
     bool Result=false;
     string s_1=C_String_functions.M_Upper(X_S);
     Result=X_S.Equals(s_1);
     return Result;
    }
    /// <summary>
    /// Returns localized entry 79, that is 26 plus the class offset 53.
    /// </summary>
    public static string M_Erecur() {
     string Result="";
     Result=AL4_system.Localize_str[26+First_localize_item_C_Type];
     return Result;
    }
    public static string M_EImportItself() {
     string Result="";
     Result=AL4_system.Localize_str[27+First_localize_item_C_Type];
     return Result;
    }
    public static void M_DONE() {
    }
    /// <summary>
    /// Searches X_B itself first and then each base through F_Base_. At each level, every field's
    /// name list is tested against every name in X_Names, and the first hit returns true. Reaching
    /// the none object ends the walk with false. The depth check throws before the counter is
    /// increased, so the caller's catch and finally deal with it. The outermost call turns the
    /// exception into false.
    /// </summary>
    public static bool M_field_defined_in_base_class(Ref_obj X_B,ArrayStr X_Names) {if(AL4_system.Recursion_counter>AL4_system.Max_recursion_deep){ throw new AL4.TooDeepRecursionException();}
     AL4_system.Recursion_counter++;
     bool Result=false;
     Ref_obj P_A=C_Var.NoneObj_C_Var.hard_link;
     string s_1="";
     try{
     if(AL4_system.Is_none(X_B)){ return Result;}
     int i_2=((C_Type)X_B.Obj).F_Field.Count;int i_desc_2=0;
     for(;i_desc_2<i_2;i_desc_2++){
       Object_assign_hard( ref P_A,((C_Type)X_B.Obj).F_Field.get_obj(i_desc_2).Obj);
      // The post-decrement yields the old value, so check_long_operation runs once the counter
      // itself drops below zero. For example, a counter of 0 becomes -1 and triggers the check.
      // The same test appears in every loop in this class.
      if( (((AL4_system.global_activity_counter--)-1))<0){
       AL4.AL4_system.check_long_operation();
      }
     int j_3=X_Names.Count;int j_desc_3=0;
     for(;j_desc_3<j_3;j_desc_3++){
      s_1=X_Names.get_str(j_desc_3);
      if( (((AL4_system.global_activity_counter--)-1))<0){
       AL4.AL4_system.check_long_operation();
      }
      if( ((C_Var)P_A.Obj).F_Names.IndexOf(s_1)>=0){
       Result=true;
       return Result;
      }
     }
     }
     // Recurses one level up the base chain. Every level adds one to Recursion_counter, and the
     // finally block takes it off again.
     Result=M_field_defined_in_base_class(((C_Type)X_B.Obj).F_Base_,X_Names);
     return Result;
    }catch (AL4.TooDeepRecursionException P_x) {
     AL4_system.Any_exception(P_x);
     if(AL4.AL4_system.Recursion_counter>1){throw;}
     return false;
    }
    finally{
     AL4_system.Recursion_counter--;
     // Releases the local hard reference in P_A on every exit path, including the early return
     // from inside the loops.
     P_A.Ref_dec_hard();
    }}
    /// <summary>
    /// Halves the value with integer division until it reaches 0, giving false, or 1, giving true.
    /// The 1001-pass bound is larger than the 63 halvings any long can need, so one of those two
    /// cases always ends the loop.
    /// </summary>
    public static bool M_is_power_of_two(long X_N) {
     bool Result=false;
     long i_p_2=0;
     long i_p_1=0;
     i_p_2=X_N;
     long i_5=0;
     long i_6= 1000;
     i_6++;
     i_p_1=i_5;
     for(;i_p_1<i_6;i_p_1++){
      if( (((AL4_system.global_activity_counter--)-1))<0){
       AL4.AL4_system.check_long_operation();
      }
      if( i_p_2==0){
       return Result;
      }
      if( i_p_2==1){
       Result=true;
       return Result;
      }
      i_p_2=i_p_2/2;
     }
     return Result;
    }
    public static void M_modifier_obj_INIT(Ref_obj X_Field) {
     ((C_Var)X_Field.Obj.write).F_Modifier.set_bool(1,true);
    }
    /// <summary>
    /// Does nothing unless the parser's M_Symbol accepts "[". Otherwise it marks the parameter as
    /// an array and looks at the next character. A '*' marks the array fixed and skips the star. A
    /// '{' marks it fixed, reads a size with M_Scan_type and reports error entry 145. Anything else
    /// leaves a plain array. Every path then waits for "]".
    /// </summary>
    public static void M_handle_array_param(Ref_obj X_P,Ref_obj X_Parse) {
     if( ((C_Parser)X_Parse.Obj).Do.M_Symbol("[")){
      ((C_Var)X_P.Obj.write).F_Is_array=true;
      int case03_exist_3=(-(1));
      string str1_3=((C_Parser)X_Parse.Obj).Do.M_Next_char();
      // Appending '\0' makes an empty string switch on '\0' rather than throw on [0]. The equality
      // checks inside each case then require the whole string to be that single character.
      switch((str1_3+'\0')[0]){
      case '*':
       if( str1_3== "*"){
        case03_exist_3=0;
       }
       break;
      case '{':
       if( str1_3== "{"){
        case03_exist_3=1;
       }
       break;
      }
      int i_3=case03_exist_3;
      switch(i_3){
       case 0:
        ((C_Var)X_P.Obj.write).F_Is_fixed=true;
        ((C_Parser)X_Parse.Obj).Do.M_Skip_char();
        break;

       case 1:
        ((C_Var)X_P.Obj.write).F_Is_fixed=true;
        ((C_Var)X_P.Obj.write).F_Size_n=((C_Parser)X_Parse.Obj).Do.M_Scan_type();
        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[92+First_localize_item_C_Type]);
        break;

      }

      ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
     }
    }
    /// <summary>
    /// Lower-cases both sides and ORs the matches together without stopping early, so the whole
    /// array is always scanned. An empty array gives false. For example, "Int" against {"INT"}
    /// gives true.
    /// </summary>
    public static bool M_name_in_nocase(string X_Name, ArrayStr X_A) {
     bool Result=false;
     string s_2="";
     string s2_2="";
     s_2=C_String_functions.M_Lower(X_Name);
     int i_5=X_A.Count;int i_desc_5=0;
     for(;i_desc_5<i_5;i_desc_5++){
      s2_2=X_A.get_str(i_desc_5);
      if( (((AL4_system.global_activity_counter--)-1))<0){
       AL4.AL4_system.check_long_operation();
      }
      Result=Result || C_String_functions.M_Lower(s2_2).Equals(s_2);
     }
     return Result;
    }
    /// <summary>
    /// Strips a numeric suffix after the last underscore. If there is no underscore, or any
    /// character after it is not a digit, the name comes back unchanged. For "item_12" the
    /// underscore is at 4 and both following characters are digits, so Substring is called with 0
    /// and 3. A trailing underscore with nothing after it also leads to the cut.
    /// </summary>
    public static string M_remove_ending_index(string X_Name) {
     string Result="";
     long i_p_1=0;
     long i_5=0;
     Result=X_Name;
     i_p_1=C_String_functions.M_Find_last(X_Name,"_");
     if( i_p_1<0){
      return Result;
     }
     long i_6=i_p_1+1;
     long i_7=X_Name.Length-1;
     i_7++;
     i_5=i_6;
     for(;i_5<i_7;i_5++){
      if( (((AL4_system.global_activity_counter--)-1))<0){
       AL4.AL4_system.check_long_operation();
      }
      if( AL4.AL4_system.Single_symbol(X_Name,(int)i_5).Length<=0 || "0123456789".IndexOf(AL4.AL4_system.Single_symbol(X_Name,(int)i_5))<0){
       return Result;
      }
     }
     Result=AL4.AL4_system.Substring(X_Name, 0,(int)(i_p_1-1));
     return Result;
    }
    /// <summary>
    /// Adds the type of each direct field of X_St to X_All_t, skipping types already in the list.
    /// Field types that are themselves structures are not expanded.
    /// </summary>
    public static void M_add_types_of_struc(Ref_obj X_St, ArrayObjHard X_All_t) {
     Ref_obj P_A=C_Var.NoneObj_C_Var.hard_link;
     try{
     try{
     int i_2=((C_Type)X_St.Obj).F_Field.Count;int i_desc_2=0;
     for(;i_desc_2<i_2;i_desc_2++){
       Object_assign_hard( ref P_A,((C_Type)X_St.Obj).F_Field.get_obj(i_desc_2).Obj);
      if( (((AL4_system.global_activity_counter--)-1))<0){
       AL4.AL4_system.check_long_operation();
      }
      if( X_All_t.IndexOf(((C_Var)P_A.Obj).F_Type_)<0){
       X_All_t.Add(((C_Var)P_A.Obj).F_Type_);
      }
     }
    }catch (System.OutOfMemoryException P_x) {
     AL4_system.Any_exception(P_x);
     if(AL4.AL4_system.Recursion_counter>1){throw;}
     return;
    }
     }finally{
      P_A.Ref_dec_hard();
     }
    }
    /// <summary>
    /// Returns 2 when tested reaches or passes total, and 6 otherwise. For example, 5 of 5 and 0 of
    /// 0 both give 2, and 4 of 5 gives 6.
    /// </summary>
    public static byte M_color_depending_on_percentage(long X_Tested, long X_Total) {
     byte Result=0;
     if( X_Tested>=X_Total){
      Result=2;
      return Result;
     }
     Result=6;
     return Result;
    }
    public static Ref_obj M_result_of_type(Ref_obj X_T, Ref_obj X_F) {
     Ref_obj Result=C_Var.NoneObj_C_Var.hard_link;
     Ref_obj P_A=C_Var.NoneObj_C_Var.hard_link;
     try{
     int i_2=((C_Fun)X_F.Obj).F_Local_var.Count;int i_desc_2=0;
     for(;i_desc_2<i_2;i_desc_2++){
       Object_assign_hard( ref P_A,((C_Fun)X_F.Obj).F_Local_var.get_obj(i_desc_2).Obj);
      if( (((AL4_system.global_activity_counter--)-1))<0){
       AL4.AL4_system.check_long_operation();
      }
      if( (!((C_Var)P_A.Obj).F_Is_array && ((C_Var)P_A.Obj).F_Type_.Obj==X_T.Obj)){
       Object_assign_hard( ref Result,P_A.Obj);
       return Result;
      }
     }
     Object_assign_hard( ref Result,C_Var.New().Obj);
     ((C_Var)Result.Obj.write).F_Line=0;
     // The new local's type is held through a weak reference, while the function's F_Local_var
     // list holds the variable itself.
     Object_assign_weak( ref ((C_Var)Result.Obj.write).F_Type_,X_T.Obj);
     ((C_Var)Result.Obj).Do.CONSTRUCT();
     ((C_Fun)X_F.Obj).F_Local_var.Add(Result);
     ((C_Var)Result.Obj).Do.M_Set_final_name("v"+AL4.AL4_system.Str(((C_Fun)X_F.Obj).F_Local_var.Count));
     return Result;
    }catch (System.OutOfMemoryException P_x) {
     AL4_system.Any_exception(P_x);
     if(AL4.AL4_system.Recursion_counter>1){throw;}
     return C_Var.NoneObj_C_Var.hard_link;
    }
    finally{
     P_A.Ref_dec_hard();
    }}
 public static  AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});}}
