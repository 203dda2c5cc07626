/*
 * Data-contract credentials holding one identity string, serialized by
 * ClientAppAuthenticationTokenProvider into its token request.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class ClientAppAuthenticationCredentials
    {
        [DataMember]
        public string Identity { get; set; }
    }
}
