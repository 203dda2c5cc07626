using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories
{
    /// <summary>
    /// The physicians of the what's new filter.
    /// </summary>
    public interface IPhysicianRepository : IRepository
    {
    }
}
