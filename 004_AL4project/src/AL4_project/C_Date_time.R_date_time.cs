// A repeat of C_Date_time, moved here from Methods_C_File_path.cs: the build uses 003_AL4project/src/C_Date_time.cs, which holds St_date_time.
// This file is left out of the build (see README).
using System;
using AL4;

namespace AL4_project {
/// <summary>
/// Represents a date and time as an OLE Automation serial in R_date_time.f_DT and offers static
/// arithmetic, field extraction and pattern formatting on it through System.DateTime conversions.
/// Objects come from New, New_nofields or New_owned, which set the hard and weak Ref_obj links and
/// the Write alias. init_class_C_Date_time must run before NONE_obj_instance, because it builds the
/// shared NONE and dummy objects. The add methods change f_DT directly in fractions of a day, while
/// the field getters and M_Format convert back with DateTime.FromOADate. Each M_ method counts its
/// calls in a matching static CNT_ field.
/// </summary>
public class C_Date_time : AL4_object
{
  /// <summary>
  /// Shared NONE object, built by init_class_C_Date_time; it stays null until that method runs.
  /// </summary>
  public static C_Date_time NoneObj_C_Date_time;
  /// <summary>
  /// Shared dummy object; the NONE object's write field points at it.
  /// </summary>
  public static C_Date_time DummyObj_C_Date_time;
  /// <summary>
  /// Seven quoted upper-case day names in DayOfWeek order, Sunday first, filled by the static
  /// constructor.
  /// </summary>
  public static string[] Names_E_day;
  public static FixAStr DATA;
  public struct R_date_time
    {
      /// <summary>
      /// Days since midnight of 30 December 1899, with the fraction as the time of day: 1.5 is 31
      /// December 1899 at 12:00.
      /// </summary>
      public double f_DT;
    };
  /// <summary>
  /// Call counters: each M_ method below increments its own CNT_ field on entry.
  /// </summary>
  public static int CNT_M_Date;
  public static int CNT_M_Now;
  public static int CNT_M_UTC_now;
  public static int CNT_M_Add_months;
  public static int CNT_M_Add_days;
  public static int CNT_M_Add_hours;
  public static int CNT_M_Add_minutes;
  public static int CNT_M_Add_seconds;
  public static int CNT_M_Add_millisec;
  public static int CNT_M_Difference;
  public static int CNT_M_Only_date;
  public static int CNT_M_Year;
  public static int CNT_M_Month;
  public static int CNT_M_Day;
  public static int CNT_M_Week_day;
  public static int CNT_M_Hour;
  public static int CNT_M_Minute;
  public static int CNT_M_Second;
  public static int CNT_M_Millisec;
  public static int CNT_M_Day_of_year;
  public static int CNT_M_Days_in_month;
  public static int CNT_M_Weekday_to_int;
  public static int CNT_M_Str;
  public static int CNT_M_get_as_str;
  public static int CNT_M_Format;
  public static int CNT_M_leading_z;
  public static int CNT_M_scanned;
  public static int CNT_M_twelve;
  public static int CNT_M_half_of_day;
  public static int CNT_M_uppered_if;
  public static int CNT_M_Month_names;
  public static int CNT_M_Weekday_2;
  public static int CNT_M_Weekday_name;
  /// <summary>
  /// For the NONE object this returns the dummy object, not the object itself, since
  /// init_class_C_Date_time sets write that way.
  /// </summary>
  public C_Date_time Write { get {return (C_Date_time)write;} set{write = value;}}
  /// <summary>
  /// Builds the object, sets both links and the Write alias to itself, then runs Do_init_fields,
  /// and hands back the hard link rather than the object.
  /// </summary>
  public static Ref_obj New()
  {
    C_Date_time obj_this;
    obj_this = new C_Date_time();
    obj_this.hard_link = new Ref_obj(obj_this, 0);
    obj_this.weak_link = new Ref_obj(obj_this, 1);
    obj_this.Write = obj_this;
    Do_init_fields(obj_this);
    return obj_this.hard_link;
  }
  public static void Do_init_fields(C_Date_time Result)
  {
  }
  /// <summary>
  /// Same as New, except that the hard link is built with 2 and Do_init_fields is skipped;
  /// init_class_C_Date_time uses it for the NONE and dummy objects.
  /// </summary>
  public static Ref_obj New_nofields()
  {
    C_Date_time obj_this;
    obj_this = new C_Date_time();
    obj_this.hard_link = new Ref_obj(obj_this, 2);
    obj_this.weak_link = new Ref_obj(obj_this, 1);
    obj_this.Write = obj_this;
    return obj_this.hard_link;
  }
  /// <summary>
  /// Creates through New, so fields are initialised, then records the owner on the new object.
  /// </summary>
  public static Ref_obj New_owned(Ref_obj owner)
  {
    Ref_obj Result;
    Result = New();
    Result.Obj.Owned_by(owner);
    return Result;
  }
  public static void init_class_C_Date_time()
  {
    // The constructor has already set DO to a Methods_C_Date_time; the lines below replace it for
    // both shared objects.
    NoneObj_C_Date_time = (C_Date_time)New_nofields().Obj;
    NoneObj_C_Date_time.Is_NONE_object = true;
    DummyObj_C_Date_time = (C_Date_time)New_nofields().Obj;
    // From here on, NONE's Write yields the dummy object.
    NoneObj_C_Date_time.write = DummyObj_C_Date_time;
    NoneObj_C_Date_time.DO = new Noneclass_C_Date_time(NoneObj_C_Date_time);
    DummyObj_C_Date_time.DO = new Noneclass_C_Date_time(DummyObj_C_Date_time);
  }
  public override AL4_object NONE_base_obj()
  {
    return null;
  }
  /// <summary>
  /// Throws NullReferenceException if init_class_C_Date_time has not run yet, since
  /// NoneObj_C_Date_time is still null.
  /// </summary>
  public override Ref_obj NONE_obj_instance()
  {
    return NoneObj_C_Date_time.hard_link;
  }
  public Methods_C_Date_time Do { get {return (Methods_C_Date_time)DO;}}
  static C_Date_time()
  {
    // The quotes are part of each stored string.
    Names_E_day = new string[7] { "'SUNDAY'","'MONDAY'","'TUESDAY'","'WEDNESDAY'","'THURSDAY'","'FRIDAY'","'SATURDAY'"};
    string[] Lit_arr = new string[1] { ""};
    DATA = new FixAStr(Lit_arr);
  }
  public C_Date_time() 
  {
    DO = new Methods_C_Date_time(this);
  }
  /// <summary>
  /// Builds midnight of the given day as a serial; an invalid combination such as month 13 or 30
  /// February makes the DateTime constructor throw.
  /// </summary>
  public static R_date_time M_Date(int X_Year, int X_Month, int X_Day)
  {
    CNT_M_Date++;
    R_date_time Result;
    Result = new R_date_time();
    try
    {
      DateTime AuxDate;
      AuxDate = new DateTime(X_Year, X_Month, X_Day);
      Result.f_DT = AuxDate.ToOADate();
    }
    catch(Exception __ex)
    {
      // The exception is reported and not rethrown, so Result keeps its default f_DT of 0, which
      // is 30 December 1899.
      AL4_system.Any_exception(__ex);
    }
    return Result;
  }
  public static R_date_time M_Now()
  {
    CNT_M_Now++;
    R_date_time Result;
    double VAR_DT;
    // Local time; M_UTC_now below uses UTC instead.
    VAR_DT = DateTime.Now.ToOADate();
    Result = new R_date_time { f_DT = VAR_DT };
    return Result;
  }
  public static R_date_time M_UTC_now()
  {
    CNT_M_UTC_now++;
    R_date_time Result;
    double VAR_DT;
    VAR_DT = DateTime.UtcNow.ToOADate();
    Result = new R_date_time { f_DT = VAR_DT };
    return Result;
  }
  /// <summary>
  /// Adds whole months while keeping the day of the month and the time of day. A day past the end
  /// of the new month is cut to its last day: 31 January plus 1 month gives 28 or 29 February.
  /// </summary>
  public static R_date_time M_Add_months(R_date_time X_DT, int X_M)
  {
    CNT_M_Add_months++;
    R_date_time Result;
    Result = new R_date_time();
    int VAR_Year;
    int VAR_Month;
    int VAR_Day;
    int VAR_i;

    VAR_Year = 0;
    VAR_Month = 0;
    VAR_Day = 0;
    VAR_i = 0;
    VAR_Year = M_Year(X_DT);
    VAR_Month = M_Month(X_DT);
    VAR_Day = M_Day(X_DT);
    // Month may now be outside 1..12; the loops below fold it back one year at a time. November
    // (11) plus 3 gives 14, then 2 with the year one higher.
    VAR_Month += X_M;
    if (X_M > 0)
    {
      int __loopVarb167;
      int __loopVarc157;
      {
        __loopVarb167 = 1;
        __loopVarc157 = X_M;
        __loopVarc157 += 1;
      }
      // The loop runs at most X_M times, which is always enough, because each pass removes 12
      // while only X_M was added.
      for (VAR_i = __loopVarb167; VAR_i < __loopVarc157; VAR_i ++)
      {
        // Decrements the shared activity counter and calls check_long_operation once it drops
        // below zero.
        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
        if (VAR_Month <= 12)
        break;
        VAR_Month -= 12;
        VAR_Year ++;
      }
    }
    else
    {

      int __loopVarb168;
      int __loopVarc158;
      {
        __loopVarb168 = -1;
        __loopVarc158 = X_M;
        __loopVarc158 -= 1;
      }
      // Also taken when X_M is 0; the loop bounds then give no passes. March (3) minus 5 gives -2,
      // then 10 with the year one lower.
      for (VAR_i = __loopVarb168; VAR_i > __loopVarc158; VAR_i --)
      {
        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
        if (VAR_Month >= 1)
        break;
        VAR_Month += 12;
        VAR_Year --;
      }
    }
    // Clamps the day to the target month's length, taken from its first day, so 31 January 2024
    // plus 1 month yields day 29.
    VAR_Day = Math.Min(VAR_Day, M_Days_in_month(M_Date(VAR_Year, VAR_Month, 1)));
    Result = M_Date(VAR_Year, VAR_Month, VAR_Day);
    // Re-adds the time of day as the source serial minus its whole-day part: 18:00 adds 0.75.
    Result.f_DT += X_DT.f_DT - M_Only_date(X_DT).f_DT;
    return Result;
  }
  public static R_date_time M_Add_days(R_date_time X_DT, int X_D)
  {
    CNT_M_Add_days++;
    R_date_time Result;
    double VAR_DT;
    // Whole days are whole units of the serial, so no conversion is needed.
    VAR_DT = X_DT.f_DT + X_D;
    Result = new R_date_time { f_DT = VAR_DT };
    return Result;
  }
  public static R_date_time M_Add_hours(R_date_time X_DT, int X_Hours)
  {
    CNT_M_Add_hours++;
    R_date_time Result;
    double VAR_DT;
    // Hours become a fraction of a day: 6 hours adds 6 / 24.0 = 0.25. The 24.0 forces
    // floating-point division.
    VAR_DT = X_DT.f_DT + X_Hours / 24.0;
    Result = new R_date_time { f_DT = VAR_DT };
    return Result;
  }
  public static R_date_time M_Add_minutes(R_date_time X_DT, int X_M)
  {
    CNT_M_Add_minutes++;
    R_date_time Result;
    double VAR_DT;
    // 1440 minutes per day: 90 minutes adds 0.0625.
    VAR_DT = X_DT.f_DT + X_M / 1440.0;
    Result = new R_date_time { f_DT = VAR_DT };
    return Result;
  }
  public static R_date_time M_Add_seconds(R_date_time X_DT, int X_S)
  {
    CNT_M_Add_seconds++;
    R_date_time Result;
    double VAR_DT;
    // 86400 seconds per day.
    VAR_DT = X_DT.f_DT + X_S / 86400.0;
    Result = new R_date_time { f_DT = VAR_DT };
    return Result;
  }
  public static R_date_time M_Add_millisec(R_date_time X_DT, int X_MS)
  {
    CNT_M_Add_millisec++;
    R_date_time Result;
    double VAR_DT;
    // 86400000 milliseconds per day.
    VAR_DT = X_DT.f_DT + X_MS / 86400000.0;
    Result = new R_date_time { f_DT = VAR_DT };
    return Result;
  }
  public static double M_Difference(R_date_time X_A, R_date_time X_B)
  {
    CNT_M_Difference++;
    double Result;
    Result = 0.0;
    // Result is in days and positive when X_A is later: 12 hours apart gives 0.5.
    Result = X_A.f_DT - X_B.f_DT;
    return Result;
  }
  public static R_date_time M_Only_date(R_date_time X_DT)
  {
    CNT_M_Only_date++;
    R_date_time Result;
    double VAR_DT;
    // The cast to long truncates toward zero, dropping the time of day: 45000.75 becomes 45000.
    VAR_DT = (long)(X_DT.f_DT);
    Result = new R_date_time { f_DT = VAR_DT };
    return Result;
  }
  public static int M_Year(R_date_time X_DT)
  {
    CNT_M_Year++;
    int Result;
    Result = 0;
    Result = DateTime.FromOADate(X_DT.f_DT).Year;
    return Result;
  }
  public static int M_Month(R_date_time X_DT)
  {
    CNT_M_Month++;
    int Result;
    Result = 0;
    Result = DateTime.FromOADate(X_DT.f_DT).Month;
    return Result;
  }
  public static int M_Day(R_date_time X_DT)
  {
    CNT_M_Day++;
    int Result;
    Result = 0;
    Result = DateTime.FromOADate(X_DT.f_DT).Day;
    return Result;
  }
  public static byte M_Week_day(R_date_time X_DT)
  {
    CNT_M_Week_day++;
    byte Result;
    Result = 0;
    // DayOfWeek counts from Sunday as 0 to Saturday as 6, the order the name tables below also
    // use.
    Result = (byte)(int)DateTime.FromOADate(X_DT.f_DT).DayOfWeek;
    return Result;
  }
  public static int M_Hour(R_date_time X_DT)
  {
    CNT_M_Hour++;
    int Result;
    Result = 0;
    Result = DateTime.FromOADate(X_DT.f_DT).Hour;
    return Result;
  }
  public static int M_Minute(R_date_time X_DT)
  {
    CNT_M_Minute++;
    int Result;
    Result = 0;
    Result = DateTime.FromOADate(X_DT.f_DT).Minute;
    return Result;
  }
  public static int M_Second(R_date_time X_DT)
  {
    CNT_M_Second++;
    int Result;
    Result = 0;
    Result = DateTime.FromOADate(X_DT.f_DT).Second;
    return Result;
  }
  public static int M_Millisec(R_date_time X_DT)
  {
    CNT_M_Millisec++;
    int Result;
    Result = 0;
    Result = DateTime.FromOADate(X_DT.f_DT).Millisecond;
    return Result;
  }
  public static int M_Day_of_year(R_date_time X_DT)
  {
    CNT_M_Day_of_year++;
    int Result;
    Result = 0;
    Result = DateTime.FromOADate(X_DT.f_DT).DayOfYear;
    return Result;
  }
  public static int M_Days_in_month(R_date_time X_DT)
  {
    CNT_M_Days_in_month++;
    int Result;
    Result = 0;
    DateTime Aux_date;
    Aux_date = DateTime.FromOADate(X_DT.f_DT);
    // Uses the year and month of X_DT; day and time are ignored.
    Result = DateTime.DaysInMonth(Aux_date.Year, Aux_date.Month);
    return Result;
  }
  /// <summary>
  /// Maps 0..6 to the same number; any other byte falls through the switch and returns 0.
  /// </summary>
  public static int M_Weekday_to_int(byte X_W)
  {
    CNT_M_Weekday_to_int++;
    int Result;
    
    Result = 0;
    switch(X_W) {
      case (byte)0:
        Result = 0;
        break;
      case (byte)1:
        Result = 1;
        break;
      case (byte)2:
        Result = 2;
        break;
      case (byte)3:
        Result = 3;
        break;
      case (byte)4:
        Result = 4;
        break;
      case (byte)5:
        Result = 5;
        break;
      case (byte)6:
        Result = 6;
        break;
    }
    return Result;
  }
  public static string M_Str(R_date_time X_DT)
  {
    CNT_M_Str++;
    string Result;
    Result = "";
    // The text from M_get_as_str, passed through C_String_functions.M_RTrim.
    Result = C_String_functions.M_RTrim(M_get_as_str(X_DT));
    return Result;
  }
  public static string M_get_as_str(R_date_time X_DT)
  {
    CNT_M_get_as_str++;
    string Result;
    Result = "";
    // DateTime.ToString() with no format uses the current culture's general date and time format.
    Result= DateTime.FromOADate(X_DT.f_DT).ToString();
    return Result;
  }
  /// <summary>
  /// Text outside square brackets is copied as is; inside them each run of one letter becomes a
  /// date part. For 14:07 on 5 March 2024, "[DD.MM.YYYY hh:mm a]" gives "05.03.2024 02:07 pm".
  /// </summary>
  public static string M_Format(R_date_time X_DT, string X_F)
  {
    CNT_M_Format++;
    string Result;
    Result = "";
    bool VAR_uppered;
    bool VAR_raw;
    int VAR_i;
    int VAR_j;
    int VAR_edited_letter;
    string VAR_c;
    try
    {
    // VAR_raw is true while inside a bracket; VAR_uppered, once set by a list form, skips the rest
    // of the bracket until its closing ']'.
    VAR_uppered = false;
    VAR_raw = false;
    int __loopVarb169;
    int __loopVarc159;
    {
      __loopVarb169 = 0;
      __loopVarc159 = X_F.Length - 1;
      __loopVarc159 += 1;
    }
    for (VAR_i = __loopVarb169; VAR_i < __loopVarc159; VAR_i ++)
    {
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
      // VAR_j is reset on each pass because the default branch reuses it as the back-scan index.
      VAR_j = -1;
      VAR_c=AL4_system.Single_symbol(X_F, VAR_i);
      switch(VAR_c)
      {
      case "[":
      if (VAR_c == "[") VAR_j = 0;
      break;
      case "]":
      if (VAR_c == "]") VAR_j = 1;
      break;
      }
      int __Switch31 = VAR_j;
      switch(__Switch31)
      {
      // A second '[' inside a bracket is written out literally and the bracket stays open.
      case (0):
      
        if (VAR_raw)
        {
          Result = Result + "[";
        }
        VAR_raw = true;
        break;
      // ']' closes an open bracket and clears VAR_uppered; outside a bracket it is written
      // literally.
      case (1):
      
        if (VAR_raw)
        {
          VAR_raw = false;
          VAR_uppered = false;
        }
        else
        {
          Result = Result + "]";
        }
        break;
      default:
      
        // Inside a bracket a letter is acted on only at the last character of its run, when the
        // next character differs; earlier letters of the run emit nothing.
        if (!VAR_raw)
        {
          Result = Result + AL4_system.Single_symbol(X_F, VAR_i);
        }
        else if(!VAR_uppered && !AL4_system.Single_symbol(X_F, VAR_i + 1).Equals(AL4_system.Single_symbol(X_F, VAR_i)))
        {
          int VAR_identical_letters;
          // Counts the run by scanning back from the current position while the same character
          // repeats: "YYYY" gives 4.
          VAR_identical_letters = 1;

          int __loopVarb170;
          int __loopVarc160;
          {
            __loopVarb170 = VAR_i - 1;
            __loopVarc160 = 0;
            __loopVarc160 -= 1;
          }
          for (VAR_j = __loopVarb170; VAR_j > __loopVarc160; VAR_j --)
          {
            if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
            if(!AL4_system.Single_symbol(X_F, VAR_j).Equals(AL4_system.Single_symbol(X_F, VAR_i)))
            break;
            VAR_identical_letters += 1;
          }

          // Maps the character to a handler; any character not listed keeps -1 and is copied by
          // the default case.
          VAR_edited_letter = -1;
          string __Switch32 = AL4_system.Single_symbol(X_F, VAR_i);
          switch(__Switch32)
          {

          case (" "):
          
            if (__Switch32 == " ")  VAR_edited_letter = 0;
            break;
          case (":"):
          
            if (__Switch32 == ":")  VAR_edited_letter = 0;
            break;
          case ("."):
          
            if (__Switch32 == ".")  VAR_edited_letter = 0;
            break;
          // 'R' emits nothing itself; it is read as a suffix by the 'Y' and 'M' handlers, as in
          // "[YR]".
          case ("R"):
          
            if (__Switch32 == "R")  VAR_edited_letter = 1;
            break;
          case ("Y"):
          
            if (__Switch32 == "Y")  VAR_edited_letter = 2;
            break;
          case ("M"):
          
            if (__Switch32 == "M")  VAR_edited_letter = 3;
            break;
          case ("D"):
          
            if (__Switch32 == "D")  VAR_edited_letter = 4;
            break;
          case ("W"):
          
            if (__Switch32 == "W")  VAR_edited_letter = 5;
            break;
          case ("H"):
          
            if (__Switch32 == "H")  VAR_edited_letter = 6;
            break;
          case ("h"):
          
            if (__Switch32 == "h")  VAR_edited_letter = 7;
            break;
          case ("a"):
          
            if (__Switch32 == "a")  VAR_edited_letter = 8;
            break;
          case ("A"):
          
            if (__Switch32 == "A")  VAR_edited_letter = 8;
            break;
          case ("n"):
          if (__Switch32 == "n") VAR_edited_letter = 11;
          break;
          case ("m"):
          if (__Switch32 == "m") VAR_edited_letter = 9;
          break;
          case ("s"):
          if (__Switch32 == "s") VAR_edited_letter = 10;
          break;
          }

          int __Switch33 = VAR_edited_letter;
          switch(__Switch33)
          {
            case (0):
            
              Result = Result + AL4_system.Single_symbol(X_F, VAR_i);
              break;
            case (1):
            
              break;
            // "YR" passes the year through C_Mathematics.M_Rome; a run of two gives the year
            // modulo 100 without padding, so 2005 gives "5"; any other run gives the full year.
            case (2):
            {
              if(AL4_system.Single_symbol(X_F, VAR_i + 1).Equals("R"))
              {
                Result = Result + C_Mathematics.M_Rome(M_Year(X_DT));
              }
              else if(VAR_identical_letters == 2)
              {
                Result = Result + AL4_system.Str(AL4_system.Safe_rest(M_Year(X_DT), 100));
              }
              else
              {
                Result = Result + AL4_system.Str(M_Year(X_DT));
              }
              break;
            }
            case (3):
            {
              if(AL4_system.Single_symbol(X_F, VAR_i + 1).Equals("R"))
              {
                Result = Result + C_Mathematics.M_Rome(M_Month(X_DT));
              }
              else if(AL4_system.Single_symbol(X_F, VAR_i + 1).Equals(":"))
              {
                // A ':' after M starts a list of names separated by ':', which runs to the next
                // ']'; appending "]" ensures one is found. The item at month minus 1 is chosen:
                // March picks the third.
                Result = Result + M_scanned(AL4_system.Substring(X_F, VAR_i + 2, C_String_functions.M_Find_from(X_F + "]", VAR_i, "]") - 1), M_Month(X_DT) - 1);
                // Skips the list's own characters so they are not read as pattern letters. A ':'
                // right after M, W, a or A therefore always starts a list.
                VAR_uppered = true;
              }
              else if(VAR_identical_letters == 2)
              {
                Result = Result + M_leading_z(AL4_system.Str(M_Month(X_DT)), 2);
              }
              else if(VAR_identical_letters == 3)
              {
                // A run of three gives a short prefix of the month name; runs of one or four and
                // more give the full name.
                Result = Result + AL4_system.Substring(M_Month_names(M_Month(X_DT)), 0, 2);
              }
              else
              {
                Result = Result + M_Month_names(M_Month(X_DT));
              }
              break;
            }
            case (4):
            {
              if(VAR_identical_letters == 2)
              {
                Result = Result + M_leading_z(AL4_system.Str(M_Day(X_DT)), 2);
              }
              else
              {
                Result = Result + AL4_system.Str(M_Day(X_DT));
              }
              break;
            }
            case (5):
            {
              if(AL4_system.Single_symbol(X_F, VAR_i + 1).Equals(":"))
              {
                // The weekday list is indexed from Sunday as 0.
                Result = Result + M_scanned(AL4_system.Substring(X_F, VAR_i + 2, C_String_functions.M_Find_from(X_F + "]", VAR_i, "]") - 1), M_Weekday_to_int(M_Week_day(X_DT)));
                VAR_uppered = true;
              }
              else if(VAR_identical_letters == 2)
              {
                // Two W's give the two-letter codes of M_Weekday_2; three give a prefix of the
                // full name.
                Result = Result + M_Weekday_2(M_Week_day(X_DT));
              }
              else if(VAR_identical_letters == 3)
              {
                Result = Result + AL4_system.Substring(M_Weekday_name(M_Week_day(X_DT)), 0, 2);
              }
              else
              {
                Result = Result + M_Weekday_name(M_Week_day(X_DT));
              }
              break;
            }
            case (6):
            {
              if(VAR_identical_letters == 2)
              {
                Result = Result + M_leading_z(AL4_system.Str(M_Hour(X_DT)), 2);
              }
              else
              {
                Result = Result + AL4_system.Str(M_Hour(X_DT));
              }
              break;
            }
            case (7):
            {
              if(VAR_identical_letters == 2)
              {
                // 'h' is the 12-hour clock through M_twelve, so both noon and midnight show as 0.
                Result = Result + M_leading_z(AL4_system.Str(M_twelve(M_Hour(X_DT))), 2);
              }
              else
              {
                Result = Result + AL4_system.Str(M_twelve(M_Hour(X_DT)));
              }
              break;
            }
            case (8):
            {
              if(AL4_system.Single_symbol(X_F, VAR_i + 1).Equals(":"))
              {
                // The list is indexed by M_half_of_day: the first item before noon, the second
                // from noon on.
                Result = Result + M_scanned(AL4_system.Substring(X_F, VAR_i + 2, C_String_functions.M_Find_from(X_F + "]", VAR_i, "]") - 1), M_half_of_day(M_Hour(X_DT)));
                VAR_uppered = true;
              }
              else if(VAR_identical_letters == 4)
              {
                // Four a's give the dotted "a.m."/"p.m." forms, any other run "am"/"pm"; an 'A' in
                // the pattern upper-cases them.
                Result = Result + M_uppered_if(M_scanned("a.m.:p.m.", M_half_of_day(M_Hour(X_DT))), AL4_system.Single_symbol(X_F, VAR_i).Equals("A"));
              }
              else
              {
                Result = Result + M_uppered_if(M_scanned("am:pm", M_half_of_day(M_Hour(X_DT))), AL4_system.Single_symbol(X_F, VAR_i).Equals("A"));
              }
              break;
            }
            case (9):
            {
              if(VAR_identical_letters == 2)
              {
                Result = Result + M_leading_z(AL4_system.Str(M_Minute(X_DT)), 2);
              }
              else
              {
                Result = Result + AL4_system.Str(M_Minute(X_DT));
              }
              break;
            }
            case (10):
            {
              if(VAR_identical_letters == 2)
              {
                Result = Result + M_leading_z(AL4_system.Str(M_Second(X_DT)), 2);
              }
              else
              {
                Result = Result + AL4_system.Str(M_Second(X_DT));
              }
              break;
            }
            case (11):
            {
              // Milliseconds: three n's pad to three digits, two pad to two, else unpadded; 7 ms
              // with "nnn" gives "007".
              int __Switch34 = VAR_identical_letters;
              switch(__Switch34)
              {

                case (3):
                
                  Result = Result + M_leading_z(AL4_system.Str(M_Millisec(X_DT)), 3);
                  break;
                case (2):
                
                  Result = Result + M_leading_z(AL4_system.Str(M_Millisec(X_DT)), 2);
                  break;
                default:
                
                  Result = Result + AL4_system.Str(M_Millisec(X_DT));
                  break;
              }
              break;
            }
            default:
            
              // Any other character inside a bracket, such as '-', is copied.
              Result = Result + AL4_system.Single_symbol(X_F, VAR_i);
              break;
          }
        }

        break;
      }
    }
    return Result;
    }
    catch (System.OutOfMemoryException exc)
    {
      // Only OutOfMemoryException is caught; it is reported, rethrown when Recursion_counter is
      // above 1, and otherwise "" is returned. Other exceptions reach the caller.
      AL4_system.Any_exception(exc);
      if (AL4_system.Recursion_counter > 1) throw;
      return "";
    }
    }
    /// <summary>
    /// Prepends zeros until the text is X_T long: "7" with 2 gives "07". Text already that long or
    /// longer is returned unchanged: "123" with 2 stays "123".
    /// </summary>
    public static string M_leading_z(string X_N, int X_T)
    {
      CNT_M_leading_z++;
      string Result;
      Result = "";
      int VAR_i;
      Result = X_N;

      
      int __loopVarb171;
      int __loopVarc161;
      {
        // The loop runs X_T - X_N.Length times, or not at all when that is zero or less.
        __loopVarb171 = X_N.Length + 1;
        __loopVarc161 = X_T;
        __loopVarc161 += 1;
      }
      for (VAR_i = __loopVarb171; VAR_i < __loopVarc161; VAR_i ++)
      {
        if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
        Result = "0" + Result;
      }
      return Result;
    }
    /// <summary>
    /// Splits X_S on ':' and returns item X_I, counting from 0: "am:pm" with 1 gives "pm".
    /// </summary>
    public static string M_scanned(string X_S, int X_I)
    {
      CNT_M_scanned++;
      string Result;
      Result = "";
      DynAStr VAR_parsed;
      VAR_parsed = new DynAStr();
      try
      {
        VAR_parsed.Clear();
        C_String_functions.M_Split(VAR_parsed, X_S, ":");
        Result = VAR_parsed[X_I];
        return Result;
      }
      finally
      {
        // The list is cleared on every exit, including the return path.
        VAR_parsed.Clear();
      }
    }
    /// <summary>
    /// Folds 0..23 into 0..11: 13 becomes 1, 12 becomes 0.
    /// </summary>
    public static int M_twelve(int X_Hours)
    {
      CNT_M_twelve++;
      int Result;
      Result = 0;
      Result = X_Hours;
      if (Result >= 12)
      {
        Result -= 12;
      }
      return Result;
    }
    public static int M_half_of_day(int X_Hours)
    {
      CNT_M_half_of_day++;
      int Result;
      Result = 0;
      // Integer division by 12 gives 0 for hours 0..11 and 1 for 12..23; anything above 1 is
      // clamped to 1 below.
      Result = AL4_system.Safe_div_int(X_Hours, 12);
      if (Result > 0)
      {
        Result = 1;
      }
      return Result;
    }
    /// <summary>
    /// Upper-cases X_S only when X_U is true; otherwise X_S is returned as is.
    /// </summary>
    public static string M_uppered_if(string X_S, bool X_U)
    {
      CNT_M_uppered_if++;
      string Result;
      Result = "";
      Result = X_S;
      if (X_U)
      {
        Result = C_String_functions.M_Upper(X_S);
      }
      return Result;
    }
    /// <summary>
    /// Rebuilds the twelve-name table on every call and picks entry X_M - 1, so 1 gives January.
    /// </summary>
    public static string M_Month_names(int X_M)
    {
      CNT_M_Month_names++;
      string Result;
      Result = "";
      DynAStr Tab_months;
      Tab_months = new DynAStr();
      try
      {
        Tab_months.Add("January");
        Tab_months.Add("February");
        Tab_months.Add("March");
        Tab_months.Add("April");
        Tab_months.Add("May");
        Tab_months.Add("June");
        Tab_months.Add("July");
        Tab_months.Add("August");
        Tab_months.Add("September");
        Tab_months.Add("October");
        Tab_months.Add("November");
        Tab_months.Add("December");
        Result = Tab_months[X_M - 1];
        return Result;
      }
      catch (System.OutOfMemoryException exc)
      {
        AL4_system.Any_exception(exc);
        if (AL4_system.Recursion_counter > 1) throw;
        return "";
      }
      finally
      {
        // The table is cleared on every exit, including the catch path.
        Tab_months.Clear();
      }
    }
    /// <summary>
    /// Two-letter weekday codes with Sunday as 0; a value outside 0..6 returns "".
    /// </summary>
    public static string M_Weekday_2(byte X_W)
    {
      CNT_M_Weekday_2++;
      string Result;
      
      Result = "";
      switch(X_W) {
        case (byte)0:
          Result = "Sn";
          break;
        case (byte)1:
          Result = "Mn";
          break;
        case (byte)2:
          Result = "Tu";
          break;
        case (byte)3:
          Result = "Wd";
          break;
        case (byte)4:
          Result = "Th";
          break;
        case (byte)5:
          Result = "Fr";
          break;
        case (byte)6:
          Result = "St";
          break;
      }
      return Result;
    }
    /// <summary>
    /// Full English weekday names with Sunday as 0; a value outside 0..6 returns "".
    /// </summary>
    public static string M_Weekday_name(byte X_W)
    {
      CNT_M_Weekday_name++;
      string Result;
      
      Result = "";
      switch(X_W) {
        case (byte)0:
          Result = "Sunday";
          break;
        case (byte)1:
          Result = "Monday";
          break;
        case (byte)2:
          Result = "Tuesday";
          break;
        case (byte)3:
          Result = "Wednesday";
          break;
        case (byte)4:
          Result = "Thursday";
          break;
        case (byte)5:
          Result = "Friday";
          break;
        case (byte)6:
          Result = "Saturday";
          break;
      }
      return Result;
    }
}
}
