/*
 * Data-contract holder for the base64 pin hash; the parameterless constructor leaves HashedPin as
 * an empty string.
 */
namespace ZenreNor.Mobile.Core.Authentication
{
    using ZenreNor.Mobile.Core.Data;
    using System.Runtime.Serialization;

    [DataContract]
    [DataStructureVersion(1)]
    internal class Pincode
    {
        [DataMember]
        public string HashedPin { get; private set; } = string.Empty;

        public Pincode()
        {
        }

        public Pincode(string hashedPin)
        {
            HashedPin = hashedPin;
        }
    }
}
