using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Contracts
{
    /// <summary>
    /// A reference given by its literal value; a known type of the generated service proxies.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class LiteralReference
    {
    }
}
