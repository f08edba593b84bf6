using AL4;
using System.IO.Pipes;
using System.Net.Sockets;

namespace AL4_project
{
    //
    // General class Errors_show (Show Errors of Delphi-Pascal compiler)
    //

    public class Methods_C_Errors_show : Methods_AL4_object
    {
        /// <summary>
        /// Falls back to the shared none instance when no object is attached, so callers of THIS
        /// always get a usable C_Errors_show.
        /// </summary>
        public C_Errors_show THIS {get {if (This_obj==null) return (C_Errors_show)C_Errors_show.NoneObj_C_Errors_show ; return (C_Errors_show)(this.This_obj);}}
        
        public    Methods_C_Errors_show (C_Errors_show obj_this) 
         { This_obj = obj_this ;  }

        public    Methods_C_Errors_show () 
         {       }
      }

    public class C_Errors_show : AL4_object
    {
 //// Class Fields /////
        public static int First_localize_item_C_Errors_show ;
        
    public C_Errors_show Write {get { return (C_Errors_show)write;} set { write = value; } } 
 //// Fields /////
        public static C_Errors_show NoneObj_C_Errors_show ;
        public static C_Errors_show DummyObj_C_Errors_show ;
        public static FixAStr DATA;
 //// New /////
       public static Ref_obj New ()
       {
        C_Errors_show New_obj = new C_Errors_show();
        New_obj.hard_link = new Ref_obj(New_obj,0);
        New_obj.weak_link = new Ref_obj(New_obj,1);

        New_obj.Write = New_obj;
        New_obj.Do.This_obj = New_obj.weak_link.Obj;
        Do_init_fields_simple(New_obj);
        Do_init_fields_not_simple(New_obj);

        // Callers hold the hard link and reach the instance through its Obj property.
        return New_obj.hard_link;
       }

       public static void Do_init_fields_simple(C_Errors_show Result)
       {}

       public static void Do_init_fields_not_simple(C_Errors_show Result)
       {}


       /// <summary>
       /// Skips both field-initialisation steps; init_class_C_Errors_show uses it to build the none
       /// and dummy instances.
       /// </summary>
       public static Ref_obj New_nofields ()
       {
        C_Errors_show New_obj = new C_Errors_show();
        New_obj.hard_link = new Ref_obj(New_obj,2);
        New_obj.weak_link = new Ref_obj(New_obj,1);
        New_obj.Write = New_obj;
        New_obj.Do.This_obj = New_obj.weak_link.Obj;
        return New_obj.hard_link;
       }

       /// <summary>
       /// Builds a fully initialised instance through New, then records owner as its owner before
       /// returning it.
       /// </summary>
       public static Ref_obj New_owned (Ref_obj owner)
       { Ref_obj result = New(); result.Obj.Owned_by(owner);
         return result; }

// Init Class  C_Errors_show /////
       public static void init_class_C_Errors_show()
        { NoneObj_C_Errors_show = (C_Errors_show) New_nofields().Obj; 
          NoneObj_C_Errors_show.hard_link.Count = -1; // safe none, never free !!! 
          NoneObj_C_Errors_show.Is_NONE_object = true; 
          DummyObj_C_Errors_show = (C_Errors_show) New_nofields().Obj;
          // Writes made through the none instance land on the dummy, so the shared none object
          // itself stays unchanged.
          NoneObj_C_Errors_show.write = DummyObj_C_Errors_show;
          // Both shared instances get the Noneclass method holder, whose Erase does nothing.
          NoneObj_C_Errors_show.DO = new Noneclass_C_Errors_show(NoneObj_C_Errors_show);
          DummyObj_C_Errors_show.DO = new Noneclass_C_Errors_show(DummyObj_C_Errors_show);
         }
     public override AL4_object NONE_base_obj() { return null; } 
     public override AL4.Ref_obj NONE_obj_instance() { return C_Errors_show.NoneObj_C_Errors_show.hard_link ; }
     public Methods_C_Errors_show Do { get { return (Methods_C_Errors_show)DO; } }
     public  C_Errors_show() 
    { DO = new Methods_C_Errors_show (this);               
     }
    public static void M_Err (Ref_obj X_C ,string X_M)
    {
       // A none compiler reference silently drops the message.
       if (!AL4_system.Is_none( X_C )) 
       ((C_Compiler)AL4_system.As_obj(X_C,C_Compiler.NoneObj_C_Compiler.hard_link).Obj).Do.M_Error  (X_M);
    }
    public static void M_Warn (Ref_obj X_C ,string X_M)
    {
       if (!AL4_system.Is_none( X_C )) 
       ((C_Compiler)AL4_system.As_obj(X_C,C_Compiler.NoneObj_C_Compiler.hard_link).Obj).Do.M_Warning(X_M);
    }
    public static void M_Style_warn (Ref_obj X_C ,string X_M)
    {
        // The flag is saved before the try so that the finally block can restore it even if
        // M_Warning throws.
        bool X_SO_TODO_WARN=    ((C_Compiler)AL4_system.As_obj(X_C,C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Todo_warn;

    try
    {

        ((C_Compiler)AL4_system.As_obj(X_C,C_Compiler.NoneObj_C_Compiler.hard_link).Obj.write).F_Todo_warn=true;
       if (!AL4_system.Is_none( X_C )) 
       ((C_Compiler)AL4_system.As_obj(X_C,C_Compiler.NoneObj_C_Compiler.hard_link).Obj).Do.M_Warning(X_M);
    }
    finally
    {
        ((C_Compiler)AL4_system.As_obj(X_C,C_Compiler.NoneObj_C_Compiler.hard_link).Obj.write).F_Todo_warn=X_SO_TODO_WARN;
    }
    }

     static C_Errors_show() {
            First_localize_item_C_Errors_show  =  0;
            // DATA starts as a one-entry string table.
            DATA = new AL4.FixAStr(new string[] { "" }); 


        }

}

    public class Noneclass_C_Errors_show : Methods_C_Errors_show
    {
        public Noneclass_C_Errors_show(C_Errors_show obj_this): base(obj_this) { }

        /// <summary>
        /// Left empty so that erasing a none or dummy instance has no effect.
        /// </summary>
        public override void Erase()
        {
        }
    }
}
