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
    /// Retrieves information about the previous date with surgical procedures. 
    /// If there are operating room locations defined in the provided <see cref="ISurgeryScheduleFilter"/>, the call will only
    /// take operating rooms from this collection into account.
    /// </summary>
    [RequiresHasOperation(typeof(IOperationRoomServiceAsync), "GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocationsAsync")]
    internal class GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocationServiceCallDefinition : GetDateWithSurgicalProceduresBaseServiceCallDefinition
    {
        /// <summary>
        /// Captured once at construction, so later changes to the filter's operating room selection
        /// do not affect this call.
        /// </summary>
        readonly HiXCollectionReference _operatingRoomIds;

        /// <summary>
        /// Constructor for <see cref="GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocationServiceCallDefinition"/>.
        /// </summary>
        /// <param name="scheduleDate">The date from which we need to retrieve the previous date with the surgical procedures.</param>
        /// <param name="surgeryScheduleFilter">The filter with the specialist-, specialty- and table filter settings.</param>
        public GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocationServiceCallDefinition(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter) : base(scheduleDate, surgeryScheduleFilter)
        {
            // Converted here rather than in ExecuteCallAsync, so the filter only needs to be read
            // when the definition is created. The base constructor has already stored the
            // specialist, specialty and location values from the same filter, and all of them are
            // sent together.
            _operatingRoomIds = surgeryScheduleFilter.OperatingRoomLocationFilterOption.ToHiXCollectionReference();
        }

        /// <inheritdoc/>
        protected override async Task<DateTime> ExecuteCallAsync(ServiceCallContext context) => 
            await GetService(context).GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocationsAsync(_scheduleDate, _specialistId, _specialismId, _hospitalLocationId, _operatingRoomIds);
    }
}
