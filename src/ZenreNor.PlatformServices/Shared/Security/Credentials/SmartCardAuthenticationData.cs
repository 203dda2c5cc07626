/*
 * One typed data item for smart-card login: a type string and its raw bytes.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class SmartCardAuthenticationData
    {
        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public byte[] Data { get; set; }
    }
}
