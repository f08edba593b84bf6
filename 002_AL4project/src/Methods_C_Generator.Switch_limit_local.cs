/*
 * Emits Pascal-style source lines into the generator's line list F_im for three constructs: the
 * labels and bodies of an integer or enum case statement, a limit block, and a local block. Each
 * method either adds new lines or appends text to the last line of F_im. Around nested bodies it
 * widens F_spaces and restores it in a finally, so the indentation survives an exception. Bodies
 * are produced by calling back into M_generate_block, so these methods recurse through nested
 * statements. Each catches only OutOfMemoryException, reports it through AL4_system.Any_exception,
 * and rethrows it when Recursion_counter is above 1.
 */
using System;
using AL4;
namespace AL4_project
{
public partial class Methods_C_Generator: Methods_AL4_object
{
   /// <summary>
   /// Typed view of the generator object that these methods work on.
   /// </summary>
 //-------------------------------------------------------------------------------
   public virtual void M_gen_switch_int_enum_cases(Ref_obj X_Sw)
   {
      // A, B and D start as the None objects and are re-pointed with Object_assign_hard on each
      // iteration; the finally releases the hard references they hold.
      Ref_obj A=C_Statement.NoneObj_C_Statement.hard_link,B=C_Case.NoneObj_C_Case.hard_link,D=C_Var.NoneObj_C_Var.hard_link;
      long I=0,S,X;
      int J,K,N,R;

      try
      {
         // J is read once, so the loop covers the items present when it starts, in list order.
         for(J=((C_Case)X_Sw.Obj).F_Block_.Count,K=0;K<J;K++)
         {
            AL4_object.Object_assign_hard(ref A,((C_Case)X_Sw.Obj).F_Block_.get_obj(K).Obj);

            // Every item decrements the shared activity counter, and check_long_operation runs
            // once the counter drops below zero.
            if(--AL4_system.global_activity_counter<0)AL4_system.check_long_operation();

            AL4_object.Object_assign_hard(ref B, AL4_system.As_obj(A, C_Case.NoneObj_C_Case.hard_link).Obj);

            // With F_Work 8 and explicit values, a new label line starts at the indentation plus
            // four spaces and gets each value's F_Int_c followed by a comma. For example, values
            // 1, 3 and 7 give "1,3,7,", after which the end is cut through Substring and a colon
            // is appended.
            if(((C_Case)B.Obj).F_Work==8&&((C_Case)B.Obj).F_Values.Count>0)
            {
               ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4));

               for(N=((C_Case)AL4_system.As_obj(A, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.Count,R=0;R<N;R++)
               {
                  AL4_object.Object_assign_hard(ref D,((C_Case)AL4_system.As_obj(A, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.get_obj(R).Obj);

                  if(--AL4_system.global_activity_counter<0)AL4_system.check_long_operation();

                  ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+AL4_system.Str(((C_Var)D.Obj).F_Int_c)+",");
               }

               ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1),0,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1).Length-1-1)+":");
            }

            // F_Work 8 with no values is a range; each bound is the F_Int_c of the C_Var held in
            // the F_Var_arg of the range expression.
            if(((C_Case)B.Obj).F_Work==8&&((C_Case)B.Obj).F_Values.Count==0)
            {
               ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4));
               S=((C_Var)((C_Expr)((C_Case)B.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c;

               X=((C_Var)((C_Expr)((C_Case)B.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c;
               // Incrementing X makes it exclusive, so the loop still emits Range2 itself: range
               // 3..5 gives S=3 and X=6, producing "3,4,5,". If Range1 exceeds Range2, nothing is
               // listed, but the trim and colon still apply to the bare indentation.
               X++;

               for(I=S;I<X;I++)
               {
                  if(--AL4_system.global_activity_counter<0)AL4_system.check_long_operation();

                  ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+AL4_system.Str(I)+",");
               }

               ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1),0,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1).Length-1-1)+":");
            }

            // This test reads F_Work from the statement A, not from the case view B; value 9 puts
            // an "else " line before the branch body.
            if(((C_Statement)A.Obj).F_Work==9)
            {
               ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+"else ");
            }

            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+"begin");

            // Profiler counters are emitted only when the first symbol of F_use_profiler is 'B' or
            // 'A' and F_FINAL_CODE is false. The Length test is needed because IndexOf of an empty
            // string returns 0, which would otherwise pass.
            if(AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0).Length>0&&"BA".IndexOf(AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0))>=0&&!((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE)
            {
               // The counter is keyed by the statement's F_Line.
               THIS.Do.M_make_cnt(((C_Statement)A.Obj).F_Line);
            }

            {
               // The body sits eight spaces past the case indentation, four beyond the labels and
               // their begin/end. The saved value is put back in the finally even if body
               // generation throws.
               String H__tmp_0=((C_Generator)THIS.hard_link.Obj).F_spaces;

               try
               {
                  ((C_Generator)THIS.hard_link.Obj.write).F_spaces=((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(8);
                  // Recurses into the statement's F_Block_; any nested statement builds on the
                  // widened F_spaces.
                  THIS.Do.M_generate_block(((C_Statement)A.Obj).F_Block_);
               }
               finally
               {
                  ((C_Generator)THIS.hard_link.Obj.write).F_spaces=H__tmp_0;
               }
            }

            ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4)+"end;");
         }
      }
      catch(OutOfMemoryException H__excp)
      {
         AL4_system.Any_exception(H__excp);

         // Inside nested calls the exception propagates. At depth 1 the method returns instead,
         // and F_im may then hold a partly written case.
         if(AL4_system.Recursion_counter>1)
         {
            throw;
         }

         return;
      }
      finally
      { 
         // Runs on success and failure alike, dropping the references taken by Object_assign_hard.
         A.Ref_dec_hard();B.Ref_dec_hard();D.Ref_dec_hard();

      }
   }
   
   //-------------------------------------------------------------------------------
   public virtual void M_gen_limit(Ref_obj X_Lim)
   {
      string A="";

      try
      {
         ((C_Generator)THIS.hard_link.Obj.write).F_total_lim+=1;
         // F_total_lim is incremented before use, so each call gets a new number; the third limit
         // generated names its variable limit_st3.
         A="limit_st"+AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_lim);

         // The Integer variable is declared before the line that assigns to it is emitted.
         THIS.Do.M_declare_local_var(A,"Integer",false);
         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+A+" := AL4.limit_by_");

         // F_By_what picks the runtime routine: 0 gives time, 1 gives func and 2 gives loop. Any
         // other value leaves the call name as the bare AL4.limit_by_.
         switch(((C_Limit)X_Lim.Obj).F_By_what)
         {
            case 0:

               ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"time");

               break;
            case 1:

               ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"func");

               break;
            case 2:

               ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"loop");

               break;
         }

         ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"("+THIS.Do.M_gen_expr(((C_Limit)X_Lim.Obj).F_Condition));

         // Only time limits take a second argument, a digit taken from F_Units 0 to 4, and any
         // other unit value leaves a trailing ", " before the parenthesis. For example, by time
         // with units 2 yields "limit_st1 := AL4.limit_by_time(<expr>, 2);".
         if(((C_Limit)X_Lim.Obj).F_By_what==0)
         {
            ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+", ");

            switch(((C_Limit)X_Lim.Obj).F_Units)
            {
               case 0:

                  ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"0");

                  break;
               case 1:

                  ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"1");

                  break;
               case 2:

                  ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"2");

                  break;
               case 3:

                  ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"3");

                  break;
               case 4:

                  ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+"4");

                 break;
            }
         }

         ((C_Generator)THIS.hard_link.Obj.write).F_im.set_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1,((C_Generator)THIS.hard_link.Obj).F_im.get_str(((C_Generator)THIS.hard_link.Obj).F_im.Count-1)+");");
         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"try");

         {
            // The output is a try/except nested inside a try/finally, each one tab deeper. The
            // except catches E_Limit_exceeded and re-raises it unless eL.id equals this limit's
            // variable, so a nested limit swallows only its own exception. The outer finally
            // always calls AL4.dismiss_limit with that variable.
            string H__tmp_0=((C_Generator)THIS.hard_link.Obj).F_spaces;

            try
            {
               ((C_Generator)THIS.hard_link.Obj.write).F_spaces=((C_Generator)THIS.hard_link.Obj).F_spaces+"\t";
               ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"try");

               {
                  String H__tmp_1=((C_Generator)THIS.hard_link.Obj).F_spaces;

                  try
                  {
                     ((C_Generator)THIS.hard_link.Obj.write).F_spaces=((C_Generator)THIS.hard_link.Obj).F_spaces+"\t";

                     // The limited body sits two tabs below the outer try.
                     THIS.Do.M_generate_block(((C_Limit)X_Lim.Obj).F_Block_);
                  }
                  finally
                  {
                     ((C_Generator)THIS.hard_link.Obj.write).F_spaces=H__tmp_1;
                  }
               }

               ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"except on eL: E_Limit_exceeded do begin ");
               ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"\t"+"if eL.id <> "+A+" then raise;");
               ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"\t"+"end;");

               ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"end;");
            }
            finally
            {
               ((C_Generator)THIS.hard_link.Obj.write).F_spaces=H__tmp_0;
            }
         }

         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"finally");
         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"\t"+"AL4.dismiss_limit("+A+");");
         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"end;");
      }
      catch(OutOfMemoryException H__excp)
      {
         AL4_system.Any_exception(H__excp);

         // Uses the same propagation rule as the case generator. At depth 1 the method ends with
         // F_im possibly partial and F_total_lim already incremented.
         if(AL4_system.Recursion_counter>1)
         {
            throw;
         }
      }
   }
   
   //-------------------------------------------------------------------------------
   public virtual void M_gen_local(Ref_obj X_Loc)
   {
      long _ch_st_len=0;
      bool _need_finally=false;
      // LHardVal and LCat are work buffers handed to M_free_local_vars, and the outer finally
      // clears them on every exit.
      DynAObjHard LHardVal=new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);

      DynAByte LCat=new DynAByte();

      try
      {
         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"begin");

         {
            String H__tmp_0=((C_Generator)THIS.hard_link.Obj).F_spaces;

            try
            {
               ((C_Generator)THIS.hard_link.Obj.write).F_spaces=((C_Generator)THIS.hard_link.Obj).F_spaces+"    ";


               // Comparing the F_im line count before and after M_init_local_vars shows whether
               // any initialization code was emitted. Only then are the try, the finally and the
               // freeing code generated, so a block with nothing to initialize gets just the
               // begin/end nesting.
               _ch_st_len=((C_Generator)THIS.hard_link.Obj).F_im.Count;
               THIS.Do.M_init_local_vars(((C_Generator)THIS.hard_link.Obj).F_current_function_gen,X_Loc);
               _need_finally=((C_Generator)THIS.hard_link.Obj).F_im.Count>_ch_st_len;

               if(_need_finally)
               {
                  ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"try");
               }

               {
                  String H__tmp_1=((C_Generator)THIS.hard_link.Obj).F_spaces;

                  try
                  {
                     ((C_Generator)THIS.hard_link.Obj.write).F_spaces=((C_Generator)THIS.hard_link.Obj).F_spaces+"\t";
                     ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"begin");

                     {
                        String H__tmp_2=((C_Generator)THIS.hard_link.Obj).F_spaces;

                        try
                        {
                           ((C_Generator)THIS.hard_link.Obj.write).F_spaces=((C_Generator)THIS.hard_link.Obj).F_spaces+"\t";


                           // Inside the four-space indent, the inner begin sits one tab deeper and
                           // the body statements two tabs deeper.
                           THIS.Do.M_generate_block(((C_Local)X_Loc.Obj).F_Block_);
                        }
                        finally
                        {
                           ((C_Generator)THIS.hard_link.Obj.write).F_spaces=H__tmp_2;
                        }
                     }

                     ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"end;");
                  }
                  finally
                  {
                     ((C_Generator)THIS.hard_link.Obj.write).F_spaces=H__tmp_1;
                  }
               }

               if(_need_finally)
               {
                  ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"finally");

                  {
                     // Delete_range from 0 to int.MaxValue empties both buffers, so
                     // M_free_local_vars always receives them empty.
                     LHardVal.Delete_range(0,2147483647);
                     LCat.Delete_range(0,2147483647);


                     // The freeing code is emitted inside the finally part, at the same
                     // indentation as its try, so the generated frees run even when the body
                     // raises.
                     THIS.Do.M_free_local_vars(((C_Generator)THIS.hard_link.Obj).F_current_function_gen,X_Loc,LHardVal,LCat);
                  }

                  ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"end;");
               }
            }
            finally
            {
               ((C_Generator)THIS.hard_link.Obj.write).F_spaces=H__tmp_0;
            }
         }

         ((C_Generator)THIS.hard_link.Obj.write).F_im.Add(((C_Generator)THIS.hard_link.Obj).F_spaces+"end;");
      }
      catch(OutOfMemoryException H__excp)
      {
         AL4_system.Any_exception(H__excp);

         if(AL4_system.Recursion_counter>1)
         {
            throw;
         }

      }
      finally
      { 
         LHardVal.Clear();LCat.Clear();


      }
   }


}
}
