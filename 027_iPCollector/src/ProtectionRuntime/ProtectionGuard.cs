/*
 * Declares a guard class whose Verify method and static constructor have empty bodies, so calling
 * Verify does nothing.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ProtectionRuntime
{
	internal partial class ProtectionGuard
	{
		private static bool isChecked;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Verify()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProtectionGuard()
		{
			Efij9Wye23rZKqtSSf8(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ProtectionGuard()
		{
		}
	}
}
