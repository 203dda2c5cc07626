using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.OR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.OR.Models
{
    /// <summary>
    /// This model represents a hospital location that is configured to be an operating room. It is used for the OR module.
    /// </summary>
    public class OperatingRoomLocation : ObjectModel, IOperatingRoomLocation
    {
        /// <inheritdoc />
        public OperatingRoomLocation(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public string LocationId => ObjectId.ObjectIds[0];
    }
}
