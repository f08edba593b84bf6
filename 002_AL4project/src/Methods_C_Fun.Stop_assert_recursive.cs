/*
 * Turns `stop` and `assert` statements into `C_Case` statements appended to the caller's block. It
 * also studies the current function's call graph: recursion, calls into functions that stop,
 * deprecated callees and weak arrays passed to code that adds objects. M_Check_recursive widens
 * F_Call_functions_ pass by pass through M_add_calling until a pass adds nothing, and caches its
 * answer in bit 0 of F_Modifiers. The other queries call it first and then scan that list. Several
 * methods briefly repoint the compiler's current class or function and the parser's line or
 * position, and restore them in finally blocks. Every local Ref_obj starts at a None link and is
 * released in finally.
 */
#pragma warning disable 109

using System;
using AL4;
using static AL4.AL4_object;
using system = AL4.AL4_system;

namespace AL4_project
{
public partial class Methods_C_Fun : Methods_AL4_object
{
  /// <summary>
  /// Builds a case statement for `stop`, appends it to X_Block, then fills in its condition: an
  /// expression whose argument is a constant string holding the scanned message.
  /// </summary>
  public virtual void M_compile_stop(ArrayObjHard X_Block)
  {
    // Starting at the None link lets the finally release stop_case on every exit path, even if the
    // failure comes before the new case is assigned.
    Ref_obj stop_case = C_Case.NoneObj_C_Case.hard_link;
    string S_message = "";
    try
    {
      ((C_Fun)THIS.hard_link.Obj.write).F_Has_stop = true;

      // Work code 14, the parser line and the identifier position place the statement; F_Level
      // copies the function's current nesting level.
      Object_assign_hard(ref stop_case, C_Case.New().Obj);
      ((C_Case)stop_case.Obj.write).F_Work = 14;
      ((C_Case)stop_case.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Case)stop_case.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_ident_pos;
      // The owning function is linked weakly, while the condition below is held with a hard link.
      Object_assign_weak(ref ((C_Case)stop_case.Obj.write).F_Function_, THIS.hard_link.Obj);
      ((C_Case)stop_case.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;

      ((C_Statement)stop_case.Obj).Do.CONSTRUCT();
      // The case goes into the block before its condition exists; the later writes go through
      // stop_case to the object that was added.
      X_Block.Add(stop_case);

      // Scanning goes through M_Scan_string_const, which hands the request with code 17 to the
      // compiler's current class.
      S_message = THIS.Do.M_Scan_string_const(17);

      // Operation code 11 is set on a new expression, which becomes the case's condition.
      Object_assign_hard(ref ((C_Case)stop_case.Obj.write).F_Condition, C_Expr.New().Obj);
      ((C_Expr)((C_Case)stop_case.Obj).F_Condition.Obj.write).F_Operation = 11;

      // The argument is a new C_Var typed as the compiler's string type and marked constant, with
      // F_Line set to -1.
      Object_assign_hard(ref ((C_Expr)((C_Case)stop_case.Obj).F_Condition.Obj.write).F_Var_arg, C_Var.New().Obj);
      // The string type comes from the compiler that M_comp returns for this function's parser.
      Object_assign_weak(ref ((C_Var)((C_Expr)((C_Case)stop_case.Obj).F_Condition.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_STR.Obj);
      ((C_Var)((C_Expr)((C_Case)stop_case.Obj).F_Condition.Obj).F_Var_arg.Obj.write).F_Is_const = true;
      ((C_Var)((C_Expr)((C_Case)stop_case.Obj).F_Condition.Obj).F_Var_arg.Obj.write).F_Str_c = S_message;
      ((C_Var)((C_Expr)((C_Case)stop_case.Obj).F_Condition.Obj).F_Var_arg.Obj.write).F_Line = -1;
      ((C_Var)((C_Expr)((C_Case)stop_case.Obj).F_Condition.Obj).F_Var_arg.Obj).Do.CONSTRUCT();

      ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Detect( 10);
    }
    catch (OutOfMemoryException e)
    {
      // Out of memory is reported through Any_exception and rethrown only when Recursion_counter
      // is above 1; otherwise the method returns normally.
      system.Any_exception(e);
      if (system.Recursion_counter > 1) throw;
    }
    finally
    {
      // Drops this method's hard reference; the block's own reference is left in place.
      stop_case.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Only forwards to the current class's scanner, so the result depends on the compiler's
  /// F_Current_class at the time of the call.
  /// </summary>
  public virtual string M_Scan_string_const(long X_Where)
  {
    string result = "";
    result = ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Scan_string_const( X_Where);
    return result;
  }

  /// <summary>
  /// Compiles `assert &lt;expr&gt; [, &lt;message&gt;]` into a case with work code 16. Its
  /// condition is the parsed expression, and F_Formatted holds the optional message.
  /// </summary>
  public virtual void M_compile_assert(ArrayObjHard X_Block)
  {
    // Each of these three locals is released in the finally, whichever way the try exits.
    Ref_obj st_fun_case = C_Statement.NoneObj_C_Statement.hard_link;
    long st_block_count = 0;
    Ref_obj expr_check = C_Expr.NoneObj_C_Expr.hard_link;
    Ref_obj p_case = C_Case.NoneObj_C_Case.hard_link;
    long X_C = 0;
    try
    {
      ((C_Fun)THIS.hard_link.Obj.write).F_assertions = ((C_Fun)THIS.hard_link.Obj).F_assertions + 1;
      // Asserts are accepted only when the compiler generates tests; otherwise an error is
      // reported and compilation still goes on.
      if (((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).Do.M_Generating_test() == false)
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(system.Localize_str [361 + C_Fun.First_localize_item_C_Fun]);

      //! look if we are nested in a for loop,
      //! raise an error in that case
      int i = 0, count = ((C_Fun)THIS.hard_link.Obj).F_Nesting.Count;
      // Checks every entry of F_Nesting, so two enclosing for loops report the error twice.
      while(i < count)
      {
        // The index is bumped straight after the fetch, so the `continue` below cannot loop
        // forever.
        Object_assign_hard(ref st_fun_case, ((C_Fun)THIS.hard_link.Obj).F_Nesting.get_obj (i).Obj);
        i++;
        // The shared activity counter drops by one per step; once it goes below zero,
        // check_long_operation is called.
        if (--system.global_activity_counter < 0) system.check_long_operation();
        // As_obj returns the None link when the entry is not a C_For, so only for loops get past
        // this line.
        if (system.Is_none(system.As_obj (st_fun_case, C_For.NoneObj_C_For.hard_link))) continue;

        //! in a for loop
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(system.Localize_str [362 + C_Fun.First_localize_item_C_Fun]);
      }

      //! extract new "[]" operations
      //! remember how many line are before
      st_block_count = X_Block.Count;

      // Parses the condition in typed mode 0.
      Object_assign_hard(ref expr_check, C_Expr.M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse, 0 ).Obj);
      expr_check.Ref_dec_hard ();
      // Any new-object operations found in the expression are appended to X_Block before p_case,
      // so they run before the check.
      THIS.Do.M_extract_new_operations( expr_check, X_Block, 0);

      //! compile the asserting as a code piece
      Object_assign_hard(ref p_case, C_Case.New().Obj);
      ((C_Case)p_case.Obj.write).F_Work = 16;
      ((C_Case)p_case.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Case)p_case.Obj.write).F_Pos = 0;
      // Same owner and level setup as in M_compile_stop, but the position is fixed at 0.
      Object_assign_weak(ref ((C_Case)p_case.Obj.write).F_Function_, THIS.hard_link.Obj);
      ((C_Case)p_case.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;

      // The case holds the same condition object that expr_check refers to; both links are hard.
      Object_assign_hard(ref ((C_Case)p_case.Obj.write).F_Condition, expr_check.Obj);
      ((C_Statement)p_case.Obj).Do.CONSTRUCT();

      //! compile <fail_message> if any
      if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
      {
        // The message is parsed in mode 3, and its own new-object operations go into the block as
        // well.
        Object_assign_hard(ref ((C_Case)p_case.Obj.write).F_Formatted, C_Expr.M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse, 3 ).Obj);
        ((C_Case)p_case.Obj).F_Formatted.Ref_dec_hard ();
        THIS.Do.M_extract_new_operations( ((C_Case)p_case.Obj).F_Formatted, X_Block, 0);
      }

      //! distribute code pieces added to block - set file-lines
      long last_index;
      // Stamps the parser's current line on every statement that extraction added. Example: the
      // block held 5 entries and extraction added 2, so indexes 5 and 6 get the line. If nothing
      // was added, last_index is st_block_count-1 and the loop body never runs.
      for (X_C = st_block_count, last_index = X_Block.Count - 1; X_C <= last_index; X_C++)
      {
        // This loop also feeds the activity counter, so a long block still reaches
        // check_long_operation.
        if (--system.global_activity_counter < 0) system.check_long_operation();
        ((C_Statement)X_Block.get_obj( (int)X_C).Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      }

      //! finally compile the assert
      X_Block.Add(p_case);
    }
    catch (OutOfMemoryException e)
    {
      // Same out-of-memory policy as M_compile_stop.
      system.Any_exception(e);
      if (system.Recursion_counter > 1) throw;
    }
    finally
    {
      // Releases all three locals, including a case whose construction was cut short.
      st_fun_case.Ref_dec_hard();
      expr_check.Ref_dec_hard();
      p_case.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Decides whether this function is recursive and caches the answer in bit 0 of F_Modifiers. Once
  /// F_checked_recursive is set, later calls return that bit straight away.
  /// </summary>
  public virtual bool M_Check_recursive()
  {
    bool result = false;
    bool X_Do_nothing = false;
    long X_K = 0, X_C = 0;
    Ref_obj st_fun = C_Fun.NoneObj_C_Fun.hard_link;
    bool added_warning = false;
    string S_warning = "";
    try
    {
      // The cache hit keeps repeated queries from redoing the closure.
      if (((C_Fun)THIS.hard_link.Obj).F_checked_recursive)
      {
        // Bit 0 of F_Modifiers is the stored mark; it is set only by the marking step below.
        result = ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(0);
        return result;
      }

      ((C_Fun)THIS.hard_link.Obj.write).F_checked_recursive = true;
      // The compiler flag is saved here and restored in the inner finally, so a nested check
      // leaves the outer value unchanged.
      bool memo = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Checking_recursive_fun;

      // While the flag is true, M_add_calling skips its deprecated-function checks.
      try
      {
        ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Checking_recursive_fun = true;

        // Overloaded functions return false without analysis, yet stay marked as checked.
        if (((C_Fun)THIS.hard_link.Obj).F_Overloaded_.Count > 0)
        return result;

        //! find the direct recursives
        if (((C_Fun)THIS.hard_link.Obj).F_Call_functions_.IndexOf(THIS.hard_link) >= 0)
        X_Do_nothing = true;

        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;

        //! fill F_Call_functions
        if (!X_Do_nothing)
        {
          // Skipped for direct self-calls. X_K is 2147483647 and only caps the passes; the real
          // exit is a pass that adds nothing.
          for (X_C = 0, X_K = 2147483646L + 1; X_C < X_K; X_C++)
          {
            if (--system.global_activity_counter < 0) system.check_long_operation();
            // X_To counts how many functions this pass added; zero ends the loop below.
            long X_To = 0;
            // call_count is read once per pass, so functions added in this pass are expanded in
            // the next one. Example: with A→B, B→C, C→A, checking A, pass 1 adds C, pass 2 adds A,
            // and pass 3 adds nothing, which ends the loop.
            for (int call_count = ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Count, index = 0; index < call_count; index++)
            {
              // The fetched callee is passed to M_add_calling, which copies its direct callees
              // into this function's list.
              Object_assign_hard(ref st_fun, ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.get_obj (index).Obj);
              if (--system.global_activity_counter < 0) system.check_long_operation();

              //! The method currently list all functions firectly called.
              //! It adds new functions that called, until no more functions were added

              X_To += THIS.Do.M_add_calling( st_fun);
            }
            // Ends the closure: this pass added no function.
            if (X_To == 0) break;
          }
        }


        //! set the recursives
        ((C_Fun)THIS.hard_link.Obj.write).F_Recursive = ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.IndexOf(THIS.hard_link) >= 0;

        //! Check if a method called is already marked as recursive
        //! If any of it is, mark this one as recursive
        if (((C_Fun)THIS.hard_link.Obj).F_Recursive && !X_Do_nothing)
        {
          // Runs only for indirect recursion: if any function in the chain already carries the
          // mark, added_warning is set and the diagnostics below are suppressed.
          for (int call_count = ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Count, index = 0; index < call_count; index++)
          {
            Object_assign_hard(ref st_fun, ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.get_obj (index).Obj);
            if (--system.global_activity_counter < 0) system.check_long_operation();
            // This reads bit 0 of the callee's F_Modifiers, the same mark M_Check_recursive sets.
            if (((C_Fun)st_fun.Obj).F_Modifiers.get_bool(0))
            {
              added_warning = true;
              break;
            }
          }
        }

        // Recursive functions are marked and reported; a function that is not recursive but
        // already carries bit 0 only gets a warning in the else branch.
        if (((C_Fun)THIS.hard_link.Obj).F_Recursive)
        {
          // Returns true without marking or reporting again when this function or a callee was
          // already marked.
          if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(0) || added_warning)
          {
            result = true;
            return result;
          }

          ((C_Fun)THIS.hard_link.Obj.write).F_Modifiers.set_bool(0, true);

          // Recursion inside a test function is an error of its own.
          if (((C_Fun)THIS.hard_link.Obj).F_Is_test)
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(
                system.Localize_str [363 + C_Fun.First_localize_item_C_Fun]
            + " " + THIS.Do.M_Whole_name() +
                " " + system.Localize_str [364 + C_Fun.First_localize_item_C_Fun]);

          // In verbose mode, lists each function in the closure as "Class.Name <-- caller" lines
          // joined by CR LF. The caller comes from the F_Call_from entry at the same index, and
          // the text is cut to its length minus 3 characters.
          if (added_warning == false &&
            ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Verbose)
          {
            // Indexes here must line up with F_Call_from, which M_add_calling fills in step with
            // F_Call_functions_.
            for (int call_count = ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Count, index = 0; index < call_count; index++)
            {
              // Each fetched function supplies its class's first name and its whole name for one
              // report line.
              Object_assign_hard(ref st_fun, ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.get_obj (index).Obj);
              // This loop also feeds the activity counter.
              if (--system.global_activity_counter < 0) system.check_long_operation();
              // Each report line is appended to S_warning, so the text grows with the size of the
              // closure.
              S_warning = S_warning +
                ((C_Type)((C_Fun)st_fun.Obj).Do.M_Class().Obj).F_Names.get_str(0) + "." +

                ((C_Fun)st_fun.Obj).Do.M_Whole_name() + " <-- " +
                ((C_Fun)THIS.hard_link.Obj).F_Call_from.get_str(index)  + "\r" + "\n";

            };
            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(
              system.Localize_str [365 + C_Fun.First_localize_item_C_Fun]
              + " " + ((C_Fun)THIS.hard_link.Obj).F_Names.get_str( ((C_Fun)THIS.hard_link.Obj).F_Names.Count-1) +
              " " + system.Localize_str [366 + C_Fun.First_localize_item_C_Fun]
              + ": " + system.Substring(S_warning, 0, S_warning.Length- 1*1-2));
          }

          // The main recursion error, reported once per function that starts a new recursive
          // chain.
          if (added_warning == false)
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(
              system.Localize_str [367 + C_Fun.First_localize_item_C_Fun]
              + " " + ((C_Fun)THIS.hard_link.Obj).F_Names.get_str( ((C_Fun)THIS.hard_link.Obj).F_Names.Count-1) +
              " " + system.Localize_str [368 + C_Fun.First_localize_item_C_Fun]
              + " " + system.Localize_str [369 + C_Fun.First_localize_item_C_Fun]);

          ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Detect( 6);
          // Reached after M_Detect(6) is run on the current class.
          result = true;
          return result;
        }
        else
        if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(0))
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(
              system.Localize_str [370 + C_Fun.First_localize_item_C_Fun]
              + " " + ((C_Fun)THIS.hard_link.Obj).F_Names.get_str( ((C_Fun)THIS.hard_link.Obj).F_Names.Count-1) +
              " " + system.Localize_str [371 + C_Fun.First_localize_item_C_Fun]);
      }
      finally
      {
        ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Checking_recursive_fun = memo;
      }

      // False for non-recursive functions, including those that only got the warning.
      return result;
    }
    finally
    {
      // The inner finally has already restored the compiler flag; this one releases the last
      // callee link.
      st_fun.Ref_dec_hard();
    }
  }

  /// <summary>
  /// True when any function in this function's call closure is marked F_Recursive.
  /// M_Check_recursive runs first so the closure is complete.
  /// </summary>
  public virtual bool M_Calling_any_recursive_fun()
  {
    // Stays false when the closure holds no function marked F_Recursive.
    bool result = false;
    // Released in the finally, including on the early return.
    Ref_obj X_Fun = C_Fun.NoneObj_C_Fun.hard_link;
    try
    {
      // The return value is ignored; the call is made only so F_Call_functions_ is filled.
      THIS.Do.M_Check_recursive();
      // The first recursive function found ends the scan.
      for (int call_count = ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Count, index = 0; index < call_count; index++)
      {
        // Reuses the same local for each function in the list.
        Object_assign_hard(ref X_Fun, ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.get_obj (index).Obj);
        // The scan feeds the shared activity counter.
        if (--system.global_activity_counter < 0) system.check_long_operation();
        // Tests the F_Recursive flag rather than bit 0 of F_Modifiers.
        if (((C_Fun)X_Fun.Obj).F_Recursive)
        {
          // Set only inside the loop on the first hit.
          result = true;
          // Returning here still runs the finally that releases X_Fun.
          return result;
        };
      }
      // Reached when the list is empty or holds no recursive function.
      return result;
    }
    finally
    {
      // Drops the link to the last function examined.
      X_Fun.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Walks the ancestor chain upward from the direct ancestor, so this function itself is not
  /// tested. Returns true at the first ancestor whose closure calls a recursive function.
  /// </summary>
  public virtual bool M_Overrides_any_calling_recursive_fun()
  {
    // False unless some ancestor's M_Calling_any_recursive_fun returns true.
    bool result = false;
    // Released in the finally, including on the early return.
    Ref_obj X_Fun = C_Fun.NoneObj_C_Fun.hard_link;
    try
    {
      // The walk starts at this function's direct ancestor.
      Object_assign_hard(ref X_Fun, ((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj);
      // At most 1000 ancestors are visited.
      for (long X_C = 1; X_C < 1000+ 1; X_C++)
      {
        // Each step of the walk feeds the activity counter.
        if (--system.global_activity_counter < 0) system.check_long_operation();
        // A None ancestor ends the chain.
        if (system.Is_none(X_Fun)) break;

        // This triggers the recursion check for each ancestor in turn.
        if (((C_Fun)X_Fun.Obj).Do.M_Calling_any_recursive_fun())
        {
          // Set on the first ancestor that calls a recursive function.
          result = true;
          // Returning here still releases X_Fun in the finally.
          return result;
        };
        // Steps up to the next ancestor.
        Object_assign_hard(ref X_Fun, ((C_Fun)X_Fun.Obj).F_Ancestor_.Obj);
      }
      // False when the chain ends or 1000 steps pass with no hit.
      return result;
    }
    finally
    {
      // Drops the link to the last ancestor visited.
      X_Fun.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Same pattern as M_Calling_any_recursive_fun, but it tests F_Has_stop, which M_compile_stop
  /// sets.
  /// </summary>
  public virtual bool M_Calling_any_having_stop()
  {
    // Stays false when no function in the closure has a stop.
    bool result = false;
    // Released in the finally, including on the early return.
    Ref_obj X_Fun = C_Fun.NoneObj_C_Fun.hard_link;
    try
    {
      // Run only for its side effect of filling the closure.
      THIS.Do.M_Check_recursive();
      // Scans the full call closure in order.
      for (int i = 0, count2 = ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Count; i < count2; i++)
      {
        // Reuses the same local for each function in the list.
        Object_assign_hard(ref X_Fun, ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.get_obj (i).Obj);
        // The scan feeds the shared activity counter.
        if (--system.global_activity_counter < 0) system.check_long_operation();
        // The first function with a stop ends the scan.
        if (((C_Fun)X_Fun.Obj).F_Has_stop == true)
        {
          // Set only inside the loop on the first hit.
          result = true;
          // Returning here still runs the finally.
          return result;
        };
      }
      // Reached when the list is empty or holds no function with a stop.
      return result;
    }
    finally
    {
      // Drops the link to the last function examined.
      X_Fun.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Adds X_F's direct callees that this function's list lacks and returns how many were added.
  /// Each addition also appends "Class.Name" of X_F to F_Call_from, keeping the two lists
  /// index-aligned.
  /// </summary>
  public virtual long M_add_calling(Ref_obj X_F)
  {
    long result = 0;
    Ref_obj st_fun = C_Fun.NoneObj_C_Fun.hard_link;
    string S_from = "";
    Ref_obj st_compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
    try
    {
      // count2 is read once, so it stays fixed even when X_F is this function and the list grows.
      int i = 0, count2 = ((C_Fun)X_F.Obj).F_Call_functions_.Count;
      while(i < count2)
      {
        Object_assign_hard(ref st_fun, ((C_Fun)X_F.Obj).F_Call_functions_.get_obj (i).Obj);
        i++;
        if (--system.global_activity_counter < 0) system.check_long_operation();

        //! skip methods already added
        if (((C_Fun)THIS.hard_link.Obj).F_Call_functions_.IndexOf(st_fun) >= 0) continue;

        // The count only includes new functions, so M_Check_recursive can see a pass that added
        // nothing.
        result++;
        ((C_Fun)THIS.hard_link.Obj.write).F_Call_functions_.Add(st_fun);
        // The caller's text is its class's whole name plus X_F's first name.
        S_from = ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).Do.M_Whole_name() + "." + ((C_Fun)X_F.Obj).F_Names.get_str(0);
        ((C_Fun)THIS.hard_link.Obj.write).F_Call_from.Add(S_from);



        // Test functions add callees but skip the deprecation check and the usage count.
        if (((C_Fun)X_F.Obj).F_Is_test == false)
        {
          // The compiler is fetched through X_F... through this function's parser and held only
          // for this step.
          Object_assign_hard(ref st_compiler, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj);
          st_compiler.Ref_dec_hard();

          //! check deprecated functions used
          if (((C_Compiler)st_compiler.Obj).F_Checking_recursive_fun == false)
          {
            // The compiler's current class and function and the parser's line and position are
            // switched to X_F's context, so deprecation warnings point at X_F. Nested finally
            // blocks restore them in reverse order.
            Ref_obj memo_class = C_Type.NoneObj_C_Type.hard_link;
            Object_assign_hard(ref memo_class, ((C_Compiler)st_compiler.Obj).F_Current_class.Obj);
            try
            {
              Object_assign_hard(ref ((C_Compiler)st_compiler.Obj.write).F_Current_class, ((C_Parser)((C_Fun)X_F.Obj).F_Parse.Obj).F_Class_.Obj);
              Ref_obj memo_fun = C_Fun.NoneObj_C_Fun.hard_link;
              Object_assign_hard(ref memo_fun, ((C_Compiler)st_compiler.Obj).F_Current_fun.Obj);
              try
              {
                Object_assign_hard(ref ((C_Compiler)st_compiler.Obj.write).F_Current_fun, X_F.Obj);

                // The parser line moves to the start of X_F until the finally puts it back.
                long memoLine = ((C_Parser)((C_Fun)X_F.Obj).F_Parse.Obj).F_Line;
                try
                {
                  ((C_Parser)((C_Fun)X_F.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)X_F.Obj).F_Line_start;


                  long memoPos = ((C_Parser)((C_Fun)X_F.Obj).F_Parse.Obj).F_Pos;
                  try
                  {
                    ((C_Parser)((C_Fun)X_F.Obj).F_Parse.Obj.write).F_Pos = 0; //!! zero, because class pos do not have jmps

                    ((C_Fun)st_fun.Obj).Do.M_Warn_about_deprecated();
                  }
                  finally
                  {
                    ((C_Parser)((C_Fun)X_F.Obj).F_Parse.Obj.write).F_Pos = memoPos;
                  }
                }
                finally
                {
                  ((C_Parser)((C_Fun)X_F.Obj).F_Parse.Obj.write).F_Line = memoLine;
                }
              }
              finally
              {
                // Runs even if the warning check throws.
                Object_assign_hard(ref ((C_Compiler)st_compiler.Obj.write).F_Current_fun, memo_fun.Obj);
              }
            }
            finally
            {
              Object_assign_hard(ref ((C_Compiler)st_compiler.Obj.write).F_Current_class, memo_class.Obj);
            }
          }

          ((C_Fun)st_fun.Obj.write).F_Usage_count = ((C_Fun)st_fun.Obj).F_Usage_count + 1;
        }
      }
      return result;
    }
    catch (OutOfMemoryException e)
    {
      system.Any_exception(e);
      if (system.Recursion_counter > 1) throw;
      // A swallowed out-of-memory error reports zero additions, which ends M_Check_recursive's
      // passes.
      return 0;
    }
    finally
    {
      st_fun.Ref_dec_hard();
      st_compiler.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Reports an error for each weak-array variable passed to a parameter that may add objects.
  /// F_Passing_to_function_, F_Passing_as_param and F_Passing_arrays are read at the same index as
  /// the variable.
  /// </summary>
  public virtual void M_Check_weak_arrays_passing()
  {
    Ref_obj X_V = C_Var.NoneObj_C_Var.hard_link;
    try
    {
      int i = 0, count = ((C_Fun)THIS.hard_link.Obj).F_Weak_arrays_passing.Count;
      while(i < count)
      {
        Object_assign_hard(ref X_V, ((C_Fun)THIS.hard_link.Obj).F_Weak_arrays_passing.get_obj (i).Obj);
        // After this increment the parallel lists are read at i-1.
        i++;
        if (--system.global_activity_counter < 0) system.check_long_operation();

        //! set list of fun that the fun is passed to
        ((C_Fun)THIS.hard_link.Obj).F_functions_passed_to_.Clear();
        // The visited set is cleared for each variable, so every search starts fresh.
        if (THIS.Do.M_can_be_used_to_add_objects(((C_Fun)THIS.hard_link.Obj).F_Passing_to_function_.get_obj (i -1), ((C_Fun)THIS.hard_link.Obj).F_Passing_as_param.get_int (i -1)))
        {

          //! error will appear in class of this fun, not called fun
          Ref_obj memo = C_Type.NoneObj_C_Type.hard_link;
          // The error is placed in this function's class and at the recorded passing line; both
          // are restored afterwards.
          Object_assign_hard(ref memo, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
          try
          {
            Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_class, THIS.Do.M_Class().Obj);
            ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Ref_dec_hard ();

            long memoLine = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            try
            {
              ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Passing_arrays.get_int (i -1);

              ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( system.Localize_str [372 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)X_V.Obj).Do.M_Whole_name() + " " + system.Localize_str [373 + C_Fun.First_localize_item_C_Fun]);
            }
            finally
            {
              ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = memoLine;
            }
          }
          finally
          {
            // Puts back the class that was current before the report.
            Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_class, memo.Obj);
          }
        }
      };
    }
    finally
    {
      X_V.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Depth-first search: true if parameter X_P of X_F is used to add objects, directly or through
  /// any parameter it is passed on to. F_functions_passed_to_ keeps a function from being visited
  /// twice.
  /// </summary>
  public virtual bool M_can_be_used_to_add_objects(Ref_obj X_F, long X_P)
  {
    // The limit check comes before the increment and outside the try, so a throw here leaves the
    // counter unchanged.
    if (system.Recursion_counter > system.Max_recursion_deep) throw new TooDeepRecursionException();
    system.Recursion_counter++;

    bool result = false;
    Ref_obj st_fun = C_Fun.NoneObj_C_Fun.hard_link;
    try
    {
      if (((C_Fun)THIS.hard_link.Obj).F_functions_passed_to_.IndexOf(X_F) >= 0)
      return result;

      //! to avoid infinite repeating
      ((C_Fun)THIS.hard_link.Obj.write).F_functions_passed_to_.Add(X_F);

      // A direct hit needs no further search.
      if (((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( (int)X_P).Obj).F_Used_to_add_to == true)
      {
        result = true;
        return result;
      }
      //! check all "Passed to"
      int i = 0, count2 = ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( (int)X_P).Obj).F_Passed_to_other_.Count;
      // F_Passed_to_other_ and F_Passed_as_param are parallel, so each target is searched at its
      // matching parameter index.
      while(i < count2)
      {
        Object_assign_hard(ref st_fun, ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( (int)X_P).Obj).F_Passed_to_other_.get_obj (i).Obj);
        i++;
        if (--system.global_activity_counter < 0) system.check_long_operation();

        // The first target that returns true ends the search.
        result = THIS.Do.M_can_be_used_to_add_objects(st_fun,
          ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( (int)X_P).Obj).F_Passed_as_param.get_int (i -1));
        if (result)
        return result;
      };
      return result;
    }
    catch (OutOfMemoryException e)
    {
      // Errors are swallowed as false only at the outermost level; deeper levels rethrow.
      system.Any_exception(e);
      if (system.Recursion_counter > 1) throw;
      return false;
    }
    catch (TooDeepRecursionException e)
    {
      system.Any_exception(e);
      if (system.Recursion_counter > 1) throw;
      return false;
    }
    finally
    {
      // Balances the increment for every call that entered the try.
      system.Recursion_counter--;
      st_fun.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Only forwards the flag to the compiler's M_Should_optimize.
  /// </summary>
  public virtual bool M_should_optimize(string X_Flag)
  {
    bool result = false;
    result =((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).Do.M_Should_optimize( X_Flag);
    return result;
  }
}
}
