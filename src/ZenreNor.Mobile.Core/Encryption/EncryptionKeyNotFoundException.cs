using System;

namespace ZenreNor.Mobile.Core.Encryption
{
    /// <summary>
    /// An exception that gets thrown when an encryption key that was registered before can't be found in the secure storage anymore.
    /// </summary>
    public class EncryptionKeyNotFoundException : Exception
    {
        /// <summary>
        /// Creates the exception with its message.
        /// </summary>
        public EncryptionKeyNotFoundException(string message) : base(message)
        {
        }
    }
}
