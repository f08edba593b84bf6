/*
 * Per-function helpers for a compiler's function objects: report diagnostics through the owning
 * parser, cache lowered names, hashes and the whole name, find the function's class, compiler,
 * first parameter type and linked methods, and resolve variable and operator names. Every read
 * goes through hard_link.Obj, while every field change goes through hard_link.Obj.write. Local
 * references live in Ref_obj slots set by Object_assign_hard and released with Ref_dec_hard in
 * finally blocks. Each loop decrements AL4_system.global_activity_counter and calls
 * check_long_operation once it drops below zero.
 */
using System;
using AL4;
namespace AL4_project
{
	public partial class Methods_C_Fun : Methods_AL4_object
	{
		/// <summary>
		/// Falls back to C_Fun.NoneObj_C_Fun when no object is attached, so callers never cast a
		/// null This_obj.
		/// </summary>
		public C_Fun THIS
		{
			get{ if (This_obj == null){ return C_Fun.NoneObj_C_Fun; } return(C_Fun)This_obj; }
		}
		public Methods_C_Fun(C_Fun obj_this) { This_obj = obj_this; }
		public Methods_C_Fun() { }
		/// <summary>
		/// Forwards the message to the Do helper of the parser held in F_Parse; M_warn and
		/// M_style_warn below do the same for their own levels.
		/// </summary>
		public virtual void M_err(string X_M)
		{
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(X_M);
			return ;
		}
	
		public virtual void M_warn(string X_M)
		{
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(X_M);
			return ;
		}
	
		public virtual void M_style_warn(string X_M)
		{
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Style_warn(X_M);
			return ;
		}
	
		/// <summary>
		/// Fills F_Names_low once with the lowered form of each entry of F_Names, in the same
		/// order; a non-empty list is taken as already filled and the method returns at once.
		/// </summary>
		public virtual void M_Provide_names_lowered()
		{
			string X_Name = "";
			try
			{
				if (((C_Fun)THIS.hard_link.Obj).F_Names_low.Count > 0) {  return ;  }
				long _forlimit = ((C_Fun)THIS.hard_link.Obj).F_Names.Count;
				for (long i = 0; i < _forlimit; i++) 
				{
					X_Name = ((C_Fun)THIS.hard_link.Obj).F_Names.get_str((int)(i));
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0) { AL4_system.check_long_operation(); }
					((C_Fun)THIS.hard_link.Obj.write).F_Names_low.Add(C_String_functions.M_Lower(X_Name));
				}
			}
			catch (OutOfMemoryException e1)
			{
				// After an OutOfMemoryException is reported, it is rethrown only when
				// Recursion_counter is above 1; otherwise the method returns with whatever part of
				// the list was built.
				AL4_system.Any_exception(e1);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
			}
		}
	
		/// <summary>
		/// F_whole_name works as a cache: a non-empty value is returned directly, otherwise it is
		/// built from F_Names by C_Text_parser.M_Whole_name_of and stored. If that builder yields
		/// an empty string, it runs again on each call.
		/// </summary>
		public virtual string M_Whole_name()
		{
			string Result = "";
			if (!("".Equals(((C_Fun)THIS.hard_link.Obj).F_whole_name)))
			{
				Result = ((C_Fun)THIS.hard_link.Obj).F_whole_name;
				return Result;
			}
		
			((C_Fun)THIS.hard_link.Obj.write).F_whole_name = C_Text_parser.M_Whole_name_of(((C_Fun)THIS.hard_link.Obj).F_Names);
		
			Result = ((C_Fun)THIS.hard_link.Obj).F_whole_name;
			return Result;
		}
	
		/// <summary>
		/// Builds F_hash_name on first use, one 32-bit hash per entry of F_Names cast to int, then
		/// returns the entry at X_Index. With no names the list stays empty, so the build is
		/// retried on each call. On a swallowed out-of-memory error the result is 0.
		/// </summary>
		public virtual long M_Hash_name(long X_Index)
		{
			long Result = 0;
			string Name = "";
			try
			{
				if (((C_Fun)THIS.hard_link.Obj).F_hash_name.Count == 0)
				{
					long _forlimit = ((C_Fun)THIS.hard_link.Obj).F_Names.Count;
					for (long i = 0; i < _forlimit; i++) 
					{
						Name = ((C_Fun)THIS.hard_link.Obj).F_Names.get_str((int)(i));
						if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0) { AL4_system.check_long_operation(); }
						((C_Fun)THIS.hard_link.Obj.write).F_hash_name.Add((int)C_Calc_hash.M_Calc_hash32(Name));
					}
				}
				Result = ((C_Fun)THIS.hard_link.Obj).F_hash_name.get_int((int)(X_Index));
				return Result;
			}
			catch (OutOfMemoryException e1)
			{
				AL4_system.Any_exception(e1);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return 0;
			}
		}
	
		/// <summary>
		/// Same as M_Hash_name, except each name is lowered before hashing, so "Foo" and "FOO" get
		/// the same value in F_hash_low.
		/// </summary>
		public virtual long M_Hash_low(long X_Index)
		{
			long Result = 0;
			string Name = "";
			try
			{
				if (((C_Fun)THIS.hard_link.Obj).F_hash_low.Count == 0)
				{
					long _forlimit = ((C_Fun)THIS.hard_link.Obj).F_Names.Count;
					for (long i = 0; i < _forlimit; i++) 
					{
						Name = ((C_Fun)THIS.hard_link.Obj).F_Names.get_str((int)(i));
						if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0) { AL4_system.check_long_operation(); }
						((C_Fun)THIS.hard_link.Obj.write).F_hash_low.Add((int)C_Calc_hash.M_Calc_hash32(C_String_functions.M_Lower(Name)));
					}
				}
				Result = ((C_Fun)THIS.hard_link.Obj).F_hash_low.get_int((int)(X_Index));
				return Result;
			}
			catch (OutOfMemoryException e1)
			{
				AL4_system.Any_exception(e1);
				if (AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return 0;
			}
		}
	
		/// <summary>
		/// True when the symbol at position 0 of the first name equals its upper-cased form (for
		/// example "Draw" gives true and "draw" gives false), or when modifier flag 11 is set.
		/// </summary>
		public virtual bool M_Is_public()
		{
			bool Result = false;
			Result = AL4_system.Single_symbol(((C_Fun)THIS.hard_link.Obj).F_Names.get_str(0), 0).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(((C_Fun)THIS.hard_link.Obj).F_Names.get_str(0), 0)));
			Result = Result || ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(11);
			return Result;
		}
	
		/// <summary>
		/// With modifier flag 3 set, the result is the type of the first entry of F_Param;
		/// otherwise it is the class from M_Class. Only the call result is followed by
		/// Ref_dec_hard, not the field read.
		/// </summary>
		public virtual Ref_obj M_First_param_type()
		{
			Ref_obj Result = C_Type.NoneObj_C_Type.hard_link;
			if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3))
			{
				AL4_object.Object_assign_hard(ref Result, ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj);
			}
			else
			{
		
				AL4_object.Object_assign_hard(ref Result, (THIS.Do.M_Class().Obj));
				Result.Ref_dec_hard();
		
			}
			return Result;
		}
	
		public virtual void M_Set_final_name(string X_New)
		{
			((C_Fun)THIS.hard_link.Obj.write).F_Final_name = X_New;
			return ;
		}
	
		/// <summary>
		/// Delegates to the compiler of the class returned by M_Class.
		/// </summary>
		public virtual Ref_obj M_Compiler()
		{
			Ref_obj Result = C_Compiler.NoneObj_C_Compiler.hard_link;
			AL4_object.Object_assign_hard(ref Result, (((C_Type)THIS.Do.M_Class().Obj).Do.M_Compiler().Obj));
			Result.Ref_dec_hard();
			return Result;
		}
	
		/// <summary>
		/// Walks the F_Ancestor_ chain starting at the direct ancestor and returns true at the
		/// first ancestor whose class lacks modifier flag 0. The step limit of all classes plus one
		/// ends a chain that loops back with false, as does reaching a none ancestor.
		/// </summary>
		public virtual bool M_Has_non_abstract_ancestor()
		{
			bool Result = false;
			Ref_obj Ancest = C_Fun.NoneObj_C_Fun.hard_link;
			try
			{
				AL4_object.Object_assign_hard(ref Ancest, ((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj);
				long _forlimit = (((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_All_classes.Count + 1);
				for (long j = 0; j < _forlimit; j++) 
				{
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0) { AL4_system.check_long_operation(); }
					if (AL4_system.Is_none(Ancest))
					{
						return Result;
					}
					if (!(((C_Type)((C_Fun)Ancest.Obj).Do.M_Class().Obj).F_Modifiers.get_bool((int)(0))))
					{
						Result = true;
						return Result;
					}
					AL4_object.Object_assign_hard(ref Ancest, ((C_Fun)Ancest.Obj).F_Ancestor_.Obj);
				}
				return Result;
			}
			finally
			{
				Ancest.Ref_dec_hard();
		
			}
		}
	
		/// <summary>
		/// Prefers the function's own F_Class_ and falls back to the F_Class_ of the parser in
		/// F_Parse.
		/// </summary>
		public virtual Ref_obj M_Class()
		{
			Ref_obj Result = C_Type.NoneObj_C_Type.hard_link;
			if (!AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Class_))
			{
				AL4_object.Object_assign_hard(ref Result, ((C_Fun)THIS.hard_link.Obj).F_Class_.Obj);
			}
			else
			{
		
				AL4_object.Object_assign_hard(ref Result, (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj));
			}
			return Result;
		}
	
		/// <summary>
		/// Takes the first-parameter type of entry 0 in F_Overloaded_ as the reference and returns
		/// true at the first later entry whose type is a different object. An empty list, or one
		/// whose types all match, gives false.
		/// </summary>
		public virtual bool M_Overloaded_differ_by_first_param()
		{
			bool Result = false;
			Ref_obj Ov = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj First_type = C_Type.NoneObj_C_Type.hard_link;
			try
			{
				if (((C_Fun)THIS.hard_link.Obj).F_Overloaded_.Count == 0)
				{
					return Result;
				}
				long _forlimit = ((C_Fun)THIS.hard_link.Obj).F_Overloaded_.Count;
				for (long i = 0; i < _forlimit; i++) 
				{
					AL4_object.Object_assign_hard(ref Ov, ((C_Fun)THIS.hard_link.Obj).F_Overloaded_.get_obj((int)(i)).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0) { AL4_system.check_long_operation(); }
					if (i == 0)
					{
		
						AL4_object.Object_assign_hard(ref First_type, (((C_Fun)Ov.Obj).Do.M_First_param_type().Obj));
						First_type.Ref_dec_hard();
		
					}
					else
					{
						if (((C_Fun)Ov.Obj).Do.M_First_param_type().Obj != First_type.Obj)
						{
							Result = true;
							return Result;
						}
					}
				}
				return Result;
			}
			finally
			{
				Ov.Ref_dec_hard();
				First_type.Ref_dec_hard();
			}
		}
	
		public virtual void M_Set_last_expr(Ref_obj X_E)
		{
			if (!AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Last_expr))
			{
				if (((C_Expr)((C_Fun)THIS.hard_link.Obj).F_Last_expr.Obj).F_At_line > ((C_Expr)X_E.Obj).F_At_line)
				{
					return ;
				}
				if (((C_Expr)((C_Fun)THIS.hard_link.Obj).F_Last_expr.Obj).F_At_line == ((C_Expr)X_E.Obj).F_At_line && ((C_Expr)((C_Fun)THIS.hard_link.Obj).F_Last_expr.Obj).F_At_pos > ((C_Expr)X_E.Obj).F_At_pos)
				{
					return ;
				}
			}
			// The expression is stored only when its operation code matches a wait flag that is
			// set: code 5 with F_Wait_var, 7 with F_Wait_field, 2 with F_Wait_fun.
			if ((((C_Expr)X_E.Obj).F_Operation == 5 && ((C_Fun)THIS.hard_link.Obj).F_Wait_var || ((C_Expr)X_E.Obj).F_Operation == 7 && ((C_Fun)THIS.hard_link.Obj).F_Wait_field || ((C_Expr)X_E.Obj).F_Operation == 2 && ((C_Fun)THIS.hard_link.Obj).F_Wait_fun))
			{
				AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_Last_expr, X_E.Obj);
			}
			return ;
		}
	
		/// <summary>
		/// Gives each constructed function a sequence number: the compiler's F_Total_fun is copied
		/// into F_Total_fn and then incremented, so with a counter of 4 this function gets 4 and
		/// the next one gets 5.
		/// </summary>
		public override void CONSTRUCT()
		{
			base.CONSTRUCT();
			((C_Fun)THIS.hard_link.Obj.write).F_Total_fn = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Total_fun;
			((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Total_fun = (((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Total_fun + 1);
		}
	
		/// <summary>
		/// Looks in local variables first. If none is found and modifier flag 3 is set, only the
		/// name "DATA" goes on to the fields. Otherwise fields are searched from the compiler's
		/// F_Current_class up through F_Base_, at most 1001 levels.
		/// </summary>
		public virtual Ref_obj M_Search_var(string X_Name, bool X_Case)
		{
			Ref_obj Result = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj C = C_Type.NoneObj_C_Type.hard_link;
			string Name_lower = "";
			Ref_obj V = C_Var.NoneObj_C_Var.hard_link;
			long _forlimit = (1000 + 1);
			try
			{
				AL4_object.Object_assign_hard(ref Result, (THIS.Do.M_Find_local_var(X_Name, X_Case).Obj));
				Result.Ref_dec_hard();
		
				if (!AL4_system.Is_none(Result))
				{
					return Result;
				}
				if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3) && !"DATA".Equals(X_Name))
				{
					return Result;
				}
				AL4_object.Object_assign_hard(ref C, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
				if (!X_Case)
				{
					Name_lower = C_String_functions.M_Lower(X_Name);
				}
				for (long i = 0; i < _forlimit; i++) 
				{
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0) { AL4_system.check_long_operation(); }
					if (AL4_system.Is_none(C))
					{
						break;
					}
					for (int _forlimit1 = ((C_Type)C.Obj).F_Field.Count, j = 0; j < _forlimit1; j++) 
					{
						AL4_object.Object_assign_hard(ref V, ((C_Type)C.Obj).F_Field.get_obj(j).Obj);
						if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0) { AL4_system.check_long_operation(); }
						// Cheap pre-filter on the symbol at position 0 of the field's first name;
						// the full list of names is checked only after it passes.
						if (AL4_system.Single_symbol(X_Name, 0).Equals(AL4_system.Single_symbol(((C_Var)V.Obj).F_Names.get_str(0), 0)) || !X_Case && AL4_system.Single_symbol(Name_lower, 0).Equals(C_String_functions.M_Lower(AL4_system.Single_symbol(((C_Var)V.Obj).F_Names.get_str(0), 0))))
						{
							if (!X_Case)
							{
								((C_Var)V.Obj).Do.M_Provide_names_lowered();
							}
							if ((!X_Case && ((C_Var)V.Obj).F_Names_low.IndexOf(Name_lower) >= 0) || (X_Case && ((C_Var)V.Obj).F_Names.IndexOf(X_Name) >= 0))
							{
								AL4_object.Object_assign_hard(ref Result, (V.Obj));
								// A "DATA" field found in a class with no F_Ending_lines is still
								// returned, but first an error is reported.
								if ("DATA".Equals(X_Name) && ((C_Type)C.Obj).F_Ending_lines.Count == 0)
								{
									((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[(int)(C_Fun.First_localize_item_C_Fun)]);
								}
								THIS.Do.M_Check_var_abandoned_deprecated(V);
								return Result;
							}
						}
					}
					AL4_object.Object_assign_hard(ref C, ((C_Type)C.Obj).F_Base_.Obj);
				}
				return Result;
			}
			finally
			{
				C.Ref_dec_hard();
				V.Ref_dec_hard();
			}
		}
	
		/// <summary>
		/// Modifier flag 6 on the variable raises an error and flag 5 a warning; both messages join
		/// localized text, the variable's first name and its F_Deprecate text. Both can fire for
		/// the same variable.
		/// </summary>
		public virtual void M_Check_var_abandoned_deprecated(Ref_obj X_V)
		{
			if (((C_Var)X_V.Obj).F_Modifier.get_bool((int)(6)))
			{
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[(int)(1 + C_Fun.First_localize_item_C_Fun)] + " " + ((C_Var)X_V.Obj).F_Names.get_str(0) + " " + AL4_system.Localize_str[(int)(2 + C_Fun.First_localize_item_C_Fun)] + ": " + ((C_Var)X_V.Obj).F_Deprecate);
			}
			if (((C_Var)X_V.Obj).F_Modifier.get_bool((int)(5)))
			{
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[(int)(3 + C_Fun.First_localize_item_C_Fun)] + " " + ((C_Var)X_V.Obj).F_Names.get_str(0) + " " + AL4_system.Localize_str[(int)(4 + C_Fun.First_localize_item_C_Fun)] + ": " + ((C_Var)X_V.Obj).F_Deprecate);
			}
			return ;
		}
	
		/// <summary>
		/// Warns at most once per function, and only when modifier flag 6 is set. No warning is
		/// given while the compiler's current function is a different function that also has flag
		/// 6.
		/// </summary>
		public virtual void M_Warn_about_deprecated()
		{
			string S = "";
			if (!((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(6))
			{
				return ;
			}
			if (((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj != THIS.hard_link.Obj && ((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj).F_Modifiers.get_bool(6))
			{
				return ;
			}
			if (((C_Fun)THIS.hard_link.Obj).F_Warned_about_deprecated)
			{
				return ;
			}
			((C_Fun)THIS.hard_link.Obj.write).F_Warned_about_deprecated = true;
			if (((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Do_not_show_platform_dependent && "platform".Length > 0 && C_String_functions.M_Lower(((C_Fun)THIS.hard_link.Obj).F_Deprecate).IndexOf("platform") >= 0)
			{
				return ;
			}
			// The localized prefix is chosen by whether the F_Deprecate text contains a space; the
			// message then ends with " -- " and the whole name.
			if (" ".Length > 0 && ((C_Fun)THIS.hard_link.Obj).F_Deprecate.IndexOf(" ") >= 0)
			{
				S = AL4_system.Localize_str[(int)(5 + C_Fun.First_localize_item_C_Fun)];
			}
			else
			{
		
				S = AL4_system.Localize_str[(int)(6 + C_Fun.First_localize_item_C_Fun)];
			}
			S = S + ": " + ((C_Fun)THIS.hard_link.Obj).F_Deprecate + " -- " + THIS.Do.M_Whole_name();
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(S);
			return ;
		}
	
		/// <summary>
		/// Scans the class's methods backwards from the one just before this function and returns
		/// the nearest one with a non-empty F_Overloaded_. When this function is first in the list,
		/// the loop does not run and none is returned.
		/// </summary>
		public virtual Ref_obj M_Overloaded_on_which_fun()
		{
			Ref_obj Result = C_Fun.NoneObj_C_Fun.hard_link;
			long Index = 0;
			long _forlimit = -1;
			Index = ((C_Type)THIS.Do.M_Class().Obj).F_Method.IndexOf(THIS.hard_link);
			for (long i = (Index - 1); i > _forlimit; i--) 
			{
				if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0) { AL4_system.check_long_operation(); }
				if (((C_Fun)((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj((int)(i)).Obj).F_Overloaded_.Count > 0)
				{
					AL4_object.Object_assign_hard(ref Result, (((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj((int)(i)).Obj));
					return Result;
				}
			}
			return Result;
		}
	
		/// <summary>
		/// The search starts from this function, or, when F_Overload_base_ is set, from the
		/// function M_Overloaded_on_which_fun finds. Each type in that node's F_Operator_classes_
		/// is asked in turn, and the first non-none match wins.
		/// </summary>
		public virtual Ref_obj M_Search_operator(byte X_Op, Ref_obj X_A, Ref_obj X_B)
		{
			Ref_obj Result = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj Node = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj Ct = C_Type.NoneObj_C_Type.hard_link;
			try
			{
				AL4_object.Object_assign_hard(ref Node, (THIS.hard_link.Obj));
				if (!AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Overload_base_))
				{
					AL4_object.Object_assign_hard(ref Node, (THIS.Do.M_Overloaded_on_which_fun().Obj));
					Node.Ref_dec_hard();
		
				}
				int _forlimit = ((C_Fun)Node.Obj).F_Operator_classes_.Count;
				for (int i = 0; i < _forlimit; i++) 
				{
					AL4_object.Object_assign_hard(ref Ct, ((C_Fun)Node.Obj).F_Operator_classes_.get_obj((int)(i)).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0) { AL4_system.check_long_operation(); }
					AL4_object.Object_assign_hard(ref Result, (((C_Type)Ct.Obj).Do.M_Search_operator(X_Op, X_A, X_B).Obj));
					Result.Ref_dec_hard();
		
					if (!AL4_system.Is_none(Result))
					{
						return Result;
					}
				}
				return Result;
			}
			finally
			{
				Node.Ref_dec_hard();
				Ct.Ref_dec_hard();
			}
		}
	
		/// <summary>
		/// Matches names case-sensitively against F_Names, or case-insensitively against lazily
		/// filled F_Names_low. On a hit, F_Count_ref is incremented.
		/// </summary>
		public virtual Ref_obj M_Find_local_var(string X_Name, bool X_Case)
		{
			Ref_obj Result = C_Var.NoneObj_C_Var.hard_link;
			string Name_lower = "";
			Ref_obj V = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				if (!X_Case)
				{
					Name_lower = C_String_functions.M_Lower(X_Name);
				}
				for (int _forlimit = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count, i = 0; i < _forlimit; i++) 
				{
					AL4_object.Object_assign_hard(ref V, ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(i).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0) { AL4_system.check_long_operation(); }
					if (X_Case && ((C_Var)V.Obj).F_Names.IndexOf(X_Name) >= 0)
					{
						((C_Var)V.Obj.write).F_Count_ref = (((C_Var)V.Obj).F_Count_ref + 1);
						AL4_object.Object_assign_hard(ref Result, (V.Obj));
						return Result;
					}
					if (!X_Case)
					{
						((C_Var)V.Obj).Do.M_Provide_names_lowered();
						if (((C_Var)V.Obj).F_Names_low.IndexOf(Name_lower) >= 0)
						{
							((C_Var)V.Obj.write).F_Count_ref = (((C_Var)V.Obj).F_Count_ref + 1);
							// Only in the case-insensitive path: a variable declared in a local
							// block other than F_Current_local raises an error but is still
							// returned.
							if (((C_Var)V.Obj).F_In_local_.Obj != ((C_Fun)THIS.hard_link.Obj).F_Current_local.Obj)
							{
								((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[(int)(7 + C_Fun.First_localize_item_C_Fun)]);
							}
							AL4_object.Object_assign_hard(ref Result, (V.Obj));
							return Result;
						}
					}
				}
				return Result;
			}
			finally
			{
				V.Ref_dec_hard();
		
			}
		}
	
		/// <summary>
		/// Returns the method of this function's class whose F_Pop_method_ points back to this
		/// function, or none when no method does.
		/// </summary>
		public virtual Ref_obj M_Push_method()
		{
			Ref_obj Result = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj F = C_Fun.NoneObj_C_Fun.hard_link;
			try
			{
				for (int _forlimit = ((C_Type)THIS.Do.M_Class().Obj).F_Method.Count, i = 0; i < _forlimit; i++) 
				{
					AL4_object.Object_assign_hard(ref F, ((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj(i).Obj);
					if ((AL4_system.global_activity_counter = (AL4_system.global_activity_counter - 1)) < 0) { AL4_system.check_long_operation(); }
					if (((C_Fun)F.Obj).F_Pop_method_.Obj == THIS.hard_link.Obj)
					{
						AL4_object.Object_assign_hard(ref Result, (F.Obj));
						return Result;
					}
				}
				return Result;
			}
			finally
			{
				F.Ref_dec_hard();
		
			}
		}
	}
}
