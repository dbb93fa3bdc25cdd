/*
 * P/Invoke declarations for prilavel.dll, grouped by definition kind: FPP, recipe, report,
 * variables, collection event and trace. Most kinds follow a list, get and set pattern. A list
 * call fills an IntPtr to a native list struct, such as TBIN_DLIST for reports. A get call fills
 * an info struct for one ID, and a set call writes one back. The tests treat a negative return
 * from a get call as not found. String parameters use the default marshalling and go out as ANSI
 * copies.
 */
using System;
using System.Runtime.InteropServices;

namespace CalvoNor
{
    public class prilavel_api
    {
        // FPP
        [DllImport("prilavel.dll")] public static extern int GemGetFppList(int eqid, ref IntPtr list);
        /// <summary>
        /// info comes back holding native pointers, which the tests read and then release with
        /// PrilavelFreeTFPP_INFO.
        /// </summary>
        [DllImport("prilavel.dll")] public static extern int GemGetFppInfo(int eqid, string ppid, ref TFPP_INFO info);
        /// <summary>
        /// The struct is passed by reference, so its string pointers must stay valid until the call
        /// returns.
        /// </summary>
        [DllImport("prilavel.dll")] public static extern int GemSetFppInfo(int eqid, ref TFPP_INFO info);

        // Recipe
        [DllImport("prilavel.dll")] public static extern int GemGetRcpList(int eqid, ref IntPtr list);
        [DllImport("prilavel.dll")] public static extern int GemGetRcpInfo(int eqid, string rcpspec, ref TRCP_INFO info);
        [DllImport("prilavel.dll")] public static extern int GemSetRcpInfo(int eqid, ref TRCP_INFO info);

        // Report
        [DllImport("prilavel.dll")] public static extern int GemGetRpList(int eqid, ref IntPtr list);
        /// <summary>
        /// Get calls for reports and events take a uint ID, while the All calls take an int ID.
        /// </summary>
        [DllImport("prilavel.dll")] public static extern int GemGetRpInfo(int eqid, uint rpid, ref TRP_INFO info);
        [DllImport("prilavel.dll")] public static extern int GemSetRpInfo(int eqid, ref TRP_INFO info);
        /// <summary>
        /// ref int passes the address of a single int variable or array element.
        /// </summary>
        [DllImport("prilavel.dll")] public static extern int GemGetRpAllVid(int eqid, int rpid, ref int vid_list);
        /// <summary>
        /// name is passed by value, so the library cannot hand back a new pointer here; it can only
        /// use memory the caller supplies.
        /// </summary>
        [DllImport("prilavel.dll")] public static extern int GemGetRpName(int eqid, uint rpid, IntPtr name);

        // 変数 ( EC, SV, DV )
        [DllImport("prilavel.dll")] public static extern int GemGetEcList(int eqid, ref IntPtr list);
        [DllImport("prilavel.dll")] public static extern int GemGetSvList(int eqid, ref IntPtr list);
        [DllImport("prilavel.dll")] public static extern int GemGetDvList(int eqid, ref IntPtr list);
        [DllImport("prilavel.dll")] public static extern int GemGetVName(int eqid, uint vid, IntPtr name);
        /// <summary>
        /// Same by-value pointer passing as GemGetVName.
        /// </summary>
        [DllImport("prilavel.dll")] public static extern int GemGetSvName(int eqid, uint svid, IntPtr name);

        // CE
        [DllImport("prilavel.dll")] public static extern int GemGetCeList(int eqid, ref IntPtr list);
        [DllImport("prilavel.dll")] public static extern int GemGetCeInfo(int eqid, uint ceid, ref TCE_INFO info);
        [DllImport("prilavel.dll")] public static extern int GemSetCeInfo(int eqid, ref TCE_INFO info);
        /// <summary>
        /// Like GemGetRpAllVid, rpid_list is the address of a single int variable or array element.
        /// </summary>
        [DllImport("prilavel.dll")] public static extern int GemGetCeAllRpid(int eqid, int ceid, ref int rpid_list);

        // Trace
        [DllImport("prilavel.dll")] public static extern int GemGetTrList(int eqid, ref IntPtr list);
        /// <summary>
        /// trid goes out as an ANSI copy of the managed string.
        /// </summary>
        [DllImport("prilavel.dll")] public static extern int GemGetTrInfo(int eqid, string trid, ref TTRACE_INFO info);
        [DllImport("prilavel.dll")] public static extern int GemSetTrInfo(int eqid, ref TTRACE_INFO info);
    }
}
