/*
 * Static math helpers inside the AL4 object model. M_Power and M_Is_NAN pass straight to Math.Pow
 * and double.IsNaN. M_Rome builds a Roman numeral: it emits each 5000 as "T", then hands each
 * decimal place to M_rome_digits for its letters and to M_remove_rome_digits for the remainder.
 * Every method calls sy.inc_cnt on its own counter pair on entry and again in finally, and every
 * loop pass ticks sy.global_activity_counter. The class also carries the AL4 factory methods and a
 * NONE/Dummy pair, which init_class_C_Mathematics must build before NONE_obj_instance is used.
 */
#define AL4_244_sharp
using System;
using em=AL4.AL4_methods;
using syf=AL4.AL4_yield_functions;
using sy=AL4.AL4_system;
namespace AL4_project
{
public class C_Mathematics : AL4.AL4_object
{
public static int First_localize_item = 0;

public static C_Mathematics NoneObj_C_Mathematics;
public static C_Mathematics DummyObj_C_Mathematics;

public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});


/// <summary>
/// Counter pairs passed to sy.inc_cnt: one pair per method, plus pairs for individual branches and
/// loops inside the Roman numeral methods.
/// </summary>
public static long CNT_M_Power;
public static long CNT1_M_Power;
public static long CNT_M_Is_NAN;
public static long CNT1_M_Is_NAN;
public static long CNT_M_Rome_Line411__177;
public static long CNT1_M_Rome_Line411__177;
public static long CNT_M_Rome_Line408__176;
public static long CNT1_M_Rome_Line408__176;
public static long CNT_M_Rome_Line405__175;
public static long CNT1_M_Rome_Line405__175;
public static long CNT_M_Rome_Line402__174;
public static long CNT1_M_Rome_Line402__174;
public static long CNT_M_Rome_Line399__173;
public static long CNT1_M_Rome_Line399__173;
public static long CNT_M_Rome_Line398__172;
public static long CNT1_M_Rome_Line398__172;
public static long CNT_M_Rome_Line397__171;
public static long CNT1_M_Rome_Line397__171;
public static long CNT_M_Rome_Line395__170;
public static long CNT1_M_Rome_Line395__170;
public static long CNT_M_Rome_Line394__169;
public static long CNT1_M_Rome_Line394__169;
public static long CNT_M_Rome_Line392__168;
public static long CNT1_M_Rome_Line392__168;
public static long CNT_M_Rome;
public static long CNT1_M_Rome;
public static long CNT_M_rome_digits_Line432__185;
public static long CNT1_M_rome_digits_Line432__185;
public static long CNT_M_rome_digits_Line431__184;
public static long CNT1_M_rome_digits_Line431__184;
public static long CNT_M_rome_digits_Line429__183;
public static long CNT1_M_rome_digits_Line429__183;
public static long CNT_M_rome_digits_Line425__182;
public static long CNT1_M_rome_digits_Line425__182;
public static long CNT_M_rome_digits_Line424__181;
public static long CNT1_M_rome_digits_Line424__181;
public static long CNT_M_rome_digits_Line423__180;
public static long CNT1_M_rome_digits_Line423__180;
public static long CNT_M_rome_digits_Line421__179;
public static long CNT1_M_rome_digits_Line421__179;
public static long CNT_M_rome_digits_Line419__178;
public static long CNT1_M_rome_digits_Line419__178;
public static long CNT_M_rome_digits;
public static long CNT1_M_rome_digits;
public static long CNT_M_remove_rome_digits_Line443__188;
public static long CNT1_M_remove_rome_digits_Line443__188;
public static long CNT_M_remove_rome_digits_Line442__187;
public static long CNT1_M_remove_rome_digits_Line442__187;
public static long CNT_M_remove_rome_digits_Line440__186;
public static long CNT1_M_remove_rome_digits_Line440__186;
public static long CNT_M_remove_rome_digits;
public static long CNT1_M_remove_rome_digits;
/// <summary>
/// Returns the inherited write field cast to this class. After New it points at the object itself,
/// but on the NONE object it points at the Dummy object.
/// </summary>
public C_Mathematics Write
{
get{return (C_Mathematics)write;}set{write = value;}}

/// <summary>
/// Builds an instance and gives it a hard link (mode 0) and a weak link (mode 1). It then points
/// Write at the object itself, runs Do_init_fields and returns the hard link.
/// </summary>
public static AL4.Ref_obj New()
{
 AL4.Ref_obj x_result = new C_Mathematics();
 x_result.hard_link = new AL4.Ref_obj(x_result, 0);
 x_result.weak_link = new AL4.Ref_obj(x_result, 1);
 var result = (C_Mathematics)x_result.Obj;

result.Write = result;
 Do_init_fields(result);

 return result.hard_link;
}
/// <summary>
/// The class declares no instance fields, so this has nothing to set.
/// </summary>
public static void Do_init_fields(C_Mathematics Result)
{
}
/// <summary>
/// Works like New, but the hard link gets mode 2 and Do_init_fields is not run.
/// init_class_C_Mathematics uses it for the NONE and Dummy instances.
/// </summary>
public static AL4.Ref_obj New_nofields()
{
 AL4.Ref_obj x_result = new C_Mathematics();
 x_result.hard_link = new AL4.Ref_obj(x_result, 2);// 2 - mark that nofields new
 x_result.weak_link = new AL4.Ref_obj(x_result, 1);
 var result = (C_Mathematics)x_result.Obj;
result.Write = result;
 return result.hard_link;
}
/// <summary>
/// Calls New, then Owned_by(owner) on the new object, and returns the same hard link.
/// </summary>
public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
{
 var result = New();
 result.Obj.Owned_by(owner);
 return result;
}

/// <summary>
/// Must run before NONE_obj_instance, which dereferences NoneObj_C_Mathematics. The NONE object
/// gets hard-link Count -1 and the NONE flag. Its write field is pointed at the Dummy, so Write on
/// NONE returns the Dummy. Both objects swap the constructor's Methods_C_Mathematics for
/// Noneclass_C_Mathematics, whose Erase does nothing.
/// </summary>
public static void init_class_C_Mathematics()
{
 NoneObj_C_Mathematics = (C_Mathematics)New_nofields().Obj;
 NoneObj_C_Mathematics.hard_link.Count = -1;
 NoneObj_C_Mathematics.Is_NONE_object = true;
 DummyObj_C_Mathematics = (C_Mathematics)New_nofields().Obj;
 NoneObj_C_Mathematics.write = DummyObj_C_Mathematics;
 NoneObj_C_Mathematics.DO = new Noneclass_C_Mathematics(NoneObj_C_Mathematics);
 DummyObj_C_Mathematics.DO = new Noneclass_C_Mathematics(DummyObj_C_Mathematics);
}

/// <summary>
/// There is no base NONE object, because the class derives directly from AL4_object.
/// </summary>
public override AL4.AL4_object NONE_base_obj(){return null;}


public override AL4.Ref_obj NONE_obj_instance(){return NoneObj_C_Mathematics.hard_link;}

public Methods_C_Mathematics Do{get{return (Methods_C_Mathematics)DO;}}
/// <summary>
/// Each instance gets its own Methods_C_Mathematics, reached through Do.
/// </summary>
public C_Mathematics()
{
DO = new Methods_C_Mathematics(this);
}
/// <summary>
/// Plain Math.Pow. For example, (2, 10) gives 1024, a negative base with a non-integer exponent
/// gives NaN, and any base to the power 0 gives 1.
/// </summary>
public static double M_Power(double X_B, double X_Exp)
{
sy.inc_cnt(ref CNT_M_Power, ref CNT1_M_Power);
long CNT_fun_M_Power = CNT_M_Power;
double Result = 0;
try{
      Result = Math.Pow( X_B ,  X_Exp );
  return Result;
}
finally{sy.inc_cnt(ref CNT_M_Power, ref CNT1_M_Power);}
}
/// <summary>
/// double.IsNaN is needed because NaN compares unequal to itself, so X_V == double.NaN is false
/// even for NaN.
/// </summary>
public static bool M_Is_NAN(double X_V)
{
sy.inc_cnt(ref CNT_M_Is_NAN, ref CNT1_M_Is_NAN);
long CNT_fun_M_Is_NAN = CNT_M_Is_NAN;
bool Result = false;
try{
    Result =  double.IsNaN ( X_V );
    return Result;
}
finally{sy.inc_cnt(ref CNT_M_Is_NAN, ref CNT1_M_Is_NAN);}
}
/// <summary>
/// Accepts magnitudes up to 100000, and negatives get a leading "-". Example for 1987: there is no
/// T, the thousands give "M" and leave 987, the hundreds give "CM" and leave 87, the tens give
/// "LXXX" and leave 7, and the units give "VII". The result is "MCMLXXXVII"; 12000 gives "TTMM".
/// </summary>
public static string M_Rome(int X_X)
{
sy.inc_cnt(ref CNT_M_Rome, ref CNT1_M_Rome);
long CNT_fun_M_Rome = CNT_M_Rome;
int X = 0;
int I = 0;
string Z = "";
try{
 CNT1_M_Rome_Line392__168 = 0;sy.inc_cnt(ref CNT_M_Rome_Line392__168, ref CNT1_M_Rome_Line392__168);
    X = X_X;
    
 // Zero comes back as the empty Z.
 if (X == 0) 
{sy.inc_cnt(ref CNT_M_Rome_Line394__169, ref CNT1_M_Rome_Line394__169);

        return Z;

}//CLOSE_IF
 // The sign is written first, and the magnitude is taken from X_X.
 if (X < 0) 
{sy.inc_cnt(ref CNT_M_Rome_Line395__170, ref CNT1_M_Rome_Line395__170);

        Z = "-";
        X=-X_X;
sy.inc_cnt(ref CNT_M_Rome_Line395__170, ref CNT1_M_Rome_Line395__170);
}//CLOSE_IF
 // Resetting Z also drops a minus sign already written, so -200000 returns "" as well.
 if (X > 100000)
{sy.inc_cnt(ref CNT_M_Rome_Line397__171, ref CNT1_M_Rome_Line397__171);

 Z = "";
 return Z;

}//CLOSE_IF
// At most 21 passes, which covers the limit: 100000 takes 20 "T"s and leaves 0. Each pass
// decrements the global activity counter and calls check_long_operation once it drops below zero.
for (I= 0; I < 20+1; I++)
{
 if ((sy.global_activity_counter = sy.global_activity_counter - 1) < 0 ) sy.check_long_operation();
{sy.inc_cnt(ref CNT_M_Rome_Line398__172, ref CNT1_M_Rome_Line398__172);
// Both arms of the inc_cnt test break, so the loop ends as soon as X is below 5000.
if (X < 5000)
{if (sy.inc_cnt(ref CNT_M_Rome_Line399__173, ref CNT1_M_Rome_Line399__173) != 0)  {break;}
  break;

}//CLOSE_IF

        Z =Z+"T";
        X=X-5000;
sy.inc_cnt(ref CNT_M_Rome_Line398__172, ref CNT1_M_Rome_Line398__172);
} 
}
CNT1_M_Rome_Line402__174 = 0;
     sy.inc_cnt(ref CNT_M_Rome_Line402__174, ref CNT1_M_Rome_Line402__174);
    // Order matters. Each M_rome_digits call must see X before M_remove_rome_digits strips that
    // place, because M_rome_digits expects less than ten units. X is below 5000 here, so only the
    // four-and-under paths run for "MT?".
    Z=Z+M_rome_digits(1000,"MT?",X);
     X=M_remove_rome_digits (1000,X);
CNT1_M_Rome_Line405__175 = 0;
     sy.inc_cnt(ref CNT_M_Rome_Line405__175, ref CNT1_M_Rome_Line405__175);
    Z=Z+M_rome_digits(100,"CDM",X);
     X=M_remove_rome_digits (100,X);
CNT1_M_Rome_Line408__176 = 0;
     sy.inc_cnt(ref CNT_M_Rome_Line408__176, ref CNT1_M_Rome_Line408__176);
    Z=Z+M_rome_digits(10,"XLC",X);
     X=M_remove_rome_digits (10,X);
CNT1_M_Rome_Line411__177 = 0;
     sy.inc_cnt(ref CNT_M_Rome_Line411__177, ref CNT1_M_Rome_Line411__177);
    Z=Z+M_rome_digits(1,"IVX",X);
     X=M_remove_rome_digits (1,X);
 return Z;
}//CLOSE_TRY

 catch(OutOfMemoryException rexx_ex)
 {sy.Any_exception(rexx_ex);
   // Only OutOfMemoryException is caught. It goes to sy.Any_exception and is rethrown when
   // sy.Recursion_counter is above 1; otherwise it becomes an empty result.
   if (sy.Recursion_counter > 1)   
    throw;

         return "";

}//CLOSE_CATCH
finally{sy.inc_cnt(ref CNT_M_Rome, ref CNT1_M_Rome);}
}
 
    
/// <summary>
/// Writes one decimal place of X_N, where X_U is the place value. X_R holds that place's unit, five
/// and ten letters at Single_symbol indices 0, 1 and 2. X_N should already be below 10*X_U, as
/// M_Rome ensures. Only the letters come back; callers get the remainder from M_remove_rome_digits.
/// </summary>
public static string M_rome_digits(int X_U, string X_R, int X_N)
{
sy.inc_cnt(ref CNT_M_rome_digits, ref CNT1_M_rome_digits);
long CNT_fun_M_rome_digits = CNT_M_rome_digits;
int X = 0;
int J = 0;
string Z = "";
try{
 CNT1_M_rome_digits_Line419__178 = 0;sy.inc_cnt(ref CNT_M_rome_digits_Line419__178, ref CNT1_M_rome_digits_Line419__178);
    X=X_N;
 // Nine units write the unit letter, then the ten letter. For example, 90 with "XLC" gives "XC"
 // and leaves 0.
 if (X >= X_U*9) 
{sy.inc_cnt(ref CNT_M_rome_digits_Line421__179, ref CNT1_M_rome_digits_Line421__179);
    Z=Z+AL4.AL4_system.Single_symbol(X_R,0)+AL4.AL4_system.Single_symbol(X_R,2);
    X=X-X_U*9;
sy.inc_cnt(ref CNT_M_rome_digits_Line421__179, ref CNT1_M_rome_digits_Line421__179);
}//CLOSE_IF
 // Five to eight units write the five letter, then one unit letter for each unit above five. For 7
 // with unit 1, this writes "V", then "I" at 7 and at 6, and stops at 5. The trailing subtraction
 // then leaves 0, giving "VII".
 if (X >= X_U*5) 
{sy.inc_cnt(ref CNT_M_rome_digits_Line423__180, ref CNT1_M_rome_digits_Line423__180);
    Z=Z+AL4.AL4_system.Single_symbol(X_R,1);
for (J= 1; J < 3+1; J++)
{
 if ((sy.global_activity_counter = sy.global_activity_counter - 1) < 0 ) sy.check_long_operation();
{sy.inc_cnt(ref CNT_M_rome_digits_Line424__181, ref CNT1_M_rome_digits_Line424__181);
// Using <= keeps exactly five units in X, so they are removed by the subtraction after the loop.
if (X <= X_U*5)
{if (sy.inc_cnt(ref CNT_M_rome_digits_Line425__182, ref CNT1_M_rome_digits_Line425__182) != 0)  {break;}
  break;

}//CLOSE_IF
 Z=Z+AL4.AL4_system.Single_symbol(X_R,0);
        X=X-X_U;
sy.inc_cnt(ref CNT_M_rome_digits_Line424__181, ref CNT1_M_rome_digits_Line424__181);
} 
}

X=X-X_U*5;
sy.inc_cnt(ref CNT_M_rome_digits_Line423__180, ref CNT1_M_rome_digits_Line423__180);
}//CLOSE_IF
 // Four units append whatever AL4_system.Substring returns for X_R with arguments 0 and 1, then
 // remove four units.
 if (X >= X_U*4) 
{sy.inc_cnt(ref CNT_M_rome_digits_Line429__183, ref CNT1_M_rome_digits_Line429__183);
    Z=Z+AL4.AL4_system.Substring(X_R,0,1);
    X=X-X_U*4;
sy.inc_cnt(ref CNT_M_rome_digits_Line429__183, ref CNT1_M_rome_digits_Line429__183);
}//CLOSE_IF
// One to three units write one unit letter each, so 3 with "IVX" gives "III".
for(J=1 ; J<3+1; J+=1)
{
 if ((sy.global_activity_counter = sy.global_activity_counter - 1) < 0 ) sy.check_long_operation();
{sy.inc_cnt(ref CNT_M_rome_digits_Line431__184, ref CNT1_M_rome_digits_Line431__184);
if (X < X_U)
{if (sy.inc_cnt(ref CNT_M_rome_digits_Line432__185, ref CNT1_M_rome_digits_Line432__185) != 0)  {break;}
  break;

}//CLOSE_IF

 Z=Z+AL4.AL4_system.Single_symbol(X_R,0);
        X=X-X_U;
sy.inc_cnt(ref CNT_M_rome_digits_Line431__184, ref CNT1_M_rome_digits_Line431__184);
} 
}
 return Z;}//CLOSE_TRY

 catch(OutOfMemoryException rexx_ex)
 {sy.Any_exception(rexx_ex);
   if (sy.Recursion_counter > 1)   
    throw;

         return "";

}//CLOSE_CATCH
finally{sy.inc_cnt(ref CNT_M_rome_digits, ref CNT1_M_rome_digits);}
}
 
   
/// <summary>
/// Subtracts X_U from X_N while it is at least X_U, at most nine times. Below 10*X_U this equals
/// X_N mod X_U, so (100, 987) gives 87. Inputs already below X_U, including negatives, come back
/// unchanged, and (10, 150) stops at 60.
/// </summary>
public static int M_remove_rome_digits(int X_U, int X_N)
{
sy.inc_cnt(ref CNT_M_remove_rome_digits, ref CNT1_M_remove_rome_digits);
long CNT_fun_M_remove_rome_digits = CNT_M_remove_rome_digits;
int J = 0;
int X = 0;
try{
 CNT1_M_remove_rome_digits_Line440__186 = 0;sy.inc_cnt(ref CNT_M_remove_rome_digits_Line440__186, ref CNT1_M_remove_rome_digits_Line440__186);
    X=X_N;
for (J= 1; J < 9+1; J++)
{
 if ((sy.global_activity_counter = sy.global_activity_counter - 1) < 0 ) sy.check_long_operation();
{sy.inc_cnt(ref CNT_M_remove_rome_digits_Line442__187, ref CNT1_M_remove_rome_digits_Line442__187);
if (X < X_U)
{sy.inc_cnt(ref CNT_M_remove_rome_digits_Line443__188, ref CNT1_M_remove_rome_digits_Line443__188);

            return X;

}//CLOSE_IF

        X=X-X_U;
sy.inc_cnt(ref CNT_M_remove_rome_digits_Line442__187, ref CNT1_M_remove_rome_digits_Line442__187);
} 
}
 return X;
}//CLOSE_TRY

finally{sy.inc_cnt(ref CNT_M_remove_rome_digits, ref CNT1_M_remove_rome_digits);}
}
 
    
}
}//end of namespace AL4_project
