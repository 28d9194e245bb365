/*
 * Sequential-layout structs for native interop, so field order is memory order and reordering or
 * inserting fields changes what native code reads. RSAPUBKEY holds three uint values, and
 * VTableProvStruc mixes counts, pointers, a byte array and a string.
 */
using System;
using System.Runtime.InteropServices;

namespace BriveBex.Security.Cryptography.NativeMethods
{
    #region RSA structures

    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential)]
    public struct RSAPUBKEY
    {
        public uint magic;
        public uint bitlen;
        public uint pubexp;
    }
    #endregion
    
    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential)]
    public struct VTableProvStruc
    {
        public uint Version;
        public IntPtr FuncVerifyImage;
        public IntPtr FuncReturnhWnd;
        public uint dwProvType;
        public byte[] pbContextInfo;
        public uint cbContextInfo;
        public string pszProvName;
    }
}
