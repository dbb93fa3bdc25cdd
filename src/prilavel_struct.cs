/*
 * Sequential-layout mirrors of the native structs that the prilavel.dll calls read and write.
 * Strings and arrays are raw IntPtr fields. The managed side reads them with Marshal calls, and
 * the tests release them through the library's free functions. Nested lists are arrays of pointers
 * to structs, read IntPtr.Size apart: FPP command codes each hold their own parameter list, and
 * recipes hold name and value pairs. The layout is positional, so field order and types must match
 * the native declarations exactly.
 */
using System;
using System.Runtime.InteropServices;

namespace CalvoNor
{
    // ID一覧 ( 文字列ID )
    [StructLayout(LayoutKind.Sequential)]
    public struct TTEXT_DLIST
    {
        public int count;
        public IntPtr id_list;          // char*[]
        public IntPtr name_list;        // char*[]
    }

    // ID一覧 ( 数値ID )
    [StructLayout(LayoutKind.Sequential)]
    public struct TBIN_DLIST
    {
        /// <summary>
        /// The CE test reads this struct from the list pointer and copies count ints from id_list.
        /// </summary>
        public int count;
        public IntPtr id_list;          // int[]
        public IntPtr name_list;        // char*[]
    }

    // 書式付プロセスプログラム
    [StructLayout(LayoutKind.Sequential)]
    public struct TFPP_INFO
    {
        public IntPtr ppid;
        public IntPtr name;
        public IntPtr mdln;
        public IntPtr softrev;
        /// <summary>
        /// ccode_count is the number of pointers in ccode_list; each TFPP_CCODE then carries its
        /// own ppara_count and ppara_list.
        /// </summary>
        public int ccode_count;
        public IntPtr ccode_list;       // TFPP_CCODE*[]
        /// <summary>
        /// The tests read 0 after a save, 1 after a delete answered Yes, and 0 again after a
        /// restore.
        /// </summary>
        public int flag;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TFPP_CCODE
    {
        public IntPtr ccode;
        public int ppara_count;
        public IntPtr ppara_list;       // TFPP_PARA*[]
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TFPP_PARA
    {
        public IntPtr ppara;
    }

    // 収集イベント
    [StructLayout(LayoutKind.Sequential)]
    public struct TCE_INFO
    {
        public uint ceid;
        public IntPtr name;
        public int rp_count;
        /// <summary>
        /// Holds rp_count values; the CE test copies them as int.
        /// </summary>
        public IntPtr rpid;             // uint[]
        public IntPtr rpname;           // char*[]
        public int flag;
    }

    // レポート
    [StructLayout(LayoutKind.Sequential)]
    public struct TRP_INFO
    {
        public uint rpid;
        public IntPtr name;
        public int v_count;
        public IntPtr vid;              // uint[]
        public IntPtr vname;            // char*[]
        public int flag;
    }

    // レシピ
    [StructLayout(LayoutKind.Sequential)]
    public struct TRCP_INFO
    {
        public IntPtr rcpspec;
        public IntPtr name;
        public IntPtr rcpbody;
        /// <summary>
        /// para_count is the number of pointers in para_list, each to a name and value string pair.
        /// </summary>
        public int para_count;
        public IntPtr para_list;        // TRCP_PARA*[]
        public int flag;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TRCP_PARA
    {
        public IntPtr rcpparnm;
        public IntPtr rcpparval;
    }

    // トレース
    [StructLayout(LayoutKind.Sequential)]
    public struct TTRACE_INFO
    {
        public IntPtr trid;
        public IntPtr name;
        public IntPtr dsper;
        public int totsmp;
        public int repgsz;
        public int svid_count;
        /// <summary>
        /// Holds svid_count ints, unlike the uint ID arrays of reports and events.
        /// </summary>
        public IntPtr svid_list;        // int[]
        public int flag;
    }
}
