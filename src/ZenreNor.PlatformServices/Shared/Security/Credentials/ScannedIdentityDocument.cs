/*
 * One scanned document as a data string with an accompanying signature string, listed inside
 * ScannedIdentityAuthenticationCredentials.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class ScannedIdentityDocument
    {
        [DataMember]
        public string DocumentData { get; set; }

        [DataMember]
        public string Signature { get; set; }
    }
}
