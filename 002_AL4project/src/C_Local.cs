/*
 * Defines C_Local, a C_Case-derived node with no fields of its own, together with its methods
 * class and a Noneclass variant. New fills the inherited statement fields with zeros, empty
 * strings and None-object links, and sets F_Work to 8. CONSTRUCT in the methods class sets F_Work
 * to 11 under the shared recursion counter in AL4_system. The None and Dummy objects come from
 * New_nofields in init_class_C_Local, which must run before THIS can fall back to NoneObj_C_Local.
 */
using System;
using AL4;
namespace AL4_project
{
    public class Methods_C_Local : Methods_C_Case
    {
        public C_Local THIS {
            get 
            {
                if (This_obj==null) return C_Local.NoneObj_C_Local;
                return (C_Local)This_obj;
            }
        }
        public Methods_C_Local( C_Local obj_this)
        {
            This_obj = obj_this;
        }
        public Methods_C_Local()
        {
        }
        /// <summary>
        /// Runs the base constructor first and then guards the work with a depth check. The counter
        /// is compared before it is increased, so entry fails only when it already exceeds
        /// Max_recursion_deep. The finally block restores the counter on every path after the
        /// increment.
        /// </summary>
        public override void CONSTRUCT()
        {
            base.CONSTRUCT();
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            try
            {
                // F_Work is written through hard_link.Obj.write cast to C_Statement, so it goes to
                // whatever object write currently names. After New that is the object itself; for
                // the None object it is the Dummy.
                try
                {
                    ((C_Statement)THIS.hard_link.Obj.write).F_Work = 11;
                }
                catch ( TooDeepRecursionException gen_y)
                {
                    // A deep-recursion error is reported and then rethrown unless this is the
                    // outermost guarded call. Entered with the counter at 0, the counter is 1 here
                    // and the error is swallowed; at 3 it propagates outward.
                    AL4_system.Any_exception(gen_y);
                    if (AL4_system.Recursion_counter > 1) throw;
                }
            }
            finally
            {
                AL4_system.Recursion_counter--;
            }
        }
        
    }
    public class C_Local : C_Case
    {
        public static System.Int32 First_localize_item_C_Local = 0;
        public static C_Local NoneObj_C_Local;
        public static C_Local DummyObj_C_Local;
        public static FixAStr DATA = new FixAStr(new String[] {""});
        #pragma warning disable 108
        public C_Local Write {
            #pragma warning restore 108
            get 
            {
                return (C_Local)write;
            }
            set 
            {
                write = value;
            }
        }
        public static Ref_obj New()
        {
            C_Local Result = new C_Local();
            Result.hard_link = new Ref_obj(Result,0);
            Result.weak_link = new Ref_obj(Result,1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            {
                // A new object leaves New with F_Work at 8; CONSTRUCT, when called, changes it to
                // 11.
                Result.F_Work = 8;
            }
            return Result.hard_link;
        }
        public static void Do_init_fields_simple( C_Local Result)
        {
            Result.F_Level = 0;
            Result.F_Work = 0;
            Result.F_Starting_bracket = "";
            Result.F_Line = 0;
            Result.F_Pos = 0;
            Result.F_Index_in_fun = 0;
            Result.F_Inline_index = "";
            Result.F_Total_stmt = 0;
            Result.F_Native_f = 0;
            Result.F_Top_case = false;
        }
        /// <summary>
        /// Each reference field starts as a link to its type's None object or as an empty dynamic
        /// array, never null, so those None objects must already exist when this runs.
        /// </summary>
        public static void Do_init_fields_not_simple( C_Local Result)
        {
            Result.F_Function_ = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_Block_ = new DynAObjWeak(C_Statement.NoneObj_C_Statement.hard_link);
            Result.F_Condition = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Values = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
            Result.F_Range1 = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Range2 = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Formatted = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Int_values = new DynAInt();
            Result.F_Str_values = new DynAStr();
        }
        public static Ref_obj New_nofields()
        {
            C_Local Result = new C_Local();
            Result.hard_link = new Ref_obj(Result,2);
            Result.weak_link = new Ref_obj(Result,1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj Result = C_Local.New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        public static void init_class_C_Local()
        {
            C_Local.NoneObj_C_Local = (C_Local)C_Local.New_nofields().Obj;
            C_Local.NoneObj_C_Local.hard_link.Count = -1;
            C_Local.NoneObj_C_Local.Is_NONE_object = true;
            C_Local.DummyObj_C_Local = (C_Local)C_Local.New_nofields().Obj;
            C_Local.NoneObj_C_Local.write = C_Local.DummyObj_C_Local;
            C_Local.NoneObj_C_Local.DO = new Noneclass_C_Local(C_Local.NoneObj_C_Local);
            C_Local.DummyObj_C_Local.DO = new Noneclass_C_Local(C_Local.DummyObj_C_Local);
        }
        public override AL4_object NONE_base_obj()
        {
            return C_Case.NoneObj_C_Case;
        }
        public override Ref_obj NONE_obj_instance()
        {
            return C_Local.NoneObj_C_Local.hard_link;
        }
        #pragma warning disable 108
        public Methods_C_Local Do {
            #pragma warning restore 108
            get 
            {
                return (Methods_C_Local)DO;
            }
        }
        public C_Local()
        {
            DO = new Methods_C_Local(this);
        }
        
    }
    public class Noneclass_C_Local : Methods_C_Local
    {
        public Noneclass_C_Local( C_Local obj_this):base(obj_this)
        { }
        public override void Erase()
        {
        }
        
    }
}
