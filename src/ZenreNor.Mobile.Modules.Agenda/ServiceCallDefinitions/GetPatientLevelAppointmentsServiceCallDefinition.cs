using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    internal class GetPatientLevelAppointmentsServiceCallDefinition : GetPatientAppointmentsServiceCallDefinition
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Exchange;

        /// <inheritdoc />
        public GetPatientLevelAppointmentsServiceCallDefinition(IAppointmentBase appointment) : base(appointment) { }
    }
}
