/*
 * Turns metadata tokens from this class's own module into runtime type and field handles. The
 * static constructor finds that module by reflection, as the first module of the assembly
 * declaring the class, and stores its handle in moduleHandle. Both resolve methods only read that
 * field, and the runtime runs the static constructor before either of them can use it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace MetadataSupport
{
    internal partial class MetadataTokenResolver
    {
        internal static System.ModuleHandle moduleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle ResolveTypeHandle( int token )
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken( token );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.RuntimeFieldHandle ResolveFieldHandle( int token )
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken( token );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
            xGrOGrsZ5MO9eVXFpTp(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MetadataTokenResolver()
        {
            // The Module[] from GetModules is read through an object[] cast, which array
            // covariance allows, and only element 0 is used.
            moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
        }

        /// <summary>
        /// These return constants but are marked NoInlining, so each stays a real call and its
        /// result is not folded in at the call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle e)
        {
            return System.Type.GetTypeFromHandle(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModules(object e)
        {
            return ((Assembly)e).GetModules();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.ModuleHandle GetModuleHandle(object e)
        {
            return ((System.Reflection.Module)e).ModuleHandle;
        }
    }
}
