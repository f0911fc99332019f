/*
 * Declares P/Invoke signatures for kernel32 functions that return the system and user default
 * locale identifiers as integers.
 */
using System.Runtime.InteropServices;

namespace PullPrintJobDeleteTool
{
    /// <summary> 
    /// ネイティブメッソドラッパー(SafeNativeMethodsにしないと警告が発生)
    /// </summary> 
    internal class SafeNativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetSystemDefaultLCID();
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetUserDefaultLCID();
    }
}
