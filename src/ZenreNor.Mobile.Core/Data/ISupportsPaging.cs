using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Interface for check if the service call supports paging.
    /// </summary>
    internal interface ISupportsPaging
    {
        /// <summary>
        /// Gets whether paging is enabled.
        /// </summary>
        bool IsPagingEnabled { get; }

        /// <summary>
        /// Gets the page size.
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// Gets or sets the last object id.
        /// </summary>
        /// <value>
        /// The last object id.
        /// </value>
        HiXObjectReference LastObjectId { get; set; }
    }
}
