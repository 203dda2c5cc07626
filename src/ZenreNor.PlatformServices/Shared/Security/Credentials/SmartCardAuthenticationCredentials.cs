/*
 * Data-contract credentials from a smart card: certificate bytes, an array of typed data items,
 * signature bytes and a hash type name.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class SmartCardAuthenticationCredentials
    {
        [DataMember]
        public byte[] Certificate { get; set; }

        [DataMember]
        public SmartCardAuthenticationData[] Data { get; set; }

        [DataMember]
        public byte[] Signature { get; set; }

        [DataMember]
        public string HashType { get; set; }
    }
}
