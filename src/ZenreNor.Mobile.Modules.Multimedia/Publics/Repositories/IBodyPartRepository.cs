using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories
{
    /// <summary>
    /// The body parts of multimedia documents.
    /// </summary>
    public interface IBodyPartRepository : IRepository
    {
        /// <summary>
        /// Gets the body parts.
        /// </summary>
        IServiceCaller<IEnumerable<IBodyPart>> BodyPartsServiceCaller();

        /// <summary>
        /// Gets the body parts for an object.
        /// </summary>
        IServiceCaller<IEnumerable<IBodyPart>> BodyPartsServiceCaller(HiXObjectReference objectId);
    }
}
