// Stand-ins for obfuscator runtime helpers that 014_HCameraFuction's generated classes call and
// that do no work for any job: Bootstrap.Initializer.Touch (a start-up hook: does nothing here),
// Metadata.MetadataTokenResolver.ResolveTypeHandle (turns a type token into a handle; the callers
// only use the result to reach their own assembly, so this gives a type of the calling assembly)
// and ResourceHelpers.ResourceLookup.ol99ukmDA, a hidden-string lookup: nothing is decoded here
// and no decoder is written; it returns the id's own digits, which is no decoded text but keeps
// the keys distinct.
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Bootstrap
{
    public static partial class Initializer
    {
        public static void Touch()
        {
        }
    }
}

namespace Metadata
{
    public static partial class MetadataTokenResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RuntimeTypeHandle ResolveTypeHandle(int token)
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

namespace ResourceHelpers
{
    public static partial class ResourceLookup
    {
        public static string ol99ukmDA(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
