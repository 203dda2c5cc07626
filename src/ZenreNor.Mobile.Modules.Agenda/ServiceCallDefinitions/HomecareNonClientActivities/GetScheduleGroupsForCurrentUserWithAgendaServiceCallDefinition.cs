/*
 * Fetches the current user's schedule groups for a date and contract, restricted to one agenda.
 * The base class validates and stores the date and contract. This class adds its own agenda id and
 * passes it in the override that the base's sealed ExecuteCallAsync invokes. It uses the same view
 * as the variant without an agenda.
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
    /// Service call definition which will perform a call to PlatformServices to GetMyScheduleGroupsWithAgendaAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), nameof(IResourcePlanningServiceAsync.GetMyScheduleGroupsWithAgendaAsync))]
    internal class GetScheduleGroupsForCurrentUserWithAgendaServiceCallDefinition : GetScheduleGroupsForCurrentUserBaseServiceCallDefinition
    {
        /// <summary>
        /// Only this subclass holds the agenda, while the base class holds the date and contract
        /// id.
        /// </summary>
        private readonly HiXObjectReference _agendaId;

        /// <summary>
        /// Instantiates a new Service Call Definition.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="contract">The contract.</param>
        /// <param name="agenda">The agenda.</param>
        public GetScheduleGroupsForCurrentUserWithAgendaServiceCallDefinition(DateTime date, IContract contract, IAgenda agenda) 
            : base(date, contract)
        {
            // The base constructor runs first, so the contract check comes before this one. With
            // both arguments null, the ArgumentNullException names contract, not agenda.
            if (agenda == null)
            {
                throw new ArgumentNullException(nameof(agenda));
            }
            // The id is taken once at construction, so later changes to the agenda object are not
            // seen by the call.
            _agendaId = agenda.ObjectId;
        }

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context, DateTime date, HiXObjectReference contractId)
        {
            // A null template name is passed, with the shared ScheduleGroups view.
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, null, Constants.Views.ScheduleGroups);
            // The agenda id goes between the contract id and the query options. The service task
            // is returned without await.
            return GetService(context).GetMyScheduleGroupsWithAgendaAsync(date, contractId, _agendaId, queryOptions);
        }
    }
}
