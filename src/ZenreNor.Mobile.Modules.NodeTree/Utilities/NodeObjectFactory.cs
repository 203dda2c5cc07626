/*
 * Turns an ExchangeObject into an INodeObject according to its ClassId. Node groups are built
 * directly, while lab test codes and procedure codes are handed to repositories fetched from the
 * service locator.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.Mobile.Modules.NodeTree.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.Utilities
{
    public static class NodeObjectFactory
    {
        /// <summary>
        /// Resolved through ServiceLocator on every access rather than cached.
        /// </summary>
        private static IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        public static INodeObject CreateNodeObjectForExchangeObject(ExchangeObject exchangeObject)
        {
            switch (exchangeObject.ClassId)
            {
                case "UNIBOOM_NODEGROUP":
                    return new NodeGroup(exchangeObject);
                case "ORDERLAB_TESTCODE":
                    // The as cast gives null if the repository's result is not an INodeObject.
                    return RepositoryService.GetRepository<ILabOrderTestRepository>().GetLabOrderTestFromExchangeObject(exchangeObject) as INodeObject;
                case "RONTGEN_VERRCODE":
                    return RepositoryService.GetRepository<IFunctionRequestRepository>().GetFunctionProcedureCodeFromExchangeObject(exchangeObject) as INodeObject;
                default:
                    // Any other class id yields null instead of throwing.
                    return null;
            }
        }
    }
}
