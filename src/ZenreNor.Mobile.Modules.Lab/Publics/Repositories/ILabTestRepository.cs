using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for the tests of a lab order.
    /// </summary>
    public interface ILabTestRepository : IRepository
    {
        /// <summary>
        /// A caller for the tests of the given lab order.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> GetLabTestsForLabOrderServiceCaller(HiXObjectReference labOrderId);
    }
}
