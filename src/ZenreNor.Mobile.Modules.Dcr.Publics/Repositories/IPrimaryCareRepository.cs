using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Repositories
{
    /// <summary>
    /// Both callers take no arguments, so their scope is decided by the repository implementation.
    /// </summary>
    public interface IPrimaryCareRepository : IRepository
    {
        /// <summary>
        /// Gets a ServiceCaller for a <see cref="IEnumerable{IPrimaryCareEpisode}"/>
        /// </summary>
        IServiceCaller<IEnumerable<IPrimaryCareEpisode>> GetPrimaryCareEpisodesServiceCaller();

        /// <summary>
        /// Gets a ServiceCaller for a <see cref="IEnumerable{IAttention}"/>
        /// </summary>
        IServiceCaller<IEnumerable<IAttention>> GetAttentionsServiceCaller();
    }
}
