using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The dishes of the nutrition module.
    /// </summary>
    public interface IDishRepository : IRepository
    {
    }
}
