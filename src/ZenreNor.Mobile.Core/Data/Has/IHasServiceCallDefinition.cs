using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// Interface for a service call definition which can be using in a HASPortal.
    /// </summary>
    public interface IHasServiceCallDefinition : IServiceCallDefinition
    {
        /// <summary>
        /// The level to determine how to execute the service call.
        /// </summary>
        ClientActionHelperLevel Level { get; }
    }
}
