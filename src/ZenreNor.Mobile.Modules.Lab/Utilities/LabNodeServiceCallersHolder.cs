using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Repositories;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Utilities
{
    /// <inheritdoc />
    public class LabNodeServiceCallersHolder : INodeServiceCallersHolder
    {
        /// <inheritdoc />
        public Func<HiXObjectReference, IServiceCaller<IEnumerable<IObjectModel>>> GetNodeContentObjectsServiceCallerFunc
        {
            // The func is built on first read and then reused, so every read after the first
            // returns the same delegate instance.
            get
            {
                // The argument is treated as a lab order id, which makes the lab order the filter
                // object of the node tree.
                return _getNodeContentObjectServiceCallerFunc
                    ?? (_getNodeContentObjectServiceCallerFunc
                        = labOrderId => RepositoryService
                            .GetRepository<ILabTestRepository>()
                            .GetLabTestsForLabOrderServiceCaller(labOrderId));
            }
        }

        /// <inheritdoc />
        public Func<HiXObjectReference, IServiceCaller<IEnumerable<ITopNode>>> GetTopNodesForFilterObjectServiceCallerFunc
        {
            get
            {
                // Top nodes are resolved through the node tree repository, not the lab test
                // repository used for node contents.
                return _getTopNodesForFilterObjectServiceCallerFunc
                    ?? (_getTopNodesForFilterObjectServiceCallerFunc
                        = labOrderId => RepositoryService
                            .GetRepository<INodeTreeRepository>()
                            .GetTopNodesForLabOrderServiceCaller(labOrderId));
            }
        }

        /// <inheritdoc />
        public Func<HiXObjectReference, HiXObjectReference, IServiceCaller<IEnumerable<INode>>>
            GetNodesForNodeForForFilterObjectServiceCallerFunc
        {
            get
            {
                // The first argument is the lab order id and the second is the parent node whose
                // children are requested.
                return _getNodesForNodeForForFilterObjectServiceCallerFunc
                ?? (_getNodesForNodeForForFilterObjectServiceCallerFunc = (labOrderId, nodeId) =>
                    RepositoryService
                        .GetRepository<INodeTreeRepository>()
                        .GetNodesForNodeForLabOrderServiceCaller(labOrderId, nodeId));
            }
        }

        /// <inheritdoc />
        public Func<HiXObjectReference, HiXObjectReference, IServiceCaller<bool>>
            AddNodeObjectToFilterObjectServiceCallerFunc
        {
            get
            {
                // The lambda only builds the service caller; nothing is sent until the caller is
                // executed.
                return _addNodeObjectToFilterObjectServiceCallerFunc
                    ?? (_addNodeObjectToFilterObjectServiceCallerFunc = (labOrderId, nodeId) => RepositoryService
                        .GetRepository<INodeTreeRepository>()
                        .GetAddNodeObjectToLabOrderServiceCallDefinition(labOrderId, nodeId));
            }
        }

        /// <inheritdoc />
        public Func<HiXObjectReference, HiXObjectReference, IServiceCaller<bool>>
            DeleteNodeObjectFromFilterObjectServiceCallerFunc
        {
            get
            {
                // The argument order matches the add func: lab order id first, then node id.
                return _deleteNodeObjectFromFilterObjectServiceCallerFunc
                    ?? (_deleteNodeObjectFromFilterObjectServiceCallerFunc = (labOrderId, nodeId) =>
                        RepositoryService
                            .GetRepository<INodeTreeRepository>()
                            .GetDeleteNodeObjectFromLabOrderServiceCallDefinition(labOrderId, nodeId));
            }
        }

        /// <inheritdoc />
        public Func<HiXObjectReference, string, IPager<IEnumerable<INode>>> GetSearchNodesForContextObjectServiceCallerFunc
        {
            get
            {
                // The search caller is wrapped with AsPager so results can be fetched page by page
                // instead of as one list.
                return _getSearchNodesForContextObjectServiceCallerFunc
                    ?? (_getSearchNodesForContextObjectServiceCallerFunc = (labOrderId, text) => RepositoryService
                        .GetRepository<INodeTreeRepository>()
                        .GetSearchNodesForLabOrderServiceCaller(labOrderId, text)
                        .AsPager());
            }
        }

        /// <summary>
        /// Gets the repository service
        /// </summary>
        protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// The field where the Get Node Contents Objects service caller func is stored into.
        /// </summary>
        public Func<HiXObjectReference, IServiceCaller<IEnumerable<IObjectModel>>> _getNodeContentObjectServiceCallerFunc;

        /// <summary>
        /// The field where the Get Top Nodes service caller func is stored into.
        /// </summary>
        public Func<HiXObjectReference, IServiceCaller<IEnumerable<ITopNode>>> _getTopNodesForFilterObjectServiceCallerFunc;

        /// <summary>
        /// The field where the Get Nodes per Node service caller func is stored into.
        /// </summary>
        public Func<HiXObjectReference, HiXObjectReference, IServiceCaller<IEnumerable<INode>>> _getNodesForNodeForForFilterObjectServiceCallerFunc;

        /// <summary>
        /// The field where the Add Node to context object service caller func is stored into.
        /// </summary>
        private Func<HiXObjectReference, HiXObjectReference, IServiceCaller<bool>> _addNodeObjectToFilterObjectServiceCallerFunc;

        /// <summary>
        /// The field where the Delete Node from context object service caller func is stored into.
        /// </summary>
        public Func<HiXObjectReference, HiXObjectReference, IServiceCaller<bool>> _deleteNodeObjectFromFilterObjectServiceCallerFunc;

        /// <summary>
        /// The field where the Get Search Nodes for context object service caller func is stored into.
        /// </summary>
        private Func<HiXObjectReference, string, IPager<IEnumerable<INode>>> _getSearchNodesForContextObjectServiceCallerFunc;
    }
}
