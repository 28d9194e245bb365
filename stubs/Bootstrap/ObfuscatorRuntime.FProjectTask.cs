// Stand-ins for obfuscator runtime helpers that 030_FProjectTask's generated classes call and that
// do no work for any job: Bootstrap.Bootstrapper.Warmup (a start-up hook: does nothing here),
// MetadataResolution.TokenResolver.GetTypeHandle (turns a type token into a handle; the callers only
// use the result to reach their own assembly, so this gives a type of the calling assembly) and
// Localization.ResourceLookup (ol99ukmDA, GetString), a hidden-string lookup: nothing is decoded
// here and no decoder is written; it returns the id's own digits, which is no decoded text but
// keeps the keys distinct.
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Bootstrap
{
    public static partial class Bootstrapper
    {
        public static void Warmup()
        {
        }
    }
}

namespace MetadataResolution
{
    public static partial class TokenResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RuntimeTypeHandle GetTypeHandle(int token)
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

namespace Localization
{
    public static partial class ResourceLookup
    {
        public static string GetString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        public static string ol99ukmDA(int id)
        {
            return GetString(id);
        }
    }
}
