/*
 * Defines a node type derived from C_Case that adds two byte fields and two static tables of
 * quoted names. Objects are built through static factories, not directly: New and New_owned give a
 * fully initialised object, while New_nofields skips field setup and is used by init_class_C_Limit
 * to make the shared None and Dummy objects. Each object's DO holds a Methods_C_Limit, or its
 * Noneclass subclass, whose This_obj points back at the object. The None objects of C_Fun,
 * C_Statement, C_Expr and C_Var must exist before New runs, because field setup copies their hard
 * links.
 */
using System;
using AL4;
namespace AL4_project
{
    public class C_Limit : C_Case
    {
        public static System.Int32 First_localize_item_C_Limit = 0;
        public static C_Limit NoneObj_C_Limit;
        public static C_Limit DummyObj_C_Limit;
        public static System.String[] Names_E_limit_by = new String[] {"'TIME'","'FUNC'","'LOOPS'"};
        public static System.String[] Names_E_time_units = new String[] {"'MILLISEC'","'SEC'","'MIN'","'HOUR'","'DAYS'"};
        public System.Byte F_By_what;
        public System.Byte F_Units;
        public static FixAStr DATA = new FixAStr(new String[] {""});
        #pragma warning disable 108
        public C_Limit Write {
            #pragma warning restore 108
            get 
            {
                return (C_Limit)write;
            }
            set 
            {
                write = value;
            }
        }
        /// <summary>
        /// Creates the object and gives it a hard and a weak Ref_obj. Write is made to refer to the
        /// object itself, and the methods object is linked back, before any field is set. It then
        /// fills plain fields before reference fields and returns the hard link.
        /// </summary>
        public static Ref_obj New()
        {
            C_Limit Result = new C_Limit();
            Result.hard_link = new Ref_obj(Result,0);
            Result.weak_link = new Ref_obj(Result,1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            {
                Result.F_Work = 8;
            }
            {
                Result.F_Work = 10;
            }
            return Result.hard_link;
        }
        public static void Do_init_fields_simple( C_Limit Result)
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
            Result.F_By_what = 0;
            Result.F_Units = 0;
        }
        public static void Do_init_fields_not_simple( C_Limit Result)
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
        /// <summary>
        /// Does the same setup as New, but with no field initialisation and a different second
        /// argument for the hard link, so the reference fields stay null.
        /// </summary>
        public static Ref_obj New_nofields()
        {
            C_Limit Result = new C_Limit();
            Result.hard_link = new Ref_obj(Result,2);
            Result.weak_link = new Ref_obj(Result,1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj Result = C_Limit.New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        public static void init_class_C_Limit()
        {
            // The None object gets a hard-link Count of -1, and its write is redirected to the
            // Dummy object, so anything written through NoneObj_C_Limit.Write lands on the Dummy
            // instead. Both get Noneclass methods, whose Erase does nothing.
            C_Limit.NoneObj_C_Limit = (C_Limit)C_Limit.New_nofields().Obj;
            C_Limit.NoneObj_C_Limit.hard_link.Count = -1;
            C_Limit.NoneObj_C_Limit.Is_NONE_object = true;
            C_Limit.DummyObj_C_Limit = (C_Limit)C_Limit.New_nofields().Obj;
            C_Limit.NoneObj_C_Limit.write = C_Limit.DummyObj_C_Limit;
            C_Limit.NoneObj_C_Limit.DO = new Noneclass_C_Limit(C_Limit.NoneObj_C_Limit);
            C_Limit.DummyObj_C_Limit.DO = new Noneclass_C_Limit(C_Limit.DummyObj_C_Limit);
        }
        public override AL4_object NONE_base_obj()
        {
            return C_Case.NoneObj_C_Case;
        }
        public override Ref_obj NONE_obj_instance()
        {
            return C_Limit.NoneObj_C_Limit.hard_link;
        }
        #pragma warning disable 108
        public Methods_C_Limit Do {
            #pragma warning restore 108
            get 
            {
                return (Methods_C_Limit)DO;
            }
        }
        public C_Limit()
        {
            DO = new Methods_C_Limit(this);
        }
        
    }
    public class Noneclass_C_Limit : Methods_C_Limit
    {
        public Noneclass_C_Limit( C_Limit obj_this):base(obj_this)
        { }
        public override void Erase()
        {
        }
        
    }
}
