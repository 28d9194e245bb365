// Stand-ins for obfuscator runtime helpers that 006_iPDataProcess's generated Resources class calls and
// that do no work for any job: VGBw0HDkD6ecRxNgrT.iB1S8LezG4x9Q (a start-up hook: does nothing here),
// M3rVYw9C4dON5ByYfI.rCxS8LMDYYyJH (turns a type token into a handle; the caller only uses it to reach its
// own assembly, so this gives a type of the calling assembly).
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace cJxwT5Abi5ieaPFhYb
{
    public static partial class VGBw0HDkD6ecRxNgrT
    {
        public static void iB1S8LezG4x9Q()
        {
        }
    }
}

namespace JIeEb4un8IMKPGyRAi
{
    public static partial class M3rVYw9C4dON5ByYfI
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RuntimeTypeHandle rCxS8LMDYYyJH(int token)
        {
            Assembly caller = Assembly.GetCallingAssembly();
            try
            {
                return caller.ManifestModule.ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
            }
            catch (ArgumentException)
            {
                return caller.GetTypes()[0].TypeHandle;
            }
        }
    }
}
