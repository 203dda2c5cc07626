/*
 * Base for paged surgery schedule calls. It holds the schedule date and the filter references that
 * subclasses pass to the service, and fixes the level and result class id for all of them. A
 * subclass builds through the public constructor to turn a surgery schedule filter into
 * references. The protected parameterless constructor leaves the date and references at their
 * defaults.
 */
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.OR.Extensions;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.OR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.OR.ServiceCallDefinitions
{
    public abstract class GetSurgeryScheduleBaseServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOperationRoomServiceAsync>
    {
        /// <summary>
        /// Data template of the surgeries the schedule calls return.
        /// </summary>
        protected const string SurgeryTemplate = ORContractConstants.Surgery.DataTemplates.SurgeryTemplate;

        protected readonly DateTime _scheduleDate;
        protected readonly HiXObjectReference _specialistId;
        protected readonly HiXObjectReference _specialismId;
        protected readonly HiXObjectReference _hospitalLocationId;

        /// <summary>
        /// Leaves _scheduleDate at DateTime.MinValue and the references at their default values, so
        /// a subclass using it must not rely on filter data.
        /// </summary>
        protected GetSurgeryScheduleBaseServiceCallDefinition() { }

        public GetSurgeryScheduleBaseServiceCallDefinition(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter) {
            _scheduleDate = scheduleDate;
            _specialistId = surgeryScheduleFilter.SpecialistFilterOption.ToHiXObjectReference<IPhysician>();
            _specialismId = surgeryScheduleFilter.SpecialismFilterOption.ToHiXObjectReference<ISpecialism>();
            _hospitalLocationId = surgeryScheduleFilter.HospitalLocationFilterOption.ToHiXObjectReference<IHospitalLocation>();
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Institution;
        /// <summary>
        /// The same result class id as the "my surgery schedule" call, so both schedule queries
        /// declare the same kind of result object.
        /// </summary>
        protected override string ResultClassId => "OK_OKINFO";
    }
}
