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
    /// Call definition for loading multiple <see cref="PlatformServices.Measurements.Contracts.Event"></see>.
    /// </summary>
    [RequiresHasOperation(typeof(IEventsServiceAsync), nameof(IEventsServiceAsync.GetEventsAsync))]
    internal class GetEventsServiceCallDefinition : HasServiceCallDefinition<IEventsServiceAsync, ExchangeCollection>
    {
        private readonly HiXObjectReference _dataObjectId;
        private readonly HiXCollectionReference _categoryIds;
        private readonly DateTime _from;
        private readonly DateTime _to;
        private readonly string _dataTemplate;
        private readonly string _viewName;
        private readonly FilterSet _filterSet;
        private readonly SortOptionItems _sortOptions;

        ///<inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.CacheSupported;

        ///<inheritdoc/>
        protected override string ResultClassId => "METINGEN_EVENTS";

        /// <summary>
        /// Create a new instance of <see cref="GetEventsServiceCallDefinition"/>.
        /// </summary>
        /// <param name="dataObjectId">The identifier of the datacontext.</param>
        /// <param name="categoryIds">The identifiers of the categories.</param>
        /// <param name="from">The <see cref="DateTime"></see> from when the events have to be loaded.</param>
        /// <param name="to">The <see cref="DateTime"></see> till where the events have to be loaded.</param>
        /// <param name="dataTemplate">The name of the datatemplate.</param>
        /// <param name="viewName">The name of the view.</param>
        /// <param name="filterSet">The filter set that should be applied</param>
        /// <param name="sortOptions">The sort options that should be applied</param>
        internal GetEventsServiceCallDefinition(
            HiXObjectReference dataObjectId,
            HiXCollectionReference categoryIds,
            DateTime from,
            DateTime to,
            string dataTemplate = null,
            string viewName = null,
            FilterSet filterSet = null,
            SortOptionItems sortOptions = null)
        {
            _dataObjectId = dataObjectId;
            _categoryIds = categoryIds;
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
            // The query options are created first and then overwritten with the filter and sort
            // settings given at construction.
            var queryOptions = CreateQueryOptions(context, _dataTemplate, _viewName);
            // A null filter set is assigned as is, which replaces any filter options that
            // CreateQueryOptions may have set.
            queryOptions.FilterOptions = _filterSet;
            // A null sort option set likewise replaces any sorting that CreateQueryOptions may
            // have set. This differs from the fluid loss types definition, which always assigns an
            // empty list.
            queryOptions.SortOptions = _sortOptions;
            // The category ids and time range are passed unchanged; no ordering of from and to is
            // enforced here.
            return GetService(context).GetEventsAsync(_dataObjectId, _categoryIds, _from, _to, queryOptions);
        }
    }
}
