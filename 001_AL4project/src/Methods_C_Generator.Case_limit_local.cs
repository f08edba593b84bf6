/*
 * Turns AL4 case, limit and local statements into C# source lines, appending them to the
 * generator's output list F_o at the indentation held in F_spaces. Each method widens F_spaces
 * around a nested block and restores it in a finally, so an exception thrown inside
 * M_generate_block does not leave the indent widened. String cases are split between M_gen_case
 * and M_gen_calc_str_index. The helper maps the string to a branch number held in a tmp variable,
 * and M_gen_case then switches on that number. Both walk F_Block_ with the same index, so their
 * numbers agree. Each method catches only OutOfMemoryException, reports it through Any_exception,
 * and rethrows it when Recursion_counter is above one.
 */
using System;
using AL4;
using C_Generator_NS;

namespace AL4_project{
public partial class Methods_C_Generator : AL4.Methods_AL4_object 
{
	/// <summary>
	/// Typed view of _this; every member access through THIS casts, so an object of another type
	/// raises InvalidCastException here.
	/// </summary>
	public C_Generator THIS {get{return (C_Generator)_this;}}
	/// <summary>
	/// Emits a C# construct for an AL4 case, chosen by the F_Kind of the condition's type: an
	/// if/else for kind 0, a string-to-index switch for kind 3, and a direct switch for kinds 1 and
	/// 4. The closing brace after the switch is shared by every kind.
	/// </summary>
	public virtual void M_gen_case(AL4.Ref_obj X_Sw)
	{
		/* standard code */
		string s="";
		string t="";
		 // Holds a hard reference to the branch being emitted in the string loop; it starts at the
		 // none object so the finally can always release it.
		 AL4.Ref_obj m1________ = C_Statement.NoneObj_C_Statement.hard_link;/* end */
		 try {/* standard code */
		// With no condition the branches are handed to M_gen_sequential_case from index 0, and
		// none of the switch logic below runs.
		if (AL4.AL4_system.Is_none(((C_Case)X_Sw.Obj).F_Condition))/* else */
		{
			THIS.Do.M_gen_sequential_case(X_Sw,0);/*else*/
			return;
		}/* end */
		/* else *//* line 1392 */switch ( ((C_Type)((C_Expr)((C_Case)X_Sw.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind ) { /* line 1394 */
		// Kind 0 emits "if (cond) {" with brackets stripped by M_remove_br. Block 0 becomes the
		// true body and the last block becomes the else body only if its F_Work is 9.
		case /* line 1398 */0:
		/* *//* line 1404 */s=C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Case)(X_Sw.Obj)).F_Condition));
		/* *//* line 1406 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(
											((C_Generator)(THIS.hard_link.Obj)).F_spaces+"if ("+s+") {");

		// When block 0 is itself the else branch, the if body stays empty and the same block is
		// emitted after "} else {" by the test below.
		if (((C_Statement)((C_Case)X_Sw.Obj).F_Block_.get_obj(0).Obj).F_Work!=9) // skip case for else (work=9)
		{
			// added code for CPU profiler ID=1400971047
			if (AL4.AL4_system.Single_symbol(((C_Generator)(THIS.hard_link.Obj)).F_use_profiler, 0).Length > 0 
                                       && "BA".IndexOf(AL4.AL4_system.Single_symbol(((C_Generator)(THIS.hard_link.Obj)).F_use_profiler, 0)) >= 0
                                       && (!((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Final))
			{string tmp1974402212=((C_Generator)(THIS.hard_link.Obj)).F_spaces; try {
				((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=((C_Generator)(THIS.hard_link.Obj)).F_spaces+"  /**/";
				t=THIS.Do.M_make_cnt(((C_Statement)((C_Case)X_Sw.Obj).F_Block_.get_obj(0).Obj).F_Line);
			} finally { ((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=tmp1974402212; }}
			// Emitted at the unchanged F_spaces. A non-empty t names a counter pair, so an inc_cnt
			// call on CNT_t and CNT1_t is appended after the branch body.
			THIS.Do.M_generate_block(((C_Statement)((C_Case)(X_Sw.Obj)).F_Block_.get_obj(0).Obj).F_Block_);
				if (!"".Equals(t)) {/* *//* replaced:142:149, source: 143:150 */
					((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"  AL4_system.inc_cnt(ref CNT_"+t+", ref CNT1_"+t+");"));
				}
		}

		// Reads the last block, so with one block that has F_Work 9 that block produces both the
		// empty if body and the else body.
		if (((C_Statement)((C_Case)X_Sw.Obj).F_Block_.get_obj(((C_Case)X_Sw.Obj).F_Block_.Count-1).Obj).F_Work==9) {
			((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"} else {"));
			// Clears the counter name left from the first branch; without this, a disabled
			// profiler check would still emit an inc_cnt for the else body.
			t="";
			// added code for CPU profiler ID=1949819326
			if (AL4.AL4_system.Single_symbol(((C_Generator)(THIS.hard_link.Obj)).F_use_profiler, 0).Length > 0 
                                       && "BA".IndexOf(AL4.AL4_system.Single_symbol(((C_Generator)(THIS.hard_link.Obj)).F_use_profiler, 0)) >= 0
                                       && (!((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Final))
			{string tmp292684845=((C_Generator)(THIS.hard_link.Obj)).F_spaces; try {
				((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=((C_Generator)(THIS.hard_link.Obj)).F_spaces+"  /**/";
				t=THIS.Do.M_make_cnt(((C_Statement)((C_Case)X_Sw.Obj).F_Block_.get_obj(((C_Case)X_Sw.Obj).F_Block_.Count-1).Obj).F_Line);
			} finally { ((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=tmp292684845; }}
				THIS.Do.M_generate_block(((C_Statement)((C_Case)(X_Sw.Obj)).F_Block_.get_obj(((C_Case)X_Sw.Obj).F_Block_.Count-1).Obj).F_Block_);
				if (!"".Equals(t)){/* *//* replaced:156:163, source: 157:164 */
					((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"  AL4_system.inc_cnt(ref CNT_"+t+", ref CNT1_"+t+");"));
				}
		}

		// The "}" emitted after the switch closes the if or else opened here.
		break;
		// Kind 3 builds a unique suffix from the case's line, the running F_case_count and the
		// inline index. Example: F_Line 120 and F_case_count 4 give "120_4", or "120_4_2" when
		// F_Inline_index "2" passes M_has_digits. The emitted variables are then tmp120_4_2 and
		// str120_4_2.
		case /* line 1410 */3: /* inline switch (string value) */
		/* *//* line 1419 */s=((((AL4.AL4_system.Str(((C_Case)(X_Sw.Obj)).F_Line)+"_")+AL4.AL4_system.Str(((C_Generator)(THIS.hard_link.Obj)).F_case_count))));
		/* *//* line 1423 */((C_Generator)(THIS.hard_link.Obj.write)).F_case_count=((((C_Generator)(THIS.hard_link.Obj)).F_case_count+1));
		/* *//* line 1424 */if (C_Generator.M_has_digits(((C_Case)(X_Sw.Obj)).F_Inline_index)) {/* *//* line 1425 */s=((((s+"_")+((C_Case)(X_Sw.Obj)).F_Inline_index)));}
		/* *//* line 1427 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"int tmp")+s)+" = -1;"));
		/* *//* line 1429 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"string str")+s)+"="));
		/* *//* line 1431 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,(((((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+THIS.Do.M_gen_expr(((C_Case)(X_Sw.Obj)).F_Condition))+";")))));
		/* *//* line 1433 */THIS.Do.M_gen_calc_str_index(X_Sw,s);
		/* *//* line 1435 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"switch (tmp")+s)+") {"));
		/* *//* line 1449 */{/* *//* line 1451 */ int l1________ = ((C_Case)(X_Sw.Obj)).F_Block_.Count;for (int i=0; i<l1________; i++)/* *//* line 1453 */{
			/* *//* line 1455 */ AL4.AL4_object.Object_assign_hard( ref m1________,((C_Case)(X_Sw.Obj)).F_Block_.get_obj(i).Obj);AL4.AL4_system.global_activity_counter--; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();/* *//* line 1456 */if (((C_Statement)m1________.Obj).F_Work!=9) {/* *//* line 1457 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((((C_Generator)(THIS.hard_link.Obj)).F_spaces+C_Generator.M_sp(4))+"case ")+AL4.AL4_system.Str(i))+":"));} else {/* *//* line 1459 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+C_Generator.M_sp(4))+"default:"));}

			// Each branch body sits eight spaces deeper than its case label, and the finally
			// restores F_spaces even if generation fails.
			string tmp1645357898=((C_Generator)(THIS.hard_link.Obj)).F_spaces; try {
			((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=((C_Generator)(THIS.hard_link.Obj)).F_spaces+C_Generator.M_sp(8);
			// Reset per branch so a counter name from an earlier branch never produces an inc_cnt
			// here.
			t="";
			// added code for CPU profiler ID=1000977549
			if (AL4.AL4_system.Single_symbol(((C_Generator)(THIS.hard_link.Obj)).F_use_profiler, 0).Length > 0
                                       && "BA".IndexOf(AL4.AL4_system.Single_symbol(((C_Generator)(THIS.hard_link.Obj)).F_use_profiler, 0)) >= 0
                                       && (!((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Final))
			{string tmp1661726900=((C_Generator)(THIS.hard_link.Obj)).F_spaces; try {
				((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=((C_Generator)(THIS.hard_link.Obj)).F_spaces+"  /**/";
				t=THIS.Do.M_make_cnt(((C_Statement)m1________.Obj).F_Line);
			} finally { ((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=tmp1661726900; }}
				// Labels use the loop index i, the same index M_gen_calc_str_index stores in tmp.
				// A tmp still at -1 matches no "case i:" and goes to default when an F_Work 9
				// branch exists.
				THIS.Do.M_generate_block((((C_Statement)(m1________.Obj)).F_Block_));
				if (!"".Equals(t)) {
					((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"  AL4_system.inc_cnt(ref CNT_"+t)+", ref CNT1_"+t+");"));
					((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1, ((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+"");
				}
			// C# forbids falling through to the next case section, so break is appended unless the
			// branch's last statement already jumps out.
			if (!((C_Statement)((C_Statement)m1________.Obj).F_Block_.get_obj(((C_Statement)m1________.Obj).F_Block_.Count-1).Obj).Do.M_Is_jump()) {/* *//* line 1484 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"break;"));}
			} finally { ((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=tmp1645357898; }}
		}/*end {}*/
		break;
		// Kinds 1 and 4 switch on the generated condition expression directly.
		// M_gen_switch_int_enum_cases writes the case sections, and the shared "}" closes the
		// switch.
		case /* line 1494 */1: case 4:

		/* replaced:196:227, source: 197:230 */
		((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((C_Generator)(THIS.hard_link.Obj)).F_spaces+"switch (");
		((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,(((((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+THIS.Do.M_gen_expr(((C_Case)(X_Sw.Obj)).F_Condition))+") {")))));
		THIS.Do.M_gen_switch_int_enum_cases(X_Sw);
		break;
		// Kinds 5 and 6 emit no opening line, but the shared closing "}" after the switch is still
		// appended.
		case /* line 1496 */5: /*skip*/break;
		case /* line 1497 */6: /*skip*/break;
		}
		/* *//* line 1501 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"}"));
		/* standard code */
		}catch ( System.OutOfMemoryException _ex_) { AL4.AL4_system.Any_exception(_ex_); 

		// Outside nested recursion the exception is swallowed after reporting and the method
		// returns with F_o partly written.
		if (AL4.AL4_system.Recursion_counter>1) throw;
		return;} finally { m1________.Ref_dec_hard(); }
		
	}
	/// <summary>
	/// Wraps a block in a numbered limit. It emits "int limit_stN =
	/// AL4_system.limit_by_&lt;kind&gt;(cond[, unit]);" followed by an inner try with a catch for
	/// E_Limit_exceeded. The catch rethrows unless eL.id equals limit_stN, so an exceeded outer
	/// limit passes through inner ones. An outer finally calls dismiss_limit(limit_stN).
	/// </summary>
	public virtual void M_gen_limit(AL4.Ref_obj X_Lim)
	{
		/* standard code */
		string s="";
		// F_total_lim is bumped before use, so the first limit is limit_st1 and each later one
		// gets a fresh name within the generator.
		try {
		/* *//* line 1511 */((C_Generator)(THIS.hard_link.Obj.write)).F_total_lim=(((C_Generator)(THIS.hard_link.Obj)).F_total_lim+1);
		/* *//* line 1512 */s="limit_st"+AL4.AL4_system.Str(((C_Generator)(THIS.hard_link.Obj)).F_total_lim);
		/* *//* line 1514 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((C_Generator)(THIS.hard_link.Obj)).F_spaces+"int "+s+" = AL4_system.limit_by_");
		// F_By_what 0, 1 and 2 select limit_by_time, limit_by_func and limit_by_loop, each text
		// appended to the line just added.
		switch ( ((C_Limit)(X_Lim.Obj)).F_By_what ) { 
		case /* line 1516 */0: 
		((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,(((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+"time"))));break;
		case /* line 1517 */1:
		((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,(((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+"func"))));break;
		case /* line 1518 */2: 
		((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,(((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+"loop"))));break;
		}
		/* *//* line 1520 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,(((((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+"(")+THIS.Do.M_gen_expr(((C_Limit)(X_Lim.Obj)).F_Condition))))));
		/* *//* line 1531 */if (((C_Limit)(X_Lim.Obj)).F_By_what==0) {/* *//* line 1533 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+", ")));
			// Only time limits take a second argument: F_Units 0 to 4 is written as that digit.
			// Example: time limit 3, unit 1 gives "int limit_st3 =
			// AL4_system.limit_by_time(<cond>, 1);".
			switch ( ((C_Limit)(X_Lim.Obj)).F_Units ) { 
			case /* line 1535 */0: 
			((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,(((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+"0"))));break;
			case /* line 1536 */1: 
			((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,(((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+"1"))));break;
			case /* line 1537 */2:
			((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,(((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+"2"))));break;
			case /* line 1538 */3: 
			((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,(((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+"3"))));break;
			case /* line 1539 */4: 
			((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,(((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+"4"))));break;
			}
		}
		/* *//* line 1543 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,((((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1)+");")));
		/* *//* line 1545 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"try {")));
		/* *//* line 1547 */string tmp40812577=((C_Generator)(THIS.hard_link.Obj)).F_spaces; try {
		((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=((C_Generator)(THIS.hard_link.Obj)).F_spaces+'\t';
		/* *//* line 1549 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"try {")));
		/* *//* line 1551 */string tmp808774509=((C_Generator)(THIS.hard_link.Obj)).F_spaces; try {
			((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=((C_Generator)(THIS.hard_link.Obj)).F_spaces+'\t';
			/* *//* line 1552 */THIS.Do.M_generate_block(((C_Limit)(X_Lim.Obj)).F_Block_);

		} finally { ((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=tmp808774509; }

		/* *//* line 1554 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"}")));
		/* *//* line 1556 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"catch(E_Limit_exceeded eL) { ")));
		/* *//* line 1557 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((((C_Generator)(THIS.hard_link.Obj)).F_spaces+'\t')+"if (eL.id != "+s+")")));
		/* *//* line 1558 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((((C_Generator)(THIS.hard_link.Obj)).F_spaces+'\t'+'\t')+"throw;")));

		/* *//* line 1560 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"}")));

		} finally { ((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=tmp40812577; }

		/* *//* line 1562 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"}")));
		/* *//* line 1564 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"finally {")));
		/* *//* line 1572 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((((C_Generator)(THIS.hard_link.Obj)).F_spaces+'\t')+"AL4_system.dismiss_limit("+s+");")));
		/* *//* line 1573 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"}")));
		/* standard code */
		}
		catch ( System.OutOfMemoryException _ex_) { AL4.AL4_system.Any_exception(_ex_); 

		// When the exception is swallowed, any F_spaces change has already been undone by the
		// inner finally blocks.
		if (AL4.AL4_system.Recursion_counter>1) throw;}
	}
	/// <summary>
	/// Emits a local block. The four flags are cleared first and F_o.Count is remembered. If
	/// M_init_local_vars appends any line, the body is wrapped in try/finally with
	/// M_dispose_local_vars in the finally; otherwise the body is emitted alone, still indented one
	/// tab.
	/// </summary>
	public virtual void M_gen_local(AL4.Ref_obj X_Loc)
	{
		/* standard code */
		int i=0;
		// True only when M_init_local_vars appended at least one line to F_o, which is what
		// decides whether the try/finally wrapper exists.
		bool b=false;
		try {
		/* *//* line 1580 */((C_Generator)(THIS.hard_link.Obj.write)).F_object_var=false;
		/* *//* line 1581 */((C_Generator)(THIS.hard_link.Obj.write)).F_dynamic_arr=false;
		/* *//* line 1582 */((C_Generator)(THIS.hard_link.Obj.write)).F_fixed_arr=false;
		/* *//* line 1583 */((C_Generator)(THIS.hard_link.Obj.write)).F_list_temps_released=false;
		/* *//* line 1587 */i=((C_Generator)(THIS.hard_link.Obj)).F_o.Count;
		/* *//* line 1588 */THIS.Do.M_init_local_vars(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_fun,X_Loc);
		/* *//* line 1590 */b=(i<((C_Generator)(THIS.hard_link.Obj)).F_o.Count);
		/* *//* line 1592 */if (b) {/* *//* line 1593 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"try {")));}
		// The body is indented one tab whether or not a try was opened, and F_spaces is restored
		// before the closing lines are written.
		string tmp550337623=((C_Generator)(THIS.hard_link.Obj)).F_spaces; try {
			((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=((C_Generator)(THIS.hard_link.Obj)).F_spaces+'\t';
			/* *//* line 1595 */THIS.Do.M_generate_block(((C_Local)(X_Loc.Obj)).F_Block_);

		} finally { ((C_Generator)(THIS.hard_link.Obj.write)).F_spaces=tmp550337623; }

		/* *//* line 1597 */if (b) {
			/* *//* line 1599 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"}")));
			/* *//* line 1601 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"finally {")));
			/* *//* line 1606 */THIS.Do.M_dispose_local_vars(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_fun,X_Loc);
			/* *//* line 1609 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"}")));
		}
		/* standard code */
		}catch ( System.OutOfMemoryException _ex_) { AL4.AL4_system.Any_exception(_ex_); 

		if (AL4.AL4_system.Recursion_counter>1) throw;}
	}
	/// <summary>
	/// Emits a switch on the first char of strX_T that sets tmpX_T to a branch index. ss2 gathers
	/// every value's F_Str_c and ss1 the index of the branch it belongs to. Example: values "ab" in
	/// branch 0, "c" in branch 1 and "ax" in branch 2. Branch 0 gets one case label from
	/// M_as_char("ab"), where "ab" sets 0 and an else-if on "ax" sets 2. Branch 1 gets its own
	/// label for "c" → 1, and "ax" gets no label because its ss1 entry was set to -1.
	/// </summary>
	public virtual void M_gen_calc_str_index(AL4.Ref_obj X_Sw,string X_T)
	{
		/* standard code */
		AL4.DynAStr ss2=new AL4.DynAStr();
		// Parallel to ss2: entry k is the branch index for value k, or -1 once that value has been
		// folded into an earlier label.
		AL4.DynAInt ss1=new AL4.DynAInt();
		string s="";
		int k1508=0;
		 AL4.Ref_obj m2________ = C_Statement.NoneObj_C_Statement.hard_link;/* end */
		 AL4.Ref_obj x2________ = C_Var.NoneObj_C_Var.hard_link;/* end */
		 // Appending (char)0 before taking [0] makes an empty string readable at index 0, where it
		 // yields '\0'. That is why the NUL value's test also accepts "".
		 try {/* standard code */
		/* *//* line 1613 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add((((((C_Generator)(THIS.hard_link.Obj)).F_spaces+"switch ((str")+X_T+" + (char)0)[0]) {")));
		/* *//* line 1615 */ss2.Delete_range(0,int.MaxValue); 
		// Both lists are emptied before filling and cleared again in the finally.
		ss1.Delete_range(0,int.MaxValue); 
		/* *//* line 1619 */{/* *//* line 1621 */ int l2________ = ((C_Case)(X_Sw.Obj)).F_Block_.Count;for (int i=0; i<l2________; i++)/* *//* line 1623 */{
			/* *//* line 1625 */ AL4.AL4_object.Object_assign_hard( ref m2________,((C_Case)(X_Sw.Obj)).F_Block_.get_obj(i).Obj);AL4.AL4_system.global_activity_counter--; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();/* *//* line 1627 */{/* *//* line 1629 */ int l3________ = ((C_Case)(AL4.AL4_system.As_obj(m2________,C_Case.NoneObj_C_Case.hard_link).Obj)).F_Values.Count;for (int j=0; j<l3________; j++)/* *//* line 1631 */{
				/* *//* line 1633 */ AL4.AL4_object.Object_assign_hard( ref x2________,((C_Case)(AL4.AL4_system.As_obj(m2________,C_Case.NoneObj_C_Case.hard_link).Obj)).F_Values.get_obj(j).Obj);AL4.AL4_system.global_activity_counter--; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();/* *//* line 1634 */ss2.Add(((C_Var)x2________.Obj).F_Str_c);/* *//* line 1635 */ss1.Add(i);
			}/*end {}*/}
		}/*end {}*/}
		/* *//* line 1639 */for (int l4________=ss2.Count, i=0; i<l4________; i++) { s=ss2.get_str(i);  AL4.AL4_system.global_activity_counter--; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();/* *//* line 1641 */if (ss1.get_int(i)>=0)/* *//* line 1643 */{
			/* *//* line 1647 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((C_Generator)(THIS.hard_link.Obj)).F_spaces+"case "+C_Generator.M_as_char(s)+": // case "+AL4.AL4_system.Str(((C_Generator)(THIS.hard_link.Obj)).F_total_case));/* *//* line 1648 */((C_Generator)(THIS.hard_link.Obj.write)).F_total_case=((((C_Generator)(THIS.hard_link.Obj)).F_total_case+1));
			/* *//* line 1650 */if (!(('\0'+"").Equals(s)))/* *//* line 1653 */{/* *//* line 1654 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((C_Generator)(THIS.hard_link.Obj)).F_spaces+C_Generator.M_sp(4)+"if (str"+X_T+" == "+C_Generator.M_remove_br(C_Generator.M_as_str(s))+") tmp"+X_T+" = "+AL4.AL4_system.Str(ss1.get_int(i))+";");}
			/* *//* line 1656 */else/* *//* line 1659 */{/* *//* line 1660 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((C_Generator)(THIS.hard_link.Obj)).F_spaces+C_Generator.M_sp(4)+"if (str"+X_T+" == "+'"'+"\\0"+'"'+" || str"+X_T+" == "+'"'+'"'+") tmp"+X_T+" = "+AL4.AL4_system.Str(ss1.get_int(i))+";");}
			/* *//* line 1664 */{/* *//* line 1666 */ int l5________ = (i+1),   _to_1508=(ss2.Count-1)+1;for (int j=l5________; j<_to_1508; j++)/* *//* line 1668 */{ AL4.AL4_system.global_activity_counter--; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();/* *//* line 1670 */if (AL4.AL4_system.Single_symbol(ss2.get_str(j),0).Equals(AL4.AL4_system.Single_symbol(s,0)))/* *//* line 1672 */{/* *//* line 1673 */ k1508=j;/* *//* line 1674 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((C_Generator)(THIS.hard_link.Obj)).F_spaces+C_Generator.M_sp(4)+"else if (str"+X_T+" == "+C_Generator.M_as_str(ss2.get_str(j))+") tmp"+X_T+" = "+AL4.AL4_system.Str(ss1.get_int(k1508))+";");/* *//* line 1675 */ss1.set_int(k1508,-1);
			}}
			}/*end {}*/
			/* *//* line 1677 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((C_Generator)(THIS.hard_link.Obj)).F_spaces+C_Generator.M_sp(4)+"break;");
		}}
		/* *//* line 1681 */((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(((C_Generator)(THIS.hard_link.Obj)).F_spaces+"}");
		/* standard code */
		}catch ( System.OutOfMemoryException _ex_) { AL4.AL4_system.Any_exception(_ex_); 

		// On a swallowed exception the switch may be left unclosed in F_o; the finally still
		// clears both lists.
		if (AL4.AL4_system.Recursion_counter>1) throw;
		return;} finally { ss2.Clear();
		ss1.Clear();

		// Drops the hard references taken by Object_assign_hard for the last branch and value
		// visited.
		m2________.Ref_dec_hard(); x2________.Ref_dec_hard(); }
		
	}
}/* class Methods_C_Generator */
} /* end of namespace AL4_project */
