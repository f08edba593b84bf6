/*
 * Defines C_Colors, an AL4 object class with no fields, together with its Methods_C_Colors method
 * table, which is reached through Do. Objects come from New, New_nofields or New_owned, which link
 * the object, its hard and weak Ref_obj links, Write and Do.This_obj to each other.
 * init_class_C_Colors has to run before NONE_obj_instance is called or THIS is read on an unbound
 * method table, since both return the NONE object it creates.
 */
using AL4;
namespace AL4_project
{
    public class Methods_C_Colors : Methods_AL4_object
    {
        /// <summary>
        /// Falls back to the shared NONE object when the table is not bound to an object, so
        /// callers get NONE rather than null.
        /// </summary>
        public new C_Colors THIS {get{
 if(This_obj==null) return C_Colors.NoneObj_C_Colors; else return (C_Colors)This_obj;
 }}

        public Methods_C_Colors(C_Colors obj_this) {This_obj = obj_this;}
        public Methods_C_Colors() {}
        public override void CONSTRUCT()
        {
        	base.CONSTRUCT();
        }
    }
    
    public class C_Colors : AL4_object
    {
        public override AL4_object NONE_base_obj(){
            return null;
        }
        public override Ref_obj NONE_obj_instance(){
            return NoneObj_C_Colors.hard_link;
        }
        public C_Colors Write
        {
            get { return (C_Colors) write; }
            set { write = value; }
        }
        public static int First_localize_item_C_Colors;
        public static C_Colors NoneObj_C_Colors;
        public static C_Colors DummyObj_C_Colors;
        public static FixAStr DATA = new FixAStr("");
        public static Ref_obj New()
        {
            C_Colors Result = new C_Colors();
            Result.hard_link = new Ref_obj(Result, ObjectKind.hard);
            Result.weak_link = new Ref_obj(Result, ObjectKind.weak);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            C_Colors.Do_init_fields_simple(Result);
            C_Colors.Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_Colors Result)
        {
        }
        public static void Do_init_fields_not_simple(C_Colors Result)
        {
        }
        public static Ref_obj New_nofields()
        {
            C_Colors Result = new C_Colors();
            // Same wiring as New but with a hard_special link and no field initialisation; here
            // only the NONE and Dummy objects are made this way.
            Result.hard_link = new Ref_obj(Result, ObjectKind.hard_special);
            Result.weak_link = new Ref_obj(Result, ObjectKind.weak);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj Result = C_Colors.New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        /// <summary>
        /// NONE gets a hard link count of -1 and the NONE flag, its write is redirected to the
        /// Dummy object, and both receive Noneclass_C_Colors tables whose Erase does nothing.
        /// </summary>
        public static void init_class_C_Colors()
        {
            C_Colors.NoneObj_C_Colors = (C_Colors)C_Colors.New_nofields().Obj;
            C_Colors.NoneObj_C_Colors.hard_link.Count = -1;
            C_Colors.NoneObj_C_Colors.Is_NONE_object = true;
            C_Colors.DummyObj_C_Colors =  (C_Colors) C_Colors.New_nofields().Obj;
            C_Colors.NoneObj_C_Colors.write = (C_Colors)C_Colors.DummyObj_C_Colors;
            C_Colors.NoneObj_C_Colors.DO = new Noneclass_C_Colors(C_Colors.NoneObj_C_Colors);
            C_Colors.DummyObj_C_Colors.DO = new Noneclass_C_Colors(C_Colors.DummyObj_C_Colors);
        }
        public Methods_C_Colors Do
        {
            get { return (Methods_C_Colors)DO; }
        }
        public C_Colors()
        {
            DO = new Methods_C_Colors(this);
        }
    }
    public class Noneclass_C_Colors : Methods_C_Colors
    {
        public Noneclass_C_Colors(C_Colors obj_this) : base(obj_this){}
        public override void Erase()
        {

        }
    }
}
