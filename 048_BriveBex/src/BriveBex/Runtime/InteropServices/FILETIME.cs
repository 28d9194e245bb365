using System;

namespace BriveBex.Runtime.InteropServices
{
    /// <summary>
    /// Contains a 64-bit value representing the number of 100-nanosecond intervals since January 1, 1601 (UTC). 
    /// </summary>
    public struct FILETIME
    {
        /// <summary>
        /// Low-order bits of the untranslated representation of the FILETIME.
        /// </summary>
        public int dwLowDateTime;
        /// <summary>
        /// High-order bits of the untranslated representation of the FILETIME.
        /// </summary>
        public int dwHighDateTime;
        /// <summary>
        /// Converts the structure to its DateTime equivalent.
        /// </summary>
        public DateTime ToDateTime()
        {
            // The uint cast stops sign extension: a low half of -1 must add 0xFFFFFFFF, not set
            // all 64 bits. A negative combined value makes FromFileTimeUtc throw
            // ArgumentOutOfRangeException.
            return DateTime.FromFileTimeUtc(((long)dwHighDateTime << 32) | (uint)dwLowDateTime);
        }
    }
}
