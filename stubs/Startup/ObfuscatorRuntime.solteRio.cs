// Stand-ins for obfuscator runtime helpers that 028_solteRio's forms call and that do no work for
// any job: Startup.BootstrapHelper.Initialize (a start-up hook: does nothing here),
// Metadata.MetadataResolver.GetTypeHandle (turns a type token into a handle; the callers, a
// form's own one-line helper, only use it to reach that form's resources, so this gives the type
// that declares the calling helper), and ResourceAccess.ResourceLookup, a hidden-string lookup:
// nothing is decoded here and no decoder is written; it returns the id's own digits, which is no
// decoded text but keeps the keys distinct.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Startup
{
    public static partial class BootstrapHelper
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
        public static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return new StackFrame(1, false).GetMethod().DeclaringType.TypeHandle;
        }
    }
}

namespace ResourceAccess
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
