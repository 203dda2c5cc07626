using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Authentication.Repositories
{
    /// <summary>
    /// Repository with service callers to get data about <see cref="ILogOnGroup" />.
    /// </summary>
    /// <seealso cref="Repository" />
    /// <seealso cref="ILogOnGroupRepository" />
    internal class LogOnGroupRepository : Repository, ILogOnGroupRepository
    {
        /// <summary>
        /// Gets the <see cref="IServiceCaller" /> for the MyLogOnGroups.
        /// </summary>
        /// <returns>The servicecaller</returns>
        public IServiceCaller<IEnumerable<ILogOnGroup>> GetMyLogOnGroupsServiceCaller()
        {
            // Each exchange object in the response becomes one LogOnGroup.
            Func<ExchangeObject, ILogOnGroup> modelFactory = (obj) =>
                new LogOnGroup(obj);

            // Built by hand rather than through Factory so the collection is converted with the
            // explicit model factory above; the online call yields an ExchangeCollection, and each
            // element is mapped in turn.
            return new ServiceCaller<IEnumerable<ILogOnGroup>>(
                new CollectionConverter<ILogOnGroup>(
                    new OnlineServiceCall<ExchangeCollection>(
                        new GetMyLogOnGroupsServiceCallDefinition()),
                    modelFactory));
        }
    }
}
