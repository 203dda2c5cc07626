using System;

namespace ZenreNor.Mobile.Core.Encryption
{
    /// <summary>
    /// An exception that gets thrown when data can't be encrypted or decrypted with the provided key.
    /// </summary>
    public class EncryptionException : Exception
    {
        /// <summary>
        /// Creates the exception with its message and the exception that caused it.
        /// </summary>
        public EncryptionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
