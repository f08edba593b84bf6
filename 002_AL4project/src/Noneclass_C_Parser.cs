/*
 * Method set that init_class_C_Parser installs as DO on both the NONE parser and the dummy parser.
 * Every method overridden here does nothing: void ones have empty bodies, and the others return a
 * fixed neutral value such as false, 0, an empty string or the NONE compiler. Calls that reach a
 * NONE parser through Do therefore report no error or warning, change no field and answer every
 * token test with false. Methods not overridden here keep the behaviour of Methods_C_Parser.
 */
using AL4;

namespace AL4_project
{
    public class Noneclass_C_Parser : Methods_C_Parser
    {
        /// <summary>
        /// Forwards the parser to the constructor of Methods_C_Parser and adds nothing.
        /// </summary>
        public Noneclass_C_Parser(C_Parser obj_this) : base(obj_this)
        {
        }
        
        /// <summary>
        /// Empty, so erasing a NONE or dummy parser leaves it as it is.
        /// </summary>
        public override void Erase()
        {
        }
        /// <summary>
        /// Answers with C_Compiler's NONE hard link rather than null, so callers still get an
        /// object to call through.
        /// </summary>
        public override Ref_obj M_Compiler() 
        {
            return C_Compiler.NoneObj_C_Compiler.hard_link;
        }
        /// <summary>
        /// All four kinds of message are dropped, so no text is produced and F_Errors_count and
        /// F_Warnings_count stay unchanged.
        /// </summary>
        public override void M_Err(string X_M) {}
        public override void M_Warn(string X_M) {}
        public override void M_Style_warn(string X_M) {}
        public override void M_Index_warn(string X_M) {}
        /// <summary>
        /// Returns 0 on every call.
        /// </summary>
        public override byte M_Binary_op() 
        {
            return 0;
        }
        public override void M_check_operation(Ref_obj X_E) {}
        public override void M_Do_priorities(ArrayObjHard X_Operands, ArrayObjHard X_Operations) {}
        public override bool M_priority(long X_Min_pr, ArrayObjHard X_Operands, ArrayObjHard X_Operations) 
        {
            return false;
        }
        public override void M_optimize_comparing_substring(Ref_obj X_C) {}
        public override bool M_Any_case() 
        {
            return false;
        }
        /// <summary>
        /// Both token tests answer false whatever X_Token holds.
        /// </summary>
        public override bool M_token(string X_Token) 
        {
            return false;
        }
        public override bool M_Next_token(string X_Token) 
        {
            return false;
        }
        public override void M_Convert_from_pascal() {}
        public override string M_uppercase_first_letter(string X_S) 
        {
            return "";
        }
        public override void M_import_class(long X_y, string X_Class) {}
        public override void M_append_import(string X_List) {}
        public override void M_pascal_type_definitions() {}
        public override void M_enumeration(ArrayStr X_Names) {}
        public override void M_class_or_structure_declaration(string X_Original, ArrayStr X_Names, bool X_Can_be_class) {}
        public override void M_pascal_function_procedure(string X_Keyw, bool X_Is_method, bool X_Is_public) {}
        public override void M_pascal_property() {}
        public override void M_go_to_line_containing(string X_S) {}
        public override void M_declare_field(bool X_Is_class_unit, bool X_Is_public) {}
        public override void M_declare_1_field(bool X_Is_public, ArrayStr X_names) {}
        /// <summary>
        /// Scan and conversion methods that yield text return an empty string here.
        /// </summary>
        public override string M_scan_pascal_type() 
        {
            return "";
        }
        public override string M_type_convert(string X_Type) 
        {
            return "";
        }
        public override void M_pascal_constants() {}
        public override void M_pascal_const_array(ArrayStr X_names) {}
        public override string M_scan_const() 
        {
            return "";
        }
        public override string M_scan_number() 
        {
            return "";
        }
        public override string M_scan_pascal_string() 
        {
            return "";
        }
        /// <summary>
        /// The hex scanner returns 0.
        /// </summary>
        public override long M_scan_hex() 
        {
            return 0;
        }
        public override void M_compare_declarations(string X_Decl, string X_Header, long X_Line_decl) {}
        public override void M_pascal_implementation_fun(string X_Keyw) {}
        public override string M_fullfill_decl(string X_Decl, long X_From) 
        {
            return "";
        }
        public override void M_declare_var(bool X_Is_const) {}
        public override void M_declare_parameter(bool X_Is_const) {}
        public override string M_scan_pascal_names(ArrayStr X_Names) 
        {
            return "";
        }
        public override void M_pascal_block_code(string X_End) {}
        public override string M_pascal_block_code_2(string X_End1, string X_End2) 
        {
            return "";
        }
        public override void M_pascal_statement() {}
        public override void M_pascal_simple_statement() {}
        public override void M_pascal_if() {}
        public override void M_pascal_case() {}
        public override void M_pascal_for() {}
        public override void M_pascal_while() {}
        public override void M_pascal_do_while() {}
        public override void M_pascal_repeat_until() {}
        public override void M_pascal_try() {}
        public override string M_scan_expression() 
        {
            return "";
        }
        public override string M_scan_operand_expression() 
        {
            return "";
        }
        public override string M_finish_operand(string X_A) 
        {
            return "";
        }
        public override string M_scan_chained_operand(string X_Prev) 
        {
            return "";
        }
        public override void M_skip_brackets() {}
        public override string M_scan_array_constants() 
        {
            return "";
        }
        public override string M_scan_parameters() 
        {
            return "";
        }
        /// <summary>
        /// The unit-name mapping returns an empty string, like the other text-yielding methods.
        /// </summary>
        public override string M_delphi_unit_to_al4_class(string X_Unit) 
        {
            return "";
        }
    }
}
