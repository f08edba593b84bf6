/*
 * Per-instance method dispatcher for C_NATIVE_Mathematics, with THIS typed to the owner. CONSTRUCT
 * only runs base.CONSTRUCT between the two sy.inc_cnt calls.
 */
#define AL4_244_sharp
using emJ=AL4.AL4_methods;
using syf=AL4.AL4_yield_functions;
using sy=AL4.AL4_system;
namespace AL4_project
{
public class Methods_C_NATIVE_Mathematics : AL4.Methods_AL4_object
{
public static long CNT_CONSTRUCT;
public static long CNT1_CONSTRUCT;

public C_NATIVE_Mathematics THIS{get{return (C_NATIVE_Mathematics)This_obj;}}

public Methods_C_NATIVE_Mathematics(C_NATIVE_Mathematics obj_this){This_obj = obj_this;}
public Methods_C_NATIVE_Mathematics(){}
public override void CONSTRUCT()
{
sy.inc_cnt(ref CNT_CONSTRUCT, ref CNT1_CONSTRUCT);
long CNT_fun_CONSTRUCT = CNT_CONSTRUCT;
// Because this call is outside the try, an exception here skips the closing counter update in
// finally.
base.CONSTRUCT();
try{
}
finally{sy.inc_cnt(ref CNT_CONSTRUCT, ref CNT1_CONSTRUCT);}
}
}
}//end of namespace AL4_project
