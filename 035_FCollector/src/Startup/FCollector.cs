/*
 * Holds two helper classes. StartupHook's instance constructor hands the new object to
 * Uk2poaolsQtAAkd0N5NG. TokenResolver's static constructor stores the ModuleHandle of the first
 * module of its own assembly, and its resolve methods turn integer metadata tokens into runtime
 * type and field handles against that module. The reflection steps are split into small static
 * wrappers, each marked NoInlining so that it stays a separate call.
 */
using System;
using System.Windows.Forms;
using FCollector;
using FCollector.DataStruct;
using System.Reflection;

namespace FCollector.Startup
{
    partial class StartupHook
    {
        private static bool initialized;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StartupHook()
        {
            Uk2poaolsQtAAkd0N5NG(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static StartupHook()
        {
        }
    }
}
namespace FCollector.Metadata
{
    partial class TokenResolver
    {
        /// <summary>
        /// The runtime runs the static constructor before any static member is used, so the resolve
        /// methods read this handle only after it is set.
        /// </summary>
        internal static System.ModuleHandle moduleHandle;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            // Tokens are looked up in that one module only; if the token is not valid for it, the
            // call throws.
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TokenResolver()
        {
            p2e4VQolP6r1LxVd5olD(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TokenResolver()
        {
            // GetModules returns a Module[], which the cast to object[] accepts through array
            // covariance. Element 0 is taken, so an assembly with several modules resolves tokens
            // only against the first one listed.
            moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(TokenResolver).TypeHandle).Assembly))[0]);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            // These constant helpers return fixed results; NoInlining keeps each one a real call
            // rather than an inlined constant.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetModules(object a)
        {
            return ((System.Reflection.Assembly)a).GetModules();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.ModuleHandle GetModuleHandle(object a)
        {
            return ((System.Reflection.Module)a).ModuleHandle;
        }
    }
}
