/*
 * Translates Pascal type sections, including a KOL-specific form prologue, into AL4 declaration
 * text. The results go into the parser's output list F_r, at the index of the current source line.
 * Every method shares the C_Parser state behind THIS.hard_link: the source lines F_Source, the
 * cursor F_Line/F_Pos and the output F_r; reads go through Obj and writes through Obj.write.
 * M_pascal_type_definitions walks the declarations and hands each one to M_enumeration or
 * M_class_or_structure_declaration. That method then passes each member line to
 * M_pascal_function_procedure, M_pascal_property or M_declare_field. Unit imports follow a
 * separate path, M_import_class then M_append_import, which records names in F_imported_units and
 * F_imported_al4.
 */
using System;
using AL4;
using Boolean = System.Boolean;
using Single = System.Single;
using Object = System.Object;


namespace AL4_project
{
	public partial class Methods_C_Parser : Methods_C_Text_parser
	{

		/// <summary>
		/// Uppercases only the first character that M_Is_letter accepts and returns the string at
		/// that point; if no character qualifies, the input comes back unchanged.
		/// </summary>
		public virtual string M_uppercase_first_letter(string X_S)
		{
			string Result = "";
			System.Int64 I = 0;
			Result = X_S;
			System.Int64 First = 0;
			System.Int64 Last = X_S.Length - 1;
			// Last is incremented back to the length, so an empty string gives First = Last = 0
			// and the loop body never runs.
			Last++; for (I = First; I < Last; I++)
			{ if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				// The early return stops after the first letter, so later letters keep their case.
				if (THIS.Do.M_Is_letter(AL4_system.Single_symbol(Result,(int)I))) {
					Result = AL4_system.Change_single_symbol(Result,(int)I,C_String_functions.M_Upper(AL4_system.Single_symbol(Result,(int)I)));
					return Result;
				};
			};return Result;
		}
		/// <summary>
		/// Records a unit once, by lowercase name, and appends its AL4 import form to output line
		/// X_y; an empty name or one already seen in plain or braced form is ignored.
		/// </summary>
		public virtual void M_import_class(System.Int64 X_y, string X_Class)
		{
			try {
				// Both forms are checked because braced names are stored with their braces, e.g.
				// "{foo}" is stored as "{foo}" and a plain "foo" as "foo".
				if ("".Equals(X_Class)
				|| ((C_Parser)THIS.hard_link.Obj).F_imported_units.IndexOf(C_String_functions.M_Lower(X_Class)) >= 0
				|| ((C_Parser)THIS.hard_link.Obj).F_imported_units.IndexOf("{" + C_String_functions.M_Lower(X_Class) + "}") >= 0) return;
				((C_Parser)THIS.hard_link.Obj.write).F_imported_units.Add(C_String_functions.M_Lower(X_Class));

				// This comparison is case-sensitive, unlike the duplicate check above, so only the
				// exact lowercase spelling sets F_delphi2al4.
				if ("delphi2al4".Equals(X_Class)) {
					((C_Parser)THIS.hard_link.Obj.write).F_delphi2al4 = true;
				};
				// A name already in braces is copied as given; otherwise it is wrapped and its
				// first character uppercased, e.g. "sysutils" becomes "{Sysutils}, " on the output
				// line.
				if ("{".Equals(AL4_system.Single_symbol(X_Class,0))) {
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)X_y,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)X_y) + X_Class + ", ");
					THIS.Do.M_append_import(X_Class); 
				} else {
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)X_y,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)X_y) + "{" + 
						C_String_functions.M_Upper(AL4_system.Single_symbol(X_Class,0)) + 
						AL4_system.Substring(X_Class,1,X_Class.Length - 1) + "}, ");
					THIS.Do.M_append_import("{" + C_String_functions.M_Upper(AL4_system.Single_symbol(X_Class,0)) + 
						AL4_system.Substring(X_Class,1,X_Class.Length - 1) + "}");
				};

			} catch (OutOfMemoryException e) 
			{AL4_system.Any_exception(e);
				// Out-of-memory is reported through Any_exception and swallowed at the outermost
				// level, but rethrown while Recursion_counter is above 1 so nested callers unwind
				// too.
				if (AL4_system.Recursion_counter > 1) throw;
			};
		}
		/// <summary>
		/// Splits a comma-separated import list and adds each piece, lowercased, to F_imported_al4;
		/// "{A},{B}" adds "{a}" and "{b}".
		/// </summary>
		public virtual void M_append_import(string X_List)
		{
			var Whole = new DynAStr();
			string Nm = "";
			try {
				// Deleting from 0 with a count of int.MaxValue empties the whole array before
				// reuse, a pattern repeated in the methods below.
				Whole.Delete_range(0,2147483647);
				C_String_functions.M_Split(Whole,X_List,",");
				var Count = Whole.Count; for (var I = 0; I < Count; I++)
				{
					// Every pass decrements the shared activity counter, and check_long_operation
					// runs once it drops below zero, as in the other loops here.
					Nm = Whole.get_str(I); if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					((C_Parser)THIS.hard_link.Obj.write).F_imported_al4.Add(C_String_functions.M_Lower(Nm));
				};

			} catch (OutOfMemoryException e) 
			{AL4_system.Any_exception(e);
				if (AL4_system.Recursion_counter > 1) throw;
			}
			finally
			{
				Whole.Clear();
			};
		}
		/// <summary>
		/// Parses the entries of a type section one declaration per iteration, until a comment
		/// opener, a section keyword or the end of the source.
		/// </summary>
		public virtual void M_pascal_type_definitions()
		{
			System.Int64 I = 0;
			string Struct_name = "";
			System.Int64 Y = 0;
			System.Int64 RP_ = 0;
			string P_s = "";
			var Decl_name = new DynAStr();
			string Orig = "";
			Boolean Firstorig = false;
			try {
				// The section keyword must end its line, otherwise an error is reported before
				// parsing continues.
				if (!THIS.Do.M_End_of_line()) THIS.Do.M_Err(AL4_system.Localize_str[16 + C_Parser.First_localize_item_C_Parser]);
				THIS.Do.M_Fin();
				I = -1;
				System.Int64 First_line = ((C_Parser)THIS.hard_link.Obj).F_Line;
				System.Int64 Last_line = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
				// Y only bounds the number of iterations by the remaining line count; the cursor
				// moves through the parser calls, and exits happen through return.
				Last_line++; for (Y = First_line; Y < Last_line; Y++)
				{
					if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					if (THIS.Do.M_End_of_line()) THIS.Do.M_Fin();
					// A "(*" comment at the start of an entry ends the section here instead of
					// being skipped.
					if (THIS.Do.M_Next_symbol("(*")) return;
					I++;

					RP_ = ((C_Parser)THIS.hard_link.Obj).F_Pos;
					P_s = THIS.Do.M_Ident();
					// A keyword that opens another section ends the type section; F_Pos is
					// restored so the caller reads that keyword again.
					if (AL4_system.ArrayContains(new string[] {"function","procedure","implementation","type","const","var","threadvar"},P_s)) {
						((C_Parser)THIS.hard_link.Obj.write).F_Pos = RP_;
						return;
					};
					((C_Parser)THIS.hard_link.Obj.write).F_Pos = RP_;
					Decl_name.Delete_range(0,2147483647);
					Struct_name = THIS.Do.M_scan_pascal_names(Decl_name);
					// In KOL mode a name starting with "p" is a pointer alias, "pname = ^tname;",
					// which produces no output and is only consumed.
					if (((C_Parser)THIS.hard_link.Obj).F_from_kol && "p".Equals(AL4_system.Single_symbol(Decl_name.get_str(0),0))) {
						THIS.Do.M_Wait("="); THIS.Do.M_Wait("^");

						// Only the first pointer alias records its target in Orig, and only that
						// one is checked, because Firstorig is false for every later alias.
						if ("".Equals(Orig)) {
							Orig = THIS.Do.M_Ident(); Firstorig = true;
						} else {
							THIS.Do.M_Ident(); Firstorig = false;
						};
						// Both names are compared from their second character, so "pform = ^tform"
						// passes while "pform = ^tedit" reports an error.
						if (Firstorig && AL4_system.CompareSubstrings(Orig,Decl_name.get_str(0),1,Orig.Length - 1,1,Decl_name.get_str(0).Length - 1) != 0)
							THIS.Do.M_Err(AL4_system.Localize_str[17 + C_Parser.First_localize_item_C_Parser] + ": " + C_Text_parser.M_Whole_name_of(Decl_name) + " = ^" + Orig);
						THIS.Do.M_Wait(";"); 
						continue;
					};
					// Type names must start with "t", and that letter is stripped, e.g. "tcolor"
					// is stored as "color"; a missing "t" only reports an error, and the first
					// character is still dropped.
					if (!"t".Equals(AL4_system.Single_symbol(Decl_name.get_str(0),0))) THIS.Do.M_Err("Type must start from symbol 'T'");
					Decl_name.set_str(0,AL4_system.Substring(Decl_name.get_str(0),1,Decl_name.get_str(0).Length - 1));

					THIS.Do.M_Wait("="); 
					if (THIS.Do.M_End_of_line()) THIS.Do.M_Fin();
					// A "(* ... *)" comment between "=" and the type body is skipped whole, here
					// unlike at the start of an entry.
					if (THIS.Do.M_Next_symbol("(*")) {
						THIS.Do.M_Skip_to("*)"); THIS.Do.M_Wait("*)");
						if (THIS.Do.M_End_of_line()) THIS.Do.M_Fin();
					};
					// A "(" right after "=" means an enumeration, which consumes the whole
					// declaration including its ";".
					if (THIS.Do.M_Symbol("(")) { THIS.Do.M_enumeration(Decl_name); continue; };

					P_s = THIS.Do.M_Ident();
					switch (P_s) {
						case "class": THIS.Do.M_class_or_structure_declaration(Struct_name,Decl_name,true); break;
						case "record": THIS.Do.M_class_or_structure_declaration("",Decl_name,false); break;
						case "object":
							// "object" is accepted only for KOL sources; otherwise an error is
							// reported, but the body is still parsed as a class.
							if (!((C_Parser)THIS.hard_link.Obj).F_from_kol) THIS.Do.M_Err(AL4_system.Localize_str[18 + C_Parser.First_localize_item_C_Parser]);
							THIS.Do.M_class_or_structure_declaration(Struct_name,Decl_name,true); 
							break;
						case "packed":
							// "packed" is valid only before "record"; "packed record" is handled
							// exactly like "record".
							if (THIS.Do.M_token("record")) THIS.Do.M_class_or_structure_declaration("",Decl_name,false);
							else THIS.Do.M_Err(AL4_system.Localize_str[19 + C_Parser.First_localize_item_C_Parser]);
							break;
						default:
							THIS.Do.M_Err(AL4_system.Localize_str[20 + C_Parser.First_localize_item_C_Parser] + " " + P_s + " " + AL4_system.Localize_str[21 + C_Parser.First_localize_item_C_Parser]); break;
					};
					if (THIS.Do.M_End_of_line()) THIS.Do.M_Fin();
				};

			} finally{ Decl_name.Clear(); }
			;
		}

		/// <summary>
		/// Writes "ENUM {name}: " and then each member uppercased and quoted, e.g. "(red, green)"
		/// for "color" gives "ENUM {color}: 'RED', 'GREEN' .".
		/// </summary>
		public virtual void M_enumeration(AL4.ArrayStr X_Names)
		{
			System.Int64 I = 0;
			var Names = new DynAStr();
			try {
				((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "ENUM {" + 
					C_Text_parser.M_Whole_name_of(X_Names) + "}: ");
				System.Int64 First_pos = ((C_Parser)THIS.hard_link.Obj).F_Pos;
				System.Int64 Last_pos = THIS.Do.M_Last();
				// The loop bound from F_Pos to M_Last only caps the number of members; the real
				// exit is the missing comma below.
				Last_pos++; for (I = First_pos; I < Last_pos; I++)
				{
					if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					Names.Delete_range(0,2147483647);
					THIS.Do.M_scan_pascal_names(Names);
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "'" + 
						C_String_functions.M_Upper(C_Text_parser.M_Whole_name_of(Names)) + "', ");
					// With no comma after a member the list is over; the next statement trims the
					// trailing ", " and appends " ." to close the AL4 declaration.
					if (!THIS.Do.M_Symbol(",")) break;
				};
				((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line)),",") + " .");
				THIS.Do.M_Wait(")"); THIS.Do.M_Wait(";"); THIS.Do.M_Fin();

			} finally{ Names.Clear(); }
			;
		}

		/// <summary>
		/// Parses a class, object or record body member by member until "end;". Only a class body
		/// is emitted as a class, and only while F_base_line is positive; otherwise it is written
		/// as a STRUCTURE.
		/// </summary>
		public virtual void M_class_or_structure_declaration(string X_Original, AL4.ArrayStr X_Names, Boolean X_Can_be_class)
		{
			string R_Base = "";
			Boolean Initialized = false;
			Boolean Made_structure = false;
			Boolean Can_be_public = false;
			Boolean Class_public = false;
			System.Int64 P_i = 0;
			System.Int64 Par_line = 0;
			System.Int64 Line_nr = 0;
			System.Int64 RP_ = 0;
			string P_s = "";
			System.Int64 Super_pos = 0;
			string Procedure_kwd = "";
			// A bare "name = class;" is a forward declaration and produces nothing.
			if (THIS.Do.M_Symbol(";")) return;
			// A base type in parentheses is converted: "tform" becomes "{Form_delphi}", other "t"
			// names go through M_type_convert, and a result of "{Object}" means no base.
			if (THIS.Do.M_Symbol("(")) {
				R_Base = THIS.Do.M_Ident();
				if ("tform".Equals(R_Base)) R_Base = "{Form_delphi}";
				else if ("t".Equals(AL4_system.Single_symbol(R_Base,0))) {
					R_Base = THIS.Do.M_type_convert(R_Base);
					if ("{Object}".Equals(R_Base)) R_Base = "";
				} else {
					THIS.Do.M_Err(AL4_system.Localize_str[22 + C_Parser.First_localize_item_C_Parser]);
				};
				// A base type is an error for records, or when F_base_line is negative.
				if (!X_Can_be_class || ((C_Parser)THIS.hard_link.Obj).F_base_line < 0) THIS.Do.M_Err(AL4_system.Localize_str[23 + C_Parser.First_localize_item_C_Parser]);
				THIS.Do.M_Wait(")");
				if (THIS.Do.M_End_of_line()) THIS.Do.M_Fin();
			};
			// F_base_line is reset to 0 after the base is written, so a later declaration in the
			// same section falls to the STRUCTURE branch.
			if (((C_Parser)THIS.hard_link.Obj).F_base_line > 0 && (X_Can_be_class != false)) {
				if (!"".Equals(R_Base) && "".Equals(((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_base_line))) {
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_base_line,"BASE CLASS: " + R_Base + " .");
					((C_Parser)THIS.hard_link.Obj.write).F_base_line = 0;
				};
				// Initialized marks a real class; the visibility and method keywords below report
				// errors when it is false.
				Initialized = true;
				((C_Parser)THIS.hard_link.Obj.write).F_original_class = X_Original;
			} else {
				Made_structure = true;
			};
			if (Made_structure) {
				((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "STRUCTURE {" + 
					C_Text_parser.M_Whole_name_of(X_Names) + "} :");
			};
			Class_public = true;
			Can_be_public = true;
			P_i = 0;
			Par_line = ((C_Parser)THIS.hard_link.Obj).F_Line;
			System.Int64 Last_line = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
			// Line_nr bounds iterations only; the "end" branch returns, and M_Fin calls move the
			// cursor.
			Last_line++; for (Line_nr = Par_line; Line_nr < Last_line; Line_nr++)
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				if (THIS.Do.M_End_of_line()) THIS.Do.M_Fin();
				P_i++;
				// P_i counts member lines so the first four can be matched against the fixed KOL
				// form prologue; adding 1000 leaves every later P_i above 4, ending that matching.
				if (((C_Parser)THIS.hard_link.Obj).F_from_kol && P_i == 1) {
					RP_ = ((C_Parser)THIS.hard_link.Obj).F_Pos;
					P_s = THIS.Do.M_Ident();
					if ("form".Equals(P_s)) {
						THIS.Do.M_Wait(":"); THIS.Do.M_Wait("pcontrol"); THIS.Do.M_Wait(";");
						continue;
					};
					((C_Parser)THIS.hard_link.Obj.write).F_Pos = RP_;
					// The first line is not "form: pcontrol;", so the cursor is restored and the
					// line is parsed as an ordinary member.
					P_i += 1000;
				} else if (((C_Parser)THIS.hard_link.Obj).F_from_kol && P_i == 2) {
					// The second KOL line is read as "ident = ident(base)"; its base overwrites
					// the base line even when that line already has text, and "{Form}" is renamed
					// "{Form_KOL}".
					THIS.Do.M_Ident(); THIS.Do.M_Wait("="); THIS.Do.M_Ident(); THIS.Do.M_Wait("(");
					R_Base = THIS.Do.M_Ident();
					R_Base = THIS.Do.M_type_convert(R_Base);
					if ("{Form}".Equals(R_Base)) R_Base = "{Form_KOL}";
					if (((C_Parser)THIS.hard_link.Obj).F_base_line > 0) {
						((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_base_line,"BASE CLASS: " + R_Base + " .");
					};
					THIS.Do.M_Wait(")");
					continue;
				} else if (((C_Parser)THIS.hard_link.Obj).F_from_kol && P_i == 3) {
					// A third line "kolproject1: tkolproject;" keeps the prologue going to line
					// four; any other "ident: tkolform;" ends it.
					if (THIS.Do.M_token("kolproject1")) {
						THIS.Do.M_Wait(":"); THIS.Do.M_Wait("tkolproject"); THIS.Do.M_Wait(";");
						continue;
					} else {
						THIS.Do.M_Ident(); THIS.Do.M_Wait(":"); THIS.Do.M_Wait("tkolform"); THIS.Do.M_Wait(";");
						P_i += 1000;
						continue;
					};
				} else if (((C_Parser)THIS.hard_link.Obj).F_from_kol && P_i == 4) {
					THIS.Do.M_Ident(); THIS.Do.M_Wait(":"); THIS.Do.M_Wait("tkolform"); THIS.Do.M_Wait(";");
					continue;
				};
				// Super_pos lets the default branch rewind so M_declare_field can read the field
				// name again.
				Super_pos = ((C_Parser)THIS.hard_link.Obj).F_Pos;
				Procedure_kwd = THIS.Do.M_Ident();
				int Kind;
				// Kinds: 0 public section, 1 hidden section, 2 routine, 3 property, 4 end of body,
				// -1 anything else, treated as a field.
				switch (Procedure_kwd) {
					case "public": Kind = 0; break;
					case "published": Kind = 0; break;
					case "protected": Kind = 1; break;
					case "private": Kind = 1; break;
					case "function": Kind = 2; break;
					case "procedure": Kind = 2; break;
					case "constructor": Kind = 2; break;
					case "destructor": Kind = 2; break;
					case "property": Kind = 3; break;
					case "end": Kind = 4; break;
					default: Kind = -1; break;
				};
				switch (Kind) {
					case 0: Can_be_public = true; Class_public = true; break;
					// After "private" or "protected", Can_be_public is false, so later routines
					// and fields are registered as non-public until "public" or "published".
					case 1: Can_be_public = false; Class_public = true;
						if (!Initialized) THIS.Do.M_Err(AL4_system.Localize_str[24 + C_Parser.First_localize_item_C_Parser]); 
						break;
					// Class_public turns false after a routine, so field lines that follow are not
					// passed to M_declare_field until the next visibility keyword.
					case 2: Class_public = false; 
						if (!Initialized) THIS.Do.M_Err(AL4_system.Localize_str[25 + C_Parser.First_localize_item_C_Parser]);
						THIS.Do.M_pascal_function_procedure(Procedure_kwd,true,Can_be_public);
						// A "virtual" or "override" directive still pending after the routine is
						// consumed along with its ";".
						if (AL4_system.ArrayContains(new string[] {"function","procedure"},Procedure_kwd) && THIS.Do.M_token("virtual"))
						{THIS.Do.M_Wait(";");break;};
						if (AL4_system.ArrayContains(new string[] {"function","procedure"},Procedure_kwd) && THIS.Do.M_token("override"))
						{THIS.Do.M_Wait(";");break;};
						break;
					case 3: THIS.Do.M_pascal_property(); break;
					case 4: 
						// Only a structure needs the closing " ."; a class line gets nothing
						// appended here.
						if (Made_structure)
							((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + " ."); 
						THIS.Do.M_Wait(";"); THIS.Do.M_Fin();
						return;
					default:
						// When the field branch is skipped, the identifier stays consumed and the
						// rest of that line is not parsed by this method.
						if (Class_public) {
							((C_Parser)THIS.hard_link.Obj.write).F_Pos = Super_pos;
							THIS.Do.M_declare_field(Initialized,Can_be_public);
						};
						break;
				};
				if (THIS.Do.M_End_of_line()) THIS.Do.M_Fin();
			};
		}
		/// <summary>
		/// Registers a routine's first scanned name in F_all_fun, reporting an error if that name
		/// is already listed, then skips its parameters, return type and directives.
		/// </summary>
		public virtual void M_pascal_function_procedure(string X_Keyw, Boolean X_Is_method, Boolean X_Is_public)
		{
			var Fname = new DynAStr();
			System.Int64 I = 0;
			AL4.Ref_obj Function_decl = C_Parser.St_function_decl.New();
			try {
				Fname.Delete_range(0,2147483647);
				THIS.Do.M_scan_pascal_names(Fname);
				// The duplicate check compares only Fname[0] against each earlier entry, and the
				// error cites the line of the earlier one.
				System.Int64 Last = ((C_Parser)THIS.hard_link.Obj).F_all_fun.Count - 1;
				Last++; for (I = 0; I < Last; I++)
				{ if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					if (((C_Parser.St_function_decl)((C_Parser)THIS.hard_link.Obj).F_all_fun.get_obj((int)I).Obj).f_Name.Equals(Fname.get_str(0))) {
						THIS.Do.M_Err(AL4_system.Localize_str[26 + C_Parser.First_localize_item_C_Parser] + " " + 
							AL4_system.Str((double)((C_Parser.St_function_decl)((C_Parser)THIS.hard_link.Obj).F_all_fun.get_obj((int)I).Obj).f_Line) + ")");
					};
				};
				// Function_decl is given a fresh instance, and F_all_fun receives a clone, so
				// discarding Function_decl in finally does not remove the registered entry.
				AL4_object.Object_assign_hard(ref Function_decl,C_Parser.St_function_decl.New().Obj);
				((C_Parser.St_function_decl)Function_decl.Obj.write).f_Name = Fname.get_str(0);
				((C_Parser.St_function_decl)Function_decl.Obj.write).f_Line = ((C_Parser)THIS.hard_link.Obj).F_Line;
				((C_Parser.St_function_decl)Function_decl.Obj.write).f_Is_method = X_Is_method;
				((C_Parser.St_function_decl)Function_decl.Obj.write).f_Is_public = X_Is_public;
				((C_Parser)THIS.hard_link.Obj.write).F_all_fun.Add(((AL4.Structure_any)((AL4.Structure_any)Function_decl.Obj).Clone().Obj).Clone());
				// A parameter list that runs past this line is followed to the next line
				// containing ")", then the cursor skips to and consumes that ")".
				if (THIS.Do.M_Symbol("(")) {
					if (")".Length > 0 && THIS.Do.M_Rest_of_line().IndexOf(")") < 0) {
						THIS.Do.M_go_to_line_containing(")");
					};
					THIS.Do.M_Skip_to(")");
					THIS.Do.M_Symbol(")");
				};
				// A return type is read and dropped; a "{@ ... }" annotation after it is skipped
				// as well.
				if (THIS.Do.M_Symbol(":")) {THIS.Do.M_Ident();
					if (THIS.Do.M_Symbol("{@") ) { THIS.Do.M_Skip_to("}"); THIS.Do.M_Wait("}");
					};
				};
				THIS.Do.M_Wait(";"); 
				// Only one of "virtual" or "override" is consumed here.
				if (THIS.Do.M_token("virtual")) {THIS.Do.M_Wait(";");}
				else if (THIS.Do.M_token("override")) {THIS.Do.M_Wait(";");};
				THIS.Do.M_Fin();

			} catch (OutOfMemoryException e) 
			{AL4_system.Any_exception(e);
				if (AL4_system.Recursion_counter > 1) throw;
			}
			finally
			{
				Fname.Clear();
				Function_decl.Discard_struct();
			};
		}
		/// <summary>
		/// Turns "property name[idx: integer]: type read getter write setter;" into a METHOD line
		/// with an optional index parameter, plus a second setter METHOD when a writer is given.
		/// </summary>
		public virtual void M_pascal_property()
		{
			var Whole = new DynAStr();
			string PPar_name = "";
			string PType = "";
			string TConv = "";
			string SPutter = "";
			string SGetter = "";
			try {
				Whole.Delete_range(0,2147483647);
				THIS.Do.M_scan_pascal_names(Whole);
				// An index parameter must be declared as integer and is emitted as "INT idx".
				if (THIS.Do.M_Symbol("[")) {
					PPar_name = THIS.Do.M_Ident();
					THIS.Do.M_Wait(":"); THIS.Do.M_Wait("integer"); THIS.Do.M_Wait("]");
				};
				THIS.Do.M_Wait(":"); 
				PType = THIS.Do.M_scan_pascal_type();
				TConv = THIS.Do.M_type_convert(PType);
				// "read" is required, and "write" is optional.
				THIS.Do.M_Wait("read"); SGetter = THIS.Do.M_Ident();
				if (THIS.Do.M_Symbol("write")) SPutter = THIS.Do.M_Ident();
				THIS.Do.M_Wait(";");
				((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,"METHOD " + C_Text_parser.M_Whole_name_of(Whole));
				if (!"".Equals(PPar_name)) ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "(INT " + PPar_name + ")");
				((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + 
					" ==> " + TConv + " := " + SGetter + " .");
				// The setter is appended after a CRLF on the same output entry, named "__write_"
				// plus the first scanned name, taking the converted type as "Value|_to_set".
				if (!"".Equals(SPutter)) {
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + '\r' + '\n' + 
						"METHOD __write_" + Whole.get_str(0) + "(");
					if (!"".Equals(PPar_name)) ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + "INT " + PPar_name + ",");
					((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + 
						TConv + " Value|_to_set), SETTER FOR " + Whole.get_str(0) + " : " + SPutter + " = Value .");
				};

			} finally{ Whole.Clear(); }
			;
		}
		/// <summary>
		/// Moves F_Line to each following line with F_Pos 0 and stops on the first that contains
		/// X_S; if none does, the cursor is left on the last source line.
		/// </summary>
		public virtual void M_go_to_line_containing(string X_S)
		{
			System.Int64 I = 0;
			System.Int64 First_line = ((C_Parser)THIS.hard_link.Obj).F_Line + 1;
			System.Int64 Last_line = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
			Last_line++; for (I = First_line; I < Last_line; I++)
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				((C_Parser)THIS.hard_link.Obj.write).F_Line = I;
				((C_Parser)THIS.hard_link.Obj.write).F_Pos = 0;
				// An empty X_S never matches, so the cursor then runs to the last line.
				if (X_S.Length > 0 && ((C_Parser)THIS.hard_link.Obj).F_Source.get_str((int)I).IndexOf(X_S) >= 0) {
					return;
				};
			};
		}
		/// <summary>
		/// Declares one field per call; for "a, b: integer;" it declares a now and leaves the
		/// cursor after the comma, so the caller's next iteration declares b.
		/// </summary>
		public virtual void M_declare_field(Boolean X_Is_class_unit, Boolean X_Is_public)
		{
			var Name = new DynAStr();
			try {
				Name.Delete_range(0,2147483647);
				THIS.Do.M_scan_pascal_names(Name);
				// The cursor is saved, moved to ":" for the shared type, then restored by the
				// nested finally blocks, line first and then position, even if M_declare_1_field
				// throws.
				if (THIS.Do.M_Symbol(",")) {
					System.Int64 RPl_ = ((C_Parser)THIS.hard_link.Obj).F_Pos;
					try{ System.Int64 RPn_ = ((C_Parser)THIS.hard_link.Obj).F_Line;
						try{ THIS.Do.M_Skip_to(":"); 
							THIS.Do.M_declare_1_field(X_Is_public,Name);
						} finally { ((C_Parser)THIS.hard_link.Obj.write).F_Line = RPn_;}
					} finally { ((C_Parser)THIS.hard_link.Obj.write).F_Pos = RPl_;}
					// Outside a parameter list, a CRLF is appended so the next name of the group
					// starts on its own output line.
					if (!((C_Parser)THIS.hard_link.Obj).F_in_param) ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str((int)((C_Parser)THIS.hard_link.Obj).F_Line,((C_Parser)THIS.hard_link.Obj).F_r.get_str((int)((C_Parser)THIS.hard_link.Obj).F_Line) + '\r' + '\n');
					return;
				};
				// A single name, or the last name of a group, is declared directly with the cursor
				// left after the declaration.
				THIS.Do.M_declare_1_field(X_Is_public,Name);

			} finally{ Name.Clear(); }
			;
		}

	};//Methods_C_Parser
}//namespace AL4_project
