/*
 * Supplies the service caller for disabled actions, built by the inherited Factory as a collection
 * caller.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Application.Repositories.Interfaces;
using ZenreNor.Mobile.Core.XF.Application.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Core.XF.Application.Repositories
{
    internal sealed class DisabledActionsRepository : Repository, IDisabledActionsRepository
    {
        /// <inheritdoc />
        public IServiceCaller<IEnumerable<ObjectModel>> GetDisabledActionsServiceCaller()
        {
            // The collection factory method matches the definition's collection result to the
            // IEnumerable<ObjectModel> caller type.
            return Factory.CreateCollectionServiceCaller<ObjectModel>(new GetDisabledActionsServiceCallDefinition());
        }
    }
}
