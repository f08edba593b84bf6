/*
 * Writes Pascal source text into the generator's F_im string list for a generated class: factory
 * functions, NONE-instance accessors, constructors, destructors and Clone functions.
 * M_generate_fun_new first walks the type's F_Structures_ list and passes each entry to
 * M_generate_new_1obj, then writes the type's own NONE-related functions. For structures outside
 * class-function mode, M_generate_new_1obj also calls M_structure_Clone_function_implement. The
 * sign of the generator's F_kol and the X_Is_class_function flag pick the output shape: with F_kol
 * >= 0, some names gain an "o" or "P" prefix and several New_instance headers and bodies are left
 * out. Both generation methods point F_generating_class at the type being written and restore the
 * earlier value in a finally block, so the outer caller's class is intact afterwards.
 */
namespace AL4_project
{
using System;
using System.Linq;
using AL4;

public partial class Methods_C_Generator : AL4.Methods_AL4_object
{
	
	// ------------------------------------------ to declare AL4 class as Delphi class:

	public virtual void M_generate_fun_new(AL4.Ref_obj X_C, bool X_Is_class_function)
	{
	// --------------------------------------------------------
	// constructors to create struct or object instance by generated class
		AL4.Ref_obj ret_obj = C_Type.NoneObj_C_Type.hard_link;
		
		// Set when a function header is skipped, so the matching begin/end body is skipped with
		// it.
		bool inconstructor = false;
		// The outer try/finally releases ret_obj on every exit path, including the OutOfMemory
		// return and a rethrow.
		try
		{
		try
		{
		
		int n, i;
		// n is read once, before the loop. ret_obj keeps a hard reference to the structure being
		// generated until the next assignment or the final release.
		for(n = ((C_Type)X_C.Obj).F_Structures_.Count, i = 0; i < n; i++)
		{
			AL4.AL4_object.Object_assign_hard(ref ret_obj, ((C_Type)X_C.Obj).F_Structures_.get_obj(i).Obj);
			// Each iteration uses one unit of the global activity budget. Once the budget drops
			// below zero, check_long_operation runs, so long loops hit that check at intervals.
			if((--AL4.AL4_system.global_activity_counter) < 0)
			{
				AL4.AL4_system.check_long_operation();
			}
			// Structure output is written before X_C's own NONE functions, so in F_im every
			// structure's functions come ahead of its owning class's.
			THIS.Do.M_generate_new_1obj(X_C, ret_obj, X_Is_class_function);
		}
		
		AL4.Ref_obj generating_class = C_Type.NoneObj_C_Type.hard_link;
		// The current generating class is saved here and written back at 181, whether the block
		// ends normally or throws.
		AL4.AL4_object.Object_assign_hard(ref generating_class, ((C_Generator)THIS.hard_link.Obj).F_generating_class.Obj);
		try
		{
		AL4.AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_generating_class, X_C.Obj); // to let generate NONE consants for started class
  
		// When the type needs no NONE, nothing below is written except two comment lines, and
		// those only when F_kol < 0.
		if(THIS.Do.M_do_need_none(X_C))
		{
			// ---------------------------------------------------------------------
			// methods to get NONE instance for started class
			if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
			{
				// With F_kol >= 0 in class-function mode, no New_instance header is written, and
				// the flag suppresses its body at 72.
				if(X_Is_class_function)
				{
					// skip
					inconstructor = true;
				}
				else
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + ((C_Type)X_C.Obj).F_Final_name + "_New_instance: Ref_obj;");
				}
			}
			else
			{
				// With F_kol < 0, the class-function form uses "Name.New_instance" and the plain
				// form uses "Name_New_instance". The brace text is a Pascal comment marking which
				// branch wrote the line.
				if(X_Is_class_function)
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("class function " + ((C_Type)X_C.Obj).F_Final_name + ".New_instance: Ref_obj; {jj}");
				}
				else
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + ((C_Type)X_C.Obj).F_Final_name + "_New_instance: Ref_obj;");
				}
			}
			// The body is built on one F_im line by appending to the last entry. For final name
			// Foo: "begin {CC} Result := unitFoo.New_Foo.hard_link; end;".
			if(!inconstructor)
			{
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("begin {CC}");
				((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + " Result := unit" + ((C_Type)X_C.Obj).F_Final_name);
				((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + ".New_" + ((C_Type)X_C.Obj).F_Final_name + ".hard_link;");
				((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + " end;");
			}
			
			// The None_obj_instance header is always written here. There are four variants: "class
			// function X." or "function X_", with an "o" prefix when F_kol >= 0. For example, Foo
			// with F_kol = -1 in plain mode gives "function Foo_None_obj_instance: Ref_obj;
			// {hh2}".
			if(X_Is_class_function)
			{
				if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("class function " + "o" + ((C_Type)X_C.Obj).F_Final_name + ".None_obj_instance: Ref_obj; {ii}");
				}
				else
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("class function " + ((C_Type)X_C.Obj).F_Final_name + ".None_obj_instance: Ref_obj; {hh}");
				}
			}
			else
			{
				if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + "o" + ((C_Type)X_C.Obj).F_Final_name + "_None_obj_instance: Ref_obj; {ii2}");
				}
				else
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + ((C_Type)X_C.Obj).F_Final_name + "_None_obj_instance: Ref_obj; {hh2}");
				}
			}
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add("begin {DD}");
			((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + " Result := NoneObj_" + ((C_Type)X_C.Obj).F_Final_name + ".hard_link;");
			((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + " end;");
			
			// NONE_base_obj is written only when the type has a base. It returns the base type's
			// NoneObj_ variable as an AL4_object, without ".hard_link".
			if(!AL4.AL4_system.Is_none(((C_Type)X_C.Obj).F_Base_))
			{
				if(X_Is_class_function)
				{
					if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
					{
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add("class function " + "o" + ((C_Type)X_C.Obj).F_Final_name + ".NONE_base_obj: AL4_object; {gg}");
					}
					else
					{
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add("class function " + ((C_Type)X_C.Obj).F_Final_name + ".NONE_base_obj: AL4_object; {ff}");
					}
				}
				else
				{
					if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
					{
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + "o" + ((C_Type)X_C.Obj).F_Final_name + "_NONE_base_obj: AL4_object; {gg}");
					}
					else
					{
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + ((C_Type)X_C.Obj).F_Final_name + "_NONE_base_obj: AL4_object; {ff}");
					}
				}
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("begin ");
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add('\t' + "Result := NoneObj_" + ((C_Type)((C_Type)X_C.Obj).F_Base_.Obj).F_Final_name + ";");
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("end;");
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
			}
			
			// Reset because the New_instance section above may have left the flag true.
			inconstructor = false;
			// Same selection as at 48, now for the Noneclass_ factory. With F_kol >= 0 in
			// class-function mode, neither header nor body is written.
			if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
			{
				if(X_Is_class_function)
				{
					// skip
					inconstructor = true;
				}
				else
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + "Noneclass_" + ((C_Type)X_C.Obj).F_Final_name + "_New_instance: Ref_obj; {ee2kol}");
				}
			}
			else
			{
				if(X_Is_class_function)
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("class function " + "Noneclass_" + ((C_Type)X_C.Obj).F_Final_name + ".New_instance: Ref_obj; {ee}");
				}
				else
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + "Noneclass_" + ((C_Type)X_C.Obj).F_Final_name + "_New_instance: Ref_obj; {ee2}");
				}
			}
			
			if(!inconstructor)
			{
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add(" begin {EE}");
				((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + " Result := unit" + ((C_Type)X_C.Obj).F_Final_name);
				((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + ".New_Noneclass_" + ((C_Type)X_C.Obj).F_Final_name + ".hard_link;");
				((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + " end;");
			}
		}
		else
		{
			// With F_kol >= 0, nothing at all is written for a class that needs no NONE.
			if(((C_Generator)THIS.hard_link.Obj).F_kol < 0)
			{
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("// class " + ((C_Type)X_C.Obj).F_Names.get_str(0) + " does not need NONE, skip declaring:");
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("// class function " + ((C_Type)X_C.Obj).F_Final_name + ".New_instance");
			}
		}
		
		}
		finally
		{
		// Restores the generating class saved at 37, even when an exception leaves the block.
		AL4.AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_generating_class, generating_class.Obj);
		}
		}
		catch(OutOfMemoryException x)
		{
			// Out-of-memory is reported through Any_exception. It is rethrown only when
			// Recursion_counter > 1; otherwise the method returns and keeps whatever lines F_im
			// already holds.
			AL4.AL4_system.Any_exception(x);
			// ignore memory overflow in auxiliary methods
			if(AL4.AL4_system.Recursion_counter > 1)
			{
				throw;
			}
			return; 
		}
		}
		finally
		{
			// Releases the hard reference to the last structure visited, or to the initial NONE
			// object if the list was empty.
			ret_obj.Ref_dec_hard();
		}
		
	}
	
	/// <summary>
	/// Writes the functions for one structure or class X_obj owned by X_C. Bodies reference the
	/// unit named after X_C but the functions named after X_obj.
	/// </summary>
	public virtual void M_generate_new_1obj(AL4.Ref_obj X_C, AL4.Ref_obj X_obj, bool X_Is_class_function)
	{
	// --------------------------------------------------------
	// constructors to create struct or object instance by generated class
		
		bool inconstructor = false;
		// Holds a hard reference to the field currently being handled by the destructor loop.
		AL4.Ref_obj ret_obj = C_Var.NoneObj_C_Var.hard_link;
		
		try
		{
		try
		{
		
		// Structures whose final name starts with "s" get no functions at all. The same "s" test
		// elsewhere makes such structures copied by value in Clone and skipped by Ref_dec_hard in
		// Destroy.
		if(((C_Type)X_obj.Obj).F_Kind == 6/*STRUCTURE*/ && "s".Equals(AL4.AL4_system.Single_symbol(((C_Type)X_obj.Obj).F_Final_name, 0)))
		{
			// This exit runs before F_generating_class is changed, so only the outer finally takes
			// effect.
			return;
		}	
		
		AL4.Ref_obj generating_class = C_Type.NoneObj_C_Type.hard_link;
		AL4.AL4_object.Object_assign_hard(ref generating_class, ((C_Generator)THIS.hard_link.Obj).F_generating_class.Obj);
		try
		{
		AL4.AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_generating_class, X_obj.Obj); // to process fields for generating method
		
		// ---------------------------------------------------------------------
		// methods to declare class instance for DelphiCompiled generated C_object
		if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
		{
			// A New_instance header is written only when F_kol < 0 in class-function mode; both
			// other cases set the flag and skip the body.
			inconstructor = true;
		}
		else if(X_Is_class_function)
		{
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add("class function " + ((C_Type)X_obj.Obj).F_Final_name + ".New_instance: Ref_obj; {dd}");
		}
		else
		{
			inconstructor = true;
		}
		// Uses X_C for the unit and X_obj for the factory. For X_C "Main" and X_obj "Pt", the body
		// is "Result := unitMain.New_Pt.hard_link;".
		if(!inconstructor)
		{
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add("begin");
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add('\t' + "Result := unit" + ((C_Type)X_C.Obj).F_Final_name + ".New_" + ((C_Type)X_obj.Obj).F_Final_name + ".hard_link;");
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add("end;");
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
		}
		
		// Clone is written only for structures outside class-function mode. It goes between the
		// New_instance and None_obj_instance output.
		if(((C_Type)X_obj.Obj).F_Kind == 6/*STRUCTURE*/ && !X_Is_class_function)
		{
			THIS.Do.M_structure_Clone_function_implement(X_C, X_obj);
		}
		
		//---------------------------------------------------------
		
		if(X_Is_class_function)
		{
			// None_obj_instance is always written for X_obj. F_kol only changes the trailing tag,
			// and X_Is_class_function chooses "X." or "X_" naming.
			if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
			{
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("class function " + ((C_Type)X_obj.Obj).F_Final_name + ".None_obj_instance: Ref_obj; {cc}");
			}
			else
			{
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("class function " + ((C_Type)X_obj.Obj).F_Final_name + ".None_obj_instance: Ref_obj; {bb}");
			}
		}
		else
		{
			if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
			{
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + ((C_Type)X_obj.Obj).F_Final_name + "_None_obj_instance: Ref_obj; {cc2}");
			}
			else
			{
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + ((C_Type)X_obj.Obj).F_Final_name + "_None_obj_instance: Ref_obj; {bb2}");
			}
		}
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("begin");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add('\t' + "Result := NoneObj_" + ((C_Type)X_obj.Obj).F_Final_name + ".hard_link;");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("end;");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
		
		
		// Reset because the New_instance section may have left the flag true.
		inconstructor = false;
		if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
		{
			inconstructor = true;
		}
		else if(X_Is_class_function)
		{
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add("class function " + "Noneclass_" + ((C_Type)X_obj.Obj).F_Final_name + ".New_instance: Ref_obj; {aa}");
		}
		else
		{
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + "Noneclass_" + ((C_Type)X_obj.Obj).F_Final_name + "_New_instance: Ref_obj; {aa2}");
		}
		if(!inconstructor)
		{
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add(" begin");
			((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + " Result := unit" + ((C_Type)X_C.Obj).F_Final_name);
			((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + ".New_Noneclass_" + ((C_Type)X_obj.Obj).F_Final_name + ".hard_link;");
			((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + " end;");
		}
		
		// Class-function mode ends here with no Create or Destroy. The inner finally still
		// restores F_generating_class.
		if(X_Is_class_function)
		{
			return;
		}
		
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("constructor " + ((C_Type)X_obj.Obj).F_Final_name + ".Create;");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add(" begin");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  inherited;");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add(" end;");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
		
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("destructor " + ((C_Type)X_obj.Obj).F_Final_name + ".Destroy;");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add(" begin");
		
		// -------------------------
		// call free to fields which are arrays	
		int n, i;
		// Builds the Destroy body, writing at most one cleanup line per field.
		for(n = ((C_Type)X_obj.Obj).F_Field.Count, i = 0; i < n; i++)
		{
			AL4.AL4_object.Object_assign_hard(ref ret_obj, ((C_Type)X_obj.Obj).F_Field.get_obj(i).Obj);
			if((--AL4.AL4_system.global_activity_counter) < 0)
			{
				AL4.AL4_system.check_long_operation();
			}
			
			// Fixed fields whose size text starts with "{" get no cleanup line.
			if(!(((C_Var)ret_obj.Obj).F_Is_fixed && "{".Equals(AL4.AL4_system.Single_symbol(((C_Var)ret_obj.Obj).F_Size_n, 0))))
			{
				// Fixed fields of scalar kinds (the same INT, REAL, BOOL and ENUM codes used in
				// the Clone switch) also need no cleanup.
				if(!(((C_Var)ret_obj.Obj).F_Is_fixed && AL4.AL4_system.ArrayContains(new byte[]{1/*INT*/, 2/*REAL*/, 0/*BOOL*/, 4/*ENUM*/}, ((C_Type)((C_Var)ret_obj.Obj).F_Type_.Obj).F_Kind)))
				{
					// The array test comes before the kind tests, so an array field is freed with
					// .Free whatever its element type.
					if(((C_Var)ret_obj.Obj).F_Is_array)
					{
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(4) + ((C_Var)ret_obj.Obj).F_Final_name + ".Free;");
					}
					else if(AL4.AL4_system.ArrayContains(new byte[]{5/*CLASS*/, 6/*STRUCTURE*/}, ((C_Type)((C_Var)ret_obj.Obj).F_Type_.Obj).F_Kind) && !"s".Equals(AL4.AL4_system.Single_symbol(((C_Type)((C_Var)ret_obj.Obj).F_Type_.Obj).F_Final_name, 0)))
					{
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(4) + ((C_Var)ret_obj.Obj).F_Final_name + ".Ref_dec_hard();");
					}
					else if(((C_Type)((C_Var)ret_obj.Obj).F_Type_.Obj).F_Kind == 3/*STR*/)
					{
						// String fields are cleared with '' when F_kol >= 0, freed when F_FPC is
						// set, and otherwise get no line.
						if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
						{
							((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(4) + ((C_Var)ret_obj.Obj).F_Final_name + " := '';");
						}
						else if(((C_Generator)THIS.hard_link.Obj).F_FPC)
						{
							((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(4) + ((C_Var)ret_obj.Obj).F_Final_name + ".Free;");
						}
					}
				}
			}
			
			
		}
		
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  inherited;");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("end;");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("");
		
		}
		finally
		{
			// Restores the generating class saved at 221, also on the early return at 307.
			AL4.AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_generating_class, generating_class.Obj);
		}
		}
		catch(OutOfMemoryException x)
		{
			// Same out-of-memory policy as at 186: report, then rethrow only when
			// Recursion_counter > 1.
			AL4.AL4_system.Any_exception(x);
			// ignore memory overflow in auxiliary methods
			if(AL4.AL4_system.Recursion_counter > 1)
			{
				throw;
			}
			return; 
		}
		}
		finally
		{
			// Releases the hard reference to the last field visited.
			ret_obj.Ref_dec_hard();
		}
		
	}
	
	/// <summary>
	/// Writes a Pascal Clone function for structure X_obj. It creates a new instance and copies
	/// each field into it according to the field's kind. The method runs while M_generate_new_1obj
	/// has F_generating_class set to X_obj.
	/// </summary>
	public virtual void M_structure_Clone_function_implement(AL4.Ref_obj X_C, AL4.Ref_obj X_obj)
	{
		
		string p = "";
		AL4.Ref_obj t_field = C_Var.NoneObj_C_Var.hard_link;
		
		try
		{
		try
		{
		
		// With F_kol >= 0, the local ret is typed "P" plus the name and built with New_Name.
		// Otherwise ret is a class cast, for example "ret := Foo(Foo.New_instance().Obj);".
		if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
		{
			p = "P"; // THE pointer of the structure
		}
		
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("function " + ((C_Type)X_obj.Obj).F_Final_name + ".Clone(): Ref_obj; {AA}");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("var ret: " + p + ((C_Type)X_obj.Obj).F_Final_name + ";");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("begin");
		
		if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
		{
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  ret := New_" + ((C_Type)X_obj.Obj).F_Final_name + ";");
		}
		else
		{
			((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  ret := " + p + ((C_Type)X_obj.Obj).F_Final_name + "(" + ((C_Type)X_obj.Obj).F_Final_name + ".New_instance().Obj);");
		}
		
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("//------------------------ fields:");
		int n, i;
		// Writes one or two copy lines per field, depending on the field's flags and kind.
		for(n = ((C_Type)X_obj.Obj).F_Field.Count, i = 0; i < n; i++)
		{
			AL4.AL4_object.Object_assign_hard(ref t_field, ((C_Type)X_obj.Obj).F_Field.get_obj(i).Obj);
			if((--AL4.AL4_system.global_activity_counter) < 0)
			{
				AL4.AL4_system.check_long_operation();
			}
			// Fixed is tested first, so a fixed field is always copied by plain assignment,
			// whatever its kind or array flag.
			if(((C_Var)t_field.Obj).F_Is_fixed)
			{
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    ret." + ((C_Var)t_field.Obj).F_Final_name + " := " + ((C_Var)t_field.Obj).F_Final_name + "; {2}");
			}
			else if(((C_Var)t_field.Obj).F_Is_array)
			{
				// The array in the new instance is freed before it is replaced with Clone_array of
				// the source. Only the Free call syntax depends on F_kol.
				if(((C_Generator)THIS.hard_link.Obj).F_kol >= 0)
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    ret." + ((C_Var)t_field.Obj).F_Final_name + ".Free;");
				}
				else
				{
					((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    ret." + ((C_Var)t_field.Obj).F_Final_name + ".Free();");
				}
				((C_Generator)THIS.hard_link.Obj.write).F_im.Add("    ret." + ((C_Var)t_field.Obj).F_Final_name + " := " + ((C_Var)t_field.Obj).F_Final_name + ".Clone_array(); {1}");
			}
			else
			{
				// Field type kinds not listed below produce no copy line.
				switch(((C_Type)((C_Var)t_field.Obj).F_Type_.Obj).F_Kind)
				{
					case 1/*INT*/: 
					case 2/*REAL*/: 
					case 0/*BOOL*/: 
					case 4/*ENUM*/: 
						((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "ret." + ((C_Var)t_field.Obj).F_Final_name + " := " + ((C_Var)t_field.Obj).F_Final_name + ";");
						break;
					// With F_FPC, strings are copied through Assign_str; otherwise by plain
					// assignment.
					case 3/*STR*/:
						if(((C_Generator)THIS.hard_link.Obj).F_FPC)
						{
							((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "ret." + ((C_Var)t_field.Obj).F_Final_name + ".Assign_str(" + ((C_Var)t_field.Obj).F_Final_name + ");");
						}
						else
						{
							((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "ret." + ((C_Var)t_field.Obj).F_Final_name + " := " + ((C_Var)t_field.Obj).F_Final_name + ";");
						}
						break;
					// The call opens on one line and its arguments are appended to that same line.
					// The result reads "Object_assign_hard(ret.f, f.Obj);", or the weak form when
					// M_Is_weak holds.
					case 5/*CLASS*/:
						if(((C_Var)t_field.Obj).Do.M_Is_weak())
						{
							((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "Object_assign_weak(");
						}
						else
						{
							((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "Object_assign_hard(");
						}
						((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count - 1) + "ret." + ((C_Var)t_field.Obj).F_Final_name + ", " + ((C_Var)t_field.Obj).F_Final_name + ".Obj);");
						break;
					case 6/*STRUCTURE*/:
						// Structures named with a leading "s" are copied by value. For all others,
						// ret's reference is released first and then replaced by a Clone of the
						// source taken through a Structure_any cast.
						if("s".Equals(AL4.AL4_system.Single_symbol(((C_Type)((C_Var)t_field.Obj).F_Type_.Obj).F_Final_name, 0)))
						{
							((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "ret." + ((C_Var)t_field.Obj).F_Final_name + " := " + "" + ((C_Var)t_field.Obj).F_Final_name + ";");
						}
						else
						{
							((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "ret." + ((C_Var)t_field.Obj).F_Final_name + ".Ref_dec_hard();");
							((C_Generator)THIS.hard_link.Obj.write).F_im.Add(C_Generator.M_sp(12) + "ret." + ((C_Var)t_field.Obj).F_Final_name + " := " + "Structure_any(" + ((C_Var)t_field.Obj).F_Final_name + ".Obj).Clone(); {BB}");
						}					
						break;	
				}
			}
		}
		
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("  Result := ret.hard_link;");
		((C_Generator)THIS.hard_link.Obj.write).F_im.Add("end;");
		
		}
		catch(OutOfMemoryException x)
		{
			// Same out-of-memory policy as the other two methods. On the quiet return, the Clone
			// text in F_im is left without its closing lines.
			AL4.AL4_system.Any_exception(x);
			// ignore memory overflow in auxiliary methods
			if(AL4.AL4_system.Recursion_counter > 1)
			{
				throw;
			}
			return; 
		}
		}
		finally
		{
			// Releases the hard reference to the last field visited.
			t_field.Ref_dec_hard();
		}
		
	}
}
}
