using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories
{
    /// <summary>
    /// The multimedia actions of the user.
    /// </summary>
    public interface IMobileActionRepository : IRepository
    {
        /// <summary>
        /// Gets the user's actions of an action type (all types when empty).
        /// </summary>
        IServiceCaller<IEnumerable<IMobileAction>> ActionServiceCaller(string preferredActionTypeCode = "");
    }
}
