using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Billing.Publics.Repositories
{
    /// <summary>
    /// Turns DBC data into DBC models.
    /// </summary>
    public interface IBillingDBCRepository : IRepository
    {
        /// <summary>
        /// Creates the DBC model of the given data.
        /// </summary>
        IDBC GetDBCModelForExchangeObject(ExchangeObject exchangeObject);
    }
}
