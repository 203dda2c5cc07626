using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// <see cref="IServiceCallDefinition{TResult}"/> for the retrieval of all homecare activities from a certain agenda and date for the agenda overview details page
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetHomecareActivitiesOverviewsForAgendaAndDateAsync))]
    internal class GetHomecareActivitiesOverviewsForAgendaAndDateServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeCollection>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Both fields are set only by the public constructor. The parameterless constructor used
        /// for cloning leaves them at their defaults: a null reference and DateTime.MinValue.
        /// </summary>
        private readonly HiXObjectReference _agendaId;
        private readonly DateTime _date;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override string ResultClassId => ClassIds.HomecareActivitiesOverview;

        /// <summary>
        /// Creates a new instance of the  <see cref="GetHomecareActivitiesOverviewsForAgendaAndDateServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="agendaId">The agenda id.</param>
        /// <param name="date">The date.</param>
        public GetHomecareActivitiesOverviewsForAgendaAndDateServiceCallDefinition(HiXObjectReference agendaId, DateTime date)
        {
            _agendaId = agendaId;
            _date = date;
        }

        /// <inheritdoc />
        /// <remarks>
        /// Not really useful (and will fail) but added so the call definition can be cloned.
        /// </remarks>
        private GetHomecareActivitiesOverviewsForAgendaAndDateServiceCallDefinition()
        {
        }

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The data template is given here as the literal "RouteTemplate", paired with the
            // Route view. No RequiresHasDataTemplate attribute on this class names it, so a rename
            // must be made here.
            var queryOptions = CreateQueryOptions(context, "RouteTemplate", Views.Route);

            // The class implements IPerformLiveCallDuringOfflineMode but not ISupportsCache, so
            // this request goes to the server even in offline mode.
            return GetService(context).GetHomecareActivitiesOverviewsForAgendaAndDateAsync(_agendaId, _date, queryOptions);
        }
    }
}
