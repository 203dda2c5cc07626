using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Core.Filtering
{
    /// <summary>
    /// A titled group of filter options that a filter screen shows together; the options are added
    /// in the order they are shown.
    /// </summary>
    public class FilterGroup : List<Filter>
    {
        /// <summary>
        /// Creates a group without a title whose options are combined with <see cref="PlatformServices.Shared.Protocol.Filters.FilterType.And"/>.
        /// </summary>
        public FilterGroup() : this(null, FilterType.And)
        {
        }

        /// <summary>
        /// </summary>
        /// <param name="title">The title shown above the options of the group; null or empty shows none.</param>
        /// <param name="filterType">How the filters of the options in the group are combined.</param>
        public FilterGroup(string title, FilterType filterType)
        {
            Title = title;
            FilterType = filterType;
        }

        /// <summary>
        /// Gets the title shown above the options of the group.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// Gets how the filters of the options in the group are combined.
        /// </summary>
        public FilterType FilterType { get; }
    }
}
