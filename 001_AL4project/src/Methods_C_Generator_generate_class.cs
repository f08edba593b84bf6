/*
 * Generates the C# source for one compiled class by appending lines to the shared output list F_o
 * in a fixed order: preprocessor defines and using directives, the namespace, a Methods_ class
 * that holds most method bodies, and then the data class with its members, RTTI, test harness and
 * profiler counters. Most of the detail is handed to other generators reached through THIS.Do,
 * such as method, field, enum, ref and None generation, and they all write into the same F_o.
 * F_tcl is cleared at the start and filled while methods are generated, then read back to size and
 * fill the class's test-line arrays. Once the class is closed, F_o is split on line breaks,
 * post-processed, and followed by the None class and the closing namespace brace. The result is
 * true only when the compiler's error count is still zero.
 */
namespace AL4_project {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using AL4;
	
	public partial class Methods_C_Generator: Methods_AL4_object {
		public virtual bool M_generate_class(Ref_obj X_Class) {
			bool result = (bool)false;
			Ref_obj func = C_Fun.NoneObj_C_Fun.hard_link;
			string if_new = (string)"";
			string name_to_use = (string)"";
			Ref_obj field = C_Var.NoneObj_C_Var.hard_link;
			bool first = (bool)false;
			Ref_obj enm = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj stru = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj cnst = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj test = C_Fun.NoneObj_C_Fun.hard_link;
			bool empty_test = (bool)false;
			int test_line = (int)0;
			string snc = (string)"";
			int kk = (int)0;
			string main_line = (string)"";
			int step11_u = 0;
			int step11_v = 0;
			int step12_w = 0;
			int step12_x = 0;
			int step13_y = 0;
			int step13_z = 0;
			int step14_ca = 0;
			int step14_cb = 0;
			int step15_cc = 0;
			int step15_cd = 0;
			int step16_ce = 0;
			int step16_cf = 0;
			int step17_cg = 0;
			int step17_ch = 0;
			int step18_ci = 0;
			int step18_cj = 0;
			int step19_ck = 0;
			int step19_cl = 0;
			int step20_cm = 0;
			int step20_cn = 0;
			int step21_co = 0;
			int step21_cp = 0;
			int step22_cq = 0;
			int step22_cr = 0;
			int step23_cs = 0;
			int step23_ct = 0;
			int step24_cu = 0;
			int step24_cv = 0;
			
			try {
				
				// Adding 99 and then subtracting Safe_rest of the sum by 100 moves the field
				// counter to a multiple of 100 when Safe_rest yields the remainder. For example,
				// 250 becomes 349 and then 349 - 49 = 300, while 300 becomes 399 and then returns
				// to 300.
				THIS.hard_link.Obj.write.F_total_gen_field = THIS.hard_link.Obj.F_total_gen_field + 99;
				THIS.hard_link.Obj.write.F_total_gen_field = THIS.hard_link.Obj.F_total_gen_field - AL4_system.Safe_rest(THIS.hard_link.Obj.F_total_gen_field, 100);
				
				// Records X_Class as the compiler's current class so the helpers called below can
				// see which class is being generated.
				AL4_object.Object_assign_hard(ref THIS.hard_link.Obj.F_Comp.Obj.write.F_Current_class, X_Class.Obj);
				// F_tcl is later used for both the size and the contents of
				// test_lines_/init_test_lines_, so entries left over from the previous class must
				// be dropped here.
				THIS.hard_link.Obj.F_tcl.Clear();
				if (THIS.hard_link.Obj.F_Comp.Obj.F_Int32) {
					THIS.hard_link.Obj.write.F_o.Add(@"#define i_32");
					THIS.hard_link.Obj.write.F_o.Add(@"");
				}
				
				if (THIS.hard_link.Obj.F_Comp.Obj.F_Diagnostics) {
					THIS.hard_link.Obj.write.F_o.Add(@"");
					THIS.hard_link.Obj.write.F_o.Add(@"#define DIAGNOSTICS");
					
					// DIAGNOSTICS_LIGHT is only ever emitted together with DIAGNOSTICS, never by
					// itself.
					if (THIS.hard_link.Obj.F_Comp.Obj.F_Diagnostics_light) {
						THIS.hard_link.Obj.write.F_o.Add(@"#define DIAGNOSTICS_LIGHT");
					}
				}
				
				THIS.hard_link.Obj.write.F_o.Add(@"using System;" + "\r\n" + @"using System.Collections.Generic;" + "\r\n" + @"using System.Linq;" + "\r\n" + @"using System.Text;" + "\r\n" + @"using AL4;");
				
				if (THIS.hard_link.Obj.F_Comp.Obj.F_Debugging) {
					THIS.hard_link.Obj.write.F_o.Add(@"using System.Runtime.InteropServices;"); //For Debugger memory view -
				}
				
				// A non-empty profiler setting also enables the Collect_cnt method generated near
				// the end.
				if (!"".Equals(THIS.hard_link.Obj.F_use_profiler)) {
					THIS.hard_link.Obj.write.F_o.Add(@"using System.IO;");
				}
				
				// Methods named "-" at the head of the list carry raw native code. This pass emits
				// only the blocks that start with "using", because they must sit before the
				// namespace. The loop stops at the first real method, while none entries are
				// skipped without ending the scan.
				for (step11_u = X_Class.Obj.F_Method.Count, step11_v = 0; step11_v < step11_u; step11_v++) {
					AL4_object.Object_assign_hard(ref func, X_Class.Obj.F_Method.get_obj(step11_v).Obj);
					
					if (AL4_system.global_activity_counter-- < 1) {
						AL4_system.check_long_operation();
					}
					
					if (!AL4_system.Is_none(func)) {
						
						if (!"-".Equals(func.Obj.F_Final_name)) {
							break;
						}
						
						if (C_String_functions.M_Starting(func.Obj.F_Native_code, @"using")) {
							THIS.hard_link.Obj.write.F_o.Add(func.Obj.F_Native_code);
						}
					}
				}
				
				THIS.hard_link.Obj.write.F_o.Add(@"");
				THIS.hard_link.Obj.write.F_o.Add(@"namespace AL4_project");
				
				// In test mode the namespace line gets a trailing " //Test" marker.
				if (THIS.hard_link.Obj.F_Comp.Obj.F_TEST_value) {
					THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + @" //Test");
				}
				
				THIS.hard_link.Obj.write.F_o.Add(@"{");
				// The Methods_ class derives from Methods_AL4_object when the class has no base,
				// and otherwise from Methods_ plus the base class's final name.
				THIS.hard_link.Obj.write.F_o.Add(@"    public class Methods_" + X_Class.Obj.F_Final_name + @": Methods_");
				
				if (AL4_system.Is_none(X_Class.Obj.F_Base_)) {
					THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + @"AL4_object");
				}
				else {
					THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + X_Class.Obj.F_Base_.Obj.F_Final_name);
				}
				
				THIS.hard_link.Obj.write.F_o.Add(@"    {");
				
				// When a base exists, "new " is put on THIS here and on Do later, so they hide the
				// base class's properties of the same name.
				if (!AL4_system.Is_none(X_Class.Obj.F_Base_)) {
					if_new = @"new ";
				}
				
				name_to_use = X_Class.Obj.F_Final_name;
				THIS.hard_link.Obj.write.F_o.Add(@"        public " + if_new + name_to_use + @" THIS {" + "\r\n" + @"              get {" + "\r\n" + @"//---------------- todo: is it possible to avoid this if ?" + "\r\n" + "\t\t\t\t" + @"  if (This_obj==null)" + "\r\n" + "\t\t\t\t\t\t" + @"return " + name_to_use + @".NoneObj_" + name_to_use + @";" + "\r\n" + @"                  return (" + X_Class.Obj.F_Final_name + @")This_obj;" + "\r\n" + @"              }" + "\r\n" + @"          }");
				THIS.hard_link.Obj.write.F_o.Add(@"        public Methods_" + X_Class.Obj.F_Final_name + @"(" + X_Class.Obj.F_Final_name + @" obj_this) { This_obj = obj_this; }");
				THIS.hard_link.Obj.write.F_o.Add(@"        public Methods_" + X_Class.Obj.F_Final_name + @"() { }");
				THIS.hard_link.Obj.write.F_o.Add(@"");
				
				for (step12_w = X_Class.Obj.F_Field.Count, step12_x = 0; step12_x < step12_w; step12_x++) {
					AL4_object.Object_assign_hard(ref field, X_Class.Obj.F_Field.get_obj(step12_x).Obj);
					
					if (AL4_system.global_activity_counter-- < 1) {
						AL4_system.check_long_operation();
					}
					
					// Unless debugging or test mode is on, this breaks on the very first field, so
					// no trap code is generated at all.
					if (!THIS.hard_link.Obj.F_Comp.Obj.F_Debugging && !THIS.hard_link.Obj.F_Comp.Obj.F_TEST_value) {
						break;
					}
					
					// Only fields whose modifier bit 2 is set get trap implementations. The read
					// trap and the write trap are checked separately.
					if (field.Obj.F_Modifier.get_bool(2)) {
						
						if (!AL4_system.Is_none(field.Obj.F_Trap_read_)) {
							THIS.Do.M_implementation_of_trap(field, true);
						}
						
						if (!AL4_system.Is_none(field.Obj.F_Trap_write_)) {
							THIS.Do.M_implementation_of_trap(field, false);
						}
					}
				}
				
				// first stays true only while the leading "-" native-code entries are being
				// skipped. After the first real method, every later entry passes, including any
				// later "-" entry.
				first = true;
				
				for (step13_y = X_Class.Obj.F_Method.Count, step13_z = 0; step13_z < step13_y; step13_z++) {
					AL4_object.Object_assign_hard(ref func, X_Class.Obj.F_Method.get_obj(step13_z).Obj);
					
					if (AL4_system.global_activity_counter-- < 1) {
						AL4_system.check_long_operation();
					}
					
					if (!AL4_system.Is_none(func)) {
						
						if (!"-".Equals(func.Obj.F_Final_name) || !first) {
							first = false;
							
							// Methods without modifier bit 3 go into the Methods_ class. Methods
							// with that bit are emitted later inside the data class. Methods with
							// overloads are skipped in both passes.
							if (!func.Obj.F_Modifiers.get_bool(3) && func.Obj.F_Overloaded_.Count <= 0) {
								THIS.Do.M_generate_method(func);
							}
						}
					}
				}
				
				// Closes the Methods_ class and opens the data class, which uses the same
				// base-selection rule but without the Methods_ prefix.
				THIS.hard_link.Obj.write.F_o.Add(@"    }");
				THIS.hard_link.Obj.write.F_o.Add(@"    public ");
				THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + @"class " + X_Class.Obj.F_Final_name);
				
				if (AL4_system.Is_none(X_Class.Obj.F_Base_)) {
					THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + @": AL4_object");
				}
				else {
					THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + @":" + X_Class.Obj.F_Base_.Obj.F_Final_name);
				}
				
				THIS.hard_link.Obj.write.F_o.Add(@"    {");
				THIS.hard_link.Obj.write.F_o.Add(@"        public static int  First_localize_item_" + X_Class.Obj.F_Final_name + @" = ");
				THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + AL4_system.Str(X_Class.Obj.F_Localize_1st_item) + @";");
				
				// The RTTI type id is the class's index in F_All_classes plus 7. For example, the
				// class at index 2 returns 9.
				if (THIS.Do.M_class_present(@"{RTTI}")) {
					THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + @"public override int RTTI_object_type() {");
					THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(12) + @"return " + AL4_system.Str(THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.IndexOf(X_Class) + 7) + @";");
					THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + @"}");
					THIS.hard_link.Obj.write.F_o.Add(@"");
					THIS.Do.M_generate_RTTI_methods(X_Class);
				}
				
				// Second pass over the leading native-code entries. It emits the blocks that do
				// not start with "using" into the body of the data class, and it stops at the
				// first real method just like the first pass.
				for (step14_ca = X_Class.Obj.F_Method.Count, step14_cb = 0; step14_cb < step14_ca; step14_cb++) {
					AL4_object.Object_assign_hard(ref func, X_Class.Obj.F_Method.get_obj(step14_cb).Obj);
					
					if (AL4_system.global_activity_counter-- < 1) {
						AL4_system.check_long_operation();
					}
					
					if (!AL4_system.Is_none(func)) {
						
						if (!"-".Equals(func.Obj.F_Final_name)) {
							break;
						}
						
						if (!C_String_functions.M_Starting(func.Obj.F_Native_code, @"using")) {
							THIS.hard_link.Obj.write.F_o.Add(func.Obj.F_Native_code);
						}
					}
				}
				
				THIS.Do.M_generate_ref(X_Class);
				THIS.Do.M_generate_NONE(X_Class);
				
				// Only the first class in F_All_classes gets the generated main entry point.
				if (X_Class.Obj == THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.get_obj(0).Obj) { //Main class
					THIS.Do.M_generate_main(X_Class);
				}
				
				for (step15_cc = X_Class.Obj.F_Enums_.Count, step15_cd = 0; step15_cd < step15_cc; step15_cd++) {
					AL4_object.Object_assign_hard(ref enm, X_Class.Obj.F_Enums_.get_obj(step15_cd).Obj);
					
					if (AL4_system.global_activity_counter-- < 1) {
						AL4_system.check_long_operation();
					}
					
					THIS.Do.M_generate_enum(enm);
				}
				
				for (step16_ce = X_Class.Obj.F_Structures_.Count, step16_cf = 0; step16_cf < step16_ce; step16_cf++) {
					AL4_object.Object_assign_hard(ref stru, X_Class.Obj.F_Structures_.get_obj(step16_cf).Obj);
					
					if (AL4_system.global_activity_counter-- < 1) {
						AL4_system.check_long_operation();
					}
					
					THIS.Do.M_generate_structure_decl(stru);
				}
				
				for (step17_cg = X_Class.Obj.F_Field.Count, step17_ch = 0; step17_ch < step17_cg; step17_ch++) {
					AL4_object.Object_assign_hard(ref field, X_Class.Obj.F_Field.get_obj(step17_ch).Obj);
					
					if (AL4_system.global_activity_counter-- < 1) {
						AL4_system.check_long_operation();
					}
					
					THIS.Do.M_generate_field(field);
				}
				
				// Only array constants produce code at this point. Other constants are not emitted
				// by this method.
				for (step18_ci = X_Class.Obj.F_Const.Count, step18_cj = 0; step18_cj < step18_ci; step18_cj++) {
					AL4_object.Object_assign_hard(ref cnst, X_Class.Obj.F_Const.get_obj(step18_cj).Obj);
					
					if (AL4_system.global_activity_counter-- < 1) {
						AL4_system.check_long_operation();
					}
					
					if (cnst.Obj.F_Is_array) {
						THIS.Do.M_generate_constant_array(cnst);
					}
				}
				
				// Emits the Do property, cast from DO, and a constructor that builds the matching
				// Methods_ instance. Without that constructor, Do would have no Methods_ object
				// behind it.
				THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + @"public " + if_new + @"Methods_" + X_Class.Obj.F_Final_name + @" Do" + "\r\n" + C_Generator.M_sp(8) + @"{" + "\r\n" + C_Generator.M_sp(8) + @"    get { return (Methods_" + X_Class.Obj.F_Final_name + @")DO; }" + "\r\n" + C_Generator.M_sp(8) + @"}" + "\r\n" + C_Generator.M_sp(8) + @"public " + X_Class.Obj.F_Final_name + @"() {" + "\r\n" + C_Generator.M_sp(8) + @"   DO = new Methods_" + X_Class.Obj.F_Final_name + @"(this);" + "\r\n" + C_Generator.M_sp(8) + @"}" + "\r\n");
				first = true;
				
				// Same skipping of leading "-" entries as the earlier pass, but this time only
				// non-overloaded methods with modifier bit 3 are generated, into the data class.
				for (step19_ck = X_Class.Obj.F_Method.Count, step19_cl = 0; step19_cl < step19_ck; step19_cl++) {
					AL4_object.Object_assign_hard(ref func, X_Class.Obj.F_Method.get_obj(step19_cl).Obj);
					
					if (AL4_system.global_activity_counter-- < 1) {
						AL4_system.check_long_operation();
					}
					
					if (!AL4_system.Is_none(func)) {
						
						if (!"-".Equals(func.Obj.F_Final_name) || !first) {
							first = false;
							
							if (func.Obj.F_Overloaded_.Count <= 0 && func.Obj.F_Modifiers.get_bool(3)) {
								THIS.Do.M_generate_method(func);
							}
						}
					}
				}
				
				if (THIS.hard_link.Obj.F_Comp.Obj.F_TEST_value) {
					
					for (step20_cm = X_Class.Obj.F_Test.Count, step20_cn = 0; step20_cn < step20_cm; step20_cn++) {
						AL4_object.Object_assign_hard(ref test, X_Class.Obj.F_Test.get_obj(step20_cn).Obj);
						
						if (AL4_system.global_activity_counter-- < 1) {
							AL4_system.check_long_operation();
						}
						
						// empty_test becomes true if any test takes no parameters. It later
						// decides whether test data is saved at all.
						if (test.Obj.F_Param.Count == 0) {
							empty_test = true;
						}
						
						THIS.Do.M_generate_method(test);
					}
					
					// Do_tests is marked "new" when a base exists, so it hides the base class's
					// static method of the same name.
					THIS.hard_link.Obj.write.F_o.Add(@"" + "\r\n" + @"public static ");
					if (!AL4_system.Is_none(X_Class.Obj.F_Base_)) {
						THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + @"new ");
					}
					
					THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + @"void Do_tests() {");
					THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + @"AL4_system.Clear_test_data(test_lines_" + X_Class.Obj.F_Final_name + @", init_test_lines_" + X_Class.Obj.F_Final_name + @");");
					
					// When the base's modifier bit 0 is set, the base's test data is cleared as
					// well. Lines belonging to methods this class overrides are then removed from
					// the base's test data.
					if (X_Class.Obj.F_Base_.Obj.F_Modifiers.get_bool(0)) {
						THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + @"AL4_system.Clear_test_data(" + X_Class.Obj.F_Base_.Obj.F_Final_name + @".test_lines_" + X_Class.Obj.F_Base_.Obj.F_Final_name + @", " + X_Class.Obj.F_Base_.Obj.F_Final_name + @".init_test_lines_" + X_Class.Obj.F_Base_.Obj.F_Final_name + @");");
						
						for (step21_co = X_Class.Obj.F_Method.Count, step21_cp = 0; step21_cp < step21_co; step21_cp++) {
							AL4_object.Object_assign_hard(ref func, X_Class.Obj.F_Method.get_obj(step21_cp).Obj);
							
							if (AL4_system.global_activity_counter-- < 1) {
								AL4_system.check_long_operation();
							}
							
							if (!AL4_system.Is_none(func)) {
								THIS.Do.M_remove_overridden_method_lines_from_tests_of_base(func);
							}
						}
					}
					
					for (step22_cq = X_Class.Obj.F_Test.Count, step22_cr = 0; step22_cr < step22_cq; step22_cr++) {
						AL4_object.Object_assign_hard(ref test, X_Class.Obj.F_Test.get_obj(step22_cr).Obj);
						
						if (AL4_system.global_activity_counter-- < 1) {
							AL4_system.check_long_operation();
						}
						
						// The condition depends only on X_Class, so when it is false the loop
						// breaks on its first pass and no test calls are emitted.
						if (!C_Testing.M_Class_needs_testing(X_Class)) {
							break;
						}
						
						// Only parameterless tests can be called directly from Do_tests.
						if (test.Obj.F_Param.Count == 0) {
							THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + test.Obj.F_Final_name + @"();");
						}
					}
					
					if (THIS.hard_link.Obj.F_Comp.Obj.F_Verbose) {
						
						if (empty_test) {
							THIS.hard_link.Obj.write.F_o.Add(@"    AL4_system.WriteLine(@" + "\"" + @"Saving test data: " + C_String_functions.M_Trailing_slash(THIS.hard_link.Obj.F_Comp.Obj.F_Destination) + X_Class.Obj.F_Final_name + @".test" + "\"" + @");");
						}
					}
					
					// Test data goes to "<destination>/<class>.test". When the base's modifier bit
					// 0 is set, a second file "<class>.<base>.test" is written for the base's
					// data.
					if (empty_test) {
						THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + @"AL4_system.Output_test_data(test_lines_" + X_Class.Obj.F_Final_name + @", test_assert_" + X_Class.Obj.F_Final_name + @", test_assert_failed_text_" + X_Class.Obj.F_Final_name + @", @" + "\"" + C_String_functions.M_Trailing_slash(THIS.hard_link.Obj.F_Comp.Obj.F_Destination) + X_Class.Obj.F_Final_name + @".test" + "\"" + @", @" + "\"" + X_Class.Obj.F_Path + "\"" + @");");
						
						if (X_Class.Obj.F_Base_.Obj.F_Modifiers.get_bool(0)) {
							THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(4) + @"AL4_system.Output_test_data(" + X_Class.Obj.F_Base_.Obj.F_Final_name + @".test_lines_" + X_Class.Obj.F_Base_.Obj.F_Final_name + @", " + X_Class.Obj.F_Base_.Obj.F_Final_name + @".test_assert_" + X_Class.Obj.F_Base_.Obj.F_Final_name + @", " + X_Class.Obj.F_Base_.Obj.F_Final_name + @".test_assert_failed_text_" + X_Class.Obj.F_Base_.Obj.F_Final_name + @", @" + "\"" + C_String_functions.M_Trailing_slash(THIS.hard_link.Obj.F_Comp.Obj.F_Destination) + X_Class.Obj.F_Final_name + @"." + X_Class.Obj.F_Base_.Obj.F_Final_name + @".test" + "\"" + @", @" + "\"" + X_Class.Obj.F_Base_.Obj.F_Path + "\"" + @");");
						}
					}
					
					THIS.hard_link.Obj.write.F_o.Add(@"}");
					THIS.hard_link.Obj.write.F_o.Add(@"");
					// The test_lines_ array has one slot per F_tcl entry, matching the initial
					// values written just below.
					THIS.hard_link.Obj.write.F_o.Add(@"public static long[] test_lines_" + X_Class.Obj.F_Final_name + @" = new long[" + AL4_system.Str(THIS.hard_link.Obj.F_tcl.Count) + @"];");
					THIS.hard_link.Obj.write.F_o.Add(@"");
					THIS.hard_link.Obj.write.F_o.Add(@"public static long[] init_test_lines_" + X_Class.Obj.F_Final_name + @" = new long[]{");
					
					for (step23_cs = THIS.hard_link.Obj.F_tcl.Count, step23_ct = 0; step23_ct < step23_cs; step23_ct++) {
						test_line = THIS.hard_link.Obj.F_tcl.get_int(step23_ct);
						
						if (AL4_system.global_activity_counter-- < 1) {
							AL4_system.check_long_operation();
						}
						
						// F_Total_lines_in_test ends up as the position of the last non-negative
						// entry, counted from 1. With F_tcl = [5, -1, 7, -1] it becomes 3. If no
						// entry is non-negative, the field is not written.
						if (test_line >= 0) {
							X_Class.Obj.write.F_Total_lines_in_test = step23_ct + 1;
						}
						
						THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + AL4_system.Str(test_line) + @",");
						
						// Starts a new output line once the current one reaches 80 characters, so
						// the initializer list stays readable.
						if (THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1).Length >= 80) {
							THIS.hard_link.Obj.write.F_o.Add(@"");
						}
					}
					
					// The list always ends with -1, so it has one more element than F_tcl.
					THIS.hard_link.Obj.write.F_o.Add(@"-1 };");
					THIS.hard_link.Obj.write.F_o.Add(@"");
					THIS.hard_link.Obj.write.F_o.Add(@"public static List<int> test_assert_" + X_Class.Obj.F_Final_name + @" = null;");
					THIS.hard_link.Obj.write.F_o.Add(@"public static List<string> test_assert_failed_text_" + X_Class.Obj.F_Final_name + @" = null;");
				}
				
				if (!"".Equals(THIS.hard_link.Obj.F_use_profiler)) {
					THIS.hard_link.Obj.write.F_o.Add(@"");
					THIS.hard_link.Obj.write.F_o.Add(@"      public static void ");
					THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count - 1, THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count - 1) + @"Collect_cnt(List<string> all_cnts)");
					THIS.hard_link.Obj.write.F_o.Add(@"      {");
					// The profiler's header entry combines the whole name with the source path.
					name_to_use = X_Class.Obj.Do.M_Whole_name();
					name_to_use = name_to_use + @" " + X_Class.Obj.F_Path;
					THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + @"all_cnts.Add(" + "\"\"" + @");");
					THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + @"all_cnts.Add(@" + "\"" + name_to_use + "\"" + @");");
					first = true;
					// Scans F_o backward from its current last line down to index 0. Lines
					// appended inside the loop come after that start point, so they are never
					// rescanned.
					step24_cu = THIS.hard_link.Obj.F_o.Count - 1;
					step24_cv = 0;
					step24_cv--;
					
					for (kk = step24_cu; kk > step24_cv; kk--) {
						
						if (AL4_system.global_activity_counter-- < 1) {
							AL4_system.check_long_operation();
						}
						
						main_line = C_String_functions.M_TrimL(THIS.hard_link.Obj.F_o.get_str(kk));
						
						// Lines that increment a CNT_ counter are turned into collection code. Any
						// other line is checked only for the data-class header.
						if (!C_String_functions.M_Starting(main_line, @"if (AL4_system.inc_cnt(ref CNT_") && !C_String_functions.M_Starting(main_line, @"AL4_system.inc_cnt(ref CNT_")) {
							
							// Scanning backward, counters found before the "public class C_"
							// header belong to the data class. Once the header is passed, first is
							// false and the counters found belong to the Methods_ class.
							if (C_String_functions.M_Starting(main_line, @"public class C_")) {
								first = false;
							}
						}
						else {
							// Takes the text after "ref", trims it, and keeps its leading
							// identifier as the counter name.
							main_line = C_String_functions.M_Trim(AL4_system.Substring(main_line, main_line.IndexOf(@"ref") + 3, main_line.Length - 1));
							main_line = C_Generator.M_starting_ident(main_line);
							snc = @"""" + main_line + @":" + @"""" + @" + ";
							
							if (!first) {
								name_to_use = "Methods_";
							}
							else {
								name_to_use = "";
							}
							
							// The counter is qualified with the class name, plus the Methods_
							// prefix when it lives in the Methods_ class, so the static field can
							// be reached from Collect_cnt.
							name_to_use = name_to_use + X_Class.Obj.F_Final_name + "." + main_line;
							snc = snc + name_to_use + @".ToString()";
							// Each counter is recorded as "name:value" and then reset to 0.
							THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + @"all_cnts.Add(" + snc + @");");
							THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(8) + name_to_use + @" = 0;");
						}
					}
					
					THIS.hard_link.Obj.write.F_o.Add(@"      }");
				}
				
				THIS.hard_link.Obj.write.F_o.Add(@"    }");
				THIS.hard_link.Obj.write.F_o.Add(@"");
				// Many earlier entries hold several lines joined by "\r\n". Splitting them here
				// gives later post-processing one line per entry.
				THIS.Do.M_split_o_by_NL();
				THIS.Do.M_comment_unnecessary_parts(THIS.hard_link.Obj.F_o);
				// The None class is emitted after the data class closes, but still inside the
				// namespace, which is closed on the next line.
				THIS.Do.M_generate_Noneclass(X_Class);
				THIS.hard_link.Obj.write.F_o.Add(@"}");
				// Any error reported to the compiler while generating makes the result false, even
				// though the output has been produced.
				result = THIS.hard_link.Obj.F_Comp.Obj.F_Errors_count == 0;
			}
			catch (System.OutOfMemoryException err) {
				AL4_system.Any_exception(err);
				
				// An out-of-memory error is reported, and it is rethrown only when the recursion
				// counter is above 1. Otherwise this method returns false.
				if (AL4_system.Recursion_counter > 1) {
					throw;
				}
				
				result = false;
			}
			finally {
				// Releases the hard references held by the working variables, including when an
				// exception is rethrown.
				func.Ref_dec_hard();
				field.Ref_dec_hard();
				enm.Ref_dec_hard();
				stru.Ref_dec_hard();
				cnst.Ref_dec_hard();
				test.Ref_dec_hard();
			}
			return result;
		}
	}
}
