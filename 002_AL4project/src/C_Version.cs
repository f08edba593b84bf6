/*
 * Provides the C_Version object with its factories and its NONE and dummy singletons, plus a
 * static M_Get that reads readme.txt from the start directory. M_Get loads the file's lines
 * through a C_Text_file object and returns the first line longer than two characters, or the empty
 * string if there is none. Methods_C_Version is the method object each instance carries;
 * Noneclass_C_Version replaces it on the singletons so that Erase does nothing.
 */
using System;
using System.Linq;
using AL4;

namespace AL4_project
{
    #region PUBLIC
    public class Methods_C_Version : Methods_AL4_object
    {
        /// <summary>
        /// Falls back to the NONE object while This_obj is unset, as after the parameterless
        /// constructor, instead of returning null.
        /// </summary>
        public C_Version THIS { get { return (This_obj == null ? C_Version.NoneObj_C_Version : (C_Version) this.This_obj); } }
        public Methods_C_Version(C_Version obj_this) : base() { This_obj = obj_this; }
        public Methods_C_Version () { return; }
    }
    public class C_Version : AL4_object
    {
        #region PRIVATE
        public static int First_localize_item_C_Version = 0;
        public static C_Version NoneObj_C_Version;
        public static C_Version DummyObj_C_Version;
        public static FixAStr DATA = new FixAStr(new string[] { "\"\"\002\001\0\002\001\0\001" });
        // static fields (minimum im-/export-able data consists of such fields)
        // own methods (minimum im-/export-able data consists of such methods and fields)    
        public static string M_Get()
        {
            string Result = "";
            // Starts at the NONE text file, so file is never null when the finally block calls
            // Ref_dec_hard, even if the assignment below throws.
            Ref_obj file = C_Text_file.NoneObj_C_Text_file.hard_link;
            DynAStr lines = new DynAStr();
            string line = "";
            try
            {
                AL4_object.Object_assign_hard(ref file, C_Text_file.New().Obj);
                ((C_Text_file)file.Obj.write).F_Path = C_System_functions.M_Start_dir() + "readme.txt";
                // The range runs from 0 to int.MaxValue, so it covers the whole list whatever its
                // length.
                lines.Delete_range(0, 2147483647L);
                ((C_Text_file)file.Obj).Do.M_Load(lines);
                for (int count = lines.Count, i = 0; i < count; i++)
                {
                    line = lines.get_str(i);
                    // The shared activity counter drops by one per line, and check_long_operation
                    // runs once it goes below zero.
                    if (--AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    // Lines of two characters or fewer are skipped: for the lines "", "--" and
                    // "v1.0" the result is "v1.0".
                    if (line.Length > 2)
                    {
                        Result = line;
                        // This early return still passes through the finally block.
                        return Result;
                    }
                }
                return Result;
            }
            finally
            {
                // Runs on every exit, including an exception from M_Load, releasing the file's
                // hard reference and emptying the line list.
                file.Ref_dec_hard();
                lines.Clear();
            }
        }
        #endregion
        // default factory method - with its own object to handle it
        public static Ref_obj New()
        {
            C_Version Result = new C_Version();
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        // fields: simple and primitive, usual
        public static void Do_init_fields_simple(C_Version Result)
        {
        }
        // fields: classes and compound types
        public static void Do_init_fields_not_simple(C_Version Result)
        {
        }
         // factory method - with 2 new objects to handle it, but the fields are not initialised
        public static Ref_obj New_nofields()
        {
            // Builds an object without field initialisation; init_class_C_Version uses it for both
            // singletons.
            C_Version Result = new C_Version();
            Result.hard_link = new Ref_obj(Result, 2);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        // factory method - with new hard_link but without new weak_link, use when parent object handles the newly created object (Ref_obj.OWNED_BY)
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj r = New();
            r.Obj.Owned_by(owner);
            return r;
        }
        public static void init_class_C_Version()
        {
            // The NONE object's writes are redirected to the dummy, and both singletons get
            // Noneclass_C_Version, whose Erase does nothing.
            NoneObj_C_Version = (C_Version)New_nofields().Obj;
            NoneObj_C_Version.hard_link.Count = -1;
            NoneObj_C_Version.Is_NONE_object = true;
            DummyObj_C_Version = (C_Version)New_nofields().Obj;
            NoneObj_C_Version.write = DummyObj_C_Version;
            NoneObj_C_Version.DO = new Noneclass_C_Version(NoneObj_C_Version);
            DummyObj_C_Version.DO = new Noneclass_C_Version(DummyObj_C_Version);
        }
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        // test and fully correct method, always returning the same result for the same initial object
        public override Ref_obj NONE_obj_instance()
        {
            return C_Version.NoneObj_C_Version.hard_link;
        }
        // properties
        #region PRIVATE
        public C_Version Write
        {
            get { return (C_Version)write; }
            set { write = value; }
        }
        public Methods_C_Version Do
        {
            get { return (Methods_C_Version)this.DO; }
        }
        // constructors
        public C_Version()
        {
            // Each instance starts with its own method object; init_class_C_Version later replaces
            // it on the two singletons.
            DO = new Methods_C_Version(this);
        }
        #endregion
    }
    // methods
    public class Noneclass_C_Version : Methods_C_Version
    {
        #region PRIVATE
        public Noneclass_C_Version(C_Version obj_this) : base(obj_this) { }
        public override void Erase() { return; }
        #endregion
    }
    #endregion
}
