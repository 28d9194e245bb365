/*
 * Abstract base for checking a signature against a hash given as bytes or as a HashAlgorithm, with
 * the key and hash name set through SetKey and SetHashAlgorithm.
 */
namespace BriveBex.Security.Cryptography
{
	public abstract partial class AsymmetricSignatureDeformatter
	{
		public AsymmetricSignatureDeformatter()
		{
			InitializeInstance(this);
		}

		public abstract void SetHashAlgorithm(string strName);

		public abstract void SetKey(AsymmetricAlgorithm key);

		public abstract bool VerifySignature(byte[] rgbHash, byte[] rgbSignature);

		public abstract bool VerifySignature(HashAlgorithm hash, byte[] rgbSignature);
	}
}
