/*
 * Asks the service for the next date with surgical procedures after the schedule date, narrowed by
 * the filter references the base class built.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.OR.Extensions;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.OR.Contracts;

namespace ZenreNor.Mobile.Modules.OR.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IOperationRoomServiceAsync), nameof(IOperationRoomServiceAsync.GetNextDateWithSurgicalProceduresAsync))]
    internal class GetNextDateWithSurgicalProceduresServiceCallDefinition : GetDateWithSurgicalProceduresBaseServiceCallDefinition
    {

        public GetNextDateWithSurgicalProceduresServiceCallDefinition(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter) : base(scheduleDate, surgeryScheduleFilter){
            
        }
        
        /// <summary>
        /// The view model's next-day command treats a default DateTime result as "none found" and
        /// falls back to the following calendar day.
        /// </summary>
        protected override async Task<DateTime> ExecuteCallAsync(ServiceCallContext context) {
            return await GetService(context).GetNextDateWithSurgicalProceduresAsync(_scheduleDate, _specialistId, _specialismId, _hospitalLocationId);
        }
    }
}
