/*
 * Resolves metadata tokens to runtime type handles and field handles, looking them up in the first
 * module of its own assembly. The static constructor finds that module once and stores its handle
 * in a shared field, so every lookup goes to the same module. Each method is marked NoInlining so
 * it stays a separate call.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Drawing.Text;
using System.Runtime.InteropServices.ComTypes;

namespace ProtectionHelpers
{
	internal partial class RuntimeHandles
	{
		internal static ModuleHandle moduleHandle;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			// An invalid token makes this lookup throw instead of returning a handle.
			return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeHandles()
		{
			UjppCkycu1qKK7vMP3x(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RuntimeHandles()
		{
			// Goes from this type's handle to its Type, then its Assembly, then that assembly's
			// module array, and keeps the handle of element 0.
			moduleHandle = GetModuleHandle(((object[])GetAssemblyModules(GetTypeFromHandle(typeof(RuntimeHandles).TypeHandle).Assembly))[0]);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
		{
			return Type.GetTypeFromHandle(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyModules(object e)
		{
			return ((Assembly)e).GetModules();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ModuleHandle GetModuleHandle(object e)
		{
			return ((Module)e).ModuleHandle;
		}
	}
}
