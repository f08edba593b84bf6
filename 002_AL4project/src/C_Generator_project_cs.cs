/*
 * Turns the options collected on a C_Compiler into a generated project, builds it with an external
 * compiler and, when asked, runs the result. M_Create_project reads option names from
 * F_Defined_name and their values from F_Defined_value. The two lists are parallel, so the index
 * of a name also selects its value. It checks the options, copies them into flags on the
 * C_Generator and calls M_do_generate. Then it writes a parameter file and a batch or shell script
 * on the $FPC branch, or a dcc32 command line otherwise, runs that build and checks that the
 * executable exists. Finally it records the executable and finish time, shows statistics and, in
 * test or run mode, runs the program, saves its output and reports leaks.
 */
using System;
using System.Collections.Generic;
using AL4;
using AL4_project;
namespace AL4_project {
	public partial class C_Generator: AL4_object {
		/// <summary>
		/// X_G holds the generator and X_C the compiler. The method returns whatever M_do_generate
		/// returned, unless a later check sets it to false, or the $TEST_IN_WINDOWS script-only
		/// path returns true. Each early return still passes through the finally block, which
		/// releases every reference taken here.
		/// </summary>
		public static bool M_Create_project( Ref_obj X_G, Ref_obj X_C ) {
			// Holds the temporary lists that back the FixAStr views built over F_Defined_name
			// below. ArrayAny.release_temp_lists frees them in the finally block.
			List<ArrayAny> AL4_ArrayAny_temps = ArrayAny.allocate_list_temps();
			bool Result = false;
			// Each reference local starts as a None object, so the finally block can call
			// Ref_dec_hard on all of them no matter where the method leaves.
			Ref_obj G = NoneObj_C_Generator.hard_link;
			bool Noerr = false;
			Ref_obj C_obj = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj Class_work_ = C_Type.NoneObj_C_Type.hard_link;
			string Not_dll = "";
			string Defined = "";
			string Real_type = "";
			string Destination = "";
			string Datdir = "";
			long index = 0;
			DynAStr Def_values = new DynAStr();
			string Name = "";
			string Faststrings = "";
			DynAStr Lines = new DynAStr();
			string W_ = "";
			string Project = "";
			string Tool_dir = "";
			string command = "";
			long ChDir_Ok = 0;
			bool ChDir_Ok_set = false;
			DynAStr batch_ = new DynAStr();
			string Comp = "";
			string program_ = "";
			DynAStr Output = new DynAStr();
			DynAStr Olines = new DynAStr();
			string str = "";
			Ref_obj Compiler_messages = C_Text_file.NoneObj_C_Text_file.hard_link;
			Ref_obj Result_ = C_Text_file.NoneObj_C_Text_file.hard_link;
			string exe_path = "";
			long recurs = 0;
			string comp_messages_path = "";
			Ref_obj compmessages = C_Memory_stream_contig.NoneObj_C_Memory_stream_contig.hard_link;
			Ref_obj copycompmessages = C_File_stream.NoneObj_C_File_stream.hard_link;
			string leak_path = "";
			try {
				// Takes a hard reference to the generator. G.Ref_dec_hard in the finally block
				// gives it back.
				Object_assign_hard( ref ( G ), X_G.Obj );
				Result = false;
				( (C_Fun)( (C_Compiler)X_C.Obj ).F_SYSFUN_Str.Obj.write ).F_Final_name = "Int2Str";
				( (C_Fun)( (C_Compiler)X_C.Obj ).F_SYSFUN_RealStr.Obj.write ).F_Final_name = "Real2Str";
				( (C_Fun)( (C_Compiler)X_C.Obj ).F_SYSFUN_BoolStr.Obj.write ).F_Final_name = "Bool2Str";
				// Noerr is borrowed here to hold whether either structure-as-class option ($SCLASS
				// or $STRUCTUREASCLASS) was given. It plays no error role.
				Noerr = C_String_functions.M_Contains( FixAStr.new_FixAStr(AL4_ArrayAny_temps, ( (C_Compiler)X_C.Obj ).F_Defined_name, 0, ( (C_Compiler)X_C.Obj ).F_Defined_name.Count - 1), "$SCLASS", true );
				Noerr = Noerr || C_String_functions.M_Contains( FixAStr.new_FixAStr(AL4_ArrayAny_temps, ( (C_Compiler)X_C.Obj ).F_Defined_name, 0, ( (C_Compiler)X_C.Obj ).F_Defined_name.Count - 1), "$STRUCTUREASCLASS", true );
				// Runs only when neither structure-as-class option is set. It walks every
				// structure of every class and renames the simple ones.
				if ( Noerr == false ) {
					for( int AL4_to = ( (C_Compiler)X_C.Obj ).F_All_classes.Count, AL4_for = 0; AL4_for < AL4_to; AL4_for++ ) {
						Object_assign_hard( ref ( C_obj ), ( (C_Compiler)X_C.Obj ).F_All_classes.get_obj(AL4_for).Obj );
						// Each iteration decrements the shared activity counter, and
						// check_long_operation is called once the counter goes below zero. The
						// other loops in this method use the same pattern.
						if ( ( AL4_system.global_activity_counter -= 1 ) < 0 ) AL4_system.check_long_operation();
						for( int AL4_to_1 = ( (C_Type)C_obj.Obj ).F_Structures_.Count, AL4_for_1 = 0; AL4_for_1 < AL4_to_1; AL4_for_1++ ) {
							Object_assign_hard( ref ( Class_work_ ), ( (C_Type)C_obj.Obj ).F_Structures_.get_obj(AL4_for_1).Obj );
							if ( ( AL4_system.global_activity_counter -= 1 ) < 0 ) AL4_system.check_long_operation();
							// The first character of the final name is lowercased and the rest is
							// kept. For example, "Point" becomes "p" + "oint" = "point".
							if ( M_is_simple_struc( Class_work_ ) == true ) {
								( (C_Type)Class_work_.Obj.write ).F_Final_name = C_String_functions.M_Lower( AL4_system.Single_symbol( ( (C_Type)Class_work_.Obj ).F_Final_name, 0 ) ) + AL4_system.Substring( ( (C_Type)Class_work_.Obj ).F_Final_name, 1, ( (C_Type)Class_work_.Obj ).F_Final_name.Length - 1 );
							}
						}
					}
				}
				( (C_Generator)G.Obj.write ).F_NOERR_option = ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOERR" ) >= 0 );
				( (C_Generator)G.Obj.write ).F_NOEXCEPTIONS_option = ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOEXCEPTIONS" ) >= 0 );
				// The $SYSDCU value is read at the same index as its name, because the name and
				// value lists are parallel.
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$SYSDCU" ) >= 0 ) {
					( (C_Generator)G.Obj.write ).F_SYSDCU_path = ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str(( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$SYSDCU" ));
				}
				( (C_Generator)G.Obj.write ).F_NOTRY_option = ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOTRY" ) >= 0 );
				( (C_Generator)G.Obj.write ).F_FPC = ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$FPC" ) >= 0 );
				// Every option name must be in the accepted list below, and any other name goes to
				// M_Error.
				for( int AL4_to_2 = ( (C_Compiler)X_C.Obj ).F_Defined_name.Count, AL4_for_2 = 0; AL4_for_2 < AL4_to_2; AL4_for_2++ ) {
					Name = ( (C_Compiler)X_C.Obj ).F_Defined_name.get_str(AL4_for_2);
					if ( ( AL4_system.global_activity_counter -= 1 ) < 0 ) AL4_system.check_long_operation();
					// This list holds every accepted spelling, so a new option must be added here
					// as well as wherever it is read.
					if ( AL4_system.ArrayContains( new string[] { "$KOL","$ASM_VERSION","$NOERR","$NOEXCEPTIONS","$SYSDCU","$SMALLER_CODE","$SMALLEST_CODE","$NOTRY","$UNICODE","$KEY_PREVIEW","$INC","$INCREMENTAL","$FPC","$NOINTERFACES","$MEMDIAG","$MEMORY_DIAGNOSTICS","$TARGET","$ICON","$NOTDLL","$NOLONGOP","$FREE_NONE_OBJECTS","$REPORT_LEAKS","$MAXI2","$REAL","$VISUAL","$ALLTESTS","$NOTESTS","$COMPILER","$TEST_IN_WINDOWS","$LINUX_LAZARUS_HOME","$LAZARUS_HOME","$PAUSE","$NO_STMT_NUM","$baseutils","$WRITE","$WRITE_DIRECT","$BGRABITMAP","$KOLGRAPHIC","$PNGOBJECT","$RXGIF","$DEFINE","$NORTTI","$SCLASS","$STRUCTUREASCLASS","$RTTIONLY","$ALLARRAYS","$PROFILER","$DELPHI5","$DELPHI3","$CCC","$NO_SIDE_EFFECTS","$NOSIDEEFFECTS","$LINUX","$MAC","$DEBUG","$REBUILD","$NOJMP" }, Name ) == false ) {
						( (C_Compiler)X_C.Obj ).Do.M_Error( "Unknown option: " + Name );
					}
				}
				// The FORCE_DELPHI environment variable can add options. With "5" it adds
				// $DELPHI5, and with "3" it adds both $DELPHI5 and $DELPHI3. Any other value adds
				// nothing.
				switch( C_System_functions.M_Get_environment_var( "FORCE_DELPHI" ) ) {
					case "5":
					( (C_Compiler)X_C.Obj.write ).F_Defined_name.Add( "$DELPHI5" );
					( (C_Compiler)X_C.Obj.write ).F_Defined_value.Add( "" );
					// Each added name gets an empty value, so the name and value lists stay the
					// same length.
					break;
					case "3":
					( (C_Compiler)X_C.Obj.write ).F_Defined_name.Add( "$DELPHI5" );
					( (C_Compiler)X_C.Obj.write ).F_Defined_name.Add( "$DELPHI3" );
					( (C_Compiler)X_C.Obj.write ).F_Defined_value.Add( "" );
					( (C_Compiler)X_C.Obj.write ).F_Defined_value.Add( "" );
					// Two names are added here, so two empty values follow to keep the indexes
					// aligned.
					break;
				}
				// $DELPHI3 is reported as an error when F_Int32 is false.
				if ( ( (C_Compiler)X_C.Obj ).F_Int32 == false && ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$DELPHI3" ) >= 0 ) ) {
					( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[First_localize_item_C_Generator + 0] );
				}
				// $SMALLER_CODE sets only the smaller-code flag.
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$SMALLER_CODE" ) >= 0 ) {
					( (C_Generator)G.Obj.write ).F_SMALLER_CODE = true;
				}
				// $SMALLEST_CODE also implies smaller code, so it sets both flags.
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$SMALLEST_CODE" ) >= 0 ) {
					( (C_Generator)G.Obj.write ).F_SMALLER_CODE = true;
					( (C_Generator)G.Obj.write ).F_SMALLEST_CODE = true;
				}
				// The block below only reports the options to the console in verbose mode. The
				// settings it shows are applied elsewhere in the method.
				if ( ( (C_Compiler)X_C.Obj ).F_Verbose == true ) {
					// The console colour is set here and set back at the end of the block.
					C_Console.M_Console_color( 10 );
					// When $KOL is set, each option is shown with one colour when it is set and
					// another when it is not.
					if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$KOL" ) >= 0 ) {
						M_colored_mes( 10, AL4_system.Localize_str[1 + First_localize_item_C_Generator] );
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$ASM_VERSION" ) >= 0 ) {
							M_colored_mes( 10, AL4_system.Localize_str[2 + First_localize_item_C_Generator] );
						}
						else {
							M_colored_mes( 12, AL4_system.Localize_str[3 + First_localize_item_C_Generator] );
						}
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOERR" ) >= 0 ) {
							M_colored_mes( 10, AL4_system.Localize_str[4 + First_localize_item_C_Generator] );
						}
						else {
							M_colored_mes( 12, AL4_system.Localize_str[5 + First_localize_item_C_Generator] );
						}
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOEXCEPTIONS" ) >= 0 ) {
							M_colored_mes( 10, AL4_system.Localize_str[6 + First_localize_item_C_Generator] );
						}
						else {
							M_colored_mes( 12, AL4_system.Localize_str[7 + First_localize_item_C_Generator] );
						}
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$SYSDCU" ) >= 0 ) {
							M_colored_mes( 10, AL4_system.Localize_str[8 + First_localize_item_C_Generator] + ": " + ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str(( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$SYSDCU" )) );
						}
						else {
							M_colored_mes( 12, AL4_system.Localize_str[9 + First_localize_item_C_Generator] );
						}
						if ( ( (C_Generator)G.Obj ).F_SMALLER_CODE == true ) {
							M_colored_mes( 10, AL4_system.Localize_str[10 + First_localize_item_C_Generator] );
						}
						else {
							M_colored_mes( 12, AL4_system.Localize_str[11 + First_localize_item_C_Generator] );
						}
						if ( ( (C_Generator)G.Obj ).F_SMALLEST_CODE == true ) {
							M_colored_mes( 10, AL4_system.Localize_str[12 + First_localize_item_C_Generator] );
						}
						else {
							M_colored_mes( 12, AL4_system.Localize_str[13 + First_localize_item_C_Generator] );
						}
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOTRY" ) >= 0 ) {
							M_colored_mes( 10, AL4_system.Localize_str[14 + First_localize_item_C_Generator] );
						}
						else {
							M_colored_mes( 12, AL4_system.Localize_str[15 + First_localize_item_C_Generator] );
						}
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$UNICODE" ) >= 0 ) {
							M_colored_mes( 11, AL4_system.Localize_str[16 + First_localize_item_C_Generator] + ", " + AL4_system.Localize_str[17 + First_localize_item_C_Generator] );
						}
						else {
							M_colored_mes( 12, AL4_system.Localize_str[18 + First_localize_item_C_Generator] );
						}
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$KEY_PREVIEW" ) >= 0 ) {
							M_colored_mes( 11, AL4_system.Localize_str[19 + First_localize_item_C_Generator] );
						}
						else {
							M_colored_mes( 12, AL4_system.Localize_str[20 + First_localize_item_C_Generator] );
						}
						// $INC and $INCREMENTAL are reported as errors. This check runs only
						// inside the verbose $KOL branch.
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$INC" ) >= 0 || ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$INCREMENTAL" ) >= 0 ) {
							( (C_Compiler)X_C.Obj ).Do.M_Error( "$INCREMENTAL option is abandoned" );
						}
					}
					else {
						// Without $KOL, a heading line is written that depends on whether $FPC is
						// set.
						if ( ( (C_Generator)G.Obj ).F_FPC == true ) {
							AL4_system.Write( AL4_system.Localize_str[First_localize_item_C_Generator + 21] + '\r' + '\n' );
						}
						else {
							AL4_system.Write( AL4_system.Localize_str[First_localize_item_C_Generator + 22] + '\r' + '\n' );
						}
						// $NOINTERFACES is announced, and otherwise a separate message appears
						// when $FPC is set.
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOINTERFACES" ) >= 0 ) {
							M_colored_mes( 10, AL4_system.Localize_str[23 + First_localize_item_C_Generator] );
						}
						else if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$FPC" ) >= 0 ) {
							M_colored_mes( 12, AL4_system.Localize_str[24 + First_localize_item_C_Generator] );
						}
					}
					// Here the $REAL value is only checked and reported. Upper-casing makes the
					// check case-insensitive, so "double" is accepted. The value is stored further
					// down.
					if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$REAL" ) >= 0 ) {
						Real_type = ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str(( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$REAL" ));
						if ( AL4_system.ArrayContains( new string[] { "SINGLE","DOUBLE","EXTENDED" }, C_String_functions.M_Upper( Real_type ) ) == true ) {
							M_colored_mes( 10, "/$REAL=" + Real_type + AL4_system.Localize_str[25 + First_localize_item_C_Generator] );
						}
						else {
							M_colored_mes( 12, "/$REAL=" + Real_type + " option is set wrong" );
						}
					}
					else {
						M_colored_mes( 7, AL4_system.Localize_str[26 + First_localize_item_C_Generator] );
					}
					if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$MEMDIAG" ) >= 0 || ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$MEMORY_DIAGNOSTICS" ) >= 0 ) {
						M_colored_mes( 10, AL4_system.Localize_str[27 + First_localize_item_C_Generator] );
					}
					else {
						M_colored_mes( 12, AL4_system.Localize_str[28 + First_localize_item_C_Generator] );
					}
					C_Console.M_Console_color( 7 );
				}
				// The $NOTDLL value is split on ";" into F_not_dll. For example, "a.pas;b.pas"
				// gives two entries.
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOTDLL" ) >= 0 ) {
					Not_dll = ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str(( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOTDLL" ));
					C_String_functions.M_Split( ( (C_Generator)G.Obj ).F_not_dll, Not_dll, ";" );
				}
				// A warning is shown when $KOL is given but the KOLPATH environment variable is
				// empty.
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$KOL" ) >= 0 && "" .Equals( C_System_functions.M_Get_environment_var( "KOLPATH" ) ) ) {
					M_colored_mes( 12, AL4_system.Localize_str[29 + First_localize_item_C_Generator] );
				}
				C_Console.M_Console_color( 7 );
				// F_real_type changes only for one of the three accepted names. An invalid $REAL
				// leaves the previous value in place.
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$REAL" ) >= 0 ) {
					Real_type = ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str(( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$REAL" ));
					if ( AL4_system.ArrayContains( new string[] { "SINGLE","DOUBLE","EXTENDED" }, C_String_functions.M_Upper( Real_type ) ) == true ) {
						( (C_Generator)G.Obj.write ).F_real_type = Real_type;
					}
				}
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$MEMDIAG" ) >= 0 || ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$MEMORY_DIAGNOSTICS" ) >= 0 ) {
					( (C_Generator)G.Obj.write ).F_MEMDIAG = true;
				}
				// $TARGET is reported as an error without $FPC, but its upper-cased value is still
				// stored. With $FPC, only WINDOWS and LINUX are accepted.
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$TARGET" ) >= 0 ) {
					if ( ( (C_Generator)G.Obj ).F_FPC == false ) {
						( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[30 + First_localize_item_C_Generator] );
					}
					( (C_Generator)G.Obj.write ).F_Target = C_String_functions.M_Upper( ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str(( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$TARGET" )) );
					if ( ( (C_Generator)G.Obj ).F_FPC == true ) {
						if ( AL4_system.ArrayContains( new string[] { "WINDOWS","LINUX" }, ( (C_Generator)G.Obj ).F_Target ) == false ) {
							( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[31 + First_localize_item_C_Generator] + ": " + ( (C_Generator)G.Obj ).F_Target + " (" + AL4_system.Localize_str[32 + First_localize_item_C_Generator] + ": " + ( (C_Generator)G.Obj ).F_Possible_platforms + ")" );
						}
					}
				}
				// In test mode, $TEST_IN_WINDOWS forces the target to WINDOWS, overriding any
				// $TARGET value.
				if ( ( (C_Compiler)X_C.Obj ).F_TEST_value == true && ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$TEST_IN_WINDOWS" ) >= 0 ) ) {
					( (C_Generator)G.Obj.write ).F_Target = "WINDOWS";
				}
				// M_Collect_pas_files runs only when no classes are listed as changed.
				// M_Delete_unnecessary_pas runs every time.
				if ( ( (C_Compiler)X_C.Obj ).F_Changed_classes.Count == 0 ) {
					( (C_Generator)G.Obj ).Do.M_Collect_pas_files( C_String_functions.M_Trailing_slash( ( (C_Compiler)X_C.Obj ).F_Destination ) );
				}
				( (C_Generator)G.Obj ).Do.M_Delete_unnecessary_pas( C_String_functions.M_Trailing_slash( ( (C_Compiler)X_C.Obj ).F_Destination ) );
				// M_do_generate produces the sources, and everything after this point builds and
				// runs them.
				Result = ( (C_Generator)G.Obj ).Do.M_do_generate();
				// The method stops after generation if generation failed, or if the lowercased
				// start directory contains "test". In either case no build is started.
				if ( Result == false || ( "test" .Length > 0 && ( C_String_functions.M_Lower( C_System_functions.M_Start_dir() ).IndexOf( "test" ) >= 0 ) ) ) {
					return Result;
				}
				// $FPC together with a non-negative F_kol is reported as an error.
				if ( ( ( (C_Generator)G.Obj ).F_FPC == true ) && ( ( (C_Generator)G.Obj ).F_kol >= 0 ) ) {
					( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[33 + First_localize_item_C_Generator] );
				}
				// A target other than WINDOWS is reported as an error unless $FPC is set.
				if ( ( "WINDOWS" .Equals( ( (C_Generator)G.Obj ).F_Target ) == false ) && ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$FPC" ) < 0 ) ) {
					( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[34 + First_localize_item_C_Generator] );
				}
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOJMP" ) >= 0 ) {
					( (C_Generator)G.Obj.write ).F_Use_jumps = false;
				}
				// Destination becomes the argument string for dcc32, and only the dcc32 branch
				// uses it. For example, Datdir "C:\out\" and project "App" give "C:\out\App.dpr
				// -EC:\out\".
				Datdir = C_String_functions.M_Trailing_slash( ( (C_Compiler)X_C.Obj ).F_Destination );
				Destination = Datdir + ( (C_Compiler)X_C.Obj ).F_Project + ".dpr " + "-E" + Datdir;
				// Defines collected by the generator are appended after the -E switch.
				if ( "" .Equals( ( (C_Generator)G.Obj ).F_defines ) == false ) {
					Destination = Destination + " " + ( (C_Generator)G.Obj ).F_defines;
				}
				// EXTENDED and SINGLE add a define. DOUBLE, or no $REAL at all, adds nothing.
				switch( C_String_functions.M_Upper( ( (C_Generator)G.Obj ).F_real_type ) ) {
					case "EXTENDED":
					Destination += " -dREAL_EXTENDED";
					break;
					case "SINGLE":
					Destination += " -dREAL_SINGLE";
					break;
				}
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$BGRABITMAP" ) >= 0 ) {
					// Adds the BGRABITMAP define to the dcc32 arguments.
					Destination += " -dBGRABITMAP";
				}
				// For $RXGIF, the unit path comes from the option value first, then from the RXLIB
				// environment variable. If both are empty, an error is reported.
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$RXGIF" ) >= 0 ) {
					Destination += " -DRXGIF";
					index = ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$RXGIF" );
					if ( "" .Equals( ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str((int)( index )) ) == false ) {
						Destination = Destination + " " + "-U" + ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str((int)( index ));
					}
					else if ( "" .Equals( C_System_functions.M_Get_environment_var( "RXLIB" ) ) == false ) {
						Destination = Destination + " " + "-U" + C_System_functions.M_Get_environment_var( "RXLIB" );
					}
					else {
						( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[35 + First_localize_item_C_Generator] );
					}
				}
				// The PNGOBJECT environment variable is appended even when it is empty, which
				// gives a bare "-U".
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$PNGOBJECT" ) >= 0 ) {
					Destination = Destination + " " + "-U" + C_System_functions.M_Get_environment_var( "PNGOBJECT" );
				}
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$KOLGRAPHIC" ) >= 0 ) {
					// The KOLGraphic unit path is built under KOLPATH.
					Destination = Destination + " " + "-dKOLGRAPHIC -dNOCLASSES" + " " + "-U" + C_String_functions.M_Trailing_slash( C_System_functions.M_Get_environment_var( "KOLPATH" ) ) + "Components\\KOLGraphic";
				}
				// The $DEFINE value is split on commas, and each part becomes its own -d switch.
				// For example, "A,B" appends " -dA -dB". The list is emptied first so that earlier
				// entries are not repeated.
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$DEFINE" ) >= 0 ) {
					Def_values.Delete_range(0,2147483647);
					C_String_functions.M_Split( Def_values, ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str(( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$DEFINE" )), "," );
					for( int AL4_to_3 = Def_values.Count, AL4_for_3 = 0; AL4_for_3 < AL4_to_3; AL4_for_3++ ) {
						Defined = Def_values.get_str(AL4_for_3);
						if ( ( AL4_system.global_activity_counter -= 1 ) < 0 ) AL4_system.check_long_operation();
						Destination = Destination + " " + "-d" + Defined;
					}
					// If the first $DEFINE index is below the last one, the option was given more
					// than once. Only the first occurrence's value is used above.
					if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$DEFINE" ) < M_Index_last( FixAStr.new_FixAStr(AL4_ArrayAny_temps, ( (C_Compiler)X_C.Obj ).F_Defined_name, 0, ( (C_Compiler)X_C.Obj ).F_Defined_name.Count - 1), "$DEFINE" ) ) {
						( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[36 + First_localize_item_C_Generator] );
					}
				}
				if ( ( C_String_functions.M_Contains( FixAStr.new_FixAStr(AL4_ArrayAny_temps, ( (C_Compiler)X_C.Obj ).F_Defined_name, 0, ( (C_Compiler)X_C.Obj ).F_Defined_name.Count - 1), "$SCLASS", true ) ) || ( C_String_functions.M_Contains( FixAStr.new_FixAStr(AL4_ArrayAny_temps, ( (C_Compiler)X_C.Obj ).F_Defined_name, 0, ( (C_Compiler)X_C.Obj ).F_Defined_name.Count - 1), "$STRUCTUREASCLASS", true ) ) ) {
					// Either structure-as-class option adds the STRUCTUREASCLASS define.
					Destination = Destination + " " + "-dSTRUCTUREASCLASS";
				}
				// The ".exe" suffix is added only for the WINDOWS target.
				exe_path = Datdir + ( (C_Compiler)X_C.Obj ).F_Project;
				if ( "WINDOWS" .Equals( ( (C_Generator)G.Obj ).F_Target ) ) {
					exe_path = exe_path + ".exe";
				}
				// This runs at most twice, with AL4_for_4 equal to 1 and then 2, to remove an old
				// executable. If the file is gone, the break ends the loop. If it survives the
				// first delete, the user is asked to act and the method waits for Enter. If it
				// survives the second, the method reports an error and returns false.
				for( long AL4_to_4 = 2 + 1, AL4_for_4 = 1; AL4_for_4 < AL4_to_4; AL4_for_4++ ) {
					if ( ( AL4_system.global_activity_counter -= 1 ) < 0 ) AL4_system.check_long_operation();
					if ( C_File_path.M_Exists( exe_path ) ) {
						C_File_path.M_Delete_file( exe_path );
					}
					if ( C_File_path.M_Exists( exe_path ) && ( AL4_for_4 == 1 ) ) {
						C_Console.M_Console_color( 11 );
						AL4_system.Write( AL4_system.Localize_str[First_localize_item_C_Generator + 37] );
						// This blocks until a line is entered on the console.
						Console.ReadLine();
						C_Console.M_Console_color( 7 );
					}
					else if ( C_File_path.M_Exists( exe_path ) && ( AL4_for_4 == 2 ) ) {
						( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[38 + First_localize_item_C_Generator] + " " + exe_path );
						Result = false;
						return Result;
					}
					else break;
				}
				// The working directory is set to the destination so that relative names such as
				// _params.txt and _compile.bat resolve there.
				C_System_functions.M_Set_working_dir( Datdir );
				// On the $FPC branch, each entry of batch_ becomes one or more lines of
				// _params.txt. The first entry ends with "-O", and the next steps append the
				// optimisation level to it, giving "-O1" or "-O3".
				if ( ( (C_Generator)G.Obj ).F_FPC == true ) {
					command = ( "-dfpc" + '\r' + '\n' + "-MObjFPC" + '\r' + '\n' + "-dOBJFPC" + '\r' + '\n' + "-Scghi" + '\r' + '\n' + "-O" );
					batch_.Add( command );
					// Test builds always use level 1 with debug info (-g, -gl), whatever the
					// optimisation setting.
					if ( ( (C_Compiler)X_C.Obj ).F_TEST_value == true ) {
						batch_.set_str( batch_.Count - 1, batch_.get_str(batch_.Count - 1) + "1" );
						batch_.Add( "-g" );
						batch_.Add( "-gl" );
					}
					else {
						// An empty optimisation setting or "-" (kept as " ") means the low level 1. Any other
						// value gives level 3.
						if ( AL4_system.ArrayContains( new string[] { "","-"," " }, ( (C_Compiler)X_C.Obj ).F_Optimizations ) ) {
							batch_.set_str( batch_.Count - 1, batch_.get_str(batch_.Count - 1) + "1" );
						}
						else {
							batch_.set_str( batch_.Count - 1, batch_.get_str(batch_.Count - 1) + "3" );
						}
						// In debugging mode, debug info is added. Otherwise the strip and
						// smart-linking switches are added.
						if ( ( (C_Compiler)X_C.Obj ).F_Debugging == true ) {
							batch_.Add( "-g" );
							batch_.Add( "-gl" );
						}
						else {
							batch_.Add( "-Xs" );
							batch_.Add( "-CX" );
							batch_.Add( "-XX" );
						}
					}
					// Only the WINDOWS target gets a -WG switch, and $NOINTERFACES turns it into
					// -WG-.
					if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOINTERFACES" ) >= 0 && "WINDOWS".Equals( ( (C_Generator)G.Obj ).F_Target ) ) {
						batch_.Add( "-WG-" );
					}
					else if ( "WINDOWS".Equals( ( (C_Generator)G.Obj ).F_Target ) ) {
						batch_.Add( "-WG" );
					}
					batch_.Add( "-viewbq" );
					// Each $DEFINE part is passed to fpc as its own -d line.
					if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$DEFINE" ) >= 0 ) {
						C_String_functions.M_Split( Def_values, ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str(( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$DEFINE" )), "," );
						for( int AL4_to_5 = Def_values.Count, AL4_for_5 = 0; AL4_for_5 < AL4_to_5; AL4_for_5++ ) {
							Defined = Def_values.get_str(AL4_for_5);
							if ( ( AL4_system.global_activity_counter -= 1 ) < 0 ) AL4_system.check_long_operation();
							batch_.Add( "-d" + Defined );
						}
					}
					// The LAZARUS_HOME environment variable gives the default tool directory, and
					// a $LAZARUS_HOME option replaces it.
					Tool_dir = C_System_functions.M_Get_environment_var( "LAZARUS_HOME" );
					if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$LAZARUS_HOME" ) >= 0 ) {
						Tool_dir = ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str(( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$LAZARUS_HOME" ));
					}
					// For WINDOWS with no tool directory set, a warning is issued and C:\lazarus\
					// is used. An error follows if that directory is missing.
					if ( "" .Equals( Tool_dir ) && ( "WINDOWS" .Equals( ( (C_Generator)G.Obj ).F_Target ) ) ) {
						( (C_Compiler)X_C.Obj ).Do.M_Warning( AL4_system.Localize_str[39 + First_localize_item_C_Generator] );
						Tool_dir = "C:\\lazarus\\";
						if ( C_File_path.M_Directory_exists( Tool_dir ) == false ) {
							( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[40 + First_localize_item_C_Generator] + ": " + Tool_dir );
						}
					}
					else if ( "" .Equals( Tool_dir ) ) {
						// On other targets, an empty tool directory is only reported, and Tool_dir
						// stays empty.
						AL4_system.Write( "$LAZARUS_HOME was not set, suppose " + '\"' + Tool_dir + '\"' + '\r' + '\n' );
					}
					if ( "WINDOWS" .Equals( ( (C_Generator)G.Obj ).F_Target ) && ( C_File_path.M_Directory_exists( Tool_dir ) == false ) ) {
						( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[41 + First_localize_item_C_Generator] + ": " + Tool_dir );
					}
					// For a non-Windows target outside test mode, $TEST_IN_WINDOWS together with
					// $LINUX_LAZARUS_HOME takes the tool directory from $LINUX_LAZARUS_HOME.
					if ( ( "WINDOWS" .Equals( ( (C_Generator)G.Obj ).F_Target ) == false ) && ( ( (C_Compiler)X_C.Obj ).F_TEST_value == false ) && ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$TEST_IN_WINDOWS" ) >= 0 ) && ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$LINUX_LAZARUS_HOME" ) >= 0 ) ) {
						Tool_dir = ( (C_Compiler)X_C.Obj ).F_Defined_value.get_str(( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$LINUX_LAZARUS_HOME" ));
					}
					// A separator that matches the target is appended, so the concatenations below
					// add no separator of their own.
					if ( "WINDOWS" .Equals( ( (C_Generator)G.Obj ).F_Target ) ) {
						Tool_dir = C_String_functions.M_Add_trail( Tool_dir, "\\" );
					}
					else {
						Tool_dir = C_String_functions.M_Add_trail( Tool_dir, "/" );
					}
					// The utilities folder name depends on whether the tool directory path
					// contains "typhon". The same test also chooses several component paths below.
					if ( ( "typhon" .Length > 0 ) && ( Tool_dir.IndexOf( "typhon" ) >= 0 ) ) {
						W_ = "BaseUtils";
					}
					else {
						W_ = "lazutils";
					}
					// The WINDOWS target gets unit search paths for both x86_64 and i386. -FU
					// sends compiled units to the destination directory.
					if ( "WINDOWS" .Equals( ( (C_Generator)G.Obj ).F_Target ) ) {
						batch_.Add( "-dWIN32" + '\r' + '\n' + "-dLCL" + '\r' + '\n' + "-dLCLwin32" + '\r' + '\n' + "-Filib\\i386-win32" + '\r' + '\n' + "-Fu" + Tool_dir + "components\\printers" + '\r' + '\n' + "-Fu" + Tool_dir + "components\\printers\\win32" + '\r' + '\n' + "-Fi" + Tool_dir + "components\\printers\\win32" + '\r' + '\n' + "-Fu" + Tool_dir + "components\\datetimectrls" + '\r' + '\n' + "-FU" + ( (C_Compiler)X_C.Obj ).F_Destination );
						batch_.Add( "-Fu" + Tool_dir + "lcl\\units\\x86_64-win64" + '\r' + '\n' + "-Fu" + Tool_dir + "lcl\\units\\x86_64-win64\\win32" + '\r' + '\n' + "-Fu" + Tool_dir + "components\\" + W_ + "\\lib\\x86_64-win64" );
						batch_.Add( "-Fu" + Tool_dir + "lcl\\units\\i386-win32" + '\r' + '\n' + "-Fu" + Tool_dir + "lcl\\units\\i386-win32\\win32" + '\r' + '\n' + "-Fu" + Tool_dir + "components\\" + W_ + "\\lib\\i386-win32" );
						if ( ( "typhon" .Length > 0 ) && Tool_dir.IndexOf( "typhon" ) >= 0 ) {
							batch_.Add( "-Fu" + Tool_dir + "components\\lz_DateTimeCtrls\\lib\\x86_64-linux\\gtk2\\" );
						}
						else {
							batch_.Add( "-Fu" + Tool_dir + "components\\datetimectrls" );
						}
					}
					else if ( "LINUX" .Equals( ( (C_Generator)G.Obj ).F_Target ) ) {
						// The LINUX target writes units to the current directory and searches both
						// x86_64 and i386 library paths.
						batch_.Add( "-dLCL" + '\r' + '\n' + "-dLCLgtk2" + '\r' + '\n' + "-dLINUX" + '\r' + '\n' + "-FU." + '\r' + '\n' + "-Fu" + Tool_dir + "components/" + W_ + "/lib/x86_64-linux" + '\r' + '\n' + "-Fu" + Tool_dir + "lcl/units/x86_64-linux" );
						batch_.Add( "-Fu" + Tool_dir + "components/" + W_ + "/lib/i386-linux" + '\r' + '\n' + "-Fu" + Tool_dir + "lcl/units/i386-linux" );
						// With $NOINTERFACES, the gtk2 component folders are used instead of the
						// lcl gtk2 interface units.
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOINTERFACES" ) >= 0 ) {
							batch_.Add( "-Fu" + Tool_dir + "components/gtk2" + '\r' + '\n' + "-Fu" + Tool_dir + "components/printers/lib/x86_64-linux/gtk2" + '\r' + '\n' + "-Fu" + Tool_dir + "components/cairocanvas/lib/x86_64-linux/gtk2" + '\r' + '\n' + "-Fu" + Tool_dir + "packager/units/x86_64-linux" );
						}
						else {
							batch_.Add( "-Fu" + Tool_dir + "lcl/units/x86_64-linux/gtk2" + '\r' + '\n' + "-Fu" + Tool_dir + "lcl/interfaces/gtk2" + '\r' + '\n' + "-Fu" + Tool_dir + "components/printers/lib/x86_64-linux/gtk2" + '\r' + '\n' + "-Fu" + Tool_dir + "components/cairocanvas/lib/x86_64-linux/gtk2" + '\r' + '\n' + "-Fu" + Tool_dir + "packager/units/x86_64-linux" );
						}
						// Without $NOINTERFACES, the extra datetime and opengl component paths
						// depend on whether the tool directory contains "typhon".
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOINTERFACES" ) < 0 && ( ( "typhon" .Length > 0 ) && Tool_dir.IndexOf( "typhon" ) >= 0 ) ) {
							batch_.Add( "-Fu" + Tool_dir + "components/lz_OpenGL/lib/x86_64-linux/gtk2/" );
							batch_.Add( "-Fu" + Tool_dir + "components/opengl" );
						}
						else if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOINTERFACES" ) < 0 ) {
							batch_.Add( "-Fu" + Tool_dir + "components/datetimectrls/lib/x86_64-linux/gtk2/" );
							batch_.Add( "-Fu" + Tool_dir + "components/opengl" );
						}
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOINTERFACES" ) >= 0 ) {
							batch_.Add( "-Fu" + Tool_dir + "components/datetimectrls" + '\r' + '\n' + "-Fu" + Tool_dir + "components/opengl" );
						}
						else {
							batch_.Add( "-Fu" + Tool_dir + "lcl/units/i386-linux/gtk2" + '\r' + '\n' + "-Fu" + Tool_dir + "components/opengl" );
						}
						if ( ( "typhon" .Length > 0 ) && ( Tool_dir.IndexOf( "typhon" ) >= 0 ) ) {
							batch_.Add( "-Fu" + Tool_dir + "components/lz_DateTimeCtrls/lib/x86_64-linux/gtk2/" );
						}
						Project = C_System_functions.M_Get_environment_var( "LAZARUS_HOME" );
						if ( "" .Equals( Project ) ) {
							Project = "C:\\lazarus\\";
						}
						if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$TEST_IN_WINDOWS" ) < 0 ) {
							Project = C_String_functions.M_Add_trail( Tool_dir, "/" );
						}
					}
					else {
						( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[42 + First_localize_item_C_Generator] + " " + ( (C_Generator)G.Obj ).F_Target );
					}
					// The current directory is always searched for units, so the generated sources
					// are found.
					batch_.Add( "-Fu." );
					if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$BGRABITMAP" ) >= 0 ) {
						// The BGRABITMAP_UNITS path is added even when it is empty. In that case a
						// message is written and the method waits for Enter.
						Faststrings = C_System_functions.M_Get_environment_var( "BGRABITMAP_UNITS" );
						batch_.Add( "-Fu" + Faststrings + '\r' + '\n' + "-dBGRABITMAP" );
						if ( "" .Equals( Faststrings ) ) {
							AL4_system.Write( "Environment variable BGRABITMAP_UNITS is not set" );
							Console.ReadLine();
						}
					}
					switch( C_String_functions.M_Upper( ( (C_Generator)G.Obj ).F_real_type ) ) {
						case "EXTENDED":
						batch_.Add( "-dREAL_EXTENDED" );
						break;
						case "SINGLE":
						batch_.Add( "-dREAL_SINGLE" );
						break;
					}
					if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$NOINTERFACES" ) >= 0 ) {
						batch_.Add( "-dNOINTERFACES" );
					}
					// A destination path that contains a space is reported as an error.
					if ( ( " " .Length > 0 ) && ( ( (C_Compiler)X_C.Obj ).F_Destination.IndexOf( " " ) >= 0 ) ) {
						( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[43 + First_localize_item_C_Generator] + ": " + ( (C_Compiler)X_C.Obj ).F_Destination );
					}
					// When the tool directory uses forward slashes, M_replace_slashes rewrites the
					// lines of batch_ before they are saved.
					if ( ( "/" .Length > 0 ) && ( Tool_dir.IndexOf( "/" ) >= 0 ) ) {
						M_replace_slashes( batch_ );
					}
					// fpc reads this file through the "@_params.txt" argument written below.
					C_Text_file.M_Text_save( C_String_functions.M_Trailing_slash( ( (C_Compiler)X_C.Obj ).F_Destination ) + "_params.txt", batch_ );
					// ChDir_Ok_set marks the shell-script case. That is a LINUX target, except a
					// test run with $TEST_IN_WINDOWS, which gets a batch file. ChDir_Ok is 1 on
					// every path here and drops to 0 only for the script.
					if ( "LINUX".Equals( ( (C_Generator)G.Obj ).F_Target ) ) {
						if ( ( ( (C_Compiler)X_C.Obj ).F_TEST_value == true ) && ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$TEST_IN_WINDOWS" ) < 0 ) || ( ( (C_Compiler)X_C.Obj ).F_TEST_value == false ) ) {
							ChDir_Ok = 1;
							ChDir_Ok_set = true;
							Output.Add( "#!/bin/bash" );
						}
						else {
							ChDir_Ok = 1;
						}
					}
					else {
						ChDir_Ok = 1;
					}
					Output.Add( "fpc @_params.txt " + '\"' + ( (C_Compiler)X_C.Obj ).F_Project + ".dpr" + '\"' );
					if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$PAUSE" ) >= 0 ) {
						Output.Add( "pause" );
					}
					// The script is saved with a full path and in Unix text form. The batch file
					// is named relatively and resolves through the working directory set earlier.
					if ( ChDir_Ok_set == true ) {
						ChDir_Ok = 0;
						Comp = C_String_functions.M_Add_trail( ( (C_Compiler)X_C.Obj ).F_Destination, "/" ) + "_compile.sh";
						C_Text_file.M_Unix_text_save( Comp, Output );
					}
					else {
						Comp = "_compile.bat";
						C_Text_file.M_Text_save( C_String_functions.M_Trailing_slash( ( (C_Compiler)X_C.Obj ).F_Destination ) + Comp, Output );
					}
					// The build is run only when F_alltogether is set. Otherwise the script or
					// batch file is only written.
					if ( ( (C_Generator)G.Obj ).F_alltogether == true ) {
						if ( "LINUX".Equals( ( (C_Generator)G.Obj ).F_Target ) ) {
							// For a LINUX target with $TEST_IN_WINDOWS outside test mode, the
							// script's path is shown and the method returns true without building.
							if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$TEST_IN_WINDOWS" ) >= 0 && ( ( (C_Compiler)X_C.Obj ).F_TEST_value == false ) ) {
								C_Console.M_Console_colors( 15, 4 );
								AL4_system.Write( AL4_system.Localize_str[44 + First_localize_item_C_Generator] + ": " + C_String_functions.M_Trailing_slash( ( (C_Compiler)X_C.Obj ).F_Destination ) + Comp );
								C_Console.M_Console_colors( 7, 4 );
								Result = true;
								return Result;
							}
						}
						if ( ChDir_Ok_set == true ) {
							// The shell script is made executable before it is run.
							C_System_functions.M_Execute_program( "/bin/chmod", "0777 " + '\"' + Comp + '\"', 0 );
						}
						// ChDir_Ok is passed as the third argument of M_Execute_program, so it is
						// 0 for the script and 1 for the batch file.
						str = C_System_functions.M_Execute_program( Comp, "", (int)ChDir_Ok );
						// After the run, a wait-for-key line is appended and the file saved again,
						// so only later manual runs pause. The run that has just finished did not
						// include this line.
						if ( ChDir_Ok_set == true ) {
							Output.Add( "read -n1 -r -p " + '\"' + "Press any key to continue..." + '\"' );
							C_Text_file.M_Unix_text_save( Comp, Output );
						}
						else {
							Output.Add( "pause" );
							C_Text_file.M_Text_save( C_String_functions.M_Trailing_slash( ( (C_Compiler)X_C.Obj ).F_Destination ) + Comp, Output );
						}
					}
				}
				else {
					// On the dcc32 branch, dcc32.exe is looked for in the folder named by the
					// DCC32 environment variable. Without that variable, dcc32.cmd in the start
					// directory is used.
					Olines.Delete_range(0,2147483647);
					Lines.Delete_range(0,2147483647);
					Tool_dir = C_System_functions.M_Get_environment_var( "DCC32" );
					if ( "" .Equals( Tool_dir ) == false ) {
						program_ = C_String_functions.M_Trailing_slash( Tool_dir ) + "dcc32.exe";
					}
					else {
						program_ = C_String_functions.M_Trailing_slash( C_System_functions.M_Start_dir() ) + "dcc32.cmd";
					}
					// If that program is missing, dcc32.cmd in the destination is used, and the
					// directory is created if needed. If the .cmd file is also missing, a one-line
					// wrapper that passes %1 to dcc32.exe is written into it. Compiler_messages is
					// the text-file object that does the writing.
					if ( C_File_path.M_Exists( program_ ) == false ) {
						Tool_dir = ( (C_Compiler)X_C.Obj ).F_Destination;
						if ( C_File_path.M_Directory_exists( Tool_dir ) == false ) {
							C_File_path.M_Create_dir( Tool_dir );
						}
						program_ = C_String_functions.M_Trailing_slash( Tool_dir ) + "dcc32.cmd";
						if ( C_File_path.M_Exists( program_ ) == false ) {
							batch_.Add( "dcc32.exe " + '\"' + "%1" + '\"' );
							Object_assign_hard( ref ( Compiler_messages ), C_Text_file.New().Obj );
							( (C_Text_file)Compiler_messages.Obj.write ).F_Path = program_;
						}
						if ( AL4_system.Is_none( Compiler_messages ) == false && ( (C_Compiler)X_C.Obj ).F_Verbose ) {
							AL4_system.Write( AL4_system.Localize_str[45 + First_localize_item_C_Generator] + ": " + Tool_dir + " ... " );
						}
						if ( AL4_system.Is_none( Compiler_messages ) == false ) {
							( (C_Text_file)Compiler_messages.Obj ).Do.M_Save( batch_ );
							batch_.Clear();
						}
						if ( AL4_system.Is_none( Compiler_messages ) == false && ( (C_Compiler)X_C.Obj ).F_Verbose ) {
							AL4_system.Write( AL4_system.Localize_str[46 + First_localize_item_C_Generator] + '\r' + '\n' );
						}
						if ( "" .Equals( program_ ) ) {
							( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[47 + First_localize_item_C_Generator] );
							return Result;
						}
					}
					// dcc32 is always started with a third argument of 1.
					ChDir_Ok = 1;
					// The command line is saved to _compile.cmd with a trailing pause, so a manual
					// run can be inspected. It is then executed directly.
					if ( ( (C_Generator)G.Obj ).F_alltogether == true ) {
						Output.Clear();
						Output.Add( '\"' + program_ + '\"' + " " + Destination );
						Output.Add( "pause" );
						C_Text_file.M_Text_save( C_String_functions.M_Trailing_slash( ( (C_Compiler)X_C.Obj ).F_Destination ) + "_compile.cmd", Output );
						if ( ( (C_Compiler)X_C.Obj ).F_Verbose ) {
							AL4_system.Write( AL4_system.Localize_str[48 + First_localize_item_C_Generator] + ":" + '\r' + '\n' + program_ + " " + Destination + '\r' + '\n' );
						}
						str = C_System_functions.M_Execute_program( program_, Destination, (int)ChDir_Ok );
						// The compiler output is split on line feeds, echoed to the console, and
						// copied into Olines for the messages file.
						C_String_functions.M_Split( Lines, str, '\n'.ToString() );
						( (C_Generator)G.Obj ).Do.M_out_messages_to_console( Lines );
						for( int AL4_to_6 = Lines.Count, AL4_for_6 = 0; AL4_for_6 < AL4_to_6; AL4_for_6++ ) {
							W_ = Lines.get_str(AL4_for_6);
							if ( ( AL4_system.global_activity_counter -= 1 ) < 0 ) AL4_system.check_long_operation();
							Olines.Add( W_ );
						}
						// Waits for the executable to appear, passing 1000 as the limit.
						M_wait_exists( exe_path, 1000 );
					}
				}
				// Olines is saved to <project>.compiler-messages.txt. On the $FPC branch nothing
				// adds to Olines, so the file there is empty.
				Object_assign_hard( ref ( Result_ ), C_Text_file.New().Obj );
				( (C_Text_file)Result_.Obj.write ).F_Path = Datdir + ( (C_Compiler)X_C.Obj ).F_Project + ".compiler-messages.txt";
				( (C_Text_file)Result_.Obj ).Do.M_Save( Olines );
				str = "";
				// str is reused to add the word "tests " to the missing-executable message.
				if ( ( (C_Compiler)X_C.Obj ).F_TEST_value == true ) {
					str = "tests ";
				}
				// A build that left no executable is reported, and the method returns false.
				if ( C_File_path.M_Exists( exe_path ) == false ) {
					( (C_Compiler)X_C.Obj ).Do.M_Error( AL4_system.Localize_str[49 + First_localize_item_C_Generator] + " " + str + "(" + AL4_system.Localize_str[50 + First_localize_item_C_Generator] + " " + exe_path + " " + AL4_system.Localize_str[51 + First_localize_item_C_Generator] + ")" );
					Result = false;
					return Result;
				}
				( (C_Compiler)X_C.Obj.write ).F_Executable = exe_path;
				Object_assign_hard( ref ( ( (C_Compiler)X_C.Obj.write ).F_Time_finished ), C_Date_time.M_Now().Obj );
				( (C_Compiler)X_C.Obj ).F_Time_finished.Ref_dec_hard();
				// Statistics are shown after the executable and finish time have been recorded.
				C_Statistics.M_Statistics_show( X_C );
				// Without test mode or a run request, the method stops here and returns the
				// generation result.
				if ( ( (C_Compiler)X_C.Obj ).F_TEST_value == false && ( ( (C_Compiler)X_C.Obj ).F_Run == false ) ) {
					return Result;
				}
				if ( ( (C_Compiler)X_C.Obj ).F_Verbose == true && ( ( (C_Compiler)X_C.Obj ).F_TEST_value == true ) ) {
					AL4_system.Write( AL4_system.Localize_str[52 + First_localize_item_C_Generator] + '\r' + '\n' );
				}
				if ( ( (C_Compiler)X_C.Obj ).F_Verbose == true && ( ( (C_Compiler)X_C.Obj ).F_TEST_value == false ) && ( ( (C_Compiler)X_C.Obj ).F_Run == true ) ) {
					AL4_system.Write( AL4_system.Localize_str[53 + First_localize_item_C_Generator] + '\r' + '\n' );
				}
				// program_ is reused as the program's arguments: F_Param in run mode, and nothing
				// in test mode.
				program_ = "";
				if ( ( (C_Compiler)X_C.Obj ).F_TEST_value == false ) {
					program_ = ( (C_Compiler)X_C.Obj ).F_Param;
				}
				// recurs is the third argument for running the executable, and it ends up as 0 on
				// both paths.
				recurs = 0;
				if ( ChDir_Ok_set == true ) {
					recurs = 0;
				}
				// The path drops a trailing "TEST$" folder, with its separator, from Datdir and
				// names Compiler_messages.html there.
				comp_messages_path = C_String_functions.M_Remove_ending( Datdir, C_String_functions.M_Trailing_slash( "TEST$" ) ) + "Compiler_messages.html";
				// The file's current contents are read into memory before the program runs. They
				// are written back after the run, so anything the run writes to that file is
				// replaced.
				Object_assign_hard( ref ( compmessages ), C_Memory_stream_contig.M_File_to_memory( comp_messages_path ).Obj );
				compmessages.Ref_dec_hard();
				// The program's output is split on CR LF, echoed, and saved to
				// _running_output.txt.
				str = C_System_functions.M_Execute_program( exe_path, program_, (int)recurs );
				C_String_functions.M_Split( Lines, str, "\r\n" );
				( (C_Generator)G.Obj ).Do.M_out_messages_to_console( Lines );
				C_Text_file.M_Text_save( C_String_functions.M_Trailing_slash( ( (C_Compiler)X_C.Obj ).F_Destination ) + "_running_output.txt", Lines );
				// The file is reopened for writing, the in-memory copy is rewound to its start,
				// copied in, and the file is closed.
				Object_assign_hard( ref ( copycompmessages ), C_File_stream.M_Write_file_stream( comp_messages_path, false ).Obj );
				copycompmessages.Ref_dec_hard();
				( (C_Memory_stream_contig)compmessages.Obj ).Do.M_Rewind();
				( (C_File_stream)copycompmessages.Obj ).Do.M_Copy_stream( compmessages );
				( (C_File_stream)copycompmessages.Obj ).Do.M_Close();
				// With $REPORT_LEAKS, the program is expected to have written Report_leaks.txt to
				// the destination. If it is missing, a message is shown and the method returns the
				// current Result.
				if ( ( (C_Compiler)X_C.Obj ).F_Defined_name.IndexOf( "$REPORT_LEAKS" ) >= 0 ) {
					leak_path = C_String_functions.M_Trailing_slash( ( (C_Compiler)X_C.Obj ).F_Destination ) + "Report_leaks.txt";
					if ( C_File_path.M_Exists( leak_path ) == false ) {
						C_Console.M_Console_color( 12 );
						AL4_system.Write( "Could not report leaks (file " + leak_path + " was not found)" + '\r' + '\n' );
						C_Console.M_Console_color( 7 );
						return Result;
					}
					// Result_ is reused to load the leak file. An empty file means no leaks.
					// Otherwise the count shown is one less than the number of lines; for example,
					// 4 lines report leaks in 3 classes.
					Output.Clear();
					( (C_Text_file)Result_.Obj.write ).F_Path = leak_path;
					( (C_Text_file)Result_.Obj ).Do.M_Load( Output );
					if ( Output.Count == 0 ) {
						C_Console.M_Console_color( 2 );
						AL4_system.Write( "There were not leaks detected" + '\r' + '\n' );
						C_Console.M_Console_color( 7 );
					}
					else {
						C_Console.M_Console_color( 12 );
						AL4_system.Write( "There were leaks in " + AL4_system.Str(Output.Count - 1) + " classes" + '\r' + '\n' );
						C_Console.M_Console_color( 7 );
					}
				}
			}//try
			catch( OutOfMemoryException AL4_exceptionvar ) {
				// Only OutOfMemoryException is caught here. It is rethrown when Recursion_counter
				// is above 1, and otherwise the method returns false. Any other exception passes
				// through after the finally block.
				AL4_system.Any_exception(AL4_exceptionvar);
				if ( AL4_system.Recursion_counter > 1 ) throw;
				Result = false;
			}//try
			finally {
				// Runs on every exit, including each early return. It gives back every hard
				// reference taken above, clears the working lists, and frees the temporary lists.
				G.Ref_dec_hard();
				C_obj.Ref_dec_hard();
				Class_work_.Ref_dec_hard();
				Def_values.Clear();
				batch_.Clear();
				Output.Clear();
				Olines.Clear();
				Lines.Clear();
				Compiler_messages.Ref_dec_hard();
				Result_.Ref_dec_hard();
				compmessages.Ref_dec_hard();
				copycompmessages.Ref_dec_hard();
				ArrayAny.release_temp_lists(AL4_ArrayAny_temps);
			}//try
			return Result;
		}//method
	} //class
} //ns
