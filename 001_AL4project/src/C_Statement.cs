/*
 * Defines the base statement node. It holds the owning function link, the nesting level, a work
 * code naming the statement kind, a weak block array, the source line and position, and a few
 * index fields. New, New_nofields and init_class_C_Statement follow the shared AL4 pattern of
 * live, bare and None/Dummy objects. C_Assign returns this class's None object from its
 * NONE_base_obj.
 */
using System;

namespace AL4_project
{
    public class C_Statement : AL4.AL4_object
    {
        public static int First_localize_item_C_Statement = 0;
        public static C_Statement NoneObj_C_Statement;
        public static C_Statement DummyObj_C_Statement;
        /// <summary>
        /// Names for F_Work values, indexed by the work code. Index 0 is 'ASSIGN', the code that
        /// C_Assign sets.
        /// </summary>
        public static string[] Names_E_work = {"'ASSIGN'","'APPEND'","'OUTPUT'","'INPUT'","'BREAK'","'CONTINUE'","'NEXT'","'RETURN'","'CASE'","'ELSE'","'LIMIT'","'LOCAL'","'FOR'","'PUSH'","'STOP'","'CALL_NATIVE'","'ASSERT'","'DEBUG'","'COMMENT'"};
        public AL4.Ref_obj F_Function_;
        public int F_Level;
        /// <summary>
        /// Kind of statement, stored as an index into Names_E_work.
        /// </summary>
        public Byte F_Work;
        /// <summary>
        /// Weak array; new objects build it around the None statement link.
        /// </summary>
        public AL4.DynAObjWeak F_Block_;
        public int F_Line;
        public int F_Pos;
        public int F_Index_in_fun;
        public string F_Starting_bracket = "";
        public string F_Inline_index = "";
        public int F_Total_stmt;
        public int F_Native_f;
        public static new AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});

        public new C_Statement Write
        {
            get {return (C_Statement)write;}
            set {write = (C_Statement)value;}
        }
        public new static AL4.Ref_obj New()
        {
            C_Statement Result = new C_Statement() ;
            Result.hard_link = new AL4.Ref_obj(Result, 0);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        /// <summary>
        /// Resets only the simple fields; Do_init_fields_not_simple sets the link fields.
        /// </summary>
        public static void Do_init_fields_simple(C_Statement Result)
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
            return;
        }
        /// <summary>
        /// Reads NoneObj_C_Statement and C_Fun's None object. init_class_C_Statement must therefore
        /// run before the first New, or hard_link is read through null.
        /// </summary>
        public static void Do_init_fields_not_simple(C_Statement Result)
        {
            Result.F_Function_ = (C_Fun.NoneObj_C_Fun).hard_link;
            Result.F_Block_ = new AL4.DynAObjWeak(NoneObj_C_Statement.hard_link);
            return;
        }

        public static new AL4.Ref_obj New_nofields()
        {
            C_Statement Result = new C_Statement() ;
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
        /// Marks the None object with a link count of -1 and redirects its write to the Dummy
        /// object. Code writing through Write then changes the Dummy rather than the shared None.
        /// Both objects get a Noneclass method set.
        /// </summary>
        public static new void init_class_C_Statement()
        {
            NoneObj_C_Statement = (C_Statement)New_nofields().Obj;
            NoneObj_C_Statement.hard_link.Count = -1;
            NoneObj_C_Statement.Is_NONE_object = true;
            DummyObj_C_Statement = (C_Statement)New_nofields().Obj;
            NoneObj_C_Statement.write = DummyObj_C_Statement;
            NoneObj_C_Statement.DO = new Noneclass_C_Statement(NoneObj_C_Statement);
            DummyObj_C_Statement.DO = new Noneclass_C_Statement(DummyObj_C_Statement);
        }
        public override AL4.AL4_object NONE_base_obj()
        {
            return null ;
        }
        public override AL4.Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Statement.hard_link ;
        }
        public new Methods_C_Statement Do
        {
            get {return (Methods_C_Statement)DO;}
        }
        public C_Statement()
        {
            DO = new Methods_C_Statement(this);
        }
    }
}
