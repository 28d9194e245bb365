/*
 * Declares an initialization hook whose static Initialize method and static constructor do
 * nothing, while constructing an instance passes the new object to yCaEUfOtqu34AMc8tSD.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal partial class InitializationHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializationHelper()
        {
            yCaEUfOtqu34AMc8tSD(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static InitializationHelper()
        {
        }

        private static bool initialized;
    }
}
