/*
 * Base for service calls whose result is an ExchangeCollection. It adds sort fields and search
 * text that callers reach only through the ISupportsSorting and ISupportsSearching interfaces, and
 * it allows results to be cached.
 */
using System.Collections.Generic;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Has
{
    public abstract class HasCollectionServiceCallDefinition<TService>
        : HasServiceCallDefinition<TService, ExchangeCollection>, ISupportsSorting, ISupportsSearching
        where TService : class
    {
        /// <summary>
        /// Explicit interface member backed by _sortFields; a set replaces the whole list, and null
        /// is accepted.
        /// </summary>
        ICollection<SortOption> ISupportsSorting.SortFields
        {
            get => this._sortFields;
            set => this._sortFields = value;
        }

        /// <summary>
        /// Only reachable through ISupportsSearching, and null until a caller sets it.
        /// </summary>
        string ISupportsSearching.SearchText { get; set; }

        protected override ServiceCallDefinitionCacheMode CacheMode { get; } = ServiceCallDefinitionCacheMode.Allowed;

        /// <summary>
        /// Starts as an empty list, so sort fields can be read and added to before any setter runs.
        /// </summary>
        private ICollection<SortOption> _sortFields = new List<SortOption>();
    }
}
