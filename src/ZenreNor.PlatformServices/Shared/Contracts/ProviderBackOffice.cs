using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Contracts
{
    /// <summary>
    /// The back office of a care provider; a known type of the generated service proxies.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class ProviderBackOffice
    {
    }
}
