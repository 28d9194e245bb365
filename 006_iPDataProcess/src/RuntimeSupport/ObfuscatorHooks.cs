// Plain stand-ins for the obfuscator's per-instance start-up hooks that the constructors of
// Resources, InitializationHelper and MetadataTokenResolver call; they do no work for any job.
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal partial class InitializationHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void yCaEUfOtqu34AMc8tSD(object instance)
        {
        }
    }

    internal partial class MetadataTokenResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void D4T0CT6ETGBrh2vp3I2(object instance)
        {
        }
    }
}

namespace iPDataProcess.Properties
{
    internal partial class Resources
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void eRct4DPI7Blj1Z0cMd(object instance)
        {
        }
    }
}
