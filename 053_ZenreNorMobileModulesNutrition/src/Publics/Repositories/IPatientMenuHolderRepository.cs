using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories
{
    /// <summary>
    /// The patient menu holders.
    /// </summary>
    public interface IPatientMenuHolderRepository : IRepository
    {
    }
}
