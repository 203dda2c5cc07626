using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The patient meal groups.
    /// </summary>
    public interface IPatientMealGroupRepository : IRepository
    {
        /// <summary>
        /// Whether the server offers the patient meal groups of the patient selection.
        /// </summary>
        Task<bool> IsPatientMealGroupsForSelectionServiceCallerAvailableAsync();
    }
}
