using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared;
namespace ZenreNor.PlatformServices.RequestTree.Contracts
{
	/// <summary>This interface describes the operations available on the service.</summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IRequestTreeService
	{
		/// <summary>Gets a request tree node by its internal object id.</summary>
		/// <param name="requestTreeNodeId">Unique ID of the request tree node.</param>
		/// <param name="options">Additional view options.</param>
		/// <returns>The request tree node.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("UNIBOOM_NODE")]
		ExchangeObject GetRequestTreeNode([HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId,ServiceViewOptions options);

		/// <summary>Gets the high level request tree nodes that contain the specified function request.</summary>
		/// <param name="functionRequestId">The function to find top level tree nodes for.</param>
		/// <param name="queryOptions">Additional view options</param>
		/// <returns>List of the top level request tree nodes for the specified function.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("UNIBOOM_NODE")]
		ExchangeCollection GetTopNodesForFunctionRequest([HiXClassId("RONTGEN_RONTAANV")]
[HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId,ServiceQueryOptions queryOptions);

		/// <summary>Gets the high level request tree nodes that contain the specified lab order.</summary>
		/// <param name="labOrderId">The lab order to get the top level tree nodes for.</param>
		/// <param name="queryOptions">Additional view options</param>
		/// <returns>All high level nodes containing the requested lab order.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("UNIBOOM_NODE")]
		ExchangeCollection GetTopNodesForLabOrder([HiXClassId("ORDERLAB_LABORDER")]
[HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,ServiceQueryOptions queryOptions);

		/// <summary>Gets child nodes of a certain node in a function request.</summary>
		/// <param name="functionRequestId">The function request to operate on.</param>
		/// <param name="nodeId">The node to use as the base of the operation.</param>
		/// <param name="queryOptions">Additional view options.</param>
		/// <returns>Nodes (optional) linked from the specified node in the given function request</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("UNIBOOM_NODE")]
		ExchangeCollection GetNodesForNodeForFunctionRequest([HiXClassId("RONTGEN_RONTAANV")]
[HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId,[HiXClassId("UNIBOOM_NODE")] HiXObjectReference nodeId,ServiceQueryOptions queryOptions);

		/// <summary>Gets child nodes of the specified node in the given lab order.</summary>
		/// <param name="labOrderId">The lab order to operate on.</param>
		/// <param name="nodeId">The lab order node to use as the base of the operation.</param>
		/// <param name="queryOptions">Additional query options.</param>
		/// <returns>All nodes linked from the specified node in the given lab order</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("UNIBOOM_NODE")]
		ExchangeCollection GetNodesForNodeForLabOrder([HiXClassId("ORDERLAB_LABORDER")]
[HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,[HiXClassId("UNIBOOM_NODE")] HiXObjectReference nodeId,ServiceQueryOptions queryOptions);

		/// <summary>Adds the specified node object to the function request.</summary>
		/// <param name="functionRequestId">The function to operate on</param>
		/// <param name="nodeObjectId">The node object to add to the function</param>
		/// <returns>True if the node object was added</returns>
		[OperationContract]
		[HiXPatientRequired]
		bool AddNodeObjectToFunctionRequest([HiXClassId("RONTGEN_RONTAANV")]
[HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId,[HiXClassId("UNIBOOM_NODEGROUP")]
[HiXClassId("RONTGEN_VERRCODE")] HiXObjectReference nodeObjectId);

		/// <summary>Adds the specified node object to the lab order.</summary>
		/// <param name="labOrderId">The lab order to operate on.</param>
		/// <param name="nodeObjectId">The node object to add to the lab order.</param>
		/// <returns>True if the node object was added.</returns>
		[OperationContract]
		[HiXPatientRequired]
		bool AddNodeObjectToLabOrder([HiXClassId("ORDERLAB_LABORDER")]
[HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,[HiXClassId("UNIBOOM_NODEGROUP")]
[HiXClassId("ORDERLAB_TESTCODE")] HiXObjectReference nodeObjectId);

		/// <summary>Deletes the specified node object from the function.</summary>
		/// <param name="functionRequestId">The function to operate on.</param>
		/// <param name="nodeObjectId">The node object to remove.</param>
		/// <returns>True if the node object was removed.</returns>
		[OperationContract]
		[HiXPatientRequired]
		bool DeleteNodeObjectFromFunctionRequest([HiXClassId("RONTGEN_RONTAANV")]
[HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId,[HiXClassId("UNIBOOM_NODEGROUP")]
[HiXClassId("RONTGEN_VERRCODE")] HiXObjectReference nodeObjectId);

		/// <summary>Deletes the specified node object from the lab order.</summary>
		/// <param name="labOrderId">The lab order to operate on.</param>
		/// <param name="nodeObjectId">The node to remove.</param>
		/// <returns>True if the node object was removed.</returns>
		[OperationContract]
		[HiXPatientRequired]
		bool DeleteNodeObjectFromLabOrder([HiXClassId("ORDERLAB_LABORDER")]
[HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,[HiXClassId("UNIBOOM_NODEGROUP")]
[HiXClassId("ORDERLAB_TESTCODE")] HiXObjectReference nodeObjectId);

		/// <summary>Searches for specific nodes by name in the specified lab order.</summary>
		/// <param name="labOrderId">The lab order to search in.</param>
		/// <param name="text">The (partial) text to search for.</param>
		/// <param name="options">Additional query options</param>
		/// <returns>All matching nodes and their parent nodes</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("UNIBOOM_NODE")]
		ExchangeCollection SearchNodesForLabOrder([HiXClassId("ORDERLAB_LABORDER")]
[HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,string text,ServiceQueryOptions options);

		/// <summary>Searches for specific nodes by name in the specified function request.</summary>
		/// <param name="functionRequestId">The function to search in</param>
		/// <param name="text">The (partial) text to search for</param>
		/// <param name="options">Additional query options.</param>
		/// <returns>Matching nodes and their parent nodes in the specified function request.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("UNIBOOM_NODE")]
		ExchangeCollection SearchNodesForFunctionRequest([HiXClassId("RONTGEN_RONTAANV")]
[HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId,string text,ServiceQueryOptions options);

	}
}
