using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The patient menus.
    /// </summary>
    public interface IPatientMenuRepository : IRepository
    {
    }
}
