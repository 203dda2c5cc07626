using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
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
    [RequiresHasOperation(typeof(IOperationRoomServiceAsync), "GetSurgeryScheduleAsync")]
    public class GetSurgeryScheduleServiceCallDefinition : GetSurgeryScheduleBaseServiceCallDefinition
    {
        /// <summary>
        /// This constructor is private and sets no date or filter values. Outside this class,
        /// instances come only from the public constructor.
        /// </summary>
        GetSurgeryScheduleServiceCallDefinition() { }

        /// <inheritdoc cref="GetSurgeryScheduleServiceCallDefinition"/>
        public GetSurgeryScheduleServiceCallDefinition(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter) : base(scheduleDate, surgeryScheduleFilter) { }

        /// <summary>
        /// Retrieves the surgical procedures which are planned on the specified <see cref="_scheduleDate"/>.
        /// </summary>
        /// <param name="context">The context provided to execute this service call.</param>
        /// <returns>Collection with one or more surgeries that are planned during the <see cref="_scheduleDate"/>.</returns>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // SurgeryTemplate and the schedule view decide which fields come back for each
            // surgery. This matches the operating-room variant, so both calls return the same
            // shape.
            var queryOptions = CreateQueryOptions(context, SurgeryTemplate, ORConstants.Views.SurgeryScheduleView);
            // The same date is passed as both range bounds, so only one day is queried. No room
            // selection is sent, so every operating room is included.
            return await GetService(context).GetSurgeryScheduleAsync(_scheduleDate, _scheduleDate, _specialistId, _specialismId, _hospitalLocationId, queryOptions);
        }
    }
}
