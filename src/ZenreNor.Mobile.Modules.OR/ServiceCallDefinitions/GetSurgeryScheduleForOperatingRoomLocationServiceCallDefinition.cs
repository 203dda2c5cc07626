using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.OR.Extensions;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.PlatformServices.OR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.OR.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition for getting the surgery schedule.
    /// </summary>
    [RequiresHasDataTemplate("SurgeryTemplate")]
    [RequiresHasOperation(typeof(IOperationRoomServiceAsync), "GetSurgeryScheduleWithOperatingRoomLocationsAsync")]
    public class GetSurgeryScheduleForOperatingRoomLocationServiceCallDefinition : GetSurgeryScheduleBaseServiceCallDefinition
    {
        /// <summary>
        /// Holds the room selection taken from the filter. It is sent on every call together with
        /// the base filter values.
        /// </summary>
        readonly HiXCollectionReference _operatingRoomLocationIds;

        /// <summary>
        /// This constructor is private and leaves the room selection unset. Outside this class,
        /// instances come only from the public constructor.
        /// </summary>
        GetSurgeryScheduleForOperatingRoomLocationServiceCallDefinition() { }

        /// <inheritdoc cref="GetSurgeryScheduleServiceCallDefinition"/>
        public GetSurgeryScheduleForOperatingRoomLocationServiceCallDefinition(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter) : base(scheduleDate, surgeryScheduleFilter)
        {
            // Read once from the filter at construction, after the base constructor has stored the
            // date and the other filter values.
            _operatingRoomLocationIds = surgeryScheduleFilter.OperatingRoomLocationFilterOption.ToHiXCollectionReference();
        }

        /// <summary>
        /// Retrieves the surgical procedures which are planned on the specified <see cref="_scheduleDate"/>.
        /// </summary>
        /// <param name="context">The context provided to execute this service call.</param>
        /// <returns>Collection with one or more surgeries that are planned during the <see cref="_scheduleDate"/>.</returns>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // SurgeryTemplate and the schedule view decide which fields come back for each
            // surgery.
            var queryOptions = CreateQueryOptions(context, SurgeryTemplate, ORConstants.Views.SurgeryScheduleView);
            // The same date is passed as both the start and end of the range, so only one day is
            // queried. For example, 3-5-2024 gives a range from 3-5-2024 to 3-5-2024.
            return await GetService(context).GetSurgeryScheduleWithOperatingRoomLocationsAsync(_scheduleDate, _scheduleDate, _specialistId, _specialismId, _hospitalLocationId, _operatingRoomLocationIds, queryOptions);
        }
    }
}
