using System;

namespace AL4_project
{
public partial class C_Generator: AL4.AL4_object
{
public string F_spaces= "";
public static int First_localize_item_C_Generator = 994;
public static C_Generator NoneObj_C_Generator;
public static C_Generator DummyObj_C_Generator;
public static string[] Names_E_what_return;
public new C_Generator Write
{
get
{
	return (C_Generator)write;
}
set
{
	write= value;
}
}
public new static AL4.Ref_obj New()
{
	C_Generator Result= new C_Generator();
	Result.hard_link= new AL4.Ref_obj(Result, 0);
	Result.weak_link= new AL4.Ref_obj(Result, 1);
	// Write starts pointing at the object itself; only the NONE instance redirects it elsewhere.
	Result.Write= Result;
	Result.Do.This_obj= Result.weak_link.Obj;
	Do_init_fields_simple(Result);
	Do_init_fields_not_simple(Result);
	return Result.hard_link;
}
public new static void Do_init_fields_simple(C_Generator Result)
{
	Result.F_spaces= "";
	Result.F_NOERR_option= false;
	Result.F_NOEXCEPTIONS_option= false;
	Result.F_SYSDCU_path= "";
	Result.F_NOTRY_option= false;
	Result.F_MEMDIAG= false;
	// Default target is WINDOWS, which is one of the entries in F_Possible_platforms.
	Result.F_Target= "WINDOWS";
	Result.F_Possible_platforms= "WINDOWS, LINUX";
	Result.F_alltogether= false;
	Result.F_real_type= "Double";
	Result.F_FPC= false;
	Result.F_SMALLER_CODE= false;
	Result.F_SMALLEST_CODE= false;
	Result.F_Use_jumps= false;
	Result.F_unit_handling= "";
	Result.F_line_handling= 0;
	Result.F_kol= 0;
	Result.F_defines= "";
	Result.F_o_c= "class";
	Result.F_use_profiler= "";
	Result.F_total_init_fld= 0;
	Result.F_why_need_none= false;
	Result.F_total_gen_field= 0;
	Result.F_FINAL_CODE= true;
	Result.F_total_init_var= 0;
	Result.F_current_fun_has_push= false;
	Result.F_current_fun_has_intersect= false;
	Result.F_line_with_cnt= 0;
	Result.F_object_var= false;
	Result.F_dynamic_arr= false;
	Result.F_release_str= false;
	Result.F_list_temps_released= false;
	Result.F_level_expr= 0;
	Result.F_is_left_side= false;
	Result.F_close_br= 0;
	Result.F_total_close_br= 0;
	Result.F_total_stmt= 0;
	Result.F_line_current_statement= 0;
	Result.F_noincref= false;
	Result.F_need_use_pass_through= false;
	Result.F_input_total= 0;
	Result.F_total_push_flags= 0;
	Result.F_unique_cnt= 0;
	Result.F_local_var_index= 0;
	Result.F_total_case_index= 0;
	Result.F_total_case= 0;
	Result.F_total_lim= 0;
	Result.F_total_for= 0;
	Result.F_list_temps_used= false;
	Result.F_local_const_total= 0;
	Result.F_total_for_label= 0;
	Result.F_warning_nolongop= false;
	Result.F_total_push= 0;
	Result.F_want_exit_declared= false;
	Result.F_generating_localized_strings= false;
	Result.F_debug_gen= false;
	// This counter starts at 1, unlike the other counters, which start at 0.
	Result.F_Total_fixed_array_tmp= 1;
	Result.F_total_t= 0;
	Result.F_generating_bitwise_op= false;
	Result.F_total_const_arr= 0;
	Result.F_RTTI_decl= false;
	Result.F_RTTI_field_prefix= "";
}
public new static void Do_init_fields_not_simple(C_Generator Result)
{
	// Reference fields begin as NONE objects or empty arrays rather than null, so code can use
	// them before real values are assigned.
	Result.F_Comp= C_Compiler.NoneObj_C_Compiler.hard_link;
	Result.F_td= new AL4.DynAStr();
	Result.F_fd= new AL4.DynAStr();
	Result.F_im= new AL4.DynAStr();
	Result.F_post= new AL4.DynAStr();
	Result.F_not_dll= new AL4.DynAStr();
	Result.F_list_pas= new AL4.DynAStr();
	Result.F_suffix= new AL4.DynAStr();
	Result.F_defined_arrays= new AL4.DynAStr();
	Result.F_structures_generated= new AL4.DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
	Result.F_generating_class= C_Type.NoneObj_C_Type.hard_link;
	Result.F_tcl= new AL4.DynAInt();
	Result.F_no_fields_to_init= new AL4.DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
	Result.F_current_generated_fun= C_Fun.NoneObj_C_Fun.hard_link;
	Result.F_current_function_gen= C_Fun.NoneObj_C_Fun.hard_link;
	Result.F_do_not_release= new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
	Result.F_pushes_want_br= new AL4.DynAObjHard(C_Assign.NoneObj_C_Assign.hard_link);
	Result.F_push_break_over= new AL4.DynAObjHard(C_For.NoneObj_C_For.hard_link);
	Result.F_pushes_want_flag_br= new AL4.DynAStr();
	Result.F_pushes_want_cont= new AL4.DynAObjHard(C_Assign.NoneObj_C_Assign.hard_link);
	Result.F_push_continue_over= new AL4.DynAObjHard(C_For.NoneObj_C_For.hard_link);
	Result.F_pushes_want_flag_cont= new AL4.DynAStr();
	Result.F_nesting_for= new AL4.DynAObjHard(C_For.NoneObj_C_For.hard_link);
	Result.F_nesting_block= new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
	Result.F_nesting_push= new AL4.DynAObjHard(C_Assign.NoneObj_C_Assign.hard_link);
	Result.F_new_init= C_Expr.NoneObj_C_Expr.hard_link;
	Result.F_RTTI_Class= C_Type.NoneObj_C_Type.hard_link;
}
public new static AL4.Ref_obj New_nofields()
{
	C_Generator Result= new C_Generator();
	// Unlike New, this skips both field initialisers, so reference fields stay null; it is used
	// here only to build the NONE and dummy instances.
	Result.hard_link= new AL4.Ref_obj(Result, 2);
	Result.weak_link= new AL4.Ref_obj(Result, 1);
	Result.Write= Result;
	Result.Do.This_obj= Result.weak_link.Obj;
	return Result.hard_link;
}
public new static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
{
	AL4.Ref_obj result= New(); result.Obj.Owned_by(owner); return result;
}
public static void init_class_C_Generator()
{
	NoneObj_C_Generator= (C_Generator)New_nofields().Obj;
	// A count of -1 marks the shared NONE instance so ordinary reference counting leaves it alone;
	// other instances start from the counts passed to Ref_obj.
	NoneObj_C_Generator.hard_link.Count= -1;
	NoneObj_C_Generator.Is_NONE_object= true;
	DummyObj_C_Generator= (C_Generator)New_nofields().Obj;
	// Writes aimed at the NONE object are redirected to a separate dummy, so assigning through a
	// NONE reference never alters the shared NONE instance itself.
	NoneObj_C_Generator.write= DummyObj_C_Generator;
	NoneObj_C_Generator.DO= new Noneclass_C_Generator(NoneObj_C_Generator);
	DummyObj_C_Generator.DO= new Noneclass_C_Generator(DummyObj_C_Generator);
}
public override AL4.AL4_object NONE_base_obj()
{
	return null;
}
public override AL4.Ref_obj NONE_obj_instance()
{
	return NoneObj_C_Generator.hard_link;
}
public new Methods_C_Generator Do
{
get
{
	return (Methods_C_Generator)DO;
}
}
public C_Generator()
{
	DO= new Methods_C_Generator(this);
}
public static bool M_Tests_available()
{
	bool Result= false;
	Result= true;
	return Result;
}
public static void M_Additional_classes(AL4.Ref_obj X_C)
{
}
public static string M_Allow_optimizations(AL4.Ref_obj X_C, string X_Optimizations)
{
	string Result= "";
	Result= X_Optimizations;
	if (((C_Compiler)X_C.Obj).F_Defined_name.IndexOf("$DEBUG") >= 0)
	{
		// Debug builds drop every "I" and "U" letter from the optimisation string, for example
		// "IUS" becomes "S"; any other letters pass through unchanged.
		Result= C_String_functions.M_Replace(C_String_functions.M_Replace(Result, "I", ""), "U", "");
	}
	return Result;
}
public static string M_TARGET_LANG(AL4.Ref_obj X_C)
{
	string Result= "";
	Result= "Delphi";
	// $FPC takes precedence: when it is defined, $KOL is not checked and no ".KOL" suffix is
	// added.
	if (((C_Compiler)X_C.Obj).F_Defined_name.IndexOf("$FPC") >= 0)
	{
		Result= "Free Pascal";
	}
	else
	{
		if (((C_Compiler)X_C.Obj).F_Defined_name.IndexOf("$KOL") >= 0)
		{
			// Gives "Delphi.KOL" when $KOL is defined without $FPC.
			Result= Result + ".KOL";
		}
	}
	return Result;
}
/// <summary>
/// The console colour is changed but never restored here, so it stays in effect for later output.
/// </summary>
public static void M_colored_mes(byte X_C, string X_Text)
{
	C_Console.M_Console_color(X_C);
	AL4.AL4_system.Write(X_Text + '\r' + '\n');
}
public static AL4.Ref_obj M_Prepare_project_generator(AL4.Ref_obj X_C)
{
	AL4.Ref_obj Result= NoneObj_C_Generator.hard_link;
	AL4.Ref_obj G= NoneObj_C_Generator.hard_link;
	AL4.Ref_obj Cl= C_Type.NoneObj_C_Type.hard_link;
	try
	{
		AL4.AL4_object.Object_assign_hard(ref G, New().Obj);
		AL4.AL4_object.Object_assign_hard(ref ((C_Generator)G.Obj.write).F_Comp, X_C.Obj);
		((C_Generator)G.Obj.write).F_alltogether= ((C_Compiler)X_C.Obj).F_Changed_classes.Count == 0;
		((C_Generator)G.Obj).Do.CONSTRUCT();
		// The class count is read once before the loop, so classes added during collection are not
		// visited.
		int Cnt_0= ((C_Compiler)X_C.Obj).F_All_classes.Count;
		for (int I= 0; I < Cnt_0; I++)
		{
			AL4.AL4_object.Object_assign_hard(ref Cl, ((C_Compiler)X_C.Obj).F_All_classes.get_obj(I).Obj);
			// Decrementing the shared counter lets long loops periodically call the long-operation
			// check.
			if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
			((C_Generator)G.Obj).Do.M_collect_defined_arrays(Cl);
		}
		// Result takes its own hard reference before finally drops G's, so the returned generator
		// stays alive.
		AL4.AL4_object.Object_assign_hard(ref Result, G.Obj);
		return Result;
	}
	finally
	{
		G.Ref_dec_hard();
		Cl.Ref_dec_hard();
	}
}
/// <summary>
/// Searches from the end, so the index of the last matching entry is returned; -1 when there is
/// none or the array is empty.
/// </summary>
public static long M_Index_last(AL4.ArrayStr X_A, string X_S)
{
	long Result= 0;
	string V= "";
	// Both arguments are the same, so this is simply Count - 1; an empty array gives -1 and the
	// loop body never runs.
	int Cnt_0= (int)AL4.AL4_system.imin((long)(X_A.Count - 1), (long)(X_A.Count - 1));
	for (int I= (int)(Cnt_0); I >= 0; I--)
	{
		V= X_A.get_str(I);
		if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
		// Uses ordinal string equality, so case differences count as a mismatch.
		if (X_S.Equals(V))
		{
			Result= I;
			return Result;
		}
	}
	Result= -1;
	return Result;
}
public AL4.Ref_obj F_Comp;
public AL4.DynAStr F_td;
public AL4.DynAStr F_fd;
public AL4.DynAStr F_im;
public AL4.DynAStr F_post;
public string F_SYSDCU_path= "";
public bool F_NOERR_option;
public bool F_NOEXCEPTIONS_option;
public bool F_NOTRY_option;
public bool F_MEMDIAG;
public string F_Target= "";
public string F_Possible_platforms= "";
public bool F_alltogether;
public string F_real_type= "";
public bool F_FPC;
public bool F_SMALLER_CODE;
public bool F_SMALLEST_CODE;
public bool F_Use_jumps;
public string F_unit_handling= "";
public AL4.DynAStr F_not_dll;
public AL4.DynAStr F_list_pas;
public AL4.DynAStr F_suffix;
public AL4.DynAStr F_defined_arrays;
public long F_line_handling;
public long F_kol;
public AL4.DynAObjHard F_structures_generated;
public AL4.Ref_obj F_generating_class;
public string F_defines= "";
public string F_o_c= "";
public AL4.DynAInt F_tcl;
public string F_use_profiler= "";
public long F_total_init_fld;
public bool F_why_need_none;
public AL4.DynAObjHard F_no_fields_to_init;
public long F_total_gen_field;
public bool F_FINAL_CODE;
public long F_total_init_var;
public bool F_current_fun_has_push;
public bool F_current_fun_has_intersect;
public AL4.Ref_obj F_current_generated_fun;
public long F_line_with_cnt;
public AL4.Ref_obj F_current_function_gen;
public bool F_object_var;
public bool F_dynamic_arr;
public bool F_release_str;
public bool F_list_temps_released;
public long F_level_expr;
public bool F_is_left_side;
public long F_close_br;
public long F_total_close_br;
public long F_total_stmt;
public long F_line_current_statement;
public bool F_noincref;
public bool F_need_use_pass_through;
public AL4.DynAObjHard F_do_not_release;
public long F_input_total;
public AL4.DynAObjHard F_pushes_want_br;
public AL4.DynAObjHard F_push_break_over;
public AL4.DynAStr F_pushes_want_flag_br;
public AL4.DynAObjHard F_pushes_want_cont;
public AL4.DynAObjHard F_push_continue_over;
public AL4.DynAStr F_pushes_want_flag_cont;
public long F_total_push_flags;
public long F_unique_cnt;
public long F_local_var_index;
public long F_total_case_index;
public long F_total_case;
public long F_total_lim;
public AL4.DynAObjHard F_nesting_for;
public long F_total_for;
public bool F_list_temps_used;
public AL4.DynAObjHard F_nesting_block;
public long F_local_const_total;
public long F_total_for_label;
public bool F_warning_nolongop;
public long F_total_push;
public AL4.DynAObjHard F_nesting_push;
public bool F_want_exit_declared;
public bool F_generating_localized_strings;
public bool F_debug_gen;
public long F_Total_fixed_array_tmp;
public long F_total_t;
public bool F_generating_bitwise_op;
public long F_total_const_arr;
public AL4.Ref_obj F_new_init;
public bool F_RTTI_decl;
public AL4.Ref_obj F_RTTI_Class;
public string F_RTTI_field_prefix= "";
public static AL4.FixAStr DATA;
static C_Generator()
{
	// DATA holds the templates that the generator copies: the Pascal unit AL4 (AL4.pas), the
	// Delphi project options (.cfg) and the Delphi project file options (.dof), each between its
	// marker lines.
	/* initialize static data */ {
		string[] v = new string[100];
		v[0] = "";
		v[1] = "--AL4.pas--(";
		v[2] = "unit AL4;";
		v[3] = "interface";
		v[4] = "implementation";
		v[5] = "end.";
		v[6] = "--AL4.pas--)";
		v[7] = "--cfg--(";
		v[8] = "-$A8";
		v[9] = "-$B-";
		v[10] = "-$C+";
		v[11] = "-$D+";
		v[12] = "-$E-";
		v[13] = "-$F-";
		v[14] = "-$G+";
		v[15] = "-$H+";
		v[16] = "-$I+";
		v[17] = "-$J+";
		v[18] = "-$K-";
		v[19] = "-$L+";
		v[20] = "-$M-";
		v[21] = "-$N+";
		v[22] = "-$O+";
		v[23] = "-$P+";
		v[24] = "-$Q-";
		v[25] = "-$R-";
		v[26] = "-$S-";
		v[27] = "-$T-";
		v[28] = "-$U-";
		v[29] = "-$V+";
		v[30] = "-$W-";
		v[31] = "-$X+";
		v[32] = "-$YD";
		v[33] = "-$Z1";
		v[34] = "-cg";
		v[35] = "-H+";
		v[36] = "-W+";
		v[37] = "-M";
		v[38] = "-$M16384,1048576";
		v[39] = "-K$00400000";
		v[40] = "-E\".\"";
		v[41] = "-N\".\"";
		v[42] = "#KOL:-U\"%KOLPATH%\"";
		v[43] = "#KOL:-DKOL_MCK;KOL;KOL_EXCEPTIONS;PAS_VERSION";
		v[44] = "#VCL:-DVCL";
		v[45] = "--cfg--)";
		v[46] = "--dof--(";
		v[47] = "[FileVersion]";
		v[48] = "Version=7.0";
		v[49] = "[Compiler]";
		v[50] = "A=8";
		v[51] = "B=0";
		v[52] = "C=1";
		v[53] = "D=1";
		v[54] = "E=0";
		v[55] = "F=0";
		v[56] = "G=1";
		v[57] = "H=1";
		v[58] = "I=1";
		v[59] = "J=1";
		v[60] = "K=0";
		v[61] = "L=1";
		v[62] = "M=0";
		v[63] = "N=1";
		v[64] = "O=1";
		v[65] = "P=1";
		v[66] = "Q=0";
		v[67] = "R=0";
		v[68] = "S=0";
		v[69] = "T=0";
		v[70] = "U=0";
		v[71] = "V=1";
		v[72] = "W=0";
		v[73] = "X=1";
		v[74] = "Y=1";
		v[75] = "Z=1";
		v[76] = "ShowHints=1";
		v[77] = "ShowWarnings=1";
		v[78] = "UnitAliases=WinTypes=Windows;WinProcs=Windows;DbiTypes=BDE;DbiProcs=BDE;";
		v[79] = "[Linker]";
		v[80] = "MapFile=0";
		v[81] = "OutputObjs=0";
		v[82] = "ConsoleApp=1";
		v[83] = "DebugInfo=0";
		v[84] = "RemoteSymbols=0";
		v[85] = "MinStackSize=16384";
		v[86] = "MaxStackSize=1048576";
		v[87] = "ImageBase=4194304";
		v[88] = "ExeDescription=";
		v[89] = "[Directories]";
		v[90] = "OutputDir=";
		v[91] = "UnitOutputDir=";
		v[92] = "PackageDLLOutputDir=";
		v[93] = "PackageDCPOutputDir=";
		v[94] = "#KOL:SearchPath=";
		v[95] = "Packages=";
		v[96] = "#KOL:Conditionals=KOL_MCK;KOL;KOL_EXCEPTIONS;PAS_VERSION";
		v[97] = "DebugSourceDirs=";
		v[98] = "UsePackages=0";
		v[99] = "--dof--)";
		DATA = new AL4.FixAStr(v);
	}
}
}
}
