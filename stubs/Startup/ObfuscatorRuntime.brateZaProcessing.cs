// Stand-ins for obfuscator runtime helpers that 005_brateZaProcessing's generated Resources and
// Settings classes call and that do no work for any job: Startup.Bootstrap.Initialize (a start-up
// hook: does nothing here), Metadata.MetadataResolver.ResolveTypeHandle (turns a type token into a
// handle; the caller only uses it to reach its own assembly, so this gives a type of the calling
// assembly) and ResourceKeyProvider.StringTable.ol99ukmDA, a hidden-string lookup of resource
// names: nothing is decoded here and no decoder is written; it returns the id's own digits, which
// is no decoded text but keeps the keys distinct.
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Startup
{
    public static partial class Bootstrap
    {
        public static void Initialize()
        {
        }
    }
}

namespace Metadata
{
    public static partial class MetadataResolver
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

namespace ResourceKeyProvider
{
    public static partial class StringTable
    {
        public static string ol99ukmDA(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
