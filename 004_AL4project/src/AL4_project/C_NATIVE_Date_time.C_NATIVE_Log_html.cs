// A repeat of C_NATIVE_Log_html, moved here from C_NATIVE_Date_time.cs: the build uses the compiler's generation in 001_AL4project/src (_out_C_NATIVE_Log_html.cs, Noneclass_C_NATIVE_Log_html.cs).
// This file is left out of the build (see README).
using AL4;

namespace AL4_project {
    public class C_NATIVE_Log_html : AL4.AL4_object
    {
        public C_NATIVE_Log_html Write {get { return (C_NATIVE_Log_html)write; } set { write = value; }}

        /// <summary>
        /// New wires a hard link tagged 0 and a weak link tagged 1, makes the object its own Write
        /// target and runs the empty Do_init_fields. It returns the hard link, not the object.
        /// </summary>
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

        /// <summary>
        /// Works like New but with hard-link tag 2 and no Do_init_fields call;
        /// init_class_C_NATIVE_Log_html uses it for the None and Dummy objects.
        /// </summary>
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
        /// Must run before NONE_obj_instance, which dereferences NoneObj_C_NATIVE_Log_html. Dummy
        /// is created before None.write points at it. Both then receive a
        /// Noneclass_C_NATIVE_Log_html in place of the methods object the constructor installed.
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

        /// <summary>
        /// DATA is a single-element FixAStr created when the type is initialized.
        /// </summary>
        public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});

        public static int CNT_M_Set_log_path = 0;
        /// <summary>
        /// The path lives in the static NATIVE_Log_html.Path_html_stored, so every caller shares
        /// one value. It is stored as given, with no checks.
        /// </summary>
        public static void M_Set_log_path(string X_Path)
        {
          CNT_M_Set_log_path++;
          NATIVE_Log_html.Path_html_stored = X_Path;
          return ;
        }

        public static int CNT_M_Get_log_path = 0;
        /// <summary>
        /// Reads back whatever M_Set_log_path last stored in NATIVE_Log_html.Path_html_stored.
        /// </summary>
        public static string M_Get_log_path()
        {
          CNT_M_Get_log_path++;
          string Result = "";
          Result = NATIVE_Log_html.Path_html_stored;
          return Result;
        }

    }
}
