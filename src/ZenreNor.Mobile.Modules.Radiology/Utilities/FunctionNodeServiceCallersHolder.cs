/*
 * Supplies the node-tree module with the service callers it needs to work on one function request:
 * its content items, its top nodes, child nodes under a root, adding and removing nodes, and text
 * search. Each property builds its delegate the first time it is read, stores it in the matching
 * field and returns that stored delegate from then on. A delegate looks up its repository through
 * the service locator each time it runs, not when it is built. Most backing fields are public, so
 * a caller can assign its own delegate before the first read, and the getter keeps it.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Repositories;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Utilities;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Utilities
{
    public class FunctionNodeServiceCallersHolder : INodeServiceCallersHolder
    {
        /// <summary>
        /// Public backing field. If it is already set when the property is read, the ?? in the
        /// getter keeps the assigned delegate and does not build the default one.
        /// </summary>
        public Func<HiXObjectReference, IServiceCaller<IEnumerable<IObjectModel>>> _getNodeContentObjectServiceCallerFunc;
        public Func<HiXObjectReference, IServiceCaller<IEnumerable<ITopNode>>> _getTopNodesForFilterObjectServiceCallerFunc;
        public Func<HiXObjectReference, HiXObjectReference, IServiceCaller<IEnumerable<INode>>> _getNodesForRootNodeForForFilterObjectServiceCallerFunc;
        /// <summary>
        /// This is the only private backing field, so the add-node delegate can only come from its
        /// getter.
        /// </summary>
        private Func<HiXObjectReference, HiXObjectReference, IServiceCaller<bool>> _addNodeObjectToFilterObjectServiceCallerFunc;
        public Func<HiXObjectReference, HiXObjectReference, IServiceCaller<bool>> _deleteNodeObjectFromFilterObjectServiceCallerFunc;
        public Func<HiXObjectReference, string, IPager<IEnumerable<INode>>> _getSearchNodesForContextObjectServiceCallerFunc;

        /// <summary>
        /// Resolved from ServiceLocator.Default on each access, so the repository lookups inside
        /// the delegates use whatever service is registered at the time they are called.
        /// </summary>
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// Maps a function request id to the caller that loads its function request items, through
        /// IFunctionRequestRepository rather than the node-tree repository used by the other
        /// properties.
        /// </summary>
        public Func<HiXObjectReference, IServiceCaller<IEnumerable<IObjectModel>>> GetNodeContentObjectsServiceCallerFunc
        {
            get
            {
                _getNodeContentObjectServiceCallerFunc = _getNodeContentObjectServiceCallerFunc ??
                                                         (functionRequestId =>
                                                             RepositoryService
                                                                 .GetRepository<IFunctionRequestRepository>()
                                                                 .GetFunctionRequestItemsForFunctionRequestServiceCaller(
                                                                     functionRequestId));
                return _getNodeContentObjectServiceCallerFunc;
            }
        }
        

        public Func<HiXObjectReference, IServiceCaller<IEnumerable<ITopNode>>> GetTopNodesForFilterObjectServiceCallerFunc
        {
            get
            {
                _getTopNodesForFilterObjectServiceCallerFunc = _getTopNodesForFilterObjectServiceCallerFunc ??
                                                         (functionRequestId =>
                                                             RepositoryService
                                                                 .GetRepository<INodeTreeRepository>()
                                                                 .GetTopNodesForFunctionRequestServiceCaller(
                                                                     functionRequestId));
                return _getTopNodesForFilterObjectServiceCallerFunc;
            }
        }

        /// <summary>
        /// The first argument is the function request id and the second is the root node whose
        /// child nodes are loaded.
        /// </summary>
        public Func<HiXObjectReference, HiXObjectReference, IServiceCaller<IEnumerable<INode>>> GetNodesForNodeForForFilterObjectServiceCallerFunc
        {
            get
            {
                _getNodesForRootNodeForForFilterObjectServiceCallerFunc = _getNodesForRootNodeForForFilterObjectServiceCallerFunc ??
                                                         ((functionRequestId, rootNodeId) =>
                                                             RepositoryService
                                                                 .GetRepository<INodeTreeRepository>()
                                                                 .GetNodesForRootNodeForFunctionRequestServiceCaller(
                                                                     functionRequestId, rootNodeId));
                return _getNodesForRootNodeForForFilterObjectServiceCallerFunc;
            }
        }

        /// <summary>
        /// The delegate returns the repository's add-node call definition as a bool service caller.
        /// The caller must execute it to actually attach the node to the request.
        /// </summary>
        public Func<HiXObjectReference, HiXObjectReference, IServiceCaller<bool>> AddNodeObjectToFilterObjectServiceCallerFunc
        {
            get
            {
                _addNodeObjectToFilterObjectServiceCallerFunc = _addNodeObjectToFilterObjectServiceCallerFunc ??
                                                         ((functionRequestId, nodeId) =>
                                                             RepositoryService
                                                                 .GetRepository<INodeTreeRepository>()
                                                                 .GetAddNodeObjectToFunctionRequestServiceCallDefinition(
                                                                     functionRequestId, nodeId));
                return _addNodeObjectToFilterObjectServiceCallerFunc;
            }
        }

        /// <summary>
        /// Mirrors the add delegate: same (request id, node id) arguments, wired to the
        /// repository's delete call definition instead.
        /// </summary>
        public Func<HiXObjectReference, HiXObjectReference, IServiceCaller<bool>> DeleteNodeObjectFromFilterObjectServiceCallerFunc
        {
            get
            {
                _deleteNodeObjectFromFilterObjectServiceCallerFunc = _deleteNodeObjectFromFilterObjectServiceCallerFunc ??
                                                         ((functionRequestId, nodeId) =>
                                                             RepositoryService
                                                                 .GetRepository<INodeTreeRepository>()
                                                                 .GetDeleteNodeObjectFromFunctionRequestServiceCallDefinition(
                                                                     functionRequestId, nodeId));
                return _deleteNodeObjectFromFilterObjectServiceCallerFunc;
            }
        }

        /// <summary>
        /// Unlike the other properties, this one wraps the search service caller with AsPager, so
        /// search results for the given text come back as pages.
        /// </summary>
        public Func<HiXObjectReference, string, IPager<IEnumerable<INode>>> GetSearchNodesForContextObjectServiceCallerFunc
        {
            get
            {
                _getSearchNodesForContextObjectServiceCallerFunc = _getSearchNodesForContextObjectServiceCallerFunc ??
                                                         ((functionRequestId, text) =>
                                                             RepositoryService
                                                                 .GetRepository<INodeTreeRepository>()
                                                                 .GetSearchNodesForFunctionRequestServiceCaller(
                                                                     functionRequestId, text).AsPager());
                return _getSearchNodesForContextObjectServiceCallerFunc;
            }
        }
    }
}
