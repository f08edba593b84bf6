namespace AL4_project {
using AL4;
using System;

//source file: ..\al4\Al4DelphiCompiler.Clas.Table.pas
//Machine generated file. Do not edit. Change at source and compile!
public class C_Table:AL4.AL4_object {
   public C_Table Write {
      get {
         return (C_Table)(write);
      }//get
      set {
         write=value; 
      }
   }//Write

   //Original:: class function TAL4C_Table.NEW$
   public static Ref_obj New () {
      C_Table Result = new C_Table();
      Result.hard_link=new Ref_obj(Result,0);
      Result.weak_link=new Ref_obj(Result,1);
      Result.Write=Result;
      Result.Do.This_obj=Result.weak_link.Obj;
      Do_init_fields_simple (Result);
      Do_init_fields_not_simple (Result);
      return Result.hard_link;
   }//New


   //Original:: class procedure TAL4C_Table.INIT_FIELDS_simple
   public static void Do_init_fields_simple (C_Table Result) {
      Result.F_whole_name="";
      Result.F_Name_actual="";
      Result.F_Line=0;
      Result.F_Pos=0;
      Result.F_Compiled=false;
      Result.F_is_not_null=false;
      Result.F_last_operand_type=0;
      Result.F_joined_table_used=false;
   }//Do_init_fields_simple


   //Original:: class procedure TAL4C_Table.INIT_FIELDS_not_simple
   public static void Do_init_fields_not_simple (C_Table Result) {
      Result.F_Base_=C_Type.NoneObj_C_Type.hard_link;
      Result.F_Names=new DynAStr();
      Result.F_Counter=new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
      Result.F_Not_null=new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
      Result.F_Renamed=new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
      Result.F_Actual=new DynAStr();
      Result.F_parser=C_Parser.NoneObj_C_Parser.hard_link;
      Result.F_joins=new DynAObjHard(C_Table.St_join.NoneObj_St_join.hard_link);
      Result.F_tables_=new DynAObjWeak(C_Table.NoneObj_C_Table.hard_link);
      Result.F_idb_=C_Type.NoneObj_C_Type.hard_link;
   }//Do_init_fields_not_simple


   //Original:: class function TAL4C_Table.NEW_nofields$
   public static Ref_obj New_nofields () {
      C_Table Result = new C_Table();
      Result.hard_link=new Ref_obj(Result,2);
      Result.weak_link=new Ref_obj(Result,1);
      Result.Write=Result;
      Result.Do.This_obj=Result.weak_link.Obj;
      return Result.hard_link;
   }//New_nofields


   //Original: class function TAL4C_Table.NEW_owned(owner: hard_obj): hard_obj;
   public static Ref_obj New_owned (Ref_obj owner) {
      Ref_obj Result = C_Table.New();
      Result.Obj.Owned_by(owner);
      return Result;
   }//New_owned


   //Original: class procedure TAL4C_Table.INIT_CLASS;
   public static void init_class_C_Table () {
      C_Table.NoneObj_C_Table=(C_Table)C_Table.New_nofields().Obj;
      C_Table.NoneObj_C_Table.hard_link.Count=-1;
      C_Table.NoneObj_C_Table.Is_NONE_object=true;
      C_Table.DummyObj_C_Table=(C_Table)C_Table.New_nofields().Obj;
      C_Table.NoneObj_C_Table.write=(C_Table)C_Table.DummyObj_C_Table;
      C_Table.NoneObj_C_Table.DO=new AL4_project.Noneclass_C_Table(C_Table.NoneObj_C_Table);
      C_Table.DummyObj_C_Table.DO=new AL4_project.Noneclass_C_Table(C_Table.DummyObj_C_Table);
   }//init_class_C_Table


   //Original: function TAL4C_Table.NONE_base_obj: TAL4_object;
   public override AL4_object NONE_base_obj () {
      AL4_object Result=null;
      return Result;
   }//NONE_base_obj


   //Original: function TAL4C_Table.NONE_obj_instance: hard_obj;
   public override Ref_obj NONE_obj_instance () {
      Ref_obj Result=C_Table.NoneObj_C_Table.hard_link;
      return Result;
   }//NONE_obj_instance


   //Original:: property TAL4C_Table.Do :Methods_C_Table read get_DO;
   public Methods_C_Table Do {
      get {
         return (Methods_C_Table)DO;
      }//get
   }//Do

   public string F_whole_name="";
   //Original: whole_name: string{path=whole_name; path_sys=whole_name}

   public string F_Name_actual="";
   //Original: Name_actual: string{path=Name_actual; path_sys=Name_actual}

   //Original: constructor TAL4C_Table.CREATE
   public C_Table () {
      DO=new Methods_C_Table(this);//class instance of dialect methods
   }//C_Table


   //Original: class procedure TAL4C_Table.M_check_table_base_structure_field_type(field, parse: hard_obj);
   public static void M_Check_table_base_structure_field_type (Ref_obj X_Field, Ref_obj X_Parse) {
      byte Casevar1=((C_Type)((C_Var)X_Field.Obj).F_Type_.Obj).F_Kind;
      switch (Casevar1) {
      case 4: //IntF
         if (!((C_Var)X_Field.Obj).F_Is_array) {
            return;
         }
         if ("{byte}".Equals(((C_Type)((C_Var)X_Field.Obj).F_Type_.Obj).F_Names.get_str(0))) {
            return;
         }
         break;
      case 0: case 1: case 2: case 3: //BoolF|FunF|RealF|StrF
         if (!((C_Var)X_Field.Obj).F_Is_array) {
            return;
         }
         break;
      case 6: //DateF
         if (AL4_system.ArrayContains(new String[]{"{date_time}","{id}","{identity}"},((C_Type)((C_Var)X_Field.Obj).F_Type_.Obj).F_Names.get_str(0))) {
            return;
         }
         break;
      }//case
      ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table]+", but found: "+C_Type.Names_E_kind_type[((C_Type)((C_Var)X_Field.Obj).F_Type_.Obj).F_Kind]);
   }//M_check_table_base_structure_field_type


   //Original: class function TAL4C_Table.M_comp_of$(parse: hard_obj): hard_obj;
   public static Ref_obj M_comp_of (Ref_obj X_P) {
      Ref_obj Result=C_Compiler.NoneObj_C_Compiler.hard_link;
      AL4_object.Object_assign_hard(ref Result,AL4.AL4_system.As_obj(((C_Parser)X_P.Obj).F_Compiler_,C_Compiler.NoneObj_C_Compiler.hard_link).Obj);
      return Result;
   }//M_comp_of


   //Original: class function TAL4C_Table.M_is_alias$(a: string;join: narrow_oa_of_hard_obj): boolean;
   public static bool M_is_alias (string X_A, ArrayObjHard X_Join) {
      bool Result=false;
      long j_var3=0;
      Ref_obj j_var4=C_Table.St_join.New();
      try {
         long i_var2=0;
         long j_var4a=X_Join.Count-1; 
         j_var4a+=1;
         for (j_var3=i_var2; j_var3<j_var4a; j_var3++) {
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            AL4_object.Object_assign_hard(ref j_var4,((Structure_any)X_Join.get_obj((int)j_var3).Obj).Clone().Obj);
            j_var4.Ref_dec_hard();
            if (((C_Table.St_join)j_var4.Obj).f_Alias_t.Equals(X_A)) {
               Result=true;
               return Result;
            }
         }
         return Result;
      }
      finally {
         j_var4.Discard_struct();
      }
   }//M_is_alias


   //Original: class function TAL4C_Table.M_joined_table$(a: string;join, table: narrow_oa_of_hard_obj): hard_obj;
   public static Ref_obj M_joined_table (string X_A, ArrayObjHard X_Join, ArrayObjHard X_Table) {
      Ref_obj Result=C_Table.NoneObj_C_Table.hard_link;
      long j_var5=0;
      Ref_obj j_var6=C_Table.St_join.New();
      long j_var7=0;
      try {
         long i_var4=0;
         long j_var6a=X_Join.Count-1; 
         j_var6a+=1;
         for (j_var5=i_var4; j_var5<j_var6a; j_var5++) {
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            AL4_object.Object_assign_hard(ref j_var6,((Structure_any)X_Join.get_obj((int)j_var5).Obj).Clone().Obj);
            j_var6.Ref_dec_hard();
            j_var7=j_var5;
            if (((C_Table.St_join)j_var6.Obj).f_Alias_t.Equals(X_A)) {
               AL4_object.Object_assign_hard(ref Result,X_Table.get_obj((int)j_var7).Obj);
               return Result;
            }
         }
         return Result;
      }
      finally {
         j_var6.Discard_struct();
      }
   }//M_joined_table


   //Original: class function TAL4C_Table.M_ending_with_apostroph(parse: hard_obj): boolean;
   public static bool M_ending_with_apostroph (Ref_obj X_Parse) {
      bool Result=false;
      long j_var8=0;
      long p=((C_Parser)X_Parse.Obj).F_Pos;
      try {
         long i_var6=1;
         long j_var8a=80; 
         j_var8a+=1;
         for (j_var8=i_var6; j_var8<j_var8a; j_var8++) {
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            if (!((C_Parser)X_Parse.Obj).Do.M_Symbol("-")) {
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("'")) {
                  Result=true;
                  return Result;
               }
               Result=false;
               return Result;
            }
         }
      }
      finally {
         ((C_Parser)X_Parse.Obj.write).F_Pos=p;
      }
      return Result;
   }//M_ending_with_apostroph


   //Original: class function TAL4C_Table.M_recognize_joins$(parse: hard_obj;join, info: narrow_oa_of_hard_obj): hard_obj;
   public static Ref_obj M_recognize_joins (AL4.Ref_obj X_Parse, AL4.ArrayObjHard X_Join, AL4.ArrayObjHard X_Info) {
      Ref_obj Result=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj tst=C_Type.NoneObj_C_Type.hard_link;
      Ref_obj fun=C_Fun.NoneObj_C_Fun.hard_link;
      DynAStr names=new DynAStr();
      long i_var9=0;
      string comm="";
      Ref_obj exx=C_Expr.NoneObj_C_Expr.hard_link;
      bool left_join=false;
      string left_s="";
      string left_t="";
      string tt="";
      Ref_obj tab=C_Table.NoneObj_C_Table.hard_link;
      Ref_obj st2=C_Table.St_join.New();
      long p=0;
      Ref_obj exx1=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj exx2=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj exx3=C_Expr.NoneObj_C_Expr.hard_link;
      long j_var10b;
      long j_var11b; 
      try {
         AL4_object.Object_assign_hard(ref Result,C_Expr.New().Obj);
         ((C_Expr)Result.Obj.write).F_Operation=(byte)1;
         ((C_Expr)Result.Obj.write).F_Sign=(byte)21;
   
         AL4_object.Object_assign_hard(ref tst,((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_class.Obj);
         AL4_object.Object_assign_hard(ref fun,((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
   
         names.Delete_range(0,2147483647);
   
         j_var10b=((C_Parser)X_Parse.Obj).F_Pos;
         j_var11b=((C_Parser)X_Parse.Obj).Do.M_Last(); 
         j_var11b+=1;
         for (i_var9=j_var10b; i_var9<j_var11b; i_var9++) {
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
   
            //Recognize and left a comment
            if (((C_Parser)X_Parse.Obj).Do.M_Symbol("--")) {
               if (!C_Table.M_ending_with_apostroph(X_Parse)) {
                  ((C_Parser)X_Parse.Obj).Do.M_Skip_to(""+'\r'+'\n');
                  if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
                     ((C_Parser)X_Parse.Obj).Do.M_Fin();
                  }
               }
               else {
                  comm=""+'\r'+'\n'+"--"+((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                  comm=comm+"'"+((C_Parser)X_Parse.Obj).Do.M_Skip_to("'")+"'"+'\r'+'\n';
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                  if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
                     ((C_Parser)X_Parse.Obj).Do.M_Fin();
                  }
                  AL4_object.Object_assign_hard(ref exx,C_Expr.New().Obj);
                  ((C_Expr)exx.Obj.write).F_Operation=(byte)11;
                  ((C_Expr)exx.Obj.write).F_Is_const=true;
                  AL4_object.Object_assign_hard(ref ((C_Expr)exx.Obj.write).F_Var_arg,C_Var.New().Obj);
                  ((C_Var)((C_Expr)exx.Obj).F_Var_arg.Obj.write).F_Line=0;
                  ((C_Var)((C_Expr)exx.Obj).F_Var_arg.Obj.write).F_Is_const=true;
                  AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)exx.Obj).F_Var_arg.Obj.write).F_Type_,((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                  ((C_Var)((C_Expr)exx.Obj).F_Var_arg.Obj.write).F_Str_c=comm;
                  ((C_Var)((C_Expr)exx.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                  ((C_Fun)fun.Obj).F_All_expr.Add(exx);
                  ((C_Expr)Result.Obj.write).F_Items_.Add(exx);
               }
            }
            else {
               left_join=false;
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("OUTER")) {
                  left_s=" OUTER ";
                  left_join=true;
               }
               else {
                  left_s="";
               }
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("LEFT")) {
                  left_t=" LEFT ";
                  left_join=true;
               }
               else {
                  left_t="";
               }
               if ("".Equals(left_s)&&((C_Parser)X_Parse.Obj).Do.M_Symbol("OUTER")) {
                  left_s=" OUTER ";
                  left_join=true;
               }
               if (!"".Equals(left_s)&&"".Equals(left_t)) {
                  left_s=" RIGHT"+left_s;
               }
               if (left_join) {
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("JOIN");
               }
               else if (!((C_Parser)X_Parse.Obj).Do.M_Symbol("JOIN")) {
                  break;
               }
   
               //Wait table name
               tt=((C_Parser)X_Parse.Obj).Do.M_Ident();
               AL4_object.Object_assign_hard(ref tab,((C_Type)tst.Obj).Do.M_Find_table(tt).Obj);
               tab.Ref_dec_hard();
   
               //Wait alias
               AL4_object.Object_assign_hard(ref st2,C_Table.St_join.New().Obj);
               ((C_Table.St_join)st2.Obj.write).f_Left=!"".Equals(left_t);
               ((C_Table.St_join)st2.Obj.write).f_Outer=!"".Equals(left_s);
               ((C_Table.St_join)st2.Obj.write).f_Name_t=tt;
               ((C_Table.St_join)st2.Obj.write).f_Alias_t=((C_Parser)X_Parse.Obj).Do.M_Ident();
               if (names.IndexOf(((C_Table.St_join)st2.Obj).f_Alias_t)>=0) {
                  ((C_Parser)X_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+16]+": "+((C_Table.St_join)st2.Obj).f_Alias_t);
               }
               names.Add(((C_Table.St_join)st2.Obj).f_Alias_t);
               X_Info.Add(((Structure_any)((Structure_any)st2.Obj).Clone().Obj).Clone());
               X_Join.Add(tab);
   
               //Wait ON table
               ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");//Tolerates a superfluous comma before ON
               ((C_Parser)X_Parse.Obj).Do.M_Wait("ON");
               ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
               ((C_Table)X_Join.get_obj(X_Join.Count-1).Obj.write).F_joined_table_used=false;
               p=((C_Parser)X_Parse.Obj).F_Pos;
               AL4_object.Object_assign_hard(ref exx1,C_Expr.M_New_str(X_Parse,""+'\r'+'\n'+left_t+left_s+"JOIN "+((C_Table)tab.Obj).F_Name_actual+" "+((C_Table.St_join)st2.Obj).f_Alias_t+" ON (").Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(exx1);
               exx1.Ref_dec_hard();
               AL4_object.Object_assign_hard(ref exx2,C_Table.M_recognize_where(X_Parse,X_Info,X_Join).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(exx2);
               exx2.Ref_dec_hard();
               ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
               AL4_object.Object_assign_hard(ref exx3,C_Expr.M_New_str(X_Parse,")").Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(exx3);
               exx3.Ref_dec_hard();
               ((C_Expr)Result.Obj.write).F_Items_.Add(exx1);
               ((C_Expr)Result.Obj.write).F_Items_.Add(exx2);
               ((C_Expr)Result.Obj.write).F_Items_.Add(exx3);
               if (!((C_Table)X_Join.get_obj(X_Join.Count-1).Obj).F_joined_table_used) {
                  long p2=((C_Parser)X_Parse.Obj).F_Pos;
                  try {
                     ((C_Parser)X_Parse.Obj.write).F_Pos=p;
                     ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+17]+" ("+((C_Table)tab.Obj).F_Names.get_str(0)+") "+AL4_system.Localize_str[C_Table.First_localize_item_C_Table+18]);
                  }
                  finally {
                     ((C_Parser)X_Parse.Obj.write).F_Pos=p2;
                  }
               }
               if (!((C_Parser)X_Parse.Obj).Do.M_Next_symbol("--")) {
                  if (!((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                     break;
                  }
                  if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
                     ((C_Parser)X_Parse.Obj).Do.M_Fin();
                  }
               }
            }
         }
         //End joined tables
   
         return Result;
      }
      catch (System.OutOfMemoryException e){
         AL4_system.Any_exception(e);
         if (AL4_system.Recursion_counter>1) {
            throw;
         }
         return C_Expr.NoneObj_C_Expr.hard_link;
      }
      finally {
         tst.Ref_dec_hard();
         fun.Ref_dec_hard();
         names.Clear();
         exx.Ref_dec_hard();
         tab.Ref_dec_hard();
         st2.Discard_struct();
         exx1.Ref_dec_hard();
         exx2.Ref_dec_hard();
         exx3.Ref_dec_hard();
      }
   }//M_recognize_joins


   //Original: class function TAL4C_Table.M_Recognize_SQL$(key: string;parse: hard_obj): hard_obj;
   public static Ref_obj M_Recognize_SQL (string X_Key, AL4.Ref_obj X_Parse) {
      Ref_obj Result=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj fun=C_Fun.NoneObj_C_Fun.hard_link;
      Ref_obj comm_arg=C_Expr.NoneObj_C_Expr.hard_link;
      DynAObjHard by=new DynAObjHard(C_Table.St_join.NoneObj_St_join.hard_link);
      DynAObjHard tables=new DynAObjHard(C_Table.NoneObj_C_Table.hard_link);
      try {
         AL4_object.Object_assign_hard(ref fun,((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
         AL4_object.Object_assign_hard(ref comm_arg,C_Expr.M_New_str(X_Parse,X_Key+" ").Obj);
         ((C_Fun)fun.Obj).F_All_expr.Add(comm_arg);
         comm_arg.Ref_dec_hard();
   
         AL4_object.Object_assign_hard(ref Result,C_Expr.New().Owned_by(fun).Obj);
         ((C_Expr)Result.Obj.write).F_Operation=(byte)1;
         ((C_Expr)Result.Obj.write).F_Sign=(byte)21;
         ((C_Expr)Result.Obj.write).F_Items_.Add(comm_arg);
         //cr2lf:BEGIN CASE push("key");
         int Casevar2=-1; //-1=OTHERCASE
         string Casevar2a=X_Key;
         if (Casevar2a=="DELETE") {
            Casevar2=0;
         }//(STR_EQ_block)
         if (Casevar2a=="INSERT") {
            Casevar2=1;
         }//(STR_EQ_block)
         if (Casevar2a=="UPDATE") {
            Casevar2=2;
         }//(STR_EQ_block)
         if (Casevar2a=="SELECT") {
            Casevar2=3;
         }//(STR_EQ_block)

         int Casevar2b=Casevar2;
         switch (Casevar2b) {
         case 0:
            C_Table.M_recognize_DELETE(X_Parse,Result);
            break;
         case 1:
            C_Table.M_recognize_INSERT(X_Parse,Result);
            break;
         case 2:
            C_Table.M_recognize_UPDATE(X_Parse,Result);
            break;
         case 3:
            by.Delete_range_struc(0,2147483647);
            tables.Delete_range(0,2147483647);
            C_Table.M_recognize_SELECT(X_Parse,Result,by,tables);
            break;
         default: ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+19]+": "+X_Key);
            break;
         }//case

         return Result;
      }
      catch (System.OutOfMemoryException e){
         AL4_system.Any_exception(e);
         if (AL4_system.Recursion_counter>1) {
            throw;
         }
         return C_Expr.NoneObj_C_Expr.hard_link;
      }
      finally {
         fun.Ref_dec_hard();
         comm_arg.Ref_dec_hard();
         by.Clear();
         tables.Clear();
      }
   }//M_Recognize_SQL


   //Original: class function TAL4C_Table.M_expr_info$(x: hard_obj): string;
   public static string M_expr_info (Ref_obj X_X) {
      string Result="";
      Ref_obj ex=C_Expr.NoneObj_C_Expr.hard_link;
      try {
         Result=C_Expr.Names_E_operation[(int)((C_Expr)X_X.Obj).F_Operation];
         if (((C_Expr)X_X.Obj).F_Operation==(byte)11) {
            Result=Result+", ";
            //cr2lf:BEGIN CASE push("%Casevar3");
            Ref_obj Casevar3=((C_Expr)X_X.Obj).F_Var_arg; //with block variable
            int Casevar4=((C_Type)((C_Var)Casevar3.Obj).F_Type_.Obj).F_Kind;
            switch (Casevar4) {
            case 0: //BoolF
               Result=Result+C_String_functions.M_if_else(((C_Var)Casevar3.Obj).F_Int_c!=0,"TRUE","FALSE");
               break;
            case 1: case 4: //IntF|IntF
               Result=Result+AL4_system.Str(((C_Var)Casevar3.Obj).F_Int_c);
               break;
            case 2: //RealF
               Result=Result+AL4_system.Str(((C_Var)Casevar3.Obj).F_Real_c);
               break;
            case 3: //StrF
               Result=Result+((C_Var)Casevar3.Obj).F_Str_c;
               break;
            case 5: //Err
               break;
            case 6: //DateF
               break;
            }//case
            return Result;
         }//with Casevar3
         if (((C_Expr)X_X.Obj).F_Operation==(byte)1&&((C_Expr)X_X.Obj).F_Sign==(byte)21) {
            Result=Result+", 'CONCAT', ";
            long g2b=((C_Expr)X_X.Obj).F_Items_.Count; 
            for (int j_var11=0; j_var11<g2b; j_var11++) {
               AL4_object.Object_assign_hard(ref ex,((C_Expr)X_X.Obj).F_Items_.get_obj(j_var11).Obj);
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
               Result=Result+"{"+C_Expr.Names_E_operation[(int)((C_Expr)ex.Obj).F_Operation]+", "+((C_Var)((C_Expr)ex.Obj).F_Var_arg.Obj).F_Str_c+"} ";
            }//for
         }//if
   
         return Result;
      }
      finally {
         ex.Ref_dec_hard();
      }
   }//M_expr_info


   //Original: class procedure TAL4C_Table.M_recognize_DELETE(parse, st: hard_obj);
   public static void M_recognize_DELETE (Ref_obj X_Parse, Ref_obj X_St) {
      Ref_obj tst=C_Type.NoneObj_C_Type.hard_link;
      Ref_obj fun=C_Fun.NoneObj_C_Fun.hard_link;
      string comm="";
      string tt="";
      Ref_obj tab=C_Table.NoneObj_C_Table.hard_link;
      bool alias=false;
      string tb="";
      DynAObjHard tables=new DynAObjHard(C_Table.NoneObj_C_Table.hard_link);
      DynAObjHard by=new DynAObjHard(C_Table.St_join.NoneObj_St_join.hard_link);
      Ref_obj st2=C_Table.St_join.New();
      Ref_obj exp1=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj st3=C_Table.St_join.New();
      Ref_obj exp2=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj exp3=C_Expr.NoneObj_C_Expr.hard_link;
      try {
         AL4_object.Object_assign_hard(ref tst,((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_class.Obj);
         AL4_object.Object_assign_hard(ref fun,((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
         comm="DELETE";
         ((C_Parser)X_Parse.Obj).Do.M_Symbol("FROM");
         tt=((C_Parser)X_Parse.Obj).Do.M_Ident();
         AL4_object.Object_assign_hard(ref tab,((C_Type)tst.Obj).Do.M_Find_table(tt).Obj);
         tab.Ref_dec_hard();
   
         //Advanced syntax
         ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
         alias=((C_Parser)X_Parse.Obj).Do.M_Next_is_letter();
         if (alias&&!((C_Parser)X_Parse.Obj).Do.M_Next_symbol("WHERE")) {
            tb=((C_Parser)X_Parse.Obj).Do.M_Ident();
            if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                      tables.Add(tab);
               AL4_object.Object_assign_hard(ref st2,C_Table.St_join.New().Obj);
               ((C_Table.St_join)st2.Obj.write).f_Name_t=((C_Table)tab.Obj).F_Name_actual;
               ((C_Table.St_join)st2.Obj.write).f_Alias_t=tb;
               by.Add(((Structure_any)st2.Obj).Clone());
               AL4_object.Object_assign_hard(ref exp1,C_Table.M_recognize_joins(X_Parse,tables,by).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(exp1);
               exp1.Ref_dec_hard();
               if (((C_Expr)exp1.Obj).F_Items_.Count==0) {
                  AL4_object.Object_assign_hard(ref exp1,C_Expr.NoneObj_C_Expr.hard_link.Obj);
               }
            }
         }
         else {
            tables.Add(tab);
            AL4_object.Object_assign_hard(ref st3,C_Table.St_join.New().Obj);
            ((C_Table.St_join)st3.Obj.write).f_Name_t=((C_Table)tab.Obj).F_Name_actual;
            ((C_Table.St_join)st3.Obj.write).f_Alias_t="";
            by.Add(((Structure_any)st3.Obj).Clone());
            if (!((C_Parser)X_Parse.Obj).Do.M_Next_symbol("WHERE")) {
               ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
            }
         }
         if (by.Count>1) {
            comm=comm+" FROM "+((C_Table)tab.Obj).F_Name_actual+" "+tb+" ";
            if (!AL4_system.Is_none(exp1)) {
               ((C_Expr)X_St.Obj.write).F_Items_.Add(exp1);
            }
         }
         else {
            comm=comm+" FROM "+((C_Table)tab.Obj).F_Name_actual+" ";
         }
         ((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj.write).F_Str_c=comm;
   
         //All records
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("ALL")) {
            return;
         }
         //Filter

         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("WHERE")) {
            AL4_object.Object_assign_hard(ref exp2,C_Expr.M_New_str(X_Parse,""+'\r'+'\n'+"WHERE ").Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(exp2);
            exp2.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(exp2);
   
                       AL4_object.Object_assign_hard(ref exp3,C_Table.M_recognize_where(X_Parse,by,tables).Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(exp3);
            exp3.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(exp3);
         }
   
         if (tables.Count<=1&&AL4_system.Is_none(exp3)) {
            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+20]);
         }
      }
      catch (System.OutOfMemoryException e){
         AL4_system.Any_exception(e);
         if (AL4_system.Recursion_counter>1) {
            throw;
         }
         return;
      }
      finally {
         tst.Ref_dec_hard();
         fun.Ref_dec_hard();
         tab.Ref_dec_hard();
         tables.Clear();
         by.Clear();
         st2.Discard_struct();
         exp1.Ref_dec_hard();
         st3.Discard_struct();
         exp2.Ref_dec_hard();
         exp3.Ref_dec_hard();
      }
   }//M_recognize_DELETE


   //Original: class procedure TAL4C_Table.M_recognize_INSERT(parse,st: hard_obj);
   public static void M_recognize_INSERT (Ref_obj X_Parse, Ref_obj X_St) {
      Ref_obj tst=C_Type.NoneObj_C_Type.hard_link;
      Ref_obj fun=C_Fun.NoneObj_C_Fun.hard_link;
      Ref_obj translator_type=C_Type.NoneObj_C_Type.hard_link;
      string tt="";
      Ref_obj tab=C_Table.NoneObj_C_Table.hard_link;
      DynAObjHard fields=new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
      DynAObjHard sql_args=new DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link);
      Ref_obj from_bulk=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj comm_arg=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj fld=C_Var.NoneObj_C_Var.hard_link;
      Ref_obj conv=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj arglist=C_Expr.NoneObj_C_Expr.hard_link;
      bool comm_appeared=false;
      DynAObjHard tables=new DynAObjHard(C_Table.St_join.NoneObj_St_join.hard_link);
      Ref_obj st2=C_Table.St_join.New();
      DynAObjHard tabs=new DynAObjHard(C_Table.NoneObj_C_Table.hard_link);
      long pp=0;
      bool came_comment=false;
      string comm="";
      Ref_obj tok=C_Var.NoneObj_C_Var.hard_link;
      bool took_bracket=false;
      string tt2="";
      Ref_obj fld2=C_Var.NoneObj_C_Var.hard_link;
      bool is_not_null_was=false;
      long p2=0;
      bool waited_bracket=false;
      Ref_obj sqlarg=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj conv2=C_Expr.NoneObj_C_Expr.hard_link;
      string word="";
      string word2="";
      Ref_obj solo=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj fun2=C_Fun.NoneObj_C_Fun.hard_link;
      Ref_obj ass=C_Assign.NoneObj_C_Assign.hard_link;
      long found_source_bulk=0;
      Ref_obj argg=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj com=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj exp2=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj comma_arg=C_Expr.NoneObj_C_Expr.hard_link;
      string comm2="";
      Ref_obj x2=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj exxc=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj exp3=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj exp1=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj x=C_Expr.NoneObj_C_Expr.hard_link;
      int j_var13c;
      int j_var14c;
      int j_var15c;
      int j_var16c;
      int j_var17c;
      int j_var18c;
      int j_var19c;
      int j_var20c;
      int j_var21c;
      int j_var22c;
      bool j_var24c;
      bool j_var25c;
      long j_var26c;
      try {
         AL4_object.Object_assign_hard(ref tst,((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_class.Obj);
         AL4_object.Object_assign_hard(ref fun,((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
         AL4_object.Object_assign_hard(ref translator_type,((C_Type)((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
         translator_type.Ref_dec_hard();
         //*
         //* Read name of table for insert, find it in class
         //*
         if (AL4_system.Is_none(translator_type)) {
            ((C_Parser)X_Parse.Obj).Do.M_Err("{DB} class was not found");
         }
         ((C_Parser)X_Parse.Obj).Do.M_Symbol("INTO");
         tt=((C_Parser)X_Parse.Obj).Do.M_Ident();
         AL4_object.Object_assign_hard(ref tab,((C_Type)tst.Obj).Do.M_Find_table(tt).Obj);
         tab.Ref_dec_hard();
   
         //*
         //* Generate first SQL sentence part
         //*
         ((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj.write).F_Str_c=((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Str_c+" INTO "+((C_Table)tab.Obj).F_Name_actual+" ("+'\r'+'\n';
         ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
   
         //*
         //* BY part wait and recognize
         //*
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("BY")) {
            fields.Delete_range(0,2147483647);
            sql_args.Delete_range(0,2147483647);
            AL4_object.Object_assign_hard(ref from_bulk,C_Expr.M_Recognize(X_Parse).Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(from_bulk);
            from_bulk.Ref_dec_hard();
   
            C_Table.M_arrays_are_not_allowed(from_bulk,X_Parse);
            if (((C_Expr)from_bulk.Obj).Do.M_Type_expr().Obj!=((C_Table)tab.Obj).F_Base_.Obj) {
               ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+21]+" "+((C_Type)((C_Table)tab.Obj).F_Base_.Obj).Do.M_Whole_name()+" "+AL4_system.Localize_str[C_Table.First_localize_item_C_Table+22]+": "+((C_Type)((C_Expr)from_bulk.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name());
            }
   
            ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
            if (((C_Parser)X_Parse.Obj).Do.M_Symbol("BUT")) {
               AL4_object.Object_assign_hard(ref comm_arg,C_Expr.M_Recognize(X_Parse).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(comm_arg);
               comm_arg.Ref_dec_hard();
               if (!((C_Expr)comm_arg.Obj).Do.M_Is_array()||((C_Type)((C_Expr)comm_arg.Obj).Do.M_Type_expr().Obj).F_Kind!=3) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+23]);
               }
            }
   
            for (j_var13c=((C_Type)((C_Table)tab.Obj).F_Base_.Obj).F_Field.Count, j_var14c=0; j_var14c<j_var13c; j_var14c++) {
               AL4_object.Object_assign_hard(ref fld,((C_Type)((C_Table)tab.Obj).F_Base_.Obj).F_Field.get_obj(j_var14c).Obj);
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
               if (((C_Table)tab.Obj).F_Counter.IndexOf(fld)<0&&!((C_Var)fld.Obj).F_Is_array) {
                  fields.Add(fld);
               }
            }

            if (fields.Count==0) {
               ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+24]);
            }
            for (j_var15c=fields.Count, j_var16c=0; j_var16c<j_var15c; j_var16c++) {
               AL4_object.Object_assign_hard(ref fld,fields.get_obj(j_var16c).Obj);
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
               AL4_object.Object_assign_hard(ref conv,C_Expr.New().Owned_by(fun).Obj);
               ((C_Expr)conv.Obj.write).F_Operation=(byte)7;
               AL4_object.Object_assign_weak(ref ((C_Expr)conv.Obj.write).F_Arg1_,from_bulk.Obj);
               AL4_object.Object_assign_hard(ref ((C_Expr)conv.Obj.write).F_Var_arg,fld.Obj);
               //* GENERATED sql string for v and add them to the sql call parameter list
               AL4_object.Object_assign_hard(ref arglist,C_Table.M_value_to_sql_string(((C_Var)fld.Obj).F_Type_,conv,translator_type,X_Parse,true).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(arglist);
               arglist.Ref_dec_hard();
               sql_args.Add(arglist);
            }
         }
         else {
            AL4_object.Object_assign_hard(ref st2,C_Table.St_join.New().Obj);
            ((C_Table.St_join)st2.Obj.write).f_Name_t=((C_Table)tab.Obj).F_Name_actual;
            ((C_Table.St_join)st2.Obj.write).f_Alias_t="";
            tables.Add(((Structure_any)st2.Obj).Clone());
            tabs.Add(tab);
            comm_appeared=false;
            long i_var26=((C_Parser)X_Parse.Obj).F_Pos;
            j_var26c=((C_Parser)X_Parse.Obj).Do.M_Last()+3000000; //additional chars of comment
            j_var26c+=1;
            for (pp=i_var26; pp<j_var26c; pp++) {
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
   
               if (comm_appeared) {
                  ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
               }
               comm_appeared=true;
               if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
                  ((C_Parser)X_Parse.Obj).Do.M_Fin();
               }
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("--")) {
                  came_comment=true;
                  comm=""+'\r'+'\n'+"--"+((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                  comm=comm+"'"+((C_Parser)X_Parse.Obj).Do.M_Skip_to("'")+"'"+'\r'+'\n';
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                  if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
                     ((C_Parser)X_Parse.Obj).Do.M_Fin();
                  }
   
                  AL4_object.Object_assign_hard(ref tok,C_Var.New().Owned_by(fun).Obj);
                  ((C_Var)tok.Obj.write).F_Line=0;
                  ((C_Var)tok.Obj.write).F_Is_const=true;
                  AL4_object.Object_assign_weak(ref ((C_Var)tok.Obj.write).F_Type_,((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                  ((C_Var)tok.Obj.write).F_Str_c=comm;
                  ((C_Var)tok.Obj).Do.CONSTRUCT();
                  fields.Add(tok);
                  sql_args.Add(C_Expr.NoneObj_C_Expr.hard_link);
                  comm_appeared=false;
               }
               else {//End comment
                  if (((C_Parser)X_Parse.Obj).Do.M_Next_symbol("WHERE")) {
                     break;
                  }
   
                  took_bracket=false;
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) {
                     took_bracket=true;
                  }
                  tt2=((C_Parser)X_Parse.Obj).Do.M_Ident();
                  if (took_bracket) {
                     ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                  }
                  AL4_object.Object_assign_hard(ref fld2,((C_Type)((C_Table)tab.Obj).F_Base_.Obj).Do.M_Find_field(tt2).Obj);
                  fld2.Ref_dec_hard();
                  if (AL4_system.Is_none(fld2)) {
                      ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+25]+" "+((C_Table)tab.Obj).F_Names.get_str(0)+" "+AL4_system.Localize_str[C_Table.First_localize_item_C_Table+26]+" "+tt2);
                  }
                  if (fields.IndexOf(fld2)>=0) {
                           ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+27]+" "+tt2+" "+AL4_system.Localize_str[C_Table.First_localize_item_C_Table+28]);
                  }
                  if (((C_Table)tab.Obj).F_Counter.IndexOf(fld2)>=0) {
                     ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+29]+" "+tt2+" "+AL4_system.Localize_str[C_Table.First_localize_item_C_Table+30]);
                  }
   
                  is_not_null_was=((C_Table)tab.Obj).F_Not_null.IndexOf(fld2)>=0;
                  fields.Add(fld2);
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("=");
                  p2=((C_Parser)X_Parse.Obj).F_Pos; //before reading triple quote string constant starting with ### and ending with ### or add:+="text"
                  ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
                  waited_bracket=false;
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("SQL")) {
                     ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                     AL4_object.Object_assign_hard(ref sqlarg,C_Expr.M_Recognize_typed(X_Parse,(byte)3).Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(sqlarg);
                     sqlarg.Ref_dec_hard();
                     C_Table.M_arrays_are_not_allowed(sqlarg,X_Parse);
                     ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                     sql_args.Add(sqlarg);
                     waited_bracket=true;
                  }
                  else if (((C_Parser)X_Parse.Obj).Do.M_Next_is_letter()) {
                     tt=((C_Parser)X_Parse.Obj).Do.M_Ident();
                     if (C_Table.M_is_alias(tt,tables)&&((C_Parser)X_Parse.Obj).Do.M_Symbol(".")) {
                        p2=((C_Parser)X_Parse.Obj).F_Pos;
                        word=((C_Parser)X_Parse.Obj).Do.M_Ident();
                        word2=((C_Table)C_Table.M_joined_table(tt,tables,tabs).Obj).Do.M_Actual_field_name(word,X_Parse);
                        AL4_object.Object_assign_hard(ref solo,C_Expr.M_New_str(X_Parse,tt+"."+word2).Obj);
                        ((C_Fun)fun.Obj).F_All_expr.Add(solo);
                        solo.Ref_dec_hard();
                        sql_args.Add(solo);
                        waited_bracket=true;
                     }
                  }
                  AL4_object.Object_assign_hard(ref solo,C_Expr.NoneObj_C_Expr.hard_link.Obj);
                  if (!waited_bracket&&((C_Parser)X_Parse.Obj).Do.M_Symbol("{")) {
                     p2=((C_Parser)X_Parse.Obj).F_Pos;
                     j_var24c=((C_Table)tab.Obj).F_is_not_null;
                     try {
                        ((C_Table)tab.Obj.write).F_is_not_null=is_not_null_was;
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("@")) {
                           ((C_Table)tab.Obj.write).F_is_not_null=true;
                        }
                        AL4_object.Object_assign_hard(ref solo,((C_Table)tab.Obj).Do.M_direct_right_value(fld2,X_Parse,translator_type).Obj);
                        ((C_Fun)fun.Obj).F_All_expr.Add(solo);
                        solo.Ref_dec_hard();
                     }
                     finally {
                        ((C_Table)tab.Obj.write).F_is_not_null=j_var24c;
                     }
                     ((C_Parser)X_Parse.Obj).Do.M_Wait("}");
                     waited_bracket=true;
                  }
                  if (!waited_bracket) {//restore pos
                     ((C_Parser)X_Parse.Obj.write).F_Pos=p2;
                     j_var25c=((C_Table)tab.Obj).F_is_not_null;
                     try {
                        ((C_Table)tab.Obj.write).F_is_not_null=true;
                        AL4_object.Object_assign_hard(ref solo,((C_Table)tab.Obj).Do.M_direct_right_value(fld2,X_Parse,translator_type).Obj);
                        ((C_Fun)fun.Obj).F_All_expr.Add(solo);
                        solo.Ref_dec_hard();
                     }
                     finally {
                        ((C_Table)tab.Obj.write).F_is_not_null=j_var25c;
                     }
                  }
                  if (!AL4_system.Is_none(solo)) {
                     if (((C_Var)fld2.Obj).F_Is_array) {
                        AL4_object.Object_assign_hard(ref fun2,((C_Compiler)C_Table.M_comp_of(((C_Type)((C_Fun)((C_Expr)solo.Obj).F_Fun_.Obj).Do.M_Class().Obj).F_Parse).Obj).F_Current_fun.Obj);
                        AL4_object.Object_assign_hard(ref ass,C_Assign.New().Owned_by(fun).Obj);
                        AL4_object.Object_assign_hard(ref ((C_Assign)ass.Obj.write).F_Source,solo.Obj);
                        ((C_Assign)ass.Obj.write).F_Line=((C_Parser)X_Parse.Obj).F_Line;//Only a guess
                        ((C_Assign)ass.Obj.write).F_Pos=0;//self-txt has no meaning in this case
                        AL4_object.Object_assign_weak(ref ((C_Assign)ass.Obj.write).F_Function_,fun2.Obj);
                        ((C_Assign)ass.Obj.write).F_Level=((C_Fun)fun2.Obj).F_Current_level;
                        ((C_Statement)ass.Obj).Do.CONSTRUCT();
                        ((C_Expr)X_St.Obj.write).F_Before_assign_.Add(ass);
                        found_source_bulk+=1;
                        AL4_object.Object_assign_hard(ref solo,C_Expr.M_New_str(X_Parse,":blob").Obj);
                        ((C_Fun)fun.Obj).F_All_expr.Add(solo);
                        solo.Ref_dec_hard();
                     }
                     sql_args.Add(solo);
                  }
                  if (!((C_Parser)X_Parse.Obj).Do.M_Next_symbol(",")) {
                     break;
                  }
               }
            }
         }
         //End second variable part in parameter to sql call
   
         if (found_source_bulk>1) {
            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+31]);
         }
         //* This code reads all mandatory fields and reports those not available in the SQL call
         //*
         for (j_var17c=((C_Table)tab.Obj).F_Not_null.Count, j_var18c=0; j_var18c<j_var17c; j_var18c++) {
            AL4_object.Object_assign_hard(ref fld,((C_Table)tab.Obj).F_Not_null.get_obj(j_var18c).Obj);
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            if (fields.IndexOf(fld)<0&&((C_Table)tab.Obj).F_Counter.IndexOf(fld)<0) {
               ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+32]+" "+((C_Var)fld.Obj).Do.M_Whole_name()+" "+AL4_system.Localize_str[C_Table.First_localize_item_C_Table+33]);
            }
         }
   
         if (!AL4_system.Is_none(comm_arg)) {
            AL4_object.Object_assign_hard(ref exp2,C_Expr.New().Obj);
            ((C_Expr)exp2.Obj.write).F_Operation=(byte)1;
            ((C_Expr)exp2.Obj.write).F_Sign=(byte)21;
            AL4_object.Object_assign_weak(ref ((C_Expr)exp2.Obj.write).F_Type_obj_,((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(exp2);
            AL4_object.Object_assign_hard(ref exp1,C_Expr.New().Obj);
            ((C_Expr)exp1.Obj.write).F_Operation=(byte)2;
            AL4_object.Object_assign_weak(ref ((C_Expr)exp1.Obj.write).F_Fun_,((C_Type)translator_type.Obj).Do.M_Find_fun("Remove_comma_1",true).Obj);
            ((C_Expr)exp1.Obj).F_Fun_.Ref_dec_weak();
            ((C_Expr)exp1.Obj.write).F_Items_.Add(exp2);
            ((C_Fun)fun.Obj).F_All_expr.Add(exp1);
         }
         AL4_object.Object_assign_hard(ref comma_arg,C_Expr.M_New_str(X_Parse,", ").Obj);
         ((C_Fun)fun.Obj).F_All_expr.Add(comma_arg);
         comma_arg.Ref_dec_hard();
         comm_appeared=false;
         for (j_var19c=fields.Count, j_var20c=0; j_var20c<j_var19c; j_var20c++) {
            AL4_object.Object_assign_hard(ref fld,fields.get_obj(j_var20c).Obj);
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            if (!AL4_system.Is_none(sql_args.get_obj(j_var20c))) {
               comm2="["+((C_Table)tab.Obj).Do.M_Actual_field_name(((C_Var)fld.Obj).F_Names.get_str(0),X_Parse)+"]";
               AL4_object.Object_assign_hard(ref exxc,C_Expr.M_New_str(X_Parse,comm2).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(exxc);
               exxc.Ref_dec_hard();
               if (!AL4_system.Is_none(comm_arg)) {
                  AL4_object.Object_assign_hard(ref x2,C_Expr.M_New_str(X_Parse,((C_Var)fld.Obj).F_Names.get_str(0)).Obj);
                  ((C_Fun)fun.Obj).F_All_expr.Add(x2);
                  x2.Ref_dec_hard();
                  if (comm_appeared) {
                     ((C_Var)((C_Expr)exxc.Obj).F_Var_arg.Obj.write).F_Str_c=","+((C_Var)((C_Expr)exxc.Obj).F_Var_arg.Obj).F_Str_c;
                  }
                  AL4_object.Object_assign_hard(ref exp3,C_Expr.New().Obj);
                  ((C_Expr)exp3.Obj.write).F_Operation=(byte)2;
                  AL4_object.Object_assign_weak(ref ((C_Expr)exp3.Obj.write).F_Fun_,((C_Type)translator_type.Obj).Do.M_Find_fun("Skip_field",true).Obj);
                  ((C_Expr)exp3.Obj).F_Fun_.Ref_dec_weak();
                  ((C_Expr)exp3.Obj.write).F_Items_.Add(exxc);
                  ((C_Expr)exp3.Obj.write).F_Items_.Add(x2);
                  ((C_Expr)exp3.Obj.write).F_Items_.Add(comm_arg);
                  ((C_Fun)fun.Obj).F_All_expr.Add(exp3);
                  AL4_object.Object_assign_hard(ref exxc,exp3.Obj);
                  comm_appeared=false;
               }
            }
            else {
               AL4_object.Object_assign_hard(ref exxc,C_Expr.M_New_str(X_Parse,((C_Var)fld.Obj).F_Str_c).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(exxc);
               exxc.Ref_dec_hard();
               ((C_Expr)X_St.Obj.write).F_Items_.Add(exxc);
               continue;
            }
            if (comm_appeared) {
               ((C_Expr)X_St.Obj.write).F_Items_.Add(comma_arg);//Previous argument
            }
            if (!AL4_system.Is_none(comm_arg)) {
               ((C_Expr)exp2.Obj.write).F_Items_.Add(exxc);
            }
            else {
               ((C_Expr)X_St.Obj.write).F_Items_.Add(exxc);
            }
            comm_appeared=true;
         }
   
         if (!AL4_system.Is_none(comm_arg)) {
            ((C_Expr)X_St.Obj.write).F_Items_.Add(exp1);
         }
         if (!came_comment) {
            AL4_object.Object_assign_hard(ref  exp3,C_Expr.M_New_str(X_Parse," ) values(").Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(exp3);
            exp3.Ref_dec_hard();
         }
         else {
            AL4_object.Object_assign_hard(ref  exp3,C_Expr.M_New_str(X_Parse,""+'\r'+'\n'+"-- 'end'"+'\r'+'\n'+" ) values(").Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(exp3);
            exp3.Ref_dec_hard();
         }
         ((C_Expr)X_St.Obj.write).F_Items_.Add(exp3);
   
         if (!AL4_system.Is_none(comm_arg)) {
            AL4_object.Object_assign_hard(ref exp2,C_Expr.New().Obj);
            ((C_Expr)exp2.Obj.write).F_Operation=(byte)1;
            ((C_Expr)exp2.Obj.write).F_Sign=(byte)21;
            AL4_object.Object_assign_weak(ref ((C_Expr)exp2.Obj.write).F_Type_obj_,((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(exp2);
            AL4_object.Object_assign_hard(ref exp1,C_Expr.New().Obj);
            ((C_Expr)exp1.Obj.write).F_Operation=(byte)2;
            AL4_object.Object_assign_weak(ref ((C_Expr)exp1.Obj.write).F_Fun_,((C_Type)translator_type.Obj).Do.M_Find_fun("Remove_comma_1",true).Obj);
            ((C_Expr)exp1.Obj).F_Fun_.Ref_dec_weak();
            ((C_Expr)exp1.Obj.write).F_Items_.Add(exp2);
            ((C_Fun)fun.Obj).F_All_expr.Add(exp1);
         }
   
         //Write VALUES() from the SELECT sql call
           //**************************************
         comm_appeared=false;
         AL4_object.Object_assign_hard(ref  exp3,C_Expr.New().Obj);
         ((C_Expr)exp3.Obj.write).F_Operation=(byte)11;
         AL4_object.Object_assign_hard(ref ((C_Expr)exp3.Obj.write).F_Var_arg,C_Var.New().Obj);
         ((C_Var)((C_Expr)exp3.Obj).F_Var_arg.Obj.write).F_Line=0;
         ((C_Var)((C_Expr)exp3.Obj).F_Var_arg.Obj.write).F_Is_const=true;
         AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)exp3.Obj).F_Var_arg.Obj.write).F_Type_,((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
         ((C_Var)((C_Expr)exp3.Obj).F_Var_arg.Obj.write).F_Str_c=",";
         ((C_Var)((C_Expr)exp3.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
         ((C_Fun)fun.Obj).F_All_expr.Add(exp3);
   
         for (j_var21c=sql_args.Count, j_var22c=0; j_var22c<j_var21c; j_var22c++) {
            AL4_object.Object_assign_hard(ref  argg,sql_args.get_obj(j_var22c).Obj);
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            if (!AL4_system.Is_none(argg)) {
               AL4_object.Object_assign_hard(ref com,argg.Obj);
               if (!AL4_system.Is_none(comm_arg)) {
                  AL4_object.Object_assign_hard(ref x,C_Expr.M_New_str(X_Parse,((C_Table)tab.Obj).Do.M_Actual_field_name(((C_Var)fields.get_obj(j_var22c).Obj).F_Names.get_str(0),X_Parse)??"").Obj);
                  ((C_Fun)fun.Obj).F_All_expr.Add(x);
                  x.Ref_dec_hard();
                  AL4_object.Object_assign_hard(ref conv2,C_Expr.New().Obj);
                  ((C_Expr)conv2.Obj.write).F_Operation=(byte)1;
                  ((C_Expr)conv2.Obj.write).F_Sign=(byte)21;
                  ((C_Expr)conv2.Obj.write).F_Items_.Add(argg);
                  ((C_Fun)fun.Obj).F_All_expr.Add(conv2);
                  if (comm_appeared) {
                     ((C_Expr)conv2.Obj).F_Items_.Insert(0,exp3);//first comma
                  }
                  AL4_object.Object_assign_hard(ref com,C_Expr.New().Obj);
                  ((C_Expr)com.Obj.write).F_Operation=(byte)2;
                  AL4_object.Object_assign_weak(ref ((C_Expr)com.Obj.write).F_Fun_,((C_Type)translator_type.Obj).Do.M_Find_fun("Skip_field",true).Obj);
                  ((C_Expr)com.Obj).F_Fun_.Ref_dec_weak();
                  ((C_Expr)com.Obj.write).F_Items_.Add(conv2);
                  ((C_Expr)com.Obj.write).F_Items_.Add(x);
                  ((C_Expr)com.Obj.write).F_Items_.Add(comm_arg);
                  ((C_Fun)fun.Obj).F_All_expr.Add(com);
                  comm_appeared=false;
               }
            }
            else {
               AL4_object.Object_assign_hard(ref com,C_Expr.M_New_str(X_Parse,((C_Var)fields.get_obj(j_var22c).Obj).F_Str_c).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(com);
               com.Ref_dec_hard();
               ((C_Expr)X_St.Obj.write).F_Items_.Add(com);
               continue;
            }
            if (comm_appeared) {
               ((C_Expr)X_St.Obj.write).F_Items_.Add(comma_arg);//Previous argument
            }
            if (!AL4_system.Is_none(comm_arg)) {
               ((C_Expr)exp2.Obj.write).F_Items_.Add(com);
            }
            else {
               ((C_Expr)X_St.Obj.write).F_Items_.Add(com);
            }
            comm_appeared=true;
         }
   
         if (!AL4_system.Is_none(comm_arg)) {
            ((C_Expr)X_St.Obj.write).F_Items_.Add(exp1);
         }
   
         if (!came_comment) {
            AL4_object.Object_assign_hard(ref exp3,C_Expr.M_New_str(X_Parse,")").Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(exp3);
            exp3.Ref_dec_hard();
         }
         else {
            AL4_object.Object_assign_hard(ref exp3,C_Expr.M_New_str(X_Parse,""+'\r'+'\n'+"-- 'end"+'\r'+'\n'+")").Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(exp3);
            exp3.Ref_dec_hard();
         }
         ((C_Expr)X_St.Obj.write).F_Items_.Add(exp3);
      }
      catch (System.OutOfMemoryException e){
         AL4_system.Any_exception(e);
         if (AL4_system.Recursion_counter>1) {
            throw;
         }
         return;
      }
      finally {
         tst.Ref_dec_hard();
         fun.Ref_dec_hard();
         translator_type.Ref_dec_hard();
         tab.Ref_dec_hard();
         fields.Clear();
         sql_args.Clear();
         from_bulk.Ref_dec_hard();
         comm_arg.Ref_dec_hard();
         fld.Ref_dec_hard();
         conv.Ref_dec_hard();
         arglist.Ref_dec_hard();
         tables.Clear();
         st2.Discard_struct();
         tabs.Clear();
         tok.Ref_dec_hard();
         fld2.Ref_dec_hard();
         sqlarg.Ref_dec_hard();
         conv2.Ref_dec_hard();
         solo.Ref_dec_hard();
         fun2.Ref_dec_hard();
         ass.Ref_dec_hard();
         argg.Ref_dec_hard();
         com.Ref_dec_hard();
         exp2.Ref_dec_hard();
         comma_arg.Ref_dec_hard();
         x2.Ref_dec_hard();
         exxc.Ref_dec_hard();
         exp3.Ref_dec_hard();
         exp1.Ref_dec_hard();
         x.Ref_dec_hard();
      }
   }//M_recognize_INSERT


   //Original: class procedure TAL4C_Table.M_recognize_UPDATE(parse,st: hard_obj);
   public static void M_recognize_UPDATE (Ref_obj X_Parse, Ref_obj X_St) {
      Ref_obj tst=C_Type.NoneObj_C_Type.hard_link;
      Ref_obj fun=C_Fun.NoneObj_C_Fun.hard_link;
      Ref_obj translator_type=C_Type.NoneObj_C_Type.hard_link;
      string tt="";
      Ref_obj tab=C_Table.NoneObj_C_Table.hard_link;
      bool alias=false;
      string tb="";
      DynAObjHard tables=new DynAObjHard(C_Table.NoneObj_C_Table.hard_link );
      DynAObjHard by=new DynAObjHard(C_Table.St_join.NoneObj_St_join.hard_link);
      Ref_obj st2=C_Table.St_join.New();
      Ref_obj sql_from=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj st3=C_Table.St_join.New();
      Ref_obj sql_from2=C_Expr.NoneObj_C_Expr.hard_link;
      DynAObjHard fields=new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
      DynAObjHard sql_args=new DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link);
      Ref_obj from_bulk=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj comm_arg=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj fld=C_Var.NoneObj_C_Var.hard_link;
      Ref_obj conv=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj arglist=C_Expr.NoneObj_C_Expr.hard_link;
      bool took_bracket=false;
      bool comm_appeared=false;
      string tt2="";
      Ref_obj fld2=C_Var.NoneObj_C_Var.hard_link;
      bool is_not_null_was=false;
      long p2=0;
      bool waited_bracket=false;
      Ref_obj conv2=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj sqlarg=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj solo=C_Expr.NoneObj_C_Expr.hard_link;
      string word="";
      string word2="";
      Ref_obj solo2=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj fun2=C_Fun.NoneObj_C_Fun.hard_link;
      Ref_obj ass=C_Assign.NoneObj_C_Assign.hard_link;
      long found_blob=0;
      long pos_loop=0;
      long pos_limit=0;
      string comm="";
      Ref_obj tok=C_Var.NoneObj_C_Var.hard_link;
      bool came_by=false;
      string sql_set="";
      Ref_obj exxc=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj exp2=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj x=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj skip=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj where_head=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj where_expr=C_Expr.NoneObj_C_Expr.hard_link;
      int j_var23c;
      int j_var24d;
      int j_var25c;
      int j_var26d;
      int j_var27c;
      int j_var28c;
      bool j_var32c;
      bool j_var33c;
      try {
         AL4_object.Object_assign_hard(ref tst,((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_class.Obj);
         AL4_object.Object_assign_hard(ref fun,((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
         AL4_object.Object_assign_hard(ref translator_type,((C_Type)((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
         translator_type.Ref_dec_hard();
   
         //*
         //* Find table to update
         //*
         tt=((C_Parser)X_Parse.Obj).Do.M_Ident();
         AL4_object.Object_assign_hard(ref tab,((C_Type)tst.Obj).Do.M_Find_table(tt).Obj);
         tab.Ref_dec_hard();
         ((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj.write).F_Str_c=((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Str_c+" "+((C_Table)tab.Obj).F_Name_actual;//also skipping alias
   
         //*
         //* Read the alias and joins part
         //*
         if (!((C_Parser)X_Parse.Obj).Do.M_Next_symbol("SET")) {
               //* Advanced syntax
            ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
            alias=((C_Parser)X_Parse.Obj).Do.M_Next_is_letter();
            if (alias&&!((C_Parser)X_Parse.Obj).Do.M_Next_symbol("WHERE")) {
               tb=((C_Parser)X_Parse.Obj).Do.M_Ident();
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                  tables.Add(tab);
                  AL4_object.Object_assign_hard(ref st2,C_Table.St_join.New().Obj);
                  ((C_Table.St_join)st2.Obj.write).f_Name_t=((C_Table)tab.Obj).F_Name_actual;
                  ((C_Table.St_join)st2.Obj.write).f_Alias_t=tb;
                  by.Add(((Structure_any)st2.Obj).Clone());
                  AL4_object.Object_assign_hard(ref sql_from,C_Table.M_recognize_joins(X_Parse,tables,by).Obj);
                  ((C_Fun)fun.Obj).F_All_expr.Add(sql_from);
                  sql_from.Ref_dec_hard();
                  if (((C_Expr)sql_from.Obj).F_Items_.Count==0) {
                     AL4_object.Object_assign_hard(ref sql_from,C_Expr.NoneObj_C_Expr.hard_link.Obj);
                  }
               }
            }
            else {
               tables.Add(tab);
               AL4_object.Object_assign_hard(ref st3,C_Table.St_join.New().Obj);
                           ((C_Table.St_join)st3.Obj.write).f_Name_t=((C_Table)tab.Obj).F_Name_actual;
               ((C_Table.St_join)st3.Obj.write).f_Alias_t="";
               by.Add(((Structure_any)st3.Obj).Clone());
               if (!((C_Parser)X_Parse.Obj).Do.M_Next_symbol("WHERE")) {
                  ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
               }
            }
            if (by.Count>1) {
               AL4_object.Object_assign_hard(ref sql_from2,C_Expr.M_New_str(X_Parse,""+'\r'+'\n'+"FROM "+((C_Table)tab.Obj).F_Name_actual+" "+tb+" ").Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(sql_from2);
               sql_from2.Ref_dec_hard();
            }
         }
         //* Parse SET part of the sql statement
                  ((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj.write).F_Str_c=((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Str_c+" SET ";
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("BY")) {
            fields.Delete_range(0,2147483647);
            sql_args.Delete_range(0,2147483647);
            AL4_object.Object_assign_hard(ref from_bulk,C_Expr.M_Recognize(X_Parse).Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(from_bulk);
            from_bulk.Ref_dec_hard();
   
            C_Table.M_arrays_are_not_allowed(from_bulk,X_Parse);
            if (((C_Expr)from_bulk.Obj).Do.M_Type_expr().Obj!=((C_Table)tab.Obj).F_Base_.Obj) {
               ((C_Parser)X_Parse.Obj).Do.M_Err("Waiting for structure type "+((C_Type)((C_Table)tab.Obj).F_Base_.Obj).Do.M_Whole_name()+" but: "+((C_Type)((C_Expr)from_bulk.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name());
            }
   
            ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
            if (((C_Parser)X_Parse.Obj).Do.M_Symbol("BUT")) {
               AL4_object.Object_assign_hard(ref comm_arg,C_Expr.M_Recognize(X_Parse).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(comm_arg);
               comm_arg.Ref_dec_hard();
               if (!((C_Expr)comm_arg.Obj).Do.M_Is_array()||((C_Type)((C_Expr)comm_arg.Obj).Do.M_Type_expr().Obj).F_Kind!=3) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err("Expression in the BUT clause must be an array of strings representing field names which should not be set in the INSERT/UPDATE statement");
               }
            }
   
            for (j_var23c=((C_Type)((C_Table)tab.Obj).F_Base_.Obj).F_Field.Count, j_var24d=0; j_var24d<j_var23c; j_var24d++) {
                AL4_object.Object_assign_hard(ref fld,((C_Type)((C_Table)tab.Obj).F_Base_.Obj).F_Field.get_obj(j_var24d).Obj);
                if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
                if (((C_Table)tab.Obj).F_Counter.IndexOf(fld)<0&&!((C_Var)fld.Obj).F_Is_array) {
                fields.Add(fld);
                }
            }
   
            if (fields.Count==0) {
               ((C_Parser)X_Parse.Obj).Do.M_Err("There are no fields in table except COUNTER");
            }
            for (j_var25c=fields.Count, j_var26d=0; j_var26d<j_var25c; j_var26d++) {
               AL4_object.Object_assign_hard(ref fld,fields.get_obj(j_var26d).Obj);
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
               AL4_object.Object_assign_hard(ref arglist,C_Expr.New().Owned_by(fun).Obj);
               ((C_Expr)arglist.Obj.write).F_Operation=(byte)7;
               AL4_object.Object_assign_weak(ref ((C_Expr)arglist.Obj.write).F_Arg1_,from_bulk.Obj);
               AL4_object.Object_assign_hard(ref ((C_Expr)arglist.Obj.write).F_Var_arg,fld.Obj);
               AL4_object.Object_assign_hard(ref conv2,C_Table.M_value_to_sql_string(((C_Var)fld.Obj).F_Type_,arglist,translator_type,X_Parse,true).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(conv2);
               conv2.Ref_dec_hard();
               sql_args.Add(conv2);
            }
            came_by=true;
         }
         else {
            ((C_Parser)X_Parse.Obj).Do.M_Wait("SET");
         }
         //* Parse field SET list of the sql statement
         comm_appeared=false;
                  
         long i_pos=((C_Parser)X_Parse.Obj).F_Pos;
         pos_limit=((C_Parser)X_Parse.Obj).Do.M_Last()+3000000; //additional chars of comment
         pos_limit+=1;
         for (pos_loop=i_pos; pos_loop<pos_limit; pos_loop++) {
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            if (came_by) {
               break;
            }
   
            if (comm_appeared) {
               ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
            }
            comm_appeared=true;
            if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
               ((C_Parser)X_Parse.Obj).Do.M_Fin();
            }
            if (((C_Parser)X_Parse.Obj).Do.M_Symbol("--")) {
               comm=""+'\r'+'\n'+"--"+((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
               ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
               comm=comm+"'"+((C_Parser)X_Parse.Obj).Do.M_Skip_to("'")+"'"+'\r'+'\n';
               ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
               if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
                  ((C_Parser)X_Parse.Obj).Do.M_Fin();
               }
   
               AL4_object.Object_assign_hard(ref tok,C_Var.New().Owned_by(fun).Obj);
               ((C_Var)tok.Obj.write).F_Line=0;
               ((C_Var)tok.Obj.write).F_Is_const=true;
               AL4_object.Object_assign_weak(ref ((C_Var)tok.Obj.write).F_Type_,((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
               ((C_Var)tok.Obj.write).F_Str_c=comm;
               ((C_Var)tok.Obj).Do.CONSTRUCT();
               fields.Add(tok);
               sql_args.Add(C_Expr.NoneObj_C_Expr.hard_link);
               comm_appeared=false;
            }
            else {//End comment
               if (((C_Parser)X_Parse.Obj).Do.M_Next_symbol("WHERE")) {
                  break;
               }
   
               took_bracket=false;
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) {
                  took_bracket=true;
               }
               tt2=((C_Parser)X_Parse.Obj).Do.M_Ident();
               if (took_bracket) {
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
               }
               AL4_object.Object_assign_hard(ref fld2,((C_Type)((C_Table)tab.Obj).F_Base_.Obj).Do.M_Find_field(tt2).Obj);
               fld2.Ref_dec_hard();
               if (AL4_system.Is_none(fld2)) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err("Table "+((C_Table)tab.Obj).F_Names.get_str(0)+" does not contain field "+tt2);
               }
               if (fields.IndexOf(fld2)>=0) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err("Field "+tt2+" was listed already");
               }
               if (((C_Table)tab.Obj).F_Counter.IndexOf(fld2)>=0) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err("Field "+tt2+" is a counter so it should not be set");
               }
   
               is_not_null_was=((C_Table)tab.Obj).F_Not_null.IndexOf(fld2)>=0;
               fields.Add(fld2);
               ((C_Parser)X_Parse.Obj).Do.M_Wait("=");
               p2=((C_Parser)X_Parse.Obj).F_Pos; //before reading triple quote string constant starting with ### and ending with ### or add:+="text"
               ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
               waited_bracket=false;
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("SQL")) {
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                  AL4_object.Object_assign_hard(ref sqlarg,C_Expr.M_Recognize_typed(X_Parse,(byte)3).Obj);
                  ((C_Fun)fun.Obj).F_All_expr.Add(sqlarg);
                  sqlarg.Ref_dec_hard();
                  C_Table.M_arrays_are_not_allowed(sqlarg,X_Parse);
                  ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                  sql_args.Add(sqlarg);
                  waited_bracket=true;
               }
               else if (((C_Parser)X_Parse.Obj).Do.M_Next_is_letter()) {
                  tt=((C_Parser)X_Parse.Obj).Do.M_Ident();
                  if (C_Table.M_is_alias(tt,by)&&((C_Parser)X_Parse.Obj).Do.M_Symbol(".")) {
                     p2=((C_Parser)X_Parse.Obj).F_Pos;
                     word=((C_Parser)X_Parse.Obj).Do.M_Ident();
                     word2=((C_Table)C_Table.M_joined_table(tt,by,tables).Obj).Do.M_Actual_field_name(word,X_Parse);
                     AL4_object.Object_assign_hard(ref solo2,C_Expr.M_New_str(X_Parse,tt+"."+word2).Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(solo2);
                     solo2.Ref_dec_hard();
                     sql_args.Add(solo2);
                     waited_bracket=true;
                  }
               }
               AL4_object.Object_assign_hard(ref solo,C_Expr.NoneObj_C_Expr.hard_link.Obj);
               if (!waited_bracket&&((C_Parser)X_Parse.Obj).Do.M_Symbol("{")) {
                  p2=((C_Parser)X_Parse.Obj).F_Pos;
                  j_var32c=((C_Table)tab.Obj).F_is_not_null;
                  try {
                     ((C_Table)tab.Obj.write).F_is_not_null=is_not_null_was;
                     if (((C_Parser)X_Parse.Obj).Do.M_Symbol("@")) {
                        ((C_Table)tab.Obj.write).F_is_not_null=true;
                     }
                     AL4_object.Object_assign_hard(ref solo,((C_Table)tab.Obj).Do.M_direct_right_value(fld2,X_Parse,translator_type).Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(solo);
                     solo.Ref_dec_hard();
                  }
                  finally {
                     ((C_Table)tab.Obj.write).F_is_not_null=j_var32c;
                  }
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("}");
                  waited_bracket=true;
               }
               if (!waited_bracket) {//restore pos
                  ((C_Parser)X_Parse.Obj.write).F_Pos=p2;
                  j_var33c=((C_Table)tab.Obj).F_is_not_null;
                  try {
                     ((C_Table)tab.Obj.write).F_is_not_null=true;
                     AL4_object.Object_assign_hard(ref solo,((C_Table)tab.Obj).Do.M_direct_right_value(fld2,X_Parse,translator_type).Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(solo);
                     solo.Ref_dec_hard();
                  }
                  finally {
                     ((C_Table)tab.Obj.write).F_is_not_null=j_var33c;
                  }
               }
               if (!AL4_system.Is_none(solo)) {
                  if (((C_Var)fld2.Obj).F_Is_array) {
                     AL4_object.Object_assign_hard(ref fun2,((C_Compiler)C_Table.M_comp_of(((C_Type)((C_Fun)((C_Expr)solo.Obj).F_Fun_.Obj).Do.M_Class().Obj).F_Parse).Obj).F_Current_fun.Obj);
                     AL4_object.Object_assign_hard(ref ass,C_Assign.New().Owned_by(fun).Obj);
                     AL4_object.Object_assign_hard(ref ((C_Assign)ass.Obj.write).F_Source,solo.Obj);
                     ((C_Assign)ass.Obj.write).F_Line=((C_Parser)X_Parse.Obj).F_Line;//Only a guess
                     ((C_Assign)ass.Obj.write).F_Pos=0;//self-txt has no meaning in this case
                     AL4_object.Object_assign_weak(ref ((C_Assign)ass.Obj.write).F_Function_,fun2.Obj);
                     ((C_Assign)ass.Obj.write).F_Level=((C_Fun)fun2.Obj).F_Current_level;
                     ((C_Statement)ass.Obj).Do.CONSTRUCT();
                     ((C_Expr)X_St.Obj.write).F_Before_assign_.Add(ass);
                     //Add simple BLOB assignment prior to actual position in SQL function so it is an input to the function
                     //Generate blob string instead of the assignment
                     found_blob+=1;
                     AL4_object.Object_assign_hard(ref solo,C_Expr.M_New_str(X_Parse,":blob").Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(solo);
                     solo.Ref_dec_hard();
                  }
                  sql_args.Add(solo);
               }
               if (!((C_Parser)X_Parse.Obj).Do.M_Next_symbol(",")) {
                  break;
               }
            }
         }
         //End second variable part in parameter to sql call
         if (found_blob>1) {
            ((C_Parser)X_Parse.Obj).Do.M_Err("It is not allowed to have more then one blob parameter");
         }
   
         //*
         //* Write EDIT
         //*
         sql_set="";
         for (j_var27c=fields.Count, j_var28c=0; j_var28c<j_var27c; j_var28c++) {
            AL4_object.Object_assign_hard(ref fld,fields.get_obj(j_var28c).Obj);
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            if (((C_Var)fld.Obj).F_Is_const) {
               AL4_object.Object_assign_hard(ref  exxc,C_Expr.M_New_str(X_Parse,((C_Var)fld.Obj).F_Str_c).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(exxc);
               exxc.Ref_dec_hard();
               ((C_Expr)X_St.Obj.write).F_Items_.Add(exxc);
            }
            else {
               word=((C_Table)tab.Obj).Do.M_Actual_field_name(((C_Var)fld.Obj).F_Names.get_str(0),X_Parse);
               AL4_object.Object_assign_hard(ref  exp2,C_Expr.M_New_str(X_Parse,sql_set+"["+word+"] = ").Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(exp2);
               exp2.Ref_dec_hard();
               if (!AL4_system.Is_none(comm_arg)) {
                  AL4_object.Object_assign_hard(ref x,C_Expr.M_New_str(X_Parse,word).Obj);
                  ((C_Fun)fun.Obj).F_All_expr.Add(x);
                  x.Ref_dec_hard();
                  AL4_object.Object_assign_hard(ref conv,C_Expr.New().Obj);
                  ((C_Expr)conv.Obj.write).F_Operation=(byte)1;
                  ((C_Expr)conv.Obj.write).F_Sign=(byte)21;
                  ((C_Expr)conv.Obj.write).F_Items_.Add(exp2);
                  ((C_Expr)conv.Obj.write).F_Items_.Add(sql_args.get_obj(j_var28c));
                  ((C_Fun)fun.Obj).F_All_expr.Add(conv);
   
                  AL4_object.Object_assign_hard(ref skip,C_Expr.New().Obj);
                  ((C_Expr)skip.Obj.write).F_Operation=(byte)2;
                  AL4_object.Object_assign_weak(ref ((C_Expr)skip.Obj.write).F_Fun_,((C_Type)translator_type.Obj).Do.M_Find_fun("Skip_field",true).Obj);
                  ((C_Expr)skip.Obj).F_Fun_.Ref_dec_weak();
                  ((C_Expr)skip.Obj.write).F_Items_.Add(conv);
                  ((C_Expr)skip.Obj.write).F_Items_.Add(x);
                  ((C_Expr)skip.Obj.write).F_Items_.Add(comm_arg);
                  ((C_Fun)fun.Obj).F_All_expr.Add(skip);
   
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(skip);
               }
               else {
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(exp2);
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(sql_args.get_obj(j_var28c));
               }
               sql_set=", ";
            }
         }
   
         if (!AL4_system.Is_none(sql_from2)) {
            ((C_Expr)X_St.Obj.write).F_Items_.Add(sql_from2);
         }
         if (!AL4_system.Is_none(sql_from)) {
            ((C_Expr)X_St.Obj.write).F_Items_.Add(sql_from);
         }
   
         if (!AL4_system.Is_none(exxc)) {
            AL4_object.Object_assign_hard(ref  exxc,C_Expr.M_New_str(X_Parse,""+'\r'+'\n'+"------------------ 'WHERE CLAUSE'"+'\r'+'\n').Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(exxc);
            exxc.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(exxc);
         }
   
         //*
         //* Wait FILTER on the end
         //*
         ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("WHERE")) {
            AL4_object.Object_assign_hard(ref where_head,C_Expr.M_New_str(X_Parse,""+'\r'+'\n'+"WHERE ").Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(where_head);
            where_head.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(where_head);
            if (tables.Count==0) {
               tables.Add(tab);
               AL4_object.Object_assign_hard(ref st3,C_Table.St_join.New().Obj);
               ((C_Table.St_join)st3.Obj.write).f_Name_t=((C_Table)tab.Obj).F_Name_actual;
               ((C_Table.St_join)st3.Obj.write).f_Alias_t="";
               by.Add(((Structure_any)st3.Obj).Clone());
            }
   
                  AL4_object.Object_assign_hard(ref where_expr,C_Table.M_recognize_where(X_Parse,by,tables).Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(where_expr);
            where_expr.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(where_expr);
         }
   
         if (tables.Count==0&&AL4_system.Is_none(where_expr)) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+34]);
         }
      }
      catch (System.OutOfMemoryException e){
         AL4_system.Any_exception(e);
         if (AL4_system.Recursion_counter>1) {
            throw;
         }
         return;
      }
      finally {
         tst.Ref_dec_hard();
         fun.Ref_dec_hard();
         translator_type.Ref_dec_hard();
         tab.Ref_dec_hard();
         tables.Clear();
         by.Clear();
         st2.Discard_struct();
         sql_from.Ref_dec_hard();
         st3.Discard_struct();
         sql_from2.Ref_dec_hard();
         fields.Clear();
         sql_args.Clear();
         from_bulk.Ref_dec_hard();
         comm_arg.Ref_dec_hard();
         fld.Ref_dec_hard();
         conv.Ref_dec_hard();
         arglist.Ref_dec_hard();
         fld2.Ref_dec_hard();
         conv2.Ref_dec_hard();
         sqlarg.Ref_dec_hard();
         solo.Ref_dec_hard();
         solo2.Ref_dec_hard();
         fun2.Ref_dec_hard();
         ass.Ref_dec_hard();
         tok.Ref_dec_hard();
         exxc.Ref_dec_hard();
         exp2.Ref_dec_hard();
         x.Ref_dec_hard();
         skip.Ref_dec_hard();
         where_head.Ref_dec_hard();
         where_expr.Ref_dec_hard();
      }
   }//M_recognize_UPDATE


   //Original: class procedure TAL4C_Table.M_list_selected_expressions(parse,st: hard_obj);
   public static void M_list_selected_expressions (Ref_obj X_Parse, Ref_obj X_St) {
      DynAObjHard tables=new DynAObjHard(C_Table.NoneObj_C_Table.hard_link);
      DynAObjHard by=new DynAObjHard(C_Table.St_join.NoneObj_St_join.hard_link);
      Ref_obj fun=C_Fun.NoneObj_C_Fun.hard_link;
      Ref_obj tab=C_Table.NoneObj_C_Table.hard_link;
      DynAStr names=new DynAStr();
      string word="";
      byte aggregating=0;
      string aggr_fun="";
      string aaas="";
      long idx=0;
      DynAStr fff=new DynAStr();
      Ref_obj arg=C_Expr.NoneObj_C_Expr.hard_link;
      bool came_star=false;
      Ref_obj arg2=C_Expr.NoneObj_C_Expr.hard_link;
      string wordas="";
      string wordas2="";
      Ref_obj fld=C_Var.NoneObj_C_Var.hard_link;
      string alias_f="";
      string alias_c="";
      Ref_obj arg3=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj base_tab=C_Table.NoneObj_C_Table.hard_link;
      Ref_obj fld2=C_Var.NoneObj_C_Var.hard_link;
      string comm="";
      long pp=0;
      bool came_path=false;
      bool brack=false;
      byte isject=0;
      bool took_bracket=false;
      long pos_loop=0;
      try {
         tables.Delete_range(0,2147483647);
         by.Delete_range_struc(0,2147483647);
         AL4_object.Object_assign_hard(ref fun,C_Fun.NoneObj_C_Fun.hard_link.Obj);
         AL4_object.Object_assign_hard(ref tab,C_Table.NoneObj_C_Table.hard_link.Obj);
         names.Delete_range(0,2147483647);
         fff.Delete_range(0,2147483647);
         AL4_object.Object_assign_hard(ref arg,C_Expr.NoneObj_C_Expr.hard_link.Obj);
         AL4_object.Object_assign_hard(ref arg2,C_Expr.NoneObj_C_Expr.hard_link.Obj);

         AL4_object.Object_assign_hard(ref fld,C_Var.NoneObj_C_Var.hard_link.Obj);
         AL4_object.Object_assign_hard(ref arg3,C_Expr.NoneObj_C_Expr.hard_link.Obj);
         AL4_object.Object_assign_hard(ref base_tab,C_Table.NoneObj_C_Table.hard_link.Obj);
         AL4_object.Object_assign_hard(ref fld2,C_Var.NoneObj_C_Var.hard_link.Obj);
         came_path=true;//concatenation is in use

         //* List all fields which could be used to select
         int j_var31d, j_var32d, j_var33c, j_var33d, j_var42d, j_var43d;
         for (int j_var29c=tables.Count, i_var29d=0; i_var29d<j_var29c; i_var29d++) {
            AL4_object.Object_assign_hard(ref tab,tables.get_obj(i_var29d).Obj);
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            for (j_var31d=((C_Type)((C_Table)tab.Obj).F_Base_.Obj).F_Field.Count, j_var32d=0; j_var32d<j_var31d; j_var32d++) {
               AL4_object.Object_assign_hard(ref fld,((C_Type)((C_Table)tab.Obj).F_Base_.Obj).F_Field.get_obj(j_var32d).Obj);
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
               fff.Add(((C_Table)tab.Obj).Do.M_Actual_field_name(((C_Var)fld.Obj).F_Names.get_str(0),X_Parse));
            }
         }
   
         //* All fields (*)
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*")) {
            AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse," * ").Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(arg);
            arg.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);

            for (j_var33c=((C_Type)((C_Table)tab.Obj).F_Base_.Obj).F_Field.Count, j_var33d=0; j_var33d<j_var33c; j_var33d++) {
               AL4_object.Object_assign_hard(ref fld,((C_Type)((C_Table)tab.Obj).F_Base_.Obj).F_Field.get_obj(j_var33d).Obj);
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
               names.Add(C_String_functions.M_Upper(((C_Table)tab.Obj).Do.M_Actual_field_name(((C_Var)fld.Obj).F_Names.get_str(0),X_Parse)));
            }
            came_star=true;
         }
   
         //* Needs delimiter comma just for the below cycle which repeats...
         AL4_object.Object_assign_hard(ref arg2,C_Expr.NoneObj_C_Expr.hard_link.Obj);

         long pu=((C_Parser)X_Parse.Obj).F_Pos;
         long p2=((C_Parser)X_Parse.Obj).Do.M_Last();
         p2+=1;
         for (pos_loop=pu; pos_loop<p2; pos_loop++) {
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }

            if (((C_Parser)X_Parse.Obj).Do.M_Symbol("--")) {
               if (!C_Table.M_ending_with_apostroph(X_Parse)) {
                  ((C_Parser)X_Parse.Obj).Do.M_Skip_to(""+'\r'+'\n');
                  if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
                     ((C_Parser)X_Parse.Obj).Do.M_Fin();
                  }
               }
               else {
                  comm=""+'\r'+'\n'+"--"+((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                  comm=comm+"'"+((C_Parser)X_Parse.Obj).Do.M_Skip_to("'")+"'"+'\r'+'\n';
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                  if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
                     ((C_Parser)X_Parse.Obj).Do.M_Fin();
                  }
                  AL4_object.Object_assign_hard(ref arg3,C_Expr.New().Obj);
                  ((C_Expr)arg3.Obj.write).F_Operation=(byte)11;
                  AL4_object.Object_assign_hard(ref ((C_Expr)arg3.Obj.write).F_Var_arg,C_Var.New().Obj);
                  ((C_Var)((C_Expr)arg3.Obj).F_Var_arg.Obj.write).F_Is_const=true;
                  ((C_Var)((C_Expr)arg3.Obj).F_Var_arg.Obj.write).F_Str_c=comm;
                  ((C_Var)((C_Expr)arg3.Obj).F_Var_arg.Obj.write).F_Line=0;
                  AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)arg3.Obj).F_Var_arg.Obj.write).F_Type_,((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                  ((C_Var)((C_Expr)arg3.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                  ((C_Fun)fun.Obj).F_All_expr.Add(arg3);
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(arg3);
               }
            }
            else {
               if (came_star) {
                  break;
               }
               if (!AL4_system.Is_none(arg2)) {
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(arg2);
               }

               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("COUNT")) {
                  aggr_fun="COUNT";
               }
               else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("MAX")) {
                  aggr_fun="MAX";
               }
               else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("MIN")) {
                  aggr_fun="MIN";
               }
               else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("AVG")) {
                  aggr_fun="AVG";
               }
               if (!"".Equals(aggr_fun)&&((C_Parser)X_Parse.Obj).Do.M_Symbol("(")) {
                  aggregating=1;
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("DISTINCT")) {
                     word=" DISTINCT ";
                  }
                  else {
                     word="";
                  }
                  aaas="";
                  if (by.Count>1) {
                     aaas=C_Table.M_wait_alias(X_Parse,by);
                     AL4_object.Object_assign_hard(ref tab,C_Table.M_joined_table(aaas,by,tables).Obj);
                     tab.Ref_dec_hard();
                     wordas=""+aaas+".";
                  }
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*")) {
                     AL4_object.Object_assign_hard(ref arg3,C_Expr.M_New_str(X_Parse,aggr_fun+"("+word+wordas+"*)").Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(arg3);
                     arg3.Ref_dec_hard();
                  }
                  else if (C_Table.M_next_is_alias(X_Parse)) {
                     aaas=C_Table.M_wait_alias(X_Parse,by);
                     AL4_object.Object_assign_hard(ref tab,C_Table.M_joined_table(aaas,by,tables).Obj);
                     tab.Ref_dec_hard();
                     wordas2=((C_Parser)X_Parse.Obj).Do.M_Ident();
                     //*
                     ((C_Type)((C_Table)tab.Obj).F_Base_.Obj).Do.M_Find_field(wordas2);
                     AL4_object.Object_assign_hard(ref arg3,C_Expr.M_New_str(X_Parse,aggr_fun+"("+word+wordas+((C_Table)tab.Obj).Do.M_Actual_field_name(wordas2,X_Parse)+")").Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(arg3);
                     arg3.Ref_dec_hard();
                  }
                  else {
                     wordas2=((C_Parser)X_Parse.Obj).Do.M_Ident();
                     //*
                     ((C_Type)((C_Table)tab.Obj).F_Base_.Obj).Do.M_Find_field(wordas2);
                     AL4_object.Object_assign_hard(ref arg3,C_Expr.M_New_str(X_Parse,aggr_fun+"("+word+wordas+((C_Table)tab.Obj).Do.M_Actual_field_name(wordas2,X_Parse)+")").Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(arg3);
                     arg3.Ref_dec_hard();
                  }
                  ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("AS");
                  alias_f=((C_Parser)X_Parse.Obj).Do.M_Ident();
                  names.Add(C_String_functions.M_Upper(alias_f));
                  if (!alias_f.Equals(names.get_str(names.Count-1))) {
                     ((C_Parser)X_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+35]);
                  }
                  idx=names.IndexOf(names.get_str(names.Count-1));
                  if (idx>=0&&idx<names.Count-1) {
                     ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+36]+": "+names.get_str(names.Count-1));
                  }
                  if (AL4_system.Is_none(arg2)) {
                               AL4_object.Object_assign_hard(ref arg2,C_Expr.M_New_str(X_Parse,", ").Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(arg2);
                     arg2.Ref_dec_hard();
                  }
                  ((C_Var)((C_Expr)arg3.Obj).F_Var_arg.Obj.write).F_Str_c=((C_Var)((C_Expr)arg3.Obj).F_Var_arg.Obj).F_Str_c+" AS "+names.get_str(names.Count-1);
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(arg3);
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                     continue;
                  }
                  break;
               }
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("SQL")) {
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                  AL4_object.Object_assign_hard(ref arg,C_Expr.M_Recognize_typed(X_Parse,(byte)3).Obj);
                  ((C_Fun)fun.Obj).F_All_expr.Add(arg);
                  arg.Ref_dec_hard();
                  C_Table.M_arrays_are_not_allowed(arg,X_Parse);
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);
                  ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("AS");
                  alias_f=((C_Parser)X_Parse.Obj).Do.M_Ident();
                  names.Add(C_String_functions.M_Upper(alias_f));
                  if (!names.get_str(names.Count-1).Equals(alias_f)) {
                     ((C_Parser)X_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+37]);
                  }
                  idx=names.IndexOf(names.get_str(names.Count-1));
                  if (idx>=0&&idx<names.Count-1) {
                     ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+38]+": "+names.get_str(names.Count-1));
                  }
                  AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse," AS "+names.get_str(names.Count-1)).Obj);
                  ((C_Fun)fun.Obj).F_All_expr.Add(arg);
                  arg.Ref_dec_hard();
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);
                  if (AL4_system.Is_none(arg2)) {
                              AL4_object.Object_assign_hard(ref arg2,C_Expr.M_New_str(X_Parse,", ").Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(arg2);
                     arg2.Ref_dec_hard();
                  }
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                     continue;
                  }
                  break;
               }

               alias_f="";
               pp=((C_Parser)X_Parse.Obj).F_Pos;
               took_bracket=false;
               brack=false;
               try {
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) {
                     took_bracket=true;
                  }
                  ((C_Parser)X_Parse.Obj).Do.M_Ident();
                  if (took_bracket) {
                     ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                  }
                  else {
                     brack=((C_Parser)X_Parse.Obj).Do.M_Next_symbol(".");
                  }
               }
               finally {
                  ((C_Parser)X_Parse.Obj.write).F_Pos=pp;
               }
               if (brack) {
                  alias_c=C_Table.M_wait_alias(X_Parse,by)+".";
                  AL4_object.Object_assign_hard(ref base_tab,C_Table.M_joined_table(AL4_system.Substring(alias_c,0,alias_c.Length-1-1),by,tables).Obj);
                  base_tab.Ref_dec_hard();
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*")) {
                     aaas="*";
                     alias_f="*";
                  }
                  else {
                     took_bracket=false;
                     if (((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) {
                        took_bracket=true;
                     }
                     aaas=((C_Parser)X_Parse.Obj).Do.M_Ident();
                     if (took_bracket) {
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                     }
                     alias_f=((C_Table)base_tab.Obj).Do.M_Actual_field_name(aaas,X_Parse);
                  }
               }
               else {
                  alias_c="";
                  AL4_object.Object_assign_hard(ref base_tab,tables.get_obj(0).Obj);
                  took_bracket=false;
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) {
                     took_bracket=true;
                  }
                  aaas=((C_Parser)X_Parse.Obj).Do.M_Ident();
                  if (took_bracket) {
                     ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                  }
                  alias_f=((C_Table)tab.Obj).Do.M_Actual_field_name(aaas,X_Parse);
               }
               if (!"*".Equals(aaas)&&((C_Parser)X_Parse.Obj).Do.M_Symbol("AS")) {
                  isject=1;
                  alias_c=((C_Parser)X_Parse.Obj).Do.M_Ident();
                  names.Add(C_String_functions.M_Upper(alias_c));
                  if (!names.get_str(names.Count-1).Equals(alias_c)) {
                     ((C_Parser)X_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+39]);
                  }
                  idx=names.IndexOf(names.get_str(names.Count-1));
                  if (idx>=0&&idx<names.Count-1) {
                     ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+40]+": "+names.get_str(names.Count-1));
                  }
               }
               else {
                  isject=0;
                  names.Add(C_String_functions.M_Upper(alias_f));
               }
               if (!"*".Equals(aaas)&&names.IndexOf(names.get_str(names.Count-1))<names.Count-1) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+41]+" "+names.get_str(names.Count-1)+" "+AL4_system.Localize_str[C_Table.First_localize_item_C_Table+42]);
               }
               else if ("*".Equals(aaas)) {
                  for (j_var42d=((C_Type)((C_Table)base_tab.Obj).F_Base_.Obj).F_Field.Count, j_var43d=0; j_var43d<j_var42d; j_var43d++) {
                     AL4_object.Object_assign_hard(ref fld2,((C_Type)((C_Table)base_tab.Obj).F_Base_.Obj).F_Field.get_obj(j_var43d).Obj);
                     if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
                     if (names.IndexOf(C_String_functions.M_Upper(((C_Var)fld2.Obj).F_Names.get_str(0)))>=0) {
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+43]+": "+((C_Var)fld2.Obj).F_Names.get_str(0));
                     }
                  }
               }
               if (isject==1) {
                  wordas=" AS "+names.get_str(names.Count-1);
               }
               else {
                  wordas="";
               }
               AL4_object.Object_assign_hard(ref arg3,C_Expr.M_New_str(X_Parse,alias_c+alias_f+wordas).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(arg3);
               arg3.Ref_dec_hard();
               ((C_Expr)X_St.Obj.write).F_Items_.Add(arg3);
               if (AL4_system.Is_none(arg2)) {
                  AL4_object.Object_assign_hard(ref arg2,C_Expr.M_New_str(X_Parse,", ").Obj);
                  ((C_Fun)fun.Obj).F_All_expr.Add(arg2);
                  arg2.Ref_dec_hard();
               }
               if (!came_path||!((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                  break;
               }
            }
         }
         //END SELECTED
      }
      catch (System.OutOfMemoryException e){
         AL4_system.Any_exception(e);
         if (AL4_system.Recursion_counter>1) {
            throw;
         }
         return;
      }
      finally {
         tables.Clear();
         by.Clear();
         fun.Ref_dec_hard();
         tab.Ref_dec_hard();
         names.Clear();
         fff.Clear();
         arg.Ref_dec_hard();
         arg2.Ref_dec_hard();
         fld.Ref_dec_hard();
         arg3.Ref_dec_hard();
         base_tab.Ref_dec_hard();
         fld2.Ref_dec_hard();
      }
   }//M_list_selected_expressions


   //Original: class function TAL4C_Table.M_next_is_alias$(parse: hard_obj): boolean;
   public static bool M_next_is_alias (Ref_obj X_Parse) {
      bool Result=false;
      long p=((C_Parser)X_Parse.Obj).F_Pos;
      try {
         ((C_Parser)X_Parse.Obj).Do.M_Ident();
         Result=((C_Parser)X_Parse.Obj).Do.M_Next_symbol(".");
      }
      finally {
         ((C_Parser)X_Parse.Obj.write).F_Pos=p;
      }
      return Result;
   }//M_next_is_alias


   //Original: class procedure TAL4C_Table.M_recognize_SELECT(parse,st: hard_obj;joins,tables: narrow_oa_of_hard_obj);
   public static void M_recognize_SELECT (Ref_obj X_Parse, Ref_obj X_St, AL4.ArrayObjHard X_Joins, AL4.ArrayObjHard X_Tables) {
      Ref_obj tst=C_Type.NoneObj_C_Type.hard_link;
      Ref_obj fun=C_Fun.NoneObj_C_Fun.hard_link;
      Ref_obj translator_type=C_Type.NoneObj_C_Type.hard_link;
      Ref_obj arg=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj arg2=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj arg1=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj tab=C_Table.NoneObj_C_Table.hard_link;
      long before_top=0;
      long before_top_line=0;
      long p3=0;
      long look_for_cut=0;
      long depth=0;
      DynAObjHard all_joins=new DynAObjHard(C_Table.St_join.NoneObj_St_join.hard_link);
      DynAObjHard all_tables=new DynAObjHard(C_Table.NoneObj_C_Table.hard_link);
      DynAStr all_names=new DynAStr();
      string tt="";
      string tb="";
      string alias_t="";
      byte aggregating=0;
      string aggr_fun="";
      string aaas="";
      string word="";
      long idx=0;
      DynAStr all_names_upper=new DynAStr();
      Ref_obj exp1=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj st2=C_Table.St_join.New();
      Ref_obj st3=C_Table.St_join.New();
      long pp=0;
      long pl=0;
      long p_save=0;
      bool came_path=false;
      bool came_star=false;
      bool came_comma=false;
      bool alias_follows=false;
      bool brack=false;
      byte isject=0;
      bool took_bracket=false;
      long did_line=0;
      string comm="";
      string wordas="";
      string wordas2="";
      string as_str="";
      Ref_obj base_tab=C_Table.NoneObj_C_Table.hard_link;
      Ref_obj tab2=C_Table.NoneObj_C_Table.hard_link;
      Ref_obj fld=C_Var.NoneObj_C_Var.hard_link;
      Ref_obj fld2=C_Var.NoneObj_C_Var.hard_link;
      bool paren=false;
      bool single_item=false;
      string group_sql="";
      string order_sql="";
      string sep="";
      DynAStr group_names=new DynAStr();
      long cnt=0;
      string name="";
      int j_var30c;
      int j_var34d;
      int j_var31c;
      int j_var35d;
      int j_var36d;
      int j_var37d;
      int j_var38d;
      int j_var39d;
      int j_var41d;
      int j_var42d;
      int j_var45d;
      int j_var46d;
      try {
         AL4_object.Object_assign_hard(ref tst,((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_class.Obj);
         AL4_object.Object_assign_hard(ref fun,((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
         AL4_object.Object_assign_hard(ref translator_type,((C_Type)((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
         translator_type.Ref_dec_hard();
         if (AL4_system.Is_none(translator_type)) {
            ((C_Parser)X_Parse.Obj).Do.M_Err("{DB} class was not found");
         }

         //*
         //* Read prefix, top and distinct in sql sentence select
         //*
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("TOP")) {
            ((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj.write).F_Str_c=((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Str_c+" TOP ";
            AL4_object.Object_assign_hard(ref arg,C_Expr.M_Recognize_typed(X_Parse,(byte)1).Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(arg);
            arg.Ref_dec_hard();
            C_Table.M_arrays_are_not_allowed(arg,X_Parse);
   
            AL4_object.Object_assign_hard(ref arg2,C_Table.M_value_to_sql_string(((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_TYPE_INT,arg,translator_type,X_Parse,false).Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(arg2);
            arg2.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(arg2);

                     ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
         }
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("DISTINCT")) {
            AL4_object.Object_assign_hard(ref arg1,C_Expr.M_New_str(X_Parse," DISTINCT ").Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(arg1);
            arg1.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(arg1);

                     ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
         }

         AL4_object.Object_assign_hard(ref tab,C_Table.NoneObj_C_Table.hard_link.Obj);
         //*
         //* Read cut part of sql sentence ( a, b, c, d ) in the beginning
         //*
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("(")) {
            before_top=((C_Parser)X_Parse.Obj).F_Pos;
            before_top_line=((C_Parser)X_Parse.Obj).F_Line;
   
            p3=1000000; //Do not parse longer then this number characters
            p3+=1;
            for (look_for_cut=0; look_for_cut<p3; look_for_cut++) {
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
               if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
                  ((C_Parser)X_Parse.Obj).Do.M_Fin();
               }
               //*
               //* if string for T-SQL, omit the whole string here
               //*
               word=((C_Parser)X_Parse.Obj).Do.M_Next_char();
               //cr2lf:BEGIN CASE push("word");
               int Casevar3=-1; //-1=OTHERCASE
               string Casevar3a=word;
               if (Casevar3a=="\"") {
                  Casevar3=0;
               }//(STR_EQ_block)
               if (Casevar3a=="(") {
                  Casevar3=1;
               }//(STR_EQ_block)
               if (Casevar3a==")") {
                  Casevar3=2;
               }//(STR_EQ_block)

               bool cut_end=false;
               int Casevar3b=Casevar3;
               switch (Casevar3b) {
               case 0:
                  ((C_Parser)X_Parse.Obj).Do.M_Skip_char();
                  ((C_Parser)X_Parse.Obj).Do.M_Skip_to("\"");
                  ((C_Parser)X_Parse.Obj).Do.M_Skip_char();
                  continue;
               case 1:
                  depth+=1;
                  break;
               case 2:
                  depth-=1;
                  if (depth<0) {
                     cut_end=true;
                  }
                  break;
               }//case
               if (cut_end) {
                  break;
               }
               ((C_Parser)X_Parse.Obj).Do.M_Skip_char();
            }
            all_joins.Delete_range_struc(0,2147483647);
            all_tables.Delete_range(0,2147483647);
            all_names.Delete_range(0,2147483647);
            all_names_upper.Delete_range(0,2147483647);

            AL4_object.Object_assign_hard(ref arg1,C_Expr.NoneObj_C_Expr.hard_link.Obj);
            AL4_object.Object_assign_hard(ref arg,C_Expr.NoneObj_C_Expr.hard_link.Obj);
            AL4_object.Object_assign_hard(ref arg2,C_Expr.NoneObj_C_Expr.hard_link.Obj);
            AL4_object.Object_assign_hard(ref base_tab,C_Table.NoneObj_C_Table.hard_link.Obj);
            ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
            ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
   
            //Came already
            came_path=true;
         }
   
         //*
         //* Select queried tables
         //*
         ((C_Parser)X_Parse.Obj).Do.M_Wait("FROM");
         tt=((C_Parser)X_Parse.Obj).Do.M_Ident();
         AL4_object.Object_assign_hard(ref tab,((C_Type)tst.Obj).Do.M_Find_table(tt).Obj);
         tab.Ref_dec_hard();

         //* Advanced syntax
         ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
         alias_follows=((C_Parser)X_Parse.Obj).Do.M_Next_is_letter();
         if (alias_follows&&!((C_Parser)X_Parse.Obj).Do.M_Next_symbol("WHERE")) {
            tb=((C_Parser)X_Parse.Obj).Do.M_Ident();
            if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                      all_tables.Add(tab);
               AL4_object.Object_assign_hard(ref st2,C_Table.St_join.New().Obj);
               ((C_Table.St_join)st2.Obj.write).f_Name_t=((C_Table)tab.Obj).F_Name_actual;
               ((C_Table.St_join)st2.Obj.write).f_Alias_t=tb;
               all_joins.Add(((Structure_any)st2.Obj).Clone());
               AL4_object.Object_assign_hard(ref exp1,C_Table.M_recognize_joins(X_Parse,all_tables,all_joins).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(exp1);
               exp1.Ref_dec_hard();
               if (((C_Expr)exp1.Obj).F_Items_.Count==0) {
                  AL4_object.Object_assign_hard(ref exp1,C_Expr.NoneObj_C_Expr.hard_link.Obj);
               }
            }
         }
         else {
            all_tables.Add(tab);
            AL4_object.Object_assign_hard(ref st3,C_Table.St_join.New().Obj);
            ((C_Table.St_join)st3.Obj.write).f_Name_t=((C_Table)tab.Obj).F_Name_actual;
            ((C_Table.St_join)st3.Obj.write).f_Alias_t="";
            all_joins.Add(((Structure_any)st3.Obj).Clone());
            ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");//Optional comma after single table name
         }
   
         //* Comma again
         if (came_path) {
            pp=((C_Parser)X_Parse.Obj).F_Pos;
            pl=((C_Parser)X_Parse.Obj).F_Line;
            ((C_Parser)X_Parse.Obj.write).F_Pos=before_top;
            ((C_Parser)X_Parse.Obj.write).F_Line=before_top_line;
            came_comma=true;
         }
         else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("(")) {
            came_comma=true;
         }
   
         //*
         //* All tables (*)
         //*
         //* Alias for
         //*
         for (j_var30c=X_Joins.Count, j_var34d=0; j_var34d<j_var30c; j_var34d++) {
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            all_tables.Add(X_Tables.get_obj(j_var34d));
            all_joins.Add(((Structure_any)((Structure_any)X_Joins.get_obj(j_var34d).Obj).Clone().Obj).Clone());
         }

         for (j_var31c=all_tables.Count, j_var35d=0; j_var35d<j_var31c; j_var35d++) {
            AL4_object.Object_assign_hard(ref tab2,all_tables.get_obj(j_var35d).Obj);
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            for (j_var36d=((C_Type)((C_Table)tab2.Obj).F_Base_.Obj).F_Field.Count, j_var37d=0; j_var37d<j_var36d; j_var37d++) {
               AL4_object.Object_assign_hard(ref fld,((C_Type)((C_Table)tab2.Obj).F_Base_.Obj).F_Field.get_obj(j_var37d).Obj);
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
               all_names.Add(((C_Table)tab2.Obj).Do.M_Actual_field_name(((C_Var)fld.Obj).F_Names.get_str(0),X_Parse));
            }
         }
   
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*")) {
            AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse," * ").Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(arg);
            arg.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);

            for (j_var38d=((C_Type)((C_Table)tab.Obj).F_Base_.Obj).F_Field.Count, j_var39d=0; j_var39d<j_var38d; j_var39d++) {
               AL4_object.Object_assign_hard(ref fld,((C_Type)((C_Table)tab.Obj).F_Base_.Obj).F_Field.get_obj(j_var39d).Obj);
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
               all_names_upper.Add(C_String_functions.M_Upper(((C_Table)tab.Obj).Do.M_Actual_field_name(((C_Var)fld.Obj).F_Names.get_str(0),X_Parse)));
            }
            came_star=true;
         }
   
         //*
         //* Comma once again to be delimited from the below SELECTED
         //*
         AL4_object.Object_assign_hard(ref arg1,C_Expr.NoneObj_C_Expr.hard_link.Obj);

         did_line=((C_Parser)X_Parse.Obj).F_Pos;
         p3=((C_Parser)X_Parse.Obj).Do.M_Last();
         p3+=1;
         for (; did_line<p3; did_line++) {
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }

            if (((C_Parser)X_Parse.Obj).Do.M_Symbol("--")) {
               if (!C_Table.M_ending_with_apostroph(X_Parse)) {
                  ((C_Parser)X_Parse.Obj).Do.M_Skip_to(""+'\r'+'\n');
                  if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
                     ((C_Parser)X_Parse.Obj).Do.M_Fin();
                  }
               }
               else {
                  comm=""+'\r'+'\n'+"--"+((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                  comm=comm+"'"+((C_Parser)X_Parse.Obj).Do.M_Skip_to("'")+"'"+'\r'+'\n';
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                  if (((C_Parser)X_Parse.Obj).Do.M_End_of_line()) {
                     ((C_Parser)X_Parse.Obj).Do.M_Fin();
                  }
                  AL4_object.Object_assign_hard(ref arg2,C_Expr.New().Obj);
                  ((C_Expr)arg2.Obj.write).F_Operation=(byte)11;
                  AL4_object.Object_assign_hard(ref ((C_Expr)arg2.Obj.write).F_Var_arg,C_Var.New().Obj);
                  ((C_Var)((C_Expr)arg2.Obj).F_Var_arg.Obj.write).F_Is_const=true;
                  ((C_Var)((C_Expr)arg2.Obj).F_Var_arg.Obj.write).F_Str_c=comm;
                  ((C_Var)((C_Expr)arg2.Obj).F_Var_arg.Obj.write).F_Line=0;
                  AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)arg2.Obj).F_Var_arg.Obj.write).F_Type_,((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                  ((C_Var)((C_Expr)arg2.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                  ((C_Fun)fun.Obj).F_All_expr.Add(arg2);
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(arg2);
               }
            }
            else {
               if (came_star) {
                  break;
               }
               if (!AL4_system.Is_none(arg1)) {
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(arg1);
               }

               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("COUNT")) {
                  aggr_fun="COUNT";
               }
               else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("MAX")) {
                  aggr_fun="MAX";
               }
               else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("MIN")) {
                  aggr_fun="MIN";
               }
               else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("AVG")) {
                  aggr_fun="AVG";
               }
               if (!"".Equals(aggr_fun)&&((C_Parser)X_Parse.Obj).Do.M_Symbol("(")) {
                  aggregating=1;
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("DISTINCT")) {
                     word=" DISTINCT ";
                  }
                  else {
                     word="";
                  }
                  aaas="";
                  if (all_joins.Count>1) {
                     aaas=C_Table.M_wait_alias(X_Parse,all_joins);
                     AL4_object.Object_assign_hard(ref tab,C_Table.M_joined_table(aaas,all_joins,all_tables).Obj);
                     tab.Ref_dec_hard();
                     wordas2=""+aaas+".";
                  }
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*")) {
                     AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse,aggr_fun+"("+word+wordas2+"*)").Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(arg);
                     arg.Ref_dec_hard();
                  }
                  else if (C_Table.M_next_is_alias(X_Parse)) {
                     aaas=C_Table.M_wait_alias(X_Parse,all_joins);
                     AL4_object.Object_assign_hard(ref tab,C_Table.M_joined_table(aaas,all_joins,all_tables).Obj);
                     tab.Ref_dec_hard();
                     wordas=((C_Parser)X_Parse.Obj).Do.M_Ident();
                     //*
                     ((C_Type)((C_Table)tab.Obj).F_Base_.Obj).Do.M_Find_field(wordas);
                     AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse,aggr_fun+"("+word+wordas2+((C_Table)tab.Obj).Do.M_Actual_field_name(wordas,X_Parse)+")").Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(arg);
                     arg.Ref_dec_hard();
                  }
                  else {
                     wordas=((C_Parser)X_Parse.Obj).Do.M_Ident();
                     //*
                     ((C_Type)((C_Table)tab.Obj).F_Base_.Obj).Do.M_Find_field(wordas);
                     AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse,aggr_fun+"("+word+wordas2+((C_Table)tab.Obj).Do.M_Actual_field_name(wordas,X_Parse)+")").Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(arg);
                     arg.Ref_dec_hard();
                  }
                  ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("AS");
                  alias_t=((C_Parser)X_Parse.Obj).Do.M_Ident();
                  all_names_upper.Add(C_String_functions.M_Upper(alias_t));
                  if (!alias_t.Equals(all_names_upper.get_str(all_names_upper.Count-1))) {
                     ((C_Parser)X_Parse.Obj).Do.M_Warn("It is desired to use UPPERCASED aliases still T-SQL is case insensitive");
                  }
                  idx=all_names_upper.IndexOf(all_names_upper.get_str(all_names_upper.Count-1));
                  if (idx>=0&&idx<all_names_upper.Count-1) {
                     ((C_Parser)X_Parse.Obj).Do.M_Err("Duplicating selected value name: "+all_names_upper.get_str(all_names_upper.Count-1));
                  }
                  if (AL4_system.Is_none(arg1)) {
                              AL4_object.Object_assign_hard(ref arg1,C_Expr.M_New_str(X_Parse,", ").Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(arg1);
                     arg1.Ref_dec_hard();
                  }
                  ((C_Var)((C_Expr)arg.Obj).F_Var_arg.Obj.write).F_Str_c=((C_Var)((C_Expr)arg.Obj).F_Var_arg.Obj).F_Str_c+" AS "+all_names_upper.get_str(all_names_upper.Count-1);
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                     continue;
                  }
                  break;
               }
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("SQL")) {
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                  AL4_object.Object_assign_hard(ref arg,C_Expr.M_Recognize_typed(X_Parse,(byte)3).Obj);
                  ((C_Fun)fun.Obj).F_All_expr.Add(arg);
                  arg.Ref_dec_hard();
                  C_Table.M_arrays_are_not_allowed(arg,X_Parse);
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);
                  ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("AS");
                  alias_t=((C_Parser)X_Parse.Obj).Do.M_Ident();
                  all_names_upper.Add(C_String_functions.M_Upper(alias_t));
                  if (!all_names_upper.get_str(all_names_upper.Count-1).Equals(alias_t)) {
                     ((C_Parser)X_Parse.Obj).Do.M_Warn("It is desired to use UPPERCASED aliases still in T-SQL all identifiers are case insensitive");
                  }
                  idx=all_names_upper.IndexOf(all_names_upper.get_str(all_names_upper.Count-1));
                  if (idx>=0&&idx<all_names_upper.Count-1) {
                     ((C_Parser)X_Parse.Obj).Do.M_Err("Duplicating selected value name: "+all_names_upper.get_str(all_names_upper.Count-1));
                  }
                  AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse," AS "+all_names_upper.get_str(all_names_upper.Count-1)).Obj);
                  ((C_Fun)fun.Obj).F_All_expr.Add(arg);
                  arg.Ref_dec_hard();
                  ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);
                  if (AL4_system.Is_none(arg1)) {
                              AL4_object.Object_assign_hard(ref arg1,C_Expr.M_New_str(X_Parse,", ").Obj);
                     ((C_Fun)fun.Obj).F_All_expr.Add(arg1);
                     arg1.Ref_dec_hard();
                  }
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                     continue;
                  }
                  break;
               }

               word="";
               p_save=((C_Parser)X_Parse.Obj).F_Pos;
               took_bracket=false;
               brack=false;
               try {
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) {
                     took_bracket=true;
                  }
                  ((C_Parser)X_Parse.Obj).Do.M_Ident();
                  if (took_bracket) {
                     ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                  }
                  else {
                     brack=((C_Parser)X_Parse.Obj).Do.M_Next_symbol(".");
                  }
               }
               finally {
                  ((C_Parser)X_Parse.Obj.write).F_Pos=p_save;
               }
               if (brack) {
                  wordas=C_Table.M_wait_alias(X_Parse,all_joins)+".";
                  AL4_object.Object_assign_hard(ref base_tab,C_Table.M_joined_table(AL4_system.Substring(wordas,0,wordas.Length-1-1),all_joins,all_tables).Obj);
                  base_tab.Ref_dec_hard();
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*")) {
                     aaas="*";
                     word="*";
                  }
                  else {
                     took_bracket=false;
                     if (((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) {
                        took_bracket=true;
                     }
                     aaas=((C_Parser)X_Parse.Obj).Do.M_Ident();
                     if (took_bracket) {
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                     }
                     word=((C_Table)base_tab.Obj).Do.M_Actual_field_name(aaas,X_Parse);
                  }
               }
               else {
                  wordas="";
                  AL4_object.Object_assign_hard(ref base_tab,all_tables.get_obj(0).Obj);
                  took_bracket=false;
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) {
                     took_bracket=true;
                  }
                  aaas=((C_Parser)X_Parse.Obj).Do.M_Ident();
                  if (took_bracket) {
                     ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                  }
                  word=((C_Table)tab.Obj).Do.M_Actual_field_name(aaas,X_Parse);
               }
               if (!"*".Equals(aaas)&&((C_Parser)X_Parse.Obj).Do.M_Symbol("AS")) {
                  isject=1;
                  alias_t=((C_Parser)X_Parse.Obj).Do.M_Ident();
                  all_names_upper.Add(C_String_functions.M_Upper(alias_t));
                  if (!all_names_upper.get_str(all_names_upper.Count-1).Equals(alias_t)) {
                     ((C_Parser)X_Parse.Obj).Do.M_Warn("It is desired to use UPPERCASED aliases still in T-SQL all identifiers are case insensitive");
                  }
                  idx=all_names_upper.IndexOf(all_names_upper.get_str(all_names_upper.Count-1));
                  if (idx>=0&&idx<all_names_upper.Count-1) {
                     ((C_Parser)X_Parse.Obj).Do.M_Err("Duplicating selected value name: "+all_names_upper.get_str(all_names_upper.Count-1));
                  }
               }
               else {
                  isject=0;
                  all_names_upper.Add(C_String_functions.M_Upper(word));
               }
               if (!"*".Equals(aaas)&&all_names_upper.IndexOf(all_names_upper.get_str(all_names_upper.Count-1))<all_names_upper.Count-1) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err("Field "+all_names_upper.get_str(all_names_upper.Count-1)+" was already selected at least once, use AS name qualifier to rename output field name");
               }
               else if ("*".Equals(aaas)) {
                  for (j_var41d=((C_Type)((C_Table)base_tab.Obj).F_Base_.Obj).F_Field.Count, j_var42d=0; j_var42d<j_var41d; j_var42d++) {
                     AL4_object.Object_assign_hard(ref fld2,((C_Type)((C_Table)base_tab.Obj).F_Base_.Obj).F_Field.get_obj(j_var42d).Obj);
                     if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
                     if (all_names_upper.IndexOf(C_String_functions.M_Upper(((C_Var)fld2.Obj).F_Names.get_str(0)))>=0) {
                        ((C_Parser)X_Parse.Obj).Do.M_Err("Field/alias duplicating while selecting *:: "+((C_Var)fld2.Obj).F_Names.get_str(0));
                     }
                  }
               }
               if (isject==1) {
                  as_str=" AS "+all_names_upper.get_str(all_names_upper.Count-1);
               }
               else {
                  as_str="";
               }
               AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse,wordas+word+as_str).Obj);
               ((C_Fun)fun.Obj).F_All_expr.Add(arg);
               arg.Ref_dec_hard();
               ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);
               if (AL4_system.Is_none(arg1)) {
                              AL4_object.Object_assign_hard(ref arg1,C_Expr.M_New_str(X_Parse,", ").Obj);
                  ((C_Fun)fun.Obj).F_All_expr.Add(arg1);
                  arg1.Ref_dec_hard();
               }
               if (!came_comma||!((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                  break;
               }
            }
         }
         //END SELECTED
   
         //*
         //* Closing parenthesis for cut (a, b, c, d) from the beginning
         //*
         if (came_comma) {
            ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
         }
         ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
         if (pl>0) {
            ((C_Parser)X_Parse.Obj.write).F_Pos=pp;
            ((C_Parser)X_Parse.Obj.write).F_Line=pl;
         }
   
         //*
         //* Wait query tables (join)
         //*
         AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse,""+'\r'+'\n'+"FROM "+((C_Table)all_tables.get_obj(0).Obj).F_Name_actual+" "+tb+" ").Obj);
         ((C_Fun)fun.Obj).F_All_expr.Add(arg);
         arg.Ref_dec_hard();
         ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);
         if (!AL4_system.Is_none(exp1)) {
            ((C_Expr)X_St.Obj.write).F_Items_.Add(exp1);
         }
   
         //* Optional comma
         ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
   
         //*
         //* Read FILTER in WHERE clause
         //*
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("WHERE")) {
            AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse,""+'\r'+'\n'+"WHERE ").Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(arg);
            arg.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);

                  AL4_object.Object_assign_hard(ref arg1,C_Table.M_recognize_where(X_Parse,all_joins,all_tables).Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(arg1);
            arg1.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(arg1);
         }
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")&&!((C_Parser)X_Parse.Obj).Do.M_Next_symbol("GROUP")&&!((C_Parser)X_Parse.Obj).Do.M_Next_symbol("ORDER")) {
            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+44]+": "+((C_Parser)X_Parse.Obj).Do.M_Next20());
         }
   
         //*
         //* Read GROUP BY
         //*
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("GROUP")) {
            ((C_Parser)X_Parse.Obj).Do.M_Wait("BY");
            paren=false;
            single_item=false;
            if (((C_Parser)X_Parse.Obj).Do.M_Symbol("(")) {
               paren=true;
            }
            else {
               single_item=true;
            }
            group_sql=""+'\r'+'\n'+"GROUP BY ";
            sep="";
            did_line=((C_Parser)X_Parse.Obj).F_Pos;
            p3=((C_Parser)X_Parse.Obj).Do.M_Last();
            p3+=1;
            for (; did_line<p3; did_line++) {
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
               took_bracket=false;
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) {
                  took_bracket=true;
               }
               aaas=((C_Parser)X_Parse.Obj).Do.M_Ident();
               if (took_bracket) {
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
               }
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol(".")) {
                  took_bracket=false;
                  if (((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) {
                     took_bracket=true;
                  }
                  word=aaas;
                  if (!C_Table.M_is_alias(word,all_joins)) {
                     ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+45]+": "+word);
                  }
                  aaas=((C_Parser)X_Parse.Obj).Do.M_Ident();
                  if (took_bracket) {
                     ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
                  }
                  if (all_names_upper.IndexOf(C_String_functions.M_Upper(aaas))<0) {
                     ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+46]+" "+aaas+" "+AL4_system.Localize_str[C_Table.First_localize_item_C_Table+47]);
                  }
                  aaas=word+"."+aaas;
               }
               else if (all_names_upper.IndexOf(C_String_functions.M_Upper(aaas))<0) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+48]+" "+aaas+" "+AL4_system.Localize_str[C_Table.First_localize_item_C_Table+49]);
               }
               group_sql=group_sql+sep+aaas;
               group_names.Add(aaas);
               if (single_item) {
                  break;
               }
               sep=", ";
               if (!((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                  break;
               }
            }
            if (paren) {
               ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
            }
            AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse,group_sql).Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(arg);
            arg.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);
   
            if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
               if (!((C_Parser)X_Parse.Obj).Do.M_Next_symbol("ORDER")) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+50]);
               }
            }
            else {
               return;
            }
         }
   
         //*
         //* Read ORDER BY
         //*
         if (((C_Parser)X_Parse.Obj).Do.M_Symbol("ORDER")) {
            ((C_Parser)X_Parse.Obj).Do.M_Wait("BY");
            paren=false;
            single_item=false;
            if (((C_Parser)X_Parse.Obj).Do.M_Symbol("(")) {
               paren=true;
            }
            else {
               single_item=true;
            }
            order_sql=""+'\r'+'\n'+"ORDER BY ";
            sep="";
            did_line=((C_Parser)X_Parse.Obj).F_Pos;
            p3=((C_Parser)X_Parse.Obj).Do.M_Last();
            p3+=1;
            for (; did_line<p3; did_line++) {
               if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
               took_bracket=false;
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("[")) {
                  took_bracket=true;
               }
               aaas=((C_Parser)X_Parse.Obj).Do.M_Ident();
               if (took_bracket) {
                  ((C_Parser)X_Parse.Obj).Do.M_Wait("]");
               }
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol(".")) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+51]);
               }
               if (group_names.IndexOf(aaas)>=0) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+52]);
               }
               if (all_names_upper.IndexOf(C_String_functions.M_Upper(aaas))<0&&all_names_upper.IndexOf("*")<0) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+53]+" "+aaas+" "+AL4_system.Localize_str[C_Table.First_localize_item_C_Table+54]);
               }
               cnt=0;
               for (j_var45d=all_names.Count, j_var46d=0; j_var46d<j_var45d; j_var46d++) {
                  name=all_names.get_str(j_var46d);
                  if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
                  if (C_String_functions.M_Lower(aaas).Equals(C_String_functions.M_Lower(name))) {
                     cnt+=1;
                  }
               }
               if (cnt>1) {
                  ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+55]+": "+aaas);
               }
               order_sql=order_sql+sep+aaas;
               if (((C_Parser)X_Parse.Obj).Do.M_Symbol("DESC")||((C_Parser)X_Parse.Obj).Do.M_Symbol("DESCENDANT")) {
                  order_sql=order_sql+" DESC";
               }
               if (single_item) {
                  break;
               }
               sep=", ";
               if (!((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) {
                  break;
               }
            }
            if (paren) {
               ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
            }
            AL4_object.Object_assign_hard(ref arg,C_Expr.M_New_str(X_Parse,order_sql).Obj);
            ((C_Fun)fun.Obj).F_All_expr.Add(arg);
            arg.Ref_dec_hard();
            ((C_Expr)X_St.Obj.write).F_Items_.Add(arg);
         }
      }
      catch (System.OutOfMemoryException e){
         AL4_system.Any_exception(e);
         if (AL4_system.Recursion_counter>1) {
            throw;
         }
         return;
      }
      finally {
         tst.Ref_dec_hard();
         fun.Ref_dec_hard();
         translator_type.Ref_dec_hard();
         arg.Ref_dec_hard();
         arg2.Ref_dec_hard();
         arg1.Ref_dec_hard();
         tab.Ref_dec_hard();
         all_joins.Clear();
         all_tables.Clear();
         all_names.Clear();
         all_names_upper.Clear();
         exp1.Ref_dec_hard();
         st2.Discard_struct();
         st3.Discard_struct();
         base_tab.Ref_dec_hard();
         tab2.Ref_dec_hard();
         fld.Ref_dec_hard();
         fld2.Ref_dec_hard();
         group_names.Clear();
      }
   }//M_recognize_SELECT

   //Original: class function TAL4C_Table.M_wait_alias$(parse: hard_obj;join: narrow_oa_of_hard_obj): string;
   public static string M_wait_alias (Ref_obj X_Parse, ArrayObjHard X_Join) {
      string Result="";
      Result=((C_Parser)X_Parse.Obj).Do.M_Ident();
      if (!C_Table.M_is_alias(Result,X_Join)) {
         ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+56]+": "+Result+" "+((C_Parser)X_Parse.Obj).Do.M_Next20());
      }
      ((C_Parser)X_Parse.Obj).Do.M_Wait(".");
      return Result;
   }//M_wait_alias



   //Original: class function TAL4C_Table.M_value_to_sql_string$(type, value, idb, parse: hard_obj;nulls: boolean): hard_obj;
   public static Ref_obj M_value_to_sql_string (Ref_obj X_Type, Ref_obj X_Value, Ref_obj X_Idb, Ref_obj X_Parse, bool X_Nulls) {
      Ref_obj Result=C_Expr.NoneObj_C_Expr.hard_link;
      string str="";
      string fn="";
      try {
         if (X_Nulls) {
            str="0";
         }
         
         AL4_object.Object_assign_hard(ref Result,C_Expr.New().Owned_by(X_Value).Obj);
         ((C_Expr)Result.Obj.write).F_Operation=(byte)2;
         ((C_Expr)Result.Obj.write).F_Items_.Add(X_Value);
   
         //cr2lf:BEGIN CASE push(" (type as{kind_type}) (type");
         int Casevar4=((C_Type)X_Type.Obj).F_Kind;
         switch (Casevar4) {
         case 0: //BoolF
            fn="Bool_sql"+str;
            break;
         case 1: case 4: //IntF|IntF
            fn="Int_sql"+str;
            break;
         case 2: //RealF
            if (((C_Type)((C_Expr)X_Value.Obj).Do.M_Type_expr().Obj).F_Kind==2) {
               fn="Real_sql"+str;
            }
            else {
               fn="Int_sql"+str;//manage Int as Real
            }
            break;
         case 3: //StrF
            fn="Str_sql"+str;
            break;
         case 6: //DateF
            if ("{id|entity}".Equals(((C_Type)X_Type.Obj).Do.M_Whole_name())) {
               if (AL4_system.ArrayContains(new byte[]{(byte)1,(byte)4},((C_Type)((C_Expr)X_Value.Obj).Do.M_Type_expr().Obj).F_Kind)) {
                  fn="Int_sql"+str;
               }
               else {
                  fn="Id_sql"+str;
               }
            }
            else {
               fn="Date_sql"+str;
            }
            break;
         case 5: //Err
            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+57]);
            break;
         }//case
   
         AL4_object.Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_,((C_Type)X_Idb.Obj).Do.M_Find_fun(fn,true).Obj);
         ((C_Expr)Result.Obj).F_Fun_.Ref_dec_weak();
         if (AL4_system.Is_none(((C_Expr)Result.Obj).F_Fun_)) {
            ((C_Parser)X_Parse.Obj).Do.M_Err("Function was not found in {DB} class: "+fn);
         }
         return Result;
      }
      catch (System.OutOfMemoryException e){
         AL4_system.Any_exception(e);
         if (AL4_system.Recursion_counter>1) {
            throw;
         }
         return C_Expr.NoneObj_C_Expr.hard_link;
      }
   }//M_value_to_sql_string


   //Original: class procedure TAL4C_Table.M_check_conversion_fun(conv,type,parse: hard_obj);
   public static void M_check_conversion_fun (Ref_obj X_Conv, Ref_obj X_Type, Ref_obj X_Parse) {
      if (AL4_system.Is_none(((C_Expr)X_Conv.Obj).F_Fun_)) {
         ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+58]+": "+((C_Type)X_Type.Obj).Do.M_Whole_name());
      }
   }//M_check_conversion_fun


   //Original: class function TAL4C_Table.M_first_diff_char$(a, b: string): string;
   public static string M_first_diff_char (string X_A, string X_B) {
      string Result="";
      long p=0;
      long pp=0;
      long j_var61=X_A.Length-1; 
      j_var61+=1;
      for (p=pp; p<j_var61; p++) {
         if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
         if (!AL4_system.Single_symbol(X_B,(int)p).Equals(AL4_system.Single_symbol(X_A,(int)p))) {
            Result=AL4_system.Str(p)+"("+AL4_system.Substring(X_A,(int)p,(int)(p+20))+" ....... "+AL4_system.Substring(X_B,(int)p,(int)(p+20))+")";
            return Result;
         }
      }
      return Result;
   }//M_first_diff_char

   //Original: class function TAL4C_Table.M_encode_all_non_printable$(s: string): string;
   public static string M_encode_all_non_printable (string X_S) {
      string Result="";
      long p=0;
      long pp=0;
      long j_var62=X_S.Length-1; 
      j_var62+=1;
      for (p=pp; p<j_var62; p++) {
         if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
         if (AL4_system.Single_symbol(X_S,(int)p).CompareTo(" ")>=0&&AL4_system.Single_symbol(X_S,(int)p).CompareTo("\u007F")<=0) {
            Result=Result+AL4_system.Single_symbol(X_S,(int)p);
         }
         else {
            Result=Result+"#"+AL4_system.Str(C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,(int)p)));
         }
      }
      return Result;
   }//M_encode_all_non_printable


   //Original: class function TAL4C_Table.M_recognize_where$(parse: hard_obj;join,tables: narrow_oa_of_hard_obj): hard_obj;
   public static Ref_obj M_recognize_where (Ref_obj X_Parse, AL4.ArrayObjHard X_Join, AL4.ArrayObjHard X_Tables) {
      Ref_obj Result=C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj tab=C_Table.NoneObj_C_Table.hard_link;
      long j_var63=0;
      Ref_obj tab2=C_Table.NoneObj_C_Table.hard_link;
      try {
         AL4_object.Object_assign_hard(ref tab,X_Tables.get_obj(0).Obj);
         AL4_object.Object_assign_hard(ref ((C_Table)tab.Obj.write).F_parser,X_Parse.Obj);
         ((C_Table)tab.Obj).F_joins.Clear();
         long j_var63a=X_Join.Count-1; 
         j_var63a+=1;
         for (j_var63=0; j_var63<j_var63a; j_var63++) {
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            ((C_Table)tab.Obj.write).F_joins.Add(((Structure_any)((Structure_any)X_Join.get_obj((int)j_var63).Obj).Clone().Obj).Clone());
         }
         ((C_Table)tab.Obj).F_tables_.Clear();
         int j_var64b=X_Tables.Count; 
         for (int i_var63=0; i_var63<j_var64b; i_var63++) {
            AL4_object.Object_assign_hard(ref tab2,X_Tables.get_obj(i_var63).Obj);
            if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
            ((C_Table)tab.Obj.write).F_tables_.Add(tab2);
         }
            
   
         AL4_object.Object_assign_weak(ref ((C_Table)tab.Obj.write).F_idb_,((C_Type)((C_Compiler)C_Table.M_comp_of(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
         ((C_Table)tab.Obj).F_idb_.Ref_dec_weak();
         if (AL4_system.Is_none(((C_Table)tab.Obj).F_idb_)) {
            ((C_Parser)X_Parse.Obj).Do.M_Err("{DB} class was not found");
         }
   
         AL4_object.Object_assign_hard(ref Result,((C_Table)tab.Obj).Do.M_recognize_sql_condition().Obj);
         Result.Ref_dec_hard();
         return Result;
      }
      catch (System.OutOfMemoryException e){
         AL4_system.Any_exception(e);
         if (AL4_system.Recursion_counter>1) {
            throw;
         }
         return C_Expr.NoneObj_C_Expr.hard_link;
      }
      finally {
         tab.Ref_dec_hard();
         tab2.Ref_dec_hard();
      }
   }//M_recognize_where


   //Original: class procedure TAL4C_Table.M_arrays_are_not_allowed(scalar,parse: hard_obj);
   public static void M_arrays_are_not_allowed (Ref_obj X_Scalar, Ref_obj X_Parse) {
      if (((C_Expr)X_Scalar.Obj).Do.M_Is_array()) {
         long p=((C_Parser)X_Parse.Obj).F_Pos;
         try {
            ((C_Parser)X_Parse.Obj.write).F_Pos=((C_Expr)X_Scalar.Obj).F_At_pos;
            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Table.First_localize_item_C_Table+75]+": "+((C_Parser)X_Parse.Obj).Do.M_Next20());
         }
         finally {
            ((C_Parser)X_Parse.Obj.write).F_Pos=p;
         }
      }
   }//M_arrays_are_not_allowed


   //Original: class function TAL4C_Table.M_SQL_compare$(e: hard_obj;pat: string): string;
   public static string M_SQL_compare (Ref_obj X_E, string X_Pat) {
      string Result="";
      string s="";
      long len=0;
      long p=0;
      s=C_Table.M_SQL_concat(X_E);
      len=s.Length;
      if (len<X_Pat.Length) {
         len=X_Pat.Length;
      }
      long i_var75=0;
      long j_var75=len; 
      j_var75+=1;
      for (p=i_var75; p<j_var75; p++) {
         if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
         if (!AL4_system.Single_symbol(X_Pat,(int)p).Equals(AL4_system.Single_symbol(s,(int)p))) {
            Result=AL4_system.Substring(s,0,(int)(p-1))+" >>>>>>>>>> "+AL4_system.Substring(s,(int)p,s.Length-1)+" !!!!!===== "+AL4_system.Substring(X_Pat,(int)p,X_Pat.Length-1);
            return Result;
         }
      }
      return Result;
   }//M_SQL_compare


   //Original: class function TAL4C_Table.M_SQL_concat$(e: hard_obj): string;
   public static string M_SQL_concat (Ref_obj X_E) 
   {
      if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) 
         { throw (new TooDeepRecursionException()) ; }
      AL4_system.Recursion_counter++;

      string Result = "";
      Ref_obj oo = C_Expr.NoneObj_C_Expr.hard_link; 
      int j = 0;
      long z = 0;
      long t = 0;

      try {

      if (((C_Expr)X_E.Obj).F_Operation == (byte)11  ||
            ((C_Type)((C_Var)(((C_Expr)X_E.Obj).F_Var_arg).Obj).F_Type_.Obj).F_Kind == 3) {
        Result = ((C_Var)(((C_Expr)X_E.Obj).F_Var_arg).Obj).F_Str_c;
        return Result;
      } else if (((C_Expr)X_E.Obj).F_Operation == (byte)1 &&
            ((C_Expr)X_E.Obj).F_Sign == (byte)21 &&
            ((C_Expr)X_E.Obj).F_Items_.Count != 0 ) {
        int cnt = ((C_Expr)X_E.Obj).F_Items_.Count;
        for (j=0; j<cnt ; j++) {
          AL4_object.Object_assign_hard(ref oo,((C_Expr)X_E.Obj).F_Items_.get_obj(j).Obj) ;
          if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
          if (((C_Expr)oo.Obj).F_Operation == (byte)1 &&
                  ((C_Expr)oo.Obj).F_Sign == (byte)21) {

            Result = Result + M_SQL_concat(oo);

          } else if (((C_Expr)oo.Obj).F_Operation == (byte)11 &&
                  ((C_Type)((C_Var)(((C_Expr)oo.Obj).F_Var_arg).Obj).F_Type_.Obj).F_Kind == 3) {
            
            Result = Result + ((C_Var)(((C_Expr)oo.Obj).F_Var_arg).Obj).F_Str_c;

          } else {

            if (((C_Expr)oo.Obj).F_Operation ==  (byte)2) {
              if (((C_Fun)((C_Expr)oo.Obj).F_Fun_.Obj).F_Names.IndexOf("Bool_sql") >=0  ||
                  ((C_Fun)((C_Expr)oo.Obj).F_Fun_.Obj).F_Names.IndexOf("Bool_sql0") >=0 ) {
                Result = Result + C_Table.M_bool_sql(((C_Expr)oo.Obj).F_Items_.get_obj(0));
                continue;
              }
            }

            if (((C_Expr)oo.Obj).F_Operation ==  (byte)2) {
              if (((C_Fun)((C_Expr)oo.Obj).F_Fun_.Obj).F_Names.IndexOf("Int_sql") >=0  ||
                  ((C_Fun)((C_Expr)oo.Obj).F_Fun_.Obj).F_Names.IndexOf("Int_sql0") >=0 ) {
                Result = Result + C_Table.M_int_sql(((C_Expr)oo.Obj).F_Items_.get_obj(0));
                continue;
              }
            }

            if (((C_Expr)oo.Obj).F_Operation ==  (byte)2) {
              if (((C_Fun)((C_Expr)oo.Obj).F_Fun_.Obj).F_Names.IndexOf("Real_sql") >=0  ||
                  ((C_Fun)((C_Expr)oo.Obj).F_Fun_.Obj).F_Names.IndexOf("Real_sql0") >=0 ) {
                Result = Result + C_Table.M_real_sql(((C_Expr)oo.Obj).F_Items_.get_obj(0));
                continue;
              }
            }

            if (((C_Expr)oo.Obj).F_Operation ==  (byte)2) {
              if (((C_Fun)((C_Expr)oo.Obj).F_Fun_.Obj).F_Names.IndexOf("Str_sql") >=0  ||
                  ((C_Fun)((C_Expr)oo.Obj).F_Fun_.Obj).F_Names.IndexOf("Str_sql0") >=0 ) {
                Result = Result + C_Table.M_str_sql(((C_Expr)oo.Obj).F_Items_.get_obj(0));
                continue;
              }
            }

            if (((C_Expr)oo.Obj).F_Operation ==  (byte)2) {
              if (((C_Fun)((C_Expr)oo.Obj).F_Fun_.Obj).F_Names.IndexOf("Date_sql") >=0  ||
                  ((C_Fun)((C_Expr)oo.Obj).F_Fun_.Obj).F_Names.IndexOf("Date_sql") >=0 ) {
                Result = Result + C_Table.M_date_sql(((C_Expr)oo.Obj).F_Items_.get_obj(0));
                continue;
              }
            }

            Result = Result + "unknown:" + C_Expr.Names_E_operation[((int)((C_Expr)oo.Obj).F_Operation) ]  + ";" +
                ((C_Fun)((C_Expr)oo.Obj).F_Fun_.Obj).F_Names.get_str(0) + ";" + ((C_Var)(((C_Expr)oo.Obj).F_Var_arg).Obj).F_Str_c + " " ;
          }
        }

        z=Result.Length-2;
        t = 0;
        t--;
        for (z = z ; z > t ; z--) {
          if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) { AL4_system.check_long_operation(); }
          if (AL4_system.ArrayContains(new String[]{"  ","" +'\n'+" "},AL4_system.Substring(Result,(int)z,(int)(z+1)))) {
            Result = AL4_system.Substring(Result,0,(int)z) + AL4_system.Substring(Result,(int)(z+2),Result.Length-1);
          } else if (AL4_system.CompareSubstrWithStr(Result,(int)z,(int)(z+1),""+'\r'+'\n')==0 ) {
            Result = AL4_system.Substring(Result,0,(int)(z-1)) + " " + AL4_system.Substring(Result,(int)(z+2),Result.Length-1);
          }
        } 
  
        Result = C_String_functions.M_Trim(Result);
      }

      return Result;

    } catch (TooDeepRecursionException e) {
      AL4.AL4_system.Any_exception(e);
      if (AL4.AL4_system.Recursion_counter > 1)   {throw;}
      return "";

    } finally {

      AL4_system.Recursion_counter-- ;
      oo.Ref_dec_hard();

    }

  }//M_SQL_concat


   //Original: class function TAL4C_Table.M_bool_sql$(v: hard_obj): string;
   public static string M_bool_sql (Ref_obj X_V) {
      string Result="";
      if (((C_Expr)X_V.Obj).F_Operation==(byte)11) {
         if (((C_Type)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind==0||((C_Type)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind==4&&"{bool}".Equals(((C_Type)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Names.get_str(0))) {
            Result=C_String_functions.M_if_else(((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Int_c!=0,"TRUE","FALSE");
         }
         else {
            Result="Bool_sql(?)";
         }
      }
      else {
         Result="Bool_sql(?)";
      }
      return Result;
   }//M_bool_sql


   //Original: class function TAL4C_Table.M_int_sql$(v: hard_obj): string;
   public static string M_int_sql (Ref_obj X_V) {
      string Result="";
      if (((C_Expr)X_V.Obj).F_Operation==(byte)11&&((C_Type)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind==1) {
         Result=AL4_system.Str(((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Int_c);
      }
      else {
         Result="Int_sql(?)";
      }//else
      return Result;
   }//M_int_sql


   //Original: class function TAL4C_Table.M_real_sql$(v: hard_obj): string;
   public static string M_real_sql (Ref_obj X_V) {
      string Result="";
      Result="Real_sql(?"+C_Expr.Names_E_operation[((int)((C_Expr)X_V.Obj).F_Operation) ]+";"+C_Type.Names_E_kind_type[((int)((C_Type)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind) ]+")";
      return Result;
   }//M_real_sql


   //Original: class function TAL4C_Table.M_str_sql$(v: hard_obj): string;
   public static string M_str_sql (Ref_obj X_V) {
      string Result="";
      if (((C_Expr)X_V.Obj).F_Operation==(byte)11&&((C_Type)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind==3) {
              Result="'"+((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Str_c+"'";
      }
      else {
         Result="Str_sql(?)";
      }//else
      return Result;
   }//M_str_sql


   //Original: class function TAL4C_Table.M_date_sql$(v: hard_obj): string;
   public static string M_date_sql (Ref_obj X_V) {
      string Result="";
      if (((C_Expr)X_V.Obj).F_Operation==(byte)2&&((C_Fun)((C_Expr)X_V.Obj).F_Fun_.Obj).F_Names.IndexOf("Date")>=0&&((C_Expr)X_V.Obj).F_Items_.Count==3) {
         Result="'"+AL4_system.Str(((C_Var)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Int_c)+"/"+AL4_system.Str(((C_Var)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(1).Obj).F_Var_arg.Obj).F_Int_c)+"/"+AL4_system.Str(((C_Var)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(2).Obj).F_Var_arg.Obj).F_Int_c)+"'";
      }
      else if (((C_Expr)X_V.Obj).F_Items_.Count>0) {
         Result="Date_sql(?"+C_Expr.Names_E_operation[((int)((C_Expr)X_V.Obj).F_Operation) ]+";"+((C_Fun)((C_Expr)X_V.Obj).F_Fun_.Obj).Do.M_Whole_name()+"("+C_Expr.Names_E_operation[((int)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(0).Obj).F_Operation) ]+";"+C_Type.Names_E_kind_type[((int)((C_Type)((C_Var)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind) ]+";"+AL4_system.Str(((C_Var)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Int_c)+"))";
      }
      else {
         Result="Date_sql(?"+C_Expr.Names_E_operation[((int)((C_Expr)X_V.Obj).F_Operation) ]+";"+((C_Fun)((C_Expr)X_V.Obj).F_Fun_.Obj).Do.M_Whole_name()+"('UNKNOWN';'BOOL';0))";
      }
      return Result;
   }//M_date_sql


   //Original: TAL4C_Table.First_localize_item_C_Table=1080
   public static int First_localize_item_C_Table=1080;

   public static FixAStr DATA=new FixAStr(new string[]{""});

   //Original:: class var TAL4C_Table.NONE_C_Table: TAL4C_Table = (TAL4C_Table)null;
   public static C_Table NoneObj_C_Table=null;

   //Original:: class var TAL4C_Table.DUMMY_C_Table: TAL4C_Table = (TAL4C_Table)null;
   public static C_Table DummyObj_C_Table=null;

   //Original: F_Base_: ref_obj{sys}
   public Ref_obj F_Base_;

   //Original: Names: TAL4DynAStr{path=Names; path_sys=Names}
   public DynAStr F_Names;

   //Original: Counter: TAL4DynAObjHard{path=Counter; path_sys=Counter}
   public DynAObjHard F_Counter;

   //Original: Not_null: TAL4DynAObjHard{path=Not_null; path_sys=Not_null}
   public DynAObjHard F_Not_null;

   //Original: Renamed: TAL4DynAObjHard{path=Renamed; path_sys=Renamed}
   public DynAObjHard F_Renamed;

   //Original: Actual: TAL4DynAStr{path=Actual; path_sys=Actual}
   public DynAStr F_Actual;

   //Original: Line: int8{path=Line; path_sys=Line}
   public long F_Line;

   //Original: Pos: int8{path=Pos; path_sys=Pos}
   public long F_Pos;

   //Original: Compiled: boolean{path=Compiled; path_sys=Compiled}
   public bool F_Compiled;

   //Original: is_not_null: boolean{path=is_not_null; path_sys=is_not_null}
   public bool F_is_not_null;

   //Original: parser: ref_obj{sys}
   public Ref_obj F_parser;

   //Original: joins: TAL4DynAObjHard{path=joins; path_sys=joins}
   public DynAObjHard F_joins;

   //Original: tables_: TAL4DynAObjWeak{path=tables_; path_sys=tables_}
   public DynAObjWeak F_tables_;

   //Original: idb_: ref_obj{sys}
   public Ref_obj F_idb_;

   //Original: last_operand_type: byte{path=last_operand_type; path_sys=last_operand_type}
   public byte F_last_operand_type;

   //Original: joined_table_used: boolean{path=joined_table_used; path_sys=joined_table_used}
   public bool F_joined_table_used;


   //Original: type TAL4C_Table.St_join=STRUCT
   public class St_join:Structure_any
   {

      //Original: f_Left: boolean{path=f_Left; path_sys=f_Left}
      public bool f_Left;

      //Original: f_Outer: boolean{path=f_Outer; path_sys=f_Outer}
      public bool f_Outer;

      //Original: f_Name_t: string{path=f_Name_t; path_sys=f_Name_t_}
      public string f_Name_t;

      //Original: f_Alias_t: string{path=f_Alias_t; path_sys=f_Alias_t_}
      public string f_Alias_t;

      //Original: f_Field_t: string{path=f_Field_t; path_sys=f_Field_t_}
      public string f_Field_t;

      //Original: f_Alias_link: string{path=f_Alias_link; path_sys=f_Alias_link_}
      public string f_Alias_link;

      //Original: f_Field_link: string{path=f_Field_link; path_sys=f_Field_link_}
      public string f_Field_link;


      //Original: constructor TAL4C_Table.St_join.CREATE
      public St_join () {
         f_Name_t="";
         f_Alias_t="";
         f_Field_t="";
         f_Alias_link="";
         f_Field_link="";
      }//

      // Structure method 1.
      public override Ref_obj Clone  () {
         C_Table.St_join Result=new C_Table.St_join();
         Result.hard_link=new AL4.Ref_obj(Result,1);
         Result.weak_link=new AL4.Ref_obj(Result,1);
         Result.Write = Result;
         Result.f_Left=f_Left;
         Result.f_Outer=f_Outer;
         Result.f_Name_t=f_Name_t;
         Result.f_Alias_t=f_Alias_t;
         Result.f_Field_t=f_Field_t;
         Result.f_Alias_link=f_Alias_link;
         Result.f_Field_link=f_Field_link;

         return Result.hard_link;
      }//Clone

      public C_Table.St_join Write {
         get {
            return (C_Table.St_join)write;
         }//get
         set {
            write=value; 
         }
      }//Write

      //Original:: class function TAL4C_Table.ST_JOIN.NEW$
      public static AL4.Ref_obj New () {
         C_Table.St_join Result = new C_Table.St_join();
         Result.hard_link=new AL4.Ref_obj(Result,1);
         Result.weak_link=new AL4.Ref_obj(Result,1);
         Result.Write=Result;
         Do_init_fields_simple (Result);
         Do_init_fields_not_simple (Result);
         return Result.hard_link;
      }//New


      //Original:: class procedure TAL4C_Table.ST_JOIN.INIT_FIELDS_simple
      public static void Do_init_fields_simple (C_Table.St_join Result) {
         Result.f_Left=false;
         Result.f_Outer=false;
         Result.f_Name_t="";
         Result.f_Alias_t="";
         Result.f_Field_t="";
         Result.f_Alias_link="";
         Result.f_Field_link="";
      }//Do_init_fields_simple


      //Original:: class procedure TAL4C_Table.ST_JOIN.INIT_FIELDS_not_simple
      public static void Do_init_fields_not_simple (C_Table.St_join Result) {
      }//Do_init_fields_not_simple


      //Original:: class function TAL4C_Table.ST_JOIN.NEW_nofields$
      public static AL4.Ref_obj New_nofields () {
         C_Table.St_join Result = new C_Table.St_join();
         Result.hard_link=new AL4.Ref_obj(Result,1);
         Result.weak_link=new AL4.Ref_obj(Result,1);
         Result.Write=Result;
         return Result.hard_link;
      }//New_nofields


      //Original: class function TAL4C_Table.ST_JOIN.NEW_owned(owner: hard_obj): hard_obj;
      public static AL4.Ref_obj New_owned (AL4.Ref_obj owner) {
         AL4.Ref_obj Result = C_Table.St_join.New();
         Result.Obj.Owned_by(owner);
         return Result;
      }//New_owned


      //Original: class procedure TAL4C_Table.ST_JOIN.INIT_CLASS;
      public static void init_class_St_join () {
         C_Table.St_join.NoneObj_St_join=(C_Table.St_join)C_Table.St_join.New_nofields().Obj;
         C_Table.St_join.NoneObj_St_join.hard_link.Count=-1;
         C_Table.St_join.NoneObj_St_join.Is_NONE_object=true;
         C_Table.St_join.DummyObj_St_join=(C_Table.St_join)C_Table.St_join.New_nofields().Obj;
         NoneObj_St_join.write=(C_Table.St_join)C_Table.St_join.DummyObj_St_join;
      }//init_class_St_join


      //Original: function TAL4C_Table.ST_JOIN.NONE_base_obj: TAL4_object;
      public override AL4.AL4_object NONE_base_obj () {
         AL4.AL4_object Result=null;
         return Result;
      }//NONE_base_obj


      //Original: function TAL4C_Table.ST_JOIN.NONE_obj_instance: hard_obj;
      public override AL4.Ref_obj NONE_obj_instance () {
         AL4.Ref_obj Result=C_Table.St_join.NoneObj_St_join.hard_link;
         return Result;
      }//NONE_obj_instance

      //Original:: class var TAL4C_Table.ST_JOIN.NONE_ST_JOIN: TAL4C_Table.ST_JOIN = (TAL4C_Table.ST_JOIN)null;
      public static C_Table.St_join NoneObj_St_join=null;

      //Original:: class var TAL4C_Table.ST_JOIN.DUMMY_ST_JOIN: TAL4C_Table.ST_JOIN = (TAL4C_Table.ST_JOIN)null;
      public static C_Table.St_join DummyObj_St_join=null;
   }//St_join
}//class
}
