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
    /// Call definition for loading the number of events
    /// </summary>
    [RequiresHasOperation(typeof(IEventsServiceAsync), nameof(IEventsServiceAsync.GetEventCountAsync))]
    internal class GetEventCountServiceCallDefinition : HasServiceCallDefinition<IEventsServiceAsync, int>
    {
        private readonly HiXObjectReference _dataObjectId;
        private readonly HiXCollectionReference _categories;
        private readonly DateTime _from;
        private readonly DateTime _to;
        private readonly FilterSet _filterSet;

        ///<inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.CacheSupported;

        ///<inheritdoc/>
        protected override string ResultClassId => null;

        /// <summary>
        /// Create a new instance of <see cref="GetEventCountServiceCallDefinition"/>.
        /// </summary>
        /// <param name="dataObjectId">The identifier of the datacontext.</param>
        /// <param name="categoryIds">The identifiers of the categories.</param>
        /// <param name="from">The <see cref="DateTime"></see> from when the events have to be loaded.</param>
        /// <param name="to">The <see cref="DateTime"></see> till where the events have to be loaded.</param>
        /// <param name="filterSet">The filter set that should be applied</param>
        internal GetEventCountServiceCallDefinition(
            HiXObjectReference dataObjectId,
            HiXCollectionReference categoryIds,
            DateTime from,
            DateTime to,
            FilterSet filterSet = null)
        {
            // The filter set is optional. When it is null, no filter options are assigned.
            _dataObjectId = dataObjectId;
            _categories = categoryIds;
            _from = from;
            _to = to;
            _filterSet = filterSet;
        }

        ///<inheritdoc/>
        protected override Task<int> ExecuteCallAsync(ServiceCallContext context)
        {
            // The query options built here are not passed to the service call below. Only the data
            // object, categories and time range reach the service.
            CreateQueryOptions(context).FilterOptions = _filterSet;
            // The count covers events between the from and to times for the given categories. No
            // range check is made here, so from later than to is passed on unchanged.
            return GetService(context).GetEventCountAsync(_dataObjectId, _categories, _from, _to);
        }
    }
}
