using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Models;

namespace ZenreNor.Mobile.Modules.GenericBalance.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for a patient's balance.
    /// </summary>
    public interface IBalanceRepository : IRepository
    {
        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for requesting a patient's default fluid balance.
        /// </summary>
        IServiceCaller<IBalance> GetPatientDefaultFluidBalanceServiceCaller();

        /// <summary>
        /// Determines whether retrieving a patient's balance is available.
        /// </summary>
        Task<bool> IsBalanceAvailable();
    }
}
