using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    /// <summary>
    /// A representation of an agenda appointment that requires an authorization (AGENDA_APPTMT).
    /// </summary>
    [Model("AGENDA_AFSPRAAK", DataTemplate = "PatientAppointmentAuthorizationTemplate")]
    public class AuthorizationPatientAppointment : AppointmentWithPatient, IAuthorizationPatientAppointment, IAppointmentBase
    {
        /// <inheritdoc />
        public AuthorizationPatientAppointment(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public IAgenda Agenda => this["Agenda"]?.Value as IAgenda;

        /// <inheritdoc />
        public IObjectModel DBC => this["DBC"]?.Value as IObjectModel;

        /// <inheritdoc />
        public IPhysician RequestingPhysician => this["AanvragendArts"]?.Value as IPhysician;

        /// <inheritdoc />
        public ICancellationReason AuthorizationNotPresentReason => this["RedenAutorisatie"]?.Value as ICancellationReason;

        /// <inheritdoc />
        public bool IsComplete => (bool) this["VoldaanBoolean"]?.Value;
    }
}
