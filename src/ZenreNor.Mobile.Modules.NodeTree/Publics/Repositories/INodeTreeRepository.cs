using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Repositories
{
    /// <summary>
    /// The node tree's nodes and the calls that add them to and delete them from lab orders and function requests.
    /// </summary>
    public interface INodeTreeRepository : IRepository
    {
        /// <summary>
        /// Makes a node group of an exchange object.
        /// </summary>
        INodeGroup GetNodeGroupFromExchangeObject(ExchangeObject exchangeObject);

        /// <summary>
        /// Gets the top nodes for a lab order.
        /// </summary>
        IServiceCaller<IEnumerable<ITopNode>> GetTopNodesForLabOrderServiceCaller(HiXObjectReference labOrderId);

        /// <summary>
        /// Gets the nodes under a node for a lab order.
        /// </summary>
        IServiceCaller<IEnumerable<INode>> GetNodesForNodeForLabOrderServiceCaller(HiXObjectReference labOrderId, HiXObjectReference nodeId);

        /// <summary>
        /// Adds a node object to a lab order.
        /// </summary>
        IServiceCaller<bool> GetAddNodeObjectToLabOrderServiceCallDefinition(HiXObjectReference labOrderId, HiXObjectReference nodeObjectId);

        /// <summary>
        /// Deletes a node object from a lab order.
        /// </summary>
        IServiceCaller<bool> GetDeleteNodeObjectFromLabOrderServiceCallDefinition(HiXObjectReference labOrderId, HiXObjectReference nodeObjectId);

        /// <summary>
        /// Searches the nodes for a lab order.
        /// </summary>
        IServiceCaller<IEnumerable<INode>> GetSearchNodesForLabOrderServiceCaller(HiXObjectReference labOrderId, string text);

        /// <summary>
        /// Gets the top nodes for a function request.
        /// </summary>
        IServiceCaller<IEnumerable<ITopNode>> GetTopNodesForFunctionRequestServiceCaller(HiXObjectReference functionRequestId);

        /// <summary>
        /// Gets the nodes under a root node for a function request.
        /// </summary>
        IServiceCaller<IEnumerable<INode>> GetNodesForRootNodeForFunctionRequestServiceCaller(HiXObjectReference functionRequestId, HiXObjectReference rootNodeId);

        /// <summary>
        /// Adds a node object to a function request.
        /// </summary>
        IServiceCaller<bool> GetAddNodeObjectToFunctionRequestServiceCallDefinition(HiXObjectReference functionRequestId, HiXObjectReference nodeObjectId);

        /// <summary>
        /// Deletes a node object from a function request.
        /// </summary>
        IServiceCaller<bool> GetDeleteNodeObjectFromFunctionRequestServiceCallDefinition(HiXObjectReference functionRequestId, HiXObjectReference nodeObjectId);

        /// <summary>
        /// Searches the nodes for a function request.
        /// </summary>
        IServiceCaller<IEnumerable<INode>> GetSearchNodesForFunctionRequestServiceCaller(HiXObjectReference functionRequestId, string text);
    }
}
