/*
 * Parses a class's bracketed attribute list and its modifier words, storing the results in the
 * owning C_Type's F_Modifiers flags and in fields of its F_Parse parser.
 * M_interprete_attributes_of_class reads comma-separated language, syntax and encoding values,
 * named or positional, from the parser's current position. An ASCII encoding makes it reload the
 * source through THIS.Do.M_Load and then restore the parser's line, position, syntax name and
 * language keyword. M_handle_modifier maps one modifier word to a numbered flag, reads any
 * arguments that word takes, and reports problems through the parser's error and warning calls,
 * which M_err and M_warn also forward to. All state is reached through THIS.hard_link to the
 * C_Type.
 */
using System;
using static AL4.AL4_system;

namespace AL4_project
{
  public partial class Methods_C_Type : AL4.Methods_AL4_object
  {


    public virtual void M_interprete_attributes_of_class()
    {
      long I = 0;
      long J = 0;
      long index_A = 0;
      string S2 = "";
      long S0_1 = 0;
      string language_M = "";
      // Parsing starts at the parser's current position.
      index_A = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      // The loop limit is M_Last() plus one, so the loop ends at that value at the latest; the
      // normal exits are the two returns below.
      long stop_A = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
      stop_A = stop_A + 1L;
      for (J = index_A; J < stop_A; J ++)
      {
        // A shared countdown that runs the long-operation check once it drops below zero, so a
        // long attribute list still passes through that check.
        AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1;
        if (AL4.AL4_system.global_activity_counter < 0)
        {
          AL4.AL4_system.check_long_operation();
        }
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
        {
          return;
        }
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("]"))
        {
          return;
        }
        S2 = "";
        // The position before the identifier is saved so that an unrecognised word can be rewound
        // and read again as a positional value.
        S0_1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_is_letter())
        {
          switch ((C_String_functions.M_Lower((((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident()))))
          {
            case "language":
              // Each named form needs "=" after its keyword, as in language = 'X'.
              S2 = "L";
              ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("=");
              break;
            case "syntax":
              S2 = "S";
              ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("=");
              break;
            case "encoding":
              S2 = "E";
              ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("=");
              break;
            default:
              ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = S0_1;
              break;
          }
        }
        // Without a keyword the first attribute is taken as the language and the second as the
        // syntax; from the third on, an unnamed value leaves S2 empty and no branch below reads
        // it.
        if (("".Equals(S2) && (I == 0)))
        {
          S2 = "L";
        }
        if (("".Equals(S2) && (I == 1)))
        {
          S2 = "S";
        }
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
        switch (S2)
        {
          case "L":
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Language_keyw = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
            break;
          case "S":
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Syntax_name = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(true);
            // The syntax name must start with PASCAL in any case, so "Pascal" passes, and any
            // other value is reported with the name that was found.
            if ((!C_String_functions.M_Starting((C_String_functions.M_Upper(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Syntax_name)), "PASCAL")))
            {
              ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((string)((Localize_str[8 + C_Type.First_localize_item_C_Type] + " but found: [") + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Syntax_name) + "]");
            }
            break;
          case "E":
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
            // The encoding name is upper-cased, so 'ascii' and 'ASCII' take the same branch.
            language_M = C_String_functions.M_Upper(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident());
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
            switch (language_M)
            {
              case "ASCII":
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Clear();
                // Line, position, syntax name and language keyword are saved before the reload,
                // and the nested finally blocks write them back in reverse order even if M_Load
                // throws, so parsing goes on from the same point with the settings already read.
                long S0_4 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                try
                {
                  long S0_5 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                  try
                  {
                    string S0_6 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Syntax_name;
                    try
                    {
                      string S0_7 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Language_keyw;
                      try
                      {
                        THIS.Do.M_Load(THIS.Do.M_comp(), true);
                      } 
                      finally
                      {
                        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Language_keyw = S0_7;
                      }

                    } 
                    finally
                    {
                      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Syntax_name = S0_6;
                    }

                  } 
                  finally
                  {
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = S0_5;
                  }

                } 
                finally
                {
                  ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = S0_4;
                }

                break;
              // UTF8 is accepted and changes nothing.
              case "UTF8":
                break;
              // Any other encoding is reported as an error.
              default:
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[9 + C_Type.First_localize_item_C_Type]);
                break;
            }
            break;
          default:
            break;
        }
        I ++;
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",");
      }
    }


    /// <summary>
    /// Passes the message to the parser's error reporting.
    /// </summary>
    public virtual void M_err(string X_M)
    {
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(X_M);
    }


    /// <summary>
    /// Passes the message to the parser's warning reporting.
    /// </summary>
    public virtual void M_warn(string X_M)
    {
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(X_M);
    }


    /// <summary>
    /// Matches the modifier word in any case and sets the F_Modifiers flag at the index used in
    /// each branch; some words also read arguments from the parser.
    /// </summary>
    public virtual void M_handle_modifier(string X_Id)
    {
      long index_M = 0;
      string S3_1 = "";
      string reason_M = "";
      switch ((C_String_functions.M_Upper(X_Id)))
      {
        case "ABSTRACT":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(0, true);
          break;
        case "NATIVE":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(1, true);
          break;
        case "BAD":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(2, true);
          break;
        case "BITWISE":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(3, true);
          break;
        // BYTES is accepted without setting a flag.
        case "BYTES":
          break;
        case "DESTRUCT":
        // Both spellings set the same flag, as do the two words on the next case.
        case "DESTRUCTORS":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(5, true);
          break;
        case "RECURSIVE":
        case "RECURSIONS":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(6, true);
          break;
        case "INFINITE":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(7, true);
          break;
        case "UNTESTED":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(8, true);
          break;
        case "TESTED":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(9, true);
          ((C_Type)THIS.hard_link.Obj.write).F_Tested_by = 100;
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("("))
          {
            ((C_Type)THIS.hard_link.Obj.write).F_Tested_by = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
          }
          break;
        case "SAFE":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(17, true);
          break;
        case "STOPPING":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(10, true);
          break;
        // TRANSLATION is always reported as an error.
        case "TRANSLATION":
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[10 + C_Type.First_localize_item_C_Type]);
          break;
        case "OPERATORS":
          ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(11, true);
          break;
        // INT64 must be followed by REQUIRED, which sets flag 13 and is an error when the
        // compiler's F_Int32 is set, or by DESIRED, which sets flag 14 and only warns in that
        // case.
        case "INT64":
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("REQUIRED"))
          {
            ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(13, true);
            if (((C_Compiler)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Int32)
            {
              ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[11 + C_Type.First_localize_item_C_Type]);
            }
          }
          else if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("DESIRED"))
          {
            ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(14, true);
            if (((C_Compiler)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Int32)
            {
              ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(Localize_str[12 + C_Type.First_localize_item_C_Type]);
            }
          }
          else
          {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((Localize_str[13 + C_Type.First_localize_item_C_Type] + ": ") + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
          }
          break;
        case "DEPRECATED":
        case "ABANDONED":
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("(");
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(Single_symbol("''", 1));
          // index_M marks the first character of the reason; after M_Skip_to the position is at
          // the closing quote, and the reason is cut from the current source line between these
          // two points.
          index_M = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to(Single_symbol("''", 1));
          reason_M = Substring((((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line))),((int)(index_M)),((int)((((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos - 1L))));
          // Each Length check is on a literal and is always true, so the choice rests on the
          // reason containing both "platform" and "dependent", in any case.
          if ((((("platform".Length > 0) && (C_String_functions.M_Lower(reason_M).IndexOf("platform") >= 0)) && (("dependent".Length > 0) && (C_String_functions.M_Lower(reason_M).IndexOf("dependent") >= 0)))))
          {
            S3_1 = Localize_str[14 + C_Type.First_localize_item_C_Type];
          }
          else
          {
            S3_1 = Localize_str[15 + C_Type.First_localize_item_C_Type];
          }
          // For ABANDONED the message depends only on whether the reason contains "use", and
          // replaces the one chosen above.
          if ("ABANDONED".Equals(C_String_functions.M_Upper(X_Id)))
          {
            if (((("use".Length > 0) && (C_String_functions.M_Lower(reason_M).IndexOf("use") >= 0))))
            {
              S3_1 = Localize_str[16 + C_Type.First_localize_item_C_Type];
            }
            else
            {
              S3_1 = Localize_str[17 + C_Type.First_localize_item_C_Type];
            }
          }
          S3_1 = S3_1 + ": " + reason_M;
          // ABANDONED sets flag 16 and is reported as an error; DEPRECATED sets flag 15 and warns
          // unless the compiler suppresses deprecation warnings.
          if ("ABANDONED".Equals(C_String_functions.M_Upper(X_Id)))
          {
            ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(16, true);
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(S3_1);
          }
          else
          {
            ((C_Type)THIS.hard_link.Obj.write).F_Modifiers.set_bool(15, true);
            if (!((C_Compiler)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Suppress_deprecated_warn)
            {
              ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(S3_1);
            }
          }
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(Single_symbol("''", 1));
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
          // Flags 15 and 16 both set means the same type was given both DEPRECATED and ABANDONED,
          // which is reported as an error.
          if ((((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(16) && ((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(15)))
          {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[18 + C_Type.First_localize_item_C_Type]);
          }
          break;
        default:
          // An unknown modifier is reported through M_err with the word appended.
          THIS.Do.M_err(Localize_str[19 + C_Type.First_localize_item_C_Type] + ": " + X_Id);
          break;
      }
    }
  }
}
