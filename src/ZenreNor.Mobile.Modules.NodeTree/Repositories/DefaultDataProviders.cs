using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.NodeTree.Repositories
{
    /// <summary>
    /// The data providers the node tree repository hands out.
    /// </summary>
    internal static class DefaultDataProviders
    {
        /// <summary>
        /// The data provider of the nodes that can be added, read with the given service caller.
        /// </summary>
        public static DataProvider GetNodeAdditionDataProvider(IServiceCaller<IEnumerable<IObjectModel>> availableNodesServiceCaller, Func<IObjectModel, string> getObjectTypeFunc)
        {
            return DataProvider.CreateWithServiceCallerStatus(availableNodesServiceCaller);
        }
    }
}
