/*
 * Starts the program and defines one more class of the object runtime. Main copies the
 * command-line arguments into system parameters and runs every class's init_class_ routine to
 * build its None and Dummy sentinels. It then fills the sentinels' non-simple fields in a second
 * pass and calls M_Main, which builds a compiler object, compiles, and reports the outcome on the
 * console. Objects are held through Ref_obj handles with hard and weak links, and each class pairs
 * with a Methods_ class reached through Do. The statement methods below walk statement trees
 * recursively under a shared recursion counter.
 */
using System;
using System.Security.Cryptography;

using AL4;

namespace AL4_project {
/// <summary>
/// Holds no fields of its own. It carries the program entry point, the start-up sequence and the
/// compile-and-report routine, plus the sentinel and factory plumbing that every runtime class has.
/// </summary>
public class C_AL4_compiler : AL4_object {
  /// <summary>
  /// Base index of this class's entries in AL4_system.Localize_str. M_Main reads the error message
  /// at this index and the success message at the next one.
  /// </summary>
  public static int First_localize_item_C_AL4_compiler = 1;
  public static C_AL4_compiler NoneObj_C_AL4_compiler;
  public static C_AL4_compiler DummyObj_C_AL4_compiler;
  public static FixAStr DATA = new FixAStr(new string[]{""});
  /// <summary>
  /// Hides the base Write with a typed view of the write target. For normal objects this is the
  /// object itself; for the None sentinel it is redirected to the Dummy object, so writes never
  /// land on the shared None instance.
  /// </summary>
  public new C_AL4_compiler Write {
    set { write = value; }
    get { return (C_AL4_compiler)write; }
  }
  /// <summary>
  /// Builds a fully initialised instance and returns its hard link; the caller owns that reference.
  /// The hard link is created with 0 and the weak link with 1. Do.This_obj is pointed at the object
  /// through the weak link, so the methods object does not hold it by a hard reference. Simple
  /// fields are initialised before non-simple ones.
  /// </summary>
  public static Ref_obj New() {
    C_AL4_compiler Result = new C_AL4_compiler();
    Result.hard_link = new Ref_obj(Result,0);
    Result.weak_link = new Ref_obj(Result,1);
    Result.Write = Result;
    Result.Do.This_obj = Result.weak_link.Obj;
    C_AL4_compiler.Do_init_fields_simple(Result);
    C_AL4_compiler.Do_init_fields_not_simple(Result);
    return Result.hard_link;
  } // New
  /// <summary>
  /// Empty because the class declares no fields; it is kept so that every class offers the same
  /// two-stage field initialisation.
  /// </summary>
  public static void Do_init_fields_simple(C_AL4_compiler Result) {
  } // Do_init_fields_simple
  public static void Do_init_fields_not_simple(C_AL4_compiler Result) {
  } // Do_init_fields_not_simple
  /// <summary>
  /// Like New, but passes 2 instead of 0 for the hard link and skips both field-init routines.
  /// init_class_ uses it to build sentinels, whose non-simple fields Main fills later.
  /// </summary>
  public static Ref_obj New_nofields() {
    C_AL4_compiler Result = new C_AL4_compiler();
    Result.hard_link = new Ref_obj(Result,2);
    Result.weak_link = new Ref_obj(Result,1);
    Result.Write = Result;
    Result.Do.This_obj = Result.weak_link.Obj;
    return Result.hard_link;
  } // New_nofields
  /// <summary>
  /// Creates an instance with New and registers it as owned by the given reference before returning
  /// the hard link.
  /// </summary>
  public static Ref_obj New_owned(Ref_obj owner) {
    Ref_obj objRef = New();
    objRef.Obj.Owned_by(owner);
    return objRef;
  } // New_owned
  /// <summary>
  /// Must run before any use of NoneObj_C_AL4_compiler, including THIS on a methods object that has
  /// no This_obj.
  /// </summary>
  public static void init_class_C_AL4_compiler() {
    NoneObj_C_AL4_compiler = (C_AL4_compiler)New_nofields().Obj;
    // Sets the sentinel's hard count to -1 so that it stands apart from ordinary counted objects.
    NoneObj_C_AL4_compiler.hard_link.Count = -1;
    NoneObj_C_AL4_compiler.Is_NONE_object = true;
    DummyObj_C_AL4_compiler = (C_AL4_compiler)New_nofields().Obj;
    // Routes writes made through the None sentinel's Write to the Dummy object. Code that assigns
    // fields on a None target therefore changes only the throwaway Dummy.
    NoneObj_C_AL4_compiler.write = DummyObj_C_AL4_compiler;
    // Both sentinels get Noneclass methods, whose Erase does nothing.
    NoneObj_C_AL4_compiler.DO = new Noneclass_C_AL4_compiler(NoneObj_C_AL4_compiler);
    DummyObj_C_AL4_compiler.DO = new Noneclass_C_AL4_compiler(DummyObj_C_AL4_compiler);
  } // init_class_C_AL4_compiler
  /// <summary>
  /// Returns null because this class has no ancestor sentinel below AL4_object.
  /// </summary>
  public override AL4_object NONE_base_obj() {
    return null;
  } // NONE_base_obj
  /// <summary>
  /// Lets generic code get this class's None instance from any object of it.
  /// </summary>
  public override Ref_obj NONE_obj_instance() {
    return NoneObj_C_AL4_compiler.hard_link;
  } // NONE_obj_instance
  /// <summary>
  /// Order matters: arguments are recorded first, then every class's init_class_ creates its
  /// sentinels, and only after all of them have run does the Do_init_fields_not_simple pass fill
  /// those sentinels. A Stop raised in M_Main is reported; any other exception propagates out of
  /// Main.
  /// </summary>
  [STAThread]
  static void Main(string[] args) {
    // Each argument is appended in order, so System_parameters mirrors args before any class
    // initialisation runs.
    for (int i = 0; i < args.Length; i++) {
      AL4_system.System_parameters.Add(args[i]);
    }
    AL4_object.init_class_AL4_object();
    init_class_C_AL4_compiler();
    C_Basic_types.init_class_C_Basic_types();
    C_Compiler.init_class_C_Compiler();
    C_Console.init_class_C_Console();
    C_Localize_str.init_class_C_Localize_str();
    C_System_functions.init_class_C_System_functions();
    C_String_functions.init_class_C_String_functions();
    C_File_path.init_class_C_File_path();
    C_Text_file.init_class_C_Text_file();
    C_Mathematics.init_class_C_Mathematics();
    C_Date_time.init_class_C_Date_time();
    C_Type.init_class_C_Type();
    C_Text_parser.init_class_C_Text_parser();
    C_Parser.init_class_C_Parser();
    C_Var.init_class_C_Var();
    C_Expr.init_class_C_Expr();
    C_Fun.init_class_C_Fun();
    C_Statement.init_class_C_Statement();
    C_Assign.init_class_C_Assign();
    C_Case.init_class_C_Case();
    C_For.init_class_C_For();
    C_Generator.init_class_C_Generator();
    C_Log_html.init_class_C_Log_html();
    C_Testing.init_class_C_Testing();
    C_Table.init_class_C_Table();
    C_Version.init_class_C_Version();
    C_NATIVE_Console.init_class_C_NATIVE_Console();
    C_NATIVE_Localize_str.init_class_C_NATIVE_Localize_str();
    C_File_stream.init_class_C_File_stream();
    C_Memory_stream_contig.init_class_C_Memory_stream_contig();
    C_Stream.init_class_C_Stream();
    C_Config.init_class_C_Config();
    C_NATIVE_String_functions.init_class_C_NATIVE_String_functions();
    C_Hardware.init_class_C_Hardware();
    C_NATIVE_Mathematics.init_class_C_NATIVE_Mathematics();
    C_NATIVE_Date_time.init_class_C_NATIVE_Date_time();
    C_Source.init_class_C_Source();
    C_Hash_names.init_class_C_Hash_names();
    C_Errors_show.init_class_C_Errors_show();
    C_E_op.init_class_C_E_op();
    C_Local.init_class_C_Local();
    C_Limit.init_class_C_Limit();
    C_Calc_hash.init_class_C_Calc_hash();
    C_Load_source.init_class_C_Load_source();
    C_Statistics.init_class_C_Statistics();
    C_NATIVE_Log_html.init_class_C_NATIVE_Log_html();
    C_Long_int.init_class_C_Long_int();
    C_Colors.init_class_C_Colors();
    C_NATIVE_File_stream.init_class_C_NATIVE_File_stream();
    C_Memory_stream.init_class_C_Memory_stream();
    C_NATIVE_Configuration.init_class_C_NATIVE_Configuration();
    C_NATIVE_Hardware.init_class_C_NATIVE_Hardware();
    C_NATIVE_Long_int.init_class_C_NATIVE_Long_int();
    C_Sorting.init_class_C_Sorting();
    // Nested structure classes are initialised after all top-level classes.
    C_File_path.St_file_detail.init_class_St_file_detail();
    C_Date_time.St_date_time.init_class_St_date_time();
    C_Parser.St_function_decl.init_class_St_function_decl();
    C_Generator.St_type_options.init_class_St_type_options();
    C_Table.St_join.init_class_St_join();
    C_Hardware.St_memory.init_class_St_memory();
    C_Hardware.St_power_status.init_class_St_power_status();
    C_Hash_names.St_hash_item.init_class_St_hash_item();
    C_Long_int.St_long.init_class_St_long();
    // Second pass over every sentinel pair, None then Dummy. The sentinels were built by
    // New_nofields without field initialisation, and every class's init_class_ has already run by
    // now.
    C_AL4_compiler.Do_init_fields_not_simple(NoneObj_C_AL4_compiler);
    C_AL4_compiler.Do_init_fields_not_simple(DummyObj_C_AL4_compiler);
    C_Basic_types.Do_init_fields_not_simple(C_Basic_types.NoneObj_C_Basic_types);
    C_Basic_types.Do_init_fields_not_simple(C_Basic_types.DummyObj_C_Basic_types);
    C_Compiler.Do_init_fields_not_simple(C_Compiler.NoneObj_C_Compiler);
    C_Compiler.Do_init_fields_not_simple(C_Compiler.DummyObj_C_Compiler);
    C_Console.Do_init_fields_not_simple(C_Console.NoneObj_C_Console);
    C_Console.Do_init_fields_not_simple(C_Console.DummyObj_C_Console);
    C_Localize_str.Do_init_fields_not_simple(C_Localize_str.NoneObj_C_Localize_str);
    C_Localize_str.Do_init_fields_not_simple(C_Localize_str.DummyObj_C_Localize_str);
    C_System_functions.Do_init_fields_not_simple(C_System_functions.NoneObj_C_System_functions);
    C_System_functions.Do_init_fields_not_simple(C_System_functions.DummyObj_C_System_functions);
    C_String_functions.Do_init_fields_not_simple(C_String_functions.NoneObj_C_String_functions);
    C_String_functions.Do_init_fields_not_simple(C_String_functions.DummyObj_C_String_functions);
    C_File_path.Do_init_fields_not_simple(C_File_path.NoneObj_C_File_path);
    C_File_path.Do_init_fields_not_simple(C_File_path.DummyObj_C_File_path);
    C_File_path.St_file_detail.Do_init_fields_not_simple(C_File_path.St_file_detail.NoneObj_St_file_detail);
    C_File_path.St_file_detail.Do_init_fields_not_simple(C_File_path.St_file_detail.DummyObj_St_file_detail);
    C_Text_file.Do_init_fields_not_simple(C_Text_file.NoneObj_C_Text_file);
    C_Text_file.Do_init_fields_not_simple(C_Text_file.DummyObj_C_Text_file);
    C_Mathematics.Do_init_fields_not_simple(C_Mathematics.NoneObj_C_Mathematics);
    C_Mathematics.Do_init_fields_not_simple(C_Mathematics.DummyObj_C_Mathematics);
    C_Date_time.Do_init_fields_not_simple(C_Date_time.NoneObj_C_Date_time);
    C_Date_time.Do_init_fields_not_simple(C_Date_time.DummyObj_C_Date_time);
    C_Date_time.St_date_time.Do_init_fields_not_simple(C_Date_time.St_date_time.NoneObj_St_date_time);
    C_Date_time.St_date_time.Do_init_fields_not_simple(C_Date_time.St_date_time.DummyObj_St_date_time);
    C_Type.Do_init_fields_not_simple(C_Type.NoneObj_C_Type);
    C_Type.Do_init_fields_not_simple(C_Type.DummyObj_C_Type);
    C_Text_parser.Do_init_fields_not_simple(C_Text_parser.NoneObj_C_Text_parser);
    C_Text_parser.Do_init_fields_not_simple(C_Text_parser.DummyObj_C_Text_parser);
    C_Parser.Do_init_fields_not_simple(C_Parser.NoneObj_C_Parser);
    C_Parser.Do_init_fields_not_simple(C_Parser.DummyObj_C_Parser);
    C_Parser.St_function_decl.Do_init_fields_not_simple(C_Parser.St_function_decl.NoneObj_St_function_decl);
    C_Parser.St_function_decl.Do_init_fields_not_simple(C_Parser.St_function_decl.DummyObj_St_function_decl);
    C_Var.Do_init_fields_not_simple(C_Var.NoneObj_C_Var);
    C_Var.Do_init_fields_not_simple(C_Var.DummyObj_C_Var);
    C_Expr.Do_init_fields_not_simple(C_Expr.NoneObj_C_Expr);
    C_Expr.Do_init_fields_not_simple(C_Expr.DummyObj_C_Expr);
    C_Fun.Do_init_fields_not_simple(C_Fun.NoneObj_C_Fun);
    C_Fun.Do_init_fields_not_simple(C_Fun.DummyObj_C_Fun);
    C_Statement.Do_init_fields_not_simple(C_Statement.NoneObj_C_Statement);
    C_Statement.Do_init_fields_not_simple(C_Statement.DummyObj_C_Statement);
    C_Assign.Do_init_fields_not_simple(C_Assign.NoneObj_C_Assign);
    C_Assign.Do_init_fields_not_simple(C_Assign.DummyObj_C_Assign);
    C_Case.Do_init_fields_not_simple(C_Case.NoneObj_C_Case);
    C_Case.Do_init_fields_not_simple(C_Case.DummyObj_C_Case);
    C_For.Do_init_fields_not_simple(C_For.NoneObj_C_For);
    C_For.Do_init_fields_not_simple(C_For.DummyObj_C_For);
    C_Generator.Do_init_fields_not_simple(C_Generator.NoneObj_C_Generator);
    C_Generator.Do_init_fields_not_simple(C_Generator.DummyObj_C_Generator);
    C_Generator.St_type_options.Do_init_fields_not_simple(C_Generator.St_type_options.NoneObj_St_type_options);
    C_Generator.St_type_options.Do_init_fields_not_simple(C_Generator.St_type_options.DummyObj_St_type_options);
    C_Log_html.Do_init_fields_not_simple(C_Log_html.NoneObj_C_Log_html);
    C_Log_html.Do_init_fields_not_simple(C_Log_html.DummyObj_C_Log_html);
    C_Testing.Do_init_fields_not_simple(C_Testing.NoneObj_C_Testing);
    C_Testing.Do_init_fields_not_simple(C_Testing.DummyObj_C_Testing);
    C_Table.Do_init_fields_not_simple(C_Table.NoneObj_C_Table);
    C_Table.Do_init_fields_not_simple(C_Table.DummyObj_C_Table);
    C_Table.St_join.Do_init_fields_not_simple(C_Table.St_join.NoneObj_St_join);
    C_Table.St_join.Do_init_fields_not_simple(C_Table.St_join.DummyObj_St_join);
    C_Version.Do_init_fields_not_simple(C_Version.NoneObj_C_Version);
    C_Version.Do_init_fields_not_simple(C_Version.DummyObj_C_Version);
    C_NATIVE_Console.Do_init_fields_not_simple(C_NATIVE_Console.NoneObj_C_NATIVE_Console);
    C_NATIVE_Console.Do_init_fields_not_simple(C_NATIVE_Console.DummyObj_C_NATIVE_Console);
    C_NATIVE_Localize_str.Do_init_fields_not_simple(C_NATIVE_Localize_str.NoneObj_C_NATIVE_Localize_str);
    C_NATIVE_Localize_str.Do_init_fields_not_simple(C_NATIVE_Localize_str.DummyObj_C_NATIVE_Localize_str);
    C_File_stream.Do_init_fields_not_simple(C_File_stream.NoneObj_C_File_stream);
    C_File_stream.Do_init_fields_not_simple(C_File_stream.DummyObj_C_File_stream);
    C_Memory_stream_contig.Do_init_fields_not_simple(C_Memory_stream_contig.NoneObj_C_Memory_stream_contig);
    C_Memory_stream_contig.Do_init_fields_not_simple(C_Memory_stream_contig.DummyObj_C_Memory_stream_contig);
    C_Stream.Do_init_fields_not_simple(C_Stream.NoneObj_C_Stream);
    C_Stream.Do_init_fields_not_simple(C_Stream.DummyObj_C_Stream);
    C_Config.Do_init_fields_not_simple(C_Config.NoneObj_C_Config);
    C_Config.Do_init_fields_not_simple(C_Config.DummyObj_C_Config);
    C_NATIVE_String_functions.Do_init_fields_not_simple(C_NATIVE_String_functions.NoneObj_C_NATIVE_String_functions);
    C_NATIVE_String_functions.Do_init_fields_not_simple(C_NATIVE_String_functions.DummyObj_C_NATIVE_String_functions);
    C_Hardware.Do_init_fields_not_simple(C_Hardware.NoneObj_C_Hardware);
    C_Hardware.Do_init_fields_not_simple(C_Hardware.DummyObj_C_Hardware);
    C_Hardware.St_memory.Do_init_fields_not_simple(C_Hardware.St_memory.NoneObj_St_memory);
    C_Hardware.St_memory.Do_init_fields_not_simple(C_Hardware.St_memory.DummyObj_St_memory);
    C_Hardware.St_power_status.Do_init_fields_not_simple(C_Hardware.St_power_status.NoneObj_St_power_status);
    C_Hardware.St_power_status.Do_init_fields_not_simple(C_Hardware.St_power_status.DummyObj_St_power_status);
    C_NATIVE_Mathematics.Do_init_fields_not_simple(C_NATIVE_Mathematics.NoneObj_C_NATIVE_Mathematics);
    C_NATIVE_Mathematics.Do_init_fields_not_simple(C_NATIVE_Mathematics.DummyObj_C_NATIVE_Mathematics);
    C_NATIVE_Date_time.Do_init_fields_not_simple(C_NATIVE_Date_time.NoneObj_C_NATIVE_Date_time);
    C_NATIVE_Date_time.Do_init_fields_not_simple(C_NATIVE_Date_time.DummyObj_C_NATIVE_Date_time);
    C_Source.Do_init_fields_not_simple(C_Source.NoneObj_C_Source);
    C_Source.Do_init_fields_not_simple(C_Source.DummyObj_C_Source);
    C_Hash_names.Do_init_fields_not_simple(C_Hash_names.NoneObj_C_Hash_names);
    C_Hash_names.Do_init_fields_not_simple(C_Hash_names.DummyObj_C_Hash_names);
    C_Hash_names.St_hash_item.Do_init_fields_not_simple(C_Hash_names.St_hash_item.NoneObj_St_hash_item);
    C_Hash_names.St_hash_item.Do_init_fields_not_simple(C_Hash_names.St_hash_item.DummyObj_St_hash_item);
    C_Errors_show.Do_init_fields_not_simple(C_Errors_show.NoneObj_C_Errors_show);
    C_Errors_show.Do_init_fields_not_simple(C_Errors_show.DummyObj_C_Errors_show);
    C_E_op.Do_init_fields_not_simple(C_E_op.NoneObj_C_E_op);
    C_E_op.Do_init_fields_not_simple(C_E_op.DummyObj_C_E_op);
    C_Local.Do_init_fields_not_simple(C_Local.NoneObj_C_Local);
    C_Local.Do_init_fields_not_simple(C_Local.DummyObj_C_Local);
    C_Limit.Do_init_fields_not_simple(C_Limit.NoneObj_C_Limit);
    C_Limit.Do_init_fields_not_simple(C_Limit.DummyObj_C_Limit);
    C_Calc_hash.Do_init_fields_not_simple(C_Calc_hash.NoneObj_C_Calc_hash);
    C_Calc_hash.Do_init_fields_not_simple(C_Calc_hash.DummyObj_C_Calc_hash);
    C_Load_source.Do_init_fields_not_simple(C_Load_source.NoneObj_C_Load_source);
    C_Load_source.Do_init_fields_not_simple(C_Load_source.DummyObj_C_Load_source);
    C_Statistics.Do_init_fields_not_simple(C_Statistics.NoneObj_C_Statistics);
    C_Statistics.Do_init_fields_not_simple(C_Statistics.DummyObj_C_Statistics);
    C_NATIVE_Log_html.Do_init_fields_not_simple(C_NATIVE_Log_html.NoneObj_C_NATIVE_Log_html);
    C_NATIVE_Log_html.Do_init_fields_not_simple(C_NATIVE_Log_html.DummyObj_C_NATIVE_Log_html);
    C_Long_int.Do_init_fields_not_simple(C_Long_int.NoneObj_C_Long_int);
    C_Long_int.Do_init_fields_not_simple(C_Long_int.DummyObj_C_Long_int);
    C_Long_int.St_long.Do_init_fields_not_simple(C_Long_int.St_long.NoneObj_St_long);
    C_Long_int.St_long.Do_init_fields_not_simple(C_Long_int.St_long.DummyObj_St_long);
    C_Colors.Do_init_fields_not_simple(C_Colors.NoneObj_C_Colors);
    C_Colors.Do_init_fields_not_simple(C_Colors.DummyObj_C_Colors);
    C_NATIVE_File_stream.Do_init_fields_not_simple(C_NATIVE_File_stream.NoneObj_C_NATIVE_File_stream);
    C_NATIVE_File_stream.Do_init_fields_not_simple(C_NATIVE_File_stream.DummyObj_C_NATIVE_File_stream);
    C_Memory_stream.Do_init_fields_not_simple(C_Memory_stream.NoneObj_C_Memory_stream);
    C_Memory_stream.Do_init_fields_not_simple(C_Memory_stream.DummyObj_C_Memory_stream);
    C_NATIVE_Configuration.Do_init_fields_not_simple(C_NATIVE_Configuration.NoneObj_C_NATIVE_Configuration);
    C_NATIVE_Configuration.Do_init_fields_not_simple(C_NATIVE_Configuration.DummyObj_C_NATIVE_Configuration);
    C_NATIVE_Hardware.Do_init_fields_not_simple(C_NATIVE_Hardware.NoneObj_C_NATIVE_Hardware);
    C_NATIVE_Hardware.Do_init_fields_not_simple(C_NATIVE_Hardware.DummyObj_C_NATIVE_Hardware);
    C_NATIVE_Long_int.Do_init_fields_not_simple(C_NATIVE_Long_int.NoneObj_C_NATIVE_Long_int);
    C_NATIVE_Long_int.Do_init_fields_not_simple(C_NATIVE_Long_int.DummyObj_C_NATIVE_Long_int);
    C_Sorting.Do_init_fields_not_simple(C_Sorting.NoneObj_C_Sorting);
    C_Sorting.Do_init_fields_not_simple(C_Sorting.DummyObj_C_Sorting);
    // A Stop is passed to Any_exception. Only when it carries a non-empty message is that message
    // printed with a STOP prefix, after which the program waits for Enter so the message stays
    // visible.
    try {
      M_Main();
    } catch (Stop SE) {
      AL4_system.Any_exception(SE);
      if (SE.Stop_message != "") {
        AL4_system.WriteLine("STOP: "+SE.Stop_message);
        Console.ReadLine();
      }
    }
  } // Main
  /// <summary>
  /// Typed view of DO, which the constructor sets to a Methods_C_AL4_compiler bound to this object.
  /// </summary>
  public new Methods_C_AL4_compiler Do {
    get { return (Methods_C_AL4_compiler)DO; }
  }
  public C_AL4_compiler() {
    DO = new Methods_C_AL4_compiler(this);
  }
  /// <summary>
  /// Creates and constructs the compiler, runs M_Compile, and reports the result. When F_Ok2 is set
  /// it returns at once with no message and no colour changes. Otherwise it prints an error or
  /// success line padded to 80 columns and may wait for Enter.
  /// </summary>
  public static void M_Main() {
    // Starts at the None sentinel's link, so the finally block always has a valid reference to
    // release even if New or CONSTRUCT throws.
    Ref_obj OBJA_compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
    string STR_status = "";
    try {
      // Takes a hard reference to the new compiler. The finally below drops it on every exit path,
      // including the early return.
      AL4_object.Object_assign_hard(ref OBJA_compiler,C_Compiler.New().Obj);
      ((C_Compiler)OBJA_compiler.Obj).Do.CONSTRUCT();
      ((C_Compiler)OBJA_compiler.Obj).Do.M_Compile();
      // On this path the console colours are left unchanged and nothing waits for input.
      if (((C_Compiler)OBJA_compiler.Obj).F_Ok2) {
        return;
      }
      C_Console.M_Console_colors(15,2);
      // A positive error count selects the first localized message; zero selects the second.
      if (((C_Compiler)OBJA_compiler.Obj).F_Errors_count > 0) {
        C_Console.M_Console_colors(14,12);
        STR_status = AL4_system.Localize_str[First_localize_item_C_AL4_compiler];
        // Pads the message with spaces to 80 characters. For example, a 30-character message gets
        // 50 spaces. A message longer than 80 gives a negative count, which M_repeat turns into no
        // padding.
        AL4_system.Write(STR_status+M_repeat(" ",80-STR_status.Length));
        Console.ReadLine();
        // IndexOf plus 1 is below 1 only when "linux" is absent from the lowercased platform info.
        // So a second Enter is awaited on every platform whose info does not contain linux.
        if (("linux".Length <= 0) || (C_String_functions.M_Lower(C_System_functions.M_Platform_info()).IndexOf("linux") + 1 < 1)) {
          Console.ReadLine();
        }
      } else {
        STR_status = AL4_system.Localize_str[First_localize_item_C_AL4_compiler+1];
        AL4_system.Write(STR_status+M_repeat(" ",80-STR_status.Length));
        // After a success, the program waits for Enter unless F_Ok_warnings is set.
        if (!((C_Compiler)OBJA_compiler.Obj).F_Ok_warnings) {
          Console.ReadLine();
        }
      }
      // Restores the colours for the paths that printed a message. It is skipped if an exception
      // escapes first.
      C_Console.M_Console_colors(7,0);
    } finally {
      // Releases the hard reference taken above. When no compiler was created, this acts on the
      // None sentinel's link.
      OBJA_compiler.Ref_dec_hard();
    }
  } // M_Main
  public static string M_repeat(string X_S,long X_Count) {
    string Result = "";
    long I = 0;
    long Fin = X_Count;
    Fin++;
    for (I = 1; I <= Fin-1; I++) {
      // Decrements the shared activity counter on each iteration and calls check_long_operation
      // whenever it drops below zero, so long loops keep reporting activity.
      if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {
        AL4_system.check_long_operation();
      }
      Result = Result+X_S;
    }
    return Result;
  } // M_repeat
} // C_AL4_compiler
/// <summary>
/// Methods for the None and Dummy sentinels. Erase is overridden to do nothing, so erasing a
/// sentinel never tears it down.
/// </summary>
public class Noneclass_C_AL4_compiler : Methods_C_AL4_compiler {
  public Noneclass_C_AL4_compiler(C_AL4_compiler obj_this) : base(obj_this) {}
  public override void Erase() {
  } // Erase
} // Noneclass_C_AL4_compiler
public class Methods_C_AL4_compiler : Methods_AL4_object {
  /// <summary>
  /// Falls back to the None sentinel when unbound, so callers never receive null.
  /// </summary>
  public C_AL4_compiler THIS {
    get { return (This_obj == null) ? C_AL4_compiler.NoneObj_C_AL4_compiler : (C_AL4_compiler)This_obj; }
  }
  public Methods_C_AL4_compiler(C_AL4_compiler obj_this) {
    This_obj = obj_this;
  }
  public Methods_C_AL4_compiler() {}
} // Methods_C_AL4_compiler
/// <summary>
/// Shared behaviour for statement nodes. F_Work selects the statement kind, and F_Block_ holds the
/// child statements that the recursive queries walk.
/// </summary>
public class Methods_C_Statement : Methods_AL4_object {
  public new C_Statement THIS {
    get { return (This_obj == null) ? C_Statement.NoneObj_C_Statement : (C_Statement)This_obj; }
  }
  public Methods_C_Statement(C_Statement obj_this) {
    This_obj = obj_this;
  }
  public Methods_C_Statement() {}
  /// <summary>
  /// Numbers each statement as it is constructed. base.CONSTRUCT runs first; then the statement
  /// copies the compiler's F_Total_st, reached through its F_Function_ and M_Compiler, and the
  /// counter is incremented. With a counter of 5, the statement gets 5 and the counter becomes 6.
  /// Both writes go through write, so on a sentinel they land on its Dummy.
  /// </summary>
  public override void CONSTRUCT() {
    base.CONSTRUCT();
    ((C_Statement)THIS.hard_link.Obj.write).F_Total_stmt = ((C_Compiler)((C_Fun)((C_Statement)THIS.hard_link.Obj).F_Function_.Obj).Do.M_Compiler().Obj).F_Total_st;
    ((C_Compiler)((C_Fun)((C_Statement)THIS.hard_link.Obj).F_Function_.Obj).Do.M_Compiler().Obj.write).F_Total_st = ((C_Compiler)((C_Fun)((C_Statement)THIS.hard_link.Obj).F_Function_.Obj).Do.M_Compiler().Obj).F_Total_st+1;
  } // CONSTRUCT
  /// <summary>
  /// Reports whether control always leaves through this statement. Kinds 4, 5 and 7 qualify at
  /// once. Kind 8 qualifies only when the last statement of each child block is itself a jump by
  /// this same test; every other kind returns false.
  /// </summary>
  public virtual bool M_Is_jump() {
    // The depth check happens before the increment and outside the try. The exception therefore
    // lands in the caller's catch, and this frame never changes the counter.
    if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
      throw new TooDeepRecursionException();
    }
    AL4_system.Recursion_counter ++;
    bool Result = false;
    Ref_obj OBJA_i = C_Statement.NoneObj_C_Statement.hard_link;
    try {
      if (AL4_system.ArrayContains(new byte[]{4,5,7},((C_Statement)THIS.hard_link.Obj).F_Work)) {
        Result = true;
        return Result;
      }
      if (((C_Statement)THIS.hard_link.Obj).F_Work == 8) {
        // For kind 8, the children are examined only if the last child has kind 9 or the C_Case
        // condition's type has F_Kind 4. Otherwise the answer is false immediately.
        if (((C_Statement)((C_Statement)THIS.hard_link.Obj).F_Block_.get_obj(((C_Statement)THIS.hard_link.Obj).F_Block_.Count-1).Obj).F_Work != 9) {
          if (((C_Type)((C_Expr)((C_Case)AL4_system.As_obj(THIS.hard_link,C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind != 4) {
            return Result;
          }
        }
        // For example, if every child's block ends in a kind-4 statement, the loop completes and
        // the result is true; one child ending in a non-jump returns false.
        int i = 0;
        int FStop = ((C_Statement)THIS.hard_link.Obj).F_Block_.Count;
        for ( ; i < FStop; i++) {
          AL4_object.Object_assign_hard(ref OBJA_i,((C_Statement)THIS.hard_link.Obj).F_Block_.get_obj(i).Obj);
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {
            AL4_system.check_long_operation();
          }
          // Recurses on the last statement of each child's own block. OBJA_i keeps a hard
          // reference to the child while that check runs.
          if (!((C_Statement)((C_Statement)OBJA_i.Obj).F_Block_.get_obj(((C_Statement)OBJA_i.Obj).F_Block_.Count-1).Obj).Do.M_Is_jump()) {
            return Result;
          }
        }
        Result = true;
      } // if
      return Result;
    } catch (TooDeepRecursionException TDRE) {
      AL4_system.Any_exception(TDRE);
      if (AL4_system.Recursion_counter > 1) {
        throw;
      }
      return false;
    } finally {
      AL4_system.Recursion_counter --;
      OBJA_i.Ref_dec_hard();
    }
  } // M_Is_jump
  /// <summary>
  /// Tells whether this statement or any statement nested in its block calls a function. The
  /// statement's own expressions are checked first by kind, then children depth-first, stopping at
  /// the first true. Uses the same recursion guard and reference release as M_Is_jump.
  /// </summary>
  public virtual bool M_Has_function_calls() {
    if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
      throw new TooDeepRecursionException();
    }
    AL4_system.Recursion_counter ++;
    bool Result = false;
    Ref_obj OBJA_i = C_Statement.NoneObj_C_Statement.hard_link;
    try {
      switch (((C_Statement)THIS.hard_link.Obj).F_Work) {
        // These kinds are treated as C_Assign. The destination is checked before the source, and
        // || skips the source once the destination already has a call.
        case 0:
        case 1:
        case 2:
        case 3:
        case 13:
          Result = ((C_Expr)((C_Assign)AL4_system.As_obj(THIS.hard_link,C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).Do.M_Has_function_calls();
          Result = Result || ((C_Expr)((C_Assign)AL4_system.As_obj(THIS.hard_link,C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).Do.M_Has_function_calls();
          break;
        // These kinds are treated as C_Case, and only their condition expression is inspected
        // here.
        case 8:
        case 10:
        case 11:
          Result = ((C_Expr)((C_Case)AL4_system.As_obj(THIS.hard_link,C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).Do.M_Has_function_calls();
          break;
        // Treated as C_For. The array and both range bounds are checked in order, stopping at the
        // first that has a call.
        case 12:
          Result = ((C_Expr)((C_For)AL4_system.As_obj(THIS.hard_link,C_For.NoneObj_C_For.hard_link).Obj).F_Array.Obj).Do.M_Has_function_calls();
          Result = Result || ((C_Expr)((C_For)AL4_system.As_obj(THIS.hard_link,C_For.NoneObj_C_For.hard_link).Obj).F_Range1.Obj).Do.M_Has_function_calls();
          Result = Result || ((C_Expr)((C_For)AL4_system.As_obj(THIS.hard_link,C_For.NoneObj_C_For.hard_link).Obj).F_Range2.Obj).Do.M_Has_function_calls();
          break;
        // Kind 15 counts as a function call without inspecting any expression.
        case 15:
          Result = true;
          break;
        // These kinds, and any kind not listed, contribute nothing themselves and fall through to
        // the child scan with Result false.
        case 16:
          break;
        case 17:
          break;
        case 18:
          break;
      } // switch
      if (Result) {
        return Result;
      }
      // Reached only when the statement's own expressions had no call. An empty F_Block_ leaves
      // the result false.
      int i = 0;
      int FStop = ((C_Statement)THIS.hard_link.Obj).F_Block_.Count;
      for ( ; i < FStop; i++) {
        AL4_object.Object_assign_hard(ref OBJA_i,((C_Statement)THIS.hard_link.Obj).F_Block_.get_obj(i).Obj);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {
          AL4_system.check_long_operation();
        }
        Result = ((C_Statement)OBJA_i.Obj).Do.M_Has_function_calls();
        if (Result) {
          return Result;
        }
      }
      return Result;
    } catch (TooDeepRecursionException TDRE) {
      AL4_system.Any_exception(TDRE);
      if (AL4_system.Recursion_counter > 1) {
        throw;
      }
      return false;
    } finally {
      AL4_system.Recursion_counter --;
      OBJA_i.Ref_dec_hard();
    }
  } // M_Has_function_calls
  /// <summary>
  /// Debug dump: prints the statement number and the name of its kind. A C_Case with a condition
  /// also prints that expression indented by two spaces. It then blocks until a console line is
  /// read.
  /// </summary>
  public virtual void M_Test_output() {
    AL4_system.Write("------------------- "+AL4_system.Str(((C_Statement)THIS.hard_link.Obj).F_Total_stmt)+" Work == "+C_Statement.Names_E_work[((C_Statement)THIS.hard_link.Obj).F_Work]+"\r\n");
    // As_obj yields the C_Case None sentinel when this statement is not a C_Case, so the Is_none
    // test skips non-case statements.
    if (!AL4_system.Is_none(AL4_system.As_obj(THIS.hard_link,C_Case.NoneObj_C_Case.hard_link))) {
      if (AL4_system.Is_none(((C_Case)AL4_system.As_obj(THIS.hard_link,C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition)==false) {
        ((C_Expr)((C_Case)AL4_system.As_obj(THIS.hard_link,C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).Do.M_Test_output("  ");
      }
    }
    AL4_system.Null_to_EOF(Console.ReadLine());
  } // M_Test_output
  /// <summary>
  /// Drops the weak link to the owning function and clears the child list before base.DESTRUCT. The
  /// same order holds even if the empty try were to throw.
  /// </summary>
  public override void DESTRUCT() {
    try {
    } finally {
      AL4_object.Object_assign_weak(ref THIS.F_Function_,C_Fun.NoneObj_C_Fun);
      THIS.F_Block_.Clear();
      base.DESTRUCT();
    }
  } // DESTRUCT
} // Methods_C_Statement
/// <summary>
/// Assignment statements keep hard references to their destination and source expressions and a
/// weak reference to F_Back_.
/// </summary>
public class Methods_C_Assign : Methods_C_Statement {
  public new C_Assign THIS {
    get { return (This_obj == null) ? C_Assign.NoneObj_C_Assign : (C_Assign)This_obj; }
  }
  public Methods_C_Assign(C_Assign obj_this) {
    This_obj = obj_this;
  }
  public Methods_C_Assign() {}
  /// <summary>
  /// Releases Dest and Source by pointing them at the None expression, and resets the weak F_Back_
  /// link. It then chains to the statement-level DESTRUCT, which clears the function link and
  /// block.
  /// </summary>
  public override void DESTRUCT() {
    try {
    } finally {
      AL4_object.Object_assign_hard(ref THIS.F_Dest,C_Expr.NoneObj_C_Expr);
      AL4_object.Object_assign_hard(ref THIS.F_Source,C_Expr.NoneObj_C_Expr);
      AL4_object.Object_assign_weak(ref THIS.F_Back_,C_Statement.NoneObj_C_Statement);
      base.DESTRUCT();
    }
  } // DESTRUCT
} // Methods_C_Assign
}
