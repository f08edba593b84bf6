/*
 * Writes the Pascal declaration of one class into the generator's type-declaration list F_td, and
 * forward function declarations into F_fd. F_kol chooses between KOL-style "object" types and
 * ordinary "class" types. The method writes the base first, then fields, trap accessors, methods,
 * the RTTI block, none-object helpers, test methods, structure Noneclasses and the class's own
 * Noneclass, in that order. At each step it either appends a line to F_td or extends the last one.
 * X_A is a pending list shared across recursive calls: a base still in it is written first, and
 * afterwards the written class's slot is cleared so it is not written twice.
 */
using System;
using AL4;
using System.Runtime;
 


namespace AL4_project 
{
  public partial class Methods_C_Generator: Methods_AL4_object
  {
/// <summary>
/// X_C refers to a C_Type, X_A holds classes still waiting to be declared, and X_need_rtti adds the
/// USERTTI block. Most output is built by an Add that starts a line, followed by set_str on index
/// Count - 1 that extends that line. Each set_str therefore depends on the preceding Add having
/// produced the current last line. Reads go through THIS.hard_link.Obj and writes through
/// THIS.hard_link.Obj.write.
/// </summary>
public virtual void M_gen_class_decl(Ref_obj X_C, ArrayObjHard X_A, bool X_need_rtti) {
// The depth check runs before the counter is raised and outside the try, so a throw here leaves
// the counter unchanged and the finally below does not decrement it. The exception reaches the
// catch of the calling frame, which in a recursive chain is this same method one level up.
if ( AL4_system.Recursion_counter > AL4_system.Max_recursion_deep ) throw new TooDeepRecursionException();
  AL4_system.Recursion_counter++;
  // Object locals start as hard links to the none object of their type and are reassigned with
  // Object_assign_hard in the loops. The finally block calls Ref_dec_hard once on each of them,
  // whichever path the method takes.
  Ref_obj L_v = C_Var.NoneObj_C_Var.hard_link;
  string L_tname = "";
  Ref_obj L_f = C_Fun.NoneObj_C_Fun.hard_link;
  Ref_obj L_p = C_Var.NoneObj_C_Var.hard_link;
  string L_pname = "";
  Ref_obj L_str = C_Type.NoneObj_C_Type.hard_link;
  string L_class_search_name = "";
  long L_zz = 0;
  try{
    // This gives base-before-derived ordering. Only a base that is still in X_A is written here,
    // and each written class is cleared from X_A at the end, so a base already written is skipped.
    // A chain C→B→A with all three pending therefore produces A, then B, then C.
    if ( ! AL4_system.Is_none( ((C_Type)(X_C.Obj)).F_Base_ ) && X_A.IndexOf( ((C_Type)(X_C.Obj)).F_Base_ ) >= 0 ) THIS.Do.M_gen_class_decl( ((C_Type)(X_C.Obj)).F_Base_, X_A, X_need_rtti );
    // Header line: for Bar with F_kol >= 0 it is "  oBar = object", otherwise "  Bar = class". The
    // parent list is appended to this same line below.
    if ( ((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0 ) 
     {
        ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  o" + ((C_Type)(X_C.Obj)).F_Final_name + " = object" );
      } //endif
      else
     {
        ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  " + ((C_Type)(X_C.Obj)).F_Final_name + " = class" );
      } //endif
    // Called after the header was written, so the header uses F_Final_name as it stood before this
    // call, while every later line is built after it.
    C_Generator.M_check_fix_final_names( X_C ) ;
    // With a base Foo, the header becomes "  oBar = object(oFoo)" in KOL mode or "  Bar =
    // class(Foo)" otherwise. Without a base, the parent is TAL4_object in KOL mode and AL4_object
    // otherwise.
    if ( ! AL4_system.Is_none( ((C_Type)(X_C.Obj)).F_Base_ ) )
     {
        ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "("  ) ;
        if ( ((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0 ) ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "o"  ) ;
        ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + ((C_Type)(((C_Type)(X_C.Obj)).F_Base_.Obj)).F_Final_name + ")"  ) ;
      } //endif
      else
    if ( ((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0 ) ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "(TAL4_object)"  ) ;
      else
    ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "(AL4_object)"  ) ;
    ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  public" ) ;
    // Each field gets one line of the form "    name: type; // field decl: <F_Total_i> <first
    // name>". Fields whose first name is "DATA" are skipped entirely.
    int field_count=((C_Type)(X_C.Obj)).F_Field.Count;
    int field_index;
    for(field_index=0;field_index<field_count;++field_index)
     {
        AL4_object.Object_assign_hard( ref L_v, ((C_Type)(X_C.Obj)).F_Field.get_obj( field_index ).Obj ) ;
        // Each loop in this method decrements the shared global_activity_counter once per item and
        // calls check_long_operation when it drops below zero.
        if ( --AL4_system.global_activity_counter < 0 ) AL4_system.check_long_operation();
        if ( ! "DATA".Equals( ((C_Var)(L_v.Obj)).F_Names.get_str(0) ) )
         {
            ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) + ((C_Var)(L_v.Obj)).F_Final_name + ": "  ) ;
            // Array fields get a DynA* type chosen by the element type's F_Kind: 0 and 4 give
            // DynAByte, 1 gives DynAInt, 2 DynAReal, 3 DynAStr, and 5 and 6 DynAObj. For example,
            // an array x of kind 1 yields "    x: DynAInt;".
            if ( ((C_Var)(L_v.Obj)).F_Is_array )
             {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "DynA"  ) ;
                switch( ((C_Type)(((C_Var)(L_v.Obj)).F_Type_.Obj)).F_Kind)
                 {
                    case  0  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Byte"  ) ;
                             break ;
                    case  4  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Byte"  ) ;
                             break ;
                    case  1  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Int"  ) ;
                             break ;
                    case  2  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Real"  ) ;
                             break ;
                    case  3  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Str"  ) ;
                             break ;
                    case  5  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Obj"  ) ;
                             break ;
                    case  6  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Obj"  ) ;
                             break ;
                    default:break;
                  } //endswitch
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + ";"  ) ;
              } //endif
              else
            if ( ((C_Type)(((C_Var)(L_v.Obj)).F_Type_.Obj)).F_Kind == 6 && "s".Equals( AL4_system.Single_symbol( ((C_Type)(((C_Var)(L_v.Obj)).F_Type_.Obj)).F_Final_name, 0 ) ) )
             {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + " " + ((C_Type)(((C_Var)(L_v.Obj)).F_Type_.Obj)).F_Final_name + ";"  ) ;
              }
            else
             {
                // Reached for non-array fields except kind-6 types whose final name starts with
                // "s"; those are written by their own type name after a space. Here kind 4 gives
                // Integer, kinds 5 and 6 give Ref_obj, kind 0 uses the type's own final name, and
                // kind 2 uses the generator's F_real_type.
                switch( ((C_Type)(((C_Var)(L_v.Obj)).F_Type_.Obj)).F_Kind)
                 {
                    case  4  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Integer;"  ) ;
                             break ;
                    case  5  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Ref_obj;"  ) ;
                             break ;
                    case  6  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Ref_obj;"  ) ;
                             break ;
                    case  0  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + ((C_Type)(((C_Var)(L_v.Obj)).F_Type_.Obj)).F_Final_name + ";"  ) ;
                             break ;
                    // Kind 1 defaults to IntegerValue. It falls back to plain Integer when the
                    // compiler is in Int32 mode, when the field has a non-empty F_Type_indexing,
                    // or when it is a stored parameter. For example, a plain field x with none of
                    // these becomes "x: IntegerValue;".
                    case  1  : L_tname = "IntegerValue" ;
                             if ( ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Int32 || ! "".Equals( ((C_Var)(L_v.Obj)).F_Type_indexing ) || ((C_Var)(L_v.Obj)).F_Is_stored_param )
                              {
                                 L_tname = "Integer";
                              } //endif
                             ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + L_tname + ";"  ) ;
                             break ;
                    // Kind 3 becomes Str when F_FPC is set; otherwise it uses the type's own final
                    // name.
                    case  3  : if ( ((C_Generator)(THIS.hard_link.Obj)).F_FPC )
                              {
                                 ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Str;"  ) ;
                              } //endif
                              else
                             ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + ((C_Type)(((C_Var)(L_v.Obj)).F_Type_.Obj)).F_Final_name + ";"  ) ;
                             break ;
                    case  2  : ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + ((C_Generator)(THIS.hard_link.Obj)).F_real_type + ";"  ) ;
                             break ;
                    default:break;
                  } //endswitch
              } //endif
            ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + " // field decl: " + AL4_system.Str( ((C_Var)(L_v.Obj)).F_Total_i ) + " " + ((C_Var)(L_v.Obj)).F_Names.get_str(0)  ) ;
          } //endif
      } //endfor
    // Trap declarations are emitted only for fields whose modifier flag 2 is set. A field gets a
    // reader, a writer or both, depending on which of F_Trap_read_ and F_Trap_write_ is non-none.
    int trap_field_count=((C_Type)(X_C.Obj)).F_Field.Count;
    int trap_field_index;
    for(trap_field_index=0;trap_field_index<trap_field_count;++trap_field_index)
     {
        AL4_object.Object_assign_hard( ref L_v, ((C_Type)(X_C.Obj)).F_Field.get_obj( trap_field_index ).Obj ) ;
        if ( --AL4_system.global_activity_counter < 0 ) AL4_system.check_long_operation();
        // This break fires on the first pass unless the compiler has F_Debugging or F_TEST_value
        // set, so outside those modes the loop emits nothing.
        if ( ! ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Debugging && ! ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_TEST_value ) break ;
        //endif
        if ( ((C_Var)(L_v.Obj)).F_Modifier.get_bool( 2 ) )
         {
            if ( ! AL4_system.Is_none( ((C_Var)(L_v.Obj)).F_Trap_read_ ) )
             {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) + "function Trap_read_" + ((C_Var)(L_v.Obj)).F_Final_name  ) ;
                // Reader example for an array field x of type T: "    function Trap_read_x(Index:
                // Integer): T;". A non-array field omits the index part.
                if ( ((C_Var)(L_v.Obj)).F_Is_array )
                 {
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "(Index: Integer)"  ) ;
                  } //endif
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + ": " + ((C_Type)(((C_Var)(L_v.Obj)).F_Type_.Obj)).F_Final_name + ";"  ) ;
              } //endif
            if ( ! AL4_system.Is_none( ((C_Var)(L_v.Obj)).F_Trap_write_ ) )
             {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) + "procedure Trap_write_" + ((C_Var)(L_v.Obj)).F_Final_name + "("  ) ;
                if ( ((C_Var)(L_v.Obj)).F_Is_array )
                 {
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Index: Integer; "  ) ;
                  } //endif
                // Writer example for an array field x of kind 5 or 6: "    procedure
                // Trap_write_x(Index: Integer; Value: Ref_obj);". Any other kind takes "const
                // Value: T" instead.
                if ( AL4_system.ArrayContains<byte>( (new byte[]{5,6}), ((C_Type)(((C_Var)(L_v.Obj)).F_Type_.Obj)).F_Kind ) )
                 {
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "Value: Ref_obj"  ) ;
                  }
                else
                 {
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "const Value: " + ((C_Type)(((C_Var)(L_v.Obj)).F_Type_.Obj)).F_Final_name  ) ;
                  } //endif
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + ");"  ) ;
              } //endif
          } //endif
      } //endfor
    // Methods are skipped if they are none, have the final name "-", or have entries in
    // F_Overloaded_. Each remaining method is declared by M_gen_method_declaration. A method with
    // a non-none F_Ancestor_ that is neither the constructor nor the destructor also gets an
    // "inherited<Name>" declaration, built line by line below.
    int method_count=((C_Type)(X_C.Obj)).F_Method.Count;
    int method_index;
    for(method_index=0;method_index<method_count;++method_index)
     {
        AL4_object.Object_assign_hard( ref L_f, ((C_Type)(X_C.Obj)).F_Method.get_obj( method_index ).Obj ) ;
        if ( --AL4_system.global_activity_counter < 0 ) AL4_system.check_long_operation();
        if ( ! AL4_system.Is_none( L_f ) && ! "-".Equals( ((C_Fun)(L_f.Obj)).F_Final_name ) && ((C_Fun)(L_f.Obj)).F_Overloaded_.Count <= 0 )
         {
            if ( ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Verbose2 ) AL4_system.Write( "........ gen method declaration: " + ((C_Type)(X_C.Obj)).F_Names.get_str( 0 ) + "." + ((C_Fun)(L_f.Obj)).Do.M_Whole_name() + "\r\n"  ) ;
            //endif
            THIS.Do.M_gen_method_declaration( L_f, false ) ;
            if ( ! AL4_system.Is_none( ((C_Fun)(L_f.Obj)).F_Ancestor_ ) && L_f.Obj != ((C_Type)(X_C.Obj)).F_Construct.Obj && L_f.Obj != ((C_Type)(X_C.Obj)).F_Destruct.Obj )
             {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) ?? ""  ) ;
                if ( ! AL4_system.Is_none( ((C_Fun)(L_f.Obj)).F_Result ) ) ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "function "  ) ;
                else
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "procedure "  ) ;
                //endif
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "inherited" + ((C_Fun)(L_f.Obj)).F_Final_name + "("  ) ;
                // Each parameter goes on its own line, indented by 8 spaces and ending in ";",
                // below the opening "inherited<Name>(" line.
                int param_count=((C_Fun)(L_f.Obj)).F_Param.Count;
                int param_index;
                for(param_index=0;param_index<param_count;++param_index)
                 {
                    AL4_object.Object_assign_hard( ref L_p, ((C_Fun)(L_f.Obj)).F_Param.get_obj( param_index ).Obj ) ;
                    if ( --AL4_system.global_activity_counter < 0 ) AL4_system.check_long_operation();
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 8 ) + THIS.Do.M_gen_param( L_p ) + ";"  ) ;
                  } //endfor
                // The last line is either the last parameter line, which ends in ";", or the
                // opening line when there are no parameters. In the first case the separator is
                // cut off so that ")" can follow.
                if ( ";".Equals( AL4_system.Single_symbol( ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1), ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1).Length - 1 ) ) )
                 {
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, AL4_system.Substring( ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1), 0, ( ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1).Length - 1 ) - (1) )  ) ;
                  } //endif
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + ")"  ) ;
                // Only a parameterless method reaches "()" here. For example, "    procedure
                // inheritedFoo()" becomes "    procedure inheritedFoo{$IFDEF
                // _D5orHigher}(){$ENDIF}", so the empty parentheses are emitted only when that
                // symbol is defined.
                if ( C_String_functions.M_Ending( ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1), "()" ) ) ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, AL4_system.Substring( ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1), 0, ( ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1).Length - 1 ) - (2) ) + "{$IFDEF _D5orHigher}(){$ENDIF}"  ) ;
                // For functions, M_result_type_name supplies the text after ": ". The following
                // lines add ";" and then the F_Total_fn number as a "//" comment, with no space
                // between them.
                if ( ! AL4_system.Is_none( ((C_Fun)(L_f.Obj)).F_Result ) ) ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + ": " + THIS.Do.M_result_type_name( L_f )  ) ;
                //endif
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + ";"  ) ;
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + "// call inherited method decl: " + AL4_system.Str( ((C_Fun)(L_f.Obj)).F_Total_fn )  ) ;
              } //endif
          } //endif
      } //endfor
    // The RTTI block is wrapped in {$IFDEF USERTTI}...{$ENDIF}. RTTI_object_type is marked virtual
    // when F_Defined_name contains "$KOL" and override otherwise; this choice is made from that
    // list, not from F_kol. M_generate_RTTI_methods writes its declarations into the same F_td,
    // between the two directives.
    if ( X_need_rtti )
     {
        ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "{$IFDEF USERTTI}"  ) ;
        ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) + "public function RTTI_object_type(): Integer;"  ) ;
        if ( ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Defined_name.IndexOf( "$KOL" ) >= 0 ) 
         {
            ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + " virtual;"  ) ;
          } //endif
          else
        ((C_Generator)(THIS.hard_link.Obj.write)).F_td.set_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1, ((C_Generator)(THIS.hard_link.Obj)).F_td.get_str(((C_Generator)(THIS.hard_link.Obj)).F_td.Count - 1) + " override;"  ) ;
        THIS.Do.M_generate_RTTI_methods( X_C, true, ((C_Generator)(THIS.hard_link.Obj)).F_td ) ;
        ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "{$ENDIF}"  ) ;
      } //endif
    // When M_do_need_none holds, the class gets none-object class functions. In KOL mode
    // NONE_obj_instance is introduced as virtual; otherwise New_instance and NONE_obj_instance are
    // overrides. In both modes NONE_base_obj is added only when the class has a base. The brace
    // tags at the line ends are Pascal comments in the output.
    if ( THIS.Do.M_do_need_none( X_C ) )
     {
        if ( ((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0 ) 
         {
            ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) + "class function NONE_obj_instance: Ref_obj; virtual; {qq}"  ) ;
            if ( ! AL4_system.Is_none( ((C_Type)(X_C.Obj)).F_Base_ ) )
             {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) + "class function NONE_base_obj: AL4_object; virtual; {pp}"  ) ;
              } //endif
          } //endif
          else
         {
            ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) + "class function New_instance: Ref_obj; override; {oo}"  ) ;
            ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) + "class function NONE_obj_instance: Ref_obj; override; {nn}"  ) ;
            if ( ! AL4_system.Is_none( ((C_Type)(X_C.Obj)).F_Base_ ) )
             {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) + "class function NONE_base_obj: AL4_object; override; {mm}"  ) ;
              } //endif
          } //endif
      } //endif
    // With F_TEST_value set, each entry of F_Test is declared like an ordinary method, inside the
    // class body before its closing "end;".
    if ( ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_TEST_value )
     {
        int test_count=((C_Type)(X_C.Obj)).F_Test.Count;
        int test_index;
        for(test_index=0;test_index<test_count;++test_index)
         {
            AL4_object.Object_assign_hard( ref L_f, ((C_Type)(X_C.Obj)).F_Test.get_obj( test_index ).Obj ) ;
            if ( --AL4_system.global_activity_counter < 0 ) AL4_system.check_long_operation();
            THIS.Do.M_gen_method_declaration( L_f, false ) ;
          } //endfor
      } //endif
    ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  end;"  ) ;
    ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( ""  ) ;
    // Forward declarations go to F_fd, not F_td. For Bar they are "  function Bar_New_instance:
    // Ref_obj;" (with a trailing brace tag) and "  function NoneClass_Bar_New_instance: Ref_obj;".
    if ( THIS.Do.M_do_need_none( X_C ) )
     {
        ((C_Generator)(THIS.hard_link.Obj.write)).F_fd.Add( "  function " + ((C_Type)(X_C.Obj)).F_Final_name + "_New_instance: Ref_obj; {ooo}"  ) ;
        ((C_Generator)(THIS.hard_link.Obj.write)).F_fd.Add( "  function NoneClass_" + ((C_Type)(X_C.Obj)).F_Final_name + "_New_instance: Ref_obj;"  ) ;
      } //endif
    // Each F_Structures_ entry whose final name does not start with "s" gets an empty Noneclass
    // type after the class. In KOL mode that is a pointer type "Noneclass_P = ^oNoneclass_P;" plus
    // "oNoneclass_P = object(oP)". Otherwise it is "Noneclass_P = <F_o_c>(P)" with a New_instance
    // override. Each one closes with "  end;" and a blank line.
    int structure_count=((C_Type)(X_C.Obj)).F_Structures_.Count;
    int structure_index;
    for(structure_index=0;structure_index<structure_count;++structure_index)
     {
        AL4_object.Object_assign_hard( ref L_str, ((C_Type)(X_C.Obj)).F_Structures_.get_obj( structure_index ).Obj ) ;
        if ( --AL4_system.global_activity_counter < 0 ) AL4_system.check_long_operation();
        L_pname = ((C_Type)(L_str.Obj)).F_Final_name ;
        if ( ! "s".Equals( AL4_system.Single_symbol( L_pname, 0 ) ) )
         {
            if ( ((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0 ) 
             {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  Noneclass_" + L_pname + " = ^oNoneclass_" + L_pname + ";"  ) ;
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  oNoneclass_" + L_pname + " = object(o" + L_pname + ")"  ) ;
              }
            else
             {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  Noneclass_" + L_pname + " = " + ((C_Generator)(THIS.hard_link.Obj)).F_o_c + "(" + L_pname + ")"  ) ;
              } //endif
            if ( ((C_Generator)(THIS.hard_link.Obj)).F_kol < 0 ) ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) + "class function New_instance: Ref_obj; override; {ll}"  ) ;
            //endif
            ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  end;"  ) ;
            ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( ""  ) ;
          } //endif
      } //endfor
    // The class's own Noneclass comes after the structure ones. Its header entry carries the Erase
    // declaration as extra lines joined by CR LF within one F_td entry. Erase is virtual in KOL
    // mode and override otherwise. M_declare_noneclass_methods_decl is then called with the class
    // as both arguments, before the New_instance line and the closing "end;".
    if ( THIS.Do.M_do_need_none( X_C ) )
     {
        L_class_search_name = ((C_Type)(X_C.Obj)).F_Final_name ;
        if ( ((C_Generator)(THIS.hard_link.Obj)).F_kol >= 0 ) 
         {
            ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  Noneclass_" + L_class_search_name + " = ^oNoneclass_" + L_class_search_name + ";"  ) ;
            ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  oNoneclass_" + L_class_search_name + " = object(o" + L_class_search_name + ")" + '\r' + '\n' + C_Generator.M_sp( 4 ) + "public procedure Erase" + '\r' + '\n' + "{$IFDEF _D5orHigher}(){$ENDIF}; virtual;"  ) ;
          }
        else
         {
            ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  Noneclass_" + L_class_search_name + " = " + ((C_Generator)(THIS.hard_link.Obj)).F_o_c + "(" + L_class_search_name + ")" + '\r' + '\n' + C_Generator.M_sp( 4 ) + "public procedure Erase" + '\r' + '\n' + "{$IFDEF _D5orHigher}(){$ENDIF}; override;"  ) ;
          } //endif
        THIS.Do.M_declare_noneclass_methods_decl( X_C, X_C ) ;
        if ( ((C_Generator)(THIS.hard_link.Obj)).F_kol < 0 ) ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( C_Generator.M_sp( 4 ) + "class function New_instance: Ref_obj; override; {kk}"  ) ;
        //endif
        ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( "  end;"  ) ;
        ((C_Generator)(THIS.hard_link.Obj.write)).F_td.Add( ""  ) ;
      } //endif
    // Marks the class as done: its slot in X_A is overwritten with the none type's hard link, so
    // the base check in later calls no longer finds it. The slot is replaced rather than removed,
    // so the indexes of other pending entries stay the same.
    L_zz = X_A.IndexOf( X_C ) ;
    X_A.set_obj(((int)( L_zz )), C_Type.NoneObj_C_Type.hard_link );
  }
//exception Memory
 catch( System.OutOfMemoryException gen_class_decl_exception ){
    // Out-of-memory is reported through Any_exception. It is rethrown only while Recursion_counter
    // is above 1, which is checked before the finally lowers it. Otherwise the method returns
    // normally, and lines already added to F_td and F_fd stay in place.
    AL4_system.Any_exception(gen_class_decl_exception);
    if ( AL4_system.Recursion_counter > 1 ) throw;
  }
//exception Recursion_overflow
 catch( TooDeepRecursionException too_deep_recursion ){
    // The depth exception is handled the same way; it normally comes from the check at the top of
    // a nested call. When Recursion_counter is 1 or less, it is reported and the method returns
    // normally.
    AL4_system.Any_exception(too_deep_recursion);
    if ( AL4_system.Recursion_counter > 1 ) throw;
  }
  finally
 {
    // Undoes the increment made just before the try, then releases the hard reference each object
    // local holds at exit.
    AL4_system.Recursion_counter--;
    L_v.Ref_dec_hard();
    L_f.Ref_dec_hard();
    L_p.Ref_dec_hard();
    L_str.Ref_dec_hard();
  }//endtry
}
 //endmethod
  } //endclass
} //endnamespace
