// A repeat of C_NATIVE_Mathematics, moved here from C_NATIVE_Date_time.cs: the build uses the compiler's generation in 001_AL4project/src (_out_C_NATIVE_Mathematics.cs, Noneclass_C_NATIVE_Mathematics.cs).
// This file is left out of the build (see README).
using AL4;

namespace AL4_project {
    /// <summary>
    /// C_NATIVE_Mathematics declares no fields of its own, and its instances come from the static
    /// factories below; each factory creates an object, gives it a hard and a weak Ref_obj pointing
    /// back to it, and sets Write to the object itself.
    /// </summary>
    public class C_NATIVE_Mathematics : AL4.AL4_object
    {
        public C_NATIVE_Mathematics Write {get { return (C_NATIVE_Mathematics)write; } set { write = value; }}

        /// <summary>
        /// New builds the hard link with 0 and New_nofields builds it with 2, and only New runs
        /// Do_init_fields; the caller receives the hard link, not the object.
        /// </summary>
        public static Ref_obj New()
                {
          C_NATIVE_Mathematics Result = new C_NATIVE_Mathematics();
          Result.hard_link = new Ref_obj( Result, 0 );
          Result.weak_link = new Ref_obj( Result, 1 );
          Result.Write = Result;//WRITE field for each class inst

          //init fields

          Do_init_fields(Result);
          return Result.hard_link;
                }

        /// <summary>
        /// Empty because the class has no fields, but New still calls it in the same place as the
        /// other classes' factories.
        /// </summary>
        public static void Do_init_fields(C_NATIVE_Mathematics Result)
                {
        }

        public static Ref_obj New_nofields()
        {
          C_NATIVE_Mathematics Result = new C_NATIVE_Mathematics();
          Result.hard_link = new Ref_obj( Result, 2 );
          Result.weak_link = new Ref_obj( Result, 1 );
          Result.Write = Result;//WRITE field for each class inst
          return Result.hard_link;
        }

        /// <summary>
        /// Builds the object through New, so its fields are initialised, then passes ownership to
        /// owner with Owned_by and returns the same hard link.
        /// </summary>
        public static Ref_obj New_owned(Ref_obj owner)
                {
          Ref_obj Result = New();
          Result.Obj.Owned_by(owner);
          return Result;
                }

        public static C_NATIVE_Mathematics NoneObj_C_NATIVE_Mathematics;
        public static C_NATIVE_Mathematics DummyObj_C_NATIVE_Mathematics;

        /// <summary>
        /// Must run before NONE_obj_instance is called, because that method dereferences
        /// NoneObj_C_NATIVE_Mathematics. The NONE object's write is redirected to a separate dummy
        /// instance, and both objects get a Noneclass method set in place of the one their
        /// constructor installed.
        /// </summary>
        public static void init_class_C_NATIVE_Mathematics ()
        {
          NoneObj_C_NATIVE_Mathematics = (C_NATIVE_Mathematics)New_nofields().Obj;
          NoneObj_C_NATIVE_Mathematics.Is_NONE_object = true;
          DummyObj_C_NATIVE_Mathematics = (C_NATIVE_Mathematics)New_nofields().Obj;
          NoneObj_C_NATIVE_Mathematics.write = DummyObj_C_NATIVE_Mathematics;
          NoneObj_C_NATIVE_Mathematics.DO = new Noneclass_C_NATIVE_Mathematics(NoneObj_C_NATIVE_Mathematics);
          DummyObj_C_NATIVE_Mathematics.DO = new Noneclass_C_NATIVE_Mathematics(DummyObj_C_NATIVE_Mathematics);
        }

        /// <summary>
        /// Returns null, so this class has no base-class NONE object to fall back on.
        /// </summary>
        public override AL4_object NONE_base_obj () {return null;}
        public override Ref_obj NONE_obj_instance () {return NoneObj_C_NATIVE_Mathematics.hard_link;}

        public Methods_C_NATIVE_Mathematics Do
        {
            get { return (Methods_C_NATIVE_Mathematics) DO; }
        }

        /// <summary>
        /// Every instance starts with a Methods_C_NATIVE_Mathematics in DO, and
        /// init_class_C_NATIVE_Mathematics replaces it for the NONE and dummy objects.
        /// </summary>
        public C_NATIVE_Mathematics()
        {
          DO = new Methods_C_NATIVE_Mathematics(this);
        }

        public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});
    }
}
