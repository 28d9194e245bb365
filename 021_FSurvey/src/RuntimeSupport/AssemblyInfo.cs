using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal partial class InitializerStub
    {
        static bool initialized;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializerStub() => t7cobsQ0abI2LX72m2tv(this);

        [MethodImpl(MethodImplOptions.NoInlining)]
        static InitializerStub()
        {
        }
    }
}
namespace RuntimeHandles
{
    internal partial class MetadataTokenResolver
    {
        internal static ModuleHandle moduleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token) => moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token) => moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataTokenResolver() => lEMWvnQ0TpBkmyayousb(this);

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MetadataTokenResolver()
        {
            moduleHandle = GetModuleHandle(((object[]) GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsTrue() => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsFalse() => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a) => Type.GetTypeFromHandle(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModules(object a) => ((Assembly) a).GetModules();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ModuleHandle GetModuleHandle(object a) => ((Module) a).ModuleHandle;
    }
}
