/*
 * Creates service callers that fetch lateralities as ILaterality values backed by
 * LateralityObject, either unfiltered or for one referenced object. Each caller is returned
 * unexecuted, so the fetch happens only when the receiver runs it.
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
    internal class LateralityRepository : Repository, ILateralityRepository
    {
        /// <summary>
        /// Explicit interface implementation, so this is callable only through an
        /// ILateralityRepository reference.
        /// </summary>
        IServiceCaller<IEnumerable<ILaterality>> ILateralityRepository.LateralitiesServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<ILaterality, LateralityObject>(new GetLateralityServiceCallDefinition());
        }

        IServiceCaller<IEnumerable<ILaterality>> ILateralityRepository.LateralitiesServiceCaller(HiXObjectReference objectId)
        {
            // Only the first id of the reference is passed on to the definition, and any
            // additional ids are ignored.
            return Factory.CreateCollectionServiceCaller<ILaterality, LateralityObject>(new GetLateralityServiceCallDefinition(objectId.ObjectIds[0]));
        }
    }
}
