/*
 * Provides an Initialize entry point and an initialized flag. Initialize and the static
 * constructor both have empty bodies, so calling Initialize changes no state.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    partial class RuntimeInitializer
    {
        static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeInitializer()
        {
            tYqvYosSrHnGLmo7AWG(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeInitializer()
        {
        }
    }
}
