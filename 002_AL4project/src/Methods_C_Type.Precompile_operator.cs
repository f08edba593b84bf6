/*
 * Reads declaration headers for the type being compiled and turns them into C_Fun and C_Var
 * records: test headers, operator headers and the optional HISTORY block. Each header reader
 * builds a function record and fills in its name, parameters, result and modifiers from the
 * parser. It then registers the record on the type and calls M_skip_to_end_of_fun to move the
 * parser past the body, which yields the end line. All methods share the parser held in the type's
 * F_Parse and advance its F_Line and F_Pos, so each one reads from wherever the previous step left
 * it.
 */
using System;
using AL4;
namespace AL4_project{

/// <summary> Simple record of type, methods and vars while "compiling with class/method/variable markup"
 /// Methods present in type metodic type </summary>
public partial class Methods_C_Type : Methods_AL4_object
{
  /// <summary> Compile unit-test </summary>
  public virtual void M_precompile_test()
  {
    // Locals start as the none object's hard link, so the finally block can call Ref_dec_hard on
    // them even when an exception occurs before they are assigned.
    Ref_obj X_F = C_Fun.NoneObj_C_Fun.hard_link;
    DynAStr Od_Param_names = new DynAStr();
    long Lf_Var_ = 0;
    Ref_obj X_V = C_Var.NoneObj_C_Var.hard_link;
    try
    {
      // The test function gets the type's own parser object, so its body is later read from the
      // same source.
      Ref_obj X_Parse = ((C_Type)THIS.hard_link.Obj).F_Parse;
      AL4_object.Object_assign_hard(ref X_F, C_Fun.New().Obj);
      AL4_object.Object_assign_hard(ref ((C_Fun)X_F.Obj.write).F_Parse, X_Parse.Obj);
      ((C_Fun)X_F.Obj.write).F_Modifiers.set_bool(3,true);
      ((C_Fun)X_F.Obj.write).F_Is_test=true;
      ((C_Fun)X_F.Obj.write).F_Line_start=((C_Parser)X_Parse.Obj).F_Line;
      ((C_Fun)X_F.Obj.write).F_Header_line=((C_Parser)X_Parse.Obj).F_Line;
      ((C_Fun)X_F.Obj.write).F_Is_test=true;
      ((C_Fun)X_F.Obj.write).F_A_Name_1="TEST ";
      ((C_Fun)X_F.Obj).Do.CONSTRUCT();
      ((C_Type)THIS.hard_link.Obj).F_Test.Add(X_F);
      ((C_Parser)X_Parse.Obj).Do.M_Scan_names(((C_Fun)X_F.Obj).F_Names,"");
      ((C_Fun)X_F.Obj.write).F_A_Name_1=((C_Fun)X_F.Obj).F_A_Name_1+((C_Fun)X_F.Obj).F_Names.get_str(0);
      // The test name must not collide with any field or function already collected for this type
      // in F_all_field_fun.
      THIS.Do.M_check_names_uniq(((C_Fun)X_F.Obj).F_Names,((C_Type)THIS.hard_link.Obj).F_all_field_fun,true);
      ((C_Parser)X_Parse.Obj).Do.M_Check_reserved(((C_Fun)X_F.Obj).F_Names);
      // The parameter list is optional; without "(", the test has no parameters.
      if(((C_Parser)X_Parse.Obj).Do.M_Symbol("("))
      {
        // 2147483647 is int.MaxValue, so this empties the list whatever its length before
        // parameters are collected.
        Od_Param_names.Delete_range(0,2147483647);
        long Lf_Var_start_ = ((C_Parser)X_Parse.Obj).F_Pos;
        // The bound is one past the last position on the current line, which caps the iterations;
        // the loop normally ends at the first missing comma.
        long Lf_Var_max_ = ((C_Parser)X_Parse.Obj).Do.M_Last() +1;
        for(Lf_Var_= Lf_Var_start_; Lf_Var_< Lf_Var_max_; Lf_Var_++)
        { if(--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
          // Each parameter gets a fresh C_Var; assigning through the same X_V releases the
          // previous hard reference.
          AL4_object.Object_assign_hard(ref X_V, C_Var.New().Obj);
          ((C_Var)X_V.Obj.write).F_Line=((C_Parser)X_Parse.Obj).F_Line;
          ((C_Var)X_V.Obj.write).F_Is_param=true;
          ((C_Var)X_V.Obj.write).F_Type_n=((C_Parser)X_Parse.Obj).Do.M_Scan_type();
          // The link back to the owning function is assigned as weak, while the function keeps the
          // variable in F_Param.
          AL4_object.Object_assign_weak(ref ((C_Var)X_V.Obj.write).F_In_fun_,X_F.Obj);
          ((C_Var)X_V.Obj).Do.CONSTRUCT();
          ((C_Fun)X_F.Obj).F_Param.Add(X_V);
          ((C_Parser)X_Parse.Obj).Do.M_Scan_names(((C_Var)X_V.Obj).F_Names,"");
          ((C_Parser)X_Parse.Obj).Do.M_Check_names(((C_Var)X_V.Obj).F_Names);
          ((C_Parser)X_Parse.Obj).Do.M_Check_reserved(((C_Var)X_V.Obj).F_Names);
          // This warns when the first character equals its lowercase form, unless M_Any_case
          // allows it; "count" gives "c" equal to "c" and warns, while "Count" gives "C" against
          // "c" and does not.
          if(AL4_system.Single_symbol(((C_Var)X_V.Obj).F_Names.get_str(0),0).Equals(C_String_functions.M_Lower(AL4_system.Single_symbol(((C_Var)X_V.Obj).F_Names.get_str(0),0))) && !THIS.Do.M_Any_case())
            THIS.Do.M_warn(AL4_system.Localize_str[95+C_Type.First_localize_item_C_Type]+": "+((C_Var)X_V.Obj).F_Names.get_str(0));
          // Parameter names are checked against Od_Param_names, the list cleared before the loop.
          THIS.Do.M_check_names_uniq(((C_Var)X_V.Obj).F_Names,Od_Param_names,true);
          // Array parameters are handled before the final name is set; the final name is then "X_"
          // plus the first name, so "Count" becomes "X_Count".
          C_Type.M_handle_array_param(X_V,X_Parse);
          ((C_Var)X_V.Obj).Do.M_Set_final_name("X_"+((C_Var)X_V.Obj).F_Names.get_str(0));//param
          // A parameter not followed by a comma ends the list, and the closing ")" is then
          // required.
          if(!((C_Parser)X_Parse.Obj).Do.M_Symbol(","))  break;
        }
        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
      }
      // A fourth parameter is reported through the parser's class; three or fewer pass.
      if(((C_Fun)X_F.Obj).F_Param.Count>3) ((C_Type)((C_Parser)X_Parse.Obj).F_Class_.Obj).Do.M_Detect_bad("More then 3 parameters");
      // An optional "==>" introduces the result type; the result variable is always named RESULT.
      if(((C_Parser)X_Parse.Obj).Do.M_Symbol("==>"))
      {
        AL4_object.Object_assign_hard(ref ((C_Fun)X_F.Obj.write).F_Result, C_Var.New().Obj);
        ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Line=((C_Parser)X_Parse.Obj).F_Line;
        ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Type_n=((C_Parser)X_Parse.Obj).Do.M_Scan_type();
        ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Names.Add("RESULT");
        ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).Do.CONSTRUCT();
        ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
      }
      // After a comma only OPERATORS is accepted here, because M_Wait demands it.
      if(((C_Parser)X_Parse.Obj).Do.M_Symbol(","))
      {
        ((C_Parser)X_Parse.Obj).Do.M_Wait("OPERATORS");
        ((C_Fun)X_F.Obj).Do.M_Operators_modifier();
      }
      ((C_Parser)X_Parse.Obj).Do.M_Wait(":");
      // F_Line_start and F_Pos_start are read after this, so the recorded body start is wherever
      // M_Fin leaves the parser.
      if(((C_Parser)X_Parse.Obj).Do.M_End_of_line()) ((C_Parser)X_Parse.Obj).Do.M_Fin();
      ((C_Fun)X_F.Obj.write).F_Line_start=((C_Parser)X_Parse.Obj).F_Line;
      ((C_Fun)X_F.Obj.write).F_Pos_start=((C_Parser)X_Parse.Obj).F_Pos;
      ((C_Fun)X_F.Obj.write).F_Line_end=THIS.Do.M_skip_to_end_of_fun(X_F);
    }
    catch(System.OutOfMemoryException Ex){AL4_system.Any_exception(Ex); if(AL4_system.Recursion_counter >1)throw; return;}
    finally{ X_F.Ref_dec_hard(); Od_Param_names.Clear(); X_V.Ref_dec_hard();}
  }//M_precompile_test
//  ==================================================================================================
  /// <summary> Read and save operator </summary>
  public virtual void M_precompile_operator()
  {
    Ref_obj X_F = C_Fun.NoneObj_C_Fun.hard_link;//new method
    string Sf_Type_ = "";
    string Sf_Type__other = "";
    Ref_obj X_V = C_Var.NoneObj_C_Var.hard_link;
    Ref_obj X_V_other = C_Var.NoneObj_C_Var.hard_link;
    Ref_obj X_potential_conflict = C_Fun.NoneObj_C_Fun.hard_link;
    try
    {
      Ref_obj X_Parse = ((C_Type)THIS.hard_link.Obj).F_Parse;
      //---- Read operator method
      // Extract type of A, symbol, type of B
      AL4_object.Object_assign_hard(ref X_F, C_Fun.New().Owned_by(THIS.hard_link).Obj);
      // The operator is created owned by this type and shares its parser, like a test function.
      AL4_object.Object_assign_hard(ref ((C_Fun)X_F.Obj.write).F_Parse, X_Parse.Obj);
      ((C_Fun)X_F.Obj.write).F_Modifiers.set_bool(3,true);((C_Fun)X_F.Obj.write).F_Modifiers.set_bool(20,true);
      ((C_Fun)X_F.Obj.write).F_Line_start=((C_Parser)X_Parse.Obj).F_Line;
      ((C_Fun)X_F.Obj.write).F_Header_line=((C_Parser)X_Parse.Obj).F_Line;
      ((C_Fun)X_F.Obj.write).F_Modifiers.set_bool(11,true);
      ((C_Fun)X_F.Obj.write).F_Is_operator=true;
      ((C_Fun)X_F.Obj.write).F_A_Name_1="OPERATOR ";
      ((C_Fun)X_F.Obj).Do.CONSTRUCT();
      THIS.Do.M_Detect(11);
      // A leading "-" marks unary minus: one operand type is scanned, Sf_Type__other stays empty,
      // and only parameter A is created.
      if(((C_Parser)X_Parse.Obj).Do.M_Symbol("-"))
      {((C_Fun)X_F.Obj.write).F_Names.Add("_Minus"); Sf_Type_ = ((C_Parser)X_Parse.Obj).Do.M_Scan_type();
      }
      else
      {Sf_Type_ = ((C_Parser)X_Parse.Obj).Do.M_Scan_type();
      ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
      // Lf_Case_ stays -1 unless the next text is exactly one of the four operator symbols.
      int Lf_Case_=-1;
      string Sf_Switch_expr=((C_Parser)X_Parse.Obj).Do.M_Next_char();
      // Appending char 0 gives an empty M_Next_char result a character to switch on, and it falls
      // to default; the equality checks then reject longer text that merely starts with a symbol.
      switch((Sf_Switch_expr+(char)0)[0])
      {
       case '+':
         if(Sf_Switch_expr=="+") Lf_Case_=0;
         break;
       case '-':
         if(Sf_Switch_expr=="-") Lf_Case_=1;
         break;
       case '*':
         if(Sf_Switch_expr=="*") Lf_Case_=2;
         break;
       case '/':
         if(Sf_Switch_expr=="/") Lf_Case_=3;
         break;
       default:break;
      }
      // The symbol maps to a method name; for "Vector + Vector" the name is _Plus and F_A_Name_1
      // becomes "OPERATOR _Plus". An unknown symbol adds no name.
      switch(Lf_Case_)
      {
       case 0: ((C_Fun)X_F.Obj.write).F_Names.Add("_Plus");
         break;
       case 1: ((C_Fun)X_F.Obj.write).F_Names.Add("_Minus");
         break;
       case 2: ((C_Fun)X_F.Obj.write).F_Names.Add("_Multiply");
         break;
       case 3: ((C_Fun)X_F.Obj.write).F_Names.Add("_Divide");
         break;
       default:break;
      }
      ((C_Parser)X_Parse.Obj.write).F_Pos=((C_Parser)X_Parse.Obj).F_Pos+1;
      // The position is first stepped past the one-character operator symbol so the right
      // operand's type can be scanned.
      Sf_Type__other =((C_Parser)X_Parse.Obj).Do.M_Scan_type();
      }
      ((C_Fun)X_F.Obj.write).F_A_Name_1=((C_Fun)X_F.Obj).F_A_Name_1+((C_Fun)X_F.Obj).F_Names.get_str(0);

      //---- Collect all param
      AL4_object.Object_assign_hard(ref X_V,C_Var.New().Obj);
      // Parameter A always exists and carries the left operand type, with the fixed final name
      // X_A.
      AL4_object.Object_assign_weak(ref ((C_Var)X_V.Obj.write).F_In_fun_,X_F.Obj);
      ((C_Var)X_V.Obj.write).F_Line=((C_Parser)X_Parse.Obj).F_Line;
      ((C_Var)X_V.Obj.write).F_Type_n=Sf_Type_;
      ((C_Var)X_V.Obj.write).F_Is_param=true;
      ((C_Var)X_V.Obj.write).F_Names.Add("A");
      ((C_Var)X_V.Obj.write).F_Final_name="X_A";
      ((C_Var)X_V.Obj).Do.CONSTRUCT();
      ((C_Fun)X_F.Obj.write).F_Param.Add(X_V);
      // Only a binary operator has a right operand type, so B (X_B) is created only then.
      if(!"".Equals(Sf_Type__other))
      {
        AL4_object.Object_assign_hard(ref X_V_other, C_Var.New().Obj);
        AL4_object.Object_assign_weak(ref ((C_Var)X_V_other.Obj.write).F_In_fun_,X_F.Obj);
        ((C_Var)X_V_other.Obj.write).F_Line=((C_Parser)X_Parse.Obj).F_Line;
        ((C_Var)X_V_other.Obj.write).F_Type_n=Sf_Type__other;
        ((C_Var)X_V_other.Obj.write).F_Is_param=true;
        ((C_Var)X_V_other.Obj.write).F_Names.Add("B");
        ((C_Var)X_V_other.Obj.write).F_Final_name="X_B";
        ((C_Var)X_V_other.Obj).Do.CONSTRUCT();
        ((C_Fun)X_F.Obj.write).F_Param.Add(X_V_other);
      }
      //--Find conflict in Operator methods
int x=0,xmax=0;for(xmax= ((C_Type)THIS.hard_link.Obj).F_Method.Count, x= 0; x<xmax; x++)
      {
        // Every method already on the type is compared with the new operator, one at a time.
        AL4_object.Object_assign_hard(ref X_potential_conflict, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(x).Obj);//other operator
        if(--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
        // A candidate conflicts only if it is an operator with the same name, the same left
        // operand type and the same parameter count.
        if(((C_Fun)X_potential_conflict.Obj).F_Is_operator && ((C_Fun)X_F.Obj).F_Names.get_str(0).Equals(((C_Fun)X_potential_conflict.Obj).F_Names.get_str(0))
         && ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj(0).Obj).F_Type_n.Equals(((C_Var)((C_Fun)X_potential_conflict.Obj).F_Param.get_obj(0).Obj).F_Type_n)
         && ((C_Fun)X_potential_conflict.Obj).F_Param.Count==((C_Fun)X_F.Obj).F_Param.Count)
        {
          // For a unary operator the left type alone decides; otherwise the right types must match
          // too, so "Vector * Vector" clashes with an existing "Vector * Vector" but not with
          // "Vector * Number".
          if(((C_Fun)X_potential_conflict.Obj).F_Param.Count == 1 ||//unary, else check right param.
           ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj(1).Obj).F_Type_n.Equals(((C_Var)((C_Fun)X_potential_conflict.Obj).F_Param.get_obj(1).Obj).F_Type_n))
          {
            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[96+C_Type.First_localize_item_C_Type]+", "
             +AL4_system.Localize_str[97+C_Type.First_localize_item_C_Type]+" "+AL4_system.Str(((C_Fun)X_potential_conflict.Obj).F_Line_start+1));
            // Only the first clash is reported; the new operator is still added below.
            break ;
          }
        }
      }
      // Adding happens after the scan, so the new operator is never compared with itself.
      THIS.Do.M_Add_method(X_F);
      if(((C_Parser)X_Parse.Obj).Do.M_End_of_line()) ((C_Parser)X_Parse.Obj).Do.M_Fin();

      // --Collect result modifiers
      ((C_Parser)X_Parse.Obj).Do.M_Wait("==>");
      long Lf_Var_ = 0;
      // The result variable is owned by the operator, and like its parameters it keeps a weak link
      // back to it.
      AL4_object.Object_assign_hard(ref ((C_Fun)X_F.Obj.write).F_Result,C_Var.New().Owned_by(X_F).Obj);
      AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_In_fun_,X_F.Obj);
      ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Type_n=((C_Parser)X_Parse.Obj).Do.M_Scan_type();
      ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Names.Add("RESULT");
      ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Is_param=true;
      ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Line=((C_Parser)X_Parse.Obj).F_Line;
      ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).Do.CONSTRUCT();
      ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
      // Read all other modifiers, may be separated by ','
      long Lf_Var_start_ = ((C_Parser)X_Parse.Obj).F_Pos;
      // Modifiers come as ", OPERATORS" or ", NEW" pairs; the bound caps iterations at the
      // characters left on the line.
      long Lf_Var_max_ = ((C_Parser)X_Parse.Obj).Do.M_Last() +1;
      for(Lf_Var_= Lf_Var_start_; Lf_Var_< Lf_Var_max_; Lf_Var_++)
      { if(--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
        // A missing comma ends the modifiers. A word after a comma that is neither keyword is not
        // consumed, so the next pass breaks and M_Wait(":") meets it.
        if(!((C_Parser)X_Parse.Obj).Do.M_Symbol(","))break;
        if(((C_Parser)X_Parse.Obj).Do.M_Symbol("OPERATORS"))
        {
          ((C_Fun)X_F.Obj).Do.M_Operators_modifier();
        }
        else if(((C_Parser)X_Parse.Obj).Do.M_Symbol("NEW"))
        {
          ((C_Fun)X_F.Obj.write).F_Modifiers.set_bool(1,true);
        }
      }
      ((C_Parser)X_Parse.Obj).Do.M_Wait(":");
      // As for tests, the body start is recorded after the header line is finished.
      if(((C_Parser)X_Parse.Obj).Do.M_End_of_line()) ((C_Parser)X_Parse.Obj).Do.M_Fin();
      ((C_Fun)X_F.Obj.write).F_Line_start=((C_Parser)X_Parse.Obj).F_Line;
      ((C_Fun)X_F.Obj.write).F_Pos_start=((C_Parser)X_Parse.Obj).F_Pos;
      ((C_Fun)X_F.Obj.write).F_Line_end=THIS.Do.M_skip_to_end_of_fun(X_F);
    }
    catch(System.OutOfMemoryException Ex){AL4_system.Any_exception(Ex); if(AL4_system.Recursion_counter >1)throw; return;}
    finally{ X_F.Ref_dec_hard(); X_V.Ref_dec_hard(); X_V_other.Ref_dec_hard(); X_potential_conflict.Ref_dec_hard();}
  }//Precompile operator
//  ==================================================================================================
public virtual long M_skip_to_end_of_fun(Ref_obj X_F)
{
  // Returns the line that ends the body with ".", or 0 when a new declaration keyword or the end
  // of the source comes first.
  long Lf_Result_ = 0;
  long Lf_Line_ = 0;
  long Lf_i = 0;
  bool Bf_Fun_without_body_ = false;
  Ref_obj X_Parse = ((C_Type)THIS.hard_link.Obj).F_Parse;
  Lf_Line_=((C_Parser)X_Parse.Obj).F_Line;
  // F_Source.Count - 1 is the last line index, so the loop scans from the current line through the
  // last one inclusive.
  long Lf_Last_line_=((C_Parser)X_Parse.Obj).F_Source.Count -1;
  long Lf_Line_max_ = 0;
  Lf_Line_max_=Lf_Last_line_+(1);
  for(Lf_i=Lf_Line_; Lf_i<Lf_Line_max_; Lf_i++)
  { if(--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
    //---skip empty line
    ((C_Parser)X_Parse.Obj.write).F_Line=Lf_i;
    ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
    // Only a line starting with a letter can begin with a keyword that opens another declaration.
    Bf_Fun_without_body_=((C_Parser)X_Parse.Obj).Do.M_Next_is_letter();
    if(Bf_Fun_without_body_)
    {
      // Finding one of these keywords before any "." means the previous body was never closed; an
      // error is reported and 0 is returned.
      if(AL4_system.ArrayContains(new string[]{"FUN","FUNCTION","METHOD","CONSTRUCT","DESTRUCT","CONST"
       ,"CONSTANT","OVERRIDE","TABLE","STRUCTURE","ENUM","ENUMERATION","END","TODO"},((C_Parser)X_Parse.Obj).Do.M_Ident()))
      {
        // The error names the function and its start line when there is one, and uses a generic
        // message otherwise.
        if(!AL4_system.Is_none(X_F))
          THIS.Do.M_err(AL4_system.Localize_str[98+C_Type.First_localize_item_C_Type]+" "+((C_Fun)X_F.Obj).Do.M_Whole_name()+" "
           +AL4_system.Localize_str[99+C_Type.First_localize_item_C_Type]+" "+AL4_system.Str(((C_Fun)X_F.Obj).F_Line_start+1)+" "+AL4_system.Localize_str[100+C_Type.First_localize_item_C_Type]);
        else
          THIS.Do.M_err(AL4_system.Localize_str[101+C_Type.First_localize_item_C_Type]);
        return Lf_Result_;
      }
    }
    // A line ending in "." closes the body; the parser is moved past that line so reading
    // continues after it.
    if(((C_Parser)X_Parse.Obj).Do.M_Ending("."))
    {
      Lf_Result_=((C_Parser)X_Parse.Obj).F_Line;
      ((C_Parser)X_Parse.Obj.write).F_Pos=((C_Parser)X_Parse.Obj).Do.M_Last() +1;
      ((C_Parser)X_Parse.Obj).Do.M_Fin();
      return Lf_Result_;
    }
    ((C_Parser)X_Parse.Obj.write).F_Pos=0;
  }//for
  // Reaching the end of the source without a terminator also returns 0.
  return Lf_Result_;
}//M_skip_to_end_of_fun
//  ==================================================================================================
// Use '--' for commenting
public virtual void M_precompile_history()
{
  // Bf_Created_ tracks whether CREATED has already appeared in this block.
  bool Bf_Created_ = false;
  long Lf_i = 0;
  string Sf_Ident_ = "";
  Ref_obj X_Parse = ((C_Type)THIS.hard_link.Obj).F_Parse;
  // Without a leading HISTORY keyword, nothing is read and F_History_present stays unchanged.
  if(!((C_Parser)X_Parse.Obj).Do.M_Symbol("HISTORY")) return;
  ((C_Type)THIS.hard_link.Obj.write).F_History_present=true;
  ((C_Parser)X_Parse.Obj).Do.M_Symbol(":");
  Bf_Created_=false;
  long Lf_Line_=((C_Parser)X_Parse.Obj).F_Line;
  // The bound only guards the loop; the block normally ends on "HISTORY ENDED" or at the end of
  // the source.
  long Lf_Line_max_=((C_Parser)X_Parse.Obj).F_Source.Count +1;
  for(Lf_i=Lf_Line_; Lf_i<Lf_Line_max_; Lf_i++)
  { if(--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
    // An unterminated block simply stops at the end of the source.
    if(((C_Parser)X_Parse.Obj).Do.M_End_of_source()) return;
    if(((C_Parser)X_Parse.Obj).Do.M_End_of_line()) ((C_Parser)X_Parse.Obj).Do.M_Fin();
    // A second HISTORY closes the block and must be followed by ENDED.
    if(((C_Parser)X_Parse.Obj).Do.M_Symbol("HISTORY"))
    {
      ((C_Parser)X_Parse.Obj).Do.M_Wait("ENDED");
      ((C_Parser)X_Parse.Obj).Do.M_Fin();
      return;
    }
    // Lines starting with "--" are skipped to their end.
    if(((C_Parser)X_Parse.Obj).Do.M_Symbol("--"))
    {
      ((C_Parser)X_Parse.Obj.write).F_Pos=((C_Parser)X_Parse.Obj).Do.M_Last() +1;
      ((C_Parser)X_Parse.Obj).Do.M_Fin();
    }
    else
    {
      Sf_Ident_=((C_Parser)X_Parse.Obj).Do.M_Ident();
      switch(Sf_Ident_)
      {
       // A repeated CREATED entry draws a warning but is still processed.
       case "CREATED":
         if(Bf_Created_) ((C_Parser)X_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[102+C_Type.First_localize_item_C_Type]);
         Bf_Created_=true;
         THIS.Do.M_history_created_updated();
         // continue skips the unknown-entry error below.
         continue;
       case "UPDATED":
         THIS.Do.M_history_created_updated();
         continue;
       default:break;
      }
      ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[103+C_Type.First_localize_item_C_Type]+": "+Sf_Ident_);
    }
  }//for
}//M_precompile_history

} // AL4_project
} /* namespace */
