/*
 * Gathers static numeric helpers into a class that is also built through the AL4 object pattern.
 * Most wrappers over System.Math catch any exception, report it to AL4_system.Any_exception and
 * return NaN, and the array statistics return NaN for an empty array. Every loop decrements the
 * shared AL4_system.global_activity_counter and calls AL4_system.check_long_operation once the
 * counter drops below zero. Text conversions build Roman numerals through M_rome_digits and
 * M_remove_rome_digits, parse decimal text by hand in M_Real, and format fixed-point text in
 * M_S_float, which rounds through M_increment. On the object side, New and New_nofields wire an
 * instance's hard and weak links, and init_class_C_Mathematics must run before NONE_obj_instance
 * is used, since it creates the none and dummy objects.
 */
using System;
using AL4;
using AL4_project;
namespace AL4_project
{
    /// <summary>
    /// Instances hold only the link and method-table state that the factories set up; every math
    /// member is static and works without an instance.
    /// </summary>
    public class C_Mathematics : AL4.AL4_object
    {
        public static  int First_localize_item_C_Mathematics;
        /// <summary>
        /// Null until init_class_C_Mathematics runs. After that, its hard link count is -1 and it
        /// is flagged as the none object.
        /// </summary>
        public static  C_Mathematics NoneObj_C_Mathematics;
        /// <summary>
        /// Created together with the none object and installed as the none object's write target,
        /// so reading Write on the none object yields this object.
        /// </summary>
        public static  C_Mathematics DummyObj_C_Mathematics;
        public static  AL4.FixAStr DATA;
    
        /// <summary>
        /// Casts the inherited write field. The factories point it back at the object itself, and
        /// init_class_C_Mathematics redirects it for the none object only.
        /// </summary>
        public C_Mathematics Write
        {
            get { return (C_Mathematics)write; }
            set { write = value; }
        }
    
    
    
        /// <summary>
        /// Steps run in a fixed order. The links are created first, then Write points at the object
        /// itself, then the method table's This_obj is bound to the weak link's object, and only
        /// then do the two field hooks run. The caller receives the hard link, not the object.
        /// </summary>
        public static AL4.Ref_obj New ()
        {
            C_Mathematics Result = new C_Mathematics();
            Result.hard_link = new AL4.Ref_obj(Result, 0);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
    
    
        /// <summary>
        /// Empty here because the class declares no instance fields. New still calls it before
        /// Do_init_fields_not_simple.
        /// </summary>
        public static void Do_init_fields_simple(C_Mathematics Result)
        {
        }
    
        public static void Do_init_fields_not_simple(C_Mathematics Result)
        {
        }
    
    
        /// <summary>
        /// Does the same wiring as New, but builds the hard link with code 2 instead of 0 and runs
        /// neither field hook. init_class_C_Mathematics uses it for the none and dummy objects.
        /// </summary>
        public static AL4.Ref_obj New_nofields ()
        {
            C_Mathematics Result = new C_Mathematics();
            Result.hard_link = new AL4.Ref_obj(Result, 2);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
    
    
        public static AL4.Ref_obj New_owned (AL4.Ref_obj owner)
        {
            // The object is fully built by New before ownership is assigned, so Owned_by sees
            // initialised links.
            AL4.Ref_obj Result = New();
            ((AL4.AL4_object)Result.Obj).Owned_by(owner);
            return Result;
        }
    
    
        /// <summary>
        /// Must run once before NONE_obj_instance is called. Otherwise NoneObj_C_Mathematics is
        /// still null and reading its hard_link throws a NullReferenceException. The static
        /// constructor does not call it.
        /// </summary>
        public static void init_class_C_Mathematics ()
        {
            NoneObj_C_Mathematics = (C_Mathematics)(/* Assign */New_nofields()).Obj;
            // The none object's count is forced to -1, which differs from the count an ordinary
            // hard link gets from its constructor.
            NoneObj_C_Mathematics.hard_link.Count = -1;
            NoneObj_C_Mathematics.Is_NONE_object = true;
            DummyObj_C_Mathematics = (C_Mathematics)(/* Assign */New_nofields()).Obj;
            // The dummy object must already exist at this point, because this line makes it the
            // write target of the none object.
            NoneObj_C_Mathematics.write = DummyObj_C_Mathematics;
            // Both special objects replace the method table set by the constructor with
            // Noneclass_C_Mathematics, whose Erase does nothing. Do still casts successfully,
            // because that class derives from Methods_C_Mathematics.
            NoneObj_C_Mathematics.DO = new Noneclass_C_Mathematics(NoneObj_C_Mathematics);
            DummyObj_C_Mathematics.DO = new Noneclass_C_Mathematics(DummyObj_C_Mathematics);
    
        }
    
        public override AL4.AL4_object NONE_base_obj( )
        {
            return null;
        }
    
        public override AL4.Ref_obj NONE_obj_instance( )
        {
            // Every call returns the same shared hard link rather than creating a new object.
            return NoneObj_C_Mathematics.hard_link;
        }
    
        public Methods_C_Mathematics Do
        {
            // The cast succeeds for ordinary objects and for the none and dummy objects alike,
            // since both method-table types derive from Methods_C_Mathematics.
            get { return (Methods_C_Mathematics)DO; }
        }
    
        public C_Mathematics () : base ()
        {
            // Gives every instance its own method table. The factories then bind its This_obj to
            // the weak link.
            DO = new Methods_C_Mathematics(this);
        }
    
    
    
        /// <summary>
        /// The new modifier hides an inherited member of the same name. A large input overflows to
        /// positive infinity, for example 1e200 squared.
        /// </summary>
        public static  new double M_Square (double X_V)
        {
            double Result = 0;
            Result = X_V * X_V;
            return Result;
        }
    
    
        /// <summary>
        /// The sign is kept, so -2 gives -8. The result overflows to infinity once the magnitude
        /// passes about 5.6e102.
        /// </summary>
        public static  new double M_Cube (double X_V)
        {
            double Result = 0;
            Result = X_V * X_V * X_V;
            return Result;
        }
    
    
        public static  double M_Pow (double X_B, double X_Exp)
        {
            double Result = 0;
            // Math.Pow returns 1 for any base with exponent 0, and NaN for a negative base with a
            // non-integer exponent, for example Pow(-8, 1.0/3).
            Result = Math.Pow(X_B, X_Exp);
            return Result;
        }
    
    
        public static  double M_sqrt (double X_X)
        {
            double Result = 0;
            try 
            {
                // Math.Sqrt returns NaN for a negative argument instead of throwing, so a negative
                // input normally reaches the return through this line.
                Result = Math.Sqrt(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  bool M_Is_NAN (double X_V)
        {
            bool Result = false;
            Result = Double.IsNaN(X_V);
            return Result;
        }
    
    
        public static  bool M_Is_INF (double X_V)
        {
            bool Result = false;
            // True for positive and for negative infinity alike.
            Result = Double.IsInfinity(X_V);
            return Result;
        }
    
    
        public static  double M_abs (double X_X)
        {
            double Result = 0;
            // NaN is handed back unchanged. Without this check it would fall to the else branch,
            // since NaN >= 0 is false.
            if (M_Is_NAN(X_X))
            {
                Result = (double)X_X;
                return Result;
            }
            // Because -0.0 >= 0 is true, negative zero comes back as negative zero.
            if (X_X >= 0)
            {
                Result = (double)X_X;
            }
            else
            {
                Result = (double)(-X_X);
            }
            return Result;
        }
    
    
        /// <summary>
        /// Gives the same result as M_IAbs, for example -7 gives 7 and 7 gives 7. Only the branch
        /// order differs.
        /// </summary>
        public static  int M_Absolute_number (int X_X)
        {
            int Result = 0;
            if (X_X >= 0)
            {
                Result = X_X;
            }
            else
            {
                Result = -X_X;
            }
            return Result;
        }
    
    
        public static  int M_IAbs (int X_X)
        {
            int Result = 0;
            if (X_X < 0)
            {
                Result = -X_X;
                return Result;
            }
            Result = X_X;
            return Result;
        }
    
    
        /// <summary>
        /// NaN fails both comparisons and so gives 0, as does negative zero. Only values strictly
        /// below or above zero give -1 or 1.
        /// </summary>
        public static  int M_sign (double X_X)
        {
            int Result = 0;
            if (X_X < 0)
            {
                Result = -1;
                return Result;
            }
            if (X_X > 0)
            {
                Result = 1;
            }
            return Result;
        }
    
    
        public static  int M_Sign_of_number (int X_X)
        {
            int Result = 0;
            if (X_X < 0)
            {
                Result = -1;
                return Result;
            }
            if (X_X > 0)
            {
                Result = 1;
            }
            return Result;
        }
    
    
        public static  new double M_Round (double X_X)
        {
            double Result = 0;
            // Math.Round with no mode rounds a midpoint to the even neighbour, so 2.5 gives 2 and
            // 3.5 gives 4.
            Result = Math.Round(X_X);
            return Result;
        }
    
    
        public static  int M_Trunc (double X_X)
        {
            int Result = 0;
            // Truncation goes toward zero, so 2.7 gives 2 and -2.7 gives -2.
            Result = (int)(Math.Truncate(X_X));
            return Result;
        }
    
    
        /// <summary>
        /// Compares with a relative tolerance of 1e-9 times the smaller magnitude, and falls back
        /// to an absolute 1e-11 near zero. For example, 1000 against 1000.0000005 gives a tolerance
        /// of 1e-6 and a difference of 5e-7, so the result is true. Any NaN input gives false.
        /// </summary>
        public static  bool M_Almost_eq (double X_X, double X_C)
        {
            bool Result = false;
            double epsilon1 = 0;
            double epsilon2 = 0;
            if ( M_Is_NAN(X_X) 
             || M_Is_NAN(X_C) 
             )
            {
                return Result;
            }
            epsilon1 = (double)(M_abs(X_X) * 0.000000001);
            epsilon2 = (double)(M_abs(X_C) * 0.000000001);
            if (epsilon1 > epsilon2)
            {
                epsilon1 = (double)epsilon2;
            }
            // Holds when the tolerance is at most 1e-15, which means the smaller magnitude is at
            // most 1e-6. For example, 0 against 1e-12 has a tolerance of 0, which is raised to
            // 1e-11, and the difference 1e-12 passes.
            if (epsilon1 * 1000000 <= 0.000000001)
            {
                epsilon1 = (double)0.00000000001;
            }
            // Two infinities of the same sign give false, because their difference is NaN and NaN
            // is never less than the tolerance.
            Result = (M_abs(X_X - X_C) < epsilon1);
            return Result;
        }
    
    
        /// <summary>
        /// Same steps, constants and results as M_Almost_eq, checked line by line.
        /// </summary>
        public static  bool M_Near (double X_X, double X_C)
        {
            bool Result = false;
            double epsilon1 = 0;
            double epsilon2 = 0;
            if ( M_Is_NAN(X_X) 
             || M_Is_NAN(X_C) 
             )
            {
                return Result;
            }
            epsilon1 = (double)(M_abs(X_X) * 0.000000001);
            epsilon2 = (double)(M_abs(X_C) * 0.000000001);
            if (epsilon1 > epsilon2)
            {
                epsilon1 = (double)epsilon2;
            }
            if (epsilon1 * 1000000 <= 0.000000001)
            {
                epsilon1 = (double)0.00000000001;
            }
            Result = (M_abs(X_X - X_C) < epsilon1);
            return Result;
        }
    
    
        /// <summary>
        /// Returns NaN for an empty array. Otherwise it starts from element 0 and scans indices 1
        /// to Count-1.
        /// </summary>
        public static  double M_Item_min (ArrayReal X_A)
        {
            double Result = 0;
            int Xyz1 = 0;
            if (X_A.Count == 0)
            {
                Result = Double.NaN;
                return Result;
            }
            Result = (double)X_A.get_real(0);
            int Xyz3 = 1;
            int Xyz4 = X_A.Count - 1;
            Xyz4++;
            Xyz1 = Xyz3;
            for ( ; Xyz1 < Xyz4 ; Xyz1++)
            {
                // This counter step recurs in every loop of the class. It spreads
                // AL4_system.check_long_operation calls across long runs.
                if (-- AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                // A NaN element is never less than anything, so it is skipped after the first
                // position. A NaN at index 0 stays as the result.
                if (X_A.get_real(Xyz1) < Result)
                {
                    Result = (double)X_A.get_real(Xyz1);
                }
            } 
            /* Xyz1 */
            return Result;
        }
    
    
    
        public static  double M_Item_max (ArrayReal X_A)
        {
            double Result = 0;
            int Xyz5 = 0;
            if (X_A.Count == 0)
            {
                Result = Double.NaN;
                return Result;
            }
            Result = (double)X_A.get_real(0);
            int Xyz7 = 1;
            int Xyz8 = X_A.Count - 1;
            Xyz8++;
            Xyz5 = Xyz7;
            for ( ; Xyz5 < Xyz8 ; Xyz5++)
            {
                if (-- AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                // The same NaN rule applies as in M_Item_min: a NaN at index 0 is kept, and later
                // NaNs are skipped. For example [3, 9, 4] gives 9.
                if (X_A.get_real(Xyz5) > Result)
                {
                    Result = (double)X_A.get_real(Xyz5);
                }
            } 
            /* Xyz5 */
            return Result;
        }
    
    
    
        public static  double M_Average (ArrayReal X_A)
        {
            double Result = 0;
            double x = 0;
            int Xyz11 = 0;
            int Xyz12 = 0;
            if (X_A.Count == 0)
            {
                Result = Double.NaN;
                return Result;
            }
            // The count is read once before the loop, and every element from 0 upward is summed.
            // For example [1, 2, 6] sums to 9.
            Xyz11 = X_A.Count;
            Xyz12 = 0;
            for ( ; Xyz12 < Xyz11 ; Xyz12++)
            {
                x = X_A.get_real(Xyz12);
                if (-- AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                Result += x;
            } 
            /* Xyz12 */
            Result = (double)AL4_system.Safe_div(Result, X_A.Count);
            return Result;
        }
    
    
        public static  double M_Average_number (ArrayInt X_A)
        {
            double Result = 0;
            int x = 0;
            int Xyz17 = 0;
            int Xyz18 = 0;
            if (X_A.Count == 0)
            {
                Result = Double.NaN;
                return Result;
            }
            Xyz17 = X_A.Count;
            Xyz18 = 0;
            for ( ; Xyz18 < Xyz17 ; Xyz18++)
            {
                x = X_A.get_int(Xyz18);
                if (-- AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                // Each int is added to a double total, so the sum does not wrap at int.MaxValue
                // the way an int total would. For example [1, 2] gives 1.5.
                Result += x;
            } 
            /* Xyz18 */
            Result = (double)AL4_system.Safe_div(Result, X_A.Count);
            return Result;
        }
    
    
        public static  double M_log10 (double X_X)
        {
            double Result = 0;
            try 
            {
                // Math.Log10 returns negative infinity for 0 and NaN for a negative argument,
                // without throwing.
                Result = Math.Log10(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_ln (double X_X)
        {
            double Result = 0;
            try 
            {
                // Computes the natural logarithm: 0 gives negative infinity, and a negative
                // argument gives NaN.
                Result = Math.Log(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_Base_log (double X_Base, double X_X)
        {
            double Result = 0;
            try 
            {
                // Uses the change of base ln(x)/ln(base). For example, base 2 with x = 8 gives
                // about 3. Base 1 divides by zero, which gives infinity, or NaN when x is also 1.
                Result = (double)(Math.Log(X_X) / Math.Log(X_Base));
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_pi ()
        {
            double Result = 0;
            // Fixed literal rather than Math.PI.
            Result = 3.141592653589793;
            return Result;
        }
    
    
        public static  double M_sin (double X_X)
        {
            double Result = 0;
            try 
            {
                Result = Math.Sin(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_cos (double X_X)
        {
            double Result = 0;
            try 
            {
                Result = Math.Cos(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_tan (double X_X)
        {
            double Result = 0;
            try 
            {
                Result = Math.Tan(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_cotan (double X_X)
        {
            double Result = 0;
            try 
            {
                // At 0, tan is 0, so the result is positive infinity rather than an exception.
                Result = (double)(1 / Math.Tan(X_X));
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_asin (double X_X)
        {
            double Result = 0;
            try 
            {
                Result = Math.Asin(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_acos (double X_X)
        {
            double Result = 0;
            try 
            {
                Result = Math.Acos(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_atan (double X_X)
        {
            double Result = 0;
            try 
            {
                Result = Math.Atan(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_atan2 (double X_Y, double X_X)
        {
            double Result = 0;
            try 
            {
                // Y comes first, as in Math.Atan2. Atan2(1, -1) gives 3π/4, because the signs of
                // both arguments choose the quadrant.
                Result = Math.Atan2(X_Y, X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_exp (double X_X)
        {
            double Result = 0;
            try 
            {
                // Overflows to positive infinity for arguments above about 709.78, and underflows
                // to 0 for very negative ones.
                Result = Math.Exp(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_Sinh (double X_X)
        {
            double Result = 0;
            try 
            {
                Result = Math.Sinh(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_Cosh (double X_X)
        {
            double Result = 0;
            try 
            {
                Result = Math.Cosh(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_Tanh (double X_X)
        {
            double Result = 0;
            try 
            {
                Result = Math.Tanh(X_X);
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_Coth (double X_X)
        {
            double Result = 0;
            try 
            {
                // At 0, tanh is +0, so the result is positive infinity.
                Result = (double)(1 / Math.Tanh(X_X));
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_Arcsinh (double X_X)
        {
            double Result = 0;
            try 
            {
                // Negative input uses asinh(-x) = -asinh(x). For x = -1e8, the direct form would
                // add -1e8 to sqrt(1e16 + 1), which rounds to 1e8, take the log of 0 and give
                // negative infinity. The mirrored form gives about -19.11.
                Result = (double)(X_X < 0 ? -Math.Log(-X_X + Math.Sqrt(X_X * X_X + 1)) : Math.Log(X_X + Math.Sqrt(X_X * X_X + 1)));
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_Arccosh (double X_X)
        {
            double Result = 0;
            try 
            {
                // Defined only for x >= 1. Any smaller x makes either the square root or the log
                // argument invalid, so the result is NaN. For example, x = 1 gives 0.
                Result = (double)(Math.Log(X_X + Math.Sqrt(X_X * X_X - 1)));
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        public static  double M_Arctanh (double X_X)
        {
            double Result = 0;
            try 
            {
                // Uses 0.5·ln((1+x)/(1-x)). x = 1 gives positive infinity, x = -1 gives negative
                // infinity, and |x| > 1 gives a negative ratio and so NaN.
                Result = (double)(0.5 * Math.Log((1 + X_X) / (1 - X_X)));
            }
            catch (System.Exception E)
            {
                AL4_system.Any_exception(E);
                Result = Double.NaN;
            }
            return Result;
        }
    
    
        /// <summary>
        /// Integer power by repeated multiplication. A negative exponent gives 0, except when the
        /// base is 1. Any base to the power 0 gives 1. Once the product overflows,
        /// the result is clamped to int.MaxValue, or to int.MinValue for a negative base with an
        /// odd exponent.
        /// </summary>
        public static  int M_Int_pow (int X_B, int X_Exp)
        {
            int Result = 0;
            int base1 = 0;
            bool is_negative = false;
            int X_I = 0;
            int Xyz21 = 0;
            int Xyz22 = 0;
            // Tested before the exponent, so 1 to a negative power still gives 1.
            if (X_B == 1)
            {
                Result = 1;
                return Result;
            }
            if (X_Exp < 0)
            {
                Result = 0;
                return Result;
            }
            // A zero base with a positive exponent passes these checks and multiplies out to 0.
            if (X_Exp == 0)
            {
                Result = 1;
                return Result;
            }
            base1 = X_B;
            if (base1 < 0)
            {
                base1 = -base1;
                // Only an odd exponent makes the result negative. For example (-3)^3 computes 27
                // and negates it to -27, while (-3)^2 stays 9.
                is_negative = AL4_system.Safe_rest(X_Exp, 2) == 1;
            }
            Result = base1;
            // The result already holds one factor, so indices 2 through X_Exp add X_Exp-1
            // multiplications. For example 2^10 does 9 steps to reach 1024.
            Xyz21 = 2;
            Xyz22 = X_Exp;
            Xyz22++;
            X_I = Xyz21;
            for ( ; X_I < Xyz22 ; X_I++)
            {
                if (-- AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                // Multiplies in 64 bits so the test sees the true product. For example 2^31 stops
                // at the step from 2^30 and clamps to int.MaxValue.
                if ((long)Result * base1 > int.MaxValue)
                {
                    Result = int.MaxValue;
                    break;
                }
                Result *= base1;
                // The sign is also checked after every step, which catches a product that has
                // wrapped negative.
                if (M_Is_negative(Result))
                {
                    Result = int.MaxValue;
                    break;
                }
            } 
            /* X_I */
            if (is_negative)
            {
                // A clamped magnitude with a negative sign becomes int.MinValue rather than
                // -int.MaxValue.
                if (Result == int.MaxValue)
                {
                    Result = int.MinValue;
                    return Result;
                }
                Result = -Result;
            }
            return Result;
        }
    
    
    
        public static  bool M_Is_negative (int X_Value)
        {
            bool Result = false;
            Result = X_Value < 0;
            return Result;
        }
    
    
    
        /// <summary>
        /// Zero gives an empty string, a negative value gets a leading "-", and a magnitude over
        /// 100000 gives an empty string. Each full 5000 becomes "T", and the rest is written digit
        /// by digit. For example 12345 gives "TTMMCCCXLV".
        /// </summary>
        public static  string M_Rome (int X_X)
        {
            string Result = "";
            int value = 0;
            int X_I = 0;
            int Xyz23 = 0;
            int Xyz24 = 0;
            value = X_X;
            if (value == 0)
            {
                return Result;
            }
            if (value < 0)
            {
                Result = "-";
                // Negates the original argument into value, and the check below tests that
                // magnitude.
                value = -X_X;
            }
            if (value > 100000)
            {
                Result = "";
                return Result;
            }
            Xyz23 = 0;
            Xyz24 = 20;
            Xyz24++;
            X_I = Xyz23;
            // Runs 21 passes at most. The largest accepted value, 100000, needs exactly 20 "T"s,
            // and the loop stops as soon as less than 5000 remains.
            for ( ; X_I < Xyz24 ; X_I++)
            {
                if (-- AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                if (value < 5000)
                {
                    break;
                }
                Result += "T";
                value -= 5000;
            } 
            /* X_I */
            Result += M_rome_digits(1000, "MT?", value);
            value = M_remove_rome_digits(1000, value);
            Result += M_rome_digits(100, "CDM", value);
            value = M_remove_rome_digits(100, value);
            Result += M_rome_digits(10, "XLC", value);
            value = M_remove_rome_digits(10, value);
            Result += M_rome_digits(1, "IVX", value);
            value = M_remove_rome_digits(1, value);
            return Result;
        }
    
    
        /// <summary>
        /// X_R holds the symbols for one, five and ten of unit X_U, at indexes 0, 1 and 2. For unit
        /// 1 with "IVX": 9 gives "IX", 8 gives "VIII", 7 gives "VII", 4 gives "IV" and 3 gives
        /// "III".
        /// </summary>
        public static  string M_rome_digits (int X_U, string X_R, int X_N)
        {
            string Result = "";
            int value = 0;
            int X_I = 0;
            int Xyz25 = 0;
            int Xyz26 = 0;
            value = X_N;
            if (value >= X_U * 9)
            {
                Result = Result + AL4_system.Single_symbol(X_R, 0) + AL4_system.Single_symbol(X_R, 2);
                value -= X_U * 9;
            }
            if (value >= X_U * 5)
            {
                Result += AL4_system.Single_symbol(X_R, 1);
                Xyz25 = 1;
                Xyz26 = 3;
                Xyz26++;
                X_I = Xyz25;
                for ( ; X_I < Xyz26 ; X_I++)
                {
                    if (-- AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    // Stops while more than five units remain, so the loop adds at most three ones
                    // after the five. For example 8 adds "III", and the five is subtracted
                    // afterwards.
                    if (value <= X_U * 5)
                    {
                        break;
                    }
                    Result += AL4_system.Single_symbol(X_R, 0);
                    value -= X_U;
                } 
                /* X_I */
                value -= X_U * 5;
            }
            if (value >= X_U * 4)
            {
                // This Substring treats its last argument as an inclusive end, so indexes 0 to 1
                // give the one-and-five pair, for example "IV" or "XL".
                Result += AL4_system.Substring(X_R, 0, 1);
                value -= X_U * 4;
            }
            int Xyz27 = 1;
            int Xyz28 = 3;
            Xyz28++;
            X_I = Xyz27;
            for ( ; X_I < Xyz28 ; X_I++)
            {
                if (-- AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                if (value < X_U)
                {
                    break;
                }
                Result += AL4_system.Single_symbol(X_R, 0);
                value -= X_U;
            } 
            /* X_I */
            return Result;
        }
    
    
        /// <summary>
        /// Subtracts X_U while at least X_U remains, at most nine times. This yields X_N modulo X_U
        /// whenever X_N is below ten units, for example 3947 with unit 1000 gives 947.
        /// </summary>
        public static  int M_remove_rome_digits (int X_U, int X_N)
        {
            int Result = 0;
            int X_I = 0;
            Result = X_N;
            int Xyz30 = 1;
            int Xyz31 = 9;
            Xyz31++;
            X_I = Xyz30;
            for ( ; X_I < Xyz31 ; X_I++)
            {
                if (-- AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                if (Result < X_U)
                {
                    return Result;
                }
                Result -= X_U;
            } 
            /* X_I */
            return Result;
        }
    
    
    
        /// <summary>
        /// Hand parser for decimal text. It accepts an optional leading sign, digits with "_"
        /// separators, an optional fraction and an optional exponent. Scanning stops at the first
        /// unexpected character and returns the value built so far. For example "1_250.5" gives
        /// 1250.5 and "1.5e-3" gives 0.0015.
        /// </summary>
        public static  double M_Real (string X_S)
        {
            double Result = 0;
            int is_negative = 0;
            int X_I = 0;
            int is_decimal = 0;
            double x = 0;
            double n = 0;
            bool decimal_found = false;
            bool exponent_found = false;
            // Kept as a multiplier of 1 or -1 and applied at each exit, so the digits are
            // accumulated as a positive magnitude.
            is_negative = 1;
            int Xyz32 = 0;
            int Xyz33 = X_S.Length - 1;
            Xyz33++;
            X_I = Xyz32;
            for ( ; X_I < Xyz33 ; X_I++)
            {
                if (-- AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                int Xyz36 = -1;
                string symbol = AL4_system.Single_symbol(X_S, X_I);
                // Appending "\0" keeps indexing safe when the symbol is empty; such a symbol falls
                // to the default case.
                switch ((symbol + "\0")[0])
                {
            	    case '-':
                		if (symbol == "-")
                		{
                			Xyz36 = 0;
                		}
                        break;
            	    case '+':
                		if (symbol == "+")
                		{
                			Xyz36 = 1;
                		}
                        break;
            	    case '_':
                		if (symbol == "_")
                		{
                			Xyz36 = 2;
                		}
                        break;
            	    case '.':
                		if (symbol == ".")
                		{
                			Xyz36 = 4;
                		}
                        break;
            	    case '0':
                		if (symbol == "0")
                		{
                			Xyz36 = 3;
                		}
                        break;
            	    case '1':
                		if (symbol == "1")
                		{
                			Xyz36 = 3;
                		}
                        break;
            	    case '2':
                		if (symbol == "2")
                		{
                			Xyz36 = 3;
                		}
                        break;
            	    case '3':
                		if (symbol == "3")
                		{
                			Xyz36 = 3;
                		}
                        break;
            	    case '4':
                		if (symbol == "4")
                		{
                			Xyz36 = 3;
                		}
                        break;
            	    case '5':
                		if (symbol == "5")
                		{
                			Xyz36 = 3;
                		}
                        break;
            	    case '6':
                		if (symbol == "6")
                		{
                			Xyz36 = 3;
                		}
                        break;
            	    case '7':
                		if (symbol == "7")
                		{
                			Xyz36 = 3;
                		}
                        break;
            	    case '8':
                		if (symbol == "8")
                		{
                			Xyz36 = 3;
                		}
                        break;
            	    case '9':
                		if (symbol == "9")
                		{
                			Xyz36 = 3;
                		}
                        break;
            	    case 'e':
                		if (symbol == "e")
                		{
                			Xyz36 = 4;
                		}
                        break;
            	    case 'E':
                		if (symbol == "E")
                		{
                			Xyz36 = 4;
                		}
                        break;
            	    default:
                        break;
                }
                switch (Xyz36)
    {
                    case 2:
                        break;
                    case 0:
                        // A sign is accepted only at index 0. A sign anywhere later ends the scan
                        // and returns Result at once, without the multiplier.
                        if (X_I > 0)
                        {
                            return Result;
                        }
                        is_negative = -1;
                        break;
                    case 1:
                        if (X_I > 0)
                        {
                            return Result;
                        }
                        break;
                    case 3:
                        // Shifts the integer part left one decimal place and adds the digit's code
                        // offset from '0'. For example, "42" gives 4, then 4·10 + 2 = 42.
                        Result = (double)(Result * 10 + C_String_functions.M_Ord(AL4_system.Single_symbol(X_S, X_I)) - C_String_functions.M_Ord("0"));
                        break;
                    case 4:
                        // The point and both exponent letters share this class. Is_decimal records
                        // the marker's index for the checks after the loop, which tell the marker
                        // kinds apart.
                        is_decimal = X_I;
                        decimal_found = true;
                        break;
                    default:
                        // Any other character, such as a letter or a space, ends parsing. The
                        // value built so far is returned with its sign.
                        Result *= is_negative;
                        return Result;
                }
                if (decimal_found)
                {
                    break;
                }
            } 
            /* X_I */
            n = (double)1.0;
            // Is_decimal stays 0 when no marker was met. This test and the exponent test then see
            // the first character, which in that case is a sign or digit and matches neither.
            if (".".Equals(AL4_system.Single_symbol(X_S, is_decimal)))
            {
                int Xyz34 = is_decimal + 1;
                int Xyz35 = X_S.Length - 1;
                Xyz35++;
                X_I = Xyz34;
                for ( ; X_I < Xyz35 ; X_I++)
                {
                    if (-- AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    int Xyz38 = -1;
                    string symbol_Xyz37 = AL4_system.Single_symbol(X_S, X_I);
                    switch ((symbol_Xyz37 + "\0")[0])
                    {
                	    case '_':
                    		if (symbol_Xyz37 == "_")
                    		{
                    			Xyz38 = 0;
                    		}
                            break;
                	    case '0':
                    		if (symbol_Xyz37 == "0")
                    		{
                    			Xyz38 = 1;
                    		}
                            break;
                	    case '1':
                    		if (symbol_Xyz37 == "1")
                    		{
                    			Xyz38 = 1;
                    		}
                            break;
                	    case '2':
                    		if (symbol_Xyz37 == "2")
                    		{
                    			Xyz38 = 1;
                    		}
                            break;
                	    case '3':
                    		if (symbol_Xyz37 == "3")
                    		{
                    			Xyz38 = 1;
                    		}
                            break;
                	    case '4':
                    		if (symbol_Xyz37 == "4")
                    		{
                    			Xyz38 = 1;
                    		}
                            break;
                	    case '5':
                    		if (symbol_Xyz37 == "5")
                    		{
                    			Xyz38 = 1;
                    		}
                            break;
                	    case '6':
                    		if (symbol_Xyz37 == "6")
                    		{
                    			Xyz38 = 1;
                    		}
                            break;
                	    case '7':
                    		if (symbol_Xyz37 == "7")
                    		{
                    			Xyz38 = 1;
                    		}
                            break;
                	    case '8':
                    		if (symbol_Xyz37 == "8")
                    		{
                    			Xyz38 = 1;
                    		}
                            break;
                	    case '9':
                    		if (symbol_Xyz37 == "9")
                    		{
                    			Xyz38 = 1;
                    		}
                            break;
                	    case 'e':
                    		if (symbol_Xyz37 == "e")
                    		{
                    			Xyz38 = 2;
                    		}
                            break;
                	    case 'E':
                    		if (symbol_Xyz37 == "E")
                    		{
                    			Xyz38 = 2;
                    		}
                            break;
                	    default:
                            break;
                    }
                    switch (Xyz38)
		{
                        case 0:
                            break;
                        case 1:
                            // N holds the place value of the current fractional digit. For "12.5",
                            // n becomes 0.1 and Result becomes 12 + 0.5 = 12.5.
                            n *= (double)0.1;
                            Result += (double)(n * (C_String_functions.M_Ord(AL4_system.Single_symbol(X_S, X_I)) - C_String_functions.M_Ord("0")));
                            break;
                        case 2:
                            // Is_decimal is reused to point at the exponent letter, so the
                            // exponent block reads from that letter onward.
                            is_decimal = X_I;
                            exponent_found = true;
                            break;
                        default:
                            Result *= is_negative;
                            return Result;
                    }
                    if (exponent_found)
                    {
                        break;
                    }
                } 
                /* X_I */
            }
            // Reached either from a letter found after the point, or from a letter met directly in
            // the integer scan, as in "2e3".
            if (AL4_system.Single_symbol(X_S, is_decimal).Length > 0 && "eE".IndexOf(AL4_system.Single_symbol(X_S, is_decimal)) >= 0)
            {
                int Xyz39 = -1;
                string symbol = AL4_system.Single_symbol(X_S, is_decimal + 1);
                switch ((symbol + "\0")[0])
                {
            	    case '+':
                		if (symbol == "+")
                		{
                			Xyz39 = 1;
                		}
                        break;
            	    case '-':
                		if (symbol == "-")
                		{
                			Xyz39 = 0;
                		}
                        break;
            	    default:
                        break;
                }
                switch (Xyz39)
    {
                    case 0:
                        n = -AL4_system.Int(AL4_system.Substring(X_S, is_decimal + 2, X_S.Length - 1));
                        break;
                    case 1:
                        n = AL4_system.Int(AL4_system.Substring(X_S, is_decimal + 2, X_S.Length - 1));
                        break;
                    default:
                        // With no sign, the digits start right after the letter. With a sign, they
                        // start one character later.
                        n = AL4_system.Int(AL4_system.Substring(X_S, is_decimal + 1, X_S.Length - 1));
                        break;
                }
                // N now holds the exponent instead of a place value. For example "1.5e-3" gives
                // 1.5 · 10^-3 = 0.0015, and "2e3" gives 2000.
                Result *= M_Pow(10, n);
            }
            Result *= is_negative;
            return Result;
        }
    
    
        /// <summary>
        /// Keeps the sign of the input: 3.75 gives 0.75, and -3.75 gives -(3.75 + (-3)) = -0.75.
        /// The whole part goes through an int cast.
        /// </summary>
        public static  double M_Frac (double X_V)
        {
            double Result = 0;
            if (X_V >= 0)
            {
                Result = (double)(X_V - (int)(Math.Truncate(X_V)));
            }
            else
            {
                Result = (double)(-(-X_V + (int)(Math.Truncate(X_V))));
            }
            return Result;
        }
    
    
        /// <summary>
        /// Formats with exactly |X_Decimal_digits| fraction digits by working on the digit text.
        /// Scientific notation is first expanded to plain digits, then the text is padded or
        /// rounded. A non-negative count rounds a following 5 by the parity of the last kept digit,
        /// and a negative count rounds it up.
        /// </summary>
        public static  string M_S_float (double X_R, int X_Decimal_digits)
        {
            string Result = "";
            int X_D = 0;
            string sign = "";
            int ms_power = 0;
            int point_pos = 0;
            int length_of_fraction = 0;
            int X_I = 0;
            // Upper-casing normalises the exponent letter to "E", and replacing commas with dots
            // lets the rest of the method look for "." only.
            Result = C_String_functions.M_Replace(C_String_functions.M_Upper(AL4_system.Str(X_R)), ",", ".");
            X_D = X_Decimal_digits;
            if (X_D < 0)
            {
                X_D = -X_D;
            }
            // Removes the sign and keeps a "-" aside, so that M_increment and the zero padding
            // work on the magnitude alone. The sign is re-attached at each return.
            int Xyz40 = -1;
            string symbol = AL4_system.Single_symbol(Result, 0);
            switch ((symbol + "\0")[0])
            {
        	    case '+':
            		if (symbol == "+")
            		{
            			Xyz40 = 0;
            		}
                    break;
        	    case '-':
            		if (symbol == "-")
            		{
            			Xyz40 = 1;
            		}
                    break;
        	    default:
                    break;
            }
            int Xyz41, Xyz42, Xyz43, Xyz44, Xyz45, Xyz46;
            switch (Xyz40)
		{
                case 0:
                    Result = AL4_system.Substring(Result, 1, Result.Length - 1);
                    break;
                case 1:
                    Result = AL4_system.Substring(Result, 1, Result.Length - 1);
                    sign = (string)("-");
                    break;
                default:
                    break;
            }
            // Splits off the exponent and removes the point from the mantissa, lowering the
            // exponent by the number of fraction digits. For example, a mantissa of 1.5 with
            // exponent -7 becomes "15" with a power of -8.
            if ("E".Length > 0 && Result.IndexOf("E") >= 0)
            {
                point_pos = Result.IndexOf("E");
                ms_power = AL4_system.Int(AL4_system.Substring(Result, point_pos + 1, Result.Length - 1));
                Result = AL4_system.Substring(Result, 0, point_pos - 1);
                if (ms_power != 0 && ".".Length > 0 && Result.IndexOf(".") >= 0)
                {
                    point_pos = Result.IndexOf(".");
                    length_of_fraction = Result.Length - point_pos - 1;
                    Result = C_String_functions.M_Replace(Result, ".", "");
                    ms_power -= length_of_fraction;
                }
                // Appends ms_power + X_D zeros and then treats the last X_D of them as the
                // fraction. For example "15" with power 19 and X_D = 2 becomes 15 followed by 19
                // zeros, a point and "00".
                if (ms_power > 0)
                {
                    Xyz41 = 1;
                    Xyz42 = ms_power + X_D;
                    Xyz42++;
                    X_I = Xyz41;
                    for ( ; X_I < Xyz42 ; X_I++)
                    {
                        if (-- AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        Result += "0";
                    } 
                    /* X_I */
                    ms_power = -X_D;
                }
                // Prepends zeros until one digit remains before the point. For example "15" with
                // power -8 grows to "000000015", and the next step inserts the point to give
                // "0.00000015".
                if (ms_power < 0 && -ms_power > Result.Length)
                {
                    Xyz43 = Result.Length;
                    Xyz44 = -ms_power;
                    Xyz44++;
                    X_I = Xyz43;
                    for ( ; X_I < Xyz44 ; X_I++)
                    {
                        if (-- AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        Result = "0" + Result;
                    } 
                    /* X_I */
                }
                length_of_fraction = -ms_power;
                point_pos = Result.Length - length_of_fraction;
                Result = AL4_system.Substring(Result, 0, point_pos - 1) + "." + AL4_system.Substring(Result, point_pos, Result.Length - 1);
            }
            // A leading point gets a zero in front, so ".5" becomes "0.5".
            if (".".Equals(AL4_system.Single_symbol(Result, 0)))
            {
                Result = "0" + Result;
            }
            point_pos = Result.IndexOf(".");
            if (point_pos < 0)
            {
                // A whole number gets a trailing point, so the fraction length below comes out as
                // 0.
                point_pos = Result.Length;
                Result += ".";
            }
            length_of_fraction = Result.Length - point_pos - 1;
            // When the text has no more fraction digits than requested, it only needs padding. For
            // example 3.5 with 3 digits gives "3.500", and 42 with 0 digits gives "42." and then,
            // after the trailing point is dropped, "42".
            if (X_D >= length_of_fraction)
            {
                Xyz45 = length_of_fraction + 1;
                Xyz46 = X_D;
                Xyz46++;
                X_I = Xyz45;
                for ( ; X_I < Xyz46 ; X_I++)
                {
                    if (-- AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    Result += "0";
                } 
                /* X_I */
                Result = sign + Result;
                if (".".Equals(AL4_system.Single_symbol(Result, Result.Length - 1)))
                {
                    Result = AL4_system.Substring(Result, 0, Result.Length - 1 - 1);
                }
                return Result;
            }
            if (X_D == 0)
            {
                // With no fraction wanted, the point is removed so that positions count whole
                // digits only. For example "2.75" becomes "275".
                Result = C_String_functions.M_Replace(Result, ".", "");
            }
            // Indexes the last kept digit. For "2.75", 1 digit gives index 4-2+1-1 = 2, the '7',
            // and 0 digits on "275" gives index 0, the '2'.
            point_pos = Result.Length - length_of_fraction + X_D - 1;
            // A following digit of 0 to 4 truncates. This Substring end is inclusive, so the last
            // kept digit stays.
            if (AL4_system.Single_symbol(Result, point_pos + 1).Length > 0 && "01234".IndexOf(AL4_system.Single_symbol(Result, point_pos + 1)) >= 0)
            {
                Result = sign + AL4_system.Substring(Result, 0, point_pos);
                return Result;
            }
            // A following digit of 6 to 9 rounds up. For example "2.75" with 0 digits sees '7' and
            // increments "2" to "3".
            if (AL4_system.Single_symbol(Result, point_pos + 1).Length > 0 && "6789".IndexOf(AL4_system.Single_symbol(Result, point_pos + 1)) >= 0)
            {
                Result = sign + M_increment(AL4_system.Substring(Result, 0, point_pos));
                return Result;
            }
            // A following 5 is a tie only by position, since digits after it are not examined.
            // With a non-negative count the last kept digit is checked for an odd value, and with
            // a negative count the following digit is checked for 5 or more.
            if (X_Decimal_digits >= 0)
            {
                // For example "2.75" with 1 digit keeps "2.7" and rounds it up to "2.8" because 7
                // is odd, while "2.65" keeps "2.6".
                if (AL4_system.Single_symbol(Result, point_pos).Length > 0 && "13579".IndexOf(AL4_system.Single_symbol(Result, point_pos)) >= 0)
                {
                    Result = sign + M_increment(AL4_system.Substring(Result, 0, point_pos));
                }
                else
                {
                    Result = sign + AL4_system.Substring(Result, 0, point_pos);
                }
            }
            else
            {
                // With a negative count, the same inputs both round up, so "2.65" gives "2.7" and
                // "2.75" gives "2.8".
                if (AL4_system.Single_symbol(Result, point_pos + 1).Length > 0 && "56789".IndexOf(AL4_system.Single_symbol(Result, point_pos + 1)) >= 0)
                {
                    Result = sign + M_increment(AL4_system.Substring(Result, 0, point_pos));
                }
                else
                {
                    Result = sign + AL4_system.Substring(Result, 0, point_pos);
                }
            }
            return Result;
        }
    
    
        /// <summary>
        /// Adds one to the last digit of a numeric string and carries leftward past the point. For
        /// example "2.7" gives "2.8" and "9.99" gives "10.00". Any character that is not a point or
        /// 0 to 8 is treated as a 9 and reset to "0".
        /// </summary>
        public static  string M_increment (string X_S)
        {
            string Result = "";
            int X_I = 0;
            int Xyz49 = 0;
            int Xyz50 = 0;
            Result = X_S;
            Xyz49 = Result.Length - 1;
            Xyz50 = 0;
            Xyz50--;
            X_I = Xyz49;
            for ( ; X_I > Xyz50 ; X_I--)
            {
                if (-- AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                // The point is stepped over, so the carry continues from the fraction into the
                // integer digits.
                if (! ".".Equals(AL4_system.Single_symbol(Result, X_I)))
                {
                    if (AL4_system.Single_symbol(Result, X_I).Length > 0 && "012345678".IndexOf(AL4_system.Single_symbol(Result, X_I)) >= 0)
                    {
                        // Raising the character code by one turns '0' to '8' into the next digit.
                        // Returning at once ends the carry.
                        Result = AL4_system.Substring(Result, 0, X_I - 1) + C_String_functions.M_Char(C_String_functions.M_Ord(AL4_system.Single_symbol(Result, X_I)) + 1) + AL4_system.Substring(Result, X_I + 1, Result.Length - 1);
                        return Result;
                    }
                    // A '9' becomes '0', and the loop moves one position left to carry.
                    Result = AL4_system.Substring(Result, 0, X_I - 1) + "0" + AL4_system.Substring(Result, X_I + 1, Result.Length - 1);
                }
            } 
            /* X_I */
            Result = "1" + Result;
            return Result;
        }
    
        static C_Mathematics()
        {
            // Runs automatically before first use of the class, but it creates neither the none
            // object nor the dummy object.
            First_localize_item_C_Mathematics = 0;
            DATA = new AL4.FixAStr( new string [] {  "" });
        }
    }
    /// <summary>
    /// Method table for the none and dummy objects. Its only change is an empty Erase, so erasing
    /// either object does nothing.
    /// </summary>
    public class Noneclass_C_Mathematics : Methods_C_Mathematics
    {
        public Noneclass_C_Mathematics (C_Mathematics obj_this) : base(obj_this)
        {
        }
    
        public override void Erase (  )
        {
        }
    
    
    } 

}
