using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Billing.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Billing.Repositories
{
    /// <summary>
    /// Implementation for the Billing DBC repository.
    /// </summary>
    /// <seealso cref="Repository" />
    /// <seealso cref="IBillingDBCRepository" />
    public class BillingDBCRepository : Repository, IBillingDBCRepository
    {
        /// <summary>
        /// Gets the <see cref="DBCObject"/> model of the given exchange object.
        /// </summary>
        /// <param name="exchangeObject">The exchange object to convert.</param>
        /// <returns>The <see cref="DBCObject"/> model.</returns>
        public IDBC GetDBCModelForExchangeObject(ExchangeObject exchangeObject)
        {
            // Only wraps the exchange object and reads no field here. Missing or null fields
            // surface only when a DBCObject property is read.
            return new DBCObject(exchangeObject);
        }
    }
}
