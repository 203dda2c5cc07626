using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading the event types for a <see cref="PlatformServices.Measurements.Contracts.ICounter"></see>.
    /// </summary>
    [RequiresHasOperation(typeof(IEventsServiceAsync), nameof(IEventsServiceAsync.GetEventTypesForDataObjectAsync))]
    internal class GetEventTypesServiceCallDefinition : HasServiceCallDefinition<IEventsServiceAsync, ExchangeCollection>
    {
        private readonly HiXObjectReference _dataObjectId;
        private readonly DateTime _from;
        private readonly DateTime _to;
        private readonly string _dataTemplate;
        private readonly string _viewName;
        private readonly FilterSet _filterSet;
        private readonly SortOptionItems _sortOptions;

        ///<inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.CacheSupported;

        ///<inheritdoc/>
        protected override string ResultClassId => "METINGEN_TYPEVENT";

        /// <summary>
        /// Create a new instance of <see cref="GetEventTypesServiceCallDefinition"/>.
        /// </summary>
        /// <param name="dataObjectId">The identifier of the datacontext.</param>
        /// <param name="from">The <see cref="DateTime"></see>from when the events have to be loaded.</param>
        /// <param name="to">The <see cref="DateTime"></see>till where the events have to be loaded.</param>
        /// <param name="dataTemplate">The name of the datatemplate.</param>
        /// <param name="viewName">The name of the view.</param>
        /// <param name="filterSet">The filter set that defines how the results should be filtered.</param>
        /// <param name="sortOptions">The sort options that define the sorting method of the results.</param>
        internal GetEventTypesServiceCallDefinition(
            HiXObjectReference dataObjectId,
            DateTime from,
            DateTime to,
            string dataTemplate = null,
            string viewName = null,
            FilterSet filterSet = null,
            SortOptionItems sortOptions = null)
        {
            _dataObjectId = dataObjectId;
            _from = from;
            _to = to;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
            _filterSet = filterSet;
            _sortOptions = sortOptions;
        }

        ///<inheritdoc/>
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The query options are built from the data template and view, then given this call's
            // filter and sort settings.
            var queryOptions = CreateQueryOptions(context, _dataTemplate, _viewName);
            // A null filter set clears the filter options rather than keeping any default.
            queryOptions.FilterOptions = _filterSet;
            // A null sort set clears the sort options in the same way.
            queryOptions.SortOptions = _sortOptions;
            // Event types are loaded per data object within the time range. No category ids are
            // involved, unlike the event calls.
            return GetService(context).GetEventTypesForDataObjectAsync(_dataObjectId, _from, _to, queryOptions);
        }
    }
}
