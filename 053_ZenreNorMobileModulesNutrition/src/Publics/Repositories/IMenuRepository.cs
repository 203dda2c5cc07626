using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The menus and menu templates.
    /// </summary>
    public interface IMenuRepository : IRepository
    {
    }
}
