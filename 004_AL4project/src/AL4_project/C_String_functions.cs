namespace AL4_project {
	using System.Text;

	using AL4;

	/// <summary>
	/// Static string helpers for the runtime. Each M_ method bumps its matching CNT_ counter once
	/// per call.
	/// </summary>
	public class C_String_functions : AL4_object {
		public static C_String_functions NoneObj_C_String_functions;
		public static C_String_functions DummyObj_C_String_functions;
		public C_String_functions Write { get => ((C_String_functions)write); set { write = value; } }
		/// <summary>
		/// The hard link is made with flag 0 and the weak link with flag 1. Write starts out
		/// pointing at the object itself.
		/// </summary>
		public static Ref_obj New () {
			C_String_functions Result_ref = new C_String_functions ();
			Result_ref.hard_link = new Ref_obj (Result_ref, 0);
			Result_ref.weak_link = new Ref_obj (Result_ref, 1);
			Result_ref.Write = Result_ref;
			Do_init_fields_not_simple (Result_ref);
			return Result_ref.hard_link;
		}

		public static void Do_init_fields_not_simple (C_String_functions Result) {
		}

		/// <summary>
		/// Like New, but the hard link uses flag 2 and Do_init_fields_not_simple is skipped.
		/// </summary>
		public static Ref_obj New_nofields () {
			C_String_functions Result_ref = new C_String_functions ();
			Result_ref.hard_link = new Ref_obj (Result_ref, 2);
			Result_ref.weak_link = new Ref_obj (Result_ref, 1);
			Result_ref.Write = Result_ref;
			return Result_ref.hard_link;
		}

		public static Ref_obj New_owned (Ref_obj owner) {
			Ref_obj Result = New ();
			Result.Obj.Owned_by (owner);
			return Result;
		}

		/// <summary>
		/// Writes through the NONE object's Write go to the dummy object, so the NONE instance
		/// itself is not changed by them.
		/// </summary>
		public static void init_class_C_String_functions () {
			NoneObj_C_String_functions = ((C_String_functions)New_nofields ().Obj);
			NoneObj_C_String_functions.Is_NONE_object = true;
			DummyObj_C_String_functions = ((C_String_functions)New_nofields ().Obj);
			NoneObj_C_String_functions.write = DummyObj_C_String_functions;
			NoneObj_C_String_functions.DO = new Noneclass_C_String_functions (NoneObj_C_String_functions);
			DummyObj_C_String_functions.DO = new Noneclass_C_String_functions (DummyObj_C_String_functions);
		}

		public override AL4_object NONE_base_obj () {
			return null;
		}

		public override Ref_obj NONE_obj_instance () {
			return NoneObj_C_String_functions.hard_link;
		}

		public Methods_C_String_functions Do => (Methods_C_String_functions)DO;

		public C_String_functions () {
			DO = new Methods_C_String_functions (this);
		}

		public static string[] Names_E_encoding = { "'DEFAULT'", "'ASCII'", "'UTF8'", "'UTF16'", "'UTF16_BIG'", "'UTF7'", "'UTF32'", "'UTF32_BIG'" };

		public static FixAStr DATA = new FixAStr (new string[] {
			"" });

		public static int CNT_M_Add_trail;

		/// <summary>
		/// Adding the same trail twice has no extra effect: "a\" with "\" stays "a\".
		/// </summary>
		public static string M_Add_trail (string X_S, string X_Trail) {
			CNT_M_Add_trail++;
			string Result = "";
			// Add a trailing term
			// if X_S ends in X_Trail, we leave it unchanged,
			// otherwise just concatenate.
			if (M_Ending (X_S, X_Trail)) {
				Result = X_S;
			} else {
				Result = X_S + X_Trail;
			}
			return Result;
		}

		public static int CNT_M_Trailing_slash;

		/// <summary>
		/// An empty path stays empty, so no bare separator is produced.
		/// </summary>
		public static string M_Trailing_slash (string X_P) {
			CNT_M_Trailing_slash++;
			string Result = "";
			// Trailing slash to path
			if (X_P.Equals ("")) {
				return Result;
			}
			Result = M_Add_trail (X_P, M_Path_separator ());
			return Result;
		}

		public static int CNT_M_Path_separator;

		/// <summary>
		/// The platform's path separator: a backslash on Windows, a slash on Linux.
		/// </summary>
		public static string M_Path_separator () {
			CNT_M_Path_separator++;
			string Result = "";
			// Platform dependent path separator character
			Result = System.IO.Path.DirectorySeparatorChar.ToString ();
			return Result;
		}

		public static int CNT_M_Path_sep;

		public static string M_Path_sep () {
			CNT_M_Path_sep++;
			return M_Path_separator ();
		}

		public static int CNT_M_Remove_trailing;

		public static string M_Remove_trailing (string X_S,
			string X_T) {
			CNT_M_Remove_trailing++;
			string Result = "";
			// When you work with trailing strings (which is quite
			// often when working with paths), yu will find it
			// useful to add a trailing separator (Add_trail) or
			// remove it, which is this function.
			//
			// If X_S does not end in X_T, just returns X_S.
			Result = X_S;
			// Only the end is cut. If X_S does not end in X_T, it is returned as is.
			if (M_Ending (X_S, X_T)) {
				Result = AL4_system.Substring (X_S, 0, X_S.Length - 1
					 - X_T.Length);
			}
			return Result;
		}

		public static int CNT_M_Remove_ending;

		public static string M_Remove_ending (string X_S, string X_T) {
			CNT_M_Remove_ending++;
			string Result = "";
			Result = M_Remove_trailing (X_S, X_T);
			return Result;
		}

		public static int CNT_M_Remove_starting;

		public static string M_Remove_starting (string X_S, string X_T) {
			CNT_M_Remove_starting++;
			string Result = "";
			// Like Remove_trailing but for the beginning of string.
			Result = X_S;
			// Only the start is cut. If X_S does not start with X_B, it is returned as is.
			if (M_Starting (X_S, X_T)) {
				Result = AL4_system.Substring (X_S, X_T.Length, X_S.Length -
					 1);
			}
			return Result;
		}

		public static int CNT_M_Starting;

		/// <summary>
		/// The compared range is index 0 through X_B.Length - 1 of X_S.
		/// </summary>
		public static bool M_Starting (string X_S, string X_B) {
			CNT_M_Starting++;
			bool Result = false;
			// True if X_S starts with X_B where having the same value.
			Result = AL4_system.CompareSubstrWithStr (X_S, 0, X_B.Length - 1,
				X_B) == 0;
			return Result;
		}

		public static int CNT_M_Ending;

		/// <summary>
		/// The compared range is the last X_E.Length characters. Example: X_S of length 5 and X_E
		/// of length 2 compare indexes 3 through 4.
		/// </summary>
		public static bool M_Ending (string X_S, string X_E) {
			CNT_M_Ending++;
			bool Result = false;
			// True if X_S ends with X_E where having the same value.
			Result = AL4_system.CompareSubstrWithStr (X_S, X_S.Length - 1 -
				X_E.Length + 1, X_S.Length - 1, X_E) == 0;
			return Result;
		}

		public static int CNT_M_Find_last;

		/// <summary>
		/// The scan runs from X_S.Length - X_W.Length down to 0. Example: lengths 5 and 2 try
		/// positions 3, 2, 1, 0. If X_W is longer than X_S, no position is tried and the result is
		/// -1.
		/// </summary>
		public static int M_Find_last (string X_S, string X_W) {
			CNT_M_Find_last++;
			int Result = 0;
			// Find last position of a part in X_S,
			// Result - Position of the last occurrence of X_Part or -1
			// if not present.
			// Start position is the end of the part to be found in
			// order to avoid candidates that are too short.
			int I = 0;
			int Last = 0;
			Last = X_W.Length - 1;
			int Diff_to = X_S.Length - X_W.Length; int Diff_downto = 0;
			Diff_downto--;
			for (I = Diff_to; I > Diff_downto; I--) {
				// Decrementing the shared activity counter lets long loops be checked
				// periodically.
				if (--AL4_system.global_activity_counter < 0) {
					AL4_system.check_long_operation ();
				}
				if (AL4_system.CompareSubstrWithStr (X_S, I, I + Last, X_W) ==
					 0) {
					Result = I;
					return Result;
				}
			}
			Result = -1;
			return Result;
		}

		public static int CNT_M_Find_from;

		/// <summary>
		/// The search stops before Fin = X_S.Length - X_W.Length + 1. Example: lengths 5 and 2 try
		/// positions up to 3.
		/// </summary>
		public static int M_Find_from (string X_S, int X_From, string X_W) {
			CNT_M_Find_from++;
			int Result = 0;
			// Similar to Find_last, but find the first occurrence of
			// the part X_W in X_S starting the search at position X_From.
			// If X_From is greater than X_S length, -1 is returned.
			int I = 0;
			int Last = 0;
			int From = 0;
			int Fin = 0;
			Last = X_W.Length - 1;
			From = X_From;
			Fin = X_S.Length - X_W.Length;
			Fin++;
			for (I = From; I < Fin; I++) {
				if (--AL4_system.global_activity_counter < 0) {
					AL4_system.check_long_operation ();
				}
				if (AL4_system.CompareSubstrWithStr (X_S, I, I + Last, X_W) ==
					 0) {
					Result = I;
					return Result;
				}
			}
			Result = -1;
			return Result;
		}

		public static int CNT_M_Char;

		/// <summary>
		/// The int is cast to a UTF-16 code unit, so values above 127 are accepted too.
		/// </summary>
		public static string M_Char (int X_I) {
			CNT_M_Char++;
			string Result = "";
			// character ASCII to string
			Result = "" + ((char)X_I);
			return Result;
		}

		public static int CNT_M_Ord;

		public static int M_Ord (string X_Ch) {
			CNT_M_Ord++;
			int Result = 0;
			// First ASCII character of string code
			Result = (X_Ch + (char)0) [0];
			return Result;
		}

		public static int CNT_M_Upper;

		public static string M_Upper (string X_S) {
			CNT_M_Upper++;
			string Result = "";
			// convert all 26 letters to upper case
			Result = X_S.ToUpper ();
			return Result;
		}

		public static int CNT_M_Lower;

		public static string M_Lower (string X_S) {
			CNT_M_Lower++;
			string Result = "";
			// convert all 26 letters to lower case
			Result = X_S.ToLower ();
			return Result;
		}

		public static int CNT_M_Trim;

		public static string M_Trim (string X_S) {
			CNT_M_Trim++;
			string Result = "";
			// Trim - remove spaces from both ends
			Result = M_TrimR (X_S);
			Result = M_TrimL (Result);
			return Result;
		}

		public static int CNT_M_TrimR;

		public static string M_TrimR (string X_S) {
			CNT_M_TrimR++;
			string Result = "";
			// Remove spaces from right end
			for (int i = X_S.Length - 1; i >= 0; i--) {
				// Any code at or below ' ' counts as blank, so control characters are trimmed as
				// well.
				if (X_S[i] > ' ') {
					return X_S.Substring (0, i + 1);
				}
			}
			// Result will be empty, because the string is all spaces
			Result = "";
			return Result;
		}

		public static int CNT_M_TrimL;

		public static string M_TrimL (string X_S) {
			CNT_M_TrimL++;
			string Result = "";
			// Remove spaces from left end
			for (int i = 0; i < X_S.Length; i++) {
				if (X_S[i] > ' ') {
					return X_S.Substring (i);
				}
			}
			// Result will be empty, because the string is all spaces
			Result = "";
			return Result;
		}

		public static int CNT_M_RTrim;

		public static string M_RTrim (string X_S) {
			CNT_M_RTrim++;
			string Result = "";
			Result = M_TrimR (X_S);
			return Result;
		}

		public static int CNT_M_LTrim;

		public static string M_LTrim (string X_S) {
			CNT_M_LTrim++;
			string Result = "";
			Result = M_TrimL (X_S);
			return Result;
		}

		public static int CNT_M_Split;

		public static void M_Split (ArrayStr X_Dest, string X_S,
			string X_By) {
			CNT_M_Split++;
			X_Dest.Clear ();
			// StringSplitOptions.None keeps empty parts: "a,,b" split by "," gives "a", "", "b".
			var Parts = X_S.Split (new string[] {X_By},
				System.StringSplitOptions.None);
			foreach (string Part in Parts) {
				X_Dest.Add (Part);
			}
		}

		public static int CNT_M_Replace;

		public static string M_Replace (string X_S, string X_F,
			string X_T) {
			CNT_M_Replace++;
			string Result = "";
			int I = 0;
			Result = X_S;
			// Only the first occurrence of X_F is replaced.
			I = AL4_system.Find_str (Result, X_F);
			// Not found
			if (I < 0) {
				return Result;
			}
			// Replace the found part
			Result = AL4_system.Substring (Result, 0, I - 1) + X_T +
				AL4_system.Substring (Result, I + X_F.Length, Result.Length -
				1);
			return Result;
		}

		public static int CNT_M_Replace_all;

		/// <summary>
		/// Every occurrence of X_F is replaced, left to right; an empty X_F changes nothing.
		/// </summary>
		public static string M_Replace_all (string X_S, string X_F,
			string X_T) {
			CNT_M_Replace_all++;
			if (X_F == "") {
				return X_S;
			}
			return X_S.Replace (X_F, X_T);
		}

		public static int CNT_M_Remove_all;

		public static string M_Remove_all (string X_S, string X_F) {
			CNT_M_Remove_all++;
			return M_Replace_all (X_S, X_F, "");
		}

		public static int CNT_M_Count_char;

		/// <summary>
		/// How many times the character X_C (a one-character string) stands in X_S.
		/// </summary>
		public static int M_Count_char (string X_S, string X_C) {
			CNT_M_Count_char++;
			int Result = 0;
			if (X_C.Length == 0) {
				return Result;
			}
			for (int I = 0; I < X_S.Length; I++) {
				if (X_S[I] == X_C[0]) {
					Result++;
				}
			}
			return Result;
		}

		public static int CNT_M_Merge1;

		/// <summary>
		/// The items of X_A joined with X_By between them, so {"a", "b"} with "," gives "a,b".
		/// </summary>
		public static string M_Merge1 (ArrayStr X_A, string X_By) {
			CNT_M_Merge1++;
			System.Text.StringBuilder Sb = new System.Text.StringBuilder ();
			for (int I = 0; I < X_A.Count; I++) {
				if (I > 0) {
					Sb.Append (X_By);
				}
				Sb.Append (X_A[I]);
			}
			return Sb.ToString ();
		}

		public static int CNT_M_Contains;

		/// <summary>
		/// True when X_S is one of the items of X_A; with X_Ignore_case letter case does not count.
		/// </summary>
		public static bool M_Contains (ArrayStr X_A, string X_S, bool X_Ignore_case) {
			CNT_M_Contains++;
			for (int I = 0; I < X_A.Count; I++) {
				if (X_Ignore_case ? M_Lower (X_A[I]) == M_Lower (X_S) : X_A[I] == X_S) {
					return true;
				}
			}
			return false;
		}

		public static int CNT_M_if;

		public static string M_if (bool X_Cond, string X_T) {
			CNT_M_if++;
			return X_Cond ? X_T : "";
		}

		public static int CNT_M_if_else;

		public static string M_if_else (bool X_Cond, string X_T, string X_F) {
			CNT_M_if_else++;
			return X_Cond ? X_T : X_F;
		}

		public static int CNT_M_Inner_encoding;

		/// <summary>
		/// The encoding strings have inside this runtime, as a value of Names_E_encoding.
		/// </summary>
		public static byte M_Inner_encoding () {
			CNT_M_Inner_encoding++;
			return C_NATIVE_String_functions.M_Get_inner_encoding ();
		}

		public static int CNT_M_Bytes_from_default;

		public static void M_Bytes_from_default (ArrayByte X_D, string X_S) {
			CNT_M_Bytes_from_default++;
			C_NATIVE_String_functions.M_Get_bytes_from_default (X_D, X_S);
		}

		public static int CNT_M_Repeat;

		public static string M_Repeat (string X_What, int X_Count) {
			CNT_M_Repeat++;
			string Result = "";
			int I = 0;
			// protection against ednless or huge repetitions
			try {
				// Runs X_Count times. A count of zero or less gives "".
				for (I = 1 + 0; I < (X_Count + (1)); I++) {
					if (--AL4_system.global_activity_counter < 0) {
						AL4_system.check_long_operation ();
					}
					Result = Result + X_What;
				}
				return Result;
			} catch (System.OutOfMemoryException E) {
				AL4_system.Any_exception (E);
				if (AL4_system.Recursion_counter > 1) {
					throw;
				}
				return "";
			}
		}

		public static int CNT_M_Encoding_supported;

		/// <summary>
		/// Returns true for every encoding value.
		/// </summary>
		public static bool M_Encoding_supported (byte X_E) {
			CNT_M_Encoding_supported++;
			bool Result = false;
			Result = true;
			return Result;
		}

		public static int CNT_M_Bytes_to_ascii;

		public static string M_Bytes_to_ascii (ArrayByte X_B) {
			CNT_M_Bytes_to_ascii++;
			string Result = "";
			System.Text.StringBuilder Sb = new System.Text.StringBuilder ();
			Sb.Capacity = X_B.Count;
			for (int I = 0; I < X_B.Count; I++) {
				// Each byte becomes the char with the same code, so bytes 128 to 255 map one to
				// one.
				Sb.Append ((char) X_B[I]);
			}
			Result = Sb.ToString ();
			return Result;
		}

		public static int CNT_M_Bytes_to_utf8;

		public static string M_Bytes_to_utf8 (ArrayByte X_B) {
			CNT_M_Bytes_to_utf8++;
			string Result = "";
			// X_B must be a FixAByte, or the cast throws.
			Result = System.Text.Encoding.UTF8.GetString (((FixAByte)X_B)
				.BaseList.BaseList.ToArray ());
			return Result;
		}

		public static int CNT_M_Bytes_to_utf7;

		public static string M_Bytes_to_utf7 (ArrayByte X_B) {
			CNT_M_Bytes_to_utf7++;
			string Result = "";
			Result = System.Text.Encoding.UTF7.GetString (((FixAByte)X_B)
				.BaseList.BaseList.ToArray ());
			return Result;
		}

		public static int CNT_M_Bytes_to_utf16;

		public static string M_Bytes_to_utf16 (ArrayByte X_B) {
			CNT_M_Bytes_to_utf16++;
			string Result = "";
			Result = System.Text.Encoding.Unicode.GetString (((FixAByte)X_B)
				.BaseList.BaseList.ToArray ());
			return Result;
		}

		public static int CNT_M_Bytes_to_utf16_big;

		public static string M_Bytes_to_utf16_big (ArrayByte X_B) {
			CNT_M_Bytes_to_utf16_big++;
			string Result = "";
			Result = System.Text.Encoding.BigEndianUnicode.GetString
				(((FixAByte)X_B).BaseList.BaseList.ToArray ());
			return Result;
		}

		public static int CNT_M_Bytes_to_utf32;

		public static string M_Bytes_to_utf32 (ArrayByte X_B) {
			CNT_M_Bytes_to_utf32++;
			string Result = "";
			Result = System.Text.Encoding.UTF32.GetString (((FixAByte)X_B)
				.BaseList.BaseList.ToArray ());
			return Result;
		}

		public static int CNT_M_Bytes_to_utf32_big;

		public static string M_Bytes_to_utf32_big (ArrayByte X_B) {
			CNT_M_Bytes_to_utf32_big++;
			string Result = "";
			byte[] Big_endian;
			// The backing array is read directly when there is one, which avoids a copy. It is
			// only read, never written.
			if (((FixAByte)X_B).BaseList is FixAByte_OnArray) {
				Big_endian = ((FixAByte_OnArray) ((FixAByte)X_B).BaseList)
					.BaseArray;
			} else {
				Big_endian = ((FixAByte)X_B).BaseList.BaseList.ToArray ();
			}
			byte[] Little_endian = new byte[Big_endian.Length];
			// Convert to little endian
			for (int I = 0; I < Big_endian.Length; I += 4) {
				byte C1 = Big_endian[I];
				byte C2 = Big_endian[I + 1];
				byte C3 = Big_endian[I + 2];
				byte C4 = Big_endian[I + 3];
				Little_endian[I] = C4;
				Little_endian[I + 1] = C3;
				Little_endian[I + 2] = C2;
				Little_endian[I + 3] = C1;
			}
			Result = System.Text.Encoding.UTF32.GetString (Little_endian);
			return Result;
		}

		public static int CNT_M_Bytes_from_ascii;

		public static void M_Bytes_from_ascii (ArrayByte X_D, string X_S) {
			CNT_M_Bytes_from_ascii++;
			X_D.Clear ();
			System.Byte[] Cs = System.Text.Encoding.ASCII.GetBytes (X_S);
			((DynAByte)X_D).BaseList.Capacity = Cs.Length;
			for (int I = 0; I < Cs.Length; I++) {
				X_D.Add (Cs[I]);
			}
		}

		public static int CNT_M_Bytes_from_utf8;

		public static void M_Bytes_from_utf8 (ArrayByte X_D, string X_S) {
			CNT_M_Bytes_from_utf8++;
			X_D.Clear ();
			System.Byte[] Cs = System.Text.Encoding.UTF8.GetBytes (X_S);
			((DynAByte)X_D).BaseList.Capacity = Cs.Length;
			for (int I = 0; I < Cs.Length; I++) {
				X_D.Add (Cs[I]);
			}
		}

		public static int CNT_M_Bytes_from_utf7;

		public static void M_Bytes_from_utf7 (ArrayByte X_D, string X_S) {
			CNT_M_Bytes_from_utf7++;
			X_D.Clear ();
			System.Byte[] Cs = System.Text.Encoding.UTF7.GetBytes (X_S);
			((DynAByte)X_D).BaseList.Capacity = Cs.Length;
			for (int I = 0; I < Cs.Length; I++) {
				X_D.Add (Cs[I]);
			}
		}

		public static int CNT_M_Bytes_from_utf16;

		public static void M_Bytes_from_utf16 (ArrayByte X_D, string X_S) {
			CNT_M_Bytes_from_utf16++;
			X_D.Clear ();
			System.Byte[] Cs = System.Text.Encoding.Unicode.GetBytes (X_S);
			((DynAByte)X_D).BaseList.Capacity = Cs.Length;
			for (int I = 0; I < Cs.Length; I++) {
				X_D.Add (Cs[I]);
			}
		}

		public static int CNT_M_Bytes_from_utf16_big_endian;

		public static void M_Bytes_from_utf16_big_endian (ArrayByte X_D,
			string X_S) {
			CNT_M_Bytes_from_utf16_big_endian++;
			X_D.Clear ();
			System.Byte[] Cs = System.Text.Encoding.BigEndianUnicode
				.GetBytes (X_S);
			((DynAByte)X_D).BaseList.Capacity = Cs.Length;
			for (int I = 0; I < Cs.Length; I++) {
				X_D.Add (Cs[I]);
			}
		}

		public static int CNT_M_Bytes_from_utf32;

		public static void M_Bytes_from_utf32 (ArrayByte X_D, string X_S) {
			CNT_M_Bytes_from_utf32++;
			X_D.Clear ();
			System.Byte[] Cs = System.Text.Encoding.UTF32.GetBytes (X_S);
			((DynAByte)X_D).BaseList.Capacity = Cs.Length;
			for (int I = 0; I < Cs.Length; I++) {
				X_D.Add (Cs[I]);
			}
		}

		public static int CNT_M_Bytes_from_utf32_big_endian;

		public static void M_Bytes_from_utf32_big_endian (ArrayByte X_D,
			string X_S) {
			CNT_M_Bytes_from_utf32_big_endian++;
			X_D.Clear ();
			System.Byte[] Cs = System.Text.Encoding.UTF32.GetBytes (X_S);
			// Swap byte order of each 32-bit unit
			for (int I = 0; I < Cs.Length; I += 4) {
				byte C1 = Cs[I];
				byte C2 = Cs[I + 1];
				byte C3 = Cs[I + 2];
				byte C4 = Cs[I + 3];
				Cs[I] = C4;
				Cs[I + 1] = C3;
				Cs[I + 2] = C2;
				Cs[I + 3] = C1;
			}
			((DynAByte)X_D).BaseList.Capacity = Cs.Length;
			for (int I = 0; I < Cs.Length; I++) {
				X_D.Add (Cs[I]);
			}
		}

		public static int CNT_M_Unicode16_to_Ansi;

		public static void M_Unicode16_to_Ansi (string X_U, ArrayByte X_A) {
			CNT_M_Unicode16_to_Ansi++;
			StringFunctions.Do_unicode16_to_ansi (X_U, X_A);
		}

		public static int CNT_M_Hex;

		/// <summary>
		/// Uppercase hex with at least X_Min digits. Example: 255 with X_Min 4 gives "00FF". 0
		/// produces no digits, then padding adds X_Min zeros.
		/// </summary>
		public static string M_Hex (int X_N, int X_Min) {
			CNT_M_Hex++;
			string Result = "";
			int V = 0;
			int I = 0;
			int Ch = 0;
			V = X_N;
			// At most 20 nibbles are emitted, which is enough for any 32-bit value.
			for (I = 1 + 0; I < (20 + 1); I++) {
				if (--AL4_system.global_activity_counter < 0) {
					AL4_system.check_long_operation ();
				}
				if (V == 0) {
					break;
				}
				Ch = V & 15;
				V = AL4_system.ShiftRight (V, 4);
				// 0-9
				if (Ch < 10) {
					Result = M_Char (M_Ord ("0") + Ch) + Result;
				} else {
					Result = M_Char (M_Ord ("A") + Ch - 10) + Result;
				}
			}
			// Pad with leading zeros if shorter than minimum
			for (I = Result.Length + 1 + 0; I < (X_Min + 1); I++) {
				if (--AL4_system.global_activity_counter < 0) {
					AL4_system.check_long_operation ();
				}
				Result = "0" + Result;
			}
			return Result;
		}
	}

	public class Noneclass_C_String_functions:
		Methods_C_String_functions {
		public Noneclass_C_String_functions (C_String_functions
			obj_this): base (obj_this) {}

		/// <summary>
		/// The NONE and dummy objects own nothing, so erasing does nothing.
		/// </summary>
		public override void Erase () {
		}
	}
}
