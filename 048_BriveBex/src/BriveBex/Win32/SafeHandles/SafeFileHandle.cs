/*
 * Wraps a handle that is released by passing it to Core.CloseHandle.
 */
namespace BriveBex.Win32.SafeHandles
{
    public class SafeFileHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        protected override bool ReleaseHandle()
        {
            return Core.CloseHandle(handle);
        }
    }
}
