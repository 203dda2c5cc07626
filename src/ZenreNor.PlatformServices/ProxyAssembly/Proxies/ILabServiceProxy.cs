/*
 * Implements the lab service contract by turning each call into an ActionInfo and handing it to a
 * work function supplied at construction. Each method packs the operation name, a request action
 * string and a matching response action string ending in "Response", one ActionParameterInfo per
 * argument in signature order, and the expected return type. It then casts whatever the work
 * function returns to its own return type. No method validates arguments, talks to a transport or
 * reads the parameter attributes itself. Instances come from the constructor, NewProxy or the
 * delegate from NewProxyDelegate, and hold only the two functions set once there.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Lab.Contracts;
    using ZenreNor.PlatformServices.Lab.Contracts.Data;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    /// <summary>
    /// Every member below follows one pattern: build a description of the call, pass it to the
    /// synchronous work function once, and cast the result. What actually happens on a call is
    /// decided entirely by that function. The class holds no other state, so its contract methods
    /// do not depend on each other or on call order.
    /// </summary>
    public sealed class ILabServiceProxy : ILabService, IServiceProxy
    {
        /// <summary>
        /// Receives every ActionInfo built below and returns the raw result as object. It is not
        /// checked for null at construction, so a null function shows up as a
        /// NullReferenceException on the first contract call, not when the proxy is created.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Hands out NewProxy as a CreateServiceProxyDelegate, so code holding only the delegate
        /// can create proxies of this type. This compiles only while NewProxy's parameters and
        /// return type stay compatible with that delegate.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Has the delegate's shape and returns the new proxy typed as IServiceProxy. Each call
        /// constructs a fresh instance; nothing is cached or shared between calls.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new ILabServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both functions exactly as given. The fields are readonly, so neither function can
        /// be swapped after construction.
        /// </summary>
        public ILabServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The only operation here whose result is a LabDataModel rather than an exchange type.
        /// Although settings carries AllowNull = false, nothing in this method checks it, so a null
        /// settings is packed and forwarded like any other value.
        /// </summary>
        public LabDataModel GetCumulativeLabReport([HiXParameter(AllowNull = false)] LabDataModelSettings settings)
        {
            // Traced: a call with settings s builds ActionInfo("GetCumulativeLabReport", request
            // action, response action, [settings: LabDataModelSettings = s], LabDataModel, null).
            // If the work function returns another type, the cast throws InvalidCastException; a
            // null result comes back as null.
            return (LabDataModel)this._workFunc.Invoke(new ActionInfo("GetCumulativeLabReport", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetCumulativeLabReport", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetCumulativeLabReportResponse", new ActionParameterInfo[] {new ActionParameterInfo("settings", typeof(LabDataModelSettings), settings)}, typeof(LabDataModel), null));
        }

        /// <summary>
        /// Mixes references with two non-nullable DateTime values and a plain int. The AllowNull
        /// flags on those three cannot change anything in C#, since they can never be null.
        /// templateId is the one reference here marked AllowNull = true, and sourceId carries a
        /// class id but no AllowNull flag.
        /// </summary>
        public ExchangeCollection GetPatientRequests(
            [HiXClassId("LAB_BRON")] HiXObjectReference sourceId,
            [HiXClassId("LAB_SJABLO"), HiXParameter(AllowNull = true)] HiXObjectReference templateId,
            [HiXParameter(AllowNull = false)] DateTime startDate,
            [HiXParameter(AllowNull = false)] DateTime endDate,
            [HiXParameter(AllowNull = false)] int delay,
            ServiceQueryOptions options)
        {
            // Six descriptors in signature order. startDate, endDate and delay are boxed into
            // object, and their declared types DateTime and int travel beside them. Each
            // descriptor name is a hand-written copy of the parameter name, so renaming a
            // parameter leaves the string unchanged unless it is edited too.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetPatientRequests", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetPatientRequests", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetPatientRequestsResponse", new ActionParameterInfo[] { new ActionParameterInfo("sourceId", typeof(HiXObjectReference), sourceId), new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("delay", typeof(int), delay), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// Takes ServiceViewOptions and a single class id. GetLabRequestById below instead takes
        /// ServiceQueryOptions and accepts five class ids.
        /// </summary>
        public ExchangeObject GetLabRequest([HiXClassId("LAB_L_AANVRG")] HiXObjectReference id, ServiceViewOptions options)
        {
            // Two descriptors, id then options; the result is cast to ExchangeObject.
            return (ExchangeObject)this._workFunc.Invoke(new ActionInfo("GetLabRequest", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabRequest", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabRequestResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("id", typeof(HiXObjectReference), id),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null));
        }

        /// <summary>
        /// Five HiXClassId attributes, LAB_L_AANVRG through LAB_L_AANVRG5, are stacked on one
        /// parameter. This method reads none of them, so the id is forwarded whichever class it
        /// refers to.
        /// </summary>
        public ExchangeObject GetLabRequestById(
            [HiXClassId("LAB_L_AANVRG"), HiXClassId("LAB_L_AANVRG2"), HiXClassId("LAB_L_AANVRG3"), HiXClassId("LAB_L_AANVRG4"), HiXClassId("LAB_L_AANVRG5")]
            HiXObjectReference id,
            ServiceQueryOptions options)
        {
            // Both descriptors use names that GetLabRequest also uses, but "options" is declared
            // here as ServiceQueryOptions rather than ServiceViewOptions. The work function can
            // only tell the two operations apart by action name and declared types.
            return (ExchangeObject)this._workFunc.Invoke(new ActionInfo("GetLabRequestById", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabRequestById", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabRequestByIdResponse", new ActionParameterInfo[] { new ActionParameterInfo("id", typeof(HiXObjectReference), id), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null));
        }

        /// <summary>
        /// The parameter named labDataModelSettings is typed LabResultObjectSettings, not
        /// LabDataModelSettings. Its descriptor records that name as written together with the
        /// LabResultObjectSettings type.
        /// </summary>
        public ExchangeObject GetLabResult(
            [HiXClassId("LAB_HUIDIGE_UITSLAG")] HiXObjectReference id,
            LabResultObjectSettings labDataModelSettings,
            ServiceViewOptions options)
        {
            // Three descriptors in the order id, labDataModelSettings, options; the result is cast
            // to ExchangeObject.
            return (ExchangeObject)this._workFunc.Invoke(new ActionInfo("GetLabResult", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabResult", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabResultResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("id", typeof(HiXObjectReference), id),
                new ActionParameterInfo("labDataModelSettings", typeof(LabResultObjectSettings), labDataModelSettings),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null));
        }

        /// <summary>
        /// Carries no class-id or AllowNull attributes. days is forwarded unchanged, so zero or
        /// negative values are not screened here.
        /// </summary>
        public ExchangeCollection GetLatestLabResults(LabResultObjectSettings settings, int days, ServiceQueryOptions options)
        {
            // days is boxed with declared type int. The result is cast to ExchangeCollection, and
            // a mismatched type throws at the cast.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetLatestLabResults", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLatestLabResults", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLatestLabResultsResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("settings", typeof(LabResultObjectSettings), settings),
                new ActionParameterInfo("days", typeof(int), days),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// Root-node query for a lab definition. The proxy imposes no order between this and the
        /// sub-node operation that follows; each call is built and forwarded on its own.
        /// </summary>
        public ExchangeCollection GetRequestTreeRootNodesForLabDefinition(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            ServiceQueryOptions options)
        {
            // Two descriptors, labDefinitionId then options. The long operation name is repeated
            // inside both action strings, so renaming the operation means editing all three
            // strings.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetRequestTreeRootNodesForLabDefinition", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetRequestTreeRootNodesForLabDefinition", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetRequestTreeRootNodesForLabDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("labDefinitionId", typeof(HiXObjectReference), labDefinitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// Adds requestTreeNodeId, tagged UNIBOOM_NODE, between the definition id and the options.
        /// </summary>
        public ExchangeCollection GetRequestTreeSubNodesFromRootNodeForLabDefinition(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId,
            ServiceQueryOptions options)
        {
            // Three descriptors that follow the declaration order: labDefinitionId,
            // requestTreeNodeId, options.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetRequestTreeSubNodesFromRootNodeForLabDefinition", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetRequestTreeSubNodesFromRootNodeForLabDefinition", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetRequestTreeSubNodesFromRootNodeForLabDefinitionResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("labDefinitionId", typeof(HiXObjectReference), labDefinitionId),
                new ActionParameterInfo("requestTreeNodeId", typeof(HiXObjectReference), requestTreeNodeId),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// Root-node variant that adds sampleCollectionMomentId, tagged ORDERLAB_PRIKRONDE, as the
        /// second argument.
        /// </summary>
        public ExchangeCollection GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMoment(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference sampleCollectionMomentId,
            ServiceQueryOptions options)
        {
            // Three descriptors in the order labDefinitionId, sampleCollectionMomentId, options.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMoment", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMoment", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetRequestTreeRootNodesForLabDefinitionBySampleCollectionMomentResponse", new ActionParameterInfo[] { new ActionParameterInfo("labDefinitionId", typeof(HiXObjectReference), labDefinitionId), new ActionParameterInfo("sampleCollectionMomentId", typeof(HiXObjectReference), sampleCollectionMomentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// The node id comes before the sample collection moment id here, so the descriptor order
        /// differs from a simple append to the sub-node signature above.
        /// </summary>
        public ExchangeCollection GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMoment(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId,
            [HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference sampleCollectionMomentId,
            ServiceQueryOptions options)
        {
            // Four descriptors: labDefinitionId, requestTreeNodeId, sampleCollectionMomentId,
            // options.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMoment", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMoment", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetRequestTreeSubNodesFromRootNodeForLabDefinitionBySampleCollectionMomentResponse", new ActionParameterInfo[] { new ActionParameterInfo("labDefinitionId", typeof(HiXObjectReference), labDefinitionId), new ActionParameterInfo("requestTreeNodeId", typeof(HiXObjectReference), requestTreeNodeId), new ActionParameterInfo("sampleCollectionMomentId", typeof(HiXObjectReference), sampleCollectionMomentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// Replaces the moment with originId, tagged ORDERLAB_HERKOMST, and materialId, tagged
        /// ORDERLAB_MATERIAAL, both after the definition id.
        /// </summary>
        public ExchangeCollection GetMyRequestTreeRootNodesForMedicalMicrobiology(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("ORDERLAB_HERKOMST")] HiXObjectReference originId,
            [HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId,
            ServiceQueryOptions options)
        {
            // Four descriptors in the order labDefinitionId, originId, materialId, options.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetMyRequestTreeRootNodesForMedicalMicrobiology", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetMyRequestTreeRootNodesForMedicalMicrobiology", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetMyRequestTreeRootNodesForMedicalMicrobiologyResponse", new ActionParameterInfo[] { new ActionParameterInfo("labDefinitionId", typeof(HiXObjectReference), labDefinitionId), new ActionParameterInfo("originId", typeof(HiXObjectReference), originId), new ActionParameterInfo("materialId", typeof(HiXObjectReference), materialId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// The longest signature in the class, taking four references plus options. The node id
        /// sits second, ahead of origin and material.
        /// </summary>
        public ExchangeCollection GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiology(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labDefinitionId,
            [HiXClassId("UNIBOOM_NODE")] HiXObjectReference requestTreeNodeId,
            [HiXClassId("ORDERLAB_HERKOMST")] HiXObjectReference originId,
            [HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId,
            ServiceQueryOptions options)
        {
            // Five descriptors mirror that order exactly. The work function receives them
            // positionally as well as by name.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiology", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiology", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetMyRequestTreeSubNodesFromRootNodeForMedicalMicrobiologyResponse", new ActionParameterInfo[] { new ActionParameterInfo("labDefinitionId", typeof(HiXObjectReference), labDefinitionId), new ActionParameterInfo("requestTreeNodeId", typeof(HiXObjectReference), requestTreeNodeId), new ActionParameterInfo("originId", typeof(HiXObjectReference), originId), new ActionParameterInfo("materialId", typeof(HiXObjectReference), materialId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// labOrderId accepts ORDERLAB_LABORDER or ORDERLAB_LABORDER_D. The options parameter is
        /// named queryOptions here, and its descriptor name follows that spelling instead of
        /// "options".
        /// </summary>
        public ExchangeCollection GetLabContentItemsForLabOrder(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId,
            ServiceQueryOptions queryOptions)
        {
            // Two descriptors, labOrderId then queryOptions; the result is cast to
            // ExchangeCollection.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetLabContentItemsForLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabContentItemsForLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabContentItemsForLabOrderResponse", new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// Reads one lab order with view options. It takes the same two class ids as the other
        /// lab-order operations.
        /// </summary>
        public ExchangeObject GetLabOrder(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId,
            ServiceViewOptions viewOptions)
        {
            // The descriptor name is "viewOptions", matching this parameter, not the "options"
            // used by GetLabRequest.
            return (ExchangeObject)this._workFunc.Invoke(new ActionInfo("GetLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabOrderResponse", new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObject), null));
        }

        /// <summary>
        /// postValues is forwarded as given; this method neither inspects nor copies it. The
        /// updated object comes back as an ExchangeObject.
        /// </summary>
        public ExchangeObject UpdateLabOrder(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId,
            PostValues postValues,
            ServiceViewOptions viewOptions)
        {
            // Three descriptors: labOrderId, postValues, viewOptions.
            return (ExchangeObject)this._workFunc.Invoke(new ActionInfo("UpdateLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/UpdateLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/UpdateLabOrderResponse", new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObject), null));
        }

        /// <summary>
        /// extractMomentId carries the ORDERLAB_PRIKRONDE tag, the same one used for
        /// sampleCollectionMomentId in the request-tree operations.
        /// </summary>
        public ExchangeObject UpdateLabOrderWithExtractMoment(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")] HiXObjectReference labOrderId,
            [HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference extractMomentId,ServiceViewOptions viewOptions)
        {
            // Three descriptors in the order labOrderId, extractMomentId, viewOptions; the result
            // is cast to ExchangeObject.
            return (ExchangeObject)this._workFunc.Invoke(new ActionInfo("UpdateLabOrderWithExtractMoment", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/UpdateLabOrderWithExtractMoment", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/UpdateLabOrderWithExtractMomentResponse", new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("extractMomentId", typeof(HiXObjectReference), extractMomentId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObject), null));
        }

        /// <summary>
        /// Takes a definition id tagged ORDERLAB_AANVRDEF and a workflowId tagged ORDERCOM_ORDER or
        /// ORDERCOM_ORDER_DFT, not an existing lab order id.
        /// </summary>
        public ExchangeObject AddLabOrder(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labOrderDefinitionId,
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")]
            HiXObjectReference workflowId,
            ServiceViewOptions viewOptions)
        {
            // Three descriptors in the order labOrderDefinitionId, workflowId, viewOptions.
            return (ExchangeObject)this._workFunc.Invoke(new ActionInfo("AddLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/AddLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/AddLabOrderResponse", new ActionParameterInfo[] { new ActionParameterInfo("labOrderDefinitionId", typeof(HiXObjectReference), labOrderDefinitionId), new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObject), null));
        }

        /// <summary>
        /// The only lookup that takes both a lab order id and a workflow id, each with two allowed
        /// class ids.
        /// </summary>
        public ExchangeCollection GetExtractMomentsLookupForLabOrder(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId,
            [HiXClassId("ORDERCOM_ORDER"), HiXClassId("ORDERCOM_ORDER_DFT")]
            HiXObjectReference workflowId,
            ServiceQueryOptions queryOptions)
        {
            // Three descriptors: labOrderId, workflowId, queryOptions.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetExtractMomentsLookupForLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetExtractMomentsLookupForLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetExtractMomentsLookupForLabOrderResponse", new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId), new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// Same shape as GetMaterialsLookupForLabOrder below; only the operation name and action
        /// strings differ.
        /// </summary>
        public ExchangeCollection GetOriginsLookupForLabOrder(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId,
            ServiceQueryOptions queryOptions)
        {
            // Two descriptors, labOrderId then queryOptions; the result is cast to
            // ExchangeCollection.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetOriginsLookupForLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetOriginsLookupForLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetOriginsLookupForLabOrderResponse", new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// Takes the lab order id and query options; it differs from the origins lookup above only
        /// in the operation it names.
        /// </summary>
        public ExchangeCollection GetMaterialsLookupForLabOrder(
            [HiXClassId("ORDERLAB_LABORDER"), HiXClassId("ORDERLAB_LABORDER_D")]
            HiXObjectReference labOrderId,
            ServiceQueryOptions queryOptions)
        {
            // The descriptor names and types are identical to the origins lookup, so only the
            // action strings tell the two calls apart.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetMaterialsLookupForLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetMaterialsLookupForLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetMaterialsLookupForLabOrderResponse", new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// materialId comes first and labOrderdefinitionId second. The lowercase "d" in that name
        /// is kept in the descriptor string.
        /// </summary>
        public ExchangeCollection GetMyOriginsLookupForDummyLabOrder(
            [HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId,
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labOrderdefinitionId,
            ServiceQueryOptions queryOptions)
        {
            // Three descriptors in declaration order, so material precedes the definition.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetMyOriginsLookupForDummyLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetMyOriginsLookupForDummyLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetMyOriginsLookupForDummyLabOrderResponse", new ActionParameterInfo[] { new ActionParameterInfo("materialId", typeof(HiXObjectReference), materialId), new ActionParameterInfo("labOrderdefinitionId", typeof(HiXObjectReference), labOrderdefinitionId), new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// Takes only the definition id and query options, with no material or lab order.
        /// </summary>
        public ExchangeCollection GetMyMaterialsLookupForDummyLabOrder(
            [HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference labOrderdefinitionId,
            ServiceQueryOptions queryOptions)
        {
            // Two descriptors, using the same "labOrderdefinitionId" spelling as the origins
            // variant.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetMyMaterialsLookupForDummyLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetMyMaterialsLookupForDummyLabOrder", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetMyMaterialsLookupForDummyLabOrderResponse", new ActionParameterInfo[] { new ActionParameterInfo("labOrderdefinitionId", typeof(HiXObjectReference), labOrderdefinitionId), new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// The only operation with nullable dates, both marked AllowNull = true. labTestId is
        /// tagged LAB_L_B_OMS.
        /// </summary>
        public ExchangeCollection GetLabResultsByLabTest(
            [HiXClassId("LAB_L_B_OMS")] HiXObjectReference labTestId,
            [HiXParameter(AllowNull = true)] DateTime? startDate,
            [HiXParameter(AllowNull = true)] DateTime? endDate,
            ServiceQueryOptions queryOptions)
        {
            // A null DateTime? boxes to a null reference, and a non-null one boxes as plain
            // DateTime. The recorded typeof(DateTime?) is therefore the only place the nullability
            // is kept. Example: startDate = null gives value null with type Nullable<DateTime>.
            return (ExchangeCollection)this._workFunc.Invoke(new ActionInfo("GetLabResultsByLabTest", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabResultsByLabTest", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabResultsByLabTestResponse", new ActionParameterInfo[] { new ActionParameterInfo("labTestId", typeof(HiXObjectReference), labTestId), new ActionParameterInfo("startDate", typeof(DateTime?), startDate), new ActionParameterInfo("endDate", typeof(DateTime?), endDate), new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions) }, typeof(ExchangeCollection), null));
        }

        /// <summary>
        /// Reads one lab test by the same LAB_L_B_OMS id used for result queries, with view
        /// options.
        /// </summary>
        public ExchangeObject GetLabTest([HiXClassId("LAB_L_B_OMS")] HiXObjectReference labTestId, ServiceViewOptions viewOptions)
        {
            // Two descriptors, labTestId then viewOptions; the result is cast to ExchangeObject.
            return (ExchangeObject)this._workFunc.Invoke(new ActionInfo("GetLabTest", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabTest", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/GetLabTestResponse", new ActionParameterInfo[] { new ActionParameterInfo("labTestId", typeof(HiXObjectReference), labTestId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObject), null));
        }

        /// <summary>
        /// The only operation returning ExchangeObjectWithStatus&lt;PostObjectStatus&gt;. Its
        /// labOrderId lists ORDERLAB_LABORDER alone, unlike UpdateLabOrder, which also lists
        /// ORDERLAB_LABORDER_D.
        /// </summary>
        public ExchangeObjectWithStatus<PostObjectStatus> UpdateLabOrderWithContentItems(
            [HiXClassId("ORDERLAB_LABORDER")] HiXObjectReference labOrderId,
             UpdateContentItems updateContentItems,
            PostValues postValues,
            ServiceViewOptions viewOptions)
        {
            // Four descriptors: labOrderId, updateContentItems, postValues, viewOptions. The cast
            // needs the result to be that closed generic type or a subclass of it; a different
            // status type argument throws InvalidCastException.
            return (ExchangeObjectWithStatus<PostObjectStatus>)this._workFunc.Invoke(new ActionInfo("UpdateLabOrderWithContentItems", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/UpdateLabOrderWithContentItems", "http://schemas.vendor.example/platformservices/servicecontract/ILabService/UpdateLabOrderWithContentItemsResponse", new ActionParameterInfo[] { new ActionParameterInfo("labOrderId", typeof(HiXObjectReference), labOrderId), new ActionParameterInfo("updateContentItems", typeof(UpdateContentItems), updateContentItems), new ActionParameterInfo("postValues", typeof(PostValues), postValues), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null));
        }
    }
}
