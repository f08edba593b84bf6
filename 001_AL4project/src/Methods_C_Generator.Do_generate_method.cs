/*
 * Generates the C# text of one compiled function and appends it line by line to the generator's
 * output list F_o. It writes, in order: static call counters, the method header, a parameter list,
 * optional logging, profiling and debugger-stack prologues, a recursion guard, local variable
 * setup, the translated statements, optional native code, catch handlers and a finally block that
 * undoes each prologue step. The shared generator fields work as a small state machine across the
 * calls it makes. F_spaces is the current indentation. F_object_var, F_dynamic_arr and F_fixed_arr
 * are set while locals are initialised. F_list_temps_released records whether temp lists were
 * already released.
 */
using System;
using AL4;

namespace AL4_project {
public partial class Methods_C_Generator : AL4.Methods_AL4_object {
/// <summary>
/// X_F is the function object to emit. A final name of "-" means the function is supplied only as
/// native code. The braces written into F_o must balance on every path, so each opening part chosen
/// here has a matching closing part chosen later by the same flag.
/// </summary>
public virtual void M_do_generate_method(AL4.Ref_obj X_F) {
              string as_xCAST = "";
              // Hard-linked working references start as the none objects. They are released in the
              // outer finally whatever path the method takes.
              AL4.Ref_obj v_a_var = C_Var.NoneObj_C_Var.hard_link;
              bool v_delete_log = false;
              bool v_is_final_code = false;
              bool v_is_try_clause = false;
              bool v_is_try_finally = false;
              AL4.Ref_obj v_statement = C_Statement.NoneObj_C_Statement.hard_link;
              int v_term_nn = 0;
              int v_term_nnn = 0;
              string v_test_lines_i = "";
              string v_test_lines_n = "";
              try { 
// A function whose final name is "-" gets its native code copied verbatim. It is not added to
// F_All_methods and gets no header or wrapper.
if ("-".Equals(((C_Fun)X_F.Obj).F_Final_name))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Fun)X_F.Obj).F_Native_code);
return;
}
((C_Generator)THIS.hard_link.Obj.write).F_All_methods.Add(X_F);
((C_Generator)THIS.hard_link.Obj).F_do_not_release.Clear();
// The compiler's current function is set here because later steps read it back through F_Comp, not
// through X_F. The test-coverage block and M_statement_gen are examples.
AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj.write).F_Current_fun, X_F.Obj);
((C_Parser)((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)X_F.Obj).F_Line_start;
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("// fun: " + AL4.AL4_system.Str(((C_Fun)X_F.Obj).F_Total_fn) + " " + ((C_Fun)X_F.Obj).F_Names.get_str(0));
((C_Generator)THIS.hard_link.Obj.write).F_spaces = "";
// Counters of a function with an ancestor, or of a constructor or destructor, are declared with
// the C# "new" modifier. That hides a same-named static field inherited from the base class.
if (!AL4.AL4_system.Is_none(((C_Fun)X_F.Obj).F_Ancestor_) || X_F.Obj == ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Destruct.Obj || X_F.Obj == ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Construct.Obj)
{
as_xCAST = "new ";
}
// Counters are only declared in non-final code. F_line_with_cnt is taken before the Add, so it
// holds the index of the first counter line about to be written.
if (!((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE)
{
((C_Generator)THIS.hard_link.Obj.write).F_line_with_cnt = ((C_Generator)THIS.hard_link.Obj).F_o.Count;
// CNT_ exists only when F_use_profiler is empty or starts with A or F. The same test guards every
// later use of CNT_, so a reference to it is never emitted without its declaration. CNT1_ is
// always declared here.
if ("".Equals(((C_Generator)THIS.hard_link.Obj).F_use_profiler) || (AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0).Length > 0 && "AF".IndexOf(AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0)) >= 0))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("public static " + as_xCAST + "long CNT_" + ((C_Fun)X_F.Obj).F_Final_name + ";");
}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("public static " + as_xCAST + "long CNT1_" + ((C_Fun)X_F.Obj).F_Final_name + ";");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("public ");
// Overriding functions, constructors and destructors must be emitted as "override". Modifier flag
// 3 yields "static" for other functions, so combining it with an override is reported through
// M_Error instead.
if (!AL4.AL4_system.Is_none(((C_Fun)X_F.Obj).F_Ancestor_) || X_F.Obj == ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Destruct.Obj || X_F.Obj == ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Construct.Obj)
{
if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(3))
{
((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[28 + C_Generator.First_localize_item_C_Generator]);
}
else 
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "override ");
}
}
else 
{
// Functions without an ancestor are emitted "static" when modifier flag 3 is set and "virtual"
// otherwise, so subclasses can override them.
if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(3))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "static ");
}
else 
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "virtual ");
}
}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
// A function with no result variable returns void. Otherwise the return type comes from the result
// variable's type via M_type_gen.
if (AL4.AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "void ");
}
else 
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + THIS.Do.M_type_gen(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_, "") + " ");
}
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ((C_Fun)X_F.Obj).F_Final_name + "(" + C_Generator.M_sp(1));
// Each parameter goes on its own line ending in a comma. The type text gets suffixes from M_A_if,
// M_F_if and M_W_if for array, fixed and weak parameters.
for (int v_k = 0, stop2 = ((C_Fun)X_F.Obj).F_Param.Count; v_k < stop2; v_k += 1)
{
                  // The hard link to the previous parameter is replaced on each pass. Only the
                  // last one is left for the finally to release.
                  AL4.AL4_object.Object_assign_hard(ref v_a_var, ((C_Fun)X_F.Obj).F_Param.get_obj(v_k).Obj);
// Shared countdown for long-running work: once it drops below zero, check_long_operation is
// called. The same pattern appears in every loop below.
AL4.AL4_system.global_activity_counter -= 1;
if (AL4.AL4_system.global_activity_counter < 0)
{
AL4.AL4_system.check_long_operation();
}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + THIS.Do.M_type_gen_A(((C_Var)v_a_var.Obj).F_Type_, C_Generator.M_A_if(((C_Var)v_a_var.Obj).F_Is_array) + C_Generator.M_F_if(((C_Var)v_a_var.Obj).F_Is_fixed) + C_Generator.M_W_if(((C_Var)v_a_var.Obj).Do.M_Is_weak())) + " " + ((C_Var)v_a_var.Obj).F_Final_name + ",");
}
// Modifier flag 14 adds an extra "ref int" parameter named after F_Stored_param. The line after
// this block strips the trailing comma from whichever line is last and closes the list with ")".
if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(14))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "ref int " + ((C_Var)((C_Fun)X_F.Obj).F_Stored_param.Obj).F_Final_name + ",");
}
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, AL4.AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1), 0, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1).Length - 1 - 1) + ")");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("{");
((C_Generator)THIS.hard_link.Obj.write).F_spaces = C_Generator.M_sp(4);
// The logging, profiling and debugger-stack prologues exist only in non-final code. Their closing
// counterparts are guarded by the same F_FINAL_CODE test.
if (!((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE)
{
if (((C_Generator)THIS.hard_link.Obj).F_LOGGING_METHODS)
{
// A method whose last name matches F_LOGGING_RESET resets the log instead of logging itself.
if (((C_Generator)THIS.hard_link.Obj).F_LOGGING_RESET.Equals(((C_Fun)X_F.Obj).F_Names.get_str(((C_Fun)X_F.Obj).F_Names.Count - 1)))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("AL4_log_methods.reset_logging();");
}
else 
{
// Classes listed in F_do_not_log_classes, and "Class.method" entries in F_do_not_log_methods, are
// not logged. For these, logging is switched off for the duration of the call.
if (((C_Generator)THIS.hard_link.Obj).F_do_not_log_classes.IndexOf(((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Names.get_str(0)) < 0 && ((C_Generator)THIS.hard_link.Obj).F_do_not_log_methods.IndexOf(((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Names.get_str(0) + "." + ((C_Fun)X_F.Obj).F_Names.get_str(0)) < 0)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("AL4_log_methods.log_method(" + "\"" + ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Names.get_str(0) + "." + ((C_Fun)X_F.Obj).F_Names.get_str(0) + "\"" + ");");
}
else 
{
// Functions with modifier flag 2 are left out of disable_log. That flag also gates the native-code
// emission below.
if (!((C_Fun)X_F.Obj).F_Modifiers.get_bool(2))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("AL4_log_methods.disable_log(1);");
// Remembered so the finally block emits the matching disable_log(-1).
v_delete_log = true;
}
}
}
}
// The generated inc_cnt call and the local copy of CNT_ sit in if statements with empty bodies.
// Only their side effects and evaluation matter.
if ("".Equals(((C_Generator)THIS.hard_link.Obj).F_use_profiler) || (AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0).Length > 0 && "FA".IndexOf(AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0)) >= 0))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("    if (AL4_system.inc_cnt(ref CNT_" + ((C_Fun)X_F.Obj).F_Final_name + ", ref CNT1_" + ((C_Fun)X_F.Obj).F_Final_name + ") == 0 )" + "\r\n" + "    { }");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t" + " long local_CNT_" + ((C_Fun)X_F.Obj).F_Final_name + " = CNT_" + ((C_Fun)X_F.Obj).F_Final_name + ";");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t" + " if (local_CNT_" + ((C_Fun)X_F.Obj).F_Final_name + " == 0)" + "\r\n" + "\t" + " { }");
}
// In debugging mode the body is wrapped in an outer try. Exactly two slots of Stack_functions are
// pushed on either branch below: the function's global number, then either CNT_ or a bare
// SP_fun++. The closing finally pops them with SP_fun -= 2.
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Debugging)
{
v_is_try_clause = true;
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t" + "try");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t" + "{");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t\t" + "AL4_system.Stack_functions[AL4_system.SP_fun++] = " + AL4.AL4_system.Str(((C_Fun)X_F.Obj).F_Global_n) + ";");
if ("".Equals(((C_Generator)THIS.hard_link.Obj).F_use_profiler) || (AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0).Length > 0 && "FA".IndexOf(AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0)) >= 0))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t\t" + "AL4_system.Stack_functions[AL4_system.SP_fun++] = CNT_" + ((C_Fun)X_F.Obj).F_Final_name + ";");
}
else 
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("      AL4_system.SP_fun++;");
}
((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
}
}
// Constructors call base.CONSTRUCT() before anything else in their body.
if (X_F.Obj == ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Construct.Obj)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "base.CONSTRUCT();");
}
// Functions with modifier flag 0 or an ancestor get a recursion guard. The counter is incremented
// here, decremented in the finally, and overflow is turned into a TooDeepRecursionException, which
// is caught below.
v_is_final_code = ((C_Fun)X_F.Obj).F_Modifiers.get_bool(0) || !AL4.AL4_system.Is_none(((C_Fun)X_F.Obj).F_Ancestor_);
if (v_is_final_code)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)" + "\r\n" + ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "throw new TooDeepRecursionException();");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "AL4_system.Recursion_counter++;");
}
((C_Generator)THIS.hard_link.Obj.write).F_object_var = false;
((C_Generator)THIS.hard_link.Obj.write).F_dynamic_arr = false;
((C_Generator)THIS.hard_link.Obj.write).F_fixed_arr = false;
((C_Generator)THIS.hard_link.Obj.write).F_list_temps_released = false;
// The three local-kind flags were cleared just above because M_init_local_vars can set them while
// emitting local setup. They are read immediately after to decide whether a real try/finally is
// needed.
THIS.Do.M_init_local_vars(X_F, C_Local.NoneObj_C_Local.hard_link);
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Has_LIMIT_FUNC)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "AL4_system.total_func += 1;");
}
// A real try is required whenever a catch or finally part will be emitted: Has_add and the
// recursion guard both add catch clauses below. Otherwise a commented-out "//try" and a bare block
// keep the brace structure identical.
if (((C_Fun)X_F.Obj).F_Has_add || v_is_final_code || ((C_Generator)THIS.hard_link.Obj).F_object_var || ((C_Generator)THIS.hard_link.Obj).F_dynamic_arr || ((C_Generator)THIS.hard_link.Obj).F_fixed_arr || X_F.Obj == ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Destruct.Obj || v_delete_log || !((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "try {//start try");
v_is_try_finally = true;
((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
}
else 
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "//try");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "{//start try");
}
// Each statement of the body is translated in order by M_statement_gen, which appends to F_o at
// the current indentation.
for (int v_j = 0, stop3 = ((C_Fun)X_F.Obj).F_Block.Count; v_j < stop3; v_j += 1)
{
                  AL4.AL4_object.Object_assign_hard(ref v_statement, ((C_Fun)X_F.Obj).F_Block.get_obj(v_j).Obj);
AL4.AL4_system.global_activity_counter -= 1;
if (AL4.AL4_system.global_activity_counter < 0)
{
AL4.AL4_system.check_long_operation();
}
THIS.Do.M_statement_gen(v_statement);
}
// Native code follows the translated statements. In test mode for classes with modifier flag 9, a
// coverage marker is emitted first.
if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(2))
{
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value && ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Modifiers.get_bool(9))
{
// F_tcl is padded with -1 up to index F_Line_native so the set_int below is in range. For example,
// with Count 3 and F_Line_native 5, entries 3, 4 and 5 are added.
int stop4 = ((C_Fun)X_F.Obj).F_Line_native + 1;
for (v_term_nn = ((C_Generator)THIS.hard_link.Obj).F_tcl.Count; v_term_nn < stop4; v_term_nn += 1)
{
AL4.AL4_system.global_activity_counter -= 1;
if (AL4.AL4_system.global_activity_counter < 0)
{
AL4.AL4_system.check_long_operation();
}
((C_Generator)THIS.hard_link.Obj.write).F_tcl.Add(-1);
}
// Slot F_Line_native is marked 0 unless the current function is trivial and the class has modifier
// flag 1.
if (!((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Is_trivial || !((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Modifiers.get_bool(1))
{
v_term_nnn = ((C_Fun)X_F.Obj).F_Line_native;
((C_Generator)THIS.hard_link.Obj.write).F_tcl.set_int(v_term_nnn, 0);
}
// The test_lines array is qualified with the class name unless the current function has modifier
// flag 3.
if (!((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Modifiers.get_bool(3))
{
v_test_lines_i = ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Final_name + ".";
}
v_test_lines_n = v_test_lines_i + "test_lines_" + ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Final_name + "[" + AL4.AL4_system.Str(((C_Fun)X_F.Obj).F_Line_native) + "]";
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if (" + v_test_lines_n + " <= 0) " + v_test_lines_n + " = AL4_system.Test_caller;");
}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("//native code added:");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Fun)X_F.Obj).F_Native_code);
}
// Reads the last statement of F_Block, so this relies on the block holding at least one statement.
if (((C_Statement)((C_Fun)X_F.Obj).F_Block.get_obj(((C_Fun)X_F.Obj).F_Block.Count - 1).Obj).Do.M_Is_jump())
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "// last block was ended with a jump");
}
// A function with a result that does not end in a jump gets a final "return RESULT;", so every
// path of the generated method returns a value.
if (!AL4.AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result))
{
if (!((C_Statement)((C_Fun)X_F.Obj).F_Block.get_obj(((C_Fun)X_F.Obj).F_Block.Count - 1).Obj).Do.M_Is_jump())
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "return RESULT;");
}
}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(AL4.AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_spaces, 0, ((C_Generator)THIS.hard_link.Obj).F_spaces.Length - 1) + "}//end of try");
// Functions with F_Has_add catch OutOfMemoryException. They report it through Any_exception,
// rethrow when nested (Recursion_counter > 1), and otherwise return the none value of the result
// type.
if (((C_Fun)X_F.Obj).F_Has_add)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "catch (OutOfMemoryException E) {" + "\r\n" + ((C_Generator)THIS.hard_link.Obj).F_spaces + "  AL4_system.Any_exception(E);" + "\r\n" + ((C_Generator)THIS.hard_link.Obj).F_spaces + "  if (AL4_system.Recursion_counter > 1)" + "\r\n" + ((C_Generator)THIS.hard_link.Obj).F_spaces + "     throw;" + "\r\n" + ((C_Generator)THIS.hard_link.Obj).F_spaces + "  return");
if (!AL4.AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " " + C_Generator.M_gen_none_val(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_));
}
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ";");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "}");
}
// Pairs with the recursion guard above. The handler has the same shape as the out-of-memory one,
// but its opening line is indented one step less.
if (v_is_final_code)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(AL4.AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_spaces, 0, ((C_Generator)THIS.hard_link.Obj).F_spaces.Length - 1 - 4) + "catch (TooDeepRecursionException E) {");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "  AL4_system.Any_exception(E);" + "\r\n" + ((C_Generator)THIS.hard_link.Obj).F_spaces + "  if (AL4_system.Recursion_counter > 1)" + "\r\n" + ((C_Generator)THIS.hard_link.Obj).F_spaces + "     throw;" + "\r\n" + ((C_Generator)THIS.hard_link.Obj).F_spaces + "  return");
if (!AL4.AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " " + C_Generator.M_gen_none_val(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_));
}
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ";");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "}");
}
// Opens the finally of the real try. It first drops the four spaces added when the try was opened.
if (v_is_try_finally)
{
((C_Generator)THIS.hard_link.Obj.write).F_spaces = AL4.AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_spaces, 0, ((C_Generator)THIS.hard_link.Obj).F_spaces.Length - 1 - 4);
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "finally {");
// The counter increment is emitted again here, so the method's counters are updated both on entry
// and on exit.
if (!((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE)
{
if ("".Equals(((C_Generator)THIS.hard_link.Obj).F_use_profiler) || (AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0).Length > 0 && "AF".IndexOf(AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler, 0)) >= 0))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_" + ((C_Fun)X_F.Obj).F_Final_name + ", ref CNT1_" + ((C_Fun)X_F.Obj).F_Final_name + ");");
}
}
((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
// Undoes the Recursion_counter++ of the prologue on every exit, including exceptions.
if (v_is_final_code)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "  AL4_system.Recursion_counter--;");
}
// M_dispose_local_vars is run one indent level deeper. The saved F_spaces is restored even if that
// call throws.
string var_spaces_Do_M_dispose_local_vars = ((C_Generator)THIS.hard_link.Obj).F_spaces;
try
{
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
THIS.Do.M_dispose_local_vars(X_F, C_Local.NoneObj_C_Local.hard_link);
}
finally { ((C_Generator)THIS.hard_link.Obj.write).F_spaces = var_spaces_Do_M_dispose_local_vars;}
// Destructors release the class's object fields, then call the base destructor last.
if (X_F.Obj == ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Destruct.Obj)
{
THIS.Do.M_gen_unref_class_field_objects(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class);
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "base." + ((C_Fun)X_F.Obj).F_Final_name + "();");
}
// Re-enables logging switched off by disable_log(1) in the prologue.
if (v_delete_log)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("AL4_log_methods.disable_log(-1);");
}
((C_Generator)THIS.hard_link.Obj.write).F_spaces = AL4.AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_spaces, 0, ((C_Generator)THIS.hard_link.Obj).F_spaces.Length - 1 - 4);
}
else 
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "//finally");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "{ //begin finally2");
}
// Temp lists are released at most once per method, and only if the function uses any.
// F_list_temps_released may already have been set during statement or local generation.
if (!((C_Generator)THIS.hard_link.Obj).F_list_temps_released && C_Generator.M_list_temps_present(X_F))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "ArrayAny.release_temp_lists(List_temps);");
((C_Generator)THIS.hard_link.Obj.write).F_list_temps_released = true;
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "} //end of finally");
}
else 
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "} //end of finally");
}
// In test generation for classes without modifier flag 0, Test_caller is reset when its value is
// below 1000000.
if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value && ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Generating_test() && !((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Modifiers.get_bool(0))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if (AL4_system.Test_caller / 1000000L == 0) AL4_system.Test_caller = 0;");
}
// Closes the outer debugging try, popping the two Stack_functions slots pushed in the prologue.
if (!((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE)
{
if (v_is_try_clause)
{
((C_Generator)THIS.hard_link.Obj.write).F_spaces = AL4.AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_spaces, 0, ((C_Generator)THIS.hard_link.Obj).F_spaces.Length - 1 - 4);
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t" + "} finally ");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t" + "{");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t\t" + "AL4_system.SP_fun -= 2;");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t" + "}");
}
}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("}");
} catch (System.OutOfMemoryException e) {
// An out-of-memory failure in the generator itself is reported. It is rethrown when nested, and
// otherwise generation of this method simply stops.
AL4.AL4_system.Any_exception(e);
if ((AL4.AL4_system.Recursion_counter > 1))
    throw;
else return;

    } finally {
      // Releases the hard links taken by Object_assign_hard on the working variables.
      v_a_var.Ref_dec_hard();
      v_statement.Ref_dec_hard();

    }
  }
}

}
