/*
 * Translates Pascal declarations (fields, typed and untyped constants, constant arrays) into
 * AL4-style text, appending each result to the output line F_r at index F_Line of the C_Parser
 * reached through THIS.hard_link. All reading goes through THIS.Do calls that move one shared
 * cursor, so every method expects the cursor at its construct and leaves it just past it, usually
 * after waiting for ";" and calling M_Fin. Type names are read with their inline "{@...}"
 * annotations by M_scan_pascal_type and then mapped by M_type_convert. That mapping uses built-in
 * names, imported units and a conversion table cached on the parser. Literal scanners read
 * strings, hexadecimal numbers and decimal numbers. A separate check compares a declaration with
 * its header after whitespace normalization.
 */
using System;
using AL4;

namespace AL4_project {
  public partial class Methods_C_Parser : Methods_C_Text_parser
  {
    /// <summary>
    /// Called with the field's names already in X_names and the cursor before the ":". Appends
    /// "TYPE Name" to the current output line and consumes through the ";". "array of T" becomes
    /// "TYPE Name[]", and "array[0..N] of T" becomes "TYPE Name[N+1]" because the Pascal upper
    /// bound is inclusive.
    /// </summary>
    public virtual void M_declare_1_field(bool X_Is_public, AL4.ArrayStr X_names)
    {
    {
    string Field_name = "";
    string Field_type = "";
    long Array_size = 0L;
    string Converted_type = "";
    string Unit_prefix = "";
    try
    {
    THIS.Do.M_Wait(":");
    // In from_kol mode a last name under 8 characters gets a longer variant added: "x" adds
    // "x_field_var", and a name ending in "_" such as "x_" adds "x_fields_var_".
    if (((C_Parser)THIS.hard_link.Obj).F_from_kol && X_names.get_str(X_names.Count - 1).Length < 8) {
    if ("_".Equals(AL4_system.Single_symbol(X_names.get_str(X_names.Count - 1), X_names.get_str(X_names.Count - 1).Length - 1))) {
    X_names.Add(X_names.get_str(X_names.Count - 1) + "fields_var_");
    } else {
    X_names.Add(X_names.get_str(X_names.Count - 1) + "_field_var");
    }
    }
    // Public fields take the first name with its first character upper-cased, followed by whatever
    // the whole name has beyond that first name.
    if (X_Is_public) {
    Field_name = C_String_functions.M_Upper(AL4_system.Single_symbol(X_names.get_str(0), 0)) + AL4_system.Substring(X_names.get_str(0), 1, X_names.get_str(0).Length - 1) + C_String_functions.M_Remove_starting(C_Text_parser.M_Whole_name_of(X_names), X_names.get_str(0));
    } else {
    Field_name = C_Text_parser.M_Whole_name_of(X_names);
    }
    if (THIS.Do.M_token("array")) {
    if (THIS.Do.M_token("of")) {
    Field_type = THIS.Do.M_scan_pascal_type();
    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + THIS.Do.M_type_convert(Field_type) + " " + Field_name + "[]");
    THIS.Do.M_Wait(";");
    THIS.Do.M_Fin();
    return;
    }
    // Only a zero lower bound is accepted; the tokens "[", "0" and ".." must appear in this order.
    THIS.Do.M_Wait("[");
    THIS.Do.M_Wait("0");
    THIS.Do.M_Wait("..");
    THIS.Do.M_Skip_sp();
    // The upper bound must begin with a digit; otherwise a localized error is reported.
    if (THIS.Do.M_Next_char().Length > 0 && "0123456789".IndexOf(THIS.Do.M_Next_char()) >= 0) {
    Array_size = THIS.Do.M_Number();
    } else {
    THIS.Do.M_Err(AL4.AL4_system.Localize_str[27 + C_Parser.First_localize_item_C_Parser]);
    }
    THIS.Do.M_Wait("]");
    THIS.Do.M_Wait("of");
    Field_type = THIS.Do.M_scan_pascal_type();
    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + THIS.Do.M_type_convert(Field_type) + " " + Field_name + "[" + AL4_system.Str((double)(Array_size + 1L)) + "]");
    THIS.Do.M_Wait(";");
    THIS.Do.M_Fin();
    return;
    }
    Field_type = THIS.Do.M_scan_pascal_type();
    Converted_type = THIS.Do.M_type_convert(Field_type);
    // A converted type with a suffix, such as "INT[]", is split so that the suffix follows the
    // name: "INT Name[]".
    if ("[".Length > 0 && Converted_type.IndexOf("[") >= 0) {
    Unit_prefix = AL4_system.Substring(Converted_type, Converted_type.IndexOf("["), Converted_type.Length - 1);
    Converted_type = C_String_functions.M_Remove_ending(Converted_type, Unit_prefix);
    } else if ("STR".Equals(Converted_type) && THIS.Do.M_Symbol("[")) {
    THIS.Do.M_Skip_to("]");
    THIS.Do.M_Wait("]");
    }
    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + Converted_type + " " + Field_name + Unit_prefix);
    THIS.Do.M_Wait(";");
    THIS.Do.M_Fin();
    }
    catch (System.OutOfMemoryException _e) {
      AL4_system.Any_exception(_e);
      if (AL4_system.Recursion_counter > 1) {
        throw;
      }
    }
    }
    }
    /// <summary>
    /// Reads a type name, optionally qualified as "unit.name", and applies any "{@...}" annotation
    /// that refines it. The result is still a source name, possibly with "[*]" or "[]" added, ready
    /// for M_type_convert.
    /// </summary>
    public virtual string M_scan_pascal_type()
    {
    string[] RET5_s;
    {
    string Ret = "";
    string Index_of_range = "";
    Ret = THIS.Do.M_Ident();
    if (THIS.Do.M_Symbol(".")) {
    Ret = Ret + "." + THIS.Do.M_Ident();
    }
    // Both string-list names collapse to "tstringlist"; a following "{@[*]}" marks it
    // "tstringlist[*]".
    RET5_s = new string[2] { "tstringlist", "pstrlist" };
    if (AL4.AL4_system.ArrayContains(RET5_s, Ret)) {
    if (THIS.Do.M_Symbol("{@[*]}")) {
    Ret = "tstringlist[*]";
    } else {
    Ret = "tstringlist";
    }
    return Ret;
    }
    // A list annotated with its element type returns that type: "tlist {@tfoo[*]}" gives
    // "tfoo[*]", and "tlist {@tfoo[]}" gives "tfoo[]".
    if ("tlist".Equals(Ret) && THIS.Do.M_Symbol("{@")) {
    Ret = THIS.Do.M_Ident();
    THIS.Do.M_Wait("[");
    if (THIS.Do.M_Symbol("*")) {
    Index_of_range = "[*]";
    } else {
    Index_of_range = "[]";
    }
    THIS.Do.M_Wait("]");
    THIS.Do.M_Wait("}");
    Ret = Ret + Index_of_range;
    return Ret;
    }
    // For any other type, an annotation "{@name}" or "{@name[]}" replaces the declared name; a "["
    // must be closed right away.
    if (THIS.Do.M_Symbol("{@")) {
    Ret = THIS.Do.M_Ident();
    if (THIS.Do.M_Symbol("[")) {
    THIS.Do.M_Wait("]");
    Ret = Ret + "[]";
    }
    THIS.Do.M_Wait("}");
    }
    return Ret;
    }
    }
    /// <summary>
    /// Maps a scanned type name to the output type name. A trailing "[...]" is split off first and
    /// re-appended at the end, so "integer[]" becomes "INT[]".
    /// </summary>
    public virtual string M_type_convert(string X_Type)
    {
    {
    string Ret = "";
    string Unit_prefix = "";
    string Type = "";
    AL4.DynAStr Parts = new AL4.DynAStr();
    string Delphi_to_convert = "";
    string Convert_text = "";
    string File_path = "";
    AL4.DynAStr Convert_file = new AL4.DynAStr();
    AL4.DynAStr Convert_words = new AL4.DynAStr();
    string Convert_line = "";
    string Convert_from = "";
    try
    {
    Type = X_Type;
    if ("[".Length > 0 && Type.IndexOf("[") >= 0) {
    Unit_prefix = AL4_system.Substring(Type, Type.IndexOf("["), Type.Length - 1);
    Type = AL4_system.Substring(Type, 0, Type.IndexOf("[") - 1);
    }
    // Built-in types map to five target names: all the listed integer types become INT, and single
    // and double both become REAL.
    int RET1_Switch_value = -1;
    string _Switch0_value0 = Type;
    if (_Switch0_value0 == "boolean") {
    RET1_Switch_value = 0;
    } else if (_Switch0_value0 == "byte") {
    RET1_Switch_value = 1;
    } else if (_Switch0_value0 == "integer") {
    RET1_Switch_value = 2;
    } else if (_Switch0_value0 == "smallint") {
    RET1_Switch_value = 2;
    } else if (_Switch0_value0 == "shortint") {
    RET1_Switch_value = 2;
    } else if (_Switch0_value0 == "word") {
    RET1_Switch_value = 2;
    } else if (_Switch0_value0 == "dword") {
    RET1_Switch_value = 2;
    } else if (_Switch0_value0 == "cardinal") {
    RET1_Switch_value = 2;
    } else if (_Switch0_value0 == "single") {
    RET1_Switch_value = 3;
    } else if (_Switch0_value0 == "double") {
    RET1_Switch_value = 3;
    } else if (_Switch0_value0 == "string") {
    RET1_Switch_value = 4;
    }
    switch (RET1_Switch_value) {
    case 0:
    {
    Ret = "BOOL";
    }
    break;
    case 1:
    {
    Ret = "BYTE";
    }
    break;
    case 2:
    {
    Ret = "INT";
    }
    break;
    case 3:
    {
    Ret = "REAL";
    }
    break;
    case 4:
    {
    Ret = "STR";
    }
    break;
    default:
    {
    // Qualified names become "{Unit}.{name}": the unit part is capitalized and the type part loses
    // its first character, so "classes.tlist" yields "{Classes}.{list}".
    if (".".Length > 0 && Type.IndexOf(".") >= 0) {
    Parts.Delete_range(0, 2147483647L);
    C_String_functions.M_Split(Parts, Type, ".");
    Ret = "{" + C_String_functions.M_Upper(AL4_system.Single_symbol(Parts.get_str(0), 0)) + AL4_system.Substring(Parts.get_str(0), 1, Parts.get_str(0).Length - 1) + "}.{" + AL4_system.Substring(Parts.get_str(1), 1, Parts.get_str(1).Length - 1) + "}";
    return Ret;
    }
    // Other types must start with "t", or with "p" in from_kol mode; otherwise an error naming the
    // type is reported. The first character is dropped in every case.
    if (!"t".Equals(AL4_system.Single_symbol(Type, 0))) {
    if (!((C_Parser)THIS.hard_link.Obj).F_from_kol || !"p".Equals(AL4_system.Single_symbol(Type, 0))) {
    THIS.Do.M_Err(AL4.AL4_system.Localize_str[28 + C_Parser.First_localize_item_C_Parser] + ": " + Type);
    }
    }
    Type = AL4_system.Substring(Type, 1, Type.Length - 1);
    int RET2_node = 0;
    // A type that matches an imported unit entry is emitted as "{Name}" with its first letter
    // upper-cased; entries stored in braces are compared without them.
    for (int Im = 0, I_m = ((C_Parser)THIS.hard_link.Obj).F_imported_units.Count; Im < I_m; Im++) {
    Delphi_to_convert = ((C_Parser)THIS.hard_link.Obj).F_imported_units.get_str(Im);
    // The global activity counter is decremented on each pass, and check_long_operation runs once
    // it goes negative; every loop below follows the same pattern.
    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
    AL4.AL4_system.check_long_operation();
    }
    if ("{".Equals(AL4_system.Single_symbol(Delphi_to_convert, 0))) {
    Delphi_to_convert = AL4_system.Substring(Delphi_to_convert, 1, Delphi_to_convert.Length - 1 - 1);
    }
    if (Delphi_to_convert.Equals(Type)) {
    RET2_node = 34;
    break;
    }
    }
    if (RET2_node == 34) {
    Ret = "{" + C_String_functions.M_Upper(AL4_system.Single_symbol(Type, 0)) + AL4_system.Substring(Type, 1, Type.Length - 1) + "}";
    return Ret;
    }
    Type = "{" + Type + "}";
    // The conversion table is filled from every "Delphi_type_to_al4.convert" file found in the
    // compiler's source paths, on the first call that needs it, and is kept on the parser. If no
    // file exists the table stays empty, and loading is tried again on the next such call.
    if (((C_Parser)THIS.hard_link.Obj).F_Type_convert_from.Count == 0) {
    for (int Im = 0, I_m = ((C_Compiler)THIS.Do.M_Compiler().Obj).F_Source_paths.Count; Im < I_m; Im++) {
    File_path = ((C_Compiler)THIS.Do.M_Compiler().Obj).F_Source_paths.get_str(Im);
    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
    AL4.AL4_system.check_long_operation();
    }
    Convert_text = C_String_functions.M_Trailing_slash(File_path) + "Delphi_type_to_al4.convert";
    if (C_File_path.M_Exists(Convert_text)) {
    Convert_file.Delete_range(0, 2147483647L);
    C_Text_file.M_Text_load(Convert_text, Convert_file);
    Convert_words.Delete_range(0, 2147483647L);
    for (int Jm = 0, J_m = Convert_file.Count; Jm < J_m; Jm++) {
    Convert_line = Convert_file.get_str(Jm);
    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
    AL4.AL4_system.check_long_operation();
    }
    // Each line is split on spaces after tabs become spaces and double spaces are collapsed. Its
    // first word goes to the "from" list and its second to the "to" list, under the same index.
    C_String_functions.M_Split(Convert_words, C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(Convert_line, string.Concat((object)'\t'), " "), "  ", " "), " ");
    ((C_Parser)THIS.hard_link.Obj.write).F_Type_convert_from.Add(Convert_words.get_str(0));
    ((C_Parser)THIS.hard_link.Obj.write).F_Type_convert_to.Add(Convert_words.get_str(1));
    }
    }
    }
    }
    // The first entry equal to the brace-wrapped name wins. Without a match the name stays in
    // braces, e.g. "tfoo" becomes "{foo}".
    for (int Im = 0, I_m = ((C_Parser)THIS.hard_link.Obj).F_Type_convert_from.Count; Im < I_m; Im++) {
    Convert_from = ((C_Parser)THIS.hard_link.Obj).F_Type_convert_from.get_str(Im);
    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
    AL4.AL4_system.check_long_operation();
    }
    if (Type.Equals(Convert_from)) {
    Type = ((C_Parser)THIS.hard_link.Obj).F_Type_convert_to.get_str(Im);
    break;
    }
    }
    Ret = Type + Unit_prefix;
    return Ret;
    }
    }
    // Only built-in types reach this point, and their split-off suffix is appended here.
    Ret = Ret + Unit_prefix;
    return Ret;
    }
    catch (System.OutOfMemoryException _e) {
      AL4_system.Any_exception(_e);
      if (AL4_system.Recursion_counter > 1) {
        throw;
      }
      return "";
    }
    finally {
    // The temporary lists are cleared on every exit path, including the early returns.
    Parts.Clear();
    Convert_file.Clear();
    Convert_words.Clear();
    }
    }
    }
    /// <summary>
    /// Converts the entries of a Pascal const section, starting at the cursor, into "CONSTANT TYPE:
    /// NAME = value ." text. It stops at a "(*" comment or before the next section keyword, leaving
    /// the cursor there for the caller.
    /// </summary>
    public virtual void M_pascal_constants()
    {
    AL4.DynAStr X_names = new AL4.DynAStr();
    long counter = 0L;
    long I = 0L;
    long Start = 0L;
    string Kwd = "";
    string Const_name = "";
    bool Is_int_const = false;
    string Text = "";
    try
    {
    X_names.Delete_range(0, 2147483647L);
    counter = -1L;
    {long k=((C_Parser)THIS.hard_link.Obj).F_Line, k_end=((C_Parser)THIS.hard_link.Obj).F_Source.Count;
    // The loop index only caps the number of entries at the count of remaining source lines; the
    // parser calls move the actual position, and M_Fin is called when a line is used up.
    for(I = k; I < k_end; I++) {
    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
    AL4.AL4_system.check_long_operation();
    }
    if (THIS.Do.M_End_of_line()) {
    THIS.Do.M_Fin();
    }
    if (THIS.Do.M_Next_symbol("(*")) {
    return;
    }
    counter = counter + 1L;
    Start = ((C_Parser)THIS.hard_link.Obj).F_Pos;
    Kwd = THIS.Do.M_Ident();
    // counter starts at -1, so the first entry is read without this check. From the second entry
    // on, a section keyword ends the section, and the position is restored so the caller reads
    // that keyword again.
    if (counter > 0L) {
    string[] RET7_s = {
    "const",
    "var",
    "threadvar",
    "function",
    "procedure",
    "constructor",
    "destructor",
    "type",
    "implementation"};
    if (AL4.AL4_system.ArrayContains(RET7_s, Kwd)) {
    ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = Start;
    return;
    }
    }
    ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = Start;
    THIS.Do.M_scan_pascal_names(X_names);
    // Last names under 8 characters get a "_CONSTANT" variant, e.g. "max" adds "max_CONSTANT".
    if (X_names.get_str(X_names.Count - 1).Length < 8) {
    X_names.Add(X_names.get_str(X_names.Count - 1) + "_CONSTANT");
    }
    if (THIS.Do.M_Symbol(":")) {
    Kwd = THIS.Do.M_scan_pascal_type();
    // A typed constant array is handed to M_pascal_const_array, which consumes everything through
    // its ";".
    if ("array".Equals(Kwd)) {
    THIS.Do.M_pascal_const_array(X_names);
    continue;
    }
    string[] RET8_s = {"boolean",
    "byte",
    "integer",
    "double",
    "single",
    "string"};
    // Typed scalar constants accept only the six listed types.
    if (!AL4.AL4_system.ArrayContains(RET8_s, Kwd)) {
    THIS.Do.M_Err(AL4.AL4_system.Localize_str[29 + C_Parser.First_localize_item_C_Parser]);
    }
    Const_name = "CONSTANT " + THIS.Do.M_type_convert(Kwd) + ": " + C_String_functions.M_Upper(C_Text_parser.M_Whole_name_of(X_names));
    } else {
    // An untyped constant is written as INT unless its value proves to be a string.
    Const_name = "CONSTANT INT : " + C_String_functions.M_Upper(C_Text_parser.M_Whole_name_of(X_names));
    Is_int_const = true;
    }
    THIS.Do.M_Wait("=");
    // A hexadecimal value is copied raw after "0x", so "= $FF;" writes "= 0xFF .".
    if (THIS.Do.M_Symbol("$")) {
    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + Const_name + " = 0x" + THIS.Do.M_Skip_to(";") + " .");
    } else if (THIS.Do.M_Next_char().Length > 0 && "\'#".IndexOf(THIS.Do.M_Next_char()) >= 0) {
    // For a string value, an INT declaration becomes STR when Is_int_const is set; an INT
    // declaration without that flag is reported as an error.
    if (!Is_int_const && C_String_functions.M_Starting(Const_name, "CONSTANT INT")) {
    THIS.Do.M_Err(AL4.AL4_system.Localize_str[30 + C_Parser.First_localize_item_C_Parser]);
    } else if (Is_int_const && C_String_functions.M_Starting(Const_name, "CONSTANT INT")) {
    Const_name = C_String_functions.M_Replace(Const_name, "CONSTANT INT ", "CONSTANT STR ");
    }
    Text = THIS.Do.M_scan_pascal_string();
    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + Const_name + " = " + C_Parser.M_as_string_const(Text) + " .");
    } else {
    // Any other value is copied verbatim up to the ";", e.g. "= 10;" writes "= 10 .".
    Text = THIS.Do.M_Skip_to(";");
    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + Const_name + " = " + Text + " .");
    }
    THIS.Do.M_Wait(";");
    THIS.Do.M_Fin();
    }}
    }
    catch (System.OutOfMemoryException _e) {
      AL4_system.Any_exception(_e);
      if (AL4_system.Recursion_counter > 1) {
        throw;
      }
    }
    finally {
    X_names.Clear();
    }
    }
    /// <summary>
    /// Called with the cursor after "array". Expects "[0..N] of T = (" and writes "CONST TYPE: NAME
    /// = [a, b, c] .". N is read but not used, so the item count comes from the list itself.
    /// </summary>
    public virtual void M_pascal_const_array(AL4.ArrayStr X_names)
    {
    {
    string Type = "";
    string Const_type = "";
    long I = 0L;
    long I_end = 0L;
    string Item = "";
    THIS.Do.M_Wait("[");
    THIS.Do.M_Wait("0");
    THIS.Do.M_Wait("..");
    THIS.Do.M_Number();
    THIS.Do.M_Wait("]");
    THIS.Do.M_Wait("of");
    Type = THIS.Do.M_scan_pascal_type();
    THIS.Do.M_Wait("=");
    THIS.Do.M_Wait("(");
    Const_type = THIS.Do.M_type_convert(Type);
    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "CONST " + Const_type + ": " + C_String_functions.M_Upper(C_Text_parser.M_Whole_name_of(X_names)) + " = [");
    // This bound only caps the iterations; the items end when no comma follows one.
    for (I = 0L, I_end = C_Parser.M_Max(((C_Parser)THIS.hard_link.Obj).F_Source.Count, THIS.Do.M_Last()) + 1L; I < I_end; I++) {
    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
    AL4.AL4_system.check_long_operation();
    }
    // Element types are checked separately from the scalar list. Byte, integer, dword and word are
    // read as integers, double as a real, string as a Pascal string and boolean as true or false;
    // any other type is reported as unknown.
    int RET3_Switch_value = -1;
    string _Switch0_value = Type;
    if (_Switch0_value == "boolean") {
    RET3_Switch_value = 0;
    } else if (_Switch0_value == "byte") {
    RET3_Switch_value = 1;
    } else if (_Switch0_value == "integer") {
    RET3_Switch_value = 1;
    } else if (_Switch0_value == "dword") {
    RET3_Switch_value = 1;
    } else if (_Switch0_value == "word") {
    RET3_Switch_value = 1;
    } else if (_Switch0_value == "double") {
    RET3_Switch_value = 2;
    } else if (_Switch0_value == "string") {
    RET3_Switch_value = 3;
    }
    switch (RET3_Switch_value) {
    case 0:
    {
    Item = THIS.Do.M_Ident();
    string[] RET11_s = { "true", "false" };
    if (!AL4.AL4_system.ArrayContains(RET11_s, Item)) {
    THIS.Do.M_Err(AL4_system.Localize_str[31 + C_Parser.First_localize_item_C_Parser] + ": " + Item);
    }
    }
    break;
    case 1:
    {
    // Numbers are re-rendered through Str rather than copied from the source text.
    Item = AL4_system.Str((double)THIS.Do.M_Integer());
    }
    break;
    case 2:
    {
    Item = AL4_system.Str(THIS.Do.M_Real_number());
    }
    break;
    case 3:
    {
    Item = THIS.Do.M_scan_pascal_string();
    Item = C_Parser.M_as_string_const(Item);
    }
    break;
    default:
    {
    THIS.Do.M_Err("Unknown Pascal type " + Type);
    }
    break;
    }
    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + Item + ", ");
    if (!THIS.Do.M_Symbol(",")) {
    break;
    }
    // A list may continue on the next line after a comma; M_Fin is called at each line end.
    if (THIS.Do.M_End_of_line()) {
    THIS.Do.M_Fin();
    }
    }
    ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line, C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)), ",") + "] .");
    // At this point the trailing ", " has been removed and "] ." added, so "1, 2, 3, " became "1,
    // 2, 3] ."; the source must then close with ")" and ";".
    THIS.Do.M_Wait(")");
    THIS.Do.M_Wait(";");
    THIS.Do.M_Fin();
    }
    }
    /// <summary>
    /// Reads one literal and returns its output text, choosing the reader by the next character.
    /// Quoted or "#" strings go through M_as_string_const, and "$" starts a hex value written as
    /// "0x" plus M_Hex of it. A "+" is skipped, a "-" is left for M_scan_number, and anything else
    /// is read as a number.
    /// </summary>
    public virtual string M_scan_const()
    {
    string Ret = "";
    THIS.Do.M_Skip_sp();
    int RET4_Switch_value = -1;
    string _Switch1_value = THIS.Do.M_Next_char();
    if (_Switch1_value == "#") {
    RET4_Switch_value = 0;
    } else if (_Switch1_value == "\'") {
    RET4_Switch_value = 0;
    } else if (_Switch1_value == "$") {
    RET4_Switch_value = 1;
    } else if (_Switch1_value == "-") {
    RET4_Switch_value = 2;
    } else if (_Switch1_value == "+") {
    RET4_Switch_value = 3;
    }
    switch (RET4_Switch_value) {
    case 0:
    {
    Ret = THIS.Do.M_scan_pascal_string();
    Ret = C_Parser.M_as_string_const(Ret);
    }
    break;
    case 1:
    {
    THIS.Do.M_Skip_char();
    Ret = "0x" + C_String_functions.M_Hex((int)THIS.Do.M_scan_hex(), 2);
    }
    break;
    case 2:
    {
    Ret = THIS.Do.M_scan_number();
    }
    break;
    case 3:
    {
    THIS.Do.M_Skip_char();
    Ret = THIS.Do.M_scan_number();
    }
    break;
    default:
    {
    Ret = THIS.Do.M_scan_number();
    }
    break;
    }
    return Ret;
    }
    /// <summary>
    /// Rebuilds a decimal number as text from the integer part, an optional fraction and an
    /// optional exponent: "1.5E3" gives "1.5e3", and "5." gives "5.0".
    /// </summary>
    public virtual string M_scan_number()
    {
    {
    string Ret = "";
    Ret = AL4.AL4_system.Str((double)THIS.Do.M_Integer());
    if (".".Equals(THIS.Do.M_Next_char())) {
    // A ".." after the integer is a range operator, not a fraction, so "0..9" yields "0" and
    // leaves ".." unread.
    if (THIS.Do.M_Next_symbol("..")) {
    return Ret;
    }
    Ret = Ret + ".";
    // Each pass first skips the previous character (initially the "."), then appends the next one
    // if it is a digit; the first non-digit is left unread.
    for (long Im = ((C_Parser)THIS.hard_link.Obj).F_Pos, I_m = THIS.Do.M_Last() + 1L; Im < I_m; Im++) {
    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
    AL4.AL4_system.check_long_operation();
    }
    THIS.Do.M_Skip_char();
    if (THIS.Do.M_Next_char().Length <= 0 || "0123456789".IndexOf(THIS.Do.M_Next_char()) < 0) {
    break;
    }
    Ret = Ret + THIS.Do.M_Next_char();
    }
    if (".".Equals(AL4_system.Single_symbol(Ret, Ret.Length - 1))) {
    Ret = Ret + "0";
    }
    }
    // An exponent is accepted even without a fraction, so "1E3" gives "1e3".
    if (THIS.Do.M_Next_char().Length > 0 && "Ee".IndexOf(THIS.Do.M_Next_char()) >= 0) {
    THIS.Do.M_Skip_char();
    Ret = Ret + "e" + AL4_system.Str((double)THIS.Do.M_Integer());
    }
    return Ret;
    }
    }
    /// <summary>
    /// Concatenates the pieces of a Pascal string literal, quoted segments and "#n" or "#$hh"
    /// character codes, until the next character starts neither. For example 'a'#13#10 gives "a"
    /// followed by CR and LF.
    /// </summary>
    public virtual string M_scan_pascal_string()
    {
    {
    string Ret = "";
    long N = 0L;
    for (long Im = ((C_Parser)THIS.hard_link.Obj).F_Pos, I_m = THIS.Do.M_Last() + 1L; Im < I_m; Im++) {
    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
    AL4.AL4_system.check_long_operation();
    }
    if (THIS.Do.M_Symbol("#")) {
    if (THIS.Do.M_Symbol("$")) {
    N = THIS.Do.M_scan_hex();
    } else {
    N = THIS.Do.M_Number();
    }
    Ret = Ret + C_String_functions.M_Char((int)N);
    } else if (THIS.Do.M_Symbol("\'")) {
    Ret = Ret + THIS.Do.M_Skip_to("\'");
    THIS.Do.M_Skip_char();
    if ("\'".Equals(THIS.Do.M_Next_char())) {
    Ret = Ret + "\'";
    }
    } else {
    return Ret;
    }
    }
    return Ret;
    }
    }
    /// <summary>
    /// Reads hexadecimal digits of either case at the cursor and returns their value, with no
    /// digits giving 0. Example: "1F" gives 1*16 + 15 = 31. The result is a long, so only up to 16
    /// digits fit.
    /// </summary>
    public virtual long M_scan_hex()
    {
    {
    long Ret = 0L;
    string Hex = "";
    long I = 0L;
    long I_end = 0L;
    Hex = "";
    for (long Im = ((C_Parser)THIS.hard_link.Obj).F_Pos, I_m = THIS.Do.M_Last() + 1L; Im < I_m; Im++) {
    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
    AL4.AL4_system.check_long_operation();
    }
    if (THIS.Do.M_Next_char().Length <= 0 || "0123456789ABCDEFabcdef".IndexOf(THIS.Do.M_Next_char()) < 0) {
    break;
    }
    Hex = Hex + THIS.Do.M_Next_char();
    THIS.Do.M_Skip_char();
    }
    Hex = C_String_functions.M_Upper(Hex);
    for (I = 0L, I_end = Hex.Length - 1 + 1L; I < I_end; I++) {
    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
    AL4.AL4_system.check_long_operation();
    }
    // A letter counts as 10 plus its distance from "A", and a digit as its distance from "0".
    if (AL4.AL4_system.Single_symbol(Hex, (int)I).Length > 0 && "ABCDEF".IndexOf(AL4.AL4_system.Single_symbol(Hex, (int)I)) >= 0) {
    Ret = Ret * 16L + C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(Hex, (int)I)) - C_String_functions.M_Ord("A") + 10L;
    } else {
    Ret = Ret * 16L + C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(Hex, (int)I)) - C_String_functions.M_Ord("0");
    }
    }
    return Ret;
    }
    }
    /// <summary>
    /// Reports an error when a declaration and a header differ after normalization. Tabs and double
    /// spaces collapse, spaces beside brackets, ";" and ":" and after "," are removed, and a
    /// trailing "virtual;" or "override;" is dropped from the declaration only. Thus "procedure
    /// Foo( a : integer ) ; virtual;" becomes "procedure Foo(a: integer);".
    /// </summary>
    public virtual void M_compare_declarations(string X_Decl, string X_Header, long X_Line_decl)
    {
    {
    string Unified_decl = "";
    string Unified_hdr = "";
    Unified_decl = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(X_Decl, string.Concat((object)'\t'), " "), "  ", " ");
    Unified_decl = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(Unified_decl, " ;", ";"), " :", ":");
    Unified_decl = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(Unified_decl, "( ", "("), " )", ")");
    Unified_decl = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(Unified_decl, " (", "("), ") ", ")");
    // The modifier is removed after spacing around ";" is normalized, and TrimR then drops the
    // space it leaves, as in "integer); virtual;" becoming "integer);".
    Unified_decl = C_String_functions.M_TrimR(C_String_functions.M_Remove_ending(C_String_functions.M_Remove_ending(Unified_decl, "virtual;"), "override;"));
    Unified_decl = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(Unified_decl, ", ", ","), "; ", ";");
    Unified_decl = C_String_functions.M_Replace_all(Unified_decl, " ;", ";");
    Unified_hdr = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(X_Header, string.Concat((object)'\t'), " "), "  ", " ");
    Unified_hdr = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(Unified_hdr, "( ", "("), " )", ")");
    Unified_hdr = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(Unified_hdr, ", ", ","), "; ", ";");
    Unified_hdr = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(Unified_hdr, "( ", "("), " )", ")");
    Unified_hdr = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(Unified_hdr, " (", "("), ") ", ")");
    Unified_hdr = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(Unified_hdr, " ;", ";"), " :", ":");
    // The message lists the header, then the declaration with its line number X_Line_decl,
    // separated by CR LF line breaks.
    if (!Unified_decl.Equals(Unified_hdr)) {
    THIS.Do.M_Err(AL4.AL4_system.Localize_str[32 + C_Parser.First_localize_item_C_Parser] + ", " + AL4.AL4_system.Localize_str[33 + C_Parser.First_localize_item_C_Parser] + ":" + string.Concat(new object[] { (char)13, (char)10 }) + Unified_hdr + string.Concat(new object[] { (char)13, (char)10, (char)13, (char)10 }) + AL4.AL4_system.Localize_str[34 + C_Parser.First_localize_item_C_Parser] + " " + AL4.AL4_system.Str((double)X_Line_decl) + " " + AL4.AL4_system.Localize_str[35 + C_Parser.First_localize_item_C_Parser] + ":" + string.Concat(new object[] { (char)13, (char)10 }) + Unified_decl + string.Concat(new object[] { (char)13, (char)10 }));
    }
    }
    }
  }
}
