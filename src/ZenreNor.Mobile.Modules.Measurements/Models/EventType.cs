using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    /// <summary>
    /// EventType Object Model
    /// </summary>
    [Model("METINGEN_TYPEVENT")]
    public class EventType : ObjectModel, IEventType
    {
        public EventType(ExchangeObject dataSource) : base(dataSource)
        {
        }

        #region Implementation of IEventType

        /// <summary>
        /// The identifying code of the event type, with the prefix M_
        /// </summary>
        public string Code => this["Code"]?.Value as string ?? string.Empty;
        /// <summary>
        /// The description of the event type.
        /// </summary>
        public string Description => this["Omschrijving"]?.Value as string ?? string.Empty;
    }

    #endregion Implementation of IEventType
}
