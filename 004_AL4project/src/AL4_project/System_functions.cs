using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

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

		// Start a program (no wait): shown or hidden, with this process' environment or a clean one,
		// as administrator ("runas") or not; returns the process id, 0 if it did not start
		public static int Start_program(string App, string Param, bool Visible, bool Set_env, bool Run_as)
		{
			ProcessStartInfo info = new ProcessStartInfo(App, Param);
			info.WindowStyle = Visible ? ProcessWindowStyle.Normal : ProcessWindowStyle.Hidden;
			info.CreateNoWindow = !Visible;
			if (Run_as) {
				// The "runas" verb needs the shell, which cannot pass an environment.
				info.UseShellExecute = true;
				info.Verb = "runas";
			} else {
				info.UseShellExecute = false;
				if (!Set_env) {
					info.EnvironmentVariables.Clear();
				}
			}
			Process proc = Process.Start(info);
			return proc == null ? 0 : proc.Id;
		}

		// Command-line parameters as stored by Main in AL4_system.System_parameters; index 0 is the
		// program itself, so the count is one more than the parameters given
		public static int Get_count_param()
		{
			return AL4.AL4_system.System_parameters.Count + 1;
		}

		public static string Get_parameter(int Index)
		{
			if (Index == 0) {
				return Environment.GetCommandLineArgs()[0];
			}
			return AL4.AL4_system.System_parameters[Index - 1];
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		static extern int GetShortPathName(string Long_path, StringBuilder Short_path, int Buffer_size);

		// Short (8.3) form of a path on Windows; elsewhere, or when Windows cannot give it, the path
		// as it is
		public static string Short_path(string Long_path)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT) {
				return Long_path;
			}
			StringBuilder Short = new StringBuilder(1024);
			int Len = GetShortPathName(Long_path, Short, Short.Capacity);
			return Len > 0 ? Short.ToString() : Long_path;
		}

		[DllImport("winmm.dll", CharSet = CharSet.Auto)]
		static extern int mciSendString(string Command, StringBuilder Return_string, int Return_length, IntPtr Callback);

		// Plays an audio file through the Windows media control interface; Command is one of
		// C_System_functions.Names_E_play_command (PLAY, PAUSE, RESUME, STOP, POSITION_INFO,
		// LENGTH_INFO, VOLUME) and Pos the position (ms) or volume; returns the MCI answer
		public static string Play_audiofile(string Path, byte Command, int Pos)
		{
			string Alias = "AL4_audio";
			string Mci = "";
			switch (Command) {
				case 0:
					mciSendString("close " + Alias, null, 0, IntPtr.Zero);
					mciSendString("open \"" + Path + "\" alias " + Alias, null, 0, IntPtr.Zero);
					Mci = "play " + Alias + (Pos > 0 ? " from " + Pos.ToString() : "");
					break;
				case 1: Mci = "pause " + Alias; break;
				case 2: Mci = "resume " + Alias; break;
				case 3: Mci = "close " + Alias; break;
				case 4: Mci = "status " + Alias + " position"; break;
				case 5: Mci = "status " + Alias + " length"; break;
				case 6: Mci = "setaudio " + Alias + " volume to " + Pos.ToString(); break;
				default: return "";
			}
			StringBuilder Answer = new StringBuilder(256);
			mciSendString(Mci, Answer, Answer.Capacity, IntPtr.Zero);
			return Answer.ToString();
		}
	}
}
