/*
 * Mouse button and modifier bit flags; LBUTTON|SHIFT gives 0x5.
 */
using System;

namespace BriveBex.Win32
{
    [Flags]
    public enum MK
    {
        LBUTTON = 0x1,
        RBUTTON = 0x2,
        SHIFT = 0x4,
        CONTROL = 0x8,
        MBUTTON = 0x10,
    }
}
