/*<NAMESPACE!>*/
using AL4;
using System;
/*</NAMESPACE>*/

/*<TYPES!>*/
namespace AL4_project {
//---------------------- class Methods_C_Generator ------------------

public partial class Methods_C_Generator : Methods_AL4_object
{
/// <summary>
/// Casts the hard-linked object to C_Generator. Every method here reads generator state such as
/// F_o, F_spaces and F_Comp through THIS, and writes it through the `.write` member of the same
/// object.
/// </summary>
public C_Generator THIS { get {return (C_Generator)hard_link.Obj;} }

//<Methods!>

//-------- method M_generate_save_variable
/*$FUN Methods_C_Generator.M_generate_save_variable $*/
public virtual /*void*/ void  M_generate_save_variable ( /*Ref_obj*/ Ref_obj  X_A , /*Ref_obj*/ Ref_obj  X_S ,/* string*/ string  X_Temp )
/*$BODY*/ // of M_generate_save_variable
{
/*fold01*/
/*var*/ /*string*/ string _LOC_Src_type = "";
 /*var*/ /*Ref_obj*/ Ref_obj  _LOC_Dest_type = C_Type.NoneObj_C_Type.hard_link;
 /*var*/ /*Ref_obj*/ Ref_obj  _LOC_Assign_for_gen = C_Assign.NoneObj_C_Assign.hard_link;
 /*var*/ /*string*/ string _LOC_st = "";
// Only OutOfMemoryException is caught below. It is reported through AL4_system.Any_exception and
// rethrown when Recursion_counter is above 1; otherwise the method just returns. Other exceptions
// propagate to the caller.
try {

 // The declared type of the temporary is generated from the source expression's type, not the
 // destination's. M_type_gen is called with an empty second argument.
 _LOC_Src_type = THIS.Do.M_type_gen( ((C_Expr) X_S.Obj).Do.M_Type_expr( ), "" );
 /*var*/ /*byte*/ byte[] _Lc_kinds = {5, 6};
// A destination type of kind 5 or 6 gets an initializer from M_gen_none_val. Any other kind gets a
// bare declaration. For example, type text "int" and temp "save12_3" give "int save12_3;".
if (AL4_system.ArrayContains<byte>( _Lc_kinds, ((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr( ).Obj).F_Kind ) )
{ ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + _LOC_Src_type + " " + X_Temp + " = " + C_Generator.M_gen_none_val( ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr( ) ) + ";" );

} 

else 

 { ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + _LOC_Src_type + " " + X_Temp + ";" );
}

 AL4_object.Object_assign_hard( ref _LOC_Dest_type, ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Type_expr( ).Obj );
 _LOC_Dest_type.Ref_dec_hard();

 // A synthetic assignment is built whose target is a new variable named X_Temp, so that the copy
 // into the temporary goes through the same M_generate_assign path as ordinary statements.
 AL4_object.Object_assign_hard( ref _LOC_Assign_for_gen, C_Assign.New().Obj );
 ((C_Assign)_LOC_Assign_for_gen.Obj.write).F_Line = 0;
 // The synthetic statement is tied weakly to the compiler's current function and copies X_A's
 // level. Its line number is 0.
 AL4_object.Object_assign_weak( ref ((C_Assign)_LOC_Assign_for_gen.Obj.write).F_Function_, ((C_Compiler)THIS.F_Comp.Obj).F_Current_fun.Obj );
 ((C_Assign)_LOC_Assign_for_gen.Obj.write).F_Level = ((C_Assign) X_A.Obj).F_Level;
 // The destination is a fresh variable expression (operation 5) typed with the destination's type.
 // Its final name is set only after both CONSTRUCT calls below have run.
 AL4_object.Object_assign_hard( ref ((C_Assign)_LOC_Assign_for_gen.Obj.write).F_Dest, C_Expr.New().Obj );
 ((C_Expr)((C_Assign)_LOC_Assign_for_gen.Obj).F_Dest.Obj.write).F_Operation = 5;
 AL4_object.Object_assign_hard( ref ((C_Expr)((C_Assign)_LOC_Assign_for_gen.Obj).F_Dest.Obj.write).F_Var_arg, C_Var.New().Obj );
 ((C_Var)((C_Expr)((C_Assign)_LOC_Assign_for_gen.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Line = 0;
 AL4_object.Object_assign_weak( ref ((C_Var)((C_Expr)((C_Assign)_LOC_Assign_for_gen.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Type_, _LOC_Dest_type.Obj );
 ((C_Var)((C_Expr)((C_Assign)_LOC_Assign_for_gen.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.CONSTRUCT( );
 // X_S is held by a hard reference as the source. The statement is not added to any block; it is
 // only rendered into text.
 AL4_object.Object_assign_hard( ref ((C_Assign)_LOC_Assign_for_gen.Obj.write).F_Source, X_S.Obj );
 ((C_Statement)_LOC_Assign_for_gen.Obj).Do.CONSTRUCT( );
 ((C_Var)((C_Expr)((C_Assign)_LOC_Assign_for_gen.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.M_Set_final_name( X_Temp );
 // The rendered assignment is appended to F_o as a separate entry without the F_spaces prefix
 // added here.
 _LOC_st = THIS.Do.M_generate_assign( _LOC_Assign_for_gen );
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( _LOC_st );

}

 catch( OutOfMemoryException _Lex ) { AL4_system.Any_exception(_Lex); if (AL4_system.Recursion_counter>1) throw ; else return;
} finally {

 // The finally block releases the locals' hard references on both normal and exceptional exit.
 _LOC_Dest_type.Ref_dec_hard();
 _LOC_Assign_for_gen.Ref_dec_hard();
}

} // M_generate_save_variable

//----------- method M_generate_push 
/*$FUN Methods_C_Generator.M_generate_push $*/
public virtual /*void*/ void  M_generate_push ( /*Ref_obj*/ Ref_obj  X_A )
/*$BODY*/ // of M_generate_push
{
/*fold01*/
/*var*/ /*string*/ string _LOC_Var_name = "";
 /*var*/ /*Ref_obj*/ Ref_obj  _LOC_Dest_fun = C_Expr.NoneObj_C_Expr.hard_link;
 /*var*/ /*Ref_obj*/ Ref_obj  _LOC_Dest_fun_fun = C_Fun.NoneObj_C_Fun.hard_link;
 /*var*/ /*string*/ string _LOC_s = "";
   /*var*/ /*Ref_obj*/ Ref_obj  _LOC_Ass = C_Expr.NoneObj_C_Expr.hard_link;
   /*var*/ /*Ref_obj*/ Ref_obj  _LOC_Ass2 = C_Expr.NoneObj_C_Expr.hard_link;
   /*var*/ /*Ref_obj*/ Ref_obj  _LOC_Pop_assign = C_Assign.NoneObj_C_Assign.hard_link;
    /*var*/ /*string*/ string _LOC_Save_spaces;
// The method emits a save of the destination's current value, then "try {", the assignment and its
// block, then "} finally {" with code that restores the saved value, and a closing "}".
try {

 _LOC_Var_name = "save" + AL4_system.Str( ((C_Assign)X_A.Obj).F_Line ) + "_" + AL4_system.Str( THIS.F_save_total );
 ((C_Generator)THIS.hard_link.Obj.write).F_save_total = THIS.F_save_total + 1;

 // Destinations with operation 2 carry a function in F_Fun_. Any other destination is copied
 // directly into the temporary at the else branch.
 if( ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Operation == 2 )

 { if ( AL4_system.Is_none( ((C_Fun) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Pop_method_ ) ) {

  // When the function has no pop method, its value is saved by reading a getter field if one
  // exists, or else by calling a getter method. When neither exists, no save line is emitted.
  if ( !AL4_system.Is_none(  ((C_Fun) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Getter_field_ ) )
   {
    // This is a field read: operation 7, the getter field as the variable and the destination's
    // This_ as its first argument.
    AL4_object.Object_assign_hard( ref _LOC_Dest_fun, C_Expr.New().Obj );
    ((C_Expr)_LOC_Dest_fun.Obj.write).F_Operation = 7;
    AL4_object.Object_assign_hard( ref ((C_Expr)_LOC_Dest_fun.Obj.write).F_Var_arg, ((C_Fun) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Getter_field_.Obj );
    AL4_object.Object_assign_weak( ref ((C_Expr)_LOC_Dest_fun.Obj.write).F_Arg1_, ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_This_.Obj );
    THIS.Do.M_generate_save_variable ( X_A, _LOC_Dest_fun, _LOC_Var_name );
   } else
   if ( !AL4_system.Is_none(  ((C_Fun) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Getter_method_ ) )
   {
    // This is a method call: operation 2, calling the getter method on the same This_ object as
    // the destination.
    AL4_object.Object_assign_hard( ref _LOC_Dest_fun, C_Expr.New().Obj );
    ((C_Expr)_LOC_Dest_fun.Obj.write).F_Operation = 2;
    AL4_object.Object_assign_weak( ref ((C_Expr)_LOC_Dest_fun.Obj.write).F_Fun_, ((C_Fun) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Getter_method_.Obj );
    AL4_object.Object_assign_weak( ref ((C_Expr)_LOC_Dest_fun.Obj.write).F_This_, ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_This_.Obj );
    THIS.Do.M_generate_save_variable ( X_A, _LOC_Dest_fun, _LOC_Var_name );
   }
  }
  AL4_object.Object_assign_hard( ref _LOC_Dest_fun_fun, ((C_Fun) ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Pop_method_.Obj );
  // The destination's function call itself is emitted as a statement, whether or not a getter save
  // was written above.
  _LOC_s = THIS.Do.M_gen_fun_call( ((C_Assign) X_A.Obj).F_Dest );
  ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + _LOC_s + ";" );
 } else

 {
  THIS.Do.M_generate_save_variable ( X_A, ((C_Assign) X_A.Obj).F_Dest, _LOC_Var_name );
 }

 // Now finally
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + "try {" );

 // The saved indentation is restored in the inner finally block, so a failure inside the body
 // cannot leave F_spaces widened.
 _LOC_Save_spaces = THIS.F_spaces;

 try { ((C_Generator)THIS.hard_link.Obj.write).F_spaces = THIS.F_spaces + C_Generator.M_sp( 4 );

 // The assignment is emitted only when X_A has a source. The attached block is always generated,
 // and M_generate_block adds its own further 4 spaces.
 if( !AL4_system.Is_none( ((C_Assign) X_A.Obj).F_Source  ) )
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.Do.M_generate_assign( X_A ) );
 THIS.Do.M_generate_block( ((C_Assign) X_A.Obj).F_Block_ ); /*generate code for main reference block of instruction*/


 } finally { ((C_Generator)THIS.hard_link.Obj.write).F_spaces = _LOC_Save_spaces; }

 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + "} finally { " );

 // The value is restored in one of three ways: a call to the pop method, a re-call of the
 // destination function with the temporary as item 0, or a plain assignment of the temporary back
 // to the destination.
 if( !AL4_system.Is_none(  _LOC_Dest_fun_fun ) )

 {
  // The pop call runs on the destination's This_. The call is recorded in the current function's
  // F_All_expr.
  AL4_object.Object_assign_hard( ref _LOC_Ass, C_Expr.New().Obj );
  ((C_Expr)_LOC_Ass.Obj.write).F_Operation = 2;
  AL4_object.Object_assign_weak( ref ((C_Expr)_LOC_Ass.Obj.write).F_Fun_, _LOC_Dest_fun_fun.Obj );
  AL4_object.Object_assign_weak( ref ((C_Expr)_LOC_Ass.Obj.write).F_This_, ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_This_.Obj );
  ((C_Fun)((C_Compiler)THIS.F_Comp.Obj).F_Current_fun.Obj).F_All_expr.Add( _LOC_Ass );
  // The pop method is added to F_Call_functions_ only if IndexOf finds it missing, so repeated
  // pushes do not duplicate the entry.
  if ( ((C_Fun)((C_Compiler)THIS.F_Comp.Obj).F_Current_fun.Obj).F_Call_functions_.IndexOf( _LOC_Dest_fun_fun ) < 0 )
   ((C_Fun)((C_Compiler)THIS.F_Comp.Obj).F_Current_fun.Obj.write).F_Call_functions_.Add( _LOC_Dest_fun_fun );
  _LOC_s = THIS.Do.M_gen_fun_call( _LOC_Ass );
  ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + C_Generator.M_sp( 4 ) + _LOC_s + ";" );
 } else

 if( !AL4_system.Is_none( ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Fun_ ) )
{

  // A variable expression named after the temporary is built. Its type is the destination's type.
  AL4_object.Object_assign_hard( ref _LOC_Ass2, C_Expr.New().Obj );
  ((C_Expr)_LOC_Ass2.Obj.write).F_Operation = 5;
  AL4_object.Object_assign_hard( ref ((C_Expr)_LOC_Ass2.Obj.write).F_Var_arg, C_Var.New().Obj );
  ((C_Var)((C_Expr)_LOC_Ass2.Obj).F_Var_arg.Obj.write).F_Line = 0;
  AL4_object.Object_assign_weak( ref ((C_Var)((C_Expr)_LOC_Ass2.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Type_expr( ).Obj );
  ((C_Var)((C_Expr)_LOC_Ass2.Obj).F_Var_arg.Obj).F_Type_.Ref_dec_weak ();
  ((C_Var)((C_Expr)_LOC_Ass2.Obj).F_Var_arg.Obj).Do.CONSTRUCT ( );
  // set the final name of the pushed & popped value
  ((C_Var)((C_Expr)_LOC_Ass2.Obj).F_Var_arg.Obj).Do.M_Set_final_name ( _LOC_Var_name );
  /*var*/ /*Ref_obj*/ Ref_obj  _LOC_Saved_item = C_Expr.NoneObj_C_Expr.hard_link;
  // Item 0 of the destination call is swapped for the temporary just long enough to render the
  // call. The finally block puts the original back so X_A is left unchanged. The destination must
  // have at least one item for get_obj(0).
  AL4_object.Object_assign_hard( ref _LOC_Saved_item, ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).F_Items_.get_obj( 0 ).Obj );
  try {
    ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj.write).F_Items_.set_obj( 0, _LOC_Ass2 );
   ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + THIS.Do.M_gen_fun_call( ((C_Assign) X_A.Obj).F_Dest )
   + ";" );
  } finally { ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj.write).F_Items_.set_obj( 0, _LOC_Saved_item ); }
 } else
{

 // The restore is an assignment whose target is X_A's destination and whose source is a variable
 // expression named after the temporary. It copies X_A's function and level.
 AL4_object.Object_assign_hard( ref _LOC_Pop_assign, C_Assign.New().Obj );
 AL4_object.Object_assign_hard( ref ((C_Assign)_LOC_Pop_assign.Obj.write).F_Dest, ((C_Assign) X_A.Obj).F_Dest.Obj );
 ((C_Assign)_LOC_Pop_assign.Obj.write).F_Line = 0;
 AL4_object.Object_assign_weak( ref ((C_Assign)_LOC_Pop_assign.Obj.write).F_Function_, ((C_Assign) X_A.Obj).F_Function_.Obj );
 ((C_Assign)_LOC_Pop_assign.Obj.write).F_Level = ((C_Assign) X_A.Obj).F_Level;
 AL4_object.Object_assign_hard( ref ((C_Assign)_LOC_Pop_assign.Obj.write).F_Source, C_Expr.New().Obj );
 ((C_Expr)((C_Assign)_LOC_Pop_assign.Obj).F_Source.Obj.write).F_Operation = 5;
 AL4_object.Object_assign_hard( ref ((C_Expr)((C_Assign)_LOC_Pop_assign.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj );
 ((C_Var)((C_Expr)((C_Assign)_LOC_Pop_assign.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = 0;
 AL4_object.Object_assign_weak( ref ((C_Var)((C_Expr)((C_Assign)_LOC_Pop_assign.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Expr) ((C_Assign) X_A.Obj).F_Dest.Obj).Do.M_Type_expr( ).Obj );
 ((C_Var)((C_Expr)((C_Assign)_LOC_Pop_assign.Obj).F_Source.Obj).F_Var_arg.Obj).F_Type_.Ref_dec_weak ();
 ((C_Var)((C_Expr)((C_Assign)_LOC_Pop_assign.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT ( );
 ((C_Statement)_LOC_Pop_assign.Obj).Do.CONSTRUCT ( );
 // set the final name of the pushed & popped value
 ((C_Var)((C_Expr)((C_Assign)_LOC_Pop_assign.Obj).F_Source.Obj).F_Var_arg.Obj).Do.M_Set_final_name ( _LOC_Var_name );
 // pop
 _LOC_Save_spaces = THIS.F_spaces;
 // The restore line is indented 4 spaces deeper than the "} finally {" line. Indentation is reset
 // in finally.
 try {
  ((C_Generator)THIS.hard_link.Obj.write).F_spaces = THIS.F_spaces + C_Generator.M_sp( 4 );
  ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.Do.M_generate_assign( _LOC_Pop_assign ) );
 } finally { ((C_Generator)THIS.hard_link.Obj.write).F_spaces = _LOC_Save_spaces; }

}

 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + "}" );

}

 catch( OutOfMemoryException _Lex ) { AL4_system.Any_exception(_Lex); if (AL4_system.Recursion_counter>1) throw ; else return;
} finally {

 _LOC_Dest_fun.Ref_dec_hard();
 _LOC_Dest_fun_fun.Ref_dec_hard();
 _LOC_Ass.Ref_dec_hard();
 _LOC_Ass2.Ref_dec_hard();
 _LOC_Pop_assign.Ref_dec_hard();
}

} // M_generate_push

//-------- method M_generate_stop
/*$FUN Methods_C_Generator.M_generate_stop $*/
public virtual /*void*/ void  M_generate_stop ( /*Ref_obj*/ Ref_obj  X_Stop )
/*$BODY*/ // of M_generate_stop
{
/*fold01*/
/*var*/ /*string*/ string _LOC_st = "";
try {

 // The condition is rendered and wrapped as a single call. For example, a condition rendered as "x
 // > 0" gives "AL4_system.STOP(x > 0);".
 _LOC_st = THIS.Do.M_gen_expr( ((C_Case) X_Stop.Obj).F_Condition );
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + "AL4_system.STOP(" + _LOC_st + ");" );

}

 catch( OutOfMemoryException _Lex ) { AL4_system.Any_exception(_Lex); if (AL4_system.Recursion_counter>1) throw ; else return;
}

} // M_generate_stop

//-------- method M_generate_assert
/*$FUN Methods_C_Generator.M_generate_assert $*/
public virtual /*void*/ void  M_generate_assert ( /*Ref_obj*/ Ref_obj  X_A )
/*$BODY*/ // of M_generate_assert
{
/*fold01*/
/*var*/ /*string*/ string _LOC_st = "";
 /*var*/ /*string*/ string _LOC_st2 = "";
try {

 // The assert emits "if (!" followed by the rendered condition, opening a block that the failure
 // line below closes on the same line.
 _LOC_st = THIS.Do.M_gen_expr( ((C_Case) X_A.Obj).F_Condition );
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + "if (!" + _LOC_st + ") {" );
 // When no formatted message exists, the empty C# string literal is passed in its place.
 if( !AL4_system.Is_none( ((C_Case) X_A.Obj).F_Formatted ) )
  _LOC_st2 = THIS.Do.M_gen_expr( ((C_Case) X_A.Obj).F_Formatted );
 else
  _LOC_st2 = "\"\"";
 /*var*/ /*DynAStr*/ DynAStr _Lc_out = ((C_Generator)THIS.hard_link.Obj.write).F_o;
 /*var*/ /*string*/ string _Lc_line = THIS.F_spaces + "   " + "AL4_system.Assertion_failed(" + AL4_system.Str( ((C_Case) X_A.Obj).F_Line ) + ", ref test_assert_" +
 ((C_Type) ((C_Compiler) THIS.F_Comp.Obj).F_Current_class.Obj).F_Final_name + ", ref test_assert_failed_text_" +
 ((C_Type) ((C_Compiler) THIS.F_Comp.Obj).F_Current_class.Obj).F_Final_name + ", " + _LOC_st2 + "); }";
 // The failure call passes the line number, two fields whose names end in the current class's
 // final name (by ref, so they must be assignable variables in the generated code), and the
 // message.
 _Lc_out.Add( _Lc_line );

}

 catch( OutOfMemoryException _Lex ) { AL4_system.Any_exception(_Lex); if (AL4_system.Recursion_counter>1) throw ; else return;
}

} // M_generate_assert

//-------- method M_gen_comment_block
/*$FUN Methods_C_Generator.M_gen_comment_block $*/
public virtual /*void*/ void  M_gen_comment_block ( /*Ref_obj*/ Ref_obj  X_A )
/*$BODY*/ // of M_gen_comment_block
{
/*fold01*/
/*var*/ /*Ref_obj*/ Ref_obj  _LOC_F = C_Fun.NoneObj_C_Fun.hard_link;
 /*var*/ /*string*/ string _LOC_cnt = "";
 /*var*/ /*string*/ string _LOC_str1 = "";
 /*var*/ /*int*/ int _LOC_space_counter = 0;
// A separator comment built from the source variable's F_Str_c text is always written. Counters
// and tracing are added only when F_FINAL_CODE is false.
try {

 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + "//----------------------- " + 
 ((C_Var)((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Str_c );

 // Profiling counters are emitted when F_use_profiler is empty or when its first symbol is "A" or
 // "C".
 if( !THIS.F_FINAL_CODE )
 {
  AL4_object.Object_assign_hard( ref _LOC_F, THIS.F_current_generated_fun.Obj );
  // cnt for recording execution of function lines
  if ( "".Equals( THIS.F_use_profiler ) ||
   ( AL4_system.Single_symbol( THIS.F_use_profiler, 0 ).Length > 0 &&
   "AC".IndexOf(  AL4_system.Single_symbol( THIS.F_use_profiler, 0 ) ) >= 0 )
  )
  {
   ((C_Generator)THIS.hard_link.Obj.write).F_cnt_int = THIS.F_cnt_int + 1;
   _LOC_cnt = "_Line" + AL4_system.Str( ((C_Assign) X_A.Obj).F_Line + 1 ) +
   "__" + AL4_system.Str( THIS.F_cnt_int );
   // Both declarations are inserted at the same index F_line_with_cnt. The second insert pushes
   // the first down, so the CNT_ declaration ends up above CNT1_.
   THIS.F_o.Insert( THIS.F_line_with_cnt, "public static long CNT1_" + ((C_Fun)_LOC_F.Obj).F_Final_name + _LOC_cnt + ";" );
   THIS.F_o.Insert( THIS.F_line_with_cnt, "public static long CNT_" + ((C_Fun)_LOC_F.Obj).F_Final_name + _LOC_cnt + ";" );
   /*var*/ /*DynAStr*/ DynAStr _Lc_out = ((C_Generator)THIS.hard_link.Obj.write).F_o;
   /*var*/ /*string*/ string _Lc_line = THIS.F_spaces + "CNT1_" + ((C_Fun)_LOC_F.Obj).F_Final_name + _LOC_cnt + " = 0;";
   // CNT1_ is reset to 0 before inc_cnt is called. The if statement with an empty "{ }" body is
   // one F_o entry that spans two lines via "\r\n".
   _Lc_out.Add( _Lc_line );
   ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + "if (AL4_system.inc_cnt(ref CNT_" + ((C_Fun)_LOC_F.Obj).F_Final_name + _LOC_cnt +
     ", ref CNT1_" + ((C_Fun)_LOC_F.Obj).F_Final_name + _LOC_cnt + ") == 0 )\r\n" + THIS.F_spaces + "{ }" );
  }
   ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + "if (AL4_system.Level_trace_blocks > 0" );
   ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str( THIS.F_o.Count - 1, THIS.F_o.get_str( THIS.F_o.Count - 1 ) + " && " +
    "AL4_system.Stack_functions.Length < " );
   ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str( THIS.F_o.Count - 1, THIS.F_o.get_str( THIS.F_o.Count - 1 ) + "AL4_system.Level_trace_blocks)" );
   ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( THIS.F_spaces + "   AL4_system.WriteLine(@" + '"' );

   // The trace label is the class's first name, a dot, and the function's first name.
   _LOC_str1 = ((C_Type)((C_Fun)_LOC_F.Obj).Do.M_Class( ).Obj).F_Names.get_str( 0 ) + "." + ((C_Fun)_LOC_F.Obj).F_Names.get_str( 0 );
   // Dashes pad the trace text toward 80 columns, with a minimum of 3. For example, "Foo.bar" (7
   // characters) and a 20-character comment give 80-7-20-2 = 51 dashes.
   _LOC_space_counter = 80 - _LOC_str1.Length -
     ((C_Var)((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Str_c.Length - 2;
   if( _LOC_space_counter < 3 ) _LOC_space_counter = 3;
   /*var*/ /*DynAStr*/ DynAStr _Lc_out2 = ((C_Generator)THIS.hard_link.Obj.write).F_o;
   /*var*/ /*int*/ int _Lc_last = THIS.F_o.Count - 1;
   /*var*/ /*string*/ string _Lc_line2 = THIS.F_o.get_str( THIS.F_o.Count - 1 ) + _LOC_str1 +
    " " + C_String_functions.M_Repeat( "-", _LOC_space_counter ) + " ";
   // The last entry is the open verbatim WriteLine string. Label, dashes and comment text are
   // appended to it, and double quotes are stripped from the comment so they cannot end the @"..."
   // literal early.
   _Lc_out2.set_str( _Lc_last, _Lc_line2 );
   ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str( THIS.F_o.Count - 1, THIS.F_o.get_str( THIS.F_o.Count - 1 ) + C_String_functions.M_Replace_all(
   ((C_Var)((C_Expr) ((C_Assign) X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Str_c, "\"",
     "" ) );
   ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str( THIS.F_o.Count - 1, THIS.F_o.get_str( THIS.F_o.Count - 1 ) +
   '"' + ");" );

 }
}

 catch( OutOfMemoryException _Lex ) { AL4_system.Any_exception(_Lex); if (AL4_system.Recursion_counter>1) throw ; else return;
}
finally {

 _LOC_F.Ref_dec_hard();
}

} // M_gen_comment_block

//-------- method M_generate_block
/*$FUN Methods_C_Generator.M_generate_block $*/
public virtual /*void*/ void  M_generate_block ( /*Barray_C_Statement*/ ArrayObjHard  X_Block )
/*$BODY*/ // of M_generate_block
{  /*fold00*/
/*var*/ /*Ref_obj*/ Ref_obj  _LOC_S = C_Statement.NoneObj_C_Statement.hard_link;
// This method has no catch, so any exception propagates to the caller after indentation is
// restored and _LOC_S is released.
try {
/*var*/ /*string*/ string _Lc_save_spaces = THIS.F_spaces;
 // Every block is indented 4 more spaces than its parent. The finally block restores the previous
 // indentation.
 try { ((C_Generator)THIS.hard_link.Obj.write).F_spaces = THIS.F_spaces + C_Generator.M_sp( 4 );
/*var*/ /*int*/ int _Lc_count = X_Block.Count;
 // The count is read once before the loop, so statements appended to X_Block during generation are
 // not visited.
 for( /*var*/ /*int*/ int _I = 0; _I <  _Lc_count; _I++ )
 { AL4_object.Object_assign_hard( ref _LOC_S, X_Block.get_obj(_I).Obj );

 // The global activity counter is decremented per statement, and check_long_operation is called
 // once it drops below zero.
 if( (AL4_system.global_activity_counter=AL4_system.global_activity_counter-1) < 0 )   AL4_system.check_long_operation();

 // Each statement goes to M_statement_gen. Nested blocks come back here recursively and get deeper
 // indentation.
 THIS.Do.M_statement_gen( _LOC_S );
 }

 } finally { ((C_Generator)THIS.hard_link.Obj.write).F_spaces = _Lc_save_spaces; }
}
 finally {
 // The reference to the last statement visited is released after the loop.
 _LOC_S.Ref_dec_hard();

}
} // M_generate_block

} //Methods_C_Generator

}//namespace AL4_project
/*</TYPES>*/
