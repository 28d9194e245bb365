// Stands in for the outside Win32 wrapper namespace System.Runtime.InteropServices.APIs (not
// shipped): the user32 call 004_Survey names, declared as the same P/Invoke.
using System;

namespace System.Runtime.InteropServices.APIs
{
    public static partial class APIsUser32
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }
}
