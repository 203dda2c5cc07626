using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The preparation rounds.
    /// </summary>
    public interface IPreparationRoundRepository : IRepository
    {
    }
}
