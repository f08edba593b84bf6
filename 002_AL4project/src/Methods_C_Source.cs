/*
 * Loads one class's source text into a fresh parser, using the three flags of the C_Source object
 * this dispatcher serves. M_Load points the compiler's current class at the class being loaded and
 * restores the previous value in finally. As a result, code called during loading sees that class,
 * and the caller's value returns even if loading throws. THIS falls back to the NONE source object
 * when no instance is bound.
 */
using System;
using AL4;

namespace AL4_project
{ /* C_Source_methods */

public class Methods_C_Source : AL4.Methods_AL4_object
{
    public C_Source THIS
    {
        get {
            // A null This_obj yields the shared NONE object; before init_class_C_Source has run,
            // this returns null instead.
            if (This_obj == null) return C_Source.NoneObj_C_Source; else return (C_Source)This_obj;
        }
    }
    public Methods_C_Source(C_Source obj_this)
    {
        This_obj = obj_this;
    }
    public Methods_C_Source() {}

    public virtual void M_Load(AL4.Ref_obj X_Class,AL4.Ref_obj X_C) /* base */
    {
        byte V_encoding_id = 0;
        long V_len = 0;
        AL4.Ref_obj V_old_class = C_Type.NoneObj_C_Type.hard_link;
        AL4.AL4_object.Object_assign_hard(ref V_old_class,((C_Compiler)X_C.Obj).F_Current_class.Obj);
        try
        {
            AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)X_C.Obj.write).F_Current_class,X_Class.Obj);
            if ( ((C_Compiler)X_C.Obj).F_Verbose2 )
            {
                AL4.AL4_system.Write("loading (" + AL4.AL4_system.Str(((C_Source)THIS.hard_link.Obj).F_Check_len) + ")...");
            }
            // Each load replaces the class's parser with a new one, and the parser keeps only weak
            // links back to the compiler and the class.
            AL4.AL4_object.Object_assign_hard(ref ((C_Type)X_Class.Obj.write).F_Parse,C_Parser.New().Obj);
            AL4.AL4_object.Object_assign_weak(ref ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj.write).F_Compiler_,X_C.Obj);
            AL4.AL4_object.Object_assign_weak(ref ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj.write).F_Class_,X_Class.Obj);
            ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj.write).F_Warning_80 = ((C_Compiler)X_C.Obj).F_Warning_80;
            // When the class path is empty, the parser's full path is left as it was.
            if ( !( "".Equals(((C_Type)X_Class.Obj).F_Path) ) ) ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj.write).F_Full_path = ((C_Type)X_Class.Obj).F_Path;
            // Encoding id is 1 when F_Encoding_ascii is set, otherwise 2, and it is passed
            // unchanged to M_Fast_load_text.
            if ( ((C_Source)THIS.hard_link.Obj).F_Encoding_ascii ) V_encoding_id = 1; else V_encoding_id = 2;
            C_Load_source.M_Fast_load_text(((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj).F_Source,((C_Type)X_Class.Obj).F_Path,V_encoding_id);
            // V_len stays 0 unless comments are removed; otherwise it holds what M_Remove_comments
            // returns, and that value is handed to M_Check_lines_len.
            if ( ((C_Source)THIS.hard_link.Obj).F_Remove_comments ) V_len = ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj).Do.M_Remove_comments();
            if ( ((C_Source)THIS.hard_link.Obj).F_Check_len )
            {
                if ( ((C_Compiler)X_C.Obj).F_Verbose2 ) AL4.AL4_system.Write("loaded, checking...");
                // The line check saves and restores the current class again around itself, so
                // F_Current_class is left as the check found it.
                AL4.Ref_obj V_old_class2 = C_Type.NoneObj_C_Type.hard_link;
                AL4.AL4_object.Object_assign_hard(ref V_old_class2,((C_Compiler)X_C.Obj).F_Current_class.Obj);
                try
                {
                    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)X_C.Obj.write).F_Current_class,X_Class.Obj);
                    ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj).Do.M_Check_lines_len(V_len);
                }
                finally
                {
                    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)X_C.Obj.write).F_Current_class,V_old_class2.Obj);
                }
            }
        }
        finally
        {
            AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)X_C.Obj.write).F_Current_class,V_old_class.Obj);
        }
    }
}

} /* namespace */
