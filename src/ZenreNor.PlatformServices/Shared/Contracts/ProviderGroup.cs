using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Contracts
{
    /// <summary>
    /// A group of care providers; a known type of the generated service proxies.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class ProviderGroup
    {
    }
}
