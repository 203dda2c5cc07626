/*
 * Data-contract credentials consisting of a single social security number string.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class ExternalTrustBasedPatientCredentials
    {
        [DataMember]
        public string SocialSecurityNumber { get; set; }
    }
}
