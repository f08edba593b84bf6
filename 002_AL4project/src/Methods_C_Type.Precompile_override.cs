/*
 * Parses the headers of overriding methods, constructors and destructors while a type's body is
 * precompiled, and leaves each body to be skipped for now. The override path reads a name, creates
 * a C_Fun owned by the current type and walks the base-type chain to find the method it replaces.
 * It then re-reads the parameter list and the result against that ancestor method and checks them.
 * Every path ends the same way: M_detect_syntax_fun reads the body opener, the start position is
 * stored, and M_skip_to_end_of_fun records the end line. All methods share the type behind
 * THIS.hard_link and its parser, whose position moves forward with each Parse call.
 */
using System;
using AL4;
using AL4_project;
namespace AL4_project {
public partial class Methods_C_Type:Methods_AL4_object
{
/// <summary>
/// Casts the object behind THIS's hard link to the type being precompiled; it is read again on each
/// access.
/// </summary>
private C_Type Self {get{return (C_Type)(object)this.THIS.hard_link.Obj;}}
/// <summary>
/// Parser stored on the type; each Parse.Do call consumes input from its current position, so the
/// order of calls must follow the source text.
/// </summary>
private C_Parser Parse {get{return (C_Parser)(object)Self.F_Parse.Obj;}}
/// <summary>
/// Plain C# casts; a wrong object type throws InvalidCastException.
/// </summary>
private static C_Type As_type(object o){return (C_Type)o;}
private static C_Fun As_fun(object o){return (C_Fun)o;}
private static C_Var As_var(object o){return (C_Var)o;}
private static C_Compiler As_compiler(object o){return (C_Compiler)o;}
public virtual void M_precompile_override()
{
                    
                    // Each Ref_obj local holds a None object before the try, so the finally block
                    // can release all of them on any exit.
                    bool X_Function=false;
                    string X_Name="";
                    long X_I = 0;
                    Ref_obj X_F = C_Fun.NoneObj_C_Fun.hard_link ;
                    Ref_obj X_B = C_Type.NoneObj_C_Type.hard_link ;
                    long X_I_1 = 0;
                    Ref_obj X_P = C_Fun.NoneObj_C_Fun.hard_link ;
                    DynAStr X_All = new DynAStr();
                    Ref_obj X_V = C_Var.NoneObj_C_Var.hard_link ;
                    Ref_obj X_Var_P = C_Var.NoneObj_C_Var.hard_link ;
                    string X_Expl = "";
                    bool X_Indexing=false;
                
try
            {
                    if(Parse.Do.M_Symbol("FUNCTION"))
                    {
                        X_Function=true;
}
                    else if(Parse.Do.M_Symbol("FUN"))
                    {
                        X_Function=true;
}
                    // FUN or FUNCTION after OVERRIDE is consumed with only a warning, and parsing
                    // goes on with the name.
                    if(X_Function)
                    {
                        Parse.Do.M_Warn("Ambiguous symbol FUN|CTION after OVERRIDE");
}
                    X_Name=Parse.Do.M_Ident();
                    {long lo = 0;long hi=Parse.Do.M_Last()+1;for(;lo<hi;lo++){X_I=lo;
                        // Each loop turn decrements the shared activity counter and calls
                        // check_long_operation once it drops below zero.
                        if(--AL4_system.global_activity_counter<0L){AL4_system.check_long_operation();}
;if( !((Parse.Do.M_Symbol("||"))||(Parse.Do.M_Symbol("|"))))
                        {
break;
}
                        Parse.Do.M_Ident();
}}
                    // The new function is owned by this type, and X_F keeps a hard reference until
                    // the finally block.
                    AL4_object.Object_assign_hard(ref X_F,C_Fun.New().Owned_by(THIS.hard_link).Obj);
                    AL4_object.Object_assign_hard(ref As_fun(X_F.Obj.write).F_Parse,Self.F_Parse.Obj);
                    As_fun(X_F.Obj.write).F_Line_start=Parse.F_Line;
                    As_fun(X_F.Obj.write).F_A_Name_1=X_Name;
                    As_fun(X_F.Obj.write).F_Names.Add(X_Name);
                    As_fun(X_F.Obj).Do.CONSTRUCT();
                    // Registered before the ancestor search, so the duplicate check below must
                    // skip X_F itself.
                    this.THIS.Do.M_Add_method(X_F);
                    AL4_object.Object_assign_hard(ref X_B,Self.F_Base_.Obj);
                    {long lo_1 = 0;long hi_1=1000+1;for(;lo_1<hi_1;lo_1++){X_I_1=lo_1;
                        if(--AL4_system.global_activity_counter<0L){AL4_system.check_long_operation();}
;if( AL4_system.Is_none(X_B))
                        {
                            Parse.Do.M_Err(AL4_system.Localize_str[81+ C_Type.First_localize_item_C_Type]+" "+X_Name+" "+AL4_system.Localize_str[82+ C_Type.First_localize_item_C_Type]+", x = "+AL4_system.Str(X_I_1));
                            break;
}
                        AL4_object.Object_assign_weak(ref As_fun(X_F.Obj.write).F_Ancestor_,As_type(X_B.Obj).Do.M_Find_fun(X_Name,true).Obj);
                        As_fun(X_F.Obj).F_Ancestor_.Ref_dec_weak();
                        if( (AL4_system.Is_none(As_fun(X_F.Obj).F_Ancestor_))==false)
                        {
                            As_fun(As_fun(X_F.Obj).F_Ancestor_.Obj.write).F_Overridden=true;
                            break;
}
                        AL4_object.Object_assign_hard(ref X_B,As_type(X_B.Obj).F_Base_.Obj);
}}
                    {int lo_2 = 0;int hi_2=Self.F_Method.Count;for(;lo_2<hi_2;lo_2++){
                        AL4_object.Object_assign_hard(ref X_P,Self.F_Method.get_obj(lo_2).Obj);
                        if(--AL4_system.global_activity_counter<0L){AL4_system.check_long_operation();}
;if( (!(X_P.Obj==X_F.Obj))&&(As_fun(X_P.Obj).F_Ancestor_.Obj==As_fun(X_F.Obj).F_Ancestor_.Obj))
                        {
                            Parse.Do.M_Err(AL4_system.Localize_str[83+ C_Type.First_localize_item_C_Type]+" "+ AL4_system.Str(As_fun(X_P.Obj).F_Line_start)+")");
}
}}
                    // Modifier flag 10 on the ancestor produces a warning naming the ancestor's
                    // first name.
                    if(As_fun(As_fun(X_F.Obj).F_Ancestor_.Obj).F_Modifiers.get_bool(10))
                    {
                        Parse.Do.M_Warn(AL4_system.Localize_str[84+ C_Type.First_localize_item_C_Type]+" "+ As_fun(As_fun(X_F.Obj).F_Ancestor_.Obj).F_Names.get_str(0)+" "+AL4_system.Localize_str[85+ C_Type.First_localize_item_C_Type]);
}
                    // The override must write its parameters again, one for each ancestor
                    // parameter in the same order. X_All is emptied first so the uniqueness check
                    // covers only this function's names.
                    if(As_fun(As_fun(X_F.Obj).F_Ancestor_.Obj).F_Param.Count>0)
                    {
                        Parse.Do.M_Wait("(");
                        X_All.Delete_range(0,2147483647);
                        {int lo_3 = 0;int hi_3=As_fun(As_fun(X_F.Obj).F_Ancestor_.Obj).F_Param.Count;for(;lo_3<hi_3;lo_3++){X_I=lo_3;
                            AL4_object.Object_assign_hard(ref X_Var_P,As_fun(As_fun(X_F.Obj).F_Ancestor_.Obj).F_Param.get_obj(lo_3).Obj);
                            if(--AL4_system.global_activity_counter<0L){AL4_system.check_long_operation();}
;AL4_object.Object_assign_hard(ref X_V,C_Var.New().Obj);
                            AL4_object.Object_assign_weak(ref As_var(X_V.Obj.write).F_In_fun_,X_F.Obj);
                            As_var(X_V.Obj.write).F_Line=Parse.F_Line;
                            As_var(X_V.Obj.write).F_Type_n=Parse.Do.M_Scan_type();
                            As_var(X_V.Obj.write).F_Is_param=true;
                            // The indexing type is copied from the ancestor parameter; an INDEXING
                            // clause further down can replace it.
                            As_var(X_V.Obj.write).F_Type_indexing=As_var(X_Var_P.Obj).F_Type_indexing;
                            As_var(X_V.Obj).Do.CONSTRUCT();
                            As_fun(X_F.Obj).F_Param.Add(X_V);
                            Parse.Do.M_Scan_names(As_var(X_V.Obj).F_Names,"");
                            Parse.Do.M_Check_names(As_var(X_V.Obj).F_Names);
                            Parse.Do.M_Check_reserved(As_var(X_V.Obj).F_Names);
                            // Compares Single_symbol(name, 0), upper-cased, for the ancestor's
                            // first name and the new first name. A mismatch reports "ancestor <--
                            // new", both as whole names.
                            if((C_String_functions.M_Upper(AL4_system.Single_symbol(As_var(X_Var_P.Obj).F_Names.get_str(0),0))).Equals((C_String_functions.M_Upper(AL4_system.Single_symbol(As_var(X_V.Obj).F_Names.get_str(0),0)))))
                            {
                            }
                            else
                            {
                                X_Expl=AL4_system.Localize_str[86+ C_Type.First_localize_item_C_Type]+": "+As_var(X_Var_P.Obj).Do.M_Whole_name();
                                X_Expl=X_Expl+" <-- "+As_var(X_V.Obj).Do.M_Whole_name();
                                Parse.Do.M_Err(X_Expl);
}
                            // Append mode adds these names to X_All, so a name used by two
                            // parameters is reported at the second one.
                            this.THIS.Do.M_check_names_uniq(As_var(X_V.Obj).F_Names,X_All,true);
                            // An array parameter in the ancestor forces the override to write the
                            // bracket part too and copies its fixed flag.
                            if(As_var(X_Var_P.Obj).F_Is_array)
                            {
                                As_var(X_V.Obj.write).F_Is_array=true;
                                As_var(X_V.Obj.write).F_Is_fixed=As_var(X_Var_P.Obj).F_Is_fixed;
                                this.THIS.Do.M_wait_for_array(X_Var_P,X_V);
}
                            // INDEXING followed by "(" takes the raw text up to ")"; without the
                            // parenthesis it scans a type.
                            X_Indexing=Parse.Do.M_Symbol("INDEXING");
                            if((X_Indexing)&&(Parse.Do.M_Symbol("(")))
                            {
                                As_var(X_V.Obj.write).F_Type_indexing=Parse.Do.M_Skip_to(")");
                                Parse.Do.M_Wait(")");
}
                            else if(X_Indexing)
                            {
                                As_var(X_V.Obj.write).F_Type_indexing=Parse.Do.M_Scan_type();
}
                            // The final name comes from the ancestor's parameter, not from the
                            // name written here. An ancestor parameter Count overridden as Cnt
                            // still becomes X_Count.
                            As_var(X_V.Obj).Do.M_Set_final_name("X_"+As_var(X_Var_P.Obj).F_Names.get_str(0));
                            // A comma is required after every parameter except the one matching
                            // the ancestor's last parameter, compared by reference.
                            if(X_Var_P.Obj==As_fun(As_fun(X_F.Obj).F_Ancestor_.Obj).F_Param.get_obj(As_fun(As_fun(X_F.Obj).F_Ancestor_.Obj).F_Param.Count-1).Obj)
                            {
                            }
                            else
                            {
                                Parse.Do.M_Wait(",");
}
}}
                        Parse.Do.M_Wait(")");
}
                    // If the ancestor has a result, "==>" and a type are required, and the result
                    // variable, owned by X_F, is named and finally named RESULT. Writing "==>"
                    // when the ancestor has no result is an error.
                    if( (AL4_system.Is_none(As_fun(As_fun(X_F.Obj).F_Ancestor_.Obj).F_Result))==false)
                    {
                        Parse.Do.M_Wait("==>");
                        AL4_object.Object_assign_hard(ref As_fun(X_F.Obj.write).F_Result,C_Var.New().Owned_by(X_F).Obj);
                        AL4_object.Object_assign_weak(ref As_var(As_fun(X_F.Obj).F_Result.Obj.write).F_In_fun_,X_F.Obj);
                        As_var(As_fun(X_F.Obj).F_Result.Obj.write).F_Type_n=Parse.Do.M_Scan_type();
                        As_var(As_fun(X_F.Obj).F_Result.Obj.write).F_Names.Add("RESULT");
                        As_var(As_fun(X_F.Obj).F_Result.Obj.write).F_Is_param=true;
                        As_var(As_fun(X_F.Obj).F_Result.Obj.write).F_Line=Parse.F_Line;
                        As_var(As_fun(X_F.Obj).F_Result.Obj).Do.CONSTRUCT();
                        As_var(As_fun(X_F.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
}
                    else if(Parse.Do.M_Symbol("==>"))
                    {
                        Parse.Do.M_Err(AL4_system.Localize_str[87+ C_Type.First_localize_item_C_Type]);
}
                    {long lo_4 = Parse.F_Pos;long hi_4=Parse.Do.M_Last()+1;for(;lo_4<hi_4;lo_4++){X_I_1=lo_4;
                        if(--AL4_system.global_activity_counter<0L){AL4_system.check_long_operation();}
;if(  (Parse.Do.M_Symbol(",")==false))
                        {
break;
}
                        As_fun(X_F.Obj).Do.M_Handle_modifier();
}}
                    // A stored parameter, if any modifier created one, is named "XS_" plus the
                    // function's first name.
                    if( (AL4_system.Is_none(As_fun(X_F.Obj).F_Stored_param))==false)
                    {
                        As_var(As_fun(X_F.Obj).F_Stored_param.Obj).Do.M_Set_final_name("XS_"+As_fun(X_F.Obj).F_Names.get_str(0));
}
                    // Flag 1 set on the ancestor but not on the override is an error, and flag 2
                    // on the override is always an error.
                    if((As_fun(As_fun(X_F.Obj).F_Ancestor_.Obj).F_Modifiers.get_bool(1))&&( As_fun(X_F.Obj).F_Modifiers.get_bool(1)==false))
                    {
                        Parse.Do.M_Err(AL4_system.Localize_str[88+ C_Type.First_localize_item_C_Type]);
}
                    if( As_fun(X_F.Obj).F_Modifiers.get_bool(2))
                    {
                        Parse.Do.M_Err(AL4_system.Localize_str[89+ C_Type.First_localize_item_C_Type]);
}
                    if(Parse.Do.M_End_of_line())
                    {
                        Parse.Do.M_Fin();
}
                    // The body start position is taken after the opener is consumed, and the body
                    // is skipped, not compiled, here. F_Last_fun then points at this function.
                    this.THIS.Do.M_detect_syntax_fun();
                    As_fun(X_F.Obj.write).F_Pos_start=Parse.F_Pos;
                    As_fun(X_F.Obj.write).F_Line_end=this.THIS.Do.M_skip_to_end_of_fun(X_F);
                    AL4_object.Object_assign_hard(ref As_type(this.THIS.hard_link.Obj.write).F_Last_fun,X_F.Obj);
                     }
catch(System.OutOfMemoryException e_6){AL4_system.Any_exception(e_6);  if(AL4_system.Recursion_counter>1){throw;} else { 
return;
}}
finally{
// Releases every hard reference taken above and empties the name list, on normal exit, return or
// rethrow.
X_F.Ref_dec_hard();
X_B.Ref_dec_hard();
X_P.Ref_dec_hard();
X_All.Clear();
X_V.Ref_dec_hard();
X_Var_P.Ref_dec_hard();
}
}
/// <summary>
/// Expects "[" and "]". For a fixed ancestor array it expects either a scanned size type, when the
/// ancestor's size text starts with "{", or "*" between them.
/// </summary>
public virtual void M_wait_for_array(Ref_obj X_P,Ref_obj X_P2)
{
                    
                
                    Parse.Do.M_Wait("[");
                    if(As_var(X_P.Obj).F_Is_fixed)
                    {
                        if("{".Equals(AL4_system.Single_symbol(As_var(X_P.Obj).F_Size_n,0)))
                        {
                            As_var(X_P2.Obj.write).F_Size_n=Parse.Do.M_Scan_type();
}
                        else
                        {
                            Parse.Do.M_Wait("*");
}
}
                    Parse.Do.M_Wait("]");
}
/// <summary>
/// Checks each name of X_N against X_A and reports each one found, with a message chosen by
/// X_Append. In append mode names are added after their check, so X_N = [a, a] against an empty X_A
/// reports the second a. Without append X_A is left unchanged.
/// </summary>
public virtual void M_check_names_uniq(ArrayStr X_N,ArrayStr X_A,bool X_Append)
{
                    string X_Name="";
                    int X_I = 0;
                    
                
try
            {
                    {int lo = 0;int hi=X_N.Count;for(;lo<hi;lo++){X_I=lo;
                        X_Name=X_N.get_str(X_I);
                        if(--AL4_system.global_activity_counter<0L){AL4_system.check_long_operation();}
;if( X_A.IndexOf(X_Name)>=0)
                        {
                            if(X_Append)
                            {
                                this.THIS.Do.M_err(AL4_system.Localize_str[90+ C_Type.First_localize_item_C_Type]+": "+X_Name);
}
                            else
                            {
                                this.THIS.Do.M_err(AL4_system.Localize_str[91+ C_Type.First_localize_item_C_Type]+": "+X_Name);
}
}
                        if(X_Append)
                        {
                            X_A.Add(X_Name);
}
}}
                     }
catch(System.OutOfMemoryException e_2){AL4_system.Any_exception(e_2);  if(AL4_system.Recursion_counter>1){throw;}
}
}
/// <summary>
/// A constructor with F_Line_start -1 and an empty block is removed and reset to None before the
/// check, so only a constructor that already has a line or a body counts as a duplicate.
/// M_Provide_construct then supplies the one filled in here.
/// </summary>
public virtual void M_precompile_construct()
{
                    
                
                    if( (((AL4_system.Is_none(Self.F_Construct))==false)&&(As_fun(Self.F_Construct.Obj).F_Line_start==-1))&&(As_fun(Self.F_Construct.Obj).F_Block.Count==0))
                    {
                        Self.F_Method.Remove(Self.F_Construct);
                        AL4_object.Object_assign_hard(ref As_type(this.THIS.hard_link.Obj.write).F_Construct,C_Fun.NoneObj_C_Fun.hard_link.Obj);
}
                    if(AL4_system.Is_none(Self.F_Construct)==false)
                    {
                        this.THIS.Do.M_err(AL4_system.Localize_str[93+ C_Type.First_localize_item_C_Type]);
}
                    this.THIS.Do.M_Provide_construct();
                    // An optional ", RECURSIVE" sets modifier 0 on the constructor and calls
                    // M_Detect(6).
                    if(Parse.Do.M_Symbol(","))
                    {
                        Parse.Do.M_Wait("RECURSIVE");
                        As_fun(Self.F_Construct.Obj.write).F_Modifiers.set_bool(0,true);
                        this.THIS.Do.M_Detect(6);
}
                    As_fun(Self.F_Construct.Obj.write).F_Line_start=Parse.F_Line;
                    this.THIS.Do.M_handle_constr_destr(Self.F_Construct);
}
/// <summary>
/// A second destructor is reported, yet parsing continues and F_Destruct is replaced by a new
/// function named _Destruct with final name DESTRUCT, weakly linked back to this type.
/// </summary>
public virtual void M_precompile_destruct()
{
                    
                    
try
            {if(AL4_system.Is_none(Self.F_Destruct)==false)
                    {
                        this.THIS.Do.M_err(AL4_system.Localize_str[94+ C_Type.First_localize_item_C_Type]);
}
                    AL4_object.Object_assign_hard(ref As_type(this.THIS.hard_link.Obj.write).F_Destruct,C_Fun.New().Obj);
                    AL4_object.Object_assign_hard(ref As_fun(Self.F_Destruct.Obj.write).F_Parse,Self.F_Parse.Obj);
                    As_fun(Self.F_Destruct.Obj.write).F_Line_start=Parse.F_Line;
                    As_fun(Self.F_Destruct.Obj.write).F_Names.Add("_Destruct");
                    As_fun(Self.F_Destruct.Obj.write).F_Final_name="DESTRUCT";
                    As_fun(Self.F_Destruct.Obj.write).F_A_Name_1="DESTRUCT";
                    AL4_object.Object_assign_weak(ref As_fun(Self.F_Destruct.Obj.write).F_Class_,this.THIS.hard_link.Obj);
                    As_fun(Self.F_Destruct.Obj).Do.CONSTRUCT();
                    this.THIS.Do.M_Add_method(Self.F_Destruct);
                    this.THIS.Do.M_handle_constr_destr(Self.F_Destruct);
                     }
catch(System.OutOfMemoryException e_1){AL4_system.Any_exception(e_1);  if(AL4_system.Recursion_counter>1){throw;}
}
}
/// <summary>
/// Stores which of four body openers follows the header; lower-case begin is kept as its own value.
/// On anything else an error is reported and F_Syntax1_fun is left as it was.
/// </summary>
public virtual void M_detect_syntax_fun()
{
                    
                
                    if( Parse.Do.M_Symbol(":"))
                    {
                        As_type(this.THIS.hard_link.Obj.write).F_Syntax1_fun=":";
}
                    else if( Parse.Do.M_Symbol("{"))
                    {
                        As_type(this.THIS.hard_link.Obj.write).F_Syntax1_fun="{}";
}
                    else if( Parse.Do.M_Symbol("BEGIN"))
                    {
                        As_type(this.THIS.hard_link.Obj.write).F_Syntax1_fun="BEGIN END";
}
                    else if( Parse.Do.M_Symbol("begin"))
                    {
                        As_type(this.THIS.hard_link.Obj.write).F_Syntax1_fun="begin end";
}
                    else
                    {
                        Parse.Do.M_Err("Waiting for ':', '{' or BEGIN/begin");
}
}
/// <summary>
/// Finds the nearest base type that has a method with the constructor's or destructor's first name
/// and links it as the ancestor. Unlike the override path, reaching the end of the chain is not an
/// error.
/// </summary>
public virtual void M_handle_constr_destr(Ref_obj X_F)
{
                    Ref_obj X_B = C_Type.NoneObj_C_Type.hard_link ;
                    long X_I = 0;
                    bool X_Saved_suppress=false;
                
try
            {
                    this.THIS.Do.M_detect_syntax_fun();
                    As_fun(X_F.Obj.write).F_Pos_start=Parse.F_Pos;
                    AL4_object.Object_assign_hard(ref X_B,Self.F_Base_.Obj);
                    {long lo = 0;long hi=1000+1;for(;lo<hi;lo++){X_I=lo;
                        if(--AL4_system.global_activity_counter<0L){AL4_system.check_long_operation();}
;if( AL4_system.Is_none(X_B))
                        {
break;
}
                        // Errors are suppressed during the search because a base without the name
                        // is expected. The saved flag is restored in finally even if the search
                        // throws.
                        X_Saved_suppress=As_compiler(this.THIS.Do.M_comp().Obj).F_Suppress_err;
                        try
                        {
                        As_compiler(this.THIS.Do.M_comp().Obj.write).F_Suppress_err=true;
                        AL4_object.Object_assign_weak(ref As_fun(X_F.Obj.write).F_Ancestor_,As_type(X_B.Obj).Do.M_Search_fun(As_fun(X_F.Obj).F_Names.get_str(0),4,false).Obj);
                        As_fun(X_F.Obj).F_Ancestor_.Ref_dec_weak();
                        }
                        finally
                        {
                        As_compiler(this.THIS.Do.M_comp().Obj.write).F_Suppress_err=X_Saved_suppress;
                        }
                        if( (AL4_system.Is_none(As_fun(X_F.Obj).F_Ancestor_))==false)
                        {
break;
}
                        AL4_object.Object_assign_hard(ref X_B,As_type(X_B.Obj).F_Base_.Obj);
}}
                    // The end line is recorded only after the ancestor search; the start position
                    // was taken right after the body opener.
                    As_fun(X_F.Obj.write).F_Line_end=this.THIS.Do.M_skip_to_end_of_fun(X_F);
                     }
finally{
X_B.Ref_dec_hard();
}
}
}
}
