using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Contracts
{
    /// <summary>
    /// A result that holds one of several result types; a known type of the generated service proxies.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class UnionResult
    {
    }
}
