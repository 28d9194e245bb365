/*
 * A wait handle where 0 and -1 are invalid, released by calling Core.CloseHandle.
 */
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace BriveBex.Win32.SafeHandles
{
    public class SafeWaitHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        protected override bool ReleaseHandle() => Core.CloseHandle(handle);
    }
}
