using AL4;
using System;
using SysTask = System.Threading.Tasks;

namespace AL4_project
   {
    /// <summary>Prototype Methods object for object <see cref="C_Date_time"/> </summary>
    public class Methods_C_Date_time : Methods_AL4_object
       {

        /// <summary>
        /// Static, so the count is shared by every instance. It is incremented without
        /// synchronization.
        /// </summary>
        public static int CNT_DESTRUCT;
        public static int CNT_CONSTRUCT;

        /// <summary>Binding to object <see cref="C_Date_time"/>, that contains this implementation </summary>
        public C_Date_time THIS { get { return (C_Date_time)This_obj; } } 

        #region static_CONSTRUCTORS

        /// <summary>Binding with object of Base_class <see cref="C_Date_time"/>, it is first created Object  </summary>
        public Methods_C_Date_time(C_Date_time obj_this) {  This_obj =obj_this;  }

        /// <summary>Without binding with object</summary>
        public Methods_C_Date_time() {}

        #endregion

         // method  DESTRUCT is executed for every object before remove automaticaly
        public override void DESTRUCT()
           {
            // Counted before the base teardown runs, so an object still counts as destructed if
            // the base call throws.
            CNT_DESTRUCT++;
            try{
                }
             finally
                { base.DESTRUCT();}
            }

         // method  CONSTRUCT is executed for every object after it's creation
        public override void CONSTRUCT()
           {
            // Counted before the base CONSTRUCT runs.
            CNT_CONSTRUCT++;  base.CONSTRUCT();
            }

        } // Methods_C_Date_time
    } // AL4_project
