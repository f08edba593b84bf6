/*
 * Declares the C_For statement node and its method table Methods_C_For. New fills a node through
 * Do_init_fields_simple and Do_init_fields_not_simple, pointing its object references at NONE
 * objects rather than null. init_class_C_For builds the NONE and Dummy nodes with New_nofields and
 * gives them Noneclass_C_For. DESTRUCT resets this class's references to NONE before the base
 * destructor runs.
 */
using AL4;
//06.05.1988
//02.09.1988
//09.02.1991
//29.01.1994
//12.07.1998
//20.07.1998
//21.07.1998
// for modifier
// corrisponding to
// replicator
// replicator condition
//03.12.2018
//07.12.2018
//12.12.2018
//13.12.2018
//18.12.2018
//12.08.2019
//16.08.2019
//12.10.2019
//24.10.2019
//25.10.2019
//17.02.2020
//26.02.2020
namespace AL4_project
{
    public class Methods_C_For : Methods_C_Statement
    {
    
    	/// <summary>
    	/// An unbound table yields the NONE node instead of null.
    	/// </summary>
    	public C_For THIS{
	    get{
	        if (This_obj == null){
	            return(C_For.NoneObj_C_For);
	        }else{
	            return (C_For)This_obj;
	        }
            }
        }
        public Methods_C_For(C_For obj_this){
		This_obj = obj_this;
        }
    	public Methods_C_For(){
	}
        
        /// <summary>
        /// Each of the eight reference fields this class declares is reset here: F_Loop_ and
        /// F_Corresponding_ through the weak assignment, the rest through the hard one, with
        /// base.DESTRUCT last.
        /// </summary>
        public override  void DESTRUCT(){
            
            try{
            }finally{
                
                //diamond issue: THIS is unsafe while here.
                AL4_object.Object_assign_hard(ref THIS.F_Var, C_Var.NoneObj_C_Var);
                AL4_object.Object_assign_hard(ref THIS.F_Array, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_hard(ref THIS.F_Range1, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_hard(ref THIS.F_Range2, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_hard(ref THIS.F_In_struct_array, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_weak(ref THIS.F_Loop_, C_For.NoneObj_C_For);
                AL4_object.Object_assign_hard(ref THIS.F_By, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_weak(ref THIS.F_Corresponding_, C_For.NoneObj_C_For);
                
                base.DESTRUCT();
            }
        }
    }
    public class C_For : C_Statement
    {
	public static int First_localize_item_C_For;
	//C_For
	public static C_For NoneObj_C_For;
	public static C_For DummyObj_C_For;
	public Ref_obj F_Var;
	public Ref_obj F_Array;
	public Ref_obj F_Range1;
	public Ref_obj F_Range2;
	public bool F_Downto;
	public bool F_Infinite;
	public Ref_obj F_In_struct_array;
	/// <summary>
	/// Reset by weak assignment in DESTRUCT, as is F_Corresponding_, unlike the other references.
	/// </summary>
	public Ref_obj F_Loop_;
	public bool F_Breaked;
	public bool F_Continued;
	public Ref_obj F_By;
	public bool F_Has_next;
	public int F_Done;
	public int F_First_index_in_fun;
	public int F_Last_index_in_fun;
	public bool F_Unroll;
	public int F_Unroll_factor;
	public string F_Continue_label = "";
	public string F_Index_var = "";
	public Ref_obj F_Corresponding_;
	public int F_Index_value_offset;
	public int F_Total_FOR;
	public C_For Write { 
		get{
			return((C_For)write);
		}
		set{
			write = value;
		}
	}
	//C_For
	public static Ref_obj New(){
		// Do_init_fields_not_simple reads NoneObj_C_For, so init_class_C_For must have run first.
		C_For Result = new C_For();
		Result.hard_link = new Ref_obj(Result,0);
		Result.weak_link = new Ref_obj(Result,1);
		Result.Write = Result;
                
		Result.Do.This_obj = Result.weak_link.Obj;
                Do_init_fields_simple(Result);
		Do_init_fields_not_simple(Result);
		// Replaces the 0 written by Do_init_fields_simple, so a node from New starts with F_Work
		// 12 while one from New_nofields does not.
		Result.F_Work = 12;
		return Result.hard_link;
            }
        /// <summary>
        /// Gives the inherited statement fields and this class's flags and counters their defaults;
        /// F_Done starts at -1 rather than 0.
        /// </summary>
        public static void Do_init_fields_simple(C_For Result){
            Result.F_Level = 0;
            Result.F_Work = 0;
            Result.F_Starting_bracket = "";
            Result.F_Line = 0;
            Result.F_Pos = 0;
            Result.F_Index_in_fun = 0;
            Result.F_Inline_index = "";
            Result.F_Total_stmt = 0;
            Result.F_Native_f = 0;

            Result.F_Downto = false;
            Result.F_Infinite = false;
            Result.F_Breaked = false;
            Result.F_Continued = false;
            Result.F_Has_next = false;
            Result.F_Done = -1;
            Result.F_First_index_in_fun = 0;
            Result.F_Last_index_in_fun = 0;
            Result.F_Unroll = false;
            Result.F_Unroll_factor = 0;
            Result.F_Continue_label = "";
            Result.F_Index_var = "";
            Result.F_Index_value_offset = 0;
            Result.F_Total_FOR = 0;
        }
        
        /// <summary>
        /// F_Loop_ and F_Corresponding_ start at this class's own NONE node, the expressions at the
        /// C_Expr one.
        /// </summary>
        public static void Do_init_fields_not_simple(C_For Result){
            Result.F_Function_ = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_Block_ = new DynAObjWeak(NoneObj_C_Statement.hard_link);
            Result.F_Var = C_Var.NoneObj_C_Var.hard_link;
            Result.F_Array = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Range1 = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Range2 = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_In_struct_array = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Loop_ = NoneObj_C_For.hard_link;
            Result.F_By = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Corresponding_ = NoneObj_C_For.hard_link;
        }
	/// <summary>
	/// Skipping both initialisers is what lets init_class_C_For create the NONE node before
	/// NoneObj_C_For exists.
	/// </summary>
	public static Ref_obj New_nofields(){
		C_For Result = new C_For();
		Result.hard_link = new Ref_obj(Result,2);
		Result.weak_link = new Ref_obj(Result,1);
		Result.Write = Result;
		
		Result.Do.This_obj = Result.weak_link.Obj;
		return Result.hard_link;
	}
        
	public static Ref_obj New_owned(Ref_obj owner){
            Ref_obj result;
            result = New();
            result.Obj.Owned_by(owner);
            return result;
        }
	public C_For(){
		DO = new Methods_C_For(this);
	}
	/// <summary>
	/// The NONE node's write link goes to the Dummy node, so writes aimed at NONE fall on Dummy.
	/// </summary>
	public static void init_class_C_For(){
		NoneObj_C_For = (C_For)New_nofields().Obj;
		NoneObj_C_For.hard_link.Count = -1;
		NoneObj_C_For.Is_NONE_object = true;
		DummyObj_C_For = (C_For)New_nofields().Obj;
		NoneObj_C_For.write = DummyObj_C_For;
		NoneObj_C_For.DO = new Noneclass_C_For(NoneObj_C_For);
		DummyObj_C_For.DO = new Noneclass_C_For(DummyObj_C_For);
	}
	/// <summary>
	/// Returns the parent class's NONE object, while NONE_obj_instance returns this class's own.
	/// </summary>
	public override AL4_object NONE_base_obj(){
		return(C_Statement.NoneObj_C_Statement);
	}
	public override Ref_obj NONE_obj_instance(){
		return(NoneObj_C_For.hard_link);
	}
	//attr
	public Methods_C_For Do{
		get{
			return((Methods_C_For)DO);
		}
	}
        static C_For(){
            First_localize_item_C_For = 0;
        }
        public static FixAStr DATA = new FixAStr(new[]{(""),});
	
    }
}
