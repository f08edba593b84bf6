// Console colours and ANSI colour escapes for the compiler's output (C_Console), and its native half (C_NATIVE_Console), over Console_functions.
using System;
using AL4;

namespace AL4_project
{
    public class Methods_C_Console : Methods_AL4_object
    {
        public C_Console THIS
        {
            get { return (This_obj == null) ? C_Console.NoneObj_C_Console : (C_Console)This_obj; }
        }
        public Methods_C_Console(C_Console obj_this) { This_obj = obj_this; }
        public Methods_C_Console() { }
    }
    public class C_Console : AL4_object
    {
        public static int First_localize_item_C_Console = 0;
        public static C_Console NoneObj_C_Console;
        public static C_Console DummyObj_C_Console;
        public static FixAStr DATA = new FixAStr(new string[] { "" });
        public C_Console Write
        {
            get { return (C_Console)write; }
            set { write = value; }
        }
        public static Ref_obj New()
        {
            C_Console Result = new C_Console();
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_Console Result)
        {
        }
        public static void Do_init_fields_not_simple(C_Console Result)
        {
        }
        public static Ref_obj New_nofields()
        {
            C_Console Result = new C_Console();
            Result.hard_link = new Ref_obj(Result, 2);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj r = New();
            r.Obj.Owned_by(owner);
            return r;
        }
        public static void init_class_C_Console()
        {
            NoneObj_C_Console = (C_Console)New_nofields().Obj;
            NoneObj_C_Console.hard_link.Count = -1;
            NoneObj_C_Console.Is_NONE_object = true;
            DummyObj_C_Console = (C_Console)New_nofields().Obj;
            NoneObj_C_Console.write = DummyObj_C_Console;
            NoneObj_C_Console.DO = new Noneclass_C_Console(NoneObj_C_Console);
            DummyObj_C_Console.DO = new Noneclass_C_Console(DummyObj_C_Console);
        }
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        public override Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Console.hard_link;
        }
        public Methods_C_Console Do
        {
            get { return (Methods_C_Console)DO; }
        }
        public C_Console()
        {
            DO = new Methods_C_Console(this);
        }
        /// <summary>
        /// Sets the text colour, 0..15 as in the console's 16-colour palette (7 is the normal grey,
        /// 12 light red, 14 yellow). A code above 15 carries a background colour in its high four
        /// bits, as a console attribute does: 0x1E is yellow on blue.
        /// </summary>
        public static void M_Console_color(byte X_C)
        {
            C_NATIVE_Console.M_Native_colors(X_C & 15, (X_C > 15) ? (X_C >> 4) & 15 : -1);
        }
        /// <summary>
        /// Sets the text colour X_F and the background colour X_B (0..15 each).
        /// </summary>
        public static void M_Console_colors(byte X_F, byte X_B)
        {
            C_NATIVE_Console.M_Native_colors(X_F & 15, X_B & 15);
        }
        /// <summary>
        /// With X_Add_support, every text written by the program goes through M_Extended_write, so
        /// ANSI colour escapes in it (ESC [ n m) are shown as colours instead of being printed;
        /// false restores plain writing.
        /// </summary>
        public static void M_Console_ANSI(bool X_Add_support)
        {
            Console_functions.Console_ANSI_colors(X_Add_support);
        }
        /// <summary>
        /// Writes X_S, turning each ANSI colour escape ESC [ p1 ; p2 m into the colour change it
        /// stands for: "\x1b[1;31mError\x1b[0m" writes "Error" in light red, then resets the colours.
        /// An escape without its closing m is dropped with the rest of the text.
        /// </summary>
        public static void M_Extended_write(string X_S)
        {
            int V_start = 0;
            int V_i = 0;
            int V_m = 0;
            int V_p1 = 0;
            int V_p2 = 0;
            for (V_i = 0; V_i < X_S.Length; V_i++)
            {
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4_system.check_long_operation();
                }
                if (X_S[V_i] != (char)27 || V_i + 1 >= X_S.Length || X_S[V_i + 1] != '[')
                {
                    continue;
                }
                if (V_i > V_start)
                {
                    AL4_system.Write_direct(X_S.Substring(V_start, V_i - V_start));
                }
                V_p1 = -1;
                V_p2 = -1;
                V_m = Console_functions.scan_to_m(X_S, V_i + 2, ref V_p1, ref V_p2);
                // "ESC[m" alone means reset, the same as "ESC[0m".
                if (V_p1 < 0)
                {
                    V_p1 = 0;
                }
                Console_functions.apply_color_ansi(V_p1, V_p2);
                // The second number is an attribute of its own unless it is the colour value of a
                // 38 (text) or 48 (background) escape.
                if (V_p2 >= 0 && V_p1 != 38 && V_p1 != 48)
                {
                    Console_functions.apply_color_ansi(V_p2, 0);
                }
                V_i = V_m;
                V_start = V_m + 1;
            }
            if (V_start < X_S.Length)
            {
                AL4_system.Write_direct(X_S.Substring(V_start));
            }
        }
    }
    public class Noneclass_C_Console : Methods_C_Console
    {
        public Noneclass_C_Console(C_Console obj_this) : base(obj_this) { }
        public override void Erase() { }
    }
    public class Methods_C_NATIVE_Console : Methods_AL4_object
    {
        public C_NATIVE_Console THIS
        {
            get { return (This_obj == null) ? C_NATIVE_Console.NoneObj_C_NATIVE_Console : (C_NATIVE_Console)This_obj; }
        }
        public Methods_C_NATIVE_Console(C_NATIVE_Console obj_this) { This_obj = obj_this; }
        public Methods_C_NATIVE_Console() { }
    }
    public class C_NATIVE_Console : AL4_object
    {
        public static int First_localize_item_C_NATIVE_Console = 0;
        public static C_NATIVE_Console NoneObj_C_NATIVE_Console;
        public static C_NATIVE_Console DummyObj_C_NATIVE_Console;
        public static FixAStr DATA = new FixAStr(new string[] { "" });
        public C_NATIVE_Console Write
        {
            get { return (C_NATIVE_Console)write; }
            set { write = value; }
        }
        public static Ref_obj New()
        {
            C_NATIVE_Console Result = new C_NATIVE_Console();
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            Do_init_fields_simple(Result);
            Do_init_fields_not_simple(Result);
            return Result.hard_link;
        }
        public static void Do_init_fields_simple(C_NATIVE_Console Result)
        {
        }
        public static void Do_init_fields_not_simple(C_NATIVE_Console Result)
        {
        }
        public static Ref_obj New_nofields()
        {
            C_NATIVE_Console Result = new C_NATIVE_Console();
            Result.hard_link = new Ref_obj(Result, 2);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Result.Do.This_obj = Result.weak_link.Obj;
            return Result.hard_link;
        }
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj r = New();
            r.Obj.Owned_by(owner);
            return r;
        }
        public static void init_class_C_NATIVE_Console()
        {
            NoneObj_C_NATIVE_Console = (C_NATIVE_Console)New_nofields().Obj;
            NoneObj_C_NATIVE_Console.hard_link.Count = -1;
            NoneObj_C_NATIVE_Console.Is_NONE_object = true;
            DummyObj_C_NATIVE_Console = (C_NATIVE_Console)New_nofields().Obj;
            NoneObj_C_NATIVE_Console.write = DummyObj_C_NATIVE_Console;
            NoneObj_C_NATIVE_Console.DO = new Noneclass_C_NATIVE_Console(NoneObj_C_NATIVE_Console);
            DummyObj_C_NATIVE_Console.DO = new Noneclass_C_NATIVE_Console(DummyObj_C_NATIVE_Console);
        }
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        public override Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_NATIVE_Console.hard_link;
        }
        public Methods_C_NATIVE_Console Do
        {
            get { return (Methods_C_NATIVE_Console)DO; }
        }
        public C_NATIVE_Console()
        {
            DO = new Methods_C_NATIVE_Console(this);
        }
        /// <summary>
        /// Sets the console's text colour X_F and, when X_B is not negative, its background
        /// colour; both are remembered in Console_functions. A console that cannot show colours
        /// (output sent to a file) is left as it is.
        /// </summary>
        public static void M_Native_colors(int X_F, int X_B)
        {
            Console_functions.Last_foreground_color = (byte)X_F;
            if (X_B >= 0)
            {
                Console_functions.Last_background_color = (byte)X_B;
            }
            try
            {
                Console.ForegroundColor = (ConsoleColor)X_F;
                if (X_B >= 0)
                {
                    Console.BackgroundColor = (ConsoleColor)X_B;
                }
            }
            catch (System.IO.IOException E)
            {
                AL4_system.Any_exception(E);
            }
        }
    }
    public class Noneclass_C_NATIVE_Console : Methods_C_NATIVE_Console
    {
        public Noneclass_C_NATIVE_Console(C_NATIVE_Console obj_this) : base(obj_this) { }
        public override void Erase() { }
    }
}
