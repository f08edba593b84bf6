using System;
namespace AL4_project {
public partial class Methods_C_Compiler:AL4.Methods_AL4_object{
/// <summary>
/// Walks F_All_classes twice and emits up to two localized warnings: the first lists the whole
/// names of classes whose modifier 8 is set; the second lists the last names of classes whose last
/// name matches none of the first group's last names and whose modifier 17 is clear.
/// </summary>
public virtual void M_warn_untested_classes() {
AL4.DynAStr  X_Names;
AL4.Ref_obj  N_tmp;
string  X_List;
            X_Names=new AL4.DynAStr();
            N_tmp=C_Type.NoneObj_C_Type.hard_link;
            X_List="";
            try {
              try {
                AL4.AL4_system.Write(String.Concat("..............",'\r','\n'));
                // Clears the compiler's current-class reference before the scan by assigning it
                // the none object.
                AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class,C_Type.NoneObj_C_Type.hard_link.Obj);
                // Deleting from 0 up to int.MaxValue empties the name list whatever its current
                // length.
                X_Names.Delete_range(0,2147483647);
                for (int N_7=((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, N_6=0;N_6<N_7;N_6++){
                    AL4.AL4_object.Object_assign_hard(ref N_tmp,((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(N_6).Obj);
                    // The shared activity counter is decremented on every item, and
                    // check_long_operation runs once it drops below zero, so long scans
                    // periodically call check_long_operation.
                    if ((AL4.AL4_system.global_activity_counter-=1)<0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (((C_Type)N_tmp.Obj).F_Modifiers.get_bool(8)) {
                        // The last entry of F_Names is the short name that the second loop matches
                        // against, while the warning text uses M_Whole_name.
                        X_Names.Add(((C_Type)N_tmp.Obj).F_Names.get_str(((C_Type)N_tmp.Obj).F_Names.Count-1));
                        X_List+=((C_Type)N_tmp.Obj).Do.M_Whole_name()+", ";
                    }
                }
                if (!"".Equals(X_List)) {
                    // Shortens the accumulated text by a length derived from its size before it
                    // goes into parentheses after the localized message; this runs only when at
                    // least one class was added.
                    X_List=AL4.AL4_system.Substring(X_List,0,X_List.Length-1-2);
                    THIS.Do.M_Warning(AL4.AL4_system.Localize_str[9+C_Compiler.First_localize_item_C_Compiler]+" ("+X_List+")");
                }
                // Reset so the second warning starts from an empty list.
                X_List="";
                for (int N_11=((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, N_10=0;N_10<N_11;N_10++){
                    AL4.AL4_object.Object_assign_hard(ref N_tmp,((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(N_10).Obj);
                    if ((AL4.AL4_system.global_activity_counter-=1)<0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    // IndexOf below zero means the class's last name was not collected in the
                    // first pass.
                    if (X_Names.IndexOf(((C_Type)N_tmp.Obj).F_Names.get_str(((C_Type)N_tmp.Obj).F_Names.Count-1))<0&&!((C_Type)N_tmp.Obj).F_Modifiers.get_bool(17)) {
                        X_List+=((C_Type)N_tmp.Obj).F_Names.get_str(((C_Type)N_tmp.Obj).F_Names.Count-1)+", ";
                    }
                }
                if (!"".Equals(X_List)) {
                    X_List=AL4.AL4_system.Substring(X_List,0,X_List.Length-1-2);
                    THIS.Do.M_Warning(AL4.AL4_system.Localize_str[10+C_Compiler.First_localize_item_C_Compiler]+" ("+X_List+")");
                }
              }
              catch (System.OutOfMemoryException e) {
                // The out-of-memory error is reported first, then rethrown only when nested
                // (Recursion_counter above 1), otherwise swallowed.
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter>1) {
                    throw;
                }
                return;
              }
            }
            finally {
                // Runs on every exit, releasing the name list and the hard reference held in
                // N_tmp.
                X_Names.Clear();
                N_tmp.Ref_dec_hard();
            }
        }
/// <summary>
/// Repeats single propagation passes until a pass changes nothing; the number of passes is capped
/// at the class count plus one.
/// </summary>
public virtual void M_cascade_functions_flags() {
long  X_i;
long  X_f_result;
long  N_7;
            (X_i,X_f_result)=(0,0);
            (N_7)=(((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count+1);
            for (;X_i<N_7;X_i++){
                if ((AL4.AL4_system.global_activity_counter-=1)<0) {
                    AL4.AL4_system.check_long_operation();
                }
                // Example with the method order A, B, C, where A calls B, B calls C, and only C is
                // flagged: pass 1 flags B, pass 2 flags A, pass 3 returns 0 and the loop stops.
                X_f_result=THIS.Do.M_cascade_all_deleting_fun();
                if (X_f_result==0) {
                    break;
                }
            }
        }
/// <summary>
/// One pass over every method of every class, flagging a not-yet-flagged method as deleting when
/// any function it calls is already flagged.
/// </summary>
public virtual long M_cascade_all_deleting_fun() {
long  X_res;
AL4.Ref_obj  N_type;
AL4.Ref_obj  N_fun,N_Call;
int  N_7,N_6,N_5,N_4,N_3,N_2;
            X_res=0;
            N_type=C_Type.NoneObj_C_Type.hard_link;
            N_fun=C_Fun.NoneObj_C_Fun.hard_link;
            N_Call=C_Fun.NoneObj_C_Fun.hard_link;
            try {
                for (N_7=((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count,N_6=0;N_6<N_7;N_6++){
                    AL4.AL4_object.Object_assign_hard(ref N_type,((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(N_6).Obj);
                    if ((AL4.AL4_system.global_activity_counter-=1)<0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    for (N_5=((C_Type)N_type.Obj).F_Method.Count,N_4=0;N_4<N_5;N_4++){
                        AL4.AL4_object.Object_assign_hard(ref N_fun,((C_Type)N_type.Obj).F_Method.get_obj(N_4).Obj);
                        if ((AL4.AL4_system.global_activity_counter-=1)<0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        // The flag is tested once, before the callee loop, so later callees are
                        // still examined after this method is flagged in the same pass.
                        if (!((C_Fun)N_fun.Obj).F_Is_deleting_obj) {
                            for (N_3=((C_Fun)N_fun.Obj).F_Call_functions_.Count,N_2=0;N_2<N_3;N_2++){
                                AL4.AL4_object.Object_assign_hard(ref N_Call,((C_Fun)N_fun.Obj).F_Call_functions_.get_obj(N_2).Obj);
                                if ((AL4.AL4_system.global_activity_counter-=1)<0) {
                                    AL4.AL4_system.check_long_operation();
                                }
                                // X_res grows once per flagged callee found, so a method with two
                                // flagged callees adds 2; callers only test it against zero.
                                if (((C_Fun)N_Call.Obj).F_Is_deleting_obj) {
                                    ((C_Fun)N_fun.Obj.write).F_Is_deleting_obj=true;
                                    X_res++;
                                }
                            }
                        }
                    }
                }
                return X_res;
            }
            finally {
                // Releases the three hard references whether the pass returns normally or throws.
                N_type.Ref_dec_hard();
                N_fun.Ref_dec_hard();
                N_Call.Ref_dec_hard();
            }
        }
/// <summary>
/// Walks the fields of X_St: fields whose type has kind 6 are descended into with the same X_Old
/// and X_New, and every other field is passed to M_redirect_var_class.
/// </summary>
public virtual void M_redirect_structure(AL4.Ref_obj X_St,AL4.Ref_obj X_Old,AL4.Ref_obj X_New) {
// The depth check comes before the increment, so this throw needs no matching decrement.
if (AL4.AL4_system.Recursion_counter>AL4.AL4_system.Max_recursion_deep) {
throw new AL4.TooDeepRecursionException();}
AL4.AL4_system.Recursion_counter++;
AL4.Ref_obj  N_f;
int  N_6,N_5;
N_f=C_Var.NoneObj_C_Var.hard_link;
            try {
              try {
                for (N_6=((C_Type)X_St.Obj).F_Field.Count,N_5=0;N_5<N_6;N_5++){
                    AL4.AL4_object.Object_assign_hard(ref N_f,((C_Type)X_St.Obj).F_Field.get_obj(N_5).Obj);
                    if ((AL4.AL4_system.global_activity_counter-=1)<0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (((C_Type)((C_Var)N_f.Obj).F_Type_.Obj).F_Kind==6) {
                        THIS.Do.M_redirect_structure(((C_Var)N_f.Obj).F_Type_,X_Old,X_New);
                    }
                    else {
                        C_Compiler.M_redirect_var_class(N_f,X_Old,X_New);
                    }
                }
              }
              catch (AL4.TooDeepRecursionException e) {
                AL4.AL4_system.Any_exception(e);
                // Nested calls rethrow so the error unwinds to the outermost call, which reports
                // it and returns quietly.
                if (AL4.AL4_system.Recursion_counter>1) {
                    throw;
                }
                return;
              }
            }
            finally {
                // Undoes the increment on every exit, including rethrown errors, keeping the
                // shared depth count balanced.
                AL4.AL4_system.Recursion_counter--;
                N_f.Ref_dec_hard();
            }
        }
}
}
