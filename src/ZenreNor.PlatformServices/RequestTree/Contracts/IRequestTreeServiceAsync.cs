/*
 * Declares an asynchronous service contract for browsing and changing a request tree against
 * either a function request or a lab order. The operations come in pairs, one per order kind:
 * fetch the top nodes, fetch the child nodes of a node, search nodes by text, and add or delete a
 * node object. Each object reference parameter and each node-returning result is annotated with
 * the class ids it may carry, taken from RequestTreeContractConstants. Every operation is marked
 * HiXPatientRequired.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.RequestTree.Contracts
{
	/// <summary>
	/// The contract is published under the name IRequestTreeService rather than the interface name,
	/// so each operation's contract Name has no Async suffix.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IRequestTreeService")]
	public interface IRequestTreeServiceAsync
	{
		/// <summary>
		/// Returns one node, looked up by its reference; the ServiceViewOptions argument is passed
		/// along with that reference.
		/// </summary>
		[OperationContract(Name = "GetRequestTreeNode"), HiXPatientRequired]
		[return: HiXClassId(RequestTreeContractConstants.RequestTreeNode.ClassId)]
		Task<ExchangeObject> GetRequestTreeNodeAsync(
			[HiXClassId(RequestTreeContractConstants.RequestTreeNode.ClassId)] HiXObjectReference requestTreeNodeId,
			ServiceViewOptions options);

		/// <summary>
		/// Each order reference here accepts two class ids, the function request's ClassId and its
		/// DraftClassId, so a draft order can be browsed as well as a saved one.
		/// </summary>
		[OperationContract(Name = "GetTopNodesForFunctionRequest"), HiXPatientRequired]
		[return: HiXClassId(RequestTreeContractConstants.RequestTreeNode.ClassId)]
		Task<ExchangeCollection> GetTopNodesForFunctionRequestAsync(
			[HiXClassId(RequestTreeContractConstants.FunctionRequest.ClassId), HiXClassId(RequestTreeContractConstants.FunctionRequest.DraftClassId)] HiXObjectReference functionRequestId,
			ServiceQueryOptions queryOptions);

		[OperationContract(Name = "GetTopNodesForLabOrder"), HiXPatientRequired]
		[return: HiXClassId(RequestTreeContractConstants.RequestTreeNode.ClassId)]
		Task<ExchangeCollection> GetTopNodesForLabOrderAsync(
			[HiXClassId(RequestTreeContractConstants.LabOrder.ClassId), HiXClassId(RequestTreeContractConstants.LabOrder.DraftClassId)] HiXObjectReference labOrderId,
			ServiceQueryOptions queryOptions);

		/// <summary>
		/// Takes two references: the order that scopes the tree, and the node whose children are
		/// returned as nodes of the same class.
		/// </summary>
		[OperationContract(Name = "GetNodesForNodeForFunctionRequest"), HiXPatientRequired]
		[return: HiXClassId(RequestTreeContractConstants.RequestTreeNode.ClassId)]
		Task<ExchangeCollection> GetNodesForNodeForFunctionRequestAsync(
			[HiXClassId(RequestTreeContractConstants.FunctionRequest.ClassId), HiXClassId(RequestTreeContractConstants.FunctionRequest.DraftClassId)] HiXObjectReference functionRequestId,
			[HiXClassId(RequestTreeContractConstants.RequestTreeNode.ClassId)] HiXObjectReference nodeId,
			ServiceQueryOptions queryOptions);

		/// <summary>
		/// Mirrors the function request version above, with the lab order's final and draft class
		/// ids in place of the function request's.
		/// </summary>
		[OperationContract(Name = "GetNodesForNodeForLabOrder"), HiXPatientRequired]
		[return: HiXClassId(RequestTreeContractConstants.RequestTreeNode.ClassId)]
		Task<ExchangeCollection> GetNodesForNodeForLabOrderAsync(
			[HiXClassId(RequestTreeContractConstants.LabOrder.ClassId), HiXClassId(RequestTreeContractConstants.LabOrder.DraftClassId)] HiXObjectReference labOrderId,
			[HiXClassId(RequestTreeContractConstants.RequestTreeNode.ClassId)] HiXObjectReference nodeId,
			ServiceQueryOptions queryOptions);

		/// <summary>
		/// The node object may be either a node group or a single item of the order's own kind. For
		/// a function request that item is a radiology procedure; the lab order version below takes
		/// a lab order test code instead. The result is a bool, and unlike the read operations the
		/// return value carries no class id annotation.
		/// </summary>
		[OperationContract(Name = "AddNodeObjectToFunctionRequest"), HiXPatientRequired]
		Task<bool> AddNodeObjectToFunctionRequestAsync(
			[HiXClassId(RequestTreeContractConstants.FunctionRequest.ClassId), HiXClassId(RequestTreeContractConstants.FunctionRequest.DraftClassId)] HiXObjectReference functionRequestId,
			[HiXClassId(RequestTreeContractConstants.RequestTreeNodeGroup.ClassId), HiXClassId(RequestTreeContractConstants.RadiologyProcedure.ClassId)] HiXObjectReference nodeObjectId);

		[OperationContract(Name = "AddNodeObjectToLabOrder"), HiXPatientRequired]
		Task<bool> AddNodeObjectToLabOrderAsync(
			[HiXClassId(RequestTreeContractConstants.LabOrder.ClassId), HiXClassId(RequestTreeContractConstants.LabOrder.DraftClassId)] HiXObjectReference labOrderId,
			[HiXClassId(RequestTreeContractConstants.RequestTreeNodeGroup.ClassId), HiXClassId(RequestTreeContractConstants.LabOrderTestcode.ClassId)] HiXObjectReference nodeObjectId);

		/// <summary>
		/// Takes the same pair of references as AddNodeObjectToFunctionRequestAsync, so the same
		/// node object reference can be passed to add and then to delete.
		/// </summary>
		[OperationContract(Name = "DeleteNodeObjectFromFunctionRequest"), HiXPatientRequired]
		Task<bool> DeleteNodeObjectFromFunctionRequestAsync(
			[HiXClassId(RequestTreeContractConstants.FunctionRequest.ClassId), HiXClassId(RequestTreeContractConstants.FunctionRequest.DraftClassId)] HiXObjectReference functionRequestId,
			[HiXClassId(RequestTreeContractConstants.RequestTreeNodeGroup.ClassId), HiXClassId(RequestTreeContractConstants.RadiologyProcedure.ClassId)] HiXObjectReference nodeObjectId);

		[OperationContract(Name = "DeleteNodeObjectFromLabOrder"), HiXPatientRequired]
		Task<bool> DeleteNodeObjectFromLabOrderAsync(
			[HiXClassId(RequestTreeContractConstants.LabOrder.ClassId), HiXClassId(RequestTreeContractConstants.LabOrder.DraftClassId)] HiXObjectReference labOrderId,
			[HiXClassId(RequestTreeContractConstants.RequestTreeNodeGroup.ClassId), HiXClassId(RequestTreeContractConstants.LabOrderTestcode.ClassId)] HiXObjectReference nodeObjectId);

		/// <summary>
		/// Takes a free text string along with the order, and returns matching nodes as a
		/// collection shaped by the query options.
		/// </summary>
		[OperationContract(Name = "SearchNodesForLabOrder"), HiXPatientRequired]
		[return: HiXClassId(RequestTreeContractConstants.RequestTreeNode.ClassId)]
		Task<ExchangeCollection> SearchNodesForLabOrderAsync(
			[HiXClassId(RequestTreeContractConstants.LabOrder.ClassId), HiXClassId(RequestTreeContractConstants.LabOrder.DraftClassId)] HiXObjectReference labOrderId,
			string text,
			ServiceQueryOptions options);

		[OperationContract(Name = "SearchNodesForFunctionRequest"), HiXPatientRequired]
		[return: HiXClassId(RequestTreeContractConstants.RequestTreeNode.ClassId)]
		Task<ExchangeCollection> SearchNodesForFunctionRequestAsync(
			[HiXClassId(RequestTreeContractConstants.FunctionRequest.ClassId), HiXClassId(RequestTreeContractConstants.FunctionRequest.DraftClassId)] HiXObjectReference functionRequestId,
			string text,
			ServiceQueryOptions options);
	}
}
