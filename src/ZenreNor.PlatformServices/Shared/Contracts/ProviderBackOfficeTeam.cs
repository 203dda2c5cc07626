using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Contracts
{
    /// <summary>
    /// A team within a care provider's back office; a known type of the generated service proxies.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class ProviderBackOfficeTeam
    {
    }
}
