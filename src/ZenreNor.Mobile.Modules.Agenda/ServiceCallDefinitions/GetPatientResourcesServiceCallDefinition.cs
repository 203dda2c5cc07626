/*
 * Same resource lookup as GetResourcesServiceCallDefinition, with the level raised from Data to
 * Exchange; the appointment goes unchanged to the base constructor.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    internal class GetPatientResourcesServiceCallDefinition : GetResourcesServiceCallDefinition
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Exchange;

        public GetPatientResourcesServiceCallDefinition(IAppointmentBase appointment) : base(appointment) { }
    }
}
