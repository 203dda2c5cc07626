using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The patient menu holders.
    /// </summary>
    public interface IPatientMenuHolderRepository : IRepository
    {
        /// <summary>
        /// Whether the server offers the patient menu holders of a day.
        /// </summary>
        Task<bool> IsPatientMenuHoldersServiceCallerAvailableAsync();
    }
}
