/*
 * Implements the async request-tree contract as a pass-through proxy. Each contract method does no
 * work of its own: it packs a description of the call into an ActionInfo, awaits the async work
 * delegate given at construction, and casts the returned object to the method's result type. The
 * description holds the method name, the request and response action URIs, each argument with its
 * declared type, the result type and a default value. NewProxyDelegate exposes NewProxy as a
 * CreateServiceProxyDelegate, so a caller can build instances without naming this type. The two
 * delegates are the only state; they are set once in the constructor and never changed.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

// This code has been auto generated. Edits in this file will be lost in future code generations.

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IRequestTreeServiceAsyncProxy : RequestTree.Contracts.IRequestTreeServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object>? _workFunc;
        /// <summary>
        /// Every contract method below awaits this delegate. Its type allows null, but each method
        /// dereferences it with the null-forgiving operator, so a proxy built without it throws
        /// NullReferenceException on the first contract call.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>>? _workAsyncFunc;
        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate. The
        /// delegate's shape therefore matches NewProxy's, and each invocation of it yields a new
        /// proxy.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

        /// <summary>
        /// Builds a fresh proxy on every call, with no caching, so two calls with the same
        /// delegates give two distinct instances.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object>? workFunc, Func<ActionInfo, Task<object>>? workAsyncFunc) =>
            new IRequestTreeServiceAsyncProxy(workFunc, workAsyncFunc);

        /// <summary>
        /// Stores both delegates as given, without null checks; a missing delegate only shows up
        /// when a method tries to use it.
        /// </summary>
        public IRequestTreeServiceAsyncProxy(Func<ActionInfo, object>? workFunc, Func<ActionInfo, Task<object>>? workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The first ActionInfo argument is the C# method name with its Async suffix, while both
        /// URIs use the contract operation name without it, for example GetRequestTreeNode and
        /// GetRequestTreeNodeResponse. Each ActionParameterInfo repeats the parameter's own name,
        /// declared type and value, in signature order. The trailing null is the default value for
        /// the reference-typed result.
        /// </summary>
        public async Task<ExchangeObject?> GetRequestTreeNodeAsync([HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId, ServiceViewOptions options)
        {
            var bi = new ActionInfo("GetRequestTreeNodeAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetRequestTreeNode",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetRequestTreeNodeResponse",
                    new ActionParameterInfo[] { new ActionParameterInfo("requestTreeNodeId", typeof(HiXObjectReference), requestTreeNodeId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
                    }, typeof(ExchangeObject), null);
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context. The cast passes a null result straight through, but it
            // throws InvalidCastException if the delegate returns an object that is not an
            // ExchangeObject.
            return (ExchangeObject?)await _workAsyncFunc!(bi).ConfigureAwait(false);
        }
        /// <summary>
        /// The HiXClassId attributes are metadata on the parameter, here two class ids for one
        /// reference. This method never reads them, and they are not copied into the ActionInfo.
        /// </summary>
        public async Task<ExchangeCollection?> GetTopNodesForFunctionRequestAsync([HiXClassId("RONTGEN_RONTAANV"), HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId, ServiceQueryOptions queryOptions)
        {
            var bi = new ActionInfo("GetTopNodesForFunctionRequestAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetTopNodesForFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetTopNodesForFunctionRequestResponse",
                    new ActionParameterInfo[] { new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId),
                    new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions),
                    }, typeof(ExchangeCollection), null);
            // Same await-and-cast pattern: a null result comes back as null, and any
            // non-ExchangeCollection object throws InvalidCastException.
            return (ExchangeCollection?)await _workAsyncFunc!(bi).ConfigureAwait(false);
        }
        public async Task<ExchangeCollection?> GetTopNodesForLabOrderAsync([HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId, ServiceQueryOptions queryOptions)
        {
            var bi = new ActionInfo("GetTopNodesForLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetTopNodesForLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetTopNodesForLabOrderResponse",
                    new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId),
                    new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions),
                    }, typeof(ExchangeCollection), null);
            return (ExchangeCollection?)await _workAsyncFunc!(bi).ConfigureAwait(false);
        }
        /// <summary>
        /// Three arguments go into the array in the order the signature declares them, and the two
        /// references carry their parameter names to tell them apart. Both are typed
        /// HiXObjectReference, so swapping the entries would send each value under the other's
        /// name.
        /// </summary>
        public async Task<ExchangeCollection?> GetNodesForNodeForFunctionRequestAsync([HiXClassId("RONTGEN_RONTAANV"), HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId, [HiXClassId("UNIBOOM_NODE")] HiXObjectReference nodeId, ServiceQueryOptions queryOptions)
        {
            var bi = new ActionInfo("GetNodesForNodeForFunctionRequestAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetNodesForNodeForFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetNodesForNodeForFunctionRequestResponse",
                    new ActionParameterInfo[] { new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId),
                    new ActionParameterInfo("nodeId", typeof(HiXObjectReference), nodeId),
                    new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions),
                    }, typeof(ExchangeCollection), null);
            return (ExchangeCollection?)await _workAsyncFunc!(bi).ConfigureAwait(false);
        }
        public async Task<ExchangeCollection?> GetNodesForNodeForLabOrderAsync([HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId, [HiXClassId("UNIBOOM_NODE")] HiXObjectReference nodeId, ServiceQueryOptions queryOptions)
        {
            var bi = new ActionInfo("GetNodesForNodeForLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetNodesForNodeForLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/GetNodesForNodeForLabOrderResponse",
                    new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId),
                    new ActionParameterInfo("nodeId", typeof(HiXObjectReference), nodeId),
                    new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions),
                    }, typeof(ExchangeCollection), null);
            return (ExchangeCollection?)await _workAsyncFunc!(bi).ConfigureAwait(false);
        }
        /// <summary>
        /// The result type is bool, so the default passed to ActionInfo is false rather than null.
        /// The URIs again drop the Async suffix, ending in AddNodeObjectToFunctionRequest and
        /// AddNodeObjectToFunctionRequestResponse.
        /// </summary>
        public async Task<bool> AddNodeObjectToFunctionRequestAsync([HiXClassId("RONTGEN_RONTAANV"), HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId, [HiXClassId("UNIBOOM_NODEGROUP"), HiXClassId("RONTGEN_VERRCODE")] HiXObjectReference nodeObjectId)
        {
            var bi = new ActionInfo("AddNodeObjectToFunctionRequestAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/AddNodeObjectToFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/AddNodeObjectToFunctionRequestResponse",
                    new ActionParameterInfo[] { new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId),
                    new ActionParameterInfo("nodeObjectId", typeof(HiXObjectReference), nodeObjectId),
                    }, typeof(bool), false);
            // The cast unboxes the object to bool. Unlike the nullable reference casts above, a
            // null result from the delegate throws NullReferenceException here, and a boxed value
            // of any other type throws InvalidCastException.
            return (bool)await _workAsyncFunc!(bi).ConfigureAwait(false);
        }
        /// <summary>
        /// Mirrors AddNodeObjectToFunctionRequestAsync. Only the operation name, the first
        /// parameter's name and the class ids on the references differ; the bool result and false
        /// default are the same.
        /// </summary>
        public async Task<bool> AddNodeObjectToLabOrderAsync([HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId, [HiXClassId("UNIBOOM_NODEGROUP"), HiXClassId("ORDERLAB_TESTCODE")] HiXObjectReference nodeObjectId)
        {
            var bi = new ActionInfo("AddNodeObjectToLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/AddNodeObjectToLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/AddNodeObjectToLabOrderResponse",
                    new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId),
                    new ActionParameterInfo("nodeObjectId", typeof(HiXObjectReference), nodeObjectId),
                    }, typeof(bool), false);
            return (bool)await _workAsyncFunc!(bi).ConfigureAwait(false);
        }
        /// <summary>
        /// Built the same way as the add operations: two references, a bool result type and a false
        /// default.
        /// </summary>
        public async Task<bool> DeleteNodeObjectFromFunctionRequestAsync([HiXClassId("RONTGEN_RONTAANV"), HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId, [HiXClassId("UNIBOOM_NODEGROUP"), HiXClassId("RONTGEN_VERRCODE")] HiXObjectReference nodeObjectId)
        {
            var bi = new ActionInfo("DeleteNodeObjectFromFunctionRequestAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/DeleteNodeObjectFromFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/DeleteNodeObjectFromFunctionRequestResponse",
                    new ActionParameterInfo[] { new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId),
                    new ActionParameterInfo("nodeObjectId", typeof(HiXObjectReference), nodeObjectId),
                    }, typeof(bool), false);
            // Unboxes to bool as in the add methods, so a null result throws
            // NullReferenceException rather than reading as false.
            return (bool)await _workAsyncFunc!(bi).ConfigureAwait(false);
        }
        public async Task<bool> DeleteNodeObjectFromLabOrderAsync([HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId, [HiXClassId("UNIBOOM_NODEGROUP"), HiXClassId("ORDERLAB_TESTCODE")] HiXObjectReference nodeObjectId)
        {
            var bi = new ActionInfo("DeleteNodeObjectFromLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/DeleteNodeObjectFromLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/DeleteNodeObjectFromLabOrderResponse",
                    new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId),
                    new ActionParameterInfo("nodeObjectId", typeof(HiXObjectReference), nodeObjectId),
                    }, typeof(bool), false);
            return (bool)await _workAsyncFunc!(bi).ConfigureAwait(false);
        }
        /// <summary>
        /// The text argument's declared type is given explicitly as typeof(string), so its entry
        /// carries a type even when the value is null. The options argument is recorded under the
        /// name options, as the signature names it.
        /// </summary>
        public async Task<ExchangeCollection?> SearchNodesForLabOrderAsync([HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId, string text, ServiceQueryOptions options)
        {
            var bi = new ActionInfo("SearchNodesForLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/SearchNodesForLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/SearchNodesForLabOrderResponse",
                    new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId),
                    new ActionParameterInfo("text", typeof(string), text),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                    }, typeof(ExchangeCollection), null);
            // A null collection from the delegate is passed through unchanged to the caller.
            return (ExchangeCollection?)await _workAsyncFunc!(bi).ConfigureAwait(false);
        }
        /// <summary>
        /// Mirrors SearchNodesForLabOrderAsync for function requests. The parameter names recorded
        /// in ActionParameterInfo follow this method's own signature, functionRequestId, text and
        /// options, rather than queryOptions.
        /// </summary>
        public async Task<ExchangeCollection?> SearchNodesForFunctionRequestAsync([HiXClassId("RONTGEN_RONTAANV"), HiXClassId("RONTGEN_ROAANV_DFT")] HiXObjectReference functionRequestId, string text, ServiceQueryOptions options)
        {
            var bi = new ActionInfo("SearchNodesForFunctionRequestAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/SearchNodesForFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRequestTreeService/SearchNodesForFunctionRequestResponse",
                    new ActionParameterInfo[] { new ActionParameterInfo("functionRequestId", typeof(HiXObjectReference), functionRequestId),
                    new ActionParameterInfo("text", typeof(string), text),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                    }, typeof(ExchangeCollection), null);
            // Same cast as the other collection methods: null passes through, and any other
            // non-collection object throws InvalidCastException.
            return (ExchangeCollection?)await _workAsyncFunc!(bi).ConfigureAwait(false);
        }
    }
}
