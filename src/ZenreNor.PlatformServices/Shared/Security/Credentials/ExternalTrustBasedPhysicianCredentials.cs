/*
 * Data-contract credentials for a physician carrying two identifier strings, UziNumber and
 * AgbCode.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class ExternalTrustBasedPhysicianCredentials
    {
        [DataMember]
        public string UziNumber { get; set; }
        [DataMember]
        public string AgbCode { get; set; }
    }
}
