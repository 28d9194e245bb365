/*
 * Turns metadata tokens into runtime type and field handles, using the first module of the
 * assembly that holds this class. The static constructor looks up that module once and stores its
 * handle in moduleHandle. Both resolve methods then read this shared handle, so a token only
 * resolves if it belongs to that module.
 */
using System;
using FVerticalVelocity.Runtime;
using FVerticalVelocity.Protection;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace FVerticalVelocity.Runtime
{
    internal partial class MetadataTokenResolver
    {
        /// <summary>
        /// Only the type constructor writes this field, and the runtime runs that constructor
        /// before any static member of the class is used.
        /// </summary>
        internal static ModuleHandle moduleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean ReturnTrue()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean ReturnFalse()
        {
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetModules(Object a)
        {
            return ((System.Reflection.Assembly)a).GetModules();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ModuleHandle GetModuleHandle(Object a)
        {
            return ((Module)a).ModuleHandle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MetadataTokenResolver() //type constructor
        {
            // GetModules returns a Module array typed as object, so casting it to object[] works
            // through array covariance. Element 0 is the module whose ModuleHandle is kept.
            moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
            InitializeInstance(this);
        }
    }
}
