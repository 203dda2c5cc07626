using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories
{
    /// <summary>
    /// The physicians of the what's new filter.
    /// </summary>
    public interface IPhysicianRepository : IRepository
    {
        /// <summary>
        /// Gets the physicians the user gets messages for.
        /// </summary>
        IServiceCaller<IEnumerable<IPhysician>> GetMyPhysiciansServiceCaller();
    }
}
