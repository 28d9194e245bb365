/*
 * Partial class whose constructors and Initialize are kept from being inlined; building an
 * instance passes it straight to InitializeInstance, while Initialize itself does nothing.
 */
using System.Runtime.CompilerServices;

namespace FVerticalVelocity.Protection
{
	internal partial class ProtectionInitializer
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProtectionInitializer()
		{
			InitializeInstance(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ProtectionInitializer()
		{
		}
	}
}
