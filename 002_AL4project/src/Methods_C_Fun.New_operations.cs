/*
 * Walks the expression trees of the function being compiled and hoists each nested 'new'
 * expression, and each nested &&, || or ? whose function result is an array, into a generated
 * local variable. Each hoisted value gets its own assignment statement appended to the caller's
 * block, and the original node is rewritten in place to refer to the variable. The other methods
 * check calls and assignments and report through the parser's M_Err, or record entries on the
 * current function's lists (waited functions, created classes, called functions). The recursive
 * walkers share AL4_system.Recursion_counter, raising it on entry and lowering it in finally,
 * where held hard references are also released.
 */
using System;
using AL4;
using static AL4.AL4_object;

namespace AL4_project {
 public partial class Methods_C_Fun : Methods_AL4_object {
 /// <summary>
 /// Visits children first (Arg1, Arg2, Arg3, This, then every Item) and then the node, so
 /// temporaries from inner nodes are already in X_Block before this node's assignment is appended.
 /// X_Level is 0 for the root, and both rewrites require X_Level &gt; 0, so a top-level expression
 /// is never replaced.
 /// </summary>
 public virtual void M_extract_new_operations(Ref_obj X_E, ArrayObjHard X_Block, long X_Level){ 
  // The guard runs before the counter is raised and outside the try, so a throw here leaves the
  // counter unchanged and the finally does not lower it.
  if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
  AL4_system.Recursion_counter ++;
  // Locals start as None hard links, so the finally can call Ref_dec_hard on every one even after
  // the early return on a None node.
  Ref_obj D_tmp = C_Expr.NoneObj_C_Expr.hard_link;
  Ref_obj D_tmp_var = C_Var.NoneObj_C_Var.hard_link;
  Ref_obj D_assign = C_Assign.NoneObj_C_Assign.hard_link;
  Ref_obj D_ass = C_Statement.NoneObj_C_Statement.hard_link;
  Ref_obj D_array_el = C_Expr.NoneObj_C_Expr.hard_link;
  try {
  try {
   { if (AL4_system.Is_none(X_E)) return ;
      THIS.Do.M_extract_new_operations( ((C_Expr) X_E.Obj).F_Arg1_, X_Block, X_Level+1 ); 
      THIS.Do.M_extract_new_operations( ((C_Expr) X_E.Obj).F_Arg2_, X_Block, X_Level+1 ); 
      THIS.Do.M_extract_new_operations( ((C_Expr) X_E.Obj).F_Arg3_, X_Block, X_Level+1 ); 
      THIS.Do.M_extract_new_operations( ((C_Expr) X_E.Obj).F_This_, X_Block, X_Level+1 ); 
      {long _d = ((C_Expr) X_E.Obj).F_Items_.Count; for(long _i = 0; _i < _d; _i ++){ Object_assign_hard(ref  D_tmp, ((C_Expr) X_E.Obj).F_Items_.get_obj((int)_i).Obj );
            // Each loop pass lowers the shared activity counter, and check_long_operation runs
            // once it has gone below zero.
            if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
          THIS.Do.M_extract_new_operations( D_tmp, X_Block, X_Level+1 ); 
          }}
      // A 'new' node is hoisted only when it is nested and either the function's
      // F_extract_if_no_assignments flag is set or the node carries field assignments.
      if ( ((C_Expr) X_E.Obj).F_Operation == 8 && X_Level > 0 && ( ((C_Fun) THIS.hard_link.Obj).F_extract_if_no_assignments || ((C_Expr) X_E.Obj).F_Assignments_.Count > 0)) { // 'new' #null(...)
          ((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj.write).F_Count_extr= ((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Count_extr+ 1;
          Object_assign_hard(ref  D_tmp_var, C_Var.New().Obj );
          ((C_Var) D_tmp_var.Obj.write).F_Line= 0;
          Object_assign_weak(ref  ((C_Var) D_tmp_var.Obj.write).F_In_fun_, THIS.hard_link.Obj );
          ((C_Var) D_tmp_var.Obj.write).F_Names.Add( "_extr_new_"+ AL4_system.Str((double)((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Count_extr ));
          Object_assign_weak(ref  ((C_Var) D_tmp_var.Obj.write).F_Type_, ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj );
          ((C_Var) D_tmp_var.Obj).F_Type_.Ref_dec_weak();
          ((C_Var) D_tmp_var.Obj).Do.CONSTRUCT();
          ((C_Fun) THIS.hard_link.Obj).F_Local_var.Add( D_tmp_var );
          // The statement built here has a Source, a fresh operation-8 node with the original
          // F_Type_obj_, and a Dest, an operation-5 node holding the temporary. Line -1, position
          // 0 and level 0 are fixed values.
          Object_assign_hard(ref  D_assign, C_Assign.New().Obj );
          ((C_Assign) D_assign.Obj.write).F_Line= -1;
          ((C_Assign) D_assign.Obj.write).F_Pos= 0;
          Object_assign_weak(ref  ((C_Assign) D_assign.Obj.write).F_Function_, THIS.hard_link.Obj );
          ((C_Assign) D_assign.Obj.write).F_Level= 0;
          Object_assign_hard(ref  ((C_Assign) D_assign.Obj.write).F_Source, C_Expr.New().Obj );
          ((C_Expr) ((C_Assign) D_assign.Obj).F_Source.Obj.write).F_Operation= 8;
          Object_assign_weak(ref  ((C_Expr) ((C_Assign) D_assign.Obj).F_Source.Obj.write).F_Type_obj_, ((C_Expr) X_E.Obj).F_Type_obj_.Obj );
          Object_assign_hard(ref  ((C_Assign) D_assign.Obj.write).F_Dest, C_Expr.New().Obj );
          ((C_Expr) ((C_Assign) D_assign.Obj).F_Dest.Obj.write).F_Operation= 5;
          Object_assign_hard(ref  ((C_Expr) ((C_Assign) D_assign.Obj).F_Dest.Obj.write).F_Var_arg, D_tmp_var.Obj );
          ((C_Statement) D_assign.Obj).Do.CONSTRUCT();
          // Only the field assignments move to the new Source. The original list is cleared, and
          // the node becomes operation 5 pointing at the temporary, so no assignment is left on
          // both nodes.
          X_Block.Add( D_assign );
          {long _d = ((C_Expr) X_E.Obj).F_Assignments_.Count; for(long _i = 0; _i < _d; _i ++){ Object_assign_hard(ref  D_ass, ((C_Expr) X_E.Obj).F_Assignments_.get_obj((int)_i).Obj );
            if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
          ((C_Expr) ((C_Assign) D_assign.Obj).F_Source.Obj.write).F_Assignments_.Add( D_ass ); }}
          ((C_Expr) X_E.Obj).F_Assignments_.Clear();
          ((C_Expr) X_E.Obj.write).F_Operation= 5;
          Object_assign_hard(ref  ((C_Expr) X_E.Obj.write).F_Var_arg, D_tmp_var.Obj );
        }
      else {
      // Second case: a nested &&, || or ? whose F_Fun_ result type has kind 6. This reads
      // F_Fun_.F_Result and its type, so F_Fun_ must be set on such nodes.
      if (AL4_system.ArrayContains(new byte[] { 2 /* &&*/ , 4 /* ||*/ , 3 /* ?*/ }, ((C_Expr) X_E.Obj).F_Operation ) && X_Level > 0 && ((C_Type) ((C_Var) ((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).F_Result.Obj).F_Type_.Obj).F_Kind == 6 ) { // /*6-Array*/ 
          ((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj.write).F_Count_extr= ((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Count_extr+ 1;
          Object_assign_hard(ref  D_tmp_var, C_Var.New().Obj );
          ((C_Var) D_tmp_var.Obj.write).F_Line= 0;
          Object_assign_weak(ref  ((C_Var) D_tmp_var.Obj.write).F_In_fun_, THIS.hard_link.Obj );
          ((C_Var) D_tmp_var.Obj.write).F_Names.Add( "_extr_tmp_"+ AL4_system.Str((double)((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Count_extr ));
          Object_assign_weak(ref  ((C_Var) D_tmp_var.Obj.write).F_Type_, ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj );
          ((C_Var) D_tmp_var.Obj).F_Type_.Ref_dec_weak();
          ((C_Var) D_tmp_var.Obj).Do.CONSTRUCT();
          ((C_Fun) THIS.hard_link.Obj).F_Local_var.Add( D_tmp_var );
          Object_assign_hard(ref  D_assign, C_Assign.New().Obj );
          ((C_Assign) D_assign.Obj.write).F_Line= -1;
          ((C_Assign) D_assign.Obj.write).F_Pos= 0;
          Object_assign_weak(ref  ((C_Assign) D_assign.Obj.write).F_Function_, THIS.hard_link.Obj );
          ((C_Assign) D_assign.Obj.write).F_Level= 0;
          // The Source copies the operation code and weakly links F_Fun_, F_Type_obj_ and F_This_
          // from the original node.
          Object_assign_hard(ref  ((C_Assign) D_assign.Obj.write).F_Source, C_Expr.New().Obj );
          ((C_Expr) ((C_Assign) D_assign.Obj).F_Source.Obj.write).F_Operation= ((C_Expr) X_E.Obj).F_Operation;
          Object_assign_weak(ref  ((C_Expr) ((C_Assign) D_assign.Obj).F_Source.Obj.write).F_Fun_, ((C_Expr) X_E.Obj).F_Fun_.Obj );
          Object_assign_weak(ref  ((C_Expr) ((C_Assign) D_assign.Obj).F_Source.Obj.write).F_Type_obj_, ((C_Expr) X_E.Obj).F_Type_obj_.Obj );
          Object_assign_weak(ref  ((C_Expr) ((C_Assign) D_assign.Obj).F_Source.Obj.write).F_This_, ((C_Expr) X_E.Obj).F_This_.Obj );
          Object_assign_hard(ref  ((C_Assign) D_assign.Obj.write).F_Dest, C_Expr.New().Obj );
          ((C_Expr) ((C_Assign) D_assign.Obj).F_Dest.Obj.write).F_Operation= 5;
          Object_assign_hard(ref  ((C_Expr) ((C_Assign) D_assign.Obj).F_Dest.Obj.write).F_Var_arg, D_tmp_var.Obj );
          ((C_Statement) D_assign.Obj).Do.CONSTRUCT();
          X_Block.Add( D_assign );
          {long _d = ((C_Expr) X_E.Obj).F_Items_.Count; for(long _i = 0; _i < _d; _i ++){ Object_assign_hard(ref  D_array_el, ((C_Expr) X_E.Obj).F_Items_.get_obj((int)_i).Obj );
            if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
          ((C_Expr) ((C_Assign) D_assign.Obj).F_Source.Obj.write).F_Items_.Add( D_array_el ); }}
          ((C_Expr) X_E.Obj).F_Items_.Clear();
          {long _d = ((C_Expr) X_E.Obj).F_Assignments_.Count; for(long _i = 0; _i < _d; _i ++){ Object_assign_hard(ref  D_ass, ((C_Expr) X_E.Obj).F_Assignments_.get_obj((int)_i).Obj );
            if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
          ((C_Expr) ((C_Assign) D_assign.Obj).F_Source.Obj.write).F_Assignments_.Add( D_ass ); }}
          ((C_Expr) X_E.Obj).F_Assignments_.Clear();
          ((C_Expr) X_E.Obj.write).F_Operation= 5;
          Object_assign_hard(ref  ((C_Expr) X_E.Obj.write).F_Var_arg, D_tmp_var.Obj );
        }
       }}
}
  catch(System.OutOfMemoryException  exc){ AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw ;   }
  catch(TooDeepRecursionException  exc){ AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw ;   }
 }
 finally{AL4_system.Recursion_counter--;D_tmp.Ref_dec_hard();D_tmp_var.Ref_dec_hard();D_assign.Ref_dec_hard();D_ass.Ref_dec_hard();D_array_el.Ref_dec_hard();}
 }
 /// <summary>
 /// Reports error 337 for every operation-8 node in the tree, the root included, and keeps walking
 /// after each report, so several 'new' nodes give several errors. Only TooDeepRecursionException
 /// is caught, and it is rethrown while Recursion_counter is above 1, so an outermost call at 1
 /// absorbs it after Any_exception.
 /// </summary>
 public virtual void M_disallow_new_operations(Ref_obj X_E){ 
  if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
  AL4_system.Recursion_counter ++;
  Ref_obj D_tmp = C_Expr.NoneObj_C_Expr.hard_link;
  try {
  try {
   { if (AL4_system.Is_none(X_E)) return ;
   // The node is checked before its children, so errors come out in pre-order.
   if( ((C_Expr) X_E.Obj).F_Operation == 8  /* 'new' (method/obj)*/){
     ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(  AL4_system.Localize_str[ 337 + C_Fun.First_localize_item_C_Fun ]);
   }
   THIS.Do.M_disallow_new_operations(((C_Expr) X_E.Obj).F_Arg1_); 
   THIS.Do.M_disallow_new_operations(((C_Expr) X_E.Obj).F_Arg2_); 
   THIS.Do.M_disallow_new_operations(((C_Expr) X_E.Obj).F_Arg3_); 
   THIS.Do.M_disallow_new_operations(((C_Expr) X_E.Obj).F_This_); 
   {long _d = ((C_Expr) X_E.Obj).F_Items_.Count; for(long _i = 0; _i < _d; _i ++){ Object_assign_hard(ref  D_tmp, ((C_Expr) X_E.Obj).F_Items_.get_obj((int)_i).Obj );
            if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
          THIS.Do.M_disallow_new_operations( D_tmp ); }}
   }
}
  catch(TooDeepRecursionException  exc){ AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw ;   }
 }
 finally{AL4_system.Recursion_counter--;D_tmp.Ref_dec_hard();}
 }
 /// <summary>
 /// The two checks are independent, so one method can produce both errors. Error 338 is raised when
 /// modifier 3 is set. Error 339 is raised unless there is exactly one non-array parameter of kind
 /// 3 and no result.
 /// </summary>
 public virtual void M_Call_method_write(Ref_obj X_M){
   if (((C_Fun) X_M.Obj).F_Modifiers.get_bool ( 3 /*AL4*/ )){
     ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(  AL4_system.Localize_str[ 338 + C_Fun.First_localize_item_C_Fun ]);
   }
   if( ((C_Fun) X_M.Obj).F_Param.Count != 1 || ((C_Type) ((C_Var) ((C_Fun) X_M.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind != 3  /*3-Symbol*/ || ((C_Var) ((C_Fun) X_M.Obj).F_Param.get_obj(0).Obj).F_Is_array || ! AL4_system.Is_none(((C_Fun) X_M.Obj).F_Result)){
     ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(  AL4_system.Localize_str[ 339 + C_Fun.First_localize_item_C_Fun ]);
   }
 }
 public virtual void M_Call_method_wait(Ref_obj X_M){
 string D_fun_name="";
  Ref_obj D_fun = C_Fun.NoneObj_C_Fun.hard_link;
  try {
 try {
    
   if( ((C_Fun) X_M.Obj).F_Wait_names_f.Count == 0) return ;
   ((C_Fun) THIS.hard_link.Obj.write).F_Waiting_.Add( C_Fun.NoneObj_C_Fun.hard_link);
   ((C_Fun) THIS.hard_link.Obj.write).F_Lines_waiting.Add( (int)(((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line+1));
   {long _d = ((C_Fun) X_M.Obj).F_Wait_names_f.Count; for(long _i = 0; _i < _d; _i ++){ D_fun_name= ((C_Fun) X_M.Obj).F_Wait_names_f.get_str ( (int)_i );
            if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
          // Names are resolved in the class of X_M, not in the class of this function.
          Object_assign_hard(ref  D_fun, ((C_Type) ((C_Fun) X_M.Obj).Do.M_Class().Obj).Do.M_Find_fun( D_fun_name, true).Obj );
          D_fun.Ref_dec_hard();
          // The IndexOf check covers the whole F_Waiting_ list, so a function already present from
          // an earlier group is not added again, while the None markers always are.
          if( ((C_Fun) THIS.hard_link.Obj).F_Waiting_.IndexOf( D_fun ) < 0){
            ((C_Fun) THIS.hard_link.Obj.write).F_Waiting_.Add( D_fun );
            ((C_Fun) THIS.hard_link.Obj.write).F_Lines_waiting.Add( 0);
          }
          }}
   ((C_Fun) THIS.hard_link.Obj.write).F_Waiting_.Add( C_Fun.NoneObj_C_Fun.hard_link);
   ((C_Fun) THIS.hard_link.Obj.write).F_Lines_waiting.Add( 0);
  }
  catch(System.OutOfMemoryException  exc){ AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw ;   }
 }
 finally{D_fun.Ref_dec_hard();}
 }
 /// <summary>
 /// Records the right side's type in F_Classes_created_ at most once. It then sets D_condition when
 /// a new object would land in a local variable with no owner, and reports error 343 or 344
 /// depending on F_assign_verb.
 /// </summary>
 public virtual void M_right_side_is_new_object(Ref_obj X_Left, Ref_obj X_R, long X_Pos_r){
 bool D_condition=false;
  try {
   if( ((C_Fun) THIS.hard_link.Obj).F_Classes_created_.IndexOf( ((C_Expr) X_R.Obj).Do.M_Type_expr() ) < 0){
     ((C_Fun) THIS.hard_link.Obj.write).F_Classes_created_.Add( ((C_Expr) X_R.Obj).Do.M_Type_expr() );
   }
   // This branch applies outside initialization (F_In_init == 0) when M_Symbol(",") succeeds. The
   // owner is compiled first, so F_Owned_ is up to date for the test that follows.
   if(  ((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_In_init == 0 && ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol( ",")){
       THIS.Do.M_compile_owner( X_R, ((C_Fun) THIS.hard_link.Obj).F_Parse );
       if( AL4_system.Is_none( ((C_Expr) X_R.Obj).F_Owned_) && THIS.Do.M_is_local_var_only( ((C_Expr) X_R.Obj).F_Array_) && THIS.Do.M_is_local_var_only(X_Left) ){
         // Variable 'array' without 'owner'
         D_condition= true;
       }
   } //in_init
   else{
     // Tests the symbol at index Length-1 of the left variable's last name. For "count_" (length
     // 6) that is index 5, the underscore.
     if( "_".Equals( AL4_system.Single_symbol ( ((C_Var) ((C_Expr) X_Left.Obj).F_Var_arg.Obj).F_Names.get_str(((C_Var) ((C_Expr) X_Left.Obj).F_Var_arg.Obj).F_Names.Count-1), ((C_Var) ((C_Expr) X_Left.Obj).F_Var_arg.Obj).F_Names.get_str(((C_Var) ((C_Expr) X_Left.Obj).F_Var_arg.Obj).F_Names.Count-1).Length-1) )){
      // The parser position is moved to the right side so that M_Err and M_Next20 refer to it. The
      // finally then restores it, so parsing continues where it was.
      long D_old_pos =((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      try{
        ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos= X_Pos_r;
        // Kind 6 gives error 340. Otherwise, verb "ssign" gives 341 and any other verb gives 342,
        // each with the variable name and M_Next20 text.
        if( ((C_Type) ((C_Expr) X_R.Obj).Do.M_Type_expr().Obj).F_Kind == 6 /*6-Array*/){
          ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(  AL4_system.Localize_str[ 340 + C_Fun.First_localize_item_C_Fun ]);
        }
        else if( "ssign".Equals(((C_Fun) THIS.hard_link.Obj).F_assign_verb )){
          ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( AL4_system.Localize_str[ 341 + C_Fun.First_localize_item_C_Fun ] + " (" + ((C_Var) ((C_Expr) X_Left.Obj).F_Var_arg.Obj).F_Names.get_str(((C_Var) ((C_Expr) X_Left.Obj).F_Var_arg.Obj).F_Names.Count-1) + ") : " +((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20() );
        }
        else ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( AL4_system.Localize_str[ 342 + C_Fun.First_localize_item_C_Fun ] + " (" + ((C_Var) ((C_Expr) X_Left.Obj).F_Var_arg.Obj).F_Names.get_str(((C_Var) ((C_Expr) X_Left.Obj).F_Var_arg.Obj).F_Names.Count-1) + ") : " +((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20() );
      }
      finally{
        ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos= D_old_pos;
      } }
      // An ownerless local non-array result sets the condition, except for a variable whose first
      // name is "RESULT" or when M_follow_owned_by reports a following owner.
      if( ((C_Type) ((C_Expr) X_R.Obj).Do.M_Type_expr().Obj).F_Kind != 6  /*6-Array*/ 
      &&  
      THIS.Do.M_is_local_var_only(X_Left) && AL4_system.Is_none(((C_Expr) X_R.Obj).F_Owned_) && ! "RESULT".Equals(((C_Var) ((C_Expr) X_Left.Obj).F_Var_arg.Obj).F_Names.get_str(0)) && ! C_Fun.M_follow_owned_by(((C_Fun) THIS.hard_link.Obj).F_Parse) ){
        // Variable 'result' without 'owner'
        D_condition= true;
      }
   }
   // Only one of the two errors is reported, chosen by the same F_assign_verb test used above.
   if( D_condition){
     if( "ssign".Equals(((C_Fun) THIS.hard_link.Obj).F_assign_verb )){
       ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(  AL4_system.Localize_str[ 343 + C_Fun.First_localize_item_C_Fun ]);
     }
     else ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(  AL4_system.Localize_str[ 344 + C_Fun.First_localize_item_C_Fun ]);
   }
  }
  catch(System.OutOfMemoryException  exc){ AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw ;   }
 }
 /// <summary>
 /// Looks up "Write" with argument 4 and true. The function is returned silently only with exactly
 /// one parameter of kind 3 and without modifier 3.
 /// </summary>
 public virtual Ref_obj M_search_write(Ref_obj X_W){
 Ref_obj Result = C_Fun.NoneObj_C_Fun.hard_link;
   Object_assign_hard(ref  Result, ((C_Type) X_W.Obj).Do.M_Search_fun( "Write", 4 /*void_type*/, true).Obj );
   Result.Ref_dec_hard();
   if(! AL4_system.Is_none(Result) && ((C_Fun) Result.Obj).F_Param.Count == 1 && ((C_Type) ((C_Var) ((C_Fun) Result.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind == 3 /*3-Symbol*/ && ! ((C_Fun) Result.Obj).F_Modifiers.get_bool ( 3 /*AL4*/ )){
     return Result;
   }
     ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(  AL4_system.Localize_str[ 345 + C_Fun.First_localize_item_C_Fun ]+" "+((C_Type) X_W.Obj).Do.M_Whole_name()+" "+ AL4_system.Localize_str[ 346 + C_Fun.First_localize_item_C_Fun ] );
   return Result;
 }
 /// <summary>
 /// Adds X_F to F_Call_functions_ only if absent, so each called function appears once however
 /// often it is called.
 /// </summary>
 public virtual void M_Calls_fun(Ref_obj X_F){ 
  try {
   if( ((C_Fun) THIS.hard_link.Obj).F_Call_functions_.IndexOf( X_F ) < 0){
     ((C_Fun) THIS.hard_link.Obj.write).F_Call_functions_.Add( X_F );
   }
  }
  catch(System.OutOfMemoryException  exc){ AL4_system.Any_exception(exc); if (AL4_system.Recursion_counter > 1) throw ;   }
 }
 } // Methods_C_Fun  
} // AL4_project
