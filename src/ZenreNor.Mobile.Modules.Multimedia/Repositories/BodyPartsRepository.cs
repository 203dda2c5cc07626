/*
 * Creates service callers that fetch body parts as IBodyPart values backed by BodyPartObject,
 * either for all body parts or for one referenced object; the callers are returned without being
 * run.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Repositories
{
    public class BodyPartsRepository : Repository, IBodyPartRepository
    {
        /// <summary>
        /// Explicit interface implementation, so these callers are reachable only through an
        /// IBodyPartRepository reference.
        /// </summary>
        IServiceCaller<IEnumerable<IBodyPart>> IBodyPartRepository.BodyPartsServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<IBodyPart, BodyPartObject>(new GetBodyPartsServiceCallDefinition());
        }

        IServiceCaller<IEnumerable<IBodyPart>> IBodyPartRepository.BodyPartsServiceCaller(HiXObjectReference objectId)
        {
            // Only the first id in the reference is passed to the definition, and any further ids
            // are ignored.
            return Factory.CreateCollectionServiceCaller<IBodyPart, BodyPartObject>(new GetBodyPartsServiceCallDefinition(objectId.ObjectIds[0]));
        }
    }
}
