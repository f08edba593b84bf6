/*
 * Defines two object classes on the AL4 base, each paired with a methods object held in DO and a
 * none subclass whose Erase does nothing. New builds an instance with a hard link (flag 0) and a
 * weak link (flag 1), points Write at the instance itself and runs an empty field initializer;
 * New_owned adds an Owned_by call. The init_class methods must run before NONE_obj_instance is
 * used, because they build the shared none and dummy objects that it reads.
 * Methods_C_NATIVE_File_stream counts CONSTRUCT and DESTRUCT calls in static counters.
 */
using AL4;

namespace AL4_project {
    public class C_NATIVE_Date_time : AL4.AL4_object
    {
        /// <summary>
        /// Casts the base write field, which New sets to this instance and init_class redirects to
        /// the dummy for the none object.
        /// </summary>
        public C_NATIVE_Date_time Write {get { return (C_NATIVE_Date_time)write; } set { write = value; }}

        public static Ref_obj New()
                {
          C_NATIVE_Date_time Result = new C_NATIVE_Date_time();
          // Both links wrap this same instance, and New returns the hard one to the caller.
          Result.hard_link = new Ref_obj( Result, 0 );
          Result.weak_link = new Ref_obj( Result, 1 );
          Result.Write = Result;//WRITE field for each class inst

          //init fields

          Do_init_fields_not_simple(Result);
          return Result.hard_link;
                }

        /// <summary>
        /// No fields need this step, so New differs from New_nofields only in the hard link's flag.
        /// </summary>
        public static void Do_init_fields_not_simple(C_NATIVE_Date_time Result)
                {
        }

        public static Ref_obj New_nofields()
        {
          C_NATIVE_Date_time Result = new C_NATIVE_Date_time();
          Result.hard_link = new Ref_obj( Result, 2 );
          Result.weak_link = new Ref_obj( Result, 1 );
          Result.Write = Result;//WRITE field for each class inst
          return Result.hard_link;
        }

        public static Ref_obj New_owned(Ref_obj owner)
                {
          // Built through New, so an owned object gets flag 0 and the field step before ownership
          // is attached via Obj.
          Ref_obj Result = New();
          Result.Obj.Owned_by(owner);
          return Result;
                }

        /// <summary>
        /// Both stay null until init_class_C_NATIVE_Date_time runs; NONE_obj_instance dereferences
        /// the none object and would throw NullReferenceException before that.
        /// </summary>
        public static C_NATIVE_Date_time NoneObj_C_NATIVE_Date_time;
        public static C_NATIVE_Date_time DummyObj_C_NATIVE_Date_time;

        public static void init_class_C_NATIVE_Date_time ()
        {
          // The "none" and dummy objects skip Do_init_fields_not_simple and get a hard link created with flag
          // 2 instead of 0, unlike objects built by New.
          NoneObj_C_NATIVE_Date_time = (C_NATIVE_Date_time)New_nofields().Obj;
          NoneObj_C_NATIVE_Date_time.Is_NONE_object = true;
          DummyObj_C_NATIVE_Date_time = (C_NATIVE_Date_time)New_nofields().Obj;
          // Code writing through the none object's Write property changes the dummy instead of the
          // shared none instance.
          NoneObj_C_NATIVE_Date_time.write = DummyObj_C_NATIVE_Date_time;
          // Replaces the methods object the constructor made, so Erase becomes a no-op on both the
          // none and dummy objects.
          NoneObj_C_NATIVE_Date_time.DO = new Noneclass_C_NATIVE_Date_time(NoneObj_C_NATIVE_Date_time);
          DummyObj_C_NATIVE_Date_time.DO = new Noneclass_C_NATIVE_Date_time(DummyObj_C_NATIVE_Date_time);
        }

        public override AL4_object NONE_base_obj () {return null;}
        public override Ref_obj NONE_obj_instance () {return NoneObj_C_NATIVE_Date_time.hard_link;}

        public Methods_C_NATIVE_Date_time Do
        {
            get { return (Methods_C_NATIVE_Date_time) DO; }
        }

        public C_NATIVE_Date_time()
        {
          // Each instance gets its own methods object pointing back at it; since Noneclass derives
          // from the methods class, Do's cast still succeeds after init_class swaps DO.
          DO = new Methods_C_NATIVE_Date_time(this);
        }

        public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});
    }

    public class Noneclass_C_NATIVE_Date_time : Methods_C_NATIVE_Date_time
    {
        public Noneclass_C_NATIVE_Date_time(C_NATIVE_Date_time obj_this): base(obj_this){}
        public override void Erase () {}
    }

    public class Methods_C_NATIVE_File_stream : AL4.Methods_AL4_object
    {
        public C_NATIVE_File_stream THIS
        {
          get { return (C_NATIVE_File_stream)This_obj; }
        }
        public Methods_C_NATIVE_File_stream(C_NATIVE_File_stream obj_this)
        {
          This_obj = obj_this;
        }
        public Methods_C_NATIVE_File_stream() {}
        /// <summary>
        /// Static and shared by all instances; Noneclass instances also increment it because they
        /// inherit this override.
        /// </summary>
        public static int CNT_CONSTRUCT = 0;
        public override void CONSTRUCT()
        {
          CNT_CONSTRUCT++;
          base.CONSTRUCT();
        }

        public static int CNT_DESTRUCT = 0;
        public override void DESTRUCT()
        {
          CNT_DESTRUCT++;
          // The try body is empty, so finally only guarantees base.DESTRUCT runs after the count
          // is taken.
          try
          {
          }
          finally
          {
            base.DESTRUCT();
          }
        }
    }

    public class C_NATIVE_File_stream : AL4.AL4_object
    {
        public C_NATIVE_File_stream Write {get { return (C_NATIVE_File_stream)write; } set { write = value; }}

        public static Ref_obj New()
                {
          C_NATIVE_File_stream Result = new C_NATIVE_File_stream();
          Result.hard_link = new Ref_obj( Result, 0 );
          Result.weak_link = new Ref_obj( Result, 1 );
          Result.Write = Result;//WRITE field for each class inst

          //init fields

          Do_init_fields_not_simple(Result);
          return Result.hard_link;
                }

        public static void Do_init_fields_not_simple(C_NATIVE_File_stream Result)
                {
        }

        public static Ref_obj New_nofields()
        {
          C_NATIVE_File_stream Result = new C_NATIVE_File_stream();
          Result.hard_link = new Ref_obj( Result, 2 );
          Result.weak_link = new Ref_obj( Result, 1 );
          Result.Write = Result;//WRITE field for each class inst
          return Result.hard_link;
        }

        public static Ref_obj New_owned(Ref_obj owner)
                {
          Ref_obj Result = New();
          Result.Obj.Owned_by(owner);
          return Result;
                }

        public static C_NATIVE_File_stream NoneObj_C_NATIVE_File_stream;
        public static C_NATIVE_File_stream DummyObj_C_NATIVE_File_stream;

        /// <summary>
        /// Same setup as the date-time class: two New_nofields objects, none flagged, writes
        /// redirected to the dummy, and none methods installed in both.
        /// </summary>
        public static void init_class_C_NATIVE_File_stream ()
        {
          NoneObj_C_NATIVE_File_stream = (C_NATIVE_File_stream)New_nofields().Obj;
          NoneObj_C_NATIVE_File_stream.Is_NONE_object = true;
          DummyObj_C_NATIVE_File_stream = (C_NATIVE_File_stream)New_nofields().Obj;
          // Writes through the none object's Write property land on the dummy.
          NoneObj_C_NATIVE_File_stream.write = DummyObj_C_NATIVE_File_stream;
          NoneObj_C_NATIVE_File_stream.DO = new Noneclass_C_NATIVE_File_stream(NoneObj_C_NATIVE_File_stream);
          DummyObj_C_NATIVE_File_stream.DO = new Noneclass_C_NATIVE_File_stream(DummyObj_C_NATIVE_File_stream);
        }

        public override AL4_object NONE_base_obj () {return null;}
        /// <summary>
        /// Throws NullReferenceException if init_class_C_NATIVE_File_stream has not run yet.
        /// </summary>
        public override Ref_obj NONE_obj_instance () {return NoneObj_C_NATIVE_File_stream.hard_link;}

        public Methods_C_NATIVE_File_stream Do
        {
            get { return (Methods_C_NATIVE_File_stream) DO; }
        }

        public C_NATIVE_File_stream()
        {
          DO = new Methods_C_NATIVE_File_stream(this);
        }

        public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});
    }

    public class Noneclass_C_NATIVE_File_stream : Methods_C_NATIVE_File_stream
    {
        public Noneclass_C_NATIVE_File_stream(C_NATIVE_File_stream obj_this): base(obj_this){}
        public override void Erase () {}
    }








}
