using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// Authorizes an appointment that is not a parent group appointment: the same call as
    /// <see cref="AuthorizeAppointmentServiceCallDefinition"/>, at the patient level.
    /// </summary>
    public class AuthorizePatientAppointmentServiceCallDefinition : AuthorizeAppointmentServiceCallDefinition
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Exchange;

        /// <summary>
        /// Initializes a new instance of <see cref="AuthorizePatientAppointmentServiceCallDefinition"/>.
        /// </summary>
        public AuthorizePatientAppointmentServiceCallDefinition(IAppointmentBase appointment, IAppointmentCode appointmentCode, IPhysician physician)
            : base(appointment, appointmentCode, physician)
        {
        }
    }
}
