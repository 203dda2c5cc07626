/*
 * Narrows the requesting-physician lookup of an appointment to one physician. It reuses the base
 * call unchanged and only overrides GetFilter, which the base applies to its query options when
 * non-null, so the result is the base lookup restricted by RequestingPhysicianFilter for the given
 * physician reference.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    public class GetFilteredRequestingPhysicianServiceCallDefinition : GetRequestingPhysiciansServiceCallDefinition
    {
        private readonly HiXObjectReference _physicianId;

        /// <inheritdoc />
        public GetFilteredRequestingPhysicianServiceCallDefinition(AppointmentWithPatient appointment, HiXObjectReference physicianId) : base(appointment)
        {
            _physicianId = physicianId;
        }

        #region Overrides of GetRequestingPhysiciansServiceCallDefinition

        /// <inheritdoc />
        protected override FilterSet GetFilter() => RequestingPhysicianFilter.GetFilter(_physicianId);

        #endregion
    }
}
