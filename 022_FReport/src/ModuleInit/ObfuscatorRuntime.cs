// Stands in for the obfuscator's runtime start-up hook (InitializeInstance) that the module
// initializer and the metadata-token resolver call from their constructors: it does no work for
// any job of the part, so here it does nothing.
namespace ModuleInit
{
    internal partial class ModuleInitializer
    {
        private static void InitializeInstance(object instance)
        {
        }
    }
}

namespace TokenResolution
{
    internal partial class MetadataTokenResolver
    {
        private static void InitializeInstance(object instance)
        {
        }
    }
}
