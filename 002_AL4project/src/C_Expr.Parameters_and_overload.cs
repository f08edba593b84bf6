/*
 * Static helpers of the expression class used while parsing calls and member chains. They format
 * parameter and type lists, check actual arguments against formal parameters, choose a matching
 * overload, wrap some expressions in a clone call, compare indexing type lists, and build
 * enum-item and negated chain expressions. M_check_actual_parameters calls
 * M_find_matching_overloaded first. That call may replace the called function on the expression
 * and in the current function's call list, and the arguments are then checked against the chosen
 * function. Object locals start as a None object's hard link and are released in finally blocks;
 * loops decrement the shared activity counter and call check_long_operation once it drops below
 * zero.
 */
using AL4;
using System;

namespace AL4_project
{
public partial class C_Expr : AL4_object
{

/// <summary>
/// Builds a comma-separated list of the first name of each parameter's type, in parameter order.
/// For example, parameters typed int and string give "int, string", and a function with no
/// parameters gives an empty string. X_F must hold a C_Fun.
/// </summary>
public static string M_param_types(Ref_obj X_F)
{
    string result = "";

    Ref_obj _V = C_Var.NoneObj_C_Var.hard_link;
    try {

    int Local_2197547364 = ((C_Fun)X_F.Obj).F_Param.Count;
    for (int i = 0; i < Local_2197547364; i++)
    {
        Object_assign_hard(ref _V, ((C_Fun)X_F.Obj).F_Param.get_obj(i).Obj);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
        // The separator is added only once result is non-empty, so the list never starts with a
        // comma.
        if ( ! ("").Equals(result) )
        {
            result += ", ";
        };
        result += ((C_Type)((C_Var)_V.Obj).F_Type_.Obj).F_Names.get_str(0);
    };
    // function block
    return result;
    } finally {_V.Ref_dec_hard();}// of try
}                              

/// <summary>
/// Returns an empty string whatever X_S holds, so any text passed through it adds nothing to the
/// message it is joined into.
/// </summary>
public static string M_debug(string X_S)
{
    string result = "";
    // function block
    return result;
}                              

/// <summary>
/// Acts only on an expression whose type kind is 6, and leaves calls to system functions 31 or 32
/// alone. If the parser's clone-by-default flag is set, the expression is rewritten in place into a
/// call of the compiler's clone system function, whose single item is a copy of the original.
/// Otherwise operations 2, 3 and 8 and variables whose name starts with "_" pass, and anything else
/// is reported through M_Err.
/// </summary>
public static void M_Check_structure_clone_dismiss(Ref_obj X_E, Ref_obj X_Parse)
{
    Ref_obj _New = NoneObj_C_Expr.hard_link;
    Ref_obj _A_item = NoneObj_C_Expr.hard_link;
    try {
    
    if (((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind != 6)
    {
        // template return
        return ;
    };

    if (((C_Expr)X_E.Obj).F_Operation == 4)
    {
        byte[] VA_2197547380 = new byte [2]; VA_2197547380[0] = 31; VA_2197547380[1] = 32;
        if (AL4_system.ArrayContains(VA_2197547380, ((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_System_fun))
        {
            // template return
            return ;
        }
    };

    if (((C_Parser)X_Parse.Obj).F_Clone_by_default)
    {
        // The copy is created owned by X_E and takes over X_E's operation, sign, arguments, type,
        // function and items before X_E itself is changed.
        Object_assign_hard(ref _New, New().Owned_by(X_E).Obj);
        ((C_Expr)_New.Obj.write).F_Operation = ((C_Expr)X_E.Obj).F_Operation;
        ((C_Expr)_New.Obj.write).F_Sign = ((C_Expr)X_E.Obj).F_Sign;
        Object_assign_weak(ref ((C_Expr)_New.Obj.write).F_Arg1_, ((C_Expr)X_E.Obj).F_Arg1_.Obj);
        Object_assign_weak(ref ((C_Expr)_New.Obj.write).F_Arg2_, ((C_Expr)X_E.Obj).F_Arg2_.Obj);
        Object_assign_weak(ref ((C_Expr)_New.Obj.write).F_Arg3_, ((C_Expr)X_E.Obj).F_Arg3_.Obj);
        Object_assign_weak(ref ((C_Expr)_New.Obj.write).F_This_, ((C_Expr)X_E.Obj).F_This_.Obj);
        Object_assign_weak(ref ((C_Expr)_New.Obj.write).F_Type_obj_, ((C_Expr)X_E.Obj).Do.M_Type_expr().Obj);
        ((C_Expr)_New.Obj).F_Type_obj_.Ref_dec_weak();
        Object_assign_hard(ref ((C_Expr)_New.Obj.write).F_Var_arg, ((C_Expr)X_E.Obj).F_Var_arg.Obj);
        Object_assign_weak(ref ((C_Expr)_New.Obj.write).F_Fun_, ((C_Expr)X_E.Obj).F_Fun_.Obj);
        int Local_2197547380 = ((C_Expr)X_E.Obj).F_Items_.Count;
        for (int i = 0; i < Local_2197547380; i++)
        {
            Object_assign_hard(ref _A_item, ((C_Expr)X_E.Obj).F_Items_.get_obj(i).Obj);
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
            ((C_Expr)_New.Obj.write).F_Items_.Add(_A_item);
        };
        ((C_Expr)X_E.Obj.write).F_Operation = 4;
        // X_E now takes operation 4, the clone system function, the copy's type and the copy as
        // its only item. The items were already added to the copy above, so clearing them from X_E
        // loses nothing.
        Object_assign_weak(ref ((C_Expr)X_E.Obj.write).F_Fun_, ((C_Compiler)AL4_system.As_obj(((C_Parser)X_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_SYSFUN_Clone.Obj);
        Object_assign_weak(ref ((C_Expr)X_E.Obj.write).F_Type_obj_, ((C_Expr)_New.Obj).F_Type_obj_.Obj);
        ((C_Expr)X_E.Obj).F_Items_.Clear();
        ((C_Expr)X_E.Obj.write).F_Items_.Add(_New);
        // template return
        return ;
    };

    byte[] VA_2197547508 = new byte [2]; VA_2197547508[0] = 2; VA_2197547508[1] = 3;
    if (AL4_system.ArrayContains(VA_2197547508, ((C_Expr)X_E.Obj).F_Operation))
    {
        // template return
        return ;
    };

    if (((C_Expr)X_E.Obj).F_Operation == 8)
    {
        // template return
        return ;
    };

    // Only the first character of the variable's first name is tested; a name beginning with "_"
    // is exempt from the error.
    if ( ("_").Equals(AL4_system.Single_symbol(((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Names.get_str(0), 0)) )
    {
        // template return
        return ;
    };

    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[95+First_localize_item_C_Expr] + M_debug(" [2] " + "operation=" + Names_E_operation[((C_Expr)X_E.Obj).F_Operation] + " var=" + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Whole_name()));
    }
    catch (System.OutOfMemoryException Func_exc_2197547652)
    {
        // An out-of-memory failure is passed to Any_exception and rethrown only when
        // Recursion_counter exceeds 1; otherwise the method just returns.
        AL4_system.Any_exception(Func_exc_2197547652);
        if (AL4_system.Recursion_counter > 1) throw;
    } finally {_New.Ref_dec_hard();_A_item.Ref_dec_hard();}// of try
}                              

/// <summary>
/// Checks each actual argument in X_Op's items against the formal parameter at the same index of
/// the called function, after overload resolution. X_Pos holds each argument's source position,
/// indexed like the items, so errors point at the offending argument.
/// </summary>
public static void M_check_actual_parameters(Ref_obj X_Op, Ref_obj X_Parse, ArrayInt X_Pos)
{
    string _Fun_name = "";
    Ref_obj _A_item = NoneObj_C_Expr.hard_link;
    Ref_obj _Fun_param = C_Var.NoneObj_C_Var.hard_link;
    Ref_obj _Var_expr = NoneObj_C_Expr.hard_link;
    long _Old = 0;
    try {
    

    if (((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Overloaded_.Count > 0)
    {
        M_find_matching_overloaded(X_Op, X_Parse);
    };

    // Tested again because M_find_matching_overloaded may have replaced F_Fun_. A function that
    // still has overloads here is reported as ambiguous, naming its class and the function joined
    // by a dot.
    if (((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Overloaded_.Count > 0)
    {
        _Fun_name = ((C_Type)((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).Do.M_Class().Obj).Do.M_Whole_name();
        _Fun_name = _Fun_name + "." + ((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).Do.M_Whole_name();
        ((C_Parser)X_Parse.Obj).Do.M_Err("Ambiguous overloaded function call: " + _Fun_name);
    };

    int Local_2197547748 = ((C_Expr)X_Op.Obj).F_Items_.Count;
    for (int i = 0; i < Local_2197547748; i++)
    {
        Object_assign_hard(ref _A_item, ((C_Expr)X_Op.Obj).F_Items_.get_obj(i).Obj);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
        // The parser position is moved to the argument's position for the checks, and the finally
        // block restores it even if a check throws.
        _Old = ((C_Parser)X_Parse.Obj).F_Pos;
        try {
        ((C_Parser)X_Parse.Obj.write).F_Pos = X_Pos.get_int(i);
        Object_assign_hard(ref _Fun_param, ((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Param.get_obj(i).Obj);
        // A temporary operation-5 expression wrapping the formal parameter serves as an assignment
        // target, so the argument is checked as if it were assigned to the parameter.
        Object_assign_hard(ref _Var_expr, New().Obj);
        ((C_Expr)_Var_expr.Obj.write).F_Operation = 5;
        Object_assign_hard(ref ((C_Expr)_Var_expr.Obj.write).F_Var_arg, _Fun_param.Obj);
        ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Assign_check_compat(_Var_expr, _A_item);
        // Array-ness must match on both sides. In addition, a fixed actual array cannot be passed
        // to an array parameter that is not fixed.
        if (((C_Expr)_A_item.Obj).Do.M_Is_array() != ((C_Var)_Fun_param.Obj).F_Is_array)
        {
            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[96+First_localize_item_C_Expr] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
        };
        if (( ((C_Var)_Fun_param.Obj).F_Is_array && !((C_Var)_Fun_param.Obj).F_Is_fixed ) && ((C_Expr)_A_item.Obj).Do.M_Is_fixed())
        {
            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[97+First_localize_item_C_Expr] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
        }
        } finally {((C_Parser)X_Parse.Obj.write).F_Pos = _Old;}// of try
    }
    // function block
    } finally {_A_item.Ref_dec_hard();_Fun_param.Ref_dec_hard();_Var_expr.Ref_dec_hard();}// of try
}                              

/// <summary>
/// Tries the overloads of X_Op's function in list order and takes the first one whose formal
/// parameters are all compatible with the arguments at the same indexes. On success it swaps the
/// chosen function in for the original, both in the current function's call list and on X_Op, and
/// returns it. If none matches, it reports an error with the function's first name and returns the
/// None function.
/// </summary>
public static Ref_obj M_find_matching_overloaded(Ref_obj X_Op, Ref_obj X_Parse)
{
    Ref_obj result = C_Fun.NoneObj_C_Fun.hard_link;
    Ref_obj _Fun_curr = C_Fun.NoneObj_C_Fun.hard_link;
    Ref_obj _Fun_param = C_Var.NoneObj_C_Var.hard_link;
    Ref_obj _Var_expr = NoneObj_C_Expr.hard_link;
    Ref_obj _Bf = C_Fun.NoneObj_C_Fun.hard_link;
    bool _Matches = false;
    try {
    

    int Local_2197547836 = ((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Overloaded_.Count;
    for (int j = 0; j < Local_2197547836; j++)
    {
        Object_assign_hard(ref _Fun_curr, ((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Overloaded_.get_obj(j).Obj);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();

        // _Matches starts true for each candidate, and the parameter loop stops at the first
        // incompatible argument, so a candidate with no parameters matches at once.
        _Matches = true;
        int Local_2197547852 = ((C_Fun)_Fun_curr.Obj).F_Param.Count;
        for (int i = 0; i < Local_2197547852; i++)
        {
            Object_assign_hard(ref _Fun_param, ((C_Fun)_Fun_curr.Obj).F_Param.get_obj(i).Obj);
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
            Object_assign_hard(ref _Var_expr, New().Obj);
            ((C_Expr)_Var_expr.Obj.write).F_Operation = 5;
            Object_assign_hard(ref ((C_Expr)_Var_expr.Obj.write).F_Var_arg, _Fun_param.Obj);
            if ( ! ((C_Fun)_Fun_curr.Obj).Do.M_Check_compat(_Var_expr, ((C_Expr)X_Op.Obj).F_Items_.get_obj(i)) )
            {
                _Matches = false;
                break;
            };
        };
        if ( ! _Matches )
        {
            continue;
        };

        // The call list is updated before F_Fun_ is reassigned, because Remove is given X_Op's
        // current F_Fun_ reference.
        Object_assign_hard(ref _Bf, ((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
        ((C_Fun)_Bf.Obj).F_Call_functions_.Remove(((C_Expr)X_Op.Obj).F_Fun_);
        ((C_Fun)_Bf.Obj.write).F_Call_functions_.Add(_Fun_curr);
        Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Fun_, _Fun_curr.Obj);
        Object_assign_hard(ref result, _Fun_curr.Obj);
        // template return
        return result;
    };

    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[98+First_localize_item_C_Expr] + ": " + ((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Names.get_str(0));
    // function block
    return result;
    }
    catch (System.OutOfMemoryException Func_exc_2197547844)
    {
        AL4_system.Any_exception(Func_exc_2197547844);
        if (AL4_system.Recursion_counter > 1) throw;
    } finally {_Fun_curr.Ref_dec_hard();_Fun_param.Ref_dec_hard();_Var_expr.Ref_dec_hard();_Bf.Ref_dec_hard();}// of try
    // Reached only after a caught out-of-memory failure that was not rethrown.
    return C_Fun.NoneObj_C_Fun.hard_link;
}                              

/// <summary>
/// Looks X_Name up among the enum items of type X_E. If it is found, returns a new operation-11
/// expression whose variable argument is that item; otherwise returns the None expression.
/// </summary>
public static Ref_obj M_search_enum_item(string X_Name, Ref_obj X_E)
{
    Ref_obj result = NoneObj_C_Expr.hard_link;
    Ref_obj _Ei = C_Var.NoneObj_C_Var.hard_link;
    try {
    
    Object_assign_hard(ref _Ei, ((C_Type)X_E.Obj).Do.M_Search_enum_item(X_Name).Obj);
    _Ei.Ref_dec_hard();
    if (( ! AL4_system.Is_none(_Ei) ))
    {
        Object_assign_hard(ref result, New().Obj);
        ((C_Expr)result.Obj.write).F_Operation = 11;
        Object_assign_hard(ref ((C_Expr)result.Obj.write).F_Var_arg, _Ei.Obj);
    };
    // function block
    return result;
    } finally {_Ei.Ref_dec_hard();}// of try
}                              

/// <summary>
/// Scans the current source line backwards, from the character just before F_Pos down to index 0.
/// Spaces and tabs set a flag, a double quote returns that flag, and any other character, or
/// reaching the start of the line, returns false. For example, a quote, two spaces, then the
/// position gives true; a quote directly before the position gives false.
/// </summary>
public static bool M_space_between_quote_and_dot(Ref_obj X_Parse)
{
    bool result = false;
    long _I = 0;
    bool _Space_found = false;
    try {
    

    // The bound is -1 so that the strict comparison still visits index 0.
    long Local_2197547940 = ((C_Parser)X_Parse.Obj).F_Pos - 1;
    long Local_2197547941 = 0;
    Local_2197547941--;
    _I = Local_2197547940;
    for (; _I>Local_2197547941; _I--)
    {
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
        // Swi_11 classifies the character as 0 for a blank, 1 for a quote or -1 for anything else.
        // The second switch maps these to keep scanning, return the flag, or return false.
        int Swi_11 = -1;
        string Swi_1 = AL4_system.Single_symbol(((C_Parser)X_Parse.Obj).F_Source.get_str((int)((C_Parser)X_Parse.Obj).F_Line), (int)_I);
        switch (Swi_1)
        {
        case " ":
            Swi_11=0;
            break;
        case "\t":
            Swi_11=0;
            break;
        case "\"":
            Swi_11=1;
            break;
        default:
            break;
        }

        int Case_2197547948 = Swi_11;
        switch (Case_2197547948)
        {
        case 0:
            _Space_found = true;
            break;
        case 1:
            result = _Space_found;
            // template return
            return result;
        default:
            // template return
            return result;
        }// of switch
    };
    // function block
    return result;
    } finally {;}// of try
}                              

/// <summary>
/// Compares two lists of indexing types by object identity and returns true when they count as
/// different. Without X_Exact, the lists are equal as soon as any X_I1 element also occurs in X_I2.
/// With X_Exact, matched X_I2 entries are marked, and the result is true if nothing matched or any
/// entry stays unmarked. For example, X_I1=[A,B] and X_I2=[A,C] give false when not exact, and true
/// when exact because C is unmarked.
/// </summary>
public static bool M_Indexings_different(ArrayObjHard X_I1, ArrayObjHard X_I2, bool X_Exact)
{
    bool result = false;
    DynABool _Used = new DynABool();
    Ref_obj _B1 = C_Type.NoneObj_C_Type.hard_link;
    bool _Found = false;
    Ref_obj _D1 = C_Type.NoneObj_C_Type.hard_link;
    Ref_obj _D2 = C_Type.NoneObj_C_Type.hard_link;
    long _I = 0;
    try {
    

    // _Used is emptied and then gets one false flag per X_I2 entry, parallel to X_I2 by index.
    _Used.Delete_range(0, 2147483647);
    int Local_2197548044 = X_I2.Count;
    for (int i = 0; i < Local_2197548044; i++)
    {
        Object_assign_hard(ref _B1, X_I2.get_obj(i).Obj);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
        _Used.Add(false);
    };
    _Found = false;
    int Local_2197548060 = X_I1.Count;
    for (int i = 0; i < Local_2197548060; i++)
    {
        Object_assign_hard(ref _D1, X_I1.get_obj(i).Obj);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();

        int Local_2197548068 = X_I2.Count;
        for (int j = 0; j < Local_2197548068; j++)
        {
            Object_assign_hard(ref _D2, X_I2.get_obj(j).Obj);
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
            // References are compared, not names, so two distinct type objects with equal names
            // never match.
            if ((Object)_D1.Obj == (Object)_D2.Obj)
            {
                _Used.set_bool(j, true);
                _Found = true;
                // In exact mode the inner loop stops at the first equal X_I2 entry, so each X_I1
                // element marks at most one position.
                if (X_Exact)
                {
                    break;
                };
                // template return
                return result;
            }
        };
    };
    if ( ! _Found )
    {
        result = true;
        // template return
        return result;
    };
    if ( ! X_Exact )
    {
        // template return
        return result;
    };
    long Local_2197548082 = 0;
    long Local_2197548083 = _Used.Count - 1;
    Local_2197548083++;
    _I = Local_2197548082;
    for (; _I<Local_2197548083; _I++)
    {
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
        if ( ! _Used.get_bool((int)_I) )
        {
            result = true;
            // template return
            return result;
        }
    };
    // function block
    return result;
    }
    catch (System.OutOfMemoryException Func_exc_2197548092)
    {
        AL4_system.Any_exception(Func_exc_2197548092);
        if (AL4_system.Recursion_counter > 1) throw;
    } finally {_Used.Clear();_B1.Ref_dec_hard();_D1.Ref_dec_hard();_D2.Ref_dec_hard();}// of try
    // Returned only after a caught out-of-memory failure that was not rethrown.
    return false;
}                              

/// <summary>
/// With at most one entry, returns the first name of the type at index 0. Otherwise it appends each
/// type's first name followed by a comma, cuts the text with Substring and wraps it in parentheses.
/// </summary>
public static string M_Names_types(ArrayObjHard X_T)
{
    string result = "";
    Ref_obj _T = C_Type.NoneObj_C_Type.hard_link;
    try {
    

    if (X_T.Count<=1)
    {
        result = ((C_Type)X_T.get_obj(0).Obj).F_Names.get_str(0);
        // template return
        return result;
    };
    int Local_2197548164 = X_T.Count;
    for (int i = 0; i < Local_2197548164; i++)
    {
        Object_assign_hard(ref _T, X_T.get_obj(i).Obj);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
        result = result + ((C_Type)_T.Obj).F_Names.get_str(0) + ",";
    };
    result = "(" + AL4_system.Substring(result, 0, result.Length - 1 - 1) + ")";
    // function block
    return result;
    }
    finally {_T.Ref_dec_hard();}// of try
}                              

/// <summary>
/// Parses what follows a value in a dot chain. Values whose type kind is neither 5 nor 6, or which
/// are arrays, go to M_chain_fun_of_val. Otherwise the dot is consumed, an optional "!" is read,
/// and M_chain_field_or_fun_1 parses the member. With "!", the result must be an operation 2, 3, 4,
/// 6 or 7 of type kind 0, and is wrapped in a new operation-14 expression that is also added to the
/// current function's F_All_expr.
/// </summary>
public static Ref_obj M_chain_field_or_fun(Ref_obj X_Value, Ref_obj X_Parse)
{
    Ref_obj result = NoneObj_C_Expr.hard_link;
    Ref_obj _Fun = C_Fun.NoneObj_C_Fun.hard_link;
    Ref_obj _Arg = NoneObj_C_Expr.hard_link;
    bool _Is_only_first_arg = false;
    long _Old1 = 0;
    long _Old2 = 0;
    bool _Not = false;
    Ref_obj _E = NoneObj_C_Expr.hard_link;
    Ref_obj _Ue = NoneObj_C_Expr.hard_link;
    try {
    

    Object_assign_hard(ref _Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj);
    Object_assign_hard(ref _Arg, X_Value.Obj);
    byte[] VA_2197548180 = new byte [2]; VA_2197548180[0] = 5; VA_2197548180[1] = 6;
    _Is_only_first_arg = ! AL4_system.ArrayContains(VA_2197548180, ((C_Type)((C_Expr)_Arg.Obj).Do.M_Type_expr().Obj).F_Kind);
    _Is_only_first_arg = _Is_only_first_arg || ((C_Expr)_Arg.Obj).Do.M_Is_array();
    if (_Is_only_first_arg)
    {
        Object_assign_hard(ref result, M_chain_fun_of_val(_Arg, X_Parse).Obj);
        result.Ref_dec_hard();
        // template return
        return result;
    };
    // _Old1 is the position before the dot and is passed to M_chain_field_or_fun_1; _Old2 is the
    // position just after the dot, where a rejected "!" is reported.
    _Old1 = ((C_Parser)X_Parse.Obj).F_Pos;
    ((C_Parser)X_Parse.Obj).Do.M_Wait(".");
    _Old2 = ((C_Parser)X_Parse.Obj).F_Pos;
    _Not = ((C_Parser)X_Parse.Obj).Do.M_Symbol("!");
    // F_Count_not is saved here and restored in the finally block, so it counts only the "!" of
    // this chain and whatever it parses. A "!" met while the count is already positive is reported
    // as an error.
    long Loc_63=((C_Fun)_Fun.Obj).F_Count_not;
    try {
    if (_Not)
    {
        if (((C_Fun)_Fun.Obj).F_Count_not>0)
        { 
            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[113+First_localize_item_C_Expr]); 
        };
        ((C_Fun)_Fun.Obj.write).F_Count_not = ((C_Fun)_Fun.Obj).F_Count_not + 1;
    };
    Object_assign_hard(ref _E, M_chain_field_or_fun_1(_Arg, X_Parse, _Old1).Obj);
    _E.Ref_dec_hard();
    if (_Not)
    {
        byte[] VA_2197548256 = new byte [5]; VA_2197548256[0] = 2; VA_2197548256[1] = 4; VA_2197548256[2] = 3; VA_2197548256[3] = 7; VA_2197548256[4] = 6;
        // The error is reported with the parser moved back to _Old2, then the position is
        // restored, and the wrapping below still takes place.
        if ( ! AL4_system.ArrayContains(VA_2197548256, ((C_Expr)_E.Obj).F_Operation) || ((C_Type)((C_Expr)_E.Obj).Do.M_Type_expr().Obj).F_Kind!=0)
        {
            long Old_2197548257 = ((C_Parser)X_Parse.Obj).F_Pos;try {
            ((C_Parser)X_Parse.Obj.write).F_Pos = _Old2;
            ((C_Parser)X_Parse.Obj).Do.M_Err("Operation '!' is not applicable");
            } finally {((C_Parser)X_Parse.Obj.write).F_Pos = Old_2197548257;}// of try
        };
        Object_assign_hard(ref _Ue, _E.Obj);
        Object_assign_hard(ref _E, New().Obj);
        ((C_Expr)_E.Obj.write).F_Operation = 14;
        Object_assign_weak(ref ((C_Expr)_E.Obj.write).F_Arg1_, _Ue.Obj);
        ((C_Fun)_Fun.Obj).F_All_expr.Add(_E);
    };
    Object_assign_hard(ref result, _E.Obj);
    }
    finally {((C_Fun)_Fun.Obj.write).F_Count_not = Loc_63;}// of try
    // function block
    return result;
    }
    catch (System.OutOfMemoryException Func_exc_2197548173)
    {
        AL4_system.Any_exception(Func_exc_2197548173);
        if (AL4_system.Recursion_counter > 1) throw;
    } finally {_Fun.Ref_dec_hard();_Arg.Ref_dec_hard();_E.Ref_dec_hard();_Ue.Ref_dec_hard();}// of try
    // Returned only after a caught out-of-memory failure that was not rethrown.
    return NoneObj_C_Expr.hard_link;
}                              
}
}
