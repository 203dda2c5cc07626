/*
 * Implements the node tree repository: each method checks or wraps its arguments and returns a
 * task, a node group or a service caller built from a call definition, leaving execution of that
 * caller to whoever receives it. Two families of methods, one keyed by lab order and one by
 * function request, mirror each other: top nodes, child nodes, add, delete and search. Node
 * content objects come from INodeTreeService, which is looked up through the service locator on
 * each request.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Repositories;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Services;
using ZenreNor.Mobile.Modules.NodeTree.Models;
using ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;
using DefaultDataProviders = ZenreNor.Mobile.Modules.NodeTree.Repositories.DefaultDataProviders;

namespace ZenreNor.Mobile.Modules.NodeTree.Repositories
{
	public class NodeTreeRepository : Repository, INodeTreeRepository
	{
		public Task<INodeContentObject> RetrieveNodeContentObjectAsync(IObjectModel currentContext, string objectType)
		{
			// Both checks throw ArgumentException, not ArgumentNullException, so callers catching
			// by type must catch the former; an empty objectType is rejected like a null one.
			if (currentContext == null)
			{
				throw new ArgumentException($"Parameter {nameof(currentContext)} is null");
			}

			if (string.IsNullOrEmpty(objectType))
			{
				throw new ArgumentException($"Parameter {nameof(objectType)} is null or empty");
			}

			// The service is resolved per call, so whichever implementation is registered at that
			// moment answers; its task is returned without awaiting.
			INodeTreeService nodeTreeService = ServiceLocator.Default.GetService<INodeTreeService>();
			return nodeTreeService.RetrieveNodeContentObjectAsync(currentContext, objectType);
		}

		public Task<DataProvider> RetrieveNodeAdditionDataProviderAsync(IServiceCaller<IEnumerable<IObjectModel>> availableNodesServiceCaller, Func<IObjectModel, string> getObjectTypeFunc = null)
		{
			if (availableNodesServiceCaller == null)
			{
				throw new ArgumentException($"Parameter {nameof(availableNodesServiceCaller)} is null or empty");
			}

			// The provider is built synchronously and wrapped in a completed task; a null
			// getObjectTypeFunc is handed on unchanged.
			return Task.FromResult(DefaultDataProviders.GetNodeAdditionDataProvider(availableNodesServiceCaller, getObjectTypeFunc));
		}

		/// <inheritdoc/>
		public INodeGroup GetNodeGroupFromExchangeObject(ExchangeObject exchangeObject)
		{
			// A new NodeGroup wraps the exchange object on each call; nothing is cached.
			return new NodeGroup(exchangeObject);
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<ITopNode>> GetTopNodesForLabOrderServiceCaller(HiXObjectReference labOrderId)
		{
			// Collection callers name both the interface and the concrete type, so results come
			// back as TopNode instances exposed as ITopNode.
			return Factory.CreateCollectionServiceCaller<ITopNode, TopNode>(new GetTopNodesForLabOrderServiceCallDefinition(labOrderId));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<INode>> GetNodesForNodeForLabOrderServiceCaller(HiXObjectReference labOrderId, HiXObjectReference nodeId)
		{
			return Factory.CreateCollectionServiceCaller<INode, Node>(new GetNodesForRootNodeForLabOrderServiceCallDefinition(labOrderId, nodeId));
		}

		/// <inheritdoc/>
		public IServiceCaller<bool> GetAddNodeObjectToLabOrderServiceCallDefinition(HiXObjectReference labOrderId, HiXObjectReference nodeObjectId)
		{
			// Only the two ids go into the definition; the bool result is produced when the
			// returned caller runs.
			return Factory.CreateServiceCaller(new AddNodeObjectToLabOrderServiceCallDefinition(labOrderId, nodeObjectId));
		}

		/// <inheritdoc/>
		public IServiceCaller<bool> GetDeleteNodeObjectFromLabOrderServiceCallDefinition(HiXObjectReference labOrderId, HiXObjectReference nodeObjectId)
		{
			return Factory.CreateServiceCaller(new DeleteNodeObjectFromLabOrderCallDefinition(labOrderId, nodeObjectId));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<INode>> GetSearchNodesForLabOrderServiceCaller(HiXObjectReference labOrderId, string text)
		{
			// The search text is passed to the definition as given; no null or empty check is done
			// here.
			return Factory.CreateCollectionServiceCaller<INode, Node>(new SearchNodesForLabOrderServiceServiceCallDefinition(labOrderId, text));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<ITopNode>> GetTopNodesForFunctionRequestServiceCaller(HiXObjectReference functionRequestId)
		{
			// The function request variants below follow the same pattern as the lab order ones,
			// differing only in the call definitions used.
			return Factory.CreateCollectionServiceCaller<ITopNode, TopNode>(new GetTopNodesForFunctionRequestServiceCallDefinition(functionRequestId));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<INode>> GetNodesForRootNodeForFunctionRequestServiceCaller(HiXObjectReference functionRequestId, HiXObjectReference rootNodeId)
		{
			return Factory.CreateCollectionServiceCaller<INode, Node>(new GetNodesForRootNodeForFunctionRequestServiceCallDefinition(functionRequestId, rootNodeId));
		}

		/// <inheritdoc/>
		public IServiceCaller<bool> GetAddNodeObjectToFunctionRequestServiceCallDefinition(HiXObjectReference functionRequestId, HiXObjectReference nodeObjectId)
		{
			return Factory.CreateServiceCaller(new AddNodeObjectToFunctionRequestServiceCallDefinition(functionRequestId, nodeObjectId));
		}

		/// <inheritdoc/>
		public IServiceCaller<bool> GetDeleteNodeObjectFromFunctionRequestServiceCallDefinition(HiXObjectReference functionRequestId, HiXObjectReference nodeObjectId)
		{
			return Factory.CreateServiceCaller(new DeleteNodeObjectFromFunctionRequestServiceCallDefinition(functionRequestId, nodeObjectId));
		}

		/// <inheritdoc/>
		public IServiceCaller<IEnumerable<INode>> GetSearchNodesForFunctionRequestServiceCaller(HiXObjectReference functionRequestId, string text)
		{
			return Factory.CreateCollectionServiceCaller<INode, Node>(new SearchNodesForFunctionRequestServiceServiceCallDefinition(functionRequestId, text));
		}
	}
}
