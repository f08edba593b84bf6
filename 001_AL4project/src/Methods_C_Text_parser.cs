 using System;
using System.Runtime.InteropServices;
namespace AL4_project {
  /// <summary>
  /// class     C_Text_parser
  /// </summary>
public class Methods_C_Text_parser : AL4.Methods_AL4_object {
  /// <summary>
  /// Returns the bound C_Text_parser, or the shared C_Text_parser.NoneObj_C_Text_parser placeholder
  /// when no object is bound, so THIS never yields null. The methods below read parser fields
  /// through THIS.hard_link.Obj, assign them through THIS.hard_link.Obj.write, and call one another
  /// through THIS.Do.
  /// </summary>
  public C_Text_parser THIS { get { if(This_obj==null) return C_Text_parser.NoneObj_C_Text_parser; else return((C_Text_parser)This_obj); } }
  public Methods_C_Text_parser(C_Text_parser obj_this) {This_obj = obj_this; }
  public Methods_C_Text_parser() {  }
  /// <summary>
  /// procedure  M_Count
  /// </summary>
 public virtual int M_Count() {
   var A = 0;
   try {
     // Number of entries in F_Source; M_String_const uses it to bound how many lines a string
     // constant may span.
     A = ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count;
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Line_number
  /// </summary>
 public virtual int M_Line_number(int X_Index_line) {
   var A = 0;
   try {
     // An index past the end of F_Line_numbers falls back to its own 1-based position, so with an
     // empty table index 5 reports 6. Otherwise the number stored for that index is returned.
     if(X_Index_line >= ((C_Text_parser)THIS.hard_link.Obj).F_Line_numbers.Count) {
       A = X_Index_line+1;
       return A;
       }
     A = ((C_Text_parser)THIS.hard_link.Obj).F_Line_numbers.get_int(X_Index_line);
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Next_char
  /// </summary>
 public virtual string M_Next_char() {
   var A = "";
   try {
     // Reads the character at F_Pos of the current line. Callers in this class treat an empty
     // result from Single_symbol as meaning there is no character there, for example past the end
     // of the line.
     A = AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos);
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Prev_char
  /// </summary>
 public virtual string M_Prev_char() {
   var A = "";
   try {
     // Same read, one position left of F_Pos; the cursor is not moved.
     A = AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos-1);
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Last
  /// </summary>
 public virtual int M_Last() {
   var A = 0;
   try {
     // F_last_last_line records which line F_last_last_length was computed for, so the length is
     // looked up only when F_Line has changed since the last call. The result is the index of the
     // last character: 2 for "abc" and -1 for an empty line. Many scanning loops use M_Last()+1 as
     // their upper bound.
     if(((C_Text_parser)THIS.hard_link.Obj).F_last_last_line != ((C_Text_parser)THIS.hard_link.Obj).F_Line) {
       ((C_Text_parser)THIS.hard_link.Obj.write).F_last_last_line = ((C_Text_parser)THIS.hard_link.Obj).F_Line;
       ((C_Text_parser)THIS.hard_link.Obj.write).F_last_last_length = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line).Length - 1;
       }
     A = ((C_Text_parser)THIS.hard_link.Obj).F_last_last_length;
     }
     finally{}
   return A;
   }
  /// <summary> Void procedure
  /// procedure  M_Reset_cache_last_pos
  /// </summary>
 public virtual void M_Reset_cache_last_pos() {
   // Setting the cached line to -1 forces M_Last to recompute on its next call. This is needed
   // after the text of the current line is replaced, because the cache is keyed only by the line
   // index.
   try {
     ((C_Text_parser)THIS.hard_link.Obj.write).F_last_last_line = -1;
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Skip_char
  /// </summary>
 public virtual void M_Skip_char() {
   // Advances the cursor by one without checking the line length; M_End_of_line reports when it
   // has run past the last character.
   try {
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+1;
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Skip_sp
  /// </summary>
 public virtual void M_Skip_sp() {
   var L = ""; int zz = 0; 
   try {
     L = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line);
     // The loop runs up to L.Length inclusive and stores each position before testing it. F_Pos
     // therefore ends on the first character that is not a space, tab, CR or LF, or on L.Length
     // when the rest of the line is whitespace. Example: "  x" from 0 leaves F_Pos at 2.
     for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos; zz<=L.Length; zz++) {
       // Each scanning loop in this class decrements the shared AL4_system.global_activity_counter
       // once per pass and calls check_long_operation when the counter drops below zero.
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zz;
       // An empty symbol marks the position just past the end of the line, and the skip stops
       // there.
       if(AL4.AL4_system.Single_symbol(L,zz).Length<=0)
       break;/* FOR*/
       if(" \t\r\n".IndexOf(AL4.AL4_system.Single_symbol(L,zz)) < 0)
       break;/* FOR*/
       } /* end for */
     
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Skip_sp_only
  /// </summary>
 public virtual void M_Skip_sp_only() {
   var L = ""; int zz = 0; 
   try {
     L = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line);
     // Same walk as M_Skip_sp, but only spaces and tabs are skipped. A CR or LF embedded in a
     // merged line therefore stays under the cursor; M_String_const relies on this to see a line
     // break after a raw piece.
     for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos; zz<=L.Length; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zz;
       if(AL4.AL4_system.Single_symbol(L,zz).Length<=0)
       break;/* FOR*/
       if((" "+'\x09').IndexOf(AL4.AL4_system.Single_symbol(L,zz)) < 0)
       break;/* FOR*/
       } /* end for */
     
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Spaces_back
  /// </summary>
 public virtual void M_Spaces_back() {
   var L = ""; int zz = 0; 
   try {
     L = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line);
     // Walks left from F_Pos-1 and moves F_Pos onto each whitespace character it passes, leaving
     // it at the start of the whitespace run before the cursor. F_Pos is updated only after both
     // tests pass, so it is unchanged when the preceding character is not whitespace. Example: in
     // "a  b" with F_Pos 3, F_Pos becomes 1.
     for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos-1; zz>=0; zz--) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       if(AL4.AL4_system.Single_symbol(L,zz).Length<=0)
       break;/* FOR*/
       if(" \t\r\n".IndexOf(AL4.AL4_system.Single_symbol(L,zz)) < 0)
       break;/* FOR*/
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zz;
       } /* end for */
     
     }
     finally{}
   }
  /// <summary>
  /// procedure  M_Skip_to
  /// </summary>
 public virtual string M_Skip_to(string X_Sym) {
   var A = ""; var zp = 0; int zz = 0; int Limit = 0; 
   try {
     // zp keeps the starting position so that the returned text can be cut from it once the search
     // ends.
     zp = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
     Limit = THIS.Do.M_Last() + 1;
     // Each candidate position is stored in F_Pos before the comparison, so on a match the cursor
     // is left on the first character of X_Sym, not past it. Example: "abc;def" from 0 with X_Sym
     // ";" returns "abc" and leaves F_Pos at 3.
     for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos; zz<=Limit; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zz;
       if(AL4.AL4_system.CompareSubstrWithStr(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos,((C_Text_parser)THIS.hard_link.Obj).F_Pos+X_Sym.Length-1,X_Sym) == 0) {
         // The returned text spans zp through F_Pos-1 and excludes the matched symbol; the calls
         // here pass an inclusive end index.
         A = AL4.AL4_system.Substring(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),zp,((C_Text_parser)THIS.hard_link.Obj).F_Pos-1);
         return A;
         }
       if(THIS.Do.M_End_of_line())
       break;/* FOR*/
       } /* end for */
     // When the symbol is not on the current line, the rest of the line from zp is returned. F_Pos
     // stays where the loop stopped, at or beyond the end of the line; the search never continues
     // onto the next line.
     A = AL4.AL4_system.Substring(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),zp,((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line).Length - 1);
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_String_const
  /// </summary>
 public virtual string M_String_const(bool X_Single) {
   // Builds the value of a string constant from consecutive pieces on one or more lines. The
   // pieces are double-quoted text, "#" character codes or names, and "''...''" raw segments. "@"
   // and "@@" switches turn the keeping of line breaks on and off.
   var A = ""; bool Scanned_any = false; string Ending_spaces = ""; var yyd = 0; int zz = 0; int yye = 0; int Pos_limit = 0; int FILTERV3 = 0; bool FLAG_A7 = false; bool FLAG_A8 = false; 
   try {
     // A leading "@" sets F_Ending_incl before any piece is read, so line breaks found between
     // pieces are kept in the result.
     if(THIS.Do.M_Symbol("@"))
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Ending_incl = true;
     Scanned_any = false;
     // The outer loop bound is the larger of two counts: the characters left on this line
     // (M_Last()+1-F_Pos) and the lines left in the source plus one. It only caps how many passes
     // are made; each pass consumes at most one piece or line.
     yyd = THIS.Do.M_Last() + 1;
     yyd = yyd-((C_Text_parser)THIS.hard_link.Obj).F_Pos;
     if(yyd < (THIS.Do.M_Count()+1-((C_Text_parser)THIS.hard_link.Obj).F_Line)) {
       yyd = THIS.Do.M_Count()+1-((C_Text_parser)THIS.hard_link.Obj).F_Line;
       }
     for(zz=0; zz<=yyd; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       Pos_limit = THIS.Do.M_Last() + 1;
       // Skips every character with code 32 or less up to the end of the line. While F_Ending_incl
       // is set and a piece has already been read, each CR or LF skipped is collected in
       // Ending_spaces. They are attached only when a later double-quoted or "#" piece follows, so
       // breaks after the last such piece are dropped.
       for(yye=((C_Text_parser)THIS.hard_link.Obj).F_Pos; yye<=Pos_limit; yye++) {
         if (--AL4.AL4_system.global_activity_counter < 0) {
             AL4.AL4_system.check_long_operation();
             }
         if(THIS.Do.M_End_of_line())
         break;/* FOR*/
         if(((C_Text_parser)THIS.hard_link.Obj).F_Ending_incl && THIS.Do.M_Next_char().Length > 0 && "\x0D\x0A".IndexOf(THIS.Do.M_Next_char()) >= 0) {
           if(Scanned_any) {
             Ending_spaces = Ending_spaces+THIS.Do.M_Next_char();
             }
           }
         if(C_String_functions.M_Ord(THIS.Do.M_Next_char()) > 32)
         break;/* FOR*/
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+1;
         } /* end for */
       if(THIS.Do.M_End_of_line()) {
         // At the end of a line the constant continues only if the next line, trimmed, starts with
         // "#", "@" or "''", or with a double quote when X_Single is false. Otherwise scanning
         // stops here. When it continues, M_Fin moves the cursor to the next non-blank line.
         if((X_Single || !C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line+1)),"\""))&& !C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line+1)),"#") && !C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line+1)),"@")&& !C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line+1)),"''")
        )
         break;/* FOR*/
         THIS.Do.M_Fin();
         }
         // FILTERV3 stays -1 for any other character, so no piece is read. The following passes
         // then stop at once on that character until the loop runs out, leaving the cursor on it.
         FILTERV3 = -1;
         switch(THIS.Do.M_Next_char()) {
           case "\"": if(THIS.Do.M_Next_char() == "\"") {
             FILTERV3 = 0;
             }
           break; 
           case "#": if(THIS.Do.M_Next_char() == "#") {
             FILTERV3 = 1;
             }
           break; 
           case "@": if(THIS.Do.M_Next_char() == "@") {
             FILTERV3 = 2;
             }
           break; 
           case "'": if(THIS.Do.M_Next_char() == "'") {
             FILTERV3 = 3;
             }
           break; 
           }
         switch(FILTERV3) {
           // Line breaks collected between pieces are added before the quoted text.
           // M_string_from_Pos returns the text between the quotes and moves past the closing one.
           case 0: 
             A = A+Ending_spaces;
             Ending_spaces = "";
             A = A+THIS.Do.M_string_from_Pos();
             Scanned_any = true;
             break; 
           // After "#", a digit selects a numeric code, which M_Number reads and
           // C_String_functions.M_Char converts. Anything else is read as a name by
           // M_Encoded_char. Example: "ab" #13 "cd" yields ab, the converted 13, then cd.
           case 1: 
             ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+1;
             Scanned_any = true;
             A = A+Ending_spaces;
             Ending_spaces = "";
             if(THIS.Do.M_Next_char().Length > 0 && "0123456789".IndexOf(THIS.Do.M_Next_char()) >= 0) {
               A = A+C_String_functions.M_Char(THIS.Do.M_Number());
               } else {
               A = A+THIS.Do.M_Encoded_char();
               }
             break; 
           case 2: 
             // "@@" is tested before "@" because M_Symbol("@") would also match the first
             // character of "@@".
             if(THIS.Do.M_Symbol("@@"))
             ((C_Text_parser)THIS.hard_link.Obj.write).F_Ending_incl = false;
             else if(THIS.Do.M_Symbol("@"))
             ((C_Text_parser)THIS.hard_link.Obj.write).F_Ending_incl = true;
             break; 
           case 3: 
             // A single apostrophe that does not begin "''" is not part of the constant. The text
             // read so far is returned, skipping the final empty-result check.
             if(!THIS.Do.M_Next_symbol("''")) {
               return A;
               }
             FLAG_A7 = false;
             if(THIS.Do.M_Symbol("''")) {
               // Reads up to the closing "''" or the next LF in the line, whichever comes first.
               // FLAG_A7 records whether the closing mark was actually reached.
               A = A+THIS.Do.M_skip_to_symbol_or_lf("''");
               Scanned_any = true;
               FLAG_A7 = THIS.Do.M_Next_symbol("''");
               } else {
               THIS.Do.M_Err(AL4.AL4_system.Localize_str[0+C_Text_parser.First_localize_item_C_Text_parser]);
               THIS.Do.M_Skip_char();
               }
             // Without a closing "''", an error shows the upcoming text. Otherwise the two closing
             // apostrophes are skipped, then only spaces and tabs, so a following line break stays
             // visible to the test below.
             if(!FLAG_A7) {
               THIS.Do.M_Err(AL4.AL4_system.Localize_str[1+C_Text_parser.First_localize_item_C_Text_parser]+": "+THIS.Do.M_Next20());
               } else {
               THIS.Do.M_Skip_char();
               THIS.Do.M_Skip_char();
               THIS.Do.M_Skip_sp_only();
               }
             // With F_Ending_incl set and X_Single false, a CR or LF right after a raw segment is
             // consumed and a CR LF pair is added to the result. A following LF is skipped too, so
             // a CR LF pair in the text adds one CR LF pair to the result.
             if(((C_Text_parser)THIS.hard_link.Obj).F_Ending_incl && !X_Single && THIS.Do.M_Next_char().Length > 0 && "\x0D\x0A".IndexOf(THIS.Do.M_Next_char()) >= 0) {
               ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+1;
               A = A+"\x0D\x0A";
               FLAG_A8 = true;
               } else {
               FLAG_A8 = false;
               }
             if(FLAG_A8 && "\x0A".Equals(THIS.Do.M_Next_char())) {
               ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+1;
               }
             break; 
           }
         // With X_Single only one piece is read.
         if(X_Single)
         break;/* FOR*/
       } /* end for */
     // Reports an error if no double-quoted, "#" or "''" piece was read; "@" switches alone do not
     // set Scanned_any.
     if(!Scanned_any) {
       THIS.Do.M_Err(AL4.AL4_system.Localize_str[2+C_Text_parser.First_localize_item_C_Text_parser]+": "+THIS.Do.M_Next20());
       }
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_is_at_start_of_line
  /// </summary>
 public virtual bool M_is_at_start_of_line() {
   var A = false;  int zz = 0; 
   try {
     // Looks left of the cursor past spaces and tabs. Reaching the start of the line, or a CR or
     // LF (which appear inside lines joined by M_Merge_continued), gives true; any other character
     // gives false. Example: "  x" with F_Pos 2 gives true, "a x" with F_Pos 2 gives false.
     for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos-1; zz>=0; zz--) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       if(AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),zz).Length<=0 || " \t".IndexOf(AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),zz)) < 0) {
         if(AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),zz).Length > 0 && "\x0D\x0A".IndexOf(AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),zz)) >= 0) {
           A = true;
           }
         return A;
         }
       } /* end for */
     A = true;
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_skip_to_symbol_or_lf
  /// </summary>
 public virtual string M_skip_to_symbol_or_lf(string X_To) {
   var A = ""; string L = ""; int FV1 = 0; int PosOf_LF = 0; 
   try {
     // L is the rest of the current line from F_Pos. Appending an LF before the search makes
     // PosOf_LF equal L.Length when the line holds no LF.
     L = AL4.AL4_system.Substring(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos,((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line).Length - 1);
     FV1 = L.IndexOf(X_To);
     PosOf_LF = (L+"\x0A").IndexOf("\x0A");
     // When X_To comes before the first LF, M_Skip_to consumes up to it. When X_To is absent,
     // IndexOf returns -1, which also takes this branch; M_Skip_to then returns the rest of the
     // line.
     if(FV1 < PosOf_LF) {
       A = THIS.Do.M_Skip_to(X_To);
       return A;
       }
     // Otherwise the text before the LF is returned and F_Pos advances by its length, leaving the
     // cursor on the LF. Example: rest "ab\ncd''" with X_To "''" gives FV1 5 and PosOf_LF 2, so
     // "ab" is returned and F_Pos grows by 2.
     A = AL4.AL4_system.Substring(L,0,PosOf_LF-1);
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+A.Length;
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_string_from_Pos
  /// </summary>
 public virtual string M_string_from_Pos() {
   var A = ""; var yyd = 0;  int zz = 0; int Limit = 0; 
   try {
     // Expects F_Pos on the opening double quote and starts searching one position later. Quotes
     // inside the text cannot be escaped; the first following double quote closes the string.
     // Example: "abc" at position 0 returns abc and leaves F_Pos at 5.
     yyd = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+1;
     Limit = THIS.Do.M_Last() + 1;
     for(zz=yyd; zz<=Limit; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zz;
       if("\"".Equals(THIS.Do.M_Next_char())) {
         A = AL4.AL4_system.Substring(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),yyd,((C_Text_parser)THIS.hard_link.Obj).F_Pos-1);
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+1;
         return A;
         }
       } /* end for */
     // With no closing quote on the line, an error is reported and "" is returned. F_Pos is left
     // at the end of the loop range.
     THIS.Do.M_Err(AL4.AL4_system.Localize_str[3+C_Text_parser.First_localize_item_C_Text_parser]);
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Encoded_char
  /// </summary>
 public virtual string M_Encoded_char() {
   var A = ""; string S = ""; int FILTERV1 = 0; 
   try {
     // The name read by M_Ident is looked up in two steps: the first switch maps it to a case
     // number, and the second returns the string for that number. Changing a mapping means
     // checking both switches. For example "NL" yields a CR LF pair and "SP" a space.
     S = THIS.Do.M_Ident();
     FILTERV1 = -1;
     switch(S) {
       case "NL": FILTERV1 = 0;break; 
       case "LF": FILTERV1 = 1;break; 
       case "CR": FILTERV1 = 2;break; 
       case "TAB": FILTERV1 = 3;break; 
       case "BK": FILTERV1 = 4;break; 
       case "BELL": FILTERV1 = 6;break; 
       case "DEL": FILTERV1 = 5;break; 
       case "SP": FILTERV1 = 7;break; 
       case "QU": FILTERV1 = 8;break; 
       case "ESC": FILTERV1 = 9;break; 
       }
     switch(FILTERV1) {
       case 0: 
         A = "\x0D\x0A";
         break; 
       case 1: 
         A = "\x0A";
         break; 
       case 2: 
         A = "\x0D";
         break; 
       case 3: 
         A = "\x09";
         break; 
       case 4: 
         A = "\x08";
         break; 
       case 5: 
         A = "\x0C";
         break; 
       case 6: 
         A = "\x07";
         break; 
       case 7: 
         A = " ";
         break; 
       case 8: 
         A = "\"";
         break; 
       case 9: 
         A = "\x1B";
         break; 
       // An unknown name is reported together with the name read, and the result stays empty.
       default: 
         THIS.Do.M_Err(AL4.AL4_system.Localize_str[4+C_Text_parser.First_localize_item_C_Text_parser]+": "+S);
         break; 
       }
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Ident
  /// </summary>
 public virtual string M_Ident() {
   var A = "";
   try {
     // After whitespace is skipped, the next character must be a letter or an underscore.
     // Otherwise the error message includes F_Pos, the upcoming text and the whole current line.
     // The identifier is still read afterwards, which may give an empty string.
     THIS.Do.M_Skip_sp();
     if(!THIS.Do.M_Next_is_letter() && !"_".Equals(THIS.Do.M_Next_char())) {
       THIS.Do.M_Err(AL4.AL4_system.Localize_str[5+C_Text_parser.First_localize_item_C_Text_parser]+" at pos "+AL4.AL4_system.Str(((C_Text_parser)THIS.hard_link.Obj).F_Pos)+": "+THIS.Do.M_Next20()+'\x0D'+'\x0A'+((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line));
       }
     A = THIS.Do.M_continue_ident("");
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Ident_ex
  /// </summary>
 public virtual string M_Ident_ex(string X_Allow_add) {
   var A = "";
   try {
     THIS.Do.M_Skip_sp();
     // Like M_Ident, but a first character found in X_Allow_add is also accepted, and the same set
     // is allowed throughout the identifier.
     if(!THIS.Do.M_Next_is_letter()) {
       if(THIS.Do.M_Next_char().Length <= 0 || ("_"+X_Allow_add).IndexOf(THIS.Do.M_Next_char()) < 0) {
         THIS.Do.M_Err(AL4.AL4_system.Localize_str[6+C_Text_parser.First_localize_item_C_Text_parser]+": "+THIS.Do.M_Next20());
         }
       }
     A = THIS.Do.M_continue_ident(X_Allow_add);
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_continue_ident
  /// </summary>
 public virtual string M_continue_ident(string X_Allow_add) {
   var A = ""; var zp = 0; var yyd = 0;  int zz = 0; 
   try {
     // Reads letters, digits and underscores, plus any character in X_Allow_add, starting at the
     // first non-space character. It does not check that the first character is a letter; callers
     // do that. Example: "ab1-c" gives "ab1" with X_Allow_add "" and "ab1-c" with "-".
     THIS.Do.M_Skip_sp();
     zp = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
     yyd = THIS.Do.M_Last() + 1;
     for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos; zz<=yyd; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zz;
       // The loop stops at the first character that is not a letter, digit or underscore and not
       // in a non-empty X_Allow_add, leaving F_Pos on it. Running to M_Last()+1 lets an identifier
       // reach the end of the line.
       if(!THIS.Do.M_Next_is_letter() && (
           AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos).Length <= 0 ||
         "0123456789_".IndexOf(AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos)) < 0) && (
         "".Equals(X_Allow_add) || 
           AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos).Length <= 0 || 
         X_Allow_add.IndexOf(AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos)) < 0))
       break;/* FOR*/
       } /* end for */
     // The identifier spans zp to F_Pos-1; if nothing matched, the result is empty.
     A = AL4.AL4_system.Substring(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),zp,((C_Text_parser)THIS.hard_link.Obj).F_Pos-1);
     
     }
     finally{}
   return A;
   }
  /// <summary> Void procedure
  /// procedure  M_err_all_should_from_same_letter
  /// </summary>
 public virtual void M_err_all_should_from_same_letter(string X_Ident, string X_Names) {
   try {
     // The message lists all names read so far and the offending name, joined by " || ".
     THIS.Do.M_Err(AL4.AL4_system.Localize_str[7+C_Text_parser.First_localize_item_C_Text_parser]+": "+X_Names+" || "+X_Ident);
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Scan_names
  /// </summary>
 public virtual void M_Scan_names(AL4.ArrayStr X_Names,string X_Allow_add) {
   string S = "";  int zz = 0; int Limit = 0; 
   try {
     // Reads the first name of a list of alternative names for one entity, then keeps reading
     // separators and further names. With a non-empty X_Allow_add, the first name may start with
     // one of those characters.
     if(!"".Equals(X_Allow_add)) {
       X_Names.Add(THIS.Do.M_continue_ident(X_Allow_add));
       }
     else {
       X_Names.Add(THIS.Do.M_Ident());
       }
     if(!"".Equals(X_Allow_add) && AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos).Length > 0 && X_Allow_add.IndexOf(AL4.AL4_system.Single_symbol(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos)) >= 0) {
       X_Names.set_str(X_Names.Count - 1, X_Names.get_str(X_Names.Count - 1)+THIS.Do.M_continue_ident(X_Allow_add));
       }
     // The bound M_Last()+1000 only caps the number of separators; each pass either reads a
     // separator and a name or returns.
     Limit = THIS.Do.M_Last()+1000;
     for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos; zz<=Limit; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       // At the end of a line, a next line whose trimmed text starts with "|" continues the list,
       // so M_Fin moves onto it.
       if(THIS.Do.M_End_of_line() && C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line+1)),"|")) {
         THIS.Do.M_Fin();
         }
       // "||" starts an independent alternative name, which must begin with the same letter as the
       // first name, compared in upper case. It is also accepted if it occurs in the concatenation
       // of the names so far, or if C_Text_parser.M_in_lowered_list_s accepts its lowered form.
       // The two-character separators are tested before "|" and the single backslash because those
       // are prefixes of them.
       if(THIS.Do.M_Symbol("||")) {
         S = THIS.Do.M_Ident();
         // M_Any_case always returns false, so this check always applies.
         if (!THIS.Do.M_Any_case() && !C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(X_Names.get_str(0),0)).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(S,0)))) {
           if(S.Length <= 0 || C_String_functions.M_Merge(X_Names,"").IndexOf(S) < 0) {
             if(!C_Text_parser.M_in_lowered_list_s(C_String_functions.M_Lower(S),X_Names)) {
               THIS.Do.M_err_all_should_from_same_letter(S,C_Text_parser.M_Whole_name_of(X_Names));
               }
             }
           }
         X_Names.Add(S);
         }
       else if(THIS.Do.M_Symbol("\\\\")) {
         S = THIS.Do.M_Ident();
         X_Names.Add(S);
         if (!AL4.AL4_system.Single_symbol(X_Names.get_str(0),0).Equals(AL4.AL4_system.Single_symbol(S,0))) {
           THIS.Do.M_err_all_should_from_same_letter(S,C_Text_parser.M_Whole_name_of(X_Names));
           }
         }
       else if(THIS.Do.M_Symbol("|")) {
         S = X_Names.get_str(X_Names.Count - 1);
         X_Names.Add(S+THIS.Do.M_continue_ident(X_Allow_add));
         }
       else if(THIS.Do.M_Symbol("\\")) {
         S = X_Names.get_str(X_Names.Count - 1);
         X_Names.Add(S+THIS.Do.M_continue_ident(X_Allow_add));
         }
       else {
         // Any other text ends the list and leaves the cursor before it.
         return;
         }
       } /* end for */
     }
     catch(System.OutOfMemoryException ouch) { AL4.AL4_system.Any_exception(ouch); if(AL4.AL4_system.Recursion_counter > 1) throw;}
   }
  /// <summary> Void procedure
  /// procedure  M_Check_names
  /// </summary>
 public virtual void M_Check_names(AL4.ArrayStr X_Names) {
   var yyd = 0; string S = ""; 
   try {
     // A first name starting with "_" is always an error. The remaining checks use the longest
     // name and the last two names.
     if("_".Equals(AL4.AL4_system.Single_symbol(X_Names.get_str(0),0))) {
       THIS.Do.M_Err(AL4.AL4_system.Localize_str[8+C_Text_parser.First_localize_item_C_Text_parser]);
       }
     yyd = 0;
     for(int FV2=X_Names.Count, FV1=0; FV1<FV2; FV1++) {
       S = X_Names.get_str(FV1);
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       if(yyd < (S).Length) {
         yyd = (S).Length;
         }
       }
     // At least one name must be 8 or more characters long, unless an INDEXING clause follows.
     // Example: names "Cnt" and "Count" have a longest length of 5, so the error is raised naming
     // "Count".
     if(yyd < 8 && !THIS.Do.M_next_indexing())
     THIS.Do.M_Err(AL4.AL4_system.Localize_str[9+C_Text_parser.First_localize_item_C_Text_parser]+": "+X_Names.get_str(X_Names.Count - 1));
     // The last two names must agree on whether they end with "_"; with a single name this check
     // is skipped.
     if(X_Names.Count > 1 && "_".Equals(AL4.AL4_system.Single_symbol(X_Names.get_str(X_Names.Count - 1), X_Names.get_str(X_Names.Count - 1).Length - 1)) != "_".Equals(AL4.AL4_system.Single_symbol(X_Names.get_str(X_Names.Count - 1 - 1), X_Names.get_str(X_Names.Count - 1 - 1).Length - 1))) {
       THIS.Do.M_Err(AL4.AL4_system.Localize_str[10+C_Text_parser.First_localize_item_C_Text_parser]);
       }
     for(int FV1=X_Names.Count, FV2=0; FV2<FV1; FV2++) {
       S = X_Names.get_str(FV2);
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       // Any name containing a double underscore is reported, once per name.
       if("__".Length > 0 && S.IndexOf("__") >= 0) {
         THIS.Do.M_Err(AL4.AL4_system.Localize_str[11+C_Text_parser.First_localize_item_C_Text_parser]+": "+S);
         }
       }
     
     }
     finally{}
   }
  /// <summary>
  /// procedure  M_next_indexing
  /// </summary>
 public virtual bool M_next_indexing() {
   var Result__ = false; var zp = 0; 
   // This is pure lookahead: it gives true when the next token is INDEXING, or "[" with an
   // optional "*" and "]" followed by INDEXING. M_Next_symbol restores the position itself, and
   // the finally puts F_Pos back after the bracket form whether it matched or not.
   Result__ = THIS.Do.M_Next_symbol("INDEXING");
   if(Result__) {
     return Result__;
     }
   zp = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
   try {
     if(!THIS.Do.M_Symbol("[")) {
       return Result__;
       }
     THIS.Do.M_Symbol("*");
     if(!THIS.Do.M_Symbol("]")) {
       return Result__;
       }
     Result__ = THIS.Do.M_Symbol("INDEXING");
     }
     finally{ ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zp; }
   return Result__;
   }
  /// <summary> Void procedure
  /// procedure  M_Check_reserved
  /// </summary>
 public virtual void M_Check_reserved(AL4.ArrayStr X_Names) {
   var S = ""; 
   try {
     for(int FV1=X_Names.Count, FV2=0; FV2<FV1; FV2++) {
       S = X_Names.get_str(FV2);
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       // The reserved-word comparison is case-sensitive, so an all-lowercase name is also checked
       // in upper case: "true" is tested as "TRUE" and rejected. A mixed-case name such as "True"
       // is checked only as written.
       THIS.Do.M_check_reserved_n(S);
       if(S.Equals(C_String_functions.M_Lower(S))) {
         THIS.Do.M_check_reserved_n(C_String_functions.M_Upper(S));
         }
       }
     
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_check_reserved_n
  /// </summary>
 public virtual void M_check_reserved_n(string X_n) {
   var FILTERV1 = 0; string RSV = "";
   try {
     // TRUE and FALSE are accepted without error when F_Full_path contains "Basic_types".
     if(AL4.AL4_system.ArrayContains(new string[]{"TRUE","FALSE"},X_n) && "Basic_types".Length>0 && ((C_Text_parser)THIS.hard_link.Obj).F_Full_path.IndexOf("Basic_types")>=0) {
       return;
       }
     FILTERV1 = -1;
     RSV = X_n;
     // Each listed word sets FILTERV1 to 0. Any other name leaves it at -1 and returns before the
     // error.
     switch(RSV) {
       case "THIS": FILTERV1=0;break; 
       case "TRUE": FILTERV1=0;break; 
       case "FALSE": FILTERV1=0;break; 
       case "RESULT": FILTERV1=0;break; 
       case "REAL": FILTERV1=0;break; 
       case "CASE": FILTERV1=0;break; 
       case "CLASS": FILTERV1=0;break; 
       case "CONTINUE": FILTERV1=0;break; 
       case "FOR": FILTERV1=0;break; 
       case "FUN": FILTERV1=0;break; 
       case "FUNCTION": FILTERV1=0;break; 
       case "PUSH": FILTERV1=0;break; 
       case "OVERRIDE": FILTERV1=0;break; 
       case "BREAK": FILTERV1=0;break; 
       case "BOOL": FILTERV1=0;break; 
       case "BOOLEAN": FILTERV1=0;break; 
       case "BYTE": FILTERV1=0;break; 
       case "INT": FILTERV1=0;break; 
       case "INTEGER": FILTERV1=0;break; 
       case "STR": FILTERV1=0;break; 
       case "STRING": FILTERV1=0;break; 
       case "STOP": FILTERV1=0;break; 
       case "DATA": FILTERV1=0;break; 
       case "END": FILTERV1=0;break; 
       }
     if(FILTERV1 != 0)
     return;
     THIS.Do.M_Err(AL4.AL4_system.Localize_str[12+C_Text_parser.First_localize_item_C_Text_parser]+": "+X_n);
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Check_local_names
  /// </summary>
 public virtual void M_Check_local_names(AL4.ArrayStr X_Names) {
   var S = ""; 
   try {
     for(int FV1=X_Names.Count, FV2=0; FV2<FV1; FV2++) {
       S = X_Names.get_str(FV2);
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       // The first name should not begin with an upper-case letter. The test requires the
       // character to equal its upper-case form and differ from its lower-case form, which
       // excludes digits and "_". This only warns, and M_Any_case could disable it.
       if(FV2 == 0 && AL4.AL4_system.Single_symbol(S,0).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(S,0))) && !AL4.AL4_system.Single_symbol(S,0).Equals(C_String_functions.M_Lower(AL4.AL4_system.Single_symbol(S,0))) && !THIS.Do.M_Any_case()) {
         THIS.Do.M_Warn(AL4.AL4_system.Localize_str[13+C_Text_parser.First_localize_item_C_Text_parser]+": "+S);
         }
       // Every name, not just the first, is rejected when it ends with "_".
       if("_".Equals(AL4.AL4_system.Single_symbol(S,(S).Length - 1))) {
         THIS.Do.M_Err(AL4.AL4_system.Localize_str[14+C_Text_parser.First_localize_item_C_Text_parser]);
         }
       } /* end for */
     
     }
     finally{}
   }
  /// <summary>
  /// procedure  M_Any_case
  /// </summary>
 public virtual bool M_Any_case() {
   // As written, this always returns false, which keeps the case checks in M_Scan_names and
   // M_Check_local_names always on.
   var Result__ = false;
   return Result__;
   }
  /// <summary>
  /// procedure  M_Scan_type
  /// </summary>
 public virtual string M_Scan_type() {
   var A = ""; bool Prefixed_DataType = false; var zp = 0; int zz = 0; int Start_pos = 0; int Limit = 0; 
   try {
     // The first pass only decides the form: "{{" or "{Ident," marks a list of types. The finally
     // puts F_Pos back to Start_pos so the second pass reads from the same place.
     Start_pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
     try {
       if(THIS.Do.M_Symbol("{")) {
         if(!THIS.Do.M_Symbol("{")) {
           THIS.Do.M_Ident();
           Prefixed_DataType = THIS.Do.M_Symbol(",");
           }
         else {
           Prefixed_DataType = true;
           }
         }
       }
       finally{ ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = Start_pos; }
     if(!Prefixed_DataType) {
       // A single type is either "{Name}", optionally followed by ".{Name}", or a bare identifier.
       // If "." is not followed by "{", F_Pos returns to zp, before the dot, leaving the dot for
       // the caller.
       if(THIS.Do.M_Symbol("{")) {
         A = "{"+THIS.Do.M_Ident()+"}";
         THIS.Do.M_Wait("}");
         zp = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
         if(!THIS.Do.M_Symbol(".")) {
           return A;
           }
         if(!THIS.Do.M_Symbol("{")) {
           ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zp;
           return A;
           }
         A = A+".{"+THIS.Do.M_Ident()+"}";
         THIS.Do.M_Wait("}");
         }
       else {
         A = THIS.Do.M_Ident();
         // The bare words BYTE and BOOL are rewritten to "{byte}" and "{bool}" and flagged through
         // F_Byte_deprecated and F_Bool_deprecated. Other identifiers are returned as read.
         switch(A) {
           case "BYTE": A = "{byte}";
             ((C_Text_parser)THIS.hard_link.Obj.write).F_Byte_deprecated = true;
             break; 
           case "BOOL": A = "{bool}";
             ((C_Text_parser)THIS.hard_link.Obj.write).F_Bool_deprecated = true;
             break; 
           default: 
             break; 
           }
         }
       return A;
       }
     // A list is "{" item {"," item} "}", where each item is "{Name}" or an identifier, and the
     // items are joined with commas. M_Last bounds the item count. Example: "{{int},STR}" returns
     // "{int},STR".
     THIS.Do.M_Wait("{");
     Limit = THIS.Do.M_Last();
     for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos; zz<=Limit; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       if(!"".Equals(A))
       A+=",";
       if(THIS.Do.M_Symbol("{")) {
         A = A+"{"+THIS.Do.M_Ident()+"}";
         THIS.Do.M_Wait("}");
         }
       else {
         A+=THIS.Do.M_Ident();
         }
       if(!THIS.Do.M_Symbol(","))
       break;/* FOR*/
       } /* end for */
     THIS.Do.M_Wait("}");
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Class_name
  /// </summary>
 public virtual string M_Class_name() {
   var A = "";
   try {
     // Requires exactly "{" identifier "}" and returns it with the braces, e.g. "{Node}"; M_Wait
     // reports each missing brace.
     THIS.Do.M_Wait("{");
     A = "{"+THIS.Do.M_Ident()+"}";
     THIS.Do.M_Wait("}");
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Number
  /// </summary>
 public virtual int M_Number() {
   var A = 0; int FILTERV1 = 0; 
   try {
     // A start that is not a digit is reported, but reading still goes on through M_Radix_number.
     THIS.Do.M_Skip_sp();
     if(THIS.Do.M_Next_char().Length <= 0 
         || "0123456789".IndexOf(THIS.Do.M_Next_char()) < 0) {
       THIS.Do.M_Err(AL4.AL4_system.Localize_str[15+C_Text_parser.First_localize_item_C_Text_parser]+": "+THIS.Do.M_Next20());
       }
     FILTERV1 = -1;
     // The two characters at F_Pos are compared in lower case, so "0X1F" and "0x1f" both select
     // base 16, "0b" selects base 2 and "0o" base 8. The prefix is skipped before the digits are
     // read; without one, base 10 is used.
     switch(C_String_functions.M_Lower(AL4.AL4_system.Substring(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos,((C_Text_parser)THIS.hard_link.Obj).F_Pos+1))) {
       case "0x": FILTERV1=0;break; 
       case "0b": FILTERV1=1;break; 
       case "0o": FILTERV1=2;break; 
       }
     switch(FILTERV1) {
       case 0: 
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+2;
         A = THIS.Do.M_Radix_number(16);
         break; 
       case 1: 
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+2;
         A = THIS.Do.M_Radix_number(2);
         break; 
       case 2: 
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+2;
         A = THIS.Do.M_Radix_number(8);
         break; 
       default: 
         A = THIS.Do.M_Radix_number(10);
         break; 
       }
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Radix_number
  /// </summary>
 public virtual int M_Radix_number(int X_Base) {
   var A = 0; bool Wrong_digit_1 = false; bool Wrong_digit_2 = false; bool Is_last_digit = false; 
   int FILTERV1 = 0; int zz = 0; int Limit = 0; 
   try {
     THIS.Do.M_Skip_sp();
     // Reads digits from the cursor, accumulating A = A*X_Base + digit value. Underscores are
     // skipped, so "1_000" gives 1000. Example in base 16 for "1F": 1, then 1*16+15 = 31.
     Limit = THIS.Do.M_Last() + 1;
     for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos; zz<=Limit; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zz;
       // In base 10, an "E" or "e" after at least one decimal digit ends the number so that
       // M_Real_number can read it as an exponent. Once set, Is_last_digit is never reset.
       if(THIS.Do.M_Next_char().Length > 0 && "Ee".IndexOf(THIS.Do.M_Next_char()) >= 0
           && X_Base == 10) {
         if(Is_last_digit)
         break;/* FOR*/
         }
       FILTERV1 = -1;
       switch(THIS.Do.M_Next_char()) {
         case "_": FILTERV1 = 0;break; 
         case "0": FILTERV1 = 1;break; 
         case "1": FILTERV1 = 1;break; 
         case "2": FILTERV1 = 1;break; 
         case "3": FILTERV1 = 1;break; 
         case "4": FILTERV1 = 1;break; 
         case "5": FILTERV1 = 1;break; 
         case "6": FILTERV1 = 1;break; 
         case "7": FILTERV1 = 1;break; 
         case "8": FILTERV1 = 1;break; 
         case "9": FILTERV1 = 1;break; 
         case "A": FILTERV1 = 2;break; 
         case "B": FILTERV1 = 2;break; 
         case "C": FILTERV1 = 2;break; 
         case "D": FILTERV1 = 2;break; 
         case "E": FILTERV1 = 2;break; 
         case "F": FILTERV1 = 2;break; 
         case "a": FILTERV1 = 3;break; 
         case "b": FILTERV1 = 3;break; 
         case "c": FILTERV1 = 3;break; 
         case "d": FILTERV1 = 3;break; 
         case "e": FILTERV1 = 3;break; 
         case "f": FILTERV1 = 3;break; 
         }
       // Letters A-F and a-f are valued 10 to 15 in every base. A digit whose value is not below
       // X_Base is still added to A, but it marks Wrong_digit_1.
       switch(FILTERV1) {
         case 1: 
           A = A*X_Base+C_String_functions.M_Ord(THIS.Do.M_Next_char())-C_String_functions.M_Ord("0");
           Wrong_digit_1 = C_String_functions.M_Ord(THIS.Do.M_Next_char())-C_String_functions.M_Ord("0") >= X_Base;
           Is_last_digit = true;
           break; 
           
         case 2: 
           A = A*X_Base;
           A = A+C_String_functions.M_Ord(THIS.Do.M_Next_char())+10-C_String_functions.M_Ord("A");
           Wrong_digit_1 = C_String_functions.M_Ord(THIS.Do.M_Next_char())-C_String_functions.M_Ord("A")+10 >= X_Base;
           break; 
         case 3: 
           A = A*X_Base;
           A = A+C_String_functions.M_Ord(THIS.Do.M_Next_char())+10-C_String_functions.M_Ord("a");
           Wrong_digit_1 = C_String_functions.M_Ord(THIS.Do.M_Next_char())-C_String_functions.M_Ord("a")+10 >= X_Base;
           break; 
         case 0: 
           break; 
           
         // Any character other than digits, A-F, a-f and "_" ends the number and returns the value
         // so far, leaving the cursor on that character; the end of the line ends it the same way.
         default: 
           return A;
         }
       // Wrong_digit_2 makes the bad-digit error appear at most once per number, even when several
       // digits are out of range.
       if(Wrong_digit_1 && !Wrong_digit_2) {
         THIS.Do.M_Err(AL4.AL4_system.Localize_str[16+C_Text_parser.First_localize_item_C_Text_parser]+" "+AL4.AL4_system.Str(X_Base)+": "+THIS.Do.M_Next20());
         Wrong_digit_2 = true;
         }
       } /* end for */
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Real_number
  /// </summary>
 public virtual double M_Real_number() {
   var A = 0.0;  var Is_negative = false;  var Z2 = 0; var Divisor = 0.0;  int zz = 0; int Limit = 0; 
   int FV1 = 0; int FILTERV2 = 0; 
   try {
     // An optional minus sign may be followed by spaces before the digits; the sign is applied at
     // the end.
     THIS.Do.M_Skip_sp();
     if("-".Equals(THIS.Do.M_Next_char())) {
       THIS.Do.M_Skip_char();
       THIS.Do.M_Skip_sp();
       Is_negative = true;
       }
     Limit = THIS.Do.M_Last();
     // Integer part: digits are accumulated into the double A and underscores are skipped. The
     // counter only bounds the loop; the cursor moves through M_Skip_char.
     for(zz=0; zz<=Limit; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       FILTERV2 = -1;
       switch(THIS.Do.M_Next_char()) {
         case "0": FILTERV2 = 0;break; 
         case "1": FILTERV2 = 0;break; 
         case "2": FILTERV2 = 0;break; 
         case "3": FILTERV2 = 0;break; 
         case "4": FILTERV2 = 0;break; 
         case "5": FILTERV2 = 0;break; 
         case "6": FILTERV2 = 0;break; 
         case "7": FILTERV2 = 0;break; 
         case "8": FILTERV2 = 0;break; 
         case "9": FILTERV2 = 0;break; 
         case "_": FILTERV2 = 1;break; 
         }
       if(FILTERV2 == 0) {
         A = A*10+C_String_functions.M_Ord(THIS.Do.M_Next_char())-C_String_functions.M_Ord("0");
         THIS.Do.M_Skip_char();
         }
       else if(FILTERV2 == 1) {
         THIS.Do.M_Skip_char();
         }
       else
       break;/* FOR*/
       } /* end for */
     // A "." must be followed by a digit, otherwise an error is reported. Each fractional digit is
     // then weighted by Divisor, which AL4_system.Safe_div divides by 10.0 once per digit;
     // underscores are skipped.
     if(".".Equals(THIS.Do.M_Next_char())) {
       THIS.Do.M_Skip_char();
       if(THIS.Do.M_Next_char().Length <= 0 || 
           "0123456789".IndexOf(THIS.Do.M_Next_char()) < 0) {
         THIS.Do.M_Err(AL4.AL4_system.Localize_str[17+C_Text_parser.First_localize_item_C_Text_parser]);
         }
       Divisor = 1.0;
       Limit = THIS.Do.M_Last();
       for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos; zz<=Limit; zz++) {
         if (--AL4.AL4_system.global_activity_counter < 0) {
             AL4.AL4_system.check_long_operation();
             }
         if("_".Equals(THIS.Do.M_Next_char())) {
           THIS.Do.M_Skip_char();
           continue;
           }
         if(THIS.Do.M_Next_char().Length <= 0 || 
             "0123456789".IndexOf(THIS.Do.M_Next_char()) < 0) {
           break;/* FOR*/
           }
         Divisor = AL4.AL4_system.Safe_div(Divisor,10.0);
         A+=(C_String_functions.M_Ord(THIS.Do.M_Next_char())-C_String_functions.M_Ord("0"))*Divisor;
         THIS.Do.M_Skip_char();
         } /* end for */
       }
     // An "E" or "e" introduces a signed exponent read by M_Integer, and the value is multiplied
     // by C_Mathematics.M_Pow(10.0, exponent). Example: for "-12e2" the integer part gives 12,
     // M_Integer reads 2, and the product is negated at the end.
     FV1 = -1;
     switch(THIS.Do.M_Next_char()) {
       case "E": FV1 = 0;break; 
       case "e": FV1 = 0;break; 
       }
     switch(FV1) {
       case 0: 
         THIS.Do.M_Skip_char();
         Z2 = THIS.Do.M_Integer();
         A = A*C_Mathematics.M_Pow(10.0,Z2);
         break; 
       }
     if(Is_negative) {
       A = -A;
       }
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Integer
  /// </summary>
 public virtual int M_Integer() {
   var A = 0;  var Is_negative = false;
   try {
     // Only one sign is read: "-" makes the result negative, otherwise an optional "+" is skipped.
     // The digits, including any 0x, 0b or 0o prefix, go to M_Number.
     THIS.Do.M_Skip_sp();
     if(THIS.Do.M_Symbol("-")) {
       Is_negative = true;
       }
     if(!Is_negative) {
       THIS.Do.M_Symbol("+");
       }
     A = THIS.Do.M_Number();
     if(Is_negative) {
       A = -A;
       }
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_End_of_line
  /// </summary>
 public virtual bool M_End_of_line() {
   var A = false;
   try {
     // True when the cursor is past the last character of the current line, or when F_Line is no
     // longer a valid index into F_Source, as after M_Fin runs past the last line.
     A = ((C_Text_parser)THIS.hard_link.Obj).F_Pos > THIS.Do.M_Last() 
         || !(((C_Text_parser)THIS.hard_link.Obj).F_Line < ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count);
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_End_of_source
  /// </summary>
 public virtual bool M_End_of_source() {
   var A = false;
   try {
     // True when F_Line is past the last line, or when it is on the last line and F_Pos has
     // reached M_Last(). On the last line, the final character's position therefore already counts
     // as the end.
     A = ((C_Text_parser)THIS.hard_link.Obj).F_Line >= ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count 
         || (((C_Text_parser)THIS.hard_link.Obj).F_Line >= ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count-1 
         && !(((C_Text_parser)THIS.hard_link.Obj).F_Pos < THIS.Do.M_Last()));
     }
     finally{}
   return A;
   }
  /// <summary> Void procedure
  /// procedure  M_Want_original
  /// </summary>
 public virtual void M_Want_original() {
   try {
     // Puts back the line text that M_Fin stored in F_Original before removing "$" characters; an
     // empty original means nothing was stored. The M_Last cache is reset because the line text
     // changes.
     if(((C_Text_parser)THIS.hard_link.Obj).F_Original.Count < ((C_Text_parser)THIS.hard_link.Obj).F_Line 
         || "".Equals(((C_Text_parser)THIS.hard_link.Obj).F_Original.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line))) {
       return;
       }
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(((C_Text_parser)THIS.hard_link.Obj).F_Line, ((C_Text_parser)THIS.hard_link.Obj).F_Original.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line));
     ((C_Text_parser)THIS.hard_link.Obj.write).F_last_last_line = -1;
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Fin
  /// </summary>
 public virtual void M_Fin() {
   int zz = 0; int yyj = 0; int Limit = 0; string L = ""; string Filled = ""; 
   try {
     // Any text left on the line other than whitespace or a "//" comment is reported.
     if(!THIS.Do.M_End_of_line()) {
       THIS.Do.M_Skip_sp();
       if(AL4.AL4_system.CompareSubstrWithStr(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos,((C_Text_parser)THIS.hard_link.Obj).F_Pos+1,"//") != 0) {
         THIS.Do.M_Err(AL4.AL4_system.Localize_str[18+C_Text_parser.First_localize_item_C_Text_parser]+": "+THIS.Do.M_Next20());
         }
       }
     Limit = ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count;
     // Moves F_Line forward one line at a time. The bound includes F_Source.Count, so when only
     // blank lines remain, F_Line ends one past the last line, which M_End_of_line and
     // M_End_of_source report as the end.
     for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Line + 1; zz<=Limit; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Line = zz;
       // Unless F_Dont_remove_dollar is set, a line containing "$" is first copied into
       // F_Original, which is padded with empty strings up to index zz, so that M_Want_original
       // can restore it.
       if(!((C_Text_parser)THIS.hard_link.Obj).F_Dont_remove_dollar && "$".Length > 0 && ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(zz).IndexOf("$") >= 0) {
         if("".Equals(((C_Text_parser)THIS.hard_link.Obj).F_Original.get_str(zz))) {
           for(yyj=((C_Text_parser)THIS.hard_link.Obj).F_Original.Count; yyj<=zz; yyj++) {
             if (--AL4.AL4_system.global_activity_counter < 0) {
                 AL4.AL4_system.check_long_operation();
                 }
             ((C_Text_parser)THIS.hard_link.Obj.write).F_Original.Add("");
             } /* end for */
           ((C_Text_parser)THIS.hard_link.Obj.write).F_Original.set_str(zz, ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(zz));
           }
         L = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(zz);
         // Only the "$" positions where the string from C_Text_parser.M_fill_st holds "$" are cut
         // from L. Walking from the right keeps the remaining indexes valid after each removal.
         Filled = C_Text_parser.M_fill_st(L);
         for(yyj=Filled.Length - 1; yyj>=0; yyj--) {
           if (--AL4.AL4_system.global_activity_counter < 0) {
               AL4.AL4_system.check_long_operation();
               }
           if("$".Equals(AL4.AL4_system.Single_symbol(Filled,yyj))) {
             L = AL4.AL4_system.Substring(L,0,yyj-1)+AL4.AL4_system.Substring(L,yyj+1,L.Length - 1);
             }
           } /* end for */
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(zz, L);
         }
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = 0;
       // The cursor is placed on the first non-space character. The method returns on the first
       // line with content, leaving the cursor there.
       THIS.Do.M_Skip_sp();
       if(!THIS.Do.M_End_of_line()) {
         return;
         }
       } /* end for */
     }
     catch(System.OutOfMemoryException ouch) { AL4.AL4_system.Any_exception(ouch); if(AL4.AL4_system.Recursion_counter > 1) throw;}
   }
  /// <summary> Void procedure
  /// procedure  M_Test_line
  /// </summary>
 public virtual void M_Test_line(string X_Append) {
   try {
     // Appends X_Append as the new last line and makes it current: F_Line becomes the old line
     // count, F_Pos becomes 0 and the M_Last cache is reset. Example: with 3 lines, F_Line becomes
     // 3, the index of the added line.
     if(((C_Text_parser)THIS.hard_link.Obj).F_Line < ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count) {
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Line = ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count;
       }
     ((C_Text_parser)THIS.hard_link.Obj.write).F_last_last_line = -1;
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = 0;
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.Add(X_Append);
     
     }
     catch(System.OutOfMemoryException ouch) { AL4.AL4_system.Any_exception(ouch); if(AL4.AL4_system.Recursion_counter > 1) throw;}
   }
  /// <summary>
  /// procedure  M_Next_is_letter
  /// </summary>
 public virtual bool M_Next_is_letter() {
   bool B = false;  var L = ""; 
   try {
     L = THIS.Do.M_Next_char();
     // Characters with code 80*16 or higher count as letters without a table lookup, and so does
     // "_"; the rest go to M_Is_letter.
     B = C_String_functions.M_Ord(L) >= 80*16 || ("_".Equals(L)) || THIS.Do.M_Is_letter(L);
     
     }
     finally{}
   return B;
   }
  /// <summary>
  /// procedure  M_Next20
  /// </summary>
 public virtual string M_Next20() {
   var Result__ = "";
   try {
     // Returns the text from F_Pos through F_Pos+20 of the current line, for use in messages; the
     // cursor does not move.
     Result__ = AL4.AL4_system.Substring(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos,((C_Text_parser)THIS.hard_link.Obj).F_Pos+20);
     }
     finally{}
   return Result__;
   }
  /// <summary>
  /// procedure  M_Next20_next
  /// </summary>
 public virtual string M_Next20_next() {
   var Result__ = "";
   try {
     Result__ = AL4.AL4_system.Substring(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos,((C_Text_parser)THIS.hard_link.Obj).F_Pos+20);
     // When only whitespace is left on the current line, the next line is shown instead, after a
     // CR LF, so the message points at the next real text.
     if("".Equals(C_String_functions.M_Trim(Result__))) {
       Result__ = "\x0D\x0A"+((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line+1);
       }
     }
     finally{}
   return Result__;
   }
  /// <summary>
  /// procedure  M_Symbol
  /// </summary>
 public virtual bool M_Symbol(string X_S) {
   var A = false; var zp = 0; var yyd = 0; string S = ""; int zz = 0; var Ident_part = false; 
   try {
     // zp is restored only when a match is rejected as part of a longer word. When the symbol is
     // not found at all, F_Pos stays after the skipped whitespace.
     zp = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
     THIS.Do.M_Skip_sp();
     yyd = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
     S = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line);
     // When X_S starts with "-" and a dash is under the cursor, the match position moves along the
     // run for as long as three dashes follow, so a long dash line matches a shorter dash symbol
     // at its tail. Example: in "-----x", the search for "--" moves to position 3 and matches
     // there.
     if ("-".Equals(AL4.AL4_system.Single_symbol(X_S,0)) && "-".Equals(AL4.AL4_system.Single_symbol(S,yyd)))
     for(zz=yyd; zz<=S.Length; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       if(AL4.AL4_system.CompareSubstrWithStr(S,yyd,yyd+2,"---") != 0)
       break;/* FOR*/
       yyd++;
       } /* end for */
     // On a match, F_Pos moves past the symbol before the whole-word test below.
     if(AL4.AL4_system.CompareSubstrWithStr(S,yyd,yyd+X_S.Length-1,X_S) == 0) {
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = yyd+X_S.Length;
       // A multi-character symbol ending in a letter must not be followed by another letter: "TO"
       // does not match in "TOTAL", and F_Pos goes back to zp. Symbols of one character, or ending
       // in a non-letter, get no such test.
       Ident_part = X_S.Length > 1 && THIS.Do.M_Is_letter(AL4.AL4_system.Single_symbol(X_S,X_S.Length - 1));
       Ident_part = Ident_part && THIS.Do.M_Next_is_letter();
       if(Ident_part) {
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zp;
         return A;
         }
       // The arrow "<--" absorbs any further dashes, so "<-----" is consumed as one symbol.
       if ("<--".Equals(X_S))
       for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos; zz<S.Length; zz++) {
         if (--AL4.AL4_system.global_activity_counter < 0) {
             AL4.AL4_system.check_long_operation();
             }
         if(!"-".Equals(AL4.AL4_system.Single_symbol(S,zz)))
         break;/* FOR*/
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+1;
         } /* end for */
       // Trailing whitespace is skipped on success, leaving the cursor on the next token.
       THIS.Do.M_Skip_sp();
       A = true;
       }
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Next_symbol
  /// </summary>
 public virtual bool M_Next_symbol(string X_S) {
   var A = false; var zp = 0; 
   // Pure lookahead: the finally restores F_Pos whether or not M_Symbol matched and moved it.
   zp = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
   try {
     if(THIS.Do.M_Symbol(X_S)) {
       A = true;
       }
     }
     finally{ ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zp; }
   return A;
   }
  /// <summary> Void procedure
  /// procedure  M_Wait
  /// </summary>
 public virtual void M_Wait(string X_S) {
   string FV0 = ""; int zp = 0; string L = ""; int yyi = 0; int yyj = 0; 
   try {
     // When the symbol is present it is consumed and nothing else happens. Otherwise an error with
     // surrounding context is built, and F_Pos is left unchanged for the caller.
     if(THIS.Do.M_Symbol(X_S))
     return;
     FV0 = AL4.AL4_system.Localize_str[19+C_Text_parser.First_localize_item_C_Text_parser]+" "+X_S+", "+AL4.AL4_system.Localize_str[20+C_Text_parser.First_localize_item_C_Text_parser]+": ";
     // Finds the nearest non-empty line at or above the current one. If it is an earlier line,
     // that line and the empty lines after it are added to the message with their indexes.
     for(zp=((C_Text_parser)THIS.hard_link.Obj).F_Line; zp>=0; zp--) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       L = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(zp);
       if("".Equals(L) == false) {
         if(zp != ((C_Text_parser)THIS.hard_link.Obj).F_Line) {
           for(yyi=zp; yyi<((C_Text_parser)THIS.hard_link.Obj).F_Line; yyi++)
           {
           if (--AL4.AL4_system.global_activity_counter < 0) {
               AL4.AL4_system.check_long_operation();
               }
           FV0 = FV0+'\x0D'+'\x0A'+AL4.AL4_system.Str(yyi)+": "+((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(yyi);
           } /* end for */
           }
         break;/* FOR*/
         }
       } /* end for */
     // The current line is shown up to the cursor, followed by an arrow. On the next message line
     // the rest of the line is indented by F_Pos spaces, so it starts below the point of failure.
     FV0 = FV0+'\x0D'+'\x0A'+AL4.AL4_system.Str(((C_Text_parser)THIS.hard_link.Obj).F_Line)+": "+AL4.AL4_system.Substring(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),0,((C_Text_parser)THIS.hard_link.Obj).F_Pos - 1)+"<---------------";
     FV0 = FV0+'\x0D'+'\x0A'+C_String_functions.M_Repeat(" ",((C_Text_parser)THIS.hard_link.Obj).F_Pos)+THIS.Do.M_Rest_of_line();
     // Following lines are added up to and including the first non-empty one.
     for(yyj=((C_Text_parser)THIS.hard_link.Obj).F_Line + 1; yyj<((C_Text_parser)THIS.hard_link.Obj).F_Source.Count; yyj++)
     {
     if (--AL4.AL4_system.global_activity_counter < 0) {
         AL4.AL4_system.check_long_operation();
         }
     FV0 = FV0+'\x0D'+'\x0A'+AL4.AL4_system.Str(yyj)+": "+((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(yyj);
     if(!"".Equals(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(yyj))) {
       break;/* FOR*/
       }
     } /* end for */
     THIS.Do.M_Err(FV0);
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Wait_det
  /// </summary>
 public virtual void M_Wait_det(string X_S,string X_Det) {
   try {
     // The message includes X_Det and the upcoming text, taken from the next line when the current
     // one has nothing left.
     if(!THIS.Do.M_Symbol(X_S)) {
       THIS.Do.M_Err(AL4.AL4_system.Localize_str[21+C_Text_parser.First_localize_item_C_Text_parser]+" "+X_S+", "+X_Det+", "+AL4.AL4_system.Localize_str[22+C_Text_parser.First_localize_item_C_Text_parser]+": "+THIS.Do.M_Next20_next());
       }
     
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Want_semicolon
  /// </summary>
 public virtual void M_Want_semicolon(string X_Reason) {
   try {
     // A missing ";" is reported, but the method goes on. Unless a "." follows, M_Fin then
     // requires the rest of the line to be empty or a "//" comment and moves to the next non-blank
     // line.
     if(!THIS.Do.M_Symbol(";")) {
       THIS.Do.M_Err(AL4.AL4_system.Localize_str[23+C_Text_parser.First_localize_item_C_Text_parser]+" "+X_Reason+", "+AL4.AL4_system.Localize_str[24+C_Text_parser.First_localize_item_C_Text_parser]+": "+THIS.Do.M_Next20());
       }
     if(!THIS.Do.M_Next_symbol(".")) {
       THIS.Do.M_Fin();
       }
     
     }
     finally{}
   }
  /// <summary>
  /// procedure  M_Ending
  /// </summary>
 public virtual bool M_Ending(string X_S) {
   var A = false;  var yyd = ""; 
   try {
     // Compares the last X_S.Length characters of the right-trimmed current line with X_S; the
     // cursor is neither used nor moved.
     yyd = C_String_functions.M_TrimR(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line));
     A = AL4.AL4_system.CompareSubstrWithStr(yyd,yyd.Length - X_S.Length,yyd.Length - 1,X_S) == 0;
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Remove_comments
  /// </summary>
 public virtual int M_Remove_comments() {
   var Result__ = 0; 
   var Start_of_comment = 0;  var End_of_comment = 0; 
   int zz = 0; int u7 = 0; string L = "";  string yyd = "";  int FV7 = 0; 
   try {
     Start_of_comment = 1;
     End_of_comment = -1;
     for(zz=0,u7=((C_Text_parser)THIS.hard_link.Obj).F_Source.Count; zz<u7; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Line = zz;
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = 0;
       L = C_String_functions.M_TrimR(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(zz));
       yyd = C_String_functions.M_TrimL(L);
       if(Start_of_comment < 0 && AL4.AL4_system.CompareSubstrWithStr(L,L.Length - 1 - 1,L.Length - 1,"*/") == 0) {
         if(zz == ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count - 1) {
           End_of_comment = zz;
           }
         else {
           Start_of_comment = zz + 1;
           }
         }
       else if(Start_of_comment > 0 && AL4.AL4_system.CompareSubstrWithStr(yyd,0,1,"/*") == 0) {
         End_of_comment = Start_of_comment-1;
         Start_of_comment = -1;
         }
       if("END".Equals(yyd)) {
         if(Start_of_comment < 0) {
           THIS.Do.M_remove_final_comment_close("*/",zz+1,false);
           Result__ = zz-1;
           return Result__;
           }
         else if(!((C_Text_parser)THIS.hard_link.Obj).F_No_Single_END_warn) {
           // Outside a block, END only warns, quoting Start_of_comment, and only when
           // F_No_Single_END_warn is not set.
           THIS.Do.M_Warn(AL4.AL4_system.Localize_str[25+C_Text_parser.First_localize_item_C_Text_parser]+" "+AL4.AL4_system.Str(Start_of_comment));
           }
         }
       // Trailing whitespace is written back only when trimming shortened the line.
       if(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(zz).Length > L.Length) {
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(zz, L);
         }
       // Runs on F_Line, which this loop set to zz with F_Pos 0, so the line's trailing comment is
       // removed before the blanking step.
       THIS.Do.M_Remove_single_line_comment();
       // Blanks the pending range End_of_comment through F_Line, then clears the marker.
       if(End_of_comment >= 0) {
         for(FV7=End_of_comment; FV7<=((C_Text_parser)THIS.hard_link.Obj).F_Line; FV7++) {
           if (--AL4.AL4_system.global_activity_counter < 0) {
               AL4.AL4_system.check_long_operation();
               }
           ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(FV7, "");
           } /* end for */
         End_of_comment = -1;
         }
       } /* end for */
     Result__ = ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count - 1;
     }
     finally{}
   return Result__;
   }
  /// <summary> Void procedure
  /// procedure  M_remove_final_comment_close
  /// </summary>
 public virtual void M_remove_final_comment_close(string X_Sym,int X_From,bool X_Old) {
   int zz = 0;
   string yyd = "";  string yys = ""; 
   try {
     // Blanks the first later line whose trimmed text is exactly X_Sym and stops there. Non-empty
     // lines passed on the way are collected; if X_Sym is never found and X_Old is false, they are
     // reported together.
     for(zz=X_From; zz<((C_Text_parser)THIS.hard_link.Obj).F_Source.Count; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       yyd = C_String_functions.M_Trim(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(zz));
       if(X_Sym.Equals(yyd)) {
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(zz, "");
         return;
         }
       else if(!"".Equals(yyd)) {
         yys = yys+yyd+'\x0D'+'\x0A';
         }
       } /* end for */
     if(!X_Old && !"".Equals(yys)) {
       THIS.Do.M_Err(AL4.AL4_system.Localize_str[26+C_Text_parser.First_localize_item_C_Text_parser]+": "+yys);
       }
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Remove_single_line_comment
  /// </summary>
 public virtual void M_Remove_single_line_comment() {
   var yyd = ""; var yys = "";
   try {
     yyd = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line);
     // The current line is replaced by the result of C_Text_parser.M_Remove_ending_comment.
     yys = C_Text_parser.M_Remove_ending_comment(yyd);
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(((C_Text_parser)THIS.hard_link.Obj).F_Line, yys);
     
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Check_lines_len
  /// </summary>
 public virtual void M_Check_lines_len(int X_To) {
   var yyd = ""; var zz = 0; var yys = "";  bool yys_string = false; int IP = 0; int IP1 = 0; int FV6 = 0; 
   int FV7 = 0; 
   try {
     for(FV6 = ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count, IP=0; IP<FV6; IP++)
     {
     yyd = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(IP);
     if (--AL4.AL4_system.global_activity_counter < 0) {
         AL4.AL4_system.check_long_operation();
         }
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Line = IP;
     if(((C_Text_parser)THIS.hard_link.Obj).F_Line > X_To)
     {
     break;/* FOR*/
     }
     if(C_String_functions.M_Starting(C_String_functions.M_TrimL(yyd), "//"))
     {
     continue;
     }
     yyd = C_String_functions.M_TrimR(yyd);
     // Before the length is compared with 80, closing brackets, apostrophes, double quotes,
     // commas, semicolons, dots, question marks, spaces and tabs are stripped from the end one at
     // a time. Example: an 82-character line ending in ");" becomes 80 characters long and is not
     // reported.
     if(yyd.Length > 80) {
       for(zz=yyd.Length - 1; zz>=0; zz--) {
         if (--AL4.AL4_system.global_activity_counter < 0) {
             AL4.AL4_system.check_long_operation();
             }
         if(AL4.AL4_system.Single_symbol(yyd,zz).Length<=0)
         break;/* FOR*/
         if((")]}\x27,;.? "+'"'+'\x09').IndexOf(AL4.AL4_system.Single_symbol(yyd,zz)) < 0)
         break;/* FOR*/
         yyd = AL4.AL4_system.Substring(yyd,0,zz-1);
         } /* end for */
       if(yyd.Length > 80) {
         yys = AL4.AL4_system.Localize_str[27+C_Text_parser.First_localize_item_C_Text_parser]+": ["+yyd+"], Len="+AL4.AL4_system.Str(C_String_functions.M_TrimR(yyd).Length);
         yys_string = false;
         if(C_String_functions.M_Starting(C_String_functions.M_TrimL(yyd),'"'+"")) {
           yys_string = true;
           }
         // A line still longer than 80 characters is a warning when F_Warning_80 is set or the
         // line starts with a double quote, and an error otherwise.
         if(((C_Text_parser)THIS.hard_link.Obj).F_Warning_80 || yys_string) {
           THIS.Do.M_Warn(yys);
           }
         else {
           THIS.Do.M_Err(yys);
           }
         }
       }
     }
     // The second pass checks quote balance on every line containing a double quote or an
     // apostrophe, without the X_To limit. M_check_1_line_quot compares F_Line with X_To to choose
     // between warning and error.
     for(FV7 = ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count, IP1=0; IP1<FV7; IP1++)
     {
     yyd = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(IP1);
     if (--AL4.AL4_system.global_activity_counter < 0) {
         AL4.AL4_system.check_long_operation();
         }
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Line = IP1;
     if(('"'+"").Length > 0 && yyd.IndexOf('"'+"") >= 0 || 
         ("'").Length > 0 && yyd.IndexOf("'") >= 0) {
       THIS.Do.M_check_1_line_quot(C_String_functions.M_Trim(yyd),X_To);
       }
     }
     
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_check_1_line_quot
  /// </summary>
 public virtual void M_check_1_line_quot(string X_S,int X_To) {
   var S = ""; int yyi = 0; var Dbl_Quoted = false;  var Sng_Quoted = false; int zz = 0; var FILTERV2 = 0; string Str2 = ""; 
   try {
     S = X_S;
     // Lines starting with "''" and lines without a double quote are skipped.
     if(C_String_functions.M_Starting(C_String_functions.M_Trim(S), "''"))
     return;
     if(('"'+"").Length <= 0 || S.IndexOf('"'+"") < 0)
     return;
     yyi = 0;
     Dbl_Quoted = false;
     Sng_Quoted = false;
     // Counts the double quotes that are not inside an apostrophe-quoted span; an apostrophe
     // toggles that span only outside double quotes. Example: "a'b" counts 2 and passes, while '"'
     // counts 0.
     for(zz=0; zz<(S).Length; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       FILTERV2 = -1;
       switch(AL4.AL4_system.Single_symbol(S,zz)) {
         case "\"": FILTERV2 = 0;break; 
         case "'": FILTERV2 = 1;break; 
         }
       switch(FILTERV2) {
         case 0: 
           if(Sng_Quoted) {
             continue;
             }
           Dbl_Quoted = !Dbl_Quoted;
           yyi++;
           break; 
         case 1: 
           if(!Dbl_Quoted) {
             Sng_Quoted = !Sng_Quoted;
             }
           break; 
         }
       } /* end for */
     // An odd count means an unclosed string. Lines after X_To get only a warning; others get an
     // error showing the line and its length.
     if(AL4.AL4_system.Safe_rest(yyi,2) != 0) {
       Str2 = AL4.AL4_system.Localize_str[28+C_Text_parser.First_localize_item_C_Text_parser];
       if(((C_Text_parser)THIS.hard_link.Obj).F_Line > X_To) {
         THIS.Do.M_Warn(Str2);
         return;
         }
       THIS.Do.M_Err(Str2+" : ["+((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line)+"], Len="+AL4.AL4_system.Str(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line).Length));
       }
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Merge_continued
  /// </summary>
 public virtual void M_Merge_continued(int X_Last) {
   // Joins continuation lines into the line above them, with a CR LF between, working upward from
   // X_Last. Merged lines are blanked rather than removed, so line indexes never shift.
   var S = ""; int zz = 0; int yyk = 0; int Next_line = 0; int Limit = 0; var Prev_line = "";  var Lst_char2 = ""; var First_char2 = ""; 
   try {
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Line = X_Last;
     // With X_Last at 0 or below, the first line whose trimmed text without a trailing comment is
     // "END" becomes X_Last. F_Line keeps the value set above, which lets the loop's first pass
     // run.
     if(X_Last <= 0) {
       Limit = ((C_Text_parser)THIS.hard_link.Obj).F_Source.Count - 1;
       for(zz=0; zz<=Limit; zz++)       {
         if (--AL4.AL4_system.global_activity_counter < 0) {
             AL4.AL4_system.check_long_operation();
             }
         S = C_String_functions.M_Trim(C_Text_parser.M_Remove_ending_comment(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(zz)));
         if("END".Equals(S)) {
           X_Last = zz;
           break;/* FOR*/
           }
         } /* end for */
       }
     // Because the walk goes upward, a line already holding merged continuations is itself joined,
     // as a whole, into the line above on a later pass.
     for(zz=X_Last - 1; zz>=0; zz--)
     {
     if (--AL4.AL4_system.global_activity_counter < 0) {
         AL4.AL4_system.check_long_operation();
         }
     // F_Line holds the nearest non-blank line found on the previous pass. Indexes above it are
     // skipped, so the blank lines in between are not examined again.
     if(zz <= ((C_Text_parser)THIS.hard_link.Obj).F_Line || ((C_Text_parser)THIS.hard_link.Obj).F_Line <= 0)
     {
     Next_line = zz + 1;
     // Finds the nearest non-blank line at or above zz and makes it F_Line; that line may receive
     // Next_line.
     for(yyk=zz; yyk>=0; yyk--)
     {
     if (--AL4.AL4_system.global_activity_counter < 0) {
         AL4.AL4_system.check_long_operation();
         }
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Line = yyk;
     if(!"".Equals(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line)) && !"".Equals(C_String_functions.M_Trim(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line))))
     break;/* FOR*/
     }
     Prev_line = C_String_functions.M_Trim(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line));
     // Merging requires both lines to be non-blank. If the candidate line contains a double quote,
     // its quotes are checked first.
     if(!"".Equals(Prev_line) && !"".Equals(C_String_functions.M_Trim(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(Next_line)))) {
       if(('"'+"").Length > 0 && ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line).IndexOf('"'+"") >= 0) {
         THIS.Do.M_check_quotes_balance(((C_Text_parser)THIS.hard_link.Obj).F_Line);
         }
       Lst_char2 = AL4.AL4_system.Single_symbol(Prev_line,(Prev_line).Length - 1);
       // A line ending in "." or ";" is complete and never receives a continuation.
       if(Lst_char2.Length <= 0 || ".;".IndexOf(Lst_char2) < 0) {
         // A line ending in ",", "(" or "[" always takes the next line.
         if(Lst_char2.Length > 0 && ",([".IndexOf(Lst_char2) >= 0) {
           ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(((C_Text_parser)THIS.hard_link.Obj).F_Line, ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line)+'\x0D'+'\x0A'+((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(Next_line));
           ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(Next_line, "");
           }
         else {
           First_char2 = C_String_functions.M_TrimL(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(Next_line));
           if(!"".Equals(First_char2)) {
             // A line ending with "''" and a next line starting with "''" are joined as one
             // raw-string run; continue skips the remaining tests.
             if("'".Equals(Lst_char2)) {
               Lst_char2 = C_String_functions.M_TrimR(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line));
               Lst_char2 = AL4.AL4_system.Substring(Lst_char2,(Lst_char2).Length - 1 - 1,(Lst_char2).Length - 1);
               if("''".Equals(Lst_char2) && AL4.AL4_system.CompareSubstrWithStr(First_char2,0,1,"''") == 0) {
                 ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(((C_Text_parser)THIS.hard_link.Obj).F_Line, ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line)+'\x0D'+'\x0A'+((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(Next_line));
                 ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(Next_line, "");
                 continue;
                 }
               }
             if(!C_String_functions.M_Starting(C_String_functions.M_TrimL(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line)), "--")) {
               if(AL4.AL4_system.Single_symbol(First_char2,0).Length <= 0 || "{[(;".IndexOf(AL4.AL4_system.Single_symbol(First_char2,0)) < 0) {
                 if(!AL4.AL4_system.ArrayContains(new string[]{"--",">>","*/","<<"}, AL4.AL4_system.Substring(First_char2,0,1))) {
                   if(!".".Equals(AL4.AL4_system.Single_symbol(First_char2,0)) || !".".Equals(AL4.AL4_system.Single_symbol(First_char2,1)) && !".".Equals(C_String_functions.M_Trim(First_char2))) {
                     if(C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(First_char2,0)) < 80*16) {
                       if(AL4.AL4_system.Single_symbol(First_char2,0).Length <= 0 || "0123456789".IndexOf(AL4.AL4_system.Single_symbol(First_char2,0)) < 0) {
                         if(!THIS.Do.M_Is_letter(AL4.AL4_system.Single_symbol(First_char2,0))) {
                           ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(((C_Text_parser)THIS.hard_link.Obj).F_Line, ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line)+'\x0D'+'\x0A'+((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(Next_line));
                           ((C_Text_parser)THIS.hard_link.Obj.write).F_Source.set_str(Next_line, "");
                           }
                         }
                       }
                     }
                   }
                 }
               }
             }
           }
         }
       }
     }
     }
     
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_check_quotes_balance
  /// </summary>
 public virtual void M_check_quotes_balance(int X_L) {
   var S = ""; int yyi = 0; var Dbl_Quoted = false;  var Sng_Quoted = false;  var L = 0; var FILTERV3 = 0; 
   int zz = 0; 
   // Repeats the double-quote counting of M_check_1_line_quot on line X_L. Lines starting with
   // "''" or without a double quote return at once.
   S = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(X_L);
   if(C_String_functions.M_Starting(C_String_functions.M_Trim(S), "''"))
   return;
   if(('"'+"").Length <= 0 || S.IndexOf('"'+"") < 0)
   return;
   yyi = 0;
   Dbl_Quoted = false;
   Sng_Quoted = false;
   for(zz=0; zz<(S).Length; zz++) {
     if (--AL4.AL4_system.global_activity_counter < 0) {
         AL4.AL4_system.check_long_operation();
         }
     FILTERV3 = -1;
     switch(AL4.AL4_system.Single_symbol(S,zz)) {
       case "\"": FILTERV3 = 0;break; 
       case "'": FILTERV3 = 1;break; 
       }
     switch(FILTERV3) {
       case 0: 
         if(Sng_Quoted) {
           continue;
           }
         Dbl_Quoted = !Dbl_Quoted;
         yyi++;
         break; 
       case 1: 
         if(!Dbl_Quoted) {
           Sng_Quoted = !Sng_Quoted;
           }
         break; 
       }
     } /* end for */
   if(AL4.AL4_system.Safe_rest(yyi,2) == 0)
   return;
   // F_Line is switched to X_L only while the error is reported, and the finally restores the
   // caller's line, since M_Merge_continued steers its loop by F_Line.
   L = ((C_Text_parser)THIS.hard_link.Obj).F_Line;
   try {
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Line = X_L;
     THIS.Do.M_Err(AL4.AL4_system.Localize_str[29+C_Text_parser.First_localize_item_C_Text_parser]+": "+'\x0D'+'\x0A'+S+'\x0D'+'\x0A');
     }
     finally{ ((C_Text_parser)THIS.hard_link.Obj.write).F_Line = L; }
   }
  /// <summary>
  /// procedure  M_Scan_expr
  /// </summary>
 public virtual string M_Scan_expr() {
   // Skips one expression and returns its text, trimmed. Apart from bracket nesting, the
   // expression's structure is not checked.
   var A = ""; var zp = 0; int FILTERV2 = 0; var Nest = 0; int zz = 0; int Limit = 0; bool Stop = false; 
   try {
     zp = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
     Nest = 0;
     Limit = THIS.Do.M_Last() + 1;
     // Nest counts open brackets of all three kinds together. The scan stops at the end of the
     // line, at a closing bracket without an opener, or at ":", ";", "." or "," outside brackets.
     // Example: "a[i, j] + 1; b" returns "a[i, j] + 1".
     for(zz=((C_Text_parser)THIS.hard_link.Obj).F_Pos; zz<=Limit; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       THIS.Do.M_Skip_sp();
       FILTERV2 = -1;
       switch(THIS.Do.M_Next_char()) {
         case "\0": 
         case "" : FILTERV2 = 0;break; 
         case "\"": FILTERV2 = 1;break; 
         case "#": FILTERV2 = 1;break; 
         case "@": FILTERV2 = 1;break; 
         case "(": FILTERV2 = 2;break; 
         case "[": FILTERV2 = 2;break; 
         case "{": FILTERV2 = 2;break; 
         case ")": FILTERV2 = 3;break; 
         case "]": FILTERV2 = 3;break; 
         case "}": FILTERV2 = 3;break; 
         case "!": FILTERV2 = 4;break; 
         case "<": FILTERV2 = 4;break; 
         case ">": FILTERV2 = 4;break; 
         case "=": FILTERV2 = 4;break; 
         case "+": FILTERV2 = 4;break; 
         case "-": FILTERV2 = 4;break; 
         case "*": FILTERV2 = 4;break; 
         case "/": FILTERV2 = 4;break; 
         case "%": FILTERV2 = 4;break; 
         case "&": FILTERV2 = 4;break; 
         case "|": FILTERV2 = 4;break; 
         case "^": FILTERV2 = 4;break; 
         case "0": FILTERV2 = 5;break; 
         case "1": FILTERV2 = 5;break; 
         case "2": FILTERV2 = 5;break; 
         case "3": FILTERV2 = 5;break; 
         case "4": FILTERV2 = 5;break; 
         case "5": FILTERV2 = 5;break; 
         case "6": FILTERV2 = 5;break; 
         case "7": FILTERV2 = 5;break; 
         case "8": FILTERV2 = 5;break; 
         case "9": FILTERV2 = 5;break; 
         case ":": FILTERV2 = 6;break; 
         case ";": FILTERV2 = 6;break; 
         case ".": FILTERV2 = 6;break; 
         case ",": FILTERV2 = 6;break; 
         case "'": FILTERV2 = 7;break; 
         }
       switch(FILTERV2) {
         case 0: 
           Stop = true;
           break; 
         // String constants starting with a double quote, "#" or "@" are skipped through
         // M_String_const(false).
         case 1: 
           THIS.Do.M_String_const(false);
           break; 
         case 2: 
           Nest++;
           THIS.Do.M_Skip_char();
           break; 
         case 3: 
           Nest--;
           if(Nest < 0) {
             Stop = true;
             break;
             }
           THIS.Do.M_Skip_char();
           break; 
         case 4: 
           THIS.Do.M_Skip_char();
           break; 
         // Numbers go through M_Real_number, so a decimal point or exponent is not taken for the
         // "." separator.
         case 5: 
           THIS.Do.M_Real_number();
           break; 
         case 6: 
           if(Nest <= 0) {
             Stop = true;
             break;
             }
           THIS.Do.M_Skip_char();
           break; 
         // Apostrophe-quoted text is skipped up to the next apostrophe, which M_Wait then consumes
         // or reports.
         case 7: 
           THIS.Do.M_Skip_char();
           THIS.Do.M_Skip_to("\'");
           THIS.Do.M_Wait("\'");
           break; 
         // Any other character is read as an identifier by M_Ident, which reports characters that
         // cannot start one.
         default: 
           THIS.Do.M_Ident();
           break; 
         }
       if(Stop)
       break;/* FOR*/
       } /* end for */
     // The result is cut from the current line between zp and the cursor; an empty expression is
     // reported.
     A = C_String_functions.M_Trim(AL4.AL4_system.Substring(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),zp,((C_Text_parser)THIS.hard_link.Obj).F_Pos-1));
     if("".Equals(A)) {
       THIS.Do.M_Err(AL4.AL4_system.Localize_str[30+C_Text_parser.First_localize_item_C_Text_parser]);
       }
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Scan_array
  /// </summary>
 public virtual string M_Scan_array() {
   var A = ""; var yyd = 0; 
   try {
     // Returns "[" expr {", " expr} "]" with the items separated by ", ", so "[1,x]" becomes "[1,
     // x]". The loop bound, from the cursor to M_Last, only caps the number of items.
     THIS.Do.M_Wait("[");
     A = "["+THIS.Do.M_Scan_expr();
     yyd = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
     for(int FV4=THIS.Do.M_Last() + 1, FV3=yyd; FV3<FV4; FV3++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       if(!THIS.Do.M_Symbol(","))
       break;/* FOR*/
       A = A+", "+THIS.Do.M_Scan_expr();
       } /* end for */
     THIS.Do.M_Wait("]");
     A+="]";
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Skip_block_comment
  /// </summary>
 public virtual string M_Skip_block_comment(AL4.ArrayStr X_All_id) {
   var Result__ = ""; int yye = 0; int Limit = 0; 
   try {
     // Skips the dash run that starts the marker. The block id is then either an apostrophe-quoted
     // name, optionally followed by ", REUSED", or the trimmed rest of the line, in which case the
     // cursor is set past the line's end.
     Limit = THIS.Do.M_Last();
     for(yye=((C_Text_parser)THIS.hard_link.Obj).F_Pos; yye<=Limit; yye++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       if(!"-".Equals(THIS.Do.M_Next_char()))
       break;/* FOR*/
       THIS.Do.M_Skip_char();
       } /* end for */
     if(THIS.Do.M_Symbol("'")) {
       Result__ = "'"+C_String_functions.M_Trim(THIS.Do.M_Skip_to("'"))+"'";
       THIS.Do.M_Wait("'");
       if(THIS.Do.M_Symbol(",")) {
         THIS.Do.M_Wait("REUSED");
         }
       }
     else {
       Result__ = C_String_functions.M_Trim(THIS.Do.M_Rest_of_line());
       ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = THIS.Do.M_Last() + 1;
       }
     // Each id may appear only once in X_All_id; a repeat is reported but still added. M_Fin then
     // moves to the next non-blank line.
     if(X_All_id.IndexOf(Result__) >= 0) {
       THIS.Do.M_Err(AL4.AL4_system.Localize_str[31+C_Text_parser.First_localize_item_C_Text_parser]+": "+Result__);
       }
     X_All_id.Add(Result__);
     THIS.Do.M_Fin();
     return Result__;
     }
     catch(System.OutOfMemoryException ouch) { AL4.AL4_system.Any_exception(ouch); if(AL4.AL4_system.Recursion_counter > 1) throw;
     // An OutOfMemoryException is passed to AL4_system.Any_exception and rethrown when
     // Recursion_counter exceeds 1; otherwise "" is returned.
     return "";}
   }
  /// <summary>
  /// procedure  M_End_of_expr
  /// </summary>
 public virtual bool M_End_of_expr() {
   bool A = false;  var zp = 0; int FILTERV1 = 0; string R = ""; 
   try {
     // Only this whitespace skip moves the cursor; every later test is lookahead and restores
     // F_Pos.
     THIS.Do.M_Skip_sp();
     if(THIS.Do.M_End_of_line()) {
       A = true;
       return A;
       }
     FILTERV1 = -1;
     R = THIS.Do.M_Next_char();
     // ":", ";", ",", ")", "?", "]" and "}" always end an expression. The other cases need a look
     // at what follows.
     switch(R) {
       case ":": FILTERV1 = 0;break; 
       case ";": FILTERV1 = 0;break; 
       case ",": FILTERV1 = 0;break; 
       case ")": FILTERV1 = 0;break; 
       case "?": FILTERV1 = 0;break; 
       case "]": FILTERV1 = 0;break; 
       case "}": FILTERV1 = 0;break; 
       case "{": FILTERV1 = 1;break; 
       case ".": FILTERV1 = 2;break; 
       case "<": FILTERV1 = 3;break; 
       case ">": FILTERV1 = 4;break; 
       case "=": FILTERV1 = 5;break; 
       case "T": FILTERV1 = 6;break; 
       case "E": FILTERV1 = 7;break; 
       case "D": FILTERV1 = 8;break; 
       }
     switch(FILTERV1) {
       case 0: 
         A = true;
         break; 
       // "{" ends an expression only when whitespace or the end of the line follows it.
       case 1: 
         zp = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
         try {
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+1;
         A = "".Equals(C_String_functions.M_Trim(THIS.Do.M_Next_char()));
         }
         finally{ ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zp; }
         break; 
       // "." ends an expression only when nothing but whitespace follows it on the line.
       case 2: 
         zp = ((C_Text_parser)THIS.hard_link.Obj).F_Pos;
         try {
         ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = ((C_Text_parser)THIS.hard_link.Obj).F_Pos+1;
         THIS.Do.M_Skip_sp();
         A = THIS.Do.M_End_of_line();
         }
         finally{ ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = zp; }
         break; 
       // "<" ends an expression only as "<<" or "<--", and ">" only as ">>".
       case 3: 
         A = THIS.Do.M_Next_symbol("<<");
         A = A || THIS.Do.M_Next_symbol("<--");
         break; 
       case 4: 
         A = THIS.Do.M_Next_symbol(">>");
         break; 
       // An expression ends at "==>" or at a single "=" that is not followed by another "="; "=="
       // continues it.
       case 5: 
         A = THIS.Do.M_Next_symbol("==>");
         A = A || !THIS.Do.M_Next_symbol("==");
         break; 
       // A leading T, E or D ends an expression only when it starts the whole word TO, ELSE or
       // DOWNTO; the whole-word test in M_Symbol rejects, for example, "TOTAL".
       case 6: 
         A = THIS.Do.M_Next_symbol("TO");
         break; 
       case 7: 
         A = THIS.Do.M_Next_symbol("ELSE");
         break; 
       case 8: 
         A = THIS.Do.M_Next_symbol("DOWNTO");
         break; 
       default: 
         break; 
       }
     
     }
     finally{}
   return A;
   }
  /// <summary> Void procedure
  /// procedure  M_Err
  /// </summary>
 public virtual void M_Err(string X_M) {
   try {
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Errors_count = ((C_Text_parser)THIS.hard_link.Obj).F_Errors_count+1;
     // The error counter is raised before the message goes, with F_Compiler_, to
     // C_Errors_show.M_Err.
     C_Errors_show.M_Err(((C_Text_parser)THIS.hard_link.Obj).F_Compiler_,X_M);
     
     }
     finally{}
   }
  /// <summary> Void procedure
  /// procedure  M_Warn
  /// </summary>
 public virtual void M_Warn(string X_M) {
   try {
     ((C_Text_parser)THIS.hard_link.Obj.write).F_Warnings_count = ((C_Text_parser)THIS.hard_link.Obj).F_Warnings_count+1;
     // Same as M_Err, for warnings, counted in F_Warnings_count.
     C_Errors_show.M_Warn(((C_Text_parser)THIS.hard_link.Obj).F_Compiler_,X_M);
     
     }
     finally{}
   }
  /// <summary>
  /// procedure  M_Rest_of_line
  /// </summary>
 public virtual string M_Rest_of_line() {
   var A = "";
   try {
     // Text from F_Pos to the end of the current line; the cursor does not move.
     A = AL4.AL4_system.Substring(((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line),((C_Text_parser)THIS.hard_link.Obj).F_Pos,((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line).Length - 1);
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Current_line
  /// </summary>
 public virtual string M_Current_line() {
   var A = "";
   try {
     A = ((C_Text_parser)THIS.hard_link.Obj).F_Source.get_str(((C_Text_parser)THIS.hard_link.Obj).F_Line);
     
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Only_letters_dig
  /// </summary>
 public virtual string M_Only_letters_dig(string X_Name, bool X_National) {
   var A = ""; int zz = 0; string C = ""; string FILTERV1 = ""; 
   try {
     // With X_National, underscores, digits and anything M_Is_letter accepts are kept, and
     // everything else is dropped. Example: "a-b_1" gives "ab_1".
     if(X_National) {
       for(zz=0; zz<X_Name.Length; zz++) {
         if (--AL4.AL4_system.global_activity_counter < 0) {
             AL4.AL4_system.check_long_operation();
             }
         C = AL4.AL4_system.Single_symbol(X_Name,zz);
         if("_".Equals(C) || THIS.Do.M_Is_letter(C) || C.Length > 0 && "0123456789".IndexOf(C) >= 0) {
           A+=C;
           }
         }
       return A;
       }
     for(zz=0; zz<X_Name.Length; zz++) {
       if (--AL4.AL4_system.global_activity_counter < 0) {
           AL4.AL4_system.check_long_operation();
           }
       C = AL4.AL4_system.Single_symbol(X_Name,zz);
       // Otherwise ASCII letters, digits and "_" are kept as they are. Each other character is
       // looked up in upper case through C_Text_parser.M_Transliteration and dropped when that
       // gives "". The replacement is lowered when the original character differs from its
       // upper-case form.
       if(C.Length > 0 && ("_"+"ABCDEFGHIJKLMNOPQRSTUVWXYZ"+"abcdefghijklmnopqrstuvwxyz"+"0123456789").IndexOf(C) >= 0) {
         A+=C;
         continue;
         }
       FILTERV1 = C_Text_parser.M_Transliteration(C_String_functions.M_Upper(C));
       if("".Equals(FILTERV1)) {
         continue;
         }
       if(!C_String_functions.M_Upper(C).Equals(C)) {
         FILTERV1 = C_String_functions.M_Lower(FILTERV1);
         }
       A+=FILTERV1;
       } /* end for */
     }
     finally{}
   return A;
   }
  /// <summary>
  /// procedure  M_Is_letter
  /// </summary>
 public virtual bool M_Is_letter(string X_Ch) {
   var A = false; bool In_L_section = false; string Ln = ""; int zz = 0; int FV1 = 0; int FV2 = 0; 
   try {
     // Characters with code 80*16 or higher are letters without a table lookup.
     if(C_String_functions.M_Ord(X_Ch) >= 80*16) {
       A = true;
       return A;
       }
     // The table is built once and cached in F_table_is_letter. Starting after the
     // C_Text_parser.DATA line that begins "-- is letter", each character of each following line,
     // up to the next "--" line, adds one entry, true for "1".
     if(((C_Text_parser)THIS.hard_link.Obj).F_table_is_letter.Count == 0) {
       In_L_section = false;
       for(FV2=C_Text_parser.DATA.Count, FV1=0; FV1<FV2; FV1++) {
         Ln = C_Text_parser.DATA.get_str(FV1);
         if (--AL4.AL4_system.global_activity_counter < 0) {
             AL4.AL4_system.check_long_operation();
             }
         if (In_L_section == false && C_String_functions.M_Starting(Ln, "-- is letter"))
         In_L_section=true;
         else if(In_L_section) {
           if(C_String_functions.M_Starting(Ln, "--")) {
             break;/* FOR*/
             }
           for(zz=0; zz<Ln.Length; zz++) {
             if (--AL4.AL4_system.global_activity_counter < 0) {
                 AL4.AL4_system.check_long_operation();
                 }
             ((C_Text_parser)THIS.hard_link.Obj.write).F_table_is_letter.Add("1".Equals(AL4.AL4_system.Single_symbol(Ln,zz)));
             } /* end for */
           }
         } /* end for */
       }
     // Entry n of the table answers for the character whose code is n.
     A = ((C_Text_parser)THIS.hard_link.Obj).F_table_is_letter.get_bool(C_String_functions.M_Ord(X_Ch));
     return A;
     }
     catch(System.OutOfMemoryException ouch) { AL4.AL4_system.Any_exception(ouch); if(AL4.AL4_system.Recursion_counter > 1) throw;
     return false;}
   }
  /// <summary>
  /// destructor ~C_Text_parser
  /// </summary>
  public override void DESTRUCT() {
    // Inside the finally, the line lists, the letter table and the line-number table are cleared,
    // and the F_Compiler_ link is replaced by NoneObj_AL4_object through Object_assign_weak, all
    // before base.DESTRUCT runs.
    try {
    }
    finally{
      THIS.F_Source.Clear();
      THIS.F_Original.Clear();
      THIS.F_Line_numbers.Clear();
      AL4.AL4_object.Object_assign_weak(ref THIS.F_Compiler_, AL4.AL4_object.NoneObj_AL4_object);
      THIS.F_table_is_letter.Clear();
      base.DESTRUCT();
    }
  }
}
}
