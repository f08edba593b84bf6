/*
 * Computes rotate-and-xor hashes of strings and byte arrays. Each step rotates the running value
 * left by 12 bits and xors in the next character code or byte. The 32 variants return the full
 * int, while the 12 variants mask the result to its low 12 bits, giving 0 to 4095. The four hash
 * methods are static and share no state beyond the global activity counter, which each loop step
 * counts down. The object scaffolding around them has no fields.
 */
namespace AL4_project
{
    public class C_Calc_hash : AL4.AL4_object
    {
        public static int First_localize_item_C_Calc_hash = 0;
        public static C_Calc_hash NoneObj_C_Calc_hash;
        public static C_Calc_hash DummyObj_C_Calc_hash;
        public static new AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});

        public new C_Calc_hash Write
        {
            get {return (C_Calc_hash)write;}
            set {write = (C_Calc_hash)value;}
        }
        public new static AL4.Ref_obj New()
        {
            C_Calc_hash Result = new C_Calc_hash() ;
            Result.hard_link = new AL4.Ref_obj(Result, 0);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_Calc_hash Result)
        {
            return;
        }
        public static void Do_init_fields_not_simple(C_Calc_hash Result)
        {
            return;
        }

        public static new AL4.Ref_obj New_nofields()
        {
            C_Calc_hash Result = new C_Calc_hash() ;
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
        public static new void init_class_C_Calc_hash()
        {
            NoneObj_C_Calc_hash = (C_Calc_hash)New_nofields().Obj;
            NoneObj_C_Calc_hash.hard_link.Count = -1;
            NoneObj_C_Calc_hash.Is_NONE_object = true;
            DummyObj_C_Calc_hash = (C_Calc_hash)New_nofields().Obj;
            NoneObj_C_Calc_hash.write = DummyObj_C_Calc_hash;
            NoneObj_C_Calc_hash.DO = new Noneclass_C_Calc_hash(NoneObj_C_Calc_hash);
            DummyObj_C_Calc_hash.DO = new Noneclass_C_Calc_hash(DummyObj_C_Calc_hash);
        }
        public override AL4.AL4_object NONE_base_obj()
        {
            return null ;
        }
        public override AL4.Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Calc_hash.hard_link ;
        }
        public new Methods_C_Calc_hash Do
        {
            get {return (Methods_C_Calc_hash)DO;}
        }
        public C_Calc_hash()
        {
            DO = new Methods_C_Calc_hash(this);
        }
        /// <summary>
        /// Empty input returns 0. If M_Ord gives the character code, "AB" goes 0 → 65 → (65
        /// &lt;&lt; 12) ^ 66 = 266306. Order matters: "BA" gives 270401.
        /// </summary>
        public static int M_Calc_hash32(string X_Name)
        {
            int V_H = 0;
            int V_I = 0;
            int fap2 = 0;
            // fck2 is stepped back up to the length itself, so the loop covers indices 0 to
            // Length-1.
            int fck2 = X_Name.Length-1;
            fck2++;
            for (V_I = fap2; V_I < fck2; V_I++){
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    AL4.AL4_system.check_long_operation() ;
                V_H = AL4.AL4_system.RotateLeft(V_H, 12) ^ C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(X_Name, V_I));
            };
            return (int)(V_H);
        }
        /// <summary>
        /// Uses the same recurrence over byte values instead of characters. An empty array returns
        /// 0.
        /// </summary>
        public static int M_Bytes_hash32(AL4.ArrayByte X_Arr)
        {
            int V_H = 0;
            int V_I = 0;
            int fap2 = 0;
            int fck2 = X_Arr.Count-1;
            fck2++;
            for (V_I = fap2; V_I < fck2; V_I++){
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    AL4.AL4_system.check_long_operation() ;
                V_H = AL4.AL4_system.RotateLeft(V_H, 12) ^ X_Arr.get_byte(V_I);
            };
            return (int)(V_H);
        }
        /// <summary>
        /// Runs the same recurrence as M_Calc_hash32 and then applies a mask.
        /// </summary>
        public static int M_Calc_hash12(string X_Name)
        {
            int V_H = 0;
            int V_I = 0;
            int fap2 = 0;
            int fck2 = X_Name.Length-1;
            fck2++;
            for (V_I = fap2; V_I < fck2; V_I++){
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    AL4.AL4_system.check_long_operation() ;
                V_H = AL4.AL4_system.RotateLeft(V_H, 12) ^ C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(X_Name, V_I));
            };
            // Keeps the low 12 bits. After the last step these are the top 12 bits of the previous
            // value xored with the low 12 bits of the last character code, so "AB" gives 266306 &
            // 4095 = 66.
            V_H &= 4095;
            return (int)(V_H);
        }
        public static int M_Bytes_hash12(AL4.ArrayByte X_Arr)
        {
            int V_H = 0;
            int V_I = 0;
            int fap2 = 0;
            int fck2 = X_Arr.Count-1;
            fck2++;
            for (V_I = fap2; V_I < fck2; V_I++){
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    AL4.AL4_system.check_long_operation() ;
                V_H = AL4.AL4_system.RotateLeft(V_H, 12) ^ X_Arr.get_byte(V_I);
            };
            // Byte version of the same mask, so the result lies in 0 to 4095.
            V_H &= 4095;
            return (int)(V_H);
        }
    }
}
