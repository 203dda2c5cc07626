using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Repositories
{
    /// <summary>
    /// The administer actions of infusions.
    /// </summary>
    public interface IAdministerActionRepository : IRepository
    {
    }
}
