using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The dishes of patient menus.
    /// </summary>
    public interface IPatientMenuDishRepository : IRepository
    {
    }
}
