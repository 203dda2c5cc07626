using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories
{
    /// <summary>
    /// The user's what's new messages and their marks.
    /// </summary>
    public interface IWhatsNewRepository : IRepository
    {
    }
}
