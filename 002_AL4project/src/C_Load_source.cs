/*
 * Holds a static text-loading helper on an otherwise empty object type that derives directly from
 * AL4_object. The type uses the same factory, None and Dummy setup as the other node types here.
 * M_Fast_load_text needs no instance: it builds a temporary C_Text_file, sets its path and
 * encoding, loads into the caller's array and then releases its reference. The methods object
 * exposes THIS, which falls back to NoneObj_C_Load_source when no object is attached.
 */
using System;
using AL4;
namespace AL4_project
{
    public class Methods_C_Load_source : Methods_AL4_object
    {
        public C_Load_source THIS {
            get 
            {
                // Returning the None object instead of null lets callers use THIS before This_obj
                // is set, provided init_class_C_Load_source has already run.
                if (This_obj==null) return C_Load_source.NoneObj_C_Load_source;
                return (C_Load_source)This_obj;
            }
        }
        public Methods_C_Load_source( C_Load_source obj_this)
        {
            This_obj = obj_this;
        }
        public Methods_C_Load_source()
        {
        }
        
    }
    public class C_Load_source : AL4_object
    {
        public static System.Int32 First_localize_item_C_Load_source = 0;
        public static C_Load_source NoneObj_C_Load_source;
        public static C_Load_source DummyObj_C_Load_source;
        public static FixAStr DATA = new FixAStr(new String[] {""});
        #pragma warning disable 108
        public C_Load_source Write {
            #pragma warning restore 108
            get 
            {
                return (C_Load_source)write;
            }
            set 
            {
                write = value;
            }
        }
        public static Ref_obj New()
        {
            C_Load_source Result = new C_Load_source();
            Result.hard_link = new Ref_obj(Result,0);
            Result.weak_link = new Ref_obj(Result,1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        /// <summary>
        /// Both initialisers are empty because the type declares no instance fields, so the calls
        /// to them in New change nothing.
        /// </summary>
        public static void Do_init_fields_simple( C_Load_source Result)
        {
        }
        public static void Do_init_fields_not_simple( C_Load_source Result)
        {
        }
        public static Ref_obj New_nofields()
        {
            C_Load_source Result = new C_Load_source();
            Result.hard_link = new Ref_obj(Result,2);
            Result.weak_link = new Ref_obj(Result,1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj Result = C_Load_source.New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        public static void init_class_C_Load_source()
        {
            C_Load_source.NoneObj_C_Load_source = (C_Load_source)C_Load_source.New_nofields().Obj;
            C_Load_source.NoneObj_C_Load_source.hard_link.Count = -1;
            C_Load_source.NoneObj_C_Load_source.Is_NONE_object = true;
            C_Load_source.DummyObj_C_Load_source = (C_Load_source)C_Load_source.New_nofields().Obj;
            C_Load_source.NoneObj_C_Load_source.write = C_Load_source.DummyObj_C_Load_source;
            C_Load_source.NoneObj_C_Load_source.DO = new Noneclass_C_Load_source(C_Load_source.NoneObj_C_Load_source);
            C_Load_source.DummyObj_C_Load_source.DO = new Noneclass_C_Load_source(C_Load_source.DummyObj_C_Load_source);
        }
        public override AL4_object NONE_base_obj()
        {
            // This type derives directly from AL4_object, so it returns null here, where the
            // C_Case-derived types return C_Case's None object.
            return null;
        }
        public override Ref_obj NONE_obj_instance()
        {
            return C_Load_source.NoneObj_C_Load_source.hard_link;
        }
        #pragma warning disable 108
        public Methods_C_Load_source Do {
            #pragma warning restore 108
            get 
            {
                return (Methods_C_Load_source)DO;
            }
        }
        public C_Load_source()
        {
            DO = new Methods_C_Load_source(this);
        }
        public static void M_Fast_load_text( ArrayStr X_Text, System.String X_Path, System.Byte X_Encoding)
        {
            // q begins as the shared None text-file link, so the finally block has a non-null
            // reference to work on even when creating the new file throws.
            Ref_obj q = C_Text_file.NoneObj_C_Text_file.hard_link;
            try
            {
                // Object_assign_hard swaps the None link in q for the new file's hard link. Path
                // and encoding are then set through write, which for a freshly built object is the
                // object itself, and M_Load fills X_Text.
                Object_assign_hard(ref q,C_Text_file.New().Obj);
                ((C_Text_file)q.Obj.write).F_Path = X_Path;
                ((C_Text_file)q.Obj.write).F_Encoding = X_Encoding;
                ((C_Text_file)q.Obj).Do.M_Load(X_Text);
            
            }
            finally
            {
                // Releases the hard reference held in q whether or not M_Load throws.
                q.Ref_dec_hard();
            }
        }
        
    }
    public class Noneclass_C_Load_source : Methods_C_Load_source
    {
        public Noneclass_C_Load_source( C_Load_source obj_this):base(obj_this)
        { }
        public override void Erase()
        {
        }
        
    }
}
