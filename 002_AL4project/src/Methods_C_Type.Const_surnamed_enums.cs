/*
 * Resolves a constant variable's value by parsing its constant text as an expression inside the
 * type's construct function, and finds names shared between enumerations and structures declared
 * in a type and in the types it imports. M_calculate_1_const moves the type's parser to the
 * constant's line and overwrites that source line with the constant text, putting the line back
 * afterwards. M_Check_surnamed_enums empties the type's need-lists and scratch lists, then passes
 * its own and each imported type's enumeration and structure lists to M_mark_surnamed_enums. That
 * method hands each type not yet in F_all_enums_ to M_check_mark_surnamed_enums, which adds shared
 * names to the need-lists while it grows the scratch lists. Only the need-lists are kept after the
 * pass.
 */
using System;

namespace AL4_project
{
	public partial class Methods_C_Type: AL4.Methods_AL4_object
	{
		/// <summary>
		/// Needs X_c's F_Line, F_Constant_value and F_Type_ to be set. On return, F_Initial_ holds
		/// the parsed expression, and X_c's F_Int_c, F_Real_c and F_Str_c are copied from that
		/// expression's F_Var_arg.
		/// </summary>
		public virtual void M_calculate_1_const( AL4.Ref_obj X_c )
		{
			AL4.Ref_obj a__changed_variable = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				try
				{
					// The parsed expression is added to the construct function's F_All_expr, and
					// most type kinds are parsed through its M_Expr, so the construct function has
					// to exist first.
					if( AL4.AL4_system.Is_none( ((C_Type) THIS.hard_link.Obj).F_Construct ) )
						THIS.Do.M_Provide_construct();
					
					((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Var) X_c.Obj).F_Line;
					
					
					// same_lines already equals X_c's line at this point. The finally below puts
					// the parser back on that line after M_Last has run against the line before
					// it.
					var same_lines =         ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
					try
					{
						((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Var) X_c.Obj).F_Line - 1;
						((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
					}
					finally
					{
						((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = same_lines;
					}
					
					// Saves the text at X_c's line so the finally below can restore it after the
					// constant text has replaced it. Pos is reset so that parsing starts at the
					// first character of the replacement text.
					var old_source =         ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str( (int)(((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line) );
					try
					{
						((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str( (int)(((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line), ((C_Var) X_c.Obj).F_Constant_value );
						((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
						// Types of kind 2 are parsed with C_Expr.M_Recognize_typed, passing 2 as
						// its second argument. Every other kind is parsed through the construct
						// function's M_Expr.
						if( ((C_Type) ((C_Var) X_c.Obj).F_Type_.Obj).F_Kind == 2 )
						{
							AL4.AL4_object.Object_assign_weak(
										ref ((C_Var) X_c.Obj.write)
										.F_Initial_
									,
										C_Expr.M_Recognize_typed( ((C_Type) THIS.hard_link.Obj).F_Parse, 2 ).Obj
									);
							((C_Fun) ((C_Type) THIS.hard_link.Obj).F_Construct.Obj).F_All_expr.Add(
										((C_Var) X_c.Obj)
										.F_Initial_
									);
							((C_Var) X_c.Obj).F_Initial_.Ref_dec_weak();
						}
						else
						{
							AL4.AL4_object.Object_assign_weak(
										ref ((C_Var) X_c.Obj.write)
										.F_Initial_
									,
										((C_Fun) ((C_Type) THIS.hard_link.Obj).F_Construct.Obj).Do.M_Expr().Obj
									);
							((C_Fun) ((C_Type) THIS.hard_link.Obj).F_Construct.Obj).F_All_expr.Add(
										((C_Var) X_c.Obj)
										.F_Initial_
									);
							((C_Var) X_c.Obj).F_Initial_.Ref_dec_weak();
						}
						
						// An operation-15 result is replaced by a new operation-11 expression
						// owned by X_c. Its constant variable holds the negated values of the
						// first argument's variable: for example, F_Int_c 5 and F_Real_c 2.5
						// become -5 and -2.5. a__changed_variable keeps the old argument variable
						// alive while F_Initial_ is reassigned.
						if( ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Operation == 15 )
						{
							AL4.AL4_object.Object_assign_hard( ref a__changed_variable, ((C_Expr) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Arg1_.Obj).F_Var_arg.Obj );
							AL4.AL4_object.Object_assign_weak(
										ref ((C_Var) X_c.Obj.write)
										.F_Initial_
									,
										C_Expr.New().Owned_by( X_c ).Obj
									);
							((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj.write)
							.F_Operation = 11;
							AL4.AL4_object.Object_assign_hard(
										ref ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj.write)
										.F_Var_arg
									,
										C_Var.New().Obj
									);
							((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj.write)
							.F_Is_const = true;
							((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj.write)
							.F_Line = 0;
							// The new constant takes its type from the argument variable, not from
							// X_c.
							AL4.AL4_object.Object_assign_weak(
										ref ((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj.write)
										.F_Type_
									,
										((C_Var) a__changed_variable.Obj).F_Type_.Obj
									);
							((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj.write)
							.F_Int_c = -((C_Var) a__changed_variable.Obj).F_Int_c;
							((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj.write)
							.F_Real_c = -((C_Var) a__changed_variable.Obj).F_Real_c;
							((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj)
							.Do.CONSTRUCT();
							
							// When X_c's type has kind 2 but the argument's type has kind 1, the
							// integer is copied into F_Real_c as well, so -5 also appears as -5.0
							// there.
							if( ((C_Type) ((C_Var) X_c.Obj).F_Type_.Obj).F_Kind == 2
							&&  ((C_Type) ((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 1 )
								((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj.write)
								.F_Real_c = ((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj).F_Int_c;
						}
						((C_Var) X_c.Obj.write)
						.F_Int_c = ((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj).F_Int_c;
						((C_Var) X_c.Obj.write)
						.F_Real_c = ((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj).F_Real_c;
						((C_Var) X_c.Obj.write)
						.F_Str_c = ((C_Var) ((C_Expr) ((C_Var) X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj).F_Str_c;
					}
					finally
					{
						((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str( (int)(((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line), old_source );
					}
				}
				catch( OutOfMemoryException ex )
				{
					// An out-of-memory failure is reported through Any_exception. It propagates
					// only when Recursion_counter is above 1; otherwise the method returns. In
					// both cases the inner finally blocks have already restored the parser line
					// and the source text.
					AL4.AL4_system.Any_exception( ex );
					if( AL4.AL4_system.Recursion_counter > 1 ) throw;
					return;
				}
			}
			finally
			{
				// Releases the hard reference on the argument variable on every exit, including
				// the return from the catch.
				a__changed_variable.Ref_dec_hard();
			}
		}

		/// <summary>
		/// The four need-lists hold the result. The four all-lists are scratch registries: they are
		/// emptied first so names from an earlier run are not counted as repeats, and emptied again
		/// at the end.
		/// </summary>
		public virtual void M_Check_surnamed_enums()
		{
			AL4.Ref_obj imported = C_Type.NoneObj_C_Type.hard_link;
			try
			{
				((C_Type) THIS.hard_link.Obj).F_Enum_items_need_q.Clear();
				((C_Type) THIS.hard_link.Obj).F_Structures_need_q.Clear();
				((C_Type) THIS.hard_link.Obj).F_Enums_need_q.Clear();
				((C_Type) THIS.hard_link.Obj).F_Structure_fields_need_q.Clear();
				((C_Type) THIS.hard_link.Obj).F_all_enum_items.Clear();
				((C_Type) THIS.hard_link.Obj).F_all_structure_fields.Clear();
				((C_Type) THIS.hard_link.Obj).F_all_enums_.Clear();
				((C_Type) THIS.hard_link.Obj).F_all_structures_.Clear();
				
				THIS.Do.M_mark_surnamed_enums( ((C_Type) THIS.hard_link.Obj).F_Enums_ );
				THIS.Do.M_mark_surnamed_enums( ((C_Type) THIS.hard_link.Obj).F_Structures_ );
				
				// Imported types are handled after the type's own lists, so a name is reported
				// when an import repeats a name already registered by the type itself or by an
				// earlier import.
				var int32_max =            ((C_Type) THIS.hard_link.Obj).F_Import_.Count;
				for( Int32 i = 0; i < int32_max; i++ )
				{
					AL4.AL4_object.Object_assign_hard( ref imported, ((C_Type) THIS.hard_link.Obj).F_Import_.get_obj((Int32)(i)).Obj );
					// Each step decrements global_activity_counter and calls check_long_operation
					// once the counter goes negative. Every loop below follows the same pattern.
					if( --AL4.AL4_system.global_activity_counter < 0 )
						AL4.AL4_system.check_long_operation();
					
					THIS.Do.M_mark_surnamed_enums( ((C_Type) imported.Obj).F_Enums_ );
					THIS.Do.M_mark_surnamed_enums( ((C_Type) imported.Obj).F_Structures_ );
				}
				
				((C_Type) THIS.hard_link.Obj).F_all_enum_items.Clear();
				((C_Type) THIS.hard_link.Obj).F_all_structure_fields.Clear();
				((C_Type) THIS.hard_link.Obj).F_all_enums_.Clear();
				((C_Type) THIS.hard_link.Obj).F_all_structures_.Clear();
			}
			finally
			{
				imported.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Skips types already in F_all_enums_, matched by object identity, so an enumeration that
		/// appears both in the type's own list and in an import is examined only once.
		/// </summary>
		public virtual void M_mark_surnamed_enums( AL4.ArrayObjHard X_Enums )
		{
			AL4.Ref_obj enum_type = C_Type.NoneObj_C_Type.hard_link;
			try
			{
				var int32_max =      X_Enums.Count;
				for( Int32 e = 0; e < int32_max; e++ )
				{
					AL4.AL4_object.Object_assign_hard( ref enum_type, X_Enums.get_obj((Int32)(e)).Obj );
					if( --AL4.AL4_system.global_activity_counter < 0 )
						AL4.AL4_system.check_long_operation();
					
					if( ((C_Type) THIS.hard_link.Obj).F_all_enums_.IndexOf( enum_type ) < 0 )
					{
						THIS.Do.M_check_mark_surnamed_enums( enum_type );
					}
				}
			}
			finally
			{
				enum_type.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Compares X_e's names with every type registered in F_all_enums_ before X_e itself is
		/// registered, so X_e is never compared with itself. A shared name goes to F_Enums_need_q
		/// when X_e has kind 4, and to F_Structures_need_q otherwise.
		/// </summary>
		public virtual void M_check_mark_surnamed_enums( AL4.Ref_obj X_e )
		{
			AL4.Ref_obj other = C_Type.NoneObj_C_Type.hard_link;
			string name = "";
			AL4.Ref_obj item = C_Var.NoneObj_C_Var.hard_link;
			AL4.Ref_obj field = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				try
				{
					var int32_max =               ((C_Type) THIS.hard_link.Obj).F_all_enums_.Count;
					for( Int32 i = 0; i < int32_max; i++ )
					{
						AL4.AL4_object.Object_assign_hard( ref other, ((C_Type) THIS.hard_link.Obj).F_all_enums_.get_obj((Int32)(i)).Obj );
						if( --AL4.AL4_system.global_activity_counter < 0 )
							AL4.AL4_system.check_long_operation();
						
						var int32_max_1 =           ((C_Type) X_e.Obj).F_Names.Count;
						for( Int32 n = 0; n < int32_max_1; n++ )
						{
							name = ((C_Type) X_e.Obj).F_Names.get_str((Int32)(n));
							
							if( --AL4.AL4_system.global_activity_counter < 0 )
								AL4.AL4_system.check_long_operation();
							
							if( ((C_Type) other.Obj).F_Names.IndexOf( name ) >= 0 )
							{
								if( ((C_Type) X_e.Obj).F_Kind == 4 )
									((C_Type) THIS.hard_link.Obj.write)
									.F_Enums_need_q.Add( name );
								else
									((C_Type) THIS.hard_link.Obj.write)
									.F_Structures_need_q.Add( name );
							}
						}
					}
					
					// Kind 4 is registered in F_all_enums_; every other kind goes to
					// F_all_structures_.
					if( ((C_Type) X_e.Obj).F_Kind == 4 )
						((C_Type) THIS.hard_link.Obj.write)
						.F_all_enums_.Add( X_e );
					else
						((C_Type) THIS.hard_link.Obj.write)
						.F_all_structures_.Add( X_e );
					
					// Each item name is tested before it is registered, so the first owner of a
					// name is not reported but every later repeat is. For example, three types
					// that each have an item named A add A to F_Enums_need_q twice.
					var int32_max_2 =          ((C_Type) X_e.Obj).F_Items.Count;
					for( Int32 it = 0; it < int32_max_2; it++ )
					{
						AL4.AL4_object.Object_assign_hard( ref item, ((C_Type) X_e.Obj).F_Items.get_obj((Int32)(it)).Obj );
						if( --AL4.AL4_system.global_activity_counter < 0 )
							AL4.AL4_system.check_long_operation();
						
						var int32_max_3 =           ((C_Var) item.Obj).F_Names.Count;
						for( Int32 n = 0; n < int32_max_3; n++ )
						{
							name = ((C_Var) item.Obj).F_Names.get_str((Int32)(n));
							
							if( --AL4.AL4_system.global_activity_counter < 0 )
								AL4.AL4_system.check_long_operation();
							
							if( ((C_Type) THIS.hard_link.Obj).F_all_enum_items.IndexOf( name ) >= 0 )
								((C_Type) THIS.hard_link.Obj.write)
								.F_Enums_need_q.Add( name );
							
							((C_Type) THIS.hard_link.Obj.write)
							.F_all_enum_items.Add( name );
						}
					}
					
					// Field names follow the same test-then-register rule against
					// F_all_structure_fields, and repeats go to F_Structure_fields_need_q.
					var int32_max_4 =          ((C_Type) X_e.Obj).F_Field.Count;
					for( Int32 f = 0; f < int32_max_4; f++ )
					{
						AL4.AL4_object.Object_assign_hard( ref field, ((C_Type) X_e.Obj).F_Field.get_obj((Int32)(f)).Obj );
						if( --AL4.AL4_system.global_activity_counter < 0 )
							AL4.AL4_system.check_long_operation();
						
						var int32_max_5 =           ((C_Var) field.Obj).F_Names.Count;
						for( Int32 n = 0; n < int32_max_5; n++ )
						{
							name = ((C_Var) field.Obj).F_Names.get_str((Int32)(n));
							
							if( --AL4.AL4_system.global_activity_counter < 0 )
								AL4.AL4_system.check_long_operation();
							
							if( ((C_Type) THIS.hard_link.Obj).F_all_structure_fields.IndexOf( name ) >= 0 )
								((C_Type) THIS.hard_link.Obj.write)
								.F_Structure_fields_need_q.Add( name );
							
							((C_Type) THIS.hard_link.Obj.write)
							.F_all_structure_fields.Add( name );
						}
					}
				}
				catch( OutOfMemoryException ex )
				{
					// Same out-of-memory handling as M_calculate_1_const. The scratch lists may be
					// left partly filled.
					AL4.AL4_system.Any_exception(ex);
					if( AL4.AL4_system.Recursion_counter > 1 ) throw;
					return;
				}
			}
			finally
			{
				// Releases the hard references held by the loop variables on every exit path.
				other.Ref_dec_hard();
				item.Ref_dec_hard();
				field.Ref_dec_hard();
			}
		}
	}
}
