/*
 * Emits C# source text for generated classes: base-construction code, field initialisers, the NONE
 * and Dummy object setup, and the Noneclass method holder. M_gen_create_base appends lines to the
 * generator's output list F_o and then rewrites the lines it added. M_gen_init_fields instead
 * builds and returns a string for its caller to place. Both recurse up the F_Base_ chain so base
 * output comes before the derived class's own. They share AL4_system.Recursion_counter as a depth
 * guard and swallow the guarded exceptions only at the outermost level.
 */
using System;
using AL4;

namespace AL4_project
{
  public partial class Methods_C_Generator: Methods_AL4_object
  {
    /// <summary>
    /// Appends to F_o the code that initialises the base part of a new X_Class object from its
    /// F_Create_base assignment, rewritten to assign through a local named Result.
    /// </summary>
    public virtual  void M_gen_create_base  (Ref_obj X_Class)
    {
      // Depth guard shared with the other recursive generator methods; the counter is raised only
      // after the check and lowered again in the finally below.
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
      {
        throw new TooDeepRecursionException();
      }
      AL4_system.Recursion_counter++;
      Int32 L_old_pos = 0;
      Ref_obj L_create_function = C_Fun.NoneObj_C_Fun.hard_link;
      Ref_obj L_asg = C_Assign.NoneObj_C_Assign.hard_link;
      Int32 L_I__ = 0;
      Int32 ForEnd40_ = 0;
      String L_line = "";
      Int32 L_pos = 0;
      try
      {
        // Only types of kind 5 recurse into their base here, so the base's lines are emitted ahead
        // of this class's lines.
        if (((C_Type)X_Class.Obj).F_Kind == 5)
        {
          if ( ! AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_))
          {
            THIS.Do.M_gen_create_base (((C_Type)X_Class.Obj).F_Base_);
          }
        }
        // Lines from here on are the only ones the rewrite loop below touches; the recursive base
        // call already rewrote its own lines.
        L_old_pos = ((C_Generator)THIS.hard_link.Obj).F_o.Count;
        {
          // F_new_init is generator state; it is saved here and restored in the inner finally, so
          // the caller's value survives the early return and any exception.
          Ref_obj X_saved38 = C_Expr.NoneObj_C_Expr.hard_link;
          AL4_object.Object_assign_hard (ref X_saved38, ((C_Generator)THIS.hard_link.Obj).F_new_init.Obj);
          
          try
          {
            AL4_object.Object_assign_hard (ref ((C_Generator)THIS.hard_link.Obj.write).F_new_init, ((C_Assign)((C_Type)X_Class.Obj).F_Create_base.Obj).F_Source.Obj);
            // A class whose F_Create_base has no source emits nothing; the return still runs both
            // finally blocks.
            if (AL4_system.Is_none(((C_Generator)THIS.hard_link.Obj).F_new_init))
            {
              return;
            }
            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(12)+"// init base: "+((C_Type)X_Class.Obj).Do.M_Whole_name());
            // A throwaway unnamed function gives the synthetic assignment a function context; the
            // assignment links to it only weakly, so L_create_function's hard reference keeps it
            // alive until the outer finally.
            AL4_object.Object_assign_hard (ref L_create_function, C_Fun.New().Obj);
            AL4_object.Object_assign_hard (ref ((C_Fun)L_create_function.Obj.write).F_Parse, ((C_Type)X_Class.Obj).F_Parse.Obj);
            ((C_Fun)L_create_function.Obj.write).F_A_Name_1 = "";
            ((C_Fun)L_create_function.Obj).Do.CONSTRUCT ();
            AL4_object.Object_assign_hard (ref L_asg, C_Assign.New().Obj);
            ((C_Assign)L_asg.Obj.write).F_Line = 0;
            AL4_object.Object_assign_weak (ref ((C_Assign)L_asg.Obj.write).F_Function_, L_create_function.Obj);
            ((C_Assign)L_asg.Obj.write).F_Level = 0;
            // The destination is an expression of operation 5 over a new variable typed X_Class,
            // later given the final name Result to match the Result prefix used in the rewrite
            // below and in M_gen_init_fields.
            AL4_object.Object_assign_hard (ref ((C_Assign)L_asg.Obj.write).F_Dest, C_Expr.New().Obj);
            ((C_Expr)((C_Assign)L_asg.Obj).F_Dest.Obj.write).F_Operation = 5;
            AL4_object.Object_assign_hard (ref ((C_Expr)((C_Assign)L_asg.Obj).F_Dest.Obj.write).F_Var_arg, C_Var.New().Obj);
            ((C_Var)((C_Expr)((C_Assign)L_asg.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Line = 0;
            AL4_object.Object_assign_weak (ref ((C_Var)((C_Expr)((C_Assign)L_asg.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Type_, X_Class.Obj);
            ((C_Var)((C_Expr)((C_Assign)L_asg.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.CONSTRUCT ();
            ((C_Statement)L_asg.Obj).Do.CONSTRUCT ();
            ((C_Var)((C_Expr)((C_Assign)L_asg.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.M_Set_final_name ("Result");
            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(THIS.Do.M_gen_init_new_obj (L_asg));
          }
          finally
          {
            AL4_object.Object_assign_hard (ref ((C_Generator)THIS.hard_link.Obj.write).F_new_init, X_saved38.Obj);
          }
        }
        // Each new non-comment line containing ".write)." after index 0 is replaced by 12 spaces,
        // Result, and the text after that 7-character marker (bounds pos+7 and Length-1). For
        // example, "((C_X)Result.Obj.write).F_a = 1;" has the marker at 16, and keeping from index
        // 23 gives "Result.F_a = 1;".
        for (L_I__ = L_old_pos, ForEnd40_ = ((C_Generator)THIS.hard_link.Obj).F_o.Count - 1; L_I__ <= ForEnd40_; L_I__ ++)
        {
          // Decrements the shared activity counter and calls check_long_operation whenever it
          // drops below zero.
          if ((AL4_system.global_activity_counter-=1) < 0) AL4_system.check_long_operation();
          L_line = ((C_Generator)THIS.hard_link.Obj).F_o.get_str(L_I__);
          if (((AL4_system.CompareSubstrWithStr(L_line, 0, 1, "//") != 0)))
          {
            L_pos = L_line.IndexOf(".write).");
            if (L_pos > 0)
            {
              ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(L_I__, C_Generator.M_sp(12)+"Result"+AL4_system.Substring(L_line, L_pos+7, L_line.Length-1));
            }
          }
        }
      }
      catch(OutOfMemoryException X_exc)
      {
        AL4_system.Any_exception (X_exc);
        // The counter still includes this call, so it exceeds 1 only when nested. Nested calls
        // rethrow to unwind, while the outermost call reports the error and returns normally.
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
      }
      catch (TooDeepRecursionException X_exc)
      {
        AL4_system.Any_exception (X_exc);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
      }
      finally
      {
        AL4_system.Recursion_counter--;
        // Drops the hard references this method took on the helper function and the assignment.
        L_create_function.Ref_dec_hard();
        L_asg.Ref_dec_hard();
      }
    }
    
    /// <summary>
    /// Returns the C# text initialising X_Class's fields as members of Result, base-class fields
    /// first. X_Simple true handles non-array fields whose type kind is not 5 or 6; false handles
    /// arrays and non-array fields of kind 5 or 6. X_Non drops non-array fields of kinds 0 to 4 and
    /// is passed as false to bases.
    /// </summary>
    public virtual  String M_gen_init_fields  (Ref_obj X_Class, Boolean X_Non, Boolean X_Simple)
    {
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
      {
        throw new TooDeepRecursionException();
      }
      AL4_system.Recursion_counter++;
      String Result = "";
      Ref_obj L_f = C_Var.NoneObj_C_Var.hard_link;
      String L_init = "";
      String L_fld_kind = "";
      String L_temp_list = "";
      Int32 L_I__ = 0;
      Int32 ForEnd38_ = 0;
      try
      {
        if ( ! AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_))
        {
          // The base text is followed by a line break, which makes Result non-empty, so a class
          // with a base always gets the header added at the end.
          Result = THIS.Do.M_gen_init_fields (((C_Type)X_Class.Obj).F_Base_, false, X_Simple)+"\r\n"+Result;
        }
        //for all fields
        for (L_I__ = 0, ForEnd38_ = ((C_Type)X_Class.Obj).F_Field.Count - 1; L_I__ <= ForEnd38_; L_I__ ++)
        {
          if ((AL4_system.global_activity_counter-=1) < 0) AL4_system.check_long_operation();
          // L_f holds a hard reference to the current field, released in the finally.
          AL4_object.Object_assign_hard (ref L_f, ((C_Type)X_Class.Obj).F_Field.get_obj(L_I__).Obj);
          //for simple obj
          if (X_Simple)
          {
            if (((C_Var)L_f.Obj).F_Is_array)
            {
              continue;
            }
            if ((AL4_system.ArrayContains(new Byte[] {6,5}, ((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Kind)))
            {
              continue;
            }
          }
          //for complex obj
          if ( ! (X_Simple) && ! (((C_Var)L_f.Obj).F_Is_array))
          {
            if ( ! (AL4_system.ArrayContains(new Byte[] {6,5}, ((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Kind)))
            {
              continue;
            }
          }
          
          // Fields whose final name is DATA get no initialiser.
          if (!("DATA".Equals(((C_Var)L_f.Obj).F_Final_name)))
          {
            // Each field's comment is numbered by the generator-wide F_total_init_fld, which is
            // bumped here before the X_Non check further down.
            L_init = "\r\n"+C_Generator.M_sp(12)+"// init fld: "+AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_init_fld)+"\r\n"+C_Generator.M_sp(12)+"Result."+((C_Var)L_f.Obj).F_Final_name+" = ";
            ((C_Generator)THIS.hard_link.Obj.write).F_total_init_fld = ((C_Generator)THIS.hard_link.Obj).F_total_init_fld+1;
            
            if (((C_Var)L_f.Obj).F_Is_array)
            {
              // Element kind picks the list class suffix, e.g. kind 1 gives Int and so DynAInt or
              // FixAInt.
              switch (((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Kind)
              {
                case 0: L_temp_list = "Bool";break;
                case 4: L_temp_list = "Byte";break;
                case 1: L_temp_list = "Int";break;
                case 2: L_temp_list = "Real";break;
                case 3: L_temp_list = "Str";break;
                case 5: case 6: L_temp_list = "Obj";break;
              }
              {
                // Object lists of non-fixed arrays get a Weak or Hard suffix, e.g. a dynamic array
                // of weak kind-5 elements becomes DynAObjWeak; fixed object arrays keep plain Obj.
                if (L_temp_list.Equals("Obj") && ((C_Var)L_f.Obj).Do.M_Is_weak() && !((((C_Var)L_f.Obj).F_Is_fixed)))
                {
                  L_temp_list = L_temp_list+"Weak";
                }
                else 
                  if (L_temp_list.Equals("Obj") && !((((C_Var)L_f.Obj).F_Is_fixed)))
                {
                  if ((AL4_system.ArrayContains(new Byte[] {6,5}, ((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Kind)))
                  {
                    L_temp_list = L_temp_list+"Hard";
                  }
                }
              }
              // A fixed array whose size text starts with "{" is sized by the item count of its
              // F_Size_type_, e.g. three items give "(3)".
              if (((C_Var)L_f.Obj).F_Is_fixed && "{".Equals(AL4_system.Single_symbol(((C_Var)L_f.Obj).F_Size_n, 0)))
              {
                Result = Result+L_init+"new FixA"+L_temp_list+C_Generator.M_clamp_array(L_f)+"("+AL4_system.Str(((C_Type)((C_Var)L_f.Obj).F_Size_type_.Obj).F_Items.Count)+");"+"\r\n";
                continue;
              }
              // Fixed arrays of non-object elements: "*" gives size 0, a positive F_Size_value
              // gives that number, otherwise the size text is emitted verbatim as a C# expression.
              if (((C_Var)L_f.Obj).F_Is_fixed && ! (AL4_system.ArrayContains(new Byte[] {5,6}, ((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Kind)))
              {
                L_init = L_init+"new FixA"+L_temp_list+C_Generator.M_clamp_array(L_f)+"(";
                
                if ("*".Equals(((C_Var)L_f.Obj).F_Size_n))
                {
                  L_init = L_init+"0";
                }
                else
                  if (((C_Var)L_f.Obj).F_Size_value > 0)
                {
                  L_init = L_init+AL4_system.Str(((C_Var)L_f.Obj).F_Size_value);
                }
                else
                {
                  L_init = L_init+((C_Var)L_f.Obj).F_Size_n;
                }
                Result = Result+L_init+");"+"\r\n";
                continue;
              }
              // Sized fixed arrays of kind-6 objects are prefilled. A temp__N DynAObjHard,
              // numbered by F_total_temp_new_obj, gets one New() object per slot in a generated
              // loop. The fixed array is then built from its range 0 to Count-1, and these temp
              // lines precede the field's own comment and assignment.
              if (((C_Var)L_f.Obj).F_Is_fixed && ((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Kind == 6)
              {
                if ( ! ("".Equals(((C_Var)L_f.Obj).F_Size_n)) || ((C_Var)L_f.Obj).F_Size_value > 0)
                {
                  // An empty size text is replaced on the field itself by the numeric size, so the
                  // generated loop bound has text to use.
                  if ("".Equals(((C_Var)L_f.Obj).F_Size_n))
                  {
                    ((C_Var)L_f.Obj.write).F_Size_n = AL4_system.Str(((C_Var)L_f.Obj).F_Size_value);
                  }
                  ((C_Generator)THIS.hard_link.Obj.write).F_total_temp_new_obj = ((C_Generator)THIS.hard_link.Obj).F_total_temp_new_obj+1;
                  L_fld_kind = "temp__"+AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_temp_new_obj);
                  Result = Result+((C_Generator)THIS.hard_link.Obj).F_spaces+"DynAObjHard "+L_fld_kind+" = new DynAObjHard("+((C_Type)((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name+"."+((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Final_name+".NoneObj_"+((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Final_name+".hard_link);"+"\r\n"+((C_Generator)THIS.hard_link.Obj).F_spaces+"for (int k=0; k < "+((C_Var)L_f.Obj).F_Size_n+"; k++)"+((C_Generator)THIS.hard_link.Obj).F_spaces+"  "+L_fld_kind+".Add("+((C_Type)((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name+"."+((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Final_name+".New());";
                  L_init = L_init+"new FixA"+L_temp_list+C_Generator.M_clamp_array(L_f)+"("+L_fld_kind+", 0, "+L_fld_kind+".Count-1);";
                  Result = Result+L_init+"\r\n";
                  continue;
                }
              }
              // Remaining arrays reach this point: dynamic ones, fixed kind-5 ones, and fixed
              // kind-6 ones with no size.
              if (((C_Var)L_f.Obj).F_Is_fixed)
              {
                L_init = L_init+"new FixA"+L_temp_list+C_Generator.M_clamp_array(L_f);
              }
              else
              {
                L_init = L_init+"new DynA"+L_temp_list;
              }
              // Object arrays take the element type's NONE hard link as constructor argument. Kind
              // 6 names are qualified by the enclosing F_In_class_ type and kind 5 names are not;
              // other kinds get "()".
              if (((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Kind == 5)
              {
                L_init = L_init+"("+((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Final_name+".NoneObj_"+((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Final_name+".hard_link)";
              }
              else
                if (((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Kind == 6)
              {
                L_init = L_init+"("+((C_Type)((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name+"."+((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Final_name+".NoneObj_"+((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Final_name+".hard_link)";
              }
              else
              {
                L_init = L_init+"()";
              }
            }
            else
            {
              // With X_Non, non-array fields of kinds 0 to 4 are left out entirely.
              if ((X_Non) && (AL4_system.ArrayContains(new Byte[] {0,1,2,4,3}, ((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Kind)))
              {
                continue;
              }
              // Order of choice: an explicit initial expression, then a fresh New() for kind 6,
              // then the type's none value.
              if ( ! AL4_system.Is_none(((C_Var)L_f.Obj).F_Initial_))
              {
                L_init = L_init+THIS.Do.M_gen_expr (((C_Var)L_f.Obj).F_Initial_);
              }
              else
                if (((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Kind == 6)
              {
                L_init = L_init+((C_Type)((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name+"."+((C_Type)((C_Var)L_f.Obj).F_Type_.Obj).F_Final_name+".New()";
              }
              else
              {
                L_init = L_init+C_Generator.M_gen_none_val (((C_Var)L_f.Obj).F_Type_);
              }
            }
            Result = Result+L_init+";";
          }
        }
        // The header is added only when something was generated.
        if ( ! ("".Equals(Result)))
        {
          Result = "\r\n"+C_Generator.M_sp(12)+"// init fields: "+((C_Type)X_Class.Obj).F_Final_name+"\r\n"+Result;
        }
        return Result;
      }
      catch (TooDeepRecursionException X_exc)
      {
        AL4_system.Any_exception (X_exc);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
        // The outermost call reports the recursion error and yields empty text instead of
        // propagating it.
        return "";
      }
      finally
      {
        AL4_system.Recursion_counter--;
        L_f.Ref_dec_hard();
      }
    }
    
    /// <summary>
    /// Appends the static NoneObj_ and DummyObj_ fields and an init_class_ method. That method
    /// creates both without fields, marks NoneObj with Count -1 and Is_NONE_object, and points its
    /// write at the dummy. The NONE_base_obj and NONE_obj_instance overrides follow.
    /// </summary>
    public virtual  void M_generate_NONE  (Ref_obj X_Class)
    {
      String name = "";
      
      try
      {
        name = ((C_Type)X_Class.Obj).F_Final_name;
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\r\n"+C_Generator.M_sp(8)+"public static "+name+" NoneObj_"+name+";"+"\r\n"+C_Generator.M_sp(8)+"public static "+name+" DummyObj_"+name+";"+"\r\n"+"\r\n"+C_Generator.M_sp(8)+"public static void init_class_"+name+"()"+"\r\n"+C_Generator.M_sp(8)+"{"+"\r\n"+C_Generator.M_sp(8)+"    NoneObj_"+name+" = ("+name+")"+name+".New_nofields().Obj;"+"\r\n"+C_Generator.M_sp(8)+"\t  NoneObj_"+name+".hard_link.Count = -1;"+"\r\n"+C_Generator.M_sp(8)+"    NoneObj_"+name+".Is_NONE_object = true;"+"\r\n"+C_Generator.M_sp(8)+"    DummyObj_"+name+" = ("+name+")"+name+".New_nofields().Obj;"+"\r\n"+C_Generator.M_sp(8)+"    NoneObj_"+name+".write = DummyObj_"+name+";");
        // Types other than kind 6 also give both objects a Noneclass_ instance as DO.
        if (((C_Type)X_Class.Obj).F_Kind != 6)
        {
          ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\r\n"+C_Generator.M_sp(8)+"    NoneObj_"+name+".DO = new Noneclass_"+name+"(" + "\r\n"+C_Generator.M_sp(8)+"          NoneObj_"+name+");"+"\r\n"+C_Generator.M_sp(8)+"    DummyObj_"+name+".DO = new Noneclass_"+name+"(" + "\r\n"+C_Generator.M_sp(8)+"          DummyObj_"+name+");");
        }
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8)+"}"+"\r\n"+"\r\n"+C_Generator.M_sp(8)+"public override AL4_object NONE_base_obj()"+"\r\n"+C_Generator.M_sp(8)+"{"+"\r\n"+C_Generator.M_sp(8)+"    return ");
        // The return statement of NONE_base_obj is completed by editing the last F_o entry in
        // place: null without a base, otherwise the base's NoneObj_, then the semicolon.
        if (AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_))
        {
          ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"null");
        }
        else
        {
          ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name+".NoneObj_"+((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name);
        }
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+";");
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8)+"}"+"\r\n"+"\r\n"+C_Generator.M_sp(8)+"public override Ref_obj NONE_obj_instance()"+"\r\n"+C_Generator.M_sp(8)+"{"+"\r\n"+C_Generator.M_sp(8)+"    return NoneObj_"+name+".hard_link;"+"\r\n"+C_Generator.M_sp(8)+"}"+"\r\n");
      }
      catch(OutOfMemoryException X_exc)
      {
        AL4_system.Any_exception (X_exc);
        // This method does not change Recursion_counter, so whether it rethrows depends on the
        // depth of its caller.
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
      }
    }
    
    /// <summary>
    /// Appends a Noneclass_ class deriving from Methods_, whose constructor forwards the object to
    /// the base and whose Erase does nothing, plus a commented-out Init_none block.
    /// </summary>
    public virtual  void M_generate_Noneclass  (Ref_obj X_Class)
    {
      String name = "";
      
      try
      {
        name = ((C_Type)X_Class.Obj).F_Final_name;
      
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\r\n"+C_Generator.M_sp(4)+"public class Noneclass_"+name+": Methods_"+name+C_Generator.M_sp(4)+"{"+"\r\n"+C_Generator.M_sp(4)+"    public Noneclass_"+name+"("+name+" obj_this)"+"\r\n"+C_Generator.M_sp(4)+"           : base(obj_this)"+"\r\n"+C_Generator.M_sp(4)+"    {"+"\r\n"+C_Generator.M_sp(4)+"    "+"\r\n"+C_Generator.M_sp(4)+"    }"+"\r\n"+C_Generator.M_sp(4)+"    public override void Erase() { }"+"\r\n");
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\r\n"+C_Generator.M_sp(4)+"    //public void Init_none()"+"\r\n"+C_Generator.M_sp(4)+"    //{"+"\r\n"+C_Generator.M_sp(4)+"    //    Noneclass_"+name+" Result = this;"+"\r\n"+C_Generator.M_sp(4)+"    //    Result.Is_NONE_object = true;");
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4)+"    //}"+"\r\n");
        // Has to run between the class header and the closing brace appended next, because both
        // write in sequence to F_o.
        THIS.Do.M_generate_noneclass_methods (X_Class);
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4)+"}"+"\r\n");
      }
      catch(OutOfMemoryException X_exc)
      {
        AL4_system.Any_exception (X_exc);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
      }
    }
    
    
  }
}
