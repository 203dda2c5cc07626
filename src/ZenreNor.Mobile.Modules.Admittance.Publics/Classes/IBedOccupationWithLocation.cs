using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ExchangeObject = ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Classes
{
    /// <summary>
    /// Element with PK 35
    /// </summary>
    public interface IBedOccupationWithLocation : IBedOccupationObject
    {
        /// <summary>
        /// BedOccupation PK 35
        /// </summary>
        ILocation BedLocation { get; }
    }
}
