/*
 * Collects into the compiler's F_Classes_used list the class types a program reaches. It starts
 * from a method's own class and the types of its parameters, locals and result. Then, for each
 * listed class, it follows its F_Anyway imports, base or enclosing class, constructor, destructor,
 * field types, method signatures and named dependencies, and repeats while the list grows. Types
 * of kind 5 are added themselves, and for kind 6 the enclosing class in F_In_class_ is added
 * instead. The methods share the compiler's F_Classes_used, F_indent_c and F_Current_class fields
 * and the global recursion and activity counters. A last pass removes methods carrying modifier
 * flag 3 that are absent from F_Functions_used, within counted limits.
 */
using System;
using AL4;

namespace AL4_project {
public partial class Methods_C_Compiler : AL4.Methods_AL4_object
{
    /// <summary>
    /// Adds to F_Classes_used the classes one function touches. Its own class goes through
    /// M_collect_class_type_used, so that class's members are followed too. Parameter, local and
    /// result types are only appended, with no walk into their members. A kind 5 type is appended
    /// itself, a kind 6 type contributes its F_In_class_, and other kinds add nothing. It does not
    /// raise Recursion_counter itself.
    /// </summary>
    public virtual void M_add_classes_from_method( AL4.Ref_obj X_F)
    {
        // The working reference starts at the None object's hard link and is released by
        // Ref_dec_hard in the outer finally, whether the method returns or throws.
        AL4.Ref_obj L_V = C_Var.NoneObj_C_Var.hard_link;
        try
        {
            // F_indent_c gets a marker appended for the duration of the call. The saved value is
            // put back in finally, so a throw cannot leave the marker behind; every step in this
            // file that appends to F_indent_c follows the same pattern.
            String OLD_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
            try
            {
                ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "c  ";
                // The class is skipped when it is already listed or when its F_Path is empty;
                // M_collect_class_type_used would return at once for an empty F_Path anyway.
                if ((((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(((C_Fun)X_F.Obj).Do.M_Class())<0)&&!(("").Equals(((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Path)))
                {
                    THIS.Do.M_collect_class_type_used(((C_Fun)X_F.Obj).Do.M_Class());
                }
                // loop_end is read once, so the number of parameters visited is fixed before the
                // loop starts.
                for (int i=0, loop_end=((C_Fun)X_F.Obj).F_Param.Count; i<loop_end; i++)
                {
                    AL4.AL4_object.Object_assign_hard(ref L_V, ((C_Fun)X_F.Obj).F_Param.get_obj(i).Obj);
                    // Each iteration decrements the shared activity counter, and once it drops
                    // below zero check_long_operation is called; every loop in this file does the
                    // same.
                    if (--AL4.AL4_system.global_activity_counter < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    // The else-if means a kind 5 type never also contributes an F_In_class_. The
                    // IndexOf test keeps entries unique: two parameters of the same kind 6 type
                    // add its F_In_class_ once.
                    if (((C_Type)((C_Var)L_V.Obj).F_Type_.Obj).F_Kind==5&&(((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(((C_Var)L_V.Obj).F_Type_)<0))
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Var)L_V.Obj).F_Type_);
                    }
                    else if (((C_Type)((C_Var)L_V.Obj).F_Type_.Obj).F_Kind==6&&(((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(((C_Type)((C_Var)L_V.Obj).F_Type_.Obj).F_In_class_)<0))
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)((C_Var)L_V.Obj).F_Type_.Obj).F_In_class_);
                    }
                }
                // Locals get exactly the same kind 5 / kind 6 test as parameters.
                for (int i=0, loop_end=((C_Fun)X_F.Obj).F_Local_var.Count; i<loop_end; i++)
                {
                    AL4.AL4_object.Object_assign_hard(ref L_V, ((C_Fun)X_F.Obj).F_Local_var.get_obj(i).Obj);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (((C_Type)((C_Var)L_V.Obj).F_Type_.Obj).F_Kind==5&&(((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(((C_Var)L_V.Obj).F_Type_)<0))
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Var)L_V.Obj).F_Type_);
                    }
                    else if (((C_Type)((C_Var)L_V.Obj).F_Type_.Obj).F_Kind==6&&(((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(((C_Type)((C_Var)L_V.Obj).F_Type_.Obj).F_In_class_)<0))
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)((C_Var)L_V.Obj).F_Type_.Obj).F_In_class_);
                    }
                }
                // The result variable is tested the same way, once, after both lists.
                if (((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Kind==5&&(((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_)<0))
                {
                    ((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_);
                }
                else if (((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Kind==6&&(((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_In_class_)<0))
                {
                    ((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_In_class_);
                }
            }
            finally
            {
                ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c;
            }
        }
        catch (OutOfMemoryException E_F)
        {
            // Any_exception reports the failure. The exception then propagates when
            // Recursion_counter is above 1 and is swallowed with a plain return otherwise. Since
            // this method does not raise the counter, the value seen is set by its callers.
            AL4.AL4_system.Any_exception(E_F);
            if (AL4.AL4_system.Recursion_counter>1)
            {
                throw;
            }
            else
            {
                return ;
            }
        }
        finally
        {
            L_V.Ref_dec_hard();
        }
    }
    /// <summary>
    /// Brings F_Classes_used to a fixed point. It recomputes F_Has_descendant for all classes and
    /// seeds the list with F_Anyway classes. It then walks the entries present at the start of the
    /// pass, adding whatever each one reaches, and calls itself again if the list grew. Each call
    /// raises Recursion_counter, so a run of growing passes longer than Max_recursion_deep ends in
    /// TooDeepRecursionException.
    /// </summary>
    public virtual void M_finish_collecting_classes_used( )
    {
        // The guard throws before the increment and before the try, so the counter is raised only
        // when the call goes ahead, and the finally that lowers it covers exactly those calls.
        if (AL4.AL4_system.Recursion_counter>AL4.AL4_system.Max_recursion_deep)
        {
            throw new TooDeepRecursionException();
        }
        AL4.AL4_system.Recursion_counter++;
        // Five working references, each starting at its type's None object hard link and released
        // in the outer finally.
        AL4.Ref_obj L_Cd = C_Type.NoneObj_C_Type.hard_link;
        long L_old_sz=0;
        AL4.Ref_obj L_Ci = C_Type.NoneObj_C_Type.hard_link;
        AL4.Ref_obj L_F = C_Var.NoneObj_C_Var.hard_link;
        AL4.Ref_obj L_Fd = C_Fun.NoneObj_C_Fun.hard_link;
        AL4.Ref_obj L_Fv = C_Var.NoneObj_C_Var.hard_link;
        try
        {
            String OLD_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
            try
            {
                ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "d  ";
                // Clearing every flag before the marking loop makes F_Has_descendant reflect only
                // the current F_Base_ links, on each recursive call too.
                for (int q=0, loop_end=((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count; q<loop_end; q++)
                {
                    AL4.AL4_object.Object_assign_hard(ref L_Ci, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(q).Obj);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    ((C_Type)L_Ci.Obj.write).F_Has_descendant= false;
                }
                // A class with a non-None F_Base_ marks that base as having a descendant. A class
                // with F_Anyway set is collected even if nothing else refers to it.
                for (int q=0, loop_end=((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count; q<loop_end; q++)
                {
                    AL4.AL4_object.Object_assign_hard(ref L_Ci, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(q).Obj);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (!(AL4.AL4_system.Is_none(((C_Type)L_Ci.Obj).F_Base_)))
                    {
                        ((C_Type)((C_Type)L_Ci.Obj).F_Base_.Obj.write).F_Has_descendant= true;
                    }
                    if (((C_Type)L_Ci.Obj).F_Anyway&&(((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(L_Ci)<0))
                    {
                        THIS.Do.M_collect_class_type_used(L_Ci);
                    }
                }
                // The size before the walk is kept to decide, at the end, whether another pass is
                // needed.
                L_old_sz=((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Count;
                // loop_end is fixed here, so entries appended during this walk are not visited in
                // this pass; the recursive call picks them up. Example: with 3 entries at the
                // start and 2 appended, this pass visits indexes 0 to 2, and the next pass,
                // starting with 5 entries, visits 0 to 4.
                for (int q=0, loop_end=((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Count; q<loop_end; q++)
                {
                    AL4.AL4_object.Object_assign_hard(ref L_Ci, ((C_Compiler)THIS.hard_link.Obj).F_Classes_used.get_obj(q).Obj);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    // The class's F_Names entry 0 is appended to F_indent_c for all work on this
                    // entry. It is removed in the finally, which also runs on the continue further
                    // down.
                    String OLD_indent_c_ = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
                    try
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + ((C_Type)L_Ci.Obj).F_Names.get_str(0);
                        // Only imported classes with F_Anyway set are followed.
                        for (int q2=0, loop_end2=((C_Type)L_Ci.Obj).F_Import_.Count; q2<loop_end2; q2++)
                        {
                            AL4.AL4_object.Object_assign_hard(ref L_Cd, ((C_Type)L_Ci.Obj).F_Import_.get_obj(q2).Obj);
                            if (--AL4.AL4_system.global_activity_counter < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }
                            if (((C_Type)L_Cd.Obj).F_Anyway)
                            {
                                String OLD_indent_c__ = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
                                try
                                {
                                    ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "A";
                                    THIS.Do.M_collect_class_type_used(L_Cd);
                                }
                                finally
                                {
                                    ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c__;
                                }
                            }
                        }
                        // The enclosing class is considered only when F_Base_ is None or already
                        // listed; otherwise only the base is added in this pass. Either one is
                        // appended without a walk, and its members are visited when a later pass
                        // reaches its index.
                        if (!(AL4.AL4_system.Is_none(((C_Type)L_Ci.Obj).F_Base_))&&(((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(((C_Type)L_Ci.Obj).F_Base_)<0))
                        {
                            ((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)L_Ci.Obj).F_Base_);
                        }
                        else if (!(AL4.AL4_system.Is_none(((C_Type)L_Ci.Obj).F_In_class_))&&(((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(((C_Type)L_Ci.Obj).F_In_class_)<0))
                        {
                            ((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)L_Ci.Obj).F_In_class_);
                        }
                        String OLD_indent_c_2 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
                        try
                        {
                            ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "1";
                            // Constructor and destructor are handed to M_collect_functions_used
                            // under markers "1" and "2".
                            THIS.Do.M_collect_functions_used(((C_Type)L_Ci.Obj).F_Construct);
                        }
                        finally
                        {
                            ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c_2;
                        }
                        String OLD_indent_c_3 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
                        try
                        {
                            ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "2";
                            THIS.Do.M_collect_functions_used(((C_Type)L_Ci.Obj).F_Destruct);
                        }
                        finally
                        {
                            ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c_3;
                        }
                        for (int q2=0, loop_end2=((C_Type)L_Ci.Obj).F_Field.Count; q2<loop_end2; q2++)
                        {
                            AL4.AL4_object.Object_assign_hard(ref L_Fv, ((C_Type)L_Ci.Obj).F_Field.get_obj(q2).Obj);
                            if (--AL4.AL4_system.global_activity_counter < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }
                            // Each field whose type kind is 5, 4 or 6 goes to
                            // M_collect_class_type_used, which returns early for a type with an
                            // empty F_Path.
                            if (AL4.AL4_system.ArrayContains(new byte[]{5,4,6}, ((C_Type)((C_Var)L_Fv.Obj).F_Type_.Obj).F_Kind))
                            {
                                THIS.Do.M_collect_class_type_used(((C_Var)L_Fv.Obj).F_Type_);
                            }
                        }
                        for (int q2=0, loop_end2=((C_Type)L_Ci.Obj).F_Method.Count; q2<loop_end2; q2++)
                        {
                            AL4.AL4_object.Object_assign_hard(ref L_Fd, ((C_Type)L_Ci.Obj).F_Method.get_obj(q2).Obj);
                            if (--AL4.AL4_system.global_activity_counter < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }
                            // A method for which M_is_callback holds has its function usage
                            // collected. Every method, callback or not, has its result type and
                            // each parameter type passed to M_collect_class_type_used.
                            if (C_Compiler.M_is_callback(L_Fd))
                            {
                                THIS.Do.M_collect_functions_used(L_Fd);
                            }
                            THIS.Do.M_collect_class_type_used(((C_Var)((C_Fun)L_Fd.Obj).F_Result.Obj).F_Type_);
                            for (int q3=0, loop_end3=((C_Fun)L_Fd.Obj).F_Param.Count; q3<loop_end3; q3++)
                            {
                                AL4.AL4_object.Object_assign_hard(ref L_F, ((C_Fun)L_Fd.Obj).F_Param.get_obj(q3).Obj);
                                if (--AL4.AL4_system.global_activity_counter < 0)
                                {
                                    AL4.AL4_system.check_long_operation();
                                }
                                THIS.Do.M_collect_class_type_used(((C_Var)L_F.Obj).F_Type_);
                            }
                        }
                        // Classes without F_Anyway stop here; the continue still runs the finally
                        // that restores F_indent_c.
                        if (!(((C_Type)L_Ci.Obj).F_Anyway))
                        {
                            continue;
                        }
                        String OLD_indent_c__1 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
                        try
                        {
                            ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "3";
                            // L_Ci is already in F_Classes_used, so for kind 5 this call adds
                            // nothing. For kind 6 it can still append F_In_class_.
                            THIS.Do.M_collect_class_type_used(L_Ci);
                        }
                        finally
                        {
                            ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c__1;
                        }
                    }
                    finally
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c_;
                    }
                }
                // Growth means new entries were appended that this pass did not walk, so another
                // full pass runs. The recursion stops once a pass appends nothing.
                if (((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Count>L_old_sz)
                {
                    THIS.Do.M_finish_collecting_classes_used();
                }
            }
            finally
            {
                ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c;
            }
        }
        catch (OutOfMemoryException E_F)
        {
            // Any_exception reports the failure. It is then rethrown while an outer counted frame
            // is active, that is, while Recursion_counter is above 1 with this frame still
            // counted. At the outermost level it ends in a quiet return.
            AL4.AL4_system.Any_exception(E_F);
            if (AL4.AL4_system.Recursion_counter>1)
            {
                throw;
            }
            else
            {
                return ;
            }
        }
        catch (TooDeepRecursionException E_F)
        {
            AL4.AL4_system.Any_exception(E_F);
            if (AL4.AL4_system.Recursion_counter>1)
            {
                throw;
            }
            else
            {
                return ;
            }
        }
        finally
        {
            // Runs on every exit after the increment, the rethrows included, so the shared counter
            // returns to its value at entry.
            AL4.AL4_system.Recursion_counter--;
            L_Cd.Ref_dec_hard();
            L_Ci.Ref_dec_hard();
            L_F.Ref_dec_hard();
            L_Fd.Ref_dec_hard();
            L_Fv.Ref_dec_hard();
        }
    }
    /// <summary>
    /// Adds a class type to F_Classes_used and walks what it needs. A kind 5 type not yet listed is
    /// appended first, then its constructor, destructor, fields of kind 5 or 6, method dependency
    /// names and, while debugging, field trap functions are followed. A kind 6 type only
    /// contributes its F_In_class_, appended without a walk. A type with empty F_Path is ignored.
    /// </summary>
    public virtual void M_collect_class_type_used( AL4.Ref_obj X_T)
    {
        if (AL4.AL4_system.Recursion_counter>AL4.AL4_system.Max_recursion_deep)
        {
            throw new TooDeepRecursionException();
        }
        AL4.AL4_system.Recursion_counter++;
        AL4.Ref_obj L_A = C_Var.NoneObj_C_Var.hard_link;
        AL4.Ref_obj L_F = C_Fun.NoneObj_C_Fun.hard_link;
        String L_F_name = "";
        try
        {
            // An empty F_Path ends the call; the return still passes through the finally that
            // lowers Recursion_counter.
            if (("").Equals(((C_Type)X_T.Obj).F_Path))
            {
                return ;
            }
            String OLD_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
            try
            {
                ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "e  ";
                // Appending before recursing is what ends recursion through mutually referring
                // fields. Example: if A has a field of type B and B one of type A, collecting A
                // adds A and recurses into B. B is then added, and B's field of type A finds A
                // listed, so it does nothing.
                if (((C_Type)X_T.Obj).F_Kind==5&&(((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(X_T)<0))
                {
                    ((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(X_T);
                    String OLD_indent_c_ = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
                    try
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "1";
                        THIS.Do.M_collect_functions_used(((C_Type)X_T.Obj).F_Construct);
                    }
                    finally
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c_;
                    }
                    String OLD_indent_c__ = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
                    try
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "2";
                        THIS.Do.M_collect_functions_used(((C_Type)X_T.Obj).F_Destruct);
                    }
                    finally
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c__;
                    }
                    String OLD_indent_c_4 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
                    try
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "3";
                        for (int q=0, loop_end=((C_Type)X_T.Obj).F_Field.Count; q<loop_end; q++)
                        {
                            AL4.AL4_object.Object_assign_hard(ref L_A, ((C_Type)X_T.Obj).F_Field.get_obj(q).Obj);
                            if (--AL4.AL4_system.global_activity_counter < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }
                            // Fields of kind 4 (ENUM) are not followed here, unlike the pass in
                            // M_finish_collecting_classes_used, which also follows them.
                            if (AL4.AL4_system.ArrayContains(new byte[]{5,6}, ((C_Type)((C_Var)L_A.Obj).F_Type_.Obj).F_Kind))
                            {
                                THIS.Do.M_collect_class_type_used(((C_Var)L_A.Obj).F_Type_);
                            }
                        }
                    }
                    finally
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c_4;
                    }
                    String OLD_indent_c_3 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
                    try
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "4";
                        for (int q=0, loop_end=((C_Type)X_T.Obj).F_Method.Count; q<loop_end; q++)
                        {
                            AL4.AL4_object.Object_assign_hard(ref L_F, ((C_Type)X_T.Obj).F_Method.get_obj(q).Obj);
                            if (--AL4.AL4_system.global_activity_counter < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }
                            // Only methods with dependency names are resolved. During that,
                            // F_Current_class is switched to this type and its parser line is set
                            // to the method's F_Line_start, so M_collect_class_depending_on runs
                            // in that context.
                            if (((C_Fun)L_F.Obj).F_Depends.Count!=0)
                            {
                                AL4.Ref_obj OLD_current_class =  C_Type.NoneObj_C_Type.hard_link;
                                // The previous current class is held in a hard reference and
                                // assigned back in the outer finally.
                                AL4.AL4_object.Object_assign_hard( ref OLD_current_class, ((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
                                try
                                {
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class,X_T.Obj);
                                    // The saved line is read after F_Current_class is switched, so
                                    // it is this type's parser line. The inner finally restores it
                                    // while F_Current_class still points here, before the outer
                                    // finally switches back.
                                    long OLD_line=((C_Parser)((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj).F_Line;
                                    try
                                    {
                                        ((C_Parser)((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)L_F.Obj).F_Line_start;
                                        for (int q2=0, loop_end2=((C_Fun)L_F.Obj).F_Depends.Count; q2<loop_end2; q2++)
                                        {
                                            // Each dependency string is resolved relative to this
                                            // type, X_T.
                                            L_F_name = ((C_Fun)L_F.Obj).F_Depends.get_str(q2);
                                            if (--AL4.AL4_system.global_activity_counter < 0)
                                            {
                                                AL4.AL4_system.check_long_operation();
                                            }
                                            THIS.Do.M_collect_class_depending_on(L_F_name, X_T);
                                        }
                                    }
                                    finally
                                    {
                                        ((C_Parser)((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = OLD_line;
                                    }
                                }
                                finally
                                {
                                    AL4.AL4_object.Object_assign_hard( ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, OLD_current_class.Obj);
                                }
                            }
                        }
                    }
                    finally
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c_3;
                    }
                    String OLD_indent_c_2 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
                    try
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "5";
                        for (int q=0, loop_end=((C_Type)X_T.Obj).F_Field.Count; q<loop_end; q++)
                        {
                            AL4.AL4_object.Object_assign_hard(ref L_A, ((C_Type)X_T.Obj).F_Field.get_obj(q).Obj);
                            if (--AL4.AL4_system.global_activity_counter < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }
                            // When F_Debugging is off, the trap pass stops at its first field, so
                            // trap functions are collected only while debugging.
                            if (!(((C_Compiler)THIS.hard_link.Obj).F_Debugging))
                            {
                                break;
                            }
                            // Only fields with modifier flag 2 set have their non-None read and
                            // write trap functions collected.
                            if (((C_Var)L_A.Obj).F_Modifier.get_bool(2))
                            {
                                if (!(AL4.AL4_system.Is_none(((C_Var)L_A.Obj).F_Trap_read_)))
                                {
                                    THIS.Do.M_collect_functions_used(((C_Var)L_A.Obj).F_Trap_read_);
                                }
                                if (!(AL4.AL4_system.Is_none(((C_Var)L_A.Obj).F_Trap_write_)))
                                {
                                    THIS.Do.M_collect_functions_used(((C_Var)L_A.Obj).F_Trap_write_);
                                }
                            }
                        }
                    }
                    finally
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c_2;
                    }
                }
                // For a kind 6 type only the enclosing class is appended. Its members are visited
                // only when a later pass of M_finish_collecting_classes_used reaches that entry.
                if (((C_Type)X_T.Obj).F_Kind==6&&(((C_Compiler)THIS.hard_link.Obj).F_Classes_used.IndexOf(((C_Type)X_T.Obj).F_In_class_)<0))
                {
                    ((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)X_T.Obj).F_In_class_);
                }
            }
            finally
            {
                ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c;
            }
        }
        catch (OutOfMemoryException E_F)
        {
            // Same exception policy as in M_finish_collecting_classes_used: report, rethrow if an
            // outer counted frame exists, else return.
            AL4.AL4_system.Any_exception(E_F);
            if (AL4.AL4_system.Recursion_counter>1)
            {
                throw;
            }
            else
            {
                return ;
            }
        }
        catch (TooDeepRecursionException E_F)
        {
            AL4.AL4_system.Any_exception(E_F);
            if (AL4.AL4_system.Recursion_counter>1)
            {
                throw;
            }
            else
            {
                return ;
            }
        }
        finally
        {
            AL4.AL4_system.Recursion_counter--;
            L_A.Ref_dec_hard();
            L_F.Ref_dec_hard();
        }
    }
    /// <summary>
    /// Resolves one dependency name against X_Search_in and collects what it names. The text before
    /// the first dot is looked up with M_Find_type, and that type is collected. When a dot is
    /// present, the text after it is looked up with M_Find_fun on the found type and passed to
    /// M_collect_functions_used. There is no exception handler or recursion counter here, so
    /// failures reach the caller.
    /// </summary>
    public virtual void M_collect_class_depending_on(string X_D, AL4.Ref_obj X_Search_in)
    {
        string L_sub = "";
        long L_ind=0;
        string L_fun = "";
        AL4.Ref_obj L_Ci = C_Type.NoneObj_C_Type.hard_link;
        AL4.Ref_obj L_F = C_Fun.NoneObj_C_Fun.hard_link;
        try
        {
            String OLD_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
            try
            {
                ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "g  ";
                L_sub = X_D;
                // The first test is always true, since "." has length 1, so only the IndexOf check
                // decides.
                if (!((".").Length==0)&&X_D.IndexOf(".")>=0)
                {
                    // Example: for "Cls.Fun", L_ind is 3, so L_fun is taken with bounds 4 and 6,
                    // the last index, and L_sub with bounds 0 and 2, the positions on each side of
                    // the dot. Only the first dot splits the name.
                    L_ind = X_D.IndexOf(".");
                    L_fun = AL4.AL4_system.Substring(X_D,(int)(L_ind+1),X_D.Length-1);
                    L_sub = AL4.AL4_system.Substring(X_D,0,(int)(L_ind-1));
                }
                AL4.AL4_object.Object_assign_hard( ref L_Ci, ((C_Type)X_Search_in.Obj).Do.M_Find_type(L_sub).Obj);
                L_Ci.Ref_dec_hard();
                THIS.Do.M_collect_class_type_used(L_Ci);
                // Without a dot L_fun stays "", so only the type is collected.
                if (("").Equals(L_fun))
                {
                    return ;
                }
                // The function name is searched on the type found above, with true as the second
                // argument to M_Find_fun.
                AL4.AL4_object.Object_assign_hard( ref L_F, ((C_Type)L_Ci.Obj).Do.M_Find_fun(L_fun,true).Obj);
                L_F.Ref_dec_hard();
                THIS.Do.M_collect_functions_used(L_F);
            }
            finally
            {
                ((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = OLD_indent_c;
            }
        }
        finally
        {
            L_Ci.Ref_dec_hard();
            L_F.Ref_dec_hard();
        }
    }
    /// <summary>
    /// Removes methods that were not recorded as used, counting each removal. For each class in
    /// F_All_classes it walks F_Method and removes a method whose F_Final_name is not "-", whose
    /// modifier flag 3 is set and flags 19 and 17 are clear, and which is absent from
    /// F_Functions_used. Removal also needs the R1 count and the R0 to R4 total to be below the
    /// limits from M_Maximum_op.
    /// </summary>
    public virtual void M_remove_unused_static_functions( )
    {
        AL4.Ref_obj L_Ci = C_Type.NoneObj_C_Type.hard_link;
        long L_i=0;
        AL4.Ref_obj L_F = C_Fun.NoneObj_C_Fun.hard_link;
        try
        {
            for (int q=0, loop_end=((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count; q<loop_end; q++)
            {
                AL4.AL4_object.Object_assign_hard(ref L_Ci, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(q).Obj);
                if (--AL4.AL4_system.global_activity_counter < 0)
                {
                    AL4.AL4_system.check_long_operation();
                }
                // Walking from the last index down keeps the indexes still to visit valid if the
                // current method is taken out of F_Method during removal.
                for (L_i = ((C_Type)L_Ci.Obj).F_Method.Count - 1; L_i > -1; L_i--)
                {
                    if (--AL4.AL4_system.global_activity_counter < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    AL4.AL4_object.Object_assign_hard(ref L_F, ((C_Type)L_Ci.Obj).F_Method.get_obj((int)L_i).Obj);
                    // The limits are checked against the counts as they stand for each method.
                    // Once F_Count_R1 reaches M_Maximum_op("R1"), or the five counts together
                    // reach M_Maximum_op("R"), no further method is removed, though the loops run
                    // to the end. Example: with an R1 limit of 2, F_Count_R1 starting at 0 and the
                    // total limit not reached, the first two matching methods are removed and the
                    // rest are kept.
                    if ((!(("-").Equals(((C_Fun)L_F.Obj).F_Final_name)))&&((C_Fun)L_F.Obj).F_Modifiers.get_bool(3)&&!(((C_Fun)L_F.Obj).F_Modifiers.get_bool(19))&&(((C_Compiler)THIS.hard_link.Obj).F_Functions_used.IndexOf(L_F)<0)&&!(((C_Fun)L_F.Obj).F_Modifiers.get_bool(17))&&((C_Compiler)THIS.hard_link.Obj).F_Count_R1<THIS.Do.M_Maximum_op("R1")&&((C_Compiler)THIS.hard_link.Obj).F_Count_R0 + ((C_Compiler)THIS.hard_link.Obj).F_Count_R1 + ((C_Compiler)THIS.hard_link.Obj).F_Count_R2 + ((C_Compiler)THIS.hard_link.Obj).F_Count_R3 + ((C_Compiler)THIS.hard_link.Obj).F_Count_R4<THIS.Do.M_Maximum_op("R"))
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_count_removed_static_f = ((C_Compiler)THIS.hard_link.Obj).F_count_removed_static_f + 1;
                        THIS.Do.M_Console_color(11);
                        // The report receives the R1 count before it is incremented, so the first
                        // removal is reported with 0.
                        THIS.Do.M_report_remove_method(L_F,"R1",((C_Compiler)THIS.hard_link.Obj).F_Count_R1);
                        ((C_Compiler)THIS.hard_link.Obj.write).F_Count_R1 = ((C_Compiler)THIS.hard_link.Obj).F_Count_R1 + 1;
                        ((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations_count = ((C_Compiler)THIS.hard_link.Obj).F_Optimizations_count + 1;
                        // References are removed only after the removal has been counted and
                        // reported.
                        THIS.Do.M_remove_references_to_method(L_F);
                    }
                }
            }
        }
        finally
        {
            L_Ci.Ref_dec_hard();
            L_F.Ref_dec_hard();
        }
    }
};
}
