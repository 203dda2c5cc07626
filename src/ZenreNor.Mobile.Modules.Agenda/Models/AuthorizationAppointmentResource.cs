using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    /// <summary>
    /// A representation of an agenda appointment's resource that requires authorization (AGENDA_APPTMT).
    /// </summary>
    [Model("AGENDA_AFSPRAAK", DataTemplate = "ResourceAppointmentAuthorizationTemplate")]
    public class AuthorizationAppointmentResource : ObjectModel, IAuthorizationAppointmentResource
    {
        /// <inheritdoc />
        public AuthorizationAppointmentResource(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public bool IsDirectTimeRegistered => (bool) this["DirecteTijdGeregistreerdBoolean"].Value;

        /// <inheritdoc />
        public int DirectTime => (int) this["Directetijd"].Value;
    }
}
