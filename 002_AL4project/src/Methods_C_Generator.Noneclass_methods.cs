/*
 * Emits stub method bodies for a "none" class into the implementation lines F_im, and switches the
 * compiler's current class while one class unit is generated. M_generate_noneclass_methods
 * recurses up the base chain first, so ancestor methods come before the type's own. Each emitted
 * method is qualified by the top type's name and only returns a none value. Writes go through
 * THIS.write while reads of the last line go through THIS.
 */
using System;
using AL4;
using AL4_project;
using C_Compiler = AL4_project.C_Compiler;
using C_Type = AL4_project.C_Type;
using C_Var = AL4_project.C_Var;
using C_Fun = AL4_project.C_Fun;
using C_Generator = AL4_project.C_Generator;

namespace AL4_project {
// c_class Methods_C_Generator
public partial class Methods_C_Generator : Methods_AL4_object { // _auto

// --- Spec functions --- //

// --- Methods --- //

// ----------------------- // ----------------------- //

// generate none class methods
public virtual void M_generate_noneclass_methods(Ref_obj X_C, Ref_obj X_Top)
{ if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
	// The counter is raised only after the depth check, so a guard throw leaves it unchanged; the
	// finally block undoes this increment.
	AL4_system.Recursion_counter++;
	// Both hard links start at the none objects and are released in finally.
	Ref_obj X_F = C_Fun.NoneObj_C_Fun.hard_link;
	Ref_obj X_P = C_Var.NoneObj_C_Var.hard_link;
	bool V_small = false;
	try
	{ // if do not know how to generate then return
	// Types the generator cannot handle produce no lines at all.
	if (!THIS.Do.M_do_need_none(X_C))
	{ return;
	}

	// index ADD method begin
	((C_Generator)THIS.write).F_im.Add ("");
	((C_Generator)THIS.write).F_im.Add ("// methods of oNoneclass_" + ((C_Type)X_Top.Obj).F_Final_name + " // NoneClass_" + ((C_Type)X_C.Obj).F_Final_name);// begin

	// process base class

	if (!AL4_system.Is_none (((C_Type)X_C.Obj).F_Base_) )
	{
		// Recursion keeps X_Top, so inherited methods are emitted under the top type's Noneclass
		// name, and only the root base emits Erase.
		THIS.Do.M_generate_noneclass_methods (((C_Type)X_C.Obj).F_Base_, X_Top) ;
	}
	else
	// erase for ancestor
	if(THIS.F_kol >= 0)
	{
		((C_Generator)THIS.write).F_im.Add ("procedure oNoneclass_" + ((C_Type)X_Top.Obj).F_Final_name + ".Erase; begin end;");
	}
	else
	{
		((C_Generator)THIS.write).F_im.Add ("procedure Noneclass_" + ((C_Type)X_Top.Obj).F_Final_name + ".Erase; begin end;");
	}

	// process class methods
	for (int i =((C_Type)X_C.Obj).F_Method.Count, F_i = 0; F_i < i; ++F_i)
	{
		// X_F is reassigned in place each pass, so one hard link serves every method.
		AL4_object.Object_assign_hard(ref(X_F), ((C_Type)X_C.Obj).F_Method.get_obj(F_i ).Obj);
		// Every processed method and param spends one unit of the global activity budget, and a
		// check runs once it drops below zero.
		if(--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation() ;

		// Skips none entries, methods named "-", overrides with an ancestor, static methods and
		// methods with overloads.
		if (!AL4_system.Is_none (X_F)
		&& !"-".Equals (((C_Fun)X_F.Obj).F_Final_name)
		&& AL4_system.Is_none (((C_Fun)X_F.Obj).F_Ancestor_)
		&& !(((C_Fun)X_F.Obj).F_Modifiers.get_bool (3/*STATIC*/) )
		&& ((C_Fun)X_F.Obj).F_Overloaded_.Count <= 0
		)
		{

		// A constructor or destructor is emitted only for the top type itself, not when it is
		// inherited from a base.
		if ((X_F.Obj != ((C_Type)X_C.Obj).F_Construct.Obj) && (X_F.Obj != ((C_Type)X_C.Obj).F_Destruct.Obj) || X_C.Obj == X_Top.Obj )
		{

		// index ADD method begin

		((C_Generator)THIS.write).F_im.Add ("");
		((C_Generator)THIS.write).F_im.Add ("");

		// A new empty line is filled piece by piece; the header starts with function when there is
		// a result, else procedure.
		if (!AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result) )
		{
		((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, "function ");
		}
		else
		{
		((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, "procedure ");
		}

		// Example for top type T, F_kol >= 0 and a method Clear with no params and no result: the
		// line grows to "procedure oNoneclass_T.Clear(); begin end;".
		if (THIS.F_kol >= 0)
		{
		((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, THIS.F_im.get_str(THIS.F_im.Count - 1) + "o");
		}
		((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, "" + THIS.F_im.get_str(THIS.F_im.Count - 1) + "Noneclass_" + ((C_Type)X_Top.Obj).F_Final_name + "." + ((C_Fun)X_F.Obj).F_Final_name + "(" );

		// process params
		for (int j =((C_Fun)X_F.Obj).F_Param.Count, F_j = 0; F_j < j; ++F_j)
		{
			// Each param is written as " <param>;", and the trailing separator is trimmed after
			// the loop.
			AL4_object.Object_assign_hard(ref(X_P), ((C_Fun)X_F.Obj).F_Param.get_obj(F_j ).Obj);
		if(--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation() ;

			// index ADD param begin
			((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, "" + THIS.F_im.get_str(THIS.F_im.Count - 1) + " " + THIS.Do.M_gen_param(X_P) + ";");
		}

		// process stored param
		if (((C_Fun)X_F.Obj).F_Modifiers.get_bool (14/*STORE*/) )
		{

			// generate stored param
			((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, "" + THIS.F_im.get_str(THIS.F_im.Count - 1) + " var " + ((C_Var)((C_Fun)X_F.Obj).F_Stored_param.Obj).F_Final_name + ": Integer;");
		}

		// remove ; from the end
		if (";".Equals (AL4_system.Single_symbol (THIS.F_im.get_str(THIS.F_im.Count - 1), THIS.F_im.get_str(THIS.F_im.Count - 1).Length - 1)) )
		{
		((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, AL4_system.Substring (THIS.F_im.get_str(THIS.F_im.Count - 1),0 , THIS.F_im.get_str(THIS.F_im.Count - 1).Length - 1 - 1));
		}

		// process parenthes and ;
		((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, "" + THIS.F_im.get_str(THIS.F_im.Count - 1) + ")");

		// generate return value type
		if (!AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result) )
		{
			// generate return value type
			((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, "" + THIS.F_im.get_str(THIS.F_im.Count - 1) + ": " + THIS.Do.M_result_type_name (X_F) );
		}
		((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, "" + THIS.F_im.get_str(THIS.F_im.Count - 1) + ";");

		// Headers shorter than 100 characters get the body on the same line; longer ones put "
		// begin " on a new line.
		if (THIS.F_im.get_str(THIS.F_im.Count - 1).Length < 100)
		{
			V_small = true;
		}

		// generate method begin
		if (V_small)
		{
			((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, "" + THIS.F_im.get_str(THIS.F_im.Count - 1) + " begin");
		}
		else
		{
			((C_Generator)THIS.write).F_im.Add (" begin ");
		}

		// return none value
		if (!AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result) )
		{
			((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, "" + THIS.F_im.get_str(THIS.F_im.Count - 1) + " RESULT := " + C_Generator.M_gen_none_val (((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_ ) + ";");
		}

		// generate method end

		((C_Generator)THIS.write).F_im.set_str ( ((C_Generator)THIS.write).F_im.Count - 1, "" + THIS.F_im.get_str(THIS.F_im.Count - 1) + " end;");
		}

		}
	} // methods
	} catch(OutOfMemoryException _cs_exp_var_0)
	{
			// Out of memory is reported, then rethrown while nested so outer calls unwind too, and
			// swallowed at the outermost level.
			AL4_system.Any_exception (_cs_exp_var_0);
		if (AL4_system.Recursion_counter > 1) throw;
		else return;

	} // try
	catch(TooDeepRecursionException _cs_exp_var_1)
	{
			// Too deep recursion is handled the same way: reported, rethrown when nested,
			// swallowed at the top.
			AL4_system.Any_exception (_cs_exp_var_1);
		if (AL4_system.Recursion_counter > 1) throw;
		else return;

	} // try

	finally
	{
	AL4_system.Recursion_counter--;
	// Releases the links taken for the last method and param.
	X_F.Ref_dec_hard();
	X_P.Ref_dec_hard();
    }
}

// ----------------------- // ----------------------- //

// generate class
public virtual bool M_generate_class(Ref_obj X_Class)
{ bool Result = false;

	// clear all files
	THIS.F_td.Clear();
	// All three output buffers start empty so that each class unit is generated from scratch.
	THIS.F_fd.Clear();
	THIS.F_im.Clear();

	// Saves the compiler's current class so that it can be restored afterwards.
	Ref_obj X_Save_class = C_Type.NoneObj_C_Type.hard_link;
	AL4_object.Object_assign_hard(ref(X_Save_class), ((C_Compiler)THIS.F_Comp.Obj).F_Current_class.Obj );
	try
	{
	// M_generate_class_unit and the methods it calls see X_Class as the current class.
	AL4_object.Object_assign_hard(ref(((C_Compiler)THIS.F_Comp.Obj.write).F_Current_class), X_Class.Obj);
	Result = THIS.Do.M_generate_class_unit(X_Class);

	} // try

	// restore current class
	finally
	{
	// Restores the saved class even when generation throws.
	AL4_object.Object_assign_hard(ref(((C_Compiler)THIS.F_Comp.Obj.write).F_Current_class), X_Save_class.Obj );
    }
	return Result;
}

// ----------------------- // ----------------------- //

} // c_class Methods_C_Generator



} // namespace AL4_project
