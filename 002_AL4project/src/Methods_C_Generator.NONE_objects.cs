/*
 * Generates Pascal-style source text for "none" and dummy singleton objects of compiled classes
 * and their structures, plus literals for fixed-size arrays. M_generate_NONE appends declarations
 * to the generator's F_fd list and M_gen_implement_NONE appends matching bodies to F_im,
 * delegating each structure to M_gen_implement_NONE_1obj. M_need_none and M_do_need_none decide
 * whether a class gets these objects. That decision reads compiler settings such as
 * F_Optimizations, F_TEST_value and F_Classes_used. Loops decrement the shared
 * AL4_system.global_activity_counter and call check_long_operation once it drops below zero.
 */
using System;
using AL4;

namespace AL4_project
{
	public partial class Methods_C_Generator: Methods_AL4_object
	{

		/// <summary>
		/// Returns a bracketed, comma-separated array literal. It uses the variable's own items
		/// when it has any, otherwise one default per item of an enum-kind size type, and otherwise
		/// "[]".
		/// </summary>
		public virtual string M_gen_fixed_array (Ref_obj X_F)
		{
			string Result = "";
			// Both references start on the shared none variable and are released in finally, so
			// the early "[]" return releases them too.
			Ref_obj O = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj I = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				// Each listed item contributes the constant generated from its F_Initial_, in list
				// order.
				if (((C_Var) X_F.Obj).F_Items_.Count > 0)
				{
					int Max = ((C_Var) X_F.Obj).F_Items_.Count;
					for (int i = 0; i < Max; i++)
					{
						AL4_object.Object_assign_hard (ref O, ((C_Var) X_F.Obj).F_Items_.get_obj(i).Obj);
						// Every loop iteration counts down the global counter, so long generation
						// runs periodically reach check_long_operation.
						if (--AL4_system.global_activity_counter < 0)
						{
							AL4_system.check_long_operation ();
						}
						// The test measures the whole accumulated string, so once it reaches 75
						// characters every later element is preceded by a line break.
						if (Result.Length >= 75)
						{
							Result = Result + "\r\n";
						}
						Result = Result + THIS.Do.M_gen_const(((C_Var) O.Obj).F_Initial_) + ", ";
					}
				}
				else
					if (((C_Type) ((C_Var) X_F.Obj).F_Size_type_.Obj).F_Kind == 4/*ENUM*/)
					{
						// With no explicit items, the array length comes from the enum size type:
						// one default element per enum member.
						int Max = ((C_Type) ((C_Var) X_F.Obj).F_Size_type_.Obj).F_Items.Count;
						for (int i = 0; i < Max; i++)
						{
							AL4_object.Object_assign_hard (ref I, ((C_Type) ((C_Var) X_F.Obj).F_Size_type_.Obj).F_Items.get_obj(i).Obj);
							if (--AL4_system.global_activity_counter < 0)
							{
								AL4_system.check_long_operation ();
							}
							if (Result.Length >= 75)
							{
								Result = Result + "\r\n";
							}
							// The default depends on the element type's kind; a kind not listed
							// here appends nothing for that member.
							switch (((C_Type) ((C_Var) X_F.Obj).F_Type_.Obj).F_Kind)
							{
								case 2/*REAL*/:
									Result = Result + " 0, ";
									break;
								case 1/*INT*/:
								case 0/*BOOL*/:
								case 4/*ENUM*/:
									Result = Result + "0, ";
									break;
								case 3/*STR*/:
									Result = Result + "'', ";
									break;
								case 5/*CLASS*/:
								case 6/*STRUCTURE*/:
									// Class and structure elements take the none value generated
									// for the element type.
									Result = Result + C_Generator.M_gen_none_val(((C_Var) X_F.Obj).F_Type_) + ", ";
									break;
							}
						}
					}
					else
					{
						// An array with no items and a non-enum size type gets an empty literal
						// without the trimming step below.
						Result = "[]";
						return Result;
					}
				// Every element was followed by ", ". When the last two characters match, the
				// string is cut at index Length - 3 before bracketing.
				if (AL4_system.CompareSubstrWithStr(Result, Result.Length - 1 - 1, Result.Length - 1, ", ") == 0)
				{
					Result = AL4_system.Substring(Result, 0, Result.Length - 1 - 2);
				}
				// Example: two items with initial values 1 and 2 accumulate "1, 2, ", which is
				// trimmed and wrapped to give "[1, 2]".
				Result = "[" + Result + "]";
				return Result;
			}
			finally
			{
				// Releasing in finally keeps reference counts balanced on every exit path,
				// including exceptions.
				O.Ref_dec_hard ();
				I.Ref_dec_hard ();
			}
		}

		/// <summary>
		/// Returns false only for a class whose first name is "{Long_operation}", when F_kol is
		/// non-negative and the compiler's defined names contain "$NOLONGOP"; every other class is
		/// decided by M_do_need_none.
		/// </summary>
		public virtual bool M_need_none (Ref_obj X_Class)
		{
			bool Result = false;
			if ("{Long_operation}".Equals(((C_Type) X_Class.Obj).F_Names.get_str(0)) &&
					((C_Generator) THIS.hard_link.Obj).F_kol >= 0 &&
					((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$NOLONGOP") >= 0)
			{
				return Result;
			}
			// Routing through THIS.Do lets an override of M_do_need_none take effect here.
			Result = THIS.Do.M_do_need_none (X_Class);
			return Result;
		}

		/// <summary>
		/// Decides whether a class needs none/dummy objects. Only an isolated class can be refused:
		/// one with no descendant, no base and no instances.
		/// </summary>
		public virtual bool M_do_need_none (Ref_obj X_Class)
		{
			bool Result = false;
			// A blank optimization setting turns pruning off, so every class gets the objects.
			if ("".Equals(C_String_functions.M_Trim(((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Optimizations)))
			{
				Result = true;
				return Result;
			}
			if (((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value == true)
			{
				Result = true;
				return Result;
			}
			// Structures always get them, whatever their usage.
			if (((C_Type) X_Class.Obj).F_Kind == 6/*STRUCTURE*/)
			{
				Result = true;
				return Result;
			}
			// Example: a non-abstract class with no descendant, base or instances gets true only
			// if it appears in F_Classes_used.
			if (!((C_Type) X_Class.Obj).F_Has_descendant && (AL4_system.Is_none(((C_Type) X_Class.Obj).F_Base_)) &&
					!((C_Type) X_Class.Obj).F_Has_instances)
			{
				// An isolated abstract class, with modifier flag 0 set, is refused.
				if (((C_Type) X_Class.Obj).F_Modifiers.get_bool(0/*ABSTRACT*/) == true && !((C_Type) X_Class.Obj).F_Has_descendant && (AL4_system.Is_none(((C_Type) X_Class.Obj).F_Base_)))
				{
					return Result;
				}
				// An isolated class that is not in F_Classes_used is refused; any class with a
				// descendant, base or instances reaches the final true.
				if (((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Classes_used.IndexOf(X_Class) < 0)
				{
					return Result;
				}
			}
			Result = true;
			return Result;
		}

		/// <summary>
		/// Appends declarations for the none/dummy objects of each nested structure and then of the
		/// class itself to F_fd. They must pair with the bodies M_gen_implement_NONE emits for the
		/// same names.
		/// </summary>
		public virtual void M_generate_NONE (Ref_obj X_Class)
		{
			string S = "";
			string Struct_name = "";
			Ref_obj Obj = C_Type.NoneObj_C_Type.hard_link;
			string Cl_name = "";
			try
			{
				try
				{
					// S is empty here and is appended after each header, so it adds nothing to the
					// emitted text.
					S = "";
					int Max = ((C_Type) X_Class.Obj).F_Structures_.Count;
					for (int j = 0; j < Max; j++)
					{
						AL4_object.Object_assign_hard (ref Obj, ((C_Type) X_Class.Obj).F_Structures_.get_obj(j).Obj);
						if (--AL4_system.global_activity_counter < 0)
						{
							AL4_system.check_long_operation ();
						}
						Struct_name = ((C_Type) Obj.Obj).F_Final_name;
						// A structure whose name gives "s" from Single_symbol(name, 0) gets only a
						// NoneObj_ variable typed as itself. Other structures get the full
						// variable and routine set, which M_gen_implement_NONE_1obj later
						// implements.
						if ("s".Equals(AL4_system.Single_symbol(Struct_name, 0)))
						{
							((C_Generator) THIS.hard_link.Obj.write).F_fd.Add("\r\n" + "var NoneObj_" + Struct_name + ": " + Struct_name + ";");
						}
						else
						{
							((C_Generator) THIS.hard_link.Obj.write).F_fd.Add("\r\n"
									+ "var NoneObj_" + Struct_name + ": Noneclass_" + Struct_name + ";" + "\r\n"
									+ "var DummyObj_" + Struct_name + ": Noneclass_" + Struct_name + ";" + "\r\n"
									+ "function Get_NoneObj_" + Struct_name + ": Noneclass_" + Struct_name + ";" + S + "{19}" + "\r\n" + "\r\n"
									+ "function NoneObjInit_" + Struct_name + ": Noneclass_" + Struct_name + ";" + S + "\r\n"
									+ "procedure NoneObjInitFields_" + Struct_name + "(var Result: NoneClass_" + Struct_name + ");" + S + "\r\n"
									+ "procedure DummyObjInitFields_" + Struct_name + "(var Result: Noneclass_" + Struct_name + ");" + S + "\r\n");
						}
					}
					// Structure declarations are written before this check, so they appear even
					// when the class itself is refused.
					if (THIS.Do.M_do_need_none(X_Class) == false)
					{
						return;
					}
					// In verbose mode the three facts M_do_need_none tests are written as Pascal
					// line comments ahead of the declarations.
					if (((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Verbose2)
					{
						((C_Generator) THIS.hard_link.Obj.write).F_fd.Add(
								"//Class " + ((C_Type) X_Class.Obj).F_Names.get_str(0) + " has descendant: "
								+ AL4_system.Str(((C_Type) X_Class.Obj).F_Has_descendant) + "\r\n"
								+ "//Class " + ((C_Type) X_Class.Obj).F_Names.get_str(0) + " has base: "
								+ AL4_system.Str(!AL4_system.Is_none(((C_Type) X_Class.Obj).F_Base_)) + "\r\n"
								+ "//Class " + ((C_Type) X_Class.Obj).F_Names.get_str(0) + " has instances: "
								+ AL4_system.Str(((C_Type) X_Class.Obj).F_Has_instances) + "\r\n");
					}
					// F_Final_name is the emitted identifier, while F_Names.get_str(0) is used
					// only in the verbose comment lines.
					Cl_name = ((C_Type) X_Class.Obj).F_Final_name;
					((C_Generator) THIS.hard_link.Obj.write).F_fd.Add("\r\n"
							+ "var NoneObj_" + Cl_name + ": Noneclass_" + Cl_name + ";" + "\r\n"
							+ "var DummyObj_" + Cl_name + ": Noneclass_" + Cl_name + ";" + "\r\n"
							+ "function Get_NoneObj_" + Cl_name + ": Noneclass_" + Cl_name + ";" + S + "{23}" + "\r\n" + "\r\n"
							+ "function NoneObjInit_" + Cl_name + ": Noneclass_" + Cl_name + ";" + S + "\r\n"
							+ "procedure NoneObjInitFields_" + Cl_name + "(var Result: NoneClass_" + Cl_name + ")" + "\r\n" + ";" + S + "\r\n"
							+ "procedure DummyObjInitFields_" + Cl_name + "(var Result: NoneClass_" + Cl_name + ")" + "\r\n" + ";" + S + "\r\n");
				}
				catch (OutOfMemoryException E)
				{
					// Out-of-memory is reported. It is rethrown when Recursion_counter exceeds 1;
					// otherwise generation for this class stops quietly.
					AL4_system.Any_exception (E);
					if (AL4_system.Recursion_counter > 1)
					{
						throw;
					}
					return;
				}
			}
			finally
			{
				// Obj started on the shared none type and is reassigned per structure, so it is
				// released here on every exit path.
				Obj.Ref_dec_hard ();
			}
		}

		/// <summary>
		/// Emits to F_im the implementations matching M_generate_NONE: init_class_, Get_NoneObj_,
		/// NoneObjInit_, NoneObjInitFields_ and DummyObjInitFields_. Structures come first, then
		/// the class.
		/// </summary>
		public virtual void M_gen_implement_NONE (Ref_obj X_Class)
		{
			Ref_obj Obj = C_Type.NoneObj_C_Type.hard_link;
			string Cl_name = "";
			string Tds = "";
			try
			{
				try
				{
					int Max = ((C_Type) X_Class.Obj).F_Structures_.Count;
					for (int j = 0; j < Max; j++)
					{
						AL4_object.Object_assign_hard (ref Obj, ((C_Type) X_Class.Obj).F_Structures_.get_obj(j).Obj);
						if (--AL4_system.global_activity_counter < 0)
						{
							AL4_system.check_long_operation ();
						}
						// Each structure is handled by the single-object routine, which skips the
						// same names M_generate_NONE declared without routines.
						THIS.Do.M_gen_implement_NONE_1obj(X_Class, Obj);
					}
					// The class part uses the same test as M_generate_NONE, so a body is written
					// only where a declaration was.
					if (THIS.Do.M_do_need_none(X_Class) == false) {return;}

					Cl_name = ((C_Type) X_Class.Obj).F_Final_name;

					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("procedure init_class_" + Cl_name + ";");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("begin  ");
					// init_class_ calls NoneObjInit_ unless the class is abstract with no
					// descendant and no base; such a class gets an empty init procedure.
					if (((C_Type) X_Class.Obj).F_Modifiers.get_bool(0/*ABSTRACT*/) !=
							true ||
							((C_Type) X_Class.Obj).F_Has_descendant ||
							!AL4_system.Is_none(((C_Type) X_Class.Obj).F_Base_))
					{
						((C_Generator) THIS.hard_link.Obj.write).F_im.Add("  NoneObjInit_" + Cl_name + ";");

					}
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("end;");


					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("function Get_NoneObj_" + Cl_name +
							": Noneclass_" + Cl_name + ";{31}");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("begin");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("\t"
							+ "Result := NoneObj_" + Cl_name + ";");

					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("end;");


					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("function NoneObjInit_" + Cl_name +
							": Noneclass_" + Cl_name + ";");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("begin");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("  Result := Noneclass_" + Cl_name + "(");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("\t\t" + "do_NoneObjInit(");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("\t\t\t"
							+ "AL4_object(NoneObj_" + Cl_name + "),");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("\t\t\t"
							+ "AL4_object(DummyObj_" + Cl_name + "),");
					// Both arms append the same "@Noneclass_<name>_New_instance" suffix to the
					// DummyObj_ argument line, so F_kol does not change the output.
					if (((C_Generator) THIS.hard_link.Obj).F_kol >= 0)
					{
						((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1,
								((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1) + "@Noneclass_" + Cl_name +
								"_New_instance");
					}
					else
					{
						((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1,
								((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1) + "@Noneclass_" + Cl_name +
								"_New_instance");
					}
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("\t\t" + "));");

					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("end;");

					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("procedure NoneObjInitFields_" +
							Cl_name + "(var Result: NoneClass_" + Cl_name + ");");
					// The generated field initialisation becomes the body; when it trims to empty,
					// the class is recorded in F_no_fields_to_init and the body stays empty.
					Tds = THIS.Do.M_gen_init_fields(X_Class, true);
					if (!"".Equals(C_String_functions.M_Trim((Tds))))
					{
						((C_Generator) THIS.hard_link.Obj.write).F_im.Add("begin ");
						((C_Generator) THIS.hard_link.Obj.write).F_im.Add(Tds);
					}
					else
					{
						((C_Generator) THIS.hard_link.Obj.write).F_im.Add("begin ");
						((C_Generator) THIS.hard_link.Obj.write).F_no_fields_to_init.Add(X_Class);
					}

					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("end;");

					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("procedure DummyObjInitFields_" + Cl_name +
							"(var Result: Noneclass_" + Cl_name + ");");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("begin ");
					// Called between the "begin " and "end;" lines, so any lines it adds to F_im
					// fall inside the dummy procedure body.
					THIS.Do.M_gen_init_dummy_object_fields(X_Class);
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("end;");
					((C_Generator) THIS.hard_link.Obj.write).F_im.Add("");
				}
				catch (OutOfMemoryException E)
				{
					AL4_system.Any_exception (E);
					// Same out-of-memory policy as M_generate_NONE: rethrow only when nested,
					// otherwise give up on this class.
					if (AL4_system.Recursion_counter > 1)
					{
						throw;
					}
					return;
				}
			}
			finally
			{
				Obj.Ref_dec_hard ();
			}
		}

		/// <summary>
		/// Emits the same routine set as M_gen_implement_NONE for one structure, but the factory
		/// reference is "@&lt;name&gt;_New_instance". Several pieces are joined onto the previous
		/// F_im line through set_str instead of being added as new lines.
		/// </summary>
		public virtual void M_gen_implement_NONE_1obj (Ref_obj X_Class, Ref_obj X_obj)
		{
			String S = "";
			try
			{
				S = ((C_Type) X_obj.Obj).F_Final_name;
				// Names for which Single_symbol(S, 0) is "s" were declared by M_generate_NONE as a
				// bare variable with no routines, so nothing is implemented for them.
				if ("s".Equals(AL4.AL4_system.Single_symbol(S, 0)))
				{
					return;
				}

				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("procedure init_class_" + S + ";");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("begin ");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("  NoneObjInit_" + S + ";");

				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("end;");


				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("function Get_NoneObj_" + S +
						": Noneclass_" + S + ";{29}");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("begin");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("\t"
						+ "Result := NoneObj_" + S + ";");

				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("end;");


				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("function NoneObjInit_" + S + ": Noneclass_" + S + ";");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("begin ");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("  Result := Noneclass_" + S + "(");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("\t\t" + "do_NoneObjInit(");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("\t\t\t"
						+ "AL4_object(NoneObj_" + S + "),");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("\t\t\t"
						+ "AL4_object(DummyObj_" + S + "),");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("\t\t\t"
						+ "@" + S + "_New_instance");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("\t\t" + "));");
				((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1,
						((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1) + "end;"
				);

				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("procedure NoneObjInitFields_" +
						S);
				((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1,
						((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1) +
						"(var Result: NoneClass_" + S + ");");
				// As with the class, the field initialisation is joined to the header line, or the
				// structure is recorded in F_no_fields_to_init when it is blank.
				String Tds = THIS.Do.M_gen_init_fields(X_obj, true);
				if (!"".Equals(C_String_functions.M_Trim((Tds))))
				{
					((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1,
							((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1) + "begin ");
					((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1,
							((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1) + Tds);
				}
				else
				{
					((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1,
							((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1) + "begin ");
					((C_Generator) THIS.hard_link.Obj.write).F_no_fields_to_init.Add(X_obj);
				}
				((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1,
						((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1) +
						"end;");

				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("procedure DummyObjInitFields_" +
						S + "(var Result: Noneclass_" + S + ");");
				((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1,
						((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1) +
						"begin ");
				// "end;" is appended afterwards to whatever line is last in F_im, so it joins the
				// final line this call writes, if any.
				THIS.Do.M_gen_init_dummy_object_fields(X_obj);
				((C_Generator) THIS.hard_link.Obj.write).F_im.set_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1,
						((C_Generator) THIS.hard_link.Obj).F_im.get_str(((C_Generator) THIS.hard_link.Obj).F_im.Count - 1) +
						"end;");
				((C_Generator) THIS.hard_link.Obj.write).F_im.Add("");
			}
			catch (OutOfMemoryException E)
			{
				AL4_system.Any_exception (E);
				// Without a return after the catch, an out-of-memory error that is not rethrown
				// simply ends this structure's output.
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
			}
		}


		
	}
}
