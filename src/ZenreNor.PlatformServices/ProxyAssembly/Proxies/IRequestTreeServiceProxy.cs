/*
 * Implements the request tree service contract as a proxy that does no work itself: each operation
 * describes the call as an ActionInfo and hands it to a work function supplied at construction.
 * The description carries the operation name, request and response action URIs, each argument with
 * its parameter name, declared type and value, and the return type. Each action URI is built from
 * the contract namespace, the interface name and the operation name. The result of the synchronous
 * work function is cast back to the operation's return type. Instances are created through
 * NewProxy, which NewProxyDelegate exposes as a factory delegate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.RequestTree.Contracts;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// The proxy keeps no per-call state; both delegates are readonly and set once in the
	/// constructor.
	/// </summary>
	public sealed class IRequestTreeServiceProxy : IRequestTreeService, IServiceProxy
	{
		/// <summary>
		/// Returns the NewProxy method group converted to the factory delegate type, so NewProxy's
		/// parameter list and return type must stay compatible with CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Forwards both work functions unchanged to the constructor and returns the new proxy
		/// typed as IServiceProxy.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
		{
			return new IRequestTreeServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Every operation in this class calls this with the ActionInfo it builds, and returns its
		/// result after a cast.
		/// </summary>
		private readonly Func<ActionInfo, Object> _workFunc;
		private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

		/// <summary>
		/// Both delegates are stored as given and are not checked here; a null workFunc fails with
		/// a NullReferenceException only when an operation invokes it.
		/// </summary>
		public IRequestTreeServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public ExchangeObject GetRequestTreeNode([HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId,ServiceViewOptions options)
		{
			// The request action is the ServiceContract namespace plus
			// "/IRequestTreeService/GetRequestTreeNode", and the response action appends
			// "Response". Parameter names and order mirror the interface signature, so keep these
			// strings in step with it. The final argument is null, the default of this reference
			// return type.
			ActionInfo actionInfo = new ActionInfo("GetRequestTreeNode", "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetRequestTreeNode","http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetRequestTreeNodeResponse",new []{new ActionParameterInfo("requestTreeNodeId", typeof(HiXObjectReference), requestTreeNodeId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options), },typeof(ExchangeObject), null);
			// A null result passes through the cast as null; any object that is not an
			// ExchangeObject throws InvalidCastException.
			return (ExchangeObject)_workFunc(actionInfo);
		}

		public ExchangeCollection GetTopNodesForFunctionRequest([HiXClassId("RONTGEN_RONTAANV")]
[HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId,ServiceQueryOptions queryOptions)
		{
			// Same layout as GetRequestTreeNode, for a function request reference and its query
			// options, with ExchangeCollection as the return type and null as the final argument.
			ActionInfo actionInfo = new ActionInfo("GetTopNodesForFunctionRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetTopNodesForFunctionRequest","http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetTopNodesForFunctionRequestResponse",new []{new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId), new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions), },typeof(ExchangeCollection), null);
			return (ExchangeCollection)_workFunc(actionInfo);
		}

		public ExchangeCollection GetTopNodesForLabOrder([HiXClassId("ORDERLAB_LABORDER")]
[HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,ServiceQueryOptions queryOptions)
		{
			// Lab order counterpart of GetTopNodesForFunctionRequest; only the operation name,
			// action URIs and first parameter name differ.
			ActionInfo actionInfo = new ActionInfo("GetTopNodesForLabOrder", "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetTopNodesForLabOrder","http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetTopNodesForLabOrderResponse",new []{new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions), },typeof(ExchangeCollection), null);
			return (ExchangeCollection)_workFunc(actionInfo);
		}

		public ExchangeCollection GetNodesForNodeForFunctionRequest([HiXClassId("RONTGEN_RONTAANV")]
[HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId,[HiXClassId("UNIBOOM_NODE")] HiXObjectReference nodeId,ServiceQueryOptions queryOptions)
		{
			// Three parameters, in contract order: the function request, the node whose linked
			// nodes are wanted, then the query options.
			ActionInfo actionInfo = new ActionInfo("GetNodesForNodeForFunctionRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetNodesForNodeForFunctionRequest","http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetNodesForNodeForFunctionRequestResponse",new []{new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId), new ActionParameterInfo("nodeId", typeof(HiXObjectReference), nodeId), new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions), },typeof(ExchangeCollection), null);
			return (ExchangeCollection)_workFunc(actionInfo);
		}

		public ExchangeCollection GetNodesForNodeForLabOrder([HiXClassId("ORDERLAB_LABORDER")]
[HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,[HiXClassId("UNIBOOM_NODE")] HiXObjectReference nodeId,ServiceQueryOptions queryOptions)
		{
			// Lab order counterpart of GetNodesForNodeForFunctionRequest, with the same
			// three-parameter order.
			ActionInfo actionInfo = new ActionInfo("GetNodesForNodeForLabOrder", "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetNodesForNodeForLabOrder","http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetNodesForNodeForLabOrderResponse",new []{new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("nodeId", typeof(HiXObjectReference), nodeId), new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions), },typeof(ExchangeCollection), null);
			return (ExchangeCollection)_workFunc(actionInfo);
		}

		public bool AddNodeObjectToFunctionRequest([HiXClassId("RONTGEN_RONTAANV")]
[HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId,[HiXClassId("UNIBOOM_NODEGROUP")]
[HiXClassId("RONTGEN_VERRCODE")] HiXObjectReference nodeObjectId)
		{
			// For a bool operation the final argument is false, the default of bool, where the
			// collection operations pass null.
			ActionInfo actionInfo = new ActionInfo("AddNodeObjectToFunctionRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/AddNodeObjectToFunctionRequest","http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/AddNodeObjectToFunctionRequestResponse",new []{new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId), new ActionParameterInfo("nodeObjectId", typeof(HiXObjectReference), nodeObjectId), },typeof(bool),false);
			// Unboxing to bool: a null result throws NullReferenceException, and a boxed value of
			// any other type throws InvalidCastException.
			return (bool)_workFunc(actionInfo);
		}

		public bool AddNodeObjectToLabOrder([HiXClassId("ORDERLAB_LABORDER")]
[HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,[HiXClassId("UNIBOOM_NODEGROUP")]
[HiXClassId("ORDERLAB_TESTCODE")] HiXObjectReference nodeObjectId)
		{
			// Mirrors AddNodeObjectToFunctionRequest for a lab order. The node object's attributes
			// name ORDERLAB_TESTCODE where the function request variant names RONTGEN_VERRCODE.
			ActionInfo actionInfo = new ActionInfo("AddNodeObjectToLabOrder", "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/AddNodeObjectToLabOrder","http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/AddNodeObjectToLabOrderResponse",new []{new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("nodeObjectId", typeof(HiXObjectReference), nodeObjectId), },typeof(bool),false);
			return (bool)_workFunc(actionInfo);
		}

		public bool DeleteNodeObjectFromFunctionRequest([HiXClassId("RONTGEN_RONTAANV")]
[HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId,[HiXClassId("UNIBOOM_NODEGROUP")]
[HiXClassId("RONTGEN_VERRCODE")] HiXObjectReference nodeObjectId)
		{
			// Delete counterpart of AddNodeObjectToFunctionRequest with identical parameters; only
			// the operation name and action URIs differ.
			ActionInfo actionInfo = new ActionInfo("DeleteNodeObjectFromFunctionRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/DeleteNodeObjectFromFunctionRequest","http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/DeleteNodeObjectFromFunctionRequestResponse",new []{new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId), new ActionParameterInfo("nodeObjectId", typeof(HiXObjectReference), nodeObjectId), },typeof(bool),false);
			return (bool)_workFunc(actionInfo);
		}

		public bool DeleteNodeObjectFromLabOrder([HiXClassId("ORDERLAB_LABORDER")]
[HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,[HiXClassId("UNIBOOM_NODEGROUP")]
[HiXClassId("ORDERLAB_TESTCODE")] HiXObjectReference nodeObjectId)
		{
			// Delete counterpart of AddNodeObjectToLabOrder, built the same way, with false as the
			// final argument.
			ActionInfo actionInfo = new ActionInfo("DeleteNodeObjectFromLabOrder", "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/DeleteNodeObjectFromLabOrder","http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/DeleteNodeObjectFromLabOrderResponse",new []{new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("nodeObjectId", typeof(HiXObjectReference), nodeObjectId), },typeof(bool),false);
			return (bool)_workFunc(actionInfo);
		}

		public ExchangeCollection SearchNodesForLabOrder([HiXClassId("ORDERLAB_LABORDER")]
[HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,string text,ServiceQueryOptions options)
		{
			// The search text goes in as a plain string parameter between the lab order and the
			// options. A null or empty text is forwarded unchanged, so the work function decides
			// how to handle it.
			ActionInfo actionInfo = new ActionInfo("SearchNodesForLabOrder", "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/SearchNodesForLabOrder","http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/SearchNodesForLabOrderResponse",new []{new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), },typeof(ExchangeCollection), null);
			return (ExchangeCollection)_workFunc(actionInfo);
		}

		public ExchangeCollection SearchNodesForFunctionRequest([HiXClassId("RONTGEN_RONTAANV")]
[HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId,string text,ServiceQueryOptions options)
		{
			// Function request counterpart of SearchNodesForLabOrder, with the same order: request
			// reference, text, options.
			ActionInfo actionInfo = new ActionInfo("SearchNodesForFunctionRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/SearchNodesForFunctionRequest","http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/SearchNodesForFunctionRequestResponse",new []{new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId), new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), },typeof(ExchangeCollection), null);
			// As in every collection-returning operation here, a null result passes through the
			// cast, and any other type throws InvalidCastException.
			return (ExchangeCollection)_workFunc(actionInfo);
		}

	}
}
