using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Contracts
{
    /// <summary>
    /// Code of a unit of time; a known type of the generated service proxies.
    /// </summary>
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public enum UnitOfTimeCode
    {
    }
}
