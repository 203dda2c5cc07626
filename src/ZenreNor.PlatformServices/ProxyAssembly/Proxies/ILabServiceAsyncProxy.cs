/*
 * Adapts the lab service's asynchronous interface to a single dispatch function. Each interface
 * method packs its C# name, its request and response action identifiers, its arguments and its
 * expected result type into an ActionInfo. It passes that ActionInfo to the asynchronous function
 * supplied at construction, then casts the awaited object back to the method's declared return
 * type. Proxies are created through the constructor or through the static NewProxy factory, which
 * NewProxyDelegate hands out as a delegate. The two functions given at construction are the only
 * state; they are read-only, no method keeps data between calls, and calls need no particular
 * order.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies {
    using ZenreNor.PlatformServices.Lab.Contracts;
    using ZenreNor.PlatformServices.Lab.Contracts.Data;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// This class implements a proxy of Contracts.ILabServiceAsync.
    /// </summary>
    /// <remarks>
    /// Auto generated
    /// </remarks>
    public sealed class ILabServiceAsyncProxy : global::ZenreNor.PlatformServices.Lab.Contracts.ILabServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy {
        #region Helper methods
        /// <summary>
        /// Returns the delegate with which new proxy objects can be created.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() {
            // Converts the NewProxy method group to CreateServiceProxyDelegate, so code that holds
            // only the delegate can create proxies without naming this class. The conversion
            // compiles only while NewProxy's parameter list and return type fit that delegate's
            // signature. Changing NewProxy's parameters therefore breaks this line first.
            return NewProxy;
        }
        
        /// <summary>
        /// Creates a new proxy object using the specified parameters
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            // Returns the new proxy typed as IServiceProxy. Both functions are stored exactly as
            // given, with no null check, so a null argument is not noticed here. It surfaces only
            // when an operation later invokes the function.
            return new ILabServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        #endregion
        
        /// <summary>
        /// Synchronous counterpart of the dispatch function: it takes an ActionInfo and returns the
        /// result object directly rather than a Task. It is set once in the constructor and cannot
        /// be replaced afterwards.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        
        /// <summary>
        /// Dispatch function that every operation in this class awaits. It receives the fully built
        /// ActionInfo and must complete with null or with an object whose runtime type fits that
        /// ActionInfo's result type. Each caller casts the result, and a mismatched type throws
        /// InvalidCastException at the cast.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <remarks>
        /// Creates a new instance of the ILabServiceAsyncProxy class.
        /// The proxy implements the Contracts.ILabServiceAsync interface by wrapping
        /// the incoming calls in ActionInfo objects.
        /// After that, the reference to workAsyncFunc is called to do the actual processing,
        /// and the resulting object gets cast to the expected return type.
        /// </remarks>
        public ILabServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc) {
            // Both references are stored without validation. Because the fields are readonly, one
            // proxy stays bound to one pair of functions for its whole life; pointing calls at a
            // different backend needs a new proxy.
            this._workFunc = workFunc;
            // If this reference is null, each operation throws NullReferenceException when it
            // invokes it. Because the operations are async methods, that exception is captured in
            // the returned Task rather than thrown at the call site.
            this._workAsyncFunc = workAsyncFunc;
        }
        
        /// <summary>
        /// Calls the service operation GetCumulativeLabReport.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Lab.Contracts.Data.LabDataModel> GetCumulativeLabReportAsync([HiXParameter(AllowNull=false)] ZenreNor.PlatformServices.Lab.Contracts.Data.LabDataModelSettings settings) {
            // ActionInfo takes, in order: the C# method name with its Async suffix, the request
            // action identifier, the response action identifier (the request identifier plus
            // Response), the argument entries, the expected result type, and a final null. Both
            // identifiers name the operation without the Async suffix. Renaming the C# method
            // leaves all three strings as they are, so each must be edited by hand. The settings
            // parameter is marked AllowNull=false, but nothing here checks it; a null value is
            // packed like any other.
            var action = new ActionInfo(
                    "GetCumulativeLabReportAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetCumulativeLabReport",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetCumulativeLabReportResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("settings", typeof(ZenreNor.PlatformServices.Lab.Contracts.Data.LabDataModelSettings), settings),
                    },
                    typeof(ZenreNor.PlatformServices.Lab.Contracts.Data.LabDataModel),
                    null);
            // ConfigureAwait(false) lets the cast and return run on whatever thread completes the
            // dispatch task, instead of posting back to the caller's synchronization context. This
            // avoids a deadlock when a caller on such a context blocks on the returned Task. A
            // null result casts to null; a result that is not a LabDataModel throws
            // InvalidCastException.
            return (ZenreNor.PlatformServices.Lab.Contracts.Data.LabDataModel)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetPatientRequests.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetPatientRequestsAsync([HiXClassId("LAB_BRON")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference sourceId, [HiXClassId("LAB_SJABLO")] [HiXParameter(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateId, [HiXParameter(AllowNull=false)] System.DateTime startDate, [HiXParameter(AllowNull=false)] System.DateTime endDate, [HiXParameter(AllowNull=false)] System.Int32 delay, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Packs six arguments in declaration order. Each ActionParameterInfo repeats the
            // parameter's name as a string plus its declared type, so a renamed parameter must be
            // renamed in its string too. Value-type arguments are boxed. For example, delay = 0
            // becomes a boxed Int32 0, and the two dates become boxed DateTime values, while the
            // typeof entries still record the declared types. templateId is marked as allowed to
            // be null and the dates and delay as not; the proxy enforces neither marking.
            var action = new ActionInfo(
                    "GetPatientRequestsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetPatientRequests",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetPatientRequestsResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("sourceId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), sourceId),
                        new ActionParameterInfo("templateId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateId),
                        new ActionParameterInfo("startDate", typeof(System.DateTime), startDate),
                        new ActionParameterInfo("endDate", typeof(System.DateTime), endDate),
                        new ActionParameterInfo("delay", typeof(System.Int32), delay),
                        new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // The awaited object must be an ExchangeCollection or null. This is the same type
            // passed to ActionInfo above, so changing the return type means editing the signature,
            // the typeof argument and this cast together.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetLabRequest.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetLabRequestAsync([HiXClassId("LAB_L_AANVRG")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference id, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Sends the id together with ServiceViewOptions. GetLabRequestByIdAsync returns the
            // same ExchangeObject type but takes ServiceQueryOptions. The typeof in each options
            // entry records which options type was sent, so the two entries are not
            // interchangeable.
            var action = new ActionInfo(
                    "GetLabRequestAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabRequestResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("id", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), id),
                        new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // A fault or cancellation of the dispatch task is rethrown by this await and reaches
            // the caller unchanged. The proxy adds no retry, wrapping or logging of its own.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetLabRequestById.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetLabRequestByIdAsync([HiXClassId("LAB_L_AANVRG")] [HiXClassId("LAB_L_AANVRG2")] [HiXClassId("LAB_L_AANVRG3")] [HiXClassId("LAB_L_AANVRG4")] [HiXClassId("LAB_L_AANVRG5")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference id, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // The id carries five class-id attributes where GetLabRequestAsync carries one. These
            // are attribute metadata only: this method forwards id the same way whichever class it
            // refers to. The options entry is typed ServiceQueryOptions to match the signature.
            var action = new ActionInfo(
                    "GetLabRequestByIdAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabRequestById",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabRequestByIdResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("id", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), id),
                        new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Same cast rule as the other single-object operations: an ExchangeObject or a subtype
            // passes, null passes, and anything else throws InvalidCastException.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetLabResult.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetLabResultAsync([HiXClassId("LAB_HUIDIGE_UITSLAG")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference id, ZenreNor.PlatformServices.Lab.Contracts.Data.LabResultObjectSettings labDataModelSettings, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Builds three entries in the order id, labDataModelSettings, options. The second
            // entry's name string is labDataModelSettings although its declared type is
            // LabResultObjectSettings. The string copies the C# parameter name, not the type name,
            // so it follows any rename of the parameter and not a change of type.
            var action = new ActionInfo(
                    "GetLabResultAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabResult",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabResultResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("id", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), id),
                        new ActionParameterInfo("labDataModelSettings", typeof(ZenreNor.PlatformServices.Lab.Contracts.Data.LabResultObjectSettings), labDataModelSettings),
                        new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // On success the awaited object is narrowed to ExchangeObject. If the dispatch task
            // faulted, the await rethrows instead and the cast never runs.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetLatestLabResults.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetLatestLabResultsAsync(ZenreNor.PlatformServices.Lab.Contracts.Data.LabResultObjectSettings settings, System.Int32 days, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Worked example: GetLatestLabResultsAsync(settings, 7, options) yields three entries.
            // They are settings typed LabResultObjectSettings, days holding a boxed 7 typed Int32,
            // and options typed ServiceQueryOptions. No range check is made on days, so zero or a
            // negative count reaches the dispatch function as given.
            var action = new ActionInfo(
                    "GetLatestLabResultsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLatestLabResults",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLatestLabResultsResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("settings", typeof(ZenreNor.PlatformServices.Lab.Contracts.Data.LabResultObjectSettings), settings),
                        new ActionParameterInfo("days", typeof(System.Int32), days),
                        new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Cast to ExchangeCollection. None of this method's parameters carries a class-id or
            // AllowNull attribute, unlike most operations in this class.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetRequestTreeRootNodesForLabDefinition.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetRequestTreeRootNodesForLabDefinitionAsync([HiXClassId("ORDERLAB_AANVRDEF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labDefinitionId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Root-level request tree query for one lab definition. The class-id attribute on
            // labDefinitionId is the same one used on the definition parameter of every tree,
            // microbiology, add-order and dummy-lookup operation here. A definition reference
            // therefore looks alike across all of them.
            var action = new ActionInfo(
                    "GetRequestTreeRootNodesForLabDefinitionAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetRequestTreeRootNodesForLabDefinition",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetRequestTreeRootNodesForLabDefinitionResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labDefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labDefinitionId),
                        new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Cast to ExchangeCollection. A null result reaches the caller as null; the proxy does
            // not substitute an empty collection.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetRequestTreeSubNodesFromRootNodeForLabDefinition.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetRequestTreeSubNodesFromRootNodeForLabDefinitionAsync([HiXClassId("ORDERLAB_AANVRDEF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labDefinitionId, [HiXClassId("UNIBOOM_NODE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference requestTreeNodeId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Sub-node form of the previous operation: the same labDefinitionId plus a
            // requestTreeNodeId with its own class-id attribute. The entries follow signature
            // order: labDefinitionId, requestTreeNodeId, options. Swapping the two references at a
            // call site would still compile, because both have the same object-reference type;
            // only their class ids tell them apart.
            var action = new ActionInfo(
                    "GetRequestTreeSubNodesFromRootNodeForLabDefinitionAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetRequestTreeSubNodesFromRootNodeForLabDefinition",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetRequestTreeSubNodesFromRootNodeForLabDefinitionResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labDefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labDefinitionId),
                        new ActionParameterInfo("requestTreeNodeId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), requestTreeNodeId),
                        new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Narrowed to ExchangeCollection once the dispatch task completes. A result of any
            // other type throws InvalidCastException here, not inside the dispatch function.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMoment.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMomentAsync([HiXClassId("ORDERLAB_AANVRDEF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labDefinitionId, [HiXClassId("ORDERLAB_PRIKRONDE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference sampleCollectionMomentId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Adds sampleCollectionMomentId between the definition and the options. Its class-id
            // attribute is the one also used on extractMomentId in
            // UpdateLabOrderWithExtractMomentAsync. The action strings add
            // BySampleCollectionMoment to the plain root-node operation's name, so the two
            // operations carry distinct identifiers rather than sharing one.
            var action = new ActionInfo(
                    "GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMomentAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMoment",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMomentResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labDefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labDefinitionId),
                        new ActionParameterInfo("sampleCollectionMomentId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), sampleCollectionMomentId),
                        new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Same ExchangeCollection cast as the plain root-node query, which this operation
            // otherwise mirrors.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMoment.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMomentAsync([HiXClassId("ORDERLAB_AANVRDEF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labDefinitionId, [HiXClassId("UNIBOOM_NODE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference requestTreeNodeId, [HiXClassId("ORDERLAB_PRIKRONDE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference sampleCollectionMomentId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Longest reference list of the tree operations: labDefinitionId, requestTreeNodeId
            // and sampleCollectionMomentId, then options. Each is packed in that order with its
            // own name string. Adding or reordering a parameter means changing this array to
            // match.
            var action = new ActionInfo(
                    "GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMomentAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMoment",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMomentResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labDefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labDefinitionId),
                        new ActionParameterInfo("requestTreeNodeId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), requestTreeNodeId),
                        new ActionParameterInfo("sampleCollectionMomentId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), sampleCollectionMomentId),
                        new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Cast to ExchangeCollection; a null result passes through unchanged.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetMyRequestTreeRootNodesForMedicalMicrobiology.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyRequestTreeRootNodesForMedicalMicrobiologyAsync([HiXClassId("ORDERLAB_AANVRDEF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labDefinitionId, [HiXClassId("ORDERLAB_HERKOMST")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference originId, [HiXClassId("ORDERLAB_MATERIAAL")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference materialId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Takes originId and materialId after the definition. The class-id attribute on
            // materialId is also used on materialId in GetMyOriginsLookupForDummyLabOrderAsync.
            // The four entries are packed in signature order.
            var action = new ActionInfo(
                    "GetMyRequestTreeRootNodesForMedicalMicrobiologyAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetMyRequestTreeRootNodesForMedicalMicrobiology",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetMyRequestTreeRootNodesForMedicalMicrobiologyResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labDefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labDefinitionId),
                        new ActionParameterInfo("originId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), originId),
                        new ActionParameterInfo("materialId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), materialId),
                        new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Narrowed to ExchangeCollection; the awaited value is returned to the caller with no
            // further processing.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiology.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiologyAsync([HiXClassId("ORDERLAB_AANVRDEF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labDefinitionId, [HiXClassId("UNIBOOM_NODE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference requestTreeNodeId, [HiXClassId("ORDERLAB_HERKOMST")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference originId, [HiXClassId("ORDERLAB_MATERIAAL")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference materialId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Combines the sub-node pattern with the microbiology filters: labDefinitionId,
            // requestTreeNodeId, originId and materialId, then options. That is five entries in
            // signature order, all but the last typed as object references.
            var action = new ActionInfo(
                    "GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiologyAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiology",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiologyResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labDefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labDefinitionId),
                        new ActionParameterInfo("requestTreeNodeId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), requestTreeNodeId),
                        new ActionParameterInfo("originId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), originId),
                        new ActionParameterInfo("materialId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), materialId),
                        new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Cast to ExchangeCollection. Faults from the dispatch function arrive here as
            // exceptions and are not caught.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetLabContentItemsForLabOrder.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetLabContentItemsForLabOrderAsync([HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labOrderId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions queryOptions) {
            // labOrderId carries two class-id attributes. The same pair is on labOrderId in the
            // get, update, extract-moment and lookup operations that follow. The options parameter
            // is named queryOptions here, and the entry's name string follows that spelling rather
            // than options.
            var action = new ActionInfo(
                    "GetLabContentItemsForLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabContentItemsForLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabContentItemsForLabOrderResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labOrderId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labOrderId),
                        new ActionParameterInfo("queryOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), queryOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Cast to ExchangeCollection after the await.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetLabOrder.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetLabOrderAsync([HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labOrderId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions) {
            // Read counterpart of UpdateLabOrderAsync: the same labOrderId and view options,
            // without postValues. It yields two entries.
            var action = new ActionInfo(
                    "GetLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabOrderResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labOrderId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labOrderId),
                        new ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Narrowed to ExchangeObject; a result of another type throws InvalidCastException.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation UpdateLabOrder.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> UpdateLabOrderAsync([HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labOrderId, ZenreNor.PlatformServices.Shared.Protocol.PostValues postValues, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions) {
            // postValues travels as one entry typed PostValues, between the id and the view
            // options. The proxy neither inspects nor validates it; the changes it holds are left
            // entirely to the dispatch function.
            var action = new ActionInfo(
                    "UpdateLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/UpdateLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/UpdateLabOrderResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labOrderId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labOrderId),
                        new ActionParameterInfo("postValues", typeof(ZenreNor.PlatformServices.Shared.Protocol.PostValues), postValues),
                        new ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Returns whatever object the dispatch function produced for the update, narrowed to
            // ExchangeObject. A failed update reaches the caller only as an exception from this
            // await or through the returned object itself.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation UpdateLabOrderWithExtractMoment.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> UpdateLabOrderWithExtractMomentAsync([HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labOrderId, [HiXClassId("ORDERLAB_PRIKRONDE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference extractMomentId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions) {
            // Passes extractMomentId in place of postValues. It carries the same class-id
            // attribute as sampleCollectionMomentId in the tree operations. The entries run
            // labOrderId, extractMomentId, viewOptions.
            var action = new ActionInfo(
                    "UpdateLabOrderWithExtractMomentAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/UpdateLabOrderWithExtractMoment",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/UpdateLabOrderWithExtractMomentResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labOrderId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labOrderId),
                        new ActionParameterInfo("extractMomentId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), extractMomentId),
                        new ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Narrowed to ExchangeObject.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation AddLabOrder.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> AddLabOrderAsync([HiXClassId("ORDERLAB_AANVRDEF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labOrderDefinitionId, [HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference workflowId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions) {
            // workflowId carries the same pair of class-id attributes as workflowId in
            // GetExtractMomentsLookupForLabOrderAsync. The definition parameter is spelled
            // labOrderDefinitionId here, while the dummy-lookup operations spell it
            // labOrderdefinitionId. Each entry string copies its own method's spelling, so the two
            // spellings must not be unified in one place only.
            var action = new ActionInfo(
                    "AddLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/AddLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/AddLabOrderResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labOrderDefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labOrderDefinitionId),
                        new ActionParameterInfo("workflowId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), workflowId),
                        new ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Returns the dispatch function's object, narrowed to ExchangeObject. Nothing here
            // checks that an order was actually added.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetExtractMomentsLookupForLabOrder.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetExtractMomentsLookupForLabOrderAsync([HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labOrderId, [HiXClassId("ORDERCOM_ORDER")] [HiXClassId("ORDERCOM_ORDER_DFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference workflowId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions queryOptions) {
            // Lookup that takes both a lab order and a workflow reference, each with its
            // two-attribute class-id pair. These are followed by queryOptions, giving three
            // entries in signature order.
            var action = new ActionInfo(
                    "GetExtractMomentsLookupForLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetExtractMomentsLookupForLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetExtractMomentsLookupForLabOrderResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labOrderId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labOrderId),
                        new ActionParameterInfo("workflowId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), workflowId),
                        new ActionParameterInfo("queryOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), queryOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Cast to ExchangeCollection.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetOriginsLookupForLabOrder.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetOriginsLookupForLabOrderAsync([HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labOrderId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions queryOptions) {
            // Same shape as GetMaterialsLookupForLabOrderAsync: only the operation name in the
            // three strings differs. Copying one method to make the other means changing all three
            // strings.
            var action = new ActionInfo(
                    "GetOriginsLookupForLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetOriginsLookupForLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetOriginsLookupForLabOrderResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labOrderId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labOrderId),
                        new ActionParameterInfo("queryOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), queryOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Narrowed to ExchangeCollection; null passes through.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetMaterialsLookupForLabOrder.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMaterialsLookupForLabOrderAsync([HiXClassId("ORDERLAB_LABORDER")] [HiXClassId("ORDERLAB_LABORDER_D")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labOrderId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions queryOptions) {
            // Lab order plus queryOptions, two entries. Only the action strings separate this call
            // from the origins lookup above.
            var action = new ActionInfo(
                    "GetMaterialsLookupForLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetMaterialsLookupForLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetMaterialsLookupForLabOrderResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labOrderId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labOrderId),
                        new ActionParameterInfo("queryOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), queryOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Cast to ExchangeCollection after the await.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetMyOriginsLookupForDummyLabOrder.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyOriginsLookupForDummyLabOrderAsync([HiXClassId("ORDERLAB_MATERIAAL")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference materialId, [HiXClassId("ORDERLAB_AANVRDEF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labOrderdefinitionId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions queryOptions) {
            // Takes materialId before the definition, the reverse of the microbiology operations,
            // which put labDefinitionId first. The entries keep this method's own order:
            // materialId, labOrderdefinitionId, queryOptions.
            var action = new ActionInfo(
                    "GetMyOriginsLookupForDummyLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetMyOriginsLookupForDummyLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetMyOriginsLookupForDummyLabOrderResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("materialId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), materialId),
                        new ActionParameterInfo("labOrderdefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labOrderdefinitionId),
                        new ActionParameterInfo("queryOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), queryOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Narrowed to ExchangeCollection.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetMyMaterialsLookupForDummyLabOrder.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyMaterialsLookupForDummyLabOrderAsync([HiXClassId("ORDERLAB_AANVRDEF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labOrderdefinitionId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions queryOptions) {
            // Takes only the definition and queryOptions. Unlike the origins lookup above, it has
            // no materialId.
            var action = new ActionInfo(
                    "GetMyMaterialsLookupForDummyLabOrderAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetMyMaterialsLookupForDummyLabOrder",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetMyMaterialsLookupForDummyLabOrderResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labOrderdefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labOrderdefinitionId),
                        new ActionParameterInfo("queryOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), queryOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Cast to ExchangeCollection; the caller receives null if the dispatch function
            // returns null.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetLabResultsByLabTest.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetLabResultsByLabTestAsync([HiXClassId("LAB_L_B_OMS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labTestId, [HiXParameter(AllowNull=true)] System.Nullable<System.DateTime> startDate, [HiXParameter(AllowNull=true)] System.Nullable<System.DateTime> endDate, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions queryOptions) {
            // startDate and endDate are Nullable<DateTime> and marked as allowed to be null. When
            // boxed into an entry, a date without a value becomes a null object and a set date
            // becomes a plain boxed DateTime. The typeof still records Nullable<DateTime> either
            // way. For example, startDate = null with endDate set gives values null and DateTime.
            var action = new ActionInfo(
                    "GetLabResultsByLabTestAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabResultsByLabTest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabResultsByLabTestResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labTestId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labTestId),
                        new ActionParameterInfo("startDate", typeof(System.Nullable<System.DateTime>), startDate),
                        new ActionParameterInfo("endDate", typeof(System.Nullable<System.DateTime>), endDate),
                        new ActionParameterInfo("queryOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), queryOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Narrowed to ExchangeCollection.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation GetLabTest.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetLabTestAsync([HiXClassId("LAB_L_B_OMS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labTestId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions) {
            // Single-object read that uses the same class-id attribute as labTestId in
            // GetLabResultsByLabTestAsync. It takes view options instead of query options, giving
            // two entries.
            var action = new ActionInfo(
                    "GetLabTestAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabTest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/GetLabTestResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labTestId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labTestId),
                        new ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),
                    },
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Narrowed to ExchangeObject.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Calls the service operation UpdateLabOrderWithContentItems.
        /// </summary>
        /// <remarks>
        /// Auto generated
        /// </remarks>
        public async Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>> UpdateLabOrderWithContentItemsAsync([HiXClassId("ORDERLAB_LABORDER")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference labOrderId, ZenreNor.PlatformServices.Lab.Contracts.Data.UpdateContentItems updateContentItems, ZenreNor.PlatformServices.Shared.Protocol.PostValues postValues, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions) {
            // Four entries: labOrderId, updateContentItems, postValues and viewOptions. Only one
            // class-id attribute is listed on labOrderId here, where the other lab order
            // operations list two. The result type is written in the shorter
            // ExchangeObjectWithStatus<Shared.Protocol.PostObjectStatus> form. The using
            // directives and the enclosing namespaces resolve that form to the same closed generic
            // type as the signature.
            var action = new ActionInfo(
                    "UpdateLabOrderWithContentItemsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/UpdateLabOrderWithContentItems",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/ILabService/UpdateLabOrderWithContentItemsResponse",
                    new ActionParameterInfo[] {
                        new ActionParameterInfo("labOrderId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), labOrderId),
                        new ActionParameterInfo("updateContentItems", typeof(ZenreNor.PlatformServices.Lab.Contracts.Data.UpdateContentItems), updateContentItems),
                        new ActionParameterInfo("postValues", typeof(ZenreNor.PlatformServices.Shared.Protocol.PostValues), postValues),
                        new ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),
                    },
                    typeof(ExchangeObjectWithStatus<Shared.Protocol.PostObjectStatus>),
                    null);
            // The cast targets the closed generic type with PostObjectStatus as its type argument.
            // An ExchangeObjectWithStatus built with any other type argument is a different type
            // and throws InvalidCastException here, while a null result passes through.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>)await this._workAsyncFunc(action).ConfigureAwait(false);
        }
    }
}
