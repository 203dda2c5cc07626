/*
 * Wraps key bytes as a versioned data contract; Value has a private setter but stays a data
 * member, so serialization can still restore it.
 */
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.Data
{
    [DataStructureVersion(1)]
    [DataContract]
    internal class EncryptionKey
    {
        [DataMember]
        public byte[] Value { get; private set; } = new byte[0];

        public EncryptionKey()
        {
        }

        public EncryptionKey(byte[] encryptionKey)
        {
            Value = encryptionKey;
        }
    }
}
