using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The dish inputs of patient menus.
    /// </summary>
    public interface IPatientMenuDishInputRepository : IRepository
    {
    }
}
