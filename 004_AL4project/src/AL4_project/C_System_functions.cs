using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using AL4;

namespace AL4_project
{
public class C_System_functions : AL4.AL4_object
{
#region static_fields
	public static C_System_functions NoneObj_C_System_functions;
	public static C_System_functions     DummyObj_C_System_functions;
	public static String[] Names_E_colors;
	public static AL4.FixAStr DATA;
#endregion static_fields
#region static_methods
	public new static AL4.Ref_obj New()
	{
		// The hard link gets mode 0 here and 2 in New_nofields; the weak link is mode 1 in both.
		C_System_functions tmp = /*BYC2_ROLLBACK_NEW*/new C_System_functions(); tmp.hard_link = new AL4.Ref_obj(tmp,0); tmp.weak_link = new AL4.Ref_obj(tmp,1); tmp.Write = tmp/*write*/;
		Do_init_fields(tmp);
		return tmp.hard_link;
	}
	public static void Do_init_fields(C_System_functions Result)
	{ 
	}
	public new static AL4.Ref_obj New_nofields()
	{
		C_System_functions tmp = /*BYC2_ROLLBACK_NEW*/new C_System_functions(); tmp.hard_link = new AL4.Ref_obj(tmp,2); tmp.weak_link = new AL4.Ref_obj(tmp,1); tmp.Write = tmp/*write*/;
		return tmp.hard_link;
	}
	public new static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
	{
		// The object is created with its fields initialised, then attached to owner.
		AL4.Ref_obj R = New(); R.Obj.Owned_by(owner); return R;
	}
	public static void init_class_C_System_functions()
	{
		NoneObj_C_System_functions = /*cast*/(C_System_functions)(New_nofields().Obj);
		NoneObj_C_System_functions.Is_NONE_object = true;
		DummyObj_C_System_functions = /*cast*/(C_System_functions)(New_nofields().Obj);
		// Writes made through the NONE object are redirected to the dummy object, so the NONE
		// object itself stays unchanged.
		NoneObj_C_System_functions   /*write*/.write   = DummyObj_C_System_functions;
		// Both placeholder objects get Noneclass methods, whose Erase does nothing.
		NoneObj_C_System_functions.DO = new Noneclass_C_System_functions(NoneObj_C_System_functions);
		DummyObj_C_System_functions.DO = new Noneclass_C_System_functions(DummyObj_C_System_functions);
	}
#endregion statuc_methods
#region virtual
	public override AL4.AL4_object NONE_base_obj()
	{
		return null;
	}
	public override AL4.Ref_obj NONE_obj_instance()
	{
		// Every instance reports the shared NONE object as its NONE instance.
		return NoneObj_C_System_functions.hard_link;
	}
#endregion virtual
#region dynamic_methods
	//====================
	public new Methods_C_System_functions Do { get{ return /*cast*/(Methods_C_System_functions)DO; } }
	//====================
	public C_System_functions()
	{
		DO = new Methods_C_System_functions(this);
	}
	//====================
	// Return string describing Dot net version and windows version.
	public static /*method*/string M_Platform_info()
	{
		CNT_M_Platform_info++;
		String Result = "";
		Result = "C#" + /*cat*/";" + ".Net"       + "(" + M_Dot_net_version() + ")" + /*cat*/";" + "Windows" + "(" + M_Windows_version() + ")";
		return Result;
	}
	//====================
	// Return string with dot net version.
	public static /*method*/string M_Dot_net_version()
	{
		CNT_M_Dot_net_version++;
		String Result = "";
		Result = System.Environment.Version.ToString();
		return Result;
	}
	//====================
	// Return string with windows version.
	public static /*method*/string M_Windows_version()
	{
		CNT_M_Windows_version++;
		String Result = "";
		Result = System.Environment.OSVersion.ToString();
		return Result;
	}
	//====================
	// Return true if AL4 system is in TEST stage.
	public static /*method*/bool M_TEST()
	{
		CNT_M_TEST++;
		bool Result = false;
		Result = AL4.AL4_system.Is_TEST_stage();
		return Result;
	}
	//====================
	public static /*method*/void M_Console_color(byte X_C)
	{
		CNT_M_Console_color++;
		// X_C is cast directly to ConsoleColor, so values 0..15 match the sixteen names in
		// Names_E_colors.
		System.Console.ForegroundColor = (ConsoleColor)X_C;
		// The colour is remembered here because M_Get_console_color reads these stored values, not
		// the console.
		System_functions.Last_foreground_color = X_C;
	}
	//====================
	public static /*method*/void M_Console_colors(byte X_C, byte X_B)
	{
		CNT_M_Console_colors++;
		System.Console.ForegroundColor = (ConsoleColor)X_C;
		System.Console.BackgroundColor = (ConsoleColor)X_B;
		System_functions.Last_foreground_color = X_C;
		System_functions.Last_background_color = X_B;
	}
	//====================
	public static /*method*/byte M_Get_console_color(int X_Which)
	{
		CNT_M_Get_console_color++;
		byte Result = 0;
		// 0 selects the foreground colour; any other value selects the background.
		if (X_Which == 0) { Result = System_functions.Last_foreground_color; }
		else { Result = System_functions.Last_background_color; }
		return Result;
	}
	//====================
	// Returns the number of parameters with which the application was started.
	public static /*method*/int M_Count_param()
	{
		CNT_M_Count_param++;
		int Result = 0;
		// Index 0 is the executable path, which Parameters does not hold, so the count is one more
		// than Parameters.Count.
		Result = System_functions.Parameters.Count+1;
		return Result;
	}
	//====================
	// Returns the N-th parameter with which the application was started.
	public static /*method*/string M_Parameter(int X_Index)
	{
		CNT_M_Parameter++;
		String Result = "";
		// An index below zero or at or past the count gives an empty string instead of an
		// exception.
		if (X_Index<0 || X_Index >= M_Count_param()) { return Result;}
		
		// Index 0 is taken from the process arguments; index N maps to Parameters[N-1]. For
		// example, with two parameters the count is 3 and indexes 1 and 2 reach Parameters[0] and
		// Parameters[1].
		if (X_Index == 0) { Result = System.Environment.GetCommandLineArgs()[0]; }
		else {  Result = System_functions.Parameters[X_Index-1]; }
		
		return Result;
	}
	//====================
	// Returns the command line starting with the path of the executable.
// Basically this is the string by which the application was started.
	public static /*method*/string M_Get_command_line()
	{
		CNT_M_Get_command_line++;
		String Result = "";
		// A non-empty test_command_line replaces the real command line. Setting it back to an
		// empty string restores the real one.
		if (System_functions.test_command_line != "") { Result = System_functions.test_command_line; }
		else { Result = System.Environment.CommandLine;}
		return Result;
	}
	//====================
	public static /*method*/void M_Change_command_line(String X_Val)
	{
		CNT_M_Change_command_line++;
		System_functions.test_command_line = X_Val;
	}
	//====================
	// Returns the value of system environment variable.
	public static /*method*/string M_Get_environment_var(String X_Name)
	{
		CNT_M_Get_environment_var++;
		String Result = "";
		String R = System_functions.Do_Get_environment_var(X_Name);
		// A variable that is not set comes back as null and is turned into an empty string, so
		// callers cannot tell unset from empty.
		if (R == null) { R = ""; }
		Result = R;
		return Result;
	}
	//====================
	// Sets the current working directory.
	public static /*method*/void M_Set_working_dir(String X_Path)
	{
		CNT_M_Set_working_dir++;
		System.IO.Directory.SetCurrentDirectory(X_Path);
		
	}
	//====================
	// Returns the fully qualified path to the current working directory.
	public static /*method*/string M_Get_working_dir()
	{
		CNT_M_Get_working_dir++;
		String Result = "";
		Result = System.IO.Directory.GetCurrentDirectory();
		return Result;
	}
	//====================
	// Returns the path to the windows directory.
	public static /*method*/string M_Get_windows_dir()
	{
		CNT_M_Get_windows_dir++;
		String Result = "";
		// The windows directory is taken as the parent of the system directory.
		Result = System.IO.Path.GetDirectoryName(System.Environment.SystemDirectory);
		return Result;
	}
	//====================
	// Returns the name of the system drive.
	public static /*method*/string M_Get_system_drive()
	{
		CNT_M_Get_system_drive++;
		String Result = "";
		Result = /*dcat3*/AL4.AL4_system.Substring(M_Get_windows_dir(), 0, 1) + ":" + "\\";
		// The fallback to C:\ is used when the built drive string has no colon in the expected
		// place, for example when the windows directory gives no first letter.
		if ((!(AL4.AL4_system.Single_symbol(Result,1).Equals(":"))))
		{
		Result =  "C:\\";
		}
		return Result;
	}
	//====================
	// Returns the directory the executable was started from.
	public static /*method*/string M_Start_dir()
	{
		CNT_M_Start_dir++;
		String Result = "";
		Result = /*Inline method*/C_String_functions.M_Trailing_slash(M_startup_path());
		return Result;
	}
	//====================
	public static /*method*/string M_startup_path()
	{
		CNT_M_startup_path++;
		String Result = "";
		Result = System.IO.Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);
		return Result;
	}
	//====================
	public static /*method*/string M_Application_name()
	{
		CNT_M_Application_name++;
		String Result = "";
		// The name is taken as the last part of the startup directory path, not of the executable
		// file.
		Result = /*Inline method*/C_File_path.M_Extract_file_name(M_startup_path());
		return Result;
	}
	//====================
	// Returns the path of the directory where the application data must be stored.
	// This path is under the ROAMING folder.
// The path ends in a slash.
// The path has the name of the application as the last directory. This means that all applications will be in their separate
// directories.
	public static /*method*/string M_Get_application_data_dir()
	{
		CNT_M_Get_application_data_dir++;
		String Result = "";
		// Folder 26 is SpecialFolder.ApplicationData, the roaming folder. Both levels get a
		// trailing slash, so the result is "<roaming>\<app name>\".
		Result = /*Inline method*/C_String_functions.M_Trailing_slash(C_String_functions.M_Trailing_slash(M_get_special_dir(26)) + M_Application_name());
		return Result;
	}
	//====================
	// Returns the path of the directory where the recently used files shortcuts are stored.
	public static /*method*/string M_Get_recent_files_dir()
	{
		CNT_M_Get_recent_files_dir++;
		String Result = "";
		// Folder 8 is SpecialFolder.Recent.
		Result = /*Inline method*/C_String_functions.M_Trailing_slash(M_get_special_dir(8));
		return Result;
	}
	//====================
	public static /*method*/string M_get_special_dir(int X_Sp)
	{
		CNT_M_get_special_dir++;
		String Result = "";
		// X_Sp is cast straight to SpecialFolder, so it must be one of that enum's numeric values.
		Result = System.Environment.GetFolderPath((System.Environment.SpecialFolder) X_Sp); //CSHARP
		return Result;
	}
	//====================
	// Executes a program redirecting outputs.
// Programs which read from input will not work.
	public static /*method*/string M_Execute_program(String X_App, String X_Param, int X_Redirect)
	{
		CNT_M_Execute_program++;
		String Result = "";
		// STOP is called before the program is launched, so nothing external runs in TEST mode.
		if (C_System_functions.M_TEST()) { AL4.AL4_system.STOP("In TEST mode, can not execute external programs"); }
		
		Result = C_System_functions.M_execute_program_LOCAL(X_App,X_Param,X_Redirect);
		
		return Result;
	}
	public static /*method*/string M_execute_program_LOCAL(String X_App, String X_Param, int X_Redirect)
	{
		CNT_M_execute_program_LOCAL++;
		String Result = "";
		String Err = "";
		try
		{
		
			Process P = new Process
			{
				StartInfo = new ProcessStartInfo
				{
					FileName = X_App,             
					Arguments = X_Param
				}
			};
		
			if (X_Redirect != 0)
			{ 
				// Redirecting streams requires UseShellExecute to be false, otherwise Start
				// throws.
				P.StartInfo.UseShellExecute = false;
				P.StartInfo.RedirectStandardOutput = (X_Redirect & 1) != 0;
				P.StartInfo.RedirectStandardError = (X_Redirect & 2) != 0;
				P.Start();           
			 		// Bit 1 of X_Redirect captures standard output and bit 2 captures standard
			 		// error. With 3, both are captured and the error text comes first in the
			 		// returned string.
			 		System.Threading.Tasks.Task<string> ErrRead = ((X_Redirect & 2) != 0) ? P.StandardError.ReadToEndAsync() : null;
				String Out = "";
				if ( ((X_Redirect & 1) != 0) &&  (P.StandardOutput.EndOfStream== false)) 
		 		{ Out = P.StandardOutput.ReadToEnd(); }
				if (ErrRead != null) { Err = Err + ErrRead.Result; }
				Err = Err + Out;
				// This waits only after the streams are read to their end, so the returned text
				// holds all captured output.
				P.WaitForExit();
				return Err;
			}
		
			else
			{
				// Without redirection the program runs through cmd.exe /c with the app and
				// parameters joined. TrimEnd drops the trailing space left by an empty parameter
				// string. This branch always returns an empty string.
				P.StartInfo = new ProcessStartInfo("cmd.exe","/c " +  (X_App + " " +X_Param).TrimEnd()) ;           
				P.Start();            
				P.WaitForExit();
				Result = "";
			}        
		}
		catch (System.Exception e)
		{
			// Any failure, such as a missing program, is returned as text after a line break
			// rather than thrown. Callers cannot tell output from an error message by type.
			Err = Err + "\r\n" +  e.Message ;
			return Err;
		 }
		
		return Result;
	}
	//====================
	// Starts a program.
	public static /*method*/void M_Start_program(String X_App, String X_Param)
	{
		CNT_M_Start_program++;
		// Same TEST-stage guard as M_Execute_program, applied before Process.Start.
		if (C_System_functions.M_TEST()) { AL4.AL4_system.STOP("In TEST mode, can not start external programs"); }
		
		C_System_functions.M_start_program_LOCAL(X_App,X_Param);
	}
	public static /*method*/void M_start_program_LOCAL(String X_App, String X_Param)
	{
		CNT_M_start_program_LOCAL++;
		System.Diagnostics.Process.Start(X_App, X_Param);
	}
	//====================
	// If system is in TEST stage stops execution if the string X_T has not TEST substring
// either in the path or in the filename.
// This is used to prevent file modification operations when running in TEST stage.
	public static /*method*/void M_Stop_if_test(String X_T)
	{
		CNT_M_Stop_if_test++;
		// Outside the TEST stage every path is allowed.
		if (C_System_functions.M_TEST() == false) { return; }
		
		// The check is case-insensitive because the text is lowered first; "test" anywhere in the
		// path or file name passes.
		if( /*Inline iftest0*/(C_String_functions.M_Lower(X_T).Contains(/*H*/"test"))) { return; }               
		AL4.AL4_system.STOP("In test mode files can not be changed unless these have 'test' substring in a name or a path");
	}
	//====================
	// Stops the current thread for X_M milliseconds.
// During first X_M milliseconds application may process parallel threads.
	public static /*method*/void M_Sleep(int X_M)
	{
		CNT_M_Sleep++;
		// A value of 0 only gives up the rest of the time slice; a negative value other than -1
		// throws.
		System.Threading.Thread.Sleep(X_M);
	}
	//====================
	// Return the count of references to the object.
// This is a diagnostic (and learning) function - do not use it in ordinary work.
	public static /*method*/int M_Ref_count(AL4.Ref_obj X_Obj)
	{
		CNT_M_Ref_count++;
		int Result = 0;
		// Count is read from the Ref_obj passed in, so the result depends on that reference.
		Result = X_Obj.Count;
		return Result;
	}
	//====================
	// Return TOTAL_obj_index of an object.
// A TOTAL object index is assigned when the object is allocated and unchanged until object is deleted.
// TOTAL object index of NONE is 0.
	public static /*method*/int M_Total_obj_index(AL4.Ref_obj X_Obj)
	{
		CNT_M_Total_obj_index++;
		int Result = 0;
		// The index is read through X_Obj.Obj, so X_Obj must refer to an object.
		Result = X_Obj.Obj.TOTAL_obj_index;
		return Result;
	}
	//====================
	// Returns computer name where program is running.
// The computer name is not guaranteed to be unique.
	public static /*method*/string M_Computer_name()
	{
		CNT_M_Computer_name++;
		String Result = "";
		Result = System.Environment.MachineName;
		return Result;
	}
	public static /*method*/void M_Allocate_bytes(AL4.ArrayByte X_Buffer, int X_Size)
	{
		CNT_M_Allocate_bytes++;
		((AL4.DynAByte)X_Buffer).Reallocate(X_Size);
	}
	//====================
	// Save strings to file.
	public static /*method*/void M_Save_DynAStr_to_file(AL4.ArrayStr X_S, String X_Path)
	{
		CNT_M_Save_DynAStr_to_file++;
		// This StreamWriter overwrites an existing file and writes UTF-8 by default.
		StreamWriter SR = new StreamWriter(X_Path);
		for (int i = 0; i < X_S.Count; i++) 
		{
			SR.WriteLine(X_S[i]);// works in UTF-8
		}
		// The file is closed only when every line is written; an exception in the loop skips
		// Close.
		SR.Close();
	}
#endregion dynamic_methods
#region fields
	public /*(WRITABLE_FIELD_SET)*/C_System_functions Write {get { return (C_System_functions)write; }
set { write = value; }}
	public static int CNT_M_Allocate_bytes;
	public static int CNT_M_Application_name;
	public static int CNT_M_Change_command_line;
	public static int CNT_M_Computer_name;
	public static int CNT_M_Console_color;
	public static int CNT_M_Console_colors;
	public static int CNT_M_Count_param;
	public static int CNT_M_Dot_net_version;
	public static int CNT_M_execute_program_LOCAL;
	public static int CNT_M_Execute_program;
	public static int CNT_M_Get_application_data_dir;
	public static int CNT_M_get_special_dir;
	public static int CNT_M_Get_windows_dir;
	public static int CNT_M_Get_command_line;
	public static int CNT_M_Get_console_color;
	public static int CNT_M_Get_environment_var;
	public static int CNT_M_Get_recent_files_dir;
	public static int CNT_M_Get_system_drive;
	public static int CNT_M_Get_working_dir;
	public static int CNT_M_Parameter;
	public static int CNT_M_Platform_info;
	public static int CNT_M_Ref_count;
	public static int CNT_M_Save_DynAStr_to_file;
	public static int CNT_M_Set_working_dir;
	public static int CNT_M_Sleep;
	public static int CNT_M_startup_path;
	public static int CNT_M_Start_dir;
	public static int CNT_M_start_program_LOCAL;
	public static int CNT_M_Start_program;
	public static int CNT_M_Stop_if_test;
	public static int CNT_M_TEST;
	public static int CNT_M_Total_obj_index;
	public static int CNT_M_Windows_version;
#endregion fields
	static C_System_functions()
	{
		Names_E_colors = new String[]{"'BLACK'",  "'BLUE'",  "'GREEN'",  "'TEAL'",  "'MAROON'",  "'MAGENTA'",  "'OLIVE'",  "'GRAY'",  "'SILVER'",  "'LIGHT_BLUE'",  "'LIME'",  "'CYAN'",  "'RED'",  "'FUSCHIA'",  "'YELLOW'",  "'WHITE'" };
		// DATA holds a single empty string.
		DATA = new AL4.FixAStr (new string[] { "" });
	}
}//class
public class Noneclass_C_System_functions : Methods_C_System_functions
{
	public Noneclass_C_System_functions(C_System_functions obj_this) : base(obj_this) {}
	public override  /*method*/void Erase()
	{
	}
}
}//namespace
