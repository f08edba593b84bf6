/*
 * Reads and writes text files as lists of lines, with the encoding picked by a byte code and a
 * line ending that defaults to CR LF. Each static helper builds a temporary file object, sets its
 * path and perhaps its encoding or line end, calls M_Load or M_Save through the methods object,
 * then releases the object in a finally block. M_Load and M_Save delegate to M_do_Load and
 * M_do_Save, which do the stream work and turn any exception into a false result. The helpers
 * discard that result, so their callers see no failure.
 */
using System;
using System.IO;
using AL4;

namespace AL4_project {
    /// <summary>
    /// Methods for the None and Dummy objects: M_Load and M_Save return false without touching the
    /// disk.
    /// </summary>
    public class Noneclass_C_Text_file : Methods_C_Text_file {
        public Noneclass_C_Text_file(C_Text_file obj_this) : base(obj_this) { }
        public override void Erase() {}
        public override bool M_Load(ArrayStr X_Lines) { return false; }
        public override bool M_Save(ArrayStr X_Lines) { return false; }
    }
    public class Methods_C_Text_file : Methods_AL4_object {
        public C_Text_file THIS { get { return This_obj == null ? C_Text_file.NoneObj_C_Text_file  : (C_Text_file)This_obj; } }
        public Methods_C_Text_file(C_Text_file obj_this) { This_obj = obj_this; }
        public Methods_C_Text_file() { }
        public virtual bool M_Load(ArrayStr X_Lines) {
            bool Result = false;
            // Reads with this object's path and encoding; lines are appended to X_Lines, which
            // this method does not clear.
            Result = C_Text_file.M_do_Load(((C_Text_file)THIS).F_Path,X_Lines,((C_Text_file)THIS).F_Encoding);
            return Result;
        }
        public virtual bool M_Save(ArrayStr X_Lines) {
            bool Result = false;
            // M_Stop_if_test receives the path before anything is written.
            C_System_functions.M_Stop_if_test(((C_Text_file)THIS).F_Path);
            Result = C_Text_file.M_do_Save(((C_Text_file)THIS).F_Path,X_Lines,((C_Text_file)THIS).F_Encoding,((C_Text_file)THIS).F_Line_end);
            return Result;
        }
    }
    public class C_Text_file : AL4_object {
        public static int First_localize_item_C_Text_file;
        public static C_Text_file NoneObj_C_Text_file;
        public static C_Text_file DummyObj_C_Text_file;
        /// <summary>
        /// Encoding code: 0 is the system default, 1 ASCII, 2 UTF-8, 3 UTF-16 little endian, 4
        /// UTF-16 big endian, 5 UTF-7 and 6 UTF-32; any other value leaves the stream's own
        /// default.
        /// </summary>
        public byte F_Encoding;
        public static FixAStr DATA = new FixAStr(new string[] { "" });
        public new C_Text_file Write {
            get { return (C_Text_file)write; }
            set { write = value; }
        }
        public static Ref_obj New() {
            C_Text_file Result = new C_Text_file();
            Result.hard_link = new Ref_obj(Result,0);
            Result.weak_link = new Ref_obj(Result,1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_Text_file Result) {
            Result.F_Path = "";
            Result.F_Encoding = 0;
            // The default line end is CR LF; M_Unix_text_save replaces it with a single LF.
            Result.F_Line_end = "" + '\xd' + '\xa';
        }
        public static void Do_init_fields_not_simple(C_Text_file Result) {}
        public static Ref_obj New_nofields() {
            C_Text_file Result = new C_Text_file();
            Result.hard_link = new Ref_obj(Result,2);
            Result.weak_link = new Ref_obj(Result,1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        public static Ref_obj New_owned(Ref_obj owner) {
            Ref_obj Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        /// <summary>
        /// The None object gets count -1 and routes its writes to the Dummy object, and both
        /// objects use the inert Noneclass methods.
        /// </summary>
        public static void init_class_C_Text_file() {
            NoneObj_C_Text_file = (C_Text_file)New_nofields().Obj;
            NoneObj_C_Text_file.hard_link.Count = -1;
            NoneObj_C_Text_file.Is_NONE_object = true;
            DummyObj_C_Text_file = (C_Text_file)New_nofields().Obj;
            NoneObj_C_Text_file.write = DummyObj_C_Text_file;
            NoneObj_C_Text_file.DO = new Noneclass_C_Text_file(NoneObj_C_Text_file);
            DummyObj_C_Text_file.DO = new Noneclass_C_Text_file(DummyObj_C_Text_file);
        }
        public override AL4_object NONE_base_obj() { return null; }
        public override Ref_obj NONE_obj_instance() { return NoneObj_C_Text_file.hard_link;}
        public Methods_C_Text_file Do { get { return (Methods_C_Text_file)DO; } }
        public string F_Path = "";
        public string F_Line_end = "";
        public C_Text_file() { DO = new Methods_C_Text_file(this); }
        /// <summary>
        /// Clears X_Lines before loading, so a missing or unreadable file leaves it empty, or
        /// holding only the lines read before a failure.
        /// </summary>
        public static void M_From_text_file(ArrayStr X_Lines,string X_Path,byte X_Encoding) {
            Ref_obj F = NoneObj_C_Text_file.hard_link;
            try {
                AL4_object.Object_assign_hard(ref F,C_Text_file.New().Obj);
                ((C_Text_file)F.Obj.write).F_Path = X_Path;
                ((C_Text_file)F.Obj.write).F_Encoding = X_Encoding;
                X_Lines.Clear();
                ((C_Text_file)F.Obj).Do.M_Load(X_Lines);
            } finally {
                F.Ref_dec_hard();
            }
        }
        public static void M_To_text_file(ArrayStr X_Lines,string X_Path,byte X_Encoding) {
            Ref_obj F = NoneObj_C_Text_file.hard_link;
            try {
                AL4_object.Object_assign_hard(ref F,C_Text_file.New().Obj);
                ((C_Text_file)F.Obj.write).F_Path = X_Path;
                ((C_Text_file)F.Obj.write).F_Encoding = X_Encoding;
                ((C_Text_file)F.Obj).Do.M_Save(X_Lines);
            } finally {
                F.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Loads with encoding 0, the value set by Do_init_fields_simple, and clears X_Lines first.
        /// </summary>
        public static void M_Text_load(string X_Path,ArrayStr X_Lines) {
            Ref_obj F = NoneObj_C_Text_file.hard_link;
            try {
                X_Lines.Clear();
                AL4_object.Object_assign_hard(ref F,C_Text_file.New().Obj);
                ((C_Text_file)F.Obj.write).F_Path = X_Path;
                ((C_Text_file)F.Obj).Do.M_Load(X_Lines);
            } finally {
                F.Ref_dec_hard();
            }
        }
        public static void M_Load_text(ArrayStr X_Lines,string X_Path) {
            M_Text_load(X_Path,X_Lines);
        }
        /// <summary>
        /// Returns false for an empty path, a missing file, or any exception while opening or
        /// reading; on success it appends each line, without its terminator, to X_Lines.
        /// </summary>
        public static bool M_do_Load(string X_Path,ArrayStr X_Lines,byte X_Encoding) {
            bool Result = false;
            string S;
            if (X_Path == "") {
                return false;
            }
            try {
                if (!File.Exists(X_Path)) {
                    return false;
                }
                StreamReader F = null;
                System.Text.Encoding E = null;
                byte empty_byte_1 = X_Encoding;
                if (empty_byte_1 == 0) {
                    E = System.Text.Encoding.Default;
                } else if (empty_byte_1 == 1) {
                    E = System.Text.Encoding.ASCII;
                } else if (empty_byte_1 == 2) {
                    E = System.Text.Encoding.UTF8;
                } else if (empty_byte_1 == 3) {
                    E = System.Text.Encoding.Unicode;
                } else if (empty_byte_1 == 4) {
                    E = System.Text.Encoding.BigEndianUnicode;
                } else if (empty_byte_1 == 5) {
                    E = System.Text.Encoding.UTF7;
                } else if (empty_byte_1 == 6) {
                    E = System.Text.Encoding.UTF32;
                }
                // For codes outside 0 to 6 the reader is opened without an explicit encoding.
                if (E == null) {
                    F = new StreamReader(X_Path);
                } else {
                    F = new StreamReader(X_Path,E);
                }
                try {
                    while (!F.EndOfStream) {
                        S = F.ReadLine();
                        X_Lines.Add(S);
                    }
                    Result = true;
                } finally {
                    F.Close();
                }
            } catch {
                Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Saves with encoding 0 and CR LF line ends.
        /// </summary>
        public static void M_Text_save(string X_Path,ArrayStr X_Lines) {
            Ref_obj F = NoneObj_C_Text_file.hard_link;
            try {
                AL4_object.Object_assign_hard(ref F,C_Text_file.New().Obj);
                ((C_Text_file)F.Obj.write).F_Path = X_Path;
                ((C_Text_file)F.Obj).Do.M_Save(X_Lines);
            } finally {
                F.Ref_dec_hard();
            }
        }
        public static void M_Save_to(ArrayStr X_Lines,string X_Path) {
            M_Text_save(X_Path,X_Lines);
        }
        /// <summary>
        /// Encoding 2 maps in M_do_Save to UTF-8 written without a byte order mark.
        /// </summary>
        public static void M_Unicode_save(string X_Path,ArrayStr X_Lines) {
            Ref_obj F = NoneObj_C_Text_file.hard_link;
            try {
                AL4_object.Object_assign_hard(ref F,C_Text_file.New().Obj);
                ((C_Text_file)F.Obj.write).F_Path = X_Path;
                ((C_Text_file)F.Obj.write).F_Encoding = 2;
                ((C_Text_file)F.Obj).Do.M_Save(X_Lines);
            } finally {
                F.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Keeps encoding 0 but ends lines with LF only, which also skips the CR repair in
        /// M_do_Save.
        /// </summary>
        public static void M_Unix_text_save(string X_Path,ArrayStr X_Lines) {
            Ref_obj F = NoneObj_C_Text_file.hard_link;
            try {
                AL4_object.Object_assign_hard(ref F,C_Text_file.New().Obj);
                ((C_Text_file)F.Obj.write).F_Path = X_Path;
                ((C_Text_file)F.Obj.write).F_Line_end = string.Concat('\xa');
                ((C_Text_file)F.Obj).Do.M_Save(X_Lines);
            } finally {
                F.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Creates the target directory if needed, deletes any existing file, then writes each line
        /// followed by X_Line_end. It returns false on any exception, or when the directory is
        /// still missing after the attempt to create it.
        /// </summary>
        public static bool M_do_Save(string X_Path,ArrayStr X_Lines,byte X_Encoding,string X_Line_end) {
            bool Result = false;
            string Dir = "";
            Dir = C_File_path.M_Extract_path(X_Path);
            if (!"".Equals(Dir) && !C_File_path.M_Directory_exists(Dir)) {
                C_File_path.M_Create_dir(Dir);
            }
            // The old file is removed before the writer opens, so a failure to open the writer
            // leaves no file at that path.
            if (C_File_path.M_Exists(X_Path)) {
                C_File_path.M_Delete_file(X_Path);
            }
            try {
                string Dirs = Path.GetDirectoryName(X_Path);
                if (Dirs != "" && !Directory.Exists(Dirs)) {
                    Directory.CreateDirectory(Dirs);
                }
                if (Dirs != "" && !Directory.Exists(Dirs)) {
                    return false;
                }
                System.Text.Encoding E = null;
                byte empty_byte_1 = X_Encoding;
                if (empty_byte_1 == 0) {
                    // The system's default encoding writes no byte order mark; under Mono it is
                    // UTF-8, whose preamble StreamWriter would otherwise write.
                    E = System.Text.Encoding.Default.GetPreamble().Length == 0 ? System.Text.Encoding.Default : new System.Text.UTF8Encoding(false);
                } else if (empty_byte_1 == 1) {
                    E = System.Text.Encoding.ASCII;
                } else if (empty_byte_1 == 2) {
                    // UTF8Encoding(false) writes no byte order mark; M_do_Load reads code 2 with
                    // Encoding.UTF8, which accepts the file either way.
                    E = new System.Text.UTF8Encoding(false);
                } else if (empty_byte_1 == 3) {
                    E = System.Text.Encoding.Unicode;
                } else if (empty_byte_1 == 4) {
                    E = System.Text.Encoding.BigEndianUnicode;
                } else if (empty_byte_1 == 5) {
                    E = System.Text.Encoding.UTF7;
                } else if (empty_byte_1 == 6) {
                    E = System.Text.Encoding.UTF32;
                }
                StreamWriter F;
                if (E == null) {
                    F = new StreamWriter(X_Path,false);
                } else {
                    F = new StreamWriter(X_Path,false,E);
                }
                try {
                    string Ln;
                    int i;
                    for (i = 0;i < X_Lines.Count;i++) {
                        Ln = X_Lines[(int) i];
                        // Unless lines end in a bare LF, each CR inside a line that is not already
                        // followed by LF gets an LF inserted after it, so "a\rb" is written as
                        // "a\r\nb\r\n". Scanning from the end keeps the lower indices valid after
                        // an insertion, and the last character is not examined.
                        if (X_Line_end != "\xa") {
                            int k;
                            for (k = Ln.Length - 2;k >= 0;k--) {
                                if (Ln[k] == '\xd' && Ln[(int) (k + 1)] != '\xa') {
                                    Ln = Ln.Substring(0,k + 1) + '\xa' + Ln.Substring(k + 1);
                                }
                            }
                        }
                        F.Write(Ln + X_Line_end);
                    }
                    Result = true;
                } finally {
                    F.Close();
                }
            } catch {
                Result = false;
            }
            return Result;
        }
    }
}
