using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// Interface for check if a feature is supports sorting.
    /// </summary>
    internal interface ISupportsSorting
    {
        /// <summary>
        /// Gets or sets the sort fields.
        /// </summary>
        ICollection<SortOption> SortFields { get; set; }
    }
}
