using System.Runtime.CompilerServices;

namespace ProtectionHelpers
{
	internal partial class RuntimeHandles
	{
		/// <summary>
		/// The obfuscator's per-instance start-up hook that the constructor calls; it does no work
		/// for any job, so here it does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void UjppCkycu1qKK7vMP3x(object instance)
		{
		}
	}
}
