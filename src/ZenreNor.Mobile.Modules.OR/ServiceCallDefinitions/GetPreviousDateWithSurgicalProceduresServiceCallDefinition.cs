using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.PlatformServices.OR.Contracts;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.OR.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition for call getting previous available date with surgical procedures.
    /// </summary>
    [RequiresHasOperation(typeof(IOperationRoomServiceAsync), "GetPreviousDateWithSurgicalProceduresAsync")]
    internal class GetPreviousDateWithSurgicalProceduresServiceCallDefinition : GetDateWithSurgicalProceduresBaseServiceCallDefinition
    {
        /// <inheritdoc cref="GetSurgeryScheduleForOperatingRoomLocationServiceCallDefinition"/>
        /// <param name="scheduleDate">Date to perform a query from.</param>
        /// <param name="surgeryScheduleFilter">Object containing filter options for the specialist-, specialty- and operating room location filter.</param>
        public GetPreviousDateWithSurgicalProceduresServiceCallDefinition(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter) : base(scheduleDate, surgeryScheduleFilter) { }

        /// <summary>
        /// Retrieves the first date in the past <see cref="_scheduleDate"/> with surgical procedures.
        /// </summary>
        /// <returns>The date with the surgical procedures.</returns>
        protected override async Task<DateTime> ExecuteCallAsync(ServiceCallContext context) => 
            await GetService(context).GetPreviousDateWithSurgicalProceduresAsync(_scheduleDate, _specialistId, _specialismId, _hospitalLocationId);
    }
}
