/*
 * Generates the build files for a C# project in the compiler's destination folder: the .csproj,
 * AssemblyInfo.cs, AL4.cs and app.config. Each file is made by copying a section of template lines
 * from C_Generator.DATA, bounded by marker lines, and rewriting placeholders and tagged lines
 * according to the compiler settings. M_generate_project builds each file in turn in the
 * generator's shared line list F_o, saves it through one text-file object whose path is changed
 * per file, and clears F_o before starting the next. The framework version chosen first feeds the
 * .csproj, the default assembly GUID and app.config.
 */
using System;
using AL4;
namespace AL4_project
{
  public partial class Methods_C_Generator : Methods_AL4_object
  {
    /// <summary>
    /// Writes the four project files into F_Comp.F_Destination; X_Exe replaces the template's
    /// Program assembly name. Only OutOfMemoryException is caught; any other exception leaves the
    /// method with the files written so far already saved, and the finally block still releases the
    /// held objects.
    /// </summary>
    public virtual void M_generate_project(string X_Exe)
    {
      // Csproj, Cls and Native start as the none objects of their types so that the finally block
      // can release them even when the method stops early.
      string Framework_version=""; Ref_obj Csproj=C_Text_file.NoneObj_C_Text_file.hard_link; string Csproj_line=""; 
      DynAStr Cs_files=new DynAStr(); 
      int Header_end_ix=0; int Second_section=0; string Tools_version=""; int h=0; string Framework_block=""; 
      DynAStr Classes_names=new DynAStr(); Ref_obj Cls=C_Type.NoneObj_C_Type.hard_link; 
      string Class_name=""; string C_line=""; string Path=""; 
      int Data_first=0; int Data_last=0; 
      string Reference_line=""; 
      int AL4_code_start=0; int AL4_code_end=0; 
      string Assembly_title=""; string Assembly_description=""; string Assembly_configuration=""; string Assembly_company=""; string Assembly_product=""; string Assembly_copyright=""; string Assembly_trademark=""; string Assembly_version=""; string Assembly_file_version=""; string Assembly_guid=""; 
      DynAStr Warnings=new DynAStr(); string Warning_text=""; 
      int Code_start=0; int Code_end=0; bool Skip_lines=false; string Line=""; string Trim_line=""; 
      Ref_obj Native=C_Collect_native_functions.NoneObj_C_Collect_native_functions.hard_link; 
      string Line_=""; 
      try
      {
        // F_Defined_name and F_Defined_value are parallel lists, so the index of a name gives its
        // value; a $FRAMEWORK definition takes priority over the AL4Framework environment
        // variable.
        if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$FRAMEWORK")>=0)
        {
          Framework_version=THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$FRAMEWORK"));
          // An unlisted version only produces a warning; the value is still used as given.
          if(!AL4_system.ArrayContains(new string[8] {"4.0","4","4.5","4.5.1","4.5.2","4.6.1","4.7.2","4.8"},Framework_version))
          {
            THIS.hard_link.Obj.F_Comp.Obj.Do.M_Warning(AL4_system.Localize_str[18+C_Generator.First_localize_item_C_Generator]);
          }
        }
        else
        {
          // Used only when no $FRAMEWORK definition exists; an empty or unset variable falls
          // through to the verbose notice and later to the default.
          if(!"".Equals(C_System_functions.M_Get_environment_var("AL4Framework")))
          {
            Framework_version=C_System_functions.M_Get_environment_var("AL4Framework");
            // This is a string comparison, not a numeric one: "2.0" sorts before "3.5", so it is
            // warned about and cleared, and the default chosen below then applies.
            if(Framework_version.CompareTo("3.5")<0)
            {
              THIS.hard_link.Obj.F_Comp.Obj.Do.M_Warning("Unknown framework in AL4Framework environment variable: "+Framework_version+", will reset to default");
              Framework_version="";
            }
          }
          else
          {
            // The notice is printed in console colour 12, and the colour is then set back to 7.
            if(THIS.hard_link.Obj.F_Comp.Obj.F_Verbose) { C_Console.M_Console_color(12); AL4_system.Write(AL4_system.Localize_str[19+C_Generator.First_localize_item_C_Generator]+'\r'+'\n'); C_Console.M_Console_color(7); }
          }
        }
        // && binds tighter than ||, so "4" always becomes "4.0", and an empty version becomes
        // "4.0" only when the platform info contains "Windows 1".
        if("4".Equals(Framework_version)||"".Equals(Framework_version) && "Windows 1".Length>0 && C_System_functions.M_Platform_info().IndexOf("Windows 1")>=0) Framework_version="4.0";
        // Any version still empty at this point defaults to 4.8.
        if("".Equals(Framework_version)) Framework_version="4.8";
        // The .csproj is named after F_Project in the destination folder. Its current contents are
        // loaded into F_o so that its existing compile entries can be kept.
        AL4_object.Object_assign_hard(ref Csproj,C_Text_file.New().Obj);
        Csproj.Obj.write.F_Path=C_String_functions.M_Trailing_slash(THIS.hard_link.Obj.F_Comp.Obj.F_Destination)+THIS.hard_link.Obj.F_Comp.Obj.F_Project+".csproj";
        Csproj.Obj.Do.M_Load(THIS.hard_link.Obj.F_o);
        // Collects the file names of earlier compile entries. For example, <Compile
        // Include="Foo.cs" /> is cut after its first quote to Foo.cs" />, then before the next
        // quote to Foo.cs, which is added to Cs_files.
        for(int i=THIS.hard_link.Obj.F_o.Count,Cnt_i=0;Cnt_i<i;Cnt_i++)
        {
          if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
          Csproj_line=THIS.hard_link.Obj.F_o.get_str(Cnt_i);
          { Csproj_line=C_String_functions.M_Trim(Csproj_line);  if(C_String_functions.M_Starting(Csproj_line,"<Compile Include="))
          { Csproj_line=AL4_system.Substring(Csproj_line,Csproj_line.IndexOf('"')+1,Csproj_line.Length-1);  Csproj_line=AL4_system.Substring(Csproj_line,0,Csproj_line.IndexOf('"')-1);  Cs_files.Add(Csproj_line);}
          }
        }
        // F_o is emptied so the new .csproj can be built from the template rather than appended to
        // the old one.
        THIS.hard_link.Obj.F_o.Clear();
        // The .csproj template header lies between the --CSPROJ--1 and --CSPROJ--2 marker lines of
        // DATA; neither marker line is copied.
        Header_end_ix=C_Generator.DATA.IndexOf("--CSPROJ--1");
        Second_section=C_Generator.DATA.IndexOf("--CSPROJ--2");
        Tools_version="4.0";
        // Another string comparison: "4.6.1" and "4.8" give tools version 12.0, while "4.5.2"
        // keeps 4.0.
        if(Framework_version.CompareTo("4.6")>=0) Tools_version="12.0";
        // Limit_h ends up equal to Second_section, so h runs from the line after marker 1 to the
        // line before marker 2.
        int Cnt_h=Header_end_ix+1,Limit_h=Second_section-1;   Limit_h+=1;   h=Cnt_h;   for(;h<Limit_h;h++)
        {
          if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
          // Each checks below looks at the line just appended (index Count-1), and may rewrite it
          // in place or delete it again.
          THIS.hard_link.Obj.write.F_o.Add(C_String_functions.M_Replace_all(C_String_functions.M_Replace(C_Generator.DATA.get_str(h),"TOOLS-VERSION",Tools_version),"FRAMEWORK-VERSION",Framework_version));
          // A template output path of "." is replaced by the destination folder with a trailing
          // slash.
          if("<OutputPath>.</OutputPath>".Equals(C_String_functions.M_Trim(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1)))) THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,"<OutputPath>"+C_String_functions.M_Trailing_slash(THIS.hard_link.Obj.F_Comp.Obj.F_Destination)+"</OutputPath>");
          // A line tagged FRAMEWORK<ver>: is kept only for matching frameworks, with the tag
          // stripped. For example, FRAMEWORK4.5+:  <X/> becomes the line "  <X/>" with block
          // "4.5+". A trailing + makes the test a prefix match, so 4.5.2 keeps the line and 4.8
          // drops it.
          if(C_String_functions.M_Starting(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"FRAMEWORK"))
          { Framework_block=AL4_system.Substring(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),0,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).IndexOf(":")-1);  THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,AL4_system.Substring(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),Framework_block.Length+1,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).Length-1)); Framework_block=AL4_system.Substring(Framework_block,"FRAMEWORK".Length,Framework_block.Length-1);
            if(!"+".Equals(AL4_system.Single_symbol(Framework_block,Framework_block.Length-1))||!(C_String_functions.M_Starting(Framework_version,AL4_system.Substring(Framework_block,0,Framework_block.Length-1-1))))
            {
              // Without a +, or when the prefix does not match, the line survives only if the
              // version equals the block text exactly.
              if(!Framework_version.Equals(Framework_block))
                THIS.hard_link.Obj.F_o.Delete(THIS.hard_link.Obj.F_o.Count-1);
            }
          }
          else
          {
            // CONSOLE: lines are kept, without the prefix, only for console applications;
            // otherwise they are deleted.
            if(C_String_functions.M_Starting(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"CONSOLE:"))
            {
              if(THIS.Do.M_is_console_app()) THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,AL4_system.Substring(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"CONSOLE:".Length,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).Length-1));
              else
              {
                THIS.hard_link.Obj.F_o.Delete(THIS.hard_link.Obj.F_o.Count-1);
              }
            }
            else
            {
              // VISUAL: lines are the opposite case: they are kept only when M_is_console_app is
              // false.
              if(C_String_functions.M_Starting(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"VISUAL:"))
              {
                if(!THIS.Do.M_is_console_app()) THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,AL4_system.Substring(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"VISUAL:".Length,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).Length-1));
                else  THIS.hard_link.Obj.F_o.Delete(THIS.hard_link.Obj.F_o.Count-1);
              }
              else
              {
                // When $x64 is defined, the platform target is forced to x64. Otherwise, for
                // framework 4.6 or later, a Prefer32Bit false line is appended after it.
                if(C_String_functions.M_Starting(C_String_functions.M_Trim(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1)),"<PlatformTarget>"))
                {
                  if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$x64")>=0) THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,"<PlatformTarget>x64</PlatformTarget>");
                  else if(Framework_version.CompareTo("4.6")>=0) THIS.hard_link.Obj.write.F_o.Add("  <Prefer32Bit>false</Prefer32Bit>");
                }
              }
            }
          }
        }
        // Classes_names collects every .cs name given a compile entry, and is used to detect
        // duplicates among the copied files.
        Classes_names.Delete_range(0,int.MaxValue);
        for(int i=THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.Count,Cnt_i=0;Cnt_i<i;Cnt_i++)
        {
          AL4_object.Object_assign_hard(ref Cls,THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.get_obj(Cnt_i).Obj);
          if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
          // Each class that M_skip_class does not exclude gets a compile entry and is removed from
          // Cs_files, so the leftover-file pass below will not list it a second time.
          if(!(THIS.Do.M_skip_class(Cls)))
          {
            Classes_names.Add(Cls.Obj.F_Final_name+".cs"); Cs_files.Remove(Cls.Obj.F_Final_name+".cs"); THIS.hard_link.Obj.write.F_o.Add("   <Compile Include="+'"'+Cls.Obj.F_Final_name+".cs"+'"'+" />");
          }
        }
        // AssemblyInfo.cs and AL4.cs are always listed; both are written later by this method.
        THIS.hard_link.Obj.write.F_o.Add("    <Compile Include="+'"'+"AssemblyInfo.cs"+'"'+" />");
        THIS.hard_link.Obj.write.F_o.Add("    <Compile Include="+'"'+"AL4.cs"+'"'+" />");
        // F_Copy_files and F_Copy_for_class are parallel lists: the owning class of a copied file
        // sits at the same index, or is none.
        for(int i=THIS.hard_link.Obj.F_Comp.Obj.F_Copy_files.Count,Cnt_i=0;Cnt_i<i;Cnt_i++)
        {
          if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
          Path=THIS.hard_link.Obj.F_Comp.Obj.F_Copy_files.get_str(Cnt_i);
          // A copied file is dropped here only when all of these hold: test mode is off,
          // optimizations are set, it has an owning class, and that class is skipped.
          if(THIS.hard_link.Obj.F_Comp.Obj.F_TEST_value||"".Equals(C_String_functions.M_Trim(THIS.hard_link.Obj.F_Comp.Obj.F_Optimizations))||AL4_system.Is_none(THIS.hard_link.Obj.F_Comp.Obj.F_Copy_for_class.get_obj(Cnt_i))||!(THIS.Do.M_skip_class(THIS.hard_link.Obj.F_Comp.Obj.F_Copy_for_class.get_obj(Cnt_i))))
          {
            // With optimization R active outside test mode, a file with an owning class is also
            // dropped unless that class is still in F_All_classes.
            if(THIS.hard_link.Obj.F_Comp.Obj.F_TEST_value||!("R".Length>0&&THIS.hard_link.Obj.F_Comp.Obj.F_Optimizations.IndexOf("R")>=0)||AL4_system.Is_none(THIS.hard_link.Obj.F_Comp.Obj.F_Copy_for_class.get_obj(Cnt_i))||(THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.IndexOf(THIS.hard_link.Obj.F_Comp.Obj.F_Copy_for_class.get_obj(Cnt_i))>=0))
            {
              // Only paths that already end in .cs are listed, because changing their extension to
              // .cs leaves them unchanged.
              if(Path.Equals(C_File_path.M_Change_ext(Path,".cs")))
              {
                Class_name=C_File_path.M_Extract_file_name(Path);
                // A name already listed gives a localized warning instead of a second compile
                // entry.
                if(Classes_names.IndexOf(Class_name)>=0)
                {
                  THIS.hard_link.Obj.F_Comp.Obj.Do.M_Warning(AL4_system.Localize_str[20+C_Generator.First_localize_item_C_Generator]+": "+Class_name);
                }
                else
                {
                  Classes_names.Add(Class_name);Cs_files.Remove(Class_name); THIS.hard_link.Obj.write.F_o.Add("   <Compile Include="+'"'+Class_name+'"'+" />");
                }
              }
            }
          }
        }
        // Remaining entries from the old .csproj are kept only if no identical trimmed compile
        // line was already written and the file still exists in the destination folder.
        for(int i=Cs_files.Count,Cnt_i=0;Cnt_i<i;Cnt_i++)
        {
          if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
          Path=Cs_files.get_str(Cnt_i); Reference_line="<Compile Include="+'"'+Path+'"'+" />";
          bool Already_added=false;
          for(int i2=THIS.hard_link.Obj.F_o.Count,Cnt_i2=0;Cnt_i2<i2;Cnt_i2++)
          { C_line=THIS.hard_link.Obj.F_o.get_str(Cnt_i2);
            if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
            if(Reference_line.Equals(C_String_functions.M_Trim(C_line))) { Already_added=true; break; }
          }
          if(!Already_added&&C_File_path.M_Exists(C_String_functions.M_Trailing_slash(THIS.hard_link.Obj.F_Comp.Obj.F_Destination)+Path))
          {
            // Re-added entries are indented by two spaces.
            THIS.hard_link.Obj.write.F_o.Add("  "+Reference_line);
          }
        }
        // Lines after marker --CSPROJ--2 up to, but not including, --CSPROJ--3 are copied
        // verbatim, with no placeholder replacement. Data_last nets to Second_section+1.
        Data_first=C_Generator.DATA.IndexOf("--CSPROJ--3");
        Data_last=Second_section+1;   Data_last-=1;   Data_last+=1;   h=Data_last;   for(;h<Data_first;h++)
        {
          if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
          THIS.hard_link.Obj.write.F_o.Add(C_Generator.DATA.get_str(h));
        }
        // With F_Noconsole set, only the first line containing <OutputType> is replaced, with
        // WinExe.
        if(THIS.hard_link.Obj.F_Comp.Obj.F_Noconsole)
        {
          for(int i=THIS.hard_link.Obj.F_o.Count,Cnt_i=0;Cnt_i<i;Cnt_i++)
          {
            if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
            Csproj_line=THIS.hard_link.Obj.F_o.get_str(Cnt_i);
            if("<OutputType>".Length>0&&Csproj_line.IndexOf("<OutputType>")>=0) { THIS.hard_link.Obj.write.F_o.set_str(Cnt_i,"<OutputType>WinExe</OutputType>"); break; }
          }
        }
        // Every line that trims to the Program assembly-name element is given X_Exe instead.
        for(int i=THIS.hard_link.Obj.F_o.Count,Cnt_i=0;Cnt_i<i;Cnt_i++)
        {
          if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
          Csproj_line=THIS.hard_link.Obj.F_o.get_str(Cnt_i);
          if("<AssemblyName>Program</AssemblyName>".Equals(C_String_functions.M_Trim(Csproj_line))) THIS.hard_link.Obj.write.F_o.set_str(Cnt_i,"<AssemblyName>"+X_Exe+"</AssemblyName>");
        }
        // The .csproj is written from F_o. F_o is then cleared so AssemblyInfo.cs can be built in
        // it.
        Csproj.Obj.Do.M_Save(THIS.hard_link.Obj.F_o);
        THIS.hard_link.Obj.F_o.Clear();
        // The AssemblyInfo.cs template lies between the --ASSEMBLY--( and --ASSEMBLY--) markers,
        // both excluded.
        AL4_code_start=C_Generator.DATA.IndexOf("--ASSEMBLY--(");
        AL4_code_end=C_Generator.DATA.IndexOf("--ASSEMBLY--)");
        // Warnings collects the names of assembly definitions that were missing, and is reported
        // once after the loop.
        Warnings.Delete_range(0,int.MaxValue);
        AL4_code_start+=1;   AL4_code_end-=1;   AL4_code_end+=1;   h=AL4_code_start;   for(;h<AL4_code_end;h++)
        {
          if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
          THIS.hard_link.Obj.write.F_o.Add(C_Generator.DATA.get_str(h));
          // The placeholders are tested in a fixed order and only the first one found on a line is
          // replaced. A missing definition is recorded in Warnings and the placeholder becomes an
          // empty string, except for the two version fields.
          if("ASSEMBLY-TITLE".Length>0 && THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).IndexOf("ASSEMBLY-TITLE")>=0)
          { if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Title")>=0) Assembly_title=THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Title"));
            else Warnings.Add("$Title"); THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,C_String_functions.M_Replace(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"ASSEMBLY-TITLE",Assembly_title));
          }
          else
          {
            if("ASSEMBLY-DESCRIPTION".Length>0 && THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).IndexOf("ASSEMBLY-DESCRIPTION")>=0)
            { if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Description")>=0) Assembly_description=THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Description"));
              else Warnings.Add("$Description"); THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,C_String_functions.M_Replace(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"ASSEMBLY-DESCRIPTION",Assembly_description));
            }
            else
            {
              if("ASSEMBLY-CONFIGURATION".Length>0 && THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).IndexOf("ASSEMBLY-CONFIGURATION")>=0)
              { if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Configuration")>=0) Assembly_configuration=THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Configuration"));
                else Warnings.Add("$Configuration"); THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,C_String_functions.M_Replace(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"ASSEMBLY-CONFIGURATION",Assembly_configuration));
              }
              else
              {
                if("ASSEMBLY-COMPANY".Length>0 && THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).IndexOf("ASSEMBLY-COMPANY")>=0)
                { if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Company")>=0) Assembly_company=THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Company"));
                  else    Warnings.Add("$Company"); THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,C_String_functions.M_Replace(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"ASSEMBLY-COMPANY",Assembly_company));
                }
                else
                {
                  if("ASSEMBLY-PRODUCT".Length>0 && THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).IndexOf("ASSEMBLY-PRODUCT")>=0)
                  { if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$ProductName")>=0) Assembly_product=THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$ProductName"));
                    else Warnings.Add("$ProductName");   THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,C_String_functions.M_Replace(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"ASSEMBLY-PRODUCT",Assembly_product));
                  }
                  else
                  {
                    if("ASSEMBLY-COPYRIGHT".Length>0 && THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).IndexOf("ASSEMBLY-COPYRIGHT")>=0)
                    { if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Copyright")>=0) Assembly_copyright=THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Copyright"));
                      else Warnings.Add("$Copyright");     THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,C_String_functions.M_Replace(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"ASSEMBLY-COPYRIGHT",Assembly_copyright));
                    }
                    else
                    {
                      if("ASSEMBLY-TRADEMARK".Length>0 && THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).IndexOf("ASSEMBLY-TRADEMARK")>=0)
                      { if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Trademark")>=0) Assembly_trademark=THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Trademark"));
                        else Warnings.Add("$Trademark");     THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,C_String_functions.M_Replace(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"ASSEMBLY-TRADEMARK",Assembly_trademark));
                      }
                      else
                      {
                        if("ASSEMBLY-VERSION".Length>0 && THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).IndexOf("ASSEMBLY-VERSION")>=0)
                        { if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Version")>=0) Assembly_version=THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$Version"));
                          else { Warnings.Add("$Version"); Assembly_version="1.0.0.0"; }
                          if(!C_Generator.M_valid_version(Assembly_version)) THIS.hard_link.Obj.F_Comp.Obj.Do.M_Error(AL4_system.Localize_str[21+C_Generator.First_localize_item_C_Generator]);
                          THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,C_String_functions.M_Replace(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"ASSEMBLY-VERSION",Assembly_version));
                        }
                        else
                        {
                          if("ASSEMBLY-FILE-VERSION".Length>0 && THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).IndexOf("ASSEMBLY-FILE-VERSION")>=0)
                          { if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$FileVersion")>=0) Assembly_file_version=THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$FileVersion"));
                            else { Warnings.Add("$FileVersion"); Assembly_file_version="1.0.0.0"; }
                            if(!C_Generator.M_valid_version(Assembly_file_version)) THIS.hard_link.Obj.F_Comp.Obj.Do.M_Error(AL4_system.Localize_str[22+C_Generator.First_localize_item_C_Generator]);
                            THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,C_String_functions.M_Replace(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"ASSEMBLY-FILE-VERSION",Assembly_file_version));
                          }
                          else
                          {
                            if("ASSEMBLY-GUID".Length>0&&THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1).IndexOf("ASSEMBLY-GUID")>=0)
                            {
                              // The $AssemblyGuid lookup is not guarded by a presence test. When
                              // it yields an empty string, a fixed GUID is chosen by framework
                              // version.
                              Assembly_guid=THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$AssemblyGuid"));
                              // The default GUID depends on the framework: below 4.5 (for example
                              // 4.0) takes the first, up to 4.6 (for example 4.5.2 or 4.6) takes
                              // the second, and later versions such as 4.6.1 or 4.8 take the
                              // third.
                              if("".Equals(Assembly_guid)&&Framework_version.CompareTo("4.5")<0) Assembly_guid="60632088-2212-47f0-8a7a-2224d0b93bd9"; else if("".Equals(Assembly_guid)&&Framework_version.CompareTo("4.6")<=0) Assembly_guid="e2bf218c-9e3d-46bb-8f2a-6f35706e3eca"; else if("".Equals(Assembly_guid)) Assembly_guid="b61c1ff2-945e-4757-babe-e43b68b26aed";
                              THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,C_String_functions.M_Replace(THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1),"ASSEMBLY-GUID",Assembly_guid));
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
        // Missing names are joined in one warning, each followed by "; ". For example, missing
        // $Title and $Company give "$Title; $Company; ".
        if(Warnings.Count>0)
        {
          Warning_text="";
          for(int i=Warnings.Count,Cnt_i=0;Cnt_i<i;Cnt_i++)
          {
            if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
            Warning_text=Warning_text+Warnings.get_str(Cnt_i)+"; ";
          }
          THIS.hard_link.Obj.F_Comp.Obj.Do.M_Warning(AL4_system.Localize_str[23+C_Generator.First_localize_item_C_Generator]+": "+Warning_text);
        }
        // The same text-file object is reused with a new path, so AssemblyInfo.cs is written
        // beside the .csproj.
        Csproj.Obj.write.F_Path=C_String_functions.M_Trailing_slash(THIS.hard_link.Obj.F_Comp.Obj.F_Destination)+"AssemblyInfo.cs";
        Csproj.Obj.Do.M_Save(THIS.hard_link.Obj.F_o);
        THIS.hard_link.Obj.F_o.Clear();
        // The AL4.cs runtime template lies between the --AL4.cs--( and --AL4.cs--) markers.
        // Skip_lines marks that the output is inside a conditional block whose class is absent.
        Code_start=C_Generator.DATA.IndexOf("--AL4.cs--(");
        Code_end=C_Generator.DATA.IndexOf("--AL4.cs--)");
        Skip_lines=false;
        Code_start+=1;   Code_end-=1;   Code_end+=1;   h=Code_start;   for(;h<Code_end;h++)
        {
          if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
          Line=C_Generator.DATA.get_str(h); Trim_line=C_String_functions.M_Trim(Line);
          // In diagnostics mode, //#define DIAGNOSTICS lines are uncommented. A line that also
          // contains LIGHT is uncommented only when F_Diagnostics_light is set.
          if(THIS.hard_link.Obj.F_Comp.Obj.F_Diagnostics&&C_String_functions.M_Starting(Line,"//#define DIAGNOSTICS"))
          {
            if(C_String_functions.M_Find_from(Line,0,"LIGHT")<0||THIS.hard_link.Obj.F_Comp.Obj.F_Diagnostics_light) Line=C_String_functions.M_Remove_starting(Line,"//");
          }
          else
          {
            // This marker line is replaced by the F_Diag_except entries joined with ", ".
            if(THIS.hard_link.Obj.F_Comp.Obj.F_Diagnostics&&C_String_functions.M_Starting(Line,"//#initialize diagnostics except classes list"))
            { Line=C_String_functions.M_Merge(THIS.hard_link.Obj.F_Comp.Obj.F_Diag_except,", "); }
            else
            {
              // @int32: lines keep their text, indented by five spaces, only with F_Int32.
              // Otherwise they become empty lines, which are still written.
              if(C_String_functions.M_Starting(Line,"@int32:"))
              {
                if(THIS.hard_link.Obj.F_Comp.Obj.F_Int32) Line="     "+AL4_system.Substring(Line,"@int32:".Length,Line.Length-1);
                else                                      Line="";
              }
              else
              {
                // @int64: lines are the opposite case: they are kept only when F_Int32 is off.
                if(C_String_functions.M_Starting(Line,"@int64:"))
                {
                  if(!THIS.hard_link.Obj.F_Comp.Obj.F_Int32) Line="     "+AL4_system.Substring(Line,"@int64:".Length,Line.Length-1);
                  else                                       Line="";
                }
                else
                {
                  // A line equal to //. closes a skipped block; that //. line is itself written
                  // out.
                  if("//.".Equals(Line)&&Skip_lines!=false)
                    Skip_lines=false;
                  else
                  {
                    // Lines inside a skipped block are dropped here. This test is reached only by
                    // lines that no earlier branch matched.
                    if(Skip_lines==true) continue;
                    // //?{ opens a conditional block. The trimmed text from index 3 (the brace)
                    // onward goes to M_class_present, and an absent class turns skipping on until
                    // the next //. line. The opening line itself is still written.
                    if(C_String_functions.M_Starting(Line,"//?{"))
                    { if(!THIS.Do.M_class_present(C_String_functions.M_Trim(AL4_system.Substring(Line,3,Line.Length-1))))
                      {
                        Skip_lines=true;
                      }
                    }
                    else
                    {
                      // The marker line is not written. When $INTERPRETER is defined, an Origin_
                      // field is added first, then M_output_RTTI_info_tables is called at this
                      // point of the output.
                      if("//#RTTI_type_info".Equals(C_String_functions.M_Trim(Line)))
                      {
                        if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$INTERPRETER")>=0)
                        { THIS.hard_link.Obj.write.F_o.Add("public Ref_obj Origin_;"); }
                        THIS.Do.M_output_RTTI_info_tables();continue;
                      }
                      else
                      {
                        // //#test: is 8 characters long, so the rest of the line is kept with 6
                        // spaces of indent, and only in test mode.
                        if(C_String_functions.M_Starting(Line,"//#test:"))
                        {
                          Line=C_Generator.M_sp(6)+AL4_system.Substring(Line,8,Line.Length-1);
                          if(!(THIS.hard_link.Obj.F_Comp.Obj.F_TEST_value)) continue;
                        }
                        else
                        {
                          // //#not_test: is 12 characters long; the rest is indented by 10 spaces
                          // and dropped in test mode.
                          if(C_String_functions.M_Starting(Line,"//#not_test:"))
                          {
                            Line=C_Generator.M_sp(10)+AL4_system.Substring(Line,12,Line.Length-1);
                            if(THIS.hard_link.Obj.F_Comp.Obj.F_TEST_value) continue;
                          }
                          else
                          {
                            // #debug: lines keep the text after their first colon when debugging
                            // is on; otherwise the whole line is commented out.
                            if(C_String_functions.M_Starting(Line,"#debug:"))
                            { if(THIS.hard_link.Obj.F_Comp.Obj.F_Debugging) Line=AL4_system.Substring(Line,Line.IndexOf(":")+1,Line.Length-1);
                              else                                            Line="//"+Line;
                            }
                            else
                            {
                              // The marker is replaced by whatever M_add_localize_data produces at
                              // this point; the marker itself is not written.
                              if("//#localize".Equals(Trim_line))
                              { THIS.Do.M_add_localize_data();continue; }
                              else
                              {
                                // With $ICON defined, M_add_app_icon handles this point. Otherwise
                                // an empty App_icon byte array is declared, so the name exists
                                // either way.
                                if("//#app_icon".Equals(Trim_line))
                                {
                                  if(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$ICON")>=0)
                                  { THIS.Do.M_add_app_icon(); continue; }
                                  else
                                  {
                                    THIS.hard_link.Obj.write.F_o.Add("public static byte[] App_icon = new byte[] {}; ");continue;
                                  }
                                }
                                else
                                {
                                  // The marker is dropped and M_output_all_function_names is
                                  // called at this position.
                                  if("//#function_names".Equals(Trim_line))
                                  { THIS.Do.M_output_all_function_names(); continue; }
                                  else
                                  {
                                    // Only with $INTERPRETER: a C_Collect_native_functions object
                                    // owned by this generator is built, and the lines in its
                                    // F_Code are copied out.
                                    if("//#native_functions_table".Equals(Trim_line)&&THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$INTERPRETER")>=0)
                                    {
                                      AL4_object.Object_assign_hard(ref Native,C_Collect_native_functions.New().Owned_by(THIS.hard_link).Obj);
                                      // The collector receives a weak link back to this generator
                                      // before CONSTRUCT runs.
                                      AL4_object.Object_assign_weak(ref ((C_Collect_native_functions)Native.Obj.write).F_Generator_,THIS.hard_link.Obj);
                                      ((C_Collect_native_functions)Native.Obj).Do.CONSTRUCT();
                                      for(int i=((C_Collect_native_functions)Native.Obj).F_Code.Count,Cnt_i=0;Cnt_i<i;Cnt_i++)
                                      {
                                        if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
                                        Line_=((C_Collect_native_functions)Native.Obj).F_Code.get_str(Cnt_i);
                                        THIS.hard_link.Obj.write.F_o.Add(Line_);
                                      }
                                      // When no code was collected, an empty
                                      // Native_functions_declarations array is written so the
                                      // declaration still exists.
                                      if(((C_Collect_native_functions)Native.Obj).F_Code.Count==0)
                                      {
                                        THIS.hard_link.Obj.write.F_o.Add("public static string[] Native_functions_declarations = new string[] {};");continue;
                                      }
                                      else continue;
                                    }
                                    else
                                    {
                                      // This marker reads Native, so it depends on
                                      // //#native_functions_table appearing earlier in the
                                      // template; until then Native is the none object set at
                                      // entry. The output is a count comment followed by the
                                      // F_Back lines.
                                      if("//#shadow_classes".Equals(Trim_line)&&THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$INTERPRETER")>=0)
                                      {
                                        THIS.hard_link.Obj.write.F_o.Add("// Back[].Count="+AL4_system.Str(((C_Collect_native_functions)Native.Obj).F_Back.Count));
                                        for(int i=((C_Collect_native_functions)Native.Obj).F_Back.Count,Cnt_i=0;Cnt_i<i;Cnt_i++)
                                        {
                                          if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
                                          Line_=((C_Collect_native_functions)Native.Obj).F_Back.get_str(Cnt_i);
                                          THIS.hard_link.Obj.write.F_o.Add(Line_);
                                        }
                                        continue;
                                      }
                                      else
                                      {
                                        // The marker line is written first. Without a profiler
                                        // setting, nothing else is added for it.
                                        if(C_String_functions.M_Starting(Line,"//#profiler_save_reset"))
                                        {
                                          THIS.hard_link.Obj.write.F_o.Add(Line);
                                          // F_use_profiler being empty is what switches the
                                          // profiler code off.
                                          if("".Equals(THIS.hard_link.Obj.F_use_profiler)) continue;
                                          THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(16));
                                          THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1)+"List<string> all_cnts = new List<string>();");
                                          // The generated code asks each non-none class to add its
                                          // counters to all_cnts through Collect_cnt. It then
                                          // writes them to profiler_data.prof and prints that
                                          // file's full path.
                                          for(int i=THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.Count,Cnt_i=0;Cnt_i<i;Cnt_i++)
                                          {
                                            AL4_object.Object_assign_hard(ref Cls,THIS.hard_link.Obj.F_Comp.Obj.F_All_classes.get_obj(Cnt_i).Obj);
                                            if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
                                            if(!AL4_system.Is_none(Cls)) THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(16)+Cls.Obj.F_Final_name+".Collect_cnt(all_cnts);");
                                          }
                                          THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(16)+"File.WriteAllLines("+'"');
                                          THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1)+"profiler_data.prof"+'"'+", all_cnts.ToArray());");
                                          THIS.hard_link.Obj.write.F_o.Add(C_Generator.M_sp(16)+"WriteLine("+'"'+"Profiler data written to:");
                                          THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1)+'"'+" + Path.GetFullPath("+'"'+"profiler_data.prof");
                                          THIS.hard_link.Obj.write.F_o.set_str(THIS.hard_link.Obj.F_o.Count-1,THIS.hard_link.Obj.F_o.get_str(THIS.hard_link.Obj.F_o.Count-1)+'"'+"));");
                                        }
                                        else
                                        {
                                          // Any other template line that trims to a // comment is
                                          // replaced by a fixed generated-file notice, so template
                                          // comments are not copied.
                                          if(C_String_functions.M_Starting(C_String_functions.M_Trim(Line),"//"))
                                          {
                                            Line="// this is generated file, source is in {Generator|_of_CSharp_code} class";
                                          }
                                          else
                                          {
                                            // With F_LOGGING_METHODS set, the semicolon of the
                                            // LOG_METHODS_PATH declaration becomes an initializer
                                            // holding the $LOG_METHODS value in quotes.
                                            if(THIS.hard_link.Obj.F_LOGGING_METHODS&&C_String_functions.M_Starting(C_String_functions.M_Trim(Line),"public static string LOG_METHODS_PATH;"))
                                            {
                                              Line=C_String_functions.M_Replace(Line,";"," = "+'"'+THIS.hard_link.Obj.F_Comp.Obj.F_Defined_value.get_str(THIS.hard_link.Obj.F_Comp.Obj.F_Defined_name.IndexOf("$LOG_METHODS"))+'"'+";");
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          // Every branch that does not continue ends here, writing the line as it now stands.
          THIS.hard_link.Obj.write.F_o.Add(Line);
        }
        // AL4.cs is saved to the destination folder. F_o is then cleared for app.config.
        Csproj.Obj.write.F_Path=C_String_functions.M_Trailing_slash(THIS.hard_link.Obj.F_Comp.Obj.F_Destination)+"AL4.cs";
        Csproj.Obj.Do.M_Save(THIS.hard_link.Obj.F_o);
        THIS.hard_link.Obj.F_o.Clear();
        // The app.config template lies between its two markers; only FRAMEWORK-VERSION is replaced
        // in it.
        Code_start=C_Generator.DATA.IndexOf("--app.config--(");
        Code_end=C_Generator.DATA.IndexOf("--app.config--)");
        Code_start+=1;   Code_end-=1;   Code_end+=1;   h=Code_start;   for(;h<Code_end;h++)
        {
          if((AL4_system.global_activity_counter-=1)<0) AL4_system.check_long_operation();
          THIS.hard_link.Obj.write.F_o.Add(C_String_functions.M_Replace_all(C_Generator.DATA.get_str(h),"FRAMEWORK-VERSION",Framework_version));
        }
        Csproj.Obj.write.F_Path=C_String_functions.M_Trailing_slash(THIS.hard_link.Obj.F_Comp.Obj.F_Destination)+"app.config";
        Csproj.Obj.Do.M_Save(THIS.hard_link.Obj.F_o);
        THIS.hard_link.Obj.F_o.Clear();
      }
      catch(System.OutOfMemoryException X_Out_of_memory)
      {
        // An out-of-memory error is reported through Any_exception. It is rethrown only when
        // Recursion_counter is above 1; otherwise the method returns without writing the remaining
        // files.
        AL4_system.Any_exception(X_Out_of_memory); if(AL4_system.Recursion_counter>1) throw;
        return;
      }
      finally
      {
        // Releases the hard references held on the text file, the last class and the
        // native-function collector, and empties the local lists, on every exit path.
        Csproj.Ref_dec_hard();
        Cs_files.Clear();
        Classes_names.Clear();
        Cls.Ref_dec_hard();
        Warnings.Clear();
        Native.Ref_dec_hard();
      }
    }
  }
}
