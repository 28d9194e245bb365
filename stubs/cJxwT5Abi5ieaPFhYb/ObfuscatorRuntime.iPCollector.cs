// Stand-ins for obfuscator runtime helpers that 027_iPCollector's generated Resources class calls
// and that do no work for any job: VGBw0HDkD6ecRxNgrT.WKw9tDjz2G9nU (a start-up hook: does
// nothing here), M3rVYw9C4dON5ByYfI.tf09tDCXMNij6 (turns a type token into a handle; the caller
// only uses it to reach its own assembly, so this gives a type of the calling assembly). The
// hidden-string lookup btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA it also calls is the one in
// stubs/HCollector/FunctionClass/BoatAndSurveyRecords.cs (returns the id's own digits, decodes
// nothing).
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace cJxwT5Abi5ieaPFhYb
{
    public static partial class VGBw0HDkD6ecRxNgrT
    {
        public static void WKw9tDjz2G9nU()
        {
        }
    }
}

namespace JIeEb4un8IMKPGyRAi
{
    public static partial class M3rVYw9C4dON5ByYfI
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RuntimeTypeHandle tf09tDCXMNij6(int token)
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
