using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The menus and menu templates.
    /// </summary>
    public interface IMenuRepository : IRepository
    {
        /// <summary>
        /// Whether the server offers the patient meal groups (the older patient list).
        /// </summary>
        Task<bool> IsPatientMealGroupsServiceCallerAvailableAsync();

        /// <summary>
        /// Whether the server offers the patient's menus of a day (the menus overview).
        /// </summary>
        Task<bool> IsPatientMenusServiceCallerAvailableAsync();
    }
}
