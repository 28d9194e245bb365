/*
 * Resolves integer metadata tokens to runtime type and field handles of this assembly's first
 * module, whose handle is cached once in a static field. The resolver's static constructor fills
 * that field, and the runtime runs it before any static member is first used, so both resolve
 * calls always see a set handle. Small wrappers around Type.GetTypeFromHandle, Assembly.GetModules
 * and Module.ModuleHandle, plus helpers returning constant booleans, are all marked NoInlining.
 * Each class's instance constructor hands the new object to InitializeInstance.
 */
namespace ModuleInit
{
    internal partial class ModuleInitializer
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ModuleInitializer() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModuleInitializer()
        {
            InitializeInstance(this);
        }
        private static bool initialized;
    }
}
namespace TokenResolution
{
    internal partial class MetadataTokenResolver
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static MetadataTokenResolver()
        {
            // GetModules returns object, so it is cast to object[] before index 0 is taken; the
            // module's handle is then cached for every later token lookup.
            MetadataTokenResolver.moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
        }
        /// <summary>
        /// Written only by the static constructor and read by both resolve methods.
        /// </summary>
        internal static global::System.ModuleHandle moduleHandle;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            // Throws if the token is not a valid type token in the cached module.
            return MetadataTokenResolver.moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            // Throws if the token is not a valid field token in the cached module.
            return MetadataTokenResolver.moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse()
        {
            return false;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle a)
        {
            return global::System.Type.GetTypeFromHandle(a);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetModules(object a)
        {
            // The module array is returned as object, so callers must cast it back.
            return ((global::System.Reflection.Assembly)a).GetModules();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.ModuleHandle GetModuleHandle(object a)
        {
            return ((global::System.Reflection.Module)a).ModuleHandle;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
            InitializeInstance(this);
        }
    }
}
