using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Interface for values a service caller needs to execute a service call.
    /// </summary>
    public interface ISupportsCache
    {
        /// <summary>
        /// Gets the inputs.
        /// </summary>
        IEnumerable<CacheInput> Inputs { get; }
    }
}
