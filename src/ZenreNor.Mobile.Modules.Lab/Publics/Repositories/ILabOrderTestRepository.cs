using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Repositories
{
    /// <summary>
    /// Turns lab order test data into models.
    /// </summary>
    public interface ILabOrderTestRepository : IRepository
    {
        /// <summary>
        /// Creates the lab order test model of the given data.
        /// </summary>
        ILabOrderTest GetLabOrderTestFromExchangeObject(ExchangeObject obj);
    }
}
