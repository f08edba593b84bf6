/*
 * Provides static helpers and name tables for basic values: M_As_byte narrows an int to a byte,
 * and M_As_char turns a byte into a one-character string. Names_E_bool and Names_byte give quoted
 * display names indexed by value. The class follows the same object pattern as the other AL4
 * classes: New, New_nofields and init_class_C_Basic_types build live, bare and None/Dummy objects.
 * It has no instance fields to initialise.
 */
using System;

namespace AL4_project
{
    public class C_Basic_types : AL4.AL4_object
    {
        public static int First_localize_item_C_Basic_types = 0;
        public static C_Basic_types NoneObj_C_Basic_types;
        public static C_Basic_types DummyObj_C_Basic_types;
        /// <summary>
        /// Indexed by the boolean enum value, 0 or 1.
        /// </summary>
        public static string[] Names_E_bool = {"'FALSE'","'TRUE'"};
        /// <summary>
        /// Holds one entry per byte value, so a byte can be used directly as the index.
        /// </summary>
        public static string[] Names_byte = {"'00'","'01'","'02'","'03'","'04'","'05'","'06'","'07'","'08'","'09'","'0A'","'0B'","'0C'","'0D'","'0E'","'0F'","'10'","'11'","'12'","'13'","'14'","'15'","'16'","'17'","'18'","'19'","'1A'","'1B'","'1C'","'1D'","'1E'","'1F'","'20'","'21'","'22'","'23'","'24'","'25'","'26'","'27'","'28'","'29'","'2A'","'2B'","'2C'","'2D'","'2E'","'2F'","'30'","'31'","'32'","'33'","'34'","'35'","'36'","'37'","'38'","'39'","'3A'","'3B'","'3C'","'3D'","'3E'","'3F'","'40'","'41'","'42'","'43'","'44'","'45'","'46'","'47'","'48'","'49'","'4A'","'4B'","'4C'","'4D'","'4E'","'4F'","'50'","'51'","'52'","'53'","'54'","'55'","'56'","'57'","'58'","'59'","'5A'","'5B'","'5C'","'5D'","'5E'","'5F'","'60'","'61'","'62'","'63'","'64'","'65'","'66'","'67'","'68'","'69'","'6A'","'6B'","'6C'","'6D'","'6E'","'6F'","'70'","'71'","'72'","'73'","'74'","'75'","'76'","'77'","'78'","'79'","'7A'","'7B'","'7C'","'7D'","'7E'","'7F'","'80'","'81'","'82'","'83'","'84'","'85'","'86'","'87'","'88'","'89'","'8A'","'8B'","'8C'","'8D'","'8E'","'8F'","'90'","'91'","'92'","'93'","'94'","'95'","'96'","'97'","'98'","'99'","'9A'","'9B'","'9C'","'9D'","'9E'","'9F'","'A0'","'A1'","'A2'","'A3'","'A4'","'A5'","'A6'","'A7'","'A8'","'A9'","'AA'","'AB'","'AC'","'AD'","'AE'","'AF'","'B0'","'B1'","'B2'","'B3'","'B4'","'B5'","'B6'","'B7'","'B8'","'B9'","'BA'","'BB'","'BC'","'BD'","'BE'","'BF'","'C0'","'C1'","'C2'","'C3'","'C4'","'C5'","'C6'","'C7'","'C8'","'C9'","'CA'","'CB'","'CC'","'CD'","'CE'","'CF'","'D0'","'D1'","'D2'","'D3'","'D4'","'D5'","'D6'","'D7'","'D8'","'D9'","'DA'","'DB'","'DC'","'DD'","'DE'","'DF'","'E0'","'E1'","'E2'","'E3'","'E4'","'E5'","'E6'","'E7'","'E8'","'E9'","'EA'","'EB'","'EC'","'ED'","'EE'","'EF'","'F0'","'F1'","'F2'","'F3'","'F4'","'F5'","'F6'","'F7'","'F8'","'F9'","'FA'","'FB'","'FC'","'FD'","'FE'","'FF'"};
        public static new AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});

        public new C_Basic_types Write
        {
            get {return (C_Basic_types)write;}
            set {write = (C_Basic_types)value;}
        }
        /// <summary>
        /// Builds a live object whose DO method set points back at it. Both field initialisers are
        /// empty here.
        /// </summary>
        public new static AL4.Ref_obj New()
        {
            C_Basic_types Result = new C_Basic_types() ;
            Result.hard_link = new AL4.Ref_obj(Result, 0);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_Basic_types Result)
        {
            return;
        }
        public static void Do_init_fields_not_simple(C_Basic_types Result)
        {
            return;
        }

        /// <summary>
        /// Bare variant used by init_class_C_Basic_types. It skips field setup and builds its hard
        /// link with 2 where New passes 0.
        /// </summary>
        public static new AL4.Ref_obj New_nofields()
        {
            C_Basic_types Result = new C_Basic_types() ;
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
        /// <summary>
        /// Must run before NoneObj_C_Basic_types is used, including through
        /// Methods_C_Basic_types.THIS on an unbound method set. It marks the None object, redirects
        /// its write to the Dummy, and gives both an Erase that does nothing.
        /// </summary>
        public static new void init_class_C_Basic_types()
        {
            NoneObj_C_Basic_types = (C_Basic_types)New_nofields().Obj;
            NoneObj_C_Basic_types.hard_link.Count = -1;
            NoneObj_C_Basic_types.Is_NONE_object = true;
            DummyObj_C_Basic_types = (C_Basic_types)New_nofields().Obj;
            NoneObj_C_Basic_types.write = DummyObj_C_Basic_types;
            NoneObj_C_Basic_types.DO = new Noneclass_C_Basic_types(NoneObj_C_Basic_types);
            DummyObj_C_Basic_types.DO = new Noneclass_C_Basic_types(DummyObj_C_Basic_types);
        }
        /// <summary>
        /// Returns null because the class derives straight from AL4_object and has no base None
        /// object.
        /// </summary>
        public override AL4.AL4_object NONE_base_obj()
        {
            return null ;
        }
        public override AL4.Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Basic_types.hard_link ;
        }
        public new Methods_C_Basic_types Do
        {
            get {return (Methods_C_Basic_types)DO;}
        }
        public C_Basic_types()
        {
            DO = new Methods_C_Basic_types(this);
        }
        /// <summary>
        /// In the default unchecked context the cast keeps only the low 8 bits, so 300 gives 44 and
        /// -1 gives 255.
        /// </summary>
        public static Byte M_As_byte(int X_Value)
        {
            return (Byte)(X_Value);
        }
        /// <summary>
        /// Uses the byte as a character code in the range 0 to 255, so 65 gives "A".
        /// </summary>
        public static string M_As_char(Byte X_B)
        {
            return "" + (char)(X_B) + "";
        }
    }
}
