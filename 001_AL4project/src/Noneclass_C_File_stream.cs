/*
 * Method table for the NONE and Dummy file-stream objects, where every method does nothing. Size
 * and position return the NONE long value, byte operations report 0 or false, M_Ended and M_Closed
 * report false, and erase, close, resize and seek are empty.
 */
using AL4;
namespace AL4_project{ 
    public class Noneclass_C_File_stream : Methods_C_File_stream{
        public Noneclass_C_File_stream(C_File_stream obj_this) : base(obj_this){
        }
        public override void Erase(){
        }
        public override Ref_obj M_Size(){
            return C_Long_int.St_long.NoneObj_St_long.hard_link;
        }
        public override void M_Set_size(Ref_obj  X_New_size){
        }
        public override Ref_obj M_Position(){
            return C_Long_int.St_long.NoneObj_St_long.hard_link;
        }
        public override void M_Set_pos(Ref_obj  X_New, byte X_Disp){
        }
        public override bool M_Ended(){
	     return false;
        }
        public override void M_Close(){
        }
        public override bool M_Closed(){
            return false;
        }
        public override bool M_Load_bytes(ArrayByte X_Dest, int X_Count){
	     return false;
        }
        public override int M_Read_bytes(ArrayByte X_Dest){
            return 0;
        }
        public override int M_Save_bytes(ArrayByte X_Source){
        	return 0;
	}
    }
}
