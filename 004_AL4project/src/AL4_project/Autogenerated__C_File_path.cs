/*
 * Wraps file-system work as static methods of an AL4 object class: existence tests, delete, rename
 * and move, copy, directory listings with per-entry attributes and times, and string helpers that
 * split a path or change its extension. In test mode, delete and rename call AL4_system.STOP when
 * a path lacks "test", and copy hands both paths to M_Stop_if_test. Most I/O calls swallow their
 * errors, so a failure shows only as nothing having changed. The instance side builds objects with
 * hard and weak Ref_obj links, and init_class_C_File_path must run before NONE_obj_instance is
 * used. Each static method counts its calls in its matching CNT_ field.
 */
using System;
using System.Collections.Generic;
#pragma warning disable
namespace AL4_project {
   public class C_File_path: AL4.AL4_object {
      /// <summary>
      /// Shared NONE object, filled by init_class_C_File_path and null until then;
      /// NONE_obj_instance dereferences it.
      /// </summary>
      public static C_File_path NoneObj_C_File_path = null;
      public static C_File_path DummyObj_C_File_path = null;
      /// <summary>
      /// Typed view of the inherited write field; New points it at the object itself, while the
      /// NONE object's points at DummyObj_C_File_path.
      /// </summary>
      public C_File_path Write {
         get => (C_File_path) write;
         set => write = value;
      }
      /// <summary>
      /// Builds a full instance: hard link made with 0, weak link with 1, Write pointing at itself,
      /// then field initialisation; callers get the hard link, not the object.
      /// </summary>
      public static AL4.Ref_obj New() {
         C_File_path Result = new C_File_path();
         Result.hard_link = new AL4.Ref_obj(Result, 0);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         Do_init_fields(Result);
         return Result.hard_link;
      }
      /// <summary>
      /// Has an empty body, so New and New_nofields differ here only in the hard link's second
      /// argument.
      /// </summary>
      public static void Do_init_fields(C_File_path Result) {}
      /// <summary>
      /// Same as New but with 2 for the hard link and no Do_init_fields call; used to build the
      /// NONE and dummy objects.
      /// </summary>
      public static AL4.Ref_obj New_nofields() {
         C_File_path Result = new C_File_path();
         Result.hard_link = new AL4.Ref_obj(Result, 2);
         Result.weak_link = new AL4.Ref_obj(Result, 1);
         Result.Write = Result;
         return Result.hard_link;
      }
      /// <summary>
      /// Creates through New, then registers the new object with owner before returning its hard
      /// link.
      /// </summary>
      public static AL4.Ref_obj New_owned(AL4.Ref_obj owner) {
         AL4.Ref_obj W = New();
         W.Obj.Owned_by(owner);
         return W;
      }
      /// <summary>
      /// Both special objects get Noneclass_C_File_path method tables, whose Erase does nothing.
      /// Only the NONE object is flagged Is_NONE_object, and its write goes to the dummy rather
      /// than to itself.
      /// </summary>
      public static void init_class_C_File_path() {
         NoneObj_C_File_path = (C_File_path) New_nofields().Obj;
         NoneObj_C_File_path.Is_NONE_object = true;
         DummyObj_C_File_path = (C_File_path) New_nofields().Obj;
         NoneObj_C_File_path.write = DummyObj_C_File_path;
         NoneObj_C_File_path.DO = new Noneclass_C_File_path(NoneObj_C_File_path);
         DummyObj_C_File_path.DO = new Noneclass_C_File_path(DummyObj_C_File_path);
      }
      public override AL4.AL4_object NONE_base_obj() {
         return null;
      }
      /// <summary>
      /// Throws if init_class_C_File_path has not run yet, because NoneObj_C_File_path is still
      /// null.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() {
         return NoneObj_C_File_path.hard_link;
      }
      public Methods_C_File_path Do => (Methods_C_File_path) DO;
      /// <summary>
      /// Every instance gets a Methods_C_File_path table through DO; the Do property casts it back
      /// to that type.
      /// </summary>
      public C_File_path() {
         DO = new Methods_C_File_path(this);
      }
      public static string[] Names_E_file_attr;
      /// <summary>
      /// Result record of M_Detailed_catalog and M_File_info; times hold OLE Automation date
      /// numbers written to f_DT.
      /// </summary>
      public struct R_file_info {
         public AL4.FixABool f_Attrib;
         public double f_Size;
         public C_Date_time.R_date_time f_Creation;
         public C_Date_time.R_date_time f_Modified;
         public C_Date_time.R_date_time f_Accessed;
         /// <summary>
         /// x is unused and only lets the struct have an explicit constructor. f_Attrib is built
         /// with 9, matching the nine names in Names_E_file_attr and the nine flags the listing
         /// methods set.
         /// </summary>
         public R_file_info(int x) {
            f_Attrib = new AL4.FixABool(9);
            f_Size = 0;
            f_Creation = default(C_Date_time.R_date_time);
            f_Modified = default(C_Date_time.R_date_time);
            f_Accessed = default(C_Date_time.R_date_time);
         }
      }
      public static AL4.FixAStr DATA = new AL4.FixAStr(new string[] {""});
      public static int CNT_M_Exists = 0;
      /// <summary>
      /// Whitespace-only or empty paths give false. If File.Exists misses, the path is lowercased
      /// and compared with each lowercased entry GetFiles returns for its directory part. Any
      /// exception there, such as a path with no directory part, is swallowed and gives false.
      /// </summary>
      static public bool M_Exists(string X_Path) {
         CNT_M_Exists++;
         bool M_Exists_result = false;
         if (C_String_functions.M_Trim(X_Path).Equals("")) {
            return M_Exists_result;
         }
         if (System.IO.File.Exists(X_Path)) {
            M_Exists_result = true;
            return M_Exists_result;
         }
         try {
            string[] X_Files = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(X_Path));
            X_Path = X_Path.ToLower();
            for (int I = X_Files.Length - 1; I >= 0; I-- ) {
               string File_exists_tmp1 = X_Files[I].ToLower();
               if (File_exists_tmp1 == X_Path) {
                  M_Exists_result = true;
                  return M_Exists_result;
               }
            }
         } catch { }
         M_Exists_result = false;
         return M_Exists_result;
      }
      public static int CNT_M_Delete_file = 0;
      /// <summary>
      /// Returns quietly when M_Exists finds nothing. In test mode STOP is called unless the
      /// lowercased path contains "test"; only then does M_delete run.
      /// </summary>
      static public void M_Delete_file(string X_Path) {
         CNT_M_Delete_file++;
         if (!M_Exists(X_Path)) {
            return;
         }
         if (C_System_functions.M_TEST()) {
            if (!C_String_functions.M_Lower(X_Path).Contains("test")) {
               AL4.AL4_system.STOP("In test mode, only TEST files can be deleted");
            }
         }
         M_delete(X_Path);
      }
      public static int CNT_M_delete = 0;
      /// <summary>
      /// Deletes without any checks and swallows every exception, so a locked or missing file is
      /// left as it was.
      /// </summary>
      static public void M_delete(string X_Path) {
         CNT_M_delete++;
         try {
            System.IO.File.Delete(X_Path);
         } catch { }
      }
      public static int CNT_M_Rename = 0;
      /// <summary>
      /// Both the source and the new path must contain "test" in test mode; one passing is not
      /// enough.
      /// </summary>
      static public void M_Rename(string X_Path, string X_New) {
         CNT_M_Rename++;
         if (!M_Exists(X_Path)) {
            return;
         }
         if (C_System_functions.M_TEST()) {
            if (!C_String_functions.M_Lower(X_Path).Contains("test") || !C_String_functions.M_Lower(X_New).Contains("test")) {
               AL4.AL4_system.STOP("In TEST mode only TEST files can be renamed and only to TEST places");
            }
         }
         M_rename_file(X_Path, X_New);
      }
      public static int CNT_M_rename_file = 0;
      static public void M_rename_file(string X_Path, string X_New) {
         CNT_M_rename_file++;
         try {
            if (!System.IO.File.Exists(X_Path)) {
               return;
            }
            // File.Move throws when the target already exists, so any old target that is not the
            // source itself is deleted first. All errors are swallowed, so a failed rename leaves
            // no sign beyond the file staying where it was.
            if (System.IO.File.Exists(X_New) && !string.Equals(System.IO.Path.GetFullPath(X_Path), System.IO.Path.GetFullPath(X_New), StringComparison.OrdinalIgnoreCase)) {
               System.IO.File.Delete(X_New);
            }
            if (System.IO.File.Exists(X_Path)) {
               System.IO.File.Move(X_Path, X_New);
            }
         } catch { }
      }
      public static int CNT_M_Move_file = 0;
      /// <summary>
      /// Only a counted alias of M_Rename, so it has the same test-mode rule and silent failure.
      /// </summary>
      static public void M_Move_file(string X_Path, string X_New) {
         CNT_M_Move_file++;
         M_Rename(X_Path, X_New);
      }
      public static int CNT_M_Copy_file = 0;
      /// <summary>
      /// Skipped when the source is missing or the destination's folder does not exist.
      /// M_Extract_path gives "" for a bare name such as "a.txt", and Directory.Exists("") is
      /// false, so such a destination is never copied to.
      /// </summary>
      static public void M_Copy_file(string X_S, string X_D) {
         CNT_M_Copy_file++;
         if (!M_Exists(X_S)) {
            return;
         }
         if (!M_Directory_exists(M_Extract_path(X_D))) {
            return;
         }
         C_System_functions.M_Stop_if_test(X_S);
         C_System_functions.M_Stop_if_test(X_D);
         M_do_copy_file(X_S, X_D);
      }
      public static int CNT_M_do_copy_file = 0;
      /// <summary>
      /// Returns early when both paths resolve to the same full path, compared case-insensitively;
      /// otherwise deleting the destination would remove the source. The destination is deleted
      /// first because File.Copy without overwrite throws on an existing target.
      /// </summary>
      static public void M_do_copy_file(string X_S, string X_D) {
         CNT_M_do_copy_file++;
         try {
            if (string.Equals(System.IO.Path.GetFullPath(X_S), System.IO.Path.GetFullPath(X_D), StringComparison.OrdinalIgnoreCase)) {
               return;
            }
            System.IO.File.Delete(X_D);
            System.IO.File.Copy(X_S, X_D);
         } catch { }
      }
      public static int CNT_M_Directory_exists = 0;
      /// <summary>
      /// A plain wrapper over Directory.Exists; a file path gives false.
      /// </summary>
      static public bool M_Directory_exists(string X_Path) {
         CNT_M_Directory_exists++;
         bool M_Directory_exists_result = false;
         M_Directory_exists_result = System.IO.Directory.Exists(X_Path);
         return M_Directory_exists_result;
      }
      public static int CNT_M_Create_dir = 0;
      /// <summary>
      /// Unlike the other methods it has no try block, so CreateDirectory errors reach the caller.
      /// </summary>
      static public void M_Create_dir(string X_Path) {
         CNT_M_Create_dir++;
         System.IO.Directory.CreateDirectory(X_Path);
      }
      public static int CNT_M_Catalog = 0;
      /// <summary>
      /// X_Cat is cleared first, so a missing folder leaves it empty. Subfolders come first, each
      /// ending in a backslash, then files, names only. Errors go to Any_exception.
      /// </summary>
      static public void M_Catalog(string X_Dir, AL4.ArrayStr X_Cat) {
         CNT_M_Catalog++;
         try {
            X_Cat.Clear();
            if (!System.IO.Directory.Exists(X_Dir)) {
               return;
            }
            var direxs = System.IO.Directory.GetDirectories(X_Dir);
            var files = System.IO.Directory.GetFiles(X_Dir, "*.*", System.IO.SearchOption.TopDirectoryOnly);
            foreach (var file in direxs) {
               X_Cat.Add(System.IO.Path.GetFileName(file) + @"\");
            }
            foreach (var file in files) {
               X_Cat.Add(System.IO.Path.GetFileName(file));
            }
         }
         catch (Exception CfpE) {
            AL4.AL4_system.Any_exception(CfpE);
         }
      }
      public static int CNT_M_Detailed_catalog = 0;
      /// <summary>
      /// X_Cat and X_Det are filled in step, so index i of each describes the same entry: folders
      /// first, then files. Both lists are cleared even when X_Dir is empty.
      /// </summary>
      static public void M_Detailed_catalog(string X_Dir, AL4.ArrayStr X_Cat, AL4.ArrayRec<R_file_info> X_Det) {
         CNT_M_Detailed_catalog++;
         X_Cat.Clear();
         X_Det.Clear();
         if (X_Dir.Equals("")) {
            return;
         }
         try {
            if (X_Dir == "") {
               return;
            }
            // One trailing backslash, unless it follows a drive colon, is removed before the
            // DirectoryInfo is built.
            if (X_Dir[X_Dir.Length - 1] == '\\' && !X_Dir.EndsWith(@":\")) {
               X_Dir = X_Dir.Substring(0, X_Dir.Length - 1);
            }
            System.IO.DirectoryInfo X_Fold = new System.IO.DirectoryInfo(X_Dir);
            var direxs = X_Fold.GetDirectories();
            X_Dir = X_Dir + '\\';
            var files = X_Fold.GetFiles();
            List<System.IO.FileSystemInfo> fsinfs = new List<System.IO.FileSystemInfo>();
            foreach (var direx in direxs) {
               fsinfs.Add(direx);
            }
            foreach (var file in files) {
               fsinfs.Add(file);
            }
            // Each flag is true when its bit is set in Attributes. For example, a read-only hidden
            // file sets only the Readonly_ and Hidden_ slots.
            for (int I = 0; I < fsinfs.Count; I++) {
               R_file_info TMP = new R_file_info(0);
               System.IO.FileAttributes Att;
               Att = fsinfs[I].Attributes;
               TMP.f_Attrib[(int)Enm_E_file_attr.Readonly_] = !((Att & System.IO.FileAttributes.ReadOnly) == 0);
               TMP.f_Attrib[(int)Enm_E_file_attr.Hidden_] = !((Att & System.IO.FileAttributes.Hidden) == 0);
               TMP.f_Attrib[(int)Enm_E_file_attr.System_] = !((Att & System.IO.FileAttributes.System) == 0);
               TMP.f_Attrib[(int)Enm_E_file_attr.Directory_] = !((Att & System.IO.FileAttributes.Directory) == 0);
               TMP.f_Attrib[(int)Enm_E_file_attr.Archive_] = !((Att & System.IO.FileAttributes.Archive) == 0);
               TMP.f_Attrib[(int)Enm_E_file_attr.Normal_] = !((Att & System.IO.FileAttributes.Normal) == 0);
               TMP.f_Attrib[(int)Enm_E_file_attr.Temporary_] = !((Att & System.IO.FileAttributes.Temporary) == 0);
               TMP.f_Attrib[(int)Enm_E_file_attr.Compressed_] = !((Att & System.IO.FileAttributes.Compressed) == 0);
               TMP.f_Attrib[(int)Enm_E_file_attr.Offline_] = !((Att & System.IO.FileAttributes.Offline) == 0);
               X_Cat.Add(fsinfs[I].Name + ((Att & System.IO.FileAttributes.Directory) != 0 ? @"\" : ""));
               TMP.f_Size = 0;
               // Folders keep size 0; only FileInfo entries have a Length, which is why the cast
               // is guarded by the Directory bit.
               if ((Att & System.IO.FileAttributes.Directory) == 0) {
                  TMP.f_Size = ((System.IO.FileInfo) fsinfs[I]).Length;
               }
               TMP.f_Creation.f_DT = fsinfs[I].CreationTime.ToOADate();
               TMP.f_Modified.f_DT = fsinfs[I].LastWriteTime.ToOADate();
               TMP.f_Accessed.f_DT = fsinfs[I].LastAccessTime.ToOADate();
               X_Det.Add(TMP);
            }
         }
         catch (Exception CfpE) {
            AL4.AL4_system.Any_exception(CfpE);
         }
      }
      public static int CNT_M_File_info = 0;
      /// <summary>
      /// An empty path returns the default record with every flag false. There is no try block
      /// here, so FileInfo errors reach the caller. A folder path gives the Directory flag and size
      /// 0.
      /// </summary>
      static public R_file_info M_File_info(string X_Path) {
         CNT_M_File_info++;
         R_file_info M_File_info_result = new R_file_info(0);
         if (X_Path.Equals("")) {
            return M_File_info_result;
         }
         System.IO.FileInfo FF = new System.IO.FileInfo(X_Path);
         System.IO.FileAttributes Att;
         Att = FF.Attributes;
         M_File_info_result.f_Attrib[(int)Enm_E_file_attr.Readonly_] = !((Att & System.IO.FileAttributes.ReadOnly) == 0);
         M_File_info_result.f_Attrib[(int)Enm_E_file_attr.Hidden_] = !((Att & System.IO.FileAttributes.Hidden) == 0);
         M_File_info_result.f_Attrib[(int)Enm_E_file_attr.System_] = !((Att & System.IO.FileAttributes.System) == 0);
         M_File_info_result.f_Attrib[(int)Enm_E_file_attr.Directory_] = !((Att & System.IO.FileAttributes.Directory) == 0);
         M_File_info_result.f_Attrib[(int)Enm_E_file_attr.Archive_] = !((Att & System.IO.FileAttributes.Archive) == 0);
         M_File_info_result.f_Attrib[(int)Enm_E_file_attr.Normal_] = !((Att & System.IO.FileAttributes.Normal) == 0);
         M_File_info_result.f_Attrib[(int)Enm_E_file_attr.Temporary_] = !((Att & System.IO.FileAttributes.Temporary) == 0);
         M_File_info_result.f_Attrib[(int)Enm_E_file_attr.Compressed_] = !((Att & System.IO.FileAttributes.Compressed) == 0);
         M_File_info_result.f_Attrib[(int)Enm_E_file_attr.Offline_] = !((Att & System.IO.FileAttributes.Offline) == 0);
         M_File_info_result.f_Size = 0;
         if ((Att & System.IO.FileAttributes.Directory) == 0) {
            M_File_info_result.f_Size = FF.Length;
         }
         M_File_info_result.f_Creation.f_DT = FF.CreationTime.ToOADate();
         M_File_info_result.f_Modified.f_DT = FF.LastWriteTime.ToOADate();
         M_File_info_result.f_Accessed.f_DT = FF.LastAccessTime.ToOADate();
         return M_File_info_result;
      }
      public static int CNT_M_Change_ext = 0;
      /// <summary>
      /// Scans from the end; whichever is met first, a dot or a separator, decides. The new
      /// extension should carry its own dot. "dir\a.txt" with ".csv" finds the dot at index 5 and
      /// keeps indices 0 to 4, giving "dir\a.csv". "dir.x\a" meets the backslash first and gives
      /// "dir.x\a.csv".
      /// </summary>
      static public String M_Change_ext(string X_Path, string X_New_ex) {
         CNT_M_Change_ext++;
         string M_Change_ext_result = "";
         int I = 0;
         for (I = X_Path.Length - 1; I > 0 - 1; I-- ) {
            // The shared activity counter is decremented on every character, and
            // check_long_operation runs once it goes negative; the two other scanners below do the
            // same.
            if (--AL4.AL4_system.global_activity_counter < 0) {
               AL4.AL4_system.check_long_operation();
            }
            switch (AL4.AL4_system.Single_symbol(X_Path, I)) {
               case "." : M_Change_ext_result = AL4.AL4_system.Substring(X_Path, 0, I - 1) + X_New_ex;
               return M_Change_ext_result;
               case @"\" :
               case "/" : M_Change_ext_result = X_Path + X_New_ex;
               return M_Change_ext_result;
            }
         }
         // Reached with no dot or separator, or with an empty path, which returns X_New_ex alone.
         M_Change_ext_result = X_Path + X_New_ex;
         return M_Change_ext_result;
      }
      public static int CNT_M_Extract_path = 0;
      /// <summary>
      /// Returns everything up to and including the last ':', '\' or '/'. For example, "C:\d\f.txt"
      /// gives "C:\d\", and a bare name gives "".
      /// </summary>
      static public String M_Extract_path(string X_Path) {
         CNT_M_Extract_path++;
         string M_Extract_path_result = "";
         int I = 0;
         for (I = X_Path.Length - 1; I > 0 - 1; I-- ) {
            if (--AL4.AL4_system.global_activity_counter < 0) {
               AL4.AL4_system.check_long_operation();
            }
            if ((":"+ @"\" + "/").Contains(AL4.AL4_system.Single_symbol(X_Path, I))) {
               M_Extract_path_result = AL4.AL4_system.Substring(X_Path, 0, I);
               return M_Extract_path_result;
            }
         }
         return M_Extract_path_result;
      }
      public static int CNT_M_Extract_file_name = 0;
      /// <summary>
      /// Returns the part after the last ':', '\' or '/'. For example, "C:\d\f.txt" gives "f.txt",
      /// and a path with no separator comes back whole.
      /// </summary>
      static public String M_Extract_file_name(string X_Path) {
         CNT_M_Extract_file_name++;
         string M_Extract_file_name_result = "";
         int I = 0;
         for (I = X_Path.Length - 1; I > 0 - 1; I-- ) {
            if (--AL4.AL4_system.global_activity_counter < 0) {
               AL4.AL4_system.check_long_operation();
            }
            if ((":"+ @"\" + "/").Contains(AL4.AL4_system.Single_symbol(X_Path, I))) {
               M_Extract_file_name_result = AL4.AL4_system.Substring(X_Path, I + 1, X_Path.Length - 1);
               return M_Extract_file_name_result;
            }
         }
         M_Extract_file_name_result = X_Path;
         return M_Extract_file_name_result;
      }
      static C_File_path() {
         // Nine quoted names, in the same order as the flag slots set from Enm_E_file_attr.
         Names_E_file_attr = new string[] { "'READONLY'", "'HIDDEN'", "'SYSTEM'", "'DIRECTORY'", "'ARCHIVE'", "'NORMAL'", "'TEMPORARY'", "'COMPRESSED'", "'OFFLINE'" };
      }
   }
   /// <summary>
   /// Method table given only to the NONE and dummy objects, so erasing them does nothing.
   /// </summary>
   public class Noneclass_C_File_path: Methods_C_File_path {
      public Noneclass_C_File_path(C_File_path obj_this): base(obj_this) {}
      public override void Erase() {}
   }
}
