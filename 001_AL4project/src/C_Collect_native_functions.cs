/*
 * Holds the state and static helpers for collecting the native functions of parsed classes and
 * turning their types into generated C# text. The helpers produce DynA or FixA array and scalar
 * type names, NATIVE_interprete push and pop calls, a one-line method declaration read from the
 * source, and renumbered field indexes. Instances come only from New, New_nofields or New_owned,
 * which wire a hard link, a weak link, Write and the Do method table together. NONE_obj_instance
 * depends on init_class_C_Collect_native_functions having run, and New depends on the NONE objects
 * of C_Generator and C_Fun already existing.
 */
using AL4;
namespace AL4_project
{
    public class C_Collect_native_functions : AL4_object
    {
        public override AL4_object NONE_base_obj(){
            return null;
        }
        /// <summary>
        /// Returns the hard link of the shared NONE object, so it is only usable after
        /// init_class_C_Collect_native_functions has created that object.
        /// </summary>
        public override Ref_obj NONE_obj_instance(){
            return C_Collect_native_functions.NoneObj_C_Collect_native_functions.hard_link;
        }
        /// <summary>
        /// On a normal object write is the object itself; on the NONE object it is the Dummy
        /// object, so writes made through Write land there instead of on NONE.
        /// </summary>
        public C_Collect_native_functions Write
        {
            get { return (C_Collect_native_functions) write; }
            set { write = value; }
        }
        public static int First_localize_item_C_Collect_native_functions;
        public static C_Collect_native_functions NoneObj_C_Collect_native_functions;
        public static C_Collect_native_functions DummyObj_C_Collect_native_functions;
        public static string[] Names_E_rtti_type_info = 
            {"'Dummy'"
            };
        /// <summary>
        /// The values of C_Type.F_Kind under the names used here, in the order of
        /// C_Type.Names_E_kind_type; an enumeration is held as a byte, hence unsigned.
        /// </summary>
        public static class E_kind_of_type
        {
            public const byte boolean = 0, integer = 1, real = 2, character = 3, unsigned = 4, user1 = 5, user2 = 6;
        }
        public Ref_obj F_Generator_;
        public DynAStr F_Code;
        public DynAObjHard F_Table_native_f;
        public DynAStr F_Decl;
        public DynAStr F_Back;
        public DynAObjHard F_Table_callback_f;
        public DynAStr F_Callback_decl;
        public bool F_update_from_shadow_obj;
        public static FixAStr DATA = new FixAStr(new string[]{""});
        /// <summary>
        /// Hard link kind 0 and weak link kind 1 are made first, then Write and Do.This_obj point
        /// back at the object before any field is set; the caller receives the hard link.
        /// </summary>
        public static Ref_obj New()
        {
            C_Collect_native_functions Result = new C_Collect_native_functions();
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            C_Collect_native_functions.Do_init_fields_simple(Result);
            C_Collect_native_functions.Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_Collect_native_functions Result)
        {
            Result.F_update_from_shadow_obj = false;
        }
        /// <summary>
        /// Every reference field starts as the NONE link of its type and every string or object
        /// array starts empty, so no field is null after New; both function tables are created with
        /// the NONE C_Fun link.
        /// </summary>
        public static void Do_init_fields_not_simple(C_Collect_native_functions Result)
        {
            Result.F_Generator_ = C_Generator.NoneObj_C_Generator.hard_link;
            Result.F_Code = new DynAStr();
            Result.F_Table_native_f = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
            Result.F_Decl = new DynAStr();
            Result.F_Back = new DynAStr();
            Result.F_Table_callback_f = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
            Result.F_Callback_decl = new DynAStr();
        }
        /// <summary>
        /// Same wiring as New but with hard link kind 2 and no field initialisation, so the
        /// reference fields stay null; here it is used only for the NONE and Dummy objects.
        /// </summary>
        public static Ref_obj New_nofields()
        {
            C_Collect_native_functions Result = new C_Collect_native_functions();
            Result.hard_link = new Ref_obj(Result, 2);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        /// <summary>
        /// Builds a fully initialised object with New and then hands it to owner.
        /// </summary>
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj Result = C_Collect_native_functions.New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        /// <summary>
        /// Order matters: NONE gets a hard link count of -1 and the NONE flag, Dummy is created,
        /// NONE's write is redirected to Dummy, and both get Noneclass method tables so calls
        /// through Do on either do nothing.
        /// </summary>
        public static void init_class_C_Collect_native_functions()
        {
            C_Collect_native_functions.NoneObj_C_Collect_native_functions = (C_Collect_native_functions)C_Collect_native_functions.New_nofields().Obj;
            C_Collect_native_functions.NoneObj_C_Collect_native_functions.hard_link.Count = -1;
            C_Collect_native_functions.NoneObj_C_Collect_native_functions.Is_NONE_object = true;
            C_Collect_native_functions.DummyObj_C_Collect_native_functions =  (C_Collect_native_functions) C_Collect_native_functions.New_nofields().Obj;
            C_Collect_native_functions.NoneObj_C_Collect_native_functions.write = (C_Collect_native_functions)C_Collect_native_functions.DummyObj_C_Collect_native_functions;
            C_Collect_native_functions.NoneObj_C_Collect_native_functions.DO = new Noneclass_C_Collect_native_functions(C_Collect_native_functions.NoneObj_C_Collect_native_functions);
            C_Collect_native_functions.DummyObj_C_Collect_native_functions.DO = new Noneclass_C_Collect_native_functions(C_Collect_native_functions.DummyObj_C_Collect_native_functions);
        }
        public Methods_C_Collect_native_functions Do
        {
            get { return (Methods_C_Collect_native_functions)DO; }
        }
        public C_Collect_native_functions()
        {
            DO = new Methods_C_Collect_native_functions(this);
        }
        /// <summary>
        /// Returns true as soon as one method of class X_C has modifier 8 set, and false when none
        /// has or the class has no methods; X_C must hold a C_Type or the cast throws. L_F keeps a
        /// hard reference to the current method and is released in the finally block on every exit,
        /// the early return included.
        /// </summary>
        public static bool M_has_callback_functions(Ref_obj X_C)
        {
            bool Result = false;
            Ref_obj L_F = C_Fun.NoneObj_C_Fun.hard_link;
            try
            {
            int tx=((C_Type)X_C.Obj).F_Method.Count;
            for(int II=0;II<tx;II++)
                {
                	Object_assign_hard(ref L_F, ((C_Type)X_C.Obj).F_Method.get_obj(II).Obj);
                	// Each pass spends one unit of the global activity counter, and once the
                	// counter drops below zero check_long_operation is called.
                	if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
                	if(((C_Fun)L_F.Obj).F_Modifiers.get_bool(8)) {
                	{
                			Result = true;
                		return Result;
                		}
                	}
                }
            return Result;
            }
            finally
            {
                L_F.Ref_dec_hard();
            }
            }
        /// <summary>
        /// Maps the kind of X_T to a C# type name. With X_A it is an array class, FixA when X_Fix
        /// and DynA otherwise, plus an element suffix: a fixed integer array gives FixAInt and a
        /// dynamic array of a user type gives DynAObjHard. Without X_A it is a scalar name such as
        /// int or Ref_obj. A kind outside these cases yields only the array prefix, or an empty
        /// string for a scalar.
        /// </summary>
        public static string M_type_name(Ref_obj X_T, bool X_A, bool X_Fix)
        {
            string Result = "";
            string L_Base = "";

            if (X_A)
            {
                if(X_Fix){L_Base="FixA";}else{L_Base="DynA";}
                switch (((C_Type)X_T.Obj).F_Kind)
                {
                    case E_kind_of_type.boolean: L_Base += "Bool"; break;
                    case E_kind_of_type.unsigned: L_Base += "Byte"; break;
                    case E_kind_of_type.integer:  L_Base += "Int"; break;
                    case E_kind_of_type.real: L_Base += "Real"; break;
                    case E_kind_of_type.character: L_Base += "Str"; break;
                    // Only dynamic arrays of user types get the Hard suffix; a fixed one stays
                    // FixAObj.
                    case E_kind_of_type.user1: case E_kind_of_type.user2: L_Base += "Obj"; if(!X_Fix) L_Base += "Hard"; break;
                }
                Result=L_Base;
                return Result;
            }
            switch (((C_Type)X_T.Obj).F_Kind)
            {
                case E_kind_of_type.boolean: L_Base = "Boolean"; break;
                case E_kind_of_type.unsigned: L_Base = "byte"; break;
                case E_kind_of_type.integer: L_Base = "int"; break;
                case E_kind_of_type.real: L_Base = "Double"; break;
                case E_kind_of_type.character: L_Base = "String"; break;
                case E_kind_of_type.user1: case E_kind_of_type.user2: L_Base = "Ref_obj"; break;
            }
            Result = L_Base;
            return Result;
        }
        /// <summary>
        /// Returns the qualified NATIVE_interprete push call for kind X_K. Integer and unsigned
        /// share push_int, so a byte is pushed as an int, and an unknown kind leaves the class
        /// prefix with no method name.
        /// </summary>
        public static string M_push_name(byte X_K)
        {
            string Result = "";
            string L_Base = "";
            switch(X_K) {
            case E_kind_of_type.boolean: L_Base="push_bool"; break;
            case E_kind_of_type.integer: L_Base="push_int"; break;
            case E_kind_of_type.unsigned: L_Base="push_int"; break;
            case E_kind_of_type.real: L_Base="push_real"; break;
            case E_kind_of_type.character: L_Base="push_str"; break;
            case E_kind_of_type.user1: case E_kind_of_type.user2: L_Base="push_object"; break;
            }
            Result = "NATIVE_interprete."+L_Base;
            return Result;
        }
        /// <summary>
        /// Counterpart of M_push_name that takes the type itself. Where the popped value needs a
        /// cast it is put in front, so unsigned gives (byte)NATIVE_interprete.pop_int and a user
        /// type gives (Ref_obj)NATIVE_interprete.pop_object.
        /// </summary>
        public static string M_pop_name(Ref_obj X_T)
        {
            string Result = "";
            string L_Base = "";
            string Cast = "";
            switch(((C_Type)X_T.Obj).F_Kind) {
            case E_kind_of_type.boolean: L_Base="pop_bool"; break;
            case E_kind_of_type.unsigned: L_Base="pop_int"; Cast="(byte)"; break;
            case E_kind_of_type.integer: L_Base="pop_int"; break;
            case E_kind_of_type.real: L_Base="pop_real"; break;
            case E_kind_of_type.character: L_Base="pop_str"; break;
            case E_kind_of_type.user1: case E_kind_of_type.user2: L_Base="pop_object"; Cast="(Ref_obj)"; break;
            }
            Result = Cast+"NATIVE_interprete."+L_Base;
            return Result;
        }
        /// <summary>
        /// Builds a one-line declaration of method X_M, prefixed by the first name of its class and
        /// a dot, from the class's parsed source text starting at the method's first line.
        /// </summary>
        public static string M_method_decl(Ref_obj X_M)
        {
            string Result = "";
            int Start = 0;
            string S = "";
            int Colon = 0;
            int End = 0;
            string OldS = "";
            Start=(int)((C_Fun)X_M.Obj).F_Line_start;
            // Lines are read up to the end of the source, so if no colon is ever found the whole
            // rest of the source is gathered.
            int tx=((C_Parser)((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj).F_Parse.Obj).F_Source.Count-1+1;
            for(int II=Start;II<tx;II++)
              {
              	if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
            	S=((C_Parser)((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj).F_Parse.Obj).F_Source.get_str(II);
            	// Each line is joined with a leading space after its // tail is cut off, so a
            	// colon inside a comment does not end the declaration.
            	Result = Result + ' ' + M_remove_comment_ending(S);
            	// The search covers all the text gathered so far, and the first colon found ends
            	// the loop, keeping only the text ahead of it.
            	Colon = Result.IndexOf(':');
            	if (Colon >= 0)
                {
                    Result = AL4_system.Substring(Result, 0, Colon-1);
                    break;
                }
              }
            // Turns CR, LF and tab into spaces and double spaces into single ones, repeating until
            // a pass changes nothing; Length+1 passes bound the loop.
            int tx2=Result.Length+1;
            for(int II2=0;II2<tx2;II2++)
              {
              	if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
            	OldS = Result;
            	Result=C_String_functions.M_Replace(Result, ((char)13).ToString(), " ");
                Result=C_String_functions.M_Replace(Result, ((char)10).ToString(), " ");
                Result=C_String_functions.M_Replace(Result, ((char)9).ToString(), " ");
                Result=C_String_functions.M_Replace(Result, "  ", " ");
                if (Result.Equals(OldS)) break;
              }
            Result = ((C_Type)((C_Fun)X_M.Obj).Do.M_Class().Obj).F_Names.get_str(0)+"." + C_String_functions.M_Trim(Result);
            return Result;
        }
        /// <summary>
        /// Returns X_S up to the first // in the line, or X_S unchanged when it has none.
        /// </summary>
        public static string M_remove_comment_ending(string X_S)
        {
            string Result = "";
            int Rx = 0;
            Rx = X_S.IndexOf("//");
            if (Rx < 0)
            {
                Result = X_S;
                return Result;
            }
            Result = AL4_system.Substring(X_S, 0, Rx-1);
            return Result;
        }
        public static void M_Compare_native_functions(Ref_obj X_Comp, ArrayStr X_Decl)
        {

        }
        /// <summary>
        /// Sets F_Field_index on the fields of X_Class after those of its base chain and returns
        /// the number of fields in the chain. With a base holding 2 fields and 3 own fields, the
        /// base gets 0 and 1, the own fields get 2, 3 and 4, and the result is 5. Fields of each
        /// entry in F_Structures_ are numbered from 0 within that structure and are not counted in
        /// the result.
        /// </summary>
        public static int M_Renumber_class_fields(Ref_obj X_Class)
        {
            // Once Recursion_counter passes Max_recursion_deep, a TooDeepRecursionException stops
            // the descent, which also ends a base chain that loops back on itself.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;

            int Result = 0;
            int I = 0;
            Ref_obj L_Field = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj L_Structure = C_Type.NoneObj_C_Type.hard_link;
            try
            {
            if (!AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_))
            {
                // The base chain is numbered first, and the count it returns becomes the first
                // index used here.
                I = M_Renumber_class_fields(((C_Type)X_Class.Obj).F_Base_);
            }

            int tx=((C_Type)X_Class.Obj).F_Field.Count;
            for(int II=0;II<tx;II++)
                {
                    Object_assign_hard(ref L_Field, ((C_Type)X_Class.Obj).F_Field.get_obj(II).Obj);
                	if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) AL4_system.check_long_operation();
                    ((C_Var) L_Field.Obj.write).F_Field_index = I;
                    I++;
                }
            Result = I;

            int tx2=((C_Type)X_Class.Obj).F_Structures_.Count;
            for(int II2=0;II2<tx2;II2++)
            {
                Object_assign_hard(ref L_Structure, ((C_Type)X_Class.Obj).F_Structures_.get_obj(II2).Obj);
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
                int tx3 = ((C_Type)L_Structure.Obj).F_Field.Count;
                for (int II3 = 0; II3 < tx3; II3++)
                {
                    Object_assign_hard(ref L_Field, ((C_Type)L_Structure.Obj).F_Field.get_obj(II3).Obj);
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
                    ((C_Var)L_Field.Obj.write).F_Field_index = II3;
                }
            }

            return Result;
            }
            catch(TooDeepRecursionException E)
          {
          // The exception is reported, then rethrown by each call that sees Recursion_counter
          // above 1, so it unwinds to a call that sees 1, which returns 0 instead of throwing.
          AL4_system.Any_exception(E);
          if(AL4_system.Recursion_counter>1)
          throw;
          else
          return 0;
          }
            finally
            {
                // Runs on every exit, after the catch block as well, so the counter drops once per
                // call and both hard references are released.
                AL4_system.Recursion_counter-- ;
                L_Field.Ref_dec_hard();
                L_Structure.Ref_dec_hard();
            }
        }
    }
    /// <summary>
    /// Method table for the NONE and Dummy objects: its overrides do nothing, and M_derived_from
    /// always answers false.
    /// </summary>
    public class Noneclass_C_Collect_native_functions : Methods_C_Collect_native_functions
    {
        public Noneclass_C_Collect_native_functions(C_Collect_native_functions obj_this) : base(obj_this){}
        public override void Erase()
        {

        }
        public override void M_build_tables()
        {

        }
        public override bool M_derived_from(Ref_obj X_Class, string X_From)
        {
            return false;
        }
        public override void M_body_function(Ref_obj X_F)
        {

        }
        public override void M_update_fields_shadow_obj(Ref_obj X_Class, bool X_Top)
        {

        }
        public override void M_code_call_native(Ref_obj X_F)
        {

        }
        public override void M_call_get_shadow_nested(string X_V, Ref_obj X_T)
        {

        }
    }
}
