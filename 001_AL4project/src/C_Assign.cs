/*
 * Defines the assignment statement node, a C_Statement subclass that adds destination and source
 * expression links, a back link to a statement and four flags. New builds a live object and
 * New_nofields builds a bare one. init_class_C_Assign turns two bare objects into the shared None
 * and Dummy objects, so it has to run before anything reads NoneObj_C_Assign. Every object holds a
 * Methods_C_Assign in DO, and that method set's This_obj points back at the object.
 */
namespace AL4_project
{
    public class C_Assign : C_Statement
    {
        public static int First_localize_item_C_Assign = 0;
        public static C_Assign NoneObj_C_Assign;
        public static C_Assign DummyObj_C_Assign;
        public AL4.Ref_obj F_Dest;
        public AL4.Ref_obj F_Source;
        public bool F_Ignore;
        public bool F_Reused;
        public bool F_Is_decl;
        public AL4.Ref_obj F_Back_;
        public bool F_Intersect;
        public static new AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});

        /// <summary>
        /// Typed view of the inherited write field. On an ordinary object it is the object itself;
        /// on the None object it is the Dummy object.
        /// </summary>
        public new C_Assign Write
        {
            get {return (C_Assign)write;}
            set {write = (C_Assign)value;}
        }
        /// <summary>
        /// Returns the hard link rather than the object, so callers reach the object through Obj.
        /// </summary>
        public new static AL4.Ref_obj New()
        {
            C_Assign Result = new C_Assign() ;
            Result.hard_link = new AL4.Ref_obj(Result, 0);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            Result.F_Work = 0;
            return Result.hard_link;
        }
        /// <summary>
        /// Also sets the inherited C_Statement fields, because it does not call C_Statement's
        /// initialiser. F_Work 0 is the first entry of C_Statement.Names_E_work.
        /// </summary>
        public static void Do_init_fields_simple(C_Assign Result)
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
            Result.F_Ignore = false;
            Result.F_Reused = false;
            Result.F_Is_decl = false;
            Result.F_Intersect = false;
            return;
        }
        /// <summary>
        /// Points every link field at a None object rather than null. These reads need the None
        /// objects of C_Fun, C_Expr and C_Statement to exist already, or hard_link is read through
        /// null.
        /// </summary>
        public static void Do_init_fields_not_simple(C_Assign Result)
        {
            Result.F_Function_ = (C_Fun.NoneObj_C_Fun).hard_link;
            Result.F_Block_ = new AL4.DynAObjWeak((C_Statement.NoneObj_C_Statement).hard_link);
            Result.F_Dest = (C_Expr.NoneObj_C_Expr).hard_link;
            Result.F_Source = (C_Expr.NoneObj_C_Expr).hard_link;
            Result.F_Back_ = (C_Statement.NoneObj_C_Statement).hard_link;
            return;
        }

        public static new AL4.Ref_obj New_nofields()
        {
            C_Assign Result = new C_Assign() ;
            Result.hard_link = new AL4.Ref_obj(Result, 2);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        public new static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
        {
            AL4.Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        /// <summary>
        /// Order matters here. The None object's link count is set to -1 and its write is
        /// redirected to the Dummy, so writes through Write land on the Dummy. Both objects then
        /// get a Noneclass method set whose Erase does nothing.
        /// </summary>
        public static new void init_class_C_Assign()
        {
            NoneObj_C_Assign = (C_Assign)New_nofields().Obj;
            NoneObj_C_Assign.hard_link.Count = -1;
            NoneObj_C_Assign.Is_NONE_object = true;
            DummyObj_C_Assign = (C_Assign)New_nofields().Obj;
            NoneObj_C_Assign.write = DummyObj_C_Assign;
            NoneObj_C_Assign.DO = new Noneclass_C_Assign(NoneObj_C_Assign);
            DummyObj_C_Assign.DO = new Noneclass_C_Assign(DummyObj_C_Assign);
        }
        /// <summary>
        /// Gives the None object of the base class, C_Statement.
        /// </summary>
        public override AL4.AL4_object NONE_base_obj()
        {
            return C_Statement.NoneObj_C_Statement ;
        }
        public override AL4.Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Assign.hard_link ;
        }
        public new Methods_C_Assign Do
        {
            get {return (Methods_C_Assign)DO;}
        }
        public C_Assign()
        {
            DO = new Methods_C_Assign(this);
        }
    }
}
