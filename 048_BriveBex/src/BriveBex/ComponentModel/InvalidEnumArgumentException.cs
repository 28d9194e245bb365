/*
 * Declares an ArgumentException subtype with a parameterless constructor and one taking a message,
 * both passed straight to the base class.
 */
using System;
using System.Runtime.CompilerServices;

namespace BriveBex.ComponentModel
{
    public class InvalidEnumArgumentException : ArgumentException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InvalidEnumArgumentException()
            : base()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InvalidEnumArgumentException(string message)
            : base(message)
        {
        }
    }
}
