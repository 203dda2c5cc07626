/*
 * Combines the two requesting-physician variants: it inherits the Exchange level from the patient
 * variant and adds the single-physician filter. Its call therefore returns the appointment's
 * requesting physicians restricted by RequestingPhysicianFilter for the given physician.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    public class GetPatientFilteredRequestingPhysicianServiceCallDefinition : GetPatientRequestingPhysiciansServiceCallDefinition
    {
        private readonly HiXObjectReference _physicianId;

        /// <inheritdoc />
        public GetPatientFilteredRequestingPhysicianServiceCallDefinition(AppointmentWithPatient appointment, HiXObjectReference physicianId) : base(appointment)
        {
            // Read only by GetFilter, each time the base builds its query options.
            _physicianId = physicianId;
        }

        #region Overrides of GetRequestingPhysiciansServiceCallDefinition

        /// <inheritdoc />
        protected override FilterSet GetFilter() => RequestingPhysicianFilter.GetFilter(_physicianId);

        #endregion
    }
}
