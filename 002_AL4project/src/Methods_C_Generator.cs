/*
 * Decides whether a class's generated unit must be rebuilt, builds output and test unit paths,
 * sorts classes into library or non-library sets, and manages .pas files in a target directory.
 * Settings come from the compiler object in the generator's F_Comp, such as defined names,
 * destination and optimizations. M_Collect_pas_files fills the shared F_list_pas, which
 * M_Delete_unnecessary_pas then reads, so collection must run first. Output unit names are built
 * the same way everywhere ("unit" + final name + ".pas"), so path building and stale-file
 * detection agree. It also colors compiler messages for the console and joins the generator's text
 * parts into one list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AL4;


namespace AL4_project {
/* Administor for classes Generator */
public partial class Methods_C_Generator : Methods_AL4_object{
   /// <summary>
   /// Returns the shared NoneObj placeholder instead of null when no generator is attached, so
   /// callers can read members without a null check.
   /// </summary>
   public C_Generator THIS {
      get { 
           if (This_obj == null) {
             return C_Generator.NoneObj_C_Generator;
             } else {
             return (C_Generator)This_obj; }
      }
   }
   public Methods_C_Generator(C_Generator obj_this) {
      This_obj = obj_this; }
   public Methods_C_Generator() {
   }
   /* Need to compile */
   public virtual bool M_Need_compile(Ref_obj X_C){
         // Six holders are created up front so that the finally block can discard every one of
         // them, whichever return path is taken.
         Ref_obj _b_date_time = C_File_path.St_file_detail.New();
         Ref_obj x1 = C_File_path.St_file_detail.New();
         Ref_obj x2 = C_Date_time.St_date_time.New();
         Ref_obj x3 = C_Date_time.St_date_time.New();
         Ref_obj x5 = C_Date_time.St_date_time.New();
         Ref_obj x6 = C_Date_time.St_date_time.New();
         try {
         // "$REBUILD" in the defined names forces recompilation of every class, before any file is
         // examined.
         if ( ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$REBUILD")>=0 ) {
            return true; }
         // r1 is true when no tests are needed; otherwise the compiler is flagged so that at least
         // one class is known to need testing.
         bool r1 = !C_Testing.M_Need_any_tests(((C_Generator)THIS.hard_link.Obj).F_Comp); 
         if ( !r1 ) {
            ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj.write).F_At_least_1_class_need_testing = true; }
         if ( !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Local_optimizations && !"".Equals(C_String_functions.M_Trim(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Optimizations))) {
            //Avoid the use of cache after change of optimization option, otherwise Method.cs of the generator are not populating in all_classes.Method
            return true; }
         // A missing output unit always means compile.
         string v_s = THIS.Do.M_Output_path_class(X_C);
         if ( !C_File_path.M_Exists(v_s)) {
            return true; }
         // When tests are needed, or F_TEST_value is set, a missing test unit also forces
         // compilation.
         if ( !r1 || ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value) {
            //If the class need testing and there is no test code produce
            if ( !C_File_path.M_Exists(THIS.Do.M_Output_test_path_class(X_C))) {
               return true; }}
         // Source file details are read once here and reused by both timestamp comparisons below.
         AL4.AL4_object.Object_assign_hard(ref _b_date_time, C_File_path.M_File_detail(((C_Type)X_C.Obj).F_Path).Obj);
         _b_date_time.Ref_dec_hard();
         //Check if file modified after or test code before

         if ( !r1 && C_File_path.M_Exists(THIS.Do.M_Output_test_path_class(X_C))) {
            // Test unit older than the source: for example, a test written at 09:00 and a source
            // edited at 10:00 gives a compare below 0, so the class is recompiled.
            AL4.AL4_object.Object_assign_hard(ref x1, C_File_path.M_File_detail(THIS.Do.M_Output_test_path_class(X_C)).Obj);
            x1.Ref_dec_hard();
            AL4.AL4_object.Object_assign_hard(ref x2, C_Date_time.M_Date_time(((C_File_path.St_file_detail)x1.Obj).f_Modified).Obj);
            x2.Ref_dec_hard();
            AL4.AL4_object.Object_assign_hard(ref x3, C_Date_time.M_Date_time(((C_File_path.St_file_detail)_b_date_time.Obj).f_Modified).Obj);
            x3.Ref_dec_hard();
            if ( C_Date_time.M_Compare(x2, x3) < 0 ) {
               return true; }
         }
         //File modified after test
         string v_s1 = v_s;
         //Last file produce
         AL4.AL4_object.Object_assign_hard(ref x1, C_File_path.M_File_detail(v_s1).Obj);
         x1.Ref_dec_hard();
         AL4.AL4_object.Object_assign_hard(ref x5, C_Date_time.M_Date_time(((C_File_path.St_file_detail)x1.Obj).f_Modified).Obj);
         x5.Ref_dec_hard();
         AL4.AL4_object.Object_assign_hard(ref x6, C_Date_time.M_Date_time(((C_File_path.St_file_detail)_b_date_time.Obj).f_Modified).Obj);
         x6.Ref_dec_hard();
         // Output strictly newer than the source is the only case that skips compilation; equal
         // timestamps still recompile.
         if ( C_Date_time.M_Compare(x5, x6) > 0 ) {
            return false;}
         else {
            //This file is more recent than that from AL4
            return true; }
         }
         finally {
            _b_date_time.Discard_struct();
            x1.Discard_struct();
            x2.Discard_struct();
            x3.Discard_struct();
            x5.Discard_struct();
            x6.Discard_struct();
         }
   }
   /* Output path of class */
   /* Generate the path of the class */
   public virtual string M_Output_path_class(Ref_obj X_C){
      // Example: final name "Foo" gives "unitFoo.pas" placed directly under the destination, with
      // a trailing slash ensured on the destination.
      string R = "";
      string vStr = "";
      vStr = "unit" + ((C_Type)X_C.Obj).F_Final_name + ".pas";
      R = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + C_File_path.M_Extract_file_name(vStr);
      return R;
   }
   /* Output testing path of class */

   /* Generate the path of the class */
   public virtual string M_Output_test_path_class(Ref_obj X_C){
      string R = "";
      string vStr = "";
      if ("TEST$".Length > 0) {
         // If the destination already contains "TEST$", the test unit uses the same path as the
         // normal output.
         if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination.IndexOf("TEST$")>=0) {
            {
               R = THIS.Do.M_Output_path_class(X_C);
               return R;
            }}}
      vStr = "unit" + ((C_Type)X_C.Obj).F_Final_name + ".pas";
      // Otherwise the test unit goes in a "TEST$" subfolder of the destination, with the same file
      // name as the normal output.
      R = C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination) + C_String_functions.M_Trailing_slash("TEST$") + C_File_path.M_Extract_file_name(vStr);
      return R;
   }
   /* Development IDE environment */
   public virtual bool M_Ide_debug(){
      bool R = false;
      //debugging session in this programming IDE
      R = !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final && ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$DEBUG")>=0;
      return R;
   }
   /* Class belongs to a not_dll set */
   public virtual bool M_class_in_not_dll(Ref_obj X_C){
      bool R = false;
      //True if class belongs to a not dll script or library
      R = ((C_Generator)THIS.hard_link.Obj).F_not_dll.IndexOf(((C_Type)X_C.Obj).F_Names.get_str(0)) >= 0;
      R = R || !"".Equals(((C_Type)X_C.Obj).F_Names.get_str(1)) && !(((C_Generator)THIS.hard_link.Obj).F_not_dll.IndexOf(((C_Type)X_C.Obj).F_Names.get_str(1))<0);
      return R;
   }
   /* Class must be produce in a library */

   public virtual bool M_class_to_dll(Ref_obj X_C){
      bool R = false;
      // Every class outside the not-dll set goes to the library.
      R = !THIS.Do.M_class_in_not_dll(X_C);
      return R;
   }
   /* List Pas file of a directory */
   public virtual void M_Collect_pas_files(string X_Path){
      string v_Str = "";
      ((C_Generator)THIS.hard_link.Obj).F_list_pas.Clear();
      // F_list_pas is cleared first, so it holds only the current directory's catalog.
      C_File_path.M_Catalog(X_Path, ((C_Generator)THIS.hard_link.Obj).F_list_pas);
      int tv1 = (int)AL4.AL4_system.imin(((C_Generator)THIS.hard_link.Obj).F_list_pas.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_list_pas.Count - 1);
      // The loop runs backwards so that Delete(i) does not shift the entries still to be visited.
      for(int i = tv1; i > (-1); i -- ) {
         v_Str = ((C_Generator)THIS.hard_link.Obj).F_list_pas.get_str(i);
         // The shared activity counter is decremented for each item; when it goes below zero,
         // check_long_operation is called. The same pattern appears in the other loops.
         if ( -- AL4_system.global_activity_counter < 0) {
         AL4.AL4_system.check_long_operation(); }
         // The match is case-insensitive, so "A.PAS" is kept and "a.ppu" is removed.
         if ( !(C_String_functions.M_Ending(C_String_functions.M_Lower(v_Str), ".pas"))) {
             ((C_Generator)THIS.hard_link.Obj).F_list_pas.Delete(i);}}
   }
   /* Quote a value for a bash command line */
   private static string M_Bash_quote(string X_s){
      // Wraps the value in single quotes and turns each embedded quote into '\'' (close, escaped
      // quote, reopen); for example it's becomes 'it'\''s'.
      return "'" + X_s.Replace("'", "'\\''") + "'";
   }
   /* Delete unnecessary .pas file of a target directory */
   public virtual void M_Delete_unnecessary_pas(string X_Path){
      DynAStr v_s = new DynAStr();
      string v_Str = "";
      Ref_obj z_class = C_Type.NoneObj_C_Type.hard_link;
       string pas_name = "";
       string pas_name_2 = "";
      //the Commandes (only one command, to use faster
      try {
         // Files are deleted only during a "$REBUILD" run.
         if ( ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf("$REBUILD") < 0) {
            return;}
         //this procedure only with $REBUILD
         v_s.Delete_range(0, int.MaxValue);
         //Each .pas file of the directory to compile
         int tv2 = ((C_Generator)THIS.hard_link.Obj).F_list_pas.Count;
         for (int ii = 0; ii < tv2; ii++) {
            v_Str = ((C_Generator)THIS.hard_link.Obj).F_list_pas.get_str(ii);
            if ( -- AL4_system.global_activity_counter < 0) {
               AL4.AL4_system.check_long_operation(); }
            // al4.pas and all_classes.pas are never deleted.
            if ( !(AL4.AL4_system.ArrayContains(new[]{"al4.pas","all_classes.pas"}, C_String_functions.M_Lower(v_Str)))) {
               bool v_found = false;
               for(int ic = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count, iC = 0; iC < ic; iC++) {
                  AL4.AL4_object.Object_assign_hard(ref z_class, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(iC).Obj);
                  if ( -- AL4_system.global_activity_counter < 0) {
                     AL4.AL4_system.check_long_operation(); }
                  pas_name = "unit" + ((C_Type)z_class.Obj).F_Final_name + ".pas";
                  // A file is kept when its name matches any class's unit name, ignoring case.
                  if (C_String_functions.M_Lower(v_Str).Equals(C_String_functions.M_Lower(pas_name))) {
                     v_found = true;
                     break; }}
               if ( !v_found) {
                  for(int ip = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Copy_files.Count, iP = 0; iP < ip; iP++) {
                     pas_name_2 = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Copy_files.get_str(iP);
                     if ( -- AL4_system.global_activity_counter < 0) {
                        AL4.AL4_system.check_long_operation(); }
                     // Copy-file entries are compared after removing a leading "<bin>", trimming
                     // and lowercasing.
                     pas_name_2 = C_String_functions.M_Lower(C_String_functions.M_Trim(C_String_functions.M_Remove_starting(pas_name_2, "<bin>")));
                     if (C_String_functions.M_Lower(v_Str).Equals(pas_name_2)) {
                        v_found = true;
                        break; }}}
               if ( !v_found) {
                  //delete file
                  if ("WINDOWS".Equals(((C_Generator)THIS.hard_link.Obj).F_Target)) {
                     // On Windows, the ".*" extension removes every file with that base name; "%"
                     // is doubled so the batch interpreter does not expand it. X_Path is joined
                     // without a separator, so it must already end with one.
                     v_s.Add("del /q " + '"' + (X_Path + C_File_path.M_Change_ext(v_Str, ".*")).Replace("%", "%%") + '"'); }
                  else {
                     // Elsewhere, the .ppu, the .o and the .pas file are each removed with a
                     // quoted rm -f.
                     v_s.Add("rm -f " + M_Bash_quote(X_Path + C_File_path.M_Change_ext(v_Str, ".ppu")));
                     v_s.Add("rm -f " + M_Bash_quote(X_Path + C_File_path.M_Change_ext(v_Str, ".o")));
                     v_s.Add("rm -f " + M_Bash_quote(X_Path + v_Str)); }}}//case of Free Pascal compiler, an .o file is generated too
         }//Each file
         // All commands are gathered first and run as a single script, avoiding a separate process
         // per file.
         if ( v_s.Count == 0) {
            return; }//Nothing to do
         if ("WINDOWS".Equals(((C_Generator)THIS.hard_link.Obj).F_Target)) {
            //Execute this batch file
            C_Text_file.M_Text_save(X_Path + "del_pas.bat", v_s);
            C_System_functions.M_Execute_program(X_Path + "del_pas.bat", "", 0); }
         else {
            //Execute this batch file
            v_s.Insert(0, "#!/bin/bash");
            C_Text_file.M_Unix_text_save(X_Path + "del_pas.sh", v_s);
            C_System_functions.M_Execute_program("/bin/bash", X_Path + "del_pas.sh", 2); }
      }
      catch (OutOfMemoryException v_TryVar2) {
         // On out-of-memory, the error is reported; it is rethrown only when Recursion_counter is
         // above 1, otherwise the method returns quietly.
         AL4_system.Any_exception(v_TryVar2);
         if (AL4.AL4_system.Recursion_counter > 1) {
            throw; }
         return; }
      finally {
         v_s.Clear();
         // Releases the class reference held by the last loop iteration.
         z_class.Ref_dec_hard();
      }
   }//try

   /* Console messages except reserved for IDE */
   public virtual void M_out_messages_to_console(ArrayStr X_T){
      //T is a result of 2>errors.txt
      string v_Str = "";
      string x2 = "";
       int position_end = 0;
       string tx3;
       int tx4;
      C_Console.M_Console_color(11);//light aqua color
      int tx1 = X_T.Count;
      for(int ix = 0; ix < tx1; ix++) {
         v_Str = X_T.get_str(ix);
         if ( -- AL4_system.global_activity_counter < 0) {
            AL4.AL4_system.check_long_operation(); }
         v_Str = C_String_functions.M_RTrim(v_Str);
         // A leading carriage return is dropped after the right trim.
         if ("\r".Equals(AL4.AL4_system.Single_symbol(v_Str, 0))) {
            //eliminate carriage return at start
            v_Str = AL4_system.Substring(v_Str, 1, v_Str.Length - 1); }
         x2 = C_String_functions.M_Trim(v_Str);
         // Labels such as "symbol:" and "location:" are printed in color 14 up to the first colon,
         // with the rest in color 11. The colon index comes from the untrimmed line, so leading
         // spaces stay with the label.
         if (C_String_functions.M_Starting(x2, "symbol  :") || C_String_functions.M_Starting(x2, "location:") || C_String_functions.M_Starting(x2, "symbol:")) {
            position_end = v_Str.IndexOf(":");
            C_Console.M_Console_color(14);
            AL4_system.Write(AL4_system.Substring(v_Str, 0, (position_end)));
            C_Console.M_Console_color(11);
            AL4_system.Write(AL4_system.Substring(v_Str, (position_end + 1), v_Str.Length - 1) + '\r' + '\n'); }
         else {
            // "error:" is checked first, so it wins when both markers appear; "fatal:" is
            // recognised only when F_FPC is set. Both searches ignore case.
            if ("error:".Length > 0 && C_String_functions.M_Lower(v_Str).IndexOf("error:")>=0) {
               tx3 = "error:"; }
            else {
               if (((C_Generator)THIS.hard_link.Obj).F_FPC && "fatal:".Length > 0 && C_String_functions.M_Lower(v_Str).IndexOf("fatal:")>=0) {
                  tx3 = "fatal:"; }
               else {
                  tx3 = ""; }}
            if ( !"".Equals(tx3)) {
               //error message
               C_Console.M_Console_color(12);
               // Each error line is preceded by a separator in color 12, then split into the text
               // before the marker, the marker itself in color 14, and the rest.
               AL4_system.Write("--------------------------------------------------------------------------------");
               C_Console.M_Console_color(11);
               tx4 = C_String_functions.M_Lower(v_Str).IndexOf(tx3);
               AL4_system.Write(AL4_system.Substring(v_Str, 0, (tx4 - 1)));
               C_Console.M_Console_color(14);
               AL4_system.Write(AL4_system.Substring(v_Str, tx4, (tx4 + 5)));
               C_Console.M_Console_color(11);
               AL4_system.Write(AL4_system.Substring(v_Str, (tx4 + 6), v_Str.Length - 1) + '\r' + '\n'); }
            else {
               AL4_system.Write(v_Str + '\r' + '\n'); }}}
      // Resets the console color so later output is not tinted.
      C_Console.M_Console_color(7);//normal color
   }
   /* Unite all .pas Script Parts 

      Collect all .pas parts in correct order */
   public virtual void M_unite_parts(ArrayStr X_Ou){
      string z_Part = "";
      try {
         // X_Ou is replaced, not extended.
         X_Ou.Clear();
         int tx1 = ((C_Generator)THIS.hard_link.Obj).F_td.Count;
         // Parts are appended in a fixed order: all of F_td, then F_fd, then F_im.
         for (int ix = 0; ix < tx1; ix++) {
            z_Part = ((C_Generator)THIS.hard_link.Obj).F_td.get_str(ix);
            if ( -- AL4_system.global_activity_counter < 0) {
               AL4.AL4_system.check_long_operation(); }
            X_Ou.Add(z_Part); }
         int tx2 = ((C_Generator)THIS.hard_link.Obj).F_fd.Count;
         for (int ix = 0; ix < tx2; ix++) {
            z_Part = ((C_Generator)THIS.hard_link.Obj).F_fd.get_str(ix);
            if ( -- AL4_system.global_activity_counter < 0) {
               AL4.AL4_system.check_long_operation(); }
            X_Ou.Add(z_Part); }
         int tx3 = ((C_Generator)THIS.hard_link.Obj).F_im.Count;
         for (int ix = 0; ix < tx3; ix++) {
            z_Part = ((C_Generator)THIS.hard_link.Obj).F_im.get_str(ix);
            if ( -- AL4_system.global_activity_counter < 0) {
               AL4.AL4_system.check_long_operation(); }
            X_Ou.Add(z_Part); }
      }
      catch (OutOfMemoryException v_TryVar2) {
         // Same out-of-memory handling as in M_Delete_unnecessary_pas; X_Ou may be left partly
         // filled.
         AL4_system.Any_exception(v_TryVar2);
         if (AL4.AL4_system.Recursion_counter > 1) {
            throw; }
      }
   }//try
}//Methods_C_Generator
}//Namespace
