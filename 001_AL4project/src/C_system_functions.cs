/*
 * Provides host-environment services to AL4 programs as static methods. These cover platform and
 * OS version text, command-line and environment lookups, working and special directories, starting
 * external programs, resizing the recursion stack, trace-stack text, copying and filling byte and
 * int arrays, and audio playback control. Most methods forward to System.Environment, System.IO,
 * System.Diagnostics, System_functions or AL4.AL4_system, after seeding the result with "", false
 * or 0. Every method that launches a program first checks M_TEST and calls STOP in test stage.
 * Instances follow the AL4 object pattern, and init_class_C_System_functions must run before
 * NONE_obj_instance is used, because it creates the shared NONE and dummy objects.
 */
namespace AL4_project {
	public class C_System_functions
		: AL4.AL4_object {
		/// <summary>
		/// Builds an instance with a hard link (second argument 0) and a weak link (1). It points
		/// Write at the instance itself and the dispatcher's This_obj at the weak link's object,
		/// then runs both field initialisers, which are empty here. The caller receives the hard
		/// link.
		/// </summary>
		public static AL4.Ref_obj New() {
			C_System_functions Result = new C_System_functions();
			Result.hard_link = new AL4.Ref_obj( Result, 0 );
			Result.weak_link = new AL4.Ref_obj( Result, 1 );
			Result.Write = Result;
			Result.Do.This_obj = Result.weak_link.Obj;
			Do_init_fields_simple( Result );
			Do_init_fields_not_simple( Result );
			return Result.hard_link;
		}
		public static void Do_init_fields_simple( C_System_functions Result ) {
		}
		public static void Do_init_fields_not_simple( C_System_functions Result ) {
		}
		/// <summary>
		/// Same construction as New, except the hard link is created with 2 and the field
		/// initialisers are skipped; init_class_C_System_functions uses it for the NONE and dummy
		/// objects.
		/// </summary>
		public static AL4.Ref_obj New_nofields() {
			C_System_functions Result = new C_System_functions();
			Result.hard_link = new AL4.Ref_obj( Result, 2 );
			Result.weak_link = new AL4.Ref_obj( Result, 1 );
			Result.Write = Result;
			Result.Do.This_obj = Result.weak_link.Obj;
			return Result.hard_link;
		}
		/// <summary>
		/// Creates the object through New, so it is fully initialised before Owned_by registers the
		/// owner on it.
		/// </summary>
		public static AL4.Ref_obj New_owned( AL4.Ref_obj owner ) {
			AL4.Ref_obj Result = New();
			Result.Obj.Owned_by( owner );
			return Result;
		}
		public override AL4.AL4_object NONE_base_obj() {
			return null;
		}
		/// <summary>
		/// Returns null until init_class_C_System_functions has assigned
		/// NoneObj_C_System_functions.
		/// </summary>
		public override AL4.Ref_obj NONE_obj_instance() {
			return (NoneObj_C_System_functions.hard_link);
		}
		/// <summary>
		/// DO is a Methods_C_System_functions set by the constructor, or a
		/// Noneclass_C_System_functions for the NONE and dummy objects; both fit this cast.
		/// </summary>
		public Methods_C_System_functions Do {
			get {
				return (Methods_C_System_functions) DO;
			}
		}
		public C_System_functions Write {
			get {
				return (C_System_functions) write;
			}
			set {
				write = value;
			}
		}
		public C_System_functions()
			: base() {
			DO = new Methods_C_System_functions( this );
		}
		/// <summary>
		/// Always true, which makes M_Is_int64 always return false.
		/// </summary>
		public static bool M_Is_int32() {
			bool Result = false;
			Result = true;
			return Result;
		}
		public static bool M_Is_int64() {
			bool Result = false;
			Result = (!M_Is_int32());
			return Result;
		}
		public static string M_Platform_info() {
			string Result = "";
			// The result has the form "C#;.Net(<runtime version>);Windows(<M_Windows_ver text>)",
			// and M_platform_info_lowered returns the same text lower-cased.
			Result = "C#;.Net(" + M_Dot_net_version() + ");Windows(" + M_Windows_ver() + ")";
			return Result;
		}
		public static string M_platform_info_lowered() {
			string Result = "";
			Result = C_String_functions.M_Lower(M_Platform_info());
			return Result;
		}
		public static string M_Dot_net_version() {
			string Result = "";
			Result = System.Environment.Version.ToString();
			return Result;
		}
		public static string M_Windows_ver() {
			string Result = "";
			// Config starts as the NONE config's hard link, so the Ref_dec_hard in the finally
			// block has a reference to release even when the registry is never read.
			AL4.Ref_obj Config = C_Config.NoneObj_C_Config.hard_link;
			try {
				Result = M_windows_version();
				// Environment.OSVersion can report NT 6.2 for later Windows releases in
				// applications without a compatibility manifest. Only in that case are the real
				// major and minor numbers read from the registry and put in front of the original
				// text, as in "Windows X.Y, " followed by it.
				if ("Windows NT 6.2".Length > 0 && Result.IndexOf("Windows NT 6.2") >= 0) {
					AL4.AL4_object.Object_assign_hard(ref Config, (C_Config.M_New_read_config("", 1, "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion")).Obj);
					Config.Ref_dec_hard();
					Result = "Windows " + AL4.AL4_system.Str((((C_Config)Config.Obj).Do.M_Int("CurrentMajorVersionNumber"))) + "." + AL4.AL4_system.Str(((C_Config)Config.Obj).Do.M_Int("CurrentMinorVersionNumber")) + ", " + Result;
				}
			} finally {
				Config.Ref_dec_hard();
			}
			return Result;
		}
		public static string M_windows_version() {
			string Result = "";
			Result = System.Environment.OSVersion.ToString();
			return Result;
		}
		public static bool M_TEST() {
			bool Result = false;
			Result = AL4.AL4_system.Is_TEST_stage();
			return Result;
		}
		public static int M_Maximum_recursion() {
			int Result = 0;
			Result = AL4.AL4_system.Max_recursion_deep;
			return Result;
		}
		/// <summary>
		/// Requests above 10240 are capped to 10240. For example, 20000 becomes 10240 and the new
		/// stack array holds 20480 longs. Max_recursion_deep is updated before the allocation, so a
		/// negative request, which makes the array allocation throw OverflowException, still
		/// changes it.
		/// </summary>
		public static void M_Set_maximum_recursion( int X_Desired ) {
			int Desired = 0;
			if (X_Desired > 10240) {
				Desired = 10240;
			} else {
				Desired = X_Desired;
			}
			AL4.AL4_system.Max_recursion_deep = Desired;
			long[] OldStack = AL4.AL4_system.stack_functions;
			AL4.AL4_system.stack_functions = new long[Desired * 2];
			// Entries below SP_fun are copied from the old array, and the loop stops at whichever
			// array ends first when the stack shrinks.
			for (int i = 0; i < AL4.AL4_system.SP_fun; i++) {
				if (i >= AL4.AL4_system.stack_functions.Length) {
					return;
				}
				if (i >= OldStack.Length) {
					return;
				}
				AL4.AL4_system.stack_functions[i] = OldStack[i];
			}
		}
		public static int M_Count_param() {
			int Result = 0;
			Result = System_functions.Get_count_param();
			return Result;
		}
		public static string M_Parameter( int X_Index ) {
			string Result = "";
			// An index below zero or at or past the count returns "" without calling
			// System_functions.
			if (X_Index < 0 || X_Index >= M_Count_param()) {
				return Result;
			}
			Result = M_do_get_parameter(X_Index);
			return Result;
		}
		public static string M_do_get_parameter( int X_Index ) {
			string Result = "";
			Result = System_functions.Get_parameter(X_Index);
			return Result;
		}
		public static string M_Get_command_line() {
			string Result = "";
			// A non-empty test_command_line replaces the real process command line.
			if (System_functions.test_command_line != "") {
				Result = System_functions.test_command_line;
			} else {
				Result = System.Environment.CommandLine;
			}
			return Result;
		}
		public static string M_Get_environment_var( string X_Name ) {
			string Result = "";
			string V = System_functions.Do_Get_environment_var(X_Name);
			// A null lookup result becomes "", so callers never receive null.
			if (V == null) {
				V = "";
			}
			Result = V;
			return Result;
		}
		public static string M_Computer_name() {
			string Result = "";
			Result = System.Environment.MachineName;
			return Result;
		}
		public static string M_User_name() {
			string Result = "";
			Result = System.Environment.UserName;
			return Result;
		}
		public static void M_Set_working_dir( string X_Path ) {
			// A path that does not exist is ignored without any error.
			if (System.IO.Directory.Exists(X_Path)) {
				System.IO.Directory.SetCurrentDirectory(X_Path);
			}
		}
		public static string M_Get_working_dir() {
			string Result = "";
			// A backslash is appended, so "C:\work" becomes "C:\work\"; M_Work_dir and
			// M_Absolute_path("") return this same form.
			Result = System.IO.Directory.GetCurrentDirectory() + '\\';
			return Result;
		}
		public static string M_Work_dir() {
			string Result = "";
			Result = M_Get_working_dir();
			return Result;
		}
		public static string M_Get_windows_dir() {
			string Result = "";
			// Takes the parent of the system directory, for example C:\Windows\System32 gives
			// C:\Windows.
			Result = System.IO.Path.GetDirectoryName(System.Environment.SystemDirectory);
			return Result;
		}
		public static string M_Start_dir() {
			string Result = "";
			// Uses the directory part of argument 0, the executable path, and ends it with a
			// slash.
			Result = C_String_functions.M_Trailing_slash(C_File_path.M_Extract_path(M_argument_0()));
			return Result;
		}
		public static string M_argument_0() {
			string Result = "";
			Result = System.Environment.GetCommandLineArgs()[0];
			return Result;
		}
		public static string M_Application_name() {
			string Result = "";
			Result = C_File_path.M_Extract_file_name(M_argument_0());
			return Result;
		}
		public static string M_Get_application_data_dir() {
			string Result = "";
			// The special folder and the application name, from argument 0, are each given a
			// trailing slash, so the result is a per-application subfolder path ending in a slash.
			Result = C_String_functions.M_Trailing_slash(C_String_functions.M_Trailing_slash(M_Get_special_dir(26)) + M_Application_name());
			return Result;
		}
		public static string M_Get_recent_files_dir() {
			string Result = "";
			Result = C_String_functions.M_Trailing_slash(M_Get_special_dir(8));
			return Result;
		}
		public static string M_Get_temp_dir() {
			string Result = "";
			Result = C_String_functions.M_Trailing_slash(M_do_get_temp_dir());
			return Result;
		}
		public static string M_do_get_temp_dir() {
			string Result = "";
			Result = System.IO.Path.GetTempPath();
			return Result;
		}
		public static string M_Get_special_dir( int X_Sp ) {
			string Result = "";
			Result = C_String_functions.M_Trailing_slash(M_do_get_special_dir(X_Sp));
			return Result;
		}
		public static string M_do_get_special_dir( int X_Sp ) {
			string Result = "";
			// The integer is cast to Environment.SpecialFolder, and GetFolderPath throws
			// ArgumentException for a value that is not a member of that enum.
			Result = System.Environment.GetFolderPath( (System.Environment.SpecialFolder) X_Sp );
			return Result;
		}
		public static string M_Execute_program( string X_App, string X_Param, int X_Redirect ) {
			string Result = "";
			string Param = "";
			if (M_TEST()) {
				AL4.AL4_system.STOP("In TEST mode, can not execute external programs");
			}
			Param = X_Param;
			// Param is walked from its end and rebuilt with AL4_system.Substring around each '^'.
			// Each pass decrements the global activity counter and calls check_long_operation once
			// it drops below zero.
			for (int i = Param.Length - 1, for_end = 0 - 1; i > for_end; i--) {
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
					AL4.AL4_system.check_long_operation();
				}
				if ("^".Equals(AL4.AL4_system.Single_symbol(Param, i))) {
					Param = AL4.AL4_system.Substring(Param, 0, i ) + AL4.AL4_system.Substring(Param, i, (Param.Length - 1) ) ;
				}
			}
			Result = M_execute_program_LOCAL(X_App, Param, X_Redirect);
			return Result;
		}
		/// <summary>
		/// X_Redirect is a bit set. Bit 8 gives a hidden window and shell execute, and bit 16 adds
		/// the runas verb. Bits 1 and 2 choose which streams are captured. Any exception is caught
		/// and its message is returned after a CRLF, appended to any output already collected.
		/// </summary>
		public static string M_execute_program_LOCAL( string X_App, string X_Param, int X_Redirect ) {
			string Result = "";
			string Out = "";
			try {
				System.Diagnostics.Process Process = new System.Diagnostics.Process();
				// For example, X_Redirect 8 gives a Hidden window with UseShellExecute true, while
				// 0 gives a Normal window with it false.
				Process.StartInfo = new System.Diagnostics.ProcessStartInfo( X_App, X_Param ) { WindowStyle = ( (X_Redirect & 8) == 0 )? System.Diagnostics.ProcessWindowStyle.Normal : System.Diagnostics.ProcessWindowStyle.Hidden, UseShellExecute = ! ((X_Redirect & 8) == 0) };
				if ((X_Redirect & 16) != 0) {
					Process.StartInfo.Verb = "runas";
				}
				// Bits 1 and 2 redirect stdout and stderr and need UseShellExecute off, which
				// overrides the setting from bit 8. Both streams are read to the end before
				// WaitForExit, stderr in the background while stdout is read, and their text is
				// joined with stderr first.
				if ((X_Redirect & 7) != 0) {
					Process.StartInfo.UseShellExecute = false;
					Process.StartInfo.RedirectStandardOutput = ! ((X_Redirect & 1) == 0);
					Process.StartInfo.RedirectStandardError = ! ((X_Redirect & 2) == 0);
					Process.Start();
					// Reading stderr asynchronously while stdout is read synchronously keeps the
					// child from blocking on a full pipe that nobody is draining. With only bit 4
					// of the mask set, neither stream is redirected and the result is "".
					System.Threading.Tasks.Task<string> ErrRead = null;
					if ((X_Redirect & 2) != 0) {
						ErrRead = Process.StandardError.ReadToEndAsync();
					}
					string StdOut = "";
					if ((X_Redirect & 1) != 0) {
						StdOut = Process.StandardOutput.ReadToEnd();
					}
					if (ErrRead != null) {
						Out = (Out) + ErrRead.Result;
					}
					Out = (Out) + StdOut;
					Process.WaitForExit();
					return Out;
				} else {
					// With no redirect bits the command goes through "cmd.exe /c" (on Unix "/bin/sh -c")
					// joined to its parameters, and the call waits for it to finish, returning an
					// empty string.
					Process.StartInfo = new System.Diagnostics.ProcessStartInfo("cmd.exe", "/c " + (X_App + " " + X_Param).TrimEnd( new char[]{} ) ) { UseShellExecute = true, WindowStyle = ((X_Redirect & 8) != 0)?  System.Diagnostics.ProcessWindowStyle.Hidden : System.Diagnostics.ProcessWindowStyle.Normal };
					if (System.Environment.OSVersion.Platform == System.PlatformID.Unix) {
						// On Unix the whole command is wrapped in double quotes with inner quotes
						// escaped. This replaces the cmd.exe start info, and the runas check below
						// still applies to it.
						Process.StartInfo = new System.Diagnostics.ProcessStartInfo("/bin/sh", "-c \"" + (X_App + " " + X_Param).TrimEnd( new char[]{} ).Replace("\"", "\\\"") + "\"") { UseShellExecute = false };
					}
					if ((X_Redirect & 16) != 0) {
						Process.StartInfo.Verb = "runas";
					}
					Process.Start();
					Process.WaitForExit();
				}
				Result = "";
			} catch (System.Exception ExecExc) {
				Out = (Out) + "\r\n" + ExecExc.Message;
				return Out;
			}
			return Result;
		}
		public static bool M_Start_program_ok( string X_App, string X_Param ) {
			bool Result = false;
			if (M_TEST()) {
				AL4.AL4_system.STOP("In TEST mode, can not start external programs");
			}
			// True when System_functions.Start_program returns non-zero. An exception there yields
			// 0 and so false.
			Result = (M_start_process(X_App, X_Param, true, true, false) != 0);
			return Result;
		}
		public static void M_Start_program( string X_App, string X_Param ) {
			if (M_TEST()) {
				AL4.AL4_system.STOP("In TEST mode, can not start external programs");
			}
			M_start_process(X_App, X_Param, true, true, false);
		}
		public static void M_Program_run_as( string X_App, string X_Param ) {
			if (M_TEST()) {
				AL4.AL4_system.STOP("In TEST mode, can not start external programs");
			}
			M_start_process(X_App, X_Param, true, true, true);
		}
		public static void M_Start_file( string X_Dok ) {
			if (M_TEST()) {
				AL4.AL4_system.STOP("In TEST mode, can not start external programs");
			}
			M_start_process(X_Dok, "", true, false, false);
		}
		public static void M_Start_program_hidden( string X_App, string X_Param ) {
			if (M_TEST()) {
				AL4.AL4_system.STOP("In TEST mode, can not start external programs");
			}
			M_start_process(X_App, X_Param, false, true, false);
		}
		/// <summary>
		/// Each launch wrapper differs only in the flags it passes here. M_Start_program and
		/// M_Start_program_ok pass visible and set-env, M_Program_run_as adds run-as, M_Start_file
		/// passes no parameters and no set-env, and M_Start_program_hidden clears visible. Any
		/// exception becomes 0.
		/// </summary>
		public static int M_start_process( string X_App, string X_Param, bool X_Visible, bool X_Set_env, bool X_Run_as ) {
			int Result = 0;
			try {
				Result = System_functions.Start_program(X_App, X_Param, X_Visible, X_Set_env, X_Run_as);
			} catch {
				Result = 0;
			}
			return Result;
		}
		/// <summary>
		/// Outside test stage every call returns. In test stage the call passes only if the
		/// lower-cased text contains "test": "D:\MyTest\a.txt" passes, and "D:\data\a.txt" stops
		/// the run.
		/// </summary>
		public static void M_Stop_if_test( string X_T ) {
			if (! M_TEST()) {
				return;
			}
			if ("test".Length > 0) {
				if (C_String_functions.M_Lower(X_T).IndexOf("test") >= 0) {
					return;
				}
			}
			AL4.AL4_system.STOP("In test mode files can not be changed unless these have 'test' substring in a name or a path");
		}
		public static void M_Profiler_save_reset() {
			AL4.AL4_system.Profiler_save_reset();
		}
		public static void M_System_beep() {
			System.Console.Beep();
		}
		public static void M_System_tone_beep( int X_Freq, int X_Dur ) {
			System.Console.Beep(X_Freq, X_Dur);
		}
		public static void M_Sleep( int X_M ) {
			System.Threading.Thread.Sleep(X_M);
		}
		public static int M_Ref_count( AL4.Ref_obj X_Obj ) {
			int Result = 0;
			Result = X_Obj.Count;
			return Result;
		}
		public static int M_Total_obj_index( AL4.Ref_obj X_Obj ) {
			int Result = 0;
			Result = X_Obj.Obj.TOTAL_obj_index;
			return Result;
		}
		/// <summary>
		/// Only a DynAByte buffer can be resized here; any other ArrayByte makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public static void M_Allocate_bytes( AL4.ArrayByte X_Buffer, int X_Size ) {
			((AL4.DynAByte) X_Buffer).Reallocate(X_Size);
		}
		public static void M_Save_strings_to_file( AL4.ArrayStr X_S, string X_Path ) {
			// Writes each string as one line, replacing any existing file, with StreamWriter's
			// default UTF-8 encoding.
			System.IO.StreamWriter w = new System.IO.StreamWriter(X_Path);
			for (int i = 0; i < X_S.Count; i++) {
				w.WriteLine(X_S[i]);
			}
			w.Close();
		}
		public static string M_Absolute_path( string X_Path ) {
			string Result = "";
			// An empty path yields the working directory with its trailing backslash. A path that
			// GetFullPath rejects is returned unchanged.
			if ("".Equals(X_Path)) {
				Result = M_Get_working_dir();
				return Result;
			}
			try {
				Result = System.IO.Path.GetFullPath(X_Path);
			} catch (System.Exception) {
				Result = X_Path;
			}
			return Result;
		}
		public static string M_Short_path( string X_Path ) {
			string Result = "";
			Result = System_functions.Short_path(X_Path);
			return Result;
		}
		public static int M_Trace_levels() {
			int Result = 0;
			Result = AL4.AL4_system.Get_trace_levels();
			return Result;
		}
		public static string M_Trace_fun( int X_Level ) {
			string Result = "";
			Result = AL4.AL4_system.Get_trace_fun(X_Level);
			return Result;
		}
		public static int M_Trace_counter( int X_Level ) {
			int Result = 0;
			Result = (int) AL4.AL4_system.Get_trace_counter(X_Level);
			return Result;
		}
		public static string M_Trace_stack( int X_Max_levels ) {
			string Result = "";
			// Builds one "function<TAB>counter" line per trace level, starting at level 0, joined
			// by CRLF and stopping after X_Max_levels lines. For example, with 3 levels and a
			// maximum of 2, the result has two lines.
			for (int i = 0, for_end = M_Trace_levels() - 1; i <= for_end; i++) {
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
					AL4.AL4_system.check_long_operation();
				}
				if (i >= X_Max_levels) {
					break;
				}
				if (! ("".Equals(Result))) {
					Result = Result + '\r' + '\n';
				}
				Result = Result + M_Trace_fun(i) + '\t' + AL4.AL4_system.Str(M_Trace_counter(i));
			}
			return Result;
		}
		public static byte M_Byte( int X_Value ) {
			byte Result = 0;
			// In the default unchecked context only the low 8 bits remain, so 300 gives 44 and -1
			// gives 255.
			Result = (byte) X_Value;
			return Result;
		}
		public static void M_Copy_bytes( AL4.ArrayByte X_Dest, AL4.ArrayByte X_Source ) {
			int Count = 0;
			Count = X_Source.Count;
			// When either array is empty, the call returns without writing anything.
			if (Count > X_Dest.Count) {
				Count = X_Dest.Count;
			}
			if (Count <= 0) {
				return;
			}
			M_do_Copy_bytes(X_Dest, X_Source);
		}
		public static void M_do_Copy_bytes( AL4.ArrayByte X_Dest, AL4.ArrayByte X_Source ) {
			for (int i = 0; i < X_Source.Count; i++) {
				X_Dest.set_byte(i, X_Source.get_byte(i));
			}
		}
		public static void M_Copy_int( AL4.ArrayInt X_Dest, AL4.ArrayInt X_Source ) {
			int Count = 0;
			Count = X_Source.Count;
			if (Count > X_Dest.Count) {
				Count = X_Dest.Count;
			}
			// When either array is empty, the call returns without writing anything.
			if (Count <= 0) {
				return;
			}
			M_do_Copy_int(X_Dest, X_Source);
		}
		public static void M_do_Copy_int( AL4.ArrayInt X_Dest, AL4.ArrayInt X_Source ) {
			for (int i = 0; i < X_Source.Count; i++) {
				X_Dest.set_int(i, X_Source.get_int(i));
			}
		}
		public static void M_Fill_bytes( AL4.ArrayByte X_Dest, byte X_Value ) {
			for (int i = 0; i < X_Dest.Count; i++) {
				X_Dest.set_byte(i, X_Value);
			}
		}
		public static void M_Fill_int( AL4.ArrayInt X_Dest, int X_Value ) {
			for (int i = 0; i < X_Dest.Count; i++) {
				X_Dest.set_int(i, X_Value);
			}
		}
		public static void M_Real_as_array_of_bytes( double X_R, AL4.ArrayByte X_A ) {
			// GetBytes returns the 8 bytes of the double in machine byte order. An X_A longer than
			// 8 makes b[i] throw IndexOutOfRangeException.
			byte[] b = System.BitConverter.GetBytes(X_R);
			for (int i = 0; i < X_A.Count; i++) {
				X_A.set_byte(i, b[i]);
			}
		}
		public static void M_Trace_blocks( int X_Deep ) {
			// A positive depth sets the trace level to the current function stack pointer plus
			// X_Deep, and zero or a negative depth sets it to 0.
			AL4.AL4_system.Level_trace_blocks = X_Deep > 0? AL4.AL4_system.Stack_ptr_fn + X_Deep : 0;
		}
		/// <summary>
		/// X_Command uses the codes listed in Names_E_play_command, from 0 (PLAY) to 6 (VOLUME),
		/// and forwards them to System_functions.Play_audiofile. Paths containing '!' or a space
		/// are first converted with M_Short_path. Any other command code returns 0.0, and Pair is
		/// cleared in the finally block on every path.
		/// </summary>
		public static double M_Play_audiofile( string X_Full_path, byte X_Command, double X_Pos ) {
			double Result = 0.0;
			string Path = "";
			string S = "";
			AL4.DynAStr Pair = new AL4.DynAStr();
			int Length = 0;
			bool Play_f = false;
			int ms = 0;
			try {
				Path = X_Full_path;
				if ("!".Length > 0 && Path.IndexOf("!") >= 0) {
					Path = M_Short_path(Path);
				} else if (" ".Length > 0 && Path.IndexOf(" ") >= 0) {
					Path = M_Short_path(Path);
				}
				if ("!".Length > 0) {
					if (Path.IndexOf("!") >= 0) {
						Path = "mpegvideo!" + Path;
						return Result;
					}
				}
				switch (X_Command) {
				case 0:
					M_do_play_audiofile(Path, 0, -1);
					Pair.Delete_range(0, int.MaxValue);
					Play_f = true;
					// A non-negative X_Pos is a percentage of the length reported by command 4's
					// second field. For example, X_Pos 50 and Length 200 seek to 100, and a length
					// of 0 skips the seek.
					if (X_Pos >= 0.0) {
						S = M_do_play_audiofile(Path, 4, -1);
						C_String_functions.M_Split(Pair, S, ";");
						Length = AL4.AL4_system.Int(Pair.get_str(1));
						if (Length > 0) {
							if (Play_f) {
								M_do_play_audiofile(Path, 2, (int) System.Math.Truncate(AL4.AL4_system.Safe_div(X_Pos, 100.0) * Length));
							}
						}
					}
					break;
				case 1:
					M_do_play_audiofile(Path, 1, -1);
					Play_f = false;
					if (X_Pos >= 0.0) {
						S = M_do_play_audiofile(Path, 4, -1);
						C_String_functions.M_Split(Pair, S, ";");
						Length = AL4.AL4_system.Int(Pair.get_str(1));
						if (Length > 0) {
							if (Play_f) {
								M_do_play_audiofile(Path, 2, (int) System.Math.Truncate(AL4.AL4_system.Safe_div(X_Pos, 100.0) * Length));
							}
						}
					}
					break;
				case 2:
					// RESUME with a positive X_Pos seeks to that percentage; otherwise it sends 2
					// with -1 and no position.
					if (X_Pos > 0.0) {
						Play_f = true;
						if (X_Pos >= 0.0) {
							S = M_do_play_audiofile(Path, 4, -1);
							C_String_functions.M_Split(Pair, S, ";");
							Length = AL4.AL4_system.Int(Pair.get_str(1));
							if (Length > 0) {
								if (Play_f) {
									M_do_play_audiofile(Path, 2, (int) System.Math.Truncate(AL4.AL4_system.Safe_div(X_Pos, 100.0) * Length));
								}
							}
						}
					} else {
						M_do_play_audiofile(Path, 2, -1);
					}
					break;
				case 3:
					M_do_play_audiofile(Path, 3, -1);
					break;
				case 4:
					S = M_do_play_audiofile(Path, 4, -1);
					C_String_functions.M_Split(Pair, S, ";");
					Length = AL4.AL4_system.Int(Pair.get_str(1));
					// The position is the first ';' field given as a percentage of the second. For
					// example, "30;120" yields 25.0.
					Result = AL4.AL4_system.Safe_div((AL4.AL4_system.Int(Pair.get_str(0))) * 100.0, Length);
					break;
				case 5:
					S = M_do_play_audiofile(Path, 5, -1);
					C_String_functions.M_Split(Pair, S, ";");
					Length = AL4.AL4_system.Int(Pair.get_str(1));
					Result = Length;
					break;
				case 6:
					// X_Pos is scaled by 10 and capped at 1000, so 55.5 sends 555 and 150 sends
					// 1000. The reply is parsed as an integer.
					ms = (int) System.Math.Truncate(X_Pos * 10.0);
					if (ms > 1000) {
						ms = 1000;
					}
					S = M_do_play_audiofile(Path, 6, ms);
					Result = AL4.AL4_system.Int(S);
					break;
				}
				return Result;
			} finally {
				Pair.Clear();
			}
		}
		public static string M_do_play_audiofile( string X_Path, byte X_Command, int X_Pos ) {
			string Result = "";
			Result = System_functions.Play_audiofile(X_Path, X_Command, X_Pos);
			return Result;
		}
		public static int First_localize_item_C_System_functions = 0;
		public static C_System_functions NoneObj_C_System_functions;
		public static C_System_functions DummyObj_C_System_functions;
		/// <summary>
		/// Holds the names of the play command codes in order, so index 0 is PLAY and index 6 is
		/// VOLUME.
		/// </summary>
		public static string[] Names_E_play_command = new string[] { "'PLAY'", "'PAUSE'", "'RESUME'", "'STOP'", "'POSITION_INFO'", "'LENGTH_INFO'", "'VOLUME'" };
		public static AL4.FixAStr DATA = new AL4.FixAStr( new string[] {""} );
		/// <summary>
		/// The NONE object gets a hard-link count of -1 and the Is_NONE_object flag, and its write
		/// target is the separate dummy object rather than itself. Both objects receive the
		/// Noneclass dispatcher.
		/// </summary>
		public static void init_class_C_System_functions() {
			NoneObj_C_System_functions = (C_System_functions) New_nofields().Obj;
			NoneObj_C_System_functions.hard_link.Count = -1;
			NoneObj_C_System_functions.Is_NONE_object = true;
			DummyObj_C_System_functions = (C_System_functions) New_nofields().Obj;
			NoneObj_C_System_functions.write = DummyObj_C_System_functions;
			NoneObj_C_System_functions.DO = new Noneclass_C_System_functions( NoneObj_C_System_functions );
			DummyObj_C_System_functions.DO = new Noneclass_C_System_functions( DummyObj_C_System_functions );
		}
	}
	/// <summary>
	/// Dispatcher for the NONE and dummy objects; its only change from the base is an Erase that
	/// does nothing.
	/// </summary>
	public class Noneclass_C_System_functions
		: Methods_C_System_functions {
		public Noneclass_C_System_functions( C_System_functions obj_this )
			: base(obj_this) {
		}
		public override void Erase() {
		}
	}
} // end of namespace AL4_project
