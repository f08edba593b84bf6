/*
 * Turns the bytes of a file into C# source text for a static byte array named App_icon and appends
 * that text line by line to a string list. M_File_as_bytes_array opens the file through
 * C_File_stream and sizes a zero-filled buffer from the stream's size. It then reads the file into
 * the buffer and writes each byte as a hex literal, wrapping lines as they grow. The rest of the
 * class is the standard AL4 object scaffolding and has no fields.
 */
using System;

namespace AL4_project
{
    public class C_Bytes_array : AL4.AL4_object
    {
        public static int First_localize_item_C_Bytes_array = 0;
        public static C_Bytes_array NoneObj_C_Bytes_array;
        public static C_Bytes_array DummyObj_C_Bytes_array;
        public static new AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});

        public new C_Bytes_array Write
        {
            get {return (C_Bytes_array)write;}
            set {write = (C_Bytes_array)value;}
        }
        public new static AL4.Ref_obj New()
        {
            C_Bytes_array Result = new C_Bytes_array() ;
            Result.hard_link = new AL4.Ref_obj(Result, 0);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_Bytes_array Result)
        {
            return;
        }
        public static void Do_init_fields_not_simple(C_Bytes_array Result)
        {
            return;
        }

        public static new AL4.Ref_obj New_nofields()
        {
            C_Bytes_array Result = new C_Bytes_array() ;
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
        public static new void init_class_C_Bytes_array()
        {
            NoneObj_C_Bytes_array = (C_Bytes_array)New_nofields().Obj;
            NoneObj_C_Bytes_array.hard_link.Count = -1;
            NoneObj_C_Bytes_array.Is_NONE_object = true;
            DummyObj_C_Bytes_array = (C_Bytes_array)New_nofields().Obj;
            NoneObj_C_Bytes_array.write = DummyObj_C_Bytes_array;
            NoneObj_C_Bytes_array.DO = new Noneclass_C_Bytes_array(NoneObj_C_Bytes_array);
            DummyObj_C_Bytes_array.DO = new Noneclass_C_Bytes_array(DummyObj_C_Bytes_array);
        }
        public override AL4.AL4_object NONE_base_obj()
        {
            return null ;
        }
        public override AL4.Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Bytes_array.hard_link ;
        }
        public new Methods_C_Bytes_array Do
        {
            get {return (Methods_C_Bytes_array)DO;}
        }
        public C_Bytes_array()
        {
            DO = new Methods_C_Bytes_array(this);
        }
        public static void M_File_as_bytes_array(AL4.ArrayStr X_Ou, string X_Path)
        {
            // Temporary lists for the array views made during this call; the finally block
            // releases them.
            System.Collections.Generic.List<AL4.ArrayAny> Arr_al4_rc = AL4.ArrayAny.allocate_list_temps();

            AL4.Ref_obj V_Fi = C_File_stream.NoneObj_C_File_stream.hard_link;
            AL4.DynAByte V_A = new AL4.DynAByte();
            int V_I = 0;
            AL4.Ref_obj V_R = C_Long_int.St_long.New();
            Byte V_Ch = 0;
            string V_Num = "";

            try {
                AL4.AL4_object.Object_assign_hard(ref V_Fi, C_File_stream.M_Read_file_stream(X_Path).Obj);
                V_Fi.Ref_dec_hard();
            
                // Empties the buffer before it is sized.
                V_A.Delete_range(0, Int32.MaxValue);
                AL4.AL4_object.Object_assign_hard(ref V_R, ((C_File_stream)V_Fi.Obj).Do.M_Size().Obj);
                V_R.Ref_dec_hard();
                int fap2 = 0;
                // fck2 ends up equal to the size itself, so the loop below appends one zero per
                // byte. An empty file leaves the buffer empty.
                int fck2 = C_Long_int.M_To_int(V_R)-1;
                fck2++;
                for (V_I = fap2; V_I < fck2; V_I++){
                    // Counts down the shared activity counter once per iteration and calls
                    // check_long_operation whenever the counter drops below zero.
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        AL4.AL4_system.check_long_operation() ;
                    V_A.Add(0);
                };
                ((C_File_stream)V_Fi.Obj).Do.M_Read_bytes((AL4.FixAByte)AL4.FixAByte.new_FixAByte(Arr_al4_rc, (AL4.ArrayByte)(V_A), 0,  V_A.Count-1));
                // The buffer was pre-sized so the read above could fill indices 0 to Count-1. From
                // here the method emits the array header as the first output line.
                X_Ou.Add("public static byte[] App_icon = new byte[]{  ");
                int fap7 = V_A.Count;
                int fck7 = 0;
                // Counts loop_for_uid_7 down from Count to 1, so V_I = Count - loop_for_uid_7 runs
                // from 0 to Count-1 in ascending order.
                for (int loop_for_uid_7=fap7; loop_for_uid_7>fck7;loop_for_uid_7--){
                    V_I = fap7-loop_for_uid_7;
                    V_Ch = V_A.get_byte(V_I);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        AL4.AL4_system.check_long_operation() ;
                    // Starts a new tab-indented line once the current line passes 70 characters.
                    // With two-digit hex numbers each byte adds 6 characters. The 45-character
                    // header therefore takes 5 bytes, reaching 75, and each tab line then takes 12
                    // bytes, reaching 1 + 72 = 73.
                    if (X_Ou.get_str(X_Ou.Count-1).Length > 70){
                        X_Ou.Add("" + '\t' + "");
                    };
                    V_Num = C_String_functions.M_Hex(V_Ch, 2);
                    X_Ou.set_str(X_Ou.Count-1, (X_Ou.get_str(X_Ou.Count-1) + "0x" + V_Num + ", "));
                };
                // Cuts the end off the last line and then appends the closing brace and semicolon.
                // For an empty file the cut applies to the header line itself.
                X_Ou.set_str(X_Ou.Count-1, ((AL4.AL4_system.Substring(X_Ou.get_str(X_Ou.Count-1), 0, X_Ou.get_str(X_Ou.Count-1).Length - 1 - 2) ) + "};"));
            } catch (OutOfMemoryException Any_exc) {AL4.AL4_system.Any_exception(Any_exc); if (AL4.AL4_system.Recursion_counter > 1) {throw;} else  {return ;}
            } finally {V_Fi.Ref_dec_hard(); V_A.Clear(); V_R.Discard_struct(); AL4.ArrayAny.release_temp_lists(Arr_al4_rc);}
        }
    }
}
