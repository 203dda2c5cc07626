/*
 * Fetches the current user's schedule groups for a date and contract. The base class rejects a
 * null contract, stores the date and contract id, and seals the context-only ExecuteCallAsync so
 * that it calls the override here with those stored values. This subclass only picks the service
 * operation and the view, and passes no template.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities.Base;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using Constants = ZenreNor.Mobile.Modules.Agenda.Constants;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities
{
    /// <summary>
    /// Service call definition which will perform a call to PlatformServices to GetMyScheduleGroupsAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetMyScheduleGroupsAsync))]
    internal class GetScheduleGroupsForCurrentUserServiceCallDefinition : GetScheduleGroupsForCurrentUserBaseServiceCallDefinition
    {
        /// <summary>
        /// Instantiates a new Service Call Definition.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="contract">The contract.</param>
        public GetScheduleGroupsForCurrentUserServiceCallDefinition(DateTime date, IContract contract) 
            : base(date, contract)
        {
        }

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context, DateTime date, HiXObjectReference contractId)
        {
            // A null template name is passed, and the view is the shared ScheduleGroups constant,
            // the same one the agenda variant uses.
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, null, Constants.Views.ScheduleGroups);
            // The date and contract id arrive from the base class's stored fields. The task is
            // returned without await.
            return GetService(context).GetMyScheduleGroupsAsync(date, contractId, queryOptions);
        }
    }
}
