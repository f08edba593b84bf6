/*
 * Records the creation times of the entries under a directory tree into a text file, or sets them
 * back from such a file. CONSTRUCT parses the command-line keys and the single directory path into
 * the state object, prepares the info file, calls M_work on the top path, then either saves the
 * collected lines or reports when nothing was restored. M_work catalogs one directory and handles
 * each entry. In save mode it appends a formatted time-and-relative-path line to F_coll; in
 * restore mode it looks the entry up through M_find_file_info and sets its time. It then recurses
 * into subdirectories. F_coll is the shared store: M_work fills it while saving, and it is loaded
 * from the file before M_work while restoring.
 */
using System;
using System.IO;
using AL4;
namespace AL4_project {
	public class Methods_C_Save_create_time : Methods_AL4_object {
		/// <summary>
		/// Each CNT/CNT1 pair belongs to the block named in it and is passed by reference to
		/// AL4_system.inc_cnt at that block's start and, for most blocks, again at its end; the
		/// method-level pairs are bumped on entry and in finally.
		/// </summary>
		public static long CNT_CONSTRUCT_Line63__21;
		public static long CNT1_CONSTRUCT_Line63__21;
		public static long CNT_CONSTRUCT_Line61__20;
		public static long CNT1_CONSTRUCT_Line61__20;
		public static long CNT_CONSTRUCT_Line59__19;
		public static long CNT1_CONSTRUCT_Line59__19;
		public static long CNT_CONSTRUCT_Line58__18;
		public static long CNT1_CONSTRUCT_Line58__18;
		public static long CNT_CONSTRUCT_Line56__17;
		public static long CNT1_CONSTRUCT_Line56__17;
		public static long CNT_CONSTRUCT_Line50__16;
		public static long CNT1_CONSTRUCT_Line50__16;
		public static long CNT_CONSTRUCT_Line48__15;
		public static long CNT1_CONSTRUCT_Line48__15;
		public static long CNT_CONSTRUCT_Line46__14;
		public static long CNT1_CONSTRUCT_Line46__14;
		public static long CNT_CONSTRUCT_Line44__13;
		public static long CNT1_CONSTRUCT_Line44__13;
		public static long CNT_CONSTRUCT_Line43__12;
		public static long CNT1_CONSTRUCT_Line43__12;
		public static long CNT_CONSTRUCT_Line41__11;
		public static long CNT1_CONSTRUCT_Line41__11;
		public static long CNT_CONSTRUCT_Line35__10;
		public static long CNT1_CONSTRUCT_Line35__10;
		public static long CNT_CONSTRUCT_Line30__9;
		public static long CNT1_CONSTRUCT_Line30__9;
		public static long CNT_CONSTRUCT_Line28__8;
		public static long CNT1_CONSTRUCT_Line28__8;
		public static long CNT_CONSTRUCT_Line27__7;
		public static long CNT1_CONSTRUCT_Line27__7;
		public static long CNT_CONSTRUCT_Line26__6;
		public static long CNT1_CONSTRUCT_Line26__6;
		public static long CNT_CONSTRUCT_Line24__5;
		public static long CNT1_CONSTRUCT_Line24__5;
		public static long CNT_CONSTRUCT_Line22__4;
		public static long CNT1_CONSTRUCT_Line22__4;
		public static long CNT_CONSTRUCT_Line20__3;
		public static long CNT1_CONSTRUCT_Line20__3;
		public static long CNT_CONSTRUCT_Line18__2;
		public static long CNT1_CONSTRUCT_Line18__2;
		public static long CNT_CONSTRUCT_Line14__1;
		public static long CNT1_CONSTRUCT_Line14__1;
		public static long CNT_CONSTRUCT;
		public static long CNT1_CONSTRUCT;
		public static long CNT_M_work_Line99__32;
		public static long CNT1_M_work_Line99__32;
		public static long CNT_M_work_Line94__31;
		public static long CNT1_M_work_Line94__31;
		public static long CNT_M_work_Line93__30;
		public static long CNT1_M_work_Line93__30;
		public static long CNT_M_work_Line92__29;
		public static long CNT1_M_work_Line92__29;
		public static long CNT_M_work_Line437__28;
		public static long CNT1_M_work_Line437__28;
		public static long CNT_M_work_Line436__27;
		public static long CNT1_M_work_Line436__27;
		public static long CNT_M_work_Line83__26;
		public static long CNT1_M_work_Line83__26;
		public static long CNT_M_work_Line81__25;
		public static long CNT1_M_work_Line81__25;
		public static long CNT_M_work_Line79__24;
		public static long CNT1_M_work_Line79__24;
		public static long CNT_M_work_Line269__23;
		public static long CNT1_M_work_Line269__23;
		public static long CNT_M_work_Line268__22;
		public static long CNT1_M_work_Line268__22;
		public static long CNT_M_work;
		public static long CNT1_M_work;
		public static long CNT_M_find_file_info_Line105__34;
		public static long CNT1_M_find_file_info_Line105__34;
		public static long CNT_M_find_file_info_Line103__33;
		public static long CNT1_M_find_file_info_Line103__33;
		public static long CNT_M_find_file_info;
		public static long CNT1_M_find_file_info;
		public static long CNT_DESTRUCT;
		public static long CNT1_DESTRUCT;
		public Methods_C_Save_create_time(C_Save_create_time obj_this) {
			This_obj = obj_this;
		}
		public Methods_C_Save_create_time() {
		}
		/// <summary>
		/// Typed view of the owning state object; the methods read its fields through hard_link.Obj
		/// and write them through hard_link.Obj.write.
		/// </summary>
		public C_Save_create_time THIS {get { return (C_Save_create_time) This_obj; }}
		/// <summary>
		/// Parses the command line into the state object, checks it, prepares the info file and
		/// runs the walk; each early exit prints a message, waits for a console line and returns
		/// before M_work runs.
		/// </summary>
		public override void CONSTRUCT() { // Abstract: C_Save_create_time
			AL4_system.inc_cnt(ref CNT_CONSTRUCT, ref CNT1_CONSTRUCT);
			long Method_AL4_id = CNT_CONSTRUCT;
			
			base.CONSTRUCT();
			
			int P = 0;
			String param = ""; // &new
			DynAStr sp = new DynAStr(); // local:data
			int succ = 0;
			int succ2 = 0;
			bool f_wait = false;
			int path_arg = 0;
			try {
				
				// Parameters are read from index 1 up to M_Count_param() - 1, so parameter 0 is
				// never parsed; Max_P simplifies to M_Count_param().
				int P_ind = (1);
				int Max_P = (C_System_functions.M_Count_param() - 1) + 1;
				for (P = P_ind; P < Max_P; P++) {
					// The shared global_activity_counter is decremented on each iteration and
					// check_long_operation is called once it has gone below zero; every loop in
					// this class repeats this step.
					if ((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line14__1, ref CNT1_CONSTRUCT_Line14__1);
					param = C_System_functions.M_Parameter(P); // &mod
					// A parameter whose first character is '-' or '/' is a key; anything else is
					// taken as the directory path.
					if ("-/".Contains(AL4_system.Single_symbol(param, (0)))) {
						AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line18__2, ref CNT1_CONSTRUCT_Line18__2);
						// The split list is emptied for each key so pieces from an earlier
						// parameter cannot be read as this one's name or value.
						sp.Delete_range(0, int.MaxValue); // &mod purge local data
						// The leading key character is cut off and the rest split on ':', e.g.
						// "/i:times.txt" gives "i" and "times.txt"; piece 0 selects the case and
						// piece 1 is used only as the info file name.
						C_String_functions.M_Split(sp, AL4_system.Substring(param, (1), param.Length - 1), ":"); // &mod
						string case_value = C_String_functions.M_Lower(sp.get_str(0)); // [i]
						int case_no = -1;
						// Long and short spellings map to the same case number; any other key
						// leaves case_no at -1 and falls to the default branch, so "/sav" is
						// rejected.
						switch (case_value + '\0') {/*EOS*/
						case "save\0":
						case "s\0":	case_no = 0; break;
						case "restore\0":
						case "r\0":	case_no = 1; break;
						case "info\0":
						case "i\0":	case_no = 2; break;
						case "wait\0":
						case "w\0":	case_no = 3; break;
						}/*switch*/
						switch (case_no) {
						case 0: // Save
							// Save and restore share the succ count, so giving both, or either
							// twice, is caught by the syntax check after the loop; with neither
							// key F_restoring keeps its default false, so save is the default
							// mode.
							AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line20__3, ref CNT1_CONSTRUCT_Line20__3);
							((C_Save_create_time) THIS.hard_link.Obj.write).F_restoring = (false); succ++; // &mod
							AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line20__3, ref CNT1_CONSTRUCT_Line20__3);
							break;
						case 1: // Restore
							AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line22__4, ref CNT1_CONSTRUCT_Line22__4);
							((C_Save_create_time) THIS.hard_link.Obj.write).F_restoring = (true); succ++; // &mod
							AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line22__4, ref CNT1_CONSTRUCT_Line22__4);
							break;
						case 2: // Info
							// succ2 counts info keys; a second /i is rejected after the loop even
							// though its name has already overwritten the first one.
							AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line24__5, ref CNT1_CONSTRUCT_Line24__5);
							((C_Save_create_time) THIS.hard_link.Obj.write).F_info_file = (sp.get_str(1)); succ2++; // &mod
							AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line24__5, ref CNT1_CONSTRUCT_Line24__5);
							break;
						case 3: // Wait
							AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line26__6, ref CNT1_CONSTRUCT_Line26__6);
							f_wait = true;
							AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line26__6, ref CNT1_CONSTRUCT_Line26__6);
							break;
						default: // all other cases
							AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line27__7, ref CNT1_CONSTRUCT_Line27__7);
							// An unknown key stops the run before any file is touched.
							AL4_system.Write("Unknown key: " + param + '\r' + '\n'); Console.ReadLine();
							return;
						}
						AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line18__2, ref CNT1_CONSTRUCT_Line18__2);
					} else { // directory or unknown
						// The path is stored with a trailing separator before the existence check,
						// because M_work and the relative-path cuts build names by plain
						// concatenation onto it.
						AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line28__8, ref CNT1_CONSTRUCT_Line28__8);
						((C_Save_create_time) THIS.hard_link.Obj.write).F_top_path = C_String_functions.M_Trailing_slash(param);
						if (!C_File_path.M_Directory_exists(param)) {
							AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line30__9, ref CNT1_CONSTRUCT_Line30__9);
							AL4_system.Write("Directory not found: " + param + '\r' + '\n'); Console.ReadLine();
							return;
						}
						path_arg++;
						AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line28__8, ref CNT1_CONSTRUCT_Line28__8);
					}
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line14__1, ref CNT1_CONSTRUCT_Line14__1);
				}
				
				// Example: "/s /r D:\data" gives succ 2 and "/i:a /i:b D:\data" gives succ2 2,
				// both rejected; "D:\data" alone passes with succ 0 and saves. path_arg must be
				// exactly 1, so no path or two paths also end here.
				if ((succ > 1 || succ2 > 1 || path_arg != 1)) {
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line35__10, ref CNT1_CONSTRUCT_Line35__10);
					AL4_system.Write(
						"Use syntax:" + '\r' + '\n' + 
						">Save_create_time [/s[ave]] [/r[estore]] [/i[info]:info_file_name] directory_path" + '\r' + '\n' + 
						"... press a key" + '\r' + '\n');
					Console.ReadLine();
					return;
				}
				
				// A name without the path separator is placed in the top directory, e.g. with '\'
				// as separator, top path "D:\data\" and "times.txt" become "D:\data\times.txt"; a
				// name that contains a separator is used as given.
				if (!(((C_Save_create_time) THIS.hard_link.Obj).F_info_file.Contains(C_String_functions.M_Path_sep()))) {
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line41__11, ref CNT1_CONSTRUCT_Line41__11);
					((C_Save_create_time) THIS.hard_link.Obj.write).F_info_file = ((C_Save_create_time) THIS.hard_link.Obj).F_top_path + ((C_Save_create_time) THIS.hard_link.Obj).F_info_file;
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line41__11, ref CNT1_CONSTRUCT_Line41__11);
				}
				
				// Restore mode needs the saved lines in F_coll before the walk, since
				// M_find_file_info searches only that list.
				if (((C_Save_create_time) THIS.hard_link.Obj).F_restoring) {
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line43__12, ref CNT1_CONSTRUCT_Line43__12);
					if (!C_File_path.M_Exists(((C_Save_create_time) THIS.hard_link.Obj).F_info_file)) {
						AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line44__13, ref CNT1_CONSTRUCT_Line44__13);
						AL4_system.Write("Info file not found: " + C_System_functions.M_Absolute_path(((C_Save_create_time) THIS.hard_link.Obj).F_info_file) + '\r' + '\n'); Console.ReadLine();
						return;
					}
					C_Text_file.M_Text_load(((C_Save_create_time) THIS.hard_link.Obj).F_info_file, ((C_Save_create_time) THIS.hard_link.Obj).F_coll);
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line43__12, ref CNT1_CONSTRUCT_Line43__12);
				} else {
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line46__14, ref CNT1_CONSTRUCT_Line46__14);
					// In save mode an old info file is deleted before the walk; finding it still
					// there after the delete is how a failed delete is detected.
					if (C_File_path.M_Exists(((C_Save_create_time) THIS.hard_link.Obj).F_info_file)) {
						AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line48__15, ref CNT1_CONSTRUCT_Line48__15);
						C_File_path.M_Delete_file(((C_Save_create_time) THIS.hard_link.Obj).F_info_file);
						if (C_File_path.M_Exists(((C_Save_create_time) THIS.hard_link.Obj).F_info_file)) {
							AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line50__16, ref CNT1_CONSTRUCT_Line50__16);
							AL4_system.Write("Can not overwrite file: " + ((C_Save_create_time) THIS.hard_link.Obj).F_info_file + '\r' + '\n'); Console.ReadLine();
							return;
						}
						AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line48__15, ref CNT1_CONSTRUCT_Line48__15);
					}
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line46__14, ref CNT1_CONSTRUCT_Line46__14);
				}
				// M_work reads F_restoring and F_top_path from the state object and fills F_coll
				// when saving or F_succ when restoring; F_top_path already ends in a separator
				// here.
				THIS.Do.M_work(((C_Save_create_time) THIS.hard_link.Obj).F_top_path);
				if (!((C_Save_create_time) THIS.hard_link.Obj).F_restoring) {
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line56__17, ref CNT1_CONSTRUCT_Line56__17);
					// Lines are written only after the whole tree has been walked, and the file's
					// existence afterwards is the only check that the write worked.
					C_Text_file.M_Text_save(((C_Save_create_time) THIS.hard_link.Obj).F_info_file, ((C_Save_create_time) THIS.hard_link.Obj).F_coll);
					if (!C_File_path.M_Exists(((C_Save_create_time) THIS.hard_link.Obj).F_info_file)) {
						AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line58__18, ref CNT1_CONSTRUCT_Line58__18);
						AL4_system.Write("Can not write file: " + ((C_Save_create_time) THIS.hard_link.Obj).F_info_file + '\r' + '\n'); Console.ReadLine();
						AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line58__18, ref CNT1_CONSTRUCT_Line58__18);
					}
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line56__17, ref CNT1_CONSTRUCT_Line56__17);
				} else {
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line59__19, ref CNT1_CONSTRUCT_Line59__19);
					// F_succ counts entries whose creation time read back within tolerance; zero
					// means no entry was restored, and only then is a summary message shown.
					if (((C_Save_create_time) THIS.hard_link.Obj).F_succ == 0) {
						AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line61__20, ref CNT1_CONSTRUCT_Line61__20);
						AL4_system.Write("Could not restore any creation time" + '\r' + '\n');
						Console.ReadLine();
						AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line61__20, ref CNT1_CONSTRUCT_Line61__20);
					}
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line59__19, ref CNT1_CONSTRUCT_Line59__19);
				}
				if (f_wait) {
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line63__21, ref CNT1_CONSTRUCT_Line63__21);
					Console.ReadLine();
					AL4_system.inc_cnt(ref CNT_CONSTRUCT_Line63__21, ref CNT1_CONSTRUCT_Line63__21);
				}
			} finally {
				AL4_system.inc_cnt(ref CNT_CONSTRUCT, ref CNT1_CONSTRUCT);
				// The split list is emptied on every exit, including the early returns.
				sp.Clear();
			}
		}
		/// <summary>
		/// Walks one directory: catalogs it, reads each entry's details, then either records or
		/// restores each entry's creation time and recurses into entries that end with the path
		/// separator. X_path must end with a separator, since entry names are appended to it
		/// directly.
		/// </summary>
		public virtual void M_work(String X_path) { // (&mod X_path)
			AL4_system.inc_cnt(ref CNT_M_work, ref CNT1_M_work);
			long Method_AL4_id = CNT_M_work;
			// The depth check sits before the try, so a refused call neither increments nor
			// decrements Recursion_counter, and the caller's catch receives the exception.
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
			AL4_system.Recursion_counter++;
			
			DynAStr list_name = new DynAStr(); // local:data
			DynAObjHard list_detail = new DynAObjHard(C_File_path.St_file_detail.NoneObj_St_file_detail.hard_link); // local:data
			String fn = "";
			String ref_line = "";
			DynAStr ref_line_sp = new DynAStr(); // local:data
			Ref_obj dt1 = C_Date_time.St_date_time.New();
			Ref_obj dt2 = C_Date_time.St_date_time.New();
			Ref_obj dt3 = C_Date_time.St_date_time.New();
			Ref_obj fd = C_File_path.St_file_detail.New();
			Ref_obj dt_ref = C_Date_time.St_date_time.New();
			Ref_obj dt_new = C_Date_time.St_date_time.New();
			int s = 0;
			int min = 0;
			int hr = 0;
			String top_path = "";
			String Q = "";
			Ref_obj temp_fd = C_File_path.St_file_detail.New();
			try {
				list_name.Delete_range(0, int.MaxValue); // local:data
				list_detail.Delete_range(0, int.MaxValue); // local:data
				top_path = ""; // &new
				AL4_object.Object_assign_hard(ref temp_fd, C_File_path.St_file_detail.NoneObj_St_file_detail.hard_link.Obj);
				list_name.Clear(); // &mod
				list_detail.Clear(); // &mod
				// Entry names are later appended to top_path and X_path, so they are used as names
				// relative to X_path.
				C_File_path.M_Catalog(X_path, list_name); // &mod
				top_path = C_String_functions.M_Trailing_slash(X_path); // &new
				CNT1_M_work_Line268__22 = 0;
				AL4_system.inc_cnt(ref CNT_M_work_Line268__22, ref CNT1_M_work_Line268__22);
				// The first pass fetches details for each name so that list_detail at index i
				// describes list_name at index i; the save branch relies on this index match.
				for (int Q_ind=0, n=list_name.Count; Q_ind<n; Q_ind++) {
					Q = list_name.get_str(Q_ind);
					if ((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
					AL4_system.inc_cnt(ref CNT_M_work_Line269__23, ref CNT1_M_work_Line269__23);
					// A directory entry that ends in the separator is looked up without it.
					AL4_object.Object_assign_hard(ref temp_fd, C_File_path.M_File_detail(top_path + C_String_functions.M_Remove_trailing(Q, C_String_functions.M_Path_sep())).Obj);
					list_detail.Add(temp_fd);
					AL4_system.inc_cnt(ref CNT_M_work_Line269__23, ref CNT1_M_work_Line269__23);
				}
				// Nothing in this loop changes list_name, because each recursive call works on its
				// own local lists.
				for (int fn_ind=0; fn_ind<list_name.Count; fn_ind++) {
					if ((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
					AL4_system.inc_cnt(ref CNT_M_work_Line79__24, ref CNT1_M_work_Line79__24);
					fn = list_name.get_str(fn_ind);
					if (((C_Save_create_time) THIS.hard_link.Obj).F_restoring) {
						AL4_system.inc_cnt(ref CNT_M_work_Line81__25, ref CNT1_M_work_Line81__25);
						// The key is the path relative to the top directory: with top "D:\data\",
						// X_path "D:\data\sub\" and fn "a.txt" it is "sub\a.txt", the same text
						// the save branch stored after the time.
						ref_line = THIS.Do.M_find_file_info(AL4_system.Substring(X_path, ((C_Save_create_time) THIS.hard_link.Obj).F_top_path.Length, X_path.Length - 1) + fn);
						// An empty result means there is no saved line; continue also skips the
						// recursion step below, so a directory with no saved line is not walked.
						if ("".Equals(ref_line)) {
							AL4_system.inc_cnt(ref CNT_M_work_Line83__26, ref CNT1_M_work_Line83__26);
							AL4_system.Write("Info not found for file: " + X_path + fn + '\r' + '\n');
							continue;
						}
						// A saved line looks like "2024/05/17 08:30:15 sub\a.txt" (M_Format writes no
						// brackets); after ' ' and '/' become ':' the fields split as
						// 2024, 05, 17, 08, 30, 15 and the path.
						ref_line = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(ref_line, " ", ":"), "/", ":"); // &new
						ref_line_sp.Delete_range(0, int.MaxValue); // &mod purge local data
						C_String_functions.M_Split(ref_line_sp, ref_line, ":"); // &mod
						// Fields 0 to 2 give year, month and day, from which a date is built;
						// hour, minute and second are then added in three steps through dt2 and
						// dt3 back into dt1.
						AL4_object.Object_assign_hard(ref dt1, C_Date_time.M_Date_time(C_Date_time.M_get_Date(AL4_system.Int(ref_line_sp.get_str(0)), AL4_system.Int(ref_line_sp.get_str(1)), AL4_system.Int(ref_line_sp.get_str(2)))).Obj); // &new Ref_object
						hr = (AL4_system.Int(ref_line_sp.get_str(3))); // &new
						// Offsets are added in milliseconds: for 08:30:15 the additions are 8 × 3
						// 600 000 = 28 800 000, 30 × 60 000 = 1 800 000 and 15 × 1 000 = 15 000,
						// which is 30 615 000 in all.
						AL4_object.Object_assign_hard(ref dt2, C_Date_time.M_Date_time(C_Date_time.M_DT(dt1) + hr * 3600 * 1000 + 0.25/* rounding*/).Obj); // &new Ref_object
						min = (AL4_system.Int(ref_line_sp.get_str(4))); // &new
						AL4_object.Object_assign_hard(ref dt3, C_Date_time.M_Date_time(C_Date_time.M_DT(dt2) + min * 60 * 1000).Obj); // &new Ref_object
						s = (AL4_system.Int(ref_line_sp.get_str(5))); // &new
						AL4_object.Object_assign_hard(ref dt1, C_Date_time.M_Date_time(C_Date_time.M_DT(dt3) + s * 1000).Obj); // &new Ref_object
						// Files and directories need different setters; an entry that is neither
						// is still checked below.
						if (C_File_path.M_Exists(X_path + fn)) {
							AL4_system.inc_cnt(ref CNT_M_work_Line436__27, ref CNT1_M_work_Line436__27);
							C_File_path.M_do_Set_file_creation_time(X_path + fn, C_Date_time.M_DT(dt1));
							AL4_system.inc_cnt(ref CNT_M_work_Line436__27, ref CNT1_M_work_Line436__27);
						} else
						if (C_File_path.M_Directory_exists(X_path + fn)) {
							AL4_system.inc_cnt(ref CNT_M_work_Line437__28, ref CNT1_M_work_Line437__28);
							C_File_path.M_do_Set_dir_creation_time(X_path + fn, C_Date_time.M_DT(dt1));
							AL4_system.inc_cnt(ref CNT_M_work_Line437__28, ref CNT1_M_work_Line437__28);
						}
						// The time is read back from disk and compared with the wanted one; a
						// difference within 3 seconds either way counts as restored, otherwise a
						// message names the entry.
						AL4_object.Object_assign_hard(ref fd, C_File_path.M_File_detail(X_path + fn).Obj); // &new Ref_object
						AL4_object.Object_assign_hard(ref dt_ref, C_Date_time.St_date_time.New().Obj); // &new Ref_object
						((C_Date_time.St_date_time) dt_ref.Obj.write).f_dt = (((C_File_path.St_file_detail) fd.Obj).f_Creation); // &mod
						if (C_Mathematics.M_abs(C_Date_time.M_Seconds_diff(dt_ref,dt1)) <= 3) { // (Ref_object X_dt1, Ref_object X_dt2) tolerance 3 sec
							AL4_system.inc_cnt(ref CNT_M_work_Line92__29, ref CNT1_M_work_Line92__29);
							((C_Save_create_time) THIS.hard_link.Obj.write).F_succ = (((C_Save_create_time) THIS.hard_link.Obj).F_succ + 1); // &mod
							AL4_system.inc_cnt(ref CNT_M_work_Line92__29, ref CNT1_M_work_Line92__29);
						} else {
							AL4_system.inc_cnt(ref CNT_M_work_Line93__30, ref CNT1_M_work_Line93__30);
							AL4_system.Write("Could not restore creation time for file: " + X_path + fn + '\r' + '\n');
							AL4_system.inc_cnt(ref CNT_M_work_Line93__30, ref CNT1_M_work_Line93__30);
						}
						AL4_system.inc_cnt(ref CNT_M_work_Line81__25, ref CNT1_M_work_Line81__25);
					} else {
						AL4_system.inc_cnt(ref CNT_M_work_Line94__31, ref CNT1_M_work_Line94__31);
						// In the save branch the creation time from the first pass is formatted
						// and followed by a space and the relative path, the line form that
						// M_find_file_info later matches.
						AL4_object.Object_assign_hard(ref dt_new, C_Date_time.St_date_time.New().Obj); // &new Ref_object
						((C_Date_time.St_date_time) dt_new.Obj.write).f_dt = (((C_File_path.St_file_detail) list_detail.get_obj(fn_ind).Obj).f_Creation); // &mod
						((C_Save_create_time) THIS.hard_link.Obj.write).F_coll.Add(
							C_Date_time.M_Format(dt_new, "[YYYY/MM/DD HH:mm:ss]") + " " + AL4_system.Substring(X_path, ((C_Save_create_time) THIS.hard_link.Obj).F_top_path.Length, X_path.Length - 1) + fn); // &mod
						AL4_system.inc_cnt(ref CNT_M_work_Line94__31, ref CNT1_M_work_Line94__31);
					}
					// Names ending in the path separator are treated as directories; the recursive
					// call gets X_path + fn, which keeps the trailing separator M_work needs.
					if (C_String_functions.M_Ending(fn, C_String_functions.M_Path_sep())) {
						AL4_system.inc_cnt(ref CNT_M_work_Line99__32, ref CNT1_M_work_Line99__32);
						THIS.Do.M_work(X_path + fn);
						AL4_system.inc_cnt(ref CNT_M_work_Line99__32, ref CNT1_M_work_Line99__32);
					}
					AL4_system.inc_cnt(ref CNT_M_work_Line79__24, ref CNT1_M_work_Line79__24);
				} // next
			} catch (System.OutOfMemoryException xcp) {
				// Out-of-memory and too-deep failures are reported through Any_exception at each
				// level. The counter still includes this level here, so only a call running at
				// depth 1 stops the exception; nested calls rethrow it to their callers.
				AL4_system.Any_exception(xcp);
				if (AL4_system.Recursion_counter > 1) throw; // Propagate
			} catch (TooDeepRecursionException xcp) {
				AL4_system.Any_exception(xcp);
				if (AL4_system.Recursion_counter > 1) throw; // Propagate
			} finally {
				// On every exit, including a propagating exception, the depth counter is restored
				// and the lists and date and detail objects are released.
				AL4_system.inc_cnt(ref CNT_M_work, ref CNT1_M_work);
				AL4_system.Recursion_counter--;
				list_name.Clear();
				list_detail.Clear();
				ref_line_sp.Clear();
				dt1.Ref_dec_hard();
				dt2.Ref_dec_hard();
				dt3.Ref_dec_hard();
				fd.Ref_dec_hard();
				dt_ref.Ref_dec_hard();
				dt_new.Ref_dec_hard();
				temp_fd.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Returns the first F_coll line whose path part equals X_path exactly, or an empty string
		/// when none does.
		/// </summary>
		public virtual String M_find_file_info(String X_path) { // (&mod X_path)
			AL4_system.inc_cnt(ref CNT_M_find_file_info, ref CNT1_M_find_file_info);
			long Method_AL4_id = CNT_M_find_file_info;
			String line = "";
			String ret_val = "";
			
			try {
				// Each lookup scans all saved lines, so a restore of n entries does about n × n
				// comparisons in the worst case.
				for (int for_ind=0, n=((C_Save_create_time) THIS.hard_link.Obj).F_coll.Count; for_ind<n; for_ind++) {
					line = ((C_Save_create_time) THIS.hard_link.Obj).F_coll.get_str(for_ind);
					if ((AL4_system.global_activity_counter--) < 0) AL4_system.check_long_operation();
					AL4_system.inc_cnt(ref CNT_M_find_file_info_Line103__33, ref CNT1_M_find_file_info_Line103__33);
					// The length of the pattern string equals the time plus its space, so cutting it
					// off leaves only the stored relative path.
					line = AL4_system.Substring(line, "YYYY/DD/MM HH:mm:ss ".Length, line.Length - 1); // &new spece
					// Equals is an ordinal, case-sensitive comparison, so the path must match the
					// saved text character for character.
					if (X_path.Equals(line)) {
						AL4_system.inc_cnt(ref CNT_M_find_file_info_Line105__34, ref CNT1_M_find_file_info_Line105__34);
						// The whole stored line, time included, is returned, not the cut path held
						// in line.
						ret_val = ((C_Save_create_time) THIS.hard_link.Obj).F_coll.get_str(for_ind); // &new
						return ret_val;
					}
					AL4_system.inc_cnt(ref CNT_M_find_file_info_Line103__33, ref CNT1_M_find_file_info_Line103__33);
				}
				return ret_val;
			} finally {
				AL4_system.inc_cnt(ref CNT_M_find_file_info, ref CNT1_M_find_file_info);
			}
		}
		public override void DESTRUCT() { // Abstract: C_Save_create_time
			AL4_system.inc_cnt(ref CNT_DESTRUCT, ref CNT1_DESTRUCT);
			long Method_AL4_id = CNT_DESTRUCT;
			try {
			} finally {
				AL4_system.inc_cnt(ref CNT_DESTRUCT, ref CNT1_DESTRUCT);
				// The collected lines are emptied before handing over to the base destructor.
				THIS.F_coll.Clear();
				base.DESTRUCT();
			}
		}
	} // class Methods_C_Save_create_time
} // namespace AL4_project
