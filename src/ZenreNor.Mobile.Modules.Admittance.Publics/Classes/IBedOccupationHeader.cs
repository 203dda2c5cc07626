using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.PlatformServices.Shared.Protocol;
using ExchangeObject = ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Classes
{
    /// <summary>
    /// Header model that is used to work with bed occupation models
    /// </summary>
    public interface IBedOccupationHeader : IBedOccupationObject
    {
        /// <summary>
        /// Title of the header
        /// </summary>
        string Title { get; }
    }
}
