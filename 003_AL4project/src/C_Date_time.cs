/*
 * Stores a moment as a Double count of milliseconds on the OLE Automation scale (ToOADate days
 * times 86,400,000), held in the f_dt field of the nested St_date_time object, and offers static
 * routines that build such values, shift and compare them, split them into calendar parts and
 * format them as text. Builders such as M_Date_time, M_Date, M_Now and the M_Add_ methods create a
 * fresh St_date_time through New and write f_dt through its write reference. Readers go through
 * M_DT and the M_get_ functions, which divide by 24 and 3,600,000 again before calling
 * DateTime.FromOADate. M_Format walks a pattern and, for each bracketed letter run, calls those
 * part readers and the naming helpers. init_class_C_Date_time and init_class_St_date_time must run
 * before the NONE_obj_instance overrides are called, because they fill the static NONE and dummy
 * objects those overrides read.
 */
using System;

namespace AL4_project
{
  /// <summary>
  /// Instances carry a Methods_C_Date_time in DO, set by the constructor; the date work itself is
  /// done by the static members on St_date_time values.
  /// </summary>
  [Serializable]
  public class C_Date_time : AL4.AL4_object
  {
    public static Int32 First_localize_item;
    /// <summary>
    /// Typed view of the inherited write reference: New and New_nofields point it at the object
    /// itself, while init_class_C_Date_time points the NONE object's write at the dummy object.
    /// </summary>
    public new C_Date_time Write 
    {
      get{ return (C_Date_time) base.write;}
      set{ base.write = value;} 
    }
    /// <summary>
    /// Builds the hard and weak Ref_obj wrappers first, with 0 for the hard one and 1 for the weak
    /// one, then sets write to the object itself so writes land on it, and only then initialises
    /// non-simple fields; callers get the hard link, not the object.
    /// </summary>
    public static new AL4.Ref_obj New()
    {
	    C_Date_time Result = new C_Date_time();
      Result.hard_link = new AL4.Ref_obj( Result, 0);
      Result.weak_link = new AL4.Ref_obj( Result, 1);
      Result.Write = Result;           
      Do_init_fields_not_simple( Result);
      return Result.hard_link;
    } // end static New

    /// <summary>
    /// Empty because C_Date_time declares no instance fields of its own; New still calls it after
    /// the links are wired.
    /// </summary>
    public static new void Do_init_fields_not_simple( C_Date_time Result) 
    {
    } // end static Do_init_fields_not_simple

    /// <summary>
    /// Same wiring as New, but the hard link is built with 2 instead of 0 and
    /// Do_init_fields_not_simple is not called; init_class_C_Date_time builds both placeholder
    /// objects with it.
    /// </summary>
    public static new AL4.Ref_obj New_nofields()
    {
	    C_Date_time Result = new C_Date_time();
      Result.hard_link = new AL4.Ref_obj( Result, 2);
      Result.weak_link = new AL4.Ref_obj( Result, 1);
      Result.Write = Result;          
      return Result.hard_link;
    } // end New_nofields

    /// <summary>
    /// Builds a normal instance through New, then registers owner on the new object through
    /// Owned_by, and returns the same hard link New produced.
    /// </summary>
    public static new AL4.Ref_obj New_owned( AL4.Ref_obj owner)
    {
      AL4.Ref_obj Result = New();
      Result.Obj.Owned_by( owner);
      return Result;
    } // end New_owned

    /// <summary>
    /// Shared NONE placeholder; it stays null until init_class_C_Date_time runs, and
    /// NONE_obj_instance dereferences it.
    /// </summary>
    public static C_Date_time NoneObj_C_Date_time;
    /// <summary>
    /// Receives the writes aimed at the NONE placeholder, because init_class_C_Date_time sets
    /// NoneObj_C_Date_time.write to it.
    /// </summary>
    public static C_Date_time DummyObj_C_Date_time;
    /// <summary>
    /// Must run before NONE_obj_instance is first called. The NONE object gets a hard-link count of
    /// -1 and the Is_NONE_object flag, which ordinary objects from New do not have.
    /// </summary>
    public static void init_class_C_Date_time()
    {
      NoneObj_C_Date_time = (C_Date_time) New_nofields().Obj;
      NoneObj_C_Date_time.hard_link.Count = -1;
      NoneObj_C_Date_time.Is_NONE_object = true;

      DummyObj_C_Date_time = (C_Date_time) New_nofields().Obj;
      // Redirects the NONE object's write reference, so code that writes through Write on the NONE
      // placeholder changes the dummy instead of the shared NONE value.
      NoneObj_C_Date_time.write = DummyObj_C_Date_time;

      // Replaces, on both placeholders, the Methods_C_Date_time that the constructor had placed in
      // DO.
      NoneObj_C_Date_time.DO = new  Noneclass_C_Date_time( NoneObj_C_Date_time);
      DummyObj_C_Date_time.DO = new  Noneclass_C_Date_time( DummyObj_C_Date_time);
      
    } // end init_class_C_Date_time

    /// <summary>
    /// Returns null, so this type reports no base-class NONE object.
    /// </summary>
    public override AL4.AL4_object NONE_base_obj() 
    {
      return null; 
    } // end NONE_base_obj

    /// <summary>
    /// Returns the hard link of the shared NONE placeholder; before init_class_C_Date_time has run
    /// the field is null and this throws a NullReferenceException.
    /// </summary>
    public override AL4.Ref_obj NONE_obj_instance() 
    {
      return NoneObj_C_Date_time.hard_link; 
    } // end NONE_obj_instance

    /// <summary>
    /// Typed access to the per-instance method object in DO, which the constructor fills for every
    /// instance.
    /// </summary>
    public Methods_C_Date_time Do 
    {
      get {return (Methods_C_Date_time) this.DO;}
    }

    /// <summary>
    /// Every instance, including those made by New and New_nofields, starts with a
    /// Methods_C_Date_time bound to itself in DO.
    /// </summary>
    public C_Date_time() 
    {
      this.DO = new Methods_C_Date_time( this);
    } // end C_Date_time

    /// <summary>
    /// Each method calls inc_cnt on its own counter pair at entry and again in its finally block,
    /// so the pair is touched twice per call whether the method returns or throws; the pairs with
    /// longer names belong to single branches inside M_Format and the helpers.
    /// </summary>
    public static Int64 CNT_M_DT, CNT1_M_DT;
    public static Int64 CNT_M_Date_time, CNT1_M_Date_time;
    public static Int64 CNT_M_Date, CNT1_M_Date;
    public static Int64 CNT_M_get_Date, CNT1_M_get_Date;
    public static Int64 CNT_M_get_Now, CNT1_M_get_Now;
    public static Int64 CNT_M_get_UTC, CNT1_M_get_UTC;
    public static Int64 CNT_M_Add_hours, CNT1_M_Add_hours;
    public static Int64 CNT_M_Add_minutes, CNT1_M_Add_minutes;
    public static Int64 CNT_M_Add_seconds, CNT1_M_Add_seconds;
    public static Int64 CNT_M_Seconds_diff, CNT1_M_Seconds_diff;
    public static Int64 CNT_M_Year, CNT1_M_Year;
    public static Int64 CNT_M_get_Year, CNT1_M_get_Year;
    public static Int64 CNT_M_Month, CNT1_M_Month;
    public static Int64 CNT_M_get_Month, CNT1_M_get_Month;
    public static Int64 CNT_M_Day, CNT1_M_Day;
    public static Int64 CNT_M_get_Day, CNT1_M_get_Day;
    public static Int64 CNT_M_Week_day, CNT1_M_Week_day;
    public static Int64 CNT_M_get_Week, CNT1_M_get_Week;
    public static Int64 CNT_M_Hour, CNT1_M_Hour;
    public static Int64 CNT_M_get_Hour, CNT1_M_get_Hour;
    public static Int64 CNT_M_Minute, CNT1_M_Minute;
    public static Int64 CNT_M_get_Minute, CNT1_M_get_Minute;
    public static Int64 CNT_M_Second, CNT1_M_Second;
    public static Int64 CNT_M_get_Second, CNT1_M_get_Second;
    public static Int64 CNT_M_Millisec, CNT1_M_Millisec;
    public static Int64 CNT_M_get_Msec, CNT1_M_get_Msec;
    public static Int64 CNT_M_get_Day_of_year, CNT1_M_get_Day_of_year;
    public static Int64 CNT_M_get_Days_in_month, CNT1_M_get_Days_in_month;
    public static Int64 CNT_M_get_as_str, CNT1_M_get_as_str;
    public static Int64 CNT_M_Format, CNT1_M_Format;
    public static Int64 CNT_M_Format_Line555__57, CNT1_M_Format_Line555__57;
    public static Int64 CNT_M_Format_Line558__58, CNT1_M_Format_Line558__58;
    public static Int64 CNT_M_Format_Line560__59, CNT1_M_Format_Line560__59;
    public static Int64 CNT_M_Format_Line561__60, CNT1_M_Format_Line561__60;
    public static Int64 CNT_M_Format_Line564__61, CNT1_M_Format_Line564__61;
    public static Int64 CNT_M_Format_Line565__62, CNT1_M_Format_Line565__62;
    public static Int64 CNT_M_Format_Line567__63, CNT1_M_Format_Line567__63;
    public static Int64 CNT_M_Format_Line570__64, CNT1_M_Format_Line570__64;
    public static Int64 CNT_M_Format_Line572__65, CNT1_M_Format_Line572__65;
    public static Int64 CNT_M_Format_Line573__66, CNT1_M_Format_Line573__66;
    public static Int64 CNT_M_Format_Line574__67, CNT1_M_Format_Line574__67;
    public static Int64 CNT_M_Format_Line576__68, CNT1_M_Format_Line576__68;
    public static Int64 CNT_M_Format_Line577__69, CNT1_M_Format_Line577__69;
    public static Int64 CNT_M_Format_Line578__70, CNT1_M_Format_Line578__70;
    public static Int64 CNT_M_Format_Line581__71, CNT1_M_Format_Line581__71;
    public static Int64 CNT_M_Format_Line582__72, CNT1_M_Format_Line582__72;
    public static Int64 CNT_M_Format_Line584__73, CNT1_M_Format_Line584__73;
    public static Int64 CNT_M_Format_Line585__74, CNT1_M_Format_Line585__74;
    public static Int64 CNT_M_Format_Line587__75, CNT1_M_Format_Line587__75;
    public static Int64 CNT_M_Format_Line588__76, CNT1_M_Format_Line588__76;
    public static Int64 CNT_M_Format_Line589__77, CNT1_M_Format_Line589__77;
    public static Int64 CNT_M_Format_Line592__78, CNT1_M_Format_Line592__78;
    public static Int64 CNT_M_Format_Line593__79, CNT1_M_Format_Line593__79;
    public static Int64 CNT_M_Format_Line594__80, CNT1_M_Format_Line594__80;
    public static Int64 CNT_M_Format_Line595__81, CNT1_M_Format_Line595__81;
    public static Int64 CNT_M_Format_Line596__82, CNT1_M_Format_Line596__82;
    public static Int64 CNT_M_Format_Line598__83, CNT1_M_Format_Line598__83;
    public static Int64 CNT_M_Format_Line602__84, CNT1_M_Format_Line602__84;
    public static Int64 CNT_M_Format_Line603__85, CNT1_M_Format_Line603__85;
    public static Int64 CNT_M_Format_Line604__86, CNT1_M_Format_Line604__86;
    public static Int64 CNT_M_Format_Line605__87, CNT1_M_Format_Line605__87;
    public static Int64 CNT_M_Format_Line606__88, CNT1_M_Format_Line606__88;
    public static Int64 CNT_M_Format_Line608__89, CNT1_M_Format_Line608__89;
    public static Int64 CNT_M_Format_Line609__90, CNT1_M_Format_Line609__90;
    public static Int64 CNT_M_Format_Line610__91, CNT1_M_Format_Line610__91;
    public static Int64 CNT_M_Format_Line611__92, CNT1_M_Format_Line611__92;
    public static Int64 CNT_M_Format_Line613__93, CNT1_M_Format_Line613__93;
    public static Int64 CNT_M_Format_Line617__94, CNT1_M_Format_Line617__94;
    public static Int64 CNT_M_Format_Line618__95, CNT1_M_Format_Line618__95;
    public static Int64 CNT_M_Format_Line619__96, CNT1_M_Format_Line619__96;
    public static Int64 CNT_M_Format_Line620__97, CNT1_M_Format_Line620__97;
    public static Int64 CNT_M_Format_Line621__98, CNT1_M_Format_Line621__98;
    public static Int64 CNT_M_Format_Line623__99, CNT1_M_Format_Line623__99;
    public static Int64 CNT_M_Format_Line624__100, CNT1_M_Format_Line624__100;
    public static Int64 CNT_M_Format_Line625__101, CNT1_M_Format_Line625__101;
    public static Int64 CNT_M_Format_Line626__102, CNT1_M_Format_Line626__102;
    public static Int64 CNT_M_Format_Line628__103, CNT1_M_Format_Line628__103;
    public static Int64 CNT_M_Format_Line629__104, CNT1_M_Format_Line629__104;
    public static Int64 CNT_M_Format_Line630__105, CNT1_M_Format_Line630__105;
    public static Int64 CNT_M_Format_Line631__106, CNT1_M_Format_Line631__106;
    public static Int64 CNT_M_Format_Line633__107, CNT1_M_Format_Line633__107;
    public static Int64 CNT_M_Format_Line637__108, CNT1_M_Format_Line637__108;
    public static Int64 CNT_M_Format_Line639__109, CNT1_M_Format_Line639__109;
    public static Int64 CNT_M_Format_Line643__110, CNT1_M_Format_Line643__110;
    public static Int64 CNT_M_Format_Line644__111, CNT1_M_Format_Line644__111;
    public static Int64 CNT_M_Format_Line646__112, CNT1_M_Format_Line646__112;
    public static Int64 CNT_M_Format_Line647__113, CNT1_M_Format_Line647__113;
    public static Int64 CNT_M_Format_Line648__114, CNT1_M_Format_Line648__114;
    public static Int64 CNT_M_Format_Line649__115, CNT1_M_Format_Line649__115;
    public static Int64 CNT_M_Format_Line651__116, CNT1_M_Format_Line651__116;
    public static Int64 CNT_M_Format_Line652__117, CNT1_M_Format_Line652__117;
    public static Int64 CNT_M_Format_Line653__118, CNT1_M_Format_Line653__118;
    public static Int64 CNT_M_Format_Line654__119, CNT1_M_Format_Line654__119;
    public static Int64 CNT_M_Format_Line656__120, CNT1_M_Format_Line656__120;
    public static Int64 CNT_M_Format_Line657__121, CNT1_M_Format_Line657__121;
    public static Int64 CNT_M_Format_Line658__122, CNT1_M_Format_Line658__122;
    public static Int64 CNT_M_Format_Line659__123, CNT1_M_Format_Line659__123;
    public static Int64 CNT_M_Format_Line660__124, CNT1_M_Format_Line660__124;
    public static Int64 CNT_M_leading_z, CNT1_M_leading_z;
    public static Int64 CNT_M_leading_z_Line667__125, CNT1_M_leading_z_Line667__125;
    public static Int64 CNT_M_leading_z_Line669__126, CNT1_M_leading_z_Line669__126;
    public static Int64 CNT_M_scanned, CNT1_M_scanned;
    public static Int64 CNT_M_scanned_Line675__127, CNT1_M_scanned_Line675__127;
    public static Int64 CNT_M_twelve, CNT1_M_twelve;
    public static Int64 CNT_M_twelve_Line682__128, CNT1_M_twelve_Line682__128;
    public static Int64 CNT_M_half_of_day, CNT1_M_half_of_day;
    public static Int64 CNT_M_half_of_day_Line686__129, CNT1_M_half_of_day_Line686__129;
    public static Int64 CNT_M_uppered_if, CNT1_M_uppered_if;
    public static Int64 CNT_M_uppered_if_Line692__130, CNT1_M_uppered_if_Line692__130;
    public static Int64 CNT_M_Month_names, CNT1_M_Month_names;
    public static Int64 CNT_M_Weekday_2, CNT1_M_Weekday_2;
    public static Int64 CNT_M_Weekday_2_Line719__131, CNT1_M_Weekday_2_Line719__131;
    public static Int64 CNT_M_Weekday_2_Line720__132, CNT1_M_Weekday_2_Line720__132;
    public static Int64 CNT_M_Weekday_2_Line721__133, CNT1_M_Weekday_2_Line721__133;
    public static Int64 CNT_M_Weekday_2_Line722__134, CNT1_M_Weekday_2_Line722__134;
    public static Int64 CNT_M_Weekday_2_Line723__135, CNT1_M_Weekday_2_Line723__135;
    public static Int64 CNT_M_Weekday_2_Line724__136, CNT1_M_Weekday_2_Line724__136;
    public static Int64 CNT_M_Weekday_2_Line725__137, CNT1_M_Weekday_2_Line725__137;
    public static Int64 CNT_M_Weekday_name, CNT1_M_Weekday_name;
    
    /// <summary>
    /// Reads the millisecond value of a date-time reference. X_V.Obj is cast to St_date_time, so a
    /// reference to any other object type throws InvalidCastException. The value is read from Obj,
    /// while builders write through Obj.write; for objects from New both are the same object,
    /// because New sets write to itself.
    /// </summary>
    public static Double  M_DT( AL4.Ref_obj X_V)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_DT, ref CNT1_M_DT);
      Int64 CNT_l = CNT_M_DT;
      Double RESULT = 0;

      try
      {
        RESULT = ((St_date_time) X_V.Obj).f_dt;
			  return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_DT, ref CNT1_M_DT);
      }
    }


    /// <summary>
    /// Wraps a raw millisecond value in a new St_date_time without changing it, so M_Date_time(
    /// M_DT( x)) gives an equal but separate object.
    /// </summary>
    public static  AL4.Ref_obj  M_Date_time( Double X_DT)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Date_time, ref CNT1_M_Date_time);
      Int64 CNT_l = CNT_M_Date_time;
      AL4.Ref_obj RESULT = St_date_time.New();

      try
      {
        // RESULT is rebound by Object_assign_hard to a second fresh St_date_time, and f_dt is
        // written through that object's write reference, which New pointed at the object itself.
        AL4.AL4_object.Object_assign_hard( ref RESULT, St_date_time.New().Obj);
        ((St_date_time) RESULT.Obj.write).f_dt = X_DT;
			  return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Date_time, ref CNT1_M_Date_time);
      }
    }


    /// <summary>
    /// Builds a date-time at midnight of the given calendar day. An impossible date such as month
    /// 13 does not throw here: M_get_Date reports it and yields 0, so the result holds the zero
    /// point of the OLE Automation scale.
    /// </summary>
    public static  AL4.Ref_obj  M_Date( Int32 X_Year, Int32 X_Month, Int32 X_Day)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Date, ref CNT1_M_Date);
      Int64 CNT_l = CNT_M_Date;
      AL4.Ref_obj RESULT = St_date_time.New();
      Double dt = 0;

      try
      {
        dt = M_get_Date( X_Year, X_Month, X_Day);
        AL4.AL4_object.Object_assign_hard( ref RESULT, St_date_time.New().Obj);
        ((St_date_time) RESULT.Obj.write).f_dt = dt;
			  return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Date, ref CNT1_M_Date);
      }
    }


    /// <summary>
    /// Returns the day's start in milliseconds: ToOADate gives a whole number of days for a
    /// DateTime with no time part, and 24 * 3600000 = 86,400,000 turns days into milliseconds.
    /// </summary>
    public static Double  M_get_Date( Int32 X_Year, Int32 X_Month, Int32 X_Day)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Date, ref CNT1_M_get_Date);
      Int64 CNT_l = CNT_M_get_Date;
      Double RESULT = 0;
      DateTime dt;

      try
      {
        try
        {
          // The DateTime constructor throws ArgumentOutOfRangeException for combinations such as
          // day 31 in a 30-day month; the catch hands it to Any_exception and RESULT stays 0,
          // which is then returned.
          dt = new DateTime( X_Year, X_Month, X_Day);
          RESULT = dt.ToOADate() * 24 * 3600000;
        }
        catch( Exception E) 
        {
          AL4.AL4_system.Any_exception( E);
        }
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Date, ref CNT1_M_get_Date);
      }
    }

    /// <summary>
    /// Current local time in milliseconds; it follows the machine's time zone, unlike M_get_UTC.
    /// </summary>
    public static Double  M_get_Now()
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Now, ref CNT1_M_get_Now);
      Int64 CNT_l = CNT_M_get_Now;
      Double RESULT = 0;

      try
      {
        RESULT = DateTime.Now.ToOADate() * 24 * 3600000;
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Now, ref CNT1_M_get_Now);
      }
    }

    /// <summary>
    /// Current UTC time on the same millisecond scale, so the difference between this and M_get_Now
    /// is the local time-zone offset in milliseconds, up to the short gap between the two clock
    /// reads.
    /// </summary>
    public static Double  M_get_UTC()
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_UTC, ref CNT1_M_get_UTC);
      Int64 CNT_l = CNT_M_get_UTC;
      Double RESULT = 0;

      try
      {
        RESULT = System.DateTime.UtcNow.ToOADate() * 24 * 3600000;
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_UTC, ref CNT1_M_get_UTC);
      }
    }
  
    /// <summary>
    /// Shifts a moment by whole hours and returns a new structure; the source is left unchanged.
    /// X_Hours * 3600000 is computed in Double before being added to the moment.
    /// </summary>
    public static  AL4.Ref_obj  M_Add_hours( AL4.Ref_obj X_DT_source, Int32 X_Hours)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Add_hours, ref CNT1_M_Add_hours);
      Int64 CNT_l = CNT_M_Add_hours;
      AL4.Ref_obj RESULT = St_date_time.New();
      Double dt = 0;
      
      try
      {
        // For X_Hours = -3 the shift is -10,800,000 ms and then 0.25 ms is added; that quarter
        // millisecond stays in f_dt and is seen by M_Milliseconds_diff, M_Seconds_diff and
        // M_Compare.
        dt = M_DT( X_DT_source) + (Double) X_Hours * 3600000 + 0.25; // 0.25 for rounding
        AL4.AL4_object.Object_assign_hard( ref RESULT, St_date_time.New().Obj);
        ((St_date_time) RESULT.Obj.write).f_dt = dt;     
			  return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Add_hours, ref CNT1_M_Add_hours);
      }
    }


    /// <summary>
    /// Shifts by X_M minutes of 60,000 ms each into a new St_date_time, leaving the source
    /// unchanged; no 0.25 is added here, so X_M = 90 adds exactly 5,400,000.
    /// </summary>
    public static  AL4.Ref_obj  M_Add_minutes( AL4.Ref_obj X_DT_source, Int32 X_M)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Add_minutes, ref CNT1_M_Add_minutes);
      Int64 CNT_l = CNT_M_Add_minutes;
      AL4.Ref_obj RESULT = St_date_time.New();
      Double dt = 0;
      
      try
      {
        dt = M_DT( X_DT_source) + (Double) X_M * 60000;
        AL4.AL4_object.Object_assign_hard( ref RESULT, St_date_time.New().Obj);
        ((St_date_time) RESULT.Obj.write).f_dt = dt;      
			  return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Add_minutes, ref CNT1_M_Add_minutes);
      }
    }


    /// <summary>
    /// Shifts by X_S seconds of 1,000 ms each into a new St_date_time, so X_S = -45 subtracts
    /// 45,000; X_S is cast to Double before the multiplication, so large counts do not overflow
    /// Int32.
    /// </summary>
    public static  AL4.Ref_obj  M_Add_seconds( AL4.Ref_obj X_DT_source, Int32 X_S)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Add_seconds, ref CNT1_M_Add_seconds);
      Int64 CNT_l = CNT_M_Add_seconds;
      AL4.Ref_obj RESULT = St_date_time.New();
      Double dt = 0;
      
      try
      {
        dt = M_DT( X_DT_source) +  (Double) X_S * 1000;
        AL4.AL4_object.Object_assign_hard( ref RESULT, St_date_time.New().Obj);
        ((St_date_time) RESULT.Obj.write).f_dt = dt;
			  return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Add_seconds, ref CNT1_M_Add_seconds);
      }
    }


    /// <summary>
    /// Returns A minus B in seconds as a Double, keeping fractions: a gap of 1,500 ms gives 1.5,
    /// and a negative result means A is earlier. The divisor is the constant 1000, so Safe_div
    /// never sees a zero divisor here.
    /// </summary>
    public static Double  M_Seconds_diff( AL4.Ref_obj X_A, AL4.Ref_obj X_B)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Seconds_diff, ref CNT1_M_Seconds_diff);
      Int64 CNT_l = CNT_M_Seconds_diff;
      Double RESULT = 0;
      
      try
      {
        RESULT = AL4.AL4_system.Safe_div( M_DT( X_A) - M_DT( X_B), 1000);
			  return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Seconds_diff, ref CNT1_M_Seconds_diff);
      }
    }


    /// <summary>
    /// A new date-time holding the current local time.
    /// </summary>
    public static  AL4.Ref_obj  M_Now()
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Now, ref CNT1_M_Now);
      try
      {
        // Builds the result from the local clock reading of M_get_Now, so two calls in a row can
        // differ by the elapsed milliseconds.
        return M_Date_time( M_get_Now());
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Now, ref CNT1_M_Now);
      }
    }
    public static Int64 CNT_M_Now, CNT1_M_Now;


    /// <summary>
    /// Returns A minus B in milliseconds, positive when A is later.
    /// </summary>
    public static Double  M_Milliseconds_diff( AL4.Ref_obj X_A, AL4.Ref_obj X_B)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Milliseconds_diff, ref CNT1_M_Milliseconds_diff);
      try
      {
        // Raw difference of the two f_dt values with no rounding: moments two seconds apart give
        // 2000, plus any quarter milliseconds added by M_Add_hours.
        return M_DT( X_A) - M_DT( X_B);
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Milliseconds_diff, ref CNT1_M_Milliseconds_diff);
      }
    }
    public static Int64 CNT_M_Milliseconds_diff, CNT1_M_Milliseconds_diff;


    /// <summary>
    /// -1, 0 or 1 as A is earlier than, the same as or later than B.
    /// </summary>
    public static Int32  M_Compare( AL4.Ref_obj X_A, AL4.Ref_obj X_B)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Compare, ref CNT1_M_Compare);
      try
      {
        // Double.CompareTo sorts NaN before every number, so a NaN f_dt compares as earlier than
        // any real moment.
        return M_DT( X_A).CompareTo( M_DT( X_B));
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Compare, ref CNT1_M_Compare);
      }
    }
    public static Int64 CNT_M_Compare, CNT1_M_Compare;


    /// <summary>
    /// Calendar year of a stored moment, passing its f_dt to M_get_Year.
    /// </summary>
    public static Int32 M_Year( AL4.Ref_obj X_DT)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Year, ref CNT1_M_Year);
      Int64 CNT_l = CNT_M_Year;
      Int32 RESULT = 0;

      try
      {
        RESULT = M_get_Year( M_DT( X_DT));
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Year, ref CNT1_M_Year);
      }
    }


    /// <summary>
    /// Dividing by 24 and 3,600,000 reverses the scaling used when the value was stored, giving OLE
    /// Automation days for DateTime.FromOADate; a value outside the range FromOADate accepts makes
    /// it throw ArgumentException, which is not caught here.
    /// </summary>
    public static Int32 M_get_Year( Double X_D)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Year, ref CNT1_M_get_Year);
      Int64 CNT_l = CNT_M_get_Year;
      Int32 RESULT = 0;

      try
      {
        RESULT = DateTime.FromOADate( X_D / 24 / 3600000).Year;
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Year, ref CNT1_M_get_Year);
      }
    }


    /// <summary>
    /// Month number 1 to 12; M_Format subtracts 1 from it to index colon word lists, and passes it
    /// unchanged to M_Month_names.
    /// </summary>
    public static Int32 M_Month( AL4.Ref_obj X_DT)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Month, ref CNT1_M_Month);
      Int64 CNT_l = CNT_M_Month;
      Int32 RESULT = 0;

      try
      {
        RESULT = M_get_Month( M_DT( X_DT));
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Month, ref CNT1_M_Month);
      }
    }


    /// <summary>
    /// Same conversion as M_get_Year, returning the Month component.
    /// </summary>
    public static Int32 M_get_Month( Double X_D)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Month, ref CNT1_M_get_Month);
      Int64 CNT_l = CNT_M_get_Month;
      Int32 RESULT = 0;

      try
      {
        RESULT = DateTime.FromOADate( X_D / 24 / 3600000).Month;
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Month, ref CNT1_M_get_Month);
      }
    }


    /// <summary>
    /// Day of the month of a stored moment, passing its f_dt to M_get_Day.
    /// </summary>
    public static Int32 M_Day( AL4.Ref_obj X_DT)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Day, ref CNT1_M_Day);
      Int64 CNT_l = CNT_M_Day;
      Int32 RESULT = 0;

      try
      {
        RESULT = M_get_Day( M_DT( X_DT));
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Day, ref CNT1_M_Day);
      }
    }


    /// <summary>
    /// Day of the month, 1 to 31, from the same FromOADate conversion.
    /// </summary>
    public static Int32 M_get_Day( Double X_D)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Day, ref CNT1_M_get_Day);
      Int64 CNT_l = CNT_M_get_Day;
      Int32 RESULT = 0;

      try
      {
        RESULT = DateTime.FromOADate( X_D / 24 / 3600000).Day;
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Day, ref CNT1_M_get_Day);
      }
    }


    /// <summary>
    /// Weekday of a stored moment as a Byte, 0 for Sunday through 6 for Saturday; M_Weekday_2,
    /// M_Weekday_name and Names_E_day all use this order.
    /// </summary>
    public static Byte  M_Week_day( AL4.Ref_obj X_DT)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Week_day, ref CNT1_M_Week_day);
      Int64 CNT_l = CNT_M_Week_day;
      Byte RESULT = 0;

      try
      {
        RESULT = M_get_Week( M_DT( X_DT));
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Week_day, ref CNT1_M_Week_day);
      }
    }


    /// <summary>
    /// DateTime.DayOfWeek runs from Sunday = 0 to Saturday = 6, so the cast to Byte keeps those
    /// numbers.
    /// </summary>
    public static  Byte M_get_Week( Double X_D)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Week, ref CNT1_M_get_Week);
      Int64 CNT_l = CNT_M_get_Week;
      Byte RESULT = 0;

      try
      {
        RESULT = (Byte) DateTime.FromOADate( X_D / 24 / 3600000).DayOfWeek;
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Week, ref CNT1_M_get_Week);
      }
    }


    /// <summary>
    /// Hour on the 24-hour clock, 0 to 23; M_twelve and M_half_of_day derive the 12-hour forms from
    /// it.
    /// </summary>
    public static Int32 M_Hour( AL4.Ref_obj X_DT)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Hour, ref CNT1_M_Hour);
      Int64 CNT_l = CNT_M_Hour;
      Int32 RESULT = 0;

      try
      {
        RESULT = M_get_Hour( M_DT( X_DT));
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Hour, ref CNT1_M_Hour);
      }
    }


    /// <summary>
    /// Same FromOADate conversion, returning the Hour component.
    /// </summary>
    public static  Int32 M_get_Hour( Double X_D)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Hour, ref CNT1_M_get_Hour);
      Int64 CNT_l = CNT_M_get_Hour;
      Int32 RESULT = 0;

      try
      {
        RESULT = DateTime.FromOADate( X_D / 24 / 3600000).Hour;
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Hour, ref CNT1_M_get_Hour);
      }
    }


    /// <summary>
    /// Minute of a stored moment, passing its f_dt to M_get_Minute.
    /// </summary>
    public static Int32 M_Minute( AL4.Ref_obj X_DT)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Minute, ref CNT1_M_Minute);
      Int64 CNT_l = CNT_M_Minute;
      Int32 RESULT = 0;

      try
      {
        RESULT = M_get_Minute( M_DT( X_DT));
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Minute, ref CNT1_M_Minute);
      }
    }


    /// <summary>
    /// Minute 0 to 59 from the same FromOADate conversion.
    /// </summary>
    public static  Int32 M_get_Minute( Double X_D)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Minute, ref CNT1_M_get_Minute);
      Int64 CNT_l = CNT_M_get_Minute;
      Int32 RESULT = 0;

      try
      {
        RESULT = DateTime.FromOADate( X_D / 24 / 3600000).Minute;
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Minute, ref CNT1_M_get_Minute);
      }
    }


    /// <summary>
    /// Second of a stored moment, passing its f_dt to M_get_Second.
    /// </summary>
    public static Int32 M_Second( AL4.Ref_obj X_DT)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Second, ref CNT1_M_Second);
      Int64 CNT_l = CNT_M_Second;
      Int32 RESULT = 0;

      try
      {
        RESULT = M_get_Second( M_DT( X_DT));
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Second, ref CNT1_M_Second);
      }
    }


    /// <summary>
    /// Second 0 to 59 from the same FromOADate conversion.
    /// </summary>
    public static Int32 M_get_Second( Double X_D)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Second, ref CNT1_M_get_Second);
      Int64 CNT_l = CNT_M_get_Second;
      Int32 RESULT = 0;

      try
      {
        RESULT = DateTime.FromOADate( X_D / 24 / 3600000).Second;
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Second, ref CNT1_M_get_Second);
      }
    }


    /// <summary>
    /// Millisecond part, 0 to 999, of a stored moment, passing its f_dt to M_get_Msec.
    /// </summary>
    public static Int32 M_Millisec( AL4.Ref_obj X_DT)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Millisec, ref CNT1_M_Millisec);
      Int64 CNT_l = CNT_M_Millisec;
      Int32 RESULT = 0;

      try
      {
        RESULT = M_get_Msec( M_DT( X_DT));
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Millisec, ref CNT1_M_Millisec);
      }
    }


    /// <summary>
    /// DateTime.FromOADate keeps only whole milliseconds, so a quarter millisecond added by
    /// M_Add_hours does not appear in this result.
    /// </summary>
    public static Int32 M_get_Msec( Double X_D)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Msec, ref CNT1_M_get_Msec);
      Int64 CNT_l = CNT_M_get_Msec;
      Int32 RESULT = 0;

      try
      {
        RESULT = DateTime.FromOADate( X_D / 24 / 3600000).Millisecond;
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Msec, ref CNT1_M_get_Msec);
      }
    }


    /// <summary>
    /// Day of the year, 1 to 366, from DateTime.DayOfYear; the 1st of the second month gives 32.
    /// </summary>
    public static Int32 M_get_Day_of_year( Double X_D)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Day_of_year, ref CNT1_M_get_Day_of_year);
      Int64 CNT_l = CNT_M_get_Day_of_year;
      Int32 RESULT = 0;

      try
      {
        RESULT = DateTime.FromOADate( X_D / 24 / 3600000).DayOfYear;
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Day_of_year, ref CNT1_M_get_Day_of_year);
      }
    }


    /// <summary>
    /// Length of the month that holds the moment, from DateTime.DaysInMonth on its year and month;
    /// any moment in February of a leap year gives 29.
    /// </summary>
    public static Int32 M_get_Days_in_month( Double X_D)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_Days_in_month, ref CNT1_M_get_Days_in_month);
      Int64 CNT_l = CNT_M_get_Days_in_month;
      Int32 RESULT = 0;
      DateTime dt;

      try
      {
        dt = DateTime.FromOADate( X_D / 24 / 3600000);
        RESULT = DateTime.DaysInMonth( dt.Year, dt.Month);
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_Days_in_month, ref CNT1_M_get_Days_in_month);
      }
    }

    /// <summary>
    /// Uses DateTime.ToString() with no format, so the layout follows the current culture of the
    /// running thread.
    /// </summary>
    public static String M_get_as_str( Double X_D)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_get_as_str, ref CNT1_M_get_as_str);
      Int64 CNT_l = CNT_M_get_as_str;
      String RESULT = "";

      try
      {
        RESULT = DateTime.FromOADate( X_D / 24 / 3600000).ToString();
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_get_as_str, ref CNT1_M_get_as_str);
      }
    }


    /// <summary>
    /// Formats a date with a custom pattern. Only text inside square brackets is read as pattern
    /// letters; everything outside is copied as is. Inside brackets, a run of equal letters is
    /// handled once, at its last letter, with dblcs holding the run length. For example,
    /// "[DD.MM.YYYY]" gives "05.03.2024"-style output, and "[YY]" gives the year modulo 100. "R"
    /// after Y or M asks for Roman numerals. "M:", "W:" or "a:" followed by colon-separated words
    /// picks one word from them, up to the closing bracket. An OutOfMemoryException is reported; it
    /// is rethrown when Recursion_counter is above 1, otherwise an empty string is returned.
    /// </summary>
    public static String M_Format( AL4.Ref_obj X_DT, String X_F)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Format, ref CNT1_M_Format);
      Int64 CNT_l = CNT_M_Format;
      // idblank is true while inside square brackets; bluepart becomes true once a colon word list
      // has been emitted, and makes the rest of that bracket be skipped up to its closing ']'.
      Boolean idblank = false, bluepart = false;
			// dblcs holds the length of the current run of equal letters; z1_ walks the pattern
			// forward and z2_ walks backward from it to count the run.
			Int32 dblcs = 0, z1_ = 0, i_ = 0, z2_ = 0, i2_ = 0;
      String f = "";

      try
      {
        CNT1_M_Format_Line555__57 = 0;
        AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line555__57, ref CNT1_M_Format_Line555__57);
      // Visits each character of X_F once, left to right; i_ equals the length, because the - 1
      // and + 1 cancel.
      for( z1_ = 0, i_ = X_F.Length - 1 + 1; z1_ < i_; z1_ ++)
      {
        // Each pass decrements the shared global_activity_counter and calls check_long_operation
        // once it falls below zero, as the other loops in this class also do.
        if( (--AL4.AL4_system.global_activity_counter) < 0) 
        {
          AL4.AL4_system.check_long_operation();
        }
      
        AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line558__58, ref CNT1_M_Format_Line558__58);
        Int32 i1__ = -1;
            // The appended space gives the switch a character even when Single_symbol returns an
            // empty string; the Equals test then checks the real symbol, so that padding space
            // never counts as '[' or ']'.
            switch( (AL4.AL4_system.Single_symbol( X_F, z1_)+' ') [0])
            {
              case '[':
                if( "[".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                {
                 i1__=0; 
                }
                break;
              case ']':
                if( "]".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                {
                 i1__=1; 
                }
                break;
            }
            switch( i1__)
            {
						  // '[' switches to pattern mode; a second '[' inside brackets is emitted
						  // literally, so "[[]" prints "[".
						  case 0:
                AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line560__59, ref CNT1_M_Format_Line560__59);
					      if( idblank) 
                {
                  AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line561__60, ref CNT1_M_Format_Line561__60);
					        f += "[" ;
                  AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line561__60, ref CNT1_M_Format_Line561__60);
                }
						    idblank = true;
                continue;
						  // ']' inside brackets closes them and clears bluepart; outside brackets
						  // a stray ']' is copied to the output.
						  case 1:
                AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line564__61, ref CNT1_M_Format_Line564__61);
					      if( idblank) 
                {
                  AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line565__62, ref CNT1_M_Format_Line565__62);
					        idblank = false;
					        bluepart = false;
                  AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line565__62, ref CNT1_M_Format_Line565__62);
                }
                else 
                {
                  AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line567__63, ref CNT1_M_Format_Line567__63);
					        f += "]" ;
                  AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line567__63, ref CNT1_M_Format_Line567__63);
                }
						    continue;
            }
          

          // Outside brackets every character other than the brackets is copied as is.
          if( !idblank) 
          {
            AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line570__64, ref CNT1_M_Format_Line570__64);
            f += AL4.AL4_system.Single_symbol( X_F, z1_);
          }
          else
          {
            CNT1_M_Format_Line572__65 = 0;
            AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line572__65, ref CNT1_M_Format_Line572__65);
            // After M:, W: or a: has emitted its chosen word, the rest of the list is dropped
            // character by character until the closing ']' resets bluepart.
            if( bluepart) 
            {
              if( AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line573__66, ref CNT1_M_Format_Line573__66) == 0) 
              { 
              } // end if
            } // end then
            else
            {
              // A letter followed by the same letter is skipped, so only the last letter of a run
              // is handled and "DD" produces one value, not two.
              if( AL4.AL4_system.Single_symbol( X_F, z1_).Equals( AL4.AL4_system.Single_symbol( X_F, z1_ + 1)))
              {
                if( AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line574__67, ref CNT1_M_Format_Line574__67) == 0) 
                { 
                } // end if
              } // end then
              else 
              {
                // Counts the run backward from the current letter and stops at the first different
                // character, so in "[DD.MM]" the second M gives dblcs = 2; the opening '[' never
                // belongs to a run, so counting never goes past it.
                dblcs = 1;
			          for( z2_ = z1_ - 1,  i2_ = 0 - 1; z2_ > i2_; z2_ --)
			          {
                  if( (--AL4.AL4_system.global_activity_counter) < 0) 
                  {
                    AL4.AL4_system.check_long_operation();
                  }
          
                  AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line576__68, ref CNT1_M_Format_Line576__68);
                  if( AL4.AL4_system.Single_symbol( X_F, z1_).Equals( AL4.AL4_system.Single_symbol( X_F, z2_)))
                  { 
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line577__69, ref CNT1_M_Format_Line577__69);
					          dblcs ++;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line577__69, ref CNT1_M_Format_Line577__69);
					        } // end then
					        else
                  { 
                    // Both paths leave the loop; the inc_cnt result only decides which break is
                    // taken.
                    if( AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line578__70, ref CNT1_M_Format_Line578__70) != 0) 
                    { 
                      break; 
                    } // end if
                    ; break;
                  } // end else
                  AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line576__68, ref CNT1_M_Format_Line576__68);
			          } // end for
			          i1__ = -1;
                // Same padded switch as above, mapping the run's letter to a case: separators to
                // 0, R to 1, Y to 2 and so on, with 'a' and 'A' both mapped to 8; any other
                // character keeps -1 and reaches the default branch.
                switch( (AL4.AL4_system.Single_symbol( X_F, z1_)+' ') [0])
                {
                  case ' ':
                    if( " ".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=0; 
                    }
                    break;
                  case ':':
                    if( ":".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=0; 
                    }
                    break;
                  case '.':
                    if( ".".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=0; 
                    }
                    break;
                  case 'R':
                    if( "R".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=1; 
                    }
                    break;
                  case 'Y':
                    if( "Y".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=2; 
                    }
                    break;
                  case 'M':
                    if( "M".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=3; 
                    }
                    break;
                  case 'D':
                    if( "D".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=4; 
                    }
                    break;
                  case 'W':
                    if( "W".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=5; 
                    }
                    break;
                  case 'H':
                    if( "H".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=6; 
                    }
                    break;
                  case 'h':
                    if( "h".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=7; 
                    }
                    break;
                  case 'a':
                    if( "a".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=8; 
                    }
                    break;
                  case 'A':
                    if( "A".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=8; 
                    }
                    break;
                  case 'm':
                    if( "m".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=9; 
                    }
                    break;
                  case 's':
                    if( "s".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=10; 
                    }
                    break;
                  case 'n':
                    if( "n".Equals( AL4.AL4_system.Single_symbol( X_F, z1_)))
                    {
                     i1__=11; 
                    }
                    break;
                }
                switch( i1__)
                {
						      // Space, ':' and '.' are copied once per run, so "[DD  MM]" with two
						      // spaces prints a single space between day and month.
						      case 0:
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line581__71, ref CNT1_M_Format_Line581__71);
                    CNT1_M_Format_Line582__72 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line582__72, ref CNT1_M_Format_Line582__72);
                    f += AL4.AL4_system.Single_symbol( X_F, z1_);
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line581__71, ref CNT1_M_Format_Line581__71);
                    break;
                  // 'R' prints nothing; it is only read as a marker by the Y and M cases, which
                  // look one character ahead, so "[YR]" prints the Roman year once and the R
                  // itself adds nothing.
                  case 1:
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line584__73, ref CNT1_M_Format_Line584__73);
                    CNT1_M_Format_Line585__74 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line585__74, ref CNT1_M_Format_Line585__74);
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line584__73, ref CNT1_M_Format_Line584__73);
                    break;
                  case 2:
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line587__75, ref CNT1_M_Format_Line587__75);
                    CNT1_M_Format_Line588__76 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line588__76, ref CNT1_M_Format_Line588__76);
						        // YR gives the year through C_Mathematics.M_Rome, and continue
						        // skips the rest of this case; in "[YYR]" the first Y is skipped
						        // as part of the run, so the R is still seen after the last Y.
						        if( "R".Equals( AL4.AL4_system.Single_symbol( X_F, z1_ + 1)))
                    {
							        AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line589__77, ref CNT1_M_Format_Line589__77);
							        f += C_Mathematics.M_Rome( M_Year( X_DT)) ;
							        continue;
						        } // end then
						        // YY gives the year modulo 100 through Str, without the
						        // M_leading_z padding the MM and DD branches use; any other run
						        // length, including Y and YYYY, gives the full year.
						        if( dblcs == 2) 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line592__78, ref CNT1_M_Format_Line592__78);
                      f += AL4.AL4_system.Str( AL4.AL4_system.Safe_rest( M_Year( X_DT), 100)) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line592__78, ref CNT1_M_Format_Line592__78); 
                    } // end then
                    else 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line593__79, ref CNT1_M_Format_Line593__79);
                      f += AL4.AL4_system.Str( M_Year( X_DT)) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line593__79, ref CNT1_M_Format_Line593__79); 
                    } // end else
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line587__75, ref CNT1_M_Format_Line587__75);
                    break;
                  case 3:
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line594__80, ref CNT1_M_Format_Line594__80);
                    CNT1_M_Format_Line595__81 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line595__81, ref CNT1_M_Format_Line595__81);
						        // MR gives the month number through C_Mathematics.M_Rome and skips
						        // the rest of this case.
						        if( "R".Equals( AL4.AL4_system.Single_symbol( X_F, z1_ + 1)))
						          {
							          AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line596__82, ref CNT1_M_Format_Line596__82);
							          f += C_Mathematics.M_Rome( M_Month( X_DT)) ;
							          continue;
						          }
						        // M: picks a word from the colon list after it, which runs to the
						        // next ']'; the search is done on X_F + "]" so a missing bracket
						        // still ends the list. The index is the month minus 1, so
						        // "[M:I:II:III]" in month 3 emits "III", and bluepart then skips
						        // the list text.
						        if( ":".Equals( AL4.AL4_system.Single_symbol( X_F, z1_ + 1)))
						          {
							          AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line598__83, ref CNT1_M_Format_Line598__83);
							          f += M_scanned( AL4.AL4_system.Substring( X_F, z1_ + 2, C_String_functions.M_Find_from( X_F + "]", z1_, "]") - 1), M_Month( X_DT) - 1) ;
							          bluepart = true;
							          continue;
                  } // end then
                // MM gives the month number padded to two digits, so 3 becomes "03"; MMM gives the
                // start of the English month name cut by Substring( …, 0, 2); M, MMMM or longer
                // runs give the full name.
                switch( dblcs)
                {
							      case 2:
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line602__84, ref CNT1_M_Format_Line602__84);
                      f += M_leading_z( AL4.AL4_system.Str( (Int32) M_Month( X_DT)), 2) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line602__84, ref CNT1_M_Format_Line602__84);
                      break;
                    case 3:
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line603__85, ref CNT1_M_Format_Line603__85);
                      f += AL4.AL4_system.Substring( M_Month_names( M_Month( X_DT)), 0, 2) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line603__85, ref CNT1_M_Format_Line603__85);
                      break;
                    default: 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line604__86, ref CNT1_M_Format_Line604__86);
                      f += M_Month_names( M_Month( X_DT)) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line604__86, ref CNT1_M_Format_Line604__86);
                      break;
                } // end switch
                AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line594__80, ref CNT1_M_Format_Line594__80);
                break;
                  case 4:
                    // DD pads the day to two digits, so 7 gives "07"; a single D, or three or
                    // more, prints it bare as "7".
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line605__87, ref CNT1_M_Format_Line605__87);
                    CNT1_M_Format_Line606__88 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line606__88, ref CNT1_M_Format_Line606__88);
                    if( dblcs == 2) 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line608__89, ref CNT1_M_Format_Line608__89);
                      f += M_leading_z( AL4.AL4_system.Str( (Int32) M_Day( X_DT)), 2) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line608__89, ref CNT1_M_Format_Line608__89); 
                    } // end then
                    else 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line609__90, ref CNT1_M_Format_Line609__90);
                      f += AL4.AL4_system.Str( (Int32) M_Day( X_DT)) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line609__90, ref CNT1_M_Format_Line609__90); 
                    } // end else
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line605__87, ref CNT1_M_Format_Line605__87);
                    break;
                  case 5:
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line610__91, ref CNT1_M_Format_Line610__91);
                    CNT1_M_Format_Line611__92 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line611__92, ref CNT1_M_Format_Line611__92);
						        // W: chooses from the colon list by weekday number with Sunday =
						        // 0, so "[W:Su:Mo:Tu:We:Th:Fr:Sa]" on a Monday emits "Mo".
						        if( ":".Equals( AL4.AL4_system.Single_symbol( X_F, z1_ + 1)))
						        {
							        AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line613__93, ref CNT1_M_Format_Line613__93);
							        f += M_scanned( AL4.AL4_system.Substring( X_F, z1_ + 2, C_String_functions.M_Find_from( X_F + "]", z1_, "]") - 1),
							                          AL4.AL4_system.EnumAsInt( M_Week_day( X_DT))) ;
							        bluepart = true;
							        continue;
						        } // end then
                // WW uses the fixed two-letter codes of M_Weekday_2, WWW takes the start of
                // M_Weekday_name, and any other run length prints the full name such as "Monday".
                switch( dblcs)
                {
							      case 2:
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line617__94, ref CNT1_M_Format_Line617__94);
                      f += M_Weekday_2( M_Week_day( X_DT)) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line617__94, ref CNT1_M_Format_Line617__94);
                      break;
                    case 3:
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line618__95, ref CNT1_M_Format_Line618__95);
                      f += AL4.AL4_system.Substring( M_Weekday_name( M_Week_day( X_DT)), 0, 2) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line618__95, ref CNT1_M_Format_Line618__95);
                      break;
                    default: 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line619__96, ref CNT1_M_Format_Line619__96);
                      f += M_Weekday_name( M_Week_day( X_DT)) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line619__96, ref CNT1_M_Format_Line619__96);
                      break;
                } // end switch
                AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line610__91, ref CNT1_M_Format_Line610__91);
                break;
                  case 6:
                    // H is the 24-hour hour; HH pads it, so nine in the morning gives "09".
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line620__97, ref CNT1_M_Format_Line620__97);
                    CNT1_M_Format_Line621__98 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line621__98, ref CNT1_M_Format_Line621__98);
                    if( dblcs == 2) 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line623__99, ref CNT1_M_Format_Line623__99);
                      f += M_leading_z( AL4.AL4_system.Str( (Int32) M_Hour( X_DT)), 2) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line623__99, ref CNT1_M_Format_Line623__99); 
                    } // end then
                    else 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line624__100, ref CNT1_M_Format_Line624__100);
                      f += AL4.AL4_system.Str( (Int32) M_Hour( X_DT)) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line624__100, ref CNT1_M_Format_Line624__100); 
                    } // end else
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line620__97, ref CNT1_M_Format_Line620__97);
                    break;
                  case 7:
                    // h is the 12-hour hour from M_twelve: 13 gives 1 and 12 stays 12, while hour
                    // 0 also stays 0; hh pads the result to two digits.
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line625__101, ref CNT1_M_Format_Line625__101);
                    CNT1_M_Format_Line626__102 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line626__102, ref CNT1_M_Format_Line626__102);
                    if( dblcs == 2) 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line628__103, ref CNT1_M_Format_Line628__103);
                      f += M_leading_z( AL4.AL4_system.Str( (Int32) M_twelve( M_Hour( X_DT))), 2) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line628__103, ref CNT1_M_Format_Line628__103); 
                    } // end then
                    else 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line629__104, ref CNT1_M_Format_Line629__104);
                      f += AL4.AL4_system.Str( (Int32) M_twelve( M_Hour( X_DT))) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line629__104, ref CNT1_M_Format_Line629__104); 
                    } // end else
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line625__101, ref CNT1_M_Format_Line625__101);
                    break;
                  case 8:
						        AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line630__105, ref CNT1_M_Format_Line630__105);
                    CNT1_M_Format_Line631__106 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line631__106, ref CNT1_M_Format_Line631__106);
						        // a: or A: picks from the colon list by M_half_of_day, index 0
						        // before noon and 1 from noon on, and copies the chosen word
						        // without changing its case.
						        if( ":".Equals( AL4.AL4_system.Single_symbol( X_F, z1_ + 1)))
						        {
							        AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line633__107, ref CNT1_M_Format_Line633__107);
							        f += M_scanned( AL4.AL4_system.Substring( X_F, z1_ + 2, C_String_functions.M_Find_from( X_F + "]", z1_, "]") - 1),
							                          (Int32) M_half_of_day( M_Hour( X_DT))) ;
							        bluepart = true;
							        continue;
						        } // end then
						        // A run of exactly four a or A letters uses the dotted list
						        // "a.m.:p.m.", any other length the short "am:pm"; the run's
						        // letter decides upper case, so "[AAAA]" at 15:00 prints "P.M."
						        // and "[a]" at 9:00 prints "am".
						        if( dblcs == 4) 
                    {
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line637__108, ref CNT1_M_Format_Line637__108);
                      f += M_uppered_if( M_scanned( "a.m.:p.m.", (Int32) M_half_of_day( M_Hour( X_DT))),
                                            "A".Equals( AL4.AL4_system.Single_symbol( X_F, z1_))) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line637__108, ref CNT1_M_Format_Line637__108);
                    } // end then
                    else
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line639__109, ref CNT1_M_Format_Line639__109);
                      f += M_uppered_if( M_scanned( "am:pm", (Int32) M_half_of_day( M_Hour( X_DT))),
					                          "A".Equals( AL4.AL4_system.Single_symbol( X_F, z1_))) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line639__109, ref CNT1_M_Format_Line639__109);
                    } // end else
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line630__105, ref CNT1_M_Format_Line630__105);
                    break;
                  // m is the minute; mm pads it to two digits, so 5 gives "05".
                  case 9:
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line643__110, ref CNT1_M_Format_Line643__110);
                    CNT1_M_Format_Line644__111 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line644__111, ref CNT1_M_Format_Line644__111);
                    if( dblcs == 2) 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line646__112, ref CNT1_M_Format_Line646__112);
                      f += M_leading_z( AL4.AL4_system.Str( (Int32) M_Minute( X_DT)), 2) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line646__112, ref CNT1_M_Format_Line646__112); 
                    } // end then
                    else 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line647__113, ref CNT1_M_Format_Line647__113);
                      f += AL4.AL4_system.Str( (Int32) M_Minute( X_DT)) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line647__113, ref CNT1_M_Format_Line647__113); 
                    } // end else
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line643__110, ref CNT1_M_Format_Line643__110);
                    break;
                  // s is the second; ss pads it to two digits, so 5 gives "05".
                  case 10:
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line648__114, ref CNT1_M_Format_Line648__114);
                    CNT1_M_Format_Line649__115 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line649__115, ref CNT1_M_Format_Line649__115);
                    if( dblcs == 2) 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line651__116, ref CNT1_M_Format_Line651__116);
                      f += M_leading_z( AL4.AL4_system.Str( (Int32) M_Second( X_DT)), 2) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line651__116, ref CNT1_M_Format_Line651__116); 
                    } // end then
                    else 
                    { 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line652__117, ref CNT1_M_Format_Line652__117);
                      f += AL4.AL4_system.Str( (Int32) M_Second( X_DT)) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line652__117, ref CNT1_M_Format_Line652__117); 
                    } // end else
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line648__114, ref CNT1_M_Format_Line648__114);
                    break;
                  // nnn pads milliseconds to three digits (7 gives "007"), nn to two (7 gives
                  // "07", while 123 stays "123" because padding never trims), and other run
                  // lengths print the bare number.
                  case 11:
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line653__118, ref CNT1_M_Format_Line653__118);
                    CNT1_M_Format_Line654__119 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line654__119, ref CNT1_M_Format_Line654__119);
                    switch( dblcs)
                    {
							      case 3:
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line656__120, ref CNT1_M_Format_Line656__120);
                      f += M_leading_z( AL4.AL4_system.Str( (Int32) M_Millisec( X_DT)), 3) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line656__120, ref CNT1_M_Format_Line656__120);
                      break;
                    case 2:
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line657__121, ref CNT1_M_Format_Line657__121);
                      f += M_leading_z( AL4.AL4_system.Str( (Int32) M_Millisec( X_DT)), 2) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line657__121, ref CNT1_M_Format_Line657__121);
                      break;
                    default: 
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line658__122, ref CNT1_M_Format_Line658__122);
                      f += AL4.AL4_system.Str( (Int32) M_Millisec( X_DT)) ;
                      AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line658__122, ref CNT1_M_Format_Line658__122);
                      break;
                    } // end switch
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line653__118, ref CNT1_M_Format_Line653__118);
                    break;
                  // Any other character inside brackets is copied once per run, so "[xx]" prints a
                  // single "x".
                  default:
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line659__123, ref CNT1_M_Format_Line659__123);
                    CNT1_M_Format_Line660__124 = 0;
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line660__124, ref CNT1_M_Format_Line660__124);
                    f += AL4.AL4_system.Single_symbol( X_F, z1_);
                    AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line659__123, ref CNT1_M_Format_Line659__123);
                    break;
                }
				        AL4.AL4_system.inc_cnt( ref CNT_M_Format_Line558__58, ref CNT1_M_Format_Line558__58);
              
             } // end if
            }
          } // end if
        } // end for			
        
        // A bracket still open at the end of the pattern just ends the output; an unmatched '['
        // raises no error.
        return f;
      
      
      }
      catch( OutOfMemoryException E) 
      {
        // Only OutOfMemoryException is handled here; any other exception, for example from
        // FromOADate or a null X_F, passes straight to the caller.
        AL4.AL4_system.Any_exception( E);
        if( AL4.AL4_system.Recursion_counter > 1) 
        { 
          throw ; 
        }
        return "";
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Format, ref CNT1_M_Format);
      }
    } // end M_Format


    /// <summary>
    /// Prepends zeros until X_N is X_T characters long; a string already that long or longer is
    /// returned unchanged.
    /// </summary>
    public static String M_leading_z( String X_N, Int32 X_T)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_leading_z, ref CNT1_M_leading_z);
      Int64 CNT_l = CNT_M_leading_z;
      Int32 z1_ = 0, i_ = 0;
			String n = "";

      try
      {
        CNT1_M_leading_z_Line667__125 = 0;
        AL4.AL4_system.inc_cnt( ref CNT_M_leading_z_Line667__125, ref CNT1_M_leading_z_Line667__125);
			  n = X_N;
			  // Runs X_T minus the length of X_N times: for "7" and 2 it goes from 2 while below
			  // 3, once, giving "07"; for "123" and 2 it starts at 4 and never runs.
			  for( z1_ = X_N.Length + 1, i_ = X_T + 1; z1_ < i_; z1_ ++)
			  {
          if( (--AL4.AL4_system.global_activity_counter) < 0) 
          {
            AL4.AL4_system.check_long_operation();
          }
      
          AL4.AL4_system.inc_cnt( ref CNT_M_leading_z_Line669__126, ref CNT1_M_leading_z_Line669__126);
				  n = "0" + n;
          AL4.AL4_system.inc_cnt( ref CNT_M_leading_z_Line669__126, ref CNT1_M_leading_z_Line669__126);
			  } // end for
			  return n;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_leading_z, ref CNT1_M_leading_z);
      }
    } // end M_leading_z

    /// <summary>
    /// Splits X_S on ':' and returns the word at zero-based index X_I, so "am:pm" with 1 gives
    /// "pm"; M_Format relies on this for every colon word list.
    /// </summary>
    public static String M_scanned( String X_S, Int32 X_I)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_scanned, ref CNT1_M_scanned);
      Int64 CNT_l = CNT_M_scanned;
      AL4.DynAStr parts = new AL4.DynAStr();
      String RESULT = "";

      try
      {
        CNT1_M_scanned_Line675__127 = 0;
        AL4.AL4_system.inc_cnt( ref CNT_M_scanned_Line675__127, ref CNT1_M_scanned_Line675__127);
        parts.Delete_range( 0, Int32.MaxValue);
        C_String_functions.M_Split( parts, X_S, ":");
			  RESULT = parts.get_str( X_I);
			  return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_scanned, ref CNT1_M_scanned);
        // The list is cleared in finally, after RESULT has been taken out, on both a normal return
        // and an exception.
        parts.Clear();
      }
    } // end M_scanned

    /// <summary>
    /// Subtracts 12 only from hours above 12: 13 to 23 become 1 to 11, while 0 to 12 pass through
    /// unchanged, so midnight stays 0.
    /// </summary>
    public static Int32 M_twelve( Int32 X_Hours)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_twelve, ref CNT1_M_twelve);
      Int64 CNT_l = CNT_M_twelve;
      Int32 RESULT = 0;

      try
      {
        RESULT = X_Hours;
			  if( RESULT > 12) 
        { 
          AL4.AL4_system.inc_cnt( ref CNT_M_twelve_Line682__128, ref CNT1_M_twelve_Line682__128);
          RESULT -= 12 ;
          AL4.AL4_system.inc_cnt( ref CNT_M_twelve_Line682__128, ref CNT1_M_twelve_Line682__128);
        } // end then
			  return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_twelve, ref CNT1_M_twelve);
      }
    }

    /// <summary>
    /// Safe_div_int of the hour by 12 gives 0 for hours 0 to 11 and 1 for 12 to 23; any larger
    /// positive quotient, such as 2 for 24, is clamped to 1, so the result always indexes a
    /// two-word am/pm list.
    /// </summary>
    public static Int32 M_half_of_day( Int32 X_Hours)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_half_of_day, ref CNT1_M_half_of_day);
      Int64 CNT_l = CNT_M_half_of_day;
      Int32 RESULT = 0;

      try
      {
        RESULT = AL4.AL4_system.Safe_div_int( X_Hours, 12);
			  if( RESULT > 0)
        {
          AL4.AL4_system.inc_cnt( ref CNT_M_half_of_day_Line686__129, ref CNT1_M_half_of_day_Line686__129);
				  RESULT = 1;
          AL4.AL4_system.inc_cnt( ref CNT_M_half_of_day_Line686__129, ref CNT1_M_half_of_day_Line686__129);
        } // end then
			  return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_half_of_day, ref CNT1_M_half_of_day);
      }
    }


    /// <summary>
    /// Returns X_S, upper-cased through C_String_functions.M_Upper only when X_U is true; M_Format
    /// passes true when the am/pm letter is 'A'.
    /// </summary>
    public static String M_uppered_if( String X_S, Boolean X_U)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_uppered_if, ref CNT1_M_uppered_if);
      Int64 CNT_l = CNT_M_uppered_if;
      String RESULT = "";

      try
      {
        RESULT = X_S;
			  if( X_U)
        {
          AL4.AL4_system.inc_cnt( ref CNT_M_uppered_if_Line692__130, ref CNT1_M_uppered_if_Line692__130);
			    RESULT = C_String_functions.M_Upper( X_S);
          AL4.AL4_system.inc_cnt( ref CNT_M_uppered_if_Line692__130, ref CNT1_M_uppered_if_Line692__130);
        } // end if
			  return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_uppered_if, ref CNT1_M_uppered_if);
      }
    }


    /// <summary>
    /// English month name for 1 to 12: the twelve names are added in order to a fresh list on every
    /// call and X_M - 1 indexes it, so 1 gives "January" and 12 gives "December".
    /// </summary>
    public static String M_Month_names( Int32 X_M)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Month_names, ref CNT1_M_Month_names);
      Int64 CNT_l = CNT_M_Month_names;
      AL4.DynAStr lat_names = new AL4.DynAStr();
      String RESULT = "";

      try
      {
			  lat_names.Add( "January");
		    lat_names.Add( "February");
		    lat_names.Add( "March");
		    lat_names.Add( "April");
		    lat_names.Add( "May");
		    lat_names.Add( "June");
		    lat_names.Add( "July");
		    lat_names.Add( "August");
		    lat_names.Add( "September");
		    lat_names.Add( "October");
		    lat_names.Add( "November");
		    lat_names.Add( "December");
			  RESULT = lat_names.get_str( X_M - 1);
			  return RESULT;
      }
      catch( OutOfMemoryException E) 
      {
        // As in M_Format, the OutOfMemoryException is reported and rethrown when Recursion_counter
        // is above 1; otherwise an empty name is returned.
        AL4.AL4_system.Any_exception( E);
        if( AL4.AL4_system.Recursion_counter > 1) 
        { 
          throw ; 
        }
        return "";
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Month_names, ref CNT1_M_Month_names);
        // The name list is built anew on each call, so clearing it in finally drops all twelve
        // entries after the result has been read.
        lat_names.Clear();
      }
    }

    /// <summary>
    /// Two-letter weekday code for 0 (Sunday) through 6 (Saturday); for any other value no case
    /// matches and RESULT is returned as initialised.
    /// </summary>
    public static String  M_Weekday_2( Byte X_W)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2, ref CNT1_M_Weekday_2);
      Int64 CNT_l = CNT_M_Weekday_2;
      String RESULT = "";

      try
      {
		    switch( X_W) 
        {
          case 0:
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line719__131, ref CNT1_M_Weekday_2_Line719__131);
			      RESULT = "Sn"; 
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line719__131, ref CNT1_M_Weekday_2_Line719__131);
            break;
          case 1:
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line720__132, ref CNT1_M_Weekday_2_Line720__132);
			      RESULT = "Mo"; 
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line720__132, ref CNT1_M_Weekday_2_Line720__132);
            break;
          case 2:
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line721__133, ref CNT1_M_Weekday_2_Line721__133);
			      RESULT = "Tu";
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line721__133, ref CNT1_M_Weekday_2_Line721__133);
			      break;
          case 3:
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line722__134, ref CNT1_M_Weekday_2_Line722__134);
			      RESULT = "Wd"; 
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line722__134, ref CNT1_M_Weekday_2_Line722__134);
            break;
          case 4:
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line723__135, ref CNT1_M_Weekday_2_Line723__135);
			      RESULT = "Th"; 
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line723__135, ref CNT1_M_Weekday_2_Line723__135);
            break;
          case 5:
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line724__136, ref CNT1_M_Weekday_2_Line724__136);
			      RESULT = "Fr"; 
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line724__136, ref CNT1_M_Weekday_2_Line724__136);
            break;
          case 6:
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line725__137, ref CNT1_M_Weekday_2_Line725__137);
			      RESULT = "St"; 
            AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2_Line725__137, ref CNT1_M_Weekday_2_Line725__137);
            break;
        } // end switch
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_2, ref CNT1_M_Weekday_2);
      }
    } // end M_Weekday_2
    
    /// <summary>
    /// Title-case English weekday name: the Names_E_day entry for X_W loses its first and last
    /// characters, the quotes, and then keeps its first letter upper and lowers the rest, so 3
    /// gives "Wednesday". X_W above 6 throws IndexOutOfRangeException at the array access.
    /// </summary>
    public static String M_Weekday_name( Byte X_W)
    {
      AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_name, ref CNT1_M_Weekday_name);
      Int64 CNT_l = CNT_M_Weekday_name;
      String RESULT = "";

      try
      {
        // For "'MONDAY'", of length 8, Substring from 1 with 8 - 2 = 6 yields "MONDAY".
        RESULT = AL4.AL4_system.Substring( Names_E_day[ X_W], 1, Names_E_day[ X_W].Length - 1 - 1);
        RESULT = C_String_functions.M_Upper( AL4.AL4_system.Single_symbol( RESULT, 0)) +
                    C_String_functions.M_Lower( AL4.AL4_system.Substring( RESULT, 1, RESULT.Length - 1));
        return RESULT;
      }
      finally
      {
        AL4.AL4_system.inc_cnt( ref CNT_M_Weekday_name, ref CNT1_M_Weekday_name);
      }
    }

    /// <summary>
    /// Indexed in DayOfWeek order, Sunday first; each name is in upper case wrapped in single
    /// quotes, which M_Weekday_name strips off.
    /// </summary>
    public static String[] Names_E_day = { 
      "'SUNDAY'", "'MONDAY'", "'TUESDAY'", "'WEDNESDAY'", "'THURSDAY'", "'FRIDAY'", "'SATURDAY'"};

  
    /// <summary>
    /// Holds one moment as f_dt; every C_Date_time builder creates one of these and M_DT reads it
    /// back.
    /// </summary>
    [Serializable]
    public class St_date_time : AL4.Structure_any
    {
      /// <summary>
      /// Milliseconds on the OLE Automation scale, ToOADate days times 86,400,000; New sets it to
      /// 0.
      /// </summary>
      public	Double f_dt;

      public St_date_time() {} 

      /// <summary>
      /// Makes an independent St_date_time with the same f_dt, wired to itself like New with 1 for
      /// both links; Do_init_fields_not_simple is not called, because f_dt is copied right after.
      /// </summary>
      public override AL4.Ref_obj Clone()
      {
        St_date_time Result = new St_date_time();
        Result.hard_link = new AL4.Ref_obj( Result, 1);
        Result.weak_link = new AL4.Ref_obj( Result, 1);
        Result.Write = Result;
        Result.f_dt = f_dt;
        return Result.hard_link;
      } // end Clone


      public new St_date_time Write 
      {
        get{ return (St_date_time) base.write;}
        set{ base.write = value;} 
      }
      /// <summary>
      /// Unlike C_Date_time.New, the hard link here is built with 1 rather than 0; f_dt is then
      /// reset by Do_init_fields_not_simple.
      /// </summary>
      public static new AL4.Ref_obj New()
      {
	      St_date_time Result = new St_date_time();
        Result.hard_link = new AL4.Ref_obj( Result, 1);
        Result.weak_link = new AL4.Ref_obj( Result, 1);
        Result.Write = Result;           
        Do_init_fields_not_simple( Result);
        return Result.hard_link;
      } // end static New

      /// <summary>
      /// Sets f_dt to 0, the zero point of the millisecond scale.
      /// </summary>
      public static new void Do_init_fields_not_simple( St_date_time Result) 
      {
				Result.f_dt = 0;
      } // end static Do_init_fields_not_simple

      /// <summary>
      /// Same wiring as New, with 2 for the hard link and no call to Do_init_fields_not_simple, so
      /// f_dt keeps the default value of a new Double field, 0.
      /// </summary>
      public static new AL4.Ref_obj New_nofields()
      {
	      St_date_time Result = new St_date_time();
        Result.hard_link = new AL4.Ref_obj( Result, 2);
        Result.weak_link = new AL4.Ref_obj( Result, 1);
        Result.Write = Result;          
        return Result.hard_link;
      } // end New_nofields

      /// <summary>
      /// Builds a normal instance through New, then registers owner on it through Owned_by.
      /// </summary>
      public static new AL4.Ref_obj New_owned( AL4.Ref_obj owner)
      {
        AL4.Ref_obj Result = New();
        Result.Obj.Owned_by( owner);
        return Result;
      } // end New_owned

      /// <summary>
      /// Shared NONE placeholder for stored moments; it stays null until init_class_St_date_time
      /// runs, and NONE_obj_instance dereferences it.
      /// </summary>
      public static St_date_time NoneObj_St_date_time;
      /// <summary>
      /// Receives writes aimed at the NONE placeholder once init_class_St_date_time has run.
      /// </summary>
      public static St_date_time DummyObj_St_date_time;
      /// <summary>
      /// Must run before NONE_obj_instance is called; it marks the NONE object with a hard-link
      /// count of -1 and Is_NONE_object, and unlike init_class_C_Date_time it sets no DO.
      /// </summary>
      public static void init_class_St_date_time()
      {
        NoneObj_St_date_time = (St_date_time) New_nofields().Obj;
        NoneObj_St_date_time.hard_link.Count = -1;
        NoneObj_St_date_time. Is_NONE_object = true;

        DummyObj_St_date_time = (St_date_time) New_nofields().Obj;
        // Redirects the NONE object's writes to the dummy, so a write through its Write changes
        // the dummy and not the shared NONE value.
        NoneObj_St_date_time.write = DummyObj_St_date_time;      
      } // end void init_class_St_date_time

      /// <summary>
      /// Returns null, so this structure reports no base-class NONE object.
      /// </summary>
      public override AL4.AL4_object NONE_base_obj() 
      {
        return null; 
      } // end NONE_base_obj

      /// <summary>
      /// Returns the hard link of the shared NONE placeholder; before init_class_St_date_time has
      /// run the field is null and this throws a NullReferenceException.
      /// </summary>
      public override AL4.Ref_obj NONE_obj_instance() 
      {
        return NoneObj_St_date_time.hard_link; 
      } // end NONE_obj_instance
    }

    public static AL4.FixAStr DATA = new  AL4.FixAStr( new String[] {
    ""});

  } // end C_Date_time

} // end AL4_project
