/*
 * Measures how much of a type's code its tests ran, from per-line counts in a ".test" file in the
 * compiler's destination folder, and checks hard references between types. M_Check_tested builds
 * the file path, calls M_analyse_tests for this type (and for the base type when a combined
 * "<name>.<base>.test" file exists), prints the percentage, compares it with F_Tested_by and
 * records the outcome through C_Testing. M_Collect_ref fills F_all_hard_ with field types and
 * their base chains. M_Check_ref then grows a set of related types through M_add_types_ref,
 * reading other types' F_all_hard_ sets, and calls M_message_hard_ref whenever that set contains
 * this type. Both check methods swap the compiler's F_Current_class and restore it in a finally
 * block.
 */
namespace AL4_project {
public partial class Methods_C_Type : AL4.Methods_AL4_object {

	/// <summary>
	/// Counts are only read when the test file exists; that branch returns, so the checks after it
	/// run only when the file is missing.
	/// </summary>
	public virtual void M_Check_tested() {
		string Path = "";
		AL4.Ref_obj I1 = C_Fun.NoneObj_C_Fun.hard_link;
		AL4.Ref_obj I2 = C_Fun.NoneObj_C_Fun.hard_link;
		bool Param_error = false;
		try {
		// C_Testing decides first, so a type it does not mark for testing produces no output, no
		// file access and no diagnostics.
		if (!C_Testing.M_Class_needs_testing(THIS.hard_link)) return;
		// A type already marked F_Tested, or one with neither methods nor tests, has nothing to
		// measure.
		if (((C_Type)THIS.hard_link.Obj).F_Tested || ((C_Type)THIS.hard_link.Obj).F_Method.Count + ((C_Type)THIS.hard_link.Obj).F_Test.Count == 0) return;
		if (((C_Compiler)(THIS.Do.M_comp().Obj)).F_Verbose) AL4.AL4_system.Write(AL4.AL4_system.Localize_str[193 + C_Type.First_localize_item_C_Type] + " " + THIS.Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[194 + C_Type.First_localize_item_C_Type] + '\r' + '\n');
		AL4.Ref_obj W_ = C_Type.NoneObj_C_Type.hard_link;
		// The previous current class is kept in W_ and put back by the outer finally, so
		// diagnostics raised elsewhere after this call go to the right class even on an exception.
		AL4.AL4_object.Object_assign_hard(ref W_, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_class.Obj);
		try {
		AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, THIS.hard_link.Obj);
		Path = ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Destination;
		// The file name is the type's F_Final_name plus ".test"; for F_Final_name Foo the name
		// ends in "Foo.test".
		Path = C_String_functions.M_Trailing_slash(Path) + ((C_Type)THIS.hard_link.Obj).F_Final_name + ".test";
		if (C_File_path.M_Exists(Path)) {
			// The warning must point at the class declaration, so the parser line is moved to
			// F_Line_class and restored in finally, leaving the parser position unchanged for
			// later messages.
			if (((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(8)) {
				long W__1 = ((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).F_Line;
				try {
				((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write)).F_Line = ((C_Type)THIS.hard_link.Obj).F_Line_class;
				THIS.Do.M_warn(AL4.AL4_system.Localize_str[195 + C_Type.First_localize_item_C_Type]);
				} finally {
					((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write)).F_Line = W__1;
				}
			}
			// An empty call text means the messages name no caller.
			THIS.Do.M_analyse_tests( Path, "");
			// When the base type has modifier bit 0 set, a combined file named "<final name>.<base
			// final name>.test" holds counts for the base part; it is read only if this type
			// itself counted at least one line.
			if (((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_Modifiers.get_bool(0)) {
				Path = C_String_functions.M_Trailing_slash(((C_Compiler)(THIS.Do.M_comp().Obj)).F_Destination) + ((C_Type)THIS.hard_link.Obj).F_Final_name + "." + ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_Final_name + ".test";
				if (C_File_path.M_Exists(Path) && ((C_Type)THIS.hard_link.Obj).F_total > 0) {
					AL4.Ref_obj W_1 = C_Type.NoneObj_C_Type.hard_link;
					AL4.AL4_object.Object_assign_hard(ref W_1, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_class.Obj);
					try {
					// Switching the current class to the base makes messages from the base
					// analysis belong to the base; the base's counters are then added into this
					// type's, so the percentage covers both.
					AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, ((C_Type)THIS.hard_link.Obj).F_Base_.Obj);
					((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_analyse_tests( Path, AL4.AL4_system.Localize_str[196 + C_Type.First_localize_item_C_Type] + " " + THIS.Do.M_Whole_name() + ")");
					((C_Type)THIS.hard_link.Obj.write).F_total = ((C_Type)THIS.hard_link.Obj).F_total + ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_total;
					((C_Type)THIS.hard_link.Obj.write).F_tested_lines = ((C_Type)THIS.hard_link.Obj).F_tested_lines + ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_tested_lines;
					} finally {
						AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, W_1.Obj);
					}
				}
			}
			if (((C_Type)THIS.hard_link.Obj).F_total > 0) {
				C_Console.M_Console_color(C_Type.M_color_depending_on_percentage(((C_Type)THIS.hard_link.Obj).F_tested_lines, ((C_Type)THIS.hard_link.Obj).F_total));
				((C_Type)THIS.hard_link.Obj.write).F_Tested_actually = AL4.AL4_system.Safe_div(((C_Type)THIS.hard_link.Obj).F_tested_lines*100.0, ((C_Type)THIS.hard_link.Obj).F_total);
				// The limit allows five points of slack: with F_Tested_by 80, a result of 74 is
				// below 75 and switches the colour, while 76 does not.
				if (((C_Type)THIS.hard_link.Obj).F_Tested_actually < ((C_Type)THIS.hard_link.Obj).F_Tested_by - 5) C_Console.M_Console_color(12);
				AL4.AL4_system.Write(AL4.AL4_system.Localize_str[197 + C_Type.First_localize_item_C_Type] + " " + THIS.Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[198 + C_Type.First_localize_item_C_Type] + " " + AL4.AL4_system.Str(((C_Type)THIS.hard_link.Obj).F_Tested_actually) + " %");
				// The required value is only printed when it is below 100.
				if (((C_Type)THIS.hard_link.Obj).F_Tested_by < 100) AL4.AL4_system.Write(" (" + AL4.AL4_system.Localize_str[199 + C_Type.First_localize_item_C_Type] + ": " + AL4.AL4_system.Str((double)((C_Type)THIS.hard_link.Obj).F_Tested_by) + " %)");
				AL4.AL4_system.Write("\r\n");
				C_Console.M_Console_color(7);
			}
			// The same five-point rule raises description 8 with the raw counts of this type and
			// its base, but only for types whose modifier bit 0 is clear.
			if (((C_Type)THIS.hard_link.Obj).F_Tested_actually < ((C_Type)THIS.hard_link.Obj).F_Tested_by - 5 && !((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(0) && ((C_Type)THIS.hard_link.Obj).F_total > 0) THIS.Do.M_Detect_descr(8, "tested lines:" + AL4.AL4_system.Str((double)((C_Type)THIS.hard_link.Obj).F_tested_lines) + ", total:" + AL4.AL4_system.Str((double)((C_Type)THIS.hard_link.Obj).F_total) + " (Base:" + AL4.AL4_system.Str((double)((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_tested_lines) + "/" + AL4.AL4_system.Str((double)((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_total) + "), " + AL4.AL4_system.Localize_str[200 + C_Type.First_localize_item_C_Type] + ": " + AL4.AL4_system.Str(((C_Type)THIS.hard_link.Obj).F_Tested_actually) + " " + AL4.AL4_system.Localize_str[201 + C_Type.First_localize_item_C_Type] + ": " + AL4.AL4_system.Str((double)((C_Type)THIS.hard_link.Obj).F_Tested_by));
			// A class whose test failed keeps no record, so it is tested again on the next run.
			if (((C_Compiler)(THIS.Do.M_comp().Obj)).F_Errors_count > 0) return;
			// Only reached with no errors; the recorded percentage is what C_Testing keeps for
			// this type.
			C_Testing.M_Testing_done(THIS.hard_link, ((C_Type)THIS.hard_link.Obj).F_Tested_actually);
			return;
		}
		// No test file was found, so the type is recorded as failed and the checks below look for
		// reasons.
		C_Testing.M_Testing_failed(THIS.hard_link);
		if (((C_Compiler)(THIS.Do.M_comp().Obj)).F_Verbose) AL4.AL4_system.Write(AL4.AL4_system.Localize_str[202 + C_Type.First_localize_item_C_Type] + " " + Path + " " + AL4.AL4_system.Localize_str[203 + C_Type.First_localize_item_C_Type] + "." + '\r' + '\n');
		// At most one description is raised here: the loop stops at the first method with a
		// non-empty block.
		if (!((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(0)) {
			int W_2 = ((C_Type)THIS.hard_link.Obj).F_Method.Count; {
			int W_3 = 0; while ( W_3 < W_2) {
				AL4.AL4_object.Object_assign_hard(ref I1, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(W_3).Obj);
				// Each loop step lowers the shared activity counter and calls check_long_operation
				// once it drops below zero; every loop in this file does the same.
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				if (((C_Fun)I1.Obj).F_Block.Count > 0) {
					THIS.Do.M_Detect_descr(8, AL4.AL4_system.Localize_str[204 + C_Type.First_localize_item_C_Type] + " " + ((C_Fun)I1.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[205 + C_Type.First_localize_item_C_Type]);
					break;
				}
				W_3++;
			}
		}
		}
		// Any test function with no parameters sets the flag, but a single error is reported after
		// the loop, and only if C_Generator reports tests as available.
		int W_4 = ((C_Type)THIS.hard_link.Obj).F_Test.Count; {
		int W_5 = 0; while ( W_5 < W_4) {
			AL4.AL4_object.Object_assign_hard(ref I2, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj(W_5).Obj);
			if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
			if (((C_Fun)I2.Obj).F_Param.Count == 0) Param_error = true;
			W_5++;
		}
		}
		if (Param_error && C_Generator.M_Tests_available()) ((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[206 + C_Type.First_localize_item_C_Type]);
		
		} finally {
			AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, W_.Obj);
		}
		} finally {
			I1.Ref_dec_hard();
			I2.Ref_dec_hard();
		}
	}

	public virtual void M_analyse_tests(string X_Path, string X_Call) {
		AL4.Ref_obj I3 = C_Text_file.NoneObj_C_Text_file.hard_link;
		AL4.Ref_obj I4 = C_Parser.NoneObj_C_Parser.hard_link;
		long L1 = 0;
		long L2 = 0;
		long L3 = 0;
		long L4 = 0;
		long L7 = 0;
		long L5 = 0;
		long L6 = 0;
		string S1 = "";
		try {
		// With no methods the counters are not reset and keep their previous values.
		if (((C_Type)(THIS.hard_link.Obj)).F_Method.Count == 0) return;
		AL4.AL4_object.Object_assign_hard(ref I3, C_Text_file.New().Obj);
		((C_Text_file)(I3.Obj.write)).F_Path = X_Path;
		AL4.AL4_object.Object_assign_hard(ref I4, C_Parser.New().Obj);
		AL4.AL4_object.Object_assign_weak(ref ((C_Parser)(I4.Obj.write)).F_Compiler_, THIS.Do.M_comp().Obj);
		((C_Parser)(I4.Obj)).F_Compiler_.Ref_dec_weak();
		AL4.AL4_object.Object_assign_weak(ref ((C_Parser)(I4.Obj.write)).F_Class_, THIS.hard_link.Obj);
		((C_Parser)(I4.Obj.write)).F_Warning_80 = ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Warning_80;
		((C_Text_file)(I3.Obj)).Do.M_Load(((C_Parser)(I4.Obj)).F_Source);
		((C_Type)(THIS.hard_link.Obj.write)).F_tested_lines = 0;
		((C_Type)(THIS.hard_link.Obj.write)).F_untested = 0;
		((C_Type)(THIS.hard_link.Obj.write)).F_total = 0;
		L3 = 0;
		L4 = ((C_Parser)(I4.Obj)).F_Source.Count-1;
		L4 += 1;
		L2 = L3;
		for (; L2<L4; L2++) {
			if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
			((C_Parser)(I4.Obj.write)).F_Line = L2;
			((C_Parser)(I4.Obj.write)).F_Pos = 0;
			((C_Parser)(I4.Obj)).Do.M_Skip_sp();
			// Blank lines are finished and skipped without reading any counts.
			if (((C_Parser)(I4.Obj)).Do.M_End_of_line()) ((C_Parser)(I4.Obj)).Do.M_Fin();
			else if (((C_Parser)(I4.Obj)).F_Line != 0 || !((C_Parser)(I4.Obj)).Do.M_Symbol("source") || !((C_Parser)(I4.Obj)).Do.M_Symbol(":")) {
				// The "*" line stops counting and leaves the parser on that line, which the check
				// after the loop uses to find the error list.
				if (((C_Parser)(I4.Obj)).Do.M_Next_symbol("*")) break;
				L5 = 0;
				L7 = ((C_Parser)(I4.Obj)).Do.M_Last();
				L7 += 1;
				L1 = L5;
				for (; L1<L7; L1++) {
					if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
					((C_Parser)(I4.Obj)).Do.M_Skip_sp();
					if (((C_Parser)(I4.Obj)).Do.M_End_of_line()) break;
					L3 = L3 + 1;
					L5 = ((C_Parser)(I4.Obj)).Do.M_Integer();
					// A negative value still advances L3, which keeps later positions aligned, but
					// it is not counted in the total.
					if (L5 >= 0) {
						((C_Type)(THIS.hard_link.Obj.write)).F_total = ((C_Type)(THIS.hard_link.Obj)).F_total + 1;
						// A count of 0 means the line never ran; only the first five such lines
						// get a warning, placed at their own source line, while all of them stay
						// in the total.
						if (L5 == 0 && ((C_Type)(THIS.hard_link.Obj)).F_untested < 5) {
							((C_Type)(THIS.hard_link.Obj.write)).F_untested = ((C_Type)(THIS.hard_link.Obj)).F_untested + 1;
							((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = L3-1;
							THIS.Do.M_warn( AL4.AL4_system.Localize_str[207 + C_Type.First_localize_item_C_Type] + " " + X_Call);
						}
						if (L5 > 0) ((C_Type)(THIS.hard_link.Obj.write)).F_tested_lines = ((C_Type)(THIS.hard_link.Obj)).F_tested_lines + 1;
					}
					
				}
				
			}
			
		}
		
		// An empty count when the type reports lines in F_Total_lines_in_test means the file does
		// not match the type, so an error is raised with both numbers.
		if (((C_Type)(THIS.hard_link.Obj)).F_total == 0 && ((C_Type)(THIS.hard_link.Obj)).F_Total_lines_in_test > 0) THIS.Do.M_err( AL4.AL4_system.Localize_str[208 + C_Type.First_localize_item_C_Type] + " (" + AL4.AL4_system.Str((double)((C_Type)(THIS.hard_link.Obj)).F_total) + " " + AL4.AL4_system.Localize_str[209 + C_Type.First_localize_item_C_Type] + " " + AL4.AL4_system.Str((double)((C_Type)(THIS.hard_link.Obj)).F_Total_lines_in_test) + ")");
		// After the "*" marker, each non-blank line holds a source line number followed by an
		// optional message.
		if (((C_Parser)(I4.Obj)).Do.M_Symbol("*")) {
			((C_Parser)(I4.Obj.write)).F_Pos = ((C_Parser)(I4.Obj)).Do.M_Last()+1;
			((C_Parser)(I4.Obj)).Do.M_Fin();
			L1 = ((C_Parser)(I4.Obj)).F_Line;
			L2 = ((C_Parser)(I4.Obj)).F_Source.Count-1;
			L2 += 1;
			for (; L1<L2; L1++) {
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				((C_Parser)(I4.Obj.write)).F_Line = L1;
				((C_Parser)(I4.Obj.write)).F_Pos = 0;
				if (!((C_Parser)(I4.Obj)).Do.M_End_of_line()) {
					L4 = ((C_Parser)(I4.Obj)).Do.M_Number();
					((C_Parser)(I4.Obj)).Do.M_Skip_sp();
					// The text after the number is trimmed and, when not empty, appended after ":
					// ".
					S1 = C_String_functions.M_Trim(AL4.AL4_system.Substring(((C_Parser)(I4.Obj)).F_Source.get_str((int)((C_Parser)(I4.Obj)).F_Line),(int)((C_Parser)(I4.Obj)).F_Pos,((C_Parser)(I4.Obj)).F_Source.get_str((int)((C_Parser)(I4.Obj)).F_Line).Length-1));
					if (!"".Equals(S1)) S1 = ": " + S1;
					L6 = L6 + 1;
					// L6 is checked after it is increased, so at most ten errors are reported and
					// the eleventh line ends the loop.
					if (L6 > 10) break;
					((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = L4;
					((C_Parser)(((C_Type)(THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err( AL4.AL4_system.Localize_str[210 + C_Type.First_localize_item_C_Type] + " " + X_Call + S1);
				}
				
			}
			
		}
		
		} finally {
			I3.Ref_dec_hard();
			I4.Ref_dec_hard();
		}
	}

	/// <summary>
	/// For each field whose type has F_Kind 5 and whose first name does not end in "_", the type
	/// and every ancestor reached through F_Base_ go into F_all_hard_ once each.
	/// </summary>
	public virtual void M_Collect_ref() {
		AL4.Ref_obj I2 = C_Var.NoneObj_C_Var.hard_link;
		AL4.Ref_obj I1 = C_Type.NoneObj_C_Type.hard_link;
		long L1 = 0;
		try {
		try {
		int W__1 = ((C_Type)THIS.hard_link.Obj).F_Field.Count; {
		int W__2 = 0; while ( W__2<W__1) {
			AL4.AL4_object.Object_assign_hard(ref I2, ((C_Type)THIS.hard_link.Obj).F_Field.get_obj(W__2).Obj);
			if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
			if (((C_Type)((C_Var)I2.Obj).F_Type_.Obj).F_Kind == 5 && !"_".Equals(AL4.AL4_system.Single_symbol(((C_Var)I2.Obj).F_Names.get_str(0),((C_Var)I2.Obj).F_Names.get_str(0).Length-1))) {
				AL4.AL4_object.Object_assign_hard(ref I1, ((C_Var)I2.Obj).F_Type_.Obj);
				L1 = 1;
				long W__3 = 10000;
				W__3 += 1;
				while ( L1<W__3) {
					if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
					// IndexOf keeps the set free of duplicates when several fields share a type or
					// ancestors.
					if (((C_Type)THIS.hard_link.Obj).F_all_hard_.IndexOf(I1) < 0) {
						((C_Type)THIS.hard_link.Obj.write).F_all_hard_.Add(I1);
					}
					AL4.AL4_object.Object_assign_hard(ref I1, ((C_Type)I1.Obj).F_Base_.Obj);
					// The walk ends at a none base; the bound of 10000 steps limits it on a cyclic
					// chain.
					if (AL4.AL4_system.Is_none(I1)) break;
					L1++;
				}
			}
			W__2++;
		}
		}
		
		} catch (System.OutOfMemoryException E) {
			// On out-of-memory the exception is reported and rethrown only inside nested
			// recursion; otherwise the method returns with whatever set it built.
			AL4.AL4_system.Any_exception(E);
			if (AL4.AL4_system.Recursion_counter > 1) throw;
			return;
		}
		} finally {
			I2.Ref_dec_hard();
			I1.Ref_dec_hard();
		}
	}

	/// <summary>
	/// For each type T in F_all_hard_, builds a set of T plus every compiled class that descends
	/// from T or that T descends from. It then grows that set and reports this type's fields of
	/// type T whenever the set contains this type.
	/// </summary>
	public virtual void M_Check_ref() {
		AL4.DynAObjHard I4 = new AL4.DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
		AL4.Ref_obj I1 = C_Type.NoneObj_C_Type.hard_link;
		AL4.Ref_obj I2 = C_Type.NoneObj_C_Type.hard_link;
		long L3 = 0;
		try {
		try {
		AL4.Ref_obj W__1 = C_Type.NoneObj_C_Type.hard_link;
		AL4.AL4_object.Object_assign_hard(ref W__1, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_class.Obj);
		try {
		AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, THIS.hard_link.Obj);
		I4.Delete_range(0,2147483647);
		int W__2 = ((C_Type)THIS.hard_link.Obj).F_all_hard_.Count; {
		int W__3 = 0; while ( W__3<W__2) {
			AL4.AL4_object.Object_assign_hard(ref I1, ((C_Type)THIS.hard_link.Obj).F_all_hard_.get_obj(W__3).Obj);
			if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
			I4.Clear();
			I4.Add(I1);
			int W__4 = ((C_Compiler)(THIS.Do.M_comp().Obj)).F_All_classes.Count; {
			int W__5 = 0; while ( W__5<W__4) {
				AL4.AL4_object.Object_assign_hard(ref I2, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_All_classes.get_obj(W__5).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				// Descent is tested in both directions, so both subclasses and ancestors of T join
				// the set.
				if (I4.IndexOf(I2) < 0 && (((C_Type)I2.Obj).Do.M_Is_descend(I1,THIS.Do.M_comp()) || ((C_Type)I1.Obj).Do.M_Is_descend(I2,THIS.Do.M_comp()))) {
					I4.Add(I2);
				}
				W__5++;
			}
			}
			
			L3 = 0;
			long W__6 = ((C_Compiler)(THIS.Do.M_comp().Obj)).F_All_classes.Count;
			W__6 += 1;
			// Each round checks for this type and then grows the set; the loop stops when a round
			// adds nothing, or after as many rounds as there are classes plus one.
			while ( L3<W__6) {
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				if (I4.IndexOf(THIS.hard_link) >= 0) THIS.Do.M_message_hard_ref(I1);
				if (!THIS.Do.M_add_types_ref(I4)) break;
				L3 = L3 + 1;
			}
			W__3++;
		}
		}
		
		} finally {
			AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, W__1.Obj);
		}
		} catch (System.OutOfMemoryException E) {
			AL4.AL4_system.Any_exception(E);
			if (AL4.AL4_system.Recursion_counter > 1) throw;
			return;
		}
		} finally {
			I4.Clear();
			I1.Ref_dec_hard();
			I2.Ref_dec_hard();
		}
	}

	/// <summary>
	/// Appends to X_Hard the F_all_hard_ entries of each member except this type, skipping entries
	/// already present, and returns true if anything was added.
	/// </summary>
	public virtual bool M_add_types_ref(AL4.ArrayObjHard X_Hard) {
		bool Result = false;
		AL4.Ref_obj I1 = C_Type.NoneObj_C_Type.hard_link;
		AL4.Ref_obj I2 = C_Type.NoneObj_C_Type.hard_link;
		try {
		// The count is taken before the loop, so entries added in this call are expanded in the
		// next call rather than this one.
		int W__1 = X_Hard.Count; {
		int W__2 = 0; while ( W__2<W__1) {
			AL4.AL4_object.Object_assign_hard(ref I1, X_Hard.get_obj(W__2).Obj);
			if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
			if (I1.Obj!=THIS.hard_link.Obj) {
				int W__3 = ((C_Type)I1.Obj).F_all_hard_.Count; {
				int W__4 = 0; while ( W__4<W__3) {
					AL4.AL4_object.Object_assign_hard(ref I2, ((C_Type)I1.Obj).F_all_hard_.get_obj(W__4).Obj);
					if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
					if (X_Hard.IndexOf(I2) < 0) {
						X_Hard.Add(I2);
						Result = true;
					}
					W__4++;
				}
				}
				
			}
			W__2++;
		}
		}
		
		return Result;
		} catch (System.OutOfMemoryException E) {
			AL4.AL4_system.Any_exception(E);
			if (AL4.AL4_system.Recursion_counter > 1) throw;
			return false;
		} finally {
			I1.Ref_dec_hard();
			I2.Ref_dec_hard();
		}
	}

	/// <summary>
	/// Reports an error at the declaring line of each field whose type is exactly X_T and that is
	/// not weak.
	/// </summary>
	public virtual void M_message_hard_ref(AL4.Ref_obj X_T) {
		AL4.Ref_obj I1 = C_Var.NoneObj_C_Var.hard_link;
		try {
		int W__1 = ((C_Type)THIS.hard_link.Obj).F_Field.Count; {
		int W__2 = 0; while ( W__2<W__1) {
			AL4.AL4_object.Object_assign_hard(ref I1, ((C_Type)THIS.hard_link.Obj).F_Field.get_obj(W__2).Obj);
			if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
			if (((C_Var)I1.Obj).F_Type_.Obj == X_T.Obj && !((C_Var)I1.Obj).Do.M_Is_weak()) {
				((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write)).F_Line = ((C_Var)I1.Obj).F_Line;
				((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[211 + C_Type.First_localize_item_C_Type] + " " + ((C_Var)I1.Obj).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[212 + C_Type.First_localize_item_C_Type]);
			}
			W__2++;
		}
		}
		
		} finally {
			I1.Ref_dec_hard();
		}
	}

	/// <summary>
	/// True if this type has a destructor of its own, or if any compiled class descends from it or
	/// is one of its ancestors.
	/// </summary>
	public virtual bool M_Has_destructors() {
		bool Result = false;
		AL4.Ref_obj I1 = C_Compiler.NoneObj_C_Compiler.hard_link;
		AL4.Ref_obj I2 = C_Type.NoneObj_C_Type.hard_link;
		try {
		if (!AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Destruct)) {
			Result = true;
			return Result;
		}
		AL4.AL4_object.Object_assign_hard(ref I1, THIS.Do.M_comp().Obj);
		I1.Ref_dec_hard();
		int W__1 = ((C_Compiler)(I1.Obj)).F_All_classes.Count; {
		int W__2 = 0; while ( W__2<W__1) {
			AL4.AL4_object.Object_assign_hard(ref I2, ((C_Compiler)(I1.Obj)).F_All_classes.get_obj(W__2).Obj);
			if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
			if (((C_Type)I2.Obj).Do.M_Is_descend(THIS.hard_link,I1) || THIS.Do.M_Is_descend(I2,I1)) {
				Result = true;
				return Result;
			}
			W__2++;
		}
		}
		
		return Result;
		} finally {
			I1.Ref_dec_hard();
			I2.Ref_dec_hard();
		}
	}
//class Methods_C_Type
}
//namespace AL4_project
}
