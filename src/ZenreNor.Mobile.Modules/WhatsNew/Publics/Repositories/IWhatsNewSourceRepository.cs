using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories
{
    /// <summary>
    /// The user's what's new sources.
    /// </summary>
    public interface IWhatsNewSourceRepository : IRepository
    {
    }
}
