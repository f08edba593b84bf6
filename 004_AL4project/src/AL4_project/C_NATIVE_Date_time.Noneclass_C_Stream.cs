// A repeat of Noneclass_C_Stream, moved here from C_NATIVE_Date_time.cs: the build uses the compiler's generation in 002_AL4project/src/Noneclass_C_Stream.cs.
// This file is left out of the build (see README).
using AL4;

namespace AL4_project {
    /// <summary>
    /// Each override in this method set does nothing and returns a neutral value (0, false or an
    /// empty string), so calls made through it touch no file or buffer.
    /// </summary>
    public class Noneclass_C_Stream : Methods_C_Stream
    {
        public Noneclass_C_Stream(C_Stream obj_this): base(obj_this){}
        /// <summary>
        /// Erase is emptied as well, so erasing through this method set releases nothing.
        /// </summary>
        public override void Erase () {}

        /// <summary>
        /// Size and position both report 0, and M_Set_pos ignores X_New and X_Disp, so the reported
        /// position stays at 0.
        /// </summary>
        public override double M_Size()
        {
          return 0;
        }

        public override double M_Position()
        {
          return 0;
        }

        public override void M_Set_pos(double X_New, byte X_Disp)
        {
          return ;
        }

        /// <summary>
        /// Both end tests report false, and M_Closed below also reports false, so this object never
        /// says it has ended or is closed.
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

        public override bool M_Closed()
        {
          return false;
        }

        /// <summary>
        /// Loading reports failure, and reading and saving report zero bytes; X_Dest and X_Source
        /// are left as they were.
        /// </summary>
        public override bool M_Load_bytes(AL4.ArrayByte X_Dest, int X_Count)
        {
          return false;
        }

        public override int M_Read_bytes(AL4.ArrayByte X_Dest)
        {
          return 0;
        }

        public override int M_Save_bytes(AL4.ArrayByte X_Source)
        {
          return 0;
        }

        /// <summary>
        /// Copying from X_Source is ignored, and the encoding calls below are ignored too, so the
        /// encoding never changes.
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
        /// Both string readers return an empty string whatever X_Len is, including zero or a
        /// negative value.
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

        public override string M_Get_line()
        {
          return "";
        }

        /// <summary>
        /// Both writers report false and write nothing.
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
}
