using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace AL4_project
{
	// Functions called from many parts of the project.
	public class System_functions
	{

		public static string test_command_line = "";

		public static byte Last_foreground_color = 8;

		public static byte Last_background_color = 0;

		public static List<string> Parameters = new List<string>();
		
		public static string Get_command_line()
		{
			return Environment.CommandLine;
		}
		
		// Get environment variable text
		public static string Do_Get_environment_var(string Name)
		{
			string Value = Environment.GetEnvironmentVariable(Name);
			if (Value == null) {
				// A missing variable is returned as empty text, so callers never get null.
				Value = "";
			}
			return Value;
		}

		// Set working directory
		static void Set_working_dir(string Path_dir) {
			// A folder that does not exist is ignored silently and the working folder stays
			// unchanged.
			if (Directory.Exists(Path_dir)) {
				Directory.SetCurrentDirectory(Path_dir);
			}
		}
		
		// Get Windows folder
		public static string Get_windows_dir()
		{
			// SystemDirectory is the System32 folder inside Windows, so its parent is the Windows
			// folder.
			return Path.GetDirectoryName(Environment.SystemDirectory);
		}

		// Get start folder of program
		public static string Start_dir() 
		{
			string Start_folder = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);
			// Adds a trailing backslash so a file name can be appended directly; an empty folder
			// stays empty rather than becoming "\", which would point to the drive root.
			if (Start_folder != "" && Start_folder[Start_folder.Length-1] != '\\') {Start_folder = Start_folder + "\\";}
			return Start_folder;
		}
		
		// Execute a program, optionally read text output
		public static string Execute_program(string App, string Param, bool Redirect)
		{
			Process proc;
			string Output;

			proc = new Process {
				StartInfo = new ProcessStartInfo {
					FileName = App,
					Arguments = Param
				}
			};
			if (Redirect) {
				proc.StartInfo.RedirectStandardOutput = true;
				// Redirecting output requires UseShellExecute off, so App must then be an
				// executable, not a document or URL.
				proc.StartInfo.UseShellExecute = false;
				proc.Start();
				// Output is read to the end before WaitForExit; waiting first could block forever
				// once the child fills the pipe buffer and stalls.
				Output = proc.StandardOutput.ReadToEnd();
				proc.WaitForExit();
				return Output;
			}
			proc.Start();
			proc.WaitForExit();
			return "";
		}
		
		// Start a program (no wait)
		public static void Start_program(string App, string Param)
		{
			Process.Start(App, Param);
		}
	}
}
