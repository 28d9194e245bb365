using System.Runtime.InteropServices;

namespace FCollector.Controls
{
    /// <summary>
    /// A list-view group as LVM_SETGROUPINFO takes it (the Win32 LVGROUP layout).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct LVGROUP
    {
        public int cbSize;
        public int mask;
        public string pszHeader;
        public int cchHeader;
        public string pszFooter;
        public int cchFooter;
        public int iGroupId;
        public int stateMask;
        public int state;
        public int uAlign;
    }
}
