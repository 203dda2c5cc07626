using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories
{
    /// <summary>
    /// The user's what's new sources.
    /// </summary>
    public interface IWhatsNewSourceRepository : IRepository
    {
        /// <summary>
        /// Gets the user's what's new sources.
        /// </summary>
        IServiceCaller<IEnumerable<IWhatsNewSource>> GetMyWhatsNewSources();
    }
}
