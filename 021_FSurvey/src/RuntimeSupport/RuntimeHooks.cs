// Stand-ins for the obfuscator's per-object runtime hooks the constructors in AssemblyInfo.cs call:
// they do no work for any job and do nothing here.
namespace RuntimeSupport
{
    internal partial class InitializerStub
    {
        private static void t7cobsQ0abI2LX72m2tv(object self)
        {
        }
    }
}

namespace RuntimeHandles
{
    internal partial class MetadataTokenResolver
    {
        private static void lEMWvnQ0TpBkmyayousb(object self)
        {
        }
    }
}
