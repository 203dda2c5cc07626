/*
 * Creates service callers that fetch mobile actions for a preferred action type code, mapped to
 * MobileActionObject. The callers are returned without being run.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.Multimedia.Repositories
{
    internal class MobileActionRepository : Repository, IMobileActionRepository
    {
        /// <summary>
        /// An empty string is the default code, and it is passed to the definition unchanged.
        /// </summary>
        public IServiceCaller<IEnumerable<IMobileAction>> ActionServiceCaller(string preferredActionTypeCode = "")
        {
            return Factory.CreateCollectionServiceCaller<IMobileAction, MobileActionObject>(new GetMobileActionServiceCallDefinition(preferredActionTypeCode));
        }

        /// <summary>
        /// Builds the same caller as ActionServiceCaller, but the code is required. Despite the
        /// name, it returns the caller synchronously, and nothing is fetched until the caller is
        /// executed.
        /// </summary>
        public IServiceCaller<IEnumerable<IMobileAction>> GetMobileActionsAsync(string preferredActionTypeCode)
        {
            return Factory.CreateCollectionServiceCaller<IMobileAction, MobileActionObject>(new GetMobileActionServiceCallDefinition(preferredActionTypeCode));
        }
    }
}
