using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// Gets the home care activities for a certain date.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetMyHomecareActivityDetailsForDateRangeAsync))]
    [RequiresHasDataTemplate(DataTemplates.HomecareActivitiesOverviewDetailsTemplate)]
    internal class GetMyHomecareActivitiesOverviewDetailsServiceCallDefinition : HasCollectionServiceCallDefinition<IAgendaServiceAsync>, ISupportsCache
    {
        /// <inheritdoc />
        protected override string ResultClassId => ClassIds.HomecareActivitiesOverview;

        /// <summary>
        /// My route never comes from the read cache, so what a save changed in it is read again on its next read (no save drops it
        /// from that cache).
        /// </summary>
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.NotAllowed;

        /// <summary>
        /// This key name is part of the cache input. Renaming it changes the cache identity.
        /// </summary>
        private const string CacheInputDate = "Date";

        /// <summary>
        /// The date and time for which the home care activities must be retrieved.
        /// </summary>
        private readonly TimeWindow _timeWindow;

        /// <summary>
        /// The cache input is only the date part. For example, windows at 08:00 and 17:30 on the
        /// same day share one cache entry.
        /// </summary>
        IEnumerable<CacheInput> ISupportsCache.Inputs
        {
            get
            {
                yield return CacheInput.For(CacheInputDate, _timeWindow.DateTime.Date);
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="GetMyHomecareActivitiesOverviewDetailsServiceCallDefinition"/>.
        /// </summary>
        /// <param name="timeWindow">The date and time for which the home care activities must be retrieved.</param>
        public GetMyHomecareActivitiesOverviewDetailsServiceCallDefinition(TimeWindow timeWindow)
        {
            _timeWindow = timeWindow;
        }

        /// <inheritdoc />
        /// <remarks>
        /// Not really useful (and will fail) but added so the call definition can be cloned.
        /// </remarks>
        private GetMyHomecareActivitiesOverviewDetailsServiceCallDefinition()
        {
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the other definitions here, this uses CreateViewOptions rather than
            // CreateQueryOptions.
            var queryOptions = CreateViewOptions(context, DataTemplates.HomecareActivitiesOverviewDetailsTemplate,
                                                 Views.HomecareActivitiesOverviewDetails);

            // The range is the day before through the day after. For a window on day D at 14:00,
            // it runs from D−1 00:00 to D+1 00:00, and the time of day is dropped.
            var startDate = _timeWindow.DateTime.Date.AddDays(-1);
            // The wider range is fetched even though the cache key is only the day D.
            var endDate = _timeWindow.DateTime.Date.AddDays(1);

            return await GetService(context).GetMyHomecareActivityDetailsForDateRangeAsync(startDate, endDate, queryOptions);
        }
    }
}
