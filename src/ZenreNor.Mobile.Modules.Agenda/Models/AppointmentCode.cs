using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Models {
    /// <summary>
    /// The representation of the AGENDA_AFSPCODE object.
    /// </summary>
    [Model("AGENDA_AFSPCODE")]
    public class AppointmentCode : ObjectModel, IAppointmentCode {
        /// <inheritdoc />
        public AppointmentCode(ExchangeObject dataSource) : base(dataSource) {
        }
    }
}
