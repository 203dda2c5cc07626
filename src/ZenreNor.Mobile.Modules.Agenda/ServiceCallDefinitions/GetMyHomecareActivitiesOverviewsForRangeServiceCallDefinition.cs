using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// Gets the home care activities for a certain date.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetMyHomecareActivitiesOverviewsForRangeAsync))]
    [RequiresHasDataTemplate(DataTemplates.HomecareActivitiesOverviewTemplate)]
    public class GetMyHomecareActivitiesOverviewsForRangeServiceCallDefinition : HasCollectionServiceCallDefinition<IAgendaServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override string ResultClassId => ClassIds.HomecareActivitiesOverview;

        /// <summary>
        /// Both dates are passed through as given. The order and time parts are not checked here.
        /// </summary>
        private DateTime StartDate { get; }
        private DateTime EndDate { get; }

        /// <summary>
        /// Creates a new instance of <see cref="GetMyHomecareActivitiesOverviewsForRangeServiceCallDefinition"/>.
        /// </summary>
        /// <param name="startDate">The start date for which the home care activities must be retrieved.</param>
        /// <param name="endDate">The end date for which the home care activities must be retrieved.</param>
        public GetMyHomecareActivitiesOverviewsForRangeServiceCallDefinition(DateTime startDate, DateTime endDate)
        {
            // Values are stored unchanged, so the server decides how the range bounds are treated.
            StartDate = startDate;
            EndDate = endDate;
        }

        /// <inheritdoc />
        /// <remarks>
        /// Not really useful (and will fail) but added so the call definition can be cloned.
        /// </remarks>
        private GetMyHomecareActivitiesOverviewsForRangeServiceCallDefinition()
        {
        }

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The fixed overview template and view are used, with no version negotiation.
            var queryOptions = CreateQueryOptions(context, DataTemplates.HomecareActivitiesOverviewTemplate, Views.HomecareActivitiesOverview);

            // The class implements IPerformLiveCallDuringOfflineMode without ISupportsCache, so
            // this always goes to the server.
            return GetService(context).GetMyHomecareActivitiesOverviewsForRangeAsync(StartDate, EndDate, queryOptions);
        }
    }
}
