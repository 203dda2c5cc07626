namespace ZenreNor.Mobile.Core.Data
{
    using ZenreNor.PlatformServices.Shared.Protocol;
    using System.Collections.Generic;

    /// <summary>
    /// Provides additional service calller attributes for internal use.
    /// </summary>
    internal interface IInternalServiceCaller
    {
        /// <summary>
        /// Gets or sets a list of sort options to attach to the request.
        /// </summary>
        List<SortOption> SortFields { get; set; }
    }
}
