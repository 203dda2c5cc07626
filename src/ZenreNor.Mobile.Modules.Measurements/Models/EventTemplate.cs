/*
 * Wraps an event template exchange object as a model with two flags that say whether the
 * requesting and the executing physician are hidden; a missing field or a null value reads as
 * false.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    /// <summary>
    /// EventTemplate Object Model.
    /// </summary>
    [Model("METINGEN_SJABEVENT")]
    public class EventTemplate : ObjectModel, IEventTemplate
    {

        public EventTemplate(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public bool HideRequestingPhysician => (bool) (this["HideRequestingPhysician"]?.Value ?? false);

        public bool HideExecutingPhysician => (bool) (this["HideExecutingPhysician"]?.Value ?? false);
    }
}
