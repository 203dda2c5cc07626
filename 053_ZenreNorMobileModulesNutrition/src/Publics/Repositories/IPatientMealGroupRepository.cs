using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The patient meal groups.
    /// </summary>
    public interface IPatientMealGroupRepository : IRepository
    {
    }
}
