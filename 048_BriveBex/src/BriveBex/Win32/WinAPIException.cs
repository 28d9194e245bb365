/*
 * Exception carrying a Win32 error code, with a helper that turns an error code into the system's
 * message text.
 */
using System;
using BriveBex.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using BriveBex.Runtime;

namespace BriveBex.Win32
{
    public class WinAPIException : Exception
    {
        public int Win32Error { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_win32Error; } }

        int m_win32Error;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetErrorMessage(int error)
        {
            IntPtr buf = IntPtr.Zero;
            int cch = Core.FormatMessage(
                Core.FormatMessageFlags.AllocateBuffer | Core.FormatMessageFlags.FromSystem, 
                0, 
                error, 
                0, 
                out buf, 
                0,
                null);

            // FormatMessage returns the number of characters written, so zero means no text was
            // produced and a fallback message naming the code is returned.
            if (cch == 0)
            {
                return "Unknown Win32 error: " + error;
            }

            // With AllocateBuffer, the system allocates buf; its text is read into a string before
            // the buffer is freed.
            string ret = MarshalEx.PtrToStringUni(buf, 0, cch);
            MarshalEx.FreeHGlobal(buf);

            return ret;
        }
    }
}
