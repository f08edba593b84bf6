/*
 * Turns parsed expression nodes into C# source text for indexing, field access, constants, casts
 * to object types, array literals and object creation, as part of the C_Generator partial class.
 * Each method takes an expression or variable reference and returns a string, and operands are
 * generated by recursing through THIS.Do.M_gen_expr. The methods share generator state.
 * F_is_left_side tells whether the text being built is an assignment target, and F_Comp.F_Int32
 * decides whether integer operands need an explicit (int) cast. F_close_br, F_temp_rec, F_new_init
 * and the output line list F_o are written here, and DESTRUCT releases that shared state.
 */
using System;

using AL4;
namespace AL4_project {
public partial class Methods_C_Generator : AL4.Methods_AL4_object {
   /// <summary>
   /// Generator whose state all methods below share. Reads go through THIS.hard_link.Obj, writes go
   /// through THIS.hard_link.Obj.write, and THIS.Do dispatches calls to the generator's methods.
   /// </summary>
   public C_Generator THIS { get; }
   /// <summary>
   /// Generates an index expression. F_Arg1_ is the indexed value, F_Arg2_ the index, and F_Arg3_,
   /// when present, a second bound for a slice. Arrays and strings take separate branches; for
   /// arrays the order is the whole-array shortcut, then slice, constant array, and element
   /// accessor.
   /// </summary>
   public virtual string M_gen_index(AL4.Ref_obj X_E) {
      string result="";
      string arrayType="";
      string itemType="";
      string accessor="";
      // Array operand: every path inside this block returns, so the code after it handles only the
      // Substring/Single_symbol case.
      if(((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Is_array()){
         // A fixed array whose start operand has operation 11, integer kind 1 and F_Int_c 0, and
         // whose second bound is a star operation, selects the whole array. In that case the array
         // text is emitted unchanged.
         if(((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Is_fixed()&&!AL4.AL4_system.Is_none(((C_Expr)(object)X_E.Obj).F_Arg3_)&&((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg2_.Obj).F_Operation==11&&((C_Type)(object)((C_Var)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind==1&&((C_Var)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Int_c==0&&((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg3_.Obj).F_Is_star_operation){
            result=result+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg1_);
            return result;
         };
         if(!AL4.AL4_system.Is_none(((C_Expr)(object)X_E.Obj).F_Arg3_)){
            // Same shortcut without the kind-1 check on the start operand, so it also catches a
            // zero start of another type kind.
            if(((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg3_.Obj).F_Is_star_operation&&((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Is_fixed()&&((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg2_.Obj).F_Operation==11&&((C_Var)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Int_c==0){
               result=THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg1_);
               return result;
            };
            // The slice call takes List_temps as its first argument, so the list temporaries are
            // provided before the text refers to them.
            THIS.Do.M_provide_list_temps();
            arrayType=THIS.Do.M_type_gen(((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr(),"AF");
            // Builds <AF type>.new_<AFR type>(List_temps, (cast)array, start, bound). A fixed
            // array is cast to its AFR type and any other array to its AR type.
            result=arrayType+".new_";
            result=result+THIS.Do.M_type_gen(((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr(),"AFR");
            result=result+"(List_temps, ";
            if(((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Is_fixed()){
               result=result+"("+THIS.Do.M_type_gen(((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr(),"AFR")+")";
            }
            else{
               result=result+"("+THIS.Do.M_type_gen(((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr(),"AR")+")";
            };
            result=result+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg1_)+", ";
            // Without F_Int32, integer values are not plain int, so each bound is wrapped as
            // (int)(...); for example, start i becomes (int)(i).
            if(!((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_Int32){
               result=result+"(int)("+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg2_)+")";
            }
            else{
               result=result+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg2_);
            };
            if(!((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_Int32){
               result=result+", (int)("+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg3_)+"))";
            }
            else{
               result=result+", "+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg3_)+")";
            };
            return result;
         };
         bool savedLeftSide;
         // Constant array variable: items are read through AL4_system.Array_item_<item type>(final
         // name, F_Size_value, index), with the index cast as above. For example, a size-5
         // constant K read at i gives Array_item_<item type>(K, 5, (int)(i)).
         if(((C_Var)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Is_const){
            itemType=THIS.Do.M_type_gen(((C_Var)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Type_,"");
            result=result+"AL4_system.Array_item_"+itemType+"("+((C_Var)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Final_name+", "+AL4.AL4_system.Str(((C_Var)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Size_value)+", ";
            if(!((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_Int32){
               result=result+"(int)("+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg2_)+"))";
            }
            else{
               result=result+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg2_)+")";
            };
            return result;
         };
         // Ordinary array: the array text is followed by a set_ accessor when F_is_left_side is
         // true, or a get_ accessor otherwise. The accessor suffix depends on the kind of
         // F_Arg1_'s type: 5 and 6 use obj, 4 byte, 0 bool, 1 int, 2 real, 3 str.
         result=result+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg1_);
         if(((C_Generator)(object)THIS.hard_link.Obj).F_is_left_side){
            accessor=".set_";
         }
         else{
            accessor=".get_";
         };
         if(((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind==5||((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind==6){
            result=result+accessor+"obj(";
         }
         else if(((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind==4){
            result=result+accessor+"byte(";
         }
         else if(((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind==0){
            result=result+accessor+"bool(";
         }
         else if(((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind==1){
            result=result+accessor+"int(";
         }
         else if(((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind==2){
            result=result+accessor+"real(";
         }
         else if(((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind==3){
            result=result+accessor+"str(";
         };
         // The index is read as a value even inside an assignment target, so left-side mode is
         // switched off while it is generated. The finally block restores the mode even if
         // generation throws.
         savedLeftSide=((C_Generator)(object)THIS.hard_link.Obj).F_is_left_side;
         try {
         ((C_Generator)(object)THIS.hard_link.Obj.write).F_is_left_side=false;
         if(!((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_Int32){
            result=result+"(int)("+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg2_)+")";
         }
         else{
            result=result+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg2_);
         };
         }finally{
         ((C_Generator)(object)THIS.hard_link.Obj.write).F_is_left_side=savedLeftSide;
         };
         // As a target, the setter call is left unclosed with a trailing ", " and F_close_br is
         // set. For example, an int array a written at i gives a.set_int((int)(i)), while a read
         // gives the closed a.get_int((int)(i)).
         if(((C_Generator)(object)THIS.hard_link.Obj).F_is_left_side){
            result=result+", ";
            ((C_Generator)(object)THIS.hard_link.Obj.write).F_close_br=true;
         }
         else{
            result=result+")";
         };
         return result;
      };
      // Non-array operand: with a second bound it becomes AL4_system.Substring(value, start,
      // bound), otherwise AL4_system.Single_symbol(value, index). M_remove_br is applied to each
      // generated operand, and the same Int32 casts apply.
      if(!AL4.AL4_system.Is_none(((C_Expr)(object)X_E.Obj).F_Arg3_)){
         result="AL4_system.Substring(";
         result=result+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg1_))+", ";
         if(!((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_Int32){
            result=result+"(int)("+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg2_))+"), ";
         }
         else{
            result=result+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg2_))+", ";
         };
         if(!((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_Int32){
            result=result+"(int)("+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg3_))+"))";
         }
         else{
            result=result+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg3_))+")";
         };
         return result;
      };
      result="AL4_system.Single_symbol(";
      result=result+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg1_))+", ";
      if(!((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_Int32){
         result=result+"(int)("+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg2_))+"))";
      }
      else{
         result=result+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg2_))+")";
      };
      return result;
   }
   /// <summary>
   /// Generates access to field F_Var_arg on operand F_Arg1_. Branches are: a field whose first
   /// name is DATA, operands of type kind 5, operands of kind 6 qualified by F_In_class_, operands
   /// with operation 6 stored in a temporary, and plain dot access for everything else.
   /// </summary>
   public virtual string M_gen_field(AL4.Ref_obj X_E) {
      string result="";
      string suffix="";
      string tempName="";
      AL4.Ref_obj recordType=C_Type.NoneObj_C_Type.hard_link;
      bool savedLeftSide,savedLeftSideNested,savedLeftSideTemp;
      try {
      // DATA field: it is reached through the operand type's final name, so the operand itself is
      // never generated.
      if("DATA".Equals(((C_Var)(object)((C_Expr)(object)X_E.Obj).F_Var_arg.Obj).F_Names.get_str(0))){
         result=((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Final_name+"."+((C_Var)(object)((C_Expr)(object)X_E.Obj).F_Var_arg.Obj).F_Final_name;
      }
      else if(((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind==5){
         // The operand is generated with left-side mode off, since the reference itself is only
         // read; the saved mode is restored in finally.
         savedLeftSide=((C_Generator)(object)THIS.hard_link.Obj).F_is_left_side;
         try {
         ((C_Generator)(object)THIS.hard_link.Obj.write).F_is_left_side=false;
         result="(("+((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Final_name+")"+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg1_);
         }finally{
         ((C_Generator)(object)THIS.hard_link.Obj.write).F_is_left_side=savedLeftSide;
         };
         // If the operand text ends with ", ", that separator is cut off here. The suffix variable
         // re-appends it after the field name.
         if(C_String_functions.M_Ending(result,", ")){
            suffix=", ";
            result=AL4.AL4_system.Substring(result,0,result.Length-1-2);
         };
         // Unless the text ends with )Result, the object is reached through .Obj, and through
         // .Obj.write when this access is an assignment target. For example, reading field x of p
         // with type T gives ((T)p.Obj).x, and writing it gives ((T)p.Obj.write).x.
         if(!C_String_functions.M_Ending(result,")Result")){
            result=result+".Obj";
         };
         if(((C_Generator)(object)THIS.hard_link.Obj).F_is_left_side){
            result+=".write";
         };
         result=result+")."+((C_Var)(object)((C_Expr)(object)X_E.Obj).F_Var_arg.Obj).F_Final_name+suffix;
      }
      else if(((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind==6){
         savedLeftSideNested=((C_Generator)(object)THIS.hard_link.Obj).F_is_left_side;
         try {
         ((C_Generator)(object)THIS.hard_link.Obj.write).F_is_left_side=false;
         // Same steps as kind 5, but the cast names <enclosing class>.<type>, with the enclosing
         // class taken from the type's F_In_class_.
         result="(("+((C_Type)(object)((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_In_class_.Obj).F_Final_name+"."+((C_Type)(object)((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Final_name+")"+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg1_);
         }finally{
         ((C_Generator)(object)THIS.hard_link.Obj.write).F_is_left_side=savedLeftSideNested;
         };
         if(C_String_functions.M_Ending(result,", ")){
            suffix=", ";
            result=AL4.AL4_system.Substring(result,0,result.Length-1-2);
         };
         if(!C_String_functions.M_Ending(result,")Result")){
            result=result+".Obj";
         };
         if(((C_Generator)(object)THIS.hard_link.Obj).F_is_left_side){
            result+=".write";
         };
         result=result+")."+((C_Var)(object)((C_Expr)(object)X_E.Obj).F_Var_arg.Obj).F_Final_name+suffix;
      }
      else if(((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).F_Operation==6){
         // Operation 6 operand: its value is stored in a new temporary tmpN, where N is the
         // current F_temp_rec. F_temp_rec is then incremented so the next temporary gets a
         // different name; for example, 3 gives tmp3 and leaves 4.
         tempName="tmp"+AL4.AL4_system.Str(((C_Generator)(object)THIS.hard_link.Obj).F_temp_rec);
         ((C_Generator)(object)THIS.hard_link.Obj.write).F_temp_rec=((C_Generator)(object)THIS.hard_link.Obj).F_temp_rec+1;
         AL4.AL4_object.Object_assign_hard(ref recordType,((C_Expr)(object)((C_Expr)(object)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
         recordType.Ref_dec_hard();
         ((C_Generator)(object)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)(object)THIS.hard_link.Obj).F_spaces+((C_Type)(object)((C_Type)(object)recordType.Obj).F_Base_.Obj).F_Final_name);
         AL4.DynAStr lines=((C_Generator)(object)THIS.hard_link.Obj.write).F_o; int lastIndex=((C_Generator)(object)THIS.hard_link.Obj).F_o.Count-1; string[] parts=new string[6]; parts[0]=((C_Generator)(object)THIS.hard_link.Obj).F_o.get_str(((C_Generator)(object)THIS.hard_link.Obj).F_o.Count-1); parts[1]="."; parts[2]=((C_Type)(object)recordType.Obj).F_Final_name; parts[3]=" "; parts[4]=tempName; parts[5]=" = "; lines.set_str(lastIndex,string.Concat(parts));
         savedLeftSideTemp=((C_Generator)(object)THIS.hard_link.Obj).F_is_left_side;
         try {
         ((C_Generator)(object)THIS.hard_link.Obj.write).F_is_left_side=false;
         ((C_Generator)(object)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)(object)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)(object)THIS.hard_link.Obj).F_o.get_str(((C_Generator)(object)THIS.hard_link.Obj).F_o.Count-1)+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg1_)+";");
         }finally{
         ((C_Generator)(object)THIS.hard_link.Obj.write).F_is_left_side=savedLeftSideTemp;
         };
         // The field is then read from the temporary, e.g. tmp3.x, so the declaration line is
         // emitted before the expression using it.
         result=tempName+"."+((C_Var)(object)((C_Expr)(object)X_E.Obj).F_Var_arg.Obj).F_Final_name;
      }
      else{
         // Plain access: operand text, a dot, then the field's final name, generated with the
         // current left-side mode unchanged.
         result=THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg1_)+"."+((C_Var)(object)((C_Expr)(object)X_E.Obj).F_Var_arg.Obj).F_Final_name;
      };
      return result;
      }catch(System.OutOfMemoryException ex) {
      AL4.AL4_system.Any_exception(ex);
      if(AL4.AL4_system.Recursion_counter>1)throw;
      return "";
      }finally{
      // Releases the hard reference in recordType on every exit path.
      recordType.Ref_dec_hard();};
   }
   /// <summary>
   /// A constant expression's text comes from its variable F_Var_arg.
   /// </summary>
   public virtual string M_gen_const(AL4.Ref_obj X_E) {
      string result="";
      result=THIS.Do.M_gen_const_value(((C_Expr)(object)X_E.Obj).F_Var_arg);
      return result;
   }
   /// <summary>
   /// Returns literal text for constant X_V by type kind: 0 bool, 1 integer, 4 byte, 2 real, 3
   /// string, 5 and 6 object. For any other kind the result stays empty.
   /// </summary>
   public virtual string M_gen_const_value(AL4.Ref_obj X_V) {
      string result="";
      if(((C_Type)(object)((C_Var)(object)X_V.Obj).F_Type_.Obj).F_Kind==0){
         // Any nonzero F_Int_c gives true; for example, 2 gives true and 0 gives false.
         if(((C_Var)(object)X_V.Obj).F_Int_c!=0){
            result="true";
         }
         else{
            result="false";
         };
      }
      else if(((C_Type)(object)((C_Var)(object)X_V.Obj).F_Type_.Obj).F_Kind==1||((C_Type)(object)((C_Var)(object)X_V.Obj).F_Type_.Obj).F_Kind==4){
         // Hex source text is kept with underscores and spaces removed, so 0xFF_FF becomes 0xFFFF.
         // Under F_Int32 it is wrapped in unchecked((int)...) because C# rejects converting a
         // constant above int.MaxValue, such as 0xFFFFFFFF, to int outside an unchecked context.
         if(C_String_functions.M_Starting(((C_Var)(object)X_V.Obj).F_Constant_value,"0x")){
            result=C_String_functions.M_Replace_all(((C_Var)(object)X_V.Obj).F_Constant_value,"_","");
            result=C_String_functions.M_Replace_all(result," ","");
            if(((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_Int32){
               result="unchecked((int)"+result+")";
            };
         }
         else if(((C_Type)(object)((C_Var)(object)X_V.Obj).F_Type_.Obj).F_Kind!=4&&!"".Equals(((C_Var)(object)X_V.Obj).F_Constant_value)&&((C_Var)(object)X_V.Obj).F_Int_c==0){
            result=((C_Var)(object)X_V.Obj).F_Constant_value;
         }
         else{
            result=AL4.AL4_system.Str(((C_Var)(object)X_V.Obj).F_Int_c);
         };
      }
      else if(((C_Type)(object)((C_Var)(object)X_V.Obj).F_Type_.Obj).F_Kind==2){
         // Starts from F_Real_c. The compiler's own INFINITY and NAN constants are matched by
         // identity, and other infinite or NaN values by value. Each returns a double.* name,
         // since a plain number cannot spell these values.
         result=AL4.AL4_system.Str(((C_Var)(object)X_V.Obj).F_Real_c);
         if((object)X_V.Obj==(object)((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_INFINITY_c.Obj){
            result="double.PositiveInfinity";
            return result;
         };
         if(C_Mathematics.M_Is_INF(((C_Var)(object)X_V.Obj).F_Real_c)){
            if(((C_Var)(object)X_V.Obj).F_Real_c<0){
               result="double.NegativeInfinity";
            }
            else{
               result="double.PositiveInfinity";
            };
            return result;
         };
         if((object)X_V.Obj==(object)((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_NAN_c.Obj||C_Mathematics.M_Is_NAN(((C_Var)(object)X_V.Obj).F_Real_c)){
            result="double.NaN";
            return result;
         };
         // A zero value with nonempty source text uses that text instead of the printed zero.
         if(((C_Var)(object)X_V.Obj).F_Real_c>=0&&((C_Var)(object)X_V.Obj).F_Real_c<=0&&!"".Equals(((C_Var)(object)X_V.Obj).F_Constant_value)){
            result=((C_Var)(object)X_V.Obj).F_Constant_value;
         };
         // Text with no '.', no 'e' or 'E' and no ')' gets .0 appended so that C# reads it as a
         // double. For example, 3 becomes 3.0, while 2.5 and 1e5 stay unchanged.
         if(".".Length<=0||result.IndexOf(".")<0){
            if("e".Length<=0||C_String_functions.M_Lower(result).IndexOf("e")<0){
               if(")".Length<=0||result.IndexOf(")")<0){
                  result=result+".0";
               }
            }
         };
      }
      else if(((C_Type)(object)((C_Var)(object)X_V.Obj).F_Type_.Obj).F_Kind==3){
         // String constant text is produced by M_as_str from F_Str_c.
         result=C_Generator.M_as_str(((C_Var)(object)X_V.Obj).F_Str_c);
      }
      else if(((C_Type)(object)((C_Var)(object)X_V.Obj).F_Type_.Obj).F_Kind==5||((C_Type)(object)((C_Var)(object)X_V.Obj).F_Type_.Obj).F_Kind==6){
         ((C_Parser)(object)((C_Type)(object)((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line=((C_Var)(object)X_V.Obj).F_Line;
         // The parser line was just set to the constant's line, so an error reported below points
         // there. Only the variable behind F_THIS_expr is accepted and gives THIS; any other
         // object constant reports an error and yields an empty string.
         if((object)X_V.Obj==(object)((C_Expr)(object)((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_THIS_expr.Obj).F_Var_arg.Obj){
            result="THIS";
         }
         else{
            ((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[38+C_Generator.First_localize_item_C_Generator]);
         };
      };
      return result;
   }
   /// <summary>
   /// Emits AL4_system.As_obj(value, &lt;type&gt;.NoneObj_&lt;type&gt;.hard_link), prefixed by the
   /// enclosing class name for kind 6. For example, type T gives AL4_system.As_obj(x,
   /// T.NoneObj_T.hard_link).
   /// </summary>
   public virtual string M_gen_as_obj(AL4.Ref_obj X_E) {
      string result="";
      string typeName="";
      string outerPrefix="";
      typeName=((C_Type)(object)((C_Expr)(object)X_E.Obj).Do.M_Type_expr().Obj).F_Final_name;
      if(((C_Type)(object)((C_Expr)(object)X_E.Obj).Do.M_Type_expr().Obj).F_Kind==6){
         outerPrefix=((C_Type)(object)((C_Type)(object)((C_Expr)(object)X_E.Obj).Do.M_Type_expr().Obj).F_In_class_.Obj).F_Final_name+".";
      };
      result="AL4_system.As_obj("+THIS.Do.M_gen_expr(((C_Expr)(object)X_E.Obj).F_Arg1_)+", "+outerPrefix+typeName+".NoneObj_"+typeName+".hard_link)";
      return result;
   }
   /// <summary>
   /// Builds a fixed array literal new FixA&lt;name&gt;(new &lt;element&gt;[]{items}) from
   /// F_Items_. names holds the FixA name suffix at index 0 and the C# element type at index 1;
   /// kinds 5 and 6 report an error instead.
   /// </summary>
   public virtual string M_gen_array(AL4.Ref_obj X_E) {
      string result="";
      AL4.DynAStr names=new AL4.DynAStr();
      AL4.Ref_obj item=C_Expr.NoneObj_C_Expr.hard_link;
      int count,index;
      try {
      byte kind=((C_Type)(object)((C_Expr)(object)X_E.Obj).Do.M_Type_expr().Obj).F_Kind; if(kind==0){
         names.Add("Bool");
         names.Add("bool");
      }
      else if(kind==4){
         names.Add("Byte");
         names.Add("byte");
      }
      else if(kind==1){
         names.Add("Int");
         // Integer arrays use int under F_Int32 and long otherwise, like the items.
         names.Add(((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_Int32 ? "int" : "long");
      }
      else if(kind==2){
         names.Add("Real");
         names.Add("double");
      }
      else if(kind==3){
         names.Add("Str");
         names.Add("string");
      }
      else{if(kind==5){
         ((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[39+C_Generator.First_localize_item_C_Generator]);
      }
      else if(kind==6){
         ((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[39+C_Generator.First_localize_item_C_Generator]);
      };
      };
      // For example, integer items 1, 2, 3 without F_Int32 give new FixAInt(new long[]{1, 2, 3}).
      string[] parts=new string[5]; parts[0]="new FixA"; parts[1]=names.get_str(0); parts[2]="(new "; parts[3]=names.get_str(1); parts[4]="[]{"; result=string.Concat(parts);
      for(count=((C_Expr)(object)X_E.Obj).F_Items_.Count,index=0;index<count;index++){
         AL4.AL4_object.Object_assign_hard(ref item,((C_Expr)(object)X_E.Obj).F_Items_.get_obj(index).Obj);
         // global_activity_counter is decremented once per item, and check_long_operation runs
         // when it drops below zero.
         if((AL4.AL4_system.global_activity_counter=AL4.AL4_system.global_activity_counter-1)<0){AL4.AL4_system.check_long_operation();};
         result=result+THIS.Do.M_gen_expr(item)+", ";
      };
      // The cut drops the ", " left after the last item before the brackets are closed.
      result=AL4.AL4_system.Substring(result,0,result.Length-1-2)+"})";
      return result;
      }catch(System.OutOfMemoryException ex) {
      AL4.AL4_system.Any_exception(ex);
      if(AL4.AL4_system.Recursion_counter>1)throw;
      return "";
      }finally{
      // The names list and the item reference are released on every exit path, including the
      // OutOfMemoryException return.
      names.Clear();
      item.Ref_dec_hard();};
   }
   /// <summary>
   /// Like M_gen_array but emits a bare C# array new &lt;element&gt;[]{items} with no FixA wrapper.
   /// Integer items use int under F_Int32 and long otherwise.
   /// </summary>
   public virtual string M_gen_const_array(AL4.Ref_obj X_E) {
      string result="";
      AL4.DynAStr names=new AL4.DynAStr();
      AL4.Ref_obj item=C_Expr.NoneObj_C_Expr.hard_link;
      try {
      byte kind=((C_Type)(object)((C_Expr)(object)X_E.Obj).Do.M_Type_expr().Obj).F_Kind; if(kind==0){
         names.Add("Bool");
         names.Add("bool");
      }
      else if(kind==4){
         names.Add("Byte");
         names.Add("byte");
      }
      else if(kind==1){
         if(((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).F_Int32){
            names.Add("Int");
            names.Add("int");
         }
         else{
            names.Add("Int");
            names.Add("long");
         };
      }
      else if(kind==2){
         names.Add("Real");
         names.Add("double");
      }
      else if(kind==3){
         names.Add("Str");
         names.Add("string");
      }
      else{if(kind==5){
         ((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[40+C_Generator.First_localize_item_C_Generator]);
      }
      else if(kind==6){
         ((C_Compiler)(object)((C_Generator)(object)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4.AL4_system.Localize_str[40+C_Generator.First_localize_item_C_Generator]);
      };
      };
      // For example, boolean items true, false give new bool[]{true, false}.
      result="new "+names.get_str(1)+"[]{";
      for(int count=((C_Expr)(object)X_E.Obj).F_Items_.Count,index=0;index<count;index++){
         AL4.AL4_object.Object_assign_hard(ref item,((C_Expr)(object)X_E.Obj).F_Items_.get_obj(index).Obj);
         if((AL4.AL4_system.global_activity_counter=AL4.AL4_system.global_activity_counter-1)<0){AL4.AL4_system.check_long_operation();};
         result=result+THIS.Do.M_gen_expr(item)+", ";
      };
      result=AL4.AL4_system.Substring(result,0,result.Length-1-2)+"}";
      return result;
      }catch(System.OutOfMemoryException ex) {
      AL4.AL4_system.Any_exception(ex);
      if(AL4.AL4_system.Recursion_counter>1)throw;
      return "";
      }finally{
      names.Clear();
      item.Ref_dec_hard();};
   }
   /// <summary>
   /// Stores X_E in F_new_init, then emits &lt;type&gt;.New(). For kind 6 it is prefixed by the
   /// enclosing class name, e.g. Outer.Inner.New().
   /// </summary>
   public virtual string M_gen_new_obj(AL4.Ref_obj X_E) {
      string result="";
      AL4.AL4_object.Object_assign_hard(ref ((C_Generator)(object)THIS.hard_link.Obj.write).F_new_init,X_E.Obj);
      result=((C_Type)(object)((C_Expr)(object)X_E.Obj).F_Type_obj_.Obj).F_Final_name+".New()";
      if(((C_Type)(object)((C_Expr)(object)X_E.Obj).F_Type_obj_.Obj).F_Kind==6){
         result=((C_Type)(object)((C_Type)(object)((C_Expr)(object)X_E.Obj).F_Type_obj_.Obj).F_In_class_.Obj).F_Final_name+"."+result;
      };
      return result;
   }
   /// <summary>
   /// Releases the generator's shared state inside finally: collections are cleared, and F_Comp,
   /// F_current_generated_fun and F_new_init are reset to their NoneObj values before base.DESTRUCT
   /// runs.
   /// </summary>
   public override void DESTRUCT() {
      try {
      } finally {
         THIS.F_Rtti_all_types.Clear();
         AL4.AL4_object.Object_assign_hard(ref THIS.F_Comp,C_Compiler.NoneObj_C_Compiler);
         THIS.F_o.Clear();
         THIS.F_do_not_log_classes.Clear();
         THIS.F_do_not_log_methods.Clear();
         THIS.F_tcl.Clear();
         THIS.F_All_methods.Clear();
         THIS.F_do_not_release.Clear();
         AL4.AL4_object.Object_assign_hard(ref THIS.F_current_generated_fun,C_Fun.NoneObj_C_Fun);
         THIS.F_used_brk.Clear();
         THIS.F_nesting_for.Clear();
         AL4.AL4_object.Object_assign_hard(ref THIS.F_new_init,C_Expr.NoneObj_C_Expr);
         base.DESTRUCT();
      }
   }
}
}
