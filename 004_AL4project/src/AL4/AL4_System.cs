using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
namespace AL4 {
 //common procedures
public partial class AL4_system {
	// Not a constant: C_System_functions.M_Set_maximum_recursion changes it.
	public static int Max_recursion_deep = 128;
	static public int Recursion_counter=0;

	[ThreadStatic]
	static public List<string> Errors=null;
	static public bool Need_console=false;

	
	[DllImport("kernel32.dll")]
	static extern bool AllocConsole();
	//symbol related funcs
public static string Single_symbol(string S, int Pos) {
	// Out of range gives a one-character string holding char 0, not an empty string.
	if (Pos>=0 && S.Length>Pos )
			return (""+S[Pos]);
	else
			return ""+(char)0;
}
public static string Change_single_symbol(string S, int Pos, string New_ch) {
	if (Pos>=0 && S.Length>Pos )
			S = Substring(S,0,Pos-1)+	New_ch+Substring(S, Pos+1, S.Length-1);
	return S;
}

//substring corresponding with delphi/FreePascal implementation - substring( string, pos_from, pos_to)
public static string Substring(string S, int from, int to) {
	// Bounds are 0-based and inclusive: "hello", 1, 3 gives "ell". The to<from test runs before
	// clamping, and a to past the end is cut to the last character.
	if ((to<from) || (S.Length<=from)) 
			return "";
	if (from<0) from=0;
	if (S.Length<=to) to=S.Length-1;
	return S.Substring(from, to-from+1);
}

public static int CompareSubstrings(string S1, string S2, int from1, int to1, int from2, int to2)
{ int err, k2;
	if (from1<0) from1=0;
	if (from2<0) from2=0;
	if (to1>=S1.Length) to1=S1.Length-1;
	if (to2>=S2.Length) to2=S2.Length-1;

	k2 = from2;
	for(int k1 = from1; k1<=to1; k1++, k2++) {
	if (k2>to2) {
		return (k1<=to1) ? 1: 0;
	}
		// Returns the difference of the first unequal chars, not just its sign, so "z" against "a"
		// gives 25. A range that runs out first compares lower: -1 if it is S1's, 1 if it is S2's.
		err = S1[k1]-S2[k2];
		if (err!=0) return err;
	}
	return (k2<=to2) ? -1 : 0;
} //funcion CompareSubstrings( S1,S2 : RawByteString; from1,to1,from2,to2: Integer): Longint;

//substring with string
public static int CompareSubstrWithStr(string S1, int from1, int to1, string S2) {
	int err;
	if (from1<0) from1=0;
	if (to1>=S1.Length) to1=S1.Length-1;
	int k2 = 0; //S2 index
	for(int k1 =from1; k1<=to1; k1++, k2++) {
	if (k2>=S2.Length) {
		return (k1<=to1) ? (1) : 0;
	}
		// Same rules as CompareSubstrings, with S2 taken whole.
		err = S1[k1]- S2[k2];
		if (err!=0) return err;
	}
	return (k2<S2.Length) ? (-1) : 0;
} //CompareSubstrWithStr

public static bool ArrayContains(int[] A, int Value) {
	for (int i = 0; i < A.Length; i++) if (A[i]==Value) return true;
	return false;
}
public static bool ArrayContains(byte[] A, byte Value) {
	for (int i = 0; i < A.Length; i++) if (A[i]==Value) return true;
	return false;
}
public static bool ArrayContains(string[] A, string Value) {
	for (int i = 0; i < A.Length; i++) if (A[i]==Value) return true;
	return false;
}
public static bool ArrayContains<T>(T[] A, T Value) {
	for (int i = 0; i < A.Length; i++) if (EqualityComparer<T>.Default.Equals(A[i], Value)) return true;
	return false;
}

//command-line arguments: every Main stores its args here before any class is set up
public static List<string> System_parameters = new List<string>();

//profiler counters: each counted block calls inc_cnt with its own pair on entry and again on exit
public static long inc_cnt(ref long CNT, ref long CNT1) {
	// CNT1 counts the steps and is odd while the block runs; a step that makes it odd is an entry
	// and adds one to CNT, so CNT is the number of times the block was entered (and the id of the
	// current pass). A per-line pair gets CNT1 = 0 before its entry, so a pass that left without
	// its exit step (break, continue, return) does not turn the next entry into an exit.
	CNT1++;
	if ((CNT1 & 1) != 0) CNT++;
	return CNT;
}

public static int EnumAsInt<T>(T X) where T : IConvertible {
	return Convert.ToInt32(X);
}

public static long imin(long X, long Y) { return (X<Y) ? X : Y; }
public static long imax(long X, long Y) { return (X>Y) ? X : Y; }
public static int imin(int X, int Y) { return (X<Y) ? X : Y; }
public static int imax(int X, int Y) { return (X>Y) ? X : Y; }

//-1, 0 or 1 as X is less than, equal to or greater than Y
public static int Compare(long X, long Y) {
	return (X<Y) ? -1 : ((X>Y) ? 1 : 0);
}

public static void Dec(ref int X) { X--; }

//Console.ReadLine gives null at the end of input; it is read as the end-of-file character (Ctrl-Z)
public const string EOF_symbol = "\x1A";
public static string Null_to_EOF(string S) {
	return S ?? EOF_symbol;
}

 
 public static string Replace_symbol( string S, int i, string r) {
  if ((i<0) || (i>=S.Length)) return S;
  return S.Substring(0,i)+r+S.Substring(i+1);
 }
 
 //------ pascal assign string to local string array ----------------------
 public static void Assign_short_str( ref string Dest, string Source, int MaxLen) {
  Dest = Source;
  if (Dest.Length > MaxLen) {
    Dest = Dest.Substring(0, MaxLen);
    }
 }
 
 
	// ------------------ converting Pascal's "short string" to STR (C#)-----------
 public static string Short_str_as_STR( char[] Src) {
	  int i;
			int h = 0;
   for (i=0; i<Src.Length; i++) {
    // Stops at the first char 0. Without one, the whole array is taken.
    if (Src[i]==0) break;
			 h++;
   }
   var sb = new System.Text.StringBuilder(h);
   sb.Capacity = h;
			for (int x=0; x<h; x++)
					sb.Append(Src[x]);
   return sb.ToString();
 }
	 
		//conversion from numbers to string
	public static string Str(int x) {
		return x.ToString();
	}
	
	public static string Str(double x) {
		// ToString follows the current culture, so a decimal comma is turned into a dot.
		string s = x.ToString().Replace(',', '.');
		//converting Delphi reals (6.000000e+001) to %g format as in gcc
		s = s.Replace('e', 'E');
		// Strips zeros that follow a sign or E, so "1E-05" becomes "1E-5". Index 0 is never
		// checked, so "-0.5" keeps its zero.
		for (int er=s.Length-2; er>0; er--) {
			if ((s[er] != '-') && (s[er] != '+') && (s[er] != 'E'))
				continue;
			while ((s[er + 1] == '0') && (er < s.Length - 1)) {
			s = s.Substring(0, er + 1) + s.Substring(er + 2);
			}
		}
		return s;
		}
		
public static string Str(bool x) {
				return x ? "TRUE" : "FALSE";
	}
	
	//conversion from string to other values
public static int Int(string s) { //Int function for 'signed decimal constant'
	int z = 0;
	bool NegZ = false;
	  int i = 0;
	if (s=="") return z;
	// A '-' sign is not recognized: "-5" stops at the sign and gives 0, while "=1_2" gives -12.
	// Parsing stops at the first other non-digit, and an empty string gives 0.
	if (s[i]=='=')  //special code for negative numbers
	{
	 i++;
	 NegZ = true; 
	}
	else
	 {
	  if (s[i]=='+')
	  i++;
	 }
	for (int j=i; j<s.Length; j++)
	 {
		 if (s[j]=='_')
			 continue;
	  if (s[j]<'0' || s[j]>'9') break;
	  z = z*10 + (s[j] - '0');
	 };
	if (NegZ)
	 return -z;
	else
	 return z;
}
	
public static int RealAsInt(double X) { 
	return (int)X;
}


static string hex16(int value16) {
		string h = "";
		for (int i=0; i<4; i++) {
			// Takes bits 12..15 on each pass, so only the low 16 bits are shown, high nibble
			// first: 'A' (65) gives "0041".
			int nibble = (value16>>12) & 0x0f;
			value16 <<= 4;
			if (nibble<10)
				h += (char)('0'+nibble);
			else
				h += (char)('A'+nibble-10);
		}
		return h;
}
	
	
public static string StrHex16(string s) {
		string res = "";
		// Four hex digits per char, so "AB" gives "00410042".
		for (int i=0; i<s.Length; i++)
				res += hex16((int)s[i]);
		return res;
}
	
	
 public static int ShiftLeft(int i, int n) { return i<<n; }
 // Pascal's shr is a logical shift: zeros come in from the left, also for a negative number.
 public static int ShiftRight(int i, int n) { return (int)((uint)i>>n); }
 public static int RotateLeft(int i, int n) { return (i<<n) | (int)((uint)i>>(32-n)); }
 public static int RotateRight(int i, int n) { return (int)((uint)i>>n) | (i<<(32-n)); }
 // 64-bit rotations: the bits shifted out at one end come back in at the other.
 public static long RotateLeft(long i, int n) { return (long)(((ulong)i<<n) | ((ulong)i>>(64-n))); }
 public static long RotateRight(long i, int n) { return (long)(((ulong)i>>n) | ((ulong)i<<(64-n))); }
	
 public static int Find_str(string S, string Pattern) {
			// String.IndexOf(string) compares culture-sensitively here. It returns 0 for an empty
			// pattern and -1 if the pattern is not found.
			var i = S.IndexOf(Pattern);
			return i;
 }
	
public static bool Is_none(Ref_obj obj) {
	// Also true for any reference whose object was erased, since Erase redirects it to the
	// placeholder.
	return obj.Obj.Is_NONE_object;
}

public static double Safe_div(double X, double Y) {
	if (Y==0.0) {
		// An X of 0 or NaN also yields negative infinity.
		return (X>0.0) ? double.PositiveInfinity : double.NegativeInfinity;
	}
	try {
		return X/Y;
	} catch(Exception E) {
		Any_exception(E);
		return double.NaN;
	}
}

public static int Safe_div_int(int X, int Y) {
	if (Y==0) {
		// An X of 0 yields int.MinValue.
		return (X>0) ? int.MaxValue : int.MinValue;
	}
	return X / Y;
}

public static int Safe_rest(int X, int Y) {
	if (Y==0) {
		// A zero divisor returns X itself.
		return X;
	}
	return X % Y;
}
	
	
public static void STOP(string message) {
	throw new AL4.Stop(message);
}
	
	
public static void Any_exception(Exception E) {
	if (Errors==null) {
		Errors = new List<string>();
	}
	//We save just ten last exceptions
	if (Errors.Count>=10) {
		// With ten entries, the one at index 5 is dropped and the new index 5 is blanked. The log
		// then keeps the five oldest messages, an empty separator and the four newest: e0..e9 plus
		// e10 gives e0..e4, "", e7, e8, e9, e10.
		Errors.RemoveAt(5);
		Errors[5] = "";
	}
	Errors.Add(E.GetType().Name+": "+E.Message);
}
	

public static void Reset_errors() {
	Errors = null;
}
	
	
public static int Errors_count() {
	if (Errors==null) {
		return 0;
	}
	return Errors.Count;
}
	
	
public static string Errors_info(int index) {
		if (Errors==null || index<0 || index>=Errors.Count) {
				return "";
		}
		return Errors[index];
}
	

public static Ref_obj As_obj(Ref_obj X, Ref_obj None_y) {
		var xc = X.Obj;
		while (xc != null) {
				// Walks X's class chain through NONE_base_obj. X is returned if any level shares
				// None_y's placeholder, otherwise None_y, so a failed cast gives the NONE object
				// rather than null.
				if (xc.NONE_obj_instance().Obj == None_y.Obj) {
						return X;
				}
				xc = xc.NONE_base_obj();
		}
		return None_y;
}

		//  ------------   startup_dir/path -----------------------
		
public static string Start_dir() {
	return Startup_path();
}
	
	
public static string Startup_path() {
		//like PChar(&(ParamStr(0)[1]))
		var s = Environment.CommandLine;
		// Takes the first command-line token, quoted or up to the first space, and returns its
		// directory with a trailing backslash; a bare file name has no directory and gives "".
		if (s[0]=='"') {//Quoted string only ends if a terminating quote character is reached
			s = s.Substring(1);
			var i = s.IndexOf('"');
			s = s.Substring(0,i);
		} else {
			 var i = s.IndexOf(' ');
			 if (i>0) {
				s = s.Substring(0,i);
			 }
		}
		s = Path.GetDirectoryName(s);
		if (s != "" && s[s.Length-1] != '\\')
		    s += '\\';
		return s;
} //Startup_path

//Tracing info (test) 
public static long Test_caller;
	
public static void Clear_test_data(long[] test_lines, long[] init_test_lines) {
	for (int i = 0; i < (int)test_lines.Length; i++) {
		 // Negative entries, such as those set by Remove_test_data, are kept. Only non-negative
		 // ones are restored.
		 if (test_lines[i]>=0) {
				if (i>=(int)init_test_lines.Length)
					return;
				test_lines[i] = init_test_lines[i];
		 }
	}
}

	
public static void Remove_test_data(long[] test_lines, int from, int to) {
	for (int i = from; i < to; i++) {
		if (i>=(int)test_lines.Length) {return;}
		// Marks positions from..to-1 with -from and stops at the array end.
		test_lines[i] = -(long)from;
	}
}
	
	
public static void Output_test_data(long[] test_lines,
		List<int> test_assert,
		List<string> test_assert_failed_text,
		string Class_test_file, string Class_path_source) {
	string FN = Class_test_file;
	string line="";
	TextWriter f = new StreamWriter(FN);
	try {
		f.WriteLine("source: "+Class_path_source);
		for (int i=0; i<test_lines.Length; i++) {
			line += test_lines[i]+" ";
			// Numbers are joined with spaces, and a line is written once it reaches 75 characters.
			if (line.Length>=75) {
				f.WriteLine(line);
				line = "";
			}
		};
		if (line!="") {
			f.WriteLine(line);
		}
		if (test_assert!=null) {
			f.WriteLine("* assertions failed in lines:");
			for (int i=0; i<test_assert.Count; i++) {
				// test_assert_failed_text runs parallel to test_assert and needs at least as many
				// entries.
				f.Write(test_assert[i]);
				if (test_assert_failed_text[i]!="")
					f.Write(" "+test_assert_failed_text[i]);
				f.WriteLine("");
			}
		}
	} finally {
		f.Close();
	}

} //Output_test_data

	
public static void Assertion_failed(int line, ref List<int> test_assert, ref List<string> test_assert_failed_text, string text_if_failed) {
	// Both lists are created together, so they are either both null or of equal length.
	if (test_assert==null) {
		test_assert = new List<int>();
		test_assert_failed_text = new List<string>();
	}
	test_assert.Add(line);
	test_assert_failed_text.Add(text_if_failed);
}
	
public static void Write(string S) {
	// The flag is cleared first, so only the first Write after Need_console is set allocates a
	// console. AllocConsole comes from kernel32 and is Windows only.
	if (Need_console) {
		Need_console = false;
		AllocConsole();
	}
	Redirect_write(S);
} //Write

//every Write goes through Redirect_write; a program may set its own writer (e.g. one that reads
//ANSI colour codes) and set Write_direct back for plain console output
public static Action<string> Redirect_write = Write_direct;
public static void Write_direct(string S) {
	Console.Write(S);
} //Write_direct

public static void WriteLine(string S) {
	Write(S+"\n");
} //WriteLine
	
public static void Save_strings(List<string> L, string Path) {
	try {
		TextWriter f = new StreamWriter(Path);
		for (int i=0; i<L.Count(); i++) {
			f.WriteLine(L[i]);
		}
		f.Close();
	} catch(Exception E) {
		Any_exception(E);
	}
}

public static bool Is_TEST_stage() {
	return false;
}

public static List<int> Stack_functions = new List<int>();
public static List<int> Stack_lines = new List<int>();
public static List<IntPtr> Stack_local_var = new List<IntPtr>();
public static List<double> Stack_real_var = new List<double>();
public static List<Object> Stack_obj_var = new List<Object>();
public static int Stack_ptr_fn; //<-- fn
public static int Stack_ptr_local_var;
public static int Stack_ptr_real_var;
public static int Stack_ptr_obj_var;

public static void stack_inc(int fn, int d_Stack_local, int d_Stack_real, int d_Stack_obj) {
	// Keeps one spare slot past the pointer. Stack_lines grows in step with Stack_functions so
	// both share indices.
	if (Stack_functions.Count <= (Stack_ptr_fn+1)) {
			Stack_functions.Add(-1);
			Stack_lines.Add(0);
	}
	Stack_functions[Stack_ptr_fn++]=fn;
	// Each list is grown so the frame's slots, from the old pointer up to pointer plus delta,
	// exist before the pointer moves.
	while (Stack_local_var.Count <= (Stack_ptr_local_var+d_Stack_local)) {
			Stack_local_var.Add((IntPtr)0);
	}
	while (Stack_real_var.Count <= (Stack_ptr_real_var+d_Stack_real)) {
			Stack_real_var.Add(0.0);
	}
	while (Stack_obj_var.Count <= (Stack_ptr_obj_var+d_Stack_obj)) {
			Stack_obj_var.Add(null);
	}
	Stack_ptr_local_var += d_Stack_local;
	Stack_ptr_real_var += d_Stack_real;
	Stack_ptr_obj_var += d_Stack_obj;
}

public static void stack_dec(int d_Stack_local, int d_Stack_real, int d_Stack_obj) {
	// Needs the same deltas as the matching stack_inc. Slots are cleared on the way out so the
	// lists keep no stale objects alive.
	Stack_ptr_fn--;
	for (int i=d_Stack_local; i>0; i--) {
		Stack_local_var[--Stack_ptr_local_var] = (IntPtr)0;
	}
	for (int i=d_Stack_real; i>0; i--) {
		Stack_real_var[--Stack_ptr_real_var] = 0.0;
	}
	for (int i=d_Stack_obj; i>0; i--) {
		Stack_obj_var[--Stack_ptr_obj_var] = null;
	}
}

//trace stack: two slots per level (function id, counter) below SP_fun; sized for Max_recursion_deep
//levels, and M_Set_maximum_recursion makes a new one when the depth changes
public static long[] stack_functions = new long[Max_recursion_deep*2];
public static int SP_fun = 0;
//block tracing is on while the function stack is shorter than this level (0: off)
public static int Level_trace_blocks = 0;

public static int Get_trace_levels() {
	return SP_fun/2;
}

public static string Get_trace_fun(int Level) {
	if (Level<0 || Level>=Get_trace_levels()) return "";
	return Str((int)stack_functions[Level*2]);
}

public static long Get_trace_counter(int Level) {
	if (Level<0 || Level>=Get_trace_levels()) return 0;
	return stack_functions[Level*2+1];
}

//the profiler's counters stay in the classes that own them; the shared trace stack starts anew
public static void Profiler_save_reset() {
	Array.Clear(stack_functions, 0, stack_functions.Length);
	SP_fun = 0;
}

public static List<AL4_handler> long_operation_handlers = new List<AL4_handler>();
[ThreadStaticAttribute]
public static int global_activity_counter;
public static void check_long_operation() {
	// The counter is per thread. Handlers run newest first.
	global_activity_counter = 0xFFFF;
	for (int i=long_operation_handlers.Count()-1; i>=0; i--) {
		long_operation_handlers[i].Handler();
	}
}

}//AL4_system

 public class AL4_handler {
	 public virtual void Handler() {
	 }
 }
 
//new object header and hard/weak links
public class AL4_object {
		public static AL4_object NoneObj_AL4_object = null;
		public static AL4_object DummyObj_AL4_object = null;
		private static int total_obj_counter=0;
		public int TOTAL_obj_index;
		public bool Is_NONE_object;
		private Ref_obj h_link;
		public Ref_obj weak_link;

		public AL4_object write = null;		
		protected static Ref_obj None_obj = null; //reference to have access to none from inside/outside the class
		protected static Ref_obj dummy_obj = null;
		public List<Ref_obj> children; //hard references to the children, what are "alive" when we erase their
		//there can be information hiding
		//let's add possibility to define methods for objects
		public Methods_AL4_object DO;
		
		public AL4_object() {
				DO = new Methods_AL4_object(this);
				TOTAL_obj_index = ++total_obj_counter;
		}

		public Ref_obj hard_link
		{
				get
				{
					return h_link;
				}
				set
				{
						h_link = value;
				}
		}
		
		//we must define begining for each instance, issues with circular references for none object
		public virtual Ref_obj NONE_obj_instance() {
				return None_obj;
		}
		//we must have glb object to store None pointers
		public static Ref_obj Dummy_obj {
			get {
				return dummy_obj;
			}
		}
		
		public virtual AL4_object NONE_base_obj() {
				return null;
		}
		
		public static void Object_assign_hard(ref Ref_obj Dest, AL4_object Src) { //standard reference
				// A null Dest is left alone and Src is not counted up, so references must start at
				// a real link such as the NONE reference.
				if (Dest==null) {
					return;
				}
		// Src is counted up before Dest is counted down, so assigning an object to a reference
		// that already holds it cannot drop the count to zero and erase it in between.
		Src.hard_link.Count+=2;	//SRC count up
		Dest.Ref_dec_hard(); //count down or erase NONE-object/replaceholder 
		Dest = Src.hard_link; //new base
		}
		
		public static void Object_assign_weak(ref Ref_obj Dest, AL4_object Src) {
				if (Dest==null) {
					return;
				}
		Src.weak_link.Count+=2;		//weak links are inifiitevly increased
		Dest.Ref_dec_weak();
		Dest = Src.weak_link;
		}
		
		/// <summary>
		/// For a Src whose count was already raised, such as the 2 a fresh object gets in
		/// New_nofields. Counting up again would leave one reference that is never released.
		/// </summary>
		public static void Object_assign_hard_noincref(ref Ref_obj Dest, AL4_object Src) { //standard reference
				if (Dest==null) {
					return;
				}
		Dest.Ref_dec_hard(); //count down or erase NONE-object/replaceholder 
		Dest = Src.hard_link; //new base
		}
		
		public static void Object_assign_weak_noincref(ref Ref_obj Dest, AL4_object Src) { 
				if (Dest==null) {
					return;
				}
		Dest.Ref_dec_weak();
		Dest = Src.weak_link;
		}
		
		public AL4_object Write {
				get {
						return write;
				}
				set {
						write = value;
				}
		}

		public Ref_obj Owned_by(Ref_obj owner) {
				// An owner that is the NONE object takes no children and the count stays unmarked.
				if (owner.Obj.Is_NONE_object)
						return hard_link;
				if (owner.Obj.children==null) owner.Obj.children = new List<Ref_obj>();
				owner.Obj.children.Add(hard_link);
				hard_link.Count |= 1; //mark it as owned by somebody
				return hard_link;
		}
		
		
		
		//we must define begining for this object!!! 
		public static void init_class_AL4_object() { //init AL4_Object
		// Must run before any Erase, Is_none or As_obj, since None_obj stays null until here.
		NoneObj_AL4_object = AL4_object.New_nofields().Obj;
		NoneObj_AL4_object.Is_NONE_object = true; //inside to NONE-object
		None_obj = NoneObj_AL4_object.hard_link; //the reference to NONE-object

		//dummy object
		DummyObj_AL4_object = AL4_object.New_nofields().Obj;
		NoneObj_AL4_object.write = DummyObj_AL4_object;
		NoneObj_AL4_object.DO = new Noneclass_AL4_object(NoneObj_AL4_object); //instance which derived from Methods_AL4_Object
		DummyObj_AL4_object.DO = new Noneclass_AL4_object(DummyObj_AL4_object); //instance which derived from Methods_AL4_Object
		}//init AL4_Object
		
		//these are the preffered ways how to create new objects, because we must initialize links in right way
		//see implamentation of NONE-object

		public static Ref_obj New_nofields() {
				AL4_object Newinst = new AL4_object(); //it must be a hard pointers first 
				// Counts move in steps of 2 and bit 0 marks ownership, so 2 means one hard
				// reference and an owned object always holds an odd count.
				Newinst.hard_link = new Ref_obj(Newinst,2); //self counts 2, because count is half of the true count
				Newinst.weak_link = new Ref_obj(Newinst,1);
				Newinst.Write = Newinst; //<-- update for objects
				return Newinst.hard_link;
		}
} //AL4_object

public class Methods_AL4_object {
				 public static int Debug_all_methods_counter=0;
				 public int Debug_Total_methods_index;
				 public AL4_object This_obj;

			public Methods_AL4_object() {
		Debug_Total_methods_index = Debug_all_methods_counter++;
			}
			public Methods_AL4_object(AL4_object obj_this) {
		This_obj = obj_this;
		}
		

		//destructor
		public virtual void Erase() {
			//erase owned items first
			if (This_obj.children!=null) {
			// Children are erased first because their odd counts keep them from erasing
			// themselves.
			foreach (Ref_obj i in This_obj.children) {
					i.Obj.DO.Erase(); //erase child (owned object)
			} //foreach (Ref_obj i in This_obj.children)
			This_obj.children.Clear();
			}
			DESTRUCT();
			This_obj.children = null;

			// Both links are pointed at the placeholder, so every Ref_obj still held elsewhere now
			// reaches the NONE object and Is_none becomes true for it.
			Ref_obj old_val = This_obj.NONE_obj_instance(); //place holder, alive even if it is not creased
			This_obj.weak_link.Obj = old_val.Obj;
			This_obj.hard_link.Obj = old_val.Obj;
			this.This_obj.write = old_val.Obj.write;
			This_obj.hard_link = old_val; 
			This_obj.weak_link = old_val; 
			this.This_obj = null; //issue with Methods_AL4_object
	} //AL4_object::Erase
		
		public static int CNT_CONSTRUCT=0;
		public static int CNT_DESTRUCT=0;
		public virtual void CONSTRUCT() {
				CNT_CONSTRUCT++;
		}
		
		public virtual void DESTRUCT() {
				CNT_DESTRUCT++;
		}
		

}; //class Methods_AL4_object

public class Noneclass_AL4_object : Methods_AL4_object {
	public Noneclass_AL4_object(AL4_object obj_this)
			: base(obj_this) {
	}
	
	/// <summary>
	/// The NONE and dummy objects must survive any count drop, so their Erase does nothing.
	/// </summary>
	public override void Erase() {
	}
}; //class Noneclass_AL4_Object

public class Ref_obj {
		public AL4_object Obj;
		public int Count;
				
		public Ref_obj(AL4_object obj, int count) {
			Obj = obj;
			Count = count;
		}
		
		public void Ref_dec_weak() {
			Obj.weak_link.Count -= 2;
		}
		
		public void Ref_dec_hard() {
			Obj.hard_link.Count -= 2;
			// Erase fires only when the count is exactly 0. An owned object keeps bit 0 set (3,
			// then 1, then -1), so it never gets there and is erased only through its owner's
			// Erase.
			if (Obj.hard_link.Count==0) {
				Obj.DO.Erase();
			}
		}
		
		/// <summary>
		/// Lets go of a structure held by a local at the end of its block: the hold is counted
		/// down as for a hard reference. Structures are made with an odd (owned) count, so one
		/// that is still held elsewhere is never erased here; the NONE structure is left alone.
		/// </summary>
		public void Discard_struct() {
			if (Obj==null || Obj.Is_NONE_object)
				return;
			Ref_dec_hard();
		}
		
		public Ref_obj Owned_by(Ref_obj owner) {
			if (owner.Obj.Is_NONE_object)
					return this;
			if (owner.Obj.children==null)
				owner.Obj.children = new List<Ref_obj>();
			owner.Obj.children.Add(this);
			Count |= 1; //mark it as owned by somebody
			return this;
		}
		
}; //class Ref_obj

//base of the St_* structures: records that are copied by value (Clone) and let go with Discard_struct
public class Structure_any : AL4_object {
		/// <summary>
		/// A copy with its own links and method object; the St_ classes override it to copy their
		/// own fields. Like New, it gives the hard link an odd (owned) count.
		/// </summary>
		public virtual Ref_obj Clone() {
				Structure_any Result = (Structure_any)MemberwiseClone();
				Result.DO = new Methods_AL4_object(Result);
				Result.children = null;
				Result.Is_NONE_object = false;
				Result.hard_link = new Ref_obj(Result,1);
				Result.weak_link = new Ref_obj(Result,1);
				Result.Write = Result;
				return Result.hard_link;
		}
}; //class Structure_any


public static class Handle_list<T> { //helping generic class for maintennance of pointers to list elements
		public static int Count(List<T> list) {
				return list.Count;
		}
}; //class Handle_list<T>

//Arrays of objects, arrays of integers, arrays of reals
//Pascal calling convention (array item can be both as pointer or as object)
public class ArrayObjHard {
 public Ref_obj none_obj;
 public ArrayObjHard(Ref_obj none) {none_obj = none;}
 
 public Ref_obj this[int index]
 {
   get { return get_obj(index); }
   set { set_obj(index, value); }
 }
 virtual public Ref_obj get_obj(int index) {return null; }
 virtual public void set_obj(int index, Ref_obj value) {}
 virtual public void Add(Ref_obj X) {}
 virtual public void Insert(int index, Ref_obj X) {}
 virtual public void Clear() {}
 virtual public int Count { get{ return 0; } }
 virtual public int IndexOf(Ref_obj Obj) {return -1;}
 virtual public void Delete(int index) {}
 virtual public void Remove(Ref_obj Obj) {}
 
 public void Dispose() {
  Clear();
 }

 public bool Contains(Ref_obj Obj) {
  return IndexOf( Obj)>=0;
 }
 //deletes the items From..To (both inclusive, clipped to the array); (0, int.MaxValue) empties it
 public void Delete_range(long From, long To) {
  if (From<0) From = 0;
  if (To>=Count) To = Count-1;
  for (long i=To; i>=From; i--) Delete((int)i);
 }
}

public class DynAObjHard : ArrayObjHard {
 public List<Ref_obj> Base;
 
 public DynAObjHard(Ref_obj none) : base(none) {Base = new List<Ref_obj>();}
 
 public override Ref_obj get_obj(int index) {
  // Out-of-range reads give the placeholder, and out-of-range writes are ignored.
  if (index<0 || index>=Count) {
		 return none_obj;
  }
  return ((Ref_obj) Base[index]);
 }
 
 public override void set_obj(int index, Ref_obj value) {
  if (index<0 || index>=Count) {
		 return;
  }
  Ref_obj old_val = (Ref_obj)Base[index];
  Base[index] = value;
  // The new value is counted before the old one is released, for the same reason as in
  // Object_assign_hard.
  value.Obj.hard_link.Count += 2; //reference count
  old_val.Ref_dec_hard();  //if it was the last reference we must erase
 }
 
 public override void Add(Ref_obj X) {
  Base.Add(X);
  X.Obj.hard_link.Count += 2; //reference count
 }
 
 public override void Insert(int index, Ref_obj X) {
		// Inserting past the end pads with none_obj without counting it up. With Count 2,
		// Insert(5, X) puts none at 2, 3 and 4 and X at 5.
		for (int i = Base.Count; i<index; i++) {
			Base.Add(none_obj);
		}
  Base.Insert(index, X);
  X.Obj.hard_link.Count += 2;
 }
 
 //Delete_range for a list of structures: each one is let go as with Discard_struct
 public void Delete_range_struc(long From, long To) {
  Delete_range(From, To);
 }
 
 //grows the list to N items, padding with the placeholder; a longer list is left as it is
 public void Allocate(int N) {
  while (Base.Count<N) Add(none_obj);
 }
 
 /// <summary>
 /// Counts the last item down but leaves it in the list.
 /// </summary>
 public void Ref_dec_last() {
	 if (Count==0) {return;}
	 this[Count-1].Ref_dec_hard();
 }
 
 public override void Clear() {
  for (int i=Count-1; i>=0; i--) {
			Ref_obj X = this[i];
   X.Ref_dec_hard();
  }
  Base.Clear();
 }
 
 public override int Count { get{ return Base.Count; } }
 
 public override int IndexOf(Ref_obj Obj) {
  for (int idx=0; idx<Count; idx++) {
   if (this.Base[idx].Obj==Obj.Obj) return idx;
  }
  return -1;
 }
 
 public override void Delete(int index) {
  if (index<0 || index>=Base.Count) {
		 return;
  }
  ((Ref_obj)Base[index]).Ref_dec_hard();
  Base.RemoveAt(index);
 }
 
 public override void Remove(Ref_obj Obj) {
  // Scans backward so RemoveAt does not shift unvisited items. Every matching entry is removed and
  // counted down once, and entries match on their target object.
  for (int idx=Count-1; idx>=0; idx--) {
   if (this.Base[idx].Obj==Obj.Obj) {
    Obj.Ref_dec_hard();
    Base.RemoveAt(idx);
   }
  }
 }
}//class DynAObjHard

public class DynAObjWeak : DynAObjHard {
 public DynAObjWeak(Ref_obj none) : base(none) {none_obj = none;}
 
 public override Ref_obj get_obj(int index) {
  if (index<0 || index>=Count) {
		 return none_obj;
  }
  return ((Ref_obj)Base[index]);
 }
 
 public override void set_obj(int index, Ref_obj value) {
  if (index<0 || index>=Count) {
		 return;
  }
  Ref_obj old_val = ((Ref_obj) Base[index]);
  Base[index] = value;
  value.Obj.weak_link.Count += 2; //reference count
  old_val.Ref_dec_weak();
 }
 
 public override void Add(Ref_obj X) {
  Base.Add(X);
  X.Obj.weak_link.Count += 2; //reference count
 }
 
 public override void Insert(int index, Ref_obj X) {
		for (int i = Base.Count; i<index; i++) {
			Base.Add(none_obj);
		}
  Base.Insert(index, X);
  X.Obj.weak_link.Count += 2;
 }

 
 public override void Clear() {
  for (int i=Count-1; i>=0; i--) {
			Ref_obj X = this[i];
   X.Ref_dec_weak();
  }
  Base.Clear();
 }
 
 public override void Delete(int index) {
  if (index<0 || index>=Count) {
		 return;
  }
  ((Ref_obj)Base[index]).Ref_dec_weak();
  Base.RemoveAt(index);
 }
 
 public override void Remove(Ref_obj Obj) {
  for (int idx=Count-1; idx>=0; idx--) {
   // Unlike the hard list, this matches Ref_obj identity, not the target object.
   if (this.Base[idx]==Obj) {
    Obj.Ref_dec_weak();
    Base.RemoveAt(idx);
   }
  }
 }
}//class DynAObjWeak

public class FixAObj : ArrayObjHard {
 public int Starting;
 public int Count_items;
 public bool Is_slice; //it means reused items from existing list
 protected DynAObjHard BaseList;

 public FixAObj(Ref_obj none) :  base(none) { BaseList = new DynAObjHard(none); }
 //slice
 public FixAObj(DynAObjHard base_list, int From_idx, int To_idx) : base(base_list.none_obj) {
		Is_slice = true;
		BaseList = base_list;
		Starting = From_idx;
		// Bounds are inclusive: From_idx 2 and To_idx 5 give four items, backed by base positions
		// 2..5.
		Count_items = (To_idx+1-From_idx);
 }
 //slice from slice
 public FixAObj(FixAObj base_list, int From_idx, int To_idx) : base(base_list.none_obj) {
		Is_slice = true;
		BaseList = base_list.BaseList;
		Count_items = (To_idx+1-From_idx);
		// Offsets add up: a slice starting at 3, sliced with From_idx 1 and To_idx 2, reads base
		// positions 4 and 5.
		Starting = From_idx + base_list.Starting;
 }
 
 ~FixAObj() {
  Dispose();
  BaseList = null;
 }
 
 public override Ref_obj get_obj(int index) {
  if (index<0 || index>=Count_items) {
		 return BaseList.none_obj;
  }
  return BaseList[Starting+index];
 }
 
 public override void set_obj(int index, Ref_obj value) {
  if (index<0 || index>=Count_items) {
		 return;
  }
  BaseList[Starting+index] = value;
 }
 
 //we can meet problem if we try to save slice, because this operation affects to the end of list!
 
 public override int Count { get{ return Count_items; } }
 
 public override int IndexOf(Ref_obj Obj) {
  for (int idx=Starting; idx<Starting+Count_items; idx++) {
   if (BaseList[idx].Obj==Obj.Obj) return idx-Starting;
  }
  return -1;
 }
	
	//we can't clear list referenced from another structures or slice
 public override void Clear() {
		// A slice only forgets its items and the shared base list stays intact.
		if (!Is_slice)
			BaseList.Clear();
		Count_items = 0;
 }
		
};


public class ArrayInt {
	//calling conventions from Pascal
 public int this[int index] {
   get { return get_int(index); }
   set { set_int(index, value); }
 }
 virtual public int get_int(int index) { return 0; }
 virtual public void set_int(int index, int value) {}
 virtual public void Add(int X) {}
 virtual public void Insert(int index, int X) {}
 virtual public void Clear() {}
 virtual public int Count { get{ return 0; } }
 virtual public int IndexOf(int value) {return -1;}
 virtual public void Delete(int index) {}
 virtual public void Remove(int value) {}
 virtual public void Set_capacity(int new_cap) {}
 public void Dispose() {
  Clear();
 }

 public bool Contains(int value) {
		return IndexOf(value)>=0;
 }
 //deletes the items From..To (both inclusive, clipped to the array); (0, int.MaxValue) empties it
 public void Delete_range(long From, long To) {
  if (From<0) From = 0;
  if (To>=Count) To = Count-1;
  for (long i=To; i>=From; i--) Delete((int)i);
 }
}//class ArrayInt 

public class DynAInt : ArrayInt {
 public List<int> Base;
 public DynAInt() {Base = new List<int>();}
 
 public override int get_int(int index) {
  if (index<0 || index>=Count) {
		 return 0;
  }
  return (int)Base[index];
 }
 
 public override void set_int(int index, int value) {
  if (index<0 || index>=Count) {
		 return;
  }
  Base[index] = value;
 }
 
 public override void Add(int X) {
  Base.Add(X);
 }
 
 public override void Insert(int index, int X) {
		// Inserting past the end pads with zeros.
		for (int i = Base.Count; i<index; i++) {
			Base.Add(0);
		}
  Base.Insert(index, X);
 }
 
 public override void Clear() {
  Base.Clear();
 }
 
 public override int Count { get{ return Base.Count; } }
 
 public override int IndexOf(int value)  {
   return Base.IndexOf(value);
 }
 
 public override void Remove(int value)  {
   // List.Remove drops only the first occurrence.
   Base.Remove(value);
 }

 public override void Delete(int index) {
  if (index<0 || index>=Count) {
		 return;
  }
   Base.RemoveAt(index);
 }
 
 public override void Set_capacity(int new_cap)  {
 // List<T>.Capacity throws ArgumentOutOfRangeException when set below Count.
 Base.Capacity = new_cap;
 }
}//class DynAInt

public class FixAInt : ArrayInt {
 public int Starting;
 public int Count_items;
 public bool Is_slice; //it means reused items from existing list
 protected DynAInt BaseList;
 public FixAInt(int N) {
   BaseList = new DynAInt();
   BaseList.Set_capacity(N);
			for (int i = 0; i<N; i++) {
				BaseList.Add(0);	
			}
   Count_items = BaseList.Count;
 }
 public FixAInt(int[] A)  {
   BaseList = new DynAInt();
   BaseList.Set_capacity(A.Length);
			foreach(int I in A) {
    BaseList.Add(I);
   }
   Count_items = BaseList.Count;
 }
 //slice
 public FixAInt(DynAInt base_list, int From_idx, int To_idx)  {
	Is_slice = true;
	BaseList = base_list;
	Count_items = (To_idx+1-From_idx);
	Starting = From_idx;
 }
 
 //slice from slice
 public FixAInt(FixAInt base_list, int From_idx, int To_idx)  {
	Is_slice = true;
	BaseList = base_list.BaseList;
	Count_items = (To_idx+1-From_idx);
	Starting = From_idx + base_list.Starting;
 }
 //Slice from any kind of AL4_Array
 public FixAInt(ArrayInt base_list, int From_idx, int To_idx)  {
		if (base_list is FixAInt) {
		Is_slice = true;
		BaseList = ((FixAInt)base_list).BaseList;
		Count_items = (To_idx+1-From_idx);
		Starting = From_idx + ((FixAInt)base_list).Starting;
		} else {
		Is_slice = true;
		// Any ArrayInt other than a FixAInt must be a DynAInt, or this cast throws
		// InvalidCastException.
		BaseList = (DynAInt)base_list;
		Count_items = (To_idx+1-From_idx);
		Starting = From_idx;			
		}
 }
 ~FixAInt() {Count_items = 0;}
 
 public override int get_int(int index) {
  if (index<0 || index>=Count_items) {
		 return 0;
  }
  return BaseList[Starting+index];
 }
 public override void set_int(int index, int value) {
  if (index<0 || index>=Count_items) {
		 return;
  }
  BaseList[Starting+index] = value;
 }
 
 public override int Count { get{ return Count_items; } }
	
 public override int IndexOf(int Value) {
		for (int idx=Starting; idx<Starting+Count_items; idx++) {
			if (BaseList[idx]==Value)
				return idx-Starting;
		}
		return -1;
 }
 
 //we can't clear list referenced from another structures or slice
 public override void Clear() {
	if (!Is_slice)
		BaseList.Clear();
	Count_items = 0;
 }
};






public class ArrayReal {
	//calling conventions from Pascal
 public double this[int index] {
   get { return get_real(index); }
   set { set_real(index, value); }
 }
 virtual public double get_real(int index) { return 0; }
 virtual public void set_real(int index, double value) {}
 virtual public void Add(double X) {}
 virtual public void Insert(int index, double X) {}
 virtual public void Clear() {}
 virtual public int Count { get{ return 0; } }
 virtual public int IndexOf(double value) {return -1;}
 virtual public void Delete(int index) {}
 virtual public void Remove(double value) {}
 virtual public void Set_capacity(int new_cap) {}
 public void Dispose() {
  Clear();
 }

 public bool Contains(double value) {
		return IndexOf(value)>=0;
 }

 //deletes the items From..To (both inclusive, clipped to the array); (0, int.MaxValue) empties it
 public void Delete_range(long From, long To) {
  if (From<0) From = 0;
  if (To>=Count) To = Count-1;
  for (long i=To; i>=From; i--) Delete((int)i);
 }

}//class ArrayReal 


public class DynAReal : ArrayReal {
 private List<double> Base;
 public DynAReal() {Base = new List<double>();}
 
 public override double get_real(int index) {
  if (index<0 || index>=Count) {
		 return 0;
  }
  return (double)Base[index];
 }
 
 public override void set_real(int index, double value) {
  if (index<0 || index>=Count) {
		 return;
  }
  Base[index] = value;
 }
 
 public override void Add(double X) {
  Base.Add(X);
 }
 
 public override void Insert(int index, double X) {
		for (int i = Base.Count; i<index; i++) {
			Base.Add(0);
		}
  Base.Insert(index, X);
 }
 
 public override void Clear() {
  Base.Clear();
 }
 
 public override int Count { get{ return Base.Count; } }
 
 public override int IndexOf(double value)  {
   return Base.IndexOf(value);
 }
 
 public override void Delete(int index) {
  if (index<0 || index>=Count) {
		 return;
  }
   Base.RemoveAt(index);
 }
 
 public override void Remove(double value)  {
   Base.Remove(value);
 }

 public override void Set_capacity(int new_cap)  {
				Base.Capacity = new_cap;
 }
}//class DynAReal
}//namespace AL4
