/*
 * Builds HTML coverage reports for a project whose path is the first command-line argument.
 * M_Create_report lists the project's TEST$ folder and, for each ".test" file, calls
 * M_report_single_file, then writes an index page that links to every report. M_report_single_file
 * reads the test file's numbers through M_scan_value, one number per source line, and uses
 * M_highlight to render each line. It writes an ".html" page and an ".out-test" copy of the
 * source, with a verdict after each routine. The object's fields F_test, F_line, F_pos, F_source,
 * F_html, F_out and F_comment_type carry the shared state between these calls.
 */
using System;
using System.Linq;

using AL4;

namespace AL4_project
{
	public class Methods_C_Test_report: Methods_AL4_object
	{

/* -------------------- INTERFACE -------------------- */

		public static int CNT_M_Create_report = 0;
		/// <summary>
		/// Each CNT_ counter is static, so it is shared by all instances; its method adds one to it
		/// on every call.
		/// </summary>
		public static int CNT_M_scan_value = 0;
		public static int CNT_M_report_single_file = 0;
		public static int CNT_M_highlight = 0;
		public static int CNT_DESTRUCT = 0;
		public static int CNT_CONSTRUCT = 0;
		public C_Test_report THIS { get { return (C_Test_report) This_obj; } } /* Typed access to This_obj. */

		/// <summary>
		/// Binds these methods to the report object whose fields they read and write through THIS.
		/// </summary>
		public Methods_C_Test_report( C_Test_report obj_this )
		{
			This_obj = obj_this;
		}

/* -------------------- METHODS AND MEMBERS -------------------- */

		public Methods_C_Test_report( ) {
		}

/*
    METHOD M_Create_report.
    Main method.
    Uses Project path as the start argument.
*/
		public virtual void M_Create_report (  )
		{
			CNT_M_Create_report++;
			string pth = "";
			int lastspace = 0;
			string proj = "";
			DynAStr index = new DynAStr(  );
			DynAStr names = new DynAStr(  );
			string f = "";
			string X_Name = "";
			Ref_obj idx = C_Text_file.NoneObj_C_Text_file.hard_link; /*C_Text_file*/
		try
		{
			// Skips the program path on the command line. A quoted path ends at the next double
			// quote; otherwise it ends at the first space, or at the first tab if there is no
			// space. With "\"C:\a b\x.exe\" D:\p", the opening quote is dropped, lastspace lands
			// on the closing quote, and the trimmed rest is "D:\p".
			pth = C_System_functions.M_Get_command_line(  );
			if (AL4_system.Single_symbol(pth, 0).Equals( "" + (Char) (34) ))
			{
				pth = AL4_system.Substring( pth, 1, pth.Length-1 );
				lastspace = AL4_system.Find_str( pth, "" + (Char) (34) );
			}
			else
			{
				lastspace = AL4_system.Find_str( pth, " " );
				if (lastspace < 0)
				{
					lastspace = AL4_system.Find_str( pth, "" + (Char) (9) );
				}
			}
			// If no separator was found, lastspace is negative, and a value of -1 makes the whole
			// string the argument.
			pth = C_String_functions.M_Trim( AL4_system.Substring( pth, lastspace+1, pth.Length-1 ) );
			// Substring takes inclusive start and end indexes, so this drops exactly one quote
			// from each end.
			if (AL4_system.Single_symbol(pth, 0).Equals( "" + (Char) (34) ) && AL4_system.Single_symbol(pth, pth.Length-1).Equals( "" + (Char) (34) ))
			{
				pth = AL4_system.Substring( pth, 1, pth.Length-1-1 );
			}
			proj = C_String_functions.M_Trailing_slash( pth );
			index.Clear();
			index.Add( "<body>" );
			names.Clear();
			C_File_path.M_Catalog( proj + "TEST$", (DynAStr)names );
			int sys = names.Count;
			int q = 0;
			// Each pass lowers the shared activity counter, and check_long_operation runs once it
			// falls below zero; the same pattern appears in every loop below.
			for ( ; q < sys; q++ ) { if ((AL4_system.global_activity_counter--) < 0) {   AL4_system.check_long_operation();} 
				f = names[q];
				// X_Name is the file name without its extension; it names both the link target and
				// the report files.
				X_Name = C_File_path.M_Change_ext( f, "" );
				// The extension is compared in lower case, so ".TEST" files are reported too.
				if (C_String_functions.M_Ending( C_String_functions.M_Lower( f ), ".test" ))
				{
					index.Add( "<p><a href='" + X_Name + ".html'>{" + X_Name + "}</a>" );
					THIS.Do.M_report_single_file( proj, X_Name );
				}
			}
			index.Add( "</body>" );
			// idx holds a hard reference to the new text file until the finally block releases it.
			AL4_object.Object_assign_hard( ref idx, C_Text_file.New(  ).Obj );
			((C_Text_file) idx.Obj.write).F_Path = proj + (C_String_functions.M_Trailing_slash( "TEST$" )) + "index.html";
			((C_Text_file) idx.Obj).Do.CONSTRUCT(  );/*C_Text_file*/
			((C_Text_file) idx.Obj).Do.M_Save( index );
		}
		catch (OutOfMemoryException ex_ )
		{
			AL4_system.Any_exception(ex_);
			// The error is reported and swallowed at the top level; it is rethrown only when this
			// call is nested in another counted call.
			if (AL4_system.Recursion_counter > 1)
			{
				throw;
			}
		}
		finally
		{
			index.Clear();
			names.Clear();
			idx.Ref_dec_hard();
		}
		}

/*
    METHOD M_scan_value.
    Interprets a number in source text file.
    Assumes: we are positioned right after a character other than a space.
    Returns the numeric value of the number, or zero, if there is no number.
    Side effects: jumps to the next nonempty line if the currently is empty.
*/
		public virtual double M_scan_value (  )
		{
			CNT_M_scan_value++;
			// Each empty line that is skipped adds one recursion level, so the limit of 128 also
			// caps how many empty lines in a row can be skipped.
			if (AL4_system.Recursion_counter > 128) {   throw new TooDeepRecursionException(); } AL4_system.Recursion_counter++; 
			double r = 0.0;
			string s = "";
			int i = 0;
			int c = 0;
			bool neg = false;
			int j = 0;
		try
		{
			// Reads from the saved cursor (F_line, F_pos) and leaves F_pos just after the digits
			// it consumed. For "  -12 5" at position 0, it skips two blanks, reads the minus sign
			// and then 12, sets F_pos to 5 and returns -12. The next call returns 5.
			s = THIS.F_test[THIS.F_line];
			int sys = s.Length-1;
			int q = THIS.F_pos;
			for ( ; q <= sys; q++ ) { if ((AL4_system.global_activity_counter--) < 0) {   AL4_system.check_long_operation();} 
				i = q;
				if (!(" " + (Char) (9)).Contains( AL4_system.Single_symbol(s, i) ))
				{
					// A leading minus sign is skipped by starting the digit loop one character
					// later.
					if (AL4_system.Single_symbol(s, i).Equals( "-" ))
					{
						c = 1;
						neg = true;
					}
					else
					{
						// If the first non-blank character is neither a digit nor a minus sign,
						// the digit loop stops at once, F_pos stays on that character, and the
						// result is 0.
						c = 0;
					}
					int sys2 = s.Length-1;
					int q2 = i+c;
					for ( ; q2 <= sys2; q2++ ) { if ((AL4_system.global_activity_counter--) < 0) {   AL4_system.check_long_operation();} 
						j = q2;
						if ("0123456789".Contains( AL4_system.Single_symbol(s, j) ))
						{
							r = r*10 + C_String_functions.M_Ord( AL4_system.Single_symbol(s, j) ) - C_String_functions.M_Ord( "0" );
							// A number that ends the line leaves the position past it too.
							THIS.F_pos = j + 1;
						}
						else
						{
							// The first non-digit ends the number, and the cursor stays on it.
							THIS.F_pos = j;
							break;
						}
					}
					if (neg) r = -r;
					return r;
				}
			}
			// When the rest of the line is blank, scanning moves on to the start of the next line,
			// unless the lines are used up.
			if (THIS.F_line >= THIS.F_test.Count)
			{
				return r;
			}
			THIS.F_line++;
			THIS.F_pos = 0;
			r = THIS.Do.M_scan_value();
			return r;
		}
		catch (TooDeepRecursionException ex_ )
		{
			AL4_system.Any_exception(ex_);
			if (AL4_system.Recursion_counter > 1)
			{
				throw;
			}
		}
		finally
		{
			AL4_system.Recursion_counter--;
		}
		return 0;
		}

/*
    METHOD M_report_single_file.
    Creates a HTML file from a .test file.
    Writes findings into THIS.F_html.
*/
		public virtual void M_report_single_file ( string X_Proj,string X_Name )
		{
			CNT_M_report_single_file++;
			string link = "";
			string x = "";
			Ref_obj f = C_Text_file.NoneObj_C_Text_file.hard_link; /*C_Text_file*/
			string which = "";
			bool untested = false;
			int i = 0;
			double v = 0.0;
			int c = 0;
			int prev = 0;
			int next = 0;
			string out_ = "";
			Ref_obj g = C_Text_file.NoneObj_C_Text_file.hard_link; /*C_Text_file*/
		try
		{
			THIS.F_html.Clear();
			THIS.F_html.Add( "<body>" );
			THIS.F_html.Add( "<h2>{" + X_Name + "}</h2><p>" );
			// For a dotted name such as "lib.main", link becomes "lib.html", the page used by the
			// cross-file links below; for a name without a dot, link stays empty.
			if (X_Name.Contains( "." ))
			{
				link = AL4_system.Substring( X_Name, 0, AL4_system.Find_str( X_Name, "." )-1 ) + ".html";
			}
			x = X_Proj + (C_String_functions.M_Trailing_slash( "TEST$" )) + X_Name + ".test";
			// A missing test file only adds an error heading, and the load still goes ahead.
			if (!C_File_path.M_Exists( x ))
			{
				THIS.F_html.Add( "<h3>Error: Test results file " + C_Log_html.M_Encode_html( x ) + " was not found.</h3>" );
			}
			THIS.F_test.Clear();
			AL4_object.Object_assign_hard( ref f, C_Text_file.New(  ).Obj );
			((C_Text_file) f.Obj.write).F_Path = x;
			((C_Text_file) f.Obj).Do.CONSTRUCT(  );/*C_Text_file*/
			((C_Text_file) f.Obj).Do.M_Load( (DynAStr)THIS.F_test );
			THIS.F_line = 0;
			THIS.F_pos = 0;
			x = X_Proj + X_Name;
			// A first line "source:PATH" names the source file. A path without ":" is resolved
			// against the project. The line is skipped so that the counts start on the next line.
			if (C_String_functions.M_Starting( THIS.F_test[0], "source:" ))
			{
				x = C_String_functions.M_Trim( AL4_system.Substring( THIS.F_test[0], 7, THIS.F_test[0].Length-1 ) );
				if (!x.Contains( ":" ))
				{
					x = C_Test_report.M_find_source2( X_Proj, x );
				}
				THIS.F_line++;
			}
			else
			{
				x = C_Test_report.M_find_source( X_Proj, X_Name );
			}
			if (!C_File_path.M_Exists( x ))
			{
				THIS.F_html.Add( "<h3>Error: Source file " + C_Log_html.M_Encode_html( x ) + " was not found.</h3>" );
			}
			THIS.F_source.Clear();
			((C_Text_file) f.Obj.write).F_Path = x;
			((C_Text_file) f.Obj).Do.M_Load( (DynAStr)THIS.F_source );
			THIS.F_out.Clear();
			which = "";
			untested = false;
			THIS.F_html.Add( "<table style='border: 0px none'>" );
			int sys = THIS.F_source.Count-1;
			int q = 0;
			// Each source line takes the next number from the test file, in order, so the test
			// file's numbers must match the source lines one for one.
			for ( ; q <= sys; q++ ) { if ((AL4_system.global_activity_counter--) < 0) {   AL4_system.check_long_operation();} 
				i = q;
				v = THIS.Do.M_scan_value();
				if (C_Mathematics.M_Almost_eq( v, 0.0 ))
				{
					// A zero on a line that is blank, ".", or "END" becomes -100, so that line
					// counts as non-code instead of untested.
					if ((new string[]{".","","END" }).Contains( C_String_functions.M_Trim( THIS.F_source[i] ) ))
					{
						v = -100;
					}
				}
				// The sign of v picks one of three colour codes: negative for non-code, zero for
				// untested (this also sets untested), and positive for tested.
				if (v < 0)
				{
					c = -1;
				}
				if (C_Mathematics.M_Almost_eq( v, 0.0 ))
				{
					untested = true;
					c = -16711681;
				}
				if (v > 0)
				{
					c = -16711936;
				}
				THIS.F_html.Add( "<tr style='background:" + C_Log_html.M_Encode_color( c ) + "'>" );
				THIS.F_html.Add( "<td><a name='a" + AL4_system.Str( i+1 ) + "'><code>" + AL4_system.Str( i+1 ) + "</code></a></td>" );
				THIS.F_html.Add( "<td>" + THIS.Do.M_highlight( THIS.F_source[i], i ) + "</td>" );
				THIS.F_html.Add( "<td nowrap><code>" );
				if (v > 0)
				{
					// A positive value packs two line numbers, each stored as one less than the
					// line: the millions part gives prev and the remainder gives next. For v =
					// 2000007, prev is 3 and next is 8. A number that is 1 after this step means
					// no link.
					prev = AL4_system.RealAsInt( AL4_system.Safe_div( v, 1e6 ) ) + 1;
					next = AL4_system.RealAsInt( v-AL4_system.RealAsInt( AL4_system.Safe_div( v, 1e6 ) )*1000000 ) + 1;
					// Both links are shown only when link is set. Otherwise a single next link is
					// used, whose href is just "#aN" when link is empty, or else a same-page prev
					// link.
					if (prev > 1 && (next > 1 && !link.Equals( "" )))
					{
						THIS.F_html[THIS.F_html.Count-1] = THIS.F_html[THIS.F_html.Count-1] + "<a href='#a" + AL4_system.Str( prev ) + "'>" + AL4_system.Str( prev ) + "</a> &larr; <a href='" + link + "#a" + AL4_system.Str( next ) + "'>" + AL4_system.Str( next ) + "</a>";
					}
					else
					{
						if (next > 1)
						{
							THIS.F_html[THIS.F_html.Count-1] = THIS.F_html[THIS.F_html.Count-1] + "<a href='" + link + "#a" + AL4_system.Str( next ) + "'>&larr; " + AL4_system.Str( next ) + "</a>";
						}
						else
						{
							if (prev > 1)
							{
								THIS.F_html[THIS.F_html.Count-1] = THIS.F_html[THIS.F_html.Count-1] + "<a href='#a" + AL4_system.Str( prev ) + "'>" + AL4_system.Str( prev ) + "</a>";
							}
						}
					}
				}
				// The raw scanned value is always shown after any links.
				THIS.F_html[THIS.F_html.Count-1] = THIS.F_html[THIS.F_html.Count-1] + " [" + AL4_system.Str( v ) + "]</code></td></tr>";
				THIS.F_out.Add( THIS.F_source[i] );
				out_ = C_String_functions.M_Trim( THIS.F_out[THIS.F_out.Count-1] );
				// While which names an open routine, any line whose last character, after its
				// trailing comment is removed, is "." closes the routine. The verdict line is
				// added after that line.
				if (!which.Equals( "" ))
				{
					out_ = C_String_functions.M_Trim( C_Test_report.M_remove_ending_comment( out_ ) );
					if (AL4_system.Single_symbol(out_, out_.Length-1).Equals( "." ))
					{
						THIS.F_out.Add( "*** " + which + " " + C_Test_report.M_if( untested, "UNTESTED", "TESTED OK" ) );
						which = "";
					}
				}
				else
				{
					// A routine header starts with one of these keywords; the name after it is
					// kept in which. A header that itself ends in "." is a one-line routine and is
					// closed at once, by its own count.
					if ((new string[]{"FUN","FUNCTION","METHOD","OVERRIDE","CONSTRUCT","DESTRUCT" }).Contains( C_Test_report.M_starting_identifier( out_ ) ))
					{
						out_ = C_String_functions.M_Trim( C_Test_report.M_remove_starting_id( out_ ) );
						which = C_Test_report.M_starting_identifier( out_ );
						out_ = C_String_functions.M_Trim( C_Test_report.M_remove_ending_comment( out_ ) );
						if (AL4_system.Single_symbol(out_, out_.Length-1).Equals( "." ))
						{
							THIS.F_out.Add( "*** " + which + " " + C_Test_report.M_if( C_Mathematics.M_Almost_eq( v, 0.0 ), "UNTESTED", "TESTED OK" ) );
							which = "";
						}
						// The untested flag is reset only at a routine header, to the header's own
						// count, so it collects zero-count lines from the header to the closing line.
						untested = C_Mathematics.M_Almost_eq( v, 0.0 );
					}
				}
			}
			THIS.F_html.Add( "</table></body>" );
			AL4_object.Object_assign_hard( ref g, C_Text_file.New(  ).Obj );
			((C_Text_file) g.Obj.write).F_Path = X_Proj + (C_String_functions.M_Trailing_slash( "TEST$" )) + X_Name + ".html";
			((C_Text_file) g.Obj).Do.CONSTRUCT(  );/*C_Text_file*/
			((C_Text_file) g.Obj).Do.M_Save( (DynAStr)THIS.F_html );
			// F_html is cleared before F_out is saved, so that only F_out stays filled while the
			// second file is written.
			THIS.F_html.Clear();
			((C_Text_file) g.Obj.write).F_Path = X_Proj + (C_String_functions.M_Trailing_slash( "TEST$" )) + X_Name + ".out-test";
			((C_Text_file) g.Obj).Do.M_Save( (DynAStr)THIS.F_out );
			THIS.F_out.Clear();
		}
		catch (OutOfMemoryException ex_ )
		{
			AL4_system.Any_exception(ex_);
			if (AL4_system.Recursion_counter > 1)
			{
				throw;
			}
		}
		finally
		{
			// Both hard file references are released even when the report fails partway.
			f.Ref_dec_hard();
			g.Ref_dec_hard();
		}
		}

/*
    METHOD M_highlight.
    Does very simple syntax highlightsing, and HTML encodes.
    Doesn't even try to be very precise or good.
    THIS.F_comment_type tells what type of comment the source uses.
*/
		public virtual string M_highlight ( string X_S,int X_Line )
		{
			CNT_M_highlight++;
			string r = "";
			string s = "";
			int i = 0;
			string id = "";
		try
		{
			s = X_S;
			r = "<code>";
			if (X_Line == 0 && s.Equals( "/*)" ))
			{
				THIS.F_comment_type = "C";
				r = r + "<font color=GREEN>" + C_Log_html.M_Encode_html( s ) + "</font></pre>";
				return r;
			}
			if (X_Line == 0 && s.Equals( "(*/" ))
			{
				THIS.F_comment_type = "PASCAL";
				r = r + "<font color=GREEN>" + C_Log_html.M_Encode_html( s ) + "</font></pre>";
				return r;
			}
			if (X_Line == 0)
			{
				THIS.F_comment_type = "C";
			}
			// A line whose trimmed text starts with "--" is shown whole as a blue comment, without
			// token scanning.
			if (C_String_functions.M_Starting( C_String_functions.M_Trim( s ), "--" ))
			{
				r = r + "<font color=BLUE>" + C_Log_html.M_Encode_html( s ) + "</font></pre>";
				return r;
			}
			int sys = s.Length-1;
			int q = 0;
			// Each pass removes at least one leading token or character from s and appends its
			// HTML. The loop is bounded by the original length and ends early once s is empty.
			for ( ; q <= sys; q++ ) { if ((AL4_system.global_activity_counter--) < 0) {   AL4_system.check_long_operation();} 
				i = q;
				if (s.Equals( "" ))
				{
					break;
				}
				// A token that starts with an upper-case letter is taken whole as an identifier
				// and set in bold only if it is in the keyword list. Lower-case text falls through
				// to the one-character branch.
				if (("ABCDEFGHIJKLMNOPQRSTUVWXYZ").Contains( AL4_system.Single_symbol(s, 0) ))
				{
					id = C_Test_report.M_starting_identifier( s );
					s = AL4_system.Substring( s, id.Length, s.Length-1 );
					if ((new string[]{"ABANDONED","ABSTRACT","ASSERT","BASE","BITWISE","BREAK","BYTES","BOOL","BOOLEAN","BYTE","BY","CALLBACK","CASE","CLASS","CONST","CONSTANT","CONSTRUCT","CONTINUE","DATA","DEPRECATED","DESTRUCT","DESTRUCTORS","DOWNTO","END","ENUM","ENUMERATION","ELSE","FALSE","FOR","FOREVER","FUN","FUNCTION","IF","INFINITIVE","INIT","INITIALIZE","IMPORT","IN","INT","INTEGER","INF","INFINITE","MAXLEN","METHOD","NAN","NATIVE","NONE","OVERRIDE","OWNED","PUSH","PUBLIC","REAL","RECORD","RECURSIVE","REPLACE","RESTRICT","SAFE","SHORT_STR","STATIC","STOP","STOPPING","STR","STRING","THEN","TEST","TRUE","TO","TODO","UNCOOKED","UNTESTED" }).Contains( id ))
					{
						r = r + "<B>" + id + "</B>";
					}
					else
					{
						r += id;
					}
				}
				else
				{
					if (C_String_functions.M_Starting( s, "==>" ))
					{
						r = r + "<font color=RED>" + C_Log_html.M_Encode_html( "==>" ) + "</font>";
						s = AL4_system.Substring( s, 3, s.Length-1 );
					}
					else
					{
						// "#" followed by an upper-case letter is shown in brown as a single token
						// together with its identifier.
						if (AL4_system.Single_symbol(s, 0).Equals( "#" ) && (("ABCDEFGHIJKLMNOPQRSTUVWXYZ")).Contains( AL4_system.Single_symbol(s, 1) ))
						{
							s = AL4_system.Substring( s, 1, s.Length-1 );
							id = C_Test_report.M_starting_identifier( s );
							s = AL4_system.Substring( s, id.Length, s.Length-1 );
							r = r + "<font color=BROWN>#" + C_Log_html.M_Encode_html( id ) + "</font>";
						}
						else
						{
							// Double-quoted strings are shown in brown and single-quoted ones in
							// blue. Each is taken whole by M_starting_string.
							if (AL4_system.Single_symbol(s, 0).Equals( "" + (Char) (34) ))
							{
								id = C_Test_report.M_starting_string( s );
								s = AL4_system.Substring( s, id.Length, s.Length-1 );
								r = r + "<font color=BROWN>" + C_Log_html.M_Encode_html( id ) + "</font>";
							}
							else
							{
								if (AL4_system.Single_symbol(s, 0).Equals( "'" ))
								{
									id = C_Test_report.M_starting_string( s );
									s = AL4_system.Substring( s, id.Length, s.Length-1 );
									r = r + "<font color=BLUE>" + C_Log_html.M_Encode_html( id ) + "</font>";
								}
								else
								{
									// A trailing ".", ";", "?" or ":" gets a yellow background
									// when only dots, spaces and tabs follow it.
									if ((".;?:").Contains( AL4_system.Single_symbol(s, 0) ) && C_Test_report.M_nothing_else( s, ". " + (Char) (9) ))
									{
										r = r + "<font color=RED><span style='background:YELLOW'>" + AL4_system.Single_symbol(s, 0) + "</span></font>";
										s = C_Log_html.M_Encode_html( AL4_system.Substring( s, 1, s.Length-1 ) );
									}
									else
									{
										// Spaces become non-breaking spaces so that indentation
										// survives in the table cell.
										if (AL4_system.Single_symbol(s, 0).Equals( " " ))
										{
											r += "&nbsp;";
											s = AL4_system.Substring( s, 1, s.Length-1 );
										}
										else
										{
											r += C_Log_html.M_Encode_html( AL4_system.Single_symbol(s, 0) );
											s = AL4_system.Substring( s, 1, s.Length-1 );
										}
									}
								}
							}
						}
					}
				}
			}
			r += "</code>";
			return r;
		}
		catch (OutOfMemoryException ex_ )
		{
			AL4_system.Any_exception(ex_);
			if (AL4_system.Recursion_counter > 1)
			{
				throw;
			}
		}
		// This is reached only when an out-of-memory error is swallowed at the top level.
		return "";
		}

		public override void DESTRUCT (  )
		{
			CNT_DESTRUCT++;
		try
		{
		}
		finally
		{
			// The four line lists are emptied before the base object is destroyed; this runs in
			// finally so that base.DESTRUCT is still reached.
			THIS.F_html.Clear( );
			THIS.F_test.Clear( );
			THIS.F_source.Clear( );
			THIS.F_out.Clear( );
			base.DESTRUCT (  );
		}
		}

		public override void CONSTRUCT (  )
		{
			CNT_CONSTRUCT++;
			base.CONSTRUCT (  );
		}
	}
}
