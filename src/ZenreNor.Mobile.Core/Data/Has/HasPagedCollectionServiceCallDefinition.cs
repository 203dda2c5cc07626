/*
 * Base for service calls that return an ExchangeCollection one page at a time, with the same
 * sorting, searching and caching support as the unpaged collection base. The base definition
 * builds the query options first. This class then sets their page options from the paging state:
 * paging is enabled by default with 25 items per page, and each request carries the LastObjectId
 * that callers set through ISupportsPaging.
 */
using System.Collections.Generic;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Has
{
    public abstract class HasPagedCollectionServiceCallDefinition<TService>
        : HasServiceCallDefinition<TService, ExchangeCollection>, ISupportsPaging, ISupportsSorting, ISupportsSearching
        where TService : class
    {
        public bool IsPagingEnabled { get; set; } = true;
        public int PageSize { get; set; } = 25;

        /// <summary>
        /// Only reachable through ISupportsPaging; it is null until set and is copied unchanged
        /// into each page request.
        /// </summary>
        HiXObjectReference ISupportsPaging.LastObjectId { get; set; }

        internal override ServiceQueryOptions CreateQueryOptionsInternal(ServiceCallContext context,
            string dataTemplate,
            string viewName,
            ServiceDataOptions serviceDataOptions)
        {

            // The base fills in the template, view and data options first; this method only
            // changes PageOptions afterwards.
            var queryOptions = base.CreateQueryOptionsInternal(context, dataTemplate, viewName, serviceDataOptions);

            // Read through the interface, so the values used are the ones ISupportsPaging exposes;
            // with the defaults this gives a page size of 25 and the current LastObjectId.
            if (((ISupportsPaging)this).IsPagingEnabled)
            {
                queryOptions.PageOptions = new FixedSizePageOptions
                {
                    LastObjectId = ((ISupportsPaging)this).LastObjectId,
                    PageSize = ((ISupportsPaging)this).PageSize
                };
            }
            else
            {
                // Cleared explicitly, so a definition with paging turned off sends no page options
                // even if the base set some.
                queryOptions.PageOptions = null;
            }

            return queryOptions;
        }

        ICollection<SortOption> ISupportsSorting.SortFields
        {
            get => this._sortFields;
            set => this._sortFields = value;
        }

        string ISupportsSearching.SearchText { get; set; }

        protected override ServiceCallDefinitionCacheMode CacheMode { get; } = ServiceCallDefinitionCacheMode.Allowed;

        /// <summary>
        /// Starts empty, so sorting can be configured without first assigning a list.
        /// </summary>
        private ICollection<SortOption> _sortFields = new List<SortOption>();
    }
}
