/*
 * Represents a 64-bit signed integer as two Int32 halves, f_Lo and f_Hi, held in the nested
 * St_long structure, and provides arithmetic, comparison and conversions on them. Add, negate,
 * multiply and divide put the operands' halves into a DynAInt, pass an operation code to
 * C_NATIVE_Long_int.M_Native_long_op and read the result halves back from positions 4 and 5.
 * Subtraction, modulo, M_Compare_to and the overloads taking an Int32 are built on those four. In
 * these composed methods, each helper result is stored with Object_assign_hard followed by
 * Ref_dec_hard, and temporaries are discarded in a finally block. init_class_C_Long_int and
 * init_class_St_long must run first, because they create the shared NONE and dummy objects that
 * NONE_obj_instance and the error paths return.
 */
using System;
using AL4;

namespace AL4_project
{

public class C_Long_int : AL4_object
{
  public static Int32       First_localize_item_C_Long_int;

  /// <summary>
  /// Set by init_class_C_Long_int and null until then; writes made through NoneObj_C_Long_int.Write
  /// reach DummyObj_C_Long_int, because the NONE object's write field points there.
  /// </summary>
  public static C_Long_int  NoneObj_C_Long_int;
  public static C_Long_int  DummyObj_C_Long_int;

  public static FixAStr     DATA = new FixAStr(new string[] { "" });

  // Lowest-bit. Byte access Lo 4 bytes .
  // Highest-bit. Byte access Hi 4 bytes .

  public C_Long_int Write{get{return (C_Long_int)write;} set{write = value;}} 


  /// <summary>
  /// Builds an instance, points Write at itself so writes change this object, sets This_obj on its
  /// Do methods object, runs both field initializers and hands the caller the hard link.
  /// </summary>
  public static Ref_obj /* C_Long_int */ New()  // /* of_object (C_Any) */  .
  {
   C_Long_int Result = new C_Long_int();

   Result.hard_link = new Ref_obj(Result,0);
   Result.weak_link = new Ref_obj(Result,1);

   Result.Write = Result;

   Result.Do.This_obj = Result.weak_link.Obj;

   Do_init_fields_simple(Result);
   Do_init_fields_not_simple(Result);

   return Result.hard_link;
  } // End of New


  public static void Do_init_fields_simple(C_Long_int Result)
  {
  } // End of Do_init_fields_simple

  public static void Do_init_fields_not_simple(C_Long_int Result)
  {
  } // End of Do_init_fields_not_simple


  /// <summary>
  /// Like New, but runs neither field initializer and creates the hard link with 2 instead of 0;
  /// init_class_C_Long_int builds its NONE and dummy objects with it.
  /// </summary>
  public static Ref_obj /* C_Long_int */ New_nofields()  // /* of_object (C_Any) */  .
  {
   C_Long_int Result = new C_Long_int();

   Result.hard_link = new Ref_obj(Result,2); 
   Result.weak_link = new Ref_obj(Result,1);

   Result.Write = Result;

   Result.Do.This_obj = Result.weak_link.Obj;

   return Result.hard_link;
   
  } // End of New_nofields


  /// <summary>
  /// Creates through New, then registers the object with owner via Owned_by before returning the
  /// same hard link.
  /// </summary>
  public static Ref_obj /* C_Long_int */ New_owned(Ref_obj owner)
  {
   Ref_obj Result = New();
   Result.Obj.Owned_by(owner);

   return Result;
  } // End of New_owned


  /// <summary>
  /// Must run once before NoneObj_C_Long_int, DummyObj_C_Long_int or NONE_obj_instance is used.
  /// </summary>
  public static void init_class_C_Long_int()
  {
   Ref_obj TMP_C_Long_int0;

   TMP_C_Long_int0 = New_nofields();

   NoneObj_C_Long_int = (C_Long_int)TMP_C_Long_int0.Obj;
   // Count -1 together with Is_NONE_object sets the shared NONE instance apart from objects made
   // by New.
   NoneObj_C_Long_int.hard_link.Count = -1;
   NoneObj_C_Long_int.Is_NONE_object = true;

   DummyObj_C_Long_int = (C_Long_int)(New_nofields()).Obj;
   // Redirecting write means writes through NoneObj_C_Long_int.Write change the dummy instead of
   // the NONE object.
   NoneObj_C_Long_int.write = DummyObj_C_Long_int;


   // Both shared instances get Noneclass_C_Long_int as their methods object, whose Erase override
   // does nothing.
   NoneObj_C_Long_int.DO = new Noneclass_C_Long_int(NoneObj_C_Long_int);
   DummyObj_C_Long_int.DO = new Noneclass_C_Long_int(DummyObj_C_Long_int);


  } // End of init_class_C_Long_int


  /// <summary>
  /// The value is f_Hi times 2^32 plus f_Lo read as unsigned. M_To_long_from_int, M_To_long and
  /// M_Compare_to_int all follow this layout; for example, f_Hi 1 with f_Lo 5 is 2^32 + 5.
  /// </summary>
  public class St_long : Structure_any
  {
   public Int32 f_Lo;
   public Int32 f_Hi;

   public static C_Long_int.St_long NoneObj_St_long;
   public static C_Long_int.St_long DummyObj_St_long;

   /// <summary>
   /// Returns a new St_long with both links created with 1 and both halves copied; the halves are
   /// Int32 values, so changing one copy later leaves the other unchanged.
   /// </summary>
   public override Ref_obj /* St_long */ Clone()  // : Structure_any
   {
    St_long Result = new St_long();
   
    Result.hard_link = new Ref_obj(Result,1);
    Result.weak_link = new Ref_obj(Result,1);

    Result.Write = Result;

    Result.f_Lo = f_Lo;
    Result.f_Hi = f_Hi;

    return Result.hard_link;
   } // End of Clone


   public St_long Write{get{return (St_long)write;} set{write = value;}} 

   public static Ref_obj /* St_long */ New()  // /* of_structure (Structure_any) */ .
   {
    St_long Result = new St_long();

    Result.hard_link = new Ref_obj(Result,1);
    Result.weak_link = new Ref_obj(Result,1);

    Result.Write = Result;   

    Do_init_fields_simple(Result);

    Do_init_fields_not_simple(Result);

    return Result.hard_link;
   } // End of New


   /// <summary>
   /// Zeroes both halves. M_To_long_from_int relies on f_Hi starting at 0 for a nonnegative input.
   /// </summary>
   public static void Do_init_fields_simple(St_long Result)
   {
    Result.f_Lo = 0;
    Result.f_Hi = 0;
    
   } // End of Do_init_fields_simple

   public static void Do_init_fields_not_simple(St_long Result)
   {
   } // End of Do_init_fields_not_simple


   public static Ref_obj /* St_long */ New_nofields()  // /* of_structure (Structure_any) */  .
   {
    St_long Result = new St_long();

    Result.hard_link = new Ref_obj(Result,1);
    Result.weak_link = new Ref_obj(Result,1);

    Result.Write = Result;
    
    return Result.hard_link;
   } // End of New_nofields


   public static Ref_obj /* St_long */ New_owned(Ref_obj owner)
   {
    Ref_obj Result = New();
    Result.Obj.Owned_by(owner);

    return Result;
   } // End of New_owned


   /// <summary>
   /// Must run before NONE_obj_instance is called or any arithmetic method takes its out-of-memory
   /// path, since both read NoneObj_St_long.
   /// </summary>
   public static void init_class_St_long()
   {
    Ref_obj TMP_St_long0;

    TMP_St_long0 = New_nofields();

    NoneObj_St_long = (St_long)TMP_St_long0.Obj;
    NoneObj_St_long.hard_link.Count = -1;
    NoneObj_St_long.Is_NONE_object = true;

    DummyObj_St_long = (St_long)(New_nofields()).Obj;
    NoneObj_St_long.write = DummyObj_St_long;


   } // End of init_class_St_long


   public override AL4_object NONE_base_obj()  // : Structure_any
   {
    return null;
   } // End of NONE_base_obj

   /// <summary>
   /// Returns the shared NONE structure created by init_class_St_long.
   /// </summary>
   public override Ref_obj /* St_long */ NONE_obj_instance()  // : Structure_any
   {
    return NoneObj_St_long.hard_link;
   } // End of NONE_obj_instance


  } // End of St_long


  /// <summary>
  /// Names of the operation codes passed to M_Native_long_op, listed in code order: 0 add, 1
  /// negate, 2 multiply, 3 divide. These match the codes used by M__Plus, M__Minus, M__Multiply and
  /// M__Divide.
  /// </summary>
  public static string[] Names_E_long_operation          = new string[] {"'LONG_ADD'",
                                               
                                                        "'LONG_NEG'",
                                                        "'LONG_MUL'",
                                                        "'LONG_DIV'" };


  public override AL4_object NONE_base_obj()  // : C_Any
  {
   return null;
  } // End of NONE_base_obj

  public override Ref_obj /* C_Long */ NONE_obj_instance()  // : C_Any
  {
   return NoneObj_C_Long_int.hard_link;
  } // End of NONE_obj_instance

  public Methods_C_Long_int Do
   { get { return  (Methods_C_Long_int)DO; } }
  
  /// <summary>
  /// Each instance gets its own Methods_C_Long_int, which Do exposes; New then sets its This_obj.
  /// </summary>
  public C_Long_int()
  {
   DO = new Methods_C_Long_int(this);
  } // End of C_Long_int

  /// <summary>
  /// The buffer holds A's low, A's high, B's low and B's high at positions 0 to 3, and op code 0
  /// selects LONG_ADD. Both arguments must wrap St_long objects, or the casts throw.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Plus(Ref_obj /* C_Long */ X_A,
                                    Ref_obj /* C_Long */ X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   DynAInt X_a_b = new DynAInt();
   
   try
   {
    X_a_b.Add(((St_long)X_A.Obj).f_Lo);
    X_a_b.Add(((St_long)X_A.Obj).f_Hi);
    X_a_b.Add(((St_long)X_B.Obj).f_Lo);
    X_a_b.Add(((St_long)X_B.Obj).f_Hi);
   
    C_NATIVE_Long_int.M_Native_long_op(X_a_b, 0); 
  
    /*S*/Object_assign_hard(ref Result,/* @New */ St_long.New().Obj /* C_Long */);


    ((St_long)Result.Obj.write).f_Lo = X_a_b.get_int(4);
    ((St_long)Result.Obj.write).f_Hi = X_a_b.get_int(5);
   
    return Result;
   
   } /* Catch */
   catch (System.OutOfMemoryException AL4_exception)
   {
    // The error is reported first. When Recursion_counter is above 1 it propagates to the caller;
    // otherwise the NONE St_long is returned in place of a sum.
    AL4_system.Any_exception(AL4_exception);
    if (AL4_system.Recursion_counter > 1) throw;
    return St_long.NoneObj_St_long.hard_link;
   }
   finally
   {
    // Runs on every exit, including both return paths, so the buffer is emptied on each call.
    X_a_b.Clear();
   }
  } // End of M__Plus

  /// <summary>
  /// Adds an Int32 to a long by widening X_B with M_To_long_from_int and passing both to M__Plus.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Plus1(Ref_obj /* C_Long */ X_A,
                                     Int32           X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   Ref_obj /* C_Long */ X_BB = St_long.New();
   try
   {
    /*S*/Object_assign_hard(ref X_BB,
                                  M_To_long_from_int(X_B).Obj);




    // Every composed method follows each Object_assign_hard with Ref_dec_hard on the same local;
    // keep the two steps together when editing.
    X_BB.Ref_dec_hard();



    /*S*/Object_assign_hard
          (ref Result,
           M__Plus(X_A,X_BB).Obj);



    Result.Ref_dec_hard();
    
    return Result;
    
   } /* finalize */
   finally
    {
     // Discards the widened operand even if M__Plus throws.
     X_BB.Discard_struct();
    }

  } // End of M__Plus1

  /// <summary>
  /// Same as M__Plus1, with the Int32 widened into the left operand.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Plus2(Int32           X_A,
                                     Ref_obj /* C_Long */ X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   Ref_obj /* C_Long */ X_AA = St_long.New();
   try
   {
    /*S*/Object_assign_hard(ref X_AA,
                                  M_To_long_from_int(X_A).Obj);




    X_AA.Ref_dec_hard();



    /*S*/Object_assign_hard
          (ref Result,
           M__Plus(X_AA,X_B).Obj);



    Result.Ref_dec_hard();
    
    return Result;
    
   } /* finalize */
   finally
    {
     X_AA.Discard_struct();
    }

  } // End of M__Plus2

  /// <summary>
  /// Negates with op code 1, LONG_NEG, filling only A's two halves into the buffer.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Minus(Ref_obj /* C_Long */ X_A)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   DynAInt X_a_b = new DynAInt();
   
   try
   {
    X_a_b.Add(((St_long)X_A.Obj).f_Lo);
    X_a_b.Add(((St_long)X_A.Obj).f_Hi);
   
    C_NATIVE_Long_int.M_Native_long_op(X_a_b, 1); 
  
    /*S*/Object_assign_hard(ref Result,/* @New */ St_long.New().Obj /* C_Long */);


    ((St_long)Result.Obj.write).f_Lo = X_a_b.get_int(4);
    ((St_long)Result.Obj.write).f_Hi = X_a_b.get_int(5);
   
    return Result;
   
   } /* Catch */
   catch (System.OutOfMemoryException AL4_exception)
   {
    AL4_system.Any_exception(AL4_exception);
    if (AL4_system.Recursion_counter > 1) throw;
    return St_long.NoneObj_St_long.hard_link;
   }
   finally
   {
    X_a_b.Clear();
   }
  } // End of M__Minus

  /// <summary>
  /// Subtracts as A plus the negation of B, using M__Minus and then M__Plus. Example: 7 − 3 adds 7
  /// and −3, giving 4.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Minus1(Ref_obj /* C_Long */ X_A,
                                      Ref_obj /* C_Long */ X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   Ref_obj /* C_Long */ X_Mn_B = St_long.New();
   try
   {
    /*S*/Object_assign_hard(ref X_Mn_B,
                                  M__Minus(X_B).Obj);




    X_Mn_B.Ref_dec_hard();



    /*S*/Object_assign_hard
          (ref Result,
           M__Plus(X_A,X_Mn_B).Obj);



    Result.Ref_dec_hard();
    
    return Result;
    
   } /* finalize */
   finally
    {
     X_Mn_B.Discard_struct();
    }

  } // End of M__Minus1

  /// <summary>
  /// A minus an Int32: widens X_B, then subtracts through M__Minus1.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Minus2(Ref_obj /* C_Long */ X_A,
                                      Int32           X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   Ref_obj /* C_Long */ X_BB = St_long.New();
   try
   {
    /*S*/Object_assign_hard(ref X_BB,
                                  M_To_long_from_int(X_B).Obj);




    X_BB.Ref_dec_hard();



    /*S*/Object_assign_hard
          (ref Result,
           M__Minus1(X_A,X_BB).Obj);



    Result.Ref_dec_hard();
    
    return Result;
    
   } /* finalize */
   finally
    {
     X_BB.Discard_struct();
    }

  } // End of M__Minus2

  /// <summary>
  /// An Int32 minus B: widens X_A into the left operand, then subtracts through M__Minus1.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Minus3(Int32           X_A,
                                      Ref_obj /* C_Long */ X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   Ref_obj /* C_Long */ X_AA = St_long.New();
   try
   {
    /*S*/Object_assign_hard(ref X_AA,
                                  M_To_long_from_int(X_A).Obj);




    X_AA.Ref_dec_hard();



    /*S*/Object_assign_hard
          (ref Result,
           M__Minus1(X_AA,X_B).Obj);



    Result.Ref_dec_hard();
    
    return Result;
    
   } /* finalize */
   finally
    {
     X_AA.Discard_struct();
    }

  } // End of M__Minus3

  /// <summary>
  /// Returns the sign of X_Value − X_Pattern, read from the difference's halves. Example: 5 against
  /// 7 gives −2, which has f_Hi −1, so the result is −1.
  /// </summary>
  public static Int32 M_Compare_to(Ref_obj /* C_Long */ X_Value,
                                       Ref_obj /* C_Long */ X_Pattern)
  {
  Int32 Result = 0;
  Ref_obj /* C_Long */ TEMP = St_long.New();
  try
  {
  /*S*/Object_assign_hard(ref TEMP,
                                M__Minus1(X_Value,X_Pattern).Obj);




  TEMP.Ref_dec_hard();


 
  // Only zero in both halves counts as equal; f_Hi 0 with any nonzero f_Lo, even a negative one,
  // gives 1.
  if (((St_long)TEMP.Obj).f_Hi < 0) Result = -1;
  else if ((((St_long)TEMP.Obj).f_Hi==0)&&
           (((St_long)TEMP.Obj).f_Lo==0)) 
                              Result = 0;
  else Result = 1;
  

  return Result;
   
  } /* finalize */
  finally
   {
    TEMP.Discard_struct();
   }
  } // End of M_Compare_to

  /// <summary>
  /// Compares without subtracting: any nonzero high half decides at once, except f_Hi -1 with a
  /// negative f_Lo, which is compared as an Int32. With f_Hi 0, a negative
  /// f_Lo stands for a value of at least 2^31, so it is greater than every Int32. Example: f_Hi 0,
  /// f_Lo 5, X_Numb 3 gives 1.
  /// </summary>
  public static Int32 M_Compare_to_int(Ref_obj /* C_Long */ X_Value, Int32 X_Numb)
  {
  Int32 Result = 0;
  {
  // f_Hi −1 with f_Lo ≥ 0 is at most −2^32 + 2^31 − 1 = −2^31 − 1, which is below every Int32, so
  // the result is −1. With f_Lo negative the value equals f_Lo itself, so the last three tests
  // compare it exactly.
  if (((St_long)X_Value.Obj).f_Hi>0) Result = 1 ;
  else
  if (((St_long)X_Value.Obj).f_Hi<-1 || (((St_long)X_Value.Obj).f_Hi==-1 && ((St_long)X_Value.Obj).f_Lo>=0)) Result = -1 ;
  else
  
  if (((St_long)X_Value.Obj).f_Hi==0 && ((St_long)X_Value.Obj).f_Lo<0) Result = 1 ;
  else
  if (((St_long)X_Value.Obj).f_Lo==X_Numb) Result = 0 ;
  else
  if (((St_long)X_Value.Obj).f_Lo>X_Numb) Result = 1 ;
  else
   Result = -1 ;
  return Result;
  }
  } // End of M_Compare_to_int

  /// <summary>
  /// True exactly when M_Compare_to returns 0, that is, when the difference has both halves zero.
  /// </summary>
  public static bool M_Equal_to(Ref_obj /* C_Long */ X_Value,
                         Ref_obj /* C_Long */ X_Pattern)
  {
   bool Result = false;
  
   /* BODY */ 
   Result = M_Compare_to(X_Value, X_Pattern)==0;
   

   return Result;
  } // End of M_Equal_to

  /// <summary>
  /// Multiplies with op code 2, LONG_MUL, using the same four-slot layout and read-back as M__Plus.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Multiply(Ref_obj /* C_Long */ X_A,
                                         Ref_obj /* C_Long */ X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   DynAInt X_a_b = new DynAInt();
   
   try
   {
    X_a_b.Add(((St_long)X_A.Obj).f_Lo);
    X_a_b.Add(((St_long)X_A.Obj).f_Hi);
    X_a_b.Add(((St_long)X_B.Obj).f_Lo);
    X_a_b.Add(((St_long)X_B.Obj).f_Hi);
   
    C_NATIVE_Long_int.M_Native_long_op(X_a_b, 2); 
  
    /*S*/Object_assign_hard(ref Result,/* @New */ St_long.New().Obj /* C_Long */);


    ((St_long)Result.Obj.write).f_Lo = X_a_b.get_int(4);
    ((St_long)Result.Obj.write).f_Hi = X_a_b.get_int(5);
   
    return Result;
   
   } /* Catch */
   catch (System.OutOfMemoryException AL4_exception)
   {
    AL4_system.Any_exception(AL4_exception);
    if (AL4_system.Recursion_counter > 1) throw;
    return St_long.NoneObj_St_long.hard_link;
   }
   finally
   {
    X_a_b.Clear();
   }
  } // End of M__Multiply

  /// <summary>
  /// Widens X_B with M_To_long_from_int, then multiplies through M__Multiply.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Multiply1(Ref_obj /* C_Long */ X_A,
                                         Int32           X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   Ref_obj /* C_Long */ X_BB = St_long.New();
   try
   {
    /*S*/Object_assign_hard(ref X_BB,
                                  M_To_long_from_int(X_B).Obj);




    X_BB.Ref_dec_hard();



    /*S*/Object_assign_hard
          (ref Result,
           M__Multiply(X_A,X_BB).Obj);



    Result.Ref_dec_hard();
    
    return Result;
    
   } /* finalize */
   finally
    {
     X_BB.Discard_struct();
    }

  } // End of M__Multiply1

  /// <summary>
  /// Widens X_A into the left operand, then multiplies through M__Multiply.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Multiply2(Int32           X_A,
                                         Ref_obj /* C_Long */ X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   Ref_obj /* C_Long */ X_AA = St_long.New();
   try
   {
    /*S*/Object_assign_hard(ref X_AA,
                                  M_To_long_from_int(X_A).Obj);




    X_AA.Ref_dec_hard();



    /*S*/Object_assign_hard
          (ref Result,
           M__Multiply(X_AA,X_B).Obj);



    Result.Ref_dec_hard();
    
    return Result;
    
   } /* finalize */
   finally
    {
     X_AA.Discard_struct();
    }

  } // End of M__Multiply2

  /// <summary>
  /// Divides with op code 3, LONG_DIV. There is no check for a zero divisor here, and only
  /// OutOfMemoryException is caught, so any other failure from the native routine reaches the
  /// caller.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Divide(Ref_obj /* C_Long */ X_A,
                                       Ref_obj /* C_Long */ X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   DynAInt X_a_b = new DynAInt();
   
   try
   {
    X_a_b.Add(((St_long)X_A.Obj).f_Lo);
    X_a_b.Add(((St_long)X_A.Obj).f_Hi);
    X_a_b.Add(((St_long)X_B.Obj).f_Lo);
    X_a_b.Add(((St_long)X_B.Obj).f_Hi);
   
    C_NATIVE_Long_int.M_Native_long_op(X_a_b, 3); 
  
    /*S*/Object_assign_hard(ref Result,/* @New */ St_long.New().Obj /* C_Long */);


    ((St_long)Result.Obj.write).f_Lo = X_a_b.get_int(4);
    ((St_long)Result.Obj.write).f_Hi = X_a_b.get_int(5);
   
    return Result;
   
   } /* Catch */
   catch (System.OutOfMemoryException AL4_exception)
   {
    AL4_system.Any_exception(AL4_exception);
    if (AL4_system.Recursion_counter > 1) throw;
    return St_long.NoneObj_St_long.hard_link;
   }
   finally
   {
    X_a_b.Clear();
   }
  } // End of M__Divide

  /// <summary>
  /// Divides a long by an Int32 after widening X_B.
  /// </summary>
  public static Ref_obj /* C_Long */ M__Divide1(Ref_obj /* C_Long */ X_A,
                                       Int32           X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   Ref_obj /* C_Long */ X_BB = St_long.New();
   try
   {
    /*S*/Object_assign_hard(ref X_BB,
                                  M_To_long_from_int(X_B).Obj);




    X_BB.Ref_dec_hard();



    /*S*/Object_assign_hard
          (ref Result,
           M__Divide(X_A,X_BB).Obj);



    Result.Ref_dec_hard();
    
    return Result;
    
   } /* finalize */
   finally
    {
     X_BB.Discard_struct();
    }

  } // End of M__Divide1

  /// <summary>
  /// Remainder computed as A − (A / B) × B from M__Divide, M__Multiply and M__Minus1, so its sign
  /// follows the quotient M__Divide yields. Example: a quotient of 2 for 7 by 3 gives 7 − 6 = 1.
  /// </summary>
  public static Ref_obj /* C_Long */ M_Mod(Ref_obj /* C_Long */ X_A,
                                   Ref_obj /* C_Long */ X_B)
  {
   Ref_obj /* C_Long */ Result = St_long.New();
   Ref_obj /* C_Long */ X_Qt = St_long.New();
   Ref_obj /* C_Long */ X_Qt_x_B = St_long.New();
   try
   {
    /*S*/Object_assign_hard(ref X_Qt,
                                  M__Divide(X_A,X_B).Obj);




    X_Qt.Ref_dec_hard();



    /*S*/Object_assign_hard(ref X_Qt_x_B,
                                  M__Multiply(X_Qt,X_B).Obj);




    X_Qt_x_B.Ref_dec_hard();



    /*S*/Object_assign_hard
          (ref Result,
           M__Minus1(X_A,X_Qt_x_B).Obj);



    Result.Ref_dec_hard();
    
    return Result;
    
   } /* finalize */
   finally
    {
     // Both temporaries are discarded on every exit, including when a step throws.
     X_Qt.Discard_struct();
     X_Qt_x_B.Discard_struct();
    }

  } // End of M_Mod

  /// <summary>
  /// f_Hi is the rounded quotient of X_Value by 2^32, and f_Lo is what remains after subtracting
  /// f_Hi times 2^32. Example: 2^32 + 5 divides to just over 1, so f_Hi 1 and f_Lo 5 when M_Round
  /// turns that into 1.
  /// </summary>
  public static Ref_obj /* C_Long */ M_To_long(double X_Value)
  {
  Ref_obj /* C_Long */ Result = St_long.New();
  {
  /*S*/Object_assign_hard(ref Result,/* @New */ St_long.New().Obj /* C_Long */);


  ((St_long)Result.Obj.write).f_Lo =(int)  System.Math.Truncate(X_Value-C_Mathematics.M_Round(AL4_system.Safe_div(X_Value,   (65536.0*65536.0)  ))*
                (65536.0*65536.0));
  ((St_long)Result.Obj.write).f_Hi =(int)  System.Math.Truncate(C_Mathematics.M_Round(AL4_system.Safe_div(X_Value,   (65536.0*65536.0)  )));
  return Result;
  }
  } // End of M_To_long

  /// <summary>
  /// Sign-extends: f_Lo takes X_Value unchanged, and f_Hi becomes −1 for a negative input or stays
  /// 0 from St_long.New. Example: −3 gives f_Hi −1 and f_Lo −3; 3 gives f_Hi 0 and f_Lo 3.
  /// </summary>
  public static Ref_obj /* C_Long */ M_To_long_from_int(Int32 X_Value)
  {
  Ref_obj /* C_Long */ Result = St_long.New();
  {
  /*S*/Object_assign_hard(ref Result,/* @New */ St_long.New().Obj /* C_Long */);


  ((St_long)Result.Obj.write).f_Lo =X_Value;
  // Both branches set the same halves, since ANDing f_Lo with −1 keeps all 32 bits.
  if (C_System_functions.M_Is_int64())
  {
   if (X_Value<0) ((St_long)Result.Obj.write).f_Hi = -1 ;
   ((St_long)Result.Obj.write).f_Lo = ((St_long)Result.Obj).f_Lo& (Int32)(-1) ;
  }
  else
  if (X_Value<0) ((St_long)Result.Obj.write).f_Hi = -1 ;
  return Result;
  }
  } // End of M_To_long_from_int

  /// <summary>
  /// The result is the low half. Example: f_Hi 0, f_Lo 7 gives 7.
  /// </summary>
  public static Int32 M_To_int(Ref_obj /* C_Long */ X_Value)
  {
  Int32 Result = 0;
  {

  Result = ((St_long)X_Value.Obj).f_Lo;
  // ANDing with −1 keeps every bit, so f_Hi is simply dropped: f_Hi 1 with f_Lo 5 also gives 5.
  Result = (Result&((Int32)(-1)));
  return Result;
  }
  } // End of M_To_int

  /// <summary>
  /// Converts through the native routine, passing both halves.
  /// </summary>
  public static double M_To_real(Ref_obj /* C_Long */ X_Value)
  {
  double Result = 0.0;
  {

  Result = C_NATIVE_Long_int.M_Native_long_to_real(((St_long)X_Value.Obj).f_Lo,((St_long)X_Value.Obj).f_Hi);
     
  return Result;
  }
  } // End of M_To_real

  /// <summary>
  /// Returns the same text as M_S.
  /// </summary>
  public static String M_To_str(Ref_obj /* C_Long */ X_Value)
  {
  String Result = "";
  {

  Result = M_S(X_Value);
  return Result;
  }
  } // End of M_To_str

  /// <summary>
  /// Builds plain decimal digits from the value's double form: cuts off and parses the exponent
  /// after E, removes the point while lowering Expn by the digits after it, then appends Expn
  /// zeros. Example: 1.5E+10 gives mantissa 1.5 and Expn 10, then digits 15 with Expn 9, so 15
  /// followed by nine zeros. Values beyond double's 53-bit mantissa can lose low digits.
  /// </summary>
  public static String M_S(Ref_obj /* C_Long */ X_Value)
  {
  String Result = ""; Int32 Expn = 0; Int32 Posn = 0; Int32 XI = 0;
  {

  Result = C_String_functions.M_Upper(AL4_system.Str(M_To_real(X_Value)));
  if ("E".Length > 0 && Result.IndexOf("E") >= 0)
  {
   Posn = Result.IndexOf("E");
   Expn = AL4_system.Int(AL4_system.Substring(Result,Posn+1,
              Result.Length-1));
   Result = AL4_system.Substring(Result,0,Posn-1);
  }
  // The decimal point is removed and the count of digits after it is subtracted from Expn.
  if (".".Length > 0 && Result.IndexOf(".") >= 0)
  {
   XI = Result.IndexOf(".");
   Expn -= Result.Length-XI-1;
   Result = C_String_functions.M_Replace(Result,".","");
  }
  Result += C_String_functions.M_Repeat("0",Expn);
  return Result;
  }
  } // End of M_S

  /// <summary>
  /// Produces hex text with the low half's digits last and, when f_Hi is nonzero, the high half's
  /// hex in front; the whole string is then left-padded with zeros toward X_M characters.
  /// </summary>
  public static String M_To_hex(Ref_obj /* C_Long */ X_Value, Int32 X_M)
  {
  String Result = ""; String XXX = "";
  {

  Result = C_String_functions.M_Hex(((St_long)X_Value.Obj).f_Lo,0);
  // Keeps only the last 8 characters when M_Hex returns more, so the low part never exceeds 32
  // bits of digits.
  if (Result.Length > 8) Result = 
                         AL4_system.Substring(Result,Result.Length-1-7,Result.Length-1);
  if (((St_long)X_Value.Obj).f_Hi!=0)
  {
   XXX = C_String_functions.M_Hex(-((St_long)X_Value.Obj).f_Lo,0);
   Result = C_String_functions.M_Repeat("0",
             C_Sorting.M_Max1(Result.Length,XXX.Length)-Result.Length)+Result;
   Result = C_String_functions.M_Hex(((St_long)X_Value.Obj).f_Hi,0)+Result;
  }
  Result = C_String_functions.M_Repeat("0",X_M-Result.Length)+Result;
  return Result;
  }
  } // End of M_To_hex

} // End of C_Long_int

} // End of namespace AL4_project
