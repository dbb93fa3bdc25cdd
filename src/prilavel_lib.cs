using System;
using System.Runtime.InteropServices;

namespace CalvoNor
{
    public partial class prilavel_lib
    {
        // Callback receiver
        public unsafe delegate int CallbackResponse(int eqid, ref DSHMSG rmsg);

        [DllImport("prilavel.dll")] public static extern int PrilavelBeep(int count, int time);
        [DllImport("prilavel.dll")] public static extern void PrilavelFreeMem(IntPtr ptr);
        [DllImport("prilavel.dll")] public static extern void PrilavelFreeTTEXT_DLIST(IntPtr list);
        [DllImport("prilavel.dll")] public static extern void PrilavelFreeTBIN_DLIST(IntPtr list);
        [DllImport("prilavel.dll")] public static extern void PrilavelFreeTFPP_INFO(ref TFPP_INFO info);
        [DllImport("prilavel.dll")] public static extern void PrilavelFreeTCE_INFO(ref TCE_INFO info);
        [DllImport("prilavel.dll")] public static extern void PrilavelFreeTRP_INFO(ref TRP_INFO info);
        [DllImport("prilavel.dll")] public static extern void PrilavelFreeTRCP_INFO(ref TRCP_INFO info);
        [DllImport("prilavel.dll")] public static extern void PrilavelFreeTTRACE_INFO(ref TTRACE_INFO info);

        // FPP情報の組立て ( ccode_count, ppara_count は確保する件数 )
        [DllImport("prilavel.dll")] public static extern int PrilavelInitFppInfo(ref TFPP_INFO info, string ppid, string mdln, string softrev, int ccode_count);
        [DllImport("prilavel.dll")] public static extern int PrilavelPutFppCCode(ref TFPP_INFO info, int format, int length, int size, string ccode, int ppara_count);
        [DllImport("prilavel.dll")] public static extern int PrilavelPutFppPParaInfo(ref TFPP_INFO info, int ccode_no, int format, int length, int size, string ppara);

        // RCP情報の組立て ( para_count は確保する件数 )
        [DllImport("prilavel.dll")] public static extern int PrilavelInitRcpInfo(ref TRCP_INFO info, string rcpspec, string rcpbody, int para_count);
        [DllImport("prilavel.dll")] public static extern int PrilavelPutRcpPara(ref TRCP_INFO info, string rcpparnm, int format, int length, string rcpparval);
    }

    // 受信メッセージ ( 各定義画面では使用しない )
    [StructLayout(LayoutKind.Sequential)]
    public struct DSHMSG
    {
    }
}
