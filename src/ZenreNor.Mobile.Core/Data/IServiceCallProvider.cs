/*
 * Exposes a single read-only IServiceCall through its Call property.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Data
{
    internal interface IServiceCallProvider
    {
        IServiceCall Call { get; }
    }
}
