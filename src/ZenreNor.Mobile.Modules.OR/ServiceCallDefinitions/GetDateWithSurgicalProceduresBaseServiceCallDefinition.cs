/*
 * Shared base for service calls that return one DateTime for a schedule date and the current
 * surgery schedule filter. The constructor turns the filter's specialist, specialism and hospital
 * location options into object references. Subclasses pick the service operation and pass these
 * fields to it.
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.OR.Extensions;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.OR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.OR.ServiceCallDefinitions
{
    internal abstract class GetDateWithSurgicalProceduresBaseServiceCallDefinition : HasServiceCallDefinition<IOperationRoomServiceAsync, DateTime>
    {
        protected readonly DateTime _scheduleDate;
        protected readonly HiXObjectReference _specialistId;
        protected readonly HiXObjectReference _specialismId;
        protected readonly HiXObjectReference _hospitalLocationId;

        /// <summary>
        /// The references are taken here, once, so an instance reflects the filter as it was when
        /// it was built. A filter changed afterwards needs a new definition.
        /// </summary>
        public GetDateWithSurgicalProceduresBaseServiceCallDefinition(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter) {
            _scheduleDate = scheduleDate;
            _specialistId = surgeryScheduleFilter.SpecialistFilterOption.ToHiXObjectReference<IPhysician>();
            _specialismId = surgeryScheduleFilter.SpecialismFilterOption.ToHiXObjectReference<ISpecialism>();
            _hospitalLocationId = surgeryScheduleFilter.HospitalLocationFilterOption.ToHiXObjectReference<IHospitalLocation>();
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Institution;
        /// <summary>
        /// Null here means this definition declares no result class id.
        /// </summary>
        protected override string ResultClassId => null;
    }
}
