using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for the consult navigation tree.
    /// </summary>
    public interface INavigationNodeRepository : IRepository
    {
    }
}
