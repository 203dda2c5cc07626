using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Diagnostics;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Gives internal code access to the underlying service call.
    /// </summary>
    internal interface IServiceCallProvider
    {
        IServiceCall Call { get; }
    }
}
