/*
 * Defines the C_Var object, a record of many public fields, together with the factories and
 * placeholder singletons it is handled through. New builds an object with fresh hard and weak
 * links and points its method object Do at it. It then fills the fields with neutral values, where
 * reference fields point at the NONE objects of C_Var and of the other classes it refers to.
 * init_class_C_Var must run before the first New call, because the field setup reads
 * NoneObj_C_Var.hard_link, and reading a member through a null reference throws. Noneclass_C_Var
 * is the method object given to the NONE and dummy instances, turning each overridden method into
 * a no-op or a neutral return.
 */
using AL4;

namespace AL4_project
{
    #region PUBLIC
    public class C_Var : AL4_object
    {
        #region PRIVATE
        public static int First_localize_item_C_Var = 412;
        // static fields (minimum im-/export-able data consists of such fields)
        public static C_Var NoneObj_C_Var;
        public static C_Var DummyObj_C_Var;
        // other static fields
        public static string[] Names_E_var_mod = { "'READ'", "'INIT'", "'TRAP'", "'CLAMP'", "'DEBUG_VAR'", "'DEPRECATED_FIELD'", "'ABANDONED_FIELD'", "'PUBLIC_VAR'" } ;
        public static FixAStr DATA = new FixAStr(new string[] { "" });
        // own methods (minimum im-/export-able data consists of such methods and fields)    
        #endregion
        // default factory method - with its own object to handle it
        public static Ref_obj New()
        {
            C_Var Result = new C_Var();
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            // Write starts as the object itself; only in init_class_C_Var is the NONE object's
            // Write pointed elsewhere, at the dummy.
            Result.Write = Result;
            // The method object reaches its owner through the weak link, not through the hard link
            // that is returned to the caller.
            Result.Do.This_obj = Result.weak_link.Obj;
            // Simple fields go first; the compound ones then need the NONE singletons of C_Var and
            // of the other referenced classes to exist already.
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        // fields: simple and primitive, usual
        public static void Do_init_fields_simple(C_Var Result)
        {
            Result.F_Is_const = false;
            Result.F_Line = 0;
            Result.F_whole_name = "";
            Result.F_Is_loop = false;
            Result.F_Local_offset = 0;
            Result.F_Field_index = 0;
            Result.F_First_index = 0;
            Result.F_Last_index = 0;
            Result.F_Cannot_union = false;
            Result.F_Replaced = false;
            Result.F_Original_name = "";
            Result.F_Is_inline_param = false;
            Result.F_Really_temp = false;
            Result.F_Total_i = 0;
            Result.F_Declared_in_debug = false;
            Result.F_Same_name_as_field = false;
            Result.F_From_LIKE = false;
            Result.F_Type_indexing = "";
            Result.F_Automatic_indexing = false;
            Result.F_Is_param = false;
            Result.F_Type_n = "";
            Result.F_Deprecate = "";
            Result.F_Is_array = false;
            Result.F_Is_fixed = false;
            Result.F_Is_temp_fixed = false;
            Result.F_Size_n = "";
            Result.F_Size_value = 0;
            Result.F_Has_changing_size = false;
            Result.F_Passed_as_dynamic = false;
            Result.F_Is_native_array = false;
            Result.F_Used_to_add_to = false;
            Result.F_Constant_value = "";
            Result.F_Int_c = 0;
            Result.F_Real_c = 0;
            Result.F_Str_c = "";
            Result.F_Final_name = "";
            Result.F_Used_for_r = false;
            Result.F_Used_for_w = false;
            Result.F_Count_ref = 0;
            Result.F_Assigned = false;
            Result.F_Is_stored_param = false;
        }
        // fields: classes and compound types
        public static void Do_init_fields_not_simple(C_Var Result)
        {
            Result.F_Names = new DynAStr();
            Result.F_Names_low = new DynAStr();
            // Reference fields start at a NONE object's hard link instead of null, so code that
            // follows them reaches a placeholder object rather than a null.
            Result.F_In_type_ = C_Type.NoneObj_C_Type.hard_link;
            Result.F_In_fun_ = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_In_local_ = C_Local.NoneObj_C_Local.hard_link;
            Result.F_For_ = C_For.NoneObj_C_For.hard_link;
            Result.F_Setter_method_ = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_Redirect_ = NoneObj_C_Var.hard_link;
            Result.F_First_st_ = C_Statement.NoneObj_C_Statement.hard_link;
            Result.F_Replace_to_ = NoneObj_C_Var.hard_link;
            Result.F_Corresponding_ = NoneObj_C_Var.hard_link;
            Result.F_Trap_read_ = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_Trap_write_ = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_Trap_add_ = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_Trap_fun = new DynAStr();
            Result.F_Indexing_ = new DynAObjWeak(C_Type.NoneObj_C_Type.hard_link);
            Result.F_Type_ = C_Type.NoneObj_C_Type.hard_link;
            // Eight flags, the same count as the eight entries of Names_E_var_mod.
            Result.F_Modifier = new FixABool(8);
            Result.F_Size_type_ = C_Type.NoneObj_C_Type.hard_link;
            Result.F_Passed_to_other_ = new DynAObjWeak(C_Fun.NoneObj_C_Fun.hard_link);
            Result.F_Passed_as_param = new DynAInt();
            Result.F_Initial_ = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Items_ = new DynAObjWeak(NoneObj_C_Var.hard_link);
            Result.F_Function_param_ = C_Fun.NoneObj_C_Fun.hard_link;
        }
         // factory method - with 2 new objects to handle it, but the fields are not initialised
        public static Ref_obj New_nofields()
        {
            // Skips both init methods, so reference and array fields stay null and only the string
            // fields carry their declared empty-string initialisers; the NONE and dummy singletons
            // are built this way.
            C_Var Result = new C_Var();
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
        public static void init_class_C_Var()
        {
            // Built without field setup because Do_init_fields_not_simple would read NoneObj_C_Var
            // before this assignment has given it a value.
            NoneObj_C_Var = (C_Var)New_nofields().Obj;
            NoneObj_C_Var.hard_link.Count = -1;
            NoneObj_C_Var.Is_NONE_object = true;
            DummyObj_C_Var = (C_Var)New_nofields().Obj;
            // Writes made through NoneObj_C_Var.Write land on the dummy, so the shared NONE
            // object's own fields are not changed along that path.
            NoneObj_C_Var.write = DummyObj_C_Var;
            // Both singletons get the no-op method object, so Do calls on either of them do
            // nothing and return neutral values.
            NoneObj_C_Var.DO = new Noneclass_C_Var(NoneObj_C_Var);
            DummyObj_C_Var.DO = new Noneclass_C_Var(DummyObj_C_Var);
        }
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        // test and fully correct method, always returning the same result for the same initial object
        public override Ref_obj NONE_obj_instance()
        {
            return C_Var.NoneObj_C_Var.hard_link;
        }
        // properties
        #region PRIVATE
        public C_Var Write
        {
            // For ordinary objects the write reference is the object itself, as set by the
            // factories.
            get { return (C_Var)write; }
            set { write = value; }
        }
        public Methods_C_Var Do
        {
            // The cast also succeeds for the singletons, since Noneclass_C_Var derives from
            // Methods_C_Var.
            get { return (Methods_C_Var)this.DO; }
        }
        // fields
        public bool F_Is_const;
        public long F_Line;
        public DynAStr F_Names;
        public DynAStr F_Names_low;
        public Ref_obj F_In_type_;
        public Ref_obj F_In_fun_;
        public Ref_obj F_In_local_;
        public bool F_Is_loop;
        public Ref_obj F_For_;
        public long F_Local_offset;
        public long F_Field_index;
        public Ref_obj F_Setter_method_;
        public Ref_obj F_Redirect_;
        public Ref_obj F_First_st_;
        public long F_First_index;
        public long F_Last_index;
        public bool F_Cannot_union;
        public bool F_Replaced;
        public Ref_obj F_Replace_to_;
        public Ref_obj F_Corresponding_;
        public bool F_Is_inline_param;
        public bool F_Really_temp;
        public long F_Total_i;
        public bool F_Declared_in_debug;
        public Ref_obj F_Trap_read_;
        public Ref_obj F_Trap_write_;
        public Ref_obj F_Trap_add_;
        public DynAStr F_Trap_fun;
        public bool F_Same_name_as_field;
        public bool F_From_LIKE;
        public DynAObjWeak F_Indexing_;
        public bool F_Automatic_indexing;
        public bool F_Is_param;
        public Ref_obj F_Type_;
        public FixABool F_Modifier;
        public bool F_Is_array;
        public bool F_Is_fixed;
        public bool F_Is_temp_fixed;
        public Ref_obj F_Size_type_;
        public long F_Size_value;
        public bool F_Has_changing_size;
        public bool F_Passed_as_dynamic;
        public bool F_Is_native_array;
        public bool F_Used_to_add_to;
        public DynAObjWeak F_Passed_to_other_;
        public DynAInt F_Passed_as_param;
        public Ref_obj F_Initial_;
        public long F_Int_c;
        public double F_Real_c;
        public DynAObjWeak F_Items_;
        public bool F_Used_for_r;
        public bool F_Used_for_w;
        public long F_Count_ref;
        public bool F_Assigned;
        public Ref_obj F_Function_param_;
        public bool F_Is_stored_param;
        /// <summary>
        /// These initialisers are the only string values an object from New_nofields gets, as it
        /// never runs Do_init_fields_simple.
        /// </summary>
        public string F_whole_name = "";
        public string F_Original_name = "";
        public string F_Type_indexing = "";
        public string F_Type_n = "";
        public string F_Deprecate = "";
        public string F_Size_n = "";
        public string F_Constant_value = "";
        public string F_Str_c = "";
        public string F_Final_name = "";
        // constructors
        public C_Var()
        {
            // Every instance gets an ordinary method object here; the factories then set its
            // This_obj, and init_class_C_Var replaces it for the two singletons.
            DO = new Methods_C_Var(this);
        }
        #endregion
    }
    // methods
    public class Noneclass_C_Var : Methods_C_Var
    {
        #region PRIVATE
        public Noneclass_C_Var(C_Var obj_this) : base(obj_this) { }
        /// <summary>
        /// Erase does nothing, leaving the shared singleton intact.
        /// </summary>
        public override void Erase() { return; }
        public override void M_Provide_names_lowered() { return; }
        public override string M_Whole_name() { return ""; }
        /// <summary>
        /// The parse and compile lookups return the NONE objects of C_Parser and C_Compiler rather
        /// than null, so callers can keep following the result.
        /// </summary>
        public override Ref_obj M_Parse() { return C_Parser.NoneObj_C_Parser.hard_link; }
        public override Ref_obj M_comp() { return C_Compiler.NoneObj_C_Compiler.hard_link; }
        public override bool M_Is_pub() { return false; }
        public override bool M_Is_weak() { return false; }
        /// <summary>
        /// Size queries answer 0, name queries the empty string, and the remaining setters and
        /// providers do nothing.
        /// </summary>
        public override long M_Provide_size_value() { return 0; }
        public override long M_calculate_size_value(string X_S) { return 0; }
        public override void M_Set_final_name(string X_N) { return; }
        public override void M_Handle_modifier() { return; }
        public override void M_Provide_traps() { return; }
        #endregion
    }
    #endregion
}
