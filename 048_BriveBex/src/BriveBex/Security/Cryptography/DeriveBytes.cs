/*
 * Abstract base with no state that leaves GetBytes and Reset entirely to subclasses.
 */
namespace BriveBex.Security.Cryptography
{
	public abstract class DeriveBytes
	{
		public abstract byte[] GetBytes(int cb);
		public abstract void Reset();
	}
}
