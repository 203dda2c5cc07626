using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities.Base
{
    /// <summary>
    /// Has base implementation to get schedule groups for the current user.
    /// </summary>
    internal abstract class GetScheduleGroupsForCurrentUserBaseServiceCallDefinition : HasCollectionServiceCallDefinition<IResourcePlanningServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Passed through unchanged; no conversion or time-of-day trimming happens here.
        /// </summary>
        private readonly DateTime _date;
        private readonly HiXObjectReference _contractId;

        /// <summary>
        /// Executes the base call.
        /// </summary>
        /// <param name="context">The service call context.</param>
        /// <param name="date">The date <see cref="_date"/>.</param>
        /// <param name="contractId">The contract identifier <see cref="_contractId"/>.</param>
        protected abstract Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context, DateTime date, HiXObjectReference contractId);
        
        /// <summary>
        /// Instantiates the call definition.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="contract">The contract.</param>
        public GetScheduleGroupsForCurrentUserBaseServiceCallDefinition(DateTime date, IContract contract)
        {
            // Checked before any field is assigned, so a rejected instance is never partly built.
            if (contract == null)
            {
                throw new ArgumentNullException(nameof(contract));
            }
            _date = date;
            _contractId = contract.ObjectId;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllowCallInOfflineMode;

        /// <inheritdoc />
        protected sealed override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Sealed so subclasses only add parameters such as an agenda and always receive the
            // stored date and contract.
            return ExecuteCallAsync(context, _date, _contractId);
        }
    }
}
