using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ExchangeObject = ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Models
{
    /// <summary>
    /// Represents a model which can be identified as an <see cref="IObjectModel"/> which is a validleable model
    /// </summary>
    /// <remarks>
    /// Models an atomic piece of data in Clinical Mobile related to a Ward, which is a subgroup of an <see cref="ILocation"/>
    /// </remarks>
    public interface IWard : IObjectModel
    {
        /// <summary>
        /// Field 3, Location Code
        /// </summary>
        string Code { get; }
    }
}
