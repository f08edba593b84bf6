/*
 * Drives a whole AL/4 compile run from start-up to the generated project. It sets up localization
 * and the console, parses the command line, and then runs every collected class through a fixed
 * order of per-class passes, stopping at the first point where the compiler's error count is above
 * zero. When tests are needed, it does a separate test build by swapping the compiler's source,
 * copy-file and destination settings and restoring them in finally blocks. It then drops classes
 * that are kept only for tests, applies optimizations and writes the final project. Most of the
 * state lives in fields of the compiler object reached through THIS.
 */
using System;
using AL4;
#pragma warning disable 162,219,414
namespace AL4_project
{
 	public partial class Methods_C_Compiler : Methods_AL4_object
	{
		/// <summary>
		/// Each phase reads results left by earlier phases in the shared class list F_All_classes,
		/// so the phases must keep this order. Early returns happen on command-line errors, on
		/// compile errors, on failed project creation and after a test-only run; the outer finally
		/// still releases every local reference.
		/// </summary>
		public virtual void M_Compile()
		{ 
			// paths first holds the language list. all_classes_count is reused: first as a
			// class-count snapshot, later as a total structure count. n2 gathers final names
			// across all classes, and copy_source and copy_copy back up the compiler's path lists
			// during the test build.
			DynAStr paths = new DynAStr();
			string dir = "";
			string version = "";
			string line = "";
			Ref_obj cl = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj sys_cl = C_Type.NoneObj_C_Type.hard_link;
			bool compiled_one = false;
			long j = 0;
			long all_classes_count = 0;
			Ref_obj generator = C_Generator.NoneObj_C_Generator.hard_link;
			Ref_obj t = C_Table.NoneObj_C_Table.hard_link;
			DynAStr n2 = new DynAStr();
			Ref_obj str = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj f = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj main = C_Fun.NoneObj_C_Fun.hard_link;
			string s = "";
			Ref_obj ex = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj i = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj fcl = C_Type.NoneObj_C_Type.hard_link;
			bool bool_value = false;
			DynAStr copy_source = new DynAStr();
			DynAStr copy_copy = new DynAStr();
			string path = "";
			long j2 = 0;
			bool warned_untested = false;

			try
			{ 
				// Each time stamp, and the generator later on, is stored with a hard assignment
				// followed by a hard-reference decrement on the same target.
				AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Time_start0, C_Date_time.M_Now().Obj);
				((C_Compiler) THIS.hard_link.Obj).F_Time_start0.Ref_dec_hard();
				((C_Compiler) THIS.hard_link.Obj.write).F_stop_html_log = false;
				// Caps recursion depth at 1024 for the deeply recursive passes that follow.
				C_System_functions.M_Set_maximum_recursion(1024);
				// The upper bound 2147483647 is the largest int, so this empties the whole list
				// whatever its size.
				paths.Delete_range(0, 2147483647L);
				dir = C_System_functions.M_Start_dir();
				// The language configuration is looked for in the start directory first; if it is
				// missing there, dir moves one level up to the parent, and dir is later reused to
				// build the file path.
				if ((C_File_path.M_Exists(dir + "Compiler_language.cfg")))
				{ 
					AL4_system.Write(AL4.AL4_system.Localize_str[C_Compiler.First_localize_item_C_Compiler] + ": " + dir + "Compiler_language.cfg" + '\r' + '\n');
				}
				else
				{ 
					dir += C_String_functions.M_Trailing_slash("..");
				}
				// Localization must point at the chosen directory before the first localized
				// string is printed.
				C_Localize_str.M_Set_directory_lang(dir);
				// The banner gets its own foreground colour; colours are reset to 7,0 afterwards
				// and then set to the background picked after command-line parsing.
				THIS.Do.M_Console_colors(10, ((C_Compiler) THIS.hard_link.Obj).F_Back_color);
				AL4_system.Write("AL/4 to " + C_Generator.M_TARGET_LANG(THIS.hard_link) + " compiler (C) 2016-2023 Sam Writer" + '\r' + '\n');
				version = C_Version.M_Get();
				// An empty version string prints nothing.
				if (!"".Equals(version))
				{ 
					AL4_system.Write(version + '\r' + '\n');
				}
				THIS.Do.M_Console_colors(7, 0);
				THIS.Do.M_Parse_command_line();
				// Defining $COMPILER switches the background colour to 4 for the rest of the run.
				if ((((C_Compiler) THIS.hard_link.Obj).F_Defined_name.IndexOf("$COMPILER") >= 0))
				{ 
					((C_Compiler) THIS.hard_link.Obj.write).F_Back_color = 4;
				}
				THIS.Do.M_Console_colors(7, ((C_Compiler) THIS.hard_link.Obj).F_Back_color);
				// Errors counted while parsing the command line stop the run here, after echoing
				// the command line and printing the option summary.
				if ((((C_Compiler) THIS.hard_link.Obj).F_Errors_count > 0L))
				{ 
					AL4_system.Write("\r\n");
					AL4_system.Write(C_Compiler.M_get_command_line() + '\r' + '\n');
					AL4_system.Write("Usage: AL4Compiler [/option]... filename" + '\r' + '\n' + "/err n        | /errors n" + '\r' + '\n' + "/warn n       | /warnings n" + '\r' + '\n' + "/warn80       | /warning80" + '\r' + '\n' + "/warn -style  | /warnings -style" + '\r' + '\n' + "/warn -index  | /warnings -indexing" + '\r' + '\n' + "/src_test path| /source_test path" + '\r' + '\n' + "/src path     | /source path" + '\r' + '\n' + "/src path\\*   | /source path with subdirs recursively" + '\r' + '\n' + "/dst path     | /destination path" + '\r' + '\n' + "/prj name     | /project name" + '\r' + '\n' + "/ext ext      | /extension ext" + '\r' + '\n' + "/ext2 ext" + '\r' + '\n' + "/ext3 ext" + '\r' + '\n' + "/int32" + '\r' + '\n' + "/v            | /verbose" + '\r' + '\n' + "/vv           | /verbose2" + '\r' + '\n' + "/f            | /final" + '\r' + '\n' + "/d            | /debug" + '\r' + '\n' + "/diag efl" + '\t' + "   | /diagnostics except-functions-list" + '\r' + '\n' + "/op +/-/flags | /optimizations +/-/flags" + '\r' + '\n' + "/noc          | /noconsole" + '\r' + '\n' + "/t +/-        | /testreport +/-" + '\r' + '\n' + "/t+SHOW       | /testreport+SHOW" + '\r' + '\n' + "/r            | /run" + '\r' + '\n' + "/param[param] | /parameters [param]" + '\r' + '\n' + "/@            | /at config" + '\r' + '\n' + "/ok           | /okwarnings" + '\r' + '\n' + "/okok         | /okerrors" + '\r' + '\n' + "/!autoinline" + '\r' + '\n' + "/!unroll" + '\r' + '\n' + "/!loc" + '\t' + '\t' + "   | /!localize or /do_not_localize" + '\r' + '\n' + "/!uloc" + '\t' + '\t' + "   | /!write_unlocalized" + '\r' + '\n' + "/!platform    | /!platform_dependent" + '\r' + '\n' + "/!max_desc {type},n" + '\r' + '\n' + "------------------------------------" + '\r' + '\n' + "efl: {Class1}.fun1,{Class2}.fun2,DC1,DC2" + '\r' + '\n' + "DCn=diagnostics code before colon in a diagnostic message" + '\r' + '\n');
					return;
				}
				if (!((C_Compiler) THIS.hard_link.Obj).F_Do_not_localize)
				{ 
					// A non-empty AL4lang environment variable replaces the configuration file as
					// the only language entry.
					if (!"".Equals(C_System_functions.M_Get_environment_var("AL4lang")))
					{ 
						paths.Clear();
						paths.Add(C_System_functions.M_Get_environment_var("AL4lang"));
					}
					else
					{ 
						dir += "Compiler_language.cfg";
						C_Text_file.M_Text_load(dir, paths);
					}
					// Blank lines and lines starting with "#" are skipped; every other line is
					// announced and fed to the localizer three times, once for each of the
					// categories "E", "W" and "M".
					for (int c1_ = (paths.Count), _c1 = (0); _c1 < c1_; _c1 += 1)
					{ 
						line = paths.get_str(_c1);
						// This countdown on a global counter recurs in every loop: when it drops
						// below zero, check_long_operation is called, so long loops get periodic
						// checks without a call on every step.
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						if (!"".Equals(C_String_functions.M_Trim(line)) && !C_String_functions.M_Starting(line, "#"))
						{ 
							AL4_system.Write(AL4.AL4_system.Localize_str[1 + C_Compiler.First_localize_item_C_Compiler] + " " + line + '\r' + '\n');
							C_Localize_str.M_Localize(line, "E", THIS.Do.M_Allow_save_unlocalized());
							C_Localize_str.M_Localize(line, "W", THIS.Do.M_Allow_save_unlocalized());
							C_Localize_str.M_Localize(line, "M", THIS.Do.M_Allow_save_unlocalized());
						}
					}
				}
				if ((((C_Compiler) THIS.hard_link.Obj).F_Verbose))
				{ 
					AL4_system.Write(AL4.AL4_system.Localize_str[2 + C_Compiler.First_localize_item_C_Compiler] + ": " + (C_System_functions.M_Start_dir()) + '\r' + '\n');
				}
				// Any Compiler_messages.html left in the destination by an earlier run is deleted
				// before new messages can be written.
				C_File_path.M_Delete_file(C_String_functions.M_Trailing_slash(((C_Compiler) THIS.hard_link.Obj).F_Destination) + "Compiler_messages.html");
				THIS.Do.M_Collect_all_classes();
				// Finds the first class whose names list contains "{System_functions}"; it is
				// later added as an import to classes that lack it.
				for (int c1_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c1 = (0); _c1 < c1_; _c1 += 1)
				{ 
					AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c1).Obj);
					if ((--AL4_system.global_activity_counter < 0))
					{ 
						AL4_system.check_long_operation();
					}
					if ((((C_Type) cl.Obj).F_Names.IndexOf("{System_functions}") >= 0))
					{ 
						AL4_object.Object_assign_hard(ref sys_cl, (cl).Obj);
						break;
					}
				}
				AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Time_start_pre, C_Date_time.M_Now().Obj);
				((C_Compiler) THIS.hard_link.Obj).F_Time_start_pre.Ref_dec_hard();
				// Base handling can bring in new classes, so this loop repeats up to 200000 times
				// (j runs 1 through 200000) until a full round leaves the class list unchanged.
				if ((((C_Compiler) THIS.hard_link.Obj).F_Errors_count == 0L))
				{ 
					compiled_one = true;
					{ 
						long _c1_i = 1;
						long _c1_e = 200000L;
						_c1_e++;
						for (j = ((long) _c1_i); j < _c1_e; j++)
						{ 
							if ((--AL4_system.global_activity_counter < 0))
							{ 
								AL4_system.check_long_operation();
							}
							// The size is taken before the base pass so that growth during the
							// pass can be detected.
							all_classes_count = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count;
							for (int c2_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c2 = (0); _c2 < c2_; _c2 += 1)
							{ 
								AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c2).Obj);
								if ((--AL4_system.global_activity_counter < 0))
								{ 
									AL4_system.check_long_operation();
								}
								if (!(((C_Type) cl.Obj).F_Compiled))
								{ 
									((C_Type) cl.Obj).Do.M_Handle_base();
								}
							}
							// Precompiling runs only in a round whose base pass added no classes;
							// otherwise the loop goes straight to another base pass over the
							// longer list.
							if ((all_classes_count >= ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count))
							{ 
								for (int c3_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c3 = (0); _c3 < c3_; _c3 += 1)
								{ 
									AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c3).Obj);
									if ((--AL4_system.global_activity_counter < 0))
									{ 
										AL4_system.check_long_operation();
									}
									if (!(((C_Type) cl.Obj).F_Compiled))
									{ 
										((C_Type) cl.Obj).Do.M_Precompile();
									}
								}
								// Additional classes from the generator are requested only on the
								// first stable round. If they, or precompiling, add classes, the
								// count check below fails and the loop goes on; for example, 10
								// classes growing to 12 give one more round.
								if ((compiled_one))
								{ 
									C_Generator.M_Additional_classes(THIS.hard_link);
									compiled_one = false;
								}
								if ((all_classes_count == ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count))
								{ 
									break;
								}
							}
						}
					}
				}
				AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Time_start_compile, C_Date_time.M_Now().Obj);
				((C_Compiler) THIS.hard_link.Obj).F_Time_start_compile.Ref_dec_hard();
				// The generator is prepared even when errors exist, and is used below to decide
				// what needs compiling and to create projects.
				AL4_object.Object_assign_hard(ref generator, C_Generator.M_Prepare_project_generator(THIS.hard_link).Obj);
				generator.Ref_dec_hard();
				// From here on each pass covers all classes before the next pass starts, because
				// later passes read results of earlier ones (correspondence, tables, final names,
				// constants, enums, code).
				if ((((C_Compiler) THIS.hard_link.Obj).F_Errors_count == 0L))
				{ 
					for (int c4_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c4 = (0); _c4 < c4_; _c4 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c4).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						((C_Type) cl.Obj).Do.M_Correspond();
					}
					for (int c5_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c5 = (0); _c5 < c5_; _c5 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c5).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						for (int c6_ = (((C_Type) cl.Obj).F_Table.Count), _c6 = (0); _c6 < c6_; _c6 += 1)
						{ 
							AL4_object.Object_assign_hard(ref t, ((C_Type) cl.Obj).F_Table.get_obj(_c6).Obj);
							if ((--AL4_system.global_activity_counter < 0))
							{ 
								AL4_system.check_long_operation();
							}
							((C_Type) cl.Obj).Do.M_Ensure_table_compiled(t);
						}
					}
					// One list is passed to every class, so whatever one class records there is
					// visible when the next class makes its final names.
					n2.Delete_range(0, 2147483647L);
					for (int c7_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c7 = (0); _c7 < c7_; _c7 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c7).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						// F_Current_class is set before each per-class call, so the called method
						// runs with the compiler's current class pointing at that class.
						AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Current_class, (cl).Obj);
						((C_Type) cl.Obj).Do.M_Make_final_names(n2);
					}
					for (int c8_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c8 = (0); _c8 < c8_; _c8 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c8).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Current_class, (cl).Obj);
						((C_Type) cl.Obj).Do.M_Calculate_const();
					}
					for (int c9_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c9 = (0); _c9 < c9_; _c9 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c9).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Current_class, (cl).Obj);
						((C_Type) cl.Obj).Do.M_Check_surnamed_enums();
					}
					for (int c10_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c10 = (0); _c10 < c10_; _c10 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c10).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						// Unless a full rebuild was asked for, a class the generator reports as
						// not needing compilation is not compiled; only its saved ".localize" file
						// next to its output path is loaded, if one exists.
						if (!(((C_Compiler) THIS.hard_link.Obj).F_Rebuild_all) && !((C_Generator) generator.Obj).Do.M_Need_compile(cl))
						{ 
							s = ((C_Generator) generator.Obj).Do.M_Output_path_class(cl) + ".localize";
							if ((C_File_path.M_Exists(s)))
							{ 
								((C_Type) cl.Obj).Do.M_Load_localizations(s);
							}
						}
						else
						{ 
							AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Current_class, (cl).Obj);
							// Classes already flagged as compiled are not compiled a second time.
							if (!(((C_Type) cl.Obj).F_Compiled))
							{ 
								((C_Type) cl.Obj).Do.M_Compile_code();
							}
						}
					}
					for (int c11_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c11 = (0); _c11 < c11_; _c11 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c11).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						// Dynamic-array parameter checks apply only to classes that ended up
						// compiled.
						if ((((C_Type) cl.Obj).F_Compiled))
						{ 
							AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Current_class, (cl).Obj);
							((C_Type) cl.Obj).Do.M_Check_dynamic_array_parameters();
						}
					}
				}
				if ((((C_Compiler) THIS.hard_link.Obj).F_Errors_count == 0L))
				{ 
					// all_classes_count now becomes the total number of structures in all classes;
					// for example, classes with 2, 0 and 5 structures give 7. That total is passed
					// as a bound to each recursive structure check.
					all_classes_count = 0L;
					for (int c12_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c12 = (0); _c12 < c12_; _c12 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c12).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						all_classes_count += ((C_Type) cl.Obj).F_Structures_.Count;
					}
					for (int c13_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c13 = (0); _c13 < c13_; _c13 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c13).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						if ((((C_Type) cl.Obj).F_Compiled))
						{ 
							AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Current_class, (cl).Obj);
							for (int c14_ = (((C_Type) cl.Obj).F_Structures_.Count), _c14 = (0); _c14 < c14_; _c14 += 1)
							{ 
								AL4_object.Object_assign_hard(ref str, ((C_Type) cl.Obj).F_Structures_.get_obj(_c14).Obj);
								if ((--AL4_system.global_activity_counter < 0))
								{ 
									AL4_system.check_long_operation();
								}
								((C_Type) cl.Obj).Do.M_Check_structure_recursive(str, all_classes_count);
							}
						}
					}
					for (int c15_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c15 = (0); _c15 < c15_; _c15 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c15).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						if ((((C_Type) cl.Obj).F_Compiled))
						{ 
							AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Current_class, (cl).Obj);
							((C_Type) cl.Obj).Do.M_Check_recursive();
						}
					}
					// References are collected for every class before any class checks them, so
					// each check sees the complete set.
					for (int c16_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c16 = (0); _c16 < c16_; _c16 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c16).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						((C_Type) cl.Obj).Do.M_Collect_ref();
					}
					for (int c17_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c17 = (0); _c17 < c17_; _c17 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c17).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						((C_Type) cl.Obj).Do.M_Check_ref();
					}
					// Weak-array passing is checked per method, and only in compiled classes.
					for (int c18_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c18 = (0); _c18 < c18_; _c18 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c18).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						if ((((C_Type) cl.Obj).F_Compiled))
						{ 
							for (int c19_ = (((C_Type) cl.Obj).F_Method.Count), _c19 = (0); _c19 < c19_; _c19 += 1)
							{ 
								AL4_object.Object_assign_hard(ref f, ((C_Type) cl.Obj).F_Method.get_obj(_c19).Obj);
								if ((--AL4_system.global_activity_counter < 0))
								{ 
									AL4_system.check_long_operation();
								}
								((C_Fun) f.Obj).Do.M_Check_weak_arrays_passing();
							}
						}
					}
				}
				// Nothing after this point runs if any pass above reported an error.
				if ((((C_Compiler) THIS.hard_link.Obj).F_Errors_count > 0L))
				{ 
					return;
				}
				// Class 0 is searched for a method that has "Main" among its names; the first
				// match wins, and the class parser's current line is set to where that method
				// starts.
				AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Current_class, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj);
				for (int c20_ = (((C_Type) ((C_Compiler) THIS.hard_link.Obj).F_Current_class.Obj).F_Method.Count), _c20 = (0); _c20 < c20_; _c20 += 1)
				{ 
					AL4_object.Object_assign_hard(ref f, ((C_Type) ((C_Compiler) THIS.hard_link.Obj).F_Current_class.Obj).F_Method.get_obj(_c20).Obj);
					if ((--AL4_system.global_activity_counter < 0))
					{ 
						AL4_system.check_long_operation();
					}
					if ((((C_Fun) f.Obj).F_Names.IndexOf("Main") >= 0))
					{ 
						AL4_object.Object_assign_hard(ref main, (f).Obj);
						((C_Parser) ((C_Type) ((C_Compiler) THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = ((C_Fun) f.Obj).F_Line_start;
						break;
					}
				}
				// A missing Main produces an error naming the class, its path and the number of
				// classes. A Main whose modifier flag 3 is false produces a different error.
				if (AL4_system.Is_none(main))
				{ 
					s = AL4.AL4_system.Localize_str[3 + C_Compiler.First_localize_item_C_Compiler];
					s += ((C_Type) ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj).Do.M_Whole_name();
					s = s + " (path " + ((C_Type) ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj).F_Path + ")";
					s = s + ", classes count=" + AL4_system.Str(((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count);
					THIS.Do.M_Error(s);
				}
				else if (!(((C_Fun) main.Obj).F_Modifiers.get_bool(3)))
				{ 
					THIS.Do.M_Error(AL4.AL4_system.Localize_str[4 + C_Compiler.First_localize_item_C_Compiler]);
				}
				((C_Compiler) THIS.hard_link.Obj.write).F_total_constant_expr = 1L;
				// Constant expressions are numbered consecutively across all classes starting at
				// 1, skipping any with operation 11. For example, operations 5, 11, 7 get numbers
				// 1, none, 2, and the counter ends at 3.
				for (int c21_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c21 = (0); _c21 < c21_; _c21 += 1)
				{ 
					AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c21).Obj);
					if ((--AL4_system.global_activity_counter < 0))
					{ 
						AL4_system.check_long_operation();
					}
					for (int c22_ = (((C_Type) cl.Obj).F_Constant_expr.Count), _c22 = (0); _c22 < c22_; _c22 += 1)
					{ 
						AL4_object.Object_assign_hard(ref ex, ((C_Type) cl.Obj).F_Constant_expr.get_obj(_c22).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						if (((C_Expr) ex.Obj).F_Operation != 11)
						{ 
							((C_Expr) ex.Obj.write).F_Total_const = ((C_Compiler) THIS.hard_link.Obj).F_total_constant_expr;
							((C_Compiler) THIS.hard_link.Obj.write).F_total_constant_expr = ((C_Compiler) THIS.hard_link.Obj).F_total_constant_expr + 1L;
						}
					}
					// fcl is reset for each class because the loop below keeps the previous
					// class's match after a break. Here only the first name of each import is
					// compared with "{System_functions}".
					AL4_object.Object_assign_hard(ref fcl, C_Type.NoneObj_C_Type.hard_link.Obj);
					for (int c23_ = (((C_Type) cl.Obj).F_Import_.Count), _c23 = (0); _c23 < c23_; _c23 += 1)
					{ 
						AL4_object.Object_assign_hard(ref i, ((C_Type) cl.Obj).F_Import_.get_obj(_c23).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						if ((((C_Type) i.Obj).F_Names.get_str(0).Equals("{System_functions}")))
						{ 
							AL4_object.Object_assign_hard(ref fcl, (i).Obj);
							break;
						}
					}
					// A class that does not import the system-functions class gets sys_cl added to
					// its imports before its constant calculation is created.
					if (AL4_system.Is_none(fcl))
					{ 
						((C_Type) cl.Obj.write).F_Import_.Add(sys_cl);
					}
					((C_Type) cl.Obj).Do.M_Create_constants_calc();
				}
				// Functions are numbered here, before side effects are checked; they are numbered
				// again after classes are removed further down.
				THIS.Do.M_renumber_all_functions();
				for (int c24_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c24 = (0); _c24 < c24_; _c24 += 1)
				{ 
					AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c24).Obj);
					if ((--AL4_system.global_activity_counter < 0))
					{ 
						AL4_system.check_long_operation();
					}
					for (int c25_ = (((C_Type) cl.Obj).F_Method.Count), _c25 = (0); _c25 < c25_; _c25 += 1)
					{ 
						AL4_object.Object_assign_hard(ref f, ((C_Type) cl.Obj).F_Method.get_obj(_c25).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						THIS.Do.M_Check_expressions_for_side_effects(f, ((C_Fun) f.Obj).F_Block);
					}
				}
				// bool_value is true when no tests are needed at all, and then the whole test
				// build is skipped.
				bool_value = !C_Testing.M_Need_any_tests(THIS.hard_link);
				if ((((C_Compiler) THIS.hard_link.Obj).F_Errors_count == 0L) && !bool_value)
				{ 
					AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Current_class, C_Type.NoneObj_C_Type.hard_link.Obj);
					// F_TEST_value is set for the test build and restored in finally, even if the
					// build returns or throws.
					bool saved_test_value = ((C_Compiler) THIS.hard_link.Obj).F_TEST_value;
					try
					{ 
						((C_Compiler) THIS.hard_link.Obj.write).F_TEST_value = true;
						// The current source and copy-file lists are copied aside because they are
						// cleared and refilled with the test lists, and put back after the test
						// build.
						copy_source.Delete_range(0, 2147483647L);
						copy_copy.Delete_range(0, 2147483647L);
						for (int c26_ = (((C_Compiler) THIS.hard_link.Obj).F_Source_paths.Count), _c26 = (0); _c26 < c26_; _c26 += 1)
						{ 
							line = ((C_Compiler) THIS.hard_link.Obj).F_Source_paths.get_str(_c26);
							if ((--AL4_system.global_activity_counter < 0))
							{ 
								AL4_system.check_long_operation();
							}
							copy_source.Add(line);
						}
						for (int c27_ = (((C_Compiler) THIS.hard_link.Obj).F_Copy_files.Count), _c27 = (0); _c27 < c27_; _c27 += 1)
						{ 
							line = ((C_Compiler) THIS.hard_link.Obj).F_Copy_files.get_str(_c27);
							if ((--AL4_system.global_activity_counter < 0))
							{ 
								AL4_system.check_long_operation();
							}
							copy_copy.Add(line);
						}
						((C_Compiler) THIS.hard_link.Obj).F_Source_paths.Clear();
						((C_Compiler) THIS.hard_link.Obj).F_Copy_files.Clear();
						for (int c28_ = (((C_Compiler) THIS.hard_link.Obj).F_Source_test_paths.Count), _c28 = (0); _c28 < c28_; _c28 += 1)
						{ 
							line = ((C_Compiler) THIS.hard_link.Obj).F_Source_test_paths.get_str(_c28);
							if ((--AL4_system.global_activity_counter < 0))
							{ 
								AL4_system.check_long_operation();
							}
							((C_Compiler) THIS.hard_link.Obj.write).F_Source_paths.Add(line);
						}
						for (int c29_ = (((C_Compiler) THIS.hard_link.Obj).F_Copy_files_test.Count), _c29 = (0); _c29 < c29_; _c29 += 1)
						{ 
							line = ((C_Compiler) THIS.hard_link.Obj).F_Copy_files_test.get_str(_c29);
							if ((--AL4_system.global_activity_counter < 0))
							{ 
								AL4_system.check_long_operation();
							}
							((C_Compiler) THIS.hard_link.Obj.write).F_Copy_files.Add(line);
						}
						// The destination becomes a "TEST$" subfolder and the log path is blanked
						// for the test build; nested finally blocks restore both in reverse order.
						string saved_destination = ((C_Compiler) THIS.hard_link.Obj).F_Destination;
						try
						{ 
							((C_Compiler) THIS.hard_link.Obj.write).F_Destination = C_String_functions.M_Trailing_slash(((C_Compiler) THIS.hard_link.Obj).F_Destination) + "TEST$";
							string saved_path_log = ((C_Compiler) THIS.hard_link.Obj).F_path_log;
							try
							{ 
								((C_Compiler) THIS.hard_link.Obj.write).F_path_log = "";
								for (int c30_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c30 = (0); _c30 < c30_; _c30 += 1)
								{ 
									AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c30).Obj);
									if ((--AL4_system.global_activity_counter < 0))
									{ 
										AL4_system.check_long_operation();
									}
									// A class counts as needing testing if testing says so or if
									// its test output file does not exist yet. Tests are wanted if
									// generator tests are available and the class either lacks
									// modifier 8 or declares at least one test. Any stale ".test"
									// file for the class under TEST$ is deleted.
									if (C_Testing.M_Class_needs_testing(cl) || !C_File_path.M_Exists(((C_Generator) generator.Obj).Do.M_Output_test_path_class(cl)))
									{ 
										((C_Compiler) THIS.hard_link.Obj.write).F_At_least_1_class_need_testing = true;
										if (!((C_Type) cl.Obj).F_Modifiers.get_bool(8) || ((C_Type) cl.Obj).F_Test.Count > 0)
										{ 
											((C_Compiler) THIS.hard_link.Obj.write).F_Want_tests = C_Generator.M_Tests_available();
										}
										path = C_String_functions.M_Trailing_slash(((C_Compiler) THIS.hard_link.Obj).F_Destination) + ((C_Type) cl.Obj).F_Final_name + ".test";
										C_File_path.M_Delete_file(path);
									}
								}
								// The test project is created only if tests are wanted, $ALLTESTS
								// is defined, or some class needs testing. If creation fails, the
								// run ends with an error, and the finally blocks still restore the
								// saved settings.
								if (((C_Compiler) THIS.hard_link.Obj).F_Want_tests || ((C_Compiler) THIS.hard_link.Obj).F_Defined_name.IndexOf("$ALLTESTS") >= 0 || ((C_Compiler) THIS.hard_link.Obj).F_At_least_1_class_need_testing)
								{ 
									if (!C_Generator.M_Create_project(generator, THIS.hard_link))
									{ 
										THIS.Do.M_Error(AL4.AL4_system.Localize_str[5 + C_Compiler.First_localize_item_C_Compiler]);
										return;
									}
								}
								// Each class is checked for tests only when tests are wanted or
								// $ALLTESTS is defined.
								if (((C_Compiler) THIS.hard_link.Obj).F_Want_tests || ((C_Compiler) THIS.hard_link.Obj).F_Defined_name.IndexOf("$ALLTESTS") >= 0)
								{ 
									for (int c31_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c31 = (0); _c31 < c31_; _c31 += 1)
									{ 
										AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c31).Obj);
										if ((--AL4_system.global_activity_counter < 0))
										{ 
											AL4_system.check_long_operation();
										}
										((C_Type) cl.Obj).Do.M_Check_tested();
									}
								}
							}
							finally
							{ 
								((C_Compiler) THIS.hard_link.Obj.write).F_path_log = saved_path_log;
							}
						}
						finally
						{ 
							((C_Compiler) THIS.hard_link.Obj.write).F_Destination = saved_destination;
						}
						((C_Compiler) THIS.hard_link.Obj).F_Source_paths.Clear();
						((C_Compiler) THIS.hard_link.Obj).F_Copy_files.Clear();
						// The original source paths and copy files are put back from the saved
						// copies.
						for (int c32_ = (copy_source.Count), _c32 = (0); _c32 < c32_; _c32 += 1)
						{ 
							line = copy_source.get_str(_c32);
							if ((--AL4_system.global_activity_counter < 0))
							{ 
								AL4_system.check_long_operation();
							}
							((C_Compiler) THIS.hard_link.Obj.write).F_Source_paths.Add(line);
						}
						for (int c33_ = (copy_copy.Count), _c33 = (0); _c33 < c33_; _c33 += 1)
						{ 
							line = copy_copy.get_str(_c33);
							if ((--AL4_system.global_activity_counter < 0))
							{ 
								AL4_system.check_long_operation();
							}
							((C_Compiler) THIS.hard_link.Obj.write).F_Copy_files.Add(line);
						}
					}
					finally
					{ 
						((C_Compiler) THIS.hard_link.Obj.write).F_TEST_value = saved_test_value;
					}
					// The test report is written unless F_No_test_report is set, and errors from
					// the test phase stop the run after the report.
					if (!bool_value && !((C_Compiler) THIS.hard_link.Obj).F_No_test_report)
					{ 
						THIS.Do.M_do_test_report();
					}
					if ((((C_Compiler) THIS.hard_link.Obj).F_Errors_count > 0L))
					{ 
						return;
					}
					// When tests are available but not wanted and $ALLTESTS is not defined, the
					// run ends after the test phase without building the main project.
					if (!bool_value && !((C_Compiler) THIS.hard_link.Obj).F_Want_tests && ((C_Compiler) THIS.hard_link.Obj).F_Defined_name.IndexOf("$ALLTESTS") < 0 && C_Generator.M_Tests_available())
					{ 
						return;
					}
				}
				AL4_object.Object_assign_hard(ref ((C_Compiler) THIS.hard_link.Obj.write).F_Time_start1, C_Date_time.M_Now().Obj);
				((C_Compiler) THIS.hard_link.Obj).F_Time_start1.Ref_dec_hard();
				{ 
					// j2 runs from the last index down to 1; for example, 5 classes give 4, 3, 2,
					// 1. Class 0 is never removed, and going backwards keeps the indices not yet
					// visited valid after each Delete.
					long _c34_i = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count - 1;
					long _c34_e = 1L;
					_c34_e--;
					for (j2 = _c34_i; j2 > _c34_e; j2--)
					{ 
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						// With neither $INC nor $INCREMENTAL defined, a class is removed when its
						// F_Not_for_test is false and its modifier flag 1 is false. Verbose2 logs
						// each removal with the class's whole name and final name.
						if (((C_Compiler) THIS.hard_link.Obj).F_Defined_name.IndexOf("$INC") < 0 && ((C_Compiler) THIS.hard_link.Obj).F_Defined_name.IndexOf("$INCREMENTAL") < 0 && !((C_Type) ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) j2).Obj).F_Not_for_test && !((C_Type) ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) j2).Obj).F_Modifiers.get_bool(1))
						{ 
							if ((((C_Compiler) THIS.hard_link.Obj).F_Verbose2))
							{ 
								AL4_system.Write(" -- removing class ");
								AL4_system.Write("" + ((C_Type) ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) j2).Obj).Do.M_Whole_name());
								AL4_system.Write(" --> " + ((C_Type) ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) j2).Obj).F_Final_name);
								AL4_system.Write("  still it is used only for tests !!!!!!!!!!!!");
								AL4_system.Write("\r\n");
							}
							((C_Compiler) THIS.hard_link.Obj).F_All_classes.Delete((int) j2);
						}
					}
				}
				// Saved calculated constants are loaded and applied only when the optimization
				// flags contain "a".
				if (((C_Compiler) THIS.hard_link.Obj).F_Optimizations.IndexOf("a") >= 0)
				{ 
					THIS.Do.M_load_and_apply_constants_calculated();
				}
				THIS.Do.M_do_other_optimizations();
				THIS.Do.M_cascade_functions_flags();
				if ((((C_Compiler) THIS.hard_link.Obj).F_Verbose2))
				{ 
					AL4_system.Write(AL4.AL4_system.Localize_str[6 + C_Compiler.First_localize_item_C_Compiler] + ":" + '\r' + '\n');
					for (int c35_ = (((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count), _c35 = (0); _c35 < c35_; _c35 += 1)
					{ 
						AL4_object.Object_assign_hard(ref cl, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj(_c35).Obj);
						if ((--AL4_system.global_activity_counter < 0))
						{ 
							AL4_system.check_long_operation();
						}
						AL4_system.Write("        " + ((C_Type) cl.Obj).Do.M_Whole_name());
						AL4_system.Write(" --> " + ((C_Type) cl.Obj).F_Final_name + '\r' + '\n');
					}
				}
				// The final project is built with F_TEST_value false, restored afterwards.
				// Functions are renumbered because class removal changed the set of functions.
				bool saved_test_value2 = ((C_Compiler) THIS.hard_link.Obj).F_TEST_value;
				try
				{ 
					((C_Compiler) THIS.hard_link.Obj.write).F_TEST_value = false;
					THIS.Do.M_renumber_all_functions();
					THIS.Do.M_warn_untested_classes();
					warned_untested = true;
					// If creating the final project fails, the run ends with an error.
					if (!C_Generator.M_Create_project(generator, THIS.hard_link))
					{ 
						THIS.Do.M_Error(AL4.AL4_system.Localize_str[7 + C_Compiler.First_localize_item_C_Compiler]);
						return;
					}
					// When both $TARGET and $TEST_IN_WINDOWS are defined, the run stops right
					// after the project is created, before the executable is checked.
					if (((C_Compiler) THIS.hard_link.Obj).F_Defined_name.IndexOf("$TARGET") >= 0 && ((C_Compiler) THIS.hard_link.Obj).F_Defined_name.IndexOf("$TEST_IN_WINDOWS") >= 0)
					{ 
						return;
					}
					// An executable path that is set but does not exist afterwards is reported as
					// an error.
					if (!"".Equals(((C_Compiler) THIS.hard_link.Obj).F_Executable) && !C_File_path.M_Exists(((C_Compiler) THIS.hard_link.Obj).F_Executable))
					{ 
						THIS.Do.M_Error(AL4.AL4_system.Localize_str[8 + C_Compiler.First_localize_item_C_Compiler] + ": [" + ((C_Compiler) THIS.hard_link.Obj).F_Executable + "]");
					}
				}
				finally
				{ 
					((C_Compiler) THIS.hard_link.Obj.write).F_TEST_value = saved_test_value2;
				}
				if (!warned_untested)
				{ 
					THIS.Do.M_warn_untested_classes();
				}
				((C_Compiler) THIS.hard_link.Obj).F_All_classes.Clear();
			}
			catch (OutOfMemoryException exc_)
			{ 
				// Out-of-memory is reported through Any_exception; it is rethrown only while
				// Recursion_counter is above 1, otherwise the method just returns.
				AL4_system.Any_exception(exc_);
				if ((AL4_system.Recursion_counter > 1))
				{ 
					throw;
				}
				return;
			}
			finally
			{ 
				// Runs on every exit, including the early returns, and releases the hard
				// references and lists held by the locals.
				paths.Clear();
				cl.Ref_dec_hard();
				sys_cl.Ref_dec_hard();
				generator.Ref_dec_hard();
				t.Ref_dec_hard();
				n2.Clear();
				str.Ref_dec_hard();
				f.Ref_dec_hard();
				main.Ref_dec_hard();
				ex.Ref_dec_hard();
				i.Ref_dec_hard();
				fcl.Ref_dec_hard();
				copy_source.Clear();
				copy_copy.Clear();
			}
		}
	} // Methods_C_Compiler
} // AL4_project
