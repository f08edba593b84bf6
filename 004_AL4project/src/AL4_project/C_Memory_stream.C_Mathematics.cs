// A repeat of C_Mathematics, moved here from C_Memory_stream.cs: the build uses the compiler's generation in 001_AL4project/src/C_Mathematics.cs.
// This file is left out of the build (see README).
using System;
using AL4;

namespace AL4_project
{
//>> AL4_classes
public class C_Mathematics : AL4_object
 {
 
 /// <summary>
 /// NoneObj and DummyObj stay null until init_class_C_Mathematics runs. NONE_obj_instance
 /// dereferences NoneObj, so that initializer has to run first.
 /// </summary>
 public static C_Mathematics NoneObj_C_Mathematics;
 public static C_Mathematics DummyObj_C_Mathematics;
 
 /// <summary>
 /// DATA is built once, by the static constructor, as a single-element FixAStr.
 /// </summary>
 public static FixAStr DATA;
 
 static C_Mathematics()
  {
  string[] data_items = new string[1];
  data_items[0] = "";
  DATA = new FixAStr(data_items);
  }
 
 /// <summary>
 /// Write reinterprets the inherited write field as C_Mathematics. New sets it to the object
 /// itself, while init_class_C_Mathematics points the None object's write at the Dummy object
 /// instead.
 /// </summary>
 public C_Mathematics Write {
   get {
     return (C_Mathematics)write;
   } set {
     write = value;
   }
 }
 
 
 
 /// <summary>
 /// New creates the object and gives it a hard link tagged 0 and a weak link tagged 1. It makes the
 /// object its own Write target, runs Do_init_fields and hands back the hard link rather than the
 /// object.
 /// </summary>
 public static Ref_obj New()
  {
  C_Mathematics Result = new C_Mathematics();
  Result.hard_link = new Ref_obj(Result, 0);
  Result.weak_link = new Ref_obj(Result, 1);
  Result.Write = Result;
  Do_init_fields(Result);
  return Result.hard_link;
  }
 public static void Do_init_fields(C_Mathematics Result)
  {
  }
 
 /// <summary>
 /// Unlike New, the hard link gets tag 2 and Do_init_fields is skipped. init_class_C_Mathematics
 /// uses this variant for the None and Dummy objects.
 /// </summary>
 public static Ref_obj New_nofields()
  {
  C_Mathematics Result = new C_Mathematics();
  Result.hard_link = new Ref_obj(Result, 2);
  Result.weak_link = new Ref_obj(Result, 1);
  Result.Write = Result;
  return Result.hard_link;
  }
 
 /// <summary>
 /// New_owned is New followed by Owned_by on the result, so the object is registered with owner
 /// before the caller sees it.
 /// </summary>
 public static Ref_obj New_owned(Ref_obj owner)
  {
  Ref_obj Result = New();
  Result.Obj.Owned_by(owner);
  return Result;
  }
 
 /// <summary>
 /// Order matters here. Dummy must exist before None.write is pointed at it. Both then get a
 /// Noneclass_C_Mathematics in DO, replacing the Methods_C_Mathematics the constructor installed.
 /// </summary>
 public static void init_class_C_Mathematics()
  {
  NoneObj_C_Mathematics = (C_Mathematics) New_nofields().Obj;
  NoneObj_C_Mathematics.Is_NONE_object = true;
  DummyObj_C_Mathematics = (C_Mathematics) New_nofields().Obj;
  NoneObj_C_Mathematics.write = DummyObj_C_Mathematics;
  NoneObj_C_Mathematics.DO = new Noneclass_C_Mathematics(NoneObj_C_Mathematics);
  DummyObj_C_Mathematics.DO = new Noneclass_C_Mathematics(DummyObj_C_Mathematics);
  }
 
 public override AL4_object NONE_base_obj()
  {
  return null;
  }
 public override Ref_obj NONE_obj_instance()
  {
  return NoneObj_C_Mathematics.hard_link;
  }
 public Methods_C_Mathematics Do
 {
   get{ return (Methods_C_Mathematics) DO; }
 }
 /// <summary>
 /// Every instance starts with its own Methods_C_Mathematics in DO, which the Do property casts
 /// back.
 /// </summary>
 public C_Mathematics()
  {
  DO = new Methods_C_Mathematics(this);
  }
 
 /// <summary>
 /// Each M_ method first increments its own static CNT_ counter, so the counters hold call totals
 /// for the process; nothing here resets them.
 /// </summary>
 public static double M_Power(double X_B, double X_Exp)
 {
  CNT_M_Power++;
  double Result = 0;
Result = Math.Pow(X_B, X_Exp);
   return Result;
   }
 
 public static int CNT_M_Power;
 
 /// <summary>
 /// Math.Sqrt returns NaN for a negative argument rather than throwing. The catch branch also
 /// yields NaN, after passing the exception to AL4_system.Any_exception, so callers see NaN either
 /// way.
 /// </summary>
 public static double M_Sqrt(double X_X)
 {
  CNT_M_Sqrt++;
  double Result = 0;
try
{
Result = Math.Sqrt(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Sqrt;
 
 public static bool M_Is_NAN(double X_V)
 {
  CNT_M_Is_NAN++;
  bool Result = false;
Result = Double.IsNaN(X_V);
   return Result;
   }
 
 public static int CNT_M_Is_NAN;
 
 public static bool M_Is_INF(double X_V)
 {
  CNT_M_Is_INF++;
  bool Result = false;
Result = Double.IsInfinity(X_V);
   return Result;
   }
 
 public static int CNT_M_Is_INF;
 
 public static double M_Abs(double X_X)
 {
  CNT_M_Abs++;
  double Result = 0;
Result = Math.Abs(X_X);
   return Result;
   }
 
 public static int CNT_M_Abs;
 
 /// <summary>
 /// Returns -1, 1 or 0. NaN fails both comparisons and so gives 0, the same as zero.
 /// </summary>
 public static int M_Sign(double X_X)
 {
  CNT_M_Sign++;
  int Result = 0;
if (X_X < 0 ) 
 {
Result = -1;
   return Result;
   } 
if (X_X > 0 ) 
 {
Result = 1;
   return Result;
   } 
   return Result;
   }
 
 public static int CNT_M_Sign;
 
 /// <summary>
 /// Math.Round with no mode rounds halves to the even neighbour: 2.5 gives 2 and 3.5 gives 4.
 /// </summary>
 public static double M_Round(double X_X)
 {
  CNT_M_Round++;
  double Result = 0;
Result = Math.Round(X_X);
   return Result;
   }
 
 public static int CNT_M_Round;
 
 /// <summary>
 /// The tolerance is one billionth of the smaller magnitude of the two arguments. When that falls
 /// to 1e-15 or less (a magnitude of about 1e-6 or less, including zero), it is replaced by a fixed
 /// 1e-11. Example: 1000 against 1000.0000005 gives tolerance 1e-6 and difference 5e-7, so the
 /// result is true. Comparing 0 against 1e-12 gives tolerance 1e-11, so that is true as well.
 /// </summary>
 public static bool M_Almost_eq(double X_X, double X_C)
 {
  CNT_M_Almost_eq++;
  bool Result = false;
  double X_Cc = 0;
  double X_Xx = 0;
X_Xx = M_Abs(X_X) * 1e-009;
X_Cc = M_Abs(X_C) * 1e-009;
if (X_Xx > X_Cc ) 
 {
X_Xx = X_Cc;
   } 
if (X_Xx * 1000000 <= 1e-009 ) 
 {
X_Xx = 1e-011;
   } 
// The comparison is strict, so a difference exactly equal to the tolerance counts as not equal.
Result = M_Abs(X_X - X_C) < X_Xx;
   return Result;
   }
 
 public static int CNT_M_Almost_eq;
 
 /// <summary>
 /// An empty array yields NaN instead of throwing. A NaN element after the first never wins a &lt;
 /// comparison and is passed over, but a NaN at index 0 stays the result.
 /// </summary>
 public static double M_Item_min(ArrayReal X_A)
 {
  CNT_M_Item_min++;
  double Result = 0;
  int X_I = 0;
if (X_A.Count == 0 ) 
 {
Result = double.NaN;
   return Result;
   } 
Result = X_A[0];
for (X_I = 1; X_I <= (X_A.Count - 1) ; X_I++)
 {
  // Each pass decrements the shared AL4_system.global_activity_counter and calls
  // check_long_operation once it drops below zero. Every loop in these classes uses the same
  // pattern.
  if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
if (X_A[X_I] < Result ) 
 {
Result = X_A[X_I];
   } 
   } 
   return Result;
   }
 
 public static int CNT_M_Item_min;
 
 public static double M_Item_max(ArrayReal X_A)
 {
  CNT_M_Item_max++;
  double Result = 0;
  int X_I = 0;
if (X_A.Count == 0 ) 
 {
Result = double.NaN;
   return Result;
   } 
Result = X_A[0];
for (X_I = 1; X_I <= (X_A.Count - 1) ; X_I++)
 {
  if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
if (X_A[X_I] > Result ) 
 {
Result = X_A[X_I];
   } 
   } 
   return Result;
   }
 
 public static int CNT_M_Item_max;
 
 /// <summary>
 /// Sums all elements and divides by the count through AL4_system.Safe_div; the empty check
 /// guarantees a nonzero divisor. Example: [1, 2, 6] sums to 9 and gives 3.
 /// </summary>
 public static double M_Average(ArrayReal X_A)
 {
  CNT_M_Average++;
  double Result = 0;
  double X_E = 0;
if (X_A.Count == 0 ) 
 {
Result = double.NaN;
   return Result;
   } 
 for (int X_I_repeat63 = X_A.Count, X_I = 0; X_I < X_I_repeat63; X_I++)
 {
  if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
X_E = X_A[X_I];
Result = Result + X_E;
   } 
Result = AL4_system.Safe_div(Result, X_A.Count);
   return Result;
   }
 
 public static int CNT_M_Average;
 
 public static double M_Log10(double X_X)
 {
  CNT_M_Log10++;
  double Result = 0;
try
{
Result = Math.Log10(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Log10;
 
 public static double M_Ln(double X_X)
 {
  CNT_M_Ln++;
  double Result = 0;
try
{
Result = Math.Log(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Ln;
 
 /// <summary>
 /// Computes the logarithm as ln(X)/ln(Base), so 8 in base 2 gives about 3. Base 1 makes the
 /// divisor zero, which in double arithmetic gives an infinity or NaN rather than an exception.
 /// </summary>
 public static double M_Base_log(double X_Base, double X_X)
 {
  CNT_M_Base_log++;
  double Result = 0;
try
{
Result = Math.Log(X_X) / Math.Log(X_Base);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Base_log;
 
 /// <summary>
 /// Returns a literal with the same value as Math.PI.
 /// </summary>
 public static double M_PI()
 {
  CNT_M_PI++;
  double Result = 0;
Result = 3.141592653589793;
   return Result;
   }
 
 public static int CNT_M_PI;
 
 public static double M_Sin(double X_X)
 {
  CNT_M_Sin++;
  double Result = 0;
try
{
Result = Math.Sin(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Sin;
 
 public static double M_Cos(double X_X)
 {
  CNT_M_Cos++;
  double Result = 0;
try
{
Result = Math.Cos(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Cos;
 
 public static double M_Tan(double X_X)
 {
  CNT_M_Tan++;
  double Result = 0;
try
{
Result = Math.Tan(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Tan;
 
 /// <summary>
 /// Computes 1/tan(X) in double arithmetic, so X = 0 gives positive infinity rather than an
 /// exception.
 /// </summary>
 public static double M_Cotan(double X_X)
 {
  CNT_M_Cotan++;
  double Result = 0;
try
{
Result = 1.0 / Math.Tan(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Cotan;
 
 public static double M_Arcsin(double X_X)
 {
  CNT_M_Arcsin++;
  double Result = 0;
try
{
Result = Math.Asin(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Arcsin;
 
 public static double M_Arccos(double X_X)
 {
  CNT_M_Arccos++;
  double Result = 0;
try
{
Result = Math.Acos(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Arccos;
 
 public static double M_Arctan(double X_X)
 {
  CNT_M_Arctan++;
  double Result = 0;
try
{
Result = Math.Atan(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Arctan;
 
 public static double M_Arctan2(double X_Y, double X_X)
 {
  CNT_M_Arctan2++;
  double Result = 0;
try
{
Result = Math.Atan2(X_Y, X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Arctan2;
 
 public static double M_Exp(double X_X)
 {
  CNT_M_Exp++;
  double Result = 0;
try
{
Result = Math.Exp(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Exp;
 
 public static double M_Sinh(double X_X)
 {
  CNT_M_Sinh++;
  double Result = 0;
try
{
Result = Math.Sinh(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Sinh;
 
 public static double M_Cosh(double X_X)
 {
  CNT_M_Cosh++;
  double Result = 0;
try
{
Result = Math.Cosh(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Cosh;
 
 public static double M_Tanh(double X_X)
 {
  CNT_M_Tanh++;
  double Result = 0;
try
{
Result = Math.Tanh(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Tanh;
 
 /// <summary>
 /// As with M_Cotan, X = 0 divides by tanh(0) = 0 and gives positive infinity.
 /// </summary>
 public static double M_Coth(double X_X)
 {
  CNT_M_Coth++;
  double Result = 0;
try
{
Result = 1.0 / Math.Tanh(X_X);
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Coth;
 
 /// <summary>
 /// For a negative X it computes the value for -X and negates it, using the odd symmetry. Adding X
 /// = -1000 directly to sqrt(X*X+1) would subtract two nearly equal numbers and lose precision.
 /// </summary>
 public static double M_Arcsinh(double X_X)
 {
  CNT_M_Arcsinh++;
  double Result = 0;
try
{
Result = X_X < 0 ? -Math.Log(-X_X + Math.Sqrt(X_X * X_X + 1)) : Math.Log(X_X + Math.Sqrt(X_X * X_X + 1));
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Arcsinh;
 
 /// <summary>
 /// Valid for X &gt;= 1: X = 1 gives ln 1 = 0, and X below 1 takes the square root of a negative
 /// number and yields NaN.
 /// </summary>
 public static double M_Arccosh(double X_X)
 {
  CNT_M_Arccosh++;
  double Result = 0;
try
{
Result = Math.Log(X_X + Math.Sqrt(X_X * X_X - 1));
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Arccosh;
 
 /// <summary>
 /// X = 1 divides by zero and gives positive infinity, and X = -1 takes the log of 0 and gives
 /// negative infinity. For |X| &gt; 1 the log of a negative ratio gives NaN.
 /// </summary>
 public static double M_Arctanh(double X_X)
 {
  CNT_M_Arctanh++;
  double Result = 0;
try
{
Result = 0.5 * Math.Log((1 + X_X) / (1 - X_X));
}
catch (Exception e)
{
AL4_system.Any_exception(e);
Result = Double.NaN;
}
   return Result;
   }
 
 public static int CNT_M_Arctanh;
 
 /// <summary>
 /// Raises to an integer power by repeated multiplication of the absolute base, restoring the sign
 /// at the end for a negative base with an odd exponent. Base 1 gives 1 for any exponent. Otherwise
 /// a negative exponent gives 0 and exponent 0 gives 1. Example: (-2, 3) works on 2, builds 2, 4, 8
 /// and returns -8.
 /// </summary>
 public static int M_Int_pow(int X_B, int X_Exp)
 {
  CNT_M_Int_pow++;
  int Result = 0;
  int X_X = 0;
  bool X_Odd = false;
  int X_I = 0;
if (X_B == 1 ) 
 {
Result = 1;
   return Result;
   } 
if (X_Exp < 0 ) 
 {
Result = 0;
   return Result;
   } 
if (X_Exp == 0 ) 
 {
Result = 1;
   return Result;
   } 
X_X = X_B;
if (X_X < 0 ) 
 {
X_X = -X_X;
X_Odd = AL4_system.Safe_rest(X_Exp, 2) == 1;
   } 
Result = X_X;
for (X_I = 2; X_I <= X_Exp; X_I++)
 {
  if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
// Multiplying in long before comparing catches overflow; the result is then clamped to
// int.MaxValue and the loop stops.
if ((long)Result * X_X > int.MaxValue ) 
 {
Result = int.MaxValue;
break;
   } 
Result = Result * X_X ;
if (Result < 0 ) 
 {
Result = int.MaxValue;
break;
   } 
   } 
// A negative odd result that hit the clamp returns a fixed value instead of the negated clamp.
if (X_Odd) 
 {
if (Result == Int32.MaxValue) 
 {
Result = -1879048193;
   return Result;
   } 
Result = -Result;
   } 
   return Result;
   }
 
 public static int CNT_M_Int_pow;
 
 /// <summary>
 /// Writes X as a Roman-style string: 0 gives "", a negative gives a leading "-" and uses its
 /// magnitude, and magnitudes above 100000 give "". Each whole 5000 becomes a "T". M_rome_digits
 /// then emits the thousands, hundreds, tens and units in turn, and M_remove_rome_digits strips
 /// each place before the next. Example: 1987 is handled as 1000, 900, 80 and 7.
 /// </summary>
 public static string M_Rome(int X_X)
 {
  CNT_M_Rome++;
  try
  {
  string Result = "";
  int X_N = 0;
  int X_I = 0;
X_N = X_X;
if (X_N == 0 ) 
 {
   return Result;
   } 
if (X_N < 0 ) 
 {
Result = "-";
X_N = -X_X;
   } 
if (X_N > 100000) 
 {
Result = "";
   return Result;
   } 
for (X_I = 0; X_I <= 20; X_I++)
 {
  if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
if (X_N < 5000 ) break;
Result = Result + "T";
X_N = X_N - 5000;
   } 
Result = Result + M_rome_digits(1000, "MT?", X_N);
X_N = M_remove_rome_digits(1000, X_N);
Result = Result + M_rome_digits(100, "CDM", X_N);
X_N = M_remove_rome_digits(100, X_N);
Result = Result + M_rome_digits(10, "XLC", X_N);
X_N = M_remove_rome_digits(10, X_N);
Result = Result + M_rome_digits(1, "IVX", X_N);
X_N = M_remove_rome_digits(1, X_N);
   return Result;
  }
  catch (System.OutOfMemoryException Y)
  {
  // On OutOfMemoryException the exception goes to AL4_system.Any_exception. It is rethrown when
  // Recursion_counter is above 1; otherwise "" is returned.
  AL4_system.Any_exception(Y);
  if ( AL4_system.Recursion_counter > 1) throw; 
  return "";
  }
  }
 
 public static int CNT_M_Rome;
 
 /// <summary>
 /// Emits one decimal place of unit X_U from the symbols of X_R at positions 0, 1 and 2, used for
 /// one, five and ten units. X_N must be below 10*X_U, which M_Rome ensures by stripping higher
 /// places first.
 /// </summary>
 public static string M_rome_digits(int X_U, string X_R, int X_N)
 {
  CNT_M_rome_digits++;
  try
  {
  string Result = "";
  int X_I = 0;
X_I = X_N;
// Nine units become the one-symbol followed by the ten-symbol.
if (X_I >= (X_U * 9) ) 
 {
Result = Result + AL4_system.Single_symbol(X_R, 0) + (AL4_system.Single_symbol(X_R, 2));
X_I = X_I - X_U * 9;
   } 
// For five to eight units: the five-symbol comes first. The loop then adds a one-symbol and
// subtracts X_U while more than five units remain, at most three times, before the five units are
// taken off. For 87 with X_U = 10 it adds three one-symbols, reaching 57, and leaves 7.
if (X_I >= (X_U * 5 )) 
 {
Result = Result + (AL4_system.Single_symbol(X_R, 1));
 for (int X_I_repeat65 = 4, X_I_i = 1; X_I_i < X_I_repeat65; X_I_i++)
 {
  if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
if (X_I <= X_U * 5 ) break;
Result = Result + AL4_system.Single_symbol(X_R, 0);
X_I = X_I - X_U ;
   } 
X_I = X_I - X_U * 5 ;
   } 
if (X_I >= (X_U * 4 )) 
 {
Result = Result + AL4_system.Substring(X_R, 0, 1);
X_I = X_I - X_U * 4 ;
   } 
 // Each of the remaining one to three units adds the one-symbol.
 for (int X_I_repeat66 = 4, X_I_i2 = 1; X_I_i2 < X_I_repeat66; X_I_i2++)
 {
  if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
if (X_I < X_U ) break;
Result = Result + AL4_system.Single_symbol(X_R, 0);
X_I = X_I - X_U ;
   } 
   return Result;
  }
  catch (System.OutOfMemoryException Y)
  {
  AL4_system.Any_exception(Y);
  if ( AL4_system.Recursion_counter > 1) throw; 
  return "";
  }
  }
 
 public static int CNT_M_rome_digits;
 
 /// <summary>
 /// Subtracts X_U at most nine times, stopping early once the value is below X_U, so 987 with X_U =
 /// 100 returns 87.
 /// </summary>
 public static int M_remove_rome_digits(int X_U, int X_N)
 {
  CNT_M_remove_rome_digits++;
  int Result = 0;
  int X_I = 0;
Result = X_N;
for (X_I = 1; X_I <= 9; X_I++)
 {
  if (AL4_system.global_activity_counter-- < 0) AL4_system.check_long_operation();
if (Result < X_U ) 
 {
   return Result;
   } 
Result = Result - X_U;
   } 
   return Result;
   }
 
 public static int CNT_M_remove_rome_digits;
 
 }
}
