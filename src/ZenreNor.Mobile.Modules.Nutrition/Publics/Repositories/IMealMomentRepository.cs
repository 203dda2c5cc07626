using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The meal moments.
    /// </summary>
    public interface IMealMomentRepository : IRepository
    {
    }
}
