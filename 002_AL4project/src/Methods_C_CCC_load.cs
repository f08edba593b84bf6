/*
 * Rebuilds compiler objects from a line-oriented text record read through the parser held in
 * F_ccc: constant values for case labels, single statements and whole expression trees.
 * M_restore_expr reads a header of space-separated words giving kind, operator, flags and source
 * coordinates. It then reads an optional "{ ... }" block of "name=value" lines, calling itself and
 * the other restore methods for sub-expressions, fields, variables, types, functions and nested
 * statement blocks. Every reader moves through the text by calling M_Fin, so each call starts
 * wherever the previous one left the parser. F_Current_level sets the depth of nested blocks, and
 * F_default_type_ is saved and restored around each expression. A shared recursion counter bounds
 * the nesting depth.
 */
namespace AL4_project {
  using AL4;
  public partial class Methods_C_CCC_load : Methods_AL4_object {
    public virtual void M_restore_case_values(ArrayObjHard X_V)  {//* Перевоссоздать значения выбора в операторе case
      /* {*?AL4_var*}*/ Ref_obj V_C = C_Compiler.NoneObj_C_Compiler.hard_link;/* объект C_Compiler *//* {*/
      int V_Line = 0;
      string V_Ident = "";
      /* {*?AL4_var*}*/ Ref_obj V_V = C_Var.NoneObj_C_Var.hard_link;/* объект C_Var *//* {*/
      try {
        try {
          // A hard link to the compiler keeps its built-in type objects reachable while the loop
          // uses them; it is released in the finally.
          C_Compiler.Object_assign_hard(ref V_C, ((C_CCC_load)THIS.hard_link.Obj).F_Compiler_.Obj);
          int V_first_Line = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
          int V_Last_Line = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
          V_Last_Line++;
          V_Line = V_first_Line;
          // V_Line only bounds the number of passes to the lines left from the parser's current
          // line. The real advance is the M_Fin at the end of each pass, so reading stops at ";"
          // or when that count runs out.
          for(; V_Line<V_Last_Line; V_Line++) {//* Читать строчку
            // Each pass spends one unit of the shared activity budget, and check_long_operation is
            // called once the budget drops below zero.
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter -1) < 0) { AL4_system.check_long_operation(); }
            if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(";")) { //* Больше значения не выбираются
              ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin(); //* Перейти к следующей строке
              return; }//* метод завершил работу
            V_Ident = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
            switch(V_Ident) {
              case "const_str":
                C_Var.Object_assign_hard(ref V_V, C_Var.New().Obj);
                ((C_Var)V_V.Obj.write).F_Line = 0;
                ((C_Var)V_V.Obj.write).F_Is_const = true;
                C_Type.Object_assign_weak(ref ((C_Var)V_V.Obj.write).F_Type_, ((C_Compiler)V_C.Obj).F_TYPE_STR.Obj);
                ((C_Var)V_V.Obj.write).F_Str_c = C_CCC_load.M_unquote_string(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line());
                ((C_Var)V_V.Obj).Do.CONSTRUCT();
                X_V.Add(V_V);
                break;
              case "const_bool":
                C_Var.Object_assign_hard(ref V_V, C_Var.New().Obj);
                ((C_Var)V_V.Obj.write).F_Line = 0;
                ((C_Var)V_V.Obj.write).F_Is_const = true;
                C_Type.Object_assign_weak(ref ((C_Var)V_V.Obj.write).F_Type_, ((C_Compiler)V_C.Obj).F_TYPE_BOOL.Obj);
                ((C_Var)V_V.Obj.write).F_Bool_c = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("TRUE");
                ((C_Var)V_V.Obj).Do.CONSTRUCT();
                X_V.Add(V_V);
                break;
              case "const_real":
              case "constr_real":
                C_Var.Object_assign_hard(ref V_V, C_Var.New().Obj);
                ((C_Var)V_V.Obj.write).F_Line = 0;
                ((C_Var)V_V.Obj.write).F_Is_const = true;
                C_Type.Object_assign_weak(ref ((C_Var)V_V.Obj.write).F_Type_, ((C_Compiler)V_C.Obj).F_TYPE_REAL.Obj);
                ((C_Var)V_V.Obj.write).F_Real_c = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Real_number();
                ((C_Var)V_V.Obj).Do.CONSTRUCT();
                X_V.Add(V_V);
                break;
              // Catch-all branch: an unknown or misspelled kind is parsed as an integer rather
              // than rejected.
              default: // "const_int"
                C_Var.Object_assign_hard(ref V_V, C_Var.New().Obj);
                ((C_Var)V_V.Obj.write).F_Line = 0;
                ((C_Var)V_V.Obj.write).F_Is_const = true;
                C_Type.Object_assign_weak(ref ((C_Var)V_V.Obj.write).F_Type_, ((C_Compiler)V_C.Obj).F_TYPE_INT.Obj);
                ((C_Var)V_V.Obj.write).F_Int_c = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
                ((C_Var)V_V.Obj).Do.CONSTRUCT();
                X_V.Add(V_V);
                break;
            }
            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
          }
        } catch (System.OutOfMemoryException my_exc) {
          // The error is reported first. Inside another counted call it is rethrown for the outer
          // level, and at the outermost level the method returns, keeping the values already added
          // to X_V.
          AL4_system.Any_exception(my_exc);
          if (AL4_system.Recursion_counter > 1) { throw; }
          return; //* Если получится - больше не порождать исключений. Выйти.
        }
      } finally {
        // The finally drops the locals' hard links on every exit path, including the early return
        // at ";".
        V_C.Ref_dec_hard();
        V_V.Ref_dec_hard();
      }
    }  //*/
    /// <summary>
    /// Restores one statement by loading a block one level deeper than F_Current_level into a
    /// scratch array and taking its first element; what gets read depends only on the parser's
    /// current position.
    /// </summary>
    public virtual Ref_obj M_restore_statement(string X_S)  {//* Перевоссоздать оператор из записи вида load_obj
      DynAObjHard V_Os = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
      /* {*?AL4_var*}*/ Ref_obj V_Unknown_st = C_Statement.NoneObj_C_Statement.hard_link;/* объект C_Statement *//* {*/
      try {
        // Empties the scratch array so that element 0 is the first statement loaded by this call.
        V_Os.Delete_range(0, int.MaxValue);
        THIS.Do.M_load_block(V_Os, ((C_CCC_load)THIS.hard_link.Obj).F_Current_level + 1);
        // Takes a hard link to element 0 before the finally clears the scratch array, so the
        // returned statement stays held through the returned reference.
        C_Statement.Object_assign_hard(ref V_Unknown_st, V_Os.get_obj(0).Obj);
        return V_Unknown_st;
      } finally {
        V_Os.Clear();
      }
    }  //*/
    /// <summary>
    /// Builds a C_Expr from the header X_S and, when the next token is "{", from the "name=value"
    /// lines that follow up to "}". At the outermost level it returns the NONE expression if memory
    /// runs out or nesting grows too deep.
    /// </summary>
    public virtual Ref_obj M_restore_expr(string X_S)  {//* Перевоссоздать выражение из записи вида load_obj
      // The depth check sits before the try, so a throw here skips this frame's finally and leaves
      // the counter balanced. The calling frame's handler catches it.
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }
      AL4_system.Recursion_counter = AL4_system.Recursion_counter + 1;
      DynAStr ll = new DynAStr();
      byte V_Operation = 0;//* Рабочая группа операций
      byte V_Sign = 0;//* Знак операции внутри группы
      int V_Line = 0;
      string V_Ident = "";
      string V_Str = "";
      int V_K = 0;
      /* {*?AL4_var*}*/ Ref_obj V_New_assign = C_Expr.NoneObj_C_Expr.hard_link;/* объект C_Expr *//* {*/
      /* {*?AL4_var*}*/ Ref_obj V_Localize_expr = C_Expr.NoneObj_C_Expr.hard_link;/* объект C_Expr *//* {*/
      /* {*?AL4_var*}*/ Ref_obj V_Expr = C_Expr.NoneObj_C_Expr.hard_link;/* объект C_Expr *//* {*/
      try {
        Ref_obj V_type_save = C_Type.NoneObj_C_Type.hard_link;
        // F_default_type_ is saved here, so any change made while reading this expression (the
        // NEW_OBJ type) reaches only its own lines and nested calls; the finally puts it back.
        C_Type.Object_assign_hard(ref V_type_save, ((C_CCC_load)THIS.hard_link.Obj).F_default_type_.Obj);
        try {
          ll.Delete_range(0, int.MaxValue);
          // The split starts from an emptied ll, so word 0 is the kind, word 1 the operator for
          // BINARY, and the last word may hold coordinates.
          C_String_functions.M_Split(ll, X_S, " "); //* Разобрать строчку описания объекта на слова
          int V_Proc = -1;
          // An unrecognised kind leaves V_Proc at -1, no case of the next switch matches, and
          // V_Operation keeps its initial 0, the same code as UNKNOWN.
          switch(AL4_system.Substring(ll.get_str(0), 1, ll.get_str(0).Length-1-1)) {
            case "UNKNOWN": V_Proc = 0; break;
            case "BINARY": V_Proc = 1; break;
            case "FUN": V_Proc = 2; break;
            case "BASE_FUN": V_Proc = 3; break;
            case "SYSTEM_FUN": V_Proc = 4; break;
            case "VAR": V_Proc = 5; break;
            case "INDEX": V_Proc = 6; break;
            case "FIELD": V_Proc = 7; break;
            case "NEW_OBJ": V_Proc = 8; break;
            case "ARRAY": V_Proc = 9; break;
            case "AS": V_Proc = 10; break;
            case "CONST": V_Proc = 11; break;
            case "INT2REAL": V_Proc = 12; break;
            case "NOT_B": V_Proc = 13; break;
            case "NOT": V_Proc = 14; break;
            case "NEG": V_Proc = 15; break;
          }
          // Kinds map one to one onto operation codes, so "CONST" gives 11 and "FIELD" gives 7;
          // later checks test these numbers.
          switch(V_Proc) {
            case 0: V_Operation = 0; break;
            case 1: V_Operation = 1; break;
            case 2: V_Operation = 2; break;
            case 3: V_Operation = 3; break;
            case 4: V_Operation = 4; break;
            case 5: V_Operation = 5; break;
            case 6: V_Operation = 6; break;
            case 7: V_Operation = 7; break;
            case 8: V_Operation = 8; break;
            case 9: V_Operation = 9; break;
            case 10: V_Operation = 10; break;
            case 11: V_Operation = 11; break;
            case 12: V_Operation = 12; break;
            case 13: V_Operation = 13; break;
            case 14: V_Operation = 14; break;
            case 15: V_Operation = 15; break;
          }
          // Only BINARY reads a second word for the operator; every other kind keeps sign 0.
          if (V_Operation == 1) { //* Бинарная операция
            V_Proc = -1;
            switch(AL4_system.Substring(ll.get_str(1), 1, ll.get_str(1).Length-1-1)) {
              case "PLUS": V_Proc = 0; break;
              case "MINUS": V_Proc = 1; break;
              case "MULT": V_Proc = 2; break;
              case "DIV": V_Proc = 3; break;
              case "REST": V_Proc = 4; break;
              case "AND_B": V_Proc = 5; break;
              case "OR_B": V_Proc = 6; break;
              case "XOR_B": V_Proc = 7; break;
              case "EQUAL": V_Proc = 10; break; //* 8 и 9 - зарезервированы для AND и OR
              case "LESS": V_Proc = 11; break;
              case "GREATER": V_Proc = 12; break;
              case "NOT_EQ": V_Proc = 13; break;
              case "LESS_OR_EQ": V_Proc = 14; break;
              case "GREATER_OR_EQ": V_Proc = 15; break;
              case "IN": V_Proc = 16; break;
              case "NOT_IN": V_Proc = 17; break;
              case "CONCAT": V_Proc = 18; break;
              case "AND": V_Proc = 8; break;
              case "OR": V_Proc = 9; break;
            }
            // Codes pass through unchanged except CONCAT: V_Proc 18 becomes sign 20. An unknown
            // operator leaves V_Sign at 0, which is the same as PLUS.
            switch(V_Proc) {
              case 0: V_Sign = 0; break;
              case 1: V_Sign = 1; break;
              case 2: V_Sign = 2; break;
              case 3: V_Sign = 3; break;
              case 4: V_Sign = 4; break;
              case 5: V_Sign = 5; break;
              case 6: V_Sign = 6; break;
              case 7: V_Sign = 7; break;
              case 8: V_Sign = 8; break;
              case 9: V_Sign = 9; break;
              case 10: V_Sign = 10; break;
              case 11: V_Sign = 11; break;
              case 12: V_Sign = 12; break;
              case 13: V_Sign = 13; break;
              case 14: V_Sign = 14; break;
              case 15: V_Sign = 15; break;
              case 16: V_Sign = 16; break;
              case 17: V_Sign = 17; break;
              case 18: V_Sign = 20; break;
            }
          }
          // The new expression is owned by F_Current_f, and the hard link in V_Expr is what the
          // method returns.
          C_Expr.Object_assign_hard(ref V_Expr, C_Expr.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
          ((C_Expr)V_Expr.Obj.write).F_Operation = V_Operation;
          ((C_Expr)V_Expr.Obj.write).F_Sign = V_Sign;
          ((C_Expr)V_Expr.Obj.write).F_Is_param = ll.Contains("Is_param=yes");
          ((C_Expr)V_Expr.Obj.write).F_Is_const = V_Operation == 11;//* Для констант безусловно
          // When the last word starts with "line/pos=", ll is reused for the "/"-split of its
          // remainder, and its first two elements are read as line and position.
          if (C_String_functions.M_Starting(ll.get_str(ll.Count - 1), "line/pos=")) {//* В последнем элементе - координаты
            C_String_functions.M_Split(ll, AL4_system.Substring(ll.get_str(ll.Count - 1), "line/pos=".Length
            , ll.get_str(ll.Count - 1).Length - 1), "/");
            ((C_Expr)V_Expr.Obj.write).F_At_line = AL4_system.Int(ll.get_str(0));
            ((C_Expr)V_Expr.Obj.write).F_At_pos = AL4_system.Int(ll.get_str(1));
          }
          if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()) { //* В конце строчки выражение не завершилось, продолжается на след.
            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin(); //* Перейти к следующей строке
          }
          // Without "{" the expression has no sub-parts. Returning here still runs the finally
          // that restores F_default_type_ and the counter.
          if (!((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("{")) {
            return V_Expr;//* Выражение без подчиненных частей
          }
          ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin(); //* Перейти к следующей строке
          int V_first_Line = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
          int V_Last_Line = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
          V_Last_Line++;
          V_Line = V_first_Line;
          // Each pass consumes one "name=value" line (name, "=", rest of line into V_Str, then
          // M_Fin) before dispatching. Handlers that read more lines, such as items, the statement
          // blocks and the recursive restores, therefore start on the following line.
          for(; V_Line<V_Last_Line; V_Line++) {//* Читать строчку
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter -1) < 0) { AL4_system.check_long_operation(); }
            if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("}")) {
              return V_Expr; }//* конец выражения
            V_Ident = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
            V_Str = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
            V_Proc = -1;
            // A name not listed leaves V_Proc at -1, so no case matches and the line is skipped
            // silently.
            switch(V_Ident) {
              case "Arg1_": V_Proc = 0; break;
              case "Arg2_": V_Proc = 1; break;
              case "Arg3_": V_Proc = 2; break;
              case "Fun_": V_Proc = 3; break;
              case "This_": V_Proc = 4; break;
              case "Var_arg": V_Proc = 5; break;
              case "items": V_Proc = 6; break;
              case "Type_obj_": V_Proc = 7; break;
              case "Assignments_": V_Proc = 8; break;
              case "Before_assign_": V_Proc = 9; break;
              case "Array_": V_Proc = 10; break;
              case "Owned_": V_Proc = 11; break;
              case "Is_const": V_Proc = 12; break;
              case "Calculated": V_Proc = 13; break;
              case "Replace_index": V_Proc = 14; break;
              case "Pass_by_ref": V_Proc = 15; break;
              case "Is_star_operation": V_Proc = 16; break;
              case "Localize_n": V_Proc = 17; break;
            }
            switch(V_Proc) {
              // Sub-expressions are restored by recursion from the rest of the line; any "{ ... }"
              // block of theirs is read from the following lines.
              case 0: C_Expr.Object_assign_weak(ref ((C_Expr)V_Expr.Obj.write).F_Arg1_, THIS.Do.M_restore_expr(V_Str).Obj); break;
              case 1: C_Expr.Object_assign_weak(ref ((C_Expr)V_Expr.Obj.write).F_Arg2_, THIS.Do.M_restore_expr(V_Str).Obj); break;
              case 2: C_Expr.Object_assign_weak(ref ((C_Expr)V_Expr.Obj.write).F_Arg3_, THIS.Do.M_restore_expr(V_Str).Obj); break;
              case 3: C_Expr.Object_assign_weak(ref ((C_Expr)V_Expr.Obj.write).F_Fun_, THIS.Do.M_restore_fun(V_Str).Obj); break;
              case 4: C_Expr.Object_assign_weak(ref ((C_Expr)V_Expr.Obj.write).F_This_, THIS.Do.M_restore_expr(V_Str).Obj); break;
              case 5:
              //* Выражение-field
               if (V_Operation == 7) { //* Это field - присвоить тип
                /* {*?AL4_var*}*/ Ref_obj a1__expr = C_Expr.NoneObj_C_Expr.hard_link;/* объект C_Expr *//* {*/
                C_Expr.Object_assign_hard(ref a1__expr, ((C_Expr)V_Expr.Obj).F_Arg1_.Obj);
                try {
                if (AL4_system.Is_none(((C_Expr)V_Expr.Obj).F_Arg1_)) { //* Нет Arg1_, сделать THIS
                C_Expr.Object_assign_weak(ref ((C_Expr)V_Expr.Obj.write).F_Arg1_, C_Expr.New().Owned_by(THIS.Do.M_class()).Obj);
                ((C_Expr)((C_Expr)V_Expr.Obj).F_Arg1_.Obj.write).F_Operation = 5;
                C_Expr.Object_assign_hard(ref ((C_Expr)((C_Expr)V_Expr.Obj).F_Arg1_.Obj.write).F_Var_arg, ((C_Compiler)((C_CCC_load)THIS.hard_link.Obj).F_Compiler_.Obj).F_THIS_var.Obj);
                C_Type.Object_assign_weak(ref ((C_Expr)((C_Expr)V_Expr.Obj).F_Arg1_.Obj.write).F_Type_obj_, ((C_CCC_load)THIS.hard_link.Obj).F_default_type_.Obj);
                }
                C_Var.Object_assign_hard(ref ((C_Expr)V_Expr.Obj.write).F_Var_arg, THIS.Do.M_restore_field(((C_Expr)V_Expr.Obj).F_Arg1_, V_Str).Obj);
                } finally {
                  C_Expr.Object_assign_weak(ref ((C_Expr)V_Expr.Obj.write).F_Arg1_, a1__expr.Obj);
                }
                } else { //* Не Field, выражение просто var
                C_Var.Object_assign_hard(ref ((C_Expr)V_Expr.Obj.write).F_Var_arg, THIS.Do.M_restore_var(V_Str).Obj); }
                break;
              case 6:
              //* Массив элементов для array
               int V_first_K = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
               int V_Last_K = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
               V_Last_K++;
               V_K = V_first_K;
               for(; V_K<V_Last_K; V_K++) {//* Читать строчку
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter -1) < 0) { AL4_system.check_long_operation(); }
                // The ";" line is left unconsumed here; the M_Fin after the loop moves past it.
                if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(";")) {
                  break; }//* конец массива
                ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to("=");
                ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
                V_Str = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
                ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                C_Expr.Object_assign_hard(ref V_New_assign, THIS.Do.M_restore_expr(V_Str).Obj);
                if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()) { //* В конце строчки выражения так и не завершилось, продолжается на след.
                  ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin(); } //* Перейти к следующей строке
                ((C_Expr)V_Expr.Obj.write).F_Items_.Add(V_New_assign);
              }
              // The ARRAY type is taken from V_New_assign, which holds the element restored last.
              if (V_Operation == 9) {//* Вычислить тип новой записи
                C_Type.Object_assign_weak(ref ((C_Expr)V_Expr.Obj.write).F_Type_obj_, ((C_Expr)V_New_assign.Obj).Do.M_Type_expr().Obj);
              }
              ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
              break;
              case 7: C_Expr.Object_assign_weak(ref ((C_Expr)V_Expr.Obj.write).F_Type_obj_, THIS.Do.M_restore_type(V_Str).Obj);
              // For NEW_OBJ the type becomes F_default_type_ for later lines and nested restores
              // of this expression. A FIELD without Arg1_ then gets the new object's type, until
              // the finally of this call restores the saved type.
              if (V_Operation == 8) {
                C_Type.Object_assign_weak(ref ((C_CCC_load)THIS.hard_link.Obj.write).F_default_type_, ((C_Expr)V_Expr.Obj).F_Type_obj_.Obj);
              }
              break;
              // Nested statement blocks are loaded one level deeper from the lines after this one,
              // since this line was already consumed.
              case 8: THIS.Do.M_load_block(((C_Expr)V_Expr.Obj).F_Assignments_, ((C_CCC_load)THIS.hard_link.Obj).F_Current_level + 1); break;
              case 9: THIS.Do.M_load_block(((C_Expr)V_Expr.Obj).F_Before_assign_, ((C_CCC_load)THIS.hard_link.Obj).F_Current_level + 1); break;
              case 10: C_Expr.Object_assign_weak(ref ((C_Expr)V_Expr.Obj.write).F_Array_, THIS.Do.M_restore_expr(V_Str).Obj); break;
              case 11: C_Expr.Object_assign_weak(ref ((C_Expr)V_Expr.Obj.write).F_Owned_, THIS.Do.M_restore_expr(V_Str).Obj); break;
              // An "Is_const" line marks the expression constant even when its kind is not CONST;
              // Total_const is the number at the end of the value text.
              case 12: ((C_Expr)V_Expr.Obj.write).F_Is_const = true; //* Константа в файле
                ((C_Expr)V_Expr.Obj.write).F_Total_const = C_CCC_load.M_ending_number(V_Str); break;
              // Flags of this kind are true only for the exact text "yes"; any other value gives
              // false.
              case 13: ((C_Expr)V_Expr.Obj.write).F_Calculated = "yes".Equals(V_Str); break;
              case 14: ((C_Expr)V_Expr.Obj.write).F_Replace_index = V_Str; break;
              case 15: ((C_Expr)V_Expr.Obj.write).F_Pass_by_ref = "yes".Equals(V_Str); break;
              case 16: ((C_Expr)V_Expr.Obj.write).F_Is_star_operation = "yes".Equals(V_Str); break;
              case 17:
              //* Локальная переменная для функции, где стоит этот Expr - здесь нужно все сделать
               ((C_Expr)V_Expr.Obj.write).F_Localize_n = C_CCC_load.M_Leading_word(V_Str);
               ((C_Type)THIS.Do.M_class().Obj.write).F_Localize_n.Add(((C_Expr)V_Expr.Obj).F_Localize_n);
               // Drops the link to the previous local's expression before a new one is built for
               // this entry.
               C_Expr.Object_assign_hard(ref V_Localize_expr, C_Expr.NoneObj_C_Expr.hard_link.Obj);
               C_Expr.Object_assign_hard(ref V_Localize_expr, C_Expr.New().Owned_by(THIS.Do.M_class()).Obj);
               ((C_Expr)V_Localize_expr.Obj.write).F_Operation = 11;
               C_Var.Object_assign_hard(ref ((C_Expr)V_Localize_expr.Obj.write).F_Var_arg, ((C_Expr)V_Expr.Obj).F_Var_arg.Obj);
               ((C_Type)THIS.Do.M_class().Obj.write).F_Localize_s.Add(V_Localize_expr);
               ((C_Type)THIS.Do.M_class().Obj.write).F_Localize_line.Add(0);
               ((C_Expr)V_Expr.Obj.write).F_Localize_i = ((C_Type)THIS.Do.M_class().Obj).F_Localize_n.Count - 1;
               break;
            }
            if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()) { //* В конце строчки выражение не завершилось, продолжается на след.
              ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin(); } //* Перейти к следующей строке
          }
        } finally {
          // Restores the saved default type whether the expression ended at "}", had no block, or
          // failed.
          C_Type.Object_assign_weak(ref ((C_CCC_load)THIS.hard_link.Obj.write).F_default_type_, V_type_save.Obj);
          V_type_save.Ref_dec_hard();
        }
        // Reached only when the lines run out before a "}" is found.
        return V_Expr;
      } catch (System.OutOfMemoryException my_exc) {
        AL4_system.Any_exception(my_exc);
        // A nested call rethrows so the error climbs to the outermost frame, which reports it and
        // returns NONE.
        if (AL4_system.Recursion_counter > 1) { throw; }
        return C_Expr.NoneObj_C_Expr.hard_link; //* Если получится - больше не порождать исключений. Выйти.
      } catch (TooDeepRecursionException la_recursion_exc) {
        // A depth error thrown by a deeper call's check arrives here and is handled the same way
        // as running out of memory.
        AL4_system.Any_exception(la_recursion_exc);
        if (AL4_system.Recursion_counter > 1) { throw; }
        return C_Expr.NoneObj_C_Expr.hard_link; //* Если получится - больше не порождать исключений. Выйти.
      } finally {
        // Undoes this frame's increment on every path, keeping the shared counter equal to the
        // current nesting depth.
        AL4_system.Recursion_counter = AL4_system.Recursion_counter -1;
        ll.Clear();
        // V_Expr is not released here because its link is the return value.
        V_New_assign.Ref_dec_hard();
        V_Localize_expr.Ref_dec_hard();
      }
    }  //*/
  }
}
