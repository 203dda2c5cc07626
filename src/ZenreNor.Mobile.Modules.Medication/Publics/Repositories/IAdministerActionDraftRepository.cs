using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Repositories
{
    /// <summary>
    /// The draft administer actions of infusions.
    /// </summary>
    public interface IAdministerActionDraftRepository : IRepository
    {
    }
}
