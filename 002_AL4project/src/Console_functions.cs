/*
 * Supplies console helpers: Win32 key-state queries imported from user32.dll, a switch that routes
 * AL4_system output through an escape-aware writer, and colour handling for escape codes.
 * scan_to_m reads the numeric parameters of an escape sequence up to its closing m.
 * apply_color_ansi turns one such code into ConsoleColor changes on System.Console. The colour
 * state is static and shared across calls: high_intensity carries a bold request into later colour
 * codes, and a single saved slot holds one foreground, background and intensity triple for codes
 * 108 and 109. Codes 38 and 48 map 24-bit colours to the nearest of the sixteen console colours.
 */
using System;
using System.Runtime.InteropServices;
using AL4;

namespace AL4_project
{
    public class Console_functions
    {
        public static byte Last_foreground_color = 8;
        public static byte Last_background_color = 0;
        public static bool End_input_detected;

        [DllImport("user32.dll")]
        public static extern short GetKeyState(int nVirtKey);
        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(int nVirtKey);

        public static bool Key_pressed(int nVirtKey) {
          // GetKeyState sets the high bit 0x8000 of its result while the key is down, so only that
          // bit decides the answer.
          return ((GetKeyState(nVirtKey) & 0x8000)!=0);
        }

        public static int Key_pressed_async(int nVirtKey) {
          // Returns the raw state; widened from short, a set high bit, meaning the key is down at
          // the time of the call, shows up as a negative int.
          return GetAsyncKeyState(nVirtKey);
        }

        public static void Console_ANSI_colors(bool Add_support) {
            if (Add_support) {
                // The delegate is static, so the swap affects every later write made through
                // AL4_system.Redirect_write.
                AL4_system.Redirect_write = Extended_write;
            } else {
                AL4_system.Redirect_write = AL4_system.Write_direct;
            }
        }

        public static void Extended_write(string S) {
            C_Console.M_Extended_write(S);
        }

        /// <summary>
        /// Single save slot for codes 108 and 109; its initial values equal the reset done by code
        /// 0, so a restore without a prior save gives grey on black at normal intensity.
        /// </summary>
        static ConsoleColor prev_Foreground = ConsoleColor.Gray;
        static ConsoleColor prev_Background = ConsoleColor.Black;
        static bool prev_intensity = false;
        static bool high_intensity=false;

        /// <summary>
        /// Scans from i to the first m and returns its index, or S.Length if there is none. Digit
        /// runs fill param1 and then param2, but only while the target is negative, so the caller
        /// must preset both to -1 to receive values. A colon resets both to -1 and blocks all later
        /// values. Example: S = "1;31m", i = 0, both -1 gives param1 = 1, param2 = 31 and a return
        /// of 4.
        /// </summary>
        public static int scan_to_m(string S, int i, ref int param1, ref int param2) {
            bool colon = false;
            for (int ii = i; ii < S.Length; ii++) {
                if ( S[ii]=='m')
                    return ii;
                if (S[ii]==':') {
                    colon = true;
                    param1 = -1;
                    param2 = -1;
                } else if (S[ii]!=';' && S[ii]>='0' && S[ii]<='9') {
                    int val = 0;
                    for (; ii < S.Length && (S[ii] >= '0' && S[ii] <= '9'); ii++) {
                        val = val * 10 + S[ii] - '0';
                    }
                    if (param1<0 && !colon) {
                        param1 = val;
                    } else if (param2<0 && !colon) {
                        param2 = val;
                    }
                    // The inner loop stops one past the last digit; stepping back lets the outer
                    // increment land on that character, such as a closing m, instead of skipping
                    // it.
                    ii--;
                }
            }
            return S.Length;
        }

        static int Abs(int X) {
            return (X >= 0 ? X : -X);
        }
        /// <summary>
        /// color_RGB packs red in the low byte, green in the next byte and blue in bits 16 to 23,
        /// the same order the table below uses.
        /// </summary>
        static ConsoleColor console_color_nearest_to(int color_RGB) {
            // extract red, green, blue
            int red = color_RGB & 0xff, green = (color_RGB >> 8) & 0xff, blue = (color_RGB >> 16) & 0xff;
            // 768 exceeds the largest possible distance, 3 × 255 = 765, so the first candidate,
            // Black, is always accepted before better ones replace it.
            int distance_min = 256 * 3, dist;
            ConsoleColor result = ConsoleColor.Black;
            for (int ii = 0; ii < 16; ii++) {
                int consoleRGB = 0;
                // The table uses only the channel levels 0x40, 0x80 and 0xc0.
                switch ((ConsoleColor)ii)
                {
                    case ConsoleColor.Black: consoleRGB = 0; break;
                    case ConsoleColor.Blue: consoleRGB = 0xc00000; break;
                    case ConsoleColor.Cyan: consoleRGB = 0xc0c000; break;
                    case ConsoleColor.DarkBlue: consoleRGB = 0x800000; break;
                    case ConsoleColor.DarkCyan: consoleRGB = 0x808000; break;
                    case ConsoleColor.DarkGray: consoleRGB = 0x404040; break;
                    case ConsoleColor.DarkGreen: consoleRGB = 0x008000; break;
                    case ConsoleColor.DarkMagenta: consoleRGB = 0x800080; break;
                    case ConsoleColor.DarkRed: consoleRGB = 0x000080; break;
                    case ConsoleColor.DarkYellow: consoleRGB = 0x008080; break;
                    case ConsoleColor.Gray: consoleRGB = 0x808080; break;
                    case ConsoleColor.Green: consoleRGB = 0x00c000; break;
                    case ConsoleColor.Magenta: consoleRGB = 0xc000c0; break;
                    case ConsoleColor.Red: consoleRGB = 0x0000c0; break;
                    case ConsoleColor.White: consoleRGB = 0xc0c0c0; break;
                    case ConsoleColor.Yellow: consoleRGB = 0x00c0c0; break;
                }
                // extract red, green, blue
                int r = consoleRGB & 0xff, g = (consoleRGB >> 8) & 0xff, b = (consoleRGB >> 16) & 0xff;
                // Distance is the sum of the absolute channel differences: for 0x0000ff, pure red,
                // Red 0x0000c0 scores 63, DarkRed 127 and Magenta 255, so Red wins.
                dist = Abs(r - red) + Abs(g - green) + Abs(b - blue);
                // The strict comparison keeps the lower enum value on ties.
                if (dist < distance_min) {
                    result = (ConsoleColor)ii;
                    distance_min = dist;
                }
            }
            return result;
        }
        /// <summary>
        /// param is one code; color_rgb is read only for 38 and 48.
        /// </summary>
        public static void apply_color_ansi(int param, int color_rgb) {
            switch (param) {
                case 0: //normal
                    high_intensity = false;
                    Console.ForegroundColor = ConsoleColor.Gray;
                    Console.BackgroundColor = ConsoleColor.Black;
                    break;
                case 1: //bold (let it be for *all further displayed characters*)
                    // Besides setting the flag for later 30–47 codes, bold at once brightens the
                    // current dark foreground and background, Black becoming DarkGray; colours
                    // already bright, and DarkGray, stay as they are.
                    high_intensity = true;
                    {
                        ConsoleColor byteV = Console.ForegroundColor;
                        switch (byteV) {
                            case ConsoleColor.Black: Console.ForegroundColor = ConsoleColor.DarkGray; break;
                            case ConsoleColor.DarkRed: Console.ForegroundColor = ConsoleColor.Red; break;
                            case ConsoleColor.DarkGreen: Console.ForegroundColor = ConsoleColor.Green; break;
                            case ConsoleColor.DarkYellow: Console.ForegroundColor = ConsoleColor.Yellow; break;
                            case ConsoleColor.DarkBlue: Console.ForegroundColor = ConsoleColor.Blue; break;
                            case ConsoleColor.DarkMagenta: Console.ForegroundColor = ConsoleColor.Magenta; break;
                            case ConsoleColor.DarkCyan: Console.ForegroundColor = ConsoleColor.Cyan; break;
                            case ConsoleColor.Gray: Console.ForegroundColor = ConsoleColor.White; break;
                        }
                        byteV = Console.BackgroundColor;
                        switch (byteV) {
                            case ConsoleColor.Black: Console.BackgroundColor = ConsoleColor.DarkGray; break;
                            case ConsoleColor.DarkRed: Console.BackgroundColor = ConsoleColor.Red; break;
                            case ConsoleColor.DarkGreen: Console.BackgroundColor = ConsoleColor.Green; break;
                            case ConsoleColor.DarkYellow: Console.BackgroundColor = ConsoleColor.Yellow; break;
                            case ConsoleColor.DarkBlue: Console.BackgroundColor = ConsoleColor.Blue; break;
                            case ConsoleColor.DarkMagenta: Console.BackgroundColor = ConsoleColor.Magenta; break;
                            case ConsoleColor.DarkCyan: Console.BackgroundColor = ConsoleColor.Cyan; break;
                            case ConsoleColor.Gray: Console.BackgroundColor = ConsoleColor.White; break;
                        }
                    }
                    break;
                // A second 7 swaps the colours back.
                case 7: //swap foreground and background
                    {
                        ConsoleColor fore = Console.ForegroundColor;
                        ConsoleColor back = Console.BackgroundColor;
                        Console.ForegroundColor = back;
                        Console.BackgroundColor = fore;
                    }
                    break;
                case 30:
                    // Codes 30–37 and 40–47 pick the bright or the dark member of each pair by
                    // high_intensity, so after code 1 a later 31 gives Red rather than DarkRed
                    // until code 0 clears the flag.
                    Console.ForegroundColor = (high_intensity ? ConsoleColor.DarkGray : ConsoleColor.Black);
                    break;
                case 31:
                    Console.ForegroundColor = (high_intensity ? ConsoleColor.Red : ConsoleColor.DarkRed);
                    break;
                case 32:
                    Console.ForegroundColor = (high_intensity ? ConsoleColor.Green : ConsoleColor.DarkGreen);
                    break;
                case 33:
                    Console.ForegroundColor = (high_intensity ? ConsoleColor.Yellow : ConsoleColor.DarkYellow);
                    break;
                case 34:
                    Console.ForegroundColor = (high_intensity ? ConsoleColor.Blue : ConsoleColor.DarkBlue);
                    break;
                case 35:
                    Console.ForegroundColor = (high_intensity ? ConsoleColor.Magenta : ConsoleColor.DarkMagenta);
                    break;
                case 36:
                    Console.ForegroundColor = (high_intensity ? ConsoleColor.Cyan : ConsoleColor.DarkCyan);
                    break;
                case 37:
                    Console.ForegroundColor = (high_intensity ? ConsoleColor.White : ConsoleColor.Gray);
                    break;
                case 38:
                    // 38 and 48 ignore high_intensity and use the console colour nearest to
                    // color_rgb.
                    Console.ForegroundColor = console_color_nearest_to(color_rgb);
                    break;
                case 40:
                    Console.BackgroundColor = (high_intensity ? ConsoleColor.DarkGray : ConsoleColor.Black);
                    break;
                case 41:
                    Console.BackgroundColor = (high_intensity ? ConsoleColor.Red : ConsoleColor.DarkRed);
                    break;
                case 42:
                    Console.BackgroundColor = (high_intensity ? ConsoleColor.Green : ConsoleColor.DarkGreen);
                    break;
                case 43:
                    Console.BackgroundColor = (high_intensity ? ConsoleColor.Yellow : ConsoleColor.DarkYellow);
                    break;
                case 44:
                    Console.BackgroundColor = (high_intensity ? ConsoleColor.Blue : ConsoleColor.DarkBlue);
                    break;
                case 45:
                    Console.BackgroundColor = (high_intensity ? ConsoleColor.Magenta : ConsoleColor.DarkMagenta);
                    break;
                case 46:
                    Console.BackgroundColor = (high_intensity ? ConsoleColor.Cyan : ConsoleColor.DarkCyan);
                    break;
                case 47:
                    Console.BackgroundColor = (high_intensity ? ConsoleColor.White : ConsoleColor.Gray);
                    break;
                case 48:
                    Console.BackgroundColor = console_color_nearest_to(color_rgb);
                    break;
                case 108: //save
                    // Saving overwrites the single slot, so after nested saves only the latest is
                    // restored.
                    prev_Foreground = Console.ForegroundColor;
                    prev_Background = Console.BackgroundColor;
                    prev_intensity = high_intensity;
                    break;
                case 109: //restore
                    high_intensity=prev_intensity;
                    Console.ForegroundColor = prev_Foreground;
                    Console.BackgroundColor = prev_Background;
                    break;
                // 39, 49, -1 and any unlisted code leave the console unchanged.
                case 39: //next will be displayed with the default foreground color
                    break;
                case 49: //next will be displayed with the default background color
                    break;
                case -1:
                default:
                    break;
            }
        }
        #region PRIVATE
        #endregion
    }
}
#region PUBLIC
// ENUM VALUES
#endregion
