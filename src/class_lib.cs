/*
 * Small shared helpers: two beep calls into the prilavel library that differ only in their first
 * argument, a reader for C strings it returns, and a digit-only check.
 */
using System;
using System.Runtime.InteropServices;

namespace CalvoNor
{
    public class class_lib
    {
        // 終了ブザー
        public static void beep()
        {
            prilavel_lib.PrilavelBeep(1, 50);
        }

        // エラーブザー
        public static void err_beep()
        {
            prilavel_lib.PrilavelBeep(3, 50);
        }

        // ポインタの文字列を得る ( NULL は空白 )
        public static string get_ptr_str(IntPtr ptr)
        {
            // A null pointer maps to an empty string, so callers can join the result without their
            // own null check.
            if (ptr == IntPtr.Zero)
            {
                return "";
            }
            return Marshal.PtrToStringAnsi(ptr);
        }

        // 数字のみの文字列か
        public static bool check_num_string(string str)
        {
            // An empty string has no characters and returns true; signs, spaces and full-width
            // digits return false.
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
