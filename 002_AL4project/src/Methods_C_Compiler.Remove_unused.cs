/*
 * Removes methods and classes that the compiler finds unused, with each removal capped by a
 * per-rule limit. The two method passes share one shape. Each copies F_Functions_used aside,
 * gathers candidates into a local list, and walks from every live non-candidate method with
 * M_collect_functions_used. It then removes each candidate the walk left out of F_Functions_used
 * and puts the saved list back. A removal goes through M_report_remove_method, which blanks the
 * method's slot and records it, and M_remove_references_to_method, which empties every caller
 * naming it. M_remove_unused_classes deletes classes no class calls or uses, with
 * M_has_used_descendant as a guard.
 */
using System;
using System.Linq;
using AL4;

namespace AL4_project
{
	public partial class Methods_C_Compiler : Methods_AL4_object
	{
	#region X Methods

	#region X Methods
		/// <summary>
		/// Rule R2: removes methods with modifier flags 2 and 3 both set, no F_Depends entries and
		/// zero usage, unless the live-method walk reaches them. Classes marked F_Anyway are never
		/// scanned or changed here.
		/// </summary>
		public virtual void M_remove_unused_native_functions()
		{
			// Snapshot of F_Functions_used taken before the walk. It is copied back at the end, so
			// what the walks add does not outlive this call.
			DynAObjHard X_all_native = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			Ref_obj X_n = C_Fun.NoneObj_C_Fun.hard_link;
			// Removal candidates. The IndexOf test below lets a method enter only once.
			DynAObjHard X_unused = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			Ref_obj X_next_type = C_Type.NoneObj_C_Type.hard_link;
			long X_J = 0;
			Ref_obj X_fun = C_Fun.NoneObj_C_Fun.hard_link;
			try
			{//global
				// Empties the whole array whatever its length, since 2147483647 exceeds any count.
				X_all_native.Delete_range(0, 2147483647);
				;//BA start
				// The count is read once before the loop, and entries are copied one by one.
				for(int X_count = ((C_Compiler) THIS.hard_link.Obj).F_Functions_used.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_n, ((C_Compiler) THIS.hard_link.Obj).F_Functions_used.get_obj((int) X_i).Obj);
					// Every loop decrements the shared global_activity_counter and calls
					// check_long_operation once it drops below zero, so long passes keep polling
					// it.
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					X_all_native.Add(X_n);
				}
				;//EA loop
				X_unused.Delete_range(0, 2147483647);
				;//BA start
				// First pass: collect candidates from every class not marked F_Anyway.
				for(int X_count = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_next_type, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_i).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					if(!((C_Type) X_next_type.Obj).F_Anyway)
					{
						;//BA start
						// Methods are visited from the last index down to 0.
						for(X_J = ((C_Type) X_next_type.Obj).F_Method.Count - 1;X_J > 0 - 1; X_J--)
						{
							if(--global::AL4.AL4_system.global_activity_counter < 0)
							{
								global::AL4.AL4_system.check_long_operation();
							};//EA global_activity_counter loop
							global::AL4.AL4_object.Object_assign_hard(ref X_fun, ((C_Type) X_next_type.Obj).F_Method.get_obj((int) X_J).Obj);
							// A candidate needs a final name other than "-", an empty F_Depends,
							// no F_Removed mark, usage count zero or less, flags 3 and 2 set and
							// no place in F_Functions_used. The R2 and total caps are tested here
							// as well, so once they are reached no further candidates are taken.
							if(!"-".Equals(((C_Fun)X_fun.Obj).F_Final_name) && ((C_Fun)X_fun.Obj).F_Depends.Count <= 0 && !((C_Fun)X_fun.Obj).F_Removed && ((C_Fun)X_fun.Obj).F_Usage_count <= 0 && X_unused.IndexOf((X_fun) as Ref_obj) < 0 && ((C_Fun)X_fun.Obj).F_Modifiers.get_bool(3) && ((C_Fun)X_fun.Obj).F_Modifiers.get_bool(2) && ((C_Compiler) THIS.hard_link.Obj).F_Functions_used.IndexOf((X_fun) as Ref_obj) < 0 && !"-".Equals(((C_Fun)X_fun.Obj).F_Final_name) && ((C_Compiler) THIS.hard_link.Obj).F_Count_R2 < THIS.Do.M_Maximum_op("R2") && ((C_Compiler) THIS.hard_link.Obj).F_Count_R0 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R1 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R2 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R3 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R4 < THIS.Do.M_Maximum_op("R"))
							{
								X_unused.Add(X_fun);
							};//XF: X_fun.F_Final_name
						};//EA loop
					};//XF: X_next_type.F_Anyway
				}
				;//EA loop
				;//BA start
				// Second pass: every method that is not removed, has nonzero usage and reference
				// counts and is not a candidate becomes a root for M_collect_functions_used. The
				// next pass reads F_Functions_used as the set these walks reached.
				for(int X_count = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_next_type, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_i).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					if(!((C_Type) X_next_type.Obj).F_Anyway)
					{
						;//BA start
						for(X_J = ((C_Type) X_next_type.Obj).F_Method.Count - 1;X_J > 0 - 1; X_J--)
						{
							if(--global::AL4.AL4_system.global_activity_counter < 0)
							{
								global::AL4.AL4_system.check_long_operation();
							};//EA global_activity_counter loop
							global::AL4.AL4_object.Object_assign_hard(ref X_fun, ((C_Type) X_next_type.Obj).F_Method.get_obj((int) X_J).Obj);
							if(!((C_Fun)X_fun.Obj).F_Removed && ((C_Fun)X_fun.Obj).F_Usage_count != 0 && ((C_Fun)X_fun.Obj).F_Count_ref != 0 && X_unused.IndexOf((X_fun) as Ref_obj) < 0)
							{
								;//XC: collect - used functions
								THIS.Do.M_collect_functions_used((X_fun) as Ref_obj);
							};//XF: ((C_Fun)X_fun.Obj).F_Removed
						};//EA loop
					};//XF: X_next_type.F_Anyway
				}
				;//EA loop
				;//BA start
				// Third pass: a candidate goes only if the walks left it out of F_Functions_used
				// and the caps still allow it. The counters rise inside this loop, so a cap can
				// stop removal partway. With M_Maximum_op("R2") at 3 and F_Count_R2 at 1, at most
				// two methods are removed.
				for(int X_count = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_next_type, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_i).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					if(!((C_Type) X_next_type.Obj).F_Anyway)
					{
						;//BA start
						for(X_J = ((C_Type) X_next_type.Obj).F_Method.Count - 1;X_J > 0 - 1; X_J--)
						{
							if(--global::AL4.AL4_system.global_activity_counter < 0)
							{
								global::AL4.AL4_system.check_long_operation();
							};//EA global_activity_counter loop
							global::AL4.AL4_object.Object_assign_hard(ref X_fun, ((C_Type) X_next_type.Obj).F_Method.get_obj((int) X_J).Obj);
							if(((C_Compiler) THIS.hard_link.Obj).F_Functions_used.IndexOf((X_fun) as Ref_obj) < 0 && X_unused.IndexOf((X_fun) as Ref_obj) >= 0 && ((C_Compiler) THIS.hard_link.Obj).F_Count_R2 < THIS.Do.M_Maximum_op("R2") && ((C_Compiler) THIS.hard_link.Obj).F_Count_R0 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R1 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R2 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R3 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R4 < THIS.Do.M_Maximum_op("R"))
							{
								((C_Fun)X_fun.Obj.write).F_Removed = true;
								// Color 14 stays set for the report. M_report_remove_method
								// switches back to 7 only when it actually prints.
								THIS.Do.M_Console_color(14);
								// The count is passed before it is incremented, so the first R2
								// removal reports 0.
								THIS.Do.M_report_remove_method((X_fun) as Ref_obj, "R2", ((C_Compiler) THIS.hard_link.Obj).F_Count_R2);
								((C_Compiler) THIS.hard_link.Obj.write).F_Count_R2 = ((C_Compiler) THIS.hard_link.Obj).F_Count_R2 + 1;
								((C_Compiler) THIS.hard_link.Obj.write).F_Optimizations_count = ((C_Compiler) THIS.hard_link.Obj).F_Optimizations_count + 1;
								// Runs after the method's slot is blanked and F_Removed is set,
								// emptying every caller that still names it.
								THIS.Do.M_remove_references_to_method((X_fun) as Ref_obj);
							};//XF: ((C_Fun)X_fun.Obj).F_Removed
						};//EA loop
					};//XF: X_next_type.F_Anyway
				}
				;//EA loop
				((C_Compiler) THIS.hard_link.Obj).F_Functions_used.Clear();
				;//BA start
				// F_Functions_used was just cleared. The snapshot is copied back, dropping
				// whatever the walks added.
				for(int X_count = X_all_native.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_n, X_all_native.get_obj((int) X_i).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					((C_Compiler) THIS.hard_link.Obj.write).F_Functions_used.Add(X_n);
				}
				;//EA loop
			}
			catch(System.OutOfMemoryException __exc0)
			{
				// Out of memory is reported through Any_exception and rethrown only when
				// Recursion_counter is above 1. Otherwise the method returns normally.
				AL4_system.Any_exception(__exc0);
				if(AL4_system.Recursion_counter > 1)
				{
					throw;
				};//XF: AL4_system
			}
			finally
			{
				// Releases the locals' hard references whether the body finished or threw.
				X_all_native.Clear();
				X_n.Ref_dec_hard();
				X_unused.Clear();
				X_next_type.Ref_dec_hard();
				X_fun.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Rule R3: removes methods no live method reaches. Callbacks, methods named "-",
		/// constructors and destructors are never candidates. Nor are methods with flag 19, 3 or 2,
		/// methods whose getter field is written (F_Used_for_w), or methods whose F_Getter_method_
		/// is in F_Functions_used. Methods with an F_Ancestor_, and methods overridden in a
		/// descending class, are also excluded.
		/// </summary>
		public virtual void M_remove_unused_final_methods()
		{
			DynAObjHard X_all_native = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			Ref_obj X_n = C_Fun.NoneObj_C_Fun.hard_link;
			DynAObjHard X_unused = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			Ref_obj X_next_type = C_Type.NoneObj_C_Type.hard_link;
			long X_J = 0;
			Ref_obj X_fun = C_Fun.NoneObj_C_Fun.hard_link;
			// Exception list for M_Overridden. It is cleared before each call, so no class is left
			// out of that search.
			DynAStr X_except = new DynAStr();
			try
			{//global
				X_all_native.Delete_range(0, 2147483647);
				;//BA start
				for(int X_count = ((C_Compiler) THIS.hard_link.Obj).F_Functions_used.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_n, ((C_Compiler) THIS.hard_link.Obj).F_Functions_used.get_obj((int) X_i).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					X_all_native.Add(X_n);
				}
				;//EA loop
				X_unused.Delete_range(0, 2147483647);
				;//BA start
				for(int X_count = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_next_type, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_i).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					if(!((C_Type) X_next_type.Obj).F_Anyway)
					{
						;//BA start
						for(X_J = ((C_Type) X_next_type.Obj).F_Method.Count - 1;X_J > 0 - 1; X_J--)
						{
							if(--global::AL4.AL4_system.global_activity_counter < 0)
							{
								global::AL4.AL4_system.check_long_operation();
							};//EA global_activity_counter loop
							global::AL4.AL4_object.Object_assign_hard(ref X_fun, ((C_Type) X_next_type.Obj).F_Method.get_obj((int) X_J).Obj);
							// Constructor and destructor are matched by object identity against
							// F_Construct and F_Destruct of the class returned by M_Class.
							if(!C_Compiler.M_is_callback((X_fun) as Ref_obj) && !"-".Equals(((C_Fun)X_fun.Obj).F_Final_name) && X_fun.Obj != ((C_Type)((C_Fun)X_fun.Obj).Do.M_Class().Obj).F_Construct.Obj && X_fun.Obj != ((C_Type)((C_Fun)X_fun.Obj).Do.M_Class().Obj).F_Destruct.Obj && !((C_Fun)X_fun.Obj).F_Modifiers.get_bool(19) && !((C_Fun)X_fun.Obj).F_Modifiers.get_bool(3) && !((C_Fun)X_fun.Obj).F_Modifiers.get_bool(2) && ((C_Compiler) THIS.hard_link.Obj).F_Functions_used.IndexOf((X_fun) as Ref_obj) < 0 && !((C_Var)((C_Fun)X_fun.Obj).F_Getter_field_.Obj).F_Used_for_w)
							{
								if(AL4_system.Is_none(((C_Fun)X_fun.Obj).F_Getter_method_) || ((C_Compiler) THIS.hard_link.Obj).F_Functions_used.IndexOf((((C_Fun)X_fun.Obj).F_Getter_method_) as Ref_obj) < 0)
								{
									X_except.Delete_range(0, 2147483647);
									// M_Overridden receives first names only; it looks the base
									// class up again by name in F_All_classes and searches its
									// descendants for a method of the same name.
									if(AL4_system.Is_none(((C_Fun)X_fun.Obj).F_Ancestor_) && !THIS.Do.M_Overridden(((C_Fun)X_fun.Obj).F_Names.get_str(0), ((C_Type) X_next_type.Obj).F_Names.get_str(0), X_except))
									{
										X_unused.Add(X_fun);
									};//XF: AL4_system
								};//XF: X_fun.F_Final_name AL4_system
							};//XF: C_Compiler
						};//EA loop
					};//XF: X_next_type.F_Anyway
				}
				;//EA loop
				;//BA start
				// Second pass builds F_Functions_used from live roots as the R2 method does, but
				// here a method with final name "-" is never a root.
				for(int X_count = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_next_type, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_i).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					if(!((C_Type) X_next_type.Obj).F_Anyway)
					{
						;//BA start
						for(X_J = ((C_Type) X_next_type.Obj).F_Method.Count - 1;X_J > 0 - 1; X_J--)
						{
							if(--global::AL4.AL4_system.global_activity_counter < 0)
							{
								global::AL4.AL4_system.check_long_operation();
							};//EA global_activity_counter loop
							global::AL4.AL4_object.Object_assign_hard(ref X_fun, ((C_Type) X_next_type.Obj).F_Method.get_obj((int) X_J).Obj);
							// Callbacks are excluded from the candidates and act as roots for the
							// reachability walk whatever their usage, so the methods they reach
							// are kept.
							if(!"-".Equals(((C_Fun)X_fun.Obj).F_Final_name) && !((C_Fun)X_fun.Obj).F_Removed && (C_Compiler.M_is_callback((X_fun) as Ref_obj) || (((C_Fun)X_fun.Obj).F_Usage_count != 0 && ((C_Fun)X_fun.Obj).F_Count_ref != 0)) && X_unused.IndexOf((X_fun) as Ref_obj) < 0)
							{
								;//XC: collect - used functions
								THIS.Do.M_collect_functions_used((X_fun) as Ref_obj);
							};//XF: C_Compiler
						};//EA loop
					};//XF: X_next_type.F_Anyway
				}
				;//EA loop
				;//BA start
				// Third pass repeats the constructor and destructor guard and applies the R3 and
				// total caps, which rise with each removal.
				for(int X_count = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_next_type, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_i).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					if(!((C_Type) X_next_type.Obj).F_Anyway)
					{
						;//BA start
						for(X_J = ((C_Type) X_next_type.Obj).F_Method.Count - 1;X_J > 0 - 1; X_J--)
						{
							if(--global::AL4.AL4_system.global_activity_counter < 0)
							{
								global::AL4.AL4_system.check_long_operation();
							};//EA global_activity_counter loop
							global::AL4.AL4_object.Object_assign_hard(ref X_fun, ((C_Type) X_next_type.Obj).F_Method.get_obj((int) X_J).Obj);
							if(((C_Compiler) THIS.hard_link.Obj).F_Functions_used.IndexOf((X_fun) as Ref_obj) < 0 && X_unused.IndexOf((X_fun) as Ref_obj) >= 0 && X_fun.Obj != ((C_Type)((C_Fun)X_fun.Obj).Do.M_Class().Obj).F_Construct.Obj && X_fun.Obj != ((C_Type)((C_Fun)X_fun.Obj).Do.M_Class().Obj).F_Destruct.Obj && ((C_Compiler) THIS.hard_link.Obj).F_Count_R3 < THIS.Do.M_Maximum_op("R3") && ((C_Compiler) THIS.hard_link.Obj).F_Count_R0 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R1 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R2 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R3 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R4 < THIS.Do.M_Maximum_op("R"))
							{
								((C_Fun)X_fun.Obj.write).F_Removed = true;
								// Color 6 marks R3 reports. Color is reset to 7 right after, even
								// when the report returned without printing.
								THIS.Do.M_Console_color(6);
								THIS.Do.M_report_remove_method((X_fun) as Ref_obj, "R3", ((C_Compiler) THIS.hard_link.Obj).F_Count_R3);
								THIS.Do.M_Console_color(7);
								((C_Compiler) THIS.hard_link.Obj.write).F_Count_R3 = ((C_Compiler) THIS.hard_link.Obj).F_Count_R3 + 1;
								((C_Compiler) THIS.hard_link.Obj.write).F_Optimizations_count = ((C_Compiler) THIS.hard_link.Obj).F_Optimizations_count + 1;
								THIS.Do.M_remove_references_to_method((X_fun) as Ref_obj);
							};//XF: X_fun C_Compiler
						};//EA loop
					};//XF: X_next_type.F_Anyway
				}
				;//EA loop
				((C_Compiler) THIS.hard_link.Obj).F_Functions_used.Clear();
				;//BA start
				// Restores the F_Functions_used entries saved at the start.
				for(int X_count = X_all_native.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_n, X_all_native.get_obj((int) X_i).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					((C_Compiler) THIS.hard_link.Obj.write).F_Functions_used.Add(X_n);
				}
				;//EA loop
			}
			catch(System.OutOfMemoryException __exc0)
			{
				// Same handling as the other methods: reported, rethrown only when
				// Recursion_counter exceeds 1.
				AL4_system.Any_exception(__exc0);
				if(AL4_system.Recursion_counter > 1)
				{
					throw;
				};//XF: AL4_system
			}
			finally
			{
				X_all_native.Clear();
				X_n.Ref_dec_hard();
				X_unused.Clear();
				X_next_type.Ref_dec_hard();
				X_fun.Ref_dec_hard();
				X_except.Clear();
			}
		}

		/// <summary>
		/// Scans every method of every class, F_Anyway ones included. Any method whose
		/// F_Call_functions_ or F_Use_functions_ contains X_M has its F_Block and both lists
		/// cleared, so no remaining body names the removed method. Methods with modifier flag 13
		/// keep their block and lists.
		/// </summary>
		public virtual void M_remove_references_to_method(Ref_obj X_M)
		{
			Ref_obj X_t = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj X_f = C_Fun.NoneObj_C_Fun.hard_link;
			try
			{//global
				;//BA start
				for(int X_count = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_t, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_i).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					;//BA start
					// Forward scan. Nothing is deleted from F_Method here, so indices stay stable.
					for(int X_method_count = ((C_Type) X_t.Obj).F_Method.Count, X_k = 0;X_k < X_method_count; X_k++)
					{
						global::AL4.AL4_object.Object_assign_hard(ref X_f, ((C_Type) X_t.Obj).F_Method.get_obj((int) X_k).Obj);
						if(--global::AL4.AL4_system.global_activity_counter < 0)
						{
							global::AL4.AL4_system.check_long_operation();
						};//EA global_activity_counter loop
						if(((C_Fun)X_f.Obj).F_Call_functions_.IndexOf(X_M) >= 0 || ((C_Fun)X_f.Obj).F_Use_functions_.IndexOf(X_M) >= 0)
						{
							if(!((C_Fun)X_f.Obj).F_Modifiers.get_bool(13))
							{
								((C_Fun)X_f.Obj).F_Block.Clear();
								((C_Fun)X_f.Obj).F_Call_functions_.Clear();
								((C_Fun)X_f.Obj).F_Use_functions_.Clear();
							};//XF: ((C_Fun)X_f.Obj).F_Modifiers
						};//XF: X_f X_f
					};//EA loop
				};//EA loop
			}
			finally
			{
				X_t.Ref_dec_hard();
				X_f.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Rule R4: deletes a class when it has no used descendant, no class calls its functions or
		/// uses its types, and it is not in F_Classes_used. Its F_Structures_ must also be empty.
		/// The class is moved into F_Removed_classes.
		/// </summary>
		public virtual void M_remove_unused_classes()
		{
			long X_j = 0;
			Ref_obj X_r = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj X_c = C_Type.NoneObj_C_Type.hard_link;
			try
			{//global
				;//BA start
				// Runs from the last class to the first, so Delete at X_j shifts only classes
				// already visited.
				for(X_j = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count - 1;X_j > 0 - 1; X_j--)
				{
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					global::AL4.AL4_object.Object_assign_hard(ref X_r, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_j).Obj);
					// Classes with flag 1 and structures are skipped here. For the rest, the final
					// test still demands F_Structures_.Count == 0, so a class with structures is
					// never removed.
					if(!((C_Type) X_r.Obj).F_Modifiers.get_bool(1) || ((C_Type) X_r.Obj).F_Structures_.Count <= 0)
					{
						if(!((C_Type) X_r.Obj).F_Anyway && !THIS.Do.M_has_used_descendant(X_r))
						{
							bool X_referenced = false;
							;//BA start
							// The scan covers every class, X_r included, and stops at the first
							// whose methods call X_r's functions or use its types.
							for(int X_count = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count, X_i = 0;X_i < X_count; X_i++)
							{
								global::AL4.AL4_object.Object_assign_hard(ref X_c, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_i).Obj);
								if(--global::AL4.AL4_system.global_activity_counter < 0)
								{
									global::AL4.AL4_system.check_long_operation();
								};//EA global_activity_counter loop
								if(C_Compiler.M_class_methods_call_functions_of_class((X_c) as Ref_obj, (X_r) as Ref_obj) || C_Compiler.M_class_methods_use_types_of_class((X_c) as Ref_obj, (X_r) as Ref_obj))
								{
									X_referenced = true;
									break;
								};//XF: C_Compiler C_Compiler
							};//EA loop
							// Caps are rechecked per class. With M_Maximum_op("R") at 10 and R0 to
							// R4 summing to 9, one more class can go and later ones stay.
							if(!X_referenced && ((C_Compiler) THIS.hard_link.Obj).F_Classes_used.IndexOf((X_r) as Ref_obj) < 0 && ((C_Compiler) THIS.hard_link.Obj).F_Count_R4 < THIS.Do.M_Maximum_op("R4") && ((C_Compiler) THIS.hard_link.Obj).F_Count_R0 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R1 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R2 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R3 + ((C_Compiler) THIS.hard_link.Obj).F_Count_R4 < THIS.Do.M_Maximum_op("R") && ((C_Type) X_r.Obj).F_Structures_.Count == 0)
							{
								// After the message and counter updates, the class at X_j is added
								// to F_Removed_classes before the same index is deleted from
								// F_All_classes.
								THIS.Do.M_Console_color(12);
								AL4_system.Write(" removing unused class: " + ((C_Type)X_r.Obj).Do.M_Whole_name() + "\r\n");
								THIS.Do.M_Console_color(7);
								((C_Compiler) THIS.hard_link.Obj.write).F_Count_R4 = ((C_Compiler) THIS.hard_link.Obj).F_Count_R4 + 1;
								((C_Compiler) THIS.hard_link.Obj.write).F_Optimizations_count = ((C_Compiler) THIS.hard_link.Obj).F_Optimizations_count + 1;
								((C_Compiler) THIS.hard_link.Obj.write).F_Removed_classes.Add(((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_j));
								((C_Compiler) THIS.hard_link.Obj).F_All_classes.Delete((int) X_j);
							};//XF: ((C_Compiler) THIS.Obj).F_Classes_used
						};//XF: X_r.F_Anyway
					};//XF: X_r.F_Modifiers.get_bool(1)
				}
				;//EA loop
			}
			catch(System.OutOfMemoryException __exc0)
			{
				AL4_system.Any_exception(__exc0);
				if(AL4_system.Recursion_counter > 1)
				{
					throw;
				};//XF: AL4_system
			}
			finally
			{
				X_r.Ref_dec_hard();
				X_c.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Returns true at the first entry in F_Classes_used, other than X_C itself, that
		/// M_Is_descend reports as descending from X_C. An empty F_Classes_used gives false.
		/// </summary>
		public virtual bool M_has_used_descendant(Ref_obj X_C)
		{
			bool X_has = false;
			Ref_obj X_c = C_Type.NoneObj_C_Type.hard_link;
			try
			{//global
				;//BA start
				for(int X_count = ((C_Compiler) THIS.hard_link.Obj).F_Classes_used.Count, X_i = 0;X_i < X_count; X_i++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_c, ((C_Compiler) THIS.hard_link.Obj).F_Classes_used.get_obj((int) X_i).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					if(X_c.Obj != X_C.Obj && ((C_Type)X_c.Obj).Do.M_Is_descend(X_C, THIS.hard_link))
					{
						X_has = true;
						return X_has;
					};//XF: X_c X_c
				}
				;//EA loop
				return X_has;
			}
			finally
			{
				X_c.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Replaces X_M's slot in its class's F_Method with the none function instead of deleting
		/// it, so indices used by the callers' loops stay valid. X_M is stored at the same index in
		/// F_Removed_method, and F_Removed is set.
		/// </summary>
		public virtual void M_report_remove_method(Ref_obj X_M, string X_Rule, long X_Count)
		{
			long X_j = 0;
			long X_j2 = 0;
			try
			{//global
				X_j = ((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj).F_Method.IndexOf(X_M);
				((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj.write).F_Method.set_obj((int) X_j, C_Fun.NoneObj_C_Fun.hard_link);
				;//BA start
				// Pads F_Removed_method with none entries up to index X_j. With X_j at 4 and three
				// entries present, it adds indices 3 and 4, then sets entry 4 to X_M.
				for(X_j2 = ((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj).F_Removed_method.Count;X_j2 < X_j + 1; X_j2++)
				{
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj.write).F_Removed_method.Add(C_Fun.NoneObj_C_Fun.hard_link);
				}
				;//EA loop
				((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj.write).F_Removed_method.set_obj((int) X_j, X_M);
				((C_Fun)X_M.Obj.write).F_Removed = true;
				// Prints only when F_Verbose2 is set, or when the limit for the rule or for its
				// first symbol differs from 2147483647. Otherwise it returns before the color
				// reset.
				if(!((C_Compiler) THIS.hard_link.Obj).F_Verbose2 && THIS.Do.M_Maximum_op(X_Rule) == 2147483647 && THIS.Do.M_Maximum_op(AL4_system.Single_symbol((X_Rule), 0)) == 2147483647)
				{
					return ;
				};//XF: AL4_system AL4_system AL4_system
				// The line shows class, method, rule, usage count and the count passed in, with
				// three localized labels at fixed offsets from C_Compiler's first localize item.
				AL4_system.Write("removing function: " + ((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj).F_Names.get_str(0) + "." + ((C_Fun)X_M.Obj).Do.M_Whole_name() + " (" + AL4_system.Localize_str[44+C_Compiler.First_localize_item_C_Compiler] + ": " + X_Rule + ", " + AL4_system.Localize_str[45+C_Compiler.First_localize_item_C_Compiler] + ":" + AL4_system.Str(((C_Fun)X_M.Obj).F_Usage_count) + ") " + AL4_system.Localize_str[46+C_Compiler.First_localize_item_C_Compiler] + ": " + AL4_system.Str(X_Count) + "\r\n");
				THIS.Do.M_Console_color(7);
			}
			catch(System.OutOfMemoryException __exc0)
			{
				// Out of memory is reported and rethrown only when Recursion_counter exceeds 1.
				AL4_system.Any_exception(__exc0);
				if(AL4_system.Recursion_counter > 1)
				{
					throw;
				};//XF: AL4_system
			}
			return ;
		}

		/// <summary>
		/// Returns true when a class descending from the first class named X_Base_class has a
		/// method whose first name equals the trimmed X_Method. That class must not be the base
		/// itself and must not be named in X_Except. A base name that matches no class gives false.
		/// </summary>
		public virtual bool M_Overridden(string X_Method, string X_Base_class, ArrayStr X_Except)
		{
			bool X_Overridden = false;
			Ref_obj X_next_t = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj X_base_t = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj X_fun = C_Fun.NoneObj_C_Fun.hard_link;
			int X_class_count = 0;
			int X_j = 0;
			int X_class_count2 = 0;
			int X_m = 0;
			int X_k = 0;
			try
			{//global
				X_class_count = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count;
				;//BA start
				// Both class loops count from 1 and index with minus 1. The first class whose name
				// matches becomes the base.
				for(X_j = 1; X_j < X_class_count + 1; X_j++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_next_t, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_j - 1).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					if(X_Base_class.Equals(((C_Type)X_next_t.Obj).F_Names.get_str(0)))
					{
						global::AL4.AL4_object.Object_assign_hard(ref X_base_t, X_next_t.Obj);
						break;
					};//XF: X_next_t X_next_t
				}
				if(AL4_system.Is_none((X_base_t) as Ref_obj))
				{
					return X_Overridden;
				};//XF: AL4_system X_base_t
				X_class_count2 = ((C_Compiler) THIS.hard_link.Obj).F_All_classes.Count;
				;//BA start
				for(X_m = 1; X_m < X_class_count2 + 1; X_m++)
				{
					global::AL4.AL4_object.Object_assign_hard(ref X_next_t, ((C_Compiler) THIS.hard_link.Obj).F_All_classes.get_obj((int) X_m - 1).Obj);
					if(--global::AL4.AL4_system.global_activity_counter < 0)
					{
						global::AL4.AL4_system.check_long_operation();
					};//EA global_activity_counter loop
					if(X_Except.IndexOf((((C_Type)X_next_t.Obj).F_Names.get_str(0)) as System.String) < 0 && X_next_t.Obj != X_base_t.Obj && ((C_Type)X_next_t.Obj).Do.M_Is_descend(X_base_t, THIS.hard_link))
					{
						;//BA start
						for(X_k = 1; X_k < ((C_Type)X_next_t.Obj).F_Method.Count + 1; X_k++)
						{
							global::AL4.AL4_object.Object_assign_hard(ref X_fun, ((C_Type) X_next_t.Obj).F_Method.get_obj((int) X_k - 1).Obj);
							if(--global::AL4.AL4_system.global_activity_counter < 0)
							{
								global::AL4.AL4_system.check_long_operation();
							};//EA global_activity_counter loop
							// Only X_Method is trimmed; method names are compared as stored.
							if(C_String_functions.M_Trim(X_Method).Equals(((C_Fun)X_fun.Obj).F_Names.get_str(0)))
							{
								X_Overridden = true;
								return X_Overridden;
							};//XF: X_fun X_fun
						}
						;//EA loop
					};//XF: X_next_t C_Compiler X_next_t
				}
				;//EA loop
				return X_Overridden;
			}
			finally
			{
				X_next_t.Ref_dec_hard();
				X_base_t.Ref_dec_hard();
				X_fun.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Returns the current F_total_copy_var as text, then advances it. At 5 it returns "5" and
		/// leaves 6, so successive calls never repeat an index.
		/// </summary>
		public virtual string M_Next_copy_var_idx()
		{
			string X_result = "";
			X_result = AL4_system.Str(((C_Compiler) THIS.hard_link.Obj).F_total_copy_var);
			((C_Compiler) THIS.hard_link.Obj.write).F_total_copy_var = ((C_Compiler) THIS.hard_link.Obj).F_total_copy_var + 1;
			return X_result;
		}
	#endregion X Methods
	#endregion X Methods

	}
}
