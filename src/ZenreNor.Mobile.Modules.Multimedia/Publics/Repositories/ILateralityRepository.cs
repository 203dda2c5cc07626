using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories
{
    /// <summary>
    /// The lateralities of multimedia documents.
    /// </summary>
    public interface ILateralityRepository : IRepository
    {
        /// <summary>
        /// Gets the lateralities.
        /// </summary>
        IServiceCaller<IEnumerable<ILaterality>> LateralitiesServiceCaller();

        /// <summary>
        /// Gets the lateralities for an object.
        /// </summary>
        IServiceCaller<IEnumerable<ILaterality>> LateralitiesServiceCaller(HiXObjectReference objectId);
    }
}
