// Plain stand-ins for the obfuscator's per-instance start-up hooks that the constructors of
// RuntimeInitializer and MetadataTokenResolver call (as in 006's RuntimeSupport/ObfuscatorHooks.cs);
// they do no work for any job.
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    partial class RuntimeInitializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void tYqvYosSrHnGLmo7AWG(object instance)
        {
        }
    }
}

namespace MetadataSupport
{
    internal partial class MetadataTokenResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void xGrOGrsZ5MO9eVXFpTp(object instance)
        {
        }
    }
}
