// Loads the translations of the compiler's messages (one text file per language and kind of message) into the message table AL4_system.Localize_str; C_NATIVE_Localize_str is its native half, which reads and writes the table itself.
using System;
using AL4;

namespace AL4_project
{
    public class C_Localize_str : AL4_object
    {
        public static int First_localize_item_C_Localize_str = 0;
        public static C_Localize_str NoneObj_C_Localize_str;
        public static C_Localize_str DummyObj_C_Localize_str;
        public static FixAStr DATA = new FixAStr(new string[] { "" });
        // other static fields
        /// <summary>
        /// Folder of the translation files, with a trailing separator; set by M_Set_directory_lang.
        /// </summary>
        public static string Directory_lang = "";
        /// <summary>
        /// Language whose files were loaded last, and for each message of the table whether one of
        /// that language's files gave it a translation.
        /// </summary>
        public static string Localized_language = "";
        public static DynABool Localized_items = new DynABool();
        public C_Localize_str Write
        {
            get { return (C_Localize_str)write; }
            set { write = value; }
        }
        public static Ref_obj New()
        {
            C_Localize_str Result = new C_Localize_str();
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_Localize_str Result)
        {
        }
        public static void Do_init_fields_not_simple(C_Localize_str Result)
        {
        }
        public static Ref_obj New_nofields()
        {
            C_Localize_str Result = new C_Localize_str();
            Result.hard_link = new Ref_obj(Result, 2);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj r = New();
            r.Obj.Owned_by(owner);
            return r;
        }
        public static void init_class_C_Localize_str()
        {
            NoneObj_C_Localize_str = (C_Localize_str)New_nofields().Obj;
            NoneObj_C_Localize_str.hard_link.Count = -1;
            NoneObj_C_Localize_str.Is_NONE_object = true;
            DummyObj_C_Localize_str = (C_Localize_str)New_nofields().Obj;
            NoneObj_C_Localize_str.write = DummyObj_C_Localize_str;
            NoneObj_C_Localize_str.DO = new Noneclass_C_Localize_str(NoneObj_C_Localize_str);
            DummyObj_C_Localize_str.DO = new Noneclass_C_Localize_str(DummyObj_C_Localize_str);
        }
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        public override Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Localize_str.hard_link;
        }
        public Methods_C_Localize_str Do
        {
            get { return (Methods_C_Localize_str)DO; }
        }
        public C_Localize_str()
        {
            DO = new Methods_C_Localize_str(this);
        }
        /// <summary>
        /// Sets the folder where the translation files are looked for (the folder that holds
        /// Compiler_language.cfg).
        /// </summary>
        public static void M_Set_directory_lang(string X_Dir)
        {
            Directory_lang = "";
            if (!"".Equals(X_Dir))
            {
                Directory_lang = C_String_functions.M_Trailing_slash(X_Dir);
            }
        }
        /// <summary>
        /// Path of the translation file of language X_Language for messages of kind X_Kind ("E"
        /// errors, "W" warnings, "M" other messages): e.g. "Russian_E.txt" in the language folder.
        /// </summary>
        public static string M_Path_lang(string X_Language, string X_Kind)
        {
            string Result = "";
            Result = Directory_lang + X_Language + "_" + X_Kind + ".txt";
            return Result;
        }
        /// <summary>
        /// Loads the translations of kind X_Kind for language X_Language into the message table.
        /// Each line of the file is "index=text", index being the number of the message in the
        /// table; empty lines, lines starting with "#" and indices outside the table are skipped.
        /// With X_Allow_save_unlocalized, the messages that no file of the language translated so
        /// far are written as "index=text" lines, in the original text, to "language_unlocalized.txt"
        /// beside them, so that a translator can complete the files.
        /// </summary>
        public static void M_Localize(string X_Language, string X_Kind, bool X_Allow_save_unlocalized)
        {
            DynAStr V_lines = new DynAStr();
            DynAStr V_unlocalized = new DynAStr();
            Ref_obj V_file = C_Text_file.NoneObj_C_Text_file.hard_link;
            string V_line = "";
            string V_path = "";
            long V_eq = 0;
            long V_index = 0;
            long V_count = 0;
            try
            {
                V_count = C_NATIVE_Localize_str.M_Items_count();
                // A new language starts with no message translated.
                if (!X_Language.Equals(Localized_language) || Localized_items.Count != V_count)
                {
                    Localized_language = X_Language;
                    Localized_items.Clear();
                    for (long V_i = 0; V_i < V_count; V_i++)
                    {
                        Localized_items.Add(false);
                    }
                }
                V_path = M_Path_lang(X_Language, X_Kind);
                if (C_File_path.M_Exists(V_path))
                {
                    AL4_object.Object_assign_hard(ref V_file, C_Text_file.New().Obj);
                    ((C_Text_file)V_file.Obj.write).F_Path = V_path;
                    ((C_Text_file)V_file.Obj.write).F_Encoding = 2;
                    ((C_Text_file)V_file.Obj).Do.M_Load(V_lines);
                }
                for (int V_n = V_lines.Count, V_k = 0; V_k < V_n; V_k++)
                {
                    V_line = V_lines.get_str(V_k);
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    if (C_String_functions.M_Starting(C_String_functions.M_Trim(V_line), "#"))
                    {
                        continue;
                    }
                    V_eq = V_line.IndexOf("=");
                    if (V_eq <= 0 || !long.TryParse(C_String_functions.M_Trim(AL4_system.Substring(V_line, 0, (int)V_eq - 1)), out V_index))
                    {
                        continue;
                    }
                    if (V_index < 0 || V_index >= V_count)
                    {
                        continue;
                    }
                    C_NATIVE_Localize_str.M_Set_item(V_index, AL4_system.Substring(V_line, (int)V_eq + 1, V_line.Length - 1));
                    Localized_items.set_bool((int)V_index, true);
                }
                if (!X_Allow_save_unlocalized)
                {
                    return;
                }
                // Item 0 and the first item of each class are empty and need no translation.
                for (long V_i = 0; V_i < V_count; V_i++)
                {
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    if (!Localized_items.get_bool((int)V_i) && !"".Equals(C_NATIVE_Localize_str.M_Get_item(V_i)))
                    {
                        V_unlocalized.Add(AL4_system.Str((double)V_i) + "=" + C_NATIVE_Localize_str.M_Get_item(V_i));
                    }
                }
                V_path = Directory_lang + X_Language + "_unlocalized.txt";
                if (V_unlocalized.Count == 0)
                {
                    C_File_path.M_Delete_file(V_path);
                    return;
                }
                AL4_object.Object_assign_hard(ref V_file, C_Text_file.New().Obj);
                ((C_Text_file)V_file.Obj.write).F_Path = V_path;
                ((C_Text_file)V_file.Obj.write).F_Encoding = 2;
                ((C_Text_file)V_file.Obj).Do.M_Save(V_unlocalized);
            }
            finally
            {
                V_lines.Clear();
                V_unlocalized.Clear();
                V_file.Ref_dec_hard();
            }
        }
    }
    public class Noneclass_C_Localize_str : Methods_C_Localize_str
    {
        public Noneclass_C_Localize_str(C_Localize_str obj_this) : base(obj_this) { }
        public override void Erase() { }
    }
    public class Methods_C_NATIVE_Localize_str : Methods_AL4_object
    {
        public C_NATIVE_Localize_str THIS
        {
            get { return (This_obj == null) ? C_NATIVE_Localize_str.NoneObj_C_NATIVE_Localize_str : (C_NATIVE_Localize_str)This_obj; }
        }
        public Methods_C_NATIVE_Localize_str(C_NATIVE_Localize_str obj_this) { This_obj = obj_this; }
        public Methods_C_NATIVE_Localize_str() { }
    }
    public class C_NATIVE_Localize_str : AL4_object
    {
        public static int First_localize_item_C_NATIVE_Localize_str = 0;
        public static C_NATIVE_Localize_str NoneObj_C_NATIVE_Localize_str;
        public static C_NATIVE_Localize_str DummyObj_C_NATIVE_Localize_str;
        public static FixAStr DATA = new FixAStr(new string[] { "" });
        public C_NATIVE_Localize_str Write
        {
            get { return (C_NATIVE_Localize_str)write; }
            set { write = value; }
        }
        public static Ref_obj New()
        {
            C_NATIVE_Localize_str Result = new C_NATIVE_Localize_str();
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_NATIVE_Localize_str Result)
        {
        }
        public static void Do_init_fields_not_simple(C_NATIVE_Localize_str Result)
        {
        }
        public static Ref_obj New_nofields()
        {
            C_NATIVE_Localize_str Result = new C_NATIVE_Localize_str();
            Result.hard_link = new Ref_obj(Result, 2);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj r = New();
            r.Obj.Owned_by(owner);
            return r;
        }
        public static void init_class_C_NATIVE_Localize_str()
        {
            NoneObj_C_NATIVE_Localize_str = (C_NATIVE_Localize_str)New_nofields().Obj;
            NoneObj_C_NATIVE_Localize_str.hard_link.Count = -1;
            NoneObj_C_NATIVE_Localize_str.Is_NONE_object = true;
            DummyObj_C_NATIVE_Localize_str = (C_NATIVE_Localize_str)New_nofields().Obj;
            NoneObj_C_NATIVE_Localize_str.write = DummyObj_C_NATIVE_Localize_str;
            NoneObj_C_NATIVE_Localize_str.DO = new Noneclass_C_NATIVE_Localize_str(NoneObj_C_NATIVE_Localize_str);
            DummyObj_C_NATIVE_Localize_str.DO = new Noneclass_C_NATIVE_Localize_str(DummyObj_C_NATIVE_Localize_str);
        }
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        public override Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_NATIVE_Localize_str.hard_link;
        }
        public Methods_C_NATIVE_Localize_str Do
        {
            get { return (Methods_C_NATIVE_Localize_str)DO; }
        }
        public C_NATIVE_Localize_str()
        {
            DO = new Methods_C_NATIVE_Localize_str(this);
        }
        /// <summary>
        /// Number of messages in the table AL4_system.Localize_str.
        /// </summary>
        public static long M_Items_count()
        {
            return AL4_system.Localize_str.Length;
        }
        /// <summary>
        /// Message X_I of the table, or "" outside it.
        /// </summary>
        public static string M_Get_item(long X_I)
        {
            if (X_I < 0 || X_I >= AL4_system.Localize_str.Length)
            {
                return "";
            }
            return AL4_system.Localize_str[X_I];
        }
        /// <summary>
        /// Replaces message X_I of the table by X_S; an index outside the table changes nothing.
        /// </summary>
        public static void M_Set_item(long X_I, string X_S)
        {
            if (X_I < 0 || X_I >= AL4_system.Localize_str.Length)
            {
                return;
            }
            AL4_system.Localize_str[X_I] = X_S;
        }
    }
}
