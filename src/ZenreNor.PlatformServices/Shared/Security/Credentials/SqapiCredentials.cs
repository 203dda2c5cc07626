/*
 * Data-contract credentials holding a single query string, written out even when null.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class SqapiCredentials
    {
        [DataMember]
        public string Query { get; set; }
    }
}
