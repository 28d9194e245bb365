/*
 * Abstract base for building key-exchange data from input bytes, optionally for a symmetric
 * algorithm type, with the asymmetric key supplied through SetKey.
 */
using System;
namespace BriveBex.Security.Cryptography
{
	public abstract partial class AsymmetricKeyExchangeFormatter
	{
		public abstract string Parameters { get; }

		public AsymmetricKeyExchangeFormatter()
		{
			InitializeInstance(this);
		}

		public abstract byte[] CreateKeyExchange(byte[] data);

		public abstract byte[] CreateKeyExchange(byte[] data, Type symAlgType);

		public abstract void SetKey(AsymmetricAlgorithm key);
	}
}
