using ZenreNor.PlatformServices.Client.Cache;
using ZenreNor.PlatformServices.Client.Connectivity;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// interface for retrieving a view accessor
    /// </summary>
    internal interface IViewAccessorProvider
    {
        /// <summary>
        /// gets the view accessor from the provided context
        /// </summary>
        /// <param name="context"></param>
        IViewAccessor GetViewAccessor(ServiceCallContext context);
    }
}
