/*
 * Runs the same requesting-physician lookup as its base and changes only the level from Data to
 * Exchange; the appointment is passed through to the base constructor.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    public class GetPatientRequestingPhysiciansServiceCallDefinition : GetRequestingPhysiciansServiceCallDefinition
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Exchange;

        /// <inheritdoc />
        public GetPatientRequestingPhysiciansServiceCallDefinition(AppointmentWithPatient appointment) : base(appointment)
        {
        }
    }
}
