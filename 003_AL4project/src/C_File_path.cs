/*
 * File-system helpers for an AL4 program. They check, delete, recycle, rename and copy files and
 * folders, list a folder, and read attributes, size and times. They also set times and attributes,
 * and split or format paths and sizes. Most operations wrap a System.IO call in a catch that
 * discards errors, so a failure usually shows only as an unchanged disk or a default result. Times
 * are doubles in milliseconds on the OLE Automation date scale, converted with ToOADate and
 * FromOADate and the factor 24 × 3.6E+6. The nested St_file_detail record carries one file's facts
 * from M_native_File_details through M_File_detail to the catalog and getter methods.
 */
using System;
using System.IO;
using Microsoft.Win32;
using AL4;

namespace AL4_project {
/// <summary>
/// Instances come from New, New_nofields or New_owned, which return the hard Ref_obj rather than
/// the object; its Obj reaches the instance. The constructor gives every instance a
/// Methods_C_File_path as DO.
/// </summary>
public class C_File_path : AL4_object {
/// <summary>
/// Typed view of the inherited write field. New points it at the object itself, while
/// init_class_C_File_path points the NONE object's write at the dummy.
/// </summary>
public C_File_path Write { get { return (C_File_path)write; } set { write = value; } }
/// <summary>
/// Builds an instance with a hard and a weak link, makes write refer to the instance, runs the
/// field initializer and returns the hard link. New_nofields differs from it in the second argument
/// of the hard link (2 instead of 0) and in skipping Do_init_fields_not_simple.
/// </summary>
public static new Ref_obj New ()
  
   { C_File_path Result = new C_File_path();
     Result.hard_link = new Ref_obj(Result,0);
     Result.weak_link = new Ref_obj(Result,1);
     Result.Write = Result;
     Do_init_fields_not_simple (Result);
     return Result.hard_link;
    }
  
/// <summary>
/// Empty because C_File_path declares no instance fields that need setting; St_file_detail's
/// version below is where fields get their start values.
/// </summary>
public static void Do_init_fields_not_simple (C_File_path Result)
  {
 }
  
/// <summary>
/// Like New but skips Do_init_fields_not_simple. It is used to build the NONE and dummy placeholders.
/// </summary>
public static Ref_obj New_nofields ()
  
   { C_File_path Result = new C_File_path();
     Result.hard_link = new Ref_obj(Result,2);
     Result.weak_link = new Ref_obj(Result,1);
     Result.Write = Result;
     return Result.hard_link;
    }
  
/// <summary>
/// Same as New, then registers owner as the new object's owner through Owned_by before returning
/// the link.
/// </summary>
public static Ref_obj New_owned (Ref_obj owner)
  
   { Ref_obj Result = New();
     Result.Obj.Owned_by(owner);
     return Result;
  }
//----------End of constructors

public static int First_localize_item=0;
/// <summary>
/// Placeholder instances made by init_class_C_File_path, which must run before NONE_obj_instance is
/// called, since that method reads NoneObj_C_File_path.hard_link.
/// </summary>
public static C_File_path NoneObj_C_File_path;
public static C_File_path DummyObj_C_File_path;
/// <summary>
/// Nine labels in the same order as the bits of St_file_detail.f_Attr that M_File_detail sets:
/// read-only at index 0 through offline at index 8.
/// </summary>
public static string [] Names_E_file_attr = {"'READONLY'","'HIDDEN'","'SYSTEM'","'DIRECTORY'","'ARCHIVE'","'NORMAL'","'TEMPORARY'","'COMPRESSED'","'OFFLINE'"};
public static FixAStr DATA = new FixAStr(new string [] {""});
/// <summary>
/// Builds the NONE and dummy placeholders with New_nofields. NONE's hard link count becomes -1, it
/// is flagged Is_NONE_object, and its write is aimed at the dummy, so anything written through
/// NONE's write lands on the dummy and NONE's own fields stay as built. Both placeholders have
/// their DO replaced by a Noneclass_C_File_path instead of the Methods_C_File_path their
/// constructor made.
/// </summary>
public static void init_class_C_File_path ()
  
  { NoneObj_C_File_path = (C_File_path) New_nofields().Obj;
    NoneObj_C_File_path.hard_link.Count = -1;
    NoneObj_C_File_path.Is_NONE_object = true;
    DummyObj_C_File_path = (C_File_path) New_nofields().Obj;
    NoneObj_C_File_path.write = DummyObj_C_File_path;
    NoneObj_C_File_path.DO =
        new Noneclass_C_File_path(NoneObj_C_File_path);
    DummyObj_C_File_path.DO =
        new Noneclass_C_File_path(DummyObj_C_File_path);
    }
public override AL4_object NONE_base_obj () { return null; }
public override Ref_obj NONE_obj_instance () { return NoneObj_C_File_path.hard_link; }
/// <summary>
/// Ordinary instances hold the Methods_C_File_path from the constructor here; the placeholders hold
/// the Noneclass_C_File_path set in init_class_C_File_path.
/// </summary>
public Methods_C_File_path Do { get { return (Methods_C_File_path)DO; } }
public C_File_path()
   { 
    DO = new Methods_C_File_path(this); 
    }

/// <summary>
/// One file's facts as M_File_detail fills them. f_Attr holds nine flags in Names_E_file_attr order
/// and f_Size the length in bytes (0 for a folder). The three times are milliseconds on the OLE
/// Automation date scale, as produced by M_native_File_details.
/// </summary>
public class St_file_detail : Structure_any {
public FixABool f_Attr ;
public double f_Size ;
public double f_Creation ;
public double f_Modified ;
public double f_Accessed ;
public static St_file_detail NoneObj_St_file_detail;
public static St_file_detail DummyObj_St_file_detail;
/// <summary>
/// Every construction path gets a nine-slot f_Attr here; New then gives it another fresh one in
/// Do_init_fields_not_simple.
/// </summary>
public St_file_detail () { f_Attr = new FixABool (9 ); }
/// <summary>
/// Copy with its own hard and weak links. f_Attr is taken from f_Attr.Clone_array() rather than
/// assigned directly, and the four doubles are value types, so the copy holds their current values.
/// </summary>
public override Ref_obj Clone ()
  
   { St_file_detail Result = new St_file_detail();
     Result.hard_link = new Ref_obj(Result,1);
     Result.weak_link = new Ref_obj(Result,1);
     Result.Write = Result;
     Result.f_Attr = (FixABool) f_Attr.Clone_array();
     Result.f_Size = f_Size;
     Result.f_Creation = f_Creation;
     Result.f_Modified = f_Modified;
     Result.f_Accessed = f_Accessed;
     return Result.hard_link;
    }
public St_file_detail Write { get { return (St_file_detail)write; } set { write = value; } }
/// <summary>
/// Follows the same builder pattern as C_File_path.New, with 1 as the hard link's second argument.
/// Do_init_fields_not_simple zeroes the size and the three times, so a fresh detail reads as size 0
/// and time 0.
/// </summary>
public static new Ref_obj New ()
  
   { St_file_detail Result = new St_file_detail();
     Result.hard_link = new Ref_obj(Result,1);
     Result.weak_link = new Ref_obj(Result,1);
     Result.Write = Result;
     Do_init_fields_not_simple (Result);
     return Result.hard_link;
    }
  
public static void Do_init_fields_not_simple (St_file_detail Result)
  {
  Result.f_Attr = new FixABool (9 ); 
Result.f_Size = 0 ;
Result.f_Creation = 0 ;
Result.f_Modified = 0 ;
Result.f_Accessed = 0 ;
 }
  
public static Ref_obj New_nofields ()
  
   { St_file_detail Result = new St_file_detail();
     Result.hard_link = new Ref_obj(Result,2);
     Result.weak_link = new Ref_obj(Result,1);
     Result.Write = Result;
     return Result.hard_link;
    }
  
public static Ref_obj New_owned (Ref_obj owner)
  
   { Ref_obj Result = New();
     Result.Obj.Owned_by(owner);
     return Result;
  }
//----------End of constructors

public static void init_class_St_file_detail ()
  
  { NoneObj_St_file_detail = (St_file_detail) New_nofields().Obj;
    NoneObj_St_file_detail.hard_link.Count = -1;
    NoneObj_St_file_detail.Is_NONE_object = true;
    DummyObj_St_file_detail = (St_file_detail) New_nofields().Obj;
    NoneObj_St_file_detail.write = DummyObj_St_file_detail;
    }
public override AL4_object NONE_base_obj () { return null; }
public override Ref_obj NONE_obj_instance () { return NoneObj_St_file_detail.hard_link; }
}



/// <summary>
/// A path that M_Trim turns into "" is answered false without touching the disk; otherwise
/// M_do_Exists decides. Folders give false, since File.Exists rejects them and the fallback lists
/// files only.
/// </summary>
public static bool M_Exists(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_Exists,ref CNT1_M_Exists);
  long CNT9_M_Exists = CNT_M_Exists;
  bool R = default(bool);
  try {R=false;
    if(("").Equals(C_String_functions.M_Trim(X_Path))){
        AL4_system.inc_cnt(ref CNT_M_Exists_Line30__39, ref CNT1_M_Exists_Line30__39);
        return R;
     };
    R = M_do_Exists(X_Path);
    return R;
  } finally{AL4_system.inc_cnt(ref CNT_M_Exists,ref CNT1_M_Exists);}
 }
/// <summary>
/// These pairs are passed by reference to AL4_system.inc_cnt; the ones named with LineNN__NN are
/// used inside single branches of the method above, the others at its entry and in its finally.
/// </summary>
public static long CNT_M_Exists_Line30__39=0;
public static long CNT1_M_Exists_Line30__39=0;
public static long CNT_M_Exists=0;
public static long CNT1_M_Exists=0;

 /// <summary>
 /// File.Exists decides first. When it says no, the directory part is listed with the file name as
 /// the search pattern, and each returned path is compared with X_Path after lowercasing both. A
 /// listed entry that differs from X_Path only in letter case therefore still counts. A bare name
 /// with no directory part skips this second step, and any exception in it, such as one from an
 /// invalid path, ends in false.
 /// </summary>
 public static bool M_do_Exists(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_do_Exists,ref CNT1_M_do_Exists);
  long CNT9_M_do_Exists = CNT_M_do_Exists;
  bool R = default(bool);
  try {R=false;
    if(System.IO.File.Exists(X_Path)){
    return true;};
    {
    try { string X_Dir = ""; string [] Fnm = null; string U = ""; int Fnmcount3_0;
      X_Dir = System.IO.Path.GetDirectoryName(X_Path);
      if(X_Dir != null && X_Dir != ""){
          Fnm = System.IO.Directory.GetFiles(X_Dir,
           System.IO.Path.GetFileName(X_Path),System.IO.SearchOption.TopDirectoryOnly);
          // X_Path is lowercased in place before the loop, and the scan order does not matter,
          // because the first match returns true.
          if(Fnm.Length>0){X_Path=X_Path.ToLower();Fnmcount3_0=Fnm.Length-1;
           for(int k2=Fnmcount3_0;k2>=0;k2-- ) { U=Fnm[k2].ToLower();
            if(U.Equals(X_Path)){
            return true;
             };
            }};
       };
      } catch{ }
    }
    R=false;
    return R;
  } finally{AL4_system.inc_cnt(ref CNT_M_do_Exists,ref CNT1_M_do_Exists);}
 }
public static long CNT_M_do_Exists=0;
public static long CNT1_M_do_Exists=0;

 /// <summary>
 /// A folder goes to M_delete_dir without further checks. For anything else, the call ends quietly
 /// if the parent part from M_Extract_path is non-empty and not an existing folder, or if M_Exists
 /// cannot find the file. The test-mode check runs after these exits, so a missing non-test file in
 /// test mode never reaches AL4_system.STOP.
 /// </summary>
 public static void M_Delete_file(string X_File)
 {AL4_system.inc_cnt(ref CNT_M_Delete_file,ref CNT1_M_Delete_file);
  long CNT9_M_Delete_file = CNT_M_Delete_file;
  bool Dir_ = default(bool); string Dir = ""; 
  try {
    Dir_ = M_Directory_exists(X_File);
    if(!Dir_){
        AL4_system.inc_cnt(ref CNT_M_Delete_file_Line77__40, ref CNT1_M_Delete_file_Line77__40);
        // Example: "C:\logs\old.txt" gives "C:\logs\", which is checked as a folder; a bare
        // "old.txt" gives "" and skips the folder check.
        Dir = C_File_path.M_Extract_path(X_File);
      if(!(Dir.Equals(("")))){
        if(!C_File_path.M_Directory_exists(Dir)){
            AL4_system.inc_cnt(ref CNT_M_Delete_file_Line78__41, ref CNT1_M_Delete_file_Line78__41);
          return;
         };
         };
      if(!C_File_path.M_Exists(X_File)){
        AL4_system.inc_cnt(ref CNT_M_Delete_file_Line78__41, ref CNT1_M_Delete_file_Line78__41);
        return;
         };
        AL4_system.inc_cnt(ref CNT_M_Delete_file_Line77__40, ref CNT1_M_Delete_file_Line77__40);
       };
    // In test mode the lowercased path must contain "test": "D:\Test\a.txt" passes, while
    // "D:\data\a.txt" is sent to AL4_system.STOP.
    if(C_System_functions.M_TEST()){
    if(!C_String_functions.M_Lower(X_File).Contains(("test")) ){
    
        AL4_system.inc_cnt(ref CNT_M_Delete_file_Line84__42, ref CNT1_M_Delete_file_Line84__42);
        AL4_system.STOP("In test mode, only TEST files can be deleted");
        AL4_system.inc_cnt(ref CNT_M_Delete_file_Line84__42, ref CNT1_M_Delete_file_Line84__42);
       } ;}
    // Dir_ was taken before the checks above, so the choice between folder and file deletion
    // follows that first Directory.Exists result.
    if(Dir_){
        AL4_system.inc_cnt(ref CNT_M_Delete_file_Line85__43, ref CNT1_M_Delete_file_Line85__43);
      C_File_path.M_delete_dir(X_File);
        AL4_system.inc_cnt(ref CNT_M_Delete_file_Line85__43, ref CNT1_M_Delete_file_Line85__43);
     }
    else {      
        AL4_system.inc_cnt(ref CNT_M_Delete_file_Line86__44, ref CNT1_M_Delete_file_Line86__44);
      C_File_path.M_delete(X_File);
        AL4_system.inc_cnt(ref CNT_M_Delete_file_Line86__44, ref CNT1_M_Delete_file_Line86__44); }
  } finally{AL4_system.inc_cnt(ref CNT_M_Delete_file,ref CNT1_M_Delete_file);}
 }
public static long CNT_M_Delete_file_Line86__44=0;
public static long CNT1_M_Delete_file_Line86__44=0;
public static long CNT_M_Delete_file_Line85__43=0;
public static long CNT1_M_Delete_file_Line85__43=0;
public static long CNT_M_Delete_file_Line84__42=0;
public static long CNT1_M_Delete_file_Line84__42=0;
public static long CNT_M_Delete_file_Line78__41=0;
public static long CNT1_M_Delete_file_Line78__41=0;
public static long CNT_M_Delete_file_Line77__40=0;
public static long CNT1_M_Delete_file_Line77__40=0;
public static long CNT_M_Delete_file=0;
public static long CNT1_M_Delete_file=0;

 /// <summary>
 /// Errors such as a locked or read-only file are swallowed, so the file can survive the call with
 /// nothing reported; File.Delete itself does not throw for a missing file.
 /// </summary>
 public static void M_delete(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_delete,ref CNT1_M_delete);
  long CNT9_M_delete = CNT_M_delete;
  try {    {
    try { System.IO.File.Delete(X_Path);
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_delete,ref CNT1_M_delete);}
 }
public static long CNT_M_delete=0;
public static long CNT1_M_delete=0;

 /// <summary>
 /// Directory.Delete without the recursive flag throws for a folder that still holds entries; that
 /// error is swallowed here, so only empty folders are removed.
 /// </summary>
 public static void M_delete_dir(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_delete_dir,ref CNT1_M_delete_dir);
  long CNT9_M_delete_dir = CNT_M_delete_dir;
  try {    {
    try { System.IO.Directory.Delete(X_Path);
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_delete_dir,ref CNT1_M_delete_dir);}
 }
public static long CNT_M_delete_dir=0;
public static long CNT1_M_delete_dir=0;

 /// <summary>
 /// Sends a file or folder to the Windows Recycle Bin through the shell's SHFileOperation:
 /// FOF_ALLOWUNDO asks for recycling instead of permanent removal, and FOF_NOCONFIRMATION
 /// suppresses the prompt. This needs the Windows shell API, and any exception from the call is
 /// discarded.
 /// </summary>
 public static void M_recycle(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_recycle,ref CNT1_M_recycle);
  long CNT9_M_recycle = CNT_M_recycle;
  try {
    const byte RECYCLE = 3;
    const short FOF_ALLOWUNDO = 0x0040;
    const short FOF_NOCONFIRMATION = 0x0010;
    {
    try { Methods_C_File_path.SHFILEOPSTRUCT Op;
       Op=new Methods_C_File_path.SHFILEOPSTRUCT();
      Op.wFunc=RECYCLE;
      Op.fFlags=(short)(FOF_ALLOWUNDO | FOF_NOCONFIRMATION);
      // pFrom is a list of names, each ended by a null character, with one more null marking the
      // end of the list; hence the two nulls appended for a single path.
      Op.pFrom=X_Path+"\0\0";
      Methods_C_File_path.SHFileOperation(ref Op);
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_recycle,ref CNT1_M_recycle);}
 }
public static long CNT_M_recycle=0;
public static long CNT1_M_recycle=0;

 public static void M_rename_file(string X_Path,string X_New)
 {AL4_system.inc_cnt(ref CNT_M_rename_file,ref CNT1_M_rename_file);
  long CNT9_M_rename_file = CNT_M_rename_file;
  try {    {
    // A missing source ends the call before the destination is touched, so X_New survives when
    // there is nothing to move.
    try { if(! System.IO.File.Exists(X_Path)){
        return;
         };
      // File.Move throws when the destination exists, so an existing target that is not the source
      // itself is deleted first. If the move then fails, that target is already gone.
      if(System.IO.File.Exists(X_New) && !string.Equals(System.IO.Path.GetFullPath(X_Path),System.IO.Path.GetFullPath(X_New),System.IO.Path.DirectorySeparatorChar=='\\'?StringComparison.OrdinalIgnoreCase:StringComparison.Ordinal))
          System.IO.File.Delete(X_New);
      // The same-file test above ignores letter case only where the separator is '\', so renaming
      // "a.txt" to "A.txt" there does not delete the source first. Move can still throw, for
      // instance when X_New's folder is missing or the source is locked; the catch swallows that
      // and the source stays where it was.
      if(System.IO.File.Exists(X_Path))
          System.IO.File.Move(X_Path,X_New);
     } catch(Exception ){ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_rename_file,ref CNT1_M_rename_file);}
 }
public static long CNT_M_rename_file=0;
public static long CNT1_M_rename_file=0;

 /// <summary>
 /// Unlike M_rename_file, an existing target folder stops the rename and nothing is deleted. A
 /// missing source also ends the call, and Move errors, such as moving a folder into its own
 /// subfolder, are swallowed.
 /// </summary>
 public static void M_rename_dir(string X_Path,string X_New)
 {AL4_system.inc_cnt(ref CNT_M_rename_dir,ref CNT1_M_rename_dir);
  long CNT9_M_rename_dir = CNT_M_rename_dir;
  try {    {
    try { if(! System.IO.Directory.Exists(X_Path)){
        return;
         };
      if(System.IO.Directory.Exists(X_New)){
        return;
         };
      if(System.IO.Directory.Exists(X_Path))
          System.IO.Directory.Move(X_Path,X_New);
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_rename_dir,ref CNT1_M_rename_dir);}
 }
public static long CNT_M_rename_dir=0;
public static long CNT1_M_rename_dir=0;

 /// <summary>
 /// File.Copy without the overwrite flag throws if the destination exists, so the destination is
 /// removed first, unless it is the source itself. File.Delete does not throw for a missing file.
 /// If the copy then fails, the old destination is lost and no error reaches the caller.
 /// </summary>
 public static void M_do_copy_file(string X_S,string X_D)
 {AL4_system.inc_cnt(ref CNT_M_do_copy_file,ref CNT1_M_do_copy_file);
  long CNT9_M_do_copy_file = CNT_M_do_copy_file;
  try {    {
    // GetFullPath resolves relative and ".." parts before the compare, so "a.txt" and
    // ".\sub\..\a.txt" count as one file, and letter case is ignored only where the separator is
    // '\'. This check keeps the Delete below from removing the source.
    try { if(string.Equals(System.IO.Path.GetFullPath(X_S),System.IO.Path.GetFullPath(X_D),System.IO.Path.DirectorySeparatorChar=='\\'?StringComparison.OrdinalIgnoreCase:StringComparison.Ordinal)) return;
      System.IO.File.Delete(X_D);
      System.IO.File.Copy(X_S,X_D);
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_do_copy_file,ref CNT1_M_do_copy_file);}
 }
public static long CNT_M_do_copy_file=0;
public static long CNT1_M_do_copy_file=0;

 /// <summary>
 /// Directory.Exists gives false rather than an exception for a missing path, a file path or
 /// unusable text, so callers can pass any string.
 /// </summary>
 public static bool M_Directory_exists(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_Directory_exists,ref CNT1_M_Directory_exists);
  long CNT9_M_Directory_exists = CNT_M_Directory_exists;
  bool R = default(bool);
  try {R=false;
    R = System.IO.Directory.Exists(X_Path);
    return R;
  } finally{AL4_system.inc_cnt(ref CNT_M_Directory_exists,ref CNT1_M_Directory_exists);}
 }
public static long CNT_M_Directory_exists=0;
public static long CNT1_M_Directory_exists=0;

 /// <summary>
 /// An empty string returns at once. CreateDirectory builds every missing parent and does nothing
 /// for a folder that already exists; other failures are swallowed.
 /// </summary>
 public static void M_Create_dir(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_Create_dir,ref CNT1_M_Create_dir);
  long CNT9_M_Create_dir = CNT_M_Create_dir;
  try {    if(X_Path == ""){
        return;
         };
    {
    try { System.IO.Directory.CreateDirectory(X_Path);
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_Create_dir,ref CNT1_M_Create_dir);}
 }
public static long CNT_M_Create_dir=0;
public static long CNT1_M_Create_dir=0;

 /// <summary>
 /// Fills X_Cat with the names of the folder's entries. Subfolders come first, each with a trailing
 /// path separator, followed by plain file names. The list is cleared up front, so a missing folder
 /// yields an empty list.
 /// </summary>
 public static void M_Catalog(string X_Dir,ArrayStr X_Cat)
 {AL4_system.inc_cnt(ref CNT_M_Catalog,ref CNT1_M_Catalog);
  long CNT9_M_Catalog = CNT_M_Catalog;
  string X_Di = ""; 
  try {
    X_Cat.Clear();
    X_Di = C_String_functions.M_Trailing_slash(X_Dir);
    if(!M_Directory_exists(X_Di)){
      AL4_system.inc_cnt(ref CNT_M_Catalog_Line220__45, ref CNT1_M_Catalog_Line220__45);
      return; }
    {
    try { string [] dirList = null; string [] fnm = null; string Dr = ""; string F = ""; int dirListcount7_2; int fnmcount8_2;
      // Both arrays are fetched before anything is added, so an exception from either listing,
      // reported through AL4_system.Any_exception, still leaves X_Cat empty. GetDirectories and
      // GetFiles return full paths, which GetFileName cuts down to entry names.
      dirList = System.IO.Directory.GetDirectories(X_Di);
      // In .NET the pattern "*.*" also matches names without a dot, so files lacking an extension
      // are listed too.
      fnm = System.IO.Directory.GetFiles(X_Di,
        ("*.*"),System.IO.SearchOption.TopDirectoryOnly);
      dirListcount7_2=dirList.Length-1;
      // The trailing separator is how callers, and M_Catalog_detailed, tell folders from files in
      // the flat list.
      for(int k5=0;k5<=dirListcount7_2;k5++ ) { Dr=dirList[k5];
        X_Cat.Add(System.IO.Path.GetFileName(Dr)+C_String_functions.M_Path_sep());
       }
      fnmcount8_2=fnm.Length-1;
      for(int k9=0;k9<=fnmcount8_2;k9++ ) { F=fnm[k9];
        X_Cat.Add(System.IO.Path.GetFileName(F));
       }
     } catch(Exception z){
      AL4_system.Any_exception(z);
     }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_Catalog,ref CNT1_M_Catalog);}
 }
public static long CNT_M_Catalog_Line220__45=0;
public static long CNT1_M_Catalog_Line220__45=0;
public static long CNT_M_Catalog=0;
public static long CNT1_M_Catalog=0;

 /// <summary>
 /// Fills X_Cat through M_Catalog and X_Det with one St_file_detail per name at the same index, so
 /// X_Det[i] describes X_Cat[i]. A folder entry "sub\" is looked up as X_Di followed by "sub", its
 /// trailing separator removed. Only OutOfMemoryException is caught. It is reported, then rethrown
 /// when AL4_system.Recursion_counter exceeds 1; otherwise it leaves both lists partly filled. Any
 /// other exception leaves the method.
 /// </summary>
 public static void M_Catalog_detailed(string X_Dir,ArrayStr X_Cat,ArrayObjHard X_Det)
 {AL4_system.inc_cnt(ref CNT_M_Catalog_detailed,ref CNT1_M_Catalog_detailed);
  long CNT9_M_Catalog_detailed = CNT_M_Catalog_detailed;
  // D starts as a fresh detail and is reassigned for each entry through Object_assign_hard; the
  // finally releases whatever D holds last.
  string X_Di = ""; string F = ""; Ref_obj D = St_file_detail.New();
  try {int Xcatcount1_1;
    {
    try {
    X_Cat.Clear();
    X_Det.Clear();
    M_Catalog(X_Dir,X_Cat);
    X_Di = C_String_functions.M_Trailing_slash(X_Dir);
    CNT1_M_Catalog_detailed_Line268__46 = 0; AL4_system.inc_cnt(ref CNT_M_Catalog_detailed_Line268__46, ref CNT1_M_Catalog_detailed_Line268__46);
    Xcatcount1_1=X_Cat.Count;
     for(int k2=0; k2<Xcatcount1_1; k2++ ) {
        AL4_system.global_activity_counter= AL4_system.global_activity_counter-1;if(AL4_system.global_activity_counter<0) { AL4_system.check_long_operation(); }
      F = X_Cat.get_str(k2);
      AL4_system.inc_cnt(ref CNT_M_Catalog_detailed_Line269__47, ref CNT1_M_Catalog_detailed_Line269__47);
      AL4_object.Object_assign_hard (ref D,M_File_detail(X_Di+(C_String_functions.M_Remove_trailing(F,C_String_functions.M_Path_sep()))).Obj);
      X_Det.Add((D));
      AL4_system.inc_cnt(ref CNT_M_Catalog_detailed_Line269__47, ref CNT1_M_Catalog_detailed_Line269__47);
       }
     } 
    catch(OutOfMemoryException e){AL4_system.Any_exception(e);
    if(AL4_system.Recursion_counter>1) throw; 
    return;}
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_Catalog_detailed,ref CNT1_M_Catalog_detailed);
  D.Ref_dec_hard();}
 }
public static long CNT_M_Catalog_detailed_Line268__46=0;
public static long CNT1_M_Catalog_detailed_Line268__46=0;
public static long CNT_M_Catalog_detailed_Line269__47=0;
public static long CNT1_M_Catalog_detailed_Line269__47=0;
public static long CNT_M_Catalog_detailed=0;
public static long CNT1_M_Catalog_detailed=0;

 /// <summary>
 /// Returns a new St_file_detail; for an empty path it comes back as New made it, with size and
 /// times 0. Otherwise M_native_File_details supplies the size and appends an attribute string and
 /// three times. These are copied in: index 0 is creation, 1 last write, 2 last access.
 /// </summary>
 public static Ref_obj M_File_detail(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_File_detail,ref CNT1_M_File_detail);
  long CNT9_M_File_detail = CNT_M_File_detail;
  DynAStr Attrib = new DynAStr();
  DynAReal Time_ = new DynAReal();
  Ref_obj Result = St_file_detail.New();
  try {
    if(("").Equals(X_Path)){
        AL4_system.inc_cnt(ref CNT_M_File_detail_Line277__48, ref CNT1_M_File_detail_Line277__48);
        return Result;
     };
    // Attrib and Time_ are new locals, so these deletions only make sure the indices read below
    // start at 0.
    Attrib.Delete_range(0,Int32.MaxValue);
    Time_.Delete_range(0,Int32.MaxValue);
    ((St_file_detail)(Result.Obj.write)).f_Size = M_native_File_details(X_Path,Attrib,Time_);
    CNT1_M_File_detail_Line281__49 = 0; AL4_system.inc_cnt(ref CNT_M_File_detail_Line281__49, ref CNT1_M_File_detail_Line281__49);
    ((St_file_detail)(Result.Obj.write)).f_Creation = Time_.get_real(0);
    ((St_file_detail)(Result.Obj.write)).f_Modified = Time_.get_real(1);
    ((St_file_detail)(Result.Obj.write)).f_Accessed = Time_.get_real(2);
    // Each letter in the attribute string sets one flag, and a missing letter sets it false: "RA",
    // from a read-only archived file, sets f_Attr[0] and f_Attr[4] and clears the other seven.
    CNT1_M_File_detail_Line285__50 = 0; AL4_system.inc_cnt(ref CNT_M_File_detail_Line285__50, ref CNT1_M_File_detail_Line285__50);
    ((St_file_detail)(Result.Obj.write)).f_Attr.set_bool(0,Attrib.get_str(0).Contains("R"));
    ((St_file_detail)(Result.Obj.write)).f_Attr.set_bool(1,Attrib.get_str(0).Contains("H"));
    ((St_file_detail)(Result.Obj.write)).f_Attr.set_bool(2,Attrib.get_str(0).Contains("S"));
    ((St_file_detail)(Result.Obj.write)).f_Attr.set_bool(3,Attrib.get_str(0).Contains("D"));
    CNT1_M_File_detail_Line290__51 = 0; AL4_system.inc_cnt(ref CNT_M_File_detail_Line290__51, ref CNT1_M_File_detail_Line290__51);
    ((St_file_detail)(Result.Obj.write)).f_Attr.set_bool(4,Attrib.get_str(0).Contains("A"));
    ((St_file_detail)(Result.Obj.write)).f_Attr.set_bool(5,Attrib.get_str(0).Contains("N"));
    ((St_file_detail)(Result.Obj.write)).f_Attr.set_bool(6,Attrib.get_str(0).Contains("T"));
    ((St_file_detail)(Result.Obj.write)).f_Attr.set_bool(7,Attrib.get_str(0).Contains("C"));
    ((St_file_detail)(Result.Obj.write)).f_Attr.set_bool(8,Attrib.get_str(0).Contains("O"));
    return Result;
  } finally{AL4_system.inc_cnt(ref CNT_M_File_detail,ref CNT1_M_File_detail);
  Attrib.Clear();Time_.Clear();
  }
 }
public static long CNT_M_File_detail_Line277__48=0;
public static long CNT1_M_File_detail_Line277__48=0;
public static long CNT_M_File_detail_Line281__49=0;
public static long CNT1_M_File_detail_Line281__49=0;
public static long CNT_M_File_detail_Line285__50=0;
public static long CNT1_M_File_detail_Line285__50=0;
public static long CNT_M_File_detail_Line290__51=0;
public static long CNT1_M_File_detail_Line290__51=0;
public static long CNT_M_File_detail=0;
public static long CNT1_M_File_detail=0;

 /// <summary>
 /// Returns the size in bytes and appends to the caller's lists: at most one attribute string to
 /// X_attr and at most three times to X_times. A path with '*' or '?' returns 0 with both lists
 /// untouched, as does a path FileInfo rejects. The attribute and time steps have separate catches,
 /// so a failure reading attributes still lets the times be recorded.
 /// </summary>
 public static double M_native_File_details(string X_Path,ArrayStr X_attr,ArrayReal X_times)
 {AL4_system.inc_cnt(ref CNT_M_native_File_details,ref CNT1_M_native_File_details);
  long CNT9_M_native_File_details = CNT_M_native_File_details;
  double R = default(double);
  try {
    R=0;
    if((X_Path.Contains("*") || X_Path.Contains("?")   )){
        AL4_system.inc_cnt(ref CNT_M_native_File_details_Line300__52, ref CNT1_M_native_File_details_Line300__52);
        return R;
     };
    System.IO.FileInfo S = default(System.IO.FileInfo); System.IO.FileAttributes A;
   S = null;
    {
    try {S=new System.IO.FileInfo(X_Path);
     } catch{ }
    }
    if(S != null){
    {
    try {A=S.Attributes;
       string T;
      // An Attributes value of -1 has every bit set, so no attribute string is added, and the
      // Directory test below also treats it as a folder, leaving the size at 0.
      if(A!=(System.IO.FileAttributes)(-1)){
       T="";
        if((A & System.IO.FileAttributes.ReadOnly)!=0){
          T+= 'R';};
        if((A & System.IO.FileAttributes.Hidden)!=0){
          T+= 'H';};
        if((A & System.IO.FileAttributes.System)!=0){
          T+= 'S';};
        if((A & System.IO.FileAttributes.Directory)!=0){
          T+= 'D';};
        if((A & System.IO.FileAttributes.Archive)!=0){
          T+= 'A';};
        if((A & System.IO.FileAttributes.Normal)!=0){
          T+= 'N';};
        if((A & System.IO.FileAttributes.Temporary)!=0){
          T+= 'T';};
        if((A & System.IO.FileAttributes.Compressed)!=0){
          T+= 'C';};
        if((A & System.IO.FileAttributes.Offline)!=0){
          T+= 'O';};
        X_attr.Add(T);
         };
      // Folders report size 0 because FileInfo.Length is read only when the Directory bit is
      // clear.
      if(((A & System.IO.FileAttributes.Directory)==0)){
        R=S.Length;
         };
     } catch{ }
    }
    {
    // ToOADate gives days as a double, and 24 × 3.6E+6 = 86,400,000 turns days into milliseconds,
    // so two instants one day apart differ by 86,400,000. The times are appended in creation,
    // write, access order, which M_File_detail's indices rely on.
    try {  X_times.Add(S.CreationTime.ToOADate()*24 * 3.6E+6);
      X_times.Add(S.LastWriteTime.ToOADate()*24 * 3.6E+6);
      X_times.Add(S.LastAccessTime.ToOADate()*24 * 3.6E+6);
     } catch{ }
    }
     };
    return R;
  } finally{AL4_system.inc_cnt(ref CNT_M_native_File_details,ref CNT1_M_native_File_details);}
 }
public static long CNT_M_native_File_details_Line300__52=0;
public static long CNT1_M_native_File_details_Line300__52=0;
public static long CNT_M_native_File_details=0;
public static long CNT1_M_native_File_details=0;

 /// <summary>
 /// Returns X_Path up to and including its last ':', '\' or '/', or "" when there is none:
 /// "C:\a\b.txt" gives "C:\a\", "C:b.txt" gives "C:", and "b.txt" gives "".
 /// </summary>
 public static string M_Extract_path(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_Extract_path,ref CNT1_M_Extract_path);
  long CNT9_M_Extract_path = CNT_M_Extract_path;
  int I = default(int); string R = default(string);
  try {R="";
    
    I=X_Path.Length-1; 
     while(true){ if(!(I>-1))break;
      AL4_system.global_activity_counter= AL4_system.global_activity_counter-1;if(AL4_system.global_activity_counter<0) { AL4_system.check_long_operation(); }
      AL4_system.inc_cnt(ref CNT_M_Extract_path_Line385__53, ref CNT1_M_Extract_path_Line385__53);
    
      if(":\\/".Contains(AL4_system.Single_symbol(X_Path,I))){
          AL4_system.inc_cnt(ref CNT_M_Extract_path_Line386__54, ref CNT1_M_Extract_path_Line386__54);
        R = AL4_system.Substring(X_Path,0,I);
        return R;
         };
      AL4_system.inc_cnt(ref CNT_M_Extract_path_Line385__53, ref CNT1_M_Extract_path_Line385__53);
       I--; }
    return R;
  } finally{AL4_system.inc_cnt(ref CNT_M_Extract_path,ref CNT1_M_Extract_path);}
 }
public static long CNT_M_Extract_path_Line386__54=0;
public static long CNT1_M_Extract_path_Line386__54=0;
public static long CNT_M_Extract_path_Line385__53=0;
public static long CNT1_M_Extract_path_Line385__53=0;
public static long CNT_M_Extract_path=0;
public static long CNT1_M_Extract_path=0;

 /// <summary>
 /// Sets the last write time. Dividing by 24 and by 3.6E+6 turns milliseconds back into OA days,
 /// the reverse of M_native_File_details, so 86,400,000 becomes 1.0. Errors, a missing file
 /// included, are swallowed.
 /// </summary>
 public static void M_do_Set_file_time_age(string X_Path,double X_Age)
 {AL4_system.inc_cnt(ref CNT_M_do_Set_file_time_age,ref CNT1_M_do_Set_file_time_age);
  long CNT9_M_do_Set_file_time_age = CNT_M_do_Set_file_time_age;
  try {    {
    try { System.IO.File.SetLastWriteTime(X_Path,DateTime.FromOADate(X_Age/(24.0)/(3.6E+6)));
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_do_Set_file_time_age,ref CNT1_M_do_Set_file_time_age);}
 }
public static long CNT_M_do_Set_file_time_age=0;
public static long CNT1_M_do_Set_file_time_age=0;

 /// <summary>
 /// Folder counterpart of M_do_Set_file_time_age, with the same conversion and the same silent
 /// failure.
 /// </summary>
 public static void M_do_Set_dir_time_age(string X_Path,double X_Age)
 {AL4_system.inc_cnt(ref CNT_M_do_Set_dir_time_age,ref CNT1_M_do_Set_dir_time_age);
  long CNT9_M_do_Set_dir_time_age = CNT_M_do_Set_dir_time_age;
  try {    {
    try { System.IO.Directory.SetLastWriteTime(X_Path,DateTime.FromOADate(X_Age/(24.0)/(3.6E+6)));
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_do_Set_dir_time_age,ref CNT1_M_do_Set_dir_time_age);}
 }
public static long CNT_M_do_Set_dir_time_age=0;
public static long CNT1_M_do_Set_dir_time_age=0;

 /// <summary>
 /// The file branch is tried first. M_Exists is false for folders, so a folder path falls to the
 /// second branch, and a path that is neither changes nothing. C_Date_time.M_DT supplies the number
 /// that the setters divide back into OA days.
 /// </summary>
 public static void M_Set_file_creation_time(string X_Path,Ref_obj X_T)
 {AL4_system.inc_cnt(ref CNT_M_Set_file_creation_time,ref CNT1_M_Set_file_creation_time);
  long CNT9_M_Set_file_creation_time = CNT_M_Set_file_creation_time;
  try {    if(C_File_path.M_Exists(X_Path)){
       AL4_system.inc_cnt(ref CNT_M_Set_file_creation_time_Line436__55, ref CNT1_M_Set_file_creation_time_Line436__55);
      C_File_path.M_do_Set_file_creation_time(X_Path,
        C_Date_time.M_DT(X_T));
       AL4_system.inc_cnt(ref CNT_M_Set_file_creation_time_Line436__55, ref CNT1_M_Set_file_creation_time_Line436__55);
     }
    else {     if(C_File_path.M_Directory_exists(X_Path)){
       AL4_system.inc_cnt(ref CNT_M_Set_file_creation_time_Line437__56, ref CNT1_M_Set_file_creation_time_Line437__56);
      C_File_path.M_do_Set_dir_creation_time(X_Path,
        C_Date_time.M_DT(X_T));
       AL4_system.inc_cnt(ref CNT_M_Set_file_creation_time_Line437__56, ref CNT1_M_Set_file_creation_time_Line437__56);
     }; }
  } finally{AL4_system.inc_cnt(ref CNT_M_Set_file_creation_time,ref CNT1_M_Set_file_creation_time);}
 }
public static long CNT_M_Set_file_creation_time_Line437__56=0;
public static long CNT1_M_Set_file_creation_time_Line437__56=0;
public static long CNT_M_Set_file_creation_time_Line436__55=0;
public static long CNT1_M_Set_file_creation_time_Line436__55=0;
public static long CNT_M_Set_file_creation_time=0;
public static long CNT1_M_Set_file_creation_time=0;

 /// <summary>
 /// Sets the creation time after the same millisecond-to-OA-day division as the other setters;
 /// failures are swallowed.
 /// </summary>
 public static void M_do_Set_file_creation_time(string X_Path,double X_T)
 {AL4_system.inc_cnt(ref CNT_M_do_Set_file_creation_time,ref CNT1_M_do_Set_file_creation_time);
  long CNT9_M_do_Set_file_creation_time = CNT_M_do_Set_file_creation_time;
  try {    {
    try { System.IO.File.SetCreationTime(X_Path,DateTime.FromOADate(X_T/(24.0)/
          (3.6E+6)));
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_do_Set_file_creation_time,ref CNT1_M_do_Set_file_creation_time);}
 }
public static long CNT_M_do_Set_file_creation_time=0;
public static long CNT1_M_do_Set_file_creation_time=0;

 /// <summary>
 /// Folder version of the creation-time setter, with the same conversion and swallowed errors.
 /// </summary>
 public static void M_do_Set_dir_creation_time(string X_Path,double X_T)
 {AL4_system.inc_cnt(ref CNT_M_do_Set_dir_creation_time,ref CNT1_M_do_Set_dir_creation_time);
  long CNT9_M_do_Set_dir_creation_time = CNT_M_do_Set_dir_creation_time;
  try {    {
    try { System.IO.Directory.SetCreationTime(X_Path,DateTime.FromOADate(X_T/
          (24.0)/(3.6E+6)));
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_do_Set_dir_creation_time,ref CNT1_M_do_Set_dir_creation_time);}
 }
public static long CNT_M_do_Set_dir_creation_time=0;
public static long CNT1_M_do_Set_dir_creation_time=0;

 /// <summary>
 /// Sets a file's last access time from milliseconds, converted as above; errors are swallowed.
 /// </summary>
 public static void M_do_Set_file_access_time(string X_Path,double X_T)
 {AL4_system.inc_cnt(ref CNT_M_do_Set_file_access_time,ref CNT1_M_do_Set_file_access_time);
  long CNT9_M_do_Set_file_access_time = CNT_M_do_Set_file_access_time;
  try {    {
    try { System.IO.File.SetLastAccessTime(X_Path,DateTime.FromOADate(X_T/
          (24.0)/(3.6E+6)));
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_do_Set_file_access_time,ref CNT1_M_do_Set_file_access_time);}
 }
public static long CNT_M_do_Set_file_access_time=0;
public static long CNT1_M_do_Set_file_access_time=0;

 /// <summary>
 /// Folder version of the access-time setter; errors are swallowed.
 /// </summary>
 public static void M_do_Set_dir_access_time(string X_Path,double X_T)
 {AL4_system.inc_cnt(ref CNT_M_do_Set_dir_access_time,ref CNT1_M_do_Set_dir_access_time);
  long CNT9_M_do_Set_dir_access_time = CNT_M_do_Set_dir_access_time;
  try {    {
    try { System.IO.Directory.SetLastAccessTime(X_Path,DateTime.FromOADate(X_T/
          (24.0)/(3.6E+6)));
     } catch{ }
    }
  } finally{AL4_system.inc_cnt(ref CNT_M_do_Set_dir_access_time,ref CNT1_M_do_Set_dir_access_time);}
 }
public static long CNT_M_do_Set_dir_access_time=0;
public static long CNT1_M_do_Set_dir_access_time=0;

 /// <summary>
 /// Replaces the whole attribute set rather than adding to it, so any attribute not asked for, such
 /// as Archive, is cleared. Unlike the other setters it has no catch, so a missing file or denied
 /// access reaches the caller as an exception.
 /// </summary>
 public static void M_do_Set_file_attr(string X_Path,bool X_Hidden,bool X_Readonly,bool X_System)
 {AL4_system.inc_cnt(ref CNT_M_do_Set_file_attr,ref CNT1_M_do_Set_file_attr);
  long CNT9_M_do_Set_file_attr = CNT_M_do_Set_file_attr;
  try {
    System.IO.FileAttributes A = System.IO.FileAttributes.Normal;
    if(X_Hidden){
         A|=System.IO.FileAttributes.Hidden; ;};
    if(X_Readonly){
         A|=System.IO.FileAttributes.ReadOnly; ;};
    if(X_System){
         A|=System.IO.FileAttributes.System; ;};
    System.IO.File.SetAttributes(X_Path,A);
  } finally{AL4_system.inc_cnt(ref CNT_M_do_Set_file_attr,ref CNT1_M_do_Set_file_attr);}
 }
public static long CNT_M_do_Set_file_attr=0;
public static long CNT1_M_do_Set_file_attr=0;

 /// <summary>
 /// The text after the last ':', '\' or '/'; a path with no separator is a file name as it is.
 /// </summary>
 public static string M_Extract_file_name(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_Extract_file_name,ref CNT1_M_Extract_file_name);
  try {
    // Example: "C:\a\b.txt" and "C:b.txt" both give "b.txt"; stopping at ':' keeps a drive prefix
    // out of the name.
    for (int I=X_Path.Length-1; I>-1; I--) {
      AL4_system.global_activity_counter= AL4_system.global_activity_counter-1;if(AL4_system.global_activity_counter<0) { AL4_system.check_long_operation(); }
      if(":\\/".Contains(AL4_system.Single_symbol(X_Path,I))){
        return AL4_system.Substring(X_Path,I+1,X_Path.Length-1);
         };
       }
    return X_Path;
  } finally{AL4_system.inc_cnt(ref CNT_M_Extract_file_name,ref CNT1_M_Extract_file_name);}
 }
public static long CNT_M_Extract_file_name=0;
public static long CNT1_M_Extract_file_name=0;

 /// <summary>
 /// The extension with its dot ("a\b.txt" gives ".txt"); "" when the name has none.
 /// </summary>
 public static string M_Ext(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_Ext,ref CNT1_M_Ext);
  try {
    // Only the file name is searched, so a dot in a folder name does not count: "a.b\c" gives "",
    // while "a\b.tar.gz" gives ".gz".
    string N = M_Extract_file_name(X_Path);
    int I = N.LastIndexOf('.');
    if(I<0){
        return "";
     };
    return AL4_system.Substring(N,I,N.Length-1);
  } finally{AL4_system.inc_cnt(ref CNT_M_Ext,ref CNT1_M_Ext);}
 }
public static long CNT_M_Ext=0;
public static long CNT1_M_Ext=0;

 /// <summary>
 /// X_Path with its extension replaced by X_New_ex (which brings its own dot); a name with no
 /// extension gets X_New_ex appended, so "a.b\c" with ".txt" gives "a.b\c.txt".
 /// </summary>
 public static string M_Change_ext(string X_Path,string X_New_ex)
 {AL4_system.inc_cnt(ref CNT_M_Change_ext,ref CNT1_M_Change_ext);
  try {
    // The scan stops at the first '.', '\' or '/' from the end, and ':' does not stop it. For
    // "a\b.txt" with ".md", the dot at index 3 keeps "a\b" and gives "a\b.md"; "a\b.tar.gz" loses
    // only ".gz".
    for (int I=X_Path.Length-1; I>-1; I--) {
      AL4_system.global_activity_counter= AL4_system.global_activity_counter-1;if(AL4_system.global_activity_counter<0) { AL4_system.check_long_operation(); }
      switch (AL4_system.Single_symbol(X_Path,I)) {
        case "." : return AL4_system.Substring(X_Path,0,I-1)+X_New_ex;
        case "\\" :
        case "/" : return X_Path+X_New_ex;
      }
       }
    return X_Path+X_New_ex;
  } finally{AL4_system.inc_cnt(ref CNT_M_Change_ext,ref CNT1_M_Change_ext);}
 }
public static long CNT_M_Change_ext=0;
public static long CNT1_M_Change_ext=0;

 /// <summary>
 /// Copies X_S to X_D, replacing X_D. Nothing happens when X_S is missing or the folder of X_D
 /// does not exist; in test mode both paths must contain "test".
 /// </summary>
 public static void M_Copy_file(string X_S,string X_D)
 {AL4_system.inc_cnt(ref CNT_M_Copy_file,ref CNT1_M_Copy_file);
  try {
    // M_Exists is false for folders, so only files are copied. The destination's folder part must
    // exist: a bare "b.txt" gives "" from M_Extract_path, which is no existing folder, so nothing
    // is copied. These checks run before the test-mode guards, so a missing source returns without
    // reaching them.
    if(!M_Exists(X_S)){
        return;
     };
    if(!M_Directory_exists(M_Extract_path(X_D))){
        return;
     };
    C_System_functions.M_Stop_if_test(X_S);
    C_System_functions.M_Stop_if_test(X_D);
    M_do_copy_file(X_S,X_D);
  } finally{AL4_system.inc_cnt(ref CNT_M_Copy_file,ref CNT1_M_Copy_file);}
 }
public static long CNT_M_Copy_file=0;
public static long CNT1_M_Copy_file=0;

 /// <summary>
 /// Size of the file in bytes, 0 for a folder or a missing file.
 /// </summary>
 public static double M_Get_file_size(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_Get_file_size,ref CNT1_M_Get_file_size);
  // D starts at the NONE placeholder's hard link, so the Ref_dec_hard in finally has an object
  // even if M_File_detail throws before the assignment. An empty path takes M_File_detail's early
  // return and yields 0.
  Ref_obj D = St_file_detail.NoneObj_St_file_detail.hard_link;
  try {
    AL4_object.Object_assign_hard(ref D, M_File_detail(X_Path).Obj);
    return ((St_file_detail)D.Obj).f_Size;
  } finally{AL4_system.inc_cnt(ref CNT_M_Get_file_size,ref CNT1_M_Get_file_size);
  D.Ref_dec_hard();
  }
 }
public static long CNT_M_Get_file_size=0;
public static long CNT1_M_Get_file_size=0;

 /// <summary>
 /// Time of the last write as "YYYY/MM/DD HH:mm:ss"; "" for a missing file.
 /// </summary>
 public static string M_Get_file_modified_time_formatted(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_Get_file_modified_time_formatted,ref CNT1_M_Get_file_modified_time_formatted);
  // Both locals start at their NONE placeholders for the same reason as in M_Get_file_size.
  // M_Exists excludes folders, so a folder path also gives "". The modified time reaches
  // C_Date_time.M_Format through f_dt as the millisecond value M_native_File_details produced.
  Ref_obj D = St_file_detail.NoneObj_St_file_detail.hard_link;
  Ref_obj T = C_Date_time.St_date_time.NoneObj_St_date_time.hard_link;
  try {
    if(!M_Exists(X_Path)){
        return "";
     };
    AL4_object.Object_assign_hard(ref D, M_File_detail(X_Path).Obj);
    AL4_object.Object_assign_hard(ref T, C_Date_time.St_date_time.New().Obj);
    ((C_Date_time.St_date_time)T.Obj.write).f_dt = ((St_file_detail)D.Obj).f_Modified;
    return C_Date_time.M_Format(T, "YYYY/MM/DD HH:mm:ss");
  } finally{AL4_system.inc_cnt(ref CNT_M_Get_file_modified_time_formatted,ref CNT1_M_Get_file_modified_time_formatted);
  D.Ref_dec_hard();
  T.Ref_dec_hard();
  }
 }
public static long CNT_M_Get_file_modified_time_formatted=0;
public static long CNT1_M_Get_file_modified_time_formatted=0;

 /// <summary>
 /// A size for people: bytes below 1 KB, then KB, MB or GB with one decimal, e.g. 1536 gives
 /// "1.5 KB".
 /// </summary>
 public static string M_Format_size(double X_Size)
 {AL4_system.inc_cnt(ref CNT_M_Format_size,ref CNT1_M_Format_size);
  try {
    // Values below 1024, negatives included, are cut to whole bytes: 1023.9 gives "1023 bytes".
    if(X_Size<1024){
        return AL4_system.Str((int)X_Size)+" bytes";
     };
    string[] Units = {"KB","MB","GB"};
    double V = X_Size;
    int U = -1;
    // Divides by 1024 until the value drops below 1024 or the units run out: 5,242,880 ends at V =
    // 5, U = 1 and prints "5 MB" without ".0", and sizes from a terabyte up stay in GB, such as
    // "2048 GB". Rounding comes after the loop, so 1,048,575 ends at 1023.999 KB and prints "1024
    // KB".
    while(V>=1024 && U<Units.Length-1){ V = V/1024; U++; }
    return (Math.Round(V*10)/10).ToString(System.Globalization.CultureInfo.InvariantCulture)+" "+Units[U];
  } finally{AL4_system.inc_cnt(ref CNT_M_Format_size,ref CNT1_M_Format_size);}
 }
public static long CNT_M_Format_size=0;
public static long CNT1_M_Format_size=0;

 /// <summary>
 /// The whole text of a file (its encoding detected from a byte order mark, UTF-8 otherwise); ""
 /// when it cannot be read.
 /// </summary>
 public static string M_File_to_string(string X_Path)
 {AL4_system.inc_cnt(ref CNT_M_File_to_string,ref CNT1_M_File_to_string);
  try {
    // An empty file and an unreadable one both return ""; only the unreadable case also goes to
    // AL4_system.Any_exception.
    try { return System.IO.File.ReadAllText(X_Path);
     } catch(Exception E){ AL4_system.Any_exception(E); }
    return "";
  } finally{AL4_system.inc_cnt(ref CNT_M_File_to_string,ref CNT1_M_File_to_string);}
 }
public static long CNT_M_File_to_string=0;
public static long CNT1_M_File_to_string=0;

} //~class C_File_path
} // ~namespace
