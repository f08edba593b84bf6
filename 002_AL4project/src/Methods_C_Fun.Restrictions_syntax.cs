/*
 * Parses and checks the clauses that can follow a function header: an operator-class list, a
 * dependency list, the pairing of a setter with the field or getter declared just before it, and
 * RESTRICT / IF ... THEN rules on parameters. Every method reads tokens through the parser held in
 * the function's F_Parse, and problems are reported through that parser's M_Err with localized
 * messages. M_check_restrictions_syntax only validates the restriction text and records where it
 * starts in F_Restricts. M_Check_actual_parameters_restrictions later moves the parser back to
 * that position to rescan the same text against actual parameters, then restores the parser and
 * compiler state. Each scanning loop is capped using the parser's M_Last() and polls a shared
 * activity counter.
 */
namespace AL4_project {
using AL4;
using System;

#pragma warning disable 414, 162, 626, 219, 693
public partial class Methods_C_Fun : Methods_AL4_object {

/// <summary>
/// Parses a parenthesised, comma-separated list of type names, for example "(A, B)", and appends
/// each resolved type to this function's F_Operator_classes_. Each name is looked up through the
/// compiler's current class. M_Err is called for any type whose F_Kind is not 5. An
/// OutOfMemoryException is reported and is rethrown only inside nested recursion.
/// </summary>
public virtual void M_Operators_modifier() {                                                                                                    // line 4268
  Methods_C_Parser Do;
  C_Fun write;
  Ref_obj V_P = C_Type.NoneObj_C_Type.hard_link;
  long V_from;
  string V_A;
  long V_i;
  long V_to;
  try {
    // Do is the parser's method object. It is fetched once because every token in this method is
    // read through the same parser.
    Do = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do;                                                                                // line 4269
    // The opening parenthesis is required. M_Wait is used for tokens that must be present, while
    // M_Symbol below only tests for an optional one and returns whether it matched.
    Do.M_Wait("(");                                                                                                                             // line 4270
    V_from = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;                                                                         // line 4271
    // The loop runs from F_Pos up to M_Last()+1, so the number of passes can never exceed that
    // distance. For example, F_Pos 10 and M_Last() 49 allow at most 40 passes. The list normally
    // ends sooner, at the break taken when no comma follows a name.
    V_to = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();                                                                     // $1398  // line 4272
    V_to++;                                                                                                                                     // line 4272
    V_i = V_from;                                                                                                                               // line 4272
    while (V_i < V_to) {
      // The shared global_activity_counter is decremented on every pass, and check_long_operation
      // is called once it drops below zero. Every loop in this file carries the same line, so long
      // scans stay interruptible by the runtime.
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();                                                         // line 4273
      V_A = Do.M_Scan_type();                                                                                                                   // line 4274
      // M_comp gets the compiler from F_Parse, and M_Find_type resolves the scanned name in the
      // compiler's F_Current_class. The result therefore depends on which class the compiler is
      // processing at the time. Object_assign_hard stores the found type in V_P as a hard
      // reference.
      AL4_object.Object_assign_hard(ref V_P, ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Find_type(V_A).Obj);  // line 4275
      V_P.Ref_dec_hard();
      // Only types of kind 5 are accepted here. Every other kind makes M_Err report a localized
      // message.
      if (((C_Type)V_P.Obj).F_Kind != 5)                                                                                                        // line 4276
        Do.M_Err(AL4_system.Localize_str[38 + C_Fun.First_localize_item_C_Fun]);                                                               // $1412  // line 4280
      // write is the writable view of this function object, and F_Operator_classes_ is changed
      // through it.
      write = ((C_Fun)THIS.hard_link.Obj.write);                                                                                                // line 4283
      write.F_Operator_classes_.Add(V_P);                                                                                                       // line 4283
      // A comma means another type name follows. Without one, the loop ends and the closing
      // parenthesis becomes mandatory.
      if (!Do.M_Symbol(","))                                                                                                                    // line 4284
        break;                                                                                                                                  // line 4285
      V_i++;                                                                                                                                    // line 4272
    }
    // Reached after the break or when the iteration cap runs out. In both cases the closing
    // parenthesis must come next.
    Do.M_Wait(")");                                                                                                                             // line 4288
  }
  catch (System.OutOfMemoryException E_o) {
    // The exception is handed to Any_exception first. It is rethrown only when Recursion_counter
    // is above 1. Otherwise the method returns, keeping whatever types were already appended.
    AL4_system.Any_exception(E_o);                                                                                                              // line 4290
    if (AL4_system.Recursion_counter > 1)                                                                                                       // line 4290
      throw;                                                                                                                                    // line 4290
    return;                                                                                                                                     // line 4291
  }
  finally { V_P.Ref_dec_hard(); }                                                                                                               // line 4267
}
/// <summary>
/// Reads a comma-separated dependency list up to end of line and appends each entry to F_Depends as
/// a string. An entry is a type name, which must resolve to kind 5 in the class returned by
/// M_Class(), optionally followed by ".ident". For input "A.x, B", the strings "A.x" and "B" are
/// added. If the line ends before the first name, the method returns without adding anything.
/// </summary>
public virtual void M_handle_list_of_dependances() {                                                                                            // line 4316
  Methods_C_Parser Do;
  C_Fun write;
  long V_from;
  string V_A;
  long V_i;
  long V_to;
  Ref_obj V_P = C_Type.NoneObj_C_Type.hard_link;
  string V_D;
  try {
    Do = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do;                                                                                // line 4317
    // Unlike the other loops in this file, the bound starts at 0 rather than F_Pos. The cap is
    // therefore M_Last()+1 passes, whatever the current position.
    V_from = 0;                                                                                                                                 // line 4318
    V_to = Do.M_Last();                                                                                                                         // $1431  // line 4319
    V_to++;                                                                                                                                     // line 4319
    V_i = V_from;                                                                                                                               // line 4319
    while (V_i < V_to) {
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();                                                         // line 4320
      // End of line ends the list at any point: before the first entry, or after an entry and its
      // comma.
      if (Do.M_End_of_line())                                                                                                                   // line 4321
        return;                                                                                                                                 // line 4321
      V_A = Do.M_Scan_type();                                                                                                                   // line 4323
      // The type is resolved through THIS.Do.M_Class(), not through the compiler's F_Current_class
      // as in M_Operators_modifier.
      AL4_object.Object_assign_hard(ref V_P, ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_type(V_A).Obj);                                         // line 4324
      V_P.Ref_dec_hard();
      // The rejected name is appended to the message, so the user can see which dependency failed.
      if (((C_Type)V_P.Obj).F_Kind != 5)                                                                                                        // line 4325
        Do.M_Err(AL4_system.Localize_str[39 + C_Fun.First_localize_item_C_Fun] + ": " + V_A);                                                  // $1442  // line 4326
      // The identifier after the dot is only joined onto the stored text. It is not resolved or
      // checked here.
      if (Do.M_Symbol(".")) {                                                                                                                   // line 4328
        V_D = Do.M_Ident();                                                                                                                     // line 4329
        V_A = V_A + "." + V_D;                                                                                                                  // line 4330
      } // end if  // line 4328
      write = ((C_Fun)THIS.hard_link.Obj.write);                                                                                                // line 4332
      // F_Depends keeps the written name, including any ".ident" suffix, as text. The resolved
      // type held in V_P is not stored.
      write.F_Depends.Add(V_A);                                                                                                                 // line 4332
      // Without a comma the list is complete. The method returns, and the finally block still
      // releases V_P.
      if (!Do.M_Symbol(","))                                                                                                                    // line 4333
        return;                                                                                                                                 // line 4333
      V_i++;                                                                                                                                    // line 4319
    }
  }
  catch (System.OutOfMemoryException E_o) {
    // Same OutOfMemoryException handling as M_Operators_modifier: report the exception, rethrow
    // only inside nested recursion, otherwise return with the entries already added.
    AL4_system.Any_exception(E_o);                                                                                                              // line 4335
    if (AL4_system.Recursion_counter > 1)                                                                                                       // line 4335
      throw;                                                                                                                                    // line 4335
    return;                                                                                                                                     // line 4336
  }
  finally { V_P.Ref_dec_hard(); }                                                                                                               // line 4315
}
/// <summary>
/// Pairs this function, acting as a setter named X_F, with the member declared just before it in
/// the class. If the class's F_Last_var is set, this function becomes that field's setter.
/// Otherwise, if F_Last_fun is set, it becomes that getter's setter. With neither set, M_Err is
/// called. The links are weak in both directions: this function records the field or getter, and
/// the field's F_Setter_method_ or the getter's F_Setter_ points back to this function.
/// </summary>
public virtual void M_setup_setter(string X_F) {                                                                                                // line 4354
  Methods_C_Parser Do;
  C_Var write_1;
  C_Fun write;
  long V_from;
  long V_i;
  long V_to;
  Do = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do;                                                                                  // line 4360
  // The field case is tested first, so when both F_Last_var and F_Last_fun are set, the field is
  // chosen.
  if (!AL4_system.Is_none(((C_Type)THIS.Do.M_Class().Obj).F_Last_var)) {                                                                        // line 4355
    // A field setter must take exactly one parameter, the new value.
    if (((C_Fun)THIS.hard_link.Obj).F_Param.Count != 1)                                                                                         // line 4356
      Do.M_Err(AL4_system.Localize_str[40 + C_Fun.First_localize_item_C_Fun]);                                                                 // $1461  // line 4357
    // The field is recorded in F_Getter_field_ before the checks, because the checks below read
    // the field's names and type through it.
    AL4_object.Object_assign_weak(ref ((C_Fun)THIS.hard_link.Obj.write).F_Getter_field_, ((C_Type)THIS.Do.M_Class().Obj).F_Last_var.Obj);      // $1464  // line 4360
    // X_F must be one of the field's names (F_Names can hold several). Otherwise the message shows
    // the field's M_Whole_name and X_F.
    if (((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).F_Names.IndexOf(X_F) < 0)                                                     // line 4363
      Do.M_Err(AL4_system.Localize_str[41 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).Do.M_Whole_name() + " " +  // line 4364
      AL4_system.Localize_str[42 + C_Fun.First_localize_item_C_Fun] + " " + X_F);                                                               // $1470  // line 4364
    // The single parameter's type name F_Type_n must equal the field's type name under Equals. The
    // message shows both names.
    if (!((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Type_n.Equals(((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).F_Type_n))  // line 4366
      Do.M_Err(AL4_system.Localize_str[43 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Type_n + " " +  // line 4367
      AL4_system.Localize_str[44 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).F_Type_n);  // $1479  // line 4367
    // A setter parameter may not be an array.
    if (((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Is_array)                                                                // line 4369
      Do.M_Err(AL4_system.Localize_str[45 + C_Fun.First_localize_item_C_Fun]);                                                                  // $1482  // line 4370
    // The back-link is set only after all checks, making this function the field's
    // F_Setter_method_.
    write_1 = ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj.write);                                                                   // line 4361
    AL4_object.Object_assign_weak(ref write_1.F_Setter_method_, THIS.hard_link.Obj);                                                            // line 4372
  }
  else if (!AL4_system.Is_none(((C_Type)THIS.Do.M_Class().Obj).F_Last_fun)) {                                                                   // line 4374
    // Getter case: the most recently declared function of the class is taken as the getter.
    AL4_object.Object_assign_weak(ref ((C_Fun)THIS.hard_link.Obj.write).F_Getter_method_, ((C_Type)THIS.Do.M_Class().Obj).F_Last_fun.Obj);     // $1489  // line 4375
    // X_F must be among the getter's names, as in the field case.
    if (((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Names.IndexOf(X_F) < 0)                                                    // line 4379
      Do.M_Err(AL4_system.Localize_str[46 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).Do.M_Whole_name() +  // line 4380
      " " + AL4_system.Localize_str[47 + C_Fun.First_localize_item_C_Fun] + " " + X_F);                                                         // $1497  // line 4380
    // The setter must take all of the getter's parameters plus one extra value parameter at the
    // end. For example, a getter with 2 parameters needs a setter with 3.
    if (((C_Fun)THIS.hard_link.Obj).F_Param.Count != ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Param.Count + 1)               // line 4382
      Do.M_Err(AL4_system.Localize_str[48 + C_Fun.First_localize_item_C_Fun]);                                                                  // $1500  // line 4382
    // The getter must declare a result, because that result's type is compared with the setter's
    // last parameter next.
    if (AL4_system.Is_none(((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Result))                                                 // line 4384
      Do.M_Err(AL4_system.Localize_str[49 + C_Fun.First_localize_item_C_Fun] + " " + X_F + " " + AL4_system.Localize_str[50 + C_Fun.First_localize_item_C_Fun]);  // $1504  // line 4385
    // The last parameter, at index Count-1, carries the value. Its type name must equal the
    // getter's result type name. For a getter returning STR, the setter's last parameter must be
    // STR.
    if (!((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(((C_Fun)THIS.hard_link.Obj).F_Param.Count - 1).Obj).F_Type_n.Equals(((C_Var)((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Result.Obj).F_Type_n))  // line 4386
      Do.M_Err(AL4_system.Localize_str[51 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Result.Obj).F_Type_n +  // line 4387
      " " + AL4_system.Localize_str[52 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(((C_Fun)THIS.hard_link.Obj).F_Param.Count - 1).Obj).F_Type_n);  // $1513  // line 4387
    // The value parameter may not be an array.
    if (((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(((C_Fun)THIS.hard_link.Obj).F_Param.Count - 1).Obj).F_Is_array)                    // line 4389
      Do.M_Err(AL4_system.Localize_str[53 + C_Fun.First_localize_item_C_Fun]);                                                                  // $1516  // line 4390
    V_from = 0;                                                                                                                                 // line 4392
    // The bound becomes Count-1, so indices 0 to Count-2 are checked: every parameter except the
    // value one. With Count 3, indices 0 and 1 are compared. With Count 1, for a getter without
    // parameters, the loop runs zero times.
    V_to = ((C_Fun)THIS.hard_link.Obj).F_Param.Count - 2;                                                                                       // $1518  // line 4393
    V_to++;                                                                                                                                     // line 4393
    V_i = V_from;                                                                                                                               // line 4393
    while (V_i < V_to) {
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();                                                         // line 4394
      // Each leading parameter must have the same type name as the getter's parameter at the same
      // index. Parameter names are not compared.
      if (!((C_Var)((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Param.get_obj((int)V_i).Obj).F_Type_n.Equals(((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj((int)V_i).Obj).F_Type_n))  // line 4396
        Do.M_Err(AL4_system.Localize_str[54 + C_Fun.First_localize_item_C_Fun]);                                                                // $1523  // line 4397
      V_i++;                                                                                                                                    // line 4393
    }
    // write is the writable view of the getter. Through it, the getter's F_Setter_ is pointed back
    // at this function.
    write = ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj.write);                                                                    // line 4377
    AL4_object.Object_assign_weak(ref write.F_Setter_, THIS.hard_link.Obj);                                                                     // line 4400
  }
  else                                                                                                                                          // line 4402
    Do.M_Err(AL4_system.Localize_str[55 + C_Fun.First_localize_item_C_Fun]);                                                                    // $1528  // line 4403
}
/// <summary>
/// Validates the restriction clauses and records in F_Restricts where they start, so
/// M_Check_actual_parameters_restrictions can rescan the same text. Clauses are separated by commas
/// and take the forms "RESTRICT cond" or "IF cond, [AND cond, ...] THEN cond". Tracing "RESTRICT x
/// &gt;= 0, IF y IS CONST, THEN x &lt;= 5": the first pass reads RESTRICT and checks x &gt;= 0. The
/// second reads IF, sets V_again and checks y IS CONST. The third must start with THEN and checks x
/// &lt;= 5. No comma follows, so the method returns.
/// </summary>
public virtual void M_check_restrictions_syntax() {
  Methods_C_Parser Do;
  C_Fun write;
  bool V_again;
  long V_to;
  string V_P_name;
  long V_from;
  long V_i;
  bool V_x;
  Do = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do;                                                                                  // line 4514
  write = ((C_Fun)THIS.hard_link.Obj.write);                                                                                                    // line 4515
  // F_Restricts must be the position before the first keyword, because the later rescan begins by
  // reading that keyword with M_Ident.
  write.F_Restricts = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;                                                                // line 4515
  // V_again is true between an IF condition and the THEN that must follow it.
  V_again = false;                                                                                                                              // line 4516
  V_from = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;                                                                           // line 4517
  V_to = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();                                                                       // $1632  // line 4518
  V_to++;                                                                                                                                       // line 4518
  V_i = V_from;                                                                                                                                 // line 4518
  while (V_i < V_to) {
    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();                                                           // line 4519
    if (V_again) {                                                                                                                              // line 4520
      // After an IF clause, the next clause must open with THEN. Clearing V_again makes its
      // condition be read like an unconditional one.
      Do.M_Wait("THEN");                                                                                                                        // $1637  // line 4521
      V_again = false;
    }
    else {                                                                                                                                      // line 4522
      // The clause keyword is read as an identifier. Only RESTRICT, IF and THEN are accepted, and
      // any other word makes M_Err report a localized message.
      V_P_name = Do.M_Ident();                                                                                                                  // line 4523
      if (V_P_name == "RESTRICT")                                                                                                               // line 4524
        V_again = false;                                                                                                                        // line 4525
      else if (V_P_name == "IF")                                                                                                                // line 4526
        V_again = true;                                                                                                                         // line 4527
      else if (V_P_name == "THEN")                                                                                                              // line 4528
        V_again = false;                                                                                                                        // line 4529
      else                                                                                                                                      // line 4530
        Do.M_Err(AL4_system.Localize_str[56 + C_Fun.First_localize_item_C_Fun]);                                                                // $1645  // line 4530
    } // end if  // line 4522
    // Each pass checks exactly one leading condition. Extra conditions joined by AND are read only
    // after an IF, below.
    THIS.Do.M_check_restriction_1();                                                                                                            // line 4533
    // A missing comma ends the clause list, leaving the parser just after the last condition.
    if (!Do.M_Symbol(","))                                                                                                                      // line 4535
      return;                                                                                                                                   // line 4535
    if (V_again) {                                                                                                                              // line 4538
      // After "IF cond," any number of "AND cond" parts may follow.
      V_x = THIS.Do.M_check_restrictions_AND();                                                                                                 // line 4539
      // The && means the comma is tested only when at least one AND part was read.
      V_x = V_x && !Do.M_Symbol(",");                                                                                                           // line 4540
      // If ANDs were read and no comma follows, the method returns before any THEN is read. If no
      // AND was read, the comma already taken above leads to the next pass, which requires THEN.
      if (V_x)                                                                                                                                  // line 4542
        return;                                                                                                                                 // line 4542
    } // end if  // line 4538
    V_i++;                                                                                                                                      // line 4518
  }
}
/// <summary>
/// Reads a run of "AND cond" parts, checking each condition with M_check_restriction_1. It stops at
/// the first place where AND is not found. The result is true only if at least one AND was read,
/// which M_check_restrictions_syntax uses to decide whether a missing comma ends the list.
/// </summary>
public virtual bool M_check_restrictions_AND() {
  Methods_C_Parser Do;
  long V_from;
  bool V_x;
  long V_i;
  long V_to;
  Do = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do;                                                                                  // line 4547
  V_x = false;                                                                                                                                  // line 4548
  V_from = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;                                                                           // line 4549
  V_to = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();                                                                       // $1661  // line 4550
  V_to++;                                                                                                                                       // line 4550
  V_i = V_from;                                                                                                                                 // line 4550
  while (V_i < V_to) {
    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();                                                           // line 4551
    if (!Do.M_Symbol("AND"))                                                                                                                    // line 4552
      break;                                                                                                                                    // line 4553
    V_x = true;                                                                                                                                 // line 4554
    THIS.Do.M_check_restriction_1();                                                                                                            // line 4555
    V_i++;                                                                                                                                      // line 4550
  }
  return V_x;                                                                                                                                   // line 4557
}
/// <summary>
/// Checks one condition whose subject must be a parameter of this function. Accepted forms are: "IS
/// CONSTANT" or "IS CONST"; a comparison &lt;=, &gt;=, ==, !=, &lt; or &gt; followed by a value
/// read by M_real_value; or "IN [FLAGS] set", passed on to M_check_contained_in_syntax. The
/// parameter may not be an array, and its type may not be of kind 5 or 6.
/// </summary>
public virtual void M_check_restriction_1() {
  string V_C;
  Ref_obj V_P = C_Var.NoneObj_C_Var.hard_link;
  Ref_obj V_T = C_Var.NoneObj_C_Var.hard_link;
  long V_i;
  long V_to;
  bool V_flags;
  try {
    // V_C is the name being restricted. It is searched among this function's parameters only.
    V_C = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();                                                                     // line 4561
    // V_P is reset to none so that a failed search can be detected after the loop.
    AL4_object.Object_assign_hard(ref V_P, C_Var.NoneObj_C_Var.hard_link.Obj);                                                                  // line 4562
    V_i = 0;                                                                                                                                    // line 4563
    V_to = ((C_Fun)THIS.hard_link.Obj).F_Param.Count;                                                                                           // line 4564
    while (V_i < V_to) {
      // V_T holds each parameter in turn. A parameter matches when any of its F_Names equals V_C,
      // and the first match wins because of the break.
      AL4_object.Object_assign_hard(ref V_T, ((C_Fun)THIS.hard_link.Obj).F_Param.get_obj((int)V_i).Obj);                                        // line 4566
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();                                                         // line 4565
      if (((C_Var)V_T.Obj).F_Names.IndexOf(V_C) >= 0) {                                                                                        // line 4567
        AL4_object.Object_assign_hard(ref V_P, V_T.Obj);                                                                                        // line 4568
        break;                                                                                                                                  // line 4569
      } // end if  // line 4567
      V_i++;                                                                                                                                    // line 4564
    }
    // No parameter has that name, so the message shows V_C between its two localized parts.
    if (AL4_system.Is_none(V_P))                                                                                                                // line 4572
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[57 + C_Fun.First_localize_item_C_Fun] + " " + V_C + " " +  // line 4573
      AL4_system.Localize_str[58 + C_Fun.First_localize_item_C_Fun]);                                                                          // $1696  // line 4573
    if (((C_Var)V_P.Obj).F_Is_array)                                                                                                            // line 4575
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[59 + C_Fun.First_localize_item_C_Fun] + " " + V_C + " " +  // line 4576
      AL4_system.Localize_str[60 + C_Fun.First_localize_item_C_Fun]);                                                                          // $1702  // line 4576
    // Kinds 5 and 6 share one error that shows the parameter's M_Whole_name. Every other kind
    // passes without a message.
    switch (((C_Type)((C_Var)V_P.Obj).F_Type_.Obj).F_Kind) {                                                                                    // line 4578
      case 5 :                                                                                                                                  // line 4577
      case 6 : {                                                                                                                                // line 4577
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[61 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)V_P.Obj).Do.M_Whole_name() +  // line 4579
        " " + AL4_system.Localize_str[62 + C_Fun.First_localize_item_C_Fun]);                                                                   // $1711  // line 4579
        break;                                                                                                                                  // line 4580
      }
      default : {                                                                                                                               // line 4577
        break;                                                                                                                                  // line 4580
      }
    }
    // IS must be followed by CONSTANT, tried first with M_Symbol, or by CONST, which M_Wait then
    // requires.
    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("IS")) {                                                                // line 4583
      if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("CONSTANT"))                                                         // line 4584
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("CONST");                                                                 // $1721  // line 4585
    }                                                                                                                                           // line 4586
    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("<=")) {                                                           // line 4587
      // The two-character operators "<=" and ">=" are tried before their one-character prefixes
      // "<" and ">". Each comparison is followed by one value read through M_real_value.
      THIS.Do.M_real_value();                                                                                                                   // line 4588
    }                                                                                                                                           // line 4589
    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(">=")) {                                                           // line 4590
      THIS.Do.M_real_value();                                                                                                                   // line 4591
    }                                                                                                                                           // line 4592
    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==")) {                                                           // line 4593
      THIS.Do.M_real_value();                                                                                                                   // line 4594
    }                                                                                                                                           // line 4595
    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("!=")) {                                                           // line 4596
      THIS.Do.M_real_value();                                                                                                                   // line 4597
    }                                                                                                                                           // line 4598
    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("<")) {                                                            // line 4599
      THIS.Do.M_real_value();                                                                                                                   // line 4600
    }                                                                                                                                           // line 4601
    else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(">")) {                                                            // line 4602
      THIS.Do.M_real_value();                                                                                                                   // line 4603
    }                                                                                                                                           // line 4604
    else {                                                                                                                                      // line 4606
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("IN");                                                                      // $1761  // line 4607
      // FLAGS is optional after IN, and the result is passed on as V_flags.
      if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("FLAGS"))                                                             // line 4608
        V_flags = true;                                                                                                                         // line 4609
      else                                                                                                                                      // line 4610
        V_flags = false;                                                                                                                        // line 4611
      // FLAGS needs a parameter whose type name is INT, INTEGER or BYTE. Otherwise the message
      // shows the parameter's M_Whole_name and the name of its type kind from Names_E_kind_type.
      if (V_flags)                                                                                                                              // line 4612
        if (!AL4_system.ArrayContains(new string[] {"INT", "INTEGER", "BYTE"}, ((C_Var)V_P.Obj).F_Type_n))                                      // line 4613
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[63 + C_Fun.First_localize_item_C_Fun] + " " + ((C_Var)V_P.Obj).Do.M_Whole_name() +  // line 4615
          " " + AL4_system.Localize_str[64 + C_Fun.First_localize_item_C_Fun] + " " + C_Type.Names_E_kind_type[((C_Type)((C_Var)V_P.Obj).F_Type_.Obj).F_Kind]);  // $1786  // line 4615
      // Parses the set after IN, plus any ", OR IN set" alternatives, for the parameter found
      // above.
      THIS.Do.M_check_contained_in_syntax(V_P, V_flags);                                                                                        // line 4617
    }                                                                                                                                           // line 4618
  }
  finally {                                                                                                                                     // line 4558
    // Both hard references are released on every exit from the method, whether normal or by
    // exception.
    V_P.Ref_dec_hard();
    V_T.Ref_dec_hard();
  }
}
/// <summary>
/// Parses the set that follows IN for parameter X_P, plus any number of ", OR IN set" alternatives.
/// Each set is handled by M_check_contained_in1 with the same parameter and FLAGS setting. A comma
/// that is not followed by OR is given back, so the enclosing clause list can still read it.
/// </summary>
public virtual void M_check_contained_in_syntax(Ref_obj X_P, bool X_Flags) {
  bool V_x;
  Methods_C_Parser Do_1;
  C_Parser write;
  long V_pos;
  long V_from;
  long V_i;
  long V_to;
  THIS.Do.M_check_contained_in1(X_P, X_Flags);                                                                                                  // line 4622
  Do_1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do;                                                                                // $1810  // line 4623
  // Spaces are skipped so that M_Next_char sees the real next character. The OR loop is entered
  // only when that character is a comma.
  Do_1.M_Skip_sp();                                                                                                                             // line 4623
  if (",".Equals(Do_1.M_Next_char())) {                                                                                                         // line 4624
    V_from = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;                                                                         // line 4625
    V_to = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();                                                                     // $1812  // line 4626
    V_to++;                                                                                                                                     // line 4626
    V_i = V_from;                                                                                                                               // line 4626
    while (V_i < V_to) {
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();                                                         // line 4627
      // The position is saved before trying ", OR", because a comma without OR belongs to the
      // enclosing clause list.
      V_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;                                                                        // line 4629
      V_x = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",");                                                               // line 4630
      // The && means OR is tested only after a comma has been matched.
      V_x = V_x && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("OR");                                                       // line 4631
      if (V_x) {                                                                                                                                // line 4632
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("IN");                                                                    // line 4633
        THIS.Do.M_check_contained_in1(X_P, X_Flags);                                                                                            // line 4634
      }                                                                                                                                         // line 4635
      else {                                                                                                                                    // line 4636
        write = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write);                                                                      // line 4637
        // Without OR, F_Pos goes back to V_pos. This gives the comma back to
        // M_check_restrictions_syntax, or to the rescan loop in
        // M_Check_actual_parameters_restrictions.
        write.F_Pos = V_pos;                                                                                                                    // line 4637
      } // end if  // line 4632
      V_i++;                                                                                                                                    // line 4626
    }
  } // end if  // line 4624
}
/// <summary>
/// Parses one set after IN. For parameters of type INT, INTEGER, BYTE, STR or STRING, the set may
/// be written "{ident}" or "{ident}.{ident}"; here the identifiers are only read, not checked.
/// Otherwise a bracketed set is required. It is "[low TO high]" when the type kind is 2 or the type
/// name is REAL, for example "[0.5 TO 2.0]". In all other cases it is a value list read by
/// M_list_of_values.
/// </summary>
public virtual void M_check_contained_in1(Ref_obj X_P, bool X_Flags) {
  // The && means "{" is tested only for the listed type names. For any other type, the
  // square-bracket form below is required.
  if (AL4_system.ArrayContains(new string[] {"INT", "INTEGER", "BYTE", "STR", "STRING"}, ((C_Var)X_P.Obj).F_Type_n) &&                         // line 4644
  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("{")) {                                                                       // line 4645
    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();                                                                           // line 4646
    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");                                                                         // line 4647
    // An optional second braced identifier may follow after a dot.
    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".")) {                                                                 // line 4648
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("{");                                                                       // line 4649
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();                                                                         // line 4650
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");                                                                       // line 4651
    } // end if  // line 4648
    // The brace form is complete here and uses no square brackets.
    return;                                                                                                                                     // line 4653
  } // end if  // line 4645
  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("[");                                                                           // line 4655
  // Either test selects the range form, whose two bounds are read by M_real_value around TO.
  if (((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind == 2 || "REAL".Equals(((C_Var)X_P.Obj).F_Type_n)) {                                        // line 4656
    THIS.Do.M_real_value();                                                                                                                     // line 4657
    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("TO");                                                                        // line 4658
    THIS.Do.M_real_value();                                                                                                                     // line 4659
  }                                                                                                                                             // line 4660
  else {                                                                                                                                        // line 4661
    // The type name and FLAGS setting are passed so that M_list_of_values can read values of the
    // right type.
    THIS.Do.M_list_of_values(((C_Var)X_P.Obj).F_Type_n, X_Flags);                                                                               // line 4662
  } // end if  // line 4656
  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");                                                                           // line 4664
}
/// <summary>
/// Rescans the restriction text recorded by M_check_restrictions_syntax and applies it to the
/// actual parameters X_E. It saves the parser's line, position and the compiler's current class,
/// then moves them to the function's F_Line_start, F_Restricts and the parser's F_Class_. RESTRICT
/// and bare THEN clauses go to M_restrict_param with true. IF clauses go to
/// M_conditional_restrict_param. Nested finally blocks put the class, position and line back in
/// reverse order, even if an error escapes the scan.
/// </summary>
public virtual void M_Check_actual_parameters_restrictions(ArrayObjHard X_E) {
  C_Fun write;
  C_Parser write_1;
  C_Parser write_2;
  C_Parser write_3;
  Ref_obj V_save_Current_class;
  long V_save_recently_parsed_line;
  long V_save_pos;
  long V_from;
  long V_i;
  long V_to;
  write = ((C_Fun)THIS.hard_link.Obj.write);                                                                                                    // line 4702
  // F_line_restr records the line the parser was on when this method was entered, before F_Line is
  // changed below.
  write.F_line_restr = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;                                                              // line 4702
  V_save_recently_parsed_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;                                                     // $1920  // line 4704
  try {
    write_1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write);                                                                        // line 4705
    // From here, the parser's line is the function's start line until the outermost finally
    // restores the saved value.
    write_1.F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;                                                                                  // line 4705
    V_save_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;                                                                     // $1927  // line 4707
    try {
      write_1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write);                                                                      // line 4708
      // F_Restricts is the position saved before the first restriction keyword. Without this jump,
      // M_Ident below would read whatever follows the current position.
      write_1.F_Pos = ((C_Fun)THIS.hard_link.Obj).F_Restricts;                                                                                  // line 4708
      V_save_Current_class = C_Type.NoneObj_C_Type.hard_link;
      // The compiler's current class is saved in V_save_Current_class so the innermost finally can
      // restore it.
      AL4_object.Object_assign_hard(ref V_save_Current_class, ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);  // line 4710
      try {
        // Switching F_Current_class to the parser's F_Class_ means lookups made through the
        // compiler's current class during the rescan use the class that owns this parser.
        AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Current_class,  // $1936  // line 4711
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj);                                                                     // line 4711
        V_from = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;                                                                     // line 4713
        // The iteration cap is computed from the moved position, F_Restricts, up to M_Last()+1.
        V_to = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();                                                                 // $1933  // line 4714
        V_to++;                                                                                                                                 // line 4714
        V_i = V_from;                                                                                                                           // line 4714
        while (V_i < V_to) {
          if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();                                                     // line 4715
          // Only RESTRICT, IF and a bare THEN (checked as RESTRICT) can appear here, because
          // M_check_restrictions_syntax already rejected other keywords. Any other word means the
          // stored position no longer lines up with the restriction text.
          switch (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident()) {                                                           // line 4716
            case "THEN" :
            case "RESTRICT" : {                                                                                                                 // line 4717
              // Both unconditional forms pass X_E with true as the second argument.
              THIS.Do.M_restrict_param(X_E, true);                                                                                              // line 4718
              break;                                                                                                                            // line 4719
            }
            case "IF" : {                                                                                                                       // line 4719
              // An IF clause is handed to M_conditional_restrict_param with the same actual
              // parameters.
              THIS.Do.M_conditional_restrict_param(X_E);                                                                                        // line 4720
              break;                                                                                                                            // line 4721
            }
            default : {                                                                                                                         // line 4719
              ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("Internal error - while scanning restrictions for parameters: " +  // line 4722
              ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());                                                               // $1959  // line 4722
              break;                                                                                                                            // line 4723
            }
          } // end switch  // line 4716
          // As in the syntax check, a missing comma ends the clause list.
          if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))                                                            // line 4725
            break;                                                                                                                              // line 4726
          V_i++;                                                                                                                                // line 4714
        }
      }
      finally {
        // Restores the saved current class, whatever happened in the loop.
        AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Current_class, V_save_Current_class.Obj);  // line 4729
      }
    }
    finally {
      write_2 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write);                                                                      // line 4728
      // The parser goes back to the position it had before the rescan, so parsing of the
      // surrounding text resumes where it left off.
      write_2.F_Pos = V_save_pos;                                                                                                               // line 4728
    }
  }
  finally {                                                                                                                                     // line 4727
    write_3 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write);                                                                        // line 4730
    // The line is restored last, mirroring its being the first value changed on entry.
    write_3.F_Line = V_save_recently_parsed_line;                                                                                               // line 4730
  }                                                                                                                                             // line 4727
}
} // end Methods_C_Fun  // line 1
} // end of namespace AL4_project
