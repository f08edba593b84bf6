/*
 * Translates Pascal operands into AL4 expression text, reading from a shared parser whose position
 * F_Pos every scan advances. M_scan_operand_expression handles prefixes, brackets, constants, not
 * and identifiers, then hands the text to M_finish_operand. That method keeps applying as/is casts
 * and M_scan_chained_operand suffixes (calls, indexes, member access) until the text stops
 * changing. M_scan_parameters and M_scan_array_constants build comma-separated lists, and
 * M_delphi_unit_to_al4_class maps unit names through a table cached in parser fields. Several
 * steps backtrack by saving F_Pos and writing it back when a lookahead fails.
 */
namespace AL4_project
{
    using SYSTEM=AL4.AL4_system;

    public partial class Methods_C_Parser:Methods_C_Text_parser
    {

        public virtual string M_scan_operand_expression()
        {
            unchecked
            {
                // The recursion counter is shared with the other scanners and is undone in the
                // finally block. When the limit trips, the error is reported; an empty string is
                // returned only at the outermost level, otherwise the exception is rethrown so
                // every level unwinds.
                if (SYSTEM.Recursion_counter>SYSTEM.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
                SYSTEM.Recursion_counter++;
                try{
                    string X_A="";
                    string X_Type_conv="";
                    string X_Id="";
                    long X_Pos=0L;
                    bool X_Is_subscript_def=false;
                    // A bare {@} marker is consumed together with the identifier after it, and
                    // parsing goes on. {@as()} type(expr) gives the scanned expression followed by
                    // "." and the converted type, and suffixes are then added by M_finish_operand.
                    if(THIS.Do.M_Symbol("{@}")==true){THIS.Do.M_Ident();}
                    else if(THIS.Do.M_Symbol("{@as()}")==true){X_Type_conv=THIS.Do.M_Ident();X_Type_conv=THIS.Do.M_type_convert(X_Type_conv);THIS.Do.M_Wait("(");X_A=THIS.Do.M_scan_expression()+"."+X_Type_conv;THIS.Do.M_Wait(")");X_A=THIS.Do.M_finish_operand(X_A);return X_A;}
                    // A bracketed expression keeps its brackets. An end of line after it calls
                    // M_Fin, a following . or [ is chained once, and a trailing {@.text} or {@as
                    // type} marker appends a member or a cast. The result skips M_finish_operand.
                    if(THIS.Do.M_Symbol("(")==true){X_A="("+THIS.Do.M_scan_expression()+")";THIS.Do.M_Wait(")");THIS.Do.M_Skip_sp();if(THIS.Do.M_End_of_line()==true){THIS.Do.M_Fin();}if(THIS.Do.M_Next_char().Length>0&&".[".IndexOf(THIS.Do.M_Next_char())>=0){X_A=THIS.Do.M_scan_chained_operand(X_A);}if(THIS.Do.M_Symbol("{@.")==true){X_A=X_A+"."+THIS.Do.M_Skip_to("}");THIS.Do.M_Wait("}");}
                    else if(THIS.Do.M_Symbol("{@as")==true){X_A=X_A+"."+THIS.Do.M_type_convert(THIS.Do.M_Ident());THIS.Do.M_Wait("}");}return X_A;}
                    // Unary plus is dropped, while unary minus stays as a prefix of the
                    // recursively scanned operand.
                    if(THIS.Do.M_Symbol("+")==true){X_A=THIS.Do.M_scan_operand_expression();return X_A;}
                    if(THIS.Do.M_Symbol("-")==true){X_A="-"+THIS.Do.M_scan_operand_expression();return X_A;}
                    // Characters that start a Pascal constant ($ hex, ' string, # char code,
                    // digit) go to M_scan_const.
                    if(THIS.Do.M_Next_char().Length>0&&"$'#0123456789".IndexOf(THIS.Do.M_Next_char())>=0){X_A=THIS.Do.M_scan_const();return X_A;}
                    // not becomes bitwise ~ when marked {@~}, otherwise logical ! around the
                    // bracketed operand, e.g. not a gives !(a).
                    if(THIS.Do.M_token("not")==true){if(THIS.Do.M_Symbol("{@~}")==true){X_A="~"+THIS.Do.M_scan_operand_expression();}else{X_A="!("+THIS.Do.M_scan_operand_expression()+")";}return X_A;}
                    // A {@name} marker made of a letter-led identifier followed directly by }
                    // replaces the identifier, both in the output and in the switch below. Any
                    // other {@ content rewinds F_Pos to just after the identifier, so the marker
                    // is met again later.
                    X_Id=THIS.Do.M_Ident();X_A=X_Id;X_Pos=((C_Parser)THIS.hard_link.Obj).F_Pos;if(THIS.Do.M_Symbol("{@")==true){if(THIS.Do.M_Is_letter(THIS.Do.M_Next_char())==true){X_Id=THIS.Do.M_Ident();X_Is_subscript_def=THIS.Do.M_Symbol("}");if(X_Is_subscript_def==true)X_A=X_Id;}if(X_Is_subscript_def!=true){((C_Parser)THIS.hard_link.Obj.write).F_Pos=X_Pos;}}if(THIS.Do.M_End_of_line()==true){THIS.Do.M_Fin();}
                    // true and false are upper-cased to TRUE and FALSE, and nil becomes NONE.
                    switch(X_Id)
                    {
                        case "true":
                        case "false":
                            X_A=C_String_functions.M_Upper(X_Id);return X_A;
                        case "nil":
                            X_A="NONE";return X_A;
                        default:
                            // A {@...} marker other than {@} replaces the whole operand with its
                            // raw text up to }, and no suffixes are chained.
                            if(THIS.Do.M_Next_symbol("{@}")!=true&&THIS.Do.M_Symbol("{@")==true){X_A=THIS.Do.M_Skip_to("}");THIS.Do.M_Wait("}");return X_A;}
                            X_A=THIS.Do.M_finish_operand(X_A);return X_A;
                    }
                    }catch(AL4.TooDeepRecursionException X_Z45){{ SYSTEM.Any_exception(X_Z45); if(SYSTEM.Recursion_counter>1){throw;}return ""; }}finally{SYSTEM.Recursion_counter--;}
                    }
            }
        /// <summary>
        /// Applies suffixes until none matches. The loop bound from F_Pos to M_Last is only an
        /// iteration cap, and the activity counter lets check_long_operation run during long scans.
        /// </summary>
        public virtual string M_finish_operand(string X_A)
        {
            unchecked
            {
                string X_Result="";
                long X_Pos=0L;
                string X_Id="";
                string X_Str="";
                string X_Prev="";
                X_Result=X_A;
                long X_Pos_last=((C_Parser)THIS.hard_link.Obj).F_Pos;long X_End=THIS.Do.M_Last();X_End++;X_Pos=X_Pos_last;for(;X_Pos<X_End;X_Pos++){if((SYSTEM.global_activity_counter=SYSTEM.global_activity_counter-1)<0)SYSTEM.check_long_operation();if(THIS.Do.M_Symbol("{@}")==true)
                        {THIS.Do.M_Symbol(".");THIS.Do.M_Ident();continue;}
                    // as T appends "." and the converted type. A converted type not starting with
                    // { is reported through M_Err with a localized message but is still appended.
                    if(THIS.Do.M_token("as")==true)
                    {X_Id=THIS.Do.M_scan_pascal_type();X_Str=THIS.Do.M_type_convert(X_Id);if("{".Equals(AL4.AL4_system.Single_symbol(X_Str,0))==false){THIS.Do.M_Err(AL4.AL4_system.Localize_str[60+C_Parser.First_localize_item_C_Parser]+": "+X_Str);}X_Result=X_Result+"."+X_Str;continue;}
                    // x is T becomes x, ".", the converted type and " != NONE", and the loop
                    // continues. In the else branch, an unchanged result from
                    // M_scan_chained_operand means no suffix matched, so scanning ends.
                    if(THIS.Do.M_token("is")==true)
                    {X_Id=THIS.Do.M_scan_pascal_type();X_Str=THIS.Do.M_type_convert(X_Id);if("{".Equals(AL4.AL4_system.Single_symbol(X_Str,0))==false){THIS.Do.M_Err(AL4.AL4_system.Localize_str[61+C_Parser.First_localize_item_C_Parser]+": "+X_Str);}X_Result=X_Result+"."+X_Str+" != NONE";}
                    else{X_Prev=X_Result;X_Result=THIS.Do.M_scan_chained_operand(X_Result);if(X_Result.Equals(X_Prev))return X_Result;}}return X_Result;
                    }
            }
        /// <summary>
        /// Consumes at most one suffix and returns X_Prev unchanged when none matches;
        /// M_finish_operand relies on this to stop.
        /// </summary>
        public virtual string M_scan_chained_operand(string X_Prev)
        {
            unchecked
            {
                string X_A="";
                long X_Pos=0L;
                bool X_From_kol=false;
                bool X_To_left=false;
                X_A=X_Prev;
                // assigned(x) becomes x != NONE, while other calls keep their parameter list.
                if(THIS.Do.M_Symbol("(")==true)
                {if("assigned".Equals(X_Prev)){X_A=THIS.Do.M_scan_operand_expression()+" != NONE";}
                else{X_A=X_Prev+"("+THIS.Do.M_scan_parameters()+")";}
                THIS.Do.M_Wait(")");}
                else if(THIS.Do.M_Symbol("[")==true)
                {if(THIS.Do.M_Symbol("{@()}")==true){X_A=X_Prev+"("+THIS.Do.M_scan_parameters()+")";THIS.Do.M_Wait("]");}else{X_A=X_Prev+"["+THIS.Do.M_scan_expression()+"]";THIS.Do.M_Wait("]");}}
                else if(THIS.Do.M_Symbol(".")==true)
                {
                    // A . followed by {@} drops the member but appends a space, so the text still
                    // differs from X_Prev. With F_from_kol set, .items just before [ is dropped
                    // the same way, so the index applies to the object itself; otherwise F_Pos is
                    // rewound. On a left side, .add(v) becomes << v, and without a bracket F_Pos
                    // is rewound to general member access.
                    if(THIS.Do.M_Symbol("{@}")==true){THIS.Do.M_Ident();X_A=X_A+" ";return X_A;}X_Pos=((C_Parser)THIS.hard_link.Obj).F_Pos;X_From_kol=((C_Parser)THIS.hard_link.Obj).F_from_kol;X_From_kol=X_From_kol&&THIS.Do.M_token("items");if(X_From_kol==true)
                    {if(THIS.Do.M_Next_symbol("[")==true){X_A=X_A+" ";return X_A;}((C_Parser)THIS.hard_link.Obj.write).F_Pos=X_Pos;}X_To_left=((C_Parser)THIS.hard_link.Obj).F_in_left_side;if(X_To_left==true&&THIS.Do.M_Next_token("add")==true)
                    {THIS.Do.M_Wait("add");if(THIS.Do.M_Symbol("(")==true){X_A=X_A+" << "+THIS.Do.M_scan_expression();THIS.Do.M_Wait(")");return X_A;}((C_Parser)THIS.hard_link.Obj.write).F_Pos=X_Pos;}
                    else
                    {
                        // application.exename maps to the fixed expression (Start_dir
                        // Application_name).
                        if("application".Equals(X_Prev)&&THIS.Do.M_Next_token("exename")==true){THIS.Do.M_Wait("exename");X_A="(Start_dir Application_name)";return X_A;}
                        // When the left part is an imported unit name, tstringlist or tlist
                        // followed by .create becomes .Clear, with its brackets skipped. Any other
                        // .create(args) becomes a braced capitalized call, e.g. tfoo.create(1)
                        // gives {Tfoo}(1), and other members give {Tfoo}. plus the scanned
                        // operand. Otherwise the rest of the chain is scanned recursively after
                        // X_Prev and a dot.
                        if(((C_Parser)THIS.hard_link.Obj).F_imported_units.IndexOf(X_Prev)>=0)
                        {string[] X_T1=new string[]{"tstringlist","tlist"};if(SYSTEM.ArrayContains(X_T1,X_Prev)==true&&THIS.Do.M_token("create")==true){THIS.Do.M_skip_brackets();X_A=".Clear";}else if(THIS.Do.M_token("create")==true){THIS.Do.M_Wait("(");X_A="{"+C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(X_Prev,0))+AL4.AL4_system.Substring(X_Prev,1,X_Prev.Length-1)+"}("+THIS.Do.M_scan_parameters()+")";THIS.Do.M_Wait(")");}else{X_A="{"+C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(X_Prev,0))+AL4.AL4_system.Substring(X_Prev,1,X_Prev.Length-1)+"}."+THIS.Do.M_scan_operand_expression();}return X_A;}}X_A=X_Prev+"."+THIS.Do.M_scan_operand_expression();}return X_A;
                }
            }
        /// <summary>
        /// If an opening bracket is present, this calls M_Wait for the closing one; nothing between
        /// them is scanned.
        /// </summary>
        public virtual void M_skip_brackets()
        {
            unchecked
            {
                if(THIS.Do.M_Symbol("(")==true){THIS.Do.M_Wait(")");}}
        }
        public virtual string M_scan_array_constants()
        {
            unchecked
            {
                string X_A="";
                long X_Pos=0L;
                string X_S="";
                long X_Prev=0L;
                long X_Last=0L;
                long X_I=0L;
                // A range a..b adds every integer after a up to b, e.g. 1..4 gives 1, 2, 3, 4.
                // When b is below a, nothing is added after a.
                long X_Pos_last=((C_Parser)THIS.hard_link.Obj).F_Pos;long X_End=THIS.Do.M_Last();X_End++;X_Pos=X_Pos_last;for(;X_Pos<X_End;X_Pos++){if((SYSTEM.global_activity_counter=SYSTEM.global_activity_counter-1)<0)SYSTEM.check_long_operation();X_S=THIS.Do.M_scan_const();X_A=X_A+X_S+", ";if(THIS.Do.M_Symbol("..")==true)
                    {X_Prev=AL4.AL4_system.Int(X_S);X_Last=THIS.Do.M_Number();long X_Range_end=X_Last;X_Range_end++;for(X_I=X_Prev+1L;X_I<X_Range_end;X_I++){if((SYSTEM.global_activity_counter=SYSTEM.global_activity_counter-1)<0)SYSTEM.check_long_operation();X_A=X_A+SYSTEM.Str(X_I)+", ";}}
                    // Scanning stops at the first missing comma. The closing ] is then required,
                    // and the trailing comma is trimmed.
                    if(THIS.Do.M_Symbol(",")!=true){break;}}THIS.Do.M_Wait("]");X_A=C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(X_A),",");return X_A;
                    }
            }
        public virtual string M_scan_parameters()
        {
            unchecked
            {
                string X_A="";
                long X_Pos=0L;
                // A ) right ahead returns what has been built, so an empty list yields an empty
                // string. {@name} marks a named argument, written as name= before its expression,
                // e.g. a, {@x} b gives a, x= b.
                long X_Pos_first=((C_Parser)THIS.hard_link.Obj).F_Pos;long X_End=THIS.Do.M_Last();X_End++;X_Pos=X_Pos_first;for(;X_Pos<X_End;X_Pos++){if((SYSTEM.global_activity_counter=SYSTEM.global_activity_counter-1)<0)SYSTEM.check_long_operation();if(THIS.Do.M_Next_symbol(")")==true){return X_A;}if(THIS.Do.M_Symbol("{@")==true){X_A=X_A+THIS.Do.M_Ident()+"= ";THIS.Do.M_Wait("}");}
                    X_A=X_A+THIS.Do.M_scan_expression()+", ";if(THIS.Do.M_Symbol(",")!=true){break;}}X_A=C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(X_A),",");return X_A;
                    }
            }
        /// <summary>
        /// Returns the target of the first matching entry in the table. An unmapped name that
        /// already starts with { is returned as is, and any other is capitalized inside braces,
        /// e.g. sysutils gives {Sysutils}. The temporary lists are cleared in every case.
        /// </summary>
        public virtual string M_delphi_unit_to_al4_class(string X_Unit)
        {
            unchecked
            {
                string X_Result="";
                string X_A="";
                string X_S="";
                AL4.DynAStr X_T1=new AL4.DynAStr();
                    AL4.DynAStr X_F=new AL4.DynAStr();
                string X_T2="";
                // The table is loaded only while F_Delphi_unit_from is empty, from every
                // Delphi_units_to_al4.convert file in the compiler's source paths. On each line,
                // tabs and doubled spaces are collapsed, and the first two space-separated fields
                // become a from/to pair. If no file exists, the load is tried again on the next
                // call.
                try{X_Result=X_Unit;if(((C_Parser)THIS.hard_link.Obj).F_Delphi_unit_from.Count==0){int X_Paths_count=((C_Compiler)THIS.Do.M_Compiler().Obj).F_Source_paths.Count;for(int X_I=0;X_I<X_Paths_count;X_I++){X_A=((C_Compiler)THIS.Do.M_Compiler().Obj).F_Source_paths.get_str(X_I);if((SYSTEM.global_activity_counter=SYSTEM.global_activity_counter-1)<0)SYSTEM.check_long_operation();X_S=(C_String_functions.M_Trailing_slash(X_A)+"Delphi_units_to_al4.convert");if(C_File_path.M_Exists(X_S)==true)
                    {X_T1.Delete_range(0L,2147483647L);C_Text_file.M_Text_load(X_S,X_T1);X_F.Delete_range(0L,2147483647L);int X_Lines_count=X_T1.Count;for(int X_I2=0;X_I2<X_Lines_count;X_I2++){X_T2=X_T1.get_str(X_I2);if((SYSTEM.global_activity_counter=SYSTEM.global_activity_counter-1)<0)SYSTEM.check_long_operation();C_String_functions.M_Split(X_F,C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(X_T2,"\t"," "),"  "," ")," ");((C_Parser)THIS.hard_link.Obj.write).F_Delphi_unit_from.Add(X_F.get_str(0));((C_Parser)THIS.hard_link.Obj.write).F_Delphi_unit_to.Add(X_F.get_str(1));}}}}int X_Units_count=((C_Parser)THIS.hard_link.Obj).F_Delphi_unit_from.Count;for(int X_I=0;X_I<X_Units_count;X_I++){X_A=((C_Parser)THIS.hard_link.Obj).F_Delphi_unit_from.get_str(X_I);if((SYSTEM.global_activity_counter=SYSTEM.global_activity_counter-1)<0)SYSTEM.check_long_operation();if(X_Unit.Equals(X_A)==true){X_Result=((C_Parser)THIS.hard_link.Obj).F_Delphi_unit_to.get_str(X_I);return X_Result;}}if("{".Equals(AL4.AL4_system.Single_symbol(X_Result,0))==true){return X_Result;}X_Result="{"+C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(X_Result,0))+AL4.AL4_system.Substring(X_Result,1,X_Result.Length-1)+"}";return X_Result;
                    }catch(System.OutOfMemoryException X_Z91){{ SYSTEM.Any_exception(X_Z91); if(SYSTEM.Recursion_counter>1){throw;}return "";}}finally{X_T1.Clear();X_F.Clear();}
                    }
            }
        /// <summary>
        /// Releases the weak class link and clears each of the parser's lists, the cached unit
        /// table among them, before the base destructor runs.
        /// </summary>
        public override void DESTRUCT(){unchecked{try{}finally{{AL4.AL4_object.Object_assign_weak(ref THIS.F_Class_,C_Type.NoneObj_C_Type);THIS.F_r.Clear();THIS.F_m.Clear();THIS.F_a.Clear();THIS.F_imported_units.Clear();THIS.F_imported_al4.Clear();THIS.F_all_fun.Clear();THIS.F_Type_convert_from.Clear();THIS.F_Type_convert_to.Clear();THIS.F_for_nesting.Clear();THIS.F_Delphi_unit_from.Clear();THIS.F_Delphi_unit_to.Clear();base.DESTRUCT();}}}}

    }
}
