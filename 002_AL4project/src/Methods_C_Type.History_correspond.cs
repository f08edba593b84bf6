/*
 * Parses the history clause of a type's source and links a type to the types named by its base,
 * fields, constants and methods. History parsing starts in M_history_created_updated, which reads
 * the date, the optional version and author, and each ADDED/FIXED/CHANGED/REMOVED section, then
 * hands every section's list to M_items_added_fixed_changed. That method calls M_skip_string for
 * quoted text that may continue on following lines. Every method moves the one parser held in the
 * type's F_Parse, so each leaves the position where the next expects to continue. M_Correspond
 * runs once per type with the type set as the compiler's current class, and calls
 * M_Can_be_imported to record types from elsewhere.
 */
using AL4;
using System;

namespace AL4_project
{
  public partial class Methods_C_Type : AL4.Methods_AL4_object
  {

    /// <summary>
    /// Accepts '(' year, separator, month, optionally separator and day, ')', then an optional ','
    /// with VERSION/VER and/or BY strings, then ':'. After that it reads sections until '.', end of
    /// source, or an UPDATED/HISTORY word. The date parts are only validated; nothing parsed here
    /// is stored. Example: "(2019/3):" passes without a day.
    /// </summary>
    public virtual void M_history_created_updated()
    {
      long v_Cur_year;
      long v_Cur_month;
      long v_Cur_day;
      string v_Version = "";
      string v_By = "";
      long i;
      long v_Save_pos;
      string v_Name;
      //Read creation and modification date.
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("(");
      v_Cur_year = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
      // Any year before 2016 is reported. There is no upper bound.
      if (v_Cur_year < 2016)
      {
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[104 + C_Type.First_localize_item_C_Type] + ": " + AL4.AL4_system.Str(v_Cur_year));
      }
      // Either '/' or '-' separates the parts. When '/' is absent, M_Wait demands '-'.
      if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("/"))
      {
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("-");
      }
      v_Cur_month = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
      if (v_Cur_month < 1 || v_Cur_month > 12)
      {
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[105 + C_Type.First_localize_item_C_Type] + ": " + AL4.AL4_system.Str(v_Cur_month));
      }
      // The day is optional. When ')' follows the month, day parsing is skipped and the M_Wait
      // below consumes the ')'.
      if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(")"))
      {
        if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("/"))
        {
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("-");
        }
        v_Cur_day = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
        // The day is checked only against 1..31, not against the month, so month 2 with day 31
        // passes.
        if (v_Cur_day < 1 || v_Cur_day > 31)
        {
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[106 + C_Type.First_localize_item_C_Type] + ": " + AL4.AL4_system.Str(v_Cur_day));
        }
      }
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
      if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
      {
        // VERSION is tested before BY, so a version is only recognized when it comes first.
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("VERSION") || ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("VER"))
        {
          v_Version = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(true);
        }
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("BY"))
        {
          v_By = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(true);
        }
        // Both parts count as missing when they are absent or given as empty strings, so "VERSION
        // \"\"" alone is reported.
        if ("".Equals(v_Version) && ("".Equals(v_By)))
        {
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[107 + C_Type.First_localize_item_C_Type] + ": " + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
        }
      }
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
      //
      //РАССМАТРИВАЕМ СТРОКУ-ОПИСАНИЕ ИНСТРУКЦИИ.
      //
      i = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; //File line number.
      // The counter only caps the iterations at the number of source lines. The body works from
      // the parser's own position, one section per pass.
      for (i = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; i <= ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; i++)
      {
        // This is a shared countdown: every loop in this file decrements it and calls
        // check_long_operation once it drops below zero.
        if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
        // When nothing remains on the current line it is finished first, so a section can start on
        // the next line.
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
        {
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        }
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_source()) return;  //Exit method.
        // A '.' ends the whole history. It is consumed and its line finished.
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("."))
        {
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
          return;  //Exit method.
        }
        // The position is saved before the identifier is read so that a word belonging to a
        // following clause can be handed back unread.
        v_Save_pos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;   //Remember the position from which the name number will be read.                
        v_Name = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
        if (!AL4.AL4_system.ArrayContains(new string[] { "ADDED", "FIXED", "CHANGED", "REMOVED" }, v_Name))
        {
          // UPDATED or HISTORY starts a further clause. Restoring F_Pos before returning leaves
          // that word in place.
          if (AL4.AL4_system.ArrayContains(new string[] { "UPDATED", "HISTORY" }, v_Name))
          {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = v_Save_pos;  //Restore the position.Next method will read this word again.
            return;
          }
          else
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[108 + C_Type.First_localize_item_C_Type] + ": " + v_Name);
        }
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
        {
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        }
        // M_items_added_fixed_changed stops before a '.' without consuming it, so the '.' check
        // above ends the history on the next pass.
        THIS.Do.M_items_added_fixed_changed();
      }
    }

    /// <summary>
    /// Parses one comma-separated list after a section name. Each item is either quoted text, which
    /// is skipped, or an identifier that should name a method or field of this type. The list ends
    /// at ';', which is consumed, or just before '.', which is left for the caller. Example:
    /// "ADDED: M_Foo, \"text\", F_Bar;".
    /// </summary>
    public virtual void M_items_added_fixed_changed()
    {
      long v_i;
      string v_Name;
      // Both start as the None objects' links, so the finally block can release them whether or
      // not a search ran.
      AL4.Ref_obj v_Fun = C_Fun.NoneObj_C_Fun.hard_link;
      AL4.Ref_obj v_Var = C_Var.NoneObj_C_Var.hard_link;
      try
      {
        long v_Pos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; //Позиция в строке всей Истории.
        // This bound only limits the iterations: M_Last() plus the source line count.
        long v_Last = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;//Последняя строка истории включая последующие .
        for (v_i = v_Pos; v_i <= v_Last; v_i++)
        {
          if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
          {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
          }
          // The '.' is only peeked, so M_history_created_updated sees it and ends the history.
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(".")) return;   //Точка в конце истории - игнорируем
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(";"))
          {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
            return;
          }
          // When the parser is still at end of line here, the list ends without a ';'.
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) return;
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
          // A leading quote marks free text, which is consumed without any lookup.
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol('"'.ToString()))
          {
            THIS.Do.M_skip_string();
          }
          else
          {
            //Читаем идентификатор.  //Код составлен так, что объект может иметь одноименные поля и методы.
            v_Name = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
            // Methods are searched first and fields only when no method matched, so a method and a
            // field sharing a name are both allowed. Each search result is assigned and then
            // decremented at once; the finally block releases the held reference.
            AL4.AL4_object.Object_assign_hard(ref v_Fun, THIS.Do.M_Search_fun(v_Name, 4, false).Obj);
            v_Fun.Ref_dec_hard();
            // v_Var is reset for every item, so a field found for an earlier item cannot hide a
            // missing name.
            AL4.AL4_object.Object_assign_hard(ref v_Var, C_Var.NoneObj_C_Var.hard_link.Obj);
            if (AL4.AL4_system.Is_none(v_Fun))
            {
              AL4.AL4_object.Object_assign_hard(ref v_Var, THIS.Do.M_Search_field(v_Name).Obj);
              v_Var.Ref_dec_hard();
            }
            // An unknown name is only a warning, and the list keeps being parsed.
            if (AL4.AL4_system.Is_none(v_Var) && AL4.AL4_system.Is_none(v_Fun))
              ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[109 + C_Type.First_localize_item_C_Type] + ": " + v_Name + "(" + AL4_system.Localize_str[110 + C_Type.First_localize_item_C_Type] + ")");
          }
          // A missing comma ends the list. A comma at end of line continues the list on the next
          // line.
          if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")) break;
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
          {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
          }
        }
        // Outside the loop the same rule holds: a '.' is left for the caller, otherwise ';' is
        // required and its line finished.
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(".")) return;   //Точка в конце истории - игнорируем
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(";");
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
      }
      finally
      {
        // Releases whatever the two locals hold, including the initial None links.
        v_Fun.Ref_dec_hard();
        v_Var.Ref_dec_hard();
      }
    }

    /// <summary>
    /// Consumes a quoted string that may continue on following lines. After each constant, if the
    /// line ends and the next line starts with '"' once trimmed, the parser moves there and reads
    /// again. Example: "abc" ending a line, then a line holding "def", consumes both.
    /// </summary>
    public virtual void M_skip_string()
    {
      long i;
      string v_Str;
      long v_Save_file = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      long v_Last = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
      for (i = v_Save_file; i <= v_Last; i++)
      {
        if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(false);
        // Anything left on the line after the constant means the text is finished.
        if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) return;
        v_Str = C_String_functions.M_Trim(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str((int)(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1)));  //Следующая строка начинается с кавычки.  
        // The next line continues the text only when its first non-blank character is a quote.
        if (!'"'.ToString().Equals(AL4_system.Single_symbol(v_Str, 0))) return;
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
      }
    }

    //Обработать связи типа со своими подобъектами и однотипными объектами которые ссылаются на него. 
    public virtual void M_Correspond()
    {
      AL4.Ref_obj v_Struct = C_Type.NoneObj_C_Type.hard_link;
      AL4.Ref_obj v_Field = C_Var.NoneObj_C_Var.hard_link;
      AL4.DynAStr v_List = new DynAStr();
      string v_T = "";
      AL4.Ref_obj v_Const = C_Var.NoneObj_C_Var.hard_link;
      AL4.Ref_obj v_Method = C_Fun.NoneObj_C_Fun.hard_link;
      try
      {
        // F_corresponded is set before any resolving, so a repeated or re-entrant call for the
        // same type returns at once, even if an earlier pass stopped partway.
        if (((C_Type)THIS.hard_link.Obj).F_corresponded) return;
        ((C_Type)THIS.hard_link.Obj.write).F_corresponded = true;
        AL4.Ref_obj v_Save_class = C_Type.NoneObj_C_Type.hard_link;
        // The compiler's current class is saved and restored in the inner finally, so resolving
        // other types from here leaves that state as it was.
        AL4.AL4_object.Object_assign_hard(ref v_Save_class, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
        try
        {
          AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, THIS.hard_link.Obj); //Для использования метода M_find_type() .
          //
          //Связь с базовым типом.   
          if (((C_Type)THIS.hard_link.Obj).F_base_line > 0)
          {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Type)THIS.hard_link.Obj).F_base_line; ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("BASE");
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("CLASS");
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(":");
            // The parser is rewound to the recorded base line at position 0, where BASE CLASS and
            // an optional ':' are re-read. The scanned type is resolved and kept as a weak link;
            // the Ref_dec_weak that follows pairs with that assignment, as after every lookup
            // below.
            AL4.AL4_object.Object_assign_weak(ref ((C_Type)THIS.hard_link.Obj.write).F_Base_, THIS.Do.M_Find_type(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type()).Obj);
            ((C_Type)THIS.hard_link.Obj).F_Base_.Ref_dec_weak();
          }
          //Связь с типами полей.
          for (int i = 0, loopTo = ((C_Type)THIS.hard_link.Obj).F_Structures_.Count - 1 + 0; i <= loopTo; i++)
          {
            // Fields of nested enums and classes are resolved in this type's context, since
            // F_Current_class stays set to this type.
            AL4.AL4_object.Object_assign_hard(ref v_Struct, ((C_Type)THIS.hard_link.Obj).F_Structures_.get_obj(i).Obj);  //Get enum or class
            if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
            for (int j = 0, loopTo1 = ((C_Type)v_Struct.Obj).F_Field.Count - 1 + 0; j <= loopTo1; j++)
            {
              AL4.AL4_object.Object_assign_hard(ref v_Field, ((C_Type)v_Struct.Obj).F_Field.get_obj(j).Obj);
              if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
              // Only fields still without a type are resolved. The parser line is set to the
              // field's line so lookup errors point at its declaration.
              if (AL4.AL4_system.Is_none(((C_Var)v_Field.Obj).F_Type_))
              {
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Var)v_Field.Obj).F_Line;
                AL4.AL4_object.Object_assign_weak(ref ((C_Var)v_Field.Obj.write).F_Type_, THIS.Do.M_Find_type(((C_Var)v_Field.Obj).F_Type_n).Obj);
                ((C_Var)v_Field.Obj).F_Type_.Ref_dec_weak();
                // Here a size name is looked up whenever it is non-empty. The type's own fields
                // below skip numeric or '*' sizes.
                if (((C_Var)v_Field.Obj).F_Is_fixed && !("".Equals(((C_Var)v_Field.Obj).F_Size_n)))
                {
                  AL4.AL4_object.Object_assign_weak(ref ((C_Var)v_Field.Obj.write).F_Size_type_, THIS.Do.M_Find_enum(((C_Var)v_Field.Obj).F_Size_n, false, true).Obj);  //Ресурс м.б.строкой или числом.
                  ((C_Var)v_Field.Obj).F_Size_type_.Ref_dec_weak();
                }
                // Indexing text is split on commas and each trimmed part is resolved in order, so
                // "Int, Str" adds two entries to F_Indexing_.
                if (!("".Equals(((C_Var)v_Field.Obj).F_Type_indexing)))
                {
                  // One list is shared by all fields; without clearing it, an earlier field's
                  // parts would be added again.
                  v_List.Delete_range(0, 0x7fffffff);
                  C_String_functions.M_Split(v_List, ((C_Var)v_Field.Obj).F_Type_indexing, ",");
                  for (int k = 0, loopTo2 = v_List.Count - 1; k <= loopTo2; k++)
                  {
                    v_T = v_List.get_str(k);
                    if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    ((C_Var)v_Field.Obj.write).F_Indexing_.Add(THIS.Do.M_Find_type(C_String_functions.M_Trim(v_T)));
                  }
                }
              }
            }
          }
          //Связь с типами полей типа.
          for (int i = 0, loopTo3 = ((C_Type)THIS.hard_link.Obj).F_Field.Count - 1 + 0; i <= loopTo3; i++)
          {
            AL4.AL4_object.Object_assign_hard(ref v_Field, ((C_Type)THIS.hard_link.Obj).F_Field.get_obj(i).Obj);
            if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
            // M_Can_be_imported is called only for a type that was resolved just now.
            if (AL4.AL4_system.Is_none(((C_Var)v_Field.Obj).F_Type_))
            {
              ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Var)v_Field.Obj).F_Line;
              AL4.AL4_object.Object_assign_weak(ref ((C_Var)v_Field.Obj.write).F_Type_, THIS.Do.M_Find_type(((C_Var)v_Field.Obj).F_Type_n).Obj);
              ((C_Var)v_Field.Obj).F_Type_.Ref_dec_weak();
              THIS.Do.M_Can_be_imported(((C_Var)v_Field.Obj).F_Type_, ((C_Var)v_Field.Obj).F_Type_n);
            }
            if (((C_Var)v_Field.Obj).F_Is_fixed && !("".Equals(((C_Var)v_Field.Obj).F_Size_n)))
            {
              // The size is treated as a name only when its first symbol is empty or not a digit
              // or '*'. Example: "10" and "*" are skipped, while "Colors" is looked up with
              // M_Find_enum.
              if (AL4_system.Single_symbol(((C_Var)v_Field.Obj).F_Size_n, 0).Length <= 0 || "0123456789*".IndexOf(AL4_system.Single_symbol(((C_Var)v_Field.Obj).F_Size_n, 0)) < 0)
              {
                AL4.AL4_object.Object_assign_weak(ref ((C_Var)v_Field.Obj.write).F_Size_type_, THIS.Do.M_Find_enum(((C_Var)v_Field.Obj).F_Size_n, false, true).Obj);  //Ресурс м.б.строкой или числом.
                ((C_Var)v_Field.Obj).F_Size_type_.Ref_dec_weak();
              }
            }
            // A weak field whose type has kind 6 is reported.
            if (((C_Var)v_Field.Obj).Do.M_Is_weak())
            {
              if (((C_Type)((C_Var)v_Field.Obj).F_Type_.Obj).F_Kind == 6)  //Объект слабого типа может относиться только к типу объекта, но не к конкретному объекту.
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[111 + C_Type.First_localize_item_C_Type]);
            }
            // Unlike the nested-structure loop, indexing is resolved here even when the field's
            // type was already set.
            if (!("".Equals(((C_Var)v_Field.Obj).F_Type_indexing)))
            {
              // As in the loop over structures, the list is emptied here before splitting.
              v_List.Delete_range(0, 0x7fffffff);
              C_String_functions.M_Split(v_List, ((C_Var)v_Field.Obj).F_Type_indexing, ",");
              for (int k = 0, loopTo4 = v_List.Count - 1; k <= loopTo4; k++)
              {
                v_T = v_List.get_str(k);
                if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                ((C_Var)v_Field.Obj.write).F_Indexing_.Add(THIS.Do.M_Find_type(C_String_functions.M_Trim(v_T)));
              }
            }
            // The error is reported at the field's line. The finally block restores the parser
            // line so the loops that follow keep their previous position.
            if (((C_Type)((C_Var)v_Field.Obj).F_Type_.Obj).F_Kind == 6 && ((C_Var)v_Field.Obj).F_Is_fixed)
            {
              long v_Save = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
              try
              {
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Var)v_Field.Obj).F_Line;
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[112 + C_Type.First_localize_item_C_Type]);
              }
              finally { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = v_Save; }
            }
            if (!AL4.AL4_system.Is_none(((C_Var)v_Field.Obj).F_Initial_))
            {
              // An initial value is accepted only for a non-array field whose type kind is 1, 2, 3
              // or 4; otherwise it is reported at the field's line.
              if (!AL4_system.ArrayContains(new byte[] { 1, 3, 2, 4 }, ((C_Type)((C_Var)v_Field.Obj).F_Type_.Obj).F_Kind) || ((C_Var)v_Field.Obj).F_Is_array)
              {
                long v_Save = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                try
                {
                  ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Var)v_Field.Obj).F_Line;
                  ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[113 + C_Type.First_localize_item_C_Type]);
                }
                finally { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = v_Save; }
              }
            }
          }
          //Связь с типамиImmutable констант.
          for (int i = 0, loopTo5 = ((C_Type)THIS.hard_link.Obj).F_Const.Count - 1 + 0; i <= loopTo5; i++)
          {
            AL4.AL4_object.Object_assign_hard(ref v_Const, ((C_Type)THIS.hard_link.Obj).F_Const.get_obj(i).Obj);
            if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Var)v_Const.Obj).F_Line;
            // The parser line is moved to the constant first, so a failed lookup reports that
            // declaration.
            if (AL4.AL4_system.Is_none(((C_Var)v_Const.Obj).F_Type_))
            {
              AL4.AL4_object.Object_assign_weak(ref ((C_Var)v_Const.Obj.write).F_Type_, THIS.Do.M_Find_type(((C_Var)v_Const.Obj).F_Type_n).Obj);
              ((C_Var)v_Const.Obj).F_Type_.Ref_dec_weak();
            }
          }
          //Связь с типами параметров методов.
          for (int i = 0, loopTo6 = ((C_Type)THIS.hard_link.Obj).F_Method.Count - 1 + 0; i <= loopTo6; i++)
          {
            AL4.AL4_object.Object_assign_hard(ref v_Method, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(i).Obj);
            if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
            // Methods, and the tests in the next loop, go through M_method_correspond_types while
            // this type is still the compiler's current class.
            THIS.Do.M_method_correspond_types(v_Method);
          }
          //Связь с типами параметров методов тестирования.
          for (int i = 0, loopTo7 = ((C_Type)THIS.hard_link.Obj).F_Test.Count - 1 + 0; i <= loopTo7; i++)
          {
            AL4.AL4_object.Object_assign_hard(ref v_Method, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj(i).Obj);
            if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
            THIS.Do.M_method_correspond_types(v_Method);
          }
        }
        finally { AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, v_Save_class.Obj); }
      }
      catch (System.OutOfMemoryException e)
      {
        AL4.AL4_system.Any_exception(e);
        // An out-of-memory failure is passed to Any_exception, then rethrown only when
        // Recursion_counter exceeds 1; otherwise the method just returns.
        if (AL4.AL4_system.Recursion_counter > 1) throw; else return;  //Детям не показываем.
      }
      finally
      {
        // The outer finally releases every local link and empties the list, whichever way the
        // method ends.
        v_Struct.Ref_dec_hard(); v_Field.Ref_dec_hard(); v_List.Clear();
        v_Const.Ref_dec_hard();
        v_Method.Ref_dec_hard();
      }
    }

    /// <summary>
    /// Records a field type resolved in M_Correspond in two lists of this type. F_Specified_ gets
    /// types named with a dotted name, and F_Outer_ gets types not tied to this one. Each list
    /// gains a type at most once.
    /// </summary>
    public virtual void M_Can_be_imported(AL4.Ref_obj X_T, string X_N)
    {
      //Здесь попадаем только для тех типов которых пока не видим.
      try
      {
        // A name containing '.' marks the type as named by a path. The IndexOf check keeps each
        // type once in F_Specified_.
        if (".".Length > 0 && X_N.IndexOf(".") >= 0 && ((C_Type)THIS.hard_link.Obj).F_Specified_.IndexOf(X_T) < 0)  //Полный путь типа и типа не совпадают - значит этот тип импортирован.  
        {
          ((C_Type)THIS.hard_link.Obj.write).F_Specified_.Add(X_T);
        }
        // && binds tighter than ||. The test is true for kind 4 whose F_Base_ is not this type, or
        // for kind 6 whose F_In_class_ is not this type.
        if (((C_Type)X_T.Obj).F_Kind == 4 && (!(((C_Type)X_T.Obj).F_Base_.Obj == THIS.hard_link.Obj)) || ((C_Type)X_T.Obj).F_Kind == 6 && (!(((C_Type)X_T.Obj).F_In_class_.Obj == THIS.hard_link.Obj)))       //Тип не "наш".
        {
          if (((C_Type)THIS.hard_link.Obj).F_Outer_.IndexOf(X_T) < 0)  //Не встречался.
          {
            // A type whose first name is "{bool}" or "{byte}" is never added to F_Outer_.
            if (!AL4.AL4_system.ArrayContains(new string[] { "{bool}", "{byte}" }, ((C_Type)X_T.Obj).F_Names.get_str(0)))
            {
              ((C_Type)THIS.hard_link.Obj.write).F_Outer_.Add(X_T);
            }
          }
        }
      }
      catch (System.OutOfMemoryException e)
      {
        AL4.AL4_system.Any_exception(e);
        if (AL4.AL4_system.Recursion_counter > 1) throw; else return;  //Детям не показываем.
      }
    }

  }
}
