/*
 * Per-instance method dispatcher for C_NATIVE_Date_time, with THIS typed to the owner. CONSTRUCT
 * adds nothing beyond base.CONSTRUCT and the sy.inc_cnt calls.
 */
#define AL4_244_sharp
using emJ=AL4.AL4_methods;
using syf=AL4.AL4_yield_functions;
using sy=AL4.AL4_system;
namespace AL4_project
{
public class Methods_C_NATIVE_Date_time : AL4.Methods_AL4_object
{
public static long CNT_CONSTRUCT;
public static long CNT1_CONSTRUCT;

public C_NATIVE_Date_time THIS{get{return (C_NATIVE_Date_time)This_obj;}}

public Methods_C_NATIVE_Date_time(C_NATIVE_Date_time obj_this){This_obj = obj_this;}
public Methods_C_NATIVE_Date_time(){}
public override void CONSTRUCT()
{
sy.inc_cnt(ref CNT_CONSTRUCT, ref CNT1_CONSTRUCT);
long CNT_fun_CONSTRUCT = CNT_CONSTRUCT;
// The base call sits before the try, so if it throws, the closing inc_cnt in finally does not run.
base.CONSTRUCT();
try{
}
finally{sy.inc_cnt(ref CNT_CONSTRUCT, ref CNT1_CONSTRUCT);}
}
}
}//end of namespace AL4_project
