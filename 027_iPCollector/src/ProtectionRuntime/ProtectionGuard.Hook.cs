using System.Runtime.CompilerServices;

namespace ProtectionRuntime
{
	internal partial class ProtectionGuard
	{
		/// <summary>
		/// The obfuscator's per-instance start-up hook that the constructor calls; it does no work
		/// for any job, so here it does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Efij9Wye23rZKqtSSf8(object instance)
		{
		}
	}
}
