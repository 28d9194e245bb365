/*
 * Defines a CryptographicException subtype whose constructors pass a message, and optionally an
 * inner exception, to the base.
 */
namespace BriveBex.Security.Cryptography
{
  using System;

  public class CryptographicUnexpectedOperationException : CryptographicException
  {
    public CryptographicUnexpectedOperationException(string message)
      : base(message)
    {
    }

    public CryptographicUnexpectedOperationException(string message, Exception inner)
      : base(message, inner)
    {
    }
  }
}
