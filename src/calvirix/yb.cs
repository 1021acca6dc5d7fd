using System.ComponentModel;
using System.Runtime.InteropServices;

namespace calvirix
{
    /// <summary>
    /// Win32 error codes and their text.
    /// </summary>
    internal static class yb
    {
        /// <summary>The text of a Win32 error code, with the code.</summary>
        public static string T(int code)
        {
            return new Win32Exception(code).Message + " (0x" + code.ToString("X8") + ")";
        }

        /// <summary>The last Win32 error code of the calling thread.</summary>
        public static int y()
        {
            return Marshal.GetLastWin32Error();
        }

        /// <summary>The text of the last Win32 error.</summary>
        public static string F()
        {
            return T(y());
        }
    }
}
