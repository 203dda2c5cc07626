using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Service that manages activity indicator animations triggered from within the Core library.
    /// </summary>
    internal interface IActivityIndicatorService
    {
        /// <summary>
        /// Gets the activity indicator context.
        /// </summary>
        IActivityIndicatorContext Context { get; }
    }
}
