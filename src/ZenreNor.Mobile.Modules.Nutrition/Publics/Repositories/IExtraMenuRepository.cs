using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The extra menus of patients.
    /// </summary>
    public interface IExtraMenuRepository : IRepository
    {
    }
}
