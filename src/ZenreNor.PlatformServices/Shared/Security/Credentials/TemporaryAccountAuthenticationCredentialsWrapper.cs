/*
 * Holds temporary-account credentials through the abstract base type, so either known subclass can
 * travel in one member.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class TemporaryAccountAuthenticationCredentialsWrapper
    {
        [DataMember]
        public TemporaryAccountAuthenticationCredentialsBase InnerCredentials { get; set; }
    }
}
