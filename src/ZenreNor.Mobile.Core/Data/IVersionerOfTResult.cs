using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Interface for checking classes with a version and gets the call with the correct version
    /// </summary>
    internal interface IVersioner<TResult> : IVersioner
    {
        /// <summary>
        /// Gets the active version.
        /// </summary>
        new IServiceCallDefinition<TResult> ActiveVersion { get; }
    }
}
