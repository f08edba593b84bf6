/*
 * Do-nothing dispatcher for NONE stream objects. Every write, seek, rewind, close, copy and
 * encoding call is ignored. Reads return 0, false or an empty string, and size and position both
 * return the shared NONE long object. No call changes any state, so repeated calls give the same
 * results.
 */
using AL4;

namespace AL4_project
{ /* C_Stream_methods */
 
public class Noneclass_C_Stream : Methods_C_Stream
{
    public Noneclass_C_Stream(C_Stream obj_this) : base(obj_this) {}

    public override void Erase() {}
    public override AL4.Ref_obj M_Size()
    {
        // Size and position hand back the same shared NONE long object on every call, never a
        // newly built value.
        return C_Long_int.St_long.NoneObj_St_long.hard_link;
    }
    public override AL4.Ref_obj M_Position()
    {
        return C_Long_int.St_long.NoneObj_St_long.hard_link;
    }
    public override void M_Set_pos(AL4.Ref_obj X_New,byte X_Disp) {}
    public override void M_Rewind() {}
    public override bool M_Ended()
    {
        // Reports not ended, and M_Closed also reports false, so a NONE stream looks open while
        // yielding no data.
        return false;
    }
    public override bool M_ended_wo_line_buf()
    {
        return false;
    }
    public override void M_Close() {}
    public override bool M_Closed()
    {
        return false;
    }
    public override bool M_Load_bytes(AL4.ArrayByte X_Dest,int X_Count)
    {
        // Loading reports false and the read and save counts are 0, so a caller checking them sees
        // nothing transferred.
        return false;
    }
    public override int M_Read_bytes(AL4.ArrayByte X_Dest)
    {
        return 0;
    }
    public override byte M_Read_byte()
    {
        return 0;
    }
    public override int M_Read_word()
    {
        return 0;
    }
    public override int M_Read_dword()
    {
        return 0;
    }
    public override int M_Save_bytes(AL4.ArrayByte X_Source)
    {
        return 0;
    }
    public override void M_Write_byte(byte X_B) {}
    public override void M_Write_int(int X_Value) {}
    public override void M_Write_double(double X_D) {}
    public override void M_Copy_stream(AL4.Ref_obj X_Source) {}
    public override void M_Copy_part_of_stream(AL4.Ref_obj X_Source,AL4.Ref_obj X_Len) {}
    public override void M_Set_encoding(byte X_Value) {}
    public override void M_Detect_encoding() {}
    public override void M_auto_detect_encoding() {}
    public override string M_Get_string(int X_Len)
    {
        return "";
    }
    public override string M_get_string_LOCAL(int X_Len)
    {
        return "";
    }
    public override void M_append_buffer_utf8(AL4.ArrayByte X_Buffer) {}
    public override string M_Get_line()
    {
        return "";
    }
    public override string M_do_get_line()
    {
        return "";
    }
    public override void M_Write(string X_S) {}
    /// <summary>
    /// String and line writes report false, while M_Write, which returns nothing, silently drops
    /// its text.
    /// </summary>
    public override bool M_Write_string(string X_S)
    {
        return false;
    }
    public override bool M_Write_line(string X_S)
    {
        return false;
    }
    public override void M_Write_bom() {}
}

} /* namespace */
