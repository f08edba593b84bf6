using AL4;

namespace AL4_project {
    public class C_NATIVE_Date_time : AL4.AL4_object
    {
        /// <summary>
        /// Typed view of the inherited write field; the cast fails if write was set to an object of
        /// another class.
        /// </summary>
        public C_NATIVE_Date_time Write {get { return (C_NATIVE_Date_time)write; } set { write = value; }}

        /// <summary>
        /// Creates an instance with fields initialized and returns its hard link, flagged 0 here,
        /// so the caller holds the owning reference.
        /// </summary>
        public static Ref_obj New()
                {
          C_NATIVE_Date_time Result = new C_NATIVE_Date_time();
          Result.hard_link = new Ref_obj( Result, 0 );
          Result.weak_link = new Ref_obj( Result, 1 );
          // Every instance starts out writing through itself; only the "none" object is later
          // redirected to a separate dummy in the class initializer.
          Result.Write = Result;//WRITE field for each class inst

          //init fields

          Do_init_fields(Result);
          // Callers receive the hard link, not the object; they reach the object through its Obj
          // member.
          return Result.hard_link;
                }

        public static void Do_init_fields(C_NATIVE_Date_time Result)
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

        /// <summary>
        /// Like New, then hands the new object to owner, so owner is expected to be a live hard
        /// link.
        /// </summary>
        public static Ref_obj New_owned(Ref_obj owner)
                {
          Ref_obj Result = New();
          Result.Obj.Owned_by(owner);
          return Result;
                }

        public static C_NATIVE_Date_time NoneObj_C_NATIVE_Date_time;
        public static C_NATIVE_Date_time DummyObj_C_NATIVE_Date_time;

        public static void init_class_C_NATIVE_Date_time ()
        {
          // The "none" and dummy objects skip Do_init_fields and get a hard link created with flag
          // 2 instead of 0, unlike objects built by New.
          NoneObj_C_NATIVE_Date_time = (C_NATIVE_Date_time)New_nofields().Obj;
          NoneObj_C_NATIVE_Date_time.Is_NONE_object = true;
          DummyObj_C_NATIVE_Date_time = (C_NATIVE_Date_time)New_nofields().Obj;
          // Writes through the "none" object land on the dummy, so the shared "none" instance
          // itself is not changed by them.
          NoneObj_C_NATIVE_Date_time.write = DummyObj_C_NATIVE_Date_time;
          // Both the "none" object and its dummy swap their method table for the Noneclass
          // variant, replacing the one set by the constructor.
          NoneObj_C_NATIVE_Date_time.DO = new Noneclass_C_NATIVE_Date_time(NoneObj_C_NATIVE_Date_time);
          DummyObj_C_NATIVE_Date_time.DO = new Noneclass_C_NATIVE_Date_time(DummyObj_C_NATIVE_Date_time);
        }

        /// <summary>
        /// Returns null because the class derives directly from AL4_object and has no base-class
        /// "none" object.
        /// </summary>
        public override AL4_object NONE_base_obj () {return null;}
        /// <summary>
        /// Valid only after init_class_C_NATIVE_Date_time has run; before that the static is null
        /// and this throws.
        /// </summary>
        public override Ref_obj NONE_obj_instance () {return NoneObj_C_NATIVE_Date_time.hard_link;}

        public Methods_C_NATIVE_Date_time Do
        {
            get { return (Methods_C_NATIVE_Date_time) DO; }
        }

        public C_NATIVE_Date_time()
        {
          // Each instance gets its own method table bound to itself; the class initializer
          // replaces it on the "none" and dummy objects.
          DO = new Methods_C_NATIVE_Date_time(this);
        }

        public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});
    }

    public class Noneclass_C_NATIVE_Date_time : Methods_C_NATIVE_Date_time
    {
        /// <summary>
        /// Method table of the "none" and dummy Date_time objects; Erase is a no-op so those shared
        /// objects cannot be erased.
        /// </summary>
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
        public static int CNT_CONSTRUCT = 0;
        /// <summary>
        /// Counts calls before delegating, so the counter also includes constructions that fail in
        /// the base class.
        /// </summary>
        public override void CONSTRUCT()
        {
          CNT_CONSTRUCT++;
          base.CONSTRUCT();
        }

        public static int CNT_DESTRUCT = 0;
        /// <summary>
        /// The empty try with base.DESTRUCT in finally keeps the base teardown running should
        /// cleanup code be added to the try block.
        /// </summary>
        public override void DESTRUCT()
        {
          CNT_DESTRUCT++;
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

          Do_init_fields(Result);
          return Result.hard_link;
                }

        public static void Do_init_fields(C_NATIVE_File_stream Result)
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
        /// Must run before NONE_obj_instance is used; the order of steps matters because the dummy
        /// has to exist before it is assigned as the "none" object's write target.
        /// </summary>
        public static void init_class_C_NATIVE_File_stream ()
        {
          NoneObj_C_NATIVE_File_stream = (C_NATIVE_File_stream)New_nofields().Obj;
          NoneObj_C_NATIVE_File_stream.Is_NONE_object = true;
          DummyObj_C_NATIVE_File_stream = (C_NATIVE_File_stream)New_nofields().Obj;
          NoneObj_C_NATIVE_File_stream.write = DummyObj_C_NATIVE_File_stream;
          NoneObj_C_NATIVE_File_stream.DO = new Noneclass_C_NATIVE_File_stream(NoneObj_C_NATIVE_File_stream);
          DummyObj_C_NATIVE_File_stream.DO = new Noneclass_C_NATIVE_File_stream(DummyObj_C_NATIVE_File_stream);
        }

        public override AL4_object NONE_base_obj () {return null;}
        /// <summary>
        /// Valid only after init_class_C_NATIVE_File_stream has run.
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

    public class Methods_C_NATIVE_Log_html : AL4.Methods_AL4_object
    {
        public C_NATIVE_Log_html THIS
        {
          get { return (C_NATIVE_Log_html)This_obj; }
        }
        public Methods_C_NATIVE_Log_html(C_NATIVE_Log_html obj_this)
        {
          This_obj = obj_this;
        }
        public Methods_C_NATIVE_Log_html() {}
        public static int CNT_DESTRUCT = 0;
        public override void DESTRUCT()
        {
          CNT_DESTRUCT++;
          try
          {
          }
          finally
          {
            base.DESTRUCT();
          }
        }
        public static int CNT_CONSTRUCT = 0;
        public override void CONSTRUCT()
        {
          CNT_CONSTRUCT++;
          base.CONSTRUCT();
        }
    }

    public class C_NATIVE_Log_html : AL4.AL4_object
    {
        public C_NATIVE_Log_html Write {get { return (C_NATIVE_Log_html)write; } set { write = value; }}

        public static Ref_obj New()
                {
          C_NATIVE_Log_html Result = new C_NATIVE_Log_html();
          Result.hard_link = new Ref_obj( Result, 0 );
          Result.weak_link = new Ref_obj( Result, 1 );
          Result.Write = Result;//WRITE field for each class inst

          //init fields

          Do_init_fields(Result);
          return Result.hard_link;
                }

        public static void Do_init_fields(C_NATIVE_Log_html Result)
                {
        }

        public static Ref_obj New_nofields()
        {
          C_NATIVE_Log_html Result = new C_NATIVE_Log_html();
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

        public static C_NATIVE_Log_html NoneObj_C_NATIVE_Log_html;
        public static C_NATIVE_Log_html DummyObj_C_NATIVE_Log_html;

        /// <summary>
        /// Must run before NONE_obj_instance or any Noneclass use of Log_html.
        /// </summary>
        public static void init_class_C_NATIVE_Log_html ()
        {
          NoneObj_C_NATIVE_Log_html = (C_NATIVE_Log_html)New_nofields().Obj;
          NoneObj_C_NATIVE_Log_html.Is_NONE_object = true;
          DummyObj_C_NATIVE_Log_html = (C_NATIVE_Log_html)New_nofields().Obj;
          NoneObj_C_NATIVE_Log_html.write = DummyObj_C_NATIVE_Log_html;
          NoneObj_C_NATIVE_Log_html.DO = new Noneclass_C_NATIVE_Log_html(NoneObj_C_NATIVE_Log_html);
          DummyObj_C_NATIVE_Log_html.DO = new Noneclass_C_NATIVE_Log_html(DummyObj_C_NATIVE_Log_html);
        }

        public override AL4_object NONE_base_obj () {return null;}
        public override Ref_obj NONE_obj_instance () {return NoneObj_C_NATIVE_Log_html.hard_link;}

        public Methods_C_NATIVE_Log_html Do
        {
            get { return (Methods_C_NATIVE_Log_html) DO; }
        }

        public C_NATIVE_Log_html()
        {
          DO = new Methods_C_NATIVE_Log_html(this);
        }

        public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});

        public static int CNT_M_Set_log_path = 0;
        /// <summary>
        /// Static, so it needs no instance; a null X_Path is stored as given.
        /// </summary>
        public static void M_Set_log_path(string X_Path)
        {
          CNT_M_Set_log_path++;
          // The path is kept in a static on NATIVE_Log_html, so every Log_html object shares one
          // path and the last call wins.
          NATIVE_Log_html.Path_html_stored = X_Path;
          return ;
        }

        public static int CNT_M_Get_log_path = 0;
        public static string M_Get_log_path()
        {
          CNT_M_Get_log_path++;
          string Result = "";
          // Returns whatever M_Set_log_path stored last; the empty string set first is always
          // overwritten by the stored value.
          Result = NATIVE_Log_html.Path_html_stored;
          return Result;
        }

    }

    public class Noneclass_C_NATIVE_Log_html : Methods_C_NATIVE_Log_html
    {
        public Noneclass_C_NATIVE_Log_html(C_NATIVE_Log_html obj_this): base(obj_this){}
        public override void Erase () {}
    }

    public class Methods_C_NATIVE_Mathematics : AL4.Methods_AL4_object
    {
        public C_NATIVE_Mathematics THIS
        {
          get { return (C_NATIVE_Mathematics)This_obj; }
        }
        public Methods_C_NATIVE_Mathematics(C_NATIVE_Mathematics obj_this)
        {
          This_obj = obj_this;
        }
        public Methods_C_NATIVE_Mathematics() {}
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
          try
          {
          }
          finally
          {
            base.DESTRUCT();
          }
        }
    }

    public class C_NATIVE_Mathematics : AL4.AL4_object
    {
        public C_NATIVE_Mathematics Write {get { return (C_NATIVE_Mathematics)write; } set { write = value; }}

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

        public static Ref_obj New_owned(Ref_obj owner)
                {
          Ref_obj Result = New();
          Result.Obj.Owned_by(owner);
          return Result;
                }

        public static C_NATIVE_Mathematics NoneObj_C_NATIVE_Mathematics;
        public static C_NATIVE_Mathematics DummyObj_C_NATIVE_Mathematics;

        /// <summary>
        /// Must run before NONE_obj_instance is used for Mathematics.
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

        public override AL4_object NONE_base_obj () {return null;}
        public override Ref_obj NONE_obj_instance () {return NoneObj_C_NATIVE_Mathematics.hard_link;}

        public Methods_C_NATIVE_Mathematics Do
        {
            get { return (Methods_C_NATIVE_Mathematics) DO; }
        }

        public C_NATIVE_Mathematics()
        {
          DO = new Methods_C_NATIVE_Mathematics(this);
        }

        public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});
    }

    public class Noneclass_C_NATIVE_Mathematics : Methods_C_NATIVE_Mathematics
    {
        public Noneclass_C_NATIVE_Mathematics(C_NATIVE_Mathematics obj_this): base(obj_this){}
        public override void Erase () {}
    }

    /// <summary>
    /// Method table for the stream "none" object: every operation does nothing and returns a
    /// neutral value, so code holding no real stream keeps running.
    /// </summary>
    public class Noneclass_C_Stream : Methods_C_Stream
    {
        public Noneclass_C_Stream(C_Stream obj_this): base(obj_this){}
        public override void Erase () {}

        public override double M_Size()
        {
          return 0;
        }

        public override double M_Position()
        {
          return 0;
        }

        /// <summary>
        /// Ignores both the position and the displacement mode.
        /// </summary>
        public override void M_Set_pos(double X_New, byte X_Disp)
        {
          return ;
        }

        /// <summary>
        /// Reports false rather than true, so a loop that reads until M_Ended will not stop by
        /// itself on this object.
        /// </summary>
        public override bool M_Ended()
        {
          return false;
        }

        public override bool M_ended_wo_line_buf()
        {
          return false;
        }

        public override void M_Close()
        {
          return ;
        }

        /// <summary>
        /// Reports the stream as not closed even though M_Close does nothing here.
        /// </summary>
        public override bool M_Closed()
        {
          return false;
        }

        /// <summary>
        /// False signals that the requested count of bytes was not loaded; X_Dest is left
        /// untouched.
        /// </summary>
        public override bool M_Load_bytes(AL4.ArrayByte X_Dest, int X_Count)
        {
          return false;
        }

        /// <summary>
        /// Zero bytes read; X_Dest is not changed.
        /// </summary>
        public override int M_Read_bytes(AL4.ArrayByte X_Dest)
        {
          return 0;
        }

        /// <summary>
        /// Zero bytes saved; nothing is written.
        /// </summary>
        public override int M_Save_bytes(AL4.ArrayByte X_Source)
        {
          return 0;
        }

        /// <summary>
        /// Nothing is copied; X_Source is not read or advanced.
        /// </summary>
        public override void M_Copy_stream(AL4.Ref_obj X_Source)
        {
          return ;
        }

        public override void M_Copy_part_of_stream(AL4.Ref_obj X_Source, double X_Len)
        {
          return ;
        }

        public override void M_Set_encoding(byte X_Value)
        {
          return ;
        }

        public override void M_Detect_encoding()
        {
          return ;
        }

        public override void M_auto_detect_encoding()
        {
          return ;
        }

        /// <summary>
        /// Returns an empty string whatever X_Len is.
        /// </summary>
        public override string M_Get_string(int X_Len)
        {
          return "";
        }

        public override string M_get_string_LOCAL(int X_Len)
        {
          return "";
        }

        public override void M_append_buffer_utf8(AL4.ArrayByte X_Buffer)
        {
          return ;
        }

        /// <summary>
        /// An empty line, the same result as reading a blank line from a real stream.
        /// </summary>
        public override string M_Get_line()
        {
          return "";
        }

        /// <summary>
        /// False reports that the string was not written.
        /// </summary>
        public override bool M_Write_string(string X_S)
        {
          return false;
        }

        public override bool M_Write_line(string X_S)
        {
          return false;
        }

        public override void M_Write_bom()
        {
          return ;
        }

    }

    public class Methods_C_String_functions : AL4.Methods_AL4_object
    {
        public C_String_functions THIS
        {
          get { return (C_String_functions)This_obj; }
        }
        public Methods_C_String_functions(C_String_functions obj_this)
        {
          This_obj = obj_this;
        }
        public Methods_C_String_functions() {}
        public static int CNT_DESTRUCT = 0;
        /// <summary>
        /// Same pattern as the other classes: the counter is increased first, and the base teardown
        /// always runs.
        /// </summary>
        public override void DESTRUCT()
        {
          CNT_DESTRUCT++;
          try
          {
          }
          finally
          {
            base.DESTRUCT();
          }
        }
        public static int CNT_CONSTRUCT = 0;
        public override void CONSTRUCT()
        {
          CNT_CONSTRUCT++;
          base.CONSTRUCT();
        }
    }
}
