/*
 * Registry value kinds with explicit codes; 5 and 6 have no member.
 */
using System;

namespace BriveBex.Win32
{
    public enum RegistryValueKind
    {
        Unknown = 0,
        String = 1,
        ExpandString = 2,
        Binary = 3,
        DWord = 4,
        MultiString = 7,
    }
}
