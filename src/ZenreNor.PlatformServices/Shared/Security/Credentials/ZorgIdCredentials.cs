/*
 * Data-contract credentials holding one authentication token string, AuthToken.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class ZorgIdCredentials
    {
        [DataMember]
        public string AuthToken { get; set; }
    }
}
